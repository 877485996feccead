/*
 * Gives readable names to the server-to-client message ids. Every value is taken from Common, so
 * these names and the ids the stub switches on are always the same numbers. C2S.FuncID and
 * MapGateFuncID hold them as plain ints for code that works with enums. Proxy's RmiID table holds
 * them as Nettention.Proud.RmiID values.
 */
namespace Game2Client
{
	/// <summary>Message ids of the login, stage and room replies, as Game2Client.Proxy names them.</summary>
	public static class C2S
	{
		/// <summary>
		/// Enum members need constant values, so each Common entry used here is a compile-time
		/// constant. The int cast turns it into the enum's underlying type.
		/// </summary>
		public enum FuncID
		{
			SC_Login = (int)Common.AckLogin,
			SC_ReLogin = (int)Common.AckReLogin,
			SC_LoadClientInfo = (int)Common.AckLoadClientInfo,
			SC_Logout = (int)Common.AckLogout,
			SC_StageInfo = (int)Common.AckStageInfo,
			SC_MoveOutStage = (int)Common.AckMoveOutStage,
			SC_CreateWaitRoom = (int)Common.AckCreateWaitRoom,
		}
	}

	/// <summary>Message ids of the item replies, as Game2Client.Proxy names them.</summary>
	public enum MapGateFuncID
	{
		/// <summary>
		/// Each member has the same number as the Common id the stub matches for that item reply,
		/// so casting a member back to int gives that RmiID's number.
		/// </summary>
		PickupItem = (int)Common.AckPickupItem,
		UpdateItem = (int)Common.AckUpdateItem,
		DeleteItem = (int)Common.AckDeleteItem,
		UseItem = (int)Common.AckUseItem,
		EquipItem = (int)Common.AckEquipItem,
		ReleaseItem = (int)Common.AckReleaseItem,
	}

	public partial class Proxy
	{
		/// <summary>
		/// The message ids that Proxy.FeverMissionsAndBuddies.cs (Proxy.RmiID.X) and Proxy_S2C.cs
		/// (RmiID.RmiID_X) read by name. A field rather than a nested type, so that RmiID as a type
		/// still means Nettention.Proud.RmiID in every piece of this class.
		/// </summary>
		static readonly RmiIDTable RmiID = new RmiIDTable();

		/// <summary>
		/// Built once, when the static RmiID field is initialized. Each readonly field copies its
		/// Common value at that moment, and the copy cannot be changed afterwards.
		/// </summary>
		class RmiIDTable
		{
			public readonly Nettention.Proud.RmiID AckReLoginLobby = Common.AckReLoginLobby;
			public readonly Nettention.Proud.RmiID AckBuyCashItem = Common.AckBuyCashItem;
			public readonly Nettention.Proud.RmiID AckComboCount = Common.AckComboCount;
			public readonly Nettention.Proud.RmiID NtcStageFeverInfo = Common.NtcStageFeverInfo;
			public readonly Nettention.Proud.RmiID NtcFeverModeStart = Common.NtcFeverModeStart;
			public readonly Nettention.Proud.RmiID NtcFeverModeEnd = Common.NtcFeverModeEnd;
			public readonly Nettention.Proud.RmiID NtcFeverPoint = Common.NtcFeverPoint;
			public readonly Nettention.Proud.RmiID AckApplyPreBuff = Common.AckApplyPreBuff;
			public readonly Nettention.Proud.RmiID AckRemovePreBuff = Common.AckRemovePreBuff;
			public readonly Nettention.Proud.RmiID CommandLastRmi = Common.CommandLastRmi;
			public readonly Nettention.Proud.RmiID AckNpcDieAfterDisconnect = Common.AckNpcDieAfterDisconnect;
			public readonly Nettention.Proud.RmiID NtcMissionInfo = Common.NtcMissionInfo;
			public readonly Nettention.Proud.RmiID NtcMissionPlayTime = Common.NtcMissionPlayTime;
			public readonly Nettention.Proud.RmiID NtcMissionResult = Common.NtcMissionResult;
			public readonly Nettention.Proud.RmiID NtcMissionSuccess = Common.NtcMissionSuccess;
			public readonly Nettention.Proud.RmiID AddJoinerInfo = Common.AddJoinerInfo;
			public readonly Nettention.Proud.RmiID AckKAKAO_Delete = Common.AckKAKAO_Delete;
			public readonly Nettention.Proud.RmiID AckMyBuddyList = Common.AckMyBuddyList;
			public readonly Nettention.Proud.RmiID AckBuddyInformList = Common.AckBuddyInformList;
			public readonly Nettention.Proud.RmiID AckRecommendBuddyList = Common.AckRecommendBuddyList;
			public readonly Nettention.Proud.RmiID AckAcceptBuddy = Common.AckAcceptBuddy;
			public readonly Nettention.Proud.RmiID AckRequestBuddy = Common.AckRequestBuddy;
			public readonly Nettention.Proud.RmiID AckSearchUser = Common.AckSearchUser;
			public readonly Nettention.Proud.RmiID AckCancelBuddy = Common.AckCancelBuddy;
			/// <summary>
			/// Entries prefixed RmiID_ keep the prefix for code that reads RmiID.RmiID_X. The value
			/// still comes from the Common name without the prefix.
			/// </summary>
			public readonly Nettention.Proud.RmiID RmiID_NtcAllStopParty = Common.NtcAllStopParty;
			public readonly Nettention.Proud.RmiID RmiID_NtcAllStartParty = Common.NtcAllStartParty;
			public readonly Nettention.Proud.RmiID RmiID_AckUpdateProfilePicture = Common.AckUpdateProfilePicture;
			public readonly Nettention.Proud.RmiID RmiID_AckUpdatePresentBlock = Common.AckUpdatePresentBlock;
		}
	}
}
