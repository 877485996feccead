/*
 * Plain message passed to FSM and aggro code; Init returns every field to zero, including the
 * input ID and target position.
 */
using UnityEngine;

public class CFSMMsg 
{
    public FSM_INPUT m_nInputID;
    public int m_nTargetID;
    public int m_nDamage;
    public int m_nHitTID;
    public int m_nSkillTID;
    public float m_fAniTotalTime;

    public Vector3 m_TargetPos = Vector3.zero;

    public CFSMMsg()
    {
    }

    public void Init()
    {
        m_nInputID = 0;
        m_nTargetID = 0;
        m_nDamage = 0;
        m_nHitTID = 0;
        m_nSkillTID = 0;
        m_TargetPos = Vector3.zero;
        m_fAniTotalTime = 0;
    }
}
