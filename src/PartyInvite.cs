/*
 * Runs the party-invite panel for one stage. Opening it stores the stage data, resets the list,
 * and fills in the boss picture, title and description. Checking the friend or user box clears the
 * list and asks MessageGenerator for a wait list of that type. SetUserInfoList splits the returned
 * characters into three groups: friends not waiting, waiting friends, and everyone else. It then
 * grows or shrinks a pool of PartyInviteInfo rows under m_Grid to match and fills each row. Rows
 * send their button clicks back to this object, and each request the handlers send carries
 * m_StageData.int_StageTID.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;

public class PartyInvite : MonoBehaviour
{
	public GameObject	m_PartyInviteInfo	= null;
	public GameObject	m_EventBlock		= null;
	public GameObject	m_NoneImg			= null;
	
	public TweenPosition		m_TweenInfoPos		= null;
	public UIDraggablePanel		m_DragPanel			= null;
	public UIGrid				m_Grid				= null;
	public CustomUILabel		m_BossAccount		= null;
	public UISprite				m_StandByBtnBack	= null;
	public UISprite				Boss_BaseImage		= null;
	public UISprite				Boss_RaidImage		= null;
	public UILabel				m_StandByBtnTitle	= null;
	public UILabel				m_SingleBtnTitle	= null;
	public UILabel				m_QuickBtnTitle		= null;
	public UILabel 				m_StageTitle 		= null;
	
	public UILabel	m_Friend_CheckBoxLabel	= null;
	public UILabel	m_User_CheckBoxLabel	= null;
	public UILabel	m_GM_NameLabel			= null;
	public UILabel	m_GM_MessageLabel		= null;
	
	public UICheckbox	m_Friend_CheckBox	= null;
	public UICheckbox	m_User_Checkbox		= null;
	
	/// <summary>
	/// Pool of row components under m_Grid; RefreshInfo needs its count to equal the count of
	/// m_PartyInformElement.
	/// </summary>
	private List<PartyInviteInfo>	m_UserPrefabList				= new List<PartyInviteInfo>();
	/// <summary>
	/// Characters shown, in display order. Only Init and the two checkbox handlers clear it, so
	/// each SetUserInfoList call appends to whatever it already holds.
	/// </summary>
	private List<TCharacterElement>	m_PartyInformElement			= new List<TCharacterElement>();
	
	/// <summary>
	/// Scratch groups that SetUserInfoList fills and empties within one call.
	/// </summary>
	private List<TCharacterElement>	m_MyFriendElement				= new List<TCharacterElement>();
	private List<TCharacterElement>	m_WaitFriendElement				= new List<TCharacterElement>();
	private List<TCharacterElement>	m_WaitUserElement				= new List<TCharacterElement>();
	
	public Stage_BaseData	m_StageData	= new Stage_BaseData();
	/// <summary>
	/// Holds the value last passed to StandByBtnChange; ClickStandByBtn reads it to choose between
	/// removing and adding the wait entry.
	/// </summary>
	bool	StandByBtnFlag	= false;
	
	/// <summary>
	/// Empties the lists and drops the UI references when the panel is destroyed.
	/// </summary>
	void OnDestroy()
	{
		m_UserPrefabList.Clear();
		m_UserPrefabList	= null;
		
		m_PartyInformElement.Clear();
		m_PartyInformElement	= null;
		
		m_MyFriendElement.Clear();
		m_MyFriendElement		= null;
		
		m_WaitFriendElement.Clear();
		m_WaitFriendElement		= null;
		
		m_WaitUserElement.Clear();
		m_WaitUserElement	= null;
		
		m_StageData			= null;
		
		m_PartyInviteInfo	= null;
		m_EventBlock		= null;
		m_TweenInfoPos		= null;
		m_DragPanel			= null;
		m_Grid				= null;
		m_BossAccount		= null;
		m_NoneImg			= null;
		m_StandByBtnBack	= null;
		Boss_BaseImage		= null;
		Boss_RaidImage		= null;
		m_StageTitle		= null;
		
		m_StandByBtnTitle		= null;
		m_SingleBtnTitle		= null;
		m_QuickBtnTitle			= null;
		
		m_Friend_CheckBoxLabel	= null;
		m_User_CheckBoxLabel	= null;
		
		m_Friend_CheckBox	= null;
		m_User_Checkbox		= null;
		
		m_GM_NameLabel		= null;
		m_GM_MessageLabel	= null;
	}
	
	
	// Use this for initialization
	void Start ()
	{
		// The panel starts hidden and Open(true) shows it; captions are looked up by message ID
		// through MessageStringManager.
		this.gameObject.SetActiveRecursively( false );
		m_SingleBtnTitle.text				= MessageStringManager.instance.FindMessageText( 119009 );
		m_QuickBtnTitle.text				= MessageStringManager.instance.FindMessageText( 119010 );
		
		m_Friend_CheckBoxLabel.text			= MessageStringManager.instance.FindMessageText( 119011 );
		m_User_CheckBoxLabel.text			= MessageStringManager.instance.FindMessageText( 119012 );
		
		m_GM_NameLabel.text					= MessageStringManager.instance.FindMessageText( 119013 );
		m_GM_MessageLabel.text				= MessageStringManager.instance.FindMessageText( 119014 );
		
		m_Friend_CheckBox.isChecked			= false;
		m_User_Checkbox.isChecked			= false;
	}
	
	public void Open( bool flag, Stage_BaseData stageData )
	{
		// Colliders are re-enabled and both boxes unchecked on every call, because a checkbox
		// handler may have disabled one collider during the previous open.
		m_Friend_CheckBox.collider.enabled	= true;
		m_User_Checkbox.collider.enabled	= true;
		
		m_Friend_CheckBox.isChecked			= false;
		m_User_Checkbox.isChecked			= false;
		
		// With flag false this only hides the panel and never reads stageData, so ClickCloseBtn
		// can pass null.
		this.gameObject.SetActiveRecursively( flag );
		if( flag == true )
		{
			m_StageData	= stageData;
			// Init must run before SetStageData: Init hides Boss_RaidImage and resets the tween,
			// and SetStageData may then re-enable the image and retarget the tween.
			Init();
			SetStageData();
			
			if( GameTutorialManager.ActiveSingleton() && GameTutorialManager.instance.GetCurrentTutorialMode() == GameTutorialManager.eGameTutorialMode.eGameTutorialMode_StageTutorial )
				return;
			
			// Outside the stage tutorial the user box is left checked as the starting choice;
			// during the tutorial both boxes stay unchecked.
			m_Friend_CheckBox.isChecked			= false;
			m_User_Checkbox.isChecked			= true;
		}
	}
	
	public void SetStageData()
	{
		// A cool time of -1 leaves the raid image hidden by Init; any other value shows it.
		if( m_StageData.int_CoolTime != -1 )
		{
			Boss_RaidImage.enabled	= true;
		}
		
		// This counts newline characters in the description. Each match lowers
		// the tween target by 17 units: 3 matches give addPosY = 51.
		Regex		pattern			= new Regex("\n");
		int			nCount 			= int.Parse(pattern.Matches(m_StageData.text_StageExplain).Count.ToString());
		float		addPosY 		= (int)nCount * 17.0f;
		
		// The end point has a fixed x and z; its y is a fixed base plus addPosY.
		m_TweenInfoPos.duration		= 17.0f;
		m_TweenInfoPos.to 			= new Vector3( -124.3895f, 65.68906f + addPosY, 0.0f );
		
		// With maxLineCount 0 the NGUI label wraps onto any number of lines, and the top-left
		// pivot keeps the first line fixed as the text grows.
		m_BossAccount.maxLineCount	= 0;
		m_BossAccount.pivot			= UIWidget.Pivot.TopLeft;
		m_BossAccount.text			= m_StageData.text_StageExplain;
		
		Boss_BaseImage.spriteName	= m_StageData.text_StageTextureName;
		// MakePixelPerfect resizes the sprite to the native size of the newly assigned sprite
		// name.
		Boss_BaseImage.MakePixelPerfect();
		
		m_StageTitle.text 			= m_StageData.text_UseStageName;
	}
	
	void Init()
	{
		// Clears what the previous stage left: hides the input blocker and raid image, scrolls the
		// list back, empties the element lists and rewinds the info tween.
		SetEventBlock(false);
		
		Boss_RaidImage.enabled	= false;
		m_DragPanel.ResetPosition();
		
		m_PartyInformElement.Clear();
		
		m_MyFriendElement.Clear();
		m_WaitFriendElement.Clear();
		m_WaitUserElement.Clear();
		
		m_TweenInfoPos.Reset();
		m_TweenInfoPos.duration	= 17.0f;
	}

	/// <summary>
	/// Builds the display order from one wait-list reply and updates the stand-by button from
	/// WaitCheck. Example: input A (not a friend), B (friend, waiting), C (friend, Lv 30), D
	/// (friend, Lv 45) is appended as D, C, B, A after whatever m_PartyInformElement already held.
	/// </summary>
	public void SetUserInfoList( List<TCharacterElement> CharElement, bool WaitCheck )
	{
		StandByBtnChange(WaitCheck);
		
		// 나와 친구이면서 이미 그룹에 참여 중인 친구들
		// 나와 친구이면서 대기 상태인 친구들
		// 어떠한 관계도 없는 사람들
		for (int i=0; i<CharElement.Count; ++i)
		{
			// A character not marked as a friend falls into the last group whatever its wait flag.
			if ( CharElement[i].m_bIsFriend && !CharElement[i].m_bIsWait )
				m_MyFriendElement.Add( CharElement[i] );
			else if ( CharElement[i].m_bIsFriend && CharElement[i].m_bIsWait )
				m_WaitFriendElement.Add( CharElement[i] );
			else
				m_WaitUserElement.Add( CharElement[i] );
		}
		
		// Only the non-waiting friends are sorted; the other two groups keep the order in which
		// they arrived.
		m_MyFriendElement.Sort(SortByLevel);
		
		for (int i=0; i<m_MyFriendElement.Count; ++i)
			m_PartyInformElement.Add( m_MyFriendElement[i] );
		
		for (int i=0; i<m_WaitFriendElement.Count; ++i)
			m_PartyInformElement.Add( m_WaitFriendElement[i] );
		
		for (int i=0; i<m_WaitUserElement.Count; ++i)
			m_PartyInformElement.Add( m_WaitUserElement[i] );
		
		m_MyFriendElement.Clear();
		m_WaitFriendElement.Clear();
		m_WaitUserElement.Clear();
		
		Create_ListPrefab();
	}
	
	void Create_ListPrefab()
	{
		// The empty-list image is shown only when there is nothing to list.
		if( m_PartyInformElement.Count > 0 )
			m_NoneImg.SetActiveRecursively( false );
		else
			m_NoneImg.SetActiveRecursively( true );
		
		// Resizes the row pool to the element count. Example: 3 rows and 5 elements call
		// AddElement twice; 5 rows and 2 elements call DeleteElement(4), (3), (2), removing from
		// the end so lower indices stay valid.
		if( m_PartyInformElement.Count != m_UserPrefabList.Count )
		{
			if( m_PartyInformElement.Count > m_UserPrefabList.Count )
			{
				for( int i = m_UserPrefabList.Count; i < m_PartyInformElement.Count; i++ )
				{
					AddElement();
				}
			}
			else
			{
				for( int i = m_UserPrefabList.Count; i > m_PartyInformElement.Count; i-- )
				{
					DeleteElement(i-1);
				}
			}
		}
		
		// Grid layout and scroll reset run after rows are added or destroyed, and then every row
		// gets its data.
		m_Grid.Reposition();
		m_DragPanel.ResetPosition();
		RefreshInfo();
	}
	
	void RefreshInfo()
	{
		// A failed AddElement leaves the pool shorter than the element list; the mismatch is
		// logged and no row is filled.
		if( m_PartyInformElement.Count != m_UserPrefabList.Count )
		{
			Debug.LogError(m_PartyInformElement.Count + "!=" + m_UserPrefabList.Count);
			return;
		}
		
		for (int i=0; i<m_PartyInformElement.Count; ++i)
		{
			// Passing this panel's GameObject makes each row's buttons send their clicks to the
			// handlers below.
			m_UserPrefabList[i].SetData( base.gameObject, m_PartyInformElement[i] );
		}
	}
	
	void AddElement()
	{
		// NGUITools.AddChild instantiates the row prefab as a child of the grid; the
		// PartyInviteInfo may sit on the root or on any descendant.
		GameObject obj = NGUITools.AddChild( m_Grid.gameObject, m_PartyInviteInfo );
		if( obj == null )
		{
			Debug.LogError("obj == null");
			return;
		}
		
		PartyInviteInfo addData = obj.GetComponentInChildren<PartyInviteInfo>();
		if( addData == null )
		{
			Debug.LogError("addData == null");
			return;
		}
		
		m_UserPrefabList.Add( addData );
	}
	
	void DeleteElement( int index )
	{
		// Indices at or beyond the pool size are logged and ignored.
		if( m_UserPrefabList.Count < index + 1 )
		{
			Debug.LogError("m_MyFriend_List.Count : " + (index+1) );
			return;
		}
		
		// The row's GameObject is destroyed before its entry is removed from the pool.
		NGUITools.Destroy( m_UserPrefabList[index].gameObject );
		m_UserPrefabList.RemoveAt(index);
	}
	
	//----------------------------------------------------------------
	// 이벤트
	//----------------------------------------------------------------
	void ClickPartyReqBtn(GameObject obj)
	{
		SoundMgr.instance.UISoundPlay( 2001 );
		
		if( GameTutorialManager.ActiveSingleton() )
		{
			if( GameTutorialManager.instance.GetCurrentTutorialMode() == GameTutorialManager.eGameTutorialMode.eGameTutorialMode_StageTutorial )
				return;
		}
		
		// The clicked button is a direct child of the row object that carries PartyInviteInfo.
		PartyInviteInfo pPartyInviteInfo		= obj.transform.parent.GetComponent<PartyInviteInfo>();
		if( pPartyInviteInfo == null )
		{
			Debug.LogError("info == null");
			return;
		}
		
		CharInfo_Friend charInfo_Friend			= NGUIMgr.instance.FindUIComponent("CharInfo_Friend") as CharInfo_Friend;
		if( charInfo_Friend == null )
		{
			Debug.LogError("charInfo_Friend == null");
			return;
		}
		// Any open character info panel is closed before the invite is sent.
		charInfo_Friend.Open( false, null );
		
		MessageGenerator.instance.ReqWaitRoomInvite( pPartyInviteInfo.m_ElementData.m_strNickname, pPartyInviteInfo.m_ElementData.m_cJobID, m_StageData.int_StageTID );
		// m_EventBlock stays active until SetEventBlock(false) is called, for example by Init on
		// the next open.
		SetEventBlock(true);
	}
	
	public void SetEventBlock( bool Flag )
	{
		m_EventBlock.SetActiveRecursively( Flag );
	}
	
	void ClickUserInfoBtn(GameObject obj)
	{
		SoundMgr.instance.UISoundPlay( 2000 );
		
		if( GameTutorialManager.ActiveSingleton() )
		{
			if( GameTutorialManager.instance.GetCurrentTutorialMode() == GameTutorialManager.eGameTutorialMode.eGameTutorialMode_StageTutorial )
				return;
		}
		
		Note note 						= NGUIMgr.instance.FindUIComponent("Note") as Note;
		if( note == null )
		{
			Debug.LogError("Note == null");
			return;
		}
		// An open Note panel is closed first.
		if( note.gameObject.active )
			note.Open( false, NOTETYPE.NONE );
		
		CharInfo_Friend charInfo_Friend	= NGUIMgr.instance.FindUIComponent("CharInfo_Friend") as CharInfo_Friend;
		if( charInfo_Friend == null )
		{
			Debug.LogError("CharInfo_Friend == null");
			return;
		}
		
		PartyInviteInfo pPartyInviteInfo	= obj.transform.parent.GetComponent<PartyInviteInfo>();
		if( pPartyInviteInfo == null )
		{
			Debug.LogError("pPartyInviteInfo == null");
			return;
		}
		
		// Clicking the character whose info is already showing closes that panel and turns the
		// chat view back on, instead of reopening it.
		if( charInfo_Friend.gameObject.active == true && charInfo_Friend.m_BuddyData.m_strNickname.Equals( pPartyInviteInfo.m_ElementData.m_strNickname ) == true )
		{
			charInfo_Friend.Open( false, null );
			
			if( GUIMgr.instance.pNewHUDChatWindow != null )
				GUIMgr.instance.pNewHUDChatWindow.SetActiveChattingView(true);
			return;
		}
		
		// Copies job, level and nickname from the row into a TBuddy for the info panel, with
		// m_cStatus set to 1.
		TBuddy tempData		= new TBuddy();
		tempData.m_cJobID	= pPartyInviteInfo.m_ElementData.m_cJobID;
		tempData.m_cLevel	= pPartyInviteInfo.m_ElementData.m_cLevel;
		tempData.m_strNickname	= pPartyInviteInfo.m_ElementData.m_strNickname;
		tempData.m_cStatus	= 1;

		// The info panel is not opened while its ButtonBlockFlag is set.
		if( charInfo_Friend.ButtonBlockFlag == false )
		{
			charInfo_Friend.Open( true, tempData );
		}
		
		tempData = null;
	}
	
	void ClickCloseBtn(GameObject obj)
	{
		SoundMgr.instance.UISoundPlay( 2003 );
		
		if( GameTutorialManager.ActiveSingleton() )
		{
			if( GameTutorialManager.instance.GetCurrentTutorialMode() == GameTutorialManager.eGameTutorialMode.eGameTutorialMode_StageTutorial )
				return;
		}
		
		// Hides this panel first; if CharInfo_Friend is missing, the method stops before
		// AlphaReturn is called on the stage map.
		Open( false, null );
		
		CharInfo_Friend pCharInfo_Friend	= NGUIMgr.instance.FindUIComponent("CharInfo_Friend") as CharInfo_Friend;
		if( pCharInfo_Friend == null )
		{
			Debug.LogError("charInfo_Friend == null");
			return;
		}
		pCharInfo_Friend.Open( false, null );

		StageSelectMap stageSelectMap = NGUIMgr.instance.FindUIComponent("StageSelectMap") as StageSelectMap;
		if( stageSelectMap == null )
		{
			Debug.LogError("StageSelectMap == null");
			return;
		}
		stageSelectMap.AlphaReturn();
	}
	
	void ClickQuickBtn(GameObject obj)
	{
		SoundMgr.instance.UISoundPlay( 2001 );
		
		if( GameTutorialManager.ActiveSingleton() )
		{
			if( GameTutorialManager.instance.GetCurrentTutorialMode() == GameTutorialManager.eGameTutorialMode.eGameTutorialMode_StageTutorial )
				return;
		}
		
		CharInfo_Friend charInfo_Friend	= NGUIMgr.instance.FindUIComponent("CharInfo_Friend") as CharInfo_Friend;
		if( charInfo_Friend == null )
		{
			Debug.LogError("charInfo_Friend == null");
			return;
		}
		charInfo_Friend.Open( false, null );
		
		// Same order as an invite: close the info panel, send the request, then block input.
		MessageGenerator.instance.ReqQuickParty( m_StageData.int_StageTID );
		SetEventBlock(true);
	}
	
	void ClickSingleBtn( GameObject obj )
	{
		SoundMgr.instance.UISoundPlay( 2001 );
		// Unlike the other button handlers, the stage tutorial does not stop this one. It reports
		// the start-button press and goes on to the dungeon request without activating the event
		// block.
		if( GameTutorialManager.ActiveSingleton() && GameTutorialManager.instance.GetCurrentTutorialMode() == GameTutorialManager.eGameTutorialMode.eGameTutorialMode_StageTutorial )
		{
			GameTutorialManager.instance.SetStageIndicateButtonCheck( GameTutorialManager.eStageTutorialBtn.StageTutorialBtn_StartGameButton );
		}
			
		CharInfo_Friend charInfo_Friend	= NGUIMgr.instance.FindUIComponent("CharInfo_Friend") as CharInfo_Friend;
		if( charInfo_Friend == null )
		{
			Debug.LogError("charInfo_Friend == null");
			return;
		}
		charInfo_Friend.Open( false, null );
		
		MessageGenerator.instance.ReqReadyDungeon( m_StageData.int_StageTID );
	}
	
	void ClickStandByBtn(GameObject obj)
	{
		SoundMgr.instance.UISoundPlay( 2001 );
		
		if( GameTutorialManager.ActiveSingleton() )
		{
			if( GameTutorialManager.instance.GetCurrentTutorialMode() == GameTutorialManager.eGameTutorialMode.eGameTutorialMode_StageTutorial )
				return;
		}
		
		// The request is chosen only from StandByBtnFlag; the button's look changes when
		// StandByBtnChange is next called, not here.
		if( StandByBtnFlag == true )
			MessageGenerator.instance.ReqDeletePartyWait( m_StageData.int_StageTID );
		else
			MessageGenerator.instance.ReqAddPartyWiat( m_StageData.int_StageTID );
	}
	
	/// <summary>
	/// Stores the stand-by state and sets the button caption and background sprite to match it.
	/// </summary>
	public void StandByBtnChange( bool flag )
	{
		StandByBtnFlag	= flag;
		if( flag == true )
		{
			m_StandByBtnTitle.text		= MessageStringManager.instance.FindMessageText( 119015 );
			m_StandByBtnBack.spriteName	= "Map_Party_Btn_1D";
			m_StandByBtnBack.MakePixelPerfect();
		}
		else
		{
			m_StandByBtnTitle.text		= MessageStringManager.instance.FindMessageText( 119016 );
			m_StandByBtnBack.spriteName	= "Map_Party_Btn_1";
			m_StandByBtnBack.MakePixelPerfect();
		}
	}
	
	/// <summary>
	/// Orders buddies by nickname with string.Compare, which compares using the current culture.
	/// </summary>
	public static int SortByName( TBuddy a, TBuddy b )
	{
		return string.Compare( a.m_strNickname, b.m_strNickname );
	}
	
	/// <summary>
	/// Puts higher levels first: a = 10 and b = 20 returns 1, which places b before a. List.Sort is
	/// not stable, so characters of equal level may change order.
	/// </summary>
	public static int SortByLevel( TCharacterElement a, TCharacterElement b )
	{
		if( a.m_cLevel < b.m_cLevel )
			return 1;
		else if( a.m_cLevel == b.m_cLevel )
			return 0;

		return -1;
	}
	
	void Click_FriendList( bool bChecked )
	{
		SoundMgr.instance.UISoundPlay( 2001 );
		
		// Unchecking only plays the sound.
		if( bChecked == false )
			return;
		
		m_PartyInformElement.Clear();
		MessageGenerator.instance.ReqPartyWaitList( m_StageData.int_StageTID, 2 );
		
		// Disabling this box's collider stops it from being clicked off again, and the other box
		// is enabled and unchecked, so at most one list is selected at a time.
		m_Friend_CheckBox.collider.enabled	= false;
		m_User_Checkbox.collider.enabled	= true;
		
		m_User_Checkbox.isChecked			= false;
	}
	
	void Click_UserList( bool bChecked )
	{
		SoundMgr.instance.UISoundPlay( 2001 );
		
		if( bChecked == false )
			return;
		
		// Mirror of Click_FriendList, but asks for wait list type 1 and locks the user box
		// instead.
		m_PartyInformElement.Clear();
		MessageGenerator.instance.ReqPartyWaitList( m_StageData.int_StageTID, 1 );
		
		m_Friend_CheckBox.collider.enabled	= true;
		m_User_Checkbox.collider.enabled	= false;
		
		m_Friend_CheckBox.isChecked			= false;
	}
}
