/*
 * Connects server traffic to the client's friend lists, party waiting-room screens, fever-mode
 * state, attendance rewards and player settings. Req methods send an RMI request to HostID_Server
 * with ReliableSend and do nothing else. Ack and Ntc handlers receive server data and write it
 * into three shared dictionaries on AndroidManager.instance: m_AppMeAndFriendContainer and
 * m_AppFriendContainer keyed by nickname, and m_KatokAppFriendContainer keyed by user ID. They
 * then look up the relevant NGUI screen by name and refresh it. Most handlers return early and log
 * an error when the screen they need is not open.
 */
using System;
using System.Collections.Generic;
using Nettention.Proud;
using UnityEngine;

public partial class MessageGenerator : MonoBehaviour
{
    /// <summary>
    /// Records the message-block flag in every friend container that holds this player, and in the
    /// local player's info when the nickname is the player's own. It then redraws that player's
    /// rank row.
    /// </summary>
    public void AckUpdateMessageBlock(string strNickName, string strUserID, bool bMessageBlock)
    {
        // The RankList lookup comes first, so when the list is not open no container or local-info
        // value changes at all.
        RankList pRankList = NGUIMgr.instance.FindUIComponent("RankList") as RankList;
        if (pRankList == null)
        {
            Debug.LogError("m_RankList == null");
            return;
        }

        // The two nickname-keyed containers are matched on strNickName and the ID-keyed container
        // on strUserID, so both identifiers must refer to the same player.
        if (AndroidManager.instance.m_AppMeAndFriendContainer.ContainsKey(strNickName))
            AndroidManager.instance.m_AppMeAndFriendContainer[strNickName].m_bMessageBlock = bMessageBlock;

        if (AndroidManager.instance.m_AppFriendContainer.ContainsKey(strNickName))
            AndroidManager.instance.m_AppFriendContainer[strNickName].m_bMessageBlock = bMessageBlock;

        if (AndroidManager.instance.m_KatokAppFriendContainer.ContainsKey(strUserID))
            AndroidManager.instance.m_KatokAppFriendContainer[strUserID].m_bMessageBlock = bMessageBlock;

        if (DataMgr.instance.m_MyInfo.GetUserName().Equals(strNickName))
            DataMgr.instance.m_MyInfo.SetIsMessageBolck(bMessageBlock);

        // Redraws only the row for this entry rather than rebuilding the whole list.
        pRankList.SetRankInfo(AndroidManager.instance.m_AppMeAndFriendContainer[strNickName]);
    }

    public void AckUpdateProfilePicture(string strNickName, string strUserID, bool bProfilePicture)
    {
        RankList pRankList = NGUIMgr.instance.FindUIComponent("RankList") as RankList;
        if (pRankList == null)
        {
            Debug.LogError("m_RankList == null");
            return;
        }

        // Returns before any update when the nickname is unknown, so the final SetRankInfo lookup
        // always finds an entry.
        if (!AndroidManager.instance.m_AppMeAndFriendContainer.ContainsKey(strNickName))
        {
            Debug.LogError("AndroidManager.instance.m_AppMeAndFriendContainer.ContainsKey(strNickName) : " + strNickName);
            return;
        }

        if (AndroidManager.instance.m_AppMeAndFriendContainer.ContainsKey(strNickName))
            AndroidManager.instance.m_AppMeAndFriendContainer[strNickName].m_bProfilePicture = bProfilePicture;

        if (AndroidManager.instance.m_AppFriendContainer.ContainsKey(strNickName))
            AndroidManager.instance.m_AppFriendContainer[strNickName].m_bProfilePicture = bProfilePicture;

        if (AndroidManager.instance.m_KatokAppFriendContainer.ContainsKey(strUserID))
            AndroidManager.instance.m_KatokAppFriendContainer[strUserID].m_bProfilePicture = bProfilePicture;

        // The local player's info is updated whenever the nickname matches, even when the player
        // is also in the friend containers.
        if (DataMgr.instance.m_MyInfo.GetUserName().Equals(strNickName))
            DataMgr.instance.m_MyInfo.SetIsProfilePicture(bProfilePicture);
        pRankList.SetRankInfo(AndroidManager.instance.m_AppMeAndFriendContainer[strNickName]);
    }

    /// <summary>
    /// Changes only the local player's present-block flag. A nickname belonging to anyone else is
    /// ignored, and strUserID is not read.
    /// </summary>
    public void AckUpdatePresentBlock(string strNickName, string strUserID, bool bPresentBlock)
    {
        if (DataMgr.instance.m_MyInfo.GetUserName().Equals(strNickName))
            DataMgr.instance.m_MyInfo.SetIsPresentBolck(bPresentBlock);
    }

    /// <summary>
    /// Returns true when the server error code is not 20607, so the caller can carry on. For 20607
    /// it returns false, and if the store screen is open it also offers the heart top-up dialog.
    /// </summary>
    public bool CheckMyHeart(int nErrorCode)
    {
        if (nErrorCode == 20607)
        {
            GUIStore pStore = NGUIMgr.instance.FindUIComponent("GUIStore") as GUIStore;
            // With no GUIStore there is no object for the dialog to reach, so no dialog opens and
            // false is still returned.
            if (pStore == null)
            {
                Debug.LogError("Not Found StoreMenu Component");
                return false;
            }

            GUIMessageBoxElementAddMessageString elementTemp;
            elementTemp = new GUIMessageBoxElementAddMessageString();
            elementTemp.m_Type = GUIMessageBox.eBOXTYPE.NORMAL_TWO_BUTTON;
            elementTemp.m_DelayTime = 0.0f;
            elementTemp.m_TitleMessageID = 117010;      // 하트충전
            // The button handlers are given as method-name strings. m_DataObject carries the
            // store's GameObject together with them.
            elementTemp.m_LeftFuncName = "OnNeedHeart";
            elementTemp.m_RightFuncName = "OnNormal_CANCEL";
            elementTemp.m_MessageString = MessageStringManager.instance.FindMessageText(117013); // 하트 충전으로 이동 하시겠습니까?
            elementTemp.m_DataObject = pStore.gameObject;
            NGUIMgr.OpenMessageBox(elementTemp);

            return false;
        }

        return true;
    }

    // 요청 ----------------------------------------------------------------------------
    // 남은시간, 주간점수 초기화
    public void ReqRemainTimeInitWeekScore()
    {
        // Fire-and-forget. Any reply arrives later on its own handler, and no state is changed
        // here.
        NetworkMng.instance.GameCon.c2sProxy.ReqRemainTimeInitWeekScore(
             HostID.HostID_Server,
             RmiContext.ReliableSend);
    }

    // 개근체크 보상요청
    public void ReqAttendanceReward()
    {
        NetworkMng.instance.GameCon.c2sProxy.ReqAttendanceReward(
             HostID.HostID_Server,
             RmiContext.ReliableSend);
    }

    // 응답 ----------------------------------------------------------------------------
    // 개근체크 결과
    public void AckAttendanceReward(TItem RewardItem)
    {
        // The template supplies the reward's item type and sub type. Without it the reward cannot
        // be classified, so nothing is applied and the attendance window stays open.
        ItemTemplateData itemTempData = ItemTemplateManager.instance.FindItemTemplate(RewardItem.m_nItemTemplateID);
        if (itemTempData == null)
        {
            Debug.LogError("Not Found ItemTemplateData");
            return;
        }

        // Currency rewards change the player's totals directly and never touch the inventory.
        if (itemTempData.int_ItemType == ITEM_TYPE.ITEM_TYPE_GOLD)
        {
            // Each sub type adds m_sItemCount to its own running total. For example, 500 gold plus
            // a 100 gold reward becomes 600. A gold-type sub type other than the three checked
            // leaves every value unchanged.
            if (itemTempData.int_ItemSubType == (int)ITEM_SUB_TYPE_GOLD.GOLD)
                DataMgr.instance.m_MyInfo.SetGold(DataMgr.instance.m_MyInfo.GetGold() + RewardItem.m_sItemCount);
            else if (itemTempData.int_ItemSubType == (int)ITEM_SUB_TYPE_GOLD.GEM)
                DataMgr.instance.m_MyInfo.SetGem(DataMgr.instance.m_MyInfo.GetGem() + RewardItem.m_sItemCount);
            else if (itemTempData.int_ItemSubType == (int)ITEM_SUB_TYPE_GOLD.HEART)
            {
                sbyte count = (sbyte)(DataMgr.instance.m_MyInfo.GetHeart() + RewardItem.m_sItemCount);
                DataMgr.instance.m_MyInfo.SetHeart(count);
            }

        }
        else
        {
            // A reward whose UUID matches an inventory item is merged into it. An unknown UUID
            // becomes a new inventory entry.
            CItem pNewItem = ItemProcessManager.instance.FindInventoryItem(RewardItem.m_llItemUUID);

            if (pNewItem != null)
            {
                // UpdateItem runs only for stackable templates, where int_MaxStack is above 1. A
                // matching non-stackable item is left as it is.
                if (pNewItem.pItemTemplateData.int_MaxStack > 1)
                    ItemProcessManager.instance.UpdateItem(RewardItem);
            }
            else
                ItemProcessManager.instance.AddInventoryItem(RewardItem);

            // Refreshes the item UIs after the inventory has changed. Currency rewards skip this
            // step.
            ItemProcessManager.instance.AllUIProcess();
        }

        // Closes the attendance window for every reward type once the reward has been applied.
        ChulCheck pChulCheck = NGUIMgr.instance.FindUIComponent("ChulCheck") as ChulCheck;
        if (pChulCheck != null)
        {
            pChulCheck.Close();
        }
    }

    // 콤보 카운트
    public void AckComboCount(short sFeverTotal, short sFeverMax, sbyte cFeverLevel)
    {
        // The server sends total before max, but SetFeverPoint takes max first, so the first two
        // arguments are passed in swapped order.
        MapEventManager.instance.SetFeverPoint(sFeverMax, sFeverTotal, cFeverLevel);
    }

    // 피버 스킬 정보
    public void NtcStageFeverInfo(TFeverTemplate FeverTemplate)
    {
    }

    // 피버 모드 발동
    public void NtcFeverModeStart(int nFeverMax, int nFeverReduce, int nStatusTID)
    {
        // Only nFeverMax and nFeverReduce are passed to MapEventManager; nStatusTID is not read
        // here.
        MapEventManager.instance.StartFeverMode(nFeverMax, nFeverReduce);
    }

    // 피버 모드 종료
    public void NtcFeverModeEnd()
    {
        MapEventManager.instance.EndFeverMode();
    }

    // 피버 포인트
    public void NtcFeverPoint(int nFeverPoint)
    {
    }

	public void ReqMyBuddyList()
	{
		// Takes no arguments. The server decides which buddies to return.
		NetworkMng.instance.GameCon.c2sProxy.ReqMyBuddyList(
			HostID.HostID_Server,
			RmiContext.ReliableSend);
	}	

	public void ReqBuddyInformList()
	{
		NetworkMng.instance.GameCon.c2sProxy.ReqBuddyInformList(
			HostID.HostID_Server,
			RmiContext.ReliableSend);
	}

	public void ReqRecommendBuddyList()
	{
		NetworkMng.instance.GameCon.c2sProxy.ReqRecommendBuddyList(
			HostID.HostID_Server,
			RmiContext.ReliableSend);
	}

	public void ReqAcceptBuddy(string FriendNickName)
	{
		// Each buddy request sends the friend's nickname, not a user ID.
		NetworkMng.instance.GameCon.c2sProxy.ReqAcceptBuddy(
			HostID.HostID_Server,
			RmiContext.ReliableSend, 
			FriendNickName);
	}	

	public void ReqRequestBuddy(string FriendNickName)
	{
		NetworkMng.instance.GameCon.c2sProxy.ReqRequestBuddy(
			HostID.HostID_Server,
			RmiContext.ReliableSend, 
			FriendNickName);
	}

	public void ReqSearchUser(string FriendNickName)
	{
		NetworkMng.instance.GameCon.c2sProxy.ReqSearchUser(
			HostID.HostID_Server,
			RmiContext.ReliableSend,
			FriendNickName);
	}

	public void ReqCancleBuddy(string FriendNickName)
	{
		// The local method name is spelled ReqCancleBuddy, but it calls the proxy's
		// ReqCancelBuddy.
		NetworkMng.instance.GameCon.c2sProxy.ReqCancelBuddy(
			HostID.HostID_Server,
			RmiContext.ReliableSend,
			FriendNickName);
	}

    public void ReportDataZone(long llTotalSendByte, long llTotalRecvByte)
    {
        // Logs the two byte counters locally before reporting them to the server unchanged.
        Util.DebugLog("SendData :: " + llTotalSendByte + ", RecvData :: " + llTotalRecvByte);

        NetworkMng.instance.GameCon.c2sProxy.ReportDataZone(
            HostID.HostID_Server,
            RmiContext.ReliableSend,
            llTotalSendByte,
            llTotalRecvByte);
    }

	public void ReqDetailBuddy(string FriendNickName,sbyte cJobID)
	{
		// cJobID is sent along with the nickname, so a detail request is tied to one job.
		NetworkMng.instance.GameCon.c2sProxy.ReqDetailBuddy(
			HostID.HostID_Server,
			RmiContext.ReliableSend,
			FriendNickName,
            cJobID);
	}

	// 일반대기실
	public void ReqPartyWaitList(int StageID,sbyte LIstType)
	{
		// LIstType is forwarded as given. Its meaning is decided by the server.
		NetworkMng.instance.GameCon.c2sProxy.ReqPartyWaitList(
			HostID.HostID_Server, 
			RmiContext.ReliableSend, 
			StageID,
			LIstType);
	}	

	// 대기실 등록
	public void ReqAddPartyWiat(int StageID)
	{
		NetworkMng.instance.GameCon.c2sProxy.ReqAddPartyWait(
			HostID.HostID_Server, 
			RmiContext.ReliableSend, 
			StageID);
	}

	// 아무나 초대하기
	public void ReqQuickParty(int StageID)
	{
		NetworkMng.instance.GameCon.c2sProxy.ReqQuickParty(
			HostID.HostID_Server, 
			RmiContext.ReliableSend,
			StageID);
	}

	// 대기실 취소
	public void ReqDeletePartyWait(int StageID)
	{
		NetworkMng.instance.GameCon.c2sProxy.ReqDeletePartyWait(
			HostID.HostID_Server, 
			RmiContext.ReliableSend,
			StageID);
	}

	public void ReqStageCoolTime()
	{
		NetworkMng.instance.GameCon.c2sProxy.ReqStageCoolTime(
			HostID.HostID_Server,
			RmiContext.ReliableSend);
	}

    public void ReqUseRaidTicket(int StageTID)
    {
        NetworkMng.instance.GameCon.c2sProxy.ReqUseRaidTicket(
            HostID.HostID_Server,
            RmiContext.ReliableSend,
            StageTID);
    }

	// 응답 -------------------------------------------------------------
	// 서로 친구 요청
	public void NtcAcceptBuddy(TBuddy Buddy)
	{
		// Handles the case where the other player accepted. When the nickname is already listed,
		// the existing entry in the ID-keyed container is refreshed and shared. Otherwise a new
		// KakaoUser is created and added.
		if(AndroidManager.instance.m_AppMeAndFriendContainer.ContainsKey(Buddy.m_strNickname))
		{// 이미 코리아 친구목록에 있다.
			
			// A listed nickname whose user ID is not in m_KatokAppFriendContainer is treated as an
			// error, and the list is not redrawn.
			if(AndroidManager.instance.m_KatokAppFriendContainer.ContainsKey(Buddy.m_strUserID))
			{// 이미 카카오친구 리스트에 잇다.
				// The ID-keyed entry is updated in place, so every reference to that object sees
				// the new values.
				AndroidManager.instance.m_KatokAppFriendContainer[Buddy.m_strUserID].m_strUserID = Buddy.m_strUserID;
				AndroidManager.instance.m_KatokAppFriendContainer[Buddy.m_strUserID].m_strNickname = Buddy.m_strNickname;
				AndroidManager.instance.m_KatokAppFriendContainer[Buddy.m_strUserID].m_cLevel = Buddy.m_cLevel;
				AndroidManager.instance.m_KatokAppFriendContainer[Buddy.m_strUserID].m_cJobID = Buddy.m_cJobID;
				AndroidManager.instance.m_KatokAppFriendContainer[Buddy.m_strUserID].m_cLastConnectDay = Buddy.m_cLastConnectDay;
				AndroidManager.instance.m_KatokAppFriendContainer[Buddy.m_strUserID].m_cStatus = Buddy.m_cStatus;
				// The received time is scaled by 1000, so 30 is stored as 30000. The same scaling
				// is used by every TBuddy copy in this file.
				AndroidManager.instance.m_KatokAppFriendContainer[Buddy.m_strUserID].m_nRemainSendHeartTime = Buddy.m_nRemainSendHeartTime * 1000;
				AndroidManager.instance.m_KatokAppFriendContainer[Buddy.m_strUserID].m_bIsConnect = Buddy.m_bIsConnect;
				AndroidManager.instance.m_KatokAppFriendContainer[Buddy.m_strUserID].m_bMessageBlock = Buddy.m_bMessageBlock;
				AndroidManager.instance.m_KatokAppFriendContainer[Buddy.m_strUserID].m_nPoint = Buddy.m_nPoint;
				// Remove comes before Add because Dictionary.Add throws on an existing key. After
				// the re-add, all three containers point to one shared KakaoUser object.
				AndroidManager.instance.m_AppMeAndFriendContainer.Remove(Buddy.m_strNickname);
				AndroidManager.instance.m_AppFriendContainer.Remove(Buddy.m_strNickname);	
				AndroidManager.instance.m_AppMeAndFriendContainer.Add(Buddy.m_strNickname,     AndroidManager.instance.m_KatokAppFriendContainer[Buddy.m_strUserID]);
				AndroidManager.instance.m_AppFriendContainer.Add(Buddy.m_strNickname,     AndroidManager.instance.m_KatokAppFriendContainer[Buddy.m_strUserID]);		
			}	
			else
			{// 카카오 친구는 아닌데 코리아 친구에 잇다.	
				Debug.LogError("AcceptBuddy Error!!!");
				return;
			}
		}
		else
		{// 친구가 아니다.
			// A player not yet listed gets a single new object added under the same nickname to
			// both nickname-keyed containers, so the two entries share one instance.
			KakaoUser KoreaFriend = new KakaoUser();
			KoreaFriend.m_strUserID = Buddy.m_strUserID;
			KoreaFriend.m_strNickname = Buddy.m_strNickname;
			KoreaFriend.m_cLevel = Buddy.m_cLevel;
			KoreaFriend.m_cJobID = Buddy.m_cJobID;
			KoreaFriend.m_cLastConnectDay = Buddy.m_cLastConnectDay;
			KoreaFriend.m_cStatus = Buddy.m_cStatus;
			KoreaFriend.m_nRemainSendHeartTime = Buddy.m_nRemainSendHeartTime * 1000;
			KoreaFriend.m_bIsConnect = Buddy.m_bIsConnect;
			KoreaFriend.m_bMessageBlock = Buddy.m_bMessageBlock;
			KoreaFriend.m_nPoint = Buddy.m_nPoint;
			AndroidManager.instance.m_AppFriendContainer.Add(KoreaFriend.m_strNickname, KoreaFriend);
			AndroidManager.instance.m_AppMeAndFriendContainer.Add(KoreaFriend.m_strNickname, KoreaFriend);
		}

		// 친구 리스트 다시 구성
		RankList pRankList = NGUIMgr.instance.FindUIComponent("RankList") as RankList;
        if (pRankList == null)
        {
            Debug.LogError("pRankList == null");
            return;
        }
		// Rebuilds the whole rank list, because an entry may have been added or replaced.
		pRankList.SetRankList();

	}

	// 친구 삭제
	public void NtcCancelBuddy(string strNickName)
	{
		AndroidManager.instance.AndroidLog("NtcCancelBuddy");
		// Does nothing unless the nickname is in m_AppFriendContainer.
		if(!AndroidManager.instance.m_AppFriendContainer.ContainsKey(strNickName))
		{
			Debug.LogError("Not Found Friend : " + strNickName);
			return;
		}

		bool bParticFriend = false;
		// A linear scan by nickname over the ID-keyed container, since that dictionary is keyed by
		// user ID. The loop stops at the first match.
		foreach(KeyValuePair<string,KakaoUser> KakaoFriend in AndroidManager.instance.m_KatokAppFriendContainer)
		{
			if(KakaoFriend.Value.m_strNickname.Equals(strNickName))
			{
				bParticFriend = true;
				// A player who is also in the ID-keyed container stays listed, but their status
				// goes back to SOCIAL_TYPE_AVAILABLE.
				if(AndroidManager.instance.m_AppFriendContainer.ContainsKey(strNickName))
					AndroidManager.instance.m_AppFriendContainer[strNickName].m_cStatus = (sbyte)SOCIAL_TYPE.SOCIAL_TYPE_AVAILABLE; 
	
				if(AndroidManager.instance.m_AppMeAndFriendContainer.ContainsKey(strNickName))
					AndroidManager.instance.m_AppMeAndFriendContainer[strNickName].m_cStatus = (sbyte)SOCIAL_TYPE.SOCIAL_TYPE_AVAILABLE; 
				break;
			}
		}

		// A player found only in the nickname-keyed containers is removed from both.
		if(!bParticFriend)
		{// 이전 친구 목록에 잇엇는데 카카오 친구는 아닌상황.
			AndroidManager.instance.m_AppFriendContainer.Remove(strNickName);
			AndroidManager.instance.m_AppMeAndFriendContainer.Remove(strNickName);
		}
		
		// 친구 리스트 정보 갱신.
		RankList pRankList = NGUIMgr.instance.FindUIComponent("RankList") as RankList;
		if(pRankList == null)
		{
			Debug.LogError("pRankList == null");
			return;
		}
		pRankList.SetRankList();
	}
	
	// 친구요청 관련 갱신.
	public void AckBuddyInformList(List<TBuddy> vecBuddyInform)
	{
    	// Builds fresh KakaoUser copies, so the entries in this list are not shared with the
    	// AndroidManager containers.
    	List<KakaoUser> vecFriendAlarm = new List<KakaoUser>();
    	foreach(TBuddy Buddy in vecBuddyInform)
    	{
    		KakaoUser KoreaUser = new KakaoUser();
    		KoreaUser.m_strUserID 				= Buddy.m_strUserID;
    		KoreaUser.m_strNickname 			= Buddy.m_strNickname;
    		KoreaUser.m_cLevel 					= Buddy.m_cLevel;
    		KoreaUser.m_cJobID 					= Buddy.m_cJobID;
    		KoreaUser.m_cLastConnectDay 		= Buddy.m_cLastConnectDay;
    		KoreaUser.m_cStatus 				= Buddy.m_cStatus;
    		KoreaUser.m_nRemainSendHeartTime 	= Buddy.m_nRemainSendHeartTime * 1000;
    		KoreaUser.m_bIsConnect 				= Buddy.m_bIsConnect;
    		KoreaUser.m_bMessageBlock 			= Buddy.m_bMessageBlock;
    		KoreaUser.m_nPoint					= Buddy.m_nPoint;

    		// Image URL, nickname and rank are filled in only when the user ID is in the ID-keyed
    		// container. Otherwise they keep KakaoUser's defaults.
    		if(AndroidManager.instance.m_KatokAppFriendContainer.ContainsKey(Buddy.m_strUserID))
    		{
	    		KoreaUser.m_Image_url       		= AndroidManager.instance.m_KatokAppFriendContainer[Buddy.m_strUserID].m_Image_url;
	    		KoreaUser.m_KatokNickName   		= AndroidManager.instance.m_KatokAppFriendContainer[Buddy.m_strUserID].m_KatokNickName;
	    		KoreaUser.m_Rank            		= AndroidManager.instance.m_KatokAppFriendContainer[Buddy.m_strUserID].m_Rank;
    		}

    		vecFriendAlarm.Add(KoreaUser);
    	}

    	// NewFriendListCheck acts as a one-shot switch. When it is set, this reply goes to the
    	// bottom menu bar and the flag is cleared before the bar lookup, so the next reply goes to
    	// FriendAlarm.
    	if(Quest_BaseDataManager.instance.NewFriendListCheck)
    	{//알림창 버튼 체크용 !
    	 //친구가 왔는지 체크해주기 (임무)
			Quest_BaseDataManager.instance.NewFriendListCheck = false;

        	GUIBottomMenuBar pBottomMenuBar = NGUIMgr.instance.FindUIComponent("GUIBottomMenuBar") as GUIBottomMenuBar;
        	if(pBottomMenuBar == null)
        	{
        		Debug.LogError("GUIBottomMenuBar == null");
        		return;
        	}
        	pBottomMenuBar.Set_NewFriend(vecFriendAlarm);
    	}
    	else
    	{//알림창용 !
			// When the flag is clear, the same list goes to the FriendAlarm screen instead.
			FriendAlarm pFriendAlarm = NGUIMgr.instance.FindUIComponent("FriendAlarm") as FriendAlarm;
			if(pFriendAlarm == null)
			{
				Debug.LogError("FriendAlarm == null");
				return;
			}
			pFriendAlarm.SetBuddyInformList(vecFriendAlarm);
    	}


	}

	// 추천 친구 목록
	public void AckRecommendBuddyList(List<TBuddy> vecRecommandBuddy)
	{
		// Built the same way as in AckBuddyInformList, but it always goes to FriendAlarm.
		List<KakaoUser> RecommendFriends = new List<KakaoUser>();				// 추가할친구
    	foreach(TBuddy Buddy in vecRecommandBuddy)
    	{
    		KakaoUser KoreaUser = new KakaoUser();
    		KoreaUser.m_strUserID 				= Buddy.m_strUserID;
    		KoreaUser.m_strNickname 			= Buddy.m_strNickname;
    		KoreaUser.m_cLevel 					= Buddy.m_cLevel;
    		KoreaUser.m_cJobID 					= Buddy.m_cJobID;
    		KoreaUser.m_cLastConnectDay 		= Buddy.m_cLastConnectDay;
    		KoreaUser.m_cStatus 				= Buddy.m_cStatus;
    		KoreaUser.m_nRemainSendHeartTime 	= Buddy.m_nRemainSendHeartTime * 1000;
    		KoreaUser.m_bIsConnect 				= Buddy.m_bIsConnect;
    		KoreaUser.m_bMessageBlock 			= Buddy.m_bMessageBlock;
    		KoreaUser.m_nPoint					= Buddy.m_nPoint;

    		if(AndroidManager.instance.m_KatokAppFriendContainer.ContainsKey(Buddy.m_strUserID))
    		{
	    		KoreaUser.m_Image_url       		= AndroidManager.instance.m_KatokAppFriendContainer[Buddy.m_strUserID].m_Image_url;
	    		KoreaUser.m_KatokNickName   		= AndroidManager.instance.m_KatokAppFriendContainer[Buddy.m_strUserID].m_KatokNickName;
	    		KoreaUser.m_Rank            		= AndroidManager.instance.m_KatokAppFriendContainer[Buddy.m_strUserID].m_Rank;
    		}

    		RecommendFriends.Add(KoreaUser);
    	}

		// The recommendations use the same SetBuddyInformList entry point as the pending-request
		// list.
		FriendAlarm pFriendAlarm = NGUIMgr.instance.FindUIComponent("FriendAlarm") as FriendAlarm;
		if(pFriendAlarm == null)
		{
			Debug.LogError("FriendAlarm == null");
			return;
		}
		pFriendAlarm.SetBuddyInformList(RecommendFriends);
	}

	public void AckAcceptBuddy(TBuddy Buddy)
	{	
		// 수락 버튼을 비활성화 상태로 바꾼다.
		FriendAlarm pFriendAlarm = NGUIMgr.instance.FindUIComponent("FriendAlarm") as FriendAlarm;
		// The alarm screen is checked first. When it is not open, the method returns before the
		// containers or the rank list are touched.
		if(pFriendAlarm == null)
		{
			Debug.LogError("FriendAlarm == null");
			return;
		}
		// Updates the accepted player's row on the alarm screen before the friend containers
		// change.
		pFriendAlarm.SetChangeState(Buddy);



		// 친구 정보를 리스트에 추가시킨다.
		if(AndroidManager.instance.m_AppMeAndFriendContainer.ContainsKey(Buddy.m_strNickname))
		{// 리스트에 올라와잇는 REQUESTER 상황이다.
			
			// The container update below follows the same rules as NtcAcceptBuddy, including the
			// Remove-then-Add re-sharing of the ID-keyed entry.
			if(AndroidManager.instance.m_KatokAppFriendContainer.ContainsKey(Buddy.m_strUserID))
			{
				AndroidManager.instance.m_KatokAppFriendContainer[Buddy.m_strUserID].m_strUserID = Buddy.m_strUserID;
				AndroidManager.instance.m_KatokAppFriendContainer[Buddy.m_strUserID].m_strNickname = Buddy.m_strNickname;
				AndroidManager.instance.m_KatokAppFriendContainer[Buddy.m_strUserID].m_cLevel = Buddy.m_cLevel;
				AndroidManager.instance.m_KatokAppFriendContainer[Buddy.m_strUserID].m_cJobID = Buddy.m_cJobID;
				AndroidManager.instance.m_KatokAppFriendContainer[Buddy.m_strUserID].m_cLastConnectDay = Buddy.m_cLastConnectDay;
				AndroidManager.instance.m_KatokAppFriendContainer[Buddy.m_strUserID].m_cStatus = Buddy.m_cStatus;
				AndroidManager.instance.m_KatokAppFriendContainer[Buddy.m_strUserID].m_nRemainSendHeartTime = Buddy.m_nRemainSendHeartTime * 1000;
				AndroidManager.instance.m_KatokAppFriendContainer[Buddy.m_strUserID].m_bIsConnect = Buddy.m_bIsConnect;
				AndroidManager.instance.m_KatokAppFriendContainer[Buddy.m_strUserID].m_bMessageBlock = Buddy.m_bMessageBlock;
				AndroidManager.instance.m_KatokAppFriendContainer[Buddy.m_strUserID].m_nPoint = Buddy.m_nPoint;
				AndroidManager.instance.m_AppMeAndFriendContainer.Remove(Buddy.m_strNickname);
				AndroidManager.instance.m_AppFriendContainer.Remove(Buddy.m_strNickname);	
				AndroidManager.instance.m_AppMeAndFriendContainer.Add(Buddy.m_strNickname,     AndroidManager.instance.m_KatokAppFriendContainer[Buddy.m_strUserID]);
				AndroidManager.instance.m_AppFriendContainer.Add(Buddy.m_strNickname,     AndroidManager.instance.m_KatokAppFriendContainer[Buddy.m_strUserID]);		
			}	
			else
			{// 카카오 친구는 아닌데 코리아 친구에 잇다.	
				Debug.LogError("AcceptBuddy Error!!!");
				return;
			}
		}
		else
		{// 리스트에 올라와잇는 NOT_FRIEND 상황이다.
			// A player not yet listed is added to both nickname-keyed containers as one shared new
			// object.
			KakaoUser KoreaFriend = new KakaoUser();
			KoreaFriend.m_strUserID = Buddy.m_strUserID;
			KoreaFriend.m_strNickname = Buddy.m_strNickname;
			KoreaFriend.m_cLevel = Buddy.m_cLevel;
			KoreaFriend.m_cJobID = Buddy.m_cJobID;
			KoreaFriend.m_cLastConnectDay = Buddy.m_cLastConnectDay;
			KoreaFriend.m_cStatus = Buddy.m_cStatus;
			KoreaFriend.m_nRemainSendHeartTime = Buddy.m_nRemainSendHeartTime * 1000;
			KoreaFriend.m_bIsConnect = Buddy.m_bIsConnect;
			KoreaFriend.m_bMessageBlock = Buddy.m_bMessageBlock;
			KoreaFriend.m_nPoint = Buddy.m_nPoint;
			AndroidManager.instance.m_AppFriendContainer.Add(KoreaFriend.m_strNickname, KoreaFriend);
			AndroidManager.instance.m_AppMeAndFriendContainer.Add(KoreaFriend.m_strNickname, KoreaFriend);
		}

		// 친구 리스트 다시 구성
		RankList pRankList = NGUIMgr.instance.FindUIComponent("RankList") as RankList;
        if (pRankList == null)
        {
            Debug.LogError("pRankList == null");
            return;
        }
		pRankList.SetRankList();
	}

	public void AckRequestBuddy(TBuddy Buddy)
	{
		// Only the status changes, and only for a player already listed by nickname. Unknown
		// players are ignored here.
		if(AndroidManager.instance.m_AppMeAndFriendContainer.ContainsKey(Buddy.m_strNickname))
		{
			if(AndroidManager.instance.m_KatokAppFriendContainer.ContainsKey(Buddy.m_strUserID))
				AndroidManager.instance.m_KatokAppFriendContainer[Buddy.m_strUserID].m_cStatus = Buddy.m_cStatus;
				
			// Both nickname-keyed containers are indexed without a ContainsKey check once
			// m_AppMeAndFriendContainer holds the nickname.
			AndroidManager.instance.m_AppFriendContainer[Buddy.m_strNickname].m_cStatus = Buddy.m_cStatus;
			AndroidManager.instance.m_AppMeAndFriendContainer[Buddy.m_strNickname].m_cStatus = Buddy.m_cStatus;
		}

		FriendAlarm pFriendAlarm = NGUIMgr.instance.FindUIComponent("FriendAlarm") as FriendAlarm;
		if(pFriendAlarm == null)
		{
			Debug.LogError("FriendAlarm == null");
			return;
		}

		// The alarm row is updated only while the alarm screen is switched on.
		if(pFriendAlarm.m_OnOffState)
			pFriendAlarm.SetChangeState(Buddy);
	}

	public void NtcRequestBuddy(TBuddy Buddy)
	{
    	// Same status update as AckRequestBuddy, but no screen is touched.
    	if(AndroidManager.instance.m_AppMeAndFriendContainer.ContainsKey(Buddy.m_strNickname))
    	{
    		if(AndroidManager.instance.m_KatokAppFriendContainer.ContainsKey(Buddy.m_strUserID))
    			AndroidManager.instance.m_KatokAppFriendContainer[Buddy.m_strUserID].m_cStatus = Buddy.m_cStatus;

    		AndroidManager.instance.m_AppFriendContainer[Buddy.m_strNickname].m_cStatus = Buddy.m_cStatus;
    		AndroidManager.instance.m_AppMeAndFriendContainer[Buddy.m_strNickname].m_cStatus = Buddy.m_cStatus;
    	}
	}

	// 유저 검색
	public void AckSearchUser(TBuddy SearchBuddy)
	{
		// Without FriendAlarm the search result is dropped before a KakaoUser is built.
		FriendAlarm pFriendAlarm = NGUIMgr.instance.FindUIComponent("FriendAlarm") as FriendAlarm;
		if(pFriendAlarm == null)
		{
			Debug.LogError("FriendAlarm == null");
			return;
		}
		// The result is wrapped in a fresh KakaoUser and is not stored in any container.
		KakaoUser KoreaUser = new KakaoUser();
		KoreaUser.m_strUserID 				= SearchBuddy.m_strUserID;
		KoreaUser.m_strNickname 			= SearchBuddy.m_strNickname;
		KoreaUser.m_cLevel 					= SearchBuddy.m_cLevel;
		KoreaUser.m_cJobID 					= SearchBuddy.m_cJobID;
		KoreaUser.m_cLastConnectDay 		= SearchBuddy.m_cLastConnectDay;
		KoreaUser.m_cStatus 				= SearchBuddy.m_cStatus;
		KoreaUser.m_nRemainSendHeartTime 	= SearchBuddy.m_nRemainSendHeartTime * 1000;
		KoreaUser.m_bIsConnect 				= SearchBuddy.m_bIsConnect;
		KoreaUser.m_bMessageBlock 			= SearchBuddy.m_bMessageBlock;
		KoreaUser.m_nPoint = SearchBuddy.m_nPoint;

		if(AndroidManager.instance.m_KatokAppFriendContainer.ContainsKey(SearchBuddy.m_strUserID))
		{
    		KoreaUser.m_Image_url       		= AndroidManager.instance.m_KatokAppFriendContainer[SearchBuddy.m_strUserID].m_Image_url;
    		KoreaUser.m_KatokNickName   		= AndroidManager.instance.m_KatokAppFriendContainer[SearchBuddy.m_strUserID].m_KatokNickName;
    		KoreaUser.m_Rank            		= AndroidManager.instance.m_KatokAppFriendContainer[SearchBuddy.m_strUserID].m_Rank;
		}

		// Hands the single search result to the alarm screen.
		pFriendAlarm.SearchBuddy(KoreaUser);
	}

	// 친구 삭제
	public void AckCancleBuddy()
	{
		AndroidManager.instance.AndroidLog("AckCancleBuddy");
		// 현재 친구 리스트 새롭게 갱신함.
		FriendAlarm pFriendAlarm = NGUIMgr.instance.FindUIComponent("FriendAlarm") as FriendAlarm;
		if(pFriendAlarm == null)
		{
			Debug.LogError("FriendAlarm == null");
			return;
		}
		
		// While the alarm screen is on, a new inform-list request is sent so the screen refills
		// through AckBuddyInformList.
		if(pFriendAlarm.m_OnOffState)
			ReqBuddyInformList();

		// 캐릭터 정보창을 변경시킨다.
		CharInfo_Friend pCharInfo = NGUIMgr.instance.FindUIComponent("CharInfo_Friend") as CharInfo_Friend;
		// The reply carries no nickname, so the deleted friend's name is read from the open
		// character-info screen. Without that screen the containers are not changed.
		if(pCharInfo == null)
		{
			Debug.LogError("CharInfo_Friend == null");
			return;
		}
		pCharInfo.init_FriendButton();

		bool bParticFriend = false;
		string strDeleteFriendName = pCharInfo.m_BuddyData.m_strNickname;
		// Uses the same keep-or-remove rule as NtcCancelBuddy, applied to the nickname taken from
		// pCharInfo.m_BuddyData.
		foreach(KeyValuePair<string,KakaoUser> KakaoFriend in AndroidManager.instance.m_KatokAppFriendContainer)
		{
			if(KakaoFriend.Value.m_strNickname.Equals(strDeleteFriendName))
			{
				bParticFriend = true;
				if(AndroidManager.instance.m_AppFriendContainer.ContainsKey(strDeleteFriendName))
					AndroidManager.instance.m_AppFriendContainer[strDeleteFriendName].m_cStatus = (sbyte)SOCIAL_TYPE.SOCIAL_TYPE_AVAILABLE; 
	
				if(AndroidManager.instance.m_AppMeAndFriendContainer.ContainsKey(strDeleteFriendName))
					AndroidManager.instance.m_AppMeAndFriendContainer[strDeleteFriendName].m_cStatus = (sbyte)SOCIAL_TYPE.SOCIAL_TYPE_AVAILABLE; 
				break;
			}
		}

		// A player found only in the nickname-keyed containers is removed from both.
		if(!bParticFriend)
		{// 이전 친구 목록에 잇엇는데 카카오 친구는 아닌상황.
			AndroidManager.instance.m_AppFriendContainer.Remove(strDeleteFriendName);
			AndroidManager.instance.m_AppMeAndFriendContainer.Remove(strDeleteFriendName);
		}
		
		// 친구 리스트 다시 구성
		RankList pRankList = NGUIMgr.instance.FindUIComponent("RankList") as RankList;
        if (pRankList == null)
        {
            Debug.LogError("pRankList == null");
            return;
        }
		pRankList.SetRankList();
	}

	// 친구 상세정보
	public void AckDetailBuddy(List<TItem> vecEquipItem,int nFriendNum, bool bPresentBlock)
	{
		// 캐릭터 정보창을 변경시킨다.
		CharInfo_Friend pCharInfo = NGUIMgr.instance.FindUIComponent("CharInfo_Friend") as CharInfo_Friend;
		if(pCharInfo == null)
		{
			Debug.LogError("CharInfo_Friend == null");
			return;
		}
		// The equipment list, friend count and present-block flag go straight to the
		// character-info screen.
		pCharInfo.init_DetailInfo(vecEquipItem,nFriendNum, bPresentBlock);
	}

	// 일반 대기실 유저리스트
	public void AckPartyWaitList(List<TCharacterElement> vecPartyWaiter, bool IsWait)
	{
		PartyInvite pPartyInvite = NGUIMgr.instance.FindUIComponent("PartyInvite") as PartyInvite;
		if(pPartyInvite == null)
		{
			Debug.LogError("PartyInvite == null");
			return;
		}

		// IsWait is forwarded with the list, and PartyInvite decides how to use it.
		pPartyInvite.SetUserInfoList(vecPartyWaiter,IsWait);
	}	

	// 일반 대기실 등록
	public void AckAddPartyWiat()
	{
		PartyInvite pPartyInvite = NGUIMgr.instance.FindUIComponent("PartyInvite") as PartyInvite;
		if(pPartyInvite == null)
		{
			Debug.LogError("PartyInvite == null");
			return;
		}

		// true switches the stand-by button to its registered state, and AckDeletePartyWait passes
		// false to switch it back.
		pPartyInvite.StandByBtnChange(true);
	}

	// 아무나 초대하기
	public void AckQuickParty(string strNickName,sbyte JobID)
	{
		PartyInvite pPartyInvite = NGUIMgr.instance.FindUIComponent("PartyInvite") as PartyInvite;
		if(pPartyInvite == null)
		{
			Debug.LogError("PartyInvite == null");
			return;
		}
		
		// The server picks the player, and this client then sends the invite for the stage shown
		// on the open PartyInvite screen.
		instance.ReqWaitRoomInvite(strNickName,JobID, pPartyInvite.m_StageData.int_StageTID);
	}

	//일반 대기실 취소
	public void AckDeletePartyWait()
	{
		PartyInvite pPartyInvite = NGUIMgr.instance.FindUIComponent("PartyInvite") as PartyInvite;
		if(pPartyInvite == null)
		{
			Debug.LogError("PartyInvite == null");
			return;
		}

		pPartyInvite.StandByBtnChange(false);
	}

	public void AckStageCoolTime(List<TStageCoolTime> StageCoolTime)
	{
		StageSelectMap pStageMap = NGUIMgr.instance.FindUIComponent("StageSelectMap") as StageSelectMap;

		if(pStageMap == null)
		{
			Debug.LogError("StageSelectMap == null");
			return;
		}

		// Passes the per-stage cool-time list unchanged to the theme map.
		pStageMap.Set_ThemeMap(StageCoolTime);
	}
}
