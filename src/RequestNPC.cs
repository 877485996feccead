/*
 * Shows a chain of NPC request dialogue windows for one request ID. Open fetches the entries for
 * that ID and shows the first through Set_Window. Click_NextWindow steps through them with
 * m_WindowCount. After the last entry it hides the window, resets, and for a NEW open type hands
 * off to the achievement popup. The object starts hidden from Start and Object_Init until Open has
 * content to show.
 */
using UnityEngine;
using System.Collections.Generic;

public class RequestNPC : MonoBehaviour {
	/// <summary>
	/// Kept from Open so the step after the last window knows whether to notify the achievement
	/// popup.
	/// </summary>
	private REQUESTNPC_OPENTYPE m_OpenType;
	// 창조절
	public Transform m_Window_Pos;		// 창 위치
	
	// NPC 외형
	public UISprite m_NPCImage;			// NPC 표시될 Texture
	
	// 서버로 부터 받은 NPC 데이터
	public UILabel TalkerName;
	public UILabel DialogData;

	/// <summary>
	/// Index into m_RequestData of the entry on screen; Open and Init_Data set it back to 0.
	/// </summary>
	private int m_WindowCount;							// 출력되는 창 카운트 계산
	
	private List<RequestString_Data> m_RequestData = new List<RequestString_Data>();	// 지역 시나리오 리스트
	
	private void OnDestory() 
	{
		m_Window_Pos					= null;
		m_NPCImage						= null;
		
		TalkerName						= null;
		DialogData						= null;
	
		m_RequestData.Clear();
	}
	
	public void Object_Init()
	{
		// Hide the whole hierarchy first, then drop the index and the data, so a later Open starts
		// from a blank state.
		gameObject.SetActiveRecursively(false);
		
		Init_Data();
	}
	
	private void Init_Data()
	{
		m_WindowCount = 0;
		m_RequestData.Clear();
	}
	
	private void Start() 
	{
		gameObject.SetActiveRecursively(false);
	}
	
	/*************************************************************************
	 * 서버로 부터 받은 NPC Open -> 의뢰NPC 이벤트 발생 시 
	 ************************************************************************/
	public void Open( int RequestTID, REQUESTNPC_OPENTYPE OpenType)
	{
		m_OpenType = OpenType;
		m_RequestData = RequestString_DataMgr.instance.Get_RequestNPCList(RequestTID);
		
		// If the request has no entries, nothing is drawn and the window keeps whatever state it
		// had.
		if( m_RequestData.Count > 0 )
		{		
			m_WindowCount = 0;
			Set_Window();
		}
	}
	
	private void Set_Window()
	{		
		// An NPC name of "-1" marks a line spoken by the player: the user's own name is shown,
		// with the Berserker sprite for that job and the "Request_Steamsueter" sprite for any
		// other job.
		if(m_RequestData[m_WindowCount].text_RequestNPCName.Equals("-1"))
		{
			TalkerName.text = DataMgr.instance.m_MyInfo.GetUserName();
			if(RegistrationCharacterManager.instance.m_CurSelectCharData.GetJobID() == (int)JOB_ID.BERSERKER)
				m_NPCImage.spriteName = "Request_Berserker";
			else
				m_NPCImage.spriteName = "Request_Steamsueter";
		}
		else
		{
			TalkerName.text = m_RequestData[m_WindowCount].text_RequestNPCName;
		
			m_NPCImage.spriteName = m_RequestData[m_WindowCount].text_RequestNPCAtlasImg;
		}
		
		// Resize the widget to the native size of the sprite just assigned, since speaker images
		// differ.
		m_NPCImage.MakePixelPerfect();
		
		DialogData.text = m_RequestData[m_WindowCount].text_String;
		
		// Only the value 1 picks the left layout; every other value, 0 included, falls to the
		// right layout.
		if(m_RequestData[m_WindowCount].int_ShowNPCPosition == 1)
			Set_LeftPosMove();
		else
			Set_RightPosMove();
		
		// Activated only after every label, sprite and position is set, so a half-filled window
		// never shows.
		gameObject.SetActiveRecursively(true);
	}
	
	private void Click_NextWindow()
	{
		SoundMgr.instance.UISoundPlay(2000);
		// With 3 entries, clicks move the index 0→1→2→3; at 3 it equals Count, so the window
		// closes instead of reading past the end.
		m_WindowCount++;
		
		if(m_RequestData.Count == m_WindowCount)
		{
			gameObject.SetActiveRecursively(false);
			Init_Data();
			
			// Only NEW openings chain to the achievement popup; if it can't be found, an error is
			// logged and the window stays closed and reset.
			if(m_OpenType == REQUESTNPC_OPENTYPE.NEW)
			{
				AchievePopup Achieve = NGUIMgr.instance.FindUIComponent ("AchievePopup") as AchievePopup;
				if(Achieve == null)
				{
					Debug.LogError("AchievePopup == null");
					return;
				}
				
				Achieve.RequestCheck_Second();
			}
		}
		else
			Set_Window();
	}

	/// <summary>
	/// Left layout: the window stays at x 0, the name is pivoted left at -198, and the image sits
	/// at -268.
	/// </summary>
	private void Set_LeftPosMove()
	{
		TalkerName.pivot = UIWidget.Pivot.Left;
		
		this.m_Window_Pos.localPosition = new Vector3( 0f, 0f, 0f );
		TalkerName.transform.localPosition = new Vector3(-198f, -49f, -20f);
		m_NPCImage.transform.localPosition = new Vector3(-268f, -246f, 0f);
	}
	
	/// <summary>
	/// Mirror of the left layout: the window shifts -160, the name pivots right at 191, and the
	/// image moves to 259.
	/// </summary>
	private void Set_RightPosMove()
	{
		TalkerName.pivot = UIWidget.Pivot.Right;
		
		this.m_Window_Pos.localPosition = new Vector3( -160f, 0f, 0f);
		TalkerName.transform.localPosition = new Vector3(191f, -49f, -20f);		// 우측 끝 191
		m_NPCImage.transform.localPosition = new Vector3(259f, -246f, 0f);
	}
}
