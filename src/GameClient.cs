/*
 * Wraps one Proud NetClient connection to a game server for the Unity client. Init wires the
 * connection, error and P2P-membership handlers, binds the server-to-client and client-to-client
 * stub methods to handlers on NetworkMng, and attaches the proxies and stubs; Connect then opens
 * the session to the address stored by SetServerInfo. FrameMove must run every frame: it advances
 * the reconnect timer, pumps the library so received messages and events reach the handlers,
 * refreshes ping figures and drives a heartbeat. The heartbeat sends a ping request every 3
 * seconds and counts unanswered ones. AckPingTime clears that count, while too many misses, or a
 * leave not flagged as intended, switch to reconnect mode, which retries Connect every 2 seconds
 * until OnJoinServerComplete sends a login, relogin or move-in request and clears the reconnect
 * state.
 */
using UnityEngine;
using System;


using Nettention.Proud;

using Client2Client;
using System.Collections.Generic;
using System.Text;
using Game2Client;

/// <summary>
/// Holds the state of one connection; the static m_bPrepareCloseConnection is the only state shared
/// between instances, and once set it silences the reconnect, heartbeat and join paths of all of
/// them.
/// </summary>
public class GameClient
{
    /// <summary>
    /// Set to true in OnJoinServerComplete once a join returns ErrorType.Ok.
    /// </summary>
    public bool bConnected = false;			// 서버 접속 여부 (UNET의 Connected 여부와 동일함.)
    public int nUpdateCount = 0;				// 서버에 붙어있는 동안 UPDATE 들어 옴.


	/// <summary>
	/// Refreshed by UpdatePingTime roughly every 3 seconds and copied into PartyMgr at the same
	/// time.
	/// </summary>
	public uint nServerPingTimeMilisec = 0;		// 서버의 핑(밀리세컨드)
	/// <summary>
	/// Read on every Connect call, so SetServerInfo must run before the first Connect, and any
	/// change also redirects later reconnect attempts.
	/// </summary>
	private string m_strIP;						// 게임서버 IP
	private int m_nPort;						// 게임서버 Port

    /// <summary>
    /// Every proxy and stub below is attached to this client in Init; nothing is sent or received
    /// through them before that.
    /// </summary>
    public NetClient netClient = new NetClient();
    public NetClientStats m_netClientStats = new NetClientStats();

	// 할당
	public GameProxy c2sProxy = new GameProxy();		// 클라이언트 to 서버
	/// <summary>
	/// Besides receiving server calls, its m_nWaitRmiID is sent back to the server in the relogin
	/// request.
	/// </summary>
	public GameStub s2cStub = new GameStub();			// 서버 to 클라이언트

	/// <summary>
	/// Attached in Init together with c2sProxy; its counterpart c2cStub routes peer messages
	/// through SetStubDelegateC2C.
	/// </summary>
	public Client2Client.Proxy c2cProxy = new Client2Client.Proxy();				// P2P 클라이언트 to 클라이언트
	public Client2Client.Stub c2cStub = new Client2Client.Stub();					// P2P 서버 to 클라이언트

	/// <summary>
	/// Gates only the Util.DebugLog output; OnError and OnException log through Debug.LogError
	/// whatever this is set to.
	/// </summary>
	public bool m_DebugMessage = false;				// 디버그 메시지 출력 여부
    	
	//----------------------------------------------------------------------//
	// Reconnect
	//----------------------------------------------------------------------//
	public int m_nReconnectIntervalSec = 2;			// 설명 : 재접속을 위한 지연 시간.	// default : 2
	/// <summary>
	/// Compared with m_nReconnectTryCount; at the 2-second interval, 300 tries keep retrying for at
	/// least about 600 seconds before the quit message appears.
	/// </summary>
	public int m_nReconnectMaxCount = 300;			// 설명 : 재 접속 시도 횟수.
	/// <summary>
	/// While true, OnLeaveServer ignores a leave and no reconnect begins; InitReconnectVariable
	/// sets it back to false.
	/// </summary>
	public bool m_bValidDisconnected = false;		// 디스 컨넥트가 강제 일때 TRUE;
	/// <summary>
	/// True hands control to UpdateReconnect and pauses UpdateHeartBeat; OnLeaveServer and the
	/// heartbeat limit set it, and a successful join or giving up clears it.
	/// </summary>
	public bool m_bReconnecting = false;			// 재접속 중이다.
	/// <summary>
	/// Seconds accumulated since the last reconnect attempt, measured against
	/// m_nReconnectIntervalSec.
	/// </summary>
	public float m_ReconnectTime = 0.0f;			// 재접속 중 진행 시간

	public int m_nReconnectTryCount = 0;			// 재접속을 시도한 횟수.
    //----------------------------------------------------------------------//

	public bool m_bDiscFromGate = false;			// 게이트에서 디스컨넥트가 일어났는가?
	//----------------------------------------------------------------------//
	// 서버와의 ping 시간 체크.
	public float m_UpdatePingTime = 0.0f;
	/// <summary>
	/// Seconds since the last heartbeat ping request; reset when a request is sent, on Connect, on
	/// a successful join and when the limit is hit.
	/// </summary>
	public float m_fUpdateHeartBeat = 0.0f;
	/// <summary>
	/// Number of 3-second ping requests sent since the last AckPingTime reply.
	/// </summary>
	private int m_nHeartBeat = 0;					// 하트 비트에 맞게 오지 않은 횟수.
	/// <summary>
	/// Reconnect starts only once the miss count exceeds this value, that is at 11.
	/// </summary>
	private int m_nHeartBeatLimit = 10;				// 하트 비트에 맞게 오지 않은 횟수 한도.

	//----------------------------------------------------------------------//
	// 예러
	public delegate bool OnCallbackReconnectDelegate();
	public OnCallbackReconnectDelegate OnCallbackReconnect = null;
	//----------------------------------------------------------------------//
	public static bool m_bPrepareCloseConnection = false;
    	
	/// <summary>
	/// Accessors for the miss counter; UpdateHeartBeat raises it and AckPingTime resets it.
	/// </summary>
	public int GetHeartBeat()
	{
		return m_nHeartBeat;
	}
	public void IncHeartBeat()
	{
		m_nHeartBeat++;
	}
	public void DecHeartBeat()
	{
		m_nHeartBeat--;
	}
	public void InitHeartBeat()
	{
		m_nHeartBeat = 0;
	}

	/// <summary>
	/// Only stores the address; it takes effect at the next Connect, including the one made by a
	/// reconnect attempt.
	/// </summary>
	public void SetServerInfo( string strIP, int nPort )
	{
		m_strIP = strIP;
		m_nPort = nPort;
	}

    /// <summary>
    /// Must run once before Connect. It reads NetworkMng.instance.m_GNProcess and m_P2PGNProcess,
    /// so both must already exist. Each method group becomes a delegate bound to the object present
    /// now, so replacing either object later does not reach these stubs.
    /// </summary>
    public void Init()
	{
		// must be called
        netClient.UseNetworkerThread = false;
        
		// 연결 접속 관련
        netClient.JoinServerCompleteHandler = OnJoinServerComplete;
        // A leave not flagged by m_bValidDisconnected starts the reconnect loop through
        // OnLeaveServer.
        netClient.LeaveServerHandler = OnLeaveServer;
		
		// Proud 관련
		netClient.ErrorHandler			= OnError;
		netClient.WarningHandler		= OnWarning;
		netClient.InformationHandler	= OnInformation;
		netClient.ExceptionHandler		= OnException;

		//-----------------------------------------------------------------------//
		// P2P Member 업데이트 관련
		//-----------------------------------------------------------------------//
		netClient.P2PMemberJoinHandler  = OnP2PGroup_MemberJoin;
		// Join and leave events keep the party member list in PartyMgr in step with the P2P group.
		netClient.P2PMemberLeaveHandler = OnP2PMemberLeaveHandler;
		//-----------------------------------------------------------------------//

		SetStubDelegateS2C();
		SetStubDelegateC2C();

		netClient.AttachProxy(c2cProxy);
		netClient.AttachProxy(c2sProxy);
        netClient.AttachStub(s2cStub);
		netClient.AttachStub(c2cStub);

		// Starts the instance outside reconnect mode with a 2-second interval and zero tries.
		InitReconnectVariable();


		// 60분
        netClient.SetDefaultTimeoutTimeMs(3600000);
		// The library timeout is set to 3,600,000 ms (60 minutes); the heartbeat in
		// UpdateHeartBeat starts a reconnect after about 33 silent seconds, far sooner.
		m_UpdatePingTime = 0.0f;
		m_fUpdateHeartBeat = 0.0f;
		m_nHeartBeat = 0;
	}

	/// <summary>
	/// Also restores the 2-second interval, overwriting any value set on m_nReconnectIntervalSec
	/// from outside.
	/// </summary>
	public void InitReconnectVariable()
	{
		m_bValidDisconnected = false;
		m_bReconnecting = false;
		m_nReconnectIntervalSec = 2;		// 2초
		m_nReconnectTryCount = 0;			// 재 접속 시도 횟수.
		m_ReconnectTime = 0.0f;
	}

	//----------------------------------------------------------------------//
	// 설명 : 재접속 시도를 처리해주는 함수. 접속이 끊겼을 떄 재접속 시도 횟수 만큼 시도되다가 횟수를 초과하게 되면 종료 메시지를 띄우도록
	//        한다. (2018.07.27)
	public void UpdateReconnect()
	{
		// After the last retry has failed, the static flag stops all further attempts from every
		// instance.
		if( m_bPrepareCloseConnection == true ) return;
		if ( m_bReconnecting == false ) return;
		// Example: at 0.5-second frames and a 2-second interval, the time reaches 2.0 on the
		// fourth frame and one attempt is made.
		m_ReconnectTime += Time.deltaTime;
		if (m_ReconnectTime >= m_nReconnectIntervalSec)
		{
			if (m_nReconnectTryCount < m_nReconnectMaxCount)
			{
				// The timer is reset and the try counted before the message lookup, so a missing
				// message entry uses up a try without calling Connect.
				m_ReconnectTime = 0.0f;
				m_nReconnectTryCount++;

				MessageStringData msgStringData = MessageStringManager.instance.FindMessageStringData(119020);

				if (msgStringData == null)
				{
					Debug.LogError("MessageStringData == null");
					return;
				}

				// Shows the reconnect popup for every attempt; OnJoinServerComplete or AckPingTime
				// closes it again.
				ReConnect.instance.Open(true);
				ReConnect.instance.SetLabel(msgStringData.text_String);

				//재접속의 다른 처리는 접속에 성공했을때 처리한다.
				bool bConnect = Connect();
			}
			else
			{
				// 클로즈 접속으로 처리한다

				m_bPrepareCloseConnection = true;	//종료를 좀 빨리 감지시킨다.

				// Clearing m_bReconnecting makes this give-up branch run only once; the static
				// flag then keeps UpdateReconnect from restarting.
				InitReconnectVariable();

				// 서버 이동 중 일 때 다시 접속 할 필요 없음.
				if( NetworkMng.instance.ServerMoveState != NetworkMng.SERVER_MOVE_STATE.MOVE_OUT )
				{
					// Skipped while the server move state is MOVE_OUT, because the client is
					// leaving this server anyway.
					ReConnect.instance.Open(false);

					MessageStringData strData = MessageStringManager.instance.FindMessageTemplate(210001);

					// Falls back to showing the raw key "210001" when the template is missing; the
					// box names OnQuitGame as its handler.
					NGUIMgr.OpenMessageBox(strData == null ? "210001" : strData.text_String, "OnQuitGame");
				}
			}
		}// if (m_ReconnectTime >= m_nReconnectIntervalSec)
	}



	/// <summary>
	/// Routes each server-to-client call on s2cStub to a handler on
	/// NetworkMng.instance.m_GNProcess; only AckPingTime is handled in this class.
	/// </summary>
	private void SetStubDelegateS2C()
	{
		s2cStub.AckLogin			= NetworkMng.instance.m_GNProcess.NetworkProcess_Recv_AckLogin;

		// 재 접속을 위해 새로 추가.
		s2cStub.AckReLogin			= NetworkMng.instance.m_GNProcess.NetworkProcess_Recv_AckReLogin;
		s2cStub.AckNpcDieAfterDisconnect	= NetworkMng.instance.m_GNProcess.NetworkProcess_Recv_AckNpcDieAfterDisconnect;

		s2cStub.AckFriendsInfoKaTok	= NetworkMng.instance.m_GNProcess.NetworkProcess_Recv_AckFriendsInfoKaTok;
		s2cStub.AckFriendsInfoBuddy	= NetworkMng.instance.m_GNProcess.NetworkProcess_Recv_AckFriendsInfoBuddy;

		s2cStub.AckLoadClientInfo	= NetworkMng.instance.m_GNProcess.NetworkProcess_Recv_AckLoadClientInfo;

		s2cStub.AckStageInfo = NetworkMng.instance.m_GNProcess.NetworkProcess_Recv_AckStageInfo;

		s2cStub.AckMoveOutGameSvr = NetworkMng.instance.m_GNProcess.NetworkProcess_Recv_AckMoveOutGameSvr;
		s2cStub.AckMoveInGameSvr = NetworkMng.instance.m_GNProcess.NetworkProcess_Recv_AckMoveInGameSvr;

		s2cStub.AckLoadStage	= NetworkMng.instance.m_GNProcess.NetworkProcess_Recv_AckLoadStage;
		s2cStub.AckMoveOutStage	= NetworkMng.instance.m_GNProcess.NetworkProcess_Recv_AckMoveOutStage;
		s2cStub.AckMoveInStage	= NetworkMng.instance.m_GNProcess.NetworkProcess_Recv_AckMoveInStage;

		s2cStub.AckMoveOutGameSvr = NetworkMng.instance.m_GNProcess.NetworkProcess_Recv_AckMoveOutGameSvr;
		s2cStub.AckMoveInGameSvr = NetworkMng.instance.m_GNProcess.NetworkProcess_Recv_AckMoveInGameSvr;

		s2cStub.Add_CHAR_Object		= NetworkMng.instance.m_GNProcess.NetworkProcess_Recv_Add_CHAR_Object;
		s2cStub.Del_CHAR_Object		= NetworkMng.instance.m_GNProcess.NetworkProcess_Recv_Del_CHAR_Object;
		s2cStub.AckMovePos			= NetworkMng.instance.m_GNProcess.NetworkProcess_Recv_AckMovePos;


		s2cStub.AckUpdateItem		= NetworkMng.instance.m_GNProcess.NetworkProcess_Recv_AckUpdateItem;
		s2cStub.AckDeleteItem		= NetworkMng.instance.m_GNProcess.NetworkProcess_Recv_AckDeleteItem;
		s2cStub.AckEquipItem		= NetworkMng.instance.m_GNProcess.NetworkProcess_Recv_AckEquipItem;


		s2cStub.AckUseItem			= NetworkMng.instance.m_GNProcess.NetworkProcess_Recv_AckUseItem;
		s2cStub.AckPickupItem		= NetworkMng.instance.m_GNProcess.NetworkProcess_Recv_AckPickupItem;

		s2cStub.AckUpdataAppearence		= NetworkMng.instance.m_GNProcess.NetworkProcess_Recv_AckUpdataAppearence;
		s2cStub.AckRemoveAppearence		= NetworkMng.instance.m_GNProcess.NetworkProcess_Recv_AckRemoveAppearence;
		// 스테이지간 이동 (HPWAR_GAME_START)
		s2cStub.AckMoveOutZone		= NetworkMng.instance.m_GNProcess.NetworkProcess_Recv_AckMoveOutZone;
		s2cStub.AckLoadZone			= NetworkMng.instance.m_GNProcess.NetworkProcess_Recv_AckLoadZone;
		s2cStub.AckMoveInZone		= NetworkMng.instance.m_GNProcess.NetworkProcess_Recv_AckMoveInZone;

		s2cStub.AckCreateWaitRoom	= NetworkMng.instance.m_GNProcess.NetworkProcess_Recv_AckCreateWaitRoom;
		s2cStub.AckUpdateWaitRoom	= NetworkMng.instance.m_GNProcess.NetworkProcess_Recv_AckUpdateWaitRoom;
		s2cStub.AckWaitRoomList		= NetworkMng.instance.m_GNProcess.NetworkProcess_Recv_AckWaitRoomList;
		s2cStub.AckJoinWaitRoom		= NetworkMng.instance.m_GNProcess.NetworkProcess_Recv_AckJoinWaitRoom;
			
		s2cStub.AddJoinedObjectID	= NetworkMng.instance.m_GNProcess.NetworkProcess_Recv_AddJoinedObjectID;

		s2cStub.AckStartDungeon		= NetworkMng.instance.m_GNProcess.NetworkProcess_Recv_AckStartDungeon;
		s2cStub.AckEndDungeon		= NetworkMng.instance.m_GNProcess.NetworkProcess_Recv_AckEndDungeon;

		s2cStub.AckLeaveWaitRoom	= NetworkMng.instance.m_GNProcess.NetworkProcess_Recv_AckLeaveWaitRoom;
		s2cStub.NtcChangeDungeonMaster	= NetworkMng.instance.m_GNProcess.NetworkProcess_Recv_NtcChangeDungeonMaster;
		
		s2cStub.NtcNpcItemDrop			= NetworkMng.instance.m_GNProcess.NetworkProcess_Recv_NtcNpcItemDrop;
		
		
		s2cStub.AckNpcDie				= NetworkMng.instance.m_GNProcess.NetworkProcess_Recv_AckNpcDie;
		// The server respawn notice goes to the m_GNProcess method named Recv_P2PNpcRegen, which
		// is a different object from the peer handler bound to c2cStub.P2PNpcRegen.
		s2cStub.NtcReSpawnNpc			= NetworkMng.instance.m_GNProcess.Recv_P2PNpcRegen;
		s2cStub.NtcCharLevelUp			= NetworkMng.instance.m_GNProcess.NetworkProcess_Recv_NtcCharLevelUp;

		s2cStub.AckPortal				= NetworkMng.instance.m_GNProcess.NetworkProcess_Recv_AckPortal;

		s2cStub.AckDamageCheck			= NetworkMng.instance.m_GNProcess.NetWorkProcess_Recv_AckDamageCheck;
		s2cStub.NtcZoneReadyToRun		= NetworkMng.instance.m_GNProcess.NetworkProcess_Recv_NtcZoneReadyToRun;
		s2cStub.NtcZoneClear			= NetworkMng.instance.m_GNProcess.NetworkProcess_Recv_NtcZoneClear;
		
		s2cStub.AckLearnSkill			= NetworkMng.instance.m_GNProcess.NetworkProcess_Recv_LearnSkill;
		s2cStub.AckCharDie				= NetworkMng.instance.m_GNProcess.NetworkProcess_Recv_AckCharDie;
		s2cStub.AckCharResurrection		= NetworkMng.instance.m_GNProcess.NetworkProcess_Recv_AckCharResurrection;
		s2cStub.NtcApplyBuff			= NetworkMng.instance.m_GNProcess.NetworkProcess_Recv_NtcApplyBuff;
		s2cStub.NtcRemoveBuff			= NetworkMng.instance.m_GNProcess.NetworkProcess_Recv_NtcRemoveBuff;
		
		s2cStub.NtcUpdateParamIntValue1		= NetworkMng.instance.m_GNProcess.NetworkProcess_Recv_NtcUpdateParamIntValue1;
		s2cStub.NtcUpdateParamIntValue1WithStatusTID = NetworkMng.instance.m_GNProcess.NetworkProcess_Recv_NtcUpdateParamIntValue1WithStatusTID;
		s2cStub.NtcStageClearRank			= NetworkMng.instance.m_GNProcess.NetworkProcess_Recv_NtcStageClearRank;
		s2cStub.AckUseSkill					= NetworkMng.instance.m_GNProcess.NetworkProcess_Recv_AckUseSkill;
        
		s2cStub.UpdateStatusParamIndexF        = NetworkMng.instance.m_GNProcess.NetworkProcess_Recv_UpdateStatusParamIndexF;
        s2cStub.UpdateStatusParamIndexWithStatusTID = NetworkMng.instance.m_GNProcess.NetworkProcess_Recv_UpdateStatusParamIndexWithStatusTID;
		s2cStub.NtcStageClearRewardItem					= NetworkMng.instance.m_GNProcess.NetworkProcess_Recv_NtcStageClearRewardItem;
		s2cStub.NtcSelectRewardItem						= NetworkMng.instance.m_GNProcess.NetworkProcess_Recv_NtcSelectRewardItem;
		s2cStub.AckAcquireRewardItem					= NetworkMng.instance.m_GNProcess.NetworkProcess_Recv_AckAcquireRewardItem;
		s2cStub.AckForcedMove2Town						= NetworkMng.instance.m_GNProcess.NetWorkProcess_Recv_AckForcedMove2Town;

		s2cStub.NtcStartItemCoolTime					= NetworkMng.instance.m_GNProcess.NetworkProcess_Recv_NtcStartItemCoolTime;
		s2cStub.NtcEndItemCoolTime						= NetworkMng.instance.m_GNProcess.NetworkProcess_Recv_NtcEndItemCoolTime;


		// 채팅
		s2cStub.AckNpcDisappear							= NetworkMng.instance.m_GNProcess.NetworkProcess_Recv_AckNpcDisappear;

		s2cStub.AckChat									= NetworkMng.instance.m_GNProcess.NetworkProcess_Recv_AckChat;
		s2cStub.AckChannelNum							= NetworkMng.instance.m_GNProcess.NetworkProcess_Recv_AckChannelNum;
		s2cStub.NtcShoutMessage							= NetworkMng.instance.m_GNProcess.NetworkProcess_Recv_NtcShoutMessage;

		s2cStub.AckQuickSlotUpdate						= NetworkMng.instance.m_GNProcess.NetworkProcess_Recv_AckQuickSlotUpdate;
		s2cStub.AckInitSkill							= NetworkMng.instance.m_GNProcess.NetworkProcess_Recv_AckInitSkill;

		s2cStub.NtcJoinerSkillData						= NetworkMng.instance.m_GNProcess.NetworkProcess_Recv_JoinerSkillData;

		s2cStub.AckQuickSlotUpdateAll					= NetworkMng.instance.m_GNProcess.NetworkProcess_Recv_AckQuickSlotUpdateAll;
		

		// 리덕스 하트
		s2cStub.NtcStartHeart							= NetworkMng.instance.m_GNProcess.NetworkProcess_Recv_NtcStartHeart;		//친구하트 관련
		s2cStub.AckSendHeart							= NetworkMng.instance.m_GNProcess.NetworkProcess_Recv_AckSendHeart;
		s2cStub.AckHeartPostInfo						= NetworkMng.instance.m_GNProcess.NetworkProcess_Recv_AckHeartPostInfo;	//개인별 하트 정보를 갱신시킨다.
		s2cStub.AckGetHeartToPost						= NetworkMng.instance.m_GNProcess.NetworkProcess_Recv_AckGetHeartToPost;
		s2cStub.AckGetAllHeartToPost					= NetworkMng.instance.m_GNProcess.NetworkProcess_Recv_AckGetAllHeartToPost;

		s2cStub.AckInValidFriendInfo		= NetworkMng.instance.m_GNProcess.NetworkProcess_Recv_AckInValidFriendInfo;
		s2cStub.AckInviteFriend				= NetworkMng.instance.m_GNProcess.NetworkProcess_Recv_AckInviteFriend;

		s2cStub.AckBuyItem					= NetworkMng.instance.m_GNProcess.NetworkProcess_Recv_AckBuyItem;

		// 워게임 최고점수.
		s2cStub.NtcResultPoint							= NetworkMng.instance.m_GNProcess.NetworkProcess_Recv_NtcResultPoint;
		s2cStub.NtcBestPoint							= NetworkMng.instance.m_GNProcess.NetworkProcess_Recv_NtcBestPoint;

		s2cStub.AckWaitRoomInvite						= NetworkMng.instance.m_GNProcess.NetworkProcess_Recv_AckWaitRoomInvite;
		s2cStub.NtcWaitRoomInvite						= NetworkMng.instance.m_GNProcess.NetworkProcess_Recv_NtcWaitRoomInvite;
		s2cStub.AckReadyDungeon							= NetworkMng.instance.m_GNProcess.NetworkProcess_Recv_AckReadyDungeon;

		s2cStub.AckChangeCharacter						= NetworkMng.instance.m_GNProcess.NetworkProcess_Recv_AckChangeCharacter;
		s2cStub.NtcChangeCharacter						= NetworkMng.instance.m_GNProcess.NetworkProcess_Recv_NtcChangeCharacter;

		s2cStub.AckGetWaitroomJoinerState				= NetworkMng.instance.m_GNProcess.NetworkProcess_Recv_AckGetWaitroomJoinerState;

		s2cStub.AckSellItem								= NetworkMng.instance.m_GNProcess.NetorkProcess_Recv_AckSellItem;

		s2cStub.ReturnToMyWaitroom						= NetworkMng.instance.m_GNProcess.NetworkProcess_Recv_ReturnToMyWaitroom;

		s2cStub.AckReleaseItem							= NetworkMng.instance.m_GNProcess.NetworkProcess_Recv_AckReleaseItem;

		s2cStub.AckUpdateMessageBlock					= NetworkMng.instance.m_GNProcess.NetworkProcess_Recv_AckUpdateMessageBlock;

        s2cStub.AckPrevWeekScore                        = NetworkMng.instance.m_GNProcess.NetworkProcess_Recv_AckPrevWeekScore;
        s2cStub.AckRemainTimeInitWeekScore              = NetworkMng.instance.m_GNProcess.NetworkProcess_Recv_AckRemainTimeInitWeekScore;
        s2cStub.NtcFirstLoginAfterInitWeekScore         = NetworkMng.instance.m_GNProcess.NetworkProcess_Recv_NtcFirstLoginAfterInitWeekScore;

		s2cStub.AckAttendanceReward						= NetworkMng.instance.m_GNProcess.NetworkProcess_Recv_AckAttendanceReward;


        s2cStub.NtcUpdateParamIntValue2					= NetworkMng.instance.m_GNProcess.NetworkProcess_Recv_NtcUpdateParamIntValue2;
		s2cStub.AckApplyPreBuff							= NetworkMng.instance.m_GNProcess.NetworkProcess_Recv_AckApplyPreBuff;

		s2cStub.AckBuyCashItem							= NetworkMng.instance.m_GNProcess.NetworkProcess_Recv_AckBuyCashItem;

		s2cStub.AckRemovePreBuff						= NetworkMng.instance.m_GNProcess.NetworkProcess_Recv_AckRemovePreBuff;

		//------------------------------------------------------------------
		// fever time
		s2cStub.AckComboCount							= NetworkMng.instance.m_GNProcess.NetworkProcess_Recv_AckComboCount;
		s2cStub.NtcStageFeverInfo						= NetworkMng.instance.m_GNProcess.NetworkProcess_Recv_NtcStageFeverInfo;
		s2cStub.NtcFeverModeStart						= NetworkMng.instance.m_GNProcess.NetworkProcess_Recv_NtcFeverModeStart;
		s2cStub.NtcFeverModeEnd							= NetworkMng.instance.m_GNProcess.NetworkProcess_Recv_NtcFeverModeEnd;
		s2cStub.NtcFeverPoint							= NetworkMng.instance.m_GNProcess.NetworkProcess_Recv_NtcFeverPoint;
		//------------------------------------------------------------------

		s2cStub.AckAttack								= NetworkMng.instance.m_GNProcess.NetworkProcess_Recv_AckAttack;

		s2cStub.CommandLastRmi							= NetworkMng.instance.m_GNProcess.NetworkProcess_Recv_CommandLastRmi;

        s2cStub.NtcUpdateCharacterParam = NetworkMng.instance.m_GNProcess.NetworkProcess_NtcUpdateCharacterParam;

        //***********************************************
        // 미션
        //***********************************************
        s2cStub.NtcMissionInfo								= NetworkMng.instance.m_GNProcess.NetworkProcess_Recv_NtcMissionInfo;
        s2cStub.NtcMissionPlayTime							= NetworkMng.instance.m_GNProcess.NetworkProcess_Recv_NtcMissionPlayTime;
        s2cStub.NtcMissionResult							= NetworkMng.instance.m_GNProcess.NetworkProcess_Recv_NtcMissionResult;
        // 파티 가입시 게임 중에 기존 파티원의 클라이언트에서 캐릭터를 생성하도록 한다.
		s2cStub.AddJoinerInfo								= NetworkMng.instance.m_GNProcess.NetworkProcess_Recv_AddJoinerInfo;
        s2cStub.NtcMissionSuccess							= NetworkMng.instance.m_GNProcess.NetworkProcess_Recv_NtcMissionSuccess;

		//***********************************************


		s2cStub.AckKAKAO_Delete				= NetworkMng.instance.m_GNProcess.NetworkProcess_Recv_AckKAKAO_Delete;

        s2cStub.NtcNpcItemRemove            = NetworkMng.instance.m_GNProcess.NetworkProcess_Recv_NtcNpcItemRemove;
        
		//***********************************************
		// 버디용 추가
		s2cStub.AckMyBuddyList				= NetworkMng.instance.m_GNProcess.NetworkProcess_Recv_AckMyBuddyList;
		s2cStub.AckBuddyInformList			= NetworkMng.instance.m_GNProcess.NetworkProcess_Recv_AckBuddyInformList;		
		s2cStub.AckAcceptBuddy				= NetworkMng.instance.m_GNProcess.NetworkProcess_Recv_AckAcceptBuddy;	
		s2cStub.AckRequestBuddy				= NetworkMng.instance.m_GNProcess.NetworkProcess_Recv_AckRequestBuddy;	
		s2cStub.AckSearchUser				= NetworkMng.instance.m_GNProcess.NetworkProcess_Recv_AckSearchUser;	
		s2cStub.AckCancelBuddy				= NetworkMng.instance.m_GNProcess.NetworkProcess_Recv_AckCancleBuddy;
		s2cStub.AckDetailBuddy				= NetworkMng.instance.m_GNProcess.NetworkProcess_Recv_AckDetailBuddy;
		s2cStub.AckDenyParty				= NetworkMng.instance.m_GNProcess.NetworkProcess_Recv_AckDenyParty;
		s2cStub.NtcDenyParty				= NetworkMng.instance.m_GNProcess.NetworkProcess_Recv_NtcDenyParty;
		s2cStub.AckStageCoolTime			= NetworkMng.instance.m_GNProcess.NetworkProcess_Recv_AckStageCoolTime;

		//***********************************************

		s2cStub.AckUseRaidTicket			= NetworkMng.instance.m_GNProcess.NetworkProcess_Recv_AckUseRaidTicket;
		s2cStub.AckSendNewNote				= NetworkMng.instance.m_GNProcess.NetworkProcess_Recv_AckSendNewNote;
		s2cStub.NtcCheckNewNote				= NetworkMng.instance.m_GNProcess.NetworkProcess_Recv_NtcCheckNewNote;
		s2cStub.AckNoteList					= NetworkMng.instance.m_GNProcess.NetworkProcess_Recv_AckNoteList;
		s2cStub.AckDeleteNote				= NetworkMng.instance.m_GNProcess.NetworkProcess_Recv_AckDeleteNote;
		s2cStub.AckReceiveNoteItem				= NetworkMng.instance.m_GNProcess.NetworkProcess_Recv_AckReceiveNoteItem;

		s2cStub.AckPartyWaitList			= NetworkMng.instance.m_GNProcess.NetworkProcess_Recv_AckPartyWaitList;
		s2cStub.AckAddPartyWait				= NetworkMng.instance.m_GNProcess.NetworkProcess_Recv_AckAddPartyWait;
		s2cStub.AckQuickParty				= NetworkMng.instance.m_GNProcess.NetworkProcess_Recv_AckQuickParty;
		s2cStub.AckDeletePartyWait				= NetworkMng.instance.m_GNProcess.NetworkProcess_Recv_AckDeletePartyWait;

		s2cStub.NtcGacha						= NetworkMng.instance.m_GNProcess.NetworkProcess_Recv_NtcGacha;

		s2cStub.AckUpgradeItem					= NetworkMng.instance.m_GNProcess.NetworkProcess_Recv_AckUpgradeItem;


		s2cStub.NtcIntroNotice					= NetworkMng.instance.m_GNProcess.NetworkProcess_Recv_NtcIntroNotice;

		s2cStub.AckRecommendBuddyList			= NetworkMng.instance.m_GNProcess.NetworkProcess_Recv_AckRecommendBuddyList;
		s2cStub.NtcAcceptBuddy					=NetworkMng.instance.m_GNProcess.NetworkProcess_Recv_NtcAcceptBuddy;

		s2cStub.NtcCancelBuddy						= NetworkMng.instance.m_GNProcess.NetworkProcess_Recv_NtcCancelBuddy;

		s2cStub.NtcUpdateBuffItemCount				= NetworkMng.instance.m_GNProcess.NetworkProcess_Recv_NtcUpdateBuffItemCount;
		s2cStub.AckTutorialEnd						= NetworkMng.instance.m_GNProcess.NetworkProcess_Recv_AckTutorialEnd;
		//퀘스트
		s2cStub.NtcNewQuest							= NetworkMng.instance.m_GNProcess.NetworkProcess_Recv_NtcNewQuest;
		s2cStub.NtcDelQuest							= NetworkMng.instance.m_GNProcess.NetworkProcess_Recv_NtcDelQuest;
		s2cStub.NtcInitQuest						= NetworkMng.instance.m_GNProcess.NetworkProcess_Recv_NtcInitQuest;
		s2cStub.NtcUpdateQuest						= NetworkMng.instance.m_GNProcess.NetworkProcess_Recv_NtcUpdateQuest;
		s2cStub.AckQuestList						= NetworkMng.instance.m_GNProcess.NetworkProcess_Recv_AckQuestList;

		s2cStub.AckGachaCoupon					   = NetworkMng.instance.m_GNProcess.NetworkProcess_Recv_AckGachaCoupon;

		s2cStub.NtcPickupItem						= NetworkMng.instance.m_GNProcess.NetworkProcess_Recv_NtcPickupItem;

		s2cStub.AckByPassPaymentButtonState			= NetworkMng.instance.m_GNProcess.NetworkProcess_Recv_AckByPassPaymentButtonState;

		s2cStub.AckEventWebViewButtonState			= NetworkMng.instance.m_GNProcess.NetworkProcess_Recv_AckEventWebViewButtonState;

        s2cStub.NtcKAKAOPushString                  = NetworkMng.instance.m_GNProcess.NetworkProcess_Recv_NtcKAKAOPushString;

		s2cStub.AckUseCoupon						= NetworkMng.instance.m_GNProcess.NetworkProcess_Recv_AckUseCoupon;

        s2cStub.NtcHeartLimitExcess                 = NetworkMng.instance.m_GNProcess.NetworkProcess_Recv_NtcHeartLimitExcess;

        s2cStub.AckReviewItem						= NetworkMng.instance.m_GNProcess.NetworkProcess_AckReviewItem;

        s2cStub.NtcRequestBuddy						= NetworkMng.instance.m_GNProcess.NetworkProcess_NtcRequestBuddy;
		s2cStub.NtcAllStartParty					= NetworkMng.instance.m_GNProcess.NetworkProcess_NtcAllStartParty;
		s2cStub.NtcAllStopParty						= NetworkMng.instance.m_GNProcess.NetworkProcess_NtcAllStopParty;

		// Handled here rather than in m_GNProcess because the reply must reset this class's
		// heartbeat counter.
		s2cStub.AckPingTime							= AckPingTime;
		s2cStub.NtcError							= NetworkMng.instance.m_GNProcess.NetworkProcess_NtcError;

		s2cStub.AckStageClearRewardItem				= NetworkMng.instance.m_GNProcess.NetWorkProcess_Recv_AckStageClearRewardItem;

		s2cStub.NtcEventBuff						= NetworkMng.instance.m_GNProcess.NetworkProcess_Recv_NtcEventBuff;
		s2cStub.NtcEndEventBuff						= NetworkMng.instance.m_GNProcess.NetworkProcess_Recv_NtcEndEventBuff;

		s2cStub.NtcUseBuffItemHPMP					= NetworkMng.instance.m_GNProcess.NetworkProcess_Recv_NtcUseBuffItemHPMP;

		s2cStub.AckCheckReview						= NetworkMng.instance.m_GNProcess.NetworkProcess_Recv_AckCheckReview;

		//iOS 개봉시 보석 구매 버튼
		s2cStub.AckIOSPurchaseGemButtonState		= NetworkMng.instance.m_GNProcess.NetworkProcess_Recv_AckIOSPurchaseGemButtonState;
		s2cStub.AckIOSCouponButtonState				= NetworkMng.instance.m_GNProcess.NetworkProcess_Recv_AckIOSCouponButtonState;
		
		s2cStub.AckUpdateProfilePicture				= NetworkMng.instance.m_GNProcess.NetworkProcess_Recv_AckUpdateProfilePicture;
        s2cStub.AckUpdatePresentBlock               = NetworkMng.instance.m_GNProcess.NetworkProcess_Recv_AckUpdatePresentBlock;

    }

	/// <summary>
	/// Routes peer-to-peer calls arriving on c2cStub to handlers on
	/// NetworkMng.instance.m_P2PGNProcess.
	/// </summary>
	private void SetStubDelegateC2C()
	{
		c2cStub.P2PChat				= NetworkMng.instance.m_P2PGNProcess.Recv_P2PChat;
		c2cStub.P2PMovePos			= NetworkMng.instance.m_P2PGNProcess.Recv_P2PMovePos;
		c2cStub.P2PDamageCheck		= NetworkMng.instance.m_P2PGNProcess.Recv_P2PDamageCheck;
		c2cStub.P2PAttackMessage	= NetworkMng.instance.m_P2PGNProcess.Recv_P2PAttackMessage;
		c2cStub.P2PHitMessage		= NetworkMng.instance.m_P2PGNProcess.Recv_P2PHitMessage;
		c2cStub.P2PEndPosMessage	= NetworkMng.instance.m_P2PGNProcess.Recv_P2PEndPosMessage;
		c2cStub.P2PAICommand		= NetworkMng.instance.m_P2PGNProcess.Recv_P2PAICommand;
		c2cStub.P2PNpcRegen			= NetworkMng.instance.m_P2PGNProcess.Recv_P2PNpcRegen;
		c2cStub.P2PAckCheck			= NetworkMng.instance.m_P2PGNProcess.Recv_P2PAckCheck;
		c2cStub.P2PPreApplyBuff		= NetworkMng.instance.m_P2PGNProcess.Recv_P2PPreApplyBuff;
		c2cStub.P2PNotice			= NetworkMng.instance.m_P2PGNProcess.Recv_P2PNotice;
		c2cStub.P2PBossTriger		= NetworkMng.instance.m_P2PGNProcess.Recv_P2PBossTrigger;
		c2cStub.P2PParamUpdate		= NetworkMng.instance.m_P2PGNProcess.Recv_P2PParamUpdate;
	}

	//-------------------------------------------------------------------------------------//
	// 서버 핑 시간 체킹.
	//-------------------------------------------------------------------------------------//
	private bool AckPingTime(HostID remote , RmiContext rmiContext)
	{
		// Any reply clears the miss count, which keeps both the unstable-connection popup at 5
		// misses and the disconnect past 10 from happening.
		InitHeartBeat();
		// Closes the popup that UpdateHeartBeat opened at 5 misses.
		ReConnect.instance.Open(false);

		// Returns true as the stub's handled result for this call.
		return true;
	}

	/// <summary>
	/// Sends a ping request every 3 seconds and counts requests left unanswered. Trace with no
	/// replies: the count reaches 5 at about 15 seconds and shows the popup, and reaches 11 at
	/// about 33 seconds, which starts a reconnect on the following frame.
	/// </summary>
	public void UpdateHeartBeat()
	{
		// Silence is expected while closing, while reconnecting or while moving out of a server,
		// so no time accumulates in those states.
		if(m_bPrepareCloseConnection == true) return;
		if(m_bReconnecting == true) return;
		if (NetworkMng.instance.ServerMoveState == NetworkMng.SERVER_MOVE_STATE.MOVE_OUT) return;

		m_fUpdateHeartBeat += Time.deltaTime;

		// The strict comparison with the limit of 10 triggers at a count of 11; it is checked
		// before the increment, so it fires on the frame after the 11th unanswered request.
		if ( m_nHeartBeatLimit < GetHeartBeat() )  
		{
			// Reconnect mode is entered directly here, with its fields set by hand, rather than
			// through OnLeaveServer.
			netClient.Disconnect();

			m_fUpdateHeartBeat = 0.0f;
			m_nHeartBeat = 0;
			m_nReconnectTryCount = 0;
			m_bReconnecting = true;
			m_ReconnectTime = 0.0f;
			
			return;
		}

		// Three seconds between requests; the accumulator restarts at zero, so any time past 3.0
		// seconds is not carried over.
		if(m_fUpdateHeartBeat >= 3.0f)
		{			
			m_fUpdateHeartBeat = 0;
			IncHeartBeat();
			
			// Sent reliably to the server; its reply arrives in AckPingTime.
			c2sProxy.ReqPingTime(HostID.HostID_Server, RmiContext.ReliableSend);

			// Five requests without a reply means about 15 seconds of silence, and the popup is
			// shown again on each later request until a reply arrives.
			if (GetHeartBeat() >= 5) 
			{
				// 서버와 연결 불안정
				MessageStringData msgStringData = MessageStringManager.instance.FindMessageStringData(119020);

				if (msgStringData == null)
				{
					Debug.LogError("MessageStringData == null");
					return;
				}				
				
				
				ReConnect.instance.Open(true);
				ReConnect.instance.SetLabel(msgStringData.text_String);
			}
		}
	}

	/// <summary>
	/// Roughly every 3 seconds, records the server ping and writes each P2P member's ping into the
	/// member objects that PartyMgr returns.
	/// </summary>
	public void UpdatePingTime()
	{
		m_UpdatePingTime += Time.deltaTime;
		
		// The strict comparison means an update happens on the first frame past 3.0 seconds.
		if(m_UpdatePingTime > 3.0f)
		{
			m_UpdatePingTime = 0;
			nServerPingTimeMilisec = GetLastPingMilisec(HostID.HostID_Server);
			
			PartyMgr.instance.SetMyPing(nServerPingTimeMilisec);
			List<P2PMemberInfo> p2pMemInfoList = PartyMgr.instance.GetP2PMemberInfoList();
			
			// Without a member list, only the local ping is updated this round.
			if(p2pMemInfoList == null)
				return;
			
			foreach( P2PMemberInfo p2pMemInfo in p2pMemInfoList )
			{
				HostID m_HostID = p2pMemInfo.m_HostID;
				// Written straight into the listed objects, so PartyMgr sees the new values
				// without a separate set call.
				p2pMemInfo.m_nPingTimeMilisec = GetLastPingMilisec(m_HostID);
			}
		}
	}

	/// <summary>
	/// The library's int result is cast to uint; if it is ever negative, the default unchecked cast
	/// wraps it to a very large value.
	/// </summary>
	public uint GetLastPingMilisec(HostID remote)
	{
		return (uint)netClient.GetLastPingMs(remote);
	}
    
	/*
         * 서버 접속 관련 함수
         */
    public bool Connect() 
	{
        // A fresh parameter object is built on every call, so the current m_strIP and m_nPort are
        // always used.
        NetConnectionParam connParam = new NetConnectionParam();

		if (m_DebugMessage)
		{
			Util.DebugLog("ServerIP is :" + m_strIP);
		}
	
        // The server accepts only clients whose protocolVersion matches its own, so this value
        // must stay in step with the server build.
        connParam.protocolVersion = new System.Guid("{0x6d930f7a,0x6cc6,0x43e0,{0xac,0x61,0x80,0xfd,0xdf,0x94,0x81,0xc2}}");	// 임의의 GUID

		connParam.serverPort = (ushort)m_nPort;									// 서버 포트
		connParam.serverIP   = m_strIP;											// 서버 IP
		
		// Returns only whether the attempt could start; the outcome of the join arrives later in
		// OnJoinServerComplete.
		bool bSucc = netClient.Connect(connParam);
		
		if (bSucc == false) 
		{		
			Debug.LogError("Error!!! connect is failed");
		}
				
		// The heartbeat counters restart whether or not the attempt started, so a new attempt does
		// not inherit old misses.
		m_fUpdateHeartBeat = 0;
		m_nHeartBeat = 0;

        return bSucc;
    }

	
	/*
	 * 정리
	 */
    public void Disconnect() 
	{        
		//-------------------------------------
		// 종료 루틴 : 정리 
        // must call
		//-------------------------------------

		AndroidManager.instance.AndroidLog("GameCon Disconnect");

        // Changes none of the reconnect flags, so it neither starts nor stops the reconnect loop
        // itself.
        netClient.Disconnect();
    }

	// 연결 끊기. 연결 끊을 때 전달할 문자열을 작성하여 보냄.
    public void Disconnect(string strComment)
    {
        // Encoded as UTF-16, so the receiver must decode the comment as Unicode text.
        byte[] szMessage = System.Text.Encoding.Unicode.GetBytes(strComment);

        // The value 500 and the encoded comment bytes are passed to the library's Disconnect.
        netClient.Disconnect(500, szMessage);
    }
	
	/*
	 * 매 루프 마다 호출
	 */
	public void FrameMove()
	{
		// The order matters: handlers run inside netClient.FrameMove, so a ping reply received
		// this frame has already cleared the miss count before UpdateHeartBeat checks the limit.
		UpdateReconnect();			// 재 접속 루틴.
		
		//-------------------------------------

		// FrameMove proud
		netClient.FrameMove();

		UpdatePingTime();			// 핑을 업데이트 함.
		UpdateHeartBeat();
    }



	//-----------------------------------------------------------------------//
	// 연결 접속 관련
	//-----------------------------------------------------------------------//
	
	/*
	 * 서버에 접속 완료된 경우 (EVENT)
	 */
	void OnJoinServerComplete(ErrorInfo info, ByteArray replyFromServer)
	{
		// Once the client is closing, even a successful join sends no login and leaves the state
		// untouched.
		if(m_bPrepareCloseConnection == true) return;

        // A failed join changes no flags, so reconnect mode stays on and UpdateReconnect tries
        // again after the interval.
        if (info.errorType != ErrorType.Ok)
        {
            return;
        }
		
		// Branch choice: a MOVE_IN state sends a move-in request; otherwise m_bReconnecting picks
		// a first login or a relogin. The relogin also carries c2sProxy.GetFirstRmiID() and
		// s2cStub.m_nWaitRmiID, so the server receives both counters.
		bConnected = true;
		if (m_DebugMessage) Util.DebugLog("OnJoinServerComplete : " + info.ToString());

		//---------------------------------------------------
		// 서버 간 이동인 경우
		//---------------------------------------------------
		if (NetworkMng.instance.ServerMoveState == NetworkMng.SERVER_MOVE_STATE.MOVE_IN)
		{
			// Resetting the move state to NONE makes a later reconnect take the login or relogin
			// branch instead.
			c2sProxy.ReqMoveInGameSvr_s(NetworkMng.instance.m_strUserID, NetworkMng.instance.m_i64LoginKey);
			NetworkMng.instance.ServerMoveState = NetworkMng.SERVER_MOVE_STATE.NONE;
		}
		else
		{
			//---------------------------------------------------
			// 최초 로그인
			//---------------------------------------------------
			if (!m_bReconnecting)
			{
				// First login: the progress label is updated and the login request goes out over
				// SecureReliableSend.
				ConnectProgress.instance.SetLabel(TextMessageStringMgr.instance.FindTemplateString(17));
			
				c2sProxy.ReqLogin(HostID.HostID_Server, RmiContext.SecureReliableSend, NetworkMng.instance.m_strUserID,
                                    NetworkMng.instance.m_CyronexAuthInfo.m_nPlatformCode, 
									NetworkMng.instance.m_strUserNickName,
									NetworkMng.instance.m_i64LoginKey );
			}
			//---------------------------------------------------
			// 재접속인 경우
			//---------------------------------------------------
			else
			{			
				//각 게임서버마다 로그인 정보 등을 확인하여 로그인 처리를 한다 2017.04.10.
				c2sProxy.ReqReLogin(	HostID.HostID_Server,		RmiContext.SecureReliableSend	,
                                        NetworkMng.instance.m_strUserID,
                                        NetworkMng.instance.m_CyronexAuthInfo.m_nPlatformCode,
                                        NetworkMng.instance.m_strUserNickName,
									    NetworkMng.instance.m_i64LoginKey,
										NetworkMng.instance.GameCon.c2sProxy.GetFirstRmiID(),
										NetworkMng.instance.GameCon.s2cStub.m_nWaitRmiID		);
			}
		}

		// 각 연결시 시간 초기화.
		m_fUpdateHeartBeat = 0;
		// Restarts heartbeat timing so the time spent joining is not counted as silence.
		m_nHeartBeat = 0;

		AndroidManager.instance.AndroidLog("OnJoinServerComplete");
		// Closes any reconnect popup left open by UpdateReconnect or UpdateHeartBeat.
		ReConnect.instance.Open(false);

		// Must run after the branch above, because it clears m_bReconnecting, the flag that chose
		// the relogin request.
		InitReconnectVariable();
	}


	void OnLeaveServer(ErrorInfo errorInfo)
	{
		if (m_DebugMessage) Util.DebugLog("OnLeaveServer : " + errorInfo.ToString());

		// A leave flagged as intended ends here, with no reconnect.
		if( m_bValidDisconnected == true )
		{
			return;
		}

		// Any other leave disconnects the client and hands over to UpdateReconnect, which makes
		// its first attempt after m_nReconnectIntervalSec seconds.
		netClient.Disconnect();

		m_fUpdateHeartBeat = 0.0f;
		m_nHeartBeat = 0;

		m_bReconnecting = true;
		m_ReconnectTime = 0.0f;
	}

	
	//-----------------------------------------------------------------------//
	// Proud 메세지 관련
	//-----------------------------------------------------------------------//
	void OnError(ErrorInfo errorInfo)
	{
		Debug.LogError("OnError : " + errorInfo.ToString());
	}
	void OnWarning(ErrorInfo errorInfo)
	{
		if (m_DebugMessage) Util.DebugLog("OnWarning : " + errorInfo.ToString());
	}
	void OnInformation(ErrorInfo errorInfo)
	{
		if (m_DebugMessage) Util.DebugLog("OnInformation : " + errorInfo.ToString());
	}
	void OnException(HostID remote, Exception e)
	{
		Debug.LogError("OnException : " + e.ToString());
	}

	
	//-----------------------------------------------------------------------//
	// P2P Member 업데이트 관련
	//-----------------------------------------------------------------------//
	void OnP2PGroup_MemberJoin(HostID memberHostID, HostID groupHostID, int memberCount, ByteArray customField)
	{								
		// customField is decoded as UTF-16 and split on commas: a count, then one hostID,
		// character serial and nickname triple per member. Example "2,5,100,A,6,200,B" gives count
		// 2, with i=0 reading indices 1 to 3 and i=1 reading indices 4 to 6.
		string arrayString = Encoding.Unicode.GetString(customField.data);
		string[] stringList = arrayString.Split(',');		
		// Null characters are trimmed from each field before parsing; a non-numeric count, host ID
		// or serial makes Parse throw out of this handler.
		int nCharCount = int.Parse(stringList[0].Trim((char)0));

		for ( int i = 0; i < nCharCount; ++i )
		{
			Debug.Log("OnP2PGroup_MemberJoin [arrayString:" + arrayString +"] ");
			Debug.Log("OnP2PGroup_MemberJoin [hostID:" + stringList[i*3+1] +"] ");
			Debug.Log("OnP2PGroup_MemberJoin [CharSN:" + stringList[i*3+2] +"] ");
			Debug.Log("OnP2PGroup_MemberJoin [NickName:" + stringList[i*3+3] +"] ");
			Debug.Log("OnP2PGroup_MemberJoin [GroupID:" + groupHostID +"]");


			// Index i*3+1 holds the member's host ID, i*3+2 the character serial and i*3+3 the
			// nickname.
			HostID hostID	= (HostID)(int.Parse(stringList[i*3+1].Trim((char)0)));
			long charSN		= long.Parse(stringList[i*3+2].Trim((char)0));
			string nickName	= stringList[i*3+3].Trim((char)0);

			//my
			if ( netClient.LocalHostID == (HostID)hostID )
			{
				// The local entry sets the local and group host IDs in PartyMgr instead of adding
				// a member.
				PartyMgr.instance.SetLocalHostID((HostID)hostID);
				PartyMgr.instance.SetGroupHostID(groupHostID);
			}
			else
			{
				// Each remote entry becomes a new P2PMemberInfo holding its host, group, serial
				// and nickname.
				P2PMemberInfo cP2PMemInfo		= new P2PMemberInfo();
				cP2PMemInfo.m_HostID							= (HostID)hostID;
				cP2PMemInfo.m_GroupHostID						= groupHostID;
				cP2PMemInfo.m_charSN						= charSN;
				cP2PMemInfo.m_strNickName					= nickName;

				PartyMgr.instance.AddMemberHostID(cP2PMemInfo);
			}
		}
	}

	void OnP2PMemberLeaveHandler(HostID memberHostID, HostID groupHostID, int memberCount)
	{
		if (m_DebugMessage) Util.DebugLog("OnP2PMemberLeaveHandler : memberHostID : " + memberHostID + "groupHostID : " + groupHostID);

		// Removes the member by host ID alone; groupHostID and memberCount are only logged.
		PartyMgr.instance.DelMemberHostID(memberHostID);
	}


}
