/*
 * Holds the message names and handler slots for a Stub derived from the Nettention ProudNet
 * RmiStub. Each message has a private constant holding its name as a string, followed by a private
 * static delegate field meant to hold the code that handles that message. One extra constant
 * repeats the first message's name. Because the handler fields are static, a single handler per
 * message is shared by every Stub instance in the process. Each slot stays null until something
 * assigns a delegate to it.
 */
namespace Client2Game
{
	public partial class Stub : Nettention.Proud.RmiStub
	{
		/// <summary>
		/// Each name is a compile-time constant, so its text is copied into every place that uses
		/// it. Because C# string equality is case-sensitive, a name matches only when it is spelled
		/// exactly the same, character for character, including capitals.
		/// </summary>
		private const string RmiName_ReqLogin = "ReqLogin";
		/// <summary>
		/// Holds the same text as RmiName_ReqLogin, so the two constants compare equal and either
		/// one can stand for the login name. Changing the login message's name means editing both
		/// lines; otherwise they stop matching.
		/// </summary>
		private const string RmiName_First = "ReqLogin";
		/// <summary>
		/// Stub.ReqLoginDelegate names a type nested in this class, so the Stub qualifier here
		/// means the same as the bare name. The field is static, so assigning it with = replaces
		/// the handler for every Stub instance at once, while += would chain a second handler that
		/// runs after the first.
		/// </summary>
		private static Stub.ReqLoginDelegate reqLoginHandler;
		/// <summary>
		/// "ReqReLogin" and "ReqLogin" are distinct strings, so the two messages never match each
		/// other's name, even though one name contains the other.
		/// </summary>
		private const string RmiName_ReqReLogin = "ReqReLogin";
		/// <summary>
		/// Like every handler slot in this class, this field starts as null. Invoking it directly
		/// while it is still null throws a NullReferenceException, whereas ?.Invoke on a null slot
		/// does nothing and returns default.
		/// </summary>
		private static Stub.ReqReLoginDelegate reqReLoginHandler;
		private const string RmiName_ReqLoadClientInfo = "ReqLoadClientInfo";
		private static Stub.ReqLoadClientInfoDelegate reqLoadClientInfoHandler;
		private const string RmiName_ReqPickupItem = "ReqPickupItem";
		/// <summary>
		/// Each slot has its own delegate type. A delegate instance built for one message can't be
		/// stored in another message's slot even when the two signatures are identical, although
		/// the same method group converts to either type.
		/// </summary>
		private static Stub.ReqPickupItemDelegate reqPickupItemHandler;
		private const string RmiName_ReqDeleteItem = "ReqDeleteItem";
		private static Stub.ReqDeleteItemDelegate reqDeleteItemHandler;
		private const string RmiName_ReqUseItem = "ReqUseItem";
		private static Stub.ReqUseItemDelegate reqUseItemHandler;
		private const string RmiName_ReqEquipItem = "ReqEquipItem";
		private static Stub.ReqEquipItemDelegate reqEquipItemHandler;
		private const string RmiName_ReqReleaseItem = "ReqReleaseItem";
		private static Stub.ReqReleaseItemDelegate reqReleaseItemHandler;
		private const string RmiName_ReqLogout = "ReqLogout";
		/// <summary>
		/// Being private static, this slot can be read or set only from code inside Stub, including
		/// its nested types. Outside code has no direct access to any handler field here.
		/// </summary>
		private static Stub.ReqLogoutDelegate reqLogoutHandler;
		private const string RmiName_ReqStageInfo = "ReqStageInfo";
		private static Stub.ReqStageInfoDelegate reqStageInfoHandler;
		private const string RmiName_ReqCreateWaitRoom = "ReqCreateWaitRoom";
		private static Stub.ReqCreateWaitRoomDelegate reqCreateWaitRoomHandler;
		private const string RmiName_ReqUpdateWaitRoom = "ReqUpdateWaitRoom";
		private static Stub.ReqUpdateWaitRoomDelegate reqUpdateWaitRoomHandler;
		private const string RmiName_ReqStartDungeon = "ReqStartDungeon";
		private static Stub.ReqStartDungeonDelegate reqStartDungeonHandler;
		private const string RmiName_ReqEndDungeon = "ReqEndDungeon";
		private static Stub.ReqEndDungeonDelegate reqEndDungeonHandler;
		private const string RmiName_ReqJoinWaitRoom = "ReqJoinWaitRoom";
		/// <summary>
		/// Assigning null to a slot such as this one removes every handler chained on it. Using -=
		/// removes only the last matching delegate and leaves the others in place.
		/// </summary>
		private static Stub.ReqJoinWaitRoomDelegate reqJoinWaitRoomHandler;
		private const string RmiName_ReqLeaveWaitRoom = "ReqLeaveWaitRoom";
		private static Stub.ReqLeaveWaitRoomDelegate reqLeaveWaitRoomHandler;
		private const string RmiName_ReqWaitRoomList = "ReqWaitRoomList";
		private static Stub.ReqWaitRoomListDelegate reqWaitRoomListHandler;
		private const string RmiName_ReqMoveOutGameSvr = "ReqMoveOutGameSvr";
		private static Stub.ReqMoveOutGameSvrDelegate reqMoveOutGameSvrHandler;
		private const string RmiName_ReqMoveInGameSvr = "ReqMoveInGameSvr";
		private static Stub.ReqMoveInGameSvrDelegate reqMoveInGameSvrHandler;
		private const string RmiName_ReqLoadStage = "ReqLoadStage";
		private static Stub.ReqLoadStageDelegate reqLoadStageHandler;
		private const string RmiName_ReqMoveInStage = "ReqMoveInStage";
		private static Stub.ReqMoveInStageDelegate reqMoveInStageHandler;
		private const string RmiName_ReqMoveOutStage = "ReqMoveOutStage";
		private static Stub.ReqMoveOutStageDelegate reqMoveOutStageHandler;
		private const string RmiName_ReqMovePos = "ReqMovePos";
		private static Stub.ReqMovePosDelegate reqMovePosHandler;
		private const string RmiName_ReqMoveOutZone = "ReqMoveOutZone";
		private static Stub.ReqMoveOutZoneDelegate reqMoveOutZoneHandler;
		private const string RmiName_ReqLoadZone = "ReqLoadZone";
		private static Stub.ReqLoadZoneDelegate reqLoadZoneHandler;
		private const string RmiName_ReqMoveInZone = "ReqMoveInZone";
		private static Stub.ReqMoveInZoneDelegate reqMoveInZoneHandler;
		private const string RmiName_ReqChat = "ReqChat";
		private static Stub.ReqChatDelegate reqChatHandler;
		private const string RmiName_ReqWhisper = "ReqWhisper";
		private static Stub.ReqWhisperDelegate reqWhisperHandler;
		/// <summary>
		/// "ReqNpcDie" and "ReqNpcDieAfterDisconnect" share a prefix, but string equality compares
		/// the whole text. A name matches only its own exact constant, never another name that
		/// starts with it.
		/// </summary>
		private const string RmiName_ReqNpcDie = "ReqNpcDie";
		private static Stub.ReqNpcDieDelegate reqNpcDieHandler;
		private const string RmiName_ReqNpcDisappear = "ReqNpcDisappear";
		private static Stub.ReqNpcDisappearDelegate reqNpcDisappearHandler;
		private const string RmiName_ReqUseSkill = "ReqUseSkill";
		private static Stub.ReqUseSkillDelegate reqUseSkillHandler;
		private const string RmiName_ReqLearnSkill = "ReqLearnSkill";
		private static Stub.ReqLearnSkillDelegate reqLearnSkillHandler;
		private const string RmiName_ReqPortal = "ReqPortal";
		private static Stub.ReqPortalDelegate reqPortalHandler;
		private const string RmiName_ReqAttack = "ReqAttack";
		private static Stub.ReqAttackDelegate reqAttackHandler;
		private const string RmiName_ReqDamageCheck = "ReqDamageCheck";
		private static Stub.ReqDamageCheckDelegate reqDamageCheckHandler;
		private const string RmiName_ReqCharDie = "ReqCharDie";
		private static Stub.ReqCharDieDelegate reqCharDieHandler;
		private const string RmiName_ReqCharResurrection = "ReqCharResurrection";
		private static Stub.ReqCharResurrectionDelegate reqCharResurrectionHandler;
		private const string RmiName_ReqAcquireRewardItem = "ReqAcquireRewardItem";
		private static Stub.ReqAcquireRewardItemDelegate reqAcquireRewardItemHandler;
		private const string RmiName_ReqStartRewardItemSelect = "ReqStartRewardItemSelect";
		private static Stub.ReqStartRewardItemSelectDelegate reqStartRewardItemSelectHandler;
		/// <summary>
		/// The name contains the digit 2 exactly as written, and the string has no spaces or
		/// separators.
		/// </summary>
		private const string RmiName_ReqForcedMove2Town = "ReqForcedMove2Town";
		private static Stub.ReqForcedMove2TownDelegate reqForcedMove2TownHandler;
		private const string RmiName_ReqQuickSlotUpdate = "ReqQuickSlotUpdate";
		private static Stub.ReqQuickSlotUpdateDelegate reqQuickSlotUpdateHandler;
		private const string RmiName_ReqCheat = "ReqCheat";
		private static Stub.ReqCheatDelegate reqCheatHandler;
		private const string RmiName_ReqForcedZoneClear = "ReqForcedZoneClear";
		private static Stub.ReqForcedZoneClearDelegate reqForcedZoneClearHandler;
		private const string RmiName_ReqObjectChangeState = "ReqObjectChangeState";
		private static Stub.ReqObjectChangeStateDelegate reqObjectChangeStateHandler;
		private const string RmiName_ReqFriendsInfoKaTok = "ReqFriendsInfoKaTok";
		private static Stub.ReqFriendsInfoKaTokDelegate reqFriendsInfoKaTokHandler;
		private const string RmiName_ReqFriendsInfoBuddy = "ReqFriendsInfoBuddy";
		private static Stub.ReqFriendsInfoBuddyDelegate reqFriendsInfoBuddyHandler;
		private const string RmiName_ReqPrevWeekScore = "ReqPrevWeekScore";
		private static Stub.ReqPrevWeekScoreDelegate reqPrevWeekScoreHandler;
		private const string RmiName_ReqSendHeart = "ReqSendHeart";
		private static Stub.ReqSendHeartDelegate reqSendHeartHandler;
		private const string RmiName_ReqHeartPostInfo = "ReqHeartPostInfo";
		private static Stub.ReqHeartPostInfoDelegate reqHeartPostInfoHandler;
		private const string RmiName_ReqGetHeartToPost = "ReqGetHeartToPost";
		private static Stub.ReqGetHeartToPostDelegate reqGetHeartToPostHandler;
		private const string RmiName_ReqGetAllHeartToPost = "ReqGetAllHeartToPost";
		private static Stub.ReqGetAllHeartToPostDelegate reqGetAllHeartToPostHandler;
		/// <summary>
		/// The capital V in "ReqInValidFriendInfo" is part of the name. Under case-sensitive
		/// comparison, "ReqInvalidFriendInfo" is a different string.
		/// </summary>
		private const string RmiName_ReqInValidFriendInfo = "ReqInValidFriendInfo";
		private static Stub.ReqInValidFriendInfoDelegate reqInValidFriendInfoHandler;
		private const string RmiName_ReqInviteFriend = "ReqInviteFriend";
		private static Stub.ReqInviteFriendDelegate reqInviteFriendHandler;
		private const string RmiName_ReqUpdateMessageBlock = "ReqUpdateMessageBlock";
		private static Stub.ReqUpdateMessageBlockDelegate reqUpdateMessageBlockHandler;
		private const string RmiName_ReqBuyItem = "ReqBuyItem";
		private static Stub.ReqBuyItemDelegate reqBuyItemHandler;
		private const string RmiName_ReqSellItem = "ReqSellItem";
		private static Stub.ReqSellItemDelegate reqSellItemHandler;
		private const string RmiName_ReqWaitRoomInvite = "ReqWaitRoomInvite";
		private static Stub.ReqWaitRoomInviteDelegate reqWaitRoomInviteHandler;
		private const string RmiName_ReqReadyDungeon = "ReqReadyDungeon";
		private static Stub.ReqReadyDungeonDelegate reqReadyDungeonHandler;
		private const string RmiName_ReqChangeCharacter = "ReqChangeCharacter";
		private static Stub.ReqChangeCharacterDelegate reqChangeCharacterHandler;
		/// <summary>
		/// "Waitroom" here uses a lowercase r, while the other wait-room names use "WaitRoom". Each
		/// string matches only its own spelling.
		/// </summary>
		private const string RmiName_ReqGetWaitroomJoinerState = "ReqGetWaitroomJoinerState";
		private static Stub.ReqGetWaitroomJoinerStateDelegate reqGetWaitroomJoinerStateHandler;
		private const string RmiName_ReqRemainTimeInitWeekScore = "ReqRemainTimeInitWeekScore";
		private static Stub.ReqRemainTimeInitWeekScoreDelegate reqRemainTimeInitWeekScoreHandler;
		private const string RmiName_ReqAttendanceReward = "ReqAttendanceReward";
		private static Stub.ReqAttendanceRewardDelegate reqAttendanceRewardHandler;
		private const string RmiName_ReqBuyCashItem = "ReqBuyCashItem";
		private static Stub.ReqBuyCashItemDelegate reqBuyCashItemHandler;
		private const string RmiName_ReqComboCount = "ReqComboCount";
		private static Stub.ReqComboCountDelegate reqComboCountHandler;
		private const string RmiName_ReqApplyPreBuff = "ReqApplyPreBuff";
		private static Stub.ReqApplyPreBuffDelegate reqApplyPreBuffHandler;
		private const string RmiName_ReqRemovePreBuff = "ReqRemovePreBuff";
		private static Stub.ReqRemovePreBuffDelegate reqRemovePreBuffHandler;
		private const string RmiName_ReqNpcDieAfterDisconnect = "ReqNpcDieAfterDisconnect";
		private static Stub.ReqNpcDieAfterDisconnectDelegate reqNpcDieAfterDisconnectHandler;
		/// <summary>
		/// The string keeps the capitals and the underscore of "ReqKAKAO_Delete", while the field
		/// below it is named reqKakaoDeleteHandler. The field's name has no effect on the message
		/// name; only the constant's text does.
		/// </summary>
		private const string RmiName_ReqKAKAO_Delete = "ReqKAKAO_Delete";
		/// <summary>
		/// Its delegate type keeps the underscore form ReqKAKAO_DeleteDelegate, unlike the field's
		/// own name.
		/// </summary>
		private static Stub.ReqKAKAO_DeleteDelegate reqKakaoDeleteHandler;
		private const string RmiName_ReqMyBuddyList = "ReqMyBuddyList";
		private static Stub.ReqMyBuddyListDelegate reqMyBuddyListHandler;
		private const string RmiName_ReqBuddyInformList = "ReqBuddyInformList";
		private static Stub.ReqBuddyInformListDelegate reqBuddyInformListHandler;
		private const string RmiName_ReqRecommendBuddyList = "ReqRecommendBuddyList";
		private static Stub.ReqRecommendBuddyListDelegate reqRecommendBuddyListHandler;
		private const string RmiName_ReqAcceptBuddy = "ReqAcceptBuddy";
		private static Stub.ReqAcceptBuddyDelegate reqAcceptBuddyHandler;
		private const string RmiName_ReqRequestBuddy = "ReqRequestBuddy";
		private static Stub.ReqRequestBuddyDelegate reqRequestBuddyHandler;
		private const string RmiName_ReqSearchUser = "ReqSearchUser";
		private static Stub.ReqSearchUserDelegate reqSearchUserHandler;
		private const string RmiName_ReqCancelBuddy = "ReqCancelBuddy";
		private static Stub.ReqCancelBuddyDelegate reqCancelBuddyHandler;
		private const string RmiName_ReqDetailBuddy = "ReqDetailBuddy";
		private static Stub.ReqDetailBuddyDelegate reqDetailBuddyHandler;
		/// <summary>
		/// Unlike most names in this class, this one has no Req prefix, so any code that picks
		/// messages by that prefix would not include it.
		/// </summary>
		private const string RmiName_ReportDataZone = "ReportDataZone";
		private static Stub.ReportDataZoneDelegate reportDataZoneHandler;
		/// <summary>
		/// "ReqChannelNum" and "ReqChangeChannelNum" differ only in the inserted word "Change".
		/// They are separate constants with separate handler slots.
		/// </summary>
		private const string RmiName_ReqChannelNum = "ReqChannelNum";
		private static Stub.ReqChannelNumDelegate reqChannelNumHandler;
		private const string RmiName_ReqChangeChannelNum = "ReqChangeChannelNum";
		private static Stub.ReqChangeChannelNumDelegate reqChangeChannelNumHandler;
		private const string RmiName_ReqUpgradeItem = "ReqUpgradeItem";
		private static Stub.ReqUpgradeItemDelegate reqUpgradeItemHandler;
		private const string RmiName_ReqPartyWaitList = "ReqPartyWaitList";
		private static Stub.ReqPartyWaitListDelegate reqPartyWaitListHandler;
		private const string RmiName_ReqAddPartyWait = "ReqAddPartyWait";
		private static Stub.ReqAddPartyWaitDelegate reqAddPartyWaitHandler;
		private const string RmiName_ReqDeletePartyWait = "ReqDeletePartyWait";
		private static Stub.ReqDeletePartyWaitDelegate reqDeletePartyWaitHandler;
		private const string RmiName_ReqQuickParty = "ReqQuickParty";
		private static Stub.ReqQuickPartyDelegate reqQuickPartyHandler;
		private const string RmiName_ReqDenyParty = "ReqDenyParty";
		private static Stub.ReqDenyPartyDelegate reqDenyPartyHandler;
		private const string RmiName_ReqStageCoolTime = "ReqStageCoolTime";
		private static Stub.ReqStageCoolTimeDelegate reqStageCoolTimeHandler;
		private const string RmiName_ReqUseRaidTicket = "ReqUseRaidTicket";
		private static Stub.ReqUseRaidTicketDelegate reqUseRaidTicketHandler;
		private const string RmiName_ReqNoteList = "ReqNoteList";
		private static Stub.ReqNoteListDelegate reqNoteListHandler;
		private const string RmiName_ReqSendNewNote = "ReqSendNewNote";
		private static Stub.ReqSendNewNoteDelegate reqSendNewNoteHandler;
		private const string RmiName_ReqReadNote = "ReqReadNote";
		private static Stub.ReqReadNoteDelegate reqReadNoteHandler;
		private const string RmiName_ReqReceiveNoteItem = "ReqReceiveNoteItem";
		private static Stub.ReqReceiveNoteItemDelegate reqReceiveNoteItemHandler;
		private const string RmiName_ReqDeleteNote = "ReqDeleteNote";
		private static Stub.ReqDeleteNoteDelegate reqDeleteNoteHandler;
		/// <summary>
		/// Every handler slot, including this one, is a plain static field with no locking. A
		/// handler assigned on one thread replaces the previous handler for all threads that read
		/// the slot afterward.
		/// </summary>
		private const string RmiName_ReqPingTime = "ReqPingTime";
		private static Stub.ReqPingTimeDelegate reqPingTimeHandler;
		private const string RmiName_ReqBoast = "ReqBoast";
		private static Stub.ReqBoastDelegate reqBoastHandler;
		private const string RmiName_ReqTutorialEnd = "ReqTutorialEnd";
		private static Stub.ReqTutorialEndDelegate reqTutorialEndHandler;
		private const string RmiName_ReqQuestList = "ReqQuestList";
		private static Stub.ReqQuestListDelegate reqQuestListHandler;
		private const string RmiName_ReqGachaCoupon = "ReqGachaCoupon";
		private static Stub.ReqGachaCouponDelegate reqGachaCouponHandler;
		private const string RmiName_ReqStageClearRewardItem = "ReqStageClearRewardItem";
		private static Stub.ReqStageClearRewardItemDelegate reqStageClearRewardItemHandler;
		private const string RmiName_ReqByPassPaymentButtonState = "ReqByPassPaymentButtonState";
		private static Stub.ReqByPassPaymentButtonStateDelegate reqByPassPaymentButtonStateHandler;
		private const string RmiName_ReqEventWebViewButtonState = "ReqEventWebViewButtonState";
		private static Stub.ReqEventWebViewButtonStateDelegate reqEventWebViewButtonStateHandler;
		/// <summary>
		/// "IOS" is all capitals in this name and in the one on the next pair, but it is written
		/// "Ios" in the ReqBuyIosCashItem name further down. Each string must be used exactly as
		/// spelled.
		/// </summary>
		private const string RmiName_ReqIOSPurchaseGemButtonState = "ReqIOSPurchaseGemButtonState";
		private static Stub.ReqIOSPurchaseGemButtonStateDelegate reqIOSPurchaseGemButtonStateHandler;
		private const string RmiName_ReqIOSCouponButtonState = "ReqIOSCouponButtonState";
		private static Stub.ReqIOSCouponButtonStateDelegate reqIOSCouponButtonStateHandler;
		private const string RmiName_ReqUseCoupon = "ReqUseCoupon";
		private static Stub.ReqUseCouponDelegate reqUseCouponHandler;
		private const string RmiName_ReqCheckReview = "ReqCheckReview";
		private static Stub.ReqCheckReviewDelegate reqCheckReviewHandler;
		/// <summary>
		/// The mixed-case "Ios" makes this string differ from any all-capitals spelling. Under
		/// case-sensitive equality, "ReqBuyIOSCashItem" would not match it.
		/// </summary>
		private const string RmiName_ReqBuyIosCashItem = "ReqBuyIosCashItem";
		private static Stub.ReqBuyIosCashItemDelegate reqBuyIosCashItemHandler;
		private const string RmiName_ReqReviewItem = "ReqReviewItem";
		private static Stub.ReqReviewItemDelegate reqReviewItemHandler;
		private const string RmiName_ReqUpdateProfilePicture = "ReqUpdateProfilePicture";
		private static Stub.ReqUpdateProfilePictureDelegate reqUpdateProfilePictureHandler;
		/// <summary>
		/// This is the last name-and-handler pair in the class. A new message would add another
		/// constant of the same form together with its own static delegate slot.
		/// </summary>
		private const string RmiName_ReqUpdatePresentBlock = "ReqUpdatePresentBlock";
		/// <summary>
		/// Like every other slot, this one stays null until a delegate is assigned. Reassigning it
		/// affects all Stub instances, because the field is static.
		/// </summary>
		private static Stub.ReqUpdatePresentBlockDelegate reqUpdatePresentBlockHandler;
	}

}
