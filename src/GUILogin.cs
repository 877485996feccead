/*
 * Runs the login screen. It waits for terms agreement, fills the gate server ID, password, IP and
 * port labels from NetworkMng, and switches panels through SetLoginType, which hides every panel
 * with ClearAll before showing the one a state needs. Click handlers open the gate connection,
 * send the first-login request, or open confirmation boxes that are given callback method names
 * for nickname creation. NickNameCheck validates a nickname locally before sending
 * ReqCreateNickname. The Set_*Error methods show local or server errors on the two nickname
 * panels.
 */
using UnityEngine;
using Nettention.Proud;

public class GUILogin : MonoBehaviour
{
    /// <summary>
    /// States for SetLoginType; None has no case there, so choosing it only hides every panel.
    /// </summary>
    public enum eLOGINTYPE
    {
        None = 0,
        Server = 1, //카톡
        Loading = 2,
        Kakao = 3,
        Login = 4, //로그인에러
        NickName = 5, //닉네임만들기(카톡)
        FriendNickName = 6, //친구닉네임만들기
    };


    public GameObject m_objLogin;
    public GameObject m_objServer;
	public GameObject m_objKakao;
    public GameObject m_objNickName;
    public GameObject m_objFriendNickName;
    public GameObject m_objGuestLogin;

    public CustomUILabel m_IDView;
    public CustomUILabel m_PASSView;
    public CustomUILabel m_IPView;
    public CustomUILabel m_PORTView;
    public UILabel m_MyNick_ErrorMsg;
    public UILabel m_FriendNick_ErrorMsg;
    
    public UISlicedSprite m_SlicedSprite;
    public UITextList m_TextList;
    public UIInput m_InputNickName;
    public UIInput m_InputFriendNickName;
    
    public bool m_bReqLogin = false;    // 로그인서버가 중복으로 요청되지 않도록 하기위한 처리
    /// <summary>
    /// When either this or m_bReqLogin is true, ClickLogin sends nothing.
    /// </summary>
    public bool m_bLoginComplete = false;

    public UILabel m_FriendNickInputLabel;

    public UILabel m_FriendNickMsgLine1;
    public UILabel m_FriendNickMsgLine2;
    public UILabel m_FriendNickMsgLine3;

    /// <summary>
    /// Holds the state most recently passed to SetLoginType.
    /// </summary>
    public eLOGINTYPE m_type = eLOGINTYPE.None;
	
    public UIRoot ParentRoot;

    void OnDestory()
    {
        m_objLogin = null;
        m_objServer = null;
        m_objKakao = null;
        m_objNickName = null;
        m_objFriendNickName = null;
        m_IDView = null;
        m_PASSView = null;
        m_IPView = null;
        m_PORTView = null;
        m_SlicedSprite = null;
        m_TextList = null;
        m_InputNickName = null;
        m_MyNick_ErrorMsg = null;
        m_FriendNick_ErrorMsg = null;
        m_objGuestLogin = null;
    }

	void Awake()
	{
        // ParentRoot must be assigned; the whole UI root is kept across scene loads.
        DontDestroyOnLoad(ParentRoot.gameObject);
    }

    void Start()
    {
        // The screen starts hidden. StartGUILogin runs right away only when the saved int_IsAgree
        // is 1; otherwise the Terms dialog is opened and the screen stays hidden.
        gameObject.SetActiveRecursively(false);
        LocalOptionData options = LocalOptionDataManager.instance.GetLocalOptionData();

        if (options.int_IsAgree == 1)
        {
            AndroidManager.instance.AndroidLog(options.int_IsAgree.ToString());
            StartGUILogin();
        }
        else
        {
            AndroidManager.instance.AndroidLog(options.int_IsAgree.ToString());
            // Terms is looked up by name through NGUIMgr; if it is missing the error is logged and
            // no login starts.
            Terms terms = NGUIMgr.instance.FindUIComponent("Terms") as Terms;

            if (terms == null)
            {
                Debug.LogError("Not Found Terms");
                return;
            }

            terms.Open();
        }
	}
    public void StartGUILogin()
    {
        // Shows the screen and passes the stored credentials and gate address from NetworkMng back
        // through the setters so the labels display them. It then enters the Server state, which
        // opens the gate connection.
        gameObject.SetActiveRecursively(true);

	    bool release = true;
        if (release)
        {
            SetID(NetworkMng.instance.m_strUserID);
            SetPASS(NetworkMng.instance.m_strPassword);
            SetIP(NetworkMng.instance.m_strGateServerIP);
            SetPORT(NetworkMng.instance.m_nGateServerPort);
        }
        else
        {
            SetID("1000004");
            SetPASS("PASSWORD_PLACEHOLDER");
            SetIP("172.20.54.127");
            SetPORT(NetworkMng.instance.m_nGateServerPort);
        }
        SetLoginType(GUILogin.eLOGINTYPE.Server);
    }

    /// <summary>
    /// Null checks let any panel be left unassigned in the inspector.
    /// </summary>
    public void ClearAll()
    {
        if (m_objKakao != null)
            m_objKakao.SetActiveRecursively(false);
        if (m_objLogin != null)
            m_objLogin.SetActiveRecursively(false);
        if (m_objServer != null)
            m_objServer.SetActiveRecursively(false);
        if (m_objNickName != null)
            m_objNickName.SetActiveRecursively(false);
        if (m_objFriendNickName != null)
            m_objFriendNickName.SetActiveRecursively(false);
        if (m_objGuestLogin != null)
            m_objGuestLogin.SetActiveRecursively(false);
    }

    public void SetLoginType(eLOGINTYPE type)
    {
        // Every state starts with all panels hidden; each case then turns on only what that state
        // needs.
        ClearAll();
        m_type = type;

	    switch(type)
	    {
	        case eLOGINTYPE.Server:
                // m_bKaTokLogin guards the Server state, so the gate connection is created here
                // only while the flag is false. Re-entering after the flag is set does nothing,
                // and ClickServer clears the flag but creates the connection itself.
                if (!ClientGameDefine.instance.m_bKaTokLogin)
                {
                    if (m_SlicedSprite != null)
                        m_SlicedSprite.gameObject.SetActiveRecursively(false);
                    ClientGameDefine.instance.m_bKaTokLogin = true;
                    NetworkMng.instance.CreateGateCon();
                }
	            break;
	        case eLOGINTYPE.Loading:
	            AndroidEventMgr.instance.AutoLogin();
                if (m_SlicedSprite != null)
                    m_SlicedSprite.gameObject.SetActiveRecursively(false);
                break;
            // Kakao, Login and NickName each show their own panel and hide the connect progress so
            // the user can act; only Login turns the sliced sprite on.
            case eLOGINTYPE.Kakao:
                if (m_objKakao != null)
                    m_objKakao.SetActiveRecursively(true);
                if (m_SlicedSprite != null)
                 m_SlicedSprite.gameObject.SetActiveRecursively(false);
                ConnectProgress.instance.HideConnectProgress();
                break;
	        case eLOGINTYPE.Login:
                if (m_objLogin != null)
                    m_objLogin.SetActiveRecursively(true);
                if (m_SlicedSprite != null)
                    m_SlicedSprite.gameObject.SetActiveRecursively(true);
                ConnectProgress.instance.HideConnectProgress();
	            break;
		    case eLOGINTYPE.NickName:
                if (m_objNickName != null)
                    m_objNickName.SetActiveRecursively(true);
                // m_MyNick_ErrorMsg and m_SlicedSprite are used here without null checks, so they
                // must be assigned for this state.
                m_MyNick_ErrorMsg.enabled = false;
                m_SlicedSprite.gameObject.SetActiveRecursively(false);
                ConnectProgress.instance.HideConnectProgress();
				break;
            case eLOGINTYPE.FriendNickName:
                if (m_objFriendNickName != null)
                {
                    // kakao_friendCHK becomes false only for guests on iOS or the macOS editor.
                    // Those users skip the friend nickname step: the screen hides, the server list
                    // is requested and the progress bar is shown.
                    bool kakao_friendCHK = true;
                    if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.OSXEditor)
                    {
                        if (AndroidManager.instance.m_Guest == true)
                        {
                            kakao_friendCHK = false;
                        }
                    }
                    if (kakao_friendCHK == false)
                    {
                        base.gameObject.SetActiveRecursively(false);

                        NetworkMng.instance.GateCon.c2sProxy.ReqServerList(HostID.HostID_Server, RmiContext.ReliableSend);
                        ConnectProgress.instance.UnhideConnectProgress();
                        ConnectProgress.instance.ProgressBarHIdden(false);
                    }
                    else
                    {
                        m_FriendNickInputLabel.text = MessageStringManager.instance.FindMessageStringData(198003).text_String; // 친구추천코드 입력
                        m_FriendNickMsgLine1.text = MessageStringManager.instance.FindMessageStringData(198004).text_String;  // 친추~ 닉네임
                        m_FriendNickMsgLine2.text = MessageStringManager.instance.FindMessageStringData(198002).text_String; // 친구추천닉네임
                        m_FriendNickMsgLine3.text = MessageStringManager.instance.FindMessageStringData(198005).text_String; // 보너스 골드
                        m_objFriendNickName.SetActiveRecursively(true);
                    }
                }
                // Runs whether or not the friend panel exists. It clears the previous friend error
                // and hides the own-nickname panel; both objects must be assigned.
                m_FriendNick_ErrorMsg.enabled = false;
                m_objNickName.SetActiveRecursively(false);
                break;
	    }
    }

    /// <summary>
    /// Starts the Kakao login through AndroidEventMgr and shows the connect progress while it runs.
    /// </summary>
    void ClickKaKaoLogin(GameObject go)
    {
        AndroidEventMgr.instance.kakaoLogin();
        ConnectProgress.instance.UnhideConnectProgress();
        ConnectProgress.instance.ProgressBarHIdden(false);
    }

    /// <summary>
    /// Appends a line to m_TextList; null or empty messages, or a missing list, are ignored.
    /// </summary>
    public void SubmitTextList( string msg )
    {
        if ( m_TextList != null)
        {
            if( !string.IsNullOrEmpty( msg ) )
            {
                m_TextList.Add( msg );
            }
        }
    }

	/// <summary>
	/// SetID, SetPASS, SetIP and SetPORT each write NetworkMng and the label together. They do
	/// neither when the label is unassigned, so NetworkMng keeps its old value in that case.
	/// </summary>
	void SetID(string strID)
	{
        if( m_IDView == null )
            return;

	    NetworkMng.instance.m_strUserID = strID;
	    m_IDView.text = strID;
	}

	void SetPASS(string strPASS)
	{
        if( m_PASSView == null )
            return;

	    NetworkMng.instance.m_strPassword = strPASS;
	    m_PASSView.text = strPASS;
	}
	
	/// <summary>
	/// Opens the virtual input with the current text. The string names the completion method, and
	/// IDComplete passes the entered text to SetID; ClickPASS, ClickIP and ClickPORT follow the
	/// same pattern.
	/// </summary>
	void ClickID(GameObject go)
	{
        if( m_IDView != null )
        {
            VirtualInputMgr.instance.OnChatInput(this.gameObject, "IDComplete", m_IDView.text);
        }
	}
	
	void ClickPASS(GameObject go)
	{
        if( m_PASSView != null )
        {
             VirtualInputMgr.instance.OnChatInput(this.gameObject, "PASSComplete", m_PASSView.text);
        }
	}
	
	void IDComplete(string str)
	{
	    SetID(str);
	}
	
	void PASSComplete(string str)
	{
	    SetPASS(str);
	}

    /// <summary>
    /// Needs a gate connection object and no request in progress or finished. m_strUserID goes in
    /// the auth-token slot and m_strPassword in the player-ID slot of a secure reliable send, and
    /// the progress UI shows template string 15.
    /// </summary>
    void ClickLogin(GameObject go)
	{
        if (NetworkMng.instance.GateCon == null)
        {
            return;
        }

        if (m_bReqLogin == true || m_bLoginComplete==true) return;

        string str_authToken = NetworkMng.instance.m_strUserID;
        string str_playerID = NetworkMng.instance.m_strPassword;

        ConnectProgress.instance.SetLabel(TextMessageStringMgr.instance.FindTemplateString(15));

        NetworkMng.instance.GateCon.c2sProxy.ReqFirstLogin
            (HostID.HostID_Server, RmiContext.SecureReliableSend, str_authToken, str_playerID);

        ConnectProgress.instance.UnhideConnectProgress();
        ConnectProgress.instance.ProgressBarHIdden(false);
	}

    void ClickGuestLogin(GameObject go)
    {
    }

    /// <summary>
    /// Builds a two-button guest box that names OnGuestLogin for the left button and
    /// OnNormal_CANCEL for the right, with this GameObject as m_DataObject.
    /// </summary>
    void GuestPopup()
    {
        GUIMessageBoxElementAddMessageString element = new GUIMessageBoxElementAddMessageString();
        element.m_Type = GUIMessageBox.eBOXTYPE.GUESTMessage_TWO_BTN;
        element.m_DelayTime = 0f;
        element.m_TitleMessageID = 198126;
        element.m_LeftFuncName = "OnGuestLogin";
        element.m_RightFuncName = "OnNormal_CANCEL";
        element.m_MessageString = MessageStringManager.instance.FindMessageText(134009);
        element.m_DataObject = gameObject;

        NGUIMgr.OpenMessageBox(element);
    }

    void SetIP(string strIP)
	{
        if( m_IPView == null )
            return;

	    NetworkMng.instance.m_strGateServerIP= strIP;
	    m_IPView.text = strIP;
	}
	
	void SetPORT(int iPORT)
	{
        if( m_PORTView == null )
            return;

	    NetworkMng.instance.m_nGateServerPort= iPORT;
	    m_PORTView.text = iPORT.ToString(); 
	}
	
	void ClickIP(GameObject go)
	{
        if( m_IPView != null )
        {
             VirtualInputMgr.instance.OnChatInput(this.gameObject, "IPComplete", m_IPView.text);
        }
	}
	
	void ClickPORT(GameObject go)
	{
        if( m_PORTView != null )
        {
            VirtualInputMgr.instance.OnChatInput(this.gameObject, "PORTComplete", m_PORTView.text);
        }
	}
	
	void IPComplete(string str)
	{
	    SetIP(str);
	}
	
	/// <summary>
	/// Input that is not a number, e.g. "80a", or is out of int range fails TryParse and is
	/// dropped, leaving the old port; "8080" becomes 8080.
	/// </summary>
	void PORTComplete(string str)
	{
	    int port;
	    if (!int.TryParse(str, out port))
	        return;
	    SetPORT(port);
	}

	/// <summary>
	/// Sets m_bKaTokLogin false before CreateGateCon, without showing the progress UI.
	/// </summary>
	void ClickServer(GameObject go)
	{
        ClientGameDefine.instance.m_bKaTokLogin = false;
        NetworkMng.instance.CreateGateCon();
	}

    /// <summary>
    /// Same as ClickServer but sets m_bKaTokLogin true and shows the progress UI first.
    /// </summary>
    void ClickKaTokServer(GameObject go)
    {
        ConnectProgress.instance.UnhideConnectProgress();
        ConnectProgress.instance.ProgressBarHIdden(false);
        ClientGameDefine.instance.m_bKaTokLogin = true;
        NetworkMng.instance.CreateGateCon();
    }

	
	/// <summary>
	/// Only asks for confirmation. The box shows the typed nickname followed by message 110162 and
	/// names OnCreateNickName for the left button; nothing is validated or sent here.
	/// </summary>
	void ClickNickNameBtn(GameObject go)
	{
        GUIMessageBoxElementAddMessageString element = new GUIMessageBoxElementAddMessageString();
        element.m_Type = GUIMessageBox.eBOXTYPE.NORMAL_TWO_BUTTON;
        element.m_DelayTime = 0f;
        element.m_TitleMessageID = 128021; // 확인
        element.m_LeftFuncName = "OnCreateNickName";
        element.m_RightFuncName = "OnNormal_CANCEL";
        element.m_MessageString = m_InputNickName.text + " " + MessageStringManager.instance.FindMessageText(110162);
        element.m_DataObject = gameObject;

        NGUIMgr.OpenMessageBox(element);
	}

    /// <summary>
    /// A non-empty friend nickname opens a confirmation naming OnRecommendNickName. An empty one
    /// skips the recommendation: the screen hides and the server list is requested, the same path
    /// guests take in SetLoginType.
    /// </summary>
    void ClickFriendNickNameBtn(GameObject go)
    {
        if (string.IsNullOrEmpty(m_InputFriendNickName.text) == false)
        {
            GUIMessageBoxElementAddMessageString element = new GUIMessageBoxElementAddMessageString();
            element.m_Type = GUIMessageBox.eBOXTYPE.NORMAL_TWO_BUTTON;
            element.m_DelayTime = 0f;
            element.m_TitleMessageID = 128021; // 확인
            element.m_LeftFuncName = "OnRecommendNickName";
            element.m_RightFuncName = "OnNormal_CANCEL";
            element.m_MessageString = m_InputFriendNickName.text + " " + MessageStringManager.instance.FindMessageText(199127);
            element.m_DataObject = gameObject;

            NGUIMgr.OpenMessageBox(element);
        }
        else
        {
            base.gameObject.SetActiveRecursively(false);

            NetworkMng.instance.GateCon.c2sProxy.ReqServerList(HostID.HostID_Server, RmiContext.ReliableSend);
            ConnectProgress.instance.UnhideConnectProgress();
            ConnectProgress.instance.ProgressBarHIdden(false);
        }
    }

    /// <summary>
    /// Code variants look the text up by message ID, message variants show the string as given. All
    /// four make the label visible, and SetLoginType hides it again the next time that panel is
    /// entered.
    /// </summary>
    public void Set_FriendNickNameErrorCode(int ErrorCode)
    {
        m_FriendNick_ErrorMsg.text = MessageStringManager.instance.FindMessageText(ErrorCode);
        m_FriendNick_ErrorMsg.enabled = true;
    }

    public void Set_FriendNickNameErrorMessage(string MsgStr)
    {
        m_FriendNick_ErrorMsg.text = MsgStr;
        m_FriendNick_ErrorMsg.enabled = true;
    }

    public void Set_MyNickNameErrorCode(int ErrorCode)
    {
        m_MyNick_ErrorMsg.text = MessageStringManager.instance.FindMessageText(ErrorCode);
        m_MyNick_ErrorMsg.enabled = true;
    }

    public void Set_MyNickNameErrorMessage(string MsgStr)
    {
        m_MyNick_ErrorMsg.text = MsgStr;
        m_MyNick_ErrorMsg.enabled = true;
    }

    /// <summary>
    /// Checks run in order and stop at the first failure: length under 2, then a space, then any
    /// character outside the allowed classes. "a" fails length, "ab c" fails the space check,
    /// "ab_c" fails the character check, and "ab12" is sent with m_CyronexAuthInfo. If a template
    /// (199128, 199129, 199130) is missing, the check still fails but no message appears. CheckName
    /// must not be null.
    /// </summary>
    public void NickNameCheck(string CheckName)
    {
        MessageStringData MsgData = null;
        if (CheckName.Length <= 1)  // 닉네임 2글자 이상
        {
            MsgData = MessageStringManager.instance.FindMessageTemplate(199128);
            if (MsgData != null)
            {
                Set_MyNickNameErrorMessage(MsgData.text_String);
            }
            return;
        }
        int spacePos = -1;
        spacePos = CheckName.IndexOf(" ");
        if(spacePos > -1) // 스페이스 입력
        {
            MsgData = MessageStringManager.instance.FindMessageTemplate(199129);
            if (MsgData != null)
            {
                Set_MyNickNameErrorMessage(MsgData.text_String);
            }
            return;
        }
        if(CheckingSpecialText(CheckName))  // 특수문자 입력
        {
            MsgData = MessageStringManager.instance.FindMessageTemplate(199130);
            if (MsgData != null)
            {
                Set_MyNickNameErrorMessage(MsgData.text_String);
            }
            return;
        }

        NetworkMng.instance.GateCon.c2sProxy.ReqCreateNickname(HostID.HostID_Server, RmiContext.SecureReliableSend, NetworkMng.instance.m_CyronexAuthInfo, CheckName);
    }

    /// <summary>
    /// 44032–55203 is U+AC00–U+D7A3, the precomposed Hangul syllables, and 12593–12686 is
    /// U+3131–U+318E, the Hangul compatibility jamo, so lone consonants and vowels also pass.
    /// </summary>
    private bool IsKorean(char ch)
    {
        // 한글 자음, 모음 필터링 
        if ((44032 <= ch && ch <= 55203) || (12593 <= ch && ch <= 12686))
        {
            return true;
        }

        return false;
    }

    private bool IsNumeric(char ch)
    {   // 숫자 ASCII 48 ~ 57
        if ('0' <= ch && ch <= '9')
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Only ASCII letters count, so accented or full-width Latin letters are treated as special.
    /// </summary>
    private bool IsEnglish(char ch)
    {   // 영어 ASCII 65 ~ 90, 97 ~ 122
        if (('a' <= ch && ch <= 'z') || ('A' <= ch && ch <= 'Z'))
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// 19968–40869 is U+4E00–U+9FA5. Ideographs outside that span, including the extension blocks,
    /// count as special.
    /// </summary>
    private bool IsChinese(char ch)
    {
        if(19968 <= ch && ch <= 40869)
        {
            return true;
        }
        return false; 
    }

    /// <summary>
    /// Returns true if any character matches none of the four classes. It does not stop at the
    /// first bad character, so every character is logged; an empty string returns false.
    /// </summary>
    bool CheckingSpecialText(string txt)
    {
        bool isSpText = false;

        for (int i = 0; i < txt.Length; i++)
        {
            if (IsKorean(txt[i]))
            {
                Util.DebugLog(txt[i].ToString() + "  kor");
            }
            else if (IsEnglish(txt[i]))
            {
                Util.DebugLog(txt[i].ToString() + "  eng");
            }
            else if (IsNumeric(txt[i]))
            {
                Util.DebugLog(txt[i].ToString() + "  num");
            }
            else if (IsChinese(txt[i]))
            {
                Util.DebugLog(txt[i].ToString() + "  Chi");
            }
            else
            {
                Util.DebugLog(txt[i].ToString() + "  Not Use Char");
                isSpText = true;
            }
        }
        return isSpText;
    }
}
