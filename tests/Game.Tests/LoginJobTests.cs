// The jobs from the start to the game server (jobs 1 to 5), each where the other tests leave
// a part of it: the gate service's notice on the loading screen, the patch from the version list to
// the loaded tables, the next start past the agreed terms, the nickname and referral rules of the
// sign-in, and the game connection coming back after a drop.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using UnityEngine;
using Xunit;

[Collection("engine")]
public class LoginJobTests : EngineTest
{
    /// <summary>
    /// Five folders above the folder the test assembly runs from. With the assembly in
    /// tests/Game.Tests/bin/Debug/&lt;framework&gt;/ this is the repository root, and the
    /// start/patch paths below sit under it.
    /// </summary>
    static readonly string Repo = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../.."));
    /// <summary>
    /// The shipped .gd tables. The path keeps its trailing slash because callers join file names to
    /// it with + (Design + "Message.gd") and not with Path.Combine.
    /// </summary>
    static readonly string Design = Path.Combine(Repo, "start/patch/local/Android/Design/");

    /// <summary>
    /// One account book is given to both servers, so an account signed in here is known to the gate
    /// and the game server alike.
    /// </summary>
    readonly AccountBook m_accounts = new AccountBook();
    GateServer m_gate;
    GameServer m_game;
    NetworkMng m_net;

    /// <summary>
    /// Unhooks the scene-load watcher first, then closes the client's gate and game connections,
    /// then stops the servers; base.Dispose runs last.
    /// </summary>
    public override void Dispose()
    {
        // LevelLoadRequested is reached through the Engine type, not an instance. Without this, a
        // later test's scene loads would still be added to this test's list.
        if (m_onLoad != null) Engine.LevelLoadRequested -= m_onLoad;
        // GateCon can already be null here, once the gate connection has handed over to the game
        // server (see the referral test).
        if (m_net != null && m_net.GateCon != null) m_net.GateCon.Disconnect();
        if (m_net != null && m_net.GameCon != null) m_net.GameCon.netClient.Disconnect();
        if (m_gate != null) m_gate.Stop();
        if (m_game != null) m_game.Stop();
        base.Dispose();
    }

    /// <summary>The servers on free ports with the shipped tables, and the client's kept objects.</summary>
    void StartServers()
    {
        // The game server reads the shipped tables under start/patch. The gate is given the game
        // server, and both share the account book.
        m_game = new GameServer(m_accounts, new GameData(Path.Combine(Repo, "start/patch")));
        m_gate = new GateServer(m_accounts, m_game);
        // Port 0 lets the system pick a free port. The tests read it back from Port when they
        // point the client at a server.
        m_game.Start(0);
        m_gate.Start(0);
        // The kept objects: the template managers' and the loading screen's.
        GameObject kept = new GameObject("Kept");
        // Kept through scene loads, like the objects the start's own scenes keep.
        UnityEngine.Object.DontDestroyOnLoad(kept);
        Child(kept, "MessageStringManager").AddComponent<MessageStringManager>().LoadTemplate(Design + "Message.gd");
        ConnectProgress progress = Child(kept, "ConnectProgress").AddComponent<ConnectProgress>();
        progress.pConnectProgress = Child(progress.gameObject, "Progress");
        progress.pGUILabel = Child(progress.gameObject, "Label").AddComponent<UILabel>();
        progress.pProgressBar = Child(progress.gameObject, "Bar").AddComponent<UISlicedSprite>();
        progress.pProgressBar_Base = Child(progress.gameObject, "Base").AddComponent<UISprite>();
        m_net = new GameObject("NetworkMng").AddComponent<NetworkMng>();
        m_net.UseNetworkMode = true;
    }

    /// <summary>
    /// Runs at most 400 rounds. Each round is one client frame, then each started server's
    /// FrameMove, then a 5 ms sleep for the sockets. The condition is checked before every round,
    /// so a condition that already holds runs no frame. The closing Assert.True fails the test if
    /// the condition never came true.
    /// </summary>
    void RunUntil(Func<bool> condition)
    {
        for (int i = 0; i < 400 && !condition(); i++)
        {
            Engine.RunFrame();
            if (m_gate != null) m_gate.FrameMove();
            if (m_game != null) m_game.FrameMove();
            Thread.Sleep(5);
        }
        Assert.True(condition());
    }

    /// <summary>The released player's patch settings (RealServer), every address the folder given.</summary>
    static void PatchSettings(string folder)
    {
        string url = new Uri(folder.TrimEnd('/') + "/").AbsoluteUri;
        GameObject go = new GameObject("AssetBundlePatchManager");
        // Unity delays Awake of a component added to an inactive object until the object is
        // activated, so the manager wakes only after its server settings are set below.
        go.SetActive(false);
        AssetBundlePatchManager patch = go.AddComponent<AssetBundlePatchManager>();
        patch.ServerSelect = AssetBundlePatchManager.ePatchServerType.RealServer;
        patch.AndroidMainServerPatchFile = "Android_PatchServerPath.txt";
        // The main patch server and the gate domain both point at the one folder, so every request
        // the patch makes is read from it.
        patch.MainServerURL = url;
        patch.RealCyronexGateDomain = url;
        UnityEngine.Object.DontDestroyOnLoad(go);
        go.SetActive(true);
    }

    /// <summary>The scenes the code loads.</summary>
    readonly List<string> m_loaded = new List<string>();
    /// <summary>
    /// The one delegate added to LevelLoadRequested, kept so Dispose can remove that same delegate.
    /// </summary>
    Action<string> m_onLoad;

    void WatchLoads()
    {
        m_onLoad = m_loaded.Add;
        Engine.LevelLoadRequested += m_onLoad;
    }

    [Fact]
    public void GateNoticeShowsOnTheLoadingScreenAndItsButtonGoesOnToThePatch()
    {
        // The gate folder serves cyronex_lnc/service.json with a single notice "n1". Its begin and
        // end enclose the present, and its showType is "once".
        string gate = Path.Combine(DataDir, "gate");
        Directory.CreateDirectory(Path.Combine(gate, "cyronex_lnc"));
        File.WriteAllText(Path.Combine(gate, "cyronex_lnc/service.json"), "{\"notice\":{\"n1\":{\"id\":\"n1\",\"begin\":\"20000101000000\","
            + "\"end\":\"29991231235959\",\"contents\":\"New dungeon\",\"detailLink\":\"\",\"showType\":\"once\"}}}");
        PatchSettings(gate);
        // An inactive holder keeps the popup and the loading prefab as templates whose components
        // don't wake. The code clones them, as the "(Clone)" names looked up below show.
        GameObject holder = new GameObject("(prefabs)");
        holder.SetActive(false);
        CyronexPopup popup = Child(holder, "CyronexPopup").AddComponent<CyronexPopup>();
        popup.m_Title = Child(popup.gameObject, "Title").AddComponent<CustomUILabel>();
        popup.m_Massege = Child(popup.gameObject, "Message").AddComponent<UILabel>();
        popup.m_LeftButton = Child(popup.gameObject, "Left").AddComponent<UIButtonMessage>();
        popup.m_LeftBtnLabel = Child(popup.m_LeftButton.gameObject, "Label").AddComponent<CustomUILabel>();
        popup.m_RightButton = Child(popup.gameObject, "Right").AddComponent<UIButtonMessage>();
        popup.m_RightBtnLabel = Child(popup.m_RightButton.gameObject, "Label").AddComponent<CustomUILabel>();
        GameObject prefab = Child(holder, "LoadingPrefab");
        GameObject uiRoot = Child(prefab, "UI Root (GUILoading)");
        Child(uiRoot, "TextMessageStringMgr").AddComponent<TextMessageStringMgr>();
        GUILoading loading = Child(uiRoot, "GUILoading").AddComponent<GUILoading>();
        loading.ParentRoot = uiRoot.AddComponent<UIRoot>();
        loading.m_PatchWarning = Child(loading.gameObject, "PatchWarning").AddComponent<UILabel>();
        CyronexAlarm alarm = Child(uiRoot, "CyronexAlarm").AddComponent<CyronexAlarm>();
        alarm.m_PopupLinkParent = Child(alarm.gameObject, "Popups");
        alarm.m_DefaultPupup = popup.gameObject;
        // The StartScene with its loading prefab is what sets the whole start going.
        new GameObject("StartScene").AddComponent<StartScene>().LoadingPrefab = prefab;
        WatchLoads();

        RunUntil(() => GameObject.Find("Popups/CyronexPopup(Clone)/Message") != null);
        Assert.Equal("New dungeon", GameObject.Find("Popups/CyronexPopup(Clone)/Message").GetComponent<UILabel>().text);
        // While the notice is open, no scene has been asked for yet.
        Assert.Empty(m_loaded);
        UICamera.Click(GameObject.Find("Popups/CyronexPopup(Clone)/Left"));
        RunUntil(() => m_loaded.Count > 0);
        // Exactly one scene, PatchProcess, is asked for after the notice's button.
        Assert.Equal(new[] { "PatchProcess" }, m_loaded);
        // A "once" notice is marked as shown.
        Assert.Equal("OPEN", PlayerPrefs.GetString("n1"));
    }

    [Fact]
    public void PatchDownloadsTheTablesOfTheVersionListLoadsThemAndGoesOnToLogin()
    {
        // The shipped patch folder holds the version list and the tables the patch copies.
        PatchSettings(Path.Combine(Repo, "start/patch"));
        // The table managers the patch fills, kept through the scene load that follows.
        GameObject data = new GameObject("TemplateDataManager");
        data.AddComponent<SQLiteHandler>();
        data.AddComponent<TemplateDataManager>();
        data.AddComponent<TemplateControlManager>();
        data.AddComponent<TermsDataManager>();
        UnityEngine.Object.DontDestroyOnLoad(data);
        ConnectProgress progress = new GameObject("ConnectProgress").AddComponent<ConnectProgress>();
        progress.pConnectProgress = Child(progress.gameObject, "Progress");
        progress.pGUILabel = Child(progress.gameObject, "Label").AddComponent<UILabel>();
        progress.pProgressBar = Child(progress.gameObject, "Bar").AddComponent<UISlicedSprite>();
        progress.pProgressBar_Base = Child(progress.gameObject, "Base").AddComponent<UISprite>();
        GameObject uiRoot = new GameObject("UI Root (GUILoading)");
        // The loading screen's parts are set while it is inactive and woken together below.
        uiRoot.SetActive(false);
        GUILoading loading = Child(uiRoot, "GUILoading").AddComponent<GUILoading>();
        loading.ParentRoot = uiRoot.AddComponent<UIRoot>();
        loading.m_MoonSprite = Child(loading.gameObject, "Moon").AddComponent<UISprite>();
        loading.m_PatchWarning = Child(loading.gameObject, "PatchWarning").AddComponent<UILabel>();
        loading.m_APKVer = Child(loading.gameObject, "APKVer").AddComponent<UILabel>();
        loading.m_BundleVer = Child(loading.gameObject, "BundleVer").AddComponent<UILabel>();
        uiRoot.SetActive(true);
        new GameObject("PatchProcess").AddComponent<PatchProcess>();
        WatchLoads();

        RunUntil(() => m_loaded.Count > 0);

        // The patch ends by asking for the login scene, and for no other scene.
        Assert.Equal(new[] { "LogInGame" }, m_loaded);
        Assert.Equal("Patch Ver.0.15", loading.m_BundleVer.text);
        // Every table shipped in Design must now also be in the player's persistent Design folder.
        string[] shipped = Directory.GetFiles(Design);
        foreach (string table in shipped)
            Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "Design/" + Path.GetFileName(table))), table);
        Assert.StartsWith("Terms of service.", TermsDataManager.instance.GetTermsData().text_ValvotoMobile);
    }

    /// <summary>LogInGame's login form and terms panel; the panel's parts wait hidden for Terms.Open.</summary>
    static Terms LogInGame()
    {
        // The root stays inactive until the form and terms panel are wired. One frame then runs,
        // so the new components have run before the caller looks at them.
        new GameObject("NGUIMgr").AddComponent<NGUIMgr>();
        GameObject root = new GameObject("UI Root (Login)");
        root.SetActive(false);
        GameObject form = Child(root, "GUILogin");
        form.AddComponent<GUIWidgetGroup>();
        form.AddComponent<GUILogin>().ParentRoot = root.AddComponent<UIRoot>();
        GameObject panel = Child(root, "Terms");
        panel.AddComponent<GUIWidgetGroup>();
        Terms terms = panel.AddComponent<Terms>();
        terms.m_ValvotoBox = Box(panel, "ValvotoBox", "OnActivateValvoto");
        terms.m_PrivateBox = Box(panel, "PrivateBox", "OnActivatePrivate");
        root.SetActive(true);
        Engine.RunFrame();
        return terms;
    }

    static CustomUICheckBox Box(GameObject receiver, string name, string handler)
    {
        // The box starts unchecked. A change sends handler to the terms panel (its receiver), and
        // the box stays hidden until the panel opens it.
        CustomUICheckBox box = Child(receiver, name).AddComponent<CustomUICheckBox>();
        box.startsChecked = false;
        box.eventReceiver = receiver;
        box.functionName = handler;
        box.gameObject.SetActive(false);
        return box;
    }

    [Fact]
    public void TheNextStartAfterTheTermsWereAgreedGoesStraightToTheLogin()
    {
        // Patching makes the Local folder that the agreement is saved in.
        string local = Path.Combine(Application.persistentDataPath, "Local");
        // The agreement file goes to persistentDataPath/Local, which must exist before the boxes
        // are ticked.
        Directory.CreateDirectory(local);
        Terms terms = LogInGame();
        GUILogin login = NGUIMgr.instance.FindUIComponent("GUILogin") as GUILogin;
        // A first start shows the terms boxes and keeps the login form hidden.
        Assert.True(terms.m_ValvotoBox.gameObject.activeInHierarchy);
        Assert.False(login.gameObject.activeSelf);
        // Ticking both boxes is what lets the login form show.
        UICamera.Click(terms.m_ValvotoBox.gameObject);
        UICamera.Click(terms.m_PrivateBox.gameObject);
        Assert.True(login.gameObject.activeSelf);

        // The next start: the patch loads the saved agreement with the tables (TemplateControlManager).
        Engine.Reset();
        new GameObject("LocalOptionDataManager").AddComponent<LocalOptionDataManager>().LoadTemplate(Path.Combine(local, "LocalOptionData.gd"));
        terms = LogInGame();
        login = NGUIMgr.instance.FindUIComponent("GUILogin") as GUILogin;
        // With the agreement loaded, the terms boxes stay hidden and the form opens at the server
        // login step.
        Assert.False(terms.m_ValvotoBox.gameObject.activeInHierarchy);
        Assert.True(login.gameObject.activeSelf);
        Assert.Equal(GUILogin.eLOGINTYPE.Server, login.m_type);
    }

    [Fact]
    public void AnEmptyNicknameIsRefusedAtOnceAndOnlyAKnownPlayerCanBeTheReferral()
    {
        StartServers();
        // "Friend" is the one player with a nickname, so it is the only name the referral step can
        // accept.
        m_accounts.SignIn("friend").Nickname = "Friend";
        new GameObject("NGUIMgr").AddComponent<NGUIMgr>();
        GameObject root = new GameObject("UI Root (Login)");
        root.SetActive(false);
        GameObject form = Child(root, "GUILogin");
        form.AddComponent<GUIWidgetGroup>();
        GUILogin login = form.AddComponent<GUILogin>();
        login.ParentRoot = root.AddComponent<UIRoot>();
        login.m_objNickName = Child(form, "NickName");
        login.m_MyNick_ErrorMsg = Child(login.m_objNickName, "ErrorMsg").AddComponent<UILabel>();
        login.m_InputNickName = Child(login.m_objNickName, "InputNickName").AddComponent<UIInput>();
        login.m_FriendNick_ErrorMsg = Child(form, "FriendNickErrorMsg").AddComponent<UILabel>();
        login.m_SlicedSprite = Child(form, "SlicedSprite").AddComponent<UISlicedSprite>();
        login.m_InputFriendNickName = Child(form, "FriendNickInput").AddComponent<UIInput>();
        GameObject boxes = Child(root, "GUIMessageBox");
        boxes.AddComponent<GUIWidgetGroup>();
        // The message box screen the nickname buttons open their confirmations in.
        Scenes.ScreenObject<GUIMessageBox>(boxes);
        root.SetActive(true);
        // The gate's own port, which it was given at start.
        m_net.m_strGateServerIP = "127.0.0.1";
        m_net.m_nGateServerPort = m_gate.Port;
        Engine.RunFrame();
        // Starting the login form opens the gate connection waited for next.
        login.StartGUILogin();
        RunUntil(() => m_net.GateCon.bConnected);
        // What the phone's sign-in answer makes the code send (AndroidEventMgr).
        TAuthRequest request = new TAuthRequest();
        request.Init();
        request.m_strUserID = "player";
        // The user has no nickname yet, so the gate's answer moves the form to the nickname step.
        m_net.GateCon.c2sProxy.ReqFirstLoginKaTok(Nettention.Proud.HostID.HostID_Server, Nettention.Proud.RmiContext.SecureReliableSend, request);
        RunUntil(() => login.m_type == GUILogin.eLOGINTYPE.NickName);
        // A button, then the OK of the message box it opens.
        Action<string, string> confirm = (button, text) =>
        {
            (button == "ClickNickNameBtn" ? login.m_InputNickName : login.m_InputFriendNickName).text = text;
            // SendMessage calls the button's handler on the form's components, as a tap would. The
            // lambda then waits for the two-button box and taps its OK.
            form.SendMessage(button, form);
            RunUntil(() => GameObject.Find("MessageBox_TWO_BTN/OK") != null);
            UICamera.Click(GameObject.Find("MessageBox_TWO_BTN/OK"));
        };

        // An empty nickname shows its error straight after the confirmation and leaves the step
        // unchanged.
        confirm("ClickNickNameBtn", "");
        Assert.Equal("Enter a nickname first.", login.m_MyNick_ErrorMsg.text);
        confirm("ClickNickNameBtn", "Hero");
        RunUntil(() => login.m_type == GUILogin.eLOGINTYPE.FriendNickName);

        // An unknown referral name keeps the form open with its error label shown.
        confirm("ClickFriendNickNameBtn", "Nobody");
        RunUntil(() => login.m_FriendNick_ErrorMsg.enabled);
        Assert.Equal("No player has that nickname.", login.m_FriendNick_ErrorMsg.text);
        Assert.True(form.activeSelf);
        confirm("ClickFriendNickNameBtn", "Friend");
        // The gate connection may already be gone, or still be open and marked as handed to the
        // game connection.
        RunUntil(() => m_net.GateCon == null || m_net.GateCon.m_bSetGameCon);
        Assert.False(form.activeSelf);
        // The client was given the game server's own port for the next connection.
        Assert.Equal(m_game.Port, m_net.m_nGameServerPort);
    }

    [Fact]
    public void DroppedGameConnectionShowsReConnectAndLogsInAgainWithTheSameKey()
    {
        StartServers();
        // The reconnect overlay sits under the kept object, so it outlives scene loads.
        ReConnect overlay = Child(GameObject.Find("Kept"), "ReConnect").AddComponent<ReConnect>();
        overlay.pUILabel = Child(overlay.gameObject, "Label").AddComponent<UILabel>();
        Account account = m_accounts.SignIn("player");
        account.Nickname = "Hero";
        m_net.m_strUserID = "player";
        // The account's own login key, which the relogin after the drop must send again.
        m_net.m_i64LoginKey = account.LoginKey;
        m_net.m_strGameServerIP = "127.0.0.1";
        m_net.m_nGameServerPort = m_game.Port;
        m_net.CreateGameCon();
        RunUntil(() => RegistrationCharacterManager.instance.m_CurSelectCharData != null);
        Game2Client.Stub stub = m_net.GameCon.s2cStub;
        // The client's own handler is kept and still called after the code is noted, so the client
        // goes on with the relogin as usual. An answer of 1 means no answer yet.
        Game2Client.Stub.AckReLoginDelegate relogin = stub.AckReLogin;
        int answer = 1;
        stub.AckReLogin = (remote, ctx, code, character) => { answer = code; return relogin(remote, ctx, code, character); };

        // Drops the link from the client side, so the client's retry starts.
        m_net.GameCon.netClient.LoseLink();
        // The retry opens the overlay and labels it; a quick join may close it again in the same frame.
        RunUntil(() => overlay.pUILabel.text == "Reconnecting to the server...");
        RunUntil(() => answer != 1);

        // 0 is a relogin that succeeded, and the overlay and the reconnecting flag are cleared
        // after it.
        Assert.Equal(0, answer);
        Assert.False(m_net.GameCon.m_bReconnecting);
        Assert.False(overlay.IsActive);
        // The server hears of the old connection's drop on that connection's own thread, maybe after the new one's login.
        RunUntil(() => m_game.ClientCount == 1);
    }
}
