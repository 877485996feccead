// What the job tests that start from the start's own scenes share: the start up to its login scene, the
// game server stand-in in-process on the shipped tables (start/patch), and a player logged in where the
// login scene would (with the gate's key, through the client's NetworkMng), whom the server's answers
// bring through ShowCase2 into the town.
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading;
using UnityEngine;
using Xunit;

public abstract class TownJobTest : EngineTest
{
    protected static readonly string Patch = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../start/patch"));

    private protected readonly AccountBook m_accounts = new AccountBook();
    private protected GameServer m_game;

    public override void Dispose()
    {
        Engine.LevelLoadRequested -= Scenes.Load;
        Engine.AssetLoadRequested = null;
        if (NetworkMng.instance != null && NetworkMng.instance.GameCon != null) NetworkMng.instance.GameCon.netClient.Disconnect();
        if (m_game != null) m_game.Stop();
        base.Dispose();
    }

    /// <summary>One frame of the engine and of the server (a test with connections of its own runs them too).</summary>
    protected virtual void Frame()
    {
        Engine.RunFrame();
        if (m_game != null) m_game.FrameMove();
        Thread.Sleep(1);
    }

    protected void RunUntil(Func<bool> condition, int frames = 3000, [CallerLineNumber] int line = 0)
    {
        for (int i = 0; i < frames && !condition(); i++) Frame();
        Assert.True(condition(), "waited in vain at line " + line);
    }

    /// <summary>The start up to its login scene, and the game server started on the data.</summary>
    private protected void ToTheLogin(GameData data)
    {
        Scenes.PatchServerUrl = new Uri(Patch + "/").AbsoluteUri;
        Engine.LevelLoadRequested += Scenes.Load;
        Engine.AssetLoadRequested = Scenes.Asset;
        Application.LoadLevel(Scenes.First);
        RunUntil(() => Application.loadedLevelName == "LogInGame");

        m_game = new GameServer(m_accounts, data);
        m_game.Start(0);
    }

    /// <summary>The gate's sign-in of the user, with the nickname.</summary>
    private protected Account SignIn(string user, string nickname)
    {
        Account account = m_accounts.SignIn(user);
        account.Nickname = nickname;
        return account;
    }

    /// <summary>The game login of the account through the client's NetworkMng, as the login scene starts it.</summary>
    private protected void LogIn(string user, Account account)
    {
        NetworkMng net = NetworkMng.instance;
        net.m_strUserID = user;
        net.m_i64LoginKey = account.LoginKey;
        net.m_strGameServerIP = "127.0.0.1";
        net.m_nGameServerPort = m_game.Port;
        net.CreateGameCon();
    }

    /// <summary>Until the town's lobby shows the character slot with the berserker chosen.</summary>
    protected void UntilTheLobby()
    {
        RunUntil(() => GameObject.Find("MySlot/BerserkerBtnSprite") != null
            && GameObject.Find("MySlot/BerserkerBtnSprite").GetComponent<UISprite>().spriteName == "Lobby_Bersercer");
    }
}
