/*
 * A placeable spawn point whose inspector fields mirror one zone spawner record. DBImport writes
 * the fields and the object's world position into a named table, and SetData copies a record back
 * into the fields, casting its stored integers to the matching enums. RunSpawning only acts when
 * the target TID is 0. In that case it places the local player character at this spawner's
 * position, but only when not in network mode. Spawning runs from a delayed call in Start, from
 * Reset, or from SetData in tool mode.
 */
using System;
using System.Collections;

using UnityEngine;

// spawner template.
public class Spawner : MonoBehaviour
{
	#region ENUM
	public enum eRespawnType
	{
		Once	= 0,
		Loop	= 1,
	};

	public enum eMobAppearCondition
	{
		NotUse	= 0,
		Use		= 1,
	};
	#endregion

	public bool DebugMessage = false;
	
	public int 						int_SpawnerTID;
	public string 					text_MotherSpawnerPrefabName;
	public string					text_SpawnerPrefabName;
	public DEF_TEAM_ID 				int_TeamID 								= DEF_TEAM_ID.TEAM_ID_TWO;
	public int 						int_ZoneTID;
	/// <summary>
	/// 0 marks a player spawn point: RunSpawning does nothing for any other value.
	/// </summary>
	public int						int_TargetTID; //NPC
	public int						int_RandSPTID; //only use random point
	public Zone_SpawnerData.GROUP_TYPE 		int_GroupType 						= Zone_SpawnerData.GROUP_TYPE.GROUP_TYPE_NOT_USE;
	public ZONE_DIRECTION_TYPE 				int_ZoneDirectionType				= ZONE_DIRECTION_TYPE.NOT_USE;
	public int 						int_ZoneSpawnCount 						= 1;
	public eRespawnType				int_RespawnType;
	public int						int_RespawnDelay;
	/// <summary>
	/// Read by OnCreateObject as a component name. It must not be null, and the literal "none"
	/// skips adding a component.
	/// </summary>
	public string 					text_AddComponent;

	public LookDirections			int_Direction 							= LookDirections.eLeft; //SPAWN_DIRECTION_DEF

	public eMobAppearCondition		int_TargetAppearCondition;
	public int						short_DisappearChk 						= -1;
	public Zone_SpawnerData.ParentType			short_ParentType			= Zone_SpawnerData.ParentType.PARENT_TYPE_NOT_USE;
	public int						int_ParentTID 							= -1;
	public Zone_SpawnerData.SummonType 			int_SummonType				= Zone_SpawnerData.SummonType.SUMMON_TYPE_NOT_USE;
	public float					float_SummonTypeX 						= -1.0f;
	public float					float_SummonTypeZ 						= -1.0f;
	public int						int_SummonRatio 						= -1;

	/// <summary>
	/// When true, OnCreateObject registers the created object as the player's own character, and
	/// refuses if one already exists.
	/// </summary>
	public bool						m_IsReportObjectMgr 					= true;
	/// <summary>
	/// Together with offline mode, this makes Start spawn on its own, without waiting for SetData
	/// or Reset.
	/// </summary>
	public bool						m_NonDBCreate;


	private void Start()
	{
		if(DebugMessage)	Util.DebugLog("[Start] Spawner");

		if(DebugMessage)	Util.DebugLog("]Start[ Spawner");

		// Invoke finds RunSpawning by its name string, so renaming that method silently stops this
		// delayed spawn. The 2-second delay gives the rest of the scene time to start before the
		// player is placed.
		if(m_NonDBCreate == true && NetworkMng.instance.UseNetworkMode == false)
		{
			Invoke("RunSpawning", 2.0f);
		}
	}
	private void OnDestroy()
	{
	}
	public void Reset()
	{
		RunSpawning();
	}


	/// <summary>
	/// Builds a fresh record from the current field values and the object's world position, then
	/// inserts or updates it in the table named by strTable. SpawnerBatch passes the zone table
	/// name plus the zone TID, for example the initial name followed by 101.
	/// </summary>
	public void DBImport(string strTable)
	{
		Zone_SpawnerData zone_SpawnerData = new Zone_SpawnerData();

		if(zone_SpawnerData == null)	return;

		zone_SpawnerData.int_SpawnerTID						= int_SpawnerTID;
		zone_SpawnerData.text_MotherSpawnerPrefabName 		= text_MotherSpawnerPrefabName;
		zone_SpawnerData.text_SpawnerPrefabName 			= text_SpawnerPrefabName;
		zone_SpawnerData.int_TeamID							= (int)int_TeamID;
		zone_SpawnerData.int_ZoneTID						= int_ZoneTID;
		zone_SpawnerData.int_TargetTID 						= int_TargetTID;
		zone_SpawnerData.int_RandSPTID 						= int_RandSPTID;
		zone_SpawnerData.int_GroupType 						= (int)int_GroupType;
		zone_SpawnerData.int_ZoneDirectionType 				= int_ZoneDirectionType;
		zone_SpawnerData.int_ZoneSpawnCount 				= int_ZoneSpawnCount;
		zone_SpawnerData.int_RespawnType 					= (int)int_RespawnType;
		zone_SpawnerData.int_RespawnDelay 					= int_RespawnDelay;
		zone_SpawnerData.text_AddComponent 					= text_AddComponent;
		zone_SpawnerData.float_Transform_X 					= gameObject.transform.position.x;
		zone_SpawnerData.float_Transform_Y 					= gameObject.transform.position.y;
		zone_SpawnerData.float_Transform_Z 					= gameObject.transform.position.z;
		zone_SpawnerData.int_Direction 						= (int)int_Direction;
		zone_SpawnerData.int_TargetAppearCondition			= (int)int_TargetAppearCondition;
		// The disappear check is always stored as -1 here and is not taken from the
		// short_DisappearChk field.
		zone_SpawnerData.short_DisappearChk 				= -1;
		zone_SpawnerData.short_ParentType 					= (int)short_ParentType;
		zone_SpawnerData.int_ParentTID 						= int_ParentTID;
		zone_SpawnerData.int_SummonType 					= (int)int_SummonType;
		zone_SpawnerData.float_SummonType_X 				= float_SummonTypeX;
		zone_SpawnerData.float_SummonType_Z 				= float_SummonTypeZ;
		zone_SpawnerData.int_SummonRatio 					= int_SummonRatio;


		Zone_SpawnerDataManager.instance.InsertOrUpdateIntoSpecific(strTable, zone_SpawnerData, true);


		zone_SpawnerData = null;
	}


	/// <summary>
	/// Copies each record value into the matching field, casting integer columns to their enums. A
	/// null record only logs, and only when DebugMessage is set.
	/// </summary>
	public void SetData(Zone_SpawnerData ZoneSpawnerData, bool forceOpenDB)
	{
		if(ZoneSpawnerData == null)
		{
			if(DebugMessage)	Debug.LogError("Zone_SpawnerData == null");
			return;
		}

		int_SpawnerTID				= ZoneSpawnerData.int_SpawnerTID;
		text_MotherSpawnerPrefabName	= ZoneSpawnerData.text_MotherSpawnerPrefabName;
		text_SpawnerPrefabName		= ZoneSpawnerData.text_SpawnerPrefabName;
		int_TeamID					= (DEF_TEAM_ID)ZoneSpawnerData.int_TeamID;
		int_ZoneTID					= ZoneSpawnerData.int_ZoneTID;
		int_TargetTID				= ZoneSpawnerData.int_TargetTID;
		int_RandSPTID				= ZoneSpawnerData.int_RandSPTID;
		int_GroupType				= (Zone_SpawnerData.GROUP_TYPE)ZoneSpawnerData.int_GroupType;
		int_ZoneDirectionType		= ZoneSpawnerData.int_ZoneDirectionType;
		int_ZoneSpawnCount			= ZoneSpawnerData.int_ZoneSpawnCount;
		int_RespawnType				= (eRespawnType)ZoneSpawnerData.int_RespawnType;
		int_RespawnDelay			= ZoneSpawnerData.int_RespawnDelay;
		text_AddComponent			= ZoneSpawnerData.text_AddComponent;
		int_Direction				= (LookDirections)ZoneSpawnerData.int_Direction;
		int_TargetAppearCondition	= (eMobAppearCondition)ZoneSpawnerData.int_TargetAppearCondition;
		short_DisappearChk			= ZoneSpawnerData.short_DisappearChk;
		short_ParentType			= (Zone_SpawnerData.ParentType)ZoneSpawnerData.short_ParentType;
		int_ParentTID				= ZoneSpawnerData.int_ParentTID;
		int_SummonType				= (Zone_SpawnerData.SummonType)ZoneSpawnerData.int_SummonType;
		float_SummonTypeX			= ZoneSpawnerData.float_SummonType_X;
		float_SummonTypeZ			= ZoneSpawnerData.float_SummonType_Z;
		int_SummonRatio				= ZoneSpawnerData.int_SummonRatio;


		// In tool mode, loading a record is enough to spawn immediately, with no delay.
		if(ClientGameDefine.instance.UseToolMode == true)
		{
			RunSpawning();
		}
	}
	/// <summary>
	/// Looks up a record by zone TID and spawner TID, then delegates to the record overload. It
	/// stops with an error if the spawner list is empty or no record matches.
	/// </summary>
	public void SetData(int nZoneTID, int nSpawnerTID, bool forceOpenDB)
	{
		if(SpawnerManager.instance.GetZoneSpawnerDataList().Count <= 0)
		{
			Debug.LogError("TemplateDataManager.instance.m_ZoneSpawnerBaseDataList.Count <= 0");
			return;
		}

		Zone_SpawnerData zone_Spawner = Zone_SpawnerDataManager.instance.GetTemplateData(nZoneTID, nSpawnerTID);

		if(zone_Spawner == null)
		{
			Debug.LogError("Zone_SpawnerData not found : " + nZoneTID + "-" + nSpawnerTID);
			return;
		}

		SetData(zone_Spawner, forceOpenDB);
	}

	/// <summary>
	/// Chooses which case applies to a player spawn point. If the own character already exists, it
	/// is moved only when its recorded spawnerTID equals this spawner. If it does not exist and the
	/// tool has no registered characters, local play data is built, the first character is selected
	/// and bound to this spawner, and then spawned. In any other case, the selected character
	/// spawns here only if its spawnerTID matches.
	/// </summary>
	private void RunSpawning()
	{
		if(int_TargetTID == 0)
		{
			if(ObjectMgr.instance.m_MyCharObjectInfo != null)
			{
				if(ObjectMgr.instance.m_MyCharObjectInfo.runtimeObjectData.tObject.spawnerTID == int_SpawnerTID)
				{
					PlayerSpawning();
				}
 			}
			else if(ClientGameDefine.instance.UseToolMode == true && RegistrationCharacterManager.instance.m_RegCharContainer.Count <= 0)
			{
				RegistrationCharacterManager.instance.SetLocalPlayData();
				RegistrationCharacterManager.instance.SelectRegCharacter(0);

				// Animation clips for ID 1 are loaded before PlayerSpawning, which wires up the
				// character's AnimationGuider.
				GameItemResourceManager.instance.LoadAnimationClip(1, Zone_BaseData.ZoneType.None);

				// Binding the selected character to this spawner's TID makes later calls match the
				// third branch.
				RegistrationCharacterManager.instance.m_CurSelectCharData.spawnerTID = int_SpawnerTID;

				PlayerSpawning();
			}
			else if(RegistrationCharacterManager.instance.m_CurSelectCharData.spawnerTID == int_SpawnerTID)
			{
				PlayerSpawning();
			}
		}
	}

	/// <summary>
	/// Works only offline. It creates the own character from the selected data if it is missing,
	/// otherwise it reuses it. Either way, the character ends up at this spawner's position with
	/// its AnimationGuider taken from its children.
	/// </summary>
	private void PlayerSpawning()
	{
		if(NetworkMng.instance.UseNetworkMode == false)
		{
			if(ObjectMgr.instance.m_MyCharObjectInfo == null)
			{
				ObjectMgr.instance.AddCharacter(RegistrationCharacterManager.instance.m_CurSelectCharData);

				RuntimeObjectData runtimeObjectData = RegistrationCharacterManager.instance.m_CurSelectCharData.GetOwnerRuntimeObjectData();
				runtimeObjectData.m_AnimationGuider = runtimeObjectData.GetComponentInChildren<AnimationGuider>();

				// This reads m_MyCharObjectInfo right after AddCharacter, so it relies on that
				// call having filled it in.
				ObjectMgr.instance.m_MyCharObjectInfo.transform.position = gameObject.transform.position;
			}
			else
			{
				ObjectMgr.instance.m_MyCharObjectInfo.transform.position = gameObject.transform.position;

				RuntimeObjectData runtimeObjectData = RegistrationCharacterManager.instance.m_CurSelectCharData.GetOwnerRuntimeObjectData();
				runtimeObjectData.m_AnimationGuider = runtimeObjectData.GetComponentInChildren<AnimationGuider>();

				// The camera is retargeted only when an existing character is moved, not when one
				// is newly created.
				CameraScrolling.instance.Set("Me");
			}
		}
	}

	/// <summary>
	/// Sets up a freshly created character object in order: it registers the object as the own
	/// character with ID 0, adds the named component, and binds the selected avatar to the object's
	/// ObjectInfo. It then sends "Initialize" and finally sets the facing. A missing ObjectInfo, or
	/// an own character that is already registered, stops it before any avatar data is set.
	/// </summary>
	private void OnCreateObject(GameObject obj, ArrayList addData)
	{
		#region REPORT
		if(m_IsReportObjectMgr == true)
		{
			if(ObjectMgr.instance.m_MyCharObjectInfo == null)
			{
				ObjectMgr.instance.m_MyCharObjectInfo = ObjectMgr.instance.AddObject(0, obj);
			}
			else
			{
				Debug.LogError("ObjectMgr.instance.m_MyCharObjectInfo != null");
				return;
			}
		}
		#endregion

		#region ADD_COMPONENT
		if(text_AddComponent.Equals("none") != true)
		{
			obj.AddComponent(text_AddComponent);
		}
		#endregion

		ObjectInfo objectInfo = obj.GetComponent<ObjectInfo>();
		if(null == objectInfo)
		{
			Debug.LogError("null == objectInfo");

			return;
		}

		if(null != objectInfo)
		{
			CAvatar charInfo = RegistrationCharacterManager.instance.m_CurSelectCharData;
			if(null != charInfo)
			{
				charInfo.id = objectInfo.objectID;
				charInfo.spawnerTID = int_SpawnerTID;
				charInfo.currPos = obj.transform.position;

				// This cast assumes a CharacterBase exists in the children; if none is found, the
				// next line fails on null.
				CharacterBase chrBase = (CharacterBase)obj.GetComponentInChildren(typeof(CharacterBase));
				chrBase.CreateAniControl(charInfo.avatarTemplate.int_JobID);

				objectInfo.SetTObject(charInfo);

				objectInfo.SendMessage("Initialize");

				Util.DebugLog("[OnCreateMyCharacter] Build Character OK");
			}
		}

		RuntimeObjectData runtimeObjectData = obj.GetComponent<RuntimeObjectData>();
		// Only eLeft is applied, so any other direction leaves the object's default lookDirection
		// unchanged.
		if(runtimeObjectData != null && int_Direction == LookDirections.eLeft)
		{
			runtimeObjectData.lookDirection = LookDirections.eLeft;
		}
	}

	private void OnDrawGizmos()
	{
		if(DebugMessage == true)
		{
			// A radius-1 sphere shows the spawn point in the scene view, but only while
			// DebugMessage is on.
			Gizmos.DrawSphere(transform.position, 1.0f);
		}
	}
}
