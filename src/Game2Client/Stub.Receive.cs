/*
 * Turns each incoming server message into a call on the handler named after it.
 * ProcessReceivedMessage reads the RmiID at the head of the message and picks the matching case.
 * That case reads the arguments one by one, using Nettention.Proud.Marshaler for plain values and
 * WelreTec.Marshaler for the game's structures and lists, then calls the handler with the sender's
 * HostID and a fresh RmiContext. BeforeRmi and AfterRmi wrap every call and share one start tick:
 * the first reports the call when notification or profiling is on, the second warns on a false
 * result and reports the elapsed time.
 */
using System;
using System.Collections.Generic;
using Nettention.Proud;

namespace Game2Client
{
	/// <summary>
	/// Receiving side of the server-to-client set. Each case reads the arguments in the order, and
	/// with the marshaler, that Game2Client.Proxy writes them, then calls the handler field. An RmiID
	/// this stub does not know leaves the read offset where it was and returns false.
	/// </summary>
	public partial class Stub : RmiStub
	{
		/// <summary>
		/// These overrides hand the Proud core the id list and its length, both taken from Common,
		/// the same table Proxy sends with. The list and the count must agree.
		/// </summary>
		public override RmiID[] GetRmiIDList { get { return Common.RmiIDList; } }
		public override int GetRmiIDListCount { get { return Common.RmiIDListCount; } }

		/// <summary>
		/// A fresh context for each message: the sender HostID, whether the message arrived
		/// relayed, and the hostTag given to ProcessReceivedMessage. No handler ever sees another
		/// call's context.
		/// </summary>
		RmiContext NewRmiContext(ReceivedMessage pa, object hostTag)
		{
			RmiContext rmiContext = new RmiContext();
			rmiContext.sentFrom = pa.RemoteHostID;
			rmiContext.relayed = pa.IsRelayed;
			rmiContext.hostTag = hostTag;
			return rmiContext;
		}

		/// <summary>Reports the call and starts its timer, as the profiling and notify flags ask.</summary>
		uint BeforeRmi(RmiID rmiID, string rmiName, HostID remote, object hostTag, string args)
		{
			// Notification receives the text built by the case. That text is null unless
			// enableNotifyCallFromStub is set, so ToString is called on the arguments only when
			// someone will read the result.
			if (enableNotifyCallFromStub)
				NotifyCallFromStub(rmiID, rmiName, args);
			// Profiling receives id, name, sender and hostTag before the handler runs, and
			// AfterRmi sends the matching summary after it.
			if (enableStubProfiling)
			{
				BeforeRmiSummary summary = new BeforeRmiSummary();
				summary.rmiID = rmiID;
				summary.rmiName = rmiName;
				summary.hostID = remote;
				summary.hostTag = hostTag;
				BeforeRmiInvocation(summary);
			}
			// The tick is returned even when both flags are off; AfterRmi reads it only when
			// profiling.
			return (uint)Environment.TickCount;
		}

		void AfterRmi(RmiID rmiID, string rmiName, HostID remote, object hostTag, bool ret, uint startTime)
		{
			// A false result from a handler only raises the not-implemented warning; the case
			// still returns true, so the message counts as handled.
			if (!ret)
				core.ShowNotImplementedRmiWarning(rmiName);
			if (enableStubProfiling)
			{
				AfterRmiSummary summary = new AfterRmiSummary();
				summary.rmiID = rmiID;
				summary.rmiName = rmiName;
				summary.hostID = remote;
				summary.hostTag = hostTag;
				// Environment.TickCount is a signed millisecond count that wraps around. As uint
				// the subtraction wraps the same way: a start of 4294967290 and a later tick of 5
				// give 11 ms.
				summary.elapsedTime = (uint)Environment.TickCount - startTime;
				AfterRmiInvocation(summary);
			}
		}

		public override bool ProcessReceivedMessage(ReceivedMessage pa, object hostTag)
		{
			// Read once and passed to every handler as the sender.
			HostID remote = pa.RemoteHostID;
			// A message with no host id only draws a warning and is still dispatched below.
			if (remote == HostID.HostID_None)
				ShowUnknownHostIDWarning(remote);

			Message __msg = pa.ReadOnlyMessage;
			// Saved so that a message this stub cannot use is left with its read offset as it was
			// found.
			int readOffsetAtStart = __msg.ReadOffset;
			RmiID rmiID;
			// A message too short to hold an id is handed back with the offset restored and false.
			if (!__msg.Read(out rmiID))
			{
				// Reading the id moved the offset, so it is put back before returning.
				__msg.ReadOffset = readOffsetAtStart;
				return false;
			}

			// A case must read exactly what the sender wrote, field for field and width for width.
			// One read too many, too few or of the wrong width shifts every read after it, and the
			// handler then gets wrong values.
			switch (rmiID)
			{
			// AckLogin carries a single int, named eErrorCode here where the other replies use
			// nErrorCode. The local name does not change the four bytes that are read.
			case Common.AckLogin:
				{
					// Built before the arguments are read; it depends only on the received message
					// and hostTag.
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					int eErrorCode; Nettention.Proud.Marshaler.Read(__msg, out eErrorCode);
					// Runs after the last argument is read and before notification and the
					// handler, with the message name for whatever the core reports.
					core.PostCheckReadMessage(__msg, RmiName_AckLogin);
					// The notify text is each argument's ToString followed by a comma, so an
					// eErrorCode of 0 gives "0,".
					uint startTime = BeforeRmi(Common.AckLogin, RmiName_AckLogin, remote, hostTag, enableNotifyCallFromStub ? eErrorCode.ToString() + "," : null);
					bool ret = AckLogin(remote, rmiContext, eErrorCode);
					AfterRmi(Common.AckLogin, RmiName_AckLogin, remote, hostTag, ret, startTime);
				}
				// Every known id returns true whatever the handler returned; only the path after
				// the switch returns false.
				return true;
			// AckReLogin: the error code, then a TCharacterDataEx. Plain values go through the
			// Proud marshaler and the game's own types through WelreTec.Marshaler, and a wrong
			// read in either one shifts the reads that follow.
			case Common.AckReLogin:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					int nErrorCode; Nettention.Proud.Marshaler.Read(__msg, out nErrorCode);
					TCharacterDataEx character; WelreTec.Marshaler.Read(__msg, out character);
					core.PostCheckReadMessage(__msg, RmiName_AckReLogin);
					uint startTime = BeforeRmi(Common.AckReLogin, RmiName_AckReLogin, remote, hostTag, enableNotifyCallFromStub ? nErrorCode.ToString() + "," + character.ToString() + "," : null);
					bool ret = AckReLogin(remote, rmiContext, nErrorCode, character);
					AfterRmi(Common.AckReLogin, RmiName_AckReLogin, remote, hostTag, ret, startTime);
				}
				return true;
			// AckLoadClientInfo: error code, then a TClient read whole by WelreTec.Marshaler. Its
			// reader decides how many bytes the structure takes from the message.
			case Common.AckLoadClientInfo:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					int nErrorCode; Nettention.Proud.Marshaler.Read(__msg, out nErrorCode);
					TClient ClientInfo; WelreTec.Marshaler.Read(__msg, out ClientInfo);
					core.PostCheckReadMessage(__msg, RmiName_AckLoadClientInfo);
					uint startTime = BeforeRmi(Common.AckLoadClientInfo, RmiName_AckLoadClientInfo, remote, hostTag, enableNotifyCallFromStub ? nErrorCode.ToString() + "," + ClientInfo.ToString() + "," : null);
					bool ret = AckLoadClientInfo(remote, rmiContext, nErrorCode, ClientInfo);
					AfterRmi(Common.AckLoadClientInfo, RmiName_AckLoadClientInfo, remote, hostTag, ret, startTime);
				}
				return true;
			// AckPickupItem: error code, the TItem picked up, then the object id. The id comes
			// after the item, so it is read correctly only if the item's read takes exactly its
			// own bytes.
			case Common.AckPickupItem:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					int nErrorCode; Nettention.Proud.Marshaler.Read(__msg, out nErrorCode);
					TItem GetItem; WelreTec.Marshaler.Read(__msg, out GetItem);
					int nObjectID; Nettention.Proud.Marshaler.Read(__msg, out nObjectID);
					core.PostCheckReadMessage(__msg, RmiName_AckPickupItem);
					uint startTime = BeforeRmi(Common.AckPickupItem, RmiName_AckPickupItem, remote, hostTag, enableNotifyCallFromStub ? nErrorCode.ToString() + "," + GetItem.ToString() + "," + nObjectID.ToString() + "," : null);
					bool ret = AckPickupItem(remote, rmiContext, nErrorCode, GetItem, nObjectID);
					AfterRmi(Common.AckPickupItem, RmiName_AckPickupItem, remote, hostTag, ret, startTime);
				}
				return true;
			// AckUpdateItem: error code and the updated TItem, in that order, with nothing after
			// them.
			case Common.AckUpdateItem:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					int nErrorCode; Nettention.Proud.Marshaler.Read(__msg, out nErrorCode);
					TItem UpdateItem; WelreTec.Marshaler.Read(__msg, out UpdateItem);
					core.PostCheckReadMessage(__msg, RmiName_AckUpdateItem);
					uint startTime = BeforeRmi(Common.AckUpdateItem, RmiName_AckUpdateItem, remote, hostTag, enableNotifyCallFromStub ? nErrorCode.ToString() + "," + UpdateItem.ToString() + "," : null);
					bool ret = AckUpdateItem(remote, rmiContext, nErrorCode, UpdateItem);
					AfterRmi(Common.AckUpdateItem, RmiName_AckUpdateItem, remote, hostTag, ret, startTime);
				}
				return true;
			// AckDeleteItem names the item only by llItemUUID, a 64-bit long read as eight bytes
			// after the error code.
			case Common.AckDeleteItem:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					int nErrorCode; Nettention.Proud.Marshaler.Read(__msg, out nErrorCode);
					long llItemUUID; Nettention.Proud.Marshaler.Read(__msg, out llItemUUID);
					core.PostCheckReadMessage(__msg, RmiName_AckDeleteItem);
					uint startTime = BeforeRmi(Common.AckDeleteItem, RmiName_AckDeleteItem, remote, hostTag, enableNotifyCallFromStub ? nErrorCode.ToString() + "," + llItemUUID.ToString() + "," : null);
					bool ret = AckDeleteItem(remote, rmiContext, nErrorCode, llItemUUID);
					AfterRmi(Common.AckDeleteItem, RmiName_AckDeleteItem, remote, hostTag, ret, startTime);
				}
				return true;
			// AckUseItem has the shape of AckUpdateItem: an int error code followed by one TItem.
			case Common.AckUseItem:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					int nErrorCode; Nettention.Proud.Marshaler.Read(__msg, out nErrorCode);
					TItem UseItem; WelreTec.Marshaler.Read(__msg, out UseItem);
					core.PostCheckReadMessage(__msg, RmiName_AckUseItem);
					uint startTime = BeforeRmi(Common.AckUseItem, RmiName_AckUseItem, remote, hostTag, enableNotifyCallFromStub ? nErrorCode.ToString() + "," + UseItem.ToString() + "," : null);
					bool ret = AckUseItem(remote, rmiContext, nErrorCode, UseItem);
					AfterRmi(Common.AckUseItem, RmiName_AckUseItem, remote, hostTag, ret, startTime);
				}
				return true;
			// AckEquipItem: error code, then two longs, the selected character and the bag item.
			// The handler gets them in read order, so swapping the two reads would silently swap
			// the two ids.
			case Common.AckEquipItem:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					int nErrorCode; Nettention.Proud.Marshaler.Read(__msg, out nErrorCode);
					long snSelectCharacter; Nettention.Proud.Marshaler.Read(__msg, out snSelectCharacter);
					long llBagItem; Nettention.Proud.Marshaler.Read(__msg, out llBagItem);
					core.PostCheckReadMessage(__msg, RmiName_AckEquipItem);
					uint startTime = BeforeRmi(Common.AckEquipItem, RmiName_AckEquipItem, remote, hostTag, enableNotifyCallFromStub ? nErrorCode.ToString() + "," + snSelectCharacter.ToString() + "," + llBagItem.ToString() + "," : null);
					bool ret = AckEquipItem(remote, rmiContext, nErrorCode, snSelectCharacter, llBagItem);
					AfterRmi(Common.AckEquipItem, RmiName_AckEquipItem, remote, hostTag, ret, startTime);
				}
				return true;
			// AckReleaseItem mirrors AckEquipItem: error code, the selected character as a long,
			// then the released item as a long. With values 0, 7 and 42 the notify text is
			// "0,7,42,".
			case Common.AckReleaseItem:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					int nErrorCode; Nettention.Proud.Marshaler.Read(__msg, out nErrorCode);
					long snSelectCharacter; Nettention.Proud.Marshaler.Read(__msg, out snSelectCharacter);
					long llReleaseItem; Nettention.Proud.Marshaler.Read(__msg, out llReleaseItem);
					core.PostCheckReadMessage(__msg, RmiName_AckReleaseItem);
					uint startTime = BeforeRmi(Common.AckReleaseItem, RmiName_AckReleaseItem, remote, hostTag, enableNotifyCallFromStub ? nErrorCode.ToString() + "," + snSelectCharacter.ToString() + "," + llReleaseItem.ToString() + "," : null);
					bool ret = AckReleaseItem(remote, rmiContext, nErrorCode, snSelectCharacter, llReleaseItem);
					AfterRmi(Common.AckReleaseItem, RmiName_AckReleaseItem, remote, hostTag, ret, startTime);
				}
				return true;
			// AckLogout carries only its error code, so the notify text is that number and a
			// comma.
			case Common.AckLogout:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					int nErrorCode; Nettention.Proud.Marshaler.Read(__msg, out nErrorCode);
					core.PostCheckReadMessage(__msg, RmiName_AckLogout);
					uint startTime = BeforeRmi(Common.AckLogout, RmiName_AckLogout, remote, hostTag, enableNotifyCallFromStub ? nErrorCode.ToString() + "," : null);
					bool ret = AckLogout(remote, rmiContext, nErrorCode);
					AfterRmi(Common.AckLogout, RmiName_AckLogout, remote, hostTag, ret, startTime);
				}
				return true;
			// AckStageInfo reads sGameServerIndex as a four-byte int, while AckMoveOutStage,
			// AckStartDungeon and AckMoveOutGameSvr read the server index as a short. With values
			// 0, 3 and 1200 the notify text is "0,3,1200,".
			case Common.AckStageInfo:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					int nErrorCode; Nettention.Proud.Marshaler.Read(__msg, out nErrorCode);
					int sGameServerIndex; Nettention.Proud.Marshaler.Read(__msg, out sGameServerIndex);
					int nStageUID; Nettention.Proud.Marshaler.Read(__msg, out nStageUID);
					core.PostCheckReadMessage(__msg, RmiName_AckStageInfo);
					uint startTime = BeforeRmi(Common.AckStageInfo, RmiName_AckStageInfo, remote, hostTag, enableNotifyCallFromStub ? nErrorCode.ToString() + "," + sGameServerIndex.ToString() + "," + nStageUID.ToString() + "," : null);
					bool ret = AckStageInfo(remote, rmiContext, nErrorCode, sGameServerIndex, nStageUID);
					AfterRmi(Common.AckStageInfo, RmiName_AckStageInfo, remote, hostTag, ret, startTime);
				}
				return true;
			// AckMoveOutStage: error code, the server index as a short (at most 32767), then the
			// stage TID and the stage UID as ints.
			case Common.AckMoveOutStage:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					int nErrorCode; Nettention.Proud.Marshaler.Read(__msg, out nErrorCode);
					short sGameServerIndex; Nettention.Proud.Marshaler.Read(__msg, out sGameServerIndex);
					int nStageTID; Nettention.Proud.Marshaler.Read(__msg, out nStageTID);
					int nStageUID; Nettention.Proud.Marshaler.Read(__msg, out nStageUID);
					core.PostCheckReadMessage(__msg, RmiName_AckMoveOutStage);
					uint startTime = BeforeRmi(Common.AckMoveOutStage, RmiName_AckMoveOutStage, remote, hostTag, enableNotifyCallFromStub ? nErrorCode.ToString() + "," + sGameServerIndex.ToString() + "," + nStageTID.ToString() + "," + nStageUID.ToString() + "," : null);
					bool ret = AckMoveOutStage(remote, rmiContext, nErrorCode, sGameServerIndex, nStageTID, nStageUID);
					AfterRmi(Common.AckMoveOutStage, RmiName_AckMoveOutStage, remote, hostTag, ret, startTime);
				}
				return true;
			// AckCreateWaitRoom: error code and the TStage of the new room, the same pair
			// AckLoadStage reads under its own id.
			case Common.AckCreateWaitRoom:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					int nErrorCode; Nettention.Proud.Marshaler.Read(__msg, out nErrorCode);
					TStage Stage; WelreTec.Marshaler.Read(__msg, out Stage);
					core.PostCheckReadMessage(__msg, RmiName_AckCreateWaitRoom);
					uint startTime = BeforeRmi(Common.AckCreateWaitRoom, RmiName_AckCreateWaitRoom, remote, hostTag, enableNotifyCallFromStub ? nErrorCode.ToString() + "," + Stage.ToString() + "," : null);
					bool ret = AckCreateWaitRoom(remote, rmiContext, nErrorCode, Stage);
					AfterRmi(Common.AckCreateWaitRoom, RmiName_AckCreateWaitRoom, remote, hostTag, ret, startTime);
				}
				return true;
			// AckUpdateWaitRoom: error code, a TStageOption, then an int passed on as nStagetTID,
			// spelled as it stands.
			case Common.AckUpdateWaitRoom:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					int nErrorCode; Nettention.Proud.Marshaler.Read(__msg, out nErrorCode);
					TStageOption StageOption; WelreTec.Marshaler.Read(__msg, out StageOption);
					int nStagetTID; Nettention.Proud.Marshaler.Read(__msg, out nStagetTID);
					core.PostCheckReadMessage(__msg, RmiName_AckUpdateWaitRoom);
					uint startTime = BeforeRmi(Common.AckUpdateWaitRoom, RmiName_AckUpdateWaitRoom, remote, hostTag, enableNotifyCallFromStub ? nErrorCode.ToString() + "," + StageOption.ToString() + "," + nStagetTID.ToString() + "," : null);
					bool ret = AckUpdateWaitRoom(remote, rmiContext, nErrorCode, StageOption, nStagetTID);
					AfterRmi(Common.AckUpdateWaitRoom, RmiName_AckUpdateWaitRoom, remote, hostTag, ret, startTime);
				}
				return true;
			// AckStartDungeon: error code, the server index as a short, the stage UID, then the
			// next zone TID. There are four reads of two widths, in this order.
			case Common.AckStartDungeon:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					int nErrorCode; Nettention.Proud.Marshaler.Read(__msg, out nErrorCode);
					short sGameServerIndex; Nettention.Proud.Marshaler.Read(__msg, out sGameServerIndex);
					int nStageUID; Nettention.Proud.Marshaler.Read(__msg, out nStageUID);
					int nNextZoneTID; Nettention.Proud.Marshaler.Read(__msg, out nNextZoneTID);
					core.PostCheckReadMessage(__msg, RmiName_AckStartDungeon);
					uint startTime = BeforeRmi(Common.AckStartDungeon, RmiName_AckStartDungeon, remote, hostTag, enableNotifyCallFromStub ? nErrorCode.ToString() + "," + sGameServerIndex.ToString() + "," + nStageUID.ToString() + "," + nNextZoneTID.ToString() + "," : null);
					bool ret = AckStartDungeon(remote, rmiContext, nErrorCode, sGameServerIndex, nStageUID, nNextZoneTID);
					AfterRmi(Common.AckStartDungeon, RmiName_AckStartDungeon, remote, hostTag, ret, startTime);
				}
				return true;
			// AckEndDungeon: error code and the stage UID, both ints.
			case Common.AckEndDungeon:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					int nErrorCode; Nettention.Proud.Marshaler.Read(__msg, out nErrorCode);
					int nStageUID; Nettention.Proud.Marshaler.Read(__msg, out nStageUID);
					core.PostCheckReadMessage(__msg, RmiName_AckEndDungeon);
					uint startTime = BeforeRmi(Common.AckEndDungeon, RmiName_AckEndDungeon, remote, hostTag, enableNotifyCallFromStub ? nErrorCode.ToString() + "," + nStageUID.ToString() + "," : null);
					bool ret = AckEndDungeon(remote, rmiContext, nErrorCode, nStageUID);
					AfterRmi(Common.AckEndDungeon, RmiName_AckEndDungeon, remote, hostTag, ret, startTime);
				}
				return true;
			// AckJoinWaitRoom: error code, the TStage, then a List<TCharacterElement> of joiners.
			// List<T> does not override ToString, so the notify text shows the list's type name,
			// not its members.
			case Common.AckJoinWaitRoom:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					int nErrorCode; Nettention.Proud.Marshaler.Read(__msg, out nErrorCode);
					TStage Stage; WelreTec.Marshaler.Read(__msg, out Stage);
					List<TCharacterElement> vecJoinerInfo; WelreTec.Marshaler.Read(__msg, out vecJoinerInfo);
					core.PostCheckReadMessage(__msg, RmiName_AckJoinWaitRoom);
					uint startTime = BeforeRmi(Common.AckJoinWaitRoom, RmiName_AckJoinWaitRoom, remote, hostTag, enableNotifyCallFromStub ? nErrorCode.ToString() + "," + Stage.ToString() + "," + vecJoinerInfo.ToString() + "," : null);
					bool ret = AckJoinWaitRoom(remote, rmiContext, nErrorCode, Stage, vecJoinerInfo);
					AfterRmi(Common.AckJoinWaitRoom, RmiName_AckJoinWaitRoom, remote, hostTag, ret, startTime);
				}
				return true;
			// AddJoinedObjectID has no error code: its only argument is the object id.
			case Common.AddJoinedObjectID:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					int nObjectID; Nettention.Proud.Marshaler.Read(__msg, out nObjectID);
					core.PostCheckReadMessage(__msg, RmiName_AddJoinedObjectID);
					uint startTime = BeforeRmi(Common.AddJoinedObjectID, RmiName_AddJoinedObjectID, remote, hostTag, enableNotifyCallFromStub ? nObjectID.ToString() + "," : null);
					bool ret = AddJoinedObjectID(remote, rmiContext, nObjectID);
					AfterRmi(Common.AddJoinedObjectID, RmiName_AddJoinedObjectID, remote, hostTag, ret, startTime);
				}
				return true;
			// AckLeaveWaitRoom: error code, the leaving user's id as a string, then the leaving
			// object id.
			case Common.AckLeaveWaitRoom:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					int nErrorCode; Nettention.Proud.Marshaler.Read(__msg, out nErrorCode);
					string strLeaveUserID; Nettention.Proud.Marshaler.Read(__msg, out strLeaveUserID);
					int nLeaveObjectID; Nettention.Proud.Marshaler.Read(__msg, out nLeaveObjectID);
					core.PostCheckReadMessage(__msg, RmiName_AckLeaveWaitRoom);
					uint startTime = BeforeRmi(Common.AckLeaveWaitRoom, RmiName_AckLeaveWaitRoom, remote, hostTag, enableNotifyCallFromStub ? nErrorCode.ToString() + "," + strLeaveUserID.ToString() + "," + nLeaveObjectID.ToString() + "," : null);
					bool ret = AckLeaveWaitRoom(remote, rmiContext, nErrorCode, strLeaveUserID, nLeaveObjectID);
					AfterRmi(Common.AckLeaveWaitRoom, RmiName_AckLeaveWaitRoom, remote, hostTag, ret, startTime);
				}
				return true;
			// NtcChangeDungeonMaster carries one string, the master's user id, with no error code
			// before it.
			case Common.NtcChangeDungeonMaster:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					string strMasterUserID; Nettention.Proud.Marshaler.Read(__msg, out strMasterUserID);
					core.PostCheckReadMessage(__msg, RmiName_NtcChangeDungeonMaster);
					uint startTime = BeforeRmi(Common.NtcChangeDungeonMaster, RmiName_NtcChangeDungeonMaster, remote, hostTag, enableNotifyCallFromStub ? strMasterUserID.ToString() + "," : null);
					bool ret = NtcChangeDungeonMaster(remote, rmiContext, strMasterUserID);
					AfterRmi(Common.NtcChangeDungeonMaster, RmiName_NtcChangeDungeonMaster, remote, hostTag, ret, startTime);
				}
				return true;
			// AckWaitRoomList: error code, the sort type as an sbyte (-128 to 127), page number
			// and total count as shorts, then the page's List<TStageElement>. That is five reads
			// of four different widths.
			case Common.AckWaitRoomList:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					int nErrorCode; Nettention.Proud.Marshaler.Read(__msg, out nErrorCode);
					sbyte cSortType; Nettention.Proud.Marshaler.Read(__msg, out cSortType);
					short sPageNo; Nettention.Proud.Marshaler.Read(__msg, out sPageNo);
					short sTotalCount; Nettention.Proud.Marshaler.Read(__msg, out sTotalCount);
					List<TStageElement> vecStageElement; WelreTec.Marshaler.Read(__msg, out vecStageElement);
					core.PostCheckReadMessage(__msg, RmiName_AckWaitRoomList);
					uint startTime = BeforeRmi(Common.AckWaitRoomList, RmiName_AckWaitRoomList, remote, hostTag, enableNotifyCallFromStub ? nErrorCode.ToString() + "," + cSortType.ToString() + "," + sPageNo.ToString() + "," + sTotalCount.ToString() + "," + vecStageElement.ToString() + "," : null);
					bool ret = AckWaitRoomList(remote, rmiContext, nErrorCode, cSortType, sPageNo, sTotalCount, vecStageElement);
					AfterRmi(Common.AckWaitRoomList, RmiName_AckWaitRoomList, remote, hostTag, ret, startTime);
				}
				return true;
			// AckMoveOutGameSvr: error code, the new server index as a short, then the stage UID.
			case Common.AckMoveOutGameSvr:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					int nErrorCode; Nettention.Proud.Marshaler.Read(__msg, out nErrorCode);
					short sNewGameServerIndex; Nettention.Proud.Marshaler.Read(__msg, out sNewGameServerIndex);
					int nStageUID; Nettention.Proud.Marshaler.Read(__msg, out nStageUID);
					core.PostCheckReadMessage(__msg, RmiName_AckMoveOutGameSvr);
					uint startTime = BeforeRmi(Common.AckMoveOutGameSvr, RmiName_AckMoveOutGameSvr, remote, hostTag, enableNotifyCallFromStub ? nErrorCode.ToString() + "," + sNewGameServerIndex.ToString() + "," + nStageUID.ToString() + "," : null);
					bool ret = AckMoveOutGameSvr(remote, rmiContext, nErrorCode, sNewGameServerIndex, nStageUID);
					AfterRmi(Common.AckMoveOutGameSvr, RmiName_AckMoveOutGameSvr, remote, hostTag, ret, startTime);
				}
				return true;
			// AckMoveInGameSvr: error code and a TClientData, both read before the handler runs.
			case Common.AckMoveInGameSvr:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					int nErrorCode; Nettention.Proud.Marshaler.Read(__msg, out nErrorCode);
					TClientData ClientData; WelreTec.Marshaler.Read(__msg, out ClientData);
					core.PostCheckReadMessage(__msg, RmiName_AckMoveInGameSvr);
					uint startTime = BeforeRmi(Common.AckMoveInGameSvr, RmiName_AckMoveInGameSvr, remote, hostTag, enableNotifyCallFromStub ? nErrorCode.ToString() + "," + ClientData.ToString() + "," : null);
					bool ret = AckMoveInGameSvr(remote, rmiContext, nErrorCode, ClientData);
					AfterRmi(Common.AckMoveInGameSvr, RmiName_AckMoveInGameSvr, remote, hostTag, ret, startTime);
				}
				return true;
			// AckLoadStage: error code and a TStage, the same layout AckCreateWaitRoom has.
			case Common.AckLoadStage:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					int nErrorCode; Nettention.Proud.Marshaler.Read(__msg, out nErrorCode);
					TStage Stage; WelreTec.Marshaler.Read(__msg, out Stage);
					core.PostCheckReadMessage(__msg, RmiName_AckLoadStage);
					uint startTime = BeforeRmi(Common.AckLoadStage, RmiName_AckLoadStage, remote, hostTag, enableNotifyCallFromStub ? nErrorCode.ToString() + "," + Stage.ToString() + "," : null);
					bool ret = AckLoadStage(remote, rmiContext, nErrorCode, Stage);
					AfterRmi(Common.AckLoadStage, RmiName_AckLoadStage, remote, hostTag, ret, startTime);
				}
				return true;
			// AckMoveInStage ends with uiTime, read as an unsigned 32-bit uint, so it ranges from
			// 0 to 4294967295 and never arrives negative. Before it come the error code, zone TID,
			// object id and total mob HP as ints.
			case Common.AckMoveInStage:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					int nErrorCode; Nettention.Proud.Marshaler.Read(__msg, out nErrorCode);
					int nZoneTID; Nettention.Proud.Marshaler.Read(__msg, out nZoneTID);
					int nObjectID; Nettention.Proud.Marshaler.Read(__msg, out nObjectID);
					int nTotalMobHP; Nettention.Proud.Marshaler.Read(__msg, out nTotalMobHP);
					uint uiTime; Nettention.Proud.Marshaler.Read(__msg, out uiTime);
					core.PostCheckReadMessage(__msg, RmiName_AckMoveInStage);
					uint startTime = BeforeRmi(Common.AckMoveInStage, RmiName_AckMoveInStage, remote, hostTag, enableNotifyCallFromStub ? nErrorCode.ToString() + "," + nZoneTID.ToString() + "," + nObjectID.ToString() + "," + nTotalMobHP.ToString() + "," + uiTime.ToString() + "," : null);
					bool ret = AckMoveInStage(remote, rmiContext, nErrorCode, nZoneTID, nObjectID, nTotalMobHP, uiTime);
					AfterRmi(Common.AckMoveInStage, RmiName_AckMoveInStage, remote, hostTag, ret, startTime);
				}
				return true;
			// Add_CHAR_Object carries a single TCharacterDataEx and no error code.
			case Common.Add_CHAR_Object:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					TCharacterDataEx Char; WelreTec.Marshaler.Read(__msg, out Char);
					core.PostCheckReadMessage(__msg, RmiName_Add_CHAR_Object);
					uint startTime = BeforeRmi(Common.Add_CHAR_Object, RmiName_Add_CHAR_Object, remote, hostTag, enableNotifyCallFromStub ? Char.ToString() + "," : null);
					bool ret = Add_CHAR_Object(remote, rmiContext, Char);
					AfterRmi(Common.Add_CHAR_Object, RmiName_Add_CHAR_Object, remote, hostTag, ret, startTime);
				}
				return true;
			// Del_CHAR_Object: one int, passed on as nOjbectID, spelled as it stands.
			case Common.Del_CHAR_Object:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					int nOjbectID; Nettention.Proud.Marshaler.Read(__msg, out nOjbectID);
					core.PostCheckReadMessage(__msg, RmiName_Del_CHAR_Object);
					uint startTime = BeforeRmi(Common.Del_CHAR_Object, RmiName_Del_CHAR_Object, remote, hostTag, enableNotifyCallFromStub ? nOjbectID.ToString() + "," : null);
					bool ret = Del_CHAR_Object(remote, rmiContext, nOjbectID);
					AfterRmi(Common.Del_CHAR_Object, RmiName_Del_CHAR_Object, remote, hostTag, ret, startTime);
				}
				return true;
			// NtcNpcItemDrop: the NPC id, its position as a TVector3, then the TDropedItem; both
			// structures go through WelreTec.Marshaler.
			case Common.NtcNpcItemDrop:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					int nNpcID; Nettention.Proud.Marshaler.Read(__msg, out nNpcID);
					TVector3 vNpcPos; WelreTec.Marshaler.Read(__msg, out vNpcPos);
					TDropedItem dropItem; WelreTec.Marshaler.Read(__msg, out dropItem);
					core.PostCheckReadMessage(__msg, RmiName_NtcNpcItemDrop);
					uint startTime = BeforeRmi(Common.NtcNpcItemDrop, RmiName_NtcNpcItemDrop, remote, hostTag, enableNotifyCallFromStub ? nNpcID.ToString() + "," + vNpcPos.ToString() + "," + dropItem.ToString() + "," : null);
					bool ret = NtcNpcItemDrop(remote, rmiContext, nNpcID, vNpcPos, dropItem);
					AfterRmi(Common.NtcNpcItemDrop, RmiName_NtcNpcItemDrop, remote, hostTag, ret, startTime);
				}
				return true;
			// NtcNpcItemRemove: one int object id, named nOjbectID as in Del_CHAR_Object.
			case Common.NtcNpcItemRemove:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					int nOjbectID; Nettention.Proud.Marshaler.Read(__msg, out nOjbectID);
					core.PostCheckReadMessage(__msg, RmiName_NtcNpcItemRemove);
					uint startTime = BeforeRmi(Common.NtcNpcItemRemove, RmiName_NtcNpcItemRemove, remote, hostTag, enableNotifyCallFromStub ? nOjbectID.ToString() + "," : null);
					bool ret = NtcNpcItemRemove(remote, rmiContext, nOjbectID);
					AfterRmi(Common.NtcNpcItemRemove, RmiName_NtcNpcItemRemove, remote, hostTag, ret, startTime);
				}
				return true;
			// AckMovePos hands the whole TSyncMessage to the handler; the message holds nothing
			// else.
			case Common.AckMovePos:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					TSyncMessage SyncMessage; WelreTec.Marshaler.Read(__msg, out SyncMessage);
					core.PostCheckReadMessage(__msg, RmiName_AckMovePos);
					uint startTime = BeforeRmi(Common.AckMovePos, RmiName_AckMovePos, remote, hostTag, enableNotifyCallFromStub ? SyncMessage.ToString() + "," : null);
					bool ret = AckMovePos(remote, rmiContext, SyncMessage);
					AfterRmi(Common.AckMovePos, RmiName_AckMovePos, remote, hostTag, ret, startTime);
				}
				return true;
			// AckMoveOutZone: error code and the zone TID.
			case Common.AckMoveOutZone:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					int nErrorCode; Nettention.Proud.Marshaler.Read(__msg, out nErrorCode);
					int nZoneTID; Nettention.Proud.Marshaler.Read(__msg, out nZoneTID);
					core.PostCheckReadMessage(__msg, RmiName_AckMoveOutZone);
					uint startTime = BeforeRmi(Common.AckMoveOutZone, RmiName_AckMoveOutZone, remote, hostTag, enableNotifyCallFromStub ? nErrorCode.ToString() + "," + nZoneTID.ToString() + "," : null);
					bool ret = AckMoveOutZone(remote, rmiContext, nErrorCode, nZoneTID);
					AfterRmi(Common.AckMoveOutZone, RmiName_AckMoveOutZone, remote, hostTag, ret, startTime);
				}
				return true;
			// AckLoadZone: error code, the zone TID, then that zone's NPCs as a List<TNpcDataEx>.
			case Common.AckLoadZone:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					int nErrorCode; Nettention.Proud.Marshaler.Read(__msg, out nErrorCode);
					int nZoneTID; Nettention.Proud.Marshaler.Read(__msg, out nZoneTID);
					List<TNpcDataEx> vecNpc; WelreTec.Marshaler.Read(__msg, out vecNpc);
					core.PostCheckReadMessage(__msg, RmiName_AckLoadZone);
					uint startTime = BeforeRmi(Common.AckLoadZone, RmiName_AckLoadZone, remote, hostTag, enableNotifyCallFromStub ? nErrorCode.ToString() + "," + nZoneTID.ToString() + "," + vecNpc.ToString() + "," : null);
					bool ret = AckLoadZone(remote, rmiContext, nErrorCode, nZoneTID, vecNpc);
					AfterRmi(Common.AckLoadZone, RmiName_AckLoadZone, remote, hostTag, ret, startTime);
				}
				return true;
			// AckMoveInZone: error code and one TMoveInZone.
			case Common.AckMoveInZone:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					int nErrorCode; Nettention.Proud.Marshaler.Read(__msg, out nErrorCode);
					TMoveInZone MoveInZone; WelreTec.Marshaler.Read(__msg, out MoveInZone);
					core.PostCheckReadMessage(__msg, RmiName_AckMoveInZone);
					uint startTime = BeforeRmi(Common.AckMoveInZone, RmiName_AckMoveInZone, remote, hostTag, enableNotifyCallFromStub ? nErrorCode.ToString() + "," + MoveInZone.ToString() + "," : null);
					bool ret = AckMoveInZone(remote, rmiContext, nErrorCode, MoveInZone);
					AfterRmi(Common.AckMoveInZone, RmiName_AckMoveInZone, remote, hostTag, ret, startTime);
				}
				return true;
			// AckUpdataAppearence, spelled as it stands: the object id, then a TAppearenceData,
			// with no error code.
			case Common.AckUpdataAppearence:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					int nObjectID; Nettention.Proud.Marshaler.Read(__msg, out nObjectID);
					TAppearenceData AppData; WelreTec.Marshaler.Read(__msg, out AppData);
					core.PostCheckReadMessage(__msg, RmiName_AckUpdataAppearence);
					uint startTime = BeforeRmi(Common.AckUpdataAppearence, RmiName_AckUpdataAppearence, remote, hostTag, enableNotifyCallFromStub ? nObjectID.ToString() + "," + AppData.ToString() + "," : null);
					bool ret = AckUpdataAppearence(remote, rmiContext, nObjectID, AppData);
					AfterRmi(Common.AckUpdataAppearence, RmiName_AckUpdataAppearence, remote, hostTag, ret, startTime);
				}
				return true;
			// UpdateStatusParamIndexF: object id and parameter index as ints, then a float value.
			// The index is an int here but a short in the NtcUpdateParam messages.
			case Common.UpdateStatusParamIndexF:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					int nObjectID; Nettention.Proud.Marshaler.Read(__msg, out nObjectID);
					int nParamIndex; Nettention.Proud.Marshaler.Read(__msg, out nParamIndex);
					float fValue; Nettention.Proud.Marshaler.Read(__msg, out fValue);
					core.PostCheckReadMessage(__msg, RmiName_UpdateStatusParamIndexF);
					uint startTime = BeforeRmi(Common.UpdateStatusParamIndexF, RmiName_UpdateStatusParamIndexF, remote, hostTag, enableNotifyCallFromStub ? nObjectID.ToString() + "," + nParamIndex.ToString() + "," + fValue.ToString() + "," : null);
					bool ret = UpdateStatusParamIndexF(remote, rmiContext, nObjectID, nParamIndex, fValue);
					AfterRmi(Common.UpdateStatusParamIndexF, RmiName_UpdateStatusParamIndexF, remote, hostTag, ret, startTime);
				}
				return true;
			// AckChat: error code, then sender and contents as strings, then cChatType as an
			// unsigned byte (0 to 255), where other type fields use a signed sbyte.
			case Common.AckChat:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					int nErrorCode; Nettention.Proud.Marshaler.Read(__msg, out nErrorCode);
					string strSender; Nettention.Proud.Marshaler.Read(__msg, out strSender);
					string strContents; Nettention.Proud.Marshaler.Read(__msg, out strContents);
					byte cChatType; Nettention.Proud.Marshaler.Read(__msg, out cChatType);
					core.PostCheckReadMessage(__msg, RmiName_AckChat);
					uint startTime = BeforeRmi(Common.AckChat, RmiName_AckChat, remote, hostTag, enableNotifyCallFromStub ? nErrorCode.ToString() + "," + strSender.ToString() + "," + strContents.ToString() + "," + cChatType.ToString() + "," : null);
					bool ret = AckChat(remote, rmiContext, nErrorCode, strSender, strContents, cChatType);
					AfterRmi(Common.AckChat, RmiName_AckChat, remote, hostTag, ret, startTime);
				}
				return true;
			// AckWhisper has AckChat's layout without the trailing chat type: error code, sender,
			// contents.
			case Common.AckWhisper:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					int nErrorCode; Nettention.Proud.Marshaler.Read(__msg, out nErrorCode);
					string strSender; Nettention.Proud.Marshaler.Read(__msg, out strSender);
					string strContents; Nettention.Proud.Marshaler.Read(__msg, out strContents);
					core.PostCheckReadMessage(__msg, RmiName_AckWhisper);
					uint startTime = BeforeRmi(Common.AckWhisper, RmiName_AckWhisper, remote, hostTag, enableNotifyCallFromStub ? nErrorCode.ToString() + "," + strSender.ToString() + "," + strContents.ToString() + "," : null);
					bool ret = AckWhisper(remote, rmiContext, nErrorCode, strSender, strContents);
					AfterRmi(Common.AckWhisper, RmiName_AckWhisper, remote, hostTag, ret, startTime);
				}
				return true;
			// NtcReSpawnNpc carries one TNpcDataEx, the element type of the lists that AckLoadZone
			// and AckReLoginDungeon read.
			case Common.NtcReSpawnNpc:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					TNpcDataEx Npc; WelreTec.Marshaler.Read(__msg, out Npc);
					core.PostCheckReadMessage(__msg, RmiName_NtcReSpawnNpc);
					uint startTime = BeforeRmi(Common.NtcReSpawnNpc, RmiName_NtcReSpawnNpc, remote, hostTag, enableNotifyCallFromStub ? Npc.ToString() + "," : null);
					bool ret = NtcReSpawnNpc(remote, rmiContext, Npc);
					AfterRmi(Common.NtcReSpawnNpc, RmiName_NtcReSpawnNpc, remote, hostTag, ret, startTime);
				}
				return true;
			// AckNpcDie: only an error code.
			case Common.AckNpcDie:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					int nErrorCode; Nettention.Proud.Marshaler.Read(__msg, out nErrorCode);
					core.PostCheckReadMessage(__msg, RmiName_AckNpcDie);
					uint startTime = BeforeRmi(Common.AckNpcDie, RmiName_AckNpcDie, remote, hostTag, enableNotifyCallFromStub ? nErrorCode.ToString() + "," : null);
					bool ret = AckNpcDie(remote, rmiContext, nErrorCode);
					AfterRmi(Common.AckNpcDie, RmiName_AckNpcDie, remote, hostTag, ret, startTime);
				}
				return true;
			// AckNpcDisappear: only an error code, the same shape as AckNpcDie.
			case Common.AckNpcDisappear:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					int nErrorCode; Nettention.Proud.Marshaler.Read(__msg, out nErrorCode);
					core.PostCheckReadMessage(__msg, RmiName_AckNpcDisappear);
					uint startTime = BeforeRmi(Common.AckNpcDisappear, RmiName_AckNpcDisappear, remote, hostTag, enableNotifyCallFromStub ? nErrorCode.ToString() + "," : null);
					bool ret = AckNpcDisappear(remote, rmiContext, nErrorCode);
					AfterRmi(Common.AckNpcDisappear, RmiName_AckNpcDisappear, remote, hostTag, ret, startTime);
				}
				return true;
			// NtcCharLevelUp: one object id.
			case Common.NtcCharLevelUp:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					int nObjectID; Nettention.Proud.Marshaler.Read(__msg, out nObjectID);
					core.PostCheckReadMessage(__msg, RmiName_NtcCharLevelUp);
					uint startTime = BeforeRmi(Common.NtcCharLevelUp, RmiName_NtcCharLevelUp, remote, hostTag, enableNotifyCallFromStub ? nObjectID.ToString() + "," : null);
					bool ret = NtcCharLevelUp(remote, rmiContext, nObjectID);
					AfterRmi(Common.NtcCharLevelUp, RmiName_NtcCharLevelUp, remote, hostTag, ret, startTime);
				}
				return true;
			// NtcZoneClear: one zone TID.
			case Common.NtcZoneClear:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					int nZoneTID; Nettention.Proud.Marshaler.Read(__msg, out nZoneTID);
					core.PostCheckReadMessage(__msg, RmiName_NtcZoneClear);
					uint startTime = BeforeRmi(Common.NtcZoneClear, RmiName_NtcZoneClear, remote, hostTag, enableNotifyCallFromStub ? nZoneTID.ToString() + "," : null);
					bool ret = NtcZoneClear(remote, rmiContext, nZoneTID);
					AfterRmi(Common.NtcZoneClear, RmiName_NtcZoneClear, remote, hostTag, ret, startTime);
				}
				return true;
			// AckPortal: error code, next zone TID, then next spawner TID, three ints.
			case Common.AckPortal:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					int nErrorCode; Nettention.Proud.Marshaler.Read(__msg, out nErrorCode);
					int nNextZoneTID; Nettention.Proud.Marshaler.Read(__msg, out nNextZoneTID);
					int nNextSpawnerTID; Nettention.Proud.Marshaler.Read(__msg, out nNextSpawnerTID);
					core.PostCheckReadMessage(__msg, RmiName_AckPortal);
					uint startTime = BeforeRmi(Common.AckPortal, RmiName_AckPortal, remote, hostTag, enableNotifyCallFromStub ? nErrorCode.ToString() + "," + nNextZoneTID.ToString() + "," + nNextSpawnerTID.ToString() + "," : null);
					bool ret = AckPortal(remote, rmiContext, nErrorCode, nNextZoneTID, nNextSpawnerTID);
					AfterRmi(Common.AckPortal, RmiName_AckPortal, remote, hostTag, ret, startTime);
				}
				return true;
			// AckInitSkill: error code and a List<TSkill>.
			case Common.AckInitSkill:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					int nErrorCode; Nettention.Proud.Marshaler.Read(__msg, out nErrorCode);
					List<TSkill> vecSkill; WelreTec.Marshaler.Read(__msg, out vecSkill);
					core.PostCheckReadMessage(__msg, RmiName_AckInitSkill);
					uint startTime = BeforeRmi(Common.AckInitSkill, RmiName_AckInitSkill, remote, hostTag, enableNotifyCallFromStub ? nErrorCode.ToString() + "," + vecSkill.ToString() + "," : null);
					bool ret = AckInitSkill(remote, rmiContext, nErrorCode, vecSkill);
					AfterRmi(Common.AckInitSkill, RmiName_AckInitSkill, remote, hostTag, ret, startTime);
				}
				return true;
			// AckUseSkill: only an error code.
			case Common.AckUseSkill:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					int nErrorCode; Nettention.Proud.Marshaler.Read(__msg, out nErrorCode);
					core.PostCheckReadMessage(__msg, RmiName_AckUseSkill);
					uint startTime = BeforeRmi(Common.AckUseSkill, RmiName_AckUseSkill, remote, hostTag, enableNotifyCallFromStub ? nErrorCode.ToString() + "," : null);
					bool ret = AckUseSkill(remote, rmiContext, nErrorCode);
					AfterRmi(Common.AckUseSkill, RmiName_AckUseSkill, remote, hostTag, ret, startTime);
				}
				return true;
			// AckLearnSkill: error code and the single TSkill learned.
			case Common.AckLearnSkill:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					int nErrorCode; Nettention.Proud.Marshaler.Read(__msg, out nErrorCode);
					TSkill NewSkill; WelreTec.Marshaler.Read(__msg, out NewSkill);
					core.PostCheckReadMessage(__msg, RmiName_AckLearnSkill);
					uint startTime = BeforeRmi(Common.AckLearnSkill, RmiName_AckLearnSkill, remote, hostTag, enableNotifyCallFromStub ? nErrorCode.ToString() + "," + NewSkill.ToString() + "," : null);
					bool ret = AckLearnSkill(remote, rmiContext, nErrorCode, NewSkill);
					AfterRmi(Common.AckLearnSkill, RmiName_AckLearnSkill, remote, hostTag, ret, startTime);
				}
				return true;
			// AckRemoveAppearence: object id and TAppearenceData, the layout of
			// AckUpdataAppearence under its own id.
			case Common.AckRemoveAppearence:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					int nObjectID; Nettention.Proud.Marshaler.Read(__msg, out nObjectID);
					TAppearenceData AppData; WelreTec.Marshaler.Read(__msg, out AppData);
					core.PostCheckReadMessage(__msg, RmiName_AckRemoveAppearence);
					uint startTime = BeforeRmi(Common.AckRemoveAppearence, RmiName_AckRemoveAppearence, remote, hostTag, enableNotifyCallFromStub ? nObjectID.ToString() + "," + AppData.ToString() + "," : null);
					bool ret = AckRemoveAppearence(remote, rmiContext, nObjectID, AppData);
					AfterRmi(Common.AckRemoveAppearence, RmiName_AckRemoveAppearence, remote, hostTag, ret, startTime);
				}
				return true;
			// AckAttack: only an error code.
			case Common.AckAttack:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					int nErrorCode; Nettention.Proud.Marshaler.Read(__msg, out nErrorCode);
					core.PostCheckReadMessage(__msg, RmiName_AckAttack);
					uint startTime = BeforeRmi(Common.AckAttack, RmiName_AckAttack, remote, hostTag, enableNotifyCallFromStub ? nErrorCode.ToString() + "," : null);
					bool ret = AckAttack(remote, rmiContext, nErrorCode);
					AfterRmi(Common.AckAttack, RmiName_AckAttack, remote, hostTag, ret, startTime);
				}
				return true;
			// AckDamageCheck: only an error code.
			case Common.AckDamageCheck:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					int nErrorCode; Nettention.Proud.Marshaler.Read(__msg, out nErrorCode);
					core.PostCheckReadMessage(__msg, RmiName_AckDamageCheck);
					uint startTime = BeforeRmi(Common.AckDamageCheck, RmiName_AckDamageCheck, remote, hostTag, enableNotifyCallFromStub ? nErrorCode.ToString() + "," : null);
					bool ret = AckDamageCheck(remote, rmiContext, nErrorCode);
					AfterRmi(Common.AckDamageCheck, RmiName_AckDamageCheck, remote, hostTag, ret, startTime);
				}
				return true;
			// NtcStageState: one int, nStageState, passed on as a plain int rather than an enum.
			case Common.NtcStageState:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					int nStageState; Nettention.Proud.Marshaler.Read(__msg, out nStageState);
					core.PostCheckReadMessage(__msg, RmiName_NtcStageState);
					uint startTime = BeforeRmi(Common.NtcStageState, RmiName_NtcStageState, remote, hostTag, enableNotifyCallFromStub ? nStageState.ToString() + "," : null);
					bool ret = NtcStageState(remote, rmiContext, nStageState);
					AfterRmi(Common.NtcStageState, RmiName_NtcStageState, remote, hostTag, ret, startTime);
				}
				return true;
			// NtcZoneReadyToRun: one zone TID.
			case Common.NtcZoneReadyToRun:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					int nZoneTID; Nettention.Proud.Marshaler.Read(__msg, out nZoneTID);
					core.PostCheckReadMessage(__msg, RmiName_NtcZoneReadyToRun);
					uint startTime = BeforeRmi(Common.NtcZoneReadyToRun, RmiName_NtcZoneReadyToRun, remote, hostTag, enableNotifyCallFromStub ? nZoneTID.ToString() + "," : null);
					bool ret = NtcZoneReadyToRun(remote, rmiContext, nZoneTID);
					AfterRmi(Common.NtcZoneReadyToRun, RmiName_NtcZoneReadyToRun, remote, hostTag, ret, startTime);
				}
				return true;
			// NtcApplyBuff: the target id, then the TBuff applied.
			case Common.NtcApplyBuff:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					int nTargetID; Nettention.Proud.Marshaler.Read(__msg, out nTargetID);
					TBuff ApplyBuff; WelreTec.Marshaler.Read(__msg, out ApplyBuff);
					core.PostCheckReadMessage(__msg, RmiName_NtcApplyBuff);
					uint startTime = BeforeRmi(Common.NtcApplyBuff, RmiName_NtcApplyBuff, remote, hostTag, enableNotifyCallFromStub ? nTargetID.ToString() + "," + ApplyBuff.ToString() + "," : null);
					bool ret = NtcApplyBuff(remote, rmiContext, nTargetID, ApplyBuff);
					AfterRmi(Common.NtcApplyBuff, RmiName_NtcApplyBuff, remote, hostTag, ret, startTime);
				}
				return true;
			// NtcRemoveBuff: target id, transposer TID, then buff type and apply type as sbytes.
			// The two one-byte reads must stay after the two ints.
			case Common.NtcRemoveBuff:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					int nTargetID; Nettention.Proud.Marshaler.Read(__msg, out nTargetID);
					int nTransposerTID; Nettention.Proud.Marshaler.Read(__msg, out nTransposerTID);
					sbyte cBuffType; Nettention.Proud.Marshaler.Read(__msg, out cBuffType);
					sbyte cApplyType; Nettention.Proud.Marshaler.Read(__msg, out cApplyType);
					core.PostCheckReadMessage(__msg, RmiName_NtcRemoveBuff);
					uint startTime = BeforeRmi(Common.NtcRemoveBuff, RmiName_NtcRemoveBuff, remote, hostTag, enableNotifyCallFromStub ? nTargetID.ToString() + "," + nTransposerTID.ToString() + "," + cBuffType.ToString() + "," + cApplyType.ToString() + "," : null);
					bool ret = NtcRemoveBuff(remote, rmiContext, nTargetID, nTransposerTID, cBuffType, cApplyType);
					AfterRmi(Common.NtcRemoveBuff, RmiName_NtcRemoveBuff, remote, hostTag, ret, startTime);
				}
				return true;
			// AckCharDie: one object id and no error code.
			case Common.AckCharDie:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					int nObjectID; Nettention.Proud.Marshaler.Read(__msg, out nObjectID);
					core.PostCheckReadMessage(__msg, RmiName_AckCharDie);
					uint startTime = BeforeRmi(Common.AckCharDie, RmiName_AckCharDie, remote, hostTag, enableNotifyCallFromStub ? nObjectID.ToString() + "," : null);
					bool ret = AckCharDie(remote, rmiContext, nObjectID);
					AfterRmi(Common.AckCharDie, RmiName_AckCharDie, remote, hostTag, ret, startTime);
				}
				return true;
			// AckCharResurrection: error code, object id, then cRevivalNum as an sbyte, so the
			// number arrives within -128 to 127.
			case Common.AckCharResurrection:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					int nErrorCode; Nettention.Proud.Marshaler.Read(__msg, out nErrorCode);
					int nObjectID; Nettention.Proud.Marshaler.Read(__msg, out nObjectID);
					sbyte cRevivalNum; Nettention.Proud.Marshaler.Read(__msg, out cRevivalNum);
					core.PostCheckReadMessage(__msg, RmiName_AckCharResurrection);
					uint startTime = BeforeRmi(Common.AckCharResurrection, RmiName_AckCharResurrection, remote, hostTag, enableNotifyCallFromStub ? nErrorCode.ToString() + "," + nObjectID.ToString() + "," + cRevivalNum.ToString() + "," : null);
					bool ret = AckCharResurrection(remote, rmiContext, nErrorCode, nObjectID, cRevivalNum);
					AfterRmi(Common.AckCharResurrection, RmiName_AckCharResurrection, remote, hostTag, ret, startTime);
				}
				return true;
			// NtcStageClearRank: one TStageClearRank, passed on under the local name
			// StageclearRank.
			case Common.NtcStageClearRank:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					TStageClearRank StageclearRank; WelreTec.Marshaler.Read(__msg, out StageclearRank);
					core.PostCheckReadMessage(__msg, RmiName_NtcStageClearRank);
					uint startTime = BeforeRmi(Common.NtcStageClearRank, RmiName_NtcStageClearRank, remote, hostTag, enableNotifyCallFromStub ? StageclearRank.ToString() + "," : null);
					bool ret = NtcStageClearRank(remote, rmiContext, StageclearRank);
					AfterRmi(Common.NtcStageClearRank, RmiName_NtcStageClearRank, remote, hostTag, ret, startTime);
				}
				return true;
			// NtcUpdateParamIntValue1 has no object id, unlike its Value2 and Float siblings: just
			// the parameter index as a short and one int.
			case Common.NtcUpdateParamIntValue1:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					short sParamIndex; Nettention.Proud.Marshaler.Read(__msg, out sParamIndex);
					int nValue1; Nettention.Proud.Marshaler.Read(__msg, out nValue1);
					core.PostCheckReadMessage(__msg, RmiName_NtcUpdateParamIntValue1);
					uint startTime = BeforeRmi(Common.NtcUpdateParamIntValue1, RmiName_NtcUpdateParamIntValue1, remote, hostTag, enableNotifyCallFromStub ? sParamIndex.ToString() + "," + nValue1.ToString() + "," : null);
					bool ret = NtcUpdateParamIntValue1(remote, rmiContext, sParamIndex, nValue1);
					AfterRmi(Common.NtcUpdateParamIntValue1, RmiName_NtcUpdateParamIntValue1, remote, hostTag, ret, startTime);
				}
				return true;
			// NtcUpdateParamIntValue2: object id, parameter index as a short, then two ints in
			// order.
			case Common.NtcUpdateParamIntValue2:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					int nObjectID; Nettention.Proud.Marshaler.Read(__msg, out nObjectID);
					short sParamIndex; Nettention.Proud.Marshaler.Read(__msg, out sParamIndex);
					int nValue1; Nettention.Proud.Marshaler.Read(__msg, out nValue1);
					int nValue2; Nettention.Proud.Marshaler.Read(__msg, out nValue2);
					core.PostCheckReadMessage(__msg, RmiName_NtcUpdateParamIntValue2);
					uint startTime = BeforeRmi(Common.NtcUpdateParamIntValue2, RmiName_NtcUpdateParamIntValue2, remote, hostTag, enableNotifyCallFromStub ? nObjectID.ToString() + "," + sParamIndex.ToString() + "," + nValue1.ToString() + "," + nValue2.ToString() + "," : null);
					bool ret = NtcUpdateParamIntValue2(remote, rmiContext, nObjectID, sParamIndex, nValue1, nValue2);
					AfterRmi(Common.NtcUpdateParamIntValue2, RmiName_NtcUpdateParamIntValue2, remote, hostTag, ret, startTime);
				}
				return true;
			// NtcUpdateParamFloatValue1: object id, a short index, one float.
			case Common.NtcUpdateParamFloatValue1:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					int nObjectID; Nettention.Proud.Marshaler.Read(__msg, out nObjectID);
					short sParamIndex; Nettention.Proud.Marshaler.Read(__msg, out sParamIndex);
					float fValue1; Nettention.Proud.Marshaler.Read(__msg, out fValue1);
					core.PostCheckReadMessage(__msg, RmiName_NtcUpdateParamFloatValue1);
					uint startTime = BeforeRmi(Common.NtcUpdateParamFloatValue1, RmiName_NtcUpdateParamFloatValue1, remote, hostTag, enableNotifyCallFromStub ? nObjectID.ToString() + "," + sParamIndex.ToString() + "," + fValue1.ToString() + "," : null);
					bool ret = NtcUpdateParamFloatValue1(remote, rmiContext, nObjectID, sParamIndex, fValue1);
					AfterRmi(Common.NtcUpdateParamFloatValue1, RmiName_NtcUpdateParamFloatValue1, remote, hostTag, ret, startTime);
				}
				return true;
			// NtcUpdateParamFloatValue2: object id, a short index, two floats.
			case Common.NtcUpdateParamFloatValue2:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					int nObjectID; Nettention.Proud.Marshaler.Read(__msg, out nObjectID);
					short sParamIndex; Nettention.Proud.Marshaler.Read(__msg, out sParamIndex);
					float fValue1; Nettention.Proud.Marshaler.Read(__msg, out fValue1);
					float fValue2; Nettention.Proud.Marshaler.Read(__msg, out fValue2);
					core.PostCheckReadMessage(__msg, RmiName_NtcUpdateParamFloatValue2);
					uint startTime = BeforeRmi(Common.NtcUpdateParamFloatValue2, RmiName_NtcUpdateParamFloatValue2, remote, hostTag, enableNotifyCallFromStub ? nObjectID.ToString() + "," + sParamIndex.ToString() + "," + fValue1.ToString() + "," + fValue2.ToString() + "," : null);
					bool ret = NtcUpdateParamFloatValue2(remote, rmiContext, nObjectID, sParamIndex, fValue1, fValue2);
					AfterRmi(Common.NtcUpdateParamFloatValue2, RmiName_NtcUpdateParamFloatValue2, remote, hostTag, ret, startTime);
				}
				return true;
			// NtcUpdateCharacterParam names its subject by snCharacter, a 64-bit long, instead of
			// an int object id, then reads a short index and an int value.
			case Common.NtcUpdateCharacterParam:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					long snCharacter; Nettention.Proud.Marshaler.Read(__msg, out snCharacter);
					short sParamIndex; Nettention.Proud.Marshaler.Read(__msg, out sParamIndex);
					int nValue1; Nettention.Proud.Marshaler.Read(__msg, out nValue1);
					core.PostCheckReadMessage(__msg, RmiName_NtcUpdateCharacterParam);
					uint startTime = BeforeRmi(Common.NtcUpdateCharacterParam, RmiName_NtcUpdateCharacterParam, remote, hostTag, enableNotifyCallFromStub ? snCharacter.ToString() + "," + sParamIndex.ToString() + "," + nValue1.ToString() + "," : null);
					bool ret = NtcUpdateCharacterParam(remote, rmiContext, snCharacter, sParamIndex, nValue1);
					AfterRmi(Common.NtcUpdateCharacterParam, RmiName_NtcUpdateCharacterParam, remote, hostTag, ret, startTime);
				}
				return true;
			// NtcStageClearRewardItem: one List<TRewardItem>.
			case Common.NtcStageClearRewardItem:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					List<TRewardItem> vecRewardItem; WelreTec.Marshaler.Read(__msg, out vecRewardItem);
					core.PostCheckReadMessage(__msg, RmiName_NtcStageClearRewardItem);
					uint startTime = BeforeRmi(Common.NtcStageClearRewardItem, RmiName_NtcStageClearRewardItem, remote, hostTag, enableNotifyCallFromStub ? vecRewardItem.ToString() + "," : null);
					bool ret = NtcStageClearRewardItem(remote, rmiContext, vecRewardItem);
					AfterRmi(Common.NtcStageClearRewardItem, RmiName_NtcStageClearRewardItem, remote, hostTag, ret, startTime);
				}
				return true;
			// AckAcquireRewardItem: error code and the TItem received.
			case Common.AckAcquireRewardItem:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					int nErrorCode; Nettention.Proud.Marshaler.Read(__msg, out nErrorCode);
					TItem RewardItem; WelreTec.Marshaler.Read(__msg, out RewardItem);
					core.PostCheckReadMessage(__msg, RmiName_AckAcquireRewardItem);
					uint startTime = BeforeRmi(Common.AckAcquireRewardItem, RmiName_AckAcquireRewardItem, remote, hostTag, enableNotifyCallFromStub ? nErrorCode.ToString() + "," + RewardItem.ToString() + "," : null);
					bool ret = AckAcquireRewardItem(remote, rmiContext, nErrorCode, RewardItem);
					AfterRmi(Common.AckAcquireRewardItem, RmiName_AckAcquireRewardItem, remote, hostTag, ret, startTime);
				}
				return true;
			// NtcSelectRewardItem: the selecting object's id (nSelecterObjectID) and the chosen
			// slot index, both ints.
			case Common.NtcSelectRewardItem:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					int nSelecterObjectID; Nettention.Proud.Marshaler.Read(__msg, out nSelecterObjectID);
					int nSelectSlotIdx; Nettention.Proud.Marshaler.Read(__msg, out nSelectSlotIdx);
					core.PostCheckReadMessage(__msg, RmiName_NtcSelectRewardItem);
					uint startTime = BeforeRmi(Common.NtcSelectRewardItem, RmiName_NtcSelectRewardItem, remote, hostTag, enableNotifyCallFromStub ? nSelecterObjectID.ToString() + "," + nSelectSlotIdx.ToString() + "," : null);
					bool ret = NtcSelectRewardItem(remote, rmiContext, nSelecterObjectID, nSelectSlotIdx);
					AfterRmi(Common.NtcSelectRewardItem, RmiName_NtcSelectRewardItem, remote, hostTag, ret, startTime);
				}
				return true;
			// NtcUpdateObjectData: object id and its TObjectData.
			case Common.NtcUpdateObjectData:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					int nObjectID; Nettention.Proud.Marshaler.Read(__msg, out nObjectID);
					TObjectData UpdateObjectData; WelreTec.Marshaler.Read(__msg, out UpdateObjectData);
					core.PostCheckReadMessage(__msg, RmiName_NtcUpdateObjectData);
					uint startTime = BeforeRmi(Common.NtcUpdateObjectData, RmiName_NtcUpdateObjectData, remote, hostTag, enableNotifyCallFromStub ? nObjectID.ToString() + "," + UpdateObjectData.ToString() + "," : null);
					bool ret = NtcUpdateObjectData(remote, rmiContext, nObjectID, UpdateObjectData);
					AfterRmi(Common.NtcUpdateObjectData, RmiName_NtcUpdateObjectData, remote, hostTag, ret, startTime);
				}
				return true;
			// AckForcedMove2Town: error code and the new zone TID.
			case Common.AckForcedMove2Town:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					int nErrorCode; Nettention.Proud.Marshaler.Read(__msg, out nErrorCode);
					int nNewZoneTID; Nettention.Proud.Marshaler.Read(__msg, out nNewZoneTID);
					core.PostCheckReadMessage(__msg, RmiName_AckForcedMove2Town);
					uint startTime = BeforeRmi(Common.AckForcedMove2Town, RmiName_AckForcedMove2Town, remote, hostTag, enableNotifyCallFromStub ? nErrorCode.ToString() + "," + nNewZoneTID.ToString() + "," : null);
					bool ret = AckForcedMove2Town(remote, rmiContext, nErrorCode, nNewZoneTID);
					AfterRmi(Common.AckForcedMove2Town, RmiName_AckForcedMove2Town, remote, hostTag, ret, startTime);
				}
				return true;
			// NtcStartItemCoolTime: the item subtype as an sbyte, then the cool time as an int.
			// NtcEndItemCoolTime sends the subtype alone.
			case Common.NtcStartItemCoolTime:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					sbyte cSubType; Nettention.Proud.Marshaler.Read(__msg, out cSubType);
					int nCoolTime; Nettention.Proud.Marshaler.Read(__msg, out nCoolTime);
					core.PostCheckReadMessage(__msg, RmiName_NtcStartItemCoolTime);
					uint startTime = BeforeRmi(Common.NtcStartItemCoolTime, RmiName_NtcStartItemCoolTime, remote, hostTag, enableNotifyCallFromStub ? cSubType.ToString() + "," + nCoolTime.ToString() + "," : null);
					bool ret = NtcStartItemCoolTime(remote, rmiContext, cSubType, nCoolTime);
					AfterRmi(Common.NtcStartItemCoolTime, RmiName_NtcStartItemCoolTime, remote, hostTag, ret, startTime);
				}
				return true;
			// NtcEndItemCoolTime: the sbyte subtype only.
			case Common.NtcEndItemCoolTime:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					sbyte cSubType; Nettention.Proud.Marshaler.Read(__msg, out cSubType);
					core.PostCheckReadMessage(__msg, RmiName_NtcEndItemCoolTime);
					uint startTime = BeforeRmi(Common.NtcEndItemCoolTime, RmiName_NtcEndItemCoolTime, remote, hostTag, enableNotifyCallFromStub ? cSubType.ToString() + "," : null);
					bool ret = NtcEndItemCoolTime(remote, rmiContext, cSubType);
					AfterRmi(Common.NtcEndItemCoolTime, RmiName_NtcEndItemCoolTime, remote, hostTag, ret, startTime);
				}
				return true;
			// NtcOverLimitTime: one int, nWaitSeconds.
			case Common.NtcOverLimitTime:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					int nWaitSeconds; Nettention.Proud.Marshaler.Read(__msg, out nWaitSeconds);
					core.PostCheckReadMessage(__msg, RmiName_NtcOverLimitTime);
					uint startTime = BeforeRmi(Common.NtcOverLimitTime, RmiName_NtcOverLimitTime, remote, hostTag, enableNotifyCallFromStub ? nWaitSeconds.ToString() + "," : null);
					bool ret = NtcOverLimitTime(remote, rmiContext, nWaitSeconds);
					AfterRmi(Common.NtcOverLimitTime, RmiName_NtcOverLimitTime, remote, hostTag, ret, startTime);
				}
				return true;
			// AckQuickSlotUpdate: error code and one TQuickSlot.
			case Common.AckQuickSlotUpdate:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					int nErrorCode; Nettention.Proud.Marshaler.Read(__msg, out nErrorCode);
					TQuickSlot QuickSlot; WelreTec.Marshaler.Read(__msg, out QuickSlot);
					core.PostCheckReadMessage(__msg, RmiName_AckQuickSlotUpdate);
					uint startTime = BeforeRmi(Common.AckQuickSlotUpdate, RmiName_AckQuickSlotUpdate, remote, hostTag, enableNotifyCallFromStub ? nErrorCode.ToString() + "," + QuickSlot.ToString() + "," : null);
					bool ret = AckQuickSlotUpdate(remote, rmiContext, nErrorCode, QuickSlot);
					AfterRmi(Common.AckQuickSlotUpdate, RmiName_AckQuickSlotUpdate, remote, hostTag, ret, startTime);
				}
				return true;
			// AckQuickSlotUpdateAll: error code and the whole List<TQuickSlot>.
			case Common.AckQuickSlotUpdateAll:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					int nErrorCode; Nettention.Proud.Marshaler.Read(__msg, out nErrorCode);
					List<TQuickSlot> vecQuickSlot; WelreTec.Marshaler.Read(__msg, out vecQuickSlot);
					core.PostCheckReadMessage(__msg, RmiName_AckQuickSlotUpdateAll);
					uint startTime = BeforeRmi(Common.AckQuickSlotUpdateAll, RmiName_AckQuickSlotUpdateAll, remote, hostTag, enableNotifyCallFromStub ? nErrorCode.ToString() + "," + vecQuickSlot.ToString() + "," : null);
					bool ret = AckQuickSlotUpdateAll(remote, rmiContext, nErrorCode, vecQuickSlot);
					AfterRmi(Common.AckQuickSlotUpdateAll, RmiName_AckQuickSlotUpdateAll, remote, hostTag, ret, startTime);
				}
				return true;
			// NtcJoinerSkillData: a List<int> of learned skills, read by WelreTec.Marshaler even
			// though its items are plain ints.
			case Common.NtcJoinerSkillData:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					List<int> vecLearnedSkill; WelreTec.Marshaler.Read(__msg, out vecLearnedSkill);
					core.PostCheckReadMessage(__msg, RmiName_NtcJoinerSkillData);
					uint startTime = BeforeRmi(Common.NtcJoinerSkillData, RmiName_NtcJoinerSkillData, remote, hostTag, enableNotifyCallFromStub ? vecLearnedSkill.ToString() + "," : null);
					bool ret = NtcJoinerSkillData(remote, rmiContext, vecLearnedSkill);
					AfterRmi(Common.NtcJoinerSkillData, RmiName_NtcJoinerSkillData, remote, hostTag, ret, startTime);
				}
				return true;
			// AckForcedZoneClear: only an error code.
			case Common.AckForcedZoneClear:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					int nErrorCode; Nettention.Proud.Marshaler.Read(__msg, out nErrorCode);
					core.PostCheckReadMessage(__msg, RmiName_AckForcedZoneClear);
					uint startTime = BeforeRmi(Common.AckForcedZoneClear, RmiName_AckForcedZoneClear, remote, hostTag, enableNotifyCallFromStub ? nErrorCode.ToString() + "," : null);
					bool ret = AckForcedZoneClear(remote, rmiContext, nErrorCode);
					AfterRmi(Common.AckForcedZoneClear, RmiName_AckForcedZoneClear, remote, hostTag, ret, startTime);
				}
				return true;
			// UpdateStatusParamIndexWithStatusTID makes five reads: object id, transposer TID,
			// buff type as an sbyte, parameter index as an int, then the float value. The one-byte
			// read sits between ints.
			case Common.UpdateStatusParamIndexWithStatusTID:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					int nObjectID; Nettention.Proud.Marshaler.Read(__msg, out nObjectID);
					int nTransposerTID; Nettention.Proud.Marshaler.Read(__msg, out nTransposerTID);
					sbyte cBuffType; Nettention.Proud.Marshaler.Read(__msg, out cBuffType);
					int nParamIndex; Nettention.Proud.Marshaler.Read(__msg, out nParamIndex);
					float fValue; Nettention.Proud.Marshaler.Read(__msg, out fValue);
					core.PostCheckReadMessage(__msg, RmiName_UpdateStatusParamIndexWithStatusTID);
					uint startTime = BeforeRmi(Common.UpdateStatusParamIndexWithStatusTID, RmiName_UpdateStatusParamIndexWithStatusTID, remote, hostTag, enableNotifyCallFromStub ? nObjectID.ToString() + "," + nTransposerTID.ToString() + "," + cBuffType.ToString() + "," + nParamIndex.ToString() + "," + fValue.ToString() + "," : null);
					bool ret = UpdateStatusParamIndexWithStatusTID(remote, rmiContext, nObjectID, nTransposerTID, cBuffType, nParamIndex, fValue);
					AfterRmi(Common.UpdateStatusParamIndexWithStatusTID, RmiName_UpdateStatusParamIndexWithStatusTID, remote, hostTag, ret, startTime);
				}
				return true;
			// NtcUpdateParamIntValue1WithStatusTID: object id, status TID, a short parameter
			// index, then one int value.
			case Common.NtcUpdateParamIntValue1WithStatusTID:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					int nObjectID; Nettention.Proud.Marshaler.Read(__msg, out nObjectID);
					int nStatusTID; Nettention.Proud.Marshaler.Read(__msg, out nStatusTID);
					short sParamIndex; Nettention.Proud.Marshaler.Read(__msg, out sParamIndex);
					int nValue1; Nettention.Proud.Marshaler.Read(__msg, out nValue1);
					core.PostCheckReadMessage(__msg, RmiName_NtcUpdateParamIntValue1WithStatusTID);
					uint startTime = BeforeRmi(Common.NtcUpdateParamIntValue1WithStatusTID, RmiName_NtcUpdateParamIntValue1WithStatusTID, remote, hostTag, enableNotifyCallFromStub ? nObjectID.ToString() + "," + nStatusTID.ToString() + "," + sParamIndex.ToString() + "," + nValue1.ToString() + "," : null);
					bool ret = NtcUpdateParamIntValue1WithStatusTID(remote, rmiContext, nObjectID, nStatusTID, sParamIndex, nValue1);
					AfterRmi(Common.NtcUpdateParamIntValue1WithStatusTID, RmiName_NtcUpdateParamIntValue1WithStatusTID, remote, hostTag, ret, startTime);
				}
				return true;
			// NtcSpecificMessage: an sbyte type, a string, then two ints, nFirstValue before
			// nSecondValue.
			case Common.NtcSpecificMessage:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					sbyte cType; Nettention.Proud.Marshaler.Read(__msg, out cType);
					string strMessage; Nettention.Proud.Marshaler.Read(__msg, out strMessage);
					int nFirstValue; Nettention.Proud.Marshaler.Read(__msg, out nFirstValue);
					int nSecondValue; Nettention.Proud.Marshaler.Read(__msg, out nSecondValue);
					core.PostCheckReadMessage(__msg, RmiName_NtcSpecificMessage);
					uint startTime = BeforeRmi(Common.NtcSpecificMessage, RmiName_NtcSpecificMessage, remote, hostTag, enableNotifyCallFromStub ? cType.ToString() + "," + strMessage.ToString() + "," + nFirstValue.ToString() + "," + nSecondValue.ToString() + "," : null);
					bool ret = NtcSpecificMessage(remote, rmiContext, cType, strMessage, nFirstValue, nSecondValue);
					AfterRmi(Common.NtcSpecificMessage, RmiName_NtcSpecificMessage, remote, hostTag, ret, startTime);
				}
				return true;
			// AckObjectChangeState: error code, object id, then sObjectSubState as a short.
			case Common.AckObjectChangeState:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					int nErrorCode; Nettention.Proud.Marshaler.Read(__msg, out nErrorCode);
					int nObjectID; Nettention.Proud.Marshaler.Read(__msg, out nObjectID);
					short sObjectSubState; Nettention.Proud.Marshaler.Read(__msg, out sObjectSubState);
					core.PostCheckReadMessage(__msg, RmiName_AckObjectChangeState);
					uint startTime = BeforeRmi(Common.AckObjectChangeState, RmiName_AckObjectChangeState, remote, hostTag, enableNotifyCallFromStub ? nErrorCode.ToString() + "," + nObjectID.ToString() + "," + sObjectSubState.ToString() + "," : null);
					bool ret = AckObjectChangeState(remote, rmiContext, nErrorCode, nObjectID, sObjectSubState);
					AfterRmi(Common.AckObjectChangeState, RmiName_AckObjectChangeState, remote, hostTag, ret, startTime);
				}
				return true;
			// AckFriendsInfoKaTok: error code and a List<TBuddy>; AckFriendsInfoBuddy has the same
			// layout under another id.
			case Common.AckFriendsInfoKaTok:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					int nErrorCode; Nettention.Proud.Marshaler.Read(__msg, out nErrorCode);
					List<TBuddy> vecTotalFriend; WelreTec.Marshaler.Read(__msg, out vecTotalFriend);
					core.PostCheckReadMessage(__msg, RmiName_AckFriendsInfoKaTok);
					uint startTime = BeforeRmi(Common.AckFriendsInfoKaTok, RmiName_AckFriendsInfoKaTok, remote, hostTag, enableNotifyCallFromStub ? nErrorCode.ToString() + "," + vecTotalFriend.ToString() + "," : null);
					bool ret = AckFriendsInfoKaTok(remote, rmiContext, nErrorCode, vecTotalFriend);
					AfterRmi(Common.AckFriendsInfoKaTok, RmiName_AckFriendsInfoKaTok, remote, hostTag, ret, startTime);
				}
				return true;
			// AckFriendsInfoBuddy: error code and a List<TBuddy>.
			case Common.AckFriendsInfoBuddy:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					int nErrorCode; Nettention.Proud.Marshaler.Read(__msg, out nErrorCode);
					List<TBuddy> vecTotalFriend; WelreTec.Marshaler.Read(__msg, out vecTotalFriend);
					core.PostCheckReadMessage(__msg, RmiName_AckFriendsInfoBuddy);
					uint startTime = BeforeRmi(Common.AckFriendsInfoBuddy, RmiName_AckFriendsInfoBuddy, remote, hostTag, enableNotifyCallFromStub ? nErrorCode.ToString() + "," + vecTotalFriend.ToString() + "," : null);
					bool ret = AckFriendsInfoBuddy(remote, rmiContext, nErrorCode, vecTotalFriend);
					AfterRmi(Common.AckFriendsInfoBuddy, RmiName_AckFriendsInfoBuddy, remote, hostTag, ret, startTime);
				}
				return true;
			// AckPrevWeekScore: error code and a List<TFriendScore>.
			case Common.AckPrevWeekScore:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					int nErrorCode; Nettention.Proud.Marshaler.Read(__msg, out nErrorCode);
					List<TFriendScore> vecFriendScore; WelreTec.Marshaler.Read(__msg, out vecFriendScore);
					core.PostCheckReadMessage(__msg, RmiName_AckPrevWeekScore);
					uint startTime = BeforeRmi(Common.AckPrevWeekScore, RmiName_AckPrevWeekScore, remote, hostTag, enableNotifyCallFromStub ? nErrorCode.ToString() + "," + vecFriendScore.ToString() + "," : null);
					bool ret = AckPrevWeekScore(remote, rmiContext, nErrorCode, vecFriendScore);
					AfterRmi(Common.AckPrevWeekScore, RmiName_AckPrevWeekScore, remote, hostTag, ret, startTime);
				}
				return true;
			// NtcStartHeart: nRemainTime, then nHeart, both ints, with no error code before them.
			case Common.NtcStartHeart:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					int nRemainTime; Nettention.Proud.Marshaler.Read(__msg, out nRemainTime);
					int nHeart; Nettention.Proud.Marshaler.Read(__msg, out nHeart);
					core.PostCheckReadMessage(__msg, RmiName_NtcStartHeart);
					uint startTime = BeforeRmi(Common.NtcStartHeart, RmiName_NtcStartHeart, remote, hostTag, enableNotifyCallFromStub ? nRemainTime.ToString() + "," + nHeart.ToString() + "," : null);
					bool ret = NtcStartHeart(remote, rmiContext, nRemainTime, nHeart);
					AfterRmi(Common.NtcStartHeart, RmiName_NtcStartHeart, remote, hostTag, ret, startTime);
				}
				return true;
			// AckSendHeart: error code, the receiver's user id as a string, then nRemainTime.
			case Common.AckSendHeart:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					int nErrorCode; Nettention.Proud.Marshaler.Read(__msg, out nErrorCode);
					string strReceiveUserID; Nettention.Proud.Marshaler.Read(__msg, out strReceiveUserID);
					int nRemainTime; Nettention.Proud.Marshaler.Read(__msg, out nRemainTime);
					core.PostCheckReadMessage(__msg, RmiName_AckSendHeart);
					uint startTime = BeforeRmi(Common.AckSendHeart, RmiName_AckSendHeart, remote, hostTag, enableNotifyCallFromStub ? nErrorCode.ToString() + "," + strReceiveUserID.ToString() + "," + nRemainTime.ToString() + "," : null);
					bool ret = AckSendHeart(remote, rmiContext, nErrorCode, strReceiveUserID, nRemainTime);
					AfterRmi(Common.AckSendHeart, RmiName_AckSendHeart, remote, hostTag, ret, startTime);
				}
				return true;
			// AckHeartPostInfo: error code and a List<THeartPostInfo>.
			case Common.AckHeartPostInfo:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					int nErrorCode; Nettention.Proud.Marshaler.Read(__msg, out nErrorCode);
					List<THeartPostInfo> vecHeartPostInfo; WelreTec.Marshaler.Read(__msg, out vecHeartPostInfo);
					core.PostCheckReadMessage(__msg, RmiName_AckHeartPostInfo);
					uint startTime = BeforeRmi(Common.AckHeartPostInfo, RmiName_AckHeartPostInfo, remote, hostTag, enableNotifyCallFromStub ? nErrorCode.ToString() + "," + vecHeartPostInfo.ToString() + "," : null);
					bool ret = AckHeartPostInfo(remote, rmiContext, nErrorCode, vecHeartPostInfo);
					AfterRmi(Common.AckHeartPostInfo, RmiName_AckHeartPostInfo, remote, hostTag, ret, startTime);
				}
				return true;
			// AckGetHeartToPost: error code and the 64-bit llHeartUUID.
			case Common.AckGetHeartToPost:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					int nErrorCode; Nettention.Proud.Marshaler.Read(__msg, out nErrorCode);
					long llHeartUUID; Nettention.Proud.Marshaler.Read(__msg, out llHeartUUID);
					core.PostCheckReadMessage(__msg, RmiName_AckGetHeartToPost);
					uint startTime = BeforeRmi(Common.AckGetHeartToPost, RmiName_AckGetHeartToPost, remote, hostTag, enableNotifyCallFromStub ? nErrorCode.ToString() + "," + llHeartUUID.ToString() + "," : null);
					bool ret = AckGetHeartToPost(remote, rmiContext, nErrorCode, llHeartUUID);
					AfterRmi(Common.AckGetHeartToPost, RmiName_AckGetHeartToPost, remote, hostTag, ret, startTime);
				}
				return true;
			// AckGetAllHeartToPost: only an error code, with no list of what was taken.
			case Common.AckGetAllHeartToPost:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					int nErrorCode; Nettention.Proud.Marshaler.Read(__msg, out nErrorCode);
					core.PostCheckReadMessage(__msg, RmiName_AckGetAllHeartToPost);
					uint startTime = BeforeRmi(Common.AckGetAllHeartToPost, RmiName_AckGetAllHeartToPost, remote, hostTag, enableNotifyCallFromStub ? nErrorCode.ToString() + "," : null);
					bool ret = AckGetAllHeartToPost(remote, rmiContext, nErrorCode);
					AfterRmi(Common.AckGetAllHeartToPost, RmiName_AckGetAllHeartToPost, remote, hostTag, ret, startTime);
				}
				return true;
			// AckInValidFriendInfo: error code and a List<string> of user ids, read by
			// WelreTec.Marshaler.
			case Common.AckInValidFriendInfo:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					int nErrorCode; Nettention.Proud.Marshaler.Read(__msg, out nErrorCode);
					List<string> vecInValidUserIDs; WelreTec.Marshaler.Read(__msg, out vecInValidUserIDs);
					core.PostCheckReadMessage(__msg, RmiName_AckInValidFriendInfo);
					uint startTime = BeforeRmi(Common.AckInValidFriendInfo, RmiName_AckInValidFriendInfo, remote, hostTag, enableNotifyCallFromStub ? nErrorCode.ToString() + "," + vecInValidUserIDs.ToString() + "," : null);
					bool ret = AckInValidFriendInfo(remote, rmiContext, nErrorCode, vecInValidUserIDs);
					AfterRmi(Common.AckInValidFriendInfo, RmiName_AckInValidFriendInfo, remote, hostTag, ret, startTime);
				}
				return true;
			// AckInviteFriend: error code, the friend's user id, then nInviteNum.
			case Common.AckInviteFriend:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					int nErrorCode; Nettention.Proud.Marshaler.Read(__msg, out nErrorCode);
					string strFriendUserID; Nettention.Proud.Marshaler.Read(__msg, out strFriendUserID);
					int nInviteNum; Nettention.Proud.Marshaler.Read(__msg, out nInviteNum);
					core.PostCheckReadMessage(__msg, RmiName_AckInviteFriend);
					uint startTime = BeforeRmi(Common.AckInviteFriend, RmiName_AckInviteFriend, remote, hostTag, enableNotifyCallFromStub ? nErrorCode.ToString() + "," + strFriendUserID.ToString() + "," + nInviteNum.ToString() + "," : null);
					bool ret = AckInviteFriend(remote, rmiContext, nErrorCode, strFriendUserID, nInviteNum);
					AfterRmi(Common.AckInviteFriend, RmiName_AckInviteFriend, remote, hostTag, ret, startTime);
				}
				return true;
			// AckUpdateMessageBlock: error code, user id, platform code, nickname, then a bool.
			// AckUpdateProfilePicture and AckUpdatePresentBlock use the same five-field order.
			case Common.AckUpdateMessageBlock:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					int nErrorCode; Nettention.Proud.Marshaler.Read(__msg, out nErrorCode);
					string strUserID; Nettention.Proud.Marshaler.Read(__msg, out strUserID);
					int nPlatformCode; Nettention.Proud.Marshaler.Read(__msg, out nPlatformCode);
					string strNickname; Nettention.Proud.Marshaler.Read(__msg, out strNickname);
					bool bMessageBlock; Nettention.Proud.Marshaler.Read(__msg, out bMessageBlock);
					core.PostCheckReadMessage(__msg, RmiName_AckUpdateMessageBlock);
					uint startTime = BeforeRmi(Common.AckUpdateMessageBlock, RmiName_AckUpdateMessageBlock, remote, hostTag, enableNotifyCallFromStub ? nErrorCode.ToString() + "," + strUserID.ToString() + "," + nPlatformCode.ToString() + "," + strNickname.ToString() + "," + bMessageBlock.ToString() + "," : null);
					bool ret = AckUpdateMessageBlock(remote, rmiContext, nErrorCode, strUserID, nPlatformCode, strNickname, bMessageBlock);
					AfterRmi(Common.AckUpdateMessageBlock, RmiName_AckUpdateMessageBlock, remote, hostTag, ret, startTime);
				}
				return true;
			// AckBuyItem: error code, the TItem, cBuyType as an sbyte, then nResultMoney as an
			// int.
			case Common.AckBuyItem:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					int nErrorCode; Nettention.Proud.Marshaler.Read(__msg, out nErrorCode);
					TItem Item; WelreTec.Marshaler.Read(__msg, out Item);
					sbyte cBuyType; Nettention.Proud.Marshaler.Read(__msg, out cBuyType);
					int nResultMoney; Nettention.Proud.Marshaler.Read(__msg, out nResultMoney);
					core.PostCheckReadMessage(__msg, RmiName_AckBuyItem);
					uint startTime = BeforeRmi(Common.AckBuyItem, RmiName_AckBuyItem, remote, hostTag, enableNotifyCallFromStub ? nErrorCode.ToString() + "," + Item.ToString() + "," + cBuyType.ToString() + "," + nResultMoney.ToString() + "," : null);
					bool ret = AckBuyItem(remote, rmiContext, nErrorCode, Item, cBuyType, nResultMoney);
					AfterRmi(Common.AckBuyItem, RmiName_AckBuyItem, remote, hostTag, ret, startTime);
				}
				return true;
			// AckSellItem: error code, the 64-bit item UUID, the count sold, then nResultMoney.
			case Common.AckSellItem:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					int nErrorCode; Nettention.Proud.Marshaler.Read(__msg, out nErrorCode);
					long llItemUUID; Nettention.Proud.Marshaler.Read(__msg, out llItemUUID);
					int nItemCount; Nettention.Proud.Marshaler.Read(__msg, out nItemCount);
					int nResultMoney; Nettention.Proud.Marshaler.Read(__msg, out nResultMoney);
					core.PostCheckReadMessage(__msg, RmiName_AckSellItem);
					uint startTime = BeforeRmi(Common.AckSellItem, RmiName_AckSellItem, remote, hostTag, enableNotifyCallFromStub ? nErrorCode.ToString() + "," + llItemUUID.ToString() + "," + nItemCount.ToString() + "," + nResultMoney.ToString() + "," : null);
					bool ret = AckSellItem(remote, rmiContext, nErrorCode, llItemUUID, nItemCount, nResultMoney);
					AfterRmi(Common.AckSellItem, RmiName_AckSellItem, remote, hostTag, ret, startTime);
				}
				return true;
			// NtcResultPoint puts an error code before its TResultPoint; NtcBestPoint sends the
			// TResultPoint alone.
			case Common.NtcResultPoint:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					int nErrorCode; Nettention.Proud.Marshaler.Read(__msg, out nErrorCode);
					TResultPoint ResultPoint; WelreTec.Marshaler.Read(__msg, out ResultPoint);
					core.PostCheckReadMessage(__msg, RmiName_NtcResultPoint);
					uint startTime = BeforeRmi(Common.NtcResultPoint, RmiName_NtcResultPoint, remote, hostTag, enableNotifyCallFromStub ? nErrorCode.ToString() + "," + ResultPoint.ToString() + "," : null);
					bool ret = NtcResultPoint(remote, rmiContext, nErrorCode, ResultPoint);
					AfterRmi(Common.NtcResultPoint, RmiName_NtcResultPoint, remote, hostTag, ret, startTime);
				}
				return true;
			// NtcBestPoint: one TResultPoint.
			case Common.NtcBestPoint:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					TResultPoint ResultPoint; WelreTec.Marshaler.Read(__msg, out ResultPoint);
					core.PostCheckReadMessage(__msg, RmiName_NtcBestPoint);
					uint startTime = BeforeRmi(Common.NtcBestPoint, RmiName_NtcBestPoint, remote, hostTag, enableNotifyCallFromStub ? ResultPoint.ToString() + "," : null);
					bool ret = NtcBestPoint(remote, rmiContext, ResultPoint);
					AfterRmi(Common.NtcBestPoint, RmiName_NtcBestPoint, remote, hostTag, ret, startTime);
				}
				return true;
			// AckWaitRoomInvite: error code and the invited friend's user id.
			case Common.AckWaitRoomInvite:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					int nErrorCode; Nettention.Proud.Marshaler.Read(__msg, out nErrorCode);
					string strFriendUserID; Nettention.Proud.Marshaler.Read(__msg, out strFriendUserID);
					core.PostCheckReadMessage(__msg, RmiName_AckWaitRoomInvite);
					uint startTime = BeforeRmi(Common.AckWaitRoomInvite, RmiName_AckWaitRoomInvite, remote, hostTag, enableNotifyCallFromStub ? nErrorCode.ToString() + "," + strFriendUserID.ToString() + "," : null);
					bool ret = AckWaitRoomInvite(remote, rmiContext, nErrorCode, strFriendUserID);
					AfterRmi(Common.AckWaitRoomInvite, RmiName_AckWaitRoomInvite, remote, hostTag, ret, startTime);
				}
				return true;
			// NtcWaitRoomInvite: the inviter's nickname, the server index as a short, the start
			// zone TID, then the stage TID.
			case Common.NtcWaitRoomInvite:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					string strInvitorNick; Nettention.Proud.Marshaler.Read(__msg, out strInvitorNick);
					short sGameServerIndex; Nettention.Proud.Marshaler.Read(__msg, out sGameServerIndex);
					int nStartZoneTID; Nettention.Proud.Marshaler.Read(__msg, out nStartZoneTID);
					int nStageTID; Nettention.Proud.Marshaler.Read(__msg, out nStageTID);
					core.PostCheckReadMessage(__msg, RmiName_NtcWaitRoomInvite);
					uint startTime = BeforeRmi(Common.NtcWaitRoomInvite, RmiName_NtcWaitRoomInvite, remote, hostTag, enableNotifyCallFromStub ? strInvitorNick.ToString() + "," + sGameServerIndex.ToString() + "," + nStartZoneTID.ToString() + "," + nStageTID.ToString() + "," : null);
					bool ret = NtcWaitRoomInvite(remote, rmiContext, strInvitorNick, sGameServerIndex, nStartZoneTID, nStageTID);
					AfterRmi(Common.NtcWaitRoomInvite, RmiName_NtcWaitRoomInvite, remote, hostTag, ret, startTime);
				}
				return true;
			// AckReadyDungeon: error code and cReadySeconds as an sbyte, so the count arrives
			// within -128 to 127.
			case Common.AckReadyDungeon:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					int nErrorCode; Nettention.Proud.Marshaler.Read(__msg, out nErrorCode);
					sbyte cReadySeconds; Nettention.Proud.Marshaler.Read(__msg, out cReadySeconds);
					core.PostCheckReadMessage(__msg, RmiName_AckReadyDungeon);
					uint startTime = BeforeRmi(Common.AckReadyDungeon, RmiName_AckReadyDungeon, remote, hostTag, enableNotifyCallFromStub ? nErrorCode.ToString() + "," + cReadySeconds.ToString() + "," : null);
					bool ret = AckReadyDungeon(remote, rmiContext, nErrorCode, cReadySeconds);
					AfterRmi(Common.AckReadyDungeon, RmiName_AckReadyDungeon, remote, hostTag, ret, startTime);
				}
				return true;
			// AckChangeCharacter: error code and cJobID as an sbyte.
			case Common.AckChangeCharacter:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					int nErrorCode; Nettention.Proud.Marshaler.Read(__msg, out nErrorCode);
					sbyte cJobID; Nettention.Proud.Marshaler.Read(__msg, out cJobID);
					core.PostCheckReadMessage(__msg, RmiName_AckChangeCharacter);
					uint startTime = BeforeRmi(Common.AckChangeCharacter, RmiName_AckChangeCharacter, remote, hostTag, enableNotifyCallFromStub ? nErrorCode.ToString() + "," + cJobID.ToString() + "," : null);
					bool ret = AckChangeCharacter(remote, rmiContext, nErrorCode, cJobID);
					AfterRmi(Common.AckChangeCharacter, RmiName_AckChangeCharacter, remote, hostTag, ret, startTime);
				}
				return true;
			// NtcChangeCharacter: one TCharacterElement.
			case Common.NtcChangeCharacter:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					TCharacterElement ChangeCharacter; WelreTec.Marshaler.Read(__msg, out ChangeCharacter);
					core.PostCheckReadMessage(__msg, RmiName_NtcChangeCharacter);
					uint startTime = BeforeRmi(Common.NtcChangeCharacter, RmiName_NtcChangeCharacter, remote, hostTag, enableNotifyCallFromStub ? ChangeCharacter.ToString() + "," : null);
					bool ret = NtcChangeCharacter(remote, rmiContext, ChangeCharacter);
					AfterRmi(Common.NtcChangeCharacter, RmiName_NtcChangeCharacter, remote, hostTag, ret, startTime);
				}
				return true;
			// AckGetWaitroomJoinerState: error code and the List<TCharacterElement> of joiners,
			// the same list AckJoinWaitRoom carries.
			case Common.AckGetWaitroomJoinerState:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					int nErrorCode; Nettention.Proud.Marshaler.Read(__msg, out nErrorCode);
					List<TCharacterElement> vecJoinerInfo; WelreTec.Marshaler.Read(__msg, out vecJoinerInfo);
					core.PostCheckReadMessage(__msg, RmiName_AckGetWaitroomJoinerState);
					uint startTime = BeforeRmi(Common.AckGetWaitroomJoinerState, RmiName_AckGetWaitroomJoinerState, remote, hostTag, enableNotifyCallFromStub ? nErrorCode.ToString() + "," + vecJoinerInfo.ToString() + "," : null);
					bool ret = AckGetWaitroomJoinerState(remote, rmiContext, nErrorCode, vecJoinerInfo);
					AfterRmi(Common.AckGetWaitroomJoinerState, RmiName_AckGetWaitroomJoinerState, remote, hostTag, ret, startTime);
				}
				return true;
			// ReturnToMyWaitroom: one int, nWaitroomUID.
			case Common.ReturnToMyWaitroom:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					int nWaitroomUID; Nettention.Proud.Marshaler.Read(__msg, out nWaitroomUID);
					core.PostCheckReadMessage(__msg, RmiName_ReturnToMyWaitroom);
					uint startTime = BeforeRmi(Common.ReturnToMyWaitroom, RmiName_ReturnToMyWaitroom, remote, hostTag, enableNotifyCallFromStub ? nWaitroomUID.ToString() + "," : null);
					bool ret = ReturnToMyWaitroom(remote, rmiContext, nWaitroomUID);
					AfterRmi(Common.ReturnToMyWaitroom, RmiName_ReturnToMyWaitroom, remote, hostTag, ret, startTime);
				}
				return true;
			// AckRemainTimeInitWeekScore: one int, nRemainSecond, with no error code.
			case Common.AckRemainTimeInitWeekScore:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					int nRemainSecond; Nettention.Proud.Marshaler.Read(__msg, out nRemainSecond);
					core.PostCheckReadMessage(__msg, RmiName_AckRemainTimeInitWeekScore);
					uint startTime = BeforeRmi(Common.AckRemainTimeInitWeekScore, RmiName_AckRemainTimeInitWeekScore, remote, hostTag, enableNotifyCallFromStub ? nRemainSecond.ToString() + "," : null);
					bool ret = AckRemainTimeInitWeekScore(remote, rmiContext, nRemainSecond);
					AfterRmi(Common.AckRemainTimeInitWeekScore, RmiName_AckRemainTimeInitWeekScore, remote, hostTag, ret, startTime);
				}
				return true;
			// NtcFirstLoginAfterInitWeekScore has no arguments. When notification is on, the text
			// is the empty string rather than null, and PostCheckReadMessage runs right after the
			// id.
			case Common.NtcFirstLoginAfterInitWeekScore:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					core.PostCheckReadMessage(__msg, RmiName_NtcFirstLoginAfterInitWeekScore);
					uint startTime = BeforeRmi(Common.NtcFirstLoginAfterInitWeekScore, RmiName_NtcFirstLoginAfterInitWeekScore, remote, hostTag, enableNotifyCallFromStub ? "" : null);
					bool ret = NtcFirstLoginAfterInitWeekScore(remote, rmiContext);
					AfterRmi(Common.NtcFirstLoginAfterInitWeekScore, RmiName_NtcFirstLoginAfterInitWeekScore, remote, hostTag, ret, startTime);
				}
				return true;
			// AckAttendanceReward: only an error code.
			case Common.AckAttendanceReward:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					int nErrorCode; Nettention.Proud.Marshaler.Read(__msg, out nErrorCode);
					core.PostCheckReadMessage(__msg, RmiName_AckAttendanceReward);
					uint startTime = BeforeRmi(Common.AckAttendanceReward, RmiName_AckAttendanceReward, remote, hostTag, enableNotifyCallFromStub ? nErrorCode.ToString() + "," : null);
					bool ret = AckAttendanceReward(remote, rmiContext, nErrorCode);
					AfterRmi(Common.AckAttendanceReward, RmiName_AckAttendanceReward, remote, hostTag, ret, startTime);
				}
				return true;
			// AckReLoginDungeon is the widest read here: error code, TClient, a
			// List<TCharacterDataEx> of members, the TStage, then a List<TNpcDataEx>. Each read
			// starts where the previous one stopped.
			case Common.AckReLoginDungeon:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					int nErrorCode; Nettention.Proud.Marshaler.Read(__msg, out nErrorCode);
					TClient ClientInfo; WelreTec.Marshaler.Read(__msg, out ClientInfo);
					List<TCharacterDataEx> vecMemberInfo; WelreTec.Marshaler.Read(__msg, out vecMemberInfo);
					TStage stage; WelreTec.Marshaler.Read(__msg, out stage);
					List<TNpcDataEx> vecNpc; WelreTec.Marshaler.Read(__msg, out vecNpc);
					core.PostCheckReadMessage(__msg, RmiName_AckReLoginDungeon);
					uint startTime = BeforeRmi(Common.AckReLoginDungeon, RmiName_AckReLoginDungeon, remote, hostTag, enableNotifyCallFromStub ? nErrorCode.ToString() + "," + ClientInfo.ToString() + "," + vecMemberInfo.ToString() + "," + stage.ToString() + "," + vecNpc.ToString() + "," : null);
					bool ret = AckReLoginDungeon(remote, rmiContext, nErrorCode, ClientInfo, vecMemberInfo, stage, vecNpc);
					AfterRmi(Common.AckReLoginDungeon, RmiName_AckReLoginDungeon, remote, hostTag, ret, startTime);
				}
				return true;
			// AckReLoginLobby: error code, TClient, a List<TCharacterElement> of joiners, then the
			// wait room's TStage.
			case Common.AckReLoginLobby:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					int nErrorCode; Nettention.Proud.Marshaler.Read(__msg, out nErrorCode);
					TClient ClientInfo; WelreTec.Marshaler.Read(__msg, out ClientInfo);
					List<TCharacterElement> vecJoinerInfo; WelreTec.Marshaler.Read(__msg, out vecJoinerInfo);
					TStage WaitRoomInfo; WelreTec.Marshaler.Read(__msg, out WaitRoomInfo);
					core.PostCheckReadMessage(__msg, RmiName_AckReLoginLobby);
					uint startTime = BeforeRmi(Common.AckReLoginLobby, RmiName_AckReLoginLobby, remote, hostTag, enableNotifyCallFromStub ? nErrorCode.ToString() + "," + ClientInfo.ToString() + "," + vecJoinerInfo.ToString() + "," + WaitRoomInfo.ToString() + "," : null);
					bool ret = AckReLoginLobby(remote, rmiContext, nErrorCode, ClientInfo, vecJoinerInfo, WaitRoomInfo);
					AfterRmi(Common.AckReLoginLobby, RmiName_AckReLoginLobby, remote, hostTag, ret, startTime);
				}
				return true;
			// AckBuyCashItem: error code, cBuyType as an sbyte, then a List<TItem>. Unlike in
			// AckBuyItem, the type comes before the items.
			case Common.AckBuyCashItem:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					int nErrorCode; Nettention.Proud.Marshaler.Read(__msg, out nErrorCode);
					sbyte cBuyType; Nettention.Proud.Marshaler.Read(__msg, out cBuyType);
					List<TItem> vecItems; WelreTec.Marshaler.Read(__msg, out vecItems);
					core.PostCheckReadMessage(__msg, RmiName_AckBuyCashItem);
					uint startTime = BeforeRmi(Common.AckBuyCashItem, RmiName_AckBuyCashItem, remote, hostTag, enableNotifyCallFromStub ? nErrorCode.ToString() + "," + cBuyType.ToString() + "," + vecItems.ToString() + "," : null);
					bool ret = AckBuyCashItem(remote, rmiContext, nErrorCode, cBuyType, vecItems);
					AfterRmi(Common.AckBuyCashItem, RmiName_AckBuyCashItem, remote, hostTag, ret, startTime);
				}
				return true;
			// AckComboCount: error code, fever total and fever max as shorts, then the fever level
			// as an sbyte.
			case Common.AckComboCount:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					int nErrorCode; Nettention.Proud.Marshaler.Read(__msg, out nErrorCode);
					short sFeverTotal; Nettention.Proud.Marshaler.Read(__msg, out sFeverTotal);
					short sFeverMax; Nettention.Proud.Marshaler.Read(__msg, out sFeverMax);
					sbyte cFeverLevel; Nettention.Proud.Marshaler.Read(__msg, out cFeverLevel);
					core.PostCheckReadMessage(__msg, RmiName_AckComboCount);
					uint startTime = BeforeRmi(Common.AckComboCount, RmiName_AckComboCount, remote, hostTag, enableNotifyCallFromStub ? nErrorCode.ToString() + "," + sFeverTotal.ToString() + "," + sFeverMax.ToString() + "," + cFeverLevel.ToString() + "," : null);
					bool ret = AckComboCount(remote, rmiContext, nErrorCode, sFeverTotal, sFeverMax, cFeverLevel);
					AfterRmi(Common.AckComboCount, RmiName_AckComboCount, remote, hostTag, ret, startTime);
				}
				return true;
			// NtcStageFeverInfo: one TFeverTemplate.
			case Common.NtcStageFeverInfo:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					TFeverTemplate FeverTemplate; WelreTec.Marshaler.Read(__msg, out FeverTemplate);
					core.PostCheckReadMessage(__msg, RmiName_NtcStageFeverInfo);
					uint startTime = BeforeRmi(Common.NtcStageFeverInfo, RmiName_NtcStageFeverInfo, remote, hostTag, enableNotifyCallFromStub ? FeverTemplate.ToString() + "," : null);
					bool ret = NtcStageFeverInfo(remote, rmiContext, FeverTemplate);
					AfterRmi(Common.NtcStageFeverInfo, RmiName_NtcStageFeverInfo, remote, hostTag, ret, startTime);
				}
				return true;
			// NtcFeverModeStart: three ints in order, fever max, fever reduce and status TID.
			case Common.NtcFeverModeStart:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					int nFeverMax; Nettention.Proud.Marshaler.Read(__msg, out nFeverMax);
					int nFeverReduce; Nettention.Proud.Marshaler.Read(__msg, out nFeverReduce);
					int nStatusTID; Nettention.Proud.Marshaler.Read(__msg, out nStatusTID);
					core.PostCheckReadMessage(__msg, RmiName_NtcFeverModeStart);
					uint startTime = BeforeRmi(Common.NtcFeverModeStart, RmiName_NtcFeverModeStart, remote, hostTag, enableNotifyCallFromStub ? nFeverMax.ToString() + "," + nFeverReduce.ToString() + "," + nStatusTID.ToString() + "," : null);
					bool ret = NtcFeverModeStart(remote, rmiContext, nFeverMax, nFeverReduce, nStatusTID);
					AfterRmi(Common.NtcFeverModeStart, RmiName_NtcFeverModeStart, remote, hostTag, ret, startTime);
				}
				return true;
			// NtcFeverModeEnd carries no arguments, so the handler gets only the sender and the
			// context.
			case Common.NtcFeverModeEnd:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					core.PostCheckReadMessage(__msg, RmiName_NtcFeverModeEnd);
					uint startTime = BeforeRmi(Common.NtcFeverModeEnd, RmiName_NtcFeverModeEnd, remote, hostTag, enableNotifyCallFromStub ? "" : null);
					bool ret = NtcFeverModeEnd(remote, rmiContext);
					AfterRmi(Common.NtcFeverModeEnd, RmiName_NtcFeverModeEnd, remote, hostTag, ret, startTime);
				}
				return true;
			// NtcFeverPoint: one int.
			case Common.NtcFeverPoint:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					int nFeverPoint; Nettention.Proud.Marshaler.Read(__msg, out nFeverPoint);
					core.PostCheckReadMessage(__msg, RmiName_NtcFeverPoint);
					uint startTime = BeforeRmi(Common.NtcFeverPoint, RmiName_NtcFeverPoint, remote, hostTag, enableNotifyCallFromStub ? nFeverPoint.ToString() + "," : null);
					bool ret = NtcFeverPoint(remote, rmiContext, nFeverPoint);
					AfterRmi(Common.NtcFeverPoint, RmiName_NtcFeverPoint, remote, hostTag, ret, startTime);
				}
				return true;
			// AckApplyPreBuff: only an error code.
			case Common.AckApplyPreBuff:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					int nErrorCode; Nettention.Proud.Marshaler.Read(__msg, out nErrorCode);
					core.PostCheckReadMessage(__msg, RmiName_AckApplyPreBuff);
					uint startTime = BeforeRmi(Common.AckApplyPreBuff, RmiName_AckApplyPreBuff, remote, hostTag, enableNotifyCallFromStub ? nErrorCode.ToString() + "," : null);
					bool ret = AckApplyPreBuff(remote, rmiContext, nErrorCode);
					AfterRmi(Common.AckApplyPreBuff, RmiName_AckApplyPreBuff, remote, hostTag, ret, startTime);
				}
				return true;
			// AckRemovePreBuff: error code and the removed status TID.
			case Common.AckRemovePreBuff:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					int nErrorCode; Nettention.Proud.Marshaler.Read(__msg, out nErrorCode);
					int nStatusTID; Nettention.Proud.Marshaler.Read(__msg, out nStatusTID);
					core.PostCheckReadMessage(__msg, RmiName_AckRemovePreBuff);
					uint startTime = BeforeRmi(Common.AckRemovePreBuff, RmiName_AckRemovePreBuff, remote, hostTag, enableNotifyCallFromStub ? nErrorCode.ToString() + "," + nStatusTID.ToString() + "," : null);
					bool ret = AckRemovePreBuff(remote, rmiContext, nErrorCode, nStatusTID);
					AfterRmi(Common.AckRemovePreBuff, RmiName_AckRemovePreBuff, remote, hostTag, ret, startTime);
				}
				return true;
			// CommandLastRmi: one int, nDoneRmiID, read as a plain int and not as an RmiID.
			case Common.CommandLastRmi:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					int nDoneRmiID; Nettention.Proud.Marshaler.Read(__msg, out nDoneRmiID);
					core.PostCheckReadMessage(__msg, RmiName_CommandLastRmi);
					uint startTime = BeforeRmi(Common.CommandLastRmi, RmiName_CommandLastRmi, remote, hostTag, enableNotifyCallFromStub ? nDoneRmiID.ToString() + "," : null);
					bool ret = CommandLastRmi(remote, rmiContext, nDoneRmiID);
					AfterRmi(Common.CommandLastRmi, RmiName_CommandLastRmi, remote, hostTag, ret, startTime);
				}
				return true;
			// AckNpcDieAfterDisconnect: a List<int> of object ids and nothing else.
			case Common.AckNpcDieAfterDisconnect:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					List<int> vecObjectID; WelreTec.Marshaler.Read(__msg, out vecObjectID);
					core.PostCheckReadMessage(__msg, RmiName_AckNpcDieAfterDisconnect);
					uint startTime = BeforeRmi(Common.AckNpcDieAfterDisconnect, RmiName_AckNpcDieAfterDisconnect, remote, hostTag, enableNotifyCallFromStub ? vecObjectID.ToString() + "," : null);
					bool ret = AckNpcDieAfterDisconnect(remote, rmiContext, vecObjectID);
					AfterRmi(Common.AckNpcDieAfterDisconnect, RmiName_AckNpcDieAfterDisconnect, remote, hostTag, ret, startTime);
				}
				return true;
			// NtcMissionInfo: one mission TID.
			case Common.NtcMissionInfo:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					int nMissionTID; Nettention.Proud.Marshaler.Read(__msg, out nMissionTID);
					core.PostCheckReadMessage(__msg, RmiName_NtcMissionInfo);
					uint startTime = BeforeRmi(Common.NtcMissionInfo, RmiName_NtcMissionInfo, remote, hostTag, enableNotifyCallFromStub ? nMissionTID.ToString() + "," : null);
					bool ret = NtcMissionInfo(remote, rmiContext, nMissionTID);
					AfterRmi(Common.NtcMissionInfo, RmiName_NtcMissionInfo, remote, hostTag, ret, startTime);
				}
				return true;
			// NtcMissionPlayTime: one int, nPlayTime.
			case Common.NtcMissionPlayTime:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					int nPlayTime; Nettention.Proud.Marshaler.Read(__msg, out nPlayTime);
					core.PostCheckReadMessage(__msg, RmiName_NtcMissionPlayTime);
					uint startTime = BeforeRmi(Common.NtcMissionPlayTime, RmiName_NtcMissionPlayTime, remote, hostTag, enableNotifyCallFromStub ? nPlayTime.ToString() + "," : null);
					bool ret = NtcMissionPlayTime(remote, rmiContext, nPlayTime);
					AfterRmi(Common.NtcMissionPlayTime, RmiName_NtcMissionPlayTime, remote, hostTag, ret, startTime);
				}
				return true;
			// NtcMissionResult: the mission TID, then nResult.
			case Common.NtcMissionResult:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					int nMissionTID; Nettention.Proud.Marshaler.Read(__msg, out nMissionTID);
					int nResult; Nettention.Proud.Marshaler.Read(__msg, out nResult);
					core.PostCheckReadMessage(__msg, RmiName_NtcMissionResult);
					uint startTime = BeforeRmi(Common.NtcMissionResult, RmiName_NtcMissionResult, remote, hostTag, enableNotifyCallFromStub ? nMissionTID.ToString() + "," + nResult.ToString() + "," : null);
					bool ret = NtcMissionResult(remote, rmiContext, nMissionTID, nResult);
					AfterRmi(Common.NtcMissionResult, RmiName_NtcMissionResult, remote, hostTag, ret, startTime);
				}
				return true;
			// NtcMissionSuccess: a List<TMapEventReward>.
			case Common.NtcMissionSuccess:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					List<TMapEventReward> vecMissionReward; WelreTec.Marshaler.Read(__msg, out vecMissionReward);
					core.PostCheckReadMessage(__msg, RmiName_NtcMissionSuccess);
					uint startTime = BeforeRmi(Common.NtcMissionSuccess, RmiName_NtcMissionSuccess, remote, hostTag, enableNotifyCallFromStub ? vecMissionReward.ToString() + "," : null);
					bool ret = NtcMissionSuccess(remote, rmiContext, vecMissionReward);
					AfterRmi(Common.NtcMissionSuccess, RmiName_NtcMissionSuccess, remote, hostTag, ret, startTime);
				}
				return true;
			// AddJoinerInfo: the nickname string comes before the TCharacterDataEx.
			case Common.AddJoinerInfo:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					string strNickname; Nettention.Proud.Marshaler.Read(__msg, out strNickname);
					TCharacterDataEx Char; WelreTec.Marshaler.Read(__msg, out Char);
					core.PostCheckReadMessage(__msg, RmiName_AddJoinerInfo);
					uint startTime = BeforeRmi(Common.AddJoinerInfo, RmiName_AddJoinerInfo, remote, hostTag, enableNotifyCallFromStub ? strNickname.ToString() + "," + Char.ToString() + "," : null);
					bool ret = AddJoinerInfo(remote, rmiContext, strNickname, Char);
					AfterRmi(Common.AddJoinerInfo, RmiName_AddJoinerInfo, remote, hostTag, ret, startTime);
				}
				return true;
			// AckKAKAO_Delete: only an error code.
			case Common.AckKAKAO_Delete:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					int nErrorCode; Nettention.Proud.Marshaler.Read(__msg, out nErrorCode);
					core.PostCheckReadMessage(__msg, RmiName_AckKAKAO_Delete);
					uint startTime = BeforeRmi(Common.AckKAKAO_Delete, RmiName_AckKAKAO_Delete, remote, hostTag, enableNotifyCallFromStub ? nErrorCode.ToString() + "," : null);
					bool ret = AckKAKAO_Delete(remote, rmiContext, nErrorCode);
					AfterRmi(Common.AckKAKAO_Delete, RmiName_AckKAKAO_Delete, remote, hostTag, ret, startTime);
				}
				return true;
			// AckMyBuddyList: error code and a List<TBuddy>; the next two cases share this layout.
			case Common.AckMyBuddyList:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					int nErrorCode; Nettention.Proud.Marshaler.Read(__msg, out nErrorCode);
					List<TBuddy> vecMyBuddy; WelreTec.Marshaler.Read(__msg, out vecMyBuddy);
					core.PostCheckReadMessage(__msg, RmiName_AckMyBuddyList);
					uint startTime = BeforeRmi(Common.AckMyBuddyList, RmiName_AckMyBuddyList, remote, hostTag, enableNotifyCallFromStub ? nErrorCode.ToString() + "," + vecMyBuddy.ToString() + "," : null);
					bool ret = AckMyBuddyList(remote, rmiContext, nErrorCode, vecMyBuddy);
					AfterRmi(Common.AckMyBuddyList, RmiName_AckMyBuddyList, remote, hostTag, ret, startTime);
				}
				return true;
			// AckBuddyInformList: error code and a List<TBuddy>.
			case Common.AckBuddyInformList:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					int nErrorCode; Nettention.Proud.Marshaler.Read(__msg, out nErrorCode);
					List<TBuddy> vecBuddyInform; WelreTec.Marshaler.Read(__msg, out vecBuddyInform);
					core.PostCheckReadMessage(__msg, RmiName_AckBuddyInformList);
					uint startTime = BeforeRmi(Common.AckBuddyInformList, RmiName_AckBuddyInformList, remote, hostTag, enableNotifyCallFromStub ? nErrorCode.ToString() + "," + vecBuddyInform.ToString() + "," : null);
					bool ret = AckBuddyInformList(remote, rmiContext, nErrorCode, vecBuddyInform);
					AfterRmi(Common.AckBuddyInformList, RmiName_AckBuddyInformList, remote, hostTag, ret, startTime);
				}
				return true;
			// AckRecommendBuddyList: error code and a List<TBuddy>.
			case Common.AckRecommendBuddyList:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					int nErrorCode; Nettention.Proud.Marshaler.Read(__msg, out nErrorCode);
					List<TBuddy> vecRecommendBuddy; WelreTec.Marshaler.Read(__msg, out vecRecommendBuddy);
					core.PostCheckReadMessage(__msg, RmiName_AckRecommendBuddyList);
					uint startTime = BeforeRmi(Common.AckRecommendBuddyList, RmiName_AckRecommendBuddyList, remote, hostTag, enableNotifyCallFromStub ? nErrorCode.ToString() + "," + vecRecommendBuddy.ToString() + "," : null);
					bool ret = AckRecommendBuddyList(remote, rmiContext, nErrorCode, vecRecommendBuddy);
					AfterRmi(Common.AckRecommendBuddyList, RmiName_AckRecommendBuddyList, remote, hostTag, ret, startTime);
				}
				return true;
			// AckAcceptBuddy: error code and one TBuddy.
			case Common.AckAcceptBuddy:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					int nErrorCode; Nettention.Proud.Marshaler.Read(__msg, out nErrorCode);
					TBuddy Buddy; WelreTec.Marshaler.Read(__msg, out Buddy);
					core.PostCheckReadMessage(__msg, RmiName_AckAcceptBuddy);
					uint startTime = BeforeRmi(Common.AckAcceptBuddy, RmiName_AckAcceptBuddy, remote, hostTag, enableNotifyCallFromStub ? nErrorCode.ToString() + "," + Buddy.ToString() + "," : null);
					bool ret = AckAcceptBuddy(remote, rmiContext, nErrorCode, Buddy);
					AfterRmi(Common.AckAcceptBuddy, RmiName_AckAcceptBuddy, remote, hostTag, ret, startTime);
				}
				return true;
			// AckRequestBuddy: error code and one TBuddy.
			case Common.AckRequestBuddy:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					int nErrorCode; Nettention.Proud.Marshaler.Read(__msg, out nErrorCode);
					TBuddy Buddy; WelreTec.Marshaler.Read(__msg, out Buddy);
					core.PostCheckReadMessage(__msg, RmiName_AckRequestBuddy);
					uint startTime = BeforeRmi(Common.AckRequestBuddy, RmiName_AckRequestBuddy, remote, hostTag, enableNotifyCallFromStub ? nErrorCode.ToString() + "," + Buddy.ToString() + "," : null);
					bool ret = AckRequestBuddy(remote, rmiContext, nErrorCode, Buddy);
					AfterRmi(Common.AckRequestBuddy, RmiName_AckRequestBuddy, remote, hostTag, ret, startTime);
				}
				return true;
			// AckSearchUser: error code and the TBuddy found, named SearchBuddy here.
			case Common.AckSearchUser:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					int nErrorCode; Nettention.Proud.Marshaler.Read(__msg, out nErrorCode);
					TBuddy SearchBuddy; WelreTec.Marshaler.Read(__msg, out SearchBuddy);
					core.PostCheckReadMessage(__msg, RmiName_AckSearchUser);
					uint startTime = BeforeRmi(Common.AckSearchUser, RmiName_AckSearchUser, remote, hostTag, enableNotifyCallFromStub ? nErrorCode.ToString() + "," + SearchBuddy.ToString() + "," : null);
					bool ret = AckSearchUser(remote, rmiContext, nErrorCode, SearchBuddy);
					AfterRmi(Common.AckSearchUser, RmiName_AckSearchUser, remote, hostTag, ret, startTime);
				}
				return true;
			// AckCancelBuddy: only an error code, while NtcCancelBuddy carries a nickname.
			case Common.AckCancelBuddy:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					int nErrorCode; Nettention.Proud.Marshaler.Read(__msg, out nErrorCode);
					core.PostCheckReadMessage(__msg, RmiName_AckCancelBuddy);
					uint startTime = BeforeRmi(Common.AckCancelBuddy, RmiName_AckCancelBuddy, remote, hostTag, enableNotifyCallFromStub ? nErrorCode.ToString() + "," : null);
					bool ret = AckCancelBuddy(remote, rmiContext, nErrorCode);
					AfterRmi(Common.AckCancelBuddy, RmiName_AckCancelBuddy, remote, hostTag, ret, startTime);
				}
				return true;
			// AckDetailBuddy: error code, the List<TItem> of equipped items, nFriendNum, then
			// bPresentBlock as a bool.
			case Common.AckDetailBuddy:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					int nErrorCode; Nettention.Proud.Marshaler.Read(__msg, out nErrorCode);
					List<TItem> vecEquipItem; WelreTec.Marshaler.Read(__msg, out vecEquipItem);
					int nFriendNum; Nettention.Proud.Marshaler.Read(__msg, out nFriendNum);
					bool bPresentBlock; Nettention.Proud.Marshaler.Read(__msg, out bPresentBlock);
					core.PostCheckReadMessage(__msg, RmiName_AckDetailBuddy);
					uint startTime = BeforeRmi(Common.AckDetailBuddy, RmiName_AckDetailBuddy, remote, hostTag, enableNotifyCallFromStub ? nErrorCode.ToString() + "," + vecEquipItem.ToString() + "," + nFriendNum.ToString() + "," + bPresentBlock.ToString() + "," : null);
					bool ret = AckDetailBuddy(remote, rmiContext, nErrorCode, vecEquipItem, nFriendNum, bPresentBlock);
					AfterRmi(Common.AckDetailBuddy, RmiName_AckDetailBuddy, remote, hostTag, ret, startTime);
				}
				return true;
			// NtcAcceptBuddy: one TBuddy and no error code.
			case Common.NtcAcceptBuddy:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					TBuddy Buddy; WelreTec.Marshaler.Read(__msg, out Buddy);
					core.PostCheckReadMessage(__msg, RmiName_NtcAcceptBuddy);
					uint startTime = BeforeRmi(Common.NtcAcceptBuddy, RmiName_NtcAcceptBuddy, remote, hostTag, enableNotifyCallFromStub ? Buddy.ToString() + "," : null);
					bool ret = NtcAcceptBuddy(remote, rmiContext, Buddy);
					AfterRmi(Common.NtcAcceptBuddy, RmiName_NtcAcceptBuddy, remote, hostTag, ret, startTime);
				}
				return true;
			// NtcCancelBuddy: one nickname string.
			case Common.NtcCancelBuddy:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					string strNickName; Nettention.Proud.Marshaler.Read(__msg, out strNickName);
					core.PostCheckReadMessage(__msg, RmiName_NtcCancelBuddy);
					uint startTime = BeforeRmi(Common.NtcCancelBuddy, RmiName_NtcCancelBuddy, remote, hostTag, enableNotifyCallFromStub ? strNickName.ToString() + "," : null);
					bool ret = NtcCancelBuddy(remote, rmiContext, strNickName);
					AfterRmi(Common.NtcCancelBuddy, RmiName_NtcCancelBuddy, remote, hostTag, ret, startTime);
				}
				return true;
			// NtcRequestBuddy: one TBuddy.
			case Common.NtcRequestBuddy:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					TBuddy Buddy; WelreTec.Marshaler.Read(__msg, out Buddy);
					core.PostCheckReadMessage(__msg, RmiName_NtcRequestBuddy);
					uint startTime = BeforeRmi(Common.NtcRequestBuddy, RmiName_NtcRequestBuddy, remote, hostTag, enableNotifyCallFromStub ? Buddy.ToString() + "," : null);
					bool ret = NtcRequestBuddy(remote, rmiContext, Buddy);
					AfterRmi(Common.NtcRequestBuddy, RmiName_NtcRequestBuddy, remote, hostTag, ret, startTime);
				}
				return true;
			// AckChannelNum: error code and nChannel.
			case Common.AckChannelNum:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					int nErrorCode; Nettention.Proud.Marshaler.Read(__msg, out nErrorCode);
					int nChannel; Nettention.Proud.Marshaler.Read(__msg, out nChannel);
					core.PostCheckReadMessage(__msg, RmiName_AckChannelNum);
					uint startTime = BeforeRmi(Common.AckChannelNum, RmiName_AckChannelNum, remote, hostTag, enableNotifyCallFromStub ? nErrorCode.ToString() + "," + nChannel.ToString() + "," : null);
					bool ret = AckChannelNum(remote, rmiContext, nErrorCode, nChannel);
					AfterRmi(Common.AckChannelNum, RmiName_AckChannelNum, remote, hostTag, ret, startTime);
				}
				return true;
			// NtcShoutMessage: the message TID, a List<int> and a List<string> of parameters, then
			// the chat type as a byte, the same unsigned width AckChat uses.
			case Common.NtcShoutMessage:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					int nMessageTID; Nettention.Proud.Marshaler.Read(__msg, out nMessageTID);
					List<int> vecIntParam; WelreTec.Marshaler.Read(__msg, out vecIntParam);
					List<string> vecStringParam; WelreTec.Marshaler.Read(__msg, out vecStringParam);
					byte cChatType; Nettention.Proud.Marshaler.Read(__msg, out cChatType);
					core.PostCheckReadMessage(__msg, RmiName_NtcShoutMessage);
					uint startTime = BeforeRmi(Common.NtcShoutMessage, RmiName_NtcShoutMessage, remote, hostTag, enableNotifyCallFromStub ? nMessageTID.ToString() + "," + vecIntParam.ToString() + "," + vecStringParam.ToString() + "," + cChatType.ToString() + "," : null);
					bool ret = NtcShoutMessage(remote, rmiContext, nMessageTID, vecIntParam, vecStringParam, cChatType);
					AfterRmi(Common.NtcShoutMessage, RmiName_NtcShoutMessage, remote, hostTag, ret, startTime);
				}
				return true;
			// AckUpgradeItem: error code, the TItem, a List<long> of items to delete, the gold
			// used as an int, then the upgrade type as an sbyte.
			case Common.AckUpgradeItem:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					int nErrorCode; Nettention.Proud.Marshaler.Read(__msg, out nErrorCode);
					TItem Item; WelreTec.Marshaler.Read(__msg, out Item);
					List<long> vecItemToDelete; WelreTec.Marshaler.Read(__msg, out vecItemToDelete);
					int nUseGold; Nettention.Proud.Marshaler.Read(__msg, out nUseGold);
					sbyte cUpgradeType; Nettention.Proud.Marshaler.Read(__msg, out cUpgradeType);
					core.PostCheckReadMessage(__msg, RmiName_AckUpgradeItem);
					uint startTime = BeforeRmi(Common.AckUpgradeItem, RmiName_AckUpgradeItem, remote, hostTag, enableNotifyCallFromStub ? nErrorCode.ToString() + "," + Item.ToString() + "," + vecItemToDelete.ToString() + "," + nUseGold.ToString() + "," + cUpgradeType.ToString() + "," : null);
					bool ret = AckUpgradeItem(remote, rmiContext, nErrorCode, Item, vecItemToDelete, nUseGold, cUpgradeType);
					AfterRmi(Common.AckUpgradeItem, RmiName_AckUpgradeItem, remote, hostTag, ret, startTime);
				}
				return true;
			// NtcGacha: the item TID used, then a List<TItem> of results.
			case Common.NtcGacha:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					int nGachaItemTID; Nettention.Proud.Marshaler.Read(__msg, out nGachaItemTID);
					List<TItem> vecGachaResult; WelreTec.Marshaler.Read(__msg, out vecGachaResult);
					core.PostCheckReadMessage(__msg, RmiName_NtcGacha);
					uint startTime = BeforeRmi(Common.NtcGacha, RmiName_NtcGacha, remote, hostTag, enableNotifyCallFromStub ? nGachaItemTID.ToString() + "," + vecGachaResult.ToString() + "," : null);
					bool ret = NtcGacha(remote, rmiContext, nGachaItemTID, vecGachaResult);
					AfterRmi(Common.NtcGacha, RmiName_NtcGacha, remote, hostTag, ret, startTime);
				}
				return true;
			// NtcError puts the protocol id first and the error code second, the reverse of the
			// Ack messages, which lead with an error code.
			case Common.NtcError:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					int nProtocolID; Nettention.Proud.Marshaler.Read(__msg, out nProtocolID);
					int nErrorCode; Nettention.Proud.Marshaler.Read(__msg, out nErrorCode);
					core.PostCheckReadMessage(__msg, RmiName_NtcError);
					uint startTime = BeforeRmi(Common.NtcError, RmiName_NtcError, remote, hostTag, enableNotifyCallFromStub ? nProtocolID.ToString() + "," + nErrorCode.ToString() + "," : null);
					bool ret = NtcError(remote, rmiContext, nProtocolID, nErrorCode);
					AfterRmi(Common.NtcError, RmiName_NtcError, remote, hostTag, ret, startTime);
				}
				return true;
			// AckPartyWaitList: error code, a List<TCharacterElement> of waiters, then IsWait as a
			// bool.
			case Common.AckPartyWaitList:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					int nErrorCode; Nettention.Proud.Marshaler.Read(__msg, out nErrorCode);
					List<TCharacterElement> vecPartyWaiter; WelreTec.Marshaler.Read(__msg, out vecPartyWaiter);
					bool IsWait; Nettention.Proud.Marshaler.Read(__msg, out IsWait);
					core.PostCheckReadMessage(__msg, RmiName_AckPartyWaitList);
					uint startTime = BeforeRmi(Common.AckPartyWaitList, RmiName_AckPartyWaitList, remote, hostTag, enableNotifyCallFromStub ? nErrorCode.ToString() + "," + vecPartyWaiter.ToString() + "," + IsWait.ToString() + "," : null);
					bool ret = AckPartyWaitList(remote, rmiContext, nErrorCode, vecPartyWaiter, IsWait);
					AfterRmi(Common.AckPartyWaitList, RmiName_AckPartyWaitList, remote, hostTag, ret, startTime);
				}
				return true;
			// AckAddPartyWait: only an error code.
			case Common.AckAddPartyWait:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					int nErrorCode; Nettention.Proud.Marshaler.Read(__msg, out nErrorCode);
					core.PostCheckReadMessage(__msg, RmiName_AckAddPartyWait);
					uint startTime = BeforeRmi(Common.AckAddPartyWait, RmiName_AckAddPartyWait, remote, hostTag, enableNotifyCallFromStub ? nErrorCode.ToString() + "," : null);
					bool ret = AckAddPartyWait(remote, rmiContext, nErrorCode);
					AfterRmi(Common.AckAddPartyWait, RmiName_AckAddPartyWait, remote, hostTag, ret, startTime);
				}
				return true;
			// AckDeletePartyWait: only an error code.
			case Common.AckDeletePartyWait:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					int nErrorCode; Nettention.Proud.Marshaler.Read(__msg, out nErrorCode);
					core.PostCheckReadMessage(__msg, RmiName_AckDeletePartyWait);
					uint startTime = BeforeRmi(Common.AckDeletePartyWait, RmiName_AckDeletePartyWait, remote, hostTag, enableNotifyCallFromStub ? nErrorCode.ToString() + "," : null);
					bool ret = AckDeletePartyWait(remote, rmiContext, nErrorCode);
					AfterRmi(Common.AckDeletePartyWait, RmiName_AckDeletePartyWait, remote, hostTag, ret, startTime);
				}
				return true;
			// AckQuickParty: error code, the selected user id as a string, then cJobID as an
			// sbyte.
			case Common.AckQuickParty:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					int nErrorCode; Nettention.Proud.Marshaler.Read(__msg, out nErrorCode);
					string strSelectUserID; Nettention.Proud.Marshaler.Read(__msg, out strSelectUserID);
					sbyte cJobID; Nettention.Proud.Marshaler.Read(__msg, out cJobID);
					core.PostCheckReadMessage(__msg, RmiName_AckQuickParty);
					uint startTime = BeforeRmi(Common.AckQuickParty, RmiName_AckQuickParty, remote, hostTag, enableNotifyCallFromStub ? nErrorCode.ToString() + "," + strSelectUserID.ToString() + "," + cJobID.ToString() + "," : null);
					bool ret = AckQuickParty(remote, rmiContext, nErrorCode, strSelectUserID, cJobID);
					AfterRmi(Common.AckQuickParty, RmiName_AckQuickParty, remote, hostTag, ret, startTime);
				}
				return true;
			// AckDenyParty: only an error code.
			case Common.AckDenyParty:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					int nErrorCode; Nettention.Proud.Marshaler.Read(__msg, out nErrorCode);
					core.PostCheckReadMessage(__msg, RmiName_AckDenyParty);
					uint startTime = BeforeRmi(Common.AckDenyParty, RmiName_AckDenyParty, remote, hostTag, enableNotifyCallFromStub ? nErrorCode.ToString() + "," : null);
					bool ret = AckDenyParty(remote, rmiContext, nErrorCode);
					AfterRmi(Common.AckDenyParty, RmiName_AckDenyParty, remote, hostTag, ret, startTime);
				}
				return true;
			// NtcDenyParty: one nickname string.
			case Common.NtcDenyParty:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					string strDenyNick; Nettention.Proud.Marshaler.Read(__msg, out strDenyNick);
					core.PostCheckReadMessage(__msg, RmiName_NtcDenyParty);
					uint startTime = BeforeRmi(Common.NtcDenyParty, RmiName_NtcDenyParty, remote, hostTag, enableNotifyCallFromStub ? strDenyNick.ToString() + "," : null);
					bool ret = NtcDenyParty(remote, rmiContext, strDenyNick);
					AfterRmi(Common.NtcDenyParty, RmiName_NtcDenyParty, remote, hostTag, ret, startTime);
				}
				return true;
			// AckStageCoolTime: error code and a List<TStageCoolTime>.
			case Common.AckStageCoolTime:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					int nErrorCode; Nettention.Proud.Marshaler.Read(__msg, out nErrorCode);
					List<TStageCoolTime> vecStageCoolTime; WelreTec.Marshaler.Read(__msg, out vecStageCoolTime);
					core.PostCheckReadMessage(__msg, RmiName_AckStageCoolTime);
					uint startTime = BeforeRmi(Common.AckStageCoolTime, RmiName_AckStageCoolTime, remote, hostTag, enableNotifyCallFromStub ? nErrorCode.ToString() + "," + vecStageCoolTime.ToString() + "," : null);
					bool ret = AckStageCoolTime(remote, rmiContext, nErrorCode, vecStageCoolTime);
					AfterRmi(Common.AckStageCoolTime, RmiName_AckStageCoolTime, remote, hostTag, ret, startTime);
				}
				return true;
			// AckUseRaidTicket: only an error code.
			case Common.AckUseRaidTicket:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					int nErrorCode; Nettention.Proud.Marshaler.Read(__msg, out nErrorCode);
					core.PostCheckReadMessage(__msg, RmiName_AckUseRaidTicket);
					uint startTime = BeforeRmi(Common.AckUseRaidTicket, RmiName_AckUseRaidTicket, remote, hostTag, enableNotifyCallFromStub ? nErrorCode.ToString() + "," : null);
					bool ret = AckUseRaidTicket(remote, rmiContext, nErrorCode);
					AfterRmi(Common.AckUseRaidTicket, RmiName_AckUseRaidTicket, remote, hostTag, ret, startTime);
				}
				return true;
			// NtcIntroNotice: a List<TNoticeBase>.
			case Common.NtcIntroNotice:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					List<TNoticeBase> vecNotice; WelreTec.Marshaler.Read(__msg, out vecNotice);
					core.PostCheckReadMessage(__msg, RmiName_NtcIntroNotice);
					uint startTime = BeforeRmi(Common.NtcIntroNotice, RmiName_NtcIntroNotice, remote, hostTag, enableNotifyCallFromStub ? vecNotice.ToString() + "," : null);
					bool ret = NtcIntroNotice(remote, rmiContext, vecNotice);
					AfterRmi(Common.NtcIntroNotice, RmiName_NtcIntroNotice, remote, hostTag, ret, startTime);
				}
				return true;
			// NtcPeriodNotice: a single TNoticeBase, the element type of NtcIntroNotice's list.
			case Common.NtcPeriodNotice:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					TNoticeBase Notice; WelreTec.Marshaler.Read(__msg, out Notice);
					core.PostCheckReadMessage(__msg, RmiName_NtcPeriodNotice);
					uint startTime = BeforeRmi(Common.NtcPeriodNotice, RmiName_NtcPeriodNotice, remote, hostTag, enableNotifyCallFromStub ? Notice.ToString() + "," : null);
					bool ret = NtcPeriodNotice(remote, rmiContext, Notice);
					AfterRmi(Common.NtcPeriodNotice, RmiName_NtcPeriodNotice, remote, hostTag, ret, startTime);
				}
				return true;
			// NtcNotice: one TNotice, a different type from the TNoticeBase of the two cases
			// before it.
			case Common.NtcNotice:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					TNotice Notice; WelreTec.Marshaler.Read(__msg, out Notice);
					core.PostCheckReadMessage(__msg, RmiName_NtcNotice);
					uint startTime = BeforeRmi(Common.NtcNotice, RmiName_NtcNotice, remote, hostTag, enableNotifyCallFromStub ? Notice.ToString() + "," : null);
					bool ret = NtcNotice(remote, rmiContext, Notice);
					AfterRmi(Common.NtcNotice, RmiName_NtcNotice, remote, hostTag, ret, startTime);
				}
				return true;
			// AckNoteList: error code, the page number as an sbyte, then a List<TNote>.
			case Common.AckNoteList:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					int nErrorCode; Nettention.Proud.Marshaler.Read(__msg, out nErrorCode);
					sbyte cPageNum; Nettention.Proud.Marshaler.Read(__msg, out cPageNum);
					List<TNote> vecNote; WelreTec.Marshaler.Read(__msg, out vecNote);
					core.PostCheckReadMessage(__msg, RmiName_AckNoteList);
					uint startTime = BeforeRmi(Common.AckNoteList, RmiName_AckNoteList, remote, hostTag, enableNotifyCallFromStub ? nErrorCode.ToString() + "," + cPageNum.ToString() + "," + vecNote.ToString() + "," : null);
					bool ret = AckNoteList(remote, rmiContext, nErrorCode, cPageNum, vecNote);
					AfterRmi(Common.AckNoteList, RmiName_AckNoteList, remote, hostTag, ret, startTime);
				}
				return true;
			// NtcCheckNewNote: cUserType as an sbyte, then an item TID.
			case Common.NtcCheckNewNote:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					sbyte cUserType; Nettention.Proud.Marshaler.Read(__msg, out cUserType);
					int nItemTID; Nettention.Proud.Marshaler.Read(__msg, out nItemTID);
					core.PostCheckReadMessage(__msg, RmiName_NtcCheckNewNote);
					uint startTime = BeforeRmi(Common.NtcCheckNewNote, RmiName_NtcCheckNewNote, remote, hostTag, enableNotifyCallFromStub ? cUserType.ToString() + "," + nItemTID.ToString() + "," : null);
					bool ret = NtcCheckNewNote(remote, rmiContext, cUserType, nItemTID);
					AfterRmi(Common.NtcCheckNewNote, RmiName_NtcCheckNewNote, remote, hostTag, ret, startTime);
				}
				return true;
			// AckSendNewNote: error code and the receiver's nickname.
			case Common.AckSendNewNote:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					int nErrorCode; Nettention.Proud.Marshaler.Read(__msg, out nErrorCode);
					string strRecvNick; Nettention.Proud.Marshaler.Read(__msg, out strRecvNick);
					core.PostCheckReadMessage(__msg, RmiName_AckSendNewNote);
					uint startTime = BeforeRmi(Common.AckSendNewNote, RmiName_AckSendNewNote, remote, hostTag, enableNotifyCallFromStub ? nErrorCode.ToString() + "," + strRecvNick.ToString() + "," : null);
					bool ret = AckSendNewNote(remote, rmiContext, nErrorCode, strRecvNick);
					AfterRmi(Common.AckSendNewNote, RmiName_AckSendNewNote, remote, hostTag, ret, startTime);
				}
				return true;
			// AckReceiveNoteItem: error code, the 64-bit note index, then the TItem received.
			case Common.AckReceiveNoteItem:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					int nErrorCode; Nettention.Proud.Marshaler.Read(__msg, out nErrorCode);
					long llNoteIndex; Nettention.Proud.Marshaler.Read(__msg, out llNoteIndex);
					TItem ReceiveItem; WelreTec.Marshaler.Read(__msg, out ReceiveItem);
					core.PostCheckReadMessage(__msg, RmiName_AckReceiveNoteItem);
					uint startTime = BeforeRmi(Common.AckReceiveNoteItem, RmiName_AckReceiveNoteItem, remote, hostTag, enableNotifyCallFromStub ? nErrorCode.ToString() + "," + llNoteIndex.ToString() + "," + ReceiveItem.ToString() + "," : null);
					bool ret = AckReceiveNoteItem(remote, rmiContext, nErrorCode, llNoteIndex, ReceiveItem);
					AfterRmi(Common.AckReceiveNoteItem, RmiName_AckReceiveNoteItem, remote, hostTag, ret, startTime);
				}
				return true;
			// AckDeleteNote: error code and the 64-bit note index.
			case Common.AckDeleteNote:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					int nErrorCode; Nettention.Proud.Marshaler.Read(__msg, out nErrorCode);
					long llNoteIndex; Nettention.Proud.Marshaler.Read(__msg, out llNoteIndex);
					core.PostCheckReadMessage(__msg, RmiName_AckDeleteNote);
					uint startTime = BeforeRmi(Common.AckDeleteNote, RmiName_AckDeleteNote, remote, hostTag, enableNotifyCallFromStub ? nErrorCode.ToString() + "," + llNoteIndex.ToString() + "," : null);
					bool ret = AckDeleteNote(remote, rmiContext, nErrorCode, llNoteIndex);
					AfterRmi(Common.AckDeleteNote, RmiName_AckDeleteNote, remote, hostTag, ret, startTime);
				}
				return true;
			// AckPingTime has no arguments. The handler gets only the sender and the context, and
			// with profiling on, the start tick from BeforeRmi times the call.
			case Common.AckPingTime:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					core.PostCheckReadMessage(__msg, RmiName_AckPingTime);
					uint startTime = BeforeRmi(Common.AckPingTime, RmiName_AckPingTime, remote, hostTag, enableNotifyCallFromStub ? "" : null);
					bool ret = AckPingTime(remote, rmiContext);
					AfterRmi(Common.AckPingTime, RmiName_AckPingTime, remote, hostTag, ret, startTime);
				}
				return true;
			// AckTutorialEnd: error code and the tutorial TID.
			case Common.AckTutorialEnd:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					int nErrorCode; Nettention.Proud.Marshaler.Read(__msg, out nErrorCode);
					int nTutorialTID; Nettention.Proud.Marshaler.Read(__msg, out nTutorialTID);
					core.PostCheckReadMessage(__msg, RmiName_AckTutorialEnd);
					uint startTime = BeforeRmi(Common.AckTutorialEnd, RmiName_AckTutorialEnd, remote, hostTag, enableNotifyCallFromStub ? nErrorCode.ToString() + "," + nTutorialTID.ToString() + "," : null);
					bool ret = AckTutorialEnd(remote, rmiContext, nErrorCode, nTutorialTID);
					AfterRmi(Common.AckTutorialEnd, RmiName_AckTutorialEnd, remote, hostTag, ret, startTime);
				}
				return true;
			// NtcUpdateBuffItemCount: the item TID, then the count as a short, at most 32767.
			case Common.NtcUpdateBuffItemCount:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					int nItemTID; Nettention.Proud.Marshaler.Read(__msg, out nItemTID);
					short sItemCount; Nettention.Proud.Marshaler.Read(__msg, out sItemCount);
					core.PostCheckReadMessage(__msg, RmiName_NtcUpdateBuffItemCount);
					uint startTime = BeforeRmi(Common.NtcUpdateBuffItemCount, RmiName_NtcUpdateBuffItemCount, remote, hostTag, enableNotifyCallFromStub ? nItemTID.ToString() + "," + sItemCount.ToString() + "," : null);
					bool ret = NtcUpdateBuffItemCount(remote, rmiContext, nItemTID, sItemCount);
					AfterRmi(Common.NtcUpdateBuffItemCount, RmiName_NtcUpdateBuffItemCount, remote, hostTag, ret, startTime);
				}
				return true;
			// NtcNewQuest: a List<TQuest>.
			case Common.NtcNewQuest:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					List<TQuest> vecQuest; WelreTec.Marshaler.Read(__msg, out vecQuest);
					core.PostCheckReadMessage(__msg, RmiName_NtcNewQuest);
					uint startTime = BeforeRmi(Common.NtcNewQuest, RmiName_NtcNewQuest, remote, hostTag, enableNotifyCallFromStub ? vecQuest.ToString() + "," : null);
					bool ret = NtcNewQuest(remote, rmiContext, vecQuest);
					AfterRmi(Common.NtcNewQuest, RmiName_NtcNewQuest, remote, hostTag, ret, startTime);
				}
				return true;
			// NtcDelQuest: a List<int>, where NtcNewQuest has TQuest items.
			case Common.NtcDelQuest:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					List<int> vecQuest; WelreTec.Marshaler.Read(__msg, out vecQuest);
					core.PostCheckReadMessage(__msg, RmiName_NtcDelQuest);
					uint startTime = BeforeRmi(Common.NtcDelQuest, RmiName_NtcDelQuest, remote, hostTag, enableNotifyCallFromStub ? vecQuest.ToString() + "," : null);
					bool ret = NtcDelQuest(remote, rmiContext, vecQuest);
					AfterRmi(Common.NtcDelQuest, RmiName_NtcDelQuest, remote, hostTag, ret, startTime);
				}
				return true;
			// NtcInitQuest: a List<int>.
			case Common.NtcInitQuest:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					List<int> vecQuest; WelreTec.Marshaler.Read(__msg, out vecQuest);
					core.PostCheckReadMessage(__msg, RmiName_NtcInitQuest);
					uint startTime = BeforeRmi(Common.NtcInitQuest, RmiName_NtcInitQuest, remote, hostTag, enableNotifyCallFromStub ? vecQuest.ToString() + "," : null);
					bool ret = NtcInitQuest(remote, rmiContext, vecQuest);
					AfterRmi(Common.NtcInitQuest, RmiName_NtcInitQuest, remote, hostTag, ret, startTime);
				}
				return true;
			// NtcUpdateQuest: a List<TQuest>.
			case Common.NtcUpdateQuest:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					List<TQuest> vecQuest; WelreTec.Marshaler.Read(__msg, out vecQuest);
					core.PostCheckReadMessage(__msg, RmiName_NtcUpdateQuest);
					uint startTime = BeforeRmi(Common.NtcUpdateQuest, RmiName_NtcUpdateQuest, remote, hostTag, enableNotifyCallFromStub ? vecQuest.ToString() + "," : null);
					bool ret = NtcUpdateQuest(remote, rmiContext, vecQuest);
					AfterRmi(Common.NtcUpdateQuest, RmiName_NtcUpdateQuest, remote, hostTag, ret, startTime);
				}
				return true;
			// AckQuestList: error code, cQuestUIType as an sbyte, the completed list as List<int>,
			// then the running list as List<TQuest>.
			case Common.AckQuestList:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					int nErrorCode; Nettention.Proud.Marshaler.Read(__msg, out nErrorCode);
					sbyte cQuestUIType; Nettention.Proud.Marshaler.Read(__msg, out cQuestUIType);
					List<int> vecComplete; WelreTec.Marshaler.Read(__msg, out vecComplete);
					List<TQuest> vecRunning; WelreTec.Marshaler.Read(__msg, out vecRunning);
					core.PostCheckReadMessage(__msg, RmiName_AckQuestList);
					uint startTime = BeforeRmi(Common.AckQuestList, RmiName_AckQuestList, remote, hostTag, enableNotifyCallFromStub ? nErrorCode.ToString() + "," + cQuestUIType.ToString() + "," + vecComplete.ToString() + "," + vecRunning.ToString() + "," : null);
					bool ret = AckQuestList(remote, rmiContext, nErrorCode, cQuestUIType, vecComplete, vecRunning);
					AfterRmi(Common.AckQuestList, RmiName_AckQuestList, remote, hostTag, ret, startTime);
				}
				return true;
			// AckGachaCoupon: only an error code.
			case Common.AckGachaCoupon:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					int nErrorCode; Nettention.Proud.Marshaler.Read(__msg, out nErrorCode);
					core.PostCheckReadMessage(__msg, RmiName_AckGachaCoupon);
					uint startTime = BeforeRmi(Common.AckGachaCoupon, RmiName_AckGachaCoupon, remote, hostTag, enableNotifyCallFromStub ? nErrorCode.ToString() + "," : null);
					bool ret = AckGachaCoupon(remote, rmiContext, nErrorCode);
					AfterRmi(Common.AckGachaCoupon, RmiName_AckGachaCoupon, remote, hostTag, ret, startTime);
				}
				return true;
			// AckStageClearRewardItem: error code and an int index.
			case Common.AckStageClearRewardItem:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					int nErrorCode; Nettention.Proud.Marshaler.Read(__msg, out nErrorCode);
					int nIndex; Nettention.Proud.Marshaler.Read(__msg, out nIndex);
					core.PostCheckReadMessage(__msg, RmiName_AckStageClearRewardItem);
					uint startTime = BeforeRmi(Common.AckStageClearRewardItem, RmiName_AckStageClearRewardItem, remote, hostTag, enableNotifyCallFromStub ? nErrorCode.ToString() + "," + nIndex.ToString() + "," : null);
					bool ret = AckStageClearRewardItem(remote, rmiContext, nErrorCode, nIndex);
					AfterRmi(Common.AckStageClearRewardItem, RmiName_AckStageClearRewardItem, remote, hostTag, ret, startTime);
				}
				return true;
			// NtcEventBuff: a List<TEventBuff>.
			case Common.NtcEventBuff:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					List<TEventBuff> vecEventBuff; WelreTec.Marshaler.Read(__msg, out vecEventBuff);
					core.PostCheckReadMessage(__msg, RmiName_NtcEventBuff);
					uint startTime = BeforeRmi(Common.NtcEventBuff, RmiName_NtcEventBuff, remote, hostTag, enableNotifyCallFromStub ? vecEventBuff.ToString() + "," : null);
					bool ret = NtcEventBuff(remote, rmiContext, vecEventBuff);
					AfterRmi(Common.NtcEventBuff, RmiName_NtcEventBuff, remote, hostTag, ret, startTime);
				}
				return true;
			// NtcEndEventBuff: a List<int>, passed on under the name nEventID.
			case Common.NtcEndEventBuff:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					List<int> nEventID; WelreTec.Marshaler.Read(__msg, out nEventID);
					core.PostCheckReadMessage(__msg, RmiName_NtcEndEventBuff);
					uint startTime = BeforeRmi(Common.NtcEndEventBuff, RmiName_NtcEndEventBuff, remote, hostTag, enableNotifyCallFromStub ? nEventID.ToString() + "," : null);
					bool ret = NtcEndEventBuff(remote, rmiContext, nEventID);
					AfterRmi(Common.NtcEndEventBuff, RmiName_NtcEndEventBuff, remote, hostTag, ret, startTime);
				}
				return true;
			// NtcPickupItem: the subject id, then the TItem, with no error code, unlike
			// AckPickupItem.
			case Common.NtcPickupItem:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					int nSubjectID; Nettention.Proud.Marshaler.Read(__msg, out nSubjectID);
					TItem Item; WelreTec.Marshaler.Read(__msg, out Item);
					core.PostCheckReadMessage(__msg, RmiName_NtcPickupItem);
					uint startTime = BeforeRmi(Common.NtcPickupItem, RmiName_NtcPickupItem, remote, hostTag, enableNotifyCallFromStub ? nSubjectID.ToString() + "," + Item.ToString() + "," : null);
					bool ret = NtcPickupItem(remote, rmiContext, nSubjectID, Item);
					AfterRmi(Common.NtcPickupItem, RmiName_NtcPickupItem, remote, hostTag, ret, startTime);
				}
				return true;
			// AckByPassPaymentButtonState: error code and a bool; the next three cases share this
			// two-field layout.
			case Common.AckByPassPaymentButtonState:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					int nErrorCode; Nettention.Proud.Marshaler.Read(__msg, out nErrorCode);
					bool bButtonState; Nettention.Proud.Marshaler.Read(__msg, out bButtonState);
					core.PostCheckReadMessage(__msg, RmiName_AckByPassPaymentButtonState);
					uint startTime = BeforeRmi(Common.AckByPassPaymentButtonState, RmiName_AckByPassPaymentButtonState, remote, hostTag, enableNotifyCallFromStub ? nErrorCode.ToString() + "," + bButtonState.ToString() + "," : null);
					bool ret = AckByPassPaymentButtonState(remote, rmiContext, nErrorCode, bButtonState);
					AfterRmi(Common.AckByPassPaymentButtonState, RmiName_AckByPassPaymentButtonState, remote, hostTag, ret, startTime);
				}
				return true;
			// AckEventWebViewButtonState: error code and a bool.
			case Common.AckEventWebViewButtonState:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					int nErrorCode; Nettention.Proud.Marshaler.Read(__msg, out nErrorCode);
					bool bButtonState; Nettention.Proud.Marshaler.Read(__msg, out bButtonState);
					core.PostCheckReadMessage(__msg, RmiName_AckEventWebViewButtonState);
					uint startTime = BeforeRmi(Common.AckEventWebViewButtonState, RmiName_AckEventWebViewButtonState, remote, hostTag, enableNotifyCallFromStub ? nErrorCode.ToString() + "," + bButtonState.ToString() + "," : null);
					bool ret = AckEventWebViewButtonState(remote, rmiContext, nErrorCode, bButtonState);
					AfterRmi(Common.AckEventWebViewButtonState, RmiName_AckEventWebViewButtonState, remote, hostTag, ret, startTime);
				}
				return true;
			// AckIOSPurchaseGemButtonState: error code and a bool.
			case Common.AckIOSPurchaseGemButtonState:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					int nErrorCode; Nettention.Proud.Marshaler.Read(__msg, out nErrorCode);
					bool bButtonState; Nettention.Proud.Marshaler.Read(__msg, out bButtonState);
					core.PostCheckReadMessage(__msg, RmiName_AckIOSPurchaseGemButtonState);
					uint startTime = BeforeRmi(Common.AckIOSPurchaseGemButtonState, RmiName_AckIOSPurchaseGemButtonState, remote, hostTag, enableNotifyCallFromStub ? nErrorCode.ToString() + "," + bButtonState.ToString() + "," : null);
					bool ret = AckIOSPurchaseGemButtonState(remote, rmiContext, nErrorCode, bButtonState);
					AfterRmi(Common.AckIOSPurchaseGemButtonState, RmiName_AckIOSPurchaseGemButtonState, remote, hostTag, ret, startTime);
				}
				return true;
			// AckIOSCouponButtonState: error code and a bool.
			case Common.AckIOSCouponButtonState:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					int nErrorCode; Nettention.Proud.Marshaler.Read(__msg, out nErrorCode);
					bool bButtonState; Nettention.Proud.Marshaler.Read(__msg, out bButtonState);
					core.PostCheckReadMessage(__msg, RmiName_AckIOSCouponButtonState);
					uint startTime = BeforeRmi(Common.AckIOSCouponButtonState, RmiName_AckIOSCouponButtonState, remote, hostTag, enableNotifyCallFromStub ? nErrorCode.ToString() + "," + bButtonState.ToString() + "," : null);
					bool ret = AckIOSCouponButtonState(remote, rmiContext, nErrorCode, bButtonState);
					AfterRmi(Common.AckIOSCouponButtonState, RmiName_AckIOSCouponButtonState, remote, hostTag, ret, startTime);
				}
				return true;
			// NtcKAKAOPushString: one List<TKAKAOPushString>.
			case Common.NtcKAKAOPushString:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					List<TKAKAOPushString> vecKAKAOPushString; WelreTec.Marshaler.Read(__msg, out vecKAKAOPushString);
					core.PostCheckReadMessage(__msg, RmiName_NtcKAKAOPushString);
					uint startTime = BeforeRmi(Common.NtcKAKAOPushString, RmiName_NtcKAKAOPushString, remote, hostTag, enableNotifyCallFromStub ? vecKAKAOPushString.ToString() + "," : null);
					bool ret = NtcKAKAOPushString(remote, rmiContext, vecKAKAOPushString);
					AfterRmi(Common.NtcKAKAOPushString, RmiName_NtcKAKAOPushString, remote, hostTag, ret, startTime);
				}
				return true;
			// AckUseCoupon: error code, item TID and item count, three ints.
			case Common.AckUseCoupon:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					int nErrorCode; Nettention.Proud.Marshaler.Read(__msg, out nErrorCode);
					int nItemTID; Nettention.Proud.Marshaler.Read(__msg, out nItemTID);
					int nItemCount; Nettention.Proud.Marshaler.Read(__msg, out nItemCount);
					core.PostCheckReadMessage(__msg, RmiName_AckUseCoupon);
					uint startTime = BeforeRmi(Common.AckUseCoupon, RmiName_AckUseCoupon, remote, hostTag, enableNotifyCallFromStub ? nErrorCode.ToString() + "," + nItemTID.ToString() + "," + nItemCount.ToString() + "," : null);
					bool ret = AckUseCoupon(remote, rmiContext, nErrorCode, nItemTID, nItemCount);
					AfterRmi(Common.AckUseCoupon, RmiName_AckUseCoupon, remote, hostTag, ret, startTime);
				}
				return true;
			// NtcHeartLimitExcess: only an error code, though its name starts with Ntc.
			case Common.NtcHeartLimitExcess:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					int nErrorCode; Nettention.Proud.Marshaler.Read(__msg, out nErrorCode);
					core.PostCheckReadMessage(__msg, RmiName_NtcHeartLimitExcess);
					uint startTime = BeforeRmi(Common.NtcHeartLimitExcess, RmiName_NtcHeartLimitExcess, remote, hostTag, enableNotifyCallFromStub ? nErrorCode.ToString() + "," : null);
					bool ret = NtcHeartLimitExcess(remote, rmiContext, nErrorCode);
					AfterRmi(Common.NtcHeartLimitExcess, RmiName_NtcHeartLimitExcess, remote, hostTag, ret, startTime);
				}
				return true;
			// Only an error code.
			case Common.AckCheckReview:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					int nErrorCode; Nettention.Proud.Marshaler.Read(__msg, out nErrorCode);
					core.PostCheckReadMessage(__msg, RmiName_AckCheckReview);
					uint startTime = BeforeRmi(Common.AckCheckReview, RmiName_AckCheckReview, remote, hostTag, enableNotifyCallFromStub ? nErrorCode.ToString() + "," : null);
					bool ret = AckCheckReview(remote, rmiContext, nErrorCode);
					AfterRmi(Common.AckCheckReview, RmiName_AckCheckReview, remote, hostTag, ret, startTime);
				}
				return true;
			// NtcUseBuffItemHPMP: one item TID.
			case Common.NtcUseBuffItemHPMP:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					int nItemTID; Nettention.Proud.Marshaler.Read(__msg, out nItemTID);
					core.PostCheckReadMessage(__msg, RmiName_NtcUseBuffItemHPMP);
					uint startTime = BeforeRmi(Common.NtcUseBuffItemHPMP, RmiName_NtcUseBuffItemHPMP, remote, hostTag, enableNotifyCallFromStub ? nItemTID.ToString() + "," : null);
					bool ret = NtcUseBuffItemHPMP(remote, rmiContext, nItemTID);
					AfterRmi(Common.NtcUseBuffItemHPMP, RmiName_NtcUseBuffItemHPMP, remote, hostTag, ret, startTime);
				}
				return true;
			// Starts with the item TID rather than an error code, then the count as a short and a
			// string.
			case Common.AckReviewItem:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					int nItemTID; Nettention.Proud.Marshaler.Read(__msg, out nItemTID);
					short sItemCnt; Nettention.Proud.Marshaler.Read(__msg, out sItemCnt);
					string strReviewURL; Nettention.Proud.Marshaler.Read(__msg, out strReviewURL);
					core.PostCheckReadMessage(__msg, RmiName_AckReviewItem);
					uint startTime = BeforeRmi(Common.AckReviewItem, RmiName_AckReviewItem, remote, hostTag, enableNotifyCallFromStub ? nItemTID.ToString() + "," + sItemCnt.ToString() + "," + strReviewURL.ToString() + "," : null);
					bool ret = AckReviewItem(remote, rmiContext, nItemTID, sItemCnt, strReviewURL);
					AfterRmi(Common.AckReviewItem, RmiName_AckReviewItem, remote, hostTag, ret, startTime);
				}
				return true;
			// NtcAllStopParty has no arguments; its notify text is the empty string.
			case Common.NtcAllStopParty:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					core.PostCheckReadMessage(__msg, RmiName_NtcAllStopParty);
					uint startTime = BeforeRmi(Common.NtcAllStopParty, RmiName_NtcAllStopParty, remote, hostTag, enableNotifyCallFromStub ? "" : null);
					bool ret = NtcAllStopParty(remote, rmiContext);
					AfterRmi(Common.NtcAllStopParty, RmiName_NtcAllStopParty, remote, hostTag, ret, startTime);
				}
				return true;
			// NtcAllStartParty has no arguments either.
			case Common.NtcAllStartParty:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					core.PostCheckReadMessage(__msg, RmiName_NtcAllStartParty);
					uint startTime = BeforeRmi(Common.NtcAllStartParty, RmiName_NtcAllStartParty, remote, hostTag, enableNotifyCallFromStub ? "" : null);
					bool ret = NtcAllStartParty(remote, rmiContext);
					AfterRmi(Common.NtcAllStartParty, RmiName_NtcAllStartParty, remote, hostTag, ret, startTime);
				}
				return true;
			// AckUpdateProfilePicture has the five-field order of AckUpdateMessageBlock, ending in
			// bProfilePicture.
			case Common.AckUpdateProfilePicture:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					int nErrorCode; Nettention.Proud.Marshaler.Read(__msg, out nErrorCode);
					string strUserID; Nettention.Proud.Marshaler.Read(__msg, out strUserID);
					int nPlatformCode; Nettention.Proud.Marshaler.Read(__msg, out nPlatformCode);
					string strNickname; Nettention.Proud.Marshaler.Read(__msg, out strNickname);
					bool bProfilePicture; Nettention.Proud.Marshaler.Read(__msg, out bProfilePicture);
					core.PostCheckReadMessage(__msg, RmiName_AckUpdateProfilePicture);
					uint startTime = BeforeRmi(Common.AckUpdateProfilePicture, RmiName_AckUpdateProfilePicture, remote, hostTag, enableNotifyCallFromStub ? nErrorCode.ToString() + "," + strUserID.ToString() + "," + nPlatformCode.ToString() + "," + strNickname.ToString() + "," + bProfilePicture.ToString() + "," : null);
					bool ret = AckUpdateProfilePicture(remote, rmiContext, nErrorCode, strUserID, nPlatformCode, strNickname, bProfilePicture);
					AfterRmi(Common.AckUpdateProfilePicture, RmiName_AckUpdateProfilePicture, remote, hostTag, ret, startTime);
				}
				return true;
			// AckUpdatePresentBlock has the same order again, ending in bPresentBlock. It is the
			// last case before the unmatched path.
			case Common.AckUpdatePresentBlock:
				{
					RmiContext rmiContext = NewRmiContext(pa, hostTag);
					int nErrorCode; Nettention.Proud.Marshaler.Read(__msg, out nErrorCode);
					string strUserID; Nettention.Proud.Marshaler.Read(__msg, out strUserID);
					int nPlatformCode; Nettention.Proud.Marshaler.Read(__msg, out nPlatformCode);
					string strNickname; Nettention.Proud.Marshaler.Read(__msg, out strNickname);
					bool bPresentBlock; Nettention.Proud.Marshaler.Read(__msg, out bPresentBlock);
					core.PostCheckReadMessage(__msg, RmiName_AckUpdatePresentBlock);
					uint startTime = BeforeRmi(Common.AckUpdatePresentBlock, RmiName_AckUpdatePresentBlock, remote, hostTag, enableNotifyCallFromStub ? nErrorCode.ToString() + "," + strUserID.ToString() + "," + nPlatformCode.ToString() + "," + strNickname.ToString() + "," + bPresentBlock.ToString() + "," : null);
					bool ret = AckUpdatePresentBlock(remote, rmiContext, nErrorCode, strUserID, nPlatformCode, strNickname, bPresentBlock);
					AfterRmi(Common.AckUpdatePresentBlock, RmiName_AckUpdatePresentBlock, remote, hostTag, ret, startTime);
				}
				return true;
			}
			// Reached only for ids with no case. The offset goes back to before the id, so the
			// message is left as it came in.
			__msg.ReadOffset = readOffsetAtStart;
			return false;
		}
	}
}
