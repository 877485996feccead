/*
 * Defines the numeric remote-method IDs used by the game client's ProudNet calls and gathers them
 * into one table. Each constant casts an int to Nettention.Proud.RmiID. The values run without
 * gaps from 2001 to 2179, one per line in declaration order. RmiIDList repeats the same 179
 * constants in that same order, and RmiIDListCount holds how many there are as a separate literal.
 * Nothing here runs logic: other code reads these values to tell which remote call is meant or to
 * walk the whole set, so the constants, the array and the count have to be changed together.
 */
using UnityEngine;
using Nettention.Proud;
using Game2Client;

namespace Game2Client
{
		/// <summary>
		/// Holds only static data: const IDs plus one static array and one static int. All access
		/// goes through the type name, as in Common.AckLogin, and no instance state exists.
		/// </summary>
		public class Common
		{
				/// <summary>
				/// AckLogin opens the range at 2001. These are C# const values, so the compiler
				/// copies each number into every assembly that references it. Renumbering one means
				/// rebuilding those callers too, or they keep the old number. The number, not the
				/// identifier, is what names the call, so each value here has to agree with the ID
				/// the other end of the connection uses for the same call.
				/// </summary>
				public const Nettention.Proud.RmiID AckLogin = (Nettention.Proud.RmiID)(2001);
				public const Nettention.Proud.RmiID AckReLogin = (Nettention.Proud.RmiID)(2002);
				/// <summary>
				/// A const field of a non-built-in type is only allowed in C# when that type is an
				/// enum, so RmiID is an enum here. That is also why these values can serve directly
				/// as switch case labels, such as case Common.AckLoadClientInfo:, in code that
				/// dispatches on a received ID.
				/// </summary>
				public const Nettention.Proud.RmiID AckLoadClientInfo = (Nettention.Proud.RmiID)(2003);
				public const Nettention.Proud.RmiID AckPickupItem = (Nettention.Proud.RmiID)(2004);
				public const Nettention.Proud.RmiID AckUpdateItem = (Nettention.Proud.RmiID)(2005);
				public const Nettention.Proud.RmiID AckDeleteItem = (Nettention.Proud.RmiID)(2006);
				public const Nettention.Proud.RmiID AckUseItem = (Nettention.Proud.RmiID)(2007);
				public const Nettention.Proud.RmiID AckEquipItem = (Nettention.Proud.RmiID)(2008);
				public const Nettention.Proud.RmiID AckReleaseItem = (Nettention.Proud.RmiID)(2009);
				/// <summary>
				/// Each ID is the previous one plus one, so an ID's offset from 2001 is also its
				/// index in RmiIDList. AckLogout is 2010, giving index 2010 − 2001 = 9, and the
				/// tenth entry of the array is indeed AckLogout. Inserting a new value in the
				/// middle of this run would break that relation for every later ID.
				/// </summary>
				public const Nettention.Proud.RmiID AckLogout = (Nettention.Proud.RmiID)(2010);
				public const Nettention.Proud.RmiID AckStageInfo = (Nettention.Proud.RmiID)(2011);
				public const Nettention.Proud.RmiID AckMoveOutStage = (Nettention.Proud.RmiID)(2012);
				public const Nettention.Proud.RmiID AckCreateWaitRoom = (Nettention.Proud.RmiID)(2013);
				public const Nettention.Proud.RmiID AckUpdateWaitRoom = (Nettention.Proud.RmiID)(2014);
				public const Nettention.Proud.RmiID AckStartDungeon = (Nettention.Proud.RmiID)(2015);
				public const Nettention.Proud.RmiID AckEndDungeon = (Nettention.Proud.RmiID)(2016);
				public const Nettention.Proud.RmiID AckJoinWaitRoom = (Nettention.Proud.RmiID)(2017);
				public const Nettention.Proud.RmiID AddJoinedObjectID = (Nettention.Proud.RmiID)(2018);
				public const Nettention.Proud.RmiID AckLeaveWaitRoom = (Nettention.Proud.RmiID)(2019);
				public const Nettention.Proud.RmiID NtcChangeDungeonMaster = (Nettention.Proud.RmiID)(2020);
				public const Nettention.Proud.RmiID AckWaitRoomList = (Nettention.Proud.RmiID)(2021);
				public const Nettention.Proud.RmiID AckMoveOutGameSvr = (Nettention.Proud.RmiID)(2022);
				public const Nettention.Proud.RmiID AckMoveInGameSvr = (Nettention.Proud.RmiID)(2023);
				public const Nettention.Proud.RmiID AckLoadStage = (Nettention.Proud.RmiID)(2024);
				public const Nettention.Proud.RmiID AckMoveInStage = (Nettention.Proud.RmiID)(2025);
				/// <summary>
				/// Renaming a constant such as this one leaves behavior unchanged as long as every
				/// reference is renamed with it and the value stays 2026. Reusing a number already
				/// taken by another constant would make the two indistinguishable to any code that
				/// compares IDs.
				/// </summary>
				public const Nettention.Proud.RmiID Add_CHAR_Object = (Nettention.Proud.RmiID)(2026);
				public const Nettention.Proud.RmiID Del_CHAR_Object = (Nettention.Proud.RmiID)(2027);
				public const Nettention.Proud.RmiID NtcNpcItemDrop = (Nettention.Proud.RmiID)(2028);
				public const Nettention.Proud.RmiID NtcNpcItemRemove = (Nettention.Proud.RmiID)(2029);
				public const Nettention.Proud.RmiID AckMovePos = (Nettention.Proud.RmiID)(2030);
				public const Nettention.Proud.RmiID AckMoveOutZone = (Nettention.Proud.RmiID)(2031);
				public const Nettention.Proud.RmiID AckLoadZone = (Nettention.Proud.RmiID)(2032);
				public const Nettention.Proud.RmiID AckMoveInZone = (Nettention.Proud.RmiID)(2033);
				public const Nettention.Proud.RmiID AckUpdataAppearence = (Nettention.Proud.RmiID)(2034);
				public const Nettention.Proud.RmiID UpdateStatusParamIndexF = (Nettention.Proud.RmiID)(2035);
				public const Nettention.Proud.RmiID AckChat = (Nettention.Proud.RmiID)(2036);
				public const Nettention.Proud.RmiID AckWhisper = (Nettention.Proud.RmiID)(2037);
				public const Nettention.Proud.RmiID NtcReSpawnNpc = (Nettention.Proud.RmiID)(2038);
				public const Nettention.Proud.RmiID AckNpcDie = (Nettention.Proud.RmiID)(2039);
				public const Nettention.Proud.RmiID AckNpcDisappear = (Nettention.Proud.RmiID)(2040);
				public const Nettention.Proud.RmiID NtcCharLevelUp = (Nettention.Proud.RmiID)(2041);
				public const Nettention.Proud.RmiID NtcZoneClear = (Nettention.Proud.RmiID)(2042);
				public const Nettention.Proud.RmiID AckPortal = (Nettention.Proud.RmiID)(2043);
				public const Nettention.Proud.RmiID AckInitSkill = (Nettention.Proud.RmiID)(2044);
				public const Nettention.Proud.RmiID AckUseSkill = (Nettention.Proud.RmiID)(2045);
				public const Nettention.Proud.RmiID AckLearnSkill = (Nettention.Proud.RmiID)(2046);
				public const Nettention.Proud.RmiID AckRemoveAppearence = (Nettention.Proud.RmiID)(2047);
				public const Nettention.Proud.RmiID AckAttack = (Nettention.Proud.RmiID)(2048);
				public const Nettention.Proud.RmiID AckDamageCheck = (Nettention.Proud.RmiID)(2049);
				public const Nettention.Proud.RmiID NtcStageState = (Nettention.Proud.RmiID)(2050);
				public const Nettention.Proud.RmiID NtcZoneReadyToRun = (Nettention.Proud.RmiID)(2051);
				public const Nettention.Proud.RmiID NtcApplyBuff = (Nettention.Proud.RmiID)(2052);
				public const Nettention.Proud.RmiID NtcRemoveBuff = (Nettention.Proud.RmiID)(2053);
				public const Nettention.Proud.RmiID AckCharDie = (Nettention.Proud.RmiID)(2054);
				public const Nettention.Proud.RmiID AckCharResurrection = (Nettention.Proud.RmiID)(2055);
				public const Nettention.Proud.RmiID NtcStageClearRank = (Nettention.Proud.RmiID)(2056);
				public const Nettention.Proud.RmiID NtcUpdateParamIntValue1 = (Nettention.Proud.RmiID)(2057);
				public const Nettention.Proud.RmiID NtcUpdateParamIntValue2 = (Nettention.Proud.RmiID)(2058);
				public const Nettention.Proud.RmiID NtcUpdateParamFloatValue1 = (Nettention.Proud.RmiID)(2059);
				public const Nettention.Proud.RmiID NtcUpdateParamFloatValue2 = (Nettention.Proud.RmiID)(2060);
				public const Nettention.Proud.RmiID NtcUpdateCharacterParam = (Nettention.Proud.RmiID)(2061);
				public const Nettention.Proud.RmiID NtcStageClearRewardItem = (Nettention.Proud.RmiID)(2062);
				public const Nettention.Proud.RmiID AckAcquireRewardItem = (Nettention.Proud.RmiID)(2063);
				public const Nettention.Proud.RmiID NtcSelectRewardItem = (Nettention.Proud.RmiID)(2064);
				public const Nettention.Proud.RmiID NtcUpdateObjectData = (Nettention.Proud.RmiID)(2065);
				public const Nettention.Proud.RmiID AckForcedMove2Town = (Nettention.Proud.RmiID)(2066);
				public const Nettention.Proud.RmiID NtcStartItemCoolTime = (Nettention.Proud.RmiID)(2067);
				public const Nettention.Proud.RmiID NtcEndItemCoolTime = (Nettention.Proud.RmiID)(2068);
				public const Nettention.Proud.RmiID NtcOverLimitTime = (Nettention.Proud.RmiID)(2069);
				public const Nettention.Proud.RmiID AckQuickSlotUpdate = (Nettention.Proud.RmiID)(2070);
				public const Nettention.Proud.RmiID AckQuickSlotUpdateAll = (Nettention.Proud.RmiID)(2071);
				public const Nettention.Proud.RmiID NtcJoinerSkillData = (Nettention.Proud.RmiID)(2072);
				public const Nettention.Proud.RmiID AckForcedZoneClear = (Nettention.Proud.RmiID)(2073);
				public const Nettention.Proud.RmiID UpdateStatusParamIndexWithStatusTID = (Nettention.Proud.RmiID)(2074);
				public const Nettention.Proud.RmiID NtcUpdateParamIntValue1WithStatusTID = (Nettention.Proud.RmiID)(2075);
				public const Nettention.Proud.RmiID NtcSpecificMessage = (Nettention.Proud.RmiID)(2076);
				public const Nettention.Proud.RmiID AckObjectChangeState = (Nettention.Proud.RmiID)(2077);
				public const Nettention.Proud.RmiID AckFriendsInfoKaTok = (Nettention.Proud.RmiID)(2078);
				public const Nettention.Proud.RmiID AckFriendsInfoBuddy = (Nettention.Proud.RmiID)(2079);
				public const Nettention.Proud.RmiID AckPrevWeekScore = (Nettention.Proud.RmiID)(2080);
				public const Nettention.Proud.RmiID NtcStartHeart = (Nettention.Proud.RmiID)(2081);
				public const Nettention.Proud.RmiID AckSendHeart = (Nettention.Proud.RmiID)(2082);
				public const Nettention.Proud.RmiID AckHeartPostInfo = (Nettention.Proud.RmiID)(2083);
				public const Nettention.Proud.RmiID AckGetHeartToPost = (Nettention.Proud.RmiID)(2084);
				public const Nettention.Proud.RmiID AckGetAllHeartToPost = (Nettention.Proud.RmiID)(2085);
				public const Nettention.Proud.RmiID AckInValidFriendInfo = (Nettention.Proud.RmiID)(2086);
				public const Nettention.Proud.RmiID AckInviteFriend = (Nettention.Proud.RmiID)(2087);
				public const Nettention.Proud.RmiID AckUpdateMessageBlock = (Nettention.Proud.RmiID)(2088);
				public const Nettention.Proud.RmiID AckBuyItem = (Nettention.Proud.RmiID)(2089);
				public const Nettention.Proud.RmiID AckSellItem = (Nettention.Proud.RmiID)(2090);
				public const Nettention.Proud.RmiID NtcResultPoint = (Nettention.Proud.RmiID)(2091);
				public const Nettention.Proud.RmiID NtcBestPoint = (Nettention.Proud.RmiID)(2092);
				public const Nettention.Proud.RmiID AckWaitRoomInvite = (Nettention.Proud.RmiID)(2093);
				public const Nettention.Proud.RmiID NtcWaitRoomInvite = (Nettention.Proud.RmiID)(2094);
				public const Nettention.Proud.RmiID AckReadyDungeon = (Nettention.Proud.RmiID)(2095);
				public const Nettention.Proud.RmiID AckChangeCharacter = (Nettention.Proud.RmiID)(2096);
				public const Nettention.Proud.RmiID NtcChangeCharacter = (Nettention.Proud.RmiID)(2097);
				public const Nettention.Proud.RmiID AckGetWaitroomJoinerState = (Nettention.Proud.RmiID)(2098);
				public const Nettention.Proud.RmiID ReturnToMyWaitroom = (Nettention.Proud.RmiID)(2099);
				public const Nettention.Proud.RmiID AckRemainTimeInitWeekScore = (Nettention.Proud.RmiID)(2100);
				public const Nettention.Proud.RmiID NtcFirstLoginAfterInitWeekScore = (Nettention.Proud.RmiID)(2101);
				public const Nettention.Proud.RmiID AckAttendanceReward = (Nettention.Proud.RmiID)(2102);
				public const Nettention.Proud.RmiID AckReLoginDungeon = (Nettention.Proud.RmiID)(2103);
				public const Nettention.Proud.RmiID AckReLoginLobby = (Nettention.Proud.RmiID)(2104);
				public const Nettention.Proud.RmiID AckBuyCashItem = (Nettention.Proud.RmiID)(2105);
				public const Nettention.Proud.RmiID AckComboCount = (Nettention.Proud.RmiID)(2106);
				public const Nettention.Proud.RmiID NtcStageFeverInfo = (Nettention.Proud.RmiID)(2107);
				public const Nettention.Proud.RmiID NtcFeverModeStart = (Nettention.Proud.RmiID)(2108);
				public const Nettention.Proud.RmiID NtcFeverModeEnd = (Nettention.Proud.RmiID)(2109);
				public const Nettention.Proud.RmiID NtcFeverPoint = (Nettention.Proud.RmiID)(2110);
				public const Nettention.Proud.RmiID AckApplyPreBuff = (Nettention.Proud.RmiID)(2111);
				public const Nettention.Proud.RmiID AckRemovePreBuff = (Nettention.Proud.RmiID)(2112);
				/// <summary>
				/// CommandLastRmi is an ordinary member of the sequence at 2113. It appears in
				/// RmiIDList at index 2113 − 2001 = 112 like any other entry, and 2179 − 2113 = 66
				/// further IDs follow it both here and in the array.
				/// </summary>
				public const Nettention.Proud.RmiID CommandLastRmi = (Nettention.Proud.RmiID)(2113);
				public const Nettention.Proud.RmiID AckNpcDieAfterDisconnect = (Nettention.Proud.RmiID)(2114);
				public const Nettention.Proud.RmiID NtcMissionInfo = (Nettention.Proud.RmiID)(2115);
				public const Nettention.Proud.RmiID NtcMissionPlayTime = (Nettention.Proud.RmiID)(2116);
				public const Nettention.Proud.RmiID NtcMissionResult = (Nettention.Proud.RmiID)(2117);
				public const Nettention.Proud.RmiID NtcMissionSuccess = (Nettention.Proud.RmiID)(2118);
				public const Nettention.Proud.RmiID AddJoinerInfo = (Nettention.Proud.RmiID)(2119);
				public const Nettention.Proud.RmiID AckKAKAO_Delete = (Nettention.Proud.RmiID)(2120);
				public const Nettention.Proud.RmiID AckMyBuddyList = (Nettention.Proud.RmiID)(2121);
				public const Nettention.Proud.RmiID AckBuddyInformList = (Nettention.Proud.RmiID)(2122);
				public const Nettention.Proud.RmiID AckRecommendBuddyList = (Nettention.Proud.RmiID)(2123);
				public const Nettention.Proud.RmiID AckAcceptBuddy = (Nettention.Proud.RmiID)(2124);
				public const Nettention.Proud.RmiID AckRequestBuddy = (Nettention.Proud.RmiID)(2125);
				public const Nettention.Proud.RmiID AckSearchUser = (Nettention.Proud.RmiID)(2126);
				public const Nettention.Proud.RmiID AckCancelBuddy = (Nettention.Proud.RmiID)(2127);
				public const Nettention.Proud.RmiID AckDetailBuddy = (Nettention.Proud.RmiID)(2128);
				public const Nettention.Proud.RmiID NtcAcceptBuddy = (Nettention.Proud.RmiID)(2129);
				public const Nettention.Proud.RmiID NtcCancelBuddy = (Nettention.Proud.RmiID)(2130);
				public const Nettention.Proud.RmiID NtcRequestBuddy = (Nettention.Proud.RmiID)(2131);
				public const Nettention.Proud.RmiID AckChannelNum = (Nettention.Proud.RmiID)(2132);
				public const Nettention.Proud.RmiID NtcShoutMessage = (Nettention.Proud.RmiID)(2133);
				public const Nettention.Proud.RmiID AckUpgradeItem = (Nettention.Proud.RmiID)(2134);
				public const Nettention.Proud.RmiID NtcGacha = (Nettention.Proud.RmiID)(2135);
				public const Nettention.Proud.RmiID NtcError = (Nettention.Proud.RmiID)(2136);
				public const Nettention.Proud.RmiID AckPartyWaitList = (Nettention.Proud.RmiID)(2137);
				public const Nettention.Proud.RmiID AckAddPartyWait = (Nettention.Proud.RmiID)(2138);
				public const Nettention.Proud.RmiID AckDeletePartyWait = (Nettention.Proud.RmiID)(2139);
				public const Nettention.Proud.RmiID AckQuickParty = (Nettention.Proud.RmiID)(2140);
				public const Nettention.Proud.RmiID AckDenyParty = (Nettention.Proud.RmiID)(2141);
				public const Nettention.Proud.RmiID NtcDenyParty = (Nettention.Proud.RmiID)(2142);
				public const Nettention.Proud.RmiID AckStageCoolTime = (Nettention.Proud.RmiID)(2143);
				public const Nettention.Proud.RmiID AckUseRaidTicket = (Nettention.Proud.RmiID)(2144);
				public const Nettention.Proud.RmiID NtcIntroNotice = (Nettention.Proud.RmiID)(2145);
				public const Nettention.Proud.RmiID NtcPeriodNotice = (Nettention.Proud.RmiID)(2146);
				public const Nettention.Proud.RmiID NtcNotice = (Nettention.Proud.RmiID)(2147);
				public const Nettention.Proud.RmiID AckNoteList = (Nettention.Proud.RmiID)(2148);
				public const Nettention.Proud.RmiID NtcCheckNewNote = (Nettention.Proud.RmiID)(2149);
				public const Nettention.Proud.RmiID AckSendNewNote = (Nettention.Proud.RmiID)(2150);
				public const Nettention.Proud.RmiID AckReceiveNoteItem = (Nettention.Proud.RmiID)(2151);
				public const Nettention.Proud.RmiID AckDeleteNote = (Nettention.Proud.RmiID)(2152);
				public const Nettention.Proud.RmiID AckPingTime = (Nettention.Proud.RmiID)(2153);
				public const Nettention.Proud.RmiID AckTutorialEnd = (Nettention.Proud.RmiID)(2154);
				public const Nettention.Proud.RmiID NtcUpdateBuffItemCount = (Nettention.Proud.RmiID)(2155);
				public const Nettention.Proud.RmiID NtcNewQuest = (Nettention.Proud.RmiID)(2156);
				public const Nettention.Proud.RmiID NtcDelQuest = (Nettention.Proud.RmiID)(2157);
				public const Nettention.Proud.RmiID NtcInitQuest = (Nettention.Proud.RmiID)(2158);
				public const Nettention.Proud.RmiID NtcUpdateQuest = (Nettention.Proud.RmiID)(2159);
				public const Nettention.Proud.RmiID AckQuestList = (Nettention.Proud.RmiID)(2160);
				public const Nettention.Proud.RmiID AckGachaCoupon = (Nettention.Proud.RmiID)(2161);
				public const Nettention.Proud.RmiID AckStageClearRewardItem = (Nettention.Proud.RmiID)(2162);
				public const Nettention.Proud.RmiID NtcEventBuff = (Nettention.Proud.RmiID)(2163);
				public const Nettention.Proud.RmiID NtcEndEventBuff = (Nettention.Proud.RmiID)(2164);
				public const Nettention.Proud.RmiID NtcPickupItem = (Nettention.Proud.RmiID)(2165);
				public const Nettention.Proud.RmiID AckByPassPaymentButtonState = (Nettention.Proud.RmiID)(2166);
				public const Nettention.Proud.RmiID AckEventWebViewButtonState = (Nettention.Proud.RmiID)(2167);
				public const Nettention.Proud.RmiID AckIOSPurchaseGemButtonState = (Nettention.Proud.RmiID)(2168);
				public const Nettention.Proud.RmiID AckIOSCouponButtonState = (Nettention.Proud.RmiID)(2169);
				public const Nettention.Proud.RmiID NtcKAKAOPushString = (Nettention.Proud.RmiID)(2170);
				public const Nettention.Proud.RmiID AckUseCoupon = (Nettention.Proud.RmiID)(2171);
				public const Nettention.Proud.RmiID NtcHeartLimitExcess = (Nettention.Proud.RmiID)(2172);
				public const Nettention.Proud.RmiID AckCheckReview = (Nettention.Proud.RmiID)(2173);
				public const Nettention.Proud.RmiID NtcUseBuffItemHPMP = (Nettention.Proud.RmiID)(2174);
				public const Nettention.Proud.RmiID AckReviewItem = (Nettention.Proud.RmiID)(2175);
				public const Nettention.Proud.RmiID NtcAllStopParty = (Nettention.Proud.RmiID)(2176);
				public const Nettention.Proud.RmiID NtcAllStartParty = (Nettention.Proud.RmiID)(2177);
				public const Nettention.Proud.RmiID AckUpdateProfilePicture = (Nettention.Proud.RmiID)(2178);
				/// <summary>
				/// AckUpdatePresentBlock closes the range at 2179, which gives 2179 − 2001 + 1 =
				/// 179 IDs. Appending a new ID as 2180 keeps the run contiguous, so the
				/// offset-equals-index relation still holds. The new constant then also has to go
				/// at the end of RmiIDList and be counted in RmiIDListCount, since neither picks it
				/// up by itself.
				/// </summary>
				public const Nettention.Proud.RmiID AckUpdatePresentBlock = (Nettention.Proud.RmiID)(2179);






	/// <summary>
	/// Lists the constants above in declaration order, so entry i holds 2001 + i. For example,
	/// entry 0 is AckLogin (2001) and entry 178 is AckUpdatePresentBlock (2179), and a loop over it
	/// sees the IDs in ascending order. The static field initializer builds the array once, when
	/// Common is first used. The entries are written by name, so leaving one out or swapping two
	/// compiles without complaint but shifts the index of every later ID away from its offset from
	/// 2001. The comma after the last entry is legal C# and adds no element.
	/// </summary>
	public static Nettention.Proud.RmiID[] RmiIDList = new Nettention.Proud.RmiID[] { 
		AckLogin,
		AckReLogin,
		AckLoadClientInfo,
		AckPickupItem,
		AckUpdateItem,
		AckDeleteItem,
		AckUseItem,
		AckEquipItem,
		AckReleaseItem,
		AckLogout,
		AckStageInfo,
		AckMoveOutStage,
		AckCreateWaitRoom,
		AckUpdateWaitRoom,
		AckStartDungeon,
		AckEndDungeon,
		AckJoinWaitRoom,
		AddJoinedObjectID,
		AckLeaveWaitRoom,
		NtcChangeDungeonMaster,
		AckWaitRoomList,
		AckMoveOutGameSvr,
		AckMoveInGameSvr,
		AckLoadStage,
		AckMoveInStage,
		Add_CHAR_Object,
		Del_CHAR_Object,
		NtcNpcItemDrop,
		NtcNpcItemRemove,
		AckMovePos,
		AckMoveOutZone,
		AckLoadZone,
		AckMoveInZone,
		AckUpdataAppearence,
		UpdateStatusParamIndexF,
		AckChat,
		AckWhisper,
		NtcReSpawnNpc,
		AckNpcDie,
		AckNpcDisappear,
		NtcCharLevelUp,
		NtcZoneClear,
		AckPortal,
		AckInitSkill,
		AckUseSkill,
		AckLearnSkill,
		AckRemoveAppearence,
		AckAttack,
		AckDamageCheck,
		NtcStageState,
		NtcZoneReadyToRun,
		NtcApplyBuff,
		NtcRemoveBuff,
		AckCharDie,
		AckCharResurrection,
		NtcStageClearRank,
		NtcUpdateParamIntValue1,
		NtcUpdateParamIntValue2,
		NtcUpdateParamFloatValue1,
		NtcUpdateParamFloatValue2,
		NtcUpdateCharacterParam,
		NtcStageClearRewardItem,
		AckAcquireRewardItem,
		NtcSelectRewardItem,
		NtcUpdateObjectData,
		AckForcedMove2Town,
		NtcStartItemCoolTime,
		NtcEndItemCoolTime,
		NtcOverLimitTime,
		AckQuickSlotUpdate,
		AckQuickSlotUpdateAll,
		NtcJoinerSkillData,
		AckForcedZoneClear,
		UpdateStatusParamIndexWithStatusTID,
		NtcUpdateParamIntValue1WithStatusTID,
		NtcSpecificMessage,
		AckObjectChangeState,
		AckFriendsInfoKaTok,
		AckFriendsInfoBuddy,
		AckPrevWeekScore,
		NtcStartHeart,
		AckSendHeart,
		AckHeartPostInfo,
		AckGetHeartToPost,
		AckGetAllHeartToPost,
		AckInValidFriendInfo,
		AckInviteFriend,
		AckUpdateMessageBlock,
		AckBuyItem,
		AckSellItem,
		NtcResultPoint,
		NtcBestPoint,
		AckWaitRoomInvite,
		NtcWaitRoomInvite,
		AckReadyDungeon,
		AckChangeCharacter,
		NtcChangeCharacter,
		AckGetWaitroomJoinerState,
		ReturnToMyWaitroom,
		AckRemainTimeInitWeekScore,
		NtcFirstLoginAfterInitWeekScore,
		AckAttendanceReward,
		AckReLoginDungeon,
		AckReLoginLobby,
		AckBuyCashItem,
		AckComboCount,
		NtcStageFeverInfo,
		NtcFeverModeStart,
		NtcFeverModeEnd,
		NtcFeverPoint,
		AckApplyPreBuff,
		AckRemovePreBuff,
		CommandLastRmi,
		AckNpcDieAfterDisconnect,
		NtcMissionInfo,
		NtcMissionPlayTime,
		NtcMissionResult,
		NtcMissionSuccess,
		AddJoinerInfo,
		AckKAKAO_Delete,
		AckMyBuddyList,
		AckBuddyInformList,
		AckRecommendBuddyList,
		AckAcceptBuddy,
		AckRequestBuddy,
		AckSearchUser,
		AckCancelBuddy,
		AckDetailBuddy,
		NtcAcceptBuddy,
		NtcCancelBuddy,
		NtcRequestBuddy,
		AckChannelNum,
		NtcShoutMessage,
		AckUpgradeItem,
		NtcGacha,
		NtcError,
		AckPartyWaitList,
		AckAddPartyWait,
		AckDeletePartyWait,
		AckQuickParty,
		AckDenyParty,
		NtcDenyParty,
		AckStageCoolTime,
		AckUseRaidTicket,
		NtcIntroNotice,
		NtcPeriodNotice,
		NtcNotice,
		AckNoteList,
		NtcCheckNewNote,
		AckSendNewNote,
		AckReceiveNoteItem,
		AckDeleteNote,
		AckPingTime,
		AckTutorialEnd,
		NtcUpdateBuffItemCount,
		NtcNewQuest,
		NtcDelQuest,
		NtcInitQuest,
		NtcUpdateQuest,
		AckQuestList,
		AckGachaCoupon,
		AckStageClearRewardItem,
		NtcEventBuff,
		NtcEndEventBuff,
		NtcPickupItem,
		AckByPassPaymentButtonState,
		AckEventWebViewButtonState,
		AckIOSPurchaseGemButtonState,
		AckIOSCouponButtonState,
		NtcKAKAOPushString,
		AckUseCoupon,
		NtcHeartLimitExcess,
		AckCheckReview,
		NtcUseBuffItemHPMP,
		AckReviewItem,
		NtcAllStopParty,
		NtcAllStartParty,
		AckUpdateProfilePicture,
		AckUpdatePresentBlock,
	};
	/// <summary>
	/// The literal 179 matches both RmiIDList.Length and the size of the 2001–2179 range, but it is
	/// not computed from either, so adding or removing an ID means editing this number by hand. If
	/// it ends up larger than the array, a loop that uses it as the bound throws
	/// IndexOutOfRangeException once it passes the last entry. If it is smaller, such a loop
	/// silently skips the trailing IDs: at 178 it would never reach AckUpdatePresentBlock.
	/// </summary>
	public static int RmiIDListCount = 179;

}
}
