/*
 * Holds the point breakdown of a game result and drives the result screen that shows it.
 * SetResultScoreData stores the result and records the player's rank before the game from the
 * friend ranking list. For BEST results it also writes the new total and level into the player's
 * ranking entry. Open then shows either the score popup after 2 seconds, via ResultScore_Popup, or
 * the rank-change popup after 3 seconds. Closing the score popup runs UpdateFriendsScore, which
 * re-ranks the list, picks the friend just overtaken, sets the best-check flag and requests the
 * move to town. The rank-change popup reads the previous rank and the two players chosen there, so
 * that step must come first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GameResultScoreData
{
	public GAMERESULT_POINT_TYPE type;
	
	public int iMobPoint;
	public int iClearTimePoint;
	public int iMissionPoint;
	public int iBonusPoint;
	public int iTotalPoint;
	
	public GameResultScoreData()
	{
	}
	
	public void Init()
	{
		type = GAMERESULT_POINT_TYPE.NORMAL;
		iMobPoint = UnityEngine.Random.Range(1, int.MaxValue);
		iClearTimePoint = UnityEngine.Random.Range(1, int.MaxValue);
		iMissionPoint = UnityEngine.Random.Range(1, int.MaxValue);
		iBonusPoint = UnityEngine.Random.Range(1, int.MaxValue);
		iTotalPoint = UnityEngine.Random.Range(1, int.MaxValue);
	}
}

public class ResultScore : MonoBehaviour {
	// 점수 표시 팝업 연출 스크립트
	private ResultScore_Popup m_ResultScoreScript;
	public TweenScale m_TweenScale;
	
	// 오브젝트 할당
	public GameObject m_RankChangePopup;
	public GameObject m_ResultScorePopup;
	public GameObject m_MyPos;
	public GameObject m_FriendPos;
	
	public GameObject m_ChangeBackBlock;
	
	// 점수 관련 데이터
	private GameResultScoreData m_ScoreData = new GameResultScoreData();
	
	// 유저의 전보다 랭킹 결과 
	private KakaoUser m_MykakaoUserInfo;
	// 좋아요를 받은 친구의 랭킹 결과
	private KakaoUser m_TargetkakaoUserInfo;
	
	// 랭킹 연출 오브젝트 할당
	public Transform m_MyNumPos;
	public Transform m_FriendNumPos;
	
	public TweenPosition m_My_TweenPos;
	public TweenPosition m_Friend_TweenPos;
	
	public DownloadTexture m_My_KatokFace;
	public DownloadTexture m_Friend_KatokFace;
	
	public UILabel m_My_RankNick;
	public UILabel m_My_Score;
	
	public UILabel m_Friend_RankNick;
	public UILabel m_Friend_Score;
	
	public UILabel m_ChangeTitle;
	
	public UISprite m_MyNum_1;
	public UISprite m_MyNum_2;
	public UISprite m_MyNum_3;
	
	public UISprite m_FriendNum_1;
	public UISprite m_FriendNum_2;
	public UISprite m_FriendNum_3;
	
	// 초기 위치
	private Vector3 m_My_StartPos = new Vector3();
	private Vector3 m_Friend_StartPos = new Vector3();
	
	// 내 캐릭터가 죽었는지 플레그
	private bool m_MyCharacterDie;
	
	private bool m_BestCheck;
	
	private int m_preMyRank;
	
	private void Awake()
	{
		// Hidden from creation; Open is what makes it visible.
		gameObject.SetActiveRecursively(false);
	}
	
	private void Start()
	{
		// The start positions are cached once, because the rank tweens move both slots and
		// RankChangePopup_Setting puts them back before each run.
		m_ResultScoreScript = m_ResultScorePopup.GetComponent<ResultScore_Popup>();
		
		m_My_StartPos = m_MyPos.gameObject.transform.localPosition;
		m_Friend_StartPos = m_FriendPos.gameObject.transform.localPosition;
	
		m_ChangeTitle.text = MessageStringManager.instance.FindMessageText(111029);
	}
	
	private void OnDestroy()
	{
		m_ScoreData = null;
		
		m_ResultScoreScript = null;
		m_TweenScale = null;
		
		m_RankChangePopup = null;
		m_ResultScorePopup = null;
		m_MyPos = null;
		m_FriendPos = null;
		
		m_MykakaoUserInfo = null;
		m_TargetkakaoUserInfo = null;

		m_MyNumPos = null;
		m_FriendNumPos = null;
		
		m_My_TweenPos = null;
		m_Friend_TweenPos = null;
		
		m_My_KatokFace = null;
		m_Friend_KatokFace = null;	
		
		m_My_RankNick = null;
		m_My_Score = null;
				
		m_Friend_RankNick = null;
		m_Friend_Score = null;
		
		m_MyNum_1 = null;
		m_MyNum_2 = null;
		m_MyNum_3 = null;
	
		m_FriendNum_1 = null;
		m_FriendNum_2 = null;
		m_FriendNum_3 = null;
	
		m_ChangeTitle = null;
		
		m_ChangeBackBlock = null;
	}

	public void Open(RESULT_POPUP_TYPE OpenType)
	{		
		// The root is activated but both sub-popups are hidden, so only the chosen one appears,
		// after its delay; any other type leaves the root active with both hidden.
		gameObject.SetActiveRecursively(true);
	
		m_RankChangePopup.SetActiveRecursively(false);	
		m_ResultScorePopup.SetActiveRecursively(false);	
		
		switch(OpenType)
		{
		case RESULT_POPUP_TYPE.RESULTSCORE:
			StartCoroutine(StartScorePopup());
			break;
		case RESULT_POPUP_TYPE.RANKCHANGE:
			m_ChangeBackBlock.SetActiveRecursively(true);
			StartCoroutine(StartRankChangePopup());
			break;
		}
		
	}
	
	/// <summary>
	/// After 2 seconds the popup scales in from a reset tween. A NORMAL result gets the NORMAL
	/// layout and sound 1146; any other type gets the BEST layout and sound 782.
	/// </summary>
	IEnumerator StartScorePopup()
	{
		yield return new WaitForSeconds(2.0f);
	
		m_ResultScorePopup.SetActiveRecursively(true);	
		
		m_TweenScale.Reset();
		m_TweenScale.Play(true);
		
		// The branch reads the type stored inside m_ScoreData, not the type argument passed to
		// SetResultScoreData.
		if(m_ScoreData.type == GAMERESULT_POINT_TYPE.NORMAL)
		{
			m_ResultScoreScript.Set_ResultScorePopup(GAMERESULT_POINT_TYPE.NORMAL, m_ScoreData );
			SoundMgr.instance.UISoundPlay(1146);
		}
		else
		{
			m_ResultScoreScript.Set_ResultScorePopup(GAMERESULT_POINT_TYPE.BEST, m_ScoreData );
			SoundMgr.instance.UISoundPlay(782);
		}
	}
	
	/// <summary>
	/// The 3-second wait comes before the labels are filled and the slot tweens start.
	/// </summary>
	IEnumerator StartRankChangePopup()
	{
		yield return new WaitForSeconds(3.0f);

		m_RankChangePopup.SetActiveRecursively(true);	
		RankChangePopup_Setting();
		RankChangePopup_Play();
	}
	
	/*************************************************************************
	 * 서버로 받은 결과 데이터 셋팅
	 ************************************************************************/
	public void SetResultScoreData(GAMERESULT_POINT_TYPE type,GameResultScoreData data)
	{
		// A null result is logged and ignored, leaving the previous data and m_preMyRank
		// unchanged.
		if(data == null)
		{
			Debug.LogError("GameResulScoreData == null");
			return;
		}
		
		// 0 means "no previous rank"; the first list entry whose nickname equals the user's name
		// supplies it.
		m_preMyRank = 0;
	
		string strMyuserName;
		strMyuserName = DataMgr.instance.m_MyInfo.GetUserName();
		
		List<KakaoUser> MeAndFriendRankSortList = null;
		MeAndFriendRankSortList = AndroidManager.instance.GetMeAndFriendRankSortList();
		foreach( KakaoUser kakaoUserData in MeAndFriendRankSortList )
		{
			if (strMyuserName.Equals(kakaoUserData.m_strNickname))
			{
			   	m_preMyRank = kakaoUserData.m_Rank;
				break;
			}
		}	
		
		// Only BEST results overwrite the player's ranking entry with the new total and the
		// current character level; if the name isn't a key, nothing is written.
		if(type == GAMERESULT_POINT_TYPE.BEST)
		{
			string uiString = DataMgr.instance.m_MyInfo.GetUserName();
			if( AndroidManager.instance.m_AppMeAndFriendContainer.ContainsKey( uiString ) )
			{
				AndroidManager.instance.m_AppMeAndFriendContainer[uiString].m_nPoint = data.iTotalPoint;
				AndroidManager.instance.m_AppMeAndFriendContainer[uiString].m_cLevel = RegistrationCharacterManager.instance.m_CurSelectCharData.level;
			}
		}

		
		m_ScoreData = data;	
	}
	
	public void SetMyCharacterDie(bool DieFlag)
	{
		m_MyCharacterDie = DieFlag;
	}
	
	public bool GetMyCharacterDie()
	{
		return m_MyCharacterDie;
	}
	
	public bool Get_BestCheck()
	{
		return m_BestCheck;
	}
	
	public void Set_BestCheck(bool Check)
	{
		m_BestCheck = Check;
	}
	
	
	
	/// <summary>
	/// BEST and NORMAL close the same way; any other type only plays the sound and the popup stays
	/// open.
	/// </summary>
	private void Click_ScoreClose()
	{		
		SoundMgr.instance.UISoundPlay(2014);
		if(m_ScoreData.type == GAMERESULT_POINT_TYPE.BEST)
		{
			UpdateFriendsScore();
			
			gameObject.SetActiveRecursively(false);
		
		}
		else if(m_ScoreData.type == GAMERESULT_POINT_TYPE.NORMAL)
		{
			UpdateFriendsScore();
			
			gameObject.SetActiveRecursively(false);
		}
	}
	
	private void Click_ResultChageClose()
	{
		SoundMgr.instance.UISoundPlay(2014);
		
		WebViewManager.instance.OpenWebView();
		
		gameObject.SetActiveRecursively(false);
	}
	
	/// <summary>
	/// Needs the friend picked by UpdateFriendsScore; if there is none, an error is logged and no
	/// box opens.
	/// </summary>
	private void Click_BestResultSend()
	{
		SoundMgr.instance.UISoundPlay(2014);
		
		if(m_TargetkakaoUserInfo == null)
		{
			Debug.LogError("Target KaKaoUserInfo == null ");
			return;
		}
		
		string strSendText = MessageStringManager.instance.FindMessageText(111026);
		// The nickname goes in single quotes before message 111026, so a friend "Kim" gives "'Kim'
		// " followed by that text.
		string strTargetUserName = "'" + m_TargetkakaoUserInfo.m_strNickname + "' " + strSendText;
		
		GUIMessageBoxElementAddMessageString element = new GUIMessageBoxElementAddMessageString();
		element.m_Type = GUIMessageBox.eBOXTYPE.NORMAL_TWO_BUTTON;
		element.m_DelayTime = 0;
		element.m_TitleMessageID = 128021;
		// The two buttons name "OnBoast" and "OnNormal_CANCEL" as handlers and pass this
		// gameObject as m_DataObject.
		element.m_LeftFuncName = "OnBoast";
		element.m_RightFuncName = "OnNormal_CANCEL";
		element.m_MessageString = strTargetUserName;
		element.m_DataObject = gameObject;  
		
		NGUIMgr.OpenMessageBox(element);
	}
	
	/*************************************************************************
	 * 리스트 정렬 해서 점수 비교 순위 비교 후 값 보정
	 ************************************************************************/
	public void UpdateFriendsScore()
	{
		// 랭킹 보정 & 변동 리스트 정렬
		AndroidManager.instance.ResetRankPoint();
		// Ranks are recomputed first, so the walk below compares the new ranks in the order this
		// list returns.
		List<KakaoUser> MeAndFriendRankSortList = AndroidManager.instance.GetMeAndFriendRankSortList();
		
		bool bIsRankChange = false;
		
		m_MykakaoUserInfo = null;
		m_TargetkakaoUserInfo = null;
		
		for( int i = 0;  i < MeAndFriendRankSortList.Count; ++i)
		{
			// Once the player is found, the first later entry with a higher rank number becomes
			// the friend overtaken. Entries that share the player's rank are skipped.
			if(m_MykakaoUserInfo != null)
			{
				// 유저가 있을 때 친구가 이미 순위가 변동했다면 종료
				// 이미 순위 바뀐 사람보다 순위가 앞에 왔다면 중지
				if(m_MykakaoUserInfo.m_Rank < MeAndFriendRankSortList[i].m_Rank)
				{
					m_TargetkakaoUserInfo = MeAndFriendRankSortList[i];
					bIsRankChange = true;
					break;
				}
			}
			else
			{
				string json = DataMgr.instance.m_MyInfo.GetUserName();
				if(json.Equals(MeAndFriendRankSortList[i].m_strNickname))
				{
					m_MykakaoUserInfo = MeAndFriendRankSortList[i];
					
					// 처음 순위일 때 or 순위 변동이 일어나지 않으면 다음 검사 스킵
					if(m_MykakaoUserInfo.m_Rank <= 0)
						break;
				
					// With a previous rank, an equal or worse new rank stops the walk: 3 → 3 or 3
					// → 4 is no change, while 3 → 2 keeps searching. With no previous rank, any
					// positive new rank counts as a climb.
					if( m_preMyRank > 0 )
					{
						if( m_MykakaoUserInfo.m_Rank >= m_preMyRank )
							break;
					}		
					else
					{
						if( m_MykakaoUserInfo.m_Rank <= m_preMyRank )
							break;
					}
				}
			}
		}
		
		// The best-check flag is true only when an overtaken friend was found.
		if(bIsRankChange)
			Set_BestCheck(true);
		else
			Set_BestCheck(false);
		
		// The move to town is requested whether or not the rank changed.
		MessageGenerator.instance.ReqForcedMove2Town();
	}
	
	/*************************************************************************
	 * 등수 변화 팝업
	 ************************************************************************/
	private void RankChangePopup_Setting()
	{
		// Both slots start from before the overtake: the player shows the rank recorded in
		// SetResultScoreData, and the friend shows its new rank minus one (a friend now 3rd is
		// drawn as 2).
		SetMyRank(m_preMyRank);
		
		SetRankNick(m_My_RankNick, m_MykakaoUserInfo.m_strNickname, m_MykakaoUserInfo.m_cLevel);
		SetFaceImage(m_My_KatokFace, m_MykakaoUserInfo.m_Image_url);
		SetRankTotalPoint(m_My_Score, m_MykakaoUserInfo.m_nPoint);
		
		SetFriendRank( m_TargetkakaoUserInfo.m_Rank - 1);
		
		SetRankNick(m_Friend_RankNick, m_TargetkakaoUserInfo.m_strNickname, m_TargetkakaoUserInfo.m_cLevel);
		SetFaceImage(m_Friend_KatokFace, m_TargetkakaoUserInfo.m_Image_url);		
		SetRankTotalPoint(m_Friend_Score, m_TargetkakaoUserInfo.m_nPoint);
		
		// Put both slots back at their cached starting points so the tweens replay from the same
		// place.
		m_MyPos.gameObject.transform.localPosition = m_My_StartPos;
		m_FriendPos.gameObject.transform.localPosition = m_Friend_StartPos;
	}

	/*************************************************************************
	 * 등수 연출
	 ************************************************************************/
	private void RankChangePopup_Play()
	{
		m_My_TweenPos.Reset();
		m_My_TweenPos.Play(true);
		
		m_Friend_TweenPos.Reset();
		m_Friend_TweenPos.Play(true);		
	}
	
	/// <summary>
	/// Digits are drawn right to left: m_MyNum_1 always holds the last digit. For 42, m_MyNum_1
	/// gets "..._2", m_MyNum_2 gets "..._4", and the group shifts -9.9 to stay centred.
	/// </summary>
	private void SetMyRank( int rank)
	{
		m_MyNum_1.enabled = false;
		m_MyNum_2.enabled = false;
		m_MyNum_3.enabled = false;
		
		// Ranks of 0 or below leave every digit hidden, and so do ranks of four or more digits,
		// since no branch matches them.
		if( rank <= 0 )
			return;
		
		char[] UserRank = rank.ToString().ToCharArray();
		
		if( UserRank.Length == 1 )
		{
			// 숫자 1개 중앙으로 이동
			m_MyNumPos.localPosition = new Vector3(-18.8f, 0f, 0f);
			
			m_MyNum_1.spriteName = "Result_Ranking_Number_" + UserRank[0];
			m_MyNum_1.MakePixelPerfect();
			m_MyNum_1.enabled = true;
		}
		else if( UserRank.Length == 2)
		{
			// 1개, 2개 중앙으로 이동
			m_MyNumPos.localPosition = new Vector3(-9.9f, 0f, 0f);
			
			m_MyNum_1.spriteName = "Result_Ranking_Number_" + UserRank[1];
			m_MyNum_1.MakePixelPerfect();
			m_MyNum_2.spriteName = "Result_Ranking_Number_" + UserRank[0];
			m_MyNum_2.MakePixelPerfect();
			
			m_MyNum_1.enabled = true;
			m_MyNum_2.enabled = true;
		}
		else if( UserRank.Length == 3)
		{
			// 제자리 스샷 사용
			m_MyNumPos.localPosition = new Vector3(0f, 0f, 0f);
			
			
			m_MyNum_1.spriteName = "Result_Ranking_Number_" + UserRank[2];
			m_MyNum_1.MakePixelPerfect();
			m_MyNum_2.spriteName = "Result_Ranking_Number_" + UserRank[1];
			m_MyNum_2.MakePixelPerfect();
			m_MyNum_3.spriteName = "Result_Ranking_Number_" + UserRank[0];
			m_MyNum_3.MakePixelPerfect();
			
			m_MyNum_1.enabled = true;
			m_MyNum_2.enabled = true;
			m_MyNum_3.enabled = true;
		}
	}
	
	private void SetFriendRank( int rank)
	{
		m_FriendNum_1.enabled = false;
		m_FriendNum_2.enabled = false;
		m_FriendNum_3.enabled = false;
		
		// Unlike SetMyRank there is no early return for rank ≤ 0, so 0 is drawn as a single
		// centred digit.
		char[] UserRank = rank.ToString().ToCharArray();
		
		if( UserRank.Length == 1 )
		{
			// 숫자 1개 중앙으로 이동
			m_FriendNumPos.localPosition = new Vector3(-18.8f, 0f, 0f);
			
			m_FriendNum_1.spriteName = "Result_Ranking_Number_" + UserRank[0];
			m_FriendNum_1.MakePixelPerfect();
			m_FriendNum_1.enabled = true;
		}
		else if( UserRank.Length == 2)
		{
			// 1개, 2개 중앙으로 이동
			m_FriendNumPos.localPosition = new Vector3(-9.9f, 0f, 0f);
			
			m_FriendNum_1.spriteName = "Result_Ranking_Number_" + UserRank[1];
			m_FriendNum_1.MakePixelPerfect();
			m_FriendNum_2.spriteName = "Result_Ranking_Number_" + UserRank[0];
			m_FriendNum_2.MakePixelPerfect();
			
			m_FriendNum_1.enabled = true;
			m_FriendNum_2.enabled = true;
		}
		else if( UserRank.Length == 3)
		{
			// 제자리 스샷 사용
			m_FriendNumPos.localPosition = new Vector3(0f, 0f, 0f);
			
			
			m_FriendNum_1.spriteName = "Result_Ranking_Number_" + UserRank[2];
			m_FriendNum_1.MakePixelPerfect();
			m_FriendNum_2.spriteName = "Result_Ranking_Number_" + UserRank[1];
			m_FriendNum_2.MakePixelPerfect();
			m_FriendNum_3.spriteName = "Result_Ranking_Number_" + UserRank[0];
			m_FriendNum_3.MakePixelPerfect();
			
			m_FriendNum_1.enabled = true;
			m_FriendNum_2.enabled = true;
			m_FriendNum_3.enabled = true;			
		}
	}
	
	private void SetRankNick( UILabel target, string nick, sbyte Level)
	{
		if( target == null )
			return;
			
		// NGUI colour markup: only "LvN" is tinted, and "[-]" restores the colour. Level 12 and
		// nick "A" give "[F9E80C]Lv12[-] A".
		target.text = "[F9E80C]Lv" + Level + "[-] " + nick;
	}
	
	private void SetRankTotalPoint( UILabel target, int point )
	{
		if( target == null )
			return;
		
		// Values above 999 get group separators (12345 → "12,345"). Smaller values use plain
		// ToString, which also keeps 0 as "0", where "#,#" would give an empty string.
		if( point > 999 )
		{
			target.text = point.ToString("#,#");
		}
		else
			target.text = point.ToString();
	}
	
	private void SetFaceImage( DownloadTexture target, string imageUrl )
	{
		// A missing URL hides the face picture instead of trying a download.
		if( String.IsNullOrEmpty(imageUrl) )
		{
			target.gameObject.SetActiveRecursively(false);
			return;
		}
		
		target.url = imageUrl;
		// The download coroutine runs on this component, so deactivating the result screen stops
		// it.
		StartCoroutine(target.doDownLoad());
		
		target.gameObject.SetActiveRecursively(true);
	}
	
	// For Test
	public void Test()
	{
		gameObject.SetActiveRecursively(true);
		
		m_RankChangePopup.SetActiveRecursively(true);	
		m_ResultScorePopup.SetActiveRecursively(false);
		
		m_MyPos.gameObject.transform.localPosition = m_My_StartPos;
		m_FriendPos.gameObject.transform.localPosition = m_Friend_StartPos;
		
		m_My_TweenPos.Reset();
		m_My_TweenPos.Play(true);
		
		m_Friend_TweenPos.Reset();
		m_Friend_TweenPos.Play(true);
	}
	
	private void RankingChange()
	{
		SetMyRank(m_MykakaoUserInfo.m_Rank);
		SetFriendRank(m_TargetkakaoUserInfo.m_Rank);		
	}
	
	public string Get_UserName()
	{
		// Returns the nickname of the friend chosen by UpdateFriendsScore.
		return m_TargetkakaoUserInfo.m_strNickname;
	}
}
