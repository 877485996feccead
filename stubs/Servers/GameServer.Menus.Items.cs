// Stand-in of the game's game server: the inventory, item upgrade, store, gacha and skill requests of
// the lobby menus, answered from the account's bag, equipment and currency and the template data
// (Item_Base, Item_UpgradeCost, Item_NeedUpgradeExp, Store_Base, Reward_Base, Reward_Item,
// Character_SkillLearn). Cash goods are granted only against a billing answer, and this machine has
// no billing service that could vouch for one.
using System;
using System.Collections.Generic;
using System.Reflection;
using Nettention.Proud;

partial class GameServer
{
    void RegisterItems()
    {
        m_stub.ReqEquipItem = ReqEquipItem;
        m_stub.ReqReleaseItem = ReqReleaseItem;
        m_stub.ReqSellItem = ReqSellItem;
        m_stub.ReqUseItem = ReqUseItem;
        m_stub.ReqQuickSlotUpdate = ReqQuickSlotUpdate;
        m_stub.ReqUpgradeItem = ReqUpgradeItem;
        m_stub.ReqBuyItem = ReqBuyItem;
        m_stub.ReqBuyCashItem = (remote, ctx, storeBaseTID, signature, signedData, receiver) =>
            m_proxy.AckBuyCashItem(remote, RmiContext.ReliableSend, (int)PK_RESULT.CASH_ERROR_CRYPT_CHECK, (sbyte)ITEM_BUY_TYPE.CASH, new List<TItem>());
        m_stub.ReqBuyIosCashItem = (remote, ctx, purchase) =>
            m_proxy.AckBuyCashItem(remote, RmiContext.ReliableSend, (int)PK_RESULT.CASH_ERROR_CRYPT_CHECK, (sbyte)ITEM_BUY_TYPE.CASH, new List<TItem>());
        m_stub.ReqGachaCoupon = ReqGachaCoupon;
        // No bypass payment, iOS coupon or iOS gem purchase is offered here.
        m_stub.ReqByPassPaymentButtonState = (remote, ctx) => m_proxy.AckByPassPaymentButtonState(remote, RmiContext.ReliableSend, 0, false);
        m_stub.ReqIOSCouponButtonState = (remote, ctx) => m_proxy.AckIOSCouponButtonState(remote, RmiContext.ReliableSend, 0, false);
        m_stub.ReqIOSPurchaseGemButtonState = (remote, ctx) => m_proxy.AckIOSPurchaseGemButtonState(remote, RmiContext.ReliableSend, 0, false);
    }

    // ---------------- equipment ----------------

    static TCharacterTotalInfo CharacterOf(GameAccount game, long charSN)
    {
        foreach (TCharacterTotalInfo character in game.Client.m_vecCharacter)
            if (character.m_nCharSN == charSN)
                return character;
        return null;
    }

    /// <summary>The character's starting parts (Character_EquipBase), which never go to the bag.</summary>
    static bool IsBasicItem(TCharacterTotalInfo character, int itemTID)
    {
        CharacterEquipTemplateData basic = CharacterEquipTemplateManager.instance.FindCharEquipTemplate(character.m_CharacterDataEx.m_ObjectData.m_nTemplateID);
        return basic != null && Array.IndexOf(new[] { basic.int_armsID, basic.int_ChestID, basic.int_FaceID, basic.int_footID,
            basic.int_HairItemID, basic.int_legsID, basic.int_shoulderID }, itemTID) >= 0;
    }

    /// <summary>
    /// The bag item goes on the character's part slot; what held that slot goes to the bag, except a
    /// starting part, which is dropped (as ItemProcessManager.MoveItem does).
    /// </summary>
    bool ReqEquipItem(HostID remote, RmiContext ctx, long charSN, long bagUUID)
    {
        Player player = Menu(remote);
        TCharacterTotalInfo character = player != null ? CharacterOf(player.Account.Game, charSN) : null;
        TItem item = player != null ? BagItem(player.Account.Game, bagUUID) : null;
        ItemTemplateData template = item != null ? ItemTemplateManager.instance.FindItemTemplate(item.m_nItemTemplateID) : null;
        int code = character == null || item == null ? (int)PK_RESULT.ITEM_NOT_FOUND
            : template == null ? (int)PK_RESULT.ITEM_TEMPLATE_NOT_FOUND
            : template.int_EquipSlotID <= 0 || (template.int_UseJobID != 0 && template.int_UseJobID != character.m_CharacterDataEx.m_CharacterData.m_cJobID) ? (int)PK_RESULT.ITEM_NOT_PUTONITEM
            : 0;
        if (code != 0)
            return m_proxy.AckEquipItem(remote, RmiContext.ReliableSend, code, charSN, bagUUID);
        TItem old = character.m_vecEquipItem.Find(e => e.m_sSlotIndex == template.int_EquipSlotID);
        if (old != null)
        {
            character.m_vecEquipItem.Remove(old);
            character.m_CharacterDataEx.m_CharacterData.m_vecAppearence.RemoveAll(a => a.m_nTemplateID == old.m_nItemTemplateID);
            if (!IsBasicItem(character, old.m_nItemTemplateID))
                player.Account.Game.Client.m_vecBagItem.Add(old);
        }
        player.Account.Game.Client.m_vecBagItem.Remove(item);
        item.m_sSlotIndex = (short)template.int_EquipSlotID;
        character.m_vecEquipItem.Add(item);
        character.m_CharacterDataEx.m_CharacterData.m_vecAppearence.Add(new TAppearenceData { m_nTemplateID = item.m_nItemTemplateID });
        LearnSkills(character);
        Console.WriteLine("[game] " + player.Nickname + " equips " + template.text_ItemName);
        m_proxy.AckEquipItem(remote, RmiContext.ReliableSend, 0, charSN, bagUUID);
        QuestEvent(player.Account, QUEST_TYPE.EQUIP_ITEM, item.m_nItemTemplateID, 1);
        return true;
    }

    /// <summary>The equipped item comes off into the bag (a starting part is dropped).</summary>
    bool ReqReleaseItem(HostID remote, RmiContext ctx, long uuid)
    {
        Player player = Menu(remote);
        TCharacterTotalInfo character = player != null ? player.Account.Game.Character : null;
        TItem item = character != null ? character.m_vecEquipItem.Find(e => e.m_llItemUUID == uuid) : null;
        if (item == null)
            return m_proxy.AckReleaseItem(remote, RmiContext.ReliableSend, (int)PK_RESULT.ITEM_NOT_FOUND, character != null ? character.m_nCharSN : 0, uuid);
        character.m_vecEquipItem.Remove(item);
        character.m_CharacterDataEx.m_CharacterData.m_vecAppearence.RemoveAll(a => a.m_nTemplateID == item.m_nItemTemplateID);
        if (!IsBasicItem(character, item.m_nItemTemplateID))
            player.Account.Game.Client.m_vecBagItem.Add(item);
        LearnSkills(character);
        ItemTemplateData template = ItemTemplateManager.instance.FindItemTemplate(item.m_nItemTemplateID);
        Console.WriteLine("[game] " + player.Nickname + " takes off " + (template != null ? template.text_ItemName : item.m_nItemTemplateID.ToString()));
        return m_proxy.AckReleaseItem(remote, RmiContext.ReliableSend, 0, character.m_nCharSN, uuid);
    }

    // ---------------- bag ----------------

    /// <summary>Sells count of a bag item for Item_Base's selling price; the bag item follows with its new count.</summary>
    bool ReqSellItem(HostID remote, RmiContext ctx, long uuid, int count)
    {
        Player player = Menu(remote);
        TItem item = player != null ? BagItem(player.Account.Game, uuid) : null;
        ItemTemplateData template = item != null ? ItemTemplateManager.instance.FindItemTemplate(item.m_nItemTemplateID) : null;
        int code = player == null ? (int)PK_RESULT.CLIENT_NOT_LOGINED
            : item == null ? (player.Account.Game.Character.m_vecEquipItem.Exists(e => e.m_llItemUUID == uuid) ? (int)PK_RESULT.ITEM_CANNOT_SELL_EQUIP_ITEM : (int)PK_RESULT.ITEM_NOT_FOUND)
            : template == null ? (int)PK_RESULT.ITEM_TEMPLATE_NOT_FOUND
            : template.int_SellingAble != 1 ? (int)PK_RESULT.INVALID_ITEM_TYPE
            : count < 1 || count > item.m_sItemCount ? (int)PK_RESULT.ITEM_COUNT_INVALID
            : 0;
        if (code != 0)
            return m_replies.AckSellItem(remote, code, uuid, count, player != null ? player.Account.Game.Client.m_ClientData.m_nGold : 0);
        item.m_sItemCount -= (short)count;
        if (item.m_sItemCount == 0)
            player.Account.Game.Client.m_vecBagItem.Remove(item);
        AddMoney(player.Account, ITEM_SUB_TYPE_GOLD.GOLD, template.int_SellingPrice * count, false);
        Console.WriteLine("[game] " + player.Nickname + " sells " + count + " " + template.text_ItemName + " for " + template.int_SellingPrice * count + " gold");
        m_replies.AckSellItem(remote, 0, uuid, count, player.Account.Game.Client.m_ClientData.m_nGold);
        m_proxy.AckUpdateItem(remote, RmiContext.ReliableSend, 0, item);
        QuestEvent(player.Account, QUEST_TYPE.SELL_ITEM, item.m_nItemTemplateID, count);
        return true;
    }

    /// <summary>Uses one of a consumable: one fewer, and its sub type cools down for Item_Base's UseCoolDown seconds.</summary>
    bool ReqUseItem(HostID remote, RmiContext ctx, long uuid)
    {
        Player player = Menu(remote);
        TItem item = player != null ? BagItem(player.Account.Game, uuid) : null;
        ItemTemplateData template = item != null ? ItemTemplateManager.instance.FindItemTemplate(item.m_nItemTemplateID) : null;
        MenuState state = player != null ? Menus(player.Account) : null;
        int code = item == null ? (int)PK_RESULT.ITEM_NOT_FOUND
            : template == null ? (int)PK_RESULT.ITEM_TEMPLATE_NOT_FOUND
            : template.int_ItemType != ITEM_TYPE.ITEM_TYPE_CONSUMPTION ? (int)PK_RESULT.INVALID_ITEM_TYPE
            : state.CoolTimes.ContainsKey((sbyte)template.int_ItemSubType) ? (int)PK_RESULT.ITEM_NOT_SUPPLY
            : 0;
        if (code != 0)
            return m_proxy.AckUseItem(remote, RmiContext.ReliableSend, code, item ?? new TItem { m_llItemUUID = uuid });
        item.m_sItemCount--;
        if (item.m_sItemCount == 0)
            player.Account.Game.Client.m_vecBagItem.Remove(item);
        Console.WriteLine("[game] " + player.Nickname + " uses " + template.text_ItemName + ", " + item.m_sItemCount + " left");
        m_proxy.AckUseItem(remote, RmiContext.ReliableSend, 0, item);
        if (template.int_UseCoolDown > 0)
        {
            state.CoolTimes[(sbyte)template.int_ItemSubType] = DateTime.UtcNow.AddSeconds(template.int_UseCoolDown);
            m_proxy.NtcStartItemCoolTime(remote, RmiContext.ReliableSend, (sbyte)template.int_ItemSubType, template.int_UseCoolDown);
        }
        QuestEvent(player.Account, QUEST_TYPE.USE_ITEM, item.m_nItemTemplateID, 1);
        return true;
    }

    /// <summary>
    /// Puts a skill (indexes 1-6) or a bag item (indexes 1-6 and 14-15) on a quick slot, as
    /// QuickSlotMgr.InsertQuickSlotData keeps them: the same value leaves its old slot, and value 0
    /// empties the slot.
    /// </summary>
    bool ReqQuickSlotUpdate(HostID remote, RmiContext ctx, TQuickSlot slot)
    {
        Player player = Menu(remote);
        if (player == null)
            return m_proxy.AckQuickSlotUpdate(remote, RmiContext.ReliableSend, (int)PK_RESULT.CLIENT_NOT_LOGINED, slot);
        TCharacterTotalInfo character = player.Account.Game.Character;
        bool skillIndex = slot.m_cIndex >= (int)QUICK_SLOT_INDEX.SKILL_INDEX_MIN && slot.m_cIndex <= (int)QUICK_SLOT_INDEX.SKILL_INDEX_MAX;
        bool itemIndex = skillIndex || (slot.m_cIndex >= (int)QUICK_SLOT_INDEX.ITEM_INDEX_MIN && slot.m_cIndex <= (int)QUICK_SLOT_INDEX.MAX);
        int code = slot.m_cType != (sbyte)SLOT_ITEM_TYPE.SLOT_TYPE_SKILL && slot.m_cType != (sbyte)SLOT_ITEM_TYPE.SLOT_TYPE_ITEM ? (int)PK_RESULT.QUICK_SLOT_ERROR_INVALID_TYPE
            : !(slot.m_cType == (sbyte)SLOT_ITEM_TYPE.SLOT_TYPE_SKILL ? skillIndex : itemIndex) ? (int)PK_RESULT.QUICK_SLOT_ERROR_INVALID_INDEX
            : slot.m_llValue == 0 ? 0
            : slot.m_cType == (sbyte)SLOT_ITEM_TYPE.SLOT_TYPE_SKILL && !character.m_vecAllSkill.Exists(s => s.m_nKeyID == slot.m_llValue) ? (int)PK_RESULT.QUICK_SLOT_ERROR_SKILL_NOT_FOUND
            : slot.m_cType == (sbyte)SLOT_ITEM_TYPE.SLOT_TYPE_ITEM && BagItem(player.Account.Game, slot.m_llValue) == null ? (int)PK_RESULT.QUICK_SLOT_ERROR_ITEM_NOT_FOUND
            : 0;
        if (code != 0)
            return m_proxy.AckQuickSlotUpdate(remote, RmiContext.ReliableSend, code, slot);
        character.m_vecQuickSlot.RemoveAll(s => s.m_cIndex == slot.m_cIndex || (s.m_cType == slot.m_cType && s.m_llValue == slot.m_llValue));
        if (slot.m_llValue != 0)
            character.m_vecQuickSlot.Add(slot);
        Console.WriteLine("[game] " + player.Nickname + "'s quick slot " + slot.m_cIndex + ": "
            + (slot.m_cType == (sbyte)SLOT_ITEM_TYPE.SLOT_TYPE_SKILL ? "skill " : "item ") + slot.m_llValue);
        return m_proxy.AckQuickSlotUpdate(remote, RmiContext.ReliableSend, 0, slot);
    }

    // ---------------- upgrade ----------------

    /// <summary>The gold a material costs (Item_UpgradeCost: its upgrade level's row, its grade's column), as GUIItemUpgrade shows it.</summary>
    static int UpgradePrice(TItem material)
    {
        Item_UpgradeCostData row = Item_UpgradeCostDataMgr.instance.FindItemTemplate(material.m_cUpgradeLevel);
        if (row == null || material.m_cItemGrade < 1 || material.m_cItemGrade > 6)
            return 0;
        return new[] { row.int_ItemGrade1Cost, row.int_ItemGrade2Cost, row.int_ItemGrade3Cost, row.int_ItemGrade4Cost,
            row.int_ItemGrade5Cost, row.int_ItemGrade6Cost }[material.m_cItemGrade - 1];
    }

    /// <summary>
    /// The materials feed the target: one of the same item and grade awakens it (type 3) while its
    /// awakenings last; otherwise their Item_Base UpgradeExp adds to its experience, whose level
    /// (Item_NeedUpgradeExp) rises up to the cap (type 2) or not (type 1). The materials are used up
    /// and their gold cost paid.
    /// </summary>
    bool ReqUpgradeItem(HostID remote, RmiContext ctx, long targetUUID, List<long> materialUUIDs)
    {
        Player player = Menu(remote);
        GameAccount game = player != null ? player.Account.Game : null;
        TItem target = game != null ? BagItem(game, targetUUID) ?? game.Character.m_vecEquipItem.Find(e => e.m_llItemUUID == targetUUID) : null;
        ItemTemplateData template = target != null ? ItemTemplateManager.instance.FindItemTemplate(target.m_nItemTemplateID) : null;
        List<TItem> materials = new List<TItem>();
        foreach (long uuid in materialUUIDs)
        {
            TItem material = game != null && uuid != targetUUID ? BagItem(game, uuid) : null;
            if (material != null && !materials.Contains(material))
                materials.Add(material);
        }
        int cost = 0;
        foreach (TItem material in materials)
            cost += UpgradePrice(material);
        int maxAwaken = template == null ? 0 : template.int_MaxAwakeningLv + (template.int_ItemGrade == 2 ? Math.Max(target.m_cItemGrade - 2, 0) : 0);
        int maxLevel = template == null ? 0 : target.m_cAwakenCount * 5 + template.int_MaxUpgradeLv + (template.int_ItemGrade == 2 ? Math.Max(target.m_cItemGrade - 2, 0) * 5 : 0);
        bool awaken = target != null && target.m_cAwakenCount < maxAwaken
            && materials.Exists(m => m.m_nItemTemplateID == target.m_nItemTemplateID && m.m_cItemGrade == target.m_cItemGrade);
        int code = target == null || materials.Count == 0 || materials.Count != materialUUIDs.Count ? (int)PK_RESULT.ITEM_NOT_FOUND
            : template == null ? (int)PK_RESULT.ITEM_TEMPLATE_NOT_FOUND
            : !awaken && target.m_cUpgradeLevel >= maxLevel ? (int)PK_RESULT.ITEM_UPGRADE_ERROR_LEVEL_MAX
            : cost > game.Client.m_ClientData.m_nGold ? (int)PK_RESULT.ITEM_UPGRADE_ERROR_NOT_ENOUGH_GOLD
            : 0;
        if (code != 0)
            return m_proxy.AckUpgradeItem(remote, RmiContext.ReliableSend, code, target ?? new TItem(), new List<long>(), 0, 0);
        sbyte type = 3;
        if (awaken)
            target.m_cAwakenCount++;
        else
        {
            foreach (TItem material in materials)
            {
                ItemTemplateData used = ItemTemplateManager.instance.FindItemTemplate(material.m_nItemTemplateID);
                target.m_nItemExp += used != null ? Math.Max(used.int_UpgradeExp, 0) * material.m_sItemCount : 0;
            }
            int level = Math.Min(Item_NeedUpgradeExpDataMgr.instance.FindGradeLevelByEXP(target.m_cItemGrade, target.m_nItemExp), maxLevel);
            type = (sbyte)(level > target.m_cUpgradeLevel ? 2 : 1);
            target.m_cUpgradeLevel = (sbyte)Math.Max(level, target.m_cUpgradeLevel);
        }
        List<long> used_up = new List<long>();
        foreach (TItem material in materials)
        {
            game.Client.m_vecBagItem.Remove(material);
            used_up.Add(material.m_llItemUUID);
        }
        game.Client.m_ClientData.m_nGold -= cost;
        Console.WriteLine("[game] " + player.Nickname + " upgrades " + template.text_ItemName + " to level " + target.m_cUpgradeLevel + " (awakened " + target.m_cAwakenCount + ") for " + cost + " gold");
        m_proxy.AckUpgradeItem(remote, RmiContext.ReliableSend, 0, target, used_up, cost, type);
        QuestEvent(player.Account, awaken ? QUEST_TYPE.AWAKEN_ITEM : QUEST_TYPE.UPGRADE_ITEM, target.m_nItemTemplateID, 1);
        return true;
    }

    // ---------------- store and gacha ----------------

    /// <summary>
    /// Buys a Store_Base good at its price in the currency the client names: money goes to its
    /// currency, a gacha good (one with a reward group) is drawn, other goods go to the bag.
    /// </summary>
    bool ReqBuyItem(HostID remote, RmiContext ctx, int storeBaseTID, sbyte buyType)
    {
        Player player = Menu(remote);
        Store_BaseData good = Store_BaseDataManager.instance.GetTemplateData(storeBaseTID);
        ItemTemplateData template = good != null ? ItemTemplateManager.instance.FindItemTemplate(good.int_ItemTId) : null;
        ITEM_SUB_TYPE_GOLD currency = buyType == (sbyte)ITEM_BUY_TYPE.GOLD ? ITEM_SUB_TYPE_GOLD.GOLD
            : buyType == (sbyte)ITEM_BUY_TYPE.GEM ? ITEM_SUB_TYPE_GOLD.GEM : ITEM_SUB_TYPE_GOLD.FRIEND_POINT;
        int price = good == null ? 0 : currency == ITEM_SUB_TYPE_GOLD.GOLD ? good.int_PriceGold : currency == ITEM_SUB_TYPE_GOLD.GEM ? good.int_PriceGem : good.int_FriendPoint;
        int code = player == null ? (int)PK_RESULT.CLIENT_NOT_LOGINED
            : good == null ? (int)PK_RESULT.STORE_TEMPLATE_NOT_FOUND
            : template == null ? (int)PK_RESULT.ITEM_TEMPLATE_NOT_FOUND
            : (buyType != (sbyte)ITEM_BUY_TYPE.GOLD && buyType != (sbyte)ITEM_BUY_TYPE.GEM && buyType != (sbyte)ITEM_BUY_TYPE.FRIEND_POINT) || price <= 0 ? (int)PK_RESULT.BUY_ERROR_NOT_FOR_SALE
            : price > Money(player.Account.Game.Client.m_ClientData, currency) ? (currency == ITEM_SUB_TYPE_GOLD.GOLD ? (int)PK_RESULT.BUY_ERROR_NOT_ENOUGH_GOLD
                : currency == ITEM_SUB_TYPE_GOLD.GEM ? (int)PK_RESULT.BUY_ERROR_NOT_ENOUGH_GEM : (int)PK_RESULT.BUY_ERROR_NOT_ENOUGH_FRIEND_POINT)
            : 0;
        if (code != 0)
            return m_replies.AckBuyItem(remote, code, new TItem { m_nItemTemplateID = good != null ? good.int_ItemTId : 0 }, buyType, 0);
        AddMoney(player.Account, currency, -price, false);
        int count = Math.Max(good.int_SellStack, 1);
        Console.WriteLine("[game] " + player.Nickname + " buys " + count + " " + template.text_ItemName + " for " + price + " " + currency);
        TItem bought = new TItem { m_nItemTemplateID = template.int_ItemTID, m_sItemCount = (short)count, m_cItemGrade = (sbyte)template.int_ItemGrade };
        m_replies.AckBuyItem(remote, 0, bought, buyType, Money(player.Account.Game.Client.m_ClientData, currency));
        if (good.int_RewardGroupTID > 0)
            Gacha(player, template.int_ItemTID, good.int_RewardGroupTID, count, (ITEM_BUY_TYPE)buyType);
        else
        {
            List<TItem> items = Give(player.Account, template, count);
            ToBag(player, items, (ITEM_BUY_TYPE)buyType);
            QuestEvent(player.Account, QUEST_TYPE.GETTING_ITEM, template.int_ItemTID, count);
        }
        return true;
    }

    /// <summary>A gacha coupon (a buff item of the account) spent on its reward group's draw.</summary>
    bool ReqGachaCoupon(HostID remote, RmiContext ctx, int couponTID)
    {
        Player player = Menu(remote);
        TBuffItem coupon = player != null ? player.Account.Game.Client.m_ClientData.m_vecBuffItem.Find(b => b.m_nItemTID == couponTID && b.m_sItemCount > 0) : null;
        ItemTemplateData template = ItemTemplateManager.instance.FindItemTemplate(couponTID);
        if (coupon == null || template == null || template.int_ItemSubType != (int)ITEM_SUB_TYPE_BUFF.GACHA_COUPON)
            return m_proxy.AckGachaCoupon(remote, RmiContext.ReliableSend, (int)PK_RESULT.ITEM_GACHA_COUPON_NOT_FOUND);
        if (Reward_BaseDataManager.instance.GetRewardList(template.int_RewardGroupTID) == null)
            return m_proxy.AckGachaCoupon(remote, RmiContext.ReliableSend, (int)PK_RESULT.ITEM_GACHA_REWARD_GROUP_TID_ERROR);
        coupon.m_sItemCount--;
        m_proxy.NtcUpdateBuffItemCount(remote, RmiContext.ReliableSend, couponTID, coupon.m_sItemCount);
        m_proxy.AckGachaCoupon(remote, RmiContext.ReliableSend, 0);
        Gacha(player, couponTID, template.int_RewardGroupTID, 1, ITEM_BUY_TYPE.NONE);
        return true;
    }

    /// <summary>Draws count items of the reward group into the bag and shows them (NtcGacha).</summary>
    void Gacha(Player player, int gachaItemTID, int rewardGroupTID, int count, ITEM_BUY_TYPE buyType)
    {
        List<TItem> drawn = new List<TItem>();
        List<TItem> changed = new List<TItem>();
        for (int i = 0; i < count; i++)
        {
            ItemTemplateData prize = Draw(rewardGroupTID);
            if (prize == null)
                continue;
            List<TItem> given = Give(player.Account, prize, 1);
            drawn.Add(given.Count > 0 ? given[given.Count - 1] : new TItem { m_nItemTemplateID = prize.int_ItemTID, m_sItemCount = 1, m_cItemGrade = (sbyte)prize.int_ItemGrade });
            changed.AddRange(given);
            Console.WriteLine("[game] " + player.Nickname + " draws " + prize.text_ItemName);
            QuestEvent(player.Account, QUEST_TYPE.GETTING_ITEM, prize.int_ItemTID, 1);
        }
        m_proxy.NtcGacha(player.Host, RmiContext.ReliableSend, gachaItemTID, drawn);
        ToBag(player, changed, buyType);
    }

    /// <summary>
    /// One item of a reward group: a reward of the group's rows (Reward_Base: RewardNN by
    /// RewardProbabilityNN, else the default), then an item of it (Reward_Item: ItemTIDNN by
    /// ItemRewardProbabilityNN, else its default item).
    /// </summary>
    ItemTemplateData Draw(int rewardGroupTID)
    {
        List<Reward_BaseData> rows = Reward_BaseDataManager.instance.GetRewardList(rewardGroupTID);
        if (rows == null || rows.Count == 0)
            return null;
        List<int[]> rewards = new List<int[]>();
        foreach (Reward_BaseData row in rows)
            rewards.AddRange(Weighted(row, "int_Reward", "int_RewardProbability", 20));
        Reward_ItemData reward = Reward_ItemDataManager.instance.GetTemplateData(Pick(rewards, rows[0].int_DefaultRewardTID));
        if (reward == null)
            return null;
        return ItemTemplateManager.instance.FindItemTemplate(Pick(Weighted(reward, "int_ItemTID", "int_ItemRewardProbability", 30), reward.int_DefaultRewardItem));
    }

    /// <summary>The (id, weight) pairs of a row's numbered columns with an id and a weight above 0.</summary>
    static List<int[]> Weighted(object row, string idColumn, string weightColumn, int columns)
    {
        List<int[]> pairs = new List<int[]>();
        for (int n = 1; n <= columns; n++)
        {
            int id = (int)row.GetType().GetField(idColumn + n.ToString("00")).GetValue(row);
            int weight = (int)row.GetType().GetField(weightColumn + n.ToString("00")).GetValue(row);
            if (id > 0 && weight > 0)
                pairs.Add(new[] { id, weight });
        }
        return pairs;
    }

    int Pick(List<int[]> pairs, int fallback)
    {
        int total = 0;
        foreach (int[] pair in pairs)
            total += pair[1];
        int roll = total > 0 ? m_random.Next(total) : 0;
        foreach (int[] pair in pairs)
            if ((roll -= pair[1]) < 0)
                return pair[0];
        return fallback;
    }

    // ---------------- skills ----------------

    /// <summary>
    /// The character's skills, anew: the job's skills (Character_SkillLearn) that cost no gold, at their
    /// first level, once the character's level reaches them, and the skills its equipped weapons link
    /// (as the client counts them: ItemProcessManager.Is_Get_Skill and MoveItem).
    /// </summary>
    static void LearnSkills(TCharacterTotalInfo character)
    {
        int job = character.m_CharacterDataEx.m_CharacterData.m_cJobID;
        int level = character.m_CharacterDataEx.m_ObjectData.m_cLevel;
        character.m_vecAllSkill.Clear();
        foreach (Character_SkillLearnData skill in Character_SkillLearnDataManager.instance.GetTemplateContainer().Values)
            if (skill.int_JobID == job && skill.int_SkillLevel == 1 && skill.int_NeedGold <= 0 && skill.int_LearnLevel <= level)
                character.m_vecAllSkill.Add(new TSkill { m_nKeyID = skill.int_KeyTID, m_cSkillLevel = 1 });
        foreach (TItem item in character.m_vecEquipItem)
            foreach (int tid in item.m_vecLinkSkillLearnTID)
            {
                Character_SkillLearnData skill = Character_SkillLearnDataManager.instance.GetTemplateData(tid);
                if (skill != null && !character.m_vecAllSkill.Exists(s => s.m_nKeyID == skill.int_KeyTID))
                    character.m_vecAllSkill.Add(new TSkill { m_nKeyID = skill.int_KeyTID, m_cSkillLevel = (sbyte)skill.int_SkillLevel });
            }
    }
}
