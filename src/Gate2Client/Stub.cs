/*
 * Dispatches incoming remote calls for this client: ProcessReceivedMessage reads an RMI ID from
 * each received message and matches it against nine known IDs. For a match, it unmarshals that
 * call's parameters in a fixed order and invokes the matching public delegate field. Every
 * delegate field starts as a lambda returning false, so the application assigns its own handlers,
 * and a false result makes the stub log a not-implemented warning. Around each handler call the
 * stub can report the arguments and timing summaries through hooks inherited from RmiStub. An
 * unrecognised ID leaves the message's read offset where it was and returns false, so the caller
 * can offer the message elsewhere.
 */
namespace Gate2Client
{
	/// <summary>
	/// Receiving half of the protocol: one delegate field and one switch case per incoming call,
	/// with the shared ID list taken from Common at the bottom.
	/// </summary>
	public class Stub : Nettention.Proud.RmiStub
	{
		/// <summary>
		/// Each RmiName constant is only passed to warnings, debug notifications and profiling
		/// summaries; the switch below selects calls by numeric ID, not by these strings.
		/// </summary>
		const string RmiName_AckLogin = "AckLogin";
		/// <summary>
		/// Every handler signature starts with the sender's HostID and a per-call RmiContext,
		/// followed by the call's own parameters in exactly the order ProcessReceivedMessage reads
		/// them from the message.
		/// </summary>
		public delegate bool AckLoginDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int eErrorCode );
		/// <summary>
		/// Default handler returns false, which ProcessReceivedMessage reports through
		/// core.ShowNotImplementedRmiWarning; a replacement should return true once it has handled
		/// the call. Assigning with = replaces this default, whereas += would keep it in the
		/// invocation list, and a multicast delegate returns only the last handler's result.
		/// </summary>
		public AckLoginDelegate AckLogin = 
			(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int eErrorCode ) =>
		{ 
		    return false; 
		};
		const string RmiName_First = "AckLogin";
		const string RmiName_AckFirstLogin = "AckFirstLogin";
		/// <summary>
		/// Parameters arrive as error code, user ID, 64-bit login key, then the TCyronexAuthInfo
		/// value, matching the read order in the 2002 case.
		/// </summary>
		public delegate bool AckFirstLoginDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int eErrorCode , string strUserID , long i64LoginKey , TCyronexAuthInfo CyronexAuthInfo );
		public AckFirstLoginDelegate AckFirstLogin = 
			(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int eErrorCode , string strUserID , long i64LoginKey , TCyronexAuthInfo CyronexAuthInfo ) =>
		{ 
		    return false; 
		};
		
		const string RmiName_AckServerList = "AckServerList";
		/// <summary>
		/// Receives the whole server list as one List&lt;TServer&gt;, decoded by WelreTec.Marshaler
		/// rather than the library marshaler.
		/// </summary>
		public delegate bool AckServerListDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , System.Collections.Generic.List<TServer> ServerList );
		public AckServerListDelegate AckServerList = 
			(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , System.Collections.Generic.List<TServer> ServerList ) =>
		{ 
		    return false; 
		};
		
		const string RmiName_AckLogout = "AckLogout";
		public delegate bool AckLogoutDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int nErrorCode );
		public AckLogoutDelegate AckLogout = 
			(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int nErrorCode ) =>
		{ 
		    return false; 
		};
		
		const string RmiName_NtcClientError = "NtcClientError";
		public delegate bool NtcClientErrorDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int nErrorCode );
		public NtcClientErrorDelegate NtcClientError = 
			(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int nErrorCode ) =>
		{ 
		    return false; 
		};
		
		const string RmiName_AckLoadNickname = "AckLoadNickname";
		/// <summary>
		/// AckLoadNickname and AckCreateNickname share one parameter layout: error code, then
		/// TCyronexAuthInfo, then the nickname string, and both switch cases read them in that
		/// order.
		/// </summary>
		public delegate bool AckLoadNicknameDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int nErrorCode , TCyronexAuthInfo CyronexAuthInfo , string strNickname );
		public AckLoadNicknameDelegate AckLoadNickname = 
			(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int nErrorCode , TCyronexAuthInfo CyronexAuthInfo , string strNickname ) =>
		{ 
		    return false; 
		};
		
		const string RmiName_AckCreateNickname = "AckCreateNickname";
		public delegate bool AckCreateNicknameDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int nErrorCode , TCyronexAuthInfo CyronexAuthInfo , string strNickname );
		public AckCreateNicknameDelegate AckCreateNickname = 
			(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int nErrorCode , TCyronexAuthInfo CyronexAuthInfo , string strNickname ) =>
		{ 
		    return false; 
		};
		
		const string RmiName_AckRecommendNickName = "AckRecommendNickName";
		public delegate bool AckRecommendNickNameDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int nErrorCode );
		public AckRecommendNickNameDelegate AckRecommendNickName = 
			(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int nErrorCode ) =>
		{ 
		    return false; 
		};
		
		const string RmiName_AckGuestLoginID = "AckGuestLoginID";
		/// <summary>
		/// Carries an error code followed by a guest ID string, read in that order in the 2009
		/// case.
		/// </summary>
		public delegate bool AckGuestLoginIDDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int nErrorCode , string strGuestID );
		public AckGuestLoginIDDelegate AckGuestLoginID = 
			(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int nErrorCode , string strGuestID ) =>
		{ 
		    return false; 
		};
		
		/// <summary>
		/// Returns true when the message's ID is handled here and its handler has run, whatever
		/// that handler returned. Returns false, with the read offset restored, when the ID cannot
		/// be read or is not one of the nine listed cases.
		/// </summary>
		public override bool ProcessReceivedMessage(Nettention.Proud.ReceivedMessage pa, object hostTag)
		{
			Nettention.Proud.HostID remote=pa.RemoteHostID;
			// A missing sender ID only produces a warning; dispatch still continues, with remote
			// equal to HostID_None in the context and summaries.
			if(remote==Nettention.Proud.HostID.HostID_None)
			{ 
				ShowUnknownHostIDWarning(remote); 
			}
			Nettention.Proud.Message __msg = pa.ReadOnlyMessage;
			// Saved so that both rejection paths can rewind the offset; once an ID matches, the
			// parameter reads advance the offset and it is left advanced.
			int __msgOldPos = __msg.ReadOffset;
			Nettention.Proud.RmiID __msgID;
			// If even the RMI ID cannot be read, the message is handed back untouched rather than
			// treated as any call.
			if(! __msg.Read(out __msgID)) { __msg.ReadOffset = __msgOldPos; return false; }
			switch(__msgID)
			{
				case (Nettention.Proud.RmiID)2001:
				{ // AckLogin
                    // A fresh RmiContext per call carries the sender, whether the message was
                    // relayed, and the caller's hostTag through to the handler.
                    Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
                   	__rmiContext.sentFrom = pa.RemoteHostID;
                    __rmiContext.relayed = pa.IsRelayed;
                    __rmiContext.hostTag = hostTag;
					
					int eErrorCode;
					// Each Read consumes bytes from the current offset, so parameters must be read
					// in the sender's write order and with the same types; one mismatch shifts
					// every later field.
					Nettention.Proud.Marshaler.Read(__msg, out eErrorCode);
						
					// Called only after all of this call's parameters have been read, with the
					// call name, so the offset then sits where this call's data ended.
					core.PostCheckReadMessage(__msg,RmiName_AckLogin);
					
					// debugInfo is each argument's ToString followed by a comma; for eErrorCode 7
					// it becomes "7,", and it is built only when notification is enabled.
					if(enableNotifyCallFromStub)
					{
						string debugInfo=string.Empty;
						debugInfo+=eErrorCode.ToString()+",";
						NotifyCallFromStub((Nettention.Proud.RmiID)2001,RmiName_AckLogin,debugInfo);
					}					
					
					// The before-summary is raised ahead of the timer start below, so time spent
					// in BeforeRmiInvocation is not counted in elapsedTime.
					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary ___summary = new Nettention.Proud.BeforeRmiSummary();
						___summary.rmiID = (Nettention.Proud.RmiID)2001;
						___summary.rmiName = RmiName_AckLogin;
						___summary.hostID = remote;
						___summary.hostTag = hostTag;
						BeforeRmiInvocation(___summary);
					}
					
					// Taken even when profiling is off; TickCount is cast to uint so the later
					// unsigned subtraction survives counter wraparound.
					uint __stubProfilingStartTime = (uint)System.Environment.TickCount;
					bool __ret = AckLogin(remote, __rmiContext , eErrorCode );
					// A false result only produces a warning; the message still counts as handled
					// and the method returns true.
					if(!__ret)
					{
						core.ShowNotImplementedRmiWarning(RmiName_AckLogin);
					}
					
					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary ___summary = new Nettention.Proud.AfterRmiSummary();
						___summary.rmiID = (Nettention.Proud.RmiID)2001;
						___summary.rmiName = RmiName_AckLogin;
						___summary.hostID = remote;
						___summary.hostTag = hostTag;
						// Unsigned subtraction wraps correctly: a start of 4294967290 and an end
						// of 5 give 5 - 4294967290 mod 2^32 = 11 ms.
						___summary.elapsedTime = (uint)System.Environment.TickCount - __stubProfilingStartTime;
						AfterRmiInvocation(___summary);
					}
		
				}
				break;
				
				// Four parameters are read here, two built-in types through the library marshaler,
				// then a long, then the custom auth structure.
				case (Nettention.Proud.RmiID)2002:
				{ // AckFirstLogin
                    Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
                   	__rmiContext.sentFrom = pa.RemoteHostID;
                    __rmiContext.relayed = pa.IsRelayed;
                    __rmiContext.hostTag = hostTag;
					
					int eErrorCode;
					Nettention.Proud.Marshaler.Read(__msg, out eErrorCode);
						
					string strUserID;
					Nettention.Proud.Marshaler.Read(__msg, out strUserID);
						
					long i64LoginKey;
					Nettention.Proud.Marshaler.Read(__msg, out i64LoginKey);
						
					TCyronexAuthInfo CyronexAuthInfo;
					// Custom types such as TCyronexAuthInfo and List<TServer> are read through
					// WelreTec.Marshaler, while built-in types use the library's own Marshaler;
					// both must agree with how the sender wrote them.
					WelreTec.Marshaler.Read(__msg, out CyronexAuthInfo);
						
					core.PostCheckReadMessage(__msg,RmiName_AckFirstLogin);
					
					if(enableNotifyCallFromStub)
					{
						string debugInfo=string.Empty;
						debugInfo+=eErrorCode.ToString()+",";
						// With eErrorCode 0, strUserID "abc" and i64LoginKey 42, the string so far
						// is "0,abc,42,", and the auth value's own ToString text and a comma
						// follow.
						debugInfo+=strUserID.ToString()+",";
						debugInfo+=i64LoginKey.ToString()+",";
						debugInfo+=CyronexAuthInfo.ToString()+",";
						NotifyCallFromStub((Nettention.Proud.RmiID)2002,RmiName_AckFirstLogin,debugInfo);
					}					
					
					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary ___summary = new Nettention.Proud.BeforeRmiSummary();
						___summary.rmiID = (Nettention.Proud.RmiID)2002;
						___summary.rmiName = RmiName_AckFirstLogin;
						___summary.hostID = remote;
						___summary.hostTag = hostTag;
						BeforeRmiInvocation(___summary);
					}
					
					uint __stubProfilingStartTime = (uint)System.Environment.TickCount;
					// Arguments are passed in declaration order, so a handler sees exactly the
					// values decoded above.
					bool __ret = AckFirstLogin(remote, __rmiContext , eErrorCode , strUserID , i64LoginKey , CyronexAuthInfo );
					if(!__ret)
					{
						core.ShowNotImplementedRmiWarning(RmiName_AckFirstLogin);
					}
					
					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary ___summary = new Nettention.Proud.AfterRmiSummary();
						___summary.rmiID = (Nettention.Proud.RmiID)2002;
						___summary.rmiName = RmiName_AckFirstLogin;
						___summary.hostID = remote;
						___summary.hostTag = hostTag;
						___summary.elapsedTime = (uint)System.Environment.TickCount - __stubProfilingStartTime;
						AfterRmiInvocation(___summary);
					}
		
				}
				break;
				
				case (Nettention.Proud.RmiID)2003:
				{ // AckServerList
                    Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
                   	__rmiContext.sentFrom = pa.RemoteHostID;
                    __rmiContext.relayed = pa.IsRelayed;
                    __rmiContext.hostTag = hostTag;
					
					System.Collections.Generic.List<TServer> ServerList;
					WelreTec.Marshaler.Read(__msg, out ServerList);
						
					core.PostCheckReadMessage(__msg,RmiName_AckServerList);
					
					if(enableNotifyCallFromStub)
					{
						string debugInfo=string.Empty;
						// List<T> does not override ToString, so the debug text holds the list's
						// type name rather than its entries.
						debugInfo+=ServerList.ToString()+",";
						NotifyCallFromStub((Nettention.Proud.RmiID)2003,RmiName_AckServerList,debugInfo);
					}					
					
					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary ___summary = new Nettention.Proud.BeforeRmiSummary();
						___summary.rmiID = (Nettention.Proud.RmiID)2003;
						___summary.rmiName = RmiName_AckServerList;
						___summary.hostID = remote;
						___summary.hostTag = hostTag;
						BeforeRmiInvocation(___summary);
					}
					
					uint __stubProfilingStartTime = (uint)System.Environment.TickCount;
					// The handler receives the list object that was just decoded; an application
					// that keeps it holds that instance.
					bool __ret = AckServerList(remote, __rmiContext , ServerList );
					if(!__ret)
					{
						core.ShowNotImplementedRmiWarning(RmiName_AckServerList);
					}
					
					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary ___summary = new Nettention.Proud.AfterRmiSummary();
						___summary.rmiID = (Nettention.Proud.RmiID)2003;
						___summary.rmiName = RmiName_AckServerList;
						___summary.hostID = remote;
						___summary.hostTag = hostTag;
						___summary.elapsedTime = (uint)System.Environment.TickCount - __stubProfilingStartTime;
						AfterRmiInvocation(___summary);
					}
		
				}
				break;
				
				case (Nettention.Proud.RmiID)2004:
				{ // AckLogout
                    Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
                   	__rmiContext.sentFrom = pa.RemoteHostID;
                    __rmiContext.relayed = pa.IsRelayed;
                    __rmiContext.hostTag = hostTag;
					
					int nErrorCode;
					Nettention.Proud.Marshaler.Read(__msg, out nErrorCode);
						
					core.PostCheckReadMessage(__msg,RmiName_AckLogout);
					
					if(enableNotifyCallFromStub)
					{
						string debugInfo=string.Empty;
						debugInfo+=nErrorCode.ToString()+",";
						NotifyCallFromStub((Nettention.Proud.RmiID)2004,RmiName_AckLogout,debugInfo);
					}					
					
					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary ___summary = new Nettention.Proud.BeforeRmiSummary();
						___summary.rmiID = (Nettention.Proud.RmiID)2004;
						___summary.rmiName = RmiName_AckLogout;
						___summary.hostID = remote;
						___summary.hostTag = hostTag;
						BeforeRmiInvocation(___summary);
					}
					
					uint __stubProfilingStartTime = (uint)System.Environment.TickCount;
					bool __ret = AckLogout(remote, __rmiContext , nErrorCode );
					if(!__ret)
					{
						core.ShowNotImplementedRmiWarning(RmiName_AckLogout);
					}
					
					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary ___summary = new Nettention.Proud.AfterRmiSummary();
						___summary.rmiID = (Nettention.Proud.RmiID)2004;
						___summary.rmiName = RmiName_AckLogout;
						___summary.hostID = remote;
						___summary.hostTag = hostTag;
						___summary.elapsedTime = (uint)System.Environment.TickCount - __stubProfilingStartTime;
						AfterRmiInvocation(___summary);
					}
		
				}
				break;
				
				case (Nettention.Proud.RmiID)2005:
				{ // NtcClientError
                    Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
                   	__rmiContext.sentFrom = pa.RemoteHostID;
                    __rmiContext.relayed = pa.IsRelayed;
                    __rmiContext.hostTag = hostTag;
					
					int nErrorCode;
					Nettention.Proud.Marshaler.Read(__msg, out nErrorCode);
						
					core.PostCheckReadMessage(__msg,RmiName_NtcClientError);
					
					if(enableNotifyCallFromStub)
					{
						string debugInfo=string.Empty;
						debugInfo+=nErrorCode.ToString()+",";
						NotifyCallFromStub((Nettention.Proud.RmiID)2005,RmiName_NtcClientError,debugInfo);
					}					
					
					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary ___summary = new Nettention.Proud.BeforeRmiSummary();
						___summary.rmiID = (Nettention.Proud.RmiID)2005;
						___summary.rmiName = RmiName_NtcClientError;
						___summary.hostID = remote;
						___summary.hostTag = hostTag;
						BeforeRmiInvocation(___summary);
					}
					
					uint __stubProfilingStartTime = (uint)System.Environment.TickCount;
					bool __ret = NtcClientError(remote, __rmiContext , nErrorCode );
					if(!__ret)
					{
						core.ShowNotImplementedRmiWarning(RmiName_NtcClientError);
					}
					
					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary ___summary = new Nettention.Proud.AfterRmiSummary();
						___summary.rmiID = (Nettention.Proud.RmiID)2005;
						___summary.rmiName = RmiName_NtcClientError;
						___summary.hostID = remote;
						___summary.hostTag = hostTag;
						___summary.elapsedTime = (uint)System.Environment.TickCount - __stubProfilingStartTime;
						AfterRmiInvocation(___summary);
					}
		
				}
				break;
				
				case (Nettention.Proud.RmiID)2006:
				{ // AckLoadNickname
                    Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
                   	__rmiContext.sentFrom = pa.RemoteHostID;
                    __rmiContext.relayed = pa.IsRelayed;
                    __rmiContext.hostTag = hostTag;
					
					int nErrorCode;
					// The auth structure sits between the two built-in values, so the library and
					// WelreTec marshalers alternate here and neither read can be moved.
					Nettention.Proud.Marshaler.Read(__msg, out nErrorCode);
						
					TCyronexAuthInfo CyronexAuthInfo;
					WelreTec.Marshaler.Read(__msg, out CyronexAuthInfo);
						
					string strNickname;
					Nettention.Proud.Marshaler.Read(__msg, out strNickname);
						
					core.PostCheckReadMessage(__msg,RmiName_AckLoadNickname);
					
					if(enableNotifyCallFromStub)
					{
						string debugInfo=string.Empty;
						debugInfo+=nErrorCode.ToString()+",";
						// The auth value appears in the debug text through its own ToString,
						// between the error code and the nickname.
						debugInfo+=CyronexAuthInfo.ToString()+",";
						debugInfo+=strNickname.ToString()+",";
						NotifyCallFromStub((Nettention.Proud.RmiID)2006,RmiName_AckLoadNickname,debugInfo);
					}					
					
					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary ___summary = new Nettention.Proud.BeforeRmiSummary();
						___summary.rmiID = (Nettention.Proud.RmiID)2006;
						___summary.rmiName = RmiName_AckLoadNickname;
						___summary.hostID = remote;
						___summary.hostTag = hostTag;
						BeforeRmiInvocation(___summary);
					}
					
					uint __stubProfilingStartTime = (uint)System.Environment.TickCount;
					// Handler arguments follow the read order: error code, auth info, nickname.
					bool __ret = AckLoadNickname(remote, __rmiContext , nErrorCode , CyronexAuthInfo , strNickname );
					if(!__ret)
					{
						core.ShowNotImplementedRmiWarning(RmiName_AckLoadNickname);
					}
					
					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary ___summary = new Nettention.Proud.AfterRmiSummary();
						___summary.rmiID = (Nettention.Proud.RmiID)2006;
						___summary.rmiName = RmiName_AckLoadNickname;
						___summary.hostID = remote;
						___summary.hostTag = hostTag;
						___summary.elapsedTime = (uint)System.Environment.TickCount - __stubProfilingStartTime;
						AfterRmiInvocation(___summary);
					}
		
				}
				break;
				
				case (Nettention.Proud.RmiID)2007:
				{ // AckCreateNickname
                    Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
                   	__rmiContext.sentFrom = pa.RemoteHostID;
                    __rmiContext.relayed = pa.IsRelayed;
                    __rmiContext.hostTag = hostTag;
					
					int nErrorCode;
					Nettention.Proud.Marshaler.Read(__msg, out nErrorCode);
						
					TCyronexAuthInfo CyronexAuthInfo;
					WelreTec.Marshaler.Read(__msg, out CyronexAuthInfo);
						
					string strNickname;
					Nettention.Proud.Marshaler.Read(__msg, out strNickname);
						
					core.PostCheckReadMessage(__msg,RmiName_AckCreateNickname);
					
					if(enableNotifyCallFromStub)
					{
						string debugInfo=string.Empty;
						debugInfo+=nErrorCode.ToString()+",";
						debugInfo+=CyronexAuthInfo.ToString()+",";
						debugInfo+=strNickname.ToString()+",";
						NotifyCallFromStub((Nettention.Proud.RmiID)2007,RmiName_AckCreateNickname,debugInfo);
					}					
					
					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary ___summary = new Nettention.Proud.BeforeRmiSummary();
						___summary.rmiID = (Nettention.Proud.RmiID)2007;
						___summary.rmiName = RmiName_AckCreateNickname;
						___summary.hostID = remote;
						___summary.hostTag = hostTag;
						BeforeRmiInvocation(___summary);
					}
					
					uint __stubProfilingStartTime = (uint)System.Environment.TickCount;
					// Dispatches to AckCreateNickname with the same three decoded values as the
					// load case.
					bool __ret = AckCreateNickname(remote, __rmiContext , nErrorCode , CyronexAuthInfo , strNickname );
					if(!__ret)
					{
						core.ShowNotImplementedRmiWarning(RmiName_AckCreateNickname);
					}
					
					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary ___summary = new Nettention.Proud.AfterRmiSummary();
						___summary.rmiID = (Nettention.Proud.RmiID)2007;
						___summary.rmiName = RmiName_AckCreateNickname;
						___summary.hostID = remote;
						___summary.hostTag = hostTag;
						___summary.elapsedTime = (uint)System.Environment.TickCount - __stubProfilingStartTime;
						AfterRmiInvocation(___summary);
					}
		
				}
				break;
				
				case (Nettention.Proud.RmiID)2008:
				{ // AckRecommendNickName
                    Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
                   	__rmiContext.sentFrom = pa.RemoteHostID;
                    __rmiContext.relayed = pa.IsRelayed;
                    __rmiContext.hostTag = hostTag;
					
					int nErrorCode;
					Nettention.Proud.Marshaler.Read(__msg, out nErrorCode);
						
					core.PostCheckReadMessage(__msg,RmiName_AckRecommendNickName);
					
					if(enableNotifyCallFromStub)
					{
						string debugInfo=string.Empty;
						debugInfo+=nErrorCode.ToString()+",";
						NotifyCallFromStub((Nettention.Proud.RmiID)2008,RmiName_AckRecommendNickName,debugInfo);
					}					
					
					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary ___summary = new Nettention.Proud.BeforeRmiSummary();
						___summary.rmiID = (Nettention.Proud.RmiID)2008;
						___summary.rmiName = RmiName_AckRecommendNickName;
						___summary.hostID = remote;
						___summary.hostTag = hostTag;
						BeforeRmiInvocation(___summary);
					}
					
					uint __stubProfilingStartTime = (uint)System.Environment.TickCount;
					// The handler's return decides only whether the not-implemented warning is
					// logged.
					bool __ret = AckRecommendNickName(remote, __rmiContext , nErrorCode );
					if(!__ret)
					{
						core.ShowNotImplementedRmiWarning(RmiName_AckRecommendNickName);
					}
					
					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary ___summary = new Nettention.Proud.AfterRmiSummary();
						___summary.rmiID = (Nettention.Proud.RmiID)2008;
						___summary.rmiName = RmiName_AckRecommendNickName;
						___summary.hostID = remote;
						___summary.hostTag = hostTag;
						___summary.elapsedTime = (uint)System.Environment.TickCount - __stubProfilingStartTime;
						AfterRmiInvocation(___summary);
					}
		
				}
				break;
				
				case (Nettention.Proud.RmiID)2009:
				{ // AckGuestLoginID
                    Nettention.Proud.RmiContext __rmiContext = new Nettention.Proud.RmiContext();
                   	__rmiContext.sentFrom = pa.RemoteHostID;
                    __rmiContext.relayed = pa.IsRelayed;
                    __rmiContext.hostTag = hostTag;
					
					int nErrorCode;
					// The error code is read before the guest ID string, matching the delegate's
					// parameter order.
					Nettention.Proud.Marshaler.Read(__msg, out nErrorCode);
						
					string strGuestID;
					Nettention.Proud.Marshaler.Read(__msg, out strGuestID);
						
					core.PostCheckReadMessage(__msg,RmiName_AckGuestLoginID);
					
					if(enableNotifyCallFromStub)
					{
						string debugInfo=string.Empty;
						debugInfo+=nErrorCode.ToString()+",";
						// For nErrorCode 0 and strGuestID "g1", debugInfo becomes "0,g1,".
						debugInfo+=strGuestID.ToString()+",";
						NotifyCallFromStub((Nettention.Proud.RmiID)2009,RmiName_AckGuestLoginID,debugInfo);
					}					
					
					if(enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary ___summary = new Nettention.Proud.BeforeRmiSummary();
						___summary.rmiID = (Nettention.Proud.RmiID)2009;
						___summary.rmiName = RmiName_AckGuestLoginID;
						___summary.hostID = remote;
						___summary.hostTag = hostTag;
						BeforeRmiInvocation(___summary);
					}
					
					uint __stubProfilingStartTime = (uint)System.Environment.TickCount;
					// Invoked after the post-read check and optional before-summary; the
					// after-summary below measures only this call.
					bool __ret = AckGuestLoginID(remote, __rmiContext , nErrorCode , strGuestID );
					if(!__ret)
					{
						core.ShowNotImplementedRmiWarning(RmiName_AckGuestLoginID);
					}
					
					if(enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary ___summary = new Nettention.Proud.AfterRmiSummary();
						___summary.rmiID = (Nettention.Proud.RmiID)2009;
						___summary.rmiName = RmiName_AckGuestLoginID;
						___summary.hostID = remote;
						___summary.hostTag = hostTag;
						___summary.elapsedTime = (uint)System.Environment.TickCount - __stubProfilingStartTime;
						AfterRmiInvocation(___summary);
					}
		
				}
				break;
				
				// Unknown IDs rewind to the saved offset so the message can be parsed again from
				// its ID.
				default:
					__msg.ReadOffset = __msgOldPos;
					return false;
			}
			// Reached only after a matched case, whether or not the handler reported success.
			return true;
		}

		/// <summary>
		/// The list of IDs this stub answers to comes from Common rather than from this switch, so
		/// it has to cover the IDs 2001 to 2009 handled above.
		/// </summary>
		public override Nettention.Proud.RmiID[] GetRmiIDList {get { return Common.RmiIDList; }}
		/// <summary>
		/// Paired with GetRmiIDList and also read from Common, so the count and the array must
		/// change together.
		/// </summary>
		public override int GetRmiIDListCount {get { return Common.RmiIDListCount; }}
	}
	
} // namespace Gate2Client {
