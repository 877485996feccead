/*
 * Loads monster base templates, one per int_MobTID, into a scene singleton and hands them out by
 * TID or as an array. LoadTemplateFullLoad builds a column list together with a parallel list of
 * eDBFIELD positions. It reads every row of the Mob_base table through TemplateDataManager's
 * SQLite handler, has each Mob_BaseData fill itself from the reader, and then writes the whole
 * dictionary to a binary Mob_base.gd file. LoadTemplate reads such a file back and replaces the
 * dictionary with it. OpenDB must succeed before the table is read, and CloseDB follows on both
 * paths that opened the database.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Data;
using System.IO;

public class Mob_BaseDataManager : MonoBehaviour{
	/// <summary>
	/// When set, OpenDB failures and application quit are written through Util.DebugLog; otherwise
	/// they produce no log.
	/// </summary>
	public bool m_DebugMessage;

	// Db Field
	public enum eDBFIELD
	{
		/// <summary>
		/// Members take consecutive values from 0 in declaration order, so inserting or removing
		/// one renumbers every member after it and changes what fieldINT carries for those columns.
		/// </summary>
		eDBFIELD_int_MobTID	= 0,
		eDBFIELD_text_MobPrefabName,
		eDBFIELD_text_MobFaceAtlasName,
		eDBFIELD_text_AiPrefabName,
		eDBFIELD_text_ModePrefabName,
		eDBFIELD_int_MobLevel,
		eDBFIELD_text_MobRaceName,
		eDBFIELD_int_MobRaceTID,
		eDBFIELD_int_MobType,
		eDBFIELD_int_MobSubType,
		eDBFIELD_int_MobKind,
		eDBFIELD_text_MobName,
		/// <summary>
		/// Each member name is the eDBFIELD_ prefix plus the exact column string that
		/// LoadTemplateFullLoad selects, type prefix included.
		/// </summary>
		eDBFIELD_float_MobScale,
		eDBFIELD_int_Exp,
		eDBFIELD_int_Gold,
		eDBFIELD_int_DropTID,
		eDBFIELD_float_AtkDistance,
		eDBFIELD_float_Atkheight_S,
		eDBFIELD_float_Atkheight_E,
		eDBFIELD_float_AtkRange,
		eDBFIELD_int_PhyAtk,
		eDBFIELD_int_PhyDef,
		eDBFIELD_int_PhyCri,
		eDBFIELD_int_Eva,
		eDBFIELD_int_MaxHp,
		eDBFIELD_int_MaxMp,
		eDBFIELD_float_MoveSpd,
		eDBFIELD_float_AtkSpd,
		eDBFIELD_float_CastSpd,
		eDBFIELD_int_PhyHit,
		eDBFIELD_float_CriRate,
		eDBFIELD_float_CounterAddDmgRate,
		eDBFIELD_int_BackAtkAddCri,
		eDBFIELD_int_Fire,
		eDBFIELD_int_Water,
		eDBFIELD_int_Light,
		eDBFIELD_int_Nature,
		eDBFIELD_int_Dark,
		eDBFIELD_int_FireRes,
		eDBFIELD_int_WaterRes,
		eDBFIELD_int_LightRes,
		eDBFIELD_int_NatureRes,
		eDBFIELD_int_DarkRes,
		eDBFIELD_int_NpcFunctionTID,
		eDBFIELD_int_SubStateHitTID,
		eDBFIELD_int_AIScriptID,
		eDBFIELD_int_Appear,
		eDBFIELD_int_Idle,
		eDBFIELD_int_Die,
		eDBFIELD_int_Move,
		eDBFIELD_int_Acting,
		eDBFIELD_int_Gesture,
		eDBFIELD_int_Jump,
		eDBFIELD_int_Hit,
		eDBFIELD_float_SlopeLimit,
		eDBFIELD_float_StepOffset,
		eDBFIELD_float_SkinWidth,
		eDBFIELD_float_Collider_X,
		eDBFIELD_float_Collider_Y,
		eDBFIELD_float_Collider_Z,
		eDBFIELD_float_Collider_Down,
		eDBFIELD_float_ColliderRadius,
		eDBFIELD_float_ColliderHeight,
		eDBFIELD_float_ColliderRadius_Z,
		eDBFIELD_float_CharCtrlScaleFactor_X,
		eDBFIELD_float_CharCtrlScaleFactor_Y,
		eDBFIELD_float_CharCtrlScaleFactor_Z,
		eDBFIELD_int_MagAtk,
		eDBFIELD_int_MagDef,
		eDBFIELD_int_MagCri,
		eDBFIELD_int_MagHit,
		eDBFIELD_text_MeshName,
		eDBFIELD_text_MeshPath,
		eDBFIELD_text_AssetBundleName,
		eDBFIELD_int_MobAggroLink,
		eDBFIELD_short_MobTendency,
		eDBFIELD_float_PatrolRange,
		eDBFIELD_float_PatrolRange_Z,
		eDBFIELD_float_MobSightRange,
		eDBFIELD_float_MobSightRange_Z,
		eDBFIELD_float_MobAggroRange,
		eDBFIELD_float_MobAggroRange_Z,
		eDBFIELD_float_MobMaxChaseDistance,
		eDBFIELD_short_Behavior_01,
		eDBFIELD_short_Behavior_02,
		eDBFIELD_short_Behavior_Probability,
		eDBFIELD_short_Patrol_Probability,
		eDBFIELD_short_Chase_Probability,
		eDBFIELD_short_SkillGroupTID_01,
		eDBFIELD_short_GroupProbability_01,
		eDBFIELD_short_SkillGroupTID_02,
		eDBFIELD_short_GroupProbability_02,
		eDBFIELD_float_DelayTime,
		eDBFIELD_float_StandDelayTime,
		/// <summary>
		/// A member added after eDBFIELD_int_Dummy_Right_Foot leaves the numbers of all existing
		/// members unchanged.
		/// </summary>
		eDBFIELD_int_Root,
		eDBFIELD_int_Dummy_Effect,
		eDBFIELD_int_Dummy_Catch,
		eDBFIELD_int_Dummy_Head,
		eDBFIELD_int_Dummy_Pelvis,
		eDBFIELD_int_Dummy_Left_Shoulder,
		eDBFIELD_int_Dummy_Right_Shoulder,
		eDBFIELD_int_Dummy_Left_Hand,
		eDBFIELD_int_Dummy_Right_Hand,
		eDBFIELD_int_Dummy_Left_Foot,
		eDBFIELD_int_Dummy_Right_Foot,
	}

	//! 공개 프로퍼티 
	public static Mob_BaseDataManager	instance {get {
			// Resolves the singleton lazily: first the registered instance, else one found in the
			// scene, else a new GameObject named Mob_BaseDataManager with the component added,
			// after an error is logged.
			if ( null == s_instance )
			{
				s_instance = UnityEngine.Object.FindObjectOfType(typeof(Mob_BaseDataManager)) as Mob_BaseDataManager;

				if ( null == s_instance )
				{
					Debug.LogError( "Mob_BaseDataManager" );
					s_instance = (new GameObject("Mob_BaseDataManager")).AddComponent( typeof( Mob_BaseDataManager ) ) as Mob_BaseDataManager;
				}
			}
			return s_instance;
		}
	}

	//! 비공개( For Singleton )
	private static Mob_BaseDataManager	s_instance = null;	//!< 싱글톤 컨테이너 

	//! 비공개 ( For Property )
	private Dictionary<int, Mob_BaseData> m_TemplateContainer = new Dictionary<int, Mob_BaseData>();
	
	
	//! public 메서드 
	void Awake()
	{
		//	싱글톤 콘테이너를 설정한다. 
		if ( null == s_instance )
		{
			// Only the first instance to wake registers itself, so a second component in the scene
			// does not take over the singleton.
			s_instance = this;
		}
	}

	// Template 데이터 열기
	public bool OpenDB()
	{
		// Both the manager and its SQLite handler must exist, and if either is null this returns
		// false without touching the database.
		if ( TemplateDataManager.instance == null )
		{
			if ( m_DebugMessage )
				Util.DebugLog( "TemplateDataManager.instance.SQLITEHANDLER == null" );

			return false;
		}
		
		if ( TemplateDataManager.instance.SQLITEHANDLER == null )
		{
			if ( m_DebugMessage )
				Util.DebugLog( "TemplateDataManager.instance.SQLITEHANDLER == null" );

			return false;
		}

		// The directory is set before the open call, and true is returned once that call has been
		// issued.
		TemplateDataManager.instance.SQLITEHANDLER.SetDir("Design");
		TemplateDataManager.instance.SQLITEHANDLER.OpenDB("Mob_base",false);
		return true;
	}

	// Template 데이터 닫기
	public void	CloseDB()
	{
		// Only the manager is tested here; within this class CloseDB is reached only after OpenDB
		// has returned true, and OpenDB has already tested the handler.
		if ( TemplateDataManager.instance == null )
			return;

		TemplateDataManager.instance.SQLITEHANDLER.CloseDB();
	}

	void OnApplicationQuit() 
	{
		// The dictionary is left null after this, so GetTemplateData, GetAllTemplateData and both
		// loaders must not be called once the application is quitting.
		if ( m_DebugMessage )
			Util.DebugLog( "[OnApplicationQuit] Mob_BaseDataManager" );

		m_TemplateContainer.Clear();
		m_TemplateContainer = null;

		s_instance = null;
	}

	void Start () {

	}

	// Template 데이터 가져오기 
	public Mob_BaseData GetTemplateData( int	nTID )
	{
		// Returns the stored object itself, so a caller's changes show up in every later lookup of
		// the same TID; an unknown TID gives null without a log.
		if ( m_TemplateContainer.ContainsKey(nTID) )
			return m_TemplateContainer[nTID];
		return null;
	}

	// 모든 Template 데이터 가져오기  
	public Mob_BaseData[]	GetAllTemplateData()
	{
		// Copies references into a new array in dictionary enumeration order; an empty dictionary
		// gives an empty array, not null.
		List<Mob_BaseData>	TemplateList = new List<Mob_BaseData>();
		foreach (KeyValuePair<int, Mob_BaseData> Template in m_TemplateContainer)
		{
			TemplateList.Add( Template.Value );
		}

		return TemplateList.ToArray();
	}
	// Template 데이터 DB로부터 읽기 
	public bool	LoadTemplateFullLoad()
	{
		// Only this export file's existence gates the load, and the rows themselves come from the
		// handler that OpenDB points at the Design directory.
		string path = Application.persistentDataPath + "/Export/Mob_base";
		path += ".db";
		if ( File.Exists( path ) == false )
			return false;

		// fieldSTR becomes the select column list, and fieldINT records, in the same order, each
		// column's eDBFIELD position, so the Nth column selected pairs with the Nth entry of
		// fieldINT.
		string		fieldSTR = string.Empty;
		List<int>	fieldINT = new List<int>();

			// The first column is assigned rather than appended, and each later one starts with ",
			// ", so the list stays comma separated with no trailing comma. After the first three
			// pairs, fieldSTR is " int_MobTID , text_MobPrefabName , text_MobFaceAtlasName " and
			// fieldINT is [0, 1, 2].
			fieldSTR = " int_MobTID ";
			fieldINT.Add( (int)eDBFIELD.eDBFIELD_int_MobTID );
			fieldSTR += ", text_MobPrefabName ";
			fieldINT.Add( (int)eDBFIELD.eDBFIELD_text_MobPrefabName );
			fieldSTR += ", text_MobFaceAtlasName ";
			fieldINT.Add( (int)eDBFIELD.eDBFIELD_text_MobFaceAtlasName );
			fieldSTR += ", text_AiPrefabName ";
			fieldINT.Add( (int)eDBFIELD.eDBFIELD_text_AiPrefabName );
			fieldSTR += ", text_ModePrefabName ";
			fieldINT.Add( (int)eDBFIELD.eDBFIELD_text_ModePrefabName );
			fieldSTR += ", int_MobLevel ";
			fieldINT.Add( (int)eDBFIELD.eDBFIELD_int_MobLevel );
			fieldSTR += ", text_MobRaceName ";
			fieldINT.Add( (int)eDBFIELD.eDBFIELD_text_MobRaceName );
			fieldSTR += ", int_MobRaceTID ";
			fieldINT.Add( (int)eDBFIELD.eDBFIELD_int_MobRaceTID );
			fieldSTR += ", int_MobType ";
			fieldINT.Add( (int)eDBFIELD.eDBFIELD_int_MobType );
			fieldSTR += ", int_MobSubType ";
			fieldINT.Add( (int)eDBFIELD.eDBFIELD_int_MobSubType );
			fieldSTR += ", int_MobKind ";
			fieldINT.Add( (int)eDBFIELD.eDBFIELD_int_MobKind );
			fieldSTR += ", text_MobName ";
			fieldINT.Add( (int)eDBFIELD.eDBFIELD_text_MobName );
			// Every enum member is appended once, in declaration order, so each position is one
			// more than the previous one; float_MobScale, for example, is 12.
			fieldSTR += ", float_MobScale ";
			fieldINT.Add( (int)eDBFIELD.eDBFIELD_float_MobScale );
			fieldSTR += ", int_Exp ";
			fieldINT.Add( (int)eDBFIELD.eDBFIELD_int_Exp );
			fieldSTR += ", int_Gold ";
			fieldINT.Add( (int)eDBFIELD.eDBFIELD_int_Gold );
			fieldSTR += ", int_DropTID ";
			fieldINT.Add( (int)eDBFIELD.eDBFIELD_int_DropTID );
			fieldSTR += ", float_AtkDistance ";
			fieldINT.Add( (int)eDBFIELD.eDBFIELD_float_AtkDistance );
			fieldSTR += ", float_Atkheight_S ";
			fieldINT.Add( (int)eDBFIELD.eDBFIELD_float_Atkheight_S );
			fieldSTR += ", float_Atkheight_E ";
			fieldINT.Add( (int)eDBFIELD.eDBFIELD_float_Atkheight_E );
			fieldSTR += ", float_AtkRange ";
			fieldINT.Add( (int)eDBFIELD.eDBFIELD_float_AtkRange );
			fieldSTR += ", int_PhyAtk ";
			fieldINT.Add( (int)eDBFIELD.eDBFIELD_int_PhyAtk );
			fieldSTR += ", int_PhyDef ";
			fieldINT.Add( (int)eDBFIELD.eDBFIELD_int_PhyDef );
			fieldSTR += ", int_PhyCri ";
			fieldINT.Add( (int)eDBFIELD.eDBFIELD_int_PhyCri );
			fieldSTR += ", int_Eva ";
			fieldINT.Add( (int)eDBFIELD.eDBFIELD_int_Eva );
			fieldSTR += ", int_MaxHp ";
			fieldINT.Add( (int)eDBFIELD.eDBFIELD_int_MaxHp );
			fieldSTR += ", int_MaxMp ";
			fieldINT.Add( (int)eDBFIELD.eDBFIELD_int_MaxMp );
			fieldSTR += ", float_MoveSpd ";
			fieldINT.Add( (int)eDBFIELD.eDBFIELD_float_MoveSpd );
			fieldSTR += ", float_AtkSpd ";
			fieldINT.Add( (int)eDBFIELD.eDBFIELD_float_AtkSpd );
			fieldSTR += ", float_CastSpd ";
			fieldINT.Add( (int)eDBFIELD.eDBFIELD_float_CastSpd );
			fieldSTR += ", int_PhyHit ";
			fieldINT.Add( (int)eDBFIELD.eDBFIELD_int_PhyHit );
			fieldSTR += ", float_CriRate ";
			fieldINT.Add( (int)eDBFIELD.eDBFIELD_float_CriRate );
			fieldSTR += ", float_CounterAddDmgRate ";
			fieldINT.Add( (int)eDBFIELD.eDBFIELD_float_CounterAddDmgRate );
			fieldSTR += ", int_BackAtkAddCri ";
			fieldINT.Add( (int)eDBFIELD.eDBFIELD_int_BackAtkAddCri );
			// These strings go into the select text exactly as written, so renaming a table column
			// means changing the string here, and the enum member too if the two names are to stay
			// matched.
			fieldSTR += ", int_Fire ";
			fieldINT.Add( (int)eDBFIELD.eDBFIELD_int_Fire );
			fieldSTR += ", int_Water ";
			fieldINT.Add( (int)eDBFIELD.eDBFIELD_int_Water );
			fieldSTR += ", int_Light ";
			fieldINT.Add( (int)eDBFIELD.eDBFIELD_int_Light );
			fieldSTR += ", int_Nature ";
			fieldINT.Add( (int)eDBFIELD.eDBFIELD_int_Nature );
			fieldSTR += ", int_Dark ";
			fieldINT.Add( (int)eDBFIELD.eDBFIELD_int_Dark );
			fieldSTR += ", int_FireRes ";
			fieldINT.Add( (int)eDBFIELD.eDBFIELD_int_FireRes );
			fieldSTR += ", int_WaterRes ";
			fieldINT.Add( (int)eDBFIELD.eDBFIELD_int_WaterRes );
			fieldSTR += ", int_LightRes ";
			fieldINT.Add( (int)eDBFIELD.eDBFIELD_int_LightRes );
			fieldSTR += ", int_NatureRes ";
			fieldINT.Add( (int)eDBFIELD.eDBFIELD_int_NatureRes );
			fieldSTR += ", int_DarkRes ";
			fieldINT.Add( (int)eDBFIELD.eDBFIELD_int_DarkRes );
			fieldSTR += ", int_NpcFunctionTID ";
			fieldINT.Add( (int)eDBFIELD.eDBFIELD_int_NpcFunctionTID );
			fieldSTR += ", int_SubStateHitTID ";
			fieldINT.Add( (int)eDBFIELD.eDBFIELD_int_SubStateHitTID );
			fieldSTR += ", int_AIScriptID ";
			fieldINT.Add( (int)eDBFIELD.eDBFIELD_int_AIScriptID );
			fieldSTR += ", int_Appear ";
			fieldINT.Add( (int)eDBFIELD.eDBFIELD_int_Appear );
			fieldSTR += ", int_Idle ";
			fieldINT.Add( (int)eDBFIELD.eDBFIELD_int_Idle );
			fieldSTR += ", int_Die ";
			fieldINT.Add( (int)eDBFIELD.eDBFIELD_int_Die );
			fieldSTR += ", int_Move ";
			fieldINT.Add( (int)eDBFIELD.eDBFIELD_int_Move );
			fieldSTR += ", int_Acting ";
			fieldINT.Add( (int)eDBFIELD.eDBFIELD_int_Acting );
			fieldSTR += ", int_Gesture ";
			fieldINT.Add( (int)eDBFIELD.eDBFIELD_int_Gesture );
			fieldSTR += ", int_Jump ";
			fieldINT.Add( (int)eDBFIELD.eDBFIELD_int_Jump );
			fieldSTR += ", int_Hit ";
			fieldINT.Add( (int)eDBFIELD.eDBFIELD_int_Hit );
			fieldSTR += ", float_SlopeLimit ";
			fieldINT.Add( (int)eDBFIELD.eDBFIELD_float_SlopeLimit );
			fieldSTR += ", float_StepOffset ";
			fieldINT.Add( (int)eDBFIELD.eDBFIELD_float_StepOffset );
			fieldSTR += ", float_SkinWidth ";
			fieldINT.Add( (int)eDBFIELD.eDBFIELD_float_SkinWidth );
			fieldSTR += ", float_Collider_X ";
			fieldINT.Add( (int)eDBFIELD.eDBFIELD_float_Collider_X );
			fieldSTR += ", float_Collider_Y ";
			fieldINT.Add( (int)eDBFIELD.eDBFIELD_float_Collider_Y );
			fieldSTR += ", float_Collider_Z ";
			fieldINT.Add( (int)eDBFIELD.eDBFIELD_float_Collider_Z );
			fieldSTR += ", float_Collider_Down ";
			fieldINT.Add( (int)eDBFIELD.eDBFIELD_float_Collider_Down );
			fieldSTR += ", float_ColliderRadius ";
			fieldINT.Add( (int)eDBFIELD.eDBFIELD_float_ColliderRadius );
			fieldSTR += ", float_ColliderHeight ";
			fieldINT.Add( (int)eDBFIELD.eDBFIELD_float_ColliderHeight );
			fieldSTR += ", float_ColliderRadius_Z ";
			fieldINT.Add( (int)eDBFIELD.eDBFIELD_float_ColliderRadius_Z );
			fieldSTR += ", float_CharCtrlScaleFactor_X ";
			fieldINT.Add( (int)eDBFIELD.eDBFIELD_float_CharCtrlScaleFactor_X );
			fieldSTR += ", float_CharCtrlScaleFactor_Y ";
			fieldINT.Add( (int)eDBFIELD.eDBFIELD_float_CharCtrlScaleFactor_Y );
			fieldSTR += ", float_CharCtrlScaleFactor_Z ";
			fieldINT.Add( (int)eDBFIELD.eDBFIELD_float_CharCtrlScaleFactor_Z );
			fieldSTR += ", int_MagAtk ";
			fieldINT.Add( (int)eDBFIELD.eDBFIELD_int_MagAtk );
			fieldSTR += ", int_MagDef ";
			fieldINT.Add( (int)eDBFIELD.eDBFIELD_int_MagDef );
			fieldSTR += ", int_MagCri ";
			fieldINT.Add( (int)eDBFIELD.eDBFIELD_int_MagCri );
			fieldSTR += ", int_MagHit ";
			fieldINT.Add( (int)eDBFIELD.eDBFIELD_int_MagHit );
			fieldSTR += ", text_MeshName ";
			fieldINT.Add( (int)eDBFIELD.eDBFIELD_text_MeshName );
			fieldSTR += ", text_MeshPath ";
			fieldINT.Add( (int)eDBFIELD.eDBFIELD_text_MeshPath );
			fieldSTR += ", text_AssetBundleName ";
			fieldINT.Add( (int)eDBFIELD.eDBFIELD_text_AssetBundleName );
			fieldSTR += ", int_MobAggroLink ";
			fieldINT.Add( (int)eDBFIELD.eDBFIELD_int_MobAggroLink );
			fieldSTR += ", short_MobTendency ";
			fieldINT.Add( (int)eDBFIELD.eDBFIELD_short_MobTendency );
			fieldSTR += ", float_PatrolRange ";
			fieldINT.Add( (int)eDBFIELD.eDBFIELD_float_PatrolRange );
			fieldSTR += ", float_PatrolRange_Z ";
			fieldINT.Add( (int)eDBFIELD.eDBFIELD_float_PatrolRange_Z );
			fieldSTR += ", float_MobSightRange ";
			fieldINT.Add( (int)eDBFIELD.eDBFIELD_float_MobSightRange );
			fieldSTR += ", float_MobSightRange_Z ";
			fieldINT.Add( (int)eDBFIELD.eDBFIELD_float_MobSightRange_Z );
			fieldSTR += ", float_MobAggroRange ";
			fieldINT.Add( (int)eDBFIELD.eDBFIELD_float_MobAggroRange );
			fieldSTR += ", float_MobAggroRange_Z ";
			fieldINT.Add( (int)eDBFIELD.eDBFIELD_float_MobAggroRange_Z );
			fieldSTR += ", float_MobMaxChaseDistance ";
			fieldINT.Add( (int)eDBFIELD.eDBFIELD_float_MobMaxChaseDistance );
			fieldSTR += ", short_Behavior_01 ";
			fieldINT.Add( (int)eDBFIELD.eDBFIELD_short_Behavior_01 );
			fieldSTR += ", short_Behavior_02 ";
			fieldINT.Add( (int)eDBFIELD.eDBFIELD_short_Behavior_02 );
			fieldSTR += ", short_Behavior_Probability ";
			fieldINT.Add( (int)eDBFIELD.eDBFIELD_short_Behavior_Probability );
			fieldSTR += ", short_Patrol_Probability ";
			fieldINT.Add( (int)eDBFIELD.eDBFIELD_short_Patrol_Probability );
			fieldSTR += ", short_Chase_Probability ";
			fieldINT.Add( (int)eDBFIELD.eDBFIELD_short_Chase_Probability );
			fieldSTR += ", short_SkillGroupTID_01 ";
			fieldINT.Add( (int)eDBFIELD.eDBFIELD_short_SkillGroupTID_01 );
			fieldSTR += ", short_GroupProbability_01 ";
			fieldINT.Add( (int)eDBFIELD.eDBFIELD_short_GroupProbability_01 );
			fieldSTR += ", short_SkillGroupTID_02 ";
			fieldINT.Add( (int)eDBFIELD.eDBFIELD_short_SkillGroupTID_02 );
			fieldSTR += ", short_GroupProbability_02 ";
			fieldINT.Add( (int)eDBFIELD.eDBFIELD_short_GroupProbability_02 );
			fieldSTR += ", float_DelayTime ";
			fieldINT.Add( (int)eDBFIELD.eDBFIELD_float_DelayTime );
			fieldSTR += ", float_StandDelayTime ";
			fieldINT.Add( (int)eDBFIELD.eDBFIELD_float_StandDelayTime );
			// A new column needs an enum member and a matching pair of lines here, placed so that
			// fieldSTR and fieldINT keep the same order.
			fieldSTR += ", int_Root ";
			fieldINT.Add( (int)eDBFIELD.eDBFIELD_int_Root );
			fieldSTR += ", int_Dummy_Effect ";
			fieldINT.Add( (int)eDBFIELD.eDBFIELD_int_Dummy_Effect );
			fieldSTR += ", int_Dummy_Catch ";
			fieldINT.Add( (int)eDBFIELD.eDBFIELD_int_Dummy_Catch );
			fieldSTR += ", int_Dummy_Head ";
			fieldINT.Add( (int)eDBFIELD.eDBFIELD_int_Dummy_Head );
			fieldSTR += ", int_Dummy_Pelvis ";
			fieldINT.Add( (int)eDBFIELD.eDBFIELD_int_Dummy_Pelvis );
			fieldSTR += ", int_Dummy_Left_Shoulder ";
			fieldINT.Add( (int)eDBFIELD.eDBFIELD_int_Dummy_Left_Shoulder );
			fieldSTR += ", int_Dummy_Right_Shoulder ";
			fieldINT.Add( (int)eDBFIELD.eDBFIELD_int_Dummy_Right_Shoulder );
			fieldSTR += ", int_Dummy_Left_Hand ";
			fieldINT.Add( (int)eDBFIELD.eDBFIELD_int_Dummy_Left_Hand );
			fieldSTR += ", int_Dummy_Right_Hand ";
			fieldINT.Add( (int)eDBFIELD.eDBFIELD_int_Dummy_Right_Hand );
			fieldSTR += ", int_Dummy_Left_Foot ";
			fieldINT.Add( (int)eDBFIELD.eDBFIELD_int_Dummy_Left_Foot );
			fieldSTR += ", int_Dummy_Right_Foot ";
			fieldINT.Add( (int)eDBFIELD.eDBFIELD_int_Dummy_Right_Foot );

		if ( OpenDB() )
		{
			// The reader covers every row of Mob_base with just the listed columns; a null reader
			// or one with no fields closes the database and fails the load.
			IDataReader reader =  TemplateDataManager.instance.ReadFullSelectTableToDataReader("Mob_base", fieldSTR);
			if ( reader == null || reader.FieldCount <= 0 )
			{
				CloseDB();
				return false;
			}

			Mob_BaseData NewTemplateData = null;
			// Each row becomes a new Mob_BaseData that reads its values through fieldINT. This
			// method does not clear the dictionary, so a TID already present, from an earlier row
			// or an earlier load, is logged and the new row is dropped.
			while (reader.Read())
			{
				NewTemplateData = new Mob_BaseData();
				NewTemplateData.SetDBData( reader, fieldINT ) ;

				if ( m_TemplateContainer.ContainsKey(NewTemplateData.int_MobTID) == true )
				{
					Debug.LogError("Find Overlap Key" + NewTemplateData.int_MobTID );
					NewTemplateData = null;
				}
				else
					m_TemplateContainer.Add(NewTemplateData.int_MobTID, NewTemplateData);
			}

			CloseDB();
		}
		else
		{
			return false;
		}

		// 바이너리 파일로 Custom AssetBundle 폴더에 하나로 만들어 낸다 
		string	SavePath = Application.dataPath + "/CustomAssetBundle/" + Util.GetCurrentDate();
		// The save path is built from Application.dataPath, CustomAssetBundle and
		// Util.GetCurrentDate, with Mob_base.gd appended to what Util.MakeDiectory returns. The
		// file holds the whole dictionary and is written even when the table gave no rows.
		string	FinalSavePath = Util.MakeDiectory( SavePath ) + "Mob_base.gd";
		Debug.LogError( FinalSavePath );
		SaveTemplate( FinalSavePath );

		// A missing export file, a failed OpenDB or an empty reader returns false earlier and
		// leaves the dictionary unchanged.
		return true;
	}

	public	bool	LoadTemplate( string FileName )
	{
		if ( !File.Exists(FileName) )
			return false;

		// Clearing first makes the file replace the dictionary; a missing file returns false
		// before this point and keeps the old contents.
		m_TemplateContainer.Clear();

		FileStream fs = File.OpenRead( FileName );
		if ( fs != null )
		{
			BinaryReader br = new BinaryReader( fs );
			if ( br != null )
			{
				// The header takes the first four bytes and is read so that the count comes next.
				int nHeader = br.ReadInt32();

				// Mob Count 
				int nCnt = br.ReadInt32();
				// LoadData reads each record directly after the previous one, so it must consume
				// exactly the bytes SaveData wrote. For a duplicate TID, the first record is kept
				// and the later one is logged and dropped.
				for ( int i = 0; i < nCnt; i++ )
				{
					Mob_BaseData newTemplate = new Mob_BaseData();
					newTemplate.LoadData( br );
	
					if ( !m_TemplateContainer.ContainsKey(newTemplate.int_MobTID) )
						m_TemplateContainer.Add( newTemplate.int_MobTID, newTemplate );
					else
					{
						Debug.LogError("Find Overlap Key" + newTemplate.int_MobTID );
						newTemplate = null;
					}
				}

				br.Close();
			}

			fs.Close();
		}

		// Returns true once the file exists and has been read, even when it held no records.
		return true;
	}

	public void	SaveTemplate( string FileName )
	{
		// FileMode.Create replaces any existing file at this path.
		FileStream fs = File.Open( FileName, System.IO.FileMode.Create );
		if ( fs != null )
		{
			BinaryWriter bw = new BinaryWriter( fs );
			if ( bw != null )
			{
				// The layout is the header 100000, then the record count, then each record in
				// dictionary enumeration order, which is the sequence LoadTemplate reads back.
				int nHeader = 100000;
				bw.Write( nHeader );

				int nCnt = m_TemplateContainer.Count;
				bw.Write( nCnt );

				foreach (KeyValuePair<int, Mob_BaseData> TemplateData in m_TemplateContainer)
				{
					Mob_BaseData Template = TemplateData.Value;
					Template.SaveData( bw );
				}

				bw.Close();
			}

			fs.Close();
		}
	}
}
