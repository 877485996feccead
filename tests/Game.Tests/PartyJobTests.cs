// The stage select and party job (7), from the start's own scenes: the player "Hero" is
// brought into the town as in TownJobTests, with the game server stand-in in-process on the shipped
// tables, and taps the lobby's dungeon button, the stage map and the party screen; the other player,
// "Erin", is a connection of its own that answers as the other phone would.
using System;
using System.Threading;
using Nettention.Proud;
using UnityEngine;
using Xunit;

[Collection("engine")]
public class PartyJobTests : TownJobTest
{
    readonly Game2Client.Stub m_erin = new Game2Client.Stub();
    readonly GameProxy m_toServer = new GameProxy();
    NetClient m_erinNet;

    public override void Dispose()
    {
        if (m_erinNet != null) m_erinNet.Disconnect();
        base.Dispose();
    }

    protected override void Frame()
    {
        Engine.RunFrame();
        if (m_game != null) m_game.FrameMove();
        if (m_erinNet != null) m_erinNet.FrameMove();
        Thread.Sleep(1);
    }

    /// <summary>The start up to its login scene, then "Hero" logged in and brought into the town; "Erin" logged in and in a town of her own.</summary>
    void IntoTheTown()
    {
        ToTheLogin(new GameData(Patch));
        LogIn("hero", SignIn("hero", "Hero"));
        UntilTheLobby();

        Account erin = SignIn("erin", "Erin");
        int stage = 0;
        m_erin.AckStageInfo = (remote, ctx, code, index, uid) => { stage = uid; return true; };
        m_erinNet = new NetClient { UseNetworkerThread = false };
        m_erinNet.AttachProxy(m_toServer);
        m_erinNet.AttachStub(m_erin);
        m_erinNet.Connect(new NetConnectionParam { serverIP = "127.0.0.1", serverPort = (ushort)m_game.Port });
        RunUntil(() => m_erinNet.LocalHostID != HostID.HostID_None);
        m_toServer.ReqLogin(HostID.HostID_Server, RmiContext.ReliableSend, "erin", 0, "Erin", erin.LoginKey);
        m_toServer.ReqStageInfo(HostID.HostID_Server, RmiContext.ReliableSend);
        RunUntil(() => stage != 0);
    }

    static string Sprite(string path)
    {
        GameObject go = GameObject.Find(path);
        return go != null ? go.GetComponent<UISprite>().spriteName : null;
    }

    static void Tap(string path)
    {
        GameObject go = GameObject.Find(path);
        Assert.True(go != null && go.activeInHierarchy, "no " + path + " to tap");
        UICamera.Click(go);
    }

    /// <summary>The lobby's dungeon button and the first theme: the stage map's first stage, Forest Path,
    /// once its sign has run (a sign still showing a raid time is a raid's).</summary>
    int OpenTheStageMap()
    {
        Tap("GUILobbyBase/ClickReadyORExit");
        RunUntil(() => GameObject.Find("World1") != null);
        Tap("World1");
        RunUntil(() => GameObject.Find("StageSign_01") != null && GameObject.Find("StageSign_01").GetComponent<StageSign>().m_RaidTimeText.text == "");
        return GameObject.Find("StageSign_01").GetComponent<StageSign>().m_Stage_BaseData.int_StageTID;
    }

    /// <summary>Erin waits for a party of the stage.</summary>
    void ErinWaitsFor(int stageTID)
    {
        int added = 1;
        m_erin.AckAddPartyWait = (remote, ctx, code) => { added = code; return true; };
        m_toServer.ReqAddPartyWait(HostID.HostID_Server, RmiContext.ReliableSend, stageTID);
        RunUntil(() => added == 0);
    }

    [Fact]
    public void TheHostInvitesAWaitingPlayerWhoseJoinFillsTheMemberSlotAndThePartyStartsTogether()
    {
        IntoTheTown();
        int stageTID = OpenTheStageMap();
        ErinWaitsFor(stageTID);
        Tap("StageSign_01");
        RunUntil(() => GameObject.Find("PartyInviteInfo(Clone)/UserName") != null);
        Assert.Equal("Erin", GameObject.Find("PartyInviteInfo(Clone)/UserName").GetComponent<UILabel>().text);

        string invitor = null;
        m_erin.NtcWaitRoomInvite = (remote, ctx, nickname, index, zone, stage) => { invitor = nickname; return stage == stageTID; };
        Tap("PartyInviteInfo(Clone)/PartyButton");
        RunUntil(() => invitor != null);
        Assert.Equal("Hero", invitor);
        Assert.NotEqual("Lobby_Bersercer", Sprite("MemberSlot/BerserkerBtnSprite"));

        m_erin.AckJoinWaitRoom = (remote, ctx, code, room, members) => code == 0;
        m_toServer.ReqJoinWaitRoom(HostID.HostID_Server, RmiContext.ReliableSend, invitor, false);
        RunUntil(() => Sprite("MemberSlot/BerserkerBtnSprite") == "Lobby_Bersercer");
        Assert.True(PartyMgr.instance.GetPartyUserCheck());

        // Forest Path again: the party's stage is readied, and when the join box's count ends both start it.
        int ours = 0, theirs = 0;
        Game2Client.Stub mine = NetworkMng.instance.GameCon.s2cStub;
        Game2Client.Stub.AckStartDungeonDelegate start = mine.AckStartDungeon;
        mine.AckStartDungeon = (remote, ctx, code, index, uid, zone) => { ours = uid; return start(remote, ctx, code, index, uid, zone); };
        m_erin.AckReadyDungeon = (remote, ctx, code, seconds) => code == 0;
        m_erin.AckStartDungeon = (remote, ctx, code, index, uid, zone) => { theirs = uid; return code == 0; };
        Tap("StageSign_01");
        RunUntil(() => GameObject.Find("ObjPartyJoinBtn") != null);
        RunUntil(() => ours != 0 && theirs != 0);
        Assert.Equal(ours, theirs);
    }

    [Fact]
    public void AnInvitationReachesTheScreenWhereDecliningTellsTheInviterAndAcceptingJoinsItsRoom()
    {
        IntoTheTown();
        int stageTID = OpenTheStageMap();
        int created = 1;
        m_erin.AckCreateWaitRoom = (remote, ctx, code, room) => { created = code; return true; };
        m_toServer.ReqCreateWaitRoom(HostID.HostID_Server, RmiContext.ReliableSend);
        RunUntil(() => created == 0);

        m_toServer.ReqWaitRoomInvite(HostID.HostID_Server, RmiContext.ReliableSend, "Hero", 1, stageTID);
        RunUntil(() => GameObject.Find("ObjPartyAcceptBtn/MessageLabel") != null);
        Assert.Equal("[Forest Path]\nErin invites you to a party. Join?", GameObject.Find("ObjPartyAcceptBtn/MessageLabel").GetComponent<UILabel>().text);
        string denied = null;
        m_erin.NtcDenyParty = (remote, ctx, nickname) => { denied = nickname; return true; };
        Tap("ObjPartyAcceptBtn/Cancel");
        RunUntil(() => denied != null);
        Assert.Equal("Hero", denied);
        Assert.False(PartyMgr.instance.GetPartyUserCheck());

        m_erin.AckJoinWaitRoom = (remote, ctx, code, room, members) => code == 0;
        m_toServer.ReqWaitRoomInvite(HostID.HostID_Server, RmiContext.ReliableSend, "Hero", 1, stageTID);
        RunUntil(() => GameObject.Find("ObjPartyAcceptBtn/OK") != null);
        Tap("ObjPartyAcceptBtn/OK");
        RunUntil(() => Sprite("MemberSlot/BerserkerBtnSprite") == "Lobby_Bersercer");
        Assert.Equal("Erin", PartyMgr.instance.GetRoomMasterstrNickName());
        Assert.False(PartyMgr.instance.IsIamRoomMaster());
    }

    [Fact]
    public void QuickPartyInvitesAPlayerWaitingForTheStage()
    {
        IntoTheTown();
        int stageTID = OpenTheStageMap();
        Tap("StageSign_01");
        RunUntil(() => GameObject.Find("PartyInvite/ClickQuickBtn") != null);
        ErinWaitsFor(stageTID);

        string invitor = null;
        m_erin.NtcWaitRoomInvite = (remote, ctx, nickname, index, zone, stage) => { invitor = nickname; return stage == stageTID; };
        Tap("PartyInvite/ClickQuickBtn");
        RunUntil(() => invitor != null);
        Assert.Equal("Hero", invitor);
    }
}
