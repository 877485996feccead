// The server stand-ins (stubs/Servers) with the client's own connections: the gate signs a new account
// in, takes or refuses its nickname and lists the game server; the game server lets the account in
// with the gate's login key and brings its character into the town.
using System;
using System.Threading;
using Nettention.Proud;
using UnityEngine;
using Xunit;

[Collection("engine")]
public class ServerTests : EngineTest
{
    readonly AccountBook m_accounts = new AccountBook();
    GateServer m_gate;
    GameServer m_game;
    NetworkMng m_net;

    void StartServers()
    {
        m_game = new GameServer(m_accounts, new GameData(DataDir));
        m_gate = new GateServer(m_accounts, m_game);
        m_game.Start(0);
        m_gate.Start(0);
        ConnectProgress progress = new GameObject("ConnectProgress").AddComponent<ConnectProgress>();
        progress.pGUILabel = Child(progress.gameObject, "Label").AddComponent<UILabel>();
        progress.pProgressBar = Child(progress.gameObject, "Bar").AddComponent<UISlicedSprite>();
        progress.pProgressBar_Base = Child(progress.gameObject, "Base").AddComponent<UISprite>();
        m_net = new GameObject("NetworkMng").AddComponent<NetworkMng>();
        m_net.UseNetworkMode = true;
    }

    /// <summary>Frames of the client and the servers until the condition holds.</summary>
    void RunUntil(Func<bool> condition)
    {
        for (int i = 0; i < 400 && !condition(); i++)
        {
            Engine.RunFrame();
            m_gate.FrameMove();
            m_game.FrameMove();
            Thread.Sleep(5);
        }
        Assert.True(condition());
    }

    public override void Dispose()
    {
        if (m_net != null && m_net.GateCon != null) m_net.GateCon.Disconnect();
        if (m_net != null && m_net.GameCon != null) m_net.GameCon.netClient.Disconnect();
        if (m_gate != null) m_gate.Stop();
        if (m_game != null) m_game.Stop();
        base.Dispose();
    }

    [Fact]
    public void GateTakesANewAccountsNicknameRefusesATakenOneAndListsTheGameServer()
    {
        StartServers();
        m_accounts.SignIn("someone").Nickname = "Taken";
        new GameObject("NGUIMgr").AddComponent<NGUIMgr>();
        GameObject root = new GameObject("UI Root (Login)");
        root.SetActive(false);
        GameObject form = Child(root, "GUILogin");
        form.AddComponent<GUIWidgetGroup>();
        GUILogin login = form.AddComponent<GUILogin>();
        login.ParentRoot = root.AddComponent<UIRoot>();
        login.m_objNickName = Child(form, "NickName");
        login.m_MyNick_ErrorMsg = Child(login.m_objNickName, "ErrorMsg").AddComponent<UILabel>();
        login.m_FriendNick_ErrorMsg = Child(form, "FriendNickErrorMsg").AddComponent<UILabel>();
        login.m_SlicedSprite = Child(form, "SlicedSprite").AddComponent<UISlicedSprite>();
        login.m_InputFriendNickName = Child(form, "FriendNickInput").AddComponent<UIInput>();
        root.SetActive(true);

        m_net.m_strGateServerIP = "127.0.0.1";
        m_net.m_nGateServerPort = m_gate.Port;
        Engine.RunFrame();
        // Past the terms the login form connects to the gate.
        login.StartGUILogin();
        RunUntil(() => m_net.GateCon.bConnected);
        // What the phone's sign-in answer makes the code send (AndroidEventMgr).
        TAuthRequest request = new TAuthRequest();
        request.Init();
        request.m_strUserID = "player";
        m_net.GateCon.c2sProxy.ReqFirstLoginKaTok(HostID.HostID_Server, RmiContext.SecureReliableSend, request);
        RunUntil(() => login.m_type == GUILogin.eLOGINTYPE.NickName);

        login.NickNameCheck("Taken");
        RunUntil(() => login.m_MyNick_ErrorMsg.enabled);
        Assert.Equal(GUILogin.eLOGINTYPE.NickName, login.m_type);

        login.NickNameCheck("Fresh");
        RunUntil(() => login.m_type == GUILogin.eLOGINTYPE.FriendNickName);
        Assert.Equal("Fresh", m_net.m_strUserNickName);
        Assert.Equal("Fresh", m_accounts.Find("player").Nickname);

        // No referral nickname: the code asks for the server list.
        login.SendMessage("ClickFriendNickNameBtn", form);
        RunUntil(() => m_net.GateCon == null || m_net.GateCon.m_bSetGameCon);
        Assert.Equal("127.0.0.1", m_net.m_strGameServerIP);
        Assert.Equal(m_game.Port, m_net.m_nGameServerPort);
        Assert.Equal(m_accounts.Find("player").LoginKey, m_net.m_i64LoginKey);
    }
}
