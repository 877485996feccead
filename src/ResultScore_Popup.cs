/*
 * Fills the labels of the score popup that ResultScore shows. Start sets the fixed captions of the
 * kill and clear-time rows. Set_ResultScorePopup first blanks every other label, then fills the
 * rows for its type. NORMAL shows the player's recorded best beside the current total, BEST shows
 * the new total in the best row, and both show kill and clear-time points.
 */
using UnityEngine;

public class ResultScore_Popup : MonoBehaviour {
	// 타이틀
	public UILabel m_Title;
	
	// 점수
	public UILabel m_BestCurrentPoint;
	public UILabel m_BestCurrentPoint_Base;
	public UILabel m_CurrentPoint;
	public UILabel m_CurrentPoint_Base;
	public UILabel m_TopPoint;
	public UILabel m_TopPoint_Base;
	
	public UILabel m_KillPoint_Base;
	public UILabel m_ClearPoint_Base;
	
	public UILabel m_KillPoint;
	public UILabel m_ClearPoint;
	
	private void Start()
	{
		m_KillPoint_Base.text = MessageStringManager.instance.FindMessageText(111021);
		m_ClearPoint_Base.text = MessageStringManager.instance.FindMessageText(111022);
	}
	
	private void OnDestroy()
	{
		m_Title = null;
		
		// 점수
		m_BestCurrentPoint = null;
		m_BestCurrentPoint_Base = null;
		m_CurrentPoint = null;
		m_CurrentPoint_Base = null;
		m_TopPoint = null;
		m_TopPoint_Base = null;
		
		m_KillPoint = null;
		m_ClearPoint = null;
		
		m_KillPoint_Base = null;
		m_ClearPoint_Base = null;
	}
	
	public void Set_ResultScorePopup(GAMERESULT_POINT_TYPE OpenType, GameResultScoreData m_ScoreData)
	{
		// Every label is blanked first so the rows of the other layout stay empty; the kill and
		// clear captions are left alone and keep the text from Start.
		m_Title.text = string.Empty;
		
		m_BestCurrentPoint.text = string.Empty;
		m_BestCurrentPoint_Base.text = string.Empty;
		
		m_CurrentPoint.text = string.Empty;
		m_CurrentPoint_Base.text = string.Empty;
		
		m_TopPoint.text = string.Empty;
		m_TopPoint_Base.text = string.Empty;
		
		m_KillPoint.text = string.Empty;
		m_ClearPoint.text = string.Empty;
		
		switch(OpenType)
		{
		case GAMERESULT_POINT_TYPE.NORMAL:
			m_Title.text = MessageStringManager.instance.FindMessageText(111027);
			m_TopPoint_Base.text = MessageStringManager.instance.FindMessageText(111020);
			m_CurrentPoint_Base.text = MessageStringManager.instance.FindMessageText(111023);
			
			Set_BestRankPoint();
			Set_Point( m_CurrentPoint,m_ScoreData.iTotalPoint);
			
			break;
			
		case GAMERESULT_POINT_TYPE.BEST:
			m_Title.text = MessageStringManager.instance.FindMessageText(111028);
			m_BestCurrentPoint_Base.text = MessageStringManager.instance.FindMessageText(111020);
		
			Set_Point( m_BestCurrentPoint, m_ScoreData.iTotalPoint);
			break;
		}
		
		// 킬 / 클리어 점수
		Set_Point( m_KillPoint,m_ScoreData.iMobPoint);
		Set_Point( m_ClearPoint, m_ScoreData.iClearTimePoint);
	}
	
	private void Set_Point( UILabel label, int point)
	{
		// Same formatting as the ranking labels: 1500 shows as "1,500", and 0 stays "0".
		if( point > 999)
		{
			label.text = point.ToString("#,#");
		}
		else
			label.text = point.ToString();
		
	}
	
	// 베스트 점수에는 항상 기존 점수 기록..
	public void Set_BestRankPoint()
	{
		// Reads the stored point for the user's name. SetResultScoreData writes this entry only
		// for BEST results, so after a NORMAL result it still holds the earlier record.
		int bestCurPoint = AndroidManager.instance.m_AppMeAndFriendContainer[DataMgr.instance.m_MyInfo.GetUserName()].m_nPoint;
		Set_Point( m_TopPoint, bestCurPoint);
	}
	
}
