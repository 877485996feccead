// The game server stand-in's answers to the lobby menus (stubs/Servers/GameServer.Menus*.cs): each
// request goes out as the menu's code sends it, and the reply comes back through the client's own
// handlers (src/ClientGameNetworkProcess.cs, MessageGenerator) into the client's data; what changed
// stays in the account. A second user is a plain connection with the project's own RMI classes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using Nettention.Proud;
using UnityEngine;
using Xunit;

/// <summary>
/// The tests run in the xunit collection "engine", one at a time, since they share the engine's
/// scenes and singletons. Each test writes its tables, starts its own server and logs the client in
/// through Start; Dispose takes all of it down.
/// </summary>
[Collection("engine")]
public class MenuServerTests : EngineTest
{
    readonly AccountBook m_accounts = new AccountBook();
    GameServer m_game;
    NetworkMng m_net;
    /// <summary>
    /// Null until Friend is called. RunUntil and Dispose check for that.
    /// </summary>
    Peer m_peer;
    Account m_me;

    /// <summary>A second user: the project's GameProxy and Game2Client.Stub on a connection of its own.</summary>
    class Peer
    {
        /// <summary>
        /// With the networker thread off, the peer's messages are handled in its FrameMove, which
        /// RunUntil calls on the test thread.
        /// </summary>
        public readonly NetClient Net = new NetClient { UseNetworkerThread = false };
        public readonly GameProxy To = new GameProxy();
        public readonly Game2Client.Stub From = new Game2Client.Stub();
    }

    /// <summary>The template rows the menus read, the servers, and the player "Hero" logged in.</summary>
    void Start(Action<GameAccount> before = null)
    {
        // The tables list only the rows the menus read. Character 101 wears weapon 10113. Store
        // slot 101 sells two 20001 potions for 50 gold. Slot 1011 draws from reward group 1, which
        // always gives 10213. Skill 111 costs no gold and skill 101 costs 100. Quest 1 (send a
        // heart) leads to quest 2.
        Table("Character_Base", new CharacterBaseTemplateData { int_CharTID = 101, int_ClassID = 1, int_JobID = 1 });
        Table("Character_EquipBase", new CharacterEquipTemplateData { int_CharTID = 101, int_WeaponID = 10113, int_HairItemID = 10101 });
        // Type 4 (20001) and type 5 (30001) rows stack to 99, and only type 4 has a cooldown.
        // 40001 is the one item with a reward group.
        Table("Item_Base", Item(10101, 2, 1, 1), Item(10113, 1, 1, 13), Item(10213, 1, 1, 13), Item(20001, 4, 4, 0),
            Item(30001, 5, 1, 0), Item(40001, 10, 1, 0), Item(90001, 99, 1, 0), Item(90002, 99, 2, 0));
        Table("Store_Base", new Store_BaseData { int_StoreBaseTID = 101, int_SlotTID = 1, int_ItemTId = 20001, int_SellStack = 2, int_PriceGold = 50 },
            new Store_BaseData { int_StoreBaseTID = 1011, int_SlotTID = 101, int_ItemTId = 40001, int_RewardGroupTID = 1, int_SellStack = 1, int_PriceGem = 30 });
        Table("Reward_Base", new Reward_BaseData { int_RewardGroupTID = 1, int_DefaultRewardTID = 1, int_Reward01 = 1, int_RewardProbability01 = 100 });
        Table("Reward_Item", new Reward_ItemData { int_RewardTID = 1, int_DefaultRewardItem = 10213, int_ItemTID01 = 10213, int_ItemRewardProbability01 = 100 });
        // Grade-1 upgrades cost 100 gold at level 0. The item reaches level 1 at 100 experience
        // and level 2 at 200.
        Table("Item_UpgradeCost", new Item_UpgradeCostData { int_UpgradeLevelTID = 0, int_ItemGrade1Cost = 100 });
        Table("Item_NeedUpgradeExp", new Item_NeedUpgradeExpData { int_UgradeLevelTID = 1, int_Grade1 = 100 }, new Item_NeedUpgradeExpData { int_UgradeLevelTID = 2, int_Grade1 = 200 });
        Table("Char_AttendBase", new Character_AttendBase { int_RewardTID = 1, int_KeyTID_01 = 90001, int_KeyTIDValue_01 = 500, int_KeyTID_02 = 20001, int_KeyTIDValue_02 = 3 });
        Table("Character_SkillLearn", new Character_SkillLearnData { int_SkillLearnTID = 1111, int_KeyTID = 111, int_JobID = 1, int_SkillLevel = 1, int_LearnLevel = 1, int_NeedGold = 0,
                int_SkillWeaponCondition = SKILL_WEAPONCONTION_TYPE.ALL_USE },
            new Character_SkillLearnData { int_SkillLearnTID = 1011, int_KeyTID = 101, int_JobID = 1, int_SkillLevel = 1, int_LearnLevel = 1, int_NeedGold = 100 });
        Table("Character_Skill", new Character_SkillData { int_SequenceNum = 10000111, int_KeyTID = 111, int_SkillTID = 1111, int_JobID = 1, int_SkillLevel = 1 });
        Table("Quest_Base", new Quest_BaseData { int_QuestTID = 1, int_QuestUIType = 6, int_QuestType = (int)QUEST_TYPE.SEND_HEART, int_TaskTID = -1, int_TaskCount = 1,
                int_RewardItemTID = 20001, int_RewardItemTIDCount = 1, int_NextQuestTID01 = 2, int_NextQuestTID02 = -1, int_NextQuestTID03 = -1 },
            new Quest_BaseData { int_QuestTID = 2, int_QuestUIType = 6, int_QuestType = (int)QUEST_TYPE.SEND_NOTE, int_TaskTID = -1, int_TaskCount = 2,
                int_NextQuestTID01 = -1, int_NextQuestTID02 = -1, int_NextQuestTID03 = -1 });
        Table("Message", new MessageStringData { int_MessageTID = 117020, text_String = "Buying..." });
        Table("Stage_base", new Stage_BaseData { int_StageTID = 1, int_StageType = STAGE_TYPE.STAGE_TYPE_TOWN, int_StartZoneTID = 10 });
        Table("Zone_Base", new Zone_BaseData { int_ZoneTID = 10, int_StageTID = 1, int_ZoneType = Zone_BaseData.ZoneType.Town });
        // The server reads the tables just written to DataDir, on a free port.
        GameData data = new GameData(DataDir);
        m_game = new GameServer(m_accounts, data);
        m_game.Start(0);
        m_me = m_accounts.SignIn("player");
        m_me.Nickname = "Hero";
        // The game account exists before the login, so before can shape the bag and purse that the
        // login then sends to the client.
        m_me.Game = new GameAccount(m_me, 7, data);
        if (before != null)
            before(m_me.Game);
        GameObject map = new GameObject("MapManager");
        // StageData is added while the map is inactive, so MapManager wakes with it already there.
        map.SetActive(false);
        Child(map, "StageData").AddComponent<StageData>();
        map.AddComponent<MapManager>();
        map.SetActive(true);
        // The client's data lives through the scene loads, as the start's scenes keep it.
        UnityEngine.Object.DontDestroyOnLoad(DataMgr.instance.gameObject);
        m_net = NewNetworkMng();
        m_net.m_strUserID = "player";
        m_net.m_i64LoginKey = m_me.LoginKey;
        m_net.m_strGameServerIP = "127.0.0.1";
        m_net.m_nGameServerPort = m_game.Port;
        m_net.CreateGameCon();
        // The login is complete once the client has a current character.
        RunUntil(() => RegistrationCharacterManager.instance.m_CurSelectCharData != null);
    }

    static ItemTemplateData Item(int tid, int type, int subType, int slot)
    {
        // For example, Item(20001, 4, 4, 0) gives a stack of 99, a cooldown of 1 and a sell price
        // of 5. Every row has grade 1, so the grade-1 columns above apply.
        return new ItemTemplateData { int_ItemTID = tid, text_ItemName = "item " + tid, int_ItemType = (ITEM_TYPE)type, int_ItemSubType = subType,
            int_EquipSlotID = slot, int_ItemGrade = 1, int_SellingAble = 1, int_SellingPrice = 5, int_MaxStack = type == 4 || type == 5 ? 99 : 1,
            int_UseCoolDown = type == 4 ? 1 : 0, int_SkillTID = -1, int_StatusTID = -1, int_UpgradeExp = 60, int_MaxUpgradeLv = 10, int_RewardGroupTID = tid == 40001 ? 1 : -1 };
    }

    TItem Bag(GameAccount game, int tid, short count)
    {
        TItem item = game.NewItem(ItemTemplateManager.instance.FindItemTemplate(tid), 0);
        // The count is set before the item goes into the bag the login sends.
        item.m_sItemCount = count;
        game.Client.m_vecBagItem.Add(item);
        return item;
    }

    /// <summary>The second user, "Friend", logged in.</summary>
    Account Friend()
    {
        Account friend = m_accounts.SignIn("friend");
        friend.Nickname = "Friend";
        m_peer = new Peer();
        m_peer.Net.AttachProxy(m_peer.To);
        m_peer.Net.AttachStub(m_peer.From);
        bool loaded = false;
        // The peer counts as logged in when its client info arrives with code 0.
        m_peer.From.AckLoadClientInfo = (remote, ctx, code, info) => loaded = code == 0;
        m_peer.Net.Connect(new NetConnectionParam { serverIP = "127.0.0.1", serverPort = (ushort)m_game.Port });
        // A host ID other than None means the server has accepted the connection.
        RunUntil(() => m_peer.Net.LocalHostID != HostID.HostID_None);
        // Logs in with the friend's own login key, as the client does.
        m_peer.To.ReqLogin(HostID.HostID_Server, RmiContext.ReliableSend, "friend", 7, "Friend", friend.LoginKey);
        RunUntil(() => loaded);
        return friend;
    }

    void RunUntil(Func<bool> condition)
    {
        for (int i = 0; i < 400 && !condition(); i++)
        {
            Engine.RunFrame();
            m_game.FrameMove();
            if (m_peer != null)
                m_peer.Net.FrameMove();
            Thread.Sleep(5);
        }
        Assert.True(condition());
    }

    /// <summary>Frames enough for a request and its answer to pass.</summary>
    void Settle()
    {
        // The condition first holds at its 21st check, so 20 frames run. Assert.True's extra check
        // then counts 22, which still holds.
        int frames = 0;
        RunUntil(() => ++frames > 20);
    }

    public override void Dispose()
    {
        // The client and peer connections close before the server stops.
        if (m_net != null && m_net.GameCon != null) m_net.GameCon.netClient.Disconnect();
        if (m_peer != null) m_peer.Net.Disconnect();
        if (m_game != null) m_game.Stop();
        base.Dispose();
    }

    /// <summary>
    /// Read from GameCon each time, so every request goes out on the connection that is current at
    /// that moment.
    /// </summary>
    GameProxy Send { get { return m_net.GameCon.c2sProxy; } }

    // ---------------- inventory ----------------

    [Fact]
    public void EquippingABagWeaponPutsTheOldOneInTheBagAndReleasingTakesItBack()
    {
        TItem steel = null;
        Start(game => steel = Bag(game, 10213, 1));
        long charSN = RegistrationCharacterManager.instance.m_CurSelectCharData.CharSN;
        // MessageGenerator sends the request, as the inventory does, for the client's copy of the
        // bag item.
        MessageGenerator.instance.ReqMoveItem(ItemProcessManager.instance.FindInventoryItem(steel.m_llItemUUID));
        RunUntil(() => ItemProcessManager.instance.FindEquipItem(charSN, steel.m_llItemUUID) != null);
        // The old iron weapon becomes the only item in the bag, in both the client and the
        // account.
        Assert.Equal(10113, Assert.Single(ItemProcessManager.instance.InventoryItemContainer).itemTemplateID);
        Assert.Equal(10113, Assert.Single(m_me.Game.Client.m_vecBagItem).m_nItemTemplateID);

        MessageGenerator.instance.ReqTakeOffItem(ItemProcessManager.instance.FindEquipItem(charSN, steel.m_llItemUUID));
        RunUntil(() => ItemProcessManager.instance.FindInventoryItem(steel.m_llItemUUID) != null);
        Assert.DoesNotContain(m_me.Game.Character.m_vecEquipItem, e => e.m_llItemUUID == steel.m_llItemUUID);
    }

    [Fact]
    public void SellingAStackPaysItemBasePriceAndEmptiesTheBagButAnEquippedItemIsNotSold()
    {
        TItem potions = null;
        Start(game => potions = Bag(game, 20001, 3));
        MessageGenerator.instance.ReqSellItem(ItemProcessManager.instance.FindInventoryItem(potions.m_llItemUUID));
        // Three potions at the sell price of 5 give 15 gold.
        RunUntil(() => DataMgr.instance.m_MyInfo.GetGold() == 15);
        RunUntil(() => ItemProcessManager.instance.InventoryItemContainer.Count == 0);
        Assert.Empty(m_me.Game.Client.m_vecBagItem);

        CItem weapon = ItemProcessManager.instance.FindEquipItemList(RegistrationCharacterManager.instance.m_CurSelectCharData.CharSN).Find(e => e.itemTemplateID == 10113);
        int answer = 1;
        Game2Client.Stub.AckSellItemDelegate sold = m_net.GameCon.s2cStub.AckSellItem;
        // Notes the code, then hands the answer to the client's own handler.
        m_net.GameCon.s2cStub.AckSellItem = (r, c, code, uuid, count, money) => { answer = code; return sold(r, c, code, uuid, count, money); };
        MessageGenerator.instance.ReqSellItem(weapon);
        RunUntil(() => answer != 1);
        // The equipped weapon is refused, and the gold stays at 15.
        Assert.Equal((int)PK_RESULT.ITEM_CANNOT_SELL_EQUIP_ITEM, answer);
        Assert.Equal(15, m_me.Game.Client.m_ClientData.m_nGold);
    }

    [Fact]
    public void UsingAPotionTakesOneAndItsKindCoolsUntilTheServerEndsIt()
    {
        TItem potions = null;
        Start(game => potions = Bag(game, 20001, 2));
        CItem potion = ItemProcessManager.instance.FindInventoryItem(potions.m_llItemUUID);
        Send.ReqUseItem(HostID.HostID_Server, RmiContext.ReliableSend, potions.m_llItemUUID);
        // The first use takes one of the two potions and starts the cooldown.
        RunUntil(() => potion.m_bEnableCoolTime);
        Assert.Equal(1, potion.itemCount);

        int answer = 1;
        // This handler replaces the client's own without calling it, so only the code is noted.
        m_net.GameCon.s2cStub.AckUseItem = (r, c, code, item) => { answer = code; return true; };
        Send.ReqUseItem(HostID.HostID_Server, RmiContext.ReliableSend, potions.m_llItemUUID);
        RunUntil(() => answer != 1);
        // A second use during the cooldown is refused.
        Assert.Equal((int)PK_RESULT.ITEM_NOT_SUPPLY, answer);
        RunUntil(() => !potion.m_bEnableCoolTime);
        // The refused use left the account's count at 1.
        Assert.Equal(1, m_me.Game.Client.m_vecBagItem[0].m_sItemCount);
    }

    [Fact]
    public void TheLoginBringsTheFreeSkillsAndAQuickSlotKeepsOneButNotAnUnlearnedOne()
    {
        // The skill table is loaded before the login, which brings the learned skills.
        Start(game => Character_SkillDataManager.instance.LoadTemplate(Path.Combine(DataDir, "local/Android/Design/Character_Skill.gd")));
        long charSN = RegistrationCharacterManager.instance.m_CurSelectCharData.CharSN;
        // Skill 111 needs no gold and is learned at login. Skill 101 costs 100 gold and is not.
        Assert.NotNull(SkillDataMgr.instance.FindLearnSkillByKeyID(charSN, 111));
        Assert.Null(SkillDataMgr.instance.FindLearnSkillByKeyID(charSN, 101));

        MessageGenerator.instance.ReqQuickSlot(new TQuickSlot { m_cType = (sbyte)SLOT_ITEM_TYPE.SLOT_TYPE_SKILL, m_cIndex = 1, m_llValue = 111 });
        RunUntil(() => QuickSlotMgr.instance.FindQuickSlotDataByIndex(charSN, 1) != null);
        int answer = 1;
        m_net.GameCon.s2cStub.AckQuickSlotUpdate = (r, c, code, slot) => { answer = code; return true; };
        MessageGenerator.instance.ReqQuickSlot(new TQuickSlot { m_cType = (sbyte)SLOT_ITEM_TYPE.SLOT_TYPE_SKILL, m_cIndex = 2, m_llValue = 101 });
        RunUntil(() => answer != 1);
        // A quick slot for an unlearned skill is refused, and only slot 1's skill 111 stays in the
        // account.
        Assert.Equal((int)PK_RESULT.QUICK_SLOT_ERROR_SKILL_NOT_FOUND, answer);
        Assert.Equal(111, Assert.Single(m_me.Game.Character.m_vecQuickSlot).m_llValue);
    }

    // ---------------- upgrade ----------------

    [Fact]
    public void UpgradingFeedsTheMaterialsExperienceAndTakesTheirGoldButNotWhenGoldIsShort()
    {
        TItem sword = null, stone1 = null, stone2 = null;
        Start(game => { sword = Bag(game, 10213, 1); stone1 = Bag(game, 30001, 1); stone2 = Bag(game, 30001, 1); game.Client.m_ClientData.m_nGold = 150; });
        List<object> reply = null;
        m_net.GameCon.s2cStub.AckUpgradeItem = (r, c, code, item, deleted, gold, type) => { reply = new List<object> { code, item.m_cUpgradeLevel, deleted.Count, gold, type }; return true; };
        MessageGenerator.instance.ReqUpgradeItem(sword.m_llItemUUID, new List<long> { stone1.m_llItemUUID, stone2.m_llItemUUID });
        RunUntil(() => reply != null);
        // At 150 gold the upgrade is refused, with every other field of the reply zeroed.
        Assert.Equal(new List<object> { (int)PK_RESULT.ITEM_UPGRADE_ERROR_NOT_ENOUGH_GOLD, (sbyte)0, 0, 0, (sbyte)0 }, reply);

        m_me.Game.Client.m_ClientData.m_nGold = 250;
        reply = null;
        MessageGenerator.instance.ReqUpgradeItem(sword.m_llItemUUID, new List<long> { stone1.m_llItemUUID, stone2.m_llItemUUID });
        RunUntil(() => reply != null);
        // At 250 gold: level 1, two materials deleted, 200 gold in the reply (the level-0 cost of
        // 100 times the two materials), and type 2.
        Assert.Equal(new List<object> { 0, (sbyte)1, 2, 200, (sbyte)2 }, reply);
        // 250 − 200 leaves 50 gold. Two materials of 60 experience give 120, which is past level
        // 1's 100 but short of level 2's 200. Only the sword remains in the bag.
        Assert.Equal(new object[] { 50, 120, 1 }, new object[] { m_me.Game.Client.m_ClientData.m_nGold, sword.m_nItemExp, m_me.Game.Client.m_vecBagItem.Count });
    }

    // ---------------- store and gacha ----------------

    [Fact]
    public void BuyingPotionsTakesStoreBasePriceAndPutsThemInTheBagButNotWithGoldShort()
    {
        Start(game => game.Client.m_ClientData.m_nGold = 60);
        // ReqBuyItem shows its waiting message and overlay, so both must exist first.
        Waiting();
        MessageGenerator.instance.ReqBuyItem(101, (sbyte)ITEM_BUY_TYPE.GOLD);
        RunUntil(() => ItemProcessManager.instance.InventoryItemContainer.Count == 1);
        // Slot 101's stack of two potions, paid with 50 of the 60 gold, leaving 10.
        Assert.Equal(new[] { 20001, 2 }, new[] { ItemProcessManager.instance.InventoryItemContainer[0].itemTemplateID, ItemProcessManager.instance.InventoryItemContainer[0].itemCount });
        Assert.Equal(10, m_me.Game.Client.m_ClientData.m_nGold);

        int answer = 1;
        m_net.GameCon.s2cStub.AckBuyItem = (r, c, code, item, type, money) => { answer = code; return true; };
        MessageGenerator.instance.ReqBuyItem(101, (sbyte)ITEM_BUY_TYPE.GOLD);
        RunUntil(() => answer != 1);
        // The next purchase needs 50 gold with only 10 left, so it is refused and the bag keeps
        // its two potions.
        Assert.Equal((int)PK_RESULT.BUY_ERROR_NOT_ENOUGH_GOLD, answer);
        Assert.Equal(2, Assert.Single(m_me.Game.Client.m_vecBagItem).m_sItemCount);
    }

    [Fact]
    public void AGachaSlotDrawsFromItsRewardGroupIntoTheBag()
    {
        Start(game => game.Client.m_ClientData.m_nGem = 30);
        Waiting();
        List<TItem> drawn = null;
        m_net.GameCon.s2cStub.NtcGacha = (r, c, gachaTID, items) => { drawn = items; return true; };
        MessageGenerator.instance.ReqBuyItem(1011, (sbyte)ITEM_BUY_TYPE.GEM);
        RunUntil(() => ItemProcessManager.instance.InventoryItemContainer.Count == 1);
        // The draw's reward group gives 10213, and the 30 gems of the slot price are all spent.
        Assert.Equal(10213, Assert.Single(drawn).m_nItemTemplateID);
        Assert.Equal(10213, ItemProcessManager.instance.InventoryItemContainer[0].itemTemplateID);
        Assert.Equal(0, m_me.Game.Client.m_ClientData.m_nGem);
    }

    [Fact]
    public void ACashItemIsNotGrantedWithoutABillingAnswer()
    {
        Start();
        int answer = 1;
        m_net.GameCon.s2cStub.AckBuyCashItem = (r, c, code, type, items) => { answer = code; return true; };
        // A purchase with empty receipt fields fails its check, and no gems are granted.
        MessageGenerator.instance.ReqBuyCashItem(701, "", "", "");
        RunUntil(() => answer != 1);
        Assert.Equal((int)PK_RESULT.CASH_ERROR_CRYPT_CHECK, answer);
        Assert.Equal(0, m_me.Game.Client.m_ClientData.m_nGem);
    }

    /// <summary>What MessageGenerator.ReqBuyItem shows while the store waits: the message and the waiting overlay.</summary>
    void Waiting()
    {
        // Message.gd holds the "Buying..." row written by Start.
        MessageStringManager.instance.LoadTemplate(Path.Combine(DataDir, "local/Android/Design/Message.gd"));
        ReConnect wait = new GameObject("ReConnect").AddComponent<ReConnect>();
        wait.pUILabel = Child(wait.gameObject, "Label").AddComponent<UILabel>();
    }

    // ---------------- chat ----------------

    [Fact]
    public void AChannelLineReachesTheOtherUserOnTheChannelAndACheatIsUnknown()
    {
        Start();
        Friend();
        List<string> heard = new List<string>();
        m_peer.From.AckChat = (r, c, code, sender, text, type) => { heard.Add(sender + ": " + text); return true; };
        string mine = null;
        m_net.GameCon.s2cStub.AckChat = (r, c, code, sender, text, type) => { mine = sender + ": " + text; return true; };
        // A channel line goes to both users while they share a channel.
        MessageGenerator.instance.ReqChat("hello", (int)CHAT_TYPE.CHANNEL);
        RunUntil(() => heard.Count == 1 && mine != null);
        Assert.Equal("Hero: hello", heard[0]);

        int channel = 0;
        m_net.GameCon.s2cStub.AckChannelNum = (r, c, code, number) => { channel = number; return true; };
        // Once Hero moves to channel 2, its next line reaches only Hero, so heard keeps one entry.
        MessageGenerator.instance.ReqChangeChannelNum(2);
        RunUntil(() => channel == 2);
        MessageGenerator.instance.ReqChat("alone", (int)CHAT_TYPE.CHANNEL);
        RunUntil(() => mine == "Hero: alone");
        MessageGenerator.instance.ReqCheat("..gm gold 100");
        // The cheat comes back as a line from "Server" naming it unknown.
        RunUntil(() => mine == "Server: ..gm gold 100 : unknown command");
        Assert.Single(heard);
    }

    // ---------------- friends, hearts, notes ----------------

    [Fact]
    public void AFriendRequestReachesTheOtherUserAndItsAcceptanceMakesBothFriends()
    {
        Start();
        Account friend = Friend();
        TBuddy asked = null;
        m_peer.From.NtcRequestBuddy = (r, c, buddy) => { asked = buddy; return true; };
        MessageGenerator.instance.ReqRequestBuddy("Friend");
        RunUntil(() => asked != null);
        // The request reaches Friend with Hero's name and the requested status.
        Assert.Equal(new object[] { "Hero", (sbyte)SOCIAL_TYPE.SOCIAL_TYPE_REQUESTED }, new object[] { asked.m_strNickname, asked.m_cStatus });

        List<TBuddy> informed = null;
        m_peer.From.AckBuddyInformList = (r, c, code, list) => { informed = list; return true; };
        m_peer.To.ReqBuddyInformList(HostID.HostID_Server, RmiContext.ReliableSend);
        RunUntil(() => informed != null);
        Assert.Equal("Hero", Assert.Single(informed).m_strNickname);
        m_peer.To.ReqAcceptBuddy(HostID.HostID_Server, RmiContext.ReliableSend, "Hero");
        // Friend's acceptance reaches Hero's client as a confirmed friend.
        RunUntil(() => AndroidManager.instance.m_AppFriendContainer.ContainsKey("Friend"));
        Assert.Equal((sbyte)SOCIAL_TYPE.SOCIAL_TYPE_CONFIRMED, AndroidManager.instance.m_AppFriendContainer["Friend"].m_cStatus);

        int answer = 1;
        m_net.GameCon.s2cStub.AckRequestBuddy = (r, c, code, buddy) => { answer = code; return true; };
        MessageGenerator.instance.ReqRequestBuddy("Nobody");
        RunUntil(() => answer != 1);
        Assert.Equal((int)PK_RESULT.BUDDY_ERROR_NO_USER, answer);
    }

    [Fact]
    public void AHeartGoesToTheOtherUsersPostOnceAnHourAndTakingItAddsAHeart()
    {
        Start();
        Friend();
        int remain = -1;
        // A success records the seconds until the next heart. A failure is recorded as the
        // negative of its code, so the two can't be mixed up.
        m_net.GameCon.s2cStub.AckSendHeart = (r, c, code, nick, time) => { remain = code == 0 ? time : -code; return true; };
        MessageGenerator.instance.ReqSendHeart("Friend", PRESENT_TYPE.HEART);
        RunUntil(() => remain != -1);
        // The next heart to the same user is an hour away.
        Assert.Equal(3600, remain);
        remain = -1;
        MessageGenerator.instance.ReqSendHeart("Friend", PRESENT_TYPE.HEART);
        RunUntil(() => remain != -1);
        Assert.Equal(-(int)PK_RESULT.HEART_ERROR_CANNOT_SEND_BY_TIME, remain);

        List<THeartPostInfo> post = null;
        m_peer.From.AckHeartPostInfo = (r, c, code, list) => { post = list; return true; };
        m_peer.To.ReqHeartPostInfo(HostID.HostID_Server, RmiContext.ReliableSend);
        RunUntil(() => post != null);
        Assert.Equal("Hero", Assert.Single(post).m_strSendNick);
        int hearts = -1;
        m_peer.From.NtcStartHeart = (r, c, time, heart) => { hearts = heart; return true; };
        // Taking the post's heart raises Friend's hearts to 1, and the count is stored in the
        // account.
        m_peer.To.ReqGetHeartToPost(HostID.HostID_Server, RmiContext.ReliableSend, post[0].m_llHeartUUID, post[0].m_cHeartType);
        RunUntil(() => hearts == 1);
        Assert.Equal(1, m_accounts.Find("friend").Game.Client.m_ClientData.m_sHeart);
    }

    [Fact]
    public void ANoteReachesTheOtherUsersListAndIsDeletedFromIt()
    {
        Start();
        Friend();
        bool told = false;
        // Notification type 1 is the one this test waits for.
        m_peer.From.NtcCheckNewNote = (r, c, type, item) => told = type == 1;
        MessageGenerator.instance.ReqSendNewNote("Friend", "see you");
        RunUntil(() => told);

        List<TNote> notes = null;
        m_peer.From.AckNoteList = (r, c, code, page, list) => { notes = list; return true; };
        m_peer.To.ReqNoteList(HostID.HostID_Server, RmiContext.ReliableSend, 0);
        RunUntil(() => notes != null);
        TNote note = Assert.Single(notes);
        // The listed note carries Hero's name and text, with its read state true.
        Assert.Equal(new object[] { "Hero", "see you", true }, new object[] { note.m_strSendUserNick, note.m_strSendMessage, note.m_bReadState });
        long deleted = 0;
        // A successful delete reports the note's index. A failure is recorded as −1.
        m_peer.From.AckDeleteNote = (r, c, code, index) => { deleted = code == 0 ? index : -1; return true; };
        m_peer.To.ReqDeleteNote(HostID.HostID_Server, RmiContext.ReliableSend, note.m_llNoteIndex);
        RunUntil(() => deleted != 0);
        Assert.Equal(note.m_llNoteIndex, deleted);

        int answer = 1;
        m_net.GameCon.s2cStub.AckSendNewNote = (r, c, code, nick) => { answer = code; return true; };
        MessageGenerator.instance.ReqSendNewNote("Nobody", "hi");
        RunUntil(() => answer != 1);
        Assert.Equal((int)PK_RESULT.NOTE_ERROR_INVALID_USER, answer);
    }

    // ---------------- quests, attendance, ranking ----------------

    [Fact]
    public void AQuestListShowsTheTabsQuestsAndCompletingOneGivesItsRewardAndOpensTheNext()
    {
        Start();
        Friend();
        Quest_BaseDataManager.instance.LoadTemplate(Path.Combine(DataDir, "local/Android/Design/Quest_Base.gd"));
        // The client's quest list is cleared, so only the server's answer fills tab 6.
        Quest_BaseDataManager.instance.Clear_MyfQuestList();
        MessageGenerator.instance.ReqQuestList(6);
        RunUntil(() => Quest_BaseDataManager.instance.Get_MyQuestTypeList(6).Count == 1);
        Assert.Equal(0, Quest_BaseDataManager.instance.Get_TQuest(1).m_sTaskCount);

        // A heart to Friend meets quest 1's single send-heart task. Its reward 20001 goes to the
        // bag, and quest 2 shows as new.
        MessageGenerator.instance.ReqSendHeart("Friend", PRESENT_TYPE.HEART);
        RunUntil(() => Quest_BaseDataManager.instance.Get_QuestNew().Count == 1);
        Assert.Equal(2, Quest_BaseDataManager.instance.Get_QuestNew()[0].m_nQuestTID);
        Assert.True(m_me.Game.Client.m_vecBagItem.Exists(i => i.m_nItemTemplateID == 20001));
    }

    [Fact]
    public void TheDaysAttendanceRewardComesOnceADay()
    {
        Start(game => game.Client.m_ClientData.m_cAttendanceDays = 1);
        // One day on record makes this login the day's first, and the client counts 2 days.
        Assert.True(DataMgr.instance.m_MyInfo.GetFirstAttendance());
        Assert.Equal(2, DataMgr.instance.m_MyInfo.GetAttendanceDays());
        MessageGenerator.instance.ReqAttendanceReward();
        RunUntil(() => ItemProcessManager.instance.InventoryItemContainer.Count == 1);
        // After the reward, the inventory holds one item with a count of 3, the count of the
        // reward's second key.
        Assert.Equal(3, ItemProcessManager.instance.InventoryItemContainer[0].itemCount);

        int answer = 1;
        m_net.GameCon.s2cStub.AckAttendanceReward = (r, c, code) => { answer = code; return true; };
        MessageGenerator.instance.ReqAttendanceReward();
        RunUntil(() => answer != 1);
        // A second claim on the same day is refused.
        Assert.Equal((int)PK_RESULT.ATTEND_NOT_FIRST_CONNECT, answer);
    }

    [Fact]
    public void TheRankingGivesTheTimeToTheWeeksResetAndTheFriendsScoresOfLastWeek()
    {
        Start();
        Account friend = Friend();
        int remain = -1;
        m_net.GameCon.s2cStub.AckRemainTimeInitWeekScore = (r, c, seconds) => { remain = seconds; return true; };
        // The server counts from its own clock reading, between the request and its answer.
        DateTime asked = DateTime.Now;
        MessageGenerator.instance.ReqRemainTimeInitWeekScore();
        RunUntil(() => remain != -1);
        // The next Monday at midnight. On a Monday, (1 + 6) % 7 = 0 gives the Monday a week on; on
        // a Sunday, (0 + 6) % 7 = 6 gives the next day.
        DateTime monday = DateTime.Now.Date.AddDays(7 - ((int)DateTime.Now.DayOfWeek + 6) % 7);
        // The answer must fall between the seconds left at the answer, less 5 for rounding, and
        // those left at the request.
        Assert.InRange(remain, (int)(monday - DateTime.Now).TotalSeconds - 5, (int)(monday - asked).TotalSeconds);

        // The friend is added to the client's friend list, which the ranking list is built from.
        AndroidManager.instance.m_AppFriendContainer.Add("Friend", new KakaoUser { m_strUserID = "friend", m_strNickname = "Friend" });
        MessageGenerator.instance.ReqPrevWeekScore();
        RunUntil(() => AndroidManager.instance.GetPreMeAndFriendRankSortList() != null && AndroidManager.instance.GetPreMeAndFriendRankSortList().Count == 1);
        // Only Friend is listed, with 0 points for last week.
        Assert.Equal(new object[] { "Friend", 0 }, new object[] { AndroidManager.instance.GetPreMeAndFriendRankSortList()[0].m_strNickname, AndroidManager.instance.GetPreMeAndFriendRankSortList()[0].m_nPoint });
    }

    // ---------------- options, tutorial ----------------

    [Fact]
    public void ThePresentBlockIsKeptAndAnUnknownCouponIsRefused()
    {
        Start();
        MessageGenerator.instance.ReqUpdatePresentBlock(true);
        RunUntil(() => DataMgr.instance.m_MyInfo.GetIsPresentBolck());
        Assert.True(m_me.Game.Client.m_ClientData.m_bPresentBlock);

        int answer = 1;
        m_net.GameCon.s2cStub.AckUseCoupon = (r, c, code, tid, count) => { answer = code; return true; };
        MessageGenerator.instance.ReqUseCoupon("ABCD-1234");
        RunUntil(() => answer != 1);
        // An unknown coupon number is refused with the invalid-coupon code.
        Assert.Equal((int)PK_RESULT.HTTP_ERROR_1005_INVALID_COUPON_SN, answer);
    }

    [Fact]
    public void ATutorialsEndIsStoredInTheClientDataOnce()
    {
        Start();
        MessageGenerator.instance.ReqTutorialEnd((int)TUTORIAL_TYPE.STORE);
        RunUntil(() => DataMgr.instance.m_GameTutorialStartInfo.bStoreTutorial);
        // The store tutorial is stored as 1, and a second end is refused as already done.
        Assert.Equal(1, m_me.Game.Client.m_ClientData.m_cTutorialStore);

        int answer = 1;
        m_net.GameCon.s2cStub.AckTutorialEnd = (r, c, code, tid) => { answer = code; return true; };
        MessageGenerator.instance.ReqTutorialEnd((int)TUTORIAL_TYPE.STORE);
        RunUntil(() => answer != 1);
        Assert.Equal((int)PK_RESULT.TUTORIAL_ERROR_ALEADY_SUCCESS, answer);
    }

    [Fact]
    public void LeavingTheGameDeletesTheAccountsGameData()
    {
        Start();
        bool left = false;
        m_net.GameCon.s2cStub.AckKAKAO_Delete = (r, c, code) => left = code == 0;
        Send.ReqKAKAO_Delete(HostID.HostID_Server, RmiContext.ReliableSend);
        RunUntil(() => left);
        // Leaving removes the account's game data.
        Assert.Null(m_me.Game);
    }

    /// <summary>A .gd table of the data folder, written with the rows' own SaveData (Reward_Base in its groups).</summary>
    void Table(string name, params object[] rows)
    {
        string design = Path.Combine(DataDir, "local/Android/Design");
        Directory.CreateDirectory(design);
        using (BinaryWriter writer = new BinaryWriter(File.Create(Path.Combine(design, name + ".gd"))))
        {
            // A leading int, then the row count, then each row.
            writer.Write(100000);
            writer.Write(rows.Length);
            foreach (object row in rows)
            {
                // Each Reward_Base row is written after a 1, as a group of one.
                if (name == "Reward_Base")
                    writer.Write(1);
                // BinaryWriter.Write throws on a null string, so null string fields are set to ""
                // before SaveData writes them.
                foreach (FieldInfo field in row.GetType().GetFields())
                    if (field.FieldType == typeof(string) && field.GetValue(row) == null)
                        field.SetValue(row, "");
                // SaveData is found by reflection, since the rows are of many table types.
                row.GetType().GetMethod("SaveData").Invoke(row, new object[] { writer });
            }
        }
    }
}
