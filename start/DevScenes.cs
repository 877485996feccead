// The developer scenes, started with --scene NAME: each scene the code has besides the game's chain, named
// by the class that drives it, with the objects and inspector fields that the code shows there. Their
// tools draw with OnGUI (pressed with the input's `button`) or NGUI buttons (`click`). Art the code
// only instantiates or plays (models, effects, clips) is a blank placeholder. TemplateConvertTool is
// built in Converter.cs.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

static partial class Scenes
{
    static partial void DevScene(string name, List<GameObject> roots, ref bool built)
    {
        switch (name)
        {
            case "GalvedorDbTest": GalvedorDbTestScene(roots); break;
            case "EffectViewer": EffectViewerScene(roots); break;
            case "GotyaAnimationTester": GotyaAnimationTesterScene(roots); break;
            case "DropItemScene": DropItemSceneObjects(roots); break;
            case "TestPatch": TestPatchScene(roots); break;
            case "TestSpanwerLoad": TestSpanwerLoadScene(roots); break;
            case "guibutton": GuiButtonScene(roots); break;
            case "CharacterSelectMgr": CharacterSelectScene(roots); break;
            default: return;
        }
        built = true;
    }

    /// <summary>A prefab: a template under an inactive holder (no messages, not found), copied active.</summary>
    static GameObject Prefab(string name)
    {
        GameObject holder = new GameObject("(prefabs)");
        holder.SetActive(false);
        return Child(holder, name);
    }

    /// <summary>For a scene whose objects read template rows when they wake: the start plays the part of
    /// the scenes before it. The device holds the tables and bundles where the patch leaves them
    /// (PatchedTables, PatchedBundles), the kept TemplateDataManager object has the tables loaded by the
    /// code's own TemplateControlManager, AssetBundleManager the bundles, and only then does the scene's
    /// objects wake (TablesLoaded).</summary>
    static void AfterTables(List<GameObject> roots, bool selected = false)
    {
        List<GameObject> scene = new List<GameObject>(roots);
        roots.Clear();
        PatchedTables();
        PatchedBundles(roots);
        TablesLoaded loaded = Tables(roots).AddComponent<TablesLoaded>();
        loaded.Scene = scene;
        loaded.Selected = selected;
    }

    /// <summary>The asset bundles as the patch leaves them: AssetBundleManager (it keeps itself) holds the
    /// version list's AssetBundle rows (as AssetBundlePatchManager.MakeAssetbundleList gives them), and the
    /// patch manager beside it the download path its path file names ("local"), where it loads them from.</summary>
    static void PatchedBundles(List<GameObject> roots)
    {
        GameObject bundles = Root(roots, "AssetBundleManager");
        AssetBundleManager manager = bundles.AddComponent<AssetBundleManager>();
        foreach (string line in File.ReadAllLines(Path.Combine(Path.Combine(Application.persistentDataPath, "AssetBundle"), "LatestVersionListV2.txt")))
        {
            string[] row = line.Split(',');
            if (row.Length > 2 && row[2] == "AssetBundle") manager.AddPatchAssetBundleList(row[0], int.Parse(row[1]));
        }
        AssetBundlePatchManager patch = bundles.AddComponent<AssetBundlePatchManager>();
        patch.ServerSelect = AssetBundlePatchManager.ePatchServerType.RealServer;
        patch.MainServerURL = PatchServerUrl;
        SetField(patch, "PatchServerPatchURL", "local");
    }

    /// <summary>The kept TemplateDataManager object with the managers that load the tables, as StartScene
    /// has it.</summary>
    static GameObject Tables(List<GameObject> roots)
    {
        GameObject data = Root(roots, "TemplateDataManager");
        data.AddComponent<SQLiteHandler>();
        data.AddComponent<TemplateDataManager>();
        data.AddComponent<TemplateControlManager>();
        foreach (Type t in TemplateManagers) data.AddComponent(t);
        return data;
    }

    /// <summary>The patch folder's Design tables, zone spawner databases and asset bundles, in the data
    /// folder where the patch puts them, as on a device patched before.</summary>
    static void PatchedTables()
    {
        string android = Path.Combine(Path.Combine(new Uri(PatchServerUrl).LocalPath, "local"), "Android");
        foreach (string folder in new[] { "Design", "Zone", "AssetBundle" })
        {
            string to = Path.Combine(Application.persistentDataPath, folder);
            Directory.CreateDirectory(to);
            foreach (string file in Directory.GetFiles(Path.Combine(android, folder)))
                if (!File.Exists(Path.Combine(to, Path.GetFileName(file)))) File.Copy(file, Path.Combine(to, Path.GetFileName(file)));
        }
    }

    // ---- GalvedorDbTest: check file, query, insert and truncate on the device's dbfile.db ----
    static void GalvedorDbTestScene(List<GameObject> roots)
    {
        // The test's database file with its table, as the device holds it for the test; made through
        // the project's own DbConnector the first time, and kept in the data folder.
        if (!File.Exists(Path.Combine(Application.persistentDataPath, "dbfile.db")))
        {
            File.Create(Path.Combine(Application.persistentDataPath, "dbfile.db")).Close();
            DbConnector db = DbConnector.Instance;
            db.OpenDB("dbfile.db");
            db.CreateTable("testtable", new[] { "integerprimarykeyfield", "textfield", "blobfield", "numericfield" },
                new[] { "INTEGER PRIMARY KEY", "TEXT", "BLOB", "NUMERIC" });
            db.CloseDB();
        }
        Root(roots, "GalvedorDbTest").AddComponent<GalvedorDbTest>();
    }

    // ---- EffectViewer: one player (by job) or monster (by template) with its skills, hits and animations ----
    static void EffectViewerScene(List<GameObject> roots)
    {
        EffectViewer viewer = Root(roots, "EffectViewer").AddComponent<EffectViewer>();
        viewer.m_TemplateID = (int)JOB_ID.BERSERKER;
        viewer.m_WeaponType = SELECT_WEAPON_TYPE.FIRST; // the berserker's skills' weapon (Character_Skill)
        viewer.EffectSystemPrefab = Prefab("EffectSystem");
        // The character and monster prefabs as the world builds them (World.cs).
        viewer.PlayerPrefab = Prefab("Berserker");
        CharacterPrefab(viewer.PlayerPrefab);
        // The viewed character is "me", as the play makes it (ObjectMgr.OnCreateCharacter adds these).
        viewer.PlayerPrefab.AddComponent<PlayerCtrl>();
        viewer.PlayerPrefab.AddComponent<AutoAttack>();
        viewer.m_AttackSkillID = 10000101; // a hit's skill: the berserker's Whirlwind (Character_Skill)
        viewer.NpcPrefab = Prefab("Ogre");
        MonsterPrefab(viewer.NpcPrefab);
        SoundMgr sound = Root(roots, "SoundMgr").AddComponent<SoundMgr>();
        sound.m_AudioClipInfos = new AudioClipInfo[0];
        // The world's cameras, which the viewer's lists point at the character (CameraScrolling.Set).
        Cameras(roots);
        // The room the viewed object stands in (its controller's foot is at its position), the cameras
        // kept within its walls: a zone's MapCollision.
        MapCollision(Root(roots, "MapCollision"));
        // The scene's settings: the effect tool, which plays skills, hits and effects here, not through a server.
        Root(roots, "ClientGameDefine").AddComponent<ClientGameDefine>().m_UseEffectToolMode = true;
        AfterTables(roots);
    }

    // ---- GotyaAnimationTester: a prize model plays its two clips in turn under the link mesh ----
    static void GotyaAnimationTesterScene(List<GameObject> roots)
    {
        GotyaAnimationTester tester = Root(roots, "GotyaAnimationTester").AddComponent<GotyaAnimationTester>();
        tester.LInkMesh = Child(tester.gameObject, "LinkMesh");
        tester.GotyaMesh = Prefab("GotyaMesh");
        tester.GotyaMesh.AddComponent<Animation>();
        tester.GotyaAnimation01 = ClipHolder("GotyaAnimation01", "Gotya_Open");
        tester.GotyaAnimation02 = ClipHolder("GotyaAnimation02", "Gotya_Idle");
        tester.GotyaEffect01 = Prefab("GotyaEffect01");
        tester.GotyaEffect02 = Prefab("GotyaEffect02");

        GameObject uiRoot = Root(roots, "UI Root (2D)");
        uiRoot.AddComponent<UIRoot>();
        UIButtonMessage play = Child(uiRoot, "PlayAnimation").AddComponent<UIButtonMessage>();
        play.target = tester.gameObject;
        play.functionName = "ClickPlayAnimation";
    }

    /// <summary>An imported animation file: an Animation holding one clip (a blank one second long).</summary>
    static GameObject ClipHolder(string name, string clip)
    {
        GameObject holder = Prefab(name);
        holder.AddComponent<Animation>().AddClip(new AnimationClip { name = clip, length = 1f }, clip);
        return holder;
    }

    // ---- DropItemScene: the "Drop Item" button throws an item shape along an arc ----
    static void DropItemSceneObjects(List<GameObject> roots)
    {
        Root(roots, "DropItemScene").AddComponent<DropItemScene>().ItemShpaePrefabs = Prefab("ItemShape");
    }

    // ---- TestPatch: starts the patch manager, set to the test server on this machine ----
    static void TestPatchScene(List<GameObject> roots)
    {
        // The manager starts first (its Start picks the server's address), as the patch scene of the
        // game has it long started before PatchProcess.
        AssetBundlePatchManager patch = Root(roots, "AssetBundlePatchManager").AddComponent<AssetBundlePatchManager>();
        patch.ServerSelect = AssetBundlePatchManager.ePatchServerType.TestServer;
        patch.TestServerURL = PatchServerUrl;
        patch.MainServerURL = PatchServerUrl;
        patch.TestCyronexGateDomain = PatchServerUrl;
        patch.RealCyronexGateDomain = PatchServerUrl;
        Root(roots, "TestPatch").AddComponent<TestPatch>();

        // The loading screen the manager reports to (versions, progress), as on the game's loading prefab.
        GameObject uiRoot = Root(roots, "UI Root (GUILoading)");
        LoadingScreen(uiRoot);
        LoadingTextList(uiRoot);
    }

    // ---- TestSpanwerLoad: builds a zone and its spawners offline, with the spawner tool ----
    // The dungeon (stage 1, zone 2001); it is entered after the character select, which chose the local
    // berserker. Its Start makes the zone from its bundle and loads the zone's spawner table, whose rows
    // SpawnerPrefabMgr makes from the spawner prefab they name. The tool (SpawnerBatch): with LeftShift
    // held, the left button on the ground places a spawner, the right drags one, the middle deletes it;
    // it picks through the camera MessageGenerator names, which looks down on the zone.
    static void TestSpanwerLoadScene(List<GameObject> roots)
    {
        // The cameras start (and join CameraMgr) before the scene's Start makes the character.
        CameraCtrl camera = Cameras(roots);
        camera.transform.position = new Vector3(0f, 20f, 0f);
        camera.transform.rotation = Quaternion.Euler(90f, 0f, 0f);
        TestSpanwerLoad load = Root(roots, "TestSpanwerLoad").AddComponent<TestSpanwerLoad>();
        load.m_CreateStageTID = 1;
        load.m_CreateZoneTID = 2001;
        MapManager map = Root(roots, "MapManager").AddComponent<MapManager>();
        map.m_StageData = Child(map.gameObject, "StageData").AddComponent<StageData>();
        Root(roots, "MessageGenerator").AddComponent<MessageGenerator>().PickingCameraName = "Main";

        // The spawner prefab: the zone's rows name it (text_MotherSpawnerPrefabName), and the tool
        // places it with its fields as they are saved.
        GameObject spawner = Prefab("Spawner");
        spawner.tag = "Spawner";
        Spawner fields = spawner.AddComponent<Spawner>();
        fields.text_MotherSpawnerPrefabName = fields.text_SpawnerPrefabName = "Spawner";
        fields.text_AddComponent = "none";
        Root(roots, "SpawnerManager").AddComponent<SpawnerManager>();
        Root(roots, "SpawnerPrefabMgr").AddComponent<SpawnerPrefabMgr>().m_Shapes = new List<GameObject> { spawner };

        SpawnerBatch batch = Root(roots, "SpawnerBatch").AddComponent<SpawnerBatch>();
        batch.m_Spawner = spawner;
        // The mark a spawner shows: the right and middle buttons pick it (NPC layer).
        batch.m_SpawnerMark = Prefab("SpawnerMark");
        batch.m_SpawnerMark.layer = LayerMask.NameToLayer("NPC");
        batch.m_SpawnerMark.AddComponent<BoxCollider>();
        batch.m_SpawnerMark.AddComponent<SpawnerMark>();
        // The grid finds the zone's ground itself (tag MapCollision) and draws on its own mesh.
        GameObject grid = Root(roots, "DrawSpawnerBatchGrid");
        grid.AddComponent<MeshFilter>();
        grid.AddComponent<MeshRenderer>().sharedMaterial = new Material(Shader.Find("Transparent/Diffuse")) { name = "Grid" };
        grid.AddComponent<DrawSpawnerBatchGrid>();
        // The local berserker the start spawner makes (ObjectMgr.AddCharacter), by its prefab name.
        GameObject berserker = Prefab("Berserker");
        CharacterPrefab(berserker);
        Root(roots, "CharacterPrefabMgr").AddComponent<CharacterPrefabMgr>().m_Shapes = new List<GameObject> { berserker };
        // The scene's settings: the spawner tool, with which the spawners make the local character offline.
        Root(roots, "ClientGameDefine").AddComponent<ClientGameDefine>().m_UseSpawnerToolMode = true;
        AfterTables(roots, true);
    }

    // ---- guibutton: one OnGUI button per sprite-animation prefab, each making a copy ----
    static void GuiButtonScene(List<GameObject> roots)
    {
        guibutton buttons = Root(roots, "guibutton").AddComponent<guibutton>();
        buttons.ListSpriteManager = new List<GameObject> { Prefab("SpriteEffect01"), Prefab("SpriteEffect02") };
        foreach (GameObject effect in buttons.ListSpriteManager) effect.AddComponent<SpriteManager>();
    }

    // ---- CharacterSelectMgr: "UI Root (2D)" with the three slots and the selected character's view ----
    static void CharacterSelectScene(List<GameObject> roots)
    {
        CharacterSelectMgr select = Root(roots, "CharacterSelectMgr").AddComponent<CharacterSelectMgr>();
        select.NextSceneName = "ShowCase2";

        GameObject uiRoot = Root(roots, "UI Root (2D)");
        uiRoot.AddComponent<UIRoot>();
        SendOnClick(Child(uiRoot, "Select_01"), select.gameObject, "SlotFirstSelect");
        SendOnClick(Child(uiRoot, "Select_02"), select.gameObject, "SlotSecondSelect");
        SendOnClick(Child(uiRoot, "Select_03"), select.gameObject, "SlotThirdSelect");

        GUICharacterSelectMain main = Child(uiRoot, "GUICharacterSelectMain").AddComponent<GUICharacterSelectMain>();
        main.m_CharacterView = Child(main.gameObject, "CharacterView").AddComponent<UISprite>();
        SendOnClick(Child(main.gameObject, "ArrowL"), main.gameObject, "ClickArrowL");
        SendOnClick(Child(main.gameObject, "ArrowR"), main.gameObject, "ClickArrowR");
        AfterTables(roots);
    }

    static void SendOnClick(GameObject button, GameObject target, string function)
    {
        UIButtonMessage message = button.AddComponent<UIButtonMessage>();
        message.target = target;
        message.functionName = function;
    }
}

/// <summary>Loads the template tables through TemplateControlManager and the patched asset bundles through
/// AssetBundleManager, then wakes the scene's objects;
/// with Selected, the local play's character of the first job is chosen first, as the character select
/// scene (CharacterSelectMgr) does before it.</summary>
class TablesLoaded : MonoBehaviour
{
    public List<GameObject> Scene;
    public bool Selected;

    void Start()
    {
        TemplateControlManager.instance.LoadAllTemplate();
        AssetBundleManager.instance.LoadAllAssetBundleFromFileList();
    }

    void Update()
    {
        if (!TemplateControlManager.instance.GetIsLoadTemplate() || !AssetBundleManager.instance.GetAllowLoadiingAssetBundleList()) return;
        if (Selected)
        {
            RegistrationCharacterManager.instance.SetLocalPlayData();
            RegistrationCharacterManager.instance.SelectRegCharacterOfJob((int)JOB_ID.BERSERKER);
        }
        foreach (GameObject go in Scene) go.SetActive(true);
        Destroy(this);
    }
}
