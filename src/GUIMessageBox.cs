/*
 * Drives a set of popup boxes, one pre-assigned GUIMessageBoxController per eBOXTYPE flag.
 * OpenMessageBox fills a controller with text and the names of its left, right and time-out
 * callbacks, arms a countdown for some types, then opens it after a delay. The bitmask
 * m_CurBoxType records which boxes are open, and Close clears it. The On* handlers each take the
 * box type, act on game, network or UI managers, and usually end by calling Close. Start must run
 * first: when any controller field is unassigned, opening and clearing only log. m_DataObject
 * carries the context object from the most recent open to the handler that later reads it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Nettention.Proud;

public class GUIMessageBox : MonoBehaviour
{
	/// <summary>
	/// Each member holds its own bit, so several open boxes can share one m_CurBoxType value. OK
	/// has the same value as NORMAL_ONE_BUTTON, so GetMessageBox maps it to the same controller.
	/// </summary>
	[Flags]
	public enum eBOXTYPE
	{		
		NONE					= 0,
		NORMAL_ONE_BUTTON		= (1 << 0),		// 사용중 (확인)
		NORMAL_TWO_BUTTON		= (1 << 1),		// 사용중 (예 / 아니오)
		STAGE_CLEAR				= (1 << 2),		// 사용중 (클리어)
		STAGE_DEAD				= (1 << 3),		// 사용중 (사망)
		GOTO_TOWN				= (1 << 4),		// 사용중 (마을이동),
		JOIN_FRIEND				= (1 << 5),
		PARTY_REQ_BTN			= (1 << 6),		//사용중
		PARTY_ACCEPT_BTN		= (1 << 7),		//사용중
		PARTY_JOIN_BTN			= (1 << 8),		//사용중
		PARTY_NONE_BTN			= (1 << 9),		//사용중 (취소)
		PARTY_TWO_BTN			= (1 << 10),	//사용중
		GUESTMessage_TWO_BTN	= (1 << 11),	
		OK						= NORMAL_ONE_BUTTON,	// the one-button (확인) box, GUIMessageBoxElement's default type
	}

	/// <summary>
	/// Set once in Start from ConnectWidget. While false, both OpenMessageBox overloads,
	/// AllClearBox and several handlers log and return without doing anything else.
	/// </summary>
	bool m_ConnectWidget = false;
	/// <summary>
	/// Bitmask of the boxes opened and not yet closed. OpenMessageBox ORs the type in, Close masks
	/// it out, and CheckActiveBox reads it.
	/// </summary>
	eBOXTYPE m_CurBoxType = eBOXTYPE.NONE;

	/// <summary>
	/// Countdown value for STAGE_DEAD and GOTO_TOWN, where it feeds both SetDeadTime and
	/// SetUpdateTime. JOIN_FRIEND receives it through SetUpdateTime only.
	/// </summary>
	float m_ContinueTime		= 10.0f;		// 사망시 다시할래 여부 타임
	/// <summary>
	/// Countdown used only for PARTY_JOIN_BTN, and only by the first OpenMessageBox overload.
	/// </summary>
	float m_ContinueTimeJoin	= 4.0f;
	public GUIMessageBoxController m_ObjNormalOneBtn;			// 사용중 (확인)
	public GUIMessageBoxController m_ObjNormalTwoBtn;			// 사용중 (예 / 아니오)
	public GUIMessageBoxController m_ObjStageClear;				// 사용중 (클리어)
	public GUIMessageBoxController m_ObjStageDead;				// 사용중 (사망)
	public GUIMessageBoxController m_ObjGotoTown;				// 사용중 (마을이동)
	public GUIMessageBoxController m_ObjJoinFriend;
	public GUIMessageBoxController m_ObjPartyReqBtn;			//유저가 파티 초대
	public GUIMessageBoxController m_ObjPartyAcceptBtn;			//초대 받은 자
	public GUIMessageBoxController m_ObjPartyJoinBtn;			//대기방에서 참가
	public GUIMessageBoxController m_ObjPartyNoneBtn;			//대기방에서 참가안함 / 초대 거절
	public GUIMessageBoxController m_ObjPartyTwoBtn;			//대기방에서 레이드 입장
	public GUIMessageBoxController m_ObjGUESTTwoBtn;			//예 아니오


	/// <summary>
	/// Context object for the box opened most recently. Every open overwrites it, so a handler sees
	/// the object passed to the last OpenMessageBox call. Handlers fetch their component from it
	/// with GetComponent.
	/// </summary>
	public GameObject m_DataObject;
	/// <summary>
	/// Cast to int to give the countdown for PARTY_REQ_BTN and PARTY_ACCEPT_BTN. Its numeric value
	/// comes from the WAITROOM_INVITE definition.
	/// </summary>
	WAITROOM_INVITE InviteTime = WAITROOM_INVITE.INVITE_LOCK_REMAIN_SEC;
	/// <summary>
	/// Returns true if any bit of type is set in the mask. With STAGE_DEAD and GOTO_TOWN open,
	/// CheckActiveBox(GOTO_TOWN) is true, and a combined argument is true when any one of its boxes
	/// is open. NONE gives false.
	/// </summary>
	public bool CheckActiveBox(eBOXTYPE type)
	{
		if((m_CurBoxType&type)!=0 )	return true;

		return false;
	}

	// Use this for initialization
	void Start () {
		// The connection check has to happen before AllClearBox, because AllClearBox and every
		// open depend on m_ConnectWidget. With all controllers assigned, every box is then hidden
		// and its bit cleared.
		m_ConnectWidget = ConnectWidget();
		AllClearBox();
	}
	
	/// <summary>
	/// Stops at the first unassigned controller and returns false. A single missing field therefore
	/// disables the whole component.
	/// </summary>
	bool ConnectWidget()
	{
		if( m_ObjStageClear == null )	return false;
		if( m_ObjStageDead == null )	return false;
		if( m_ObjNormalOneBtn == null )	return false;
		if( m_ObjNormalTwoBtn == null )	return false;
		if( m_ObjGotoTown == null ) 	return false;
		if( m_ObjJoinFriend == null ) 	return false;
		if( m_ObjPartyReqBtn == null ) 	return false;
		if( m_ObjPartyAcceptBtn == null ) 	return false;
		if( m_ObjPartyJoinBtn == null ) 	return false;
		if( m_ObjPartyNoneBtn == null ) 	return false;
		if( m_ObjPartyTwoBtn == null ) 	return false;
		if( m_ObjGUESTTwoBtn == null ) 	return false;
		return true;
	}

	/// <summary>
	/// Closes the twelve types one at a time. A combined mask would reach GetMessageBox's default
	/// case, so no controller would be hidden.
	/// </summary>
	public void AllClearBox()
	{
		if( m_ConnectWidget == false )
		{
			Util.DebugLog("GUIMessageBox Connect fail : AllClearBox()");
			return;
		}
		Close(eBOXTYPE.GOTO_TOWN);
		Close(eBOXTYPE.NORMAL_ONE_BUTTON);
		Close(eBOXTYPE.NORMAL_TWO_BUTTON);
		Close(eBOXTYPE.STAGE_CLEAR);
		Close(eBOXTYPE.STAGE_DEAD);
		Close(eBOXTYPE.JOIN_FRIEND);
		Close(eBOXTYPE.PARTY_REQ_BTN);
		Close(eBOXTYPE.PARTY_ACCEPT_BTN);
		Close(eBOXTYPE.PARTY_JOIN_BTN);
		Close(eBOXTYPE.PARTY_NONE_BTN);
		Close(eBOXTYPE.PARTY_TWO_BTN);
		Close(eBOXTYPE.GUESTMessage_TWO_BTN);
	}

	/// <summary>
	/// Matches exact values only. A single flag returns its controller, while NONE or any combined
	/// mask falls to default and returns null.
	/// </summary>
	GUIMessageBoxController GetMessageBox(eBOXTYPE type)
	{
		switch (type) {
		case eBOXTYPE.NORMAL_ONE_BUTTON:		return m_ObjNormalOneBtn;
		case eBOXTYPE.NORMAL_TWO_BUTTON:		return m_ObjNormalTwoBtn;
		case eBOXTYPE.STAGE_CLEAR:				return m_ObjStageClear;
		case eBOXTYPE.STAGE_DEAD:				return m_ObjStageDead;
		case eBOXTYPE.GOTO_TOWN:				return m_ObjGotoTown;
		case eBOXTYPE.JOIN_FRIEND:				return m_ObjJoinFriend;
		case eBOXTYPE.PARTY_REQ_BTN:			return m_ObjPartyReqBtn;
		case eBOXTYPE.PARTY_ACCEPT_BTN:			return m_ObjPartyAcceptBtn;
		case eBOXTYPE.PARTY_JOIN_BTN:			return m_ObjPartyJoinBtn;
		case eBOXTYPE.PARTY_NONE_BTN:			return m_ObjPartyNoneBtn;
		case eBOXTYPE.PARTY_TWO_BTN:			return m_ObjPartyTwoBtn;
		case eBOXTYPE.GUESTMessage_TWO_BTN:		return m_ObjGUESTTwoBtn;		
		default: 								return null;
		}
	}

	/// <summary>
	/// The flag is added to m_CurBoxType before the controller lookup. A type with no controller
	/// therefore still sets its bits, and the method returns without opening anything.
	/// </summary>
	public void OpenMessageBox(eBOXTYPE type, float delayTime, string leftFuncName, string rightFuncName, string timeEndFuncName, string msg, string titleMsg, string leftBtnMsg, string rightBtnMsg, GameObject dataObject,bool Raid)
	{
		if( m_ConnectWidget == false )
		{
			Util.DebugLog("GUIMessageBox Connect fail : AllClearBox()");
			return;
		}
		
		m_CurBoxType |= type;
		GUIMessageBoxController ObjBox = GetMessageBox(type);
		if( ObjBox == null )
		{
			return;
		}
		
		// Text and callback names are stored before the per-type timer setup and the final
		// InvokeOpen, so the box is fully configured when it opens.
		ObjBox.SetMessage(msg, titleMsg, leftBtnMsg, rightBtnMsg);

		ObjBox.m_LeftFuncName	  = leftFuncName;
		ObjBox.m_RightFuncName 	  = rightFuncName;
		ObjBox.m_TimeEndFuncName  = timeEndFuncName;

		// Both branches amount to plain assignment. A null dataObject clears the context left by
		// the previous box.
		if( dataObject != null )		m_DataObject = dataObject;
		else							m_DataObject = null;

		
		// STAGE_DEAD and GOTO_TOWN get a death time and a running timer, both from m_ContinueTime.
		// JOIN_FRIEND gets the timer only. Request and accept use InviteTime and join uses
		// m_ContinueTimeJoin; these three also hide the complete image and start the tween.
		// PARTY_NONE_BTN and PARTY_TWO_BTN only tween, and every other type opens with no timer.
		switch (type) 
		{
		case eBOXTYPE.STAGE_DEAD:		// 스테이지 사망 팝업
			ObjBox.SetDeadTime(m_ContinueTime);
			ObjBox.SetActiveUpdateTime(true);
			ObjBox.SetUpdateTime(m_ContinueTime);
			break;
			
		case eBOXTYPE.GOTO_TOWN:		// 마을 이동 팝업
			ObjBox.SetDeadTime(m_ContinueTime);
			ObjBox.SetActiveUpdateTime(true);
			ObjBox.SetUpdateTime(m_ContinueTime);			
			break;
			
		case eBOXTYPE.JOIN_FRIEND:
			ObjBox.SetUpdateTime(m_ContinueTime);
			ObjBox.SetActiveUpdateTime(true);
			break;

		case eBOXTYPE.PARTY_REQ_BTN:		//초대 버튼
			ObjBox.SetUpdateTime((int)InviteTime);
			ObjBox.SetActiveUpdateTime(true);
			ObjBox.Set_CompleteImgEnable(false);
			ObjBox.SetTween();
			break;
		case eBOXTYPE.PARTY_ACCEPT_BTN:		//초대 수락 버튼
			ObjBox.SetUpdateTime((int)InviteTime);
			ObjBox.SetActiveUpdateTime(true);
			ObjBox.Set_CompleteImgEnable(false);
			ObjBox.SetTween();
			break;
		case eBOXTYPE.PARTY_JOIN_BTN:				// 대기방에서 참가 버튼
			ObjBox.SetUpdateTime(m_ContinueTimeJoin);
			ObjBox.SetActiveUpdateTime(true);
			ObjBox.Set_CompleteImgEnable(false);
			ObjBox.SetTween();
			break;
		case eBOXTYPE.PARTY_NONE_BTN:
		case eBOXTYPE.PARTY_TWO_BTN:
			ObjBox.SetTween();
			break;
		}
		// Opening is the last step and is passed delayTime unchanged.
		ObjBox.InvokeOpen(delayTime);		
	}

	/// <summary>
	/// Follows the same flow as the other overload, but its timer switch covers only STAGE_DEAD,
	/// GOTO_TOWN and JOIN_FRIEND. Party types opened here get no countdown and no tween.
	/// </summary>
	public void OpenMessageBox(eBOXTYPE type, float delayTime, string leftFuncName, string rightFuncName, string timeEndFuncName, string msg, string titleMsg, string leftBtnMsg, string rightBtnMsg, GameObject dataObject, int size, Color color)
	{
		if( m_ConnectWidget == false )
		{
			Util.DebugLog("GUIMessageBox Connect fail : AllClearBox()");
			return;
		}
		
		m_CurBoxType |= type;
		GUIMessageBoxController ObjBox = GetMessageBox(type);
		if( ObjBox == null )
		{
			return;
		}
		
		ObjBox.SetMessage(msg, titleMsg, leftBtnMsg, rightBtnMsg);
		
		ObjBox.m_LeftFuncName	  = leftFuncName;
		ObjBox.m_RightFuncName 	  = rightFuncName;
		ObjBox.m_TimeEndFuncName  = timeEndFuncName;
		
		if( dataObject != null )		m_DataObject = dataObject;
		else							m_DataObject = null;
		
		
		switch (type) 
		{
		case eBOXTYPE.STAGE_DEAD:		// 스테이지 사망 팝업
			ObjBox.SetDeadTime(m_ContinueTime);
			ObjBox.SetActiveUpdateTime(true);
			ObjBox.SetUpdateTime(m_ContinueTime);
			break;
			
		case eBOXTYPE.GOTO_TOWN:		// 마을 이동 팝업
			ObjBox.SetDeadTime(m_ContinueTime);
			ObjBox.SetActiveUpdateTime(true);
			ObjBox.SetUpdateTime(m_ContinueTime);			
			break;
			
		case eBOXTYPE.JOIN_FRIEND:
			ObjBox.SetUpdateTime(m_ContinueTime);
			ObjBox.SetActiveUpdateTime(true);
			break;
		}
		ObjBox.InvokeOpen(delayTime);		
	}

	///////////////////////////////////////////////////////////////////
	/// 외부에서 닫기
	///////////////////////////////////////////////////////////////////
	public void Close(eBOXTYPE type)
	{
		// The bits are cleared before the lookup, so the mask is updated even when no controller
		// matches. For a combined mask every included bit is cleared, but no box is hidden. A
		// matched box is hidden and its timer stopped.
		m_CurBoxType &= ~type;

		GUIMessageBoxController ObjBox = GetMessageBox(type);
		if( ObjBox != null )
		{
			ObjBox.SetActive(false);
			ObjBox.SetActiveUpdateTime(false);
		}
	}

	/// <summary>
	/// 스테이지 성공
	/// </summary>
	/// <param name="type">Type.</param>
	void OnClear_Stage(eBOXTYPE type)
	{
		if( m_ConnectWidget == false )
		{
			Util.DebugLog("GUIMessageBox Connect fail : OnClear_Stage()");
			return;
		}
		// Only closes the box, and only when the widgets are connected.
		Close(type);
	}

	/////////////////////////////////////////////////////////////////
	/// 스테이지 성공: 다음 
	/////////////////////////////////////////////////////////////////
	void OnClear_Town(eBOXTYPE type)
	{
		if( m_ConnectWidget == false )
		{
			Util.DebugLog("GUIMessageBox Connect fail : OnClear_Town()");
			return;
		}
		Close(type);
	}
	
	/////////////////////////////////////////////////////////////////
	/// 스테이지 실패: 다음 의사
	/////////////////////////////////////////////////////////////////
	void OnDead_Continue(eBOXTYPE type)
	{
		if( m_ConnectWidget == false )
		{
			Util.DebugLog("GUIMessageBox Connect fail : OnDead_Continue()");
			return;
		}

		// The continue choice is reported to MessageGenerator before the box is hidden. A
		// disconnected component does neither.
		MessageGenerator.instance.OnSelectDie(DieSelectType.eContinue);
		
		Close(type);
	}


	void OnDead_Giveup(eBOXTYPE type)
	{
		if( m_ConnectWidget == false )
		{
			Util.DebugLog("GUIMessageBox Connect fail : OnDead_Giveup()");
			return;
		}
		
		// Reports the give-up choice, then closes.
		MessageGenerator.instance.OnSelectDie(DieSelectType.eGiveUp);
		
		Close(type);
	}

	/////////////////////////////////////////////////////////////////
	/// 일반 메세지 박스 종료
	/////////////////////////////////////////////////////////////////
	void OnNormal_OK(eBOXTYPE type)
	{
		Close(type);
	}

	/////////////////////////////////////////////////////////////////
	/// 일반 메세지 박스 종료 (예 / 아니오)
	/////////////////////////////////////////////////////////////////
	void OnNormal_CANCEL(eBOXTYPE type)
	{
		Close(type);
	}

	/// <summary>
	/// Only writes a log line. Unlike the other handlers, it leaves the box and m_CurBoxType as
	/// they are.
	/// </summary>
	void OnNormal_NO(eBOXTYPE type)
	{
		AndroidManager.instance.AndroidLog("Click OnNormal_No");
	}

	/////////////////////////////////////////////////////////////////
	/// @ 친구 하트 선물 받지 않기
	/////////////////////////////////////////////////////////////////	
	void OnHeartReceiveBlockOn(eBOXTYPE type)
	{
		// The RankInfo component only has to exist; its data is not read. The block request is
		// sent with true here and with false in OnHeartReceiveBlockOff.
		RankInfo rankinfo = m_DataObject.GetComponent<RankInfo>();
		if( rankinfo == null )
		{
			Debug.LogError("info == null");
			return;
		}
		MessageGenerator.instance.ReqUpdateMessageBlock(true);
		
		Close(type);
	}
	void OnHeartReceiveBlockOff(eBOXTYPE type)
	{
		RankInfo rankinfo = m_DataObject.GetComponent<RankInfo>();
		if( rankinfo == null )
		{
			Debug.LogError("info == null");
			return;
		}
		MessageGenerator.instance.ReqUpdateMessageBlock(false);
		
		Close(type);
	}


	/////////////////////////////////////////////////////////////////
	/// @ 친구 하트 보내기
	/////////////////////////////////////////////////////////////////	
	void OnHeartSend(eBOXTYPE type)
	{
		RankInfo rankinfo = m_DataObject.GetComponent<RankInfo>();
		if( rankinfo == null )
		{
			Debug.LogError("info == null");
			return;
		}

		// m_cStatus equal to 3 selects REDUCE_COOLTIME, and any other value sends HEART, to the
		// nickname held by the RankInfo.
		if(rankinfo.m_InfoData.m_cStatus == 3)
			MessageGenerator.instance.ReqSendHeart(rankinfo.m_strNickName, PRESENT_TYPE.REDUCE_COOLTIME);
		else
			MessageGenerator.instance.ReqSendHeart(rankinfo.m_strNickName, PRESENT_TYPE.HEART);
		Close(type);
	}

	/////////////////////////////////////////////////////////////////
	/// @ 선물 보내기
	/////////////////////////////////////////////////////////////////	
	void OnPostHeartSend(eBOXTYPE type)
	{	
		Post post = m_DataObject.GetComponent<Post>();
		if( post == null )
		{
			Debug.LogError("info == null");
			return;
		}

		// The sender nickname must be a key in m_AppMeAndFriendContainer, or the method logs and
		// returns with the box still open.
		string strNick = post.m_CurPostInfo.m_PostInfo.m_strSendNick;
		if( !AndroidManager.instance.m_AppMeAndFriendContainer.ContainsKey(strNick) )
		{
			Debug.LogError("m_AppMeAndFriendContainer["+strNick+"] == null");
			return;
		}

		if(AndroidManager.instance.m_AppMeAndFriendContainer.ContainsKey(strNick))
		{
			// The stored status is cast to SOCIAL_TYPE. SOCIAL_TYPE_CONFIRMED sends
			// REDUCE_COOLTIME, and any other status sends HEART.
			SOCIAL_TYPE status = (SOCIAL_TYPE)AndroidManager.instance.m_AppMeAndFriendContainer[strNick].m_cStatus;
			if(status == SOCIAL_TYPE.SOCIAL_TYPE_CONFIRMED)
				MessageGenerator.instance.ReqSendHeart(strNick,PRESENT_TYPE.REDUCE_COOLTIME);
			else
				MessageGenerator.instance.ReqSendHeart(strNick,PRESENT_TYPE.HEART);
		}
		else
		{
			MessageGenerator.instance.ReqSendHeart(strNick,PRESENT_TYPE.HEART);                  
		}
		
		Close(type);
	}

	/////////////////////////////////////////////////////////////////
	/// 친구 참가 메세지
	/////////////////////////////////////////////////////////////////	
	void OnFriendJoin(eBOXTYPE type)
	{
		// The FriendJoinInfo supplies the target user ID for the log and for the send.
		FriendJoinInfo fri_join_info = m_DataObject.GetComponent<FriendJoinInfo>();
		if( fri_join_info == null )
		{
			Debug.LogError("info == null");
			return;
		}
		AndroidManager.instance.AndroidLog("ReqInviteFriend UserID: "+fri_join_info.m_InfoData.m_strUserID);

		// With m_bKaTokLogin false, nothing is sent and the box simply closes. With it true, the
		// user ID must be in m_FriendContainer, or the method logs and returns with the box left
		// open.
		if(ClientGameDefine.instance.m_bKaTokLogin == true)
		{
			if(AndroidManager.instance.m_FriendContainer.ContainsKey(fri_join_info.m_InfoData.m_strUserID) == true) // Kakao App 사용자인가 
			{
				// A missing INVITE template returns early and the box stays open. Otherwise the
				// template is formatted with this player's name as argument 0.
				string strFormat = KakaoPushStringMgr.instance.GetStringByType(STRING_TYPE.INVITE);
				if(strFormat == null)
				{
					AndroidManager.instance.AndroidLog("KakaoPushString is null, type INVITE");
					return;
				}

				string strMessage = string.Format(strFormat,DataMgr.instance.m_MyInfo.GetUserName());
				// The request kind and the invited user ID are stored on AndroidEventMgr before
				// the send call is made.
				AndroidEventMgr.instance.SetKakaoMsgRequest(AndroidManager.KakaoMsgReqest.SENDINVITE);
				AndroidEventMgr.instance.m_SendInviteUserID = fri_join_info.m_InfoData.m_strUserID;
				AndroidManager.instance.sendKakaoMessage(fri_join_info.m_InfoData.m_strUserID,strMessage, false);
			}
			else
			{
				AndroidManager.instance.AndroidLog("This User is Not -My Off App Friend- UserID : "+fri_join_info.m_InfoData.m_strUserID.ToString());
				Debug.LogError("This User is Not -My Off App Friend- UserID : "+fri_join_info.m_InfoData.m_strUserID.ToString());
				return;
			}
		}
		Close(type);
	}

	/////////////////////////////////////////////////////////////////
	/// @ 하트 선물함으로 선물 옮기기
	/////////////////////////////////////////////////////////////////	
	void OnGetAllHeartToPost(eBOXTYPE type)
	{
		MessageGenerator.instance.ReqGetAllHeartToPost();
		Close(type);
	}

	/////////////////////////////////////////////////////////////////
	/// @ 대기방 입장 승낙
	/////////////////////////////////////////////////////////////////	
	void OnJoinWaitRoom(eBOXTYPE type)
	{
		// Accepting hands control to DataMgr.OnJoinWaitRoom, then closes.
		DataMgr.instance.OnJoinWaitRoom();
		Close(type);
	}

	/////////////////////////////////////////////////////////////////
	/// @ 대기방 입장 거절
	/////////////////////////////////////////////////////////////////	
	void OnNotJoinWaitRoom(eBOXTYPE type)
	{
		//응답 게임 서버
		MessageGenerator.instance.ReqDenyParty(DataMgr.instance.m_SelectJoinInfo.m_strInvitorNickName);
		DataMgr.instance.RemoveJoinInfo();

		Close(type);
	}

	/////////////////////////////////////////////////////////////////
	/// @  대기방에서 파티 입장 참가
	/////////////////////////////////////////////////////////////////	
	void OnParty_JOIN(eBOXTYPE type)
	{
		// Only logs when the PartyInvite component is missing and carries on.
		PartyInvite partyinviteinfo = (NGUIMgr.instance.FindUIComponent("PartyInvite") as PartyInvite);
		if (partyinviteinfo == null)
		{
			Debug.LogError("PartyInvite == null");
		}
		// Only the room master sends ReqStartDungeon, with -1, the room's stage UID and the start
		// zone TID. Every member then has the StageSelectMap collider re-enabled when that
		// component exists.
		if (PartyMgr.instance.IsIamRoomMaster())
		{
			int nTID = PartyMgr.instance.Get_StartZoneTID();
			MessageGenerator.instance.ReqStartDungeon(-1, PartyMgr.instance.m_MyRoomInfo.m_nStageUID,nTID);


		}
		StageSelectMap ImgMenu = (NGUIMgr.instance.FindUIComponent("StageSelectMap") as StageSelectMap);
		if (ImgMenu == null)
		{
			Debug.LogError("ResultScore == null");
		}
		if (ImgMenu != null)
			ImgMenu.Set_Collider(true);
		Close(type);
	}

	/////////////////////////////////////////////////////////////////
	/// @  대기방에서 시전권을 구매하러 이동
	/////////////////////////////////////////////////////////////////	
	void OnParty_SHOPMOVE(eBOXTYPE type)
	{
		//다른 유저가 시전권이 없습니다. 시전권을 구하러 이동하시겠습니까?
		GUIStore ObjStore = (NGUIMgr.instance.FindUIComponent("GUIStore") as GUIStore);
		// Selects the RAIDTICKET store slot when the store component is found. The box closes
		// either way.
		if (ObjStore != null)
		{ 
			ObjStore.EventSelectItemSlot(STORE_SLOT_TYPE.RAIDTICKET);
		}
		Close(type); 
	}

	void OnParty_ITEMUSE(eBOXTYPE type)
	{
		// The stage TID for ReqUseRaidTicket comes from the StageSign on m_DataObject. If that
		// component is missing, the method logs and returns with the box open.
		StageSign StageLocalInfo = m_DataObject.GetComponent<StageSign>();
		if (StageLocalInfo == null)
		{
			Debug.LogError("StageLocalInfo == null");
			return;
		}
		MessageGenerator.instance.ReqUseRaidTicket(StageLocalInfo.m_Stage_BaseData.int_StageTID);
		Close(type);
	}

	/////////////////////////////////////////////////////////////////
	/// @  대기방에서 참가하지 않기
	/////////////////////////////////////////////////////////////////	
	void OnLeaveWaitRoom(eBOXTYPE type)
	{
		// Sends one ReqLeaveWaitRoom per room member whose nickname differs from this player's. An
		// empty list or a solo room sends nothing, and the box still closes.
		foreach (TCharacterElement Member in PartyMgr.instance.GetRoomMemberInfoList())
		{
			if (!DataMgr.instance.m_MyInfo.GetUserName().Equals(Member.m_strNickname))
			{
				MessageGenerator.instance.ReqLeaveWaitRoom(Member.m_strNickname);
			}

		}
		Close(type);
	}

	void OnBuyItem(eBOXTYPE type)
	{		
		// During the ready tutorial, the purchase needs a child named CheckTouchButton under this
		// object. Without it the method returns with no purchase and no close; with it the
		// tutorial's buy-check step is marked first.
		if(GameTutorialManager.ActiveSingleton() && GameTutorialManager.instance.GetCurrentTutorialMode() == GameTutorialManager.eGameTutorialMode.eGameTutorialMode_ReadyTutorial)
		{
			GameObject checkObj = Util.FindChildObjectFromParent(gameObject,"CheckTouchButton");
			if(checkObj == null)
				return;	
			
			GameTutorialManager.instance.SetReadyIndicateButtonCheck(GameTutorialManager.eReadyTutorialBtn.eReadyTutorialBtn_StartBuyCheckButton);
		}
	
		// The GUIStore on m_DataObject supplies the base TID, the buy type and the slot list.
		GUIStore Store = m_DataObject.GetComponent<GUIStore>();
		if( Store == null )
		{
			Debug.LogError("info == null");
			return;
		}

		// 쿠폰 여부 체크
		bool isCoupon = false;
		int couponItemTID = 0;
		// Scans the slots whose StoreBaseTID equals m_nBuyBaseTID and skips slots with no store
		// data. A matching slot with its coupon image enabled switches the buy to a coupon; if
		// several match, the last one's coupon TID wins.
		foreach(GachaSlotData st in Store.m_GachSlotDataList)
		{
			if(st.m_StoreData == null)
				continue;
			if(Store.m_nBuyBaseTID == st.m_StoreData.int_StoreBaseTID)
			{
				if(st.m_CouponCount.enabled == true) // 쿠폰 사용 이미지 Active
				{
					isCoupon = true;
					couponItemTID = st.m_nCouponItemTID;				
				}
			}
		}
		
		// A coupon goes to ReqGachaCoupon. Without one, CASH goes to platform billing with the
		// text_CheckID looked up by base TID, returning with the box open if the lookup fails. Any
		// other buy type is sent to ReqBuyItem with the type cast to sbyte.
		if(isCoupon == false)
		{
			if(Store.m_ItemBuyType == ITEM_BUY_TYPE.CASH)
			{
				Store_AosCashData cashdata = Store_AosCashDataManager.instance.GetTemplateData(Store.m_nBuyBaseTID); 
				if(cashdata == null)
				{
					AndroidManager.instance.AndroidLog("Store_AosCashData == null");
					Debug.LogError("Store_AosCashData == null");
					return;
				}
				AndroidManager.instance.AndroidLog("billingBuyItem");
				AndroidManager.instance.billingBuyItem(cashdata.text_CheckID,string.Empty);
			}
			else
				MessageGenerator.instance.ReqBuyItem(Store.m_nBuyBaseTID, (sbyte)Store.m_ItemBuyType);
		}
		else
		{
			MessageGenerator.instance.ReqGachaCoupon(couponItemTID);
		}
		Close(type);
	}

	
	void OnNeedGold(eBOXTYPE type)
	{
		// Forwards to the gold purchase on HUDMyMiniInfo. If the HUD is not found, the method logs
		// and the box stays open; OnNeedGem and OnNeedHeart follow the same pattern.
		HUDMyMiniInfo info = NGUIMgr.instance.FindUIComponent("HUDMyMiniInfo") as HUDMyMiniInfo;
		if( info == null )
		{
			Debug.LogError("info == null");
			return;
		}
		info.GoldBuy();
		Close(type);
	}

	void OnNeedGem(eBOXTYPE type)
	{
		HUDMyMiniInfo info = NGUIMgr.instance.FindUIComponent("HUDMyMiniInfo") as HUDMyMiniInfo;
		if( info == null )
		{
			Debug.LogError("info == null");
			return;
		}
		info.RubiBuy();
		Close(type);
	}

	void OnNeedHeart(eBOXTYPE type)
	{
		HUDMyMiniInfo info = NGUIMgr.instance.FindUIComponent("HUDMyMiniInfo") as HUDMyMiniInfo;
		if( info == null )
		{
			Debug.LogError("info == null");
			return;
		}
		info.HeartBuy();
		Close(type);
	}

	void OnSellItem(eBOXTYPE type)
	{
		// In the ready tutorial, this only marks the sell-check step, or returns without closing
		// when CheckTouchButton is absent. Outside it, NewInvenMenu is asked for a second
		// confirmation through RealSellQuestion.
		if(GameTutorialManager.ActiveSingleton() && GameTutorialManager.instance.GetCurrentTutorialMode() == GameTutorialManager.eGameTutorialMode.eGameTutorialMode_ReadyTutorial)
		{
			GameObject checkObj = Util.FindChildObjectFromParent(gameObject,"CheckTouchButton");
			if(checkObj == null)
				return;
			
			GameTutorialManager.instance.SetReadyIndicateButtonCheck(GameTutorialManager.eReadyTutorialBtn.eReadyTutorialBtn_SelectSellCheckButton);
		}
		else
		{
			NewInvenMenu newInvenMenuInfo = m_DataObject.GetComponent<NewInvenMenu>();
			if( newInvenMenuInfo != null )
			{
				newInvenMenuInfo.RealSellQuestion(); 
			}
		}
		Close(type);
	}

	void OnRealSellItem(eBOXTYPE type)
	{
		// Sends the sell for whatever item ItemProcessManager currently has selected.
		MessageGenerator.instance.ReqSellItem(ItemProcessManager.instance.SelectInvenItem);
		Close(type);
	}

	// 하트 사용해서 부활
	void OnRestart(eBOXTYPE type)
	{
		// Sends resurrection first, then restarts the dungeon at the room's next zone TID, then
		// hides the dungeon HUD menu.
		MessageGenerator.instance.ReqCharResurrection();
		MessageGenerator.instance.ReqStartDungeon(-1, PartyMgr.instance.m_MyRoomInfo.m_nStageUID, PartyMgr.instance.GetMyRoomNextZoneTID());
		HUDDungeonMenu info = NGUIMgr.instance.FindUIComponent("HUDDungeonMenu") as HUDDungeonMenu;
		if( info != null )
		{
			info.Open(false);
		}
		Close(type);
	}

	//장비 해제
	
	void OnTakeOffItem(eBOXTYPE type)
	{
		// 아이템이 널이면 우선 패스
		if(ItemProcessManager.instance.SelectEquipItem != null && ItemProcessManager.instance.SelectEquipItem.pItemTemplateData != null && ItemProcessManager.instance.SelectEquipItem != null)
		{
			MessageGenerator.instance.ReqTakeOffItem(ItemProcessManager.instance.SelectEquipItem);			
			Close(type);
		}
	}

	/// <summary>
	/// 골드/이이템 얻는 타임
	/// </summary>
	/// <param name="type">Type.</param>
	void OnResultOk(eBOXTYPE type)
	{
		// Resets the reward-time selection and moves the result sequence to its End step, when the
		// result effect exists.
		NewGUIResultEffect effectInfo = NGUIMgr.instance.FindUIComponent("NewGUIResultEffect") as NewGUIResultEffect;	
		if( effectInfo != null )
		{
			effectInfo.RewardTimeSelectInit(); 
			effectInfo.SetChageResultStep(eNewGAMERESULTSTEP.End);
		}
		Close(type);		
	}

	void OnGuestLogin(eBOXTYPE type)
	{
		AndroidManager.instance.GuestLoginStart();
		Close(type);
	}

	///////////////////////////////////////////////////////////////////////////////////////////////
	/// @ 다른 레이드 컨텐츠에서 진작하기를 했을 시 유저 컨트롤을 제거하고 메인 메뉴로 강제로 이동시킴
	///////////////////////////////////////////////////////////////////////////////////////////////
	void OnGotoMenu(eBOXTYPE type)
	{
		// Sends the forced move to town, then closes.
		MessageGenerator.instance.ReqForcedMove2Town();
		Close(type);
	}

	/////////////////////////////////////////////////////////////////
	/// @ 아이템 강화
	/////////////////////////////////////////////////////////////////
	void OnItemUgprade(eBOXTYPE type)
	{
		GUIItemUpgrade upgradeinfo = m_DataObject.GetComponent<GUIItemUpgrade>();
		if( upgradeinfo == null )
		{
			Debug.LogError("info == null");
			return;
		}
		// An inactive upgrade window returns here with no request sent and the box left open.
		if(upgradeinfo.gameObject.active == false)
			return;	
		
		// This uses the same tutorial gating as the buy and sell handlers, here marking the
		// start-check step.
		if(GameTutorialManager.ActiveSingleton() && GameTutorialManager.instance.GetCurrentTutorialMode() == GameTutorialManager.eGameTutorialMode.eGameTutorialMode_ReadyTutorial)
		{
			GameObject checkObj = Util.FindChildObjectFromParent(gameObject,"CheckTouchButton");
			if(checkObj == null)
				return;
			
			GameTutorialManager.instance.SetReadyIndicateButtonCheck(GameTutorialManager.eReadyTutorialBtn.eReadyTutorialBtn_StartCheckButton);
		}
		
		// Collects the UUIDs of the selected slots that hold item data, skipping empty ones. Three
		// selected slots with one empty produce a two-item list, sent alongside the base card's
		// UUID.
		List<long> UUIDList = new List<long>();
		foreach(InvenItemSlot st in upgradeinfo.m_SelectItemSlot)
		{
			if(st.m_SlotItemData == null)
				continue;
			UUIDList.Add(st.m_SlotItemData.llItemUUID);
		}
		
		MessageGenerator.instance.ReqUpgradeItem(upgradeinfo.m_InvenItemCard.m_SlotItemData.llItemUUID, UUIDList);
		Close(type);
	}
	void DisConnectFriend(eBOXTYPE type)
	{
		CharInfo_Friend friendinfo = m_DataObject.GetComponent<CharInfo_Friend>();
		if( friendinfo == null )
		{
			Debug.LogError("info == null");
			return;
		}
		// Removes the buddy named in the CharInfo_Friend on m_DataObject.
		MessageGenerator.instance.ReqCancleBuddy(friendinfo.m_BuddyData.m_strNickname);
		Close(type);
	}

	/////////////////////////////////////////////////////////////////
	/// @ 쪽지함 삭제
	/////////////////////////////////////////////////////////////////
	void OnNote_Delete(eBOXTYPE type)
	{
		Note note = m_DataObject.GetComponent<Note>();
		if( note == null )
		{
			Debug.LogError("info == null");
			return;
		}
		// Deletes the note identified by the index held in the Note's temporary info.
		MessageGenerator.instance.ReqDeleteNote(note.m_TempNoteInfo.m_NoteDataInfo.m_llNoteIndex);
		Close(type);
	}

	void OnNote_SEND(eBOXTYPE type)
	{
		Note note = m_DataObject.GetComponent<Note>();
		if( note == null )
		{
			Debug.LogError("info == null");
			return;
		}
		// Reopens the Note UI in its MAIN view before closing this box.
		note.Open(true, NOTETYPE.MAIN);
		Close(type);
	}
	///////////////////////////////////////////////////////////////////////////////////////////
	// @Chulcheck Atendance Event Check OK
	///////////////////////////////////////////////////////////////////////////////////////////

	void OnChulCheck_OK(eBOXTYPE type)
	{
		ChulCheck Obj = m_DataObject.GetComponent<ChulCheck>();
		if( Obj == null )
		{
			Debug.LogError("info == null");
			return;
		}
		// Both flags are cleared before ChulCheck's own OK handling runs.
		GameTutorialManager.instance.m_ViewWebWindow = false; //웹뷰창을 띄우지마 GUILOBBY에서
		DataMgr.instance.m_MyInfo.SetFirstAttendance(false);
		Obj.MsgBox_OK();
		Close(type);
	}

	void OnDie_USEHEART(eBOXTYPE type) //하트 사용해서 부활 하기
	{
		// Sends resurrection only, with no dungeon restart, unlike OnRestart.
		MessageGenerator.instance.ReqCharResurrection();
		Close( type );
	}

	void OnDie_MOVESHOP(eBOXTYPE type) // 하트 구하러 가기
	{
		// Opens the heart purchase when the HUD exists, then closes regardless.
		HUDMyMiniInfo Obj = NGUIMgr.instance.FindUIComponent("HUDMyMiniInfo") as HUDMyMiniInfo;
		if( Obj != null )
		{
			Obj.HeartBuy();
		}
		Close(type);
	}

	/// <summary>
	/// 자랑하기
	/// </summary>
	/// <param name="type">Type.</param>

	void OnBoast(eBOXTYPE type)
	{	
		// ReqBoast is sent before any check, so it goes out even when a later check returns early.
		MessageGenerator.instance.ReqBoast();

		ResultScore Obj = m_DataObject.GetComponent<ResultScore>();
		if( Obj == null )
		{
			Debug.LogError("info == null");
			return;
		}
		string str_nickname = Obj.Get_UserName();
		// The nickname from ResultScore must be a key in m_AppFriendContainer. If it is not, the
		// method logs and returns with the box open.
		if( !AndroidManager.instance.m_AppFriendContainer.ContainsKey(str_nickname))
		{
			AndroidManager.instance.AndroidLog(str_nickname+" is Not My Friend");
			Debug.LogError(str_nickname+" is Not My Friend");
			return;
		}

		// The web view opens and the ResultScore object, including its children, is deactivated
		// before the message is attempted.
		WebViewManager.instance.OpenWebView();
		Obj.gameObject.SetActiveRecursively(false);

		KakaoUser kakaoinfo = AndroidManager.instance.m_AppFriendContainer[str_nickname];
		// The message is sent only when m_bKaTokLogin is true and the friend's user ID is in
		// m_KatokAppFriendContainer. The template gets the friend's nickname as argument 0 and
		// this player's name as argument 1, and a missing template returns before Close.
		if( ClientGameDefine.instance.m_bKaTokLogin == true && AndroidManager.instance.m_KatokAppFriendContainer.ContainsKey(kakaoinfo.m_strUserID))
		{
			string strFormat = KakaoPushStringMgr.instance.GetStringByType(STRING_TYPE.BOAST);
			if(strFormat == null)
			{
				AndroidManager.instance.AndroidLog("KakaoPushString is null, type BOAST");
				return;
			}

			string strMessage = string.Format(strFormat,str_nickname,DataMgr.instance.m_MyInfo.GetUserName());
			AndroidEventMgr.instance.SetKakaoMsgRequest(AndroidManager.KakaoMsgReqest.SENDBOAT);
			AndroidEventMgr.instance.m_SendInviteUserID = string.Empty;
			AndroidManager.instance.sendKakaoMessage(kakaoinfo.m_strUserID,strMessage,true);
		}
		Close(type);
	}

	void OnAquirePresent(eBOXTYPE type)
	{
		CharInfo_Friend Obj = m_DataObject.GetComponent<CharInfo_Friend>();
		if( Obj == null )
		{
			Debug.LogError("info == null");
			return;
		}
		Obj.Open(false, null);
		// Sends the negation of the current present-block flag, so each confirmation toggles it.
		// OnUseProfileImage toggles the profile-picture flag the same way.
		MessageGenerator.instance.ReqUpdatePresentBlock(!DataMgr.instance.m_MyInfo.GetIsPresentBolck());
		Close(type);
	}

	void OnUseProfileImage(eBOXTYPE type)
	{
		GUILobbySettingPopup Obj = m_DataObject.GetComponent<GUILobbySettingPopup>();
		if( Obj == null )
		{
			Debug.LogError("info == null");
			return;
		}
		Obj.Open(false);
		MessageGenerator.instance.ReqUpdateProfilePicture(!DataMgr.instance.m_MyInfo.GetIsProfilePicture());
		Close(type);
	}

	void OnLogOut(eBOXTYPE type)
	{
		// Which logout runs depends on m_bKaTokLogin: the device-side request when it is true, the
		// server request otherwise.
		if(ClientGameDefine.instance.m_bKaTokLogin == true)
			AndroidManager.instance.requestDeviceKakakoLogOut();
		else
			MessageGenerator.instance.ReqLogOut();
		Close(type);
	}

	void OnGameOut(eBOXTYPE type)
	{
		if(ClientGameDefine.instance.m_bKaTokLogin == true)
		{
			AndroidManager.instance.requestDeviceKakakoUnregister();
		}
		else
		{
			// Without m_bKaTokLogin, the delete request goes to the server host over the game
			// connection as a reliable send.
			NetworkMng.instance.GameCon.c2sProxy.ReqKAKAO_Delete(Nettention.Proud.HostID.HostID_Server, Nettention.Proud.RmiContext.ReliableSend);
		}
		Close(type);
	}

	void OnDie_REQDIE(eBOXTYPE type) //죽음을 응답
	{
		// Reports the death choice to the server, then closes.
		MessageGenerator.instance.ReqCharDie();
		Close( type );
	}
	void OnQuitGame(eBOXTYPE type) // 게임 종료
	{
		// The logout is sent only when both the network manager and its game connection exist. The
		// process is then killed.
		if(NetworkMng.instance != null && NetworkMng.instance.GameCon != null)
			NetworkMng.instance.GameCon.c2sProxy.ReqLogout(HostID.HostID_Server, RmiContext.ReliableSend,0);
		System.Diagnostics.Process.GetCurrentProcess().Kill ();	
		Close( type );
	}
	
	/// <summary>
	/// Drops the controller references. OnDestroy and OnApplicationQuit both call it.
	/// </summary>
	void Release()
	{
		m_ObjStageClear		= null;
		m_ObjStageDead 		= null;
		m_ObjNormalOneBtn	= null;
		m_ObjNormalTwoBtn	= null;
		m_ObjGotoTown		= null;
		m_ObjPartyReqBtn 	= null;
		m_ObjPartyAcceptBtn	= null;
		m_ObjPartyJoinBtn	= null;
		m_ObjPartyNoneBtn	= null;
		m_ObjPartyTwoBtn	= null;
		m_ObjGUESTTwoBtn	= null;
	}
	
	void OnDestroy()
	{
		Release();
	}
	
	void OnApplicationQuit() // 게임 종료시 호출된다.
	{
		Release();
	}

	void OnSelectDungeon(eBOXTYPE type)
	{
		// Starts dungeon selection on the lobby when it is found, then closes.
		GUILobbyBase lobby = NGUIMgr.instance.FindUIComponent("GUILobbyBase") as GUILobbyBase;
		if( lobby != null )
		{
			lobby.SelectDungeon();
		}
		Close(type);
	}

	void OnOpenInventory(eBOXTYPE type)
	{
		GUIBottomMenuBar bottommenubar = NGUIMgr.instance.FindUIComponent("GUIBottomMenuBar") as GUIBottomMenuBar;
		if( bottommenubar != null )
		{
			// Opens the inventory dialog through the bottom menu bar when it is found.
			bottommenubar.OpenDialog(OPEN_DIALOG_TYPE.INVENTROY);
		}
		Close(type);
	}
	//닉네임입력하기
	void OnCreateNickName(eBOXTYPE type)
	{
		// Non-empty input is passed to NickNameCheck. Empty input shows the text of message
		// template 199126 as the error when that template exists. The box closes in both cases.
		GUILogin login = m_DataObject.GetComponent<GUILogin>();
		if(!string.IsNullOrEmpty(login.m_InputNickName.text))
		{
			login.NickNameCheck(login.m_InputNickName.text);
		}	
		else
		{
			MessageStringData tMessageStringData =  MessageStringManager.instance.FindMessageTemplate(199126);
			if(tMessageStringData != null)
			{
				login.Set_MyNickNameErrorMessage(tMessageStringData.text_String);
			}


		}
		Close(type);
	}
	//닉네임 추천하기
	void OnRecommendNickName(eBOXTYPE type)
	{
		GUILogin login = m_DataObject.GetComponent<GUILogin>();
		// Sends the auth info and the friend-nickname input over the gate connection as a secure
		// reliable send. The progress display is unhidden only after the box closes.
		NetworkMng.instance.GateCon.c2sProxy.ReqRecommendNickName(HostID.HostID_Server, RmiContext.SecureReliableSend, NetworkMng.instance.m_CyronexAuthInfo,login.m_InputFriendNickName.text);
		Close(type);
		ConnectProgress.instance.UnhideConnectProgress();
		ConnectProgress.instance.ProgressBarHIdden(false);	
	}
	//리뷰 요청하기
	void OnCheckReview( eBOXTYPE type )
	{
		// Notifies the server first, then opens the URL held in DataMgr.ReviewURL.
		NetworkMng.instance.GameCon.c2sProxy.ReqCheckReview(HostID.HostID_Server, RmiContext.SecureReliableSend);
		string strurl = DataMgr.instance.ReviewURL;
		AndroidManager.instance.MoveOutLink(strurl);
		Close(type);
	}

	//일괄 판매 여부
	void OnStageItemSell(eBOXTYPE type)
	{
		// Triggers the bulk sell on the StagePickUpItem UI component.
		StagePickUpItem pickupinfo = NGUIMgr.instance.FindUIComponent("StagePickUpItem") as StagePickUpItem;
		pickupinfo.OnItemSell();		
		Close(type);
	}

	void OnAcceptWaitFriend(eBOXTYPE type)
	{
		// Accepts the buddy request from the nickname held by the FriendAlarm. If that component
		// is missing, the method logs and the box stays open.
		FriendAlarm alarminfo = m_DataObject.GetComponent<FriendAlarm>();
		if( alarminfo == null )
		{
			Debug.LogError("Error OnAcceptWaitFriend()");
			return;
		}
		MessageGenerator.instance.ReqAcceptBuddy(alarminfo.m_ReqNickName);
		Close(type);
	}
}
