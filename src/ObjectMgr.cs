/*
 * Tracks every spawned game object in two dictionaries keyed by object ID. The first holds active
 * objects and the second holds objects waiting to appear. NPC and character data is turned into a
 * prefab request to CharacterPrefabMgr, which carries a callback and an ArrayList of extra data.
 * The callback then registers the new GameObject through AddObject, which files it into one of the
 * two dictionaries by its appearType. Lookups, erasure, zone-clear checks, clone avatars, costume
 * toggles and AI pause flags all work by scanning these dictionaries. Update also ages out
 * short-lived debug boxes and applies a pending costume-checkbox state.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;


public class ObjectMgr : MonoBehaviour {
	
    /// <summary>
    /// One debug box GameObject, stamped with its creation time. AttackTestBoxProcess destroys it
    /// later.
    /// </summary>
    public class AttackTestBox
    {
        public int ID;
        public int Type;
        public float fTime;
        public GameObject pBoxObject;

        public AttackTestBox()
        {
            Init();
        }

        /// <summary>
        /// Drops the GameObject reference and the time so that a removed entry holds nothing live.
        /// Type is left as it is.
        /// </summary>
        public void Init()
		{
            ID = 0;
            fTime = 0.0f;
            pBoxObject = null;
        }
    }

	/// <summary>
	/// The singleton backing field. Awake sets it, the instance getter fills it lazily, and
	/// OnApplicationQuit clears it.
	/// </summary>
	private static ObjectMgr s_instance = null;
    /// <summary>
    /// A monotonically increasing ID for AttackTestBox entries, so each box can be found again by
    /// ID in the delete pass.
    /// </summary>
    private int AttackTestIDCount = 0;
	/// <summary>
	/// Within this class it is only written by ResetData, which sets it back to 0.
	/// </summary>
	public static int m_ObjectID = 0;
	
	public bool DebugMessage = false;
	
	/// <summary>
	/// Active objects keyed by object ID. Every lookup, erase and AI helper in this class reads
	/// this dictionary first.
	/// </summary>
	private Dictionary<int, ObjectInfo> m_ObjectInfo = new Dictionary<int, ObjectInfo>();
	/// <summary>
	/// Objects with appearType &gt; 0, kept aside and marked hidden until something pops them by
	/// spawner TID or AllObjectUnHide releases them all.
	/// </summary>
	private Dictionary<int, ObjectInfo> m_HideObjectInfo = new Dictionary<int, ObjectInfo>();
	public static bool UseDistanceSystem; // 거리 기반 의사정령 작동 처리를 사용할지 여부

	/// <summary>
	/// The costume checkbox state that Update applies when MessageGenerator asks for a costume
	/// refresh.
	/// </summary>
	public bool Check_Box = true;

    /// <summary>
    /// IDs of boxes queued for removal. Removal is deferred to AttackTestBoxProcess so that no list
    /// is modified while it is being enumerated.
    /// </summary>
    List<int> m_DeleteAttackTestBox = new List<int>();
	List<AttackTestBox> m_AttackTestBoxContainer = new List<AttackTestBox>();
	/// <summary>
	/// Set in OnCreateCharacter when the created character's nickname matches the selected
	/// registration character. EraseAllObject(false), CheckCostum and ResetData use it.
	/// </summary>
	public ObjectInfo m_MyCharObjectInfo;
    public bool bInvincibilityMode;
    /// <summary>
    /// Each clone gets ID 50000 minus this counter, so IDs descend 50000, 49999, and so on.
    /// ResetData does not reset it.
    /// </summary>
    private int nCloneCount = 0;

    /// <summary>
    /// Serial numbers of clone avatars made by CreateCloneAvatar. The hide, delete and costume
    /// helpers walk this list.
    /// </summary>
    List<long> CloneContainer = new List<long>();
	
	public CameraCtrl m_CameraCtrl;

	public Dictionary<int, ObjectInfo> objectInfo 
	{	
		get { return m_ObjectInfo; }
	}
    public Dictionary<int, ObjectInfo> hideObjectInfo
    {
        get { return m_HideObjectInfo; }
    }

	/// <summary>
	/// Returns the registered instance. Otherwise it searches the scene, and as a last resort it
	/// creates a new GameObject carrying this component, logging an error first.
	/// </summary>
	public static ObjectMgr instance
	{
		get
		{
			
			if (null == s_instance)
			{
				s_instance = FindObjectOfType(typeof(ObjectMgr)) as ObjectMgr;
				
				if (null == s_instance)
				{
					Debug.LogError("ObjectMgr");

					// The created component's Awake stores itself in s_instance only if the field
					// is still null. The assignment here covers the case either way.
					s_instance = new GameObject("ObjectMgrContainer").AddComponent(typeof(ObjectMgr)) as ObjectMgr;

					
				}
			}

			return s_instance;
		}
	}

    /// <summary>
    /// Starts AI for one object, but only while the scene manager reports the None state. In any
    /// other state the call does nothing.
    /// </summary>
    public void StartObjectFSMManagerInZone(ObjectInfo info)
    {
        if (GameSceneManager.instance.GetCurrentStateMode() == GameSceneManager.eGameSceneMgrState.eGameSceneMgrState_None)
        {
            RuntimeObjectData data = info.runtimeObjectData;
            if (data != null)
            {
                // The guard makes FSM creation happen once per object. CreateAI below runs on
                // every call regardless.
                if (!data.m_ClientFsmManager.GetIsCreateFSMManager())
                {
                    data.m_ClientFsmManager.Create(data);
                    data.m_ClientFsmManager.Init(data);
                }
                if (data.tObject != null)
                {
                    data.tObject.CreateAI();
                }
            }
        }
    }

	/// <summary>
	/// Does the same as StartObjectFSMManagerInZone for every active and every hidden object, and
	/// skips the scene-state check.
	/// </summary>
	public void StartAllObjectFSMManager()
	{
		foreach (KeyValuePair<int, ObjectInfo> iter in m_ObjectInfo)
		{
			RuntimeObjectData data = iter.Value.runtimeObjectData;
			if(data != null)
			{
				if(!data.m_ClientFsmManager.GetIsCreateFSMManager())
				{
					data.m_ClientFsmManager.Create(data);
					data.m_ClientFsmManager.Init(data);
				}
                
                if (data.tObject != null)
                {
                    data.tObject.CreateAI();
                }
			}
		}

        // Hidden objects are included so that their FSM and AI already exist when they are later
        // shown.
        foreach (KeyValuePair<int, ObjectInfo> iter in hideObjectInfo)
        {
            RuntimeObjectData data = iter.Value.runtimeObjectData;
            if (data != null)
            {
                if (!data.m_ClientFsmManager.GetIsCreateFSMManager())
                {
                    data.m_ClientFsmManager.Create(data);
                    data.m_ClientFsmManager.Init(data);
                }

                if (data.tObject != null)
                {
                    data.tObject.CreateAI();
                }
            }
        }
	}

	/// <summary>
	/// Appends matching objects to the caller's list without clearing it first. Entries with no
	/// runtime data or no tObject are skipped.
	/// </summary>
	public void GetObjectList(OBJECT_TYPE_DEF type, sbyte sbTeamID, List<ObjectInfo> List_NPC)
	{
		foreach (KeyValuePair<int, ObjectInfo> iter in m_ObjectInfo)
		{
			if(iter.Value.runtimeObjectData == null)
				continue;

			if(iter.Value.runtimeObjectData.tObject == null)
				continue;

			if(iter.Value.runtimeObjectData.tObject.type != type)
				continue;

			// A team ID of -1 means any team. For example, type NPC with team -1 collects every
			// NPC, while team 2 keeps only those whose teamID is 2.
			if(sbTeamID != -1)
			{
				if(sbTeamID != iter.Value.runtimeObjectData.tObject.teamID)
					continue;
			}

			List_NPC.Add(iter.Value);
		}

	}

	/// <summary>
	/// Caches the "Main" camera from CameraMgr. AddCharacter may replace it later.
	/// </summary>
	void Start()
	{
		m_CameraCtrl = CameraMgr.instance.GetCamera("Main");
		

		Check_Box = true;
	}

	/// <summary>
	/// Destroys the GameObject of every tracked object, then nulls both dictionaries.
	/// </summary>
	void OnApplicationQuit()
	{
        if (DebugMessage)
            Util.DebugLog("[OnApplicationQuit] ObjectMgr");

        foreach (KeyValuePair<int, ObjectInfo> iter in m_ObjectInfo)
        {
            Destroy(((ObjectInfo)iter.Value).gameObject);
        }
        foreach (KeyValuePair<int, ObjectInfo> iter in m_HideObjectInfo)
        {
            Destroy(((ObjectInfo)iter.Value).gameObject);
        }

		// With the dictionaries now null, any later call that touches them would throw a
		// NullReferenceException. AllObjectUnHide returns false in this state.
		s_instance			= null;
		m_ObjectInfo.Clear();
		m_ObjectInfo		= null;
        m_HideObjectInfo.Clear();
        m_HideObjectInfo    = null;
        m_MyCharObjectInfo  = null;

        if (DebugMessage)
            Util.DebugLog("]OnApplicationQuit[ ObjectMgr");
	}
	
	/// <summary>
	/// The first ObjectMgr to wake becomes the singleton and survives scene loads. Later ones keep
	/// running but do not replace s_instance.
	/// </summary>
	void Awake()
	{
        if (DebugMessage)
            Util.DebugLog("[Awake] ObjectMgr");

		if (null == s_instance)
		{
			DontDestroyOnLoad(this);
			
			s_instance = this;
		}


        if (DebugMessage)
            Util.DebugLog("]Awake[ ObjectMgr");
	}

    #region ZONE_CLEAR

    /// <summary>
    /// Counts the active objects that the current zone's clear condition still requires to be
    /// killed. It returns 0 when there is no current zone data or the condition type is not
    /// handled.
    /// </summary>
    public int GetNumNpcInZoneClearCondition()
    {
        int nNumNpc = 0;
        foreach (KeyValuePair<int, ObjectInfo> iter in m_ObjectInfo)
        {
            RuntimeObjectData runtimeData = iter.Value.runtimeObjectData;
            if (runtimeData != null)
            {
                if (MapManager.instance.m_CurrentZoneData != null)
                {
                    // Only the three kill types are counted. A zone whose condition is KILL_BOSS
                    // counts only objects whose kind is MOB_KIND_BOSS.
                    switch ((ZONE_CLEAR_TYPE)MapManager.instance.m_CurrentZoneData.m_TemplateData.int_ZoneClearCondition)
                    {
                        case ZONE_CLEAR_TYPE.ZONE_TYPE_KILL_MOB:
                            if (runtimeData.tObject.GetMobSubType() == MOB_SUB_TYPE_DEF.MOB_SUB_TYPE_ZONE_CLEAR)
                                ++nNumNpc;
                            break;
                        case ZONE_CLEAR_TYPE.ZONE_TYPE_KILL_BOSS:
                            if ((int)runtimeData.tObject.GetKind() == (int)MOB_KIND_DEF.MOB_KIND_BOSS)
                                ++nNumNpc;
                            break;
                        case ZONE_CLEAR_TYPE.ZONE_TYPE_KILL_NAMED:
                            if ((int)runtimeData.tObject.GetKind() == (int)MOB_KIND_DEF.MOB_KIND_NAMED)
                                ++nNumNpc;
                            break;
                    }
                }
            }
        }
        return nNumNpc;
    }

    /// <summary>
    /// Returns false as soon as one active object matches the zone's kill condition. It returns
    /// true for an empty dictionary, when there is no current zone data, or when the condition type
    /// is not handled.
    /// </summary>
    public bool IsNoNpcInZoneClearCondition()
    {
        foreach (KeyValuePair<int, ObjectInfo> iter in m_ObjectInfo)
        {
            RuntimeObjectData runtimeData = iter.Value.runtimeObjectData;
            if (runtimeData != null)
            {
                if ((runtimeData.tObject != null) && (MapManager.instance.m_CurrentZoneData != null))
                {
                    ZoneData serverZoneData = MapManager.instance.m_CurrentZoneData;
                    switch ((ZONE_CLEAR_TYPE)serverZoneData.m_TemplateData.int_ZoneClearCondition)
                    {
                        case ZONE_CLEAR_TYPE.ZONE_TYPE_KILL_MOB:
                            if (runtimeData.tObject.GetMobSubType() == MOB_SUB_TYPE_DEF.MOB_SUB_TYPE_ZONE_CLEAR)
                                return false;
                            break;
                        case ZONE_CLEAR_TYPE.ZONE_TYPE_KILL_BOSS:
                            if ((int)runtimeData.tObject.GetKind() == (int)MOB_KIND_DEF.MOB_KIND_BOSS)
                                return false;
                            break;
                        case ZONE_CLEAR_TYPE.ZONE_TYPE_KILL_NAMED:
                            if ((int)runtimeData.tObject.GetKind() == (int)MOB_KIND_DEF.MOB_KIND_NAMED)
                                return false;
                            break;
                    }
                }
            }
        }
        return true;
    }

    #endregion

    /// <summary>
    /// Requests a prefab for one server NPC. Portals, boss-zone triggers and ordinary mobs get
    /// different names, callbacks and extra-data layouts. An unknown template ID logs an error and
    /// creates nothing.
    /// </summary>
    public void AddNpc(TNpcDataEx npc)
    {
        Mob_BaseData baseTemplateData = Mob_BaseDataManager.instance.GetTemplateData(npc.m_ObjectData.m_nTemplateID);
        if (baseTemplateData == null)
        {
            Debug.LogError("Null Mob_BaseData.  TemplateID : " + npc.m_ObjectData.m_nTemplateID);
            return;
        }

        // Reads the current zone unconditionally, so this path needs MapManager.m_CurrentZoneData
        // to be set.
        int nZoneDataTID = MapManager.instance.m_CurrentZoneData.m_TemplateData.int_ZoneTID;
        string data = baseTemplateData.text_MobName;
        if (DebugMessage)
            Util.DebugLog("[CreateObject] : " + data + ". ID : " + npc.m_ObjectData.m_nID);

        // The extra-data layout is [0] zone TID, [1] spawner TID, [2] the component name
        // "SpawnerTempData", [3] object ID. OnCreatePotal and OnCreateBossTrigger read it by these
        // indexes.
        if (baseTemplateData.int_MobType == MOB_TYPE_DEF.MOB_TYPE_PORTAL)
        {
            PrefabInfo param = new PrefabInfo();
            param.shapeName = baseTemplateData.text_MobPrefabName;
            param.callback = OnCreatePotal;
            param.parent = gameObject;
            param.setName = param.shapeName + "_" + npc.m_ObjectData.m_nID;
            param.position.x = npc.m_ObjectData.m_vCurrPos.x;
            param.position.y = npc.m_ObjectData.m_vCurrPos.y;
            param.position.z = npc.m_ObjectData.m_vCurrPos.z;
            param.addData.Add(nZoneDataTID);
            param.addData.Add(npc.m_ObjectData.m_nSpawnerTID);
            param.addData.Add("SpawnerTempData");
            param.addData.Add(npc.m_ObjectData.m_nID);
            CharacterPrefabMgr.instance.CreateObject(param);
        }
        else if (baseTemplateData.int_MobType == MOB_TYPE_DEF.MOB_TYPE_BOSSZONE)
        {
            PrefabInfo param = new PrefabInfo();
            param.shapeName = baseTemplateData.text_MobPrefabName;
            param.callback = OnCreateBossTrigger;
            param.parent = gameObject;
            param.setName = "BossTrigger_" + npc.m_ObjectData.m_nID;
            param.position.x = npc.m_ObjectData.m_vCurrPos.x;
            param.position.y = npc.m_ObjectData.m_vCurrPos.y;
            param.position.z = npc.m_ObjectData.m_vCurrPos.z;
            param.addData.Add(nZoneDataTID);
            param.addData.Add(npc.m_ObjectData.m_nSpawnerTID);
            param.addData.Add("SpawnerTempData");
            param.addData.Add(npc.m_ObjectData.m_nID);
            CharacterPrefabMgr.instance.CreateObject(param);
        }
        else
        {
            // Ordinary mobs use a different layout: [0] the whole TNpcDataEx, [1] zone TID, [2]
            // component name, [3] object ID. OnCreateNpc depends on it.
            PrefabInfo param = new PrefabInfo();
            param.shapeName = baseTemplateData.text_MobPrefabName;
            param.callback = OnCreateNpc;
            param.parent = gameObject;
            // Adds the kind as a name suffix. For example, shape "Goblin", TID 101, ID 5 and kind
            // 2 give "Goblin_101_5_2". With no kind the name is "Goblin_101_5".
            if (baseTemplateData.int_MobKind != MOB_KIND_DEF.MOB_KIND_NONE)
            {
                param.setName = param.shapeName + "_" + baseTemplateData.int_MobTID + "_" +
                                npc.m_ObjectData.m_nID + "_" + (int)baseTemplateData.int_MobKind;
            }
            else
            {
                param.setName = param.shapeName + "_" + baseTemplateData.int_MobTID + "_" + npc.m_ObjectData.m_nID;
            }
            param.position.x = npc.m_ObjectData.m_vCurrPos.x;
            param.position.y = npc.m_ObjectData.m_vCurrPos.y;
            param.position.z = npc.m_ObjectData.m_vCurrPos.z;
            param.addData.Add(npc);
            param.addData.Add(nZoneDataTID);
            param.addData.Add("SpawnerTempData");
            param.addData.Add(npc.m_ObjectData.m_nID);
            CharacterPrefabMgr.instance.CreateObject(param);
        }
    }

    /// <summary>
    /// Returns the first NPC in the batch whose spawner TID equals the given one, or null. Parents
    /// outside the batch are not found.
    /// </summary>
    TNpcDataEx FindParentNPC(List<TNpcDataEx> npcList, int nSpawnerTID)
    {
        foreach (TNpcDataEx e in npcList)
        {
            if (e.m_ObjectData.m_nSpawnerTID == nSpawnerTID)
                return e;
        }
        return null;
    }

    /// <summary>
    /// Runs in two passes. The first wires parent and child spawners and records spawn positions.
    /// The second creates the prefabs, so every parent's child list is complete before any NPC is
    /// created.
    /// </summary>
    public void AddNpc(List<TNpcDataEx> npcList)
    {
        if (npcList == null)
            return;
        foreach (TNpcDataEx npc in npcList)
        {
            // A positive parent TID links this NPC to its parent. For example, a child with
            // spawner TID 12 and parent TID 7 adds 12 to the m_ChildSpawnerList of the NPC whose
            // spawner TID is 7.
            if (npc.m_NpcData.m_nParentSpawnerTID > 0)
            {
                TNpcDataEx parentNPC = FindParentNPC(npcList, npc.m_NpcData.m_nParentSpawnerTID);
                if (parentNPC != null)
                {
                    parentNPC.m_NpcData.m_ChildSpawnerList.Add(npc.m_ObjectData.m_nSpawnerTID);
                }
            }
            // Stores the server's current position as the spawn point before any creation.
            npc.m_NpcData.m_SpawnPos = npc.m_ObjectData.m_vCurrPos;
        }

        foreach (TNpcDataEx npc in npcList)
        {
            AddNpc(npc);
        }
    }

    /// <summary>
    /// The callback for boss-zone trigger prefabs. A null object, meaning creation failed, is
    /// ignored.
    /// </summary>
    void OnCreateBossTrigger(GameObject obj, ArrayList addData)
    {
        if (obj == null)
            return;

        int nObjUID = (int)addData[3];

        // The object is registered before the Boss_TriggerEvent check, so it stays tracked even
        // when that component is missing and the method returns early.
        ObjectInfo eventObj = AddObject(nObjUID, obj);

        int nZoneDataTID = (int)addData[0];
        int nSpawnerTID = (int)addData[1];

        Boss_TriggerEvent bossTrigger = obj.GetComponentInChildren<Boss_TriggerEvent>();
        if (bossTrigger == null)
        {
            Debug.LogError("Boss Trigger Event is null");
            return;
        }

        // Adds a component by the type name passed in addData[2] and casts it to SpawnerTempData.
        // The cast fails if that name does not resolve to that type.
        SpawnerTempData data = (SpawnerTempData)obj.AddComponent((string)addData[2]);
        data.m_SpwnerTID = nSpawnerTID;
        data.m_ZoneTID = nZoneDataTID;
        MapManager.instance.OnCreateBossZoneTrigger(eventObj);
    }

    /// <summary>
    /// Deactivates the first Boss_TriggerEvent found under this manager's GameObject, including its
    /// children. This works because created objects are parented to this manager.
    /// </summary>
    public void HideBossTrigger()
    {
        Boss_TriggerEvent bossTrigger = gameObject.GetComponentInChildren<Boss_TriggerEvent>();
        if (bossTrigger == null)
        {
            Debug.LogError("Boss Trigger Event is null");
            return;
        }

        bossTrigger.gameObject.SetActiveRecursively(false);
    }

    /// <summary>
    /// The callback for portal prefabs. It registers the object, attaches spawner and zone data,
    /// and hands it to MapManager.
    /// </summary>
    void OnCreatePotal(GameObject obj, ArrayList addData)
    {
        if (obj == null)
            return;

        int nObjUID = (int)addData[3];

        ObjectInfo eventObj = AddObject(nObjUID, obj);

        int nZoneDataTID = (int)addData[0];
        int nSpawnerTID = (int)addData[1];

        SpawnerTempData data = (SpawnerTempData)obj.AddComponent((string)addData[2]);
        data.m_SpwnerTID = nSpawnerTID;
        data.m_ZoneTID = nZoneDataTID;
        MapManager.instance.OnCreatePotalData(eventObj);
    }

    /// <summary>
    /// The callback for ordinary mobs. It builds a CNPC from the server data, binds it to the
    /// ObjectInfo, registers it, attaches effects and starts its AI. Any missing template or
    /// component aborts before registration.
    /// </summary>
    void OnCreateNpc(GameObject obj, ArrayList addData)
    {
        if (obj == null)
            return;

        // Get Server UID For setting Mob
        TNpcDataEx serverNpcData = (TNpcDataEx)addData[0];

        Mob_BaseData baseTemplateData = Mob_BaseDataManager.instance.GetTemplateData(serverNpcData.m_ObjectData.m_nTemplateID);
        if (baseTemplateData == null)
        {
            Debug.LogError("mob_BaseData == null : " + serverNpcData.m_ObjectData.m_nTemplateID);
            return;
        }

        ObjectInfo objInfo = obj.GetComponent<ObjectInfo>();
        if (null == objInfo)
        {
            Debug.LogError("objInfo == null : ");
            return;
        }

        NPCPackage pNPCPackage = obj.GetComponent<NPCPackage>();
        if (pNPCPackage != null)
            pNPCPackage.CreateNPCData(serverNpcData.m_ObjectData.m_nID, serverNpcData.m_ObjectData.m_nTemplateID);
        else
        {
            Debug.LogError("pNPCPackage == null : ");
            return;
        }

        // The CNPC combines the server object data, the NPC data and the mob template. Later steps
        // read its id, dir and spawnerTID.
        CNPC tNPCData = new CNPC();
        tNPCData.SetObjectData(serverNpcData.m_ObjectData);
        tNPCData.SetNPCData(serverNpcData.m_NpcData);
        tNPCData.mobTemplate = baseTemplateData;

        // Copies the server direction into the look direction before Initialize runs.
        objInfo.runtimeObjectData.lookDirection = (LookDirections)tNPCData.dir;
        objInfo.objectID = tNPCData.id;
        objInfo.SetTObject(tNPCData);
        // Initialize is sent after SetTObject, so the receiving components can already see the NPC
        // data.
        objInfo.SendMessage("Initialize");

        int nZoneDataTID = (int)addData[1];

        // Takes its spawner TID from the CNPC built above rather than from addData.
        SpawnerTempData data = (SpawnerTempData)obj.AddComponent((string)addData[2]);
        data.m_SpwnerTID = tNPCData.spawnerTID;
        data.m_ZoneTID = nZoneDataTID;

        // AddObject runs after SetTObject, so appearType is known and the NPC lands in the hidden
        // dictionary when appearType > 0.
        AddObject(objInfo.objectID, obj);
        ActiveEffectData(objInfo, baseTemplateData);
        // The NPC is started even when it was filed as hidden.
        instance.StartObjectFSMManagerInZone(objInfo);
    }
    
    /// <summary>
    /// Plays one looping effect per template attach-point field. A value of -1 means no effect for
    /// that point. Null arguments return without effect.
    /// </summary>
    void ActiveEffectData(ObjectInfo pObject, Mob_BaseData TemplateData)
    {
        if (pObject == null)
        {
            return;
        }

        if (TemplateData == null)
        {
            return;
        }

        // Every effect is parented to the object's m_LinkedEffectList GameObject, with zero offset
        // and rotation and unit scale. Only the effect ID and the attach point change between
        // calls.
        if (TemplateData.int_Root != -1)
        {
            EffectProcessManager.instance.PlayEffect(TemplateData.int_Root, 0.0f, pObject.runtimeObjectData.m_LinkedEffectList.gameObject,
                Vector3.zero, Vector3.zero, Vector3.one, true, 0, -1.0f,
                -1, 1.0f, AttachPointManager.eAttachPointType.Root);
        }
        if (TemplateData.int_Dummy_Effect != -1)
        {
            EffectProcessManager.instance.PlayEffect(TemplateData.int_Dummy_Effect, 0.0f, pObject.runtimeObjectData.m_LinkedEffectList.gameObject,
                Vector3.zero, Vector3.zero, Vector3.one, true, 0, -1.0f,
                -1, 1.0f, AttachPointManager.eAttachPointType.Dummy_Effect);
        }
        if (TemplateData.int_Dummy_Catch != -1)
        {
            EffectProcessManager.instance.PlayEffect(TemplateData.int_Dummy_Catch, 0.0f, pObject.runtimeObjectData.m_LinkedEffectList.gameObject,
                Vector3.zero, Vector3.zero, Vector3.one, true, 0, -1.0f,
                -1, 1.0f, AttachPointManager.eAttachPointType.Dummy_Catch);
        }
        if (TemplateData.int_Dummy_Head != -1)
        {
            EffectProcessManager.instance.PlayEffect(TemplateData.int_Dummy_Head, 0.0f, pObject.runtimeObjectData.m_LinkedEffectList.gameObject,
                Vector3.zero, Vector3.zero, Vector3.one, true, 0, -1.0f,
                -1, 1.0f, AttachPointManager.eAttachPointType.Dummy_Head);
        }
        if (TemplateData.int_Dummy_Pelvis != -1)
        {
            EffectProcessManager.instance.PlayEffect(TemplateData.int_Dummy_Pelvis, 0.0f, pObject.runtimeObjectData.m_LinkedEffectList.gameObject,
                Vector3.zero, Vector3.zero, Vector3.one, true, 0, -1.0f,
                -1, 1.0f, AttachPointManager.eAttachPointType.Dummy_Pelvis);
        }
        if (TemplateData.int_Dummy_Left_Shoulder != -1)
        {
            EffectProcessManager.instance.PlayEffect(TemplateData.int_Dummy_Left_Shoulder, 0.0f, pObject.runtimeObjectData.m_LinkedEffectList.gameObject,
                Vector3.zero, Vector3.zero, Vector3.one, true, 0, -1.0f,
                -1, 1.0f, AttachPointManager.eAttachPointType.Dummy_Left_Shoulder);
        }
        if (TemplateData.int_Dummy_Right_Shoulder != -1)
        {
            EffectProcessManager.instance.PlayEffect(TemplateData.int_Dummy_Right_Shoulder, 0.0f, pObject.runtimeObjectData.m_LinkedEffectList.gameObject,
                Vector3.zero, Vector3.zero, Vector3.one, true, 0, -1.0f,
                -1, 1.0f, AttachPointManager.eAttachPointType.Dummy_Right_Shoulder);
        }
        if (TemplateData.int_Dummy_Left_Hand != -1)
        {
            EffectProcessManager.instance.PlayEffect(TemplateData.int_Dummy_Left_Hand, 0.0f, pObject.runtimeObjectData.m_LinkedEffectList.gameObject,
                Vector3.zero, Vector3.zero, Vector3.one, true, 0, -1.0f,
                -1, 1.0f, AttachPointManager.eAttachPointType.Dummy_Left_Hand);
        }
        if (TemplateData.int_Dummy_Right_Hand != -1)
        {
            EffectProcessManager.instance.PlayEffect(TemplateData.int_Dummy_Right_Hand, 0.0f, pObject.runtimeObjectData.m_LinkedEffectList.gameObject,
                Vector3.zero, Vector3.zero, Vector3.one, true, 0, -1.0f,
                -1, 1.0f, AttachPointManager.eAttachPointType.Dummy_Right_Hand);
        }
        if (TemplateData.int_Dummy_Left_Foot != -1)
        {
            EffectProcessManager.instance.PlayEffect(TemplateData.int_Dummy_Left_Foot, 0.0f, pObject.runtimeObjectData.m_LinkedEffectList.gameObject,
                Vector3.zero, Vector3.zero, Vector3.one, true, 0, -1.0f,
                -1, 1.0f, AttachPointManager.eAttachPointType.Dummy_Left_Foot);
        }
        if (TemplateData.int_Dummy_Right_Foot != -1)
        {
            EffectProcessManager.instance.PlayEffect(TemplateData.int_Dummy_Right_Foot, 0.0f, pObject.runtimeObjectData.m_LinkedEffectList.gameObject,
                Vector3.zero, Vector3.zero, Vector3.one, true, 0, -1.0f,
                -1, 1.0f, AttachPointManager.eAttachPointType.Dummy_Right_Foot);
        }
    }

    /// <summary>
    /// Rebinds an existing character object to new avatar data. If the ID changed, the object is
    /// re-keyed under the new ID before the data is applied.
    /// </summary>
    public void SetCharacterData(CAvatar newCharData, ObjectInfo OldCharData, CharacterBaseTemplateData tempData)
    {
        ObjectInfo objInfo = null;
        // Re-keying happens only when the IDs differ. An unchanged ID keeps the current dictionary
        // entry.
        if (OldCharData != null && newCharData.id != OldCharData.objectID)
        {
            objInfo = OldCharData;
            
            m_ObjectInfo.Remove(OldCharData.objectID);
            AddObject(newCharData.id, objInfo.gameObject);
        }

        // GetObject searches only the active dictionary. If the re-keyed object was filed as
        // hidden by its appearType, this returns null and the method logs an error.
        objInfo = GetObject(newCharData.id);
        if (objInfo == null)
        {
            Debug.LogError("objInfo == null");
            return;
        }

        CharacterBase pCharacterBase = (CharacterBase)objInfo.GetComponentInChildren(typeof(CharacterBase));
        if (pCharacterBase == null)
        {
            Debug.LogError("pCharacterBase == null");
            return;
        }

        // The new data must be bound before appearance and FSM init, since both read the runtime
        // object data.
        objInfo.SetTObject(newCharData);

        objInfo.name = newCharData.id.ToString();
        objInfo.transform.position = newCharData.currPos;
        RuntimeObjectData runningData = objInfo.runtimeObjectData;
        runningData.lookDirection = (LookDirections)newCharData.ay;
        SetAppearanceInfo(runningData, pCharacterBase, newCharData);
        // The FSM is re-initialised but not re-created, because it already exists for this object.
        runningData.m_ClientFsmManager.Init(runningData);
    }

    /// <summary>
    /// Sets up cameras and position for the zone, then either updates an already tracked character
    /// in place or requests a new character prefab.
    /// </summary>
    public void AddCharacter(CAvatar charData)
    {
        if (charData == null)
        {
            Debug.LogError("charData == null");
            return;
        }

        CharacterBaseTemplateData tempData = CharacterBaseTemplateManager.instance.GetTemplateData(charData.templateID);
        if (tempData == null)
        {
            Debug.LogError("tempData == null");
            return;
        }

        if (MapManager.instance.m_CurrentZoneData != null)
        {
            // In a Town zone every character other than one in my party room is moved to a fixed
            // spot, and the main and map cameras are placed at fixed positions.
            if (MapManager.instance.m_CurrentZoneData.m_TemplateData.int_ZoneType == Zone_BaseData.ZoneType.Town)
            {
                if(!PartyMgr.instance.IsMyRoomCharacter(charData.GetNickName()))
                    charData.currPos = new Vector3(-6.45f, 2.52f, -0.67f);

                CameraCtrl camera = CameraMgr.instance.GetCamera("Main");
                if (camera == null)
                {
                    Debug.LogError("Main Camera == null");
                }
                m_CameraCtrl = camera;
                camera.camera.orthographicSize = 1.4f;
                camera.transform.position = new Vector3(-7.00f, 5.15f, 8.50f);

                camera = CameraMgr.instance.GetCamera("MapCamera");
                if (camera == null)
                {
                    Debug.LogError("Map Camera == null");
                }
                camera.transform.position = new Vector3(-4.65f, 4.15f, 3.0f);
            }
            else
            {
                CameraCtrl camera = CameraMgr.instance.GetCamera("Main");
                if (camera == null)
                {
                    Debug.LogError("Main Camera == null");
                }
                m_CameraCtrl = camera;
                camera.camera.orthographicSize = 2.45f;

                CameraScrolling.instance.Set("Me");
            }
        }

        // Tool mode always uses the in-dungeon camera size and pushes the character to z = -10,
        // whatever the zone branch did.
        if(ClientGameDefine.instance.UseToolMode)
        {
            CameraCtrl camera = CameraMgr.instance.GetCamera("Main");
            if(camera == null)
            {
                Debug.LogError("Main Camera == null");
            }
            camera.camera.orthographicSize = 2.45f;
            
            CameraScrolling.instance.Set("Me");
            
            charData.currPos = new Vector3(charData.currPos.x, charData.currPos.y, -10.0f);
        }

        ObjectInfo objInfo = null;
        // If an object already exists for this serial number, its data is updated through
        // SetCharacterData and no new prefab is created.
        objInfo = GetObject(charData.CharSN);
        if (objInfo != null)
        {
            SetCharacterData(charData, objInfo, tempData);
            return;
        }

        // The extra-data layout for OnCreateCharacter is [0] the CAvatar and [1] its template
        // data. nJobID tells the prefab manager which job model to build.
        PrefabInfo param = new PrefabInfo();
        param.shapeName = tempData.text_CharPrefabName;
        param.callback = OnCreateCharacter;
        param.parent = gameObject;
        param.setName = charData.GetNickName() + "_" + charData.id.ToString();
        param.position = new Vector3(charData.currPos.x, charData.currPos.y, charData.currPos.z);
        param.addData.Add(charData);
        param.addData.Add(tempData);
        param.nJobID = charData.GetJobID();
        CharacterPrefabMgr.instance.CreateObject(param);
    }

	/// <summary>
	/// The callback for character prefabs. It registers the object, attaches player control when it
	/// is my character, then applies appearance, animation control and the FSM in that order.
	/// </summary>
	void OnCreateCharacter(GameObject obj, ArrayList addData )
	{
        if (obj == null)
            return;

		CAvatar charData = (CAvatar)addData[0];
        CharacterBaseTemplateData tempData = (CharacterBaseTemplateData)addData[1];

		// Sets the serial number right after registration. GetObject(long) and GetCloneObject
		// match on it.
		ObjectInfo objInfo = AddObject(charData.id, obj);
        objInfo.SerialNumber = charData.CharSN;
		if(charData == null)
			return;

		if(objInfo == null)
			return;

        // The object counts as mine when its nickname equals the character chosen at registration.
        // Only that object gets the PlayerCtrl and AutoAttack components.
        if (RegistrationCharacterManager.instance.m_CurSelectCharData.GetNickName().Equals(charData.GetNickName()))
        {
            m_MyCharObjectInfo = objInfo;

			obj.AddComponent("PlayerCtrl");
			obj.AddComponent("AutoAttack");
		}

        RuntimeObjectData runningData = objInfo.runtimeObjectData;
        runningData.lookDirection = (LookDirections)charData.ay;
        
        CharacterBase pCharacterBase = (CharacterBase)(obj.GetComponentInChildren(typeof(CharacterBase)));
        if (pCharacterBase == null)
            return;
		
		runningData.m_pLinkCharacterBase = pCharacterBase;
        objInfo.SetTObject(charData); // MonoBehavior라서 공유중이란. 삭제 안됨.

        // Defaults are merged into vecAppearance first, so the following SetAppearanceInfo call
        // applies the full merged set.
        SetDefaultAppearanceInfo(pCharacterBase, charData);
        SetAppearanceInfo(runningData, pCharacterBase, charData);
        
        // Animation control is created from the template's job ID before the FSM, and the costume
        // replay below then runs against it.
        pCharacterBase.CreateAniControl(tempData.int_JobID);
		
        objInfo.SendMessage("Initialize");
        // Create then Init is the same order used in the FSM start helpers, and it happens here
        // only once, on first creation.
        runningData.m_ClientFsmManager.Create(runningData);
        runningData.m_ClientFsmManager.Init(runningData);
        pCharacterBase.m_RuntimeObjectData = runningData;

        pCharacterBase.ReChangeCostume();
        pCharacterBase.RePlayAnimation();

        // If the Ready_For_Game UI is open, it refreshes its costume display for the new
        // character.
        Ready_For_Game _Ready_For_Game = NGUIMgr.instance.FindUIComponent("Ready_For_Game") as Ready_For_Game;
        if (_Ready_For_Game != null)
        {
            _Ready_For_Game.CharInfo.CheckCostum();
        }
	}
	
	/// <summary>
	/// Merges the template's default equipment with the avatar's items, one item per slot, then
	/// rewrites vecAppearance to that merged set.
	/// </summary>
	public void SetDefaultAppearanceInfo( CharacterBase pCharacterBase, CAvatar tCharData )
	{
		if(pCharacterBase == null)
			return;
		
		if(tCharData == null)
			return;

		CharacterEquipTemplateData pBasicEquipData = CharacterEquipTemplateManager.instance.FindCharEquipTemplate(tCharData.templateID);
		if(pBasicEquipData == null)
		{
			Debug.LogError("pBasicEquipData == null");	
		}	
		

		// The array is indexed by slot. A value of 0 means the slot is empty and is dropped in the
		// rewrite below.
		int[] nEquipmentID = new int[(int)CharacterBase.eCHARSLOTTYPE.eCHARSLOTTYPE_PARTCOUNT];
		
		for(int i = 0; i < (int)CharacterBase.eCHARSLOTTYPE.eCHARSLOTTYPE_PARTCOUNT; i++)
		{
			//DataTable Default
			nEquipmentID[i] = 0;


			// Only these eight slots get template defaults. Every other slot starts at 0.
			if(i == (int)CharacterBase.eCHARSLOTTYPE.eCHARSLOTTYPE_HAIR)	nEquipmentID[i] = pBasicEquipData.int_HairItemID;
			else if(i == (int)CharacterBase.eCHARSLOTTYPE.eCHARSLOTTYPE_SHOULDER)	nEquipmentID[i] = pBasicEquipData.int_shoulderID;
			else if(i == (int)CharacterBase.eCHARSLOTTYPE.eCHARSLOTTYPE_JACKET)	nEquipmentID[i] = pBasicEquipData.int_ChestID;
			else if(i == (int)CharacterBase.eCHARSLOTTYPE.eCHARSLOTTYPE_HAND)	nEquipmentID[i] = pBasicEquipData.int_armsID;
			else if(i == (int)CharacterBase.eCHARSLOTTYPE.eCHARSLOTTYPE_PANTS)	nEquipmentID[i] = pBasicEquipData.int_legsID;
			else if(i == (int)CharacterBase.eCHARSLOTTYPE.eCHARSLOTTYPE_SHOES)	nEquipmentID[i] = pBasicEquipData.int_footID;
			else if(i == (int)CharacterBase.eCHARSLOTTYPE.eCHARSLOTTYPE_MAINWEAPON)	nEquipmentID[i] = pBasicEquipData.int_WeaponID;
			else if(i == (int)CharacterBase.eCHARSLOTTYPE.eCHARSLOTTYPE_FACE)	nEquipmentID[i] = pBasicEquipData.int_FaceID;

			

		}


	
		// Avatar items overwrite the defaults in their slot. If two items share a slot, the later
		// one wins. For example, a default shoes ID followed by an item with EquipSlotID equal to
		// SHOES+1 replaces the shoes entry.
		if( tCharData.vecAppearance != null )
		{
			//DataTable Char
			for(int i = 0; i < tCharData.vecAppearance.Count; i++)
			{
				TAppearenceData appearData = (TAppearenceData)tCharData.vecAppearance[i];
				
				int ItemID		= appearData.m_nTemplateID;
				
				ItemTemplateData tItemData = ItemTemplateManager.instance.FindItemTemplate(ItemID);
				if(tItemData != null)
				{
					// EquipSlotID is 1-based, so slot id 1 maps to index 0. Ids outside
					// 1..eCHARSLOTTYPE_PARTCOUNT are ignored.
					int nPartIndex = tItemData.int_EquipSlotID - 1; // 파츠는 0번부터 시작!
					
					if(0 <= nPartIndex && nPartIndex < (int)CharacterBase.eCHARSLOTTYPE.eCHARSLOTTYPE_PARTCOUNT)
						nEquipmentID[nPartIndex] = ItemID;
				}
				
			}
		}

		// Character Appearance Data에 Default Equip 설정에 따른 Appearance Data 재 설정
		if(tCharData.vecAppearance == null)
			return;
		// The list is rebuilt in slot order, with one entry per non-empty slot. For example, three
		// defaults plus one overriding item give three entries.
		tCharData.vecAppearance.Clear();
		for(int i = 0; i < (int)CharacterBase.eCHARSLOTTYPE.eCHARSLOTTYPE_PARTCOUNT; ++i)
		{
			if(nEquipmentID[i] == 0)
				continue;
			TAppearenceData tAppearanceData = new TAppearenceData();
			tAppearanceData.m_nTemplateID = nEquipmentID[i];
			tCharData.vecAppearance.Add(tAppearanceData);
		}
		
	}

	/// <summary>
	/// Applies each appearance item to the character model in its slot. When a slot actually
	/// changes, it mirrors the change into the matching registration character's list.
	/// </summary>
	public void SetAppearanceInfo(RuntimeObjectData data, CharacterBase pCharacterBase, CAvatar TCharData)
	{
		if(pCharacterBase == null)
			return;
		
		if(TCharData == null)
			return;

		if(TCharData.vecAppearance == null || TCharData.vecAppearance.Count <= 0)
			return;

		int nCount = TCharData.vecAppearance.Count;
		for(int i = 0; i < nCount; ++i)
		{
			TAppearenceData tAppearanceData = TCharData.vecAppearance[i];				
			int ItemID			= tAppearanceData.m_nTemplateID;
			
			ItemTemplateData tItemData = ItemTemplateManager.instance.FindItemTemplate(ItemID);
			if(tItemData != null)
			{
				int nPartIndex = tItemData.int_EquipSlotID - 1; // 파츠는 0번부터 시작!
				
				if(0 <= nPartIndex && nPartIndex < (int)CharacterBase.eCHARSLOTTYPE.eCHARSLOTTYPE_PARTCOUNT)
				{
                    // Reads the old item before the set, so the registration copy can be patched
                    // from old to new.
                    int prevItemID = pCharacterBase.GetAppearanceInfo((CharacterBase.eCHARSLOTTYPE)nPartIndex);
					// The sync below runs only when CharacterBase reports that the slot was set.
					if(pCharacterBase.SetAppearanceInfo(data, nPartIndex, ItemID, TCharData.templateID))
					{
                        Boolean isFind = false;
                        CAvatar pCAvatar = null;

                        // Finds the registration character with the same object ID. If there is
                        // none, nothing is synced.
                        foreach (CAvatar charAvatar in RegistrationCharacterManager.instance.m_RegCharContainer)
                        {
                            if (charAvatar.id == data.tObject.id)
                            {
                                isFind = true;
                                pCAvatar = charAvatar;
                                break;
                            }
                        }

                        if (isFind == true && pCAvatar != null)
                        {//캐릭터 선택창의 코스튬 동기화
                            // Every entry equal to the previous item ID is replaced. For example,
                            // with prev 300 and new 305, each 300 in the selection-screen list
                            // becomes 305.
                            for (int j = 0; j < pCAvatar.vecAppearance.Count; ++j)
                            {
                                if (pCAvatar.vecAppearance[j].m_nTemplateID == prevItemID)
                                    pCAvatar.vecAppearance[j].m_nTemplateID = ItemID;
                            }
                        }
					}
				}
			}
		}
	}

    /// <summary>
    /// Registers a debug box with the current time and the next ID. Type 1 boxes are exclusive:
    /// adding one queues every existing live Type 1 box for deletion.
    /// </summary>
    public void AddTextBoxContainer(GameObject pObj, int Type)
    {
        if(pObj == null)
            return;

        AttackTestBox noData = new AttackTestBox();
        noData.ID = AttackTestIDCount;
        noData.fTime = Time.time;
        noData.pBoxObject = pObj;
        noData.Type = Type;

        // The older Type 1 boxes are only queued here. They are destroyed on the next
        // AttackTestBoxProcess, so for one frame both the old and new boxes exist.
        if (m_AttackTestBoxContainer.Count > 0 && Type == 1)
        {
            foreach (AttackTestBox tFindData in m_AttackTestBoxContainer)
            {
                if (tFindData.Type != Type)
                    continue;

                if (tFindData.pBoxObject != null)
                {
                    m_DeleteAttackTestBox.Add(tFindData.ID);
                }
            }
        }

        m_AttackTestBoxContainer.Add(noData);
        AttackTestIDCount++;
    }

    /// <summary>
    /// Runs every Update. It first queues boxes older than two seconds, then destroys and removes
    /// every queued ID.
    /// </summary>
    private void AttackTestBoxProcess()
    {
        foreach (AttackTestBox tFindData in m_AttackTestBoxContainer)
        {
            // For example, a box added at Time.time 10.0 is queued on the first frame where
            // Time.time exceeds 12.0. Boxes whose object is already null are not queued here.
            if (Time.time - tFindData.fTime > 2.0f && tFindData.pBoxObject != null)
            {
                m_DeleteAttackTestBox.Add(tFindData.ID);
            }
        }

        // Removal happens in this separate loop because removing from m_AttackTestBoxContainer
        // inside the first foreach would throw. An ID queued twice is found only once, and the
        // second Find returns null.
        foreach (int nIDCount in m_DeleteAttackTestBox)
        {
            AttackTestBox noData = m_AttackTestBoxContainer.Find((AttackTestBox CompareData) =>
            {
                return CompareData.ID == nIDCount;
            });
            if (noData != null)
            {
                if (noData.pBoxObject != null)
                {
                    Destroy(noData.pBoxObject);
                }

                // Clears the entry before removing it, so that no other reference to it keeps the
                // destroyed GameObject alive.
                noData.Init();
                m_AttackTestBoxContainer.Remove(noData);
            }
        }
        m_DeleteAttackTestBox.Clear();
    }

    /// <summary>
    /// Each frame this prunes debug boxes, handles the A and Z keys for pausing and resuming
    /// non-local AI, and applies the costume checkbox once whenever MessageGenerator resets
    /// Pass_Costum.
    /// </summary>
    void Update()
    {
        AttackTestBoxProcess();

        //몬스터 동작을 멈추고 싶을 때
        if(Input.GetKeyUp(KeyCode.A))
        {
            // A pauses and Z resumes every active object except my character. Hidden objects are
            // not affected.
            AllWaitingCommand(true);
        }
        if(Input.GetKeyUp(KeyCode.Z))
        {
            AllWaitingCommand(false);
        }
       
        // Setting the flag back first means this runs once per reset. The temporary checkbox only
        // carries Check_Box into CheckCostum.
        if (!MessageGenerator.instance.Pass_Costum)
        {
            MessageGenerator.instance.Pass_Costum = true;
            UICheckbox checkBox = new UICheckbox();
            checkBox.isChecked = Check_Box;
            CheckCostum(checkBox);
        }
	}

    /// <summary>
    /// Files the object as hidden only when its appearType is greater than 0 and the ID is not
    /// already hidden. It then marks the runtime data as hidden.
    /// </summary>
    void AddHideObject(int uuid, ObjectInfo HideObject)
    {
        HideObject.objectID = uuid;
        if(HideObject.runtimeObjectData != null && 
            HideObject.runtimeObjectData.tObject != null && 
            HideObject.runtimeObjectData.tObject.appearType > 0 && 
            !hideObjectInfo.ContainsKey(uuid))
        {
            hideObjectInfo.Add(HideObject.objectID, HideObject);

            HideObject.runtimeObjectData.SetHide(true);
        }
    }

    /// <summary>
    /// Files the object into the active dictionary when it has no runtime data, no tObject, or an
    /// appearType of 0 or less. It returns null when it skips the object or the ID is already
    /// present.
    /// </summary>
    public ObjectInfo AddAppearObject(int uuid, ObjectInfo Info)
    {
        Info.objectID = uuid;

        bool IsHide = true;
        if (Info.runtimeObjectData != null && Info.runtimeObjectData.tObject != null
            && Info.runtimeObjectData.tObject.appearType > 0)
        {
            IsHide = false;
        }
        
        if (IsHide)
        {
            if (m_ObjectInfo.ContainsKey(Info.objectID))
            {
                if (DebugMessage)
                    Util.DebugLog("[AddObject] Is already resisterd key " + Info.objectID);
                return null;
            }
            else
            {
                m_ObjectInfo.Add(Info.objectID, Info);
                return Info;
            }
        }
        return null;
    }

	/// <summary>
	/// Registers a GameObject under the given ID through both filing helpers. Exactly one of them
	/// accepts the object, according to appearType. The return value is the ObjectInfo even when
	/// neither dictionary took it.
	/// </summary>
	public ObjectInfo AddObject(int uuid, GameObject gameObject)
	{
		if (DebugMessage)
			Util.DebugLog("[AddObject] ObjectMgr");

		ObjectInfo Info = gameObject.GetComponent<ObjectInfo>();
		if (null == Info)
		{
			Debug.LogError("[AddObject] objectInfo == null");

            return null;
		}

        // Both helpers overwrite objectID with the given uuid before checking anything.
        AddAppearObject(uuid, Info);
        AddHideObject(uuid, Info);

		return Info;
	}

    /// <summary>
    /// Returns the live dictionary rather than a copy. Callers that change it affect the manager
    /// directly.
    /// </summary>
    public Dictionary<int, ObjectInfo> GetObjectList()
    {
        return m_ObjectInfo;
    }

	/// <summary>
	/// Looks up by dictionary key in the active objects only. Hidden objects are not found.
	/// </summary>
	public ObjectInfo GetObject(int objectId)
	{
		if (DebugMessage)
			Util.DebugLog("[GetObject] ObjectMgr");

		if (!m_ObjectInfo.ContainsKey(objectId))
		{
			return null;
		}

		if (DebugMessage)
			Util.DebugLog("]GetObject[ ObjectMgr");

		return m_ObjectInfo[objectId];
	}

    /// <summary>
    /// Like GetObject(long), but it skips my character, so a clone sharing a serial number with me
    /// is found instead of me. A SerialNumber of -1 never matches.
    /// </summary>
    public ObjectInfo GetCloneObject(long charSN)
    {
        if (DebugMessage)
            Util.DebugLog("[GetObject] ObjectMgr");

        ObjectInfo findObject = null;
        foreach (KeyValuePair<int, ObjectInfo> iter in m_ObjectInfo)
        {
            if (iter.Value.runtimeObjectData.tObject.IsMe() == true)        
                continue;

            if (iter.Value.SerialNumber == -1)
                continue;

            if (iter.Value.SerialNumber == charSN)
            {
                findObject = iter.Value;
                break;
            }
        }
        
        if (DebugMessage)
            Util.DebugLog("]GetObject[ ObjectMgr");

        return findObject;
    }

    /// <summary>
    /// Linear scan for the first active object with this serial number. Objects with SerialNumber
    /// -1 are skipped, so -1 never matches.
    /// </summary>
    public ObjectInfo GetObject(long charSN)
    {
        if (DebugMessage)
            Util.DebugLog("[GetObject] ObjectMgr");

        ObjectInfo findObject = null;
        foreach (KeyValuePair<int, ObjectInfo> iter in m_ObjectInfo)
        {
            if (iter.Value.SerialNumber == -1)
                continue;

            if (iter.Value.SerialNumber == charSN)
            {
                findObject = iter.Value;
                break;
            }
        }
        
        if (DebugMessage)
            Util.DebugLog("]GetObject[ ObjectMgr");

        return findObject;
    }

    /// <summary>
    /// Drops the hidden dictionary entries without destroying their GameObjects.
    /// </summary>
    public void ClearHideObject()
    {
        hideObjectInfo.Clear();
    }

    /// <summary>
    /// Returns the first hidden object with this spawner TID and removes it from the hidden
    /// dictionary. It does not add the object to the active one.
    /// </summary>
    public ObjectInfo PopHideObjectBySpawnerTID(int nSpawnerTID)
    {
        ObjectInfo findObject = null;
        foreach (KeyValuePair<int, ObjectInfo> iter in hideObjectInfo)
        {
            if(iter.Value.runtimeObjectData == null)
                continue;

            if(iter.Value.runtimeObjectData.tObject == null)
                continue;

            if (nSpawnerTID == iter.Value.runtimeObjectData.tObject.spawnerTID) 
			{
                findObject = iter.Value;
				break;
			}
        }

        // The removal is done after the loop, because removing inside the foreach would invalidate
        // the enumerator.
        if(findObject != null)
        {
            hideObjectInfo.Remove(findObject.objectID);
        }

        return findObject;
    }

    /// <summary>
    /// Like PopHideObjectBySpawnerTID, but it leaves the hidden dictionary unchanged.
    /// </summary>
    public ObjectInfo FindHideObjectBySpawnerTID(int nSpawnerTID)
    {
        foreach (KeyValuePair<int, ObjectInfo> iter in hideObjectInfo)
        {
            if(iter.Value.runtimeObjectData == null)
                continue;
            
            if(iter.Value.runtimeObjectData.tObject == null)
                continue;

            if (nSpawnerTID == iter.Value.runtimeObjectData.tObject.spawnerTID)
            {
                return iter.Value;
            }
        }

        return null;
    }
	
	/// <summary>
	/// Returns the first active object with the given spawner TID. When several share one, which
	/// comes first depends on dictionary order.
	/// </summary>
	public ObjectInfo GetObjectBySpawnerTID(int nSpawnerTID)
	{
		foreach (KeyValuePair<int, ObjectInfo> iter in m_ObjectInfo)
		{
			if(iter.Value.runtimeObjectData == null)
				continue;
			
			if(iter.Value.runtimeObjectData.tObject == null)
				continue;

			if(nSpawnerTID == iter.Value.runtimeObjectData.tObject.spawnerTID)
			{
				return iter.Value;
			}
		}
		
		return null;
	}

	/// <summary>
	/// Returns the first active object with the given template ID. Several spawned copies of one
	/// template make the choice order-dependent.
	/// </summary>
	public ObjectInfo GetObjectByTemplateID(int nTemplateID)
	{
		foreach (KeyValuePair<int, ObjectInfo> iter in m_ObjectInfo)
		{
			if(iter.Value.runtimeObjectData == null)
				continue;
			
			if(iter.Value.runtimeObjectData.tObject == null)
				continue;
			
			if(nTemplateID == iter.Value.runtimeObjectData.tObject.templateID)
			{
				return iter.Value;
			}
		}
		
		return null;
	}

	/// <summary>
	/// Returns the runtime data of the first active NPC whose kind equals nMobKind, or null.
	/// </summary>
	public RuntimeObjectData FindBoss(int nMobKind)
	{
        foreach (KeyValuePair<int, ObjectInfo> iter in m_ObjectInfo)
		{
            if (iter.Value.runtimeObjectData == null)
				continue;

			if(iter.Value.runtimeObjectData.tObject == null)
				continue;
			
			if(iter.Value.runtimeObjectData.tObject.type != OBJECT_TYPE_DEF.OBJECT_TYPE_NPC)
				continue;

			if((int)iter.Value.runtimeObjectData.tObject.GetKind() == nMobKind)
			{
				return iter.Value.runtimeObjectData;
			}
		}
		
		return null;
	}

	/// <summary>
	/// Erases every active object and then every hidden object. With includeMe false, my character
	/// is kept.
	/// </summary>
	public void EraseAllObject(bool includeMe)
	{
        List<int> iters = new List<int>();
        // The keys are gathered first, because EraseObjectList removes entries and the dictionary
        // cannot change while it is being enumerated.
        foreach (KeyValuePair<int, ObjectInfo> iter in m_ObjectInfo)
        {
            if (!includeMe && m_MyCharObjectInfo != null && iter.Value == m_MyCharObjectInfo)
                continue;
            iters.Add(iter.Key);
        }
		
        foreach (int i in iters)
        {
            EraseObjectList(m_ObjectInfo, i);
        }
        iters.Clear();

        foreach (KeyValuePair<int, ObjectInfo> iter in m_HideObjectInfo)
        {
            if (!includeMe && m_MyCharObjectInfo != null && iter.Value == m_MyCharObjectInfo)
                continue;
            iters.Add(iter.Key);
        }

        foreach (int i in iters)
        {
            EraseObjectList(m_HideObjectInfo, i);
        }

        iters.Clear();
    }
    /// <summary>
    /// Releases links, removes the nickname and NPC UI by object ID when runtime data exists, then
    /// destroys the GameObject. It does not touch either dictionary.
    /// </summary>
    void ClearObject(ObjectInfo deleted)
    {
        if (DebugMessage)
            Util.DebugLog("[ClearObject] ObjectMgr");

        deleted.ReleaseLinkObject();
		
		if(deleted.runtimeObjectData != null)
		{
			// 닉네임 삭제
			NGUIMgr.instance.DeleteNickName(deleted.objectID);

			// Npc Info 삭제
			NGUIMgr.instance.DeleteNPCUIInfo(deleted.objectID);
		}

        Destroy (deleted.gameObject);

        if (DebugMessage)
            Util.DebugLog("]ClearObject[ ObjectMgr");
    }

    /// <summary>
    /// Shared by EraseAllObject for both dictionaries. An unknown ID is a no-op.
    /// </summary>
    void EraseObjectList(Dictionary<int, ObjectInfo> container, int objectId)
    {
        if (!container.ContainsKey(objectId))
        {
            return;
        }

        ObjectInfo removeObject = container[objectId];
        ClearObject(removeObject);

        container.Remove(objectId);
    }

    /// <summary>
    /// Erases an object from the active dictionary only. An ID that is hidden or unknown does
    /// nothing.
    /// </summary>
    public void EraseObject(int objectId)
    {

        if (DebugMessage)
            Util.DebugLog("[EraseObject] ObjectMgr");

        if (!m_ObjectInfo.ContainsKey(objectId))
        {
            return;
        }

        ObjectInfo removeObject = m_ObjectInfo[objectId];
        ClearObject(removeObject);

        m_ObjectInfo.Remove(objectId);
        if (DebugMessage)
            Util.DebugLog("]EraseObject[ ObjectMgr");
    }
    

    #region ++++++++++ Clear & ReLoad Model ++++++++++

    /// <summary>
    /// Calls ClearAnimationClip on each active character-type object's CharacterBase.
    /// ResetCharacterAnimationClip is the matching call to restore them.
    /// </summary>
    public void ClearCharacterAnimationClip()
    {
        // 모델만 다시 로드할 수 있으면 갯수를 늘필요가없다. 메모리 관리에 사용중
        foreach (KeyValuePair<int, ObjectInfo> iter in m_ObjectInfo)
        {
            if (iter.Value.runtimeObjectData != null && iter.Value.runtimeObjectData.tObject.type == OBJECT_TYPE_DEF.OBJECT_TYPE_CHAR)
            {
                CharacterBase pCharacterBase = (CharacterBase)iter.Value.GetComponentInChildren(typeof(CharacterBase));
                if (pCharacterBase != null)
                    pCharacterBase.ClearAnimationClip();
            }
        }
    }

    /// <summary>
    /// The counterpart of ClearCharacterAnimationClip, covering the same set of active character
    /// objects.
    /// </summary>
    public void ResetCharacterAnimationClip()
    {
        foreach (KeyValuePair<int, ObjectInfo> iter in m_ObjectInfo)
        {
            if (iter.Value.runtimeObjectData != null && iter.Value.runtimeObjectData.tObject.type == OBJECT_TYPE_DEF.OBJECT_TYPE_CHAR)
            {
                CharacterBase pCharacterBase = (CharacterBase)iter.Value.GetComponentInChildren(typeof(CharacterBase));
                if (pCharacterBase != null)
                    pCharacterBase.ResetAnimationClip();
            }
        }
    }

    #endregion ++++++++++ Clear & ReLoad Model ++++++++++

    #region ++++++++++ Prebuff Process ++++++++++

    /// <summary>
    /// Passes the pause flag to every active object's buff manager. Objects without runtime data or
    /// a buff manager are skipped.
    /// </summary>
    public void SetAllPauseRemovePrebuff(bool data)
    {
        foreach (KeyValuePair<int, ObjectInfo> iter in m_ObjectInfo)
        {
            if (iter.Value.runtimeObjectData == null)
                continue;

            if (iter.Value.runtimeObjectData.m_BuffManager == null)
                continue;

            iter.Value.runtimeObjectData.m_BuffManager.SetPauseRemovePreBuff(data);
        }
    }

    #endregion ++++++++++ Prebuff Process ++++++++++

    #region ++++++++++ Clone Avatar ++++++++++
    
	/// <summary>
	/// Casts the object's tObject to CAvatar, so it needs a character object, and clones it with
	/// its current appearance.
	/// </summary>
	public void CreateCloneAvatar(RuntimeObjectData Data)
    {
        CAvatar AData = (CAvatar)Data.tObject;
        CreateCloneAvatar(AData);
    }

    /// <summary>
    /// Clones the registered character of the given job, with its first costume-armor item
    /// stripped, then layers AppList items on top and plays animation 1001 for that job.
    /// </summary>
    public CAvatar CreateCloneAvatar(int JobID, List<TAppearenceData> AppList)
    {
        CAvatar AData = RegistrationCharacterManager.instance.FindRegCharacterToJobID(JobID);
        CAvatar NData = new CAvatar(AData);

        if (NData.vecAppearance != null)
        {
            TAppearenceData RemoveData = null;
            // Only the first costume-armor entry is taken, and it is removed after the loop so
            // that the foreach is not invalidated.
            foreach (TAppearenceData appear in NData.vecAppearance)
            {
                ItemTemplateData Data = ItemTemplateManager.instance.FindItemTemplate(appear.m_nTemplateID);
                if (Data != null && Data.int_ItemType == ITEM_TYPE.ITEM_TYPE_COSTUME_ARMOR)
                {
                    RemoveData = appear;
                    break;
                }
            }

            if (RemoveData != null)
            {
                NData.vecAppearance.Remove(RemoveData);
            }
        }
        
        CAvatar ResultData = CreateCloneAvatar(NData);
        if (ResultData != null)
        {
            ObjectInfo pObj = GetObject(ResultData.CharSN);
            if (pObj != null)
            {
                // Binds NData, not the returned clone data, as the object's tObject.
                pObj.SetTObject(NData);

                CharacterBase pCharacterBase = pObj.GetComponentInChildren<CharacterBase>();
                if (pCharacterBase != null)
                {
                    // Applies the clone's own appearance first. AppList items then overwrite their
                    // slots one by one.
                    SetAppearanceInfo(pObj.runtimeObjectData, pCharacterBase, ResultData);

                    // Items whose template is missing or whose slot index falls outside
                    // 0..PARTCOUNT-1 are ignored.
                    foreach (TAppearenceData tempdata in AppList)
                    {
                        int ItemID = tempdata.m_nTemplateID;

                        ItemTemplateData tItemData = ItemTemplateManager.instance.FindItemTemplate(ItemID);
                        if (tItemData != null)
                        {
                            int nPartIndex = tItemData.int_EquipSlotID - 1; // 파츠는 0번부터 시작!

                            if (0 <= nPartIndex && nPartIndex < (int)CharacterBase.eCHARSLOTTYPE.eCHARSLOTTYPE_PARTCOUNT)
                            {
                                pCharacterBase.SetAppearanceInfo(pObj.runtimeObjectData, nPartIndex, ItemID, ResultData.templateID);
                            }
                        }

                    }//end foreach

                    //코스튬 있으면 장착
                    if (pCharacterBase.GetAppearanceInfo(CharacterBase.eCHARSLOTTYPE.eCHARSLOTTYPE_COSTUME) > 0)  // 코스튬 갱신 한번더
                        pCharacterBase.ReChangeCostume();

                    // Animation template 1001 for the clone's job is played at speed 1.0, after
                    // all appearance changes.
                    Animation_BaseData aniData = Animation_BaseDataManager.instance.GetTemplateData((int)NData.GetJobID(), 1001);
                    pCharacterBase.PlayAnimation(aniData, 1.0f);
                }
            }
        }
        return ResultData;
    }

    /// <summary>
    /// The same flow as the job-ID overload, but it starts from a given avatar and does not rebind
    /// tObject afterwards.
    /// </summary>
    public CAvatar CreateCloneAvatar(CAvatar AData, List<TAppearenceData> AppList)
    {
        CAvatar NData = new CAvatar(AData);

        if (NData.vecAppearance != null)
        {
            TAppearenceData RemoveData = null;
            foreach (TAppearenceData appear in NData.vecAppearance)
            {
                ItemTemplateData Data = ItemTemplateManager.instance.FindItemTemplate(appear.m_nTemplateID);
                if (Data != null && Data.int_ItemType == ITEM_TYPE.ITEM_TYPE_COSTUME_ARMOR)
                {
                    RemoveData = appear;
                    break;
                }
            }

            if (RemoveData != null)
            {
                NData.vecAppearance.Remove(RemoveData);
            }
        }
       
        CAvatar ResultData = CreateCloneAvatar(NData);
        if (ResultData != null)
        {
            ObjectInfo pObj = GetObject(ResultData.CharSN);
            if (pObj != null)
            {
                CharacterBase pCharacterBase = pObj.GetComponentInChildren<CharacterBase>();
                if (pCharacterBase != null)
                {
                    SetAppearanceInfo(pObj.runtimeObjectData, pCharacterBase, ResultData);

                    foreach (TAppearenceData tempdata in AppList)
                    {
                        int ItemID = tempdata.m_nTemplateID;

                        ItemTemplateData tItemData = ItemTemplateManager.instance.FindItemTemplate(ItemID);
                        if (tItemData != null)
                        {
                            int nPartIndex = tItemData.int_EquipSlotID - 1; // 파츠는 0번부터 시작!

                            if (0 <= nPartIndex && nPartIndex < (int)CharacterBase.eCHARSLOTTYPE.eCHARSLOTTYPE_PARTCOUNT)
                            {
                                pCharacterBase.SetAppearanceInfo(pObj.runtimeObjectData, nPartIndex, ItemID, ResultData.templateID);
                            }
                        }

                    }//end foreach

                    //코스튬 있으면 장착
                    if (pCharacterBase.GetAppearanceInfo(CharacterBase.eCHARSLOTTYPE.eCHARSLOTTYPE_COSTUME) > 0)  // 코스튬 갱신 한번더
                        pCharacterBase.ReChangeCostume();

                    Animation_BaseData aniData = Animation_BaseDataManager.instance.GetTemplateData((int)AData.GetJobID(), 1001);
                    pCharacterBase.PlayAnimation(aniData, 1.0f);
                }
            }
        }

        return ResultData;
    }

    /// <summary>
    /// Clones the object's avatar with no costume stripping, then applies AppList items. The
    /// per-item SetAppearanceInfo call is passed the source object's runtime data.
    /// </summary>
    public CAvatar CreateCloneAvatar(RuntimeObjectData Data, List<TAppearenceData> AppList)
    {
        CAvatar ResultData = CreateCloneAvatar((CAvatar)Data.tObject);
        if (ResultData != null)
        {
            ObjectInfo pObj = GetObject(ResultData.CharSN);
            if (pObj != null)
            {
                CharacterBase pCharacterBase = pObj.GetComponentInChildren<CharacterBase>();
                if (pCharacterBase != null)
                {
                    SetAppearanceInfo(pObj.runtimeObjectData, pCharacterBase, ResultData);
                    foreach (TAppearenceData tempdata in AppList)
                    {
                        int ItemID = tempdata.m_nTemplateID;

                        ItemTemplateData tItemData = ItemTemplateManager.instance.FindItemTemplate(ItemID);
                        if (tItemData != null)
                        {
                            int nPartIndex = tItemData.int_EquipSlotID - 1; // 파츠는 0번부터 시작!

                            if (0 <= nPartIndex && nPartIndex < (int)CharacterBase.eCHARSLOTTYPE.eCHARSLOTTYPE_PARTCOUNT)
                            {
                                pCharacterBase.SetAppearanceInfo(Data, nPartIndex, ItemID, ResultData.templateID);
                            }
                        }

                    }//end foreach

                    //코스튬 있으면 장착
                    if (pCharacterBase.GetAppearanceInfo(CharacterBase.eCHARSLOTTYPE.eCHARSLOTTYPE_COSTUME) > 0)  // 코스튬 갱신 한번더
                        pCharacterBase.ReChangeCostume();

                    Animation_BaseData aniData = Animation_BaseDataManager.instance.GetTemplateData((int)Data.tObject.GetJobID(), 1001);
                    pCharacterBase.PlayAnimation(aniData, 1.0f);
                }
            }
        }

        return ResultData;
    }



    /// <summary>
    /// Copies the avatar as a non-local character with a fresh descending ID and a serial number
    /// not used by any tracked object, records it, and creates it through AddCharacter.
    /// </summary>
    public CAvatar CreateCloneAvatar(CAvatar AData)
    {
        CAvatar ResultData = AData;
        CAvatar NData = new CAvatar(ResultData);
        NData.SetMe(false);
        // The first clone gets ID 50000, the next 49999, and so on.
        NData.id = 50000 - nCloneCount;
        nCloneCount++;
        // Bumps the serial number until no object matches it. For example, if 1000 and 1001 are
        // taken, the clone gets 1002. AddCharacter uses the same lookup, so it builds a new object
        // instead of updating an existing one.
        while (true)
        {
            ObjectInfo checkInfo = GetObject(NData.CharSN);
            if (checkInfo != null)
            {
                NData.CharSN++;
            }
            else
            {
                break;
            }
        }

        // The serial number is recorded before creation, so the hide, delete and costume helpers
        // can find the clone later.
        CloneContainer.Add(NData.CharSN);
        AddCharacter(NData);

        // If AddCharacter has already registered the clone, its idle animation starts here.
        // Otherwise this step is skipped.
        ObjectInfo pObj = GetObject(NData.id);
        if (pObj != null)
        {
            CharacterBase pCharacterBase = pObj.GetComponentInChildren<CharacterBase>();
            if (pCharacterBase != null)
            {
                Animation_BaseData aniData = Animation_BaseDataManager.instance.GetTemplateData((int)AData.GetJobID(), 1001);
                pCharacterBase.PlayAnimation(aniData, 1.0f);
            }
        }

        return NData;
    }

    #endregion ++++++++++ Clone Avatar ++++++++++

    #region ++++++++++ Clone Avatar Hide ++++++++++

    /// <summary>
    /// Shows or hides every clone's parts and shadow together. Animation is replayed only when
    /// showing.
    /// </summary>
    public void HideCloneAvater(bool OnOff)
    {
        foreach(long charSN in CloneContainer)
        {
            ObjectInfo findObj = GetObject(charSN);
            if(findObj != null)
            {
                CharacterBase pCharacterBase = findObj.GetComponentInChildren<CharacterBase>();
                if(pCharacterBase != null)
                {
                    pCharacterBase.HideAllParts(OnOff);
                    if (OnOff == true) // support to AvatarHide
                    {
                        pCharacterBase.RePlayAnimation();
                    }
                }
                if(findObj.runtimeObjectData != null)
                {
                    if(findObj.runtimeObjectData.pShadowObject != null)
                    {
                        findObj.runtimeObjectData.pShadowObject.SetActiveRecursively(OnOff);
                    }
                }
            }
        }
    }

    #endregion ++++++++++ Clone Avatar Hide ++++++++++

    #region ++++++++++ Clone Avatar Delete ++++++++++

    /// <summary>
    /// Erases each recorded clone from the active dictionary and forgets all clone serial numbers.
    /// Lookup goes through GetCloneObject, so my character is never erased here.
    /// </summary>
    public void DeleteCloneAvater()
    {
        foreach(long charSN in CloneContainer)
        {
            ObjectInfo findObj = GetCloneObject(charSN);
            if(findObj != null)
                EraseObject(findObj.objectID);
        }
        CloneContainer.Clear();
    }

    #endregion ++++++++++ Clone Avatar Delete ++++++++++
    
    #region ++++++++++ Costume Attach & Detach ++++++++++

    /// <summary>
    /// Applies the checkbox to my character, then to every clone, but only when it wears a costume
    /// item. My character uses HideCostume(isChecked), while clones attach the costume when checked
    /// and detach it when unchecked.
    /// </summary>
    public void CheckCostum(UICheckbox CheckBox)
    {
        ObjectInfo findObj;
		UICheckbox checkBox = CheckBox;
        
		// 내캐릭터
		if(m_MyCharObjectInfo != null)
		{
			CharacterBase pCharacterBase = m_MyCharObjectInfo.GetComponentInChildren<CharacterBase>();
			if(pCharacterBase != null)
			{
				int nCostumeID = pCharacterBase.GetAppearanceInfo(CharacterBase.eCHARSLOTTYPE.eCHARSLOTTYPE_COSTUME);
				if(nCostumeID > 0)
				{
					if(!checkBox.isChecked)
					{
						pCharacterBase.HideCostume(false);
						pCharacterBase.RePlayAnimation();
					}
					else
					{
						pCharacterBase.HideCostume(true);
						pCharacterBase.RePlayAnimation();
					}
				}

			}
		}


        // Clones are found by serial number in the active dictionary. Clones that are hidden or
        // already erased are skipped.
        foreach (long charSN in CloneContainer)
        {
            findObj = GetObject(charSN);
			if(findObj != null)
			{
				CharacterBase pCharacterBase = findObj.GetComponentInChildren<CharacterBase>();
				int nCostumeID = pCharacterBase.GetAppearanceInfo(CharacterBase.eCHARSLOTTYPE.eCHARSLOTTYPE_COSTUME);
				if(nCostumeID > 0)
				{
					if(!checkBox.isChecked)
					{
                        Util.DebugLog("DetachCostume");
						pCharacterBase.DetachCloneCostume();
						pCharacterBase.RePlayAnimation();
					}
					else
					{
                        Util.DebugLog("AttachCostume");
						pCharacterBase.AttachCloneCostume();
						pCharacterBase.RePlayAnimation();
					}
				}
			}
        }
    }

    #endregion ++++++++++ Costume Attach & Detach ++++++++++

    #region ++++++++++ Waiting Command ++++++++++

    /// <summary>
    /// Sets the pause flag on one object's ClientFsmManager component. Null input, missing runtime
    /// data and my own character are left unchanged.
    /// </summary>
    public void WaitingCommand(ObjectInfo pObjectInfo, bool bWaitingCommand)
	{		
		if(pObjectInfo == null)
			return;

		if(pObjectInfo.runtimeObjectData == null)
			return;
		
		if(pObjectInfo.runtimeObjectData.tObject.IsMe())
			return;

		
		ClientFsmManager pClientFsmManager =  pObjectInfo.gameObject.GetComponent<ClientFsmManager>();
		if(pClientFsmManager != null)
		{
			pClientFsmManager.m_bWaitingCommand = bWaitingCommand;
		}
	}

    /// <summary>
    /// 모든 NPC의 동작 설정 여부/설정시 동작을 멈춤
    /// </summary>
    /// <param name="bWaitingCommand"> 동작을 멈출지 여부 default : true /TRUE : 동작을 멈춤 FALSE : 동작함</param>
    public void AllWaitingCommand(bool bWaitingCommand)
	{
		// Only the active dictionary is walked, so hidden objects keep their current flag.
		foreach (KeyValuePair<int, ObjectInfo> iter in m_ObjectInfo)
		{
			ObjectInfo pTmpObjectInfo = iter.Value;
			
			if(pTmpObjectInfo.runtimeObjectData == null)
				continue;
			
			if(pTmpObjectInfo.runtimeObjectData.tObject.IsMe())
				continue;

            ClientFsmManager pClientFsmManager = pTmpObjectInfo.gameObject.GetComponent<ClientFsmManager>();

			if(pClientFsmManager != null)
			{
				pClientFsmManager.m_bWaitingCommand = bWaitingCommand;
			}
		}
        
	}

	/// <summary>
	/// Returns true when every active NPC's FSM is in the DIE state, including when there are no
	/// NPCs. Hidden NPCs are not checked.
	/// </summary>
	public bool IsAllKillNPC()
	{
		foreach (KeyValuePair<int, ObjectInfo> iter in m_ObjectInfo)
		{
			ObjectInfo pTmpObjectInfo = iter.Value;
			
			if(pTmpObjectInfo.runtimeObjectData == null)
				continue;
			
			if(pTmpObjectInfo.runtimeObjectData.tObject.IsMe())
				continue;
			
			if(pTmpObjectInfo.runtimeObjectData.tObject.type != OBJECT_TYPE_DEF.OBJECT_TYPE_NPC)
				continue;
			if(pTmpObjectInfo.runtimeObjectData.m_ClientFsmManager.m_CurrentStateType != SUB_STATE_TYPE.SubState_DIE)
				return false;
		}
		
		return true;
	}

	/// <summary>
	/// Regenerates every hidden object through CState by its spawner TID, then empties the hidden
	/// dictionary. It returns false only when the dictionary is null, which happens after
	/// OnApplicationQuit.
	/// </summary>
	public bool AllObjectUnHide()
	{
		if(m_HideObjectInfo == null)
			return false;

        // The loop runs over a snapshot, so the called code may add or remove hidden entries
        // without invalidating the enumeration.
        Dictionary<int, ObjectInfo> tmpHideObjectInfo = new Dictionary<int, ObjectInfo>();

        foreach (KeyValuePair<int, ObjectInfo> iter in m_HideObjectInfo)
        {
            tmpHideObjectInfo.Add(iter.Key, iter.Value);
        }

        foreach (KeyValuePair<int, ObjectInfo> iter in tmpHideObjectInfo)
		{
			ObjectInfo pTmpObjectInfo = iter.Value;
			
			if(pTmpObjectInfo.runtimeObjectData == null)
				continue;

            CState.staticGenHideObject(pTmpObjectInfo.runtimeObjectData.tObject.spawnerTID, false, Vector3.zero);
		}

        // The hidden dictionary is cleared regardless of what the loop did. Entries without
        // runtime data are dropped without regeneration.
        m_HideObjectInfo.Clear();
        tmpHideObjectInfo.Clear();
        tmpHideObjectInfo = null;

		return true;
	}

    #endregion ++++++++++ Waiting Command ++++++++++

    /// <summary>
    /// Destroys every tracked object, including mine, and returns the manager's flags and static
    /// state to their defaults. The clone list and clone counter are left as they are.
    /// </summary>
    public void ResetData()
    {
        EraseAllObject(true);
        m_ObjectInfo.Clear();
        m_HideObjectInfo.Clear();

        DebugMessage = false;
        m_ObjectID = 0;
        UseDistanceSystem = false;
        m_MyCharObjectInfo = null;
        bInvincibilityMode = false;
    }
}
