/*
 * Runs two HUD widgets: a chat window and a combo-hit counter. NewHUDChatWindow sets up its three
 * tabs in Start and sends typed text, returned by a virtual keyboard through GetInputText, out as
 * chat, a cheat request or a channel change. Incoming messages arrive through SubmitTextList,
 * which formats them through ChattingManager and filters them by the selected tab into TextList.
 * While the full window is open, Update keeps a scrollbar in step with TextList; while it is
 * closed, Update shows the newest non-alarm message in a small preview that hides after two
 * seconds. HUDComboCount shows a combo number of up to two digits from sprites, shakes and scales
 * it, and schedules fade tweens with Invoke.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Tab numbers 1, 2 and 3 stand for world, friend and party. The tab number sets which incoming
/// types AddTextList keeps, and also the outgoing chat type in GetInputText, which is the tab
/// number plus 2.
/// </summary>
public class NewHUDChatWindow : MonoBehaviour {
	//채팅창 탭 3개 화면
	public GameObject pWorldChatTab;
	private UIImageButton pWorldChatTabBtn;
	private UILabel pWorldChatTabTxt;
	/// <summary>
	/// Holds the button's own normal, hover and pressed sprite names, captured once in
	/// InitChatWindow, so TabBtnMode can swap them to mark a tab as selected or unselected.
	/// </summary>
	private ImageBTNName WorldTabName = new ImageBTNName();
	
	public GameObject pFriendChatTab;
	private UIImageButton pFriendChatTabBtn;
	private UILabel pFriendChatTabTxt;
	private ImageBTNName FriendTabName = new ImageBTNName();
	
	public GameObject pPartyChatTab;
	private UIImageButton pPartyChatTabBtn;
	private UILabel pPartyChatTabTxt;
	private ImageBTNName PartyTabName = new ImageBTNName();
	
	//보이는 텍스트의 리스트
	public ChatTextList TextList;
	public GameObject LinkVirtualInput;
	public GameObject VirtualInputPrefab;
	/// <summary>
	/// Instance made from VirtualInputPrefab in Start, parented under this object and left
	/// inactive.
	/// </summary>
	public GameObject pVirtualInput;
	
	public UISprite pKeySetting;
	public UILabel pChannelNumber;
	/// <summary>
	/// Starts at 0, so a first call of SetChannelNumber(0) counts as a repeat and does nothing.
	/// </summary>
	private int CurrentChannelNumber;
	/// <summary>
	/// AddTextList drops every message while this holds any value other than 1, 2 or 3.
	/// </summary>
	private int m_CurrentSelectTab = 1;
	public int CurrentSelectTab {
		get { return m_CurrentSelectTab; }
		set { m_CurrentSelectTab = value; }
	}
		
	public enum KeybardActiveMode
	{
		KeybardActiveMode_Chat = 1,
		KeybardActiveMode_Channel =2,		
	}
	/// <summary>
	/// Set by ClickInputCollider or ClickChangeChannel and read by GetInputText to decide whether
	/// the returned text is chat or a channel number.
	/// </summary>
	private KeybardActiveMode CurrentKeybardActiveMode = KeybardActiveMode.KeybardActiveMode_Chat;

	//우측에 스크롤바 관리
	public UIScrollBar pChatScroll;
	/// <summary>
	/// Last scrollbar value applied to TextList; Update recomputes the scroll only when the bar's
	/// value differs from this one.
	/// </summary>
	private float ScrollRatioValue = 1.0f;	
	
	//채팅 보임여부 체크 효과 관리
	public GameObject ChattingView;
	public GameObject MainChatWindow;
	/// <summary>
	/// True only after ClickOpenChattingWindow gets past its tutorial checks; Update chooses
	/// between scrollbar syncing and preview handling on this flag.
	/// </summary>
	private bool bOpenChattingWindow = false;		// var for window no select UI
	
	public GameObject ChatViewMessage;
	public UILabel ChattingViewText;
	/// <summary>
	/// Time the preview last got new text; Update hides the preview once more than two seconds have
	/// passed since then.
	/// </summary>
	float fChattingViewTime = 0.0f;
	/// <summary>
	/// Count of chat-list entries already handled by the preview, so the preview refreshes only
	/// when the count changes.
	/// </summary>
	int CurChattingViewTextIndex = 0;
	private bool bChatViewMessage = false;
	
	private Vector3 ScreenScale = new Vector3();
	
	private NewVirtualInputMgr pVirtualInputMgr = null;
	
	/// <summary>
	/// Set by every SubmitTextList call and cleared by Update the first time it acts on it, so one
	/// true value triggers one preview check.
	/// </summary>
	private bool m_bShowChatView;
	
	public void SetActive(GameObject pGameObject,bool  IsActive)
	{
		if (pGameObject != null) {
			// SetActiveRecursively switches the object and all of its children together; a null
			// object is ignored.
			pGameObject.SetActiveRecursively(IsActive);
		}
	}
	public void SetChannelNumber(int nChannel) {
		// A repeated channel number neither updates the label nor posts a notice.
		if (CurrentChannelNumber == nChannel) return;
		
		CurrentChannelNumber = nChannel;
		if (pChannelNumber != null) {
			pChannelNumber.text = CurrentChannelNumber.ToString();
		}
		// Message stays empty if the first template is missing, and the notice is then posted with
		// an empty body.
		string Message = string.Empty;
		MessageStringData pTemplate =MessageStringManager.instance.FindMessageTemplate(199108);
		if (pTemplate != null)
		{
		 	// The template's first placeholder gets the channel number, so channel 3 puts "3"
		 	// there.
		 	Message = string.Format(pTemplate.text_String,nChannel);
		}
		pTemplate =MessageStringManager.instance.FindMessageTemplate(199109);
		if (pTemplate != null)
		{		
			// Posted as type 1, which AddTextList lets through on every tab, with no preview
			// request.
			SubmitTextList(pTemplate.text_String, Message, 1, false);
		}
		
	}

	void ToggleChatViewMessage(bool bIsActive)
	{
		// Keeps the preview's active state and bChatViewMessage in step, because the timeout in
		// Update reads the flag.
		ChatViewMessage.SetActiveRecursively(bIsActive);
		bChatViewMessage = bIsActive;
	}
	
	void Awake()
	{
        // Ratios against an 800x480 reference, so a 1600x960 screen gives x = 2 and y = 2, while z
        // stays 1.
        float ScreenScaleW = (float)Screen.width / 800.0f;
        float ScreenScaleH = (float)Screen.height / 480.0f;
		ScreenScale = Vector3.one;
		ScreenScale.x = ScreenScaleW;
		ScreenScale.y = ScreenScaleH;		
	}
	
	void Start ()
	{
		// Tab sprite names are captured here before anything else changes the buttons.
		InitChatWindow();
		if (VirtualInputPrefab != null)
		{
			// If the prefab or its NewVirtualInputMgr is missing, pVirtualInputMgr stays null and
			// ActiveKeyboard uses the shared VirtualInputMgr instance instead.
			pVirtualInput = Instantiate(VirtualInputPrefab,Vector3.zero,Quaternion.identity) as GameObject;		
			GameObject parent = this.gameObject; 
			if (pVirtualInput != null) {
				pVirtualInput.transform.parent = parent.transform;
	            pVirtualInput.transform.localPosition = Vector3.zero;
	            pVirtualInput.transform.localScale = Vector3.one;
	            pVirtualInput.transform.localRotation = Quaternion.identity;
				pVirtualInputMgr = pVirtualInput.GetComponent<NewVirtualInputMgr>();
				pVirtualInput.SetActiveRecursively(false);
			}
		}
		// Starting state: the compact chat view is shown, the full window is hidden, and the
		// preview message is hidden.
		SetActive(ChattingView,true);
		SetActive(MainChatWindow,false);
		bOpenChattingWindow = false;
		ToggleChatViewMessage(false);
		
		SetBasePosition();
	}
	
	public void RepostionFromAnchor()
	{
        Vector3 vec = new Vector3(0.0f, 0.0f, -1000.0f);
        this.gameObject.transform.localPosition = vec;
	}
	
	public void SetRePosition(float x,float y,float z)
	{
	}
	
	public void SetBasePosition()
	{
		// Offset used outside the game; SetGamePostion uses a different offset for in-game.
		SetChattingViewPosition(8.0f, 425.0f);
	}
	
	public void SetGamePostion()
	{
		SetChattingViewPosition(20.0f, 96.0f);
	}
	
	/// <summary>
	/// Places ChattingView in a virtual space 480 units high whose width follows the screen's
	/// aspect ratio. Worked example at 1280x720: NewScale is 1/1.5, so NewWidth is about 853.3.
	/// Then x = -426.7 + 31 + 8 = -387.7 and y = 240 - 22 - 425 = -207, which puts the view
	/// measured from the top-left corner.
	/// </summary>
	public void SetChattingViewPosition(float ModPosX, float ModPosY)
	{
		if( ChattingView != null )
		{
			Vector3 vec = ChattingView.transform.localPosition;			
			float H = Screen.height;
			float NewScale = 1.0f / (H / 480.0f);
			float NewWidth = Screen.width*NewScale;
			H = 480.0f;
			
			vec.x = 0f - (NewWidth * 0.5f) + 31f + ModPosX;
			vec.y = 0f + (H * 0.5f) - 22f - ModPosY;
			ChattingView.transform.localPosition = vec;
		}
	}

	/// <summary>
	/// Sprite names must be read before TabBtnMode runs, because TabBtnMode overwrites the button's
	/// sprites and a later read would capture swapped names.
	/// </summary>
	private void InitChatWindow() 
	{
		if (pWorldChatTab != null) 
		{
			pWorldChatTabBtn = pWorldChatTab.GetComponentInChildren<UIImageButton>();
			pWorldChatTabTxt = pWorldChatTab.GetComponentInChildren<UILabel>();
			if (pWorldChatTabBtn != null)
			{
				WorldTabName.normalSpriteName = pWorldChatTabBtn.normalSprite;
				WorldTabName.HoverSpriteName = pWorldChatTabBtn.hoverSprite;
				WorldTabName.PressedSpriteName = pWorldChatTabBtn.pressedSprite;
			}
		}
		
		if (pFriendChatTab != null) 
		{
			pFriendChatTabBtn = pFriendChatTab.GetComponentInChildren<UIImageButton>();
			pFriendChatTabTxt = pFriendChatTab.GetComponentInChildren<UILabel>();
			if (pFriendChatTabBtn != null)
			{
				FriendTabName.normalSpriteName = pFriendChatTabBtn.normalSprite;
				FriendTabName.HoverSpriteName = pFriendChatTabBtn.hoverSprite;
				FriendTabName.PressedSpriteName = pFriendChatTabBtn.pressedSprite;
			}			
		}
						
		if (pPartyChatTab != null) 
		{
			pPartyChatTabBtn = pPartyChatTab.GetComponentInChildren<UIImageButton>();
			pPartyChatTabTxt = pPartyChatTab.GetComponentInChildren<UILabel>();
			if (pPartyChatTabBtn != null)
			{
				PartyTabName.normalSpriteName = pPartyChatTabBtn.normalSprite;
				PartyTabName.HoverSpriteName = pPartyChatTabBtn.hoverSprite;
				PartyTabName.PressedSpriteName = pPartyChatTabBtn.pressedSprite;
			}			
		}
		
		// The world tab starts selected, matching m_CurrentSelectTab = 1.
		TabBtnMode(pWorldChatTabBtn, WorldTabName, true);
		TabBtnMode(pFriendChatTabBtn, FriendTabName, false);
		TabBtnMode(pPartyChatTabBtn, PartyTabName, false);

		TabLabelColor(pWorldChatTabTxt, true);
		TabLabelColor(pFriendChatTabTxt, false);
		TabLabelColor(pPartyChatTabTxt, false);
			
	}
	
	/// <summary>
	/// Color arguments are on a 0 to 255 scale, so (255, 128, 0) becomes about (1, 0.502, 0) with
	/// full alpha. The label is found by name under this object.
	/// </summary>
	void SetLabel(string ObjectName, string NameString, float Red, float Green, float Blue)
	{
		UILabel pUILabel = NGUIMgr.instance.FindUILabel(gameObject, ObjectName);
		if (pUILabel != null)
		{
	    	Color temp;
	    	temp = new Color();	
			temp.r = Red / 255.0f;
			temp.g = Green / 255.0f;
			temp.b = Blue / 255.0f;
			temp.a = 1.0f;
			pUILabel.text = NameString;
			pUILabel.color = temp;
		}
	}
	
	public void ClickInputCollider()
	{
		CurrentKeybardActiveMode = KeybardActiveMode.KeybardActiveMode_Chat;
		ActiveKeyboard(CurrentKeybardActiveMode);
		SoundMgr.instance.UISoundPlay((int)eSoundTID.SOUND_TYPE_UI_BUTTON);
	}
	
	/// <summary>
	/// Called back by name by the keyboard manager, which ActiveKeyboard registers with the string
	/// "GetInputText".
	/// </summary>
	public void GetInputText(string text)
	{
		// Commands are matched after upper-casing, so any case works. Each one returns before
		// anything is sent, and without resetting the scroll.
		// 운영자(m_cUserType 2)만 디버그 명령 사용 가능
		string CompareText = (DataMgr.instance.m_MyInfo.GetTClientData().m_cUserType == (sbyte)USER_TYPE.GM) ? text.ToUpper() : string.Empty;
		if (CompareText.CompareTo("#KS.KING") == 0) {
			ObjectMgr.instance.bInvincibilityMode = !ObjectMgr.instance.bInvincibilityMode;
			return;
		}
		else if (CompareText.CompareTo("#KS.FPS") == 0) {
			GameOptionMgr.instance.bFPSViewerTogle = !GameOptionMgr.instance.bFPSViewerTogle;
			return;
		}
		else if (CompareText.CompareTo("#KS.LOG") == 0) {
			// Reads the current log switch and stores its opposite.
			bool toggle = false;
			toggle = Util.GetOutputDebugLog();
			Util.SetOutputDebugLog(!toggle);
			return;
		}
		else if (CompareText.CompareTo("#KS.DUMPTEX") == 0) {
			// Unlike the other commands this only sets the flag, so repeating the command leaves
			// it true.
			GameSceneManager.instance.bDebugDumpTexture = true;
			return;
		}

		if (CurrentKeybardActiveMode == KeybardActiveMode.KeybardActiveMode_Chat) {
		    // Text that begins with "..gm" is sent whole to ReqCheat instead of as chat.
		    if ( text.IndexOf("..gm") == 0)
			{
		        MessageGenerator.instance.ReqCheat(text);//DB 셋팅으로 전달
			}
			else 
			{
				// 운영자인지 체크, m_cUserType 2는 운영자
				if (DataMgr.instance.m_MyInfo.GetTClientData().m_cUserType == (sbyte)USER_TYPE.GM)					
					MessageGenerator.instance.ReqChat(text, 6);			
				else
				{
					// Non-GM text goes through the bad-word filter and is sent as type 3, 4 or 5
					// for the world, friend or party tab. AddTextList's filters let type 4 onto
					// the friend tab and type 5 onto the party tab.
					text = BadChat_DataMgr.instance.Check_BadChat(text);
					MessageGenerator.instance.ReqChat(text, CurrentSelectTab+2);
				}
			}
		}
		else if (CurrentKeybardActiveMode == KeybardActiveMode.KeybardActiveMode_Channel) {
			// Text that is not a number is logged and returns early without touching the scroll. A
			// channel of zero or less is logged and not sent.
			int nChannelNum = 0;
			try {
				nChannelNum = int.Parse(text);
			} catch ( System.FormatException ) {
				Debug.LogError( "Unable to convert ==> " + text );
				return;
			}
			if ( nChannelNum > 0 )
				MessageGenerator.instance.ReqChangeChannelNum(nChannelNum);
	        else
				Debug.LogError("Change Channel---> Wrong Channel Number!!");
		}
		
		if (pChatScroll != null) {
	        // Forces the bar to the bottom. Update then sees a new value, computes PosRatio 0 and
	        // passes 0 to CalculateScroll.
	        pChatScroll.scrollValue = 1.0f;	
		}
	}

	// 채팅 메시지 들어오면 셋팅함
	public void SubmitTextList(string strSender, string strContents, byte cChatType, bool bShowChatView)
	{
        // Read and cleared by Update to decide whether the preview should look for a new message.
        m_bShowChatView = bShowChatView;
		
		// For any type that is not listed below, the tag stays grey and nameColor stays (0, 0, 0,
		// 0).
		string sChatType = "[919191]";
	    Color nameColor;
		nameColor = new Color();
		// Each case sets an inline NGUI color tag and a Color with the same RGB values.
		switch ( (CHAT_TYPE)cChatType ) {
		    case CHAT_TYPE.ALARM:
				sChatType = "[FF6600]";
				nameColor.r = 1.0f;
				nameColor.g = 0.4f;
				nameColor.b = 0.0f;
				nameColor.a = 1.0f;
		        break;
		    case CHAT_TYPE.SYSTEM:
				sChatType = "[FF0000]";
				nameColor.r = 1.0f;
				nameColor.g = 0.0f;
				nameColor.b = 0.0f;
				nameColor.a = 1.0f;
				break;
		    case CHAT_TYPE.CHANNEL:
				sChatType = "[FFFFFF]";
				nameColor.r = 1.0f;
				nameColor.g = 1.0f;
				nameColor.b = 1.0f;
				nameColor.a = 1.0f;
		        break;
		    case CHAT_TYPE.FRIEND:
				sChatType = "[25CC33]";
				nameColor.r = 0.14509805f;//37.0f/255.0f;
				nameColor.g = 0.8f;//204.0f/255.0f;
				nameColor.b = 0.2f;//51.0f/255.0f;
				nameColor.a = 1.0f;
				break;
			case CHAT_TYPE.PARTY:
				sChatType = "[0066FF]";
				nameColor.r = 0.0f;
				nameColor.g = 0.4f;
				nameColor.b = 1.0f;
				nameColor.a = 1.0f;
				break;
		    case CHAT_TYPE.GM:
				sChatType = "[5C17FF]";
				nameColor.r = 92.0f/255.0f;
				nameColor.g = 23.0f/255.0f;
				nameColor.b = 1.0f;
				nameColor.a = 1.0f;
				// A GM message's sender is replaced by the template text when the template is
				// found.
				MessageStringData pTemplate = MessageStringManager.instance.FindMessageTemplate(199110);
				if (pTemplate != null)
				{					
					strSender = pTemplate.text_String;
				}
				break;
		}
	
		// The byte type is widened to int and used as the channel argument for PushChatting.
		int nChannel = cChatType;
		
		// The converted line returned here is what TextList shows. ReflashChatList later rebuilds
		// the list from ChattingManager.m_ChatList.
		string sConvertText = ChattingManager.instance.PushChatting(nChannel, sChatType, strSender, strContents, nameColor);		
		AddTextList(cChatType,sConvertText);
	}
	
	// 채팅 리스트에 추가
	void AddTextList(int cChatType,string ConvertText)
	{
		// Tab 1 shows every type, tab 2 only types 1, 2 and 4, and tab 3 only types 1, 2 and 5.
		// For example, a type 5 message that arrives while tab 2 is open is dropped here, and it
		// appears only when the list is rebuilt for tab 3 from m_ChatList.
		if ( m_CurrentSelectTab != 1 ) {
			if ( m_CurrentSelectTab == 2 ) {
				if ( cChatType != 1 && cChatType != 2 && cChatType != 4 )
					return;
			} else if ( m_CurrentSelectTab == 3 ) {
				if ( cChatType != 1 && cChatType != 2 && cChatType != 5 )
					return;
			} else {
				return;
			}
		}
		
		// Empty converted text is skipped.
		if (!string.IsNullOrEmpty(ConvertText) && TextList != null)
		{
			TextList.Add(ConvertText);
		}
	}
	
	/// <summary>
	/// Clears the list before checking m_ChatList, so a null chat list leaves the tab empty. The
	/// remaining entries are refiltered for the current tab in list order.
	/// </summary>
	private void ReflashChatList() {	// used for tab key menu focusing		
		if ( TextList == null )
			return;
		TextList.Clear();
		if ( ChattingManager.instance.m_ChatList == null )
			return;
				
		foreach ( ChattingManager.ChatMessage chat in ChattingManager.instance.m_ChatList) {
			AddTextList(chat.Type, chat.ConvertText);
		}
	}
	
	/// <summary>
	/// An unselected tab shows its pressed sprite at rest and on hover, with the roles swapped for
	/// pressing, so it looks pushed in. The target sprite is changed at once and resized to pixel
	/// size.
	/// </summary>
	private void TabBtnMode(UIImageButton pUIImageButton, ImageBTNName pImageBTNName, bool OnOff)
	{
		if (pUIImageButton != null)
		{
			if (OnOff == false)
			{
				pUIImageButton.hoverSprite = pImageBTNName.PressedSpriteName;
				pUIImageButton.normalSprite = pImageBTNName.PressedSpriteName;
				pUIImageButton.pressedSprite = pImageBTNName.normalSpriteName;
				if (pUIImageButton.target != null)
				{
					pUIImageButton.target.spriteName = pImageBTNName.PressedSpriteName;
					pUIImageButton.target.MakePixelPerfect();
					
				}
			}
			else
			{
				pUIImageButton.hoverSprite = pImageBTNName.normalSpriteName;
				pUIImageButton.normalSprite = pImageBTNName.normalSpriteName;
				pUIImageButton.pressedSprite = pImageBTNName.PressedSpriteName;
				if (pUIImageButton.target != null)
				{
					pUIImageButton.target.spriteName = pImageBTNName.normalSpriteName;
					pUIImageButton.target.MakePixelPerfect();
				}
			}
		}
		
	}
	
	/// <summary>
	/// Selected labels are white. Unselected labels are a grey of about 172, 170 and 166 on a 0 to
	/// 255 scale.
	/// </summary>
	private void TabLabelColor(UILabel pUILabel, bool OnOff)
	{
		if (pUILabel != null)
		{
			if (OnOff == false)
			{
		    	Color temp;
		    	temp = new Color();
				temp.r = 0.6745098f;
				temp.g = 0.6666667f;
				temp.b = 0.6509804f;
				temp.a = 1.0f;			
				pUILabel.color = temp;
			}
			else
			{
		    	Color temp;
		    	temp = new Color();
				temp.r = 1.0f;
				temp.g = 1.0f;
				temp.b = 1.0f;
				temp.a = 1.0f;
				pUILabel.color = temp;
			}
		}
	}
	
	/// <summary>
	/// Each tab handler updates all three tabs, so only one tab is selected at a time. It then sets
	/// the tab number before rebuilding the list, so the new filter applies.
	/// </summary>
	void ClickWorldChatTab()
	{
		TabBtnMode(pWorldChatTabBtn, WorldTabName, true);
		TabBtnMode(pFriendChatTabBtn, FriendTabName, false);
		TabBtnMode(pPartyChatTabBtn, PartyTabName, false);

		TabLabelColor(pWorldChatTabTxt, true);
		TabLabelColor(pFriendChatTabTxt, false);
		TabLabelColor(pPartyChatTabTxt, false);
		CurrentSelectTab = 1;
		ReflashChatList();
		SoundMgr.instance.UISoundPlay((int)eSoundTID.SOUND_TYPE_UI_BUTTON);
		Util.DebugLog("ClickWorldChatTab");
	}
	void ClickFriendChatTab()
	{
		TabBtnMode(pWorldChatTabBtn, WorldTabName, false);
		TabBtnMode(pFriendChatTabBtn, FriendTabName, true);
		TabBtnMode(pPartyChatTabBtn, PartyTabName, false);

		TabLabelColor(pWorldChatTabTxt, false);
		TabLabelColor(pFriendChatTabTxt, true);
		TabLabelColor(pPartyChatTabTxt, false);
		CurrentSelectTab = 2;
		ReflashChatList();
		SoundMgr.instance.UISoundPlay((int)eSoundTID.SOUND_TYPE_UI_BUTTON);
		Util.DebugLog("ClickFriendChatTab");
	}
	void ClickPartyChatTab()
	{
		TabBtnMode(pWorldChatTabBtn, WorldTabName, false);
		TabBtnMode(pFriendChatTabBtn, FriendTabName, false);
		TabBtnMode(pPartyChatTabBtn, PartyTabName, true);

		TabLabelColor(pWorldChatTabTxt, false);
		TabLabelColor(pFriendChatTabTxt, false);
		TabLabelColor(pPartyChatTabTxt, true);
		CurrentSelectTab = 3;
		ReflashChatList();
		SoundMgr.instance.UISoundPlay((int)eSoundTID.SOUND_TYPE_UI_BUTTON);
		Util.DebugLog("ClickPartyChatTab");
	}
	
	/// <summary>
	/// Opens the keyboard as a numeric pad; GetInputText will read the result as a channel number.
	/// </summary>
	void ClickChangeChannel()
	{
		CurrentKeybardActiveMode = KeybardActiveMode.KeybardActiveMode_Channel;
		ActiveKeyboard(CurrentKeybardActiveMode);
		SoundMgr.instance.UISoundPlay((int)eSoundTID.SOUND_TYPE_UI_BUTTON);
		Util.DebugLog("ClickChangeChannel");
	}
	

	/// <summary>
	/// Uses the keyboard instance created in Start if it has a NewVirtualInputMgr, and the shared
	/// VirtualInputMgr otherwise. Any mode other than Channel gets the default layout. In both
	/// paths the result comes back through GetInputText on this object.
	/// </summary>
	void ActiveKeyboard(KeybardActiveMode KeyType)
	{
		if (pVirtualInputMgr != null)
		{
			if ( KeyType == KeybardActiveMode.KeybardActiveMode_Chat ) 
			{			
				pVirtualInputMgr.SetKeyTypeDefault();
			} 
			else if ( KeyType == KeybardActiveMode.KeybardActiveMode_Channel ) 
			{
				pVirtualInputMgr.SetKeyTypeNumPad();
			}
			else 
			{			
				pVirtualInputMgr.SetKeyTypeDefault();
			}
			pVirtualInputMgr.OnChatInput(this.gameObject, "GetInputText");
		}
		else
		{
			if ( KeyType == KeybardActiveMode.KeybardActiveMode_Chat ) 
			{			
				VirtualInputMgr.instance.SetKeyTypeDefault();
			} 
			else if ( KeyType == KeybardActiveMode.KeybardActiveMode_Channel ) 
			{
				VirtualInputMgr.instance.SetKeyTypeNumPad();
			}
			else 
			{			
				VirtualInputMgr.instance.SetKeyTypeDefault();
			}
			VirtualInputMgr.instance.OnChatInput(this.gameObject, "GetInputText");
		}
	}
	
	/// <summary>
	/// Returns to the compact view. The index is set to the current message count so that messages
	/// received while the window was open are not replayed in the preview.
	/// </summary>
	void ClickClose()
	{
		SetActive(ChattingView,true);
		SetActive(MainChatWindow,false);
		bOpenChattingWindow = false;

		if (ChattingViewText != null)
		{
			List<ChattingManager.ChatMessage> pChatList = ChattingManager.instance.m_ChatList;
			if (pChatList != null)
			{
	        	int CurChatCount = pChatList.Count;			
				// This runs only when ChattingViewText and the chat list exist; otherwise the old
				// index is kept.
				CurChattingViewTextIndex = CurChatCount;
				ToggleChatViewMessage(false);
			}
		}
		ObjectMgr.instance.HideCloneAvater(true);
		SoundMgr.instance.UISoundPlay( (int)eSoundTID.SOUND_TYPE_UI_CLOSE );
	}
	
	/// <summary>
	/// The main window is opened before the tutorial checks. In the ready or stage tutorial the
	/// method then returns with bOpenChattingWindow false, the compact view still shown and no
	/// channel request, so Update keeps running the preview logic.
	/// </summary>
	void ClickOpenChattingWindow()
	{
		MainChatWindow.SetActiveRecursively(true);
		SoundMgr.instance.UISoundPlay( (int)eSoundTID.SOUND_TYPE_UI_TOUCH );
		
		if( GameTutorialManager.ActiveSingleton() )
		{
			if( GameTutorialManager.instance.GetCurrentTutorialMode() == GameTutorialManager.eGameTutorialMode.eGameTutorialMode_ReadyTutorial )
			{
				return;
			}
			else if( GameTutorialManager.instance.GetCurrentTutorialMode() == GameTutorialManager.eGameTutorialMode.eGameTutorialMode_StageTutorial )
			{
				return;
			}
		}
	
		// 채널정보 보기
		MessageGenerator.instance.ReqChannelNum();
			
		SetActive(ChattingView,false);
		bOpenChattingWindow = true;
		ObjectMgr.instance.HideCloneAvater(false);
	}
	
	/// <summary>
	/// Looks from the newest entry backwards for the first message that is not an alarm and shows
	/// "[sender]contents" in that message's color. Text longer than 20 characters is cut to 20 and
	/// gets "..." added, so "[Hero]hello everyone out there" becomes "[Hero]hello everyone...". The
	/// preview is switched on before the search, so if only alarms are found it stays on with its
	/// earlier text and its old timestamp.
	/// </summary>
	bool ChatViewProcess(int CurChatCount)
	{
		ToggleChatViewMessage(true);
		
		int nFinalIndex = CurChatCount - 1;
		if (nFinalIndex >= 0)
		{
			for (int i = nFinalIndex; i >= 0; --i)
			{
				if (CurChatCount > 0)
				{
					ChattingManager.ChatMessage pChatMessage = ChattingManager.instance.m_ChatList[i];
					if (pChatMessage.Type != (int)CHAT_TYPE.ALARM)
					{
						string temp = string.Concat("[",pChatMessage.strSender,"]",pChatMessage.strContents);		
                        if (temp.Length >20)
						{
							string sStr = temp.Remove(20);
							sStr = sStr+"...";
							temp = sStr;
						}
						ChattingViewText.color = pChatMessage.ChatColor;
						ChattingViewText.text = temp;
					
						fChattingViewTime = Time.time;
						return true;
					}
				}
			}	
		}
		return false;
	}
	
	/// <summary>
	/// The open branch syncs the scrollbar and the closed branch runs the preview.
	/// </summary>
	void Update()
	{
		if (bOpenChattingWindow == true)
		{
			float Temp_pos = TextList.GetScrollPos();
			int Temp_Total = TextList.GetTotalLines();
			int Temp_Max = TextList.GetMaxLine();
			float Temp_ScrollPos = 0.0f;
			
			if (pChatScroll != null) {
				if (Temp_Max > 0) {
					// When every line fits, the bar fills the track.
					if (Temp_Total <= Temp_Max)
					{
						pChatScroll.barSize = 1.0f;
					}
					else
					{
						// The bar size is the visible share of lines with a minimum of 0.05. For
						// example, 10 of 40 lines gives 0.25, while 10 of 400 gives 0.025, which
						// is raised to 0.05.
						float TempRatio = (float)Temp_Max/(float)Temp_Total;
						float value = (float)TempRatio;
						if ( value < 0.05f )
							value = 0.05f;
						
						pChatScroll.barSize = value;
					
						// Runs only when the bar has moved since the last sync. With 40 lines, 10
						// visible and scrollValue 0.25, PosRatio is 0.75 and 30 * 0.75 = 22.5,
						// which is cut to 22 and passed to CalculateScroll.
						if ( pChatScroll.scrollValue != ScrollRatioValue ) {
							float PosRatio = 1.0f - pChatScroll.scrollValue;
							float TempScroll = (int)((Temp_Total-Temp_Max)*PosRatio);
						
							TextList.CalculateScroll(TempScroll);
					
		                	Temp_ScrollPos = TextList.GetScrollPos();
		                
		                	Util.DebugLog("Max Line :"+Temp_Max+" Line :" + Temp_Total + " Scroll Pos : "+Temp_pos+" Scroll Move"+Temp_ScrollPos);
							
							// Storing the applied value stops the same scroll from being
							// recomputed every frame.
							ScrollRatioValue = pChatScroll.scrollValue;
						}
					}
				}
			}
		}
		else
		{
			if (ChattingViewText != null)
			{
				if(m_bShowChatView == true)
				{
					m_bShowChatView = false;
					List<ChattingManager.ChatMessage> pChatList = ChattingManager.instance.m_ChatList;
					if (pChatList != null)
					{
			        	int CurChatCount = pChatList.Count;
						// The preview updates only if the message count differs from the count it
						// last handled.
						if (CurChattingViewTextIndex != CurChatCount)
						{
							ChatViewProcess(CurChatCount);
							CurChattingViewTextIndex = CurChatCount;
						}
					}					
				}

				// Hides the preview two seconds after ChatViewProcess last set its text.
				if ((Time.time - fChattingViewTime > 2.0f) && (bChatViewMessage == true))
				{
					ToggleChatViewMessage(false);
				}
			}
		}
	}
	
	
}

//HUD에서 나타나는 콤보 // ver 0.9.0
public class HUDComboCount : MonoBehaviour 
{
    /// <summary>
    /// True only if ConnectWidget found the panel. SetComboCount, InitComboCount and SetComboEffect
    /// return early with a log line when it is false.
    /// </summary>
    private bool m_ConnectWidget = false;

    [SerializeField]
    private UIPanel m_ComboHitPanel = null;                 // var for combo count panel

    [SerializeField]
    private UISprite m_ComboCount_Ten = null;               // var for combo count slot (ten units)
    [SerializeField]
    private TweenColor m_ComboCount_TenColor = null;        // var for combo count slot tween color (ten units)
    [SerializeField]
    private UISprite m_ComboCount_One = null;               // var for combo count slot (one units)
    [SerializeField]
    private TweenColor m_ComboCount_OneColor = null;        // var for combo count slot tween color (one units)
    [SerializeField]
    private UISprite m_ComboText = null;                    // var for combo hit slot
    [SerializeField]
    private TweenColor m_ComboText_Color = null;            // var for combo hit tween color
    [SerializeField]
    private TweenScale m_ComboCountTweenScale = null;       // var for tween scale (combo hit + combo count)

    [SerializeField]
    private UISprite m_ComboEffect = null;                  // var for combo effect slot
    [SerializeField]
    private TweenColor m_ComboEffect_Color = null;          // var for combo effect tween color
    [SerializeField]
    private TweenScale m_ComboEffectTweenScale = null;      // var for tween scale (combo effect)

    /// <summary>
    /// Authored position of the ones digit, put back for counts of two digits. Single digits move
    /// to the local origin instead.
    /// </summary>
    private Vector3 m_ComboOnePos = Vector3.zero;           // var for combo count slot position (one units)

    /// <summary>
    /// Also used as the delay before fading; SetComboCount overwrites it with its ComboTime
    /// argument minus m_CountColorDuration.
    /// </summary>
    [SerializeField]
    private float m_ComboTime = 2.0f;                       // var for combo fade in time
    [SerializeField]
    private float m_CountColorDuration = 0.1f;              // var for combo count fade in duration
    private Vector3 m_ComboPosition = Vector3.zero;         // var for combo position

    void OnApplicationQuit()
    {
        m_ComboHitPanel         = null;
        m_ComboCount_Ten        = null;
        m_ComboCount_TenColor   = null;
        m_ComboCount_One        = null;
        m_ComboCount_OneColor   = null;
        m_ComboText             = null;
        m_ComboText_Color       = null;
        m_ComboCountTweenScale  = null;
        m_ComboEffect           = null;
        m_ComboEffect_Color     = null;
        m_ComboEffectTweenScale = null;
    }

    void OnDestory()
    {
        CancelInvoke("SetFadeInComboCount");
        CancelInvoke("SetFadeInEffect");
    }

    void Start()
    {
        // Connects first, then calls SetComboCount with a count of 0 so all digits start hidden.
        m_ConnectWidget = ConnectWidget();

        SetComboCount(0, 0f);
    }

    /// <summary>
    /// Only the panel is checked here; the other serialized references are used without null
    /// checks.
    /// </summary>
    private bool ConnectWidget()
    {
        if (m_ComboHitPanel == null)
            return false;

        // Captured before SetComboCount moves the digit.
        m_ComboOnePos = m_ComboCount_One.transform.localPosition;
        m_ComboPosition = this.gameObject.transform.localPosition;
        m_ComboEffect.enabled = false;

        return true;
    }

    /// <summary>
    /// Puts the counter back at its starting position, which the shake may have moved, restores
    /// full alpha and rewinds the scale tween. It then re-arms one pending fade, so each new hit
    /// pushes the fade back.
    /// </summary>
    void InitComboCount()
    {
        if (m_ConnectWidget == false)
        { Util.DebugLog("Connect failed"); return; }

        this.gameObject.transform.localPosition = m_ComboPosition;
        m_ComboCount_One.alpha = 1f;
        m_ComboCount_Ten.alpha = 1f;
        m_ComboText.alpha = 1f;
        m_ComboCountTweenScale.Reset();

        CancelInvoke("SetFadeInComboCount");
        // The delay is the m_ComboTime left by the previous SetComboCount call, because
        // SetComboCount changes it only after calling this method.
        Invoke("SetFadeInComboCount", m_ComboTime);
    }

    // HUD에서 글자 나타나는 것(Hit 103) ver 0.9.0
    public void SetComboCount(int count, float ComboTime)
    {
        if (m_ConnectWidget == false)
        { Util.DebugLog("Connect failed"); return; }

        //트위캣 있음. 자연스럽게 사라짐
        InitComboCount();

        // For example, ComboTime 1.5 with a duration of 0.1 gives 1.4, while ComboTime 0.05 gives
        // -0.05, which becomes 0.1.
        float FinalComboTime = (ComboTime - m_CountColorDuration);
        m_ComboTime = (FinalComboTime > 0.0f) ? FinalComboTime : 0.1f;

        int ten = 0;
        int one = 0;

        // Counts of 100 or more are shown as 99.
        if (count >= 100)
        {
            ten = 9;
            one = 9;

            m_ComboCount_Ten.enabled = true;
            m_ComboCount_One.enabled = true;
            m_ComboText.enabled = true;

            m_ComboCount_One.transform.localPosition = m_ComboOnePos;
        }
        else if (count >= 10)
        {
            // For example, 47 splits into ten = 4 and one = 7.
            ten = count / 10;
            one = count % 10;

            m_ComboCount_Ten.enabled = true;
            m_ComboCount_One.enabled = true;
            m_ComboText.enabled = true;

            m_ComboCount_One.transform.localPosition = m_ComboOnePos;
        }
        else if (count >= 2)
        {
            // Counts from 2 to 9 show only the ones digit at the local origin. Counts of 0, 1 or
            // less hide everything and return before the sprites change, the shake runs or the
            // tween plays.
            one = count;

            m_ComboCount_Ten.enabled = false;
            m_ComboCount_One.enabled = true;
            m_ComboText.enabled = true;

            m_ComboCount_One.transform.localPosition = Vector3.zero;
        }
        else
        {
            m_ComboCount_Ten.enabled = false;
            m_ComboCount_One.enabled = false;
            m_ComboText.enabled = false;

            return;
        }

        // Both digit sprites are always renamed; for a single digit the tens sprite shows 0 but is
        // disabled.
        m_ComboCount_Ten.spriteName = "ComboCount_R_" + ten.ToString();
        m_ComboCount_One.spriteName = "ComboCount_R_" + one.ToString();

        // Shakes by 0.1 on x and y for 0.2 seconds after a 0.2 second delay. Because it ignores
        // the time scale, it also plays while the game is slowed or paused.
        Hashtable args = new Hashtable();

        args.Add("x", 0.1f);
        args.Add("y", 0.1f);
        args.Add("time", 0.2f);
        args.Add("delay", 0.2f);
        args.Add("ignoretimescale", true);
        iTween.ShakePosition(this.gameObject, args);

        m_ComboCountTweenScale.Play(true);
    }

    /// <summary>
    /// Fades the two digit sprites and the hit text together over the same m_CountColorDuration.
    /// </summary>
    private void SetFadeInComboCount()
    {
        m_ComboCount_OneColor.duration = m_CountColorDuration;
        m_ComboCount_OneColor.Reset();
        m_ComboCount_OneColor.Play(true);
        m_ComboCount_TenColor.duration = m_CountColorDuration;
        m_ComboCount_TenColor.Reset();
        m_ComboCount_TenColor.Play(true);
        m_ComboText_Color.duration = m_CountColorDuration;
        m_ComboText_Color.Reset();
        m_ComboText_Color.Play(true);
    }

    /// <summary>
    /// The name "none" does nothing and leaves any effect already shown in place. Otherwise the
    /// effect is shown at full alpha and scaled in, and it shakes after 0.5 seconds without
    /// ignoring the time scale.
    /// </summary>
    public void SetComboEffect(string name)
    {
        if (m_ConnectWidget == false)
        { Util.DebugLog("Connect failed"); return; }

        if (name != "none")
        {
            m_ComboEffect.enabled = true;
            m_ComboEffect.spriteName = name;
            m_ComboEffect.alpha = 1f;
            m_ComboEffectTweenScale.Reset();
            m_ComboEffectTweenScale.Play(true);

            Hashtable args = new Hashtable();

            args.Add("x", 0.1f);
            args.Add("y", 0.1f);
            args.Add("time", 0.2f);
            args.Add("delay", 0.5f);
            iTween.ShakePosition(this.gameObject, args);

            CancelInvoke("SetFadeInEffect");
            // Fades out after m_ComboTime as it was last set by SetComboCount; only one fade is
            // kept pending.
            Invoke("SetFadeInEffect", m_ComboTime);
        }
    }

    private void SetFadeInEffect()
    {
        m_ComboEffect_Color.Reset();
        m_ComboEffect_Color.Play(true);
    }
}
