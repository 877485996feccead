/*
 * Drives a ranking panel: a scrolling grid of RankInfo rows for the player and friends, heart and
 * refill-timer labels, an animated friend-point counter, and click handlers. Open sets m_IsOpen
 * and calls SetRankList. SetRankList resizes m_RankInfoList to AndroidManager's friend container,
 * replaces three fixed rows (two invite rows and a previous-rank row), and fills each row from the
 * sorted user list. While the panel is open, Update redraws the labels every frame, counts down
 * the refresh timer, and activates only the grid rows near the clip area. The click handlers take
 * the pressed GameObject and open dialogs, the store or a friend's info panel.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class RankList : MonoBehaviour 
{
	public UILabel m_HeartCount = null;
	public UILabel m_HeartChargeTime = null;
	
	public UIDraggablePanel m_DragPanel = null;
	public UIGrid m_GridRank = null;
	public TweenPosition m_TweenPosition = null;

	public GameObject m_DefaultRankInfo = null;
	public GameObject m_KatokInviteObject = null;
	public GameObject m_InGameInviteObject = null;
	public GameObject m_PrevRankObject = null;
	
	/// <summary>
	/// SetRankList keeps this list the same size as m_AppMeAndFriendContainer, and RefreshRankInfo
	/// fills entry i with the i-th user of the sorted list.
	/// </summary>
	public List<RankInfo> m_RankInfoList = new List<RankInfo>();

	// life point //
	public UILabel m_FriendsPointLabel = null;
	public UILabel m_FriendsPointUpLabel = null;
	public UILabel m_FriensPointDescLabel = null;
	public TweenScale m_TweenFriendsNote = null;
	
	/// <summary>
	/// Seconds gathered since the last countdown tick. DrawRankRefreshTime drops m_iRefreshTime by
	/// one each time this reaches m_fRepeatTime.
	/// </summary>
	float m_fTime = 0.0f;
	float m_fRepeatTime = 1.0f;
	/// <summary>
	/// Remaining count stored by SetRankRefreshTime. When it reaches zero, a new remaining-time
	/// request is sent.
	/// </summary>
	int m_iRefreshTime = 0;

	/// <summary>
	/// Friend-point total already counted up to. A higher value from DataMgr starts the count-up
	/// animation.
	/// </summary>
	float m_fBeforePoint = 0.0f;
	/// <summary>
	/// Value currently shown in m_FriendsPointLabel. It climbs toward the real total while the
	/// animation runs.
	/// </summary>
	float m_fStartPoint = 0.0f;

	/// <summary>
	/// Changed only by Open. Update and SetRankList both return at once while it is false, so
	/// nothing is redrawn or rebuilt while the panel is closed.
	/// </summary>
	bool m_IsOpen = false;
	
	/// <summary>
	/// Clears the list before dropping it. The row GameObjects themselves are not destroyed here.
	/// </summary>
	void OnDestroy() 
	{
		m_HeartCount = null;
		m_HeartChargeTime = null;
		m_GridRank = null;
		m_TweenPosition = null;
		m_DefaultRankInfo = null;
		m_FriendsPointLabel = null;
		m_FriendsPointUpLabel = null;
		m_FriensPointDescLabel = null;
		m_TweenFriendsNote = null;
		m_RankInfoList.Clear();
		m_RankInfoList = null;
	}

	void Start( ) 
	{
		// Seeds the baseline with the current total, so DrawFriendPoint animates only points
		// gained after this and not the whole balance from zero.
		m_fBeforePoint = DataMgr.instance.m_MyInfo.GetFriendPoint();
		m_FriendsPointLabel.text = ( (int)m_fBeforePoint ).ToString();
	}


	void Update()
	{
		if( m_IsOpen == false ) return;

		// 하트 //
		DrawHeartCount();
		DrawHeartChargeTime();

		DrawRankRefreshTime();

		DrawFriendPoint();

		// 아이콘 //
		Vector4 clip = m_DragPanel.panel.clipRange;
		Transform t = m_DragPanel.panel.cachedTransform;
		
		// Rows more than 300 units above or below the clip centre are hidden. v0 and v1 mark those
		// limits; they are built in the parent's space from the panel's local position and then
		// mapped to world space.
		Vector3 v0 = t.localPosition;
		v0.y += clip.y + 300.0f;
		v0 = t.parent.TransformPoint(v0);
		
		Vector3 v1 = t.localPosition;
		v1.y += clip.y - 300.0f;
		v1 = t.parent.TransformPoint(v1);
		
		Transform grid_transform = m_GridRank.transform;
		
		for (int i = 0, imax = grid_transform.childCount; i < imax; ++i)
		{
			Transform icon = grid_transform.GetChild(i);
			// Each row and both limits are compared in the panel's local space. v5.y < 0 means the
			// row is above the upper limit, and v6.y < 0 means it is below the lower one. Example:
			// with clip.y = 0 and unit scale, a row at y = 350 gives v5.y = −50 and is hidden.
			Vector3 v2 = t.InverseTransformPoint(icon.position);
			Vector3 v3 = t.InverseTransformPoint(v0);
			Vector3 v4 = t.InverseTransformPoint(v1);
			
			Vector3 v5 = v3 - v2;
			Vector3 v6 = v2 - v4;
			
			RankInfo info = icon.gameObject.GetComponent<RankInfo>();

			if (v5.y < 0.0f || v6.y < 0.0f) 
			{
				icon.gameObject.SetActiveRecursively(false);
				
				if( info != null )
				{
					// Hidden rows get m_bIsDownTexture cleared. Visible rows instead get
					// SetFaceImage on every frame they stay in range.
					info.m_bIsDownTexture = false;
				}
			}
			else 
			{
				icon.gameObject.SetActiveRecursively(true);
				
				if( info != null )
				{
					info.SetFaceImage();
				}
			}
		}
	}

	public void Open( bool flg )
	{
		// The friend-point note is hidden and its tween reset on both open and close, so a popup
		// left mid-animation does not carry over.
		gameObject.SetActiveRecursively( flg );
		m_TweenFriendsNote.gameObject.SetActiveRecursively( false );
		m_TweenFriendsNote.Reset();
		m_TweenFriendsNote.Play( false );

		if( flg == true )
		{
			// This must be set before SetRankList runs, because SetRankList returns at once while
			// m_IsOpen is false.
			m_IsOpen = true;

			SetRankList();

			// 애니매이션 //
			m_TweenPosition.Reset();
			// Replays the slide-in from its start every time the panel opens.
			m_TweenPosition.Play( true );
		}
		else
		{
			m_IsOpen = false;
		}
	}

	void OnTweenEnd()
	{
		// Zeroing the delay makes every later replay of m_TweenPosition from Open start at once,
		// whatever delay it first had.
		m_TweenPosition.delay = 0.0f;
	}

	void DrawHeartChargeTime()
	{
		// Exactly five hearts shows "MAX". More than five shows the excess, so 7 hearts gives
		// "+2". Fewer than five shows the refill countdown.
		if( DataMgr.instance.m_MyInfo.GetHeart() == 5 )
		{
			m_HeartChargeTime.text = "MAX";
		}
		else if( DataMgr.instance.m_MyInfo.GetHeart() > 5 )
		{
			int i = DataMgr.instance.m_MyInfo.GetHeart() - 5 ;
			m_HeartChargeTime.text = "+" + i.ToString();
		}
		else
		{
			// The remaining time is scaled by 0.001 and truncated before formatting, so 125900
			// becomes 125.
			m_HeartChargeTime.text = Util.TimeToSec( (int)( DataMgr.instance.m_MyInfo.GetRemainAddHeartTime()*0.001f ) );
		}
	}

	public void DrawHeartCount()
	{
		m_HeartCount.text = DataMgr.instance.m_MyInfo.GetHeart().ToString();
	}

	public void DrawRankRefreshTime()
	{
		// Counts down in whole steps of m_fRepeatTime (1). Time left over past a step is discarded
		// rather than carried into the next step.
		m_fTime += Time.deltaTime;
		
		if( m_fTime < m_fRepeatTime ) return;
		
		m_fTime = 0.0f;
		
		m_iRefreshTime -= (int)m_fRepeatTime;
		
		// At or below zero the count is clamped and a request is sent. Until SetRankRefreshTime
		// stores a positive value, this repeats every second while the panel is open.
		if( m_iRefreshTime <= 0.0f )
		{
			m_iRefreshTime = 0;
			
			MessageGenerator.instance.ReqRemainTimeInitWeekScore();
		}
	}

	void DrawFriendPoint()
	{
		if( DataMgr.instance.m_MyInfo.GetFriendPoint() > m_fBeforePoint )
		{
			// Adds half the gain per second, so the shown number reaches the new total in about
			// two seconds whatever the size of the gain. For example, going from 100 to 140 climbs
			// 20 per second.
			m_fStartPoint += ( ( DataMgr.instance.m_MyInfo.GetFriendPoint() - m_fBeforePoint ) * Time.deltaTime ) / 2.0f;
			
			if( m_fStartPoint > DataMgr.instance.m_MyInfo.GetFriendPoint() )
			{
				// Once the shown value passes the target it is clamped and the "+gain" label is
				// set ("+40" in that example). The baseline is then raised so the next frame takes
				// the else branch, and the note pops in.
				m_fStartPoint = DataMgr.instance.m_MyInfo.GetFriendPoint();
				
				int onePointData = DataMgr.instance.m_MyInfo.GetFriendPoint() - (int)m_fBeforePoint;
				m_FriendsPointUpLabel.text = "+" + onePointData.ToString();
				m_fBeforePoint = DataMgr.instance.m_MyInfo.GetFriendPoint();
				
				Vector3 bound = Vector3.Scale( m_FriendsPointUpLabel.transform.localScale, m_FriendsPointUpLabel.relativeSize );
				
				// Places the description label 2 units right of the gain label, using that label's
				// scaled width so longer numbers push it further right.
				m_FriensPointDescLabel.transform.localPosition = new Vector3( m_FriendsPointUpLabel.transform.localPosition.x + bound.x + 2.0f, m_FriensPointDescLabel.transform.localPosition.y, m_FriensPointDescLabel.transform.localPosition.z );
				
				m_TweenFriendsNote.gameObject.SetActiveRecursively( true );
				m_TweenFriendsNote.delay = 0f;
				m_TweenFriendsNote.from = new Vector3( 0f, 0f, 0f );
				m_TweenFriendsNote.to = new Vector3( 1f, 1f, 1f );
				// The tween calls back by this name string. Renaming EndTweenAbleNote or
				// EndTweenDisableNote breaks the show, wait and hide chain.
				m_TweenFriendsNote.callWhenFinished = "EndTweenAbleNote";
				m_TweenFriendsNote.Reset();
				m_TweenFriendsNote.Play( true );
			}
			
			m_FriendsPointLabel.text = ( (int)m_fStartPoint ).ToString(); 
		}
		else
		{
			// m_fBeforePoint is not lowered here. After the total drops, only gains that go above
			// the old baseline are animated.
			m_fStartPoint = DataMgr.instance.m_MyInfo.GetFriendPoint();
			m_FriendsPointLabel.text = ( (int)m_fStartPoint ).ToString();
		}
	}

	void EndTweenAbleNote()
	{
		// Keeps the note fully shown for 2.5 seconds, then runs the scale back to zero and hides
		// the note when that tween ends.
		StartCoroutine( CorutinPlayDiableNote() );
	}
	
	IEnumerator CorutinPlayDiableNote()
	{
		yield return new WaitForSeconds( 2.5f );
		
		m_TweenFriendsNote.from = new Vector3( 1f, 1f, 1f );
		m_TweenFriendsNote.to = new Vector3( 0f, 0f, 0f );
		m_TweenFriendsNote.callWhenFinished = "EndTweenDisableNote";
		m_TweenFriendsNote.Reset();
		m_TweenFriendsNote.Play( true );
	}
	
	void EndTweenDisableNote()
	{
		m_TweenFriendsNote.gameObject.SetActiveRecursively( false );
	}



	// 글로벌 랭킹 재예약 시간 출력
	public void SetRankRefreshTime( int time )
	{
		// Setting the accumulator to a full step makes the very next DrawRankRefreshTime tick fire
		// at once. A stored 3600 therefore becomes 3599 on the next open frame.
		m_fTime = m_fRepeatTime;
		m_iRefreshTime = time;
	}
	
	public void SetRankList()
	{
		// A closed panel is not rebuilt. Open calls this method again after setting m_IsOpen.
		if( m_IsOpen == false )  return;

		// Grows or shrinks the row list to the container size by adding prefab rows or destroying
		// rows from the end. For example, with 5 rows and 3 users, index 4 is removed and then
		// index 3.
		if( AndroidManager.instance.m_AppMeAndFriendContainer.Count != m_RankInfoList.Count )
		{
			if( AndroidManager.instance.m_AppMeAndFriendContainer.Count > m_RankInfoList.Count )
			{
				for( int i = m_RankInfoList.Count; i < AndroidManager.instance.m_AppMeAndFriendContainer.Count; i++ )
				{
					// A failed add only logs and leaves the list short. RefreshRankInfo then
					// reports the count mismatch and fills no rows.
					AddRankElement();
				}
			}
			else 
			{
				int count = m_RankInfoList.Count;
				while( AndroidManager.instance.m_AppMeAndFriendContainer.Count < count )
				{
					DeleteRankElement( --count );
				}
			}
		}

		// The three fixed rows are destroyed and re-created on every rebuild rather than reused.
		AddKatokInviteFriend();
		AddInGameInviteFriend();
		AddPreRank();
		RefreshRankInfo();
	}
	
	/// <summary>
	/// Finds an earlier copy by Unity's clone name, which is the prefab name plus "(Clone)". If the
	/// names differ, the search misses and each rebuild adds another copy. Both paths point the new
	/// row's UIButtonMessage at this object, so the prefab must contain one or the assignment
	/// throws.
	/// </summary>
	void AddKatokInviteFriend()
	{
		GameObject obj = null;
		UIButtonMessage nb = null;

		for( int i = 0; i < m_GridRank.transform.GetChildCount(); i++ )
		{
			Transform tsObject = m_GridRank.transform.GetChild( i );
			if( tsObject.name.Equals( "za_InviteKatokFriend(Clone)" ) )
			{
				NGUITools.Destroy( tsObject.gameObject );
				
				obj = NGUITools.AddChild( m_GridRank.gameObject, m_KatokInviteObject );
				nb = obj.GetComponentInChildren<UIButtonMessage>();
				nb.target = gameObject;
				
				return;
			}
		}
		
		obj = NGUITools.AddChild( m_GridRank.gameObject, m_KatokInviteObject );
		nb = obj.GetComponentInChildren<UIButtonMessage>();
		nb.target = gameObject;
	}

	/// <summary>
	/// Same replace-or-add step for the in-game invite row, matched by its own clone name.
	/// </summary>
	void AddInGameInviteFriend()
	{
		GameObject obj = null;
		
		UIButtonMessage nb = null;

		for( int i = 0; i < m_GridRank.transform.GetChildCount(); i++ )
		{
			Transform tsObject = m_GridRank.transform.GetChild( i );
			
			if( tsObject.name.Equals( "zb_InGameInviteFriend(Clone)" ) )
			{
				NGUITools.Destroy( tsObject.gameObject );
				
				obj = NGUITools.AddChild( m_GridRank.gameObject, m_InGameInviteObject );
				nb = obj.GetComponentInChildren<UIButtonMessage>();
				nb.target = gameObject;
				
				return;
			}
		}
		
		obj = NGUITools.AddChild( m_GridRank.gameObject, m_InGameInviteObject );
		nb = obj.GetComponentInChildren<UIButtonMessage>();
		nb.target = gameObject;
	}

	/// <summary>
	/// Same replace-or-add step for the previous-rank row, matched by its own clone name.
	/// </summary>
	void AddPreRank()
	{
		GameObject obj = null;
		
		UIButtonMessage nb = null;
		
		for( int i = 0; i < m_GridRank.transform.GetChildCount(); i++ )
		{
			Transform tsObject = m_GridRank.transform.GetChild( i );
		
			if( tsObject.name.Equals( "zc_PrevRank(Clone)" ) )
			{
				NGUITools.Destroy( tsObject.gameObject );
				
				obj = NGUITools.AddChild( m_GridRank.gameObject, m_PrevRankObject );
				nb = obj.GetComponentInChildren<UIButtonMessage>();
				nb.target = gameObject;
				
				return;
			}
		}
		
		obj = NGUITools.AddChild( m_GridRank.gameObject, m_PrevRankObject );
		nb = obj.GetComponentInChildren<UIButtonMessage>();
		nb.target = gameObject;
	}
	
	/// <summary>
	/// The RankInfo may sit on the new object or on one of its children. Only objects that have one
	/// are added to the list.
	/// </summary>
	void AddRankElement()
	{
		GameObject obj = NGUITools.AddChild( m_GridRank.gameObject, m_DefaultRankInfo );
		
		if( obj == null )
		{
			Debug.LogError( "obj == null" );
			return;
		}
		
		RankInfo addData = obj.GetComponentInChildren<RankInfo>();
		
		if( addData == null )
		{
			Debug.LogError( "addData == null" );
			return;
		}

		m_RankInfoList.Add( addData );
	}
	
	void DeleteRankElement( int index )
	{
		// An index at or past Count only logs; both the objects and the list are left untouched.
		if( m_RankInfoList.Count < index + 1 )
		{
			Debug.LogError( "m_RankInfoList.Count : " + ( index + 1 ) );
			return;
		}

		// The GameObject is destroyed first, while the list entry still holds the reference, and
		// then the entry is removed.
		NGUITools.Destroy( m_RankInfoList[index].gameObject );
		m_RankInfoList.RemoveAt( index );
	}


	void RefreshRankInfo()
	{
		// Rows are filled by position: entry i of the sorted list goes to m_RankInfoList[i].
		AndroidManager.instance.ResetRankPoint();
		
		List<KakaoUser> mefriendList = AndroidManager.instance.GetMeAndFriendRankSortList();
		
		if( mefriendList == null )
		{
			Debug.LogError( "GetMeAndFriendRankSortList == null " );
			return;
		}
		
		// A size mismatch, such as one left by a failed AddRankElement, stops the method before
		// any row is filled or the grid is repositioned.
		if( mefriendList.Count != m_RankInfoList.Count )
		{
			Debug.LogError( mefriendList.Count + "!=" + m_RankInfoList.Count );
			return;
		}

		for( int i = 0; i < mefriendList.Count; i++ )
		{
			m_RankInfoList[i].SetData( gameObject, mefriendList[i] );
		}
		
		// Lays the grid out again after the fixed rows were replaced and the row data refreshed.
		m_GridRank.Reposition();
	}
	
	public void SetRankInfo( KakaoUser data )
	{
		// GetRankInfo returns null for an unknown nickname, in which case nothing is set.
		RankInfo info = GetRankInfo( data.m_strNickname );
		if( info == null ) return;
		info.SetData( gameObject, data );
	}

	/// <summary>
	/// A linear search that returns the first row whose nickname matches. With duplicate nicknames,
	/// later rows are never found. A row whose m_strNickName is null makes Equals throw.
	/// </summary>
	public RankInfo GetRankInfo( string strNickName )
	{
		foreach( RankInfo rankInfo in m_RankInfoList )
		{
			if( rankInfo.m_strNickName.Equals( strNickName ) ) 
			{
				return rankInfo;
			}
		}

		return null;
	}

	// 라이프 버튼
	void ClickFriendPointBtn( GameObject go )
	{
		// The touch sound plays before the tutorial check, so presses that the tutorial blocks
		// still make a sound.
		SoundMgr.instance.UISoundPlay( (int)eSoundTID.SOUND_TYPE_UI_TOUCH );
		
		// 튜토리얼 중일때 클릭할 수 없다
		if( true == GameTutorialManager.ActiveSingleton() )
		{
			// Only these two tutorial modes block the button; any other mode goes on to the store.
			if( GameTutorialManager.instance.GetCurrentTutorialMode() == GameTutorialManager.eGameTutorialMode.eGameTutorialMode_ReadyTutorial )
				return;
			
			if( GameTutorialManager.instance.GetCurrentTutorialMode() == GameTutorialManager.eGameTutorialMode.eGameTutorialMode_StageTutorial )
				return;
		}

		GUIStore guiStore = NGUIMgr.instance.FindUIComponent( "GUIStore" ) as GUIStore;
		
		if( guiStore == null )
		{
			Debug.LogError( "Not Found StoreMenu Component" );
			return;
		}

		guiStore.EventSelectItemSlot( STORE_SLOT_TYPE.FRIENDPOINT );
		
		// Closes the friend-info and note windows after handing off to the store.
		Close_EtcWindow();
	}

	void ClickKatokInviteFriend( GameObject go )
	{
		SoundMgr.instance.UISoundPlay( (int)eSoundTID.SOUND_TYPE_UI_BUTTON );
		
		// Guests get a login prompt instead of the dialog. Non-guests also need the
		// GUIBottomMenuBar component to be found, or nothing opens.
		if( AndroidManager.instance.m_Guest == true )
		{
			UnityEngine.Debug.LogWarning( "ClickKatokInviteFriend is Guest" );
			MessageGenerator.instance.NeedKatokLoginPopup();
		}
		else
		{
			GUIBottomMenuBar guiBottomMenuBar = NGUIMgr.instance.FindUIComponent( "GUIBottomMenuBar" ) as GUIBottomMenuBar;

			if( guiBottomMenuBar == null )
			{
				UnityEngine.Debug.LogError( "GUIBottomMenuBar == null" );
				
				return;
			}
			
			guiBottomMenuBar.OpenDialog( OPEN_DIALOG_TYPE.FRIENDKATOK );
		}
	}
	
	void ClickInGameInviteFriend( GameObject go )
	{
		SoundMgr.instance.UISoundPlay( (int)eSoundTID.SOUND_TYPE_UI_BUTTON );
		
		if( AndroidManager.instance.m_Guest == true )
		{
			UnityEngine.Debug.LogWarning( "ClickKatokInviteFriend is Guest" );
			MessageGenerator.instance.NeedKatokLoginPopup();
		}
		else
		{
			GUIBottomMenuBar guiBottomMenuBar = NGUIMgr.instance.FindUIComponent( "GUIBottomMenuBar" ) as GUIBottomMenuBar;
			
			if( guiBottomMenuBar == null )
			{
				UnityEngine.Debug.LogError( "GUIBottomMenuBar == null" );
				
				return;
			}
			
			guiBottomMenuBar.OpenDialog( OPEN_DIALOG_TYPE.FRIENDINGAME );
		}
	}

	void ClickPrevRank( GameObject go )
	{
		SoundMgr.instance.UISoundPlay( (int)eSoundTID.SOUND_TYPE_UI_BUTTON );
		
		// Sends ReqPrevWeekScore; the panel's own state is not changed here.
		MessageGenerator.instance.ReqPrevWeekScore();
	}
	
	// 하트 구매 버튼
	void ClickBuyHeartBtn( GameObject go )
	{
		// 튜토리얼 중일때 클릭할 수 없다
		if( true == GameTutorialManager.ActiveSingleton() )
		{
			if( GameTutorialManager.instance.GetCurrentTutorialMode() == GameTutorialManager.eGameTutorialMode.eGameTutorialMode_ReadyTutorial )
				return;
			
			if( GameTutorialManager.instance.GetCurrentTutorialMode() == GameTutorialManager.eGameTutorialMode.eGameTutorialMode_StageTutorial )
				return;
		}
		
		// Here the sound comes after the tutorial check, so presses the tutorial blocks are
		// silent, unlike in ClickFriendPointBtn.
		SoundMgr.instance.UISoundPlay( (int)eSoundTID.SOUND_TYPE_UI_TOUCH );
		
		HUDMyMiniInfo hudMyInfo = NGUIMgr.instance.FindUIComponent( "HUDMyMiniInfo" ) as HUDMyMiniInfo;
		if( hudMyInfo != null )
		{
			// If HUDMyMiniInfo is not found, the purchase is skipped without a log, but
			// Close_EtcWindow still runs.
			hudMyInfo.HeartBuy();
		}
		
		Close_EtcWindow();
	}
	
	void ClickHeartButton( GameObject obj )
	{
		/////// 라이프 클릭 사운드
		SoundMgr.instance.UISoundPlay( (int)eSoundTID.SOUND_TYPE_UI_TOUCH );
		
		// The pressed object is a child of the row, so RankInfo is read from its parent. That
		// parent is also passed as m_DataObject in most of the dialogs below.
		RankInfo info = obj.transform.parent.GetComponent<RankInfo>();

		if( info == null )
		{
			Debug.LogError( "info == null" );
			return;
		}
		
		// Each message state opens one dialog whose button actions are given by method-name
		// strings. A state outside these five opens nothing.
		if( info.m_RankInfoState == RANKINFO_MESSAGE_STATE.ME_CAN_RECEIVE_MESSAGE )
		{
			GUIMessageBoxElementAddMessageID messageBox = new GUIMessageBoxElementAddMessageID();
			
			messageBox.m_Type = GUIMessageBox.eBOXTYPE.NORMAL_TWO_BUTTON;
			messageBox.m_DelayTime = 0.0f;
			messageBox.m_TitleMessageID = 114020;
			messageBox.m_LeftFuncName = "OnHeartReceiveBlockOn";
			messageBox.m_RightFuncName = "OnNormal_CANCEL";
			messageBox.m_TimeEndFuncName = string.Empty;
			messageBox.m_MessageID = 114001;
			messageBox.m_DataObject = obj.transform.parent.gameObject;
			
			NGUIMgr.OpenMessageBox( messageBox );
		}
		else if( info.m_RankInfoState == RANKINFO_MESSAGE_STATE.ME_CANT_RECEIVE_MESSAGE_IN_GAME )
		{
			GUIMessageBoxElementAddMessageID messageBox = new GUIMessageBoxElementAddMessageID();
			
			messageBox.m_Type = GUIMessageBox.eBOXTYPE.NORMAL_TWO_BUTTON;
			messageBox.m_DelayTime = 0.0f;
			messageBox.m_TitleMessageID = 114022;
			messageBox.m_LeftFuncName = "OnHeartReceiveBlockOff";
			messageBox.m_RightFuncName = "OnNormal_CANCEL";
			messageBox.m_TimeEndFuncName = string.Empty;
			messageBox.m_MessageID = 114024;
			messageBox.m_DataObject = obj.transform.parent.gameObject;
			
			NGUIMgr.OpenMessageBox( messageBox );
		}
		else if( info.m_RankInfoState == RANKINFO_MESSAGE_STATE.ME_CANT_RECEIVE_MESSAGE_IN_KATOK )
		{
			GUIMessageBoxElementAddMessageString messageBox = new GUIMessageBoxElementAddMessageString();
			
			messageBox.m_Type = GUIMessageBox.eBOXTYPE.NORMAL_ONE_BUTTON;
			messageBox.m_DelayTime = 0.0f;
			messageBox.m_TitleMessageID = 198121;
			messageBox.m_LeftFuncName = "OnNormal_CANCEL";
			messageBox.m_MessageString = MessageStringManager.instance.FindMessageText( 114063 );
			messageBox.m_DataObject = obj.transform.parent.gameObject;
			
			NGUIMgr.OpenMessageBox( messageBox );
		}
		else if( info.m_RankInfoState == RANKINFO_MESSAGE_STATE.FRIEND_CAN_RECEIVE_MESSAGE )
		{
			GUIMessageBoxElementAddMessageString messageBox = new GUIMessageBoxElementAddMessageString();
			
			messageBox.m_Type = GUIMessageBox.eBOXTYPE.NORMAL_TWO_BUTTON;
			messageBox.m_DelayTime = 0.0f;
			messageBox.m_TitleMessageID = 114021;
			messageBox.m_LeftFuncName = "OnHeartSend";
			messageBox.m_RightFuncName = "OnNormal_CANCEL";
			messageBox.m_TimeEndFuncName = string.Empty;
			messageBox.m_DataObject = obj.transform.parent.gameObject;
			
			if( info.m_InfoData.m_cStatus == 3 ) // 미접속일때
			{
				messageBox.m_MessageString = info.m_NickName.text + MessageStringManager.instance.FindMessageText( 114064 );
			}
			else // 접속중일때
			{
				messageBox.m_MessageString = info.m_NickName.text + MessageStringManager.instance.FindMessageText( 114002 );
			}
			
			NGUIMgr.OpenMessageBox( messageBox );
		}
		else if( info.m_RankInfoState == RANKINFO_MESSAGE_STATE.FRIEND_CANT_RECEIVE_MESSAGE )
		{
			// Unlike the other dialogs, this one sets no m_DataObject.
			GUIMessageBoxElementAddMessageString messageBox = new GUIMessageBoxElementAddMessageString();
			
			messageBox.m_Type = GUIMessageBox.eBOXTYPE.NORMAL_ONE_BUTTON;
			messageBox.m_DelayTime = 0.0f;
			messageBox.m_TitleMessageID = 128021;
			messageBox.m_LeftFuncName = "OnNormal_CANCEL";
			messageBox.m_MessageString = MessageStringManager.instance.FindMessageText( 134018 );
			
			NGUIMgr.OpenMessageBox( messageBox );
		}
	}
	
	void Click_Info_Btn( GameObject go )
	{
		SoundMgr.instance.UISoundPlay( (int)eSoundTID.SOUND_TYPE_UI_TOUCH );
		
		// 노트 창일 경우 
		Note note = NGUIMgr.instance.FindUIComponent( "Note" ) as Note;
		if( note == null )
		{
			Debug.LogError( "Note == null" );
			return;
		}
		
		if( note.gameObject.active == true )
		{
			note.Open( false, NOTETYPE.NONE );
		}


		CharInfo_Friend charinfo = NGUIMgr.instance.FindUIComponent( "CharInfo_Friend" ) as CharInfo_Friend;
		if( charinfo == null )
		{
			Debug.LogError( "CharInfo_Friend == null" );
			return;
		}

		// Here RankInfo is read from the pressed object itself, not from its parent as in
		// ClickHeartButton.
		RankInfo btnInfo = go.transform.GetComponent<RankInfo>();
		if( btnInfo == null )
		{
			Debug.LogError( "info == null" );
			return;
		}
		
		// 단말의 뒤로가기 키로 닫았다 열었다 가능하게 하기 위함
		if( charinfo.gameObject.active == true && charinfo.m_BuddyData.m_strNickname.Equals( btnInfo.m_strNickName ) )
		{
			// Closing also restores the chat view, in the same way Close_EtcWindow does.
			charinfo.Open( false, null );

			if( GUIMgr.instance.pNewHUDChatWindow != null )
			{
				GUIMgr.instance.pNewHUDChatWindow.SetActiveChattingView( true );
				GUIMgr.instance.pNewHUDChatWindow.ToggleChatViewMessage( false );
			}
			
			return;
		}


		// While ButtonBlockFlag is set, a press for a different friend does nothing.
		if( !charinfo.ButtonBlockFlag )
		{
			charinfo.Open( true, btnInfo.m_InfoData );
		}
	}

	void Close_EtcWindow()
	{
		// 친구 정보 창일 경우 내 정보에서 친구정보창 닫는다
		CharInfo_Friend charinfo = NGUIMgr.instance.FindUIComponent( "CharInfo_Friend" ) as CharInfo_Friend;
		// If CharInfo_Friend is not found, the method returns before it checks the note window.
		if( charinfo == null )
		{
			Debug.LogError( "Not Found CharInfo_Friend Component" );
			return;
		}
		
		if( charinfo.gameObject.active == true )
		{
			charinfo.Open( false, null );
			
			if( GUIMgr.instance.pNewHUDChatWindow != null )
			{
				GUIMgr.instance.pNewHUDChatWindow.SetActiveChattingView( true );
				GUIMgr.instance.pNewHUDChatWindow.ToggleChatViewMessage( false );
			}
		}
		
		// 노트 창일 경우 
		Note note = NGUIMgr.instance.FindUIComponent( "Note" ) as Note;
		if( note == null )
		{
			Debug.LogError( "Not Found Note Component" );
			return;
		}
		
		if( note.gameObject.active == true )
		{
			note.Open( false, NOTETYPE.NONE );
			
			if( GUIMgr.instance.pNewHUDChatWindow != null )
			{
				GUIMgr.instance.pNewHUDChatWindow.SetActiveChattingView( true );
				GUIMgr.instance.pNewHUDChatWindow.ToggleChatViewMessage( false );
			}
		}
	}

}
