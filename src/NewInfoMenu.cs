/*
 * Drives the character info menu's equipment view and its action buttons. SetEquipItemContainer
 * keeps only the non-basic items of an equipment list. Opening the information tab first puts a
 * disabled placeholder in seven slots. It then fills the slot matching each kept item's equip slot
 * ID and marks that part as equipped on the base info object. The quick slot tab instead hides the
 * item panel and opens the quick slot view. Button visibility depends on whether the current zone
 * is a town or a dungeon and, in town, on the selected item.
 */
using UnityEngine;
using System.Collections.Generic;

public class NewInfoMenu : MonoBehaviour
{
	public UIPanel m_InfoItemPanel;
	public UIGrid m_InfoItemGrid;
	public UIDraggablePanel m_InfoDraggablePanel;
	public NewCharQuickSlot m_QuickSlot;
	public GameObject m_EquipPerfab;	//장착무구 임시 프리펩
	public NewChar_BaseInfo m_Char_BaseInfo;
	public GameObject m_EquipBtn;
	public GameObject m_TakeOffBtn;
	public GameObject m_infoBtn;
	public GameObject m_DisableEquipBtn;
	public GameObject m_DisableTakeOffBtn;
	//장착 부위 변수 설정
	public NewEquipItemSlot m_EquipObj_W;
	public NewEquipItemSlot m_EquipObj_H;
	public NewEquipItemSlot m_EquipObj_A;
	public NewEquipItemSlot m_EquipObj_P;
	public NewEquipItemSlot m_EquipObj_B;
	public NewEquipItemSlot m_EquipObj_C;
	public NewEquipItemSlot m_EquipObj_N;
	public NewEquipItemSlot m_EquipObj_R;
	/// <summary>
	/// Equipment shown by the info tab; SetEquipItemContainer rebuilds it, and ShowEquipSlot and
	/// GetEquipItemContainer read it.
	/// </summary>
	public List<CItem> m_TempEquipItemContainer = new List<CItem>();
	
    /// <summary>
    /// After this runs, any method that touches the list or a slot field throws, since all of them
    /// are null.
    /// </summary>
    private void OnDestroy()
    {
		m_InfoItemPanel = null;
		m_InfoItemGrid = null;
		m_InfoDraggablePanel = null;
		m_QuickSlot = null;
		m_EquipPerfab = null;
		m_Char_BaseInfo = null;
		m_EquipBtn = null;
		m_TakeOffBtn = null;	
		m_infoBtn = null;
		m_DisableEquipBtn = null;
		m_DisableTakeOffBtn = null;

		m_TempEquipItemContainer.Clear();
		m_TempEquipItemContainer = null;
		m_EquipObj_W = null;
		m_EquipObj_H = null;
		m_EquipObj_A = null;
		m_EquipObj_P = null;
		m_EquipObj_B = null;
		m_EquipObj_C = null;
		m_EquipObj_N = null;
		m_EquipObj_R = null;
	}

	public void OpenCharData()
	{
		if(m_Char_BaseInfo != null)
			m_Char_BaseInfo.BaseSetCharData();
	}

	/// <summary>
	/// Returns the live list rather than a copy, so a caller that changes it changes what the next
	/// ShowEquipSlot draws.
	/// </summary>
	public List<CItem> GetEquipItemContainer()
	{
		return m_TempEquipItemContainer;
	}

	/// <summary>
	/// Clearing first makes repeated calls replace the contents instead of appending to them. Items
	/// for which IsBasicItme reports true against the given template are skipped. For example, a
	/// list holding one basic item and one other item keeps only the other one.
	/// </summary>
	public void SetEquipItemContainer(CharacterEquipTemplateData pBasicEquip, List<CItem> pEqipItemList)
	{
		m_TempEquipItemContainer.Clear();
		foreach(CItem temp in pEqipItemList)
		{
			if(ItemProcessManager.instance.IsBasicItme(pBasicEquip, temp.itemTemplateID) == false)
			{
				m_TempEquipItemContainer.Add(temp);
			}
		}
	}

	//타입 탭 설정별로 초기화
    public void SetOpenInfoTab(CHAR_SUBTAB TabType)
    {
		switch(TabType)
		{
		case  CHAR_SUBTAB.INFOMATION:
			// Slots are rebuilt each time this tab opens, so changes to the container appear on
			// the next open.
			m_InfoItemPanel.gameObject.SetActiveRecursively(true);
			ShowEquipSlot();
			m_QuickSlot.CloseQuickSlot();
			m_QuickSlot.CloseRegisterList();
			break;
		case  CHAR_SUBTAB.QUICKSLOT:
			m_InfoItemPanel.gameObject.SetActiveRecursively(false);
			m_QuickSlot.Open(QUICKSLOTPAGE.TAP, CHAR_MENU_MAINTAB.NONE);
			break;
		}
	}

	private void ShowEquipSlot()
	{
		// Placeholders go in first, so parts with no kept item still show an empty slot, and
		// filled slots then take over the matching parts. The weapon slot gets no placeholder
		// here.
		CreateEmptyEquipSlot();
		foreach(CItem temp in m_TempEquipItemContainer)
		{
			CreateEquipItemSlot(temp);
		}
	}

	private void CreateEmptyEquipSlot()
	{
		m_EquipObj_H.CreateEquipDisableSlotItem(EQUIP_SLOT_ID.EQUIP_SLOT_HAIR);
		m_EquipObj_A.CreateEquipDisableSlotItem(EQUIP_SLOT_ID.EQUIP_SLOT_CHEST);
		m_EquipObj_P.CreateEquipDisableSlotItem(EQUIP_SLOT_ID.EQUIP_SLOT_REGS);
		m_EquipObj_B.CreateEquipDisableSlotItem(EQUIP_SLOT_ID.EQUIP_SLOT_FOOT);
		m_EquipObj_C.CreateEquipDisableSlotItem(EQUIP_SLOT_ID.EQUIP_SLOT_COSTUME);
		m_EquipObj_N.CreateEquipDisableSlotItem(EQUIP_SLOT_ID.EQUIP_SLOT_NECKLACE);
		m_EquipObj_R.CreateEquipDisableSlotItem(EQUIP_SLOT_ID.EQUIP_SLOT_RING);
	}

	private void CreateEquipItemSlot(CItem cTempItem)
	{
		// widgetsAreStatic is turned off while the slot changes so the panel picks up the new
		// widgets, and the earlier value is put back after the refresh.
		bool originStaticValue = m_InfoItemPanel.widgetsAreStatic;	
		m_InfoItemPanel.widgetsAreStatic = false;
		// An item whose equip slot ID matches no case gets null back and is skipped.
		NewEquipItemSlot tempEquip = CheckItemParts(cTempItem.pItemTemplateData.int_EquipSlotID);
		if(tempEquip != null)
		{
			tempEquip.SetEquipItemSlot(cTempItem);
			tempEquip.CreateEquipItemSlot();
			m_InfoItemGrid.Reposition();
			m_InfoItemPanel.Refresh();	
			m_InfoItemPanel.widgetsAreStatic = originStaticValue;
		}
	}
	
	/// <summary>
	/// Maps an equip slot ID to its slot field and, as a side effect, sets the matching equipped
	/// flag on the base info object. These flags are set here but never cleared in this class.
	/// </summary>
	private NewEquipItemSlot CheckItemParts(int Type)
	{
		NewEquipItemSlot temp = null;
		switch((EQUIP_SLOT_ID)Type)
		{
			case EQUIP_SLOT_ID.EQUIP_SLOT_HAIR:
				temp = m_EquipObj_H;
				m_Char_BaseInfo.m_isEquip_H = true;
				break;
			case EQUIP_SLOT_ID.EQUIP_SLOT_CHEST:
				temp = m_EquipObj_A;
				m_Char_BaseInfo.m_isEquip_A = true;
					break;
			case EQUIP_SLOT_ID.EQUIP_SLOT_REGS:
				temp = m_EquipObj_P;
				m_Char_BaseInfo.m_isEquip_P = true;
					break;
			case EQUIP_SLOT_ID.EQUIP_SLOT_FOOT:
				temp = m_EquipObj_B;
				m_Char_BaseInfo.m_isEquip_B = true;
					break;
			case EQUIP_SLOT_ID.EQUIP_SLOT_NECKLACE:
				temp = m_EquipObj_N;
				m_Char_BaseInfo.m_isEquip_N = true;
					break;
			case EQUIP_SLOT_ID.EQUIP_SLOT_RING:
				temp = m_EquipObj_R;
				m_Char_BaseInfo.m_isEquip_R = true;
					break;
			case EQUIP_SLOT_ID.EQUIP_SLOT_WEAPON:
				temp = m_EquipObj_W;
				m_Char_BaseInfo.m_isEquip_W = true;
					break;
			case EQUIP_SLOT_ID.EQUIP_SLOT_COSTUME:
				temp = m_EquipObj_C;
				m_Char_BaseInfo.m_isEquip_C = true;
					break;
		}
		
		return temp;
	}
	
	//마을일때, 던전일때에 Menu 버튼 유무 설정
	public void SetUIButton()
	{
		// Zone types other than town and dungeon leave every button as it was.
		switch(MapManager.instance.m_CurrentZoneData.m_TemplateData.int_ZoneType)
		{
		case Zone_BaseData.ZoneType.Town:
			// In town, take-off and info are usable and equip shows only its disabled form; in a
			// dungeon, only info stays usable.
			m_DisableEquipBtn.SetActiveRecursively(true);
			m_TakeOffBtn.SetActiveRecursively(true);
			m_infoBtn.SetActiveRecursively(true);
			m_EquipBtn.SetActiveRecursively(false);
			m_DisableTakeOffBtn.SetActiveRecursively(false);
			break;
		case Zone_BaseData.ZoneType.Dungeon:
			m_infoBtn.SetActiveRecursively(true);
			m_DisableTakeOffBtn.SetActiveRecursively(true);
			m_DisableEquipBtn.SetActiveRecursively(true);
			m_EquipBtn.SetActiveRecursively(false);
			m_TakeOffBtn.SetActiveRecursively(false);
			break;
		}
	}

	/// <summary>
	/// Unselects all eight slots, including the weapon slot.
	/// </summary>
	public void DisableSlotSelect()
	{
		m_EquipObj_W.SetSelectEquipSlot(false);
		m_EquipObj_H.SetSelectEquipSlot(false);
		m_EquipObj_A.SetSelectEquipSlot(false);
		m_EquipObj_P.SetSelectEquipSlot(false);
		m_EquipObj_B.SetSelectEquipSlot(false);
		m_EquipObj_C.SetSelectEquipSlot(false);
		m_EquipObj_N.SetSelectEquipSlot(false);
		m_EquipObj_R.SetSelectEquipSlot(false);		
	}
	
	//슬롯 선택시(빈 슬롯일때 혹은 무기일때) Menu 버튼 유무 설정
	public void ChangUIButton(CItem SelectItem)
	{
		switch(MapManager.instance.m_CurrentZoneData.m_TemplateData.int_ZoneType)
		{
		case Zone_BaseData.ZoneType.Town:
			// With no selection, or with an item whose equip slot ID is 13, take-off shows only
			// its disabled form; any other item enables it. In a dungeon, equip and take-off are
			// shown disabled whatever is selected.
			if(SelectItem == null || SelectItem.pItemTemplateData.int_EquipSlotID == 13)
			{
				m_TakeOffBtn.SetActiveRecursively(false);
				m_DisableTakeOffBtn.SetActiveRecursively(true);
			}
			else
			{
				m_TakeOffBtn.SetActiveRecursively(true);
				m_DisableTakeOffBtn.SetActiveRecursively(false);
			}
			break;
		case Zone_BaseData.ZoneType.Dungeon:
			m_EquipBtn.SetActiveRecursively(false);
			m_DisableEquipBtn.SetActiveRecursively(true);
			m_TakeOffBtn.SetActiveRecursively(false);
			m_DisableTakeOffBtn.SetActiveRecursively(true);
			break;
		}
	}
}
