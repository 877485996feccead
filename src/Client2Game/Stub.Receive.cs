/*
 * Decodes each incoming message for this stub and hands it to a handler method.
 * ProcessReceivedMessage reads the RmiID at the front of the message. The matching case then reads
 * that RMI's parameters in a fixed order and calls the same-named handler with the sender's
 * HostID, a fresh RmiContext and the decoded values. Around that call, the
 * enableNotifyCallFromStub and enableStubProfiling flags control whether a comma-separated debug
 * string is sent and whether before and after profiling summaries with elapsed milliseconds are
 * emitted. A handler that returns false only raises a not-implemented warning. An ID that cannot
 * be read, or that matches no case, rewinds the read offset and yields false.
 */
using System;
using System.Collections.Generic;
namespace Client2Game
{
	using Nettention.Proud;
	using WelreTec;
	using Marshaler = WelreTec.Marshaler;
	public partial class Stub : RmiStub
	{
		/// <summary>
		/// Returns true once an ID is matched and its case has run, whatever the handler returned.
		/// It returns false only when the ID cannot be read or no case matches, and on both of
		/// those paths the message's ReadOffset is put back to its value on entry. hostTag is never
		/// inspected; it is only copied into the RmiContext and the profiling summaries.
		/// </summary>
		public override bool ProcessReceivedMessage(ReceivedMessage pa, System.Object hostTag)
		{
			// remote_hostID supplies the handler's first argument and the profiling summaries,
			// while each RmiContext reads pa.RemoteHostID again. Within one call both hold the
			// value of the same property.
			HostID remote_hostID = pa.RemoteHostID;
			// This branch only warns; there is no return. A message from HostID_None is still
			// decoded and dispatched, and its handler receives HostID_None as the sender.
			if (remote_hostID == HostID.HostID_None)
			{
				ShowUnknownHostIDWarning(remote_hostID);
			}
			Message __msg = pa.ReadOnlyMessage;
			// The offset is captured before the ID is read so that both failure paths can rewind
			// past the ID bytes. Without this, a rejected message would be left partly consumed.
			int __msg_ReadOffset = __msg.ReadOffset;
			RmiID rmiID = 0;
			// Read reports whether an ID could be taken from the message, so a message too short
			// to hold one is refused here before any case runs.
			if (!__msg.Read(out rmiID))
			{
				// Rewinding here undoes whatever Read consumed before it failed, leaving the
				// message exactly as it was received.
				__msg.ReadOffset = __msg_ReadOffset;
				return false;
			}
			// Each case is its own brace block, which is what allows pc, summary, __ret and
			// __timeForProfile to be redeclared case after case. Within a case the steps always
			// run in this order: build the context, read every parameter, call
			// PostCheckReadMessage, send the debug notification, run the before-hook, take the
			// timestamp, call the handler, raise the not-implemented warning if needed, then run
			// the after-hook.
			switch (rmiID)
			{
				// Wire layout after the ID is string ptId, 32-bit CheckSum, string ptForm, 64-bit
				// PcID. This case writes its name as the literal "ReqLogin" at each of its five
				// uses instead of using an RmiName_ constant. Renaming the RMI therefore means
				// editing all five strings, or the warning, debug and profiling output will keep
				// the old name.
				case RmiID_ReqLogin:
				{
					// A new context is built for each message and handed to the handler. This
					// method keeps no reference to it afterwards, so a handler that needs the
					// sender or relay flag later must copy them.
					RmiContext pc = new RmiContext();
					// sentFrom, relayed and hostTag are copied directly from the received message
					// and the caller's argument. The context carries nothing else from this
					// method.
					pc.sentFrom = pa.RemoteHostID;
					pc.relayed = pa.IsRelayed;
					pc.hostTag = hostTag;
					System.String __ptId;
					// Each Read advances the message's shared ReadOffset, so fields must be read
					// in exactly the order and widths the sender wrote them. Moving a read, or
					// changing CheckSum from Int32 to Int64, shifts every later field and the
					// handler receives misparsed values.
					Marshaler.Read(__msg, out __ptId );
					System.Int32 __CheckSum;
					Marshaler.Read(__msg, out __CheckSum );
					System.String __ptForm;
					Marshaler.Read(__msg, out __ptForm );
					System.Int64 __PcID;
					Marshaler.Read(__msg, out __PcID );
					// Runs after the last field is read and before any hook or the handler, with
					// the read offset sitting just past PcID. The name argument tells it which RMI
					// is being checked.
					core.PostCheckReadMessage(__msg, "ReqLogin");
					// The debug string is built only when the flag is set. Each value is converted
					// with ToString and followed by a comma, so the text ends in a trailing comma.
					// With ptId "abc", CheckSum 7, ptForm "web" and PcID 42 the result is
					// "abc,7,web,42,".
					if (enableNotifyCallFromStub)
					{
						System.String __strForDebug=String.Empty;
						__strForDebug=__strForDebug+__ptId.ToString()+",";
						__strForDebug=__strForDebug+__CheckSum.ToString()+",";
						__strForDebug=__strForDebug+__ptForm.ToString()+",";
						__strForDebug=__strForDebug+__PcID.ToString()+",";
						// The literal name passed here is the same text used for the warning and
						// both profiling summaries in this case.
						NotifyCallFromStub(RmiID_ReqLogin, "ReqLogin", __strForDebug);
					}
					// The before-hook receives the RMI ID, name, sender and hostTag but no timing.
					// It runs before the timestamp below, so its own duration is not counted in
					// elapsedTime.
					if (enableStubProfiling)
					{
						BeforeRmiSummary summary=new BeforeRmiSummary();
						summary.rmiID = RmiID_ReqLogin;
						summary.rmiName = "ReqLogin";
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}
					// The timestamp is taken even when profiling is off. Environment.TickCount is
					// a signed millisecond count, and casting it to UInt32 keeps the later
					// subtraction in unsigned arithmetic so the result stays correct when the
					// counter wraps.
					System.UInt32 __timeForProfile = (System.UInt32)(Environment.TickCount);
					// Arguments follow wire order after the sender HostID and the context. The
					// handler's bool return only signals whether it is implemented; it does not
					// change this method's result.
					bool __ret = ReqLogin(remote_hostID,pc,__ptId,__CheckSum,__ptForm,__PcID);
					// A false return leads to ShowNotImplementedRmiWarning with the RMI name.
					// Processing then continues to the after-hook, and the method still returns
					// true for this message.
					if (!__ret) 
					{
						core.ShowNotImplementedRmiWarning("ReqLogin"); 
					}
					// The warning above runs before this block, so elapsedTime includes its cost
					// whenever the handler returned false.
					if (enableStubProfiling)
					{
						AfterRmiSummary summary=new AfterRmiSummary();
						summary.rmiID = RmiID_ReqLogin;
						summary.rmiName = "ReqLogin";
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						// Unsigned subtraction gives the right span across a wrap. A start of
						// 4294967290 and an end of 6 yield 6 - 4294967290 = 12 modulo 2^32, so 12
						// ms is reported.
						summary.elapsedTime = ((System.UInt32)(Environment.TickCount)) - __timeForProfile;
						AfterRmiInvocation(summary);
					}
					// Each case ends with break, which leads to the single return true after the
					// switch.
					break;
				}
				// Starts with the same four fields as ReqLogin (string ptId, 32-bit CheckSum,
				// string ptForm, 64-bit PcID) and then adds two 32-bit values, connectGS followed
				// by GSidx. From this case onward the name comes from an RmiName_ constant, so the
				// warning, debug and profiling calls stay in step if the constant changes.
				case RmiID_ReqReLogin:
				{
					RmiContext pc = new RmiContext();
					pc.sentFrom = pa.RemoteHostID;
					pc.relayed = pa.IsRelayed;
					pc.hostTag = hostTag;
					System.String __ptId;
					Marshaler.Read(__msg, out __ptId );
					System.Int32 __CheckSum;
					Marshaler.Read(__msg, out __CheckSum );
					System.String __ptForm;
					Marshaler.Read(__msg, out __ptForm );
					System.Int64 __PcID;
					Marshaler.Read(__msg, out __PcID );
					System.Int32 __connectGS;
					Marshaler.Read(__msg, out __connectGS );
					System.Int32 __GSidx;
					Marshaler.Read(__msg, out __GSidx );
					core.PostCheckReadMessage(__msg, RmiName_ReqReLogin);
					if (enableNotifyCallFromStub)
					{
						// Produces six comma-terminated values. For example, ptId "abc", CheckSum
						// 7, ptForm "web", PcID 42, connectGS 1 and GSidx 3 give
						// "abc,7,web,42,1,3,".
						System.String __strForDebug=String.Empty;
						__strForDebug=__strForDebug+__ptId.ToString()+",";
						__strForDebug=__strForDebug+__CheckSum.ToString()+",";
						__strForDebug=__strForDebug+__ptForm.ToString()+",";
						__strForDebug=__strForDebug+__PcID.ToString()+",";
						__strForDebug=__strForDebug+__connectGS.ToString()+",";
						__strForDebug=__strForDebug+__GSidx.ToString()+",";
						NotifyCallFromStub(RmiID_ReqReLogin, RmiName_ReqReLogin, __strForDebug);
					}
					if (enableStubProfiling)
					{
						BeforeRmiSummary summary=new BeforeRmiSummary();
						summary.rmiID = RmiID_ReqReLogin;
						summary.rmiName = RmiName_ReqReLogin;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}
					System.UInt32 __timeForProfile = (System.UInt32)(Environment.TickCount);
					// The handler receives eight arguments: the sender, the context, then the six
					// fields in the order they were read.
					bool __ret = ReqReLogin(remote_hostID,pc,__ptId,__CheckSum,__ptForm,__PcID,__connectGS,__GSidx);
					if (!__ret) 
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReqReLogin); 
					}
					if (enableStubProfiling)
					{
						AfterRmiSummary summary=new AfterRmiSummary();
						summary.rmiID = RmiID_ReqReLogin;
						summary.rmiName = RmiName_ReqReLogin;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						summary.elapsedTime = ((System.UInt32)(Environment.TickCount)) - __timeForProfile;
						AfterRmiInvocation(summary);
					}
					break;
				}
				// Carries one string PcID. ReqLogin and ReqReLogin carry a value with the same
				// name as a 64-bit integer, so the two encodings are not interchangeable, and a
				// sender must write a string for this RMI.
				case RmiID_ReqLoadClientInfo:
				{
					RmiContext pc = new RmiContext();
					pc.sentFrom = pa.RemoteHostID;
					pc.relayed = pa.IsRelayed;
					pc.hostTag = hostTag;
					System.String __PcID;
					Marshaler.Read(__msg, out __PcID );
					core.PostCheckReadMessage(__msg, RmiName_ReqLoadClientInfo);
					if (enableNotifyCallFromStub)
					{
						System.String __strForDebug=String.Empty;
						// PcID "42" gives the debug text "42,". The string is used exactly as
						// read, with no conversion to the numeric form the login cases use.
						__strForDebug=__strForDebug+__PcID.ToString()+",";
						NotifyCallFromStub(RmiID_ReqLoadClientInfo, RmiName_ReqLoadClientInfo, __strForDebug);
					}
					if (enableStubProfiling)
					{
						BeforeRmiSummary summary=new BeforeRmiSummary();
						summary.rmiID = RmiID_ReqLoadClientInfo;
						summary.rmiName = RmiName_ReqLoadClientInfo;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}
					System.UInt32 __timeForProfile = (System.UInt32)(Environment.TickCount);
					bool __ret = ReqLoadClientInfo(remote_hostID,pc,__PcID);
					if (!__ret) 
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReqLoadClientInfo); 
					}
					if (enableStubProfiling)
					{
						AfterRmiSummary summary=new AfterRmiSummary();
						summary.rmiID = RmiID_ReqLoadClientInfo;
						summary.rmiName = RmiName_ReqLoadClientInfo;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						summary.elapsedTime = ((System.UInt32)(Environment.TickCount)) - __timeForProfile;
						AfterRmiInvocation(summary);
					}
					break;
				}
				// Carries one 32-bit ItemSerial. ReqDeleteItem, ReqUseItem, ReqEquipItem and
				// ReqReleaseItem read a value with the same name as 64-bit, so each sender must
				// use the width its own RMI expects.
				case RmiID_ReqPickupItem:
				{
					RmiContext pc = new RmiContext();
					pc.sentFrom = pa.RemoteHostID;
					pc.relayed = pa.IsRelayed;
					pc.hostTag = hostTag;
					System.Int32 __ItemSerial;
					Marshaler.Read(__msg, out __ItemSerial );
					core.PostCheckReadMessage(__msg, RmiName_ReqPickupItem);
					if (enableNotifyCallFromStub)
					{
						System.String __strForDebug=String.Empty;
						__strForDebug=__strForDebug+__ItemSerial.ToString()+",";
						NotifyCallFromStub(RmiID_ReqPickupItem, RmiName_ReqPickupItem, __strForDebug);
					}
					if (enableStubProfiling)
					{
						BeforeRmiSummary summary=new BeforeRmiSummary();
						summary.rmiID = RmiID_ReqPickupItem;
						summary.rmiName = RmiName_ReqPickupItem;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}
					System.UInt32 __timeForProfile = (System.UInt32)(Environment.TickCount);
					// The handler receives an int ItemSerial, so this RMI can only carry values
					// within Int32 range.
					bool __ret = ReqPickupItem(remote_hostID,pc,__ItemSerial);
					if (!__ret) 
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReqPickupItem); 
					}
					if (enableStubProfiling)
					{
						AfterRmiSummary summary=new AfterRmiSummary();
						summary.rmiID = RmiID_ReqPickupItem;
						summary.rmiName = RmiName_ReqPickupItem;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						summary.elapsedTime = ((System.UInt32)(Environment.TickCount)) - __timeForProfile;
						AfterRmiInvocation(summary);
					}
					break;
				}
				// Carries one 64-bit ItemSerial, passed to the handler as a long. The debug text
				// for 5000000000 is "5000000000,".
				case RmiID_ReqDeleteItem:
				{
					RmiContext pc = new RmiContext();
					pc.sentFrom = pa.RemoteHostID;
					pc.relayed = pa.IsRelayed;
					pc.hostTag = hostTag;
					System.Int64 __ItemSerial;
					Marshaler.Read(__msg, out __ItemSerial );
					core.PostCheckReadMessage(__msg, RmiName_ReqDeleteItem);
					if (enableNotifyCallFromStub)
					{
						System.String __strForDebug=String.Empty;
						__strForDebug=__strForDebug+__ItemSerial.ToString()+",";
						NotifyCallFromStub(RmiID_ReqDeleteItem, RmiName_ReqDeleteItem, __strForDebug);
					}
					if (enableStubProfiling)
					{
						BeforeRmiSummary summary=new BeforeRmiSummary();
						summary.rmiID = RmiID_ReqDeleteItem;
						summary.rmiName = RmiName_ReqDeleteItem;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}
					System.UInt32 __timeForProfile = (System.UInt32)(Environment.TickCount);
					bool __ret = ReqDeleteItem(remote_hostID,pc,__ItemSerial);
					if (!__ret) 
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReqDeleteItem); 
					}
					if (enableStubProfiling)
					{
						AfterRmiSummary summary=new AfterRmiSummary();
						summary.rmiID = RmiID_ReqDeleteItem;
						summary.rmiName = RmiName_ReqDeleteItem;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						summary.elapsedTime = ((System.UInt32)(Environment.TickCount)) - __timeForProfile;
						AfterRmiInvocation(summary);
					}
					break;
				}
				// Same layout as ReqDeleteItem, a single 64-bit ItemSerial, so only the RmiID
				// tells the two apart when they arrive.
				case RmiID_ReqUseItem:
				{
					RmiContext pc = new RmiContext();
					pc.sentFrom = pa.RemoteHostID;
					pc.relayed = pa.IsRelayed;
					pc.hostTag = hostTag;
					System.Int64 __ItemSerial;
					Marshaler.Read(__msg, out __ItemSerial );
					core.PostCheckReadMessage(__msg, RmiName_ReqUseItem);
					if (enableNotifyCallFromStub)
					{
						System.String __strForDebug=String.Empty;
						__strForDebug=__strForDebug+__ItemSerial.ToString()+",";
						NotifyCallFromStub(RmiID_ReqUseItem, RmiName_ReqUseItem, __strForDebug);
					}
					if (enableStubProfiling)
					{
						BeforeRmiSummary summary=new BeforeRmiSummary();
						summary.rmiID = RmiID_ReqUseItem;
						summary.rmiName = RmiName_ReqUseItem;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}
					System.UInt32 __timeForProfile = (System.UInt32)(Environment.TickCount);
					bool __ret = ReqUseItem(remote_hostID,pc,__ItemSerial);
					if (!__ret) 
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReqUseItem); 
					}
					if (enableStubProfiling)
					{
						AfterRmiSummary summary=new AfterRmiSummary();
						summary.rmiID = RmiID_ReqUseItem;
						summary.rmiName = RmiName_ReqUseItem;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						summary.elapsedTime = ((System.UInt32)(Environment.TickCount)) - __timeForProfile;
						AfterRmiInvocation(summary);
					}
					break;
				}
				// Carries two 64-bit values, ItemSerial first and ChrSerial second. Both have the
				// same type, so reading them in the opposite order would still succeed and
				// silently swap the values; the sender's write order is the only guard.
				case RmiID_ReqEquipItem:
				{
					RmiContext pc = new RmiContext();
					pc.sentFrom = pa.RemoteHostID;
					pc.relayed = pa.IsRelayed;
					pc.hostTag = hostTag;
					System.Int64 __ItemSerial;
					Marshaler.Read(__msg, out __ItemSerial );
					System.Int64 __ChrSerial;
					Marshaler.Read(__msg, out __ChrSerial );
					core.PostCheckReadMessage(__msg, RmiName_ReqEquipItem);
					if (enableNotifyCallFromStub)
					{
						System.String __strForDebug=String.Empty;
						// ItemSerial 11 and ChrSerial 22 produce "11,22,".
						__strForDebug=__strForDebug+__ItemSerial.ToString()+",";
						__strForDebug=__strForDebug+__ChrSerial.ToString()+",";
						NotifyCallFromStub(RmiID_ReqEquipItem, RmiName_ReqEquipItem, __strForDebug);
					}
					if (enableStubProfiling)
					{
						BeforeRmiSummary summary=new BeforeRmiSummary();
						summary.rmiID = RmiID_ReqEquipItem;
						summary.rmiName = RmiName_ReqEquipItem;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}
					System.UInt32 __timeForProfile = (System.UInt32)(Environment.TickCount);
					bool __ret = ReqEquipItem(remote_hostID,pc,__ItemSerial,__ChrSerial);
					if (!__ret) 
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReqEquipItem); 
					}
					if (enableStubProfiling)
					{
						AfterRmiSummary summary=new AfterRmiSummary();
						summary.rmiID = RmiID_ReqEquipItem;
						summary.rmiName = RmiName_ReqEquipItem;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						summary.elapsedTime = ((System.UInt32)(Environment.TickCount)) - __timeForProfile;
						AfterRmiInvocation(summary);
					}
					break;
				}
				// Carries a single 64-bit ItemSerial, the same layout as ReqDeleteItem and
				// ReqUseItem.
				case RmiID_ReqReleaseItem:
				{
					RmiContext pc = new RmiContext();
					pc.sentFrom = pa.RemoteHostID;
					pc.relayed = pa.IsRelayed;
					pc.hostTag = hostTag;
					System.Int64 __ItemSerial;
					Marshaler.Read(__msg, out __ItemSerial );
					core.PostCheckReadMessage(__msg, RmiName_ReqReleaseItem);
					if (enableNotifyCallFromStub)
					{
						System.String __strForDebug=String.Empty;
						__strForDebug=__strForDebug+__ItemSerial.ToString()+",";
						NotifyCallFromStub(RmiID_ReqReleaseItem, RmiName_ReqReleaseItem, __strForDebug);
					}
					if (enableStubProfiling)
					{
						BeforeRmiSummary summary=new BeforeRmiSummary();
						summary.rmiID = RmiID_ReqReleaseItem;
						summary.rmiName = RmiName_ReqReleaseItem;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}
					System.UInt32 __timeForProfile = (System.UInt32)(Environment.TickCount);
					bool __ret = ReqReleaseItem(remote_hostID,pc,__ItemSerial);
					if (!__ret) 
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReqReleaseItem); 
					}
					if (enableStubProfiling)
					{
						AfterRmiSummary summary=new AfterRmiSummary();
						summary.rmiID = RmiID_ReqReleaseItem;
						summary.rmiName = RmiName_ReqReleaseItem;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						summary.elapsedTime = ((System.UInt32)(Environment.TickCount)) - __timeForProfile;
						AfterRmiInvocation(summary);
					}
					break;
				}
				// Carries one 32-bit GsIdx. The debug text for 2 is "2,".
				case RmiID_ReqLogout:
				{
					RmiContext pc = new RmiContext();
					pc.sentFrom = pa.RemoteHostID;
					pc.relayed = pa.IsRelayed;
					pc.hostTag = hostTag;
					System.Int32 __GsIdx;
					Marshaler.Read(__msg, out __GsIdx );
					core.PostCheckReadMessage(__msg, RmiName_ReqLogout);
					if (enableNotifyCallFromStub)
					{
						System.String __strForDebug=String.Empty;
						__strForDebug=__strForDebug+__GsIdx.ToString()+",";
						NotifyCallFromStub(RmiID_ReqLogout, RmiName_ReqLogout, __strForDebug);
					}
					if (enableStubProfiling)
					{
						BeforeRmiSummary summary=new BeforeRmiSummary();
						summary.rmiID = RmiID_ReqLogout;
						summary.rmiName = RmiName_ReqLogout;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}
					System.UInt32 __timeForProfile = (System.UInt32)(Environment.TickCount);
					bool __ret = ReqLogout(remote_hostID,pc,__GsIdx);
					if (!__ret) 
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReqLogout); 
					}
					if (enableStubProfiling)
					{
						AfterRmiSummary summary=new AfterRmiSummary();
						summary.rmiID = RmiID_ReqLogout;
						summary.rmiName = RmiName_ReqLogout;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						summary.elapsedTime = ((System.UInt32)(Environment.TickCount)) - __timeForProfile;
						AfterRmiInvocation(summary);
					}
					break;
				}
				// Has no parameters. PostCheckReadMessage runs straight after the ID, the debug
				// string stays String.Empty, and the handler receives only the sender and the
				// context.
				case RmiID_ReqStageInfo:
				{
					RmiContext pc = new RmiContext();
					pc.sentFrom = pa.RemoteHostID;
					pc.relayed = pa.IsRelayed;
					pc.hostTag = hostTag;
					core.PostCheckReadMessage(__msg, RmiName_ReqStageInfo);
					if (enableNotifyCallFromStub)
					{
						System.String __strForDebug=String.Empty;
						NotifyCallFromStub(RmiID_ReqStageInfo, RmiName_ReqStageInfo, __strForDebug);
					}
					if (enableStubProfiling)
					{
						BeforeRmiSummary summary=new BeforeRmiSummary();
						summary.rmiID = RmiID_ReqStageInfo;
						summary.rmiName = RmiName_ReqStageInfo;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}
					System.UInt32 __timeForProfile = (System.UInt32)(Environment.TickCount);
					bool __ret = ReqStageInfo(remote_hostID,pc);
					if (!__ret) 
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReqStageInfo); 
					}
					if (enableStubProfiling)
					{
						AfterRmiSummary summary=new AfterRmiSummary();
						summary.rmiID = RmiID_ReqStageInfo;
						summary.rmiName = RmiName_ReqStageInfo;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						summary.elapsedTime = ((System.UInt32)(Environment.TickCount)) - __timeForProfile;
						AfterRmiInvocation(summary);
					}
					break;
				}
				// Parameterless like ReqStageInfo. When the flag is set, NotifyCallFromStub is
				// still called, with an empty argument string.
				case RmiID_ReqCreateWaitRoom:
				{
					RmiContext pc = new RmiContext();
					pc.sentFrom = pa.RemoteHostID;
					pc.relayed = pa.IsRelayed;
					pc.hostTag = hostTag;
					core.PostCheckReadMessage(__msg, RmiName_ReqCreateWaitRoom);
					if (enableNotifyCallFromStub)
					{
						System.String __strForDebug=String.Empty;
						NotifyCallFromStub(RmiID_ReqCreateWaitRoom, RmiName_ReqCreateWaitRoom, __strForDebug);
					}
					if (enableStubProfiling)
					{
						BeforeRmiSummary summary=new BeforeRmiSummary();
						summary.rmiID = RmiID_ReqCreateWaitRoom;
						summary.rmiName = RmiName_ReqCreateWaitRoom;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}
					System.UInt32 __timeForProfile = (System.UInt32)(Environment.TickCount);
					bool __ret = ReqCreateWaitRoom(remote_hostID,pc);
					if (!__ret) 
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReqCreateWaitRoom); 
					}
					if (enableStubProfiling)
					{
						AfterRmiSummary summary=new AfterRmiSummary();
						summary.rmiID = RmiID_ReqCreateWaitRoom;
						summary.rmiName = RmiName_ReqCreateWaitRoom;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						summary.elapsedTime = ((System.UInt32)(Environment.TickCount)) - __timeForProfile;
						AfterRmiInvocation(summary);
					}
					break;
				}
				// Payload is a 32-bit difficulty and a 32-bit number, then a TStageOption read
				// through WelreTec.Marshaler, then a 32-bit PreStageIdx. The struct's debug text is
				// whatever its ToString returns.
				case RmiID_ReqUpdateWaitRoom:
				{
					RmiContext pc = new RmiContext();
					pc.sentFrom = pa.RemoteHostID;
					pc.relayed = pa.IsRelayed;
					pc.hostTag = hostTag;
					System.Int32 __difficulty;
					Marshaler.Read(__msg, out __difficulty );
					System.Int32 __number;
					Marshaler.Read(__msg, out __number );
					TStageOption __teamOption;
					// The qualified WelreTec.Marshaler here and the bare Marshaler on the
					// neighbouring lines name the same class through the alias at the top, so the
					// mixed spelling does not mean two different serializers.
					WelreTec.Marshaler.Read(__msg, out __teamOption );
					System.Int32 __PreStageIdx;
					Marshaler.Read(__msg, out __PreStageIdx );
					core.PostCheckReadMessage(__msg, RmiName_ReqUpdateWaitRoom);
					if (enableNotifyCallFromStub)
					{
						System.String __strForDebug=String.Empty;
						// difficulty 1, number 4 and PreStageIdx 9 give "1,4,<teamOption
						// text>,9,", with the struct's text in third position.
						__strForDebug=__strForDebug+__difficulty.ToString()+",";
						__strForDebug=__strForDebug+__number.ToString()+",";
						__strForDebug=__strForDebug+__teamOption.ToString()+",";
						__strForDebug=__strForDebug+__PreStageIdx.ToString()+",";
						NotifyCallFromStub(RmiID_ReqUpdateWaitRoom, RmiName_ReqUpdateWaitRoom, __strForDebug);
					}
					if (enableStubProfiling)
					{
						BeforeRmiSummary summary=new BeforeRmiSummary();
						summary.rmiID = RmiID_ReqUpdateWaitRoom;
						summary.rmiName = RmiName_ReqUpdateWaitRoom;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}
					System.UInt32 __timeForProfile = (System.UInt32)(Environment.TickCount);
					// The struct is passed on in its wire position, between number and
					// PreStageIdx.
					bool __ret = ReqUpdateWaitRoom(remote_hostID,pc,__difficulty,__number,__teamOption,__PreStageIdx);
					if (!__ret) 
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReqUpdateWaitRoom); 
					}
					if (enableStubProfiling)
					{
						AfterRmiSummary summary=new AfterRmiSummary();
						summary.rmiID = RmiID_ReqUpdateWaitRoom;
						summary.rmiName = RmiName_ReqUpdateWaitRoom;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						summary.elapsedTime = ((System.UInt32)(Environment.TickCount)) - __timeForProfile;
						AfterRmiInvocation(summary);
					}
					break;
				}
				// Carries three 32-bit values in the order Difficulty, StageIdx, TeamIdx.
				// Difficulty is 32-bit here, as in ReqUpdateWaitRoom and ReqReadyDungeon, while
				// ReqWaitRoomInvite carries its difficulty as a signed byte.
				case RmiID_ReqStartDungeon:
				{
					RmiContext pc = new RmiContext();
					pc.sentFrom = pa.RemoteHostID;
					pc.relayed = pa.IsRelayed;
					pc.hostTag = hostTag;
					System.Int32 __Difficulty;
					Marshaler.Read(__msg, out __Difficulty );
					System.Int32 __StageIdx;
					Marshaler.Read(__msg, out __StageIdx );
					System.Int32 __TeamIdx;
					Marshaler.Read(__msg, out __TeamIdx );
					core.PostCheckReadMessage(__msg, RmiName_ReqStartDungeon);
					if (enableNotifyCallFromStub)
					{
						System.String __strForDebug=String.Empty;
						// Difficulty 2, StageIdx 15 and TeamIdx 3 produce "2,15,3,".
						__strForDebug=__strForDebug+__Difficulty.ToString()+",";
						__strForDebug=__strForDebug+__StageIdx.ToString()+",";
						__strForDebug=__strForDebug+__TeamIdx.ToString()+",";
						NotifyCallFromStub(RmiID_ReqStartDungeon, RmiName_ReqStartDungeon, __strForDebug);
					}
					if (enableStubProfiling)
					{
						BeforeRmiSummary summary=new BeforeRmiSummary();
						summary.rmiID = RmiID_ReqStartDungeon;
						summary.rmiName = RmiName_ReqStartDungeon;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}
					System.UInt32 __timeForProfile = (System.UInt32)(Environment.TickCount);
					bool __ret = ReqStartDungeon(remote_hostID,pc,__Difficulty,__StageIdx,__TeamIdx);
					if (!__ret) 
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReqStartDungeon); 
					}
					if (enableStubProfiling)
					{
						AfterRmiSummary summary=new AfterRmiSummary();
						summary.rmiID = RmiID_ReqStartDungeon;
						summary.rmiName = RmiName_ReqStartDungeon;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						summary.elapsedTime = ((System.UInt32)(Environment.TickCount)) - __timeForProfile;
						AfterRmiInvocation(summary);
					}
					break;
				}
				// Carries one 32-bit result, handed to the handler unchanged. This method gives no
				// meaning to its values.
				case RmiID_ReqEndDungeon:
				{
					RmiContext pc = new RmiContext();
					pc.sentFrom = pa.RemoteHostID;
					pc.relayed = pa.IsRelayed;
					pc.hostTag = hostTag;
					System.Int32 __result;
					Marshaler.Read(__msg, out __result );
					core.PostCheckReadMessage(__msg, RmiName_ReqEndDungeon);
					if (enableNotifyCallFromStub)
					{
						System.String __strForDebug=String.Empty;
						__strForDebug=__strForDebug+__result.ToString()+",";
						NotifyCallFromStub(RmiID_ReqEndDungeon, RmiName_ReqEndDungeon, __strForDebug);
					}
					if (enableStubProfiling)
					{
						BeforeRmiSummary summary=new BeforeRmiSummary();
						summary.rmiID = RmiID_ReqEndDungeon;
						summary.rmiName = RmiName_ReqEndDungeon;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}
					System.UInt32 __timeForProfile = (System.UInt32)(Environment.TickCount);
					bool __ret = ReqEndDungeon(remote_hostID,pc,__result);
					if (!__ret) 
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReqEndDungeon); 
					}
					if (enableStubProfiling)
					{
						AfterRmiSummary summary=new AfterRmiSummary();
						summary.rmiID = RmiID_ReqEndDungeon;
						summary.rmiName = RmiName_ReqEndDungeon;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						summary.elapsedTime = ((System.UInt32)(Environment.TickCount)) - __timeForProfile;
						AfterRmiInvocation(summary);
					}
					break;
				}
				// Carries a string ptMasterID followed by a Boolean OneReject. Boolean.ToString
				// yields "True" or "False", so ptMasterID "m1" with OneReject false is logged as
				// "m1,False,".
				case RmiID_ReqJoinWaitRoom:
				{
					RmiContext pc = new RmiContext();
					pc.sentFrom = pa.RemoteHostID;
					pc.relayed = pa.IsRelayed;
					pc.hostTag = hostTag;
					System.String __ptMasterID;
					Marshaler.Read(__msg, out __ptMasterID );
					System.Boolean __OneReject;
					Marshaler.Read(__msg, out __OneReject );
					core.PostCheckReadMessage(__msg, RmiName_ReqJoinWaitRoom);
					if (enableNotifyCallFromStub)
					{
						System.String __strForDebug=String.Empty;
						__strForDebug=__strForDebug+__ptMasterID.ToString()+",";
						__strForDebug=__strForDebug+__OneReject.ToString()+",";
						NotifyCallFromStub(RmiID_ReqJoinWaitRoom, RmiName_ReqJoinWaitRoom, __strForDebug);
					}
					if (enableStubProfiling)
					{
						BeforeRmiSummary summary=new BeforeRmiSummary();
						summary.rmiID = RmiID_ReqJoinWaitRoom;
						summary.rmiName = RmiName_ReqJoinWaitRoom;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}
					System.UInt32 __timeForProfile = (System.UInt32)(Environment.TickCount);
					bool __ret = ReqJoinWaitRoom(remote_hostID,pc,__ptMasterID,__OneReject);
					if (!__ret) 
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReqJoinWaitRoom); 
					}
					if (enableStubProfiling)
					{
						AfterRmiSummary summary=new AfterRmiSummary();
						summary.rmiID = RmiID_ReqJoinWaitRoom;
						summary.rmiName = RmiName_ReqJoinWaitRoom;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						summary.elapsedTime = ((System.UInt32)(Environment.TickCount)) - __timeForProfile;
						AfterRmiInvocation(summary);
					}
					break;
				}
				// Carries one string ptID. The debug text is that string followed by a comma.
				case RmiID_ReqLeaveWaitRoom:
				{
					RmiContext pc = new RmiContext();
					pc.sentFrom = pa.RemoteHostID;
					pc.relayed = pa.IsRelayed;
					pc.hostTag = hostTag;
					System.String __ptID;
					Marshaler.Read(__msg, out __ptID );
					core.PostCheckReadMessage(__msg, RmiName_ReqLeaveWaitRoom);
					if (enableNotifyCallFromStub)
					{
						System.String __strForDebug=String.Empty;
						__strForDebug=__strForDebug+__ptID.ToString()+",";
						NotifyCallFromStub(RmiID_ReqLeaveWaitRoom, RmiName_ReqLeaveWaitRoom, __strForDebug);
					}
					if (enableStubProfiling)
					{
						BeforeRmiSummary summary=new BeforeRmiSummary();
						summary.rmiID = RmiID_ReqLeaveWaitRoom;
						summary.rmiName = RmiName_ReqLeaveWaitRoom;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}
					System.UInt32 __timeForProfile = (System.UInt32)(Environment.TickCount);
					bool __ret = ReqLeaveWaitRoom(remote_hostID,pc,__ptID);
					if (!__ret) 
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReqLeaveWaitRoom); 
					}
					if (enableStubProfiling)
					{
						AfterRmiSummary summary=new AfterRmiSummary();
						summary.rmiID = RmiID_ReqLeaveWaitRoom;
						summary.rmiName = RmiName_ReqLeaveWaitRoom;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						summary.elapsedTime = ((System.UInt32)(Environment.TickCount)) - __timeForProfile;
						AfterRmiInvocation(summary);
					}
					break;
				}
				// Carries three fields of three different widths: 32-bit stageIdx, signed 8-bit
				// easyHard, 16-bit selectNum. easyHard is an SByte, so it ranges from -128 to 127
				// and prints negatives with a minus sign. stageIdx 4, easyHard -1 and selectNum 10
				// give "4,-1,10,".
				case RmiID_ReqWaitRoomList:
				{
					RmiContext pc = new RmiContext();
					pc.sentFrom = pa.RemoteHostID;
					pc.relayed = pa.IsRelayed;
					pc.hostTag = hostTag;
					System.Int32 __stageIdx;
					Marshaler.Read(__msg, out __stageIdx );
					System.SByte __easyHard;
					Marshaler.Read(__msg, out __easyHard );
					System.Int16 __selectNum;
					Marshaler.Read(__msg, out __selectNum );
					core.PostCheckReadMessage(__msg, RmiName_ReqWaitRoomList);
					if (enableNotifyCallFromStub)
					{
						System.String __strForDebug=String.Empty;
						__strForDebug=__strForDebug+__stageIdx.ToString()+",";
						__strForDebug=__strForDebug+__easyHard.ToString()+",";
						__strForDebug=__strForDebug+__selectNum.ToString()+",";
						NotifyCallFromStub(RmiID_ReqWaitRoomList, RmiName_ReqWaitRoomList, __strForDebug);
					}
					if (enableStubProfiling)
					{
						BeforeRmiSummary summary=new BeforeRmiSummary();
						summary.rmiID = RmiID_ReqWaitRoomList;
						summary.rmiName = RmiName_ReqWaitRoomList;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}
					System.UInt32 __timeForProfile = (System.UInt32)(Environment.TickCount);
					// The handler receives the three values with their wire types: an int, an
					// sbyte and a short.
					bool __ret = ReqWaitRoomList(remote_hostID,pc,__stageIdx,__easyHard,__selectNum);
					if (!__ret) 
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReqWaitRoomList); 
					}
					if (enableStubProfiling)
					{
						AfterRmiSummary summary=new AfterRmiSummary();
						summary.rmiID = RmiID_ReqWaitRoomList;
						summary.rmiName = RmiName_ReqWaitRoomList;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						summary.elapsedTime = ((System.UInt32)(Environment.TickCount)) - __timeForProfile;
						AfterRmiInvocation(summary);
					}
					break;
				}
				// Carries a 16-bit GameSvrID, limited to -32768..32767, followed by a 32-bit
				// CharSlotNum.
				case RmiID_ReqMoveOutGameSvr:
				{
					RmiContext pc = new RmiContext();
					pc.sentFrom = pa.RemoteHostID;
					pc.relayed = pa.IsRelayed;
					pc.hostTag = hostTag;
					System.Int16 __GameSvrID;
					Marshaler.Read(__msg, out __GameSvrID );
					System.Int32 __CharSlotNum;
					Marshaler.Read(__msg, out __CharSlotNum );
					core.PostCheckReadMessage(__msg, RmiName_ReqMoveOutGameSvr);
					if (enableNotifyCallFromStub)
					{
						System.String __strForDebug=String.Empty;
						// GameSvrID 3 and CharSlotNum 1 produce "3,1,".
						__strForDebug=__strForDebug+__GameSvrID.ToString()+",";
						__strForDebug=__strForDebug+__CharSlotNum.ToString()+",";
						NotifyCallFromStub(RmiID_ReqMoveOutGameSvr, RmiName_ReqMoveOutGameSvr, __strForDebug);
					}
					if (enableStubProfiling)
					{
						BeforeRmiSummary summary=new BeforeRmiSummary();
						summary.rmiID = RmiID_ReqMoveOutGameSvr;
						summary.rmiName = RmiName_ReqMoveOutGameSvr;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}
					System.UInt32 __timeForProfile = (System.UInt32)(Environment.TickCount);
					bool __ret = ReqMoveOutGameSvr(remote_hostID,pc,__GameSvrID,__CharSlotNum);
					if (!__ret) 
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReqMoveOutGameSvr); 
					}
					if (enableStubProfiling)
					{
						AfterRmiSummary summary=new AfterRmiSummary();
						summary.rmiID = RmiID_ReqMoveOutGameSvr;
						summary.rmiName = RmiName_ReqMoveOutGameSvr;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						summary.elapsedTime = ((System.UInt32)(Environment.TickCount)) - __timeForProfile;
						AfterRmiInvocation(summary);
					}
					break;
				}
				// Carries four fields: string gsIp, 32-bit gsPort, string token, 64-bit PcID. The
				// token is read and passed to the handler intact but kept out of the debug text.
				case RmiID_ReqMoveInGameSvr:
				{
					RmiContext pc = new RmiContext();
					pc.sentFrom = pa.RemoteHostID;
					pc.relayed = pa.IsRelayed;
					pc.hostTag = hostTag;
					System.String __gsIp;
					Marshaler.Read(__msg, out __gsIp );
					System.Int32 __gsPort;
					Marshaler.Read(__msg, out __gsPort );
					System.String __token;
					Marshaler.Read(__msg, out __token );
					System.Int64 __PcID;
					Marshaler.Read(__msg, out __PcID );
					core.PostCheckReadMessage(__msg, RmiName_ReqMoveInGameSvr);
					if (enableNotifyCallFromStub)
					{
						System.String __strForDebug=String.Empty;
						__strForDebug=__strForDebug+__gsIp.ToString()+",";
						__strForDebug=__strForDebug+__gsPort.ToString()+",";
						// The literal "***" takes the token's place, so NotifyCallFromStub never
						// receives it. gsIp "gs1", gsPort 7000 and PcID 42 give
						// "gs1,7000,***,42,". This is the only case in this method that
						// substitutes a value in its debug text.
						__strForDebug=__strForDebug+"***"+",";
						__strForDebug=__strForDebug+__PcID.ToString()+",";
						NotifyCallFromStub(RmiID_ReqMoveInGameSvr, RmiName_ReqMoveInGameSvr, __strForDebug);
					}
					if (enableStubProfiling)
					{
						BeforeRmiSummary summary=new BeforeRmiSummary();
						summary.rmiID = RmiID_ReqMoveInGameSvr;
						summary.rmiName = RmiName_ReqMoveInGameSvr;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}
					System.UInt32 __timeForProfile = (System.UInt32)(Environment.TickCount);
					// The real token, not the mask, is the third handler argument.
					bool __ret = ReqMoveInGameSvr(remote_hostID,pc,__gsIp,__gsPort,__token,__PcID);
					if (!__ret) 
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReqMoveInGameSvr); 
					}
					if (enableStubProfiling)
					{
						AfterRmiSummary summary=new AfterRmiSummary();
						summary.rmiID = RmiID_ReqMoveInGameSvr;
						summary.rmiName = RmiName_ReqMoveInGameSvr;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						summary.elapsedTime = ((System.UInt32)(Environment.TickCount)) - __timeForProfile;
						AfterRmiInvocation(summary);
					}
					break;
				}
				// Carries one 32-bit StageIdx, the same shape as ReqLoadZone but carrying a stage
				// index.
				case RmiID_ReqLoadStage:
				{
					RmiContext pc = new RmiContext();
					pc.sentFrom = pa.RemoteHostID;
					pc.relayed = pa.IsRelayed;
					pc.hostTag = hostTag;
					System.Int32 __StageIdx;
					Marshaler.Read(__msg, out __StageIdx );
					core.PostCheckReadMessage(__msg, RmiName_ReqLoadStage);
					if (enableNotifyCallFromStub)
					{
						System.String __strForDebug=String.Empty;
						__strForDebug=__strForDebug+__StageIdx.ToString()+",";
						NotifyCallFromStub(RmiID_ReqLoadStage, RmiName_ReqLoadStage, __strForDebug);
					}
					if (enableStubProfiling)
					{
						BeforeRmiSummary summary=new BeforeRmiSummary();
						summary.rmiID = RmiID_ReqLoadStage;
						summary.rmiName = RmiName_ReqLoadStage;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}
					System.UInt32 __timeForProfile = (System.UInt32)(Environment.TickCount);
					bool __ret = ReqLoadStage(remote_hostID,pc,__StageIdx);
					if (!__ret) 
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReqLoadStage); 
					}
					if (enableStubProfiling)
					{
						AfterRmiSummary summary=new AfterRmiSummary();
						summary.rmiID = RmiID_ReqLoadStage;
						summary.rmiName = RmiName_ReqLoadStage;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						summary.elapsedTime = ((System.UInt32)(Environment.TickCount)) - __timeForProfile;
						AfterRmiInvocation(summary);
					}
					break;
				}
				// Carries one 32-bit zonePortalSerial. ReqMoveInZone sends a value with the same
				// name but puts zoneIdx before it, so the two layouts differ.
				case RmiID_ReqMoveInStage:
				{
					RmiContext pc = new RmiContext();
					pc.sentFrom = pa.RemoteHostID;
					pc.relayed = pa.IsRelayed;
					pc.hostTag = hostTag;
					System.Int32 __zonePortalSerial;
					Marshaler.Read(__msg, out __zonePortalSerial );
					core.PostCheckReadMessage(__msg, RmiName_ReqMoveInStage);
					if (enableNotifyCallFromStub)
					{
						System.String __strForDebug=String.Empty;
						__strForDebug=__strForDebug+__zonePortalSerial.ToString()+",";
						NotifyCallFromStub(RmiID_ReqMoveInStage, RmiName_ReqMoveInStage, __strForDebug);
					}
					if (enableStubProfiling)
					{
						BeforeRmiSummary summary=new BeforeRmiSummary();
						summary.rmiID = RmiID_ReqMoveInStage;
						summary.rmiName = RmiName_ReqMoveInStage;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}
					System.UInt32 __timeForProfile = (System.UInt32)(Environment.TickCount);
					bool __ret = ReqMoveInStage(remote_hostID,pc,__zonePortalSerial);
					if (!__ret) 
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReqMoveInStage); 
					}
					if (enableStubProfiling)
					{
						AfterRmiSummary summary=new AfterRmiSummary();
						summary.rmiID = RmiID_ReqMoveInStage;
						summary.rmiName = RmiName_ReqMoveInStage;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						summary.elapsedTime = ((System.UInt32)(Environment.TickCount)) - __timeForProfile;
						AfterRmiInvocation(summary);
					}
					break;
				}
				// Carries one 32-bit stageIdx. The debug text for 15 is "15,".
				case RmiID_ReqMoveOutStage:
				{
					RmiContext pc = new RmiContext();
					pc.sentFrom = pa.RemoteHostID;
					pc.relayed = pa.IsRelayed;
					pc.hostTag = hostTag;
					System.Int32 __stageIdx;
					Marshaler.Read(__msg, out __stageIdx );
					core.PostCheckReadMessage(__msg, RmiName_ReqMoveOutStage);
					if (enableNotifyCallFromStub)
					{
						System.String __strForDebug=String.Empty;
						__strForDebug=__strForDebug+__stageIdx.ToString()+",";
						NotifyCallFromStub(RmiID_ReqMoveOutStage, RmiName_ReqMoveOutStage, __strForDebug);
					}
					if (enableStubProfiling)
					{
						BeforeRmiSummary summary=new BeforeRmiSummary();
						summary.rmiID = RmiID_ReqMoveOutStage;
						summary.rmiName = RmiName_ReqMoveOutStage;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}
					System.UInt32 __timeForProfile = (System.UInt32)(Environment.TickCount);
					bool __ret = ReqMoveOutStage(remote_hostID,pc,__stageIdx);
					if (!__ret) 
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReqMoveOutStage); 
					}
					if (enableStubProfiling)
					{
						AfterRmiSummary summary=new AfterRmiSummary();
						summary.rmiID = RmiID_ReqMoveOutStage;
						summary.rmiName = RmiName_ReqMoveOutStage;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						summary.elapsedTime = ((System.UInt32)(Environment.TickCount)) - __timeForProfile;
						AfterRmiInvocation(summary);
					}
					break;
				}
				// A single TSyncMessage, read through WelreTec.Marshaler.
				case RmiID_ReqMovePos:
				{
					RmiContext pc = new RmiContext();
					pc.sentFrom = pa.RemoteHostID;
					pc.relayed = pa.IsRelayed;
					pc.hostTag = hostTag;
					// global:: pins TSyncMessage to the type in the global namespace, so a
					// same-named type in Client2Game, Nettention.Proud or WelreTec cannot be
					// picked instead.
					global::TSyncMessage __TSync;
					WelreTec.Marshaler.Read(__msg, out __TSync );
					core.PostCheckReadMessage(__msg, RmiName_ReqMovePos);
					if (enableNotifyCallFromStub)
					{
						System.String __strForDebug=String.Empty;
						// The debug entry is the struct's ToString output followed by a comma. If
						// the type has no override, that is the type name rather than the field
						// values.
						__strForDebug=__strForDebug+__TSync.ToString()+",";
						NotifyCallFromStub(RmiID_ReqMovePos, RmiName_ReqMovePos, __strForDebug);
					}
					if (enableStubProfiling)
					{
						BeforeRmiSummary summary=new BeforeRmiSummary();
						summary.rmiID = RmiID_ReqMovePos;
						summary.rmiName = RmiName_ReqMovePos;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}
					System.UInt32 __timeForProfile = (System.UInt32)(Environment.TickCount);
					// Apart from the struct argument, this follows the same path as every other
					// case. With both flags set, the debug string and both hooks run for each
					// ReqMovePos message received.
					bool __ret = ReqMovePos(remote_hostID,pc,__TSync);
					if (!__ret) 
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReqMovePos); 
					}
					if (enableStubProfiling)
					{
						AfterRmiSummary summary=new AfterRmiSummary();
						summary.rmiID = RmiID_ReqMovePos;
						summary.rmiName = RmiName_ReqMovePos;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						summary.elapsedTime = ((System.UInt32)(Environment.TickCount)) - __timeForProfile;
						AfterRmiInvocation(summary);
					}
					break;
				}
				// Carries two 32-bit values, zoneIdx then envZoneSerial. zoneIdx 2 and
				// envZoneSerial 7 give "2,7,".
				case RmiID_ReqMoveOutZone:
				{
					RmiContext pc = new RmiContext();
					pc.sentFrom = pa.RemoteHostID;
					pc.relayed = pa.IsRelayed;
					pc.hostTag = hostTag;
					System.Int32 __zoneIdx;
					Marshaler.Read(__msg, out __zoneIdx );
					System.Int32 __envZoneSerial;
					Marshaler.Read(__msg, out __envZoneSerial );
					core.PostCheckReadMessage(__msg, RmiName_ReqMoveOutZone);
					if (enableNotifyCallFromStub)
					{
						System.String __strForDebug=String.Empty;
						__strForDebug=__strForDebug+__zoneIdx.ToString()+",";
						__strForDebug=__strForDebug+__envZoneSerial.ToString()+",";
						NotifyCallFromStub(RmiID_ReqMoveOutZone, RmiName_ReqMoveOutZone, __strForDebug);
					}
					if (enableStubProfiling)
					{
						BeforeRmiSummary summary=new BeforeRmiSummary();
						summary.rmiID = RmiID_ReqMoveOutZone;
						summary.rmiName = RmiName_ReqMoveOutZone;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}
					System.UInt32 __timeForProfile = (System.UInt32)(Environment.TickCount);
					bool __ret = ReqMoveOutZone(remote_hostID,pc,__zoneIdx,__envZoneSerial);
					if (!__ret) 
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReqMoveOutZone); 
					}
					if (enableStubProfiling)
					{
						AfterRmiSummary summary=new AfterRmiSummary();
						summary.rmiID = RmiID_ReqMoveOutZone;
						summary.rmiName = RmiName_ReqMoveOutZone;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						summary.elapsedTime = ((System.UInt32)(Environment.TickCount)) - __timeForProfile;
						AfterRmiInvocation(summary);
					}
					break;
				}
				// Carries one 32-bit zoneIdx, the same single-int layout as ReqLoadStage.
				case RmiID_ReqLoadZone:
				{
					RmiContext pc = new RmiContext();
					pc.sentFrom = pa.RemoteHostID;
					pc.relayed = pa.IsRelayed;
					pc.hostTag = hostTag;
					System.Int32 __zoneIdx;
					Marshaler.Read(__msg, out __zoneIdx );
					core.PostCheckReadMessage(__msg, RmiName_ReqLoadZone);
					if (enableNotifyCallFromStub)
					{
						System.String __strForDebug=String.Empty;
						__strForDebug=__strForDebug+__zoneIdx.ToString()+",";
						NotifyCallFromStub(RmiID_ReqLoadZone, RmiName_ReqLoadZone, __strForDebug);
					}
					if (enableStubProfiling)
					{
						BeforeRmiSummary summary=new BeforeRmiSummary();
						summary.rmiID = RmiID_ReqLoadZone;
						summary.rmiName = RmiName_ReqLoadZone;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}
					System.UInt32 __timeForProfile = (System.UInt32)(Environment.TickCount);
					bool __ret = ReqLoadZone(remote_hostID,pc,__zoneIdx);
					if (!__ret) 
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReqLoadZone); 
					}
					if (enableStubProfiling)
					{
						AfterRmiSummary summary=new AfterRmiSummary();
						summary.rmiID = RmiID_ReqLoadZone;
						summary.rmiName = RmiName_ReqLoadZone;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						summary.elapsedTime = ((System.UInt32)(Environment.TickCount)) - __timeForProfile;
						AfterRmiInvocation(summary);
					}
					break;
				}
				// Carries zoneIdx then zonePortalSerial, both 32-bit, whereas ReqMoveInStage sends
				// only the serial.
				case RmiID_ReqMoveInZone:
				{
					RmiContext pc = new RmiContext();
					pc.sentFrom = pa.RemoteHostID;
					pc.relayed = pa.IsRelayed;
					pc.hostTag = hostTag;
					System.Int32 __zoneIdx;
					Marshaler.Read(__msg, out __zoneIdx );
					System.Int32 __zonePortalSerial;
					Marshaler.Read(__msg, out __zonePortalSerial );
					core.PostCheckReadMessage(__msg, RmiName_ReqMoveInZone);
					if (enableNotifyCallFromStub)
					{
						System.String __strForDebug=String.Empty;
						// zoneIdx 2 and zonePortalSerial 30 produce "2,30,".
						__strForDebug=__strForDebug+__zoneIdx.ToString()+",";
						__strForDebug=__strForDebug+__zonePortalSerial.ToString()+",";
						NotifyCallFromStub(RmiID_ReqMoveInZone, RmiName_ReqMoveInZone, __strForDebug);
					}
					if (enableStubProfiling)
					{
						BeforeRmiSummary summary=new BeforeRmiSummary();
						summary.rmiID = RmiID_ReqMoveInZone;
						summary.rmiName = RmiName_ReqMoveInZone;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}
					System.UInt32 __timeForProfile = (System.UInt32)(Environment.TickCount);
					bool __ret = ReqMoveInZone(remote_hostID,pc,__zoneIdx,__zonePortalSerial);
					if (!__ret) 
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReqMoveInZone); 
					}
					if (enableStubProfiling)
					{
						AfterRmiSummary summary=new AfterRmiSummary();
						summary.rmiID = RmiID_ReqMoveInZone;
						summary.rmiName = RmiName_ReqMoveInZone;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						summary.elapsedTime = ((System.UInt32)(Environment.TickCount)) - __timeForProfile;
						AfterRmiInvocation(summary);
					}
					break;
				}
				// Carries a string ptMsg then an unsigned byte byChatType (0..255), unlike the
				// signed bytes read by other cases. The debug fields are comma-separated, so a
				// message containing commas blurs field boundaries: "hi, all" with type 1 becomes
				// "hi, all,1,".
				case RmiID_ReqChat:
				{
					RmiContext pc = new RmiContext();
					pc.sentFrom = pa.RemoteHostID;
					pc.relayed = pa.IsRelayed;
					pc.hostTag = hostTag;
					System.String __ptMsg;
					Marshaler.Read(__msg, out __ptMsg );
					System.Byte __byChatType;
					Marshaler.Read(__msg, out __byChatType );
					core.PostCheckReadMessage(__msg, RmiName_ReqChat);
					if (enableNotifyCallFromStub)
					{
						System.String __strForDebug=String.Empty;
						__strForDebug=__strForDebug+__ptMsg.ToString()+",";
						__strForDebug=__strForDebug+__byChatType.ToString()+",";
						NotifyCallFromStub(RmiID_ReqChat, RmiName_ReqChat, __strForDebug);
					}
					if (enableStubProfiling)
					{
						BeforeRmiSummary summary=new BeforeRmiSummary();
						summary.rmiID = RmiID_ReqChat;
						summary.rmiName = RmiName_ReqChat;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}
					System.UInt32 __timeForProfile = (System.UInt32)(Environment.TickCount);
					bool __ret = ReqChat(remote_hostID,pc,__ptMsg,__byChatType);
					if (!__ret) 
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReqChat); 
					}
					if (enableStubProfiling)
					{
						AfterRmiSummary summary=new AfterRmiSummary();
						summary.rmiID = RmiID_ReqChat;
						summary.rmiName = RmiName_ReqChat;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						summary.elapsedTime = ((System.UInt32)(Environment.TickCount)) - __timeForProfile;
						AfterRmiInvocation(summary);
					}
					break;
				}
				// Carries two strings, ptToName first and ptMsg second. Both have the same type,
				// so reversing the reads would still succeed and quietly deliver the message text
				// as the recipient name.
				case RmiID_ReqWhisper:
				{
					RmiContext pc = new RmiContext();
					pc.sentFrom = pa.RemoteHostID;
					pc.relayed = pa.IsRelayed;
					pc.hostTag = hostTag;
					System.String __ptToName;
					Marshaler.Read(__msg, out __ptToName );
					System.String __ptMsg;
					Marshaler.Read(__msg, out __ptMsg );
					core.PostCheckReadMessage(__msg, RmiName_ReqWhisper);
					if (enableNotifyCallFromStub)
					{
						System.String __strForDebug=String.Empty;
						// ptToName "bob" and ptMsg "hello" give "bob,hello,".
						__strForDebug=__strForDebug+__ptToName.ToString()+",";
						__strForDebug=__strForDebug+__ptMsg.ToString()+",";
						NotifyCallFromStub(RmiID_ReqWhisper, RmiName_ReqWhisper, __strForDebug);
					}
					if (enableStubProfiling)
					{
						BeforeRmiSummary summary=new BeforeRmiSummary();
						summary.rmiID = RmiID_ReqWhisper;
						summary.rmiName = RmiName_ReqWhisper;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}
					System.UInt32 __timeForProfile = (System.UInt32)(Environment.TickCount);
					bool __ret = ReqWhisper(remote_hostID,pc,__ptToName,__ptMsg);
					if (!__ret) 
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReqWhisper); 
					}
					if (enableStubProfiling)
					{
						AfterRmiSummary summary=new AfterRmiSummary();
						summary.rmiID = RmiID_ReqWhisper;
						summary.rmiName = RmiName_ReqWhisper;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						summary.elapsedTime = ((System.UInt32)(Environment.TickCount)) - __timeForProfile;
						AfterRmiInvocation(summary);
					}
					break;
				}
				// A 32-bit NPC serial, then a TVector3 position read through WelreTec.Marshaler.
				case RmiID_ReqNpcDie:
				{
					RmiContext pc = new RmiContext();
					pc.sentFrom = pa.RemoteHostID;
					pc.relayed = pa.IsRelayed;
					pc.hostTag = hostTag;
					System.Int32 __NpcSerial;
					Marshaler.Read(__msg, out __NpcSerial );
					global::TVector3 __Pos;
					// global:: selects the TVector3 in the global namespace. Its debug text is
					// whatever that type's ToString produces.
					WelreTec.Marshaler.Read(__msg, out __Pos );
					core.PostCheckReadMessage(__msg, RmiName_ReqNpcDie);
					if (enableNotifyCallFromStub)
					{
						System.String __strForDebug=String.Empty;
						// NpcSerial 8 gives "8,<Pos text>,", with the vector's text in second
						// position.
						__strForDebug=__strForDebug+__NpcSerial.ToString()+",";
						__strForDebug=__strForDebug+__Pos.ToString()+",";
						NotifyCallFromStub(RmiID_ReqNpcDie, RmiName_ReqNpcDie, __strForDebug);
					}
					if (enableStubProfiling)
					{
						BeforeRmiSummary summary=new BeforeRmiSummary();
						summary.rmiID = RmiID_ReqNpcDie;
						summary.rmiName = RmiName_ReqNpcDie;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}
					System.UInt32 __timeForProfile = (System.UInt32)(Environment.TickCount);
					bool __ret = ReqNpcDie(remote_hostID,pc,__NpcSerial,__Pos);
					if (!__ret) 
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReqNpcDie); 
					}
					if (enableStubProfiling)
					{
						AfterRmiSummary summary=new AfterRmiSummary();
						summary.rmiID = RmiID_ReqNpcDie;
						summary.rmiName = RmiName_ReqNpcDie;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						summary.elapsedTime = ((System.UInt32)(Environment.TickCount)) - __timeForProfile;
						AfterRmiInvocation(summary);
					}
					break;
				}
				case RmiID_ReqNpcDisappear:
				{
					// Carries only the 32-bit NpcSerial; unlike ReqNpcDie, no position follows.
					RmiContext pc = new RmiContext();
					pc.sentFrom = pa.RemoteHostID;
					pc.relayed = pa.IsRelayed;
					pc.hostTag = hostTag;
					System.Int32 __NpcSerial;
					Marshaler.Read(__msg, out __NpcSerial );
					core.PostCheckReadMessage(__msg, RmiName_ReqNpcDisappear);
					if (enableNotifyCallFromStub)
					{
						System.String __strForDebug=String.Empty;
						__strForDebug=__strForDebug+__NpcSerial.ToString()+",";
						NotifyCallFromStub(RmiID_ReqNpcDisappear, RmiName_ReqNpcDisappear, __strForDebug);
					}
					if (enableStubProfiling)
					{
						BeforeRmiSummary summary=new BeforeRmiSummary();
						summary.rmiID = RmiID_ReqNpcDisappear;
						summary.rmiName = RmiName_ReqNpcDisappear;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}
					System.UInt32 __timeForProfile = (System.UInt32)(Environment.TickCount);
					bool __ret = ReqNpcDisappear(remote_hostID,pc,__NpcSerial);
					if (!__ret) 
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReqNpcDisappear); 
					}
					if (enableStubProfiling)
					{
						AfterRmiSummary summary=new AfterRmiSummary();
						summary.rmiID = RmiID_ReqNpcDisappear;
						summary.rmiName = RmiName_ReqNpcDisappear;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						summary.elapsedTime = ((System.UInt32)(Environment.TickCount)) - __timeForProfile;
						AfterRmiInvocation(summary);
					}
					break;
				}
				case RmiID_ReqUseSkill:
				{
					// Carries three 32-bit values: slot, targetSerial, dummy_serial. dummy_serial
					// is read and forwarded like the others. It occupies its own place on the
					// wire, so the read has to stay even if the handler ignores the value.
					RmiContext pc = new RmiContext();
					pc.sentFrom = pa.RemoteHostID;
					pc.relayed = pa.IsRelayed;
					pc.hostTag = hostTag;
					System.Int32 __slot;
					Marshaler.Read(__msg, out __slot );
					System.Int32 __targetSerial;
					Marshaler.Read(__msg, out __targetSerial );
					System.Int32 __dummy_serial;
					Marshaler.Read(__msg, out __dummy_serial );
					core.PostCheckReadMessage(__msg, RmiName_ReqUseSkill);
					if (enableNotifyCallFromStub)
					{
						System.String __strForDebug=String.Empty;
						// slot 2, targetSerial 105 and dummy_serial 0 give "2,105,0,".
						__strForDebug=__strForDebug+__slot.ToString()+",";
						__strForDebug=__strForDebug+__targetSerial.ToString()+",";
						__strForDebug=__strForDebug+__dummy_serial.ToString()+",";
						NotifyCallFromStub(RmiID_ReqUseSkill, RmiName_ReqUseSkill, __strForDebug);
					}
					if (enableStubProfiling)
					{
						BeforeRmiSummary summary=new BeforeRmiSummary();
						summary.rmiID = RmiID_ReqUseSkill;
						summary.rmiName = RmiName_ReqUseSkill;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}
					System.UInt32 __timeForProfile = (System.UInt32)(Environment.TickCount);
					bool __ret = ReqUseSkill(remote_hostID,pc,__slot,__targetSerial,__dummy_serial);
					if (!__ret) 
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReqUseSkill); 
					}
					if (enableStubProfiling)
					{
						AfterRmiSummary summary=new AfterRmiSummary();
						summary.rmiID = RmiID_ReqUseSkill;
						summary.rmiName = RmiName_ReqUseSkill;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						summary.elapsedTime = ((System.UInt32)(Environment.TickCount)) - __timeForProfile;
						AfterRmiInvocation(summary);
					}
					break;
				}
				case RmiID_ReqLearnSkill:
				{
					// Carries one 32-bit Slot. The debug text for 3 is "3,".
					RmiContext pc = new RmiContext();
					pc.sentFrom = pa.RemoteHostID;
					pc.relayed = pa.IsRelayed;
					pc.hostTag = hostTag;
					System.Int32 __Slot;
					Marshaler.Read(__msg, out __Slot );
					core.PostCheckReadMessage(__msg, RmiName_ReqLearnSkill);
					if (enableNotifyCallFromStub)
					{
						System.String __strForDebug=String.Empty;
						__strForDebug=__strForDebug+__Slot.ToString()+",";
						NotifyCallFromStub(RmiID_ReqLearnSkill, RmiName_ReqLearnSkill, __strForDebug);
					}
					if (enableStubProfiling)
					{
						BeforeRmiSummary summary=new BeforeRmiSummary();
						summary.rmiID = RmiID_ReqLearnSkill;
						summary.rmiName = RmiName_ReqLearnSkill;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}
					System.UInt32 __timeForProfile = (System.UInt32)(Environment.TickCount);
					bool __ret = ReqLearnSkill(remote_hostID,pc,__Slot);
					if (!__ret) 
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReqLearnSkill); 
					}
					if (enableStubProfiling)
					{
						AfterRmiSummary summary=new AfterRmiSummary();
						summary.rmiID = RmiID_ReqLearnSkill;
						summary.rmiName = RmiName_ReqLearnSkill;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						summary.elapsedTime = ((System.UInt32)(Environment.TickCount)) - __timeForProfile;
						AfterRmiInvocation(summary);
					}
					break;
				}
				case RmiID_ReqPortal:
				{
					// Carries one 32-bit Serial, the same single-int shape as ReqLearnSkill.
					RmiContext pc = new RmiContext();
					pc.sentFrom = pa.RemoteHostID;
					pc.relayed = pa.IsRelayed;
					pc.hostTag = hostTag;
					System.Int32 __Serial;
					Marshaler.Read(__msg, out __Serial );
					core.PostCheckReadMessage(__msg, RmiName_ReqPortal);
					if (enableNotifyCallFromStub)
					{
						System.String __strForDebug=String.Empty;
						__strForDebug=__strForDebug+__Serial.ToString()+",";
						NotifyCallFromStub(RmiID_ReqPortal, RmiName_ReqPortal, __strForDebug);
					}
					if (enableStubProfiling)
					{
						BeforeRmiSummary summary=new BeforeRmiSummary();
						summary.rmiID = RmiID_ReqPortal;
						summary.rmiName = RmiName_ReqPortal;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}
					System.UInt32 __timeForProfile = (System.UInt32)(Environment.TickCount);
					bool __ret = ReqPortal(remote_hostID,pc,__Serial);
					if (!__ret) 
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReqPortal); 
					}
					if (enableStubProfiling)
					{
						AfterRmiSummary summary=new AfterRmiSummary();
						summary.rmiID = RmiID_ReqPortal;
						summary.rmiName = RmiName_ReqPortal;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						summary.elapsedTime = ((System.UInt32)(Environment.TickCount)) - __timeForProfile;
						AfterRmiInvocation(summary);
					}
					break;
				}
				case RmiID_ReqAttack:
				{
					// Carries AttackID then TargetID, both 32-bit. AttackID 12 and TargetID 40
					// give "12,40,".
					RmiContext pc = new RmiContext();
					pc.sentFrom = pa.RemoteHostID;
					pc.relayed = pa.IsRelayed;
					pc.hostTag = hostTag;
					System.Int32 __AttackID;
					Marshaler.Read(__msg, out __AttackID );
					System.Int32 __TargetID;
					Marshaler.Read(__msg, out __TargetID );
					core.PostCheckReadMessage(__msg, RmiName_ReqAttack);
					if (enableNotifyCallFromStub)
					{
						System.String __strForDebug=String.Empty;
						__strForDebug=__strForDebug+__AttackID.ToString()+",";
						__strForDebug=__strForDebug+__TargetID.ToString()+",";
						NotifyCallFromStub(RmiID_ReqAttack, RmiName_ReqAttack, __strForDebug);
					}
					if (enableStubProfiling)
					{
						BeforeRmiSummary summary=new BeforeRmiSummary();
						summary.rmiID = RmiID_ReqAttack;
						summary.rmiName = RmiName_ReqAttack;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}
					System.UInt32 __timeForProfile = (System.UInt32)(Environment.TickCount);
					bool __ret = ReqAttack(remote_hostID,pc,__AttackID,__TargetID);
					if (!__ret) 
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReqAttack); 
					}
					if (enableStubProfiling)
					{
						AfterRmiSummary summary=new AfterRmiSummary();
						summary.rmiID = RmiID_ReqAttack;
						summary.rmiName = RmiName_ReqAttack;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						summary.elapsedTime = ((System.UInt32)(Environment.TickCount)) - __timeForProfile;
						AfterRmiInvocation(summary);
					}
					break;
				}
				// 32-bit Damage and 32-bit skillSerial, then a List<TDamage> read through
				// WelreTec.Marshaler.
				case RmiID_ReqDamageCheck:
				{
					RmiContext pc = new RmiContext();
					pc.sentFrom = pa.RemoteHostID;
					pc.relayed = pa.IsRelayed;
					pc.hostTag = hostTag;
					System.Int32 __Damage;
					Marshaler.Read(__msg, out __Damage );
					System.Int32 __skillSerial;
					Marshaler.Read(__msg, out __skillSerial );
					System.Collections.Generic.List<TDamage> __stMonDamage;
					WelreTec.Marshaler.Read(__msg, out __stMonDamage );
					core.PostCheckReadMessage(__msg, RmiName_ReqDamageCheck);
					if (enableNotifyCallFromStub)
					{
						System.String __strForDebug=String.Empty;
						__strForDebug=__strForDebug+__Damage.ToString()+",";
						__strForDebug=__strForDebug+__skillSerial.ToString()+",";
						// List<T>.ToString returns the list's type name, not its elements. The
						// debug text therefore shows Damage and skillSerial as numbers followed by
						// that type name, and the individual entries are not visible.
						__strForDebug=__strForDebug+__stMonDamage.ToString()+",";
						NotifyCallFromStub(RmiID_ReqDamageCheck, RmiName_ReqDamageCheck, __strForDebug);
					}
					if (enableStubProfiling)
					{
						BeforeRmiSummary summary=new BeforeRmiSummary();
						summary.rmiID = RmiID_ReqDamageCheck;
						summary.rmiName = RmiName_ReqDamageCheck;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}
					System.UInt32 __timeForProfile = (System.UInt32)(Environment.TickCount);
					// The handler receives the list object produced by the read, in its wire
					// position after Damage and skillSerial.
					bool __ret = ReqDamageCheck(remote_hostID,pc,__Damage,__skillSerial,__stMonDamage);
					if (!__ret) 
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReqDamageCheck); 
					}
					if (enableStubProfiling)
					{
						AfterRmiSummary summary=new AfterRmiSummary();
						summary.rmiID = RmiID_ReqDamageCheck;
						summary.rmiName = RmiName_ReqDamageCheck;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						summary.elapsedTime = ((System.UInt32)(Environment.TickCount)) - __timeForProfile;
						AfterRmiInvocation(summary);
					}
					break;
				}
				case RmiID_ReqCharDie:
				{
					// Carries no fields, so the sender in the context is the only input the
					// handler gets.
					RmiContext pc = new RmiContext();
					pc.sentFrom = pa.RemoteHostID;
					pc.relayed = pa.IsRelayed;
					pc.hostTag = hostTag;
					core.PostCheckReadMessage(__msg, RmiName_ReqCharDie);
					if (enableNotifyCallFromStub)
					{
						System.String __strForDebug=String.Empty;
						NotifyCallFromStub(RmiID_ReqCharDie, RmiName_ReqCharDie, __strForDebug);
					}
					if (enableStubProfiling)
					{
						BeforeRmiSummary summary=new BeforeRmiSummary();
						summary.rmiID = RmiID_ReqCharDie;
						summary.rmiName = RmiName_ReqCharDie;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}
					System.UInt32 __timeForProfile = (System.UInt32)(Environment.TickCount);
					bool __ret = ReqCharDie(remote_hostID,pc);
					if (!__ret) 
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReqCharDie); 
					}
					if (enableStubProfiling)
					{
						AfterRmiSummary summary=new AfterRmiSummary();
						summary.rmiID = RmiID_ReqCharDie;
						summary.rmiName = RmiName_ReqCharDie;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						summary.elapsedTime = ((System.UInt32)(Environment.TickCount)) - __timeForProfile;
						AfterRmiInvocation(summary);
					}
					break;
				}
				case RmiID_ReqCharResurrection:
				{
					// Parameterless, taking the same path as ReqCharDie.
					RmiContext pc = new RmiContext();
					pc.sentFrom = pa.RemoteHostID;
					pc.relayed = pa.IsRelayed;
					pc.hostTag = hostTag;
					core.PostCheckReadMessage(__msg, RmiName_ReqCharResurrection);
					if (enableNotifyCallFromStub)
					{
						System.String __strForDebug=String.Empty;
						NotifyCallFromStub(RmiID_ReqCharResurrection, RmiName_ReqCharResurrection, __strForDebug);
					}
					if (enableStubProfiling)
					{
						BeforeRmiSummary summary=new BeforeRmiSummary();
						summary.rmiID = RmiID_ReqCharResurrection;
						summary.rmiName = RmiName_ReqCharResurrection;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}
					System.UInt32 __timeForProfile = (System.UInt32)(Environment.TickCount);
					bool __ret = ReqCharResurrection(remote_hostID,pc);
					if (!__ret) 
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReqCharResurrection); 
					}
					if (enableStubProfiling)
					{
						AfterRmiSummary summary=new AfterRmiSummary();
						summary.rmiID = RmiID_ReqCharResurrection;
						summary.rmiName = RmiName_ReqCharResurrection;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						summary.elapsedTime = ((System.UInt32)(Environment.TickCount)) - __timeForProfile;
						AfterRmiInvocation(summary);
					}
					break;
				}
				case RmiID_ReqAcquireRewardItem:
				{
					// Carries one 32-bit value named gachaText. It is numeric on the wire and
					// printed as a number, for example "17,".
					RmiContext pc = new RmiContext();
					pc.sentFrom = pa.RemoteHostID;
					pc.relayed = pa.IsRelayed;
					pc.hostTag = hostTag;
					System.Int32 __gachaText;
					Marshaler.Read(__msg, out __gachaText );
					core.PostCheckReadMessage(__msg, RmiName_ReqAcquireRewardItem);
					if (enableNotifyCallFromStub)
					{
						System.String __strForDebug=String.Empty;
						__strForDebug=__strForDebug+__gachaText.ToString()+",";
						NotifyCallFromStub(RmiID_ReqAcquireRewardItem, RmiName_ReqAcquireRewardItem, __strForDebug);
					}
					if (enableStubProfiling)
					{
						BeforeRmiSummary summary=new BeforeRmiSummary();
						summary.rmiID = RmiID_ReqAcquireRewardItem;
						summary.rmiName = RmiName_ReqAcquireRewardItem;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}
					System.UInt32 __timeForProfile = (System.UInt32)(Environment.TickCount);
					bool __ret = ReqAcquireRewardItem(remote_hostID,pc,__gachaText);
					if (!__ret) 
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReqAcquireRewardItem); 
					}
					if (enableStubProfiling)
					{
						AfterRmiSummary summary=new AfterRmiSummary();
						summary.rmiID = RmiID_ReqAcquireRewardItem;
						summary.rmiName = RmiName_ReqAcquireRewardItem;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						summary.elapsedTime = ((System.UInt32)(Environment.TickCount)) - __timeForProfile;
						AfterRmiInvocation(summary);
					}
					break;
				}
				case RmiID_ReqStartRewardItemSelect:
				{
					// Parameterless. The debug text is empty, and the handler receives only the
					// sender and the context.
					RmiContext pc = new RmiContext();
					pc.sentFrom = pa.RemoteHostID;
					pc.relayed = pa.IsRelayed;
					pc.hostTag = hostTag;
					core.PostCheckReadMessage(__msg, RmiName_ReqStartRewardItemSelect);
					if (enableNotifyCallFromStub)
					{
						System.String __strForDebug=String.Empty;
						NotifyCallFromStub(RmiID_ReqStartRewardItemSelect, RmiName_ReqStartRewardItemSelect, __strForDebug);
					}
					if (enableStubProfiling)
					{
						BeforeRmiSummary summary=new BeforeRmiSummary();
						summary.rmiID = RmiID_ReqStartRewardItemSelect;
						summary.rmiName = RmiName_ReqStartRewardItemSelect;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}
					System.UInt32 __timeForProfile = (System.UInt32)(Environment.TickCount);
					bool __ret = ReqStartRewardItemSelect(remote_hostID,pc);
					if (!__ret) 
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReqStartRewardItemSelect); 
					}
					if (enableStubProfiling)
					{
						AfterRmiSummary summary=new AfterRmiSummary();
						summary.rmiID = RmiID_ReqStartRewardItemSelect;
						summary.rmiName = RmiName_ReqStartRewardItemSelect;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						summary.elapsedTime = ((System.UInt32)(Environment.TickCount)) - __timeForProfile;
						AfterRmiInvocation(summary);
					}
					break;
				}
				case RmiID_ReqForcedMove2Town:
				{
					// Parameterless. PostCheckReadMessage runs immediately after the ID.
					RmiContext pc = new RmiContext();
					pc.sentFrom = pa.RemoteHostID;
					pc.relayed = pa.IsRelayed;
					pc.hostTag = hostTag;
					core.PostCheckReadMessage(__msg, RmiName_ReqForcedMove2Town);
					if (enableNotifyCallFromStub)
					{
						System.String __strForDebug=String.Empty;
						NotifyCallFromStub(RmiID_ReqForcedMove2Town, RmiName_ReqForcedMove2Town, __strForDebug);
					}
					if (enableStubProfiling)
					{
						BeforeRmiSummary summary=new BeforeRmiSummary();
						summary.rmiID = RmiID_ReqForcedMove2Town;
						summary.rmiName = RmiName_ReqForcedMove2Town;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}
					System.UInt32 __timeForProfile = (System.UInt32)(Environment.TickCount);
					bool __ret = ReqForcedMove2Town(remote_hostID,pc);
					if (!__ret) 
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReqForcedMove2Town); 
					}
					if (enableStubProfiling)
					{
						AfterRmiSummary summary=new AfterRmiSummary();
						summary.rmiID = RmiID_ReqForcedMove2Town;
						summary.rmiName = RmiName_ReqForcedMove2Town;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						summary.elapsedTime = ((System.UInt32)(Environment.TickCount)) - __timeForProfile;
						AfterRmiInvocation(summary);
					}
					break;
				}
				// A single TQuickSlot, read through WelreTec.Marshaler.
				case RmiID_ReqQuickSlotUpdate:
				{
					RmiContext pc = new RmiContext();
					pc.sentFrom = pa.RemoteHostID;
					pc.relayed = pa.IsRelayed;
					pc.hostTag = hostTag;
					global::TQuickSlot __QuickSlot;
					WelreTec.Marshaler.Read(__msg, out __QuickSlot );
					core.PostCheckReadMessage(__msg, RmiName_ReqQuickSlotUpdate);
					if (enableNotifyCallFromStub)
					{
						System.String __strForDebug=String.Empty;
						// The debug text is TQuickSlot's ToString output followed by a comma.
						__strForDebug=__strForDebug+__QuickSlot.ToString()+",";
						NotifyCallFromStub(RmiID_ReqQuickSlotUpdate, RmiName_ReqQuickSlotUpdate, __strForDebug);
					}
					if (enableStubProfiling)
					{
						BeforeRmiSummary summary=new BeforeRmiSummary();
						summary.rmiID = RmiID_ReqQuickSlotUpdate;
						summary.rmiName = RmiName_ReqQuickSlotUpdate;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}
					System.UInt32 __timeForProfile = (System.UInt32)(Environment.TickCount);
					bool __ret = ReqQuickSlotUpdate(remote_hostID,pc,__QuickSlot);
					if (!__ret) 
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReqQuickSlotUpdate); 
					}
					if (enableStubProfiling)
					{
						AfterRmiSummary summary=new AfterRmiSummary();
						summary.rmiID = RmiID_ReqQuickSlotUpdate;
						summary.rmiName = RmiName_ReqQuickSlotUpdate;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						summary.elapsedTime = ((System.UInt32)(Environment.TickCount)) - __timeForProfile;
						AfterRmiInvocation(summary);
					}
					break;
				}
				case RmiID_ReqCheat:
				{
					// Carries one string ptMsg. The debug text is the string as sent, so "abc"
					// becomes "abc,".
					RmiContext pc = new RmiContext();
					pc.sentFrom = pa.RemoteHostID;
					pc.relayed = pa.IsRelayed;
					pc.hostTag = hostTag;
					System.String __ptMsg;
					Marshaler.Read(__msg, out __ptMsg );
					core.PostCheckReadMessage(__msg, RmiName_ReqCheat);
					if (enableNotifyCallFromStub)
					{
						System.String __strForDebug=String.Empty;
						__strForDebug=__strForDebug+__ptMsg.ToString()+",";
						NotifyCallFromStub(RmiID_ReqCheat, RmiName_ReqCheat, __strForDebug);
					}
					if (enableStubProfiling)
					{
						BeforeRmiSummary summary=new BeforeRmiSummary();
						summary.rmiID = RmiID_ReqCheat;
						summary.rmiName = RmiName_ReqCheat;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}
					System.UInt32 __timeForProfile = (System.UInt32)(Environment.TickCount);
					bool __ret = ReqCheat(remote_hostID,pc,__ptMsg);
					if (!__ret) 
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReqCheat); 
					}
					if (enableStubProfiling)
					{
						AfterRmiSummary summary=new AfterRmiSummary();
						summary.rmiID = RmiID_ReqCheat;
						summary.rmiName = RmiName_ReqCheat;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						summary.elapsedTime = ((System.UInt32)(Environment.TickCount)) - __timeForProfile;
						AfterRmiInvocation(summary);
					}
					break;
				}
				case RmiID_ReqForcedZoneClear:
				{
					// Parameterless, the same shape as ReqForcedMove2Town.
					RmiContext pc = new RmiContext();
					pc.sentFrom = pa.RemoteHostID;
					pc.relayed = pa.IsRelayed;
					pc.hostTag = hostTag;
					core.PostCheckReadMessage(__msg, RmiName_ReqForcedZoneClear);
					if (enableNotifyCallFromStub)
					{
						System.String __strForDebug=String.Empty;
						NotifyCallFromStub(RmiID_ReqForcedZoneClear, RmiName_ReqForcedZoneClear, __strForDebug);
					}
					if (enableStubProfiling)
					{
						BeforeRmiSummary summary=new BeforeRmiSummary();
						summary.rmiID = RmiID_ReqForcedZoneClear;
						summary.rmiName = RmiName_ReqForcedZoneClear;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}
					System.UInt32 __timeForProfile = (System.UInt32)(Environment.TickCount);
					bool __ret = ReqForcedZoneClear(remote_hostID,pc);
					if (!__ret) 
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReqForcedZoneClear); 
					}
					if (enableStubProfiling)
					{
						AfterRmiSummary summary=new AfterRmiSummary();
						summary.rmiID = RmiID_ReqForcedZoneClear;
						summary.rmiName = RmiName_ReqForcedZoneClear;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						summary.elapsedTime = ((System.UInt32)(Environment.TickCount)) - __timeForProfile;
						AfterRmiInvocation(summary);
					}
					break;
				}
				case RmiID_ReqObjectChangeState:
				{
					// Carries a 32-bit NpcSerial then a 16-bit State. NpcSerial 8 with State 2
					// produce "8,2,". The Int16 type limits State to -32768..32767.
					RmiContext pc = new RmiContext();
					pc.sentFrom = pa.RemoteHostID;
					pc.relayed = pa.IsRelayed;
					pc.hostTag = hostTag;
					System.Int32 __NpcSerial;
					Marshaler.Read(__msg, out __NpcSerial );
					System.Int16 __State;
					Marshaler.Read(__msg, out __State );
					core.PostCheckReadMessage(__msg, RmiName_ReqObjectChangeState);
					if (enableNotifyCallFromStub)
					{
						System.String __strForDebug=String.Empty;
						__strForDebug=__strForDebug+__NpcSerial.ToString()+",";
						__strForDebug=__strForDebug+__State.ToString()+",";
						NotifyCallFromStub(RmiID_ReqObjectChangeState, RmiName_ReqObjectChangeState, __strForDebug);
					}
					if (enableStubProfiling)
					{
						BeforeRmiSummary summary=new BeforeRmiSummary();
						summary.rmiID = RmiID_ReqObjectChangeState;
						summary.rmiName = RmiName_ReqObjectChangeState;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}
					System.UInt32 __timeForProfile = (System.UInt32)(Environment.TickCount);
					bool __ret = ReqObjectChangeState(remote_hostID,pc,__NpcSerial,__State);
					if (!__ret) 
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReqObjectChangeState); 
					}
					if (enableStubProfiling)
					{
						AfterRmiSummary summary=new AfterRmiSummary();
						summary.rmiID = RmiID_ReqObjectChangeState;
						summary.rmiName = RmiName_ReqObjectChangeState;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						summary.elapsedTime = ((System.UInt32)(Environment.TickCount)) - __timeForProfile;
						AfterRmiInvocation(summary);
					}
					break;
				}
				// A list of TKaTokFriend, read through WelreTec.Marshaler.
				case RmiID_ReqFriendsInfoKaTok:
				{
					RmiContext pc = new RmiContext();
					pc.sentFrom = pa.RemoteHostID;
					pc.relayed = pa.IsRelayed;
					pc.hostTag = hostTag;
					System.Collections.Generic.List<TKaTokFriend> __pToken;
					WelreTec.Marshaler.Read(__msg, out __pToken );
					core.PostCheckReadMessage(__msg, RmiName_ReqFriendsInfoKaTok);
					if (enableNotifyCallFromStub)
					{
						System.String __strForDebug=String.Empty;
						// As with the other lists, ToString yields the List type name, so the
						// friend entries themselves do not appear in the debug text.
						__strForDebug=__strForDebug+__pToken.ToString()+",";
						NotifyCallFromStub(RmiID_ReqFriendsInfoKaTok, RmiName_ReqFriendsInfoKaTok, __strForDebug);
					}
					if (enableStubProfiling)
					{
						BeforeRmiSummary summary=new BeforeRmiSummary();
						summary.rmiID = RmiID_ReqFriendsInfoKaTok;
						summary.rmiName = RmiName_ReqFriendsInfoKaTok;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}
					System.UInt32 __timeForProfile = (System.UInt32)(Environment.TickCount);
					bool __ret = ReqFriendsInfoKaTok(remote_hostID,pc,__pToken);
					if (!__ret) 
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReqFriendsInfoKaTok); 
					}
					if (enableStubProfiling)
					{
						AfterRmiSummary summary=new AfterRmiSummary();
						summary.rmiID = RmiID_ReqFriendsInfoKaTok;
						summary.rmiName = RmiName_ReqFriendsInfoKaTok;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						summary.elapsedTime = ((System.UInt32)(Environment.TickCount)) - __timeForProfile;
						AfterRmiInvocation(summary);
					}
					break;
				}
				case RmiID_ReqFriendsInfoBuddy:
				{
					// Parameterless, unlike ReqFriendsInfoKaTok, which carries a list.
					RmiContext pc = new RmiContext();
					pc.sentFrom = pa.RemoteHostID;
					pc.relayed = pa.IsRelayed;
					pc.hostTag = hostTag;
					core.PostCheckReadMessage(__msg, RmiName_ReqFriendsInfoBuddy);
					if (enableNotifyCallFromStub)
					{
						System.String __strForDebug=String.Empty;
						NotifyCallFromStub(RmiID_ReqFriendsInfoBuddy, RmiName_ReqFriendsInfoBuddy, __strForDebug);
					}
					if (enableStubProfiling)
					{
						BeforeRmiSummary summary=new BeforeRmiSummary();
						summary.rmiID = RmiID_ReqFriendsInfoBuddy;
						summary.rmiName = RmiName_ReqFriendsInfoBuddy;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}
					System.UInt32 __timeForProfile = (System.UInt32)(Environment.TickCount);
					bool __ret = ReqFriendsInfoBuddy(remote_hostID,pc);
					if (!__ret) 
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReqFriendsInfoBuddy); 
					}
					if (enableStubProfiling)
					{
						AfterRmiSummary summary=new AfterRmiSummary();
						summary.rmiID = RmiID_ReqFriendsInfoBuddy;
						summary.rmiName = RmiName_ReqFriendsInfoBuddy;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						summary.elapsedTime = ((System.UInt32)(Environment.TickCount)) - __timeForProfile;
						AfterRmiInvocation(summary);
					}
					break;
				}
				case RmiID_ReqPrevWeekScore:
				{
					// Carries a list of strings read as one value through WelreTec.Marshaler. Its
					// debug text is the List type name rather than the IDs.
					RmiContext pc = new RmiContext();
					pc.sentFrom = pa.RemoteHostID;
					pc.relayed = pa.IsRelayed;
					pc.hostTag = hostTag;
					System.Collections.Generic.List<System.String> __ptUserIDs;
					WelreTec.Marshaler.Read(__msg, out __ptUserIDs );
					core.PostCheckReadMessage(__msg, RmiName_ReqPrevWeekScore);
					if (enableNotifyCallFromStub)
					{
						System.String __strForDebug=String.Empty;
						__strForDebug=__strForDebug+__ptUserIDs.ToString()+",";
						NotifyCallFromStub(RmiID_ReqPrevWeekScore, RmiName_ReqPrevWeekScore, __strForDebug);
					}
					if (enableStubProfiling)
					{
						BeforeRmiSummary summary=new BeforeRmiSummary();
						summary.rmiID = RmiID_ReqPrevWeekScore;
						summary.rmiName = RmiName_ReqPrevWeekScore;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}
					System.UInt32 __timeForProfile = (System.UInt32)(Environment.TickCount);
					bool __ret = ReqPrevWeekScore(remote_hostID,pc,__ptUserIDs);
					if (!__ret) 
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReqPrevWeekScore); 
					}
					if (enableStubProfiling)
					{
						AfterRmiSummary summary=new AfterRmiSummary();
						summary.rmiID = RmiID_ReqPrevWeekScore;
						summary.rmiName = RmiName_ReqPrevWeekScore;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						summary.elapsedTime = ((System.UInt32)(Environment.TickCount)) - __timeForProfile;
						AfterRmiInvocation(summary);
					}
					break;
				}
				case RmiID_ReqSendHeart:
				{
					// Carries a string FriendKey and a signed byte DummyByte. The byte is consumed
					// and forwarded whether or not it is used, because it occupies a slot in the
					// message.
					RmiContext pc = new RmiContext();
					pc.sentFrom = pa.RemoteHostID;
					pc.relayed = pa.IsRelayed;
					pc.hostTag = hostTag;
					System.String __FriendKey;
					Marshaler.Read(__msg, out __FriendKey );
					System.SByte __DummyByte;
					Marshaler.Read(__msg, out __DummyByte );
					core.PostCheckReadMessage(__msg, RmiName_ReqSendHeart);
					if (enableNotifyCallFromStub)
					{
						System.String __strForDebug=String.Empty;
						// FriendKey "k1" with DummyByte 0 gives "k1,0,".
						__strForDebug=__strForDebug+__FriendKey.ToString()+",";
						__strForDebug=__strForDebug+__DummyByte.ToString()+",";
						NotifyCallFromStub(RmiID_ReqSendHeart, RmiName_ReqSendHeart, __strForDebug);
					}
					if (enableStubProfiling)
					{
						BeforeRmiSummary summary=new BeforeRmiSummary();
						summary.rmiID = RmiID_ReqSendHeart;
						summary.rmiName = RmiName_ReqSendHeart;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}
					System.UInt32 __timeForProfile = (System.UInt32)(Environment.TickCount);
					bool __ret = ReqSendHeart(remote_hostID,pc,__FriendKey,__DummyByte);
					if (!__ret) 
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReqSendHeart); 
					}
					if (enableStubProfiling)
					{
						AfterRmiSummary summary=new AfterRmiSummary();
						summary.rmiID = RmiID_ReqSendHeart;
						summary.rmiName = RmiName_ReqSendHeart;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						summary.elapsedTime = ((System.UInt32)(Environment.TickCount)) - __timeForProfile;
						AfterRmiInvocation(summary);
					}
					break;
				}
				case RmiID_ReqHeartPostInfo:
				{
					// Parameterless. The handler receives only the sender and the context.
					RmiContext pc = new RmiContext();
					pc.sentFrom = pa.RemoteHostID;
					pc.relayed = pa.IsRelayed;
					pc.hostTag = hostTag;
					core.PostCheckReadMessage(__msg, RmiName_ReqHeartPostInfo);
					if (enableNotifyCallFromStub)
					{
						System.String __strForDebug=String.Empty;
						NotifyCallFromStub(RmiID_ReqHeartPostInfo, RmiName_ReqHeartPostInfo, __strForDebug);
					}
					if (enableStubProfiling)
					{
						BeforeRmiSummary summary=new BeforeRmiSummary();
						summary.rmiID = RmiID_ReqHeartPostInfo;
						summary.rmiName = RmiName_ReqHeartPostInfo;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}
					System.UInt32 __timeForProfile = (System.UInt32)(Environment.TickCount);
					bool __ret = ReqHeartPostInfo(remote_hostID,pc);
					if (!__ret) 
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReqHeartPostInfo); 
					}
					if (enableStubProfiling)
					{
						AfterRmiSummary summary=new AfterRmiSummary();
						summary.rmiID = RmiID_ReqHeartPostInfo;
						summary.rmiName = RmiName_ReqHeartPostInfo;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						summary.elapsedTime = ((System.UInt32)(Environment.TickCount)) - __timeForProfile;
						AfterRmiInvocation(summary);
					}
					break;
				}
				case RmiID_ReqGetHeartToPost:
				{
					// Carries a 64-bit CreateSerial then a signed 8-bit count, so count cannot
					// exceed 127. CreateSerial 1001 with count 5 give "1001,5,".
					RmiContext pc = new RmiContext();
					pc.sentFrom = pa.RemoteHostID;
					pc.relayed = pa.IsRelayed;
					pc.hostTag = hostTag;
					System.Int64 __CreateSerial;
					Marshaler.Read(__msg, out __CreateSerial );
					System.SByte __count;
					Marshaler.Read(__msg, out __count );
					core.PostCheckReadMessage(__msg, RmiName_ReqGetHeartToPost);
					if (enableNotifyCallFromStub)
					{
						System.String __strForDebug=String.Empty;
						__strForDebug=__strForDebug+__CreateSerial.ToString()+",";
						__strForDebug=__strForDebug+__count.ToString()+",";
						NotifyCallFromStub(RmiID_ReqGetHeartToPost, RmiName_ReqGetHeartToPost, __strForDebug);
					}
					if (enableStubProfiling)
					{
						BeforeRmiSummary summary=new BeforeRmiSummary();
						summary.rmiID = RmiID_ReqGetHeartToPost;
						summary.rmiName = RmiName_ReqGetHeartToPost;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}
					System.UInt32 __timeForProfile = (System.UInt32)(Environment.TickCount);
					bool __ret = ReqGetHeartToPost(remote_hostID,pc,__CreateSerial,__count);
					if (!__ret) 
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReqGetHeartToPost); 
					}
					if (enableStubProfiling)
					{
						AfterRmiSummary summary=new AfterRmiSummary();
						summary.rmiID = RmiID_ReqGetHeartToPost;
						summary.rmiName = RmiName_ReqGetHeartToPost;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						summary.elapsedTime = ((System.UInt32)(Environment.TickCount)) - __timeForProfile;
						AfterRmiInvocation(summary);
					}
					break;
				}
				case RmiID_ReqGetAllHeartToPost:
				{
					// Parameterless, unlike ReqGetHeartToPost, which carries a serial and a count.
					RmiContext pc = new RmiContext();
					pc.sentFrom = pa.RemoteHostID;
					pc.relayed = pa.IsRelayed;
					pc.hostTag = hostTag;
					core.PostCheckReadMessage(__msg, RmiName_ReqGetAllHeartToPost);
					if (enableNotifyCallFromStub)
					{
						System.String __strForDebug=String.Empty;
						NotifyCallFromStub(RmiID_ReqGetAllHeartToPost, RmiName_ReqGetAllHeartToPost, __strForDebug);
					}
					if (enableStubProfiling)
					{
						BeforeRmiSummary summary=new BeforeRmiSummary();
						summary.rmiID = RmiID_ReqGetAllHeartToPost;
						summary.rmiName = RmiName_ReqGetAllHeartToPost;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}
					System.UInt32 __timeForProfile = (System.UInt32)(Environment.TickCount);
					bool __ret = ReqGetAllHeartToPost(remote_hostID,pc);
					if (!__ret) 
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReqGetAllHeartToPost); 
					}
					if (enableStubProfiling)
					{
						AfterRmiSummary summary=new AfterRmiSummary();
						summary.rmiID = RmiID_ReqGetAllHeartToPost;
						summary.rmiName = RmiName_ReqGetAllHeartToPost;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						summary.elapsedTime = ((System.UInt32)(Environment.TickCount)) - __timeForProfile;
						AfterRmiInvocation(summary);
					}
					break;
				}
				case RmiID_ReqInValidFriendInfo:
				{
					// Parameterless.
					RmiContext pc = new RmiContext();
					pc.sentFrom = pa.RemoteHostID;
					pc.relayed = pa.IsRelayed;
					pc.hostTag = hostTag;
					core.PostCheckReadMessage(__msg, RmiName_ReqInValidFriendInfo);
					if (enableNotifyCallFromStub)
					{
						System.String __strForDebug=String.Empty;
						NotifyCallFromStub(RmiID_ReqInValidFriendInfo, RmiName_ReqInValidFriendInfo, __strForDebug);
					}
					if (enableStubProfiling)
					{
						BeforeRmiSummary summary=new BeforeRmiSummary();
						summary.rmiID = RmiID_ReqInValidFriendInfo;
						summary.rmiName = RmiName_ReqInValidFriendInfo;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}
					System.UInt32 __timeForProfile = (System.UInt32)(Environment.TickCount);
					bool __ret = ReqInValidFriendInfo(remote_hostID,pc);
					if (!__ret) 
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReqInValidFriendInfo); 
					}
					if (enableStubProfiling)
					{
						AfterRmiSummary summary=new AfterRmiSummary();
						summary.rmiID = RmiID_ReqInValidFriendInfo;
						summary.rmiName = RmiName_ReqInValidFriendInfo;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						summary.elapsedTime = ((System.UInt32)(Environment.TickCount)) - __timeForProfile;
						AfterRmiInvocation(summary);
					}
					break;
				}
				case RmiID_ReqInviteFriend:
				{
					// Carries one string FriendID.
					RmiContext pc = new RmiContext();
					pc.sentFrom = pa.RemoteHostID;
					pc.relayed = pa.IsRelayed;
					pc.hostTag = hostTag;
					System.String __FriendID;
					Marshaler.Read(__msg, out __FriendID );
					core.PostCheckReadMessage(__msg, RmiName_ReqInviteFriend);
					if (enableNotifyCallFromStub)
					{
						System.String __strForDebug=String.Empty;
						__strForDebug=__strForDebug+__FriendID.ToString()+",";
						NotifyCallFromStub(RmiID_ReqInviteFriend, RmiName_ReqInviteFriend, __strForDebug);
					}
					if (enableStubProfiling)
					{
						BeforeRmiSummary summary=new BeforeRmiSummary();
						summary.rmiID = RmiID_ReqInviteFriend;
						summary.rmiName = RmiName_ReqInviteFriend;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}
					System.UInt32 __timeForProfile = (System.UInt32)(Environment.TickCount);
					bool __ret = ReqInviteFriend(remote_hostID,pc,__FriendID);
					if (!__ret) 
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReqInviteFriend); 
					}
					if (enableStubProfiling)
					{
						AfterRmiSummary summary=new AfterRmiSummary();
						summary.rmiID = RmiID_ReqInviteFriend;
						summary.rmiName = RmiName_ReqInviteFriend;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						summary.elapsedTime = ((System.UInt32)(Environment.TickCount)) - __timeForProfile;
						AfterRmiInvocation(summary);
					}
					break;
				}
				case RmiID_ReqUpdateMessageBlock:
				{
					// Carries one Boolean block. The debug text is "True," or "False,".
					RmiContext pc = new RmiContext();
					pc.sentFrom = pa.RemoteHostID;
					pc.relayed = pa.IsRelayed;
					pc.hostTag = hostTag;
					System.Boolean __block;
					Marshaler.Read(__msg, out __block );
					core.PostCheckReadMessage(__msg, RmiName_ReqUpdateMessageBlock);
					if (enableNotifyCallFromStub)
					{
						System.String __strForDebug=String.Empty;
						__strForDebug=__strForDebug+__block.ToString()+",";
						NotifyCallFromStub(RmiID_ReqUpdateMessageBlock, RmiName_ReqUpdateMessageBlock, __strForDebug);
					}
					if (enableStubProfiling)
					{
						BeforeRmiSummary summary=new BeforeRmiSummary();
						summary.rmiID = RmiID_ReqUpdateMessageBlock;
						summary.rmiName = RmiName_ReqUpdateMessageBlock;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}
					System.UInt32 __timeForProfile = (System.UInt32)(Environment.TickCount);
					bool __ret = ReqUpdateMessageBlock(remote_hostID,pc,__block);
					if (!__ret) 
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReqUpdateMessageBlock); 
					}
					if (enableStubProfiling)
					{
						AfterRmiSummary summary=new AfterRmiSummary();
						summary.rmiID = RmiID_ReqUpdateMessageBlock;
						summary.rmiName = RmiName_ReqUpdateMessageBlock;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						summary.elapsedTime = ((System.UInt32)(Environment.TickCount)) - __timeForProfile;
						AfterRmiInvocation(summary);
					}
					break;
				}
				case RmiID_ReqBuyItem:
				{
					// Carries a 32-bit vendorItemIdx then a signed byte buyNum (-128..127).
					// vendorItemIdx 300 and buyNum 2 give "300,2,".
					RmiContext pc = new RmiContext();
					pc.sentFrom = pa.RemoteHostID;
					pc.relayed = pa.IsRelayed;
					pc.hostTag = hostTag;
					System.Int32 __vendorItemIdx;
					Marshaler.Read(__msg, out __vendorItemIdx );
					System.SByte __buyNum;
					Marshaler.Read(__msg, out __buyNum );
					core.PostCheckReadMessage(__msg, RmiName_ReqBuyItem);
					if (enableNotifyCallFromStub)
					{
						System.String __strForDebug=String.Empty;
						__strForDebug=__strForDebug+__vendorItemIdx.ToString()+",";
						__strForDebug=__strForDebug+__buyNum.ToString()+",";
						NotifyCallFromStub(RmiID_ReqBuyItem, RmiName_ReqBuyItem, __strForDebug);
					}
					if (enableStubProfiling)
					{
						BeforeRmiSummary summary=new BeforeRmiSummary();
						summary.rmiID = RmiID_ReqBuyItem;
						summary.rmiName = RmiName_ReqBuyItem;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}
					System.UInt32 __timeForProfile = (System.UInt32)(Environment.TickCount);
					bool __ret = ReqBuyItem(remote_hostID,pc,__vendorItemIdx,__buyNum);
					if (!__ret) 
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReqBuyItem); 
					}
					if (enableStubProfiling)
					{
						AfterRmiSummary summary=new AfterRmiSummary();
						summary.rmiID = RmiID_ReqBuyItem;
						summary.rmiName = RmiName_ReqBuyItem;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						summary.elapsedTime = ((System.UInt32)(Environment.TickCount)) - __timeForProfile;
						AfterRmiInvocation(summary);
					}
					break;
				}
				case RmiID_ReqSellItem:
				{
					// Carries a 64-bit itemSerial then a 32-bit itemNum, the reverse of
					// ReqBuyItem's pairing of widths for its index and count.
					RmiContext pc = new RmiContext();
					pc.sentFrom = pa.RemoteHostID;
					pc.relayed = pa.IsRelayed;
					pc.hostTag = hostTag;
					System.Int64 __itemSerial;
					Marshaler.Read(__msg, out __itemSerial );
					System.Int32 __itemNum;
					Marshaler.Read(__msg, out __itemNum );
					core.PostCheckReadMessage(__msg, RmiName_ReqSellItem);
					if (enableNotifyCallFromStub)
					{
						System.String __strForDebug=String.Empty;
						__strForDebug=__strForDebug+__itemSerial.ToString()+",";
						// itemSerial 77 and itemNum 3 give "77,3,".
						__strForDebug=__strForDebug+__itemNum.ToString()+",";
						NotifyCallFromStub(RmiID_ReqSellItem, RmiName_ReqSellItem, __strForDebug);
					}
					if (enableStubProfiling)
					{
						BeforeRmiSummary summary=new BeforeRmiSummary();
						summary.rmiID = RmiID_ReqSellItem;
						summary.rmiName = RmiName_ReqSellItem;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}
					System.UInt32 __timeForProfile = (System.UInt32)(Environment.TickCount);
					bool __ret = ReqSellItem(remote_hostID,pc,__itemSerial,__itemNum);
					if (!__ret) 
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReqSellItem); 
					}
					if (enableStubProfiling)
					{
						AfterRmiSummary summary=new AfterRmiSummary();
						summary.rmiID = RmiID_ReqSellItem;
						summary.rmiName = RmiName_ReqSellItem;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						summary.elapsedTime = ((System.UInt32)(Environment.TickCount)) - __timeForProfile;
						AfterRmiInvocation(summary);
					}
					break;
				}
				case RmiID_ReqWaitRoomInvite:
				{
					// Carries a string userID, a signed-byte difficulty and a 32-bit stageIdx.
					// difficulty is an SByte here, whereas ReqStartDungeon, ReqReadyDungeon and
					// ReqUpdateWaitRoom read it as 32-bit, so the handler receives an sbyte for
					// this RMI.
					RmiContext pc = new RmiContext();
					pc.sentFrom = pa.RemoteHostID;
					pc.relayed = pa.IsRelayed;
					pc.hostTag = hostTag;
					System.String __userID;
					Marshaler.Read(__msg, out __userID );
					System.SByte __difficulty;
					Marshaler.Read(__msg, out __difficulty );
					System.Int32 __stageIdx;
					Marshaler.Read(__msg, out __stageIdx );
					core.PostCheckReadMessage(__msg, RmiName_ReqWaitRoomInvite);
					if (enableNotifyCallFromStub)
					{
						System.String __strForDebug=String.Empty;
						// userID "u7", difficulty 1 and stageIdx 4 give "u7,1,4,".
						__strForDebug=__strForDebug+__userID.ToString()+",";
						__strForDebug=__strForDebug+__difficulty.ToString()+",";
						__strForDebug=__strForDebug+__stageIdx.ToString()+",";
						NotifyCallFromStub(RmiID_ReqWaitRoomInvite, RmiName_ReqWaitRoomInvite, __strForDebug);
					}
					if (enableStubProfiling)
					{
						BeforeRmiSummary summary=new BeforeRmiSummary();
						summary.rmiID = RmiID_ReqWaitRoomInvite;
						summary.rmiName = RmiName_ReqWaitRoomInvite;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}
					System.UInt32 __timeForProfile = (System.UInt32)(Environment.TickCount);
					bool __ret = ReqWaitRoomInvite(remote_hostID,pc,__userID,__difficulty,__stageIdx);
					if (!__ret) 
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReqWaitRoomInvite); 
					}
					if (enableStubProfiling)
					{
						AfterRmiSummary summary=new AfterRmiSummary();
						summary.rmiID = RmiID_ReqWaitRoomInvite;
						summary.rmiName = RmiName_ReqWaitRoomInvite;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						summary.elapsedTime = ((System.UInt32)(Environment.TickCount)) - __timeForProfile;
						AfterRmiInvocation(summary);
					}
					break;
				}
				case RmiID_ReqReadyDungeon:
				{
					// Carries one 32-bit Difficulty.
					RmiContext pc = new RmiContext();
					pc.sentFrom = pa.RemoteHostID;
					pc.relayed = pa.IsRelayed;
					pc.hostTag = hostTag;
					System.Int32 __Difficulty;
					Marshaler.Read(__msg, out __Difficulty );
					core.PostCheckReadMessage(__msg, RmiName_ReqReadyDungeon);
					if (enableNotifyCallFromStub)
					{
						System.String __strForDebug=String.Empty;
						__strForDebug=__strForDebug+__Difficulty.ToString()+",";
						NotifyCallFromStub(RmiID_ReqReadyDungeon, RmiName_ReqReadyDungeon, __strForDebug);
					}
					if (enableStubProfiling)
					{
						BeforeRmiSummary summary=new BeforeRmiSummary();
						summary.rmiID = RmiID_ReqReadyDungeon;
						summary.rmiName = RmiName_ReqReadyDungeon;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}
					System.UInt32 __timeForProfile = (System.UInt32)(Environment.TickCount);
					bool __ret = ReqReadyDungeon(remote_hostID,pc,__Difficulty);
					if (!__ret) 
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReqReadyDungeon); 
					}
					if (enableStubProfiling)
					{
						AfterRmiSummary summary=new AfterRmiSummary();
						summary.rmiID = RmiID_ReqReadyDungeon;
						summary.rmiName = RmiName_ReqReadyDungeon;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						summary.elapsedTime = ((System.UInt32)(Environment.TickCount)) - __timeForProfile;
						AfterRmiInvocation(summary);
					}
					break;
				}
				case RmiID_ReqChangeCharacter:
				{
					// Carries one signed byte Seq (-128..127). The debug text for 2 is "2,".
					RmiContext pc = new RmiContext();
					pc.sentFrom = pa.RemoteHostID;
					pc.relayed = pa.IsRelayed;
					pc.hostTag = hostTag;
					System.SByte __Seq;
					Marshaler.Read(__msg, out __Seq );
					core.PostCheckReadMessage(__msg, RmiName_ReqChangeCharacter);
					if (enableNotifyCallFromStub)
					{
						System.String __strForDebug=String.Empty;
						__strForDebug=__strForDebug+__Seq.ToString()+",";
						NotifyCallFromStub(RmiID_ReqChangeCharacter, RmiName_ReqChangeCharacter, __strForDebug);
					}
					if (enableStubProfiling)
					{
						BeforeRmiSummary summary=new BeforeRmiSummary();
						summary.rmiID = RmiID_ReqChangeCharacter;
						summary.rmiName = RmiName_ReqChangeCharacter;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}
					System.UInt32 __timeForProfile = (System.UInt32)(Environment.TickCount);
					bool __ret = ReqChangeCharacter(remote_hostID,pc,__Seq);
					if (!__ret) 
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReqChangeCharacter); 
					}
					if (enableStubProfiling)
					{
						AfterRmiSummary summary=new AfterRmiSummary();
						summary.rmiID = RmiID_ReqChangeCharacter;
						summary.rmiName = RmiName_ReqChangeCharacter;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						summary.elapsedTime = ((System.UInt32)(Environment.TickCount)) - __timeForProfile;
						AfterRmiInvocation(summary);
					}
					break;
				}
				case RmiID_ReqGetWaitroomJoinerState:
				{
					// Parameterless.
					RmiContext pc = new RmiContext();
					pc.sentFrom = pa.RemoteHostID;
					pc.relayed = pa.IsRelayed;
					pc.hostTag = hostTag;
					core.PostCheckReadMessage(__msg, RmiName_ReqGetWaitroomJoinerState);
					if (enableNotifyCallFromStub)
					{
						System.String __strForDebug=String.Empty;
						NotifyCallFromStub(RmiID_ReqGetWaitroomJoinerState, RmiName_ReqGetWaitroomJoinerState, __strForDebug);
					}
					if (enableStubProfiling)
					{
						BeforeRmiSummary summary=new BeforeRmiSummary();
						summary.rmiID = RmiID_ReqGetWaitroomJoinerState;
						summary.rmiName = RmiName_ReqGetWaitroomJoinerState;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}
					System.UInt32 __timeForProfile = (System.UInt32)(Environment.TickCount);
					bool __ret = ReqGetWaitroomJoinerState(remote_hostID,pc);
					if (!__ret) 
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReqGetWaitroomJoinerState); 
					}
					if (enableStubProfiling)
					{
						AfterRmiSummary summary=new AfterRmiSummary();
						summary.rmiID = RmiID_ReqGetWaitroomJoinerState;
						summary.rmiName = RmiName_ReqGetWaitroomJoinerState;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						summary.elapsedTime = ((System.UInt32)(Environment.TickCount)) - __timeForProfile;
						AfterRmiInvocation(summary);
					}
					break;
				}
				case RmiID_ReqRemainTimeInitWeekScore:
				{
					// Parameterless. The debug string passed to NotifyCallFromStub is empty.
					RmiContext pc = new RmiContext();
					pc.sentFrom = pa.RemoteHostID;
					pc.relayed = pa.IsRelayed;
					pc.hostTag = hostTag;
					core.PostCheckReadMessage(__msg, RmiName_ReqRemainTimeInitWeekScore);
					if (enableNotifyCallFromStub)
					{
						System.String __strForDebug=String.Empty;
						NotifyCallFromStub(RmiID_ReqRemainTimeInitWeekScore, RmiName_ReqRemainTimeInitWeekScore, __strForDebug);
					}
					if (enableStubProfiling)
					{
						BeforeRmiSummary summary=new BeforeRmiSummary();
						summary.rmiID = RmiID_ReqRemainTimeInitWeekScore;
						summary.rmiName = RmiName_ReqRemainTimeInitWeekScore;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}
					System.UInt32 __timeForProfile = (System.UInt32)(Environment.TickCount);
					bool __ret = ReqRemainTimeInitWeekScore(remote_hostID,pc);
					if (!__ret) 
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReqRemainTimeInitWeekScore); 
					}
					if (enableStubProfiling)
					{
						AfterRmiSummary summary=new AfterRmiSummary();
						summary.rmiID = RmiID_ReqRemainTimeInitWeekScore;
						summary.rmiName = RmiName_ReqRemainTimeInitWeekScore;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						summary.elapsedTime = ((System.UInt32)(Environment.TickCount)) - __timeForProfile;
						AfterRmiInvocation(summary);
					}
					break;
				}
				case RmiID_ReqAttendanceReward:
				{
					// Parameterless.
					RmiContext pc = new RmiContext();
					pc.sentFrom = pa.RemoteHostID;
					pc.relayed = pa.IsRelayed;
					pc.hostTag = hostTag;
					core.PostCheckReadMessage(__msg, RmiName_ReqAttendanceReward);
					if (enableNotifyCallFromStub)
					{
						System.String __strForDebug=String.Empty;
						NotifyCallFromStub(RmiID_ReqAttendanceReward, RmiName_ReqAttendanceReward, __strForDebug);
					}
					if (enableStubProfiling)
					{
						BeforeRmiSummary summary=new BeforeRmiSummary();
						summary.rmiID = RmiID_ReqAttendanceReward;
						summary.rmiName = RmiName_ReqAttendanceReward;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}
					System.UInt32 __timeForProfile = (System.UInt32)(Environment.TickCount);
					bool __ret = ReqAttendanceReward(remote_hostID,pc);
					if (!__ret) 
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReqAttendanceReward); 
					}
					if (enableStubProfiling)
					{
						AfterRmiSummary summary=new AfterRmiSummary();
						summary.rmiID = RmiID_ReqAttendanceReward;
						summary.rmiName = RmiName_ReqAttendanceReward;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						summary.elapsedTime = ((System.UInt32)(Environment.TickCount)) - __timeForProfile;
						AfterRmiInvocation(summary);
					}
					break;
				}
				case RmiID_ReqBuyCashItem:
				{
					// Carries a 32-bit ItemIdx followed by three strings in the order strOrderID,
					// strPurchaseData, strSignature. The three strings share a type, so only the
					// read sequence fixes their order; swapping any two would give the handler the
					// wrong value without any read failure.
					RmiContext pc = new RmiContext();
					pc.sentFrom = pa.RemoteHostID;
					pc.relayed = pa.IsRelayed;
					pc.hostTag = hostTag;
					System.Int32 __ItemIdx;
					Marshaler.Read(__msg, out __ItemIdx );
					System.String __strOrderID;
					Marshaler.Read(__msg, out __strOrderID );
					System.String __strPurchaseData;
					Marshaler.Read(__msg, out __strPurchaseData );
					System.String __strSignature;
					Marshaler.Read(__msg, out __strSignature );
					core.PostCheckReadMessage(__msg, RmiName_ReqBuyCashItem);
					if (enableNotifyCallFromStub)
					{
						System.String __strForDebug=String.Empty;
						__strForDebug=__strForDebug+__ItemIdx.ToString()+",";
						__strForDebug=__strForDebug+__strOrderID.ToString()+",";
						__strForDebug=__strForDebug+__strPurchaseData.ToString()+",";
						__strForDebug=__strForDebug+__strSignature.ToString()+",";
						NotifyCallFromStub(RmiID_ReqBuyCashItem, RmiName_ReqBuyCashItem, __strForDebug);
					}
					if (enableStubProfiling)
					{
						BeforeRmiSummary summary=new BeforeRmiSummary();
						summary.rmiID = RmiID_ReqBuyCashItem;
						summary.rmiName = RmiName_ReqBuyCashItem;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}
					System.UInt32 __timeForProfile = (System.UInt32)(Environment.TickCount);
					// The handler receives all four values, in wire order, exactly as read.
					bool __ret = ReqBuyCashItem(remote_hostID,pc,__ItemIdx,__strOrderID,__strPurchaseData,__strSignature);
					if (!__ret) 
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReqBuyCashItem); 
					}
					if (enableStubProfiling)
					{
						AfterRmiSummary summary=new AfterRmiSummary();
						summary.rmiID = RmiID_ReqBuyCashItem;
						summary.rmiName = RmiName_ReqBuyCashItem;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						summary.elapsedTime = ((System.UInt32)(Environment.TickCount)) - __timeForProfile;
						AfterRmiInvocation(summary);
					}
					break;
				}
				case RmiID_ReqComboCount:
				{
					// Carries one 16-bit count. ReqGetHeartToPost's count is a signed byte
					// instead, so the two are encoded differently despite sharing a name.
					RmiContext pc = new RmiContext();
					pc.sentFrom = pa.RemoteHostID;
					pc.relayed = pa.IsRelayed;
					pc.hostTag = hostTag;
					System.Int16 __count;
					Marshaler.Read(__msg, out __count );
					core.PostCheckReadMessage(__msg, RmiName_ReqComboCount);
					if (enableNotifyCallFromStub)
					{
						System.String __strForDebug=String.Empty;
						__strForDebug=__strForDebug+__count.ToString()+",";
						NotifyCallFromStub(RmiID_ReqComboCount, RmiName_ReqComboCount, __strForDebug);
					}
					if (enableStubProfiling)
					{
						BeforeRmiSummary summary=new BeforeRmiSummary();
						summary.rmiID = RmiID_ReqComboCount;
						summary.rmiName = RmiName_ReqComboCount;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}
					System.UInt32 __timeForProfile = (System.UInt32)(Environment.TickCount);
					bool __ret = ReqComboCount(remote_hostID,pc,__count);
					if (!__ret) 
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReqComboCount); 
					}
					if (enableStubProfiling)
					{
						AfterRmiSummary summary=new AfterRmiSummary();
						summary.rmiID = RmiID_ReqComboCount;
						summary.rmiName = RmiName_ReqComboCount;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						summary.elapsedTime = ((System.UInt32)(Environment.TickCount)) - __timeForProfile;
						AfterRmiInvocation(summary);
					}
					break;
				}
				case RmiID_ReqApplyPreBuff:
				{
					// Carries four 32-bit values: skill_idx, value, cool_time, prebuff_idx.
					// ReqRemovePreBuff reads the same names minus cool_time, so its third field is
					// prebuff_idx rather than cool_time.
					RmiContext pc = new RmiContext();
					pc.sentFrom = pa.RemoteHostID;
					pc.relayed = pa.IsRelayed;
					pc.hostTag = hostTag;
					System.Int32 __skill_idx;
					Marshaler.Read(__msg, out __skill_idx );
					System.Int32 __value;
					Marshaler.Read(__msg, out __value );
					System.Int32 __cool_time;
					Marshaler.Read(__msg, out __cool_time );
					System.Int32 __prebuff_idx;
					Marshaler.Read(__msg, out __prebuff_idx );
					core.PostCheckReadMessage(__msg, RmiName_ReqApplyPreBuff);
					if (enableNotifyCallFromStub)
					{
						System.String __strForDebug=String.Empty;
						// skill_idx 5, value 20, cool_time 3000 and prebuff_idx 1 produce
						// "5,20,3000,1,".
						__strForDebug=__strForDebug+__skill_idx.ToString()+",";
						__strForDebug=__strForDebug+__value.ToString()+",";
						__strForDebug=__strForDebug+__cool_time.ToString()+",";
						__strForDebug=__strForDebug+__prebuff_idx.ToString()+",";
						NotifyCallFromStub(RmiID_ReqApplyPreBuff, RmiName_ReqApplyPreBuff, __strForDebug);
					}
					if (enableStubProfiling)
					{
						BeforeRmiSummary summary=new BeforeRmiSummary();
						summary.rmiID = RmiID_ReqApplyPreBuff;
						summary.rmiName = RmiName_ReqApplyPreBuff;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}
					System.UInt32 __timeForProfile = (System.UInt32)(Environment.TickCount);
					bool __ret = ReqApplyPreBuff(remote_hostID,pc,__skill_idx,__value,__cool_time,__prebuff_idx);
					if (!__ret) 
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReqApplyPreBuff); 
					}
					if (enableStubProfiling)
					{
						AfterRmiSummary summary=new AfterRmiSummary();
						summary.rmiID = RmiID_ReqApplyPreBuff;
						summary.rmiName = RmiName_ReqApplyPreBuff;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						summary.elapsedTime = ((System.UInt32)(Environment.TickCount)) - __timeForProfile;
						AfterRmiInvocation(summary);
					}
					break;
				}
				case RmiID_ReqRemovePreBuff:
				{
					// Carries three 32-bit values: skill_idx, value, prebuff_idx.
					RmiContext pc = new RmiContext();
					pc.sentFrom = pa.RemoteHostID;
					pc.relayed = pa.IsRelayed;
					pc.hostTag = hostTag;
					System.Int32 __skill_idx;
					Marshaler.Read(__msg, out __skill_idx );
					System.Int32 __value;
					Marshaler.Read(__msg, out __value );
					System.Int32 __prebuff_idx;
					Marshaler.Read(__msg, out __prebuff_idx );
					core.PostCheckReadMessage(__msg, RmiName_ReqRemovePreBuff);
					if (enableNotifyCallFromStub)
					{
						System.String __strForDebug=String.Empty;
						// skill_idx 5, value 20 and prebuff_idx 1 produce "5,20,1,".
						__strForDebug=__strForDebug+__skill_idx.ToString()+",";
						__strForDebug=__strForDebug+__value.ToString()+",";
						__strForDebug=__strForDebug+__prebuff_idx.ToString()+",";
						NotifyCallFromStub(RmiID_ReqRemovePreBuff, RmiName_ReqRemovePreBuff, __strForDebug);
					}
					if (enableStubProfiling)
					{
						BeforeRmiSummary summary=new BeforeRmiSummary();
						summary.rmiID = RmiID_ReqRemovePreBuff;
						summary.rmiName = RmiName_ReqRemovePreBuff;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}
					System.UInt32 __timeForProfile = (System.UInt32)(Environment.TickCount);
					bool __ret = ReqRemovePreBuff(remote_hostID,pc,__skill_idx,__value,__prebuff_idx);
					if (!__ret) 
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReqRemovePreBuff); 
					}
					if (enableStubProfiling)
					{
						AfterRmiSummary summary=new AfterRmiSummary();
						summary.rmiID = RmiID_ReqRemovePreBuff;
						summary.rmiName = RmiName_ReqRemovePreBuff;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						summary.elapsedTime = ((System.UInt32)(Environment.TickCount)) - __timeForProfile;
						AfterRmiInvocation(summary);
					}
					break;
				}
				case RmiID_ReqNpcDieAfterDisconnect:
				{
					// Carries a list of 32-bit NPC serials read as one value through
					// WelreTec.Marshaler. The debug text shows the List type name, not the
					// serials.
					RmiContext pc = new RmiContext();
					pc.sentFrom = pa.RemoteHostID;
					pc.relayed = pa.IsRelayed;
					pc.hostTag = hostTag;
					System.Collections.Generic.List<System.Int32> __NpcSerialList;
					WelreTec.Marshaler.Read(__msg, out __NpcSerialList );
					core.PostCheckReadMessage(__msg, RmiName_ReqNpcDieAfterDisconnect);
					if (enableNotifyCallFromStub)
					{
						System.String __strForDebug=String.Empty;
						__strForDebug=__strForDebug+__NpcSerialList.ToString()+",";
						NotifyCallFromStub(RmiID_ReqNpcDieAfterDisconnect, RmiName_ReqNpcDieAfterDisconnect, __strForDebug);
					}
					if (enableStubProfiling)
					{
						BeforeRmiSummary summary=new BeforeRmiSummary();
						summary.rmiID = RmiID_ReqNpcDieAfterDisconnect;
						summary.rmiName = RmiName_ReqNpcDieAfterDisconnect;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}
					System.UInt32 __timeForProfile = (System.UInt32)(Environment.TickCount);
					bool __ret = ReqNpcDieAfterDisconnect(remote_hostID,pc,__NpcSerialList);
					if (!__ret) 
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReqNpcDieAfterDisconnect); 
					}
					if (enableStubProfiling)
					{
						AfterRmiSummary summary=new AfterRmiSummary();
						summary.rmiID = RmiID_ReqNpcDieAfterDisconnect;
						summary.rmiName = RmiName_ReqNpcDieAfterDisconnect;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						summary.elapsedTime = ((System.UInt32)(Environment.TickCount)) - __timeForProfile;
						AfterRmiInvocation(summary);
					}
					break;
				}
				case RmiID_ReqKAKAO_Delete:
				{
					// Parameterless.
					RmiContext pc = new RmiContext();
					pc.sentFrom = pa.RemoteHostID;
					pc.relayed = pa.IsRelayed;
					pc.hostTag = hostTag;
					core.PostCheckReadMessage(__msg, RmiName_ReqKAKAO_Delete);
					if (enableNotifyCallFromStub)
					{
						System.String __strForDebug=String.Empty;
						NotifyCallFromStub(RmiID_ReqKAKAO_Delete, RmiName_ReqKAKAO_Delete, __strForDebug);
					}
					if (enableStubProfiling)
					{
						BeforeRmiSummary summary=new BeforeRmiSummary();
						summary.rmiID = RmiID_ReqKAKAO_Delete;
						summary.rmiName = RmiName_ReqKAKAO_Delete;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}
					System.UInt32 __timeForProfile = (System.UInt32)(Environment.TickCount);
					bool __ret = ReqKAKAO_Delete(remote_hostID,pc);
					if (!__ret) 
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReqKAKAO_Delete); 
					}
					if (enableStubProfiling)
					{
						AfterRmiSummary summary=new AfterRmiSummary();
						summary.rmiID = RmiID_ReqKAKAO_Delete;
						summary.rmiName = RmiName_ReqKAKAO_Delete;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						summary.elapsedTime = ((System.UInt32)(Environment.TickCount)) - __timeForProfile;
						AfterRmiInvocation(summary);
					}
					break;
				}
				case RmiID_ReqMyBuddyList:
				{
					// Parameterless.
					RmiContext pc = new RmiContext();
					pc.sentFrom = pa.RemoteHostID;
					pc.relayed = pa.IsRelayed;
					pc.hostTag = hostTag;
					core.PostCheckReadMessage(__msg, RmiName_ReqMyBuddyList);
					if (enableNotifyCallFromStub)
					{
						System.String __strForDebug=String.Empty;
						NotifyCallFromStub(RmiID_ReqMyBuddyList, RmiName_ReqMyBuddyList, __strForDebug);
					}
					if (enableStubProfiling)
					{
						BeforeRmiSummary summary=new BeforeRmiSummary();
						summary.rmiID = RmiID_ReqMyBuddyList;
						summary.rmiName = RmiName_ReqMyBuddyList;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}
					System.UInt32 __timeForProfile = (System.UInt32)(Environment.TickCount);
					bool __ret = ReqMyBuddyList(remote_hostID,pc);
					if (!__ret) 
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReqMyBuddyList); 
					}
					if (enableStubProfiling)
					{
						AfterRmiSummary summary=new AfterRmiSummary();
						summary.rmiID = RmiID_ReqMyBuddyList;
						summary.rmiName = RmiName_ReqMyBuddyList;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						summary.elapsedTime = ((System.UInt32)(Environment.TickCount)) - __timeForProfile;
						AfterRmiInvocation(summary);
					}
					break;
				}
				case RmiID_ReqBuddyInformList:
				{
					// Parameterless, the same shape as ReqMyBuddyList.
					RmiContext pc = new RmiContext();
					pc.sentFrom = pa.RemoteHostID;
					pc.relayed = pa.IsRelayed;
					pc.hostTag = hostTag;
					core.PostCheckReadMessage(__msg, RmiName_ReqBuddyInformList);
					if (enableNotifyCallFromStub)
					{
						System.String __strForDebug=String.Empty;
						NotifyCallFromStub(RmiID_ReqBuddyInformList, RmiName_ReqBuddyInformList, __strForDebug);
					}
					if (enableStubProfiling)
					{
						BeforeRmiSummary summary=new BeforeRmiSummary();
						summary.rmiID = RmiID_ReqBuddyInformList;
						summary.rmiName = RmiName_ReqBuddyInformList;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}
					System.UInt32 __timeForProfile = (System.UInt32)(Environment.TickCount);
					bool __ret = ReqBuddyInformList(remote_hostID,pc);
					if (!__ret) 
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReqBuddyInformList); 
					}
					if (enableStubProfiling)
					{
						AfterRmiSummary summary=new AfterRmiSummary();
						summary.rmiID = RmiID_ReqBuddyInformList;
						summary.rmiName = RmiName_ReqBuddyInformList;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						summary.elapsedTime = ((System.UInt32)(Environment.TickCount)) - __timeForProfile;
						AfterRmiInvocation(summary);
					}
					break;
				}
				case RmiID_ReqRecommendBuddyList:
				{
					// Parameterless.
					RmiContext pc = new RmiContext();
					pc.sentFrom = pa.RemoteHostID;
					pc.relayed = pa.IsRelayed;
					pc.hostTag = hostTag;
					core.PostCheckReadMessage(__msg, RmiName_ReqRecommendBuddyList);
					if (enableNotifyCallFromStub)
					{
						System.String __strForDebug=String.Empty;
						NotifyCallFromStub(RmiID_ReqRecommendBuddyList, RmiName_ReqRecommendBuddyList, __strForDebug);
					}
					if (enableStubProfiling)
					{
						BeforeRmiSummary summary=new BeforeRmiSummary();
						summary.rmiID = RmiID_ReqRecommendBuddyList;
						summary.rmiName = RmiName_ReqRecommendBuddyList;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}
					System.UInt32 __timeForProfile = (System.UInt32)(Environment.TickCount);
					bool __ret = ReqRecommendBuddyList(remote_hostID,pc);
					if (!__ret) 
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReqRecommendBuddyList); 
					}
					if (enableStubProfiling)
					{
						AfterRmiSummary summary=new AfterRmiSummary();
						summary.rmiID = RmiID_ReqRecommendBuddyList;
						summary.rmiName = RmiName_ReqRecommendBuddyList;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						summary.elapsedTime = ((System.UInt32)(Environment.TickCount)) - __timeForProfile;
						AfterRmiInvocation(summary);
					}
					break;
				}
				case RmiID_ReqAcceptBuddy:
				{
					// Carries one string szBuddyID.
					RmiContext pc = new RmiContext();
					pc.sentFrom = pa.RemoteHostID;
					pc.relayed = pa.IsRelayed;
					pc.hostTag = hostTag;
					System.String __szBuddyID;
					Marshaler.Read(__msg, out __szBuddyID );
					core.PostCheckReadMessage(__msg, RmiName_ReqAcceptBuddy);
					if (enableNotifyCallFromStub)
					{
						System.String __strForDebug=String.Empty;
						__strForDebug=__strForDebug+__szBuddyID.ToString()+",";
						NotifyCallFromStub(RmiID_ReqAcceptBuddy, RmiName_ReqAcceptBuddy, __strForDebug);
					}
					if (enableStubProfiling)
					{
						BeforeRmiSummary summary=new BeforeRmiSummary();
						summary.rmiID = RmiID_ReqAcceptBuddy;
						summary.rmiName = RmiName_ReqAcceptBuddy;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}
					System.UInt32 __timeForProfile = (System.UInt32)(Environment.TickCount);
					bool __ret = ReqAcceptBuddy(remote_hostID,pc,__szBuddyID);
					if (!__ret) 
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReqAcceptBuddy); 
					}
					if (enableStubProfiling)
					{
						AfterRmiSummary summary=new AfterRmiSummary();
						summary.rmiID = RmiID_ReqAcceptBuddy;
						summary.rmiName = RmiName_ReqAcceptBuddy;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						summary.elapsedTime = ((System.UInt32)(Environment.TickCount)) - __timeForProfile;
						AfterRmiInvocation(summary);
					}
					break;
				}
				case RmiID_ReqRequestBuddy:
				{
					// Carries one string szToID. ReqSearchUser and ReqCancelBuddy share this exact
					// layout, so only the RmiID distinguishes them.
					RmiContext pc = new RmiContext();
					pc.sentFrom = pa.RemoteHostID;
					pc.relayed = pa.IsRelayed;
					pc.hostTag = hostTag;
					System.String __szToID;
					Marshaler.Read(__msg, out __szToID );
					core.PostCheckReadMessage(__msg, RmiName_ReqRequestBuddy);
					if (enableNotifyCallFromStub)
					{
						System.String __strForDebug=String.Empty;
						__strForDebug=__strForDebug+__szToID.ToString()+",";
						NotifyCallFromStub(RmiID_ReqRequestBuddy, RmiName_ReqRequestBuddy, __strForDebug);
					}
					if (enableStubProfiling)
					{
						BeforeRmiSummary summary=new BeforeRmiSummary();
						summary.rmiID = RmiID_ReqRequestBuddy;
						summary.rmiName = RmiName_ReqRequestBuddy;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}
					System.UInt32 __timeForProfile = (System.UInt32)(Environment.TickCount);
					bool __ret = ReqRequestBuddy(remote_hostID,pc,__szToID);
					if (!__ret) 
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReqRequestBuddy); 
					}
					if (enableStubProfiling)
					{
						AfterRmiSummary summary=new AfterRmiSummary();
						summary.rmiID = RmiID_ReqRequestBuddy;
						summary.rmiName = RmiName_ReqRequestBuddy;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						summary.elapsedTime = ((System.UInt32)(Environment.TickCount)) - __timeForProfile;
						AfterRmiInvocation(summary);
					}
					break;
				}
				case RmiID_ReqSearchUser:
				{
					// Carries one string szToID, the same layout as ReqRequestBuddy.
					RmiContext pc = new RmiContext();
					pc.sentFrom = pa.RemoteHostID;
					pc.relayed = pa.IsRelayed;
					pc.hostTag = hostTag;
					System.String __szToID;
					Marshaler.Read(__msg, out __szToID );
					core.PostCheckReadMessage(__msg, RmiName_ReqSearchUser);
					if (enableNotifyCallFromStub)
					{
						System.String __strForDebug=String.Empty;
						__strForDebug=__strForDebug+__szToID.ToString()+",";
						NotifyCallFromStub(RmiID_ReqSearchUser, RmiName_ReqSearchUser, __strForDebug);
					}
					if (enableStubProfiling)
					{
						BeforeRmiSummary summary=new BeforeRmiSummary();
						summary.rmiID = RmiID_ReqSearchUser;
						summary.rmiName = RmiName_ReqSearchUser;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}
					System.UInt32 __timeForProfile = (System.UInt32)(Environment.TickCount);
					bool __ret = ReqSearchUser(remote_hostID,pc,__szToID);
					if (!__ret) 
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReqSearchUser); 
					}
					if (enableStubProfiling)
					{
						AfterRmiSummary summary=new AfterRmiSummary();
						summary.rmiID = RmiID_ReqSearchUser;
						summary.rmiName = RmiName_ReqSearchUser;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						summary.elapsedTime = ((System.UInt32)(Environment.TickCount)) - __timeForProfile;
						AfterRmiInvocation(summary);
					}
					break;
				}
				case RmiID_ReqCancelBuddy:
				{
					// Carries one string szToID.
					RmiContext pc = new RmiContext();
					pc.sentFrom = pa.RemoteHostID;
					pc.relayed = pa.IsRelayed;
					pc.hostTag = hostTag;
					System.String __szToID;
					Marshaler.Read(__msg, out __szToID );
					core.PostCheckReadMessage(__msg, RmiName_ReqCancelBuddy);
					if (enableNotifyCallFromStub)
					{
						System.String __strForDebug=String.Empty;
						__strForDebug=__strForDebug+__szToID.ToString()+",";
						NotifyCallFromStub(RmiID_ReqCancelBuddy, RmiName_ReqCancelBuddy, __strForDebug);
					}
					if (enableStubProfiling)
					{
						BeforeRmiSummary summary=new BeforeRmiSummary();
						summary.rmiID = RmiID_ReqCancelBuddy;
						summary.rmiName = RmiName_ReqCancelBuddy;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}
					System.UInt32 __timeForProfile = (System.UInt32)(Environment.TickCount);
					bool __ret = ReqCancelBuddy(remote_hostID,pc,__szToID);
					if (!__ret) 
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReqCancelBuddy); 
					}
					if (enableStubProfiling)
					{
						AfterRmiSummary summary=new AfterRmiSummary();
						summary.rmiID = RmiID_ReqCancelBuddy;
						summary.rmiName = RmiName_ReqCancelBuddy;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						summary.elapsedTime = ((System.UInt32)(Environment.TickCount)) - __timeForProfile;
						AfterRmiInvocation(summary);
					}
					break;
				}
				case RmiID_ReqDetailBuddy:
				{
					// Carries a string szToID followed by a signed byte byDummy. The byte must
					// still be read to keep the read position in step with the sender.
					RmiContext pc = new RmiContext();
					pc.sentFrom = pa.RemoteHostID;
					pc.relayed = pa.IsRelayed;
					pc.hostTag = hostTag;
					System.String __szToID;
					Marshaler.Read(__msg, out __szToID );
					System.SByte __byDummy;
					Marshaler.Read(__msg, out __byDummy );
					core.PostCheckReadMessage(__msg, RmiName_ReqDetailBuddy);
					if (enableNotifyCallFromStub)
					{
						System.String __strForDebug=String.Empty;
						__strForDebug=__strForDebug+__szToID.ToString()+",";
						__strForDebug=__strForDebug+__byDummy.ToString()+",";
						NotifyCallFromStub(RmiID_ReqDetailBuddy, RmiName_ReqDetailBuddy, __strForDebug);
					}
					if (enableStubProfiling)
					{
						BeforeRmiSummary summary=new BeforeRmiSummary();
						summary.rmiID = RmiID_ReqDetailBuddy;
						summary.rmiName = RmiName_ReqDetailBuddy;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}
					System.UInt32 __timeForProfile = (System.UInt32)(Environment.TickCount);
					bool __ret = ReqDetailBuddy(remote_hostID,pc,__szToID,__byDummy);
					if (!__ret) 
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReqDetailBuddy); 
					}
					if (enableStubProfiling)
					{
						AfterRmiSummary summary=new AfterRmiSummary();
						summary.rmiID = RmiID_ReqDetailBuddy;
						summary.rmiName = RmiName_ReqDetailBuddy;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						summary.elapsedTime = ((System.UInt32)(Environment.TickCount)) - __timeForProfile;
						AfterRmiInvocation(summary);
					}
					break;
				}
				case RmiID_ReportDataZone:
				{
					// Carries two 64-bit values, StageSerial then ZoneSerial. The handler is
					// ReportDataZone, with no Req prefix, matching its constant names.
					RmiContext pc = new RmiContext();
					pc.sentFrom = pa.RemoteHostID;
					pc.relayed = pa.IsRelayed;
					pc.hostTag = hostTag;
					System.Int64 __StageSerial;
					Marshaler.Read(__msg, out __StageSerial );
					System.Int64 __ZoneSerial;
					Marshaler.Read(__msg, out __ZoneSerial );
					core.PostCheckReadMessage(__msg, RmiName_ReportDataZone);
					if (enableNotifyCallFromStub)
					{
						System.String __strForDebug=String.Empty;
						// StageSerial 10 and ZoneSerial 11 give "10,11,".
						__strForDebug=__strForDebug+__StageSerial.ToString()+",";
						__strForDebug=__strForDebug+__ZoneSerial.ToString()+",";
						NotifyCallFromStub(RmiID_ReportDataZone, RmiName_ReportDataZone, __strForDebug);
					}
					if (enableStubProfiling)
					{
						BeforeRmiSummary summary=new BeforeRmiSummary();
						summary.rmiID = RmiID_ReportDataZone;
						summary.rmiName = RmiName_ReportDataZone;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}
					System.UInt32 __timeForProfile = (System.UInt32)(Environment.TickCount);
					bool __ret = ReportDataZone(remote_hostID,pc,__StageSerial,__ZoneSerial);
					if (!__ret) 
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReportDataZone); 
					}
					if (enableStubProfiling)
					{
						AfterRmiSummary summary=new AfterRmiSummary();
						summary.rmiID = RmiID_ReportDataZone;
						summary.rmiName = RmiName_ReportDataZone;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						summary.elapsedTime = ((System.UInt32)(Environment.TickCount)) - __timeForProfile;
						AfterRmiInvocation(summary);
					}
					break;
				}
				case RmiID_ReqChannelNum:
				{
					// Parameterless.
					RmiContext pc = new RmiContext();
					pc.sentFrom = pa.RemoteHostID;
					pc.relayed = pa.IsRelayed;
					pc.hostTag = hostTag;
					core.PostCheckReadMessage(__msg, RmiName_ReqChannelNum);
					if (enableNotifyCallFromStub)
					{
						System.String __strForDebug=String.Empty;
						NotifyCallFromStub(RmiID_ReqChannelNum, RmiName_ReqChannelNum, __strForDebug);
					}
					if (enableStubProfiling)
					{
						BeforeRmiSummary summary=new BeforeRmiSummary();
						summary.rmiID = RmiID_ReqChannelNum;
						summary.rmiName = RmiName_ReqChannelNum;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}
					System.UInt32 __timeForProfile = (System.UInt32)(Environment.TickCount);
					bool __ret = ReqChannelNum(remote_hostID,pc);
					if (!__ret) 
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReqChannelNum); 
					}
					if (enableStubProfiling)
					{
						AfterRmiSummary summary=new AfterRmiSummary();
						summary.rmiID = RmiID_ReqChannelNum;
						summary.rmiName = RmiName_ReqChannelNum;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						summary.elapsedTime = ((System.UInt32)(Environment.TickCount)) - __timeForProfile;
						AfterRmiInvocation(summary);
					}
					break;
				}
				case RmiID_ReqChangeChannelNum:
				{
					// Carries one 32-bit ChannelNum. The debug text for 2 is "2,".
					RmiContext pc = new RmiContext();
					pc.sentFrom = pa.RemoteHostID;
					pc.relayed = pa.IsRelayed;
					pc.hostTag = hostTag;
					System.Int32 __ChannelNum;
					Marshaler.Read(__msg, out __ChannelNum );
					core.PostCheckReadMessage(__msg, RmiName_ReqChangeChannelNum);
					if (enableNotifyCallFromStub)
					{
						System.String __strForDebug=String.Empty;
						__strForDebug=__strForDebug+__ChannelNum.ToString()+",";
						NotifyCallFromStub(RmiID_ReqChangeChannelNum, RmiName_ReqChangeChannelNum, __strForDebug);
					}
					if (enableStubProfiling)
					{
						BeforeRmiSummary summary=new BeforeRmiSummary();
						summary.rmiID = RmiID_ReqChangeChannelNum;
						summary.rmiName = RmiName_ReqChangeChannelNum;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}
					System.UInt32 __timeForProfile = (System.UInt32)(Environment.TickCount);
					bool __ret = ReqChangeChannelNum(remote_hostID,pc,__ChannelNum);
					if (!__ret) 
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReqChangeChannelNum); 
					}
					if (enableStubProfiling)
					{
						AfterRmiSummary summary=new AfterRmiSummary();
						summary.rmiID = RmiID_ReqChangeChannelNum;
						summary.rmiName = RmiName_ReqChangeChannelNum;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						summary.elapsedTime = ((System.UInt32)(Environment.TickCount)) - __timeForProfile;
						AfterRmiInvocation(summary);
					}
					break;
				}
				case RmiID_ReqUpgradeItem:
				{
					// Carries a 64-bit itemSerial then a list of 64-bit serials. The list's debug
					// text is the List type name.
					RmiContext pc = new RmiContext();
					pc.sentFrom = pa.RemoteHostID;
					pc.relayed = pa.IsRelayed;
					pc.hostTag = hostTag;
					System.Int64 __itemSerial;
					Marshaler.Read(__msg, out __itemSerial );
					System.Collections.Generic.List<System.Int64> __gemSerialList;
					WelreTec.Marshaler.Read(__msg, out __gemSerialList );
					core.PostCheckReadMessage(__msg, RmiName_ReqUpgradeItem);
					if (enableNotifyCallFromStub)
					{
						System.String __strForDebug=String.Empty;
						__strForDebug=__strForDebug+__itemSerial.ToString()+",";
						__strForDebug=__strForDebug+__gemSerialList.ToString()+",";
						NotifyCallFromStub(RmiID_ReqUpgradeItem, RmiName_ReqUpgradeItem, __strForDebug);
					}
					if (enableStubProfiling)
					{
						BeforeRmiSummary summary=new BeforeRmiSummary();
						summary.rmiID = RmiID_ReqUpgradeItem;
						summary.rmiName = RmiName_ReqUpgradeItem;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}
					System.UInt32 __timeForProfile = (System.UInt32)(Environment.TickCount);
					bool __ret = ReqUpgradeItem(remote_hostID,pc,__itemSerial,__gemSerialList);
					if (!__ret) 
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReqUpgradeItem); 
					}
					if (enableStubProfiling)
					{
						AfterRmiSummary summary=new AfterRmiSummary();
						summary.rmiID = RmiID_ReqUpgradeItem;
						summary.rmiName = RmiName_ReqUpgradeItem;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						summary.elapsedTime = ((System.UInt32)(Environment.TickCount)) - __timeForProfile;
						AfterRmiInvocation(summary);
					}
					break;
				}
				case RmiID_ReqPartyWaitList:
				{
					// Carries a 32-bit stageIdx and a signed byte easyHard, which are
					// ReqWaitRoomList's first two fields without its trailing 16-bit selectNum.
					RmiContext pc = new RmiContext();
					pc.sentFrom = pa.RemoteHostID;
					pc.relayed = pa.IsRelayed;
					pc.hostTag = hostTag;
					System.Int32 __stageIdx;
					Marshaler.Read(__msg, out __stageIdx );
					System.SByte __easyHard;
					Marshaler.Read(__msg, out __easyHard );
					core.PostCheckReadMessage(__msg, RmiName_ReqPartyWaitList);
					if (enableNotifyCallFromStub)
					{
						System.String __strForDebug=String.Empty;
						__strForDebug=__strForDebug+__stageIdx.ToString()+",";
						__strForDebug=__strForDebug+__easyHard.ToString()+",";
						NotifyCallFromStub(RmiID_ReqPartyWaitList, RmiName_ReqPartyWaitList, __strForDebug);
					}
					if (enableStubProfiling)
					{
						BeforeRmiSummary summary=new BeforeRmiSummary();
						summary.rmiID = RmiID_ReqPartyWaitList;
						summary.rmiName = RmiName_ReqPartyWaitList;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}
					System.UInt32 __timeForProfile = (System.UInt32)(Environment.TickCount);
					bool __ret = ReqPartyWaitList(remote_hostID,pc,__stageIdx,__easyHard);
					if (!__ret) 
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReqPartyWaitList); 
					}
					if (enableStubProfiling)
					{
						AfterRmiSummary summary=new AfterRmiSummary();
						summary.rmiID = RmiID_ReqPartyWaitList;
						summary.rmiName = RmiName_ReqPartyWaitList;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						summary.elapsedTime = ((System.UInt32)(Environment.TickCount)) - __timeForProfile;
						AfterRmiInvocation(summary);
					}
					break;
				}
				case RmiID_ReqAddPartyWait:
				{
					// Carries one 32-bit teamIdx.
					RmiContext pc = new RmiContext();
					pc.sentFrom = pa.RemoteHostID;
					pc.relayed = pa.IsRelayed;
					pc.hostTag = hostTag;
					System.Int32 __teamIdx;
					Marshaler.Read(__msg, out __teamIdx );
					core.PostCheckReadMessage(__msg, RmiName_ReqAddPartyWait);
					if (enableNotifyCallFromStub)
					{
						System.String __strForDebug=String.Empty;
						__strForDebug=__strForDebug+__teamIdx.ToString()+",";
						NotifyCallFromStub(RmiID_ReqAddPartyWait, RmiName_ReqAddPartyWait, __strForDebug);
					}
					if (enableStubProfiling)
					{
						BeforeRmiSummary summary=new BeforeRmiSummary();
						summary.rmiID = RmiID_ReqAddPartyWait;
						summary.rmiName = RmiName_ReqAddPartyWait;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}
					System.UInt32 __timeForProfile = (System.UInt32)(Environment.TickCount);
					bool __ret = ReqAddPartyWait(remote_hostID,pc,__teamIdx);
					if (!__ret) 
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReqAddPartyWait); 
					}
					if (enableStubProfiling)
					{
						AfterRmiSummary summary=new AfterRmiSummary();
						summary.rmiID = RmiID_ReqAddPartyWait;
						summary.rmiName = RmiName_ReqAddPartyWait;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						summary.elapsedTime = ((System.UInt32)(Environment.TickCount)) - __timeForProfile;
						AfterRmiInvocation(summary);
					}
					break;
				}
				case RmiID_ReqDeletePartyWait:
				{
					// Carries one 32-bit TeamIdx, the same layout as ReqAddPartyWait.
					RmiContext pc = new RmiContext();
					pc.sentFrom = pa.RemoteHostID;
					pc.relayed = pa.IsRelayed;
					pc.hostTag = hostTag;
					System.Int32 __TeamIdx;
					Marshaler.Read(__msg, out __TeamIdx );
					core.PostCheckReadMessage(__msg, RmiName_ReqDeletePartyWait);
					if (enableNotifyCallFromStub)
					{
						System.String __strForDebug=String.Empty;
						__strForDebug=__strForDebug+__TeamIdx.ToString()+",";
						NotifyCallFromStub(RmiID_ReqDeletePartyWait, RmiName_ReqDeletePartyWait, __strForDebug);
					}
					if (enableStubProfiling)
					{
						BeforeRmiSummary summary=new BeforeRmiSummary();
						summary.rmiID = RmiID_ReqDeletePartyWait;
						summary.rmiName = RmiName_ReqDeletePartyWait;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}
					System.UInt32 __timeForProfile = (System.UInt32)(Environment.TickCount);
					bool __ret = ReqDeletePartyWait(remote_hostID,pc,__TeamIdx);
					if (!__ret) 
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReqDeletePartyWait); 
					}
					if (enableStubProfiling)
					{
						AfterRmiSummary summary=new AfterRmiSummary();
						summary.rmiID = RmiID_ReqDeletePartyWait;
						summary.rmiName = RmiName_ReqDeletePartyWait;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						summary.elapsedTime = ((System.UInt32)(Environment.TickCount)) - __timeForProfile;
						AfterRmiInvocation(summary);
					}
					break;
				}
				case RmiID_ReqQuickParty:
				{
					// Carries one 32-bit DummyInt, read and forwarded. The sender must still write
					// it.
					RmiContext pc = new RmiContext();
					pc.sentFrom = pa.RemoteHostID;
					pc.relayed = pa.IsRelayed;
					pc.hostTag = hostTag;
					System.Int32 __DummyInt;
					Marshaler.Read(__msg, out __DummyInt );
					core.PostCheckReadMessage(__msg, RmiName_ReqQuickParty);
					if (enableNotifyCallFromStub)
					{
						System.String __strForDebug=String.Empty;
						__strForDebug=__strForDebug+__DummyInt.ToString()+",";
						NotifyCallFromStub(RmiID_ReqQuickParty, RmiName_ReqQuickParty, __strForDebug);
					}
					if (enableStubProfiling)
					{
						BeforeRmiSummary summary=new BeforeRmiSummary();
						summary.rmiID = RmiID_ReqQuickParty;
						summary.rmiName = RmiName_ReqQuickParty;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}
					System.UInt32 __timeForProfile = (System.UInt32)(Environment.TickCount);
					bool __ret = ReqQuickParty(remote_hostID,pc,__DummyInt);
					if (!__ret) 
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReqQuickParty); 
					}
					if (enableStubProfiling)
					{
						AfterRmiSummary summary=new AfterRmiSummary();
						summary.rmiID = RmiID_ReqQuickParty;
						summary.rmiName = RmiName_ReqQuickParty;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						summary.elapsedTime = ((System.UInt32)(Environment.TickCount)) - __timeForProfile;
						AfterRmiInvocation(summary);
					}
					break;
				}
				case RmiID_ReqDenyParty:
				{
					// Carries one string userID.
					RmiContext pc = new RmiContext();
					pc.sentFrom = pa.RemoteHostID;
					pc.relayed = pa.IsRelayed;
					pc.hostTag = hostTag;
					System.String __userID;
					Marshaler.Read(__msg, out __userID );
					core.PostCheckReadMessage(__msg, RmiName_ReqDenyParty);
					if (enableNotifyCallFromStub)
					{
						System.String __strForDebug=String.Empty;
						__strForDebug=__strForDebug+__userID.ToString()+",";
						NotifyCallFromStub(RmiID_ReqDenyParty, RmiName_ReqDenyParty, __strForDebug);
					}
					if (enableStubProfiling)
					{
						BeforeRmiSummary summary=new BeforeRmiSummary();
						summary.rmiID = RmiID_ReqDenyParty;
						summary.rmiName = RmiName_ReqDenyParty;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}
					System.UInt32 __timeForProfile = (System.UInt32)(Environment.TickCount);
					bool __ret = ReqDenyParty(remote_hostID,pc,__userID);
					if (!__ret) 
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReqDenyParty); 
					}
					if (enableStubProfiling)
					{
						AfterRmiSummary summary=new AfterRmiSummary();
						summary.rmiID = RmiID_ReqDenyParty;
						summary.rmiName = RmiName_ReqDenyParty;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						summary.elapsedTime = ((System.UInt32)(Environment.TickCount)) - __timeForProfile;
						AfterRmiInvocation(summary);
					}
					break;
				}
				case RmiID_ReqStageCoolTime:
				{
					// Parameterless.
					RmiContext pc = new RmiContext();
					pc.sentFrom = pa.RemoteHostID;
					pc.relayed = pa.IsRelayed;
					pc.hostTag = hostTag;
					core.PostCheckReadMessage(__msg, RmiName_ReqStageCoolTime);
					if (enableNotifyCallFromStub)
					{
						System.String __strForDebug=String.Empty;
						NotifyCallFromStub(RmiID_ReqStageCoolTime, RmiName_ReqStageCoolTime, __strForDebug);
					}
					if (enableStubProfiling)
					{
						BeforeRmiSummary summary=new BeforeRmiSummary();
						summary.rmiID = RmiID_ReqStageCoolTime;
						summary.rmiName = RmiName_ReqStageCoolTime;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}
					System.UInt32 __timeForProfile = (System.UInt32)(Environment.TickCount);
					bool __ret = ReqStageCoolTime(remote_hostID,pc);
					if (!__ret) 
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReqStageCoolTime); 
					}
					if (enableStubProfiling)
					{
						AfterRmiSummary summary=new AfterRmiSummary();
						summary.rmiID = RmiID_ReqStageCoolTime;
						summary.rmiName = RmiName_ReqStageCoolTime;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						summary.elapsedTime = ((System.UInt32)(Environment.TickCount)) - __timeForProfile;
						AfterRmiInvocation(summary);
					}
					break;
				}
				case RmiID_ReqUseRaidTicket:
				{
					// Carries one 32-bit raidTicketIdx.
					RmiContext pc = new RmiContext();
					pc.sentFrom = pa.RemoteHostID;
					pc.relayed = pa.IsRelayed;
					pc.hostTag = hostTag;
					System.Int32 __raidTicketIdx;
					Marshaler.Read(__msg, out __raidTicketIdx );
					core.PostCheckReadMessage(__msg, RmiName_ReqUseRaidTicket);
					if (enableNotifyCallFromStub)
					{
						System.String __strForDebug=String.Empty;
						__strForDebug=__strForDebug+__raidTicketIdx.ToString()+",";
						NotifyCallFromStub(RmiID_ReqUseRaidTicket, RmiName_ReqUseRaidTicket, __strForDebug);
					}
					if (enableStubProfiling)
					{
						BeforeRmiSummary summary=new BeforeRmiSummary();
						summary.rmiID = RmiID_ReqUseRaidTicket;
						summary.rmiName = RmiName_ReqUseRaidTicket;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}
					System.UInt32 __timeForProfile = (System.UInt32)(Environment.TickCount);
					bool __ret = ReqUseRaidTicket(remote_hostID,pc,__raidTicketIdx);
					if (!__ret) 
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReqUseRaidTicket); 
					}
					if (enableStubProfiling)
					{
						AfterRmiSummary summary=new AfterRmiSummary();
						summary.rmiID = RmiID_ReqUseRaidTicket;
						summary.rmiName = RmiName_ReqUseRaidTicket;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						summary.elapsedTime = ((System.UInt32)(Environment.TickCount)) - __timeForProfile;
						AfterRmiInvocation(summary);
					}
					break;
				}
				case RmiID_ReqNoteList:
				{
					// Carries one signed byte named send. The debug text for 1 is "1,".
					RmiContext pc = new RmiContext();
					pc.sentFrom = pa.RemoteHostID;
					pc.relayed = pa.IsRelayed;
					pc.hostTag = hostTag;
					System.SByte __send;
					Marshaler.Read(__msg, out __send );
					core.PostCheckReadMessage(__msg, RmiName_ReqNoteList);
					if (enableNotifyCallFromStub)
					{
						System.String __strForDebug=String.Empty;
						__strForDebug=__strForDebug+__send.ToString()+",";
						NotifyCallFromStub(RmiID_ReqNoteList, RmiName_ReqNoteList, __strForDebug);
					}
					if (enableStubProfiling)
					{
						BeforeRmiSummary summary=new BeforeRmiSummary();
						summary.rmiID = RmiID_ReqNoteList;
						summary.rmiName = RmiName_ReqNoteList;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}
					System.UInt32 __timeForProfile = (System.UInt32)(Environment.TickCount);
					bool __ret = ReqNoteList(remote_hostID,pc,__send);
					if (!__ret) 
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReqNoteList); 
					}
					if (enableStubProfiling)
					{
						AfterRmiSummary summary=new AfterRmiSummary();
						summary.rmiID = RmiID_ReqNoteList;
						summary.rmiName = RmiName_ReqNoteList;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						summary.elapsedTime = ((System.UInt32)(Environment.TickCount)) - __timeForProfile;
						AfterRmiInvocation(summary);
					}
					break;
				}
				case RmiID_ReqSendNewNote:
				{
					// Carries two strings, toUserID then noteMsg, the same string-then-string
					// layout as ReqWhisper. Reversed reads would silently swap the recipient and
					// the text.
					RmiContext pc = new RmiContext();
					pc.sentFrom = pa.RemoteHostID;
					pc.relayed = pa.IsRelayed;
					pc.hostTag = hostTag;
					System.String __toUserID;
					Marshaler.Read(__msg, out __toUserID );
					System.String __noteMsg;
					Marshaler.Read(__msg, out __noteMsg );
					core.PostCheckReadMessage(__msg, RmiName_ReqSendNewNote);
					if (enableNotifyCallFromStub)
					{
						System.String __strForDebug=String.Empty;
						__strForDebug=__strForDebug+__toUserID.ToString()+",";
						__strForDebug=__strForDebug+__noteMsg.ToString()+",";
						NotifyCallFromStub(RmiID_ReqSendNewNote, RmiName_ReqSendNewNote, __strForDebug);
					}
					if (enableStubProfiling)
					{
						BeforeRmiSummary summary=new BeforeRmiSummary();
						summary.rmiID = RmiID_ReqSendNewNote;
						summary.rmiName = RmiName_ReqSendNewNote;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}
					System.UInt32 __timeForProfile = (System.UInt32)(Environment.TickCount);
					bool __ret = ReqSendNewNote(remote_hostID,pc,__toUserID,__noteMsg);
					if (!__ret) 
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReqSendNewNote); 
					}
					if (enableStubProfiling)
					{
						AfterRmiSummary summary=new AfterRmiSummary();
						summary.rmiID = RmiID_ReqSendNewNote;
						summary.rmiName = RmiName_ReqSendNewNote;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						summary.elapsedTime = ((System.UInt32)(Environment.TickCount)) - __timeForProfile;
						AfterRmiInvocation(summary);
					}
					break;
				}
				case RmiID_ReqReadNote:
				{
					// Carries one 64-bit NoteIdx. ReqReceiveNoteItem and ReqDeleteNote share this
					// layout.
					RmiContext pc = new RmiContext();
					pc.sentFrom = pa.RemoteHostID;
					pc.relayed = pa.IsRelayed;
					pc.hostTag = hostTag;
					System.Int64 __NoteIdx;
					Marshaler.Read(__msg, out __NoteIdx );
					core.PostCheckReadMessage(__msg, RmiName_ReqReadNote);
					if (enableNotifyCallFromStub)
					{
						System.String __strForDebug=String.Empty;
						__strForDebug=__strForDebug+__NoteIdx.ToString()+",";
						NotifyCallFromStub(RmiID_ReqReadNote, RmiName_ReqReadNote, __strForDebug);
					}
					if (enableStubProfiling)
					{
						BeforeRmiSummary summary=new BeforeRmiSummary();
						summary.rmiID = RmiID_ReqReadNote;
						summary.rmiName = RmiName_ReqReadNote;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}
					System.UInt32 __timeForProfile = (System.UInt32)(Environment.TickCount);
					bool __ret = ReqReadNote(remote_hostID,pc,__NoteIdx);
					if (!__ret) 
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReqReadNote); 
					}
					if (enableStubProfiling)
					{
						AfterRmiSummary summary=new AfterRmiSummary();
						summary.rmiID = RmiID_ReqReadNote;
						summary.rmiName = RmiName_ReqReadNote;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						summary.elapsedTime = ((System.UInt32)(Environment.TickCount)) - __timeForProfile;
						AfterRmiInvocation(summary);
					}
					break;
				}
				case RmiID_ReqReceiveNoteItem:
				{
					// Carries one 64-bit NoteIdx.
					RmiContext pc = new RmiContext();
					pc.sentFrom = pa.RemoteHostID;
					pc.relayed = pa.IsRelayed;
					pc.hostTag = hostTag;
					System.Int64 __NoteIdx;
					Marshaler.Read(__msg, out __NoteIdx );
					core.PostCheckReadMessage(__msg, RmiName_ReqReceiveNoteItem);
					if (enableNotifyCallFromStub)
					{
						System.String __strForDebug=String.Empty;
						__strForDebug=__strForDebug+__NoteIdx.ToString()+",";
						NotifyCallFromStub(RmiID_ReqReceiveNoteItem, RmiName_ReqReceiveNoteItem, __strForDebug);
					}
					if (enableStubProfiling)
					{
						BeforeRmiSummary summary=new BeforeRmiSummary();
						summary.rmiID = RmiID_ReqReceiveNoteItem;
						summary.rmiName = RmiName_ReqReceiveNoteItem;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}
					System.UInt32 __timeForProfile = (System.UInt32)(Environment.TickCount);
					bool __ret = ReqReceiveNoteItem(remote_hostID,pc,__NoteIdx);
					if (!__ret) 
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReqReceiveNoteItem); 
					}
					if (enableStubProfiling)
					{
						AfterRmiSummary summary=new AfterRmiSummary();
						summary.rmiID = RmiID_ReqReceiveNoteItem;
						summary.rmiName = RmiName_ReqReceiveNoteItem;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						summary.elapsedTime = ((System.UInt32)(Environment.TickCount)) - __timeForProfile;
						AfterRmiInvocation(summary);
					}
					break;
				}
				case RmiID_ReqDeleteNote:
				{
					// Carries one 64-bit NoteIdx.
					RmiContext pc = new RmiContext();
					pc.sentFrom = pa.RemoteHostID;
					pc.relayed = pa.IsRelayed;
					pc.hostTag = hostTag;
					System.Int64 __NoteIdx;
					Marshaler.Read(__msg, out __NoteIdx );
					core.PostCheckReadMessage(__msg, RmiName_ReqDeleteNote);
					if (enableNotifyCallFromStub)
					{
						System.String __strForDebug=String.Empty;
						__strForDebug=__strForDebug+__NoteIdx.ToString()+",";
						NotifyCallFromStub(RmiID_ReqDeleteNote, RmiName_ReqDeleteNote, __strForDebug);
					}
					if (enableStubProfiling)
					{
						BeforeRmiSummary summary=new BeforeRmiSummary();
						summary.rmiID = RmiID_ReqDeleteNote;
						summary.rmiName = RmiName_ReqDeleteNote;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}
					System.UInt32 __timeForProfile = (System.UInt32)(Environment.TickCount);
					bool __ret = ReqDeleteNote(remote_hostID,pc,__NoteIdx);
					if (!__ret) 
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReqDeleteNote); 
					}
					if (enableStubProfiling)
					{
						AfterRmiSummary summary=new AfterRmiSummary();
						summary.rmiID = RmiID_ReqDeleteNote;
						summary.rmiName = RmiName_ReqDeleteNote;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						summary.elapsedTime = ((System.UInt32)(Environment.TickCount)) - __timeForProfile;
						AfterRmiInvocation(summary);
					}
					break;
				}
				case RmiID_ReqPingTime:
				{
					// Parameterless. The context's sentFrom is all the handler receives about the
					// caller.
					RmiContext pc = new RmiContext();
					pc.sentFrom = pa.RemoteHostID;
					pc.relayed = pa.IsRelayed;
					pc.hostTag = hostTag;
					core.PostCheckReadMessage(__msg, RmiName_ReqPingTime);
					if (enableNotifyCallFromStub)
					{
						System.String __strForDebug=String.Empty;
						NotifyCallFromStub(RmiID_ReqPingTime, RmiName_ReqPingTime, __strForDebug);
					}
					if (enableStubProfiling)
					{
						BeforeRmiSummary summary=new BeforeRmiSummary();
						summary.rmiID = RmiID_ReqPingTime;
						summary.rmiName = RmiName_ReqPingTime;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}
					System.UInt32 __timeForProfile = (System.UInt32)(Environment.TickCount);
					bool __ret = ReqPingTime(remote_hostID,pc);
					if (!__ret) 
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReqPingTime); 
					}
					if (enableStubProfiling)
					{
						AfterRmiSummary summary=new AfterRmiSummary();
						summary.rmiID = RmiID_ReqPingTime;
						summary.rmiName = RmiName_ReqPingTime;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						summary.elapsedTime = ((System.UInt32)(Environment.TickCount)) - __timeForProfile;
						AfterRmiInvocation(summary);
					}
					break;
				}
				case RmiID_ReqBoast:
				{
					// Parameterless.
					RmiContext pc = new RmiContext();
					pc.sentFrom = pa.RemoteHostID;
					pc.relayed = pa.IsRelayed;
					pc.hostTag = hostTag;
					core.PostCheckReadMessage(__msg, RmiName_ReqBoast);
					if (enableNotifyCallFromStub)
					{
						System.String __strForDebug=String.Empty;
						NotifyCallFromStub(RmiID_ReqBoast, RmiName_ReqBoast, __strForDebug);
					}
					if (enableStubProfiling)
					{
						BeforeRmiSummary summary=new BeforeRmiSummary();
						summary.rmiID = RmiID_ReqBoast;
						summary.rmiName = RmiName_ReqBoast;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}
					System.UInt32 __timeForProfile = (System.UInt32)(Environment.TickCount);
					bool __ret = ReqBoast(remote_hostID,pc);
					if (!__ret) 
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReqBoast); 
					}
					if (enableStubProfiling)
					{
						AfterRmiSummary summary=new AfterRmiSummary();
						summary.rmiID = RmiID_ReqBoast;
						summary.rmiName = RmiName_ReqBoast;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						summary.elapsedTime = ((System.UInt32)(Environment.TickCount)) - __timeForProfile;
						AfterRmiInvocation(summary);
					}
					break;
				}
				case RmiID_ReqTutorialEnd:
				{
					// Carries one 32-bit eventNumber.
					RmiContext pc = new RmiContext();
					pc.sentFrom = pa.RemoteHostID;
					pc.relayed = pa.IsRelayed;
					pc.hostTag = hostTag;
					System.Int32 __eventNumber;
					Marshaler.Read(__msg, out __eventNumber );
					core.PostCheckReadMessage(__msg, RmiName_ReqTutorialEnd);
					if (enableNotifyCallFromStub)
					{
						System.String __strForDebug=String.Empty;
						__strForDebug=__strForDebug+__eventNumber.ToString()+",";
						NotifyCallFromStub(RmiID_ReqTutorialEnd, RmiName_ReqTutorialEnd, __strForDebug);
					}
					if (enableStubProfiling)
					{
						BeforeRmiSummary summary=new BeforeRmiSummary();
						summary.rmiID = RmiID_ReqTutorialEnd;
						summary.rmiName = RmiName_ReqTutorialEnd;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}
					System.UInt32 __timeForProfile = (System.UInt32)(Environment.TickCount);
					bool __ret = ReqTutorialEnd(remote_hostID,pc,__eventNumber);
					if (!__ret) 
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReqTutorialEnd); 
					}
					if (enableStubProfiling)
					{
						AfterRmiSummary summary=new AfterRmiSummary();
						summary.rmiID = RmiID_ReqTutorialEnd;
						summary.rmiName = RmiName_ReqTutorialEnd;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						summary.elapsedTime = ((System.UInt32)(Environment.TickCount)) - __timeForProfile;
						AfterRmiInvocation(summary);
					}
					break;
				}
				case RmiID_ReqQuestList:
				{
					// Carries one signed byte type, ranging from -128 to 127.
					RmiContext pc = new RmiContext();
					pc.sentFrom = pa.RemoteHostID;
					pc.relayed = pa.IsRelayed;
					pc.hostTag = hostTag;
					System.SByte __type;
					Marshaler.Read(__msg, out __type );
					core.PostCheckReadMessage(__msg, RmiName_ReqQuestList);
					if (enableNotifyCallFromStub)
					{
						System.String __strForDebug=String.Empty;
						__strForDebug=__strForDebug+__type.ToString()+",";
						NotifyCallFromStub(RmiID_ReqQuestList, RmiName_ReqQuestList, __strForDebug);
					}
					if (enableStubProfiling)
					{
						BeforeRmiSummary summary=new BeforeRmiSummary();
						summary.rmiID = RmiID_ReqQuestList;
						summary.rmiName = RmiName_ReqQuestList;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}
					System.UInt32 __timeForProfile = (System.UInt32)(Environment.TickCount);
					bool __ret = ReqQuestList(remote_hostID,pc,__type);
					if (!__ret) 
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReqQuestList); 
					}
					if (enableStubProfiling)
					{
						AfterRmiSummary summary=new AfterRmiSummary();
						summary.rmiID = RmiID_ReqQuestList;
						summary.rmiName = RmiName_ReqQuestList;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						summary.elapsedTime = ((System.UInt32)(Environment.TickCount)) - __timeForProfile;
						AfterRmiInvocation(summary);
					}
					break;
				}
				case RmiID_ReqGachaCoupon:
				{
					// Carries one 32-bit gachaIdx.
					RmiContext pc = new RmiContext();
					pc.sentFrom = pa.RemoteHostID;
					pc.relayed = pa.IsRelayed;
					pc.hostTag = hostTag;
					System.Int32 __gachaIdx;
					Marshaler.Read(__msg, out __gachaIdx );
					core.PostCheckReadMessage(__msg, RmiName_ReqGachaCoupon);
					if (enableNotifyCallFromStub)
					{
						System.String __strForDebug=String.Empty;
						__strForDebug=__strForDebug+__gachaIdx.ToString()+",";
						NotifyCallFromStub(RmiID_ReqGachaCoupon, RmiName_ReqGachaCoupon, __strForDebug);
					}
					if (enableStubProfiling)
					{
						BeforeRmiSummary summary=new BeforeRmiSummary();
						summary.rmiID = RmiID_ReqGachaCoupon;
						summary.rmiName = RmiName_ReqGachaCoupon;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}
					System.UInt32 __timeForProfile = (System.UInt32)(Environment.TickCount);
					bool __ret = ReqGachaCoupon(remote_hostID,pc,__gachaIdx);
					if (!__ret) 
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReqGachaCoupon); 
					}
					if (enableStubProfiling)
					{
						AfterRmiSummary summary=new AfterRmiSummary();
						summary.rmiID = RmiID_ReqGachaCoupon;
						summary.rmiName = RmiName_ReqGachaCoupon;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						summary.elapsedTime = ((System.UInt32)(Environment.TickCount)) - __timeForProfile;
						AfterRmiInvocation(summary);
					}
					break;
				}
				case RmiID_ReqStageClearRewardItem:
				{
					// Parameterless.
					RmiContext pc = new RmiContext();
					pc.sentFrom = pa.RemoteHostID;
					pc.relayed = pa.IsRelayed;
					pc.hostTag = hostTag;
					core.PostCheckReadMessage(__msg, RmiName_ReqStageClearRewardItem);
					if (enableNotifyCallFromStub)
					{
						System.String __strForDebug=String.Empty;
						NotifyCallFromStub(RmiID_ReqStageClearRewardItem, RmiName_ReqStageClearRewardItem, __strForDebug);
					}
					if (enableStubProfiling)
					{
						BeforeRmiSummary summary=new BeforeRmiSummary();
						summary.rmiID = RmiID_ReqStageClearRewardItem;
						summary.rmiName = RmiName_ReqStageClearRewardItem;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}
					System.UInt32 __timeForProfile = (System.UInt32)(Environment.TickCount);
					bool __ret = ReqStageClearRewardItem(remote_hostID,pc);
					if (!__ret) 
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReqStageClearRewardItem); 
					}
					if (enableStubProfiling)
					{
						AfterRmiSummary summary=new AfterRmiSummary();
						summary.rmiID = RmiID_ReqStageClearRewardItem;
						summary.rmiName = RmiName_ReqStageClearRewardItem;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						summary.elapsedTime = ((System.UInt32)(Environment.TickCount)) - __timeForProfile;
						AfterRmiInvocation(summary);
					}
					break;
				}
				case RmiID_ReqByPassPaymentButtonState:
				{
					// This and the next three cases are all parameterless and differ only in
					// RmiID, name constant and handler.
					RmiContext pc = new RmiContext();
					pc.sentFrom = pa.RemoteHostID;
					pc.relayed = pa.IsRelayed;
					pc.hostTag = hostTag;
					core.PostCheckReadMessage(__msg, RmiName_ReqByPassPaymentButtonState);
					if (enableNotifyCallFromStub)
					{
						System.String __strForDebug=String.Empty;
						NotifyCallFromStub(RmiID_ReqByPassPaymentButtonState, RmiName_ReqByPassPaymentButtonState, __strForDebug);
					}
					if (enableStubProfiling)
					{
						BeforeRmiSummary summary=new BeforeRmiSummary();
						summary.rmiID = RmiID_ReqByPassPaymentButtonState;
						summary.rmiName = RmiName_ReqByPassPaymentButtonState;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}
					System.UInt32 __timeForProfile = (System.UInt32)(Environment.TickCount);
					bool __ret = ReqByPassPaymentButtonState(remote_hostID,pc);
					if (!__ret) 
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReqByPassPaymentButtonState); 
					}
					if (enableStubProfiling)
					{
						AfterRmiSummary summary=new AfterRmiSummary();
						summary.rmiID = RmiID_ReqByPassPaymentButtonState;
						summary.rmiName = RmiName_ReqByPassPaymentButtonState;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						summary.elapsedTime = ((System.UInt32)(Environment.TickCount)) - __timeForProfile;
						AfterRmiInvocation(summary);
					}
					break;
				}
				case RmiID_ReqEventWebViewButtonState:
				{
					// Parameterless.
					RmiContext pc = new RmiContext();
					pc.sentFrom = pa.RemoteHostID;
					pc.relayed = pa.IsRelayed;
					pc.hostTag = hostTag;
					core.PostCheckReadMessage(__msg, RmiName_ReqEventWebViewButtonState);
					if (enableNotifyCallFromStub)
					{
						System.String __strForDebug=String.Empty;
						NotifyCallFromStub(RmiID_ReqEventWebViewButtonState, RmiName_ReqEventWebViewButtonState, __strForDebug);
					}
					if (enableStubProfiling)
					{
						BeforeRmiSummary summary=new BeforeRmiSummary();
						summary.rmiID = RmiID_ReqEventWebViewButtonState;
						summary.rmiName = RmiName_ReqEventWebViewButtonState;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}
					System.UInt32 __timeForProfile = (System.UInt32)(Environment.TickCount);
					bool __ret = ReqEventWebViewButtonState(remote_hostID,pc);
					if (!__ret) 
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReqEventWebViewButtonState); 
					}
					if (enableStubProfiling)
					{
						AfterRmiSummary summary=new AfterRmiSummary();
						summary.rmiID = RmiID_ReqEventWebViewButtonState;
						summary.rmiName = RmiName_ReqEventWebViewButtonState;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						summary.elapsedTime = ((System.UInt32)(Environment.TickCount)) - __timeForProfile;
						AfterRmiInvocation(summary);
					}
					break;
				}
				case RmiID_ReqIOSPurchaseGemButtonState:
				{
					// Parameterless.
					RmiContext pc = new RmiContext();
					pc.sentFrom = pa.RemoteHostID;
					pc.relayed = pa.IsRelayed;
					pc.hostTag = hostTag;
					core.PostCheckReadMessage(__msg, RmiName_ReqIOSPurchaseGemButtonState);
					if (enableNotifyCallFromStub)
					{
						System.String __strForDebug=String.Empty;
						NotifyCallFromStub(RmiID_ReqIOSPurchaseGemButtonState, RmiName_ReqIOSPurchaseGemButtonState, __strForDebug);
					}
					if (enableStubProfiling)
					{
						BeforeRmiSummary summary=new BeforeRmiSummary();
						summary.rmiID = RmiID_ReqIOSPurchaseGemButtonState;
						summary.rmiName = RmiName_ReqIOSPurchaseGemButtonState;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}
					System.UInt32 __timeForProfile = (System.UInt32)(Environment.TickCount);
					bool __ret = ReqIOSPurchaseGemButtonState(remote_hostID,pc);
					if (!__ret) 
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReqIOSPurchaseGemButtonState); 
					}
					if (enableStubProfiling)
					{
						AfterRmiSummary summary=new AfterRmiSummary();
						summary.rmiID = RmiID_ReqIOSPurchaseGemButtonState;
						summary.rmiName = RmiName_ReqIOSPurchaseGemButtonState;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						summary.elapsedTime = ((System.UInt32)(Environment.TickCount)) - __timeForProfile;
						AfterRmiInvocation(summary);
					}
					break;
				}
				case RmiID_ReqIOSCouponButtonState:
				{
					// Parameterless.
					RmiContext pc = new RmiContext();
					pc.sentFrom = pa.RemoteHostID;
					pc.relayed = pa.IsRelayed;
					pc.hostTag = hostTag;
					core.PostCheckReadMessage(__msg, RmiName_ReqIOSCouponButtonState);
					if (enableNotifyCallFromStub)
					{
						System.String __strForDebug=String.Empty;
						NotifyCallFromStub(RmiID_ReqIOSCouponButtonState, RmiName_ReqIOSCouponButtonState, __strForDebug);
					}
					if (enableStubProfiling)
					{
						BeforeRmiSummary summary=new BeforeRmiSummary();
						summary.rmiID = RmiID_ReqIOSCouponButtonState;
						summary.rmiName = RmiName_ReqIOSCouponButtonState;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}
					System.UInt32 __timeForProfile = (System.UInt32)(Environment.TickCount);
					bool __ret = ReqIOSCouponButtonState(remote_hostID,pc);
					if (!__ret) 
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReqIOSCouponButtonState); 
					}
					if (enableStubProfiling)
					{
						AfterRmiSummary summary=new AfterRmiSummary();
						summary.rmiID = RmiID_ReqIOSCouponButtonState;
						summary.rmiName = RmiName_ReqIOSCouponButtonState;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						summary.elapsedTime = ((System.UInt32)(Environment.TickCount)) - __timeForProfile;
						AfterRmiInvocation(summary);
					}
					break;
				}
				case RmiID_ReqUseCoupon:
				{
					// Carries one string strCoupon. The debug text is the string followed by a
					// comma.
					RmiContext pc = new RmiContext();
					pc.sentFrom = pa.RemoteHostID;
					pc.relayed = pa.IsRelayed;
					pc.hostTag = hostTag;
					System.String __strCoupon;
					Marshaler.Read(__msg, out __strCoupon );
					core.PostCheckReadMessage(__msg, RmiName_ReqUseCoupon);
					if (enableNotifyCallFromStub)
					{
						System.String __strForDebug=String.Empty;
						__strForDebug=__strForDebug+__strCoupon.ToString()+",";
						NotifyCallFromStub(RmiID_ReqUseCoupon, RmiName_ReqUseCoupon, __strForDebug);
					}
					if (enableStubProfiling)
					{
						BeforeRmiSummary summary=new BeforeRmiSummary();
						summary.rmiID = RmiID_ReqUseCoupon;
						summary.rmiName = RmiName_ReqUseCoupon;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}
					System.UInt32 __timeForProfile = (System.UInt32)(Environment.TickCount);
					bool __ret = ReqUseCoupon(remote_hostID,pc,__strCoupon);
					if (!__ret) 
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReqUseCoupon); 
					}
					if (enableStubProfiling)
					{
						AfterRmiSummary summary=new AfterRmiSummary();
						summary.rmiID = RmiID_ReqUseCoupon;
						summary.rmiName = RmiName_ReqUseCoupon;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						summary.elapsedTime = ((System.UInt32)(Environment.TickCount)) - __timeForProfile;
						AfterRmiInvocation(summary);
					}
					break;
				}
				case RmiID_ReqCheckReview:
				{
					// Parameterless.
					RmiContext pc = new RmiContext();
					pc.sentFrom = pa.RemoteHostID;
					pc.relayed = pa.IsRelayed;
					pc.hostTag = hostTag;
					core.PostCheckReadMessage(__msg, RmiName_ReqCheckReview);
					if (enableNotifyCallFromStub)
					{
						System.String __strForDebug=String.Empty;
						NotifyCallFromStub(RmiID_ReqCheckReview, RmiName_ReqCheckReview, __strForDebug);
					}
					if (enableStubProfiling)
					{
						BeforeRmiSummary summary=new BeforeRmiSummary();
						summary.rmiID = RmiID_ReqCheckReview;
						summary.rmiName = RmiName_ReqCheckReview;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}
					System.UInt32 __timeForProfile = (System.UInt32)(Environment.TickCount);
					bool __ret = ReqCheckReview(remote_hostID,pc);
					if (!__ret) 
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReqCheckReview); 
					}
					if (enableStubProfiling)
					{
						AfterRmiSummary summary=new AfterRmiSummary();
						summary.rmiID = RmiID_ReqCheckReview;
						summary.rmiName = RmiName_ReqCheckReview;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						summary.elapsedTime = ((System.UInt32)(Environment.TickCount)) - __timeForProfile;
						AfterRmiInvocation(summary);
					}
					break;
				}
				// A single TiOSPurchase, read through WelreTec.Marshaler.
				case RmiID_ReqBuyIosCashItem:
				{
					RmiContext pc = new RmiContext();
					pc.sentFrom = pa.RemoteHostID;
					pc.relayed = pa.IsRelayed;
					pc.hostTag = hostTag;
					// TiOSPurchase is written without global::, so it resolves through normal
					// lookup from Client2Game outward, unlike the global::-qualified struct types
					// in other cases.
					TiOSPurchase __IOSPurchase;
					WelreTec.Marshaler.Read(__msg, out __IOSPurchase );
					core.PostCheckReadMessage(__msg, RmiName_ReqBuyIosCashItem);
					if (enableNotifyCallFromStub)
					{
						System.String __strForDebug=String.Empty;
						__strForDebug=__strForDebug+__IOSPurchase.ToString()+",";
						NotifyCallFromStub(RmiID_ReqBuyIosCashItem, RmiName_ReqBuyIosCashItem, __strForDebug);
					}
					if (enableStubProfiling)
					{
						BeforeRmiSummary summary=new BeforeRmiSummary();
						summary.rmiID = RmiID_ReqBuyIosCashItem;
						summary.rmiName = RmiName_ReqBuyIosCashItem;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}
					System.UInt32 __timeForProfile = (System.UInt32)(Environment.TickCount);
					bool __ret = ReqBuyIosCashItem(remote_hostID,pc,__IOSPurchase);
					if (!__ret) 
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReqBuyIosCashItem); 
					}
					if (enableStubProfiling)
					{
						AfterRmiSummary summary=new AfterRmiSummary();
						summary.rmiID = RmiID_ReqBuyIosCashItem;
						summary.rmiName = RmiName_ReqBuyIosCashItem;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						summary.elapsedTime = ((System.UInt32)(Environment.TickCount)) - __timeForProfile;
						AfterRmiInvocation(summary);
					}
					break;
				}
				case RmiID_ReqReviewItem:
				{
					// Carries one signed byte sign.
					RmiContext pc = new RmiContext();
					pc.sentFrom = pa.RemoteHostID;
					pc.relayed = pa.IsRelayed;
					pc.hostTag = hostTag;
					System.SByte __sign;
					Marshaler.Read(__msg, out __sign );
					core.PostCheckReadMessage(__msg, RmiName_ReqReviewItem);
					if (enableNotifyCallFromStub)
					{
						System.String __strForDebug=String.Empty;
						__strForDebug=__strForDebug+__sign.ToString()+",";
						NotifyCallFromStub(RmiID_ReqReviewItem, RmiName_ReqReviewItem, __strForDebug);
					}
					if (enableStubProfiling)
					{
						BeforeRmiSummary summary=new BeforeRmiSummary();
						summary.rmiID = RmiID_ReqReviewItem;
						summary.rmiName = RmiName_ReqReviewItem;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}
					System.UInt32 __timeForProfile = (System.UInt32)(Environment.TickCount);
					bool __ret = ReqReviewItem(remote_hostID,pc,__sign);
					if (!__ret) 
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReqReviewItem); 
					}
					if (enableStubProfiling)
					{
						AfterRmiSummary summary=new AfterRmiSummary();
						summary.rmiID = RmiID_ReqReviewItem;
						summary.rmiName = RmiName_ReqReviewItem;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						summary.elapsedTime = ((System.UInt32)(Environment.TickCount)) - __timeForProfile;
						AfterRmiInvocation(summary);
					}
					break;
				}
				case RmiID_ReqUpdateProfilePicture:
				{
					// Carries one Boolean update. The debug text is "True," or "False,".
					RmiContext pc = new RmiContext();
					pc.sentFrom = pa.RemoteHostID;
					pc.relayed = pa.IsRelayed;
					pc.hostTag = hostTag;
					System.Boolean __update;
					Marshaler.Read(__msg, out __update );
					core.PostCheckReadMessage(__msg, RmiName_ReqUpdateProfilePicture);
					if (enableNotifyCallFromStub)
					{
						System.String __strForDebug=String.Empty;
						__strForDebug=__strForDebug+__update.ToString()+",";
						NotifyCallFromStub(RmiID_ReqUpdateProfilePicture, RmiName_ReqUpdateProfilePicture, __strForDebug);
					}
					if (enableStubProfiling)
					{
						BeforeRmiSummary summary=new BeforeRmiSummary();
						summary.rmiID = RmiID_ReqUpdateProfilePicture;
						summary.rmiName = RmiName_ReqUpdateProfilePicture;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}
					System.UInt32 __timeForProfile = (System.UInt32)(Environment.TickCount);
					bool __ret = ReqUpdateProfilePicture(remote_hostID,pc,__update);
					if (!__ret) 
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReqUpdateProfilePicture); 
					}
					if (enableStubProfiling)
					{
						AfterRmiSummary summary=new AfterRmiSummary();
						summary.rmiID = RmiID_ReqUpdateProfilePicture;
						summary.rmiName = RmiName_ReqUpdateProfilePicture;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						summary.elapsedTime = ((System.UInt32)(Environment.TickCount)) - __timeForProfile;
						AfterRmiInvocation(summary);
					}
					break;
				}
				case RmiID_ReqUpdatePresentBlock:
				{
					// Carries one Boolean block, the same layout as ReqUpdateMessageBlock.
					RmiContext pc = new RmiContext();
					pc.sentFrom = pa.RemoteHostID;
					pc.relayed = pa.IsRelayed;
					pc.hostTag = hostTag;
					System.Boolean __block;
					Marshaler.Read(__msg, out __block );
					core.PostCheckReadMessage(__msg, RmiName_ReqUpdatePresentBlock);
					if (enableNotifyCallFromStub)
					{
						System.String __strForDebug=String.Empty;
						__strForDebug=__strForDebug+__block.ToString()+",";
						NotifyCallFromStub(RmiID_ReqUpdatePresentBlock, RmiName_ReqUpdatePresentBlock, __strForDebug);
					}
					if (enableStubProfiling)
					{
						BeforeRmiSummary summary=new BeforeRmiSummary();
						summary.rmiID = RmiID_ReqUpdatePresentBlock;
						summary.rmiName = RmiName_ReqUpdatePresentBlock;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}
					System.UInt32 __timeForProfile = (System.UInt32)(Environment.TickCount);
					bool __ret = ReqUpdatePresentBlock(remote_hostID,pc,__block);
					if (!__ret) 
					{
						core.ShowNotImplementedRmiWarning(RmiName_ReqUpdatePresentBlock); 
					}
					if (enableStubProfiling)
					{
						AfterRmiSummary summary=new AfterRmiSummary();
						summary.rmiID = RmiID_ReqUpdatePresentBlock;
						summary.rmiName = RmiName_ReqUpdatePresentBlock;
						summary.hostID = remote_hostID;
						summary.hostTag = hostTag;
						summary.elapsedTime = ((System.UInt32)(Environment.TickCount)) - __timeForProfile;
						AfterRmiInvocation(summary);
					}
					break;
				}
				
				// Handles any ID with no case. It rewinds to the offset saved before the ID read,
				// so the message is left exactly as received, and reports false. No hook, warning
				// or debug notification fires here.
				default: 
				{
					__msg.ReadOffset = __msg_ReadOffset;
					return false;
				}
			}
			// Reached only through a case's break. true means an ID was matched, regardless of the
			// handler's return value.
			return true;
		}
	}
}
