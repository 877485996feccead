/*
 * Receives peer-to-peer remote method calls through the Nettention.Proud library and passes each
 * one to a replaceable handler. ProcessReceivedMessage reads an ID from the front of an incoming
 * message and picks one of fourteen cases, 3001 to 3014. That case decodes the call's arguments in
 * a fixed order and invokes the delegate field of the same name. Around each call it can log the
 * arguments and fire before and after hooks with timing, controlled by the base class flags
 * enableNotifyCallFromStub and enableStubProfiling. Application code supplies behaviour by
 * assigning its own delegates to the public fields.
 */
using System;
using Nettention.Proud;

namespace Client2Client {
	/// <summary>
	/// The base class supplies core, enableNotifyCallFromStub, enableStubProfiling and the notify
	/// and profiling hooks that ProcessReceivedMessage uses; this class adds only the handler
	/// fields, their delegate types and the dispatch switch.
	/// </summary>
	public class Stub : Nettention.Proud.RmiStub
	{
		/// <summary>
		/// A call's name constant is passed to the core's post-read check, to the not-implemented
		/// warning, to the call log and to both profiling summaries, so it labels that call in
		/// every report this class produces.
		/// </summary>
		private const string RmiName_P2PChat = "P2PChat";
		private const string RmiName_First = "P2PChat";
		private const string RmiName_P2PMovePos = "P2PMovePos";
		private const string RmiName_P2PDamageCheck = "P2PDamageCheck";
		private const string RmiName_P2PHitMessage = "P2PHitMessage";
		private const string RmiName_P2PAttackMessage = "P2PAttackMessage";
		private const string RmiName_P2PEndPosMessage = "P2PEndPosMessage";
		private const string RmiName_P2PAICommand = "P2PAICommand";
		private const string RmiName_P2PNpcRegen = "P2PNpcRegen";
		private const string RmiName_P2PReqCheck = "P2PReqCheck";
		private const string RmiName_P2PAckCheck = "P2PAckCheck";
		private const string RmiName_P2PPreApplyBuff = "P2PPreApplyBuff";
		private const string RmiName_P2PNotice = "P2PNotice";
		private const string RmiName_P2PBossTriger = "P2PBossTriger";
		private const string RmiName_P2PParamUpdate = "P2PParamUpdate";

		/// <summary>
		/// Every handler field starts as a lambda that ignores its arguments and returns false,
		/// which ProcessReceivedMessage treats as an unimplemented call and answers with a warning.
		/// Assign a delegate that returns true for each message the application handles. The field
		/// is invoked directly, so it must not be null when its message arrives.
		/// </summary>
		public P2PAICommandDelegate P2PAICommand = new P2PAICommandDelegate( (HostID remote, RmiContext rmiContext, TAICommand AICommand ) =>
			{return false; } )
		;
		public P2PAckCheckDelegate P2PAckCheck = new P2PAckCheckDelegate( (HostID remote, RmiContext rmiContext, int nID, int nTime, string strMessgae ) =>
			{return false; } )
		;
		public P2PAttackMessageDelegate P2PAttackMessage = new P2PAttackMessageDelegate( (HostID remote, RmiContext rmiContext, TAttackMessage AttackMessage ) =>
			{return false; } )
		;
		public P2PBossTrigerDelegate P2PBossTriger = new P2PBossTrigerDelegate( (HostID remote, RmiContext rmiContext, bool bCheck ) =>
			{return false; } )
		;
		/// <summary>
		/// Chat handler; its arguments arrive as a string, an int and a float, the same order in
		/// which case 3001 reads them.
		/// </summary>
		public P2PChatDelegate P2PChat = new P2PChatDelegate( (HostID remote, RmiContext rmiContext, string a, int b, float c ) =>
			{return false; } )
		;
		/// <summary>
		/// The damage handler receives four ints and then two bools, decoded in exactly this
		/// parameter order.
		/// </summary>
		public P2PDamageCheckDelegate P2PDamageCheck = new P2PDamageCheckDelegate( (HostID remote, RmiContext rmiContext, int nAttackID, int nTargetID, int nDamage, int nSkillTID, bool bCritical, bool bCombo ) =>
			{return false; } )
		;
		public P2PEndPosMessageDelegate P2PEndPosMessage = new P2PEndPosMessageDelegate( (HostID remote, RmiContext rmiContext, TEndPosMessage EndPosMessage ) =>
			{return false; } )
		;
		public P2PHitMessageDelegate P2PHitMessage = new P2PHitMessageDelegate( (HostID remote, RmiContext rmiContext, THitMessage HitMessage ) =>
			{return false; } )
		;
		/// <summary>
		/// Handlers for struct payloads such as this one receive a value decoded by the project's
		/// own Marshaler instead of by field-by-field library reads.
		/// </summary>
		public P2PMovePosDelegate P2PMovePos = new P2PMovePosDelegate( (HostID remote, RmiContext rmiContext, TSyncMessage SyncMessage ) =>
			{return false; } )
		;
		public P2PNoticeDelegate P2PNotice = new P2PNoticeDelegate( (HostID remote, RmiContext rmiContext, int nMessageTID, string strContents ) =>
			{return false; } )
		;
		public P2PNpcRegenDelegate P2PNpcRegen = new P2PNpcRegenDelegate( (HostID remote, RmiContext rmiContext, TNpcDataEx NpcDataEx ) =>
			{return false; } )
		;
		public P2PParamUpdateDelegate P2PParamUpdate = new P2PParamUpdateDelegate( (HostID remote, RmiContext rmiContext, int nObjectID, int nParam, int nValue ) =>
			{return false; } )
		;
		public P2PPreApplyBuffDelegate P2PPreApplyBuff = new P2PPreApplyBuffDelegate( (HostID remote, RmiContext rmiContext, int nID, int nStatusTID, int nTransposerTID, sbyte cBuffType ) =>
			{return false; } )
		;
		public P2PReqCheckDelegate P2PReqCheck = new P2PReqCheckDelegate( (HostID remote, RmiContext rmiContext, int nID, int nTime, string strMessage ) =>
			{return false; } )
		;
		/// <summary>
		/// Needs no setup: every handler field already has its default from its initializer, and
		/// initializers run before this body.
		/// </summary>
		public Stub()
		{
		}

		/// <summary>
		/// Returns true when the message's ID matches one of the fourteen cases, whatever the
		/// handler returned. Returns false when the ID cannot be read or matches no case. hostTag
		/// is passed through unchanged into each call's RmiContext and profiling summaries.
		/// </summary>
		public override bool ProcessReceivedMessage(
			ReceivedMessage pa,
			object hostTag )
		{
			// The sender's ID is read once and reused as the remote argument to every handler.
			HostID remote = pa.RemoteHostID;
			// An ID of HostID_None only produces a warning; decoding and dispatch still go ahead.
			if ( remote == HostID.HostID_None )
				ShowUnknownHostIDWarning( remote );

			// Arguments are read straight from this message, and its ReadOffset advances as each
			// value is consumed.
			Message message = pa.ReadOnlyMessage;
			// Remembered so the read position can be put back when the ID matches no case.
			int messagePosRead = message.ReadOffset;
			RmiID rmiID = default(RmiID);
			// The ID is the first value in the message; if it cannot be read, the method stops at
			// once and reports the message as not handled.
			if ( message.Read( out rmiID ) == false)
				return false;

			// Every case follows the same sequence: build the context, decode the arguments, run
			// the post-read check, optionally log, optionally fire the before-hook, invoke the
			// handler, warn on false, and optionally fire the after-hook.
			switch ( rmiID)
			{
			case (RmiID)3001:
				{
					// A fresh context is built for every message, carrying the sender, whether the
					// message came through a relay, and the caller's hostTag.
					RmiContext __rmiContext = new RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					// Values must be read with the same types and in the same order the sender
					// wrote them; reading b before a would misread the bytes of every later value.
					string a;	Marshaler.Read( message, out a); 
					int b;	Marshaler.Read( message, out b); 
					float c;	Marshaler.Read( message, out c); 
					// Runs after all arguments are decoded and before the handler sees them, with
					// the call name so that any report about the read names this RMI.
					core.PostCheckReadMessage (message, RmiName_P2PChat);

					// Logging builds one string by appending each argument's ToString and a comma;
					// for arguments "hi", 3 and 2 the text is "hi,3,2,". Nothing is built unless
					// the flag is set.
					if(enableNotifyCallFromStub)
					{
						string __log = string.Empty;
						__log = __log + a.ToString() + ",";
						__log = __log + b.ToString() + ",";
						__log = __log + c.ToString() + ",";
						NotifyCallFromStub((RmiID)3001, RmiName_P2PChat, __log);
					}

					// The before-hook fires ahead of the handler and gets the ID, name, sender and
					// hostTag, but no timing.
					if (enableStubProfiling)
					{
						BeforeRmiSummary bs = new BeforeRmiSummary { rmiID = (RmiID)3001, rmiName = RmiName_P2PChat, hostID = remote, hostTag = hostTag };
						BeforeRmiInvocation( bs );
					}
					// TickCount is an int that wraps past int.MaxValue; the cast to uint lets the
					// later unsigned subtraction still give the right span across a wrap.
					uint ticks = (uint)System.Environment.TickCount;
					// The handler runs synchronously on the thread that called
					// ProcessReceivedMessage, so the timing below covers all of its work.
					bool __ret = P2PChat(remote, __rmiContext, a, b, c);
					// A false result only triggers a warning; it does not change what this method
					// returns.
					if ( __ret == false)
						core.ShowNotImplementedRmiWarning(RmiName_P2PChat);
					if (enableStubProfiling)
					{
						// Elapsed milliseconds are end minus start in unsigned arithmetic: start
						// 4294967290 and end 5 give 11, because the subtraction wraps modulo 2^32.
						AfterRmiSummary bs = new AfterRmiSummary { rmiID = (RmiID)3001, rmiName = RmiName_P2PChat, hostID = remote, hostTag = hostTag, elapsedTime = (uint)System.Environment.TickCount - ticks};
						AfterRmiInvocation( bs );
					}
									}
				// In this path the read position stays after the last argument; only the unmatched
				// path rewinds it.
				return true;
			// Movement sync; the single argument is a whole struct, so the log shows only that
			// struct's ToString and not its separate fields.
			case (RmiID)3002:
				{
					RmiContext __rmiContext = new RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					// Struct payloads are decoded by WelreTec.Marshaler rather than the library
					// Marshaler. That reader must consume exactly the fields the sending side
					// wrote for TSyncMessage.
					TSyncMessage SyncMessage;	WelreTec.Marshaler.Read( message, out SyncMessage); 
					core.PostCheckReadMessage (message, RmiName_P2PMovePos);

					if(enableNotifyCallFromStub)
					{
						string __log = string.Empty;
						__log = __log + SyncMessage.ToString() + ",";
						NotifyCallFromStub((RmiID)3002, RmiName_P2PMovePos, __log);
					}

					if (enableStubProfiling)
					{
						BeforeRmiSummary bs = new BeforeRmiSummary { rmiID = (RmiID)3002, rmiName = RmiName_P2PMovePos, hostID = remote, hostTag = hostTag };
						BeforeRmiInvocation( bs );
					}
					uint ticks = (uint)System.Environment.TickCount;
					bool __ret = P2PMovePos(remote, __rmiContext, SyncMessage);
					if ( __ret == false)
						core.ShowNotImplementedRmiWarning(RmiName_P2PMovePos);
					if (enableStubProfiling)
					{
						AfterRmiSummary bs = new AfterRmiSummary { rmiID = (RmiID)3002, rmiName = RmiName_P2PMovePos, hostID = remote, hostTag = hostTag, elapsedTime = (uint)System.Environment.TickCount - ticks};
						AfterRmiInvocation( bs );
					}
									}
				return true;
			case (RmiID)3003:
				{
					RmiContext __rmiContext = new RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					// Six values are read in sequence: nAttackID, nTargetID, nDamage, nSkillTID,
					// bCritical and bCombo, and the handler's parameters follow that same order.
					int nAttackID;	Marshaler.Read( message, out nAttackID); 
					int nTargetID;	Marshaler.Read( message, out nTargetID); 
					int nDamage;	Marshaler.Read( message, out nDamage); 
					int nSkillTID;	Marshaler.Read( message, out nSkillTID); 
					bool bCritical;	Marshaler.Read( message, out bCritical); 
					bool bCombo;	Marshaler.Read( message, out bCombo); 
					core.PostCheckReadMessage (message, RmiName_P2PDamageCheck);

					if(enableNotifyCallFromStub)
					{
						string __log = string.Empty;
						// For values 7, 12, 150, 3, true and false the log reads
						// "7,12,150,3,True,False,", because bool.ToString yields True or False.
						__log = __log + nAttackID.ToString() + ",";
						__log = __log + nTargetID.ToString() + ",";
						__log = __log + nDamage.ToString() + ",";
						__log = __log + nSkillTID.ToString() + ",";
						__log = __log + bCritical.ToString() + ",";
						__log = __log + bCombo.ToString() + ",";
						NotifyCallFromStub((RmiID)3003, RmiName_P2PDamageCheck, __log);
					}

					if (enableStubProfiling)
					{
						BeforeRmiSummary bs = new BeforeRmiSummary { rmiID = (RmiID)3003, rmiName = RmiName_P2PDamageCheck, hostID = remote, hostTag = hostTag };
						BeforeRmiInvocation( bs );
					}
					uint ticks = (uint)System.Environment.TickCount;
					bool __ret = P2PDamageCheck(remote, __rmiContext, nAttackID, nTargetID, nDamage, nSkillTID, bCritical, bCombo);
					if ( __ret == false)
						core.ShowNotImplementedRmiWarning(RmiName_P2PDamageCheck);
					if (enableStubProfiling)
					{
						AfterRmiSummary bs = new AfterRmiSummary { rmiID = (RmiID)3003, rmiName = RmiName_P2PDamageCheck, hostID = remote, hostTag = hostTag, elapsedTime = (uint)System.Environment.TickCount - ticks};
						AfterRmiInvocation( bs );
					}
									}
				return true;
			case (RmiID)3004:
				{
					RmiContext __rmiContext = new RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					// Decoded by the same external Marshaler as case 3002, so any change to
					// THitMessage has to be made on both the writing side and the reading side.
					THitMessage HitMessage;	WelreTec.Marshaler.Read( message, out HitMessage); 
					core.PostCheckReadMessage (message, RmiName_P2PHitMessage);

					if(enableNotifyCallFromStub)
					{
						string __log = string.Empty;
						__log = __log + HitMessage.ToString() + ",";
						NotifyCallFromStub((RmiID)3004, RmiName_P2PHitMessage, __log);
					}

					if (enableStubProfiling)
					{
						BeforeRmiSummary bs = new BeforeRmiSummary { rmiID = (RmiID)3004, rmiName = RmiName_P2PHitMessage, hostID = remote, hostTag = hostTag };
						BeforeRmiInvocation( bs );
					}
					uint ticks = (uint)System.Environment.TickCount;
					bool __ret = P2PHitMessage(remote, __rmiContext, HitMessage);
					if ( __ret == false)
						core.ShowNotImplementedRmiWarning(RmiName_P2PHitMessage);
					if (enableStubProfiling)
					{
						AfterRmiSummary bs = new AfterRmiSummary { rmiID = (RmiID)3004, rmiName = RmiName_P2PHitMessage, hostID = remote, hostTag = hostTag, elapsedTime = (uint)System.Environment.TickCount - ticks};
						AfterRmiInvocation( bs );
					}
									}
				return true;
			case (RmiID)3005:
				{
					RmiContext __rmiContext = new RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					// The attack payload is decoded as a single struct, so the log holds one entry
					// followed by a comma.
					TAttackMessage AttackMessage;	WelreTec.Marshaler.Read( message, out AttackMessage); 
					core.PostCheckReadMessage (message, RmiName_P2PAttackMessage);

					if(enableNotifyCallFromStub)
					{
						string __log = string.Empty;
						__log = __log + AttackMessage.ToString() + ",";
						NotifyCallFromStub((RmiID)3005, RmiName_P2PAttackMessage, __log);
					}

					if (enableStubProfiling)
					{
						BeforeRmiSummary bs = new BeforeRmiSummary { rmiID = (RmiID)3005, rmiName = RmiName_P2PAttackMessage, hostID = remote, hostTag = hostTag };
						BeforeRmiInvocation( bs );
					}
					uint ticks = (uint)System.Environment.TickCount;
					bool __ret = P2PAttackMessage(remote, __rmiContext, AttackMessage);
					if ( __ret == false)
						core.ShowNotImplementedRmiWarning(RmiName_P2PAttackMessage);
					if (enableStubProfiling)
					{
						AfterRmiSummary bs = new AfterRmiSummary { rmiID = (RmiID)3005, rmiName = RmiName_P2PAttackMessage, hostID = remote, hostTag = hostTag, elapsedTime = (uint)System.Environment.TickCount - ticks};
						AfterRmiInvocation( bs );
					}
									}
				return true;
			case (RmiID)3006:
				{
					RmiContext __rmiContext = new RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					// The end-position payload is read the same way as the other struct cases: one
					// Marshaler read, then the post-read check.
					TEndPosMessage EndPosMessage;	WelreTec.Marshaler.Read( message, out EndPosMessage); 
					core.PostCheckReadMessage (message, RmiName_P2PEndPosMessage);

					if(enableNotifyCallFromStub)
					{
						string __log = string.Empty;
						__log = __log + EndPosMessage.ToString() + ",";
						NotifyCallFromStub((RmiID)3006, RmiName_P2PEndPosMessage, __log);
					}

					if (enableStubProfiling)
					{
						BeforeRmiSummary bs = new BeforeRmiSummary { rmiID = (RmiID)3006, rmiName = RmiName_P2PEndPosMessage, hostID = remote, hostTag = hostTag };
						BeforeRmiInvocation( bs );
					}
					uint ticks = (uint)System.Environment.TickCount;
					bool __ret = P2PEndPosMessage(remote, __rmiContext, EndPosMessage);
					if ( __ret == false)
						core.ShowNotImplementedRmiWarning(RmiName_P2PEndPosMessage);
					if (enableStubProfiling)
					{
						AfterRmiSummary bs = new AfterRmiSummary { rmiID = (RmiID)3006, rmiName = RmiName_P2PEndPosMessage, hostID = remote, hostTag = hostTag, elapsedTime = (uint)System.Environment.TickCount - ticks};
						AfterRmiInvocation( bs );
					}
									}
				return true;
			case (RmiID)3007:
				{
					RmiContext __rmiContext = new RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					// The AI command payload is one TAICommand struct, passed to P2PAICommand
					// unchanged.
					TAICommand AICommand;	WelreTec.Marshaler.Read( message, out AICommand); 
					core.PostCheckReadMessage (message, RmiName_P2PAICommand);

					if(enableNotifyCallFromStub)
					{
						string __log = string.Empty;
						__log = __log + AICommand.ToString() + ",";
						NotifyCallFromStub((RmiID)3007, RmiName_P2PAICommand, __log);
					}

					if (enableStubProfiling)
					{
						BeforeRmiSummary bs = new BeforeRmiSummary { rmiID = (RmiID)3007, rmiName = RmiName_P2PAICommand, hostID = remote, hostTag = hostTag };
						BeforeRmiInvocation( bs );
					}
					uint ticks = (uint)System.Environment.TickCount;
					bool __ret = P2PAICommand(remote, __rmiContext, AICommand);
					if ( __ret == false)
						core.ShowNotImplementedRmiWarning(RmiName_P2PAICommand);
					if (enableStubProfiling)
					{
						AfterRmiSummary bs = new AfterRmiSummary { rmiID = (RmiID)3007, rmiName = RmiName_P2PAICommand, hostID = remote, hostTag = hostTag, elapsedTime = (uint)System.Environment.TickCount - ticks};
						AfterRmiInvocation( bs );
					}
									}
				return true;
			case (RmiID)3008:
				{
					RmiContext __rmiContext = new RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					// NPC data arrives as one TNpcDataEx struct and is handed to P2PNpcRegen
					// unchanged.
					TNpcDataEx NpcDataEx;	WelreTec.Marshaler.Read( message, out NpcDataEx); 
					core.PostCheckReadMessage (message, RmiName_P2PNpcRegen);

					if(enableNotifyCallFromStub)
					{
						string __log = string.Empty;
						__log = __log + NpcDataEx.ToString() + ",";
						NotifyCallFromStub((RmiID)3008, RmiName_P2PNpcRegen, __log);
					}

					if (enableStubProfiling)
					{
						BeforeRmiSummary bs = new BeforeRmiSummary { rmiID = (RmiID)3008, rmiName = RmiName_P2PNpcRegen, hostID = remote, hostTag = hostTag };
						BeforeRmiInvocation( bs );
					}
					uint ticks = (uint)System.Environment.TickCount;
					bool __ret = P2PNpcRegen(remote, __rmiContext, NpcDataEx);
					if ( __ret == false)
						core.ShowNotImplementedRmiWarning(RmiName_P2PNpcRegen);
					if (enableStubProfiling)
					{
						AfterRmiSummary bs = new AfterRmiSummary { rmiID = (RmiID)3008, rmiName = RmiName_P2PNpcRegen, hostID = remote, hostTag = hostTag, elapsedTime = (uint)System.Environment.TickCount - ticks};
						AfterRmiInvocation( bs );
					}
									}
				return true;
			case (RmiID)3009:
				{
					RmiContext __rmiContext = new RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					// ReqCheck reads an int, an int and a string; case 3010 reads the same three
					// types in the same order, so the two payloads share one layout and differ
					// only by ID.
					int nID;	Marshaler.Read( message, out nID); 
					int nTime;	Marshaler.Read( message, out nTime); 
					string strMessage;	Marshaler.Read( message, out strMessage); 
					core.PostCheckReadMessage (message, RmiName_P2PReqCheck);

					if(enableNotifyCallFromStub)
					{
						string __log = string.Empty;
						__log = __log + nID.ToString() + ",";
						__log = __log + nTime.ToString() + ",";
						__log = __log + strMessage.ToString() + ",";
						NotifyCallFromStub((RmiID)3009, RmiName_P2PReqCheck, __log);
					}

					if (enableStubProfiling)
					{
						BeforeRmiSummary bs = new BeforeRmiSummary { rmiID = (RmiID)3009, rmiName = RmiName_P2PReqCheck, hostID = remote, hostTag = hostTag };
						BeforeRmiInvocation( bs );
					}
					uint ticks = (uint)System.Environment.TickCount;
					bool __ret = P2PReqCheck(remote, __rmiContext, nID, nTime, strMessage);
					if ( __ret == false)
						core.ShowNotImplementedRmiWarning(RmiName_P2PReqCheck);
					if (enableStubProfiling)
					{
						AfterRmiSummary bs = new AfterRmiSummary { rmiID = (RmiID)3009, rmiName = RmiName_P2PReqCheck, hostID = remote, hostTag = hostTag, elapsedTime = (uint)System.Environment.TickCount - ticks};
						AfterRmiInvocation( bs );
					}
									}
				return true;
			case (RmiID)3010:
				{
					RmiContext __rmiContext = new RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					// Same layout as case 3009, dispatched to P2PAckCheck instead.
					int nID;	Marshaler.Read( message, out nID); 
					int nTime;	Marshaler.Read( message, out nTime); 
					string strMessgae;	Marshaler.Read( message, out strMessgae); 
					core.PostCheckReadMessage (message, RmiName_P2PAckCheck);

					if(enableNotifyCallFromStub)
					{
						string __log = string.Empty;
						__log = __log + nID.ToString() + ",";
						__log = __log + nTime.ToString() + ",";
						__log = __log + strMessgae.ToString() + ",";
						NotifyCallFromStub((RmiID)3010, RmiName_P2PAckCheck, __log);
					}

					if (enableStubProfiling)
					{
						BeforeRmiSummary bs = new BeforeRmiSummary { rmiID = (RmiID)3010, rmiName = RmiName_P2PAckCheck, hostID = remote, hostTag = hostTag };
						BeforeRmiInvocation( bs );
					}
					uint ticks = (uint)System.Environment.TickCount;
					bool __ret = P2PAckCheck(remote, __rmiContext, nID, nTime, strMessgae);
					if ( __ret == false)
						core.ShowNotImplementedRmiWarning(RmiName_P2PAckCheck);
					if (enableStubProfiling)
					{
						AfterRmiSummary bs = new AfterRmiSummary { rmiID = (RmiID)3010, rmiName = RmiName_P2PAckCheck, hostID = remote, hostTag = hostTag, elapsedTime = (uint)System.Environment.TickCount - ticks};
						AfterRmiInvocation( bs );
					}
									}
				return true;
			case (RmiID)3011:
				{
					RmiContext __rmiContext = new RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					int nID;	Marshaler.Read( message, out nID); 
					int nStatusTID;	Marshaler.Read( message, out nStatusTID); 
					int nTransposerTID;	Marshaler.Read( message, out nTransposerTID); 
					// The buff type is a signed byte, so it holds values from -128 to 127 and is
					// logged in decimal; for example, -1 gives "-1,".
					sbyte cBuffType;	Marshaler.Read( message, out cBuffType); 
					core.PostCheckReadMessage (message, RmiName_P2PPreApplyBuff);

					if(enableNotifyCallFromStub)
					{
						string __log = string.Empty;
						__log = __log + nID.ToString() + ",";
						__log = __log + nStatusTID.ToString() + ",";
						__log = __log + nTransposerTID.ToString() + ",";
						__log = __log + cBuffType.ToString() + ",";
						NotifyCallFromStub((RmiID)3011, RmiName_P2PPreApplyBuff, __log);
					}

					if (enableStubProfiling)
					{
						BeforeRmiSummary bs = new BeforeRmiSummary { rmiID = (RmiID)3011, rmiName = RmiName_P2PPreApplyBuff, hostID = remote, hostTag = hostTag };
						BeforeRmiInvocation( bs );
					}
					uint ticks = (uint)System.Environment.TickCount;
					bool __ret = P2PPreApplyBuff(remote, __rmiContext, nID, nStatusTID, nTransposerTID, cBuffType);
					if ( __ret == false)
						core.ShowNotImplementedRmiWarning(RmiName_P2PPreApplyBuff);
					if (enableStubProfiling)
					{
						AfterRmiSummary bs = new AfterRmiSummary { rmiID = (RmiID)3011, rmiName = RmiName_P2PPreApplyBuff, hostID = remote, hostTag = hostTag, elapsedTime = (uint)System.Environment.TickCount - ticks};
						AfterRmiInvocation( bs );
					}
									}
				return true;
			case (RmiID)3012:
				{
					RmiContext __rmiContext = new RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					// Notice carries an int message TID followed by a string, in that order.
					int nMessageTID;	Marshaler.Read( message, out nMessageTID); 
					string strContents;	Marshaler.Read( message, out strContents); 
					core.PostCheckReadMessage (message, RmiName_P2PNotice);

					if(enableNotifyCallFromStub)
					{
						string __log = string.Empty;
						__log = __log + nMessageTID.ToString() + ",";
						__log = __log + strContents.ToString() + ",";
						NotifyCallFromStub((RmiID)3012, RmiName_P2PNotice, __log);
					}

					if (enableStubProfiling)
					{
						BeforeRmiSummary bs = new BeforeRmiSummary { rmiID = (RmiID)3012, rmiName = RmiName_P2PNotice, hostID = remote, hostTag = hostTag };
						BeforeRmiInvocation( bs );
					}
					uint ticks = (uint)System.Environment.TickCount;
					bool __ret = P2PNotice(remote, __rmiContext, nMessageTID, strContents);
					if ( __ret == false)
						core.ShowNotImplementedRmiWarning(RmiName_P2PNotice);
					if (enableStubProfiling)
					{
						AfterRmiSummary bs = new AfterRmiSummary { rmiID = (RmiID)3012, rmiName = RmiName_P2PNotice, hostID = remote, hostTag = hostTag, elapsedTime = (uint)System.Environment.TickCount - ticks};
						AfterRmiInvocation( bs );
					}
									}
				return true;
			case (RmiID)3013:
				{
					RmiContext __rmiContext = new RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					// The boss trigger payload is a single bool and nothing else.
					bool bCheck;	Marshaler.Read( message, out bCheck); 
					core.PostCheckReadMessage (message, RmiName_P2PBossTriger);

					if(enableNotifyCallFromStub)
					{
						string __log = string.Empty;
						__log = __log + bCheck.ToString() + ",";
						NotifyCallFromStub((RmiID)3013, RmiName_P2PBossTriger, __log);
					}

					if (enableStubProfiling)
					{
						BeforeRmiSummary bs = new BeforeRmiSummary { rmiID = (RmiID)3013, rmiName = RmiName_P2PBossTriger, hostID = remote, hostTag = hostTag };
						BeforeRmiInvocation( bs );
					}
					uint ticks = (uint)System.Environment.TickCount;
					bool __ret = P2PBossTriger(remote, __rmiContext, bCheck);
					if ( __ret == false)
						core.ShowNotImplementedRmiWarning(RmiName_P2PBossTriger);
					if (enableStubProfiling)
					{
						AfterRmiSummary bs = new AfterRmiSummary { rmiID = (RmiID)3013, rmiName = RmiName_P2PBossTriger, hostID = remote, hostTag = hostTag, elapsedTime = (uint)System.Environment.TickCount - ticks};
						AfterRmiInvocation( bs );
					}
									}
				return true;
			case (RmiID)3014:
				{
					RmiContext __rmiContext = new RmiContext();
					__rmiContext.sentFrom = pa.RemoteHostID;
					__rmiContext.relayed = pa.IsRelayed;
					__rmiContext.hostTag = hostTag;
					// Param update carries three ints in the order nObjectID, nParam, nValue; for
					// 5, 2 and 100 the log reads "5,2,100,".
					int nObjectID;	Marshaler.Read( message, out nObjectID); 
					int nParam;	Marshaler.Read( message, out nParam); 
					int nValue;	Marshaler.Read( message, out nValue); 
					core.PostCheckReadMessage (message, RmiName_P2PParamUpdate);

					if(enableNotifyCallFromStub)
					{
						string __log = string.Empty;
						__log = __log + nObjectID.ToString() + ",";
						__log = __log + nParam.ToString() + ",";
						__log = __log + nValue.ToString() + ",";
						NotifyCallFromStub((RmiID)3014, RmiName_P2PParamUpdate, __log);
					}

					if (enableStubProfiling)
					{
						BeforeRmiSummary bs = new BeforeRmiSummary { rmiID = (RmiID)3014, rmiName = RmiName_P2PParamUpdate, hostID = remote, hostTag = hostTag };
						BeforeRmiInvocation( bs );
					}
					uint ticks = (uint)System.Environment.TickCount;
					bool __ret = P2PParamUpdate(remote, __rmiContext, nObjectID, nParam, nValue);
					if ( __ret == false)
						core.ShowNotImplementedRmiWarning(RmiName_P2PParamUpdate);
					if (enableStubProfiling)
					{
						AfterRmiSummary bs = new AfterRmiSummary { rmiID = (RmiID)3014, rmiName = RmiName_P2PParamUpdate, hostID = remote, hostTag = hostTag, elapsedTime = (uint)System.Environment.TickCount - ticks};
						AfterRmiInvocation( bs );
					}
									}
				return true;
			}
			// For an unmatched ID the read position goes back to where it was on entry, before the
			// ID, so the message is left as it was received.
			message.ReadOffset = messagePosRead;
			// False tells the caller that this stub did not handle the message.
			return false;
		}


		/// <summary>
		/// Reports the IDs and count held by Common rather than values computed from the switch
		/// above, so changing the cases here does not change what these properties return.
		/// </summary>
		public override RmiID[] GetRmiIDList { get { return Common.RmiIDList; } }
		public override int GetRmiIDListCount { get { return Common.RmiIDListCount; } }



		/// <summary>
		/// Each delegate type fixes one handler's signature: the sender, the per-message context,
		/// and then the decoded arguments in the order they are read, returning whether the call
		/// was handled.
		/// </summary>
		public delegate bool P2PAICommandDelegate(HostID remote, RmiContext rmiContext, TAICommand AICommand );
		public delegate bool P2PAckCheckDelegate(HostID remote, RmiContext rmiContext, int nID, int nTime, string strMessgae );
		public delegate bool P2PAttackMessageDelegate(HostID remote, RmiContext rmiContext, TAttackMessage AttackMessage );
		public delegate bool P2PBossTrigerDelegate(HostID remote, RmiContext rmiContext, bool bCheck );
		public delegate bool P2PChatDelegate(HostID remote, RmiContext rmiContext, string a, int b, float c );
		public delegate bool P2PDamageCheckDelegate(HostID remote, RmiContext rmiContext, int nAttackID, int nTargetID, int nDamage, int nSkillTID, bool bCritical, bool bCombo );
		public delegate bool P2PEndPosMessageDelegate(HostID remote, RmiContext rmiContext, TEndPosMessage EndPosMessage );
		public delegate bool P2PHitMessageDelegate(HostID remote, RmiContext rmiContext, THitMessage HitMessage );
		public delegate bool P2PMovePosDelegate(HostID remote, RmiContext rmiContext, TSyncMessage SyncMessage );
		public delegate bool P2PNoticeDelegate(HostID remote, RmiContext rmiContext, int nMessageTID, string strContents );
		public delegate bool P2PNpcRegenDelegate(HostID remote, RmiContext rmiContext, TNpcDataEx NpcDataEx );
		public delegate bool P2PParamUpdateDelegate(HostID remote, RmiContext rmiContext, int nObjectID, int nParam, int nValue );
		/// <summary>
		/// cBuffType is an sbyte here as well, matching the single signed-byte read in case 3011.
		/// </summary>
		public delegate bool P2PPreApplyBuffDelegate(HostID remote, RmiContext rmiContext, int nID, int nStatusTID, int nTransposerTID, sbyte cBuffType );
		public delegate bool P2PReqCheckDelegate(HostID remote, RmiContext rmiContext, int nID, int nTime, string strMessage );
	}
}
