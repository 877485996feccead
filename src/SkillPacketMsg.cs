/*
 * Holds skill data. CAttackMaterial stores attack geometry with a setup flag. CSkillData groups
 * Character_SkillData units; the first unit supplies the TID, group, cooldown, probability and
 * types, and the class keeps a cooldown timer. CSkillDataGroup holds skills, finds them by TID and
 * forwards Update to each one. Release clears and nulls the lists, so the objects cannot be used
 * afterwards.
 */
using UnityEngine;
using System.Collections.Generic;
public class CAttackMaterial
{
	public bool m_bIsSetup = false;
	public float m_fAtkDistance;
	public float m_fAtkHeight_S;
	public float m_fAtkHeight_E;
	public float m_fAtkRange;
	public float m_fAtkAngle;
	public float m_fAtkAngleDistance;
}

public class CSkillData
{
	// total skill time
	private float m_fTotalTime     = 0.0f;
    // cooltime
	private float m_fCoolTime      = 0.0f;
	// attack material
	private CAttackMaterial m_AttackMaterial = new CAttackMaterial();
 
	// vector of Skill unit
	public List<Character_SkillData> skillUnitList = new List<Character_SkillData>();

    public CSkillData()
	{
	}

    /// <summary>
    /// After this, skillUnitList and attackMaterial are null, and any getter that reads the list
    /// throws.
    /// </summary>
    public void Release()
	{
        skillUnitList.Clear();
        skillUnitList = null;

        m_AttackMaterial = null;
	}
	
    // property
	public float totalTime
	{
		get { return m_fTotalTime;}
		set { m_fTotalTime = value; }
	}

	public float coolTime
	{
		get { return m_fCoolTime;}
		set { m_fCoolTime = value; }
	} 
	
	public CAttackMaterial attackMaterial
	{
		get { return m_AttackMaterial; }
	}
	
	/// <summary>
	/// Counts down by frame time and clamps at 0: 0.01 left with a 0.016 frame gives 0.
	/// </summary>
	public void Update()
	{
		if (m_fCoolTime > 0)
		{
			m_fCoolTime -= Time.deltaTime;
			m_fCoolTime = Mathf.Max(0, m_fCoolTime);
		}
	}

    public int GetSkillTID()
    {
        // With no units it logs and returns 0, as the other first-unit getters do, except
        // GetCoolDown, which returns -1.
        if (skillUnitList.Count == 0)
        {
            Debug.LogError("AniCount Zero - GetSkillTID() failed : " );
            return 0;
        }
        return skillUnitList[0].int_SkillTID;
    }

    public int GetBulletTID()
    {
        // Returns the first unit's positive bullet TID in list order, or -1 if there is none.
        foreach (Character_SkillData skill in skillUnitList)
        {
            if (skill.int_BulletTID > 0)
            {
                return skill.int_BulletTID;
            }
        }

        return -1;
    }

    public int GetSkillGroupID()
    {
        if (skillUnitList.Count == 0)
        {
            Debug.LogError("AniCount Zero - GetSkillGroupID() failed : ");
            return 0;
        }
        return skillUnitList[0].short_SkillGroupTID;
    }

    public int GetCoolDown()
    {
        if (skillUnitList.Count == 0)
        {
            Debug.LogError("AniCount Zero - GetCoolDown() failed : ");
            return -1;
        }
        return skillUnitList[0].int_CoolDown;
    }

    public int GetUseProbability()
    {
        if (skillUnitList.Count == 0)
        {
            Debug.LogError("AniCount Zero - GetUseProbability() failed : ");
            return 0;
        }
        return skillUnitList[0].short_UseProbability;
    }

    public SKILL_TYPE GetSkillType()
    {
        if (skillUnitList.Count == 0)
        {
            Debug.LogError("AniCount Zero - GetSkillType() failed : ");
            return 0;
        }
        return skillUnitList[0].int_SkillType;
    }

    public SKILL_SUB_TYPE GetSkillSubType()
    {
        if (skillUnitList.Count == 0)
        {
            Debug.LogError("AniCount Zero - GetSkillSubType() failed : ");
            return 0;
        }
        return skillUnitList[0].int_SkillSubType;
    }
}

public class CSkillDataGroup
{
    public List<CSkillData> skillList = new List<CSkillData>();

    public CSkillDataGroup()
    {

    }

    public void Release()
    {
        // Each skill is released before the list is cleared.
        foreach (CSkillData skillData in skillList)
            skillData.Release();
        skillList.Clear();
        skillList = null;
    }

    // Skill TID을 가지고 CSkillData를 찾는다.
    public CSkillData GetSkillData(int nSkillTID)
    {
        // Linear search returning the first match; a skill with no units reports TID 0, so a
        // search for 0 can match it.
        foreach (CSkillData skillData in skillList)
        {
            if (skillData.GetSkillTID() == nSkillTID)
            {
                return skillData;
            }
        }

        return null;
    }

    public void Update()
    {
        foreach (CSkillData data in skillList)
        {
            data.Update();
        }
    }
}
