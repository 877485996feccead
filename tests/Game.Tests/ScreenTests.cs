// The screens: GUIMgr loads each lobby screen from its UI bundle (the start builds the prefab), and the
// bottom menu bar opens a dialog once all the lobby dialogs are there.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using UnityEngine;
using Xunit;

[Collection("engine")]
public class ScreenTests : EngineTest
{
    [Fact]
    public void TownChainLoadsEveryLobbyScreenAndTheMenuBarOpensTheNotes()
    {
        TcpListener server = new TcpListener(IPAddress.Loopback, 0);
        server.Start();
        Engine.AssetLoadRequested = Scenes.Asset;
        try
        {
            // The UI bundles are the rows of the start's version list, served from its patch folder.
            string patch = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "patch", "local");
            AssetBundlePatchManager patcher = new GameObject("AssetBundlePatchManager").AddComponent<AssetBundlePatchManager>();
            patcher.ServerSelect = AssetBundlePatchManager.ePatchServerType.TestServer;
            patcher.TestServerURL = new Uri(patch).AbsoluteUri;
            Dictionary<string, SAssetBundleVersion> rows = new Dictionary<string, SAssetBundleVersion>();
            AssetBundlePatchManager.MakeVersionList(File.ReadAllText(Path.Combine(patch, "Android/AssetBundle/LatestVersionListV2.txt")), rows);
            foreach (SAssetBundleVersion row in rows.Values)
                if (row.DownLoadType == "AssetBundle") AssetBundleManager.instance.AddPatchAssetBundleList(row.AssetBundleName, row.Version);

            // ShowCase2's interface: NGUIMgr, the UI camera the anchors go under, GUIMgr with the start's list.
            new GameObject("NGUIMgr").AddComponent<NGUIMgr>();
            GameObject camera = Child(new GameObject("UI Root (2D)"), "UIMainCamera");
            GUIMgr gui = new GameObject("GUIMgr").AddComponent<GUIMgr>();
            gui.UIMainCamera = camera;
            Scenes.FillScreenList(gui);

            // The game connection the menus' requests go out on, to a listener of the test's own.
            NetworkMng net = new GameObject("NetworkMng").AddComponent<NetworkMng>();
            net.UseNetworkMode = true;
            net.m_strGameServerIP = "127.0.0.1";
            net.m_nGameServerPort = ((IPEndPoint)server.LocalEndpoint).Port;
            net.CreateGameCon();

            // A town zone, and GameSceneManager at its LoadUI state (after StartScene).
            MapManager.instance.m_CurrentZoneData = new ZoneData { m_TemplateData = new Zone_BaseData { int_ZoneType = Zone_BaseData.ZoneType.Town } };
            GameSceneManager scenes = new GameObject("GameSceneManager").AddComponent<GameSceneManager>();
            typeof(GameSceneManager).GetMethod("SetCurrentStateMode", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(scenes, new object[] { GameSceneManager.eGameSceneMgrState.eGameSceneMgrState_LoadUI });
            typeof(GameSceneManager).GetField("IsChangeScene", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(scenes, true);

            // The chain waits for each screen in turn, without a timeout: it ends only once all are loaded.
            for (int i = 0; i < 300 && scenes.GetCurrentStateMode() == GameSceneManager.eGameSceneMgrState.eGameSceneMgrState_LoadUI; i++)
                Engine.RunFrame();
            Assert.NotEqual(GameSceneManager.eGameSceneMgrState.eGameSceneMgrState_LoadUI, scenes.GetCurrentStateMode());
            Assert.Equal("Anchor_BottomRight", NGUIMgr.instance.FindUIComponent("GUIBottomMenuBar").transform.parent.name);

            // OpenDialog opens nothing unless it finds all eighteen dialogs.
            GUIBottomMenuBar bar = (GUIBottomMenuBar)NGUIMgr.instance.FindUIComponent("GUIBottomMenuBar");
            Note note = (Note)NGUIMgr.instance.FindUIComponent("Note");
            Assert.False(note.gameObject.activeSelf);
            bar.OpenDialog(OPEN_DIALOG_TYPE.NOTE);
            Assert.True(note.gameObject.activeSelf);
            Assert.True(note.m_NoteMain.activeSelf);
            Assert.False(note.m_NoteSend.activeSelf);
        }
        finally
        {
            Engine.AssetLoadRequested = null;
            if (NetworkMng.instance.GameCon != null) NetworkMng.instance.GameCon.netClient.Disconnect();
            server.Stop();
        }
    }

    [Fact]
    public void MessageBoxButtonSendsItsHandlerWithTheBoxTypeSoTheHandlerClosesThatBox()
    {
        new GameObject("NGUIMgr").AddComponent<NGUIMgr>();
        GameObject holder = new GameObject("GUIMessageBox");
        holder.SetActive(false);
        holder.AddComponent<GUIWidgetGroup>();
        GUIMessageBox box = Scenes.ScreenObject<GUIMessageBox>(holder);
        holder.SetActive(true);
        Engine.RunFrame();

        Assert.True(NGUIMgr.OpenMessageBox("A message", "OnNormal_OK"));
        Engine.RunFrame();
        GameObject shown = box.m_ObjNormalOneBtn.gameObject;
        Assert.True(shown.activeSelf);
        Assert.Equal("A message", box.m_ObjNormalOneBtn.m_MessageLabel.text);
        UICamera.Click(shown.transform.Find("OK").gameObject);
        Assert.False(shown.activeSelf);
    }
}
