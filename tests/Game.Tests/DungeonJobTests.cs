// The dungeon and result jobs (8 and 9), from the start's own scenes: "Dan" is brought into
// the town as in TownJobTests, with the game server stand-in in-process on the shipped tables, plays
// stage 1 alone from the lobby's stage map, and touches the screen as a player does: the control
// stick, the attack and skill buttons, the die popup, the result's cards and its score.
using System;
using UnityEngine;
using Xunit;

[Collection("engine")]
public class DungeonJobTests : TownJobTest
{
    // the stick's centre on the screen (Screens.cs), and a finger a little to its left or right
    static readonly Vector2 Stick = new Vector2(160f, 160f), Left = new Vector2(120f, 160f), Right = new Vector2(200f, 160f);

    /// <summary>When "play alone" was tapped: the server's stage starts after it.</summary>
    DateTime m_played;

    public override void Dispose()
    {
        Engine.Touches.Clear();
        base.Dispose();
    }

    static void Tap(string path)
    {
        GameObject go = GameObject.Find(path);
        Assert.True(go != null && go.activeInHierarchy, "no " + path + " to tap");
        UICamera.Click(go);
    }

    static bool Shown(string path)
    {
        GameObject go = GameObject.Find(path);
        return go != null && go.activeInHierarchy;
    }

    static string Label(string path)
    {
        return GameObject.Find(path).GetComponent<UILabel>().text;
    }

    static ObjectInfo Me { get { return ObjectMgr.instance.m_MyCharObjectInfo; } }

    static ObjectInfo Ogre()
    {
        foreach (ObjectInfo info in ObjectMgr.instance.objectInfo.Values)
            if (info.runtimeObjectData != null && info.runtimeObjectData.tObject is CNPC) return info;
        return null;
    }

    /// <summary>The start up to its login scene, "Dan" logged in and in the town, then the lobby's
    /// dungeon button, the first theme of the map, its first stage and "play alone".</summary>
    void IntoTheDungeon()
    {
        ToTheLogin(new GameData(Patch));
        LogIn("dan", SignIn("dan", "Dan"));
        RunUntil(() => Shown("GUILobbyBase/SelectDungeon") && PartyMgr.instance.IsJoinedWaitRoom());
        // what the phone's friend list starts after the sign-in (AndroidEventMgr): the ranking's list, the player in it
        MessageGenerator.instance.ReqFriendsInfoKaTok();

        Tap("GUILobbyBase/SelectDungeon");
        RunUntil(() => Shown("World1"));
        Tap("World1");
        // once the sign has run (a sign still showing a raid time is a raid's)
        RunUntil(() => Shown("StageSign_01") && GameObject.Find("StageSign_01").GetComponent<StageSign>().m_RaidTimeText.text == "");
        Tap("StageSign_01");
        RunUntil(() => Shown("PartyInvite/ClickSingleBtn"));
        m_played = DateTime.UtcNow;
        Tap("PartyInvite/ClickSingleBtn");
        // The town's ready mark is still set until the dungeon's move-in answer (which shows the stick)
        // clears it; the ready notice after that answer, maybe a frame later, sets it again.
        RunUntil(() => MapManager.instance.m_CurrentZoneData != null && MapManager.instance.m_CurrentZoneData.m_TemplateData.int_ZoneTID == 2001
            && GameSceneManager.instance.GetCurrentStateMode() == GameSceneManager.eGameSceneMgrState.eGameSceneMgrState_None
            && Shown("HUDControlStick") && PartyMgr.instance.IsZoneReadyToRun() && Ogre() != null && Shown("HUDHotKeySlot/AttackButton")
            && Me.position.x == 0f); // at its spawner (z_2001)
    }

    /// <summary>A finger on the phone's screen: down at one point, moved to another over some frames, held, lifted.</summary>
    void Drag(Vector2 from, Vector2 to, int frames)
    {
        Vector2 at = from;
        for (int i = 0; i <= frames; i++)
        {
            Vector2 next = Vector2.Lerp(from, to, frames == 0 ? 1f : (float)i / frames);
            Engine.Touches.Clear();
            Engine.Touches.Add(new Touch { fingerId = 0, phase = i == 0 ? TouchPhase.Began : TouchPhase.Moved, position = next, deltaPosition = next - at, tapCount = 1 });
            at = next;
            Frame();
        }
        Engine.Touches.Clear();
        Engine.Touches.Add(new Touch { fingerId = 0, phase = TouchPhase.Ended, position = to, tapCount = 1 });
        Frame();
        Engine.Touches.Clear();
        Frame();
    }

    /// <summary>The stick pushed toward the ogre (its side of the screen: world +x is the screen's left), then the attack button, until it dies.</summary>
    void FightTheOgre()
    {
        for (int round = 0; round < 60 && Ogre() != null && Ogre().runtimeObjectData.tObject.hp > 0; round++)
        {
            bool left = Ogre().position.x > Me.position.x;
            if (Me.runtimeObjectData.lookDirection != (left ? LookDirections.eLeft : LookDirections.eRight) || Mathf.Abs(Ogre().position.x - Me.position.x) > 2.5f)
                Drag(Stick, left ? Left : Right, 4);
            Tap("HUDHotKeySlot/AttackButton");
            for (int i = 0; i < 12; i++) Frame();
        }
        Assert.True(Ogre() == null || Ogre().runtimeObjectData.tObject.hp <= 0);
    }

    static bool Playing(ObjectInfo info, string clip)
    {
        foreach (Animation animation in info.GetComponentsInChildren<Animation>())
            if (animation.IsPlaying(clip)) return true;
        return false;
    }

    [Fact]
    public void TheStickTakesTheCharacterToTheChasingOgreAndItsComboAndSkillHitWhileTheOgreHitsBack()
    {
        IntoTheDungeon();
        RuntimeObjectData me = Me.runtimeObjectData, ogre = Ogre().runtimeObjectData;
        float x = Me.position.x;

        // The ogre's AI chases the character from its spawner (x 6); the stick's finger to its left walks the character toward it.
        Drag(Stick, Left, 8);
        Assert.True(Me.position.x > x + 1f);
        Assert.Equal(LookDirections.eLeft, me.lookDirection);
        RunUntil(() => Ogre().position.x < 6f && me.tObject.hp < me.tObject.maxHP);

        // The attack button plays the combo's three swings as it is tapped again within each swing.
        RunUntil(() => me.m_ClientFsmManager.m_CurrentStateType == SUB_STATE_TYPE.SubState_IDLE);
        string played = "";
        for (int i = 0; i < 3; i++)
        {
            Tap("HUDHotKeySlot/AttackButton");
            RunUntil(() => Playing(Me, "attack0" + (played.Length / 9 + 1)), 30);
            played += "attack0" + (played.Length / 9 + 1) + " ";
            for (int f = 0; f < 8; f++) Frame();
        }
        Assert.Equal("attack01 attack02 attack03 ", played);
        RunUntil(() => me.m_ClientFsmManager.m_CurrentStateType == SUB_STATE_TYPE.SubState_IDLE);

        // Slot 1's Whirlwind (the weapon's skill) costs its MP and puts its buff on the character's HUD.
        Tap("HUDHotKeySlot/HotKeySlot_0");
        RunUntil(() => Playing(Me, "skill01"), 30);
        Assert.Equal(me.tObject.maxMP - 10, me.tObject.mp);
        RunUntil(() => Shown("HUDBuffManager/Buff_1") && GameObject.Find("HUDBuffManager/Buff_1/BuffIcon").GetComponent<UISprite>().spriteName == "buff_atk", 30);
        Assert.True(ogre.tObject.hp < ogre.tObject.maxHP);
    }

    /// <summary>A dash attack with the skill, forced into the move state as a party member's comes over the network.</summary>
    static ClientFsmMessage DashAttack(int skillTID)
    {
        return new ClientFsmMessage { m_ForceState = SUB_STATE_TYPE.SubState_MOVE, m_CommandType = COMMAND_TYPE.MOVE,
            m_MoveType = MOVE_TYPE.DashUp, m_PostureType = POSTURE_TYPE.Stand, m_SkillTID = skillTID };
    }

    [Fact]
    public void ADashAttackIsNotStoppedByTheStickLetGoAndRunsToItsEnd()
    {
        IntoTheDungeon();
        RuntimeObjectData me = Me.runtimeObjectData;
        me.m_ClientFsmManager.PushImmediateFsmMessage(me, DashAttack(101));
        Assert.Equal(SUB_STATE_TYPE.SubState_MOVE, me.m_ClientFsmManager.m_CurrentStateType);

        Me.GetComponent<PlayerCtrl>().OnMoveDirection(Vector3.zero);
        Assert.Equal(SUB_STATE_TYPE.SubState_MOVE, me.m_ClientFsmManager.m_CurrentStateType);
        RunUntil(() => me.m_ClientFsmManager.m_CurrentStateType == SUB_STATE_TYPE.SubState_IDLE, 60);
    }

    [Fact]
    public void TheStickDuringADashAttackPlaysTheRunNotTheAttackAgain()
    {
        IntoTheDungeon();
        RuntimeObjectData me = Me.runtimeObjectData;
        me.m_ClientFsmManager.PushImmediateFsmMessage(me, DashAttack(101));
        Frame();
        Assert.True(Playing(Me, "attack01"));

        // the stick pushed to the left, as PlayerCtrl sends it
        me.m_ClientFsmManager.PushImmediateFsmMessage(me, new ClientFsmMessage { m_IsUserInput = true, m_Direction = AngleType.eLeft,
            m_LookDirection = LookDirections.eLeft, m_PostureType = POSTURE_TYPE.Stand, m_MoveMethod = MOVE_METHOD.eDirection,
            m_MoveType = MOVE_TYPE.Dash, m_CommandType = COMMAND_TYPE.MOVE, m_CollisionflagType = COLLISIONFLAG_TYPE.Above });
        Frame();
        Assert.Equal(SUB_STATE_TYPE.SubState_MOVE, me.m_ClientFsmManager.m_CurrentStateType);
        Assert.True(Playing(Me, "run") && !Playing(Me, "attack01"));
    }

    [Fact]
    public void AForcedDashAttackOrAttackWithASkillThatIsNoneIsRefusedAndTheCharacterStaysIdle()
    {
        IntoTheDungeon();
        RuntimeObjectData me = Me.runtimeObjectData;
        me.m_ClientFsmManager.PushImmediateFsmMessage(me, DashAttack(999));
        Assert.Equal(SUB_STATE_TYPE.SubState_IDLE, me.m_ClientFsmManager.m_CurrentStateType);
        me.m_ClientFsmManager.PushImmediateFsmMessage(me, new ClientFsmMessage { m_ForceState = SUB_STATE_TYPE.SubState_ATTACK,
            m_CommandType = COMMAND_TYPE.ATTACK, m_PostureType = POSTURE_TYPE.Stand, m_SkillTID = 999 });
        Assert.Equal(SUB_STATE_TYPE.SubState_IDLE, me.m_ClientFsmManager.m_CurrentStateType);
    }

    [Fact]
    public void KilledByTheOgreTheCharacterRevivesFromTheDiePopupWhole()
    {
        IntoTheDungeon();
        RuntimeObjectData me = Me.runtimeObjectData;
        RunUntil(() => Shown("MessageBox_TWO_BTN/OK"), 6000);
        Assert.Equal(0, me.tObject.hp);
        Assert.Equal(SUB_STATE_TYPE.SubState_DIE, me.m_ClientFsmManager.m_CurrentStateType);
        Assert.Equal("Revive", Label("MessageBox_TWO_BTN/TitleLabel"));

        Tap("MessageBox_TWO_BTN/OK");
        RunUntil(() => Me.runtimeObjectData.m_ClientFsmManager.m_CurrentStateType == SUB_STATE_TYPE.SubState_IDLE);
        Assert.Equal(1, DataMgr.instance.Get_CurrentRevivalCount());
        Assert.Equal(Me.runtimeObjectData.tObject.maxHP, Me.runtimeObjectData.tObject.hp);
    }

    [Fact]
    public void TheKilledOgresZoneClearGivesAPickedCardAndTheScoreThenTheTown()
    {
        IntoTheDungeon();
        FightTheOgre();

        // The cleared stage's cards: the one tapped is turned over and its item is the bag's.
        RunUntil(() => Shown("Clear_Random/SelectTime"));
        Tap("ItemIconList/Item_3");
        RunUntil(() => Shown("Item_3/Name"));
        string card = Label("Item_3/Name");
        Assert.Contains(ItemProcessManager.instance.InventoryItemContainer, item => item.pItemTemplateData.text_ItemName == card);

        // The score, the first and so a new best ("Best score"): the ogre's Exp for the kill, the seconds left of the
        // stage's time for the clear, 10 for level 1.
        Tap("NewGUIResultEffect/ClickCloseButton");
        RunUntil(() => Shown("ResultScorePopup/BestCurrentPoint") && Label("ResultScorePopup/BestCurrentPoint") != "");
        Assert.Equal("60", Label("ResultScorePopup/KillPoint"));
        // The seconds left are the server's clock's since the stage's start, which came after the tap.
        Assert.InRange(int.Parse(Label("ResultScorePopup/ClearPoint")), 600 - (int)(DateTime.UtcNow - m_played).TotalSeconds, 600);
        Assert.Equal(int.Parse(Label("ResultScorePopup/BestCurrentPoint")), 60 + int.Parse(Label("ResultScorePopup/ClearPoint")) + 10);

        Tap("ResultScore/Click_ScoreClose");
        RunUntil(() => MapManager.instance.m_CurrentZoneData != null && MapManager.instance.m_CurrentZoneData.m_TemplateData.int_ZoneType == Zone_BaseData.ZoneType.Town
            && Shown("GUILobbyBase/SelectDungeon"));
    }
}

