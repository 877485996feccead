/*
 * Gives every incoming remote call on this client stub a default handler: each public field holds
 * a delegate whose lambda ignores its arguments and returns false. A caller can replace a field
 * with its own lambda of the same delegate type to act on that call. Every signature starts with
 * the shared remote and rmiContext, followed by that call's own values in a fixed order. Because
 * these are field initializers, they all run before any constructor body of Stub, so no field
 * starts out null. The fields share no state, and the order in which they are replaced does not
 * matter.
 */
using System;
using Nettention.Proud;
using System.Runtime.CompilerServices;

namespace Game2Client
{
public partial class Stub : RmiStub
{
	/// <summary>
	/// Assigning with = discards this default. Adding with += keeps it in the invocation list
	/// instead. A multicast delegate returns the last handler's result, so the added handler's bool
	/// still decides the outcome, while the default runs first and does nothing.
	/// </summary>
	public AckLoginDelegate AckLogin = new AckLoginDelegate((remote, rmiContext, eErrorCode) => { return false; });
	/// <summary>
	/// Lambda parameters bind by position, not by name, so a replacement may rename character or
	/// any other argument. Only the count, order and types fixed by AckReLoginDelegate must match.
	/// </summary>
	public AckReLoginDelegate AckReLogin = new AckReLoginDelegate((remote, rmiContext, nErrorCode, character) => { return false; });
	/// <summary>
	/// A lambda parameter named ClientInfo is legal even when a type of the same name is in scope.
	/// Inside the body, the name then means the argument, so a replacement that needs the type
	/// there must qualify it or rename the parameter.
	/// </summary>
	public AckLoadClientInfoDelegate AckLoadClientInfo = new AckLoadClientInfoDelegate((remote, rmiContext, nErrorCode, ClientInfo) => { return false; });
	/// <summary>
	/// nObjectID comes after GetItem, in the fifth position. Renaming a replacement's parameters
	/// never reorders the values that arrive.
	/// </summary>
	public AckPickupItemDelegate AckPickupItem = new AckPickupItemDelegate((remote, rmiContext, nErrorCode, GetItem, nObjectID) => { return false; });
	public AckUpdateItemDelegate AckUpdateItem = new AckUpdateItemDelegate((remote, rmiContext, nErrorCode, UpdateItem) => { return false; });
	/// <summary>
	/// Assigning null instead of a lambda removes this default, and any later direct invocation of
	/// the field then throws NullReferenceException. The initializer is what keeps the field
	/// callable from construction onward.
	/// </summary>
	public AckDeleteItemDelegate AckDeleteItem = new AckDeleteItemDelegate((remote, rmiContext, nErrorCode, llItemUUID) => { return false; });
	public AckUseItemDelegate AckUseItem = new AckUseItemDelegate((remote, rmiContext, nErrorCode, UseItem) => { return false; });
	/// <summary>
	/// snSelectCharacter comes before the item value here and in AckReleaseItem on the next line.
	/// In both, the character is the fourth parameter and the item the fifth.
	/// </summary>
	public AckEquipItemDelegate AckEquipItem = new AckEquipItemDelegate((remote, rmiContext, nErrorCode, snSelectCharacter, llBagItem) => { return false; });
	public AckReleaseItemDelegate AckReleaseItem = new AckReleaseItemDelegate((remote, rmiContext, nErrorCode, snSelectCharacter, llReleaseItem) => { return false; });
	/// <summary>
	/// An exception thrown from a replacement is not caught here; it leaves the delegate call and
	/// reaches whatever invoked the field. In a += chain it also stops any handlers added after the
	/// one that threw.
	/// </summary>
	public AckLogoutDelegate AckLogout = new AckLogoutDelegate((remote, rmiContext, nErrorCode) => { return false; });
	public AckStageInfoDelegate AckStageInfo = new AckStageInfoDelegate((remote, rmiContext, nErrorCode, sGameServerIndex, nStageUID) => { return false; });
	/// <summary>
	/// Like AckStageInfo, this carries sGameServerIndex and nStageUID, but it puts nStageTID
	/// between them. A replacement copied from AckStageInfo must therefore read nStageUID from the
	/// sixth position instead of the fifth.
	/// </summary>
	public AckMoveOutStageDelegate AckMoveOutStage = new AckMoveOutStageDelegate((remote, rmiContext, nErrorCode, sGameServerIndex, nStageTID, nStageUID) => { return false; });
	public AckCreateWaitRoomDelegate AckCreateWaitRoom = new AckCreateWaitRoomDelegate((remote, rmiContext, nErrorCode, Stage) => { return false; });
	/// <summary>
	/// nStagetTID is used as it stands; since binding is by position, a replacement may name it
	/// anything, and StageOption always arrives before it.
	/// </summary>
	public AckUpdateWaitRoomDelegate AckUpdateWaitRoom = new AckUpdateWaitRoomDelegate((remote, rmiContext, nErrorCode, StageOption, nStagetTID) => { return false; });
	public AckStartDungeonDelegate AckStartDungeon = new AckStartDungeonDelegate((remote, rmiContext, nErrorCode, sGameServerIndex, nStageUID, nNextZoneTID) => { return false; });
	public AckEndDungeonDelegate AckEndDungeon = new AckEndDungeonDelegate((remote, rmiContext, nErrorCode, nStageUID) => { return false; });
	/// <summary>
	/// A replacement that captures this or a local variable keeps that object reachable for as long
	/// as the field holds the delegate.
	/// </summary>
	public AckJoinWaitRoomDelegate AckJoinWaitRoom = new AckJoinWaitRoomDelegate((remote, rmiContext, nErrorCode, Stage, vecJoinerInfo) => { return false; });
	/// <summary>
	/// Unlike the Ack fields around it, this delegate receives no nErrorCode; nObjectID is the only
	/// value after the shared pair.
	/// </summary>
	public AddJoinedObjectIDDelegate AddJoinedObjectID = new AddJoinedObjectIDDelegate((remote, rmiContext, nObjectID) => { return false; });
	public AckLeaveWaitRoomDelegate AckLeaveWaitRoom = new AckLeaveWaitRoomDelegate((remote, rmiContext, nErrorCode, strLeaveUserID, nLeaveObjectID) => { return false; });
	public NtcChangeDungeonMasterDelegate NtcChangeDungeonMaster = new NtcChangeDungeonMasterDelegate((remote, rmiContext, strMasterUserID) => { return false; });
	/// <summary>
	/// After the shared pair come nErrorCode, cSortType, sPageNo and sTotalCount, with
	/// vecStageElement last. If sPageNo and sTotalCount share a type, swapping them in a
	/// replacement still compiles and silently mixes the two values.
	/// </summary>
	public AckWaitRoomListDelegate AckWaitRoomList = new AckWaitRoomListDelegate((remote, rmiContext, nErrorCode, cSortType, sPageNo, sTotalCount, vecStageElement) => { return false; });
	public AckMoveOutGameSvrDelegate AckMoveOutGameSvr = new AckMoveOutGameSvrDelegate((remote, rmiContext, nErrorCode, sNewGameServerIndex, nStageUID) => { return false; });
	public AckMoveInGameSvrDelegate AckMoveInGameSvr = new AckMoveInGameSvrDelegate((remote, rmiContext, nErrorCode, ClientData) => { return false; });
	public AckLoadStageDelegate AckLoadStage = new AckLoadStageDelegate((remote, rmiContext, nErrorCode, Stage) => { return false; });
	/// <summary>
	/// nZoneTID, nObjectID and nTotalMobHP arrive before uiTime. Keeping this order matters because
	/// a reordered parameter list still compiles wherever neighbouring types match.
	/// </summary>
	public AckMoveInStageDelegate AckMoveInStage = new AckMoveInStageDelegate((remote, rmiContext, nErrorCode, nZoneTID, nObjectID, nTotalMobHP, uiTime) => { return false; });
	/// <summary>
	/// The parameter named Char shadows System.Char, which the using System directive brings in.
	/// This holds inside this lambda and in any replacement that keeps the name, so such a body
	/// must write System.Char or char to reach the type.
	/// </summary>
	public Add_CHAR_ObjectDelegate Add_CHAR_Object = new Add_CHAR_ObjectDelegate((remote, rmiContext, Char) => { return false; });
	/// <summary>
	/// nOjbectID is local to this lambda, and NtcNpcItemRemove two lines down uses the same name.
	/// Other fields use nObjectID, and all of them bind by position.
	/// </summary>
	public Del_CHAR_ObjectDelegate Del_CHAR_Object = new Del_CHAR_ObjectDelegate((remote, rmiContext, nOjbectID) => { return false; });
	/// <summary>
	/// Three values follow the shared pair, in this order: nNpcID, vNpcPos, dropItem.
	/// </summary>
	public NtcNpcItemDropDelegate NtcNpcItemDrop = new NtcNpcItemDropDelegate((remote, rmiContext, nNpcID, vNpcPos, dropItem) => { return false; });
	public NtcNpcItemRemoveDelegate NtcNpcItemRemove = new NtcNpcItemRemoveDelegate((remote, rmiContext, nOjbectID) => { return false; });
	/// <summary>
	/// Only SyncMessage follows the shared pair, with no nErrorCode ahead of it.
	/// </summary>
	public AckMovePosDelegate AckMovePos = new AckMovePosDelegate((remote, rmiContext, SyncMessage) => { return false; });
	public AckMoveOutZoneDelegate AckMoveOutZone = new AckMoveOutZoneDelegate((remote, rmiContext, nErrorCode, nZoneTID) => { return false; });
	public AckLoadZoneDelegate AckLoadZone = new AckLoadZoneDelegate((remote, rmiContext, nErrorCode, nZoneTID, vecNpc) => { return false; });
	public AckMoveInZoneDelegate AckMoveInZone = new AckMoveInZoneDelegate((remote, rmiContext, nErrorCode, MoveInZone) => { return false; });
	/// <summary>
	/// This field and AckRemoveAppearence further down share the nObjectID, AppData shape, and
	/// neither carries an nErrorCode.
	/// </summary>
	public AckUpdataAppearenceDelegate AckUpdataAppearence = new AckUpdataAppearenceDelegate((remote, rmiContext, nObjectID, AppData) => { return false; });
	/// <summary>
	/// This shape goes straight from nObjectID to nParamIndex and fValue.
	/// UpdateStatusParamIndexWithStatusTID further down inserts nTransposerTID and cBuffType
	/// between nObjectID and nParamIndex.
	/// </summary>
	public UpdateStatusParamIndexFDelegate UpdateStatusParamIndexF = new UpdateStatusParamIndexFDelegate((remote, rmiContext, nObjectID, nParamIndex, fValue) => { return false; });
	/// <summary>
	/// cChatType comes last, after strSender and strContents. AckWhisper on the next line has the
	/// same leading values without cChatType.
	/// </summary>
	public AckChatDelegate AckChat = new AckChatDelegate((remote, rmiContext, nErrorCode, strSender, strContents, cChatType) => { return false; });
	public AckWhisperDelegate AckWhisper = new AckWhisperDelegate((remote, rmiContext, nErrorCode, strSender, strContents) => { return false; });
	public NtcReSpawnNpcDelegate NtcReSpawnNpc = new NtcReSpawnNpcDelegate((remote, rmiContext, Npc) => { return false; });
	/// <summary>
	/// This field and AckNpcDisappear on the next line receive nothing beyond nErrorCode.
	/// </summary>
	public AckNpcDieDelegate AckNpcDie = new AckNpcDieDelegate((remote, rmiContext, nErrorCode) => { return false; });
	public AckNpcDisappearDelegate AckNpcDisappear = new AckNpcDisappearDelegate((remote, rmiContext, nErrorCode) => { return false; });
	public NtcCharLevelUpDelegate NtcCharLevelUp = new NtcCharLevelUpDelegate((remote, rmiContext, nObjectID) => { return false; });
	public NtcZoneClearDelegate NtcZoneClear = new NtcZoneClearDelegate((remote, rmiContext, nZoneTID) => { return false; });
	public AckPortalDelegate AckPortal = new AckPortalDelegate((remote, rmiContext, nErrorCode, nNextZoneTID, nNextSpawnerTID) => { return false; });
	public AckInitSkillDelegate AckInitSkill = new AckInitSkillDelegate((remote, rmiContext, nErrorCode, vecSkill) => { return false; });
	public AckUseSkillDelegate AckUseSkill = new AckUseSkillDelegate((remote, rmiContext, nErrorCode) => { return false; });
	public AckLearnSkillDelegate AckLearnSkill = new AckLearnSkillDelegate((remote, rmiContext, nErrorCode, NewSkill) => { return false; });
	public AckRemoveAppearenceDelegate AckRemoveAppearence = new AckRemoveAppearenceDelegate((remote, rmiContext, nObjectID, AppData) => { return false; });
	public AckAttackDelegate AckAttack = new AckAttackDelegate((remote, rmiContext, nErrorCode) => { return false; });
	public AckDamageCheckDelegate AckDamageCheck = new AckDamageCheckDelegate((remote, rmiContext, nErrorCode) => { return false; });
	public NtcStageStateDelegate NtcStageState = new NtcStageStateDelegate((remote, rmiContext, nStageState) => { return false; });
	public NtcZoneReadyToRunDelegate NtcZoneReadyToRun = new NtcZoneReadyToRunDelegate((remote, rmiContext, nZoneTID) => { return false; });
	public NtcApplyBuffDelegate NtcApplyBuff = new NtcApplyBuffDelegate((remote, rmiContext, nTargetID, ApplyBuff) => { return false; });
	/// <summary>
	/// NtcApplyBuff delivers a single ApplyBuff after nTargetID, while this field spreads its data
	/// over nTransposerTID, cBuffType and cApplyType. The two replacements cannot share one
	/// parameter list.
	/// </summary>
	public NtcRemoveBuffDelegate NtcRemoveBuff = new NtcRemoveBuffDelegate((remote, rmiContext, nTargetID, nTransposerTID, cBuffType, cApplyType) => { return false; });
	/// <summary>
	/// Only nObjectID follows the shared pair, with no nErrorCode. AckCharResurrection on the next
	/// line has nErrorCode first and cRevivalNum last.
	/// </summary>
	public AckCharDieDelegate AckCharDie = new AckCharDieDelegate((remote, rmiContext, nObjectID) => { return false; });
	public AckCharResurrectionDelegate AckCharResurrection = new AckCharResurrectionDelegate((remote, rmiContext, nErrorCode, nObjectID, cRevivalNum) => { return false; });
	public NtcStageClearRankDelegate NtcStageClearRank = new NtcStageClearRankDelegate((remote, rmiContext, StageclearRank) => { return false; });
	/// <summary>
	/// Of the four NtcUpdateParam fields on these lines, this is the one without nObjectID:
	/// sParamIndex follows the shared pair directly. The next three open with nObjectID, so a
	/// handler adapted from one of them must drop that position.
	/// </summary>
	public NtcUpdateParamIntValue1Delegate NtcUpdateParamIntValue1 = new NtcUpdateParamIntValue1Delegate((remote, rmiContext, sParamIndex, nValue1) => { return false; });
	public NtcUpdateParamIntValue2Delegate NtcUpdateParamIntValue2 = new NtcUpdateParamIntValue2Delegate((remote, rmiContext, nObjectID, sParamIndex, nValue1, nValue2) => { return false; });
	public NtcUpdateParamFloatValue1Delegate NtcUpdateParamFloatValue1 = new NtcUpdateParamFloatValue1Delegate((remote, rmiContext, nObjectID, sParamIndex, fValue1) => { return false; });
	public NtcUpdateParamFloatValue2Delegate NtcUpdateParamFloatValue2 = new NtcUpdateParamFloatValue2Delegate((remote, rmiContext, nObjectID, sParamIndex, fValue1, fValue2) => { return false; });
	/// <summary>
	/// snCharacter takes the place that nObjectID holds in the fields just above, and sParamIndex
	/// and nValue1 follow it.
	/// </summary>
	public NtcUpdateCharacterParamDelegate NtcUpdateCharacterParam = new NtcUpdateCharacterParamDelegate((remote, rmiContext, snCharacter, sParamIndex, nValue1) => { return false; });
	public NtcStageClearRewardItemDelegate NtcStageClearRewardItem = new NtcStageClearRewardItemDelegate((remote, rmiContext, vecRewardItem) => { return false; });
	public AckAcquireRewardItemDelegate AckAcquireRewardItem = new AckAcquireRewardItemDelegate((remote, rmiContext, nErrorCode, RewardItem) => { return false; });
	public NtcSelectRewardItemDelegate NtcSelectRewardItem = new NtcSelectRewardItemDelegate((remote, rmiContext, nSelecterObjectID, nSelectSlotIdx) => { return false; });
	public NtcUpdateObjectDataDelegate NtcUpdateObjectData = new NtcUpdateObjectDataDelegate((remote, rmiContext, nObjectID, UpdateObjectData) => { return false; });
	public AckForcedMove2TownDelegate AckForcedMove2Town = new AckForcedMove2TownDelegate((remote, rmiContext, nErrorCode, nNewZoneTID) => { return false; });
	/// <summary>
	/// NtcStartItemCoolTime and NtcEndItemCoolTime both take cSubType as their first value; only
	/// this one also carries nCoolTime.
	/// </summary>
	public NtcStartItemCoolTimeDelegate NtcStartItemCoolTime = new NtcStartItemCoolTimeDelegate((remote, rmiContext, cSubType, nCoolTime) => { return false; });
	public NtcEndItemCoolTimeDelegate NtcEndItemCoolTime = new NtcEndItemCoolTimeDelegate((remote, rmiContext, cSubType) => { return false; });
	public NtcOverLimitTimeDelegate NtcOverLimitTime = new NtcOverLimitTimeDelegate((remote, rmiContext, nWaitSeconds) => { return false; });
	public AckQuickSlotUpdateDelegate AckQuickSlotUpdate = new AckQuickSlotUpdateDelegate((remote, rmiContext, nErrorCode, QuickSlot) => { return false; });
	public AckQuickSlotUpdateAllDelegate AckQuickSlotUpdateAll = new AckQuickSlotUpdateAllDelegate((remote, rmiContext, nErrorCode, vecQuickSlot) => { return false; });
	public NtcJoinerSkillDataDelegate NtcJoinerSkillData = new NtcJoinerSkillDataDelegate((remote, rmiContext, vecLearnedSkill) => { return false; });
	public AckForcedZoneClearDelegate AckForcedZoneClear = new AckForcedZoneClearDelegate((remote, rmiContext, nErrorCode) => { return false; });
	/// <summary>
	/// Seven parameters arrive here: the shared pair, nObjectID, nTransposerTID, cBuffType,
	/// nParamIndex, then fValue.
	/// </summary>
	public UpdateStatusParamIndexWithStatusTIDDelegate UpdateStatusParamIndexWithStatusTID = new UpdateStatusParamIndexWithStatusTIDDelegate((remote, rmiContext, nObjectID, nTransposerTID, cBuffType, nParamIndex, fValue) => { return false; });
	/// <summary>
	/// Unlike NtcUpdateParamIntValue1, this one puts nObjectID and nStatusTID ahead of sParamIndex
	/// and nValue1.
	/// </summary>
	public NtcUpdateParamIntValue1WithStatusTIDDelegate NtcUpdateParamIntValue1WithStatusTID = new NtcUpdateParamIntValue1WithStatusTIDDelegate((remote, rmiContext, nObjectID, nStatusTID, sParamIndex, nValue1) => { return false; });
	/// <summary>
	/// cType and strMessage come before nFirstValue and nSecondValue.
	/// </summary>
	public NtcSpecificMessageDelegate NtcSpecificMessage = new NtcSpecificMessageDelegate((remote, rmiContext, cType, strMessage, nFirstValue, nSecondValue) => { return false; });
	public AckObjectChangeStateDelegate AckObjectChangeState = new AckObjectChangeStateDelegate((remote, rmiContext, nErrorCode, nObjectID, sObjectSubState) => { return false; });
	/// <summary>
	/// AckFriendsInfoKaTok and AckFriendsInfoBuddy use the same parameter names. Their delegate
	/// types still differ, so an instance of one type cannot be assigned to the other field, even
	/// though one lambda can be written for both when the parameter types agree.
	/// </summary>
	public AckFriendsInfoKaTokDelegate AckFriendsInfoKaTok = new AckFriendsInfoKaTokDelegate((remote, rmiContext, nErrorCode, vecTotalFriend) => { return false; });
	public AckFriendsInfoBuddyDelegate AckFriendsInfoBuddy = new AckFriendsInfoBuddyDelegate((remote, rmiContext, nErrorCode, vecTotalFriend) => { return false; });
	public AckPrevWeekScoreDelegate AckPrevWeekScore = new AckPrevWeekScoreDelegate((remote, rmiContext, nErrorCode, vecFriendScore) => { return false; });
	public NtcStartHeartDelegate NtcStartHeart = new NtcStartHeartDelegate((remote, rmiContext, nRemainTime, nHeart) => { return false; });
	/// <summary>
	/// strReceiveUserID comes before nRemainTime. NtcStartHeart above has nRemainTime first and no
	/// nErrorCode.
	/// </summary>
	public AckSendHeartDelegate AckSendHeart = new AckSendHeartDelegate((remote, rmiContext, nErrorCode, strReceiveUserID, nRemainTime) => { return false; });
	public AckHeartPostInfoDelegate AckHeartPostInfo = new AckHeartPostInfoDelegate((remote, rmiContext, nErrorCode, vecHeartPostInfo) => { return false; });
	public AckGetHeartToPostDelegate AckGetHeartToPost = new AckGetHeartToPostDelegate((remote, rmiContext, nErrorCode, llHeartUUID) => { return false; });
	public AckGetAllHeartToPostDelegate AckGetAllHeartToPost = new AckGetAllHeartToPostDelegate((remote, rmiContext, nErrorCode) => { return false; });
	public AckInValidFriendInfoDelegate AckInValidFriendInfo = new AckInValidFriendInfoDelegate((remote, rmiContext, nErrorCode, vecInValidUserIDs) => { return false; });
	public AckInviteFriendDelegate AckInviteFriend = new AckInviteFriendDelegate((remote, rmiContext, nErrorCode, strFriendUserID, nInviteNum) => { return false; });
	/// <summary>
	/// The lines holding AckUpdateProfilePicture and AckUpdatePresentBlock repeat this shape:
	/// nErrorCode, strUserID, nPlatformCode, strNickname, then a final bool. Only the bool's name
	/// differs.
	/// </summary>
	public AckUpdateMessageBlockDelegate AckUpdateMessageBlock = new AckUpdateMessageBlockDelegate((remote, rmiContext, nErrorCode, strUserID, nPlatformCode, strNickname, bMessageBlock) => { return false; });
	/// <summary>
	/// cBuyType sits between Item and nResultMoney. In AckBuyCashItem further down, cBuyType comes
	/// before vecItems.
	/// </summary>
	public AckBuyItemDelegate AckBuyItem = new AckBuyItemDelegate((remote, rmiContext, nErrorCode, Item, cBuyType, nResultMoney) => { return false; });
	/// <summary>
	/// nResultMoney comes last, as in AckBuyItem, after llItemUUID and nItemCount.
	/// </summary>
	public AckSellItemDelegate AckSellItem = new AckSellItemDelegate((remote, rmiContext, nErrorCode, llItemUUID, nItemCount, nResultMoney) => { return false; });
	/// <summary>
	/// nErrorCode precedes ResultPoint here, but NtcBestPoint on the next line receives ResultPoint
	/// with no nErrorCode.
	/// </summary>
	public NtcResultPointDelegate NtcResultPoint = new NtcResultPointDelegate((remote, rmiContext, nErrorCode, ResultPoint) => { return false; });
	public NtcBestPointDelegate NtcBestPoint = new NtcBestPointDelegate((remote, rmiContext, ResultPoint) => { return false; });
	public AckWaitRoomInviteDelegate AckWaitRoomInvite = new AckWaitRoomInviteDelegate((remote, rmiContext, nErrorCode, strFriendUserID) => { return false; });
	/// <summary>
	/// Four values follow the shared pair: strInvitorNick, sGameServerIndex, nStartZoneTID,
	/// nStageTID.
	/// </summary>
	public NtcWaitRoomInviteDelegate NtcWaitRoomInvite = new NtcWaitRoomInviteDelegate((remote, rmiContext, strInvitorNick, sGameServerIndex, nStartZoneTID, nStageTID) => { return false; });
	public AckReadyDungeonDelegate AckReadyDungeon = new AckReadyDungeonDelegate((remote, rmiContext, nErrorCode, cReadySeconds) => { return false; });
	public AckChangeCharacterDelegate AckChangeCharacter = new AckChangeCharacterDelegate((remote, rmiContext, nErrorCode, cJobID) => { return false; });
	public NtcChangeCharacterDelegate NtcChangeCharacter = new NtcChangeCharacterDelegate((remote, rmiContext, ChangeCharacter) => { return false; });
	public AckGetWaitroomJoinerStateDelegate AckGetWaitroomJoinerState = new AckGetWaitroomJoinerStateDelegate((remote, rmiContext, nErrorCode, vecJoinerInfo) => { return false; });
	/// <summary>
	/// Like AckRemainTimeInitWeekScore on the next line, this takes one value and no nErrorCode.
	/// </summary>
	public ReturnToMyWaitroomDelegate ReturnToMyWaitroom = new ReturnToMyWaitroomDelegate((remote, rmiContext, nWaitroomUID) => { return false; });
	public AckRemainTimeInitWeekScoreDelegate AckRemainTimeInitWeekScore = new AckRemainTimeInitWeekScoreDelegate((remote, rmiContext, nRemainSecond) => { return false; });
	/// <summary>
	/// Nothing follows remote and rmiContext, so a replacement needs exactly two parameters.
	/// </summary>
	public NtcFirstLoginAfterInitWeekScoreDelegate NtcFirstLoginAfterInitWeekScore = new NtcFirstLoginAfterInitWeekScoreDelegate((remote, rmiContext) => { return false; });
	public AckAttendanceRewardDelegate AckAttendanceReward = new AckAttendanceRewardDelegate((remote, rmiContext, nErrorCode) => { return false; });
	/// <summary>
	/// The parameter named stage here is lower case, while other fields use Stage. Since binding is
	/// by position, the spelling has no effect on which value arrives.
	/// </summary>
	public AckReLoginDungeonDelegate AckReLoginDungeon = new AckReLoginDungeonDelegate((remote, rmiContext, nErrorCode, ClientInfo, vecMemberInfo, stage, vecNpc) => { return false; });
	/// <summary>
	/// ClientInfo and vecJoinerInfo precede WaitRoomInfo. AckReLoginDungeon above instead carries
	/// vecMemberInfo, stage and vecNpc after ClientInfo.
	/// </summary>
	public AckReLoginLobbyDelegate AckReLoginLobby = new AckReLoginLobbyDelegate((remote, rmiContext, nErrorCode, ClientInfo, vecJoinerInfo, WaitRoomInfo) => { return false; });
	public AckBuyCashItemDelegate AckBuyCashItem = new AckBuyCashItemDelegate((remote, rmiContext, nErrorCode, cBuyType, vecItems) => { return false; });
	public AckComboCountDelegate AckComboCount = new AckComboCountDelegate((remote, rmiContext, nErrorCode, sFeverTotal, sFeverMax, cFeverLevel) => { return false; });
	public NtcStageFeverInfoDelegate NtcStageFeverInfo = new NtcStageFeverInfoDelegate((remote, rmiContext, FeverTemplate) => { return false; });
	/// <summary>
	/// nFeverMax, nFeverReduce and nStatusTID arrive in that order. NtcFeverModeEnd on the next
	/// line takes no values at all.
	/// </summary>
	public NtcFeverModeStartDelegate NtcFeverModeStart = new NtcFeverModeStartDelegate((remote, rmiContext, nFeverMax, nFeverReduce, nStatusTID) => { return false; });
	public NtcFeverModeEndDelegate NtcFeverModeEnd = new NtcFeverModeEndDelegate((remote, rmiContext) => { return false; });
	public NtcFeverPointDelegate NtcFeverPoint = new NtcFeverPointDelegate((remote, rmiContext, nFeverPoint) => { return false; });
	public AckApplyPreBuffDelegate AckApplyPreBuff = new AckApplyPreBuffDelegate((remote, rmiContext, nErrorCode) => { return false; });
	public AckRemovePreBuffDelegate AckRemovePreBuff = new AckRemovePreBuffDelegate((remote, rmiContext, nErrorCode, nStatusTID) => { return false; });
	public CommandLastRmiDelegate CommandLastRmi = new CommandLastRmiDelegate((remote, rmiContext, nDoneRmiID) => { return false; });
	/// <summary>
	/// vecObjectID is the only value after the shared pair; there is no nErrorCode.
	/// </summary>
	public AckNpcDieAfterDisconnectDelegate AckNpcDieAfterDisconnect = new AckNpcDieAfterDisconnectDelegate((remote, rmiContext, vecObjectID) => { return false; });
	public NtcMissionInfoDelegate NtcMissionInfo = new NtcMissionInfoDelegate((remote, rmiContext, nMissionTID) => { return false; });
	public NtcMissionPlayTimeDelegate NtcMissionPlayTime = new NtcMissionPlayTimeDelegate((remote, rmiContext, nPlayTime) => { return false; });
	public NtcMissionResultDelegate NtcMissionResult = new NtcMissionResultDelegate((remote, rmiContext, nMissionTID, nResult) => { return false; });
	public NtcMissionSuccessDelegate NtcMissionSuccess = new NtcMissionSuccessDelegate((remote, rmiContext, vecMissionReward) => { return false; });
	/// <summary>
	/// The parameter Char again shadows System.Char inside the lambda, after strNickname.
	/// </summary>
	public AddJoinerInfoDelegate AddJoinerInfo = new AddJoinerInfoDelegate((remote, rmiContext, strNickname, Char) => { return false; });
	public AckKAKAO_DeleteDelegate AckKAKAO_Delete = new AckKAKAO_DeleteDelegate((remote, rmiContext, nErrorCode) => { return false; });
	public AckMyBuddyListDelegate AckMyBuddyList = new AckMyBuddyListDelegate((remote, rmiContext, nErrorCode, vecMyBuddy) => { return false; });
	public AckBuddyInformListDelegate AckBuddyInformList = new AckBuddyInformListDelegate((remote, rmiContext, nErrorCode, vecBuddyInform) => { return false; });
	public AckRecommendBuddyListDelegate AckRecommendBuddyList = new AckRecommendBuddyListDelegate((remote, rmiContext, nErrorCode, vecRecommendBuddy) => { return false; });
	public AckAcceptBuddyDelegate AckAcceptBuddy = new AckAcceptBuddyDelegate((remote, rmiContext, nErrorCode, Buddy) => { return false; });
	public AckRequestBuddyDelegate AckRequestBuddy = new AckRequestBuddyDelegate((remote, rmiContext, nErrorCode, Buddy) => { return false; });
	public AckSearchUserDelegate AckSearchUser = new AckSearchUserDelegate((remote, rmiContext, nErrorCode, SearchBuddy) => { return false; });
	public AckCancelBuddyDelegate AckCancelBuddy = new AckCancelBuddyDelegate((remote, rmiContext, nErrorCode) => { return false; });
	/// <summary>
	/// vecEquipItem comes first, followed by nFriendNum and bPresentBlock.
	/// </summary>
	public AckDetailBuddyDelegate AckDetailBuddy = new AckDetailBuddyDelegate((remote, rmiContext, nErrorCode, vecEquipItem, nFriendNum, bPresentBlock) => { return false; });
	/// <summary>
	/// NtcAcceptBuddy and NtcRequestBuddy both receive a single Buddy, whereas NtcCancelBuddy
	/// receives only strNickName.
	/// </summary>
	public NtcAcceptBuddyDelegate NtcAcceptBuddy = new NtcAcceptBuddyDelegate((remote, rmiContext, Buddy) => { return false; });
	public NtcCancelBuddyDelegate NtcCancelBuddy = new NtcCancelBuddyDelegate((remote, rmiContext, strNickName) => { return false; });
	public NtcRequestBuddyDelegate NtcRequestBuddy = new NtcRequestBuddyDelegate((remote, rmiContext, Buddy) => { return false; });
	public AckChannelNumDelegate AckChannelNum = new AckChannelNumDelegate((remote, rmiContext, nErrorCode, nChannel) => { return false; });
	/// <summary>
	/// vecIntParam comes before vecStringParam, and cChatType is last, as in AckChat.
	/// </summary>
	public NtcShoutMessageDelegate NtcShoutMessage = new NtcShoutMessageDelegate((remote, rmiContext, nMessageTID, vecIntParam, vecStringParam, cChatType) => { return false; });
	/// <summary>
	/// After nErrorCode come Item, vecItemToDelete, nUseGold and cUpgradeType, in that order.
	/// </summary>
	public AckUpgradeItemDelegate AckUpgradeItem = new AckUpgradeItemDelegate((remote, rmiContext, nErrorCode, Item, vecItemToDelete, nUseGold, cUpgradeType) => { return false; });
	public NtcGachaDelegate NtcGacha = new NtcGachaDelegate((remote, rmiContext, nGachaItemTID, vecGachaResult) => { return false; });
	/// <summary>
	/// nErrorCode is the second value here, after nProtocolID, unlike most fields where it is the
	/// first.
	/// </summary>
	public NtcErrorDelegate NtcError = new NtcErrorDelegate((remote, rmiContext, nProtocolID, nErrorCode) => { return false; });
	/// <summary>
	/// IsWait comes last, after vecPartyWaiter.
	/// </summary>
	public AckPartyWaitListDelegate AckPartyWaitList = new AckPartyWaitListDelegate((remote, rmiContext, nErrorCode, vecPartyWaiter, IsWait) => { return false; });
	public AckAddPartyWaitDelegate AckAddPartyWait = new AckAddPartyWaitDelegate((remote, rmiContext, nErrorCode) => { return false; });
	public AckDeletePartyWaitDelegate AckDeletePartyWait = new AckDeletePartyWaitDelegate((remote, rmiContext, nErrorCode) => { return false; });
	public AckQuickPartyDelegate AckQuickParty = new AckQuickPartyDelegate((remote, rmiContext, nErrorCode, strSelectUserID, cJobID) => { return false; });
	public AckDenyPartyDelegate AckDenyParty = new AckDenyPartyDelegate((remote, rmiContext, nErrorCode) => { return false; });
	public NtcDenyPartyDelegate NtcDenyParty = new NtcDenyPartyDelegate((remote, rmiContext, strDenyNick) => { return false; });
	public AckStageCoolTimeDelegate AckStageCoolTime = new AckStageCoolTimeDelegate((remote, rmiContext, nErrorCode, vecStageCoolTime) => { return false; });
	public AckUseRaidTicketDelegate AckUseRaidTicket = new AckUseRaidTicketDelegate((remote, rmiContext, nErrorCode) => { return false; });
	public NtcIntroNoticeDelegate NtcIntroNotice = new NtcIntroNoticeDelegate((remote, rmiContext, vecNotice) => { return false; });
	public NtcPeriodNoticeDelegate NtcPeriodNotice = new NtcPeriodNoticeDelegate((remote, rmiContext, Notice) => { return false; });
	public NtcNoticeDelegate NtcNotice = new NtcNoticeDelegate((remote, rmiContext, Notice) => { return false; });
	/// <summary>
	/// cPageNum sits between nErrorCode and vecNote.
	/// </summary>
	public AckNoteListDelegate AckNoteList = new AckNoteListDelegate((remote, rmiContext, nErrorCode, cPageNum, vecNote) => { return false; });
	public NtcCheckNewNoteDelegate NtcCheckNewNote = new NtcCheckNewNoteDelegate((remote, rmiContext, cUserType, nItemTID) => { return false; });
	public AckSendNewNoteDelegate AckSendNewNote = new AckSendNewNoteDelegate((remote, rmiContext, nErrorCode, strRecvNick) => { return false; });
	/// <summary>
	/// llNoteIndex precedes ReceiveItem. AckDeleteNote on the next line carries only llNoteIndex
	/// after nErrorCode.
	/// </summary>
	public AckReceiveNoteItemDelegate AckReceiveNoteItem = new AckReceiveNoteItemDelegate((remote, rmiContext, nErrorCode, llNoteIndex, ReceiveItem) => { return false; });
	public AckDeleteNoteDelegate AckDeleteNote = new AckDeleteNoteDelegate((remote, rmiContext, nErrorCode, llNoteIndex) => { return false; });
	/// <summary>
	/// Like NtcAllStopParty and NtcAllStartParty further down, this takes nothing beyond the shared
	/// pair.
	/// </summary>
	public AckPingTimeDelegate AckPingTime = new AckPingTimeDelegate((remote, rmiContext) => { return false; });
	public AckTutorialEndDelegate AckTutorialEnd = new AckTutorialEndDelegate((remote, rmiContext, nErrorCode, nTutorialTID) => { return false; });
	public NtcUpdateBuffItemCountDelegate NtcUpdateBuffItemCount = new NtcUpdateBuffItemCountDelegate((remote, rmiContext, nItemTID, sItemCount) => { return false; });
	/// <summary>
	/// This and the next three quest fields share the single parameter vecQuest but have four
	/// distinct delegate types.
	/// </summary>
	public NtcNewQuestDelegate NtcNewQuest = new NtcNewQuestDelegate((remote, rmiContext, vecQuest) => { return false; });
	public NtcDelQuestDelegate NtcDelQuest = new NtcDelQuestDelegate((remote, rmiContext, vecQuest) => { return false; });
	public NtcInitQuestDelegate NtcInitQuest = new NtcInitQuestDelegate((remote, rmiContext, vecQuest) => { return false; });
	public NtcUpdateQuestDelegate NtcUpdateQuest = new NtcUpdateQuestDelegate((remote, rmiContext, vecQuest) => { return false; });
	/// <summary>
	/// cQuestUIType precedes vecComplete, which comes before vecRunning.
	/// </summary>
	public AckQuestListDelegate AckQuestList = new AckQuestListDelegate((remote, rmiContext, nErrorCode, cQuestUIType, vecComplete, vecRunning) => { return false; });
	public AckGachaCouponDelegate AckGachaCoupon = new AckGachaCouponDelegate((remote, rmiContext, nErrorCode) => { return false; });
	public AckStageClearRewardItemDelegate AckStageClearRewardItem = new AckStageClearRewardItemDelegate((remote, rmiContext, nErrorCode, nIndex) => { return false; });
	public NtcEventBuffDelegate NtcEventBuff = new NtcEventBuffDelegate((remote, rmiContext, vecEventBuff) => { return false; });
	public NtcEndEventBuffDelegate NtcEndEventBuff = new NtcEndEventBuffDelegate((remote, rmiContext, nEventID) => { return false; });
	/// <summary>
	/// nSubjectID and Item arrive with no nErrorCode, whereas AckPickupItem near the top opens with
	/// one.
	/// </summary>
	public NtcPickupItemDelegate NtcPickupItem = new NtcPickupItemDelegate((remote, rmiContext, nSubjectID, Item) => { return false; });
	/// <summary>
	/// This field and the next three share the shape nErrorCode, bButtonState, under four distinct
	/// delegate types.
	/// </summary>
	public AckByPassPaymentButtonStateDelegate AckByPassPaymentButtonState = new AckByPassPaymentButtonStateDelegate((remote, rmiContext, nErrorCode, bButtonState) => { return false; });
	public AckEventWebViewButtonStateDelegate AckEventWebViewButtonState = new AckEventWebViewButtonStateDelegate((remote, rmiContext, nErrorCode, bButtonState) => { return false; });
	public AckIOSPurchaseGemButtonStateDelegate AckIOSPurchaseGemButtonState = new AckIOSPurchaseGemButtonStateDelegate((remote, rmiContext, nErrorCode, bButtonState) => { return false; });
	public AckIOSCouponButtonStateDelegate AckIOSCouponButtonState = new AckIOSCouponButtonStateDelegate((remote, rmiContext, nErrorCode, bButtonState) => { return false; });
	public NtcKAKAOPushStringDelegate NtcKAKAOPushString = new NtcKAKAOPushStringDelegate((remote, rmiContext, vecKAKAOPushString) => { return false; });
	public AckUseCouponDelegate AckUseCoupon = new AckUseCouponDelegate((remote, rmiContext, nErrorCode, nItemTID, nItemCount) => { return false; });
	public NtcHeartLimitExcessDelegate NtcHeartLimitExcess = new NtcHeartLimitExcessDelegate((remote, rmiContext, nErrorCode) => { return false; });
	public AckCheckReviewDelegate AckCheckReview = new AckCheckReviewDelegate((remote, rmiContext, nErrorCode) => { return false; });
	public NtcUseBuffItemHPMPDelegate NtcUseBuffItemHPMP = new NtcUseBuffItemHPMPDelegate((remote, rmiContext, nItemTID) => { return false; });
	/// <summary>
	/// No nErrorCode arrives here: nItemTID, sItemCnt and strReviewURL directly follow the shared
	/// pair.
	/// </summary>
	public AckReviewItemDelegate AckReviewItem = new AckReviewItemDelegate((remote, rmiContext, nItemTID, sItemCnt, strReviewURL) => { return false; });
	public NtcAllStopPartyDelegate NtcAllStopParty = new NtcAllStopPartyDelegate((remote, rmiContext) => { return false; });
	public NtcAllStartPartyDelegate NtcAllStartParty = new NtcAllStartPartyDelegate((remote, rmiContext) => { return false; });
	public AckUpdateProfilePictureDelegate AckUpdateProfilePicture = new AckUpdateProfilePictureDelegate((remote, rmiContext, nErrorCode, strUserID, nPlatformCode, strNickname, bProfilePicture) => { return false; });
	/// <summary>
	/// This matches AckUpdateMessageBlock except that the final bool is named bPresentBlock.
	/// </summary>
	public AckUpdatePresentBlockDelegate AckUpdatePresentBlock = new AckUpdatePresentBlockDelegate((remote, rmiContext, nErrorCode, strUserID, nPlatformCode, strNickname, bPresentBlock) => { return false; });


}
}
