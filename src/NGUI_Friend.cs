/*
 * Drives a friend list panel and a small friend menu. FriendAlarm holds two parallel lists, buddy
 * data in m_BuddyList and row components in m_Req_Buddy_List, and keeps them the same length with
 * AddElement and DeleteElement so RefreshInfo can copy data into rows by index. Data arrives
 * through SetBuddyInformList, SetChangeState and SearchBuddy, while the tab and button handlers
 * send requests through MessageGenerator. FriendAlarmInfo fills one row and points its buttons
 * back at the FriendAlarm object, so row clicks are sent to it. FriendJoinSelect is a separate
 * menu whose buttons switch the bottom menu bar to other dialogs.
 */
using UnityEngine;
using System.Collections.Generic;

#region Friend
public class FriendAlarm : MonoBehaviour
{
    public UIDraggablePanel m_Panel;
    public UIGrid		m_Grid;
    public TweenPosition m_TweenPosition;
    public GameObject	m_DefaultFriendAlarmInfo;
    public UIInput		m_FindInput;
    public UISlicedSprite NewButtonImg;
    
    public bool	m_OnOffState = false;

    public CustomUICheckBox m_RecommandFriends;
    public CustomUICheckBox m_InvalidFriends;

    public UIPanel	m_Search;
    public UIPanel	m_FriendSearchPopup;
    public UISprite m_Finding;

    /// <summary>
    /// Row components, index-aligned with m_BuddyList; row i shows buddy i once RefreshInfo runs.
    /// </summary>
    public List<FriendAlarmInfo> m_Req_Buddy_List = new List<FriendAlarmInfo>();
    /// <summary>
    /// Sorted buddy data; the entries are the same objects the caller passed in, so status edits
    /// made here change them too.
    /// </summary>
    public List<KakaoUser> m_BuddyList = new List<KakaoUser>();

    public string m_ReqNickName = string.Empty;

    /// <summary>
    /// Status strings looked up once in Start and passed to every row's SetData.
    /// </summary>
    private string[] m_StateTemplate;

    void OnDestroy()
    {
        m_Grid		= null;
        m_TweenPosition = null;
        m_Req_Buddy_List.Clear();
        m_Req_Buddy_List = null;
        m_BuddyList.Clear();
        m_BuddyList = null;
        m_FindInput = null;
        m_FriendSearchPopup = null;
        m_StateTemplate = null;
        NewButtonImg = null;
    }

    void Start()
    {
        // Four slots indexed by TBUDDY_STATE; each enum value used below must lie within 0..3, or
        // the assignment throws.
        m_StateTemplate = new string[4];

        m_StateTemplate[(int)TBUDDY_STATE.ONLINE]	= MessageStringManager.instance.FindMessageText( 104028 );
        m_StateTemplate[(int)TBUDDY_STATE.OFFLINE]	= MessageStringManager.instance.FindMessageText( 104029 );
        m_StateTemplate[(int)TBUDDY_STATE.IDLE]		= MessageStringManager.instance.FindMessageText( 104030 );
        m_StateTemplate[(int)TBUDDY_STATE.NOTSERVICE] = MessageStringManager.instance.FindMessageText( 104031 );

        NewButtonImg.enabled = false;

        // The panel starts hidden, because Open(false) deactivates the whole object tree.
        Open(false);
    }
    
    #region Public Function

    public void Open(bool flg)
    {
        m_OnOffState = flg;

        // Activating recursively also turns on the search panel and the popup, so the next two
        // lines hide them again in both directions.
        gameObject.SetActiveRecursively(flg);
        m_Search.gameObject.SetActiveRecursively(false);
        m_FriendSearchPopup.gameObject.SetActiveRecursively(false);

        if (flg == true)
        {
            // UIの初期設定 
            m_RecommandFriends.collider.enabled = true;
            m_InvalidFriends.collider.enabled = true;
            m_RecommandFriends.isChecked	= true;
            m_InvalidFriends.isChecked		= false;

            // Called directly rather than from a click, so opening always requests the recommended
            // list; it also hides NewButtonImg.
            ClickAcceptBuddyTap(m_RecommandFriends.isChecked);

            m_ReqNickName = string.Empty;
            m_FindInput.text = string.Empty;

            // Must follow ClickAcceptBuddyTap, which hides NewButtonImg; this restores it from the
            // new-friend marker on the bottom menu.
            SetFriendNewCheck();

            // Reset comes before Play so the slide-in restarts from its first frame on each open.
            m_TweenPosition.Reset();
            m_TweenPosition.Play(true);
        }
    }

    public void SetChangeState( TBuddy changeBuddy )
    {
        // Requires data and rows to be aligned, because the matched index is used in both lists.
        if(m_BuddyList.Count != m_Req_Buddy_List.Count)
        {
            Debug.LogError( m_BuddyList.Count + "!=" + m_Req_Buddy_List.Count );
            return;
        }

        int deleteIndex = -1;

        for( int i = 0; i < m_BuddyList.Count; ++i )
        {   
            // Buddies are matched by nickname, and only the first match is handled.
            if( m_BuddyList[i].m_strNickname.Equals( changeBuddy.m_strNickname ) )
            {
                // A NOTSERVICE status removes the buddy instead of updating it.
                if( changeBuddy.m_cStatus == (sbyte)TBUDDY_STATE.NOTSERVICE )
                {
                    deleteIndex = i;
                    break;
                }

                m_BuddyList[i].m_cStatus = changeBuddy.m_cStatus;

                // Only this row is refilled, and the grid is not repositioned because the row
                // count is unchanged.
                m_Req_Buddy_List[i].SetData(gameObject, m_BuddyList[i], m_StateTemplate);

                return;
            }
        }

        if (deleteIndex == -1)
            return;

        // Data and row are removed at the same index so the two lists stay aligned; then every row
        // is refilled and the grid is repositioned.
        m_BuddyList.RemoveAt( deleteIndex );

        DeleteElement(deleteIndex);

        RefreshInfo();
    }
    
    public void SetBuddyInformList(List<KakaoUser> vecBuddyInform)
    {
        // Sorts the caller's list in place by nickname before copying it.
        vecBuddyInform.Sort(SortByName);

        m_BuddyList.Clear();
        
        foreach (KakaoUser info in vecBuddyInform)
        {
            m_BuddyList.Add(info);
        }
        
        // Rows are reused, and only the difference is added or destroyed. Example: 3 rows and 5
        // buddies call AddElement twice; 5 rows and 2 buddies delete indices 4, 3 and 2, working
        // from the end so earlier indices stay valid.
        if (m_BuddyList.Count != m_Req_Buddy_List.Count)
        {
            if (m_BuddyList.Count > m_Req_Buddy_List.Count)
            {
                for (int i = m_Req_Buddy_List.Count; i < m_BuddyList.Count; i++)
                {
                    AddElement();
                }
            }
            else
            {
                for (int i = m_Req_Buddy_List.Count; i > m_BuddyList.Count; )
                {
                    DeleteElement(--i);
                }
            }
        }
        
        RefreshInfo();
        // Scrolls the draggable panel back to its start after the content size changed.
        m_Panel.ResetPosition();
    }

    #endregion


    #region Private Function
       
    private void RefreshInfo()
    {
        // If an earlier AddElement failed, the counts differ and no row is filled.
        if (m_BuddyList.Count != m_Req_Buddy_List.Count)
        {
            Debug.LogError(m_BuddyList.Count + "!=" + m_Req_Buddy_List.Count);
            return;
        }

        for (int index = 0; index < m_BuddyList.Count; index++)
        {
            m_Req_Buddy_List[index].SetData( gameObject, m_BuddyList[index], m_StateTemplate);
        }
        m_Grid.Reposition();
    }

    private void AddElement()
    {
        // Instantiates the row template under the grid; the FriendAlarmInfo may sit on the new
        // object or on any of its children.
        GameObject obj = NGUITools.AddChild(m_Grid.gameObject, m_DefaultFriendAlarmInfo);
        if (obj == null)
        {
            Debug.LogError("obj == null");
            return;
        }
        FriendAlarmInfo addData = obj.GetComponentInChildren<FriendAlarmInfo>();
        if (addData == null)
        {
            Debug.LogError("addData == null");
            return;
        }
        // Only a row that passed both checks is recorded, so a failure leaves m_Req_Buddy_List one
        // entry short.
        m_Req_Buddy_List.Add(addData);
    }

    private void DeleteElement(int index)
    {
        // An index at or past Count is rejected with a log, and nothing is destroyed.
        if(m_Req_Buddy_List.Count < index + 1)
        {
            Debug.LogError("m_MyFriend_List.Count : " + (index + 1));
            return;
        }
        // Destroys the row object before dropping it from the list.
        NGUITools.Destroy(m_Req_Buddy_List[index].gameObject);
        m_Req_Buddy_List.RemoveAt(index);
    }

    private void Click_Friend_Btn( GameObject obj )
    {
        SoundMgr.instance.UISoundPlay(2000);

        // The clicked button is a child of the row, so the row data is read from its parent.
        FriendAlarmInfo info = obj.transform.parent.GetComponent<FriendAlarmInfo>();
        if (info == null)
        {
            Debug.LogError("info == null");
            return;
        }

        m_ReqNickName = info.m_Friend_Name;
        
        // The state compared here is the one SetData copied into the row.
        switch (info.m_Friend_State)
        {
            case (sbyte)SOCIAL_TYPE.SOCIAL_TYPE_AVAILABLE:
                {
                    GUIMessageBoxElementAddMessageString msg = new GUIMessageBoxElementAddMessageString ();

                    msg.m_Type = GUIMessageBox.eBOXTYPE.NORMAL_ONE_BUTTON;
                    msg.m_DelayTime = 0;
                    msg.m_TitleMessageID = 127005;
                    // Callback names are plain strings, so any rename must keep them matched by
                    // hand.
                    msg.m_LeftFuncName = "OnNormal_CANCEL";

                    msg.m_MessageString = m_ReqNickName + MessageStringManager.instance.FindMessageText(127006);
                    msg.m_DataObject = gameObject;

                    NGUIMgr.OpenMessageBox(msg);

                    // The request is sent right away; the one-button box only informs the user.
                    MessageGenerator.instance.ReqRequestBuddy(m_ReqNickName);
                }
                break;

            case (sbyte)SOCIAL_TYPE.SOCIAL_TYPE_REQUESTED:
                {
                    GUIMessageBoxElementAddMessageString msg = new GUIMessageBoxElementAddMessageString();

                    // This case only shows a two-button box; no request is sent from here.
                    msg.m_Type = GUIMessageBox.eBOXTYPE.NORMAL_TWO_BUTTON;
                    msg.m_DelayTime = 0;
                    msg.m_TitleMessageID = 127011;
                    msg.m_LeftFuncName = "OnAcceptWaitFriend";
                    msg.m_RightFuncName = "OnNormal_CANCEL";

                    msg.m_MessageString = m_ReqNickName + MessageStringManager.instance.FindMessageText(127012);
                    msg.m_DataObject = gameObject;

                    NGUIMgr.OpenMessageBox(msg);
                }
                break;

            default:
                break;
        }
    }

    private void ListDeleteAll()
    {
        m_BuddyList.Clear();

        // After Clear the data count is 0, so only the shrink branch can run. It destroys every
        // row from the last index down: with 4 rows it deletes indices 3, 2, 1 and 0.
        if (m_BuddyList.Count != m_Req_Buddy_List.Count)
        {
            if (m_BuddyList.Count > m_Req_Buddy_List.Count)
            {
                for (int i = m_Req_Buddy_List.Count; i < m_BuddyList.Count; i++)
                {
                    AddElement();
                }
            }
            else
            {
                for (int i = m_Req_Buddy_List.Count; i > m_BuddyList.Count; )
                {
                    DeleteElement(--i);
                }
            }
        }
    }

    private void Click_Find_Btn( GameObject obj )
    {		
        SoundMgr.instance.UISoundPlay(2001);

        // An empty field does nothing beyond the click sound; otherwise the list is emptied before
        // the search request goes out.
        if ( !string.IsNullOrEmpty(m_FindInput.text))
        {
            ListDeleteAll();
            MessageGenerator.instance.ReqSearchUser(m_FindInput.text);
        }
    }

    public void SearchBuddy( KakaoUser SearchBuddy )
    {
        if (SearchBuddy == null)
            return;

        m_RecommandFriends.isChecked = false;
        m_InvalidFriends.isChecked = false;

        m_FriendSearchPopup.gameObject.SetActiveRecursively(false);

        // The result is appended as one data entry and one row, which keeps the lists aligned;
        // when Click_Find_Btn has just emptied them, it becomes the only entry.
        m_BuddyList.Add(SearchBuddy);
        AddElement();

        RefreshInfo();
        m_Panel.ResetPosition();
    }

    private void Click_Info_Btn( GameObject obj )
    {
        SoundMgr.instance.UISoundPlay(2000);

        Note NoteWindow = NGUIMgr.instance.FindUIComponent( "Note" ) as Note;
        if (NoteWindow == null)
        {
            Debug.LogError("Note == null");
            return;
        }
        // Any open note window is closed before the friend info window is shown.
        if(NoteWindow.gameObject.active == true)
        {
            NoteWindow.Open(false, NOTETYPE.NONE);
        }

        CharInfo_Friend Info = NGUIMgr.instance.FindUIComponent( "CharInfo_Friend" ) as CharInfo_Friend;    
        if (Info == null)
        {
            Debug.LogError("CharInfo_Friend == null");
            return;
        }

        // Unlike the other row buttons, this one reads FriendAlarmInfo from the clicked object
        // itself.
        FriendAlarmInfo info = obj.transform.GetComponent<FriendAlarmInfo>();
        if (info == null)
        {
            Debug.LogError("info == null");
            return;
        }

        // Clicking the same buddy's info again closes the window and brings the chat view back, so
        // the button acts as a toggle.
        if(Info.gameObject.active == true && Info.m_BuddyData.m_strNickname.Equals(info.m_InfoData.m_strNickname))
        {
            Info.Open(false, null);

            if( GUIMgr.instance.pNewHUDChatWindow != null )
            {
                GUIMgr.instance.pNewHUDChatWindow.SetActiveChattingView( true );
                GUIMgr.instance.pNewHUDChatWindow.ToggleChatViewMessage( false );
            }

            return;
        }

        // While ButtonBlockFlag is set, the click does nothing further.
        if(Info.ButtonBlockFlag == false)
            Info.Open(true, info.m_InfoData);
    }

    private void Click_Note_Btn( GameObject obj )
    {	
        SoundMgr.instance.UISoundPlay(2000);


        FriendAlarmInfo info = obj.transform.parent.GetComponent<FriendAlarmInfo>();
        if (info == null)
        {
            Debug.LogError("FriendAlarmInfo == null");
            return;
        }
        Note NoteWindow = NGUIMgr.instance.FindUIComponent( "Note" ) as Note;
        if (NoteWindow == null)
        {
            Debug.LogError("Note == null");
            return;
        }

        // Prefills the note's recipient with the row's nickname; the friend info window is then
        // backed out through Click_Back_Btn.
        NoteWindow.Set_UserInfoLookAndSend(info.m_Friend_Name);
        
        
        CharInfo_Friend Info = NGUIMgr.instance.FindUIComponent( "CharInfo_Friend" ) as CharInfo_Friend;
        if (Info == null)
        {
            Debug.LogError("CharInfo_Friend == null");
            return;
        }
        Info.Click_Back_Btn();
    }

    

    private void ClickInvalidStatusTap(bool bChecked)
    {
        SoundMgr.instance.UISoundPlay(2001);

        // The sound plays even on the early return; the handler acts only when its own tab ends up
        // checked.
        if (m_InvalidFriends.isChecked == false)
            return;

        m_Grid.Reposition();

        m_RecommandFriends.collider.enabled = true;
        // The two tabs act as a radio pair: the checked tab's collider is turned off so it cannot
        // be clicked again, and the other tab is unchecked and made clickable.
        m_InvalidFriends.collider.enabled = false;

        m_RecommandFriends.isChecked = false;

        NewButtonImg.enabled = false;

        GUIBottomMenuBar bottomMenu = NGUIMgr.instance.FindUIComponent("GUIBottomMenuBar") as GUIBottomMenuBar;
        if (bottomMenu == null)
        {
            Debug.LogError("GUIBottomMenuBar == null");
            return;
        }
        // Viewing this tab also clears the new-friend marker, both here and on the bottom menu
        // bar.
        bottomMenu.NewFriend_Hidden(false);

        MessageGenerator.instance.ReqBuddyInformList();
    }

    private void ClickAcceptBuddyTap(bool bChecked)
    {
        SoundMgr.instance.UISoundPlay(2001);

        if (m_RecommandFriends.isChecked == false)
            return;

        NewButtonImg.enabled = false;

        m_RecommandFriends.collider.enabled = false;
        m_InvalidFriends.collider.enabled = true;

        m_InvalidFriends.isChecked = false;

        // Mirror of ClickInvalidStatusTap for the other tab, asking for recommended buddies
        // instead of the buddy list.
        MessageGenerator.instance.ReqRecommendBuddyList();
    }

    // 닉네임 오름차순 기준 정렬
    public static int SortByName(TBuddy a, TBuddy b)
    {
        // string.Compare is culture-aware, and a null nickname sorts before any other.
        return string.Compare(a.m_strNickname, b.m_strNickname);
    }

    private void ClickOpenFriendSearch( GameObject go )
    {
        SoundMgr.instance.UISoundPlay(2001);

        m_FindInput.text = string.Empty;

        // Clears the field before showing the popup so a previous search term is not reused.
        m_FriendSearchPopup.gameObject.SetActiveRecursively(true);
    }

    private void ClickPopupClose( GameObject go )
    {
        SoundMgr.instance.UISoundPlay(2003);

        m_FriendSearchPopup.gameObject.SetActiveRecursively(false);
    }

    private void Close( GameObject go )
    {
        SoundMgr.instance.UISoundPlay(2003);

        m_ReqNickName = string.Empty;

        GUIBottomMenuBar menu = NGUIMgr.instance.FindUIComponent("GUIBottomMenuBar") as GUIBottomMenuBar;
        if (menu == null)
        {
            Debug.LogError("menu == null");
        }
        // Closing hands over to the RANK dialog of the bottom menu, and an open friend info window
        // is also backed out.
        menu.OpenDialog(OPEN_DIALOG_TYPE.RANK);

        CharInfo_Friend Info = NGUIMgr.instance.FindUIComponent("CharInfo_Friend") as CharInfo_Friend;
        if (Info == null)
        {
            Debug.LogError("CharInfo_Friend == null");
        }
        if (Info.gameObject.active == true)
        {
            Info.Click_Back_Btn();
        }
    }

    public void SetFriendNewCheck()
    {
        GUIBottomMenuBar bottomMenu = NGUIMgr.instance.FindUIComponent("GUIBottomMenuBar") as GUIBottomMenuBar;
        if (bottomMenu == null)
        {
            Debug.LogError("GUIBottomMenuBar == null");
            return;
        }

        // NewButtonImg mirrors whether the new-friend marker on the bottom menu is active.
        if (bottomMenu.m_NewFriend.gameObject.active == true)
        {
            NewButtonImg.enabled = true;
        }
        else
        {
            NewButtonImg.enabled = false;
        }
    }

    #endregion
}


/// <summary>
/// One list row: SetData copies a buddy's nickname and state into the fields the Click_ handlers
/// read, and sets the label and sprites.
/// </summary>
public class FriendAlarmInfo : MonoBehaviour
{
    public UILabel		m_FriendLvName;
    public UIButtonMessage	m_Friend_BtnMsg;
    public UIButtonMessage	m_Info_BtnMsg;
    public UIButtonMessage  m_Note_BtnMsg;
    public UISprite m_FriendBtn_D;
    public UISprite m_FriendBtn;
    public UISprite m_FaceImg;
    
    public string	m_Friend_Name;
    public sbyte m_Friend_State;

    public TBuddy	m_InfoData;

    void OnDestroy()
    {
        m_Friend_Name	= null;
        m_Friend_State	= 0;				
        m_FriendLvName	= null;
        m_Friend_BtnMsg = null;
        m_Info_BtnMsg	= null;
        m_Note_BtnMsg	= null;
    }

    public void SetData( GameObject parent, TBuddy _data, string[] m_StateTemplate )
    {
        m_InfoData	    = _data;

        m_Friend_Name   = m_InfoData.m_strNickname;
        m_Friend_State  = m_InfoData.m_cStatus;

        // All three row buttons send their messages to the panel object passed in, not to the row.
        m_Friend_BtnMsg.target	= parent;
        m_Info_BtnMsg.target	= parent;
        m_Note_BtnMsg.target	= parent;

        // Example: level 12 and nickname Ann give "Lv12 Ann".
        m_FriendLvName.text = "Lv"+ m_InfoData.m_cLevel + " " + m_InfoData.m_strNickname;

        // Available and requested states show the active button with different sprites; any other
        // state shows only the disabled sprite.
        switch (m_InfoData.m_cStatus)
        {
            case (int)SOCIAL_TYPE.SOCIAL_TYPE_AVAILABLE:
                {
                    m_FriendBtn_D.enabled = false;
                    m_FriendBtn.enabled = true;

                    m_FriendBtn.spriteName = "Robby_Friends_N";
                    // MakePixelPerfect resizes the sprite to the native size of the new image.
                    m_FriendBtn.MakePixelPerfect();
                }
                break;

            case (int)SOCIAL_TYPE.SOCIAL_TYPE_REQUESTED:
                {
                    m_FriendBtn_D.enabled = false;
                    m_FriendBtn.enabled = true;

                    m_FriendBtn.spriteName = "Robby_Moon_Friends_Ok_D";
                    m_FriendBtn.MakePixelPerfect();
                }
                break;
                
            default: 
                {
                    m_FriendBtn_D.enabled = true;
                    m_FriendBtn.enabled = false;
                }
                break;
        }

        // Any other job ID leaves the face sprite unchanged, which on a reused row is whatever the
        // previous data set.
        switch( m_InfoData.m_cJobID )
        {
            case (int)JOB_ID.BERSERKER:    m_FaceImg.spriteName = "Alarm_Berserker";    m_FaceImg.MakePixelPerfect();    break;
            case (int)JOB_ID.STEAMSHOOTER:		   m_FaceImg.spriteName = "Alarm_Steam"; m_FaceImg.MakePixelPerfect();    break;
            case (int)JOB_ID.BATTLESISTER:	   m_FaceImg.spriteName = "Alarm_Battle";       m_FaceImg.MakePixelPerfect();    break;            
        }
    }
}
#endregion


/// <summary>
/// Menu panel that slides in and routes its buttons to the heart purchase or to other bottom menu
/// dialogs.
/// </summary>
public class FriendJoinSelect : MonoBehaviour
{
    public TweenPosition m_TweenPosition;

    public UISprite m_FriendNew;

    void OnDestroy()
    {
        m_TweenPosition = null;
    }

    void Start()
    {
        // The menu starts hidden.
        Open(false);
    }

    public void Open(bool flag)
    {
        gameObject.SetActiveRecursively(flag);
        if(flag == true)
        {
            m_TweenPosition.Reset();
            m_TweenPosition.Play(true);

			// Checked on each open, so the new-friend marker reflects the bottom menu's state at
			// that moment.
			SetFriendNewCheck();
        }
    }

    private void ClickBuyHeartBtn( GameObject go )
    {
        // ActiveSingleton is checked first, so the mode is read only when a tutorial manager
        // exists; during the ready or stage tutorial the purchase click is ignored.
        if( GameTutorialManager.ActiveSingleton() )
        {
            if (GameTutorialManager.instance.GetCurrentTutorialMode() == GameTutorialManager.eGameTutorialMode.eGameTutorialMode_ReadyTutorial)
            {
                return;
            }
            else if (GameTutorialManager.instance.GetCurrentTutorialMode() == GameTutorialManager.eGameTutorialMode.eGameTutorialMode_StageTutorial)
            {
                return;
            }
        }

        HUDMyMiniInfo _tInfo = NGUIMgr.instance.FindUIComponent( "HUDMyMiniInfo" ) as HUDMyMiniInfo;
        if (_tInfo == null)
        {
            Debug.LogError("info == null");
            return;
        }
        _tInfo.HeartBuy();
    }

	private void ClickKaTokFriend( GameObject go ) 
    {
        SoundMgr.instance.UISoundPlay(2000);

        GUIBottomMenuBar bottomMenu = NGUIMgr.instance.FindUIComponent("GUIBottomMenuBar") as GUIBottomMenuBar;
        if (bottomMenu == null)
        {
            Debug.LogError("GUIBottomMenuBar == null");
            return;
        }
        bottomMenu.OpenDialog(OPEN_DIALOG_TYPE.FRIENDINGAME);
    }

	private void ClickInGameFriend( GameObject go ) 
    {
        SoundMgr.instance.UISoundPlay(2000);

        // Guest users get the login prompt instead of the dialog.
        if (AndroidManager.instance.m_Guest == true)
        {
            Debug.LogWarning("ClickInGameFriend is click");
            MessageGenerator.instance.NeedKatokLoginPopup();
            return;
        }
        GUIBottomMenuBar bottomMenu = NGUIMgr.instance.FindUIComponent("GUIBottomMenuBar") as GUIBottomMenuBar;
        if (bottomMenu == null)
        {
            Debug.LogError("GUIBottomMenuBar == null");
            return;
        }

        bottomMenu.OpenDialog(OPEN_DIALOG_TYPE.FRIENDKATOK);
    }

    private void Close( GameObject go ) 
    {
        SoundMgr.instance.UISoundPlay(2003);

        GUIBottomMenuBar bottomMenu = NGUIMgr.instance.FindUIComponent("GUIBottomMenuBar") as GUIBottomMenuBar;
        if (bottomMenu == null)
        {
            Debug.LogError("GUIBottomMenuBar == null");
            return;
        }
        bottomMenu.OpenDialog(OPEN_DIALOG_TYPE.RANK);
    }

    public void SetFriendNewCheck()
    {
        GUIBottomMenuBar bottomMenu = NGUIMgr.instance.FindUIComponent("GUIBottomMenuBar") as GUIBottomMenuBar;
        if (bottomMenu == null)
        {
            Debug.LogError("GUIBottomMenuBar == null");
            return;
        }

        // Shows m_FriendNew exactly when the new-friend marker on the bottom menu is active.
        if (bottomMenu.m_NewFriend.gameObject.active == true)
        {
            m_FriendNew.gameObject.SetActiveRecursively(true);
        }
        else
        {
            m_FriendNew.gameObject.SetActiveRecursively(false);
        }
    }
}
