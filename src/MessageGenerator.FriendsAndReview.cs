/*
 * Client handlers for friend lists, last week's ranking, review rewards and a few profile
 * settings. Friend data arrives in two stages. KakaoTalk-friend packets fill in entries
 * AndroidManager already holds, and once every requested packet is acknowledged, the buddy request
 * goes out and its reply adds the remaining friends. AckReviewItem saves the review reward in
 * DataMgr for AckCheckReview to show later. The request methods each send one value to the server
 * as a secure reliable RMI call.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;
using UnityEngine;
using Nettention.Proud;


public partial class MessageGenerator : MonoBehaviour
{
    /// <summary>
    /// Each friend in the packet must already be a key in m_KatokAppFriendContainer. The first one
    /// that is not ends the handler, leaving earlier friends updated and skipping the buddy request
    /// below. Matching entries take the server's fields and are then listed in both app containers
    /// under the friend's nickname.
    /// </summary>
    public void AckFriendsInfoKaTok(List<TBuddy> vecTotalFriend)
    {
        AndroidManager.instance.AndroidLog("AckFriendsInfoKaTok from Server");
        AndroidManager.instance.AndroidLog("AckFriendsInfoKaTok Count is " + vecTotalFriend.Count.ToString());

        // Counted before the loop, so this packet is included in the comparison at the end.
        AndroidManager.instance.AddAckFromeServerPacketCount();

        foreach (TBuddy Friend in vecTotalFriend)
        {
            // KakaoApp Friend Account
            if (!AndroidManager.instance.m_KatokAppFriendContainer.ContainsKey(Friend.m_strUserID))
            {
                AndroidManager.instance.AndroidLog("ServerKatok List is Different!!");
                Debug.LogError("ServerKatok List is Different!!");
                return;
            }

            AndroidManager.instance.m_KatokAppFriendContainer[Friend.m_strUserID].m_strNickname      = Friend.m_strNickname;
            AndroidManager.instance.m_KatokAppFriendContainer[Friend.m_strUserID].m_strUserID        = Friend.m_strUserID;
            AndroidManager.instance.m_KatokAppFriendContainer[Friend.m_strUserID].m_strNickname      = Friend.m_strNickname;
            AndroidManager.instance.m_KatokAppFriendContainer[Friend.m_strUserID].m_cLevel           = Friend.m_cLevel ;
            AndroidManager.instance.m_KatokAppFriendContainer[Friend.m_strUserID].m_cJobID           = Friend.m_cJobID;
            AndroidManager.instance.m_KatokAppFriendContainer[Friend.m_strUserID].m_cLastConnectDay  = Friend.m_cLastConnectDay;
            AndroidManager.instance.m_KatokAppFriendContainer[Friend.m_strUserID].m_cStatus          = Friend.m_cStatus;
            // The server value is scaled by 1000, so 30 is stored as 30000.
            AndroidManager.instance.m_KatokAppFriendContainer[Friend.m_strUserID].m_nRemainSendHeartTime = Friend.m_nRemainSendHeartTime * 1000;
            AndroidManager.instance.m_KatokAppFriendContainer[Friend.m_strUserID].m_bIsConnect       = Friend.m_bIsConnect; 
            AndroidManager.instance.m_KatokAppFriendContainer[Friend.m_strUserID].m_bMessageBlock    = Friend.m_bMessageBlock;
			AndroidManager.instance.m_KatokAppFriendContainer[Friend.m_strUserID].m_nPoint			= Friend.m_nPoint;
            AndroidManager.instance.m_KatokAppFriendContainer[Friend.m_strUserID].m_bProfilePicture = Friend.m_bProfilePicture;
			AndroidManager.instance.m_AppFriendContainer.Add( Friend.m_strNickname, AndroidManager.instance.m_KatokAppFriendContainer[Friend.m_strUserID]);
            AndroidManager.instance.m_AppMeAndFriendContainer.Add(Friend.m_strNickname, AndroidManager.instance.m_KatokAppFriendContainer[Friend.m_strUserID]);
        }

        // The reply can come as several packets. Only when acknowledgements catch up with
        // requests, say 3 of 3, are both counters reset and the buddy list requested.
        if (AndroidManager.instance.GetAckFromeServerPacketCount() == AndroidManager.instance.GetReqToServerPacketCount())
        {
            AndroidManager.instance.ReSetAckFromeServerPacketCount();
            AndroidManager.instance.ReSetReqToServerPacketCount();

            AndroidManager.instance.AndroidLog("ReqFriendsInfoBuddy to Server");

            ReqFriendsInfoBuddy();
        }
    }

    /// <summary>
    /// Builds a new KakaoUser for each server buddy and adds it to both app containers under its
    /// nickname. A buddy whose user id is already a KakaoTalk friend aborts the rest of the list.
    /// </summary>
    public void AckFriendsInfoBuddy(List<TBuddy> vecTotalFriend)
    {
        
        AndroidManager.instance.AndroidLog("AckFriendsInfoBuddy from Server");
        foreach (TBuddy Friend in vecTotalFriend)
        {
            KakaoUser newFriend = new KakaoUser();
            newFriend.m_strUserID = Friend.m_strUserID;
            newFriend.m_strNickname = Friend.m_strNickname;
            newFriend.m_cLevel = Friend.m_cLevel;
            newFriend.m_cJobID = Friend.m_cJobID;
            newFriend.m_cLastConnectDay = Friend.m_cLastConnectDay;
            newFriend.m_cStatus = Friend.m_cStatus;
            // Scaled by 1000, as in AckFriendsInfoKaTok.
            newFriend.m_nRemainSendHeartTime = Friend.m_nRemainSendHeartTime * 1000;
            newFriend.m_bIsConnect = Friend.m_bIsConnect;
            newFriend.m_bMessageBlock = Friend.m_bMessageBlock;
			newFriend.m_nPoint = Friend.m_nPoint;
            newFriend.m_bProfilePicture = Friend.m_bProfilePicture;
            
            // KakaoApp Friend Account
            if (AndroidManager.instance.m_KatokAppFriendContainer.ContainsKey(newFriend.m_strUserID))
            {
                AndroidManager.instance.AndroidLog("AckFriendsInfoBuddy In Katok Friend!!!!  -  1");
                Debug.LogError("AckFriendsInfoBuddy In Katok Friend!!!!");
                return;
            }

			AndroidManager.instance.m_AppFriendContainer.Add(Friend.m_strNickname, newFriend);
            AndroidManager.instance.m_AppMeAndFriendContainer.Add(Friend.m_strNickname, newFriend);
        }
    }

    /// <summary>
    /// Saves the scores first. It then refreshes the ranking panel in place if it is showing, or
    /// opens it through the bottom menu bar if not.
    /// </summary>
    public void AckPrevWeekScore(List<TFriendScore> vecFriendScore)
    {
		AndroidManager.instance.SetPreMeAndFriendRankSortList( vecFriendScore );

        PreRankList PreRank = NGUIMgr.instance.FindUIComponent("PreRankList") as PreRankList;
        if (PreRank == null)
        {
            Debug.LogError("PreRankList == null");
            return;
        }

        if (PreRank.gameObject.active == true)
        {
            PreRank.SetRankList();
            return;
        }

        GUIBottomMenuBar BottomMenu = NGUIMgr.instance.FindUIComponent("GUIBottomMenuBar") as GUIBottomMenuBar;
        if (BottomMenu == null)
        {
            Debug.LogError("GUIBottomMenuBar == null");
            return;
        }

        BottomMenu.OpenDialog(OPEN_DIALOG_TYPE.PRERANK);
    }








    /// <summary>
    /// The OS code goes to the server as a signed byte.
    /// </summary>
    public void ReqReviewItem(OSCODE eOSCode)
    {
        NetworkMng.instance.GameCon.c2sProxy.ReqReviewItem(HostID.HostID_Server, RmiContext.SecureReliableSend, (sbyte)eOSCode);
    }

    /// <summary>
    /// Stores the reward item, count and review URL in DataMgr, where AckCheckReview reads them
    /// back. It then asks the player with a two-button box whose left button calls OnCheckReview.
    /// </summary>
    public void AckReviewItem(int nItemTID, short sItemCnt, string strReviewURL)
    {
        DataMgr.instance.ReviewItem = nItemTID;           
        DataMgr.instance.ReviewItemCnt = sItemCnt;  
        DataMgr.instance.ReviewURL = strReviewURL;
        
        ItemTemplateData TemplateData = ItemTemplateManager.instance.FindItemTemplate(nItemTID);
        
        GUIMessageBoxElementAddMessageString msgBox = new GUIMessageBoxElementAddMessageString();  
        msgBox.m_Type = GUIMessageBox.eBOXTYPE.NORMAL_TWO_BUTTON;     
        msgBox.m_DelayTime = 0.0f;              
        msgBox.m_TitleMessageID = 198127;          
        msgBox.m_LeftFuncName = "OnCheckReview";
        msgBox.m_RightFuncName = "OnNormal_CANCEL";
        msgBox.m_TimeEndFuncName = string.Empty;     

        // Message 198128 is used as a format string, with the item name as {0} and the count as
        // {1}.
        msgBox.m_MessageString = string.Format(MessageStringManager.instance.FindMessageText(198128), TemplateData.text_ItemName, sItemCnt);         
        msgBox.m_DataObject = this.gameObject;
        NGUIMgr.OpenMessageBox(msgBox);        
    }

    /// <summary>
    /// Shows a one-button confirmation built from the item and count that AckReviewItem stored, so
    /// it must follow that call.
    /// </summary>
    public void AckCheckReview()
    {
        int nItemTID = DataMgr.instance.ReviewItem;
        int nItemCnt = DataMgr.instance.ReviewItemCnt;

        ItemTemplateData pItem = ItemTemplateManager.instance.FindItemTemplate(nItemTID);
        
        GUIMessageBoxElementAddMessageString msgBox = new GUIMessageBoxElementAddMessageString();
        msgBox.m_Type = GUIMessageBox.eBOXTYPE.NORMAL_ONE_BUTTON;
        msgBox.m_DelayTime = 0.0f;
        msgBox.m_TitleMessageID = 128021;       
        msgBox.m_LeftFuncName = "OnNormal_CANCEL";
        
        msgBox.m_MessageString = string.Format(MessageStringManager.instance.FindMessageText(198129), pItem.text_ItemName, nItemCnt);
        msgBox.m_DataObject = this.gameObject;
        NGUIMgr.OpenMessageBox(msgBox);
    }

    /// <summary>
    /// Lets the player choose between logging out, through OnLogOut on the left button, and
    /// cancelling.
    /// </summary>
    public void NeedKatokLoginPopup()
    {
        GUIMessageBoxElementAddMessageString msgBox = new GUIMessageBoxElementAddMessageString();
        msgBox.m_Type = GUIMessageBox.eBOXTYPE.GUESTMessage_TWO_BTN;
        msgBox.m_DelayTime = 0.0f;
        msgBox.m_TitleMessageID = 134011;       
        msgBox.m_LeftFuncName = "OnLogOut";
        msgBox.m_RightFuncName = "OnNormal_CANCEL";

        msgBox.m_MessageString = MessageStringManager.instance.FindMessageText(134013);
        msgBox.m_DataObject = this.gameObject;
        NGUIMgr.OpenMessageBox(msgBox);
    }

    /// <summary>
    /// Sends the profile-picture flag to the server; no reply is handled here.
    /// </summary>
    public void ReqUpdateProfilePicture(bool flag)
    {
        NetworkMng.instance.GameCon.c2sProxy.ReqUpdateProfilePicture(HostID.HostID_Server, RmiContext.SecureReliableSend, flag);
    }

    /// <summary>
    /// Sends the present-block flag to the server the same way.
    /// </summary>
    public void ReqUpdatePresentBlock(bool flag)
    {
        NetworkMng.instance.GameCon.c2sProxy.ReqUpdatePresentBlock(HostID.HostID_Server, RmiContext.SecureReliableSend, flag);
    }

}
