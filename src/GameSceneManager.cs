/*
 * Drives a zone change as a per-frame state machine. StartLoadingScene records the target scenes
 * and sets the StartLoading state. Each Update then runs the branch for CurrentStateMode, which
 * either does its work and moves on or polls another manager until that manager reports its loads
 * done. Along the way the class binds the target zone template, picks the player characters to
 * prepare, and releases the previous zone's data. It queues world, character, NPC, effect, sound
 * and UI bundles, builds the zone, unloads unused textures and finally asks the server to move
 * into it. The world info, the PC and NPC lists and several flags carry results from one state to
 * the next, so SetLoadWorldID and AddNPC must be called before the states that read them run.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// A MonoBehaviour singleton whose state machine advances only in its own Update, so this object
/// has to stay alive across the scene switch that StartLoadingScene can trigger.
/// </summary>
public class GameSceneManager : MonoBehaviour
{
    public enum eEffectLoadType
    {
        eEffectLoadType_None = 0,
        eEffectLoadType_Town,
    };

    /// <summary>
    /// Chooses how LoadCharacterBaseData fills LoadPCList: All adds every character template, Party
    /// adds only templates whose job matches a party member, and None adds nothing.
    /// </summary>
    public enum eLoadCharacterType
    {
        eLoadCharacterType_None = 0,
        eLoadCharacterType_Party,
        eLoadCharacterType_All,
    };

    /// <summary>
    /// Coarse phase of the game. It starts at IntroSection; in this class it is set to
    /// DataLoadingSection when a load starts and to MainGameSection when CompleteLoadData hands
    /// over to StartScene.
    /// </summary>
    public enum eGameStatusSection
    {
        eGameStatusSection_NoneSection = 0,
        eGameStatusSection_IntroSection,        // <--- Developer Logo Play_Intro Section
        eGameStatusSection_PatchProcessSection, // <--- Patch Check Section
        eGameStatusSection_LoginSection,        // <--- Login And Version Check Section
        eGameStatusSection_CharacterSelectSection, // <--- Character Select Section
        eGameStatusSection_DataLoadingSection,  // <--- Loading Data Section
        eGameStatusSection_MainGameSection,     // <--- Game Section
    };

    /// <summary>
    /// Steps of one zone load. Update runs them in an order that differs from the declaration
    /// order: StartLoading, PreprocessLoading, RegisterWorld, LoadWorld, RegisterPC, LoadCharacter,
    /// RegisterNPC, LoadNPC, LoadEffect, RegisterSound, LoadingAssetBundle, CompleteLoadData,
    /// StartScene, LoadUI, CleanMemory, ResetManager, then back to None.
    /// </summary>
    public enum eGameSceneMgrState
    {
        eGameSceneMgrState_None = 0,

        eGameSceneMgrState_StartLoading,        // 시작 조건 확인
        eGameSceneMgrState_PreprocessLoading,   // 로딩 하기전 상태 확인 (전 상태에서 삭제할게있으면 삭제하고 가져갈 리소스 설정)            

        eGameSceneMgrState_LoadingAssetBundle,  // DynamicAssetBundile 데이터 로딩 할 목록을 Manager 에 추가
        eGameSceneMgrState_RegisterWorld,       // 로딩 할 목록 중 World 데이터
        eGameSceneMgrState_RegisterPC,          // 로딩 할 목록 중 PlayerCharacter 데이터
        eGameSceneMgrState_RegisterNPC,         // 로딩 할 목록 중 NPC 캐릭터 데이터
        eGameSceneMgrState_RegisterSound,       // 로딩 할 목록 중 Sound Bundle 데이터

        eGameSceneMgrState_LoadWorld,           // 로딩 할 AssetBundile 목록을 Manager 에 추가,  추가 된 데이터 존재 체크
        eGameSceneMgrState_LoadCharacter,       // 로딩 할 PlayerCharacter 목록 추가
        eGameSceneMgrState_LoadNPC,             // 로딩 할 NPC 캐릭터 목록 추가
        eGameSceneMgrState_LoadEffect,          // 로딩 할 Effect 목록 추가
        /// <summary>
        /// Steps through the town or non-town UI panel chain one panel at a time, driven by
        /// CurLoadUIState.
        /// </summary>
        eGameSceneMgrState_LoadUI,

        eGameSceneMgrState_CompleteLoadData,    // 로딩 완료됨, 장면넘김(Zonse 를 초기화시킴)

        eGameSceneMgrState_StartScene,          // 로딩 이후 후처리 작업들
        eGameSceneMgrState_CleanMemory,         // 게임 진행 중에 메모리 최적화를 위해 사용 안하는 Resources Clean Up
        /// <summary>
        /// Waits for the asset unload coroutine to set IsChangeScene, then asks the server to move
        /// into the loaded zone and returns to None.
        /// </summary>
        eGameSceneMgrState_ResetManager,        
    };
    
    //  Instance 부분
    static GameSceneManager s_instance = null; 
    /// <summary>
    /// Lazily finds the scene's GameSceneManager and caches it. If none exists, it logs an error
    /// and creates a container object with the component. AddComponent runs Awake before s_instance
    /// is assigned, so a newly created instance also passes through DontDestroyOnLoad.
    /// </summary>
    public static GameSceneManager instance   
    {                                         
        get {                                 
            if (s_instance == null) {        
                s_instance = FindObjectOfType(typeof(GameSceneManager)) as GameSceneManager;    
                if (s_instance == null)       
                {                                                               
                    Debug.LogError("GameSceneManager");                                          
                    s_instance = new GameObject("GameSceneManagerContainer").    
                                         AddComponent(typeof(GameSceneManager)) as GameSceneManager;   
                }                                                                
            }                                                                   
            return s_instance;                 
        }                                     
    }

    public GameSceneManager.eGameStatusSection GetGameStatusSection()
    {
        return m_CurrentGameStatusSection;
    }

    /// <summary>
    /// Within this class, the section is set only in StartLoadingScene and when the
    /// CompleteLoadData step moves to StartScene.
    /// </summary>
    public void SetGameStatusSection(GameSceneManager.eGameStatusSection Section)
    {
        m_CurrentGameStatusSection = Section;
    }

    /// <summary>
    /// Runs near the end of StartScene. It empties both character lists and resets the world info,
    /// so afterwards GetLoadWorldID returns -1 and TemplateData is null. StartScene copies the
    /// world ID into nLoadWorldID first because ResetManager still needs it.
    /// </summary>
    private void ReleaseNeedNotData()
    {   
        LoadPCList.Clear();
        LoadNPCList.Clear();
        pWorldLoadInfo.Init();
    }

    /// <summary>
    /// Character template IDs to prepare for this load, each at most once. LoadCharacterBaseData
    /// fills it; RegisterPCAssetBundle, the LoadCharacter state and LoadEffect read it.
    /// </summary>
    private List<int> LoadPCList = new List<int>();
    /// <summary>
    /// NPCs of the zone being loaded. They are read when NPC animation clips are requested, when
    /// NPCs are spawned and when NPC skill effects are collected, and the list is cleared in the
    /// LoadEffect state.
    /// </summary>
    private List<TNpcDataEx> LoadNPCList = new List<TNpcDataEx>();

    /// <summary>
    /// Adds an NPC only if List.Contains, which compares with the type's Equals, does not already
    /// find it.
    /// </summary>
    public void AddNPC(TNpcDataEx Data)
    {
        if(!LoadNPCList.Contains(Data))
        {
            LoadNPCList.Add(Data);
        }
    }

    /// <summary>
    /// Adds a character template ID once; for example, adding 7, 7 and 9 leaves the list as 7, 9.
    /// </summary>
    public void AddPlayer(int ID)
    {
        if( !LoadPCList.Contains(ID) )
        {
            LoadPCList.Add(ID);
        }
    }

    /// <summary>
    /// Per-load record of the target world: its ID, the zone template BindingWorldTemplate binds to
    /// it, and whether the zone's BGM matches the one already playing.
    /// </summary>
    private class SWorldLoadInfo
    {
        /// <summary>
        /// -1 means no world is set; BindingWorldTemplate and RegisterWorldAssetBundle then skip
        /// their work.
        /// </summary>
        public int nWorld_ID = -1;
		public Zone_BaseData TemplateData = null;
        /// <summary>
        /// Set in RegisterWorldAssetBundle when the current BGM name equals the zone's sound name.
        /// In that case RegisterWorldAssetBundle pauses instead of stopping the BGM, and StartScene
        /// does not call PlayBGM.
        /// </summary>
        public bool bSamePrevBGM = false;

        public SWorldLoadInfo()
        {
        }

        /// <summary>
        /// Returns the record to its empty state; SetLoadWorldID and ReleaseNeedNotData both call
        /// it.
        /// </summary>
        public void Init()
        {
            nWorld_ID = -1;     // Start Number
            TemplateData = null;
            bSamePrevBGM = false;
        }
    }

    /// <summary>
    /// Shared by all the states of one load; only its fields change, through SetLoadWorldID,
    /// BindingWorldTemplate, RegisterWorldAssetBundle and ReleaseNeedNotData.
    /// </summary>
    private SWorldLoadInfo pWorldLoadInfo = new SWorldLoadInfo();

    /// <summary>
    /// Resets the world info before storing the ID, so a template or BGM flag from an earlier load
    /// cannot carry over into the next one.
    /// </summary>
    public void SetLoadWorldID(int ID)
    {
        pWorldLoadInfo.Init();
        pWorldLoadInfo.nWorld_ID = ID;
    }

    private int GetLoadWorldID()
    {
        return pWorldLoadInfo.nWorld_ID;
    }

    /// <summary>
    /// Every state change in this class goes through here, so the optional debug log records each
    /// transition.
    /// </summary>
    void SetCurrentStateMode( GameSceneManager.eGameSceneMgrState ModGameSceneMgrState )
    {
        CurrentStateMode = ModGameSceneMgrState;
        if(OutputDebugString)
        {
            Util.DebugLog("GameSceneManager-->Current State  " + CurrentStateMode.ToString() );
        }
    }

    public GameSceneManager.eGameSceneMgrState GetCurrentStateMode()
    {
        return CurrentStateMode;
    }

    /// <summary>
    /// Inspector switch for the transition log and some timing logs; many timing logs below print
    /// regardless of it.
    /// </summary>
    public bool OutputDebugString = false;

    /// <summary>
    /// Marks this object to survive scene loads when no instance has been cached yet, so Update
    /// keeps stepping the load after StartLoadingScene changes scenes.
    /// </summary>
    public void Awake()
    {
        if (null == s_instance )
        {
            DontDestroyOnLoad(this);
        }
    }

    /// <summary>
    /// Starts in the intro section; only StartLoadingScene and the CompleteLoadData step change it
    /// in this class.
    /// </summary>
    private GameSceneManager.eGameStatusSection m_CurrentGameStatusSection = GameSceneManager.eGameStatusSection.eGameStatusSection_IntroSection;
    /// <summary>
    /// None means idle: no branch of Update's state chain matches until StartLoadingScene sets
    /// StartLoading.
    /// </summary>
    private GameSceneManager.eGameSceneMgrState CurrentStateMode = GameSceneManager.eGameSceneMgrState.eGameSceneMgrState_None;
    /// <summary>
    /// Makes the CompleteLoadData work run only once per load. ComeBackScene sets it, and it is
    /// cleared when the state moves to StartScene.
    /// </summary>
    private bool IsStartComeBackFunc = false;

    /// <summary>
    /// Scene names recorded by StartLoadingScene; the come-back scene is loaded there if it is not
    /// already active.
    /// </summary>
    public string LoadDataSceneName = "LoadDataScene";
    public string ComeBackSceneName = "testBundle";

    /// <summary>
    /// Hand-off flag between steps. ComeBackScene(false) sets it, as does OnLevelWasLoaded for one
    /// scene, StartScene on platforms without the unload, and UnloadUnusedAssetData when it
    /// finishes. CompleteLoadData, LoadUI and ResetManager wait for it.
    /// </summary>
    private bool IsChangeScene = false;
    /// <summary>
    /// World ID that StartScene saves before the world info is reset, so ResetManager can still
    /// send it to the server; it is set back to 0 afterwards.
    /// </summary>
    private int nLoadWorldID = 0;

    private bool bIsLoadNPC = false;                // NPC Load 중복 방지
    /// <summary>
    /// Current step of the LoadUI chain. None means the chain has not begun and End means every
    /// panel is loaded; CleanMemory resets it to None for the next load.
    /// </summary>
    private GUIMgr.eLoadUIType CurLoadUIState = GUIMgr.eLoadUIType.eLoadUIType_None;
    /// <summary>
    /// True while the panel in CurLoadUIState has been requested but not yet found loaded; it is
    /// passed by ref to the two UI step helpers.
    /// </summary>
    private bool bActiveUILoading = false;
	private bool bIsWaitEffectLoading = false;		// Effect Loading 다린다.
    /// <summary>
    /// When both this and OutputDebugString are on, OnLevelWasLoaded logs the Time.time elapsed
    /// since m_SceneChangeTime and then clears both statics.
    /// </summary>
    public static bool m_SceneChange = false;
    public static float m_SceneChangeTime = 0;

    /// <summary>
    /// Inspector trigger: when set, the next Update writes a CSV of all loaded textures and
    /// materials and clears the flag again.
    /// </summary>
    public bool bDebugDumpTexture = false;

    // Graphics Init Debugging Log --------------------------
	public bool bIsChangeReleaseData = false;

	/// <summary>
	/// Zone type of the previous load. BindingWorldTemplate compares it with the next zone's type
	/// to choose which characters to prepare.
	/// </summary>
	public Zone_BaseData.ZoneType LastMoveWorldType = Zone_BaseData.ZoneType.Town;

    /// <summary>
    /// Timing log state. Each checkpoint sets m_CurrentTimeLog to now minus m_StartTimeLog, moves
    /// m_StartTimeLog to now, and adds the step to m_TotalTimeLog. For example, a start of 10.00
    /// and a checkpoint at 10.25 give a step of 0.25, and the next step is measured from 10.25.
    /// </summary>
    private float m_StartTimeLog = 0.0f;
    private float m_CurrentTimeLog = 0.0f;
    private float m_TotalTimeLog = 0.0f;
    // ------------------------------------------------------

    public void StartLoadingScene(string LoadSceneName, string ComeBackName)
    {
        // Entry point of a load. It resets the timers when logging, records both scene names,
        // switches to the come-back scene if it is not already loaded, and sets StartLoading so
        // the next Update begins the chain. The world ID must be set through SetLoadWorldID before
        // PreprocessLoading reads it.
        if (OutputDebugString)
        {
            m_StartTimeLog = Time.realtimeSinceStartup;
            m_CurrentTimeLog = 0.0f;
            m_TotalTimeLog = 0.0f;
        }

        LoadDataSceneName = LoadSceneName;
        ComeBackSceneName = ComeBackName;

        // CompareTo returns 0 for equal names, so the level is loaded only when it differs from
        // the current one.
        if (Application.loadedLevelName.CompareTo(ComeBackName) != 0)
        {
            Application.LoadLevel(ComeBackName);
        }

        SetGameStatusSection(GameSceneManager.eGameStatusSection.eGameStatusSection_DataLoadingSection);
        SetCurrentStateMode(GameSceneManager.eGameSceneMgrState.eGameSceneMgrState_StartLoading);

        if (OutputDebugString)
        {
            m_CurrentTimeLog = Time.realtimeSinceStartup - m_StartTimeLog;
            m_StartTimeLog = Time.realtimeSinceStartup;
            m_TotalTimeLog += m_CurrentTimeLog;
            Util.DebugLog("GameSceneMgr " + "End Function Call StartLoadingScene " + " (Time is " + m_CurrentTimeLog.ToString() + ")");
        }
    }

    /// <summary>
    /// Marks the come-back step as started. With false it also sets IsChangeScene at once, so the
    /// CompleteLoadData branch moves to StartScene in the same Update; with true it leaves
    /// IsChangeScene for another step to set.
    /// </summary>
    private void ComeBackScene(bool bIsUnloadUnusedAsset)
    {
        if (OutputDebugString)
        {
            Util.DebugLog("Change Loading Scene Name :" + ComeBackSceneName);
        }

        if (bIsUnloadUnusedAsset == false)
        {
            IsChangeScene = true;
        }

        IsStartComeBackFunc = true;
    }

    /// <summary>
    /// Unity calls this after a level finishes loading. Apart from the debug timing, loading the
    /// scene named ShowCase2 sets IsChangeScene, which the next waiting step then consumes.
    /// </summary>
    private void OnLevelWasLoaded(int level)
    {
        if (OutputDebugString)
        {
            Util.DebugLog("Current Level Is " + Application.loadedLevelName + " ----- " + level.ToString());

            if (m_SceneChange)
            {
                float fChangeTime = Time.time - m_SceneChangeTime;
                Util.DebugLog("Scene Change Time: " + fChangeTime);
                m_SceneChangeTime = 0.0f;
                m_SceneChange = false;
            }
        }

        if (Application.loadedLevelName.CompareTo("ShowCase2") == 0)
        {
            IsChangeScene = true;
        }
    }

    /// <summary>
    /// Frees what the previous zone held, logging a timing after each step. The effect, BGM and
    /// Gotya references are cleared every time; the rest runs only when bIsChangeReleaseData is
    /// false. It runs after BindingWorldTemplate, so TemplateData already describes the next zone.
    /// </summary>
    private void ReleasePrevData()
    {
        EffectProcessManager.instance.ReleaseData();
        m_CurrentTimeLog = Time.realtimeSinceStartup - m_StartTimeLog;
        m_StartTimeLog = Time.realtimeSinceStartup;
        m_TotalTimeLog += m_CurrentTimeLog;
        Util.DebugLog("GameSceneMgr " + "EffectProcessManager.instance.ReleaseData" + " (Time is " + m_CurrentTimeLog.ToString() + ")");

        AssetBundleManager.instance.InitBGM();
        m_CurrentTimeLog = Time.realtimeSinceStartup - m_StartTimeLog;
        m_StartTimeLog = Time.realtimeSinceStartup;
        m_TotalTimeLog += m_CurrentTimeLog;
        Util.DebugLog("GameSceneMgr " + "AssetBundleManager.instance.InitBGM" + " (Time is " + m_CurrentTimeLog.ToString() + ")");

        // These references are filled again by the town UI chain once its Gotya window step
        // finishes.
        GotyaProcessManager.instance.pGotyaWindowPrefab = null;
        GotyaProcessManager.instance.pGotyaWindowPrefabScript = null;

        if (bIsChangeReleaseData == false)
        {
            GameItemResourceManager.instance.DestroyResourceDataFromType(GameItemResource.eResourceDeleteMode.eResourceDeleteMode_ChangeWorld);
            m_CurrentTimeLog = Time.realtimeSinceStartup - m_StartTimeLog;
            m_StartTimeLog = Time.realtimeSinceStartup;
            m_TotalTimeLog += m_CurrentTimeLog;
            Util.DebugLog("GameSceneMgr " + "DestroyResourceDataFromType" + " (Time is " + m_CurrentTimeLog.ToString() + ")");

            ObjectMgr.instance.ClearCharacterAnimationClip();
            m_CurrentTimeLog = Time.realtimeSinceStartup - m_StartTimeLog;
            m_StartTimeLog = Time.realtimeSinceStartup;
            m_TotalTimeLog += m_CurrentTimeLog;
            Util.DebugLog("GameSceneMgr " + "ClearCharacterAnimationClip" + " (Time is " + m_CurrentTimeLog.ToString() + ")");

            GameItemResourceManager.instance.ReleaseAnimationClip();
            m_CurrentTimeLog = Time.realtimeSinceStartup - m_StartTimeLog;
            m_StartTimeLog = Time.realtimeSinceStartup;
            m_TotalTimeLog += m_CurrentTimeLog;
            Util.DebugLog("GameSceneMgr " + "ReleaseAnimationClip" + " (Time is " + m_CurrentTimeLog.ToString() + ")");

            // 선택된 캐릭터의 번들은 남겨두고 나머지는 해제 대상으로 설정
            AssetBundleManager.SDynamicAssetBundleFile pBerserkerBundle = AssetBundleManager.instance.FindAssetBundle("Berserker");
            AssetBundleManager.SDynamicAssetBundleFile pSteamShooterBundle = AssetBundleManager.instance.FindAssetBundle("SteamShooter");
            AssetBundleManager.SDynamicAssetBundleFile pBattleSisterBundle = AssetBundleManager.instance.FindAssetBundle("BattleSister");

            // For job ID 1 only Berserker stays Static, for 4 only SteamShooter, and for 5 only
            // BattleSister; the other two become Dynamic before ReleaseAllList. Any other job ID
            // leaves all three load types unchanged, and a bundle that is not found is skipped.
            if (RegistrationCharacterManager.instance.m_CurSelectCharData.GetJobID() == 1)
            {
                if (pBerserkerBundle != null) pBerserkerBundle.ABLoadType = AssetBundleManager.eABLoadType.eABLoadType_Static;
                if (pSteamShooterBundle != null) pSteamShooterBundle.ABLoadType = AssetBundleManager.eABLoadType.eABLoadType_Dynamic;
                if (pBattleSisterBundle != null) pBattleSisterBundle.ABLoadType = AssetBundleManager.eABLoadType.eABLoadType_Dynamic;
            }
            else if (RegistrationCharacterManager.instance.m_CurSelectCharData.GetJobID() == 4)
            {
                if (pBerserkerBundle != null) pBerserkerBundle.ABLoadType = AssetBundleManager.eABLoadType.eABLoadType_Dynamic;
                if (pSteamShooterBundle != null) pSteamShooterBundle.ABLoadType = AssetBundleManager.eABLoadType.eABLoadType_Static;
                if (pBattleSisterBundle != null) pBattleSisterBundle.ABLoadType = AssetBundleManager.eABLoadType.eABLoadType_Dynamic;
            }
            else if (RegistrationCharacterManager.instance.m_CurSelectCharData.GetJobID() == 5)
            {
                if (pBerserkerBundle != null) pBerserkerBundle.ABLoadType = AssetBundleManager.eABLoadType.eABLoadType_Dynamic;
                if (pSteamShooterBundle != null) pSteamShooterBundle.ABLoadType = AssetBundleManager.eABLoadType.eABLoadType_Dynamic;
                if (pBattleSisterBundle != null) pBattleSisterBundle.ABLoadType = AssetBundleManager.eABLoadType.eABLoadType_Static;
            }

            AssetBundleManager.instance.ReleaseAllList(false, false);
            m_CurrentTimeLog = Time.realtimeSinceStartup - m_StartTimeLog;
            m_StartTimeLog = Time.realtimeSinceStartup;
            m_TotalTimeLog += m_CurrentTimeLog;
            Util.DebugLog("GameSceneMgr " + "ReleaseAllList" + " (Time is " + m_CurrentTimeLog.ToString() + ")");

            if (pWorldLoadInfo != null)
            {
                // A town target clears the effect prefab data; any other zone type calls
                // ExchangeEffectPrefabList instead.
                if (pWorldLoadInfo.TemplateData.int_ZoneType == Zone_BaseData.ZoneType.Town)
                {
                    GameItemResourceManager.instance.ClearEffectPrefabData();
                }
                else
                {
                    GameItemResourceManager.instance.ExchangeEffectPrefabList();
                }
            }
            else
            {
                GameItemResourceManager.instance.ClearEffectPrefabData();
            }

            m_CurrentTimeLog = Time.realtimeSinceStartup - m_StartTimeLog;
            m_StartTimeLog = Time.realtimeSinceStartup;
            m_TotalTimeLog += m_CurrentTimeLog;
            Util.DebugLog("GameSceneMgr " + "ClearEffectPrefabData" + " (Time is " + m_CurrentTimeLog.ToString() + ")");
        }
    }

    /// <summary>
    /// Fills LoadPCList from the character templates. With All, every template's character ID is
    /// added. With Party, each party member's job ID selects the first template with that job. For
    /// example, two members with job ID 4 add one ID, because AddPlayer skips the repeat. A null
    /// member list adds nothing.
    /// </summary>
    private void LoadCharacterBaseData(GameSceneManager.eLoadCharacterType Type)
    {
        if (Type == GameSceneManager.eLoadCharacterType.eLoadCharacterType_All)
        {
            Dictionary<int, CharacterBaseTemplateData> TemplateContainer = CharacterBaseTemplateManager.instance.GetTemplateContainer();
            // Adds every character template, whatever the party holds.
            foreach (KeyValuePair<int, CharacterBaseTemplateData> Pair in TemplateContainer)
            {
                AddPlayer(Pair.Value.int_CharTID);
            }
        }
        else if (Type == GameSceneManager.eLoadCharacterType.eLoadCharacterType_Party)
        {
            Dictionary<int, CharacterBaseTemplateData> TemplateContainer = CharacterBaseTemplateManager.instance.GetTemplateContainer();
            List<TCharacterElement> MemberList = PartyMgr.instance.GetRoomMemberInfoList();
            if (MemberList != null)
            {
                foreach (TCharacterElement Member in MemberList)
                {
                    // The first matching template in the dictionary's enumeration order is used;
                    // the break stops the search for that member.
                    foreach (KeyValuePair<int, CharacterBaseTemplateData> Pair in TemplateContainer)
                    {
                        if (Member.m_cJobID == Pair.Value.int_JobID)
                        {
                            AddPlayer(Pair.Value.int_CharTID);
                            break;
                        }
                    }
                }
            }
        }
    }

    private void Load_Zone_Spawner()
    {
        Zone_BaseDataManager.instance.GetTemplateData(GetLoadWorldID());
    }

    /// <summary>
    /// Binds the target world's zone template and chooses the characters to prepare from the
    /// previous and next zone types. Town to town, dungeon to town and any other pair load all
    /// templates; dungeon to dungeon and town to dungeon load only the party's jobs. Leaving a
    /// dungeon for a town also clears the animation select list and skill link effects. For ID -1
    /// or an unknown ID nothing happens, and TemplateData stays null.
    /// </summary>
    private void BindingWorldTemplate()
    {
        int nWorldID = GetLoadWorldID();
        if (nWorldID != -1)
        {
            Zone_BaseData ZoneData = Zone_BaseDataManager.instance.GetTemplateData(nWorldID);
            if (ZoneData != null)
            {
                pWorldLoadInfo.TemplateData = ZoneData;

                Zone_BaseData.ZoneType NextZoneType = pWorldLoadInfo.TemplateData.int_ZoneType;

                if (LastMoveWorldType == Zone_BaseData.ZoneType.Town && NextZoneType == Zone_BaseData.ZoneType.Town)
                {
                    bIsChangeReleaseData = false;
                    LoadCharacterBaseData(GameSceneManager.eLoadCharacterType.eLoadCharacterType_All);
                }
                else if (LastMoveWorldType == Zone_BaseData.ZoneType.Dungeon && NextZoneType == Zone_BaseData.ZoneType.Dungeon)
                {
                    bIsChangeReleaseData = false;
                    LoadCharacterBaseData(GameSceneManager.eLoadCharacterType.eLoadCharacterType_Party);
                }
                else if (LastMoveWorldType == Zone_BaseData.ZoneType.Town && NextZoneType == Zone_BaseData.ZoneType.Dungeon)
                {
                    bIsChangeReleaseData = false;
                    LoadCharacterBaseData(GameSceneManager.eLoadCharacterType.eLoadCharacterType_Party);
                }
                else if (LastMoveWorldType == Zone_BaseData.ZoneType.Dungeon && NextZoneType == Zone_BaseData.ZoneType.Town)
                {
                    bIsChangeReleaseData = false;
                    LoadCharacterBaseData(GameSceneManager.eLoadCharacterType.eLoadCharacterType_All);
                    GameItemResourceManager.instance.ClearAnimationSelectLoadList();
                    GameItemResourceManager.instance.ClearCharSkillLinkEffectList();
                }
                else
                {
                    LoadCharacterBaseData(GameSceneManager.eLoadCharacterType.eLoadCharacterType_All);
                    bIsChangeReleaseData = false;
                }

                // Updated only after the choice above, so the next load compares against this
                // zone.
                LastMoveWorldType = pWorldLoadInfo.TemplateData.int_ZoneType;

                // LoadEffect uses the lobby effect and sound lists only when the target is a town.
                bLoadLobbyEffect = false;
                if (pWorldLoadInfo.TemplateData.int_ZoneType == Zone_BaseData.ZoneType.Town)
                {
                    bLoadLobbyEffect = true;
                }
            }
        }
    }

    /// <summary>
    /// If the effect manager cannot reuse a prefab under this effect name, an asset bundle load is
    /// queued with the bundle name, effect name and path; the LoadEffect state waits until
    /// GameItemResourceManager's load list is empty.
    /// </summary>
    private void LoadEffectFromTemplate(Effect_BaseData TemplateData)
    {
        if (!EffectPrefabMgr.instance.ExchangePrefabData(TemplateData.text_EffectName))
        {
            GameItemResourceManager.CEffectABLoadData LoadData = new GameItemResourceManager.CEffectABLoadData();
            LoadData.AssetBundleName = TemplateData.text_BundleName;
            LoadData.EffectName = TemplateData.text_EffectName;
            LoadData.LoadPath = TemplateData.text_BundlePathName;
            GameItemResourceManager.instance.AddLoadEffectList(LoadData);
        }
    }
	
	//변경된 로딩 방식에 의해 Effect 데이터도 UI로딩과 완전히 분리한다.
	// 변경된 로딩 방식이란 : [Request 리소스 태우기]-->[Load 리소스]-->[읽어들이기]-->[Create]
	private void LoadEffect()
	{
        // Gathers every effect the zone needs into EffectLoadList, keyed by effect ID so each
        // effect is queued once, and passes sound IDs straight to SoundMgr. Town loads use split
        // lists 0 and 5; other zones use 1 and 5 plus one list per prepared character. NPC skills,
        // their hit records and bullet chains add more IDs, and the final loop resolves and queues
        // each effect.
        Dictionary<int, LoadEffectAndSound> EffectLoadList = new Dictionary<int, LoadEffectAndSound>();
        Dictionary<int, Effect_BaseData> pLoadList = null;


        // BindingWorldTemplate sets bLoadLobbyEffect from the target zone type.
        if (bLoadLobbyEffect)
        {
            // Line Effect
            pLoadList = Effect_BaseDataManager.instance.GetSplitTemplateList(0);
            if (pLoadList != null)
            {
                foreach (KeyValuePair<int, Effect_BaseData> Pair in pLoadList)
                {
                    if (EffectLoadList.ContainsKey(Pair.Key) == false)
                    {
                        LoadEffectAndSound EffectLoad = new LoadEffectAndSound();
                        EffectLoad.nID = Pair.Key;
                        EffectLoad.pEffect_BaseData = Pair.Value;
                        EffectLoadList.Add(EffectLoad.nID, EffectLoad);
                    }
                }
            }

            // Other Effect Data add        
            pLoadList = Effect_BaseDataManager.instance.GetSplitTemplateList(5);
            if (pLoadList != null)
            {
                foreach (KeyValuePair<int, Effect_BaseData> Pair in pLoadList)
                {
                    if (EffectLoadList.ContainsKey(Pair.Key) == false)
                    {
                        LoadEffectAndSound EffectLoad = new LoadEffectAndSound();
                        EffectLoad.nID = Pair.Key;
                        EffectLoad.pEffect_BaseData = Pair.Value;
                        EffectLoadList.Add(EffectLoad.nID, EffectLoad);
                    }
                }
            }

            // Sound Load
            Dictionary<int, Sound_BaseData> pSoundList = Sound_BaseDataManager.instance.GetSplitTemplateList(0);
            if (pSoundList != null)
            {
                foreach (KeyValuePair<int, Sound_BaseData> Pair in pSoundList)
                {
                    // Sound IDs go directly to SoundMgr; only effects pass through EffectLoadList
                    // here.
                    SoundMgr.instance.AddLoadSoundID(Pair.Value.int_SoundTID);
                }
            }

            pSoundList = Sound_BaseDataManager.instance.GetSplitTemplateList(5);
            if (pSoundList != null)
            {
                foreach (KeyValuePair<int, Sound_BaseData> Pair in pSoundList)
                {
                    SoundMgr.instance.AddLoadSoundID(Pair.Value.int_SoundTID);
                }
            }
        }
        else
        {
            // Line Effect
            pLoadList = Effect_BaseDataManager.instance.GetSplitTemplateList(1);
            if (pLoadList != null)
            {
                foreach (KeyValuePair<int, Effect_BaseData> Pair in pLoadList)
                {
                    if (EffectLoadList.ContainsKey(Pair.Key) == false)
                    {
                        LoadEffectAndSound EffectLoad = new LoadEffectAndSound();
                        EffectLoad.nID = Pair.Key;
                        EffectLoad.pEffect_BaseData = Pair.Value;
                        EffectLoadList.Add(EffectLoad.nID, EffectLoad);
                    }
                }
            }

            // Other Effect Data add
            pLoadList = Effect_BaseDataManager.instance.GetSplitTemplateList(5);
            if( pLoadList != null )
            {
                foreach (KeyValuePair<int, Effect_BaseData> Pair in pLoadList)
                {
                    if( EffectLoadList.ContainsKey(Pair.Key) == false )
                    {
                        LoadEffectAndSound EffectLoad = new LoadEffectAndSound();
                        EffectLoad.nID = Pair.Key;
                        EffectLoad.pEffect_BaseData = Pair.Value;
                        EffectLoadList.Add(EffectLoad.nID, EffectLoad);
                    }
                }
            }

            // PC Effect Data add
            foreach (int PlayCharTID in LoadPCList)
            {
                CharacterBaseTemplateData Temp = CharacterBaseTemplateManager.instance.GetTemplateData(PlayCharTID);
                // The job ID selects the split list: 1 gives 2, 4 gives 3 and 5 gives 4, while a
                // missing template or any other job keeps -2. For example, a character template
                // with job ID 4 queues the effects of split list 3.
                int ClassType = -2;
                if (Temp != null)
                {
                    if (Temp.int_JobID == 1)
                    {
                        ClassType = 2;
                    }
                    else if (Temp.int_JobID == 4)
                    {
                        ClassType = 3;
                    }
                    else if (Temp.int_JobID == 5)
                    {
                        ClassType = 4;
                    }
                    else
                    {
                        ClassType = -2;
                    }
                }

                pLoadList = Effect_BaseDataManager.instance.GetSplitTemplateList(ClassType);
                if (pLoadList != null)
                {
                    foreach (KeyValuePair<int, Effect_BaseData> Pair in pLoadList)
                    {
                        if (EffectLoadList.ContainsKey(Pair.Key) == false)
                        {
                            LoadEffectAndSound EffectLoad = new LoadEffectAndSound();
                            EffectLoad.nID = Pair.Key;
                            EffectLoad.pEffect_BaseData = Pair.Value;
                            EffectLoadList.Add(EffectLoad.nID, EffectLoad);
                        }
                    }
                }
            }

            Dictionary<int, Sound_BaseData> pSoundList = Sound_BaseDataManager.instance.GetSplitTemplateList(1);
            if (pSoundList != null)
            {
                foreach (KeyValuePair<int, Sound_BaseData> Pair in pSoundList)
                {
                    SoundMgr.instance.AddLoadSoundID(Pair.Value.int_SoundTID);
                }
            }

            pSoundList = Sound_BaseDataManager.instance.GetSplitTemplateList(5);
            if (pSoundList != null)
            {
                foreach (KeyValuePair<int, Sound_BaseData> Pair in pSoundList)
                {
                    SoundMgr.instance.AddLoadSoundID(Pair.Value.int_SoundTID);
                }
            }

            // PC Sound Data add
            foreach (int PlayCharTID in LoadPCList)
            {
                CharacterBaseTemplateData Temp = CharacterBaseTemplateManager.instance.GetTemplateData(PlayCharTID);
                // Same job-to-list mapping as the effect loop above, used here for sounds.
                int ClassType = -2;
                if (Temp != null)
                {
                    if (Temp.int_JobID == 1)
                    {
                        ClassType = 2;
                    }
                    else if (Temp.int_JobID == 4)
                    {
                        ClassType = 3;
                    }
                    else if (Temp.int_JobID == 5)
                    {
                        ClassType = 4;
                    }
                    else
                    {
                        ClassType = -2;
                    }
                }

                pSoundList = Sound_BaseDataManager.instance.GetSplitTemplateList(ClassType);
                if (pSoundList != null)
                {
                    foreach (KeyValuePair<int, Sound_BaseData> Pair in pSoundList)
                    {
                        SoundMgr.instance.AddLoadSoundID(Pair.Value.int_SoundTID);
                    }
                }

            }
        }

        // Called once per load for both zone types, before NPC skill effects are gathered.
        GameItemResourceManager.instance.AddCharSkillLinkEffect();

        // Skill Effect Data Pre check
        foreach (TNpcDataEx pNpcData in LoadNPCList)
        {
            // The NPC's template ID is passed as the job ID to look up its skills; a null or empty
            // result adds nothing.
            List<Character_SkillData> DataFromJobID = Character_SkillDataManager.instance.GetTemplateDataOfJobID(pNpcData.m_ObjectData.m_nTemplateID);

            // Data is null 인 경우에, 캐릭터에 해당하는 Skill Data 가 존재 하지 않다.
            if(DataFromJobID != null && DataFromJobID.Count > 0)
            {
                foreach( Character_SkillData SkillData in DataFromJobID )
                {
					// -1 marks an empty slot. Entries added here have no template yet; the final
					// loop looks each ID up with FindEffectData.
					if( SkillData.int_EffectTID_01 != -1 )
					{
						if( !EffectLoadList.ContainsKey(SkillData.int_EffectTID_01) )
						{
							LoadEffectAndSound EffectLoad = new LoadEffectAndSound();
							EffectLoad.nID = SkillData.int_EffectTID_01;
							EffectLoad.pEffect_BaseData = null;
							EffectLoadList.Add(EffectLoad.nID, EffectLoad);
						}
					}

					if( SkillData.int_EffectTID_02 != -1 )
					{
						if( !EffectLoadList.ContainsKey(SkillData.int_EffectTID_02) )
						{
							LoadEffectAndSound EffectLoad = new LoadEffectAndSound();
							EffectLoad.nID = SkillData.int_EffectTID_02;
							EffectLoad.pEffect_BaseData = null;
							EffectLoadList.Add(EffectLoad.nID, EffectLoad);
						}
					}

					if( SkillData.int_EffectTID_03 != -1 )
					{
						if( !EffectLoadList.ContainsKey(SkillData.int_EffectTID_03) )
						{
							LoadEffectAndSound EffectLoad = new LoadEffectAndSound();
							EffectLoad.nID = SkillData.int_EffectTID_03;
							EffectLoad.pEffect_BaseData = null;
							EffectLoadList.Add(EffectLoad.nID, EffectLoad);
						}
					}

					if( SkillData.int_SoundTID_01 != -1 )
					{
						SoundMgr.instance.AddLoadSoundID(SkillData.int_SoundTID_01);
					}

					if( SkillData.int_SoundTID_02 != -1 )
					{
						SoundMgr.instance.AddLoadSoundID(SkillData.int_SoundTID_02);
					}

					if( SkillData.int_SoundTID_03 != -1 )
					{
						SoundMgr.instance.AddLoadSoundID(SkillData.int_SoundTID_03);
					}

					// A hit ID points to a separate hit record with up to two effects and two
					// sounds of its own.
					if( SkillData.int_HitEffectTID != -1 )
					{
						EffectSound_HitData CurHitData = EffectSound_HitDataManager.instance.FindEffectSound_HitData(SkillData.int_HitEffectTID);
						if( CurHitData != null )
						{
							if( CurHitData.int_EffectTID_01 != -1 )
							{
								if( !EffectLoadList.ContainsKey(CurHitData.int_EffectTID_01) )
								{
									LoadEffectAndSound EffectLoad = new LoadEffectAndSound();
									EffectLoad.nID = CurHitData.int_EffectTID_01;
									EffectLoad.pEffect_BaseData = null;
									EffectLoadList.Add(EffectLoad.nID, EffectLoad);
								}
							}

							if( CurHitData.int_EffectTID_02 != -1 )
							{
								if( !EffectLoadList.ContainsKey(CurHitData.int_EffectTID_02) )
								{
									LoadEffectAndSound EffectLoad = new LoadEffectAndSound();
									EffectLoad.nID = CurHitData.int_EffectTID_02;
									EffectLoad.pEffect_BaseData = null;
									EffectLoadList.Add(EffectLoad.nID, EffectLoad);
								}
							}
							
							if( CurHitData.int_SoundTID_01 != -1 )
							{
								SoundMgr.instance.AddLoadSoundID(CurHitData.int_SoundTID_01);
							}

							if( CurHitData.int_SoundTID_02 != -1 )
							{
								SoundMgr.instance.AddLoadSoundID(CurHitData.int_SoundTID_02);
							}
						}
					}

					// Bullets can link to further skills and bullets; LoadBulletEffect follows
					// those links into the same dictionary.
					if( SkillData.int_BulletTID != -1 )
					{
						LoadBulletEffect(SkillData.int_BulletTID, ref EffectLoadList);
					}
                }

            }
        }

        // 실제 로딩 할 Effect Data 를 확인하고 Request를 보낸다.
        foreach (KeyValuePair<int, LoadEffectAndSound> Pair in EffectLoadList)
        {
            // Entries without a template are resolved now; IDs with no effect data are skipped
            // rather than queued.
            LoadEffectAndSound CurEffect = Pair.Value;

            if (CurEffect.pEffect_BaseData == null)
            {
                CurEffect.pEffect_BaseData = Effect_BaseDataManager.instance.FindEffectData(Pair.Key);
                if (CurEffect.pEffect_BaseData == null) continue;
            }

            if (CurEffect.pEffect_BaseData != null)
            {
                LoadEffectFromTemplate(CurEffect.pEffect_BaseData);
            }
            
            CurEffect.pEffect_BaseData = null;
            CurEffect = null;
        }

        EffectLoadList.Clear();
        EffectLoadList = null;

        // ============ 교체 목록 만들기>  장면 교체 때만 필요함
        EffectPrefabMgr.instance.ClearExchangePrefabList();
	}

    /// <summary>
    /// One pending effect. nID is the effect ID used as the dictionary key, and pEffect_BaseData is
    /// its template, or null while only the ID is known.
    /// </summary>
    private class LoadEffectAndSound
    {
        public int nID = -1;
        public Effect_BaseData pEffect_BaseData = null;
        public Sound_BaseData pSound_BaseData = null;
    }

    // 연결되는 리소스 읽어들이기
    private void LoadBulletEffect(int nBulletID, ref Dictionary<int, LoadEffectAndSound> EffectLoadList)
    {
        // Adds the bullet's own effect, found by name, then the effects of its base and second
        // attack skills, then repeats for the next bullet in the chain. The chain ends when a
        // bullet has next ID -1 or its template is not found. For example, bullet 10 with next ID
        // 12 and bullet 12 with next ID -1 visit both bullets.
        Character_BulletData CharBulletData = Character_BulletDataManager.instance.GetTemplateData(nBulletID);
        if (CharBulletData != null)
        {
            Effect_BaseData pEffectData = Effect_BaseDataManager.instance.FindEffectByName(CharBulletData.BulletEffectName);
            if (pEffectData != null)
            {
                if (!EffectLoadList.ContainsKey(pEffectData.int_EffectTID))
                {
                    LoadEffectAndSound EffectLoad = new LoadEffectAndSound();
                    EffectLoad.nID = pEffectData.int_EffectTID;
                    EffectLoad.pEffect_BaseData = pEffectData;
                    EffectLoadList.Add(EffectLoad.nID, EffectLoad);
                }
            }

            if (CharBulletData.int_BaseAttackSkillTID != -1)
            {
                Character_SkillData Data = Character_SkillDataManager.instance.GetTemplateData(CharBulletData.int_BaseAttackSkillTID);
                LoadSkillEffect(Data, ref EffectLoadList);
            }

            if (CharBulletData.int_SecondAttackSkillTID != -1)
            {
                Character_SkillData Data = Character_SkillDataManager.instance.GetTemplateData(CharBulletData.int_SecondAttackSkillTID);
                LoadSkillEffect(Data, ref EffectLoadList);
            }

            if (CharBulletData.int_BulletNextTID != -1)
            {
                LoadBulletEffect(CharBulletData.int_BulletNextTID, ref EffectLoadList);
            }
        }
    }

    /// <summary>
    /// Adds the effects and sounds of one skill and of its hit record, the same way as the NPC loop
    /// in LoadEffect. -1 slots are skipped, and effect entries are stored without a template for
    /// the final lookup.
    /// </summary>
    private void LoadSkillEffect(Character_SkillData SkillData, ref Dictionary<int, LoadEffectAndSound> EffectLoadList)
    {
        if (SkillData.int_EffectTID_01 != -1)
        {
            if (!EffectLoadList.ContainsKey(SkillData.int_EffectTID_01))
            {
                LoadEffectAndSound EffectLoad = new LoadEffectAndSound();
                EffectLoad.nID = SkillData.int_EffectTID_01;
                EffectLoad.pEffect_BaseData = null;
                EffectLoadList.Add(EffectLoad.nID, EffectLoad);
            }
        }

        if (SkillData.int_EffectTID_02 != -1)
        {
            if (!EffectLoadList.ContainsKey(SkillData.int_EffectTID_02))
            {
                LoadEffectAndSound EffectLoad = new LoadEffectAndSound();
                EffectLoad.nID = SkillData.int_EffectTID_02;
                EffectLoad.pEffect_BaseData = null;
                EffectLoadList.Add(EffectLoad.nID, EffectLoad);
            }
        }

        if (SkillData.int_EffectTID_03 != -1)
        {
            if (!EffectLoadList.ContainsKey(SkillData.int_EffectTID_03))
            {
                LoadEffectAndSound EffectLoad = new LoadEffectAndSound();
                EffectLoad.nID = SkillData.int_EffectTID_03;
                EffectLoad.pEffect_BaseData = null;
                EffectLoadList.Add(EffectLoad.nID, EffectLoad);
            }
        }



        if (SkillData.int_SoundTID_01 != -1)
        {
            SoundMgr.instance.AddLoadSoundID(SkillData.int_SoundTID_01);
        }

        if (SkillData.int_SoundTID_02 != -1)
        {
            SoundMgr.instance.AddLoadSoundID(SkillData.int_SoundTID_02);
        }

        if (SkillData.int_SoundTID_03 != -1)
        {
            SoundMgr.instance.AddLoadSoundID(SkillData.int_SoundTID_03);
        }

        if (SkillData.int_HitEffectTID != -1)
        {
            EffectSound_HitData CurHitData = EffectSound_HitDataManager.instance.FindEffectSound_HitData(SkillData.int_HitEffectTID);
            if (CurHitData != null)
            {
                if (CurHitData.int_EffectTID_01 != -1)
                {
                    if (!EffectLoadList.ContainsKey(CurHitData.int_EffectTID_01))
                    {
                        LoadEffectAndSound EffectLoad = new LoadEffectAndSound();
                        EffectLoad.nID = CurHitData.int_EffectTID_01;
                        EffectLoad.pEffect_BaseData = null;
                        EffectLoadList.Add(EffectLoad.nID, EffectLoad);
                    }
                }

                if (CurHitData.int_EffectTID_02 != -1)
                {
                    if (!EffectLoadList.ContainsKey(CurHitData.int_EffectTID_02))
                    {
                        LoadEffectAndSound EffectLoad = new LoadEffectAndSound();
                        EffectLoad.nID = CurHitData.int_EffectTID_02;
                        EffectLoad.pEffect_BaseData = null;
                        EffectLoadList.Add(EffectLoad.nID, EffectLoad);
                    }
                }

                if (CurHitData.int_SoundTID_01 != -1)
                {
                    SoundMgr.instance.AddLoadSoundID(CurHitData.int_SoundTID_01);
                }

                if (CurHitData.int_SoundTID_02 != -1)
                {
                    SoundMgr.instance.AddLoadSoundID(CurHitData.int_SoundTID_02);
                }
            }
        }
    }

    /// <summary>
    /// Prepares the world switch. It queues the zone's bundle, frees the UI panels and textures of
    /// the side being left, and stops 2D and 3D sounds. If the new zone uses the same sound name,
    /// the BGM is paused; otherwise it is stopped and the new BGM bundle is loaded. Nothing happens
    /// when no template was bound.
    /// </summary>
    private void RegisterWorldAssetBundle()
    {
        EffectPrefabMgr.instance.ReleaseDamageUI();

        int nWorldID = GetLoadWorldID();
        if (nWorldID != -1 && pWorldLoadInfo.TemplateData != null)
        {
            // Queued with load type LoadDelete. The LoadWorld state waits for this bundle, builds
            // the zone, then removes the bundle from the list.
            AssetBundleManager.instance.AddLoadingAssetBundleList(pWorldLoadInfo.TemplateData.text_AssetBundleName, AssetBundleManager.eABLoadType.eABLoadType_LoadDelete, 300.0f);

            AudioClipInfo CurBGMData = SoundMgr.instance.GetBGMData();
            if (CurBGMData != null && CurBGMData.soundName.CompareTo(pWorldLoadInfo.TemplateData.text_SoundName) == 0)
            {
                pWorldLoadInfo.bSamePrevBGM = true;
            }

            if (pWorldLoadInfo.TemplateData.int_ZoneType == Zone_BaseData.ZoneType.Town)
            {
                // Entering a town releases the dungeon panels and queues their textures; the else
                // branch does the same for the lobby and stage panels.
                GUIMgr.instance.ReleaseSelectUI("New_Dungeon");
                GUIMgr.instance.ReleaseSelectUI("Boss_Emerge");

                AddUnusedTextureRemoveType2("DungeonInUI");
                AddUnusedTextureRemoveType2("DungeonInUI2");
                AddUnusedTextureRemoveType2("Boss_Encounter_Name");
                AddUnusedTextureRemoveType2("Boss_Encounter_Image");

                // MapManager still holds the zone being left, because CreateZone only runs later
                // in LoadWorld; NewCard_UI is freed only when leaving a town.
                if (MapManager.instance.m_CurrentZoneData != null && MapManager.instance.m_CurrentZoneData.m_TemplateData.int_ZoneType == Zone_BaseData.ZoneType.Town)
                {
                    AddUnusedTextureRemoveType2("NewCard_UI");
                }

                // Unloads every loaded texture whose name was queued above and empties the queue.
                RemoveUnusedTextureType2();
            }
            else
            {
                GUIMgr.instance.ReleaseSelectUI("StageSelect");
                GUIMgr.instance.ReleaseSelectUI("New_Lobby");

                AddUnusedTextureRemoveType2("StageBossInfoUI");
                AddUnusedTextureRemoveType2("StageMapBaseUI");
                AddUnusedTextureRemoveType2("StageMapUI");
                AddUnusedTextureRemoveType2("StageUI");
                AddUnusedTextureRemoveType2("NewLobby");
                AddUnusedTextureRemoveType2("NewLobby_2");

                if (MapManager.instance.m_CurrentZoneData != null && MapManager.instance.m_CurrentZoneData.m_TemplateData.int_ZoneType == Zone_BaseData.ZoneType.Town)
                {
                    AddUnusedTextureRemoveType2("NewCard_UI");
                }

                RemoveUnusedTextureType2();
            }

            // 2D and 3D sounds stop on every world switch, whatever happens to the BGM.
            SoundMgr.instance.Stop2D();
            SoundMgr.instance.Stop3D();

            // bSamePrevBGM keeps this value until the next SetLoadWorldID or ReleaseNeedNotData,
            // so StartScene reads the decision made here.
            if (pWorldLoadInfo.bSamePrevBGM == false)
            {
                SoundMgr.instance.StopBGM();
                AssetBundleManager.instance.LoadBGMAssetBundle(pWorldLoadInfo.TemplateData.text_SoundBundleName);
                Util.DebugLog("Play BGM Name ---->" + pWorldLoadInfo.TemplateData.text_SoundBundleName);
            }
            else
            {
                SoundMgr.instance.PauseBGM();
            }
        }
    }

    /// <summary>
    /// Requests animation clips for each NPC by template ID; entries without object data are
    /// skipped.
    /// </summary>
    private void RegisterNPCAssetBundle()
    {
        foreach (TNpcDataEx pNpcData in LoadNPCList)
        {
            if (pNpcData.m_ObjectData != null)
            {
                GameItemResourceManager.instance.LoadAnimationClip(pNpcData.m_ObjectData.m_nTemplateID, Zone_BaseData.ZoneType.None);
            }
        }
    }

    /// <summary>
    /// Requests animation clips for each prepared character by job ID. In a town every character
    /// passes false as the third argument. Elsewhere only the selected character's job does; other
    /// jobs, or all jobs when no character is selected, use the two-argument call. It reads
    /// TemplateData, so a template must already be bound.
    /// </summary>
    private void RegisterPCAssetBundle()
    {
        foreach (int PlayCharTID in LoadPCList)
        {
            CharacterBaseTemplateData BaseData = CharacterBaseTemplateManager.instance.GetTemplateData(PlayCharTID);
            if (BaseData != null)
            {
                if (pWorldLoadInfo.TemplateData.int_ZoneType == Zone_BaseData.ZoneType.Town)
                {
                    GameItemResourceManager.instance.LoadAnimationClip(BaseData.int_JobID, pWorldLoadInfo.TemplateData.int_ZoneType, false);
                }
                else if (RegistrationCharacterManager.instance.m_CurSelectCharData != null)
                {
                    if (BaseData.int_JobID == RegistrationCharacterManager.instance.m_CurSelectCharData.GetJobID())
                    {
                        GameItemResourceManager.instance.LoadAnimationClip(BaseData.int_JobID, pWorldLoadInfo.TemplateData.int_ZoneType, false);
                    }
                    else
                    {
                        GameItemResourceManager.instance.LoadAnimationClip(BaseData.int_JobID, pWorldLoadInfo.TemplateData.int_ZoneType);
                    }
                }
                else
                {
                    GameItemResourceManager.instance.LoadAnimationClip(BaseData.int_JobID, pWorldLoadInfo.TemplateData.int_ZoneType);
                }
            }
        }
    }

    void Start()
    {

    }

    /// <summary>
    /// Waits across frames for Resources.UnloadUnusedAssets, forces a garbage collection, and then
    /// sets IsChangeScene so LoadUI or ResetManager can continue. The rest runs without yielding,
    /// so it finishes before the next Update. Materials whose main texture has the same name as the
    /// reference font texture or pCommonTexture are pointed at those objects. Other textures with
    /// those names but a different native ID are then removed.
    /// </summary>
    private IEnumerator UnloadUnusedAssetData()
    {
        float StartTime = Time.time;
        Util.DebugLog("Start Resources.UnloadUnusedAssets......................................................");
        AsyncOperation pOp = Resources.UnloadUnusedAssets();
        
        while (pOp.isDone == false)
        {
            // Yielding 0 resumes on the next frame, so the game keeps updating while the unload
            // runs.
            yield return 0;
        }
	    
        // 즉시 모든 것을 제거를 허용하고 메모리 자율 화
        System.GC.Collect();
        // Set before the texture pass, but that pass completes within this same resume.
        IsChangeScene = true;
        float ResTime = Time.time - StartTime;     
        Util.DebugLog("UnloadUnusedAssetData Time is " + ResTime.ToString());

        m_CurrentTimeLog = Time.realtimeSinceStartup - m_StartTimeLog;
        m_StartTimeLog = Time.realtimeSinceStartup;
        m_TotalTimeLog += m_CurrentTimeLog;
        Util.DebugLog("GameSceneMgr " + "UnloadUnusedAssetData" + " (Time is " + m_CurrentTimeLog.ToString() + ")" + " + Total(" + m_TotalTimeLog + ")");

        if (GUIMgr.instance.pReferanceFont != null)
        {
            UIFont pReferFont = GUIMgr.instance.pReferanceFont.GetComponent<UIFont>();

            if (pReferFont != null)
            {
                if (pReferFont.texture != null)
                {
                    int nCount = 0;

                    // FindObjectsOfTypeAll also returns loaded assets that are not in the scene,
                    // so every loaded material is checked.
                    Material[] pMaterial = (Material[])Resources.FindObjectsOfTypeAll(typeof(Material));
                    foreach (Material pMatData in pMaterial)
                    {
                        if (pMatData != null)
                        {
                            if (pMatData.GetTexture("_MainTex") != null)
                            {
                                Texture pTexData = pMatData.mainTexture;
                                if (pTexData != null)
                                {
                                    // Matching is by name only, so a material that already uses
                                    // this object is assigned it again.
                                    if (pTexData.name.Equals(pReferFont.texture.name))
                                    {
                                        pMatData.mainTexture = pReferFont.texture;
                                    }

									if (pCommonTexture != null && pTexData.name.Equals(pCommonTexture.name))
									{
										pMatData.mainTexture = pCommonTexture;
									}									
                                }
                            }

							// Materials without a _MainTex property are only logged.
							if( pMatData.HasProperty("_MainTex") == false )
							{
								Util.DebugLog( "Unknown Material---->" + pMatData.name );
							}
							
                        }
                    }

                    nCount = 0;

                    // Runs after the material pass, so materials that matched by name already
                    // point at the kept textures when the copies are removed.
                    Texture[] pTexture = (Texture[])Resources.FindObjectsOfTypeAll(typeof(Texture));
                    foreach (Texture pTexData in pTexture)
                    {
                        // A name match with the same native ID is the font texture itself and is
                        // only logged; a different ID marks a copy, which is destroyed with asset
                        // destruction allowed.
                        if (pTexData.name.Equals(pReferFont.texture.name))
                        {
                            if (pReferFont.texture.GetNativeTextureID() == pTexData.GetNativeTextureID())
                            {
                                Debug.LogError("Find Same Texture---->" + pTexData.GetNativeTextureID());
                            }
                            else
                            {
                                DestroyImmediate(pTexData, true);
                                nCount++;
                            }
                        }
                        else if (pCommonTexture != null && pTexData.name.Equals(pCommonTexture.name))
                        {
                            // Copies of pCommonTexture are unloaded with Resources.UnloadAsset
                            // instead of being destroyed.
                            if (pCommonTexture.GetNativeTextureID() == pTexData.GetNativeTextureID())
                            {
                                Debug.LogError("Find Same Texture---->" + pTexData.GetNativeTextureID());
                            }
                            else
                            {
                                Resources.UnloadAsset(pTexData);
                                nCount++;
                            }                            
                        }
                    }

                    // The count covers both font and common texture copies removed in this pass.
                    Debug.LogError("Delete Texture Count---->" + nCount);
                }
            }
        }

        // Queues the loading image for the next RemoveUnusedTextureType1 call instead of unloading
        // it here.
        AddUnusedTextureRemoveType1("ZoneLoadingImage"); // 같은 리소스 참조로 인한 삭제가 불가 처리
                
        m_CurrentTimeLog = Time.realtimeSinceStartup - m_StartTimeLog;
        m_StartTimeLog = Time.realtimeSinceStartup;
        m_TotalTimeLog += m_CurrentTimeLog;
        Util.DebugLog("GameSceneMgr " + "Unload Unused Texture" + " (Time is " + m_CurrentTimeLog.ToString() + ")" + " + Total(" + m_TotalTimeLog + ")");
    }

    /// <summary>
    /// Runs at most one branch of the load chain per frame, then the optional texture dump. Polling
    /// branches stay in their state until their condition holds, so one load spans many frames.
    /// </summary>
    void Update()
    {
        if( CurrentStateMode == GameSceneManager.eGameSceneMgrState.eGameSceneMgrState_StartLoading ) 
		{
            // Invincibility mode is switched off when a load begins.
            ObjectMgr.instance.bInvincibilityMode = false;

            // Waits until the zone loading page reaches its Draw state; with no loading page the
            // chain moves on at once.
            if (ZoneLoadingPageManager.instance.CurpZoneLoadingPage != null)
            {
                if (ZoneLoadingPageManager.instance.CurpZoneLoadingPage.m_CurZLPState == ZoneLoadingPage.eZLPStateType.eZLPStateType_Draw)
                {
                    m_CurrentTimeLog = Time.realtimeSinceStartup - m_StartTimeLog;
                    m_StartTimeLog = Time.realtimeSinceStartup;
                    m_TotalTimeLog += m_CurrentTimeLog;
                    Util.DebugLog("GameSceneMgr " + CurrentStateMode.ToString() + " (Time is " + m_CurrentTimeLog.ToString() + ")");

                    SetCurrentStateMode(GameSceneManager.eGameSceneMgrState.eGameSceneMgrState_PreprocessLoading);
                }
            }
            else
            {
                SetCurrentStateMode(GameSceneManager.eGameSceneMgrState.eGameSceneMgrState_PreprocessLoading);
            }
        }
        else if( CurrentStateMode == GameSceneManager.eGameSceneMgrState.eGameSceneMgrState_PreprocessLoading ) 
		{
	        if(OutputDebugString)
            {
                m_CurrentTimeLog = Time.realtimeSinceStartup - m_StartTimeLog;
                m_StartTimeLog = Time.realtimeSinceStartup;
                m_TotalTimeLog += m_CurrentTimeLog;
                Util.DebugLog("GameSceneMgr " + " Active Scene Manager " + " (Time is " + m_CurrentTimeLog.ToString() + ")");
            }

            // Order matters: ReleasePrevData reads the zone type and bIsChangeReleaseData that
            // BindingWorldTemplate has just set.
            BindingWorldTemplate();

            m_CurrentTimeLog = Time.realtimeSinceStartup - m_StartTimeLog;
            m_StartTimeLog = Time.realtimeSinceStartup;
            m_TotalTimeLog += m_CurrentTimeLog;
            Util.DebugLog("GameSceneMgr " + "BindingWorldTemplate" + " (Time is " + m_CurrentTimeLog.ToString() + ")");

            Load_Zone_Spawner();
            m_CurrentTimeLog = Time.realtimeSinceStartup - m_StartTimeLog;
            m_StartTimeLog = Time.realtimeSinceStartup;
            m_TotalTimeLog += m_CurrentTimeLog;
            Util.DebugLog("GameSceneMgr " + "Load_Zone_Spawner" + " (Time is " + m_CurrentTimeLog.ToString() + ")");

            ReleasePrevData();
            m_CurrentTimeLog = Time.realtimeSinceStartup - m_StartTimeLog;
            m_StartTimeLog = Time.realtimeSinceStartup;
            m_TotalTimeLog += m_CurrentTimeLog;
            Util.DebugLog("GameSceneMgr " + "ReleasePrevData" + " (Time is " + m_CurrentTimeLog.ToString() + ")");
            // The whole PreprocessLoading step finishes within one frame.
            SetCurrentStateMode(GameSceneManager.eGameSceneMgrState.eGameSceneMgrState_RegisterWorld);
        }
        else if( CurrentStateMode == GameSceneManager.eGameSceneMgrState.eGameSceneMgrState_RegisterWorld )
        {
            // World Info,World ID
            RegisterWorldAssetBundle();
            m_CurrentTimeLog = Time.realtimeSinceStartup - m_StartTimeLog;
            m_StartTimeLog = Time.realtimeSinceStartup;
            m_TotalTimeLog += m_CurrentTimeLog;
            Util.DebugLog("GameSceneMgr " + "RegisterWorldAssetBundle" + " (Time is " + m_CurrentTimeLog.ToString() + ")");

            // Starts loading the bundles queued so far, including the world bundle just added.
            AssetBundleManager.instance.LoadDynamicAssetBundleFromFileList();

            SetCurrentStateMode(GameSceneManager.eGameSceneMgrState.eGameSceneMgrState_LoadWorld);
        }
        else if (CurrentStateMode == GameSceneManager.eGameSceneMgrState.eGameSceneMgrState_LoadWorld)
        {
            // If no template was bound, this state does not advance.
            if (pWorldLoadInfo != null)
            {
                if( pWorldLoadInfo.TemplateData != null )
                {
                    // Once the world bundle is available, the zone is created and the bundle is
                    // removed from the list and deleted immediately.
                    if (AssetBundleManager.instance.GetAllowLoadingAssetBundle(pWorldLoadInfo.TemplateData.text_AssetBundleName))
                    {
                        // dynamic Zone instance 생성
                        MapManager.instance.CreateZone(GetLoadWorldID());

                        if (OutputDebugString)
                        {
                            m_CurrentTimeLog = Time.realtimeSinceStartup - m_StartTimeLog;
                            m_StartTimeLog = Time.realtimeSinceStartup;
                            m_TotalTimeLog += m_CurrentTimeLog;
                            Util.DebugLog("GameSceneMgr " + CurrentStateMode.ToString() + " (Time is " + m_CurrentTimeLog.ToString() + ")");
                        }
                        AssetBundleManager.instance.DeleteAssetBundleList(pWorldLoadInfo.TemplateData.text_AssetBundleName);
                        AssetBundleManager.instance.DeleteImmediate();

                        // RegisterPC next requests clips for the characters chosen in
                        // BindingWorldTemplate.
                        SetCurrentStateMode(GameSceneManager.eGameSceneMgrState.eGameSceneMgrState_RegisterPC);
                    }
                }
            }
        }
        else if (CurrentStateMode == GameSceneManager.eGameSceneMgrState.eGameSceneMgrState_RegisterPC)
        {
            m_CurrentTimeLog = Time.realtimeSinceStartup - m_StartTimeLog;
            m_StartTimeLog = Time.realtimeSinceStartup;
            m_TotalTimeLog += m_CurrentTimeLog;
            Util.DebugLog("GameSceneMgr " + "RegisterNPCAssetBundle" + " (Time is " + m_CurrentTimeLog.ToString() + ")");

            RegisterPCAssetBundle();
            AssetBundleManager.instance.LoadDynamicAssetBundleFromFileList();

            SetCurrentStateMode(GameSceneManager.eGameSceneMgrState.eGameSceneMgrState_LoadCharacter);
        }
        else if (CurrentStateMode == GameSceneManager.eGameSceneMgrState.eGameSceneMgrState_LoadCharacter)
        {
            // 캐릭터 장착용 아이템 패턴 로드
            if (AssetBundleManager.instance.GetAllowLoadiingAssetBundleList())
            {                
                // Waits for both the queued bundles and the animation clip loads from
                // RegisterPCAssetBundle before inserting equipment.
                if(GameItemResourceManager.instance.AnimationLoadContainerIsEmpty())
                {
                    foreach (int PlayCharTID in LoadPCList)
                    {
                        CharacterEquipTemplateData TempData = CharacterEquipTemplateManager.instance.FindCharEquipTemplate(PlayCharTID);
                        CharacterBaseTemplateData BaseData = CharacterBaseTemplateManager.instance.GetTemplateData(PlayCharTID);
                        // A missing base template leaves JobID at -1, but the equipment items are
                        // still inserted.
                        int JobID = -1;
                        if(BaseData != null)
                        {
                            JobID = BaseData.int_JobID;
                        }
                        if (TempData != null)
                        {
                            // Inserts each of the eight equipment slots from the character's equip
                            // template.
                            GameItemManager.instance.InsertGameItem(TempData.int_HairItemID, JobID);
                            GameItemManager.instance.InsertGameItem(TempData.int_shoulderID, JobID);
                            GameItemManager.instance.InsertGameItem(TempData.int_ChestID, JobID);
                            GameItemManager.instance.InsertGameItem(TempData.int_armsID, JobID);
                            GameItemManager.instance.InsertGameItem(TempData.int_legsID, JobID);
                            GameItemManager.instance.InsertGameItem(TempData.int_footID, JobID);
                            GameItemManager.instance.InsertGameItem(TempData.int_WeaponID, JobID);
                            GameItemManager.instance.InsertGameItem(TempData.int_FaceID, JobID);
                        }
                    }

                    if (OutputDebugString)
                    {
                        m_CurrentTimeLog = Time.realtimeSinceStartup - m_StartTimeLog;
                        m_StartTimeLog = Time.realtimeSinceStartup;
                        m_TotalTimeLog += m_CurrentTimeLog;
                        Util.DebugLog("GameSceneMgr " + CurrentStateMode.ToString() + " (Time is " + m_CurrentTimeLog.ToString() + ")");
                    }
                    AssetBundleManager.instance.DeleteImmediate();
                    SetCurrentStateMode(GameSceneManager.eGameSceneMgrState.eGameSceneMgrState_RegisterNPC);
                }
            }
        }
        else if (CurrentStateMode == GameSceneManager.eGameSceneMgrState.eGameSceneMgrState_RegisterNPC)
        {
            m_CurrentTimeLog = Time.realtimeSinceStartup - m_StartTimeLog;
            m_StartTimeLog = Time.realtimeSinceStartup;
            m_TotalTimeLog += m_CurrentTimeLog;
            Util.DebugLog("GameSceneMgr " + "RegisterWorldAssetBundle" + " (Time is " + m_CurrentTimeLog.ToString() + ")");
            RegisterNPCAssetBundle();
            AssetBundleManager.instance.LoadDynamicAssetBundleFromFileList();

            // Reset here so the LoadNPC state spawns the NPC list only once while it polls.
            bIsLoadNPC = false;
            SetCurrentStateMode(GameSceneManager.eGameSceneMgrState.eGameSceneMgrState_LoadNPC);
        }
        else if (CurrentStateMode == GameSceneManager.eGameSceneMgrState.eGameSceneMgrState_LoadNPC)
        {
            if (AssetBundleManager.instance.GetAllowLoadiingAssetBundleList())
            {
                // Spawns the NPC list once, on the first frame the bundles are ready; an empty
                // list spawns nothing.
                if (bIsLoadNPC == false && LoadNPCList.Count > 0)
                {
                    ObjectMgr.instance.AddNpc(LoadNPCList);
                    bIsLoadNPC = true; 
                }

                // Until IsCompleteLoadResource returns true the state repeats each frame, and
                // bIsLoadNPC stops AddNpc from running again.
                if (GameItemResourceManager.instance.IsCompleteLoadResource())
                {
                    if (OutputDebugString)
                    { 
                        m_CurrentTimeLog = Time.realtimeSinceStartup - m_StartTimeLog;
                        m_StartTimeLog = Time.realtimeSinceStartup;
                        m_TotalTimeLog += m_CurrentTimeLog;
                        Util.DebugLog("GameSceneMgr " + CurrentStateMode.ToString() + " (Time is " + m_CurrentTimeLog.ToString() + ")");
                    }
                    AssetBundleManager.instance.DeleteImmediate();
                    SetCurrentStateMode(GameSceneManager.eGameSceneMgrState.eGameSceneMgrState_LoadEffect);
                }
            }
        }
        else if (CurrentStateMode == GameSceneManager.eGameSceneMgrState.eGameSceneMgrState_LoadEffect)
        {
			// The flag stops LoadEffect from running again while the state polls for the effect
			// load list to empty.
			if( !bIsWaitEffectLoading )
			{
				LoadEffect();
				m_CurrentTimeLog = Time.realtimeSinceStartup - m_StartTimeLog;
                m_StartTimeLog = Time.realtimeSinceStartup;
                m_TotalTimeLog += m_CurrentTimeLog;
	            Util.DebugLog("GameSceneMgr " + "LoadEffect" + " (Time is " + m_CurrentTimeLog.ToString() + ")");
				
                LoadNPCList.Clear(); // 상태 변경 후 이 데이터는 더이상 쓰이지 않는다.
				bIsWaitEffectLoading = true;
			}
			
			// Checked in the same frame as the request, so if nothing was queued the state moves
			// on at once.
			if( GameItemResourceManager.instance.m_LoadEffectDataList.Count == 0 )
			{
				bIsWaitEffectLoading = false;
				// Cleared so the next load can call LoadEffect again.
				SetCurrentStateMode(GameSceneManager.eGameSceneMgrState.eGameSceneMgrState_RegisterSound);
			}
        }
        else if (CurrentStateMode == GameSceneManager.eGameSceneMgrState.eGameSceneMgrState_RegisterSound)
        {
            SoundMgr.instance.CleanUpAudioClip();
            m_CurrentTimeLog = Time.realtimeSinceStartup - m_StartTimeLog;
            m_StartTimeLog = Time.realtimeSinceStartup;
            m_TotalTimeLog += m_CurrentTimeLog;
            Util.DebugLog("GameSceneMgr " + "CleanUpAudioClip" + " (Time is " + m_CurrentTimeLog.ToString() + ")");

            // 모든 리소스가 로딩 되면 효과음 또한 준비 되었다고 본다.
            AssetBundleManager.instance.LoadSoundAssetBundle();
            m_CurrentTimeLog = Time.realtimeSinceStartup - m_StartTimeLog;
            m_StartTimeLog = Time.realtimeSinceStartup;
            m_TotalTimeLog += m_CurrentTimeLog;
            Util.DebugLog("GameSceneMgr " + "LoadSoundAssetBundle" + " (Time is " + m_CurrentTimeLog.ToString() + ")");

            // Starts the queued sound bundle loads; LoadingAssetBundle then waits for every queued
            // bundle.
            AssetBundleManager.instance.LoadDynamicAssetBundleFromFileList();

            SetCurrentStateMode(GameSceneManager.eGameSceneMgrState.eGameSceneMgrState_LoadingAssetBundle);
        }
        else if (CurrentStateMode == GameSceneManager.eGameSceneMgrState.eGameSceneMgrState_LoadingAssetBundle)  
        {
			if( AssetBundleManager.instance.GetAllowLoadiingAssetBundleList() )
			{
                if (OutputDebugString)
                {
                    m_CurrentTimeLog = Time.realtimeSinceStartup - m_StartTimeLog;
                    m_StartTimeLog = Time.realtimeSinceStartup;
                    m_TotalTimeLog += m_CurrentTimeLog;
                    Util.DebugLog("GameSceneMgr " + CurrentStateMode.ToString() + " (Time is " + m_CurrentTimeLog.ToString() + ")");
                }

                SetCurrentStateMode(GameSceneManager.eGameSceneMgrState.eGameSceneMgrState_CompleteLoadData);
			}
        }
        else if (CurrentStateMode == GameSceneManager.eGameSceneMgrState.eGameSceneMgrState_CompleteLoadData)
        {
            // Guarded by IsStartComeBackFunc, so the SetPlayFamManager call, the BGM binding and
            // the effect bundle load run once. ComeBackScene(false) then sets IsChangeScene, so
            // the check below moves to StartScene in the same frame.
            if (IsStartComeBackFunc == false)
            {
                if (ObjectMgr.instance.m_MyCharObjectInfo != null)
                {
                    RuntimeObjectData Data = ObjectMgr.instance.m_MyCharObjectInfo.runtimeObjectData;
                    Data.m_ClientFsmManager.SetPlayFamManager(true, Data, null);
                }


                // Zone Change BGM IsLoad Check
                if (pWorldLoadInfo.TemplateData != null)
                {
                    // The new BGM is bound only if its bundle has finished; the bundle is then
                    // removed from the list and the BGM loader is reset.
                    if (AssetBundleManager.instance.IsCompleteBGMAssetBundle())
                    {
                        AssetBundleManager.instance.PlayBGMPath = pWorldLoadInfo.TemplateData.text_SoundPath;
                        SoundMgr.instance.BindBGM(pWorldLoadInfo.TemplateData.text_SoundName);
                        AssetBundleManager.instance.DeleteAssetBundleList(pWorldLoadInfo.TemplateData.text_SoundBundleName);
                        AssetBundleManager.instance.DeleteImmediate();
                        AssetBundleManager.instance.InitBGM();
                    }

                }
                else
                {
                    UnityEngine.Debug.LogError("Zone.instance is null~~~");
                }

                // The effect asset bundle is loaded only once; the EffectPrefabMgr flag stops
                // later loads from requesting it again.
                if (EffectPrefabMgr.instance.IsLoadEffect() == false)
                {
                    EffectProcessManager.instance.LoadEffectAssetBundle();
                    EffectPrefabMgr.instance.SetIsLoadEffect(true);
                }
                
                AssetBundleManager.instance.DeleteImmediate();

                ComeBackScene(false);
            }

            if (IsChangeScene == true)
            {
                if (OutputDebugString)
                {
                    m_CurrentTimeLog = Time.realtimeSinceStartup - m_StartTimeLog;
                    m_StartTimeLog = Time.realtimeSinceStartup;
                    m_TotalTimeLog += m_CurrentTimeLog;
                    Util.DebugLog("GameSceneMgr " + CurrentStateMode.ToString() + " (Time is " + m_CurrentTimeLog.ToString() + ")");
                }
                SetCurrentStateMode(GameSceneManager.eGameSceneMgrState.eGameSceneMgrState_StartScene);
                // From here the game counts as the main game section, although the UI chain and
                // cleanup steps still follow.
                SetGameStatusSection(GameSceneManager.eGameStatusSection.eGameStatusSection_MainGameSection);
                IsChangeScene = false;
                IsStartComeBackFunc = false;
            }
        }
        else if (CurrentStateMode == GameSceneManager.eGameSceneMgrState.eGameSceneMgrState_StartScene)
        {
            // Character animation clips are reset only when ReleasePrevData ran its full release.
            if(bIsChangeReleaseData == false)
            {
                ObjectMgr.instance.ResetCharacterAnimationClip();
            }

            ObjectMgr.instance.StartAllObjectFSMManager();

            SoundMgr.instance.LoadSoundClipList();


            // 번들 로딩이 마무리 되면 포스팅용 매트릭스를 찍어 놓는다.
            Util.CreateWorldMatrix();

            if (OutputDebugString)
            {
                m_CurrentTimeLog = Time.realtimeSinceStartup - m_StartTimeLog;
                m_StartTimeLog = Time.realtimeSinceStartup;
                m_TotalTimeLog += m_CurrentTimeLog;
                Util.DebugLog("GameSceneMgr " + CurrentStateMode.ToString() + " (Time is " + m_CurrentTimeLog.ToString() + ") + Total(" + m_TotalTimeLog + ")");
            }

            // Zone Change BGM Play
            if (pWorldLoadInfo.bSamePrevBGM == false)
            {
                // Only a changed BGM is started here. A matching one was paused in
                // RegisterWorldAssetBundle, and no PlayBGM is issued for it.
                if (pWorldLoadInfo.TemplateData != null)
                {
                    SoundMgr.instance.PlayBGM(pWorldLoadInfo.TemplateData.text_SoundName);
                }
                else
                {
                    UnityEngine.Debug.LogError("Zone.instance is null~~~");
                }
            }

            // Copied before ReleaseNeedNotData resets the world info to -1; ResetManager sends
            // this value to the server.
            nLoadWorldID = GetLoadWorldID();

            ReleaseNeedNotData();
            m_CurrentTimeLog = Time.realtimeSinceStartup - m_StartTimeLog;
            m_StartTimeLog = Time.realtimeSinceStartup;
            m_TotalTimeLog += m_CurrentTimeLog;
            Util.DebugLog("GameSceneMgr " + "ReleaseNeedNotData" + " (Time is " + m_CurrentTimeLog.ToString() + ") + Total(" + m_TotalTimeLog + ")");

            // Town zones release the damage UI; other zones initialise it.
            if (MapManager.instance.m_CurrentZoneData != null)
            {
                if (MapManager.instance.m_CurrentZoneData.m_TemplateData != null)
                {
					Zone_BaseData.ZoneType CurZoneType = MapManager.instance.m_CurrentZoneData.m_TemplateData.int_ZoneType;
                    // ------
                    if( CurZoneType == Zone_BaseData.ZoneType.Town )
                    {
                        EffectPrefabMgr.instance.ReleaseDamageUI();
                    }
                    else
                    {
                        // 타운 이외에는 로딩 시 초기화를 한다.
                        EffectPrefabMgr.instance.InitDamageUI();
                    }
                }
            }

            m_CurrentTimeLog = Time.realtimeSinceStartup - m_StartTimeLog;
            m_StartTimeLog = Time.realtimeSinceStartup;
            m_TotalTimeLog += m_CurrentTimeLog;
            Util.DebugLog("GameSceneMgr " + "InitDamageUI" + " (Time is " + m_CurrentTimeLog.ToString() + ") + Total(" + m_TotalTimeLog + ")");
            //------------------

            if ((Application.platform == RuntimePlatform.IPhonePlayer))
            {
                // On iPhone and the OSX editor, unused assets are unloaded first and the coroutine
                // sets IsChangeScene when done. On other platforms IsChangeScene is set at once,
                // so LoadUI can start on the next frame.
                IsChangeScene = false;
                StartCoroutine(UnloadUnusedAssetData());
            }
            else if ((Application.platform == RuntimePlatform.OSXEditor))
            {
                IsChangeScene = false;

                StartCoroutine(UnloadUnusedAssetData());
            }
            else
            {
                IsChangeScene = true;
            }

            SetCurrentStateMode(GameSceneManager.eGameSceneMgrState.eGameSceneMgrState_LoadUI);
        }
        else if (CurrentStateMode == GameSceneManager.eGameSceneMgrState.eGameSceneMgrState_LoadUI)
        {            
            //--------------
            if ( IsChangeScene == true && MapManager.instance.m_CurrentZoneData != null &&
                 MapManager.instance.m_CurrentZoneData.m_TemplateData != null)
            {
                // Town and non-town zones load different panel chains. Each step takes at least
                // two frames: the first call requests the panel, and later calls look for it,
                // optionally delete its bundle and advance CurLoadUIState.
                Zone_BaseData.ZoneType CurZoneType = MapManager.instance.m_CurrentZoneData.m_TemplateData.int_ZoneType;

                if (CurZoneType == Zone_BaseData.ZoneType.Town)
                {
                    GUIMgr.CLoadUIData pLoadingData = null;

                    // First pass of the chain: clears UI references left from the previous zone
                    // before the first panel is requested.
                    if (CurLoadUIState == GUIMgr.eLoadUIType.eLoadUIType_None)
                    {
                        OptionProcess.instance.InitUIData();
                        MapEventManager.instance.m_MissionMainUI = null;
                        MapEventManager.instance.m_MissionResultUI = null;
                        pHUDItemCeremony = null;
                        srcHUDItemCeremony = null;
                        CurLoadUIState = GUIMgr.eLoadUIType.eLoadUIType_StageSelect;
                    }
                    else if (CurLoadUIState == GUIMgr.eLoadUIType.eLoadUIType_StageSelect)
                    {
                        UILoadStateCallFunc(GUIMgr.eLoadUIType.eLoadUIType_StageSelect, GUIMgr.eLoadUIType.eLoadUIType_PartyInvite, ref bActiveUILoading, ref pLoadingData, false);
                    }
                    else if (CurLoadUIState == GUIMgr.eLoadUIType.eLoadUIType_PartyInvite)
                    {
                        UILoadStateCallFunc(GUIMgr.eLoadUIType.eLoadUIType_PartyInvite, GUIMgr.eLoadUIType.eLoadUIType_Achieve, ref bActiveUILoading, ref pLoadingData, true);
                    }
                    else if (CurLoadUIState == GUIMgr.eLoadUIType.eLoadUIType_Achieve)
                    {
                        UILoadStateCallFunc(GUIMgr.eLoadUIType.eLoadUIType_Achieve, GUIMgr.eLoadUIType.eLoadUIType_AchievePopup, ref bActiveUILoading, ref pLoadingData, false);
                    }
                    else if (CurLoadUIState == GUIMgr.eLoadUIType.eLoadUIType_AchievePopup)
                    {
                        UILoadStateCallFunc(GUIMgr.eLoadUIType.eLoadUIType_AchievePopup, GUIMgr.eLoadUIType.eLoadUIType_RequestNPC, ref bActiveUILoading, ref pLoadingData, true);
                    }
                    else if (CurLoadUIState == GUIMgr.eLoadUIType.eLoadUIType_RequestNPC)
                    {
                        UILoadStateCallFunc(GUIMgr.eLoadUIType.eLoadUIType_RequestNPC, GUIMgr.eLoadUIType.eLoadUIType_Store, ref bActiveUILoading, ref pLoadingData, true);
                    }
                    else if (CurLoadUIState == GUIMgr.eLoadUIType.eLoadUIType_Store)
                    {
                        UILoadStateCallFunc(GUIMgr.eLoadUIType.eLoadUIType_Store, GUIMgr.eLoadUIType.eLoadUIType_CharInfo_Friend, ref bActiveUILoading, ref pLoadingData, false);
                    }
                    else if (CurLoadUIState == GUIMgr.eLoadUIType.eLoadUIType_CharInfo_Friend)
                    {
                        UILoadStateCallFunc(GUIMgr.eLoadUIType.eLoadUIType_CharInfo_Friend, GUIMgr.eLoadUIType.eLoadUIType_GUIItemUpgrade, ref bActiveUILoading, ref pLoadingData, false);
                    }
                    else if (CurLoadUIState == GUIMgr.eLoadUIType.eLoadUIType_GUIItemUpgrade)
                    {
                        UILoadStateCallFunc(GUIMgr.eLoadUIType.eLoadUIType_GUIItemUpgrade, GUIMgr.eLoadUIType.eLoadUIType_GUILobbySettingPopup, ref bActiveUILoading, ref pLoadingData, false);
                    }
                    else if (CurLoadUIState == GUIMgr.eLoadUIType.eLoadUIType_GUILobbySettingPopup)
                    {
                        UILoadStateCallFunc(GUIMgr.eLoadUIType.eLoadUIType_GUILobbySettingPopup, GUIMgr.eLoadUIType.eLoadUIType_GUIWebView, ref bActiveUILoading, ref pLoadingData, false);
                    }
                    else if (CurLoadUIState == GUIMgr.eLoadUIType.eLoadUIType_GUIWebView)
                    {
                        UILoadStateCallFunc(GUIMgr.eLoadUIType.eLoadUIType_GUIWebView, GUIMgr.eLoadUIType.eLoadUIType_PreRankList, ref bActiveUILoading, ref pLoadingData, false);
                    }
                    else if (CurLoadUIState == GUIMgr.eLoadUIType.eLoadUIType_PreRankList)
                    {
                        UILoadStateCallFunc(GUIMgr.eLoadUIType.eLoadUIType_PreRankList, GUIMgr.eLoadUIType.eLoadUIType_Ready_For_Game, ref bActiveUILoading, ref pLoadingData, false);
                    }
                    else if (CurLoadUIState == GUIMgr.eLoadUIType.eLoadUIType_Ready_For_Game)
                    {
                        UILoadStateCallFunc(GUIMgr.eLoadUIType.eLoadUIType_Ready_For_Game, GUIMgr.eLoadUIType.eLoadUIType_Skill_Window_Ui, ref bActiveUILoading, ref pLoadingData, false);
                    }
                    else if (CurLoadUIState == GUIMgr.eLoadUIType.eLoadUIType_Skill_Window_Ui)
                    {
                        UILoadStateCallFunc(GUIMgr.eLoadUIType.eLoadUIType_Skill_Window_Ui, GUIMgr.eLoadUIType.eLoadUIType_CharacterSlot, ref bActiveUILoading, ref pLoadingData, false);
                    }
                    else if (CurLoadUIState == GUIMgr.eLoadUIType.eLoadUIType_CharacterSlot)
                    {
                        UILoadStateCallFunc(GUIMgr.eLoadUIType.eLoadUIType_CharacterSlot, GUIMgr.eLoadUIType.eLoadUIType_GUIBottomMenuBar, ref bActiveUILoading, ref pLoadingData, false);
                    }
                    else if (CurLoadUIState == GUIMgr.eLoadUIType.eLoadUIType_GUIBottomMenuBar)
                    {
                        UILoadStateCallFunc(GUIMgr.eLoadUIType.eLoadUIType_GUIBottomMenuBar, GUIMgr.eLoadUIType.eLoadUIType_ChulCheck, ref bActiveUILoading, ref pLoadingData, false);
                    }
                    else if (CurLoadUIState == GUIMgr.eLoadUIType.eLoadUIType_ChulCheck)
                    {
                        UILoadStateCallFunc(GUIMgr.eLoadUIType.eLoadUIType_ChulCheck, GUIMgr.eLoadUIType.eLoadUIType_EventView, ref bActiveUILoading, ref pLoadingData, false);
                    }
                    else if (CurLoadUIState == GUIMgr.eLoadUIType.eLoadUIType_EventView)
                    {
                        UILoadStateCallFunc(GUIMgr.eLoadUIType.eLoadUIType_EventView, GUIMgr.eLoadUIType.eLoadUIType_FriendJoinGift, ref bActiveUILoading, ref pLoadingData, false);
                    }
                    else if (CurLoadUIState == GUIMgr.eLoadUIType.eLoadUIType_FriendJoinGift)
                    {
                        UILoadStateCallFunc(GUIMgr.eLoadUIType.eLoadUIType_FriendJoinGift, GUIMgr.eLoadUIType.eLoadUIType_Note, ref bActiveUILoading, ref pLoadingData, false);
                    }
                    else if (CurLoadUIState == GUIMgr.eLoadUIType.eLoadUIType_Note)
                    {
                        UILoadStateCallFunc(GUIMgr.eLoadUIType.eLoadUIType_Note, GUIMgr.eLoadUIType.eLoadUIType_FriendAlarm, ref bActiveUILoading, ref pLoadingData, false);
                    }
                    else if (CurLoadUIState == GUIMgr.eLoadUIType.eLoadUIType_FriendAlarm)
                    {
                        UILoadStateCallFunc(GUIMgr.eLoadUIType.eLoadUIType_FriendAlarm, GUIMgr.eLoadUIType.eLoadUIType_FriendJoin, ref bActiveUILoading, ref pLoadingData, false);
                    }
                    else if (CurLoadUIState == GUIMgr.eLoadUIType.eLoadUIType_FriendJoin)
                    {
                        UILoadStateCallFunc(GUIMgr.eLoadUIType.eLoadUIType_FriendJoin, GUIMgr.eLoadUIType.eLoadUIType_FriendJoinSelect, ref bActiveUILoading, ref pLoadingData, false);
                    }
                    else if (CurLoadUIState == GUIMgr.eLoadUIType.eLoadUIType_FriendJoinSelect)
                    {
                        UILoadStateCallFunc(GUIMgr.eLoadUIType.eLoadUIType_FriendJoinSelect, GUIMgr.eLoadUIType.eLoadUIType_Post, ref bActiveUILoading, ref pLoadingData, false);
                    }
                    else if (CurLoadUIState == GUIMgr.eLoadUIType.eLoadUIType_Post)
                    {
                        UILoadStateCallFunc(GUIMgr.eLoadUIType.eLoadUIType_Post, GUIMgr.eLoadUIType.eLoadUIType_GotyaWindow, ref bActiveUILoading, ref pLoadingData, false);
                    }
                    else if (CurLoadUIState == GUIMgr.eLoadUIType.eLoadUIType_GotyaWindow)
                    {
                        UILoadStateUnInst(GUIMgr.eLoadUIType.eLoadUIType_GotyaWindow, GUIMgr.eLoadUIType.eLoadUIType_UpgradeEffectCard, ref bActiveUILoading, ref pLoadingData, false);

                        // Once the Gotya window step is done, its loaded object and GotyaWindow
                        // component are given to GotyaProcessManager, whose references
                        // ReleasePrevData cleared at the start of the load.
                        if (CurLoadUIState == GUIMgr.eLoadUIType.eLoadUIType_UpgradeEffectCard)
                        {
                            GUIMgr.CLoadUIData pLoadData = GUIMgr.instance.FindLoadUIData(GUIMgr.eLoadUIType.eLoadUIType_GotyaWindow);
                            if (pLoadData != null && pLoadData.Ref_Object != null)
                            {
                                GotyaProcessManager.instance.pGotyaWindowPrefabScript = pLoadData.Ref_Object.GetComponent<GotyaWindow>();
                                GotyaProcessManager.instance.pGotyaWindowPrefab = pLoadData.Ref_Object;
                            }
                        }
                    }
                    else if (CurLoadUIState == GUIMgr.eLoadUIType.eLoadUIType_UpgradeEffectCard)
                    {
                        UILoadStateUnInst(GUIMgr.eLoadUIType.eLoadUIType_UpgradeEffectCard, GUIMgr.eLoadUIType.eLoadUIType_GUILobbyBase, ref bActiveUILoading, ref pLoadingData, false);
                    }
                    else if (CurLoadUIState == GUIMgr.eLoadUIType.eLoadUIType_GUILobbyBase)
                    {
                        UILoadStateCallFunc(GUIMgr.eLoadUIType.eLoadUIType_GUILobbyBase, GUIMgr.eLoadUIType.eLoadUIType_HUDMyMiniInfo, ref bActiveUILoading, ref pLoadingData, false);
                    }
                    else if (CurLoadUIState == GUIMgr.eLoadUIType.eLoadUIType_HUDMyMiniInfo)
                    {
                        UILoadStateCallFunc(GUIMgr.eLoadUIType.eLoadUIType_HUDMyMiniInfo, GUIMgr.eLoadUIType.eLoadUIType_RankList, ref bActiveUILoading, ref pLoadingData, false);
                    }
                    else if (CurLoadUIState == GUIMgr.eLoadUIType.eLoadUIType_RankList)
                    {
                        UILoadStateCallFunc(GUIMgr.eLoadUIType.eLoadUIType_RankList, GUIMgr.eLoadUIType.eLoadUIType_Result_Score, ref bActiveUILoading, ref pLoadingData, true);
                    }
                    else if (CurLoadUIState == GUIMgr.eLoadUIType.eLoadUIType_Result_Score)
                    {
                        UILoadStateCallFunc(GUIMgr.eLoadUIType.eLoadUIType_Result_Score, GUIMgr.eLoadUIType.eLoadUIType_HUDMessage, ref bActiveUILoading, ref pLoadingData, false);
                    }
                    else if (CurLoadUIState == GUIMgr.eLoadUIType.eLoadUIType_HUDMessage)
                    {
                        UILoadStateCallFunc(GUIMgr.eLoadUIType.eLoadUIType_HUDMessage, GUIMgr.eLoadUIType.eLoadUIType_HUDControlStick, ref bActiveUILoading, ref pLoadingData, false);
                    }
                    else if (CurLoadUIState == GUIMgr.eLoadUIType.eLoadUIType_HUDControlStick)
                    {
                        UILoadStateCallFunc(GUIMgr.eLoadUIType.eLoadUIType_HUDControlStick, GUIMgr.eLoadUIType.eLoadUIType_End, ref bActiveUILoading, ref pLoadingData, true);

                        // After the control stick is loaded, the finger gesture script on the UI
                        // camera is told to ignore the stick's ControlStickBall child.
                        if (CurLoadUIState == GUIMgr.eLoadUIType.eLoadUIType_End && GUIMgr.instance.UIMainCamera != null)
                        {
                            FingerGestrueIntergration TempFingerScript = GUIMgr.instance.UIMainCamera.GetComponent<FingerGestrueIntergration>();

                            if (TempFingerScript != null)
                            {
                                GUIMgr.CLoadUIData LoadData = GUIMgr.instance.FindLoadUIData(GUIMgr.eLoadUIType.eLoadUIType_HUDControlStick);
                                if (LoadData != null && LoadData.pUIObject != null)
                                {
                                    TempFingerScript.m_IgnoreObject = Util.FindChildObjectFromParent(LoadData.pUIObject, "ControlStickBall");
                                }
                            }
                        }
                    }
                    else if (CurLoadUIState == GUIMgr.eLoadUIType.eLoadUIType_End)
                    {
                        // Every town panel is loaded, so the chain goes on to memory cleanup.
                        SetCurrentStateMode(GameSceneManager.eGameSceneMgrState.eGameSceneMgrState_CleanMemory);
                    }

                }
                else
                {
                    GUIMgr.CLoadUIData pLoadingData = null;

                    if (CurLoadUIState == GUIMgr.eLoadUIType.eLoadUIType_None)
                    {
                        OptionProcess.instance.InitUIData();
                        MapEventManager.instance.m_MissionMainUI = null;
                        MapEventManager.instance.m_MissionResultUI = null;
                        pHUDItemCeremony = null;
                        srcHUDItemCeremony = null;
                        CurLoadUIState = GUIMgr.eLoadUIType.eLoadUIType_NewGUIResultEffect;
                    }
                    else if (CurLoadUIState == GUIMgr.eLoadUIType.eLoadUIType_NewGUIResultEffect)
                    {
                        UILoadStateCallFunc(GUIMgr.eLoadUIType.eLoadUIType_NewGUIResultEffect, GUIMgr.eLoadUIType.eLoadUIType_HUDExpBar, ref bActiveUILoading, ref pLoadingData, false);
                    }
                    else if (CurLoadUIState == GUIMgr.eLoadUIType.eLoadUIType_HUDExpBar)
                    {
                        UILoadStateCallFunc(GUIMgr.eLoadUIType.eLoadUIType_HUDExpBar, GUIMgr.eLoadUIType.eLoadUIType_HUDHotKeyPotionSlot, ref bActiveUILoading, ref pLoadingData, false);
                    }
                    else if (CurLoadUIState == GUIMgr.eLoadUIType.eLoadUIType_HUDHotKeyPotionSlot)
                    {
                        UILoadStateCallFunc(GUIMgr.eLoadUIType.eLoadUIType_HUDHotKeyPotionSlot, GUIMgr.eLoadUIType.eLoadUIType_HUDHotKeySlot, ref bActiveUILoading, ref pLoadingData, false);
                    }
                    else if (CurLoadUIState == GUIMgr.eLoadUIType.eLoadUIType_HUDHotKeySlot)
                    {
                        UILoadStateCallFunc(GUIMgr.eLoadUIType.eLoadUIType_HUDHotKeySlot, GUIMgr.eLoadUIType.eLoadUIType_StagePickUpItem, ref bActiveUILoading, ref pLoadingData, false);
                    }
                    else if (CurLoadUIState == GUIMgr.eLoadUIType.eLoadUIType_StagePickUpItem)
                    {
                        UILoadStateCallFunc(GUIMgr.eLoadUIType.eLoadUIType_StagePickUpItem, GUIMgr.eLoadUIType.eLoadUIType_HUDItemGet, ref bActiveUILoading, ref pLoadingData, false);
                    }
                    else if (CurLoadUIState == GUIMgr.eLoadUIType.eLoadUIType_HUDItemGet)
                    {
                        UILoadStateCallFunc(GUIMgr.eLoadUIType.eLoadUIType_HUDItemGet, GUIMgr.eLoadUIType.eLoadUIType_HUDLevelUp, ref bActiveUILoading, ref pLoadingData, false);
                    }
                    else if (CurLoadUIState == GUIMgr.eLoadUIType.eLoadUIType_HUDLevelUp)
                    {
                        UILoadStateCallFunc(GUIMgr.eLoadUIType.eLoadUIType_HUDLevelUp, GUIMgr.eLoadUIType.eLoadUIType_HUDComboCount, ref bActiveUILoading, ref pLoadingData, false);
                    }
                    else if (CurLoadUIState == GUIMgr.eLoadUIType.eLoadUIType_HUDComboCount)
                    {
                        UILoadStateCallFunc(GUIMgr.eLoadUIType.eLoadUIType_HUDComboCount, GUIMgr.eLoadUIType.eLoadUIType_Tooltip, ref bActiveUILoading, ref pLoadingData, false);
                    }
                    else if (CurLoadUIState == GUIMgr.eLoadUIType.eLoadUIType_Tooltip)
                    {
                        UILoadStateCallFunc(GUIMgr.eLoadUIType.eLoadUIType_Tooltip, GUIMgr.eLoadUIType.eLoadUIType_TooltipAreaBtn, ref bActiveUILoading, ref pLoadingData, false);
                    }
                    else if (CurLoadUIState == GUIMgr.eLoadUIType.eLoadUIType_TooltipAreaBtn)
                    {
                        UILoadStateCallFunc(GUIMgr.eLoadUIType.eLoadUIType_TooltipAreaBtn, GUIMgr.eLoadUIType.eLoadUIType_HUDDungeonMenu, ref bActiveUILoading, ref pLoadingData, false);

                        // After the tooltip area step, the buff tooltip receives the event buff
                        // list. If no GUIBuffTooltip exists, Update returns early and the list is
                        // not set.
                        if( CurLoadUIState == GUIMgr.eLoadUIType.eLoadUIType_HUDDungeonMenu )
                        {
                            GUIBuffTooltip pBuffTooltip = FindObjectOfType(typeof(GUIBuffTooltip)) as GUIBuffTooltip;
                            if ( null == pBuffTooltip )
                            {
                                return;
                            }
                            pBuffTooltip.SetEventBuff(DataMgr.instance.m_listEventBuff);
                        }
                    }
                    else if (CurLoadUIState == GUIMgr.eLoadUIType.eLoadUIType_HUDDungeonMenu)
                    {
                        UILoadStateCallFunc(GUIMgr.eLoadUIType.eLoadUIType_HUDDungeonMenu, GUIMgr.eLoadUIType.eLoadUIType_HUDTargetState, ref bActiveUILoading, ref pLoadingData, false);
                    }
                    else if (CurLoadUIState == GUIMgr.eLoadUIType.eLoadUIType_HUDTargetState)
                    {
                        UILoadStateCallFunc(GUIMgr.eLoadUIType.eLoadUIType_HUDTargetState, GUIMgr.eLoadUIType.eLoadUIType_HUDMyStateBar, ref bActiveUILoading, ref pLoadingData, false);
                    }
                    else if (CurLoadUIState == GUIMgr.eLoadUIType.eLoadUIType_HUDMyStateBar)
                    {
                        UILoadStateCallFunc(GUIMgr.eLoadUIType.eLoadUIType_HUDMyStateBar, GUIMgr.eLoadUIType.eLoadUIType_HUDItemCeremony, ref bActiveUILoading, ref pLoadingData, false);
                    }
                    else if (CurLoadUIState == GUIMgr.eLoadUIType.eLoadUIType_HUDItemCeremony)
                    {
                        UILoadStateUnInst(GUIMgr.eLoadUIType.eLoadUIType_HUDItemCeremony, GUIMgr.eLoadUIType.eLoadUIType_MissionResult, ref bActiveUILoading, ref pLoadingData, false);

                        // Stores the item ceremony object and its component once they are loaded;
                        // both were cleared when the chain began.
                        if (CurLoadUIState == GUIMgr.eLoadUIType.eLoadUIType_MissionResult)
                        {
                            GUIMgr.CLoadUIData pLoadData = GUIMgr.instance.FindLoadUIData(GUIMgr.eLoadUIType.eLoadUIType_HUDItemCeremony);
                            if (pLoadData.Ref_Object != null)
                            {
                                pHUDItemCeremony = pLoadData.Ref_Object;

                                if (pHUDItemCeremony != null)
                                {
                                    srcHUDItemCeremony = pHUDItemCeremony.GetComponent<HUDItemCeremony>();
                                }
                            }
                        }
                    }
                    else if (CurLoadUIState == GUIMgr.eLoadUIType.eLoadUIType_MissionResult)
                    {
                        UILoadStateUnInst(GUIMgr.eLoadUIType.eLoadUIType_MissionResult, GUIMgr.eLoadUIType.eLoadUIType_MapEventMission, ref bActiveUILoading, ref pLoadingData, false);

                        // The loaded mission result object is stored on MapEventManager, whose
                        // field was cleared when the chain began.
                        if (CurLoadUIState == GUIMgr.eLoadUIType.eLoadUIType_MapEventMission)
                        {
                            GUIMgr.CLoadUIData pLoadData = GUIMgr.instance.FindLoadUIData(GUIMgr.eLoadUIType.eLoadUIType_MissionResult);
                            if (pLoadData.Ref_Object != null)
                            {
                                MapEventManager.instance.m_MissionResultUI = pLoadData.Ref_Object;
                            }                            
                        }
                    }
                    else if (CurLoadUIState == GUIMgr.eLoadUIType.eLoadUIType_MapEventMission)
                    {
                        UILoadStateUnInst(GUIMgr.eLoadUIType.eLoadUIType_MapEventMission, GUIMgr.eLoadUIType.eLoadUIType_MiniMap_Panel, ref bActiveUILoading, ref pLoadingData, false);

                        // Same for the main mission UI object.
                        if (CurLoadUIState == GUIMgr.eLoadUIType.eLoadUIType_MiniMap_Panel)
                        {
                            GUIMgr.CLoadUIData pLoadData = GUIMgr.instance.FindLoadUIData(GUIMgr.eLoadUIType.eLoadUIType_MapEventMission);
                            if ( pLoadData.Ref_Object != null )
                            {
                                MapEventManager.instance.m_MissionMainUI = pLoadData.Ref_Object;
                            }
                        }
                    }
                    else if (CurLoadUIState == GUIMgr.eLoadUIType.eLoadUIType_MiniMap_Panel)
                    {
                        UILoadStateCallFunc(GUIMgr.eLoadUIType.eLoadUIType_MiniMap_Panel, GUIMgr.eLoadUIType.eLoadUIType_HUDMenuPopup, ref bActiveUILoading, ref pLoadingData, false);

                        // Once its panel is loaded, the minimap is given the current zone's stage
                        // and zone IDs.
                        if (CurLoadUIState == GUIMgr.eLoadUIType.eLoadUIType_HUDMenuPopup)
                        {
                            if (MiniMapMgr.instance != null)
                            {
                                MiniMapMgr.instance.Set(MapManager.instance.m_CurrentZoneData.m_TemplateData.int_StageTID, MapManager.instance.m_CurrentZoneData.m_TemplateData.int_ZoneTID);
                            }
                        }
                    }
                    else if (CurLoadUIState == GUIMgr.eLoadUIType.eLoadUIType_HUDMenuPopup)
                    {
                        UILoadStateCallFunc(GUIMgr.eLoadUIType.eLoadUIType_HUDMenuPopup, GUIMgr.eLoadUIType.eLoadUIType_Boss_Emerge, ref bActiveUILoading, ref pLoadingData, true);
                    }
                    else if (CurLoadUIState == GUIMgr.eLoadUIType.eLoadUIType_Boss_Emerge)
                    {
                        // The boss panel is loaded only when the zone has a boss encounter entry;
                        // otherwise the chain ends here.
                        Boss_Encounter ZoneTempData = Boss_EncounterDataManager.instance.FindItemTemplate(MapManager.instance.m_CurrentZoneData.m_TemplateData.int_ZoneTID);

                        if (ZoneTempData != null)
                        {
                            UILoadStateCallFunc(GUIMgr.eLoadUIType.eLoadUIType_Boss_Emerge, GUIMgr.eLoadUIType.eLoadUIType_End, ref bActiveUILoading, ref pLoadingData, true);
                        }
                        else
                        {
                            CurLoadUIState = GUIMgr.eLoadUIType.eLoadUIType_End;
                        }
                    }
                    else if (CurLoadUIState == GUIMgr.eLoadUIType.eLoadUIType_End)
                    {
                        // If the boss panel was loaded, its image and name are filled from the
                        // zone's encounter entry.
                        Boss_Emerge pBossUI = NGUIMgr.instance.FindUIComponent("Boss_Emerge") as Boss_Emerge;
                        if (pBossUI != null)
                        {
                            Boss_Encounter ZoneTempData = Boss_EncounterDataManager.instance.FindItemTemplate(MapManager.instance.m_CurrentZoneData.m_TemplateData.int_ZoneTID);
                            if (ZoneTempData != null)
                            {
                                pBossUI.SetBossImage(ZoneTempData.text_BossImageNamePath, ZoneTempData.text_BossImageAtlasPath);
                                pBossUI.SetBossName(ZoneTempData.text_BossNamePath, ZoneTempData.text_BossNameAtlasPath);
                            }
                        }

                        SetCurrentStateMode(GameSceneManager.eGameSceneMgrState.eGameSceneMgrState_CleanMemory);
                    }
                }
            }
        }
        else if (CurrentStateMode == GameSceneManager.eGameSceneMgrState.eGameSceneMgrState_CleanMemory)
        {
            // Unless the loading page manager is waiting to release its UI, the loading page is
            // closed, or moved out of the zone when it was marked for a return to the lobby.
            if (ZoneLoadingPageManager.instance.bWaitingReleaseUI == false)
            {
                ZoneLoadingPage pZLP = ZoneLoadingPageManager.instance.CurpZoneLoadingPage;
                if (pZLP != null)
                {
                    if (pZLP.bReturnToTheLobby == false)
                    {
                        ZoneLoadingPageManager.instance.ReleaseUI();
                    }
                    else
                    {
                        pZLP.MoveOutZone();
                        pZLP.bReturnToTheLobby = false;
                    }
                }
            }


            // The two tutorial modes reposition their linked UI with different arguments; other
            // modes do nothing here.
            if(GameTutorialManager.instance.GetCurrentTutorialMode() == GameTutorialManager.eGameTutorialMode.eGameTutorialMode_ReadyTutorial)
            {
                GameTutorialManager.instance.RepositionLinkUI(2);
            }
            else if (GameTutorialManager.instance.GetCurrentTutorialMode() == GameTutorialManager.eGameTutorialMode.eGameTutorialMode_StageTutorial)
            {
                GameTutorialManager.instance.RepositionLinkUI(1);
            }



            // Clears the UI chain state so the next load starts from None, and clears
            // IsChangeScene so ResetManager waits for the coroutine started below.
            ZoneLoadingPageManager.instance.bWaitingReleaseUI = false;
            CurLoadUIState = GUIMgr.eLoadUIType.eLoadUIType_None;
            bActiveUILoading = false;
            IsChangeScene = false;

            StartCoroutine(UnloadUnusedAssetData());

            SetCurrentStateMode(GameSceneManager.eGameSceneMgrState.eGameSceneMgrState_ResetManager);
        }       
        else if (CurrentStateMode == GameSceneManager.eGameSceneMgrState.eGameSceneMgrState_ResetManager)
        {
            // Sends the saved world ID and MapManager's next spawner ID to the server, then stays
            // idle until the next StartLoadingScene.
            if (IsChangeScene == true)
            {
                // Complete Load Zone
                NetworkMng.instance.GameCon.c2sProxy.ReqMoveInZone_s(nLoadWorldID, MapManager.instance.m_StageData.m_NextSpawnerTID);			
                SetCurrentStateMode(GameSceneManager.eGameSceneMgrState.eGameSceneMgrState_None);
                FingerGestures.TestFingerDown();
                IsChangeScene = false;
                nLoadWorldID = 0;
            }
        }

        // Debug dump of every loaded Texture2D and Material to a CSV file in the persistent data
        // path.
        if (bDebugDumpTexture)
        {
            bDebugDumpTexture = false;

            Texture2D[] pTexture = (Texture2D[])Resources.FindObjectsOfTypeAll(typeof(Texture2D));
            Material[] pMaterial = (Material[])Resources.FindObjectsOfTypeAll(typeof(Material));

            string LoadUITextPath = Application.persistentDataPath;
            // The frame count in the file name keeps dumps from different frames apart.
            string FilePath = LoadUITextPath + "\\UsingAssetNameList_" + Time.frameCount.ToString() + ".CSV";

            string strTextTotal = "";
            //---------------
            strTextTotal += "====================================================================\n";
            strTextTotal += "Texture\n";
            strTextTotal += "====================================================================\n";

            float AllTexSize = 0.0f;
            int TempCount = 1;
            foreach (Texture2D pTexData in pTexture)
            {
                // Bytes per pixel are estimated from the format, with 2 for any format not listed,
                // and mipmaps are not counted. For example, a 256 by 256 RGBA32 texture gives 4 ×
                // 65536 = 262144 bytes, which is 0.25 MB.
                float BytePerPixel = 0;
                if (pTexData.format == TextureFormat.Alpha8)
                {
                    BytePerPixel = 1f;
                }
                else if (pTexData.format == TextureFormat.RGB24)
                {
                    BytePerPixel = 3f;
                }
                else if (pTexData.format == TextureFormat.RGBA32)
                {
                    BytePerPixel = 4f;
                }
                else if (pTexData.format == TextureFormat.ARGB4444)
                {
                    BytePerPixel = 2f;
                }
                else if (pTexData.format == TextureFormat.ETC_RGB4)
                {
                    BytePerPixel = 0.5f;
                }
                else
                {
                    BytePerPixel = 2f;
                }

                float fTexSize = 0;
                fTexSize = BytePerPixel * pTexData.width * pTexData.height;
                AllTexSize += fTexSize;

                // Running total in megabytes up to and including this texture, printed with four
                // decimals next to the texture's 1-based index.
                double UseMemory = AllTexSize;

                UseMemory /= 1048576.0;
                string TempStr = string.Format("{0:F4}", UseMemory);

                strTextTotal += "Texture Name ,";
                strTextTotal += pTexData.name;
                strTextTotal += ",";
                strTextTotal += pTexData.format.ToString() + "," + fTexSize.ToString();
                strTextTotal += ",";
                strTextTotal += pTexData.GetNativeTextureID();
                strTextTotal += "\n";
                strTextTotal += "Accumulation Texture Size ," + TempStr + "," + TempCount;
                strTextTotal += "\n";

                TempCount++;
            }

            // 1048576 bytes make one megabyte.
            AllTexSize = AllTexSize / 1048576.0f;
            strTextTotal += "Useing Texture Total Size : " + AllTexSize.ToString() + "MB";
            strTextTotal += "\n";
            //-------------


            strTextTotal += "====================================================================\n";
            strTextTotal += "Material\n";
            strTextTotal += "====================================================================\n";

            foreach (Material pMatData in pMaterial)
            {
                strTextTotal += "Material Name ,";
                strTextTotal += pMatData.name;
                strTextTotal += "\n";
            }

            // File.WriteAllText replaces any file with the same name.
            System.IO.File.WriteAllText(FilePath, strTextTotal);
        }
    }

    /// <summary>
    /// One step of the LoadUI chain. When no request is active, it asks GUIMgr to load the panel
    /// and marks the request active. On later frames it looks the panel up; once found, it
    /// optionally deletes the panel's bundle, logs the step time, moves CurLoadUIState to the next
    /// type and clears the flag. Until the panel appears, the state stays the same.
    /// </summary>
    private void UILoadStateCallFunc(GUIMgr.eLoadUIType eCurType, GUIMgr.eLoadUIType eNextType, ref bool bActiveUILoading, ref GUIMgr.CLoadUIData pLoadingData, bool bRelease )
    {
        if (bActiveUILoading == false)
        {
            GUIMgr.instance.LoadUIFromAssetBundle(eCurType, true);
            bActiveUILoading = true;
        }
        else
        {
            // pLoadingData is a local of Update, so it only carries this frame's lookup result.
            pLoadingData = (GUIMgr.instance.FindLoadUIData(eCurType));
            if (pLoadingData != null)
            {
                if (bRelease)
                {
                    AssetBundleManager.instance.DeleteAssetBundleList(pLoadingData.pLoadingUIInfo.AssetBundleName);
                    AssetBundleManager.instance.DeleteImmediate();

                }
                m_CurrentTimeLog = Time.realtimeSinceStartup - m_StartTimeLog;
                m_StartTimeLog = Time.realtimeSinceStartup;
                m_TotalTimeLog += m_CurrentTimeLog;
                Util.DebugLog("GameSceneMgr " + eCurType.ToString() + " (Time is " + m_CurrentTimeLog.ToString() + ")");
                CurLoadUIState = eNextType;
                bActiveUILoading = false;
            }
        }
    }

    /// <summary>
    /// Same step logic as UILoadStateCallFunc, but it passes false as the second argument of
    /// LoadUIFromAssetBundle; the chain steps that use it then read Ref_Object from the load data.
    /// </summary>
    private void UILoadStateUnInst(GUIMgr.eLoadUIType eCurType, GUIMgr.eLoadUIType eNextType, ref bool bActiveUILoading, ref GUIMgr.CLoadUIData pLoadingData, bool bRelease)
    {
        if (bActiveUILoading == false)
        {
            GUIMgr.instance.LoadUIFromAssetBundle(eCurType, false);
            bActiveUILoading = true;
        }
        else
        {
            pLoadingData = (GUIMgr.instance.FindLoadUIData(eCurType));
            if (pLoadingData != null)
            {
                if (bRelease)
                {
                    AssetBundleManager.instance.DeleteAssetBundleList(pLoadingData.pLoadingUIInfo.AssetBundleName);
                    AssetBundleManager.instance.DeleteImmediate();
                }
                
                m_CurrentTimeLog = Time.realtimeSinceStartup - m_StartTimeLog;
                m_StartTimeLog = Time.realtimeSinceStartup;
                m_TotalTimeLog += m_CurrentTimeLog;
                Util.DebugLog("GameSceneMgr " + eCurType.ToString() + " (Time is " + m_CurrentTimeLog.ToString() + ")");
                CurLoadUIState = eNextType;
                bActiveUILoading = false;
            }
        }
    }

	/// <summary>
	/// BindingWorldTemplate sets this when the target is a town; LoadEffect then picks the lobby
	/// effect and sound lists.
	/// </summary>
	private bool bLoadLobbyEffect = false;

    /// <summary>
    /// Item ceremony object and component taken from the non-town UI chain; both are set to null
    /// when either chain starts.
    /// </summary>
    public GameObject pHUDItemCeremony = null;
    public HUDItemCeremony srcHUDItemCeremony = null;

	/// <summary>
	/// Texture whose name-matched copies the unload coroutine removes, after pointing matching
	/// materials at this object.
	/// </summary>
	public Texture pCommonTexture = null;

    /// <summary>
    /// Texture named DungeonInUI found during the last RemoveUnusedTextureType1 pass, or null if
    /// none was found.
    /// </summary>
    private Texture m_DungeonUITexture = null;

    /// <summary>
    /// Texture names queued for removal, used as sets whose key and value are the same name.
    /// RemoveUnusedTextureType1 empties the Type1 set and RemoveUnusedTextureType2 empties the
    /// Type2 set.
    /// </summary>
    private Dictionary<string, string> UnusedTextureRemoveListType1 = new Dictionary<string, string>();
    private Dictionary<string, string> UnusedTextureRemoveListType2 = new Dictionary<string, string>();

    public Texture GetDungeonUITexture()
    {
        return m_DungeonUITexture;
    }

    /// <summary>
    /// Queues a name once; repeats are ignored.
    /// </summary>
    public void AddUnusedTextureRemoveType1(string TextureName)
    {
        if (UnusedTextureRemoveListType1.ContainsKey(TextureName) == false)
        {
            UnusedTextureRemoveListType1.Add(TextureName, TextureName);
        }
    }

    /// <summary>
    /// Unloads every loaded texture whose name is in the Type1 set, then empties the set. A texture
    /// named DungeonInUI is kept in m_DungeonUITexture unless that name is queued. For example,
    /// with ZoneLoadingImage queued, every texture of that name is unloaded and counted.
    /// </summary>
    public void RemoveUnusedTextureType1()
    {
        m_DungeonUITexture = null;

        int nCount = 0;
        Texture[] pTexture = (Texture[])Resources.FindObjectsOfTypeAll(typeof(Texture));
        foreach (Texture pData in pTexture)
        {
            if (pData != null)
            {
                if (UnusedTextureRemoveListType1.ContainsKey(pData.name) == true)
                {
                    Debug.LogWarning("Delete Type1 Texture Name---->" + pData.name);
                    Resources.UnloadAsset(pData);
                    nCount++;
                }
                else if (pData.name.Equals("DungeonInUI") == true)
                {
                    m_DungeonUITexture = pData;
                }
            }
        }

        Debug.LogError("Delete Type1 Texture Count---->" + nCount);

        UnusedTextureRemoveListType1.Clear();

        m_CurrentTimeLog = Time.realtimeSinceStartup - m_StartTimeLog;
        m_StartTimeLog = Time.realtimeSinceStartup;
        m_TotalTimeLog += m_CurrentTimeLog;
        Util.DebugLog("GameSceneMgr " + "Unload Unused Texture Type 1" + " (Time is " + m_CurrentTimeLog.ToString() + ") + Total(" + m_TotalTimeLog + ")");
    }

    /// <summary>
    /// Same as the Type1 queue, for the set that RemoveUnusedTextureType2 empties.
    /// </summary>
    public void AddUnusedTextureRemoveType2(string TextureName)
    {
        if (UnusedTextureRemoveListType2.ContainsKey(TextureName) == false)
        {
            UnusedTextureRemoveListType2.Add(TextureName, TextureName);
        }
    }

    /// <summary>
    /// Unloads every loaded texture whose name is in the Type2 set, then empties it;
    /// RegisterWorldAssetBundle fills and drains this set within one call.
    /// </summary>
    public void RemoveUnusedTextureType2()
    {
        int nCount = 0;
        Texture[] pTexture = (Texture[])Resources.FindObjectsOfTypeAll(typeof(Texture));
        foreach (Texture pData in pTexture)
        {
            if (pData != null)
            {
                if (UnusedTextureRemoveListType2.ContainsKey(pData.name) == true)
                {
                    Debug.LogWarning("Delete Type2 Texture Name---->" + pData.name);
                    Resources.UnloadAsset(pData);
                    nCount++;
                }
            }
        }
        
        Debug.LogError("Delete Type2 Texture Count---->" + nCount);

        UnusedTextureRemoveListType2.Clear();

        m_CurrentTimeLog = Time.realtimeSinceStartup - m_StartTimeLog;
        m_StartTimeLog = Time.realtimeSinceStartup;
        m_TotalTimeLog += m_CurrentTimeLog;
        Util.DebugLog("GameSceneMgr " + "Unload Unused Texture Type 2" + " (Time is " + m_CurrentTimeLog.ToString() + ") + Total(" + m_TotalTimeLog + ")");
    }
	
}
