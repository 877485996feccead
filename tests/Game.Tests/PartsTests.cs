// Parts of the play path that the server's messages start: the monster AI once the zone is ready to
// run, and the player's control in a dungeon entered with the character kept from the town.
using System;
using System.Collections.Generic;
using Nettention.Proud;
using UnityEngine;
using Xunit;

[Collection("engine")]
public class PartsTests : EngineTest
{
    /// <summary>
    /// Records the name of each RMI the client sends to the server instead of sending it, so tests
    /// can assert on what was requested.
    /// </summary>
    class SentToServer : GameProxy
    {
        public List<string> Names = new List<string>();
        public override void NotifySendByProxy(HostID[] remotes, RmiContext rmiContext, Message msg, string rmiName, RmiID rmiID) { Names.Add(rmiName); }
    }

    readonly SentToServer m_Sent = new SentToServer();
    readonly GameClient m_Con;

    /// <summary>
    /// The client's proxy is replaced after Init, and the user name "Hero" matches the dungeon
    /// master named in the first test.
    /// </summary>
    public PartsTests()
    {
        NetworkMng net = new GameObject("NetworkMng").AddComponent<NetworkMng>();
        net.GameCon = m_Con = new GameClient();
        m_Con.Init();
        m_Con.c2sProxy = m_Sent;
        DataMgr.instance.m_MyInfo.SetUserName("Hero");
        GameObject map = new GameObject("MapManager");
        // The StageData child exists before MapManager is added, because Awake runs as soon as a
        // component is added to an active object.
        Child(map, "StageData").AddComponent<StageData>();
        map.AddComponent<MapManager>();
    }

    // What the game server sends reaches the client's stub as it would off the wire.
    void FromServer(Action<SentToClient> send)
    {
        SentToClient proxy = new SentToClient();
        send(proxy);
        // The stub must report the message as handled, so an unparsed or unknown message fails
        // here.
        Assert.True(m_Con.s2cStub.ProcessReceivedMessage(RmiTests.Wire(proxy.Last.ToArray(), HostID.HostID_Server), null));
    }

    static void EnterZone(int nZoneTID, Zone_BaseData.ZoneType type)
    {
        MapManager.instance.m_CurrentZoneData = new ZoneData { m_TemplateData = new Zone_BaseData { int_ZoneTID = nZoneTID, int_ZoneType = type } };
    }

    [Fact]
    public void DungeonMastersMonsterAIStartsWhenTheZoneIsReadyToRun()
    {
        EnterZone(2001, Zone_BaseData.ZoneType.Dungeon);
        // Naming this client's user as the dungeon master is what lets its monsters' AI send
        // requests.
        PartyMgr.instance.SetWaitRoomInfo(new TStage { m_strDungeonMasterNickName = "Hero" });
        PartyMgr.instance.SetZoneReadyToRun(false);
        CNPC monster = new CNPC();
        monster.id = 7;
        monster.mobTemplate = new Mob_BaseData { int_AIScriptID = (int)AI_TYPE.AI_TYPE_1001 };
        monster.CreateAI();
        monster.PushFSMMsg(new CFSMMsg { m_nInputID = FSM_INPUT.FSM_INPUT_ID_DIE });

        // Before the ready notice, five frames of the die message produce no ReqNpcDie; after it,
        // the same frames do.
        for (int i = 0; i < 5; i++) { Engine.RunFrame(); monster.Update(); }
        Assert.DoesNotContain("ReqNpcDie", m_Sent.Names);

        FromServer(p => p.NtcZoneReadyToRun(HostID.HostID_None, RmiContext.ReliableSend, 2001));
        for (int i = 0; i < 5; i++) { Engine.RunFrame(); monster.Update(); }
        Assert.Contains("ReqNpcDie", m_Sent.Names);
    }

    [Fact]
    public void MonsterWithATargetTakesTheBehaviourItsTemplateGives()
    {
        ObjectMgr.instance.AddObject(5, new GameObject("Hero_5").AddComponent<ObjectInfo>().gameObject);
        CNPC monster = new CNPC();
        // Both behaviours are alert and the probability is 100, so whichever one the decision
        // picks, the state is alert.
        monster.mobTemplate = new Mob_BaseData { int_AIScriptID = (int)AI_TYPE.AI_TYPE_1001,
            short_Behavior_01 = (short)NPC_BEHAVIOR_DECIDE_TYPE.NPC_BEHAVIOR_DECIDE_TYPE_ALERT,
            short_Behavior_02 = (short)NPC_BEHAVIOR_DECIDE_TYPE.NPC_BEHAVIOR_DECIDE_TYPE_ALERT, short_Behavior_Probability = 100 };
        monster.CreateAI();
        // The target is object 5, the one registered above.
        monster.fsm.currState.DecideBehavior(5);

        for (int i = 0; i < 2; i++) { Engine.RunFrame(); monster.fsm.Update(); }
        Assert.Equal(FSM_STATE.FSM_STATE_ID_ALERT, monster.fsm.currStateID);
    }

    [Fact]
    public void CharacterKeptFromTheTownTakesInputInTheDungeon()
    {
        // The player's character as ObjectMgr builds it, first in the town.
        EnterZone(1001, Zone_BaseData.ZoneType.Town);
        GameObject hero = new GameObject("Hero_5");
        RuntimeObjectData data = hero.AddComponent<RuntimeObjectData>();
        ObjectInfo info = hero.AddComponent<ObjectInfo>();
        info.SetTObject(new CAvatar { avatarTemplate = new CharacterBaseTemplateData() });
        hero.AddComponent<PlayerCtrl>();
        hero.AddComponent<AutoAttack>();
        ObjectMgr.instance.m_MyCharObjectInfo = info;
        // One frame in the town lets the character's components start there before the zone
        // changes.
        Engine.RunFrame();

        EnterZone(2001, Zone_BaseData.ZoneType.Dungeon);
        FromServer(p => p.AckMoveInZone(HostID.HostID_None, RmiContext.ReliableSend, 0, new TMoveInZone { m_nZoneTID = 2001 }));
        Engine.RunFrame();

        KeyboardObject left = new GameObject("Left").AddComponent<KeyboardObject>();
        left.InputMessage = InputMessages.MoveLeft;
        MessageGenerator.instance.OnKeyboardObject(left);
        Assert.Equal(LookDirections.eLeft, data.lookDirection);
        // Looking left goes with x of +1, since world +x is the screen's left.
        Assert.Equal(1f, data.targetDirection.x);
    }
}
