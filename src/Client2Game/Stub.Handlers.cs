/*
 * Holds the handler slots for incoming Client2Game remote calls. Each public field stores a
 * delegate of its own ...Delegate type, and each starts as a lambda that ignores its arguments and
 * returns false. Other code gives a call its behaviour by assigning a new lambda to the matching
 * field. A call that reaches a field before that assignment, or one that is never assigned, gets
 * the default false. Every delegate receives the calling remote and rmiContext first, then the
 * call's own arguments. The fields share no state, and nothing here requires them to be assigned
 * in any particular order.
 */
using Nettention.Proud;

namespace Client2Game
{
	// NOTE: you can add methods and members to this class.
	// 주의: 이 클래스에 멤버나 메서드를 추가하실 수 있습니다.
	public partial class Stub : RmiStub
	{
		#region 기본 인터페이스
		#region Login
		/// <summary>
		/// Because every field starts with a lambda, none is null after construction, so invoking
		/// one never needs a null check unless null is assigned later. Replace a handler with '='.
		/// With '+=', the field becomes a multicast chain: the default lambda still runs first, and
		/// the chain returns only the last handler's bool.
		/// </summary>
		public ReqLoginDelegate ReqLogin = new ReqLoginDelegate((remote,rmiContext,strUserID,nPlatformCode,strNickname,i64LoginKey)=>{ return false; });
		/// <summary>
		/// Takes ReqLogin's arguments with nDoneRmiID and nWaitRmiID appended. Even where
		/// parameters overlap, distinct delegate types are not assignable to each other, so a
		/// ReqLoginDelegate instance cannot be stored here; wrap it in a new lambda instead.
		/// </summary>
		public ReqReLoginDelegate ReqReLogin = new ReqReLoginDelegate((remote,rmiContext,strUserID,nPlatformCode,strNickname,i64LoginKey,nDoneRmiID,nWaitRmiID)=>{ return false; });		
		public ReqLoadClientInfoDelegate ReqLoadClientInfo = new ReqLoadClientInfoDelegate((remote,rmiContext,strNickname)=>{ return false; });
		/// <summary>
		/// The item calls name their target in different ways. ReqPickupItem passes nObjectID,
		/// while delete, use and release pass an ll-prefixed item value. ReqEquipItem also passes
		/// snSelectCharacter alongside llBagItem.
		/// </summary>
		public ReqPickupItemDelegate ReqPickupItem = new ReqPickupItemDelegate((remote,rmiContext,nObjectID)=>{ return false; });
		public ReqDeleteItemDelegate ReqDeleteItem = new ReqDeleteItemDelegate((remote,rmiContext,llItemUUID)=>{ return false; });
		public ReqUseItemDelegate ReqUseItem = new ReqUseItemDelegate((remote,rmiContext,llItemUUID)=>{ return false; });
		public ReqEquipItemDelegate ReqEquipItem = new ReqEquipItemDelegate((remote,rmiContext,snSelectCharacter,llBagItem)=>{ return false; });
		public ReqReleaseItemDelegate ReqReleaseItem = new ReqReleaseItemDelegate((remote,rmiContext,llReleaseItem)=>{ return false; });
		/// <summary>
		/// Gets a single nType argument after rmiContext; this block defines no other logout
		/// variant.
		/// </summary>
		public ReqLogoutDelegate ReqLogout = new ReqLogoutDelegate((remote,rmiContext,nType)=>{ return false; });
        public ReqStageInfoDelegate ReqStageInfo = new ReqStageInfoDelegate((remote, rmiContext) => { return false; });
		#endregion

        #region WaitRoom
        /// <summary>
        /// Gets no arguments past remote and rmiContext, so a handler has only the caller and its
        /// context to work from.
        /// </summary>
        public ReqCreateWaitRoomDelegate ReqCreateWaitRoom = new ReqCreateWaitRoomDelegate((remote, rmiContext) => { return false; });
        /// <summary>
        /// ReqUpdateWaitRoom and ReqStartDungeon both take nThemeTID and nStageUID in that order,
        /// while ReqEndDungeon takes nStageUID alone. A handler that tracks a stage across these
        /// calls can key on nStageUID.
        /// </summary>
        public ReqUpdateWaitRoomDelegate ReqUpdateWaitRoom = new ReqUpdateWaitRoomDelegate((remote, rmiContext, nThemeTID, nStageUID, StageOption, nStageTID) => { return false; });
        public ReqStartDungeonDelegate ReqStartDungeon = new ReqStartDungeonDelegate((remote, rmiContext, nThemeTID, nStageUID, nNextZoneTID) => { return false; });
        public ReqEndDungeonDelegate ReqEndDungeon = new ReqEndDungeonDelegate((remote, rmiContext, nStageUID) => { return false; });
		/// <summary>
		/// Gets strInvitorID plus bPlay. ReqLeaveWaitRoom, by contrast, names the leaving player by
		/// nickname rather than by ID.
		/// </summary>
		public ReqJoinWaitRoomDelegate ReqJoinWaitRoom = new ReqJoinWaitRoomDelegate((remote, rmiContext, strInvitorID, bPlay) => { return false; });
		public ReqLeaveWaitRoomDelegate ReqLeaveWaitRoom = new ReqLeaveWaitRoomDelegate((remote, rmiContext, strLeaveNickname) => { return false; });
		/// <summary>
		/// List requests are filtered by nThemeTID and then ordered and paged through cSortType and
		/// sPageNo; the handler receives all three on every call.
		/// </summary>
		public ReqWaitRoomListDelegate ReqWaitRoomList = new ReqWaitRoomListDelegate((remote, rmiContext, nThemeTID, cSortType, sPageNo) => { return false; });
		
        /// <summary>
        /// Like ReqUpdateMessageBlock further down, each of these two takes a single value after
        /// rmiContext.
        /// </summary>
        public ReqUpdateProfilePictureDelegate ReqUpdateProfilePicture = new ReqUpdateProfilePictureDelegate((remote, rmiContext,bProfilePicture) => { return false; });
        public ReqUpdatePresentBlockDelegate ReqUpdatePresentBlock = new ReqUpdatePresentBlockDelegate((remote, rmiContext,bPresentBlock) => { return false; });
        #endregion

		#region GameSvr
		/// <summary>
		/// ReqMoveOutGameSvr takes sNewGameServerIndex and nStageUID. ReqMoveInGameSvr, on the next
		/// line, takes the same four argument names as ReqLogin.
		/// </summary>
		public ReqMoveOutGameSvrDelegate ReqMoveOutGameSvr = new ReqMoveOutGameSvrDelegate((remote,rmiContext,sNewGameServerIndex,nStageUID)=>{ return false; });
		public ReqMoveInGameSvrDelegate ReqMoveInGameSvr = new ReqMoveInGameSvrDelegate((remote,rmiContext,strUserID,nPlatformCode,strNickname,i64LoginKey)=>{ return false; });
		#endregion

        #region 맵
        #region 스테이지
        /// <summary>
        /// Load and move-in take nStageUID, while ReqMoveOutStage takes a differently named value,
        /// nNewStageTID, so one handler's lookup cannot assume both kinds share a key.
        /// </summary>
        public ReqLoadStageDelegate ReqLoadStage = new ReqLoadStageDelegate((remote, rmiContext, nStageUID) => { return false; });
        public ReqMoveInStageDelegate ReqMoveInStage = new ReqMoveInStageDelegate((remote, rmiContext, nStageUID) => { return false; });
        public ReqMoveOutStageDelegate ReqMoveOutStage = new ReqMoveOutStageDelegate((remote, rmiContext,nNewStageTID) => { return false; });
        #endregion

        #region 존
        /// <summary>
        /// ReqMovePos forwards one SyncMessage value. The zone calls pass zone and spawner
        /// identifiers as separate arguments.
        /// </summary>
        public ReqMovePosDelegate ReqMovePos = new ReqMovePosDelegate((remote, rmiContext, SyncMessage) => { return false; });
        public ReqMoveOutZoneDelegate ReqMoveOutZone = new ReqMoveOutZoneDelegate((remote, rmiContext, nNextZoneTID, nNextZoneSpawnerTID) => { return false; });
        public ReqLoadZoneDelegate ReqLoadZone = new ReqLoadZoneDelegate((remote, rmiContext, nZoneTID) => { return false; });
        public ReqMoveInZoneDelegate ReqMoveInZone = new ReqMoveInZoneDelegate((remote, rmiContext, nZoneTID, nSpawnerTID) => { return false; });
        #endregion
        #endregion

        #region 채팅
		/// <summary>
		/// ReqChat takes the text before cChatType. ReqWhisper instead puts the receiver first and
		/// the text second; keep that order in mind when assigning lambdas positionally.
		/// </summary>
		public ReqChatDelegate ReqChat = new ReqChatDelegate((remote,rmiContext,strContents, cChatType) => { return false; }); 
        public ReqWhisperDelegate ReqWhisper = new ReqWhisperDelegate((remote, rmiContext, strReceiver, strContents) => { return false; });
		#endregion

        #region 몬스터
        /// <summary>
        /// ReqNpcDie reports one nObjectID with a DropPos, and ReqNpcDisappear reports one
        /// nObjectID. Multiple objects arrive together only through ReqNpcDieAfterDisconnect
        /// further down.
        /// </summary>
        public ReqNpcDieDelegate ReqNpcDie = new ReqNpcDieDelegate((remote, rmiContext, nObjectID, DropPos) => { return false; });
		public ReqNpcDisappearDelegate ReqNpcDisappear = new ReqNpcDisappearDelegate((remote, rmiContext, nObjectID) => { return false; });
		#endregion

		#region GameSvr
		#region 스킬
		/// <summary>
		/// This is the second GameSvr region in the class. Regions only fold code in the editor, so
		/// the two blocks do not form separate groups and have no effect on compilation.
		/// </summary>
		public ReqUseSkillDelegate ReqUseSkill = new ReqUseSkillDelegate((remote,rmiContext,nAttackID,nTargetID,nSkillTID)=>{ return false; }); 
		public ReqLearnSkillDelegate ReqLearnSkill = new ReqLearnSkillDelegate((remote, rmiContext, nKeyTID) => { return false; });
		public ReqPortalDelegate ReqPortal = new ReqPortalDelegate((remote, rmiContext, nMobTID) => { return false; });
        #endregion

        #region 전투
        /// <summary>
        /// ReqDamageCheck repeats ReqAttack's nAttackID and nSkillTID and adds vecDamage, so both
        /// handlers see the same attack and skill pair.
        /// </summary>
        public ReqAttackDelegate ReqAttack = new ReqAttackDelegate((remote, rmiContext, nAttackID, nSkillTID) => { return false; }); 
        public ReqDamageCheckDelegate ReqDamageCheck = new ReqDamageCheckDelegate((remote, rmiContext, nAttackID, nSkillTID, vecDamage) => { return false; });
		/// <summary>
		/// Both character state calls take no arguments beyond remote and rmiContext.
		/// </summary>
		public ReqCharDieDelegate ReqCharDie = new ReqCharDieDelegate((remote, rmiContext) => { return false; });
		public ReqCharResurrectionDelegate ReqCharResurrection = new ReqCharResurrectionDelegate((remote, rmiContext) => { return false; });
        #endregion

		#region 보상
		/// <summary>
		/// Only ReqAcquireRewardItem carries a value, nSelectSlotIdx. The other two reward calls
		/// get remote and rmiContext only.
		/// </summary>
		public ReqAcquireRewardItemDelegate ReqAcquireRewardItem = new ReqAcquireRewardItemDelegate((remote,rmiContext,nSelectSlotIdx)=>{ return false; }); 
		public ReqStartRewardItemSelectDelegate ReqStartRewardItemSelect = new ReqStartRewardItemSelectDelegate((remote,rmiContext)=>{ return false; });
		public ReqForcedMove2TownDelegate ReqForcedMove2Town = new ReqForcedMove2TownDelegate((remote,rmiContext)=>{ return false; }); 
		#endregion

		#region 퀵슬롯
        /// <summary>
        /// The single QuickSlot argument carries the whole update; no separate index is passed.
        /// </summary>
        public ReqQuickSlotUpdateDelegate ReqQuickSlotUpdate = new ReqQuickSlotUpdateDelegate((remote, rmiContext, QuickSlot) => { return false; });
		#endregion

		#region 기타
		/// <summary>
		/// Takes strContents, the same parameter name ReqChat uses. ReqObjectChangeState pairs
		/// nObjectID with sObjectSubState.
		/// </summary>
		public ReqCheatDelegate ReqCheat = new ReqCheatDelegate((remote, rmiContext, strContents) => { return false; });
		public ReqForcedZoneClearDelegate ReqForcedZoneClear = new ReqForcedZoneClearDelegate((remote, rmiContext) => { return false; });
		public ReqObjectChangeStateDelegate ReqObjectChangeState = new ReqObjectChangeStateDelegate((remote, rmiContext, nObjectID, sObjectSubState) => { return false; });
		#endregion

		#region Friend
        /// <summary>
        /// ReqFriendsInfoKaTok receives a vector of entries. ReqFriendsInfoBuddy receives nothing,
        /// and ReqPrevWeekScore receives a vector of nicknames.
        /// </summary>
        public ReqFriendsInfoKaTokDelegate ReqFriendsInfoKaTok = new ReqFriendsInfoKaTokDelegate((remote, rmiContext, vecKaTokFriend) => { return false; });
        public ReqFriendsInfoBuddyDelegate ReqFriendsInfoBuddy = new ReqFriendsInfoBuddyDelegate((remote, rmiContext) => { return false; });
        public ReqPrevWeekScoreDelegate ReqPrevWeekScore = new ReqPrevWeekScoreDelegate((remote, rmiContext, vecFriendNick) => { return false; });
		/// <summary>
		/// Heart calls pass cHeartType on sending and on single pickup, together with the receiver
		/// nickname or llHeartUUID. ReqGetAllHeartToPost passes neither.
		/// </summary>
		public ReqSendHeartDelegate ReqSendHeart = new ReqSendHeartDelegate((remote, rmiContext, strReceiveNick, cHeartType) => { return false; });
        public ReqHeartPostInfoDelegate ReqHeartPostInfo = new ReqHeartPostInfoDelegate((remote, rmiContext) => { return false; });
        public ReqGetHeartToPostDelegate ReqGetHeartToPost = new ReqGetHeartToPostDelegate((remote, rmiContext, llHeartUUID, cHeartType) => { return false; });
        public ReqGetAllHeartToPostDelegate ReqGetAllHeartToPost = new ReqGetAllHeartToPostDelegate((remote, rmiContext) => { return false; });
		public ReqInValidFriendInfoDelegate ReqInValidFriendInfo = new ReqInValidFriendInfoDelegate((remote, rmiContext) => { return false; });
		public ReqInviteFriendDelegate ReqInviteFriend = new ReqInviteFriendDelegate((remote, rmiContext,strFriendUserID) => { return false; });
		public ReqUpdateMessageBlockDelegate ReqUpdateMessageBlock = new ReqUpdateMessageBlockDelegate((remote, rmiContext, bMessageBlock) => { return false; });
		#endregion

		#region Item
		/// <summary>
		/// ReqBuyItem selects by nStoreBaseTID with cBuyType, while ReqSellItem names a held item
		/// by llItemUUID and an nItemCount.
		/// </summary>
		public ReqBuyItemDelegate ReqBuyItem = new ReqBuyItemDelegate((remote, rmiContext, nStoreBaseTID, cBuyType) => { return false; });
		public ReqSellItemDelegate ReqSellItem = new ReqSellItemDelegate((remote, rmiContext, llItemUUID, nItemCount) => { return false; });
		#endregion

		#region Rematch WaitRoom
		/// <summary>
		/// ReqWaitRoomInvite carries strFriendNick, cJobID and nStageTID. ReqReadyDungeon takes
		/// nStageTID alone, and ReqChangeCharacter takes cJobID alone.
		/// </summary>
		public ReqWaitRoomInviteDelegate ReqWaitRoomInvite = new ReqWaitRoomInviteDelegate((remote, rmiContext, strFriendNick, cJobID, nStageTID) => { return false; });
		public ReqReadyDungeonDelegate ReqReadyDungeon = new ReqReadyDungeonDelegate((remote, rmiContext, nStageTID) => { return false; });
		public ReqChangeCharacterDelegate ReqChangeCharacter = new ReqChangeCharacterDelegate((remote, rmiContext, cJobID) => { return false; });
		public ReqGetWaitroomJoinerStateDelegate ReqGetWaitroomJoinerState = new ReqGetWaitroomJoinerStateDelegate((remote, rmiContext) => { return false; });
		public ReqRemainTimeInitWeekScoreDelegate ReqRemainTimeInitWeekScore = new ReqRemainTimeInitWeekScoreDelegate((remote, rmiContext) => { return false; });
		#endregion
		#region Attendance
		/// <summary>
		/// Gets no arguments beyond remote and rmiContext.
		/// </summary>
		public ReqAttendanceRewardDelegate ReqAttendanceReward = new ReqAttendanceRewardDelegate((remote,rmiContext)=>{ return false; });
		#endregion

		#region Gimmick
		/// <summary>
		/// Takes nStoreBaseTID, then strSignature and strSignedData as separate strings, then
		/// strRecvNick. All four are positional, so a lambda must list them in this order.
		/// </summary>
		public ReqBuyCashItemDelegate ReqBuyCashItem = new ReqBuyCashItemDelegate((remote,rmiContext,nStoreBaseTID,strSignature,strSignedData,strRecvNick)=>{ return false; });
		#endregion

		#region Combo Event
		/// <summary>
		/// A single sComboCount value is all the handler receives.
		/// </summary>
		public ReqComboCountDelegate ReqComboCount = new ReqComboCountDelegate((remote, rmiContext, sComboCount) => { return false; });
		#endregion

		#region 정예몹 PreBuff
		/// <summary>
		/// Apply and remove share nTargetID, nSkillTID and nStatusTID, but only apply also receives
		/// nAttackID.
		/// </summary>
		public ReqApplyPreBuffDelegate ReqApplyPreBuff = new ReqApplyPreBuffDelegate((remote, rmiContext, nAttackID, nTargetID, nSkillTID, nStatusTID) => { return false; });
		public ReqRemovePreBuffDelegate ReqRemovePreBuff = new ReqRemovePreBuffDelegate((remote, rmiContext, nTargetID, nSkillTID, nStatusTID) => { return false; });
		#endregion
		#endregion

        #region 이동 관련
        /// <summary>
        /// Unlike ReqNpcDie, this carries vecObjectID, so one call can cover several objects and
        /// has no DropPos.
        /// </summary>
        public ReqNpcDieAfterDisconnectDelegate ReqNpcDieAfterDisconnect = new ReqNpcDieAfterDisconnectDelegate((remote, rmiContext, vecObjectID) => { return false; });
        #endregion

		#region KaKao
        /// <summary>
        /// Takes no arguments. The buddy list calls below either take nothing or take
        /// strFriendNick, and ReqDetailBuddy adds cJobID.
        /// </summary>
        public ReqKAKAO_DeleteDelegate ReqKAKAO_Delete = new ReqKAKAO_DeleteDelegate((remote, rmiContext) => { return false; });

		public ReqMyBuddyListDelegate ReqMyBuddyList = new ReqMyBuddyListDelegate((remote,rmiContext)=>{ return false; });
		public ReqBuddyInformListDelegate ReqBuddyInformList = new ReqBuddyInformListDelegate((remote,rmiContext)=>{ return false; });
		public ReqRecommendBuddyListDelegate ReqRecommendBuddyList = new ReqRecommendBuddyListDelegate((remote,rmiContext)=>{ return false; });
		public ReqAcceptBuddyDelegate ReqAcceptBuddy = new ReqAcceptBuddyDelegate((remote,rmiContext,strFriendNick)=>{ return false; });
		public ReqRequestBuddyDelegate ReqRequestBuddy = new ReqRequestBuddyDelegate((remote,rmiContext,strFriendNick)=>{ return false; });
		public ReqSearchUserDelegate ReqSearchUser = new ReqSearchUserDelegate((remote,rmiContext,strFriendNick)=>{ return false; });
		public ReqCancelBuddyDelegate ReqCancelBuddy = new ReqCancelBuddyDelegate((remote,rmiContext,strFriendNick)=>{ return false; });
		public ReqDetailBuddyDelegate ReqDetailBuddy = new ReqDetailBuddyDelegate((remote,rmiContext,strFriendNick,cJobID)=>{ return false; });
		#endregion

		#region 그외
		/// <summary>
		/// Gets two running totals, llTotalSendByte and llTotalRecvByte, in one call.
		/// </summary>
		public ReportDataZoneDelegate ReportDataZone = new ReportDataZoneDelegate((remote,rmiContext,llTotalSendByte,llTotalRecvByte)=>{ return false; });
		public ReqChannelNumDelegate ReqChannelNum = new ReqChannelNumDelegate((remote,rmiContext)=>{ return false; });
		public ReqChangeChannelNumDelegate ReqChangeChannelNum = new ReqChangeChannelNumDelegate((remote,rmiContext,nNewChannel)=>{ return false; });
		public ReqUpgradeItemDelegate ReqUpgradeItem = new ReqUpgradeItemDelegate((remote,rmiContext,llTargetUUID,vecResource)=>{ return false; });

		/// <summary>
		/// Party wait calls key on nStageTID. ReqPartyWaitList adds cListType, and ReqDenyParty
		/// instead names strRequestNick.
		/// </summary>
		public ReqPartyWaitListDelegate ReqPartyWaitList = new ReqPartyWaitListDelegate((remote,rmiContext,nStageTID,cListType)=>{ return false; });
		public ReqAddPartyWaitDelegate ReqAddPartyWait = new ReqAddPartyWaitDelegate((remote,rmiContext,nStageTID)=>{ return false; });
		public ReqDeletePartyWaitDelegate ReqDeletePartyWait = new ReqDeletePartyWaitDelegate((remote,rmiContext,nStageTID)=>{ return false; });
		public ReqQuickPartyDelegate ReqQuickParty = new ReqQuickPartyDelegate((remote,rmiContext,nStageTID)=>{ return false; });
		public ReqDenyPartyDelegate ReqDenyParty = new ReqDenyPartyDelegate((remote,rmiContext,strRequestNick)=>{ return false; });
		public ReqStageCoolTimeDelegate ReqStageCoolTime = new ReqStageCoolTimeDelegate((remote,rmiContext)=>{ return false; });
		public ReqUseRaidTicketDelegate ReqUseRaidTicket = new ReqUseRaidTicketDelegate((remote,rmiContext,nStageTID)=>{ return false; });

		/// <summary>
		/// ReqNoteList pages by cPageNum. Read, item receipt and delete all address a single note
		/// by llNoteIndex, and ReqSendNewNote takes a target nickname and message text.
		/// </summary>
		public ReqNoteListDelegate ReqNoteList = new ReqNoteListDelegate((remote,rmiContext,cPageNum)=>{ return false; });
		public ReqSendNewNoteDelegate ReqSendNewNote = new ReqSendNewNoteDelegate((remote,rmiContext,strTargetNick,strMessage)=>{ return false; });
		public ReqReadNoteDelegate ReqReadNote = new ReqReadNoteDelegate((remote,rmiContext,llNoteIndex)=>{ return false; });
		public ReqReceiveNoteItemDelegate ReqReceiveNoteItem = new ReqReceiveNoteItemDelegate((remote,rmiContext,llNoteIndex)=>{ return false; });
		public ReqDeleteNoteDelegate ReqDeleteNote = new ReqDeleteNoteDelegate((remote,rmiContext,llNoteIndex)=>{ return false; });

		/// <summary>
		/// Ping and boast take no arguments. The tutorial and quest calls each take one value after
		/// rmiContext.
		/// </summary>
		public ReqPingTimeDelegate ReqPingTime = new ReqPingTimeDelegate((remote,rmiContext)=>{ return false; });
		public ReqBoastDelegate ReqBoast = new ReqBoastDelegate((remote,rmiContext)=>{ return false; });
		public ReqTutorialEndDelegate ReqTutorialEnd = new ReqTutorialEndDelegate((remote, rmiContext, nTutorialTID) => { return false; });
		public ReqQuestListDelegate ReqQuestList = new ReqQuestListDelegate((remote, rmiContext, cQuestUIType) => { return false; });

		public ReqGachaCouponDelegate ReqGachaCoupon = new ReqGachaCouponDelegate((remote, rmiContext, nItemTID) => { return false; });
		public ReqStageClearRewardItemDelegate ReqStageClearRewardItem = new ReqStageClearRewardItemDelegate((remote, rmiContext) => { return false; });

		/// <summary>
		/// Each of these four state queries takes only remote and rmiContext.
		/// </summary>
		public ReqByPassPaymentButtonStateDelegate ReqByPassPaymentButtonState = new ReqByPassPaymentButtonStateDelegate((remote, rmiContext) => { return false; });
		public ReqEventWebViewButtonStateDelegate ReqEventWebViewButtonState = new ReqEventWebViewButtonStateDelegate((remote, rmiContext) => { return false; });
		public ReqIOSPurchaseGemButtonStateDelegate ReqIOSPurchaseGemButtonState = new ReqIOSPurchaseGemButtonStateDelegate((remote, rmiContext) => { return false; });
		public ReqIOSCouponButtonStateDelegate ReqIOSCouponButtonState = new ReqIOSCouponButtonStateDelegate((remote, rmiContext) => { return false; });

		/// <summary>
		/// ReqUseCoupon takes strCouponSN, and ReqReviewItem takes cOsCode. ReqCheckReview takes no
		/// arguments.
		/// </summary>
		public ReqUseCouponDelegate ReqUseCoupon = new ReqUseCouponDelegate((remote, rmiContext, strCouponSN) => { return false; });
		public ReqCheckReviewDelegate ReqCheckReview = new ReqCheckReviewDelegate((remote, rmiContext) => { return false; });
        /// <summary>
        /// Takes one iOSPurchase value, whereas ReqBuyCashItem receives its purchase data as
        /// separate strings.
        /// </summary>
        public ReqBuyIosCashItemDelegate ReqBuyIosCashItem = new ReqBuyIosCashItemDelegate((remote, rmiContext, iOSPurchase) => { return false; });
		public ReqReviewItemDelegate ReqReviewItem = new ReqReviewItemDelegate((remote, rmiContext, cOsCode) => { return false; });
		#endregion
		#endregion
	}
}
