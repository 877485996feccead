// The start's scenes: what the engine would read from each scene file, built on the engine stand-in.
// Each scene gets one GameObject per scripted object, with the components and inspector fields that
// the code shows there (what it finds by name or type and which fields it uses without a null check).
// Fields the code checks for null stay null. A scene's objects are built inactive and activated
// together once their fields are set, so Awake sees the fields as it does on a scene load.
using System;
using System.Collections.Generic;
using UnityEngine;

static partial class Scenes
{
    public const string First = "StartScene";

    /// <summary>The folder the code's patch settings point at (a file:// URL ending in "/").</summary>
    public static string PatchServerUrl;

    /// <summary>This machine: where NetworkMng connects to the gate server.</summary>
    public const string GateServerIP = "127.0.0.1";

    public static void Load(string name)
    {
        List<GameObject> roots = new List<GameObject>();
        switch (name)
        {
            case "StartScene": StartSceneObjects(roots); break;
            case "PatchProcess": PatchProcessObjects(roots); break;
            case "LogInGame": LogInGameObjects(roots); break;
            default:
                bool built = false;
                WorldScene(name, roots, ref built);
                if (!built) DevScene(name, roots, ref built);
                if (!built) ConverterScene(name, roots, ref built);
                if (!built) Console.WriteLine("[start] scene " + name + ": no objects of its own known from the code");
                break;
        }
        foreach (GameObject root in roots) root.SetActive(true);
    }

    // ---- StartScene: src/StartScene.cs with its LoadingPrefab; the managers kept from here on ----
    static void StartSceneObjects(List<GameObject> roots)
    {
        // A prefab is no scene object: the template sits under an inactive holder, so it gets no
        // messages and is not found, while Instantiate copies it as an active tree.
        GameObject prefabs = new GameObject("(prefabs)");
        prefabs.SetActive(false);

        StartScene start = Root(roots, "StartScene").AddComponent<StartScene>();
        start.LoadingPrefab = LoadingPrefab(prefabs);

        // NetworkMng keeps itself (DontDestroyOnLoad); one made on demand has UseNetworkMode off.
        NetworkMng net = Root(roots, "NetworkMng").AddComponent<NetworkMng>();
        net.UseNetworkMode = true;
        net.m_strGateServerIP = GateServerIP;
        // DataMgr (the account's client data) keeps no object itself: it sits on the one NetworkMng keeps.
        net.gameObject.AddComponent<DataMgr>();
        // Kept with it: the game's settings (the Kakao sign-in the login sets is read in the lobby) and
        // the Kakao message texts the game server sends at login.
        net.gameObject.AddComponent<ClientGameDefine>();
        net.gameObject.AddComponent<KakaoPushStringMgr>();

        // TemplateDataManager takes its SQLiteHandler from its own GameObject, and TemplateControlManager
        // keeps that object; the tables it loads in PatchProcess are read in later scenes, so their
        // managers sit on the same kept object.
        GameObject data = Root(roots, "TemplateDataManager");
        data.AddComponent<SQLiteHandler>();
        data.AddComponent<TemplateDataManager>();
        data.AddComponent<TemplateControlManager>();
        foreach (Type t in TemplateManagers) data.AddComponent(t);
    }

    // The managers TemplateControlManager.LoadBinaryTemplateProcess fills, in its order.
    static readonly Type[] TemplateManagers =
    {
        typeof(Animation_BaseDataManager), typeof(CharacterEquipTemplateManager), typeof(Character_BulletDataManager),
        typeof(Character_SkillDataManager), typeof(Character_SkillLearnDataManager), typeof(CharacterBaseTemplateManager),
        typeof(CharacterLevelTemplateManager), typeof(Combo_BaseDataManager), typeof(Effect_BaseDataManager),
        typeof(EffectSound_HitDataManager), typeof(ItemTemplateManager), typeof(MessageRule_BaseDataManager),
        typeof(MessageStringManager), typeof(Mob_BaseDataManager), typeof(Option_BaseDataManager),
        typeof(Animation_GroupDataManager), typeof(Sound_BaseDataManager), typeof(Stage_BaseDataManager),
        typeof(Status_BaseDataManager), typeof(Status_ParamDataManager), typeof(SubState_HitDataManager),
        typeof(SubState_InteractionDataManager), typeof(TermsDataManager), typeof(Zone_BaseDataManager),
        typeof(LocalOptionDataManager), typeof(Item_CostumeDataManager), typeof(Store_BaseDataManager),
        typeof(Store_CashDataManager), typeof(Store_AosCashDataManager), typeof(Store_IosCashDataManager),
        typeof(Option_FixOptionDataMgr), typeof(Option_OptionValueDataMgr), typeof(Store_FunctionDataManager),
        typeof(ZoneLoading_BaseDataManager), typeof(ZoneLoading_ImageDataManager), typeof(ZoneLoading_TipDataManager),
        typeof(Character_AttendBaseManager), typeof(Store_SlotDataManager), typeof(Reward_BaseDataManager),
        typeof(Reward_ItemDataManager), typeof(Item_UpgradeTypeEffectDataMgr), typeof(Item_NeedUpgradeExpDataMgr),
        typeof(Item_UpgradeCostDataMgr), typeof(MapEvent_BaseDataManager), typeof(MapEvent_MissionDataManager),
        typeof(MapEvent_RewardDataManager), typeof(Animation_GotyaDataManager), typeof(Boss_EncounterDataManager),
        typeof(Stage_RewardDataManager), typeof(Quest_BaseDataManager), typeof(Quest_EventDataManager),
        typeof(BadChat_DataMgr), typeof(CreditDataManager), typeof(RequestString_DataMgr),
        typeof(Stage_GroupDataManager), typeof(CharacterBuddyEffect_DataMgr),
    };

    /// <summary>The loading screen under its UI root: GUILoading (versions, the patch warning) and the
    /// ConnectProgress bar that the patch and the connections report to.</summary>
    static void LoadingScreen(GameObject uiRoot)
    {
        GUILoading loading = Child(uiRoot, "GUILoading").AddComponent<GUILoading>();
        loading.ParentRoot = uiRoot.AddComponent<UIRoot>();
        loading.m_MoonSprite = Child(loading.gameObject, "Moon").AddComponent<UISprite>();
        loading.m_PatchWarning = Child(loading.gameObject, "PatchWarning").AddComponent<UILabel>();
        loading.m_APKVer = Child(loading.gameObject, "APKVer").AddComponent<UILabel>();
        loading.m_BundleVer = Child(loading.gameObject, "BundleVer").AddComponent<UILabel>();
        ConnectProgress progress = Child(uiRoot, "ConnectProgress").AddComponent<ConnectProgress>();
        progress.pConnectProgress = Child(progress.gameObject, "Progress");
        progress.pGUILabel = Child(progress.pConnectProgress, "Label").AddComponent<UILabel>();
        progress.pProgressBar = Child(progress.pConnectProgress, "ProgressBar").AddComponent<UISlicedSprite>();
        progress.pProgressBar_Base = Child(progress.pConnectProgress, "ProgressBar_Base").AddComponent<UISprite>();
    }

    /// <summary>The loading screen (src/GUILoading.cs) with CyronexAlarm, ConnectProgress and the patch
    /// settings. GUILoading keeps the "UI Root (GUILoading)" that others find by that name.</summary>
    static GameObject LoadingPrefab(GameObject holder)
    {
        GameObject prefab = Child(holder, "LoadingPrefab");
        GameObject uiRoot = Child(prefab, "UI Root (GUILoading)");
        LoadingScreen(uiRoot);

        GateServicePopup(Child(uiRoot, "CyronexAlarm").AddComponent<CyronexAlarm>(), holder);

        // The game connection's overlays (GameClient's reconnect), kept with the loading screen.
        ReConnect reconnect = Child(uiRoot, "ReConnect").AddComponent<ReConnect>();
        reconnect.pUISprite = Child(reconnect.gameObject, "Spinner").AddComponent<UISprite>();
        reconnect.pUILabel = Child(reconnect.gameObject, "Label").AddComponent<UILabel>();
        PartyReConnect partyReconnect = Child(uiRoot, "PartyReConnect").AddComponent<PartyReConnect>();
        partyReconnect.pUISprite = Child(partyReconnect.gameObject, "Spinner").AddComponent<UISprite>();
        partyReconnect.pUILabel = Child(partyReconnect.gameObject, "Label").AddComponent<UILabel>();

        // A released player's settings (the gate service, then the real patch branch), with every
        // address pointing at this machine: the patch server and the gate service are a local folder.
        AssetBundlePatchManager patch = Child(prefab, "AssetBundlePatchManager").AddComponent<AssetBundlePatchManager>();
        patch.ServerSelect = AssetBundlePatchManager.ePatchServerType.RealServer;
        patch.AndroidMainServerPatchFile = "Android_PatchServerPath.txt";
        patch.TestServerURL = PatchServerUrl;
        patch.MainServerURL = PatchServerUrl;
        patch.TestCyronexGateDomain = PatchServerUrl;
        patch.RealCyronexGateDomain = PatchServerUrl;
        return prefab;
    }

    // ---- PatchProcess: src/PatchProcess.cs (its NextScene is "LogInGame") ----
    static void PatchProcessObjects(List<GameObject> roots)
    {
        Root(roots, "PatchProcess").AddComponent<PatchProcess>();
    }

    // ---- LogInGame: the login form and the terms panel, both found through NGUIMgr ----
    static void LogInGameObjects(List<GameObject> roots)
    {
        // NGUIMgr sits in the kept root (GUILogin keeps it): the game finds the login's screens
        // through it after a logout too.
        GameObject uiRoot = Root(roots, "UI Root (Login)");
        Child(uiRoot, "NGUIMgr").AddComponent<NGUIMgr>();

        GameObject form = Child(uiRoot, "GUILogin");
        form.AddComponent<GUIWidgetGroup>();
        GUILogin login = form.AddComponent<GUILogin>();
        login.ParentRoot = uiRoot.AddComponent<UIRoot>();
        login.m_objNickName = Child(form, "NickName");
        login.m_MyNick_ErrorMsg = Child(login.m_objNickName, "ErrorMsg").AddComponent<UILabel>();
        login.m_FriendNick_ErrorMsg = Child(form, "FriendNickErrorMsg").AddComponent<UILabel>();
        login.m_SlicedSprite = Child(form, "SlicedSprite").AddComponent<UISlicedSprite>();

        GameObject termsPanel = Child(uiRoot, "Terms");
        termsPanel.AddComponent<GUIWidgetGroup>();
        Terms terms = termsPanel.AddComponent<Terms>();
        terms.m_ValvotoBox = CheckBox(termsPanel, "ValvotoBox", "OnActivateValvoto");
        terms.m_PrivateBox = CheckBox(termsPanel, "PrivateBox", "OnActivatePrivate");
        terms.m_Valvoto_Mobile = Child(termsPanel, "ValvotoMobile").AddComponent<UILabel>();
        terms.m_Private_Info = Child(termsPanel, "PrivateInfo").AddComponent<UILabel>();
        // The panel's parts stay hidden until Terms.Open shows them (SetActiveRecursively).
        foreach (Transform part in termsPanel.transform) part.gameObject.SetActive(false);

        // The message boxes the login's buttons open (NGUIMgr.OpenMessageBox).
        GameObject box = Child(uiRoot, "GUIMessageBox");
        box.AddComponent<GUIWidgetGroup>();
        ScreenObject<GUIMessageBox>(box);
        LogInGamePhoneObjects(uiRoot, login);
    }

    // ---- the parts kept in their own files ----
    /// <summary>The game's scenes past login (ShowCase2): World.cs.</summary>
    static partial void WorldScene(string name, List<GameObject> roots, ref bool built);
    /// <summary>The developer scenes started with --scene: DevScenes.cs.</summary>
    static partial void DevScene(string name, List<GameObject> roots, ref bool built);
    /// <summary>The template converter scene (TemplateConvertTool): Converter.cs.</summary>
    static partial void ConverterScene(string name, List<GameObject> roots, ref bool built);
    /// <summary>GUIMgr's screen list (m_LoadingUIInfoList) and link anchors (m_LinkUIPosition): Screens.cs.</summary>
    static partial void ScreenList(GUIMgr guiMgr);
    /// <summary>LogInGame's sign-in, nickname and referral panels: Login.cs.</summary>
    static partial void LogInGamePhoneObjects(GameObject uiRoot, GUILogin login);
    /// <summary>Zone, character, monster, drop and effect prefabs from asset bundles: World.cs.</summary>
    static partial void WorldAsset(string bundle, string name, Type type, ref UnityEngine.Object asset);
    /// <summary>Screen prefabs (lobby, HUD, popups, grid items) from asset bundles: Screens.cs.</summary>
    static partial void ScreenAsset(string bundle, string name, Type type, ref UnityEngine.Object asset);

    /// <summary>What an asset bundle holds under that name: the start builds it (Engine.AssetLoadRequested).</summary>
    public static UnityEngine.Object Asset(string bundle, string name, Type type)
    {
        UnityEngine.Object asset = null;
        WorldAsset(bundle, name, type, ref asset);
        if (asset == null) ScreenAsset(bundle, name, type, ref asset);
        return asset;
    }

    static CustomUICheckBox CheckBox(GameObject receiver, string name, string handler)
    {
        CustomUICheckBox box = Child(receiver, name).AddComponent<CustomUICheckBox>();
        box.startsChecked = false;
        box.eventReceiver = receiver;
        box.functionName = handler;
        return box;
    }

    // ---- building ----
    static GameObject Root(List<GameObject> roots, string name)
    {
        GameObject go = new GameObject(name);
        go.SetActive(false);
        roots.Add(go);
        return go;
    }

    static GameObject Child(GameObject parent, string name)
    {
        GameObject go = new GameObject(name);
        go.transform.parent = parent.transform;
        return go;
    }
}
