/*
 * Drives the ready panel: it switches between the character info and inventory sub-panels and
 * turns button clicks into GUIBottomMenuBar dialogs. Most buttons act only in a town zone and
 * record the dialog they opened in m_Current_OpenType, which CheckMenuState compares. While the
 * ready tutorial runs, the info, inventory, shop and skill buttons respond only when the touched
 * object has a child named "CheckTouchButton". The first three of these report that touch to the
 * tutorial manager, and the home and start buttons do nothing during the tutorial.
 */
using UnityEngine;

/// <summary>
/// 게임 시작을 위한 메인 UI 창. 
/// </summary>
public class Ready_For_Game : MonoBehaviour
{
	// 인스펙터에서 할당.
	// 영웅 정보 UI
	public CharInfo CharInfo;
	// 아이템창 UI
	public NewInvenMenu InvenWindow;
	// 상점 UI.
	public GUIStore Store;
	// 현재 연 UI의 타겟
	public OPEN_DIALOG_TYPE m_Current_OpenType;
	// 라벨들.
	public CustomUILabel m_UICharacterLabel;
	public CustomUILabel m_UIHomeLabel;
	public CustomUILabel m_UICharacterLabel_1;
	public CustomUILabel m_UIHomeLabel_1;
	
	private void OnDestroy()
	{
		CharInfo= null;
		InvenWindow = null;
	}
	
	public enum ReadyType
	{
		none,
		Inven,
		Info,
	}
	private void Start () 
	{	
		// The panel starts hidden until Open(true); each label pair shows the same two message
		// texts.
		gameObject.SetActiveRecursively(false);
		
		//어절씨 글자 대입
		m_UICharacterLabel.text = MessageStringManager.instance.FindMessageText(199001);
		m_UIHomeLabel.text = MessageStringManager.instance.FindMessageText(199002);
		m_UICharacterLabel_1.text = MessageStringManager.instance.FindMessageText(199001);
		m_UIHomeLabel_1.text = MessageStringManager.instance.FindMessageText(199002);		
	}
	
	public void Open(bool flg) 
	{	
		// Showing the panel runs init. Hiding it closes both sub-panels and reopens the mini info
		// HUD unless the current zone is a dungeon.
		gameObject.SetActiveRecursively(flg);
		
		if( flg == true)
		{
			init();
		}
		else
		{
			if (MapManager.instance.m_CurrentZoneData.m_TemplateData.int_ZoneType != Zone_BaseData.ZoneType.Dungeon)
			{
				HUDMyMiniInfo miniinfo = NGUIMgr.instance.FindUIComponent("HUDMyMiniInfo") as HUDMyMiniInfo;
				if (miniinfo != null)
				{
					miniinfo.Open();
				}
			}
			CharInfo.Open(false);
			InvenWindow.Open(false);
		}
	}
	
	private void init()
	{	
		//인벤토리용 템플릿 아이템 데이터를 모두 생성한다.
		if(InvenWindow.m_TempItemList.Count == 0)
		{
			// Template item data is built only while InvenWindow's temporary list is empty, so
			// repeated opens do not rebuild it.
			ItemProcessManager.instance.AllUIProcess();
		}
	

		// The mini info HUD stays closed while this panel is open, and the panel opens on
		// character info.
		HUDMyMiniInfo miniinfo = NGUIMgr.instance.FindUIComponent("HUDMyMiniInfo") as HUDMyMiniInfo;
		if (miniinfo != null)
		{
			miniinfo.Close();
		}
		CharInfo.Open(true);	//디폴트가 캐릭터 정보.
		InvenWindow.Open(false);
	}
	
	public void SetInvenWindow()
	{
		CharInfo.Open(false);
		InvenWindow.Open(true);			
	}
	
	public void SetInfoWindow()
	{
		CharInfo.Open(true);
		InvenWindow.Open(false);			
	}
		
	public void ClickCharInfo(GameObject go)
	{	
		//SFX 재생
		SoundMgr.instance.UISoundPlay(2001);
		if(GameTutorialManager.ActiveSingleton())
		{
			if(GameTutorialManager.instance.GetCurrentTutorialMode() == GameTutorialManager.eGameTutorialMode.eGameTutorialMode_ReadyTutorial)
			{
				//터치한 버튼을 체크한다.
				GameObject TouchObj = Util.FindChildObjectFromParent(go,"CheckTouchButton");
				if(TouchObj == null)
				{
					return;
				}
				GameTutorialManager.instance.SetReadyIndicateButtonCheck(GameTutorialManager.eReadyTutorialBtn.eReadyTutorialBtn_SelectReadyButton);
			}
		}
		// Outside a town the click only plays the sound and runs the tutorial check; nothing opens
		// and m_Current_OpenType keeps its value.
		if (MapManager.instance.m_CurrentZoneData.m_TemplateData.int_ZoneType == Zone_BaseData.ZoneType.Town)
		{
			GUIBottomMenuBar bottomMenu=NGUIMgr.instance.FindUIComponent("GUIBottomMenuBar") as GUIBottomMenuBar;
			bottomMenu.OpenDialog(OPEN_DIALOG_TYPE.CHARINFO);
			m_Current_OpenType = OPEN_DIALOG_TYPE.CHARINFO;
		}
	}
	
	public void ClickGotoHome(GameObject go)
	{	
		//SFX 재생
		SoundMgr.instance.UISoundPlay(2001);
		
		//예외처리.
		if(GameTutorialManager.ActiveSingleton())
		{
			if(GameTutorialManager.instance.GetCurrentTutorialMode() == GameTutorialManager.eGameTutorialMode.eGameTutorialMode_ReadyTutorial)
			{
				return;
			}
		}
		if (MapManager.instance.m_CurrentZoneData.m_TemplateData.int_ZoneType == Zone_BaseData.ZoneType.Town)
		{
			GUIBottomMenuBar bottomMenu=NGUIMgr.instance.FindUIComponent("GUIBottomMenuBar") as GUIBottomMenuBar;
			bottomMenu.OpenDialog(OPEN_DIALOG_TYPE.GAMEREADY);
		}
		// The chat view handling and the GAMEREADY record run in every zone, while the dialog
		// opens only in towns.
		if(GUIMgr.instance.pNewHUDChatWindow != null)
		{
			GUIMgr.instance.pNewHUDChatWindow.SetActiveChattingView(true);
			GUIMgr.instance.pNewHUDChatWindow.ToggleChatViewMessage(false);//강제로 채팅창을 꺼준다.
		}
		m_Current_OpenType = OPEN_DIALOG_TYPE.GAMEREADY ;
	}
	
	public void ClickInventroy(GameObject go)
	{
		
		//SFX 재생
		SoundMgr.instance.UISoundPlay(2000);
		if(GameTutorialManager.ActiveSingleton())
		{
			if(GameTutorialManager.instance.GetCurrentTutorialMode() == GameTutorialManager.eGameTutorialMode.eGameTutorialMode_ReadyTutorial)
			{
				//터치한 버튼을 체크한다.
				GameObject TouchObj = Util.FindChildObjectFromParent(go,"CheckTouchButton");
				if(TouchObj == null)
				{
					return;
				}
				GameTutorialManager.instance.SetReadyIndicateButtonCheck(GameTutorialManager.eReadyTutorialBtn.eReadyTutorialBtn_StartInvenButton);
			}
		}
		if (MapManager.instance.m_CurrentZoneData.m_TemplateData.int_ZoneType == Zone_BaseData.ZoneType.Town)
		{
			GUIBottomMenuBar bottomMenu=NGUIMgr.instance.FindUIComponent("GUIBottomMenuBar") as GUIBottomMenuBar;
			bottomMenu.OpenDialog(OPEN_DIALOG_TYPE.INVENTROY);
			m_Current_OpenType = OPEN_DIALOG_TYPE.INVENTROY;
		}
	}
	
	public void ClickStartGame(GameObject go)
	{
		if(GameTutorialManager.ActiveSingleton())
		{
			if(GameTutorialManager.instance.GetCurrentTutorialMode() == GameTutorialManager.eGameTutorialMode.eGameTutorialMode_ReadyTutorial)
			{
				return;
			}
		}
		if (MapManager.instance.m_CurrentZoneData.m_TemplateData.int_ZoneType == Zone_BaseData.ZoneType.Town)
		{
			// Without a joined waiting room nothing opens and the recorded type is kept.
			if (!PartyMgr.instance.IsJoinedWaitRoom())
				return;

			int MaxInvenCount = 80;
			int ItemInvenCount = ItemProcessManager.instance.InventoryItemContainer.Count;
			// Free space is counted against a capacity of 80. For example, 75 items give Work 5.
			// If Work is below DUNGEON_SELECT_INVEN_CHECK, a two-button box shows message 103143
			// with 5 formatted in, naming OnOpenInventory and OnSelectDungeon on this object as
			// its button handlers. Otherwise the stage map opens directly. GAMESTART is recorded
			// in both cases.
			int Work = MaxInvenCount - ItemInvenCount;
			
			if(Work < ClientGameDefine.DUNGEON_SELECT_INVEN_CHECK )
			{
				string str = string.Format(MessageStringManager.instance.FindMessageText(103143),Work);
				GUIMessageBoxElementAddMessageString TEST = new GUIMessageBoxElementAddMessageString();
				TEST.m_Type = GUIMessageBox.eBOXTYPE.NORMAL_TWO_BUTTON;
				TEST.m_DelayTime = 0.0f;
				TEST.m_TitleMessageID = 103142;
				TEST.m_LeftFuncName = "OnOpenInventory";
				TEST.m_RightFuncName = "OnSelectDungeon";
				TEST.m_TimeEndFuncName = string.Empty;
				TEST.m_MessageString = str;
				TEST.m_DataObject = gameObject;
				NGUIMgr.OpenMessageBox(TEST);
			}
			else
			{
				GUIBottomMenuBar bottomMenu=NGUIMgr.instance.FindUIComponent("GUIBottomMenuBar") as GUIBottomMenuBar;
				if( bottomMenu != null)
				{
					//스테이지 지역창을 열어준다.
					bottomMenu.OpenDialog(OPEN_DIALOG_TYPE.STAGESELECTMAP);
				}
			}
			m_Current_OpenType = OPEN_DIALOG_TYPE.GAMESTART;
		}
	}
	
	
	public void ClickShop(GameObject go)
	{
		//SFX 재생
		SoundMgr.instance.UISoundPlay(2000);

		
		if (MapManager.instance.m_CurrentZoneData.m_TemplateData.int_ZoneType == Zone_BaseData.ZoneType.Town)
		{
			//예외처리.
			if(GameTutorialManager.ActiveSingleton())
			{
				if(GameTutorialManager.instance.GetCurrentTutorialMode() == GameTutorialManager.eGameTutorialMode.eGameTutorialMode_ReadyTutorial)
				{
					//터치한 버튼을 체크한다.
					GameObject TouchObj = Util.FindChildObjectFromParent(go,"CheckTouchButton");
					if(TouchObj == null)
					{
						return;
					}
					GameTutorialManager.instance.SetReadyIndicateButtonCheck(GameTutorialManager.eReadyTutorialBtn.eReadyTutorialBtn_StartStoreButton);
				}
			}
			GUIBottomMenuBar bottomMenu=NGUIMgr.instance.FindUIComponent("GUIBottomMenuBar") as GUIBottomMenuBar;
			bottomMenu.OpenDialog(OPEN_DIALOG_TYPE.SHOP);
			m_Current_OpenType = OPEN_DIALOG_TYPE.SHOP;
		}
	}
	
	public void ClickSKill(GameObject go)
	{
		//SFX 재생
		SoundMgr.instance.UISoundPlay(2000);
		//예외처리.
		if(GameTutorialManager.instance.GetCurrentTutorialMode() == GameTutorialManager.eGameTutorialMode.eGameTutorialMode_ReadyTutorial)
		{
			//터치한 버튼을 체크한다.
			GameObject TouchObj = Util.FindChildObjectFromParent(go,"CheckTouchButton");
			if(TouchObj == null)
			{
				return;
			}
		}
		if(MapManager.instance.m_CurrentZoneData.m_TemplateData.int_ZoneType == Zone_BaseData.ZoneType.Town)
		{
			GUIBottomMenuBar bottomMenu=NGUIMgr.instance.FindUIComponent("GUIBottomMenuBar") as GUIBottomMenuBar;
			bottomMenu.OpenDialog(OPEN_DIALOG_TYPE.SKILLMENU);	
			m_Current_OpenType = OPEN_DIALOG_TYPE.SKILLMENU;
		}
	}
	
	public void SelectSlotOpenInven(EQUIP_SLOT_ID Item_Slot_ID)
	{
		GUIBottomMenuBar bottomMenu=NGUIMgr.instance.FindUIComponent("GUIBottomMenuBar") as GUIBottomMenuBar;
		// Maps the equipment slot to an inventory tab. Weapon goes to the weapon tab; hair, chest,
		// REGS and foot go to armor; necklace through scroll go to accessories; costume goes to
		// costumes. The slot and tab are applied only if InvenWindow is active after the dialog
		// opens. Any other slot is only logged, and the sort reset below runs in every case.
		switch (Item_Slot_ID) 
		{
		//무기
		case EQUIP_SLOT_ID.EQUIP_SLOT_WEAPON:
		{
			bottomMenu.OpenDialog(OPEN_DIALOG_TYPE.INVENTROY);
			if (InvenWindow.gameObject.active)
			{
				InvenWindow.SetSlotID(Item_Slot_ID);
				InvenWindow.CheckTapType(CHAR_SUBTAB.WEAPONTAB);
			}
			break;
		}
		//방어구
		case EQUIP_SLOT_ID.EQUIP_SLOT_HAIR:
		case EQUIP_SLOT_ID.EQUIP_SLOT_CHEST:
		case EQUIP_SLOT_ID.EQUIP_SLOT_REGS:
		case EQUIP_SLOT_ID.EQUIP_SLOT_FOOT:
		{
			bottomMenu.OpenDialog(OPEN_DIALOG_TYPE.INVENTROY);
			if (InvenWindow.gameObject.active)
			{
				InvenWindow.SetSlotID(Item_Slot_ID);
				InvenWindow.CheckTapType(CHAR_SUBTAB.ARMORTAB);
			}
			break;
		}
		//장신구
		case EQUIP_SLOT_ID.EQUIP_SLOT_NECKLACE:
		case EQUIP_SLOT_ID.EQUIP_SLOT_RING:
		case EQUIP_SLOT_ID.EQUIP_SLOT_EARRING:
		case EQUIP_SLOT_ID.EQUIP_SLOT_BADGE:
		case EQUIP_SLOT_ID.EQUIP_SLOT_JEWEL:
		case EQUIP_SLOT_ID.EQUIP_SLOT_SCROLL:
		{
			bottomMenu.OpenDialog(OPEN_DIALOG_TYPE.INVENTROY);
			if (InvenWindow.gameObject.active)
			{
				InvenWindow.SetSlotID(Item_Slot_ID);
				InvenWindow.CheckTapType(CHAR_SUBTAB.ACCESSORYTAB);
			}
			break;
		}
		case EQUIP_SLOT_ID.EQUIP_SLOT_COSTUME:
		{
			bottomMenu.OpenDialog(OPEN_DIALOG_TYPE.INVENTROY);
			if (InvenWindow.gameObject.active)
			{
				InvenWindow.SetSlotID(Item_Slot_ID);
				InvenWindow.CheckTapType(CHAR_SUBTAB.COSTUMETAB);
			}
			break;
		}
		default:
			AndroidManager.instance.AndroidLog("???");
			break;
		}
		
		SetSelectionChange();
	}
	
	private void SetSelectionChange()
	{
		//아이템 정렬 타입을 기본으로 돌린다.
		InvenWindow.ItemSort = eITEM_SORT.ITEM_SORT_FIRST;
		InvenWindow.OnSelectionChange();
	}
	
	//HUD - PotionInfo ************
	public void ChangePotion()
	{
		// Resets the sort first, then opens the inventory dialog and switches it to the
		// consumables tab.
		SetSelectionChange();
		
		GUIBottomMenuBar bottomMenu=NGUIMgr.instance.FindUIComponent("GUIBottomMenuBar") as GUIBottomMenuBar;
		bottomMenu.OpenDialog(OPEN_DIALOG_TYPE.INVENTROY);
		InvenWindow.CheckTapType(CHAR_SUBTAB.CONSUMABLESTAB);
	}
	
	public bool CheckMenuState(OPEN_DIALOG_TYPE Type)
	{
		// True only when the last recorded dialog type equals Type; most clicks outside a town
		// leave that record unchanged.
		if(m_Current_OpenType == Type)
			return true;
		return false;
	}
}
