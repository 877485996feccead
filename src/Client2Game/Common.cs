/*
 * Defines the request message identifiers for the Client2Game namespace as constants of the
 * Nettention.Proud RmiID type. It also keeps an array listing every identifier and a count of
 * them. The constants run without gaps or repeats from 11001 to 11108. The array holds the same
 * 108 constants in the same order, so a position in the array maps to an ID by adding 11001.
 * Nothing here runs logic. The values only matter in that any two pieces of code exchanging these
 * messages must use the same number for the same message.
 */
using Nettention.Proud;

namespace Client2Game
{
    /// <summary>
    /// Holds only constants and static fields, so it is reached through the type name and carries
    /// no per-instance state.
    /// </summary>
    public class Common
    {
        /// <summary>
        /// A const of type RmiID built from an integer cast means RmiID is an enum type. ReqLogin
        /// takes the first value, 11001, and each later constant is exactly one higher than the one
        /// before it.
        /// </summary>
        public const RmiID ReqLogin = (RmiID)11001;
        public const RmiID ReqReLogin = (RmiID)11002;
        public const RmiID ReqLoadClientInfo = (RmiID)11003;
        public const RmiID ReqPickupItem = (RmiID)11004;
        public const RmiID ReqDeleteItem = (RmiID)11005;
        public const RmiID ReqUseItem = (RmiID)11006;
        public const RmiID ReqEquipItem = (RmiID)11007;
        public const RmiID ReqReleaseItem = (RmiID)11008;
        public const RmiID ReqLogout = (RmiID)11009;
        public const RmiID ReqStageInfo = (RmiID)11010;
        public const RmiID ReqCreateWaitRoom = (RmiID)11011;
        public const RmiID ReqUpdateWaitRoom = (RmiID)11012;
        public const RmiID ReqStartDungeon = (RmiID)11013;
        public const RmiID ReqEndDungeon = (RmiID)11014;
        public const RmiID ReqJoinWaitRoom = (RmiID)11015;
        public const RmiID ReqLeaveWaitRoom = (RmiID)11016;
        public const RmiID ReqWaitRoomList = (RmiID)11017;
        public const RmiID ReqMoveOutGameSvr = (RmiID)11018;
        public const RmiID ReqMoveInGameSvr = (RmiID)11019;
        public const RmiID ReqLoadStage = (RmiID)11020;
        public const RmiID ReqMoveInStage = (RmiID)11021;
        public const RmiID ReqMoveOutStage = (RmiID)11022;
        public const RmiID ReqMovePos = (RmiID)11023;
        public const RmiID ReqMoveOutZone = (RmiID)11024;
        public const RmiID ReqLoadZone = (RmiID)11025;
        /// <summary>
        /// The one-step rule holds through the whole block. This entry, 11026, sits at index 25 of
        /// RmiIDList, since 11026 minus 11001 is 25.
        /// </summary>
        public const RmiID ReqMoveInZone = (RmiID)11026;
        public const RmiID ReqChat = (RmiID)11027;
        public const RmiID ReqWhisper = (RmiID)11028;
        public const RmiID ReqNpcDie = (RmiID)11029;
        public const RmiID ReqNpcDisappear = (RmiID)11030;
        public const RmiID ReqUseSkill = (RmiID)11031;
        public const RmiID ReqLearnSkill = (RmiID)11032;
        public const RmiID ReqPortal = (RmiID)11033;
        public const RmiID ReqAttack = (RmiID)11034;
        public const RmiID ReqDamageCheck = (RmiID)11035;
        public const RmiID ReqCharDie = (RmiID)11036;
        public const RmiID ReqCharResurrection = (RmiID)11037;
        public const RmiID ReqAcquireRewardItem = (RmiID)11038;
        public const RmiID ReqStartRewardItemSelect = (RmiID)11039;
        public const RmiID ReqForcedMove2Town = (RmiID)11040;
        public const RmiID ReqQuickSlotUpdate = (RmiID)11041;
        public const RmiID ReqCheat = (RmiID)11042;
        public const RmiID ReqForcedZoneClear = (RmiID)11043;
        public const RmiID ReqObjectChangeState = (RmiID)11044;
        public const RmiID ReqFriendsInfoKaTok = (RmiID)11045;
        public const RmiID ReqFriendsInfoBuddy = (RmiID)11046;
        public const RmiID ReqPrevWeekScore = (RmiID)11047;
        public const RmiID ReqSendHeart = (RmiID)11048;
        public const RmiID ReqHeartPostInfo = (RmiID)11049;
        public const RmiID ReqGetHeartToPost = (RmiID)11050;
        public const RmiID ReqGetAllHeartToPost = (RmiID)11051;
        public const RmiID ReqInValidFriendInfo = (RmiID)11052;
        public const RmiID ReqInviteFriend = (RmiID)11053;
        public const RmiID ReqUpdateMessageBlock = (RmiID)11054;
        public const RmiID ReqBuyItem = (RmiID)11055;
        public const RmiID ReqSellItem = (RmiID)11056;
        public const RmiID ReqWaitRoomInvite = (RmiID)11057;
        public const RmiID ReqReadyDungeon = (RmiID)11058;
        public const RmiID ReqChangeCharacter = (RmiID)11059;
        public const RmiID ReqGetWaitroomJoinerState = (RmiID)11060;
        public const RmiID ReqRemainTimeInitWeekScore = (RmiID)11061;
        public const RmiID ReqAttendanceReward = (RmiID)11062;
        public const RmiID ReqBuyCashItem = (RmiID)11063;
        public const RmiID ReqComboCount = (RmiID)11064;
        public const RmiID ReqApplyPreBuff = (RmiID)11065;
        public const RmiID ReqRemovePreBuff = (RmiID)11066;
        public const RmiID ReqNpcDieAfterDisconnect = (RmiID)11067;
        public const RmiID ReqKAKAO_Delete = (RmiID)11068;
        public const RmiID ReqMyBuddyList = (RmiID)11069;
        public const RmiID ReqBuddyInformList = (RmiID)11070;
        public const RmiID ReqRecommendBuddyList = (RmiID)11071;
        public const RmiID ReqAcceptBuddy = (RmiID)11072;
        public const RmiID ReqRequestBuddy = (RmiID)11073;
        public const RmiID ReqSearchUser = (RmiID)11074;
        public const RmiID ReqCancelBuddy = (RmiID)11075;
        public const RmiID ReqDetailBuddy = (RmiID)11076;
        /// <summary>
        /// ReportDataZone is the one name without the Req prefix. It still sits inside the same
        /// numbered run at 11077 and holds index 76 in RmiIDList.
        /// </summary>
        public const RmiID ReportDataZone = (RmiID)11077;
        public const RmiID ReqChannelNum = (RmiID)11078;
        public const RmiID ReqChangeChannelNum = (RmiID)11079;
        public const RmiID ReqUpgradeItem = (RmiID)11080;
        public const RmiID ReqPartyWaitList = (RmiID)11081;
        public const RmiID ReqAddPartyWait = (RmiID)11082;
        public const RmiID ReqDeletePartyWait = (RmiID)11083;
        public const RmiID ReqQuickParty = (RmiID)11084;
        public const RmiID ReqDenyParty = (RmiID)11085;
        public const RmiID ReqStageCoolTime = (RmiID)11086;
        public const RmiID ReqUseRaidTicket = (RmiID)11087;
        public const RmiID ReqNoteList = (RmiID)11088;
        public const RmiID ReqSendNewNote = (RmiID)11089;
        public const RmiID ReqReadNote = (RmiID)11090;
        public const RmiID ReqReceiveNoteItem = (RmiID)11091;
        public const RmiID ReqDeleteNote = (RmiID)11092;
        /// <summary>
        /// ReqPingTime, at 11093, is another worked case of the value-minus-11001 rule: it is
        /// element 92 of RmiIDList.
        /// </summary>
        public const RmiID ReqPingTime = (RmiID)11093;
        public const RmiID ReqBoast = (RmiID)11094;
        public const RmiID ReqTutorialEnd = (RmiID)11095;
        public const RmiID ReqQuestList = (RmiID)11096;
        public const RmiID ReqGachaCoupon = (RmiID)11097;
        public const RmiID ReqStageClearRewardItem = (RmiID)11098;
        public const RmiID ReqByPassPaymentButtonState = (RmiID)11099;
        public const RmiID ReqEventWebViewButtonState = (RmiID)11100;
        public const RmiID ReqIOSPurchaseGemButtonState = (RmiID)11101;
        public const RmiID ReqIOSCouponButtonState = (RmiID)11102;
        public const RmiID ReqUseCoupon = (RmiID)11103;
        public const RmiID ReqCheckReview = (RmiID)11104;
        public const RmiID ReqBuyIosCashItem = (RmiID)11105;
        public const RmiID ReqReviewItem = (RmiID)11106;
        public const RmiID ReqUpdateProfilePicture = (RmiID)11107;
        /// <summary>
        /// This is the last and highest value, 11108. 11108 minus 11001 plus one gives 108
        /// identifiers, which matches both the number of array entries and RmiIDListCount. A new
        /// identifier has to be declared here, appended to RmiIDList and counted in RmiIDListCount
        /// for all three to stay in step.
        /// </summary>
        public const RmiID ReqUpdatePresentBlock = (RmiID)11108;

        /// <summary>
        /// Lists the constants in declaration order, so RmiIDList[i] equals 11001 + i. For example,
        /// index 0 is ReqLogin (11001) and index 107 is ReqUpdatePresentBlock (11108). The field is
        /// static but neither const nor readonly, so the array reference or any element can be
        /// replaced at run time, and every reader then sees the change. Leaving a constant out of
        /// this list, or listing one twice, breaks the index-to-value rule for every entry after
        /// that point.
        /// </summary>
        public static RmiID[] RmiIDList =
        {
            ReqLogin,
            ReqReLogin,
            ReqLoadClientInfo,
            ReqPickupItem,
            ReqDeleteItem,
            ReqUseItem,
            ReqEquipItem,
            ReqReleaseItem,
            ReqLogout,
            ReqStageInfo,
            ReqCreateWaitRoom,
            ReqUpdateWaitRoom,
            ReqStartDungeon,
            ReqEndDungeon,
            ReqJoinWaitRoom,
            ReqLeaveWaitRoom,
            ReqWaitRoomList,
            ReqMoveOutGameSvr,
            ReqMoveInGameSvr,
            ReqLoadStage,
            ReqMoveInStage,
            ReqMoveOutStage,
            ReqMovePos,
            ReqMoveOutZone,
            ReqLoadZone,
            ReqMoveInZone,
            ReqChat,
            ReqWhisper,
            ReqNpcDie,
            ReqNpcDisappear,
            ReqUseSkill,
            ReqLearnSkill,
            ReqPortal,
            ReqAttack,
            ReqDamageCheck,
            ReqCharDie,
            ReqCharResurrection,
            ReqAcquireRewardItem,
            ReqStartRewardItemSelect,
            ReqForcedMove2Town,
            ReqQuickSlotUpdate,
            ReqCheat,
            ReqForcedZoneClear,
            ReqObjectChangeState,
            ReqFriendsInfoKaTok,
            ReqFriendsInfoBuddy,
            ReqPrevWeekScore,
            ReqSendHeart,
            ReqHeartPostInfo,
            ReqGetHeartToPost,
            ReqGetAllHeartToPost,
            ReqInValidFriendInfo,
            ReqInviteFriend,
            ReqUpdateMessageBlock,
            ReqBuyItem,
            ReqSellItem,
            ReqWaitRoomInvite,
            ReqReadyDungeon,
            ReqChangeCharacter,
            ReqGetWaitroomJoinerState,
            ReqRemainTimeInitWeekScore,
            ReqAttendanceReward,
            ReqBuyCashItem,
            ReqComboCount,
            ReqApplyPreBuff,
            ReqRemovePreBuff,
            ReqNpcDieAfterDisconnect,
            ReqKAKAO_Delete,
            ReqMyBuddyList,
            ReqBuddyInformList,
            ReqRecommendBuddyList,
            ReqAcceptBuddy,
            ReqRequestBuddy,
            ReqSearchUser,
            ReqCancelBuddy,
            ReqDetailBuddy,
            ReportDataZone,
            ReqChannelNum,
            ReqChangeChannelNum,
            ReqUpgradeItem,
            ReqPartyWaitList,
            ReqAddPartyWait,
            ReqDeletePartyWait,
            ReqQuickParty,
            ReqDenyParty,
            ReqStageCoolTime,
            ReqUseRaidTicket,
            ReqNoteList,
            ReqSendNewNote,
            ReqReadNote,
            ReqReceiveNoteItem,
            ReqDeleteNote,
            ReqPingTime,
            ReqBoast,
            ReqTutorialEnd,
            ReqQuestList,
            ReqGachaCoupon,
            ReqStageClearRewardItem,
            ReqByPassPaymentButtonState,
            ReqEventWebViewButtonState,
            ReqIOSPurchaseGemButtonState,
            ReqIOSCouponButtonState,
            ReqUseCoupon,
            ReqCheckReview,
            ReqBuyIosCashItem,
            ReqReviewItem,
            ReqUpdateProfilePicture,
            ReqUpdatePresentBlock
        };
        /// <summary>
        /// Written as a literal rather than read from RmiIDList.Length, so it equals the array's
        /// 108 elements only while both are edited together. A loop over RmiIDList bounded by this
        /// count would throw IndexOutOfRangeException if the count grew past the array, or skip the
        /// trailing IDs if it fell short. Like the array, the field is static and not readonly, so
        /// it can be reassigned at run time.
        /// </summary>
        public static int RmiIDListCount = 108;

    }
}
