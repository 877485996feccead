// The item jobs (10 the inventory, 11 the item upgrade, 12 the store, 13 the gacha, 14 the
// skill window), from the start's own scenes as TownJobTests brings the player into the town: the game
// server stand-in in-process on the shipped tables, the account's bag and purse set before its login, and
// each screen opened and worked through its buttons, as a player taps them.
using System;
using UnityEngine;
using Xunit;

[Collection("engine")]
public class ItemJobTests : TownJobTest
{
    Account m_me;

    void Frames(int count)
    {
        RunUntil(() => --count < 0);
    }

    /// <summary>The start up to its login scene, then "Ivy" (her account set up first) logged in and in the town.</summary>
    void IntoTheTown(Action<GameAccount> account)
    {
        GameData data = new GameData(Patch) { TutorialsPlayed = true };
        ToTheLogin(data);
        m_me = SignIn("ivy", "Ivy");
        m_me.Game = new GameAccount(m_me, 7, data);
        account(m_me.Game);
        LogIn("ivy", m_me);
        UntilTheLobby();
    }

    static TItem Bag(GameAccount game, int itemTID)
    {
        TItem item = game.NewItem(ItemTemplateManager.instance.FindItemTemplate(itemTID), 0);
        game.Client.m_vecBagItem.Add(item);
        return item;
    }

    static void Tap(string path)
    {
        GameObject go = GameObject.Find(path);
        Assert.True(go != null, path);
        UICamera.Click(go);
    }

    static string Text(string path)
    {
        return GameObject.Find(path).GetComponent<UILabel>().text;
    }

    /// <summary>The OK of the two-button message box, once it is open.</summary>
    void Confirm()
    {
        RunUntil(() => GameObject.Find("MessageBox_TWO_BTN/OK") != null);
        Tap("MessageBox_TWO_BTN/OK");
    }

    [Fact]
    public void TheBagsSteelGreatswordIsEquippedFromItsCardAndTheBagShowsTheIronOneInItsPlace()
    {
        TItem steel = null;
        IntoTheTown(game => steel = Bag(game, 10213));
        Tap("GUILobbyBase/ClickReadBtn");
        Frames(5);
        Tap("Ready_For_Game/ClickInventroy");
        Frames(5);
        // the second card (the bag's) is brought to the middle, where it is chosen
        Transform cards = GameObject.Find("InvenItemGrid").transform;
        for (int i = 0; i < 2; i++)
        {
            UICamera.Click(cards.GetChild(1).Find("ClickSelectItemType").gameObject);
            Frames(30);
        }
        Assert.Contains("Steel Greatsword", Text("ItemData/Item_Name"));
        Tap("InvenWindow/ClickEquipButton");
        RunUntil(() => m_me.Game.Character.m_vecEquipItem.Contains(steel));

        // the bag is drawn anew: the steel greatsword's card first, equipped, the iron one in the bag
        RunUntil(() => cards.GetChild(0).GetComponent<InvenItemSlot>().m_SlotItemData.itemTemplateID == 10213);
        Assert.Equal("Equipped", cards.GetChild(0).GetComponent<InvenItemSlot>().m_UIEquipStateLabel.text);
        Assert.Equal(10113, cards.GetChild(1).GetComponent<InvenItemSlot>().m_SlotItemData.itemTemplateID);
        Assert.Equal(10113, Assert.Single(ItemProcessManager.instance.InventoryItemContainer).itemTemplateID);
    }

    [Fact]
    public void ARareDefenceCostumesGradeBonusIsThirtyPercentOfThePhysicalDefenceItsCardShows()
    {
        CItem costume = new CItem { ItemGrade = (sbyte)ITEM_GRADE.ITEM_GRADE_RARE };
        costume.pItemTemplateData = new ItemTemplateData { int_ItemType = ITEM_TYPE.ITEM_TYPE_COSTUME_ARMOR,
            int_ItemSubType = (int)ITEM_SUB_TYPE_COSTUME_ARMOR.DEFENCE, int_ItemGrade = 2, int_PhyDef = 100, int_MagDef = 40 };
        Assert.Equal(30, ItemCardManager.instance.GetGradeBonus(costume));
    }

    [Fact]
    public void AnUpgradeUsesItsMaterialAndGoldAndLevelsTheItemUpButTheNextIsRefusedForWantOfGold()
    {
        IntoTheTown(game => { Bag(game, 10213); Bag(game, 10213); game.Client.m_ClientData.m_nGold = 300; });
        Tap("GUILobbyBase/ClickReadBtn");
        Frames(5);
        Tap("CharInfo/Click_Item_Strength_Btn");
        Frames(10);
        Tap("GUIItemUpgrade/ClickSelectButton");
        Frames(5);
        Assert.Equal("200", Text("GUIItemUpgrade/AllUpgradeCost"));
        Tap("GUIItemUpgrade/ClickUpgradeBtn");
        Confirm();
        TItem iron = m_me.Game.Character.m_vecEquipItem.Find(e => e.m_nItemTemplateID == 10113);
        RunUntil(() => iron.m_cUpgradeLevel == 1);
        Assert.Equal(100, m_me.Game.Client.m_ClientData.m_nGold);
        Assert.Single(m_me.Game.Client.m_vecBagItem);
        // the upgrade scene, closed, leaves the window with the item's new level and the gold left
        RunUntil(() => GameObject.Find("ClickSceneClose") != null);
        Frames(150);
        Tap("ClickSceneClose");
        RunUntil(() => Text("GUIItemUpgrade/InvenCardUpgradeLevel") == "1/10");
        Assert.Equal("100", Text("GUIItemUpgrade/MyGold"));

        Tap("GUIItemUpgrade/ClickSelectButton");
        Frames(5);
        Tap("GUIItemUpgrade/ClickUpgradeBtn");
        RunUntil(() => GameObject.Find("MessageBox_TWO_BTN/MessageLabel") != null);
        Assert.Equal("Not enough gold. Go to the store?", Text("MessageBox_TWO_BTN/MessageLabel"));
        Frames(20);
        Assert.Single(m_me.Game.Client.m_vecBagItem);
    }

    [Fact]
    public void TheStoreSellsGoldForGemsRefusesAPotionWithoutGoldAndLeavesACashPurchaseUnpaid()
    {
        IntoTheTown(game => game.Client.m_ClientData.m_nGem = 10);
        Tap("GUIBottomMenuBar/ClickShop");
        Frames(5);
        Tap("SlotParent/HPPOTION");
        Frames(5);
        Tap("PopupPanel/ClickPopupBuyItem");
        RunUntil(() => GameObject.Find("MessageBox_TWO_BTN/MessageLabel") != null);
        Assert.Equal("Not enough gold. Go to the store?", Text("MessageBox_TWO_BTN/MessageLabel"));
        Tap("MessageBox_TWO_BTN/Cancel");
        Tap("PopupPanel/ClickClosePopup");

        Tap("SlotParent/GOLD");
        Frames(5);
        Tap("PopupPanel/ClickPopupBuyItem");
        Confirm();
        RunUntil(() => Text("StorePanel/MyGold") == "1000");
        Assert.Equal("0", Text("StorePanel/MyGem"));
        Tap("PopupPanel/ClickClosePopup");

        Tap("SlotParent/GEM");
        Frames(5);
        Tap("PopupPanel/ClickPopupBuyItem");
        Confirm();
        RunUntil(() => GameObject.Find("MessageBox_ONE_BTN/MessageLabel") != null);
        Assert.Equal("The purchase failed.", Text("MessageBox_ONE_BTN/MessageLabel"));
        Assert.Equal(0, m_me.Game.Client.m_ClientData.m_nGem);
    }

    [Fact]
    public void AGachaBoxShowsItsDrawnCardAndTheItemReachesTheBag()
    {
        IntoTheTown(game => game.Client.m_ClientData.m_nGem = 30);
        Tap("GUIBottomMenuBar/ClickShop");
        Frames(5);
        Assert.Equal("3000", Text("GachaSlot2/SlotItemPrice"));
        Tap("GachaSlot1");
        Frames(5);
        Tap("StorePanel/ClickBuyItem");
        Confirm();
        RunUntil(() => GameObject.Find("GotyaWindow/LinkUIAnchor/GotyaItemCard(Clone)/ItemName") != null);
        Assert.Equal("Steel Greatsword", Text("GotyaItemCard(Clone)/ItemName"));
        Assert.Contains(ItemProcessManager.instance.InventoryItemContainer, i => i.itemTemplateID == 10213);
        Assert.Equal("0", Text("StorePanel/MyGem"));
    }

    [Fact]
    public void TheSkillWindowListsTheJobsSkillsAndMovesTheLearnedOneToTheTappedQuickSlot()
    {
        IntoTheTown(game => { });
        Tap("GUILobbyBase/ClickReadBtn");
        Frames(5);
        Tap("Ready_For_Game/ClickSKill");
        // the iron greatsword's Whirlwind is learned, the window puts it on the first slot
        RunUntil(() => Text("QuickSlot1/Skill_Name") == "Whirlwind");
        Assert.Equal("skill_101", GameObject.Find("Skill1/Icon").GetComponent<UISprite>().spriteName);
        Assert.Equal("skill_108_u", GameObject.Find("Skill8/Icon").GetComponent<UISprite>().spriteName);

        Tap("Skill_Window_Ui/Skill1");
        Tap("Skill_Window_Ui/OnSetQuick");
        Tap("Skill_Window_Ui/QuickSlot3");
        RunUntil(() => Text("QuickSlot3/Skill_Name") == "Whirlwind");
        Assert.NotEqual("Whirlwind", Text("QuickSlot1/Skill_Name"));
        TQuickSlot slot = Assert.Single(m_me.Game.Character.m_vecQuickSlot);
        Assert.Equal(new object[] { (sbyte)3, 101L }, new object[] { slot.m_cIndex, slot.m_llValue });
    }
}
