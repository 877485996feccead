// The jobs of the player's progress: the day's attendance, the achievements' tabs and the
// ranking (job 18), the options, the coupon and the logout (job 19), on the lobby's screens as GUIMgr
// loads them from the start's bundles, with the game server stand-in in-process on the shipped tables
// and the player logged in with the gate's key. Each screen is opened through its button.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using Nettention.Proud;
using UnityEngine;
using Xunit;

[Collection("engine")]
public class ProgressJobTests : EngineTest
{
    static readonly string Patch = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "patch");
    static readonly string Design = Path.Combine(Patch, "local/Android/Design/");

    readonly AccountBook m_accounts = new AccountBook();
    GameServer m_game;
    NetClient m_friend;
    readonly GameProxy m_friendSends = new GameProxy();
    readonly Game2Client.Stub m_friendHears = new Game2Client.Stub();

    /// <summary>The player in the town with the lobby's screens loaded.</summary>
    void Town(string user)
    {
        Engine.AssetLoadRequested = Scenes.Asset;
        m_game = new GameServer(m_accounts, new GameData(Patch));
        m_game.Start(0);
        GameObject kept = new GameObject("Templates");
        UnityEngine.Object.DontDestroyOnLoad(kept);
        kept.AddComponent<MessageStringManager>().LoadTemplate(Design + "Message.gd");
        kept.AddComponent<Quest_BaseDataManager>().LoadTemplate(Design + "Quest_Base.gd");
        kept.AddComponent<CreditDataManager>().LoadTemplate(Design + "CreditData.gd");

        // The game login with the gate's key.
        Account me = m_accounts.SignIn(user);
        me.Nickname = user;
        NetworkMng net = NewNetworkMng();
        net.gameObject.AddComponent<DataMgr>();
        net.m_strUserID = user;
        net.m_i64LoginKey = me.LoginKey;
        net.m_strGameServerIP = "127.0.0.1";
        net.m_nGameServerPort = m_game.Port;
        net.CreateGameCon();
        RunUntil(() => RegistrationCharacterManager.instance.m_CurSelectCharData != null);

        // ShowCase2's interface in the town: the screens from the start's UI bundles, the message
        // boxes, the options, and the camera the menu sounds are heard at.
        MapManager.instance.m_CurrentZoneData = new ZoneData { m_TemplateData = new Zone_BaseData { int_ZoneType = Zone_BaseData.ZoneType.Town } };
        AssetBundlePatchManager patcher = new GameObject("AssetBundlePatchManager").AddComponent<AssetBundlePatchManager>();
        patcher.ServerSelect = AssetBundlePatchManager.ePatchServerType.TestServer;
        patcher.TestServerURL = new Uri(Path.Combine(Patch, "local")).AbsoluteUri;
        Dictionary<string, SAssetBundleVersion> rows = new Dictionary<string, SAssetBundleVersion>();
        AssetBundlePatchManager.MakeVersionList(File.ReadAllText(Path.Combine(Patch, "local/Android/AssetBundle/LatestVersionListV2.txt")), rows);
        foreach (SAssetBundleVersion row in rows.Values)
            if (row.DownLoadType == "AssetBundle") AssetBundleManager.instance.AddPatchAssetBundleList(row.AssetBundleName, row.Version);
        new GameObject("NGUIMgr").AddComponent<NGUIMgr>();
        GUIMgr gui = new GameObject("GUIMgr").AddComponent<GUIMgr>();
        gui.UIMainCamera = Child(new GameObject("UI Root (2D)"), "UIMainCamera");
        Scenes.FillScreenList(gui);
        GameObject box = Child(gui.UIMainCamera, "GUIMessageBox");
        box.SetActive(false);
        box.AddComponent<GUIWidgetGroup>();
        Scenes.ScreenObject<GUIMessageBox>(box);
        box.SetActive(true);
        OptionProcess option = new GameObject("OptionProcess").AddComponent<OptionProcess>();
        option.LinkPanel = Child(option.gameObject, "LinkPanel");
        new GameObject("SoundMgr").AddComponent<SoundMgr>().m_AudioClipInfos = new AudioClipInfo[0];
        GameSceneManager scenes = new GameObject("GameSceneManager").AddComponent<GameSceneManager>();
        typeof(GameSceneManager).GetMethod("SetCurrentStateMode", BindingFlags.Instance | BindingFlags.NonPublic)
            .Invoke(scenes, new object[] { GameSceneManager.eGameSceneMgrState.eGameSceneMgrState_LoadUI });
        typeof(GameSceneManager).GetField("IsChangeScene", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(scenes, true);
        RunUntil(() => scenes.GetCurrentStateMode() != GameSceneManager.eGameSceneMgrState.eGameSceneMgrState_LoadUI);
        CameraCtrl camera = new GameObject("Main Camera").AddComponent<CameraCtrl>();
        camera.m_SoundObject = Child(camera.gameObject, "SoundObject");
        ObjectMgr.instance.m_CameraCtrl = camera;
        // The player's character in the town, which the server's changes of money reach.
        GameObject hero = new GameObject("Hero");
        hero.AddComponent<RuntimeObjectData>();
        ObjectMgr.instance.m_MyCharObjectInfo = hero.AddComponent<ObjectInfo>();
        ObjectMgr.instance.m_MyCharObjectInfo.SetTObject(RegistrationCharacterManager.instance.m_CurSelectCharData);
    }

    /// <summary>Another player, "Erin" (phone user 1001), logged in on a connection of its own.</summary>
    Account Friend()
    {
        Account friend = m_accounts.SignIn("1001");
        friend.Nickname = "Erin";
        m_friend = new NetClient { UseNetworkerThread = false };
        m_friend.AttachProxy(m_friendSends);
        m_friend.AttachStub(m_friendHears);
        m_friend.Connect(new NetConnectionParam { serverIP = "127.0.0.1", serverPort = (ushort)m_game.Port });
        RunUntil(() => m_friend.LocalHostID != HostID.HostID_None);
        m_friendSends.ReqLogin(HostID.HostID_Server, RmiContext.ReliableSend, "1001", 7, "Erin", friend.LoginKey);
        RunUntil(() => friend.Game != null);
        return friend;
    }

    void RunUntil(Func<bool> condition)
    {
        for (int i = 0; i < 600 && !condition(); i++)
        {
            Engine.RunFrame();
            m_game.FrameMove();
            if (m_friend != null) m_friend.FrameMove();
            Thread.Sleep(2);
        }
        Assert.True(condition());
    }

    void Frames(int count)
    {
        RunUntil(() => --count < 0);
    }

    static T Screen<T>() where T : Component
    {
        return (T)NGUIMgr.instance.FindUIComponent(typeof(T).Name);
    }

    /// <summary>Taps the active object of that name under the screen.</summary>
    static void Tap(Component screen, string name)
    {
        foreach (Transform t in screen.GetComponentsInChildren<Transform>())
            if (t.name == name && t.gameObject.activeInHierarchy)
            {
                UICamera.Click(t.gameObject);
                return;
            }
        Assert.True(false, "no " + name + " to tap");
    }

    static string Label(Component screen, string name)
    {
        foreach (UILabel label in screen.GetComponentsInChildren<UILabel>())
            if (label.name == name && label.gameObject.activeInHierarchy)
                return label.text;
        return null;
    }

    GUIMessageBoxController OneButtonBox()
    {
        return Screen<GUIMessageBox>().m_ObjNormalOneBtn;
    }

    readonly string m_usersFile = Phone.UsersFile;

    public ProgressJobTests() { Phone.UsersFile = Path.Combine(DataDir, "users.txt"); }

    public override void Dispose()
    {
        Phone.UsersFile = m_usersFile;
        Engine.AssetLoadRequested = null;
        if (NetworkMng.instance != null && NetworkMng.instance.GameCon != null) NetworkMng.instance.GameCon.netClient.Disconnect();
        if (m_friend != null) m_friend.Disconnect();
        if (m_game != null) m_game.Stop();
        base.Dispose();
    }

    // ---------------- job 18: attendance, achievements, ranking ----------------

    [Fact]
    public void TheTownsAttendanceBoardAsksForTheDaysRewardWhenItHasSlidInAndShowsIt()
    {
        Town("dana");
        // Entering the town opens the notices, then the board on the day's first login (the notices
        // count as new for this login, as after a logout).
        Assert.True(DataMgr.instance.m_MyInfo.GetFirstAttendance());
        Screen<GUIWebView>().Set_Open_Init();
        WebViewManager.instance.OpenWebView();
        ChulCheck board = Screen<ChulCheck>();
        Assert.True(board.gameObject.activeSelf);
        Assert.Equal("500Gold", Label(board, "NormalLabel"));

        // The board opens its box 2 s after it asks for the reward, whether or not the reward's gold has come.
        RunUntil(() => OneButtonBox().gameObject.activeSelf && DataMgr.instance.m_MyInfo.GetGold() == 500);
        Assert.Equal("Attendance: 1 days\n[EDFF00]Gold500[-]\nwas given to you.", OneButtonBox().m_MessageLabel.text);
        UICamera.Click(OneButtonBox().transform.Find("OK").gameObject);
        RunUntil(() => !board.gameObject.activeSelf);
        Assert.False(DataMgr.instance.m_MyInfo.GetFirstAttendance());
    }

    [Fact]
    public void TheAttendanceBoardClosedWhileItSlidesInStillAsksForTheRewardItsBoxTellsOf()
    {
        Town("dana");
        Screen<GUIWebView>().Set_Open_Init();
        WebViewManager.instance.OpenWebView();
        ChulCheck board = Screen<ChulCheck>();
        // Closed at once, before the slide-in has ended: the box says the reward was given, and it is.
        Tap(board, "Click_Close");
        RunUntil(() => OneButtonBox().gameObject.activeSelf);
        Assert.Equal("Attendance: 1 days\n[EDFF00]Gold500[-]\nwas given to you.", OneButtonBox().m_MessageLabel.text);
        UICamera.Click(OneButtonBox().transform.Find("OK").gameObject);
        RunUntil(() => !board.gameObject.activeSelf);
        RunUntil(() => DataMgr.instance.m_MyInfo.GetGold() == 500);
    }

    [Fact]
    public void AnAchievementTabListsTheServersQuestAndShowsItDoneWhenOpenedAgain()
    {
        Town("dana");
        Tap(Screen<GUIBottomMenuBar>(), "AchieveBtn");
        Achieve achieve = Screen<Achieve>();
        Tap(achieve, "Click_Social");
        RunUntil(() => Label(achieve, "QuestTask") != null);
        Assert.Equal("Send a heart to a friend", Label(achieve, "QuestText"));
        Assert.Equal("0/1", Label(achieve, "QuestTask"));
        Assert.False(achieve.m_ListInfo.GetComponentInChildren<AchieveInfo>().m_CompleteStamp.enabled);
        // Its reward is 10 exp: the row shows the number, not the item labels.
        Assert.Equal("10", achieve.m_ListInfo.GetComponentInChildren<AchieveInfo>().m_ItemNormalLabel.text);

        // A heart sent to another player finishes the quest.
        Friend();
        MessageGenerator.instance.ReqSendHeart("Erin", PRESENT_TYPE.HEART);
        // The achievement popup tells of it.
        RunUntil(() => Screen<AchievePopup>().m_PopupPos.GetComponentInChildren<AchievePopupInfo>() != null);
        Assert.Equal("10", Screen<AchievePopup>().m_PopupPos.GetComponentInChildren<AchievePopupInfo>().m_ItemNormalLabel.text);

        Tap(achieve, "Click_BackBtn");
        Tap(achieve, "Click_Social");
        RunUntil(() => Label(achieve, "QuestTask") == "1/1");
        Assert.True(achieve.m_ListInfo.GetComponentInChildren<AchieveInfo>().m_CompleteStamp.enabled);
    }

    [Fact]
    public void TheRankingListsThePlayerAndTheFriendsThatPlayHereAndItsLastRowOpensLastWeeksRanking()
    {
        File.WriteAllText(Phone.UsersFile, "1001\terin\n");
        Town("dana");
        // After the game login the phone lists its friends; the friend list's last step asks the
        // server which of them play here.
        RunUntil(() => AndroidManager.instance.m_KatokAppFriendContainer.ContainsKey("1001"));
        Account friend = Friend();
        friend.Game.Character.m_vecWeekPoint.Add(new TPoint { m_nStageTID = 1, m_nPoint = 1200 });
        MessageGenerator.instance.ReqFriendsInfoKaTok();
        RunUntil(() => AndroidManager.instance.m_AppMeAndFriendContainer.Count == 2);

        // The town's entry opens the ranking: the friend with a score first, then the player.
        RankList ranking = Screen<RankList>();
        ranking.Open(true);
        Assert.Equal(new[] { "Erin", "dana" }, ranking.m_RankInfoList.ConvertAll(r => r.m_strNickName));
        Assert.Equal(new[] { "1,200", "No record" }, ranking.m_RankInfoList.ConvertAll(r => r.m_Score.text));

        UICamera.Click(ranking.m_GridRank.transform.Find("zc_PrevRank(Clone)/Button").gameObject);
        PreRankList last = Screen<PreRankList>();
        RunUntil(() => last.gameObject.activeSelf);
        Assert.Equal("No Score", last.m_My_Score.text);
    }

    [Fact]
    public void AFriendsClearOfAStageIsHisNewBestAndTheRankingListsItWithARank()
    {
        File.WriteAllText(Phone.UsersFile, "1001\terin\n");
        Town("dana");
        RunUntil(() => AndroidManager.instance.m_KatokAppFriendContainer.ContainsKey("1001"));
        Friend();
        // Erin plays stage 1 alone: its ogre dies, its only zone and so the stage are clear.
        TStage room = null;
        List<TNpcDataEx> npcs = null;
        TResultPoint best = null;
        m_friendHears.AckCreateWaitRoom = (r, c, code, info) => { room = info; return true; };
        m_friendHears.AckLoadZone = (r, c, code, zone, list) => { npcs = list; return true; };
        m_friendHears.NtcBestPoint = (r, c, point) => { best = point; return true; };
        m_friendSends.ReqCreateWaitRoom(HostID.HostID_Server, RmiContext.ReliableSend);
        RunUntil(() => room != null);
        m_friendSends.ReqReadyDungeon(HostID.HostID_Server, RmiContext.ReliableSend, 1);
        m_friendSends.ReqStartDungeon(HostID.HostID_Server, RmiContext.ReliableSend, -1, room.m_nStageUID, 2001);
        m_friendSends.ReqLoadZone(HostID.HostID_Server, RmiContext.ReliableSend, 2001);
        RunUntil(() => npcs != null);
        m_friendSends.ReqMoveInZone(HostID.HostID_Server, RmiContext.ReliableSend, 2001, 0);
        m_friendSends.ReqNpcDie(HostID.HostID_Server, RmiContext.ReliableSend, npcs[0].m_ObjectData.m_nID, new TVector3());
        m_friendSends.ReqForcedZoneClear(HostID.HostID_Server, RmiContext.ReliableSend);
        RunUntil(() => best != null);

        MessageGenerator.instance.ReqFriendsInfoKaTok();
        RunUntil(() => AndroidManager.instance.m_AppMeAndFriendContainer.Count == 2);
        RankList ranking = Screen<RankList>();
        ranking.Open(true);
        Assert.Equal(new[] { "Erin", "1", best.m_nTotalPoint.ToString() },
            new[] { ranking.m_RankInfoList[0].m_strNickName, ranking.m_RankInfoList[0].m_Rank.text, ranking.m_RankInfoList[0].m_Score.text });
    }

    // ---------------- job 16: invitations ----------------

    [Fact]
    public void AKakaoFriendsInvitationLeavesNineteenOfTheDaysTwenty()
    {
        Town("alice");
        MessageGenerator.instance.ReqInviteFriend("carol");
        RunUntil(() => OneButtonBox().gameObject.activeSelf);
        Assert.Equal("Invitations left today:  19/20", OneButtonBox().m_MessageLabel.text);
    }

    // ---------------- job 19: options, coupon ----------------

    [Fact]
    public void TheMusicTurnedOffInTheSettingsIsKeptInTheOptionFileForTheNextStart()
    {
        Town("evan");
        Tap(Screen<GUIBottomMenuBar>(), "ClickSetting");
        GUILobbySettingPopup settings = Screen<GUILobbySettingPopup>();
        Assert.Equal("ON", Label(settings, "BG_Label"));
        Frames(2);
        Tap(settings, "BGMCheckBox");
        Assert.Equal("OFF", Label(settings, "BG_Label"));
        Tap(settings, "ClickCloseBtn");
        Frames(2);

        // The next start's options read the file back.
        OptionProcess next = new GameObject("Next").AddComponent<OptionProcess>();
        next.LoadGameOption();
        Assert.False(next.m_GameOptionData.m_bBGMState);
        Assert.True(next.m_GameOptionData.m_bESState);
        Tap(Screen<GUIBottomMenuBar>(), "ClickSetting");
        Assert.Equal("OFF", Label(settings, "BG_Label"));
        Assert.False(settings.m_BGMCheckBox.isChecked);
    }

    [Fact]
    public void ACouponNumberTheServerDoesNotKnowIsRefusedInAMessageBox()
    {
        Town("evan");
        Tap(Screen<GUIBottomMenuBar>(), "ClickSetting");
        GUILobbySettingPopup settings = Screen<GUILobbySettingPopup>();
        Tap(settings, "CouponBtn");
        Assert.False(settings.m_SettingPopup.activeSelf);
        Tap(settings, "Click_CouponOk");
        Frames(10);
        Assert.False(OneButtonBox().gameObject.activeSelf);

        settings.m_CouponInput.text = "ABCD-1234";
        Tap(settings, "Click_CouponOk");
        RunUntil(() => OneButtonBox().gameObject.activeSelf);
        Assert.Equal("HTTP_ERROR_1005_INVALID_COUPON_SN", OneButtonBox().m_MessageLabel.text);
    }
}
