// The jobs from the start to the game server (issue 21, jobs 1 to 5), each where the other tests leave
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
    static readonly string Repo = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../.."));
    static readonly string Design = Path.Combine(Repo, "start/patch/local/Android/Design/");

    readonly AccountBook m_accounts = new AccountBook();
    GateServer m_gate;
    GameServer m_game;
    NetworkMng m_net;

    public override void Dispose()
    {
        if (m_net != null && m_net.GateCon != null) m_net.GateCon.Disconnect();
        if (m_net != null && m_net.GameCon != null) m_net.GameCon.netClient.Disconnect();
        if (m_gate != null) m_gate.Stop();
        if (m_game != null) m_game.Stop();
        base.Dispose();
    }

    /// <summary>The servers on free ports with the shipped tables, and the client's kept objects.</summary>
    void StartServers()
    {
        m_game = new GameServer(m_accounts, new GameData(Path.Combine(Repo, "start/patch")));
        m_gate = new GateServer(m_accounts, m_game);
        m_game.Start(0);
        m_gate.Start(0);
        // The kept objects: the template managers' and the loading screen's.
        GameObject kept = new GameObject("Kept");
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

    [Fact]
    public void DroppedGameConnectionShowsReConnectAndLogsInAgainWithTheSameKey()
    {
        StartServers();
        ReConnect overlay = Child(GameObject.Find("Kept"), "ReConnect").AddComponent<ReConnect>();
        overlay.pUILabel = Child(overlay.gameObject, "Label").AddComponent<UILabel>();
        Account account = m_accounts.SignIn("player");
        account.Nickname = "Hero";
        m_net.m_strUserID = "player";
        m_net.m_i64LoginKey = account.LoginKey;
        m_net.m_strGameServerIP = "127.0.0.1";
        m_net.m_nGameServerPort = m_game.Port;
        m_net.CreateGameCon();
        RunUntil(() => RegistrationCharacterManager.instance.m_CurSelectCharData != null);
        Game2Client.Stub stub = m_net.GameCon.s2cStub;
        Game2Client.Stub.AckReLoginDelegate relogin = stub.AckReLogin;
        int answer = 1;
        stub.AckReLogin = (remote, ctx, code, character) => { answer = code; return relogin(remote, ctx, code, character); };

        m_net.GameCon.netClient.LoseLink();
        RunUntil(() => overlay.IsActive);
        Assert.Equal("Reconnecting to the server...", overlay.pUILabel.text);
        RunUntil(() => answer != 1);

        Assert.Equal(0, answer);
        Assert.False(m_net.GameCon.m_bReconnecting);
        Assert.False(overlay.IsActive);
        Assert.Equal(1, m_game.ClientCount);
    }
}
