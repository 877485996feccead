/*
 * Runs an item upgrade window. A base item sits in m_InvenItemCard, and the items that
 * ItemProcessManager.FindInventorySameItemListe returns for it are listed in a scrollable grid.
 * The player moves up to four of those items into the m_SelectItemSlot material slots. SetData
 * empties the slots, sets the base item and re-applies the sort, which loads, sorts and lays out
 * the list through OnSelectionChange; clicks on rows and slots then move cards in and out, gated
 * by the m_bIsEffect and m_bIsOut flags. Update repaints currency, the upgrade or awaken mode
 * label and the total cost every frame while a base item is set, and the upgrade button checks
 * gold and level caps before opening a confirmation box that calls back by method name.
 * AckUpgradeItem stores the consumed item IDs; InsertUpgradeItem later deletes them, updates the
 * inventory and rebuilds the list, and CloseWindow returns to the dialog recorded in
 * m_OpenDialogType.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;

public class GUIItemUpgrade : MonoBehaviour
{
    // For animation   
    //*****************************************************************
    public TweenColor m_TweenLabel;
    public TweenColor m_TweenBackImage;
    //*****************************************************************

    public UIDraggablePanel m_UIListPanel;
    public UIGrid m_UIGrid;

    /// <summary>
    /// Prefab that AddItemInfoElement clones for each new grid row.
    /// </summary>
    public GameObject m_DefaultItemInfo;
    /// <summary>
    /// Detail panel for the highlighted list item. SetItemDataList hides it whenever the list is
    /// rebuilt, and ClickSelectItem shows it again.
    /// </summary>
    public GameObject m_SelectInfo;

    /// <summary>
    /// Labels of the detail panel. SetSelectItemCard fills them from the highlighted list item, not
    /// from the base item.
    /// </summary>
    public UILabel m_ItemLevel;
    public UILabel m_ItemName;
    public UILabel m_Weigth;
    public UILabel m_Ablility1Str;
    public UILabel m_Ablility2Str;
    public UILabel m_UpagradeLevel;
    public UISlider m_ExpProgress;
    public UIFilledSprite m_ExpFullImage;
    public UILabel m_AwakenCount;
    public UILabel m_UpgradePrice;

    /// <summary>
    /// List item currently highlighted in the detail panel, which is distinct from the base item in
    /// m_InvenItemCard. Init and OnSelectionChange set it back to null.
    /// </summary>
    public CItem m_SelectItemCard;
    /// <summary>
    /// Material slots. A null m_SlotItemData marks a slot as empty, and slot i keeps its effect
    /// children under m_LinkedEffect[i].
    /// </summary>
    public InvenItemSlot[] m_SelectItemSlot;
    public GameObject[] m_LinkedEffect;
    /// <summary>
    /// Effect prefab that StartSelectEffect instantiates under the first empty slot's linked
    /// object. m_ActiveSelectEffect and m_SelectEffectData track the live instance until its
    /// bDeleteFlag is set.
    /// </summary>
    public GameObject m_SelectEffect;
    public GameObject m_ActiveSelectEffect;
    public EffectPackage m_SelectEffectData;

    /// <summary>
    /// Minimum number of grid rows. A shorter list is padded with empty, non-draggable rows up to
    /// this count.
    /// </summary>
    public int m_nDefaultSlotCount = 7;

    /// <summary>
    /// Base item being upgraded. Update, OnSelectionChange and the cap checks all read its
    /// m_SlotItemData, and ClearData sets it back to null.
    /// </summary>
    public InvenItemSlot m_InvenItemCard;
    public UILabel m_InvenCardUpgradeLevel;
    public UILabel m_InvenCardAwakenLevel;

    /// <summary>
    /// At most one of these two labels is enabled. SetUpgradeItemType picks one every frame, and
    /// CheckIsUpgrade and ClickUpgradeBtn read m_AwakenLabel.enabled as the awaken-mode flag.
    /// </summary>
    public UILabel m_UpgradeLabel;
    public UILabel m_AwakenLabel;

    public UILabel m_MyGold;
    public UILabel m_MyGem;

    /// <summary>
    /// Label for the total slot cost, plus an icon that SetAllUpgradeCost keeps beside it.
    /// </summary>
    public UILabel m_AllUpgradeCost;
    public UISprite m_AllCostIcon;

    public UIButtonTween m_PopupButtonTween;
    public TweenScale m_PopupTweenScale;
    public UILabel m_SelectSortLabel;

    /// <summary>
    /// Current sort mode. SetSelectionName writes it and OnSelectionChange reads it.
    /// </summary>
    eITEM_SORT m_eCurItemSortType;
    /// <summary>
    /// Sum of the slot prices from the last SetAllUpgradeCost call. CheckMyMoney compares it with
    /// the player's gold.
    /// </summary>
    int m_nAllCost = 0;
    /// <summary>
    /// True when the highlighted item already sits in a slot, so the select button removes it
    /// instead of adding it. ClickSelectItem sets it, and so does the end of StartSelectEffect.
    /// </summary>
    bool m_bIsOut = false;
    /// <summary>
    /// True during StartSelectEffect's 0.3-second wait. The click handlers return early while it is
    /// set, so no second card can be added while an effect is running.
    /// </summary>
    bool m_bIsEffect = false;

    /// <summary>
    /// Sorted items behind the grid. Entry i belongs to row i of m_ItemInfoList.
    /// </summary>
    List<CItem> m_ItemDataList = new List<CItem>();
    /// <summary>
    /// Pool of grid rows. Rows are only ever added, so the pool can be longer than the data; extra
    /// rows are either hidden or show null data.
    /// </summary>
    public List<UpgradeItemInfo> m_ItemInfoList = new List<UpgradeItemInfo>();

    /// <summary>
    /// UUIDs of the items consumed by the last upgrade. AckUpgradeItem sets this list and
    /// InsertUpgradeItem deletes those items from the inventory.
    /// </summary>
    public List<long> m_ItemToDeleteList = new List<long>();
    /// <summary>
    /// Dialog that opened this window. CloseWindow returns to it and then resets it to CHARINFO.
    /// </summary>
    public OPEN_DIALOG_TYPE m_OpenDialogType = OPEN_DIALOG_TYPE.CHARINFO;

    /// <summary>
    /// Changes the sort mode without relabelling or resorting anything; only SetSelectionName does
    /// all three.
    /// </summary>
    public eITEM_SORT ItemSort
    {
        set { m_eCurItemSortType = value; }
        get { return m_eCurItemSortType; }
    }

    /// <summary>
    /// The window starts hidden, and Open(true) activates its whole object tree.
    /// </summary>
    void Awake()
    {
        gameObject.SetActiveRecursively(false);
    }

    /// <summary>
    /// With true, activates the window, restarts both intro tweens and keeps the sort popup hidden
    /// and reset. With false, it only deactivates the window and leaves all slot data in place.
    /// </summary>
    public void Open(bool flag)
    {
        if (flag)
        {
            gameObject.SetActiveRecursively(true);

            m_TweenLabel.Reset();
            m_TweenBackImage.Reset();

            m_TweenLabel.Play(true);
            m_TweenBackImage.Play(true);

            m_PopupTweenScale.gameObject.SetActiveRecursively(false);
            m_PopupTweenScale.Reset();
        }
        else
        {
            gameObject.SetActiveRecursively(false);
        }
    }
 
    /// <summary>
    ///  각정보를 set
    /// </summary>
    public void SetData(CItem pItem, OPEN_DIALOG_TYPE eOpenDialog)
    {
        m_OpenDialogType = eOpenDialog;
        Init();
        SetCurItemCard( pItem );
        SetSelectionName(m_eCurItemSortType);
    }

    /// <summary>
    /// Empties and hides every material slot and turns off both mode labels.
    /// </summary>
    void Init()
    {
        m_UpgradeLabel.enabled = false;
        m_AwakenLabel.enabled = false;
        m_SelectItemCard = null;
        foreach (InvenItemSlot element in m_SelectItemSlot)
        {
            element.m_SlotItemData = null;
            element.gameObject.SetActiveRecursively(false);
        }
    }

    void SetCurItemCard(CItem pItem)
    {
        m_InvenItemCard.SetItemData(pItem);
    }

    /// <summary>
    /// Clones the row prefab under the grid, names the clone with its index and registers its
    /// UpgradeItemInfo. If either step fails, nothing is added, and the pool stays shorter.
    /// </summary>
    void AddItemInfoElement(int nIndex)
    {
        GameObject obj = NGUITools.AddChild(m_UIGrid.gameObject, m_DefaultItemInfo);
        if (obj == null)
        {
            Debug.LogError("obj == null");
            return;
        }
        obj.name = nIndex.ToString();

        UpgradeItemInfo addData = obj.GetComponentInChildren<UpgradeItemInfo>();
        if (addData == null)
        {
            Debug.LogError("addData == null");
            return;
        }
        m_ItemInfoList.Add(addData);
    }

    void ActiveItemInfoElement(int index)
    {
        m_ItemInfoList[index].gameObject.SetActiveRecursively(true);
    }

    void DeActiveItemInfoElement(int index)
    {
        m_ItemInfoList[index].gameObject.SetActiveRecursively(false);
    }

    /// <summary>
    /// Pushes item data into the rows. With fewer items than m_nDefaultSlotCount, all default rows
    /// are filled, the tail with null, and dragging is turned off; otherwise exactly one row per
    /// item is filled and dragging is turned on. Example: 3 items with 7 default rows fill rows
    /// 0-2, leave rows 3-6 empty and disable drag, while 9 items fill rows 0-8 with drag enabled.
    /// It relies on SetItemList having created enough rows first.
    /// </summary>
    void RefreshItemInfo()
    {
        if (m_ItemDataList.Count < m_nDefaultSlotCount)
        {
            for (int i = 0; i < m_nDefaultSlotCount; i++)
            {
                if (i >= m_ItemDataList.Count)
                {
                    m_ItemInfoList[i].SetItemData(null, gameObject);
                }
                else
                {
                    m_ItemInfoList[i].SetItemData(m_ItemDataList[i], gameObject);
                }

                UIDragPanelContents content = m_ItemInfoList[i].GetComponent<UIDragPanelContents>();
                if (content != null)
                {
                    content.enabled = false;
                }
            }
        }
        else
        {
            for (int i = 0; i < m_ItemDataList.Count; i++)
            {
                m_ItemInfoList[i].SetItemData(m_ItemDataList[i], gameObject);

                UIDragPanelContents content = m_ItemInfoList[i].GetComponent<UIDragPanelContents>();
                if (content != null)
                {
                    content.enabled = true;
                }
            }
        }

        // Lays the rows out again after they change, then scrolls the panel back to its start.
        m_UIGrid.Reposition();
        m_UIListPanel.ResetPosition();
    }

    /// <summary>
    /// Hides the detail panel and swaps in a fresh list of matching inventory items.
    /// </summary>
    void SetItemDataList(CItem pItem)
    {
        m_SelectInfo.SetActiveRecursively(false);

        m_ItemDataList.Clear();
        m_ItemDataList = ItemProcessManager.instance.FindInventorySameItemListe(pItem);
    }

    /// <summary>
    /// Grows the row pool to fit the data, hides any surplus rows, then refreshes them. When the
    /// data outgrows the pool, rows are appended up to the larger of m_nDefaultSlotCount and the
    /// data count; when both counts are zero, the default rows are created.
    /// </summary>
    void SetItemList()
    {
        if (m_ItemDataList.Count != m_ItemInfoList.Count)
        {
            if (m_ItemDataList.Count > m_ItemInfoList.Count)
            {
                if (m_ItemDataList.Count < m_nDefaultSlotCount )
                {
                    for (int i = m_ItemInfoList.Count; i < m_nDefaultSlotCount; i++)
                    {
                        AddItemInfoElement(i);
                    }
                }
                else
                {
                    for (int i = m_ItemInfoList.Count; i < m_ItemDataList.Count; i++)
                    {
                        AddItemInfoElement(i);
                    }
                }
            }
        }
        else
        {
            if (m_ItemInfoList.Count == 0)
            {
                for (int i = 0; i < m_nDefaultSlotCount; i++)
                {
                    AddItemInfoElement(i);
                }
            }
        }

        // Example: with a pool of 10 and 8 items, row 7 is activated and rows 9 and 8 are hidden.
        // With 5 items, rows 9, 8 and 7 are hidden and rows 0-6 stay active, ready for
        // RefreshItemInfo to fill or blank them.
        if ( m_ItemDataList.Count > m_nDefaultSlotCount )
        {
            for (int i = m_nDefaultSlotCount; i < m_ItemDataList.Count; i++)
            {
               ActiveItemInfoElement(i);
            }

            for (int i = m_ItemInfoList.Count; i > m_ItemDataList.Count; i--)
            {
                DeActiveItemInfoElement(i - 1);
            }
        }
        else
        {
            for ( int i = m_ItemInfoList.Count; i > m_nDefaultSlotCount; i-- ) 
            {
                DeActiveItemInfoElement(i - 1);
            }        
        }

        RefreshItemInfo();

        if (m_ItemDataList.Count > 0)
        {
            // OnSelectionChange has already set m_SelectItemCard to null, so this click only
            // highlights row 0 and fills the detail panel; it never adds a card. After it, the
            // choice mark is cleared on every row.
            ClickSelectItem(m_ItemInfoList[0].gameObject);

            for (int i = 0; i<m_ItemInfoList.Count; i++)
            {
                m_ItemInfoList[i].SetChoiceImage(false);
            }
        }
    }

    /// <summary>
    /// Keeps the list of consumed UUIDs for InsertUpgradeItem, then passes the upgraded item and
    /// the upgrade type to GotyaProcessManager.OpenItemUpgradeWindow. The field now refers to the
    /// caller's list instance.
    /// </summary>
    public void AckUpgradeItem(TItem Item, List<long> vecItemToDelete, SByte cUpgradeType)
    {
        // 지워져야할 아이템들
        m_ItemToDeleteList.Clear();
        m_ItemToDeleteList = vecItemToDelete;

        GotyaProcessManager.instance.OpenItemUpgradeWindow(Item,cUpgradeType);
    }

    /// <summary>
    /// Applies an upgrade result. Consumed items are deleted and the upgraded item is updated
    /// before the list is rebuilt, so the fresh lookup in OnSelectionChange no longer returns them.
    /// If the upgraded UUID is not found, it returns with the slots and list unchanged.
    /// </summary>
    public void InsertUpgradeItem(TItem pUpgradeItem)
    {
        foreach (long targetItem in m_ItemToDeleteList)
        {
            ItemProcessManager.instance.DeleteItem(targetItem);
        }

        // 1. Inven Update
        ItemProcessManager.instance.UpdateItem(pUpgradeItem);

        // 2. Inven UI Update
        ItemProcessManager.instance.AllUIProcess();

        CItem pItem = ItemProcessManager.instance.FindItem(pUpgradeItem.m_llItemUUID);
        if (pItem == null)
        {
            Debug.LogError("UpgradeItem Not Found In Inven");
            return;
        }

        // Rebinds the base card to the inventory's instance of the item. That instance is what
        // OnSelectionChange uses for its lookup and what CloseWindow matches against the equipped
        // items.
        m_InvenItemCard.SetItemData(pItem);
        foreach (InvenItemSlot element in m_SelectItemSlot)
        {
            if (element.m_SlotItemData == null)
            {
                continue;
            }

            element.m_SlotItemData = null;
            element.gameObject.SetActiveRecursively(false);
        }
        
        OnSelectionChange();
    }

    /// <summary>
    /// Fills the detail panel for a list item and makes it the highlighted item. The field is set
    /// before SetItemPhyData and SetItemOptionData run, because both read m_SelectItemCard.
    /// </summary>
    void SetSelectItemCard(CItem pItem)
    {
        if (pItem == null)
        {
            Debug.LogError("CItem == null");
            return;
        }

        m_SelectItemCard = pItem;

        //ITEM Level;
        m_ItemLevel.text = "Lv." + m_SelectItemCard.UpgradeLevel.ToString();

        //ITEM Name
        m_ItemName.text = m_SelectItemCard.pItemTemplateData.text_ItemName;

        //ITEM Weigth
        MessageStringData messageData = MessageStringManager.instance.FindMessageTemplate(199036);
        if ( messageData != null )
        {
            m_Weigth.text = messageData.text_String + m_SelectItemCard.pItemTemplateData.int_Weigth.ToString();
        }

        //ITEM Ability
        SetItemPhyData();
        SetItemOptionData();

        // Awake Count;
        int nMaxAwake = m_SelectItemCard.pItemTemplateData.int_MaxAwakeningLv;
        int nMaxUpgrade = m_SelectItemCard.m_cAwakenCount * 5 + m_SelectItemCard.pItemTemplateData.int_MaxUpgradeLv;

        if (m_SelectItemCard.pItemTemplateData.int_ItemGrade == 2)
        {
            if (m_SelectItemCard.ItemGrade == 3)
            {
                nMaxUpgrade += 5;
                nMaxAwake += 1;
            }
            else if (m_SelectItemCard.ItemGrade == 4)
            {
                nMaxUpgrade += 10;
                nMaxAwake += 2;
            }
        }

        int nMaxExp = Item_NeedUpgradeExpDataMgr.instance.FindGradeMaxExp(m_SelectItemCard.UpgradeLevel, m_SelectItemCard.ItemGrade);
        // The cast forces float division, so a part-filled bar does not come out as 0; for
        // example, 150 exp of 200 gives 0.75. A max of 0 gives infinity, which shows the full
        // image, or NaN when the exp is 0 as well.
        float fExp = (float)m_SelectItemCard.ItemExp / nMaxExp;
        m_ExpProgress.sliderValue = fExp;

        if (fExp >= 1.0f)
        {
            m_ExpFullImage.enabled = true;
        }
        else
        {
            m_ExpFullImage.enabled = false;
        }

        // Item 강화 단계
        messageData = MessageStringManager.instance.FindMessageTemplate(199037);
        if (messageData != null)
        {
            m_UpagradeLevel.text = messageData.text_String + m_SelectItemCard.m_cUpgradeLevel.ToString() + "/" + nMaxUpgrade.ToString();
        }

        // Item 각성 단계
        messageData = MessageStringManager.instance.FindMessageTemplate(199038);
        if (messageData != null)
        {
            m_AwakenCount.text = messageData.text_String + m_SelectItemCard.m_cAwakenCount.ToString() + "/" + nMaxAwake.ToString();
        }

        // 업그레이드 비용 
        m_UpgradePrice.text = GetUpgradePrice(m_SelectItemCard).ToString();
    }

    /// <summary>
    /// Looks up the cost row for the item's upgrade level and takes the column for m_cItemGrade 1
    /// to 6. For example, grade 3 at level 5 returns int_ItemGrade3Cost from the level-5 row. Any
    /// other grade returns 0, and a missing row returns -1, which SetAllUpgradeCost adds into the
    /// total as it is.
    /// </summary>
    int GetUpgradePrice(CItem pItem)
    {
        Item_UpgradeCostData pData = Item_UpgradeCostDataMgr.instance.FindItemTemplate(pItem.UpgradeLevel);
        if (pData == null)
        {
            Debug.LogError("Item_UpgradeCostData == null");
            return -1;
        }

        int nResult = 0;
        if (pItem.m_cItemGrade == 1)
        {
            nResult = pData.int_ItemGrade1Cost;
        }
        else if (pItem.m_cItemGrade == 2)
        {
            nResult = pData.int_ItemGrade2Cost;
        }
        else if (pItem.m_cItemGrade == 3)
        {
            nResult = pData.int_ItemGrade3Cost;
        }
        else if (pItem.m_cItemGrade == 4)
        {
            nResult = pData.int_ItemGrade4Cost;
        }
        else if (pItem.m_cItemGrade == 5)
        {
            nResult = pData.int_ItemGrade5Cost;
        }
        else if (pItem.m_cItemGrade == 6)
        {
            nResult = pData.int_ItemGrade6Cost;
        }
        return nResult;
    }

    /// <summary>
    /// Always shows the first ability line, as the physical ability name and its value.
    /// </summary>
    void SetItemPhyData()
    {
        m_Ablility1Str.enabled = true;
        m_Ablility1Str.text = ItemCardManager.instance.GetPhyAbilityName(m_SelectItemCard) + " : " + ItemCardManager.instance.GetItemPhyData( m_SelectItemCard, null).ToString();
    }

    /// <summary>
    /// The second ability line appears only when the item has extra option data.
    /// </summary>
    void SetItemOptionData()
    {
        if (m_SelectItemCard.m_vecAddItemOptionData.Count > 0)
        {
            m_Ablility2Str.enabled = true;
            m_Ablility2Str.text = ItemCardManager.instance.GetItemOptionAbilityName(m_SelectItemCard) + " : " + ItemCardManager.instance.Get_OptionAbility(m_SelectItemCard).ToString();
        }
        else
        {
            m_Ablility2Str.enabled = false;
        }
    }

    /// <summary>
    /// 이미 존재 하는지 확인 : UpgradeType을 결정.
    /// </summary>
    void SetUpgradeItemType()
    {
        int nSlotCount = 0;
        int nNowAwakenCount = m_InvenItemCard.m_SlotItemData.AwakenCount;
        int nMaxAwakenCount = m_InvenItemCard.m_SlotItemData.pItemTemplateData.int_MaxAwakeningLv;

        // Same grade bonus as in SetSelectItemCard: a template of grade 2 at actual grade 3 or 4
        // raises the awaken cap by 1 or 2.
        if (m_InvenItemCard.m_SlotItemData.pItemTemplateData.int_ItemGrade == 2)
        {
            if (m_InvenItemCard.m_SlotItemData.ItemGrade == 3)
            {
                nMaxAwakenCount += 1;
            }
            else if (m_InvenItemCard.m_SlotItemData.ItemGrade == 4)
            {
                nMaxAwakenCount += 2;
            }
        }

        foreach (InvenItemSlot element in m_SelectItemSlot)
        {
            if (element.m_SlotItemData == null)
            {
                continue;
            }
            nSlotCount++;

            // 각성 가능 상태인지 확인 // 같은 아이템인지 ( 각성 가능 여부 판단)
            if (nNowAwakenCount < nMaxAwakenCount && element.m_SlotItemData.itemTemplateID == m_InvenItemCard.m_SlotItemData.itemTemplateID &&
                element.m_SlotItemData.m_cItemGrade == m_InvenItemCard.m_SlotItemData.m_cItemGrade)
            {
                m_UpgradeLabel.enabled = false;
                m_AwakenLabel.enabled = true;
                return;
            }
        }

        if (nSlotCount < 1)
        {
            m_UpgradeLabel.enabled = false;
            m_AwakenLabel.enabled = false;
        }
        else
        {
            m_UpgradeLabel.enabled = true;
            m_AwakenLabel.enabled = false;
        }

        return;
    }

    /// <summary>
    /// Adds up the slot prices into m_nAllCost and the label, then moves the icon to the label's x
    /// + half its width + 3, where the width is localScale.x × relativeSize.x. Example: a label at
    /// x 100 with scale 20 and relative width 4 is 80 wide, so the icon goes to 143. That offset
    /// reaches the right edge only when the label's pivot is centred.
    /// </summary>
    void SetAllUpgradeCost()
    {
        int nAllCost = 0;
        foreach (InvenItemSlot element in m_SelectItemSlot)
        {
            if (element.m_SlotItemData == null)
            {
                continue;
            }
            nAllCost += GetUpgradePrice(element.m_SlotItemData);
        }
        m_nAllCost = nAllCost;
        m_AllUpgradeCost.text = nAllCost.ToString();

        Vector3 v = Vector3.Scale(m_AllUpgradeCost.transform.localScale, m_AllUpgradeCost.relativeSize);
        m_AllCostIcon.transform.localPosition = new Vector3(m_AllUpgradeCost.transform.localPosition.x + (v.x / 2) + 3.0f,
            m_AllUpgradeCost.transform.localPosition.y, m_AllUpgradeCost.transform.localPosition.z);
    }


    /// <summary>
    /// Applies the same cap rules as SetSelectItemCard to the base item and writes the results as
    /// current/cap, without any message prefix.
    /// </summary>
    void SetInvenCardLabel()
    {
        int nMaxAwakenCount = m_InvenItemCard.m_SlotItemData.pItemTemplateData.int_MaxAwakeningLv;
        int nMaxUpgrade = m_InvenItemCard.m_SlotItemData.m_cAwakenCount * 5 + m_InvenItemCard.m_SlotItemData.pItemTemplateData.int_MaxUpgradeLv;

        if (m_InvenItemCard.m_SlotItemData.pItemTemplateData.int_ItemGrade == 2)
        {
            if (m_InvenItemCard.m_SlotItemData.ItemGrade == 3)
            {
                nMaxUpgrade += 5;
                nMaxAwakenCount += 1;
            }
            else if (m_InvenItemCard.m_SlotItemData.ItemGrade == 4)
            {
                nMaxUpgrade += 10;
                nMaxAwakenCount += 2;
            }
        }

        m_InvenCardUpgradeLevel.text = m_InvenItemCard.m_SlotItemData.m_cUpgradeLevel.ToString() + "/" + nMaxUpgrade.ToString();
        m_InvenCardAwakenLevel.text = m_InvenItemCard.m_SlotItemData.m_cAwakenCount.ToString() + "/" + nMaxAwakenCount.ToString();
    }

    /// <summary>
    /// 착용->(캐릭터 별 착용 가능->(같은 강화도->// 강화도) 직업 순 -> 착용 불가능 ( 강화도-> 직업 순)
    /// </summary>
    int JobSort(CItem a, CItem b)
    {
        if (a.pItemTemplateData.int_UseClassID == RegistrationCharacterManager.instance.m_CurSelectCharData.GetClassID())
        {
            if (b.pItemTemplateData.int_UseClassID == RegistrationCharacterManager.instance.m_CurSelectCharData.GetClassID())
            {
                if (a.m_cItemGrade < b.m_cItemGrade)
                {
                    return 1;
                }
                else if (a.m_cItemGrade > b.m_cItemGrade)
                {
                    return -1;
                }
                else
                {
                    if (a.pItemTemplateData.int_ItemSubType < b.pItemTemplateData.int_ItemSubType)
                    {
                        return -1;
                    }
                    else if (a.pItemTemplateData.int_ItemSubType == b.pItemTemplateData.int_ItemSubType)
                    {
                        return 0;
                    }
                    return 1;
                }
            }
            else
            {
                return -1;
            }
        }
        else if (b.pItemTemplateData.int_UseClassID == RegistrationCharacterManager.instance.m_CurSelectCharData.GetClassID())
        {
            return 1;
        }

        if (a.pItemTemplateData.int_UseClassID < b.pItemTemplateData.int_UseClassID)
        {
            return -1;
        }
        else if (a.pItemTemplateData.int_UseClassID > b.pItemTemplateData.int_UseClassID)
        {
            return 1;
        }
        else
        {
            if (a.m_cItemGrade < b.m_cItemGrade)
            {
                return 1;
            }
            else if (a.m_cItemGrade > b.m_cItemGrade)
            {
                return -1;
            }
            else
            {
                if (a.pItemTemplateData.int_ItemSubType < b.pItemTemplateData.int_ItemSubType)
                {
                    return -1;
                }
                else if (a.pItemTemplateData.int_ItemSubType == b.pItemTemplateData.int_ItemSubType)
                {
                    return 0;
                }
                return 1;
            }
        }
    }

    /// <summary>
    /// Higher ItemGrade comes first. Ties put the current class first, ordered by ascending sub
    /// type; the rest follow by ascending class ID and then sub type.
    /// </summary>
    int GradeSort(CItem a, CItem b)
    {
        if (a.ItemGrade < b.ItemGrade)
        {
            return 1;
        }
        else if (a.ItemGrade == b.ItemGrade)
        {
            if (a.pItemTemplateData.int_UseClassID == RegistrationCharacterManager.instance.m_CurSelectCharData.GetClassID())
            {
                if (b.pItemTemplateData.int_UseClassID == RegistrationCharacterManager.instance.m_CurSelectCharData.GetClassID())
                {
                    if (a.pItemTemplateData.int_ItemSubType < b.pItemTemplateData.int_ItemSubType)
                    {
                        return -1;
                    }
                    else if (a.pItemTemplateData.int_ItemSubType > b.pItemTemplateData.int_ItemSubType)
                    {
                        return 1;
                    }
                    return 0;
                }
                else
                {
                    return -1;
                }
            }
            else if (b.pItemTemplateData.int_UseClassID == RegistrationCharacterManager.instance.m_CurSelectCharData.GetClassID())
            {
                return 1;
            }

            if (a.pItemTemplateData.int_UseClassID < b.pItemTemplateData.int_UseClassID)
            {
                return -1;
            }
            else if (a.pItemTemplateData.int_UseClassID == b.pItemTemplateData.int_UseClassID)
            {
                if (a.pItemTemplateData.int_ItemSubType < b.pItemTemplateData.int_ItemSubType)
                {
                    return -1;
                }
                else if (a.pItemTemplateData.int_ItemSubType == b.pItemTemplateData.int_ItemSubType)
                {
                    return 0;
                }
                return 1;
            }
            return 1;
        }
        return -1;
    }

    /// <summary>
    /// Heavier template weight comes first, and ties are broken by class and sub type the same way
    /// as in GradeSort.
    /// </summary>
    int WeightSort(CItem a, CItem b)
    {
        if (a.pItemTemplateData.int_Weigth < b.pItemTemplateData.int_Weigth)
        {
            return 1;
        }
        else if (a.pItemTemplateData.int_Weigth > b.pItemTemplateData.int_Weigth)
        {
            return -1;
        }
        else
        {
            if (a.pItemTemplateData.int_UseClassID == RegistrationCharacterManager.instance.m_CurSelectCharData.GetClassID())
            {
                if (b.pItemTemplateData.int_UseClassID == RegistrationCharacterManager.instance.m_CurSelectCharData.GetClassID())
                {
                    if (a.pItemTemplateData.int_ItemSubType < b.pItemTemplateData.int_ItemSubType)
                    {
                        return -1;
                    }
                    else if (a.pItemTemplateData.int_ItemSubType > b.pItemTemplateData.int_ItemSubType)
                    {
                        return 1;
                    }
                    return 0;
                }
                else
                {
                    return -1;
                }
            }
            else if (b.pItemTemplateData.int_UseClassID == RegistrationCharacterManager.instance.m_CurSelectCharData.GetClassID())
            {
                return 1;
            }

            if (a.pItemTemplateData.int_UseClassID < b.pItemTemplateData.int_UseClassID)
            {
                return -1;
            }
            else if (a.pItemTemplateData.int_UseClassID == b.pItemTemplateData.int_UseClassID)
            {
                if (a.pItemTemplateData.int_ItemSubType < b.pItemTemplateData.int_ItemSubType)
                {
                    return -1;
                }
                else if (a.pItemTemplateData.int_ItemSubType == b.pItemTemplateData.int_ItemSubType)
                {
                    return 0;
                }
                return 1;
            }
            return 1;
        }
    }

    /// <summary>
    /// Higher UpgradeLevel comes first. On a tie, a for the current class with b of the same class
    /// compares by sub type; the rest follows the GradeSort pattern.
    /// </summary>
    int StrengthSort(CItem a, CItem b)
    {
        if (a.UpgradeLevel < b.UpgradeLevel)
        {
            return 1;
        }
        else if (a.UpgradeLevel == b.UpgradeLevel)
        {
            if (a.pItemTemplateData.int_UseClassID == RegistrationCharacterManager.instance.m_CurSelectCharData.GetClassID())
            {
                if (a.pItemTemplateData.int_UseClassID == b.pItemTemplateData.int_UseClassID)
                {
                    if (a.pItemTemplateData.int_ItemSubType < b.pItemTemplateData.int_ItemSubType)
                    {
                        return -1;
                    }
                    else if (a.pItemTemplateData.int_ItemSubType == b.pItemTemplateData.int_ItemSubType)
                    {
                        return 0;
                    }
                    return 1;
                }
                else
                {
                    return -1;
                }
            }
            else if (b.pItemTemplateData.int_UseClassID == RegistrationCharacterManager.instance.m_CurSelectCharData.GetClassID())
            {
                return 1;
            }

            if (a.pItemTemplateData.int_UseClassID < b.pItemTemplateData.int_UseClassID)
            {
                return -1;
            }
            else if (a.pItemTemplateData.int_UseClassID == b.pItemTemplateData.int_UseClassID)
            {
                if (a.pItemTemplateData.int_ItemSubType < b.pItemTemplateData.int_ItemSubType)
                {
                    return -1;
                }
                else if (a.pItemTemplateData.int_ItemSubType == b.pItemTemplateData.int_ItemSubType)
                {
                    return 0;
                }
                return 1;
            }
            return 1;
        }
        return -1;
    }

    int SubKindSort(CItem a, CItem b)
    {
        if (a.pItemTemplateData.int_ItemSubType < b.pItemTemplateData.int_ItemSubType)
        {
            return -1;
        }
        else if (a.pItemTemplateData.int_ItemSubType < b.pItemTemplateData.int_ItemSubType)
        {
            return 1;
        }
        else
        {
            if (a.pItemTemplateData.int_UseClassID == RegistrationCharacterManager.instance.m_CurSelectCharData.GetClassID())
            {
                if (b.pItemTemplateData.int_UseClassID == RegistrationCharacterManager.instance.m_CurSelectCharData.GetClassID())
                {
                    return 0;
                }
                else
                {
                    return -1;
                }
            }
            else if (b.pItemTemplateData.int_UseClassID == RegistrationCharacterManager.instance.m_CurSelectCharData.GetClassID())
            {
                return 1;
            }

            if (a.pItemTemplateData.int_UseClassID < b.pItemTemplateData.int_UseClassID)
            {
                return -1;
            }
            else if (a.pItemTemplateData.int_UseClassID > b.pItemTemplateData.int_UseClassID)
            {
                return 1;
            }
            return 0;
        }
    }

    /// <summary>
    /// In awaken mode it always passes. In upgrade mode it fails once the base item's upgrade level
    /// has reached its cap. Example: a cap of 15 (awaken count × 5 + template cap + grade bonus)
    /// with the level at 15 returns false and stops the upgrade.
    /// </summary>
    bool CheckIsUpgrade()
    {
        int nMaxAwakenCount = m_SelectItemCard.pItemTemplateData.int_MaxAwakeningLv;
        int nMaxUpgrade = m_InvenItemCard.m_SlotItemData.AwakenCount * 5 + m_InvenItemCard.m_SlotItemData.pItemTemplateData.int_MaxUpgradeLv;

        if (m_InvenItemCard.m_SlotItemData.pItemTemplateData.int_ItemGrade == 2)
        {
            if (m_InvenItemCard.m_SlotItemData.ItemGrade == 3)
            {
                nMaxAwakenCount++;
                nMaxUpgrade += 5;
            }
            else if (m_InvenItemCard.m_SlotItemData.ItemGrade == 4)
            {
                nMaxAwakenCount += 2;
                nMaxUpgrade += 10;
            }
        }

        if (m_AwakenLabel.enabled)
        {
            return true;
        }

        if (nMaxUpgrade <= m_InvenItemCard.m_SlotItemData.UpgradeLevel)
        {
            MessageStringData messageData;
            if (m_InvenItemCard.m_SlotItemData.AwakenCount < nMaxAwakenCount)
            {
                messageData = MessageStringManager.instance.FindMessageTemplate(126004);
            }
            else
            {
                messageData = MessageStringManager.instance.FindMessageTemplate(126003);
            }
            return false;
        }

        return true;
    }

    /// <summary>
    /// Fails when a positive total exceeds the current gold, and opens a two-button box whose
    /// buttons call OnNeedGold or OnNormal_CANCEL by name on this gameObject. A total of zero or
    /// less always passes.
    /// </summary>
    bool CheckMyMoney()
    {
        if (m_nAllCost > 0 && m_nAllCost > DataMgr.instance.m_MyInfo.GetGold())
        {
            GUIMessageBoxElementAddMessageString AddMessageString = new GUIMessageBoxElementAddMessageString();

            AddMessageString.m_Type = GUIMessageBox.eBOXTYPE.NORMAL_TWO_BUTTON;
            AddMessageString.m_DelayTime = 0.0f;
            
            AddMessageString.m_TitleMessageID = 117009;
            AddMessageString.m_LeftFuncName = "OnNeedGold";
            AddMessageString.m_RightFuncName = "OnNormal_CANCEL";
            AddMessageString.m_MessageString = MessageStringManager.instance.FindMessageText(117011);
            AddMessageString.m_DataObject = gameObject;

            NGUIMgr.OpenMessageBox(AddMessageString);
            return false;
        }

        return true;
    }

    /// <summary>
    /// Takes the item out of the first slot that holds it, clearing that slot's effect children,
    /// then removes the choice mark from its row. If the item is in no slot, only the row lookup
    /// runs.
    /// </summary>
    void OutCardSlot(CItem pItem)
    {       
        for (int i = 0; i<m_SelectItemSlot.Length; i++)
        {
            if (pItem == m_SelectItemSlot[i].m_SlotItemData)
            {
                // Destroy is deferred to the end of the frame, so childCount and the GetChild
                // indices stay valid during this loop.
                for (int j = 0; j < m_LinkedEffect[i].transform.childCount; j++)
                {
                    Transform child = m_LinkedEffect[i].transform.GetChild(j);
                    Destroy(child.gameObject);
                }

                m_SelectItemSlot[i].m_SlotItemData = null;
                m_SelectItemSlot[i].gameObject.SetActiveRecursively(false);
                break;
            }
        }

        // Row i and data entry i refer to the same item, so the matching data index finds the row
        // to unmark.
        for (int i = 0; i<m_ItemInfoList.Count; i++)
        {
            if (pItem == m_ItemDataList[i])
            {
                m_ItemInfoList[i].SetChoiceImage(false);
                break;
            }
        }
    }

    /// <summary>
    /// Adds the item through StartSelectEffect unless four slots are already filled or an effect is
    /// running. The limit of four applies even when m_SelectItemSlot has more entries.
    /// </summary>
    void InCardSlot(CItem pItem)
    {
        int nSlotCount = 0;
        foreach (InvenItemSlot element in m_SelectItemSlot)
        {
            if (element.m_SlotItemData != null)
            {
                nSlotCount++;
            }
        }

        if (nSlotCount >= 4)
        {
            return;
        }

        if (m_bIsEffect)
        {
            return;
        }
        StartCoroutine(StartSelectEffect(pItem));
    }

    /// <summary>
    /// Spawns the select effect under the first empty slot's linked object, fills that same slot
    /// with the item and marks its row as chosen. Both loops find the same index because the slot
    /// is filled only after the first loop. After 0.3 s, m_bIsEffect is cleared and m_bIsOut is
    /// set, so the next select click removes the card.
    /// </summary>
    IEnumerator StartSelectEffect( CItem pItem )
    {
        Destroy(m_SelectEffectData);
        m_ActiveSelectEffect = null;
        m_SelectEffectData = null;

        for (int i = 0; i < m_SelectItemSlot.Length; i++)
        {
            if (m_SelectItemSlot[i].m_SlotItemData == null)
            {
                m_bIsEffect = true;
                // Instantiated at the origin, then parented and given an identity local transform,
                // so it sits exactly on the slot's anchor.
                m_ActiveSelectEffect = Instantiate(m_SelectEffect, Vector3.zero, Quaternion.identity) as GameObject;
                m_ActiveSelectEffect.transform.parent = m_LinkedEffect[i].transform;
                m_ActiveSelectEffect.transform.localPosition = Vector3.zero;
                m_ActiveSelectEffect.transform.localScale = Vector3.one;
                m_ActiveSelectEffect.transform.localRotation = Quaternion.identity;
                m_SelectEffectData = m_ActiveSelectEffect.GetComponent<EffectPackage>();
                break;
            }
        }

        for (int i = 0; i < m_SelectItemSlot.Length; i++)
        {
            if (m_SelectItemSlot[i].m_SlotItemData == null)
            {
                m_SelectItemSlot[i].SetItemData(pItem);
                m_SelectItemSlot[i].gameObject.SetActiveRecursively(true);
                break;
            }
        }

        for (int i = 0; i < m_ItemInfoList.Count; i++)
        {
            if (pItem == m_ItemDataList[i])
            {
                m_ItemInfoList[i].SetChoiceImage(true);
                break;
            }
        }

        yield return new WaitForSeconds(0.3f);

        m_bIsEffect = false;
        m_bIsOut = true;
    }

    /// <summary>
    /// Stores the mode, shows its label from the message template and resorts the list. A mode
    /// outside the switch, such as ITEM_SORT_INVALID, still becomes current and leaves the label
    /// unchanged.
    /// </summary>
    void SetSelectionName(eITEM_SORT eSort)
    {
        MessageStringData messageData = null;
        m_eCurItemSortType = eSort;
        switch (eSort)
        {
            case eITEM_SORT.ITEM_SORT_FIRST:
                messageData = MessageStringManager.instance.FindMessageTemplate(199077);
                if (messageData != null)
                {
                    m_SelectSortLabel.text = messageData.text_String;
                }
                break;
            case eITEM_SORT.ITEM_SORT_JOB:
                messageData = MessageStringManager.instance.FindMessageTemplate(199079);
                if (messageData != null)
                {
                    m_SelectSortLabel.text = messageData.text_String;
                }
                break;
            case eITEM_SORT.ITEM_SORT_GRADE:
                messageData = MessageStringManager.instance.FindMessageTemplate(199080);
                if (messageData != null)
                {
                    m_SelectSortLabel.text = messageData.text_String;
                }
                break;
            case eITEM_SORT.ITEM_SORT_WEIGHT:
                messageData = MessageStringManager.instance.FindMessageTemplate(199081);
                if (messageData != null)
                {
                    m_SelectSortLabel.text = messageData.text_String;
                }
                break;
            case eITEM_SORT.ITEM_SORT_UPGRADE:
                messageData = MessageStringManager.instance.FindMessageTemplate(199082);
                if (messageData != null)
                {
                    m_SelectSortLabel.text = messageData.text_String;
                }
                break;
            case eITEM_SORT.ITEM_SORT_KIND:
                messageData = MessageStringManager.instance.FindMessageTemplate(199083);
                if (messageData != null)
                {
                    m_SelectSortLabel.text = messageData.text_String;
                }
                break;
        }
        OnSelectionChange();
    }

    /// <summary>
    /// Rebuilds the list for the base item: it fetches fresh matches, sorts them for the mode and
    /// lays out the rows. FIRST and KIND keep the order as fetched. Without a base item it does
    /// nothing, and m_SelectItemCard is cleared first so SetItemList's automatic click only
    /// highlights.
    /// </summary>
    void OnSelectionChange()
    {
        if (m_InvenItemCard.m_SlotItemData == null)
        {
            return;
        }

        m_SelectItemCard = null;

        SetItemDataList(m_InvenItemCard.m_SlotItemData);
        switch (m_eCurItemSortType)
        {
            case eITEM_SORT.ITEM_SORT_JOB:
                m_ItemDataList.Sort(JobSort);
                break;
            case eITEM_SORT.ITEM_SORT_GRADE:
                m_ItemDataList.Sort(GradeSort);
                break;
            case eITEM_SORT.ITEM_SORT_WEIGHT:
                m_ItemDataList.Sort(WeightSort);
                break;
            case eITEM_SORT.ITEM_SORT_UPGRADE:
                m_ItemDataList.Sort(StrengthSort);
                break;
        }
        SetItemList();
    }

    /// <summary>
    /// Ignored unless the sort popup is showing. Buttons named "1" to "6" map to the six modes.
    /// Choosing the current mode does nothing; otherwise the list is resorted and the popup button
    /// tween plays.
    /// </summary>
    void ClickSortBtn(GameObject go)
    {
        if (!m_PopupTweenScale.gameObject.active)
        {
            return;
        }
        eITEM_SORT eSort = eITEM_SORT.ITEM_SORT_INVALID;
        switch (go.name)
        {
            case "1":
                eSort = eITEM_SORT.ITEM_SORT_FIRST;
                break;
            case "2":
                eSort = eITEM_SORT.ITEM_SORT_JOB;
                break;
            case "3":
                eSort = eITEM_SORT.ITEM_SORT_GRADE;
                break;
            case "4":
                eSort = eITEM_SORT.ITEM_SORT_WEIGHT;
                break;
            case "5":
                eSort = eITEM_SORT.ITEM_SORT_UPGRADE;
                break;
            case "6":
                eSort = eITEM_SORT.ITEM_SORT_KIND;
                break;
        }

        if (m_eCurItemSortType == eSort)
        {
            return;
        }

        SetSelectionName(eSort);

        m_PopupButtonTween.Play(true);
    }

    /// <summary>
    /// Toggles the highlighted item: it leaves its slot when m_bIsOut is set and otherwise goes
    /// into a free slot. Ignored while an effect is running. During the ready tutorial, it reports
    /// the press to the tutorial manager and only ever adds.
    /// </summary>
    void ClickSelectButton(GameObject go)
    {
        if (GameTutorialManager.ActiveSingleton() && GameTutorialManager.instance.GetCurrentTutorialMode() == GameTutorialManager.eGameTutorialMode.eGameTutorialMode_ReadyTutorial)
        {
            if (m_bIsEffect)
            {
                return;
            }
            m_bIsEffect = false;
            GameTutorialManager.instance.SetReadyIndicateButtonCheck(GameTutorialManager.eReadyTutorialBtn.eReadyTutorialBtn_SelectItemButton);

            if (m_bIsOut)
            {
            }
            else
            {
                InCardSlot(m_SelectItemCard);
            }
        }
        else
        {
            if (m_bIsEffect)
            {
                return;
            }
            m_bIsEffect = false;

            if (m_bIsOut)
            {
                OutCardSlot(m_SelectItemCard);
            }
            else
            {
                InCardSlot(m_SelectItemCard);
            }
        }
    }

    /// <summary>
    /// Click on a material slot. The click sound always plays, then the slot's item is removed,
    /// unless the slot is empty or an effect is running. During the ready tutorial, the click
    /// counts only if the slot has a CheckTouchButton child.
    /// </summary>
    void ClickOutSelectItem(GameObject go)
    {
        SoundMgr.instance.UISoundPlay(2010);
        if (GameTutorialManager.ActiveSingleton() && GameTutorialManager.instance.GetCurrentTutorialMode() == GameTutorialManager.eGameTutorialMode.eGameTutorialMode_ReadyTutorial)
        {
            GameObject SelectMouse = Util.FindChildObjectFromParent(go, "CheckTouchButton");
            if (SelectMouse == null)
            {
                return;
            }
        }

        InvenItemSlot pInvenItemCard = go.GetComponent<InvenItemSlot>();
        if (pInvenItemCard == null)
        {
            return;
        }

        if (pInvenItemCard.m_SlotItemData == null)
        {
            return;
        }

        if (m_bIsEffect)
        {
            return;
        }
        m_bIsEffect = false;
        OutCardSlot(pInvenItemCard.m_SlotItemData);
    }

    /// <summary>
    /// Click on a list row; rows with no data are ignored. A second click on the row that is
    /// already highlighted toggles it through ClickSelectButton before the highlight refresh.
    /// StartCoroutine runs StartSelectEffect up to its wait right away, so the slot check below
    /// already sees a card that was just added and sets m_bIsOut to match, with a different sound
    /// for each case.
    /// </summary>
    void ClickSelectItem(GameObject go)
    {
        UpgradeItemInfo pUpgradeItemInfo = go.GetComponent<UpgradeItemInfo>();
        if (pUpgradeItemInfo == null)
        {
            return;
        }

        if (pUpgradeItemInfo.m_SlotItemData == null)
        {
            return;
        }

        if (m_SelectItemCard == pUpgradeItemInfo.m_SlotItemData)
        {
            ClickSelectButton(null);
        }

        m_SelectInfo.SetActiveRecursively(true);

        for (int i = 0; i<m_ItemInfoList.Count; i++)
        {
            if (m_ItemInfoList[i].gameObject == go)
            {
                m_ItemInfoList[i].SetSelectImage(true);
                SetSelectItemCard(m_ItemDataList[i]);
            }
            else
            {
                m_ItemInfoList[i].SetSelectImage(false);
            }
        }

        foreach (InvenItemSlot element in m_SelectItemSlot)
        {
            if (m_SelectItemCard == element.m_SlotItemData)
            {
                m_bIsOut = true;
                SoundMgr.instance.UISoundPlay(2017);
                return;
            }
        }

        m_bIsOut = false;
        SoundMgr.instance.UISoundPlay(2010);
    }

    /// <summary>
    /// Checks run in this order: the tutorial gate, at least one filled slot, enough gold, then the
    /// level cap. If any slot item has ItemGrade 4 or more, the caution box is shown; otherwise the
    /// title and text depend on awaken mode. Every box calls OnItemUgprade or OnNormal_CANCEL by
    /// name on this gameObject.
    /// </summary>
    void ClickUpgradeBtn(GameObject go)
    {
        SoundMgr.instance.UISoundPlay(2000);
        if (GameTutorialManager.ActiveSingleton() && GameTutorialManager.instance.GetCurrentTutorialMode() == GameTutorialManager.eGameTutorialMode.eGameTutorialMode_ReadyTutorial)
        {
            GameObject SelectMouse = Util.FindChildObjectFromParent(gameObject, "CheckTouchButton");
            if (SelectMouse == null)
            {
                return;
            }
        }

        int nSlotCount = 0;
        int nSlotItemGrade = 0;
        foreach (InvenItemSlot element in m_SelectItemSlot)
        {
            if (element.m_SlotItemData != null)
            {
                nSlotCount++;

                if (element.m_SlotItemData.ItemGrade >= 4)
                {
                    nSlotItemGrade++;
                }
            }            
        }

        if (nSlotCount < 1)
        {
            return;
        }

        if (!CheckMyMoney())
        {
            return;
        }

        if (!CheckIsUpgrade())
        {
            return;
        }

        if (nSlotItemGrade > 0)
        {
            // 경고창
            UpgradeCaution();
        }
        else
        { 
            // 경고창
            string strItemName = GetConvertItemNameColor(m_InvenItemCard.m_SlotItemData);
            if (m_AwakenLabel.enabled)
            {
                GUIMessageBoxElementAddMessageString AddMessageString = new GUIMessageBoxElementAddMessageString();

                AddMessageString.m_Type = GUIMessageBox.eBOXTYPE.NORMAL_TWO_BUTTON;
                AddMessageString.m_DelayTime = 0.0f;

                AddMessageString.m_TitleMessageID = 126009;
                AddMessageString.m_LeftFuncName = "OnItemUgprade";
                AddMessageString.m_RightFuncName = "OnNormal_CANCEL";
                AddMessageString.m_MessageString = strItemName + MessageStringManager.instance.FindMessageText(126002);
                AddMessageString.m_DataObject = gameObject;
                
                NGUIMgr.OpenMessageBox(AddMessageString);
            }
            else
            {
                GUIMessageBoxElementAddMessageString AddMessageString = new GUIMessageBoxElementAddMessageString();

                AddMessageString.m_Type = GUIMessageBox.eBOXTYPE.NORMAL_TWO_BUTTON;
                AddMessageString.m_DelayTime = 0.0f;

                AddMessageString.m_TitleMessageID = 126008;
                AddMessageString.m_LeftFuncName = "OnItemUgprade";
                AddMessageString.m_RightFuncName = "OnNormal_CANCEL";
                AddMessageString.m_MessageString = strItemName + MessageStringManager.instance.FindMessageText(126001);
                AddMessageString.m_DataObject = gameObject;

                NGUIMgr.OpenMessageBox(AddMessageString);
            }
        }
    }

    /// <summary>
    /// Only plays the sort-click sound.
    /// </summary>
    void OnClickSort(GameObject go)
    {
        SoundMgr.instance.UISoundPlay(2001);
    }

    // 이동
    void ClickMyGemBtn(GameObject go)
    {
        GUIStore pStore = NGUIMgr.instance.FindUIComponent("GUIStore") as GUIStore;
        if (pStore == null)
        {
            Debug.LogError("info == null");
            return;
        }

        // 상점이 열려 있지 않으면 
        if (pStore.GetIsOpen() == false)
        {
            GUIBottomMenuBar pBottom = NGUIMgr.instance.FindUIComponent("GUIBottomMenuBar") as GUIBottomMenuBar;
            pBottom.ClickShop(null);            
        }

        pStore.EventSelectItemSlot(STORE_SLOT_TYPE.GEM);
        SoundMgr.instance.UISoundPlay(2000);
    }

    void ClickMyGoldBtn(GameObject go)
    {
        GUIStore pStore = NGUIMgr.instance.FindUIComponent("GUIStore") as GUIStore;
        if (pStore == null)
        {
            Debug.LogError("info == null");
            return;
        }

        // 상점이 열려 있지 않으면 
        if (pStore.GetIsOpen() == false)
        {
            GUIBottomMenuBar pBottom = NGUIMgr.instance.FindUIComponent("GUIBottomMenuBar") as GUIBottomMenuBar;
            pBottom.ClickShop(null);
        }

        pStore.EventSelectItemSlot(STORE_SLOT_TYPE.GOLD);
        SoundMgr.instance.UISoundPlay(2000);
    }

    /// <summary>
    /// During the ready tutorial the click sound still plays, but the window stays open.
    /// </summary>
    void CloseButton(GameObject go)
    {
        SoundMgr.instance.UISoundPlay(2003);
        if (GameTutorialManager.ActiveSingleton() && GameTutorialManager.instance.GetCurrentTutorialMode() == GameTutorialManager.eGameTutorialMode.eGameTutorialMode_ReadyTutorial)
        {
            return;
        }

        CloseWindow();
    }

    /// <summary>
    /// Per-frame refresh, skipped while no base item is set, which includes after CloseWindow has
    /// cleared it. m_nAllCost, which CheckMyMoney reads, is refreshed only here.
    /// </summary>
    void Update()
    {
        if (m_InvenItemCard.m_SlotItemData == null)
        {
            return;
        }

        m_MyGold.text = DataMgr.instance.m_MyInfo.GetGold().ToString();
        m_MyGem.text = DataMgr.instance.m_MyInfo.GetGem().ToString();

        SetUpgradeItemType();
        SetInvenCardLabel();
        SetAllUpgradeCost();

        EffectProcess();
    }

    /// <summary>
    /// Puts an NGUI colour tag for grades general through legend in front of the item name and
    /// closes it with [-]. Other grades get the name and [-] with no opening tag.
    /// </summary>
    string GetConvertItemNameColor(CItem pItem)
    {
        string text = string.Empty;
        switch ((ITEM_GRADE)pItem.ItemGrade)
        {
            case ITEM_GRADE.ITEM_GRADE_GENERAL:// 일반
                text = "[C0C0C0]";
                break;
            case ITEM_GRADE.ITEM_GRADE_ADVANCED:// 고급
                text = "[76CD19]";
                break;
            case ITEM_GRADE.ITEM_GRADE_RARE:// 레어
                text = "[187CD4]";
                break;
            case ITEM_GRADE.ITEM_GRADE_HERO:// 영웅
                text = "[D48718]";
                break;
            case ITEM_GRADE.ITEM_GRADE_LEGEND:// 전설
                text = "[E51FD0]";
                break;
        }

        text += pItem.pItemTemplateData.text_ItemName + "[-]";
        return text;
    }

    void CreateIconImage(UISprite TmpSprite, string ImageName, string AtlasName)
    {
        GameObject IconPrefabObj = IconPrefabManager.instance.GetIconPrefabObject(AtlasName);
        if (IconPrefabObj == null)
        {
            Debug.LogError("Not Found IconPrefab");
            return;
        }

        UIAtlas TmpAtls = IconPrefabObj.GetComponent<UIAtlas>();
        TmpSprite.atlas = TmpAtls;

        if (TmpSprite.atlas != null)
        {
            UIAtlas.Sprite TmpSpriteData = TmpSprite.atlas.GetSprite(ImageName);
            if (TmpSpriteData != null)
            {
                TmpSprite.enabled = true;
                TmpSprite.spriteName = ImageName;
                TmpSprite.MakePixelPerfect();
            }
        }
    }

    /// <summary>
    /// Releases the select effect once its EffectPackage sets bDeleteFlag; until then, the instance
    /// stays tracked.
    /// </summary>
    void EffectProcess()
    {
        if (m_SelectEffectData != null)
        {
            if (m_SelectEffectData.bDeleteFlag)
            {
                Destroy(m_ActiveSelectEffect);
                m_ActiveSelectEffect = null;
                m_SelectEffectData = null;
            }
        }
    }

    /// <summary>
    /// Destroys the tracked effect and every child under each slot's linked object. Slot i uses
    /// m_LinkedEffect[i], so that array must be at least as long as m_SelectItemSlot.
    /// </summary>
    void ClearEffect()
    {
        if (m_SelectEffectData != null)
        {
            Destroy(m_ActiveSelectEffect);
            m_ActiveSelectEffect = null;
            m_SelectEffectData = null;
        }

        for (int i = 0; i < m_SelectItemSlot.Length; i++)
        {
            for (int j = 0; j < m_LinkedEffect[i].transform.childCount; j++)
            {
                Transform child = m_LinkedEffect[i].transform.GetChild(j);
                Destroy(child.gameObject);
            }
        }
    }

    /// <summary>
    /// Drops the base item and all slot items without touching the UI. This stops Update's
    /// per-frame work until SetData runs again.
    /// </summary>
    void ClearData()
    {
        m_InvenItemCard.m_SlotItemData = null;
        foreach (InvenItemSlot element in m_SelectItemSlot)
        {
            element.m_SlotItemData = null;
        }
    }

    /// <summary>
    /// Returns to the dialog that opened the window. From character info, it sets Ready_For_Game's
    /// open type, calls OpenDialog(ITEMUPGRADE) on the bottom bar and reselects the base item among
    /// the equipped items; from anywhere else, it opens the inventory. If either UI component is
    /// missing, it returns early and clears nothing.
    /// </summary>
    public void CloseWindow()
    {
        Ready_For_Game pReadyForGame = NGUIMgr.instance.FindUIComponent("Ready_For_Game") as Ready_For_Game;
        if (pReadyForGame == null)
        {
            Debug.LogError("Ready_For_Game == null");
            return;
        }

        GUIBottomMenuBar pBottomMenuBar = NGUIMgr.instance.FindUIComponent("GUIBottomMenuBar") as GUIBottomMenuBar;
        if (pBottomMenuBar == null)
        {
            Debug.LogError("GUIBottomMenuBar == null");
            return;
        }

        if (m_OpenDialogType == OPEN_DIALOG_TYPE.CHARINFO)
        {
            pReadyForGame.m_Current_OpenType = OPEN_DIALOG_TYPE.CHARINFO;
            pBottomMenuBar.OpenDialog(OPEN_DIALOG_TYPE.ITEMUPGRADE);

            // 선택 한 아이템으로.
            List<CItem> CharInfoItemList = pReadyForGame.CharInfo.GetEquiItemList();
            foreach (CItem element in CharInfoItemList)
            {
                if (m_InvenItemCard.m_SlotItemData == element)
                {
                    pReadyForGame.CharInfo.SetSelectEquiSlot(element);
                    break;
                }
            }
        }
        else
        {
            pBottomMenuBar.OpenDialog(OPEN_DIALOG_TYPE.INVENTROY);
        }

        m_OpenDialogType = OPEN_DIALOG_TYPE.CHARINFO;

        // Clearing runs last because the equipped-item search above still needs the base item.
        ClearEffect();
        ClearData();
    }

    /// <summary>
    /// Confirmation box shown when any material has grade 4 or more. The coloured item name is
    /// formatted into the text of message 126010.
    /// </summary>
    void UpgradeCaution()
    {
        // 경고창
        string strItemName = GetConvertItemNameColor(m_InvenItemCard.m_SlotItemData);
        GUIMessageBoxElementAddMessageString AddMessageString = new GUIMessageBoxElementAddMessageString();

        AddMessageString.m_Type = GUIMessageBox.eBOXTYPE.NORMAL_TWO_BUTTON;
        AddMessageString.m_DelayTime = 0.0f;

        AddMessageString.m_TitleMessageID = 126008;
        AddMessageString.m_LeftFuncName = "OnItemUgprade";
        AddMessageString.m_RightFuncName = "OnNormal_CANCEL";
        AddMessageString.m_MessageString = string.Format(MessageStringManager.instance.FindMessageText(126010), strItemName);
        AddMessageString.m_DataObject = gameObject;

        NGUIMgr.OpenMessageBox(AddMessageString);
    }
}
