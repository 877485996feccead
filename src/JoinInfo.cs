/*
 * Plain holder for an inviter nickname, server index and start zone, defaulting to empty and -1.
 */
using UnityEngine;
using System;

// [2012/10/08 : 접속 시도시 사전정보]
public class JoinInfo {
    public String m_strInvitorNickName = String.Empty;
    public short sInvitorGameServerIndex = -1;
    public int nStartZoneTID = -1;
}
