// Stand-in of the game's gate server (not rebuilt): sign-in, nicknames and the server list, on this
// machine. It receives with the project's own src/Client2Gate/Stub.cs and answers with
// src/Gate2Client/Proxy.cs, from the accounts it keeps (Accounts.cs). Its server list holds the game
// server stand-in.
using System.Collections.Generic;
using Nettention.Proud;

class GateServer
{
    readonly NetServer m_net = new NetServer();
    readonly Client2Gate.Stub m_stub = new Client2Gate.Stub();
    readonly Gate2Client.Proxy m_proxy = new Gate2Client.Proxy();
    readonly Dictionary<HostID, Account> m_signedIn = new Dictionary<HostID, Account>();
    readonly AccountBook m_accounts;
    readonly GameServer m_game;
    int m_lastGuest;

    public GateServer(AccountBook accounts, GameServer game)
    {
        m_accounts = accounts;
        m_game = game;
        m_stub.ReqFirstLoginKaTok = (remote, ctx, request) => FirstLogin(remote, request.m_strUserID, 1);
        m_stub.ReqFirstLogin = (remote, ctx, userID, password) => FirstLogin(remote, userID, 0);
        m_stub.ReqGuestLoginID = ReqGuestLoginID;
        m_stub.ReqLoadNickname = ReqLoadNickname;
        m_stub.ReqCreateNickname = ReqCreateNickname;
        m_stub.ReqRecommendNickName = ReqRecommendNickName;
        m_stub.ReqServerList = ReqServerList;
        m_stub.ReqLogout = (remote, ctx, type) => m_proxy.AckLogout(remote, RmiContext.ReliableSend, 0);
        m_stub.ReqUpdateDeviceID = ReqUpdateDeviceID;
        m_net.ClientLeaveHandler = (info, error, comment) => m_signedIn.Remove(info.hostID);
        Program.Log(m_net, "gate");
        m_net.AttachStub(m_stub);
        m_net.AttachProxy(m_proxy);
    }

    public int Port { get { return m_net.Port; } }

    public void Start(int port)
    {
        m_net.Start(new StartServerParameter { tcpPort = port });
    }

    public void FrameMove()
    {
        m_net.FrameMove();
    }

    public void Stop()
    {
        m_net.Stop();
    }

    bool FirstLogin(HostID remote, string userID, int platformCode)
    {
        if (string.IsNullOrEmpty(userID))
            return m_proxy.AckFirstLogin(remote, RmiContext.SecureReliableSend, (int)PK_RESULT.LOGIN_ERROR_INVALID_ACCOUNT, "", 0, new TCyronexAuthInfo());
        Account account = m_accounts.SignIn(userID);
        m_signedIn[remote] = account;
        System.Console.WriteLine("[gate] " + userID + " signed in");
        return m_proxy.AckFirstLogin(remote, RmiContext.SecureReliableSend, 0, userID, account.LoginKey, AuthInfo(account, platformCode));
    }

    static TCyronexAuthInfo AuthInfo(Account account, int platformCode)
    {
        TCyronexAuthInfo info = new TCyronexAuthInfo();
        info.Init();
        info.m_llGUID = account.GUID;
        info.m_nPlatformCode = platformCode;
        info.m_strPlatformUserID = account.UserID;
        return info;
    }

    bool ReqGuestLoginID(HostID remote, RmiContext ctx)
    {
        return m_proxy.AckGuestLoginID(remote, RmiContext.ReliableSend, 0, "guest" + ++m_lastGuest);
    }

    bool ReqLoadNickname(HostID remote, RmiContext ctx, TCyronexAuthInfo info)
    {
        Account account = m_accounts.FindByGUID(info.m_llGUID);
        if (account == null)
            return m_proxy.AckLoadNickname(remote, RmiContext.SecureReliableSend, (int)PK_RESULT.LOGIN_ERROR_INVALID_ACCOUNT, info, "");
        System.Console.WriteLine("[gate] " + account.UserID + "'s nickname: " + (account.Nickname.Length > 0 ? account.Nickname : "none yet"));
        return m_proxy.AckLoadNickname(remote, RmiContext.SecureReliableSend, 0, info, account.Nickname);
    }

    bool ReqCreateNickname(HostID remote, RmiContext ctx, TCyronexAuthInfo info, string nickname)
    {
        Account account = m_accounts.FindByGUID(info.m_llGUID);
        int code = 0;
        if (account == null)
            code = (int)PK_RESULT.LOGIN_ERROR_INVALID_ACCOUNT;
        else if (string.IsNullOrEmpty(nickname))
            code = (int)PK_RESULT.NICKNAME_ERROR_SIZE_INVALID;
        else if (m_accounts.FindByNickname(nickname) != null)
            code = (int)PK_RESULT.NICKNAME_ERROR_ALREADY_EXIST;
        else
            account.Nickname = nickname;
        System.Console.WriteLine("[gate] nickname " + nickname + (code == 0 ? " taken by " + account.UserID : " refused: " + (PK_RESULT)code));
        return m_proxy.AckCreateNickname(remote, RmiContext.SecureReliableSend, code, info, nickname);
    }

    bool ReqRecommendNickName(HostID remote, RmiContext ctx, TCyronexAuthInfo info, string nickname)
    {
        int code = string.IsNullOrEmpty(nickname) || m_accounts.FindByNickname(nickname) == null ? (int)PK_RESULT.NICKNAME_ERROR_NOT_FOUND : 0;
        return m_proxy.AckRecommendNickName(remote, RmiContext.SecureReliableSend, code);
    }

    bool ReqServerList(HostID remote, RmiContext ctx)
    {
        TGameServer game = new TGameServer();
        game.m_sGameServerIndex = m_game.Index;
        game.m_sNoofClient = (short)m_game.ClientCount;
        game.m_strIP = "127.0.0.1";
        game.m_nPort = m_game.Port;
        TServer server = new TServer();
        server.m_strServerName = "local";
        server.m_vecGameServer.Add(game);
        System.Console.WriteLine("[gate] server list: game server at 127.0.0.1:" + game.m_nPort);
        return m_proxy.AckServerList(remote, RmiContext.ReliableSend, new List<TServer> { server });
    }

    bool ReqUpdateDeviceID(HostID remote, RmiContext ctx, string deviceID, sbyte osCode)
    {
        Account account;
        if (m_signedIn.TryGetValue(remote, out account))
            account.DeviceID = deviceID ?? "";
        return true;
    }
}
