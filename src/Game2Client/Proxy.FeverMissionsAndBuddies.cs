/*
 * Builds and sends remote calls through the Proud RMI proxy for re-login, cash purchase, combo and
 * fever, pre-buff, mission, joiner and buddy results. Each call comes as a pair of overloads: one
 * takes a single HostID and wraps it in a one-element array, and the other takes an array of
 * hosts; both build the same message. Every method creates a new Message, writes the call's RmiID
 * first and then the arguments in parameter order. Ints, shorts, sbytes and strings go through
 * Nettention.Proud.Marshaler, while game records and lists go through WelreTec.Marshaler. The
 * message, the RmiName_ constant and the ID are then passed to base.RmiSend, and its bool is
 * returned as is. No fields are read or written here, so calls need no set order, but the field
 * order inside each message must match what the receiving stub reads.
 */
namespace Game2Client
{
	public partial class Proxy : Nettention.Proud.RmiProxy
	{		
		/// <summary>
		/// This sends the re-login result to one host. It writes an error code, the client record,
		/// the joiner list and the wait-room record in that order. TClient, the list and TStage go
		/// through WelreTec.Marshaler, not the Proud one, so their wire layout is set there.
		/// </summary>
		public bool AckReLoginLobby(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , /*[in]*/ int  nErrorCode , TClient  ClientInfo , /*[in]*/ System.Collections.Generic.List<TCharacterElement>  vecJoinerInfo , TStage  WaitRoomInfo )
		{
			// A new Message is built on every call, so nothing written by an earlier send can
			// appear in this one.
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			Nettention.Proud.RmiID __rmiID = Proxy.RmiID.AckReLoginLobby;
			// The RmiID heads the message and all arguments follow it. The receiver must take the
			// ID first and then read the fields in the order written below.
			__msg.Write( __rmiID );
			// The error code is written as a plain int by the Proud marshaler, ahead of the three
			// records. A reader that skips it would read the TClient record from the wrong
			// position.
			Nettention.Proud.Marshaler.Write(__msg, nErrorCode);
			WelreTec.Marshaler.Write( __msg , ClientInfo );
			WelreTec.Marshaler.Write( __msg , vecJoinerInfo );
			WelreTec.Marshaler.Write( __msg , WaitRoomInfo );
			// The single host is placed in a one-element array so that the same array-based
			// RmiSend call serves both overloads.
			Nettention.Proud.HostID[] __sendTo = new Nettention.Proud.HostID[1];
			__sendTo[0] = remote;			
			// The result of RmiSend is returned unchanged, and nothing else is done on failure.
			// The name constant and the ID are both passed so the base proxy has the readable name
			// as well as the number.
			return base.RmiSend(__sendTo, rmiContext , __msg, RmiName_AckReLoginLobby,  Proxy.RmiID.AckReLoginLobby);
		}
		
		/// <summary>
		/// Same layout as the single-host overload, but the caller's array goes straight to
		/// RmiSend. One built message is sent to every host listed, and the array is not copied or
		/// checked here.
		/// </summary>
		public bool AckReLoginLobby(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext , /*[in]*/ int  nErrorCode , TClient  ClientInfo , /*[in]*/ System.Collections.Generic.List<TCharacterElement>  vecJoinerInfo , TStage  WaitRoomInfo )
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			Nettention.Proud.RmiID __rmiID = Proxy.RmiID.AckReLoginLobby;
			__msg.Write( __rmiID );
			Nettention.Proud.Marshaler.Write(__msg, nErrorCode);
			WelreTec.Marshaler.Write( __msg , ClientInfo );
			WelreTec.Marshaler.Write( __msg , vecJoinerInfo );
			WelreTec.Marshaler.Write( __msg , WaitRoomInfo );
						
			// Returns whatever RmiSend reports for the whole set of remotes; there is no per-host
			// result.
			return base.RmiSend(remotes, rmiContext ,  __msg, RmiName_AckReLoginLobby, Proxy.RmiID.AckReLoginLobby);
		}
		
		/// <summary>
		/// Writes the error code, then the purchase type, then the purchased item list, in that
		/// order. The item list's count and element layout are decided by WelreTec.Marshaler.
		/// </summary>
		public bool AckBuyCashItem(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , /*[in]*/ int  nErrorCode , /*[in]*/ sbyte  cBuyType , /*[in]*/ System.Collections.Generic.List<TItem>  vecItems )
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			Nettention.Proud.RmiID __rmiID = Proxy.RmiID.AckBuyCashItem;
			__msg.Write( __rmiID );
			Nettention.Proud.Marshaler.Write(__msg, nErrorCode);
			// cBuyType is an sbyte, so only -128 to 127 fit. Widening the parameter would also
			// change the field the receiver has to read.
			Nettention.Proud.Marshaler.Write(__msg, cBuyType);
			// The list goes last, so any length prefix WelreTec.Marshaler writes comes after the
			// two fixed fields.
			WelreTec.Marshaler.Write( __msg , vecItems );
			Nettention.Proud.HostID[] __sendTo = new Nettention.Proud.HostID[1];
			__sendTo[0] = remote;			
			return base.RmiSend(__sendTo, rmiContext , __msg, RmiName_AckBuyCashItem,  Proxy.RmiID.AckBuyCashItem);
		}
		
		/// <summary>
		/// Array overload of AckBuyCashItem; it builds the message the same way and hands the whole
		/// remotes array to RmiSend.
		/// </summary>
		public bool AckBuyCashItem(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext , /*[in]*/ int  nErrorCode , /*[in]*/ sbyte  cBuyType , /*[in]*/ System.Collections.Generic.List<TItem>  vecItems )
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			Nettention.Proud.RmiID __rmiID = Proxy.RmiID.AckBuyCashItem;
			__msg.Write( __rmiID );
			Nettention.Proud.Marshaler.Write(__msg, nErrorCode);
			Nettention.Proud.Marshaler.Write(__msg, cBuyType);
			WelreTec.Marshaler.Write( __msg , vecItems );
						
			return base.RmiSend(remotes, rmiContext ,  __msg, RmiName_AckBuyCashItem, Proxy.RmiID.AckBuyCashItem);
		}
		
		/// <summary>
		/// Sends an error code, two fever counters as short and a fever level as sbyte. A value
		/// above 32767 must be cast by the caller; in an unchecked cast, 40000 becomes 40000 -
		/// 65536 = -25536 on the wire.
		/// </summary>
		public bool AckComboCount(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , /*[in]*/ int  nErrorCode , /*[in]*/ short  sFeverTotal , /*[in]*/ short  sFeverMax , /*[in]*/ sbyte  cFeverLevel )
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			Nettention.Proud.RmiID __rmiID = Proxy.RmiID.AckComboCount;
			__msg.Write( __rmiID );
			Nettention.Proud.Marshaler.Write(__msg, nErrorCode);
			// Total is written before max; swapping these two lines would swap the meanings for
			// the reader without any error, since both are shorts.
			Nettention.Proud.Marshaler.Write(__msg, sFeverTotal);
			Nettention.Proud.Marshaler.Write(__msg, sFeverMax);
			// The level is written as a single sbyte, not an int like the error code, so its range
			// is -128 to 127.
			Nettention.Proud.Marshaler.Write(__msg, cFeverLevel);
			Nettention.Proud.HostID[] __sendTo = new Nettention.Proud.HostID[1];
			__sendTo[0] = remote;			
			return base.RmiSend(__sendTo, rmiContext , __msg, RmiName_AckComboCount,  Proxy.RmiID.AckComboCount);
		}
		
		/// <summary>
		/// Array overload of AckComboCount with the same four fields in the same order.
		/// </summary>
		public bool AckComboCount(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext , /*[in]*/ int  nErrorCode , /*[in]*/ short  sFeverTotal , /*[in]*/ short  sFeverMax , /*[in]*/ sbyte  cFeverLevel )
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			Nettention.Proud.RmiID __rmiID = Proxy.RmiID.AckComboCount;
			__msg.Write( __rmiID );
			Nettention.Proud.Marshaler.Write(__msg, nErrorCode);
			Nettention.Proud.Marshaler.Write(__msg, sFeverTotal);
			Nettention.Proud.Marshaler.Write(__msg, sFeverMax);
			Nettention.Proud.Marshaler.Write(__msg, cFeverLevel);
						
			return base.RmiSend(remotes, rmiContext ,  __msg, RmiName_AckComboCount, Proxy.RmiID.AckComboCount);
		}
		
		/// <summary>
		/// This sends the stage's fever template as one record whose layout is set by
		/// WelreTec.Marshaler.
		/// </summary>
		public bool NtcStageFeverInfo(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , /*[in]*/ TFeverTemplate  FeverTemplate )
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			Nettention.Proud.RmiID __rmiID = Proxy.RmiID.NtcStageFeverInfo;
			__msg.Write( __rmiID );
			// The template is the only field after the ID; there is no error code in this message.
			WelreTec.Marshaler.Write( __msg , FeverTemplate );
			Nettention.Proud.HostID[] __sendTo = new Nettention.Proud.HostID[1];
			__sendTo[0] = remote;			
			return base.RmiSend(__sendTo, rmiContext , __msg, RmiName_NtcStageFeverInfo,  Proxy.RmiID.NtcStageFeverInfo);
		}
		
		/// <summary>
		/// Array overload of NtcStageFeverInfo; the template record is written once and the same
		/// message goes to all listed hosts.
		/// </summary>
		public bool NtcStageFeverInfo(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext , /*[in]*/ TFeverTemplate  FeverTemplate )
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			Nettention.Proud.RmiID __rmiID = Proxy.RmiID.NtcStageFeverInfo;
			__msg.Write( __rmiID );
			WelreTec.Marshaler.Write( __msg , FeverTemplate );
						
			return base.RmiSend(remotes, rmiContext ,  __msg, RmiName_NtcStageFeverInfo, Proxy.RmiID.NtcStageFeverInfo);
		}
		
		/// <summary>
		/// Sends three ints in the order max, reduce, status TID. The fever values here are int,
		/// while AckComboCount sends its fever values as short, so the two messages do not share a
		/// field width.
		/// </summary>
		public bool NtcFeverModeStart(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , /*[in]*/ int  nFeverMax , /*[in]*/ int  nFeverReduce , /*[in]*/ int  nStatusTID )
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			Nettention.Proud.RmiID __rmiID = Proxy.RmiID.NtcFeverModeStart;
			__msg.Write( __rmiID );
			Nettention.Proud.Marshaler.Write(__msg, nFeverMax);
			Nettention.Proud.Marshaler.Write(__msg, nFeverReduce);
			// The status TID is the last field; a reader of this message must take the two fever
			// values before it.
			Nettention.Proud.Marshaler.Write(__msg, nStatusTID);
			Nettention.Proud.HostID[] __sendTo = new Nettention.Proud.HostID[1];
			__sendTo[0] = remote;			
			return base.RmiSend(__sendTo, rmiContext , __msg, RmiName_NtcFeverModeStart,  Proxy.RmiID.NtcFeverModeStart);
		}
		
		/// <summary>
		/// Array overload of NtcFeverModeStart with identical field order.
		/// </summary>
		public bool NtcFeverModeStart(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext , /*[in]*/ int  nFeverMax , /*[in]*/ int  nFeverReduce , /*[in]*/ int  nStatusTID )
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			Nettention.Proud.RmiID __rmiID = Proxy.RmiID.NtcFeverModeStart;
			__msg.Write( __rmiID );
			Nettention.Proud.Marshaler.Write(__msg, nFeverMax);
			Nettention.Proud.Marshaler.Write(__msg, nFeverReduce);
			Nettention.Proud.Marshaler.Write(__msg, nStatusTID);
						
			return base.RmiSend(remotes, rmiContext ,  __msg, RmiName_NtcFeverModeStart, Proxy.RmiID.NtcFeverModeStart);
		}
		
		/// <summary>
		/// Carries only the RmiID and no arguments. The receiver learns of the event from the ID
		/// alone and must not read a payload.
		/// </summary>
		public bool NtcFeverModeEnd(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext )
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			Nettention.Proud.RmiID __rmiID = Proxy.RmiID.NtcFeverModeEnd;
			__msg.Write( __rmiID );
			Nettention.Proud.HostID[] __sendTo = new Nettention.Proud.HostID[1];
			__sendTo[0] = remote;			
			return base.RmiSend(__sendTo, rmiContext , __msg, RmiName_NtcFeverModeEnd,  Proxy.RmiID.NtcFeverModeEnd);
		}
		
		/// <summary>
		/// Array overload of NtcFeverModeEnd; the message holds only the ID.
		/// </summary>
		public bool NtcFeverModeEnd(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext )
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			Nettention.Proud.RmiID __rmiID = Proxy.RmiID.NtcFeverModeEnd;
			__msg.Write( __rmiID );
						
			return base.RmiSend(remotes, rmiContext ,  __msg, RmiName_NtcFeverModeEnd, Proxy.RmiID.NtcFeverModeEnd);
		}
		
		/// <summary>
		/// Sends a single int fever point after the ID.
		/// </summary>
		public bool NtcFeverPoint(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , /*[in]*/ int  nFeverPoint )
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			Nettention.Proud.RmiID __rmiID = Proxy.RmiID.NtcFeverPoint;
			__msg.Write( __rmiID );
			Nettention.Proud.Marshaler.Write(__msg, nFeverPoint);
			Nettention.Proud.HostID[] __sendTo = new Nettention.Proud.HostID[1];
			__sendTo[0] = remote;			
			return base.RmiSend(__sendTo, rmiContext , __msg, RmiName_NtcFeverPoint,  Proxy.RmiID.NtcFeverPoint);
		}
		
		/// <summary>
		/// Array overload of NtcFeverPoint.
		/// </summary>
		public bool NtcFeverPoint(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext , /*[in]*/ int  nFeverPoint )
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			Nettention.Proud.RmiID __rmiID = Proxy.RmiID.NtcFeverPoint;
			__msg.Write( __rmiID );
			Nettention.Proud.Marshaler.Write(__msg, nFeverPoint);
						
			return base.RmiSend(remotes, rmiContext ,  __msg, RmiName_NtcFeverPoint, Proxy.RmiID.NtcFeverPoint);
		}
		
		/// <summary>
		/// Sends only an error code. Its counterpart AckRemovePreBuff adds a status TID after the
		/// error code, so the two replies have different lengths.
		/// </summary>
		public bool AckApplyPreBuff(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , /*[in]*/ int  nErrorCode )
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			Nettention.Proud.RmiID __rmiID = Proxy.RmiID.AckApplyPreBuff;
			__msg.Write( __rmiID );
			Nettention.Proud.Marshaler.Write(__msg, nErrorCode);
			Nettention.Proud.HostID[] __sendTo = new Nettention.Proud.HostID[1];
			__sendTo[0] = remote;			
			return base.RmiSend(__sendTo, rmiContext , __msg, RmiName_AckApplyPreBuff,  Proxy.RmiID.AckApplyPreBuff);
		}
		
		/// <summary>
		/// Array overload of AckApplyPreBuff.
		/// </summary>
		public bool AckApplyPreBuff(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext , /*[in]*/ int  nErrorCode )
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			Nettention.Proud.RmiID __rmiID = Proxy.RmiID.AckApplyPreBuff;
			__msg.Write( __rmiID );
			Nettention.Proud.Marshaler.Write(__msg, nErrorCode);
						
			return base.RmiSend(remotes, rmiContext ,  __msg, RmiName_AckApplyPreBuff, Proxy.RmiID.AckApplyPreBuff);
		}
		
		/// <summary>
		/// Writes the error code first and then the status TID; both are plain ints.
		/// </summary>
		public bool AckRemovePreBuff(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , /*[in]*/ int  nErrorCode , /*[in]*/ int  nStatusTID )
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			Nettention.Proud.RmiID __rmiID = Proxy.RmiID.AckRemovePreBuff;
			__msg.Write( __rmiID );
			Nettention.Proud.Marshaler.Write(__msg, nErrorCode);
			Nettention.Proud.Marshaler.Write(__msg, nStatusTID);
			Nettention.Proud.HostID[] __sendTo = new Nettention.Proud.HostID[1];
			__sendTo[0] = remote;			
			return base.RmiSend(__sendTo, rmiContext , __msg, RmiName_AckRemovePreBuff,  Proxy.RmiID.AckRemovePreBuff);
		}
		
		/// <summary>
		/// Array overload of AckRemovePreBuff with the same two ints in the same order.
		/// </summary>
		public bool AckRemovePreBuff(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext , /*[in]*/ int  nErrorCode , /*[in]*/ int  nStatusTID )
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			Nettention.Proud.RmiID __rmiID = Proxy.RmiID.AckRemovePreBuff;
			__msg.Write( __rmiID );
			Nettention.Proud.Marshaler.Write(__msg, nErrorCode);
			Nettention.Proud.Marshaler.Write(__msg, nStatusTID);
						
			return base.RmiSend(remotes, rmiContext ,  __msg, RmiName_AckRemovePreBuff, Proxy.RmiID.AckRemovePreBuff);
		}
		
		/// <summary>
		/// Sends one int, nDoneRmiID. It is written as a plain int by the Proud marshaler, not as
		/// an RmiID value like the header.
		/// </summary>
		public bool CommandLastRmi(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , /*[in]*/ int  nDoneRmiID )
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			Nettention.Proud.RmiID __rmiID = Proxy.RmiID.CommandLastRmi;
			__msg.Write( __rmiID );
			// This is the only field after the header, so the receiver reads exactly one int.
			Nettention.Proud.Marshaler.Write(__msg, nDoneRmiID);
			Nettention.Proud.HostID[] __sendTo = new Nettention.Proud.HostID[1];
			__sendTo[0] = remote;			
			return base.RmiSend(__sendTo, rmiContext , __msg, RmiName_CommandLastRmi,  Proxy.RmiID.CommandLastRmi);
		}
		
		/// <summary>
		/// Array overload of CommandLastRmi.
		/// </summary>
		public bool CommandLastRmi(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext , /*[in]*/ int  nDoneRmiID )
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			Nettention.Proud.RmiID __rmiID = Proxy.RmiID.CommandLastRmi;
			__msg.Write( __rmiID );
			Nettention.Proud.Marshaler.Write(__msg, nDoneRmiID);
						
			return base.RmiSend(remotes, rmiContext ,  __msg, RmiName_CommandLastRmi, Proxy.RmiID.CommandLastRmi);
		}
		
		/// <summary>
		/// This sends a list of object IDs. The list is written through WelreTec.Marshaler, which
		/// decides how its length and elements are encoded.
		/// </summary>
		public bool AckNpcDieAfterDisconnect(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , /*[in]*/ System.Collections.Generic.List<int>  vecObjectID )
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			Nettention.Proud.RmiID __rmiID = Proxy.RmiID.AckNpcDieAfterDisconnect;
			__msg.Write( __rmiID );
			// The object ID list is the whole payload; an empty list is passed to
			// WelreTec.Marshaler like any other.
			WelreTec.Marshaler.Write( __msg , vecObjectID );
			Nettention.Proud.HostID[] __sendTo = new Nettention.Proud.HostID[1];
			__sendTo[0] = remote;			
			return base.RmiSend(__sendTo, rmiContext , __msg, RmiName_AckNpcDieAfterDisconnect,  Proxy.RmiID.AckNpcDieAfterDisconnect);
		}
		
		/// <summary>
		/// Array overload of AckNpcDieAfterDisconnect, writing the same list once for all hosts.
		/// </summary>
		public bool AckNpcDieAfterDisconnect(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext , /*[in]*/ System.Collections.Generic.List<int>  vecObjectID )
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			Nettention.Proud.RmiID __rmiID = Proxy.RmiID.AckNpcDieAfterDisconnect;
			__msg.Write( __rmiID );
			WelreTec.Marshaler.Write( __msg , vecObjectID );
						
			return base.RmiSend(remotes, rmiContext ,  __msg, RmiName_AckNpcDieAfterDisconnect, Proxy.RmiID.AckNpcDieAfterDisconnect);
		}
		
		/// <summary>
		/// Sends the mission TID as the only field.
		/// </summary>
		public bool NtcMissionInfo(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , /*[in]*/ int  nMissionTID )
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			Nettention.Proud.RmiID __rmiID = Proxy.RmiID.NtcMissionInfo;
			__msg.Write( __rmiID );
			Nettention.Proud.Marshaler.Write(__msg, nMissionTID);
			Nettention.Proud.HostID[] __sendTo = new Nettention.Proud.HostID[1];
			__sendTo[0] = remote;			
			return base.RmiSend(__sendTo, rmiContext , __msg, RmiName_NtcMissionInfo,  Proxy.RmiID.NtcMissionInfo);
		}
		
		/// <summary>
		/// Array overload of NtcMissionInfo.
		/// </summary>
		public bool NtcMissionInfo(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext , /*[in]*/ int  nMissionTID )
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			Nettention.Proud.RmiID __rmiID = Proxy.RmiID.NtcMissionInfo;
			__msg.Write( __rmiID );
			Nettention.Proud.Marshaler.Write(__msg, nMissionTID);
						
			return base.RmiSend(remotes, rmiContext ,  __msg, RmiName_NtcMissionInfo, Proxy.RmiID.NtcMissionInfo);
		}
		
		/// <summary>
		/// Sends the play time as a single int; its unit is whatever the caller passes, and no
		/// conversion happens here.
		/// </summary>
		public bool NtcMissionPlayTime(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , /*[in]*/ int  nPlayTime )
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			Nettention.Proud.RmiID __rmiID = Proxy.RmiID.NtcMissionPlayTime;
			__msg.Write( __rmiID );
			Nettention.Proud.Marshaler.Write(__msg, nPlayTime);
			Nettention.Proud.HostID[] __sendTo = new Nettention.Proud.HostID[1];
			__sendTo[0] = remote;			
			return base.RmiSend(__sendTo, rmiContext , __msg, RmiName_NtcMissionPlayTime,  Proxy.RmiID.NtcMissionPlayTime);
		}
		
		/// <summary>
		/// Array overload of NtcMissionPlayTime.
		/// </summary>
		public bool NtcMissionPlayTime(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext , /*[in]*/ int  nPlayTime )
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			Nettention.Proud.RmiID __rmiID = Proxy.RmiID.NtcMissionPlayTime;
			__msg.Write( __rmiID );
			Nettention.Proud.Marshaler.Write(__msg, nPlayTime);
						
			return base.RmiSend(remotes, rmiContext ,  __msg, RmiName_NtcMissionPlayTime, Proxy.RmiID.NtcMissionPlayTime);
		}
		
		/// <summary>
		/// Writes the mission TID and then the result, both ints. Since the two share a type, a
		/// reader that takes them in the other order would get no error, only swapped values.
		/// </summary>
		public bool NtcMissionResult(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , /*[in]*/ int  nMissionTID , /*[in]*/ int  nResult )
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			Nettention.Proud.RmiID __rmiID = Proxy.RmiID.NtcMissionResult;
			__msg.Write( __rmiID );
			Nettention.Proud.Marshaler.Write(__msg, nMissionTID);
			Nettention.Proud.Marshaler.Write(__msg, nResult);
			Nettention.Proud.HostID[] __sendTo = new Nettention.Proud.HostID[1];
			__sendTo[0] = remote;			
			return base.RmiSend(__sendTo, rmiContext , __msg, RmiName_NtcMissionResult,  Proxy.RmiID.NtcMissionResult);
		}
		
		/// <summary>
		/// Array overload of NtcMissionResult with the TID written before the result.
		/// </summary>
		public bool NtcMissionResult(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext , /*[in]*/ int  nMissionTID , /*[in]*/ int  nResult )
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			Nettention.Proud.RmiID __rmiID = Proxy.RmiID.NtcMissionResult;
			__msg.Write( __rmiID );
			Nettention.Proud.Marshaler.Write(__msg, nMissionTID);
			Nettention.Proud.Marshaler.Write(__msg, nResult);
						
			return base.RmiSend(remotes, rmiContext ,  __msg, RmiName_NtcMissionResult, Proxy.RmiID.NtcMissionResult);
		}
		
		/// <summary>
		/// This sends the reward list for a mission success through WelreTec.Marshaler.
		/// </summary>
		public bool NtcMissionSuccess(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , /*[in]*/ System.Collections.Generic.List<TMapEventReward>  vecMissionReward )
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			Nettention.Proud.RmiID __rmiID = Proxy.RmiID.NtcMissionSuccess;
			__msg.Write( __rmiID );
			// The reward list is the only payload; unlike the Ack messages, no error code comes
			// before it.
			WelreTec.Marshaler.Write( __msg , vecMissionReward );
			Nettention.Proud.HostID[] __sendTo = new Nettention.Proud.HostID[1];
			__sendTo[0] = remote;			
			return base.RmiSend(__sendTo, rmiContext , __msg, RmiName_NtcMissionSuccess,  Proxy.RmiID.NtcMissionSuccess);
		}
		
		/// <summary>
		/// Array overload of NtcMissionSuccess.
		/// </summary>
		public bool NtcMissionSuccess(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext , /*[in]*/ System.Collections.Generic.List<TMapEventReward>  vecMissionReward )
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			Nettention.Proud.RmiID __rmiID = Proxy.RmiID.NtcMissionSuccess;
			__msg.Write( __rmiID );
			WelreTec.Marshaler.Write( __msg , vecMissionReward );
						
			return base.RmiSend(remotes, rmiContext ,  __msg, RmiName_NtcMissionSuccess, Proxy.RmiID.NtcMissionSuccess);
		}
		
		/// <summary>
		/// The nickname is written by the Proud marshaler before the character record from
		/// WelreTec.Marshaler. The receiver must read the string first.
		/// </summary>
		public bool AddJoinerInfo(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , /*[in]*/ string  strNickname , TCharacterDataEx  Char )
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			Nettention.Proud.RmiID __rmiID = Proxy.RmiID.AddJoinerInfo;
			__msg.Write( __rmiID );
			// The nickname goes through the Proud string marshaler, so its encoding and length
			// prefix follow that library, not WelreTec.Marshaler.
			Nettention.Proud.Marshaler.Write(__msg, strNickname);
			WelreTec.Marshaler.Write( __msg , Char );
			Nettention.Proud.HostID[] __sendTo = new Nettention.Proud.HostID[1];
			__sendTo[0] = remote;			
			return base.RmiSend(__sendTo, rmiContext , __msg, RmiName_AddJoinerInfo,  Proxy.RmiID.AddJoinerInfo);
		}
		
		/// <summary>
		/// Array overload of AddJoinerInfo; the nickname is still written before the character
		/// record.
		/// </summary>
		public bool AddJoinerInfo(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext , /*[in]*/ string  strNickname , TCharacterDataEx  Char )
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			Nettention.Proud.RmiID __rmiID = Proxy.RmiID.AddJoinerInfo;
			__msg.Write( __rmiID );
			Nettention.Proud.Marshaler.Write(__msg, strNickname);
			WelreTec.Marshaler.Write( __msg , Char );
						
			return base.RmiSend(remotes, rmiContext ,  __msg, RmiName_AddJoinerInfo, Proxy.RmiID.AddJoinerInfo);
		}
		
		/// <summary>
		/// Sends only an error code after the ID.
		/// </summary>
		public bool AckKAKAO_Delete(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , /*[in]*/ int  nErrorCode )
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			Nettention.Proud.RmiID __rmiID = Proxy.RmiID.AckKAKAO_Delete;
			__msg.Write( __rmiID );
			Nettention.Proud.Marshaler.Write(__msg, nErrorCode);
			Nettention.Proud.HostID[] __sendTo = new Nettention.Proud.HostID[1];
			__sendTo[0] = remote;			
			return base.RmiSend(__sendTo, rmiContext , __msg, RmiName_AckKAKAO_Delete,  Proxy.RmiID.AckKAKAO_Delete);
		}
		
		/// <summary>
		/// Array overload of AckKAKAO_Delete.
		/// </summary>
		public bool AckKAKAO_Delete(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext , /*[in]*/ int  nErrorCode )
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			Nettention.Proud.RmiID __rmiID = Proxy.RmiID.AckKAKAO_Delete;
			__msg.Write( __rmiID );
			Nettention.Proud.Marshaler.Write(__msg, nErrorCode);
						
			return base.RmiSend(remotes, rmiContext ,  __msg, RmiName_AckKAKAO_Delete, Proxy.RmiID.AckKAKAO_Delete);
		}
		
		/// <summary>
		/// Writes an error code and then a TBuddy list. AckBuddyInformList and
		/// AckRecommendBuddyList use the same two-field layout, so only the RmiID tells the
		/// receiver which list it got.
		/// </summary>
		public bool AckMyBuddyList(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , /*[in]*/ int  nErrorCode , /*[in]*/ System.Collections.Generic.List<TBuddy>  vecMyBuddy )
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			Nettention.Proud.RmiID __rmiID = Proxy.RmiID.AckMyBuddyList;
			__msg.Write( __rmiID );
			Nettention.Proud.Marshaler.Write(__msg, nErrorCode);
			// The buddy list comes after the error code and is encoded by WelreTec.Marshaler,
			// including its element count.
			WelreTec.Marshaler.Write( __msg , vecMyBuddy );
			Nettention.Proud.HostID[] __sendTo = new Nettention.Proud.HostID[1];
			__sendTo[0] = remote;			
			return base.RmiSend(__sendTo, rmiContext , __msg, RmiName_AckMyBuddyList,  Proxy.RmiID.AckMyBuddyList);
		}
		
		/// <summary>
		/// Array overload of AckMyBuddyList.
		/// </summary>
		public bool AckMyBuddyList(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext , /*[in]*/ int  nErrorCode , /*[in]*/ System.Collections.Generic.List<TBuddy>  vecMyBuddy )
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			Nettention.Proud.RmiID __rmiID = Proxy.RmiID.AckMyBuddyList;
			__msg.Write( __rmiID );
			Nettention.Proud.Marshaler.Write(__msg, nErrorCode);
			WelreTec.Marshaler.Write( __msg , vecMyBuddy );
						
			return base.RmiSend(remotes, rmiContext ,  __msg, RmiName_AckMyBuddyList, Proxy.RmiID.AckMyBuddyList);
		}
		
		/// <summary>
		/// Same error-code-plus-TBuddy-list layout as AckMyBuddyList, under its own RmiID and name
		/// constant.
		/// </summary>
		public bool AckBuddyInformList(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , /*[in]*/ int  nErrorCode , /*[in]*/ System.Collections.Generic.List<TBuddy>  vecBuddyInform )
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			Nettention.Proud.RmiID __rmiID = Proxy.RmiID.AckBuddyInformList;
			__msg.Write( __rmiID );
			Nettention.Proud.Marshaler.Write(__msg, nErrorCode);
			WelreTec.Marshaler.Write( __msg , vecBuddyInform );
			Nettention.Proud.HostID[] __sendTo = new Nettention.Proud.HostID[1];
			__sendTo[0] = remote;			
			return base.RmiSend(__sendTo, rmiContext , __msg, RmiName_AckBuddyInformList,  Proxy.RmiID.AckBuddyInformList);
		}
		
		/// <summary>
		/// Array overload of AckBuddyInformList.
		/// </summary>
		public bool AckBuddyInformList(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext , /*[in]*/ int  nErrorCode , /*[in]*/ System.Collections.Generic.List<TBuddy>  vecBuddyInform )
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			Nettention.Proud.RmiID __rmiID = Proxy.RmiID.AckBuddyInformList;
			__msg.Write( __rmiID );
			Nettention.Proud.Marshaler.Write(__msg, nErrorCode);
			WelreTec.Marshaler.Write( __msg , vecBuddyInform );
						
			return base.RmiSend(remotes, rmiContext ,  __msg, RmiName_AckBuddyInformList, Proxy.RmiID.AckBuddyInformList);
		}
		
		/// <summary>
		/// Same layout again: error code, then a TBuddy list, sent under the recommend-list ID.
		/// </summary>
		public bool AckRecommendBuddyList(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , /*[in]*/ int  nErrorCode , /*[in]*/ System.Collections.Generic.List<TBuddy>  vecRecommendBuddy )
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			Nettention.Proud.RmiID __rmiID = Proxy.RmiID.AckRecommendBuddyList;
			__msg.Write( __rmiID );
			Nettention.Proud.Marshaler.Write(__msg, nErrorCode);
			WelreTec.Marshaler.Write( __msg , vecRecommendBuddy );
			Nettention.Proud.HostID[] __sendTo = new Nettention.Proud.HostID[1];
			__sendTo[0] = remote;			
			return base.RmiSend(__sendTo, rmiContext , __msg, RmiName_AckRecommendBuddyList,  Proxy.RmiID.AckRecommendBuddyList);
		}
		
		/// <summary>
		/// Array overload of AckRecommendBuddyList.
		/// </summary>
		public bool AckRecommendBuddyList(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext , /*[in]*/ int  nErrorCode , /*[in]*/ System.Collections.Generic.List<TBuddy>  vecRecommendBuddy )
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			Nettention.Proud.RmiID __rmiID = Proxy.RmiID.AckRecommendBuddyList;
			__msg.Write( __rmiID );
			Nettention.Proud.Marshaler.Write(__msg, nErrorCode);
			WelreTec.Marshaler.Write( __msg , vecRecommendBuddy );
						
			return base.RmiSend(remotes, rmiContext ,  __msg, RmiName_AckRecommendBuddyList, Proxy.RmiID.AckRecommendBuddyList);
		}
		
		/// <summary>
		/// Writes an error code and then a single TBuddy record, not a list. AckRequestBuddy and
		/// AckSearchUser share this layout and differ only in ID.
		/// </summary>
		public bool AckAcceptBuddy(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , /*[in]*/ int  nErrorCode , TBuddy  Buddy )
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			Nettention.Proud.RmiID __rmiID = Proxy.RmiID.AckAcceptBuddy;
			__msg.Write( __rmiID );
			Nettention.Proud.Marshaler.Write(__msg, nErrorCode);
			// One record is written, so no count is sent here; the reader must expect a single
			// TBuddy after the int.
			WelreTec.Marshaler.Write( __msg , Buddy );
			Nettention.Proud.HostID[] __sendTo = new Nettention.Proud.HostID[1];
			__sendTo[0] = remote;			
			return base.RmiSend(__sendTo, rmiContext , __msg, RmiName_AckAcceptBuddy,  Proxy.RmiID.AckAcceptBuddy);
		}
		
		/// <summary>
		/// Array overload of AckAcceptBuddy.
		/// </summary>
		public bool AckAcceptBuddy(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext , /*[in]*/ int  nErrorCode , TBuddy  Buddy )
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			Nettention.Proud.RmiID __rmiID = Proxy.RmiID.AckAcceptBuddy;
			__msg.Write( __rmiID );
			Nettention.Proud.Marshaler.Write(__msg, nErrorCode);
			WelreTec.Marshaler.Write( __msg , Buddy );
						
			return base.RmiSend(remotes, rmiContext ,  __msg, RmiName_AckAcceptBuddy, Proxy.RmiID.AckAcceptBuddy);
		}
		
		/// <summary>
		/// Error code and one TBuddy record, the same two fields as AckAcceptBuddy.
		/// </summary>
		public bool AckRequestBuddy(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , /*[in]*/ int  nErrorCode , TBuddy  Buddy )
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			Nettention.Proud.RmiID __rmiID = Proxy.RmiID.AckRequestBuddy;
			__msg.Write( __rmiID );
			Nettention.Proud.Marshaler.Write(__msg, nErrorCode);
			WelreTec.Marshaler.Write( __msg , Buddy );
			Nettention.Proud.HostID[] __sendTo = new Nettention.Proud.HostID[1];
			__sendTo[0] = remote;			
			return base.RmiSend(__sendTo, rmiContext , __msg, RmiName_AckRequestBuddy,  Proxy.RmiID.AckRequestBuddy);
		}
		
		/// <summary>
		/// Array overload of AckRequestBuddy.
		/// </summary>
		public bool AckRequestBuddy(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext , /*[in]*/ int  nErrorCode , TBuddy  Buddy )
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			Nettention.Proud.RmiID __rmiID = Proxy.RmiID.AckRequestBuddy;
			__msg.Write( __rmiID );
			Nettention.Proud.Marshaler.Write(__msg, nErrorCode);
			WelreTec.Marshaler.Write( __msg , Buddy );
						
			return base.RmiSend(remotes, rmiContext ,  __msg, RmiName_AckRequestBuddy, Proxy.RmiID.AckRequestBuddy);
		}
		
		/// <summary>
		/// Error code and the found user as one TBuddy record. The record is written after the int
		/// whatever the error code is, since nothing here checks it.
		/// </summary>
		public bool AckSearchUser(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , /*[in]*/ int  nErrorCode , TBuddy  SearchBuddy )
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			Nettention.Proud.RmiID __rmiID = Proxy.RmiID.AckSearchUser;
			__msg.Write( __rmiID );
			Nettention.Proud.Marshaler.Write(__msg, nErrorCode);
			WelreTec.Marshaler.Write( __msg , SearchBuddy );
			Nettention.Proud.HostID[] __sendTo = new Nettention.Proud.HostID[1];
			__sendTo[0] = remote;			
			return base.RmiSend(__sendTo, rmiContext , __msg, RmiName_AckSearchUser,  Proxy.RmiID.AckSearchUser);
		}
		
		/// <summary>
		/// Array overload of AckSearchUser.
		/// </summary>
		public bool AckSearchUser(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext , /*[in]*/ int  nErrorCode , TBuddy  SearchBuddy )
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			Nettention.Proud.RmiID __rmiID = Proxy.RmiID.AckSearchUser;
			__msg.Write( __rmiID );
			Nettention.Proud.Marshaler.Write(__msg, nErrorCode);
			WelreTec.Marshaler.Write( __msg , SearchBuddy );
						
			return base.RmiSend(remotes, rmiContext ,  __msg, RmiName_AckSearchUser, Proxy.RmiID.AckSearchUser);
		}
		
		/// <summary>
		/// Sends only an error code, with no buddy record after it.
		/// </summary>
		public bool AckCancelBuddy(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , /*[in]*/ int  nErrorCode )
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			Nettention.Proud.RmiID __rmiID = Proxy.RmiID.AckCancelBuddy;
			__msg.Write( __rmiID );
			Nettention.Proud.Marshaler.Write(__msg, nErrorCode);
			Nettention.Proud.HostID[] __sendTo = new Nettention.Proud.HostID[1];
			__sendTo[0] = remote;			
			return base.RmiSend(__sendTo, rmiContext , __msg, RmiName_AckCancelBuddy,  Proxy.RmiID.AckCancelBuddy);
		}
		
		/// <summary>
		/// Array overload of AckCancelBuddy; like the others, it returns RmiSend's result
		/// unchanged.
		/// </summary>
		public bool AckCancelBuddy(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext , /*[in]*/ int  nErrorCode )
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			Nettention.Proud.RmiID __rmiID = Proxy.RmiID.AckCancelBuddy;
			__msg.Write( __rmiID );
			Nettention.Proud.Marshaler.Write(__msg, nErrorCode);
						
			return base.RmiSend(remotes, rmiContext ,  __msg, RmiName_AckCancelBuddy, Proxy.RmiID.AckCancelBuddy);
		}
	}
}
