// The developer scenes as the start builds them (--scene NAME, start/DevScenes.cs), each driven as its
// run file drives it: the database test, the patch test, the prize animation tester, the drop item
// scene, the sprite-effect buttons, the character select, the effect viewer and the spawner tool.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// The engine collection keeps these tests from running in parallel with each other, as xUnit runs
/// the tests of one collection one at a time; each test loads its own scene and reads shared engine
/// state.
/// </summary>
[Collection("engine")]
public class DevSceneTests : EngineTest
{
    /// <summary>
    /// The test assembly's base directory, five levels up; every repository path below, such as
    /// start/patch, is relative to it.
    /// </summary>
    static readonly string Repo = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../.."));

    public DevSceneTests()
    {
        // Points the patch scene at the repository's start/patch folder as a file URI; the
        // appended slash keeps the folder itself as the base, so names added to it land inside the
        // folder.
        Scenes.PatchServerUrl = new Uri(Path.Combine(Repo, "start/patch") + "/").AbsoluteUri;
    }

    static void Frames(int n)
    {
        // Each call runs exactly n engine frames, with no wait between them.
        for (int i = 0; i < n; i++) Engine.RunFrame();
    }

    /// <summary>Presses an OnGUI button as the input's `button` does.</summary>
    static void Button(string text)
    {
        // The press lasts one frame; Press must be null after it, so a label that no button drawn
        // that frame takes fails here, not at a later assert.
        GUIHost.Press = text;
        Engine.RunFrame();
        Assert.Null(GUIHost.Press);
    }

    [Fact]
    public void DbTestInsertsARowAndQueriesItBack()
    {
        Scenes.Load("GalvedorDbTest");
        // One frame first, so OnGUI has drawn the buttons before any is pressed.
        Frames(1);
        Button("Db insert");
        Button("Basic query");
        Frames(1);

        // The expected text holds a backslash followed by n, not a line break, since "\\n" in C#
        // is those two characters.
        Assert.Contains(GUIHost.Drawn, line => line.Contains("| 0 | sampleText | System.Byte[] | 3.141593 |\\nInsert succesfully!"));
    }

    [Fact]
    public void TestPatchDownloadsTheDesignTables()
    {
        Scenes.Load("TestPatch");
        string design = Path.Combine(Application.persistentDataPath, "Design");
        int shipped = Directory.GetFiles(Path.Combine(Repo, "start/patch/local/Android/Design")).Length;
        // Runs at most 300 frames and stops as soon as the Design folder exists and holds as many
        // files as the shipped folder; only the count is compared, not the contents.
        for (int i = 0; i < 300 && !(Directory.Exists(design) && Directory.GetFiles(design).Length == shipped); i++) Engine.RunFrame();

        Assert.Equal(shipped, Directory.GetFiles(design).Length);
    }

    [Fact]
    public void GotyaTesterPlaysBothClipsThenClearsTheModel()
    {
        Scenes.Load("GotyaAnimationTester");
        Frames(1);
        // The click starts the animation; two frames later the open clip plays and the first
        // effect stands under LinkMesh.
        UICamera.Click(GameObject.Find("PlayAnimation"));
        Frames(2);
        Animation model = GameObject.Find("LinkMesh/GotyaMesh(Clone)").animation;
        Assert.True(model.IsPlaying("Gotya_Open"));
        Assert.NotNull(GameObject.Find("LinkMesh/GotyaEffect01(Clone)"));

        // After 31 more frames the model has moved on to the idle clip with the second effect;
        // after another 31, both model and first effect are gone from the whole scene, not just
        // from LinkMesh.
        Frames(31);
        Assert.True(model.IsPlaying("Gotya_Idle"));
        Assert.NotNull(GameObject.Find("LinkMesh/GotyaEffect02(Clone)"));
        Frames(31);
        Assert.Null(GameObject.Find("GotyaMesh(Clone)"));
        Assert.Null(GameObject.Find("GotyaEffect01(Clone)"));
    }

    [Fact]
    public void DropItemFliesAnArcToTheGround()
    {
        Scenes.Load("DropItemScene");
        Frames(1);
        Button("Drop Item");
        Transform item = GameObject.Find("ItemShape(Clone)").transform;
        float top = 0f;
        // Records the highest y over 40 frames, so the assert checks the arc's peak as well as
        // where it ends.
        for (int i = 0; i < 40; i++)
        {
            Engine.RunFrame();
            top = Mathf.Max(top, item.position.y);
        }

        // The peak lies between 2.5 and 3, the item ends at y 0 to three places, and it is not at
        // the origin, so it has moved sideways too.
        Assert.InRange(top, 2.5f, 3f);
        Assert.Equal(0f, item.position.y, 3);
        Assert.NotEqual(Vector3.zero, item.position);
    }

    [Fact]
    public void GuiButtonCopiesThePressedPrefab()
    {
        Scenes.Load("guibutton");
        Frames(1);
        Button("SpriteEffect02");
        Button("SpriteEffect02");

        // Two presses give two copies of the pressed prefab and none of the other one.
        Assert.Equal(2, Array.FindAll(UnityEngine.Object.FindObjectsOfType<SpriteManager>(), s => s.name == "SpriteEffect02(Clone)").Length);
        Assert.Null(GameObject.Find("SpriteEffect01(Clone)"));
    }

    [Fact]
    public void CharacterSelectFirstSlotPicksTheBerserkerAndLoadsTheGame()
    {
        List<string> loaded = new List<string>();
        // The handler is kept in a variable so the same delegate instance is removed in finally;
        // without the removal it would go on recording level loads in later tests.
        Action<string> onLoad = loaded.Add;
        Engine.LevelLoadRequested += onLoad;
        try
        {
            Scenes.Load("CharacterSelectMgr");
            // The scene wakes once the tables are loaded, one a frame.
            for (int i = 0; i < 100 && GameObject.Find("Select_01") == null; i++) Engine.RunFrame();
            // One more frame after the slot appears, before it is clicked.
            Engine.RunFrame();
            UICamera.Click(GameObject.Find("Select_01"));
            Engine.RunFrame();

            // Exactly one level load, and only the game scene.
            Assert.Equal(new[] { "ShowCase2" }, loaded);
            Assert.Equal((int)JOB_ID.BERSERKER, RegistrationCharacterManager.instance.m_CurSelectCharData.GetJobID());
        }
        finally
        {
            Engine.LevelLoadRequested -= onLoad;
        }
    }

    [Fact]
    public void EffectViewerMakesTheLocalBerserkerWithItsStateMachine()
    {
        Scenes.Load("EffectViewer");
        for (int i = 0; i < 100 && GameObject.Find("Berserker(Clone)") == null; i++) Engine.RunFrame();
        Engine.RunFrame();

        RuntimeObjectData viewed = GameObject.Find("Berserker(Clone)").GetComponent<RuntimeObjectData>();
        Assert.Equal((int)JOB_ID.BERSERKER, viewed.tObject.GetJobID());
        Assert.NotNull(viewed.GetComponent<SubState_SKILL>());
        Assert.Equal(new Vector3(0f, 0f, -8f), viewed.transform.position);
    }

    /// <summary>The EffectViewer scene, loaded with the start's assets, once its local Berserker stands.</summary>
    EffectViewer EffectViewerWithItsBerserker()
    {
        // Assets now come from the start's Scenes.Asset; each caller sets the hook back to null
        // when it is done.
        Engine.AssetLoadRequested = Scenes.Asset;
        Scenes.Load("EffectViewer");
        for (int i = 0; i < 100 && GameObject.Find("Berserker(Clone)") == null; i++) Engine.RunFrame();
        // Two frames after the Berserker appears, before the viewer is used.
        Frames(2);
        return UnityEngine.Object.FindObjectOfType<EffectViewer>();
    }

    [Fact]
    public void EffectViewerListsAndPlaysTheBerserkersSkillsHitsAndAnimations()
    {
        EffectViewer viewer = EffectViewerWithItsBerserker();
        Button("Skill Create");
        Button("Whirlwind");
        Frames(1);
        Assert.True(viewer.m_RuntimeObjectData.GetComponentInChildren<Animation>().IsPlaying("skill01"));
        Assert.NotNull(GameObject.Find("Berserker(Clone)/LinkedEffectList/EffectSystem(Clone)"));
        Button("Hit Create");
        Button("1");
        Frames(1);
        Assert.True(viewer.m_RuntimeObjectData.GetComponentInChildren<Animation>().IsPlaying("hit"));
        Button("Ani Create");
        Button("Berserker@attack01.fbx");
        // The hook is cleared once no more assets are needed, before the asserts.
        Engine.AssetLoadRequested = null;

        Assert.Contains(viewer.m_SkillList, skill => skill.int_SkillTID == 10000101);
        Assert.Equal(2, viewer.m_HitList.Count);
        Assert.Contains(viewer.m_AniList, clip => clip.text_AnimationClip == "Berserker@attack01.fbx");
        Assert.True(viewer.m_RuntimeObjectData.GetComponentInChildren<Animation>().IsPlaying("attack01"));
    }

    [Fact]
    public void EffectViewersEffectTurnsOnceWithTheTurnedBerserker()
    {
        // the viewer's effect object as a package of one layer (the start's has none): a spark shown at once
        EffectViewer viewer = EffectViewerWithItsBerserker();
        // The spark's layer runs from 0 to 10, so it is shown during the three frames below.
        viewer.EffectSystemPrefab.AddComponent<EffectPackage>().EffectLayer.Add(new EffectElementData { EffectPrefab = new GameObject("Spark"), StartTime = 0f, EndTime = 10f });
        Button("Skill Create");
        // Skill Create makes the berserker anew; it is turned before its skill plays
        GameObject.Find("Berserker(Clone)").transform.eulerAngles = new Vector3(0f, 30f, 0f);
        Button("Whirlwind");
        Frames(3);
        Engine.AssetLoadRequested = null;

        Assert.Equal(30f, GameObject.Find("Spark(Clone)").transform.eulerAngles.y, 3);
    }

    [Fact]
    public void SpawnerToolPlacesASpawnerThatTheNextStartLoads()
    {
        Engine.AssetLoadRequested = Scenes.Asset;
        // The first start places a spawner through the tool; the second start only loads the scene
        // and breaks out, so what it finds is what the first saved.
        for (int start = 0; start < 2; start++)
        {
            // Each start begins from a reset engine, so only what the tool saved carries from the
            // first start to the second.
            Engine.Reset();
            Scenes.Load("TestSpanwerLoad");
            for (int i = 0; i < 100 && GameObject.Find("SpawnerBatch") == null; i++) Engine.RunFrame();
            Engine.RunFrame();
            if (start == 1) break;
            // The start spawner (1, at the origin) made the local berserker there.
            Vector3 me = GameObject.Find("ObjectMgrContainer/Berserker_10").transform.position;
            Assert.Equal(Vector2.zero, new Vector2(me.x, me.z));
            // Shift and the left button on the ground, as the start's input presses them.
            DeviceInput input = new DeviceInput(new StringReader("mouse 0 770 462 LeftShift\n"), new StringWriter(), false);
            for (int i = 0; i < 2; i++)
            {
                input.BeforeFrame();
                Engine.RunFrame();
            }
        }
        Engine.AssetLoadRequested = null;

        Spawner[] loaded = GameObject.Find("SpawnerManager").GetComponentsInChildren<Spawner>();
        // The placed spawner is the third child; its position and zone come from the first start's
        // click.
        Assert.Equal(3, loaded.Length);
        Assert.Equal(new Vector3(0.88f, 0f, 0.69f), loaded[2].transform.position);
        Assert.Equal(2001, loaded[2].int_ZoneTID);
    }
}
