// Stand-in of the game's game server: what the client asks in the town besides the lobby menus
// (GameServer.Menus*.cs): the stages' cool times (a stage with a Stage_base cool time can be played
// again that many seconds after its start, or at once with a raid ticket), and changing to another
// character of the account.
using System;
using System.Collections.Generic;
using Nettention.Proud;

partial class GameServer
{
    /// <summary>When each account may play each cooling stage again.</summary>
    readonly Dictionary<Account, Dictionary<int, DateTime>> m_coolTimes = new Dictionary<Account, Dictionary<int, DateTime>>();

    void RegisterTown()
    {
        m_stub.ReqStageCoolTime = ReqStageCoolTime;
        m_stub.ReqUseRaidTicket = ReqUseRaidTicket;
        m_stub.ReqChangeCharacter = ReqChangeCharacter;
    }

    Dictionary<int, DateTime> CoolTimes(Account account)
    {
        Dictionary<int, DateTime> times;
        if (!m_coolTimes.TryGetValue(account, out times))
            m_coolTimes.Add(account, times = new Dictionary<int, DateTime>());
        return times;
    }

    /// <summary>Seconds until the account may play the stage again, 0 when it may.</summary>
    int CoolTimeLeft(Account account, int stageTID)
    {
        DateTime end;
        if (!CoolTimes(account).TryGetValue(stageTID, out end))
            return 0;
        return Math.Max(0, (int)Math.Ceiling((end - DateTime.UtcNow).TotalSeconds));
    }

    void StartCoolTime(Account account, Stage_BaseData stage)
    {
        if (stage.int_CoolTime > 0)
            CoolTimes(account)[stage.int_StageTID] = DateTime.UtcNow.AddSeconds(stage.int_CoolTime);
    }

    bool ReqStageCoolTime(HostID remote, RmiContext ctx)
    {
        Player player = Find(remote);
        List<TStageCoolTime> times = new List<TStageCoolTime>();
        if (player == null)
            return m_proxy.AckStageCoolTime(remote, RmiContext.ReliableSend, (int)PK_RESULT.CLIENT_NOT_LOGINED, times);
        foreach (int stageTID in new List<int>(CoolTimes(player.Account).Keys))
        {
            int left = CoolTimeLeft(player.Account, stageTID);
            if (left == 0)
                continue;
            TStageCoolTime time = new TStageCoolTime();
            time.m_nStageTID = stageTID;
            time.m_nRemainTime = left;
            times.Add(time);
        }
        return m_proxy.AckStageCoolTime(remote, RmiContext.ReliableSend, 0, times);
    }

    /// <summary>A raid ticket ends the stage's cool time.</summary>
    bool ReqUseRaidTicket(HostID remote, RmiContext ctx, int stageTID)
    {
        Player player = Find(remote);
        if (player == null || Stage_BaseDataManager.instance.GetTemplateData(stageTID) == null)
            return m_proxy.AckUseRaidTicket(remote, RmiContext.ReliableSend, (int)PK_RESULT.STAGE_TEMPLATE_NOT_FOUND);
        TClientData client = player.Account.Game.Client.m_ClientData;
        if (client.m_sRaidTicket <= 0)
            return m_proxy.AckUseRaidTicket(remote, RmiContext.ReliableSend, (int)PK_RESULT.ITEM_COUNT_INVALID);
        client.m_sRaidTicket--;
        CoolTimes(player.Account).Remove(stageTID);
        m_proxy.NtcUpdateParamIntValue1(remote, RmiContext.ReliableSend, (short)UPDATE_PARAM_ID.ID_RAID_TICKET, client.m_sRaidTicket);
        return m_proxy.AckUseRaidTicket(remote, RmiContext.ReliableSend, 0);
    }

    /// <summary>
    /// The account's character of that job becomes the one it plays, in the place of the one it
    /// replaces (same object, spawner and position); the room's other members hear of it.
    /// </summary>
    bool ReqChangeCharacter(HostID remote, RmiContext ctx, sbyte jobID)
    {
        Player player = Find(remote);
        if (player == null)
            return m_proxy.AckChangeCharacter(remote, RmiContext.ReliableSend, (int)PK_RESULT.CLIENT_NOT_LOGINED, jobID);
        TCharacterTotalInfo next = player.Account.Game.Client.m_vecCharacter.Find(c => c.m_CharacterDataEx.m_CharacterData.m_cJobID == jobID);
        if (next == null)
            return m_proxy.AckChangeCharacter(remote, RmiContext.ReliableSend, (int)PK_RESULT.CHARACTER_NOT_FOUND, jobID);
        if (player.Stage == null || player.Stage.Template.int_StageType != STAGE_TYPE.STAGE_TYPE_TOWN)
            return m_proxy.AckChangeCharacter(remote, RmiContext.ReliableSend, (int)PK_RESULT.PARTY_ERROR_CANNOT_CHANGE_CHARACTER, jobID);
        TObjectData was = player.Character.m_ObjectData;
        TObjectData body = next.m_CharacterDataEx.m_ObjectData;
        body.m_nID = was.m_nID;
        body.m_nSpawnerTID = was.m_nSpawnerTID;
        body.m_vCurrPos = was.m_vCurrPos;
        body.m_cTeamID = was.m_cTeamID;
        next.m_CharacterDataEx.m_nHostID = remote;
        player.Account.Game.Client.m_ClientData.m_snLastConnectCharID = next.m_nCharSN;
        Console.WriteLine("[game] " + player.Nickname + " changes to its character of job " + jobID + " (CharTID " + body.m_nTemplateID + ")");
        if (player.Room != null)
            foreach (Player member in player.Room.Members)
                if (member != player)
                    m_proxy.NtcChangeCharacter(member.Host, RmiContext.ReliableSend, Element(player));
        return m_proxy.AckChangeCharacter(remote, RmiContext.ReliableSend, 0, jobID);
    }
}
