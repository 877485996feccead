/*
 * Drives an in-game menu popup with background-music, effect-sound and vibration toggles, plus
 * close, option and exit buttons. Start fills the exit label and hides the popup. Once the popup
 * has been active for a frame, Update raises m_ActiveESW. Only after that do the toggles change
 * state and the close handlers set m_DestroyWindow. InitOptionWindow seeds the three states and
 * their ON/OFF labels, and each toggle flips its state, relabels it and copies it into
 * m_LinkParent's option data. Open and ClickOptionBtn both find the scene object named
 * OptionProcess and ask it to create its settings window.
 */
using UnityEngine;

public class HUDMenuPopup : MonoBehaviour
{
	public OptionProcess		m_LinkParent			= null;
	
	public CustomUICheckBox 	m_BGMCheckBox			= null;			/// 배경음 체크박스
	public CustomUICheckBox 	m_ESCheckBox			= null;			/// 이펙트음 체크박스
	public CustomUICheckBox 	m_VIBCheckBox			= null;			/// 진동 체크박스
	
	public UILabel			m_Title_Label			= null;
	public UILabel			m_OutBtn_Label			= null;
	public UILabel			m_BG_BtnLabel			= null;
	public UILabel			m_Effect_BtnLabel		= null;
	public UILabel			m_Vibration_BtnLabel 	= null;
	
	/// <summary>
	/// Raised by the close and exit clicks, but only after m_ActiveESW is true; nothing in this
	/// class reads or clears it.
	/// </summary>
	public bool 			m_DestroyWindow			= false;			//창이 사라질것인가.
	
	public bool				m_OutputDebugString		= false;
					
	/// <summary>
	/// Stays false until Update runs after Start. Unity skips Update on inactive objects, and Start
	/// hides the popup, so this flag is first set on the first frame after the popup is opened.
	/// </summary>
	bool 					m_ActiveESW				= false;			//창이 사라져도 되는 상황 인가? 
	bool 					m_bIsStart				= false;
	
	/// <summary>
	/// Local copies of the three option states, seeded by InitOptionWindow and flipped by the
	/// On...Check handlers.
	/// </summary>
	bool					m_bBGMState				= false;				///배경음
	bool					m_bESState				= false;				///이펙트음
	bool					m_bVIBState				= false;				///진동
	
	void OnDestroy()
	{
	}

	void Start () 
	{
		MessageStringData tMessageStringData = MessageStringManager.instance.FindMessageTemplate(199111);
		if(tMessageStringData != null)
		{
			m_OutBtn_Label.text = tMessageStringData.text_String;
		}
		
		m_bIsStart				= true;

		// Hides the popup right after setup, so it stays invisible until Open(true).
		gameObject.SetActiveRecursively(false);
	}
	
	/// <summary>
	/// Shows or hides the popup with all its children. On show, the OptionProcess object found by
	/// name, if any, also creates its settings window.
	/// </summary>
	public void Open(bool flag)
	{
		gameObject.SetActiveRecursively(flag);
		
		//메뉴 오픈하면서 옵션 창 오픈
		// 옵션화면이 없는경우 새로 생성 한다.
		
		if(flag == true)
		{
			GameObject objTerm = GameObject.Find("OptionProcess");
			if(objTerm != null)
			{
				OptionProcess option = objTerm.GetComponent<OptionProcess>();
				option.CreateEnvirSettingWindow();
			}
		}
	}
	
	/// <summary>
	/// Each label is set only when its checkbox reference is present, so a missing checkbox leaves
	/// both the box and its ON/OFF text untouched.
	/// </summary>
	public void InitOptionWindow(bool bBGMState, bool bESState, bool bVIBState)
	{
		m_bBGMState = bBGMState;
		m_bESState = bESState;
		m_bVIBState = bVIBState;
		
		// 배경음.
		if(m_BGMCheckBox != null)
		{
			m_BGMCheckBox.isChecked = m_bBGMState;
			
			if(m_bBGMState == true)	m_BG_BtnLabel.text = "ON";
			else					m_BG_BtnLabel.text = "OFF";
		}
		
		// 이펙트음.
		if(m_ESCheckBox != null)
		{
			m_ESCheckBox.isChecked = m_bESState;
			
			if(m_bESState == true)	m_Effect_BtnLabel.text = "ON";
			else					m_Effect_BtnLabel.text = "OFF";
		}
		
		// 진동.
		if(m_VIBCheckBox != null)
		{
			m_VIBCheckBox.isChecked = m_bVIBState;
			
			if( (m_bVIBState == true))	m_Vibration_BtnLabel.text = "ON";
			else						m_Vibration_BtnLabel.text = "OFF";
		}
	}
	
	/// <summary>
	/// Hides the popup and plays a UI sound whether or not m_ActiveESW is set; the flag only
	/// decides whether m_DestroyWindow is raised.
	/// </summary>
	void ClickCloseBtn(GameObject go)
	{
		if(m_ActiveESW == true)
		{
			m_DestroyWindow = true;
			if(m_OutputDebugString == true)
				Util.DebugLog("OnCloseBtn");
		}

		gameObject.SetActiveRecursively(false);		
		
		SoundMgr.instance.UISoundPlay(2003);
	}
	
	void ClickOptionBtn(GameObject go)
	{
		GameObject objTerm = GameObject.Find("OptionProcess");
		if(objTerm != null)
		{
			OptionProcess option = objTerm.GetComponent<OptionProcess>();

			option.CreateEnvirSettingWindow();
		}
		
		gameObject.SetActiveRecursively(false);
	}
	
	/// <summary>
	/// After hiding the popup, builds a two-button message box. Its left and right actions are
	/// given as function names in strings, this popup's GameObject is its data object, and its
	/// title and body come from message ids.
	/// </summary>
	void ClickOutBtn(GameObject go)
	{
		if(m_ActiveESW == true)
		{
			m_DestroyWindow = true;
			if(m_OutputDebugString == true)
				Util.DebugLog("OnCloseBtn");
		}

		gameObject.SetActiveRecursively(false);
		
		GUIMessageBoxElementAddMessageString kInfo = new GUIMessageBoxElementAddMessageString();
		
		kInfo.m_Type				= GUIMessageBox.eBOXTYPE.NORMAL_TWO_BUTTON;
		kInfo.m_DelayTime			= 0f;
		kInfo.m_TitleMessageID		= 120002;
		kInfo.m_LeftFuncName		= "OnGotoMenu";
		kInfo.m_RightFuncName		= "OnNormal_CANCEL";
		kInfo.m_MessageString		= MessageStringManager.instance.FindMessageText(120005);
		kInfo.m_DataObject			= this.gameObject;
		
		NGUIMgr.OpenMessageBox(kInfo);
		
		SoundMgr.instance.UISoundPlay(2001);
	}
	
	/// <summary>
	/// Until m_ActiveESW is set, only the click sound plays. After that, flips the state, resumes
	/// or pauses the background music to match, and stores the new value in the parent's option
	/// data when a parent is linked.
	/// </summary>
	void OnBGMCheck()
	{
		if(m_ActiveESW == true)
		{
			m_bBGMState = !m_bBGMState;
			
			if(m_bBGMState == true)
			{
				m_BG_BtnLabel.text = "ON";
				SoundMgr.instance.ResumeBGM();
			}
			else
			{
				m_BG_BtnLabel.text = "OFF";
				SoundMgr.instance.PauseBGM();
			}
			
			if(m_LinkParent != null)
			{
				m_LinkParent.m_GameOptionData.m_bBGMState = m_bBGMState;
			}
			
			if(m_OutputDebugString == true)
				Util.DebugLog("OnBGMCheck-->" +m_bBGMState.ToString());
		}
		
		SoundMgr.instance.UISoundPlay(2001);
	}
	
	/// <summary>
	/// Unlike the other toggles, plays the click sound before changing state. The change itself
	/// only updates the label and the parent data; no sound call depends on the new value.
	/// </summary>
	void OnESCheck()
	{
		SoundMgr.instance.UISoundPlay(2001);
		
		if(m_ActiveESW == true)
		{
			m_bESState = !m_bESState;
			
			if(m_bESState == true)
			{
				m_Effect_BtnLabel.text = "ON";
			}
			else
			{
				m_Effect_BtnLabel.text = "OFF";
			}
			
			if(m_LinkParent != null)
			{
				m_LinkParent.m_GameOptionData.m_bESState = m_bESState;
			}
			
			if(m_OutputDebugString == true)
				Util.DebugLog("OnESCheck-->" +m_bESState.ToString());
		}
	}
	
	void OnVIBCheck()
	{
		if(m_ActiveESW == true)
		{
			m_bVIBState = !m_bVIBState;
			
			if(m_bVIBState == true)	m_Vibration_BtnLabel.text = "ON";
			else					m_Vibration_BtnLabel.text = "OFF";
			
			if(m_LinkParent != null)
			{
				m_LinkParent.m_GameOptionData.m_bVIBState = m_bVIBState;
				
				// A vibration pulse fires only when vibration is turned on and a parent is linked.
				if(m_bVIBState == true)
				{
					Handheld.Vibrate();
				}
			}
			
			if(m_OutputDebugString == true)
				Util.DebugLog("OnVIBCheck-->" +m_bVIBState.ToString());
		}
		
		SoundMgr.instance.UISoundPlay(2001);
	}
	
	/// <summary>
	/// Sets m_ActiveESW once Start has run; from then on it stays true for the life of the
	/// component.
	/// </summary>
	void Update ()
	{
		if(m_bIsStart == true)
		{
			if(m_ActiveESW == false)
			{
				m_ActiveESW = true;
			}
		}
	}
}
