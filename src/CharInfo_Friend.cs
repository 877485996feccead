/*
 * Shows another player's profile window: level and name, friend count, equipped items in slots, a
 * 3D avatar clone and buttons for friend, note and present actions. Open shows the window, spins a
 * waiting image and sends a detail request. Meanwhile ButtonBlockFlag makes further Open calls
 * return early. init_DetailInfo handles the reply: it rebuilds m_EquipItemList, fills the slots
 * and the item card, and sets the present buttons before clearing the block. SetActiveState
 * switches between the panels and rebuilds the avatar from m_EquipItemList. GetOpenType checks
 * which other window is active, and the buttons shown depend on that result.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class CharInfo_Friend : MonoBehaviour
{
	/// <summary>
	/// Player being viewed. Open replaces it, and its nickname is compared with the local user's
	/// name to tell a self-view from a friend view.
	/// </summary>
	public TBuddy m_BuddyData = new TBuddy();
	/// <summary>
	/// True while the accessory slot panel is shown instead of the equipment panel. Open resets it
	/// to false, so the first accessory click switches to the accessory panel.
	/// </summary>
	private bool m_AccessoryFlag;
	/// <summary>
	/// Equipped items from the latest detail reply. Both the slot filling and the avatar's
	/// appearance list are built from it.
	/// </summary>
	private List<CItem> m_EquipItemList = new List<CItem>();
	
	public ItemCard m_ItemCard;
	public GameObject m_Character_Info;
	public GameObject m_Equip_Accessory_Slot;
	public GameObject m_Equip_Item_Slot;
	public GameObject m_SelectItem_Card;
	public GameObject m_BackBtn;
	public GameObject m_NoteBtn;
	public GameObject m_PresentBtn_On;
	public GameObject m_PresentBtn_Off;
	public TweenPosition m_TweenPosition;
	
	public EquipItem	m_WeaponSlot;		//무기
	public EquipItem	m_HelmeSlot;		//투구
	public EquipItem	m_ArmorSlot;		//갑옷
	public EquipItem	m_PantsSlot;		//바지
	public EquipItem	m_ShoesSlot;		//신발
	public EquipItem	m_CostumeSlot;		//코스튬
	public EquipItem	m_NecklaceSlot;		//목걸이
	public EquipItem	m_RingSlot;			//반지
	public EquipItem	m_EarringSlot;		//귀걸이
	public EquipItem	m_InsigniaSlot;		//엠블렘
	public EquipItem	m_JewelSlot;		//보석
	public EquipItem	m_ScrollSlot;		//스크롤
	
	public UILabel m_Lv_Name_Label;
	public UILabel m_FriendNum_Label;
	public GameObject m_Friend_Btn;
	public UISprite m_Friend_ICon;
	public UISprite m_FindingImg;

	private float m_CurProgressDeltaTime;
	private bool FindingFlag;
	/// <summary>
	/// While true, Open returns without doing anything. It is set when a detail request goes out
	/// and cleared when the reply arrives or the window is closed with the back button.
	/// </summary>
	private bool m_ButtonBlockFlag;
	
	//-----------------------------------------------------------------------------
	void Start()
	{
		// The window starts hidden, and only Open makes it visible.
		gameObject.SetActiveRecursively(false);
		ButtonBlockFlag = false;
	}
	
	void OnDestroy()
	{
		m_EquipItemList.Clear();
		m_EquipItemList = null;
		m_BuddyData = null;
		m_AccessoryFlag = false;
		
		m_ItemCard = null;
		m_Character_Info = null;
		m_Equip_Accessory_Slot = null;
		m_Equip_Item_Slot = null;
		m_SelectItem_Card = null;
		m_TweenPosition = null;
		
		m_WeaponSlot = null;
		m_HelmeSlot = null;
		m_ArmorSlot = null;
		m_PantsSlot = null;
		m_ShoesSlot = null;
		m_CostumeSlot = null;
		m_NecklaceSlot = null;
		m_RingSlot = null;
		m_EarringSlot = null;
		m_InsigniaSlot = null;
		m_JewelSlot = null;
		m_ScrollSlot = null;
		
		m_Lv_Name_Label = null;
		m_FriendNum_Label = null;
		m_Friend_Btn = null;
		m_Friend_ICon = null;
		m_FindingImg = null;
		
		m_BackBtn = null;
	}
	
	public void Open(bool flg, TBuddy buddyData)
	{
		// A request is still pending, so a second Open (including a close through Open(false,
		// ...)) is ignored.
		if (ButtonBlockFlag) return;
		
		gameObject.SetActiveRecursively(flg);
		
		if(flg) {
			// Set before the request is sent and released in init_DetailInfo, so only one detail
			// request is pending at a time.
			ButtonBlockFlag = true;
			
			m_BuddyData = buddyData;
			
			// The spinner turns in Update until init_DetailInfo stops it when the reply arrives.
			FindingProgressRun(true);
			m_TweenPosition.Reset();
			m_TweenPosition.Play(true);
			m_AccessoryFlag = false;

			// Shows the character and equipment panels right away and builds an avatar from
			// whatever m_EquipItemList holds at this moment. The reply later rebuilds the list and
			// the avatar.
			SetActiveState(CHARINFO_FRIEND_STATE.DEFAULT_VIEW);
			// SetBaseImg runs before init, so init's hiding of the note button for the local user
			// overrides SetBaseImg's choice.
			SetBaseImg();
			init();
			
			// For the local user, the request is sent with the top-level job ID from
			// RegistrationCharacterManager instead of the job ID stored in buddyData.
			if(buddyData.m_strNickname.Equals(DataMgr.instance.m_MyInfo.GetUserName()))
			{
				MessageGenerator.instance.ReqDetailBuddy(
					buddyData.m_strNickname,
					RegistrationCharacterManager.instance.GetTopLevelJobID()
				);
			}
			else
			{
				MessageGenerator.instance.ReqDetailBuddy(
					buddyData.m_strNickname,
					buddyData.m_cJobID
				);
			}
		} else { 
			DeleteAvatar();		
		}
	}
	
	void SetBaseImg() 
	{
		// Party invite, rank list and friend alarm each show a different set of note and present
		// buttons. The present buttons stay hidden here and are set again once the reply arrives.
		CHARINFO_OPENTYPE m_OpenType = GetOpenType();
		
		switch(m_OpenType) 
		{
		case CHARINFO_OPENTYPE.OPEN_NONE:
		case CHARINFO_OPENTYPE.OPEN_FRIENDALARM:
			m_NoteBtn.SetActiveRecursively(false);
			m_PresentBtn_On.SetActiveRecursively(false);
			m_PresentBtn_Off.SetActiveRecursively(false);
			break;
		case CHARINFO_OPENTYPE.OPEN_RANKLIST:
			m_NoteBtn.SetActiveRecursively(true);
			m_PresentBtn_On.SetActiveRecursively(false);
			m_PresentBtn_Off.SetActiveRecursively(false);
			break;
		case CHARINFO_OPENTYPE.OPEN_PARTYINVITE:
			m_NoteBtn.SetActiveRecursively(true);
			m_PresentBtn_On.SetActiveRecursively(false);
			m_PresentBtn_Off.SetActiveRecursively(false);
			break;
		}
	}
	
	public void init()
	{
		// The local user has no friend or note button on their own profile.
		if(DataMgr.instance.m_MyInfo.GetUserName().Equals(m_BuddyData.m_strNickname)) 
		{
			m_Friend_Btn.SetActiveRecursively(false);
			m_NoteBtn.SetActiveRecursively(false);
		} 
		else
		{
			// Shows the friend button with a plus icon when a request can be sent and with an end
			// icon for a confirmed friend. It is hidden while a request is pending either way. Any
			// other status leaves the button as it was.
			switch(m_BuddyData.m_cStatus) 
			{
			case (int)SOCIAL_TYPE.SOCIAL_TYPE_AVAILABLE:
				m_Friend_Btn.SetActiveRecursively(true);
				m_Friend_ICon.spriteName = "FriendInfo_Plus";
				break;
			case (int)SOCIAL_TYPE.SOCIAL_TYPE_REQUESTED:
			case (int)SOCIAL_TYPE.SOCIAL_TYPE_ACCEPTED:
				m_Friend_Btn.SetActiveRecursively(false);
				break;
			case (int)SOCIAL_TYPE.SOCIAL_TYPE_CONFIRMED:
				m_Friend_Btn.SetActiveRecursively(true);
				m_Friend_ICon.spriteName = "Friend_End";
				break;
			}
		}
		
		// Clears every slot before the reply fills them.
		setDefultState();
	}

	private void CreateAvatar()
	{
		// The appearance list holds only the template ID of each equipped item, in list order.
		List<TAppearenceData> vecAppearenceData = new List<TAppearenceData>();
		
		if(m_CostumeSlot != null && m_CostumeSlot.m_CheckBox != null) 
		{
			// The costume checkbox is passed to ObjectMgr before the clone is made.
			ObjectMgr.instance.CheckCostum(m_CostumeSlot.m_CheckBox);
		}
		
		foreach(CItem itemData in m_EquipItemList) 
		{
			TAppearenceData tempData = new TAppearenceData();
			tempData.m_nTemplateID = itemData.m_nItemTemplateID;
			vecAppearenceData.Add(tempData);
		}
		
		CAvatar tempAvatar = null;
		
		if(m_BuddyData.m_strNickname.Equals(DataMgr.instance.m_MyInfo.GetUserName())) 
		{
			//현제 내 캐릭이기 때문에 Description 에 리플레시가 바로 되어 있을 거임. 그것을 사용할것.
			tempAvatar = ObjectMgr.instance.CreateCloneAvatar((int)RegistrationCharacterManager.instance.GetTopLevelJobID(), vecAppearenceData);
		} 
		else 
		{
			tempAvatar = ObjectMgr.instance.CreateCloneAvatar((int)m_BuddyData.m_cJobID, vecAppearenceData);
		}
		
		Transform m_Target = GUIMgr.instance.m_LinkObject.transform;
		
		// Without the link object, the clone is made but left unparented and unpositioned.
		if(m_Target != null) 
		{
			tempAvatar.GetOwnerRuntimeObjectData().transform.parent = m_Target;
			// Places the clone in front of the UI at a fixed offset and scale. The 180-degree turn
			// is about the Y axis, and gravity is disabled so the clone keeps its place.
			tempAvatar.GetOwnerRuntimeObjectData().transform.localPosition = new Vector3(20f, 0f, -930);
			tempAvatar.GetOwnerRuntimeObjectData().transform.localScale = new Vector3(190f,190f, 190f);
			tempAvatar.GetOwnerRuntimeObjectData().transform.localRotation = Quaternion.AngleAxis(180, new Vector3(0, 1, 0));
			tempAvatar.GetOwnerRuntimeObjectData().IsUseGravity = USE_GRAVITY.NOT_USE;
			// Every child gets the link object's layer, so the whole model renders on the same
			// layer as the UI it is attached to.
			SetLayerRecursively(tempAvatar.GetOwnerRuntimeObjectData().gameObject, (int)m_Target.gameObject.layer);
		}
	}
	
	/// <summary>
	/// Depth-first over the transform hierarchy. A null object ends the walk, and a null child is
	/// skipped.
	/// </summary>
	void SetLayerRecursively(GameObject obj, int newLayer)
	{
		if (null == obj)
		{
			return;
		}
		
		obj.layer = newLayer;
		
		foreach(Transform child in obj.transform) 
		{
			if (null == child)
			{
				continue;
			}
			SetLayerRecursively(child.gameObject, newLayer);
		}
	}
	
	private void DeleteAvatar()
	{
		ObjectMgr.instance.DeleteCloneAvater();
	}
	
	public void init_DetailInfo(List<TItem> vecEquipItem, int nFriendNum, bool bPresentBlock)
	{
		// A reply that arrives after the window was closed builds nothing; it only ends the wait.
		if (!gameObject.active)
		{
			ButtonBlockFlag = false;
			return;
		}
		
		FindingProgressRun(false);
		
		// Cleared first so the previous player's items don't mix with this reply.
		m_EquipItemList.Clear();
		foreach(TItem itemData in vecEquipItem) 
		{
			CItem tempItem = new CItem(itemData);
			// Each item gets its template looked up by template ID. Slot routing and the weapon
			// check below read type and subtype from that template.
			tempItem.pItemTemplateData = ItemTemplateManager.instance.FindItemTemplate(itemData.m_nItemTemplateID);
			m_EquipItemList.Add(tempItem);
		}
		
		UserBase_Info_Setting(nFriendNum);
		
		//무기 아이템 슬롯 디폴트 선택
		for(int indexi = 0; indexi < m_EquipItemList.Count; indexi++) 
		{
			if(m_EquipItemList[indexi].pItemTemplateData.int_ItemType == ITEM_TYPE.ITEM_TYPE_WEAPON) 
			{
				SelectItemSlot(m_EquipItemList[indexi]);
				break;
			}
		}
		
		SetActiveState(CHARINFO_FRIEND_STATE.FRIEND_INFO_VIEW);
		SetData();
		CHARINFO_OPENTYPE m_OpenType = GetOpenType();
		
		// Only a window opened from the rank list shows a present button. bPresentBlock picks the
		// Off variant over the On variant. Every other open type hides both.
		switch(m_OpenType) {
		case CHARINFO_OPENTYPE.OPEN_RANKLIST:
			if(bPresentBlock) 
			{
				m_PresentBtn_On.SetActiveRecursively(false);
				m_PresentBtn_Off.SetActiveRecursively(true);
			} 
			else 
			{
				m_PresentBtn_On.SetActiveRecursively(true);
				m_PresentBtn_Off.SetActiveRecursively(false);
			}
			break;
		default:
			m_PresentBtn_On.SetActiveRecursively(false);
			m_PresentBtn_Off.SetActiveRecursively(false);
			break;
		}
		
		// Released last, after all UI is built, so Open can't run halfway through setup.
		ButtonBlockFlag = false;
	}
	
	//Top UI 정보 세팅
	private void UserBase_Info_Setting(int FriendNum)
	{
		// The template is keyed by the viewed player's level. Without a template the maximum is 0,
		// so 5 friends reads "5 / 0". With a maximum of 30 it reads "5 / 30".
		CharacterBuddyEffectData tempData = CharacterBuddyEffect_DataMgr.instance.GetTemplateData(m_BuddyData.m_cLevel);
		int MaxBuddyCount = 0;
		
		if (tempData != null)
		{
			MaxBuddyCount = tempData.int_MaxBuddyCount;
		}
		
		// For level 12, the label becomes "Lv. 12 [FFFFFF]Name[-]". The NGUI color tags draw the
		// name in white and restore the previous color after it.
		Set_FriendLvName(
			"Lv. "+ 
			m_BuddyData.m_cLevel+" [FFFFFF]"+ 
			m_BuddyData.m_strNickname+"[-]"
		);
		
		m_FriendNum_Label.text = FriendNum.ToString()+" / "+MaxBuddyCount;
	}
	
	public void init_FriendButton()
	{
		m_Friend_ICon.spriteName = "FriendInfo_Plus";
		// Resets the icon and the status to "available", so the next click on the friend button
		// sends a new request. It does not show the button again.
		m_BuddyData.m_cStatus = (int)SOCIAL_TYPE.SOCIAL_TYPE_AVAILABLE;
	}
	
	//상태에 대한 정보 출력
	public void Set_FriendLvName(string friendLvName)
	{
		m_Lv_Name_Label.text = friendLvName;
	}

	private void setDefultState() 
	{
		m_WeaponSlot.SlotDefultState();		//무기
		m_HelmeSlot.SlotDefultState();		//투구
		m_ArmorSlot.SlotDefultState();		//갑옷
		m_PantsSlot.SlotDefultState();		//바지
		m_ShoesSlot.SlotDefultState();		//신발
		m_CostumeSlot.SlotDefultState();	//코스튬
		m_NecklaceSlot.SlotDefultState();	//목걸이
		m_RingSlot.SlotDefultState();		//반지
		m_EarringSlot.SlotDefultState();	//귀걸이
		m_InsigniaSlot.SlotDefultState();	//엠블렘
		m_JewelSlot.SlotDefultState();		//보석
		m_ScrollSlot.SlotDefultState();		//스크롤
	}
	
	//마이 아이템 리스트 데이타를 가지고 카드 정보를 세팅함.
	private void SetData() 
	{
		foreach(CItem itemData in m_EquipItemList) 
		{
			// Weapons and both kinds of costume go straight to their slots, while armor and
			// accessories are sorted by subtype. Other item types get no slot. Two items that map
			// to one slot are both passed to it, in list order.
			switch(itemData.pItemTemplateData.int_ItemType)
			{
			case ITEM_TYPE.ITEM_TYPE_WEAPON: 	//무기
				m_WeaponSlot.SetItemData(itemData);
				break;
			case ITEM_TYPE.ITEM_TYPE_ARMOR: 	//방어구
				SetArmorData(itemData);
				break;
			case ITEM_TYPE.ITEM_TYPE_ACCESSORY: //액세사리
				SetAccessoryData(itemData);
				break;
			case ITEM_TYPE.ITEM_TYPE_COSTUME_WEAPON: //코스튬(무기)
			case ITEM_TYPE.ITEM_TYPE_COSTUME_ARMOR:  //코스튬(방어구)
				m_CostumeSlot.SetItemData(itemData);
				break;
			}
		}
	}
	
	//갑옷 서브타입 세팅
	private void SetArmorData(CItem tempItem)
	{
		// The integer subtype is cast to the armor subtype enum. Subtypes without a case here are
		// not shown.
		switch((ITEM_SUB_TYPE_ARMOR)tempItem.pItemTemplateData.int_ItemSubType)
		{
		case ITEM_SUB_TYPE_ARMOR.CHEST: //옷
			m_ArmorSlot.SetItemData(tempItem);
			break;
		case ITEM_SUB_TYPE_ARMOR.HAIR:  //모자
			m_HelmeSlot.SetItemData(tempItem);
			break;
		case ITEM_SUB_TYPE_ARMOR.REGS:  //바지
			m_PantsSlot.SetItemData(tempItem);
			break;
		case ITEM_SUB_TYPE_ARMOR.FOOT:  //신발
			m_ShoesSlot.SetItemData(tempItem);
			break;
		}
	}
	
	//악세사리 서브타입 세팅
	private void SetAccessoryData(CItem tempItem)
	{
		// Same as SetArmorData, for the six accessory slots. Unmatched subtypes are dropped.
		switch((ITEM_SUB_TYPE_ACCESSORY)tempItem.pItemTemplateData.int_ItemSubType)
		{
		case ITEM_SUB_TYPE_ACCESSORY.NECKLACE: //목걸이
			m_NecklaceSlot.SetItemData(tempItem);
			break;
		case ITEM_SUB_TYPE_ACCESSORY.RING: //반지
			m_RingSlot.SetItemData(tempItem);
			break;
		case ITEM_SUB_TYPE_ACCESSORY.EARRING:  //귀걸이
			m_EarringSlot.SetItemData(tempItem);
			break;
		case ITEM_SUB_TYPE_ACCESSORY.BADGE:  //엠블렘
			m_InsigniaSlot.SetItemData(tempItem);
			break;
		case ITEM_SUB_TYPE_ACCESSORY.JEWEL:  //보석
			m_JewelSlot.SetItemData(tempItem);
			break;
		case ITEM_SUB_TYPE_ACCESSORY.SCROLL:  //스크롤
			m_ScrollSlot.SetItemData(tempItem);
			break;
		}
	}
	
	
	
	//-----------------------------------------------------------------------------------
	//Item UI									[7] Event Part
	//-----------------------------------------------------------------------------------
	//선택된 아이템 슬롯 정보
	private void SelectItemSlot(CItem tempItem)
	{
		// A null item resets the card to its default, non-clickable image.
		if(tempItem != null) {
			m_ItemCard.SetItemData(tempItem);
		} else {
			//대체 이미지가 뜨고, 클릭이 안되게.
			m_ItemCard.SetResetData();
			m_ItemCard.DefultSelectItem();
		}
	}
	
	//아이템 슬롯 클릭 했을 때
	private void ClickSlot(GameObject go)
	{
		//사운드( 슬롯 선택 ) 출력-------------------------------------
		SoundMgr.instance.UISoundPlay(2010);
		//-----------------------------------------------------------
		
		EquipItem m_Go = go.GetComponent<EquipItem>();
		
		// Clicking the selected slot again deselects it and returns to the profile view. Clicking
		// another slot that holds an item moves the selection there and opens the item card. Empty
		// slots do nothing.
		if(m_Go.SelectBox_State()) 
		{
			m_Go.SlectBox_None();
			SetActiveState(CHARINFO_FRIEND_STATE.FRIEND_INFO_VIEW);
		} 
		else 
		{
			if(m_Go != null && m_Go.GetItemData() != null) 
			{
				// Only one slot may show its selection box, so all are cleared before the new one
				// is marked.
				HideSelectBox();
				SelectItemSlot(m_Go.GetItemData());
				m_Go.SelectBox(true);
				SetActiveState(CHARINFO_FRIEND_STATE.CARD_INFO_VIEW);
			}
		}
	}
	
	//모든 슬롯 셀렉트 박스 제어
	private void HideSelectBox()
	{
		m_WeaponSlot.SelectBox(false);		//무기
		m_HelmeSlot.SelectBox(false);		//투구
		m_ArmorSlot.SelectBox(false);		//갑옷
		m_PantsSlot.SelectBox(false);		//바지
		m_ShoesSlot.SelectBox(false);		//신발
		m_CostumeSlot.SelectBox(false);		//코스튬
		m_NecklaceSlot.SelectBox(false);	//목걸이
		m_RingSlot.SelectBox(false);		//반지
		m_EarringSlot.SelectBox(false);		//귀걸이
		m_InsigniaSlot.SelectBox(false);	//엠블렘
		m_JewelSlot.SelectBox(false);		//보석
		m_ScrollSlot.SelectBox(false);		//스크롤
	}
	
	
	//-----------------------------------------------------------------------------------
	//Item UI									[9] Button Event Part
	//-----------------------------------------------------------------------------------
	//상세 닫기 버튼
	public void Click_Close_Btn()
	{
		//사운드  카드 상세에서 -------------------------------------
		SoundMgr.instance.UISoundPlay(2003);
		//-----------------------------------------------------------
		m_WeaponSlot.SlectBox_None();		//무기
		m_HelmeSlot.SlectBox_None();		//투구
		m_ArmorSlot.SlectBox_None();		//갑옷
		m_PantsSlot.SlectBox_None();		//바지
		m_ShoesSlot.SlectBox_None();		//신발
		m_CostumeSlot.SlectBox_None();		//코스튬
		m_NecklaceSlot.SlectBox_None();		//목걸이
		m_RingSlot.SlectBox_None();			//반지
		m_EarringSlot.SlectBox_None();		//귀걸이
		m_InsigniaSlot.SlectBox_None();		//엠블렘
		m_JewelSlot.SlectBox_None();		//보석
		m_ScrollSlot.SlectBox_None();		//스크롤
		// Returning to the profile view also rebuilds the avatar, which card view had removed.
		SetActiveState(CHARINFO_FRIEND_STATE.FRIEND_INFO_VIEW);
	}
	
	//악세사리 이펙트, footring 버튼
	public void Click_Accessory_Btn()
	{
		//사운드(TAB 변경)----------------------------------------------
		SoundMgr.instance.UISoundPlay(2000);
		//-----------------------------------------------------------
		
		m_AccessoryFlag = !m_AccessoryFlag;
		
		// Both views rebuild the avatar, and only the slot panel shown changes.
		if(m_AccessoryFlag) {
			SetActiveState(CHARINFO_FRIEND_STATE.ACCESSORY_INFO_VIEW);
		} else {
			SetActiveState(CHARINFO_FRIEND_STATE.EQUIP_INFO_VIEW);
		}
	}
	//인벤토리 UI 닫기 버튼
	public void Click_Back_Btn(GameObject obj)
	{
		//사운드(창 닫기)-----------------------------------------------
		SoundMgr.instance.UISoundPlay(2003);
		//-----------------------------------------------------------
		ButtonBlockFlag = false;
		gameObject.SetActiveRecursively(false);
		// The clone avatar lives under GUIMgr's link object, not under this window, so hiding the
		// window does not remove it.
		DeleteAvatar();		//초상화를 없앤다.
	}
	
	//인벤토리 UI 닫기 버튼
	public void Click_Back_Btn()
	{
		//사운드(창 닫기)-----------------------------------------------
		SoundMgr.instance.UISoundPlay(2003);
		//-----------------------------------------------------------
		GUIBottomMenuBar GUIreg = NGUIMgr.instance.FindUIComponent("GUIBottomMenuBar") as GUIBottomMenuBar;
		if(GUIreg == null)
		{
			Debug.LogError("GUIBottomMenuBar == null");
			return;
		}
		//하단 메뉴바에 캐릭터 하단 메뉴바에 액션을 줄수 있도록 플래그를 날림
		GUIreg.OpenDialog(OPEN_DIALOG_TYPE.CHARINFOFRIEND);

		//채팅창을 올린다.
		if (GUIMgr.instance.pNewHUDChatWindow != null)
		{
			//채팅 인풋창 활성화
			GUIMgr.instance.pNewHUDChatWindow.SetActiveChattingView(true);
			// After the window closes, the chat input is turned back on and the message view
			// toggled off.
			GUIMgr.instance.pNewHUDChatWindow.ToggleChatViewMessage(false);
		}
	}
	
	private CHARINFO_OPENTYPE GetOpenType()
	{
		// Checked in order: party invite, then rank list, then friend alarm, and the first match
		// wins. If none matches, the result is OPEN_NONE. If any of the three components can't be
		// found, an error is logged and OPEN_NONE is returned.
		CHARINFO_OPENTYPE m_OpenType = CHARINFO_OPENTYPE.OPEN_NONE;
		
		RankList RankListReg = NGUIMgr.instance.FindUIComponent("RankList") as RankList;
		if(RankListReg == null)
		{
			Debug.LogError("RankList == null");
			return CHARINFO_OPENTYPE.OPEN_NONE;
		}
		
		PartyInvite PartyInviteReg = NGUIMgr.instance.FindUIComponent("PartyInvite") as PartyInvite;
		if(PartyInviteReg == null)
		{
			Debug.LogError("PartyInvite == null");
			return CHARINFO_OPENTYPE.OPEN_NONE;
		}
		
		FriendAlarm FriendAlarmReg = NGUIMgr.instance.FindUIComponent("FriendAlarm") as FriendAlarm;
		if(FriendAlarmReg == null)
		{
			Debug.LogError("FriendAlarm == null");
			return CHARINFO_OPENTYPE.OPEN_NONE;
		}
		
		if(PartyInviteReg.gameObject.active) 
		{
			m_OpenType = CHARINFO_OPENTYPE.OPEN_PARTYINVITE;
		} 
		else if(RankListReg.gameObject.active) 
		{
			m_OpenType = CHARINFO_OPENTYPE.OPEN_RANKLIST;
		} 
		else if(FriendAlarmReg.m_OnOffState) 
		{
			m_OpenType = CHARINFO_OPENTYPE.OPEN_FRIENDALARM;
		}


		return m_OpenType;
	}
	
	//친구 Add/Remove 버튼
	public void Click_Friend_Btn()
	{
		//사운드(버튼클릭)----------------------------------------------
		SoundMgr.instance.UISoundPlay(2000);
		//-----------------------------------------------------------
		switch(m_BuddyData.m_cStatus) 
		{
		// "Available" shows a notice, sends the friend request and hides the button right away.
		// "Confirmed" only asks for confirmation. The removal runs through the message box
		// callback named in MessageBox_FriendRemove.
		case (int)SOCIAL_TYPE.SOCIAL_TYPE_AVAILABLE:
			MessageBox_Invalid();
			MessageGenerator.instance.ReqRequestBuddy(m_BuddyData.m_strNickname);
			m_Friend_Btn.SetActiveRecursively(false);
			break;
		case (int)SOCIAL_TYPE.SOCIAL_TYPE_CONFIRMED:
			MessageBox_FriendRemove();
			break;
		default:
			m_Friend_Btn.SetActiveRecursively(false);
			break;
		}		
	}
	
	private void MessageBox_Invalid()
	{
		GUIMessageBoxElementAddMessageString UIReg =  new GUIMessageBoxElementAddMessageString();
		UIReg.m_Type = GUIMessageBox.eBOXTYPE.NORMAL_ONE_BUTTON;
		UIReg.m_DelayTime = 0;
		UIReg.m_TitleMessageID = 127005;
		// The message box gets this gameObject as its data object, and the button handlers are
		// given by method name.
		UIReg.m_LeftFuncName = "OnNormal_CANCEL";
		// The player's nickname comes before a text looked up by message ID.
		UIReg.m_MessageString = m_BuddyData.m_strNickname + MessageStringManager.instance.FindMessageText(127006);
		UIReg.m_DataObject = this.gameObject;
		NGUIMgr.OpenMessageBox(UIReg);
	}
	
	private void MessageBox_FriendRemove()
	{
		GUIMessageBoxElementAddMessageString UIReg =  new GUIMessageBoxElementAddMessageString();
		UIReg.m_Type = GUIMessageBox.eBOXTYPE.NORMAL_TWO_BUTTON;
		UIReg.m_DelayTime = 0;
		UIReg.m_TitleMessageID = 127001;
		// The left button runs the method named "DisConnectFriend", and the right button cancels.
		UIReg.m_LeftFuncName = "DisConnectFriend";
		UIReg.m_RightFuncName = "OnNormal_CANCEL";
		UIReg.m_MessageString = m_BuddyData.m_strNickname + MessageStringManager.instance.FindMessageText(127002);
		UIReg.m_DataObject = this.gameObject;
		NGUIMgr.OpenMessageBox(UIReg);
	}
	
	//쪽지 보내기 버튼
	public void Click_Note_Btn()
	{
		//사운드(버튼클릭)----------------------------------------------
		SoundMgr.instance.UISoundPlay(2000);
		//-----------------------------------------------------------
		Note tempNoteComponent = NGUIMgr.instance.FindUIComponent("Note") as Note;
		
		if(tempNoteComponent == null)
		{
			Debug.LogError("Note == null");
			return;
		}
		//정보창은 닫아준다.
		tempNoteComponent.Set_UserInfoLookAndSend(m_BuddyData.m_strNickname);
		Open(false, null);
	}

	public void Click_Present_OnBtn()	
	{
		//사운드(버튼클릭)----------------------------------------------
		SoundMgr.instance.UISoundPlay(2000);
		//-----------------------------------------------------------
		if(DataMgr.instance.m_MyInfo.GetUserName().Equals(m_BuddyData.m_strNickname))
		{
			GUIMessageBoxElementAddMessageString messageInfo = new GUIMessageBoxElementAddMessageString();
			messageInfo.m_Type = GUIMessageBox.eBOXTYPE.NORMAL_TWO_BUTTON;
			messageInfo.m_DelayTime = 0;
			messageInfo.m_TitleMessageID = 128021;
			messageInfo.m_LeftFuncName = "OnAquirePresent";
			messageInfo.m_RightFuncName = "OnNormal_CANCEL";
			messageInfo.m_MessageString = MessageStringManager.instance.FindMessageText(128027);
			messageInfo.m_DataObject = this.gameObject;
			NGUIMgr.OpenMessageBox(messageInfo);
		}
		else
		{
			GUIStore UIReg = NGUIMgr.instance.FindUIComponent("GUIStore")  as GUIStore;
			if(UIReg == null)
			{
				Debug.LogError("Not Found StoreMenu Component");
				return;
			}
			
			// The store only opens for a nickname found in AndroidManager's friend container.
			// Otherwise the click does nothing, without any message.
			if(false
			== AndroidManager.instance.m_AppMeAndFriendContainer.ContainsKey(m_BuddyData.m_strNickname))
			{
				return;
			}
			
			UIReg.EventPresentItemSlot(m_BuddyData.m_strNickname);
		}
	}
	
	public void Click_Present_OffBtn()	
	{
		//사운드(버튼클릭)----------------------------------------------
		SoundMgr.instance.UISoundPlay(2000);
		//-----------------------------------------------------------
		if(DataMgr.instance.m_MyInfo.GetUserName().Equals(m_BuddyData.m_strNickname))
		{
			GUIMessageBoxElementAddMessageString messageInfo = new GUIMessageBoxElementAddMessageString();
			messageInfo.m_Type = GUIMessageBox.eBOXTYPE.NORMAL_TWO_BUTTON;
			messageInfo.m_DelayTime = 0;
			messageInfo.m_TitleMessageID = 128021;
			messageInfo.m_LeftFuncName = "OnAquirePresent";
			messageInfo.m_RightFuncName = "OnNormal_CANCEL";
			messageInfo.m_MessageString = MessageStringManager.instance.FindMessageText(128028);
			messageInfo.m_DataObject = this.gameObject;
			NGUIMgr.OpenMessageBox(messageInfo);
		}
		else
		{
			GUIMessageBoxElementAddMessageString messageInfo = new GUIMessageBoxElementAddMessageString();
			
			messageInfo.m_Type = GUIMessageBox.eBOXTYPE.NORMAL_ONE_BUTTON;
			messageInfo.m_DelayTime = 0;
			messageInfo.m_TitleMessageID = 128021;
			messageInfo.m_LeftFuncName = "OnNormal_CANCEL";
			messageInfo.m_MessageString = MessageStringManager.instance.FindMessageText(128030);
			messageInfo.m_DataObject = this.gameObject;
			NGUIMgr.OpenMessageBox(messageInfo);
		}
	}

	//-----------------------------------------------------------------------------------
	//Item UI									[1] State Manager
	//-----------------------------------------------------------------------------------
	private void SetActiveState(CHARINFO_FRIEND_STATE CharInfo_Friend_State) 
	{
		// Every state change removes the avatar first. All states but CARD_INFO_VIEW build it
		// again, so no avatar shows behind the item card.
		DeleteAvatar();
	
		switch(CharInfo_Friend_State) 
		{
		case CHARINFO_FRIEND_STATE.DEFAULT_VIEW:
			m_Character_Info.SetActiveRecursively(true);
			m_Equip_Accessory_Slot.SetActiveRecursively(false);
			m_Equip_Item_Slot.SetActiveRecursively(true);
			m_SelectItem_Card.SetActiveRecursively(false);
			CreateAvatar();
			break;
		// Switches back from card view. The slot panels are left as they were, so the equipment or
		// accessory choice is kept.
		case CHARINFO_FRIEND_STATE.FRIEND_INFO_VIEW:
			m_Character_Info.SetActiveRecursively(true);
			m_SelectItem_Card.SetActiveRecursively(false);
			CreateAvatar();
			break;
		case CHARINFO_FRIEND_STATE.ACCESSORY_INFO_VIEW:
			m_Equip_Accessory_Slot.SetActiveRecursively(true);
			m_Equip_Item_Slot.SetActiveRecursively(false);
			CreateAvatar();
			break;
		case CHARINFO_FRIEND_STATE.EQUIP_INFO_VIEW:
			m_Equip_Accessory_Slot.SetActiveRecursively(false);
			m_Equip_Item_Slot.SetActiveRecursively(true);
			CreateAvatar();
			break;
		case CHARINFO_FRIEND_STATE.CARD_INFO_VIEW:
			m_Character_Info.SetActiveRecursively(false);
			m_SelectItem_Card.SetActiveRecursively(true);
			break;
		}
	}
	
	//Icon 이미지 생성에 필요한 함수
	private void CreateIconImage(UISprite TmpSprite, string ImageName, string AtlasName)
	{
		//변수 체크
		if(string.IsNullOrEmpty(ImageName)) 
		{
			TmpSprite.enabled = false;
			return;
		}
		
		GameObject Atlas = IconPrefabManager.instance.GetIconPrefabObject(AtlasName);
		if (Atlas == null)
		{
			Debug.LogError("Not Found IconPrefab");
			return;			
		}
		
		UIAtlas Tmp_Atlas = Atlas.GetComponent<UIAtlas>();
		
		TmpSprite.atlas = Tmp_Atlas;
		
		if(TmpSprite.atlas != null)
		{
			UIAtlas.Sprite sp = TmpSprite.atlas.GetSprite(ImageName);

			if(sp != null)
			{
				TmpSprite.enabled = true;
				TmpSprite.spriteName = ImageName;
				// Resizes the sprite to the image's pixel size.
				TmpSprite.MakePixelPerfect();
			}
		}
	}

	void Update()
	{
		if(FindingFlag) 
		{
			// 57.29578 × π is 180, so the factor is 360 degrees per second, or one full turn each
			// second. At 60 frames per second that is about 6 degrees per frame.
			m_CurProgressDeltaTime = Time.deltaTime * 57.29578f * 3.1415927f * 2f;
			// The negative Z axis makes the image turn clockwise. Multiplying by the current
			// rotation adds to it.
			Quaternion rotation = Quaternion.Euler(new Vector3(0f, 0f, -1) * m_CurProgressDeltaTime);
			m_FindingImg.gameObject.transform.localRotation = m_FindingImg.gameObject.transform.localRotation * rotation;
		}
	}
	
	public void FindingProgressRun(bool flag)
	{
		FindingFlag = flag;
		// Hides the spinner image while it is not running.
		m_FindingImg.enabled = flag;
	}
	
	public bool ButtonBlockFlag
	{
		get{return m_ButtonBlockFlag;}
		set{m_ButtonBlockFlag = value;}
	}
}
