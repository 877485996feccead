/*
 * Builds and sends outgoing remote calls for message IDs 2060 through 2081, with two overloads for
 * each ID that share that ID. Every method creates a new Message and writes the RmiID first. It
 * then marshals the arguments in parameter order and hands the message to the base RmiSend, along
 * with the matching RmiName_ member and the same ID. The single-host overload wraps its HostID in
 * a one-element array, and the array overload passes its hosts through as given. Numbers and
 * strings go through Nettention.Proud.Marshaler, while game types and lists go through
 * WelreTec.Marshaler, so a receiver must read each field in the same order with the matching
 * reader.
 */
using WelreTec;

namespace Game2Client
{
public partial class Proxy : Nettention.Proud.RmiProxy {
	/// <summary>
	/// ID 2060 writes an int object id, a short param index and then two floats. Because
	/// sParamIndex is a short, the library's short overload writes it. A receiver that reads an int
	/// at that point would misread the two floats that follow.
	/// </summary>
	public bool NtcUpdateParamFloatValue2(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,int nObjectID,short sParamIndex,float fValue1,float fValue2)
	{
		Nettention.Proud.Message __msg = new Nettention.Proud.Message();
		// The ID is written into the message here and passed again to RmiSend below. Both casts
		// must name the same number, and so must the array overload. Otherwise the ID in the
		// message and the ID given to RmiSend disagree.
		Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID) 2060;
		// The ID goes first so the receiving side can pick a handler before it reads any argument.
		// How every later field is read depends on that choice.
		__msg.Write(__rmiID);
		// Each Write appends after the previous one, so the order of these calls is the order on
		// the wire. Example: arguments 7, 3, 1.5f and 2.0f are written after ID 2060 as 7 (int), 3
		// (short), 1.5 and then 2.0.
		Nettention.Proud.Marshaler.Write(__msg, nObjectID);
		Nettention.Proud.Marshaler.Write(__msg, sParamIndex);
		Nettention.Proud.Marshaler.Write(__msg, fValue1);
		Nettention.Proud.Marshaler.Write(__msg, fValue2);
		// A single host goes through the same array-based RmiSend as the multicast overload, so
		// each call builds a new one-element array for it.
		Nettention.Proud.HostID[] __remote = new Nettention.Proud.HostID[1];
		__remote[0] = remote;
		// The boolean from RmiSend is returned unchanged. This method adds no retry and no check
		// of its own.
		return RmiSend(__remote,rmiContext,__msg,RmiName_NtcUpdateParamFloatValue2,(Nettention.Proud.RmiID)2060);
	}

	/// <summary>
	/// This multicast form of ID 2060 writes the fields in the same order as the single-host form.
	/// It passes remotes to RmiSend as given, with no null or empty check in this method.
	/// </summary>
	public bool NtcUpdateParamFloatValue2(Nettention.Proud.HostID[] remotes,Nettention.Proud.RmiContext rmiContext,int nObjectID,short sParamIndex,float fValue1,float fValue2)
	{
		Nettention.Proud.Message __msg = new Nettention.Proud.Message();
		Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID) 2060;
		__msg.Write(__rmiID);
		Nettention.Proud.Marshaler.Write(__msg, nObjectID);
		Nettention.Proud.Marshaler.Write(__msg, sParamIndex);
		Nettention.Proud.Marshaler.Write(__msg, fValue1);
		Nettention.Proud.Marshaler.Write(__msg, fValue2);
		// The message is built once, and the whole hosts array goes into one RmiSend call rather
		// than one send per host.
		return RmiSend(remotes,rmiContext,__msg,RmiName_NtcUpdateParamFloatValue2,(Nettention.Proud.RmiID)2060);
	}

	/// <summary>
	/// ID 2061 starts with a long character serial, where 2060 starts with an int object id. It
	/// then writes a short param index and one int value. Example: 5, 2 and 100 are written after
	/// ID 2061 as 5 (long), 2 (short) and 100 (int).
	/// </summary>
	public bool NtcUpdateCharacterParam(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,long snCharacter,short sParamIndex,int nValue1)
	{
		Nettention.Proud.Message __msg = new Nettention.Proud.Message();
		Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID) 2061;
		__msg.Write(__rmiID);
		Nettention.Proud.Marshaler.Write(__msg, snCharacter);
		Nettention.Proud.Marshaler.Write(__msg, sParamIndex);
		Nettention.Proud.Marshaler.Write(__msg, nValue1);
		Nettention.Proud.HostID[] __remote = new Nettention.Proud.HostID[1];
		__remote[0] = remote;
		return RmiSend(__remote,rmiContext,__msg,RmiName_NtcUpdateCharacterParam,(Nettention.Proud.RmiID)2061);
	}

	/// <summary>
	/// This has the same layout as the single-host overload of 2061. If a parameter type changes in
	/// one overload but not the other, the same ID ends up with two layouts.
	/// </summary>
	public bool NtcUpdateCharacterParam(Nettention.Proud.HostID[] remotes,Nettention.Proud.RmiContext rmiContext,long snCharacter,short sParamIndex,int nValue1)
	{
		Nettention.Proud.Message __msg = new Nettention.Proud.Message();
		Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID) 2061;
		__msg.Write(__rmiID);
		Nettention.Proud.Marshaler.Write(__msg, snCharacter);
		Nettention.Proud.Marshaler.Write(__msg, sParamIndex);
		Nettention.Proud.Marshaler.Write(__msg, nValue1);
		return RmiSend(remotes,rmiContext,__msg,RmiName_NtcUpdateCharacterParam,(Nettention.Proud.RmiID)2061);
	}

	/// <summary>
	/// The list is serialized by WelreTec.Marshaler, not the library marshaler, because TRewardItem
	/// is a game type. Any element layout is defined there, so changing TRewardItem changes this
	/// message.
	/// </summary>
	public bool NtcStageClearRewardItem(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,System.Collections.Generic.List<TRewardItem>vecRewardItem)
	{
		Nettention.Proud.Message __msg = new Nettention.Proud.Message();
		Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID) 2062;
		__msg.Write(__rmiID);
		// Both overloads of this ID pass the list straight through. An empty list or a null list
		// is handled however WelreTec.Marshaler handles it, since nothing is checked here.
		WelreTec.Marshaler.Write(__msg, vecRewardItem);
		// After the list is written, the send path is the same as in every other single-host
		// method: a one-element array, then RmiSend with ID 2062.
		Nettention.Proud.HostID[] __remote = new Nettention.Proud.HostID[1];
		__remote[0] = remote;
		return RmiSend(__remote,rmiContext,__msg,RmiName_NtcStageClearRewardItem,(Nettention.Proud.RmiID)2062);
	}

	/// <summary>
	/// This multicast form of ID 2062 writes the same single list field as the single-host
	/// overload, with no error code in front of it.
	/// </summary>
	public bool NtcStageClearRewardItem(Nettention.Proud.HostID[] remotes,Nettention.Proud.RmiContext rmiContext,System.Collections.Generic.List<TRewardItem>vecRewardItem)
	{
		Nettention.Proud.Message __msg = new Nettention.Proud.Message();
		Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID) 2062;
		__msg.Write(__rmiID);
		WelreTec.Marshaler.Write(__msg, vecRewardItem);
		return RmiSend(remotes,rmiContext,__msg,RmiName_NtcStageClearRewardItem,(Nettention.Proud.RmiID)2062);
	}

	/// <summary>
	/// The ID 2063 reply writes an int error code and then a TItem through WelreTec.Marshaler. The
	/// item is written whatever nErrorCode holds, so a receiver must read both fields even when the
	/// code signals failure.
	/// </summary>
	public bool AckAcquireRewardItem(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,int nErrorCode,TItem RewardItem)
	{
		Nettention.Proud.Message __msg = new Nettention.Proud.Message();
		Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID) 2063;
		__msg.Write(__rmiID);
		Nettention.Proud.Marshaler.Write(__msg, nErrorCode);
		WelreTec.Marshaler.Write(__msg, RewardItem);
		Nettention.Proud.HostID[] __remote = new Nettention.Proud.HostID[1];
		__remote[0] = remote;
		return RmiSend(__remote,rmiContext,__msg,RmiName_AckAcquireRewardItem,(Nettention.Proud.RmiID)2063);
	}

	/// <summary>
	/// This multicast form of 2063 keeps the same two fields in the same order: the error code
	/// first, then the TItem.
	/// </summary>
	public bool AckAcquireRewardItem(Nettention.Proud.HostID[] remotes,Nettention.Proud.RmiContext rmiContext,int nErrorCode,TItem RewardItem)
	{
		Nettention.Proud.Message __msg = new Nettention.Proud.Message();
		Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID) 2063;
		__msg.Write(__rmiID);
		Nettention.Proud.Marshaler.Write(__msg, nErrorCode);
		WelreTec.Marshaler.Write(__msg, RewardItem);
		return RmiSend(remotes,rmiContext,__msg,RmiName_AckAcquireRewardItem,(Nettention.Proud.RmiID)2063);
	}

	/// <summary>
	/// ID 2064 sends two ints, the selecting object's id and then the slot index. Both have the
	/// same type, so the receiver tells them apart only by position, and swapping the arguments
	/// would not be caught at compile time.
	/// </summary>
	public bool NtcSelectRewardItem(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,int nSelecterObjectID,int nSelectSlotIdx)
	{
		Nettention.Proud.Message __msg = new Nettention.Proud.Message();
		Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID) 2064;
		__msg.Write(__rmiID);
		Nettention.Proud.Marshaler.Write(__msg, nSelecterObjectID);
		Nettention.Proud.Marshaler.Write(__msg, nSelectSlotIdx);
		Nettention.Proud.HostID[] __remote = new Nettention.Proud.HostID[1];
		__remote[0] = remote;
		return RmiSend(__remote,rmiContext,__msg,RmiName_NtcSelectRewardItem,(Nettention.Proud.RmiID)2064);
	}

	/// <summary>
	/// This multicast form of 2064 writes the same two ints, selecting object id first and slot
	/// index second.
	/// </summary>
	public bool NtcSelectRewardItem(Nettention.Proud.HostID[] remotes,Nettention.Proud.RmiContext rmiContext,int nSelecterObjectID,int nSelectSlotIdx)
	{
		Nettention.Proud.Message __msg = new Nettention.Proud.Message();
		Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID) 2064;
		__msg.Write(__rmiID);
		Nettention.Proud.Marshaler.Write(__msg, nSelecterObjectID);
		Nettention.Proud.Marshaler.Write(__msg, nSelectSlotIdx);
		return RmiSend(remotes,rmiContext,__msg,RmiName_NtcSelectRewardItem,(Nettention.Proud.RmiID)2064);
	}

	/// <summary>
	/// ID 2065 pairs an int object id with a TObjectData written by WelreTec.Marshaler. The wire
	/// layout of this message therefore depends on that type's serializer as well as on this
	/// method.
	/// </summary>
	public bool NtcUpdateObjectData(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,int nObjectID,TObjectData UpdateObjectData)
	{
		Nettention.Proud.Message __msg = new Nettention.Proud.Message();
		Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID) 2065;
		__msg.Write(__rmiID);
		Nettention.Proud.Marshaler.Write(__msg, nObjectID);
		WelreTec.Marshaler.Write(__msg, UpdateObjectData);
		Nettention.Proud.HostID[] __remote = new Nettention.Proud.HostID[1];
		__remote[0] = remote;
		return RmiSend(__remote,rmiContext,__msg,RmiName_NtcUpdateObjectData,(Nettention.Proud.RmiID)2065);
	}

	/// <summary>
	/// This multicast form of 2065 mixes the two marshalers in the same way: library marshaler for
	/// the id, WelreTec.Marshaler for the object data.
	/// </summary>
	public bool NtcUpdateObjectData(Nettention.Proud.HostID[] remotes,Nettention.Proud.RmiContext rmiContext,int nObjectID,TObjectData UpdateObjectData)
	{
		Nettention.Proud.Message __msg = new Nettention.Proud.Message();
		Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID) 2065;
		__msg.Write(__rmiID);
		Nettention.Proud.Marshaler.Write(__msg, nObjectID);
		WelreTec.Marshaler.Write(__msg, UpdateObjectData);
		return RmiSend(remotes,rmiContext,__msg,RmiName_NtcUpdateObjectData,(Nettention.Proud.RmiID)2065);
	}

	/// <summary>
	/// The ID 2066 reply writes an error code and a new zone id as two ints. The zone id is sent
	/// whatever the error code holds, so the receiver decides whether to use it.
	/// </summary>
	public bool AckForcedMove2Town(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,int nErrorCode,int nNewZoneTID)
	{
		Nettention.Proud.Message __msg = new Nettention.Proud.Message();
		Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID) 2066;
		__msg.Write(__rmiID);
		Nettention.Proud.Marshaler.Write(__msg, nErrorCode);
		Nettention.Proud.Marshaler.Write(__msg, nNewZoneTID);
		Nettention.Proud.HostID[] __remote = new Nettention.Proud.HostID[1];
		__remote[0] = remote;
		return RmiSend(__remote,rmiContext,__msg,RmiName_AckForcedMove2Town,(Nettention.Proud.RmiID)2066);
	}

	/// <summary>
	/// This multicast form of 2066 writes the same two ints in the same order, error code first.
	/// </summary>
	public bool AckForcedMove2Town(Nettention.Proud.HostID[] remotes,Nettention.Proud.RmiContext rmiContext,int nErrorCode,int nNewZoneTID)
	{
		Nettention.Proud.Message __msg = new Nettention.Proud.Message();
		Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID) 2066;
		__msg.Write(__rmiID);
		Nettention.Proud.Marshaler.Write(__msg, nErrorCode);
		Nettention.Proud.Marshaler.Write(__msg, nNewZoneTID);
		return RmiSend(remotes,rmiContext,__msg,RmiName_AckForcedMove2Town,(Nettention.Proud.RmiID)2066);
	}

	/// <summary>
	/// ID 2067 starts with an sbyte sub type, which the library's sbyte overload writes. nCoolTime
	/// follows as an int, with no unit conversion or range check in this method.
	/// </summary>
	public bool NtcStartItemCoolTime(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,sbyte cSubType,int nCoolTime)
	{
		Nettention.Proud.Message __msg = new Nettention.Proud.Message();
		Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID) 2067;
		__msg.Write(__rmiID);
		Nettention.Proud.Marshaler.Write(__msg, cSubType);
		Nettention.Proud.Marshaler.Write(__msg, nCoolTime);
		Nettention.Proud.HostID[] __remote = new Nettention.Proud.HostID[1];
		__remote[0] = remote;
		return RmiSend(__remote,rmiContext,__msg,RmiName_NtcStartItemCoolTime,(Nettention.Proud.RmiID)2067);
	}

	/// <summary>
	/// This multicast form of 2067 writes the same sbyte then int, so receivers of either overload
	/// read one layout.
	/// </summary>
	public bool NtcStartItemCoolTime(Nettention.Proud.HostID[] remotes,Nettention.Proud.RmiContext rmiContext,sbyte cSubType,int nCoolTime)
	{
		Nettention.Proud.Message __msg = new Nettention.Proud.Message();
		Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID) 2067;
		__msg.Write(__rmiID);
		Nettention.Proud.Marshaler.Write(__msg, cSubType);
		Nettention.Proud.Marshaler.Write(__msg, nCoolTime);
		return RmiSend(remotes,rmiContext,__msg,RmiName_NtcStartItemCoolTime,(Nettention.Proud.RmiID)2067);
	}

	/// <summary>
	/// ID 2068 carries only the sbyte sub type. Nothing in this method records which cool times
	/// 2067 started, so any pairing of the two messages is left to the receiver.
	/// </summary>
	public bool NtcEndItemCoolTime(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,sbyte cSubType)
	{
		Nettention.Proud.Message __msg = new Nettention.Proud.Message();
		Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID) 2068;
		__msg.Write(__rmiID);
		Nettention.Proud.Marshaler.Write(__msg, cSubType);
		Nettention.Proud.HostID[] __remote = new Nettention.Proud.HostID[1];
		__remote[0] = remote;
		return RmiSend(__remote,rmiContext,__msg,RmiName_NtcEndItemCoolTime,(Nettention.Proud.RmiID)2068);
	}

	/// <summary>
	/// This multicast form of 2068 also writes only the sbyte after the ID.
	/// </summary>
	public bool NtcEndItemCoolTime(Nettention.Proud.HostID[] remotes,Nettention.Proud.RmiContext rmiContext,sbyte cSubType)
	{
		Nettention.Proud.Message __msg = new Nettention.Proud.Message();
		Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID) 2068;
		__msg.Write(__rmiID);
		Nettention.Proud.Marshaler.Write(__msg, cSubType);
		return RmiSend(remotes,rmiContext,__msg,RmiName_NtcEndItemCoolTime,(Nettention.Proud.RmiID)2068);
	}

	/// <summary>
	/// ID 2069 writes one int, nWaitSeconds, exactly as given. A zero or negative value is not
	/// filtered in this method.
	/// </summary>
	public bool NtcOverLimitTime(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,int nWaitSeconds)
	{
		Nettention.Proud.Message __msg = new Nettention.Proud.Message();
		Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID) 2069;
		__msg.Write(__rmiID);
		Nettention.Proud.Marshaler.Write(__msg, nWaitSeconds);
		Nettention.Proud.HostID[] __remote = new Nettention.Proud.HostID[1];
		__remote[0] = remote;
		return RmiSend(__remote,rmiContext,__msg,RmiName_NtcOverLimitTime,(Nettention.Proud.RmiID)2069);
	}

	/// <summary>
	/// This multicast form of 2069 writes the same single int after the ID.
	/// </summary>
	public bool NtcOverLimitTime(Nettention.Proud.HostID[] remotes,Nettention.Proud.RmiContext rmiContext,int nWaitSeconds)
	{
		Nettention.Proud.Message __msg = new Nettention.Proud.Message();
		Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID) 2069;
		__msg.Write(__rmiID);
		Nettention.Proud.Marshaler.Write(__msg, nWaitSeconds);
		return RmiSend(remotes,rmiContext,__msg,RmiName_NtcOverLimitTime,(Nettention.Proud.RmiID)2069);
	}

	/// <summary>
	/// ID 2070 sends a single TQuickSlot after the error code, while 2071 below sends a list of
	/// them. Both write the slot data with WelreTec.Marshaler.
	/// </summary>
	public bool AckQuickSlotUpdate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,int nErrorCode,TQuickSlot QuickSlot)
	{
		Nettention.Proud.Message __msg = new Nettention.Proud.Message();
		Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID) 2070;
		__msg.Write(__rmiID);
		Nettention.Proud.Marshaler.Write(__msg, nErrorCode);
		// The slot is written whatever nErrorCode holds, as with the other Ack methods in this
		// block.
		WelreTec.Marshaler.Write(__msg, QuickSlot);
		Nettention.Proud.HostID[] __remote = new Nettention.Proud.HostID[1];
		__remote[0] = remote;
		return RmiSend(__remote,rmiContext,__msg,RmiName_AckQuickSlotUpdate,(Nettention.Proud.RmiID)2070);
	}

	/// <summary>
	/// This multicast form of 2070 writes the error code first and the single slot second.
	/// </summary>
	public bool AckQuickSlotUpdate(Nettention.Proud.HostID[] remotes,Nettention.Proud.RmiContext rmiContext,int nErrorCode,TQuickSlot QuickSlot)
	{
		Nettention.Proud.Message __msg = new Nettention.Proud.Message();
		Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID) 2070;
		__msg.Write(__rmiID);
		Nettention.Proud.Marshaler.Write(__msg, nErrorCode);
		WelreTec.Marshaler.Write(__msg, QuickSlot);
		return RmiSend(remotes,rmiContext,__msg,RmiName_AckQuickSlotUpdate,(Nettention.Proud.RmiID)2070);
	}

	/// <summary>
	/// ID 2071 is the list version of the quick slot reply. An empty list is handed to
	/// WelreTec.Marshaler like any other, with no check in this method.
	/// </summary>
	public bool AckQuickSlotUpdateAll(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,int nErrorCode,System.Collections.Generic.List<TQuickSlot>vecQuickSlot)
	{
		Nettention.Proud.Message __msg = new Nettention.Proud.Message();
		Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID) 2071;
		__msg.Write(__rmiID);
		Nettention.Proud.Marshaler.Write(__msg, nErrorCode);
		// The error code goes first and the list second, so a receiver must read the int before
		// handing the rest of the message to the list reader.
		WelreTec.Marshaler.Write(__msg, vecQuickSlot);
		Nettention.Proud.HostID[] __remote = new Nettention.Proud.HostID[1];
		__remote[0] = remote;
		return RmiSend(__remote,rmiContext,__msg,RmiName_AckQuickSlotUpdateAll,(Nettention.Proud.RmiID)2071);
	}

	/// <summary>
	/// This multicast form of 2071 writes the same error code and list, in the same order.
	/// </summary>
	public bool AckQuickSlotUpdateAll(Nettention.Proud.HostID[] remotes,Nettention.Proud.RmiContext rmiContext,int nErrorCode,System.Collections.Generic.List<TQuickSlot>vecQuickSlot)
	{
		Nettention.Proud.Message __msg = new Nettention.Proud.Message();
		Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID) 2071;
		__msg.Write(__rmiID);
		Nettention.Proud.Marshaler.Write(__msg, nErrorCode);
		WelreTec.Marshaler.Write(__msg, vecQuickSlot);
		return RmiSend(remotes,rmiContext,__msg,RmiName_AckQuickSlotUpdateAll,(Nettention.Proud.RmiID)2071);
	}

	/// <summary>
	/// The skill list is a plain List of int but is still written through WelreTec.Marshaler. The
	/// receiver must use the matching list reader, not a single-int read.
	/// </summary>
	public bool NtcJoinerSkillData(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,System.Collections.Generic.List<int>vecLearnedSkill)
	{
		Nettention.Proud.Message __msg = new Nettention.Proud.Message();
		Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID) 2072;
		__msg.Write(__rmiID);
		// Only the list follows the ID, with no error code in front of it. Any element count on
		// the wire comes from WelreTec.Marshaler's list format, not from this method.
		WelreTec.Marshaler.Write(__msg, vecLearnedSkill);
		Nettention.Proud.HostID[] __remote = new Nettention.Proud.HostID[1];
		__remote[0] = remote;
		return RmiSend(__remote,rmiContext,__msg,RmiName_NtcJoinerSkillData,(Nettention.Proud.RmiID)2072);
	}

	/// <summary>
	/// This multicast form of 2072 writes the same single list of learned skill ids.
	/// </summary>
	public bool NtcJoinerSkillData(Nettention.Proud.HostID[] remotes,Nettention.Proud.RmiContext rmiContext,System.Collections.Generic.List<int>vecLearnedSkill)
	{
		Nettention.Proud.Message __msg = new Nettention.Proud.Message();
		Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID) 2072;
		__msg.Write(__rmiID);
		WelreTec.Marshaler.Write(__msg, vecLearnedSkill);
		return RmiSend(remotes,rmiContext,__msg,RmiName_NtcJoinerSkillData,(Nettention.Proud.RmiID)2072);
	}

	/// <summary>
	/// The ID 2073 reply holds only an int error code. It has the same shape as the single-int
	/// payload of 2069, so the receiver can tell the two apart only by ID.
	/// </summary>
	public bool AckForcedZoneClear(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,int nErrorCode)
	{
		Nettention.Proud.Message __msg = new Nettention.Proud.Message();
		Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID) 2073;
		__msg.Write(__rmiID);
		Nettention.Proud.Marshaler.Write(__msg, nErrorCode);
		Nettention.Proud.HostID[] __remote = new Nettention.Proud.HostID[1];
		__remote[0] = remote;
		return RmiSend(__remote,rmiContext,__msg,RmiName_AckForcedZoneClear,(Nettention.Proud.RmiID)2073);
	}

	/// <summary>
	/// This multicast form of 2073 writes only the error code after the ID.
	/// </summary>
	public bool AckForcedZoneClear(Nettention.Proud.HostID[] remotes,Nettention.Proud.RmiContext rmiContext,int nErrorCode)
	{
		Nettention.Proud.Message __msg = new Nettention.Proud.Message();
		Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID) 2073;
		__msg.Write(__rmiID);
		Nettention.Proud.Marshaler.Write(__msg, nErrorCode);
		return RmiSend(remotes,rmiContext,__msg,RmiName_AckForcedZoneClear,(Nettention.Proud.RmiID)2073);
	}

	/// <summary>
	/// ID 2074 writes five fields in this order: int object id, int TID, sbyte buff type, int param
	/// index, float value. Unlike 2060, 2061 and 2075, the param index here is an int, so a reader
	/// shared with those messages would misread it.
	/// </summary>
	public bool UpdateStatusParamIndexWithStatusTID(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,int nObjectID,int nTransposerTID,sbyte cBuffType,int nParamIndex,float fValue)
	{
		Nettention.Proud.Message __msg = new Nettention.Proud.Message();
		Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID) 2074;
		__msg.Write(__rmiID);
		Nettention.Proud.Marshaler.Write(__msg, nObjectID);
		Nettention.Proud.Marshaler.Write(__msg, nTransposerTID);
		Nettention.Proud.Marshaler.Write(__msg, cBuffType);
		Nettention.Proud.Marshaler.Write(__msg, nParamIndex);
		Nettention.Proud.Marshaler.Write(__msg, fValue);
		Nettention.Proud.HostID[] __remote = new Nettention.Proud.HostID[1];
		__remote[0] = remote;
		return RmiSend(__remote,rmiContext,__msg,RmiName_UpdateStatusParamIndexWithStatusTID,(Nettention.Proud.RmiID)2074);
	}

	/// <summary>
	/// This multicast form of 2074 keeps the same five fields and the same int param index.
	/// </summary>
	public bool UpdateStatusParamIndexWithStatusTID(Nettention.Proud.HostID[] remotes,Nettention.Proud.RmiContext rmiContext,int nObjectID,int nTransposerTID,sbyte cBuffType,int nParamIndex,float fValue)
	{
		Nettention.Proud.Message __msg = new Nettention.Proud.Message();
		Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID) 2074;
		__msg.Write(__rmiID);
		Nettention.Proud.Marshaler.Write(__msg, nObjectID);
		Nettention.Proud.Marshaler.Write(__msg, nTransposerTID);
		Nettention.Proud.Marshaler.Write(__msg, cBuffType);
		Nettention.Proud.Marshaler.Write(__msg, nParamIndex);
		Nettention.Proud.Marshaler.Write(__msg, fValue);
		return RmiSend(remotes,rmiContext,__msg,RmiName_UpdateStatusParamIndexWithStatusTID,(Nettention.Proud.RmiID)2074);
	}

	/// <summary>
	/// ID 2075 writes four fields in this order: int object id, int status TID, short param index,
	/// int value. Example: 9, 40, 1 and 250 are written after ID 2075 as three ints around a short,
	/// in that order.
	/// </summary>
	public bool NtcUpdateParamIntValue1WithStatusTID(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,int nObjectID,int nStatusTID,short sParamIndex,int nValue1)
	{
		Nettention.Proud.Message __msg = new Nettention.Proud.Message();
		Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID) 2075;
		__msg.Write(__rmiID);
		Nettention.Proud.Marshaler.Write(__msg, nObjectID);
		Nettention.Proud.Marshaler.Write(__msg, nStatusTID);
		Nettention.Proud.Marshaler.Write(__msg, sParamIndex);
		Nettention.Proud.Marshaler.Write(__msg, nValue1);
		Nettention.Proud.HostID[] __remote = new Nettention.Proud.HostID[1];
		__remote[0] = remote;
		return RmiSend(__remote,rmiContext,__msg,RmiName_NtcUpdateParamIntValue1WithStatusTID,(Nettention.Proud.RmiID)2075);
	}

	/// <summary>
	/// This multicast form of 2075 writes the same four fields, with the short index third.
	/// </summary>
	public bool NtcUpdateParamIntValue1WithStatusTID(Nettention.Proud.HostID[] remotes,Nettention.Proud.RmiContext rmiContext,int nObjectID,int nStatusTID,short sParamIndex,int nValue1)
	{
		Nettention.Proud.Message __msg = new Nettention.Proud.Message();
		Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID) 2075;
		__msg.Write(__rmiID);
		Nettention.Proud.Marshaler.Write(__msg, nObjectID);
		Nettention.Proud.Marshaler.Write(__msg, nStatusTID);
		Nettention.Proud.Marshaler.Write(__msg, sParamIndex);
		Nettention.Proud.Marshaler.Write(__msg, nValue1);
		return RmiSend(remotes,rmiContext,__msg,RmiName_NtcUpdateParamIntValue1WithStatusTID,(Nettention.Proud.RmiID)2075);
	}

	/// <summary>
	/// ID 2076 writes an sbyte type, a string and then two ints. The library marshaler writes the
	/// string, so its length encoding and any null handling are the library's.
	/// </summary>
	public bool NtcSpecificMessage(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,sbyte cType,string strMessage,int nFirstValue,int nSecondValue)
	{
		Nettention.Proud.Message __msg = new Nettention.Proud.Message();
		Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID) 2076;
		__msg.Write(__rmiID);
		Nettention.Proud.Marshaler.Write(__msg, cType);
		Nettention.Proud.Marshaler.Write(__msg, strMessage);
		Nettention.Proud.Marshaler.Write(__msg, nFirstValue);
		Nettention.Proud.Marshaler.Write(__msg, nSecondValue);
		Nettention.Proud.HostID[] __remote = new Nettention.Proud.HostID[1];
		__remote[0] = remote;
		return RmiSend(__remote,rmiContext,__msg,RmiName_NtcSpecificMessage,(Nettention.Proud.RmiID)2076);
	}

	/// <summary>
	/// This multicast form of 2076 writes the string in the same position, after the sbyte and
	/// before the two ints.
	/// </summary>
	public bool NtcSpecificMessage(Nettention.Proud.HostID[] remotes,Nettention.Proud.RmiContext rmiContext,sbyte cType,string strMessage,int nFirstValue,int nSecondValue)
	{
		Nettention.Proud.Message __msg = new Nettention.Proud.Message();
		Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID) 2076;
		__msg.Write(__rmiID);
		Nettention.Proud.Marshaler.Write(__msg, cType);
		Nettention.Proud.Marshaler.Write(__msg, strMessage);
		Nettention.Proud.Marshaler.Write(__msg, nFirstValue);
		Nettention.Proud.Marshaler.Write(__msg, nSecondValue);
		return RmiSend(remotes,rmiContext,__msg,RmiName_NtcSpecificMessage,(Nettention.Proud.RmiID)2076);
	}

	/// <summary>
	/// The ID 2077 reply writes the error code, then the object id, then the sub state as a short.
	/// A receiver must read two ints and then a short.
	/// </summary>
	public bool AckObjectChangeState(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,int nErrorCode,int nObjectID,short sObjectSubState)
	{
		Nettention.Proud.Message __msg = new Nettention.Proud.Message();
		Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID) 2077;
		__msg.Write(__rmiID);
		Nettention.Proud.Marshaler.Write(__msg, nErrorCode);
		Nettention.Proud.Marshaler.Write(__msg, nObjectID);
		Nettention.Proud.Marshaler.Write(__msg, sObjectSubState);
		Nettention.Proud.HostID[] __remote = new Nettention.Proud.HostID[1];
		__remote[0] = remote;
		return RmiSend(__remote,rmiContext,__msg,RmiName_AckObjectChangeState,(Nettention.Proud.RmiID)2077);
	}

	/// <summary>
	/// This multicast form of 2077 keeps the same int, int, short layout.
	/// </summary>
	public bool AckObjectChangeState(Nettention.Proud.HostID[] remotes,Nettention.Proud.RmiContext rmiContext,int nErrorCode,int nObjectID,short sObjectSubState)
	{
		Nettention.Proud.Message __msg = new Nettention.Proud.Message();
		Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID) 2077;
		__msg.Write(__rmiID);
		Nettention.Proud.Marshaler.Write(__msg, nErrorCode);
		Nettention.Proud.Marshaler.Write(__msg, nObjectID);
		Nettention.Proud.Marshaler.Write(__msg, sObjectSubState);
		return RmiSend(remotes,rmiContext,__msg,RmiName_AckObjectChangeState,(Nettention.Proud.RmiID)2077);
	}

	/// <summary>
	/// IDs 2078 and 2079 take the same parameters, an error code and a TBuddy list, and differ only
	/// in the ID and the RmiName_ member they pass. The receiver tells them apart by ID alone.
	/// </summary>
	public bool AckFriendsInfoKaTok(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,int nErrorCode,System.Collections.Generic.List<TBuddy>vecTotalFriend)
	{
		Nettention.Proud.Message __msg = new Nettention.Proud.Message();
		Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID) 2078;
		__msg.Write(__rmiID);
		Nettention.Proud.Marshaler.Write(__msg, nErrorCode);
		WelreTec.Marshaler.Write(__msg, vecTotalFriend);
		Nettention.Proud.HostID[] __remote = new Nettention.Proud.HostID[1];
		__remote[0] = remote;
		return RmiSend(__remote,rmiContext,__msg,RmiName_AckFriendsInfoKaTok,(Nettention.Proud.RmiID)2078);
	}

	/// <summary>
	/// This multicast form of 2078 writes the same error code and TBuddy list.
	/// </summary>
	public bool AckFriendsInfoKaTok(Nettention.Proud.HostID[] remotes,Nettention.Proud.RmiContext rmiContext,int nErrorCode,System.Collections.Generic.List<TBuddy>vecTotalFriend)
	{
		Nettention.Proud.Message __msg = new Nettention.Proud.Message();
		Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID) 2078;
		__msg.Write(__rmiID);
		Nettention.Proud.Marshaler.Write(__msg, nErrorCode);
		WelreTec.Marshaler.Write(__msg, vecTotalFriend);
		return RmiSend(remotes,rmiContext,__msg,RmiName_AckFriendsInfoKaTok,(Nettention.Proud.RmiID)2078);
	}

	/// <summary>
	/// Apart from ID 2079 and its own RmiName_ member, this body matches the 2078 method above. A
	/// change to the TBuddy serializer therefore changes both messages.
	/// </summary>
	public bool AckFriendsInfoBuddy(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,int nErrorCode,System.Collections.Generic.List<TBuddy>vecTotalFriend)
	{
		Nettention.Proud.Message __msg = new Nettention.Proud.Message();
		Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID) 2079;
		__msg.Write(__rmiID);
		Nettention.Proud.Marshaler.Write(__msg, nErrorCode);
		WelreTec.Marshaler.Write(__msg, vecTotalFriend);
		Nettention.Proud.HostID[] __remote = new Nettention.Proud.HostID[1];
		__remote[0] = remote;
		return RmiSend(__remote,rmiContext,__msg,RmiName_AckFriendsInfoBuddy,(Nettention.Proud.RmiID)2079);
	}

	/// <summary>
	/// This multicast form of 2079 writes the same two fields as the 2078 methods, under ID 2079.
	/// </summary>
	public bool AckFriendsInfoBuddy(Nettention.Proud.HostID[] remotes,Nettention.Proud.RmiContext rmiContext,int nErrorCode,System.Collections.Generic.List<TBuddy>vecTotalFriend)
	{
		Nettention.Proud.Message __msg = new Nettention.Proud.Message();
		Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID) 2079;
		__msg.Write(__rmiID);
		Nettention.Proud.Marshaler.Write(__msg, nErrorCode);
		WelreTec.Marshaler.Write(__msg, vecTotalFriend);
		return RmiSend(remotes,rmiContext,__msg,RmiName_AckFriendsInfoBuddy,(Nettention.Proud.RmiID)2079);
	}

	/// <summary>
	/// The payload is an error code followed by a TFriendScore list written through
	/// WelreTec.Marshaler.
	/// </summary>
	public bool AckPrevWeekScore(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,int nErrorCode,System.Collections.Generic.List<TFriendScore>vecFriendScore)
	{
		Nettention.Proud.Message __msg = new Nettention.Proud.Message();
		Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID) 2080;
		__msg.Write(__rmiID);
		Nettention.Proud.Marshaler.Write(__msg, nErrorCode);
		WelreTec.Marshaler.Write(__msg, vecFriendScore);
		Nettention.Proud.HostID[] __remote = new Nettention.Proud.HostID[1];
		__remote[0] = remote;
		return RmiSend(__remote,rmiContext,__msg,RmiName_AckPrevWeekScore,(Nettention.Proud.RmiID)2080);
	}

	/// <summary>
	/// This multicast form of 2080 writes the error code and then the TFriendScore list, the same
	/// as the single-host form.
	/// </summary>
	public bool AckPrevWeekScore(Nettention.Proud.HostID[] remotes,Nettention.Proud.RmiContext rmiContext,int nErrorCode,System.Collections.Generic.List<TFriendScore>vecFriendScore)
	{
		Nettention.Proud.Message __msg = new Nettention.Proud.Message();
		Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID) 2080;
		__msg.Write(__rmiID);
		Nettention.Proud.Marshaler.Write(__msg, nErrorCode);
		WelreTec.Marshaler.Write(__msg, vecFriendScore);
		return RmiSend(remotes,rmiContext,__msg,RmiName_AckPrevWeekScore,(Nettention.Proud.RmiID)2080);
	}

	/// <summary>
	/// ID 2081 is the last ID in this block. It writes two ints, remaining time and then heart
	/// count, and passes them through with no check.
	/// </summary>
	public bool NtcStartHeart(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,int nRemainTime,int nHeart)
	{
		Nettention.Proud.Message __msg = new Nettention.Proud.Message();
		Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID) 2081;
		__msg.Write(__rmiID);
		Nettention.Proud.Marshaler.Write(__msg, nRemainTime);
		Nettention.Proud.Marshaler.Write(__msg, nHeart);
		Nettention.Proud.HostID[] __remote = new Nettention.Proud.HostID[1];
		__remote[0] = remote;
		return RmiSend(__remote,rmiContext,__msg,RmiName_NtcStartHeart,(Nettention.Proud.RmiID)2081);
	}

	/// <summary>
	/// This multicast form of 2081 writes the same two ints in the same order, and like every
	/// method here returns RmiSend's result unchanged.
	/// </summary>
	public bool NtcStartHeart(Nettention.Proud.HostID[] remotes,Nettention.Proud.RmiContext rmiContext,int nRemainTime,int nHeart)
	{
		Nettention.Proud.Message __msg = new Nettention.Proud.Message();
		Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID) 2081;
		__msg.Write(__rmiID);
		Nettention.Proud.Marshaler.Write(__msg, nRemainTime);
		Nettention.Proud.Marshaler.Write(__msg, nHeart);
		return RmiSend(remotes,rmiContext,__msg,RmiName_NtcStartHeart,(Nettention.Proud.RmiID)2081);
	}

}
}
