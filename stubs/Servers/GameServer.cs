// Stand-in of the game's game server (not rebuilt), on this machine: it receives with the project's own
// src/Client2Game/Stub.cs and answers with src/Game2Client/Proxy*.cs, from the accounts the gate
// stand-in signs in (Accounts.cs, GameAccount.cs) and the template data (GameData.cs). This part holds
// the connection, the login with the gate's login key, the ping and the entry into a stage and its
// zones (the town after login: ReqStageInfo, ReqLoadStage, ReqMoveInStage, ReqLoadZone, ReqMoveInZone).
// Other requests go into further parts of this partial class, in their own files.
using System;
using System.Collections.Generic;
using Nettention.Proud;

partial class GameServer
{
    /// <summary>A logged-in connection: its account and where its character is.</summary>
    partial class Player
    {
        public HostID Host;
        public Account Account;
        public Stage Stage;
        public int ZoneTID;
        public TCharacterDataEx Character { get { return Account.Game.Character.m_CharacterDataEx; } }
        public string Nickname { get { return Account.Nickname; } }
        public bool Pinged;
    }

    /// <summary>A running copy of a stage (Stage_base row): its players and the NPCs of its zones.</summary>
    partial class Stage
    {
        public int UID;
        public Stage_BaseData Template;
        /// <summary>The zone its players enter first: the stage's own first zone, or the stage tutorial's.</summary>
        public int StartZoneTID;
        public readonly List<Player> Players = new List<Player>();
        public readonly Dictionary<int, List<TNpcDataEx>> Npcs = new Dictionary<int, List<TNpcDataEx>>();
    }

    readonly NetServer m_net = new NetServer();
    readonly Client2Game.Stub m_stub = new Client2Game.Stub();
    readonly Game2Client.Proxy m_proxy = new Game2Client.Proxy();
    readonly Dictionary<HostID, Player> m_players = new Dictionary<HostID, Player>();
    readonly Dictionary<int, Stage> m_stages = new Dictionary<int, Stage>();
    readonly AccountBook m_accounts;
    readonly GameData m_data;
    readonly DateTime m_started = DateTime.UtcNow;
    int m_lastStageUID;
    // Object ids by the client's ranges (TObject.type): characters from 1, NPCs from 100001, zone items from 500001.
    int m_lastObjectID;
    int m_lastNpcID = 100000;
    int m_lastItemID = 500000;

    /// <summary>This game server's index in the gate's server list.</summary>
    public readonly short Index = 1;

    public GameServer(AccountBook accounts, GameData data)
    {
        m_accounts = accounts;
        m_data = data;
        m_stub.ReqLogin = ReqLogin;
        m_stub.ReqPingTime = ReqPingTime;
        m_stub.ReqStageInfo = ReqStageInfo;
        m_stub.ReqLoadStage = ReqLoadStage;
        m_stub.ReqMoveInStage = ReqMoveInStage;
        m_stub.ReqLoadZone = ReqLoadZone;
        m_stub.ReqMoveInZone = ReqMoveInZone;
        RegisterMenus();
        m_net.ClientLeaveHandler = OnLeave;
        ReloginPart();
        Program.Log(m_net, "game");
        m_net.AttachStub(m_stub);
        m_net.AttachProxy(m_proxy);
        RegisterPlay();
    }

    public int Port { get { return m_net.Port; } }
    public int ClientCount { get { return m_net.GetClientCount(); } }

    public void Start(int port)
    {
        m_net.Start(new StartServerParameter { tcpPort = port });
    }

    public void FrameMove()
    {
        m_net.FrameMove();
        MenusFrameMove();
    }

    public void Stop()
    {
        m_net.Stop();
    }

    void OnLeave(NetClientInfo info, ErrorInfo error, ByteArray comment)
    {
        Player player;
        if (!m_players.TryGetValue(info.hostID, out player))
            return;
        m_players.Remove(info.hostID);
        LeaveStage(player);
        Console.WriteLine("[game] " + player.Nickname + " left");
    }

    void LeaveStage(Player player)
    {
        if (player.Stage == null)
            return;
        player.Stage.Players.Remove(player);
        if (player.Stage.Players.Count == 0)
            m_stages.Remove(player.Stage.UID);
        player.Stage = null;
        player.ZoneTID = 0;
    }

    // ---------------- login ----------------

    /// <summary>
    /// The gate's login key lets the account in; the login is answered, then the account's data is
    /// sent unasked (nothing in the client asks for it): a new account gets its first character.
    /// </summary>
    bool ReqLogin(HostID remote, RmiContext ctx, string userID, int platformCode, string nickname, long loginKey)
    {
        Account account = m_accounts.Find(userID);
        if (account == null || account.LoginKey != loginKey)
            return m_proxy.AckLogin(remote, RmiContext.SecureReliableSend, (int)PK_RESULT.CLIENT_INVALID_LOGINKEY);
        if (account.Game == null)
            account.Game = new GameAccount(account, platformCode, m_data);
        account.Game.Client.m_ClientData.m_strNickname = account.Nickname;
        m_players[remote] = new Player { Host = remote, Account = account };
        MenusLogin(account);
        Console.WriteLine("[game] " + userID + " logged in as " + account.Nickname + " with " + account.Game.Client.m_vecCharacter.Count + " character(s)");
        m_proxy.AckLogin(remote, RmiContext.SecureReliableSend, 0);
        SendPushTexts(remote);
        return m_proxy.AckLoadClientInfo(remote, RmiContext.SecureReliableSend, 0, account.Game.Client);
    }

    /// <summary>Every ping is answered; the first on each connection is logged.</summary>
    bool ReqPingTime(HostID remote, RmiContext ctx)
    {
        Player player = Find(remote);
        if (player != null && !player.Pinged)
        {
            player.Pinged = true;
            Console.WriteLine("[game] " + player.Nickname + "'s ping answered");
        }
        return m_proxy.AckPingTime(remote, RmiContext.ReliableSend);
    }

    Player Find(HostID remote)
    {
        Player player;
        m_players.TryGetValue(remote, out player);
        return player;
    }

    // ---------------- stage and zone entry ----------------

    /// <summary>Where the player is: after login, a new copy of the town.</summary>
    bool ReqStageInfo(HostID remote, RmiContext ctx)
    {
        Player player = Find(remote);
        if (player == null)
            return m_proxy.AckStageInfo(remote, RmiContext.ReliableSend, (int)PK_RESULT.CLIENT_NOT_LOGINED, Index, 0);
        if (player.Stage == null)
        {
            Stage_BaseData town = m_data.Town();
            if (town == null)
                return m_proxy.AckStageInfo(remote, RmiContext.ReliableSend, (int)PK_RESULT.STAGE_TEMPLATE_NOT_FOUND, Index, 0);
            EnterStage(player, NewStage(town));
        }
        return m_proxy.AckStageInfo(remote, RmiContext.ReliableSend, 0, Index, player.Stage.UID);
    }

    Stage NewStage(Stage_BaseData template)
    {
        Stage stage = new Stage { UID = ++m_lastStageUID, Template = template, StartZoneTID = template.int_StartZoneTID };
        m_stages.Add(stage.UID, stage);
        return stage;
    }

    void EnterStage(Player player, Stage stage)
    {
        LeaveStage(player);
        player.Stage = stage;
        stage.Players.Add(player);
    }

    /// <summary>The player's stage, when it is the one the client names.</summary>
    Stage PlayersStage(HostID remote, int stageUID)
    {
        Player player = Find(remote);
        return player != null && player.Stage != null && player.Stage.UID == stageUID ? player.Stage : null;
    }

    bool ReqLoadStage(HostID remote, RmiContext ctx, int stageUID)
    {
        Stage stage = PlayersStage(remote, stageUID);
        if (stage == null)
            return m_proxy.AckLoadStage(remote, RmiContext.ReliableSend, (int)PK_RESULT.STAGE_NOT_FOUND, new TStage());
        return m_proxy.AckLoadStage(remote, RmiContext.ReliableSend, 0, StageInfo(stage));
    }

    TStage StageInfo(Stage stage)
    {
        TStage info = new TStage();
        info.Init();
        info.m_nStageUID = stage.UID;
        info.m_nStageTID = stage.Template.int_StageTID;
        info.m_sGameServerIndex = Index;
        info.m_strDungeonMasterNickName = stage.Players[0].Nickname;
        info.m_strWaitRoomMasterNickName = stage.Players[0].Nickname;
        info.m_sCurrZoneTID = (short)stage.StartZoneTID;
        info.m_Option.m_cMaxPlayer = (sbyte)Math.Max(stage.Players.Count, 1);
        return info;
    }

    /// <summary>The character gets its object in the stage; the client goes on to the stage's first zone.</summary>
    bool ReqMoveInStage(HostID remote, RmiContext ctx, int stageUID)
    {
        Stage stage = PlayersStage(remote, stageUID);
        if (stage == null)
            return m_proxy.AckMoveInStage(remote, RmiContext.ReliableSend, (int)PK_RESULT.STAGE_NOT_FOUND, 0, 0, 0, 0);
        Player player = Find(remote);
        player.Character.m_ObjectData.m_nID = ++m_lastObjectID;
        player.Character.m_nHostID = remote;
        Console.WriteLine("[game] " + player.Nickname + " enters stage " + stage.Template.int_StageTID + " (" + stage.Template.int_StageType + ", uid " + stage.UID + ")");
        return m_proxy.AckMoveInStage(remote, RmiContext.ReliableSend, 0, stage.StartZoneTID, m_lastObjectID,
            TotalMobHP(stage), (uint)(DateTime.UtcNow - m_started).TotalSeconds);
    }

    /// <summary>The HP of every monster the stage's zones spawn.</summary>
    int TotalMobHP(Stage stage)
    {
        int total = 0;
        foreach (Zone_BaseData zone in Zone_BaseDataManager.instance.GetTemplateContainer().Values)
            if (zone.int_StageTID == stage.Template.int_StageTID)
                foreach (Zone_SpawnerData row in m_data.Spawners(zone.int_ZoneTID))
                {
                    Mob_BaseData mob = row.int_TargetTID != 0 ? Mob_BaseDataManager.instance.GetTemplateData(row.int_TargetTID) : null;
                    if (mob != null)
                        total += mob.int_MaxHp;
                }
        return total;
    }

    /// <summary>The zone, when it belongs to the player's stage.</summary>
    Zone_BaseData StageZone(Player player, int zoneTID)
    {
        Zone_BaseData zone = Zone_BaseDataManager.instance.GetTemplateData(zoneTID);
        return player != null && player.Stage != null && zone != null && zone.int_StageTID == player.Stage.Template.int_StageTID ? zone : null;
    }

    /// <summary>The zone's NPCs, spawned from its spawner table the first time the stage's copy loads it.</summary>
    bool ReqLoadZone(HostID remote, RmiContext ctx, int zoneTID)
    {
        Player player = Find(remote);
        if (StageZone(player, zoneTID) == null)
            return m_proxy.AckLoadZone(remote, RmiContext.ReliableSend, (int)PK_RESULT.ZONE_NOT_FOUND, zoneTID, new List<TNpcDataEx>());
        List<TNpcDataEx> npcs;
        if (!player.Stage.Npcs.TryGetValue(zoneTID, out npcs))
        {
            npcs = Spawn(zoneTID);
            player.Stage.Npcs.Add(zoneTID, npcs);
        }
        Console.WriteLine("[game] " + player.Nickname + " loads zone " + zoneTID + " with " + npcs.Count + " NPC(s)");
        return m_proxy.AckLoadZone(remote, RmiContext.ReliableSend, 0, zoneTID, npcs);
    }

    /// <summary>An NPC for each monster row of the zone's spawner table, with its Mob_base stats.</summary>
    List<TNpcDataEx> Spawn(int zoneTID)
    {
        List<TNpcDataEx> npcs = new List<TNpcDataEx>();
        foreach (Zone_SpawnerData row in m_data.Spawners(zoneTID))
        {
            if (row.int_TargetTID == 0)
                continue;
            Mob_BaseData mob = Mob_BaseDataManager.instance.GetTemplateData(row.int_TargetTID);
            if (mob == null)
            {
                Console.WriteLine("[game] zone " + zoneTID + " spawner " + row.int_SpawnerTID + ": no Mob_base row " + row.int_TargetTID);
                continue;
            }
            TNpcDataEx npc = new TNpcDataEx();
            TObjectData body = npc.m_ObjectData;
            body.m_nID = ++m_lastNpcID;
            body.m_nTemplateID = mob.int_MobTID;
            body.m_cTeamID = (sbyte)row.int_TeamID;
            body.m_nSpawnerTID = row.int_SpawnerTID;
            body.m_cLevel = (sbyte)mob.int_MobLevel;
            body.m_fMoveSpd = body.m_fMaxSpd = mob.float_MoveSpd;
            body.m_vCurrPos = Position(row);
            body.m_cAY = body.m_cDir = (sbyte)row.int_Direction;
            body.m_nHP = body.m_nMaxHP = mob.int_MaxHp;
            body.m_nMP = body.m_nMaxMP = mob.int_MaxMp;
            body.m_sPhyAtk = (short)mob.int_PhyAtk;
            body.m_sPhyDef = (short)mob.int_PhyDef;
            body.m_sPhyCri = (short)mob.int_PhyCri;
            body.m_sPhyHit = (short)mob.int_PhyHit;
            body.m_sEva = (short)mob.int_Eva;
            body.m_fCriRate = mob.float_CriRate;
            body.m_fCounterAddDmgRate = mob.float_CounterAddDmgRate;
            body.m_fAtkDistance = mob.float_AtkDistance;
            body.m_fAtkRange = mob.float_AtkRange;
            body.m_fAtkheight_S = mob.float_Atkheight_S;
            body.m_fAtkheight_E = mob.float_Atkheight_E;
            body.m_cRespawnType = (sbyte)row.int_RespawnType;
            npc.m_NpcData.m_cRespawnDelay = (sbyte)row.int_RespawnDelay;
            npc.m_NpcData.m_nParentSpawnerTID = row.short_ParentType == (int)Zone_SpawnerData.ParentType.PARENT_TYPE_CHILD ? row.int_ParentTID : 0;
            npc.m_NpcData.m_cSummonType = (sbyte)row.int_SummonType;
            npc.m_NpcData.m_SummonPos.x = row.float_SummonType_X;
            npc.m_NpcData.m_SummonPos.z = row.float_SummonType_Z;
            npcs.Add(npc);
        }
        return npcs;
    }

    static TVector3 Position(Zone_SpawnerData row)
    {
        TVector3 position = new TVector3();
        position.x = row.float_Transform_X;
        position.y = row.float_Transform_Y;
        position.z = row.float_Transform_Z;
        return position;
    }

    /// <summary>
    /// The character comes into the zone at the player spawner asked for (the zone's start spawner
    /// when none is): its object is added (and the other players' in the zone, each side told of the
    /// other), the move answered, and the zone is ready to run.
    /// </summary>
    bool ReqMoveInZone(HostID remote, RmiContext ctx, int zoneTID, int spawnerTID)
    {
        Player player = Find(remote);
        Zone_BaseData zone = StageZone(player, zoneTID);
        if (zone == null || !player.Stage.Npcs.ContainsKey(zoneTID))
            return m_proxy.AckMoveInZone(remote, RmiContext.ReliableSend, (int)PK_RESULT.ZONE_NOT_FOUND, new TMoveInZone());
        TMoveInZone move = new TMoveInZone();
        move.m_nZoneTID = zoneTID;
        move.m_nSpawnerTID = spawnerTID != 0 ? spawnerTID : zone.int_StartSpawnerTID;
        move.m_cAY = move.m_cDir = (sbyte)LookDirections.eRight;
        move.m_cTeamID = (sbyte)DEF_TEAM_ID.TEAM_ID_ONE;
        foreach (Zone_SpawnerData row in m_data.Spawners(zoneTID))
            if (row.int_TargetTID == 0 && row.int_SpawnerTID == move.m_nSpawnerTID)
            {
                move.m_vCurrPos = Position(row);
                move.m_cAY = move.m_cDir = (sbyte)row.int_Direction;
                move.m_cTeamID = (sbyte)row.int_TeamID;
            }
        player.ZoneTID = zoneTID;
        TObjectData body = player.Character.m_ObjectData;
        body.m_nSpawnerTID = move.m_nSpawnerTID;
        body.m_vCurrPos = move.m_vCurrPos;
        body.m_cAY = move.m_cAY;
        body.m_cDir = move.m_cDir;
        body.m_cTeamID = move.m_cTeamID;
        foreach (Player other in player.Stage.Players)
            if (other == player)
                m_proxy.Add_CHAR_Object(remote, RmiContext.ReliableSend, player.Character);
            else if (other.ZoneTID == zoneTID)
            {
                // another member's character comes with its nickname, which the character data lacks
                m_proxy.AddJoinerInfo(remote, RmiContext.ReliableSend, other.Nickname, other.Character);
                m_proxy.AddJoinerInfo(other.Host, RmiContext.ReliableSend, player.Nickname, player.Character);
            }
        Console.WriteLine("[game] " + player.Nickname + " moves into zone " + zoneTID + " (" + zone.int_ZoneType + ") at spawner " + move.m_nSpawnerTID);
        m_proxy.AckMoveInZone(remote, RmiContext.ReliableSend, 0, move);
        return m_proxy.NtcZoneReadyToRun(remote, RmiContext.ReliableSend, zoneTID);
    }
}
