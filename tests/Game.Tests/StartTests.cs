// The start: StartScene shows the loading screen (GUILoading with CyronexAlarm), which goes on to the
// patch scene, or on a real server first asks the gate service and shows its maintenance popup; and
// the loading screen's progress marker; the start's update popup takes its texts from the start's list.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using UnityEngine;
using Xunit;

[Collection("engine")]
public class StartTests : EngineTest
{
    [Fact]
    public void StartSceneLoadingScreenGoesOnToPatchProcess()
    {
        // Against the test server no gate is asked, and PatchProcess is the one scene loaded.
        Assert.Equal(new[] { "PatchProcess" }, ScenesTheStartLoads(AssetBundlePatchManager.ePatchServerType.TestServer, null));
        // The loading screen outlives the scene it was made in; the start scene does not.
        Assert.NotNull(UnityEngine.Object.FindObjectOfType(typeof(GUILoading)));
        Assert.Null(UnityEngine.Object.FindObjectOfType(typeof(StartScene)));
    }

    [Fact]
    public void AGateServiceThatAnswersWithAnErrorIsPassedOverAndThePatchStarts()
    {
        // A listener on port 0 takes a free port, which is released for HttpListener to bind.
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        HttpListener gate = new HttpListener();
        gate.Prefixes.Add("http://127.0.0.1:" + port + "/");
        gate.Start();
        // Only one BeginGetContext is made, so just the first request is answered, with 503 and a
        // short body.
        gate.BeginGetContext(ar =>
        {
            HttpListenerContext c = gate.EndGetContext(ar);
            c.Response.StatusCode = 503;
            byte[] body = Encoding.UTF8.GetBytes("Service Unavailable");
            c.Response.OutputStream.Write(body, 0, body.Length);
            c.Response.Close();
        }, null);
        try
        {
            // On a real server, the gate's error answer still leads to PatchProcess only.
            Assert.Equal(new[] { "PatchProcess" }, ScenesTheStartLoads(AssetBundlePatchManager.ePatchServerType.RealServer, "http://127.0.0.1:" + port + "/"));
        }
        finally
        {
            gate.Close();
        }
    }

    // StartScene with its loading prefab, run until it loads a scene: the scenes it loaded.
    private static List<string> ScenesTheStartLoads(AssetBundlePatchManager.ePatchServerType server, string gate)
    {
        List<string> loaded = new List<string>();
        Action<string> onLoad = loaded.Add;
        // Scene loads are recorded while the start runs, and the handler is removed in finally so
        // later tests do not add to this list.
        Engine.LevelLoadRequested += onLoad;
        try
        {
            // The prefab sits under an inactive holder, as a prefab gets no messages.
            GameObject holder = new GameObject("(prefabs)");
            holder.SetActive(false);
            GameObject prefab = Child(holder, "LoadingPrefab");
            GameObject uiRoot = Child(prefab, "UI Root (GUILoading)");
            GUILoading loading = Child(uiRoot, "GUILoading").AddComponent<GUILoading>();
            loading.ParentRoot = uiRoot.AddComponent<UIRoot>();
            loading.m_PatchWarning = Child(loading.gameObject, "PatchWarning").AddComponent<UILabel>();
            Child(uiRoot, "CyronexAlarm").AddComponent<CyronexAlarm>();

            AssetBundlePatchManager patch = new GameObject("AssetBundlePatchManager").AddComponent<AssetBundlePatchManager>();
            patch.ServerSelect = server;
            patch.RealCyronexGateDomain = gate;
            // StartScene is given the prefab, not a live copy.
            new GameObject("StartScene").AddComponent<StartScene>().LoadingPrefab = prefab;

            // This runs up to 200 frames of 10 ms each and stops at the first scene load.
            for (int i = 0; i < 200 && loaded.Count == 0; i++)
            {
                Engine.RunFrame();
                Thread.Sleep(10);
            }
            return loaded;
        }
        finally
        {
            Engine.LevelLoadRequested -= onLoad;
        }
    }

    [Fact]
    public void GateMaintenanceShowsPopupInsteadOfPatchingAndItsButtonQuits()
    {
        // The gate's answer holds one maintenance entry whose reason, "Server check", is the text
        // the popup must show.
        string json = "{\"maintenance\":{\"id\":\"m1\",\"begin\":\"20000101000000\",\"end\":\"29991231235959\","
            + "\"reason\":\"Server check\",\"maintenanceStyle\":\"temporary\"}}";
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        HttpListener gate = new HttpListener();
        gate.Prefixes.Add("http://127.0.0.1:" + port + "/");
        gate.Start();
        List<string> asked = new List<string>();
        gate.BeginGetContext(ar =>
        {
            HttpListenerContext c = gate.EndGetContext(ar);
            // The path of each request is recorded to check which file the alarm asks the gate
            // for.
            asked.Add(c.Request.Url.AbsolutePath);
            byte[] body = Encoding.UTF8.GetBytes(json);
            c.Response.OutputStream.Write(body, 0, body.Length);
            c.Response.Close();
        }, null);
        List<string> loaded = new List<string>();
        Action<string> onLoad = loaded.Add;
        Engine.LevelLoadRequested += onLoad;
        try
        {
            GameObject holder = new GameObject("(prefabs)");
            holder.SetActive(false);
            // The popup template sits under the inactive holder, and the alarm shows it as its
            // default popup.
            CyronexPopup popup = Child(holder, "CyronexPopup").AddComponent<CyronexPopup>();
            popup.m_Title = Child(popup.gameObject, "Title").AddComponent<CustomUILabel>();
            popup.m_Massege = Child(popup.gameObject, "Message").AddComponent<UILabel>();
            popup.m_LeftButton = Child(popup.gameObject, "Left").AddComponent<UIButtonMessage>();
            popup.m_LeftBtnLabel = Child(popup.m_LeftButton.gameObject, "Label").AddComponent<CustomUILabel>();
            popup.m_RightButton = Child(popup.gameObject, "Right").AddComponent<UIButtonMessage>();
            popup.m_RightBtnLabel = Child(popup.m_RightButton.gameObject, "Label").AddComponent<CustomUILabel>();

            new GameObject("TextMessageStringMgr").AddComponent<TextMessageStringMgr>();
            AssetBundlePatchManager patch = new GameObject("AssetBundlePatchManager").AddComponent<AssetBundlePatchManager>();
            patch.ServerSelect = AssetBundlePatchManager.ePatchServerType.RealServer;
            patch.RealCyronexGateDomain = "http://127.0.0.1:" + port + "/";
            GameObject alarmObject = new GameObject("CyronexAlarm");
            // The alarm stays inactive until its popup parent and default popup are set.
            alarmObject.SetActive(false);
            CyronexAlarm alarm = alarmObject.AddComponent<CyronexAlarm>();
            alarm.m_PopupLinkParent = Child(alarmObject, "Popups");
            alarm.m_DefaultPupup = popup.gameObject;
            alarmObject.SetActive(true);

            for (int i = 0; i < 200 && alarm.m_PopupTypeList.Count == 0; i++)
            {
                Engine.RunFrame();
                Thread.Sleep(10);
            }

            // The service file is asked for exactly once.
            Assert.Equal(new[] { "/cyronex_lnc/service.json" }, asked);
            CyronexPopup shown = Assert.Single(alarm.m_PopupTypeList);
            Assert.Equal("Server check", shown.m_Massege.text);
            // The left button quits, and the start loads no scene at all.
            UICamera.Click(shown.m_LeftButton.gameObject);
            Engine.RunFrame();
            Assert.True(Engine.QuitRequested);
            Assert.Empty(loaded);
        }
        finally
        {
            Engine.LevelLoadRequested -= onLoad;
            gate.Close();
        }
    }

    [Fact]
    public void StartsUpdatePopupShowsTitleAndMessageFromTheTextList()
    {
        string patch = Path.Combine(DataDir, "patch");
        Directory.CreateDirectory(Path.Combine(patch, "cyronex_lnc"));
        // clientStatus "upgraderecommend" in the service file triggers the update popup.
        File.WriteAllText(Path.Combine(patch, "cyronex_lnc/service.json"),
            "{\"game_domain\":{\"urlOfGoogleStore\":\"market://details\"},\"client\":{\"clientStatus\":\"upgraderecommend\"}}");
        // The patch folder is served as a file URI ending in "/", so the relative path
        // cyronex_lnc/service.json resolves inside it.
        Scenes.PatchServerUrl = new Uri(patch + "/").AbsoluteUri;
        Scenes.Load("StartScene");
        CyronexAlarm alarm = null;
        // The alarm is created by the scene, so it is looked up on each of at most 30 frames until
        // it lists a popup.
        for (int i = 0; i < 30 && (alarm == null || alarm.m_PopupTypeList.Count == 0); i++)
        {
            Engine.RunFrame();
            alarm = (CyronexAlarm)UnityEngine.Object.FindObjectOfType(typeof(CyronexAlarm));
        }

        CyronexPopup shown = Assert.Single(alarm.m_PopupTypeList);
        Assert.Equal("Notice", shown.m_Title.text);
        Assert.Equal("A new version of the game is out. Update it from the store.", shown.m_Massege.text);
    }

    [Fact]
    public void MoonMarkerFollowsPercentAndStopsAtTheEnd()
    {
        GameObject go = new GameObject("GUILoading");
        go.SetActive(false);
        GUILoading loading = go.AddComponent<GUILoading>();
        loading.m_MoonSprite = Child(go, "Moon").AddComponent<UISprite>();
        loading.m_MoonSprite.transform.localPosition = new Vector3(3f, 0f, 2f);

        // At 50 the marker moves only in y, to 111.5, and keeps x 3 and z 2.
        loading.MoveMoonPosition(50f);
        Assert.Equal(new Vector3(3f, 111.5f, 2f), loading.m_MoonSprite.transform.localPosition);

        // At 180 it sits at 150.5, the end of its track.
        loading.MoveMoonPosition(180f);
        Assert.Equal(150.5f, loading.m_MoonSprite.transform.localPosition.y);
    }
}
