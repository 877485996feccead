/*
 * Builds and sends remote calls about buddies, channels, shouts, item upgrades, gacha, errors,
 * party waiting, stage cool times, raid tickets, notices and notes. Each call makes a fresh
 * Message, writes its RmiID first and then its arguments in parameter order. It passes the message
 * to the inherited RmiSend, together with a name constant and the same ID. Most calls come as a
 * pair: the single-HostID overload wraps its target in a one-element array and otherwise writes
 * exactly what the array overload writes. IDs run consecutively from 0x850 to 0x867, one per call,
 * and both overloads of a call share the same ID.
 */
using System.Collections.Generic;
using Nettention.Proud;
using WelreTec;

namespace Game2Client
{
public partial class Proxy : Nettention.Proud.RmiProxy
{
	/// <summary>
	/// Writes the error code, the equipped item list, a friend count and a block flag, in that
	/// order. Returns RmiSend's bool unchanged, and nothing in this method inspects it.
	/// </summary>
	public bool AckDetailBuddy(HostID remote, RmiContext rmiContext ,int nErrorCode,List<TItem> vecEquipItem,int nFriendNum,bool bPresentBlock)
	{
		// Each call builds its own Message, so no message buffer is carried over between calls on
		// this proxy.
		Message __msg = new Message();
		// 0x850 is this call's ID. It must equal the value passed to RmiSend below, and it is what
		// separates this payload from every other call in the class.
		RmiID __rmiID = (RmiID)(uint)0x850;
		// The ID is written before any argument, so a reader can choose a handler before it
		// decodes the rest.
		__msg.Write(__rmiID);
		// Arguments follow in parameter order, and the receiver has to read them back in exactly
		// this order and with the same types.
		Nettention.Proud.Marshaler.Write(__msg, nErrorCode);
		// Collections and game types go through WelreTec.Marshaler, while plain scalars and strings
		// use the ProudNet marshaler. Mixing them up changes the bytes the receiver expects.
		WelreTec.Marshaler.Write(__msg, vecEquipItem);
		// The count goes after the list, so a reader cannot reach it without first decoding every
		// TItem.
		Nettention.Proud.Marshaler.Write(__msg, nFriendNum);
		Nettention.Proud.Marshaler.Write(__msg, bPresentBlock);

		// RmiSend takes an array of hosts, so the single-target overload builds a one-element
		// array around remote.
		HostID[] remotes = new HostID[1];
		remotes[0] = remote;

		// The name constant and a repeated ID travel beside the message. The ID is given again
		// here rather than read back from __msg, so both literals must be changed together.
		return RmiSend(remotes, rmiContext, __msg ,RmiName_AckDetailBuddy,(RmiID)(uint)0x850);
	}
	/// <summary>
	/// Same payload and ID as the single-target overload, but the message is sent to every host
	/// listed in remotes in one RmiSend call.
	/// </summary>
	public bool AckDetailBuddy(HostID[] remotes, RmiContext rmiContext ,int nErrorCode,List<TItem> vecEquipItem,int nFriendNum,bool bPresentBlock)
	{
		Message __msg = new Message();
		RmiID __rmiID = (RmiID)(uint)0x850;
		__msg.Write(__rmiID);
		Nettention.Proud.Marshaler.Write(__msg, nErrorCode);
		WelreTec.Marshaler.Write(__msg, vecEquipItem);
		Nettention.Proud.Marshaler.Write(__msg, nFriendNum);
		Nettention.Proud.Marshaler.Write(__msg, bPresentBlock);

		return RmiSend(remotes, rmiContext, __msg, RmiName_AckDetailBuddy,(RmiID)(uint)0x850);
	}

	/// <summary>
	/// Sends a whole TBuddy record through the WelreTec writer, with no error code or other scalar
	/// before it.
	/// </summary>
	public bool NtcAcceptBuddy(HostID remote, RmiContext rmiContext ,TBuddy Buddy)
	{
		Message __msg = new Message();
		RmiID __rmiID = (RmiID)(uint)0x851;
		__msg.Write(__rmiID);
		WelreTec.Marshaler.Write(__msg, Buddy);

		HostID[] remotes = new HostID[1];
		remotes[0] = remote;

		return RmiSend(remotes, rmiContext, __msg ,RmiName_NtcAcceptBuddy,(RmiID)(uint)0x851);
	}
	public bool NtcAcceptBuddy(HostID[] remotes, RmiContext rmiContext ,TBuddy Buddy)
	{
		Message __msg = new Message();
		RmiID __rmiID = (RmiID)(uint)0x851;
		__msg.Write(__rmiID);
		WelreTec.Marshaler.Write(__msg, Buddy);

		return RmiSend(remotes, rmiContext, __msg, RmiName_NtcAcceptBuddy,(RmiID)(uint)0x851);
	}

	/// <summary>
	/// Only a nickname string is written, so the receiver gets a name here rather than a TBuddy
	/// record.
	/// </summary>
	public bool NtcCancelBuddy(HostID remote, RmiContext rmiContext ,string strNickName)
	{
		Message __msg = new Message();
		RmiID __rmiID = (RmiID)(uint)0x852;
		__msg.Write(__rmiID);
		Nettention.Proud.Marshaler.Write(__msg, strNickName);

		HostID[] remotes = new HostID[1];
		remotes[0] = remote;

		return RmiSend(remotes, rmiContext, __msg ,RmiName_NtcCancelBuddy,(RmiID)(uint)0x852);
	}
	public bool NtcCancelBuddy(HostID[] remotes, RmiContext rmiContext ,string strNickName)
	{
		Message __msg = new Message();
		RmiID __rmiID = (RmiID)(uint)0x852;
		__msg.Write(__rmiID);
		Nettention.Proud.Marshaler.Write(__msg, strNickName);

		return RmiSend(remotes, rmiContext, __msg, RmiName_NtcCancelBuddy,(RmiID)(uint)0x852);
	}

	/// <summary>
	/// Has the same payload shape as NtcAcceptBuddy: one TBuddy and nothing else. Only the ID
	/// differs (0x853 against 0x851), so the ID alone tells the two apart.
	/// </summary>
	public bool NtcRequestBuddy(HostID remote, RmiContext rmiContext ,TBuddy Buddy)
	{
		Message __msg = new Message();
		RmiID __rmiID = (RmiID)(uint)0x853;
		__msg.Write(__rmiID);
		WelreTec.Marshaler.Write(__msg, Buddy);

		HostID[] remotes = new HostID[1];
		remotes[0] = remote;

		return RmiSend(remotes, rmiContext, __msg ,RmiName_NtcRequestBuddy,(RmiID)(uint)0x853);
	}
	public bool NtcRequestBuddy(HostID[] remotes, RmiContext rmiContext ,TBuddy Buddy)
	{
		Message __msg = new Message();
		RmiID __rmiID = (RmiID)(uint)0x853;
		__msg.Write(__rmiID);
		WelreTec.Marshaler.Write(__msg, Buddy);

		return RmiSend(remotes, rmiContext, __msg, RmiName_NtcRequestBuddy,(RmiID)(uint)0x853);
	}

	/// <summary>
	/// Sends two ints, the error code and then the channel. Swapping the two Write calls would
	/// still compile, but the receiver would read each value as the other.
	/// </summary>
	public bool AckChannelNum(HostID remote, RmiContext rmiContext ,int nErrorCode,int nChannel)
	{
		Message __msg = new Message();
		RmiID __rmiID = (RmiID)(uint)0x854;
		__msg.Write(__rmiID);
		Nettention.Proud.Marshaler.Write(__msg, nErrorCode);
		Nettention.Proud.Marshaler.Write(__msg, nChannel);

		HostID[] remotes = new HostID[1];
		remotes[0] = remote;

		return RmiSend(remotes, rmiContext, __msg ,RmiName_AckChannelNum,(RmiID)(uint)0x854);
	}
	public bool AckChannelNum(HostID[] remotes, RmiContext rmiContext ,int nErrorCode,int nChannel)
	{
		Message __msg = new Message();
		RmiID __rmiID = (RmiID)(uint)0x854;
		__msg.Write(__rmiID);
		Nettention.Proud.Marshaler.Write(__msg, nErrorCode);
		Nettention.Proud.Marshaler.Write(__msg, nChannel);

		return RmiSend(remotes, rmiContext, __msg, RmiName_AckChannelNum,(RmiID)(uint)0x854);
	}

	/// <summary>
	/// Worked layout: nMessageTID 7, vecIntParam [3, 9], vecStringParam ["a"] and cChatType 1 give
	/// ID 0x855, then 7, then the two-int list, then the one-string list, then 1.
	/// </summary>
	public bool NtcShoutMessage(HostID remote, RmiContext rmiContext ,int nMessageTID,List<int> vecIntParam,List<string> vecStringParam,byte cChatType)
	{
		Message __msg = new Message();
		RmiID __rmiID = (RmiID)(uint)0x855;
		__msg.Write(__rmiID);
		Nettention.Proud.Marshaler.Write(__msg, nMessageTID);
		WelreTec.Marshaler.Write(__msg, vecIntParam);
		WelreTec.Marshaler.Write(__msg, vecStringParam);
		// cChatType is a byte, while the other one-byte fields in this class are sbyte. Write is
		// chosen by the argument's static type, so changing the parameter type changes which
		// overload runs.
		Nettention.Proud.Marshaler.Write(__msg, cChatType);

		HostID[] remotes = new HostID[1];
		remotes[0] = remote;

		return RmiSend(remotes, rmiContext, __msg ,RmiName_NtcShoutMessage,(RmiID)(uint)0x855);
	}
	public bool NtcShoutMessage(HostID[] remotes, RmiContext rmiContext ,int nMessageTID,List<int> vecIntParam,List<string> vecStringParam,byte cChatType)
	{
		Message __msg = new Message();
		RmiID __rmiID = (RmiID)(uint)0x855;
		__msg.Write(__rmiID);
		Nettention.Proud.Marshaler.Write(__msg, nMessageTID);
		WelreTec.Marshaler.Write(__msg, vecIntParam);
		WelreTec.Marshaler.Write(__msg, vecStringParam);
		Nettention.Proud.Marshaler.Write(__msg, cChatType);

		return RmiSend(remotes, rmiContext, __msg, RmiName_NtcShoutMessage,(RmiID)(uint)0x855);
	}

	/// <summary>
	/// After the error code this sends one TItem, a list of longs, the gold amount and the upgrade
	/// type. The two game-type values go through the WelreTec writer, and the rest go through the
	/// ProudNet writer.
	/// </summary>
	public bool AckUpgradeItem(HostID remote, RmiContext rmiContext ,int nErrorCode,TItem Item,List<long> vecItemToDelete,int nUseGold,sbyte cUpgradeType)
	{
		Message __msg = new Message();
		RmiID __rmiID = (RmiID)(uint)0x856;
		__msg.Write(__rmiID);
		Nettention.Proud.Marshaler.Write(__msg, nErrorCode);
		WelreTec.Marshaler.Write(__msg, Item);
		WelreTec.Marshaler.Write(__msg, vecItemToDelete);
		Nettention.Proud.Marshaler.Write(__msg, nUseGold);
		// cUpgradeType is sbyte, so callers can pass values from -128 to 127, and a value cast
		// down from a wider type keeps only its low byte.
		Nettention.Proud.Marshaler.Write(__msg, cUpgradeType);

		HostID[] remotes = new HostID[1];
		remotes[0] = remote;

		return RmiSend(remotes, rmiContext, __msg ,RmiName_AckUpgradeItem,(RmiID)(uint)0x856);
	}
	public bool AckUpgradeItem(HostID[] remotes, RmiContext rmiContext ,int nErrorCode,TItem Item,List<long> vecItemToDelete,int nUseGold,sbyte cUpgradeType)
	{
		Message __msg = new Message();
		RmiID __rmiID = (RmiID)(uint)0x856;
		__msg.Write(__rmiID);
		Nettention.Proud.Marshaler.Write(__msg, nErrorCode);
		WelreTec.Marshaler.Write(__msg, Item);
		WelreTec.Marshaler.Write(__msg, vecItemToDelete);
		Nettention.Proud.Marshaler.Write(__msg, nUseGold);
		Nettention.Proud.Marshaler.Write(__msg, cUpgradeType);

		return RmiSend(remotes, rmiContext, __msg, RmiName_AckUpgradeItem,(RmiID)(uint)0x856);
	}

	/// <summary>
	/// The item template number is written before the result list. An empty list still goes out as
	/// a list, because the writer is called whatever the list holds.
	/// </summary>
	public bool NtcGacha(HostID remote, RmiContext rmiContext ,int nGachaItemTID,List<TItem> vecGachaResult)
	{
		Message __msg = new Message();
		RmiID __rmiID = (RmiID)(uint)0x857;
		__msg.Write(__rmiID);
		Nettention.Proud.Marshaler.Write(__msg, nGachaItemTID);
		WelreTec.Marshaler.Write(__msg, vecGachaResult);

		HostID[] remotes = new HostID[1];
		remotes[0] = remote;

		return RmiSend(remotes, rmiContext, __msg ,RmiName_NtcGacha,(RmiID)(uint)0x857);
	}
	public bool NtcGacha(HostID[] remotes, RmiContext rmiContext ,int nGachaItemTID,List<TItem> vecGachaResult)
	{
		Message __msg = new Message();
		RmiID __rmiID = (RmiID)(uint)0x857;
		__msg.Write(__rmiID);
		Nettention.Proud.Marshaler.Write(__msg, nGachaItemTID);
		WelreTec.Marshaler.Write(__msg, vecGachaResult);

		return RmiSend(remotes, rmiContext, __msg, RmiName_NtcGacha,(RmiID)(uint)0x857);
	}

	/// <summary>
	/// Sends two ints, the protocol number first and then the error code. The order matters because
	/// both have the same type and cannot be told apart on the wire.
	/// </summary>
	public bool NtcError(HostID remote, RmiContext rmiContext ,int nProtocolID,int nErrorCode)
	{
		Message __msg = new Message();
		RmiID __rmiID = (RmiID)(uint)0x858;
		__msg.Write(__rmiID);
		Nettention.Proud.Marshaler.Write(__msg, nProtocolID);
		Nettention.Proud.Marshaler.Write(__msg, nErrorCode);

		HostID[] remotes = new HostID[1];
		remotes[0] = remote;

		return RmiSend(remotes, rmiContext, __msg ,RmiName_NtcError,(RmiID)(uint)0x858);
	}
	public bool NtcError(HostID[] remotes, RmiContext rmiContext ,int nProtocolID,int nErrorCode)
	{
		Message __msg = new Message();
		RmiID __rmiID = (RmiID)(uint)0x858;
		__msg.Write(__rmiID);
		Nettention.Proud.Marshaler.Write(__msg, nProtocolID);
		Nettention.Proud.Marshaler.Write(__msg, nErrorCode);

		return RmiSend(remotes, rmiContext, __msg, RmiName_NtcError,(RmiID)(uint)0x858);
	}

	/// <summary>
	/// vecPartyWaiter sits between the error code and IsWait, so the flag can only be read after
	/// the whole list has been decoded.
	/// </summary>
	public bool AckPartyWaitList(HostID remote, RmiContext rmiContext ,int nErrorCode,List<TCharacterElement> vecPartyWaiter,bool IsWait)
	{
		Message __msg = new Message();
		RmiID __rmiID = (RmiID)(uint)0x859;
		__msg.Write(__rmiID);
		Nettention.Proud.Marshaler.Write(__msg, nErrorCode);
		WelreTec.Marshaler.Write(__msg, vecPartyWaiter);
		Nettention.Proud.Marshaler.Write(__msg, IsWait);

		HostID[] remotes = new HostID[1];
		remotes[0] = remote;

		return RmiSend(remotes, rmiContext, __msg ,RmiName_AckPartyWaitList,(RmiID)(uint)0x859);
	}
	public bool AckPartyWaitList(HostID[] remotes, RmiContext rmiContext ,int nErrorCode,List<TCharacterElement> vecPartyWaiter,bool IsWait)
	{
		Message __msg = new Message();
		RmiID __rmiID = (RmiID)(uint)0x859;
		__msg.Write(__rmiID);
		Nettention.Proud.Marshaler.Write(__msg, nErrorCode);
		WelreTec.Marshaler.Write(__msg, vecPartyWaiter);
		Nettention.Proud.Marshaler.Write(__msg, IsWait);

		return RmiSend(remotes, rmiContext, __msg, RmiName_AckPartyWaitList,(RmiID)(uint)0x859);
	}

	/// <summary>
	/// Carries only an error code. AckDeletePartyWait, AckDenyParty and AckUseRaidTicket have the
	/// same one-int layout and differ only by ID (0x85B, 0x85D and 0x860).
	/// </summary>
	public bool AckAddPartyWait(HostID remote, RmiContext rmiContext ,int nErrorCode)
	{
		Message __msg = new Message();
		RmiID __rmiID = (RmiID)(uint)0x85A;
		__msg.Write(__rmiID);
		Nettention.Proud.Marshaler.Write(__msg, nErrorCode);

		HostID[] remotes = new HostID[1];
		remotes[0] = remote;

		return RmiSend(remotes, rmiContext, __msg ,RmiName_AckAddPartyWait,(RmiID)(uint)0x85A);
	}
	/// <summary>
	/// Sends the same single int as the overload above, once to every host in remotes.
	/// </summary>
	public bool AckAddPartyWait(HostID[] remotes, RmiContext rmiContext ,int nErrorCode)
	{
		Message __msg = new Message();
		RmiID __rmiID = (RmiID)(uint)0x85A;
		__msg.Write(__rmiID);
		Nettention.Proud.Marshaler.Write(__msg, nErrorCode);

		return RmiSend(remotes, rmiContext, __msg, RmiName_AckAddPartyWait,(RmiID)(uint)0x85A);
	}

	public bool AckDeletePartyWait(HostID remote, RmiContext rmiContext ,int nErrorCode)
	{
		Message __msg = new Message();
		RmiID __rmiID = (RmiID)(uint)0x85B;
		__msg.Write(__rmiID);
		Nettention.Proud.Marshaler.Write(__msg, nErrorCode);

		HostID[] remotes = new HostID[1];
		remotes[0] = remote;

		return RmiSend(remotes, rmiContext, __msg ,RmiName_AckDeletePartyWait,(RmiID)(uint)0x85B);
	}
	public bool AckDeletePartyWait(HostID[] remotes, RmiContext rmiContext ,int nErrorCode)
	{
		Message __msg = new Message();
		RmiID __rmiID = (RmiID)(uint)0x85B;
		__msg.Write(__rmiID);
		Nettention.Proud.Marshaler.Write(__msg, nErrorCode);

		return RmiSend(remotes, rmiContext, __msg, RmiName_AckDeletePartyWait,(RmiID)(uint)0x85B);
	}

	/// <summary>
	/// Sends the error code, then a user ID string, then an sbyte. The string is written by the
	/// ProudNet writer like the scalars, not by the WelreTec collection writer.
	/// </summary>
	public bool AckQuickParty(HostID remote, RmiContext rmiContext ,int nErrorCode,string strSelectUserID,sbyte cJobID)
	{
		Message __msg = new Message();
		RmiID __rmiID = (RmiID)(uint)0x85C;
		__msg.Write(__rmiID);
		Nettention.Proud.Marshaler.Write(__msg, nErrorCode);
		Nettention.Proud.Marshaler.Write(__msg, strSelectUserID);
		Nettention.Proud.Marshaler.Write(__msg, cJobID);

		HostID[] remotes = new HostID[1];
		remotes[0] = remote;

		return RmiSend(remotes, rmiContext, __msg ,RmiName_AckQuickParty,(RmiID)(uint)0x85C);
	}
	public bool AckQuickParty(HostID[] remotes, RmiContext rmiContext ,int nErrorCode,string strSelectUserID,sbyte cJobID)
	{
		Message __msg = new Message();
		RmiID __rmiID = (RmiID)(uint)0x85C;
		__msg.Write(__rmiID);
		Nettention.Proud.Marshaler.Write(__msg, nErrorCode);
		Nettention.Proud.Marshaler.Write(__msg, strSelectUserID);
		Nettention.Proud.Marshaler.Write(__msg, cJobID);

		return RmiSend(remotes, rmiContext, __msg, RmiName_AckQuickParty,(RmiID)(uint)0x85C);
	}

	/// <summary>
	/// Shares its one-int payload with AckAddPartyWait, so using the wrong ID would send a
	/// valid-looking message to the wrong handler.
	/// </summary>
	public bool AckDenyParty(HostID remote, RmiContext rmiContext ,int nErrorCode)
	{
		Message __msg = new Message();
		RmiID __rmiID = (RmiID)(uint)0x85D;
		__msg.Write(__rmiID);
		Nettention.Proud.Marshaler.Write(__msg, nErrorCode);

		HostID[] remotes = new HostID[1];
		remotes[0] = remote;

		return RmiSend(remotes, rmiContext, __msg ,RmiName_AckDenyParty,(RmiID)(uint)0x85D);
	}
	public bool AckDenyParty(HostID[] remotes, RmiContext rmiContext ,int nErrorCode)
	{
		Message __msg = new Message();
		RmiID __rmiID = (RmiID)(uint)0x85D;
		__msg.Write(__rmiID);
		Nettention.Proud.Marshaler.Write(__msg, nErrorCode);

		return RmiSend(remotes, rmiContext, __msg, RmiName_AckDenyParty,(RmiID)(uint)0x85D);
	}

	/// <summary>
	/// Sends just a nickname string. Its shape matches NtcCancelBuddy, and only ID 0x85E against
	/// 0x852 separates them.
	/// </summary>
	public bool NtcDenyParty(HostID remote, RmiContext rmiContext ,string strDenyNick)
	{
		Message __msg = new Message();
		RmiID __rmiID = (RmiID)(uint)0x85E;
		__msg.Write(__rmiID);
		Nettention.Proud.Marshaler.Write(__msg, strDenyNick);

		HostID[] remotes = new HostID[1];
		remotes[0] = remote;

		return RmiSend(remotes, rmiContext, __msg ,RmiName_NtcDenyParty,(RmiID)(uint)0x85E);
	}
	public bool NtcDenyParty(HostID[] remotes, RmiContext rmiContext ,string strDenyNick)
	{
		Message __msg = new Message();
		RmiID __rmiID = (RmiID)(uint)0x85E;
		__msg.Write(__rmiID);
		Nettention.Proud.Marshaler.Write(__msg, strDenyNick);

		return RmiSend(remotes, rmiContext, __msg, RmiName_NtcDenyParty,(RmiID)(uint)0x85E);
	}

	/// <summary>
	/// The error code comes first, then the list of TStageCoolTime records written by the WelreTec
	/// writer.
	/// </summary>
	public bool AckStageCoolTime(HostID remote, RmiContext rmiContext ,int nErrorCode,List<TStageCoolTime> vecStageCoolTime)
	{
		Message __msg = new Message();
		RmiID __rmiID = (RmiID)(uint)0x85F;
		__msg.Write(__rmiID);
		Nettention.Proud.Marshaler.Write(__msg, nErrorCode);
		WelreTec.Marshaler.Write(__msg, vecStageCoolTime);

		HostID[] remotes = new HostID[1];
		remotes[0] = remote;

		return RmiSend(remotes, rmiContext, __msg ,RmiName_AckStageCoolTime,(RmiID)(uint)0x85F);
	}
	public bool AckStageCoolTime(HostID[] remotes, RmiContext rmiContext ,int nErrorCode,List<TStageCoolTime> vecStageCoolTime)
	{
		Message __msg = new Message();
		RmiID __rmiID = (RmiID)(uint)0x85F;
		__msg.Write(__rmiID);
		Nettention.Proud.Marshaler.Write(__msg, nErrorCode);
		WelreTec.Marshaler.Write(__msg, vecStageCoolTime);

		return RmiSend(remotes, rmiContext, __msg, RmiName_AckStageCoolTime,(RmiID)(uint)0x85F);
	}

	/// <summary>
	/// Carries only an error code under ID 0x860, which comes right after AckStageCoolTime's 0x85F.
	/// </summary>
	public bool AckUseRaidTicket(HostID remote, RmiContext rmiContext ,int nErrorCode)
	{
		Message __msg = new Message();
		RmiID __rmiID = (RmiID)(uint)0x860;
		__msg.Write(__rmiID);
		Nettention.Proud.Marshaler.Write(__msg, nErrorCode);

		HostID[] remotes = new HostID[1];
		remotes[0] = remote;

		return RmiSend(remotes, rmiContext, __msg ,RmiName_AckUseRaidTicket,(RmiID)(uint)0x860);
	}
	public bool AckUseRaidTicket(HostID[] remotes, RmiContext rmiContext ,int nErrorCode)
	{
		Message __msg = new Message();
		RmiID __rmiID = (RmiID)(uint)0x860;
		__msg.Write(__rmiID);
		Nettention.Proud.Marshaler.Write(__msg, nErrorCode);

		return RmiSend(remotes, rmiContext, __msg, RmiName_AckUseRaidTicket,(RmiID)(uint)0x860);
	}

	public bool NtcIntroNotice(HostID remote, RmiContext rmiContext ,List<TNoticeBase> vecNotice)
	{
		Message __msg = new Message();
		RmiID __rmiID = (RmiID)(uint)0x861;
		__msg.Write(__rmiID);
		// The notice list uses the same WelreTec collection writer as the other lists. Its element
		// type, TNoticeBase, is shared with NtcPeriodNotice.
		WelreTec.Marshaler.Write(__msg, vecNotice);

		HostID[] remotes = new HostID[1];
		remotes[0] = remote;

		return RmiSend(remotes, rmiContext, __msg ,RmiName_NtcIntroNotice,(RmiID)(uint)0x861);
	}
	/// <summary>
	/// Same payload as the single-target NtcIntroNotice, sent to every host in remotes.
	/// </summary>
	public bool NtcIntroNotice(HostID[] remotes, RmiContext rmiContext ,List<TNoticeBase> vecNotice)
	{
		Message __msg = new Message();
		RmiID __rmiID = (RmiID)(uint)0x861;
		__msg.Write(__rmiID);
		WelreTec.Marshaler.Write(__msg, vecNotice);

		return RmiSend(remotes, rmiContext, __msg, RmiName_NtcIntroNotice,(RmiID)(uint)0x861);
	}

	/// <summary>
	/// Writes one TNoticeBase directly rather than as a one-item list, so its payload differs from
	/// NtcIntroNotice's even when only one notice is sent.
	/// </summary>
	public bool NtcPeriodNotice(HostID remote, RmiContext rmiContext ,TNoticeBase Notice)
	{
		Message __msg = new Message();
		RmiID __rmiID = (RmiID)(uint)0x862;
		__msg.Write(__rmiID);
		WelreTec.Marshaler.Write(__msg, Notice);

		HostID[] remotes = new HostID[1];
		remotes[0] = remote;

		return RmiSend(remotes, rmiContext, __msg ,RmiName_NtcPeriodNotice,(RmiID)(uint)0x862);
	}
	public bool NtcPeriodNotice(HostID[] remotes, RmiContext rmiContext ,TNoticeBase Notice)
	{
		Message __msg = new Message();
		RmiID __rmiID = (RmiID)(uint)0x862;
		__msg.Write(__rmiID);
		WelreTec.Marshaler.Write(__msg, Notice);

		return RmiSend(remotes, rmiContext, __msg, RmiName_NtcPeriodNotice,(RmiID)(uint)0x862);
	}

	/// <summary>
	/// TNotice is a different type from TNoticeBase, so 0x863 carries its own layout even though
	/// the method name is close to NtcPeriodNotice.
	/// </summary>
	public bool NtcNotice(HostID remote, RmiContext rmiContext ,TNotice Notice)
	{
		Message __msg = new Message();
		RmiID __rmiID = (RmiID)(uint)0x863;
		__msg.Write(__rmiID);
		WelreTec.Marshaler.Write(__msg, Notice);

		HostID[] remotes = new HostID[1];
		remotes[0] = remote;

		return RmiSend(remotes, rmiContext, __msg ,RmiName_NtcNotice,(RmiID)(uint)0x863);
	}
	public bool NtcNotice(HostID[] remotes, RmiContext rmiContext ,TNotice Notice)
	{
		Message __msg = new Message();
		RmiID __rmiID = (RmiID)(uint)0x863;
		__msg.Write(__rmiID);
		WelreTec.Marshaler.Write(__msg, Notice);

		return RmiSend(remotes, rmiContext, __msg, RmiName_NtcNotice,(RmiID)(uint)0x863);
	}

	/// <summary>
	/// The page number is written between the error code and the notes, and as an sbyte it holds
	/// -128 to 127.
	/// </summary>
	public bool AckNoteList(HostID remote, RmiContext rmiContext ,int nErrorCode,sbyte cPageNum,List<TNote> vecNote)
	{
		Message __msg = new Message();
		RmiID __rmiID = (RmiID)(uint)0x864;
		__msg.Write(__rmiID);
		Nettention.Proud.Marshaler.Write(__msg, nErrorCode);
		Nettention.Proud.Marshaler.Write(__msg, cPageNum);
		// The note list comes last, so the page number and error code can be read before any TNote
		// is decoded.
		WelreTec.Marshaler.Write(__msg, vecNote);

		HostID[] remotes = new HostID[1];
		remotes[0] = remote;

		return RmiSend(remotes, rmiContext, __msg ,RmiName_AckNoteList,(RmiID)(uint)0x864);
	}
	public bool AckNoteList(HostID[] remotes, RmiContext rmiContext ,int nErrorCode,sbyte cPageNum,List<TNote> vecNote)
	{
		Message __msg = new Message();
		RmiID __rmiID = (RmiID)(uint)0x864;
		__msg.Write(__rmiID);
		Nettention.Proud.Marshaler.Write(__msg, nErrorCode);
		Nettention.Proud.Marshaler.Write(__msg, cPageNum);
		WelreTec.Marshaler.Write(__msg, vecNote);

		return RmiSend(remotes, rmiContext, __msg, RmiName_AckNoteList,(RmiID)(uint)0x864);
	}

	/// <summary>
	/// Has no error code: only an sbyte followed by an int, both through the ProudNet writer.
	/// </summary>
	public bool NtcCheckNewNote(HostID remote, RmiContext rmiContext ,sbyte cUserType,int nItemTID)
	{
		Message __msg = new Message();
		RmiID __rmiID = (RmiID)(uint)0x865;
		__msg.Write(__rmiID);
		Nettention.Proud.Marshaler.Write(__msg, cUserType);
		Nettention.Proud.Marshaler.Write(__msg, nItemTID);

		HostID[] remotes = new HostID[1];
		remotes[0] = remote;

		return RmiSend(remotes, rmiContext, __msg ,RmiName_NtcCheckNewNote,(RmiID)(uint)0x865);
	}
	public bool NtcCheckNewNote(HostID[] remotes, RmiContext rmiContext ,sbyte cUserType,int nItemTID)
	{
		Message __msg = new Message();
		RmiID __rmiID = (RmiID)(uint)0x865;
		__msg.Write(__rmiID);
		Nettention.Proud.Marshaler.Write(__msg, cUserType);
		Nettention.Proud.Marshaler.Write(__msg, nItemTID);

		return RmiSend(remotes, rmiContext, __msg, RmiName_NtcCheckNewNote,(RmiID)(uint)0x865);
	}

	/// <summary>
	/// The error code is followed by the recipient's nickname string, so a reply can name whom it
	/// concerns.
	/// </summary>
	public bool AckSendNewNote(HostID remote, RmiContext rmiContext ,int nErrorCode,string strRecvNick)
	{
		Message __msg = new Message();
		RmiID __rmiID = (RmiID)(uint)0x866;
		__msg.Write(__rmiID);
		Nettention.Proud.Marshaler.Write(__msg, nErrorCode);
		Nettention.Proud.Marshaler.Write(__msg, strRecvNick);

		HostID[] remotes = new HostID[1];
		remotes[0] = remote;

		return RmiSend(remotes, rmiContext, __msg ,RmiName_AckSendNewNote,(RmiID)(uint)0x866);
	}
	public bool AckSendNewNote(HostID[] remotes, RmiContext rmiContext ,int nErrorCode,string strRecvNick)
	{
		Message __msg = new Message();
		RmiID __rmiID = (RmiID)(uint)0x866;
		__msg.Write(__rmiID);
		Nettention.Proud.Marshaler.Write(__msg, nErrorCode);
		Nettention.Proud.Marshaler.Write(__msg, strRecvNick);

		return RmiSend(remotes, rmiContext, __msg, RmiName_AckSendNewNote,(RmiID)(uint)0x866);
	}

	/// <summary>
	/// Sends the error code, a long note index and the received TItem. The long goes through the
	/// ProudNet writer like the other scalars, and the item through the WelreTec writer.
	/// </summary>
	public bool AckReceiveNoteItem(HostID remote, RmiContext rmiContext ,int nErrorCode,long llNoteIndex,TItem ReceiveItem)
	{
		Message __msg = new Message();
		RmiID __rmiID = (RmiID)(uint)0x867;
		__msg.Write(__rmiID);
		Nettention.Proud.Marshaler.Write(__msg, nErrorCode);
		Nettention.Proud.Marshaler.Write(__msg, llNoteIndex);
		WelreTec.Marshaler.Write(__msg, ReceiveItem);

		HostID[] remotes = new HostID[1];
		remotes[0] = remote;

		// Uses ID 0x867, the highest ID in this class, and sends to the single host wrapped above.
		return RmiSend(remotes, rmiContext, __msg ,RmiName_AckReceiveNoteItem,(RmiID)(uint)0x867);
	}
}
}
