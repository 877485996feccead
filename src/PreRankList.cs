/*
 * Shows the previous ranking's top three names and faces, plus the local character's own rank,
 * score and face, in a panel that slides in. The panel hides itself on Awake. Open(true) activates
 * it, resets every slot, fills it from AndroidManager's sorted list and replays the tween. Close
 * plays a sound, may trigger the achievement popup check and then calls the bottom menu bar.
 */
using UnityEngine;
using System.Collections.Generic;

public class PreRankList : MonoBehaviour {
	
	public TweenPosition m_TweenPosition;
	public DownloadTexture m_Rank1_Face;
	public UILabel m_Rank1_Name;
	public DownloadTexture m_Rank2_Face;
	public UILabel m_Rank2_Name;
	public DownloadTexture m_Rank3_Face;
	public UILabel m_Rank3_Name;
	public DownloadTexture m_My_Face;
	public UILabel m_My_Rank;
	public UILabel m_My_Score;

	void Awake()
    {
		// Starts hidden; Open(true) is what shows and fills it.
		gameObject.SetActiveRecursively(false);
    }
	
	void OnDestroy()
	{
		m_TweenPosition = null;
		m_Rank1_Face = null;
		m_Rank1_Name = null;
		m_Rank2_Face = null;
		m_Rank2_Name = null;
		m_Rank3_Face = null;
		m_Rank3_Name = null;
		m_My_Face = null;
		m_My_Rank = null;
		m_My_Score = null;
	}
	
	public void Open( bool flg )
	{
		gameObject.SetActiveRecursively( flg );
		
		// On every open, the panel is refilled from the current list and the slide-in tween
		// restarts from its beginning. Open(false) only deactivates the panel.
		if( flg == true )
		{
			SetRankList();
			m_TweenPosition.Reset();
			m_TweenPosition.Play(true);
		}
	}
	
	public void SetRankList()
	{
		// Every slot is reset to "-" with its face hidden first, so entries from an earlier open
		// don't linger. A null list leaves only these placeholders.
		m_Rank1_Name.text = "-";
		m_Rank1_Face.gameObject.SetActiveRecursively(false);
		
		m_Rank2_Name.text = "-";
		m_Rank2_Face.gameObject.SetActiveRecursively(false);
		
		m_Rank3_Name.text = "-";
		m_Rank3_Face.gameObject.SetActiveRecursively(false);
		
		m_My_Rank.text = "-";
		m_My_Score.text = "-";
		m_My_Face.gameObject.SetActiveRecursively(false);
		
		List<KakaoUser> sortList = AndroidManager.instance.GetPreMeAndFriendRankSortList();
		if(sortList == null)
		return;
		
		RefreshRankInfo(sortList);
		
		
	}
	
	private void RefreshRankInfo(List<KakaoUser> list)
	{
		foreach(KakaoUser data in list)
		{
			// Ranks 1 to 3 fill the matching slot. If two entries share a rank, the later one
			// overwrites the slot.
			if( data.m_Rank == 1 )
			{
				m_Rank1_Name.text = data.m_strNickname;
				SetFaceImage(m_Rank1_Face, data.m_Image_url);
			}
			else if( data.m_Rank == 2 )
			{
				m_Rank2_Name.text = data.m_strNickname;
				SetFaceImage(m_Rank2_Face, data.m_Image_url);
			}
			else if( data.m_Rank == 3 )
			{
				m_Rank3_Name.text = data.m_strNickname;
				SetFaceImage(m_Rank3_Face, data.m_Image_url);
			}

			// This check runs for every entry, top three included, so the player's face can be
			// downloaded into both a rank slot and the own-row slot.
			if(data.m_strNickname.Equals(RegistrationCharacterManager.instance.m_CurSelectCharData.GetNickName()) == true)
			{
				if(data.m_Rank <= 0)
					m_My_Rank.text = "-";
				else
					m_My_Rank.text = data.m_Rank.ToString();


				// Scores above 999 get group separators; for example, 12345 becomes "12,345" under
				// a culture that uses commas. Zero or less shows "No Score".
				if(data.m_nPoint > 999)
					m_My_Score.text = data.m_nPoint.ToString("#,#");
				else if(data.m_nPoint <= 0)
					m_My_Score.text = "No Score";
				else
					m_My_Score.text = data.m_nPoint.ToString();

				AndroidManager.instance.AndroidLog("SetFaceImage My Face!!");
				SetFaceImage(m_My_Face, data.m_Image_url);
			}

		}
	}
	
	private void SetFaceImage(DownloadTexture face, string ImageUrl)
    {
		// An empty URL returns early, leaving the face hidden as SetRankList set it.
		if(string.IsNullOrEmpty(ImageUrl) == true)
			return;
						
		face.url = ImageUrl;
        face.gameObject.SetActiveRecursively(true);
		StartCoroutine(face.doDownLoad());
		AndroidManager.instance.AndroidLog("My Face doDownLoad!!");
    }
	
	void Close() 
	{
		SoundMgr.instance.UISoundPlay(2003);
		// The achievement popup check runs only while the init-result flag is set, and the flag is
		// then cleared so the check runs once.
		if(AndroidManager.instance.GetInitResultScore() == true)
		{
			AchievePopup tmpAchievePopup = NGUIMgr.instance.FindUIComponent("AchievePopup") as AchievePopup;
			if(tmpAchievePopup != null)	
			{
				tmpAchievePopup.OpenAchievePopupCehck();
			}
			AndroidManager.instance.SetinitResultScore(false);
		}

		GUIBottomMenuBar tmpGuiBottomMenuBar = NGUIMgr.instance.FindUIComponent("GUIBottomMenuBar") as GUIBottomMenuBar;
		tmpGuiBottomMenuBar.OnPreRankList(null);
	}
}
