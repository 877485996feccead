/*
 * Manages a mailbox of heart posts. Opening plays the slide-in tween and asks MessageGenerator for
 * the post list. SetPostList turns the reply into a dictionary keyed by heart UUID and resizes a
 * pool of PostInfo rows under m_Grid to the same count. Refresh then pairs rows with entries in
 * dictionary enumeration order. Clicking a row stores it in m_CurPostInfo and requests that heart;
 * the acknowledgment methods use or clear that selection and relabel every row.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Post : MonoBehaviour
{
	public UIDraggablePanel m_DragPanel	= null;
	public UIGrid			m_Grid		= null;
	public TweenPosition	m_TweenPosition	= null;
	
	public GameObject		m_DefaultPostInfo	= null;
	
	public List< PostInfo >	m_PostInfoList			= new List< PostInfo >();
	/// <summary>
	/// Keyed by m_llHeartUUID; Refresh and both Ack methods step through m_PostInfoList by position
	/// in this dictionary's enumeration order.
	/// </summary>
	public Dictionary< long, THeartPostInfo >	m_HeartPostInfoList	= new Dictionary< long, THeartPostInfo >();
	public PostInfo			m_CurPostInfo			= null;
	
	/// <summary>
	/// ClickReceivePost ignores a row whose UUID equals this value.
	/// </summary>
	public long			llBeforeUUID		= 0;
	
	void OnDestroy()
	{
		m_DragPanel			= null;
		m_Grid				= null;
		
		m_DefaultPostInfo	= null;
		
		m_PostInfoList.Clear();
		m_PostInfoList		= null;
		
		m_HeartPostInfoList.Clear();
		m_HeartPostInfoList	= null;
		
		m_CurPostInfo		= null;
	}
	
	// Use this for initialization
	void Start ()
	{
		Open(false);
	}
	
	public void Open( bool flg )
	{
		// Any pending selection is dropped both on open and on close.
		m_CurPostInfo		= null;
		
		this.gameObject.SetActiveRecursively( flg );
		if( flg )
		{
			m_TweenPosition.Reset();
			m_TweenPosition.Play(true);
			MessageGenerator.instance.ReqHeartPostInfo();
		}
	}
	
	public void SetPostList( List<THeartPostInfo> vecHeartPostInfo )
	{
		m_HeartPostInfoList.Clear();
		foreach( THeartPostInfo info in vecHeartPostInfo )
		{
			// Dictionary.Add throws if the reply contains the same UUID twice.
			m_HeartPostInfoList.Add( info.m_llHeartUUID, info );
		}

		// Example: 2 rows and 4 posts add two rows; 4 rows and 1 post delete indices 3, 2 and 1,
		// removing from the end.
		if( m_HeartPostInfoList.Count != m_PostInfoList.Count )
		{
			if( m_HeartPostInfoList.Count > m_PostInfoList.Count )
			{
				for( int i = m_PostInfoList.Count; i < m_HeartPostInfoList.Count; i++ )
				{
					AddInfo();
				}
			}
			else
			{
				for( int i = m_PostInfoList.Count; i > m_HeartPostInfoList.Count; i-- )
				{
					DeleteElement(i-1);
				}
			}
		}

		Refresh();
	}

	void AddInfo()
	{
		GameObject obj = NGUITools.AddChild( m_Grid.gameObject, m_DefaultPostInfo );
		if( obj == null )
		{
			Debug.LogError("obj == null");
			return;
		}

		PostInfo addData = obj.GetComponentInChildren<PostInfo>();
		if( addData == null )
		{
			Debug.LogError("addData == null");
			return;
		}

		m_PostInfoList.Add( addData );
	}

	public void DeleteAllElement()
	{
		m_HeartPostInfoList.Clear();

		foreach( PostInfo info in m_PostInfoList )
		{
			// Each row is destroyed through its m_RootObject rather than through the component's
			// own GameObject.
			NGUITools.Destroy( info.m_RootObject );
		}
		m_PostInfoList.Clear();
	}

	public void DeleteElement( int index )
	{
		if( index < 0 )
		{
			Debug.LogError("index < 0");
			return;
		}

		if( m_PostInfoList.Count < index + 1 )
		{
			Debug.LogError("m_PostInfoList.Count : " + (index+1) );
			return;
		}

		NGUITools.Destroy( m_PostInfoList[index].m_RootObject );
		m_PostInfoList.RemoveAt(index);
	}

	public void DeleteElement( long heartUUID )
	{
		if( m_HeartPostInfoList.ContainsKey( heartUUID ) == false )
		{
			Debug.LogError("heartUUID : " + heartUUID );
			return;
		}

		// Finds the row by scanning the rows for this UUID, removes that row, then removes the
		// dictionary entry.
		DeleteElement( GetPostInfoOfListIndex(heartUUID) );
		m_HeartPostInfoList.Remove( heartUUID );
	}
	
	int GetPostInfoOfListIndex( long heartUUID )
	{
		int nIndex = 0;
		foreach( PostInfo info in m_PostInfoList )
		{
			if( info.m_PostInfo.m_llHeartUUID == heartUUID )
			{
				return nIndex;
			}

			nIndex++;
		}

		return -1;
	}

	public void Refresh()
	{
		// Unequal counts, as after a failed AddInfo, are logged and leave every row unchanged.
		if( m_HeartPostInfoList.Count != m_PostInfoList.Count )
		{
			Debug.LogError(m_HeartPostInfoList.Count + "!=" + m_PostInfoList.Count);
			return;
		}

		int nIndex = 0;
		foreach( KeyValuePair< long, THeartPostInfo > info in m_HeartPostInfoList )
		{
			m_PostInfoList[nIndex].SetData( base.gameObject, info.Value );
			nIndex++;
		}

		m_Grid.Reposition();
		m_DragPanel.ResetPosition();
	}
	
	public void AckSendHeart( string strNickName )
	{
		// Acts only when a selection is pending; it clears the selection and updates each row's
		// state label.
		if( m_CurPostInfo == null )
			return;
		
		m_CurPostInfo = null;

		int nIndex = 0;
		foreach( KeyValuePair< long, THeartPostInfo > info in m_HeartPostInfoList )
		{
			m_PostInfoList[nIndex].SetStateLabel( info.Value );
			nIndex++;
		}
	}

	public void AckGetHeartToPost( long llHeartUUID )
	{
		// A reply with no selection pending only refreshes the state labels.
		if( m_CurPostInfo != null && m_CurPostInfo.m_PostInfo.m_llHeartUUID == llHeartUUID )
		{
			// For a post in RECEIVEANDSEND state, a two-button box offers to send a heart back to
			// m_strSendNick. Its left button names OnPostHeartSend, and the box carries this
			// GameObject as m_DataObject.
			if( m_CurPostInfo.m_ePostState == POSTSTATE.RECEIVEANDSEND )
			{
				GUIMessageBoxElementAddMessageString messageBoxElement = new GUIMessageBoxElementAddMessageString();
				messageBoxElement.m_Type			= GUIMessageBox.eBOXTYPE.NORMAL_TWO_BUTTON;
				messageBoxElement.m_DelayTime		= 0.0f;
				messageBoxElement.m_TitleMessageID	= 114021;
				messageBoxElement.m_LeftFuncName	= "OnPostHeartSend";
				messageBoxElement.m_RightFuncName	= "OnNormal_CANCEL";
				messageBoxElement.m_TimeEndFuncName	= string.Empty;
				messageBoxElement.m_MessageString	= m_CurPostInfo.m_PostInfo.m_strSendNick + MessageStringManager.instance.FindMessageText( 114002 );
				messageBoxElement.m_DataObject		= this.gameObject;
				NGUIMgr.OpenMessageBox( messageBoxElement );
			}
			
			// The selected row becomes RECEIVED whether or not the box was shown, and
			// m_CurPostInfo stays set.
			m_CurPostInfo.m_ePostState		= POSTSTATE.RECEIVED;
		}

		int nIndex = 0;
		foreach( KeyValuePair< long, THeartPostInfo > info in m_HeartPostInfoList )
		{
			m_PostInfoList[nIndex].SetStateLabel( info.Value );
			nIndex++;
		}
	}
	
	void ClickReceivePost( GameObject obj )
	{
		SoundMgr.instance.UISoundPlay( 2001 );
		
		PostInfo pPostInfo	= obj.GetComponent<PostInfo>();
		if( pPostInfo == null )
		{
			Debug.LogError("info == null");
			return;
		}
		
		if( llBeforeUUID == pPostInfo.m_PostInfo.m_llHeartUUID )
			return;

		m_CurPostInfo		= pPostInfo;
		// The row's m_cHeartType is cast to PRESENT_TYPE for the request.
		MessageGenerator.instance.ReqGetHeartToPost( m_CurPostInfo.m_PostInfo.m_llHeartUUID, (PRESENT_TYPE)m_CurPostInfo.m_PostInfo.m_cHeartType );
	}
	
	void ClickAllReceivePost()
	{
		// Nothing happens when GetPostHeartNum is zero or below; otherwise the confirmation text
		// is formatted with the number of posts in the dictionary.
		if( DataMgr.instance.m_MyInfo.GetPostHeartNum() <= 0 )
			return;
		
		GUIMessageBoxElementAddMessageString messageBoxElement = new GUIMessageBoxElementAddMessageString();
		messageBoxElement.m_Type			= GUIMessageBox.eBOXTYPE.NORMAL_TWO_BUTTON;
		messageBoxElement.m_DelayTime		= 0.0f;
		messageBoxElement.m_TitleMessageID	= 114022;
		messageBoxElement.m_LeftFuncName	= "OnGetAllHeartToPost";
		messageBoxElement.m_RightFuncName	= "OnNormal_CANCEL";
		messageBoxElement.m_MessageString	= string.Format( MessageStringManager.instance.FindMessageText( 114003 ), m_HeartPostInfoList.Count );
		NGUIMgr.OpenMessageBox( messageBoxElement );
	}

	void Close()
	{
		SoundMgr.instance.UISoundPlay( 2003 );
		
		GUIBottomMenuBar guiBottomMenuBar				= NGUIMgr.instance.FindUIComponent("GUIBottomMenuBar") as GUIBottomMenuBar;
		if( guiBottomMenuBar == null )
		{
			Debug.LogError("GUIBottomMenuBar == null");
			return;
		}
		// Closing switches the bottom menu bar to the RANK dialog.
		guiBottomMenuBar.OpenDialog( OPEN_DIALOG_TYPE.RANK );
	}
}
