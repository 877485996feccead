/*
 * Builds and sends reply and notice messages to remote hosts over ProudNet RMI. Each sender
 * creates a fresh Message, writes an RmiID, writes its arguments in parameter order, and passes
 * the message to RmiSend along with a name constant and the same ID. Senders come in pairs: one
 * takes a single HostID and wraps it in a one-element array, and the other takes the array
 * directly. Plain numbers go through the ProudNet Marshaler alias. TCharacterDataEx, TClient,
 * TItem and TStage go through WelreTec.Marshaler. The receiver has to read the fields in exactly
 * the written order and types.
 */
using WelreTec;
using Nettention.Proud;
using Marshaler = Nettention.Proud.Marshaler;

namespace Game2Client
{
    public partial class Proxy : RmiProxy
    {
		/// <summary>
		/// Each RmiName_ constant gives one message a readable name. The methods pass it to RmiSend
		/// beside the numeric ID, but only the ID is written into the message body.
		/// </summary>
		const string RmiName_AckLogin = "AckLogin";
		/// <summary>
		/// Single-target form of the login reply. The body holds the RmiID for SC_Login followed by
		/// eErrorCode, so the receiver reads one RmiID and then one int. Example: AckLogin(host,
		/// ctx, 0) sends SC_Login and then the int 0 to host alone.
		/// </summary>
		public bool AckLogin(HostID remote, RmiContext rmiContext, int eErrorCode)
		{
			// Each call builds its own local Message, so fields written for one send cannot carry
			// over into the next.
			Message msg = new Message();
			// The ID is written before any argument. It has to match the ID passed as the last
			// argument of RmiSend below, or the body and the reported ID disagree.
			RmiID rmiID = (RmiID)C2S.FuncID.SC_Login;
			msg.Write(rmiID);
			// eErrorCode is written as a plain int, and nothing here interprets it. Any value,
			// including negative ones, is sent as given.
			Marshaler.Write(msg, eErrorCode);

			// RmiSend takes an array of targets, so the single HostID is wrapped in a one-element
			// array. Apart from this step, the method writes the same body as the array overload.
			HostID[] remotes = new HostID[1] { remote };
			return RmiSend(remotes, rmiContext, msg, RmiName_AckLogin, (RmiID)C2S.FuncID.SC_Login);
		}
		/// <summary>
		/// Multicast form. It writes the same body as the single-target overload and sends it to
		/// the hosts in remotes with one RmiSend call. The array is passed through unchanged, so
		/// its length and any repeated entries are left for RmiSend to handle.
		/// </summary>
		public bool AckLogin(HostID[] remotes, RmiContext rmiContext, int eErrorCode)
		{
			Message msg = new Message();
			RmiID rmiID = (RmiID)C2S.FuncID.SC_Login;
			msg.Write(rmiID);
			Marshaler.Write(msg, eErrorCode);

			// The bool result is whatever RmiSend returns, and this method adds no check of its
			// own. The same holds for every sender below.
			return RmiSend(remotes, rmiContext, msg, RmiName_AckLogin, (RmiID)C2S.FuncID.SC_Login);
		}
		const string RmiName_First = "AckLogin";

		const string RmiName_AckReLogin = "AckReLogin";
		/// <summary>
		/// Re-login reply. The order on the wire is the RmiID SC_ReLogin, then int nErrorCode, then
		/// the character structure. The reader must take the error code before it reaches the
		/// character fields.
		/// </summary>
		public bool AckReLogin(HostID remote, RmiContext rmiContext, int nErrorCode, TCharacterDataEx character)
		{
			Message msg = new Message();
			RmiID rmiID = (RmiID)C2S.FuncID.SC_ReLogin;
			msg.Write(rmiID);
			Marshaler.Write(msg, nErrorCode);
			// TCharacterDataEx goes through WelreTec.Marshaler, because the Marshaler alias at the
			// top of the file points to the ProudNet marshaler. That one is used here only for the
			// primitive fields.
			WelreTec.Marshaler.Write(msg, character);

			HostID[] remotes = new HostID[1] { remote };
			return RmiSend(remotes, rmiContext, msg, RmiName_AckReLogin, (RmiID)C2S.FuncID.SC_ReLogin);
		}
		/// <summary>
		/// Array form of AckReLogin. The character is written into one message, and RmiSend then
		/// addresses that message to all listed hosts.
		/// </summary>
		public bool AckReLogin(HostID[] remotes, RmiContext rmiContext, int nErrorCode, TCharacterDataEx character)
		{
			Message msg = new Message();
			RmiID rmiID = (RmiID)C2S.FuncID.SC_ReLogin;
			msg.Write(rmiID);
			Marshaler.Write(msg, nErrorCode);
			WelreTec.Marshaler.Write(msg, character);

			return RmiSend(remotes, rmiContext, msg, RmiName_AckReLogin, (RmiID)C2S.FuncID.SC_ReLogin);
		}
		const string RmiName_AckLoadClientInfo = "AckLoadClientInfo";
		/// <summary>
		/// Client information reply. The order is the RmiID SC_LoadClientInfo, then int nErrorCode,
		/// then ClientInfo written by WelreTec.Marshaler, so sender and receiver need the same
		/// TClient layout.
		/// </summary>
		public bool AckLoadClientInfo(HostID remote, RmiContext rmiContext, int nErrorCode, TClient ClientInfo)
		{
			Message msg = new Message();
			RmiID rmiID = (RmiID)C2S.FuncID.SC_LoadClientInfo;
			msg.Write(rmiID);
			Marshaler.Write(msg, nErrorCode);
			WelreTec.Marshaler.Write(msg, ClientInfo);

			HostID[] remotes = new HostID[1] { remote };
			return RmiSend(remotes, rmiContext, msg, RmiName_AckLoadClientInfo, (RmiID)C2S.FuncID.SC_LoadClientInfo);
		}
		/// <summary>
		/// Array form of AckLoadClientInfo, with the same field order. Keep its parameter list in
		/// step with the single-target overload.
		/// </summary>
		public bool AckLoadClientInfo(HostID[] remotes, RmiContext rmiContext, int nErrorCode, TClient ClientInfo)
		{
			Message msg = new Message();
			RmiID rmiID = (RmiID)C2S.FuncID.SC_LoadClientInfo;
			msg.Write(rmiID);
			Marshaler.Write(msg, nErrorCode);
			WelreTec.Marshaler.Write(msg, ClientInfo);

			return RmiSend(remotes, rmiContext, msg, RmiName_AckLoadClientInfo, (RmiID)C2S.FuncID.SC_LoadClientInfo);
		}
		const string RmiName_AckPickupItem = "AckPickupItem";
		/// <summary>
		/// Item pickup reply. The item senders take their ID from MapGateFuncID, while the login,
		/// logout and stage senders take it from C2S.FuncID.
		/// </summary>
		public bool AckPickupItem(HostID remote, RmiContext rmiContext, int nErrorCode, TItem GetItem, int nObjectID)
		{
			Message msg = new Message();
			RmiID rmiID = (RmiID)MapGateFuncID.PickupItem;
			msg.Write(rmiID);
			Marshaler.Write(msg, nErrorCode);
			WelreTec.Marshaler.Write(msg, GetItem);
			// nObjectID comes after the item structure, so a reader reaches it only after reading
			// a complete TItem. Example: AckPickupItem(host, ctx, 0, item, 17) writes PickupItem,
			// then 0, then the item's fields, then 17.
			Marshaler.Write(msg, nObjectID);

			HostID[] remotes = new HostID[1] { remote };
			return RmiSend(remotes, rmiContext, msg, RmiName_AckPickupItem, (RmiID)MapGateFuncID.PickupItem);
		}
		/// <summary>
		/// Array form of AckPickupItem. Both overloads write the error code, then the item, then
		/// the object ID, so a change to one order must be made in both.
		/// </summary>
		public bool AckPickupItem(HostID[] remotes, RmiContext rmiContext, int nErrorCode, TItem GetItem, int nObjectID)
		{
			Message msg = new Message();
			RmiID rmiID = (RmiID)MapGateFuncID.PickupItem;
			msg.Write(rmiID);
			Marshaler.Write(msg, nErrorCode);
			WelreTec.Marshaler.Write(msg, GetItem);
			Marshaler.Write(msg, nObjectID);

			return RmiSend(remotes, rmiContext, msg, RmiName_AckPickupItem, (RmiID)MapGateFuncID.PickupItem);
		}
		const string RmiName_AckUpdateItem = "AckUpdateItem";
		/// <summary>
		/// Update reply. It writes the RmiID UpdateItem and int nErrorCode, then passes the whole
		/// UpdateItem structure to WelreTec.Marshaler rather than only the changed fields.
		/// </summary>
		public bool AckUpdateItem(HostID remote, RmiContext rmiContext, int nErrorCode, TItem UpdateItem)
		{
			Message msg = new Message();
			RmiID rmiID = (RmiID)MapGateFuncID.UpdateItem;
			msg.Write(rmiID);
			Marshaler.Write(msg, nErrorCode);
			WelreTec.Marshaler.Write(msg, UpdateItem);

			HostID[] remotes = new HostID[1] { remote };
			return RmiSend(remotes, rmiContext, msg, RmiName_AckUpdateItem, (RmiID)MapGateFuncID.UpdateItem);
		}
		/// <summary>
		/// Array form of AckUpdateItem. It sends one serialized item to every host in remotes.
		/// </summary>
		public bool AckUpdateItem(HostID[] remotes, RmiContext rmiContext, int nErrorCode, TItem UpdateItem)
		{
			Message msg = new Message();
			RmiID rmiID = (RmiID)MapGateFuncID.UpdateItem;
			msg.Write(rmiID);
			Marshaler.Write(msg, nErrorCode);
			WelreTec.Marshaler.Write(msg, UpdateItem);

			return RmiSend(remotes, rmiContext, msg, RmiName_AckUpdateItem, (RmiID)MapGateFuncID.UpdateItem);
		}
		const string RmiName_AckDeleteItem = "AckDeleteItem";
		/// <summary>
		/// The delete reply identifies the item only by llItemUUID, a long written after the error
		/// code. Unlike the pickup, update and use replies, it sends no TItem.
		/// </summary>
		public bool AckDeleteItem(HostID remote, RmiContext rmiContext, int nErrorCode, long llItemUUID)
		{
			Message msg = new Message();
			RmiID rmiID = (RmiID)MapGateFuncID.DeleteItem;
			msg.Write(rmiID);
			Marshaler.Write(msg, nErrorCode);
			Marshaler.Write(msg, llItemUUID);

			HostID[] remotes = new HostID[1] { remote };
			return RmiSend(remotes, rmiContext, msg, RmiName_AckDeleteItem, (RmiID)MapGateFuncID.DeleteItem);
		}
		/// <summary>
		/// Array form of AckDeleteItem. The body is two numbers after the ID: the int error code,
		/// then the long item UUID.
		/// </summary>
		public bool AckDeleteItem(HostID[] remotes, RmiContext rmiContext, int nErrorCode, long llItemUUID)
		{
			Message msg = new Message();
			RmiID rmiID = (RmiID)MapGateFuncID.DeleteItem;
			msg.Write(rmiID);
			Marshaler.Write(msg, nErrorCode);
			Marshaler.Write(msg, llItemUUID);

			return RmiSend(remotes, rmiContext, msg, RmiName_AckDeleteItem, (RmiID)MapGateFuncID.DeleteItem);
		}
		const string RmiName_AckUseItem = "AckUseItem";
		/// <summary>
		/// Use-item reply. It writes the error code, then the full UseItem structure as
		/// WelreTec.Marshaler lays it out.
		/// </summary>
		public bool AckUseItem(HostID remote, RmiContext rmiContext, int nErrorCode, TItem UseItem)
		{
			Message msg = new Message();
			RmiID rmiID = (RmiID)MapGateFuncID.UseItem;
			msg.Write(rmiID);
			Marshaler.Write(msg, nErrorCode);
			WelreTec.Marshaler.Write(msg, UseItem);

			HostID[] remotes = new HostID[1] { remote };
			return RmiSend(remotes, rmiContext, msg, RmiName_AckUseItem, (RmiID)MapGateFuncID.UseItem);
		}
		public bool AckUseItem(HostID[] remotes, RmiContext rmiContext, int nErrorCode, TItem UseItem)
		{
			Message msg = new Message();
			RmiID rmiID = (RmiID)MapGateFuncID.UseItem;
			msg.Write(rmiID);
			Marshaler.Write(msg, nErrorCode);
			WelreTec.Marshaler.Write(msg, UseItem);

			return RmiSend(remotes, rmiContext, msg, RmiName_AckUseItem, (RmiID)MapGateFuncID.UseItem);

		}
		const string RmiName_AckEquipItem = "AckEquipItem";
		/// <summary>
		/// The equip reply carries two longs after the error code: snSelectCharacter first, then
		/// llBagItem. Both have the same type, so swapping them at a call site or in the reader
		/// still compiles but mixes up the values.
		/// </summary>
		public bool AckEquipItem(HostID remote, RmiContext rmiContext, int nErrorCode, long snSelectCharacter, long llBagItem)
		{
			Message msg = new Message();
			RmiID rmiID = (RmiID)MapGateFuncID.EquipItem;
			msg.Write(rmiID);
			Marshaler.Write(msg, nErrorCode);
			Marshaler.Write(msg, snSelectCharacter);
			Marshaler.Write(msg, llBagItem);

			HostID[] remotes = new HostID[1] { remote };
			return RmiSend(remotes, rmiContext, msg, RmiName_AckEquipItem, (RmiID)MapGateFuncID.EquipItem);
		}
		/// <summary>
		/// Array form of AckEquipItem, with the same three values in the same order.
		/// </summary>
		public bool AckEquipItem(HostID[] remotes, RmiContext rmiContext, int nErrorCode, long snSelectCharacter, long llBagItem)
		{
			Message msg = new Message();
			RmiID rmiID = (RmiID)MapGateFuncID.EquipItem;
			msg.Write(rmiID);
			Marshaler.Write(msg, nErrorCode);
			Marshaler.Write(msg, snSelectCharacter);
			Marshaler.Write(msg, llBagItem);

			return RmiSend(remotes, rmiContext, msg, RmiName_AckEquipItem, (RmiID)MapGateFuncID.EquipItem);
		}
		const string RmiName_AckReleaseItem = "AckReleaseItem";
		/// <summary>
		/// The release reply has the same shape as AckEquipItem: the error code, then
		/// snSelectCharacter, then llReleaseItem. All three are numbers written through the
		/// ProudNet marshaler.
		/// </summary>
		public bool AckReleaseItem(HostID remote, RmiContext rmiContext, int nErrorCode, long snSelectCharacter, long llReleaseItem)
		{
			Message msg = new Message();
			RmiID rmiID = (RmiID)MapGateFuncID.ReleaseItem;
			msg.Write(rmiID);
			Marshaler.Write(msg, nErrorCode);
			Marshaler.Write(msg, snSelectCharacter);
			Marshaler.Write(msg, llReleaseItem);

			HostID[] remotes = new HostID[1] { remote };
			return RmiSend(remotes, rmiContext, msg, RmiName_AckReleaseItem, (RmiID)MapGateFuncID.ReleaseItem);
		}
		/// <summary>
		/// Array form of AckReleaseItem. Like the other array forms, it sends to whatever hosts are
		/// listed, without checking the array.
		/// </summary>
		public bool AckReleaseItem(HostID[] remotes, RmiContext rmiContext, int nErrorCode, long snSelectCharacter, long llReleaseItem)
		{
			Message msg = new Message();
			RmiID rmiID = (RmiID)MapGateFuncID.ReleaseItem;
			msg.Write(rmiID);
			Marshaler.Write(msg, nErrorCode);
			Marshaler.Write(msg, snSelectCharacter);
			Marshaler.Write(msg, llReleaseItem);

			return RmiSend(remotes, rmiContext, msg, RmiName_AckReleaseItem, (RmiID)MapGateFuncID.ReleaseItem);
		}

		const string RmiName_AckLogout = "AckLogout";
		/// <summary>
		/// The logout reply carries only the error code after SC_Logout, the same shape as
		/// AckLogin.
		/// </summary>
		public bool AckLogout(HostID remote, RmiContext rmiContext, int nErrorCode)
		{
			Message msg = new Message();
			RmiID rmiID = (RmiID)C2S.FuncID.SC_Logout;
			msg.Write(rmiID);
			Marshaler.Write(msg, nErrorCode);

			HostID[] remotes = new HostID[1] { remote };
			return RmiSend(remotes, rmiContext, msg, RmiName_AckLogout, (RmiID)C2S.FuncID.SC_Logout);
		}
		/// <summary>
		/// Array form of AckLogout, which sends one ID and one int to every listed host.
		/// </summary>
		public bool AckLogout(HostID[] remotes, RmiContext rmiContext, int nErrorCode)
		{
			Message msg = new Message();
			RmiID rmiID = (RmiID)C2S.FuncID.SC_Logout;
			msg.Write(rmiID);
			Marshaler.Write(msg, nErrorCode);

			return RmiSend(remotes, rmiContext, msg, RmiName_AckLogout, (RmiID)C2S.FuncID.SC_Logout);
		}
		const string RmiName_AckStageInfo = "AckStageInfo";
		/// <summary>
		/// Stage info reply. After the RmiID SC_StageInfo it writes three ints in this order:
		/// nErrorCode, sGameServerIndex, nStageUID.
		/// </summary>
		public bool AckStageInfo(HostID remote, RmiContext rmiContext, int nErrorCode,
			int sGameServerIndex, int nStageUID)
		{
			Message msg = new Message();
			RmiID rmiID = (RmiID)C2S.FuncID.SC_StageInfo;
			msg.Write(rmiID);
			Marshaler.Write(msg, nErrorCode);
			Marshaler.Write(msg, sGameServerIndex);
			Marshaler.Write(msg, nStageUID);
			
			HostID[] remotes = new HostID[1] { remote };
			return RmiSend(remotes, rmiContext, msg, RmiName_AckStageInfo, (RmiID)C2S.FuncID.SC_StageInfo);
		}
		/// <summary>
		/// Array form of AckStageInfo. Here sGameServerIndex is declared int, and the single-target
		/// form declares it int too.
		/// </summary>
		public bool AckStageInfo(HostID[] remotes, RmiContext rmiContext, int nErrorCode,
			int sGameServerIndex, int nStageUID)
		{
			Message msg = new Message();
			RmiID rmiID = (RmiID)C2S.FuncID.SC_StageInfo;
			msg.Write(rmiID);
			Marshaler.Write(msg, nErrorCode);
			Marshaler.Write(msg, sGameServerIndex);
			Marshaler.Write(msg, nStageUID);

			return RmiSend(remotes, rmiContext, msg, RmiName_AckStageInfo, (RmiID)C2S.FuncID.SC_StageInfo);
		}
        const string RmiName_AckMoveOutStage = "AckMoveOutStage";
        /// <summary>
        /// Move-out-of-stage reply with four values after the ID: int nErrorCode, short
        /// sGameServerIndex, int nStageTID and int nStageUID. The TID and the UID sit next to each
        /// other with the same type, so their order matters.
        /// </summary>
        public bool AckMoveOutStage(HostID remote, RmiContext rmiContext, int nErrorCode, 
			short sGameServerIndex, int nStageTID, int nStageUID)
        {
            Message msg = new Message();
			RmiID rmiID = (RmiID)C2S.FuncID.SC_MoveOutStage;
            msg.Write(rmiID);
            Marshaler.Write(msg, nErrorCode);
			// sGameServerIndex is a short here but an int in AckStageInfo. Marshaler.Write is
			// chosen from the argument's static type, so each message's reader has to use the type
			// declared in that message's sender.
			Marshaler.Write(msg, sGameServerIndex);
			Marshaler.Write(msg, nStageTID);
			Marshaler.Write(msg, nStageUID);

            HostID[] remotes = new HostID[1] { remote };
            return RmiSend(remotes, rmiContext, msg, RmiName_AckMoveOutStage, (RmiID)C2S.FuncID.SC_MoveOutStage);
        }
        /// <summary>
        /// Array form of AckMoveOutStage. Its parameter types, including the short server index,
        /// have to stay the same as in the single-target form.
        /// </summary>
        public bool AckMoveOutStage(HostID[] remotes, RmiContext rmiContext, int nErrorCode,
			short sGameServerIndex, int nStageTID, int nStageUID)
        {
            Message msg = new Message();
            RmiID rmiID = (RmiID)C2S.FuncID.SC_MoveOutStage;
            msg.Write(rmiID);
            Marshaler.Write(msg, nErrorCode);
			Marshaler.Write(msg, sGameServerIndex);
			Marshaler.Write(msg, nStageTID);
			Marshaler.Write(msg, nStageUID);

            return RmiSend(remotes, rmiContext, msg, RmiName_AckMoveOutStage, (RmiID)C2S.FuncID.SC_MoveOutStage);
        }

        const string RmiName_AckCreateWaitRoom = "AckCreateWaitRoom";
        /// <summary>
        /// Wait room creation reply. The caller supplies both the result code and the TStage, and
        /// both are written whatever the code's value, since nothing here branches on it.
        /// </summary>
        public bool AckCreateWaitRoom(HostID remote, RmiContext rmiContext, int nErrorCode,
            TStage Stage)
        {
            Message msg = new Message();
            RmiID rmiID = (RmiID)C2S.FuncID.SC_CreateWaitRoom;
            msg.Write(rmiID);
            Marshaler.Write(msg, nErrorCode);
            // The created room is sent as a full TStage through the WelreTec marshaler, after the
            // error code.
            WelreTec.Marshaler.Write(msg, Stage);

            HostID[] remotes = new HostID[1] { remote };
            return RmiSend(remotes, rmiContext, msg, RmiName_AckCreateWaitRoom, (RmiID)C2S.FuncID.SC_CreateWaitRoom);
        }
        /// <summary>
        /// Array form of AckCreateWaitRoom. It writes one TStage into the message and addresses it
        /// to every host in remotes.
        /// </summary>
        public bool AckCreateWaitRoom(HostID[] remotes, RmiContext rmiContext, int nErrorCode,
            TStage Stage)
        {
            Message msg = new Message();
            RmiID rmiID = (RmiID)C2S.FuncID.SC_CreateWaitRoom;
            msg.Write(rmiID);
            Marshaler.Write(msg, nErrorCode);
            WelreTec.Marshaler.Write(msg, Stage);

            return RmiSend(remotes, rmiContext, msg, RmiName_AckCreateWaitRoom, (RmiID)C2S.FuncID.SC_CreateWaitRoom);
        }
        /// <summary>
        /// The constants from here on hold RMI names for further messages. Each string is its
        /// identifier without the RmiName_ prefix, ready to be passed to RmiSend the same way the
        /// senders above pass theirs.
        /// </summary>
        const string RmiName_AckUpdateWaitRoom = "AckUpdateWaitRoom";
        const string RmiName_AckStartDungeon = "AckStartDungeon";
        const string RmiName_AckEndDungeon = "AckEndDungeon";
        const string RmiName_AckJoinWaitRoom = "AckJoinWaitRoom";
        const string RmiName_AddJoinedObjectID = "AddJoinedObjectID";
        const string RmiName_AckLeaveWaitRoom = "AckLeaveWaitRoom";
        const string RmiName_NtcChangeDungeonMaster = "NtcChangeDungeonMaster";
        const string RmiName_AckWaitRoomList = "AckWaitRoomList";
        const string RmiName_AckMoveOutGameSvr = "AckMoveOutGameSvr";
        const string RmiName_AckMoveInGameSvr = "AckMoveInGameSvr";
        const string RmiName_AckLoadStage = "AckLoadStage";
        const string RmiName_AckMoveInStage = "AckMoveInStage";
        const string RmiName_Add_CHAR_Object = "Add_CHAR_Object";
        const string RmiName_Del_CHAR_Object = "Del_CHAR_Object";
        const string RmiName_NtcNpcItemDrop = "NtcNpcItemDrop";
        const string RmiName_NtcNpcItemRemove = "NtcNpcItemRemove";
        const string RmiName_AckMovePos = "AckMovePos";
        const string RmiName_AckMoveOutZone = "AckMoveOutZone";
        const string RmiName_AckLoadZone = "AckLoadZone";
        const string RmiName_AckMoveInZone = "AckMoveInZone";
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
        const string RmiName_CommandLastRmi = "CommandLastRmi";
        const string RmiName_AckNpcDieAfterDisconnect = "AckNpcDieAfterDisconnect";
        const string RmiName_NtcMissionInfo = "NtcMissionInfo";
        const string RmiName_NtcMissionPlayTime = "NtcMissionPlayTime";
        const string RmiName_NtcMissionResult = "NtcMissionResult";
        const string RmiName_NtcMissionSuccess = "NtcMissionSuccess";
        const string RmiName_AddJoinerInfo = "AddJoinerInfo";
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
        /// These are compile-time string constants, so changing one only changes the name handed to
        /// RmiSend. The numeric IDs that tag each message body come from C2S.FuncID and
        /// MapGateFuncID, not from here.
        /// </summary>
        const string RmiName_AckUpdatePresentBlock = "AckUpdatePresentBlock";
    }
}
