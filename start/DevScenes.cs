// The developer scenes, started with --scene NAME: each scene the code has besides the game's chain, named
// by the class that drives it, with the objects and inspector fields that the code shows there. Their
// tools draw with OnGUI (pressed with the input's `button`) or NGUI buttons (`click`). Art the code
// only instantiates or plays (models, effects, clips) is a blank placeholder. TemplateConvertTool is
// built in Converter.cs.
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
        viewer.EffectSystemPrefab = Prefab("EffectSystem");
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

    // ---- TestSpanwerLoad: builds a zone and its spawners offline, with the spawner tool ----
    static void TestSpanwerLoadScene(List<GameObject> roots)
    {
        TestSpanwerLoad load = Root(roots, "TestSpanwerLoad").AddComponent<TestSpanwerLoad>();
        load.m_CreateStageTID = 1;
        load.m_CreateZoneTID = 1;

        SpawnerBatch batch = Root(roots, "SpawnerBatch").AddComponent<SpawnerBatch>();
        batch.m_Spawner = Prefab("Spawner");
        batch.m_Spawner.AddComponent<Spawner>();
        batch.m_SpawnerMark = Prefab("SpawnerMark");
        batch.m_SpawnerMark.AddComponent<SpawnerMark>();
        // The grid finds the zone's ground itself (tag MapCollision) and draws on its own mesh.
        GameObject grid = Root(roots, "DrawSpawnerBatchGrid");
        grid.AddComponent<MeshFilter>();
        grid.AddComponent<MeshRenderer>();
        grid.AddComponent<DrawSpawnerBatchGrid>();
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
    }

    static void SendOnClick(GameObject button, GameObject target, string function)
    {
        UIButtonMessage message = button.AddComponent<UIButtonMessage>();
        message.target = target;
        message.functionName = function;
    }
}
