/*
 * Builds remote-call messages and sends them through Nettention.Proud. Each public method creates
 * a fresh Message, writes the call's RmiID from Common first, appends its arguments in parameter
 * order, and passes the message to the inherited RmiSend along with a name string and the same ID.
 * Every call has two overloads: the HostID form wraps its single target in a one-element array,
 * the HostID[] form passes the caller's array straight through, and both return RmiSend's bool.
 * Ints, longs, shorts, bytes, bools and strings go through Proud's Marshaler, while structures and
 * lists go through WelreTec.Marshaler. The class keeps no state between calls except the constant
 * name strings, and the ID list it reports to its base comes from Common.
 */
using System.Collections.Generic;
using Nettention.Proud;


namespace Client2Game
{
/// <summary>
/// Derives from RmiProxy so that the inherited RmiSend does the transmitting, while this class only
/// serializes arguments into a Message. The two overrides at the bottom give the base Common's ID
/// array and its count. Every send method here is independent: no method depends on another having
/// been called first, and none caches a Message between calls.
/// </summary>
public class Proxy : RmiProxy
{
		/// <summary>
		/// These strings are passed as the name argument of RmiSend, beside the numeric ID from
		/// Common. The message body carries only the ID and the marshaled arguments, so editing a
		/// string here changes what the base receives as the call's name but not a single value
		/// written by the Write calls.
		/// </summary>
		private const string RmiName_ReqLogin = "ReqLogin";
		private const string RmiName_First = "ReqLogin";
		private const string RmiName_ReqReLogin = "ReqReLogin";
		private const string RmiName_ReqLoadClientInfo = "ReqLoadClientInfo";
		private const string RmiName_ReqPickupItem = "ReqPickupItem";
		private const string RmiName_ReqDeleteItem = "ReqDeleteItem";
		private const string RmiName_ReqUseItem = "ReqUseItem";
		private const string RmiName_ReqEquipItem = "ReqEquipItem";
		private const string RmiName_ReqReleaseItem = "ReqReleaseItem";
		private const string RmiName_ReqLogout = "ReqLogout";
		private const string RmiName_ReqStageInfo = "ReqStageInfo";
		private const string RmiName_ReqCreateWaitRoom = "ReqCreateWaitRoom";
		private const string RmiName_ReqUpdateWaitRoom = "ReqUpdateWaitRoom";
		private const string RmiName_ReqStartDungeon = "ReqStartDungeon";
		private const string RmiName_ReqEndDungeon = "ReqEndDungeon";
		private const string RmiName_ReqJoinWaitRoom = "ReqJoinWaitRoom";
		private const string RmiName_ReqLeaveWaitRoom = "ReqLeaveWaitRoom";
		private const string RmiName_ReqWaitRoomList = "ReqWaitRoomList";
		private const string RmiName_ReqMoveOutGameSvr = "ReqMoveOutGameSvr";
		private const string RmiName_ReqMoveInGameSvr = "ReqMoveInGameSvr";
		private const string RmiName_ReqLoadStage = "ReqLoadStage";
		private const string RmiName_ReqMoveInStage = "ReqMoveInStage";
		private const string RmiName_ReqMoveOutStage = "ReqMoveOutStage";
		private const string RmiName_ReqMovePos = "ReqMovePos";
		private const string RmiName_ReqMoveOutZone = "ReqMoveOutZone";
		private const string RmiName_ReqLoadZone = "ReqLoadZone";
		private const string RmiName_ReqMoveInZone = "ReqMoveInZone";
		private const string RmiName_ReqChat = "ReqChat";
		private const string RmiName_ReqWhisper = "ReqWhisper";
		private const string RmiName_ReqNpcDie = "ReqNpcDie";
		private const string RmiName_ReqNpcDisappear = "ReqNpcDisappear";
		private const string RmiName_ReqUseSkill = "ReqUseSkill";
		private const string RmiName_ReqLearnSkill = "ReqLearnSkill";
		private const string RmiName_ReqPortal = "ReqPortal";
		private const string RmiName_ReqAttack = "ReqAttack";
		private const string RmiName_ReqDamageCheck = "ReqDamageCheck";
		private const string RmiName_ReqCharDie = "ReqCharDie";
		private const string RmiName_ReqCharResurrection = "ReqCharResurrection";
		private const string RmiName_ReqAcquireRewardItem = "ReqAcquireRewardItem";
		private const string RmiName_ReqStartRewardItemSelect = "ReqStartRewardItemSelect";
		private const string RmiName_ReqForcedMove2Town = "ReqForcedMove2Town";
		private const string RmiName_ReqQuickSlotUpdate = "ReqQuickSlotUpdate";
		private const string RmiName_ReqCheat = "ReqCheat";
		private const string RmiName_ReqForcedZoneClear = "ReqForcedZoneClear";
		private const string RmiName_ReqObjectChangeState = "ReqObjectChangeState";
		private const string RmiName_ReqFriendsInfoKaTok = "ReqFriendsInfoKaTok";
		private const string RmiName_ReqFriendsInfoBuddy = "ReqFriendsInfoBuddy";
		private const string RmiName_ReqPrevWeekScore = "ReqPrevWeekScore";
		private const string RmiName_ReqSendHeart = "ReqSendHeart";
		private const string RmiName_ReqHeartPostInfo = "ReqHeartPostInfo";
		private const string RmiName_ReqGetHeartToPost = "ReqGetHeartToPost";
		private const string RmiName_ReqGetAllHeartToPost = "ReqGetAllHeartToPost";
		private const string RmiName_ReqInValidFriendInfo = "ReqInValidFriendInfo";
		private const string RmiName_ReqInviteFriend = "ReqInviteFriend";
		private const string RmiName_ReqUpdateMessageBlock = "ReqUpdateMessageBlock";
		private const string RmiName_ReqBuyItem = "ReqBuyItem";
		private const string RmiName_ReqSellItem = "ReqSellItem";
		private const string RmiName_ReqWaitRoomInvite = "ReqWaitRoomInvite";
		private const string RmiName_ReqReadyDungeon = "ReqReadyDungeon";
		private const string RmiName_ReqChangeCharacter = "ReqChangeCharacter";
		private const string RmiName_ReqGetWaitroomJoinerState = "ReqGetWaitroomJoinerState";
		private const string RmiName_ReqRemainTimeInitWeekScore = "ReqRemainTimeInitWeekScore";
		private const string RmiName_ReqAttendanceReward = "ReqAttendanceReward";
		private const string RmiName_ReqBuyCashItem = "ReqBuyCashItem";
		private const string RmiName_ReqComboCount = "ReqComboCount";
		private const string RmiName_ReqApplyPreBuff = "ReqApplyPreBuff";
		private const string RmiName_ReqRemovePreBuff = "ReqRemovePreBuff";
		private const string RmiName_ReqNpcDieAfterDisconnect = "ReqNpcDieAfterDisconnect";
		private const string RmiName_ReqKAKAO_Delete = "ReqKAKAO_Delete";
		private const string RmiName_ReqMyBuddyList = "ReqMyBuddyList";
		private const string RmiName_ReqBuddyInformList = "ReqBuddyInformList";
		private const string RmiName_ReqRecommendBuddyList = "ReqRecommendBuddyList";
		private const string RmiName_ReqAcceptBuddy = "ReqAcceptBuddy";
		private const string RmiName_ReqRequestBuddy = "ReqRequestBuddy";
		private const string RmiName_ReqSearchUser = "ReqSearchUser";
		private const string RmiName_ReqCancelBuddy = "ReqCancelBuddy";
		private const string RmiName_ReqDetailBuddy = "ReqDetailBuddy";
		private const string RmiName_ReportDataZone = "ReportDataZone";
		private const string RmiName_ReqChannelNum = "ReqChannelNum";
		private const string RmiName_ReqChangeChannelNum = "ReqChangeChannelNum";
		private const string RmiName_ReqUpgradeItem = "ReqUpgradeItem";
		private const string RmiName_ReqPartyWaitList = "ReqPartyWaitList";
		private const string RmiName_ReqAddPartyWait = "ReqAddPartyWait";
		private const string RmiName_ReqDeletePartyWait = "ReqDeletePartyWait";
		private const string RmiName_ReqQuickParty = "ReqQuickParty";
		private const string RmiName_ReqDenyParty = "ReqDenyParty";
		private const string RmiName_ReqStageCoolTime = "ReqStageCoolTime";
		private const string RmiName_ReqUseRaidTicket = "ReqUseRaidTicket";
		private const string RmiName_ReqNoteList = "ReqNoteList";
		private const string RmiName_ReqSendNewNote = "ReqSendNewNote";
		private const string RmiName_ReqReadNote = "ReqReadNote";
		private const string RmiName_ReqReceiveNoteItem = "ReqReceiveNoteItem";
		private const string RmiName_ReqDeleteNote = "ReqDeleteNote";
		private const string RmiName_ReqPingTime = "ReqPingTime";
		private const string RmiName_ReqBoast = "ReqBoast";
		private const string RmiName_ReqTutorialEnd = "ReqTutorialEnd";
		private const string RmiName_ReqQuestList = "ReqQuestList";
		private const string RmiName_ReqGachaCoupon = "ReqGachaCoupon";
		private const string RmiName_ReqStageClearRewardItem = "ReqStageClearRewardItem";
		private const string RmiName_ReqByPassPaymentButtonState = "ReqByPassPaymentButtonState";
		private const string RmiName_ReqEventWebViewButtonState = "ReqEventWebViewButtonState";
		private const string RmiName_ReqIOSPurchaseGemButtonState = "ReqIOSPurchaseGemButtonState";
		private const string RmiName_ReqIOSCouponButtonState = "ReqIOSCouponButtonState";
		private const string RmiName_ReqUseCoupon = "ReqUseCoupon";
		private const string RmiName_ReqCheckReview = "ReqCheckReview";
		private const string RmiName_ReqBuyIosCashItem = "ReqBuyIosCashItem";
		private const string RmiName_ReqReviewItem = "ReqReviewItem";
		private const string RmiName_ReqUpdateProfilePicture = "ReqUpdateProfilePicture";
		private const string RmiName_ReqUpdatePresentBlock = "ReqUpdatePresentBlock";

/// <summary>
/// Message layout after the RmiID is user ID string, platform code int, nickname string, login key
/// long, in that order. The receiver reads values back sequentially, so reordering these Write
/// calls or changing a parameter's type breaks decoding on the other side even though this side
/// still compiles.
/// </summary>
public bool ReqLogin(HostID remote, RmiContext rmiContext, string strUserID, int nPlatformCode, string strNickname, long i64LoginKey)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqLogin;
	// The ID is written before any argument because it is what identifies which argument layout
	// follows; every method in this class writes its ID at this same position.
	__msg.Write(__rmiID);
	Marshaler.Write(__msg, strUserID);
	Marshaler.Write(__msg, nPlatformCode);
	Marshaler.Write(__msg, strNickname);
	Marshaler.Write(__msg, i64LoginKey);
	// A single target is wrapped in a new one-element array so that both overloads can use the
	// same array-based RmiSend; for a remote H the array passed on is {H}, and a fresh array is
	// allocated on every call.
	HostID[] __sendTo=new HostID[1];
	__sendTo[0]=remote;
	// Common.ReqLogin is passed again beside the name. It is the same value written at the head of
	// the message, and keeping the two identical is what keeps the message body and the ID handed
	// to the base in agreement.
	return base.RmiSend(__sendTo,rmiContext,__msg,RmiName_ReqLogin,Common.ReqLogin);
}
/// <summary>
/// Multicast form: one Message is built and handed to RmiSend together with the caller's remotes
/// array. No length check, copy or filtering happens here, so the array reaches the base exactly as
/// passed, and the byte layout matches the single-target overload.
/// </summary>
public bool ReqLogin(HostID[] remotes, RmiContext rmiContext, string strUserID, int nPlatformCode, string strNickname, long i64LoginKey)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqLogin;
	__msg.Write(__rmiID);
	Marshaler.Write(__msg, strUserID);
	Marshaler.Write(__msg, nPlatformCode);
	Marshaler.Write(__msg, strNickname);
	Marshaler.Write(__msg, i64LoginKey);
	return base.RmiSend(remotes,rmiContext,__msg,RmiName_ReqLogin,Common.ReqLogin);
}
/// <summary>
/// The first four values are the same as in ReqLogin and ReqMoveInGameSvr; two ints, nDoneRmiID
/// then nWaitRmiID, are appended after the login key. Each of the three methods writes its own copy
/// of that prefix, so a change to the prefix in one of them does not carry over to the others.
/// </summary>
public bool ReqReLogin(HostID remote, RmiContext rmiContext, string strUserID, int nPlatformCode, string strNickname, long i64LoginKey, int nDoneRmiID, int nWaitRmiID)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqReLogin;
	__msg.Write(__rmiID);
	Marshaler.Write(__msg, strUserID);
	Marshaler.Write(__msg, nPlatformCode);
	Marshaler.Write(__msg, strNickname);
	Marshaler.Write(__msg, i64LoginKey);
	// nDoneRmiID is written before nWaitRmiID. Both are plain ints, so a call site that swaps the
	// two arguments still compiles and sends them swapped.
	Marshaler.Write(__msg, nDoneRmiID);
	Marshaler.Write(__msg, nWaitRmiID);
	HostID[] __sendTo=new HostID[1];
	__sendTo[0]=remote;
	return base.RmiSend(__sendTo,rmiContext,__msg,RmiName_ReqReLogin,Common.ReqReLogin);
}
/// <summary>
/// Same six values in the same order as the single-target overload; only the set of recipients
/// differs.
/// </summary>
public bool ReqReLogin(HostID[] remotes, RmiContext rmiContext, string strUserID, int nPlatformCode, string strNickname, long i64LoginKey, int nDoneRmiID, int nWaitRmiID)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqReLogin;
	__msg.Write(__rmiID);
	Marshaler.Write(__msg, strUserID);
	Marshaler.Write(__msg, nPlatformCode);
	Marshaler.Write(__msg, strNickname);
	Marshaler.Write(__msg, i64LoginKey);
	Marshaler.Write(__msg, nDoneRmiID);
	Marshaler.Write(__msg, nWaitRmiID);
	return base.RmiSend(remotes,rmiContext,__msg,RmiName_ReqReLogin,Common.ReqReLogin);
}
/// <summary>
/// The nickname is the only argument, so the message is the RmiID followed by one string value
/// written by Proud's Marshaler.
/// </summary>
public bool ReqLoadClientInfo(HostID remote, RmiContext rmiContext, string strNickname)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqLoadClientInfo;
	__msg.Write(__rmiID);
	Marshaler.Write(__msg, strNickname);
	HostID[] __sendTo=new HostID[1];
	__sendTo[0]=remote;
	return base.RmiSend(__sendTo,rmiContext,__msg,RmiName_ReqLoadClientInfo,Common.ReqLoadClientInfo);
}
public bool ReqLoadClientInfo(HostID[] remotes, RmiContext rmiContext, string strNickname)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqLoadClientInfo;
	__msg.Write(__rmiID);
	Marshaler.Write(__msg, strNickname);
	return base.RmiSend(remotes,rmiContext,__msg,RmiName_ReqLoadClientInfo,Common.ReqLoadClientInfo);
}
/// <summary>
/// The object is named by an int here, while the item calls below take a long UUID. The two kinds
/// of identifier go through different Write overloads, so they are not interchangeable on the wire
/// even when their numeric values look alike.
/// </summary>
public bool ReqPickupItem(HostID remote, RmiContext rmiContext, int nObjectID)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqPickupItem;
	__msg.Write(__rmiID);
	Marshaler.Write(__msg, nObjectID);
	HostID[] __sendTo=new HostID[1];
	__sendTo[0]=remote;
	return base.RmiSend(__sendTo,rmiContext,__msg,RmiName_ReqPickupItem,Common.ReqPickupItem);
}
public bool ReqPickupItem(HostID[] remotes, RmiContext rmiContext, int nObjectID)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqPickupItem;
	__msg.Write(__rmiID);
	Marshaler.Write(__msg, nObjectID);
	return base.RmiSend(remotes,rmiContext,__msg,RmiName_ReqPickupItem,Common.ReqPickupItem);
}
/// <summary>
/// The item UUID parameter is a long, so an int passed at the call site widens implicitly; for
/// example 42 becomes 42L and is still written through the long overload.
/// </summary>
public bool ReqDeleteItem(HostID remote, RmiContext rmiContext, long llItemUUID)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqDeleteItem;
	__msg.Write(__rmiID);
	Marshaler.Write(__msg, llItemUUID);
	HostID[] __sendTo=new HostID[1];
	__sendTo[0]=remote;
	return base.RmiSend(__sendTo,rmiContext,__msg,RmiName_ReqDeleteItem,Common.ReqDeleteItem);
}
public bool ReqDeleteItem(HostID[] remotes, RmiContext rmiContext, long llItemUUID)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqDeleteItem;
	__msg.Write(__rmiID);
	Marshaler.Write(__msg, llItemUUID);
	return base.RmiSend(remotes,rmiContext,__msg,RmiName_ReqDeleteItem,Common.ReqDeleteItem);
}
/// <summary>
/// Same layout as ReqDeleteItem, a single long UUID after the ID. The RmiID at the head is
/// therefore the only value that separates a use request from a delete request.
/// </summary>
public bool ReqUseItem(HostID remote, RmiContext rmiContext, long llItemUUID)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqUseItem;
	__msg.Write(__rmiID);
	Marshaler.Write(__msg, llItemUUID);
	HostID[] __sendTo=new HostID[1];
	__sendTo[0]=remote;
	return base.RmiSend(__sendTo,rmiContext,__msg,RmiName_ReqUseItem,Common.ReqUseItem);
}
public bool ReqUseItem(HostID[] remotes, RmiContext rmiContext, long llItemUUID)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqUseItem;
	__msg.Write(__rmiID);
	Marshaler.Write(__msg, llItemUUID);
	return base.RmiSend(remotes,rmiContext,__msg,RmiName_ReqUseItem,Common.ReqUseItem);
}
/// <summary>
/// Two longs, the selected character first and the bag item second. Because both share a type, the
/// compiler does not catch the two arguments being swapped at a call site.
/// </summary>
public bool ReqEquipItem(HostID remote, RmiContext rmiContext, long snSelectCharacter, long llBagItem)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqEquipItem;
	__msg.Write(__rmiID);
	Marshaler.Write(__msg, snSelectCharacter);
	Marshaler.Write(__msg, llBagItem);
	HostID[] __sendTo=new HostID[1];
	__sendTo[0]=remote;
	return base.RmiSend(__sendTo,rmiContext,__msg,RmiName_ReqEquipItem,Common.ReqEquipItem);
}
public bool ReqEquipItem(HostID[] remotes, RmiContext rmiContext, long snSelectCharacter, long llBagItem)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqEquipItem;
	__msg.Write(__rmiID);
	Marshaler.Write(__msg, snSelectCharacter);
	Marshaler.Write(__msg, llBagItem);
	return base.RmiSend(remotes,rmiContext,__msg,RmiName_ReqEquipItem,Common.ReqEquipItem);
}
public bool ReqReleaseItem(HostID remote, RmiContext rmiContext, long llReleaseItem)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqReleaseItem;
	__msg.Write(__rmiID);
	// Unlike ReqEquipItem, no character value precedes the item here, so the message is the RmiID
	// plus one long.
	Marshaler.Write(__msg, llReleaseItem);
	HostID[] __sendTo=new HostID[1];
	__sendTo[0]=remote;
	return base.RmiSend(__sendTo,rmiContext,__msg,RmiName_ReqReleaseItem,Common.ReqReleaseItem);
}
public bool ReqReleaseItem(HostID[] remotes, RmiContext rmiContext, long llReleaseItem)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqReleaseItem;
	__msg.Write(__rmiID);
	Marshaler.Write(__msg, llReleaseItem);
	return base.RmiSend(remotes,rmiContext,__msg,RmiName_ReqReleaseItem,Common.ReqReleaseItem);
}
/// <summary>
/// The logout type is a plain int written as given; this method does not restrict it to any set of
/// values, so any int reaches the receiver unchanged.
/// </summary>
public bool ReqLogout(HostID remote, RmiContext rmiContext, int nType)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqLogout;
	__msg.Write(__rmiID);
	Marshaler.Write(__msg, nType);
	HostID[] __sendTo=new HostID[1];
	__sendTo[0]=remote;
	return base.RmiSend(__sendTo,rmiContext,__msg,RmiName_ReqLogout,Common.ReqLogout);
}
public bool ReqLogout(HostID[] remotes, RmiContext rmiContext, int nType)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqLogout;
	__msg.Write(__rmiID);
	Marshaler.Write(__msg, nType);
	return base.RmiSend(remotes,rmiContext,__msg,RmiName_ReqLogout,Common.ReqLogout);
}
/// <summary>
/// Argument-free call: the message holds only the RmiID. rmiContext is forwarded untouched, as in
/// every method here; this class never reads or alters it.
/// </summary>
public bool ReqStageInfo(HostID remote, RmiContext rmiContext)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqStageInfo;
	__msg.Write(__rmiID);
	HostID[] __sendTo=new HostID[1];
	__sendTo[0]=remote;
	return base.RmiSend(__sendTo,rmiContext,__msg,RmiName_ReqStageInfo,Common.ReqStageInfo);
}
public bool ReqStageInfo(HostID[] remotes, RmiContext rmiContext)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqStageInfo;
	__msg.Write(__rmiID);
	return base.RmiSend(remotes,rmiContext,__msg,RmiName_ReqStageInfo,Common.ReqStageInfo);
}
/// <summary>
/// Also ID-only. Within this class, ReqUpdateWaitRoom is the only call that carries a TStageOption.
/// </summary>
public bool ReqCreateWaitRoom(HostID remote, RmiContext rmiContext)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqCreateWaitRoom;
	__msg.Write(__rmiID);
	HostID[] __sendTo=new HostID[1];
	__sendTo[0]=remote;
	return base.RmiSend(__sendTo,rmiContext,__msg,RmiName_ReqCreateWaitRoom,Common.ReqCreateWaitRoom);
}
public bool ReqCreateWaitRoom(HostID[] remotes, RmiContext rmiContext)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqCreateWaitRoom;
	__msg.Write(__rmiID);
	return base.RmiSend(remotes,rmiContext,__msg,RmiName_ReqCreateWaitRoom,Common.ReqCreateWaitRoom);
}
/// <summary>
/// StageOption is a structure and goes through WelreTec.Marshaler. The primitive fields use the base
/// Marshaler. The structure is written between nStageUID and nStageTID, and the receiver must
/// decode it at that position.
/// </summary>
public bool ReqUpdateWaitRoom(HostID remote, RmiContext rmiContext, int nThemeTID, int nStageUID, TStageOption StageOption, int nStageTID)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqUpdateWaitRoom;
	__msg.Write(__rmiID);
	Marshaler.Write(__msg, nThemeTID);
	Marshaler.Write(__msg, nStageUID);
	// Custom types such as TStageOption need the WelreTec.Marshaler overload. Its field layout is
	// defined there, not here.
	WelreTec.Marshaler.Write(__msg, StageOption);
	// nStageTID comes last, after the structure, so its offset in the message depends on how much
	// WelreTec.Marshaler writes for StageOption; a change to that structure's layout shifts this
	// int as well.
	Marshaler.Write(__msg, nStageTID);
	HostID[] __sendTo=new HostID[1];
	__sendTo[0]=remote;
	return base.RmiSend(__sendTo,rmiContext,__msg,RmiName_ReqUpdateWaitRoom,Common.ReqUpdateWaitRoom);
}
/// <summary>
/// Same layout as the single-target form; the structure is marshaled once into the one Message,
/// however many remotes are listed.
/// </summary>
public bool ReqUpdateWaitRoom(HostID[] remotes, RmiContext rmiContext, int nThemeTID, int nStageUID, TStageOption StageOption, int nStageTID)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqUpdateWaitRoom;
	__msg.Write(__rmiID);
	Marshaler.Write(__msg, nThemeTID);
	Marshaler.Write(__msg, nStageUID);
	WelreTec.Marshaler.Write(__msg, StageOption);
	Marshaler.Write(__msg, nStageTID);
	return base.RmiSend(remotes,rmiContext,__msg,RmiName_ReqUpdateWaitRoom,Common.ReqUpdateWaitRoom);
}
/// <summary>
/// Three ints in the order theme, stage UID, next zone TID. The first two match the leading values
/// of ReqUpdateWaitRoom, but here nothing sits between the stage UID and the third int.
/// </summary>
public bool ReqStartDungeon(HostID remote, RmiContext rmiContext, int nThemeTID, int nStageUID, int nNextZoneTID)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqStartDungeon;
	__msg.Write(__rmiID);
	Marshaler.Write(__msg, nThemeTID);
	Marshaler.Write(__msg, nStageUID);
	Marshaler.Write(__msg, nNextZoneTID);
	HostID[] __sendTo=new HostID[1];
	__sendTo[0]=remote;
	return base.RmiSend(__sendTo,rmiContext,__msg,RmiName_ReqStartDungeon,Common.ReqStartDungeon);
}
public bool ReqStartDungeon(HostID[] remotes, RmiContext rmiContext, int nThemeTID, int nStageUID, int nNextZoneTID)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqStartDungeon;
	__msg.Write(__rmiID);
	Marshaler.Write(__msg, nThemeTID);
	Marshaler.Write(__msg, nStageUID);
	Marshaler.Write(__msg, nNextZoneTID);
	return base.RmiSend(remotes,rmiContext,__msg,RmiName_ReqStartDungeon,Common.ReqStartDungeon);
}
/// <summary>
/// Only the stage UID follows the ID. ReqLoadStage and ReqMoveInStage have the identical single-int
/// layout, so the RmiID alone tells these three apart.
/// </summary>
public bool ReqEndDungeon(HostID remote, RmiContext rmiContext, int nStageUID)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqEndDungeon;
	__msg.Write(__rmiID);
	Marshaler.Write(__msg, nStageUID);
	HostID[] __sendTo=new HostID[1];
	__sendTo[0]=remote;
	return base.RmiSend(__sendTo,rmiContext,__msg,RmiName_ReqEndDungeon,Common.ReqEndDungeon);
}
public bool ReqEndDungeon(HostID[] remotes, RmiContext rmiContext, int nStageUID)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqEndDungeon;
	__msg.Write(__rmiID);
	Marshaler.Write(__msg, nStageUID);
	return base.RmiSend(remotes,rmiContext,__msg,RmiName_ReqEndDungeon,Common.ReqEndDungeon);
}
/// <summary>
/// String then bool. The bool goes through Proud's Marshaler like the numeric values, so its
/// encoding is the library's and not a WelreTec one.
/// </summary>
public bool ReqJoinWaitRoom(HostID remote, RmiContext rmiContext, string strInvitorID, bool bPlay)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqJoinWaitRoom;
	__msg.Write(__rmiID);
	Marshaler.Write(__msg, strInvitorID);
	Marshaler.Write(__msg, bPlay);
	HostID[] __sendTo=new HostID[1];
	__sendTo[0]=remote;
	return base.RmiSend(__sendTo,rmiContext,__msg,RmiName_ReqJoinWaitRoom,Common.ReqJoinWaitRoom);
}
public bool ReqJoinWaitRoom(HostID[] remotes, RmiContext rmiContext, string strInvitorID, bool bPlay)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqJoinWaitRoom;
	__msg.Write(__rmiID);
	Marshaler.Write(__msg, strInvitorID);
	Marshaler.Write(__msg, bPlay);
	return base.RmiSend(remotes,rmiContext,__msg,RmiName_ReqJoinWaitRoom,Common.ReqJoinWaitRoom);
}
/// <summary>
/// The nickname to remove is an explicit argument, so the message carries whatever string the
/// caller passes; nothing here ties it to the sending client.
/// </summary>
public bool ReqLeaveWaitRoom(HostID remote, RmiContext rmiContext, string strLeaveNickname)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqLeaveWaitRoom;
	__msg.Write(__rmiID);
	Marshaler.Write(__msg, strLeaveNickname);
	HostID[] __sendTo=new HostID[1];
	__sendTo[0]=remote;
	return base.RmiSend(__sendTo,rmiContext,__msg,RmiName_ReqLeaveWaitRoom,Common.ReqLeaveWaitRoom);
}
public bool ReqLeaveWaitRoom(HostID[] remotes, RmiContext rmiContext, string strLeaveNickname)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqLeaveWaitRoom;
	__msg.Write(__rmiID);
	Marshaler.Write(__msg, strLeaveNickname);
	return base.RmiSend(remotes,rmiContext,__msg,RmiName_ReqLeaveWaitRoom,Common.ReqLeaveWaitRoom);
}
/// <summary>
/// The sort type is an sbyte (-128 to 127) and the page number a short (-32768 to 32767). A caller
/// casting an int page of 40000 to short in an unchecked context sends -25536, since 40000 - 65536
/// = -25536.
/// </summary>
public bool ReqWaitRoomList(HostID remote, RmiContext rmiContext, int nThemeTID, sbyte cSortType, short sPageNo)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqWaitRoomList;
	__msg.Write(__rmiID);
	Marshaler.Write(__msg, nThemeTID);
	Marshaler.Write(__msg, cSortType);
	Marshaler.Write(__msg, sPageNo);
	HostID[] __sendTo=new HostID[1];
	__sendTo[0]=remote;
	return base.RmiSend(__sendTo,rmiContext,__msg,RmiName_ReqWaitRoomList,Common.ReqWaitRoomList);
}
public bool ReqWaitRoomList(HostID[] remotes, RmiContext rmiContext, int nThemeTID, sbyte cSortType, short sPageNo)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqWaitRoomList;
	__msg.Write(__rmiID);
	Marshaler.Write(__msg, nThemeTID);
	Marshaler.Write(__msg, cSortType);
	Marshaler.Write(__msg, sPageNo);
	return base.RmiSend(remotes,rmiContext,__msg,RmiName_ReqWaitRoomList,Common.ReqWaitRoomList);
}
/// <summary>
/// The server index is a short written before the int stage UID. The parameter type fixes the
/// narrower width, so a caller holding an int index must cast it, and values outside -32768 to
/// 32767 wrap.
/// </summary>
public bool ReqMoveOutGameSvr(HostID remote, RmiContext rmiContext, short sNewGameServerIndex, int nStageUID)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqMoveOutGameSvr;
	__msg.Write(__rmiID);
	Marshaler.Write(__msg, sNewGameServerIndex);
	Marshaler.Write(__msg, nStageUID);
	HostID[] __sendTo=new HostID[1];
	__sendTo[0]=remote;
	return base.RmiSend(__sendTo,rmiContext,__msg,RmiName_ReqMoveOutGameSvr,Common.ReqMoveOutGameSvr);
}
public bool ReqMoveOutGameSvr(HostID[] remotes, RmiContext rmiContext, short sNewGameServerIndex, int nStageUID)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqMoveOutGameSvr;
	__msg.Write(__rmiID);
	Marshaler.Write(__msg, sNewGameServerIndex);
	Marshaler.Write(__msg, nStageUID);
	return base.RmiSend(remotes,rmiContext,__msg,RmiName_ReqMoveOutGameSvr,Common.ReqMoveOutGameSvr);
}
/// <summary>
/// Writes the same four values with the same Write calls as ReqLogin: user ID, platform code,
/// nickname, login key. Only the RmiID differs, so the header ID is the only thing that lets the
/// receiver tell the two apart.
/// </summary>
public bool ReqMoveInGameSvr(HostID remote, RmiContext rmiContext, string strUserID, int nPlatformCode, string strNickname, long i64LoginKey)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqMoveInGameSvr;
	__msg.Write(__rmiID);
	Marshaler.Write(__msg, strUserID);
	Marshaler.Write(__msg, nPlatformCode);
	Marshaler.Write(__msg, strNickname);
	Marshaler.Write(__msg, i64LoginKey);
	HostID[] __sendTo=new HostID[1];
	__sendTo[0]=remote;
	return base.RmiSend(__sendTo,rmiContext,__msg,RmiName_ReqMoveInGameSvr,Common.ReqMoveInGameSvr);
}
public bool ReqMoveInGameSvr(HostID[] remotes, RmiContext rmiContext, string strUserID, int nPlatformCode, string strNickname, long i64LoginKey)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqMoveInGameSvr;
	__msg.Write(__rmiID);
	Marshaler.Write(__msg, strUserID);
	Marshaler.Write(__msg, nPlatformCode);
	Marshaler.Write(__msg, strNickname);
	Marshaler.Write(__msg, i64LoginKey);
	return base.RmiSend(remotes,rmiContext,__msg,RmiName_ReqMoveInGameSvr,Common.ReqMoveInGameSvr);
}
/// <summary>
/// Single int stage UID, the same shape as ReqEndDungeon and ReqMoveInStage.
/// </summary>
public bool ReqLoadStage(HostID remote, RmiContext rmiContext, int nStageUID)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqLoadStage;
	__msg.Write(__rmiID);
	Marshaler.Write(__msg, nStageUID);
	HostID[] __sendTo=new HostID[1];
	__sendTo[0]=remote;
	return base.RmiSend(__sendTo,rmiContext,__msg,RmiName_ReqLoadStage,Common.ReqLoadStage);
}
public bool ReqLoadStage(HostID[] remotes, RmiContext rmiContext, int nStageUID)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqLoadStage;
	__msg.Write(__rmiID);
	Marshaler.Write(__msg, nStageUID);
	return base.RmiSend(remotes,rmiContext,__msg,RmiName_ReqLoadStage,Common.ReqLoadStage);
}
/// <summary>
/// Stage UID again, identical in layout to ReqLoadStage; the two are told apart only by their
/// RmiIDs.
/// </summary>
public bool ReqMoveInStage(HostID remote, RmiContext rmiContext, int nStageUID)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqMoveInStage;
	__msg.Write(__rmiID);
	Marshaler.Write(__msg, nStageUID);
	HostID[] __sendTo=new HostID[1];
	__sendTo[0]=remote;
	return base.RmiSend(__sendTo,rmiContext,__msg,RmiName_ReqMoveInStage,Common.ReqMoveInStage);
}
public bool ReqMoveInStage(HostID[] remotes, RmiContext rmiContext, int nStageUID)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqMoveInStage;
	__msg.Write(__rmiID);
	Marshaler.Write(__msg, nStageUID);
	return base.RmiSend(remotes,rmiContext,__msg,RmiName_ReqMoveInStage,Common.ReqMoveInStage);
}
/// <summary>
/// Takes a stage TID rather than the stage UID used by ReqLoadStage and ReqMoveInStage. Both are
/// ints, so passing one where the other belongs compiles and is sent without complaint.
/// </summary>
public bool ReqMoveOutStage(HostID remote, RmiContext rmiContext, int nNewStageTID)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqMoveOutStage;
	__msg.Write(__rmiID);
	Marshaler.Write(__msg, nNewStageTID);
	HostID[] __sendTo=new HostID[1];
	__sendTo[0]=remote;
	return base.RmiSend(__sendTo,rmiContext,__msg,RmiName_ReqMoveOutStage,Common.ReqMoveOutStage);
}
public bool ReqMoveOutStage(HostID[] remotes, RmiContext rmiContext, int nNewStageTID)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqMoveOutStage;
	__msg.Write(__rmiID);
	Marshaler.Write(__msg, nNewStageTID);
	return base.RmiSend(remotes,rmiContext,__msg,RmiName_ReqMoveOutStage,Common.ReqMoveOutStage);
}
/// <summary>
/// The whole movement sync payload is one TSyncMessage that WelreTec.Marshaler writes. This file
/// adds no fields around it.
/// </summary>
public bool ReqMovePos(HostID remote, RmiContext rmiContext, TSyncMessage SyncMessage)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqMovePos;
	__msg.Write(__rmiID);
	WelreTec.Marshaler.Write(__msg, SyncMessage);
	HostID[] __sendTo=new HostID[1];
	__sendTo[0]=remote;
	return base.RmiSend(__sendTo,rmiContext,__msg,RmiName_ReqMovePos,Common.ReqMovePos);
}
/// <summary>
/// Multicast variant. The sync structure is marshaled once into a single Message, which RmiSend is
/// then given along with every host in the array.
/// </summary>
public bool ReqMovePos(HostID[] remotes, RmiContext rmiContext, TSyncMessage SyncMessage)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqMovePos;
	__msg.Write(__rmiID);
	WelreTec.Marshaler.Write(__msg, SyncMessage);
	return base.RmiSend(remotes,rmiContext,__msg,RmiName_ReqMovePos,Common.ReqMovePos);
}
/// <summary>
/// Two ints, next zone TID then spawner TID. ReqMoveInZone uses the same two-int order, so a zone
/// and spawner pair can be passed to both calls in the same order.
/// </summary>
public bool ReqMoveOutZone(HostID remote, RmiContext rmiContext, int nNextZoneTID, int nNextZoneSpawnerTID)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqMoveOutZone;
	__msg.Write(__rmiID);
	Marshaler.Write(__msg, nNextZoneTID);
	Marshaler.Write(__msg, nNextZoneSpawnerTID);
	HostID[] __sendTo=new HostID[1];
	__sendTo[0]=remote;
	return base.RmiSend(__sendTo,rmiContext,__msg,RmiName_ReqMoveOutZone,Common.ReqMoveOutZone);
}
public bool ReqMoveOutZone(HostID[] remotes, RmiContext rmiContext, int nNextZoneTID, int nNextZoneSpawnerTID)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqMoveOutZone;
	__msg.Write(__rmiID);
	Marshaler.Write(__msg, nNextZoneTID);
	Marshaler.Write(__msg, nNextZoneSpawnerTID);
	return base.RmiSend(remotes,rmiContext,__msg,RmiName_ReqMoveOutZone,Common.ReqMoveOutZone);
}
/// <summary>
/// A single zone TID; unlike ReqMoveInZone, no spawner value is written.
/// </summary>
public bool ReqLoadZone(HostID remote, RmiContext rmiContext, int nZoneTID)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqLoadZone;
	__msg.Write(__rmiID);
	Marshaler.Write(__msg, nZoneTID);
	HostID[] __sendTo=new HostID[1];
	__sendTo[0]=remote;
	return base.RmiSend(__sendTo,rmiContext,__msg,RmiName_ReqLoadZone,Common.ReqLoadZone);
}
public bool ReqLoadZone(HostID[] remotes, RmiContext rmiContext, int nZoneTID)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqLoadZone;
	__msg.Write(__rmiID);
	Marshaler.Write(__msg, nZoneTID);
	return base.RmiSend(remotes,rmiContext,__msg,RmiName_ReqLoadZone,Common.ReqLoadZone);
}
/// <summary>
/// Zone TID then spawner TID, mirroring ReqMoveOutZone's order. Swapping the two ints at a call
/// site compiles and sends them swapped.
/// </summary>
public bool ReqMoveInZone(HostID remote, RmiContext rmiContext, int nZoneTID, int nSpawnerTID)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqMoveInZone;
	__msg.Write(__rmiID);
	Marshaler.Write(__msg, nZoneTID);
	Marshaler.Write(__msg, nSpawnerTID);
	HostID[] __sendTo=new HostID[1];
	__sendTo[0]=remote;
	return base.RmiSend(__sendTo,rmiContext,__msg,RmiName_ReqMoveInZone,Common.ReqMoveInZone);
}
public bool ReqMoveInZone(HostID[] remotes, RmiContext rmiContext, int nZoneTID, int nSpawnerTID)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqMoveInZone;
	__msg.Write(__rmiID);
	Marshaler.Write(__msg, nZoneTID);
	Marshaler.Write(__msg, nSpawnerTID);
	return base.RmiSend(remotes,rmiContext,__msg,RmiName_ReqMoveInZone,Common.ReqMoveInZone);
}
/// <summary>
/// Contents first, then a byte chat type. This type is unsigned (0 to 255), while most small codes
/// in this class are sbyte (-128 to 127); 200 fits here directly but would need a cast to sbyte
/// elsewhere, where it would arrive as -56.
/// </summary>
public bool ReqChat(HostID remote, RmiContext rmiContext, string strContents, byte cChatType)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqChat;
	__msg.Write(__rmiID);
	Marshaler.Write(__msg, strContents);
	Marshaler.Write(__msg, cChatType);
	HostID[] __sendTo=new HostID[1];
	__sendTo[0]=remote;
	return base.RmiSend(__sendTo,rmiContext,__msg,RmiName_ReqChat,Common.ReqChat);
}
public bool ReqChat(HostID[] remotes, RmiContext rmiContext, string strContents, byte cChatType)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqChat;
	__msg.Write(__rmiID);
	Marshaler.Write(__msg, strContents);
	Marshaler.Write(__msg, cChatType);
	return base.RmiSend(remotes,rmiContext,__msg,RmiName_ReqChat,Common.ReqChat);
}
/// <summary>
/// Two strings, receiver then contents. Both share a type, so swapping them compiles and sends the
/// message text in the recipient position.
/// </summary>
public bool ReqWhisper(HostID remote, RmiContext rmiContext, string strReceiver, string strContents)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqWhisper;
	__msg.Write(__rmiID);
	Marshaler.Write(__msg, strReceiver);
	Marshaler.Write(__msg, strContents);
	HostID[] __sendTo=new HostID[1];
	__sendTo[0]=remote;
	return base.RmiSend(__sendTo,rmiContext,__msg,RmiName_ReqWhisper,Common.ReqWhisper);
}
public bool ReqWhisper(HostID[] remotes, RmiContext rmiContext, string strReceiver, string strContents)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqWhisper;
	__msg.Write(__rmiID);
	Marshaler.Write(__msg, strReceiver);
	Marshaler.Write(__msg, strContents);
	return base.RmiSend(remotes,rmiContext,__msg,RmiName_ReqWhisper,Common.ReqWhisper);
}
/// <summary>
/// The drop position is a TVector3 written by WelreTec.Marshaler after the int object ID.
/// </summary>
public bool ReqNpcDie(HostID remote, RmiContext rmiContext, int nObjectID, TVector3 DropPos)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqNpcDie;
	__msg.Write(__rmiID);
	Marshaler.Write(__msg, nObjectID);
	WelreTec.Marshaler.Write(__msg, DropPos);
	HostID[] __sendTo=new HostID[1];
	__sendTo[0]=remote;
	return base.RmiSend(__sendTo,rmiContext,__msg,RmiName_ReqNpcDie,Common.ReqNpcDie);
}
public bool ReqNpcDie(HostID[] remotes, RmiContext rmiContext, int nObjectID, TVector3 DropPos)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqNpcDie;
	__msg.Write(__rmiID);
	Marshaler.Write(__msg, nObjectID);
	WelreTec.Marshaler.Write(__msg, DropPos);
	return base.RmiSend(remotes,rmiContext,__msg,RmiName_ReqNpcDie,Common.ReqNpcDie);
}
/// <summary>
/// The same int object ID that ReqNpcDie starts with, but no drop position follows, so the message
/// ends right after that int.
/// </summary>
public bool ReqNpcDisappear(HostID remote, RmiContext rmiContext, int nObjectID)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqNpcDisappear;
	__msg.Write(__rmiID);
	Marshaler.Write(__msg, nObjectID);
	HostID[] __sendTo=new HostID[1];
	__sendTo[0]=remote;
	return base.RmiSend(__sendTo,rmiContext,__msg,RmiName_ReqNpcDisappear,Common.ReqNpcDisappear);
}
public bool ReqNpcDisappear(HostID[] remotes, RmiContext rmiContext, int nObjectID)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqNpcDisappear;
	__msg.Write(__rmiID);
	Marshaler.Write(__msg, nObjectID);
	return base.RmiSend(remotes,rmiContext,__msg,RmiName_ReqNpcDisappear,Common.ReqNpcDisappear);
}
/// <summary>
/// Attacker, target and skill TID as three ints, whose order is the only thing separating them on
/// the wire. ReqApplyPreBuff writes the same three first and then appends a status TID.
/// </summary>
public bool ReqUseSkill(HostID remote, RmiContext rmiContext, int nAttackID, int nTargetID, int nSkillTID)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqUseSkill;
	__msg.Write(__rmiID);
	Marshaler.Write(__msg, nAttackID);
	Marshaler.Write(__msg, nTargetID);
	Marshaler.Write(__msg, nSkillTID);
	HostID[] __sendTo=new HostID[1];
	__sendTo[0]=remote;
	return base.RmiSend(__sendTo,rmiContext,__msg,RmiName_ReqUseSkill,Common.ReqUseSkill);
}
public bool ReqUseSkill(HostID[] remotes, RmiContext rmiContext, int nAttackID, int nTargetID, int nSkillTID)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqUseSkill;
	__msg.Write(__rmiID);
	Marshaler.Write(__msg, nAttackID);
	Marshaler.Write(__msg, nTargetID);
	Marshaler.Write(__msg, nSkillTID);
	return base.RmiSend(remotes,rmiContext,__msg,RmiName_ReqUseSkill,Common.ReqUseSkill);
}
/// <summary>
/// One int key TID. No check is made before sending, so any int value goes out.
/// </summary>
public bool ReqLearnSkill(HostID remote, RmiContext rmiContext, int nKeyTID)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqLearnSkill;
	__msg.Write(__rmiID);
	Marshaler.Write(__msg, nKeyTID);
	HostID[] __sendTo=new HostID[1];
	__sendTo[0]=remote;
	return base.RmiSend(__sendTo,rmiContext,__msg,RmiName_ReqLearnSkill,Common.ReqLearnSkill);
}
public bool ReqLearnSkill(HostID[] remotes, RmiContext rmiContext, int nKeyTID)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqLearnSkill;
	__msg.Write(__rmiID);
	Marshaler.Write(__msg, nKeyTID);
	return base.RmiSend(remotes,rmiContext,__msg,RmiName_ReqLearnSkill,Common.ReqLearnSkill);
}
/// <summary>
/// The single argument is an int, so the message has the same shape as ReqLearnSkill and
/// ReqTutorialEnd; only the RmiID separates them.
/// </summary>
public bool ReqPortal(HostID remote, RmiContext rmiContext, int nMobTID)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqPortal;
	__msg.Write(__rmiID);
	Marshaler.Write(__msg, nMobTID);
	HostID[] __sendTo=new HostID[1];
	__sendTo[0]=remote;
	return base.RmiSend(__sendTo,rmiContext,__msg,RmiName_ReqPortal,Common.ReqPortal);
}
public bool ReqPortal(HostID[] remotes, RmiContext rmiContext, int nMobTID)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqPortal;
	__msg.Write(__rmiID);
	Marshaler.Write(__msg, nMobTID);
	return base.RmiSend(remotes,rmiContext,__msg,RmiName_ReqPortal,Common.ReqPortal);
}
/// <summary>
/// Attacker ID then skill TID, with no target. ReqDamageCheck opens with the same two ints and then
/// adds its damage list.
/// </summary>
public bool ReqAttack(HostID remote, RmiContext rmiContext, int nAttackID, int nSkillTID)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqAttack;
	__msg.Write(__rmiID);
	Marshaler.Write(__msg, nAttackID);
	Marshaler.Write(__msg, nSkillTID);
	HostID[] __sendTo=new HostID[1];
	__sendTo[0]=remote;
	return base.RmiSend(__sendTo,rmiContext,__msg,RmiName_ReqAttack,Common.ReqAttack);
}
public bool ReqAttack(HostID[] remotes, RmiContext rmiContext, int nAttackID, int nSkillTID)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqAttack;
	__msg.Write(__rmiID);
	Marshaler.Write(__msg, nAttackID);
	Marshaler.Write(__msg, nSkillTID);
	return base.RmiSend(remotes,rmiContext,__msg,RmiName_ReqAttack,Common.ReqAttack);
}
/// <summary>
/// The damage list goes through WelreTec.Marshaler, so its length and element layout are decided
/// there. An empty list still writes whatever that marshaler emits for zero elements.
/// </summary>
public bool ReqDamageCheck(HostID remote, RmiContext rmiContext, int nAttackID, int nSkillTID, List<TDamage> vecDamage)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqDamageCheck;
	__msg.Write(__rmiID);
	Marshaler.Write(__msg, nAttackID);
	Marshaler.Write(__msg, nSkillTID);
	WelreTec.Marshaler.Write(__msg, vecDamage);
	HostID[] __sendTo=new HostID[1];
	__sendTo[0]=remote;
	return base.RmiSend(__sendTo,rmiContext,__msg,RmiName_ReqDamageCheck,Common.ReqDamageCheck);
}
/// <summary>
/// One Message is built, and the two ints plus the damage list are written once, whatever the
/// number of remotes in the array.
/// </summary>
public bool ReqDamageCheck(HostID[] remotes, RmiContext rmiContext, int nAttackID, int nSkillTID, List<TDamage> vecDamage)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqDamageCheck;
	__msg.Write(__rmiID);
	Marshaler.Write(__msg, nAttackID);
	Marshaler.Write(__msg, nSkillTID);
	WelreTec.Marshaler.Write(__msg, vecDamage);
	return base.RmiSend(remotes,rmiContext,__msg,RmiName_ReqDamageCheck,Common.ReqDamageCheck);
}
/// <summary>
/// ID-only. No position or cause is included, so the message carries nothing beyond the RmiID.
/// </summary>
public bool ReqCharDie(HostID remote, RmiContext rmiContext)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqCharDie;
	__msg.Write(__rmiID);
	HostID[] __sendTo=new HostID[1];
	__sendTo[0]=remote;
	return base.RmiSend(__sendTo,rmiContext,__msg,RmiName_ReqCharDie,Common.ReqCharDie);
}
public bool ReqCharDie(HostID[] remotes, RmiContext rmiContext)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqCharDie;
	__msg.Write(__rmiID);
	return base.RmiSend(remotes,rmiContext,__msg,RmiName_ReqCharDie,Common.ReqCharDie);
}
/// <summary>
/// ID-only counterpart of ReqCharDie, with the same empty argument section.
/// </summary>
public bool ReqCharResurrection(HostID remote, RmiContext rmiContext)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqCharResurrection;
	__msg.Write(__rmiID);
	HostID[] __sendTo=new HostID[1];
	__sendTo[0]=remote;
	return base.RmiSend(__sendTo,rmiContext,__msg,RmiName_ReqCharResurrection,Common.ReqCharResurrection);
}
public bool ReqCharResurrection(HostID[] remotes, RmiContext rmiContext)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqCharResurrection;
	__msg.Write(__rmiID);
	return base.RmiSend(remotes,rmiContext,__msg,RmiName_ReqCharResurrection,Common.ReqCharResurrection);
}
/// <summary>
/// The chosen slot index is an int. No range check happens here, so a negative or oversized index
/// reaches the receiver unchanged.
/// </summary>
public bool ReqAcquireRewardItem(HostID remote, RmiContext rmiContext, int nSelectSlotIdx)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqAcquireRewardItem;
	__msg.Write(__rmiID);
	Marshaler.Write(__msg, nSelectSlotIdx);
	HostID[] __sendTo=new HostID[1];
	__sendTo[0]=remote;
	return base.RmiSend(__sendTo,rmiContext,__msg,RmiName_ReqAcquireRewardItem,Common.ReqAcquireRewardItem);
}
public bool ReqAcquireRewardItem(HostID[] remotes, RmiContext rmiContext, int nSelectSlotIdx)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqAcquireRewardItem;
	__msg.Write(__rmiID);
	Marshaler.Write(__msg, nSelectSlotIdx);
	return base.RmiSend(remotes,rmiContext,__msg,RmiName_ReqAcquireRewardItem,Common.ReqAcquireRewardItem);
}
/// <summary>
/// ID-only; the slot choice itself is sent later through ReqAcquireRewardItem's int argument.
/// </summary>
public bool ReqStartRewardItemSelect(HostID remote, RmiContext rmiContext)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqStartRewardItemSelect;
	__msg.Write(__rmiID);
	HostID[] __sendTo=new HostID[1];
	__sendTo[0]=remote;
	return base.RmiSend(__sendTo,rmiContext,__msg,RmiName_ReqStartRewardItemSelect,Common.ReqStartRewardItemSelect);
}
public bool ReqStartRewardItemSelect(HostID[] remotes, RmiContext rmiContext)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqStartRewardItemSelect;
	__msg.Write(__rmiID);
	return base.RmiSend(remotes,rmiContext,__msg,RmiName_ReqStartRewardItemSelect,Common.ReqStartRewardItemSelect);
}
/// <summary>
/// ID-only. No destination is written, so the message cannot name a target town.
/// </summary>
public bool ReqForcedMove2Town(HostID remote, RmiContext rmiContext)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqForcedMove2Town;
	__msg.Write(__rmiID);
	HostID[] __sendTo=new HostID[1];
	__sendTo[0]=remote;
	return base.RmiSend(__sendTo,rmiContext,__msg,RmiName_ReqForcedMove2Town,Common.ReqForcedMove2Town);
}
public bool ReqForcedMove2Town(HostID[] remotes, RmiContext rmiContext)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqForcedMove2Town;
	__msg.Write(__rmiID);
	return base.RmiSend(remotes,rmiContext,__msg,RmiName_ReqForcedMove2Town,Common.ReqForcedMove2Town);
}
/// <summary>
/// The quick slot state travels as one TQuickSlot through WelreTec.Marshaler, so the layout of
/// every slot in it is decided by that marshaler and not by this method.
/// </summary>
public bool ReqQuickSlotUpdate(HostID remote, RmiContext rmiContext, TQuickSlot QuickSlot)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqQuickSlotUpdate;
	__msg.Write(__rmiID);
	WelreTec.Marshaler.Write(__msg, QuickSlot);
	HostID[] __sendTo=new HostID[1];
	__sendTo[0]=remote;
	return base.RmiSend(__sendTo,rmiContext,__msg,RmiName_ReqQuickSlotUpdate,Common.ReqQuickSlotUpdate);
}
public bool ReqQuickSlotUpdate(HostID[] remotes, RmiContext rmiContext, TQuickSlot QuickSlot)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqQuickSlotUpdate;
	__msg.Write(__rmiID);
	WelreTec.Marshaler.Write(__msg, QuickSlot);
	return base.RmiSend(remotes,rmiContext,__msg,RmiName_ReqQuickSlotUpdate,Common.ReqQuickSlotUpdate);
}
/// <summary>
/// The text is sent as a single string. This method does no parsing or checking, so its syntax is
/// entirely the receiver's concern.
/// </summary>
public bool ReqCheat(HostID remote, RmiContext rmiContext, string strContents)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqCheat;
	__msg.Write(__rmiID);
	Marshaler.Write(__msg, strContents);
	HostID[] __sendTo=new HostID[1];
	__sendTo[0]=remote;
	return base.RmiSend(__sendTo,rmiContext,__msg,RmiName_ReqCheat,Common.ReqCheat);
}
public bool ReqCheat(HostID[] remotes, RmiContext rmiContext, string strContents)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqCheat;
	__msg.Write(__rmiID);
	Marshaler.Write(__msg, strContents);
	return base.RmiSend(remotes,rmiContext,__msg,RmiName_ReqCheat,Common.ReqCheat);
}
/// <summary>
/// ID-only; no zone identifier is sent with it.
/// </summary>
public bool ReqForcedZoneClear(HostID remote, RmiContext rmiContext)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqForcedZoneClear;
	__msg.Write(__rmiID);
	HostID[] __sendTo=new HostID[1];
	__sendTo[0]=remote;
	return base.RmiSend(__sendTo,rmiContext,__msg,RmiName_ReqForcedZoneClear,Common.ReqForcedZoneClear);
}
public bool ReqForcedZoneClear(HostID[] remotes, RmiContext rmiContext)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqForcedZoneClear;
	__msg.Write(__rmiID);
	return base.RmiSend(remotes,rmiContext,__msg,RmiName_ReqForcedZoneClear,Common.ReqForcedZoneClear);
}
/// <summary>
/// Object ID int followed by a short sub-state. The short limits the range to -32768 to 32767, so
/// an int of 70000 cast to short arrives as 4464 (70000 - 65536).
/// </summary>
public bool ReqObjectChangeState(HostID remote, RmiContext rmiContext, int nObjectID, short sObjectSubState)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqObjectChangeState;
	__msg.Write(__rmiID);
	Marshaler.Write(__msg, nObjectID);
	Marshaler.Write(__msg, sObjectSubState);
	HostID[] __sendTo=new HostID[1];
	__sendTo[0]=remote;
	return base.RmiSend(__sendTo,rmiContext,__msg,RmiName_ReqObjectChangeState,Common.ReqObjectChangeState);
}
public bool ReqObjectChangeState(HostID[] remotes, RmiContext rmiContext, int nObjectID, short sObjectSubState)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqObjectChangeState;
	__msg.Write(__rmiID);
	Marshaler.Write(__msg, nObjectID);
	Marshaler.Write(__msg, sObjectSubState);
	return base.RmiSend(remotes,rmiContext,__msg,RmiName_ReqObjectChangeState,Common.ReqObjectChangeState);
}
/// <summary>
/// The friend list is written by WelreTec.Marshaler. Both the element type and the count encoding
/// come from there.
/// </summary>
public bool ReqFriendsInfoKaTok(HostID remote, RmiContext rmiContext, List<TKaTokFriend> vecKaTokFriend)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqFriendsInfoKaTok;
	__msg.Write(__rmiID);
	WelreTec.Marshaler.Write(__msg, vecKaTokFriend);
	HostID[] __sendTo=new HostID[1];
	__sendTo[0]=remote;
	return base.RmiSend(__sendTo,rmiContext,__msg,RmiName_ReqFriendsInfoKaTok,Common.ReqFriendsInfoKaTok);
}
/// <summary>
/// Same single-list layout as the single-target overload; the list is written once into the shared
/// Message.
/// </summary>
public bool ReqFriendsInfoKaTok(HostID[] remotes, RmiContext rmiContext, List<TKaTokFriend> vecKaTokFriend)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqFriendsInfoKaTok;
	__msg.Write(__rmiID);
	WelreTec.Marshaler.Write(__msg, vecKaTokFriend);
	return base.RmiSend(remotes,rmiContext,__msg,RmiName_ReqFriendsInfoKaTok,Common.ReqFriendsInfoKaTok);
}
/// <summary>
/// ID-only. Unlike ReqFriendsInfoKaTok, no list is sent.
/// </summary>
public bool ReqFriendsInfoBuddy(HostID remote, RmiContext rmiContext)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqFriendsInfoBuddy;
	__msg.Write(__rmiID);
	HostID[] __sendTo=new HostID[1];
	__sendTo[0]=remote;
	return base.RmiSend(__sendTo,rmiContext,__msg,RmiName_ReqFriendsInfoBuddy,Common.ReqFriendsInfoBuddy);
}
public bool ReqFriendsInfoBuddy(HostID[] remotes, RmiContext rmiContext)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqFriendsInfoBuddy;
	__msg.Write(__rmiID);
	return base.RmiSend(remotes,rmiContext,__msg,RmiName_ReqFriendsInfoBuddy,Common.ReqFriendsInfoBuddy);
}
/// <summary>
/// Sends a list of nickname strings through WelreTec.Marshaler.
/// </summary>
public bool ReqPrevWeekScore(HostID remote, RmiContext rmiContext, List<string> vecFriendNick)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqPrevWeekScore;
	__msg.Write(__rmiID);
	WelreTec.Marshaler.Write(__msg, vecFriendNick);
	HostID[] __sendTo=new HostID[1];
	__sendTo[0]=remote;
	return base.RmiSend(__sendTo,rmiContext,__msg,RmiName_ReqPrevWeekScore,Common.ReqPrevWeekScore);
}
public bool ReqPrevWeekScore(HostID[] remotes, RmiContext rmiContext, List<string> vecFriendNick)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqPrevWeekScore;
	__msg.Write(__rmiID);
	WelreTec.Marshaler.Write(__msg, vecFriendNick);
	return base.RmiSend(remotes,rmiContext,__msg,RmiName_ReqPrevWeekScore,Common.ReqPrevWeekScore);
}
/// <summary>
/// Receiver nickname then an sbyte heart type. ReqGetHeartToPost carries the same sbyte type but
/// names the heart by a long UUID instead of a nickname.
/// </summary>
public bool ReqSendHeart(HostID remote, RmiContext rmiContext, string strReceiveNick, sbyte cHeartType)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqSendHeart;
	__msg.Write(__rmiID);
	Marshaler.Write(__msg, strReceiveNick);
	Marshaler.Write(__msg, cHeartType);
	HostID[] __sendTo=new HostID[1];
	__sendTo[0]=remote;
	return base.RmiSend(__sendTo,rmiContext,__msg,RmiName_ReqSendHeart,Common.ReqSendHeart);
}
public bool ReqSendHeart(HostID[] remotes, RmiContext rmiContext, string strReceiveNick, sbyte cHeartType)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqSendHeart;
	__msg.Write(__rmiID);
	Marshaler.Write(__msg, strReceiveNick);
	Marshaler.Write(__msg, cHeartType);
	return base.RmiSend(remotes,rmiContext,__msg,RmiName_ReqSendHeart,Common.ReqSendHeart);
}
/// <summary>
/// ID-only query with an empty argument section.
/// </summary>
public bool ReqHeartPostInfo(HostID remote, RmiContext rmiContext)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqHeartPostInfo;
	__msg.Write(__rmiID);
	HostID[] __sendTo=new HostID[1];
	__sendTo[0]=remote;
	return base.RmiSend(__sendTo,rmiContext,__msg,RmiName_ReqHeartPostInfo,Common.ReqHeartPostInfo);
}
public bool ReqHeartPostInfo(HostID[] remotes, RmiContext rmiContext)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqHeartPostInfo;
	__msg.Write(__rmiID);
	return base.RmiSend(remotes,rmiContext,__msg,RmiName_ReqHeartPostInfo,Common.ReqHeartPostInfo);
}
/// <summary>
/// Long heart UUID first, sbyte type second. Reversing the Write order would put a one-value sbyte
/// where the receiver expects the start of a long.
/// </summary>
public bool ReqGetHeartToPost(HostID remote, RmiContext rmiContext, long llHeartUUID, sbyte cHeartType)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqGetHeartToPost;
	__msg.Write(__rmiID);
	Marshaler.Write(__msg, llHeartUUID);
	Marshaler.Write(__msg, cHeartType);
	HostID[] __sendTo=new HostID[1];
	__sendTo[0]=remote;
	return base.RmiSend(__sendTo,rmiContext,__msg,RmiName_ReqGetHeartToPost,Common.ReqGetHeartToPost);
}
public bool ReqGetHeartToPost(HostID[] remotes, RmiContext rmiContext, long llHeartUUID, sbyte cHeartType)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqGetHeartToPost;
	__msg.Write(__rmiID);
	Marshaler.Write(__msg, llHeartUUID);
	Marshaler.Write(__msg, cHeartType);
	return base.RmiSend(remotes,rmiContext,__msg,RmiName_ReqGetHeartToPost,Common.ReqGetHeartToPost);
}
/// <summary>
/// ID-only counterpart of ReqGetHeartToPost. No UUID or type is sent, so the message cannot single
/// out any one heart.
/// </summary>
public bool ReqGetAllHeartToPost(HostID remote, RmiContext rmiContext)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqGetAllHeartToPost;
	__msg.Write(__rmiID);
	HostID[] __sendTo=new HostID[1];
	__sendTo[0]=remote;
	return base.RmiSend(__sendTo,rmiContext,__msg,RmiName_ReqGetAllHeartToPost,Common.ReqGetAllHeartToPost);
}
public bool ReqGetAllHeartToPost(HostID[] remotes, RmiContext rmiContext)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqGetAllHeartToPost;
	__msg.Write(__rmiID);
	return base.RmiSend(remotes,rmiContext,__msg,RmiName_ReqGetAllHeartToPost,Common.ReqGetAllHeartToPost);
}
/// <summary>
/// ID-only; nothing follows the RmiID.
/// </summary>
public bool ReqInValidFriendInfo(HostID remote, RmiContext rmiContext)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqInValidFriendInfo;
	__msg.Write(__rmiID);
	HostID[] __sendTo=new HostID[1];
	__sendTo[0]=remote;
	return base.RmiSend(__sendTo,rmiContext,__msg,RmiName_ReqInValidFriendInfo,Common.ReqInValidFriendInfo);
}
public bool ReqInValidFriendInfo(HostID[] remotes, RmiContext rmiContext)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqInValidFriendInfo;
	__msg.Write(__rmiID);
	return base.RmiSend(remotes,rmiContext,__msg,RmiName_ReqInValidFriendInfo,Common.ReqInValidFriendInfo);
}
/// <summary>
/// Takes a user ID string rather than the nickname the buddy calls use. Both are strings, so the
/// compiler does not catch one passed in place of the other.
/// </summary>
public bool ReqInviteFriend(HostID remote, RmiContext rmiContext, string strFriendUserID)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqInviteFriend;
	__msg.Write(__rmiID);
	Marshaler.Write(__msg, strFriendUserID);
	HostID[] __sendTo=new HostID[1];
	__sendTo[0]=remote;
	return base.RmiSend(__sendTo,rmiContext,__msg,RmiName_ReqInviteFriend,Common.ReqInviteFriend);
}
public bool ReqInviteFriend(HostID[] remotes, RmiContext rmiContext, string strFriendUserID)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqInviteFriend;
	__msg.Write(__rmiID);
	Marshaler.Write(__msg, strFriendUserID);
	return base.RmiSend(remotes,rmiContext,__msg,RmiName_ReqInviteFriend,Common.ReqInviteFriend);
}
/// <summary>
/// The flag is sent as given. Calling twice with true produces two identical messages, because the
/// method writes the value and not a toggle.
/// </summary>
public bool ReqUpdateMessageBlock(HostID remote, RmiContext rmiContext, bool bMessageBlock)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqUpdateMessageBlock;
	__msg.Write(__rmiID);
	Marshaler.Write(__msg, bMessageBlock);
	HostID[] __sendTo=new HostID[1];
	__sendTo[0]=remote;
	return base.RmiSend(__sendTo,rmiContext,__msg,RmiName_ReqUpdateMessageBlock,Common.ReqUpdateMessageBlock);
}
public bool ReqUpdateMessageBlock(HostID[] remotes, RmiContext rmiContext, bool bMessageBlock)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqUpdateMessageBlock;
	__msg.Write(__rmiID);
	Marshaler.Write(__msg, bMessageBlock);
	return base.RmiSend(remotes,rmiContext,__msg,RmiName_ReqUpdateMessageBlock,Common.ReqUpdateMessageBlock);
}
/// <summary>
/// Store entry TID as an int, then buy type as an sbyte. A buy type above 127 cannot be passed
/// without a cast that turns it negative.
/// </summary>
public bool ReqBuyItem(HostID remote, RmiContext rmiContext, int nStoreBaseTID, sbyte cBuyType)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqBuyItem;
	__msg.Write(__rmiID);
	Marshaler.Write(__msg, nStoreBaseTID);
	Marshaler.Write(__msg, cBuyType);
	HostID[] __sendTo=new HostID[1];
	__sendTo[0]=remote;
	return base.RmiSend(__sendTo,rmiContext,__msg,RmiName_ReqBuyItem,Common.ReqBuyItem);
}
public bool ReqBuyItem(HostID[] remotes, RmiContext rmiContext, int nStoreBaseTID, sbyte cBuyType)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqBuyItem;
	__msg.Write(__rmiID);
	Marshaler.Write(__msg, nStoreBaseTID);
	Marshaler.Write(__msg, cBuyType);
	return base.RmiSend(remotes,rmiContext,__msg,RmiName_ReqBuyItem,Common.ReqBuyItem);
}
/// <summary>
/// Item UUID long then int count. The count is signed and unchecked here, so zero and negative
/// counts are written exactly as positive ones are.
/// </summary>
public bool ReqSellItem(HostID remote, RmiContext rmiContext, long llItemUUID, int nItemCount)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqSellItem;
	__msg.Write(__rmiID);
	Marshaler.Write(__msg, llItemUUID);
	Marshaler.Write(__msg, nItemCount);
	HostID[] __sendTo=new HostID[1];
	__sendTo[0]=remote;
	return base.RmiSend(__sendTo,rmiContext,__msg,RmiName_ReqSellItem,Common.ReqSellItem);
}
public bool ReqSellItem(HostID[] remotes, RmiContext rmiContext, long llItemUUID, int nItemCount)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqSellItem;
	__msg.Write(__rmiID);
	Marshaler.Write(__msg, llItemUUID);
	Marshaler.Write(__msg, nItemCount);
	return base.RmiSend(remotes,rmiContext,__msg,RmiName_ReqSellItem,Common.ReqSellItem);
}
/// <summary>
/// Three values of three types: nickname string, sbyte job, int stage TID. Because the types
/// differ, a wrong order at a call site is mostly caught by the compiler, unlike the same-typed
/// pairs elsewhere in this class.
/// </summary>
public bool ReqWaitRoomInvite(HostID remote, RmiContext rmiContext, string strFriendNick, sbyte cJobID, int nStageTID)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqWaitRoomInvite;
	__msg.Write(__rmiID);
	Marshaler.Write(__msg, strFriendNick);
	Marshaler.Write(__msg, cJobID);
	Marshaler.Write(__msg, nStageTID);
	HostID[] __sendTo=new HostID[1];
	__sendTo[0]=remote;
	return base.RmiSend(__sendTo,rmiContext,__msg,RmiName_ReqWaitRoomInvite,Common.ReqWaitRoomInvite);
}
public bool ReqWaitRoomInvite(HostID[] remotes, RmiContext rmiContext, string strFriendNick, sbyte cJobID, int nStageTID)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqWaitRoomInvite;
	__msg.Write(__rmiID);
	Marshaler.Write(__msg, strFriendNick);
	Marshaler.Write(__msg, cJobID);
	Marshaler.Write(__msg, nStageTID);
	return base.RmiSend(remotes,rmiContext,__msg,RmiName_ReqWaitRoomInvite,Common.ReqWaitRoomInvite);
}
/// <summary>
/// Only the stage TID; ReqStartDungeon, by contrast, sends a theme TID, a stage UID and a next zone
/// TID.
/// </summary>
public bool ReqReadyDungeon(HostID remote, RmiContext rmiContext, int nStageTID)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqReadyDungeon;
	__msg.Write(__rmiID);
	Marshaler.Write(__msg, nStageTID);
	HostID[] __sendTo=new HostID[1];
	__sendTo[0]=remote;
	return base.RmiSend(__sendTo,rmiContext,__msg,RmiName_ReqReadyDungeon,Common.ReqReadyDungeon);
}
public bool ReqReadyDungeon(HostID[] remotes, RmiContext rmiContext, int nStageTID)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqReadyDungeon;
	__msg.Write(__rmiID);
	Marshaler.Write(__msg, nStageTID);
	return base.RmiSend(remotes,rmiContext,__msg,RmiName_ReqReadyDungeon,Common.ReqReadyDungeon);
}
/// <summary>
/// The job is an sbyte, the same type that ReqWaitRoomInvite and ReqDetailBuddy use for their job
/// argument.
/// </summary>
public bool ReqChangeCharacter(HostID remote, RmiContext rmiContext, sbyte cJobID)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqChangeCharacter;
	__msg.Write(__rmiID);
	Marshaler.Write(__msg, cJobID);
	HostID[] __sendTo=new HostID[1];
	__sendTo[0]=remote;
	return base.RmiSend(__sendTo,rmiContext,__msg,RmiName_ReqChangeCharacter,Common.ReqChangeCharacter);
}
public bool ReqChangeCharacter(HostID[] remotes, RmiContext rmiContext, sbyte cJobID)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqChangeCharacter;
	__msg.Write(__rmiID);
	Marshaler.Write(__msg, cJobID);
	return base.RmiSend(remotes,rmiContext,__msg,RmiName_ReqChangeCharacter,Common.ReqChangeCharacter);
}
/// <summary>
/// ID-only; no room identifier is sent.
/// </summary>
public bool ReqGetWaitroomJoinerState(HostID remote, RmiContext rmiContext)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqGetWaitroomJoinerState;
	__msg.Write(__rmiID);
	HostID[] __sendTo=new HostID[1];
	__sendTo[0]=remote;
	return base.RmiSend(__sendTo,rmiContext,__msg,RmiName_ReqGetWaitroomJoinerState,Common.ReqGetWaitroomJoinerState);
}
public bool ReqGetWaitroomJoinerState(HostID[] remotes, RmiContext rmiContext)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqGetWaitroomJoinerState;
	__msg.Write(__rmiID);
	return base.RmiSend(remotes,rmiContext,__msg,RmiName_ReqGetWaitroomJoinerState,Common.ReqGetWaitroomJoinerState);
}
/// <summary>
/// ID-only query.
/// </summary>
public bool ReqRemainTimeInitWeekScore(HostID remote, RmiContext rmiContext)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqRemainTimeInitWeekScore;
	__msg.Write(__rmiID);
	HostID[] __sendTo=new HostID[1];
	__sendTo[0]=remote;
	return base.RmiSend(__sendTo,rmiContext,__msg,RmiName_ReqRemainTimeInitWeekScore,Common.ReqRemainTimeInitWeekScore);
}
public bool ReqRemainTimeInitWeekScore(HostID[] remotes, RmiContext rmiContext)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqRemainTimeInitWeekScore;
	__msg.Write(__rmiID);
	return base.RmiSend(remotes,rmiContext,__msg,RmiName_ReqRemainTimeInitWeekScore,Common.ReqRemainTimeInitWeekScore);
}
/// <summary>
/// ID-only; no day or reward index is written.
/// </summary>
public bool ReqAttendanceReward(HostID remote, RmiContext rmiContext)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqAttendanceReward;
	__msg.Write(__rmiID);
	HostID[] __sendTo=new HostID[1];
	__sendTo[0]=remote;
	return base.RmiSend(__sendTo,rmiContext,__msg,RmiName_ReqAttendanceReward,Common.ReqAttendanceReward);
}
public bool ReqAttendanceReward(HostID[] remotes, RmiContext rmiContext)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqAttendanceReward;
	__msg.Write(__rmiID);
	return base.RmiSend(remotes,rmiContext,__msg,RmiName_ReqAttendanceReward,Common.ReqAttendanceReward);
}
/// <summary>
/// Store TID, then three strings in the order signature, signed data, receiving nickname. The three
/// strings share a type, so swapping any two at a call site compiles and sends them in the wrong
/// positions.
/// </summary>
public bool ReqBuyCashItem(HostID remote, RmiContext rmiContext, int nStoreBaseTID, string strSignature, string strSignedData, string strRecvNick)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqBuyCashItem;
	__msg.Write(__rmiID);
	Marshaler.Write(__msg, nStoreBaseTID);
	Marshaler.Write(__msg, strSignature);
	Marshaler.Write(__msg, strSignedData);
	Marshaler.Write(__msg, strRecvNick);
	HostID[] __sendTo=new HostID[1];
	__sendTo[0]=remote;
	return base.RmiSend(__sendTo,rmiContext,__msg,RmiName_ReqBuyCashItem,Common.ReqBuyCashItem);
}
public bool ReqBuyCashItem(HostID[] remotes, RmiContext rmiContext, int nStoreBaseTID, string strSignature, string strSignedData, string strRecvNick)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqBuyCashItem;
	__msg.Write(__rmiID);
	Marshaler.Write(__msg, nStoreBaseTID);
	Marshaler.Write(__msg, strSignature);
	Marshaler.Write(__msg, strSignedData);
	Marshaler.Write(__msg, strRecvNick);
	return base.RmiSend(remotes,rmiContext,__msg,RmiName_ReqBuyCashItem,Common.ReqBuyCashItem);
}
/// <summary>
/// The combo count is a short. An unchecked cast of 32768 to short gives -32768, so counts above
/// 32767 wrap before they are written.
/// </summary>
public bool ReqComboCount(HostID remote, RmiContext rmiContext, short sComboCount)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqComboCount;
	__msg.Write(__rmiID);
	Marshaler.Write(__msg, sComboCount);
	HostID[] __sendTo=new HostID[1];
	__sendTo[0]=remote;
	return base.RmiSend(__sendTo,rmiContext,__msg,RmiName_ReqComboCount,Common.ReqComboCount);
}
public bool ReqComboCount(HostID[] remotes, RmiContext rmiContext, short sComboCount)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqComboCount;
	__msg.Write(__rmiID);
	Marshaler.Write(__msg, sComboCount);
	return base.RmiSend(remotes,rmiContext,__msg,RmiName_ReqComboCount,Common.ReqComboCount);
}
/// <summary>
/// Four ints: attacker, target, skill TID, status TID. The first three are in the same order as
/// ReqUseSkill.
/// </summary>
public bool ReqApplyPreBuff(HostID remote, RmiContext rmiContext, int nAttackID, int nTargetID, int nSkillTID, int nStatusTID)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqApplyPreBuff;
	__msg.Write(__rmiID);
	Marshaler.Write(__msg, nAttackID);
	Marshaler.Write(__msg, nTargetID);
	Marshaler.Write(__msg, nSkillTID);
	Marshaler.Write(__msg, nStatusTID);
	HostID[] __sendTo=new HostID[1];
	__sendTo[0]=remote;
	return base.RmiSend(__sendTo,rmiContext,__msg,RmiName_ReqApplyPreBuff,Common.ReqApplyPreBuff);
}
public bool ReqApplyPreBuff(HostID[] remotes, RmiContext rmiContext, int nAttackID, int nTargetID, int nSkillTID, int nStatusTID)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqApplyPreBuff;
	__msg.Write(__rmiID);
	Marshaler.Write(__msg, nAttackID);
	Marshaler.Write(__msg, nTargetID);
	Marshaler.Write(__msg, nSkillTID);
	Marshaler.Write(__msg, nStatusTID);
	return base.RmiSend(remotes,rmiContext,__msg,RmiName_ReqApplyPreBuff,Common.ReqApplyPreBuff);
}
/// <summary>
/// ReqApplyPreBuff's layout without the attacker: target, skill TID, status TID. A receiver that
/// read four ints for this ID would run past the end of the message.
/// </summary>
public bool ReqRemovePreBuff(HostID remote, RmiContext rmiContext, int nTargetID, int nSkillTID, int nStatusTID)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqRemovePreBuff;
	__msg.Write(__rmiID);
	Marshaler.Write(__msg, nTargetID);
	Marshaler.Write(__msg, nSkillTID);
	Marshaler.Write(__msg, nStatusTID);
	HostID[] __sendTo=new HostID[1];
	__sendTo[0]=remote;
	return base.RmiSend(__sendTo,rmiContext,__msg,RmiName_ReqRemovePreBuff,Common.ReqRemovePreBuff);
}
public bool ReqRemovePreBuff(HostID[] remotes, RmiContext rmiContext, int nTargetID, int nSkillTID, int nStatusTID)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqRemovePreBuff;
	__msg.Write(__rmiID);
	Marshaler.Write(__msg, nTargetID);
	Marshaler.Write(__msg, nSkillTID);
	Marshaler.Write(__msg, nStatusTID);
	return base.RmiSend(remotes,rmiContext,__msg,RmiName_ReqRemovePreBuff,Common.ReqRemovePreBuff);
}
/// <summary>
/// The object ID list goes through WelreTec.Marshaler as List&lt;int&gt;.
/// </summary>
public bool ReqNpcDieAfterDisconnect(HostID remote, RmiContext rmiContext, List<int> vecObjectID)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqNpcDieAfterDisconnect;
	__msg.Write(__rmiID);
	WelreTec.Marshaler.Write(__msg, vecObjectID);
	HostID[] __sendTo=new HostID[1];
	__sendTo[0]=remote;
	return base.RmiSend(__sendTo,rmiContext,__msg,RmiName_ReqNpcDieAfterDisconnect,Common.ReqNpcDieAfterDisconnect);
}
/// <summary>
/// Same layout as the single-target form; the int list is marshaled once into the shared Message.
/// </summary>
public bool ReqNpcDieAfterDisconnect(HostID[] remotes, RmiContext rmiContext, List<int> vecObjectID)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqNpcDieAfterDisconnect;
	__msg.Write(__rmiID);
	WelreTec.Marshaler.Write(__msg, vecObjectID);
	return base.RmiSend(remotes,rmiContext,__msg,RmiName_ReqNpcDieAfterDisconnect,Common.ReqNpcDieAfterDisconnect);
}
/// <summary>
/// ID-only; nothing follows the RmiID.
/// </summary>
public bool ReqKAKAO_Delete(HostID remote, RmiContext rmiContext)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqKAKAO_Delete;
	__msg.Write(__rmiID);
	HostID[] __sendTo=new HostID[1];
	__sendTo[0]=remote;
	return base.RmiSend(__sendTo,rmiContext,__msg,RmiName_ReqKAKAO_Delete,Common.ReqKAKAO_Delete);
}
public bool ReqKAKAO_Delete(HostID[] remotes, RmiContext rmiContext)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqKAKAO_Delete;
	__msg.Write(__rmiID);
	return base.RmiSend(remotes,rmiContext,__msg,RmiName_ReqKAKAO_Delete,Common.ReqKAKAO_Delete);
}
/// <summary>
/// ID-only, like the two list queries that follow; the three differ only in their RmiIDs.
/// </summary>
public bool ReqMyBuddyList(HostID remote, RmiContext rmiContext)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqMyBuddyList;
	__msg.Write(__rmiID);
	HostID[] __sendTo=new HostID[1];
	__sendTo[0]=remote;
	return base.RmiSend(__sendTo,rmiContext,__msg,RmiName_ReqMyBuddyList,Common.ReqMyBuddyList);
}
public bool ReqMyBuddyList(HostID[] remotes, RmiContext rmiContext)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqMyBuddyList;
	__msg.Write(__rmiID);
	return base.RmiSend(remotes,rmiContext,__msg,RmiName_ReqMyBuddyList,Common.ReqMyBuddyList);
}
/// <summary>
/// ID-only list query.
/// </summary>
public bool ReqBuddyInformList(HostID remote, RmiContext rmiContext)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqBuddyInformList;
	__msg.Write(__rmiID);
	HostID[] __sendTo=new HostID[1];
	__sendTo[0]=remote;
	return base.RmiSend(__sendTo,rmiContext,__msg,RmiName_ReqBuddyInformList,Common.ReqBuddyInformList);
}
public bool ReqBuddyInformList(HostID[] remotes, RmiContext rmiContext)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqBuddyInformList;
	__msg.Write(__rmiID);
	return base.RmiSend(remotes,rmiContext,__msg,RmiName_ReqBuddyInformList,Common.ReqBuddyInformList);
}
/// <summary>
/// ID-only list query.
/// </summary>
public bool ReqRecommendBuddyList(HostID remote, RmiContext rmiContext)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqRecommendBuddyList;
	__msg.Write(__rmiID);
	HostID[] __sendTo=new HostID[1];
	__sendTo[0]=remote;
	return base.RmiSend(__sendTo,rmiContext,__msg,RmiName_ReqRecommendBuddyList,Common.ReqRecommendBuddyList);
}
public bool ReqRecommendBuddyList(HostID[] remotes, RmiContext rmiContext)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqRecommendBuddyList;
	__msg.Write(__rmiID);
	return base.RmiSend(remotes,rmiContext,__msg,RmiName_ReqRecommendBuddyList,Common.ReqRecommendBuddyList);
}
/// <summary>
/// This call and the next three all send a single nickname string, so their RmiIDs are the only
/// difference on the wire.
/// </summary>
public bool ReqAcceptBuddy(HostID remote, RmiContext rmiContext, string strFriendNick)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqAcceptBuddy;
	__msg.Write(__rmiID);
	Marshaler.Write(__msg, strFriendNick);
	HostID[] __sendTo=new HostID[1];
	__sendTo[0]=remote;
	return base.RmiSend(__sendTo,rmiContext,__msg,RmiName_ReqAcceptBuddy,Common.ReqAcceptBuddy);
}
public bool ReqAcceptBuddy(HostID[] remotes, RmiContext rmiContext, string strFriendNick)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqAcceptBuddy;
	__msg.Write(__rmiID);
	Marshaler.Write(__msg, strFriendNick);
	return base.RmiSend(remotes,rmiContext,__msg,RmiName_ReqAcceptBuddy,Common.ReqAcceptBuddy);
}
/// <summary>
/// Single nickname string, the same shape as ReqAcceptBuddy.
/// </summary>
public bool ReqRequestBuddy(HostID remote, RmiContext rmiContext, string strFriendNick)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqRequestBuddy;
	__msg.Write(__rmiID);
	Marshaler.Write(__msg, strFriendNick);
	HostID[] __sendTo=new HostID[1];
	__sendTo[0]=remote;
	return base.RmiSend(__sendTo,rmiContext,__msg,RmiName_ReqRequestBuddy,Common.ReqRequestBuddy);
}
public bool ReqRequestBuddy(HostID[] remotes, RmiContext rmiContext, string strFriendNick)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqRequestBuddy;
	__msg.Write(__rmiID);
	Marshaler.Write(__msg, strFriendNick);
	return base.RmiSend(remotes,rmiContext,__msg,RmiName_ReqRequestBuddy,Common.ReqRequestBuddy);
}
/// <summary>
/// Single nickname string; the text is sent as given, whatever the caller passes.
/// </summary>
public bool ReqSearchUser(HostID remote, RmiContext rmiContext, string strFriendNick)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqSearchUser;
	__msg.Write(__rmiID);
	Marshaler.Write(__msg, strFriendNick);
	HostID[] __sendTo=new HostID[1];
	__sendTo[0]=remote;
	return base.RmiSend(__sendTo,rmiContext,__msg,RmiName_ReqSearchUser,Common.ReqSearchUser);
}
public bool ReqSearchUser(HostID[] remotes, RmiContext rmiContext, string strFriendNick)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqSearchUser;
	__msg.Write(__rmiID);
	Marshaler.Write(__msg, strFriendNick);
	return base.RmiSend(remotes,rmiContext,__msg,RmiName_ReqSearchUser,Common.ReqSearchUser);
}
/// <summary>
/// Single nickname string, the last of the four same-shaped buddy calls.
/// </summary>
public bool ReqCancelBuddy(HostID remote, RmiContext rmiContext, string strFriendNick)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqCancelBuddy;
	__msg.Write(__rmiID);
	Marshaler.Write(__msg, strFriendNick);
	HostID[] __sendTo=new HostID[1];
	__sendTo[0]=remote;
	return base.RmiSend(__sendTo,rmiContext,__msg,RmiName_ReqCancelBuddy,Common.ReqCancelBuddy);
}
public bool ReqCancelBuddy(HostID[] remotes, RmiContext rmiContext, string strFriendNick)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqCancelBuddy;
	__msg.Write(__rmiID);
	Marshaler.Write(__msg, strFriendNick);
	return base.RmiSend(remotes,rmiContext,__msg,RmiName_ReqCancelBuddy,Common.ReqCancelBuddy);
}
/// <summary>
/// Nickname then an sbyte job, the same two types in the same order that ReqWaitRoomInvite begins
/// with.
/// </summary>
public bool ReqDetailBuddy(HostID remote, RmiContext rmiContext, string strFriendNick, sbyte cJobID)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqDetailBuddy;
	__msg.Write(__rmiID);
	Marshaler.Write(__msg, strFriendNick);
	Marshaler.Write(__msg, cJobID);
	HostID[] __sendTo=new HostID[1];
	__sendTo[0]=remote;
	return base.RmiSend(__sendTo,rmiContext,__msg,RmiName_ReqDetailBuddy,Common.ReqDetailBuddy);
}
public bool ReqDetailBuddy(HostID[] remotes, RmiContext rmiContext, string strFriendNick, sbyte cJobID)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqDetailBuddy;
	__msg.Write(__rmiID);
	Marshaler.Write(__msg, strFriendNick);
	Marshaler.Write(__msg, cJobID);
	return base.RmiSend(remotes,rmiContext,__msg,RmiName_ReqDetailBuddy,Common.ReqDetailBuddy);
}
/// <summary>
/// Two longs, total sent then total received. A long holds values up to 9,223,372,036,854,775,807,
/// and the method writes both totals as passed, without scaling or clamping.
/// </summary>
public bool ReportDataZone(HostID remote, RmiContext rmiContext, long llTotalSendByte, long llTotalRecvByte)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReportDataZone;
	__msg.Write(__rmiID);
	Marshaler.Write(__msg, llTotalSendByte);
	Marshaler.Write(__msg, llTotalRecvByte);
	HostID[] __sendTo=new HostID[1];
	__sendTo[0]=remote;
	return base.RmiSend(__sendTo,rmiContext,__msg,RmiName_ReportDataZone,Common.ReportDataZone);
}
public bool ReportDataZone(HostID[] remotes, RmiContext rmiContext, long llTotalSendByte, long llTotalRecvByte)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReportDataZone;
	__msg.Write(__rmiID);
	Marshaler.Write(__msg, llTotalSendByte);
	Marshaler.Write(__msg, llTotalRecvByte);
	return base.RmiSend(remotes,rmiContext,__msg,RmiName_ReportDataZone,Common.ReportDataZone);
}
/// <summary>
/// ID-only query; no channel value is sent.
/// </summary>
public bool ReqChannelNum(HostID remote, RmiContext rmiContext)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqChannelNum;
	__msg.Write(__rmiID);
	HostID[] __sendTo=new HostID[1];
	__sendTo[0]=remote;
	return base.RmiSend(__sendTo,rmiContext,__msg,RmiName_ReqChannelNum,Common.ReqChannelNum);
}
public bool ReqChannelNum(HostID[] remotes, RmiContext rmiContext)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqChannelNum;
	__msg.Write(__rmiID);
	return base.RmiSend(remotes,rmiContext,__msg,RmiName_ReqChannelNum,Common.ReqChannelNum);
}
/// <summary>
/// The new channel is an int written as given; no range check is done before sending.
/// </summary>
public bool ReqChangeChannelNum(HostID remote, RmiContext rmiContext, int nNewChannel)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqChangeChannelNum;
	__msg.Write(__rmiID);
	Marshaler.Write(__msg, nNewChannel);
	HostID[] __sendTo=new HostID[1];
	__sendTo[0]=remote;
	return base.RmiSend(__sendTo,rmiContext,__msg,RmiName_ReqChangeChannelNum,Common.ReqChangeChannelNum);
}
public bool ReqChangeChannelNum(HostID[] remotes, RmiContext rmiContext, int nNewChannel)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqChangeChannelNum;
	__msg.Write(__rmiID);
	Marshaler.Write(__msg, nNewChannel);
	return base.RmiSend(remotes,rmiContext,__msg,RmiName_ReqChangeChannelNum,Common.ReqChangeChannelNum);
}
/// <summary>
/// The target UUID is a plain long, followed by a List&lt;long&gt; of resources written through
/// WelreTec.Marshaler.
/// </summary>
public bool ReqUpgradeItem(HostID remote, RmiContext rmiContext, long llTargetUUID, List<long> vecResource)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqUpgradeItem;
	__msg.Write(__rmiID);
	Marshaler.Write(__msg, llTargetUUID);
	WelreTec.Marshaler.Write(__msg, vecResource);
	HostID[] __sendTo=new HostID[1];
	__sendTo[0]=remote;
	return base.RmiSend(__sendTo,rmiContext,__msg,RmiName_ReqUpgradeItem,Common.ReqUpgradeItem);
}
/// <summary>
/// Same layout as the single-target form: the long target first, then the resource list.
/// </summary>
public bool ReqUpgradeItem(HostID[] remotes, RmiContext rmiContext, long llTargetUUID, List<long> vecResource)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqUpgradeItem;
	__msg.Write(__rmiID);
	Marshaler.Write(__msg, llTargetUUID);
	WelreTec.Marshaler.Write(__msg, vecResource);
	return base.RmiSend(remotes,rmiContext,__msg,RmiName_ReqUpgradeItem,Common.ReqUpgradeItem);
}
/// <summary>
/// Stage TID int then an sbyte list type.
/// </summary>
public bool ReqPartyWaitList(HostID remote, RmiContext rmiContext, int nStageTID, sbyte cListType)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqPartyWaitList;
	__msg.Write(__rmiID);
	Marshaler.Write(__msg, nStageTID);
	Marshaler.Write(__msg, cListType);
	HostID[] __sendTo=new HostID[1];
	__sendTo[0]=remote;
	return base.RmiSend(__sendTo,rmiContext,__msg,RmiName_ReqPartyWaitList,Common.ReqPartyWaitList);
}
public bool ReqPartyWaitList(HostID[] remotes, RmiContext rmiContext, int nStageTID, sbyte cListType)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqPartyWaitList;
	__msg.Write(__rmiID);
	Marshaler.Write(__msg, nStageTID);
	Marshaler.Write(__msg, cListType);
	return base.RmiSend(remotes,rmiContext,__msg,RmiName_ReqPartyWaitList,Common.ReqPartyWaitList);
}
/// <summary>
/// Single int stage TID; ReqDeletePartyWait and ReqQuickParty share this exact layout.
/// </summary>
public bool ReqAddPartyWait(HostID remote, RmiContext rmiContext, int nStageTID)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqAddPartyWait;
	__msg.Write(__rmiID);
	Marshaler.Write(__msg, nStageTID);
	HostID[] __sendTo=new HostID[1];
	__sendTo[0]=remote;
	return base.RmiSend(__sendTo,rmiContext,__msg,RmiName_ReqAddPartyWait,Common.ReqAddPartyWait);
}
public bool ReqAddPartyWait(HostID[] remotes, RmiContext rmiContext, int nStageTID)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqAddPartyWait;
	__msg.Write(__rmiID);
	Marshaler.Write(__msg, nStageTID);
	return base.RmiSend(remotes,rmiContext,__msg,RmiName_ReqAddPartyWait,Common.ReqAddPartyWait);
}
/// <summary>
/// Same single-int layout as ReqAddPartyWait, so the RmiID alone distinguishes adding from
/// deleting.
/// </summary>
public bool ReqDeletePartyWait(HostID remote, RmiContext rmiContext, int nStageTID)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqDeletePartyWait;
	__msg.Write(__rmiID);
	Marshaler.Write(__msg, nStageTID);
	HostID[] __sendTo=new HostID[1];
	__sendTo[0]=remote;
	return base.RmiSend(__sendTo,rmiContext,__msg,RmiName_ReqDeletePartyWait,Common.ReqDeletePartyWait);
}
public bool ReqDeletePartyWait(HostID[] remotes, RmiContext rmiContext, int nStageTID)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqDeletePartyWait;
	__msg.Write(__rmiID);
	Marshaler.Write(__msg, nStageTID);
	return base.RmiSend(remotes,rmiContext,__msg,RmiName_ReqDeletePartyWait,Common.ReqDeletePartyWait);
}
/// <summary>
/// Single int stage TID, the third call in this group with the same shape.
/// </summary>
public bool ReqQuickParty(HostID remote, RmiContext rmiContext, int nStageTID)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqQuickParty;
	__msg.Write(__rmiID);
	Marshaler.Write(__msg, nStageTID);
	HostID[] __sendTo=new HostID[1];
	__sendTo[0]=remote;
	return base.RmiSend(__sendTo,rmiContext,__msg,RmiName_ReqQuickParty,Common.ReqQuickParty);
}
public bool ReqQuickParty(HostID[] remotes, RmiContext rmiContext, int nStageTID)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqQuickParty;
	__msg.Write(__rmiID);
	Marshaler.Write(__msg, nStageTID);
	return base.RmiSend(remotes,rmiContext,__msg,RmiName_ReqQuickParty,Common.ReqQuickParty);
}
/// <summary>
/// Single nickname string naming the request being refused.
/// </summary>
public bool ReqDenyParty(HostID remote, RmiContext rmiContext, string strRequestNick)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqDenyParty;
	__msg.Write(__rmiID);
	Marshaler.Write(__msg, strRequestNick);
	HostID[] __sendTo=new HostID[1];
	__sendTo[0]=remote;
	return base.RmiSend(__sendTo,rmiContext,__msg,RmiName_ReqDenyParty,Common.ReqDenyParty);
}
public bool ReqDenyParty(HostID[] remotes, RmiContext rmiContext, string strRequestNick)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqDenyParty;
	__msg.Write(__rmiID);
	Marshaler.Write(__msg, strRequestNick);
	return base.RmiSend(remotes,rmiContext,__msg,RmiName_ReqDenyParty,Common.ReqDenyParty);
}
/// <summary>
/// ID-only query.
/// </summary>
public bool ReqStageCoolTime(HostID remote, RmiContext rmiContext)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqStageCoolTime;
	__msg.Write(__rmiID);
	HostID[] __sendTo=new HostID[1];
	__sendTo[0]=remote;
	return base.RmiSend(__sendTo,rmiContext,__msg,RmiName_ReqStageCoolTime,Common.ReqStageCoolTime);
}
public bool ReqStageCoolTime(HostID[] remotes, RmiContext rmiContext)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqStageCoolTime;
	__msg.Write(__rmiID);
	return base.RmiSend(remotes,rmiContext,__msg,RmiName_ReqStageCoolTime,Common.ReqStageCoolTime);
}
/// <summary>
/// Stage TID int written as given.
/// </summary>
public bool ReqUseRaidTicket(HostID remote, RmiContext rmiContext, int nStageTID)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqUseRaidTicket;
	__msg.Write(__rmiID);
	Marshaler.Write(__msg, nStageTID);
	HostID[] __sendTo=new HostID[1];
	__sendTo[0]=remote;
	return base.RmiSend(__sendTo,rmiContext,__msg,RmiName_ReqUseRaidTicket,Common.ReqUseRaidTicket);
}
public bool ReqUseRaidTicket(HostID[] remotes, RmiContext rmiContext, int nStageTID)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqUseRaidTicket;
	__msg.Write(__rmiID);
	Marshaler.Write(__msg, nStageTID);
	return base.RmiSend(remotes,rmiContext,__msg,RmiName_ReqUseRaidTicket,Common.ReqUseRaidTicket);
}
/// <summary>
/// The page number is an sbyte, so pages above 127 cannot be expressed directly; an unchecked cast
/// of 128 arrives as -128.
/// </summary>
public bool ReqNoteList(HostID remote, RmiContext rmiContext, sbyte cPageNum)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqNoteList;
	__msg.Write(__rmiID);
	Marshaler.Write(__msg, cPageNum);
	HostID[] __sendTo=new HostID[1];
	__sendTo[0]=remote;
	return base.RmiSend(__sendTo,rmiContext,__msg,RmiName_ReqNoteList,Common.ReqNoteList);
}
public bool ReqNoteList(HostID[] remotes, RmiContext rmiContext, sbyte cPageNum)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqNoteList;
	__msg.Write(__rmiID);
	Marshaler.Write(__msg, cPageNum);
	return base.RmiSend(remotes,rmiContext,__msg,RmiName_ReqNoteList,Common.ReqNoteList);
}
/// <summary>
/// Two strings, target nickname then message text. A swap at a call site compiles and sends the
/// text as the nickname.
/// </summary>
public bool ReqSendNewNote(HostID remote, RmiContext rmiContext, string strTargetNick, string strMessage)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqSendNewNote;
	__msg.Write(__rmiID);
	Marshaler.Write(__msg, strTargetNick);
	Marshaler.Write(__msg, strMessage);
	HostID[] __sendTo=new HostID[1];
	__sendTo[0]=remote;
	return base.RmiSend(__sendTo,rmiContext,__msg,RmiName_ReqSendNewNote,Common.ReqSendNewNote);
}
public bool ReqSendNewNote(HostID[] remotes, RmiContext rmiContext, string strTargetNick, string strMessage)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqSendNewNote;
	__msg.Write(__rmiID);
	Marshaler.Write(__msg, strTargetNick);
	Marshaler.Write(__msg, strMessage);
	return base.RmiSend(remotes,rmiContext,__msg,RmiName_ReqSendNewNote,Common.ReqSendNewNote);
}
/// <summary>
/// Single long note index. ReqReceiveNoteItem and ReqDeleteNote have the identical layout and
/// differ only by RmiID.
/// </summary>
public bool ReqReadNote(HostID remote, RmiContext rmiContext, long llNoteIndex)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqReadNote;
	__msg.Write(__rmiID);
	Marshaler.Write(__msg, llNoteIndex);
	HostID[] __sendTo=new HostID[1];
	__sendTo[0]=remote;
	return base.RmiSend(__sendTo,rmiContext,__msg,RmiName_ReqReadNote,Common.ReqReadNote);
}
public bool ReqReadNote(HostID[] remotes, RmiContext rmiContext, long llNoteIndex)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqReadNote;
	__msg.Write(__rmiID);
	Marshaler.Write(__msg, llNoteIndex);
	return base.RmiSend(remotes,rmiContext,__msg,RmiName_ReqReadNote,Common.ReqReadNote);
}
/// <summary>
/// Same long note index as ReqReadNote.
/// </summary>
public bool ReqReceiveNoteItem(HostID remote, RmiContext rmiContext, long llNoteIndex)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqReceiveNoteItem;
	__msg.Write(__rmiID);
	Marshaler.Write(__msg, llNoteIndex);
	HostID[] __sendTo=new HostID[1];
	__sendTo[0]=remote;
	return base.RmiSend(__sendTo,rmiContext,__msg,RmiName_ReqReceiveNoteItem,Common.ReqReceiveNoteItem);
}
public bool ReqReceiveNoteItem(HostID[] remotes, RmiContext rmiContext, long llNoteIndex)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqReceiveNoteItem;
	__msg.Write(__rmiID);
	Marshaler.Write(__msg, llNoteIndex);
	return base.RmiSend(remotes,rmiContext,__msg,RmiName_ReqReceiveNoteItem,Common.ReqReceiveNoteItem);
}
/// <summary>
/// Same long note index again; reading, receiving the item and deleting are distinguished on the
/// wire only by their IDs.
/// </summary>
public bool ReqDeleteNote(HostID remote, RmiContext rmiContext, long llNoteIndex)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqDeleteNote;
	__msg.Write(__rmiID);
	Marshaler.Write(__msg, llNoteIndex);
	HostID[] __sendTo=new HostID[1];
	__sendTo[0]=remote;
	return base.RmiSend(__sendTo,rmiContext,__msg,RmiName_ReqDeleteNote,Common.ReqDeleteNote);
}
public bool ReqDeleteNote(HostID[] remotes, RmiContext rmiContext, long llNoteIndex)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqDeleteNote;
	__msg.Write(__rmiID);
	Marshaler.Write(__msg, llNoteIndex);
	return base.RmiSend(remotes,rmiContext,__msg,RmiName_ReqDeleteNote,Common.ReqDeleteNote);
}
/// <summary>
/// No timestamp or sequence value is written; the message carries the RmiID alone.
/// </summary>
public bool ReqPingTime(HostID remote, RmiContext rmiContext)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqPingTime;
	__msg.Write(__rmiID);
	HostID[] __sendTo=new HostID[1];
	__sendTo[0]=remote;
	return base.RmiSend(__sendTo,rmiContext,__msg,RmiName_ReqPingTime,Common.ReqPingTime);
}
public bool ReqPingTime(HostID[] remotes, RmiContext rmiContext)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqPingTime;
	__msg.Write(__rmiID);
	return base.RmiSend(remotes,rmiContext,__msg,RmiName_ReqPingTime,Common.ReqPingTime);
}
/// <summary>
/// ID-only; nothing follows the RmiID.
/// </summary>
public bool ReqBoast(HostID remote, RmiContext rmiContext)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqBoast;
	__msg.Write(__rmiID);
	HostID[] __sendTo=new HostID[1];
	__sendTo[0]=remote;
	return base.RmiSend(__sendTo,rmiContext,__msg,RmiName_ReqBoast,Common.ReqBoast);
}
public bool ReqBoast(HostID[] remotes, RmiContext rmiContext)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqBoast;
	__msg.Write(__rmiID);
	return base.RmiSend(remotes,rmiContext,__msg,RmiName_ReqBoast,Common.ReqBoast);
}
/// <summary>
/// Single int tutorial TID.
/// </summary>
public bool ReqTutorialEnd(HostID remote, RmiContext rmiContext, int nTutorialTID)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqTutorialEnd;
	__msg.Write(__rmiID);
	Marshaler.Write(__msg, nTutorialTID);
	HostID[] __sendTo=new HostID[1];
	__sendTo[0]=remote;
	return base.RmiSend(__sendTo,rmiContext,__msg,RmiName_ReqTutorialEnd,Common.ReqTutorialEnd);
}
public bool ReqTutorialEnd(HostID[] remotes, RmiContext rmiContext, int nTutorialTID)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqTutorialEnd;
	__msg.Write(__rmiID);
	Marshaler.Write(__msg, nTutorialTID);
	return base.RmiSend(remotes,rmiContext,__msg,RmiName_ReqTutorialEnd,Common.ReqTutorialEnd);
}
/// <summary>
/// Single sbyte, so the UI type is limited to -128 to 127.
/// </summary>
public bool ReqQuestList(HostID remote, RmiContext rmiContext, sbyte cQuestUIType)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqQuestList;
	__msg.Write(__rmiID);
	Marshaler.Write(__msg, cQuestUIType);
	HostID[] __sendTo=new HostID[1];
	__sendTo[0]=remote;
	return base.RmiSend(__sendTo,rmiContext,__msg,RmiName_ReqQuestList,Common.ReqQuestList);
}
public bool ReqQuestList(HostID[] remotes, RmiContext rmiContext, sbyte cQuestUIType)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqQuestList;
	__msg.Write(__rmiID);
	Marshaler.Write(__msg, cQuestUIType);
	return base.RmiSend(remotes,rmiContext,__msg,RmiName_ReqQuestList,Common.ReqQuestList);
}
/// <summary>
/// Single int item TID, written as given.
/// </summary>
public bool ReqGachaCoupon(HostID remote, RmiContext rmiContext, int nItemTID)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqGachaCoupon;
	__msg.Write(__rmiID);
	Marshaler.Write(__msg, nItemTID);
	HostID[] __sendTo=new HostID[1];
	__sendTo[0]=remote;
	return base.RmiSend(__sendTo,rmiContext,__msg,RmiName_ReqGachaCoupon,Common.ReqGachaCoupon);
}
public bool ReqGachaCoupon(HostID[] remotes, RmiContext rmiContext, int nItemTID)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqGachaCoupon;
	__msg.Write(__rmiID);
	Marshaler.Write(__msg, nItemTID);
	return base.RmiSend(remotes,rmiContext,__msg,RmiName_ReqGachaCoupon,Common.ReqGachaCoupon);
}
/// <summary>
/// ID-only; no stage or slot is named in the message.
/// </summary>
public bool ReqStageClearRewardItem(HostID remote, RmiContext rmiContext)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqStageClearRewardItem;
	__msg.Write(__rmiID);
	HostID[] __sendTo=new HostID[1];
	__sendTo[0]=remote;
	return base.RmiSend(__sendTo,rmiContext,__msg,RmiName_ReqStageClearRewardItem,Common.ReqStageClearRewardItem);
}
public bool ReqStageClearRewardItem(HostID[] remotes, RmiContext rmiContext)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqStageClearRewardItem;
	__msg.Write(__rmiID);
	return base.RmiSend(remotes,rmiContext,__msg,RmiName_ReqStageClearRewardItem,Common.ReqStageClearRewardItem);
}
/// <summary>
/// This query and the next three are all ID-only and differ only in their RmiIDs and name strings.
/// </summary>
public bool ReqByPassPaymentButtonState(HostID remote, RmiContext rmiContext)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqByPassPaymentButtonState;
	__msg.Write(__rmiID);
	HostID[] __sendTo=new HostID[1];
	__sendTo[0]=remote;
	return base.RmiSend(__sendTo,rmiContext,__msg,RmiName_ReqByPassPaymentButtonState,Common.ReqByPassPaymentButtonState);
}
public bool ReqByPassPaymentButtonState(HostID[] remotes, RmiContext rmiContext)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqByPassPaymentButtonState;
	__msg.Write(__rmiID);
	return base.RmiSend(remotes,rmiContext,__msg,RmiName_ReqByPassPaymentButtonState,Common.ReqByPassPaymentButtonState);
}
/// <summary>
/// ID-only button-state query.
/// </summary>
public bool ReqEventWebViewButtonState(HostID remote, RmiContext rmiContext)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqEventWebViewButtonState;
	__msg.Write(__rmiID);
	HostID[] __sendTo=new HostID[1];
	__sendTo[0]=remote;
	return base.RmiSend(__sendTo,rmiContext,__msg,RmiName_ReqEventWebViewButtonState,Common.ReqEventWebViewButtonState);
}
public bool ReqEventWebViewButtonState(HostID[] remotes, RmiContext rmiContext)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqEventWebViewButtonState;
	__msg.Write(__rmiID);
	return base.RmiSend(remotes,rmiContext,__msg,RmiName_ReqEventWebViewButtonState,Common.ReqEventWebViewButtonState);
}
/// <summary>
/// ID-only button-state query.
/// </summary>
public bool ReqIOSPurchaseGemButtonState(HostID remote, RmiContext rmiContext)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqIOSPurchaseGemButtonState;
	__msg.Write(__rmiID);
	HostID[] __sendTo=new HostID[1];
	__sendTo[0]=remote;
	return base.RmiSend(__sendTo,rmiContext,__msg,RmiName_ReqIOSPurchaseGemButtonState,Common.ReqIOSPurchaseGemButtonState);
}
public bool ReqIOSPurchaseGemButtonState(HostID[] remotes, RmiContext rmiContext)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqIOSPurchaseGemButtonState;
	__msg.Write(__rmiID);
	return base.RmiSend(remotes,rmiContext,__msg,RmiName_ReqIOSPurchaseGemButtonState,Common.ReqIOSPurchaseGemButtonState);
}
/// <summary>
/// ID-only button-state query, the last of the four.
/// </summary>
public bool ReqIOSCouponButtonState(HostID remote, RmiContext rmiContext)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqIOSCouponButtonState;
	__msg.Write(__rmiID);
	HostID[] __sendTo=new HostID[1];
	__sendTo[0]=remote;
	return base.RmiSend(__sendTo,rmiContext,__msg,RmiName_ReqIOSCouponButtonState,Common.ReqIOSCouponButtonState);
}
public bool ReqIOSCouponButtonState(HostID[] remotes, RmiContext rmiContext)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqIOSCouponButtonState;
	__msg.Write(__rmiID);
	return base.RmiSend(remotes,rmiContext,__msg,RmiName_ReqIOSCouponButtonState,Common.ReqIOSCouponButtonState);
}
/// <summary>
/// The coupon code is sent as one string, unmodified; no trimming or format check happens here.
/// </summary>
public bool ReqUseCoupon(HostID remote, RmiContext rmiContext, string strCouponSN)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqUseCoupon;
	__msg.Write(__rmiID);
	Marshaler.Write(__msg, strCouponSN);
	HostID[] __sendTo=new HostID[1];
	__sendTo[0]=remote;
	return base.RmiSend(__sendTo,rmiContext,__msg,RmiName_ReqUseCoupon,Common.ReqUseCoupon);
}
public bool ReqUseCoupon(HostID[] remotes, RmiContext rmiContext, string strCouponSN)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqUseCoupon;
	__msg.Write(__rmiID);
	Marshaler.Write(__msg, strCouponSN);
	return base.RmiSend(remotes,rmiContext,__msg,RmiName_ReqUseCoupon,Common.ReqUseCoupon);
}
/// <summary>
/// ID-only; nothing follows the RmiID.
/// </summary>
public bool ReqCheckReview(HostID remote, RmiContext rmiContext)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqCheckReview;
	__msg.Write(__rmiID);
	HostID[] __sendTo=new HostID[1];
	__sendTo[0]=remote;
	return base.RmiSend(__sendTo,rmiContext,__msg,RmiName_ReqCheckReview,Common.ReqCheckReview);
}
public bool ReqCheckReview(HostID[] remotes, RmiContext rmiContext)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqCheckReview;
	__msg.Write(__rmiID);
	return base.RmiSend(remotes,rmiContext,__msg,RmiName_ReqCheckReview,Common.ReqCheckReview);
}
/// <summary>
/// The whole purchase record is one TiOSPurchase written through WelreTec.Marshaler.
/// </summary>
public bool ReqBuyIosCashItem(HostID remote, RmiContext rmiContext, TiOSPurchase iOSPurchase)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqBuyIosCashItem;
	__msg.Write(__rmiID);
	WelreTec.Marshaler.Write(__msg, iOSPurchase);
	HostID[] __sendTo=new HostID[1];
	__sendTo[0]=remote;
	return base.RmiSend(__sendTo,rmiContext,__msg,RmiName_ReqBuyIosCashItem,Common.ReqBuyIosCashItem);
}
/// <summary>
/// Same single-structure layout as the single-target form.
/// </summary>
public bool ReqBuyIosCashItem(HostID[] remotes, RmiContext rmiContext, TiOSPurchase iOSPurchase)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqBuyIosCashItem;
	__msg.Write(__rmiID);
	WelreTec.Marshaler.Write(__msg, iOSPurchase);
	return base.RmiSend(remotes,rmiContext,__msg,RmiName_ReqBuyIosCashItem,Common.ReqBuyIosCashItem);
}
/// <summary>
/// A single sbyte OS code; as with the other sbyte fields, values above 127 need a cast that wraps
/// them negative.
/// </summary>
public bool ReqReviewItem(HostID remote, RmiContext rmiContext, sbyte cOsCode)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqReviewItem;
	__msg.Write(__rmiID);
	Marshaler.Write(__msg, cOsCode);
	HostID[] __sendTo=new HostID[1];
	__sendTo[0]=remote;
	return base.RmiSend(__sendTo,rmiContext,__msg,RmiName_ReqReviewItem,Common.ReqReviewItem);
}
public bool ReqReviewItem(HostID[] remotes, RmiContext rmiContext, sbyte cOsCode)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqReviewItem;
	__msg.Write(__rmiID);
	Marshaler.Write(__msg, cOsCode);
	return base.RmiSend(remotes,rmiContext,__msg,RmiName_ReqReviewItem,Common.ReqReviewItem);
}
/// <summary>
/// Single bool, sent as given.
/// </summary>
public bool ReqUpdateProfilePicture(HostID remote, RmiContext rmiContext, bool bProfilePicture)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqUpdateProfilePicture;
	__msg.Write(__rmiID);
	Marshaler.Write(__msg, bProfilePicture);
	HostID[] __sendTo=new HostID[1];
	__sendTo[0]=remote;
	return base.RmiSend(__sendTo,rmiContext,__msg,RmiName_ReqUpdateProfilePicture,Common.ReqUpdateProfilePicture);
}
public bool ReqUpdateProfilePicture(HostID[] remotes, RmiContext rmiContext, bool bProfilePicture)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqUpdateProfilePicture;
	__msg.Write(__rmiID);
	Marshaler.Write(__msg, bProfilePicture);
	return base.RmiSend(remotes,rmiContext,__msg,RmiName_ReqUpdateProfilePicture,Common.ReqUpdateProfilePicture);
}
/// <summary>
/// Single bool; it has the same shape as ReqUpdateMessageBlock and ReqUpdateProfilePicture, and
/// only the RmiID differs.
/// </summary>
public bool ReqUpdatePresentBlock(HostID remote, RmiContext rmiContext, bool bPresentBlock)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqUpdatePresentBlock;
	__msg.Write(__rmiID);
	Marshaler.Write(__msg, bPresentBlock);
	HostID[] __sendTo=new HostID[1];
	__sendTo[0]=remote;
	return base.RmiSend(__sendTo,rmiContext,__msg,RmiName_ReqUpdatePresentBlock,Common.ReqUpdatePresentBlock);
}
public bool ReqUpdatePresentBlock(HostID[] remotes, RmiContext rmiContext, bool bPresentBlock)
{
	Message __msg=new Message();
	RmiID __rmiID=Common.ReqUpdatePresentBlock;
	__msg.Write(__rmiID);
	Marshaler.Write(__msg, bPresentBlock);
	return base.RmiSend(remotes,rmiContext,__msg,RmiName_ReqUpdatePresentBlock,Common.ReqUpdatePresentBlock);
}

		/// <summary>
		/// Returns Common's array itself rather than building one here. A send method added to this
		/// class whose ID is not added to Common's list is therefore missing from what this proxy
		/// reports.
		/// </summary>
		public override RmiID[] GetRmiIDList { get { return Common.RmiIDList ; } }
		/// <summary>
		/// The count also comes from Common, separately from the array. The two have to agree, and
		/// nothing in this class checks that they do.
		/// </summary>
		public override int GetRmiIDListCount { get { return Common.RmiIDListCount ; } }
} // end class Proxy

} // end namespace Client2Game
