/*
 * Draws one ranking-list row for a KakaoUser: rank, colored level and nickname, score,
 * heart-button icons and an optional profile face. SetData must come first. It stores the user,
 * fills the texts, works out a RANKINFO_MESSAGE_STATE from the block flags and the remaining
 * send-heart time, and applies that state through SetRankInfoState. The face is not loaded there;
 * SetFaceImage starts its download later, at most once per SetData. While the row is in the
 * countdown state, Update refreshes the timer each frame and switches the row back to sendable
 * when the time runs out.
 */
using UnityEngine;

public class RankInfo : MonoBehaviour 
{
	/// <summary>
	/// Raw rank copied from the data. It is kept even when it is zero or negative, in which case
	/// the label shows "-".
	/// </summary>
	public int m_RankValue = -1;
	public string m_strNickName;
	public UILabel m_Rank;
	public UILabel m_NickName;
	public UILabel m_Score;
	public BoxCollider m_HeartButtonCollider;
	
	public UISlicedSprite m_InfoBackGround;
	
	public UISprite m_InGameFriendIcon;
	
	public UISprite m_OffButtonIcon;
	public UISprite m_OffIcon;
	
	public UISprite m_OnButtonIcon;
	public UISprite m_OnIcon;

	public UISprite	m_SendedIcon;
	
	public DownloadTexture m_Face;
	
	public UILabel m_HeartRefreshTime;
	
	public UIButtonMessage m_HeartBtnMessage;
	public UIButtonMessage m_CharInfoBtnMessage;
	
	/// <summary>
	/// Decides which heart-button widgets SetRankInfoState shows and whether Update runs its
	/// countdown.
	/// </summary>
	public RANKINFO_MESSAGE_STATE m_RankInfoState = RANKINFO_MESSAGE_STATE.NOT_USE;
	
	public KakaoUser m_InfoData;
	/// <summary>
	/// Limits SetFaceImage to one download per SetData; SetData resets this flag to false.
	/// </summary>
	public bool m_bIsDownTexture;

	void OnDestroy()
	{
		m_Rank = null;
		m_NickName = null;
		m_Score = null;
		m_HeartButtonCollider = null;
		m_InGameFriendIcon = null;
		m_OffButtonIcon = null;
		m_OffIcon = null;
		m_OnButtonIcon = null;
		m_OnIcon = null;
		m_SendedIcon =null;
		
		m_HeartRefreshTime = null;
		
		m_HeartBtnMessage = null;
		m_CharInfoBtnMessage = null;
		
		m_InfoBackGround = null;
	
	}
	
	void OnEnable()
	{
		
	}
	
	public void SetData(GameObject parent, KakaoUser data)
	{
		m_InfoData = data;
		// A null user logs an error and returns before any widget changes, so the row keeps its
		// previous contents.
		if(m_InfoData == null)
		{
			Debug.LogError("Not Found KakaoUser");
			return;
		}
		
		SetDefaultData();
		SetRankInfoBlockState();
		
		m_HeartBtnMessage.target = parent;
		m_CharInfoBtnMessage.target = parent;
		
		// Cleared so that the next SetFaceImage call starts a fresh download; the face stays
		// hidden until then.
		m_bIsDownTexture = false;
		m_Face.gameObject.SetActiveRecursively(false);
	}
	
	/// <summary>
	/// Downloads and shows the face only when the data exists, the profile-picture flag is set and
	/// the URL is non-empty. In every other case the face is hidden.
	/// </summary>
	public void SetFaceImage()
	{
		if( m_InfoData == null )
		{
			m_Face.gameObject.SetActiveRecursively(false);
			return;
		}
		
		if(m_InfoData.m_Image_url == null)
		{
			m_Face.gameObject.SetActiveRecursively(false);
			return;
		}
		
		if(m_InfoData.m_bProfilePicture == false)
		{
			m_Face.gameObject.SetActiveRecursively(false);
			return;
		}
		
		if( string.IsNullOrEmpty(m_InfoData.m_Image_url) )//포토 프로필 이미지가 없으면 비활성.
		{
            m_Face.gameObject.SetActiveRecursively(false);
            return;
        }
		
		// Only the first call after SetData starts a download; later calls change nothing.
		if(m_bIsDownTexture == false)
		{
			m_bIsDownTexture = true;
			m_Face.url = m_InfoData.m_Image_url;
			m_Face.gameObject.SetActiveRecursively(true);
			StartCoroutine(m_Face.doDownLoad());
		}
	}
	
	public void SetDefaultData()
	{
		if(m_InfoData.m_Rank > 0)
		{
			m_Rank.text = m_InfoData.m_Rank.ToString();
		}
		else
		{
			m_Rank.text = "-";	
		}
		
		m_RankValue = m_InfoData.m_Rank;
		m_strNickName = m_InfoData.m_strNickname;
		
		if(m_InfoData.m_strNickname.Equals(DataMgr.instance.m_MyInfo.GetUserName()) == true)
		{ 
			// The player's own row uses the top level from RegistrationCharacterManager instead of
			// the entry's m_cLevel. [6AF246] colors the level part and [-] ends the color; for
			// example, level 12 and name Player give "[6AF246]Lv12 [-]Player".
			m_NickName.text = "[6AF246]Lv" + RegistrationCharacterManager.instance.GetTopLevel().ToString() + " " + "[-]" + m_strNickName;
		}
		else
		{
			m_NickName.text = "[6AF246]Lv" + m_InfoData.m_cLevel.ToString() + " " + "[-]" + m_strNickName;
		}
		
		if(m_InfoData.m_nPoint > 0)
		{
			SetRankTotalPoint(m_Score, m_InfoData.m_nPoint);
		}
		else
		{
			// Zero or negative points show message text 114019 instead of a number.
			m_Score.text = MessageStringManager.instance.FindMessageText(114019);
		}
	}

	public void SetRankInfoBlockState()
	{
		// For the player's own row, a block on the local user takes precedence over the entry's
		// own block flag. Both block cases lead to the off icons.
		if(m_InfoData.m_strNickname.Equals(DataMgr.instance.m_MyInfo.GetUserName()) == true)//나 
	    {
	        if (AndroidManager.instance.m_LocalUser.m_bMessageBlock == true)
	        {
	            m_RankInfoState = RANKINFO_MESSAGE_STATE.ME_CANT_RECEIVE_MESSAGE_IN_KATOK;
	        }
	        else if (m_InfoData.m_bMessageBlock == true)
	        {
	            m_RankInfoState = RANKINFO_MESSAGE_STATE.ME_CANT_RECEIVE_MESSAGE_IN_GAME;
	        }
	        else
	        {
	            m_RankInfoState = RANKINFO_MESSAGE_STATE.ME_CAN_RECEIVE_MESSAGE;
	        }
	    }
	    else
	    {
	        if (m_InfoData.m_bMessageBlock == true)
	        {
	            m_RankInfoState = RANKINFO_MESSAGE_STATE.FRIEND_CANT_RECEIVE_MESSAGE;
	        }
	        else
	        {
	            // For an unblocked friend, a remaining time of zero or less means a heart can be
	            // sent now. Above zero, the row enters the countdown state that Update tracks.
	            if(m_InfoData.m_nRemainSendHeartTime <= 0)
	            {
	                m_RankInfoState = RANKINFO_MESSAGE_STATE.FRIEND_CAN_RECEIVE_MESSAGE;
	            }
	            else
	            {
	                m_RankInfoState = RANKINFO_MESSAGE_STATE.FRIEND_SEND_MESSAGE;
	            }
	        }
	    }
		
		SetRankInfoState();
	}
	
	
	public void SetRankInfoState()
	{
		// Every widget is first reset to off with the plain background, so switching states leaves
		// nothing from the previous one. NOT_USE, and any state the switch doesn't list, keeps
		// this all-off look with the button collider disabled.
		m_HeartButtonCollider.enabled = false;
		
		m_InGameFriendIcon.spriteName = "Robby_Moon_GameFriends_Icon_D";
		m_InGameFriendIcon.MakePixelPerfect();
		m_InGameFriendIcon.enabled = false;

		m_OffButtonIcon.enabled = false;
		m_OffIcon.enabled = false;
		
		m_OnButtonIcon.enabled = false;
		m_OnIcon.enabled = false;
		
		m_SendedIcon.enabled = false;
		
		m_InfoBackGround.spriteName = "Robby_Ranking_Bg";
		m_HeartRefreshTime.enabled = false;
		
		switch(m_RankInfoState)
		{
			case RANKINFO_MESSAGE_STATE.ME_CAN_RECEIVE_MESSAGE:
			{
				m_HeartButtonCollider.enabled = true;
				
				m_InGameFriendIcon.spriteName = "Robby_Moon_GameFriends_Icon";
				m_InGameFriendIcon.MakePixelPerfect();
				
				m_OnButtonIcon.enabled = true;
				m_OnIcon.enabled = true;
				m_InGameFriendIcon.enabled = false;//본인은 표시하지 않는다.
				m_InfoBackGround.spriteName = "My_Lanking_Base";
			}
			break;
			case RANKINFO_MESSAGE_STATE.ME_CANT_RECEIVE_MESSAGE_IN_KATOK:
			case RANKINFO_MESSAGE_STATE.ME_CANT_RECEIVE_MESSAGE_IN_GAME:
			{
				m_HeartButtonCollider.enabled = true;
				
				m_InGameFriendIcon.spriteName = "Robby_Moon_GameFriends_Icon_D";
				m_InGameFriendIcon.MakePixelPerfect();
				
				m_OffButtonIcon.enabled = true;
				m_OffIcon.enabled = true;
				m_InGameFriendIcon.enabled = false;//본인은 표시하지 않는다.
				m_InfoBackGround.spriteName = "My_Lanking_Base";
			}
			break;
			case RANKINFO_MESSAGE_STATE.FRIEND_CAN_RECEIVE_MESSAGE :
			{
				m_HeartButtonCollider.enabled = true;
				
				m_InGameFriendIcon.spriteName = "Robby_Moon_GameFriends_Icon";
				m_InGameFriendIcon.MakePixelPerfect();
				
				m_OnButtonIcon.enabled = true;
				m_OnIcon.enabled = true;
				// This state is the only one that shows m_SendedIcon, next to the on icons.
				m_SendedIcon.enabled = true;
			}
			break;
			case RANKINFO_MESSAGE_STATE.FRIEND_CANT_RECEIVE_MESSAGE :
			{
				m_HeartButtonCollider.enabled = true;
				
				m_InGameFriendIcon.spriteName = "Robby_Moon_GameFriends_Icon_D";
				m_InGameFriendIcon.MakePixelPerfect();
				
				m_OffButtonIcon.enabled = true;
				m_OffIcon.enabled = true;
			}
			break;
			case RANKINFO_MESSAGE_STATE.FRIEND_SEND_MESSAGE:
			{
				m_HeartButtonCollider.enabled = true;
				
				m_InGameFriendIcon.spriteName = "Robby_Moon_GameFriends_Icon_D";
				m_InGameFriendIcon.MakePixelPerfect();
				
				m_OffButtonIcon.enabled = true;
				m_OffIcon.enabled = true;
				
				// This state is the only one that shows the refresh timer, whose text Update
				// rewrites each frame.
				m_HeartRefreshTime.enabled = true;
			}
			break;
		}
		
		// This runs after the switch, so the in-game icon is visible exactly when the status is 3,
		// whatever the state. The switch only chooses the icon's sprite.
		if(m_InfoData.m_cStatus == 3)//현재 플레이중인 친구인지 표시.
		{
			m_InGameFriendIcon.enabled = true;
		}
		else
		{
			m_InGameFriendIcon.enabled = false;
		}
	}
	
	void Update()
	{
		// Only the countdown state does any work here.
		if(m_RankInfoState != RANKINFO_MESSAGE_STATE.FRIEND_SEND_MESSAGE)
			return;
		
		// The time is read from m_AppFriendContainer rather than the stored entry, so it follows
		// live values. For example, 65400 times 0.001 is 65.4, which is cast to 65 and passed to
		// Util.TimeToSec.
		if( AndroidManager.instance.m_AppFriendContainer.ContainsKey(m_strNickName) &&  
			AndroidManager.instance.m_AppFriendContainer[m_strNickName].m_nRemainSendHeartTime > 0 )
		{
			m_HeartRefreshTime.text = Util.TimeToSec((int)(AndroidManager.instance.m_AppFriendContainer[m_strNickName].m_nRemainSendHeartTime * 0.001f));
		}
		else
		{			
			// A missing friend or an expired timer switches the row to the sendable state and
			// redraws it, which also stops this countdown from the next frame.
			m_RankInfoState = RANKINFO_MESSAGE_STATE.FRIEND_CAN_RECEIVE_MESSAGE;
			SetRankInfoState();
		}
	}
	
	private void SetRankTotalPoint(UILabel target, int point)
	{
		if(target == null)
		{
			return;
		}
		
		// Above 999, digits are grouped; for example, 1500 gives "1,500" under a comma culture.
		// SetDefaultData passes only positive points here.
		if(point > 999)
		{
			target.text = point.ToString("#,#");
		}
		else
		{
			target.text = point.ToString();
		}
	}
	
	/// <summary>
	/// Assigns the named atlas and shows the sprite only when that atlas has ImageName. An empty
	/// name hides the sprite, and a missing prefab logs an error and returns.
	/// </summary>
	void CreateIconImage(UISprite TmpSprite, string ImageName, string AtlasName)
    {
        if(string.IsNullOrEmpty(ImageName))
        {
            TmpSprite.enabled = false;
            return;
        }

        GameObject IconPrefab = IconPrefabManager.instance.GetIconPrefabObject(AtlasName);
        if(IconPrefab == null)
        {
            Debug.LogError("Not Found IconPrefab");
            return;
        }

        UIAtlas TmpAtlas = IconPrefab.GetComponent<UIAtlas>();
        TmpSprite.atlas = TmpAtlas;

        if(TmpSprite.atlas != null)
        {
            UIAtlas.Sprite TmpSpriteInfomation = TmpSprite.atlas.GetSprite(ImageName);
            if( TmpSpriteInfomation != null )
            {
                TmpSprite.enabled = true;
                TmpSprite.spriteName = ImageName;
                TmpSprite.MakePixelPerfect();
            }
        }
    }
}
