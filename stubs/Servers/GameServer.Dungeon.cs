// Stand-in of the game's game server: the dungeon. The room's master readies a dungeon stage and starts
// it: the room's members move into a new copy of the stage and go through its zones as in the town
// (ReqMoveOutZone asks for the next one). The server keeps the HP of the characters and NPCs from the
// damage the clients report (NPCs start with their Mob_base HP), drops an item when an NPC dies (drawn
// from its Mob_base DropTID reward group, GameServer.Menus.Items.cs), clears a zone whose NPCs are all
// dead, and when the stage's last zone is clear pays its clear gold and exp, gives the run's score (the
// killed monsters' Exp, the seconds left of the stage's clear time limit, and 10 for each level of the
// character; a best of the stage this week or ever is kept, the week's for the ranking) and one
// Stage_Reward item, picked by its chance. Buffs, death and resurrection (as often as the stage allows,
// for its price in hearts or gems) are answered here too, and a forced move takes the character back
// to a copy of the town. Items are used through the menus' ReqUseItem.
using System;
using System.Collections.Generic;
using Nettention.Proud;

partial class GameServer
{
    /// <summary>How long a dropped item stays, in milliseconds.</summary>
    const int DropLifeMs = 60000;

    long m_lastBuffUUID;

    partial class Player
    {
        /// <summary>Resurrections used in this dungeon, -1 for none (as the die popup reads it).</summary>
        public int Revivals = -1;
        public bool Dead { get { return Character.m_ObjectData.m_nHP <= 0; } }
    }

    partial class Stage
    {
        public readonly DateTime Started = DateTime.UtcNow;
        public int MobPoint;
        public bool Cleared;
        /// <summary>The stage tutorial's copy, played in its own zone, whose fight the client keeps to itself.</summary>
        public bool Tutorial;
        public readonly List<int> Killed = new List<int>();
        public readonly List<int> ClearedZones = new List<int>();
        public readonly List<Player> Rewarded = new List<Player>();
        public readonly List<TDropedItem> Drops = new List<TDropedItem>();
        public readonly Dictionary<int, DateTime> DropEnds = new Dictionary<int, DateTime>();
    }

    /// <summary>Called once by the constructor: the handlers of the town, dungeon and party requests.</summary>
    void RegisterPlay()
    {
        RegisterTown();
        RegisterParty();
        m_stub.ReqReadyDungeon = ReqReadyDungeon;
        m_stub.ReqStartDungeon = ReqStartDungeon;
        m_stub.ReqMoveOutZone = ReqMoveOutZone;
        m_stub.ReqAttack = ReqAttack;
        m_stub.ReqDamageCheck = ReqDamageCheck;
        m_stub.ReqUseSkill = ReqUseSkill;
        m_stub.ReqNpcDie = ReqNpcDie;
        m_stub.ReqNpcDisappear = ReqNpcDisappear;
        m_stub.ReqPickupItem = ReqPickupItem;
        m_stub.ReqApplyPreBuff = ReqApplyPreBuff;
        m_stub.ReqRemovePreBuff = ReqRemovePreBuff;
        m_stub.ReqForcedZoneClear = ReqForcedZoneClear;
        m_stub.ReqStageClearRewardItem = ReqStageClearRewardItem;
        m_stub.ReqCharDie = ReqCharDie;
        m_stub.ReqCharResurrection = ReqCharResurrection;
        m_stub.ReqForcedMove2Town = ReqForcedMove2Town;
    }

    /// <summary>The players of the player's stage in its zone, the player with them.</summary>
    List<Player> ZonePlayers(Player player)
    {
        return player.Stage.Players.FindAll(other => other.ZoneTID == player.ZoneTID);
    }

    TNpcDataEx ZoneNpc(Player player, int objectID)
    {
        List<TNpcDataEx> npcs;
        if (player == null || player.Stage == null || !player.Stage.Npcs.TryGetValue(player.ZoneTID, out npcs))
            return null;
        return npcs.Find(npc => npc.m_ObjectData.m_nID == objectID);
    }

    /// <summary>An object of the player's zone: one of its NPCs or one of its players' characters.</summary>
    TObjectData ZoneObject(Player player, int objectID)
    {
        TNpcDataEx npc = ZoneNpc(player, objectID);
        if (npc != null)
            return npc.m_ObjectData;
        Player other = ZonePlayers(player).Find(p => p.Character.m_ObjectData.m_nID == objectID);
        return other != null ? other.Character.m_ObjectData : null;
    }

    bool InDungeon(Player player)
    {
        return player != null && player.Stage != null && player.Stage.Template.int_StageType != STAGE_TYPE.STAGE_TYPE_TOWN;
    }

    /// <summary>The player goes into another stage; the players of the zone it leaves lose its character.</summary>
    void MoveToStage(Player player, Stage stage)
    {
        if (player.Stage != null)
            foreach (Player other in ZonePlayers(player))
                if (other != player)
                    m_proxy.Del_CHAR_Object(other.Host, RmiContext.ReliableSend, player.Character.m_ObjectData.m_nID);
        EnterStage(player, stage);
    }

    // ---------------- ready and start ----------------

    /// <summary>The master picks the dungeon; every member of the room is asked to join it.</summary>
    bool ReqReadyDungeon(HostID remote, RmiContext ctx, int stageTID)
    {
        Player player = Find(remote);
        Stage_BaseData stage = Stage_BaseDataManager.instance.GetTemplateData(stageTID);
        int code = 0;
        if (player == null || player.Room == null)
            code = (int)PK_RESULT.WAITROOM_NOT_FOUND;
        else if (player != player.Room.Master)
            code = (int)PK_RESULT.STAGE_NOT_OWNER;
        else if (stage == null)
            code = (int)PK_RESULT.STAGE_TEMPLATE_NOT_FOUND;
        else if (stage.int_StageType == STAGE_TYPE.STAGE_TYPE_TOWN || Zone_BaseDataManager.instance.GetTemplateData(stage.int_StartZoneTID) == null)
            code = (int)PK_RESULT.STAGE_TYPE_INVALID;
        else
            foreach (Player member in player.Room.Members)
            {
                int level = member.Character.m_ObjectData.m_cLevel;
                if (level < stage.int_StageMinLevel)
                    code = (int)PK_RESULT.CHARACTER_LEVEL_LOW;
                else if (level > stage.int_StageMaxLevel)
                    code = (int)PK_RESULT.CHARACTER_LEVEL_HIGH;
                else if (CoolTimeLeft(member.Account, stageTID) > 0)
                    code = (int)(member == player ? PK_RESULT.STAGE_REMAIN_COOLTIME_MASTER : PK_RESULT.STAGE_REMAIN_COOLTIME_OTHER);
            }
        if (code != 0)
            return m_proxy.AckReadyDungeon(remote, RmiContext.ReliableSend, code, 0);
        player.Room.StageTID = stageTID;
        Say("readies stage " + stageTID + " for " + player.Room.Members.Count + " player(s)", player);
        foreach (Player member in player.Room.Members)
            m_proxy.AckReadyDungeon(member.Host, RmiContext.ReliableSend, 0, 0);
        return true;
    }

    /// <summary>
    /// A player who has not played the stage tutorial plays it in the zone that the client names, in that
    /// zone's own stage (Zone_Base), else null.
    /// </summary>
    Stage_BaseData TutorialStage(Player player, int zoneTID)
    {
        Zone_BaseData zone = Zone_BaseDataManager.instance.GetTemplateData(zoneTID);
        if (zone == null || player.Account.Game.Client.m_ClientData.m_cTutorialDungeon != 0)
            return null;
        return Stage_BaseDataManager.instance.GetTemplateData(zone.int_StageTID);
    }

    /// <summary>A new copy of the room's dungeon, which every member of the room enters at its first zone.</summary>
    bool ReqStartDungeon(HostID remote, RmiContext ctx, int themeTID, int roomUID, int nextZoneTID)
    {
        Player player = Find(remote);
        Stage_BaseData template = player != null && player.Room != null ? Stage_BaseDataManager.instance.GetTemplateData(player.Room.StageTID) : null;
        int code = 0;
        if (player == null || player.Room == null || player.Room.UID != roomUID)
            code = (int)PK_RESULT.WAITROOM_NOT_FOUND;
        else if (player != player.Room.Master)
            code = (int)PK_RESULT.STAGE_NOT_OWNER;
        else if (template == null || template.int_StageType == STAGE_TYPE.STAGE_TYPE_TOWN)
            code = (int)PK_RESULT.NOT_WAITROOM_STATE;
        else if (template.int_StartZoneTID != nextZoneTID && (template = TutorialStage(player, nextZoneTID)) == null)
            code = (int)PK_RESULT.ZONE_NOT_FOUND;
        if (code != 0)
            return m_proxy.AckStartDungeon(remote, RmiContext.ReliableSend, code, Index, 0, nextZoneTID);
        Stage stage = NewStage(template);
        stage.StartZoneTID = nextZoneTID;
        stage.Tutorial = template.int_StageTID != player.Room.StageTID;
        foreach (Player member in player.Room.Members)
        {
            MoveToStage(member, stage);
            member.Revivals = -1;
            member.WaitStageTID = 0;
            StartCoolTime(member.Account, template);
        }
        Say("starts stage " + template.int_StageTID + " (uid " + stage.UID + ")", player);
        foreach (Player member in player.Room.Members)
            m_proxy.AckStartDungeon(member.Host, RmiContext.ReliableSend, 0, Index, stage.UID, stage.StartZoneTID);
        return true;
    }

    /// <summary>The next zone of the stage; the client then loads it and moves in.</summary>
    bool ReqMoveOutZone(HostID remote, RmiContext ctx, int nextZoneTID, int nextSpawnerTID)
    {
        Player player = Find(remote);
        if (StageZone(player, nextZoneTID) == null)
            return m_proxy.AckMoveOutZone(remote, RmiContext.ReliableSend, (int)PK_RESULT.ZONE_NOT_FOUND, nextZoneTID);
        return m_proxy.AckMoveOutZone(remote, RmiContext.ReliableSend, 0, nextZoneTID);
    }

    // ---------------- fighting ----------------

    /// <summary>0 when the attacker is the player's own living character, else the error.</summary>
    int AttackerError(Player player, int attackID)
    {
        if (player == null || player.Stage == null || player.Character.m_ObjectData.m_nID != attackID)
            return (int)PK_RESULT.ZONE_INVALID_OBJECT_ID;
        return player.Dead ? (int)PK_RESULT.CHARACTER_STATUS_INVALID : 0;
    }

    bool ReqAttack(HostID remote, RmiContext ctx, int attackID, int skillTID)
    {
        return m_proxy.AckAttack(remote, RmiContext.ReliableSend, AttackerError(Find(remote), attackID));
    }

    bool ReqUseSkill(HostID remote, RmiContext ctx, int attackID, int targetID, int skillTID)
    {
        return m_proxy.AckUseSkill(remote, RmiContext.ReliableSend, AttackerError(Find(remote), attackID));
    }

    /// <summary>
    /// The damage the client worked out, taken off its targets' HP: the player's character hits the
    /// zone's NPCs, and the NPCs (whose moves the dungeon master's client plays) hit the characters.
    /// Targets already gone are passed over.
    /// </summary>
    bool ReqDamageCheck(HostID remote, RmiContext ctx, int attackID, int skillTID, List<TDamage> damages)
    {
        Player player = Find(remote);
        int code = ZoneNpc(player, attackID) != null ? 0 : AttackerError(player, attackID);
        if (code != 0)
            return m_proxy.AckDamageCheck(remote, RmiContext.ReliableSend, code);
        foreach (TDamage damage in damages)
        {
            TObjectData target = ZoneObject(player, damage.m_nTargetID);
            if (target != null && damage.m_nDamage > 0)
                target.m_nHP = Math.Max(0, target.m_nHP - damage.m_nDamage);
        }
        return m_proxy.AckDamageCheck(remote, RmiContext.ReliableSend, 0);
    }

    /// <summary>The NPC dies once: its Exp counts to the run's score, and its drops fall where it died.</summary>
    bool ReqNpcDie(HostID remote, RmiContext ctx, int objectID, TVector3 dropPos)
    {
        Player player = Find(remote);
        TNpcDataEx npc = ZoneNpc(player, objectID);
        if (npc == null)
            return m_proxy.AckNpcDie(remote, RmiContext.ReliableSend, (int)PK_RESULT.NPC_NOT_FOUND);
        npc.m_ObjectData.m_nHP = 0;
        if (!player.Stage.Killed.Contains(objectID))
        {
            player.Stage.Killed.Add(objectID);
            Mob_BaseData mob = Mob_BaseDataManager.instance.GetTemplateData(npc.m_ObjectData.m_nTemplateID);
            if (mob != null)
            {
                player.Stage.MobPoint += Math.Max(0, mob.int_Exp);
                ItemTemplateData item = Draw(mob.int_DropTID);
                if (item != null)
                    Drop(player, objectID, dropPos, item);
            }
        }
        m_proxy.AckNpcDie(remote, RmiContext.ReliableSend, 0);
        // In a zone cleared by killing its named monsters (or bosses) the server clears it when the last
        // of them dies: the client keeps their bodies and does not ask (CState_Die).
        Zone_BaseData zone = StageZone(player, player.ZoneTID);
        int kind = zone == null ? 0 : zone.int_ZoneClearCondition == (int)ZONE_CLEAR_TYPE.ZONE_TYPE_KILL_NAMED ? (int)MOB_KIND_DEF.MOB_KIND_NAMED
            : zone.int_ZoneClearCondition == (int)ZONE_CLEAR_TYPE.ZONE_TYPE_KILL_BOSS ? (int)MOB_KIND_DEF.MOB_KIND_BOSS : 0;
        if (kind != 0 && !player.Stage.ClearedZones.Contains(zone.int_ZoneTID)
            && !player.Stage.Npcs[zone.int_ZoneTID].Exists(other => other.m_ObjectData.m_nHP > 0 && (int)MobKind(other) == kind))
            ClearZone(player, zone);
        return true;
    }

    static MOB_KIND_DEF MobKind(TNpcDataEx npc)
    {
        Mob_BaseData mob = Mob_BaseDataManager.instance.GetTemplateData(npc.m_ObjectData.m_nTemplateID);
        return mob != null ? mob.int_MobKind : MOB_KIND_DEF.MOB_KIND_NONE;
    }

    void Drop(Player player, int npcID, TVector3 position, ItemTemplateData item)
    {
        TDropedItem drop = new TDropedItem();
        drop.Init();
        drop.m_nObjectID = ++m_lastItemID;
        drop.m_nTemplateID = item.int_ItemTID;
        drop.m_vCurrPos = position;
        drop.m_nRemoveTimeMs = DropLifeMs;
        drop.m_sbGrade = (sbyte)item.int_ItemGrade;
        drop.m_sCount = 1;
        player.Stage.Drops.Add(drop);
        player.Stage.DropEnds[drop.m_nObjectID] = DateTime.UtcNow.AddMilliseconds(DropLifeMs);
        Say("drops item " + item.int_ItemTID + " from NPC " + npcID, player);
        foreach (Player other in ZonePlayers(player))
            m_proxy.NtcNpcItemDrop(other.Host, RmiContext.ReliableSend, npcID, position, drop);
    }

    /// <summary>The dead NPC's body is gone from the zone.</summary>
    bool ReqNpcDisappear(HostID remote, RmiContext ctx, int objectID)
    {
        Player player = Find(remote);
        TNpcDataEx npc = ZoneNpc(player, objectID);
        if (npc == null)
            return m_proxy.AckNpcDisappear(remote, RmiContext.ReliableSend, (int)PK_RESULT.NPC_NOT_FOUND);
        if (npc.m_ObjectData.m_nHP > 0)
            return m_proxy.AckNpcDisappear(remote, RmiContext.ReliableSend, (int)PK_RESULT.INVALID_OBJECT_TYPE);
        player.Stage.Npcs[player.ZoneTID].Remove(npc);
        return m_proxy.AckNpcDisappear(remote, RmiContext.ReliableSend, 0);
    }

    /// <summary>A dropped item, while it lasts, goes into the picker's bag (GameServer.Menus.cs); the others see it go.</summary>
    bool ReqPickupItem(HostID remote, RmiContext ctx, int objectID)
    {
        Player player = Find(remote);
        TDropedItem drop = player != null && player.Stage != null ? player.Stage.Drops.Find(d => d.m_nObjectID == objectID) : null;
        if (drop == null || player.Stage.DropEnds[objectID] < DateTime.UtcNow)
            return m_proxy.AckPickupItem(remote, RmiContext.ReliableSend, (int)PK_RESULT.DROP_ITEM_NOT_FOUND, new TItem(), objectID);
        player.Stage.Drops.Remove(drop);
        Say("picks up item " + drop.m_nTemplateID, player);
        foreach (TItem item in Give(player.Account, ItemTemplateManager.instance.FindItemTemplate(drop.m_nTemplateID), drop.m_sCount))
        {
            foreach (Player other in ZonePlayers(player))
                if (other != player)
                {
                    m_proxy.NtcNpcItemRemove(other.Host, RmiContext.ReliableSend, objectID);
                    m_proxy.NtcPickupItem(other.Host, RmiContext.ReliableSend, player.Character.m_ObjectData.m_nID, item);
                }
            m_proxy.AckPickupItem(remote, RmiContext.ReliableSend, 0, item, objectID);
        }
        return true;
    }

    // ---------------- buffs and items ----------------

    /// <summary>The buff the client put on a target in advance is applied; the zone's players see it.</summary>
    bool ReqApplyPreBuff(HostID remote, RmiContext ctx, int attackID, int targetID, int transposerTID, int statusTID)
    {
        Player player = Find(remote);
        Status_BaseData status = Status_BaseDataManager.instance.GetTemplateData(statusTID);
        if (status == null)
            return m_proxy.AckApplyPreBuff(remote, RmiContext.ReliableSend, (int)PK_RESULT.BUFF_ERROR_TEMPLATE_NOT_FOUND);
        if (player == null || ZoneObject(player, targetID) == null)
            return m_proxy.AckApplyPreBuff(remote, RmiContext.ReliableSend, (int)PK_RESULT.BUFF_ERROR_TARGET_NOT_FOUND);
        TBuff buff = new TBuff();
        buff.Init();
        buff.m_llBuffUUID = ++m_lastBuffUUID;
        buff.m_nStatusTID = statusTID;
        buff.m_nTransposerTID = transposerTID;
        buff.m_nRemainTime = status.int_Time * 1000;
        buff.m_cLevel = 1;
        buff.m_cBuffType = (sbyte)BuffType(transposerTID);
        foreach (Player other in ZonePlayers(player))
            m_proxy.NtcApplyBuff(other.Host, RmiContext.ReliableSend, targetID, buff);
        return m_proxy.AckApplyPreBuff(remote, RmiContext.ReliableSend, 0);
    }

    /// <summary>An item's buff comes from the item, any other from a skill.</summary>
    static BUFF_TYPE BuffType(int transposerTID)
    {
        return ItemTemplateManager.instance.FindItemTemplate(transposerTID) != null ? BUFF_TYPE.ITEM : BUFF_TYPE.SKILL;
    }

    bool ReqRemovePreBuff(HostID remote, RmiContext ctx, int targetID, int transposerTID, int statusTID)
    {
        Player player = Find(remote);
        if (player == null || ZoneObject(player, targetID) == null)
            return m_proxy.AckRemovePreBuff(remote, RmiContext.ReliableSend, (int)PK_RESULT.BUFF_ERROR_TARGET_NOT_FOUND, statusTID);
        foreach (Player other in ZonePlayers(player))
            m_proxy.NtcRemoveBuff(other.Host, RmiContext.ReliableSend, targetID, transposerTID, (sbyte)BuffType(transposerTID), (sbyte)BUFF_APPLY_TYPE.POST_APPLY);
        return m_proxy.AckRemovePreBuff(remote, RmiContext.ReliableSend, 0, statusTID);
    }

    // ---------------- clearing the zone and the stage ----------------

    /// <summary>
    /// A dungeon zone whose NPCs are all dead is clear (the master's client asks). In the stage
    /// tutorial the client reports no blows and no deaths, so there its master's word is taken.
    /// </summary>
    bool ReqForcedZoneClear(HostID remote, RmiContext ctx)
    {
        Player player = Find(remote);
        Zone_BaseData zone = player != null ? StageZone(player, player.ZoneTID) : null;
        List<TNpcDataEx> npcs;
        if (zone == null || !InDungeon(player) || player.Stage.ClearedZones.Contains(zone.int_ZoneTID)
            || !player.Stage.Npcs.TryGetValue(zone.int_ZoneTID, out npcs)
            || (npcs.Exists(npc => npc.m_ObjectData.m_nHP > 0) && !player.Stage.Tutorial))
            return m_proxy.NtcError(remote, RmiContext.ReliableSend, (int)Client2Game.Common.ReqForcedZoneClear, (int)PK_RESULT.INVALID_ZONE_STATE);
        ClearZone(player, zone);
        return true;
    }

    /// <summary>
    /// The zone's players hear it is clear; when its next zone is not in the stage, the stage is clear
    /// and every player of it is paid and gets the run's score.
    /// </summary>
    void ClearZone(Player player, Zone_BaseData zone)
    {
        player.Stage.ClearedZones.Add(zone.int_ZoneTID);
        Say("clears zone " + zone.int_ZoneTID, player);
        foreach (Player other in ZonePlayers(player))
            m_proxy.NtcZoneClear(other.Host, RmiContext.ReliableSend, zone.int_ZoneTID);
        if (StageZone(player, zone.int_NextZoneTID) != null)
            return;
        player.Stage.Cleared = true;
        foreach (Player other in player.Stage.Players)
        {
            TResultPoint point = Score(other);
            Say("clears stage " + player.Stage.Template.int_StageTID + " with " + point.m_nTotalPoint + " points", other);
            PayClear(other);
            if (KeepPoint(other, point.m_nTotalPoint))
                m_proxy.NtcBestPoint(other.Host, RmiContext.ReliableSend, point);
            else
                m_proxy.NtcResultPoint(other.Host, RmiContext.ReliableSend, 0, point);
        }
    }

    /// <summary>
    /// The run's total becomes the stage's point of the week and its top point (the character's week and
    /// top points) where it beats them. True when it beats the week's score (the ranking's, which the
    /// client shows as its best score): the client hears it as a new best (NtcBestPoint).
    /// </summary>
    bool KeepPoint(Player player, int total)
    {
        bool best = total > WeekScore(player.Account);
        TCharacterTotalInfo character = player.Account.Game.Character;
        foreach (List<TPoint> points in new[] { character.m_vecWeekPoint, character.m_vecTopPoint })
        {
            TPoint point = points.Find(p => p.m_nStageTID == player.Stage.Template.int_StageTID);
            if (point == null)
                points.Add(point = new TPoint { m_nStageTID = player.Stage.Template.int_StageTID });
            point.m_nPoint = Math.Max(point.m_nPoint, total);
        }
        return best;
    }

    /// <summary>
    /// The stage's clear gold and exp (Stage_base): the exp fills the level's NeedExp (Character_LevelUp),
    /// each full one a level up while there is a next level, with its stats; a stage past the character's
    /// top stage, other than the tutorial's, becomes its top (the stage map opens the next). The client
    /// hears of each change.
    /// </summary>
    void PayClear(Player player)
    {
        Stage_BaseData stage = player.Stage.Template;
        TCharacterTotalInfo character = player.Account.Game.Character;
        TCharacterData avatar = character.m_CharacterDataEx.m_CharacterData;
        TObjectData body = character.m_CharacterDataEx.m_ObjectData;
        AddMoney(player.Account, ITEM_SUB_TYPE_GOLD.GOLD, stage.int_StageClearGold, true);
        avatar.m_nExp += stage.int_StageClearExp;
        int level = body.m_cLevel;
        CharacterLevelTemplateData row;
        while ((row = GameAccount.LevelRow(avatar, body.m_cLevel)) != null && row.int_NeedExp > 0 && avatar.m_nExp >= row.int_NeedExp
            && GameAccount.LevelRow(avatar, body.m_cLevel + 1) != null)
        {
            avatar.m_nExp -= row.int_NeedExp;
            body.m_cLevel++;
        }
        Say("gets " + stage.int_StageClearGold + " gold and " + stage.int_StageClearExp + " exp: level " + body.m_cLevel + ", exp " + avatar.m_nExp, player);
        if (body.m_cLevel != level)
        {
            GameAccount.SetLevelStats(body, avatar);
            m_proxy.NtcUpdateCharacterParam(player.Host, RmiContext.ReliableSend, character.m_nCharSN, (short)UPDATE_PARAM_ID.ID_LEVEL, body.m_cLevel);
        }
        m_proxy.NtcUpdateCharacterParam(player.Host, RmiContext.ReliableSend, character.m_nCharSN, (short)UPDATE_PARAM_ID.ID_EXP, avatar.m_nExp);
        if (stage.int_StageTID > avatar.m_sTopStage && !player.Stage.Tutorial)
        {
            avatar.m_sTopStage = (short)stage.int_StageTID;
            m_proxy.NtcUpdateCharacterParam(player.Host, RmiContext.ReliableSend, character.m_nCharSN, (short)UPDATE_PARAM_ID.ID_TOPSTAGE, avatar.m_sTopStage);
        }
    }

    TResultPoint Score(Player player)
    {
        TResultPoint point = new TResultPoint();
        point.Init();
        point.m_nMobPoint = player.Stage.MobPoint;
        point.m_nClearTimePoint = Math.Max(0, player.Stage.Template.int_StageClearLimitTime - (int)(DateTime.UtcNow - player.Stage.Started).TotalSeconds);
        point.m_nLevelBounsPoint = 10 * player.Character.m_ObjectData.m_cLevel;
        point.m_nTotalPoint = point.m_nMobPoint + point.m_nClearTimePoint + point.m_nLevelBounsPoint;
        return point;
    }

    /// <summary>
    /// Once a stage is clear, each of its players gets one of its Stage_Reward items, by their chances; a
    /// stage with no reward cards gives nothing (index 0).
    /// </summary>
    bool ReqStageClearRewardItem(HostID remote, RmiContext ctx)
    {
        Player player = Find(remote);
        if (player == null || player.Stage == null || !player.Stage.Cleared)
            return m_proxy.AckStageClearRewardItem(remote, RmiContext.ReliableSend, (int)PK_RESULT.INVALID_STAGE_STATE, 0);
        if (player.Stage.Rewarded.Contains(player))
            return m_proxy.AckStageClearRewardItem(remote, RmiContext.ReliableSend, (int)PK_RESULT.REWARD_ITEM_ERROR_ALREADY_ACQUIRED, 0);
        Stage_RewardData reward = Stage_RewardDataManager.instance.FindItemTemplate(player.Stage.Template.int_StageTID);
        if (reward == null)
            return m_proxy.AckStageClearRewardItem(remote, RmiContext.ReliableSend, 0, 0);
        int index = Pick(Weighted(reward, "int_IndexTID_", "int_ItemProbability_", 8), 0);
        ItemTemplateData item = index > 0 ? ItemTemplateManager.instance.FindItemTemplate(Card(reward, index, "int_ItemTID_")) : null;
        if (item == null)
            return m_proxy.AckStageClearRewardItem(remote, RmiContext.ReliableSend, (int)PK_RESULT.ERROR_CREATE_REWARD_ITEM, 0);
        player.Stage.Rewarded.Add(player);
        Say("gets reward " + index + ": item " + item.int_ItemTID, player);
        ToBag(player, Give(player.Account, item, Math.Max(Card(reward, index, "int_ItemCount_"), 1)), ITEM_BUY_TYPE.NONE);
        return m_proxy.AckStageClearRewardItem(remote, RmiContext.ReliableSend, 0, index);
    }

    /// <summary>A column of the Stage_Reward card of that index (its columns are numbered 01 to 08).</summary>
    static int Card(Stage_RewardData reward, int index, string column)
    {
        for (int n = 1; n <= 8; n++)
            if ((int)typeof(Stage_RewardData).GetField("int_IndexTID_" + n.ToString("00")).GetValue(reward) == index)
                return (int)typeof(Stage_RewardData).GetField(column + n.ToString("00")).GetValue(reward);
        return 0;
    }

    // ---------------- death, resurrection and the way back ----------------

    bool ReqCharDie(HostID remote, RmiContext ctx)
    {
        Player player = Find(remote);
        if (player == null || player.Stage == null)
            return true;
        player.Character.m_ObjectData.m_nHP = 0;
        Say("dies", player);
        foreach (Player other in ZonePlayers(player))
            m_proxy.AckCharDie(other.Host, RmiContext.ReliableSend, player.Character.m_ObjectData.m_nID);
        return true;
    }

    /// <summary>
    /// In the town the character is made whole and its resurrections are forgotten; in a dungeon a
    /// dead character comes back as often as the stage allows, paying the stage's price.
    /// </summary>
    bool ReqCharResurrection(HostID remote, RmiContext ctx)
    {
        Player player = Find(remote);
        if (player == null || player.Stage == null)
            return m_proxy.AckCharResurrection(remote, RmiContext.ReliableSend, (int)PK_RESULT.CLIENT_NOT_IN_WORLD, 0, -1);
        TObjectData body = player.Character.m_ObjectData;
        if (InDungeon(player))
        {
            Stage_BaseData stage = player.Stage.Template;
            TClientData client = player.Account.Game.Client.m_ClientData;
            int code = 0;
            if (!player.Dead || player.Revivals >= stage.int_RevivalCount)
                code = (int)PK_RESULT.CHARACTER_STATUS_INVALID;
            else if (stage.int_RevivalUse == (int)REVIVAL_TYPE.HEART && client.m_sHeart < stage.int_UseCount)
                code = (int)PK_RESULT.HEART_ERROR_NO_MY_HEART;
            else if (stage.int_RevivalUse == (int)REVIVAL_TYPE.GEM && client.m_nGem < stage.int_UseCount)
                code = (int)PK_RESULT.BUY_ERROR_NOT_ENOUGH_GEM;
            if (code != 0)
                return m_proxy.AckCharResurrection(remote, RmiContext.ReliableSend, code, body.m_nID, (sbyte)player.Revivals);
            if (stage.int_RevivalUse == (int)REVIVAL_TYPE.HEART)
            {
                client.m_sHeart -= (short)stage.int_UseCount;
                m_proxy.NtcUpdateParamIntValue1(remote, RmiContext.ReliableSend, (short)UPDATE_PARAM_ID.ID_HEART, client.m_sHeart);
            }
            else if (stage.int_RevivalUse == (int)REVIVAL_TYPE.GEM)
            {
                client.m_nGem -= stage.int_UseCount;
                m_proxy.NtcUpdateParamIntValue1(remote, RmiContext.ReliableSend, (short)UPDATE_PARAM_ID.ID_GEM, client.m_nGem);
            }
            player.Revivals = Math.Max(player.Revivals, 0) + 1;
        }
        else
            player.Revivals = -1;
        body.m_nHP = body.m_nMaxHP;
        body.m_nMP = body.m_nMaxMP;
        foreach (Player other in ZonePlayers(player))
            m_proxy.AckCharResurrection(other.Host, RmiContext.ReliableSend, 0, body.m_nID, (sbyte)player.Revivals);
        if (!InDungeon(player))
            return true;
        // In the dungeon the character comes back into the zone, whole, where it entered it.
        Say("comes back to life (" + player.Revivals + " of " + player.Stage.Template.int_RevivalCount + ")", player);
        foreach (Player other in ZonePlayers(player))
            m_proxy.Add_CHAR_Object(other.Host, RmiContext.ReliableSend, player.Character);
        return true;
    }

    /// <summary>From a dungeon, the character goes back to a new copy of the town, at its first zone.</summary>
    bool ReqForcedMove2Town(HostID remote, RmiContext ctx)
    {
        Player player = Find(remote);
        Stage_BaseData town = m_data.Town();
        if (!InDungeon(player) || town == null)
            return m_proxy.AckForcedMove2Town(remote, RmiContext.ReliableSend, (int)PK_RESULT.INVALID_STAGE_STATE, 0);
        MoveToStage(player, NewStage(town));
        Say("goes back to the town", player);
        return m_proxy.AckForcedMove2Town(remote, RmiContext.ReliableSend, 0, town.int_StartZoneTID);
    }
}
