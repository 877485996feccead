/*
 * Runs an NGUI shop screen with two modes: a store mode that lists purchasable slots with a
 * multi-item buy popup, and a reward mode that previews what a chosen gacha draw can yield.
 * Open(true) resets the mode, highlights a default slot and builds a looping horizontal strip of
 * gacha types. Update then refreshes balance labels, recycles that strip as it scrolls, steps the
 * reward preview and animates two arrow sprites. A purchase goes from a slot, popup row or draw
 * click, through SetSelectBuytItem or SetPopupSelectItem (which store the chosen store TID), into
 * CheckMyMoney and then BuyFunction, which opens a confirmation box. Template lookups are made
 * with the same first argument, 1001, and gem and gift slots are read from a separate cash table;
 * during the ready tutorial most click handlers react only to buttons that carry a
 * CheckTouchButton child.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class GUIStore : MonoBehaviour
{
	public enum OPENTYPE
	{
		OPENSTORE,
		OPENREARD,
	}

	/// <summary>
	/// Store slot widgets set in the inspector. SetSlotData binds each one to the template for its
	/// m_eSlotType, and the selection helpers loop over all of them to highlight the matching slot
	/// and clear the rest.
	/// </summary>
	public StoreSlotData[] m_SlotDataList;
	public GameObject m_EffectObj;
	public GameObject m_Store;
	public GameObject m_Popup;

	public GameObject m_SlotParent;
	public GameObject m_StoreSlot;
	public GameObject m_GachaReward;

	public UISprite m_MyFaceICon;
	public UISprite m_PopupGoldSprite;
	public UISprite m_PopupGemSprite;
	public UISprite m_PopupHeartSprite;
	public UISprite m_PopupBagSprite;
	public UISprite m_Arrow_RSprite;
	public UISprite m_Arrow_LSprite;
	float m_Arrow_Time = 0;
	Vector3 m_Arrow_RBack;
	Vector3 m_Arrow_LBack;
	public DownloadTexture m_Bg_Image;
	public UISlicedSprite m_PopupFriendPoint;
	public UILabel m_MyGold;
	public UILabel m_MyGem;

	//Gacha
	private List<Store_SlotData> m_GachaTypeDataList = new List<Store_SlotData>();
	/// <summary>
	/// Pooled gacha type widgets, kept index-aligned with the gacha type data list: SetData binds
	/// widget i to data entry i, and the ring-list code adds, inserts and removes widgets to follow
	/// scrolling.
	/// </summary>
	public List<GachaTypeInfo> m_GachaTypeInfoList = new List<GachaTypeInfo>();
	public UIDraggablePanel m_GachaTypeListPanel;
	public UIGrid m_GachaTypeListGrid;
	public GameObject m_DefaultGachTypeInfo;
	public GachaTypeInfo m_SelectGachaTypeInfo;
	/// <summary>
	/// Number of distinct gacha types, meaning slot container keys of 101 and above. The data list
	/// holds these types at least twice, so selection indices are reduced modulo this count: with 3
	/// types, widget 4 maps to type 1.
	/// </summary>
	public int m_nRealGachTypeDataCount = 0;
	/// <summary>
	/// Selected gacha type as an index into one copy of the types, from 0 to
	/// m_nRealGachTypeDataCount - 1, or -1 before any selection. SelectMoveGachaTypeInfo scrolls by
	/// the difference between this index and its target.
	/// </summary>
	public int m_nCurSelectGachaTypeIndex = -1;
	
	public UILabel m_SelectGachaSlot;
	public UILabel m_LeftGachaSlot;
	public UILabel m_RightGachSlot;

	/// <summary>
	/// The four draw buttons of the selected gacha type. SetGachaTypeSelectInfo fills them in order
	/// from the type's store list, and CheckMyMoney looks here for a visible coupon count to let a
	/// draw skip the price check.
	/// </summary>
	public GachaSlotData[] m_GachSlotDataList = new GachaSlotData[4];


	//Reward
	private List<ItemTemplateData> m_RewardItemDataList = new List<ItemTemplateData>();
	public List<GachaRewardItemInfo> m_RewardItemList = new List<GachaRewardItemInfo>();
	/// <summary>
	/// Reward group item IDs for the chosen draw. m_nRewardItemIDListIndex walks through this list
	/// cyclically, so the scrolling preview shows each group in turn and then starts again.
	/// </summary>
	public List<int> m_RewardItemIDList = new List<int>();
	public int m_nRewardItemIDListIndex = 0;
	public UIDraggablePanel m_RewardItemListPanel;
	public UIGrid m_RewardItemListGrid;
	public GameObject m_DefaultRewardItemInfo;
	public UISprite m_GotyaAD01;
	public UILabel m_GotyaAD02;
	public UILabel m_GotyaAD03;
	public UILabel m_GotyaAD04;
	public UILabel m_GotyaAD05;
	public UIDraggablePanel m_RewardItemPanel;

	//Buy Item

	private List<int> m_StoreBaseTIDList = new List<int>();
	/// <summary>
	/// Pooled rows of the buy popup, index-aligned with the store TID list that SetItemLlist
	/// builds. Rows beyond the current item count are deactivated and kept for reuse.
	/// </summary>
	public List<StoreItemInfo> m_ItemInfoList = new List<StoreItemInfo>();
	public UIDraggablePanel m_ItemListPanel;
	public UIGrid m_ItemListGrid;
	public GameObject m_DefaultItemInfo;

	public TweenPosition m_PopupTweenPos;
	public UILabel m_PopupName;
	public UILabel m_PopupMyGold;
	public UILabel m_PopupMyGem;
	public UILabel m_PopupMyHeart;
	public UILabel m_PopupMyInvenCount;
	public UILabel m_PopupMyFriendPoint;
	public UISprite m_PopupPriceIcon;
	public UISlicedSprite m_PopupFriendPointPrice;
	public UILabel m_PopupCashPointPrice;
	public UILabel m_PopupItemPrice;
	public UILabel m_PopupItemDescrip;
	public UISlicedSprite m_PopupNormarTypeIcon;
	public GameObject m_DetourAccount;
	/// <summary>
	/// Store TID of the row highlighted in the buy popup. SetPopupSelectItem writes it, and
	/// ClickPopupBuyItem passes it to CheckMyMoney, which copies it into m_nBuyBaseTID for
	/// BuyFunction.
	/// </summary>
	public int m_PopupSelectBaseTID = -1;
	public CustomUILabel m_PopupBuyLabel;
	/// <summary>
	/// Recipient name for the purchase. OpenPopup sets it to the player's own name, and
	/// EventPresentItemSlot overwrites it afterwards with the name of the gift recipient.
	/// </summary>
	public string m_ReceiveNickName = string.Empty;
	
	//buy Select Item
	public CustomUILabel m_BuyLabel;
	public UILabel m_BuyItemName;
	public UILabel m_BuyItemDesc;
	public UISprite m_BuyItemIcon;
	public UISprite m_BuyItemPriceIcon;
	public UILabel m_BuyItemPrice;
	/// <summary>
	/// Item chosen in the lower buy panel. Null means ClickBuyItem must first resolve the item from
	/// the highlighted slot. SetSlotBuyItem, InitOpenPopup and ClosePopup reset it to null.
	/// </summary>
	public Store_BaseData m_BuySelectItem = null;
	
	public Transform m_EffectParent;
	public GameObject m_PurchaseEffect;
	/// <summary>
	/// Sprite that the purchase effect flies to. PlayNoGachaItemEffect sets it, and
	/// EndPlayPurchaseEffect reads it later to shake that sprite's parent.
	/// </summary>
	public Transform m_TargetTrans = null;

	/// <summary>
	/// Store TID that BuyFunction turns into an item template. SetSelectBuytItem and CheckMyMoney
	/// set it, so CheckMyMoney has to run before BuyFunction for the popup path.
	/// </summary>
	public int m_nBuyBaseTID = -1;
	/// <summary>
	/// Slot type of the pending purchase. GEM and GEMPRESENT send every price lookup to the cash
	/// table instead of the base table, and CheckMyMoney treats values 101 to 104 as gacha draws.
	/// </summary>
	public STORE_SLOT_TYPE m_eBuySlotType = STORE_SLOT_TYPE.NONE;
	public ITEM_BUY_TYPE m_ItemBuyType = ITEM_BUY_TYPE.NONE;
	public CustomUILabel m_UICharacterLabel;
	public CustomUILabel m_UIHomeLabel;
	public UIAtlas m_pLinkedAtlas;
	//----------------------------------------

	public BoxCollider m_BoxCollider;

	/// <summary>
	/// OPENSTORE shows the slot grid and OPENREARD shows the gacha reward preview. The mode changes
	/// only in Open(true), OpenRewardInfo, ClickCloseReward and ClickMoveShop, and Update steps the
	/// reward list only in OPENREARD.
	/// </summary>
	public OPENTYPE m_eOpenType = OPENTYPE.OPENSTORE;
	/// <summary>
	/// Either BUY or PRESENT. OpenPopup resets it to BUY, and EventPresentItemSlot switches it to
	/// PRESENT after the popup has opened.
	/// </summary>
	public BUYTYPE m_BuyType = BUYTYPE.BUY;
	public bool m_IsOpen = false;

	private Transform tf;
	/// <summary>
	/// Seconds accumulated since the reward preview last stepped. UpdateGachaRewardList steps once
	/// this value exceeds 1 and then sets it back to 0.
	/// </summary>
	private float m_DeltaTime = 0.0f;

	// UNITY METHODS
	void Awake()
	{
		// Everything starts hidden, including the input-blocking collider, so nothing of the shop
		// shows until Open(true) is called.
		m_Store.SetActiveRecursively( false );
		m_Popup.SetActiveRecursively( false );
		m_EffectObj.SetActiveRecursively( false );
		m_BoxCollider.gameObject.SetActiveRecursively( false );
	}

	void Start()
	{
		// Binds the slot widgets once at start-up, so their data is already in place when
		// Open(true) later highlights one of them.
		SetSlotData();
		m_UICharacterLabel.text = MessageStringManager.instance.FindMessageText( 199001 );
		m_UIHomeLabel.text = MessageStringManager.instance.FindMessageText( 199002 );
		m_Arrow_Time = Time.time;
		// The arrows are placed at fixed x positions, raised 5 units and set to z -100. That spot
		// is stored below as the rest position from which every arrow cycle in Update starts.
		m_Arrow_RSprite.transform.localPosition = new Vector3( -30, ( m_Arrow_RSprite.transform.localPosition.y + 5 ) ,-100f);
		m_Arrow_LSprite.transform.localPosition = new Vector3( -280, ( m_Arrow_LSprite.transform.localPosition.y + 5 ), -100 );
		m_Arrow_RBack = m_Arrow_RSprite.transform.localPosition;
		m_Arrow_LBack = m_Arrow_LSprite.transform.localPosition;
	}

	public bool GetIsOpen()
	{
		return m_IsOpen;
	}

	/// <summary>
	/// Shows or hides the shop. Opening resets to BUY and store mode, hides the reward panel, shows
	/// the HP potion slot in the lower buy panel without opening the popup, rebuilds the gacha type
	/// strip and clears draw highlights. Closing hides the input blocker and destroys reward rows
	/// and purchase effects. In both cases the popup is hidden and the effect root is activated.
	/// </summary>
	public void Open( bool flag )
	{
		m_IsOpen = flag;
		m_Store.SetActiveRecursively( flag );
		m_Popup.SetActiveRecursively( false );
		m_EffectObj.SetActiveRecursively( true );
		if( flag )
		{
			m_BuyType = BUYTYPE.BUY;

			// 모드 초기화.
			m_eOpenType = OPENTYPE.OPENSTORE;
			m_GachaReward.SetActiveRecursively( false );

			SetFaceIcon();
			DefaultSelectItemSlot( STORE_SLOT_TYPE.HPPOTION );
			SetGachaTypeList();
			SetInitGachaItemSelect();
		}
		else
		{
			m_BoxCollider.gameObject.SetActiveRecursively( false );
			ClearRewardData();
			ClearPurchaseEffect();
		}
	}
	
	/// <summary>
	/// Chooses the shop portrait. The ready tutorial always uses the berserker sprite. Otherwise
	/// the job of the selected character picks one of three sprites, and any other job leaves the
	/// sprite name empty.
	/// </summary>
	void SetFaceIcon()
	{
		if (GameTutorialManager.ActiveSingleton() &&
			GameTutorialManager.instance.GetCurrentTutorialMode() == GameTutorialManager.eGameTutorialMode.eGameTutorialMode_ReadyTutorial)
		{
			string spName = "Shop_Berserker";
			
			m_MyFaceICon.spriteName = spName;
			m_MyFaceICon.MakePixelPerfect();
		}
		else
		{
			RuntimeObjectData objData = RegistrationCharacterManager.instance.m_CurSelectCharData.GetOwnerRuntimeObjectData();
			JOB_ID jobType = (JOB_ID)objData.tObject.GetJobID();
			
			string spName = string.Empty;
			switch(jobType)
			{
			case JOB_ID.BERSERKER:
				spName = "Shop_Berserker";
				break;
			case JOB_ID.STEAMSHOOTER:
				spName = "Shop_Steamshooter";
				break;
			case JOB_ID.BATTLESISTER:
				spName = "Shop_Battlesister";
				break;
			}

			m_MyFaceICon.spriteName = spName;
			m_MyFaceICon.MakePixelPerfect();
		}
	}

	public void SetRaidTicketCount()
	{
		// Only the first RAIDTICKET slot is refreshed, because the method returns as soon as it
		// finds one.
		foreach( StoreSlotData slotData in m_SlotDataList )
		{
			if( slotData.m_eSlotType == STORE_SLOT_TYPE.RAIDTICKET )
			{
				slotData.SetRaidTicketCount();
				return;
			}
		}
	}
	public void SetBuffItemCount()
	{
		// Unlike SetRaidTicketCount, this loop does not stop at the first match: it refreshes
		// every HP, MP and attack buff slot.
		foreach( StoreSlotData slotData in m_SlotDataList )
		{
			if( slotData.m_eSlotType == STORE_SLOT_TYPE.HPINCREASE
			   ||
			   slotData.m_eSlotType == STORE_SLOT_TYPE.MPINCREASE
			   ||
			   slotData.m_eSlotType == STORE_SLOT_TYPE.ATTACKINCREASE)
			{
				slotData.SetBuffItemCount();
			}
		}
	}
	private void SetInitSlotData()
	{
		// Clears the highlight on every store slot. It is used when leaving reward mode, so that
		// no slot looks selected.
		foreach( StoreSlotData slotData in m_SlotDataList )
		{
			slotData.SetSelectImage( false );
		}
	}

	private void SetSlotData()
	{
		foreach( StoreSlotData slotData in m_SlotDataList )
		{
			Store_SlotData tmpData = Store_SlotDataManager.instance.GetSlotData( 1001, slotData.m_eSlotType );
			slotData.SetData( tmpData, gameObject );
		}
	}
	
	/// <summary>
	/// Tutorial guard shared by most click handlers: during the ready tutorial a click counts only
	/// if the pressed object has a child named CheckTouchButton. This lets the tutorial enable one
	/// button at a time.
	/// </summary>
	private void ClickMyInvenBtn( GameObject go )
	{
		SoundMgr.instance.UISoundPlay( 2000 );
		
		if (GameTutorialManager.ActiveSingleton() &&
			GameTutorialManager.instance.GetCurrentTutorialMode() == GameTutorialManager.eGameTutorialMode.eGameTutorialMode_ReadyTutorial)
		{
			GameObject checkObj = Util.FindChildObjectFromParent(go /*parent*/, "CheckTouchButton" /*name*/);
			if (checkObj == null)
				return ;
		}
		
		ClickMoveInven(null);
	}

	/// <summary>
	/// Opens the HEART slot's popup through EventSelectItemSlot, which first returns the shop to
	/// store mode.
	/// </summary>
	private void ClickMyHeartBtn( GameObject go )
	{
		SoundMgr.instance.UISoundPlay( 2000 );

		if (GameTutorialManager.ActiveSingleton() &&
			GameTutorialManager.instance.GetCurrentTutorialMode() == GameTutorialManager.eGameTutorialMode.eGameTutorialMode_ReadyTutorial)
		{
			GameObject checkObj = Util.FindChildObjectFromParent(go /*parent*/, "CheckTouchButton" /*name*/);
			if (checkObj == null)
				return ;
		}
		
		EventSelectItemSlot( STORE_SLOT_TYPE.HEART );
	}

	private void ClickMyGoldBtn( GameObject go )
	{
		SoundMgr.instance.UISoundPlay(2000);
		if (GameTutorialManager.ActiveSingleton() &&
			GameTutorialManager.instance.GetCurrentTutorialMode() == GameTutorialManager.eGameTutorialMode.eGameTutorialMode_ReadyTutorial)
		{
			GameObject checkObj = Util.FindChildObjectFromParent(go /*parent*/, "CheckTouchButton" /*name*/);
			if (checkObj == null)
				return ;
		}
		
		EventSelectItemSlot( STORE_SLOT_TYPE.GOLD );
	}

	private void ClickMyGemBtn( GameObject go )
	{
		SoundMgr.instance.UISoundPlay( 2000 );
		
		if (GameTutorialManager.ActiveSingleton() &&
			GameTutorialManager.instance.GetCurrentTutorialMode() == GameTutorialManager.eGameTutorialMode.eGameTutorialMode_ReadyTutorial)
		{
			GameObject checkObj = Util.FindChildObjectFromParent(go /*parent*/, "CheckTouchButton" /*name*/);
			if (checkObj == null)
				return ;
		}
		
		EventSelectItemSlot( STORE_SLOT_TYPE.GEM );
	}

	/// <summary>
	/// Highlights the slot of the given type, shows it in the lower buy panel and clears the other
	/// slots. Unlike ClickItemSlot, it does not open the popup.
	/// </summary>
	private void DefaultSelectItemSlot( STORE_SLOT_TYPE eSlotType )
	{
		foreach( StoreSlotData slotData in m_SlotDataList )
		{
			if( slotData.m_eSlotType == eSlotType )
			{
				slotData.SetSelectImage( true );
				SetSlotBuyItem( slotData.m_SlotData );
			}
			else
			{
				slotData.SetSelectImage( false );
			}
		}
	}

	/// <summary>
	/// Opens the gem gift popup for a friend. It closes the friend info window, leaves reward mode
	/// and opens the GEMPRESENT popup. The recipient, PRESENT mode and gift button text are written
	/// after OpenPopup, because OpenPopup resets them to the player's own name, BUY and the buy
	/// text.
	/// </summary>
	public void EventPresentItemSlot( string revNickName )
	{
		CharInfo_Friend charInfo_Friend = NGUIMgr.instance.FindUIComponent("CharInfo_Friend") as CharInfo_Friend;
		if( charInfo_Friend == null ) {
			Debug.LogError( "CharInfo_Friend == null" );
			return;
		}
		charInfo_Friend.Open(false, null);
				
		ClickCloseReward(null);
		
		Store_SlotData tmpData = Store_SlotDataManager.instance.GetSlotData(1001, STORE_SLOT_TYPE.GEMPRESENT);
		if(tmpData == null) {
			Debug.LogError("Store_SlotData == null");
			return;
		}
		OpenPopup(tmpData);

		m_ReceiveNickName = revNickName;		// 선물 받을 닉네임.
		m_BuyType = BUYTYPE.PRESENT;
		MessageStringData msgStringData = MessageStringManager.instance.FindMessageTemplate(199139);
		if( msgStringData != null ) {
			m_PopupBuyLabel.text = msgStringData.text_String;
		}
	}

	/// <summary>
	/// Opens the popup for a slot type directly, after forcing store mode. A missing slot template
	/// is logged and ignored.
	/// </summary>
	public void EventSelectItemSlot( STORE_SLOT_TYPE eSlotType )
	{
		ClickCloseReward( null );
		Store_SlotData tmpData = Store_SlotDataManager.instance.GetSlotData( 1001, eSlotType );
		if( tmpData == null )
		{
			Debug.LogError( "Store_SlotData == null" );
			return;
		}
		OpenPopup( tmpData );
	}

	/// <summary>
	/// Matches the clicked GameObject's StoreSlotData against the list by reference. The match is
	/// highlighted, shown in the lower panel and passed to OpenPopup; for a slot with a single
	/// item, OpenPopup selects that item instead of opening the popup.
	/// </summary>
	private void ClickItemSlot( GameObject go )
	{
		SoundMgr.instance.UISoundPlay( 2010 );

		if (GameTutorialManager.ActiveSingleton() &&
			GameTutorialManager.instance.GetCurrentTutorialMode() == GameTutorialManager.eGameTutorialMode.eGameTutorialMode_ReadyTutorial)
		{
			GameObject checkObj = Util.FindChildObjectFromParent(go /*parent*/, "CheckTouchButton" /*name*/);
			if (checkObj == null)
				return ;
		}

		StoreSlotData slotData = go.GetComponent<StoreSlotData>();
		if( slotData == null )
		{
			Debug.LogError( "ClickSlot == null" );
			return;
		}

		foreach( StoreSlotData tmpSlotData in m_SlotDataList )
		{
			if( slotData == tmpSlotData )
			{
				tmpSlotData.SetSelectImage( true );
				SetSlotBuyItem( tmpSlotData.m_SlotData );
				OpenPopup( tmpSlotData.m_SlotData );
			}
			else
			{
				tmpSlotData.SetSelectImage( false );
			}
		}

	}

	/// <summary>
	/// Closes the shop through CloseWindow and then asks the bottom menu bar for the skill dialog.
	/// In the tutorial, the click also marks the skill button step as done.
	/// </summary>
	void ClickMoveSkill( GameObject go )
	{
		SoundMgr.instance.UISoundPlay( 2000 );
		
		if (GameTutorialManager.ActiveSingleton() &&
			GameTutorialManager.instance.GetCurrentTutorialMode() == GameTutorialManager.eGameTutorialMode.eGameTutorialMode_ReadyTutorial)
		{
			GameObject checkObj = Util.FindChildObjectFromParent(go /*parent*/, "CheckTouchButton" /*name*/);
			if (checkObj == null)
				return ;
			GameTutorialManager.instance.SetReadyIndicateButtonCheck(GameTutorialManager.eReadyTutorialBtn.eReadyTutorialBtn_StartSkillButton);
		}
		
		CloseWindow();
		GUIBottomMenuBar tmpMenuBar = NGUIMgr.instance.FindUIComponent("GUIBottomMenuBar") as GUIBottomMenuBar;
		tmpMenuBar.OpenDialog(OPEN_DIALOG_TYPE.SKILLMENU);

	}
	/// <summary>
	/// Returns from reward mode to store mode. It swaps the panels back and clears the draw and
	/// slot highlights, and does nothing when the shop is already in store mode.
	/// </summary>
	void ClickMoveShop( GameObject go )
	{
		SoundMgr.instance.UISoundPlay( 2000 );
		
		if (GameTutorialManager.ActiveSingleton() &&
			GameTutorialManager.instance.GetCurrentTutorialMode() == GameTutorialManager.eGameTutorialMode.eGameTutorialMode_ReadyTutorial)
		{
			GameObject checkObj = Util.FindChildObjectFromParent(go /*parent*/, "CheckTouchButton" /*name*/);
			if (checkObj == null)
				return ;
		}

		// 열릴 상점이 상점일 경우 상점으로 간다.
		if ( GUIStore.OPENTYPE.OPENSTORE == m_eOpenType )
			return ;

		// 모드 변경.
		m_eOpenType = OPENTYPE.OPENSTORE;
		m_GachaReward.SetActiveRecursively( false );
		m_StoreSlot.SetActiveRecursively( true );

		SetInitGachaItemSelect();
		SetInitSlotData();
	}

	/// <summary>
	/// Closes the shop and asks the bottom menu bar for the inventory dialog.
	/// </summary>
	void ClickMoveInven( GameObject go )
	{
		SoundMgr.instance.UISoundPlay( 2000 );
		if (GameTutorialManager.ActiveSingleton() &&
			GameTutorialManager.instance.GetCurrentTutorialMode() == GameTutorialManager.eGameTutorialMode.eGameTutorialMode_ReadyTutorial)
		{
			GameObject checkObj = Util.FindChildObjectFromParent(go /*parent*/, "CheckTouchButton" /*name*/);
			if (checkObj == null)
				return ;
		}
		
		CloseWindow();
		GUIBottomMenuBar tmpMenuBar = NGUIMgr.instance.FindUIComponent( "GUIBottomMenuBar" ) as GUIBottomMenuBar;
		tmpMenuBar.OpenDialog( OPEN_DIALOG_TYPE.INVENTROY );
	}
	
	/// <summary>
	/// Closes the shop and asks the bottom menu bar for the character info dialog.
	/// </summary>
	void ClickReadyBtn( GameObject go )
	{
		if (GameTutorialManager.ActiveSingleton() &&
			GameTutorialManager.instance.GetCurrentTutorialMode() == GameTutorialManager.eGameTutorialMode.eGameTutorialMode_ReadyTutorial)
		{
			GameObject checkObj = Util.FindChildObjectFromParent(go /*parent*/, "CheckTouchButton" /*name*/);
			if (checkObj == null)
				return ;
		}
		
		CloseWindow();
		GUIBottomMenuBar tmpMenuBar = NGUIMgr.instance.FindUIComponent( "GUIBottomMenuBar" ) as GUIBottomMenuBar;
		tmpMenuBar.OpenDialog( OPEN_DIALOG_TYPE.CHARINFO );
	}

	/// <summary>
	/// Works only after the player has joined a wait room. Free inventory space is 80 minus the
	/// current item count. Below ClientGameDefine.DUNGEON_SELECT_INVEN_CHECK, a two-button warning
	/// offers the inventory or the dungeon select; otherwise the stage select map opens.
	/// </summary>
	void ClickGameStartBtn( GameObject go )
	{
		if (GameTutorialManager.ActiveSingleton() &&
			GameTutorialManager.instance.GetCurrentTutorialMode() == GameTutorialManager.eGameTutorialMode.eGameTutorialMode_ReadyTutorial)
		{
			GameObject checkObj = Util.FindChildObjectFromParent(go /*parent*/, "CheckTouchButton" /*name*/);
			if (checkObj == null)
				return ;
		}

		if (!PartyMgr.instance.IsJoinedWaitRoom())
			return;

		int invenSize = 80;

		int invenCurrCount = ItemProcessManager.instance.InventoryItemContainer.Count;
		int invenEmptyCount = invenSize - invenCurrCount;
		// With 75 items, 5 slots are free. If that is below the threshold, 5 is formatted into
		// message 103143.
		if( invenEmptyCount < ClientGameDefine.DUNGEON_SELECT_INVEN_CHECK ) {

			string messageString = string.Format( MessageStringManager.instance.FindMessageText( 103143 ), invenEmptyCount );
		
			GUIMessageBoxElementAddMessageString messageData = new GUIMessageBoxElementAddMessageString();
			messageData.m_Type = GUIMessageBox.eBOXTYPE.NORMAL_TWO_BUTTON;
			messageData.m_DelayTime = 0.0f;
			messageData.m_TitleMessageID = 103142;
			messageData.m_LeftFuncName = "OnOpenInventory";
			messageData.m_RightFuncName = "OnSelectDungeon";
			messageData.m_TimeEndFuncName = string.Empty;
			messageData.m_MessageString = messageString;
			messageData.m_DataObject = gameObject;
			NGUIMgr.OpenMessageBox( messageData );
		}
		else {
			
			GUIBottomMenuBar stageSelectMapUI = NGUIMgr.instance.FindUIComponent( "GUIBottomMenuBar" ) as GUIBottomMenuBar;
			if( stageSelectMapUI != null )
			{
				stageSelectMapUI.OpenDialog( OPEN_DIALOG_TYPE.STAGESELECTMAP );
			}
		}
	}

	//Reward에서 상점으로 돌아가기.
	void ClickCloseReward( GameObject go )
	{
		// Also called with null from EventSelectItemSlot, EventPresentItemSlot and
		// ClickSelectGachaItem, to force store mode before they do other work.
		SoundMgr.instance.UISoundPlay( 2003 );

		if (GameTutorialManager.ActiveSingleton() &&
			GameTutorialManager.instance.GetCurrentTutorialMode() == GameTutorialManager.eGameTutorialMode.eGameTutorialMode_ReadyTutorial)
		{
			GameObject checkObj = Util.FindChildObjectFromParent(go /*parent*/, "CheckTouchButton" /*name*/);
			if (checkObj == null)
				return ;
		}

		// 열릴 상점이 상점일 경우 상점으로 간다.
		if ( GUIStore.OPENTYPE.OPENSTORE == m_eOpenType )
			return ;
		
		// 모드 변경.
		m_eOpenType = OPENTYPE.OPENSTORE;
		m_GachaReward.SetActiveRecursively( false );
		m_StoreSlot.SetActiveRecursively( true );
		
		SetInitGachaItemSelect();
		SetInitSlotData();
	}

	/// <summary>
	/// Buys the row highlighted in the popup. m_PopupSelectBaseTID is checked for funds, and
	/// BuyFunction opens the confirmation only when CheckMyMoney passes.
	/// </summary>
	private void ClickPopupBuyItem( GameObject go )
	{
		SoundMgr.instance.UISoundPlay( 2001 );

		if (GameTutorialManager.ActiveSingleton() &&
			GameTutorialManager.instance.GetCurrentTutorialMode() == GameTutorialManager.eGameTutorialMode.eGameTutorialMode_ReadyTutorial)
		{
			GameObject checkObj = Util.FindChildObjectFromParent(go /*parent*/, "CheckTouchButton" /*name*/);
			if (checkObj == null)
				return ;
		}

		if( CheckMyMoney( m_PopupSelectBaseTID ) == false )
			return;
		BuyFunction();
		
	}

	public void BuyIOSGemItem()
	{
	}

	/// <summary>
	/// Buys from the lower panel. If no item is chosen yet, the highlighted slot decides: a
	/// multi-item slot opens the popup and stops here, while a single-item slot takes its first
	/// store entry.
	/// </summary>
	private void ClickBuyItem( GameObject go )
	{
		SoundMgr.instance.UISoundPlay( 2001 );

		if (GameTutorialManager.ActiveSingleton() &&
			GameTutorialManager.instance.GetCurrentTutorialMode() == GameTutorialManager.eGameTutorialMode.eGameTutorialMode_ReadyTutorial)
		{
			GameObject checkObj = Util.FindChildObjectFromParent(go /*parent*/, "CheckTouchButton" /*name*/);
			if (checkObj == null)
				return ;
		}

		if ( m_BuySelectItem == null )
		{
			foreach ( StoreSlotData tmpSlotData in m_SlotDataList )
			{
				if ( tmpSlotData.m_bIsSelect )
				{
					// 쿠폰 팝업 인지.
					if ( !OpenPopup( tmpSlotData.m_SlotData ) )
					{
						List<Store_BaseData> storeList = Store_BaseDataManager.instance.GetSlotLinkList( 1001, tmpSlotData.m_eSlotType );
						if ( null == storeList )
						{
							Debug.LogError( "Store_BaseData == null" );
							return;
						}

						// A store list with more than two entries is logged, and the purchase
						// stops.
						if ( 2 < storeList.Count )
						{
							Debug.LogError("Store_BaseData Count is Not 1");
							return ;
						}

						m_BuySelectItem = storeList[0];
					}
					else
						return;
					break;
				}
			}
		}

		// In the tutorial, this marks the buy button step and makes the gacha type strip draggable
		// again; SetSelectGachaTypeInfo locked it when the tutorial type was picked.
		if (GameTutorialManager.ActiveSingleton() &&
			GameTutorialManager.instance.GetCurrentTutorialMode() == GameTutorialManager.eGameTutorialMode.eGameTutorialMode_ReadyTutorial)
		{
			GameTutorialManager.instance.SetReadyIndicateButtonCheck(GameTutorialManager.eReadyTutorialBtn.eReadyTutorialBtn_SelectBuyButton);
			if(m_GachaTypeListPanel != null)
				m_GachaTypeListPanel.enabled = true;
		}

		// m_nBuyBaseTID comes from SetSelectBuytItem, either through a draw click or through
		// OpenPopup's single-item branch.
		if( CheckMyMoney( m_nBuyBaseTID ) == false )
			return;
		BuyFunction();
	}






	// Gacha Item-----------------------------------------------
	private void ClickGachaTypeMoveLeft( GameObject go )
	{
		if (GameTutorialManager.ActiveSingleton() &&
			GameTutorialManager.instance.GetCurrentTutorialMode() == GameTutorialManager.eGameTutorialMode.eGameTutorialMode_ReadyTutorial)
		{
			GameObject checkObj = Util.FindChildObjectFromParent(go /*parent*/, "CheckTouchButton" /*name*/);
			if (checkObj == null)
				return ;
		}
		
		// Takes the clip centre (panel x plus clipRange.x) in the parent's space and shifts it one
		// cell to the right. Both points are converted into the panel's local space, and the panel
		// springs by their difference at strength 8, so the slot right of centre slides into the
		// middle.
		Vector4 panelDrawRegion = m_GachaTypeListPanel.panel.clipRange;
		Transform panelTransform = m_GachaTypeListPanel.panel.cachedTransform;
		Vector3 panelCenterWorld = panelTransform.localPosition;
		panelCenterWorld.x += panelDrawRegion.x;
		panelCenterWorld.y += panelDrawRegion.y;
		
		// slot width in world space
		float gridCell = m_GachaTypeListGrid.cellWidth;
		
		// nudge center to next slot's center
		Vector3 targetCenterWorld = panelCenterWorld;
		targetCenterWorld.x += gridCell;
		
		// offset origin to bring target center to our center
		// we shrink width by half a slot, so that we'll be centered to 
		// the left edge of the slot, as opposed to center edge
		Vector3 targetStartWorld = targetCenterWorld;
		targetStartWorld.x -= (gridCell / 2f);
		
		// convert user provided world space coord into realtime world space coords
		targetStartWorld = panelTransform.parent.TransformPoint( targetStartWorld );
		targetCenterWorld = panelTransform.parent.TransformPoint( targetCenterWorld );
		panelCenterWorld = panelTransform.parent.TransformPoint( panelCenterWorld );
		
		Vector3 targetStartLocal = panelTransform.InverseTransformPoint( targetCenterWorld );
		Vector3 panelCenterLocal = panelTransform.InverseTransformPoint( panelCenterWorld );
		Vector3 localDiff = targetStartLocal - panelCenterLocal;
		
		SpringPanel.Begin(m_GachaTypeListPanel.gameObject /*go */, panelTransform.localPosition - localDiff /*pos*/, 8f );
	}

	private void ClickGachaTypeMoveRight( GameObject go )
	{
		if (GameTutorialManager.ActiveSingleton() &&
			GameTutorialManager.instance.GetCurrentTutorialMode() == GameTutorialManager.eGameTutorialMode.eGameTutorialMode_ReadyTutorial)
		{
			GameObject checkObj = Util.FindChildObjectFromParent(go /*parent*/, "CheckTouchButton" /*name*/);
			if (checkObj == null)
				return ;
		}
				
		// Mirror of ClickGachaTypeMoveLeft: the target point lies one cell left of the clip
		// centre, so the slot on the left slides into the middle.
		Vector4 panelDrawRegion = m_GachaTypeListPanel.panel.clipRange;
		Transform panelTransform = m_GachaTypeListPanel.panel.cachedTransform;
		Vector3 panelCenterWorld = panelTransform.localPosition;

		panelCenterWorld.x += panelDrawRegion.x;
		panelCenterWorld.y += panelDrawRegion.y;
		
		// slot width in world space
		float cellWidth = m_GachaTypeListGrid.cellWidth;
		
		// nudge center to next slot's center
		Vector3 targetCenterWorld = panelCenterWorld;
		targetCenterWorld.x -= cellWidth;
		
		// offset origin to bring target center to our center
		// we shrink width by half a slot, so that we'll be centered to 
		// the left edge of the slot, as opposed to center edge
		Vector3 targetStartWorld = targetCenterWorld;
		targetStartWorld.x += (cellWidth / 2f);
		
		// convert user provided world space coord into realtime world space coords
		targetStartWorld = panelTransform.parent.TransformPoint( targetStartWorld );
		targetCenterWorld = panelTransform.parent.TransformPoint( targetCenterWorld );
		panelCenterWorld = panelTransform.parent.TransformPoint( panelCenterWorld );
		
		Vector3 targetStartLocal = panelTransform.InverseTransformPoint( targetCenterWorld );
		Vector3 panelCenterLocal = panelTransform.InverseTransformPoint( panelCenterWorld );
		Vector3 localDiff = targetStartLocal - panelCenterLocal;
		
		SpringPanel.Begin(m_GachaTypeListPanel.gameObject, panelTransform.localPosition - localDiff, 8f );
	}

	private void ClickClosePopup( GameObject go ) 
	{
		SoundMgr.instance.UISoundPlay( 2003 );
		
		if (GameTutorialManager.ActiveSingleton() &&
			GameTutorialManager.instance.GetCurrentTutorialMode() == GameTutorialManager.eGameTutorialMode.eGameTutorialMode_ReadyTutorial)
		{
			GameObject checkObj = Util.FindChildObjectFromParent(go /*parent*/, "CheckTouchButton" /*name*/);
			if (checkObj == null)
				return ;
		}

		// Closing the popup also destroys any running purchase effects and forgets the chosen
		// item.
		ClosePopup();
	}

	void Update()
	{
		// The popup's balance and inventory labels refresh every frame while the popup is visible,
		// even when the shop itself reports closed.
		if( m_Popup.active == true ) {
			m_PopupMyGold.text = DataMgr.instance.m_MyInfo.GetGold().ToString();
			m_PopupMyGem.text = DataMgr.instance.m_MyInfo.GetGem().ToString();
			m_PopupMyHeart.text = DataMgr.instance.m_MyInfo.GetHeart().ToString();
			m_PopupMyFriendPoint.text = DataMgr.instance.m_MyInfo.GetFriendPoint().ToString();
			UpdataInvenCount( m_PopupMyInvenCount );
		}
		
		// 상점 창이 닫혀 있다면?
		if( GetIsOpen() == false )
			return;
		
		m_MyGold.text = DataMgr.instance.m_MyInfo.GetGold().ToString();
		m_MyGem.text = DataMgr.instance.m_MyInfo.GetGem().ToString();

		// The gacha type strip is checked for recycling every frame, but the reward preview
		// advances only in reward mode.
		UpdateGachaTypeList();
		UpdateGachaTypeSelectLabel();
		if ( m_eOpenType == OPENTYPE.OPENREARD )
			UpdateGachaRewardList();

		// Arrow cycle: during each second, both arrows drift 20 units outward from rest and fade
		// from alpha 1 to 0. At 0.5 s the right arrow sits 10 units right of rest at alpha 0.5.
		// After a second the timer restarts, and on the next frame both arrows snap back to rest.
		float update_Time = Time.time - m_Arrow_Time;
		if( update_Time < 1f )
		{
			m_Arrow_RSprite.transform.localPosition = new Vector3( m_Arrow_RBack.x + ( update_Time * 20 ), m_Arrow_RSprite.transform.localPosition.y, m_Arrow_RSprite.transform.localPosition.z );
			m_Arrow_RSprite.alpha = 1.0f - (update_Time);
			m_Arrow_LSprite.transform.localPosition = new Vector3( m_Arrow_LBack.x - ( update_Time * 20 ), m_Arrow_LSprite.transform.localPosition.y, m_Arrow_LSprite.transform.localPosition.z );
			m_Arrow_LSprite.alpha = 1.0f - (update_Time);
		}
		else
		{
			m_Arrow_Time = Time.time;
		}


	}
	/// <summary>
	/// Finds the selected widget by GameObject and copies its description into the centre label,
	/// and its neighbours' descriptions into the left and right labels. At either end of the list,
	/// the missing side keeps its previous text.
	/// </summary>
	void UpdateGachaTypeSelectLabel()
	{
		if(  m_SelectGachaTypeInfo == null ) {
			return;
		}

		for( int i = 0; i < m_GachaTypeDataList.Count; ++i )
		{
			if( m_GachaTypeInfoList[i].gameObject == m_SelectGachaTypeInfo.gameObject )
			{
				m_SelectGachaSlot.text = m_GachaTypeInfoList[i].m_SlotData.text_Description;

				if( 0 <= ( i - 1 ) )
					m_LeftGachaSlot.text = m_GachaTypeInfoList[i - 1].m_SlotData.text_Description;

				if( m_GachaTypeInfoList.Count > ( i +1 ) )
					m_RightGachSlot.text = m_GachaTypeInfoList[i + 1].m_SlotData.text_Description;
				break;
			}
		}
	}

	// Gacha -----------------------------------------------------
	void UpdateGachaTypeList()
	{
		// Keeps the gacha type strip endless. A point 100 units right of the clip centre marks
		// when the last widget has scrolled in too far, and a point 100 units left marks the same
		// for the first widget. Each check either grows the strip by one copy of the types or,
		// once the strip holds two copies, removes one copy from the far side.
		Vector4 panelDrawRegion = m_GachaTypeListPanel.panel.clipRange;
		Transform panelTransform = m_GachaTypeListPanel.panel.cachedTransform;

		Transform gridCenter = m_GachaTypeListGrid.transform;
		Vector3 panelLastPostion = panelTransform.localPosition;
		panelLastPostion.x += panelDrawRegion.x + 100f;
		panelLastPostion = panelTransform.parent.TransformPoint( panelLastPostion );

		// The strip is assumed to hold at least one widget, because both the last and the first
		// widget are read unconditionally.
		Transform lastTransform = m_GachaTypeInfoList[m_GachaTypeInfoList.Count - 1].transform;
		
		Vector3 lastGridLocal = panelTransform.InverseTransformPoint( lastTransform.position );
		Vector3 panelLastLocal = panelTransform.InverseTransformPoint( panelLastPostion );
		
		Vector3 localDiff = panelLastLocal - lastGridLocal;
		// The last widget lies left of the right threshold. With two copies present, the first
		// m_nRealGachTypeDataCount widgets are removed; otherwise a new copy is added on the
		// right.
		if( localDiff.x > 0)
		{
			if( gridCenter.childCount >= ( m_nRealGachTypeDataCount * 2 ) ) {
				for( int i = 0; i < m_nRealGachTypeDataCount; ++i ) {
					DeleteGachaInfoElement( 0  );
				}

				// List도 삭제.
				int dataCount = m_GachaTypeDataList.Count;
				// Trims the data list back to the widget count. Because the data holds repeated
				// copies, removing indices delTime down to 1 still leaves one copy in order: for
				// types A, B and C, the list A,B,C,A,B,C loses indices 3, 2 and 1 and ends as
				// A,B,C.
				int delTime = dataCount - m_GachaTypeInfoList.Count;
				for( int j = delTime; j > 0; --j )
				{
					m_GachaTypeDataList.RemoveAt( j );
				}
			}
			else {
				AddGachaInfoRightRingList( lastTransform.name );
			}
		}
		
		Vector3 panelFirstPosition = panelTransform.localPosition;
		panelFirstPosition.x += panelDrawRegion.x - 100f;
		panelFirstPosition = panelTransform.parent.TransformPoint( panelFirstPosition );
		
		Transform firstTransform = m_GachaTypeInfoList[0].transform;
		
		Vector3 firstGridLocal = panelTransform.InverseTransformPoint( firstTransform.position );
		Vector3 firstFirstLocal = panelTransform.InverseTransformPoint( panelFirstPosition );
		
		Vector3 localDiffFirst = firstGridLocal - firstFirstLocal;
		// Mirror case: the first widget has moved right of the left threshold. Either the last
		// copy's widgets are removed, walking from the highest child index down, or a new copy is
		// inserted on the left.
		if( localDiffFirst.x > 0f ) {
			if( gridCenter.childCount >= ( m_nRealGachTypeDataCount * 2 ) ) {
				int childCount = gridCenter.childCount;
				for( int i = (childCount - 1); i >= (childCount - m_nRealGachTypeDataCount); --i ) {
					DeleteGachaInfoElement( i );
				}

				// List도 삭제.
				int dataCount = m_GachaTypeDataList.Count;
				int delTime = dataCount - m_GachaTypeInfoList.Count;
				for( int j = delTime; j > 0; --j )
				{
					m_GachaTypeDataList.RemoveAt( j );
				}
			}
			else {
				AddGachaInfoLeftRingList( firstTransform.name );
			}
		}
	}

	void UpdateGachaRewardList()
	{
		m_DeltaTime += Time.deltaTime;
		
		// Once a second, every reward row moves one cell left. The first row is destroyed when it
		// passes a bound at the panel's x minus half of clipRange.x, and when fewer than six rows
		// remain, the next reward group is appended.
		if( m_DeltaTime > 1.0f ) {
			m_DeltaTime = 0f;
			Transform rewardListGridTransform = m_RewardItemListGrid.transform;
			for( int i=0, j=rewardListGridTransform.childCount; i<j; ++i )
			{
				Transform tmpTransform = rewardListGridTransform.GetChild(i);
				float x = tmpTransform.localPosition.x;
				x -= m_RewardItemListGrid.cellWidth;
				tmpTransform.localPosition = new Vector3( x, tmpTransform.localPosition.y, tmpTransform.localPosition.z );
			}
			

			Vector4 panelDrawRegion = m_RewardItemPanel.panel.clipRange;
			Transform panelTransform = m_RewardItemPanel.panel.cachedTransform;

			Vector3 panelFirstPosition = panelTransform.localPosition;
			panelFirstPosition.x -= panelDrawRegion.x / 2;
			panelFirstPosition = panelTransform.parent.TransformPoint( panelFirstPosition );
			
			Transform firstTransform = rewardListGridTransform.GetChild( 0 );

			Vector3 firstFirstLocal = panelTransform.InverseTransformPoint( panelFirstPosition );
			Vector3 firstGridLocal = panelTransform.InverseTransformPoint( firstTransform.position );

			Vector3 localDiffFirst = firstGridLocal - firstFirstLocal;
			if( localDiffFirst.x < 0 ) {
				NGUITools.Destroy(firstTransform.gameObject );
			}

			if( rewardListGridTransform.childCount < 6 ) {
				// Removes delTime entries (indices delTime down to 1) from the widget list, and
				// the matching data entries one index lower, before AddRewardItemData appends the
				// next group.
				int delTime = m_RewardItemList.Count - rewardListGridTransform.childCount;
				for( int j = delTime; j > 0; --j ) 
				{
					m_RewardItemList.RemoveAt( j );
					m_RewardItemDataList.RemoveAt( j - 1 );
				}
				AddRewardItemData();
			}
		}


	}
	
	/// <summary>
	/// Appends another copy of the gacha types to the data list and creates widgets for the new
	/// indices, each placed one cell right of the current last widget. Every widget is then rebound
	/// to the data entry at its own index.
	/// </summary>
	void AddGachaInfoRightRingList( string lastchildName )
	{
		Dictionary<int, Store_SlotData> storeSlot = Store_SlotDataManager.instance.GetSlotContainer(1001);
		foreach ( KeyValuePair<int, Store_SlotData> pair in storeSlot )
		{
			if ( 101 <= pair.Key )
			{
				m_GachaTypeDataList.Add( pair.Value );
			}
		}

		int startNum = m_GachaTypeInfoList.Count;
		for(int i = startNum; i < m_GachaTypeDataList.Count; ++i)
		{
			GameObject obj = NGUITools.AddChild(m_GachaTypeListGrid.gameObject, m_DefaultGachTypeInfo);
			if(obj == null)
			{
				Debug.LogError("obj == null");
				return;
			}
			
			
			// 인덱스 이름.
			int lastObjId = int.Parse( lastchildName ); 
			// Names continue from the last widget. With 3 types, 3 widgets and the last one named
			// 5, i runs from 3 to 5 and the new widgets are named 6, 7 and 8.
			int nameNumber = lastObjId + ( i + 1 - m_nRealGachTypeDataCount );
			
			obj.name = nameNumber.ToString();
			
			GachaTypeInfo addData = obj.GetComponentInChildren<GachaTypeInfo>();
			if(addData == null)
			{
				Debug.LogError("addData == null");
				return;
			}

			float AddItemLocalX = m_GachaTypeInfoList[m_GachaTypeInfoList.Count - 1].transform.localPosition.x;
			AddItemLocalX += m_GachaTypeListGrid.cellWidth;

			m_GachaTypeInfoList.Add(addData);

			m_GachaTypeInfoList[m_GachaTypeInfoList.Count - 1].transform.localPosition = new Vector3( AddItemLocalX,
			                                                                                         m_GachaTypeInfoList[m_GachaTypeInfoList.Count - 1].transform.localPosition.y, 
			                                                                                         m_GachaTypeInfoList[m_GachaTypeInfoList.Count - 1].transform.localPosition.z );
		}

		for(int i = 0; i < m_GachaTypeDataList.Count; ++i)
		{
			m_GachaTypeInfoList[i].SetData( m_GachaTypeDataList[i], this );
		}
	}

	/// <summary>
	/// Appends a copy of the types to the data list but inserts the new widgets at the front, each
	/// placed one cell left of the current first widget. All widgets are then rebound by index.
	/// </summary>
	void AddGachaInfoLeftRingList( string fistchildName )
	{
		Dictionary<int, Store_SlotData> storeSlot = Store_SlotDataManager.instance.GetSlotContainer(1001);
		foreach ( KeyValuePair<int, Store_SlotData> pair in storeSlot )
		{
			if ( 101 <= pair.Key )
			{
				m_GachaTypeDataList.Add( pair.Value );
			}
		}

		
		for(int i = 0; i < m_nRealGachTypeDataCount; ++i)
		{
			GameObject obj = NGUITools.AddChild(m_GachaTypeListGrid.gameObject, m_DefaultGachTypeInfo);
			if(obj == null)
			{
				Debug.LogError("obj == null");
				return;
			}
			
			
			// 인덱스 이름.
			// 추가되는 오브젝트가 아틀라스의 순서가 역순이기 때문에 역순.
			int firstObjId = int.Parse( fistchildName );
			// Names count down from the first widget's name. A first widget named 0 gets new
			// neighbours -1, -2 and -3 with 3 types; int.Parse accepts the leading minus sign.
			int nameNumber = firstObjId - ( i + 1 );
			
			obj.name = nameNumber.ToString();
			
			GachaTypeInfo addData = obj.GetComponentInChildren<GachaTypeInfo>();
			if(addData == null)
			{
				Debug.LogError("addData == null");
				return;
			}

			float firstLocalX = m_GachaTypeInfoList[0].transform.localPosition.x;
			firstLocalX -= m_GachaTypeListGrid.cellWidth;

			m_GachaTypeInfoList.Insert(0,addData);

			m_GachaTypeInfoList[0].transform.localPosition = new Vector3( firstLocalX,
			                                                                 m_GachaTypeInfoList[0].transform.localPosition.y, 
			                                                                 m_GachaTypeInfoList[0].transform.localPosition.z );
		}
		
		for(int i = 0; i < m_GachaTypeDataList.Count; ++i)
		{
			m_GachaTypeInfoList[i].SetData( m_GachaTypeDataList[i], this );
		}	
	}

	
	/// <summary>
	/// Creates one pooled widget from the template, names it after its index and appends it to the
	/// widget list.
	/// </summary>
	void AddGachaInfoElement(int nIndex)
	{
		GameObject obj = NGUITools.AddChild(m_GachaTypeListGrid.gameObject, m_DefaultGachTypeInfo);
		if(obj == null) {
			Debug.LogError("obj == null");
			return;
		}

		obj.name = nIndex.ToString();

		GachaTypeInfo addData = obj.GetComponentInChildren<GachaTypeInfo>();
		if(addData == null) {
			Debug.LogError("addData == null");
			return;
		}
		
		m_GachaTypeInfoList.Add(addData);
	}
	
	void DeleteGachaInfoElement( int index )
	{
		// An index past the end of the list is logged and ignored, so nothing is destroyed.
		if( m_GachaTypeInfoList.Count < ( index + 1 ) ) {
			Debug.LogError( "m_GachaTypeInfoList.Count : " + ( index + 1 ) );
			return;
		}
		
		NGUITools.Destroy( m_GachaTypeInfoList[index].gameObject ); 
		m_GachaTypeInfoList.RemoveAt( index );
	}
	
	void ActiveGachaInfoElement( int index )
	{
		m_GachaTypeInfoList[index].gameObject.SetActiveRecursively(true);
	}

	void DeActiveGachaInfoElement( int index )
	{
		m_GachaTypeInfoList[index].gameObject.SetActiveRecursively(false);
	}
	
	void RefreshGachaInfo()
	{
		for(int i = 0; i < m_GachaTypeDataList.Count; ++i) {
			m_GachaTypeInfoList[i].SetData( m_GachaTypeDataList[i], this );
		}
	}

	/// <summary>
	/// Rebuilds the gacha type strip on open. The slot container's entries with keys of 101 and
	/// above are added twice, so the strip can scroll both ways before UpdateGachaTypeList recycles
	/// it. The widget pool only grows: missing widgets are created, the used ones are activated,
	/// extra ones are deactivated, and every used widget is bound to its data.
	/// </summary>
	void SetGachaTypeList()
	{
		m_SelectGachaTypeInfo = null;

		//gacha type list().
		m_GachaTypeDataList.Clear();
		Dictionary<int, Store_SlotData> storeSlot = Store_SlotDataManager.instance.GetSlotContainer(1001);
		foreach ( KeyValuePair<int, Store_SlotData> pair in storeSlot ) {
			if ( 101 <= pair.Key ) {
				m_GachaTypeDataList.Add( pair.Value );
			}
		}
		// Counted after the first pass, so it holds the number of one copy of the types, N; the
		// list holds 2N entries after the second pass.
		m_nRealGachTypeDataCount = m_GachaTypeDataList.Count;

		foreach ( KeyValuePair<int, Store_SlotData> pair in storeSlot ) {
			if ( 101 <= pair.Key ) {
				m_GachaTypeDataList.Add( pair.Value );
			}
		}

		//창이 열리면?
		if(m_GachaTypeDataList.Count < 1) {
			// With no gacha types, the method returns early and leaves existing widgets untouched.
			return;
		}

		//인벤토리 오브젝트 갯수가  Server에서 가져온 갯수보다 작으면 추가
		if( m_GachaTypeDataList.Count != m_GachaTypeInfoList.Count ) {
			if( m_GachaTypeDataList.Count > m_GachaTypeInfoList.Count ) {
				for( int i = m_GachaTypeInfoList.Count; i < m_GachaTypeDataList.Count; ++i ) {
					AddGachaInfoElement( i );
				}
			}
		}
		
		//Active(생성)
		for(int i = 0; i < m_GachaTypeDataList.Count; ++i) {
			ActiveGachaInfoElement(i);
		}

		//DeActive(삭제)
		for(int i = m_GachaTypeInfoList.Count; i > m_GachaTypeDataList.Count; ) {
			DeActiveGachaInfoElement(--i);
		}
		
		//(생성된 아이템에 정보 셋팅)
		RefreshGachaInfo();
	}

	/// <summary>
	/// Takes the widget to select; passing the already selected widget does nothing. The widget's
	/// position in the list, reduced modulo the type count, becomes the current index, and the draw
	/// buttons are filled from the data at that position.
	/// </summary>
	public void SetSelectGachaTypeInfo( GachaTypeInfo info )
	{
		if( m_SelectGachaTypeInfo == info )
			return;

		m_SelectGachaTypeInfo = info;
		for( int i = 0; i < m_GachaTypeDataList.Count; ++i )
		{
			if( m_GachaTypeInfoList[i] == m_SelectGachaTypeInfo )
			{
				// With 3 types, a widget at list position 4 gives index 1, the same type as
				// position 1.
				m_nCurSelectGachaTypeIndex = i % m_nRealGachTypeDataCount;
				SetGachaTypeSelectInfo( i );
				break;
			}
		}

		// Tutorial steering: the CheckTouchButton marker is searched two levels above the widget.
		// Without the marker, any type other than slot TID 101 scrolls back to index 0. With the
		// marker, picking slot TID 102 completes the defence item step and locks dragging of the
		// type strip.
		if (GameTutorialManager.ActiveSingleton() &&
			GameTutorialManager.instance.GetCurrentTutorialMode() == GameTutorialManager.eGameTutorialMode.eGameTutorialMode_ReadyTutorial)
		{
			GameObject parentUIObj = info.gameObject;
			
			if (parentUIObj.transform.parent == null)
				return ;
			GameObject parentObj = parentUIObj.transform.parent.gameObject;
			if (parentObj.transform.parent == null)
				return ;

			GameObject TopParent = parentObj.transform.parent.gameObject;

			GameObject checkObj = Util.FindChildObjectFromParent(TopParent /*parent*/, "CheckTouchButton" /*name*/);
			if(checkObj == null)
			{
				if( info.m_SlotData.int_SlotTID != 101 )
					SelectMoveGachaTypeInfo( 0 );
				return;
			}
			
			if( info.m_SlotData.int_SlotTID != 102 )
				return;
			
			GameTutorialManager.instance.SetReadyIndicateButtonCheck( GameTutorialManager.eReadyTutorialBtn.eReadyTutorialBtn_SelectDefenceItem );
			if(m_GachaTypeListPanel != null)
				m_GachaTypeListPanel.enabled = false;
		}
	}
	void SelectMoveGachaTypeInfo( int nIndex )
	{
		if( m_nCurSelectGachaTypeIndex == nIndex )
			return;

		// 디폴트 0번째 -> 1번째.	nIndex = 0 - 0
		nIndex = nIndex - m_nCurSelectGachaTypeIndex;

		// Scrolls the strip by the difference between the target and the current index. From index
		// 2 to 0, the target point lies two cells left of the clip centre, and the panel springs
		// by that offset in its own local space, so type 0 ends up centred.
		Vector4 panelDrawRegion = m_GachaTypeListPanel.panel.clipRange;
		Transform panelTransform = m_GachaTypeListPanel.panel.cachedTransform;
		Vector3 panelCenterWorld = panelTransform.localPosition;
		panelCenterWorld.x += panelDrawRegion.x;
		panelCenterWorld.y += panelDrawRegion.y;
		
		// slot width in world space
		float gridCell = m_GachaTypeListGrid.cellWidth;
		
		// nudge center to next slot's center
		Vector3 targetCenterWorld = panelCenterWorld;
		targetCenterWorld.x += gridCell * nIndex;
		
		Vector3 targetStartWorld = targetCenterWorld;
		
		// convert user provided world space coord into realtime world space coords
		targetStartWorld = panelTransform.parent.TransformPoint( targetStartWorld );
		targetCenterWorld = panelTransform.parent.TransformPoint( targetCenterWorld );
		panelCenterWorld = panelTransform.parent.TransformPoint( panelCenterWorld );
		
		Vector3 targetStartLocal = panelTransform.InverseTransformPoint( targetCenterWorld );
		Vector3 panelCenterLocal = panelTransform.InverseTransformPoint( panelCenterWorld );
		Vector3 localDiff = targetStartLocal - panelCenterLocal;
		
		SpringPanel.Begin(m_GachaTypeListPanel.gameObject /*go */, panelTransform.localPosition - localDiff /*pos*/, 8f );

	}

	public void RefreshGachaCoupon()
	{
		// Coupon counts are refreshed only while a gacha type is selected.
		if( m_SelectGachaTypeInfo == null )
			return;
		foreach( GachaSlotData tmpSlotData in m_GachSlotDataList )
		{
			tmpSlotData.SetCouponCount();
		}
	}

	/// <summary>
	/// Resets all four draw buttons, then fills button i with the i-th store entry linked to the
	/// chosen type's slot TID. More than four entries is only logged. Draw highlights are cleared
	/// at the end.
	/// </summary>
	void SetGachaTypeSelectInfo( int nIndex ) {
		
		foreach( GachaSlotData tmpSlotData in m_GachSlotDataList ) {
			tmpSlotData.Init();
		}


		List<Store_BaseData> baseData = Store_BaseDataManager.instance.GetSlotLinkList( 1001, (STORE_SLOT_TYPE)m_GachaTypeDataList[nIndex].int_SlotTID );
		if( baseData == null ) {
			Debug.LogError( "Not Found GachTypeItem in Store_BaseData , int_SlotTID:" + m_GachaTypeDataList[nIndex].int_SlotTID);
			return;
		}

		if( baseData.Count > 4 )
		{
			Util.DebugLog("GachTypeItem Count over 4");
		}
			
		for( int i = 0; i < baseData.Count; ++i )
		{
			m_GachSlotDataList[i].SetData( baseData[i], m_GachaTypeDataList[nIndex].int_SlotTID );
		}

		SetInitGachaItemSelect();
	}

	/// <summary>
	/// Toggles a draw button. Clicking the highlighted one clears it and returns to store mode.
	/// </summary>
	private void ClickSelectGachaItem( GameObject go )
	{
		SoundMgr.instance.UISoundPlay( 2010 );

		if (GameTutorialManager.ActiveSingleton() &&
			GameTutorialManager.instance.GetCurrentTutorialMode() == GameTutorialManager.eGameTutorialMode.eGameTutorialMode_ReadyTutorial)
		{
			GameObject checkObj = Util.FindChildObjectFromParent(go /*parent*/, "CheckTouchButton" /*name*/);
			if (checkObj == null)
				return ;
		}

		GachaSlotData slotData = go.GetComponent<GachaSlotData>();
		if( slotData == null ) {
			Debug.LogError( "Select GachaSlotData == null" );
			return;
		}
		else
		{
			if( slotData.m_bIsSelect )
			{
				slotData.SetSelectImage(false);
				ClickCloseReward(null);
				SetInitSlotData();
				return;
			}
			else
			{
				// The input-blocking collider is enabled while the advert texts, the lower buy
				// panel and the reward preview are set up, and it is disabled again afterwards.
				m_BoxCollider.gameObject.SetActiveRecursively(true);
			}
		}
				
		foreach( GachaSlotData tmpSlotData in m_GachSlotDataList ) {
			
			if( slotData == tmpSlotData ) {
				tmpSlotData.SetSelectImage( true );
				SetGachaGwangGo( tmpSlotData.m_StoreData );
				SetSelectBuytItem( tmpSlotData.m_StoreData );
				// SetRewardItemList also switches the shop into reward mode through
				// OpenRewardInfo.
				SetRewardItemList( tmpSlotData.m_StoreData.int_RewardGroupTID );
			}
			else {
				tmpSlotData.SetSelectImage( false );
			}
		}

		m_BoxCollider.gameObject.SetActiveRecursively(false);

		if (GameTutorialManager.ActiveSingleton() &&
			GameTutorialManager.instance.GetCurrentTutorialMode() == GameTutorialManager.eGameTutorialMode.eGameTutorialMode_ReadyTutorial)
		{
			GameTutorialManager.instance.SetReadyIndicateButtonCheck(GameTutorialManager.eReadyTutorialBtn.eReadyTutorialBtn_SelectGoldGotyaButton);
		}
	}
	
	private void SetInitGachaItemSelect() {
		
		foreach( GachaSlotData slotData in m_GachSlotDataList ) {
			slotData.SetSelectImage( false );
		}
	}

	/// <summary>
	/// Only the true case acts: it switches to reward mode and swaps the slot grid for the reward
	/// panel. It does nothing if the shop is already in reward mode.
	/// </summary>
	private void OpenRewardInfo( bool flag ) {

		if( flag ) {
			// 열릴 상점이 상점일 경우 상점으로 간다.
			if ( GUIStore.OPENTYPE.OPENREARD == m_eOpenType )
				return ;
		
			// 모드 변경.
			m_eOpenType = OPENTYPE.OPENREARD;
			m_StoreSlot.SetActiveRecursively( false );
			m_GachaReward.SetActiveRecursively( true );
		}
	}

	private void ClearRewardData()
	{
		// Destroys reward rows from the last child down, then clears the ID, data and widget
		// lists, so the preview cycle starts from nothing.
		Transform rewardListGridTransform = m_RewardItemListGrid.transform;
		for( int i = rewardListGridTransform.childCount; i > 0; )
		{
			Transform tmpTransform = rewardListGridTransform.GetChild(--i);
			NGUITools.Destroy( tmpTransform.gameObject );
		}
		m_RewardItemIDList.Clear();
		m_RewardItemDataList.Clear();
		m_RewardItemList.Clear();
	}
	private void AddRewardElement()
	{
		// Creates one reward row under the grid and appends its info component. A failed creation
		// or lookup is logged and adds nothing.
		GameObject obj = NGUITools.AddChild(m_RewardItemListGrid.gameObject, m_DefaultRewardItemInfo);
		if(obj == null)
		{
			Debug.LogError("obj == null");
			return;
		}
		
		GachaRewardItemInfo addData = obj.GetComponentInChildren<GachaRewardItemInfo>();
		if(addData == null)
		{
			Debug.LogError("addData == null");
			return;
		}
		
		m_RewardItemList.Add(addData);
	}

	private void RefreshRewardInfo( ITEM_GRADE grade )
	{
		// Binds each reward row to its item and the given grade, then re-lays out the grid and
		// resets the panel scroll.
		for(int i = 0; i < m_RewardItemDataList.Count; ++i) {
			m_RewardItemList[i].SetData( m_RewardItemDataList[i], grade );
		}
		m_RewardItemListGrid.Reposition();
		m_RewardItemListPanel.ResetPosition();
	}
	
	//rewardTIDList에서 1개씩 순차적으로 리스트에 추가
	private void AddRewardItemData()
	{
		if( m_RewardItemIDList.Count < 1 )
			return;

		// Advances cyclically: with 3 reward IDs the index goes 1, 2, 0, 1. SetRewardItemList
		// starts it at 0, so the first append shows the second group.
		m_nRewardItemIDListIndex++;

		//rewardTIDList에서 추가될 아이템이 처음 목록인지 체크.
		if( m_nRewardItemIDListIndex > m_RewardItemIDList.Count - 1 )
			m_nRewardItemIDListIndex = 0;

		m_RewardItemDataList = Reward_ItemDataManager.instance.GetItemTemplateList( m_RewardItemIDList[m_nRewardItemIDListIndex] );
		if( m_RewardItemDataList.Count < 1 )
			return;
		
		//갯수셋팅.
		int tmpListCount = m_RewardItemList.Count;
		for(int i = 0; i < m_RewardItemDataList.Count; ++i)
		{
			AddRewardElement();
		}
		
		ITEM_GRADE itemGrade = Reward_ItemDataManager.instance.GetItemGrade( m_RewardItemIDList[0] );
		for(int i = 0; i < m_RewardItemDataList.Count; ++i)
		{
			// New rows start after the rows that existed before this call, so the rows already
			// shown keep their data.
			m_RewardItemList[i + tmpListCount].SetData( m_RewardItemDataList[i], itemGrade );
		}
		m_RewardItemListGrid.Reposition();
		m_RewardItemListPanel.ResetPosition();
	}
	/// <summary>
	/// Clears the old preview, enters reward mode and loads the group's reward ID list, then fills
	/// the preview with the items of its first entry. An empty ID list or an empty first entry
	/// leaves the panel empty.
	/// </summary>
	private void SetRewardItemList( int nGroudTID ) {

		ClearRewardData();
		OpenRewardInfo( true );

		m_RewardItemIDList = Reward_BaseDataManager.instance.GetRewardItemIDList( nGroudTID );
		if( m_RewardItemIDList.Count < 1 )
			return;
		m_nRewardItemIDListIndex = 0;
		
		m_RewardItemDataList = Reward_ItemDataManager.instance.GetItemTemplateList( m_RewardItemIDList[m_nRewardItemIDListIndex] );
		if( m_RewardItemDataList.Count < 1 )
			return;

		//갯수셋팅.
		for(int i = 0; i < m_RewardItemDataList.Count; ++i)
		{
			AddRewardElement();
		}

		ITEM_GRADE itemGrade = Reward_ItemDataManager.instance.GetItemGrade( m_RewardItemIDList[0] );
		RefreshRewardInfo( itemGrade );
	}

	/// <summary>
	/// Fills the draw's advert area. All four text labels and the background image are hidden, and
	/// each label whose text is not the literal none is shown with that text. The image then gets
	/// the draw's URL, its download coroutine starts, and the image is enabled again.
	/// </summary>
	private void SetGachaGwangGo( Store_BaseData data )
	{
		((UILabel)m_GotyaAD02).enabled = false;
		((UILabel)m_GotyaAD03).enabled = false;
		((UILabel)m_GotyaAD04).enabled = false;
		((UILabel)m_GotyaAD05).enabled = false;
		m_Bg_Image.enabled = false;

		if( data.text_GotyaAD02.Equals( "none") == false )
		{
			((UILabel)m_GotyaAD02).enabled = true;
			m_GotyaAD02.text = data.text_GotyaAD02;
		}
		if( data.text_GotyaAD03.Equals( "none") == false )
		{
			((UILabel)m_GotyaAD03).enabled = true;
			m_GotyaAD03.text = data.text_GotyaAD03;
		}
		if( data.text_GotyaAD04.Equals( "none") == false )
		{
			((UILabel)m_GotyaAD04).enabled = true;
			m_GotyaAD04.text = data.text_GotyaAD04;
		}
		if( data.text_GotyaAD05.Equals( "none") == false )
		{
			((UILabel)m_GotyaAD05).enabled = true;
			m_GotyaAD05.text = data.text_GotyaAD05;
		}

		string temp = data.text_ImgURL; //이렇게 일단 temp로 받아야함..
		m_Bg_Image.url = temp;
		StartCoroutine(m_Bg_Image.doDownLoad());
		m_Bg_Image.enabled = true;
	}

	/// <summary>
	/// Opens the multi-item buy popup for a slot and returns true, or returns false when the slot
	/// has fewer than two linked items. Gem and gift slots count their rows in the cash table and
	/// other slots in the base table; a single base item is selected for the lower panel instead of
	/// opening the popup.
	/// </summary>
	private bool OpenPopup( Store_SlotData data ) 
	{
		// 창을 켜기 전에 해당 슬롯에 아이템이 개수를 체크.
		if( data.int_SlotTID == (int)STORE_SLOT_TYPE.GEM || data.int_SlotTID == (int)STORE_SLOT_TYPE.GEMPRESENT )
		{
			int result = Store_AosCashDataManager.instance.GetLinkListCount( 1001, data.int_SlotTID );
			if( result < 2 )
			{
				Debug.LogError( "Cash Item Count is 1" );
				return false;
			}
		}
		else
		{
			int result = Store_BaseDataManager.instance.GetLinkListCount( 1001, data.int_SlotTID );
			if( result < 2 )
			{
				List<Store_BaseData> baseList = Store_BaseDataManager.instance.GetSlotLinkList( 1001, (STORE_SLOT_TYPE)data.int_SlotTID );
				if( baseList == null )
				{
					Debug.LogError( "List<Store_BaseData> == null" );
					return false;
				}
				SetSelectBuytItem( baseList[0] );
				return false;
			}
		}

		// Opening resets the recipient to the player, the mode to BUY and the button text, so gift
		// callers must set their values after this call.
		m_ReceiveNickName = DataMgr.instance.m_MyInfo.GetUserName();
		m_BuyType = BUYTYPE.BUY;
		MessageStringData msgStringData = MessageStringManager.instance.FindMessageTemplate(199140);
		if( msgStringData != null ) {
			m_PopupBuyLabel.text = msgStringData.text_String;
		}

		// The tween is reset before Play, so the popup slides in from its start position on every
		// opening.
		m_Popup.SetActiveRecursively( true );
		m_PopupTweenPos.Reset();
		m_PopupTweenPos.Play( true );
		
		InitOpenPopup();
		SetPopupButton( data.int_SlotTID );
		ReqDetourButotn( data.int_SlotTID );
		SetPopupName( data.text_SlotName );
		SetItemLlist( (STORE_SLOT_TYPE)data.int_SlotTID );

		return true;
	}

	/// <summary>
	/// Hides the price, description and currency widgets and empties the TID list, so SetItemLlist
	/// starts from nothing. SetPopupSelectItem then shows only the widgets the chosen row needs.
	/// </summary>
	private void InitOpenPopup()
	{
		m_BuySelectItem = null;

		((UILabel)m_PopupItemPrice).enabled = false;
		m_PopupPriceIcon.enabled = false;
		((UILabel)m_PopupItemDescrip).enabled = false;
		
		m_PopupNormarTypeIcon.enabled = false;
		m_PopupFriendPointPrice.enabled = false;
		((UILabel)m_PopupCashPointPrice).enabled = false;

		m_StoreBaseTIDList.Clear();
	}

	/// <summary>
	/// Chooses which balance boxes appear; each box is the grandparent of its sprite. GEM, HEART
	/// and GOLD show gem, heart and gold. GEMPRESENT shows the bag and friend points. Every other
	/// slot shows gem, bag and gold.
	/// </summary>
	private void SetPopupButton( int nSlotNum )
	{
		// gem
		if( nSlotNum == (int)STORE_SLOT_TYPE.GEM 
			|| nSlotNum == (int)STORE_SLOT_TYPE.HEART 
			|| nSlotNum == (int)STORE_SLOT_TYPE.GOLD )
		{
			m_PopupGemSprite.transform.parent.parent.gameObject.SetActiveRecursively(true);
			m_PopupHeartSprite.transform.parent.parent.gameObject.SetActiveRecursively(true);
			m_PopupGoldSprite.transform.parent.parent.gameObject.SetActiveRecursively(true);
			m_PopupBagSprite.transform.parent.parent.gameObject.SetActiveRecursively(false);
			m_PopupFriendPoint.transform.parent.parent.gameObject.SetActiveRecursively(false);
			return;
		}
		// gift
		if( nSlotNum == (int)STORE_SLOT_TYPE.GEMPRESENT )
		{
			m_PopupGemSprite.transform.parent.parent.gameObject.SetActiveRecursively(false);
			m_PopupHeartSprite.transform.parent.parent.gameObject.SetActiveRecursively(false);
			m_PopupGoldSprite.transform.parent.parent.gameObject.SetActiveRecursively(false);
			m_PopupBagSprite.transform.parent.parent.gameObject.SetActiveRecursively(true);
			m_PopupFriendPoint.transform.parent.parent.gameObject.SetActiveRecursively(true);
			return;
		}

		//이하 바구니 & zem & gold
		m_PopupGemSprite.transform.parent.parent.gameObject.SetActiveRecursively(true);
		m_PopupBagSprite.transform.parent.parent.gameObject.SetActiveRecursively(true);
		m_PopupGoldSprite.transform.parent.parent.gameObject.SetActiveRecursively(true);
		m_PopupHeartSprite.transform.parent.parent.gameObject.SetActiveRecursively(false);
		m_PopupFriendPoint.transform.parent.parent.gameObject.SetActiveRecursively(false);
	}

	private void ReqDetourButotn(int nSlotTID)
	{
		// The alternative payment button is hidden for every slot; only GEM slots ask the server
		// whether to show it, and AckDetourButton applies the answer.
		m_DetourAccount.SetActiveRecursively(false);

		if(nSlotTID != (int)STORE_SLOT_TYPE.GEM)
		{
			return ;
		}
		
		MessageGenerator.instance.ReqByPassPaymentButtonState();
	}
	
	public void AckDetourButton( bool falg )
	{
		m_DetourAccount.SetActiveRecursively( falg );
	}

	private void ClosePopup()
	{
		// Effects are cleared before hiding the popup, and the TID list and chosen item are
		// emptied so the next opening starts clean.
		ClearPurchaseEffect();

		m_Popup.SetActiveRecursively( false );
		m_StoreBaseTIDList.Clear();
		m_BuySelectItem = null;
	}

	private void SetPopupName( string SlotName) 
	{
		m_PopupName.text = SlotName;
	}

	private void AddItemElement() {
		
		// Creates one popup row from the template and appends its StoreItemInfo. A failed creation
		// or lookup is logged and adds nothing.
		GameObject obj = NGUITools.AddChild(m_ItemListGrid.gameObject, m_DefaultItemInfo);
		if(obj == null) {
			Debug.LogError("obj == null");
			return;
		}
		
		StoreItemInfo addData = obj.GetComponentInChildren<StoreItemInfo>();
		if(addData == null) {
			Debug.LogError("addData == null");
			return;
		}
		
		m_ItemInfoList.Add(addData);
	}

	private void ActiveItemElement( int index ) {
		m_ItemInfoList[index].gameObject.SetActiveRecursively(true);
	}
	
	private void DeActiveItemElement( int index ) {
		m_ItemInfoList[index].gameObject.SetActiveRecursively(false);
	}
	
	/// <summary>
	/// Binds row i to TID i. With five or fewer items, drag contents on the rows are disabled so
	/// the list cannot be dragged; with more items, the first five rows get dragging enabled. The
	/// grid and panel are then re-laid out.
	/// </summary>
	private void RefreshItemInfo( STORE_SLOT_TYPE eSlotType ) {

		for(int i = 0; i < m_StoreBaseTIDList.Count; ++i) {
			m_ItemInfoList[i].SetData( eSlotType, m_StoreBaseTIDList[i], this.gameObject );
		}

		if( m_StoreBaseTIDList.Count <= 5 )
		{
			for(int i = 0; i < m_StoreBaseTIDList.Count; ++i) {
				UIDragPanelContents dragContents = m_ItemInfoList[i].GetComponent<UIDragPanelContents>();
				if(dragContents != null)
					((UIDragPanelContents)dragContents).enabled = false;
			}
		}
		else
		{
			for( int i = 0; i < 5; ++i ) {
				UIDragPanelContents dragContents = m_ItemInfoList[i].GetComponent<UIDragPanelContents>();
				if(dragContents != null)
					((UIDragPanelContents)dragContents).enabled = true;		
			}
		}

		m_ItemListGrid.Reposition();
		m_ItemListPanel.ResetPosition();
	}

	/// <summary>
	/// Collects the store TIDs linked to the slot, from the cash table for GEM and GEMPRESENT and
	/// from the base table otherwise. It then sizes the pooled rows to match, binds them and
	/// highlights the first row. With no TIDs, the rows are left as they were.
	/// </summary>
	private void SetItemLlist( STORE_SLOT_TYPE eSlotType )
	{
		if( eSlotType == STORE_SLOT_TYPE.GEM || eSlotType == STORE_SLOT_TYPE.GEMPRESENT )
		{
			List <Store_AosCashData> tmpList = Store_AosCashDataManager.instance.GetSlotLinkList(1001, eSlotType );
			foreach ( Store_AosCashData tmpData in tmpList )
			{
				m_StoreBaseTIDList.Add( tmpData.int_StoreBaseTID );
			}
		}
		else
		{
			List <Store_BaseData> tmpList = Store_BaseDataManager.instance.GetSlotLinkList(1001, eSlotType );
			foreach ( Store_BaseData tmpData in tmpList )
			{
				m_StoreBaseTIDList.Add( tmpData.int_StoreBaseTID );
			}
		}

		if( m_StoreBaseTIDList.Count < 1 ) {
			return;
		}
		
		if( m_StoreBaseTIDList.Count != m_ItemInfoList.Count ) {
			if( m_StoreBaseTIDList.Count > m_ItemInfoList.Count ) {
				for( int i = m_ItemInfoList.Count; i < m_StoreBaseTIDList.Count; ++i ) {					
					AddItemElement();
				}
			}
		}
		
		for(int i = 0; i < m_StoreBaseTIDList.Count; ++i) {
			ActiveItemElement(i);
		}
		
		// With a pool of 7 rows and 4 TIDs, rows 6, 5 and 4 are deactivated.
		for(int i = m_ItemInfoList.Count; i > m_StoreBaseTIDList.Count; ) {
			DeActiveItemElement(--i);
		}
		
		RefreshItemInfo( eSlotType );

		// The first row is highlighted by default, so the popup always opens with a price shown
		// unless the tutorial guard in DefaultSelectItem blocks it.
		DefaultSelectItem( m_ItemInfoList[0].gameObject );
	}

	/// <summary>
	/// Finds the clicked row by reference and uses its index to read the TID. This relies on the
	/// rows and the TID list sharing indices.
	/// </summary>
	private void ClickSelectItem( GameObject go ) {
		
		SoundMgr.instance.UISoundPlay( 2010 );

		if (GameTutorialManager.ActiveSingleton() &&
			GameTutorialManager.instance.GetCurrentTutorialMode() == GameTutorialManager.eGameTutorialMode.eGameTutorialMode_ReadyTutorial)
		{
			GameObject checkObj = Util.FindChildObjectFromParent(go /*parent*/, "CheckTouchButton" /*name*/);
			if (checkObj == null)
				return ;
		}

		StoreItemInfo itemInfo = go.GetComponent(typeof(StoreItemInfo)) as StoreItemInfo;
		for( int i = 0; i < m_ItemInfoList.Count; ++i  ) {
			
			if( m_ItemInfoList[i] == itemInfo ) {
				itemInfo.SetSelectImage(true);
				SetPopupSelectItem( itemInfo.m_eSlotType, m_StoreBaseTIDList[i] );
			}
			else {
				m_ItemInfoList[i].SetSelectImage(false);
			}
		}
	}

	/// <summary>
	/// Same selection as ClickSelectItem but without a sound. In the tutorial it does nothing
	/// unless the row carries the marker, which leaves no row highlighted.
	/// </summary>
	private void DefaultSelectItem( GameObject go)
	{
		if (GameTutorialManager.ActiveSingleton() &&
			GameTutorialManager.instance.GetCurrentTutorialMode() == GameTutorialManager.eGameTutorialMode.eGameTutorialMode_ReadyTutorial)
		{
			GameObject checkObj = Util.FindChildObjectFromParent(go /*parent*/, "CheckTouchButton" /*name*/);
			if (checkObj == null)
				return ;
		}

		StoreItemInfo itemInfo = go.GetComponent(typeof(StoreItemInfo)) as StoreItemInfo;
		for( int i = 0; i < m_ItemInfoList.Count; ++i  ) {
			
			if( m_ItemInfoList[i] == itemInfo ) {
				itemInfo.SetSelectImage(true);
				SetPopupSelectItem( itemInfo.m_eSlotType, m_StoreBaseTIDList[i] );
			}
			else {
				m_ItemInfoList[i].SetSelectImage(false);
			}
		}
	}

	/// <summary>
	/// Opens a fixed web address in the platform window through AndroidManager; no tutorial guard
	/// applies to this button.
	/// </summary>
	private void ClickDetourButton(GameObject go)
	{
		SoundMgr.instance.UISoundPlay( 2001 );

		AndroidManager.instance.showPlatformWindow( "http://www.naver.com/" ); 
	}
	
	/// <summary>
	/// Shows the price of one popup row. Prices come from the cash table for gem slots and from the
	/// base table otherwise. The first positive value among gold, gem, real money and friend points
	/// decides the icon and m_ItemBuyType. The row's TID is stored in m_PopupSelectBaseTID for
	/// ClickPopupBuyItem.
	/// </summary>
	private void SetPopupSelectItem( STORE_SLOT_TYPE eSlotType ,int nBaseTID )
	{
		m_eBuySlotType = eSlotType;

		float real_Money;
		int nPriceGold;
		int nPriceGem;
		int friendPoint;
		string text_Description;
		string IconAtlasesName;
		string IconAtlasesBaseName;
		string text_SaleStartSellingDay;
		string text_SaleEndSellingDay;
		string text_SaleStartSellingTime;
		string text_SaleEndSellingTime;
		int nSalePriceGold;
		int nSalePriceGem;
		if( eSlotType == STORE_SLOT_TYPE.GEMPRESENT || eSlotType == STORE_SLOT_TYPE.GEM )
		{
			Store_AosCashData tmpData = Store_AosCashDataManager.instance.GetTemplateData(nBaseTID );
			if( tmpData == null ) {
				Debug.LogError("Error!");
				return;
			}
			real_Money = tmpData.int_RealMoney;
			nPriceGold = tmpData.int_PriceGold;
			nPriceGem = tmpData.int_PriceGem;
			friendPoint = tmpData.int_FriendPoint;
			text_Description = tmpData.text_Description;
			IconAtlasesName = tmpData.text_IconAtlasesName;
			IconAtlasesBaseName = tmpData.text_IconAtlasesBaseName;
			text_SaleStartSellingDay = tmpData.text_SaleStartSellingDay;
			text_SaleEndSellingDay = tmpData.text_SaleEndSellingDay;
			text_SaleStartSellingTime = tmpData.text_SaleStartSellingTime;
			text_SaleEndSellingTime = tmpData.text_EndSellingTime;
			nSalePriceGold = tmpData.int_SalePriceGold;
			nSalePriceGem = tmpData.int_SalePriceGem;
			m_PopupSelectBaseTID = tmpData.int_StoreBaseTID;
		}
		else
		{
			Store_BaseData tmpData = Store_BaseDataManager.instance.GetTemplateData(nBaseTID );
			if( tmpData == null )
			{
				Debug.LogError( "Store_BaseData == null" );
				return;
			}

			real_Money = tmpData.int_RealMoney;
			nPriceGold = tmpData.int_PriceGold;
			nPriceGem = tmpData.int_PriceGem;
			friendPoint = tmpData.int_FriendPoint;
			text_Description = tmpData.text_Description;
			IconAtlasesName = tmpData.text_IconAtlasesName;
			IconAtlasesBaseName = tmpData.text_IconAtlasesBaseName;
			text_SaleStartSellingDay = tmpData.text_SaleStartSellingDay;
			text_SaleEndSellingDay = tmpData.text_SaleEndSellingDay;
			text_SaleStartSellingTime = tmpData.text_SaleStartSellingTime;
			text_SaleEndSellingTime = tmpData.text_EndSellingTime;
			nSalePriceGold = tmpData.int_SalePriceGold;
			nSalePriceGem = tmpData.int_SalePriceGem;
			m_PopupSelectBaseTID = tmpData.int_StoreBaseTID;
		}

			


		// Gold takes priority over every other price: an entry with both a gold and a gem price
		// shows only gold. Gold, gem and friend point prices turn red when the balance is short.
		if( nPriceGold > 0 ) {
			m_ItemBuyType = ITEM_BUY_TYPE.GOLD;

			m_PopupPriceIcon.spriteName = "Shop_Pop_Gold_Icon";
			m_PopupPriceIcon.enabled = true;

			((UILabel)m_PopupItemPrice).enabled = true;
			m_PopupItemPrice.text = nPriceGold.ToString();

			if ( nPriceGold <= DataMgr.instance.m_MyInfo.GetGold() ) {
				m_PopupItemPrice.color = new Color( 1.0f ,0.87f , 0.42f , 1.0f);
			}
			else {
				m_PopupItemPrice.color = new Color( 0.88f , 0.235f , 0.235f , 1.0f);
			}
		}
		else if( nPriceGem > 0 ) {

			m_ItemBuyType = ITEM_BUY_TYPE.GEM;
			
			m_PopupPriceIcon.spriteName = "Shop_Pop_Zam_Icon";
			m_PopupPriceIcon.enabled = true;
			
			((UILabel)m_PopupItemPrice).enabled = true;
			m_PopupItemPrice.text = nPriceGem.ToString();
			
			if ( nPriceGem <= DataMgr.instance.m_MyInfo.GetGem() ) {
				m_PopupItemPrice.color = new Color( 0.54f , 0.88f , 1.0f , 1.0f);
			}
			else {
				m_PopupItemPrice.color = new Color( 0.88f , 0.235f , 0.235f , 1.0f);
			}
		}
		else if( real_Money > 0 ) {
			m_ItemBuyType = ITEM_BUY_TYPE.CASH;

			// Real money prices put a backslash character into the cash label and use white text,
			// with no balance check.
			m_PopupCashPointPrice.text = "\\";
			((UILabel)m_PopupCashPointPrice).enabled = true;
			
			((UILabel)m_PopupItemPrice).enabled = true;
			m_PopupItemPrice.text = real_Money.ToString();
			m_PopupItemPrice.color = new Color( 1.0f , 1.0f , 1.0f , 1.0f);

		}
		else if( friendPoint > 0 ) {
			m_ItemBuyType = ITEM_BUY_TYPE.FRIEND_POINT;
			
			m_PopupFriendPointPrice.enabled = true;
			((UILabel)m_PopupItemPrice).enabled = true;
			m_PopupItemPrice.text = friendPoint.ToString();
			
			if ( friendPoint <= DataMgr.instance.m_MyInfo.GetFriendPoint() ) {
				m_PopupItemPrice.color = new Color( 0.92f , 0.63f , 0.13f , 1.0f);
			}
			else {
				m_PopupItemPrice.color = new Color( 0.88f , 0.235f , 0.235f , 1.0f);
			}
		}
		

		// 세일 시간이<<< 진행 중인 곳에 한해.
		if( IsCheckSale( text_SaleStartSellingDay,
		                 text_SaleEndSellingDay,
		                 text_SaleStartSellingTime,
		                 text_SaleEndSellingTime ) == true )
		{
			// During a running sale only the text changes, so the colour still reflects the
			// regular price compared with the balance.
			if( nSalePriceGold > 0 ) {
				m_PopupItemPrice.text = nSalePriceGold.ToString();
			}
			else if( nSalePriceGem > 0 ) {
				m_PopupItemPrice.text = nSalePriceGem.ToString();
			}
		}

		((UILabel)m_PopupItemDescrip).enabled = true;
		m_PopupItemDescrip.text = text_Description;

		// The arguments are the sprite name and then the atlas prefab name. If either is not
		// found, the icon stays hidden, as InitOpenPopup left it.
		CreateIconImage( m_PopupNormarTypeIcon, IconAtlasesName, IconAtlasesBaseName );
	}

	/// <summary>
	/// Shows slot-level info in the lower panel and clears the chosen item, so a later buy click
	/// resolves the item through the slot. The price widgets are hidden and the buy label is
	/// centred.
	/// </summary>
	private void SetSlotBuyItem( Store_SlotData data )
	{
		
		m_BuySelectItem = null;
		m_BuyItemName.text = data.text_SlotName;
		m_BuyItemDesc.enabled = true;
		m_BuyItemDesc.text = data.text_Description;
		CreateIconImage( m_BuyItemIcon, data.text_SlotIconAtlasesName, data.text_SlotIconAtlasesBaseName );
		
		
		m_BuyLabel.text = MessageStringManager.instance.FindMessageText( 199140 );
		m_BuyLabel.transform.localPosition = new Vector3( 4, 8, -5 );
		m_BuyItemPrice.enabled = false;
		m_BuyItemPriceIcon.enabled = false;
	}

	/// <summary>
	/// Makes data the pending purchase of the lower panel and stores its slot type, item and store
	/// TID. The panel then shows either a gift icon when a usable coupon exists, or the gold or gem
	/// price coloured by affordability, with sale prices swapped in during a sale.
	/// </summary>
	public void SetSelectBuytItem( Store_BaseData data )
	{
		m_eBuySlotType = (STORE_SLOT_TYPE )data.int_SlotTID;
		m_BuySelectItem = data;
		m_nBuyBaseTID = data.int_StoreBaseTID;
		
		if( m_BuySelectItem == null ) {
			Util.DebugLog("Not Found Buy Item");
			return;
		}
		
		if( CheckHaveCoupon( m_BuySelectItem ) == true ) {
			m_BuyLabel.text = MessageStringManager.instance.FindMessageText( 199150 );
			m_BuyLabel.transform.localPosition = new Vector3( 0, 8, -5 );
			m_BuyItemPriceIcon.spriteName = "GiftItem";
			m_BuyItemPriceIcon.enabled = true;
			m_BuyItemPrice.enabled = false;
		}
		else {
			m_BuyLabel.text = MessageStringManager.instance.FindMessageText( 199140 );
			m_BuyLabel.transform.localPosition = new Vector3( -47, 8, -5 );
			if( m_BuySelectItem.int_PriceGold > 0 ) {
				m_BuyItemPriceIcon.spriteName = "Shop_Pop_Gold_Icon";
				m_BuyItemPriceIcon.enabled = true;
				m_BuyItemPrice.enabled = true;
				m_BuyItemPrice.text = m_BuySelectItem.int_PriceGold.ToString();
				
				if( data.int_PriceGold <= DataMgr.instance.m_MyInfo.GetGold() ) {
					m_BuyItemPrice.color = new Color( 1.0f , 0.87f , 0.42f , 1.0f);
				}
				else {
					m_BuyItemPrice.color = new Color( 0.88f , 0.235f , 0.235f , 1.0f);
				}
			}
			else if( m_BuySelectItem.int_PriceGem > 0 ) {
				m_BuyItemPriceIcon.spriteName = "Shop_Pop_Zam_Icon";
				m_BuyItemPriceIcon.enabled = true;
				m_BuyItemPrice.enabled = true;
				m_BuyItemPrice.text = m_BuySelectItem.int_PriceGem.ToString();
				if( data.int_PriceGem <= DataMgr.instance.m_MyInfo.GetGem() ) {
					m_BuyItemPrice.color = new Color( 0.54f , 0.88f , 1.0f , 1.0f);
				}
				else {
					m_BuyItemPrice.color = new Color( 0.88f , 0.235f , 0.235f , 1.0f);
				}
			}

			// 버그 업데이트 날짜가 세일을 한다고 할 때 현재 날짜가 세일 시작 날짜 이전이라면 원본으로 출력.
			if ( IsCheckSale( m_BuySelectItem.text_SaleStartSellingDay, 
			                 m_BuySelectItem.text_SaleEndSellingDay, 
			                 m_BuySelectItem.text_SaleStartSellingTime, 
			                 m_BuySelectItem.text_EndSellingTime ) == true )
			{
				if( m_BuySelectItem.int_SalePriceGold > 0 ) {
					m_BuyItemPrice.text = m_BuySelectItem.int_SalePriceGold.ToString();
				}
				else if( m_BuySelectItem.int_SalePriceGem > 0 ) {
					m_BuyItemPrice.text = m_BuySelectItem.int_SalePriceGem.ToString();
				}
			}
		}
		
		// Icon, name and description come from the item itself and replace the slot-level values
		// set by SetSlotBuyItem.
		CreateIconImage( m_BuyItemIcon, data.text_IconAtlasesName, data.text_IconAtlasesBaseName );
		m_BuyItemName.text = m_BuySelectItem.text_SlotName;
		m_BuyItemDesc.enabled = true;
		m_BuyItemDesc.text = m_BuySelectItem.text_Description;
	}

	//쿠폰이 있는지 체크
	private bool CheckHaveCoupon( Store_BaseData baseData )
	{
		// A coupon counts only if the buff item is a gacha coupon buff, its job ID is 0 or matches
		// the selected character's job, its reward group equals the draw's reward group, and its
		// count is above zero. Buff items whose template is missing are logged and skipped.
		List<TBuffItem> buffList = DataMgr.instance.m_MyInfo.GetBuffItemList();
		foreach( TBuffItem tmpBuff in buffList )
		{
			ItemTemplateData itemData = ItemTemplateManager.instance.FindItemTemplate( tmpBuff.m_nItemTID );
			if( itemData == null ) {
				Debug.LogError("ItemTemplateData == null, TID: " + tmpBuff.m_nItemTID );
				continue;
			}
			
			if( itemData.int_ItemType != ITEM_TYPE.ITEM_TYPE_BUFF )
				continue;
			
			if( itemData.int_ItemSubType != ((int)ITEM_SUB_TYPE_BUFF.GACHA_COUPON) )
				continue;
			
			if( itemData.int_UseJobID != 0 && RegistrationCharacterManager.instance.m_CurSelectCharData.GetJobID() != itemData.int_UseJobID )
				continue;
			
			if( baseData.int_RewardGroupTID == itemData.int_RewardGroupTID && tmpBuff.m_sItemCount > 0
			   )
			{
				return true;
			}
		}
		return false;

	}
	/// <summary>
	/// Loads the prices for nBaseTID from the cash or base table, chosen by m_eBuySlotType, stores
	/// the TID in m_nBuyBaseTID and returns whether the purchase may go ahead. Gacha slot types 101
	/// to 104 pass at once when a draw button for the same TID shows its coupon count.
	/// </summary>
	private bool CheckMyMoney( int nBaseTID )
	{
		float real_Money;
		int nPriceGold;
		int nPriceGem;
		int friendPoint;

		if( m_eBuySlotType == STORE_SLOT_TYPE.GEM || m_eBuySlotType == STORE_SLOT_TYPE.GEMPRESENT )
		{
			Store_AosCashData tmpData = Store_AosCashDataManager.instance.GetTemplateData(nBaseTID );
			if( tmpData == null )
			{
				Debug.LogError( "Store_AosCashData == null" );
				return false;
			}
			real_Money = tmpData.int_RealMoney;
			nPriceGold = tmpData.int_PriceGold;
			nPriceGem = tmpData.int_PriceGem;
			friendPoint = tmpData.int_FriendPoint;
			m_nBuyBaseTID = nBaseTID;
		}
		else 
		{
			Store_BaseData tmpData = Store_BaseDataManager.instance.GetTemplateData(nBaseTID);
			if( tmpData == null )
			{
				Debug.LogError( "Store_BaseData == null" );
				return false;
			}
			real_Money = tmpData.int_RealMoney;
			nPriceGold = tmpData.int_PriceGold;
			nPriceGem = tmpData.int_PriceGem;
			friendPoint = tmpData.int_FriendPoint;
			m_nBuyBaseTID = nBaseTID;
		}

		if( (int)m_eBuySlotType >= 101 && (int)m_eBuySlotType <= 104 )
		{
			foreach( GachaSlotData tmpData in m_GachSlotDataList )
			{
				if( m_nBuyBaseTID == tmpData.m_StoreData.int_StoreBaseTID && tmpData.m_CouponCount.enabled == true  )
				{
					return true;
				}
			}
		}
		// The checks run in order gold, gem, friend points, real money, and the first positive
		// price sets m_ItemBuyType. A short balance opens a message box and returns false, while
		// an item with no positive price passes.
		if( nPriceGold > 0 ) {
			m_ItemBuyType = ITEM_BUY_TYPE.GOLD;
			if( nPriceGold > DataMgr.instance.m_MyInfo.GetGold() ) 
			{
				// Passes the handler names for both buttons and this GameObject to the message box
				// along with the texts.
				GUIMessageBoxElementAddMessageString messageData = new GUIMessageBoxElementAddMessageString();
				messageData.m_Type = GUIMessageBox.eBOXTYPE.NORMAL_TWO_BUTTON;
				messageData.m_DelayTime = 0.0f;
				messageData.m_TitleMessageID = 117009;
				messageData.m_LeftFuncName = "OnNeedGold";
				messageData.m_RightFuncName = "OnNormal_CANCEL";
				messageData.m_MessageString = MessageStringManager.instance.FindMessageText( 117011 );
				messageData.m_DataObject = gameObject;
				NGUIMgr.OpenMessageBox( messageData );
				return false;
			}
			
		}
		else if( nPriceGem > 0 ) {
			m_ItemBuyType = ITEM_BUY_TYPE.GEM;
			if ( nPriceGem > DataMgr.instance.m_MyInfo.GetGem() ) {
				GUIMessageBoxElementAddMessageString messageData = new GUIMessageBoxElementAddMessageString();
				messageData.m_Type = GUIMessageBox.eBOXTYPE.NORMAL_TWO_BUTTON;
				messageData.m_DelayTime = 0.0f;
				messageData.m_TitleMessageID = 117008;
				messageData.m_LeftFuncName = "OnNeedGem";
				messageData.m_RightFuncName = "OnNormal_CANCEL";
				messageData.m_MessageString = MessageStringManager.instance.FindMessageText( 117012 );
				messageData.m_DataObject = gameObject;
				NGUIMgr.OpenMessageBox( messageData );
				return false;
			}
		}
		else if( friendPoint > 0 ) {
			m_ItemBuyType = ITEM_BUY_TYPE.FRIEND_POINT;
			if( friendPoint > DataMgr.instance.m_MyInfo.GetFriendPoint() )
			{
				GUIMessageBoxElementAddMessageString messageData = new GUIMessageBoxElementAddMessageString();
				messageData.m_Type = GUIMessageBox.eBOXTYPE.NORMAL_ONE_BUTTON;
				messageData.m_DelayTime = 0.0f;
				messageData.m_TitleMessageID = 129000;
				messageData.m_LeftFuncName = "OnNormal_CANCEL";
				messageData.m_MessageString = MessageStringManager.instance.FindMessageText( 129001 );
				messageData.m_DataObject = gameObject;
				NGUIMgr.OpenMessageBox( messageData );
				return false;
			}
		}
		else if( real_Money > 0 ) {
			m_ItemBuyType = ITEM_BUY_TYPE.CASH;
		}
		return true;
	}

	/// <summary>
	/// Resolves m_nBuyBaseTID, which CheckMyMoney set, to an item template through the cash or base
	/// table. It then opens a confirmation box whose title depends on the item type, and for
	/// gold-type items on the subtype; both costume types share one title. The confirm button is
	/// named OnBuyItem.
	/// </summary>
	private void BuyFunction()
	{
		int nItemTID = -1;
		
		if( m_eBuySlotType == STORE_SLOT_TYPE.GEM || m_eBuySlotType == STORE_SLOT_TYPE.GEMPRESENT )
		{
			Store_AosCashData tmpData = Store_AosCashDataManager.instance.GetTemplateData( m_nBuyBaseTID );
			if( tmpData == null ) {
				Debug.LogError( "Error!" );
				return;
			}
			nItemTID = tmpData.int_ItemTId;
		}
		else
		{
			Store_BaseData tmpData = Store_BaseDataManager.instance.GetTemplateData( m_nBuyBaseTID );
			
			if( tmpData == null ) {
				Debug.LogError( "Not Found Store Item" );
				return;
			}
			nItemTID = tmpData.int_ItemTId;

		}

		ItemTemplateData itemTemplateData = ItemTemplateManager.instance.FindItemTemplate( nItemTID );
		if( itemTemplateData == null ) {
			Debug.LogError("Not Found Item Templatae");
			return;
		}

		int titleMessageId = -1;
		
		if( itemTemplateData.int_ItemType == ITEM_TYPE.ITEM_TYPE_WEAPON ) {
			titleMessageId = 117002;
		}
		else if( itemTemplateData.int_ItemType == ITEM_TYPE.ITEM_TYPE_ARMOR ) {
			titleMessageId = 117003;
		}
		else if( itemTemplateData.int_ItemType == ITEM_TYPE.ITEM_TYPE_ACCESSORY ) {
			titleMessageId = 117004;
		}
		else if( itemTemplateData.int_ItemType == ITEM_TYPE.ITEM_TYPE_CONSUMPTION ) {
			titleMessageId = 117005;
		}
		else if( itemTemplateData.int_ItemType == ITEM_TYPE.ITEM_TYPE_COSTUME_ARMOR ) {
			titleMessageId = 117006;
		}
		else if( itemTemplateData.int_ItemType == ITEM_TYPE.ITEM_TYPE_COSTUME_WEAPON ) {
			titleMessageId = 117006;
		}
		else if( itemTemplateData.int_ItemType == ITEM_TYPE.ITEM_TYPE_BOX ) {
			titleMessageId = 117019;
		}
		else if( itemTemplateData.int_ItemType == ITEM_TYPE.ITEM_TYPE_GOLD ) {
			if( itemTemplateData.int_ItemSubType == ((int)ITEM_SUB_TYPE_GOLD.GOLD) ) {
				titleMessageId = 117009;
			}
			else if( itemTemplateData.int_ItemSubType == ((int)ITEM_SUB_TYPE_GOLD.GEM) ) {
				titleMessageId = 117008;
			}
			else if( itemTemplateData.int_ItemSubType == ((int)ITEM_SUB_TYPE_GOLD.HEART) ) {
				titleMessageId = 117010;
			}
			else {
				titleMessageId = 117005;
			}
		}
		else {
			titleMessageId = 117007;
		}
		
		GUIMessageBoxElementAddMessageString messageData = new GUIMessageBoxElementAddMessageString();
		messageData.m_Type = GUIMessageBox.eBOXTYPE.NORMAL_TWO_BUTTON;
		messageData.m_DelayTime = 0.0f;
		messageData.m_TitleMessageID = titleMessageId;
		messageData.m_LeftFuncName = "OnBuyItem";
		messageData.m_MessageString = itemTemplateData.text_ItemName + MessageStringManager.instance.FindMessageText( 117001 );
		messageData.m_DataObject = gameObject;

		if (GameTutorialManager.ActiveSingleton() &&
			GameTutorialManager.instance.GetCurrentTutorialMode() == GameTutorialManager.eGameTutorialMode.eGameTutorialMode_ReadyTutorial)
		{
			// The tutorial uses a different handler name for the right button than normal play
			// does.
			messageData.m_RightFuncName = "OnNormal_NO";
		}
		else
		{
			messageData.m_RightFuncName = "OnNormal_CANCEL";
		}
		NGUIMgr.OpenMessageBox( messageData );
	}

	/// <summary>
	/// Returns true while a sale is running, and false when all four fields are none. Days lose
	/// their dashes and times lose their colons, and the results are compared as numbers against
	/// the current local yyyyMMdd and HHmmss values. Each bound that is none is skipped.
	/// </summary>
	private bool IsCheckSale( string text_SaleStartSellingDay,
	                          string text_SaleEndSellingDay,
	                          string text_SaleStartSellingTime,
	                          string text_SaleEndSellingTime )
	{
		int todayDay = int.Parse( DateTime.Now.ToString("yyyyMMdd") );
		int todayTime = int.Parse( DateTime.Now.ToString("HHmmss") );
		
		// 세일 시간이<<<<<<<< 존재 하지 않으면 함수 종료.
		if( text_SaleStartSellingDay.Equals( "none" ) == true
		   && text_SaleEndSellingDay.Equals( "none" ) == true
		   && text_SaleStartSellingTime.Equals( "none" ) == true
		   && text_SaleEndSellingTime.Equals( "none" ) == true )
		{
			return false;
		}
		// 버그 업데이트 날짜가 세일을 한다고 할 때 현재 날짜가 세일 시작 날짜 이전이라면 원본으로 출력.
		if( text_SaleStartSellingDay.Equals( "none" ) == false )
		{
			int nSaleStartSellingDay = int.Parse( text_SaleStartSellingDay.Replace( "-", string.Empty ) );
			if( nSaleStartSellingDay > todayDay )
			{
				return false;
			}
		}
		// 버그 업데이트 날짜가 세일을 한다고 할 때 현재 날짜가 세일 종료 날짜 이후라면 원본으로 출력.
		if( text_SaleEndSellingDay.Equals( "none" ) == false )
		{
			int nSaleEndSellingDay = int.Parse( text_SaleEndSellingDay.Replace( "-", string.Empty ) );
			if( nSaleEndSellingDay < todayDay )
			{
				return false;
			}
		}


		if( text_SaleStartSellingTime.Equals( "none" ) == false )
		{
			// Time bounds are compared with the clock alone, independent of the day, so they form
			// a daily window. Start 10:00:00 and end 18:00:00 become 100000 and 180000, and a
			// current time of 09:30:00 (93000) fails the start check on any day in the range.
			int nSaleStartSellingTime = int.Parse( text_SaleStartSellingTime.Replace( ":", string.Empty ) );
			if( nSaleStartSellingTime > todayTime )
			{
				return false;
			}
		}
		// 버그 업데이트 날짜가 세일을 한다고 할 때 현재 날짜가 세일 종료 날짜 이후라면 원본으로 출력.
		if( text_SaleEndSellingTime.Equals( "none" ) == false )
		{
			int nSaleEndSellingTime = int.Parse( text_SaleEndSellingTime.Replace( ":", string.Empty ) );
			if( nSaleEndSellingTime < todayTime )
			{
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// Draws ImageName from m_pLinkedAtlas and returns at once if there is no linked atlas. The
	/// atlas is always assigned, but a sprite missing from it leaves the widget's sprite name and
	/// enabled state unchanged.
	/// </summary>
	private void CreateIconImage( UISprite TmpSprite, string ImageName )
	{
		if ( null == m_pLinkedAtlas )
			return ;
		
		UIAtlas tmpAtlas = m_pLinkedAtlas;
		TmpSprite.atlas = tmpAtlas;
		
		if( TmpSprite.atlas != null) {
			UIAtlas.Sprite spriteData = TmpSprite.atlas.GetSprite(ImageName);
			if( spriteData != null ){
				TmpSprite.enabled = true;
				TmpSprite.spriteName = ImageName;
				TmpSprite.MakePixelPerfect();
			}
		}
	}

	/// <summary>
	/// Same as the two-argument overload, except that the atlas comes from the icon prefab named
	/// AtlasName. A missing prefab is logged, and the sprite is left untouched.
	/// </summary>
	private void CreateIconImage( UISprite TmpSprite, string ImageName, string AtlasName )
	{
		GameObject tmpObj = IconPrefabManager.instance.GetIconPrefabObject( AtlasName );
		if( tmpObj == null ) {
			Debug.LogError("Not Found IconPrefab");
			return;
		}

		UIAtlas tmpAtlas = tmpObj.GetComponent<UIAtlas>();
		TmpSprite.atlas = tmpAtlas;
		
		if( TmpSprite.atlas != null) {
			UIAtlas.Sprite spriteData = TmpSprite.atlas.GetSprite(ImageName);
			if( spriteData != null ){
				TmpSprite.enabled = true;
				TmpSprite.spriteName = ImageName;
				TmpSprite.MakePixelPerfect();
			}
		}
	}

	/// <summary>
	/// Inventory capacity is fixed at 80. The fill ratio picks the colour of the count: up to 0.7
	/// white, up to 0.9 orange, above that red.
	/// </summary>
	private void UpdataInvenCount( UILabel label ) {
		// list 슬롯 최대 수.
		int maxSlot = 80;

		// 인벤토리에 있는 아이템 숫자.
		int countItem = ItemProcessManager.instance.InventoryItemContainer.Count;

		Color kColor = new Color();
		// 56 of 80 is exactly 0.7 and stays white, 57 gives 0.7125 and turns orange, and 73 gives
		// 0.9125 and turns red.
		if ( ( (float)countItem / maxSlot ) <= 0.7 ) {
			kColor = Color.white;
		}
		// 바구니의 70% 이상인 경우는 오렌지 컬러.
		else if ( ( (float)countItem / maxSlot ) <= 0.9 ) {
			kColor = new Color( 1.0f, 0.5f, 0.0f );
		}
		// 다 찼을 경우 빨간색.
		else {
			kColor = Color.red;
		}
		
		// Produces NGUI colour markup of the form [colour]57[-]/80, so only the item count is
		// tinted.
		label.text = "[" + NGUITools.EncodeColor( kColor ) + "]" + countItem + "[-]/" + maxSlot;
	}

	/// <summary>
	/// Looks up the bought item's template and starts its effect. An unknown template is logged and
	/// nothing plays.
	/// </summary>
	public void PlayPurchaseEffect( TItem pTitem )
	{
		ItemTemplateData pItem = ItemTemplateManager.instance.FindItemTemplate( pTitem.m_nItemTemplateID );
		if( pItem == null ) {
			Debug.LogError("ItemTemplateData == null, nTID: " + pTitem.m_nItemTemplateID);
			return;
		}
		PlayNoGachaItemEffect( pItem );
	}
	/// <summary>
	/// Picks where the effect flies: the gold, gem or heart sprite for those gold-type subtypes,
	/// and the bag for friend points and every non-gold-type item. A gold-type item with another
	/// subtype keeps the previous target. Nothing plays in reward mode. The effect is spawned under
	/// m_EffectParent and given this component and the item.
	/// </summary>
	private void PlayNoGachaItemEffect( ItemTemplateData data )
	{
		if ( GUIStore.OPENTYPE.OPENREARD == m_eOpenType )
			return ;
		
		if( data.int_ItemType == ITEM_TYPE.ITEM_TYPE_GOLD ) {
			if( data.int_ItemSubType == ((int)ITEM_SUB_TYPE_GOLD.GOLD) ) {
				m_TargetTrans = m_PopupGoldSprite.transform;
			}
			else if( data.int_ItemSubType == ((int)ITEM_SUB_TYPE_GOLD.GEM) ) {
				m_TargetTrans = m_PopupGemSprite.transform;
			}
			else if( data.int_ItemSubType == ((int)ITEM_SUB_TYPE_GOLD.HEART) ){
				m_TargetTrans = m_PopupHeartSprite.transform;
			}
			else if( data.int_ItemSubType == ((int)ITEM_SUB_TYPE_GOLD.FRIEND_POINT) ){
				m_TargetTrans = m_PopupBagSprite.transform;
			}
		}
		else {
			m_TargetTrans = m_PopupBagSprite.transform;
		}
		
		GameObject tmpObj = NGUITools.AddChild(m_EffectParent.gameObject, m_PurchaseEffect);
		PurchaseEffect tmpComp = tmpObj.GetComponentInChildren<PurchaseEffect>();
		if( tmpComp == null ) {
			Debug.LogError("PurchaseEffect == null");
			return;
		}
		tmpComp.Create( this, data );
	}
	
	private void PlayGachaItemEffect( ItemTemplateData data )
	{
		
	}
	
	/// <summary>
	/// Shakes the parent of the target sprite by (0.1, 0.3, 1) over 0.3 s. PlayNoGachaItemEffect
	/// must have set the target first, otherwise the call is logged and ignored.
	/// </summary>
	public void EndPlayPurchaseEffect( ItemTemplateData pItem )
	{
		if ( pItem == null ) {
			Debug.LogError("ItemTemplateData == null");
			return;
		}
		
		if( m_TargetTrans == null ) {
			Debug.LogError( "Not Found TargetTransform" );
			return;
		}
		
		iTween.ShakeScale( m_TargetTrans.transform.parent.gameObject,
		                   iTween.Hash( "amount", new Vector3( 0.1f, 0.3f, 1.0f ), "time", 0.3f ) );
	}
	
	private void ClearPurchaseEffect()
	{
		// Indexing forward while destroying works because Unity's Object.Destroy takes effect only
		// after the current update, so childCount and the child indices stay fixed during the
		// loop.
		for( int i = 0; i < m_EffectParent.childCount; ++i ) {
			Transform effect = m_EffectParent.GetChild( i );
			UnityEngine.Object.Destroy(effect.gameObject);
		}
	}

	/// <summary>
	/// In a town zone, closing goes through the bottom menu bar's request for the SHOP dialog;
	/// elsewhere the shop hides itself with Open(false).
	/// </summary>
	private void CloseWindow()
	{
		// 현재 존(현재 내가 있는 곳) 체크.
		if( MapManager.instance.m_CurrentZoneData.m_TemplateData.int_ZoneType == Zone_BaseData.ZoneType.Town )
		{
			GUIBottomMenuBar tmpMenuBar = NGUIMgr.instance.FindUIComponent( "GUIBottomMenuBar" ) as GUIBottomMenuBar;
			tmpMenuBar.OpenDialog( OPEN_DIALOG_TYPE.SHOP );
		}
		else
		{
			Open( false );
		}
	}

	/// <summary>
	/// Ignored entirely during the ready tutorial. In a town zone it asks the bottom menu bar for
	/// the rank dialog, and it shows the chat view whenever the chat window exists.
	/// </summary>
	public void ClickGotoHome( GameObject kGameObj )
	{
		SoundMgr.instance.UISoundPlay( 	2001 );
		if( GameTutorialManager.ActiveSingleton() &&
			GameTutorialManager.instance.GetCurrentTutorialMode() == GameTutorialManager.eGameTutorialMode.eGameTutorialMode_ReadyTutorial)
		{
			return;
		}

		if( MapManager.instance.m_CurrentZoneData.m_TemplateData.int_ZoneType == Zone_BaseData.ZoneType.Town ) {
			GUIBottomMenuBar tmpMenuBar = NGUIMgr.instance.FindUIComponent( "GUIBottomMenuBar" ) as GUIBottomMenuBar;
			tmpMenuBar.OpenDialog( OPEN_DIALOG_TYPE.RANK );
		}
		if( GUIMgr.instance.pNewHUDChatWindow != null ) {
			GUIMgr.instance.pNewHUDChatWindow.SetActiveChattingView( true );
			GUIMgr.instance.pNewHUDChatWindow.ToggleChatViewMessage( false );
		}
	}

	/// <summary>
	/// In the tutorial this marks the back button step. The character info dialog opens only in a
	/// town zone; elsewhere the click has no further effect.
	/// </summary>
	public void ClickCharInfo( GameObject go )
	{
		SoundMgr.instance.UISoundPlay( 2001 );

		if (GameTutorialManager.ActiveSingleton() &&
			GameTutorialManager.instance.GetCurrentTutorialMode() == GameTutorialManager.eGameTutorialMode.eGameTutorialMode_ReadyTutorial)
		{
			GameObject checkObj = Util.FindChildObjectFromParent(go /*parent*/, "CheckTouchButton" /*name*/);
			if (checkObj == null)
				return ;
			GameTutorialManager.instance.SetReadyIndicateButtonCheck(GameTutorialManager.eReadyTutorialBtn.eReadyTutorialBtn_BackReadyButton);
		}

		if( MapManager.instance.m_CurrentZoneData.m_TemplateData.int_ZoneType == Zone_BaseData.ZoneType.Town ) {
			GUIBottomMenuBar tmpMenuBar = NGUIMgr.instance.FindUIComponent( "GUIBottomMenuBar" ) as GUIBottomMenuBar;
			tmpMenuBar.OpenDialog( OPEN_DIALOG_TYPE.CHARINFO );
		}
	}
}
