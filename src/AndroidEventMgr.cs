/*
 * Drives a login sequence on top of AndroidManager callbacks and turns each completion or error
 * into a server request, a UI change or a message box. AutoLogin or kakaoLogin subscribe
 * onKakaoComplete and onKakaoErr, then start a check or a sign-in. Each later completion moves
 * lastReq through login, MYINFO and FRIENDLIST, and a step runs only when lastReq shows the step
 * before it has finished. SENDMSG completions rely on sendReq and m_SendInviteUserID, which
 * callers set beforehand, and ResetData returns all three to their starting values. One persistent
 * instance is reached through the instance property.
 */
using System;
using Nettention.Proud;
using UnityEngine;

public class AndroidEventMgr : MonoBehaviour
{
	/// <summary>
	/// Progress marker for the login chain. The completion handlers check it before acting, so a
	/// completion that arrives out of sequence only updates the progress label.
	/// </summary>
	private AndroidManager.KakaoRequest lastReq;

	/// <summary>
	/// Kind of message send in progress. SetKakaoMsgRequest sets it and a SENDMSG completion reads
	/// it; only SENDINVITE triggers a follow-up request.
	/// </summary>
	private AndroidManager.KakaoMsgReqest sendReq;

	/// <summary>
	/// User ID passed to ReqInviteFriend after a successful invite send; if it is empty, an error
	/// is logged instead.
	/// </summary>
	public string m_SendInviteUserID = string.Empty;

	private static AndroidEventMgr s_instance = null;

	/// <summary>
	/// Returns the shared instance by searching the scene first. Only when none exists does it
	/// create a new GameObject with this component, and it logs an error in that case.
	/// </summary>
	public static AndroidEventMgr instance
	{
		get
		{
			if (null == s_instance)
			{
				s_instance = UnityEngine.Object.FindObjectOfType(typeof(AndroidEventMgr)) as AndroidEventMgr;
				if (null == s_instance)
				{
					Debug.LogError("AndroidEventMgr");
					GameObject gameObject = new GameObject();
					gameObject.name = "AndroidEventMgr";
					s_instance = gameObject.AddComponent(typeof(AndroidEventMgr)) as AndroidEventMgr;
				}
			}
			return s_instance;
		}
	}

	public void SetKakaoMsgRequest(AndroidManager.KakaoMsgReqest req)
	{
		sendReq = req;
	}

	private void OnApplicationQuit()
	{
		s_instance = null;
	}

	/// <summary>
	/// The first instance to wake claims s_instance and survives scene loads; later instances leave
	/// s_instance unchanged.
	/// </summary>
	private void Awake()
	{
		if (null == s_instance)
		{
			UnityEngine.Object.DontDestroyOnLoad(this);
			s_instance = this;
		}
	}

	public void AutoLogin()
	{
		// Removing each handler before adding it keeps a single subscription per handler, even
		// when AutoLogin or kakaoLogin is called more than once.
		AndroidManager.instance.onKakaoReqComplete -= onKakaoComplete;
		AndroidManager.instance.onKakaoReqComplete += onKakaoComplete;
		AndroidManager.instance.onKakaoReqError -= onKakaoErr;
		AndroidManager.instance.onKakaoReqError += onKakaoErr;
		AndroidManager.instance.getIsLogin();
	}

	public void kakaoLogin()
	{
		AndroidManager.instance.onKakaoReqComplete -= onKakaoComplete;
		AndroidManager.instance.onKakaoReqComplete += onKakaoComplete;
		AndroidManager.instance.onKakaoReqError -= onKakaoErr;
		AndroidManager.instance.onKakaoReqError += onKakaoErr;
		AndroidManager.instance.authDeviceKakakoSignInOrSignUp();
	}

	/// <summary>
	/// Advances the chain on success. LOGINCHECK or LOGIN requests the user's own info, MYINFO
	/// sends the first login to the gate server, and FRIENDLIST asks for friend info. The remaining
	/// kinds act at once without checking lastReq.
	/// </summary>
	private void onKakaoComplete(AndroidManager.KakaoRequest req)
	{
		switch (req)
		{
		case AndroidManager.KakaoRequest.LOGINCHECK:
		case AndroidManager.KakaoRequest.LOGIN:
		{
			ConnectProgress.instance.SetLabel(TextMessageStringMgr.instance.FindTemplateString(12));
			AndroidManager.instance.AndroidLog("!!~RegistrationID~!! : " + AndroidManager.instance.m_RegistrationID);
			AndroidManager.instance.AndroidLog(lastReq.ToString());
			// Continues only while lastReq still holds the enum's zero value, which is its field
			// default; once lastReq has moved on, a repeated login completion only changes the
			// label.
			if (lastReq != 0)
			{
				break;
			}
			AndroidManager.instance.AndroidLog(lastReq.ToString());
			GUILogin loginUI = NGUIMgr.instance.FindUIComponent("GUILogin") as GUILogin;
			// Hides the GUILogin m_objKakao object; onKakaoErr shows it again for some LOGIN error
			// codes.
			loginUI.m_objKakao.SetActiveRecursively(false);
			AndroidManager.instance.requestDeviceKakaoAboutMe();
			// Lets the following MYINFO completion pass its check.
			lastReq = AndroidManager.KakaoRequest.MYINFO;
			break;
		}
		case AndroidManager.KakaoRequest.MYINFO:
		{
			ConnectProgress.instance.SetLabel(TextMessageStringMgr.instance.FindTemplateString(14));
			AndroidManager.instance.AndroidLog(lastReq.ToString());
			if (lastReq != AndroidManager.KakaoRequest.MYINFO)
			{
				break;
			}
			AndroidManager.instance.AndroidLog(lastReq.ToString());
			TAuthRequest authRequest = new TAuthRequest();
			authRequest.Init();
			authRequest.m_strUserID = AndroidManager.instance.m_userID.ToString();
			authRequest.m_strDeviceID = AndroidManager.instance.m_DeviceID;
			authRequest.m_strAppID = AndroidManager.instance.m_AppID;
			// int.Parse throws a FormatException if m_OsTopVersion is not an integer string, and
			// the request is then never sent.
			authRequest.m_nTopVersion = int.Parse(AndroidManager.instance.m_OsTopVersion);
			authRequest.m_nOsCode = 20;
			AndroidManager.instance.AndroidLog("--------------------------------------");
			AndroidManager.instance.AndroidLog("DeviceID: " + authRequest.m_strDeviceID);
			AndroidManager.instance.AndroidLog("AppID: " + authRequest.m_strAppID);
			AndroidManager.instance.AndroidLog("TopVersion: " + authRequest.m_nTopVersion);
			AndroidManager.instance.AndroidLog("OsCode: " + authRequest.m_nOsCode);
			AndroidManager.instance.AndroidLog("--------------------------------------");
			AndroidManager.instance.AndroidLog("ReqFirstLoginKaTok to server");
			ConnectProgress.instance.SetLabel(TextMessageStringMgr.instance.FindTemplateString(15));
			// Sent to the server over the gate connection with SecureReliableSend; lastReq then
			// moves to FRIENDLIST so that the next FRIENDLIST completion is accepted.
			NetworkMng.instance.GateCon.c2sProxy.ReqFirstLoginKaTok(HostID.HostID_Server, RmiContext.SecureReliableSend, authRequest);
			lastReq = AndroidManager.KakaoRequest.FRIENDLIST;
			break;
		}
		case AndroidManager.KakaoRequest.FRIENDLIST:
			ConnectProgress.instance.SetLabel(TextMessageStringMgr.instance.FindTemplateString(20));
			if (lastReq != AndroidManager.KakaoRequest.FRIENDLIST)
			{
				break;
			}
			ConnectProgress.instance.SetLabel(TextMessageStringMgr.instance.FindTemplateString(21));
			// lastReq stays FRIENDLIST, so each further FRIENDLIST completion sends this request
			// again until ResetData runs.
			MessageGenerator.instance.ReqFriendsInfoKaTok();
			break;
		case AndroidManager.KakaoRequest.SENDMSG:
			AndroidManager.instance.AndroidLog("Ack SendMessage Success");
			// Neither sendReq nor m_SendInviteUserID is cleared here, so both carry over to later
			// SENDMSG completions until they are changed or reset.
			if (sendReq == AndroidManager.KakaoMsgReqest.SENDINVITE)
			{
				if (string.IsNullOrEmpty(m_SendInviteUserID))
				{
					AndroidManager.instance.AndroidLog("Send Invite m_SendInviteUserID is null");
					Debug.LogError("Send Invite m_SendInviteUserID is null");
				}
				else
				{
					MessageGenerator.instance.ReqInviteFriend(m_SendInviteUserID);
				}
			}
			break;
		case AndroidManager.KakaoRequest.LOGOUT:
			AndroidManager.instance.AndroidLog("Ack LOGOUT Success");
			MessageGenerator.instance.ReqLogOut();
			break;
		case AndroidManager.KakaoRequest.UNREGISTER:
			AndroidManager.instance.AndroidLog("Ack UNREGISTER Success");
			// With a game connection, sends ReqKAKAO_Delete to the server; without one, falls back
			// to a plain logout request.
			if (NetworkMng.instance != null && NetworkMng.instance.GameCon != null)
			{
				NetworkMng.instance.GameCon.c2sProxy.ReqKAKAO_Delete(HostID.HostID_Server, RmiContext.ReliableSend);
			}
			else
			{
				MessageGenerator.instance.ReqLogOut();
			}
			break;
		case AndroidManager.KakaoRequest.SENDPAYMENTINFO:
			AndroidManager.instance.AndroidLog("Ack SENDPAYMENTINFO Success");
			break;
		}
	}

	/// <summary>
	/// Handles failures by request kind. Some kinds log or update the login UI and then return.
	/// Others pick funcName, the callback name given to the message box's single button, and then
	/// show a message mapped from the numeric error code.
	/// </summary>
	private void onKakaoErr(AndroidManager.KakaoRequest req, string msg)
	{
		string funcName = string.Empty;
		switch (req)
		{
		case AndroidManager.KakaoRequest.LOGINCHECK:
		{
			AndroidManager.instance.AndroidLog("Not Login");
			GUILogin checkLoginUI = NGUIMgr.instance.FindUIComponent("GUILogin") as GUILogin;
			if (checkLoginUI != null)
			{
				checkLoginUI.SetLoginType(GUILogin.eLOGINTYPE.Kakao);
			}
			return;
		}
		case AndroidManager.KakaoRequest.LOGIN:
		{
			AndroidManager.instance.AndroidLog("Login Error, Status Code : " + msg);
			// int.Parse throws if msg is not an integer. Only codes -10, -11 and 10 show the login
			// object again and go on to the message box, with funcName left empty; any other code
			// returns after logging. Example: msg "-11" parses to -11, passes the check, and leads
			// to the box for ErrorCodeMessage(-11).
			int statusCode = int.Parse(msg);
			if (statusCode != -10 && statusCode != -11 && statusCode != 10)
			{
				return;
			}
			GUILogin loginUI = NGUIMgr.instance.FindUIComponent("GUILogin") as GUILogin;
			loginUI.m_objKakao.SetActiveRecursively(true);
			break;
		}
		case AndroidManager.KakaoRequest.MYINFO:
			AndroidManager.instance.AndroidLog("LocalUserInfo Error, Status Code : " + msg);
			funcName = "OnQuitGame";
			break;
		case AndroidManager.KakaoRequest.FRIENDLIST:
			AndroidManager.instance.AndroidLog("FriendList Error, Status Code : " + msg);
			funcName = "OnQuitGame";
			break;
		case AndroidManager.KakaoRequest.SENDMSG:
			AndroidManager.instance.AndroidLog("KatokMsg Error, Status Code : " + msg);
			funcName = "OnNormal_CANCEL";
			break;
		case AndroidManager.KakaoRequest.LOGOUT:
			AndroidManager.instance.AndroidLog("LOGOUT Error, Status Code : " + msg);
			funcName = "OnNormal_CANCEL";
			break;
		case AndroidManager.KakaoRequest.UNREGISTER:
			AndroidManager.instance.AndroidLog("UNREGISTER Error, Status Code : " + msg);
			funcName = "OnNormal_CANCEL";
			break;
		case AndroidManager.KakaoRequest.SENDPAYMENTINFO:
			AndroidManager.instance.AndroidLog("SENDPAYMENTINFO Error, Status Code : " + msg);
			return;
		}
		// A msg of "false" suppresses the message box. Any other value must be an integer string,
		// because Convert.ToInt32 throws FormatException otherwise.
		if (msg.Equals("false"))
		{
			return;
		}
		// Codes with no mapping become 0 in ErrorCodeMessage; when FindMessageText returns null,
		// the error is only logged.
		string messageText = MessageStringManager.instance.FindMessageText(ErrorCodeMessage(Convert.ToInt32(msg)));
		if (messageText != null)
		{
			GUIMessageBoxElementAddMessageString messageBoxElement = new GUIMessageBoxElementAddMessageString();
			messageBoxElement.m_Type = GUIMessageBox.eBOXTYPE.NORMAL_ONE_BUTTON;
			messageBoxElement.m_DelayTime = 0f;
			messageBoxElement.m_TitleMessageID = 114042;
			messageBoxElement.m_LeftFuncName = funcName;
			messageBoxElement.m_MessageString = messageText;
			NGUIMgr.OpenMessageBox(messageBoxElement);
		}
		else
		{
			AndroidManager.instance.AndroidLog("Not Find MessageTemplate in KakaoErrorCode : " + msg);
		}
	}

	/// <summary>
	/// Returns the login chain to LOGINCHECK and clears the pending send kind and the invite
	/// target, so the next login sequence and the next send both start fresh.
	/// </summary>
	public void ResetData()
	{
		lastReq = AndroidManager.KakaoRequest.LOGINCHECK;
		sendReq = AndroidManager.KakaoMsgReqest.NONE;
		m_SendInviteUserID = string.Empty;
	}

	/// <summary>
	/// Maps an eKakaoSendMSG code to a message-text ID between 114043 and 114062. For example, a
	/// code equal to eKakaoSendMSG.ERROR gives 114045, and any value without a case gives 0.
	/// </summary>
	private int ErrorCodeMessage(int code)
	{
		int result = 0;
		switch ((eKakaoSendMSG)code)
		{
		case eKakaoSendMSG.NOT_SUPPORTED_IN_GUEST_MODE:
			result = 114043;
			break;
		case eKakaoSendMSG.SUCCESS_NOT_VERIFIED:
			result = 114044;
			break;
		case eKakaoSendMSG.ERROR:
			result = 114045;
			break;
		case eKakaoSendMSG.INSUFFICIENT_PERMISSION:
			result = 114046;
			break;
		case eKakaoSendMSG.EXCEED_INVITE_CHAT_LIMIT:
			result = 114047;
			break;
		case eKakaoSendMSG.INVITE_MESSAGE_BLOCKED:
			result = 114048;
			break;
		case eKakaoSendMSG.MESSAGE_BLOCK_USER:
			result = 114049;
			break;
		case eKakaoSendMSG.CHAT_NOT_FOUND:
			result = 114050;
			break;
		case eKakaoSendMSG.UNSUPPORTED_DEVICE:
			result = 114051;
			break;
		case eKakaoSendMSG.UNREGISTERD_USER:
			result = 114052;
			break;
		case eKakaoSendMSG.INVALID_REQUEST:
			result = 114053;
			break;
		case eKakaoSendMSG.DEACTIVATED_USER:
			result = 114054;
			break;
		case eKakaoSendMSG.NOT_FOUND:
			result = 114055;
			break;
		case eKakaoSendMSG.UNDER_MAINTENANCE:
			result = 114056;
			break;
		case eKakaoSendMSG.LOWER_AGE_LIMIT:
			result = 114057;
			break;
		case eKakaoSendMSG.INVALID_PUSH_TOKEN:
			result = 114058;
			break;
		case eKakaoSendMSG.EXCEED_CHAT_LIMIT:
			result = 114059;
			break;
		case eKakaoSendMSG.EXCEED_CHAT_LIMIT_2:
			result = 114060;
			break;
		case eKakaoSendMSG.KAServerErrorNotAuthorized:
			result = 114061;
			break;
		case eKakaoSendMSG.KAServerErrorInvaildGrant:
			result = 114062;
			break;
		default:
			result = 0;
			break;
		}
		return result;
	}
}
