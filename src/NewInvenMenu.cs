/*
 * Drives an NGUI inventory screen: a scrolling ring of category tabs, a grid of item slots below
 * it, and buttons for equipping, selling, registering consumables and upgrading. SetItemContainer
 * copies the item list and splits it into per-category lists. SetOpenInvenItem, SetSelectionName
 * and OnSelectionChange sort the active category and pass it to CreateTabItem, which places the
 * current character's equipped items ahead of the inventory items in a reused pool of
 * InvenItemSlot objects. Update keeps the tab ring endless by adding or removing one whole block
 * of tabs when a probe near the viewport centre passes either end. Open(true) builds the tab data,
 * the tab objects and m_nRealItemTypeDataCount, and the ring code depends on all three.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class NewInvenMenu : MonoBehaviour
{
	/// <summary>
	/// Categories bound position by position to m_ItemTypeTapList. Open fills it with two
	/// back-to-back copies of the WEAPONTAB..OPENSLOT range, and the ring code grows or trims it
	/// one whole copy at a time, so it repeats with period m_nRealItemTypeDataCount.
	/// </summary>
	public List<CHAR_SUBTAB> m_ItemTypeDataList = new List<CHAR_SUBTAB>();

	/// <summary>
	/// Tab objects under m_ListGrid in left-to-right order; tab i shows m_ItemTypeDataList[i]. The
	/// binding loops index this list by the data count, so it must be at least as long as the data
	/// list.
	/// </summary>
	public List<ItemTypeTab> m_ItemTypeTapList = new List<ItemTypeTab>();

	/// <summary>
	/// Position of the selected tab, reduced modulo m_nRealItemTypeDataCount; -1 means none yet.
	/// SelectItemType scrolls relative to it but does not update it; SetOpenInvenItem does.
	/// </summary>
	public int m_nCurSelectIndex = -1;

	public GameObject m_ItemTypeTapInfo;

	/// <summary>
	/// Tab component last clicked; UpdateTapTypeSelectLabel looks it up every frame to fill the
	/// centre and neighbour labels.
	/// </summary>
	public ItemTypeTab m_CurItemType;

	public UIPanel m_ListPanel;

	public UIDraggablePanel m_ListPanelDraggablePanel;

	public UIGrid m_ListGrid;

	public UIPanel m_InvenItemPanel;

	public CustomUIGrid m_InvenItemGrid;

	public UIDraggablePanel m_InvenDraggablePanel;

	private int m_InvenItemType;

	/// <summary>
	/// Copy of the whole item list given to SetItemContainer, in the caller's order; the ALL tab
	/// and GetItemData read it, and the category lists below are filled from it.
	/// </summary>
	public List<CItem> m_TempItemList = new List<CItem>();

	/// <summary>
	/// Category lists are filled by SetInvenTabContainer in reverse order of m_TempItemList;
	/// SetOpenInvenItem sorts them in place, so their order follows the last sort applied there.
	/// </summary>
	public List<CItem> m_WeaponList = new List<CItem>();

	public List<CItem> m_ArmorList = new List<CItem>();

	public List<CItem> m_AccessoryList = new List<CItem>();

	public List<CItem> m_ConsumablesList = new List<CItem>();

	public List<CItem> m_CostumList = new List<CItem>();

	public List<CItem> m_TheOtherList = new List<CItem>();

	/// <summary>
	/// Pool of item slots under m_InvenItemGrid. CreateTabItem and SetEquipSlot grow it as needed
	/// and hide surplus slots instead of destroying them; the first slots hold the equipped items
	/// and the rest the tab's inventory items.
	/// </summary>
	public List<InvenItemSlot> m_ListItem = new List<InvenItemSlot>();

	public GameObject m_ItemPerfab;

	/// <summary>
	/// Category the grid shows; SetOpenInvenItem returns early for this same tab unless
	/// isResetInven is set.
	/// </summary>
	public CHAR_SUBTAB m_CurrentItemTab;

	/// <summary>
	/// Detail panel for the selected item; its GetSelectItem result drives the equip, sell,
	/// register and upgrade handlers.
	/// </summary>
	public InvenItemData m_ItemData;

	public GameObject m_EquipBtn;

	public GameObject m_SellBtn;

	public GameObject m_RegisterBtn;

	public GameObject m_StrengthBtn;

	public CustomUILabel m_EquipBtn_Label;

	public CustomUILabel m_SellBtn_Label;

	public CustomUILabel m_RegisterBtn_Label;

	public UISlicedSprite m_Equip_BtnBaseSprite;

	public UISlicedSprite m_Strength_BtnBaseSprite;

	public UISlicedSprite m_Sell_BtnBaseSprite;

	public bool m_isRegisterItem;

	public UISprite m_ArrowSprite;

	/// <summary>
	/// Equip slot stored by SetSlotID; EquipItemSort puts items for this slot first.
	/// </summary>
	private EQUIP_SLOT_ID m_Slot_ID;

	/// <summary>
	/// When true, the next SetOpenInvenItem call rebuilds even if the tab is unchanged; that call
	/// clears it again.
	/// </summary>
	public bool isResetInven;

	public UIButtonTween m_PopupButtonTween;

	public TweenScale m_PopupTweenScale;

	public UILabel m_SelectSortLabel;

	/// <summary>
	/// Active sort mode. SetSelectionName sets it and updates the label, and both SortInven and
	/// OnSelectionChange switch on it.
	/// </summary>
	private eITEM_SORT m_eCurItemSortType;

	/// <summary>
	/// Length of one WEAPONTAB..OPENSLOT run, set by Open. The ring code adds and removes tabs in
	/// blocks of this size, and SetOpenInvenItem reduces tab positions modulo it.
	/// </summary>
	public int m_nRealItemTypeDataCount;

	public UILabel m_SelectGachaSlot;

	public UILabel m_LeftGachaSlot;

	public UILabel m_RightGachSlot;

	public GameObject Gold_Icon;

	public GameObject Rubi_Icon;

	public GameObject Inven_Icon;

	/// <summary>
	/// Passed to CreateTabItem by OnSelectionChange. When true, the grid's child scales are reset
	/// and the spring panel is snapped; when false, the grid springs into its new layout.
	/// </summary>
	public bool m_bInitReposition = true;

	/// <summary>
	/// Set by Open. CheckTapType holds it false while it scrolls and rebuilds.
	/// </summary>
	public bool m_IsOpen;

	/// <summary>
	/// Setting this only stores the mode; the label and grid change only when SetSelectionName or
	/// OnSelectionChange next runs.
	/// </summary>
	public eITEM_SORT ItemSort
	{
		get
		{
			return this.m_eCurItemSortType;
		}
		set
		{
			this.m_eCurItemSortType = value;
		}
	}

	private void Awake()
	{
		// -1 marks that no tab is selected; SelectItemType resets any stored value below 1 to 0
		// before computing the scroll distance.
		this.m_nCurSelectIndex = -1;
	}

	private void OnDestroy()
	{
		// Drops scene references and empties the item lists. The lists are nulled as well, which
		// is why AllDeleteItemList checks m_ListItem for null.
		this.m_ListPanel = null;
		this.m_ListPanelDraggablePanel = null;
		this.m_ListGrid = null;
		this.m_InvenItemPanel = null;
		this.m_InvenItemGrid = null;
		this.m_InvenDraggablePanel = null;
		this.m_ItemPerfab = null;
		this.m_TempItemList.Clear();
		this.m_TempItemList = null;
		this.m_WeaponList.Clear();
		this.m_WeaponList = null;
		this.m_ArmorList.Clear();
		this.m_ArmorList = null;
		this.m_AccessoryList.Clear();
		this.m_AccessoryList = null;
		this.m_CostumList.Clear();
		this.m_CostumList = null;
		this.m_ConsumablesList.Clear();
		this.m_ConsumablesList = null;
		this.m_TheOtherList.Clear();
		this.m_TheOtherList = null;
		this.m_ListItem.Clear();
		this.m_ListItem = null;
		this.m_ItemData = null;
		this.m_EquipBtn = null;
		this.m_SellBtn = null;
		this.m_RegisterBtn = null;
		this.m_StrengthBtn = null;
		this.m_ArrowSprite = null;
		this.m_PopupButtonTween = null;
		this.m_PopupTweenScale = null;
		this.m_SelectSortLabel = null;
		this.Gold_Icon = null;
		this.Rubi_Icon = null;
		this.Inven_Icon = null;
		this.m_EquipBtn_Label = null;
		this.m_SellBtn_Label = null;
		this.m_RegisterBtn_Label = null;
		this.m_Equip_BtnBaseSprite = null;
		this.m_Strength_BtnBaseSprite = null;
		this.m_Sell_BtnBaseSprite = null;
	}

	/// <summary>
	/// Shows or hides the menu. Opening first rebuilds the grid through Init, then rebuilds the tab
	/// data as two back-to-back copies of the category range so the ring can scroll both ways. With
	/// six categories, for example, the data list holds twelve entries and m_nRealItemTypeDataCount
	/// is six. Closing clears the detail panel's item.
	/// </summary>
	public void Open(bool flg)
	{
		base.gameObject.SetActiveRecursively(flg);
		this.m_IsOpen = flg;
		if (flg)
		{
			this.Init();
			this.m_ItemTypeDataList.Clear();
			// The ++ loop steps through every CHAR_SUBTAB value from WEAPONTAB up to, but not
			// including, OPENSLOT; that run forms one block of categories.
			for (CHAR_SUBTAB tab = CHAR_SUBTAB.WEAPONTAB; tab < CHAR_SUBTAB.OPENSLOT; tab++)
			{
				this.m_ItemTypeDataList.Add(tab);
			}
			this.m_nRealItemTypeDataCount = this.m_ItemTypeDataList.Count;
			for (CHAR_SUBTAB tab = CHAR_SUBTAB.WEAPONTAB; tab < CHAR_SUBTAB.OPENSLOT; tab++)
			{
				this.m_ItemTypeDataList.Add(tab);
			}
			// This happens only when the category range is empty; the tab ring is then left as it
			// was.
			if (this.m_ItemTypeDataList.Count < 1)
			{
				return;
			}
			// Tabs are only added here, never removed, so reopening reuses existing tab objects
			// and creates only the missing ones.
			if (this.m_ItemTypeDataList.Count != this.m_ItemTypeTapList.Count && this.m_ItemTypeDataList.Count > this.m_ItemTypeTapList.Count)
			{
				for (int i = this.m_ItemTypeTapList.Count; i < this.m_ItemTypeDataList.Count; i++)
				{
					this.AddItemTypeElement(i);
				}
			}
			this.RefreshAddItemTypeInfo();
			// During the ready tutorial the menu is forced to the weapon tab and tab scrolling is
			// blocked.
			if (GameTutorialManager.ActiveSingleton() && GameTutorialManager.instance.GetCurrentTutorialMode() == GameTutorialManager.eGameTutorialMode.eGameTutorialMode_ReadyTutorial)
			{
				GameTutorialManager.instance.SetCurrentReadySection(GameTutorialManager.eReadyTutorialSection.eReadyTutorialSection_InvenWeaponScene);
				GameTutorialManager.instance.BlockInvenScroll();
				this.CheckTapType(CHAR_SUBTAB.WEAPONTAB);
			}
		}
		else
		{
			// Clearing the panel's item on close means a reopen starts with nothing selected.
			this.m_ItemData.SetItemData(null);
		}
	}

	/// <summary>
	/// Instantiates one tab from m_ItemTypeTapInfo under the list grid and names it with its index;
	/// the ring methods later parse that numeric name to number neighbouring tabs. On failure it
	/// logs and adds nothing.
	/// </summary>
	private void AddItemTypeElement(int nIndex)
	{
		GameObject gameObject = NGUITools.AddChild(this.m_ListGrid.gameObject, this.m_ItemTypeTapInfo);
		if (gameObject == null)
		{
			UnityEngine.Debug.LogError("obj == null");
			return;
		}
		gameObject.name = nIndex.ToString();
		ItemTypeTab component = gameObject.GetComponent<ItemTypeTab>();
		if (component == null)
		{
			UnityEngine.Debug.LogError("addData == null");
			return;
		}
		this.m_ItemTypeTapList.Add(component);
	}

	/// <summary>
	/// Destroys the tab at index and removes it from the list; an out-of-range index only logs.
	/// Callers also trim m_ItemTypeDataList to keep the two lists aligned.
	/// </summary>
	private void DeleteItemTypeElement(int index)
	{
		if (this.m_ItemTypeTapList.Count < index + 1)
		{
			UnityEngine.Debug.LogError("m_ItemTypeTapList.Count : " + (index + 1).ToString());
			return;
		}
		NGUITools.Destroy(this.m_ItemTypeTapList[index].gameObject);
		this.m_ItemTypeTapList.RemoveAt(index);
	}

	/// <summary>
	/// Binds each data entry to the tab at the same position. It indexes the tab list by the data
	/// count, so there must be at least as many tabs as data entries.
	/// </summary>
	private void RefreshAddItemTypeInfo()
	{
		for (int i = 0; i < this.m_ItemTypeDataList.Count; i++)
		{
			this.m_ItemTypeTapList[i].SetData(this, this.m_ItemTypeDataList[i]);
		}
	}

	/// <summary>
	/// Resets the grid and sort state on open. SetOpenInvenItem gets the current tab, so it
	/// rebuilds only when isResetInven is set. SetSelectionName then rebuilds through
	/// OnSelectionChange, and the direct OnSelectionChange call rebuilds once more. The sort popup
	/// is hidden and reset, the buttons are matched to the tab, and the store's Sell_Check flag is
	/// cleared so ClickSellButton can proceed.
	/// </summary>
	private void Init()
	{
		this.SetOpenInvenItem(null, this.m_CurrentItemTab, true);
		this.SetSelectionName(this.m_eCurItemSortType);
		this.OnSelectionChange();
		if (this.m_PopupTweenScale != null)
		{
			this.m_PopupTweenScale.gameObject.SetActiveRecursively(false);
			this.m_PopupTweenScale.Reset();
		}
		this.SetUIButton();
		Store_BaseDataManager.instance.Sell_Check = false;
	}

	/// <summary>
	/// Switches the grid to a tab. When a tab component is passed, its position is stored modulo
	/// m_nRealItemTypeDataCount, so with six categories the tab at position 8 gives index 2. The
	/// chosen list is sorted in place and passed to CreateTabItem. The ALL tab is the exception: it
	/// builds a fresh list of the non-consumables in m_TempItemList order. Afterwards the buttons
	/// update and the grid's CustomUILeftOnChild, if present, recentres.
	/// </summary>
	public void SetOpenInvenItem(ItemTypeTab script, CHAR_SUBTAB TabType, bool bInitRepostion)
	{
		if (!this.isResetInven && this.m_CurrentItemTab == TabType)
		{
			return;
		}
		if (script != null)
		{
			for (int i = 0; i < this.m_ItemTypeTapList.Count; i++)
			{
				if (script == this.m_ItemTypeTapList[i])
				{
					this.m_CurItemType = this.m_ItemTypeTapList[i];
					// The modulo maps either copy of a repeated tab to the same index; it relies
					// on Open having set a nonzero m_nRealItemTypeDataCount.
					this.m_nCurSelectIndex = i % this.m_nRealItemTypeDataCount;
					this.SetSelectionName(this.m_eCurItemSortType);
				}
			}
		}
		// Cleared before the rebuild so a forced reset applies to this one call only.
		this.isResetInven = false;
		this.m_CurrentItemTab = TabType;
		switch (TabType)
		{
		case CHAR_SUBTAB.ALLITEMTAB:
		{
			List<CItem> list = new List<CItem>();
			list.Clear();
			foreach (CItem current in this.m_TempItemList)
			{
				// Consumables stay off the ALL tab; they appear only on the consumables tab.
				if (current.pItemTemplateData.int_ItemType != ITEM_TYPE.ITEM_TYPE_CONSUMPTION)
				{
					list.Add(current);
				}
			}
			this.SortInven(list);
			this.CreateTabItem(list, bInitRepostion);
			break;
		}
		case CHAR_SUBTAB.WEAPONTAB:
			this.SortInven(this.m_WeaponList);
			this.CreateTabItem(this.m_WeaponList, bInitRepostion);
			break;
		case CHAR_SUBTAB.ARMORTAB:
			this.SortInven(this.m_ArmorList);
			this.CreateTabItem(this.m_ArmorList, bInitRepostion);
			break;
		case CHAR_SUBTAB.ACCESSORYTAB:
			this.SortInven(this.m_AccessoryList);
			this.CreateTabItem(this.m_AccessoryList, bInitRepostion);
			break;
		case CHAR_SUBTAB.CONSUMABLESTAB:
			this.SortInven(this.m_ConsumablesList);
			this.CreateTabItem(this.m_ConsumablesList, bInitRepostion);
			break;
		case CHAR_SUBTAB.COSTUMETAB:
			this.SortInven(this.m_CostumList);
			this.CreateTabItem(this.m_CostumList, bInitRepostion);
			break;
		case CHAR_SUBTAB.OTHERTAB:
			this.SortInven(this.m_TheOtherList);
			this.CreateTabItem(this.m_TheOtherList, bInitRepostion);
			break;
		}
		this.SetUIButton();
		CustomUILeftOnChild component = this.m_InvenItemGrid.gameObject.GetComponent<CustomUILeftOnChild>();
		if (component != null)
		{
			component.Recenter();
		}
	}

	/// <summary>
	/// Sorts tempList in place by the active mode. FIRST, KIND and any mode not listed keep the
	/// current order, and WEAR reuses JobSort. EQUIP uses PotionSort on the consumables tab and
	/// EquipItemSort on every other tab.
	/// </summary>
	private void SortInven(List<CItem> tempList)
	{
		switch (this.m_eCurItemSortType)
		{
		case eITEM_SORT.ITEM_SORT_FIRST:
			break;
		case eITEM_SORT.ITEM_SORT_JOB:
			tempList.Sort(new Comparison<CItem>(this.JobSort));
			break;
		case eITEM_SORT.ITEM_SORT_GRADE:
			tempList.Sort(new Comparison<CItem>(this.GradeSort));
			break;
		case eITEM_SORT.ITEM_SORT_WEIGHT:
			tempList.Sort(new Comparison<CItem>(this.WeightSort));
			break;
		case eITEM_SORT.ITEM_SORT_UPGRADE:
			tempList.Sort(new Comparison<CItem>(this.StrengthSort));
			break;
		case eITEM_SORT.ITEM_SORT_WEAR:
			tempList.Sort(new Comparison<CItem>(this.JobSort));
			break;
		case eITEM_SORT.ITEM_SORT_EQUIP:
			// EQUIP has no case in SetSelectionName, so its label is set here from message 199078
			// each time this sort runs.
			this.m_SelectSortLabel.text = MessageStringManager.instance.FindMessageText(199078);
			if (this.m_CurrentItemTab == CHAR_SUBTAB.CONSUMABLESTAB)
			{
				tempList.Sort(new Comparison<CItem>(this.PotionSort));
			}
			else
			{
				tempList.Sort(new Comparison<CItem>(this.EquipItemSort));
			}
			break;
		}
	}

	/// <summary>
	/// Scrolls the tab ring to the first tab of the given category. It then reapplies the current
	/// sort, which rebuilds the grid for m_CurrentItemTab (not changed here). m_IsOpen is false
	/// while this runs and true afterwards, even if it was false on entry. With no list grid or no
	/// matching tab, only the buttons update.
	/// </summary>
	public void CheckTapType(CHAR_SUBTAB tabtype)
	{
		this.m_IsOpen = false;
		if (this.m_ListGrid != null)
		{
			for (int i = 0; i < this.m_ItemTypeTapList.Count; i++)
			{
				if (this.m_ItemTypeTapList[i].m_ItemType == tabtype)
				{
					this.SelectItemType(i);
					this.SetSelectionName(this.m_eCurItemSortType);
					break;
				}
			}
		}
		this.m_IsOpen = true;
		this.SetUIButton();
	}

	/// <summary>
	/// Fills the first pool slots with the current character's equipped items for this tab and
	/// returns them. ALL takes every non-consumable, and the weapon, armour and accessory tabs each
	/// match one item type. The costume tab matches costume armour only. Other tabs keep
	/// ITEM_TYPE_NONE and match only items of that type. The pool grows if needed, but slots are
	/// activated later by CreateTabItem.
	/// </summary>
	private List<CItem> SetEquipSlot()
	{
		List<CItem> equipItems = ItemProcessManager.instance.FindEquipItemList(RegistrationCharacterManager.instance.m_CurSelectCharData.CharSN);
		ITEM_TYPE itemType = ITEM_TYPE.ITEM_TYPE_NONE;
		switch (this.m_CurrentItemTab)
		{
		case CHAR_SUBTAB.ALLITEMTAB:
			break;
		case CHAR_SUBTAB.WEAPONTAB:
			itemType = ITEM_TYPE.ITEM_TYPE_WEAPON;
			break;
		case CHAR_SUBTAB.ARMORTAB:
			itemType = ITEM_TYPE.ITEM_TYPE_ARMOR;
			break;
		case CHAR_SUBTAB.ACCESSORYTAB:
			itemType = ITEM_TYPE.ITEM_TYPE_ACCESSORY;
			break;
		case CHAR_SUBTAB.COSTUMETAB:
			itemType = ITEM_TYPE.ITEM_TYPE_COSTUME_ARMOR;
			break;
		}
		List<CItem> result = new List<CItem>();
		result.Clear();
		foreach (CItem current in equipItems)
		{
			if (this.m_CurrentItemTab == CHAR_SUBTAB.ALLITEMTAB)
			{
				if (current.pItemTemplateData.int_ItemType != ITEM_TYPE.ITEM_TYPE_CONSUMPTION)
				{
					result.Add(current);
				}
			}
			else if (current.pItemTemplateData.int_ItemType == itemType)
			{
				result.Add(current);
			}
		}
		if (result != null)
		{
			// Grows the pool so every equipped item has a slot before the fill loop indexes it.
			if (result.Count != this.m_ListItem.Count && result.Count > this.m_ListItem.Count)
			{
				for (int i = this.m_ListItem.Count; i < result.Count; i++)
				{
					this.AddItemList();
				}
			}
			for (int j = 0; j < result.Count; j++)
			{
				this.m_ListItem[j].SetItemData(result[j]);
			}
			// With no equipped items for this tab, the detail panel is reset to its default;
			// CreateTabItem may reset it again when the whole list is empty.
			if (result.Count == 0)
			{
				this.m_ItemData.DefultItemData();
			}
		}
		return result;
	}

	/// <summary>
	/// Lays out a tab with the equipped items first, then TempList. Example: 2 equipped, 5 listed
	/// and 10 pooled slots give slots 0-1 equipped, 2-6 listed and 7-9 hidden; with only 3 pooled
	/// slots the pool first grows to 7. The scroll panel is then pinned or reset, and the grid is
	/// snapped (bInitReposition) or sprung into place.
	/// </summary>
	private void CreateTabItem(List<CItem> TempList, bool bInitReposition)
	{
		List<CItem> equipList = this.SetEquipSlot();
		int totalCount = equipList.Count + TempList.Count;
		if (TempList != null)
		{
			if (totalCount != this.m_ListItem.Count && totalCount > this.m_ListItem.Count)
			{
				for (int i = this.m_ListItem.Count; i < totalCount; i++)
				{
					this.AddItemList();
				}
			}
			for (int j = 0; j < totalCount; j++)
			{
				this.ActiveListItem(j);
			}
			// Hides surplus slots from the end backwards; they stay in the pool for later
			// rebuilds.
			for (int k = this.m_ListItem.Count; k > totalCount; k--)
			{
				this.DeActiveListItem(k - 1);
			}
			for (int l = 0; l < TempList.Count; l++)
			{
				// Offset by the equipped count so inventory items follow the equipped ones that
				// SetEquipSlot already placed.
				this.m_ListItem[equipList.Count + l].SetItemData(TempList[l]);
			}
			if (totalCount == 0)
			{
				this.m_ItemData.DefultItemData();
			}
			// ClickEquipButton clears SlotReposition, so the next rebuild skips this pinning; the
			// flag is set true again at the end of this method.
			if (ItemProcessManager.instance.SlotReposition && this.m_InvenDraggablePanel != null)
			{
				if (this.m_bInitReposition)
				{
					this.m_InvenDraggablePanel.ResetPosition();
				}
				UIPanel component = this.m_InvenDraggablePanel.gameObject.GetComponent<UIPanel>();
				if (component != null)
				{
					Vector3 localPosition = component.gameObject.transform.localPosition;
					// Fixed panel offset (y -42, clip centre y -20) applied after each
					// repositioning rebuild.
					localPosition.y = -42f;
					component.gameObject.transform.localPosition = localPosition;
					Vector4 clipRange = component.clipRange;
					clipRange.y = -20f;
					component.clipRange = clipRange;
				}
			}
			if (bInitReposition)
			{
				this.m_InvenItemGrid.InitChildObjectScale();
				if (this.m_InvenItemGrid.transform.parent != null)
				{
					GameObject gameObject = this.m_InvenItemGrid.transform.parent.gameObject;
					SpringPanel component2 = gameObject.GetComponent<SpringPanel>();
					if (component2 != null)
					{
						// Snaps the spring panel's target and moves its object to the same y as
						// the panel pinning above.
						component2.CoercionUpdate(-51.4f, -22.4f);
						Vector3 localPosition2 = component2.gameObject.transform.localPosition;
						localPosition2.y = -42f;
						component2.gameObject.transform.localPosition = localPosition2;
					}
				}
			}
			else
			{
				// Without the initial reposition, the grid animates into the new layout instead of
				// snapping.
				this.m_InvenItemGrid.bIsActiveSpring = true;
				this.m_InvenItemGrid.Reposition();
			}
			ItemProcessManager.instance.SlotReposition = true;
		}
	}

	/// <summary>
	/// Adds one slot from m_ItemPerfab under the item grid at unit scale and appends its
	/// InvenItemSlot to the pool.
	/// </summary>
	private void AddItemList()
	{
		GameObject gameObject = NGUITools.AddChild(this.m_InvenItemGrid.gameObject, this.m_ItemPerfab);
		if (gameObject == null)
		{
			UnityEngine.Debug.LogError("tempObj == null");
			return;
		}
		gameObject.transform.parent = this.m_InvenItemGrid.transform;
		gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
		InvenItemSlot invenItemSlot = gameObject.GetComponent("InvenItemSlot") as InvenItemSlot;
		this.m_ListItem.Add(invenItemSlot);
	}

	/// <summary>
	/// Passes the slot at index to NGUITools.Destroy and removes it from the pool; index must be in
	/// range.
	/// </summary>
	private void DeleteItemList(int index)
	{
		NGUITools.Destroy(this.m_ListItem[index]);
		this.m_ListItem.RemoveAt(index);
	}

	/// <summary>
	/// Destroys the slot objects and clears the pool. The next rebuild will create new slots.
	/// </summary>
	public void AllDeleteItemList()
	{
		if (this.m_ListItem == null)
		{
			return;
		}
		foreach (InvenItemSlot item in this.m_ListItem)
		{
			NGUITools.Destroy(item.gameObject);
		}
		// Cleared after the loop because removing entries inside the foreach would invalidate the
		// enumerator.
		this.m_ListItem.Clear();
	}

	/// <summary>
	/// Replaces the menu's item set. tempList is copied into m_TempItemList, so later additions to
	/// or removals from the caller's list do not show, and the category lists are rebuilt. A null
	/// list changes nothing, and the grid itself is not rebuilt here.
	/// </summary>
	public void SetItemContainer(List<CItem> tempList)
	{
		if (tempList != null)
		{
			this.m_TempItemList.Clear();
			for (int i = 0; i < tempList.Count; i++)
			{
				this.m_TempItemList.Add(tempList[i]);
			}
			this.SetInvenTabContainer(this.m_TempItemList);
		}
	}

	/// <summary>
	/// Splits items into category lists, walking backwards so each list holds its items in reverse
	/// container order. Null entries are skipped. Boxes and materials go to the other list and both
	/// costume types to the costume list. Any other type goes to no category list and appears only
	/// on the ALL tab.
	/// </summary>
	private void SetInvenTabContainer(List<CItem> tempContainer)
	{
		this.m_WeaponList.Clear();
		this.m_ArmorList.Clear();
		this.m_AccessoryList.Clear();
		this.m_ConsumablesList.Clear();
		this.m_TheOtherList.Clear();
		this.m_CostumList.Clear();
		for (int i = tempContainer.Count - 1; i >= 0; i--)
		{
			if (tempContainer[i] != null)
			{
				if (tempContainer[i].pItemTemplateData.int_ItemType == ITEM_TYPE.ITEM_TYPE_WEAPON)
				{
					this.m_WeaponList.Add(tempContainer[i]);
				}
				else if (tempContainer[i].pItemTemplateData.int_ItemType == ITEM_TYPE.ITEM_TYPE_ARMOR)
				{
					this.m_ArmorList.Add(tempContainer[i]);
				}
				else if (tempContainer[i].pItemTemplateData.int_ItemType == ITEM_TYPE.ITEM_TYPE_ACCESSORY)
				{
					this.m_AccessoryList.Add(tempContainer[i]);
				}
				else if (tempContainer[i].pItemTemplateData.int_ItemType == ITEM_TYPE.ITEM_TYPE_CONSUMPTION)
				{
					this.m_ConsumablesList.Add(tempContainer[i]);
				}
				else if (tempContainer[i].pItemTemplateData.int_ItemType == ITEM_TYPE.ITEM_TYPE_BOX || tempContainer[i].pItemTemplateData.int_ItemType == ITEM_TYPE.ITEM_TYPE_MATERIAL)
				{
					this.m_TheOtherList.Add(tempContainer[i]);
				}
				else if (tempContainer[i].pItemTemplateData.int_ItemType == ITEM_TYPE.ITEM_TYPE_COSTUME_ARMOR || tempContainer[i].pItemTemplateData.int_ItemType == ITEM_TYPE.ITEM_TYPE_COSTUME_WEAPON)
				{
					this.m_CostumList.Add(tempContainer[i]);
				}
			}
		}
	}

	public void SetItemType(int Type)
	{
		this.m_InvenItemType = Type;
	}

	public int GetItemType()
	{
		return this.m_InvenItemType;
	}

	/// <summary>
	/// Linear search by UUID in m_TempItemList. There is no break, so with duplicate UUIDs the last
	/// match wins; null is returned when nothing matches.
	/// </summary>
	public CItem GetItemData(long ItemID)
	{
		CItem result = null;
		for (int i = 0; i < this.m_TempItemList.Count; i++)
		{
			if (this.m_TempItemList[i].m_llItemUUID == ItemID)
			{
				result = this.m_TempItemList[i];
			}
		}
		return result;
	}

	public void DisableSlotSelect()
	{
	}

	/// <summary>
	/// On the consumables tab the equip and upgrade buttons hide and the register button shows; on
	/// other tabs it is the reverse. Sell visibility is not touched here, and the sell sprite is
	/// set only on the consumables tab.
	/// </summary>
	public void SetUIButton()
	{
		if (this.m_CurrentItemTab == CHAR_SUBTAB.CONSUMABLESTAB)
		{
			this.m_EquipBtn.SetActiveRecursively(false);
			this.m_StrengthBtn.SetActiveRecursively(false);
			this.m_RegisterBtn.SetActiveRecursively(true);
			this.m_Sell_BtnBaseSprite.spriteName = "Bag_Btn_2";
		}
		else
		{
			this.m_EquipBtn.SetActiveRecursively(true);
			this.m_StrengthBtn.SetActiveRecursively(true);
			this.m_RegisterBtn.SetActiveRecursively(false);
		}
	}

	public void SetConsumablesButton()
	{
		this.m_EquipBtn.SetActiveRecursively(false);
		this.m_SellBtn.SetActiveRecursively(true);
	}

	/// <summary>
	/// Adjusts the equip and sell buttons for a selected item; consumables leave them unchanged. In
	/// town, equip shows when int_UseClassID is 0, or when it matches the character's class and the
	/// job id is 0 or matches. In a dungeon the equip button is hidden. Sell shows when
	/// int_SellingAble is nonzero. Other zone types change nothing.
	/// </summary>
	public void ChangUIButton(CItem SelectItem)
	{
		if (SelectItem.pItemTemplateData.int_ItemType == ITEM_TYPE.ITEM_TYPE_CONSUMPTION)
		{
			return;
		}
		switch (MapManager.instance.m_CurrentZoneData.m_TemplateData.int_ZoneType)
		{
		case Zone_BaseData.ZoneType.Town:
			if (SelectItem.pItemTemplateData.int_UseClassID == 0)
			{
				this.m_EquipBtn.SetActiveRecursively(true);
			}
			else if (SelectItem.pItemTemplateData.int_UseClassID == RegistrationCharacterManager.instance.m_CurSelectCharData.GetClassID())
			{
				if (SelectItem.pItemTemplateData.int_UseJobID == RegistrationCharacterManager.instance.m_CurSelectCharData.GetJobID() || SelectItem.pItemTemplateData.int_UseJobID == 0)
				{
					this.m_EquipBtn.SetActiveRecursively(true);
				}
				else
				{
					this.m_EquipBtn.SetActiveRecursively(false);
				}
			}
			else
			{
				this.m_EquipBtn.SetActiveRecursively(false);
			}
			if (SelectItem.pItemTemplateData.int_SellingAble == 0)
			{
				this.m_SellBtn.SetActiveRecursively(false);
			}
			else
			{
				this.m_SellBtn.SetActiveRecursively(true);
			}
			break;
		case Zone_BaseData.ZoneType.Dungeon:
			this.m_EquipBtn.SetActiveRecursively(false);
			if (SelectItem.pItemTemplateData.int_SellingAble == 0)
			{
				this.m_SellBtn.SetActiveRecursively(false);
			}
			else
			{
				this.m_SellBtn.SetActiveRecursively(true);
			}
			break;
		}
	}

	private void ActiveListItem(int index)
	{
		this.m_ListItem[index].gameObject.SetActiveRecursively(true);
	}

	private void DeActiveListItem(int index)
	{
		this.m_ListItem[index].gameObject.SetActiveRecursively(false);
	}

	/// <summary>
	/// Shows an item in the detail panel, skipping the refresh when the same UUID is already
	/// selected. During the ready tutorial the refresh always happens, and a null item is always
	/// passed through.
	/// </summary>
	public void SetItemData(CItem item)
	{
		bool bTutorial = GameTutorialManager.ActiveSingleton() && GameTutorialManager.instance.GetCurrentTutorialMode() == GameTutorialManager.eGameTutorialMode.eGameTutorialMode_ReadyTutorial;
		if (!bTutorial && this.m_ItemData.GetSelectItem() != null && item != null && this.m_ItemData.GetSelectItem().llItemUUID == item.llItemUUID)
		{
			return;
		}
		this.m_ItemData.SetItemData(item);
	}

	/// <summary>
	/// Unlike SetItemData, this refreshes even when the item is already shown.
	/// </summary>
	public void RefrashData(CItem Item)
	{
		this.m_ItemData.SetItemData(Item);
	}

	/// <summary>
	/// Equip button handler. If the selected item is already equipped by the current character, it
	/// becomes SelectEquipItem. A non-weapon then opens a take-off confirmation naming
	/// OnTakeOffItem and OnNormal_CANCEL as callbacks, with this object as data; a weapon stops
	/// there. Otherwise a move request is sent for ItemProcessManager.instance.SelectInvenItem.
	/// </summary>
	private void ClickEquipButton(GameObject go)
	{
		SoundMgr.instance.UISoundPlay(2011);
		if (GameTutorialManager.ActiveSingleton() && GameTutorialManager.instance.GetCurrentTutorialMode() == GameTutorialManager.eGameTutorialMode.eGameTutorialMode_ReadyTutorial)
		{
			// During the ready tutorial a click counts only if the pressed object has a
			// CheckTouchButton child; otherwise the handler returns.
			GameObject gameObject = Util.FindChildObjectFromParent(go, "CheckTouchButton");
			if (gameObject == null)
			{
				return;
			}
			GameTutorialManager.instance.SetReadyIndicateButtonCheck(GameTutorialManager.eReadyTutorialBtn.eReadyTutorialBtn_SelectWearButton);
		}
		// Makes the next CreateTabItem run skip the panel pinning; CreateTabItem sets the flag
		// back to true.
		ItemProcessManager.instance.SlotReposition = false;
		if (this.m_ItemData != null && this.m_ItemData.GetSelectItem() != null)
		{
			foreach (CItem current in ItemProcessManager.instance.EquipItemContainer[RegistrationCharacterManager.instance.m_CurSelectCharData.CharSN])
			{
				if (current.m_llItemUUID == this.m_ItemData.GetSelectItem().m_llItemUUID)
				{
					ItemProcessManager.instance.SelectEquipItem = current;
					if (current.pItemTemplateData.int_ItemType != ITEM_TYPE.ITEM_TYPE_WEAPON)
					{
						GUIMessageBoxElementAddMessageString messageBox = new GUIMessageBoxElementAddMessageString();
						messageBox.m_Type = GUIMessageBox.eBOXTYPE.NORMAL_TWO_BUTTON;
						messageBox.m_DelayTime = 0f;
						messageBox.m_TitleMessageID = 103140;
						messageBox.m_LeftFuncName = "OnTakeOffItem";
						messageBox.m_RightFuncName = "OnNormal_CANCEL";
						messageBox.m_MessageString = MessageStringManager.instance.FindMessageText(103141);
						messageBox.m_DataObject = base.gameObject;
						NGUIMgr.OpenMessageBox(messageBox);
					}
					return;
				}
			}
			// Reached only for items the current character has not equipped. A costume first ticks
			// the costume checkbox on Ready_For_Game and runs CheckCostum with it.
			if (ItemProcessManager.instance.SelectInvenItem.pItemTemplateData.int_ItemType == ITEM_TYPE.ITEM_TYPE_COSTUME_ARMOR || ItemProcessManager.instance.SelectInvenItem.pItemTemplateData.int_ItemType == ITEM_TYPE.ITEM_TYPE_COSTUME_WEAPON)
			{
				Ready_For_Game ready_For_Game = NGUIMgr.instance.FindUIComponent("Ready_For_Game") as Ready_For_Game;
				if (ready_For_Game != null)
				{
					ready_For_Game.CharInfo.m_CostumeSlot.m_CheckBox.isChecked = true;
					ObjectMgr.instance.Check_Box = true;
					ObjectMgr.instance.CheckCostum(ready_For_Game.CharInfo.m_CostumeSlot.m_CheckBox);
				}
			}
			MessageGenerator.instance.ReqMoveItem(ItemProcessManager.instance.SelectInvenItem);
		}
	}

	/// <summary>
	/// Register handler for consumables. It finds the selected item in the inventory container by
	/// UUID and passes the first match to SetConsumptionItem with false. With no selection or no
	/// match, nothing happens.
	/// </summary>
	private void ClickRegsiterButton(GameObject go)
	{
		SoundMgr.instance.UISoundPlay(2001);
		if (GameTutorialManager.ActiveSingleton() && GameTutorialManager.instance.GetCurrentTutorialMode() == GameTutorialManager.eGameTutorialMode.eGameTutorialMode_ReadyTutorial)
		{
			GameObject gameObject = Util.FindChildObjectFromParent(go, "CheckTouchButton");
			if (gameObject == null)
			{
				return;
			}
		}
		if (this.m_ItemData.GetSelectItem() == null)
		{
			return;
		}
		foreach (CItem current in ItemProcessManager.instance.InventoryItemContainer)
		{
			if (this.m_ItemData.GetSelectItem().m_llItemUUID == current.m_llItemUUID)
			{
				ItemProcessManager.instance.SetConsumptionItem(current, false);
				break;
			}
		}
	}

	/// <summary>
	/// Sell handler. In the ready tutorial it records the sell step and the tutorial item's
	/// template id. It stops when nothing is selected, when the current character has the item
	/// equipped, or while the store's Sell_Check flag is set. Otherwise it opens a confirmation
	/// that starts with the item name and uses OnSellItem as the confirm callback.
	/// </summary>
	private void ClickSellButton(GameObject go)
	{
		SoundMgr.instance.UISoundPlay(2001);
		if (GameTutorialManager.ActiveSingleton() && GameTutorialManager.instance.GetCurrentTutorialMode() == GameTutorialManager.eGameTutorialMode.eGameTutorialMode_ReadyTutorial)
		{
			GameObject gameObject = Util.FindChildObjectFromParent(go, "CheckTouchButton");
			if (gameObject == null)
			{
				return;
			}
			GameTutorialManager.instance.SetReadyIndicateButtonCheck(GameTutorialManager.eReadyTutorialBtn.eReadyTutorialBtn_SelectSellButton);
			CItem selectTutorialItem = this.m_ItemData.GetSelectTutorialItem();
			if (selectTutorialItem != null)
			{
				GameTutorialManager.instance.SetUpGradeItem(selectTutorialItem.m_nItemTemplateID);
			}
		}
		if (this.m_ItemData.GetSelectItem() == null)
		{
			return;
		}
		foreach (CItem current in ItemProcessManager.instance.EquipItemContainer[RegistrationCharacterManager.instance.m_CurSelectCharData.CharSN])
		{
			if (current.m_llItemUUID == this.m_ItemData.GetSelectItem().m_llItemUUID)
			{
				return;
			}
		}
		if (Store_BaseDataManager.instance.Sell_Check)
		{
			return;
		}
		GUIMessageBoxElementAddMessageString messageBox = new GUIMessageBoxElementAddMessageString();
		messageBox.m_Type = GUIMessageBox.eBOXTYPE.NORMAL_TWO_BUTTON;
		messageBox.m_DelayTime = 0f;
		messageBox.m_TitleMessageID = 117017;
		messageBox.m_LeftFuncName = "OnSellItem";
		messageBox.m_RightFuncName = "OnNormal_CANCEL";
		messageBox.m_MessageString = ItemProcessManager.instance.SelectInvenItem.pItemTemplateData.text_ItemName + MessageStringManager.instance.FindMessageText(117018);
		messageBox.m_DataObject = base.gameObject;
		NGUIMgr.OpenMessageBox(messageBox);
	}

	/// <summary>
	/// Second sell step. Items above grade 3 get a grade warning, and items above upgrade level 1
	/// get an upgrade warning; both confirm through OnRealSellItem. The grade check comes first, so
	/// grade 4 at level 5 shows only the grade warning. Grade 3 at level 1 goes straight to
	/// ReqSellItem.
	/// </summary>
	public void RealSellQuestion()
	{
		if (ItemProcessManager.instance.SelectInvenItem.ItemGrade > 3)
		{
			GUIMessageBoxElementAddMessageString messageBox = new GUIMessageBoxElementAddMessageString();
			messageBox.m_Type = GUIMessageBox.eBOXTYPE.NORMAL_TWO_BUTTON;
			messageBox.m_DelayTime = 0f;
			messageBox.m_TitleMessageID = 117017;
			messageBox.m_LeftFuncName = "OnRealSellItem";
			messageBox.m_RightFuncName = "OnNormal_CANCEL";
			messageBox.m_MessageString = MessageStringManager.instance.FindMessageText(112056);
			messageBox.m_DataObject = base.gameObject;
			NGUIMgr.OpenMessageBox(messageBox);
			return;
		}
		if (ItemProcessManager.instance.SelectInvenItem.UpgradeLevel > 1)
		{
			GUIMessageBoxElementAddMessageString messageBox2 = new GUIMessageBoxElementAddMessageString();
			messageBox2.m_Type = GUIMessageBox.eBOXTYPE.NORMAL_TWO_BUTTON;
			messageBox2.m_DelayTime = 0f;
			messageBox2.m_TitleMessageID = 117017;
			messageBox2.m_LeftFuncName = "OnRealSellItem";
			messageBox2.m_RightFuncName = "OnNormal_CANCEL";
			messageBox2.m_MessageString = MessageStringManager.instance.FindMessageText(112055);
			messageBox2.m_DataObject = base.gameObject;
			NGUIMgr.OpenMessageBox(messageBox2);
			return;
		}
		MessageGenerator.instance.ReqSellItem(ItemProcessManager.instance.SelectInvenItem);
	}

	private void ClickStrengthButton(GameObject go)
	{
	}

	/// <summary>
	/// Items for the current character's class come first, then items with class id 0, then other
	/// classes by ascending class id. In the first group, grade descends and sub-type ascends. In
	/// the other groups, class id ascends, then grade descends, then sub-type ascends. Example:
	/// with class 2 selected, items of classes 5, 0 and 2 sort as 2, 0, 5.
	/// </summary>
	private int JobSort(CItem a, CItem b)
	{
		if (a.pItemTemplateData.int_UseClassID == RegistrationCharacterManager.instance.m_CurSelectCharData.GetClassID())
		{
			if (b.pItemTemplateData.int_UseClassID == RegistrationCharacterManager.instance.m_CurSelectCharData.GetClassID())
			{
				if (a.m_cItemGrade > b.m_cItemGrade)
				{
					return -1;
				}
				if (a.m_cItemGrade < b.m_cItemGrade)
				{
					return 1;
				}
				if (a.pItemTemplateData.int_ItemSubType < b.pItemTemplateData.int_ItemSubType)
				{
					return -1;
				}
				if (a.pItemTemplateData.int_ItemSubType > b.pItemTemplateData.int_ItemSubType)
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
		else if ((a.pItemTemplateData.int_UseClassID == 0 && b.pItemTemplateData.int_UseClassID == 0) || (a.pItemTemplateData.int_UseClassID != 0 && b.pItemTemplateData.int_UseClassID != 0))
		{
			// Here neither item is for the current class and both share the same kind: both class
			// 0 or both restricted. The final two branches put a class-0 item ahead of a
			// restricted one.
			if (a.pItemTemplateData.int_UseClassID < b.pItemTemplateData.int_UseClassID)
			{
				return -1;
			}
			if (a.pItemTemplateData.int_UseClassID > b.pItemTemplateData.int_UseClassID)
			{
				return 1;
			}
			if (a.m_cItemGrade > b.m_cItemGrade)
			{
				return -1;
			}
			if (a.m_cItemGrade < b.m_cItemGrade)
			{
				return 1;
			}
			if (a.pItemTemplateData.int_ItemSubType < b.pItemTemplateData.int_ItemSubType)
			{
				return -1;
			}
			if (a.pItemTemplateData.int_ItemSubType > b.pItemTemplateData.int_ItemSubType)
			{
				return 1;
			}
			return 0;
		}
		else if (b.pItemTemplateData.int_UseClassID == 0)
		{
			return 1;
		}
		else
		{
			return -1;
		}
	}

	/// <summary>
	/// Grade descends first. Ties put the current class first, then order by ascending class id and
	/// ascending sub-type. Within the current class only sub-type is compared, since the grades are
	/// already equal.
	/// </summary>
	private int GradeSort(CItem a, CItem b)
	{
		if (a.m_cItemGrade > b.m_cItemGrade)
		{
			return -1;
		}
		if (a.m_cItemGrade < b.m_cItemGrade)
		{
			return 1;
		}
		if (a.pItemTemplateData.int_UseClassID == RegistrationCharacterManager.instance.m_CurSelectCharData.GetClassID())
		{
			if (b.pItemTemplateData.int_UseClassID == RegistrationCharacterManager.instance.m_CurSelectCharData.GetClassID())
			{
				if (a.pItemTemplateData.int_ItemSubType < b.pItemTemplateData.int_ItemSubType)
				{
					return -1;
				}
				if (a.pItemTemplateData.int_ItemSubType > b.pItemTemplateData.int_ItemSubType)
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
		else
		{
			if (a.pItemTemplateData.int_UseClassID < b.pItemTemplateData.int_UseClassID)
			{
				return -1;
			}
			if (a.pItemTemplateData.int_UseClassID > b.pItemTemplateData.int_UseClassID)
			{
				return 1;
			}
			if (a.pItemTemplateData.int_ItemSubType < b.pItemTemplateData.int_ItemSubType)
			{
				return -1;
			}
			if (a.pItemTemplateData.int_ItemSubType > b.pItemTemplateData.int_ItemSubType)
			{
				return 1;
			}
			return 0;
		}
	}

	/// <summary>
	/// Items that fit m_Slot_ID with the character's job or job id 0 come first, by descending
	/// grade. Items for the current class come next, by grade down and sub-type up. The rest follow
	/// by class id up, grade down and sub-type up. The result depends on the slot SetSlotID last
	/// stored.
	/// </summary>
	private int EquipItemSort(CItem a, CItem b)
	{
		if ((a.pItemTemplateData.int_EquipSlotID == (int)this.m_Slot_ID && a.pItemTemplateData.int_UseJobID == RegistrationCharacterManager.instance.m_CurSelectCharData.GetJobID()) || (a.pItemTemplateData.int_EquipSlotID == (int)this.m_Slot_ID && a.pItemTemplateData.int_UseJobID == 0))
		{
			if ((b.pItemTemplateData.int_EquipSlotID == (int)this.m_Slot_ID && b.pItemTemplateData.int_UseJobID == RegistrationCharacterManager.instance.m_CurSelectCharData.GetJobID()) || (b.pItemTemplateData.int_EquipSlotID == (int)this.m_Slot_ID && b.pItemTemplateData.int_UseJobID == 0))
			{
				if (a.m_cItemGrade > b.m_cItemGrade)
				{
					return -1;
				}
				if (a.m_cItemGrade < b.m_cItemGrade)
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
		else if ((b.pItemTemplateData.int_EquipSlotID == (int)this.m_Slot_ID && b.pItemTemplateData.int_UseJobID == RegistrationCharacterManager.instance.m_CurSelectCharData.GetJobID()) || (b.pItemTemplateData.int_EquipSlotID == (int)this.m_Slot_ID && b.pItemTemplateData.int_UseJobID == 0))
		{
			return 1;
		}
		else if (a.pItemTemplateData.int_UseClassID == RegistrationCharacterManager.instance.m_CurSelectCharData.GetClassID())
		{
			if (b.pItemTemplateData.int_UseClassID == RegistrationCharacterManager.instance.m_CurSelectCharData.GetClassID())
			{
				if (a.m_cItemGrade > b.m_cItemGrade)
				{
					return -1;
				}
				if (a.m_cItemGrade < b.m_cItemGrade)
				{
					return 1;
				}
				if (a.pItemTemplateData.int_ItemSubType < b.pItemTemplateData.int_ItemSubType)
				{
					return -1;
				}
				if (a.pItemTemplateData.int_ItemSubType > b.pItemTemplateData.int_ItemSubType)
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
		else
		{
			if (a.pItemTemplateData.int_UseClassID < b.pItemTemplateData.int_UseClassID)
			{
				return -1;
			}
			if (a.pItemTemplateData.int_UseClassID > b.pItemTemplateData.int_UseClassID)
			{
				return 1;
			}
			if (a.m_cItemGrade > b.m_cItemGrade)
			{
				return -1;
			}
			if (a.m_cItemGrade < b.m_cItemGrade)
			{
				return 1;
			}
			if (a.pItemTemplateData.int_ItemSubType < b.pItemTemplateData.int_ItemSubType)
			{
				return -1;
			}
			if (a.pItemTemplateData.int_ItemSubType > b.pItemTemplateData.int_ItemSubType)
			{
				return 1;
			}
			return 0;
		}
	}

	/// <summary>
	/// Heaviest int_Weigth first. Ties put the current class first, then other classes by
	/// descending class id (JobSort and GradeSort ascend instead), then ascending sub-type.
	/// </summary>
	private int WeightSort(CItem a, CItem b)
	{
		if (a.pItemTemplateData.int_Weigth > b.pItemTemplateData.int_Weigth)
		{
			return -1;
		}
		if (a.pItemTemplateData.int_Weigth < b.pItemTemplateData.int_Weigth)
		{
			return 1;
		}
		if (a.pItemTemplateData.int_UseClassID == RegistrationCharacterManager.instance.m_CurSelectCharData.GetClassID())
		{
			if (b.pItemTemplateData.int_UseClassID == RegistrationCharacterManager.instance.m_CurSelectCharData.GetClassID())
			{
				return 0;
			}
			return -1;
		}
		else if (b.pItemTemplateData.int_UseClassID == RegistrationCharacterManager.instance.m_CurSelectCharData.GetClassID())
		{
			return 1;
		}
		else
		{
			if (a.pItemTemplateData.int_UseClassID < b.pItemTemplateData.int_UseClassID)
			{
				return 1;
			}
			if (a.pItemTemplateData.int_UseClassID > b.pItemTemplateData.int_UseClassID)
			{
				return -1;
			}
			if (a.pItemTemplateData.int_ItemSubType < b.pItemTemplateData.int_ItemSubType)
			{
				return -1;
			}
			if (a.pItemTemplateData.int_ItemSubType > b.pItemTemplateData.int_ItemSubType)
			{
				return 1;
			}
			return 0;
		}
	}

	/// <summary>
	/// Used on the consumables tab in equip mode: higher item level first, then ascending sub-type.
	/// </summary>
	private int PotionSort(CItem a, CItem b)
	{
		if (a.pItemTemplateData.int_ItemLevel > b.pItemTemplateData.int_ItemLevel)
		{
			return -1;
		}
		if (a.pItemTemplateData.int_ItemLevel < b.pItemTemplateData.int_ItemLevel)
		{
			return 1;
		}
		if (a.pItemTemplateData.int_ItemSubType < b.pItemTemplateData.int_ItemSubType)
		{
			return -1;
		}
		if (a.pItemTemplateData.int_ItemSubType > b.pItemTemplateData.int_ItemSubType)
		{
			return 1;
		}
		return 0;
	}

	/// <summary>
	/// Highest upgrade level first. Ties put the current class first, then other classes by
	/// descending class id, then ascending sub-type.
	/// </summary>
	private int StrengthSort(CItem a, CItem b)
	{
		if (a.UpgradeLevel > b.UpgradeLevel)
		{
			return -1;
		}
		if (a.UpgradeLevel < b.UpgradeLevel)
		{
			return 1;
		}
		if (a.pItemTemplateData.int_UseClassID == RegistrationCharacterManager.instance.m_CurSelectCharData.GetClassID())
		{
			if (b.pItemTemplateData.int_UseClassID == RegistrationCharacterManager.instance.m_CurSelectCharData.GetClassID())
			{
				return 0;
			}
			return -1;
		}
		else if (b.pItemTemplateData.int_UseClassID == RegistrationCharacterManager.instance.m_CurSelectCharData.GetClassID())
		{
			return 1;
		}
		else
		{
			if (a.pItemTemplateData.int_UseClassID < b.pItemTemplateData.int_UseClassID)
			{
				return 1;
			}
			if (a.pItemTemplateData.int_UseClassID > b.pItemTemplateData.int_UseClassID)
			{
				return -1;
			}
			if (a.pItemTemplateData.int_ItemSubType < b.pItemTemplateData.int_ItemSubType)
			{
				return -1;
			}
			if (a.pItemTemplateData.int_ItemSubType > b.pItemTemplateData.int_ItemSubType)
			{
				return 1;
			}
			return 0;
		}
	}

	/// <summary>
	/// Class-0 items come first, by grade down and sub-type up. For a restricted item a, b goes
	/// first when b is for the current class. Otherwise the pair is ordered by ascending class id,
	/// descending grade and ascending sub-type.
	/// </summary>
	private int CommSort(CItem a, CItem b)
	{
		if (a.pItemTemplateData.int_UseClassID == 0)
		{
			if (b.pItemTemplateData.int_UseClassID == 0)
			{
				if (a.m_cItemGrade > b.m_cItemGrade)
				{
					return -1;
				}
				if (a.m_cItemGrade < b.m_cItemGrade)
				{
					return 1;
				}
				if (a.pItemTemplateData.int_ItemSubType < b.pItemTemplateData.int_ItemSubType)
				{
					return -1;
				}
				if (a.pItemTemplateData.int_ItemSubType > b.pItemTemplateData.int_ItemSubType)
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
		else if (a.pItemTemplateData.int_UseClassID < b.pItemTemplateData.int_UseClassID)
		{
			return -1;
		}
		else if (a.pItemTemplateData.int_UseClassID > b.pItemTemplateData.int_UseClassID)
		{
			return 1;
		}
		else if (a.m_cItemGrade > b.m_cItemGrade)
		{
			return -1;
		}
		else if (a.m_cItemGrade < b.m_cItemGrade)
		{
			return 1;
		}
		else if (a.pItemTemplateData.int_ItemSubType < b.pItemTemplateData.int_ItemSubType)
		{
			return -1;
		}
		else if (a.pItemTemplateData.int_ItemSubType > b.pItemTemplateData.int_ItemSubType)
		{
			return 1;
		}
		else
		{
			return 0;
		}
	}

	/// <summary>
	/// EquipItemSort reads this value, so it must be set before sorting in equip mode.
	/// </summary>
	public void SetSlotID(EQUIP_SLOT_ID id)
	{
		this.m_Slot_ID = id;
	}

	/// <summary>
	/// Springs the tab ring so the tab at index is centred, counted from m_nCurSelectIndex. The
	/// clip centre is shifted by cellWidth per step, both points are mapped through the parent into
	/// panel space, and the panel springs by their difference at strength 8. Example: current 1,
	/// index 3, cellWidth 100 and unit scale give 2 steps and a 200-unit move left. Selecting the
	/// current index does nothing, and the new index is not stored here.
	/// </summary>
	public void SelectItemType(int index)
	{
		if (this.m_nCurSelectIndex == index)
		{
			return;
		}
		if (this.m_nCurSelectIndex < 1)
		{
			this.m_nCurSelectIndex = 0;
		}
		// From here index is a step count relative to the selected tab; negative steps scroll the
		// other way.
		index -= this.m_nCurSelectIndex;
		Vector4 clipRange = this.m_ListPanelDraggablePanel.panel.clipRange;
		Transform cachedTransform = this.m_ListPanelDraggablePanel.panel.cachedTransform;
		Vector3 localPosition = cachedTransform.localPosition;
		localPosition.x += clipRange.x;
		localPosition.y += clipRange.y;
		float cellWidth = this.m_ListGrid.cellWidth;
		Vector3 target = localPosition;
		target.x += cellWidth * (float)index;
		Vector3 worldTarget = target;
		worldTarget = cachedTransform.parent.TransformPoint(worldTarget);
		target = cachedTransform.parent.TransformPoint(target);
		localPosition = cachedTransform.parent.TransformPoint(localPosition);
		Vector3 targetLocal = cachedTransform.InverseTransformPoint(target);
		Vector3 originLocal = cachedTransform.InverseTransformPoint(localPosition);
		Vector3 offset = targetLocal - originLocal;
		SpringPanel.Begin(this.m_ListPanelDraggablePanel.gameObject, cachedTransform.localPosition - offset, 8f);
	}

	/// <summary>
	/// Springs the ring one cell. The target is one cellWidth right of the clip centre, so the
	/// panel moves one cell left and the tab to the right comes to the centre. Tutorial clicks need
	/// a CheckTouchButton child.
	/// </summary>
	private void ClickListMoveLeft(GameObject go)
	{
		if (GameTutorialManager.ActiveSingleton() && GameTutorialManager.instance.GetCurrentTutorialMode() == GameTutorialManager.eGameTutorialMode.eGameTutorialMode_ReadyTutorial)
		{
			GameObject gameObject = Util.FindChildObjectFromParent(go, "CheckTouchButton");
			if (gameObject == null)
			{
				return;
			}
		}
		Vector4 clipRange = this.m_ListPanelDraggablePanel.panel.clipRange;
		Transform cachedTransform = this.m_ListPanelDraggablePanel.panel.cachedTransform;
		Vector3 localPosition = cachedTransform.localPosition;
		localPosition.x += clipRange.x;
		localPosition.y += clipRange.y;
		float cellWidth = this.m_ListGrid.cellWidth;
		Vector3 target = localPosition;
		target.x += cellWidth;
		Vector3 halfStep = target;
		halfStep.x -= cellWidth / 2f;
		halfStep = cachedTransform.parent.TransformPoint(halfStep);
		target = cachedTransform.parent.TransformPoint(target);
		localPosition = cachedTransform.parent.TransformPoint(localPosition);
		Vector3 targetLocal = cachedTransform.InverseTransformPoint(target);
		Vector3 originLocal = cachedTransform.InverseTransformPoint(localPosition);
		Vector3 offset = targetLocal - originLocal;
		SpringPanel.Begin(this.m_ListPanelDraggablePanel.gameObject, cachedTransform.localPosition - offset, 8f);
	}

	/// <summary>
	/// Mirror of ClickListMoveLeft. The target is one cellWidth left of the clip centre, so the
	/// panel moves one cell right and the tab to the left comes to the centre.
	/// </summary>
	private void ClickListMoveRight(GameObject go)
	{
		if (GameTutorialManager.ActiveSingleton() && GameTutorialManager.instance.GetCurrentTutorialMode() == GameTutorialManager.eGameTutorialMode.eGameTutorialMode_ReadyTutorial)
		{
			GameObject gameObject = Util.FindChildObjectFromParent(go, "CheckTouchButton");
			if (gameObject == null)
			{
				return;
			}
		}
		Vector4 clipRange = this.m_ListPanelDraggablePanel.panel.clipRange;
		Transform cachedTransform = this.m_ListPanelDraggablePanel.panel.cachedTransform;
		Vector3 localPosition = cachedTransform.localPosition;
		localPosition.x += clipRange.x;
		localPosition.y += clipRange.y;
		float cellWidth = this.m_ListGrid.cellWidth;
		Vector3 target = localPosition;
		target.x -= cellWidth;
		Vector3 halfStep = target;
		halfStep.x += cellWidth / 2f;
		halfStep = cachedTransform.parent.TransformPoint(halfStep);
		target = cachedTransform.parent.TransformPoint(target);
		localPosition = cachedTransform.parent.TransformPoint(localPosition);
		Vector3 targetLocal = cachedTransform.InverseTransformPoint(target);
		Vector3 originLocal = cachedTransform.InverseTransformPoint(localPosition);
		Vector3 offset = targetLocal - originLocal;
		SpringPanel.Begin(this.m_ListPanelDraggablePanel.gameObject, cachedTransform.localPosition - offset, 8f);
	}

	/// <summary>
	/// Upgrade handler. With an item selected, it sets Ready_For_Game's open type to item upgrade
	/// and opens that dialog through GUIBottomMenuBar. It then looks up GUIItemUpgrade and gives it
	/// the item with the inventory as source. A missing component logs and stops at that step,
	/// leaving the earlier steps in effect.
	/// </summary>
	private void ClickStrengthButtons(GameObject go)
	{
		SoundMgr.instance.UISoundPlay(2001);
		if (GameTutorialManager.ActiveSingleton() && GameTutorialManager.instance.GetCurrentTutorialMode() == GameTutorialManager.eGameTutorialMode.eGameTutorialMode_ReadyTutorial)
		{
			GameObject gameObject = Util.FindChildObjectFromParent(go, "CheckTouchButton");
			if (gameObject == null)
			{
				return;
			}
		}
		CItem selectItem = this.m_ItemData.GetSelectItem();
		if (selectItem == null)
		{
			return;
		}
		Ready_For_Game ready_For_Game = NGUIMgr.instance.FindUIComponent("Ready_For_Game") as Ready_For_Game;
		if (ready_For_Game == null)
		{
			UnityEngine.Debug.LogError("GUIBottomMenuBar == null");
			return;
		}
		ready_For_Game.m_Current_OpenType = OPEN_DIALOG_TYPE.ITEMUPGRADE;
		GUIBottomMenuBar bottomMenuBar = NGUIMgr.instance.FindUIComponent("GUIBottomMenuBar") as GUIBottomMenuBar;
		if (bottomMenuBar == null)
		{
			UnityEngine.Debug.LogError("GUIBottomMenuBar == null");
			return;
		}
		bottomMenuBar.OpenDialog(OPEN_DIALOG_TYPE.ITEMUPGRADE);
		GUIItemUpgrade itemUpgrade = NGUIMgr.instance.FindUIComponent("GUIItemUpgrade") as GUIItemUpgrade;
		if (itemUpgrade == null)
		{
			UnityEngine.Debug.LogError("GUIItemUpgrade == null");
			return;
		}
		itemUpgrade.SetData(selectItem, OPEN_DIALOG_TYPE.INVENTROY);
		// The ready tutorial moves to its build-up section only after the upgrade dialog has its
		// item.
		if (GameTutorialManager.ActiveSingleton() && GameTutorialManager.instance.GetCurrentTutorialMode() == GameTutorialManager.eGameTutorialMode.eGameTutorialMode_ReadyTutorial)
		{
			GameTutorialManager.instance.SetReadyIndicateButtonCheck(GameTutorialManager.eReadyTutorialBtn.eReadyTutorialBtn_StartBuildUpButton);
			GameTutorialManager.instance.SetCurrentReadySection(GameTutorialManager.eReadyTutorialSection.eReadyTutorialSection_BuildUpScene);
		}
	}

	/// <summary>
	/// Sort option handler. Names "1" to "6" pick FIRST, JOB, GRADE, WEIGHT, UPGRADE or KIND; any
	/// other name gives INVALID. A new mode goes through SetSelectionName, which re-sorts and
	/// rebuilds the grid, and then the popup tween plays.
	/// </summary>
	private void ClickSortBtn(GameObject go)
	{
		SoundMgr.instance.UISoundPlay(2001);
		if (GameTutorialManager.ActiveSingleton() && GameTutorialManager.instance.GetCurrentTutorialMode() == GameTutorialManager.eGameTutorialMode.eGameTutorialMode_ReadyTutorial)
		{
			GameObject gameObject = Util.FindChildObjectFromParent(go, "CheckTouchButton");
			if (gameObject == null)
			{
				return;
			}
		}
		// Option clicks are ignored while the popup object is inactive.
		if (!this.m_PopupTweenScale.gameObject.active)
		{
			return;
		}
		eITEM_SORT eSort = eITEM_SORT.ITEM_SORT_INVALID;
		string name = go.name;
		switch (name)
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
		// Reselecting the active mode leaves the popup open and skips the rebuild.
		if (this.m_eCurItemSortType == eSort)
		{
			return;
		}
		this.SetSelectionName(eSort);
		this.m_PopupButtonTween.Play(true);
	}

	/// <summary>
	/// Stores the mode and, when a message template exists for it, sets the sort label. WEAR, EQUIP
	/// and INVALID have no label here, so the old text stays. The grid is then rebuilt through
	/// OnSelectionChange.
	/// </summary>
	private void SetSelectionName(eITEM_SORT eSort)
	{
		MessageStringData messageStringData = null;
		this.m_eCurItemSortType = eSort;
		switch (eSort)
		{
		case eITEM_SORT.ITEM_SORT_FIRST:
			messageStringData = MessageStringManager.instance.FindMessageTemplate(199077);
			if (messageStringData != null)
			{
				this.m_SelectSortLabel.text = messageStringData.text_String;
			}
			break;
		case eITEM_SORT.ITEM_SORT_JOB:
			messageStringData = MessageStringManager.instance.FindMessageTemplate(199079);
			if (messageStringData != null)
			{
				this.m_SelectSortLabel.text = messageStringData.text_String;
			}
			break;
		case eITEM_SORT.ITEM_SORT_GRADE:
			messageStringData = MessageStringManager.instance.FindMessageTemplate(199080);
			if (messageStringData != null)
			{
				this.m_SelectSortLabel.text = messageStringData.text_String;
			}
			break;
		case eITEM_SORT.ITEM_SORT_WEIGHT:
			messageStringData = MessageStringManager.instance.FindMessageTemplate(199081);
			if (messageStringData != null)
			{
				this.m_SelectSortLabel.text = messageStringData.text_String;
			}
			break;
		case eITEM_SORT.ITEM_SORT_UPGRADE:
			messageStringData = MessageStringManager.instance.FindMessageTemplate(199082);
			if (messageStringData != null)
			{
				this.m_SelectSortLabel.text = messageStringData.text_String;
			}
			break;
		case eITEM_SORT.ITEM_SORT_KIND:
			messageStringData = MessageStringManager.instance.FindMessageTemplate(199083);
			if (messageStringData != null)
			{
				this.m_SelectSortLabel.text = messageStringData.text_String;
			}
			break;
		}
		this.OnSelectionChange();
	}

	/// <summary>
	/// Rebuilds the grid for the current tab from a copy of its list, so sorting here does not
	/// reorder the stored category lists as SetOpenInvenItem does. The ALL tab inserts each
	/// non-consumable at the front, reversing m_TempItemList's order. SetOpenInvenItem keeps that
	/// order, so under FIRST sort the two views differ.
	/// </summary>
	public void OnSelectionChange()
	{
		List<CItem> list = new List<CItem>();
		list.Clear();
		switch (this.m_CurrentItemTab)
		{
		case CHAR_SUBTAB.WEAPONTAB:
			foreach (CItem item in this.m_WeaponList)
			{
				list.Add(item);
			}
			break;
		case CHAR_SUBTAB.ARMORTAB:
			foreach (CItem item in this.m_ArmorList)
			{
				list.Add(item);
			}
			break;
		case CHAR_SUBTAB.ACCESSORYTAB:
			foreach (CItem item in this.m_AccessoryList)
			{
				list.Add(item);
			}
			break;
		case CHAR_SUBTAB.COSTUMETAB:
			foreach (CItem item in this.m_CostumList)
			{
				list.Add(item);
			}
			break;
		case CHAR_SUBTAB.CONSUMABLESTAB:
			foreach (CItem item in this.m_ConsumablesList)
			{
				list.Add(item);
			}
			break;
		case CHAR_SUBTAB.OTHERTAB:
			foreach (CItem item in this.m_TheOtherList)
			{
				list.Add(item);
			}
			break;
		case CHAR_SUBTAB.ALLITEMTAB:
			foreach (CItem item in this.m_TempItemList)
			{
				if (item.pItemTemplateData.int_ItemType != ITEM_TYPE.ITEM_TYPE_CONSUMPTION)
				{
					list.Insert(0, item);
				}
			}
			break;
		}
		// Same mode mapping as SortInven; KIND and unknown modes keep the collected order.
		switch (this.m_eCurItemSortType)
		{
		case eITEM_SORT.ITEM_SORT_FIRST:
			break;
		case eITEM_SORT.ITEM_SORT_JOB:
			list.Sort(new Comparison<CItem>(this.JobSort));
			break;
		case eITEM_SORT.ITEM_SORT_GRADE:
			list.Sort(new Comparison<CItem>(this.GradeSort));
			break;
		case eITEM_SORT.ITEM_SORT_WEIGHT:
			list.Sort(new Comparison<CItem>(this.WeightSort));
			break;
		case eITEM_SORT.ITEM_SORT_UPGRADE:
			list.Sort(new Comparison<CItem>(this.StrengthSort));
			break;
		case eITEM_SORT.ITEM_SORT_WEAR:
			list.Sort(new Comparison<CItem>(this.JobSort));
			break;
		case eITEM_SORT.ITEM_SORT_EQUIP:
			// As in SortInven, EQUIP sets its own label here because SetSelectionName has no case
			// for it.
			this.m_SelectSortLabel.text = MessageStringManager.instance.FindMessageText(199078);
			if (this.m_CurrentItemTab == CHAR_SUBTAB.CONSUMABLESTAB)
			{
				list.Sort(new Comparison<CItem>(this.PotionSort));
			}
			else
			{
				list.Sort(new Comparison<CItem>(this.EquipItemSort));
			}
			break;
		}
		this.CreateTabItem(list, this.m_bInitReposition);
	}

	/// <summary>
	/// 1 shakes Gold_Icon, 2 Rubi_Icon and 3 Inven_Icon; other values do nothing. Each shake scales
	/// by up to (0.1, 0.3, 1) over 0.2 seconds through iTween.
	/// </summary>
	public void ShakeIcon(int IConType)
	{
		switch (IConType)
		{
		case 1:
			if (this.Gold_Icon != null)
			{
				iTween.ShakeScale(this.Gold_Icon, iTween.Hash(new object[]
				{
					"amount",
					new Vector3(0.1f, 0.3f, 1f),
					"time",
					0.2f
				}));
			}
			break;
		case 2:
			if (this.Rubi_Icon != null)
			{
				iTween.ShakeScale(this.Rubi_Icon, iTween.Hash(new object[]
				{
					"amount",
					new Vector3(0.1f, 0.3f, 1f),
					"time",
					0.2f
				}));
			}
			break;
		case 3:
			if (this.Inven_Icon != null)
			{
				iTween.ShakeScale(this.Inven_Icon, iTween.Hash(new object[]
				{
					"amount",
					new Vector3(0.1f, 0.3f, 1f),
					"time",
					0.2f
				}));
			}
			break;
		}
	}

	/// <summary>
	/// Extends the ring to the right by one block. It appends a category run to the data list and
	/// creates one tab per new entry, each one cellWidth right of the current last tab and numbered
	/// on from lastchildName. Example: with six categories and six tabs whose last is named 11, the
	/// new tabs are named 12 to 17. All tabs are then rebound to the data list.
	/// </summary>
	private void AddItemTypeRightRingList(string lastchildName)
	{
		for (CHAR_SUBTAB tab = CHAR_SUBTAB.WEAPONTAB; tab < CHAR_SUBTAB.OPENSLOT; tab++)
		{
			this.m_ItemTypeDataList.Add(tab);
		}
		int count = this.m_ItemTypeTapList.Count;
		for (int i = count; i < this.m_ItemTypeDataList.Count; i++)
		{
			GameObject gameObject = NGUITools.AddChild(this.m_ListGrid.gameObject, this.m_ItemTypeTapInfo);
			if (gameObject == null)
			{
				UnityEngine.Debug.LogError("obj == null");
				return;
			}
			// int.Parse relies on tab names being the numbers assigned by AddItemTypeElement and
			// by these ring methods.
			int lastIndex = int.Parse(lastchildName);
			int newIndex = lastIndex + (i + 1 - this.m_nRealItemTypeDataCount);
			gameObject.name = newIndex.ToString();
			ItemTypeTab component = gameObject.GetComponentInChildren<ItemTypeTab>();
			if (component == null)
			{
				UnityEngine.Debug.LogError("addData == null");
				return;
			}
			float posX = this.m_ItemTypeTapList[this.m_ItemTypeTapList.Count - 1].transform.localPosition.x;
			posX += this.m_ListGrid.cellWidth;
			this.m_ItemTypeTapList.Add(component);
			this.m_ItemTypeTapList[this.m_ItemTypeTapList.Count - 1].transform.localPosition = new Vector3(posX, this.m_ItemTypeTapList[this.m_ItemTypeTapList.Count - 1].transform.localPosition.y, this.m_ItemTypeTapList[this.m_ItemTypeTapList.Count - 1].transform.localPosition.z);
		}
		for (int j = 0; j < this.m_ItemTypeDataList.Count; j++)
		{
			this.m_ItemTypeTapList[j].SetData(this, this.m_ItemTypeDataList[j]);
		}
	}

	/// <summary>
	/// Extends the ring to the left by one block. It appends a category run to the data list and
	/// inserts m_nRealItemTypeDataCount tabs at the front, each one cellWidth further left and
	/// named one lower; with six categories, a first tab named 6 gets 5 down to 0. Because the data
	/// repeats every block, rebinding by position after inserting a whole block keeps each existing
	/// tab's category.
	/// </summary>
	private void AddItemTypeLeftRingList(string fistchildName)
	{
		for (CHAR_SUBTAB tab = CHAR_SUBTAB.WEAPONTAB; tab < CHAR_SUBTAB.OPENSLOT; tab++)
		{
			this.m_ItemTypeDataList.Add(tab);
		}
		for (int i = 0; i < this.m_nRealItemTypeDataCount; i++)
		{
			GameObject gameObject = NGUITools.AddChild(this.m_ListGrid.gameObject, this.m_ItemTypeTapInfo);
			if (gameObject == null)
			{
				UnityEngine.Debug.LogError("obj == null");
				return;
			}
			int firstIndex = int.Parse(fistchildName);
			int newIndex = firstIndex - (i + 1);
			gameObject.name = newIndex.ToString();
			ItemTypeTab component = gameObject.GetComponentInChildren<ItemTypeTab>();
			if (component == null)
			{
				UnityEngine.Debug.LogError("addData == null");
				return;
			}
			float posX = this.m_ItemTypeTapList[0].transform.localPosition.x;
			posX -= this.m_ListGrid.cellWidth;
			this.m_ItemTypeTapList.Insert(0, component);
			this.m_ItemTypeTapList[0].transform.localPosition = new Vector3(posX, this.m_ItemTypeTapList[0].transform.localPosition.y, this.m_ItemTypeTapList[0].transform.localPosition.z);
		}
		for (int j = 0; j < this.m_ItemTypeDataList.Count; j++)
		{
			this.m_ItemTypeTapList[j].SetData(this, this.m_ItemTypeDataList[j]);
		}
	}

	/// <summary>
	/// Every frame, refreshes the tab labels and keeps the ring endless. A probe 100 units right of
	/// the clip centre is compared with the last tab. Once it passes, the first block is recycled
	/// if the grid holds two blocks; otherwise a block is appended on the right. The left side
	/// mirrors this with the first tab. The ring alternates between one and two blocks and needs at
	/// least one tab.
	/// </summary>
	private void Update()
	{
		this.UpdateTapTypeSelectLabel();
		Vector4 clipRange = this.m_ListPanelDraggablePanel.panel.clipRange;
		Transform cachedTransform = this.m_ListPanelDraggablePanel.panel.cachedTransform;
		Transform gridTransform = this.m_ListGrid.transform;
		Vector3 localPosition = cachedTransform.localPosition;
		localPosition.x += clipRange.x + 100f;
		localPosition = cachedTransform.parent.TransformPoint(localPosition);
		Transform lastTab = this.m_ItemTypeTapList[this.m_ItemTypeTapList.Count - 1].transform;
		Vector3 lastTabLocal = cachedTransform.InverseTransformPoint(lastTab.position);
		Vector3 rightEdgeLocal = cachedTransform.InverseTransformPoint(localPosition);
		Vector3 rightDiff = rightEdgeLocal - lastTabLocal;
		if (rightDiff.x > 0f)
		{
			// With two blocks present, the leftmost block is destroyed instead of adding more,
			// which keeps the tab count bounded.
			if (gridTransform.childCount >= this.m_nRealItemTypeDataCount * 2)
			{
				for (int i = 0; i < this.m_nRealItemTypeDataCount; i++)
				{
					this.DeleteItemTypeElement(0);
				}
				int count = this.m_ItemTypeDataList.Count;
				// Trims the data list to the tab count. Example: with 12 entries and 6 tabs,
				// indices 6, 5, 4, 3, 2 and 1 are removed in turn, leaving original entries 0 and
				// 7 to 11. Since the list repeats every six, that is still one full category run
				// in order.
				for (int j = count - this.m_ItemTypeTapList.Count; j > 0; j--)
				{
					this.m_ItemTypeDataList.RemoveAt(j);
				}
			}
			else
			{
				this.AddItemTypeRightRingList(lastTab.name);
			}
		}
		localPosition = cachedTransform.localPosition;
		localPosition.x += clipRange.x - 100f;
		localPosition = cachedTransform.parent.TransformPoint(localPosition);
		Transform firstTab = this.m_ItemTypeTapList[0].transform;
		Vector3 firstTabLocal = cachedTransform.InverseTransformPoint(firstTab.position);
		Vector3 leftEdgeLocal = cachedTransform.InverseTransformPoint(localPosition);
		Vector3 leftDiff = firstTabLocal - leftEdgeLocal;
		if (leftDiff.x > 0f)
		{
			if (gridTransform.childCount >= this.m_nRealItemTypeDataCount * 2)
			{
				int childCount = gridTransform.childCount;
				// Removes the last block of tabs from the highest index down; childCount is read
				// once before the loop.
				for (int i = childCount - 1; i >= childCount - this.m_nRealItemTypeDataCount; i--)
				{
					this.DeleteItemTypeElement(i);
				}
				int count2 = this.m_ItemTypeDataList.Count;
				// Same trim as on the right side, realigning the data list with the remaining
				// tabs.
				for (int j = count2 - this.m_ItemTypeTapList.Count; j > 0; j--)
				{
					this.m_ItemTypeDataList.RemoveAt(j);
				}
			}
			else
			{
				this.AddItemTypeLeftRingList(firstTab.name);
			}
		}
	}

	/// <summary>
	/// Puts the selected tab's name in the centre label and its neighbours' names in the side
	/// labels. A side label is written only when that neighbour exists, so at either end it keeps
	/// its old text. Nothing changes until a tab has been clicked.
	/// </summary>
	private void UpdateTapTypeSelectLabel()
	{
		if (this.m_CurItemType == null)
		{
			return;
		}
		for (int i = 0; i < this.m_ItemTypeDataList.Count; i++)
		{
			if (this.m_ItemTypeTapList[i].gameObject == this.m_CurItemType.gameObject)
			{
				this.m_SelectGachaSlot.text = this.GetCurTapName(this.m_ItemTypeTapList[i].m_ItemType);
				if (0 <= i - 1)
				{
					this.m_LeftGachaSlot.text = this.GetCurTapName(this.m_ItemTypeTapList[i - 1].m_ItemType);
				}
				if (this.m_ItemTypeTapList.Count > i + 1)
				{
					this.m_RightGachSlot.text = this.GetCurTapName(this.m_ItemTypeTapList[i + 1].m_ItemType);
				}
				break;
			}
		}
	}

	/// <summary>
	/// Looks up a display name per category. OTHERTAB, any other value and a missing template all
	/// return null.
	/// </summary>
	private string GetCurTapName(CHAR_SUBTAB etype)
	{
		MessageStringData messageStringData = null;
		switch (etype)
		{
		case CHAR_SUBTAB.WEAPONTAB:
			messageStringData = MessageStringManager.instance.FindMessageTemplate(199085);
			break;
		case CHAR_SUBTAB.ARMORTAB:
			messageStringData = MessageStringManager.instance.FindMessageTemplate(199086);
			break;
		case CHAR_SUBTAB.ACCESSORYTAB:
			messageStringData = MessageStringManager.instance.FindMessageTemplate(198131);
			break;
		case CHAR_SUBTAB.CONSUMABLESTAB:
			messageStringData = MessageStringManager.instance.FindMessageTemplate(199088);
			break;
		case CHAR_SUBTAB.COSTUMETAB:
			messageStringData = MessageStringManager.instance.FindMessageTemplate(199089);
			break;
		case CHAR_SUBTAB.ALLITEMTAB:
			messageStringData = MessageStringManager.instance.FindMessageTemplate(199090);
			break;
		}
		if (messageStringData != null)
		{
			return messageStringData.text_String;
		}
		return null;
	}

	/// <summary>
	/// Styles the equip and sell buttons. With flg true, the sell button gets a grey label and the
	/// Btn_D sprite. The equip button gets text 112035 and, for a selected weapon, the same grey
	/// look; otherwise it gets a white shadowed label on Bag_Btn_2. With flg false, both labels
	/// turn white with shadows, equip shows text 112034 on Chack, and sell returns to Bag_Btn_2.
	/// </summary>
	public void SetEquipItemButton(bool flg)
	{
		if (flg)
		{
			// Equal red, green and blue give a neutral grey for the dimmed labels.
			Color color = default(Color);
			color.r = 0.83137256f;
			color.g = 0.83137256f;
			color.b = 0.83137256f;
			color.a = 1f;
			CItem selectItem = this.m_ItemData.GetSelectItem();
			// With nothing selected, the equip button keeps its previous styling and only the sell
			// button changes.
			if (selectItem != null)
			{
				if (selectItem.pItemTemplateData.int_ItemType == ITEM_TYPE.ITEM_TYPE_WEAPON)
				{
					if (this.m_EquipBtn_Label != null)
					{
						this.m_EquipBtn_Label.color = color;
					}
					this.m_EquipBtn_Label.text = MessageStringManager.instance.FindMessageText(112035);
					this.m_EquipBtn_Label.m_shadow.enabled = false;
					this.m_Equip_BtnBaseSprite.spriteName = "Btn_D";
					this.m_Equip_BtnBaseSprite.MakePixelPerfect();
				}
				else
				{
					if (this.m_EquipBtn_Label != null)
					{
						this.m_EquipBtn_Label.color = Color.white;
					}
					this.m_EquipBtn_Label.text = MessageStringManager.instance.FindMessageText(112035);
					this.m_EquipBtn_Label.m_shadow.enabled = true;
					this.m_Equip_BtnBaseSprite.spriteName = "Bag_Btn_2";
					this.m_Equip_BtnBaseSprite.MakePixelPerfect();
				}
			}
			if (this.m_SellBtn_Label != null)
			{
				this.m_SellBtn_Label.color = color;
			}
			this.m_SellBtn_Label.m_shadow.enabled = false;
			this.m_Sell_BtnBaseSprite.spriteName = "Btn_D";
			this.m_Sell_BtnBaseSprite.MakePixelPerfect();
		}
		else
		{
			if (this.m_EquipBtn_Label != null)
			{
				this.m_EquipBtn_Label.color = Color.white;
			}
			if (this.m_SellBtn_Label != null)
			{
				this.m_SellBtn_Label.color = Color.white;
			}
			this.m_EquipBtn_Label.text = MessageStringManager.instance.FindMessageText(112034);
			this.m_SellBtn_Label.m_shadow.enabled = true;
			this.m_EquipBtn_Label.m_shadow.enabled = true;
			this.m_Equip_BtnBaseSprite.spriteName = "Chack";
			this.m_Equip_BtnBaseSprite.MakePixelPerfect();
			this.m_Sell_BtnBaseSprite.spriteName = "Bag_Btn_2";
			this.m_Sell_BtnBaseSprite.MakePixelPerfect();
		}
	}

	/// <summary>
	/// Points a sprite at the atlas prefab named AtlasName and selects ImageName on it. A missing
	/// sprite, missing names or a missing prefab log and return. The atlas is assigned even when
	/// ImageName is not in it; the sprite name and size then stay as they were.
	/// </summary>
	private void CreateIconImage(string ImageName, string AtlasName, UISprite tempUISprite)
	{
		if (tempUISprite == null)
		{
			UnityEngine.Debug.LogError("tempUISprite is null");
			return;
		}
		if (string.IsNullOrEmpty(ImageName))
		{
			UnityEngine.Debug.LogError("ImageName is null");
			return;
		}
		if (string.IsNullOrEmpty(AtlasName))
		{
			UnityEngine.Debug.LogError("AtlasName is null");
			return;
		}
		GameObject iconPrefabObject = IconPrefabManager.instance.GetIconPrefabObject(AtlasName);
		UISprite targetSprite = tempUISprite.gameObject.GetComponent<UISprite>();
		if (iconPrefabObject == null)
		{
			UnityEngine.Debug.LogError("IconPerfab is null AtlasName = " + AtlasName);
			return;
		}
		if (targetSprite != null)
		{
			UIAtlas component = iconPrefabObject.GetComponent<UIAtlas>();
			targetSprite.atlas = component;
			if (targetSprite.atlas != null)
			{
				UIAtlas.Sprite sprite = targetSprite.atlas.GetSprite(ImageName);
				if (sprite != null)
				{
					targetSprite.spriteName = ImageName;
					targetSprite.MakePixelPerfect();
				}
			}
		}
	}

	/// <summary>
	/// Only plays the click sound; ClickSortBtn handles the sort choice itself.
	/// </summary>
	private void OnClickSort(GameObject go)
	{
		SoundMgr.instance.UISoundPlay(2001);
	}
}
