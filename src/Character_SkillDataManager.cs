/*
 * Loads skill template records from the Character_Skill SQLite table or from a binary file, and
 * serves them through several in-memory indexes. LoadTemplateFullLoad builds a SELECT column list
 * from eDBFIELD and reads rows through TemplateDataManager's shared SQLite handler. It indexes
 * each record, closes the database, and then calls SaveTemplate to write the binary form.
 * LoadTemplate reads that form back and rebuilds the same indexes. The five containers are the
 * shared state: one record object can sit in all of them, keyed by SkillTID, sequence number,
 * JobID, KeyTID and, for normal attacks, by JobID, weapon type and animation group. Callers reach
 * the component through the lazily resolved instance property and must run a load before any
 * lookup finds a record.
 */
using UnityEngine;
using System.IO;
using System.Data;
using System.Collections.Generic;

/// <summary>
/// 
/// This DataManager is Auto Generated
/// 
/// <remarks>
/// LoadTemplateFullLoad Function is Loading Template Data from Database 
/// </remarks>
/// </summary>
public class Character_SkillDataManager : MonoBehaviour
{
	/// <summary>
	/// When true, OnApplicationQuit writes a log line through Util.DebugLog; no other member of
	/// this class reads it.
	/// </summary>
	public bool m_DebugMessage = false;
	
	/// <summary>
	/// The member names double as SQL column names through ToString, and their ordinals are what
	/// ReadFieldIndex records, so renaming a member changes the query and reordering members
	/// changes the index values handed to SetDBData.
	/// </summary>
	public enum eDBFIELD
	{
		int_SequenceNum,
		int_KeyTID,
		int_SkillTID,
		int_SkillNameMsgTID,
		int_SkillDescMsgTID,
		int_SkillLevel,
		int_BulletTID,
		int_SkillParam,
		int_SubWeaponType,
		int_SkillType,
		int_SkillSubType,
		int_JobID,
		int_AniGroupTID,
		short_ComboType,
		int_NeedHp,
int_NeedMP,
int_CoolDown,
		int_CheckPosture,
		int_CheckMoveType,
		int_CheckDamageForce,
		int_CheckCommand,
		int_CheckParam,
		int_StartEvent_ChangeMode,
		int_StartEvent_ChangePosture,
		int_StartEvent_ChangeMoveType,
		int_StartEvent_ChangeRootDirection,
		int_StartEvent_UseGravity,
		int_StartEvent_ChangeCollisionFlags,
		int_PlayEvent_ChangeMode,
		int_PlayEvent_ChangePosture,
		int_PlayEvent_ChangeMoveType,
		int_PlayEvent_UseGravity,
		int_PlayEvent_ChangeCollisionFlags,
		float_NextDelayStart,
		float_NextDelayEnd,
		int_NextLinkType,
		int_NextSkillTID,
		int_InputNextSkillTID,
		float_AnimationSpeed,
		int_AttackDirection,
		float_InputAbleTime_Start,
		float_InputAbleTime_End,
		short_ImpactBoxType,
		float_ImpactTimeStart,
		float_PauseTime,
		float_PauseTimeValue,
		int_AttackAngle,
		float_AttackAngleDistance,
		float_AttackDistance,
		float_AttackHeight_S,
		float_AttackHeight_E,
		float_AttackRange,
		float_TargetAniSpeedFactor,
		float_TargetScaleFactor_X,
float_TargetScaleFactor_Y,
float_TargetScaleFactor_Z,
		int_UseShake,
		float_Shake_X,
		float_Shake_Y,
		float_Shake_Z,
		float_ShakeTime,
		int_UseShakeCamera,
		float_ShakeCamera_X,
		float_ShakeCamera_Y,
		float_ShakeCamera_Z,
		float_ShakeTimeCamera,
		int_UseVibration,
		int_HitEffectTID,
		int_EffectTID_01,
		int_EffectTID_02,
		int_EffectTID_03,
		int_SoundTID_01,
		int_SoundTID_02,
		int_SoundTID_03,
		int_PosEffectTID_01,
		int_PosEffectTID_02,
		int_PosEffectTID_03,
		int_PosSoundTID_01,
		int_PosSoundTID_02,
		int_PosSoundTID_03,
		text_IconAtlasesBaseName,
		text_IconAtlasesName,
int_DamageForces,
int_SkillPhyAtk,
float_AttRate,
		int_BuffTID,
		short_BuffTarget,
		float_BuffRange,
		short_SkillGroupTID,
		short_UseProbability,
		float_AnimationScaleFactor_X,
float_AnimationScaleFactor_Y,
float_AnimationScaleFactor_Z,
	}
	
    #region System 
    /// <summary>
    /// Primary index keyed by int_SkillTID. It holds every record that passed the
    /// duplicate-SkillTID check, and it is the only container SaveTemplate writes out.
    /// </summary>
    Dictionary<int, Character_SkillData> m_TemplateContainer = new Dictionary<int, Character_SkillData>();
	/// <summary>
	/// Keyed by int_SequenceNum and filled only for records whose sequence number is above zero, so
	/// 0 and negative numbers are never findable through GetTemplateDatabySNum.
	/// </summary>
	Dictionary<int, Character_SkillData> m_TemplateContainerOfSNum = new Dictionary<int, Character_SkillData>();
	/// <summary>
	/// Groups records by int_JobID; each list keeps load order and is created together with the
	/// first record of its JobID.
	/// </summary>
	Dictionary<int, List<Character_SkillData>> m_TemplateContainerOfJobID = new Dictionary<int, List<Character_SkillData>>();
	/// <summary>
	/// Groups records by int_KeyTID, but only records with int_JobID of 10 or less are added, so a
	/// KeyTID used only by higher JobIDs gets null from GetTemplateDataOfKeyID.
	/// </summary>
	Dictionary<int, List<Character_SkillData>> m_TemplateContainerOfKeyID = new Dictionary<int, List<Character_SkillData>>();
	/// <summary>
	/// Normal-attack index: JobID, then int_SubWeaponType, then int_AniGroupTID, with one record
	/// per leaf; only records whose int_SkillType is SKILL_TYPE.NORMAL reach it.
	/// </summary>
	Dictionary<int, Dictionary<ITEM_SUB_TYPE_WEAPON, Dictionary<int, Character_SkillData>>> m_TemplateContainerOfNormalAttack = new Dictionary<int, Dictionary<ITEM_SUB_TYPE_WEAPON, Dictionary<int, Character_SkillData>>>();

    //===============================================
    static Character_SkillDataManager s_instance = null;
    /// <summary>
    /// The cached reference is used if set. Otherwise the scene is searched for an existing
    /// component, and only if none exists is an error logged and a new GameObject named
    /// Character_SkillDataManager created with this component, whose containers stay empty until a
    /// load method runs.
    /// </summary>
    public static Character_SkillDataManager instance
    {
        get
        {
            if (null == s_instance)
            {
                s_instance = GameObject.FindObjectOfType(typeof(Character_SkillDataManager)) as Character_SkillDataManager;
                if (null == s_instance)
                {
                    Debug.LogError("Character_SkillDataManager");
                    s_instance = (new GameObject("Character_SkillDataManager")).AddComponent(typeof(Character_SkillDataManager)) as Character_SkillDataManager;
                }
            }
            
            return s_instance;
        }
    }

    /// <summary>
    /// Registers the first component to wake as the singleton; a later one leaves s_instance
    /// untouched, so instance keeps returning the first.
    /// </summary>
    void Awake()
    {
        if (null == s_instance)
            s_instance = this;
    }

    /// <summary>
    /// Returns false, after logging, when TemplateDataManager.instance or its SQLITEHANDLER is
    /// null; otherwise sets the handler's directory to Design, opens the Character_Skill database
    /// and returns true.
    /// </summary>
    public bool OpenDB()
    {
        if (TemplateDataManager.instance == null)
        {
            Debug.LogError("TemplateDataManager.instance.SQLITEHANDLER == null");
            return false;
        }
        if (TemplateDataManager.instance.SQLITEHANDLER == null)
        {
            Debug.LogError("TemplateDataManager.instance.SQLITEHANDLER == null");
            return false;
        }
		TemplateDataManager.instance.SQLITEHANDLER.SetDir("Design");
        TemplateDataManager.instance.SQLITEHANDLER.OpenDB("Character_Skill", false);
        return true;
    }


    /// <summary>
    /// LoadTemplateFullLoad calls this on both of its paths that opened the database: the
    /// empty-reader return and the end of the read loop.
    /// </summary>
    public void CloseDB()
    {
        if (TemplateDataManager.instance == null)
            return;

        TemplateDataManager.instance.SQLITEHANDLER.CloseDB();
    }

    /// <summary>
    /// Dropping s_instance makes the next instance access search the scene again; the containers
    /// are then emptied and set to null.
    /// </summary>
    void OnApplicationQuit()
    {
        if (m_DebugMessage)
			Util.DebugLog("[OnApplicationQuit] Character_SkillDataManager");

        //===============================================
        s_instance = null;

        // 참조걸린것 날리기 꼭 해줘야 한다.
        m_TemplateContainer.Clear();
        m_TemplateContainer = null;

		m_TemplateContainerOfSNum.Clear();
		m_TemplateContainerOfSNum = null;

		// Each inner list is cleared before the outer dictionary, and because
		// GetTemplateDataOfJobID and GetTemplateDataOfKeyID hand out these same list objects, any
		// list a caller still holds is emptied as well.
		List<Character_SkillData> search = null;
		foreach(KeyValuePair<int, List<Character_SkillData>> pair in m_TemplateContainerOfJobID)
		{
			search = pair.Value;
			search.Clear();
			search = null;
		}
		m_TemplateContainerOfJobID.Clear();
		m_TemplateContainerOfJobID = null;

		foreach(KeyValuePair<int, List<Character_SkillData>> pair in m_TemplateContainerOfKeyID)
		{
			search = pair.Value;
			search.Clear();
			search = null;
		}
		m_TemplateContainerOfKeyID.Clear();
		m_TemplateContainerOfKeyID = null;

		// The normal-attack index is torn down from the leaves up: each AniGroupTID dictionary,
		// then each weapon-type dictionary, then the JobID level.
		foreach(KeyValuePair<int, Dictionary<ITEM_SUB_TYPE_WEAPON, Dictionary<int, Character_SkillData>>> norPair in m_TemplateContainerOfNormalAttack)
		{
			Dictionary<ITEM_SUB_TYPE_WEAPON, Dictionary<int, Character_SkillData>> norSearch = norPair.Value;

			foreach(KeyValuePair<ITEM_SUB_TYPE_WEAPON, Dictionary<int, Character_SkillData>> pair in norSearch)
			{
				Dictionary<int, Character_SkillData> search2 = pair.Value;
				search2.Clear();
				search2 = null;
			}

			norSearch.Clear();
			norSearch = null;
		}
		m_TemplateContainerOfNormalAttack.Clear();
		m_TemplateContainerOfNormalAttack = null;

    }

    void Start()
    {
    }

    #endregion

	/// <summary>
	/// Returns the live SkillTID dictionary rather than a copy, so adding or removing entries
	/// through it changes what GetTemplateData and SaveTemplate see.
	/// </summary>
	public Dictionary<int, Character_SkillData> GetTemplateContainer()
    {
        return m_TemplateContainer;
    }

	/// <summary>
	/// Null when absent, which includes every sequence number of 0 or below, since those are never
	/// indexed.
	/// </summary>
	public Character_SkillData GetTemplateDatabySNum(int nNum)
	{
		if (m_TemplateContainerOfSNum.ContainsKey(nNum))
			return m_TemplateContainerOfSNum[nNum];

		return null;
	}

	/// <summary>
	/// Null when no record with that SkillTID was loaded; for a SkillTID that appeared more than
	/// once, the first record read is returned.
	/// </summary>
	public Character_SkillData GetTemplateData(int nTID)
    {
        if (m_TemplateContainer.ContainsKey(nTID))
            return m_TemplateContainer[nTID];

        return null;
    }

	/// <summary>
	/// Returns the shared list for the JobID in load order, or null when no loaded record had that
	/// JobID.
	/// </summary>
	public List<Character_SkillData> GetTemplateDataOfJobID(int nJobID)
    {
		if (m_TemplateContainerOfJobID.ContainsKey(nJobID))
		{
			return m_TemplateContainerOfJobID[nJobID];
		}

        return null;
    }

	/// <summary>
	/// Works like the JobID lookup but is keyed by int_KeyTID. For example, a KeyTID whose only
	/// record has JobID 11 gives null, because records above JobID 10 are never added here.
	/// </summary>
	public List<Character_SkillData> GetTemplateDataOfKeyID(int nKeyID)
	{
		if (m_TemplateContainerOfKeyID.ContainsKey(nKeyID))
		{
			return m_TemplateContainerOfKeyID[nKeyID];
		}
		
		return null;
	}

	/// <summary>
	/// Returns null at the first missing level. For instance, JobID 2, a weapon type and
	/// AniGroupTID 5 return the first NORMAL record loaded with exactly those three values; with
	/// AniGroupTID -1 it is also the first such record, since later -1 entries are skipped during
	/// loading.
	/// </summary>
	public Character_SkillData GetTemplateDataOfNormalAttack(int nJobID , ITEM_SUB_TYPE_WEAPON weaponType , int aniGroupTID)
	{
		if (!m_TemplateContainerOfNormalAttack.ContainsKey(nJobID))
			return null;

		if (!m_TemplateContainerOfNormalAttack[nJobID].ContainsKey(weaponType))
			return null;
		
		if (!m_TemplateContainerOfNormalAttack[nJobID][weaponType].ContainsKey(aniGroupTID))
			return null;

		return m_TemplateContainerOfNormalAttack[nJobID][weaponType][aniGroupTID];
	}
	
    /// <summary>
    /// 해당 테이블 Field 에 관련된 데이터들을 모두 m_TemplateContainer 에 쌓기 
    /// ( append all data that related Table Field to m_TemplateContainer ) 
    /// </summary>
    public bool LoadTemplateFullLoad()
    {
        string finalDownloadPath = Application.persistentDataPath + "/Export/Character_Skill";
        finalDownloadPath += ".db";

	     // A missing Character_Skill.db under persistentDataPath/Export ends the load with false
	     // before any container or the database is touched.
	     if (!File.Exists(finalDownloadPath))
	     {
			return false;
		 }

        // The column list and ReadFieldIndex are built in lockstep: each block appends one
        // eDBFIELD name to sqlString and its ordinal to ReadFieldIndex, so position n in the
        // SELECT list matches entry n of the index list. Adding, removing or reordering a column
        // means changing both lines of its block together.
        string sqlString = string.Empty;
        List<int> ReadFieldIndex = new List<int>();

		    // Only the first column has no leading comma; every later block starts with ", ", so
		    // after two blocks sqlString reads " int_SequenceNum , int_KeyTID " and ReadFieldIndex
		    // holds 0 and 1.
		    sqlString = " " + eDBFIELD.int_SequenceNum.ToString() + " ";
        ReadFieldIndex.Add( (int)eDBFIELD.int_SequenceNum );

		    sqlString += ", " + eDBFIELD.int_KeyTID.ToString() + " ";
        ReadFieldIndex.Add( (int)eDBFIELD.int_KeyTID );

		    sqlString += ", " + eDBFIELD.int_SkillTID.ToString() + " ";
        ReadFieldIndex.Add( (int)eDBFIELD.int_SkillTID );

		    sqlString += ", " + eDBFIELD.int_SkillNameMsgTID.ToString() + " ";
        ReadFieldIndex.Add( (int)eDBFIELD.int_SkillNameMsgTID );

		    sqlString += ", " + eDBFIELD.int_SkillDescMsgTID.ToString() + " ";
        ReadFieldIndex.Add( (int)eDBFIELD.int_SkillDescMsgTID );

		    sqlString += ", " + eDBFIELD.int_SkillLevel.ToString() + " ";
        ReadFieldIndex.Add( (int)eDBFIELD.int_SkillLevel );

		    sqlString += ", " + eDBFIELD.int_BulletTID.ToString() + " ";
        ReadFieldIndex.Add( (int)eDBFIELD.int_BulletTID );

		    sqlString += ", " + eDBFIELD.int_SkillParam.ToString() + " ";
        ReadFieldIndex.Add( (int)eDBFIELD.int_SkillParam );

		    sqlString += ", " + eDBFIELD.int_SubWeaponType.ToString() + " ";
        ReadFieldIndex.Add( (int)eDBFIELD.int_SubWeaponType );

		    sqlString += ", " + eDBFIELD.int_SkillType.ToString() + " ";
        ReadFieldIndex.Add( (int)eDBFIELD.int_SkillType );

		    sqlString += ", " + eDBFIELD.int_SkillSubType.ToString() + " ";
        ReadFieldIndex.Add( (int)eDBFIELD.int_SkillSubType );

		    sqlString += ", " + eDBFIELD.int_JobID.ToString() + " ";
        ReadFieldIndex.Add( (int)eDBFIELD.int_JobID );

		    sqlString += ", " + eDBFIELD.int_AniGroupTID.ToString() + " ";
        ReadFieldIndex.Add( (int)eDBFIELD.int_AniGroupTID );

		    sqlString += ", " + eDBFIELD.short_ComboType.ToString() + " ";
        ReadFieldIndex.Add( (int)eDBFIELD.short_ComboType );

		    sqlString += ", " + eDBFIELD.int_NeedHp.ToString() + " ";
        ReadFieldIndex.Add( (int)eDBFIELD.int_NeedHp );

			sqlString += ", " + eDBFIELD.int_NeedMP.ToString() + " ";
        ReadFieldIndex.Add( (int)eDBFIELD.int_NeedMP );

			sqlString += ", " + eDBFIELD.int_CoolDown.ToString() + " ";
        ReadFieldIndex.Add( (int)eDBFIELD.int_CoolDown );

		    sqlString += ", " + eDBFIELD.int_CheckPosture.ToString() + " ";
        ReadFieldIndex.Add( (int)eDBFIELD.int_CheckPosture );

		    sqlString += ", " + eDBFIELD.int_CheckMoveType.ToString() + " ";
        ReadFieldIndex.Add( (int)eDBFIELD.int_CheckMoveType );

		    sqlString += ", " + eDBFIELD.int_CheckDamageForce.ToString() + " ";
        ReadFieldIndex.Add( (int)eDBFIELD.int_CheckDamageForce );

		    sqlString += ", " + eDBFIELD.int_CheckCommand.ToString() + " ";
        ReadFieldIndex.Add( (int)eDBFIELD.int_CheckCommand );

		    sqlString += ", " + eDBFIELD.int_CheckParam.ToString() + " ";
        ReadFieldIndex.Add( (int)eDBFIELD.int_CheckParam );

		    sqlString += ", " + eDBFIELD.int_StartEvent_ChangeMode.ToString() + " ";
        ReadFieldIndex.Add( (int)eDBFIELD.int_StartEvent_ChangeMode );

		    sqlString += ", " + eDBFIELD.int_StartEvent_ChangePosture.ToString() + " ";
        ReadFieldIndex.Add( (int)eDBFIELD.int_StartEvent_ChangePosture );

		    sqlString += ", " + eDBFIELD.int_StartEvent_ChangeMoveType.ToString() + " ";
        ReadFieldIndex.Add( (int)eDBFIELD.int_StartEvent_ChangeMoveType );

		    sqlString += ", " + eDBFIELD.int_StartEvent_ChangeRootDirection.ToString() + " ";
        ReadFieldIndex.Add( (int)eDBFIELD.int_StartEvent_ChangeRootDirection );

		    sqlString += ", " + eDBFIELD.int_StartEvent_UseGravity.ToString() + " ";
        ReadFieldIndex.Add( (int)eDBFIELD.int_StartEvent_UseGravity );

		    sqlString += ", " + eDBFIELD.int_StartEvent_ChangeCollisionFlags.ToString() + " ";
        ReadFieldIndex.Add( (int)eDBFIELD.int_StartEvent_ChangeCollisionFlags );

		    sqlString += ", " + eDBFIELD.int_PlayEvent_ChangeMode.ToString() + " ";
        ReadFieldIndex.Add( (int)eDBFIELD.int_PlayEvent_ChangeMode );

		    sqlString += ", " + eDBFIELD.int_PlayEvent_ChangePosture.ToString() + " ";
        ReadFieldIndex.Add( (int)eDBFIELD.int_PlayEvent_ChangePosture );

		    sqlString += ", " + eDBFIELD.int_PlayEvent_ChangeMoveType.ToString() + " ";
        ReadFieldIndex.Add( (int)eDBFIELD.int_PlayEvent_ChangeMoveType );

		    sqlString += ", " + eDBFIELD.int_PlayEvent_UseGravity.ToString() + " ";
        ReadFieldIndex.Add( (int)eDBFIELD.int_PlayEvent_UseGravity );

		    sqlString += ", " + eDBFIELD.int_PlayEvent_ChangeCollisionFlags.ToString() + " ";
        ReadFieldIndex.Add( (int)eDBFIELD.int_PlayEvent_ChangeCollisionFlags );

		    sqlString += ", " + eDBFIELD.float_NextDelayStart.ToString() + " ";
        ReadFieldIndex.Add( (int)eDBFIELD.float_NextDelayStart );

		    sqlString += ", " + eDBFIELD.float_NextDelayEnd.ToString() + " ";
        ReadFieldIndex.Add( (int)eDBFIELD.float_NextDelayEnd );

		    sqlString += ", " + eDBFIELD.int_NextLinkType.ToString() + " ";
        ReadFieldIndex.Add( (int)eDBFIELD.int_NextLinkType );

		    sqlString += ", " + eDBFIELD.int_NextSkillTID.ToString() + " ";
        ReadFieldIndex.Add( (int)eDBFIELD.int_NextSkillTID );

		    sqlString += ", " + eDBFIELD.int_InputNextSkillTID.ToString() + " ";
        ReadFieldIndex.Add( (int)eDBFIELD.int_InputNextSkillTID );

		    sqlString += ", " + eDBFIELD.float_AnimationSpeed.ToString() + " ";
        ReadFieldIndex.Add( (int)eDBFIELD.float_AnimationSpeed );

		    sqlString += ", " + eDBFIELD.int_AttackDirection.ToString() + " ";
        ReadFieldIndex.Add( (int)eDBFIELD.int_AttackDirection );

		    sqlString += ", " + eDBFIELD.float_InputAbleTime_Start.ToString() + " ";
        ReadFieldIndex.Add( (int)eDBFIELD.float_InputAbleTime_Start );

		    sqlString += ", " + eDBFIELD.float_InputAbleTime_End.ToString() + " ";
        ReadFieldIndex.Add( (int)eDBFIELD.float_InputAbleTime_End );

		    sqlString += ", " + eDBFIELD.short_ImpactBoxType.ToString() + " ";
        ReadFieldIndex.Add( (int)eDBFIELD.short_ImpactBoxType );

		    sqlString += ", " + eDBFIELD.float_ImpactTimeStart.ToString() + " ";
        ReadFieldIndex.Add( (int)eDBFIELD.float_ImpactTimeStart );

		    sqlString += ", " + eDBFIELD.float_PauseTime.ToString() + " ";
        ReadFieldIndex.Add( (int)eDBFIELD.float_PauseTime );

		    sqlString += ", " + eDBFIELD.float_PauseTimeValue.ToString() + " ";
        ReadFieldIndex.Add( (int)eDBFIELD.float_PauseTimeValue );

		    sqlString += ", " + eDBFIELD.int_AttackAngle.ToString() + " ";
        ReadFieldIndex.Add( (int)eDBFIELD.int_AttackAngle );

		    sqlString += ", " + eDBFIELD.float_AttackAngleDistance.ToString() + " ";
        ReadFieldIndex.Add( (int)eDBFIELD.float_AttackAngleDistance );

		    sqlString += ", " + eDBFIELD.float_AttackDistance.ToString() + " ";
        ReadFieldIndex.Add( (int)eDBFIELD.float_AttackDistance );

		    sqlString += ", " + eDBFIELD.float_AttackHeight_S.ToString() + " ";
        ReadFieldIndex.Add( (int)eDBFIELD.float_AttackHeight_S );

		    sqlString += ", " + eDBFIELD.float_AttackHeight_E.ToString() + " ";
        ReadFieldIndex.Add( (int)eDBFIELD.float_AttackHeight_E );

		    sqlString += ", " + eDBFIELD.float_AttackRange.ToString() + " ";
        ReadFieldIndex.Add( (int)eDBFIELD.float_AttackRange );

		    sqlString += ", " + eDBFIELD.float_TargetAniSpeedFactor.ToString() + " ";
        ReadFieldIndex.Add( (int)eDBFIELD.float_TargetAniSpeedFactor );

		    sqlString += ", " + eDBFIELD.float_TargetScaleFactor_X.ToString() + " ";
        ReadFieldIndex.Add( (int)eDBFIELD.float_TargetScaleFactor_X );

			sqlString += ", " + eDBFIELD.float_TargetScaleFactor_Y.ToString() + " ";
        ReadFieldIndex.Add( (int)eDBFIELD.float_TargetScaleFactor_Y );

			sqlString += ", " + eDBFIELD.float_TargetScaleFactor_Z.ToString() + " ";
        ReadFieldIndex.Add( (int)eDBFIELD.float_TargetScaleFactor_Z );

		    sqlString += ", " + eDBFIELD.int_UseShake.ToString() + " ";
        ReadFieldIndex.Add( (int)eDBFIELD.int_UseShake );

		    sqlString += ", " + eDBFIELD.float_Shake_X.ToString() + " ";
        ReadFieldIndex.Add( (int)eDBFIELD.float_Shake_X );

		    sqlString += ", " + eDBFIELD.float_Shake_Y.ToString() + " ";
        ReadFieldIndex.Add( (int)eDBFIELD.float_Shake_Y );

		    sqlString += ", " + eDBFIELD.float_Shake_Z.ToString() + " ";
        ReadFieldIndex.Add( (int)eDBFIELD.float_Shake_Z );

		    sqlString += ", " + eDBFIELD.float_ShakeTime.ToString() + " ";
        ReadFieldIndex.Add( (int)eDBFIELD.float_ShakeTime );

		    sqlString += ", " + eDBFIELD.int_UseShakeCamera.ToString() + " ";
        ReadFieldIndex.Add( (int)eDBFIELD.int_UseShakeCamera );

		    sqlString += ", " + eDBFIELD.float_ShakeCamera_X.ToString() + " ";
        ReadFieldIndex.Add( (int)eDBFIELD.float_ShakeCamera_X );

		    sqlString += ", " + eDBFIELD.float_ShakeCamera_Y.ToString() + " ";
        ReadFieldIndex.Add( (int)eDBFIELD.float_ShakeCamera_Y );

		    sqlString += ", " + eDBFIELD.float_ShakeCamera_Z.ToString() + " ";
        ReadFieldIndex.Add( (int)eDBFIELD.float_ShakeCamera_Z );

		    sqlString += ", " + eDBFIELD.float_ShakeTimeCamera.ToString() + " ";
        ReadFieldIndex.Add( (int)eDBFIELD.float_ShakeTimeCamera );

		    sqlString += ", " + eDBFIELD.int_UseVibration.ToString() + " ";
        ReadFieldIndex.Add( (int)eDBFIELD.int_UseVibration );

		    sqlString += ", " + eDBFIELD.int_HitEffectTID.ToString() + " ";
        ReadFieldIndex.Add( (int)eDBFIELD.int_HitEffectTID );

		    sqlString += ", " + eDBFIELD.int_EffectTID_01.ToString() + " ";
        ReadFieldIndex.Add( (int)eDBFIELD.int_EffectTID_01 );

		    sqlString += ", " + eDBFIELD.int_EffectTID_02.ToString() + " ";
        ReadFieldIndex.Add( (int)eDBFIELD.int_EffectTID_02 );

		    sqlString += ", " + eDBFIELD.int_EffectTID_03.ToString() + " ";
        ReadFieldIndex.Add( (int)eDBFIELD.int_EffectTID_03 );

		    sqlString += ", " + eDBFIELD.int_SoundTID_01.ToString() + " ";
        ReadFieldIndex.Add( (int)eDBFIELD.int_SoundTID_01 );

		    sqlString += ", " + eDBFIELD.int_SoundTID_02.ToString() + " ";
        ReadFieldIndex.Add( (int)eDBFIELD.int_SoundTID_02 );

		    sqlString += ", " + eDBFIELD.int_SoundTID_03.ToString() + " ";
        ReadFieldIndex.Add( (int)eDBFIELD.int_SoundTID_03 );

		    sqlString += ", " + eDBFIELD.int_PosEffectTID_01.ToString() + " ";
        ReadFieldIndex.Add( (int)eDBFIELD.int_PosEffectTID_01 );

		    sqlString += ", " + eDBFIELD.int_PosEffectTID_02.ToString() + " ";
        ReadFieldIndex.Add( (int)eDBFIELD.int_PosEffectTID_02 );

		    sqlString += ", " + eDBFIELD.int_PosEffectTID_03.ToString() + " ";
        ReadFieldIndex.Add( (int)eDBFIELD.int_PosEffectTID_03 );

		    sqlString += ", " + eDBFIELD.int_PosSoundTID_01.ToString() + " ";
        ReadFieldIndex.Add( (int)eDBFIELD.int_PosSoundTID_01 );

		    sqlString += ", " + eDBFIELD.int_PosSoundTID_02.ToString() + " ";
        ReadFieldIndex.Add( (int)eDBFIELD.int_PosSoundTID_02 );

		    sqlString += ", " + eDBFIELD.int_PosSoundTID_03.ToString() + " ";
        ReadFieldIndex.Add( (int)eDBFIELD.int_PosSoundTID_03 );

		    sqlString += ", " + eDBFIELD.text_IconAtlasesBaseName.ToString() + " ";
        ReadFieldIndex.Add( (int)eDBFIELD.text_IconAtlasesBaseName );

		    sqlString += ", " + eDBFIELD.text_IconAtlasesName.ToString() + " ";
        ReadFieldIndex.Add( (int)eDBFIELD.text_IconAtlasesName );

			sqlString += ", " + eDBFIELD.int_DamageForces.ToString() + " ";
        ReadFieldIndex.Add( (int)eDBFIELD.int_DamageForces );

			sqlString += ", " + eDBFIELD.int_SkillPhyAtk.ToString() + " ";
        ReadFieldIndex.Add( (int)eDBFIELD.int_SkillPhyAtk );

			sqlString += ", " + eDBFIELD.float_AttRate.ToString() + " ";
        ReadFieldIndex.Add( (int)eDBFIELD.float_AttRate );

		    sqlString += ", " + eDBFIELD.int_BuffTID.ToString() + " ";
        ReadFieldIndex.Add( (int)eDBFIELD.int_BuffTID );

		    sqlString += ", " + eDBFIELD.short_BuffTarget.ToString() + " ";
        ReadFieldIndex.Add( (int)eDBFIELD.short_BuffTarget );

		    sqlString += ", " + eDBFIELD.float_BuffRange.ToString() + " ";
        ReadFieldIndex.Add( (int)eDBFIELD.float_BuffRange );

		    sqlString += ", " + eDBFIELD.short_SkillGroupTID.ToString() + " ";
        ReadFieldIndex.Add( (int)eDBFIELD.short_SkillGroupTID );

		    sqlString += ", " + eDBFIELD.short_UseProbability.ToString() + " ";
        ReadFieldIndex.Add( (int)eDBFIELD.short_UseProbability );

		    sqlString += ", " + eDBFIELD.float_AnimationScaleFactor_X.ToString() + " ";
        ReadFieldIndex.Add( (int)eDBFIELD.float_AnimationScaleFactor_X );

			sqlString += ", " + eDBFIELD.float_AnimationScaleFactor_Y.ToString() + " ";
        ReadFieldIndex.Add( (int)eDBFIELD.float_AnimationScaleFactor_Y );

			sqlString += ", " + eDBFIELD.float_AnimationScaleFactor_Z.ToString() + " ";
        ReadFieldIndex.Add( (int)eDBFIELD.float_AnimationScaleFactor_Z );


        // By this point every eDBFIELD member has been added in declaration order, so each
        // ReadFieldIndex entry equals its own position.
        if (OpenDB())
        {
            // A null reader, or one reporting no columns, counts as a failed load: the database is
            // closed and false is returned with the containers unchanged.
            IDataReader reader = TemplateDataManager.instance.ReadFullSelectTableToDataReader("Character_Skill", sqlString);

            if (reader == null || reader.FieldCount <= 0)
            {
                CloseDB();
                return false;
            }

            Character_SkillData TemplateData = null;

            // The containers are not cleared before this loop, so on a repeated call, rows whose
            // SkillTID is already present fall into the duplicate branch and are dropped.
            while (reader.Read())
            {
                TemplateData = new Character_SkillData();
                // The reader and the ordinal list go to the record together; the record's fields
                // are read only after this call.
                TemplateData.SetDBData(reader, ReadFieldIndex);

				// A skill whose NextSkillTID equals its own SkillTID is only logged; the record is
				// still indexed like any other.
				if (TemplateData.int_SkillTID == TemplateData.int_NextSkillTID)
				{
					Debug.LogError("This Will Make Infinite Loop - SkillTID : " + TemplateData.int_SkillTID);
				}

				// The first record per SkillTID wins; later rows with the same SkillTID are logged
				// and kept out of every index.
				if (m_TemplateContainer.ContainsKey(TemplateData.int_SkillTID) == false)
				{
					m_TemplateContainer.Add(TemplateData.int_SkillTID, TemplateData);

					// Order matters here: the record is already in m_TemplateContainer, so when
					// its positive sequence number repeats, continue leaves it in the SkillTID
					// index, and in what SaveTemplate writes, but keeps it out of the JobID,
					// KeyTID and normal-attack indexes.
					if (TemplateData.int_SequenceNum > 0)
					{
						if (m_TemplateContainerOfSNum.ContainsKey(TemplateData.int_SequenceNum))
						{
							Debug.LogError("Find Overlap Key" + TemplateData.int_SequenceNum.ToString());
							TemplateData = null;
							continue;
						}
						m_TemplateContainerOfSNum.Add(TemplateData.int_SequenceNum, TemplateData);
					}

					if (m_TemplateContainerOfJobID.ContainsKey(TemplateData.int_JobID))
					{
						m_TemplateContainerOfJobID[TemplateData.int_JobID].Add(TemplateData);
					}
					else
					{
						List<Character_SkillData> temp = new List<Character_SkillData>();
						temp.Add(TemplateData);
						m_TemplateContainerOfJobID.Add(TemplateData.int_JobID, temp);
					}

					// Records with JobID 10 and below, including 0 and negative values, also go
					// into the KeyTID grouping; records above 10 stay out of it.
					if (TemplateData.int_JobID <= 10) //0 ~ 10 even (legacy)
					{
						if (m_TemplateContainerOfKeyID.ContainsKey(TemplateData.int_KeyTID))
						{
							m_TemplateContainerOfKeyID[TemplateData.int_KeyTID].Add(TemplateData);
						}
						else
						{
							List<Character_SkillData> temp = new List<Character_SkillData>();
							temp.Add(TemplateData);
							m_TemplateContainerOfKeyID.Add(TemplateData.int_KeyTID, temp);
						}
					}

					// Non-NORMAL skills stop here. The rest builds the JobID, weapon type,
					// AniGroupTID path, creating each missing level on first use and then
					// re-reading it from its parent.
					if (TemplateData.int_SkillType != SKILL_TYPE.NORMAL)
						continue;

					// Add Normal

					Dictionary<ITEM_SUB_TYPE_WEAPON, Dictionary<int, Character_SkillData>> norTemp = null;
					
					if (!m_TemplateContainerOfNormalAttack.ContainsKey(TemplateData.int_JobID))
					{
						norTemp = new Dictionary<ITEM_SUB_TYPE_WEAPON, Dictionary<int, Character_SkillData>>();
						m_TemplateContainerOfNormalAttack.Add(TemplateData.int_JobID , norTemp);
					}

					norTemp = m_TemplateContainerOfNormalAttack[TemplateData.int_JobID];

					Dictionary<int, Character_SkillData> temp2 = null;
					if (!norTemp.ContainsKey(TemplateData.int_SubWeaponType))
					{
						temp2 = new Dictionary<int, Character_SkillData>();
						norTemp.Add(TemplateData.int_SubWeaponType, temp2);
					}

					temp2 = norTemp[TemplateData.int_SubWeaponType];

					// The first record for a given JobID, weapon type and AniGroupTID keeps the
					// slot. A repeat with AniGroupTID -1 is skipped silently, and any other repeat
					// is logged with both SkillTIDs and skipped; either way the record stays in
					// the indexes it already joined.
					if (temp2.ContainsKey(TemplateData.int_AniGroupTID))
					{
						if (TemplateData.int_AniGroupTID == -1)
							continue;
						
						Debug.LogError("Same Key : " + TemplateData.int_AniGroupTID + "("+ TemplateData.int_SkillTID +"---" + temp2[TemplateData.int_AniGroupTID].int_SkillTID+")");
						continue;
					}

					temp2.Add(TemplateData.int_AniGroupTID, TemplateData);
				}
				else
				{
					Debug.LogError("Find Overlap Key" + TemplateData.int_SkillTID.ToString());
					TemplateData = null;
				}
            }
       
            // The database is closed only after the whole reader loop has run.
            CloseDB();
        }
        else
        {
            // When OpenDB fails, the containers keep their contents and no save is written.
            return false;
        }

		// After a database load, the table is also written as Character_Skill.gd into a folder
		// named by Util.GetCurrentDate under dataPath/CustomAssetBundle.
		string lastFullPath_temp = Application.dataPath + "/CustomAssetBundle/" + Util.GetCurrentDate();
		// The file name is appended directly to the string MakeDiectory returns.
		string lastFullPath = Util.MakeDiectory(lastFullPath_temp) + "Character_Skill.gd";
		Debug.LogError(lastFullPath);
		// SaveTemplate writes m_TemplateContainer only, so records kept out of the other indexes
		// by a repeated sequence number are still written to the file. The method returns true
		// after this call.
		SaveTemplate( lastFullPath );
        return true;
    }

    //  파일에서 불러오기
    public bool LoadTemplate(string FileName)
    {
        // Reads the layout SaveTemplate writes: an Int32 version, an Int32 record count, then that
        // many records through Character_SkillData.LoadData. A missing file returns false and
        // leaves the existing indexes untouched.
        if (File.Exists(FileName) == false)
        {
            return false;
        }

        //
        m_TemplateContainer.Clear();
		m_TemplateContainerOfSNum.Clear();
		m_TemplateContainerOfJobID.Clear();
		m_TemplateContainerOfKeyID.Clear();
		m_TemplateContainerOfNormalAttack.Clear();

        FileStream savefile = File.OpenRead(FileName);
        if (savefile != null)
        {
            BinaryReader br = new BinaryReader(savefile);

            if (br != null)
            {
                int nVersion = 0;

                // The version is read only to move past it; its value is not compared with
                // anything.
                nVersion = br.ReadInt32();

                int nDataCount = 0;

                // The count alone decides how many LoadData calls run, so it must match the number
                // of records SaveTemplate wrote after it.
                nDataCount = br.ReadInt32();

                for (int i = 0; i < nDataCount; ++i)
                {
                    Character_SkillData newData = new Character_SkillData();
                    newData.LoadData(br);

					// Indexing mirrors LoadTemplateFullLoad: the first SkillTID wins, a repeated
					// positive sequence number keeps the record only in m_TemplateContainer, JobID
					// 10 and below also go to the KeyTID grouping, and only NORMAL skills enter
					// the normal-attack index. Here the self-link check runs after the record is
					// added, which leaves the outcome the same.
					if (m_TemplateContainer.ContainsKey(newData.int_SkillTID) == false)
					{
						m_TemplateContainer.Add(newData.int_SkillTID, newData);
						if (newData.int_SkillTID == newData.int_NextSkillTID)
						{
							Debug.LogError("This Will Make Infinite Loop - SkillTID : " + newData.int_SkillTID);
						}
						if (newData.int_SequenceNum > 0)
						{
							if (m_TemplateContainerOfSNum.ContainsKey(newData.int_SequenceNum))
							{
								Debug.LogError("Find Overlap Key" + newData.int_SequenceNum.ToString());
								newData = null;
								continue;
							}
							m_TemplateContainerOfSNum.Add(newData.int_SequenceNum, newData);
						}

						if (m_TemplateContainerOfJobID.ContainsKey(newData.int_JobID))
						{
							m_TemplateContainerOfJobID[newData.int_JobID].Add(newData);
						}
						else
						{
							List<Character_SkillData> temp = new List<Character_SkillData>();
							temp.Add(newData);
							m_TemplateContainerOfJobID.Add(newData.int_JobID, temp);
						}

						if (newData.int_JobID <= 10) //0 ~ 10 even (legacy)
						{
							if (m_TemplateContainerOfKeyID.ContainsKey(newData.int_KeyTID))
							{
								m_TemplateContainerOfKeyID[newData.int_KeyTID].Add(newData);
							}
							else
							{
								List<Character_SkillData> temp = new List<Character_SkillData>();
								temp.Add(newData);
								m_TemplateContainerOfKeyID.Add(newData.int_KeyTID, temp);
							}
						}

						if (newData.int_SkillType != SKILL_TYPE.NORMAL)
							continue;

						// Add Normal
						
						Dictionary<ITEM_SUB_TYPE_WEAPON, Dictionary<int, Character_SkillData>> norTemp = null;
						if (!m_TemplateContainerOfNormalAttack.ContainsKey(newData.int_JobID))
						{
							norTemp = new Dictionary<ITEM_SUB_TYPE_WEAPON, Dictionary<int, Character_SkillData>>();
							m_TemplateContainerOfNormalAttack.Add(newData.int_JobID , norTemp);
						}

						norTemp = m_TemplateContainerOfNormalAttack[newData.int_JobID];

						Dictionary<int, Character_SkillData> temp2 = null;
						if (!norTemp.ContainsKey(newData.int_SubWeaponType))
						{
							temp2 = new Dictionary<int, Character_SkillData>();
							norTemp.Add(newData.int_SubWeaponType , temp2);
						}

						temp2 = norTemp[newData.int_SubWeaponType];

						// Same leaf rule as the database load: the first record for the key keeps
						// it, -1 repeats are skipped silently and other repeats are logged.
						if (temp2.ContainsKey(newData.int_AniGroupTID))
						{
							if (newData.int_AniGroupTID == -1)
								continue;
							
							Debug.LogError("Same Key : " + newData.int_AniGroupTID + "("+ newData.int_SkillTID +"---" + temp2[newData.int_AniGroupTID].int_SkillTID+")");
							continue;
						}

						temp2.Add(newData.int_AniGroupTID , newData);
					}
					else
					{
						Debug.LogError("Find Overlap Key" + newData.int_SkillTID.ToString());
						newData = null;
					}

                }

                // BinaryReader.Close also closes the underlying FileStream, so the later
                // savefile.Close finds it already closed.
                br.Close();
            }
            savefile.Close();
        }

       // True whenever the file existed, including a file whose record count is zero.
       return true;
    }

    // 파일로 저장하기
    public void SaveTemplate(string FileName)
    {
        // FileMode.Create makes a new file or truncates an existing one, so each save replaces the
        // previous contents.
        FileStream savefile = File.Open(FileName, FileMode.Create);
        if (savefile != null)
        {
            BinaryWriter br = new BinaryWriter(savefile);

            if (br != null)
            {
                // The version 100000 and the record count are written as two Int32 values ahead of
                // the records, which is the header LoadTemplate reads.
                int nVersion = 100000;

                br.Write(nVersion);

                // The count is the number of distinct SkillTIDs; for example, 120 rows read with 3
                // repeated SkillTIDs give 117. Exactly that many SaveData calls follow, so the
                // header matches the payload.
                int nDataCount = m_TemplateContainer.Count;

                br.Write(nDataCount);

                // Records are written in the dictionary's enumeration order, which is not
                // guaranteed to be sorted by SkillTID.
                foreach (KeyValuePair<int, Character_SkillData> pair in m_TemplateContainer)
                {
                    Character_SkillData savedata = pair.Value;
                    savedata.SaveData(br);
                }

                // BinaryWriter.Close flushes buffered data and closes the FileStream beneath it.
                br.Close();
            }
            savefile.Close();
        }
    }
}
