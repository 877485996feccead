// The game server stand-in's town, dungeon and party requests with the client's own connections and
// handlers, on the shipped template data (start/patch): the wait room and resurrection in the town; the
// dungeon from its start to the result and back to the town; two players in one party.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using Nettention.Proud;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test builds its own server and client connection. Dispose tears them down: other players'
/// clients first, then the own connection, then the server.
/// </summary>
[Collection("engine")]
public class DungeonServerTests : EngineTest
{
    /// <summary>
    /// The accounts the server reads; tests sign players in here and later use Find to read the
    /// server's character and client data for rewards and levels.
    /// </summary>
    readonly AccountBook m_accounts = new AccountBook();
    /// <summary>
    /// Extra players' clients; RunUntil gives each one a frame per pass, and Dispose disconnects
    /// each.
    /// </summary>
    readonly List<GameClient> m_others = new List<GameClient>();
    GameServer m_game;
    NetworkMng m_net;
    Game2Client.Stub m_stub;
    /// <summary>
    /// Filled by MoveIn with the NPC list of the zone it waits for; it stays null while waiting,
    /// and also when the load answer had an error code or named another zone.
    /// </summary>
    List<TNpcDataEx> m_npcs;

    /// <summary>
    /// One pass runs an engine frame, a server frame and a frame of every extra client, then sleeps
    /// so socket traffic can arrive.
    /// </summary>
    void RunUntil(Func<bool> condition)
    {
        for (int i = 0; i < 400 && !condition(); i++)
        {
            Engine.RunFrame();
            m_game.FrameMove();
            foreach (GameClient other in m_others)
                other.FrameMove();
            // Without the sleep the 400 passes could end before the network answers, and the final
            // assert fails the test rather than letting it hang.
            Thread.Sleep(5);
        }
        Assert.True(condition());
    }

    public override void Dispose()
    {
        foreach (GameClient other in m_others)
            other.netClient.Disconnect();
        // The null checks cover a test that failed before EnterTown made the connection.
        if (m_net != null && m_net.GameCon != null) m_net.GameCon.netClient.Disconnect();
        if (m_game != null) m_game.Stop();
        base.Dispose();
    }

    static string PatchFolder()
    {
        DirectoryInfo dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
        // Walks up from the test binary's folder until a start/patch directory is found beside one
        // of its parents.
        while (!Directory.Exists(Path.Combine(dir.FullName, "start/patch")))
            dir = dir.Parent;
        return Path.Combine(dir.FullName, "start/patch");
    }

    /// <summary>The game server on the shipped data, and "Hero" logged in with a character in the town's zone.</summary>
    void EnterTown()
    {
        // The client is pointed at m_game.Port below, not at the 0 passed to Start.
        m_game = new GameServer(m_accounts, new GameData(PatchFolder()));
        m_game.Start(0);
        m_net = NewNetworkMng();
        // The object is inactive while its components are added, so under Unity's rules their
        // start-up runs only at SetActive(true), with the StageData child already in place.
        GameObject map = new GameObject("MapManager");
        map.SetActive(false);
        Child(map, "StageData").AddComponent<StageData>();
        map.AddComponent<MapManager>();
        map.SetActive(true);
        // The account's LoginKey and the server's address are set on the NetworkMng before
        // CreateGameCon, which connects with them.
        Account account = m_accounts.SignIn("player");
        account.Nickname = "Hero";
        m_net.m_strUserID = "player";
        m_net.m_i64LoginKey = account.LoginKey;
        m_net.m_strGameServerIP = "127.0.0.1";
        m_net.m_nGameServerPort = m_game.Port;
        m_net.CreateGameCon();
        // Tests swap delegates on this stub to catch answers, restoring the client's own handler
        // wherever it must still act.
        m_stub = m_net.GameCon.s2cStub;
        MoveIn(Town());
    }

    static Stage_BaseData Town()
    {
        // Returns the first town-type stage in the container's order, or null if there is none.
        foreach (Stage_BaseData stage in Stage_BaseDataManager.instance.GetTemplateContainer().Values)
            if (stage.int_StageType == STAGE_TYPE.STAGE_TYPE_TOWN)
                return stage;
        return null;
    }

    /// <summary>
    /// Once the client's own handlers have loaded the stage's first zone, the character moves in
    /// there (the zone's world objects are the world's part, so this is asked as GameSceneManager would).
    /// </summary>
    void MoveIn(Stage_BaseData stage)
    {
        MoveIn(stage.int_StartZoneTID);
    }

    void MoveIn(int zoneTID)
    {
        // The client's load-zone handler is wrapped rather than replaced, so the client still
        // loads the zone while the list is captured.
        Game2Client.Stub.AckLoadZoneDelegate loadZone = m_stub.AckLoadZone;
        m_npcs = null;
        m_stub.AckLoadZone = (remote, ctx, code, zone, list) => { m_npcs = code == 0 && zone == zoneTID ? list : null; return loadZone(remote, ctx, code, zone, list); };
        RunUntil(() => m_npcs != null);
        // Restored so later loads go only to the client's handler.
        m_stub.AckLoadZone = loadZone;
        // From here the move-in is driven by the test, not GameSceneManager. The character-add,
        // move-in and zone-ready answers are replaced and stay replaced after MoveIn returns.
        GameSceneManager.instance.enabled = false;
        int ready = 0;
        m_stub.Add_CHAR_Object = (remote, ctx, character) => true;
        m_stub.AckMoveInZone = (remote, ctx, code, move) => code == 0;
        m_stub.NtcZoneReadyToRun = (remote, ctx, zone) => { ready = zone; return true; };
        m_net.GameCon.c2sProxy.ReqMoveInZone_s(zoneTID, 0);
        // The wait ends only on the ready notice for this zone; a notice for another zone would
        // not match.
        RunUntil(() => ready == zoneTID);
    }

    /// <summary>The data's first dungeon stage.</summary>
    static Stage_BaseData Dungeon()
    {
        Stage_BaseData first = null;
        // The lowest StageTID among dungeon stages whose start zone exists in the zone data. For
        // example, if stages 3 and 1 both qualify, 1 is kept; the result is null if none qualify.
        foreach (Stage_BaseData stage in Stage_BaseDataManager.instance.GetTemplateContainer().Values)
            if (stage.int_StageType == STAGE_TYPE.STAGE_TYPE_DUNGEON && Zone_BaseDataManager.instance.GetTemplateData(stage.int_StartZoneTID) != null
                && (first == null || stage.int_StageTID < first.int_StageTID))
                first = stage;
        return first;
    }

    /// <summary>
    /// The selected character's ID, sent as the attacker in RequestDamageCheck and ReqAttack.
    /// </summary>
    int Me { get { return RegistrationCharacterManager.instance.m_CurSelectCharData.id; } }

    /// <summary>
    /// A dungeon stage (the data's first unless one is named) readied by the player's room, started with
    /// that next zone (the stage's first unless one is named, as the client names the tutorial's), and entered.
    /// </summary>
    Stage_BaseData EnterDungeon(int stageTID = 0, int zoneTID = 0)
    {
        EnterTown();
        MessageGenerator.instance.ReqCreateWaitRoom();
        RunUntil(() => PartyMgr.instance.IsJoinedWaitRoom());
        // A stageTID of 0 means the first dungeon and a zoneTID of 0 means that stage's start
        // zone; EnterDungeon(1, 2) starts stage 1 in zone 2. The test fails unless the start is
        // answered with 0.
        Stage_BaseData stage = stageTID != 0 ? Stage_BaseDataManager.instance.GetTemplateData(stageTID) : Dungeon();
        zoneTID = zoneTID != 0 ? zoneTID : stage.int_StartZoneTID;
        Assert.Equal(0, Start(stage.int_StageTID, zoneTID));
        MoveIn(zoneTID);
        return stage;
    }

    /// <summary>The room readies the stage (which must be granted) and starts it with that next zone: the start's answer.</summary>
    int Start(int stageTID, int zoneTID)
    {
        // 1 marks "no answer yet"; 0 is success and anything else is an error code.
        int ready = 1, start = 1;
        // The ready answer is replaced and not restored, so the client's own ready handler never
        // sees it.
        m_stub.AckReadyDungeon = (remote, ctx, code, seconds) => { ready = code; return true; };
        MessageGenerator.instance.ReqReadyDungeon(stageTID);
        RunUntil(() => ready != 1);
        Assert.Equal(0, ready);
        Game2Client.Stub.AckStartDungeonDelegate started = m_stub.AckStartDungeon;
        // Because of &&, the client's start handler runs only on code 0, so a refused start
        // reaches only this test.
        m_stub.AckStartDungeon = (remote, ctx, code, index, uid, zone) => { start = code; return code == 0 && started(remote, ctx, code, index, uid, zone); };
        // The stage UID is read from the room info after the ready answer arrived.
        MessageGenerator.instance.ReqStartDungeon(-1, PartyMgr.instance.m_MyRoomInfo.m_nStageUID, zoneTID);
        RunUntil(() => start != 1);
        m_stub.AckStartDungeon = started;
        return start;
    }

    void Kill(TNpcDataEx npc)
    {
        // The death is reported straight through the proxy with no prior damage, so only the
        // server's own checks decide whether it counts.
        m_net.GameCon.c2sProxy.ReqNpcDie(HostID.HostID_Server, RmiContext.ReliableSend, npc.m_ObjectData.m_nID, npc.m_ObjectData.m_vCurrPos);
    }

    [Fact]
    public void TownGivesTheWaitRoomAndResurrectionAndRefusesAJobTheAccountHasNot()
    {
        EnterTown();
        MessageGenerator.instance.ReqCreateWaitRoom();
        RunUntil(() => PartyMgr.instance.IsJoinedWaitRoom());
        Assert.Equal("Hero", PartyMgr.instance.GetRoomMasterstrNickName());

        // In the town a resurrection ends with the count at -1, whereas in the dungeon test the
        // count reaches 1.
        DataMgr.instance.Set_CurrentRevivalCount(2);
        MessageGenerator.instance.ReqCharResurrection();
        RunUntil(() => DataMgr.instance.Get_CurrentRevivalCount() == -1);

        int change = 1;
        m_stub.AckChangeCharacter = (remote, ctx, code, job) => { change = code; return true; };
        // Asks for the job one above the character's own, which the account has no character for,
        // so CHARACTER_NOT_FOUND is expected.
        MessageGenerator.instance.ReqChangeCharacter((sbyte)(RegistrationCharacterManager.instance.m_CurSelectCharData.GetJobID() + 1));
        RunUntil(() => change != 1);
        Assert.Equal((int)PK_RESULT.CHARACTER_NOT_FOUND, change);
    }

    [Fact]
    public void DungeonRunsFromItsStartThroughTheKillAndTheResultBackToTheTown()
    {
        Stage_BaseData stage = EnterDungeon();
        // The first dungeon's start zone holds exactly one NPC, at its template's full HP.
        TNpcDataEx ogre = Assert.Single(m_npcs);
        Assert.Equal(Mob_BaseDataManager.instance.GetTemplateData(ogre.m_ObjectData.m_nTemplateID).int_MaxHp, ogre.m_ObjectData.m_nHP);

        TDropedItem drop = null;
        m_stub.NtcNpcItemDrop = (remote, ctx, npc, position, item) => { drop = item; return true; };
        TDamage blow = new TDamage();
        blow.Init();
        blow.m_nTargetID = ogre.m_ObjectData.m_nID;
        // The blow equals the ogre's full HP, so the damage check leaves it at 0 before its death
        // is reported.
        blow.m_nDamage = ogre.m_ObjectData.m_nHP;
        MessageGenerator.instance.RequestDamageCheck(Me, 0, new List<TDamage> { blow });
        m_net.GameCon.c2sProxy.ReqNpcDie(HostID.HostID_Server, RmiContext.ReliableSend, ogre.m_ObjectData.m_nID, ogre.m_ObjectData.m_vCurrPos);
        RunUntil(() => drop != null);
        MessageGenerator.instance.ReqPickUpItem(drop.m_nObjectID);
        // The pick-up counts only once the client's inventory holds an item of the dropped
        // template.
        RunUntil(() => ItemProcessManager.instance.InventoryItemContainer.Exists(item => item.itemTemplateID == drop.m_nTemplateID));

        int clear = 0;
        TResultPoint score = null;
        m_stub.NtcZoneClear = (remote, ctx, zone) => { clear = zone; return true; };
        m_stub.NtcBestPoint = (remote, ctx, point) => { score = point; return true; }; // a first clear is a best
        MessageGenerator.instance.ReqForcedZoneClear();
        RunUntil(() => score != null);
        Assert.Equal(stage.int_StartZoneTID, clear);
        // The score's mob points equal the one ogre's template Exp.
        Assert.Equal(Mob_BaseDataManager.instance.GetTemplateData(ogre.m_ObjectData.m_nTemplateID).int_Exp, score.m_nMobPoint);

        // The index is reset to 0 so that a non-zero value marks the reward answer.
        DataMgr.instance.SetClearRewardItemIndex(0);
        MessageGenerator.instance.ReqRewardSelectItem();
        RunUntil(() => DataMgr.instance.GetClearRewardItemIndex() != 0);
        Stage_RewardData reward = Stage_RewardDataManager.instance.FindItemTemplate(stage.int_StageTID);
        // If the index matches the reward row's first index, the won item is the first; otherwise
        // it is the second.
        int won = DataMgr.instance.GetClearRewardItemIndex() == reward.int_IndexTID_01 ? reward.int_ItemTID_01 : reward.int_ItemTID_02;
        int count = 0;
        foreach (CItem item in ItemProcessManager.instance.InventoryItemContainer)
            count += item.itemTemplateID == won || item.itemTemplateID == drop.m_nTemplateID ? item.itemCount : 0;
        Assert.Equal(2, count);

        // The forced return is followed by a normal town move-in, which must reach the town's
        // ready notice.
        m_net.GameCon.c2sProxy.ReqForcedMove2Town_s();
        MoveIn(Town());
    }

    [Fact]
    public void ZoneIsNotClearWhileItsMonsterLives()
    {
        EnterDungeon();
        int error = 0;
        m_stub.NtcError = (remote, ctx, protocol, code) => { error = code; return true; };
        MessageGenerator.instance.ReqForcedZoneClear();
        // error starts at 0, so any error notice ends the wait; the zone with a living monster
        // must answer INVALID_ZONE_STATE.
        RunUntil(() => error != 0);
        Assert.Equal((int)PK_RESULT.INVALID_ZONE_STATE, error);
    }

    [Fact]
    public void PortalRoomClearsWhenItsNamedDiesAndTheStageClearsPaidInTheNextRoom()
    {
        EnterDungeon(2);
        TCharacterTotalInfo character = m_accounts.Find("player").Game.Character;
        TClientData client = m_accounts.Find("player").Game.Client.m_ClientData;
        // The 50 set here is the starting point for the level and exp checked after the stage
        // clear.
        character.m_CharacterDataEx.m_CharacterData.m_nExp = 50; // stage 1's clear exp, as in the portal run
        int gold = client.m_nGold;
        int clear = 0, error = 0, moved = 1;
        TResultPoint score = null;
        m_stub.NtcNpcItemDrop = (remote, ctx, npc, position, item) => true;
        m_stub.NtcZoneClear = (remote, ctx, zone) => { clear = zone; return true; };
        m_stub.NtcBestPoint = (remote, ctx, point) => { score = point; return true; }; // a first clear is a best
        m_stub.NtcError = (remote, ctx, protocol, code) => { error = code; return true; };
        // the portal's death does not clear the named's room (the refused forced clear answers after any notice)
        Kill(m_npcs.Find(npc => npc.m_ObjectData.m_nTemplateID == 50001));
        MessageGenerator.instance.ReqForcedZoneClear();
        RunUntil(() => error != 0);
        Assert.Equal(0, clear);

        // The move-out answer is wrapped so its code is caught while the client's handler still
        // runs; moved starts at 1 as the not-yet mark.
        Game2Client.Stub.AckMoveOutZoneDelegate moveOut = m_stub.AckMoveOutZone;
        m_stub.AckMoveOutZone = (remote, ctx, code, zone) => { moved = code; return moveOut(remote, ctx, code, zone); };
        // the named's death clears the room, not the stage, and the portal leads on
        Kill(m_npcs.Find(npc => npc.m_ObjectData.m_nTemplateID == 20002));
        m_net.GameCon.c2sProxy.ReqMoveOutZone_s(2102, 0);
        MoveIn(2102);
        // The notice names 2101, the named's room; no best score means the stage itself is not yet
        // clear.
        Assert.Equal(2101, clear);
        Assert.Equal(0, moved);
        Assert.Null(score);

        Kill(Assert.Single(m_npcs));
        MessageGenerator.instance.ReqForcedZoneClear();
        RunUntil(() => score != null);
        Assert.Equal(2102, clear);
        // From the 50 exp set above, the stage's pay leaves 150 more gold, level 2 with 30 exp,
        // and the top stage at 2.
        Assert.Equal(gold + 150, client.m_nGold);
        Assert.Equal(2, character.m_CharacterDataEx.m_ObjectData.m_cLevel);
        Assert.Equal(30, character.m_CharacterDataEx.m_CharacterData.m_nExp);
        Assert.Equal(2, character.m_CharacterDataEx.m_CharacterData.m_sTopStage);
    }

    [Fact]
    public void StageTutorialPlaysZoneTwosOwnStageOnTheMastersWordUntilItIsPlayed()
    {
        // zone 2 loads only in a copy of its own stage, 100
        Stage_BaseData first = EnterDungeon(1, 2);
        Assert.True(Assert.Single(m_npcs).m_ObjectData.m_nHP > 0); // the ogre lives: no blow or death is reported
        TCharacterData avatar = m_accounts.Find("player").Game.Character.m_CharacterDataEx.m_CharacterData;
        // The tutorial's clear must leave the top stage as it was.
        short top = avatar.m_sTopStage;
        int clear = 0, reward = 1, index = 1;
        TResultPoint score = null;
        m_stub.NtcZoneClear = (remote, ctx, zone) => { clear = zone; return true; };
        m_stub.NtcBestPoint = (remote, ctx, point) => { score = point; return true; }; // a first clear is a best
        m_stub.AckStageClearRewardItem = (remote, ctx, code, item) => { reward = code; index = item; return true; };
        MessageGenerator.instance.ReqForcedZoneClear();
        RunUntil(() => score != null);
        Assert.Equal(2, clear);
        MessageGenerator.instance.ReqRewardSelectItem();
        RunUntil(() => reward != 1);
        // Both the reward code and the item index come back as 0.
        Assert.Equal(new[] { 0, 0 }, new[] { reward, index });
        Assert.Equal(top, avatar.m_sTopStage);

        // once the tutorial is played, the client's zone 2 is refused
        m_net.GameCon.c2sProxy.ReqTutorialEnd(HostID.HostID_Server, RmiContext.ReliableSend, (int)TUTORIAL_TYPE.DUNGEON);
        // The tutorial-end request goes before Start's ready request on the same connection, and a
        // start in zone 2 is then refused with ZONE_NOT_FOUND.
        Assert.Equal((int)PK_RESULT.ZONE_NOT_FOUND, Start(first.int_StageTID, 2));
    }

    [Fact]
    public void DeadCharacterCannotAttackUntilItsResurrectionCounts()
    {
        EnterDungeon();
        int attack = 1;
        m_stub.AckAttack = (remote, ctx, code) => { attack = code; return true; };
        // The die request is not awaited; the attack follows it on the same connection and must be
        // refused as CHARACTER_STATUS_INVALID.
        MessageGenerator.instance.ReqCharDie();
        m_net.GameCon.c2sProxy.ReqAttack(HostID.HostID_Server, RmiContext.ReliableSend, Me, 0);
        RunUntil(() => attack != 1);
        Assert.Equal((int)PK_RESULT.CHARACTER_STATUS_INVALID, attack);

        MessageGenerator.instance.ReqCharResurrection();
        // Here a resurrection brings the count to 1, and an attack after it is answered with 0.
        RunUntil(() => DataMgr.instance.Get_CurrentRevivalCount() == 1);
        attack = 1;
        m_net.GameCon.c2sProxy.ReqAttack(HostID.HostID_Server, RmiContext.ReliableSend, Me, 0);
        RunUntil(() => attack != 1);
        Assert.Equal(0, attack);
    }

    /// <summary>Another player's connection, its answers kept from the client's shared singletons.</summary>
    GameClient Other(string userID, string nickname)
    {
        Account account = m_accounts.SignIn(userID);
        account.Nickname = nickname;
        GameClient other = new GameClient();
        // A separate GameClient with its own stubs and proxies, so its answers do not go through
        // the client's shared singletons.
        other.Init();
        bool logged = false;
        other.s2cStub.AckLoadClientInfo = (remote, ctx, code, info) => logged = true;
        other.netClient.P2PMemberJoinHandler = (member, group, count, field) => { };
        // The login is sent as soon as the join to the server completes, with the account's
        // LoginKey.
        other.netClient.JoinServerCompleteHandler = (info, reply) =>
            other.c2sProxy.ReqLogin(HostID.HostID_Server, RmiContext.SecureReliableSend, userID, 0, nickname, account.LoginKey);
        other.SetServerInfo("127.0.0.1", m_game.Port);
        other.Connect();
        // Added before waiting, because RunUntil pumps only clients in m_others; otherwise this
        // login would never progress.
        m_others.Add(other);
        RunUntil(() => logged);
        return other;
    }

    [Fact]
    public void TwoPlayersFormAPartyOfOneP2PGroupAndEnterTheDungeonTogether()
    {
        EnterTown();
        MessageGenerator.instance.ReqCreateWaitRoom();
        RunUntil(() => PartyMgr.instance.IsJoinedWaitRoom());
        GameClient friend = Other("friend", "Friend");
        string invitor = null;
        friend.s2cStub.NtcWaitRoomInvite = (remote, ctx, nickname, index, zone, stageTID) => { invitor = nickname; return true; };
        MessageGenerator.instance.ReqWaitRoomInvite("Friend", 0, Dungeon().int_StageTID);
        RunUntil(() => invitor == "Hero");

        friend.s2cStub.AckJoinWaitRoom = (remote, ctx, code, room, members) => true;
        friend.c2sProxy.ReqJoinWaitRoom(HostID.HostID_Server, RmiContext.ReliableSend, invitor, false);
        // Both the party check and the friend's P2P member entry must be there before the nickname
        // is read.
        RunUntil(() => PartyMgr.instance.GetPartyUserCheck() && PartyMgr.instance.GetP2PMemberInfo(friend.netClient.LocalHostID) != null);
        Assert.Equal("Friend", PartyMgr.instance.GetP2PMemberInfo(friend.netClient.LocalHostID).m_strNickName);
        string heard = null;
        friend.c2cStub.P2PChat = (remote, ctx, text, number, value) => { heard = text; return true; };
        // The chat goes to the party member's host ID, so hearing "hello" shows the two share a
        // P2P group.
        m_net.GameCon.c2cProxy.P2PChat(PartyMgr.instance.GetMemberHostID(), RmiContext.ReliableSend, "hello", 0, 0f);
        RunUntil(() => heard == "hello");

        int mine = 0, theirs = 0;
        m_stub.AckReadyDungeon = (remote, ctx, code, seconds) => code == 0;
        m_stub.AckStartDungeon = (remote, ctx, code, index, uid, zone) => { mine = uid; return true; };
        friend.s2cStub.AckReadyDungeon = (remote, ctx, code, seconds) => code == 0;
        friend.s2cStub.AckStartDungeon = (remote, ctx, code, index, uid, zone) => { theirs = uid; return true; };
        MessageGenerator.instance.ReqReadyDungeon(Dungeon().int_StageTID);
        // Ready and start are sent back to back without waiting; mine and theirs stay 0 until each
        // start answer arrives.
        MessageGenerator.instance.ReqStartDungeon(-1, PartyMgr.instance.m_MyRoomInfo.m_nStageUID, Dungeon().int_StartZoneTID);
        RunUntil(() => mine != 0 && theirs != 0);
        // Both players are answered with the same stage UID.
        Assert.Equal(mine, theirs);

        GameClient third = Other("third", "Third");
        int full = 0;
        third.s2cStub.AckJoinWaitRoom = (remote, ctx, code, room, members) => { full = code; return true; };
        // A third player joining after the dungeon start of the two-member room is answered with
        // PARTY_ERROR_PARTY_IS_FULL.
        third.c2sProxy.ReqJoinWaitRoom(HostID.HostID_Server, RmiContext.ReliableSend, "Hero", false);
        RunUntil(() => full != 0);
        Assert.Equal((int)PK_RESULT.PARTY_ERROR_PARTY_IS_FULL, full);
    }
}
