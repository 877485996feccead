// The start's world: the game scene past login (ShowCase2) and what the game's asset bundles hold
// for it (zones, part and monster meshes, animation models, materials, sounds, effects). As for the
// other scenes, each object gets the components and inspector fields the code shows there; the
// character, monster and drop prefabs are built per template row, generic over the row's names.
// Art is a blank placeholder: meshes are empty renderers, clips only have a name and a length.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

// The tests load the world's scene and assets as the start does.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Game.Tests")]

static partial class Scenes
{
    // ---- ShowCase2: the town and the dungeons are played here (GameSceneManager loads the zones) ----
    static partial void WorldScene(string name, List<GameObject> roots, ref bool built)
    {
        if (name != "ShowCase2") return;
        built = true;

        // NGUIMgr first: the widget groups below register with it when they wake.
        Root(roots, "NGUIMgr").AddComponent<NGUIMgr>();
        GameObject uiRoot = Root(roots, "UI Root (2D)");
        uiRoot.AddComponent<UIRoot>();
        GameObject uiCamera = Child(uiRoot, "UIMainCamera");
        uiCamera.tag = "GUICamera";
        uiCamera.AddComponent<UICamera>();
        // NGUI's camera: orthographic, a unit of the UI a pixel of the screen
        Camera uiView = uiCamera.AddComponent<Camera>();
        uiView.orthographic = true;
        uiView.orthographicSize = Screen.height / 2f;
        uiCamera.AddComponent<FingerGestrueIntergration>().NGUICamera = uiView;

        GUIMgr gui = Root(roots, "GUIMgr").AddComponent<GUIMgr>();
        gui.UIMainCamera = uiCamera;
        ScreenList(gui);
        // The box-opening scene's manager (gacha and upgrade): its window goes to the main panel's centre.
        Root(roots, "GotyaProcessManager").AddComponent<GotyaProcessManager>().LinkUIAnchor =
            gui.m_LinkUIPosition[(int)GUIMgr.eUILinkPType.eUILinkPType_MP_Center];

        // The message box with its boxes and buttons (Screens.cs); the tooltips and the minimap come
        // with the dungeon's screens.
        GameObject box = Child(uiCamera, "GUIMessageBox");
        box.AddComponent<GUIWidgetGroup>();
        ScreenObject<GUIMessageBox>(box);
        // the nickname (and in the dungeon HP and ping) over each character, found through NGUIMgr
        GameObject headInfo = Child(uiCamera, "GUICharacterHeadInfo");
        headInfo.AddComponent<GUIWidgetGroup>();
        ScreenObject<GUICharacterHeadInfo>(headInfo);
        // the low-HP screen effect HUDMyState finds through NGUIMgr
        GameObject screenEffect = Child(uiCamera, "ScreenEffect");
        screenEffect.AddComponent<GUIWidgetGroup>();
        ScreenObject<ScreenEffect>(screenEffect);
        // the buffs' icons, eight slots at the main panel's top left (GameTutorialManager's paths), BuffManager finds them through NGUIMgr
        GameObject buffs = Child(gui.m_LinkUIPosition[(int)GUIMgr.eUILinkPType.eUILinkPType_MP_TopLeft], "HUDBuffManager");
        buffs.AddComponent<GUIWidgetGroup>();
        HUDBuffManager hudBuffs = ScreenObject<HUDBuffManager>(buffs);
        for (int i = 1; i <= 8; i++) hudBuffs.m_BuffObjectList.Add(ScreenObject<BuffObject>(Child(buffs, "Buff_" + i)));

        // The tutorial's manager: the panel its talks, windows, descriptions and block go under, the
        // block, and a slot for each button a stage step marks (the buttons carry GameTutorialSelectBTN).
        GameTutorialManager tutorial = Root(roots, "GameTutorialManager").AddComponent<GameTutorialManager>();
        GameObject tutorialPanel = Child(uiCamera, "TutorialPanel");
        tutorial.m_LinkedDialogUI = tutorial.m_LinkedTutorialInfoUI = tutorial.m_LinkedTutorialMessageUI = tutorial.m_LinkedTutorialBlockUI = tutorialPanel;
        tutorial.m_LinkedTutorialBlock = ScreenPrefab("GameTutorialStartBlock", typeof(GameTutorialStartBlock));
        foreach (GameTutorialManager.eStageTutorialBtn button in Enum.GetValues(typeof(GameTutorialManager.eStageTutorialBtn)))
            if (button != GameTutorialManager.eStageTutorialBtn.StageTutorialBtn_None)
            {
                tutorial.m_LinkedSelectStageBtn.Add(null);
                tutorial.m_LinkedSelectStageBtnPos.Add(Vector3.zero);
            }

        ZoneLoadingPageManager loadingPages = Root(roots, "ZoneLoadingPageManager").AddComponent<ZoneLoadingPageManager>();
        loadingPages.LinkPanel = Child(uiCamera, "ZoneLoadingPanel");
        loadingPages.UIPrefabData = ScreenPrefab("ZoneLoadingPage", typeof(ZoneLoadingPage));

        // The map and its stage.
        MapManager map = Root(roots, "MapManager").AddComponent<MapManager>();
        map.m_StageData = Child(map.gameObject, "StageData").AddComponent<StageData>();

        CameraCtrl mainCamera = Cameras(roots);
        mainCamera.gameObject.AddComponent<AudioListener>();
        // the object the menu sounds are played under (SoundMgr.UISoundPlay)
        mainCamera.m_SoundObject = Child(mainCamera.gameObject, "SoundObject");

        Root(roots, "EffectProcessManager").AddComponent<EffectProcessManager>();
        // the hits' processing and the combo and hit rates it keeps (HitProcess takes its calculator on Awake)
        GameObject hits = Root(roots, "HitProcess");
        hits.AddComponent<ComboHitCalculator>();
        hits.AddComponent<HitProcess>();
        Root(roots, "EffectPrefabMgr").AddComponent<EffectPrefabMgr>().m_Shapes = new List<GameObject>();
        SoundMgr sound = Root(roots, "SoundMgr").AddComponent<SoundMgr>();
        sound.m_AudioClipInfos = new AudioClipInfo[0];
        sound.pMainCamera = mainCamera.gameObject;
        // The options the settings popups find by this name (it keeps itself); a LinkPanel lets them in.
        OptionProcess option = Root(roots, "OptionProcess").AddComponent<OptionProcess>();
        option.LinkPanel = Child(option.gameObject, "LinkPanel");

        // Every character and monster the rows name, by prefab name; the prefabs sit under an inactive
        // holder, so they get no messages and are not found, while Instantiate copies them as active trees.
        GameObject prefabs = new GameObject("(prefabs)");
        prefabs.SetActive(false);
        CharacterPrefabMgr characters = Root(roots, "CharacterPrefabMgr").AddComponent<CharacterPrefabMgr>();
        characters.m_Shapes = new List<GameObject>();
        foreach (CharacterBaseTemplateData row in CharacterBaseTemplateManager.instance.GetTemplateContainer().Values)
            AddShape(characters.m_Shapes, prefabs, row.text_CharPrefabName, CharacterPrefab);
        foreach (Mob_BaseData row in Mob_BaseDataManager.instance.GetAllTemplateData())
            AddShape(characters.m_Shapes, prefabs, row.text_MobPrefabName,
                row.int_MobType == MOB_TYPE_DEF.MOB_TYPE_PORTAL ? PortalPrefab<ZoneMoveEvent>
                : row.int_MobType == MOB_TYPE_DEF.MOB_TYPE_BOSSZONE ? PortalPrefab<Boss_TriggerEvent>
                : (Action<GameObject>)MonsterPrefab);

        // The drop prefabs, by ItemPrefabMgr's indexes: [0] gold, [2] any other item.
        ItemPrefabMgr items = Root(roots, "ItemPrefabMgr").AddComponent<ItemPrefabMgr>();
        items.m_DropItemTypeList = new List<GameObject> { DropPrefab(prefabs, "DropGold"), null, DropPrefab(prefabs, "DropItem") };
    }

    /// <summary>The cameras CameraMgr shakes, by name, and the ones the code finds by CameraCtrl name;
    /// CameraScrolling follows the target with them. Gives the main camera.</summary>
    static CameraCtrl Cameras(List<GameObject> roots)
    {
        GameObject cameras = Root(roots, "CameraMgr");
        cameras.AddComponent<CameraMgr>();
        CameraCtrl defaultCamera = WorldCamera(cameras, "Default Camera", "Default");
        CameraCtrl mainCamera = WorldCamera(cameras, "Main Camera", "Main");
        mainCamera.tag = "MainCamera";
        CameraCtrl mapCamera = WorldCamera(cameras, "Map Camera", "MapCamera");
        CameraScrolling scrolling = cameras.AddComponent<CameraScrolling>();
        scrolling.m_TargetCamera = mainCamera;
        scrolling.m_BackGroundCamera = mapCamera;
        scrolling.m_FrontCamera = defaultCamera;
        return mainCamera;
    }

    static CameraCtrl WorldCamera(GameObject parent, string name, string ctrlName)
    {
        GameObject go = Child(parent, name);
        go.AddComponent<Camera>().orthographic = true;
        CameraCtrl ctrl = go.AddComponent<CameraCtrl>();
        SetField(ctrl, "m_CameraName", ctrlName);
        return ctrl;
    }

    /// <summary>Sets an inspector field the script keeps private ([SerializeField]), as the scene file does.</summary>
    static void SetField(object target, string field, object value)
    {
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(target, value);
    }

    static void AddShape(List<GameObject> shapes, GameObject holder, string name, Action<GameObject> build)
    {
        if (string.IsNullOrEmpty(name) || name == "none" || shapes.Exists(s => s.name == name)) return;
        GameObject prefab = Child(holder, name);
        build(prefab);
        shapes.Add(prefab);
    }

    /// <summary>A player character: movement, state machine, combat and buffs on the root; CharacterBase
    /// on a child, under which the part meshes are put, shaken when hit; the shadow CharacterCtrl looks for.</summary>
    static void CharacterPrefab(GameObject prefab)
    {
        ObjectPrefab(prefab);
        prefab.AddComponent<CharacterController>().center = new Vector3(0f, 1f, 0f);
        prefab.AddComponent<CharacterCtrl>();
        prefab.AddComponent<AttackProcess>();
        prefab.AddComponent<BuffManager>();
        GameObject body = Child(prefab, "Character");
        body.AddComponent<CharacterBase>();
        body.AddComponent<ITweenShake>();
    }

    /// <summary>A monster or NPC: NPCPackage adds its controller and combat by its row and puts the mesh
    /// under "RenderObject".</summary>
    static void MonsterPrefab(GameObject prefab)
    {
        ObjectPrefab(prefab);
        prefab.AddComponent<NPCPackage>();
        prefab.AddComponent<AnimationController>();
        Child(prefab, "RenderObject");
    }

    static void ObjectPrefab(GameObject prefab)
    {
        prefab.AddComponent<ObjectInfo>();
        prefab.AddComponent<RuntimeObjectData>();
        prefab.AddComponent<ClientFsmManager>();
        Child(prefab, "Shadow").AddComponent<ShadowObject>();
    }

    /// <summary>A portal (or boss trigger): Root/Clear holds the event and its trigger for the player,
    /// Root/NonClear what shows while the zone is not cleared.</summary>
    static void PortalPrefab<T>(GameObject prefab) where T : Component
    {
        prefab.AddComponent<ObjectInfo>();
        GameObject root = Child(prefab, "Root");
        GameObject clear = Child(root, "Clear");
        BoxCollider trigger = clear.AddComponent<BoxCollider>();
        trigger.isTrigger = true;
        trigger.size = new Vector3(2f, 4f, 2f);
        clear.AddComponent<T>();
        Child(root, "NonClear");
    }

    static GameObject DropPrefab(GameObject holder, string name)
    {
        GameObject prefab = Child(holder, name);
        prefab.AddComponent<SphereCollider>().isTrigger = true;
        DropItemObject drop = prefab.AddComponent<DropItemObject>();
        drop.m_EffectLink = Child(prefab, "Effect");
        drop.m_ShadowRenderer = Child(prefab, "Shadow").AddComponent<MeshRenderer>();
        return prefab;
    }

    // ---- what the asset bundles hold ----
    static GameObject s_assets;

    static partial void WorldAsset(string bundle, string name, Type type, ref UnityEngine.Object asset)
    {
        string path = name.Replace('\\', '/');
        string file = System.IO.Path.GetFileNameWithoutExtension(path);
        if (bundle == null)
        {
            // The Resources folder: the sound player SoundMgr copies, effects by Effect_Base row.
            if (path == "Sound/SoundObject") asset = SoundObjectPrefab();
            else foreach (Effect_BaseData effect in Effect_BaseDataManager.instance.GetTemplateData().Values)
                if (GameItemResourceManager.instance.GetEffectLoadPath(effect.text_BundlePathName, "Effect") + effect.text_EffectName == path)
                {
                    GameObject prefab = AssetObject(effect.PlayEffectName);
                    prefab.AddComponent<EffectPackage>();
                    asset = prefab;
                    return;
                }
            return;
        }
        string ext = System.IO.Path.GetExtension(path).ToLowerInvariant();
        if (ext == ".prefab")
        {
            foreach (Zone_BaseData zone in Zone_BaseDataManager.instance.GetTemplateContainer().Values)
                if (RowPath(zone.text_ZonePath, zone.text_ZonePrefabName + ".prefab") == path) { asset = ZonePrefab(file); return; }
        }
        else if (ext == ".fbx")
        {
            foreach (Animation_BaseData clip in Animation_BaseDataManager.instance.GetTemplateContainer().Values)
                if (RowPath(clip.text_AnimationPath, clip.text_AnimationClip) == path) { asset = AnimationModel(file, clip); return; }
            // the box-opening scene's clips (Animation_Gotya), each named as the part after '@'
            foreach (Animation_GotyaData row in Animation_GotyaDataManager.instance.GetTemplateContainer().Values)
                if (RowPath(row.text_AnimationPath, row.text_AnimationClip_01) == path || RowPath(row.text_AnimationPath, row.text_AnimationClip_02) == path)
                {
                    GameObject model = AssetObject(file);
                    model.AddComponent<Animation>().AddClip(new AnimationClip { name = file.Substring(file.IndexOf('@') + 1), length = 1f }, file.Substring(file.IndexOf('@') + 1));
                    asset = model;
                    return;
                }
            asset = MeshModel(file);
        }
        else if (ext == "")
        {
            // the box-opening scene's model (Animation_Gotya)
            foreach (Animation_GotyaData row in Animation_GotyaDataManager.instance.GetTemplateContainer().Values)
                if (RowPath(row.text_MeshPath, row.text_MeshName) == path) { asset = MeshModel(file); return; }
        }
        else if (ext == ".mat") asset = new Material(Shader.Find("Diffuse")) { name = file };
        else if (ext == ".ogg" || ext == ".wav" || ext == ".mp3") asset = AudioClip.Create(file, 44100, 1, 44100, false, false); // a second of silence
    }

    static string RowPath(string folder, string file)
    {
        return folder.Replace('\\', '/') + "/" + file;
    }

    /// <summary>A template object for an asset: kept across scenes under an inactive holder, so it gets
    /// no messages and is not found, while Instantiate copies it as an active tree.</summary>
    static GameObject AssetObject(string name)
    {
        if (!s_assets)
        {
            s_assets = new GameObject("(asset bundles)");
            s_assets.SetActive(false);
            UnityEngine.Object.DontDestroyOnLoad(s_assets);
        }
        return Child(s_assets, name);
    }

    /// <summary>The object SoundMgr copies for each sound it plays.</summary>
    static GameObject SoundObjectPrefab()
    {
        GameObject prefab = AssetObject("SoundObject");
        prefab.AddComponent<AudioSource>();
        prefab.AddComponent<SoundObject>();
        return prefab;
    }

    /// <summary>A zone: the root tagged Map, with its MapCollision.</summary>
    static GameObject ZonePrefab(string name)
    {
        GameObject zone = AssetObject(name);
        zone.tag = "Map";
        MapCollision(Child(zone, "MapCollision"));
        return zone;
    }

    /// <summary>A zone's MapCollision: the walkable Ground (a box whose top is y = 0) and the walls
    /// GroundAreaData and the cameras take their bounds from.</summary>
    static void MapCollision(GameObject collision)
    {
        collision.tag = "MapCollision";
        Wall(collision, "Ground", new Vector3(0f, -0.5f, 0f), new Vector3(60f, 1f, 30f)).gameObject.AddComponent<Ground>();
        Wall(collision, "Bottom", new Vector3(0f, -2f, 0f), new Vector3(60f, 1f, 30f));
        Wall(collision, "Top", new Vector3(0f, 20f, 0f), new Vector3(60f, 1f, 30f));
        Wall(collision, "Left", new Vector3(-30.5f, 5f, 0f), new Vector3(1f, 10f, 30f));
        Wall(collision, "Right", new Vector3(30.5f, 5f, 0f), new Vector3(1f, 10f, 30f));
        Wall(collision, "Back", new Vector3(0f, 5f, -15.5f), new Vector3(60f, 10f, 1f));
        Wall(collision, "front", new Vector3(0f, 5f, 15.5f), new Vector3(60f, 10f, 1f));
    }

    static BoxCollider Wall(GameObject parent, string name, Vector3 position, Vector3 size)
    {
        GameObject go = Child(parent, name);
        go.layer = LayerMask.NameToLayer(name == "Ground" ? "Ground" : "Collider");
        go.transform.localPosition = position;
        BoxCollider box = go.AddComponent<BoxCollider>();
        box.size = size;
        return box;
    }

    /// <summary>A model (part or monster mesh): an Animation the clips are added to, a blank renderer,
    /// and the "Root" bone holding the attach points, named as eAttachPointType.</summary>
    static GameObject MeshModel(string name)
    {
        GameObject model = AssetObject(name);
        model.AddComponent<Animation>();
        model.AddComponent<SkinnedMeshRenderer>();
        GameObject root = Child(model, "Root");
        foreach (AttachPointManager.eAttachPointType point in Enum.GetValues(typeof(AttachPointManager.eAttachPointType)))
            if (point != AttachPointManager.eAttachPointType.None) Child(root, point.ToString());
        return model;
    }

    /// <summary>An animation model ("Model@Clip.FBX"): its Animation holds the clip, named as the row's
    /// AnimationUseClipName and as long as its TotalTime.</summary>
    static GameObject AnimationModel(string name, Animation_BaseData row)
    {
        GameObject model = AssetObject(name);
        AnimationClip clip = new AnimationClip { name = row.AnimationUseClipName, length = Mathf.Max(row.float_TotalTime, 0f) };
        model.AddComponent<Animation>().AddClip(clip, clip.name);
        return model;
    }
}
