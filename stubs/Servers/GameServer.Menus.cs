// Stand-in of the game's game server (not rebuilt): the answers to the lobby menus' requests, kept per
// account in memory while the servers run, so that a menu opened again shows what changed. This part
// holds the menus' own account state, the registration of their handlers, the replies that the
// project's src/Game2Client/Proxy*.cs has no method for (written as src/Game2Client/Stub.Receive.cs
// reads them), and what the menus share: currency, items given to the bag, the login and the town
// entry. The menus themselves are in GameServer.Menus.Items.cs (inventory, upgrade, store, gacha,
// skills), GameServer.Menus.Social.cs (chat, friends, hearts, notes) and GameServer.Menus.Progress.cs
// (quests, attendance, ranking, options, tutorial and the rest).
using System;
using System.Collections.Generic;
using Nettention.Proud;

partial class GameServer
{
    /// <summary>What the menus keep of an account beyond its client data and characters.</summary>
    class MenuState
    {
        public DateTime LastLogin;
        public DateTime Week;
        public int PrevWeekScore;
        public int Channel = 1;
        public readonly HashSet<Account> Friends = new HashSet<Account>();
        /// <summary>The accounts that asked this one to be their friend, not yet answered.</summary>
        public readonly HashSet<Account> Requests = new HashSet<Account>();
        /// <summary>The app friends' user ids the client last sent (ReqFriendsInfoKaTok).</summary>
        public readonly HashSet<string> AppFriends = new HashSet<string>();
        public readonly Dictionary<Account, DateTime> HeartSent = new Dictionary<Account, DateTime>();
        public readonly Dictionary<string, DateTime> Invited = new Dictionary<string, DateTime>();
        public readonly List<THeartPostInfo> Post = new List<THeartPostInfo>();
        public readonly List<DateTime> PostTimes = new List<DateTime>();
        public readonly List<TNote> Notes = new List<TNote>();
        public readonly Dictionary<int, TQuest> Quests = new Dictionary<int, TQuest>();
        public readonly HashSet<int> QuestsDone = new HashSet<int>();
        public readonly Dictionary<sbyte, DateTime> CoolTimes = new Dictionary<sbyte, DateTime>();
    }

    readonly Dictionary<Account, MenuState> m_menus = new Dictionary<Account, MenuState>();
    readonly MenuReplies m_replies = new MenuReplies();
    readonly Random m_random = new Random();
    long m_lastMenuUID;

    /// <summary>The menus' handlers on the stub and the tables they read, once, at construction.</summary>
    void RegisterMenus()
    {
        m_net.AttachProxy(m_replies);
        m_data.Manager<Store_BaseDataManager>().LoadTemplate(m_data.Design + "Store_Base.gd");
        m_data.Manager<Reward_BaseDataManager>().LoadTemplate(m_data.Design + "Reward_Base.gd");
        m_data.Manager<Reward_ItemDataManager>().LoadTemplate(m_data.Design + "Reward_Item.gd");
        m_data.Manager<Item_UpgradeCostDataMgr>().LoadTemplate(m_data.Design + "Item_UpgradeCost.gd");
        m_data.Manager<Item_NeedUpgradeExpDataMgr>().LoadTemplate(m_data.Design + "Item_NeedUpgradeExp.gd");
        m_data.Manager<Character_AttendBaseManager>().LoadTemplate(m_data.Design + "Char_AttendBase.gd");
        m_data.Manager<Character_SkillLearnDataManager>().LoadTemplate(m_data.Design + "Character_SkillLearn.gd");
        LoadQuests(m_data.Design + "Quest_Base.gd");
        RegisterItems();
        RegisterSocial();
        RegisterProgress();
    }

    /// <summary>At each login, before the client data goes out: the skills, the day's attendance and invitations, the week, the quests.</summary>
    void MenusLogin(Account account)
    {
        MenuState state = Menus(account);
        TClientData client = account.Game.Client.m_ClientData;
        foreach (TCharacterTotalInfo character in account.Game.Client.m_vecCharacter)
            LearnSkills(character);
        DateTime now = DateTime.Now;
        if (state.LastLogin.Date != now.Date)
        {
            client.m_bFirstAttendance = true;
            client.m_cAttendanceDays = (sbyte)(client.m_cAttendanceDays % 7 + 1);
            client.m_cRemainInviteNumToday = 0;
        }
        state.LastLogin = now;
        RollWeek(account);
        state.AppFriends.Clear();
        if (state.Quests.Count == 0 && state.QuestsDone.Count == 0)
            foreach (Quest_BaseData quest in FirstQuests())
                state.Quests[quest.int_QuestTID] = new TQuest { m_nQuestTID = quest.int_QuestTID, m_cQuestState = (sbyte)QUEST_STATE.RUN };
    }

    /// <summary>Each frame: the item cool times that have run out end.</summary>
    void MenusFrameMove()
    {
        DateTime now = DateTime.UtcNow;
        foreach (Player player in m_players.Values)
        {
            MenuState state;
            if (!m_menus.TryGetValue(player.Account, out state))
                continue;
            foreach (KeyValuePair<sbyte, DateTime> cool in new List<KeyValuePair<sbyte, DateTime>>(state.CoolTimes))
                if (cool.Value <= now)
                {
                    state.CoolTimes.Remove(cool.Key);
                    m_proxy.NtcEndItemCoolTime(player.Host, RmiContext.ReliableSend, cool.Key);
                }
        }
    }

    MenuState Menus(Account account)
    {
        MenuState state;
        if (!m_menus.TryGetValue(account, out state))
            m_menus.Add(account, state = new MenuState());
        return state;
    }

    /// <summary>The logged-in player whose account has a game state; null otherwise.</summary>
    Player Menu(HostID remote)
    {
        Player player = Find(remote);
        return player != null && player.Account.Game != null ? player : null;
    }

    Player Online(Account account)
    {
        foreach (Player player in m_players.Values)
            if (player.Account == account)
                return player;
        return null;
    }

    /// <summary>A player's account by nickname, when it has a game state.</summary>
    Account Gamer(string nickname)
    {
        Account account = m_accounts.FindByNickname(nickname ?? "");
        return account != null && account.Game != null && account.Nickname != "" ? account : null;
    }

    // ---------------- currency and items ----------------

    /// <summary>The account's balance of a currency (Item_Base sub type of the money type).</summary>
    static int Money(TClientData client, ITEM_SUB_TYPE_GOLD currency)
    {
        switch (currency)
        {
            case ITEM_SUB_TYPE_GOLD.GOLD: return client.m_nGold;
            case ITEM_SUB_TYPE_GOLD.GEM: return client.m_nGem;
            case ITEM_SUB_TYPE_GOLD.HEART: return client.m_sHeart;
            case ITEM_SUB_TYPE_GOLD.RAID_TICKET: return client.m_sRaidTicket;
            case ITEM_SUB_TYPE_GOLD.FRIEND_POINT: return client.m_sFriendPoint;
        }
        return 0;
    }

    /// <summary>Adds to (or, negative, takes from) a currency; the client hears of it when told.</summary>
    void AddMoney(Account account, ITEM_SUB_TYPE_GOLD currency, int amount, bool tell)
    {
        TClientData client = account.Game.Client.m_ClientData;
        long value = Math.Min((long)Money(client, currency) + amount, (long)GOLD_VALUE.MAX);
        UPDATE_PARAM_ID param = UPDATE_PARAM_ID.ID_GOLD;
        switch (currency)
        {
            case ITEM_SUB_TYPE_GOLD.GOLD: client.m_nGold = (int)value; break;
            case ITEM_SUB_TYPE_GOLD.GEM: client.m_nGem = (int)value; param = UPDATE_PARAM_ID.ID_GEM; break;
            case ITEM_SUB_TYPE_GOLD.HEART: client.m_sHeart = (short)value; param = UPDATE_PARAM_ID.ID_HEART; break;
            case ITEM_SUB_TYPE_GOLD.RAID_TICKET: client.m_sRaidTicket = (short)value; param = UPDATE_PARAM_ID.ID_RAID_TICKET; break;
            case ITEM_SUB_TYPE_GOLD.FRIEND_POINT: client.m_sFriendPoint = (short)value; param = UPDATE_PARAM_ID.ID_FRIENDPOINT; break;
            default: return;
        }
        Player player = tell ? Online(account) : null;
        if (player != null)
            m_proxy.NtcUpdateParamIntValue1(player.Host, RmiContext.ReliableSend, (short)param, (int)value);
    }

    /// <summary>
    /// Gives count of an item: money goes to its currency (the client is told), other items to the
    /// bag, filling stacks of the same item up to Item_Base's MaxStack first. Returns the bag items
    /// made or changed, for the client's reply.
    /// </summary>
    List<TItem> Give(Account account, ItemTemplateData template, int count)
    {
        List<TItem> changed = new List<TItem>();
        if (template.int_ItemType == ITEM_TYPE.ITEM_TYPE_GOLD)
        {
            AddMoney(account, (ITEM_SUB_TYPE_GOLD)template.int_ItemSubType, count, true);
            return changed;
        }
        int stack = Math.Max(template.int_MaxStack, 1);
        foreach (TItem item in account.Game.Client.m_vecBagItem)
            if (count > 0 && item.m_nItemTemplateID == template.int_ItemTID && item.m_sItemCount < stack)
            {
                int added = Math.Min(count, stack - item.m_sItemCount);
                item.m_sItemCount += (short)added;
                count -= added;
                changed.Add(item);
            }
        while (count > 0)
        {
            TItem item = account.Game.NewItem(template, (short)template.int_EquipSlotID);
            item.m_sItemCount = (short)Math.Min(count, stack);
            count -= item.m_sItemCount;
            account.Game.Client.m_vecBagItem.Add(item);
            changed.Add(item);
        }
        return changed;
    }

    /// <summary>
    /// Items that reach the bag go to the client with the reply whose handler puts bought items in
    /// the bag (MessageGenerator.AckBuyCashItem: new ones added, stacks updated, the bag redrawn).
    /// </summary>
    void ToBag(Player player, List<TItem> items, ITEM_BUY_TYPE buyType)
    {
        if (player != null && items.Count > 0)
            m_proxy.AckBuyCashItem(player.Host, RmiContext.ReliableSend, 0, (sbyte)buyType, items);
    }

    static TItem BagItem(GameAccount game, long uuid)
    {
        foreach (TItem item in game.Client.m_vecBagItem)
            if (item.m_llItemUUID == uuid)
                return item;
        return null;
    }

    long NewMenuUID()
    {
        return ++m_lastMenuUID;
    }
}

/// <summary>
/// The game server's replies that src/Game2Client/Proxy*.cs does not write, each written in the order
/// and with the marshaler src/Game2Client/Stub.Receive.cs reads it.
/// </summary>
class MenuReplies : RmiProxy
{
    public override RmiID[] GetRmiIDList { get { return Game2Client.Common.RmiIDList; } }
    public override int GetRmiIDListCount { get { return Game2Client.Common.RmiIDListCount; } }

    bool Send(HostID remote, RmiID id, string name, Action<Message> write)
    {
        Message msg = new Message();
        msg.Write(id);
        write(msg);
        return RmiSend(new[] { remote }, RmiContext.ReliableSend, msg, name, id);
    }

    public bool AckSellItem(HostID remote, int code, long uuid, int count, int resultMoney)
    {
        return Send(remote, Game2Client.Common.AckSellItem, "AckSellItem", m => { Marshaler.Write(m, code); Marshaler.Write(m, uuid); Marshaler.Write(m, count); Marshaler.Write(m, resultMoney); });
    }

    public bool AckBuyItem(HostID remote, int code, TItem item, sbyte buyType, int resultMoney)
    {
        return Send(remote, Game2Client.Common.AckBuyItem, "AckBuyItem", m => { Marshaler.Write(m, code); WelreTec.Marshaler.Write(m, item); Marshaler.Write(m, buyType); Marshaler.Write(m, resultMoney); });
    }

    public bool AckUpdateMessageBlock(HostID remote, int code, string userID, int platformCode, string nickname, bool block)
    {
        return Send(remote, Game2Client.Common.AckUpdateMessageBlock, "AckUpdateMessageBlock", m => { Marshaler.Write(m, code); Marshaler.Write(m, userID); Marshaler.Write(m, platformCode); Marshaler.Write(m, nickname); Marshaler.Write(m, block); });
    }

    public bool AckSendHeart(HostID remote, int code, string receiver, int remainTime)
    {
        return Send(remote, Game2Client.Common.AckSendHeart, "AckSendHeart", m => { Marshaler.Write(m, code); Marshaler.Write(m, receiver); Marshaler.Write(m, remainTime); });
    }

    public bool AckHeartPostInfo(HostID remote, int code, List<THeartPostInfo> post)
    {
        return Send(remote, Game2Client.Common.AckHeartPostInfo, "AckHeartPostInfo", m => { Marshaler.Write(m, code); WelreTec.Marshaler.Write(m, post); });
    }

    public bool AckGetHeartToPost(HostID remote, int code, long heartUUID)
    {
        return Send(remote, Game2Client.Common.AckGetHeartToPost, "AckGetHeartToPost", m => { Marshaler.Write(m, code); Marshaler.Write(m, heartUUID); });
    }

    public bool AckGetAllHeartToPost(HostID remote, int code)
    {
        return Send(remote, Game2Client.Common.AckGetAllHeartToPost, "AckGetAllHeartToPost", m => Marshaler.Write(m, code));
    }

    public bool AckInValidFriendInfo(HostID remote, int code, List<string> userIDs)
    {
        return Send(remote, Game2Client.Common.AckInValidFriendInfo, "AckInValidFriendInfo", m => { Marshaler.Write(m, code); WelreTec.Marshaler.Write(m, userIDs); });
    }

    public bool AckInviteFriend(HostID remote, int code, string userID, int inviteNum)
    {
        return Send(remote, Game2Client.Common.AckInviteFriend, "AckInviteFriend", m => { Marshaler.Write(m, code); Marshaler.Write(m, userID); Marshaler.Write(m, inviteNum); });
    }

    public bool AckAttendanceReward(HostID remote, int code)
    {
        return Send(remote, Game2Client.Common.AckAttendanceReward, "AckAttendanceReward", m => Marshaler.Write(m, code));
    }

    public bool AckRemainTimeInitWeekScore(HostID remote, int remainSeconds)
    {
        return Send(remote, Game2Client.Common.AckRemainTimeInitWeekScore, "AckRemainTimeInitWeekScore", m => Marshaler.Write(m, remainSeconds));
    }
}
