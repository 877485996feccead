// Stand-in of the game's game server (not rebuilt), this part: a dropped client coming back. When a
// logged-in connection drops, the player's place (its stage copy and zone) is kept; the client's
// reconnect (GameClient.OnJoinServerComplete while m_bReconnecting) sends ReqReLogin with the gate's
// login key, and the account is let in again on the new connection, back in its place. AckReLogin
// gives the character back. Every request that reached this server was answered when it came, so no
// request is asked again (CommandLastRmi).
using System;
using System.Collections.Generic;
using Nettention.Proud;

partial class GameServer
{
    /// <summary>Where each dropped player was, by user id, until it logs in again.</summary>
    readonly Dictionary<string, Player> m_dropped = new Dictionary<string, Player>();

    /// <summary>Takes ReqReLogin, and keeps a dropped player's place before the leave is handled.</summary>
    void ReloginPart()
    {
        m_stub.ReqReLogin = ReqReLogin;
        ClientLeaveDelegate leave = m_net.ClientLeaveHandler;
        m_net.ClientLeaveHandler = (info, error, comment) =>
        {
            Player player = Find(info.hostID);
            if (player != null)
                m_dropped[player.Account.UserID] = new Player { Account = player.Account, Stage = player.Stage, ZoneTID = player.ZoneTID };
            leave(info, error, comment);
        };
    }

    bool ReqReLogin(HostID remote, RmiContext ctx, string userID, int platformCode, string nickname, long loginKey, int doneRmiID, int waitRmiID)
    {
        Account account = m_accounts.Find(userID);
        if (account == null || account.LoginKey != loginKey || account.Game == null)
            return m_proxy.AckReLogin(remote, RmiContext.SecureReliableSend, (int)PK_RESULT.CLIENT_INVALID_LOGINKEY, new TCharacterDataEx());
        Player player = new Player { Host = remote, Account = account };
        m_players[remote] = player;
        Player place;
        if (m_dropped.TryGetValue(userID, out place) && place.Stage != null)
        {
            if (!m_stages.ContainsKey(place.Stage.UID))
                m_stages.Add(place.Stage.UID, place.Stage);
            EnterStage(player, place.Stage);
            player.ZoneTID = place.ZoneTID;
        }
        m_dropped.Remove(userID);
        player.Character.m_nHostID = remote;
        Console.WriteLine("[game] " + account.Nickname + " reconnected" + (player.Stage != null ? ", back in stage " + player.Stage.Template.int_StageTID + " (uid " + player.Stage.UID + ")" : ""));
        return m_proxy.AckReLogin(remote, RmiContext.SecureReliableSend, 0, player.Character);
    }
}
