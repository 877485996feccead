// For upgrade guide from Proud C++ 1.x to C# 2.0, please search with keyword UPGRADE-20100107
using System; // PN_DEPRECATED
using Nettention.Proud;

namespace Client2Game 
{
	public partial class Stub  : RmiStub
	{
        //UPGRADE-20100107

        public override Nettention.Proud.RmiID[] GetRmiIDList
        {
            // The ID table is not kept in this stub; it is read from the Client2Game Common class,
            // so the IDs this stub reports are exactly the ones defined there. To add a message,
            // the ID must appear in that list, and a matching delegate must be declared below.
            get { return Client2Game.Common.RmiIDList; }
        }

        /// <summary>
        /// This reports a stored count instead of reading the array's Length. In the Common classes
        /// shown here, each count equals its list length: Client2Gate lists 10 IDs with a count of
        /// 10, and Gate2Client lists 9 with a count of 9.
        /// </summary>
        public override int GetRmiIDListCount
        {
            // Like the list, this value comes from Client2Game.Common. If the list grows but this
            // count is left unchanged, the two overrides will give different answers.
            get { return Client2Game.Common.RmiIDListCount; }
        }
        
        //UPGRADE-20100107

		// Auto generated delegate declaration
		// Note that this delegate is available only for asynchronous function call (that is, for callback)
		public delegate bool ReportDataZoneDelegate(HostID remote, RmiContext rmiContext, long llTotalSendByte, long llTotalRecvByte);
		/// <summary>
		/// Every delegate in this class has the same shape. The first two parameters are the
		/// sender's HostID and the RmiContext, then come the message's own fields, and the result
		/// is a bool. A handler must match its delegate's parameter types and order exactly to be
		/// assigned to it.
		/// </summary>
		public delegate bool ReqAcceptBuddyDelegate(HostID remote, RmiContext rmiContext, string strFriendNick);
		public delegate bool ReqAcquireRewardItemDelegate(HostID remote, RmiContext rmiContext, int nSelectSlotIdx);
		public delegate bool ReqAddPartyWaitDelegate(HostID remote, RmiContext rmiContext, int nStageTID);
		public delegate bool ReqApplyPreBuffDelegate(HostID remote, RmiContext rmiContext, int nAttackID, int nTargetID, int nSkillTID, int nStatusTID);
		public delegate bool ReqAttackDelegate(HostID remote, RmiContext rmiContext, int nAttackID, int nSkillTID);
		/// <summary>
		/// There are no fields after remote and rmiContext. The request is carried entirely by
		/// which delegate is invoked, and the same holds for the other parameterless requests in
		/// this list.
		/// </summary>
		public delegate bool ReqAttendanceRewardDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool ReqBoastDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool ReqBuddyInformListDelegate(HostID remote, RmiContext rmiContext);
		/// <summary>
		/// Four values follow the context in this order: the store entry as an int, then three
		/// strings. Because three parameters share the string type, a handler that swaps two of
		/// them still compiles, so the order must be followed by position.
		/// </summary>
		public delegate bool ReqBuyCashItemDelegate(HostID remote, RmiContext rmiContext, int nStoreBaseTID, string strSignature, string strSignedData, string strRecvNick);
		/// <summary>
		/// The global:: qualifier makes TiOSPurchase resolve from the global namespace, not from
		/// anything nested in Client2Game. TDamage and TKaTokFriend further down have no qualifier
		/// and are found by normal lookup.
		/// </summary>
		public delegate bool ReqBuyIosCashItemDelegate(HostID remote, RmiContext rmiContext, global::TiOSPurchase iOSPurchase);
		public delegate bool ReqBuyItemDelegate(HostID remote, RmiContext rmiContext, int nStoreBaseTID, sbyte cBuyType);
		public delegate bool ReqByPassPaymentButtonStateDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool ReqCancelBuddyDelegate(HostID remote, RmiContext rmiContext, string strFriendNick);
		public delegate bool ReqChangeChannelNumDelegate(HostID remote, RmiContext rmiContext, int nNewChannel);
		public delegate bool ReqChangeCharacterDelegate(HostID remote, RmiContext rmiContext, sbyte cJobID);
		public delegate bool ReqChannelNumDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool ReqCharDieDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool ReqCharResurrectionDelegate(HostID remote, RmiContext rmiContext);
		/// <summary>
		/// cChatType is an unsigned byte with a range of 0 to 255. The one-byte codes elsewhere,
		/// such as cJobID, cBuyType and cHeartType, are sbyte with a range of -128 to 127. A
		/// handler that compares or converts them must respect each type's range.
		/// </summary>
		public delegate bool ReqChatDelegate(HostID remote, RmiContext rmiContext, string strContents, byte cChatType);
		public delegate bool ReqCheatDelegate(HostID remote, RmiContext rmiContext, string strContents);
		public delegate bool ReqCheckReviewDelegate(HostID remote, RmiContext rmiContext);
		/// <summary>
		/// The combo count is a short, so it can hold at most 32767. A larger count would need a
		/// wider type in both this delegate and its sender.
		/// </summary>
		public delegate bool ReqComboCountDelegate(HostID remote, RmiContext rmiContext, short sComboCount);
		public delegate bool ReqCreateWaitRoomDelegate(HostID remote, RmiContext rmiContext);
		/// <summary>
		/// Damage entries arrive as a List of TDamage alongside the attack and skill IDs. The
		/// list's Count may be zero, so a handler that reads entries by index should check the
		/// count first.
		/// </summary>
		public delegate bool ReqDamageCheckDelegate(HostID remote, RmiContext rmiContext, int nAttackID, int nSkillTID, System.Collections.Generic.List<TDamage> vecDamage);
		public delegate bool ReqDeleteItemDelegate(HostID remote, RmiContext rmiContext, long llItemUUID);
		public delegate bool ReqDeleteNoteDelegate(HostID remote, RmiContext rmiContext, long llNoteIndex);
		public delegate bool ReqDeletePartyWaitDelegate(HostID remote, RmiContext rmiContext, int nStageTID);
		public delegate bool ReqDenyPartyDelegate(HostID remote, RmiContext rmiContext, string strRequestNick);
		public delegate bool ReqDetailBuddyDelegate(HostID remote, RmiContext rmiContext, string strFriendNick, sbyte cJobID);
		public delegate bool ReqEndDungeonDelegate(HostID remote, RmiContext rmiContext, int nStageUID);
		public delegate bool ReqEquipItemDelegate(HostID remote, RmiContext rmiContext, long snSelectCharacter, long llBagItem);
		public delegate bool ReqEventWebViewButtonStateDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool ReqForcedMove2TownDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool ReqForcedZoneClearDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool ReqFriendsInfoBuddyDelegate(HostID remote, RmiContext rmiContext);
		/// <summary>
		/// The KaTok friend data arrives as one list in a single call, not as one call per friend.
		/// </summary>
		public delegate bool ReqFriendsInfoKaTokDelegate(HostID remote, RmiContext rmiContext, System.Collections.Generic.List<TKaTokFriend> vecKaTokFriend);
		public delegate bool ReqGachaCouponDelegate(HostID remote, RmiContext rmiContext, int nItemTID);
		public delegate bool ReqGetAllHeartToPostDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool ReqGetHeartToPostDelegate(HostID remote, RmiContext rmiContext, long llHeartUUID, sbyte cHeartType);
		public delegate bool ReqGetWaitroomJoinerStateDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool ReqHeartPostInfoDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool ReqIOSCouponButtonStateDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool ReqIOSPurchaseGemButtonStateDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool ReqInValidFriendInfoDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool ReqInviteFriendDelegate(HostID remote, RmiContext rmiContext, string strFriendUserID);
		public delegate bool ReqJoinWaitRoomDelegate(HostID remote, RmiContext rmiContext, string strInvitorID, bool bPlay);
		public delegate bool ReqKAKAO_DeleteDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool ReqLearnSkillDelegate(HostID remote, RmiContext rmiContext, int nKeyTID);
		public delegate bool ReqLeaveWaitRoomDelegate(HostID remote, RmiContext rmiContext, string strLeaveNickname);
		public delegate bool ReqLoadClientInfoDelegate(HostID remote, RmiContext rmiContext, string strNickname);
		public delegate bool ReqLoadStageDelegate(HostID remote, RmiContext rmiContext, int nStageUID);
		public delegate bool ReqLoadZoneDelegate(HostID remote, RmiContext rmiContext, int nZoneTID);
		/// <summary>
		/// ReqLogin and ReqMoveInGameSvr, on the next delegate line, have identical parameter
		/// lists: user ID, platform code, nickname and a long login key. One handler method with
		/// that signature can therefore be bound to either delegate type.
		/// </summary>
		public delegate bool ReqLoginDelegate(HostID remote, RmiContext rmiContext, string strUserID, int nPlatformCode, string strNickname, long i64LoginKey);
		public delegate bool ReqLogoutDelegate(HostID remote, RmiContext rmiContext, int nType);
		public delegate bool ReqMoveInGameSvrDelegate(HostID remote, RmiContext rmiContext, string strUserID, int nPlatformCode, string strNickname, long i64LoginKey);
		public delegate bool ReqMoveInStageDelegate(HostID remote, RmiContext rmiContext, int nStageUID);
		public delegate bool ReqMoveInZoneDelegate(HostID remote, RmiContext rmiContext, int nZoneTID, int nSpawnerTID);
		/// <summary>
		/// The target server index is a short, while the stage UID that travels with it is an int.
		/// </summary>
		public delegate bool ReqMoveOutGameSvrDelegate(HostID remote, RmiContext rmiContext, short sNewGameServerIndex, int nStageUID);
		public delegate bool ReqMoveOutStageDelegate(HostID remote, RmiContext rmiContext, int nNewStageTID);
		public delegate bool ReqMoveOutZoneDelegate(HostID remote, RmiContext rmiContext, int nNextZoneTID, int nNextZoneSpawnerTID);
		public delegate bool ReqMovePosDelegate(HostID remote, RmiContext rmiContext, global::TSyncMessage SyncMessage);
		public delegate bool ReqMyBuddyListDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool ReqNoteListDelegate(HostID remote, RmiContext rmiContext, sbyte cPageNum);
		/// <summary>
		/// This request carries a List of int object IDs in one message, whereas ReqNpcDie and
		/// ReqNpcDisappear below take a single nObjectID each.
		/// </summary>
		public delegate bool ReqNpcDieAfterDisconnectDelegate(HostID remote, RmiContext rmiContext, System.Collections.Generic.List<int> vecObjectID);
		public delegate bool ReqNpcDieDelegate(HostID remote, RmiContext rmiContext, int nObjectID, global::TVector3 DropPos);
		public delegate bool ReqNpcDisappearDelegate(HostID remote, RmiContext rmiContext, int nObjectID);
		public delegate bool ReqObjectChangeStateDelegate(HostID remote, RmiContext rmiContext, int nObjectID, short sObjectSubState);
		public delegate bool ReqPartyWaitListDelegate(HostID remote, RmiContext rmiContext, int nStageTID, sbyte cListType);
		public delegate bool ReqPickupItemDelegate(HostID remote, RmiContext rmiContext, int nObjectID);
		public delegate bool ReqPingTimeDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool ReqPortalDelegate(HostID remote, RmiContext rmiContext, int nMobTID);
		public delegate bool ReqPrevWeekScoreDelegate(HostID remote, RmiContext rmiContext, System.Collections.Generic.List<string> vecFriendNick);
		public delegate bool ReqQuestListDelegate(HostID remote, RmiContext rmiContext, sbyte cQuestUIType);
		public delegate bool ReqQuickPartyDelegate(HostID remote, RmiContext rmiContext, int nStageTID);
		public delegate bool ReqQuickSlotUpdateDelegate(HostID remote, RmiContext rmiContext, global::TQuickSlot QuickSlot);
		/// <summary>
		/// The first four parameters match ReqLogin and ReqMoveInGameSvr in the same order. Two int
		/// values, nDoneRmiID and nWaitRmiID, are appended at the end, so code written for the
		/// login signature cannot be bound here without them.
		/// </summary>
		public delegate bool ReqReLoginDelegate(HostID remote, RmiContext rmiContext, string strUserID, int nPlatformCode, string strNickname, long i64LoginKey, int nDoneRmiID, int nWaitRmiID);
		public delegate bool ReqReadNoteDelegate(HostID remote, RmiContext rmiContext, long llNoteIndex);
		public delegate bool ReqReadyDungeonDelegate(HostID remote, RmiContext rmiContext, int nStageTID);
		public delegate bool ReqReceiveNoteItemDelegate(HostID remote, RmiContext rmiContext, long llNoteIndex);
		public delegate bool ReqRecommendBuddyListDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool ReqReleaseItemDelegate(HostID remote, RmiContext rmiContext, long llReleaseItem);
		public delegate bool ReqRemainTimeInitWeekScoreDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool ReqRemovePreBuffDelegate(HostID remote, RmiContext rmiContext, int nTargetID, int nSkillTID, int nStatusTID);
		public delegate bool ReqRequestBuddyDelegate(HostID remote, RmiContext rmiContext, string strFriendNick);
		public delegate bool ReqReviewItemDelegate(HostID remote, RmiContext rmiContext, sbyte cOsCode);
		public delegate bool ReqSearchUserDelegate(HostID remote, RmiContext rmiContext, string strFriendNick);
		public delegate bool ReqSellItemDelegate(HostID remote, RmiContext rmiContext, long llItemUUID, int nItemCount);
		public delegate bool ReqSendHeartDelegate(HostID remote, RmiContext rmiContext, string strReceiveNick, sbyte cHeartType);
		public delegate bool ReqSendNewNoteDelegate(HostID remote, RmiContext rmiContext, string strTargetNick, string strMessage);
		public delegate bool ReqStageClearRewardItemDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool ReqStageCoolTimeDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool ReqStageInfoDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool ReqStartDungeonDelegate(HostID remote, RmiContext rmiContext, int nThemeTID, int nStageUID, int nNextZoneTID);
		public delegate bool ReqStartRewardItemSelectDelegate(HostID remote, RmiContext rmiContext);
		public delegate bool ReqTutorialEndDelegate(HostID remote, RmiContext rmiContext, int nTutorialTID);
		/// <summary>
		/// ReqUpdateMessageBlock and the two delegates after it each carry a single bool after the
		/// context, one per setting.
		/// </summary>
		public delegate bool ReqUpdateMessageBlockDelegate(HostID remote, RmiContext rmiContext, bool bMessageBlock);
		public delegate bool ReqUpdatePresentBlockDelegate(HostID remote, RmiContext rmiContext, bool bPresentBlock);
		public delegate bool ReqUpdateProfilePictureDelegate(HostID remote, RmiContext rmiContext, bool bProfilePicture);
		/// <summary>
		/// The TStageOption struct sits between the int IDs, in the third payload position. The
		/// stage TID is last, so the three int parameters are not adjacent, and a handler must keep
		/// this exact order.
		/// </summary>
		public delegate bool ReqUpdateWaitRoomDelegate(HostID remote, RmiContext rmiContext, int nThemeTID, int nStageUID, global::TStageOption StageOption, int nStageTID);
		/// <summary>
		/// One long target UUID is followed by a List of long resource values. A handler receives
		/// every resource in this single call, and the list may be empty.
		/// </summary>
		public delegate bool ReqUpgradeItemDelegate(HostID remote, RmiContext rmiContext, long llTargetUUID, System.Collections.Generic.List<long> vecResource);
		public delegate bool ReqUseCouponDelegate(HostID remote, RmiContext rmiContext, string strCouponSN);
		public delegate bool ReqUseItemDelegate(HostID remote, RmiContext rmiContext, long llItemUUID);
		public delegate bool ReqUseRaidTicketDelegate(HostID remote, RmiContext rmiContext, int nStageTID);
		public delegate bool ReqUseSkillDelegate(HostID remote, RmiContext rmiContext, int nAttackID, int nTargetID, int nSkillTID);
		/// <summary>
		/// cJobID is an sbyte here, as in ReqChangeCharacter and ReqDetailBuddy. A handler passing
		/// a job value between these messages keeps the same type with no conversion.
		/// </summary>
		public delegate bool ReqWaitRoomInviteDelegate(HostID remote, RmiContext rmiContext, string strFriendNick, sbyte cJobID, int nStageTID);
		/// <summary>
		/// Three integer widths appear in one signature: nThemeTID is an int, cSortType is an sbyte
		/// and sPageNo is a short. A caller's values must fit each width.
		/// </summary>
		public delegate bool ReqWaitRoomListDelegate(HostID remote, RmiContext rmiContext, int nThemeTID, sbyte cSortType, short sPageNo);
		/// <summary>
		/// This is the last delegate in the class. Like every other one here, it is a type
		/// declaration only, and a handler must be bound to it before a whisper request can be
		/// processed.
		/// </summary>
		public delegate bool ReqWhisperDelegate(HostID remote, RmiContext rmiContext, string strReceiver, string strContents);
        //UPGRADE-20100107
	};
} // end of namespace

///////////////////////////////////////////////////////////////////////
// end of file //
