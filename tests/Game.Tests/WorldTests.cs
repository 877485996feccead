// The world the engine loads: ShowCase2's objects, the zone, character and monster prefabs from the
// asset bundles, and the CharacterController stand-in the characters move with.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

[Collection("engine")]
public class WorldTests : EngineTest
{
    const int Town = 1001;

    [Fact]
    public void TownLoadRunsFromPreprocessToResetManagerOnShowCase2()
    {
        // The screens are not this test's: here each is a blank object from a bundle of the test's own.
        GameObject screens = new GameObject("(screens)");
        screens.SetActive(false);
        Engine.AssetLoadRequested = (bundle, name, type) =>
            bundle == "TestScreens.unity3d" ? Child(screens, Path.GetFileNameWithoutExtension(name)) : Scenes.Asset(bundle, name, type);
        Engine.LevelLoadRequested += Scenes.Load;
        try
        {
            Application.LoadLevel("ShowCase2");
            Engine.RunFrame();
            // The rows: one town zone, its bundles placeholder files on a local patch server.
            Zone_BaseData zone = new Zone_BaseData
            {
                int_ZoneTID = Town, int_StageTID = 100, int_ZoneType = Zone_BaseData.ZoneType.Town,
                text_ZonePath = "Assets\\Zone\\Town", text_ZonePrefabName = "Town_01", text_AssetBundleName = "Town_01",
                text_SoundName = "Town_BGM", text_SoundPath = "Assets/Sound/BGM", text_SoundBundleName = "Town_BGM",
            };
            string gd = Path.Combine(DataDir, "Zone_Base.gd");
            using (BinaryWriter w = new BinaryWriter(File.Create(gd)))
            {
                w.Write(100000);
                w.Write(1);
                zone.SaveData(w);
            }
            Zone_BaseDataManager.instance.LoadTemplate(gd);
            string server = Path.Combine(DataDir, "patch");
            Directory.CreateDirectory(Path.Combine(server, "Android/AssetBundle"));
            foreach (string bundle in new[] { "Town_01", "Town_BGM", "Sound2D", "TestScreens" })
            {
                File.WriteAllBytes(Path.Combine(server, "Android/AssetBundle/" + bundle + ".unity3d"), new byte[0]);
                AssetBundleManager.instance.AddPatchAssetBundleList(bundle, 1);
            }
            AssetBundlePatchManager patch = new GameObject("AssetBundlePatchManager").AddComponent<AssetBundlePatchManager>();
            patch.TestServerURL = new Uri(server).AbsoluteUri;
            RegistrationCharacterManager.instance.m_CurSelectCharData = new CAvatar();
            Engine.RunFrame();
            GUIMgr gui = GUIMgr.instance;
            // The test's own screens in place of the start's.
            gui.m_LinkUIPosition.Clear();
            gui.m_LoadingUIInfoList.Clear();
            gui.m_LinkUIPosition.Add(Child(gui.UIMainCamera, "Anchor"));
            foreach (GUIMgr.eLoadUIType type in Enum.GetValues(typeof(GUIMgr.eLoadUIType)))
                if (type >= 0)
                    gui.m_LoadingUIInfoList.Add(new LoadingUIInfo { eLoadType = type, eLinkType = 0, AssetBundleName = "TestScreens", AssetBundlePath = "UI/", PrefabName = type.ToString() });

            // What AckMoveOutZone and AckLoadZone do for a zone of a new stage.
            MapManager.instance.StageCreate(zone.int_StageTID, Town);
            GameSceneManager.instance.SetLoadWorldID(Town);
            GameSceneManager.instance.StartLoadingScene("", "ShowCase2");
            List<GameSceneManager.eGameSceneMgrState> states = new List<GameSceneManager.eGameSceneMgrState>();
            for (int i = 0; i < 600 && GameSceneManager.instance.GetCurrentStateMode() != GameSceneManager.eGameSceneMgrState.eGameSceneMgrState_ResetManager; i++)
            {
                Engine.RunFrame();
                if (!states.Contains(GameSceneManager.instance.GetCurrentStateMode())) states.Add(GameSceneManager.instance.GetCurrentStateMode());
            }

            // The state machine's run order; the last state waits for the server's zone move-in.
            Assert.Equal("PreprocessLoading RegisterWorld LoadWorld RegisterPC LoadCharacter RegisterNPC LoadNPC LoadEffect "
                + "RegisterSound LoadingAssetBundle CompleteLoadData StartScene LoadUI CleanMemory ResetManager",
                string.Join(" ", states.ConvertAll(s => s.ToString().Substring("eGameSceneMgrState_".Length))));
            GameObject map = MapManager.instance.m_CurrentZoneData.m_CreateObject;
            Assert.Same(map, GameObject.FindGameObjectWithTag("Map"));
            Assert.NotNull(MapManager.instance.m_GroundAreaData);
            // The walkable area ends at the side walls' inner faces, as it does at the front and back.
            Assert.Equal(-30f, MapManager.instance.m_GroundAreaData.minX);
            Assert.Equal(30f, MapManager.instance.m_GroundAreaData.maxX);
        }
        finally
        {
            Engine.LevelLoadRequested -= Scenes.Load;
            Engine.AssetLoadRequested = null;
            // The scene's FingerGestrueIntergration set the library's filter, which outlives the engine reset.
            FingerGestures.GlobalTouchFilter = null;
        }
    }
}
