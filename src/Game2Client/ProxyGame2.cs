/*
 * Builds and sends twenty-two remote calls, with IDs running from 2014 to 2035, from the Proxy
 * class to one host or to a set of hosts. Each call has a constant RmiID and two overloads. The
 * single-host overload wraps its HostID in a one-element array, and the array overload passes the
 * caller's array on as it is; both end in the inherited RmiSend and return its bool. Every method
 * builds a new Message, writes the RmiID first and then the arguments in parameter order, so the
 * receiver must read them back in exactly that order. This file keeps no state between calls.
 */
using System;
using Nettention.Proud;

namespace Game2Client
{
	public partial class Proxy : Nettention.Proud.RmiProxy
	{
		/// <summary>
		/// Wire ID for AckUpdateWaitRoom. The receiver picks its handler by this number, so it must
		/// match the ID the receiving side expects for this call. It must also stay distinct from
		/// the other IDs here, which run consecutively from 2014 upward, one per call.
		/// </summary>
		const RmiID RmiID_AckUpdateWaitRoom = (RmiID)2014;
		/// <summary>
		/// Single-host overload. After the ID it writes nErrorCode, StageOption and nStagetTID in
		/// that order, then sends to one host. Its result is the bool from RmiSend, passed back
		/// unchanged.
		/// </summary>
		public bool AckUpdateWaitRoom(HostID remote, RmiContext rmiContext,int nErrorCode,TStageOption StageOption,int nStagetTID)
		{
			// A new Message for each call means no bytes from an earlier send can carry into this
			// one. Each Write below appends after the previous one.
			Message messageAlreadyAllocated = new Message();
			RmiID rmiID=RmiID_AckUpdateWaitRoom;

			// The ID must be written before any argument so the receiver can choose the handler
			// before it decodes the body. Moving it would shift every later field.
			messageAlreadyAllocated.Write(rmiID);
			Nettention.Proud.Marshaler.Write(messageAlreadyAllocated, nErrorCode);
			// Composite game types go through WelreTec.Marshaler, while primitives and strings use
			// the ProudNet marshaler. Swapping one for the other changes the byte layout, even
			// when the value is the same.
			WelreTec.Marshaler.Write(messageAlreadyAllocated, StageOption);
			Nettention.Proud.Marshaler.Write(messageAlreadyAllocated, nStagetTID);

			// RmiSend takes an array, so a single host is wrapped. For example, a host h becomes
			// remotes = { h }, and this overload then sends exactly what the array overload would
			// send for that same one-element array.
			HostID[] remotes = new HostID[1];
			remotes[0] = remote;
			return RmiSend(remotes, rmiContext, messageAlreadyAllocated, RmiName_AckUpdateWaitRoom, RmiID_AckUpdateWaitRoom);
		}
		/// <summary>
		/// Array overload of AckUpdateWaitRoom. It writes the same body as the single-host version,
		/// but hands the caller's array straight to RmiSend so one Message can reach several hosts.
		/// Any change to the write order must be made in both overloads, or the two will produce
		/// different layouts for the same ID.
		/// </summary>
		public bool AckUpdateWaitRoom(HostID[] remotes, RmiContext rmiContext,int nErrorCode,TStageOption StageOption,int nStagetTID)
		{
			Message messageAlreadyAllocated = new Message();
			RmiID rmiID=RmiID_AckUpdateWaitRoom;
			messageAlreadyAllocated.Write(rmiID);
			Nettention.Proud.Marshaler.Write(messageAlreadyAllocated, nErrorCode);
			WelreTec.Marshaler.Write(messageAlreadyAllocated, StageOption);
			Nettention.Proud.Marshaler.Write(messageAlreadyAllocated, nStagetTID);

			return RmiSend(remotes, rmiContext, messageAlreadyAllocated, RmiName_AckUpdateWaitRoom, RmiID_AckUpdateWaitRoom);
		}

		/// <summary>
		/// Wire ID for AckStartDungeon, next in sequence after AckUpdateWaitRoom.
		/// </summary>
		const RmiID RmiID_AckStartDungeon = (RmiID)2015;
		/// <summary>
		/// Writes four primitives through the ProudNet marshaler: nErrorCode, sGameServerIndex,
		/// nStageUID and nNextZoneTID. sGameServerIndex is declared short, so C# overload
		/// resolution selects the short Write. Changing the parameter's type would select a
		/// different overload and change the layout the receiver must read.
		/// </summary>
		public bool AckStartDungeon(HostID remote, RmiContext rmiContext,int nErrorCode,short sGameServerIndex,int nStageUID,int nNextZoneTID)
		{
			Message messageAlreadyAllocated = new Message();
			RmiID rmiID=RmiID_AckStartDungeon;

			messageAlreadyAllocated.Write(rmiID);
			Nettention.Proud.Marshaler.Write(messageAlreadyAllocated, nErrorCode);
			Nettention.Proud.Marshaler.Write(messageAlreadyAllocated, sGameServerIndex);
			Nettention.Proud.Marshaler.Write(messageAlreadyAllocated, nStageUID);
			Nettention.Proud.Marshaler.Write(messageAlreadyAllocated, nNextZoneTID);

			HostID[] remotes = new HostID[1];
			remotes[0] = remote;
			return RmiSend(remotes, rmiContext, messageAlreadyAllocated, RmiName_AckStartDungeon, RmiID_AckStartDungeon);
		}
		/// <summary>
		/// Array form of AckStartDungeon. The four writes must stay in the same order and use the
		/// same types as the single-host overload above.
		/// </summary>
		public bool AckStartDungeon(HostID[] remotes, RmiContext rmiContext,int nErrorCode,short sGameServerIndex,int nStageUID,int nNextZoneTID)
		{
			Message messageAlreadyAllocated = new Message();
			RmiID rmiID=RmiID_AckStartDungeon;
			messageAlreadyAllocated.Write(rmiID);
			Nettention.Proud.Marshaler.Write(messageAlreadyAllocated, nErrorCode);
			Nettention.Proud.Marshaler.Write(messageAlreadyAllocated, sGameServerIndex);
			Nettention.Proud.Marshaler.Write(messageAlreadyAllocated, nStageUID);
			Nettention.Proud.Marshaler.Write(messageAlreadyAllocated, nNextZoneTID);

			return RmiSend(remotes, rmiContext, messageAlreadyAllocated, RmiName_AckStartDungeon, RmiID_AckStartDungeon);
		}

		/// <summary>
		/// Wire ID for AckEndDungeon.
		/// </summary>
		const RmiID RmiID_AckEndDungeon = (RmiID)2016;
		/// <summary>
		/// One of the smallest acknowledgements here: after the ID it carries only nErrorCode and
		/// then nStageUID, both as ints through the ProudNet marshaler.
		/// </summary>
		public bool AckEndDungeon(HostID remote, RmiContext rmiContext,int nErrorCode,int nStageUID)
		{
			Message messageAlreadyAllocated = new Message();
			RmiID rmiID=RmiID_AckEndDungeon;

			messageAlreadyAllocated.Write(rmiID);
			Nettention.Proud.Marshaler.Write(messageAlreadyAllocated, nErrorCode);
			Nettention.Proud.Marshaler.Write(messageAlreadyAllocated, nStageUID);

			HostID[] remotes = new HostID[1];
			remotes[0] = remote;
			return RmiSend(remotes, rmiContext, messageAlreadyAllocated, RmiName_AckEndDungeon, RmiID_AckEndDungeon);
		}
		/// <summary>
		/// Array form of AckEndDungeon. It sends the same two ints after the ID to every host in
		/// remotes.
		/// </summary>
		public bool AckEndDungeon(HostID[] remotes, RmiContext rmiContext,int nErrorCode,int nStageUID)
		{
			Message messageAlreadyAllocated = new Message();
			RmiID rmiID=RmiID_AckEndDungeon;
			messageAlreadyAllocated.Write(rmiID);
			Nettention.Proud.Marshaler.Write(messageAlreadyAllocated, nErrorCode);
			Nettention.Proud.Marshaler.Write(messageAlreadyAllocated, nStageUID);

			return RmiSend(remotes, rmiContext, messageAlreadyAllocated, RmiName_AckEndDungeon, RmiID_AckEndDungeon);
		}

		/// <summary>
		/// Wire ID for AckJoinWaitRoom.
		/// </summary>
		const RmiID RmiID_AckJoinWaitRoom = (RmiID)2017;
		/// <summary>
		/// After the ID it writes an int error code through ProudNet, then a TStage and a list of
		/// TCharacterElement through WelreTec. The receiver must decode int, TStage and list in
		/// that order, each with the matching marshaler.
		/// </summary>
		public bool AckJoinWaitRoom(HostID remote, RmiContext rmiContext,int nErrorCode,TStage Stage,System.Collections.Generic.List<TCharacterElement> vecJoinerInfo)
		{
			Message messageAlreadyAllocated = new Message();
			RmiID rmiID=RmiID_AckJoinWaitRoom;

			messageAlreadyAllocated.Write(rmiID);
			Nettention.Proud.Marshaler.Write(messageAlreadyAllocated, nErrorCode);
			WelreTec.Marshaler.Write(messageAlreadyAllocated, Stage);
			// The joiner list is written after the stage, so the two are read back in that order.
			// How a null or empty list is encoded is decided by WelreTec.Marshaler, not here.
			WelreTec.Marshaler.Write(messageAlreadyAllocated, vecJoinerInfo);

			HostID[] remotes = new HostID[1];
			remotes[0] = remote;
			return RmiSend(remotes, rmiContext, messageAlreadyAllocated, RmiName_AckJoinWaitRoom, RmiID_AckJoinWaitRoom);
		}
		/// <summary>
		/// Array form of AckJoinWaitRoom. The body is built the same way, so every host in remotes
		/// receives the same stage and joiner list.
		/// </summary>
		public bool AckJoinWaitRoom(HostID[] remotes, RmiContext rmiContext,int nErrorCode,TStage Stage,System.Collections.Generic.List<TCharacterElement> vecJoinerInfo)
		{
			Message messageAlreadyAllocated = new Message();
			RmiID rmiID=RmiID_AckJoinWaitRoom;
			messageAlreadyAllocated.Write(rmiID);
			Nettention.Proud.Marshaler.Write(messageAlreadyAllocated, nErrorCode);
			WelreTec.Marshaler.Write(messageAlreadyAllocated, Stage);
			WelreTec.Marshaler.Write(messageAlreadyAllocated, vecJoinerInfo);

			return RmiSend(remotes, rmiContext, messageAlreadyAllocated, RmiName_AckJoinWaitRoom, RmiID_AckJoinWaitRoom);
		}

		/// <summary>
		/// Wire ID for AddJoinedObjectID.
		/// </summary>
		const RmiID RmiID_AddJoinedObjectID = (RmiID)2018;
		/// <summary>
		/// Unlike the acknowledgements around it, this call carries no error code. The body is just
		/// the ID followed by one int, nObjectID.
		/// </summary>
		public bool AddJoinedObjectID(HostID remote, RmiContext rmiContext,int nObjectID)
		{
			Message messageAlreadyAllocated = new Message();
			RmiID rmiID=RmiID_AddJoinedObjectID;

			messageAlreadyAllocated.Write(rmiID);
			Nettention.Proud.Marshaler.Write(messageAlreadyAllocated, nObjectID);

			HostID[] remotes = new HostID[1];
			remotes[0] = remote;
			return RmiSend(remotes, rmiContext, messageAlreadyAllocated, RmiName_AddJoinedObjectID, RmiID_AddJoinedObjectID);
		}
		/// <summary>
		/// Array form of AddJoinedObjectID. It sends the same single int to each listed host.
		/// </summary>
		public bool AddJoinedObjectID(HostID[] remotes, RmiContext rmiContext,int nObjectID)
		{
			Message messageAlreadyAllocated = new Message();
			RmiID rmiID=RmiID_AddJoinedObjectID;
			messageAlreadyAllocated.Write(rmiID);
			Nettention.Proud.Marshaler.Write(messageAlreadyAllocated, nObjectID);

			return RmiSend(remotes, rmiContext, messageAlreadyAllocated, RmiName_AddJoinedObjectID, RmiID_AddJoinedObjectID);
		}

		/// <summary>
		/// Wire ID for AckLeaveWaitRoom.
		/// </summary>
		const RmiID RmiID_AckLeaveWaitRoom = (RmiID)2019;
		/// <summary>
		/// Writes int, string, int. The string sits between the two ints, so the receiver can reach
		/// nLeaveObjectID only after it has read strLeaveUserID with the matching ProudNet string
		/// reader. How a null or empty string is encoded is decided by Nettention.Proud.Marshaler.
		/// </summary>
		public bool AckLeaveWaitRoom(HostID remote, RmiContext rmiContext,int nErrorCode,string strLeaveUserID,int nLeaveObjectID)
		{
			Message messageAlreadyAllocated = new Message();
			RmiID rmiID=RmiID_AckLeaveWaitRoom;

			messageAlreadyAllocated.Write(rmiID);
			Nettention.Proud.Marshaler.Write(messageAlreadyAllocated, nErrorCode);
			Nettention.Proud.Marshaler.Write(messageAlreadyAllocated, strLeaveUserID);
			Nettention.Proud.Marshaler.Write(messageAlreadyAllocated, nLeaveObjectID);

			HostID[] remotes = new HostID[1];
			remotes[0] = remote;
			return RmiSend(remotes, rmiContext, messageAlreadyAllocated, RmiName_AckLeaveWaitRoom, RmiID_AckLeaveWaitRoom);
		}
		/// <summary>
		/// Array form of AckLeaveWaitRoom. It keeps the same int, string, int order as the
		/// single-host version.
		/// </summary>
		public bool AckLeaveWaitRoom(HostID[] remotes, RmiContext rmiContext,int nErrorCode,string strLeaveUserID,int nLeaveObjectID)
		{
			Message messageAlreadyAllocated = new Message();
			RmiID rmiID=RmiID_AckLeaveWaitRoom;
			messageAlreadyAllocated.Write(rmiID);
			Nettention.Proud.Marshaler.Write(messageAlreadyAllocated, nErrorCode);
			Nettention.Proud.Marshaler.Write(messageAlreadyAllocated, strLeaveUserID);
			Nettention.Proud.Marshaler.Write(messageAlreadyAllocated, nLeaveObjectID);

			return RmiSend(remotes, rmiContext, messageAlreadyAllocated, RmiName_AckLeaveWaitRoom, RmiID_AckLeaveWaitRoom);
		}

		/// <summary>
		/// Wire ID for NtcChangeDungeonMaster.
		/// </summary>
		const RmiID RmiID_NtcChangeDungeonMaster = (RmiID)2020;
		/// <summary>
		/// The body holds only one string, strMasterUserID, written with the ProudNet marshaler.
		/// There is no error code, so the receiver reads the string directly after the ID.
		/// </summary>
		public bool NtcChangeDungeonMaster(HostID remote, RmiContext rmiContext,string strMasterUserID)
		{
			Message messageAlreadyAllocated = new Message();
			RmiID rmiID=RmiID_NtcChangeDungeonMaster;

			messageAlreadyAllocated.Write(rmiID);
			Nettention.Proud.Marshaler.Write(messageAlreadyAllocated, strMasterUserID);

			HostID[] remotes = new HostID[1];
			remotes[0] = remote;
			return RmiSend(remotes, rmiContext, messageAlreadyAllocated, RmiName_NtcChangeDungeonMaster, RmiID_NtcChangeDungeonMaster);
		}
		/// <summary>
		/// Array form of NtcChangeDungeonMaster. The same string goes to every host in remotes.
		/// </summary>
		public bool NtcChangeDungeonMaster(HostID[] remotes, RmiContext rmiContext,string strMasterUserID)
		{
			Message messageAlreadyAllocated = new Message();
			RmiID rmiID=RmiID_NtcChangeDungeonMaster;
			messageAlreadyAllocated.Write(rmiID);
			Nettention.Proud.Marshaler.Write(messageAlreadyAllocated, strMasterUserID);

			return RmiSend(remotes, rmiContext, messageAlreadyAllocated, RmiName_NtcChangeDungeonMaster, RmiID_NtcChangeDungeonMaster);
		}

		/// <summary>
		/// Wire ID for AckWaitRoomList.
		/// </summary>
		const RmiID RmiID_AckWaitRoomList = (RmiID)2021;
		/// <summary>
		/// Writes int, sbyte, short, short, then a list through WelreTec. For example, error 0,
		/// sort type 1, page 2, total 30 and a list of 10 elements become int 0, sbyte 1, short 2,
		/// short 30, then the list. Nothing here checks that sTotalCount matches the list's Count;
		/// the two are sent as separate fields.
		/// </summary>
		public bool AckWaitRoomList(HostID remote, RmiContext rmiContext,int nErrorCode,sbyte cSortType,short sPageNo,short sTotalCount,System.Collections.Generic.List<TStageElement> vecStageElement)
		{
			Message messageAlreadyAllocated = new Message();
			RmiID rmiID=RmiID_AckWaitRoomList;

			messageAlreadyAllocated.Write(rmiID);
			Nettention.Proud.Marshaler.Write(messageAlreadyAllocated, nErrorCode);
			// cSortType is an sbyte, so the sbyte Write overload is chosen. Widening the parameter
			// would change both the bytes written and the reader's expectations.
			Nettention.Proud.Marshaler.Write(messageAlreadyAllocated, cSortType);
			Nettention.Proud.Marshaler.Write(messageAlreadyAllocated, sPageNo);
			Nettention.Proud.Marshaler.Write(messageAlreadyAllocated, sTotalCount);
			WelreTec.Marshaler.Write(messageAlreadyAllocated, vecStageElement);

			HostID[] remotes = new HostID[1];
			remotes[0] = remote;
			return RmiSend(remotes, rmiContext, messageAlreadyAllocated, RmiName_AckWaitRoomList, RmiID_AckWaitRoomList);
		}
		/// <summary>
		/// Array form of AckWaitRoomList. It uses the same five writes in the same order, so a
		/// paged list can be broadcast to several hosts at once.
		/// </summary>
		public bool AckWaitRoomList(HostID[] remotes, RmiContext rmiContext,int nErrorCode,sbyte cSortType,short sPageNo,short sTotalCount,System.Collections.Generic.List<TStageElement> vecStageElement)
		{
			Message messageAlreadyAllocated = new Message();
			RmiID rmiID=RmiID_AckWaitRoomList;
			messageAlreadyAllocated.Write(rmiID);
			Nettention.Proud.Marshaler.Write(messageAlreadyAllocated, nErrorCode);
			Nettention.Proud.Marshaler.Write(messageAlreadyAllocated, cSortType);
			Nettention.Proud.Marshaler.Write(messageAlreadyAllocated, sPageNo);
			Nettention.Proud.Marshaler.Write(messageAlreadyAllocated, sTotalCount);
			WelreTec.Marshaler.Write(messageAlreadyAllocated, vecStageElement);

			return RmiSend(remotes, rmiContext, messageAlreadyAllocated, RmiName_AckWaitRoomList, RmiID_AckWaitRoomList);
		}

		/// <summary>
		/// Wire ID for AckMoveOutGameSvr.
		/// </summary>
		const RmiID RmiID_AckMoveOutGameSvr = (RmiID)2022;
		/// <summary>
		/// Writes the error code, then sNewGameServerIndex as a short, then nStageUID as an int.
		/// Its layout is close to AckStartDungeon but lacks the final zone ID, so the receiver must
		/// decode each call by its own ID.
		/// </summary>
		public bool AckMoveOutGameSvr(HostID remote, RmiContext rmiContext,int nErrorCode,short sNewGameServerIndex,int nStageUID)
		{
			Message messageAlreadyAllocated = new Message();
			RmiID rmiID=RmiID_AckMoveOutGameSvr;

			messageAlreadyAllocated.Write(rmiID);
			Nettention.Proud.Marshaler.Write(messageAlreadyAllocated, nErrorCode);
			Nettention.Proud.Marshaler.Write(messageAlreadyAllocated, sNewGameServerIndex);
			Nettention.Proud.Marshaler.Write(messageAlreadyAllocated, nStageUID);

			HostID[] remotes = new HostID[1];
			remotes[0] = remote;
			return RmiSend(remotes, rmiContext, messageAlreadyAllocated, RmiName_AckMoveOutGameSvr, RmiID_AckMoveOutGameSvr);
		}
		/// <summary>
		/// Array form of AckMoveOutGameSvr. It writes the same three fields in the same order.
		/// </summary>
		public bool AckMoveOutGameSvr(HostID[] remotes, RmiContext rmiContext,int nErrorCode,short sNewGameServerIndex,int nStageUID)
		{
			Message messageAlreadyAllocated = new Message();
			RmiID rmiID=RmiID_AckMoveOutGameSvr;
			messageAlreadyAllocated.Write(rmiID);
			Nettention.Proud.Marshaler.Write(messageAlreadyAllocated, nErrorCode);
			Nettention.Proud.Marshaler.Write(messageAlreadyAllocated, sNewGameServerIndex);
			Nettention.Proud.Marshaler.Write(messageAlreadyAllocated, nStageUID);

			return RmiSend(remotes, rmiContext, messageAlreadyAllocated, RmiName_AckMoveOutGameSvr, RmiID_AckMoveOutGameSvr);
		}

		/// <summary>
		/// Wire ID for AckMoveInGameSvr.
		/// </summary>
		const RmiID RmiID_AckMoveInGameSvr = (RmiID)2023;
		/// <summary>
		/// After the ID and error code, the whole TClientData goes through WelreTec.Marshaler as a
		/// single value. Its internal layout is therefore set by that marshaler, not by this
		/// method.
		/// </summary>
		public bool AckMoveInGameSvr(HostID remote, RmiContext rmiContext,int nErrorCode,TClientData ClientData)
		{
			Message messageAlreadyAllocated = new Message();
			RmiID rmiID=RmiID_AckMoveInGameSvr;

			messageAlreadyAllocated.Write(rmiID);
			Nettention.Proud.Marshaler.Write(messageAlreadyAllocated, nErrorCode);
			WelreTec.Marshaler.Write(messageAlreadyAllocated, ClientData);

			HostID[] remotes = new HostID[1];
			remotes[0] = remote;
			return RmiSend(remotes, rmiContext, messageAlreadyAllocated, RmiName_AckMoveInGameSvr, RmiID_AckMoveInGameSvr);
		}
		/// <summary>
		/// Array form of AckMoveInGameSvr. It sends the same error code and client data to each
		/// host.
		/// </summary>
		public bool AckMoveInGameSvr(HostID[] remotes, RmiContext rmiContext,int nErrorCode,TClientData ClientData)
		{
			Message messageAlreadyAllocated = new Message();
			RmiID rmiID=RmiID_AckMoveInGameSvr;
			messageAlreadyAllocated.Write(rmiID);
			Nettention.Proud.Marshaler.Write(messageAlreadyAllocated, nErrorCode);
			WelreTec.Marshaler.Write(messageAlreadyAllocated, ClientData);

			return RmiSend(remotes, rmiContext, messageAlreadyAllocated, RmiName_AckMoveInGameSvr, RmiID_AckMoveInGameSvr);
		}

		/// <summary>
		/// Wire ID for AckLoadStage.
		/// </summary>
		const RmiID RmiID_AckLoadStage = (RmiID)2024;
		public bool AckLoadStage(HostID remote, RmiContext rmiContext,int nErrorCode,TStage Stage)
		{
			Message messageAlreadyAllocated = new Message();
			RmiID rmiID=RmiID_AckLoadStage;

			messageAlreadyAllocated.Write(rmiID);
			Nettention.Proud.Marshaler.Write(messageAlreadyAllocated, nErrorCode);
			// Stage is written even alongside an error code, so callers must pass a Stage object
			// in every case. Its encoding on failure is left to WelreTec.Marshaler.
			WelreTec.Marshaler.Write(messageAlreadyAllocated, Stage);

			HostID[] remotes = new HostID[1];
			remotes[0] = remote;
			return RmiSend(remotes, rmiContext, messageAlreadyAllocated, RmiName_AckLoadStage, RmiID_AckLoadStage);
		}
		/// <summary>
		/// Array form of AckLoadStage. The error code and Stage are written just as in the
		/// single-host overload.
		/// </summary>
		public bool AckLoadStage(HostID[] remotes, RmiContext rmiContext,int nErrorCode,TStage Stage)
		{
			Message messageAlreadyAllocated = new Message();
			RmiID rmiID=RmiID_AckLoadStage;
			messageAlreadyAllocated.Write(rmiID);
			Nettention.Proud.Marshaler.Write(messageAlreadyAllocated, nErrorCode);
			WelreTec.Marshaler.Write(messageAlreadyAllocated, Stage);

			return RmiSend(remotes, rmiContext, messageAlreadyAllocated, RmiName_AckLoadStage, RmiID_AckLoadStage);
		}

		/// <summary>
		/// Wire ID for AckMoveInStage.
		/// </summary>
		const RmiID RmiID_AckMoveInStage = (RmiID)2025;
		/// <summary>
		/// Writes five primitives in order: nErrorCode, nZoneTID, nObjectID, nTotalMobHP as ints,
		/// and uiTime as a uint. Because uiTime is unsigned, the uint Write overload is chosen. Its
		/// value must be read back as unsigned, or large times would appear negative on the
		/// receiving side.
		/// </summary>
		public bool AckMoveInStage(HostID remote, RmiContext rmiContext,int nErrorCode,int nZoneTID,int nObjectID,int nTotalMobHP,uint uiTime)
		{
			Message messageAlreadyAllocated = new Message();
			RmiID rmiID=RmiID_AckMoveInStage;

			messageAlreadyAllocated.Write(rmiID);
			Nettention.Proud.Marshaler.Write(messageAlreadyAllocated, nErrorCode);
			Nettention.Proud.Marshaler.Write(messageAlreadyAllocated, nZoneTID);
			Nettention.Proud.Marshaler.Write(messageAlreadyAllocated, nObjectID);
			Nettention.Proud.Marshaler.Write(messageAlreadyAllocated, nTotalMobHP);
			Nettention.Proud.Marshaler.Write(messageAlreadyAllocated, uiTime);

			HostID[] remotes = new HostID[1];
			remotes[0] = remote;
			return RmiSend(remotes, rmiContext, messageAlreadyAllocated, RmiName_AckMoveInStage, RmiID_AckMoveInStage);
		}
		/// <summary>
		/// Array form of AckMoveInStage. The five writes stay in the same order and use the same
		/// types as above.
		/// </summary>
		public bool AckMoveInStage(HostID[] remotes, RmiContext rmiContext,int nErrorCode,int nZoneTID,int nObjectID,int nTotalMobHP,uint uiTime)
		{
			Message messageAlreadyAllocated = new Message();
			RmiID rmiID=RmiID_AckMoveInStage;
			messageAlreadyAllocated.Write(rmiID);
			Nettention.Proud.Marshaler.Write(messageAlreadyAllocated, nErrorCode);
			Nettention.Proud.Marshaler.Write(messageAlreadyAllocated, nZoneTID);
			Nettention.Proud.Marshaler.Write(messageAlreadyAllocated, nObjectID);
			Nettention.Proud.Marshaler.Write(messageAlreadyAllocated, nTotalMobHP);
			Nettention.Proud.Marshaler.Write(messageAlreadyAllocated, uiTime);

			return RmiSend(remotes, rmiContext, messageAlreadyAllocated, RmiName_AckMoveInStage, RmiID_AckMoveInStage);
		}

		/// <summary>
		/// Wire ID for Add_CHAR_Object.
		/// </summary>
		const RmiID RmiID_Add_CHAR_Object = (RmiID)2026;
		/// <summary>
		/// The body is only one TCharacterDataEx written through WelreTec.Marshaler. There is no
		/// error code ahead of it, so its encoding starts right after the ID.
		/// </summary>
		public bool Add_CHAR_Object(HostID remote, RmiContext rmiContext,TCharacterDataEx Char)
		{
			Message messageAlreadyAllocated = new Message();
			RmiID rmiID=RmiID_Add_CHAR_Object;

			messageAlreadyAllocated.Write(rmiID);
			WelreTec.Marshaler.Write(messageAlreadyAllocated, Char);

			HostID[] remotes = new HostID[1];
			remotes[0] = remote;
			return RmiSend(remotes, rmiContext, messageAlreadyAllocated, RmiName_Add_CHAR_Object, RmiID_Add_CHAR_Object);
		}
		/// <summary>
		/// Array form of Add_CHAR_Object. The same character data is sent to every listed host.
		/// </summary>
		public bool Add_CHAR_Object(HostID[] remotes, RmiContext rmiContext,TCharacterDataEx Char)
		{
			Message messageAlreadyAllocated = new Message();
			RmiID rmiID=RmiID_Add_CHAR_Object;
			messageAlreadyAllocated.Write(rmiID);
			WelreTec.Marshaler.Write(messageAlreadyAllocated, Char);

			return RmiSend(remotes, rmiContext, messageAlreadyAllocated, RmiName_Add_CHAR_Object, RmiID_Add_CHAR_Object);
		}

		/// <summary>
		/// Wire ID for Del_CHAR_Object.
		/// </summary>
		const RmiID RmiID_Del_CHAR_Object = (RmiID)2027;
		/// <summary>
		/// The body is a single int, nOjbectID. It has the same layout as NtcNpcItemRemove, so only
		/// the wire ID tells the receiver which of the two calls arrived.
		/// </summary>
		public bool Del_CHAR_Object(HostID remote, RmiContext rmiContext,int nOjbectID)
		{
			Message messageAlreadyAllocated = new Message();
			RmiID rmiID=RmiID_Del_CHAR_Object;

			messageAlreadyAllocated.Write(rmiID);
			Nettention.Proud.Marshaler.Write(messageAlreadyAllocated, nOjbectID);

			HostID[] remotes = new HostID[1];
			remotes[0] = remote;
			return RmiSend(remotes, rmiContext, messageAlreadyAllocated, RmiName_Del_CHAR_Object, RmiID_Del_CHAR_Object);
		}
		/// <summary>
		/// Array form of Del_CHAR_Object. It sends the one int to each host in remotes.
		/// </summary>
		public bool Del_CHAR_Object(HostID[] remotes, RmiContext rmiContext,int nOjbectID)
		{
			Message messageAlreadyAllocated = new Message();
			RmiID rmiID=RmiID_Del_CHAR_Object;
			messageAlreadyAllocated.Write(rmiID);
			Nettention.Proud.Marshaler.Write(messageAlreadyAllocated, nOjbectID);

			return RmiSend(remotes, rmiContext, messageAlreadyAllocated, RmiName_Del_CHAR_Object, RmiID_Del_CHAR_Object);
		}

		/// <summary>
		/// Wire ID for NtcNpcItemDrop.
		/// </summary>
		const RmiID RmiID_NtcNpcItemDrop = (RmiID)2028;
		/// <summary>
		/// Writes the NPC's int ID through ProudNet, then its position and the dropped item through
		/// WelreTec. There is no error code, so the NPC ID comes directly after the message ID.
		/// </summary>
		public bool NtcNpcItemDrop(HostID remote, RmiContext rmiContext,int nNpcID,TVector3 vNpcPos,TDropedItem dropItem)
		{
			Message messageAlreadyAllocated = new Message();
			RmiID rmiID=RmiID_NtcNpcItemDrop;

			messageAlreadyAllocated.Write(rmiID);
			Nettention.Proud.Marshaler.Write(messageAlreadyAllocated, nNpcID);
			// The position is written before the dropped item, so the receiver reads it first.
			// Both values go through WelreTec.Marshaler, so their encoding depends on that
			// marshaler's handling of TVector3 and TDropedItem.
			WelreTec.Marshaler.Write(messageAlreadyAllocated, vNpcPos);
			WelreTec.Marshaler.Write(messageAlreadyAllocated, dropItem);

			HostID[] remotes = new HostID[1];
			remotes[0] = remote;
			return RmiSend(remotes, rmiContext, messageAlreadyAllocated, RmiName_NtcNpcItemDrop, RmiID_NtcNpcItemDrop);
		}
		/// <summary>
		/// Array form of NtcNpcItemDrop. It writes in the same order: NPC ID, then position, then
		/// item.
		/// </summary>
		public bool NtcNpcItemDrop(HostID[] remotes, RmiContext rmiContext,int nNpcID,TVector3 vNpcPos,TDropedItem dropItem)
		{
			Message messageAlreadyAllocated = new Message();
			RmiID rmiID=RmiID_NtcNpcItemDrop;
			messageAlreadyAllocated.Write(rmiID);
			Nettention.Proud.Marshaler.Write(messageAlreadyAllocated, nNpcID);
			WelreTec.Marshaler.Write(messageAlreadyAllocated, vNpcPos);
			WelreTec.Marshaler.Write(messageAlreadyAllocated, dropItem);

			return RmiSend(remotes, rmiContext, messageAlreadyAllocated, RmiName_NtcNpcItemDrop, RmiID_NtcNpcItemDrop);
		}

		/// <summary>
		/// Wire ID for NtcNpcItemRemove.
		/// </summary>
		const RmiID RmiID_NtcNpcItemRemove = (RmiID)2029;
		/// <summary>
		/// The body is a single int, nOjbectID. The bytes match Del_CHAR_Object apart from the ID
		/// written first.
		/// </summary>
		public bool NtcNpcItemRemove(HostID remote, RmiContext rmiContext,int nOjbectID)
		{
			Message messageAlreadyAllocated = new Message();
			RmiID rmiID=RmiID_NtcNpcItemRemove;

			messageAlreadyAllocated.Write(rmiID);
			Nettention.Proud.Marshaler.Write(messageAlreadyAllocated, nOjbectID);

			HostID[] remotes = new HostID[1];
			remotes[0] = remote;
			return RmiSend(remotes, rmiContext, messageAlreadyAllocated, RmiName_NtcNpcItemRemove, RmiID_NtcNpcItemRemove);
		}
		/// <summary>
		/// Array form of NtcNpcItemRemove. The same int goes to every host.
		/// </summary>
		public bool NtcNpcItemRemove(HostID[] remotes, RmiContext rmiContext,int nOjbectID)
		{
			Message messageAlreadyAllocated = new Message();
			RmiID rmiID=RmiID_NtcNpcItemRemove;
			messageAlreadyAllocated.Write(rmiID);
			Nettention.Proud.Marshaler.Write(messageAlreadyAllocated, nOjbectID);

			return RmiSend(remotes, rmiContext, messageAlreadyAllocated, RmiName_NtcNpcItemRemove, RmiID_NtcNpcItemRemove);
		}

		/// <summary>
		/// Wire ID for AckMovePos.
		/// </summary>
		const RmiID RmiID_AckMovePos = (RmiID)2030;
		/// <summary>
		/// Carries one TSyncMessage through WelreTec.Marshaler and no error code. The receiver gets
		/// nothing but the synced value after the ID.
		/// </summary>
		public bool AckMovePos(HostID remote, RmiContext rmiContext,TSyncMessage SyncMessage)
		{
			Message messageAlreadyAllocated = new Message();
			RmiID rmiID=RmiID_AckMovePos;

			messageAlreadyAllocated.Write(rmiID);
			WelreTec.Marshaler.Write(messageAlreadyAllocated, SyncMessage);

			HostID[] remotes = new HostID[1];
			remotes[0] = remote;
			return RmiSend(remotes, rmiContext, messageAlreadyAllocated, RmiName_AckMovePos, RmiID_AckMovePos);
		}
		/// <summary>
		/// Array form of AckMovePos. The array overload lets one position update be sent to several
		/// hosts in a single RmiSend call.
		/// </summary>
		public bool AckMovePos(HostID[] remotes, RmiContext rmiContext,TSyncMessage SyncMessage)
		{
			Message messageAlreadyAllocated = new Message();
			RmiID rmiID=RmiID_AckMovePos;
			messageAlreadyAllocated.Write(rmiID);
			WelreTec.Marshaler.Write(messageAlreadyAllocated, SyncMessage);

			return RmiSend(remotes, rmiContext, messageAlreadyAllocated, RmiName_AckMovePos, RmiID_AckMovePos);
		}

		/// <summary>
		/// Wire ID for AckMoveOutZone.
		/// </summary>
		const RmiID RmiID_AckMoveOutZone = (RmiID)2031;
		/// <summary>
		/// Writes two ints after the ID, nErrorCode and then nZoneTID, both through the ProudNet
		/// marshaler.
		/// </summary>
		public bool AckMoveOutZone(HostID remote, RmiContext rmiContext,int nErrorCode,int nZoneTID)
		{
			Message messageAlreadyAllocated = new Message();
			RmiID rmiID=RmiID_AckMoveOutZone;

			messageAlreadyAllocated.Write(rmiID);
			Nettention.Proud.Marshaler.Write(messageAlreadyAllocated, nErrorCode);
			Nettention.Proud.Marshaler.Write(messageAlreadyAllocated, nZoneTID);

			HostID[] remotes = new HostID[1];
			remotes[0] = remote;
			return RmiSend(remotes, rmiContext, messageAlreadyAllocated, RmiName_AckMoveOutZone, RmiID_AckMoveOutZone);
		}
		/// <summary>
		/// Array form of AckMoveOutZone. It writes the same two ints in the same order.
		/// </summary>
		public bool AckMoveOutZone(HostID[] remotes, RmiContext rmiContext,int nErrorCode,int nZoneTID)
		{
			Message messageAlreadyAllocated = new Message();
			RmiID rmiID=RmiID_AckMoveOutZone;
			messageAlreadyAllocated.Write(rmiID);
			Nettention.Proud.Marshaler.Write(messageAlreadyAllocated, nErrorCode);
			Nettention.Proud.Marshaler.Write(messageAlreadyAllocated, nZoneTID);

			return RmiSend(remotes, rmiContext, messageAlreadyAllocated, RmiName_AckMoveOutZone, RmiID_AckMoveOutZone);
		}

		/// <summary>
		/// Wire ID for AckLoadZone.
		/// </summary>
		const RmiID RmiID_AckLoadZone = (RmiID)2032;
		/// <summary>
		/// Writes the error code and zone ID as ints, then the NPC list through WelreTec. The list
		/// comes last, so the receiver can read both ints before it decodes a list of any length.
		/// </summary>
		public bool AckLoadZone(HostID remote, RmiContext rmiContext,int nErrorCode,int nZoneTID,System.Collections.Generic.List<TNpcDataEx> vecNpc)
		{
			Message messageAlreadyAllocated = new Message();
			RmiID rmiID=RmiID_AckLoadZone;

			messageAlreadyAllocated.Write(rmiID);
			Nettention.Proud.Marshaler.Write(messageAlreadyAllocated, nErrorCode);
			Nettention.Proud.Marshaler.Write(messageAlreadyAllocated, nZoneTID);
			WelreTec.Marshaler.Write(messageAlreadyAllocated, vecNpc);

			HostID[] remotes = new HostID[1];
			remotes[0] = remote;
			return RmiSend(remotes, rmiContext, messageAlreadyAllocated, RmiName_AckLoadZone, RmiID_AckLoadZone);
		}
		/// <summary>
		/// Array form of AckLoadZone. The same zone and NPC list is sent to every host in remotes.
		/// </summary>
		public bool AckLoadZone(HostID[] remotes, RmiContext rmiContext,int nErrorCode,int nZoneTID,System.Collections.Generic.List<TNpcDataEx> vecNpc)
		{
			Message messageAlreadyAllocated = new Message();
			RmiID rmiID=RmiID_AckLoadZone;
			messageAlreadyAllocated.Write(rmiID);
			Nettention.Proud.Marshaler.Write(messageAlreadyAllocated, nErrorCode);
			Nettention.Proud.Marshaler.Write(messageAlreadyAllocated, nZoneTID);
			WelreTec.Marshaler.Write(messageAlreadyAllocated, vecNpc);

			return RmiSend(remotes, rmiContext, messageAlreadyAllocated, RmiName_AckLoadZone, RmiID_AckLoadZone);
		}

		/// <summary>
		/// Wire ID for AckMoveInZone.
		/// </summary>
		const RmiID RmiID_AckMoveInZone = (RmiID)2033;
		/// <summary>
		/// After the ID, writes an int error code and then one TMoveInZone through
		/// WelreTec.Marshaler. This is the same two-part pattern AckMoveInGameSvr uses for its
		/// client data.
		/// </summary>
		public bool AckMoveInZone(HostID remote, RmiContext rmiContext,int nErrorCode,TMoveInZone MoveInZone)
		{
			Message messageAlreadyAllocated = new Message();
			RmiID rmiID=RmiID_AckMoveInZone;

			messageAlreadyAllocated.Write(rmiID);
			Nettention.Proud.Marshaler.Write(messageAlreadyAllocated, nErrorCode);
			WelreTec.Marshaler.Write(messageAlreadyAllocated, MoveInZone);

			HostID[] remotes = new HostID[1];
			remotes[0] = remote;
			return RmiSend(remotes, rmiContext, messageAlreadyAllocated, RmiName_AckMoveInZone, RmiID_AckMoveInZone);
		}
		/// <summary>
		/// Array form of AckMoveInZone. The error code and zone data are written as in the
		/// single-host version.
		/// </summary>
		public bool AckMoveInZone(HostID[] remotes, RmiContext rmiContext,int nErrorCode,TMoveInZone MoveInZone)
		{
			Message messageAlreadyAllocated = new Message();
			RmiID rmiID=RmiID_AckMoveInZone;
			messageAlreadyAllocated.Write(rmiID);
			Nettention.Proud.Marshaler.Write(messageAlreadyAllocated, nErrorCode);
			WelreTec.Marshaler.Write(messageAlreadyAllocated, MoveInZone);

			return RmiSend(remotes, rmiContext, messageAlreadyAllocated, RmiName_AckMoveInZone, RmiID_AckMoveInZone);
		}

		/// <summary>
		/// Wire ID for AckUpdataAppearence.
		/// </summary>
		const RmiID RmiID_AckUpdataAppearence = (RmiID)2034;
		/// <summary>
		/// The object's int ID is written first through ProudNet, then TAppearenceData through
		/// WelreTec. The receiver learns which object the appearance belongs to before it decodes
		/// the appearance data.
		/// </summary>
		public bool AckUpdataAppearence(HostID remote, RmiContext rmiContext,int nObjectID,TAppearenceData AppData)
		{
			Message messageAlreadyAllocated = new Message();
			RmiID rmiID=RmiID_AckUpdataAppearence;

			messageAlreadyAllocated.Write(rmiID);
			Nettention.Proud.Marshaler.Write(messageAlreadyAllocated, nObjectID);
			WelreTec.Marshaler.Write(messageAlreadyAllocated, AppData);

			HostID[] remotes = new HostID[1];
			remotes[0] = remote;
			return RmiSend(remotes, rmiContext, messageAlreadyAllocated, RmiName_AckUpdataAppearence, RmiID_AckUpdataAppearence);
		}
		/// <summary>
		/// Array form of AckUpdataAppearence. It sends the same object ID and appearance data to
		/// each listed host.
		/// </summary>
		public bool AckUpdataAppearence(HostID[] remotes, RmiContext rmiContext,int nObjectID,TAppearenceData AppData)
		{
			Message messageAlreadyAllocated = new Message();
			RmiID rmiID=RmiID_AckUpdataAppearence;
			messageAlreadyAllocated.Write(rmiID);
			Nettention.Proud.Marshaler.Write(messageAlreadyAllocated, nObjectID);
			WelreTec.Marshaler.Write(messageAlreadyAllocated, AppData);

			return RmiSend(remotes, rmiContext, messageAlreadyAllocated, RmiName_AckUpdataAppearence, RmiID_AckUpdataAppearence);
		}

		/// <summary>
		/// Wire ID for UpdateStatusParamIndexF, the highest ID in this set.
		/// </summary>
		const RmiID RmiID_UpdateStatusParamIndexF = (RmiID)2035;
		/// <summary>
		/// Writes two ints, nObjectID and then nParamIndex, followed by fValue. Because fValue is
		/// declared float, the float Write overload is used, so the receiver must read a float in
		/// that last position, not an int.
		/// </summary>
		public bool UpdateStatusParamIndexF(HostID remote, RmiContext rmiContext,int nObjectID,int nParamIndex,float fValue)
		{
			Message messageAlreadyAllocated = new Message();
			RmiID rmiID=RmiID_UpdateStatusParamIndexF;

			messageAlreadyAllocated.Write(rmiID);
			Nettention.Proud.Marshaler.Write(messageAlreadyAllocated, nObjectID);
			Nettention.Proud.Marshaler.Write(messageAlreadyAllocated, nParamIndex);
			Nettention.Proud.Marshaler.Write(messageAlreadyAllocated, fValue);

			HostID[] remotes = new HostID[1];
			remotes[0] = remote;
			return RmiSend(remotes, rmiContext, messageAlreadyAllocated, RmiName_UpdateStatusParamIndexF, RmiID_UpdateStatusParamIndexF);
		}
		/// <summary>
		/// Array form of UpdateStatusParamIndexF. The object ID, parameter index and float value
		/// are written in the same order as above.
		/// </summary>
		public bool UpdateStatusParamIndexF(HostID[] remotes, RmiContext rmiContext,int nObjectID,int nParamIndex,float fValue)
		{
			Message messageAlreadyAllocated = new Message();
			RmiID rmiID=RmiID_UpdateStatusParamIndexF;
			messageAlreadyAllocated.Write(rmiID);
			Nettention.Proud.Marshaler.Write(messageAlreadyAllocated, nObjectID);
			Nettention.Proud.Marshaler.Write(messageAlreadyAllocated, nParamIndex);
			Nettention.Proud.Marshaler.Write(messageAlreadyAllocated, fValue);

			return RmiSend(remotes, rmiContext, messageAlreadyAllocated, RmiName_UpdateStatusParamIndexF, RmiID_UpdateStatusParamIndexF);
		}

	}
}
