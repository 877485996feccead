/*
 * Takes incoming remote-call messages, reads an RmiID from the front of each, decodes the
 * arguments that follow, and passes them to a matching public delegate field that the application
 * replaces with its own handler. ProcessReceivedMessage is the single entry point. For each known
 * ID it builds an RmiContext, reads the arguments in a fixed order, and optionally reports the
 * call as text and times it for profiling. It then invokes the delegate. Each delegate starts as a
 * placeholder returning false, which the dispatcher reports through the core as not implemented.
 * The list of IDs exposed to the framework comes from Common rather than from the constants here.
 */
using Nettention.Proud;
using System;

namespace Client2Gate
{
/// <summary>
/// Handlers are attached by assigning the public delegate fields. Members used below but not
/// declared here, such as core, enableNotifyCallFromStub, enableStubProfiling and the notify and
/// profiling hooks, come from RmiStub.
/// </summary>
public class Stub : RmiStub
{
	/// <summary>
	/// These names are what the warning, notify and profiling calls below report. They have no part
	/// in matching a message, which goes by the numeric ID alone.
	/// </summary>
	private const string RmiName_ReqLogin = "ReqLogin";
	private const string RmiName_First = "ReqLogin";
	private const string RmiName_ReqFirstLogin = "ReqFirstLogin";
	private const string RmiName_ReqServerList = "ReqServerList";
	private const string RmiName_ReqLogout = "ReqLogout";
	private const string RmiName_ReqFirstLoginKaTok = "ReqFirstLoginKaTok";
	private const string RmiName_ReqLoadNickname = "ReqLoadNickname";
	private const string RmiName_ReqCreateNickname = "ReqCreateNickname";
	private const string RmiName_ReqUpdateDeviceID = "ReqUpdateDeviceID";
	private const string RmiName_ReqRecommendNickName = "ReqRecommendNickName";
	private const string RmiName_ReqGuestLoginID = "ReqGuestLoginID";
	/// <summary>
	/// Wire values are compared against the first field of each message, one per RMI, running
	/// consecutively from 11001 to 11010. A message is dispatched only if the sender wrote exactly
	/// the same number.
	/// </summary>
	private const RmiID RmiID_ReqLogin = (RmiID)11001;
	private const RmiID RmiID_ReqFirstLogin = (RmiID)11002;
	private const RmiID RmiID_ReqServerList = (RmiID)11003;
	private const RmiID RmiID_ReqLogout = (RmiID)11004;
	private const RmiID RmiID_ReqFirstLoginKaTok = (RmiID)11005;
	private const RmiID RmiID_ReqLoadNickname = (RmiID)11006;
	private const RmiID RmiID_ReqCreateNickname = (RmiID)11007;
	private const RmiID RmiID_ReqUpdateDeviceID = (RmiID)11008;
	private const RmiID RmiID_ReqRecommendNickName = (RmiID)11009;
	private const RmiID RmiID_ReqGuestLoginID = (RmiID)11010;
	/// <summary>
	/// Each delegate takes the sending host and its RmiContext, then the RMI's arguments in the
	/// same order they are read off the message. Returning false makes the dispatcher log a
	/// not-implemented warning.
	/// </summary>
	public delegate bool ReqLoginDelegate(HostID remote,RmiContext rmiContext
		,string strUserID,long i64LoginKey,int nType);
	/// <summary>
	/// The default body returns false, so an RMI whose delegate was never replaced still gets
	/// decoded, but produces the warning instead of being handled.
	/// </summary>
	public ReqLoginDelegate ReqLogin = 
		delegate(HostID remote,RmiContext rmiContext
		,string strUserID,long i64LoginKey,int nType)
		{
return false;};

	/// <summary>
	/// Carries a user ID and a password string. The notify text below masks the password.
	/// </summary>
	public delegate bool ReqFirstLoginDelegate(HostID remote,RmiContext rmiContext
		,string strUserID,string strPassword);
	public ReqFirstLoginDelegate ReqFirstLogin = 
		delegate(HostID remote,RmiContext rmiContext
		,string strUserID,string strPassword)
		{
return false;};

	/// <summary>
	/// Takes no arguments beyond the host and context, so nothing is read after the ID.
	/// </summary>
	public delegate bool ReqServerListDelegate(HostID remote,RmiContext rmiContext);
	public ReqServerListDelegate ReqServerList = 
		delegate(HostID remote,RmiContext rmiContext)
		{
return false;};

	public delegate bool ReqLogoutDelegate(HostID remote,RmiContext rmiContext
		,int nType);
	public ReqLogoutDelegate ReqLogout = 
		delegate(HostID remote,RmiContext rmiContext
		,int nType)
		{
return false;};

	/// <summary>
	/// The single argument is a TAuthRequest struct, decoded with WelreTec.Marshaler rather than
	/// the stock Marshaler.
	/// </summary>
	public delegate bool ReqFirstLoginKaTokDelegate(HostID remote,RmiContext rmiContext
		,TAuthRequest AuthRequest);
	public ReqFirstLoginKaTokDelegate ReqFirstLoginKaTok = 
		delegate(HostID remote,RmiContext rmiContext
		,TAuthRequest AuthRequest)
		{
return false;};

	/// <summary>
	/// The TCyronexAuthInfo argument here and in the next two RMIs is also read with
	/// WelreTec.Marshaler.
	/// </summary>
	public delegate bool ReqLoadNicknameDelegate(HostID remote,RmiContext rmiContext
		,TCyronexAuthInfo CyronexAuthInfo);
	public ReqLoadNicknameDelegate ReqLoadNickname = 
		delegate(HostID remote,RmiContext rmiContext
		,TCyronexAuthInfo CyronexAuthInfo)
		{
return false;};

	public delegate bool ReqCreateNicknameDelegate(HostID remote,RmiContext rmiContext
		,TCyronexAuthInfo CyronexAuthInfo,string strNickname);
	public ReqCreateNicknameDelegate ReqCreateNickname = 
		delegate(HostID remote,RmiContext rmiContext
		,TCyronexAuthInfo CyronexAuthInfo,string strNickname)
		{
return false;};

	/// <summary>
	/// The OS code travels as a single signed byte.
	/// </summary>
	public delegate bool ReqUpdateDeviceIDDelegate(HostID remote,RmiContext rmiContext
		,string strDeviceID,sbyte cOSCode);
	public ReqUpdateDeviceIDDelegate ReqUpdateDeviceID = 
		delegate(HostID remote,RmiContext rmiContext
		,string strDeviceID,sbyte cOSCode)
		{
return false;};

	public delegate bool ReqRecommendNickNameDelegate(HostID remote,RmiContext rmiContext
		,TCyronexAuthInfo CyronexAuthInfo,string strRecommendNick);
	public ReqRecommendNickNameDelegate ReqRecommendNickName = 
		delegate(HostID remote,RmiContext rmiContext
		,TCyronexAuthInfo CyronexAuthInfo,string strRecommendNick)
		{
return false;};

	/// <summary>
	/// Like ReqServerList, this RMI carries no arguments after its ID.
	/// </summary>
	public delegate bool ReqGuestLoginIDDelegate(HostID remote,RmiContext rmiContext
		);
	public ReqGuestLoginIDDelegate ReqGuestLoginID = 
		delegate(HostID remote,RmiContext rmiContext
		)
		{
return false;};

	/// <summary>
	/// Returns true as soon as the ID matches a case, whatever the handler returned. It returns
	/// false only when the ID cannot be read or matches no case.
	/// </summary>
	public override bool ProcessReceivedMessage(ReceivedMessage pa, Object hostTag)
	{	
		HostID remote = pa.RemoteHostID;
		// A message with no sender is only warned about. Decoding and dispatch still go ahead with
		// HostID_None as the remote.
		if (remote == HostID.HostID_None)
			ShowUnknownHostIDWarning(remote);
		
		Message msg = pa.ReadOnlyMessage;
		// The position before the ID is saved so that an unmatched message can be rewound to it at
		// the end.
		int readOffsetAtStart = msg.ReadOffset;

		RmiID rmiID = RmiID.RmiID_None;
		// If even the ID cannot be read, the method returns here, before the rewind at the bottom.
		if (!msg.Read(out rmiID))
			return false;

		switch(rmiID)
		{
		case RmiID_ReqLogin:
			{
				// A fresh context per call records who sent the message, whether it was relayed,
				// and the hostTag passed in. The handler receives it alongside remote.
				RmiContext rmiContext = new RmiContext();
				rmiContext.sentFrom = pa.RemoteHostID;
				rmiContext.relayed = pa.IsRelayed;
				rmiContext.hostTag = hostTag;
				String strUserID;
				// Arguments must be read in the order the sender wrote them. Swapping two reads
				// would misinterpret the bytes without any error here.
				Marshaler.Read(msg, out strUserID);
				Int64 i64LoginKey;
				Marshaler.Read(msg, out i64LoginKey);
				Int32 nType;
				Marshaler.Read(msg, out nType);
				// Called after the last argument is read, so any check it makes on the message
				// sees the read position past every field.
				core.PostCheckReadMessage(msg, RmiName_ReqLogin);

				// The text is each argument's ToString followed by a comma. For example, user
				// "bob", key 42 and type 1 give "bob,42,1,", including the trailing comma.
				if(enableNotifyCallFromStub)
				{
					String comma;
					comma = ",";
					String __text;
					__text = "";
					__text = __text + strUserID.ToString() + comma;
					__text = __text + i64LoginKey.ToString() + comma;
					__text = __text + nType.ToString() + comma;
					NotifyCallFromStub(RmiID_ReqLogin,"ReqLogin",__text);
				}

				// The before-hook fires only when profiling is on, and it always fires before the
				// handler runs.
				if (enableStubProfiling)
				{
					BeforeRmiSummary summary = new BeforeRmiSummary();
					summary.rmiID = RmiID_ReqLogin;
					summary.rmiName = "ReqLogin";
					summary.hostID = remote;
					summary.hostTag = hostTag;
					BeforeRmiInvocation(summary);				
				}

				// The start tick is taken whether or not profiling is on. It is used only by the
				// after-hook.
				uint elapsedTimeMs = (uint)System.Environment.TickCount; 

				bool ret = ReqLogin(remote,rmiContext,strUserID,i64LoginKey,nType);
				// A false return from the handler only produces a warning. The case still returns
				// true below, so the message counts as consumed.
				if(!ret)
					core.ShowNotImplementedRmiWarning(RmiName_ReqLogin);

				if (enableStubProfiling)
				{
					AfterRmiSummary summary = new AfterRmiSummary();
					summary.rmiID = RmiID_ReqLogin;
					summary.rmiName = "ReqLogin";
					summary.hostID = remote;
					summary.hostTag = hostTag;
					// The subtraction is done on uint, so a TickCount wrap still gives the right
					// span. Start 4294967290 and end 6 give 12 ms in unchecked arithmetic.
					summary.elapsedTime = (uint)System.Environment.TickCount - elapsedTimeMs;
					AfterRmiInvocation(summary);
				}

			}
			// Reaching here means the ID matched, so the read offset is left after the arguments
			// rather than restored.
			return true;

		case RmiID_ReqFirstLogin:
			{
				RmiContext rmiContext = new RmiContext();
				rmiContext.sentFrom = pa.RemoteHostID;
				rmiContext.relayed = pa.IsRelayed;
				rmiContext.hostTag = hostTag;
				String strUserID;
				Marshaler.Read(msg, out strUserID);
				String strPassword;
				Marshaler.Read(msg, out strPassword);
				core.PostCheckReadMessage(msg, RmiName_ReqFirstLogin);

				if(enableNotifyCallFromStub)
				{
					String comma;
					comma = ",";
					String __text;
					__text = "";
					__text = __text + strUserID.ToString() + comma;
					// Three asterisks stand in for the password, so its value never appears in the
					// notify text.
					__text = __text + "***" + comma;
					NotifyCallFromStub(RmiID_ReqFirstLogin,
						RmiName_ReqFirstLogin,__text);
				}

				if (enableStubProfiling)
				{
					BeforeRmiSummary summary = new BeforeRmiSummary();
					summary.rmiID = RmiID_ReqFirstLogin;
					summary.rmiName = RmiName_ReqFirstLogin;
					summary.hostID = remote;
					summary.hostTag = hostTag;
					BeforeRmiInvocation(summary);				
				}

				uint elapsedTimeMs = (uint)System.Environment.TickCount; 

				bool ret = ReqFirstLogin(remote,rmiContext,strUserID,strPassword);
				if(!ret)
					core.ShowNotImplementedRmiWarning(RmiName_ReqFirstLogin);

				if (enableStubProfiling)
				{
					AfterRmiSummary summary = new AfterRmiSummary();
					summary.rmiID = RmiID_ReqFirstLogin;
					summary.rmiName = RmiName_ReqFirstLogin;
					summary.hostID = remote;
					summary.hostTag = hostTag;
					summary.elapsedTime = (uint)System.Environment.TickCount - elapsedTimeMs;
					AfterRmiInvocation(summary);
				}

			}
			return true;

		case RmiID_ReqServerList:
			{
				RmiContext rmiContext = new RmiContext();
				rmiContext.sentFrom = pa.RemoteHostID;
				rmiContext.relayed = pa.IsRelayed;
				rmiContext.hostTag = hostTag;
				// With no arguments, the post-read check follows directly after the ID.
				core.PostCheckReadMessage(msg, RmiName_ReqServerList);

				if(enableNotifyCallFromStub)
				{
					// The notify text is empty because there is nothing to list.
					String __text;
					__text = "";
					NotifyCallFromStub(RmiID_ReqServerList,
						RmiName_ReqServerList,__text);
				}

				if (enableStubProfiling)
				{
					BeforeRmiSummary summary = new BeforeRmiSummary();
					summary.rmiID = RmiID_ReqServerList;
					summary.rmiName = RmiName_ReqServerList;
					summary.hostID = remote;
					summary.hostTag = hostTag;
					BeforeRmiInvocation(summary);				
				}

				uint elapsedTimeMs = (uint)System.Environment.TickCount; 

				bool ret = ReqServerList(remote,rmiContext);
				if(!ret)
					core.ShowNotImplementedRmiWarning(RmiName_ReqServerList);

				if (enableStubProfiling)
				{
					AfterRmiSummary summary = new AfterRmiSummary();
					summary.rmiID = RmiID_ReqServerList;
					summary.rmiName = RmiName_ReqServerList;
					summary.hostID = remote;
					summary.hostTag = hostTag;
					summary.elapsedTime = (uint)System.Environment.TickCount - elapsedTimeMs;
					AfterRmiInvocation(summary);
				}

			}
			return true;

		case RmiID_ReqLogout:
			{
				RmiContext rmiContext = new RmiContext();
				rmiContext.sentFrom = pa.RemoteHostID;
				rmiContext.relayed = pa.IsRelayed;
				rmiContext.hostTag = hostTag;
				Int32 nType;
				// The only argument is a 32-bit int. For example, nType 3 gives the notify text
				// "3,".
				Marshaler.Read(msg, out nType);
				core.PostCheckReadMessage(msg, RmiName_ReqLogout);

				if(enableNotifyCallFromStub)
				{
					String comma;
					comma = ",";
					String __text;
					__text = "";
					__text = __text + nType.ToString() + comma;
					NotifyCallFromStub(RmiID_ReqLogout,
						RmiName_ReqLogout,__text);
				}

				if (enableStubProfiling)
				{
					BeforeRmiSummary summary = new BeforeRmiSummary();
					summary.rmiID = RmiID_ReqLogout;
					summary.rmiName = RmiName_ReqLogout;
					summary.hostID = remote;
					summary.hostTag = hostTag;
					BeforeRmiInvocation(summary);				
				}

				uint elapsedTimeMs = (uint)System.Environment.TickCount; 

				bool ret = ReqLogout(remote,rmiContext,nType);
				if(!ret)
					core.ShowNotImplementedRmiWarning(RmiName_ReqLogout);

				if (enableStubProfiling)
				{
					AfterRmiSummary summary = new AfterRmiSummary();
					summary.rmiID = RmiID_ReqLogout;
					summary.rmiName = RmiName_ReqLogout;
					summary.hostID = remote;
					summary.hostTag = hostTag;
					summary.elapsedTime = (uint)System.Environment.TickCount - elapsedTimeMs;
					AfterRmiInvocation(summary);
				}

			}
			return true;

		case RmiID_ReqFirstLoginKaTok:
			{
				RmiContext rmiContext = new RmiContext();
				rmiContext.sentFrom = pa.RemoteHostID;
				rmiContext.relayed = pa.IsRelayed;
				rmiContext.hostTag = hostTag;
				TAuthRequest AuthRequest;
				// The struct arguments are decoded by WelreTec.Marshaler rather than the stock
				// Marshaler. The two readers must stay in step with how the sender wrote each
				// field.
				WelreTec.Marshaler.Read(msg, out AuthRequest);
				// The struct reader must have consumed exactly what the sender wrote for
				// TAuthRequest before this check runs.
				core.PostCheckReadMessage(msg, RmiName_ReqFirstLoginKaTok);

				if(enableNotifyCallFromStub)
				{
					String comma;
					comma = ",";
					String __text;
					__text = "";
					// How the struct appears in the notify text depends entirely on TAuthRequest's
					// own ToString.
					__text = __text + AuthRequest.ToString() + comma;
					NotifyCallFromStub(RmiID_ReqFirstLoginKaTok,
						RmiName_ReqFirstLoginKaTok,__text);
				}

				if (enableStubProfiling)
				{
					BeforeRmiSummary summary = new BeforeRmiSummary();
					summary.rmiID = RmiID_ReqFirstLoginKaTok;
					summary.rmiName = RmiName_ReqFirstLoginKaTok;
					summary.hostID = remote;
					summary.hostTag = hostTag;
					BeforeRmiInvocation(summary);				
				}

				uint elapsedTimeMs = (uint)System.Environment.TickCount; 

				bool ret = ReqFirstLoginKaTok(remote,rmiContext,AuthRequest);
				if(!ret)
					core.ShowNotImplementedRmiWarning(RmiName_ReqFirstLoginKaTok);

				if (enableStubProfiling)
				{
					AfterRmiSummary summary = new AfterRmiSummary();
					summary.rmiID = RmiID_ReqFirstLoginKaTok;
					summary.rmiName = RmiName_ReqFirstLoginKaTok;
					summary.hostID = remote;
					summary.hostTag = hostTag;
					summary.elapsedTime = (uint)System.Environment.TickCount - elapsedTimeMs;
					AfterRmiInvocation(summary);
				}

			}
			return true;

		case RmiID_ReqLoadNickname:
			{
				RmiContext rmiContext = new RmiContext();
				rmiContext.sentFrom = pa.RemoteHostID;
				rmiContext.relayed = pa.IsRelayed;
				rmiContext.hostTag = hostTag;
				TCyronexAuthInfo CyronexAuthInfo;
				// The same struct reader is used here as in the two RMIs below, so a change to how
				// TCyronexAuthInfo is read affects all three.
				WelreTec.Marshaler.Read(msg, out CyronexAuthInfo);
				core.PostCheckReadMessage(msg, RmiName_ReqLoadNickname);

				if(enableNotifyCallFromStub)
				{
					String comma;
					comma = ",";
					String __text;
					__text = "";
					__text = __text + CyronexAuthInfo.ToString() + comma;
					NotifyCallFromStub(RmiID_ReqLoadNickname,
						RmiName_ReqLoadNickname,__text);
				}

				if (enableStubProfiling)
				{
					BeforeRmiSummary summary = new BeforeRmiSummary();
					summary.rmiID = RmiID_ReqLoadNickname;
					summary.rmiName = RmiName_ReqLoadNickname;
					summary.hostID = remote;
					summary.hostTag = hostTag;
					BeforeRmiInvocation(summary);				
				}

				uint elapsedTimeMs = (uint)System.Environment.TickCount; 

				bool ret = ReqLoadNickname(remote,rmiContext,CyronexAuthInfo);
				if(!ret)
					core.ShowNotImplementedRmiWarning(RmiName_ReqLoadNickname);

				if (enableStubProfiling)
				{
					AfterRmiSummary summary = new AfterRmiSummary();
					summary.rmiID = RmiID_ReqLoadNickname;
					summary.rmiName = RmiName_ReqLoadNickname;
					summary.hostID = remote;
					summary.hostTag = hostTag;
					summary.elapsedTime = (uint)System.Environment.TickCount - elapsedTimeMs;
					AfterRmiInvocation(summary);
				}

			}
			return true;

		case RmiID_ReqCreateNickname:
			{
				RmiContext rmiContext = new RmiContext();
				rmiContext.sentFrom = pa.RemoteHostID;
				rmiContext.relayed = pa.IsRelayed;
				rmiContext.hostTag = hostTag;
				TCyronexAuthInfo CyronexAuthInfo;
				WelreTec.Marshaler.Read(msg, out CyronexAuthInfo);
				String strNickname;
				// This RMI mixes the two readers. The struct comes first through
				// WelreTec.Marshaler, then the nickname through the stock Marshaler, matching the
				// delegate's parameter order.
				Marshaler.Read(msg, out strNickname);
				core.PostCheckReadMessage(msg, RmiName_ReqCreateNickname);

				if(enableNotifyCallFromStub)
				{
					String comma;
					comma = ",";
					String __text;
					__text = "";
					__text = __text + CyronexAuthInfo.ToString() + comma;
					__text = __text + strNickname.ToString() + comma;
					NotifyCallFromStub(RmiID_ReqCreateNickname,
						RmiName_ReqCreateNickname,__text);
				}

				if (enableStubProfiling)
				{
					BeforeRmiSummary summary = new BeforeRmiSummary();
					summary.rmiID = RmiID_ReqCreateNickname;
					summary.rmiName = RmiName_ReqCreateNickname;
					summary.hostID = remote;
					summary.hostTag = hostTag;
					BeforeRmiInvocation(summary);				
				}

				uint elapsedTimeMs = (uint)System.Environment.TickCount; 

				bool ret = ReqCreateNickname(remote,rmiContext,CyronexAuthInfo,strNickname);
				if(!ret)
					core.ShowNotImplementedRmiWarning(RmiName_ReqCreateNickname);

				if (enableStubProfiling)
				{
					AfterRmiSummary summary = new AfterRmiSummary();
					summary.rmiID = RmiID_ReqCreateNickname;
					summary.rmiName = RmiName_ReqCreateNickname;
					summary.hostID = remote;
					summary.hostTag = hostTag;
					summary.elapsedTime = (uint)System.Environment.TickCount - elapsedTimeMs;
					AfterRmiInvocation(summary);
				}

			}
			return true;

		case RmiID_ReqUpdateDeviceID:
			{
				RmiContext rmiContext = new RmiContext();
				rmiContext.sentFrom = pa.RemoteHostID;
				rmiContext.relayed = pa.IsRelayed;
				rmiContext.hostTag = hostTag;
				String strDeviceID;
				Marshaler.Read(msg, out strDeviceID);
				sbyte cOSCode;
				// Read as one signed byte. In the notify text it prints as a signed decimal, so a
				// byte of 0xFF shows as -1.
				Marshaler.Read(msg, out cOSCode);
				core.PostCheckReadMessage(msg, RmiName_ReqUpdateDeviceID);

				if(enableNotifyCallFromStub)
				{
					String comma;
					comma = ",";
					String __text;
					__text = "";
					__text = __text + strDeviceID.ToString() + comma;
					__text = __text + cOSCode.ToString() + comma;
					NotifyCallFromStub(RmiID_ReqUpdateDeviceID,
						RmiName_ReqUpdateDeviceID,__text);
				}

				if (enableStubProfiling)
				{
					BeforeRmiSummary summary = new BeforeRmiSummary();
					summary.rmiID = RmiID_ReqUpdateDeviceID;
					summary.rmiName = RmiName_ReqUpdateDeviceID;
					summary.hostID = remote;
					summary.hostTag = hostTag;
					BeforeRmiInvocation(summary);				
				}

				uint elapsedTimeMs = (uint)System.Environment.TickCount; 

				// The device ID and OS code reach the handler exactly as decoded, with no checking
				// in this dispatcher.
				bool ret = ReqUpdateDeviceID(remote,rmiContext,strDeviceID,cOSCode);
				if(!ret)
					core.ShowNotImplementedRmiWarning(RmiName_ReqUpdateDeviceID);

				if (enableStubProfiling)
				{
					AfterRmiSummary summary = new AfterRmiSummary();
					summary.rmiID = RmiID_ReqUpdateDeviceID;
					summary.rmiName = RmiName_ReqUpdateDeviceID;
					summary.hostID = remote;
					summary.hostTag = hostTag;
					summary.elapsedTime = (uint)System.Environment.TickCount - elapsedTimeMs;
					AfterRmiInvocation(summary);
				}

			}
			return true;

		case RmiID_ReqRecommendNickName:
			{
				RmiContext rmiContext = new RmiContext();
				rmiContext.sentFrom = pa.RemoteHostID;
				rmiContext.relayed = pa.IsRelayed;
				rmiContext.hostTag = hostTag;
				TCyronexAuthInfo CyronexAuthInfo;
				// Same layout as ReqCreateNickname: the struct first, then one string.
				WelreTec.Marshaler.Read(msg, out CyronexAuthInfo);
				String strRecommendNick;
				Marshaler.Read(msg, out strRecommendNick);
				core.PostCheckReadMessage(msg, RmiName_ReqRecommendNickName);

				if(enableNotifyCallFromStub)
				{
					String comma;
					comma = ",";
					String __text;
					__text = "";
					__text = __text + CyronexAuthInfo.ToString() + comma;
					__text = __text + strRecommendNick.ToString() + comma;
					NotifyCallFromStub(RmiID_ReqRecommendNickName,
						RmiName_ReqRecommendNickName,__text);
				}

				if (enableStubProfiling)
				{
					BeforeRmiSummary summary = new BeforeRmiSummary();
					summary.rmiID = RmiID_ReqRecommendNickName;
					summary.rmiName = RmiName_ReqRecommendNickName;
					summary.hostID = remote;
					summary.hostTag = hostTag;
					BeforeRmiInvocation(summary);				
				}

				uint elapsedTimeMs = (uint)System.Environment.TickCount; 

				bool ret = ReqRecommendNickName(remote,rmiContext,CyronexAuthInfo,strRecommendNick);
				if(!ret)
					core.ShowNotImplementedRmiWarning(RmiName_ReqRecommendNickName);

				if (enableStubProfiling)
				{
					AfterRmiSummary summary = new AfterRmiSummary();
					summary.rmiID = RmiID_ReqRecommendNickName;
					summary.rmiName = RmiName_ReqRecommendNickName;
					summary.hostID = remote;
					summary.hostTag = hostTag;
					summary.elapsedTime = (uint)System.Environment.TickCount - elapsedTimeMs;
					AfterRmiInvocation(summary);
				}

			}
			return true;

		case RmiID_ReqGuestLoginID:
			{
				RmiContext rmiContext = new RmiContext();
				rmiContext.sentFrom = pa.RemoteHostID;
				rmiContext.relayed = pa.IsRelayed;
				rmiContext.hostTag = hostTag;
				// No arguments are read, so the check sees the position right after the ID.
				core.PostCheckReadMessage(msg, RmiName_ReqGuestLoginID);

				if(enableNotifyCallFromStub)
				{
					String __text;
					__text = "";
					NotifyCallFromStub(RmiID_ReqGuestLoginID,
						RmiName_ReqGuestLoginID,__text);
				}

				if (enableStubProfiling)
				{
					BeforeRmiSummary summary = new BeforeRmiSummary();
					summary.rmiID = RmiID_ReqGuestLoginID;
					summary.rmiName = RmiName_ReqGuestLoginID;
					summary.hostID = remote;
					summary.hostTag = hostTag;
					BeforeRmiInvocation(summary);				
				}

				uint elapsedTimeMs = (uint)System.Environment.TickCount; 

				// The guest-login handler gets only the host and context, since the message
				// carries no fields of its own.
				bool ret = ReqGuestLoginID(remote,rmiContext);
				if(!ret)
					core.ShowNotImplementedRmiWarning(RmiName_ReqGuestLoginID);

				if (enableStubProfiling)
				{
					AfterRmiSummary summary = new AfterRmiSummary();
					summary.rmiID = RmiID_ReqGuestLoginID;
					summary.rmiName = RmiName_ReqGuestLoginID;
					summary.hostID = remote;
					summary.hostTag = hostTag;
					summary.elapsedTime = (uint)System.Environment.TickCount - elapsedTimeMs;
					AfterRmiInvocation(summary);
				}

			}
			return true;

		}
		// For an unknown ID, the read offset goes back to where it was on entry, undoing the ID
		// read. Whatever processes the message next starts from that point again.
		msg.ReadOffset = readOffsetAtStart;
		return false;
	}

	/// <summary>
	/// The list comes from Common, not from the constants in this class. It has to name the same
	/// IDs the switch above handles.
	/// </summary>
	public override RmiID[] GetRmiIDList
	{
		get
		{
			return Common.RmiIDList;
		}
	}
	/// <summary>
	/// The count comes from Common as well, and is expected to agree with the length of that list.
	/// </summary>
	public override int GetRmiIDListCount
	{
		get
		{
			return Common.RmiIDListCount;
		}
	}
}
}
