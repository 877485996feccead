/*
 * Runs the lobby settings popup and its two sub-panels, a credits scroller and a coupon entry. It
 * switches among three child panels by activating one and deactivating the others. Four option
 * toggles (BGM, effect sound, vibration, push) keep local flags, mirror them as ON/OFF labels, and
 * write them to m_LinkParent's m_GameOptionData; InitOptionWindow seeds those flags. Start sets
 * m_bIsStart and hides the object, and the first Update that then runs sets m_ActiveESW, which the
 * toggles and close handler wait for. Game-out, log-out and profile actions open confirmation
 * boxes whose callbacks are method names on this game object, and GetInputText handles typed cheat
 * commands.
 */
using UnityEngine;

public class GUILobbySettingPopup : MonoBehaviour {
	//Popup Type
	public OptionProcess  	m_LinkParent = null;
	public TweenPosition  	m_ScreenTween = null;
	
	// Popup Object
    public GameObject     	m_SettingPopup = null;
    public GameObject     	m_ShowNamePopup = null;
    public GameObject     	m_CouponPopup = null;

	// Setting Option //
    public CustomUICheckBox m_BGMCheckBox = null;
    public CustomUICheckBox m_ESCheckBox = null;
    public CustomUICheckBox m_VIBCheckBox = null;
    public CustomUICheckBox m_PACheckBox = null;

    public UILabel          m_CouponLabel_1 = null;
    public UILabel          m_CouponLabel_2 = null;
    public UILabel          m_CouponLabel_3 = null;
    public UIInput          m_CouponInput = null;

	// Normal Button //
    public UILabel			m_Title = null;
    public UILabel			m_BG_Label = null;
    public UILabel			m_Effect_Label = null;
    public UILabel			m_Vibration_Label = null;
    public UILabel			m_Push_Label = null;

    public UILabel  		m_Title_Label = null;
    public UILabel  		m_Part_Label = null;
    public UILabel  		m_Position_Label = null;
    public UILabel  		m_Name_Label = null;
    
    /// <summary>
    /// This gates the debug log lines written by the close and option handlers.
    /// </summary>
    public bool     		m_OutputDebugString = false;
    /// <summary>
    /// ClickCloseBtn sets this to true once m_ActiveESW is on; nothing in this class sets it back.
    /// </summary>
    public bool     		m_DestroyWindow = false;

	/// <summary>
	/// This becomes true in the first Update after Start and never returns to false. Until then,
	/// option toggles and the close flag are ignored.
	/// </summary>
	private bool    		m_ActiveESW = false;
	/// <summary>
	/// Update checks this before it sets m_ActiveESW, so the gate opens only after Start has run.
	/// </summary>
	private bool    		m_bIsStart = false;

	// Option State
	private bool    		m_bBGMState = false;
	private bool    		m_bESState = false;
	private bool    		m_bVIBState = false;
    private bool    		m_bPAState = false;

    public GameObject       m_LogOutBtn = null;         //로그아웃
    public GameObject       m_GameOutBtn = null;        //게임종료
    public GameObject       m_KakaoLoginBtn = null;     //카카오톡 로그인
    public GameObject       m_KatokProfileBtn = null;
    public GameObject       m_CouponBtn = null;
    public GameObject       m_LogoBtn = null;           //CyroNex Logo

    public CustomUILabel    m_KatokProfileLabel = null;
	public UILabel          m_VersionLabel = null;
    public UILabel          m_UserIDLabel = null;

    void OnDestroy()
    {

    }

    void Start() {
		// The popup hides itself right away, so it appears only through Open(true).
		m_bIsStart = true;
		gameObject.SetActiveRecursively(false);
	}
	
	public void Open(bool Flag) {
		gameObject.SetActiveRecursively(Flag);
		if(Flag) {
			MessageStringData TitleData = MessageStringManager.instance.FindMessageTemplate(199122);
			if(TitleData != null) {
				m_Title.text = TitleData.text_String;
			}
			
			// Recursive activation turns on every child panel, so the credits and coupon panels
			// are switched back off. This leaves the main settings panel showing.
			m_ShowNamePopup.SetActiveRecursively(false);
			m_CouponPopup.SetActiveRecursively(false);

			// OptionProcess is found by object name on each open, and its settings window is
			// created only when that object exists.
			GameObject CoreProcess = GameObject.Find("OptionProcess");
			if(CoreProcess != null) {
				OptionProcess Mroption = CoreProcess.GetComponent<OptionProcess>();
				Mroption.CreateEnvirSettingWindow();
			}

			// This runs last so the button states override the recursive activation above.
			InitButtonState();
		}
	}

	private void InitButtonState() {
		if(m_KakaoLoginBtn != null) {
			m_KakaoLoginBtn.SetActiveRecursively(false);
		}
		
		if(m_KatokProfileBtn != null) {
			m_KatokProfileBtn.SetActiveRecursively(true);
		}
		
		if(m_CouponBtn != null) {
			m_CouponBtn.SetActiveRecursively(true);
		}
		
		if(m_LogoBtn != null) {
			m_LogoBtn.SetActiveRecursively(true);
		}

		m_KatokProfileBtn.SetActiveRecursively(true);
		SetKatokProfileLabel();

        // The user ID label is updated only when the player's own name is a key in the container;
        // otherwise it keeps its old text.
        if (AndroidManager.instance.m_AppMeAndFriendContainer.ContainsKey(DataMgr.instance.m_MyInfo.GetUserName()))
            m_UserIDLabel.text = AndroidManager.instance.m_AppMeAndFriendContainer[DataMgr.instance.m_MyInfo.GetUserName()].m_strUserID;

		// The version label is rebuilt on every open from the patch manager's ApkVersion.
		m_VersionLabel.text = "Ver " + AssetBundlePatchManager.instance.ApkVersion;
	}

	private void SetKatokProfileLabel() {
		// The label text depends on whether the profile picture is currently included; a missing
		// message entry leaves the label unchanged.
		if(DataMgr.instance.m_MyInfo.GetIsProfilePicture() == true) {
			MessageStringData MaessageData = MessageStringManager.instance.FindMessageStringData(134016);
			if(MaessageData != null) {
				m_KatokProfileLabel.text = MaessageData.text_String;
			}
		} else {
			MessageStringData MaessageData = MessageStringManager.instance.FindMessageStringData(134017);
			if(MaessageData != null) {
				m_KatokProfileLabel.text = MaessageData.text_String;
			}
		}
	}

	public void InitOptionWindow(bool bBGMState, bool bESState, bool bVIBState, bool bPAState) {
		// Flags are stored before the checkbox checks, so they are set even when a checkbox
		// reference is null.
		m_bBGMState = bBGMState;
		m_bESState = bESState;
		m_bVIBState = bVIBState;
		m_bPAState = bPAState;
		
		// Seeding only sets checkboxes and labels. It does not pause BGM or vibrate the way the
		// click handlers do.
		if(m_BGMCheckBox != null) {
			m_BGMCheckBox.isChecked = m_bBGMState;

			if(m_bBGMState) {
				m_BG_Label.text = "ON";
			} else {
				m_BG_Label.text = "OFF";
			}
		}
		
		if(m_ESCheckBox != null) {
			m_ESCheckBox.isChecked = m_bESState;

			if(m_bESState) {
				m_Effect_Label.text = "ON";
			} else {
				m_Effect_Label.text = "OFF";
			}
		}
		
		if(m_VIBCheckBox != null) {
			m_VIBCheckBox.isChecked = m_bVIBState;
			
			if(m_bVIBState) {
				m_Vibration_Label.text = "ON";
			} else {
				m_Vibration_Label.text = "OFF";
			}
		}
		
		if(m_PACheckBox != null) {
			m_PACheckBox.isChecked = m_bPAState;

			if(m_bPAState) {
				m_Push_Label.text = "ON";
			} else {
				m_Push_Label.text = "OFF";
			}
		}
	}

	private void ShowCreateMan() {
		CreditData TmpData = new CreditData();
		// The freshly created CreditData is replaced at once by the manager's result.
		TmpData = CreditDataManager.instance.Get_CreditData();
		
		m_Title_Label.text = TmpData.text_Title;
		m_Part_Label.text = TmpData.text_Part;
		m_Position_Label.text = TmpData.text_Position;
		m_Name_Label.text = TmpData.text_Name;
		
		// The credit tween is reset and restarted with a 25-second duration each time the credits
		// are opened.
		m_ScreenTween.Reset();
		m_ScreenTween.duration = 25f;
	}

    void SetCouponString()
    {
        m_CouponLabel_1.text = MessageStringManager.instance.FindMessageText(133002);
        m_CouponLabel_2.text = MessageStringManager.instance.FindMessageText(133003);
        m_CouponLabel_3.text = MessageStringManager.instance.FindMessageText(133004);
    }
    

	public void ClickCloseBtn(GameObject go) {
		// The close flag is set only after m_ActiveESW is on, but the popup closes either way.
		if(m_ActiveESW) {
			m_DestroyWindow = true;
			if(m_OutputDebugString == true) {
				Util.DebugLog("OnCloseBtn");
			}
		}

		Open(false);
		SoundMgr.instance.UISoundPlay(2003);
	}

	void Click_GameOut(GameObject go) {
		SoundMgr.instance.UISoundPlay(2001);
		GUIMessageBoxElementAddMessageString item = new GUIMessageBoxElementAddMessageString();
		item.m_Type = GUIMessageBox.eBOXTYPE.NORMAL_TWO_BUTTON;
		item.m_DelayTime = 0;
		item.m_TitleMessageID = 134005;
		item.m_LeftFuncName = "OnGameOut";
		item.m_RightFuncName = "OnNormal_CANCEL";
		item.m_MessageString = MessageStringManager.instance.FindMessageText(134006);//게임을 종료하시겠습니까?
		item.m_DataObject = this.gameObject;
		NGUIMgr.OpenMessageBox(item);

		// This log line is written after the box opens and does not wait for the player's answer.
		Util.DebugLog("OnSecession");
	}

	void Click_LogOut(GameObject go) {
		SoundMgr.instance.UISoundPlay(2001);
		GUIMessageBoxElementAddMessageString item = new GUIMessageBoxElementAddMessageString();
		item.m_Type = GUIMessageBox.eBOXTYPE.NORMAL_TWO_BUTTON;
		item.m_DelayTime = 0;
		item.m_TitleMessageID = 134003;//로그아웃  확인
		item.m_LeftFuncName = "OnLogOut";
		item.m_RightFuncName = "OnNormal_CANCEL";
		item.m_MessageString = MessageStringManager.instance.FindMessageText(134004);//로그아웃 하시겠습니까?
		item.m_DataObject = this.gameObject;
		NGUIMgr.OpenMessageBox(item);

		Util.DebugLog("OnLogoutGame");
	}

	void Click_KatokLogin(GameObject go) {
		SoundMgr.instance.UISoundPlay(2001);
		GUIMessageBoxElementAddMessageString item = new GUIMessageBoxElementAddMessageString();
		item.m_Type = GUIMessageBox.eBOXTYPE.NORMAL_TWO_BUTTON;
		item.m_DelayTime = 0;
		item.m_TitleMessageID = 134011;//카카오톡 로그인  확인
		item.m_LeftFuncName = "OnLogOut";
		item.m_RightFuncName = "OnNormal_CANCEL";
		item.m_MessageString = MessageStringManager.instance.FindMessageText(134012);//카카오톡 로그인 하시겠습니까?
		item.m_DataObject = this.gameObject;
		NGUIMgr.OpenMessageBox(item);

		Util.DebugLog("OnLogoutGame");
	}

	void Click_UseProfileImage(GameObject go) {
		SoundMgr.instance.UISoundPlay(2001);
		
		// Guests get the login-needed popup. Other players get a box whose text depends on the
		// current profile-picture flag, and confirming it calls OnUseProfileImage.
		if(AndroidManager.instance.m_Guest == true) {
			MessageGenerator.instance.NeedKatokLoginPopup();
		} else {
			GUIMessageBoxElementAddMessageString item = new GUIMessageBoxElementAddMessageString();
			item.m_Type = GUIMessageBox.eBOXTYPE.NORMAL_ONE_BUTTON;
			item.m_DelayTime = 0;
			item.m_TitleMessageID = 128021;//확인
			item.m_LeftFuncName = "OnUseProfileImage";
			item.m_DataObject = this.gameObject;

			if(DataMgr.instance.m_MyInfo.GetIsProfilePicture() == true) {
				item.m_MessageString = MessageStringManager.instance.FindMessageText(134014);//프로필 사진을 제외하였습니다.
			} else {
				item.m_MessageString = MessageStringManager.instance.FindMessageText(134015);//프로필 사진을 포함하였습니다.
			}
			
			NGUIMgr.OpenMessageBox(item);
		}
	}

	void Click_CreateMans(GameObject go) {
		SoundMgr.instance.UISoundPlay(2000);
		ShowCreateMan();

		// The shared title label is switched to the credits heading; Open(true) restores the
		// settings title.
		m_Title.text = MessageStringManager.instance.FindMessageText(132001);
		
		// Exactly one of the three panels is left active: credits here, coupon in Click_Cupon.
		m_SettingPopup.SetActiveRecursively(false);
        m_CouponPopup.SetActiveRecursively(false);
		m_ShowNamePopup.SetActiveRecursively(true);
	}

	void Click_Cupon(GameObject go) {
		SoundMgr.instance.UISoundPlay(2000);
		SetCouponString();

		// The input is cleared on each visit so an earlier code is not resent.
		m_CouponInput.text = string.Empty;
		m_Title.text = MessageStringManager.instance.FindMessageText(133001);

		m_SettingPopup.SetActiveRecursively(false);
        m_ShowNamePopup.SetActiveRecursively(false);
		m_CouponPopup.SetActiveRecursively(true);
	}

	void Click_CyronexLogo(GameObject go) {
		SoundMgr.instance.UISoundPlay(2000);
		
		// This opens the URL returned by GetCyronexPlatfomUrl through AndroidManager.showPlatform.
		AndroidManager.instance.showPlatform(AndroidManager.instance.GetCyronexPlatfomUrl());
		Util.DebugLog("OnASCenterConnect");
	}

	void Click_CouponOk(GameObject go) {
		SoundMgr.instance.UISoundPlay(2001);

		// Empty input sends no request.
		if(!string.IsNullOrEmpty(m_CouponInput.text)) {
			MessageGenerator.instance.ReqUseCoupon(m_CouponInput.text);
		} else {
			return;
		}
	}

	void ClickKatokLogin(GameObject go) {
	}

	void OnBGMCheck() {
		// Clicks before m_ActiveESW are ignored apart from the click sound. An accepted click
		// flips the flag and pauses or resumes BGM immediately.
		if(m_ActiveESW == true) {
			m_bBGMState = !m_bBGMState;

			if(m_bBGMState) {
				m_BG_Label.text = "ON";
				SoundMgr.instance.ResumeBGM();
			} else {
				m_BG_Label.text = "OFF";
				SoundMgr.instance.PauseBGM();
			}
	
			if(m_LinkParent != null) {
				m_LinkParent.m_GameOptionData.m_bBGMState = m_bBGMState;
			}
			
			if(m_OutputDebugString == true) {
				Util.DebugLog("OnBGMCheck-->" + m_bBGMState.ToString());
			}
		}

		SoundMgr.instance.UISoundPlay(2001);
	}


	void OnESCheck() {
		// Here the click sound plays before the gate check, so it plays even when the toggle is
		// ignored.
		SoundMgr.instance.UISoundPlay(2001);
		if(m_ActiveESW == true) {
			m_bESState = !m_bESState;
			
			if(m_bESState) {
				m_Effect_Label.text = "ON";
			} else {
				m_Effect_Label.text = "OFF";
			}
			
			if(m_LinkParent != null) {
				m_LinkParent.m_GameOptionData.m_bESState = m_bESState;
			}
			
			if(m_OutputDebugString == true) {
				Util.DebugLog("OnESCheck-->" + m_bESState.ToString());
			}
		}
	}

	void OnVIBCheck() {
		if(m_ActiveESW == true) {
			m_bVIBState = !m_bVIBState;

			if(m_bVIBState) {
				m_Vibration_Label.text = "ON";
			} else {
				m_Vibration_Label.text = "OFF";
			}
			
			if(m_LinkParent != null) {
				m_LinkParent.m_GameOptionData.m_bVIBState = m_bVIBState;

				// The device vibrates once as feedback when vibration is turned on, but only when
				// m_LinkParent is set.
				if(m_bVIBState == true) {
					Handheld.Vibrate();
				}
			}
			
			if(m_OutputDebugString == true) {
				Util.DebugLog("OnVIBCheck-->" + m_bVIBState.ToString());
			}
		}

		SoundMgr.instance.UISoundPlay(2001);
	}

	void OnPACheck() {
		if(m_ActiveESW == true) {
			m_bPAState = !m_bPAState;
	
			if(m_bPAState) {
				m_Push_Label.text = "ON";
			} else {
				m_Push_Label.text = "OFF";
			}
			
			if(m_LinkParent != null) {
				m_LinkParent.m_GameOptionData.m_bPAState = m_bPAState;
			}
			
			if(m_OutputDebugString == true) {
				Util.DebugLog("OnPACheck-->" + m_bPAState.ToString());
			}
		}

		SoundMgr.instance.UISoundPlay(2001);
	}

	void Update() {
		// This opens the gate for option toggles on the first frame after Start; it is set only
		// once.
		if(m_bIsStart == true && m_ActiveESW == false) {
			m_ActiveESW = true;
		}
	}

	public void GetInputText(string text) {
		// Text that begins with "..gm" is sent as a cheat request for any user type.
		if((text.IndexOf("..gm")) == 0) {
			MessageGenerator.instance.ReqCheat(text);
		}
		
		// Only an operator (m_cUserType 2) may use the # commands.
		string TmpText = (DataMgr.instance.m_MyInfo.GetTClientData().m_cUserType == (sbyte)USER_TYPE.GM) ? text.ToUpper() : string.Empty;
		if(TmpText.CompareTo("#KS.KILL") == 0) {
			Util.DebugLog("All Die~~~ ");
			MapManager.instance.KillAllNPC(2);
		}
		
		if(TmpText.CompareTo("#KS.KING") == 0) {
			// Invincibility mode flips on each use of the command.
			ObjectMgr.instance.bInvincibilityMode = !ObjectMgr.instance.bInvincibilityMode;
		}
		
		if(TmpText.CompareTo("#KS.FPS") == 0) {
			// The FPS viewer flips on each use of the command.
			GameOptionMgr.instance.bFPSViewerTogle = !GameOptionMgr.instance.bFPSViewerTogle;
		}
		
		if(TmpText.CompareTo("#KS.LOG") == 0) {
			bool output_flag = false;
			output_flag = Util.GetOutputDebugLog();
			// The current debug-log output setting is read and then inverted.
			Util.SetOutputDebugLog(!output_flag);
		}
		
		if(TmpText.CompareTo("#KS.DUMPTEX") == 0) {
			// This only sets the texture-dump flag; nothing here resets it.
			GameSceneManager.instance.bDebugDumpTexture = true;
		}
	}
	
	public void LobbySettingPopupBtn(bool state) {
		// The coupon and logo buttons are shown or hidden together, and any null reference is
		// skipped.
		if(state == false) {	// 비활성화
			if(m_CouponBtn != null) {
				m_CouponBtn.SetActiveRecursively(false);
			}
			
			if(m_LogoBtn != null) {
				m_LogoBtn.SetActiveRecursively(false);
			}
		} else {
			if(m_CouponBtn != null) {
				m_CouponBtn.SetActiveRecursively(true);
			}
			
			if(m_LogoBtn != null) {
				m_LogoBtn.SetActiveRecursively(true);
			}
		}
	}
}
