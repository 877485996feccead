/*
 * Bridges the game to a Java Android activity and to Kakao login and friend data. Most public
 * methods make a fresh AndroidJavaClass for one activity class and call a single static Java
 * method. Private one-string methods take results back as text, parse JSON or '|' and '$'
 * separated records into the shared friend dictionaries and m_LocalUser, and report through
 * requestCallback to the onKakaoReqComplete and onKakaoReqError delegates. Ranking methods copy
 * dictionary values into lists, sort them by descending points and assign shared ranks. One
 * instance, found or created lazily and kept across scenes, holds this state.
 */
using UnityEngine;
using System.Text;
using Nettention.Proud;
using LitJson;
using System.Collections.Generic;
using System;
using System.Data;
using System.Data.SqlClient;
using	System.Globalization;
using Mono.Data.Sqlite;
using Mono.Data;

public class AndroidManager : MonoBehaviour {

	private static AndroidManager s_instance;
	/// <summary>
	/// Returns the cached instance, else searches the scene with FindObjectOfType, else logs an
	/// error and adds a fresh component to a new GameObject. AddComponent runs that component's
	/// Awake at once, which registers it and marks it to survive scene loads before the assignment
	/// below repeats the same reference.
	/// </summary>
	public static AndroidManager instance
	{
		get
		{
			if( null == s_instance )
			{
				s_instance = FindObjectOfType( typeof( AndroidManager ) ) as AndroidManager;
				
				
				if( null == s_instance )
				{
					Debug.LogError("AndroidManager");
					GameObject go = new GameObject();
					go.name = "AndroidManager";
					
					s_instance = go.AddComponent(typeof( AndroidManager )) as AndroidManager;
				}
			}
			return s_instance;
		}
	}
	
	/// <summary>
	/// Collects every line passed to AndroidLog in develop builds, each preceded by a newline;
	/// nothing here shortens it.
	/// </summary>
	private string androidLog = string.Empty;
	/// <summary>
	/// Static settings handed to native calls: PROJECT_ID to setRegistration, CLIENT_ID and
	/// CLIENT_SECRET to authDeviceCheck, INAPP_PUBLICKEY to setBillingItem and CASHSLIDE_APPID to
	/// SetCashSlide.
	/// </summary>
	public static string PROJECT_ID			= "YOUR_GCM_PROJECT_ID";
	public static string CLIENT_ID			= "YOUR_KAKAO_CLIENT_ID";
	public static string CLIENT_SECRET		= "YOUR_KAKAO_CLIENT_SECRET";
	public static string PREF_KEY			= "test.kakao.auth.pref.key";
	public static string INAPP_PUBLICKEY	= "YOUR_GOOGLE_PLAY_PUBLIC_KEY";
	// cashslide
	public static string CASHSLIDE_APPID = "YOUR_CASHSLIDE_APP_ID";
	
	/// <summary>
	/// Filled by setReciveRegistration and passed on by getSendC2dnMsg; empty until then.
	/// </summary>
	public string m_RegistrationID = string.Empty;
	public string m_DeviceID = string.Empty; // 안드로이드에서는 device id == uuid, ios는 device id == vendorIdentifier
	/// <summary>
	/// m_AppID, m_DeviceID and m_OsTopVersion are filled by the Java getters called in Start, or by
	/// AckIosAppID, AckDiviceID and AckIOSTopVersion; whichever runs last wins, and
	/// GetCyronexPlatfomUrl reads them.
	/// </summary>
	public string m_AppID = string.Empty;
	public string m_OsTopVersion = string.Empty; // OS 상위버젼
	
	// client -> server
	private int m_ReqToServerPacketCount;
	
	// server -> cleint
	private int m_AckFromeServerPacketCount;
	
	/// <summary>
	/// Subscribers see only the request kind, plus a message on the error path; with no subscriber,
	/// requestCallback drops the result.
	/// </summary>
	public delegate void KakaoRequestComplete(KakaoRequest request);
	public delegate void KakaoRequestError(KakaoRequest request, string msg);
	public KakaoRequestComplete onKakaoReqComplete = null;
	public KakaoRequestError onKakaoReqError = null;
	/// <summary>
	/// Each member matches one state prefix that AckKakaoComplete and AckKakaoError map from text;
	/// LOGIN is also their fallback for unknown prefixes.
	/// </summary>
	public enum KakaoRequest {
		LOGINCHECK,
		LOGIN,
		LOGOUT,
		MYINFO,
		FRIENDLIST,
		UNREGISTER,
		SENDMSG,
		SENDPAYMENTINFO
	}
	
	public enum KakaoMsgReqest{
		NONE = 0,
		SENDHEART,
		SENDBOAT,
		SENDINVITE,
	}	
	
	[HideInInspector]
	public bool m_Guest;
	
	/// <summary>
	/// m_KatokAppFriendContainer and m_FriendContainer are keyed by Kakao user ID,
	/// m_AppMeAndFriendContainer by in-game nickname. Entries go in through Dictionary.Add, so a
	/// repeated key throws ArgumentException.
	/// </summary>
	public Dictionary<string, KakaoUser> m_KatokAppFriendContainer = new Dictionary<string, KakaoUser>();// app_on 카카오 앱 친구
	public Dictionary<string, KakaoUser> m_FriendContainer = new Dictionary<string, KakaoUser>(); // app_off 카카오 친구
	public Dictionary<string, KakaoUser> m_AppMeAndFriendContainer = new Dictionary<string, KakaoUser>();// app_on 본인 및 등록된 카카오 친구
	public Dictionary<string, KakaoUser> m_AppFriendContainer = new Dictionary<string, KakaoUser>(); // app_on 등록된 카카오 친구
	public Dictionary<int, StageRankInfo> m_MyStageRankInfo = new Dictionary<int, StageRankInfo>(); // Recent Play Stage 번호, 닉네임, 레벨, 랭킹점수  
	/// <summary>
	/// Sorted views rebuilt from the dictionaries: ResetRankPoint fills the first,
	/// SetPreMeAndFriendRankSortList the second and ResetFriendList the third. The getters return
	/// the current list object, not a copy.
	/// </summary>
	private List<KakaoUser>	m_MeAndFriendSortList = new List<KakaoUser>();
	private List<KakaoUser>	m_PreMeAndFriendSortList = new List<KakaoUser>();
	private List<KakaoUser>	m_AppOffFriendSortList = new List<KakaoUser>();
	[HideInInspector]
	public KakaoUser m_LocalUser = new KakaoUser();
	[HideInInspector]
	public string m_userID = string.Empty;
	[HideInInspector]
	public string m_kakaoToken = string.Empty;
	
	bool m_InitResultScore = false;
	
	/// <summary>
	/// Purchase data and signature stored by SetPurchaseSigendData and SetPurchaseSignedAture;
	/// ReqBuyCashItem does nothing until both are non-empty.
	/// </summary>
	string SignedData = string.Empty;
	string SignedAture = string.Empty;

	/// <summary>
	/// Exposed only through GetReqToServerFriendCount; nothing in this class changes it.
	/// </summary>
	private int m_ReqToServerFriendCount = 1000;
	
	public bool GetInitResultScore()
	{
		return m_InitResultScore;
	}
	
	public void SetinitResultScore(bool init)
	{
		m_InitResultScore = init;
	}
	
	public int GetReqToServerFriendCount()
	{
		return m_ReqToServerFriendCount;
	}
	
	/// <summary>
	/// The request and acknowledgement counters are only counted and reset here; this class never
	/// compares them itself.
	/// </summary>
	public int GetReqToServerPacketCount()
	{
		return m_ReqToServerPacketCount;
	}
	
	public void ReSetReqToServerPacketCount()
	{
		m_ReqToServerPacketCount = 0;
	}
	
	public void AddReqToServerPacketCount()
	{
		m_ReqToServerPacketCount++;
	}
	
	public int GetAckFromeServerPacketCount()
	{
		return m_AckFromeServerPacketCount;
	}
	
	public void ReSetAckFromeServerPacketCount()
	{
		m_AckFromeServerPacketCount = 0;
	}
	
	public void AddAckFromeServerPacketCount()
	{
		m_AckFromeServerPacketCount++;
	}
	
	/// <summary>
	/// Clears and drops the three friend dictionaries and two sort lists, and forgets the singleton
	/// so a later instance lookup searches again. m_KatokAppFriendContainer,
	/// m_PreMeAndFriendSortList and m_MyStageRankInfo are left as they are.
	/// </summary>
	void OnApplicationQuit()
	{
		s_instance	= null;
		
		m_AppMeAndFriendContainer.Clear();
		m_AppMeAndFriendContainer	= null;
		
		m_AppFriendContainer.Clear();
		m_AppFriendContainer		= null;
		
		m_FriendContainer.Clear();
		m_FriendContainer			= null;
		
		m_MeAndFriendSortList.Clear();
		m_MeAndFriendSortList = null;		
		
		m_AppOffFriendSortList.Clear();
		m_AppOffFriendSortList = null;
	}
	
	void Awake()
	{	
		
		
		// Only the first instance registers itself and survives scene loads; a later copy still
		// clears its own dictionaries but does not replace s_instance.
		if( null == s_instance )
        {
            DontDestroyOnLoad( this );
            s_instance    = this;		
        }
		
		m_AppMeAndFriendContainer.Clear();
		m_AppFriendContainer.Clear();
		m_FriendContainer.Clear();
	}
	
	void Start()
	{
		// The native setup calls run first; the last three read IDs and the OS version back
		// synchronously into fields.
		SetCashSlide();
		setBillingItem();
		getDeviceUuid();
		setRegistration();
		GetAppID();
		GetDeviceID();
		GetOsTopVersion();
	}
	//------------------------------------------------
	void Update()
    {
		//Send Heart timer
		foreach(KeyValuePair<string, KakaoUser> user in m_AppFriendContainer)
		{
			// Counts each app friend's heart cooldown down in milliseconds. At 60 frames per
			// second deltaTime is about 0.0167, so about 16 is taken each frame, with the cast
			// dropping the fraction; the value keeps falling below zero.
			user.Value.m_nRemainSendHeartTime -= (int)( Time.deltaTime * 1000.0f );
		}
		
		// The back key is ignored while either message box is already open, so repeated presses do
		// not stack prompts. Otherwise a two-button box is opened that names OnQuitGame and
		// OnNormal_CANCEL as handlers, with this object given as m_DataObject.
		if( Input.GetKeyUp( KeyCode.Escape ) )
        {
			AndroidLog("Input Back Key");
			GUIMessageBox msgbox = NGUIMgr.instance.FindUIComponent("GUIMessageBox") as GUIMessageBox;
			GUIMessageBoxController pkController1 = msgbox.m_ObjNormalOneBtn.GetComponent<GUIMessageBoxController>();
			if( 
				true == pkController1.gameObject.active 
				)
			{
				return;
			}
			
			GUIMessageBoxController pkController2 = msgbox.m_ObjNormalTwoBtn.GetComponent<GUIMessageBoxController>();
			if( 
				true == pkController2.gameObject.active 
				)
			{
				return;
			}

			GUIMessageBoxElementAddMessageID element = new GUIMessageBoxElementAddMessageID();
			element.m_Type = GUIMessageBox.eBOXTYPE.NORMAL_TWO_BUTTON;
			element.m_DelayTime = 0.0f;
			element.m_TitleMessageID = 110014; // 종료
			element.m_LeftFuncName = "OnQuitGame";
			element.m_RightFuncName = "OnNormal_CANCEL";
			element.m_TimeEndFuncName = string.Empty;
			element.m_MessageID = 110015;
			
			element.m_DataObject = this.gameObject;
			
			NGUIMgr.OpenMessageBox(element);
			
			return;
		}
    }
	
	public void	MakeKatokLocalUserData()
	{
		// Builds the player's own entry from the Kakao profile in m_LocalUser plus in-game name,
		// level, job, ranking score and flags, keyed by in-game nickname. A second call without
		// clearing throws ArgumentException on the duplicate key; without m_MyInfo it only logs.
		if( null == DataMgr.instance.m_MyInfo )
		{
			Debug.LogError("DataMgr.instance.m_MyInfo == null");
			return;
		}
		KakaoUser	myInfo	= new KakaoUser();
		myInfo.m_Image_url			= m_LocalUser.m_Image_url;
		myInfo.m_KatokNickName		= m_LocalUser.m_KatokNickName;
		myInfo.m_strUserID			= m_userID;
		myInfo.m_strNickname		= DataMgr.instance.m_MyInfo.GetUserName();
		myInfo.m_cLevel				= RegistrationCharacterManager.instance.m_CurSelectCharData.level;
		myInfo.m_cJobID				= RegistrationCharacterManager.instance.m_CurSelectCharData.GetJobID();
		myInfo.m_nPoint				= RegistrationCharacterManager.instance.GetMyRankingScore();
		myInfo.m_bMessageBlock			= DataMgr.instance.m_MyInfo.GetIsMessageBolck();
		myInfo.m_bProfilePicture	= DataMgr.instance.m_MyInfo.GetIsProfilePicture();
		
		m_AppMeAndFriendContainer.Add(myInfo.m_strNickname, myInfo);
	}
	
	public void MakeDummyLocalUserData()
	{
		if( null == DataMgr.instance.m_MyInfo )
		{
			Debug.LogError("DataMgr.instance.m_MyInfo == null");
			return;
		}
		
		// Same entry as MakeKatokLocalUserData but without Kakao profile fields: the user ID comes
		// from NetworkMng, the rank is fixed at 1 and m_LocalUser's message block is cleared
		// first.
		m_LocalUser.m_bMessageBlock = false;
		
		KakaoUser	myInfo	= new KakaoUser();
		myInfo.m_strNickname		= DataMgr.instance.m_MyInfo.GetUserName();
		myInfo.m_strUserID			= NetworkMng.instance.m_strUserID;
		myInfo.m_cLevel				= RegistrationCharacterManager.instance.m_CurSelectCharData.level;
		myInfo.m_cJobID				= RegistrationCharacterManager.instance.m_CurSelectCharData.GetJobID();
		myInfo.m_nPoint				= RegistrationCharacterManager.instance.GetMyRankingScore();
		myInfo.m_bMessageBlock			= DataMgr.instance.m_MyInfo.GetIsMessageBolck();
		myInfo.m_bProfilePicture	= DataMgr.instance.m_MyInfo.GetIsProfilePicture();
		myInfo.m_Rank				= 1;
		
		m_AppMeAndFriendContainer.Add(myInfo.m_strNickname, myInfo);
	}
	
	public void MakeDummyFriendsData()
	{
		// Fills m_FriendContainer with five fixed entries keyed by negative numeric IDs, which
		// ConvertToTKaTokFriend can still parse as long; a second call throws on the duplicate
		// keys.
		KakaoUser friends0 = new KakaoUser();
		friends0.m_strUserID = "-1000000";
		friends0.m_KatokNickName = "홍길동";
		friends0.m_bMessageBlock = false;
		friends0.m_Image_url = "http://images.example/profile_2.jpg";
		
		KakaoUser friends2 = new KakaoUser();
		friends2.m_strUserID = "-1000001";
		friends2.m_KatokNickName = "Test";
		friends2.m_bMessageBlock = false;
		friends2.m_Image_url = "http://images.example/profile_2.jpg";
		
		KakaoUser friends3 = new KakaoUser();
		friends3.m_strUserID = "-1000002";
		friends3.m_KatokNickName = "123갑수";
		friends3.m_bMessageBlock = false;
		friends3.m_Image_url = "http://images.example/profile_2.jpg";
		
		KakaoUser friends4 = new KakaoUser();
		friends4.m_strUserID = "-1000003";
		friends4.m_KatokNickName = "변신";
		friends4.m_bMessageBlock = false;
		friends4.m_Image_url = "http://images.example/profile_2.jpg";
		
		KakaoUser friends5 = new KakaoUser();
		friends5.m_strUserID = "-1000004";
		friends5.m_KatokNickName = "A변신";
		friends5.m_bMessageBlock = false;
		friends5.m_Image_url = "http://images.example/profile_2.jpg";
		
		m_FriendContainer.Add(friends0.m_strUserID, friends0);
		m_FriendContainer.Add(friends2.m_strUserID, friends2);
		m_FriendContainer.Add(friends3.m_strUserID, friends3);
		m_FriendContainer.Add(friends4.m_strUserID, friends4);
		m_FriendContainer.Add(friends5.m_strUserID, friends5);
	}
	
	public string	GetCyronexPlatfomUrl()
	{
		// Builds an http query URL from the auth info, game code and the device fields filled in
		// Start. The nickname is UTF-8 encoded, then Base64 encoded, so "abc" becomes "YWJj", and
		// it is appended with no further escaping. osID is fixed, and reqMessage and smsCode are
		// left empty.
		string	url = string.Empty;
		byte[]	bytes = System.Text.Encoding.UTF8.GetBytes( DataMgr.instance.m_MyInfo.GetUserName() );
		string	nick = System.Convert.ToBase64String( bytes );
		string	s = nick;		
		string host = NetworkMng.instance.m_CyronexAuthInfo.m_strPlatformViewDomain;
		// An empty platform domain falls back to a fixed development host.
		if( string.IsNullOrEmpty( host ) )
		{
			host = "m.platform-dev.example:8088";
		}
		
		string osID	= "20";
		url = "http://" 
		+ host
		+ "/?gameCode=" 
		+ ClientGameDefine.instance.m_CyronexGameCode
		+ "&requestType=1"
		+ "&authToken=" 
		+ NetworkMng.instance.m_CyronexAuthInfo.m_nAuthToken 
		+ "&userNo=" 
		+ NetworkMng.instance.m_CyronexAuthInfo.m_llGUID
		+ "&appID=" 
		+ m_AppID
		+ "&deviceID=" 
		+ m_DeviceID
		+ "&osID=" 
		+ osID
		+ "&osVersion="
		+ instance.m_OsTopVersion
		+ "&platformCode="
		+ NetworkMng.instance.m_CyronexAuthInfo.m_nPlatformCode
		+ "&reqMessage=" 
		+ "&nick=" + s
		+ "&smsCode=";

		return url;
	}
	
	
	public void	TestString()
	{
		// The four Test methods only log and invoke test entry points on the Java activity.
		AndroidLog("Start TestString IN Unity");
		AndroidJavaClass jc_test = new AndroidJavaClass("com.Valvoto.GoblinMobile.LoginActivity");
	    jc_test.CallStatic("TestString","TestString");
	}
	
	public void	Test()
	{
		AndroidLog("Start Test IN Unity");
		AndroidJavaClass jc_test = new AndroidJavaClass("com.Valvoto.GoblinMobile.LoginActivity");
	    jc_test.CallStatic("Test");
	}
	
	public void	TestKoreanString()
	{
		AndroidLog("Start TestKoreanString IN Unity");
		AndroidJavaClass jc_test = new AndroidJavaClass("com.Valvoto.GoblinMobile.LoginActivity");
	    jc_test.CallStatic("TestKoreanString");
	}
	
	public void	TestChinaString()
	{
		AndroidLog("Start TestChinaString IN Unity");
		AndroidJavaClass jc_test = new AndroidJavaClass("com.Valvoto.GoblinMobile.LoginActivity");
	    jc_test.CallStatic("TestChinaString");
	}
	
	public void	SetCashSlide()
	{
		// Every bridge method makes a new AndroidJavaClass handle for the same Java activity and
		// calls one static method on it; no handle is cached between calls.
		AndroidJavaClass jc_cash = new AndroidJavaClass("com.Valvoto.GoblinMobile.LoginActivity");
	    jc_cash.CallStatic("SetCashSlide",CASHSLIDE_APPID);
	}
	public void GetAppID()
	{
		// GetAppID, GetDeviceID and GetOsTopVersion wait for the Java call and store the string it
		// returns.
		AndroidJavaClass jc_key = new AndroidJavaClass("com.Valvoto.GoblinMobile.LoginActivity");
		m_AppID = jc_key.CallStatic<string>("GetAppId");
	}
	
	public void GetDeviceID()
	{
		AndroidJavaClass jc_key = new AndroidJavaClass("com.Valvoto.GoblinMobile.LoginActivity");
		m_DeviceID = jc_key.CallStatic<string>("GetDeviceID");
	}
	
	public void GetOsTopVersion()
	{
		AndroidJavaClass jc_key = new AndroidJavaClass("com.Valvoto.GoblinMobile.LoginActivity");
		m_OsTopVersion = jc_key.CallStatic<string>("GetOsTopVersion");
	}
	
	void	setBillingItem()
	{
		AndroidJavaClass jc_key = new AndroidJavaClass("com.Valvoto.GoblinMobile.LoginActivity");
	    jc_key.CallStatic("setInappBilling",INAPP_PUBLICKEY);
	}
	
	bool isSupportBilling()
	{
		// Asks Java whether billing is supported and logs the answer; nothing in this class calls
		// it.
		AndroidJavaClass jc = new AndroidJavaClass("com.Valvoto.GoblinMobile.LoginActivity");
	    
	    bool ret = jc.CallStatic<bool>("isSupportBilling" );
		AndroidLog("isSupported = " + ret);
		
	    return ret;
	}
	
	public void	billingBuyItem(string item, string developerPayload)
	{
		// Only starts the purchase for the item with the given payload; no result is returned
		// here.
		AndroidLog("billingBuyItem in Unity");
		AndroidJavaClass jc_key = new AndroidJavaClass("com.Valvoto.GoblinMobile.LoginActivity");
	    jc_key.CallStatic("buyitem", item, developerPayload);
	}
	
	public void	setKakaoFriendMsg()
	{
		// Hands two fixed message texts to Java.
		AndroidLog("Start setKakaoFriendMsg IN Unity");
		AndroidJavaClass jc_kakaoFriendMag = new AndroidJavaClass("com.Valvoto.GoblinMobile.LoginActivity");
	    jc_kakaoFriendMag.CallStatic("setMsgString", 
									"app friend msg : heart bbyong bbyong",
									"friend msg : come on man~" );
	}
	
	public void	setRegistration()
	{
		// Passes PROJECT_ID to Java; the registration ID is not returned here and is stored only
		// when setReciveRegistration runs.
		AndroidLog("Start setRegistration IN Unity");
		AndroidJavaClass jc_setRegistration = new AndroidJavaClass("com.Valvoto.GoblinMobile.LoginActivity");
	    jc_setRegistration.CallStatic("setRegistration", PROJECT_ID );
	}
	
	public void	setUnRegistration()
	{
		AndroidLog("Start setUnRegistration IN Unity");
		AndroidJavaClass jc_setUnRegistration = new AndroidJavaClass("com.Valvoto.GoblinMobile.LoginActivity");
	    jc_setUnRegistration.CallStatic("setUnRegistration");
	}
	
	public void getDeviceUuid()
	{
		// The UUID is only logged, not stored.
		AndroidLog("Start getDeviceUuid IN Unity");
		AndroidJavaClass jc_getDeviceIdentifier = new AndroidJavaClass("com.Valvoto.GoblinMobile.LoginActivity");
		string uuid = jc_getDeviceIdentifier.CallStatic<string>("getUuid" );
		AndroidLog(uuid);
	}
	
	public void authDeviceCheck()
	{
		// Only passes the client ID and secret to Java.
		AndroidLog("Start AutoLogin IN Unity");
		AndroidJavaClass jc_auth = new AndroidJavaClass("com.Valvoto.GoblinMobile.LoginActivity");
	    jc_auth.CallStatic("setClients", CLIENT_ID, CLIENT_SECRET);
	}
	
	public void getIsLogin()
	{
		// Updates the progress label, then asks Java whether the session is valid; the answer is
		// not returned here.
		ConnectProgress.instance.SetLabel(TextMessageStringMgr.instance.FindTemplateString(11));
		AndroidLog("Start getIsLogin IN Unity");
		AndroidJavaClass jc_getIsLogin = new AndroidJavaClass("com.Valvoto.GoblinMobile.LoginActivity");
	    jc_getIsLogin.CallStatic("isValidSession" );
	}
	
	public void authDeviceKakakoSignInOrSignUp()
	{
		AndroidLog("Start authDeviceKakakoSignInOrSignUp IN Unity");
		AndroidJavaClass jc_kakaoLogin = new AndroidJavaClass("com.Valvoto.GoblinMobile.LoginActivity");
	    jc_kakaoLogin.CallStatic("onClickKakao" );
	}
	
	public void requestDeviceKakaoAboutMe()
	{
		ConnectProgress.instance.SetLabel(TextMessageStringMgr.instance.FindTemplateString(13));
		AndroidLog("Start requestDeviceKakaoAboutMe IN Unity");
		AndroidJavaClass jc_kakaoAboutMe= new AndroidJavaClass("com.Valvoto.GoblinMobile.LoginActivity");
	    jc_kakaoAboutMe.CallStatic("onClickMe");
	}
	
	public void requestDeviceKakaoFriend()
	{
		// Starts the friend load. receiveFriendsData fills m_FriendContainer and then calls
		// requestDeviceKakaoAppFriend, and receiveAppFriendsData reports FRIENDLIST, so listeners
		// see one completion covering both lists.
		ConnectProgress.instance.SetLabel( TextMessageStringMgr.instance.FindTemplateString( 19 ) );
		AndroidLog("Start requestDeviceKakaoFriend IN Unity");
		AndroidJavaClass jc_kakaoFriend = new AndroidJavaClass("com.Valvoto.GoblinMobile.LoginActivity");
	    jc_kakaoFriend.CallStatic("onClickFriends");
	}
	
	public void requestDeviceKakaoAppFriend()
	{
		AndroidLog("Start requestDeviceKakaoAppFriend IN Unity");
		AndroidJavaClass jc_kakaoAppFriend = new AndroidJavaClass("com.Valvoto.GoblinMobile.LoginActivity");
	    jc_kakaoAppFriend.CallStatic("onClickAppFriends");
	}
	public void iOSrequestFrirend()
	{
		
	}
	
	public void requestDeviceKakakoLogOut()
	{
		// Logout and unregister only ask Java; the game's login flag is cleared later in setLogOut
		// or receiveUnregisterData.
		AndroidLog("Start requestDeviceKakakoLogOut IN Unity");
		AndroidJavaClass jc_logout = new AndroidJavaClass("com.Valvoto.GoblinMobile.LoginActivity");
	    jc_logout.CallStatic("onClickLogout");
	}
	
	public void requestDeviceKakakoUnregister()
	{
		AndroidLog("Start authDeviceKakakoSignInOrSignUp IN Unity");
		AndroidJavaClass jc_kakaoUnregister = new AndroidJavaClass("com.Valvoto.GoblinMobile.LoginActivity");
	    jc_kakaoUnregister.CallStatic("onClickUnregister");
	}
	
	public void sendKakaoMessage( string user_id, string msg, bool friend)
	{
		AndroidLog("Start sendKakaoMessage IN Unity");
		AndroidJavaClass jc_kakaoSendMsg = new AndroidJavaClass("com.Valvoto.GoblinMobile.LoginActivity");
	    // The two extra true arguments are fixed by this call for every message.
	    jc_kakaoSendMsg.CallStatic("sendKakaoMessage", user_id, msg, friend, true, true);
	}
	
	public void requsetSendPaymentInfo(string platform, float price, string currency)
	{
		// The price is sent as float.ToString() in the current culture: 5500 becomes "5500", while
		// 1.5 becomes "1.5" or "1,5" depending on the decimal separator.
		AndroidLog("platform : " + platform + " price : " + price.ToString() + " currency : " + currency);
		AndroidJavaClass jc_kakaoSendMsg = new AndroidJavaClass("com.Valvoto.GoblinMobile.LoginActivity");
	    jc_kakaoSendMsg.CallStatic("SendPaymentInfo", platform, price.ToString(), currency );
	}
	
	public void	getSendC2dnMsg()
	{
		AndroidLog("Start getSendC2dnMsg IN Unity");
		AndroidJavaClass jc_sendC2dnMsg = new AndroidJavaClass("com.Valvoto.GoblinMobile.LoginActivity");
	    // Sends the stored registration ID with fixed extra strings; the ID is empty until
	    // setReciveRegistration has run.
	    jc_sendC2dnMsg.CallStatic("getSendC2dnMsg", m_RegistrationID, 
													"YOUR_GCM_API_KEY",
													"helloworld");
	}
	
	public void MoveOutLink( string url )
	{
		AndroidLog("Start MarketLink IN Unity");
		AndroidJavaClass jc_kakaoFriend = new AndroidJavaClass("com.Valvoto.GoblinMobile.LoginActivity");
	    jc_kakaoFriend.CallStatic("MoveOutLink", url );
	}
	
	public void DefaultMarketLink()
	{
		AndroidLog("Start MarketLink IN Unity");
		AndroidJavaClass jc_kakaoFriend = new AndroidJavaClass("com.Valvoto.GoblinMobile.LoginActivity");
	    jc_kakaoFriend.CallStatic("DefaultMarketLink", "" );
	}
	
	public void putLocalPush(int code, string tickerMsg, string titleMsg, string msgText, string secAfter)
	{
		AndroidLog("Start putLocalPush IN Unity");
		AndroidJavaClass jc_kakaoFriend = new AndroidJavaClass("com.Valvoto.GoblinMobile.LoginActivity");
	    // All values go to Java unchanged, including the delay, which is passed as a string.
	    jc_kakaoFriend.CallStatic("putLocalPush", code, tickerMsg, titleMsg, msgText, secAfter );
	}
	
	public void showPlatform( string web )
	{
		// showPlatform and showPlatformWindow differ only in the Java method they call: showWebPop
		// or showWebView.
		AndroidJavaClass jc_platform = new AndroidJavaClass("com.Valvoto.GoblinMobile.LoginActivity");
	    jc_platform.CallStatic("showWebPop", web );
	}
	
	public void showPlatformWindow( string web )
	{
		AndroidJavaClass jc_platform = new AndroidJavaClass("com.Valvoto.GoblinMobile.LoginActivity");
	    jc_platform.CallStatic("showWebView", web );
	}
	
	public void CloseWebView()
	{
		AndroidJavaClass jc_platform = new AndroidJavaClass("com.Valvoto.GoblinMobile.LoginActivity");
	    jc_platform.CallStatic("CloseWebView", "" );
	}

	
	void requestCallback(bool success, KakaoRequest kr)
    {
        // Overload for callers with no message; it passes an empty message.
        requestCallback(success, kr, string.Empty);
    }

	void requestCallback(bool success, KakaoRequest kr, string msg)
    {
        // Sends a result to the completion delegate when success is true and to the error delegate
        // otherwise. A null delegate means the result is silently dropped, and on success the
        // message is never passed on.
        if (success)
        {
            if (onKakaoReqComplete != null)
                onKakaoReqComplete(kr);
        }
        else
        {
            if (onKakaoReqError != null)
                onKakaoReqError(kr, msg);
        }
    }
	#region delegate funtion
	void AckKakaoComplete( string msg )
	{
		AndroidLog("AckKakaoComplete");
		// Expects text of the form STATE^payload. The part before the first '^' picks the request
		// kind and everything after it becomes the message, so "FRIENDS^ok" reports FRIENDLIST and
		// "A^b^c" keeps "b^c". Unknown states report LOGIN. Text without '^' makes IndexOf return
		// -1, and Substring then throws ArgumentOutOfRangeException.
		string state = msg.Substring(0, msg.IndexOf("^"));
		string txt = msg.Substring(msg.IndexOf("^") + 1);
		
		KakaoRequest request = KakaoRequest.LOGIN;
		switch(state)
		{
		case "MYINFO":
			request = KakaoRequest.MYINFO;
			break;
		case "FRIENDS":
			request = KakaoRequest.FRIENDLIST;
			break;
		case "LOGIN":
			request = KakaoRequest.LOGIN;
			break;
		case "LOGINCHECK":
			request = KakaoRequest.LOGINCHECK;
			break;
		case "LOGOUT":
			request = KakaoRequest.LOGOUT;
			break;
		case "UNREGISTER":
			request = KakaoRequest.UNREGISTER;
			break;
		case "SENDMSG":
			request = KakaoRequest.SENDMSG;
			break;
		case "SENDPAYMENTINFO":
			request = KakaoRequest.SENDPAYMENTINFO;
			break;
		}
		
		requestCallback(true, request, txt);
	}
	
	void AckKakaoError( string msg )
	{
		AndroidLog("AckKakaoError");
		// Same parsing as AckKakaoComplete, but here the payload after '^' reaches onKakaoReqError
		// as the message.
		string state = msg.Substring(0, msg.IndexOf("^"));
		string txt = msg.Substring(msg.IndexOf("^") + 1);
		
		KakaoRequest request = KakaoRequest.LOGIN;
		switch(state)
		{
		case "MYINFO":
			request = KakaoRequest.MYINFO;
			break;
		case "FRIENDS":
			request = KakaoRequest.FRIENDLIST;
			break;
		case "LOGIN":
			request = KakaoRequest.LOGIN;
			break;
		case "LOGINCHECK":
			request = KakaoRequest.LOGINCHECK;
			break;
		case "LOGOUT":
			request = KakaoRequest.LOGOUT;
			break;
		case "UNREGISTER":
			request = KakaoRequest.UNREGISTER;
			break;
		case "SENDMSG":
			request = KakaoRequest.SENDMSG;
			break;
		case "SENDPAYMENTINFO":
			request = KakaoRequest.SENDPAYMENTINFO;
			break;
		}
		
		requestCallback(false, request, txt);
	}
	
	void AckCheckKaKaoLogined(string strText)
	{
		AndroidLog("Ack CheckKaKaoLogined frome kakao");
		// The whole text becomes the token, and LOGINCHECK is reported even when it is empty.
		m_kakaoToken = strText;
		AndroidLog("Token: " + (string.IsNullOrEmpty(m_kakaoToken) ? "empty" : "received"));
		requestCallback(true, KakaoRequest.LOGINCHECK);
	}
	
	void AckKaKaoLoginComplete(string strText)
	{
		AndroidLog("Ack KaKaoLogin frome kakao");
		
		// Parses JSON and keeps its access_token field before reporting LOGIN.
		JsonData jsonData = JsonMapper.ToObject(strText);
		m_kakaoToken = jsonData["access_token"].ToString();		
		requestCallback(true, KakaoRequest.LOGIN);
	}
	
	void receiveMyData(string myDataJson)
	{
		AndroidLog("Ack LocalUserInfo frome kakao");
		JsonData jsonData = JsonMapper.ToObject(myDataJson);
		
		// Reads the profile image, nickname and user ID into m_LocalUser and m_userID.
		m_LocalUser.m_Image_url = jsonData["profile_image_url"].ToString();
		m_LocalUser.m_KatokNickName = jsonData["nickname"].ToString();
		m_userID = jsonData["user_id"].ToString();
		m_LocalUser.m_strUserID = m_userID;
		// Compared with "True", the text LitJson produces for a JSON true. This can only set the
		// block flag, never clear it.
		if(jsonData["message_blocked"].ToString()=="True")
		{
			AndroidLog("My MessageBlock is True");
			m_LocalUser.m_bMessageBlock = true;
		}
		AndroidLog("user_id: "+ m_userID);
		requestCallback(true, KakaoRequest.MYINFO);
	}
	
	void receiveFriendsData(string friendDataJson)
	{
		AndroidLog("receiveFriendsData");
		JsonData jsonData = JsonMapper.ToObject(friendDataJson);
		// JSON that is not an array skips straight to the app-friend request, so FRIENDLIST is
		// still reported later.
		if(false == jsonData.IsArray)
		{
			AndroidLog("FriendsData is null");
			requestDeviceKakaoAppFriend();
			return;
		}
		
		int friendsCount = jsonData.Count;
		AndroidLog("Frined Count : " + friendsCount);
		for(int i=0; i<friendsCount; ++i)
		{
			KakaoUser Friend = new KakaoUser();
			JsonData jd = jsonData[i];
			Friend.m_Image_url = jd["profile_image_url"].ToString();
			Friend.m_KatokNickName = jd["friend_nickname"].ToString();
			// An empty friend_nickname falls back to the profile nickname.
			if(Friend.m_KatokNickName.Length == 0)
				Friend.m_KatokNickName = jd["nickname"].ToString();
			Friend.m_strUserID = jd["user_id"].ToString();;
			if(jd["message_blocked"].ToString() == "True")
			{
				Friend.m_bMessageBlock = true;
			}
			// Keyed by user ID; an ID already present throws ArgumentException and stops the chain
			// before the app-friend request.
			m_FriendContainer.Add(Friend.m_strUserID, Friend);
		}
		requestDeviceKakaoAppFriend();
	}
	
	void receiveAppFriendsData(string friendDataJson)
	{
		AndroidLog("receiveAppFriendsData");
		JsonData jsonData = JsonMapper.ToObject(friendDataJson);
		// Without an array, FRIENDLIST is still reported with no app friends added.
		if(false == jsonData.IsArray)
		{
			AndroidLog("AppFriendsData is null");
			requestCallback(true, KakaoRequest.FRIENDLIST);
			return;
		}
		
		int friendsCount = jsonData.Count;
		for(int i=0; i<friendsCount; ++i)
		{
			KakaoUser Friend = new KakaoUser();
			JsonData jd = jsonData[i];
			Friend.m_Image_url = jd["profile_image_url"].ToString();
			Friend.m_KatokNickName = jd["friend_nickname"].ToString();
			if(Friend.m_KatokNickName.Length == 0)
				Friend.m_KatokNickName = jd["nickname"].ToString();
			Friend.m_strUserID = jd["user_id"].ToString();;
			if(jd["message_blocked"].ToString() == "True")
			{
				Friend.m_bMessageBlock = true;
			}
			// Stored in m_KatokAppFriendContainer, not in m_AppFriendContainer, whose timers
			// Update counts down.
			m_KatokAppFriendContainer.Add(Friend.m_strUserID, Friend);
		}
		requestCallback(true, KakaoRequest.FRIENDLIST);
	}
	
	void sentKakaoFriendMsg(string resultString)
	{
		AndroidLog(resultString);
		requestCallback(true, KakaoRequest.SENDMSG);
	}
	
	public void setLogOut( string logOutJson )
	{
		AndroidLog(logOutJson);
		// Marks the game as logged out of Kakao before notifying listeners.
		ClientGameDefine.instance.m_bKaTokLogin = false;
		requestCallback(true, KakaoRequest.LOGOUT);
	}
	
	void receiveUnregisterData(string unRegDataJson)
	{
		AndroidLog(unRegDataJson);
		AndroidLog("~~~~receiveUnregisterData~~~~");
		ClientGameDefine.instance.m_bKaTokLogin = false;
		requestCallback(true, KakaoRequest.UNREGISTER);
	}
	
	void receiveSendPaymentInfo(string status)
	{
		AndroidLog(status);
		requestCallback(true, KakaoRequest.SENDPAYMENTINFO);
	}
	
	void receiveGPSData( string gpsString )
	{
		AndroidLog("receiveGPSData: " + gpsString);
	}
	
	void setReciveRegistration(string regID)
	{
		// Keeps the registration ID for getSendC2dnMsg.
		m_RegistrationID = regID;
		AndroidLog("setReciveRegistration: " + m_RegistrationID);
	}
	
	void sendErrorForRegister(string error)
	{
		AndroidLog("sendErrorForRegister: " + error);
	}
	
	void setUnReciveRegistration(string regID)
	{
		AndroidLog("setUnReciveRegistration: " + regID);
	}

	void billingFailed(string failedString)
	{
		// Shows a one-button failure box; the failure text from Java is only logged.
		AndroidLog("billingFailed: " + failedString);
		GUIMessageBoxElementAddMessageString element = new GUIMessageBoxElementAddMessageString();
		element.m_Type = GUIMessageBox.eBOXTYPE.NORMAL_ONE_BUTTON;
		element.m_DelayTime = 0.0f;
		element.m_TitleMessageID = 198121; // 캐쉬아이템 구매 결과
		element.m_LeftFuncName = "OnNormal_CANCEL";
		element.m_MessageString = MessageStringManager.instance.FindMessageText(117021); // 상품 구입 실패
		element.m_DataObject = this.gameObject;
		
		NGUIMgr.OpenMessageBox(element);
	}

	void billingSuccess(string developerPayload)
	{
		// Only logs the payload; no server request is sent from here.
		AndroidLog("billingSuccess, developerPayload: " + developerPayload);
	}
	
	void SetPurchaseSigendData(string str)
	{
		// Replaces the stored signed purchase data that ReqBuyCashItem forwards to the server.
		SignedData = string.Empty;
		SignedData = str;
	}
	
	void SetPurchaseSignedAture(string str)
	{
		SignedAture = string.Empty;
		SignedAture = str;
	}
	
	void ReqBuyCashItem(string str)
	{
		// Needs both the signed data and the signature, then the open store UI for the chosen item
		// ID and the receiving nickname. With those, it sends the purchase request to the server.
		// The str parameter is not read.
		if(string.IsNullOrEmpty(SignedData))
		{
			AndroidLog("SignedData is Empty");
			return;
		}
		
		if(string.IsNullOrEmpty(SignedAture))
		{
			AndroidLog("SignedAture is Empty");
			return;
		}
		
		AndroidLog("SigendData:" + SignedData );
		AndroidLog("SignedAture:" + SignedAture );
		
		GUIStore comp = NGUIMgr.instance.FindUIComponent( "GUIStore" ) as GUIStore;
		if( null == comp ) 
		{
			Debug.LogError( "info == null" );
			return ;
		}
		
		AndroidLog( "!!!!!!!!ReceiveNickName : " + comp.m_ReceiveNickName );
		
		MessageGenerator.instance.ReqBuyCashItem( comp.m_nBuyBaseTID, SignedAture, SignedData, comp.m_ReceiveNickName );
		
		// The template lookup comes after the server request, so a missing template still leaves
		// the request sent but skips the payment report and the result box.
		Store_AosCashData info = Store_AosCashDataManager.instance.GetTemplateData( comp.m_nBuyBaseTID );
		
		if( null == info )
		{
			instance.AndroidLog("Store_AosCashData == null");
			Debug.LogError("Store_AosCashData == null");
			return;
		}
		
		// Reports the item's real-money price to Java as a "google" payment in KRW.
		requsetSendPaymentInfo("google", 
							info.int_RealMoney, "KRW" );
		
		// 서버에서 결제 완료 메시지 오기전에 임시로 처리.
		GUIMessageBoxElementAddMessageString element = new GUIMessageBoxElementAddMessageString();
		element.m_Type = GUIMessageBox.eBOXTYPE.NORMAL_ONE_BUTTON;
		element.m_DelayTime = 0.0f;
		element.m_TitleMessageID = 198121; // 캐쉬아이템 구매 결과
		element.m_LeftFuncName = "OnNormal_CANCEL";
		// The box text is two message strings placed around the item's stack count.
		element.m_MessageString = MessageStringManager.instance.FindMessageText(117022) // 본섭 cash
									+ " " + info.int_SellStack.ToString() 
									+ MessageStringManager.instance.FindMessageText(117023); // 상품 구입 완료
		element.m_DataObject = this.gameObject;
		
		NGUIMgr.OpenMessageBox(element);
	}

	void onFailedPurchase(string failed)
	{
		AndroidLog("failed : " + failed);
	}
	
	
	#endregion
	public void AndroidLog(string newAndroidLog)
	{
		// Does nothing outside develop builds. Otherwise it appends the line to androidLog and,
		// when an AndroidLog UI component is found, submits the line to it too.
		if( !ClientGameDefine.instance.m_bDevelopVersion ) // 개발자 버젼
		{
			return;
		}
		
		androidLog += "\n";
		androidLog += newAndroidLog;

		AndroidLog androidLogScene = NGUIMgr.instance.FindUIComponent( "AndroidLog" ) as AndroidLog;
		if( null == androidLogScene )
		{
			return;
		}
		
		androidLogScene.SubmitTextList( newAndroidLog );
		
		return;
	}
		
	public List<TFriendBase> ConvertToTFriendBaseList( Dictionary<string, KakaoUser> container )
	{
		// Copies only each key into m_strUserID, so the kind of ID depends on the dictionary
		// given; null input gives an empty list after an error log.
		List<TFriendBase>	vecTKaTokFriend	= new List<TFriendBase>();
		if( null == container )
		{
			Debug.LogError("Container == null ");
			return vecTKaTokFriend;
		}
		
		foreach(KeyValuePair<string, KakaoUser> user in container)
		{
			TFriendBase t = new TFriendBase();
			t.m_strUserID = user.Key;
			vecTKaTokFriend.Add(t);
		}
		
		return vecTKaTokFriend;
	}
	
	/// <summary>
    /// Convert dictionary to List.
	/// 서버에 보낼 TKaTokFriend 리스트를 리턴.... 
    /// </summary>
    public List<TKaTokFriend> ConvertToTKaTokFriend(Dictionary<string, KakaoUser> container)
    {
		// Null input gives an empty list rather than null; only the ID and block flag of each
		// entry are sent.
		List<TKaTokFriend> vecTKaTokFriend = new List<TKaTokFriend>();
		if( null == container )
		{
			Debug.LogError("Container == null ");
			return vecTKaTokFriend;
		}
		
		foreach(KeyValuePair<string, KakaoUser> user in container)
		{
			TKaTokFriend t = new TKaTokFriend();
			// Keys must be numeric: "-1000000" parses to -1000000, while a non-numeric key throws
			// FormatException and ends the conversion.
			t.m_llUserID = long.Parse(user.Key);
			t.m_bMessageBlock = user.Value.m_bMessageBlock;
			vecTKaTokFriend.Add(t);
		}
		
		return vecTKaTokFriend;
    }
	
	public List<KakaoUser> ConvertToMeAndFriendUserList()
	{
		// Returns a new list holding the same KakaoUser objects as the dictionary, so rank changes
		// made on the list's items show in the dictionary too. It returns null only after
		// OnApplicationQuit.
		if( null == m_AppMeAndFriendContainer )
		{
			Util.DebugLog( "AppmeAndFriendContainer == null" );
			return null;
		}
		List<KakaoUser> meAndFriendList = new List<KakaoUser>();
		
		foreach(KeyValuePair<string, KakaoUser> user in m_AppMeAndFriendContainer)
		{
			meAndFriendList.Add(user.Value);
		}
		
		return meAndFriendList;
	}
	
	public List<KakaoUser> ConvertToKakaoUserList_AppOff()
	{
		// Copies every m_FriendContainer value and logs blocked names. It returns null only when
		// m_AppOffFriendSortList is null, as after OnApplicationQuit.
		if( null == m_AppOffFriendSortList )
		{
			Util.DebugLog( "m_AppOffFriendSortList == null" );
			return null;
		}
		List<KakaoUser> tempList = new List<KakaoUser>();
		foreach(KeyValuePair<string, KakaoUser> user in m_FriendContainer)
		{
			if(user.Value.m_bMessageBlock)
			{
				instance.AndroidLog("MessageBlock Name is : " + user.Value.m_KatokNickName);
			}
			tempList.Add(user.Value);
		}
		
		return tempList;
	}
	
	public List<KakaoUser>	GetMeAndFriendRankSortList()
	{
		// These getters return the live lists, so callers see later rebuilds only if they fetch
		// again after ResetRankPoint or ResetFriendList replaces the object.
		return m_MeAndFriendSortList;
	}
	
	public List<KakaoUser>	GetAppOffFriendRankSortList()
	{
		return m_AppOffFriendSortList;
	}
	
	public List<KakaoUser> GetPreMeAndFriendRankSortList()
	{
		return m_PreMeAndFriendSortList;
	}
	
	public void ResetStageRankPoint( List<StageRankInfo> list )
	{
		if( null == list )
		{
			Util.DebugLog( "StageRankInfoList == null " );
			return;
		}
		
		// Sorts in place by descending points and writes a dense rank: equal points share a rank
		// and the next lower score takes the next number. Points 500, 300, 300, 0 give ranks 1, 2,
		// 2, 0; any score at or below zero gets rank 0.
		list.Sort( SortByPoint );
		
		// mem is the last rank given and pt the previous score; starting pt at int.MaxValue makes
		// the first positive score rank 1.
		int	mem = 0;
		int	pt = int.MaxValue;
		
		for( int i = 0 ; i < list.Count ; i++ )
		{
			if( list[i].m_nPoint <= 0 )
			{
				list[i].m_nRank = 0;
				pt = 0;
			}
			else
			{
				if( pt > list[i].m_nPoint )
				{
					mem++;
				}

				list[i].m_nRank = mem;
				pt = list[i].m_nPoint;
			}
		}
	}
	
	/// <summary>
    /// Reset the rank point.
    /// </summary>
    public void ResetRankPoint()
    {
		// 랭킹 보이는 리스트를 다 클리어!!
		if( null == m_MeAndFriendSortList )
		{
			m_MeAndFriendSortList = new List<KakaoUser>();
		}
		m_MeAndFriendSortList.Clear();
		// Replaces the list with a fresh copy of m_AppMeAndFriendContainer's values. The Clear
		// above only empties the old list object, which a caller may still hold from the getter.
		m_MeAndFriendSortList = ConvertToMeAndFriendUserList();
		
		if( null == m_MeAndFriendSortList )
		{
			Util.DebugLog( "m_MeAndFriendSortList == null " );
			return;
		}
		
        // List.Sort is unstable, so players with equal points may come out in any order, though
        // they get the same rank.
        m_MeAndFriendSortList.Sort( SortByPoint );
		// 점수가 같으면 공동순위
					
		int mem = 0;
		int pt = int.MaxValue;
		
		for( int i = 0 ; i < m_MeAndFriendSortList.Count ; ++i )
		{
			if( m_MeAndFriendSortList[i].m_nPoint <= 0 )
			{
				m_MeAndFriendSortList[i].m_Rank = 0;
				pt = 0;
			}
			else
			{
				if( pt > m_MeAndFriendSortList[i].m_nPoint )
				{
					mem++;
				}

				m_MeAndFriendSortList[i].m_Rank = mem;
				pt = m_MeAndFriendSortList[i].m_nPoint;
			}
			
			// Copies the rank back into the entry keyed by this player's nickname; entries whose
			// stored nickname differs from their key are not updated.
			if( m_AppMeAndFriendContainer.ContainsKey(m_MeAndFriendSortList[i].m_strNickname) )
			{
				m_AppMeAndFriendContainer[m_MeAndFriendSortList[i].m_strNickname].m_Rank = m_MeAndFriendSortList[i].m_Rank;
			}
		}
    }
	
	/// <summary>
    /// Get my ranking.
    /// </summary>
    public void GetMyRanking()
    {
    }
	
	public List<KakaoUser>	GetKatokNickNameSortList( List<KakaoUser> convertList )
	{
		// 다른 리스트 만들어서 리턴
		List<KakaoUser> sortList = new List<KakaoUser>();
		
		// Sorts a copy, so the list passed in keeps its order; a null list throws
		// NullReferenceException here.
		foreach( KakaoUser element in convertList )
		{
			sortList.Add( element );
		}
		
		sortList.Sort( SortByKatokName );
		
		return sortList;
	}
	
	public void ResetFriendList()
	{
		// Rebuilds the Kakao-only friend list sorted by Kakao nickname and replaces the object the
		// getter returns.
		if( null != m_AppOffFriendSortList )
		{
			m_AppOffFriendSortList.Clear();
		}
		m_AppOffFriendSortList = GetKatokNickNameSortList( ConvertToKakaoUserList_AppOff() );
		
		if( null == m_AppOffFriendSortList )
		{
			Util.DebugLog( "m_AppOffFriendSortList == null " );
			return;
		}
	}
	
	/// <summary>
    /// Reset the rank point.
    /// </summary>
    public void ReSetPreMeAndFriendRankSortList()
    {
		// Must run before SetPreMeAndFriendRankSortList when reloading, because that method
		// appends to this list rather than replacing it.
		m_PreMeAndFriendSortList.Clear();
	}

	public void SetPreMeAndFriendRankSortList(List<TFriendScore> vecFriendInfo)
    {
		// Builds a ranking from server scores. Each entry takes its nickname and points from the
		// score, and the rest of its profile from the m_AppMeAndFriendContainer entry whose key is
		// that nickname, if one exists. The result is then sorted and ranked the same way as in
		// ResetStageRankPoint.
		if( null == m_PreMeAndFriendSortList )
		{
			m_PreMeAndFriendSortList = new List<KakaoUser>();
		}
		
		foreach( TFriendScore score in vecFriendInfo )
		{
			KakaoUser user = new KakaoUser();
			user.m_strNickname = score.m_strNickname;
			user.m_nPoint	= score.m_nPoint;
			
			foreach(KeyValuePair<string, KakaoUser> currentuser in m_AppMeAndFriendContainer)
			{
				// Scans every entry and compares keys with case-sensitive ordinal Equals; the
				// copied rank is recomputed below anyway.
				if( true == currentuser.Key.Equals( user.m_strNickname ) )
				{
					user.m_strUserID  		= currentuser.Value.m_strUserID;
					user.m_cLevel  			= currentuser.Value.m_cLevel;
					user.m_cJobID  			= currentuser.Value.m_cJobID;
					user.m_cLastConnectDay  = currentuser.Value.m_cLastConnectDay;
					user.m_cStatus  		= currentuser.Value.m_cStatus;
					user.m_nRemainSendHeartTime  	= currentuser.Value.m_nRemainSendHeartTime;
					user.m_bIsConnect  = currentuser.Value.m_bIsConnect;
					user.m_bMessageBlock  = currentuser.Value.m_bMessageBlock;
					user.m_Image_url  = currentuser.Value.m_Image_url;
					user.m_KatokNickName  = currentuser.Value.m_KatokNickName;
					user.m_Rank  = currentuser.Value.m_Rank;
				}
			}
			m_PreMeAndFriendSortList.Add(user);
		}
		
		bool bFind	= false;
		
		foreach( KakaoUser user in m_PreMeAndFriendSortList )
		{
			if( user.m_strNickname.Equals( DataMgr.instance.m_MyInfo.GetUserName() ) )
			{
				bFind	= true;
			}
		}
		
		// When the player's own nickname is missing from the scores, a zero-point copy of their
		// own entry is added. That entry must exist in m_AppMeAndFriendContainer, or the indexer
		// throws KeyNotFoundException.
		if( false == bFind )
		{
			KakaoUser localUser = new KakaoUser();
			localUser.m_strUserID  			= m_AppMeAndFriendContainer[DataMgr.instance.m_MyInfo.GetUserName()].m_strUserID;
			localUser.m_strNickname  		= m_AppMeAndFriendContainer[DataMgr.instance.m_MyInfo.GetUserName()].m_strNickname;
			localUser.m_KatokNickName  		= m_AppMeAndFriendContainer[DataMgr.instance.m_MyInfo.GetUserName()].m_KatokNickName;
			localUser.m_Image_url  			= m_AppMeAndFriendContainer[DataMgr.instance.m_MyInfo.GetUserName()].m_Image_url;
			localUser.m_bMessageBlock  			= m_AppMeAndFriendContainer[DataMgr.instance.m_MyInfo.GetUserName()].m_bMessageBlock;
			localUser.m_cLevel  			= m_AppMeAndFriendContainer[DataMgr.instance.m_MyInfo.GetUserName()].m_cLevel;
			localUser.m_cJobID  			= m_AppMeAndFriendContainer[DataMgr.instance.m_MyInfo.GetUserName()].m_cJobID;
			localUser.m_cLastConnectDay  	= m_AppMeAndFriendContainer[DataMgr.instance.m_MyInfo.GetUserName()].m_cLastConnectDay;
			localUser.m_Rank				= 0;
			localUser.m_nPoint				= 0;
			m_PreMeAndFriendSortList.Add(localUser);
		}
		
		m_PreMeAndFriendSortList.Sort(SortByPoint);
		
		int	mem = 0;
		int	pt = int.MaxValue;
		
		for( int i = 0 ; i < m_PreMeAndFriendSortList.Count ; i++ )
		{
			if( m_PreMeAndFriendSortList[i].m_nPoint <= 0 )
			{
				m_PreMeAndFriendSortList[i].m_Rank = 0;
				pt = 0;
			}
			else
			{
				if( pt > m_PreMeAndFriendSortList[i].m_nPoint )
				{
					mem++;
				}
				
				m_PreMeAndFriendSortList[i].m_Rank = mem;
				pt = m_PreMeAndFriendSortList[i].m_nPoint;
			}
		}
    }
	
	
	/// <summary>
	/// Sorts by Point.
	/// </summary>
	/// <returns>
	/// The by match point <see cref="System.Int32"/>.
	/// </returns>
	/// <param name='a'>
	/// A.
	/// </param>
	/// <param name='b'>
	/// B.
	/// </param>
	public static int SortByPoint(StageRankInfo  a, StageRankInfo b)
	{
		// Orders by descending points: returning 1 when a has fewer points puts a after b, so 100
		// sorts before 50.
		if(a.m_nPoint < b.m_nPoint)
		{
			return 1;
		}
		
		if(a.m_nPoint == b.m_nPoint)
		{
			return 0;
		}
		return -1;
	}
	
	public static int SortByPoint(KakaoUser  a, KakaoUser b)
	{
		if(a.m_nPoint < b.m_nPoint)
		{
			return 1;
		}
		
		if(a.m_nPoint == b.m_nPoint)
		{
			return 0;
		}
		return -1;
	}
	
	/// <summary>
	/// Sorts by KaTok Name.
	/// </summary>
	/// <returns>
	/// The by match point <see cref="System.Int32"/>.
	/// </returns>
	/// <param name='a'>
	/// A.
	/// </param>
	/// <param name='b'>
	/// B.
	/// </param>
	public static int SortByKatokName(KakaoUser  a, KakaoUser b)
	{
		// string.Compare is culture-sensitive and places null before any string.
		return string.Compare(a.m_KatokNickName, b.m_KatokNickName);
	}
	/// <summary>
    /// Sorts by nickname.
    /// </summary>
    /// <returns>
    /// The by match point <see cref="System.Int32"/>.
    /// </returns>
    /// <param name='a'>
    /// A.
    /// </param>
    /// <param name='b'>
    /// B.
    /// </param>
    public static int SortByNickName(KakaoUser a, KakaoUser b)
    {
		return string.Compare(a.m_strNickname, b.m_strNickname);
    }
	
	public static bool CheckKorean(string name)
	{
		bool IsKorean = false;
		
		// True when the first character's Unicode category is OtherLetter. That covers Hangul
		// syllables and also scripts such as CJK ideographs, while Latin letters give false. An
		// empty string throws IndexOutOfRangeException.
		if( System.Char.GetUnicodeCategory( name[0] ) == System.Globalization.UnicodeCategory.OtherLetter )
		{
			IsKorean = true;
		}
		
		return IsKorean;
	}
	
	public void ResetData()
	{
		//FriendList and localuser data
		m_KatokAppFriendContainer.Clear();
		// Empties every friend dictionary and sort list, but not m_LocalUser, m_userID, the token
		// or m_MyStageRankInfo. It throws if OnApplicationQuit has already nulled them.
		m_MeAndFriendSortList.Clear();
		m_PreMeAndFriendSortList.Clear();
		m_AppMeAndFriendContainer.Clear();
		m_AppFriendContainer.Clear();
		m_MeAndFriendSortList.Clear();
		m_AppOffFriendSortList.Clear();
		m_FriendContainer.Clear();
		//////////////////////////
		instance.AndroidLog("AndroidManager ResetData");
	}
	
	void friends_Add(string friendInfo)
	{
		Debug.LogWarning("cs_friend_Add Start");
		AndroidLog("Ack friends_Add frome kakao Start");
		
		// Splits the text into '$'-separated records, each "id|nickname|imageUrl|flag" where a
		// flag of "1" means message blocked; "1|A|u|0$2|B|v|1" adds two friends and blocks the
		// second. Input with no '$' gives one part and adds nothing, and a trailing '$' gives an
		// empty part that SetFriendData skips.
		string[] friends = friendInfo.Split('$');
		Debug.LogWarning("friendInfo DA = " + friendInfo);
		if(friends.Length > 1)
		{
			for(int i = 0; i < friends.Length; i++)
			{
				SetFriendData(friends[i]);
			}
		}
		
		Debug.LogWarning("cs_friend_Add End");
		AndroidLog("Ack friends_Add frome kakao End");
	}
	
	void SetFriendData(string data)
	{
		string[] one_data = data.Split('|');
		Debug.LogWarning("data = " + data);
		// Two or three fields pass this check, but then index 2 or 3 throws
		// IndexOutOfRangeException; four fields are needed.
		if(one_data.Length > 1)
		{
			KakaoUser friend = new KakaoUser();
			friend.m_strUserID = one_data[0];
			friend.m_KatokNickName = one_data[1];
			friend.m_Image_url = one_data[2];
			if(one_data[3] == "1")
			{
				friend.m_bMessageBlock = true;
			}
			else
			{
				friend.m_bMessageBlock = false;
			}
			AndroidLog("friend.m_KatokNickName = " + friend.m_KatokNickName + "/ friend.m_strUserID" + friend.m_strUserID + "/m_bMessageBlock = " + friend.m_bMessageBlock);
			
			// A user ID already present throws ArgumentException and stops the remaining records.
			m_FriendContainer.Add(one_data[0], friend);
		}
	}
	
	void appFriends_Add(string appFriendInfo)
	{
		Debug.LogWarning("cs_Appfriend_Add Start");
		AndroidLog("Ack Appfriends_Add frome kakao Start");
		
		// Same record format as friends_Add, but entries go into m_KatokAppFriendContainer, and
		// FRIENDLIST is reported afterwards even when nothing was added.
		string[] appFriends = appFriendInfo.Split('$');
		Debug.LogWarning("appFriendInfo = " + appFriendInfo);
		
		Debug.LogWarning("Appfriends_Add FriendDataList.count = " + appFriends.Length);
		if(appFriends.Length > 1)
		{
			for(int i = 0; i < appFriends.Length; i++)
			{
				SetAppFriendData(appFriends[i]);
			}
		}
		
		requestCallback(true, KakaoRequest.FRIENDLIST);
		
		AndroidLog("Ack Appfriends_Add frome kakao End");
		Debug.LogWarning("cs_Appfriend_Add End");
	}
	
	void SetAppFriendData(string data)
	{
		string[] one_data = data.Split('|');
		if(one_data.Length > 1)
		{
			KakaoUser Appfriend = new KakaoUser();
			Appfriend.m_strUserID = one_data[0];
			Appfriend.m_KatokNickName = one_data[1];
			Appfriend.m_Image_url = one_data[2];
			if(one_data[3] == "1")
			{
				Appfriend.m_bMessageBlock = true;
			}
			else
			{
				Appfriend.m_bMessageBlock = false;
			}
			m_KatokAppFriendContainer.Add(Appfriend.m_strUserID, Appfriend);
		}
	}
	
	#region funtion_app
	void kakaoInitResult(string result)
	{
		// This handler and the other result handlers below only write their text to the logs.
		Debug.LogWarning("cs_kakaoInitResult : " + result);
		AndroidLog("cs_kakaoInitResult : " + result);
		if( result != "0" )
		{
		}
	}
	
	void kakaoLoginResult(string result)
	{
		Debug.LogWarning("cs_kakaoLoginResult : redirectURL = "+result);
		AndroidLog("cs_Log = " + result);
	}
	
	void kakaoGuestLoginResult(string result)
	{
		Debug.LogWarning("cs_kakaoGuestLoginResult : "+result);
	}
	
	public void GuestLoginStart()
	{
	}
	
	void kakaoLogoutResult(string result)
	{
		Debug.LogWarning("cs_kakaoLogoutResult : "+result);
	}
	
	void kakaoSendMessageResult(string result)
	{
		Debug.LogWarning("cs_kakaoSendMessageResult : "+result);
	}
	
	void kakaoUnregisterResult(string result)
	{
		Debug.LogWarning("cs_kakaoUnregisterResult : "+result);
	}
	
	void kakaoLocalUserResult(string result)
	{
		Debug.LogWarning("cs_kakaoLocalUserResult : "+result);
	}
	
	/// <summary>
	/// Sets the local user info.
	/// 분리된 카카오 정보를 구조체에 넣어주자...
	/// </summary>
	/// <param name='resultStr'>
	/// Result string.
	/// </param>
	void setLocalUserInfo(string resultStr)
	{
		Debug.LogWarning("cs_setLocalUserInfo : "+resultStr);
		// Reads "id|nickname|imageUrl|flag" into m_LocalUser. Here a flag of "0" sets message
		// blocked and any other value clears it, the reverse of the friend records. Fewer than
		// four fields throws IndexOutOfRangeException.
		string[] userinfo = resultStr.Split('|');
		m_LocalUser.m_strUserID = userinfo[0];
		m_LocalUser.m_KatokNickName = userinfo[1];
		m_LocalUser.m_Image_url = userinfo[2];
		if(userinfo[3] == "0")
		{
			m_LocalUser.m_bMessageBlock = true;
		}
		else
		{
			m_LocalUser.m_bMessageBlock = false;
		}
	}
	
	void setModelName(string modelName)
	{
		Debug.LogWarning("cs_Log : " + modelName);
		AndroidLog("cs_Log : " + modelName);
	}
	
	/// <summary>
	/// 카카오 API에 토큰 세팅 -> 유니티에서 호출
	/// 이걸 안하면 카카오에 보낸 쿼리가 먹통...
	/// </summary>
	/// <param name='tokenInfo'>
	/// Token info.
	/// </param>
	void setTokensFromKakaoSDK(string tokenInfo)
	{
		string myToken;
		// Keeps only the text before the first '|' as the token, so "abc|def" stores "abc";
		// without '|', the whole string is kept.
		string[] user = tokenInfo.Split('|');
		myToken = user[0];
		
		Debug.LogError("cs_setTokensFromKakaoSDK : token received");
		m_kakaoToken = myToken;
	}
	#endregion
	
	void AckDiviceID(string deviceID) 
	{
		// These handlers overwrite the same fields that the Java getters in Start fill.
		Debug.LogWarning("AckDiviceID = " + deviceID);
		m_DeviceID = deviceID;
	}
	
	void AckIosAppID(string appID)
	{
		Debug.LogWarning("AckIosAppID = " + appID);
		m_AppID = appID;
	}
	
	void AckIOSTopVersion(string OsTopVersion)
	{
		Debug.LogWarning("AckIOSTopVersion = " + OsTopVersion);
		m_OsTopVersion = OsTopVersion;
	}
	
	
	/// <summary>
	/// Checks the consideration.
	/// </summary>
	/// <param name='flg'>
	/// If set to <c>true</c> FLG.
	/// </param>
	public void CheckConsideration(bool flg)
	{
		// Sends one of two reliable requests to the server: the gem purchase button state when flg
		// is true, otherwise the coupon button state. The reply is not handled here.
		if( flg )
		{
			NetworkMng.instance.GameCon.c2sProxy.ReqIOSPurchaseGemButtonState( HostID.HostID_Server, RmiContext.ReliableSend );
		}
		else
		{
			NetworkMng.instance.GameCon.c2sProxy.ReqIOSCouponButtonState( HostID.HostID_Server, RmiContext.ReliableSend );
		}
	}
}
