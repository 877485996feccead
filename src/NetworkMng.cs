/*
 * A Unity singleton, kept across scene loads, that owns the gate and game connections and moves
 * the player between them. Each Update pumps the gate connection and opens the game connection
 * once the gate has picked a server. It drops the gate once the gate logout and the game-server
 * logon are both flagged. It then runs a per-frame state machine for moving between game servers
 * and pumps the game connection. GateClient writes the chosen server address, login key, user ID
 * and nickname into the public fields here, and CreateGameCon reads the address from them.
 */
using Nettention.Proud;
using Client2Client;
using System.Collections.Generic;
using UnityEngine;
public class NetworkMng : MonoBehaviour
{
	public TCyronexAuthInfo m_CyronexAuthInfo = new TCyronexAuthInfo();	// CYRONEX 인증 정보

	public GateClient GateCon;
	public GameClient GameCon;

	public string m_strUserID;
	public string m_strPassword;
	public long   m_llCharSN;

	public string m_strGameServerIP;
	public int    m_nGameServerPort;


	public bool UseNetworkMode;

	public enum SERVER_MOVE_STATE	{NONE = 0, MOVE_OUT, MOVE_CONNECT, MOVE_IN};
	public bool m_bLogonToMasterServer = false;
	public int  m_sGameServerIndex = 0;
	public bool m_ActivePakectTime = false;

	public bool m_bValidLogoutFromGateServer = false;
	public bool m_bIsDebugMessage = false;
	private float m_fDebugTime = 0.0f;

	
	/// <summary>
	/// Default gate endpoint read by CreateGateCon; being public fields, these can be set in the
	/// Unity inspector.
	/// </summary>
	public string m_strGateServerIP   = "172.20.3.18";
	public int    m_nGateServerPort   = 31031;
	public long m_i64LoginKey = -1;
	public string m_strUserNickName;

	/// <summary>
	/// Filled by GateClient.AckServerList and searched by the MOVE_CONNECT step of Update.
	/// </summary>
	public List<TServer> ServerListContainer = new List<TServer>();

	public ClientGameNetworkProcess m_GNProcess = new ClientGameNetworkProcess();
	public P2PClientGameNetworkProcess m_P2PGNProcess = new P2PClientGameNetworkProcess();

	/// <summary>
	/// Advanced by Update: MOVE_OUT drops the game connection, and MOVE_CONNECT looks up
	/// m_sMoveGameServerIndex in ServerListContainer and reconnects to the matching server.
	/// </summary>
	public SERVER_MOVE_STATE ServerMoveState = SERVER_MOVE_STATE.NONE;
	public short m_sMoveGameServerIndex = 0;
	public int m_nMoveGameServerStageUID = 0;

	private static NetworkMng s_instance = null;
	/// <summary>
	/// Falls back to a scene search and then to creating a new object, so a caller gets a component
	/// even before Awake has run.
	/// </summary>
	public static	NetworkMng	instance {
		get {
			if( null == s_instance ) {
				s_instance = FindObjectOfType(typeof(NetworkMng)) as NetworkMng;
				if( null == s_instance ) {
					Debug.LogError(  "NetworkMng" );
					s_instance = new GameObject("NetworkMngContainer").AddComponent(typeof(NetworkMng)) as NetworkMng;
				}
			}

			return s_instance;
		}
	}

	/// <summary>
	/// Closes the gate before the game connection and sets the list to null, whereas ResetData
	/// keeps an empty list.
	/// </summary>
	public void OnApplicationQuit()
	{
		if( GateCon != null )
		{
			GateCon.Disconnect();
			GateCon = null;
		}

		if( GameCon != null )
		{
			GameCon.Disconnect("Quit");
			GameCon = null;
		}

		if( ServerListContainer != null )
		{
			ServerListContainer.Clear();
			ServerListContainer = null;
		}
	}

	/// <summary>
	/// Clears session state and drops both connections. m_i64LoginKey and m_CyronexAuthInfo are kept.
	/// </summary>
	public void ResetData()
	{
		m_strGameServerIP = "";
		m_nGameServerPort = 0;
		m_bLogonToMasterServer = false;
		m_sGameServerIndex = 0;
		m_bValidLogoutFromGateServer = false;
		m_strUserNickName = "";

		if( GateCon != null )
		{
			GateCon.Disconnect();
			GateCon = null;
		}

		if( GameCon != null )
		{
			GameCon.Disconnect();
			GameCon = null;
		}

		// The list is emptied but kept, so a later AckServerList can refill it.
		if( ServerListContainer != null )
		{
			ServerListContainer.Clear();
		}
	}

	void Start ()
	{
		if( !UseNetworkMode )
			return;

		// The debug timer starts here, so the elapsed times logged by the two Create methods are
		// measured from Start.
		if( m_bIsDebugMessage )
			m_fDebugTime = Time.time;

		// Keeps Update, and with it the connection pumping, running while the app is in the
		// background.
		Application.runInBackground = true;
	}

	/// <summary>
	/// Clears each entry's game-server list and then the outer list, leaving the container empty
	/// but not null.
	/// </summary>
	public void ReleaseServerList()
	{
		if( ServerListContainer != null )
		{
			for( int i = 0; i < ServerListContainer.Count; i++ )
			{
				TServer Info = ServerListContainer[i];
				if( Info.m_vecGameServer != null )
					Info.m_vecGameServer.Clear();
			}
			ServerListContainer.Clear();
		}
	}

	/// <summary>
	/// Runs Init, SetServerInfo and Connect in the order GateClient needs, using this object's gate
	/// endpoint.
	/// </summary>
	public void CreateGateCon()
	{
		if( !UseNetworkMode )
			return;
		GateCon = new GateClient();
		
		if( m_bIsDebugMessage )
		{
			float fTimePass = Time.time - m_fDebugTime;
			Util.DebugLog(" GateCon.Connect() Time is " + fTimePass);
		}
		AndroidManager.instance.AndroidLog(instance.m_strGateServerIP.ToString());
		AndroidManager.instance.AndroidLog(instance.m_nGateServerPort.ToString());

		AndroidManager.instance.AndroidLog("~~~~~~~APP_ID: "+AndroidManager.instance.m_AppID +"~~~~~~~");
		AndroidManager.instance.AndroidLog("~~~~~~~Device_ID: "+AndroidManager.instance.m_DeviceID +"~~~~~~~");

		GateCon.Init();
		GateCon.SetServerInfo( m_strGateServerIP, m_nGateServerPort);
		GateCon.Connect();
	}

	/// <summary>
	/// The first instance to wake is kept across scene loads; a later one is not registered, so the
	/// instance getter goes on returning the first.
	/// </summary>
	public void Awake()
	{
		if( null == s_instance ) {
			DontDestroyOnLoad(this);
			s_instance = this;
		}
	}

	/// <summary>
	/// Reads m_strGameServerIP and m_nGameServerPort, which AckServerList or the MOVE_CONNECT step
	/// set, so they must be filled before this runs.
	/// </summary>
	public void CreateGameCon()
	{
		if( !UseNetworkMode )
			return;
		if( m_bIsDebugMessage )
		{
			float fTimePass = Time.time - m_fDebugTime;
			Util.DebugLog(" GameCon.Connect()  Time is " + fTimePass);
		}
		
		GameCon = new GameClient();
		GameCon.Init();
		GameCon.SetServerInfo( m_strGameServerIP, m_nGameServerPort);
		GameCon.Connect();
	}

	void Update ()
	{
		if( !UseNetworkMode )
			return;

		if( GateCon != null )
		{
			// Pumping first lets this frame's replies, such as the server list, set the flags
			// checked just below.
			GateCon.FrameMove();
			//게이트웨이 서버로 접속후 GUI Click( ex:loging, serverlist )에 error가 없으면 게임서버로 이동
			if( GateCon.m_bSetGameCon == true && GameCon == null )
			{
				// The GameCon null check stops a second game connection from being created on
				// later frames while m_bSetGameCon stays true.
				CreateGameCon();
			}

			//게임서버 로그인 하면 끊기게 수정
			if( m_bValidLogoutFromGateServer == true && m_bLogonToMasterServer == true )
			{
				// Requires both flags: the gate's logout reply and a logon on the game server.
				GateCon.Disconnect();
				GateCon = null;
			}
		}

		//0:NONE
		//1:MOVE_OUT
		//2:MOVE_CONNECT
		//3:MOVE_IN
		if( (int)ServerMoveState > 0 )
		{
			// MOVE_OUT and MOVE_CONNECT each take one frame; no case here handles MOVE_IN, so the
			// switch does nothing in that state.
			switch(ServerMoveState)
			{
			case SERVER_MOVE_STATE.MOVE_OUT:
				GameCon.Disconnect();
				GameCon = null;
				ServerMoveState = SERVER_MOVE_STATE.MOVE_CONNECT;
				break;
			case SERVER_MOVE_STATE.MOVE_CONNECT:
				// GameServer List 에서 IP 를 찾는다
				bool bGameSvrFind = false;
				for (int i = 0; i < ServerListContainer.Count; i++)
				{
					TServer Info = ServerListContainer[i];
					// Each entry's game-server list is non-null, because AckServerList creates an
					// empty one when none arrives.
					for (int j = 0; j < Info.m_vecGameServer.Count; j++)
					{					
						if (Info.m_vecGameServer[j].m_sGameServerIndex == NetworkMng.instance.m_sMoveGameServerIndex)
						{
							ServerMoveState = SERVER_MOVE_STATE.MOVE_IN;
							m_strGameServerIP = Info.m_vecGameServer[j].m_strIP;
							m_nGameServerPort = Info.m_vecGameServer[j].m_nPort;
							CreateGameCon();
							bGameSvrFind = true;
							break;
						}
					}
					// If no server has the index, the state stays MOVE_CONNECT and the search runs
					// again on the next frame.
					if (true == bGameSvrFind)
						break;
				}
				break;	
			}
		}

		if( GameCon != null )
		{
			// Pumped after the move step, so a connection created in MOVE_CONNECT is serviced in
			// the same frame.
			GameCon.FrameMove();
		}
	}

}
