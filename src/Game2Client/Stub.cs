/*
 * Part of the Stub class, which derives from the ProudNet RmiStub base and here only declares
 * string constants, one per remote method name. All but RmiName_First hold the text of their own
 * name after the RmiName_ prefix. This part has no methods, so nothing here reads the constants.
 * Being const members of a partial class, they are private to Stub, can be read from any other
 * part of it, and are fixed when the program is built.
 */
namespace Game2Client
{
public partial class Stub : Nettention.Proud.RmiStub
{
	/// <summary>
	/// Every constant in this list is a compile-time const string, so it is implicitly static and
	/// can serve as a case label in a switch over a method name. An entry is known only by its
	/// text: two constants with equal values cannot be told apart once compared.
	/// </summary>
	const string RmiName_AckLogin = "AckLogin";
	/// <summary>
	/// This holds exactly the same string as RmiName_AckLogin. Any lookup or comparison by value
	/// treats the two as one name, so changing either string alone makes them differ.
	/// </summary>
	const string RmiName_First = "AckLogin";
	const string RmiName_AckReLogin = "AckReLogin";
	const string RmiName_AckLoadClientInfo = "AckLoadClientInfo";
	const string RmiName_AckPickupItem = "AckPickupItem";
	const string RmiName_AckUpdateItem = "AckUpdateItem";
	const string RmiName_AckDeleteItem = "AckDeleteItem";
	const string RmiName_AckUseItem = "AckUseItem";
	const string RmiName_AckEquipItem = "AckEquipItem";
	const string RmiName_AckReleaseItem = "AckReleaseItem";
	const string RmiName_AckLogout = "AckLogout";
	const string RmiName_AckStageInfo = "AckStageInfo";
	const string RmiName_AckMoveOutStage = "AckMoveOutStage";
	const string RmiName_AckCreateWaitRoom = "AckCreateWaitRoom";
	const string RmiName_AckUpdateWaitRoom = "AckUpdateWaitRoom";
	const string RmiName_AckStartDungeon = "AckStartDungeon";
	const string RmiName_AckEndDungeon = "AckEndDungeon";
	const string RmiName_AckJoinWaitRoom = "AckJoinWaitRoom";
	/// <summary>
	/// This constant has neither of the two prefixes most entries here begin with. Its value still
	/// repeats its name after RmiName_, so an incoming text matches it only when spelled exactly
	/// "AddJoinedObjectID".
	/// </summary>
	const string RmiName_AddJoinedObjectID = "AddJoinedObjectID";
	const string RmiName_AckLeaveWaitRoom = "AckLeaveWaitRoom";
	const string RmiName_NtcChangeDungeonMaster = "NtcChangeDungeonMaster";
	const string RmiName_AckWaitRoomList = "AckWaitRoomList";
	const string RmiName_AckMoveOutGameSvr = "AckMoveOutGameSvr";
	const string RmiName_AckMoveInGameSvr = "AckMoveInGameSvr";
	const string RmiName_AckLoadStage = "AckLoadStage";
	const string RmiName_AckMoveInStage = "AckMoveInStage";
	/// <summary>
	/// The underscores and upper-case letters belong to the value. C# string equality is ordinal
	/// and case-sensitive, so "Add_Char_Object" or "AddCHARObject" would not match this constant.
	/// </summary>
	const string RmiName_Add_CHAR_Object = "Add_CHAR_Object";
	const string RmiName_Del_CHAR_Object = "Del_CHAR_Object";
	const string RmiName_NtcNpcItemDrop = "NtcNpcItemDrop";
	const string RmiName_NtcNpcItemRemove = "NtcNpcItemRemove";
	const string RmiName_AckMovePos = "AckMovePos";
	const string RmiName_AckMoveOutZone = "AckMoveOutZone";
	const string RmiName_AckLoadZone = "AckLoadZone";
	const string RmiName_AckMoveInZone = "AckMoveInZone";
	/// <summary>
	/// The spelling of this value matches the constant's name letter for letter. Any peer that
	/// sends or expects this method name must use the same spelling, because a string compare has
	/// no notion of near matches.
	/// </summary>
	const string RmiName_AckUpdataAppearence = "AckUpdataAppearence";
	const string RmiName_UpdateStatusParamIndexF = "UpdateStatusParamIndexF";
	const string RmiName_AckChat = "AckChat";
	const string RmiName_AckWhisper = "AckWhisper";
	const string RmiName_NtcReSpawnNpc = "NtcReSpawnNpc";
	const string RmiName_AckNpcDie = "AckNpcDie";
	const string RmiName_AckNpcDisappear = "AckNpcDisappear";
	const string RmiName_NtcCharLevelUp = "NtcCharLevelUp";
	const string RmiName_NtcZoneClear = "NtcZoneClear";
	const string RmiName_AckPortal = "AckPortal";
	const string RmiName_AckInitSkill = "AckInitSkill";
	const string RmiName_AckUseSkill = "AckUseSkill";
	const string RmiName_AckLearnSkill = "AckLearnSkill";
	const string RmiName_AckRemoveAppearence = "AckRemoveAppearence";
	const string RmiName_AckAttack = "AckAttack";
	const string RmiName_AckDamageCheck = "AckDamageCheck";
	const string RmiName_NtcStageState = "NtcStageState";
	const string RmiName_NtcZoneReadyToRun = "NtcZoneReadyToRun";
	const string RmiName_NtcApplyBuff = "NtcApplyBuff";
	const string RmiName_NtcRemoveBuff = "NtcRemoveBuff";
	const string RmiName_AckCharDie = "AckCharDie";
	const string RmiName_AckCharResurrection = "AckCharResurrection";
	const string RmiName_NtcStageClearRank = "NtcStageClearRank";
	const string RmiName_NtcUpdateParamIntValue1 = "NtcUpdateParamIntValue1";
	const string RmiName_NtcUpdateParamIntValue2 = "NtcUpdateParamIntValue2";
	const string RmiName_NtcUpdateParamFloatValue1 = "NtcUpdateParamFloatValue1";
	const string RmiName_NtcUpdateParamFloatValue2 = "NtcUpdateParamFloatValue2";
	const string RmiName_NtcUpdateCharacterParam = "NtcUpdateCharacterParam";
	const string RmiName_NtcStageClearRewardItem = "NtcStageClearRewardItem";
	const string RmiName_AckAcquireRewardItem = "AckAcquireRewardItem";
	const string RmiName_NtcSelectRewardItem = "NtcSelectRewardItem";
	const string RmiName_NtcUpdateObjectData = "NtcUpdateObjectData";
	const string RmiName_AckForcedMove2Town = "AckForcedMove2Town";
	const string RmiName_NtcStartItemCoolTime = "NtcStartItemCoolTime";
	const string RmiName_NtcEndItemCoolTime = "NtcEndItemCoolTime";
	const string RmiName_NtcOverLimitTime = "NtcOverLimitTime";
	const string RmiName_AckQuickSlotUpdate = "AckQuickSlotUpdate";
	const string RmiName_AckQuickSlotUpdateAll = "AckQuickSlotUpdateAll";
	const string RmiName_NtcJoinerSkillData = "NtcJoinerSkillData";
	const string RmiName_AckForcedZoneClear = "AckForcedZoneClear";
	/// <summary>
	/// Two long names that differ from shorter entries only by their suffix.
	/// UpdateStatusParamIndexWithStatusTID and UpdateStatusParamIndexF are separate strings, as are
	/// NtcUpdateParamIntValue1WithStatusTID and NtcUpdateParamIntValue1. A prefix match would
	/// confuse these pairs, so only whole-string equality keeps them apart.
	/// </summary>
	const string RmiName_UpdateStatusParamIndexWithStatusTID = "UpdateStatusParamIndexWithStatusTID";
	const string RmiName_NtcUpdateParamIntValue1WithStatusTID = "NtcUpdateParamIntValue1WithStatusTID";
	const string RmiName_NtcSpecificMessage = "NtcSpecificMessage";
	const string RmiName_AckObjectChangeState = "AckObjectChangeState";
	const string RmiName_AckFriendsInfoKaTok = "AckFriendsInfoKaTok";
	const string RmiName_AckFriendsInfoBuddy = "AckFriendsInfoBuddy";
	const string RmiName_AckPrevWeekScore = "AckPrevWeekScore";
	const string RmiName_NtcStartHeart = "NtcStartHeart";
	const string RmiName_AckSendHeart = "AckSendHeart";
	const string RmiName_AckHeartPostInfo = "AckHeartPostInfo";
	const string RmiName_AckGetHeartToPost = "AckGetHeartToPost";
	const string RmiName_AckGetAllHeartToPost = "AckGetAllHeartToPost";
	const string RmiName_AckInValidFriendInfo = "AckInValidFriendInfo";
	const string RmiName_AckInviteFriend = "AckInviteFriend";
	const string RmiName_AckUpdateMessageBlock = "AckUpdateMessageBlock";
	const string RmiName_AckBuyItem = "AckBuyItem";
	const string RmiName_AckSellItem = "AckSellItem";
	const string RmiName_NtcResultPoint = "NtcResultPoint";
	const string RmiName_NtcBestPoint = "NtcBestPoint";
	const string RmiName_AckWaitRoomInvite = "AckWaitRoomInvite";
	const string RmiName_NtcWaitRoomInvite = "NtcWaitRoomInvite";
	const string RmiName_AckReadyDungeon = "AckReadyDungeon";
	const string RmiName_AckChangeCharacter = "AckChangeCharacter";
	const string RmiName_NtcChangeCharacter = "NtcChangeCharacter";
	const string RmiName_AckGetWaitroomJoinerState = "AckGetWaitroomJoinerState";
	/// <summary>
	/// Like AddJoinedObjectID, this entry has neither of the common prefixes. Its value is the bare
	/// name, compared as written, including the lower-case "r" in "Waitroom".
	/// </summary>
	const string RmiName_ReturnToMyWaitroom = "ReturnToMyWaitroom";
	const string RmiName_AckRemainTimeInitWeekScore = "AckRemainTimeInitWeekScore";
	const string RmiName_NtcFirstLoginAfterInitWeekScore = "NtcFirstLoginAfterInitWeekScore";
	const string RmiName_AckAttendanceReward = "AckAttendanceReward";
	const string RmiName_AckReLoginDungeon = "AckReLoginDungeon";
	const string RmiName_AckReLoginLobby = "AckReLoginLobby";
	const string RmiName_AckBuyCashItem = "AckBuyCashItem";
	const string RmiName_AckComboCount = "AckComboCount";
	const string RmiName_NtcStageFeverInfo = "NtcStageFeverInfo";
	const string RmiName_NtcFeverModeStart = "NtcFeverModeStart";
	const string RmiName_NtcFeverModeEnd = "NtcFeverModeEnd";
	const string RmiName_NtcFeverPoint = "NtcFeverPoint";
	const string RmiName_AckApplyPreBuff = "AckApplyPreBuff";
	const string RmiName_AckRemovePreBuff = "AckRemovePreBuff";
	/// <summary>
	/// This constant sits in the middle of the list, and more entries follow it. Nothing in this
	/// file attaches an order or a number to the constants, so its place in the source gives it no
	/// special value. It is a plain string like the rest.
	/// </summary>
	const string RmiName_CommandLastRmi = "CommandLastRmi";
	const string RmiName_AckNpcDieAfterDisconnect = "AckNpcDieAfterDisconnect";
	const string RmiName_NtcMissionInfo = "NtcMissionInfo";
	const string RmiName_NtcMissionPlayTime = "NtcMissionPlayTime";
	const string RmiName_NtcMissionResult = "NtcMissionResult";
	const string RmiName_NtcMissionSuccess = "NtcMissionSuccess";
	const string RmiName_AddJoinerInfo = "AddJoinerInfo";
	/// <summary>
	/// The value keeps the upper-case segment and the underscore exactly as written. Because
	/// comparison is case-sensitive, "AckKakao_Delete" would be a different name.
	/// </summary>
	const string RmiName_AckKAKAO_Delete = "AckKAKAO_Delete";
	const string RmiName_AckMyBuddyList = "AckMyBuddyList";
	const string RmiName_AckBuddyInformList = "AckBuddyInformList";
	const string RmiName_AckRecommendBuddyList = "AckRecommendBuddyList";
	const string RmiName_AckAcceptBuddy = "AckAcceptBuddy";
	const string RmiName_AckRequestBuddy = "AckRequestBuddy";
	const string RmiName_AckSearchUser = "AckSearchUser";
	const string RmiName_AckCancelBuddy = "AckCancelBuddy";
	const string RmiName_AckDetailBuddy = "AckDetailBuddy";
	const string RmiName_NtcAcceptBuddy = "NtcAcceptBuddy";
	const string RmiName_NtcCancelBuddy = "NtcCancelBuddy";
	const string RmiName_NtcRequestBuddy = "NtcRequestBuddy";
	const string RmiName_AckChannelNum = "AckChannelNum";
	const string RmiName_NtcShoutMessage = "NtcShoutMessage";
	const string RmiName_AckUpgradeItem = "AckUpgradeItem";
	/// <summary>
	/// This line and NtcError below are short names. A search that looks for a substring such as
	/// "Gacha" also hits RmiName_AckGachaCoupon. Only exact equality singles out this entry.
	/// </summary>
	const string RmiName_NtcGacha = "NtcGacha";
	const string RmiName_NtcError = "NtcError";
	const string RmiName_AckPartyWaitList = "AckPartyWaitList";
	const string RmiName_AckAddPartyWait = "AckAddPartyWait";
	const string RmiName_AckDeletePartyWait = "AckDeletePartyWait";
	const string RmiName_AckQuickParty = "AckQuickParty";
	const string RmiName_AckDenyParty = "AckDenyParty";
	const string RmiName_NtcDenyParty = "NtcDenyParty";
	const string RmiName_AckStageCoolTime = "AckStageCoolTime";
	const string RmiName_AckUseRaidTicket = "AckUseRaidTicket";
	const string RmiName_NtcIntroNotice = "NtcIntroNotice";
	const string RmiName_NtcPeriodNotice = "NtcPeriodNotice";
	const string RmiName_NtcNotice = "NtcNotice";
	const string RmiName_AckNoteList = "AckNoteList";
	const string RmiName_NtcCheckNewNote = "NtcCheckNewNote";
	const string RmiName_AckSendNewNote = "AckSendNewNote";
	const string RmiName_AckReceiveNoteItem = "AckReceiveNoteItem";
	const string RmiName_AckDeleteNote = "AckDeleteNote";
	const string RmiName_AckPingTime = "AckPingTime";
	const string RmiName_AckTutorialEnd = "AckTutorialEnd";
	const string RmiName_NtcUpdateBuffItemCount = "NtcUpdateBuffItemCount";
	const string RmiName_NtcNewQuest = "NtcNewQuest";
	const string RmiName_NtcDelQuest = "NtcDelQuest";
	const string RmiName_NtcInitQuest = "NtcInitQuest";
	const string RmiName_NtcUpdateQuest = "NtcUpdateQuest";
	const string RmiName_AckQuestList = "AckQuestList";
	const string RmiName_AckGachaCoupon = "AckGachaCoupon";
	const string RmiName_AckStageClearRewardItem = "AckStageClearRewardItem";
	const string RmiName_NtcEventBuff = "NtcEventBuff";
	const string RmiName_NtcEndEventBuff = "NtcEndEventBuff";
	const string RmiName_NtcPickupItem = "NtcPickupItem";
	const string RmiName_AckByPassPaymentButtonState = "AckByPassPaymentButtonState";
	const string RmiName_AckEventWebViewButtonState = "AckEventWebViewButtonState";
	const string RmiName_AckIOSPurchaseGemButtonState = "AckIOSPurchaseGemButtonState";
	const string RmiName_AckIOSCouponButtonState = "AckIOSCouponButtonState";
	/// <summary>
	/// The value mixes an all-capitals segment with camel case. It must be reproduced exactly by
	/// whatever code compares against it.
	/// </summary>
	const string RmiName_NtcKAKAOPushString = "NtcKAKAOPushString";
	const string RmiName_AckUseCoupon = "AckUseCoupon";
	const string RmiName_NtcHeartLimitExcess = "NtcHeartLimitExcess";
	const string RmiName_AckCheckReview = "AckCheckReview";
	const string RmiName_NtcUseBuffItemHPMP = "NtcUseBuffItemHPMP";
	const string RmiName_AckReviewItem = "AckReviewItem";
	const string RmiName_NtcAllStopParty = "NtcAllStopParty";
	const string RmiName_NtcAllStartParty = "NtcAllStartParty";
	const string RmiName_AckUpdateProfilePicture = "AckUpdateProfilePicture";
	/// <summary>
	/// This is the final constant declared in this part of Stub. A new remote method name can be
	/// added as another const line. Its value should follow the same rule of repeating the name
	/// after RmiName_, so the constant can be found from a logged method name by adding that prefix
	/// back.
	/// </summary>
	const string RmiName_AckUpdatePresentBlock = "AckUpdatePresentBlock";
}
}
