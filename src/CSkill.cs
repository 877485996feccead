/*
 * Extends the base skill with its template, cooldown timers, UI fill amount, a sequence number and
 * two group keys.
 */
using UnityEngine;

public class CSkill : TSkill
{
    public Character_SkillData m_SkillTemplate;
    public float m_fCoolTime;
    public float m_fRemainCoolTime;
    public float m_UIFillAmount;
    
    public bool m_bEnableCoolTime;
    public int m_nSequenceNum = -1;
    public int m_GroupKeyTID_1 = -1;
    public int m_GroupKeyTID_2 = -1;

    public CSkill()
    {
        Init();
    }

    /// <summary>
    /// Copies only the key ID and level from the given skill and resets every other field declared
    /// here to its default.
    /// </summary>
    public CSkill(TSkill skill)
    {
        InitSkillData(skill);
    }

    private void InitSkillData(TSkill skill)
    {
        this.m_nKeyID = skill.m_nKeyID;
        this.m_cSkillLevel = skill.m_cSkillLevel;
        this.m_nSequenceNum = -1;
        this.m_fCoolTime = 0f;
        this.m_fRemainCoolTime = 0f;
        this.m_UIFillAmount = 0f;
        this.m_bEnableCoolTime = false;
        this.m_GroupKeyTID_1 = -1;
        this.m_GroupKeyTID_2 = -1;
    }
}
