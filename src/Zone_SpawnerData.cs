/*
 * Describes one spawner. It holds prefab names, team and zone IDs, targeting, group and facing,
 * spawn count and respawn rules, a component name and a position. It also holds disappear and
 * hierarchy settings and a summon position and ratio. SetDBData fills these from 25 reader columns
 * in a fixed order, parsing the five float columns through invariant-culture text. The parent
 * spawner ID and child list are not part of the row; they change only through parentSpawnerTID and
 * PushHidenchildSpawnerTID.
 */
using UnityEngine;

using System.Data;
using System.Collections.Generic;
using System;
using System.Globalization;



public class Zone_SpawnerData
{
	/// <summary>
	/// The values are -1 for unused, then 1 to 10 in declaration order; for example,
	/// GROUP_TYPE_BOSS is 6. int_GroupType holds the raw int, not this enum.
	/// </summary>
	public enum GROUP_TYPE
	{
		GROUP_TYPE_NOT_USE 		= -1,

		GROUP_TYPE_NORMAL_MILEE = 1,
		GROUP_TYPE_NORMAL_BOW,

		GROUP_TYPE_ELITE_MILEE,
		GROUP_TYPE_ELITE_BOW,

		GROUP_TYPE_NAMED,
		GROUP_TYPE_BOSS,

		GROUP_TYPE_7,
		GROUP_TYPE_8,
		GROUP_TYPE_9,
		GROUP_TYPE_10,
	}

	/// <summary>
	/// The values are -1, 1, 2 and 3; int_SummonType stores the raw number rather than this enum.
	/// </summary>
	public enum SummonType // 소환조건
	{
		SUMMON_TYPE_NOT_USE							= -1,
		SUMMON_TYPE_POS_PARENT = 1,										// 소환이 발생한 부모 스포너의 위치(Spawner_TID의 객체)에서 소환
		SUMMON_TYPE_POS_SELF,											// 스포너 위치에서 소환
		SUMMON_TYPE_POS_RANDOM,											// 특정 좌표를 기준으로 랜덤 위치에서 소환
	}

	/// <summary>
	/// The values are -1, 1 and 2; short_ParentType is an int field that holds the raw value.
	/// </summary>
	public enum ParentType // 계층 구조에 대한 조건
	{
		PARENT_TYPE_NOT_USE							= -1,
		PARENT_TYPE_PARENT = 1,											// 몬스터의 계층 구조에서 자식형 몬스터로서 자신이 부모 인가 ( 주인 )
		PARENT_TYPE_CHILD,												// 몬스터의 계층 구조에서 자식형 몬스터로서 자신이 자식 인가 ( 종족 )
	}
	
	
	public int 	int_SpawnerTID=0;

    public string text_MotherSpawnerPrefabName = "none";
    public string text_SpawnerPrefabName = "none";

	public int 	int_TeamID=0;
	public int	int_ZoneTID=0;

	public int 	int_TargetTID=0;
	public int 	int_RandSPTID=0;
	
	public int	int_GroupType 									= -1;			// 그룹 타입
	/// <summary>
	/// SetDBData casts this straight from the column's int without a range check.
	/// </summary>
	public ZONE_DIRECTION_TYPE int_ZoneDirectionType			= ZONE_DIRECTION_TYPE.NOT_USE;			// 보는 방향 설정

	public int 	int_ZoneSpawnCount=0;
	public int	int_RespawnType									= 0;			// 부활 조건
	public int 	int_RespawnDelay=0;
	
	public string text_AddComponent="none";
	public float float_Transform_X=0.0f;
	public float float_Transform_Y=0.0f;
	public float float_Transform_Z=0.0f;
	
	public int 	int_Direction=1;

	public int 	int_TargetAppearCondition=0;
	/// <summary>
	/// Declared as int, so SetDBData stores the full column value.
	/// </summary>
	public int 	short_DisappearChk=0;
	
	public int 	short_ParentType=0;
	public int 	int_ParentTID=0;
	public int 	int_SummonType=0;							// 소환 조건
	
	public float float_SummonType_X=-1.0f;
	public float float_SummonType_Z=-1.0f;
	
	public int 	int_SummonRatio=-1;
	
	/// <summary>
	/// SetDBData never sets this; only the parentSpawnerTID setter changes it.
	/// </summary>
	private int m_ParentSpawnerTID=0;
	
	private List<int> m_ChildSpawnerList = new List<int >();
	
	/// <summary>
	/// Returns the live list, not a copy, so a caller's changes affect this spawner.
	/// </summary>
	public List<int> childSpawnerList { get { return m_ChildSpawnerList; } }
	
	/// <summary>
	/// Appends without checking for duplicates, so adding the same TID twice lists it twice.
	/// </summary>
	public void PushHidenchildSpawnerTID( int nHidenchildSpawnerTID)
	{
		m_ChildSpawnerList.Add(nHidenchildSpawnerTID);
	}
	
	public int parentSpawnerTID
	{
		get{return m_ParentSpawnerTID;}
		set{m_ParentSpawnerTID = value;}
	}
	
	/// <summary>
	/// Resets the row fields but leaves the parent TID and the child list unchanged.
	/// </summary>
	private void Init() 
	{
		int_SpawnerTID									= 0;

        text_MotherSpawnerPrefabName = "none";
        text_SpawnerPrefabName = "none";
		int_TeamID										= 0;
		int_ZoneTID										= 0;
		int_TargetTID									= 0;
		int_RandSPTID									= 0;
		
		int_GroupType									= -1;
		int_ZoneDirectionType							= ZONE_DIRECTION_TYPE.NOT_USE;
		
		int_ZoneSpawnCount								= 0;
		int_RespawnType									= -1;
		int_RespawnDelay								= 0;
		
		text_AddComponent								= "none";
		float_Transform_X								= 0;
		float_Transform_Y								= 0;
		float_Transform_Z								= 0;
		
		int_Direction									= 1;
		
		int_TargetAppearCondition						= 0;
		short_DisappearChk								= -1;

		short_ParentType								= 0;
		int_ParentTID									= 0;
		int_SummonType									= 0;
		
		float_SummonType_X								= -1.0f;
		float_SummonType_Z								= -1.0f;
		
		int_SummonRatio									= -1;
	}
	
	public void SetDBData(IDataReader readData, List<int> FieldType) 
	{
		int s32FieldIndex = 0;
		
		// FieldType needs at least 25 entries, and each integer column must box an Int32 for the
		// unboxing casts.
		int_SpawnerTID = (int)readData[FieldType[s32FieldIndex++]];
        text_MotherSpawnerPrefabName = readData[FieldType[s32FieldIndex++]].ToString();
        text_SpawnerPrefabName = readData[FieldType[s32FieldIndex++]].ToString();
		int_TeamID = (int)readData[FieldType[s32FieldIndex++]];
		int_ZoneTID = (int)readData[FieldType[s32FieldIndex++]];
		int_TargetTID = (int)readData[FieldType[s32FieldIndex++]];
		int_RandSPTID = (int)readData[FieldType[s32FieldIndex++]];
		int_GroupType = (int)readData[FieldType[s32FieldIndex++]];
		int_ZoneDirectionType = (ZONE_DIRECTION_TYPE)(int)readData[FieldType[s32FieldIndex++]];
		
		int_ZoneSpawnCount = (int)readData[FieldType[s32FieldIndex++]];
		int_RespawnType = (int)readData[FieldType[s32FieldIndex++]];
		int_RespawnDelay = (int)readData[FieldType[s32FieldIndex++]];
		
		// This is a direct string cast, unlike the ToString calls above, so a DBNull in this
		// column throws InvalidCastException instead of giving an empty string.
		text_AddComponent = (string)readData[FieldType[s32FieldIndex++]];
		// All five float columns are parsed in the invariant culture, whatever the device's locale.
		float_Transform_X = float.Parse(Convert.ToString(readData[FieldType[s32FieldIndex++]], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
		float_Transform_Y = float.Parse(Convert.ToString(readData[FieldType[s32FieldIndex++]], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
		float_Transform_Z = float.Parse(Convert.ToString(readData[FieldType[s32FieldIndex++]], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
		
		int_Direction = (int)readData[FieldType[s32FieldIndex++]];
	
		int_TargetAppearCondition = (int)readData[FieldType[s32FieldIndex++]];
		short_DisappearChk = (int)readData[FieldType[s32FieldIndex++]];
		
		short_ParentType = (int)readData[FieldType[s32FieldIndex++]];
		int_ParentTID = (int)readData[FieldType[s32FieldIndex++]];
		int_SummonType = (int)readData[FieldType[s32FieldIndex++]];
		
		// A column holding 2.5 becomes the text "2.5" and then 2.5f; the -1 defaults last only
		// until this line runs.
		float_SummonType_X = float.Parse(Convert.ToString(readData[FieldType[s32FieldIndex++]], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
		float_SummonType_Z = float.Parse(Convert.ToString(readData[FieldType[s32FieldIndex++]], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
		
		int_SummonRatio = (int)readData[FieldType[s32FieldIndex++]];
	}
}
