using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Attendance board. m_State is 1 until the reward popup is raised after the reward request, and 2
/// after that. Click_Close and MsgBox_OK both branch on it.
/// </summary>
public class ChulCheck : MonoBehaviour
{
	public List<ChulCheckInfo> m_DayDataInfo;			// Attendance
	public TweenPosition	   m_TweenPostion;			// 트윈 포지션 스크립트
	
	private string m_RewardItme				= string.Empty;	// 종료될때 알려줄 아이템
	
	/// <summary>
	/// 1 means the reward has not been reported yet, 2 means the reward popup has been shown. Any
	/// other value makes Click_Close and MsgBox_OK do nothing.
	/// </summary>
	private int    m_State					= 1;


	void OnDestory()
	{
		m_DayDataInfo.Clear();
		m_DayDataInfo = null;
		
		m_TweenPostion = null;
	}
	void Awake()
	{
		// The board starts hidden. Open(true) is the only path here that shows it.
		gameObject.SetActiveRecursively(false);
	}
	
	public void Open(bool flag)
	{
		if(flag == true)
		{
			gameObject.SetActiveRecursively(true);
			SetItemData();
			
			// Reset before Play so the slide-in restarts from its first frame on every open.
			m_TweenPostion.Reset();
			m_TweenPostion.Play(true);
		}
	}
	public void Close()
	{

	}
	IEnumerator CloseCoroutine()
	{
		yield return new WaitForSeconds(2f);

		StartPrevRank();
		
		gameObject.SetActiveRecursively(false);

		// 튜토리얼시 Close가 안되는 현상 때문에 강제로 처이 했슴...DB에서 받아 올때 튜토리얼에서 받아 올수 있어서리...
		GameTutorialManager.instance.m_ViewWebWindow = false;
		// 먼저 처리후 보여준다.
		DataMgr.instance.m_MyInfo.SetFirstAttendance(false);
	}
	/// <summary>
	/// Shows last week's first-place dialog when GetInitResultScore is true, otherwise the
	/// achievement popup. A missing bottom bar logs an error and shows nothing.
	/// </summary>
	void StartPrevRank()
	{
		if(AndroidManager.instance.GetInitResultScore() == true)
		{
			// 지난주 1위 알람...
			GUIBottomMenuBar pkComponent = NGUIMgr.instance.FindUIComponent("GUIBottomMenuBar") as GUIBottomMenuBar;
		    if( null == pkComponent )
		    {
		        Debug.LogError("GUIBottomMenuBar == null");
				return;
		    }
			pkComponent.OpenDialog(OPEN_DIALOG_TYPE.PRERANK);
		}
		else
		{
			// 업적 완료 팝업
			AchievePopup pkComponent = NGUIMgr.instance.FindUIComponent("AchievePopup") as AchievePopup;
			if(pkComponent != null)
			{
				pkComponent.OpenAchievePopupCehck();
			}
		}
	}
	
	
	/// <summary>
	/// Runs when the slide-in ends. The reward is requested then (or by Click_Close, which stops
	/// the slide-in when the board is closed before it ends), and the popup follows 2 seconds later
	/// with m_State set to 2.
	/// </summary>
	void EndTweenPosition(UITweener tweener)
	{
		MessageGenerator.instance.ReqAttendanceReward ();
		StartCheck();
	}
	void StartCheck()
	{
		StartCoroutine(OnCheckDayCoroutine());
	}
	IEnumerator OnCheckDayCoroutine()
	{
		yield return new WaitForSeconds(2f);
		
		m_State = 2;
		PopupStart();
	}
	void PopupStart()
	{
		GUIMessageBoxElementAddMessageString kMsgAddElementString = new GUIMessageBoxElementAddMessageString();
		kMsgAddElementString.m_Type				= GUIMessageBox.eBOXTYPE.NORMAL_ONE_BUTTON;
		kMsgAddElementString.m_DelayTime		= 0f;
		kMsgAddElementString.m_TitleMessageID	= 128021;
		kMsgAddElementString.m_LeftFuncName		= "OnChulCheck_OK";
		// Pieces in order: text 199101, attendance days, text 199102, a newline, the reward text,
		// then text 199103. m_RewardItme already ends in a newline, and it stays empty if no day
		// cell matched today.
		kMsgAddElementString.m_MessageString	= MessageStringManager.instance.FindMessageText(199101) +	// 누적
															 DataMgr.instance.m_MyInfo.GetAttendanceDays() +				// 누적일수
															 MessageStringManager.instance.FindMessageText(199102) +	// 일
															 "\n" + 
															 m_RewardItme +													// 보상아이템
															 MessageStringManager.instance.FindMessageText(199103);		// 지급되었습니다.
		
		kMsgAddElementString.m_DataObject = this.gameObject;
		
		NGUIMgr.OpenMessageBox(kMsgAddElementString);
	}
	public void MsgBox_OK()
	{
		switch(m_State)
		{
		case 1:
			StartPrevRank();
			gameObject.SetActiveRecursively(false);
			break;
		case 2:
			StartCoroutine(CloseCoroutine());
			break;
		}
	}
	void SetItemData()
	{
		Character_AttendBase pkData = Character_AttendBaseManager.instance.GetTemplateListOfTID(1);
		
		if(pkData == null)
		{
			Debug.LogError("Not Found Character_AttendBase");
			return;
		}
		
		// The list needs at least seven entries or indexing throws. The third argument is the
		// 1-based day that each cell compares with the attendance count.
		m_DayDataInfo[0].Set_DayData(pkData.int_KeyTID_01, pkData.int_KeyTIDValue_01, 1);
		m_DayDataInfo[1].Set_DayData(pkData.int_KeyTID_02, pkData.int_KeyTIDValue_02, 2);
		m_DayDataInfo[2].Set_DayData(pkData.int_KeyTID_03, pkData.int_KeyTIDValue_03, 3);
		m_DayDataInfo[3].Set_DayData(pkData.int_KeyTID_04, pkData.int_KeyTIDValue_04, 4);
		m_DayDataInfo[4].Set_DayData(pkData.int_KeyTID_05, pkData.int_KeyTIDValue_05, 5);
		m_DayDataInfo[5].Set_DayData(pkData.int_KeyTID_06, pkData.int_KeyTIDValue_06, 6);
		m_DayDataInfo[6].Set_DayData(pkData.int_KeyTID_07, pkData.int_KeyTIDValue_07, 7);
	}
	
	public void PopupMessageItem(string str)
	{
		// NGUI colour markup with a trailing newline, e.g. "Gold100" becomes
		// "[EDFF00]Gold100[-]\n".
		m_RewardItme = "[EDFF00]" + str + "[-]\n";
	}
	
	public void Click_Close()
	{
		SoundMgr.instance.UISoundPlay(2003);
		// Cancels a pending popup or delayed close on this component, so closing in state 1 raises
		// the popup only once. Coroutines on the day cells keep running.
		StopAllCoroutines();
		switch(m_State)
		{
		case 1:
			// Closed during the slide-in, before its end asked for the reward: stop it and ask now,
			// since the popup tells that the reward was given.
			if(m_TweenPostion.enabled == true)
			{
				m_TweenPostion.enabled = false;
				MessageGenerator.instance.ReqAttendanceReward();
			}
			PopupStart();
			break;
		case 2:
			StartPrevRank();
			gameObject.SetActiveRecursively(false);
			break;
		}
	}
}
