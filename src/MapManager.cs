/*
 * Keeps one persistent MapManager that holds the zone records of the current stage, loads the zone
 * prefab from an asset bundle, and tracks that zone's portals and drop items. StageCreate builds a
 * ZoneData for each zone template of a stage. CreateZone instantiates a zone's prefab, and
 * OnCreateObject makes that zone m_CurrentZoneData and starts its MapEffectSystem. Update polls
 * the clear condition every five seconds; when ZoneGameClear confirms a clear, it shows the result
 * or the minimap, and RunPotal switches portals to their clear state. Most zone methods
 * dereference m_CurrentZoneData, so a zone must be current before they run. DestroyZone,
 * StageClear and StageInit tear this state down.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MapManager : MonoBehaviour
{
    /// <summary>
    /// Unity does not serialize internal fields, so this stays false unless code sets it. When
    /// true, Awake and ZoneGameClear log more, and StageCreate logs an error.
    /// </summary>
    internal bool                                   m_DebugMessage = false;

    /// <summary>
    /// Filled lazily by the instance getter and reset to null in OnApplicationQuit; Awake never
    /// assigns it.
    /// </summary>
    private static MapManager                       s_instance = null;

    //--------------------------------------------------------
    public StageData                                m_StageData = null;

    /// <summary>
    /// One ZoneData per zone TID of the current stage. StageCreate fills it and StageInit empties
    /// it.
    /// </summary>
    internal Dictionary<int, ZoneData>              m_ZoneDataList = new Dictionary<int, ZoneData>();
    //--------------------------------------------------------

    private bool                                    m_bIsMoveStage;
    //--------------------------------------------------------
    public ZoneData                                 m_CurrentZoneData = null;
    public GroundAreaData                           m_GroundAreaData = null;

    /// <summary>
    /// Portal objects of the current zone, added by OnCreatePotalData. CreateZone, DestroyZone and
    /// StageInit empty the list, and RunPotal switches every entry to its clear state.
    /// </summary>
    public List<GameObject>                         m_PotalObject = new List<GameObject>();

    /// <summary>
    /// Drop items added by CreateDropItem. DelDropItem, DestroyZone and OnApplicationQuit destroy
    /// them.
    /// </summary>
    public List<GameObject>                         m_DropItemList = new List<GameObject>();

    /// <summary>
    /// Set by KillAllGetExpNPC from the selected character's experience before any kill messages go
    /// out.
    /// </summary>
    public int                                      BeforeExp;

    /// <summary>
    /// Time.time of the last clear check. It starts at 0, so the first check happens once Time.time
    /// passes 5.
    /// </summary>
    private float                                   m_fZoneClearCheckTime = 0.0f;
    
    #region SINGLETON PATTERN
    /// <summary>
    /// Only stores the flag; IsMoveStage reads it back.
    /// </summary>
    public void SetMoveStage(bool move)
    {
        m_bIsMoveStage = move;       
    }

    public bool IsMoveStage()
    {
        return m_bIsMoveStage;
    }

    /// <summary>
    /// Looks first for an existing MapManager in the scene. If there is none, it creates a
    /// GameObject named MapManager with the component, so callers always get a non-null instance.
    /// </summary>
    public static MapManager instance
    {
        get
        {
            if (null == s_instance)
            {
                s_instance = FindObjectOfType(typeof(MapManager)) as MapManager;
                if (null == s_instance)
                {
                    Util.DebugLog("MapManager");
                    s_instance = new GameObject("MapManager").AddComponent(typeof(MapManager)) as MapManager;
                }
            }
            return s_instance;
        }

    }

    #endregion

    #region INITIALIZE
    /// <summary>
    /// Marks this object to survive scene loads only while no instance is cached yet. Since Awake
    /// itself never caches one, the first access to instance decides which object is kept.
    /// </summary>
    void Awake()
    {
        if (null == s_instance)
        {
            DontDestroyOnLoad(this);
        }

        if (m_DebugMessage == true)
        {
            Util.DebugLog(gameObject.name + "Awake");
        }

        // StageCreate writes m_StageBaseData through this reference, so a StageData must exist on
        // this object or its children.
        if (m_StageData == null)
        {
            m_StageData = gameObject.GetComponentInChildren<StageData>();
        }

    }
    #endregion

    /// <summary>
    /// Destroys every created zone object and drop item, then calls StageInit before nulling the
    /// lists. StageInit clears m_ZoneDataList and m_PotalObject, so it would throw if it ran after
    /// they were nulled.
    /// </summary>
    void OnApplicationQuit()
    {
        s_instance = null;
        foreach (KeyValuePair<int, ZoneData> zone in m_ZoneDataList)
        {
            if (zone.Value.m_CreateObject != null)
            {
                Destroy(zone.Value.m_CreateObject);
                
            }
            zone.Value.Clear();
        }
        m_ZoneDataList.Clear();

        foreach (GameObject list in m_DropItemList)
        {
            Destroy(list.gameObject);
        }
        m_DropItemList.Clear();
        StageInit();


        this.m_ZoneDataList = null;
        this.m_PotalObject = null;
        this.m_DropItemList = null;

        Destroy(m_StageData);
        this.m_StageData = null;
    }

    #region CREATE/CLEAR/INIT
    
    /// <summary>
    /// Resets the stage first, then adds a ZoneData for each zone template whose stage TID matches,
    /// keyed by int_ZoneTID. Two templates with the same zone TID would make Add throw. If no
    /// template matches, it returns with all stage data already cleared and m_StageBaseData left
    /// null.
    /// </summary>
    public void StageCreate(int stageTID, int startZoneTID)
    {

        if (m_DebugMessage == true)
        {
            Debug.LogError("true == m_DebugMessage");
        }

        //--------- Init Data 
        StageInit();
        //---------
        Dictionary<int, Zone_BaseData> dicZoneTD =  Zone_BaseDataManager.instance.GetTemplateDataEqualStageTID(stageTID);
        if (dicZoneTD.Count == 0)
        {
            Debug.LogError("list.Count == 0");
            return;
        }

        //--
        ZoneData zoneData = null;
        foreach (KeyValuePair<int, Zone_BaseData> list in dicZoneTD)
        {
            zoneData = new ZoneData();
            zoneData.m_TemplateData = list.Value;
            m_ZoneDataList.Add(list.Value.int_ZoneTID, zoneData);
        }

        m_StageData.m_StageBaseData = Stage_BaseDataManager.instance.GetTemplateData(stageTID);

    }

    /// <summary>
    /// Erases the runtime objects and spawners, and destroys the current zone and drops through
    /// DestroyZone. The loop then destroys any other zone object still recorded before StageInit
    /// drops the records. inclueMe is passed straight to EraseAllObject.
    /// </summary>
    public void StageClear(bool inclueMe)
    {
        ObjectMgr.instance.EraseAllObject(inclueMe);

        SpawnerManager.instance.DestroyAllSpawnerGroup();

        DestroyZone();

        foreach (KeyValuePair<int, ZoneData> zone in m_ZoneDataList)
        {
            if (zone.Value.m_CreateObject != null)
            {
                Destroy(zone.Value.m_CreateObject);
            }
        }

        StageInit();

    }

    /// <summary>
    /// Clears only references and lists; no GameObject is destroyed here, so zone objects must be
    /// destroyed beforehand, as StageClear does.
    /// </summary>
    public void StageInit()
    {
        if (m_StageData != null)
        {
            m_StageData.m_StageBaseData = null;
        }

        m_ZoneDataList.Clear();

        m_PotalObject.Clear();
        if (m_CurrentZoneData != null)
        {
            m_CurrentZoneData.Clear();
        }
        m_CurrentZoneData = null;
    }

    /// <summary>
    /// Runs only in a dungeon zone and only on the dungeon master; it needs a current zone. Every
    /// NPC of the team except props gets hp 0 and an immediate forced DIE message.
    /// </summary>
    public void KillAllNPC(sbyte sbTeamID)
    {
        var zoneType = instance.m_CurrentZoneData.m_TemplateData.int_ZoneType;

        if( zoneType != Zone_BaseData.ZoneType.Dungeon || !PartyMgr.instance.IsIamDungeonMaster()  )
        {
            return;
        }

        List<ObjectInfo> dicNPC = new List<ObjectInfo>();
        ObjectMgr.instance.GetObjectList(OBJECT_TYPE_DEF.OBJECT_TYPE_NPC, sbTeamID, dicNPC);
        foreach (ObjectInfo Npcdata in dicNPC)
        {
            // 프랍일 경우는 DIE 시키지 않는다.
            if (Npcdata.runtimeObjectData.tObject.GetMobType() == MOB_TYPE_DEF.MOB_TYPE_PROP)
            {
                continue;
            }

            ClientFsmMessage message = new ClientFsmMessage();
            message.m_ForceState = SUB_STATE_TYPE.SubState_DIE;
            message.m_CommandType = COMMAND_TYPE.DIE;
            message.m_AttackSuccess = true;
            Npcdata.runtimeObjectData.tObject.hp = 0;
            Npcdata.runtimeObjectData.m_ClientFsmManager.PushImmediateFsmMessage(Npcdata.runtimeObjectData, message);
        }
    }

    /// <summary>
    /// Same gate as KillAllNPC, but it kills only NPCs whose mob type is MOB_TYPE_MONSTER, so props
    /// and every other mob type are skipped.
    /// </summary>
    public void KillAllMonster(sbyte sbTeamID)
    {
        var zoneType = instance.m_CurrentZoneData.m_TemplateData.int_ZoneType;
        
        if( zoneType != Zone_BaseData.ZoneType.Dungeon || !PartyMgr.instance.IsIamDungeonMaster() )
        {
            return;
        }

        List<ObjectInfo> dicNPC = new List<ObjectInfo>();
        ObjectMgr.instance.GetObjectList(OBJECT_TYPE_DEF.OBJECT_TYPE_NPC, sbTeamID, dicNPC);
        foreach (ObjectInfo Npcdata in dicNPC)
        {
            if (Npcdata.runtimeObjectData.tObject.GetMobType() != MOB_TYPE_DEF.MOB_TYPE_MONSTER)
            {
                continue;
            }

            ClientFsmMessage message = new ClientFsmMessage();
            message.m_ForceState = SUB_STATE_TYPE.SubState_DIE;
            message.m_CommandType = COMMAND_TYPE.DIE;
            message.m_AttackSuccess = true;
            Npcdata.runtimeObjectData.tObject.hp = 0;
            Npcdata.runtimeObjectData.m_ClientFsmManager.PushImmediateFsmMessage(Npcdata.runtimeObjectData, message);
        }
    }

    /// <summary>
    /// Applies to any object ID, with no zone-type or master check; an unknown ID does nothing.
    /// </summary>
    public void KillObject(int nObjectID)
    {
        ObjectInfo info = ObjectMgr.instance.GetObject(nObjectID);
        if (info != null)
        {
            ClientFsmMessage message = new ClientFsmMessage();
            message.m_ForceState = SUB_STATE_TYPE.SubState_DIE;
            message.m_CommandType = COMMAND_TYPE.DIE;
            message.m_AttackSuccess = true;
            info.runtimeObjectData.tObject.hp = 0;
            info.runtimeObjectData.m_ClientFsmManager.PushImmediateFsmMessage(info.runtimeObjectData, message);
        }
    }

    /// <summary>
    /// Same gate and prop filter as KillAllNPC. After each kill it also sends the server a damage
    /// check, from the selected character, against that NPC.
    /// </summary>
    public void KillAllGetExpNPC(sbyte sbTeamID)
    {
        var zoneType = instance.m_CurrentZoneData.m_TemplateData.int_ZoneType;

        if (zoneType != Zone_BaseData.ZoneType.Dungeon || !PartyMgr.instance.IsIamDungeonMaster())
        {
            return;
        }

        List<ObjectInfo> dicNPC = new List<ObjectInfo>();
        ObjectMgr.instance.GetObjectList(OBJECT_TYPE_DEF.OBJECT_TYPE_NPC, sbTeamID, dicNPC);

        // Captured before any DIE message or damage request is sent.
        BeforeExp = RegistrationCharacterManager.instance.m_CurSelectCharData.GetExp();

        foreach (ObjectInfo Npcdata in dicNPC)
        {
            // 프랍일 경우는 DIE 시키지 않는다.
            if (Npcdata.runtimeObjectData.tObject.GetMobType() == MOB_TYPE_DEF.MOB_TYPE_PROP)
            {
                continue;
            }

            ClientFsmMessage message = new ClientFsmMessage();
            message.m_ForceState = SUB_STATE_TYPE.SubState_DIE;
            message.m_CommandType = COMMAND_TYPE.DIE;
            message.m_AttackSuccess = true;
            Npcdata.runtimeObjectData.tObject.hp = 0;
            Npcdata.runtimeObjectData.m_ClientFsmManager.PushImmediateFsmMessage(Npcdata.runtimeObjectData, message);


            // Each NPC gets its own request carrying a one-entry damage list.
            List<TDamage> Damage = new List<TDamage>();
            TDamage temp = new TDamage();
            temp.m_nTargetID = Npcdata.objectID;
            temp.m_nDamage = 100;
            temp.m_cDamageType = 0x00;
            temp.m_cComboCount = 0;
            Damage.Add(temp);

            MessageGenerator.instance.RequestDamageCheck(RegistrationCharacterManager.instance.m_CurSelectCharData.id, 45001000, Damage);           
        
        }
    }
    //---------------------------------------------------------------------------------------
    // 던젼,보스던젼인 경우에만 m_fZoneClearCheckTime의 시간마다 진입한다.
    // ZoneClearCondition이 NotClear인 경우(2)는 해당 조건문은 클리어와 상관 없어 진행되지 않는다.
    // 방장만이 ZoneClear조건이 맞는지 확인하고 해당 메세지를 송신한다.
    // 방장의 ProtocolMessageProcessor에서 ForcedZoneClear Request를 보낸뒤
    // SendResponseMessage와 SendMessageToAllUserInZone으로 요청 및 Send를 한다.
    // 해당 ClearZoneTID를 받은 방장 및 다른 ZonePlayer들은 ZoneGameClear함수로 진입한다.
    private void CheckZoneClear()
    {
        // 존 클리어 처리 메세지를 받아야 하는 시점이 되면 체크한다.
        if (m_CurrentZoneData != null && m_CurrentZoneData.m_State == ZoneState.NoneClear && Time.time - m_fZoneClearCheckTime > 5.0f)
        {
            // The timestamp is updated before the conditions are tested, so a failed test waits
            // another five seconds; for example, a check at 10.0 blocks the next one until
            // Time.time passes 15.0.
            m_fZoneClearCheckTime = Time.time;
            // dungeon, game ingame, party master 가 모두 만족되는지 확인하고 메세지 송신.
            if (instance.m_CurrentZoneData.m_TemplateData.int_ZoneType == Zone_BaseData.ZoneType.Dungeon
                && GameSceneManager.instance.GetCurrentStateMode() == GameSceneManager.eGameSceneMgrState.eGameSceneMgrState_None
                && PartyMgr.instance.IsIamDungeonMaster() && ObjectMgr.instance.IsNoNpcInZoneClearCondition())
            {
                // Sent again every five seconds while the zone stays NoneClear; ZoneGameClear sets
                // it to Clear, which stops the polling.
                MessageGenerator.instance.ReqForcedZoneClear();
            }
        }
    }

    void Update()
    {
        //-----------------------------------------------
        CheckZoneClear();
    }

    /// <summary>
    /// Ignores a clear meant for a zone other than the current one, and needs m_CurrentZoneData to
    /// be set. A win is assumed only for kill-mob or time-attack clear conditions, or during the
    /// stage tutorial.
    /// </summary>
    public void ZoneGameClear(int zoneTID)
    {
        if (m_CurrentZoneData.m_TemplateData.int_ZoneTID != zoneTID)
        {
            Util.DebugLog("different ClearZoneTID : " + m_CurrentZoneData.m_TemplateData.int_ZoneTID.ToString() + " - " + zoneTID.ToString());
            return;
        }

        if (m_DebugMessage == true)
        {
            Util.DebugLog(m_CurrentZoneData.m_TemplateData.int_ZoneClearCondition);
        }

        // Set before any UI work, so polling stops and later portal setup shows the clear state
        // even if the result UI below is missing.
        m_CurrentZoneData.m_State = ZoneState.Clear;
        bool isTutorial = false;        // 튜토리얼 맵은 존클리어 조건이 DieMonster가 아님에도 결과창을 띄워줌.
        
        if(GameTutorialManager.ActiveSingleton() && GameTutorialManager.instance.GetCurrentTutorialMode() == GameTutorialManager.eGameTutorialMode.eGameTutorialMode_StageTutorial)
        {
            isTutorial = true;
        }
        
        bool bWin = true;
        if (m_CurrentZoneData.m_TemplateData.int_ZoneClearCondition != (int)ZONE_CLEAR_TYPE.ZONE_TYPE_KILL_MOB && 
            m_CurrentZoneData.m_TemplateData.int_ZoneClearCondition != (int)ZONE_CLEAR_TYPE.ZONE_TYPE_TIME_ATTACK)
        {
            bWin = false;
        }

        if( isTutorial )
        {
            bWin = true;
        }

        // 이동되는 Stage의 경우와 던전인데 존 클리어 조건이 몬스터를 다 잡는게 아닌 경우.							
        if (bWin == false)            
        {
            // 강제로 미니맵 열기 요청
            MiniMapMgr.instance.SetForceOpen(true);
        }
        else
        {
            // 보스가 죽으면 무적 모드로 전환	
            ObjectMgr.instance.bInvincibilityMode = true;

			// By this point invincibility mode is already on, so returning here leaves it on with
			// no result screen.
			NewGUIResultEffect resultEffect = NGUIMgr.instance.FindUIComponent("NewGUIResultEffect") as NewGUIResultEffect;
            if( resultEffect == null )
            {
                Debug.LogError( "GUIGameResult Null..." );
                return;
            }

            // Both branches start the result and the clear BGM; the tutorial one adds a 2D hit
            // sound.
            if( isTutorial )
            {
                resultEffect.StartGameResult();
                SoundMgr.instance.Play2D("Hit_DeathImpact01Re1", Vector3.zero, true, false);
                SoundMgr.instance.PlayBGM("StageClear_01");
            }
            else
            {
                resultEffect.StartGameResult();
                SoundMgr.instance.PlayBGM("StageClear_01");
            }
        }
        
    }

    /// <summary>
    /// The zone must already be in m_ZoneDataList, so StageCreate must run first. The prefab path
    /// joins the zone path, with backslashes turned into slashes, and the prefab name: a path of
    /// Maps\Town and a name of Town01 give Maps/Town/Town01.prefab. An incomplete bundle skips the
    /// instantiation but still updates the minimap.
    /// </summary>
    public void CreateZone(int zoneTID)
    {
        ZoneData zoneData = GetZoneData(zoneTID);
        if (zoneData == null)
        {
            Debug.LogError("zoneData == null");
            return;
        }

        m_PotalObject.Clear();

        Zone_BaseData templateData = Zone_BaseDataManager.instance.GetTemplateData(zoneTID);
        if (templateData == null)
        {
            Debug.LogError("pTemplateData == null : " + zoneTID);
            return;
        }
        AssetBundleManager.SDynamicAssetBundleFile file = AssetBundleManager.instance.FindAssetBundle(templateData.text_AssetBundleName);
        if (file == null)
        {
            Debug.LogError("MapManager Create Error----->" + templateData.text_AssetBundleName);
            return;
        }

        if (file.IsComplete)
        {
            string path = templateData.text_ZonePath;
            string resultPath = path.Replace('\\', '/');
            resultPath += '/';
            resultPath += templateData.text_ZonePrefabName;
            resultPath += ".prefab";

            AssetBundle assetBundle = null;

            // The bundle comes from ABHandle when present, otherwise from ABCache; if both are
            // null, nothing is loaded.
            if (file.ABHandle == null)
            {
                if (file.ABCache != null)
                {
                    assetBundle = file.ABCache.assetBundle;
                }
            }
            else
            {
                assetBundle = file.ABHandle.assetBundle;
            }

            if( assetBundle != null )
			{
                Object obj = assetBundle.Load(resultPath);
                if (obj != null)
                {
                    GameObject go = (GameObject)Instantiate(obj);
                    if (go != null)
                    {
                        go.transform.parent = this.gameObject.transform;
                        // The zone TID travels as addData[0], which OnCreateObject unboxes to find
                        // the ZoneData.
                        ArrayList arr = new ArrayList();
                        arr.Add(zoneTID);
                        OnCreateObject(go, arr);
                        obj = null;
                    }
                }
                else
                {
                    Util.DebugLog("File NotFound! ---> " + resultPath);
                }
			}
        }

        // 미니맵정보 셋팅.
        if (MiniMapMgr.instance != null)
        {
            MiniMapMgr.instance.Set(templateData.int_StageTID, zoneTID);
        }

    }

    /// <summary>
    /// Does nothing when there is no current zone or it has no created object; in that case
    /// spawners and objects are not erased either. m_CurrentZoneData stays set, and only its object
    /// reference is cleared.
    /// </summary>
    public void DestroyZone()
    {

        if (m_CurrentZoneData == null)
        {
            return;
        }

        if (m_CurrentZoneData.m_CreateObject == null)
        {
            return;
        }

        SpawnerManager.instance.DestroyAllSpawnerGroup();
        ObjectMgr.instance.EraseAllObject(false);

        // DestroyImmediate removes the object within this call rather than at the end of the
        // frame; the true argument also allows asset destruction.
        DestroyImmediate(m_CurrentZoneData.m_CreateObject, true);
        m_CurrentZoneData.m_CreateObject = null;
        m_PotalObject.Clear();

        foreach (GameObject obj in m_DropItemList)
        {
            Destroy(obj.gameObject);
        }
        m_DropItemList.Clear();
    }

    #endregion

    #region GET/SET

    /// <summary>
    /// Returns the live dictionary, so changes made by callers affect this manager.
    /// </summary>
    public Dictionary<int, ZoneData> GetZoneDataList()
    {
        return m_ZoneDataList;
    }

    /// <summary>
    /// Returns null for an unknown TID instead of throwing.
    /// </summary>
    public ZoneData GetZoneData(int zoneTID)
    {
        if (!m_ZoneDataList.ContainsKey(zoneTID))
        {
            return null;
        }

        return m_ZoneDataList[zoneTID];
    }
    
    #endregion
            
    /// <summary>
    /// Registers the portal for RunPotal, then sets it up by zone type. Town portals go to the
    /// empty TownPotalState, and dungeon portals show the clear or non-clear state. It needs a
    /// current zone.
    /// </summary>
    public void OnCreatePotalData(ObjectInfo data)
    {
        m_PotalObject.Add(data.gameObject);

        switch (m_CurrentZoneData.m_TemplateData.int_ZoneType)
        {
            case Zone_BaseData.ZoneType.Town:
                {
                    TownPotalState(data.gameObject);
                    break;
                }
            case Zone_BaseData.ZoneType.Dungeon:
                {
                    ProcessPotalState(data.gameObject);
                    break;
                }
            default:
                {
                    break;
                }
        }
        
    }

    /// <summary>
    /// Only dungeon zones run the boss trigger; other zone types ignore it.
    /// </summary>
    public void OnCreateBossZoneTrigger(ObjectInfo data)
    {
        switch (m_CurrentZoneData.m_TemplateData.int_ZoneType)
        {
            case Zone_BaseData.ZoneType.Town:
                {
                    break;
                }
            case Zone_BaseData.ZoneType.Dungeon:
                {
                    BossTriggerState(data.gameObject);
                    break;
                }
            default:
                {
                    break;
                }
        }
    }

    /// <summary>
    /// Expects a Root child holding a Clear child that carries Boss_TriggerEvent.
    /// </summary>
    public void BossTriggerState(GameObject obj)
    {
        Transform root = obj.transform.FindChild("Root");
        Transform clearObj = null;
        clearObj = root.FindChild("Clear");
       
        Boss_TriggerEvent moveEvent = clearObj.GetComponent<Boss_TriggerEvent>();
        if (moveEvent == null)
        {
            Debug.LogError("moveEvent == null");
        }
        
        moveEvent.Run();
    }

    /// <summary>
    /// Expects Root with Clear and NonClear children, and a ZoneMoveEvent on Clear. The event is
    /// stopped first, then one child is activated from the current zone state; the event runs again
    /// only if the zone is already clear.
    /// </summary>
    public void ProcessPotalState(GameObject obj)
    {
        Transform root = obj.transform.FindChild("Root");
        Transform clearObj = null;
        Transform nonClearObj = null;
        clearObj = root.FindChild("Clear");
        nonClearObj = root.FindChild("NonClear");

        if (clearObj == null || nonClearObj == null)
        {
            Debug.LogError("clearObj == null || nonClearObj == null");
        }

        ZoneMoveEvent moveEvent = clearObj.GetComponent<ZoneMoveEvent>();
        if (moveEvent == null)
        {
            Debug.LogError("moveEvent == null");
        }
        moveEvent.Stop();

        if(m_CurrentZoneData.m_State == ZoneState.Clear)
        {
            nonClearObj.gameObject.SetActiveRecursively(false);
            clearObj.gameObject.SetActiveRecursively(true);
            moveEvent.Run();
        }
        else
        {            
            nonClearObj.gameObject.SetActiveRecursively(true);
            clearObj.gameObject.SetActiveRecursively(false);
        }        
   
    }

    public void TownPotalState(GameObject obj)
    {        
    }

    /// <summary>
    /// With no portals it waits two seconds and then asks MoveNextZoneAndNoPotal to move on.
    /// Otherwise it adds the clear-arrow marker to the selected character's head info, then
    /// switches every portal to its clear state and restarts its move event.
    /// </summary>
    public void RunPotal()
    {
        // 캐릭터를 한명도 선택할 수 있도록 Potal이 없으면 화면 그림자 처리를 하기 위해 WaitTime을 가진다.
        if( m_PotalObject == null )
        {
            // Invoke finds the method by its name string, so renaming MoveNextZoneAndNoPotal
            // breaks this delay without a compile error.
            Invoke("MoveNextZoneAndNoPotal", 2.0f);
            return;
        }

        if (m_PotalObject.Count <= Define_ContentSystem.ConstDefine.ZERO)
        {
            Invoke("MoveNextZoneAndNoPotal", 2.0f);
            return;
        }

        #region 가이드 화살표 이펙트 참여
        GUICharacterHeadInfo headInfo = NGUIMgr.instance.FindUIComponent("GUICharacterHeadInfo") as GUICharacterHeadInfo;
        if (headInfo == null)
        {
            Debug.LogError("GUICharacterHeadInfo == null");
        }
        else
        {
            if (RegistrationCharacterManager.instance.m_CurSelectCharData == null)
            {
                Debug.LogError("RegistrationCharacterManager.instance.m_CurSelectCharData == null");
            }
            else
            {
                HeadInfo charInfo = headInfo.GetHeadInfo(RegistrationCharacterManager.instance.m_CurSelectCharData.id);

                if (charInfo == null)
                {
                    Debug.LogError("HeadInfo == null");
                }
                else
                {
                    charInfo.uiController.AddCurInfo(GUICharacterHeadInfo.eDRAWHEADINFO.ClearArrow);
                }
            }
        }
        #endregion


        foreach (GameObject obj in m_PotalObject)
        {
            Transform root = obj.transform.FindChild("Root");
            Transform clearObj = null;
            Transform nonClearObj = null;
            clearObj = root.FindChild("Clear");
            nonClearObj = root.FindChild("NonClear");

            if (clearObj == null || nonClearObj == null)
            {
                Debug.LogError("clearObj == null || nonClearObj == null");
            }

            ZoneMoveEvent moveEvent = clearObj.GetComponent<ZoneMoveEvent>();
            if (moveEvent == null)
            {
                Debug.LogError("moveEvent == null");
            }
            moveEvent.Stop();

            nonClearObj.gameObject.SetActiveRecursively(false);
            clearObj.gameObject.SetActiveRecursively(true);

            moveEvent.Run();
        }


    }

    //  방장만 마을의 포탈이 없는 상태로 NextZoneTID로 이동. 생성시 이벤트로 처리하지 않은 이유는 마을로 시작하는
    //  던전이 있을수 있어서.
    private void MoveNextZoneAndNoPotal()
    {
        // Only the dungeon master sends the portal event, so one party sends a single move
        // request.
        if( false == PartyMgr.instance.IsIamDungeonMaster() )
        {
            return;
        }

        if (instance.m_CurrentZoneData == null)
        {
            Debug.LogError("MapManager.instance.m_CurrentZoneData == null ");
            return;
        }
        //---------------------------------------------		
        if (MessageGenerator.instance.m_IsInputPause == true)
        {
            // 마을에서 던전으로 이동하여 새로운 ZONE을 생성하여 로드하려고 할 경우 
            // 서버에서 NPC가 생성하면 ZONE_TID가 마을에 남아 있어서 FindNPC에러가 발생함.
            // 이때 다른 ZONE으로 이동되는 것을 막기위해, 하드하게 걸어둠.	
            return;
        }
        //---------------------------------------------
        MessageGenerator.instance.OnPortalTriggerEvent(instance.m_CurrentZoneData.m_TemplateData.int_NextZoneTID);
    }
    #region CREATE/DROPITEM

    /// <summary>
    /// Accepts only objects tagged Map, and addData[0] must be a boxed int zone TID. It records the
    /// object on that zone, makes the zone current, starts any MapEffectSystem on the map, and then
    /// forces a garbage collection.
    /// </summary>
    public void OnCreateObject(GameObject obj, ArrayList addData)
    {
        if (obj == null)
        {
            return;
        }

        if (!obj.CompareTag("Map"))
        {
            Debug.LogError("obj.CompareTag = Map");
            return;
        }

        // 존재 하지 않는 정보이기 때문에.. 리턴해줘야 한다.
        ZoneData zoneData = GetZoneData((int)addData[0]);
        if (zoneData == null || zoneData.m_TemplateData == null)
        {
            Debug.LogError("zoneData.m_TemplateData == null");
            return;
        }
                
        zoneData.m_CreateObject = obj;
        m_CurrentZoneData = zoneData;
        
        MapEffectSystem mapEffect = obj.GetComponent<MapEffectSystem>();
        if (mapEffect != null)
        {
            mapEffect.Init(obj);
        }

        System.GC.Collect();
    }

    /// <summary>
    /// Copies the network position field by field into a Vector3. Only an item that was actually
    /// created is activated and tracked.
    /// </summary>
    public void CreateDropItem(TVector3 vNpcPos, TDropedItem DropedItem)
    {
        Vector3 vPos = new Vector3();
        vPos.x = vNpcPos.x;
        vPos.y = vNpcPos.y;
        vPos.z = vNpcPos.z;

        DropItemObject obj = ItemPrefabMgr.instance.CreateDropItem(vPos, DropedItem);

        if (obj != null)
        {
            obj.Create(true);
            m_DropItemList.Add(obj.gameObject);
        }

    }

    /// <summary>
    /// In tool mode any object is destroyed. Otherwise only an object tracked in m_DropItemList is
    /// removed and destroyed, and an untracked one is left alone.
    /// </summary>
    public void DelDropItem(GameObject obj)
    {
        if (obj == null)
        {
            return;
        }

        if (ClientGameDefine.instance.UseToolMode == true)
        {
            Destroy(obj);
            return;
        }

        if (m_DropItemList != null && m_DropItemList.Contains(obj))
        {
            m_DropItemList.Remove(obj);
            Destroy(obj);
        }
        
    }

    /// <summary>
    /// Linear search by object ID that stops and returns null as soon as it meets an entry without
    /// DropItemObject, even if a later entry would match.
    /// </summary>
    public GameObject GetDropItem(int nObjectID)
    {
        foreach (GameObject obj in m_DropItemList)
        {
            DropItemObject drop = obj.GetComponent(typeof(DropItemObject)) as DropItemObject;
            if (drop == null)
            {
                Debug.LogError("DropItemObject == null");
                return null;
            }

            if (drop.dropItem.m_nObjectID == nObjectID)
            {
                return obj;
            }
        }

        return null;
    }
    #endregion

}
