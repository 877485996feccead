/*
 * Serializable ranking row with nickname, rank, stage TID and points; the numbers default to -1.
 */
using UnityEngine;

[System.Serializable]
public class StageRankInfo
{
    public string m_strNickname;
    public int m_nRank = -1;
    public int m_nStageTID = -1;
    public int m_nPoint = -1;
}
