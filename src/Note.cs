/*
 * Runs a mailbox window: it asks MessageGenerator for pages of notes, keeps the received notes in
 * m_NoteTotalList and a pool of row components in m_NoteInfoData paired by index, and binds each
 * row to its note in RefreshInfo. Open and Click_Move switch between list, detail and compose
 * modes through Note_TypeState, which shows one panel and relabels the buttons. Replies come back
 * through public methods such as SetData, Set_AddPageList, Get_Item and DeleteNote. Each list
 * request turns on the spinner through FindingProgressRun, and the list replies turn it off.
 * Operator notes carry '#'-separated fields whose first field selects how the detail view and its
 * left button behave.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class Note : MonoBehaviour {

	//스트링 테이블
	/*
	 * 
	 * 0		우편함
	 * 1		답장하기
	 * 2		뒤로 가기
	 * 3		받기
	 * 4		확인
	 * 
	 * 
	 * */
	//스트링 저장용
	private string[] NoteMessageTID = new string[5];

	public bool m_NewNoteCheck = true;
	/// <summary>
	/// Current mode; Update and Click_Move branch on it, and only MAIN allows scroll-triggered
	/// paging.
	/// </summary>
	NOTETYPE m_NoteType;
	
	public UIDraggablePanel m_Panel;
	public UIGrid m_Grid;
	public TweenPosition m_NoteTween;
	
	// 페이지 네이션 관련 파마리터
	int m_PageMax = 4;

	public SpringPanel m_PanelSpring;
	
	/// <summary>
	/// Set only through FindingProgressRun; while true, Update spins m_FindingImg.
	/// </summary>
	bool m_FindingFlag = false;
	
	float m_CurProgressDeltaTime = 0.0f;
	/// <summary>
	/// Height of the list rows, cellHeight times row count; Update compares the panel's scroll
	/// position against it and SpringStart aims the spring near it.
	/// </summary>
	private float m_GridHeight = 0.0f;
	
	public GameObject m_NoteInfoPrefab;
	public GameObject m_NoteDetailInfo;
	public GameObject m_NoteMain;
	public GameObject m_NoteSend;
	
	//탑 우편함 버튼
	public CustomUILabel m_MoveBtn_Lebel;
	
	//밑에 2개 버튼
	public GameObject  m_LeftBtn_Hidden;
	public CustomUILabel m_LeftBtn_Lebel;

	public GameObject m_GMDetails;
	public GameObject m_UserDetails;

	//쪽지 애용이 없을때
	public GameObject m_NoneNoteImg;

	public GameObject m_GMItemInfo;

	public UILabel m_GMItemCount;
	public UILabel m_GMItemName;

	public UILabel m_LogoTitle;

	public UILabel m_UserDetailMsg;
	public UILabel m_GMDetailMsg;

	public UILabel m_DetailTime;

	public UISlicedSprite m_FindingImg;
	public UISlicedSprite m_GMItemIcon;
	
	public UISprite m_GetItmeImg;


	public UIInput m_NickNameInput;
	public UIInput m_SendMsgInput;

	/// <summary>
	/// Notes in display order with sender type 0 dropped; entry i is shown by row i of
	/// m_NoteInfoData, so both lists must have the same count before RefreshInfo binds them.
	/// </summary>
	List<TNote> m_NoteTotalList = new List<TNote>();
	/// <summary>
	/// Pool of row components under m_Grid, grown and shrunk only at the end to match
	/// m_NoteTotalList.
	/// </summary>
	List<NoteInfo> m_NoteInfoData = new List<NoteInfo>();

	/// <summary>
	/// Stays 0 in this class, so Open always requests the first page.
	/// </summary>
	private int m_PageNum = 0;
	/// <summary>
	/// Last page requested by scroll paging; SetData resets it to 0 and Click_Event caps it at
	/// m_PageMax.
	/// </summary>
	private int m_CurrentListPageNum = 0;

	/// <summary>
	/// Row whose detail is open; Set_GMType, Click_Delete, Click_DetailLeft, Event_DetailLeftClick
	/// and Get_Item all read it, so Click_NoteDetailInfo must set it first.
	/// </summary>
	public NoteInfo m_TempNoteInfo = null;

	/// <summary>
	/// First-field type of the open operator note, from Get_GMType; Click_DetailLeft passes it on
	/// to pick the left-button action.
	/// </summary>
	int m_GMType = 0;

	// Use this for initialization
	void Start () {
		//스트링 읽어오기
		NoteMessageTID[0] = MessageStringManager.instance.FindMessageText( 128001);
		NoteMessageTID[1] = MessageStringManager.instance.FindMessageText( 128004);
		NoteMessageTID[2] = MessageStringManager.instance.FindMessageText( 128002);
		NoteMessageTID[3] = MessageStringManager.instance.FindMessageText( 128006);
		NoteMessageTID[4] = MessageStringManager.instance.FindMessageText( 128005);

		// Starting closed with mode NONE deactivates the whole window until a caller opens it.
		Open(false, NOTETYPE.NONE);
	}

	private void OnDestory()
	{
		m_NoteTotalList.Clear();
		m_NoteTotalList = null;

		m_NoteInfoData.Clear();
		m_NoteInfoData = null;

		m_Panel = null;
		m_Grid = null;
		m_NoteTween = null;
		m_PanelSpring = null;

		m_NoteInfoPrefab = null;
		m_NoteDetailInfo = null;
	
		m_NoteMain = null;
		m_NoteSend= null;

		m_LeftBtn_Hidden = null;

		m_GMDetails = null;
		m_UserDetails = null;

		m_NoneNoteImg = null;
		m_GMItemInfo = null;

		m_MoveBtn_Lebel = null;
		m_LeftBtn_Lebel = null;

		m_GMItemCount = null;
		m_GMItemName = null;

		m_UserDetailMsg = null;
		m_GMDetailMsg = null;
		m_DetailTime = null;

		m_FindingImg = null;
		m_GMItemIcon = null;

		m_NickNameInput = null;
		m_SendMsgInput = null;

		m_LogoTitle = null;

		m_GetItmeImg = null;


	}

	//우펀함 OPEN시 호출
	public void Open(bool Flag,NOTETYPE Type)
	{
		// The mode is stored before activation so Note_TypeState and Update see it; closing only
		// deactivates and sends no request.
		m_NoteType = Type;
		gameObject.SetActiveRecursively(Flag);

		if(Flag == true)
		{
			// The spinner runs until SetData handles the page-0 reply.
			FindingProgressRun(true);
			MessageGenerator.instance.ReqNoteList(m_PageNum);

			// Opening the window clears the new-note flag held by Note_DataManager.
			Note_DataManager.instance.NewNoteFlag = false;
			Note_TypeState(m_NoteType);
		}
	}
	
	//우편함 데이터 셋팅
	public void SetData(List<TNote> NoteList)
	{
		FindingProgressRun(false);

		if(NoteList.Count > 0)
		{
			m_NoneNoteImg.SetActiveRecursively(false);
		}

		m_NoteTotalList.Clear();

		// This reply replaces the whole list, so scroll paging starts over from page 0.
		m_CurrentListPageNum = 0;

		foreach(var Item in NoteList)
		{
			// Notes with sender type 0 are left out, so indexes here no longer match NoteList.
			if(Item.m_cSendUserType == 0)
				continue;

			m_NoteTotalList.Add(Item);
		}





		//쪽지UI띄우기
		if(m_NoteTotalList.Count != m_NoteInfoData.Count)
		{
			// Rows are pooled: only the difference is created or destroyed, always at the end.
			if(m_NoteTotalList.Count > m_NoteInfoData.Count)
			{
				for( int i = m_NoteInfoData.Count ; i < m_NoteTotalList.Count; i++)
				{
					AddElement();										
				}
			}
			else
			{
				// Removing from the end keeps the lower indexes stable; with 7 notes and 10 rows,
				// DeleteElement runs for 9, 8 and 7, leaving rows 0 to 6.
				int count = m_NoteInfoData.Count;
				while (count > m_NoteTotalList.Count)
				{	
					DeleteElement(--count);
				}
			}
		}

		// Rebinding runs after the resize, so every row, old or new, shows the note at its index.
		RefreshInfo();
		
		m_Grid.Reposition();
		// This height feeds the scroll-paging check in Update and the next SpringStart target.
		m_GridHeight = m_Grid.cellHeight * m_Grid.transform.childCount;
		
		m_Panel.ResetPosition();
	}

	//우편 정보 갱신
	void RefreshInfo()
	{
		// Guards the index pairing; on a mismatch nothing is rebound and the error logs both
		// counts.
		if (m_NoteTotalList.Count != m_NoteInfoData.Count)
		{
			Debug.LogError(m_NoteTotalList.Count + "!=" + m_NoteInfoData.Count);
			return;			
		}

		for (int i = 0; i < m_NoteTotalList.Count; i++)
		{
			if(m_NoteTotalList[i].m_cSendUserType == 0)
				continue;

			// Passing this object makes the row's click message come back to this window.
			m_NoteInfoData[i].Set_NoteInfoData(gameObject,m_NoteTotalList[i]);
		}
	}
	
	void AddElement()
	{
		// The row is parented under the grid, so Reposition lays it out with the others.
		GameObject TmpObj = NGUITools.AddChild(m_Grid.gameObject, m_NoteInfoPrefab) as GameObject;
		if (TmpObj == null)
		{
			Debug.LogError("obj == null");
			return;
		}
		
		//NoteInfo
		var addData = TmpObj.GetComponentInChildren<NoteInfo>();
		// Only rows carrying a NoteInfo join the pool.
		if (addData == null)
		{
			Debug.LogError("addData == null");
			return;
		}
		
		m_NoteInfoData.Add(addData);
	}
	
	void DeleteElement(int index)
	{
		// Rejects indexes past the pool end; index 5 with 5 rows logs 6 and returns.
		if (m_NoteInfoData.Count < index + 1)
		{
			Debug.LogError("m_MyFriend_List.Count : " + (index + 1));
			return;
		}
		
		// Destroys the row object and drops its slot, so later indexes shift down by one.
		NGUITools.Destroy(m_NoteInfoData[index].gameObject);
		m_NoteInfoData.RemoveAt(index);
	}


	void Note_TypeState(NOTETYPE Type)
	{
		m_NoteType = Type;
		// The panel tween is replayed on every mode change.
		m_NoteTween.Reset();
		m_NoteTween.Play(true);

		switch(m_NoteType)
		{
		case NOTETYPE.MAIN:		//우편함 메인	
			m_NoteDetailInfo.SetActiveRecursively(false);
			m_NoteMain.SetActiveRecursively(true);
			m_NoteSend.SetActiveRecursively(false);

			m_MoveBtn_Lebel.text = NoteMessageTID[0];
			MessageStringData LogoText = MessageStringManager.instance.FindMessageTemplate(199131);

			if(LogoText != null)
				m_LogoTitle.text = LogoText.text_String;

			//쪽지ALL데이터가 1개라도 존재하면 비어있는 창을 꺼준다.
			if(m_NoteTotalList.Count > 0 )
				m_NoneNoteImg.SetActiveRecursively(false);

			break;	
		case NOTETYPE.DETAIL:
			m_NoteDetailInfo.SetActiveRecursively(true);
			m_NoteMain.SetActiveRecursively(false);
			m_NoteSend.SetActiveRecursively(false);
			m_MoveBtn_Lebel.text = NoteMessageTID[2];
			break;

		case NOTETYPE.SEND_NEW:
			m_NoteDetailInfo.SetActiveRecursively(false);
			m_NoteMain.SetActiveRecursively(false);
			m_NoteSend.SetActiveRecursively(true);
			m_MoveBtn_Lebel.text = NoteMessageTID[2];
			m_LogoTitle.text = NoteMessageTID[0];

			// A new message starts with both inputs blank; SEND_ANSWER and SEND_LOOKUSER keep the
			// inputs their callers filled.
			m_NickNameInput.text = string.Empty;
			m_SendMsgInput.text = string.Empty;

			// Compose modes show no list, so the spinner that Open started is stopped here.
			FindingProgressRun(false);
			break;
		case NOTETYPE.SEND_ANSWER:
			m_NoteDetailInfo.SetActiveRecursively(false);
			m_NoteMain.SetActiveRecursively(false);
			m_NoteSend.SetActiveRecursively(true);
			m_MoveBtn_Lebel.text = NoteMessageTID[2];
			m_LogoTitle.text = NoteMessageTID[1];
			
			FindingProgressRun(false);
			break;
		case NOTETYPE.SEND_LOOKUSER:
			m_NoteDetailInfo.SetActiveRecursively(false);
			m_NoteMain.SetActiveRecursively(false);
			m_NoteSend.SetActiveRecursively(true);
			m_MoveBtn_Lebel.text = NoteMessageTID[2];
			m_LogoTitle.text = NoteMessageTID[0];

			FindingProgressRun(false);
			break;
		}
	}

	//우편받을 사람 닉네임 셋팅
	public void SetSendUserName(string UserName)
	{
		m_NickNameInput.text = UserName;
	}

	
	void Update () 
	{
		if(m_FindingFlag == true)
		{
			// The angle step is deltaTime × 180/π × 2π = deltaTime × 360, one full turn per
			// second; at 60 fps each frame turns about 6 degrees.
			m_CurProgressDeltaTime = Time.deltaTime * Mathf.Rad2Deg * Mathf.PI * 2;
			Quaternion q = Quaternion.Euler(new Vector3(0,0,-1) * m_CurProgressDeltaTime);	
			// Multiplying onto the current rotation makes the spin accumulate frame by frame.
			m_FindingImg.gameObject.transform.localRotation = m_FindingImg.gameObject.transform.localRotation * q;
		}

		//마우스 업다운은 됐고 아이템수가 10개 이상일떄만 마우스 업될때 좌표를 체크한다.
		if(m_NoteType == NOTETYPE.MAIN && Input.GetButtonUp("Fire1") && m_NoteTotalList.Count > 10)	
		{
			//그리드의 높이보다 300정도 높아야만 밑으로 오늘 분기문이다.
			if(m_Panel.gameObject.transform.localPosition.y > (m_GridHeight - 300))
			{
				// Fires on each button release in the main list with more than 10 notes once the
				// panel has scrolled within 300 of the grid height; with a 960-high grid that
				// means y above 660.
				Click_Event();
			}
		}
	}

	//스프링이 안되서 스프링을 조금 지연후 호출해준다.
	IEnumerator SpringStart()
	{
		yield return new WaitForSeconds(0.7f);
		// The target uses the height from before this page was appended, so the panel springs to
		// 22 above where the previous list ended; the height is updated only afterwards, for the
		// next page.
		m_PanelSpring.target = new Vector3(198.5f , m_GridHeight - 22 , 0f);				
		m_PanelSpring.enabled = true;

		//다음 리스트갯수를 구한다음 다음 스프링을 위해 높이값을 갱신시켜간다.
		m_GridHeight = m_Grid.cellHeight * m_Grid.transform.childCount; 
	}

	/// <summary>
	/// One flag drives both the spin in Update and the spinner's visibility.
	/// </summary>
	public void FindingProgressRun(bool flag)
	{
		m_FindingFlag = flag;
		m_FindingImg.enabled = flag;
	}

	//우편함 오픈버튼
	void Click_Move(GameObject obj)
	{
		SoundMgr.instance.UISoundPlay(2000);

		// From the main list the top button opens a blank compose view; from any other mode it
		// reopens the main list, which also requests page 0 again.
		switch(m_NoteType)
		{
		case NOTETYPE.MAIN:
			Note_TypeState(NOTETYPE.SEND_NEW);
			break;
		case NOTETYPE.SEND_NEW:
		case NOTETYPE.SEND_ANSWER:
		case NOTETYPE.DETAIL:
		case NOTETYPE.SEND_LOOKUSER:
			Open(true,NOTETYPE.MAIN);
			break;
		}
	}

	//쪽지 디테일정보
	void Click_NoteDetailInfo(GameObject obj)
	{
		SoundMgr.instance.UISoundPlay(2000);
		Util.DebugLog("Click_NoteDetailInfo");

		NoteInfo NoteInfoM = obj.transform.GetComponent<NoteInfo>();

		// The row is stored before the null check because Set_GMType and the later button handlers
		// read m_TempNoteInfo.
		m_TempNoteInfo = obj.transform.GetComponent<NoteInfo>();

		if(NoteInfoM == null)
		{
			Debug.LogError("NoteInfo == null");
			return;
		}

		//디테일 보기는 무조건 한번정보 받아오면 읽었음으로 
		if(NoteInfoM.m_NoteDataInfo.m_bReadState == true)
		{
			//쪽지 확인했다고 보내주기
			MessageGenerator.instance.ReqReadNote(NoteInfoM.m_NoteDataInfo.m_llNoteIndex);

			//그리고 New표시 없에주기
			NoteInfoM.m_NoteDataInfo.m_bReadState = false;
			// A read state of true means unread here, since Set_NewCheck shows the New mark for
			// true; clearing it hides the mark without a list reload.
			NoteInfoM.Set_NewCheck();
		}

		Note_TypeState(NOTETYPE.DETAIL);

		m_DetailTime.text = NoteInfoM.m_NoteDataInfo.m_strSendTime;

		// Sender type 2 gets the operator panel and type 1 the reply panel; any other type leaves
		// both panels as they were.
		switch(NoteInfoM.m_NoteDataInfo.m_cSendUserType)
		{
		case 2: // 운영자
			//쪽지버튼
			m_GMDetails.SetActiveRecursively(true);
			m_UserDetails.SetActiveRecursively(false);

			// m_GMType is kept for Click_DetailLeft.
			m_GMType = Get_GMType(NoteInfoM.m_NoteDataInfo.m_strSendMessage);

			Set_GMType(m_GMType);
			break;
		case 1: //유저
			//답장보기
			m_GMDetails.SetActiveRecursively(false);
			m_UserDetails.SetActiveRecursively(true);
			
			m_LeftBtn_Lebel.text = NoteMessageTID[1];

			m_UserDetailMsg.text = NoteInfoM.m_NoteDataInfo.m_strSendMessage;
			break;
		}
	}

	//GM메시지 타입타악~분류대바아앙~OKOKOK
	int Get_GMType(string sendMsg)
	{
		// Reads the first '#' field, so "3#text#key" gives 3; any field other than 1 to 4 gives 0,
		// which Set_GMType and Event_DetailLeftClick have no case for.
		int ReturnType = 0;

		// Splits on the char '#'; a message without '#' yields a single field.
		string[] TmpMSG = sendMsg.Split("#"[0]);

		switch(TmpMSG[0])
		{
		case "1":
			ReturnType = 1;
			break;
		case "2":
			ReturnType = 2;
			break;
		case "3":
			ReturnType = 3;
			break;
		case "4":
			ReturnType = 4;
			break;
		}

		return ReturnType;
	}

	//타입별로 셋팅하기
	void Set_GMType(int type)
	{
		string[] TmpMsg = m_TempNoteInfo.m_NoteDataInfo.m_strSendMessage.Split("#"[0]);

		// Field 1 is the text, so operator messages need at least one '#'.
		m_GMDetailMsg.text = TmpMsg[1];
		// The received image starts hidden and is shown only for an item note already claimed.
		m_GetItmeImg.enabled = false;

		switch(type)
		{
		case 1:
			ItemTemplateData mTemplate = ItemTemplateManager.instance.FindItemTemplate(m_TempNoteInfo.m_NoteDataInfo.m_nItemTID);

			if(mTemplate == null)
			{
				Debug.LogError("Not Found ItemTemplateData");
				return;
			}

			// false here means the item is already claimed; Get_Item sets the same false after a
			// successful claim.
			if(!m_TempNoteInfo.m_NoteDataInfo.m_bItemReceiveState)	//이미 아이템을 받은 상태.
			{
				m_LeftBtn_Hidden.SetActiveRecursively(false);
				m_GetItmeImg.enabled =true;
			}



			m_GMItemName.text = mTemplate.text_ItemName;

			// Gold of subtype 1 shows the bare count; every other item adds the counter suffix
			// text after the count.
			if(mTemplate.int_ItemType == ITEM_TYPE.ITEM_TYPE_GOLD)
			{
				if(mTemplate.int_ItemSubType == 1)
				{
					m_GMItemCount.text = m_TempNoteInfo.m_NoteDataInfo.m_nItemCount.ToString();
				}
				else
				{
					m_GMItemCount.text = m_TempNoteInfo.m_NoteDataInfo.m_nItemCount.ToString() + MessageStringManager.instance.FindMessageText(128024); //128024 개
			
				}
			}
			else
			{
				m_GMItemCount.text = m_TempNoteInfo.m_NoteDataInfo.m_nItemCount.ToString() + MessageStringManager.instance.FindMessageText(128024);	//128024 개
			}

			// The prefab is picked by the template's base-name field and the sprite by its
			// atlas-name field.
			CreateIconImage(m_GMItemIcon,mTemplate.text_IconAtlasesName,mTemplate.text_IconAtlasesBaseName);
			//받기
			m_LeftBtn_Lebel.text = NoteMessageTID[3];

			break;
		// Types 2 and 3 hide the item box and keep the left button for a link.
		case 2: //업데이트
		case 3: //점검
			m_GMItemInfo.SetActiveRecursively(false);
			//확인  - 텍스트는 스트링테이블 참조
			m_LeftBtn_Lebel.text = NoteMessageTID[4];
			break;
		// Type 4 hides both the item box and the left button, so nothing further is sent.
		case 4: //단순메시지
			m_GMItemInfo.SetActiveRecursively(false);
			//버튼없음
			m_LeftBtn_Hidden.SetActiveRecursively(false);
			break;
		}
	}

	//누구에게 답장
	public void Set_SendAnswer(string UserName)
	{
		// The inputs are filled before Open because SEND_ANSWER mode, unlike SEND_NEW, leaves them
		// untouched.
		m_NickNameInput.text = UserName;
		m_SendMsgInput.text = string.Empty;
		Open(true,NOTETYPE.SEND_ANSWER);
	}

	public void Set_UserInfoLookAndSend(string UserName)
	{
		// SEND_LOOKUSER also keeps the inputs, so the nickname set here survives the mode switch.
		m_NickNameInput.text = UserName;
		m_SendMsgInput.text = string.Empty;
		Open(true,NOTETYPE.SEND_LOOKUSER);
	}

	//쪽지창 닫아버려야할때 호출
	void Click_Close()
	{
		SoundMgr.instance.UISoundPlay(2003);
		Open(false,NOTETYPE.NONE);
		
		//MagBoxEvent 완료용
		if (GUIMgr.instance.pNewHUDChatWindow != null)
		{
			// After closing, the chat view is turned back on when the chat window exists.
			GUIMgr.instance.pNewHUDChatWindow.SetActiveChattingView(true);
			GUIMgr.instance.pNewHUDChatWindow.ToggleChatViewMessage(false);
		}
	}

	//쪽지 입력창 리셋
	public void Reset_SendNote()
	{
		// Clears only the message text; the recipient stays.
		m_SendMsgInput.text = string.Empty;
	}


	//전송버튼 클렉
	void Click_MsgSend()
	{
		SoundMgr.instance.UISoundPlay(2001);

		//메시지가 널값이면 센딩금지
		if(string.IsNullOrEmpty(m_SendMsgInput.text))
		{
			Util.DebugLog("Message Null");
			return;
		}

		//내 닉네임이면 센딩금지
		if(m_NickNameInput.text == DataMgr.instance.m_MyInfo.GetUserName())
		{

			Util.DebugLog("My Name Cna Not Send");
			return;
		}

		string SendMsg = string.Empty;

		//운영자일때는 조건이 있다. 꼭style 맞출것
		//case 1 : 아이템
		//case 2 : 업데이트
		//case 3 : 점검
		//case 4 : 단순메시지

		if(DataMgr.instance.GetUserType() == 2)
		{
			// The "4#" prefix makes the receiver's Get_GMType read type 4, a plain operator
			// message, and lets Set_UserMessage and Set_GMType find the text in field 1; "hello"
			// becomes "4#hello".
			SendMsg = "4#" + m_SendMsgInput.text;
		}
		else
		{
			SendMsg = m_SendMsgInput.text;
		}


		//메시지 전송
		MessageGenerator.instance.ReqSendNewNote(m_NickNameInput.text,SendMsg);
		
		//로딩 시작
		FindingProgressRun(true);
	}

	//삭제 메시지창용 버튼
	void Click_Delete()
	{
		SoundMgr.instance.UISoundPlay(2001);
		Util.DebugLog("Delete Index : " + m_TempNoteInfo.m_NoteDataInfo.m_llNoteIndex);
		
		// Nothing is deleted here; the box reports the choice back to this object through the
		// named callbacks.
		GUIMessageBoxElementAddMessageString data = new GUIMessageBoxElementAddMessageString();
		data.m_Type = GUIMessageBox.eBOXTYPE.NORMAL_TWO_BUTTON;
		data.m_DelayTime = 0.0f;
		data.m_TitleMessageID = 128019; //title: 우편 삭제
		data.m_LeftFuncName = "OnNote_Delete";
		data.m_RightFuncName = "OnNormal_CANCEL";
		// The text is the sender's nickname followed by a localized suffix.
		data.m_MessageString = m_TempNoteInfo.m_NoteDataInfo.m_strSendUserNick + MessageStringManager.instance.FindMessageText(128020);			
		data.m_DataObject = gameObject;
		NGUIMgr.OpenMessageBox(data);
	}

	//쪽지 디테일 정보 오픈후 왼쪽버튼 눌럿을때
	void Click_DetailLeft()
	{
		SoundMgr.instance.UISoundPlay(2001);
		
		// Operator notes act on m_GMType; user notes open a reply addressed to the row's nickname
		// label.
		switch(m_TempNoteInfo.m_NoteDataInfo.m_cSendUserType)
		{
		case 2: //운영자
			Event_DetailLeftClick(m_GMType);
			break;
		case 1: //유저면
			Set_SendAnswer(m_TempNoteInfo.m_NickName.text);
			break;
		}		
	}

	void Event_DetailLeftClick(int Type)
	{
		// Types come from the first '#' field; 2 and 3 read a third field, so those messages need
		// at least two '#' separators.
		switch(Type)
		{
		case 1:
			//ITEM 받기
			//서버에 메시지 전송
			MessageGenerator.instance.ReqReceiveNoteItem(m_TempNoteInfo.m_NoteDataInfo.m_llNoteIndex);
			break;
		case 2:
			Util.DebugLog("Move UI Link");
			string[] TmpMsgUI = m_TempNoteInfo.m_NoteDataInfo.m_strSendMessage.Split("#"[0]);
			// The third field is parsed as an integer and cast to the link type; a non-numeric
			// field throws FormatException.
			Note_DataManager.instance.UI_Link((NOTE_LINK_TYPE)int.Parse(TmpMsgUI[2]));
			break;
		case 3:
			Util.DebugLog("Move URL Link");
			string[] TmpMsg = m_TempNoteInfo.m_NoteDataInfo.m_strSendMessage.Split("#"[0]);
			
			// The third field is a lookup key: when Note_DataManager returns a key, the address
			// comes from it and the key is appended as a query; otherwise the field itself is
			// opened after the http scheme.
			string Temp_KEY = Note_DataManager.instance.Get_URL_Key(TmpMsg[2]);			
			
			if(string.IsNullOrEmpty(Temp_KEY) == false)
			{
				string Temp_WWW = Note_DataManager.instance.Get_URL_String(TmpMsg[2]);
				Util.DebugLog("Open :: http://" + Temp_WWW);
				
				Application.OpenURL("http://" + Temp_WWW + "?key=" + Temp_KEY);
			}
			else
			{
				Application.OpenURL("http://" + TmpMsg[2]);
			}
			break;
		case 4:
			//쪽지 파괴압
			//다른 작업없음
			break;
		}
	}


	//이벤트 호출용
	void Click_Event() 
	{
		// Pages 1 through m_PageMax, which is 4, can follow page 0; past that the call does
		// nothing.
		if(m_CurrentListPageNum < m_PageMax)
		{
			m_CurrentListPageNum++;		

			//데이터 요청
			MessageGenerator.instance.ReqNoteList(m_CurrentListPageNum);
		}
	}
	
	
	//페이지네이션
	public void Set_AddPageList(List<TNote> NoteList)
	{	
		FindingProgressRun(false);

		//한 페이지당 리스트가 데이터가 0이면 더이상 요청할 페이지가 없는것이다.
		if(NoteList.Count == 0)
		{
			// An empty page undoes the increment from Click_Event, so the next scroll release asks
			// for the same page again.
			m_CurrentListPageNum--;
			return;
		}

		// As in SetData, notes of sender type 0 are never listed.
		foreach(var Item in NoteList)
		{
			if(Item.m_cSendUserType == 0)
				continue;

			m_NoteTotalList.Add(Item);
		}


		Util.DebugLog("Current Toal List :: " + m_NoteTotalList.Count);

		// Same pool resize as SetData, but the list was appended to, so normally only new rows are
		// created.
		if(m_NoteTotalList.Count != m_NoteInfoData.Count)
		{
			if(m_NoteTotalList.Count > m_NoteInfoData.Count)
			{
				for( int i = m_NoteInfoData.Count ; i < m_NoteTotalList.Count; i++)
				{
					AddElement();										
				}
			}
			else
			{
				int count = m_NoteInfoData.Count;
				while (count > m_NoteTotalList.Count)
				{	
					DeleteElement(--count);
				}
			}
		}

		RefreshInfo();
		
		m_Grid.Reposition();
		// The grid height is not recomputed here; SpringStart aims at the old height and updates
		// it after the delay.
		StartCoroutine(SpringStart());
	}

	
	//보상받기 성공인경우
	public void Get_Item(TItem ReceiveItem)
	{
		//아이템 보상 메시지 띄우고
		ItemTemplateData mTemplate = ItemTemplateManager.instance.FindItemTemplate(ReceiveItem.m_nItemTemplateID);
		
		if(mTemplate == null)
		{
			Debug.LogError("Not Found ItemTemplateData");
			return;
		}
		
		// false marks the item as claimed, the same test Set_GMType uses when this note is
		// reopened.
		m_TempNoteInfo.m_NoteDataInfo.m_bItemReceiveState = false;
		m_LeftBtn_Hidden.SetActiveRecursively(false);
		m_GetItmeImg.enabled = true;
		
		GUIMessageBoxElementAddMessageString data = new GUIMessageBoxElementAddMessageString();
		data.m_Type = GUIMessageBox.eBOXTYPE.NORMAL_ONE_BUTTON;
		data.m_DelayTime = 0.0f;
		data.m_TitleMessageID = 128021; //title: 보상 받기
		data.m_LeftFuncName = "OnNormal_CANCEL";
		data.m_MessageString = mTemplate.text_ItemName + MessageStringManager.instance.FindMessageText(128023);
		
		data.m_DataObject = gameObject;
		NGUIMgr.OpenMessageBox(data);
		
		return;	
	}
	
	//쪽지 삭제
	public void DeleteNote(int DelIndex)
	{
		//신규여부 검사 판별
		Note_DataManager.instance.NewNoteFlag = true;
		//메인윈도우 열어주기
		Open(true,NOTETYPE.MAIN);
		
		//예전 UI 삭제
		NGUITools.Destroy(m_NoteInfoData[0].gameObject);
		// Rows are interchangeable because RefreshInfo rebinds every row by index, so removing the
		// first row plus the matching note keeps the counts equal.
		m_NoteInfoData.RemoveAt(0);
		
		
		Util.DebugLog("1 : " + m_NoteTotalList.Count);
		//리스트 삭제
		TNote Msg = new TNote();
		
		foreach(var item in m_NoteTotalList)
		{
			if(item.m_llNoteIndex == DelIndex)
			{
				Msg = item;
				break;
			}
		}
		
		m_NoteTotalList.Remove(Msg);
		Util.DebugLog("2 : " + m_NoteTotalList.Count);
		//새로운 UI 갱신

		RefreshInfo();
		
		m_Grid.Reposition();
		m_GridHeight = m_Grid.cellHeight * m_Grid.transform.childCount; 



		// Exactly 10 rows left triggers the next-page request that Update sends only when there
		// are more than 10 notes.
		if(m_NoteInfoData.Count == 10)
		{

			Click_Event();
		}
	}
	
	
	void CreateIconImage(UISprite TmpSprite, string ImageName, string AtlasName)
	{
		// An empty sprite name hides the sprite; a missing prefab leaves it unchanged.
		if(string.IsNullOrEmpty(ImageName))
		{
			TmpSprite.enabled = false;
			return;
		}
		
		GameObject mPrefab =IconPrefabManager.instance.GetIconPrefabObject(AtlasName);
		if (mPrefab == null)
		{
			Debug.LogError("Not Found IconPrefab");
			return;
		}
		
		UIAtlas ItemIconAtlas = mPrefab.GetComponent<UIAtlas>();				
		
		TmpSprite.atlas = ItemIconAtlas;		
		
		if(TmpSprite.atlas != null)
		{
			// If the atlas has no such sprite, the previous name and enabled state remain.
			UIAtlas.Sprite asSprite = TmpSprite.atlas.GetSprite(ImageName);
			
			if(asSprite != null)
			{
				TmpSprite.enabled = true;
				TmpSprite.spriteName = ImageName;		
				TmpSprite.MakePixelPerfect();
			}
		}
	}

}
