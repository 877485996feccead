/*
 * Runs the client's session with the gate server over ProudNet. NetworkMng creates this class and
 * calls Init, SetServerInfo and Connect in that order. It then calls FrameMove every frame, and
 * that call dispatches connection events and server replies. The replies form one login chain: the
 * join result sets the login screen's state, and the first-login reply stores the login key and
 * asks for the nickname. The nickname replies copy that key into NetworkMng and request the server
 * list. The server-list reply fills NetworkMng's list, picks a game server and raises
 * m_bSetGameCon, which NetworkMng polls to open the game connection.
 */
using System;
using Nettention.Proud;
using Client2Gate;
using Gate2Client;
using UnityEngine;
using System.Net.Sockets;
using System.Collections.Generic;

public class GateClient
{
	/// <summary>
	/// The single ProudNet connection for this session; the proxy and stub below only send and
	/// receive through it after Init attaches them.
	/// </summary>
	private NetClient netClient = new NetClient();

	public Client2Gate.Proxy c2sProxy = new Client2Gate.Proxy();
	public Gate2Client.Stub s2cStub = new Gate2Client.Stub();

	public bool bConnected = false;
	public int nUpdateCount = 0;

	string m_strIP;
	int m_nPort;

	/// <summary>
	/// Raised once AckServerList has chosen a game server; NetworkMng.Update polls it and creates
	/// the game connection if none exists yet.
	/// </summary>
	public bool m_bSetGameCon = false;
	//게임서버로 접속할 정보
	long m_i64LoginKey = -1;
	/// <summary>
	/// AckFirstLogin fills this and the login key above, and the nickname replies copy both into
	/// NetworkMng before the server list is requested.
	/// </summary>
	string m_strUserID;

	public GateClient ()
	{
	}

	/// <summary>
	/// Only stores the address; Connect reads it, so this call must come before Connect.
	/// </summary>
	public void SetServerInfo (string strIP, int nPort)
	{
		m_strIP = strIP;
		m_nPort = nPort;
	}

	public void Init ()
	{
		netClient.UseNetworkerThread = false;

		// Create() 이후 JoinServerComplete로 확보한 Net peer로의 이벤트 핸들러를 설정한다.
		netClient.JoinServerCompleteHandler = OnJoinServerComplete;
		netClient.LeaveServerHandler = OnLeaveServer;
		// 에러, 혹은 일정 조건 충족 시 로그를 받을 수 있다. (선택 사항)
		netClient.ErrorHandler = OnError;
		netClient.WarningHandler = OnWarning;
		netClient.InformationHandler = OnInformation;
		netClient.ExceptionHandler = OnException;

		// Binds the reply handlers before the stub is attached; the Ack methods send their
		// follow-up requests through c2sProxy.
		SetStubDelegate();
		netClient.AttachProxy (c2sProxy);
		netClient.AttachStub (s2cStub);

		//Connect time out time default value is 10s. but, Dbug tool is 1 hour
		netClient.SetDefaultTimeoutTimeMs (3600000);
	}

	void SetStubDelegate ()
	{
		//Add Acknowlege
		s2cStub.AckFirstLogin = AckFirstLogin;
		s2cStub.AckServerList = AckServerList;
		s2cStub.AckLogout = AckLogout;

		//NickName
		s2cStub.AckLoadNickname = AckLoadNickname;
		s2cStub.AckCreateNickname = AckCreateNickname;
		s2cStub.AckRecommendNickName = AckRecommandNickName;
	}

	/// <summary>
	/// The return value only says whether the attempt could start; the join result arrives later in
	/// OnJoinServerComplete, when FrameMove dispatches it.
	/// </summary>
	public bool Connect ()
	{
		// 서버에 연결을 시도한다.
		NetConnectionParam param = new NetConnectionParam ();
		// The protocol version has to match the server's, or the join is refused.
		param.protocolVersion = new Guid ("{0xb638d0b8,0xe0e8,0x49ce,{0xbc,0xd4,0xf4,0x33,0x69,0xfb,0x72,0xd4}}");	// GUID 값은 unique 해야 한다. GUID 생성기를 이용하라.
		// The port is cast to ushort, so a value outside 0 to 65535 wraps around and does not
		// raise an error.
		param.serverPort = (ushort)m_nPort;
		param.serverIP = m_strIP;

		bool bRet = netClient.Connect( param );

		if( !bRet )
		{
			AndroidManager.instance.AndroidLog("Error!!! connect is failed");
			Debug.LogError ("Error!!! connect is failed");
		}
		return bRet;
	}

	/// <summary>
	/// The body is the localized notice text, or a fixed English fallback if the template is
	/// missing, followed on a new line by the ProudNet error type.
	/// </summary>
	void Connect_ErrorPopup( Nettention.Proud.ErrorType ErrorType )
	{
		string str;

		MessageStringData Temp;

		Temp = MessageStringManager.instance.FindMessageTemplate(134008);

		if( Temp == null )
		{
			str = "Connection Fail\n"+ErrorType;
		}else
		{
			//PK_TEXT(ID:0x134008) - "The session will be disconected because there is no response." 
			str = Temp.text_String+"\n"+ErrorType;
		}

		GUIMessageBoxElementAddMessageString element = new GUIMessageBoxElementAddMessageString();
		element.m_Type = GUIMessageBox.eBOXTYPE.NORMAL_ONE_BUTTON;
		element.m_DelayTime = 0.0f;
		element.m_TitleMessageID = 128021;//"Notice"
		element.m_LeftFuncName = "OnNormal_CANCEL"; //기획에서연결팝업 닫기
		element.m_MessageString = str;
		NGUIMgr.OpenMessageBox(element); 
	}

	public void Disconnect ()
	{
		AndroidManager.instance.AndroidLog("GateCon Disconnect");
		netClient.Disconnect ();
	}

	public void FrameMove ()
	{
		// 이벤트 핸들러를 즉시 호출한다.
		netClient.FrameMove ();
	}

	/// <summary>
	/// Acts only while the login screen exists. On success it either starts device authentication
	/// and shows the loading state, or puts the screen back into the login state. Any other error
	/// type shows the connection-failure popup.
	/// </summary>
	void OnJoinServerComplete (ErrorInfo info, ByteArray replyFromServer) 
	{
		AndroidManager.instance.AndroidLog("GateClient OnJoinServerComplete");
		ConnectProgress.instance.SetLabel(TextMessageStringMgr.instance.FindTemplateString(16));
		bConnected = true;

		GUILogin guiLogin = NGUIMgr.instance.FindUIComponent("GUILogin") as GUILogin;
		if (guiLogin != null)
		{
			if (info.errorType == Nettention.Proud.ErrorType.ErrorType_Ok)
			{
				if( ClientGameDefine.instance.m_bKaTokLogin ) // 바로로그인
				{
					AndroidManager.instance.authDeviceCheck();
					guiLogin.SetLoginType( GUILogin.eLOGINTYPE.Loading );
				}else // 플랫폼에러
				{
					MessageStringData Temp;
					Temp = MessageStringManager.instance.FindMessageTemplate(199148);
					// If the template is missing, the method logs and returns, and the screen
					// state is not changed.
					if(Temp == null){
						
						Debug.LogError("MessageStringData is null : ID ==> " + 199148);
						return;
					}

					guiLogin.SetLoginType( GUILogin.eLOGINTYPE.Login );
				}

			}else
			{
				Connect_ErrorPopup( info.errorType );
			}
		}
	}

	/// <summary>
	/// The connection-loss and diagnostic callbacks are bound in Init but do nothing.
	/// </summary>
	void OnLeaveServer (ErrorInfo errorInfo) 
	{
	}

	void OnError (ErrorInfo errorInfo) 
	{
	}

	void OnWarning (ErrorInfo errorInfo) 
	{
	}

	void OnInformation (ErrorInfo errorInfo) 
	{
	}

	void OnException (HostID remote, Exception e) 
	{
	}

	/// <summary>
	/// A nonzero code is reported through CheckErrorCode and stops the chain. Otherwise the key and
	/// user ID are kept, and the auth info from this reply is sent back in the nickname request,
	/// which is answered in AckLoadNickname.
	/// </summary>
	public bool AckFirstLogin (HostID remote, RmiContext rmiContext, int eErrorCode, string strUserID, long i64LoginKey, TCyronexAuthInfo CyronexAuthInfo)
	{
		AndroidManager.instance.AndroidLog("AckFirstLogin from server");
		if( CheckErrorCode((RmiID)2002,eErrorCode) == false )
		{
			return false;
		}
		m_i64LoginKey = i64LoginKey;
		m_strUserID   = strUserID;

		AndroidManager.instance.AndroidLog("CYRONEX GUID :" + CyronexAuthInfo.m_llGUID.ToString());

		// NickName 요청
		NetworkMng.instance.GateCon.c2sProxy.ReqLoadNickname(	HostID.HostID_Server, RmiContext.SecureReliableSend, CyronexAuthInfo );

		return true;
	}

	/// <summary>
	/// Sends the registration ID first. It then rebuilds NetworkMng's server list from new TServer
	/// and TGameServer objects that copy each incoming entry field by field.
	/// </summary>
	public bool AckServerList (HostID remote, RmiContext rmiContext, List<TServer> ServerList)
	{
		string strRegistrationID = AndroidManager.instance.m_RegistrationID;
		NetworkMng.instance.GateCon.c2sProxy.ReqUpdateDeviceID(HostID.HostID_Server, RmiContext.SecureReliableSend, strRegistrationID , (sbyte)20);

		NetworkMng.instance.ReleaseServerList();

		if( ServerList != null )
		{
			for( int i = 0; i < ServerList.Count; i++ )
			{
				TServer Server = new TServer();
				Server.m_sMasterServerIndex = ServerList[i].m_sMasterServerIndex;
				Server.m_sMasterServerMode  = ServerList[i].m_sMasterServerMode;

				Server.m_strServerName = ServerList[i].m_strServerName;
				// A missing game-server list becomes an empty one, so NetworkMng's MOVE_CONNECT
				// search can walk every entry without a null check.
				Server.m_vecGameServer = new List<TGameServer>();
				if( ServerList[i].m_vecGameServer != null )
				{
					for( int j = 0; j < ServerList[i].m_vecGameServer.Count; j++ )
					{
						TGameServer GameServer = new TGameServer();
						GameServer.m_strIP = ServerList[i].m_vecGameServer[j].m_strIP;
						GameServer.m_nPort = ServerList[i].m_vecGameServer[j].m_nPort;
						GameServer.m_sNoofClient = ServerList[i].m_vecGameServer[j].m_sNoofClient;
						GameServer.m_sGameServerIndex = ServerList[i].m_vecGameServer[j].m_sGameServerIndex;

						Server.m_vecGameServer.Add( GameServer );
					}
				}
				NetworkMng.instance.ServerListContainer.Add( Server );				
			}
		}

		// Only the first server group is searched for the least-loaded game server. For example,
		// client counts 30, 12, 12, 40 pick the second entry, because the strict comparison keeps
		// the first of two equal minimums. With no game server in that group, m_bSetGameCon stays
		// false and no game connection starts.
		if( ServerList != null && ServerList.Count > 0 && ServerList[0].m_vecGameServer != null && ServerList[0].m_vecGameServer.Count > 0 )
		{
			//로그인일 경우 현재 유저수가 가장 작은 서버로 들어감
			short sUserCount = ServerList[0].m_vecGameServer[0].m_sNoofClient;
			NetworkMng.instance.m_strGameServerIP = ServerList[0].m_vecGameServer[0].m_strIP;
			NetworkMng.instance.m_nGameServerPort = ServerList[0].m_vecGameServer[0].m_nPort;

			for( int i = 1; i < ServerList[0].m_vecGameServer.Count; i++ )
			{
				if( sUserCount > ServerList[0].m_vecGameServer[i].m_sNoofClient )
				{
					sUserCount = ServerList[0].m_vecGameServer[i].m_sNoofClient;
					NetworkMng.instance.m_strGameServerIP = ServerList[0].m_vecGameServer[i].m_strIP;
					NetworkMng.instance.m_nGameServerPort = ServerList[0].m_vecGameServer[i].m_nPort;
				}
			}
			// The flag is raised before the logout request, so NetworkMng can start the game
			// connection on its next Update while the gate session is still open.
			m_bSetGameCon = true;
			//게이트웨이 서버 끊기위해 logout 으로 들어감
			c2sProxy.ReqLogout(HostID.HostID_Server, RmiContext.ReliableSend, 0);

		}else
		{
			// 서버리스트는 있는데 게임서버 리스트가 없을 수도 있음
			return true;
		}

		return true;
	}

	/// <summary>
	/// Only records that the gate answered the logout, without checking the error code.
	/// NetworkMng.Update disconnects the gate once the game-server logon flag is also set.
	/// </summary>
	public bool AckLogout (HostID remote, RmiContext rmiContext, int nErrorCode)
	{
		NetworkMng.instance.m_bValidLogoutFromGateServer = true;
		return true;
	}

	// 닉네임을 받았다!!
	public bool AckLoadNickname (HostID remote, RmiContext rmiContext, int nErrorCode, TCyronexAuthInfo CyronexAuthInfo, string strNickname )
	{
		// An empty nickname sends the player to nickname entry and saves the auth info in
		// NetworkMng. A present nickname finishes login: it hides the screen, copies the stored
		// key and user ID into NetworkMng and asks for the server list.
		Util.DebugLog("AckLoadNickname");
		if( CheckErrorCode((RmiID)2006, nErrorCode) == false )
		{
			// This code additionally triggers a device-registration call, on top of the popup
			// CheckErrorCode has already shown.
			if( nErrorCode == 134002 ) //2.등록된 단말기가 아닙니다
			{
				
				AndroidManager.instance.requestDeviceKakakoUnregister();//17/01/02 카카오톡 디바이스 등록상태 확인 
			}

			return false;
		}

		GUILogin guiLogin = NGUIMgr.instance.FindUIComponent("GUILogin") as GUILogin;
		if (guiLogin == null)
		{
			Debug.LogError ("GUILogin == null");
			return false;
		}

		//닉네임이 없으면 닉네임 입력 창으로 
		if( string.IsNullOrEmpty(strNickname) )
		{
			NetworkMng.instance.m_CyronexAuthInfo = CyronexAuthInfo;
			guiLogin.SetLoginType( GUILogin.eLOGINTYPE.NickName );
		}else
		{
			NetworkMng.instance.m_strUserNickName = strNickname;
			NetworkMng.instance.m_CyronexAuthInfo = CyronexAuthInfo;
			guiLogin.m_bReqLogin = false;
			guiLogin.m_bLoginComplete = true;

			guiLogin.gameObject.SetActiveRecursively(false);

			NetworkMng.instance.m_i64LoginKey = m_i64LoginKey;
			NetworkMng.instance.m_strUserID   = m_strUserID;

			c2sProxy.ReqServerList(HostID.HostID_Server, RmiContext.ReliableSend);
		}

		return true;
	}

	//닉네임을만들었다!!
	public bool AckCreateNickname (HostID remote, RmiContext rmiContext, int nErrorCode, TCyronexAuthInfo CyronexAuthInfo, string strNickname )
	{

		// Unlike the load reply, errors go to the screen's nickname field and not to a popup.
		// Success does not request the server list here; it moves the screen to the FriendNickName
		// step.
		Util.DebugLog("AckCreateNickname");

		GUILogin guiLogin = NGUIMgr.instance.FindUIComponent("GUILogin") as GUILogin;
		if (guiLogin == null)
		{
			Debug.LogError ("GUILogin == null");
			return false;
		}

		if( nErrorCode != 0 )
		{
			guiLogin.Set_MyNickNameErrorCode(nErrorCode);
			return false;
		}

		

		NetworkMng.instance.m_strUserNickName = strNickname;
		guiLogin.m_bReqLogin = false;
		NetworkMng.instance.m_CyronexAuthInfo = CyronexAuthInfo;
		guiLogin.m_bLoginComplete = true;
		NetworkMng.instance.m_i64LoginKey = m_i64LoginKey;
		NetworkMng.instance.m_strUserID   = m_strUserID;

		guiLogin.SetLoginType(GUILogin.eLOGINTYPE.FriendNickName);

		return true;
	}

	/// <summary>
	/// Returns true only for 0. A negative code shows the quit popup and sets
	/// GameClient.m_bPrepareCloseConnection, but returns before setting that flag if template
	/// 210001 is missing. A positive code looks up a template keyed by the code itself and falls
	/// back to the PK_RESULT name; for example, code 5 shows template 5 if it exists.
	/// </summary>
	public bool CheckErrorCode(RmiID Packet, int nErrorCode)
	{
		if( nErrorCode != 0 )
		{
			if( nErrorCode < 0 )//PK_RESULT에서 음수는 클라이언트에서도 시스템 메시지 팝업이 되야함
			{
				Debug.LogError (Packet.ToString() + "-->" + ((PK_RESULT)nErrorCode).ToString());
				MessageStringData Message_String = MessageStringManager.instance.FindMessageTemplate(210001);
				if( Message_String != null )
				{
						NGUIMgr.OpenMessageBox(Message_String.text_String, "OnQuitGame");
				}else
				{
						Debug.LogError ("Not Found Message 210001");
						return false;
				}
				GameClient.m_bPrepareCloseConnection = true;
			}else//msg.xls에 정의되어 있지 않으면 에러코드 Popup
			{
				Debug.LogError (Packet.ToString() + "-->" + ((PK_RESULT)nErrorCode).ToString());
				MessageStringData Message_String = MessageStringManager.instance.FindMessageTemplate(nErrorCode);
				if( Message_String == null )
				{
					NGUIMgr.OpenMessageBox(((PK_RESULT)nErrorCode).ToString());
				}else
				{
					NGUIMgr.OpenMessageBox(Message_String.text_String);
				}
			}
			return false;
		}
		return true;
	}

	/// <summary>
	/// Bound to the stub's AckRecommendNickName. On success it hides the login screen, copies the
	/// stored key and user ID into NetworkMng and requests the server list, which rejoins the path
	/// a loaded nickname takes.
	/// </summary>
	public bool AckRecommandNickName (HostID remote, RmiContext rmiContext, int nErrorCode )
	{
		Util.DebugLog("AckRecommandNickName");
		GUILogin guiLogin = NGUIMgr.instance.FindUIComponent("GUILogin") as GUILogin;
		if (guiLogin == null)
		{
			Debug.LogError ("GUILogin == null");
			return false;
		}
		if( nErrorCode != 0 )
		{
			//닉네임 fail
			guiLogin.Set_FriendNickNameErrorCode(nErrorCode);
			return false;
		}



		guiLogin.gameObject.SetActiveRecursively(false);
		guiLogin.m_bLoginComplete = true;

		guiLogin.gameObject.SetActiveRecursively(false);

		NetworkMng.instance.m_i64LoginKey = m_i64LoginKey;
		NetworkMng.instance.m_strUserID   = m_strUserID;

		c2sProxy.ReqServerList(HostID.HostID_Server, RmiContext.ReliableSend);

		return true;
	}

}
