/*
 * Turns the game server's replies and notices into changes of client state, screens and follow-up
 * requests. Replies that carry an error code are checked first, and a failed code returns false
 * before anything is touched; notices without a code act at once. Entering a stage runs as a chain
 * across several replies: AckStageInfo, AckMoveOutStage and AckStartDungeon ask for the stage to
 * be loaded, AckLoadStage stores it and asks to move in, AckMoveInStage records the player's
 * object ID and starts the zone move behind the loading page, and AckLoadZone queues the zone and
 * its NPCs for GameSceneManager. The object ID that AckMoveInStage stores on the selected avatar
 * is what later lets Add_CHAR_Object tell the player's own character from everyone else's. Apart
 * from a debug switch, the class's only state of its own is the set of message names it has
 * already warned about.
 */
using System.Collections.Generic;
using Nettention.Proud;

/// <summary>
/// Handlers for the game server's messages (Game2Client), which GameClient.SetStubDelegateS2C
/// puts on its stub. Each one reports a failed error code as P2PClientGameNetworkProcess does,
/// and hands the reply to the game's own handler for it, mostly in MessageGenerator. Messages
/// the client does not act on yet say so once in the log (NotHandled).
/// </summary>
public class ClientGameNetworkProcess : P2PClientGameNetworkProcess
{
	/// <summary>
	/// When set, every handler writes its own name to Util.DebugLog as its first step, before the
	/// error check, so the log shows each message as it arrives even when its reply carried a
	/// failed code.
	/// </summary>
	bool m_DebugMessage = false;
	/// <summary>
	/// Names already warned about. HashSet.Add returns false for a name already in the set, so
	/// NotHandled warns once per message name for the life of this object; a notice that keeps
	/// arriving, such as NtcShoutMessage, adds nothing to the log after its first warning.
	/// </summary>
	private HashSet<string> m_NotHandled = new HashSet<string>();

	/// <summary>
	/// Nothing to set up here: both fields carry their own initial values, and the handlers are
	/// attached to the stub from outside.
	/// </summary>
	public ClientGameNetworkProcess() {}

	/// <summary>
	/// Used by the handlers whose messages arrive but whose data this client does not act on. The
	/// callers still return true, the same as a handled message, so only the warning marks the
	/// difference.
	/// </summary>
	private void NotHandled(string name)
	{
		// Example: the first AckPortal that passes its error check adds its name and the warning
		// is written; a second AckPortal finds the name already present, Add returns false, and
		// nothing more is logged.
		if (m_NotHandled.Add(name))
			UnityEngine.Debug.LogWarning("[ClientGameNetworkProcess] " + name + " is not handled by this client");
	}

	/// <summary>
	/// The stage the server puts the player in (at login, on a stage move, at a dungeon start):
	/// its data is loaded first (AckLoadStage), then the player moves in (AckMoveInStage).
	/// </summary>
	private void EnterStage(int nStageUID)
	{
		// Only the load request goes out here; the move into the stage is asked for later by
		// AckLoadStage, once the stage data has arrived. Its callers are AckStageInfo after login,
		// AckMoveOutStage and AckStartDungeon, which all hand over just the stage UID.
		NetworkMng.instance.GameCon.c2sProxy.ReqLoadStage_s(nStageUID);
	}

	/// <summary>
	/// Covers the screen with the zone loading page; when its fade-in ends the page calls
	/// MessageGenerator.AckMoveOutZone, which loads the zone. With no page (no loading data or
	/// prefab) the move goes on at once. A page already up carries its own move on.
	/// </summary>
	private void MoveToZone(int nZoneTID)
	{
		// Checked before CreateUI so that two zone moves arriving close together, say
		// AckMoveInStage and then AckMoveOutZone, raise only one loading page; the zone TID of the
		// later call is not acted on here.
		if (ZoneLoadingPageManager.instance.CurpZoneLoadingPage != null)
			return;
		// Builds the loading page for this zone. The page is read back on the next line rather
		// than trusted, because CreateUI may leave no page behind.
		ZoneLoadingPageManager.instance.CreateUI(nZoneTID, 1);
		// Still null after CreateUI means no page could be built; with no page there is no fade-in
		// to call AckMoveOutZone, so it is called here directly to keep the zone move from
		// stalling.
		if (ZoneLoadingPageManager.instance.CurpZoneLoadingPage == null)
			MessageGenerator.instance.AckMoveOutZone(nZoneTID);
	}

	public bool NetworkProcess_Recv_AckLogin(HostID remote, RmiContext rmiContext, int eErrorCode)
	{
		// Every handler below starts with this same debug line, so the log names the message
		// before any check or work is done.
		if (m_DebugMessage) { Util.DebugLog("NetworkProcess_Recv_AckLogin"); }
		// The pattern every handler with an error code follows: a failed code returns false right
		// after the check, before any state, request or screen is changed, so a failed reply never
		// leaves a half-applied update. Here a failure also leaves m_bLogonToMasterServer as it
		// was.
		if (CheckErrorCode(eErrorCode) == false) return false;
		// Logged on to the game server: NetworkMng.Update may now drop the gateway connection.
		NetworkMng.instance.m_bLogonToMasterServer = true;
		return true;
	}

	public bool NetworkProcess_Recv_AckReLogin(HostID remote, RmiContext rmiContext, int nErrorCode, TCharacterDataEx character)
	{
		if (m_DebugMessage) { Util.DebugLog("NetworkProcess_Recv_AckReLogin"); }
		if (CheckErrorCode(nErrorCode) == false) return false;
		// Replaces the stored data of the character currently selected, keyed by its CharSN, with
		// the copy the server returns after the re-login, so later reads of that character see the
		// server's values.
		RegistrationCharacterManager.instance.SetTCharacterData(RegistrationCharacterManager.instance.m_CurSelectCharData.CharSN, character);
		return true;
	}

	public bool NetworkProcess_Recv_AckNpcDieAfterDisconnect(HostID remote, RmiContext rmiContext, List<int> vecObjectID)
	{
		if (m_DebugMessage) { Util.DebugLog("NetworkProcess_Recv_AckNpcDieAfterDisconnect"); }
		// Carries no error code: the list of object IDs goes to MessageGenerator as received, and
		// an empty list is passed on as it is.
		MessageGenerator.instance.AckNpcDieAfterDisconnect(vecObjectID);
		return true;
	}

	public bool NetworkProcess_Recv_AckFriendsInfoKaTok(HostID remote, RmiContext rmiContext, int nErrorCode, List<TBuddy> vecTotalFriend)
	{
		if (m_DebugMessage) { Util.DebugLog("NetworkProcess_Recv_AckFriendsInfoKaTok"); }
		if (CheckErrorCode(nErrorCode) == false) return false;
		// One of two friend lists that arrive the same way; each is handed whole to its own
		// MessageGenerator handler after the error check.
		MessageGenerator.instance.AckFriendsInfoKaTok(vecTotalFriend);
		return true;
	}

	public bool NetworkProcess_Recv_AckFriendsInfoBuddy(HostID remote, RmiContext rmiContext, int nErrorCode, List<TBuddy> vecTotalFriend)
	{
		if (m_DebugMessage) { Util.DebugLog("NetworkProcess_Recv_AckFriendsInfoBuddy"); }
		if (CheckErrorCode(nErrorCode) == false) return false;
		// The second friend list, handled like the one above but through its own MessageGenerator
		// method.
		MessageGenerator.instance.AckFriendsInfoBuddy(vecTotalFriend);
		return true;
	}

	public bool NetworkProcess_Recv_AckLoadClientInfo(HostID remote, RmiContext rmiContext, int nErrorCode, TClient ClientInfo)
	{
		if (m_DebugMessage) { Util.DebugLog("NetworkProcess_Recv_AckLoadClientInfo"); }
		if (CheckErrorCode(nErrorCode) == false) return false;
		// Registers the account's characters, bag and quick slots, then GUILoading goes on to the
		// showcase scene and asks for the stage info.
		DataMgr.instance.SetTClientData(ClientInfo);
		// Then the phone's friend lists, whose completion asks the server for the friends' info.
		AndroidManager.instance.requestDeviceKakaoFriend();
		return true;
	}

	public bool NetworkProcess_Recv_AckStageInfo(HostID remote, RmiContext rmiContext, int nErrorCode, int sGameServerIndex, int nStageUID)
	{
		if (m_DebugMessage) { Util.DebugLog("NetworkProcess_Recv_AckStageInfo"); }
		if (CheckErrorCode(nErrorCode) == false) return false;
		// Starts the same stage entry that a stage move and a dungeon start use, so all three lead
		// into AckLoadStage and then AckMoveInStage.
		EnterStage(nStageUID);
		return true;
	}

	public bool NetworkProcess_Recv_AckMoveOutGameSvr(HostID remote, RmiContext rmiContext, int nErrorCode, short sNewGameServerIndex, int nStageUID)
	{
		if (m_DebugMessage) { Util.DebugLog("NetworkProcess_Recv_AckMoveOutGameSvr"); }
		if (CheckErrorCode(nErrorCode) == false) return false;
		// NetworkMng.Update then drops this connection and joins the game server of this index,
		// where GameClient sends ReqMoveInGameSvr.
		NetworkMng.instance.m_sMoveGameServerIndex = sNewGameServerIndex;
		NetworkMng.instance.m_nMoveGameServerStageUID = nStageUID;
		// Set last, after the server index and stage UID, so that when NetworkMng.Update acts on
		// MOVE_OUT the two values it needs for joining the new server are already in place.
		NetworkMng.instance.ServerMoveState = NetworkMng.SERVER_MOVE_STATE.MOVE_OUT;
		return true;
	}

	public bool NetworkProcess_Recv_AckMoveInGameSvr(HostID remote, RmiContext rmiContext, int nErrorCode, TClientData ClientData)
	{
		if (m_DebugMessage) { Util.DebugLog("NetworkProcess_Recv_AckMoveInGameSvr"); }
		if (CheckErrorCode(nErrorCode) == false) return false;
		// The reply to the ReqMoveInGameSvr that GameClient sends after joining the new game
		// server; the player's client data is replaced by the copy the new server holds.
		DataMgr.instance.m_MyInfo.SetTClientData(ClientData);
		return true;
	}

	public bool NetworkProcess_Recv_AckLoadStage(HostID remote, RmiContext rmiContext, int nErrorCode, TStage Stage)
	{
		if (m_DebugMessage) { Util.DebugLog("NetworkProcess_Recv_AckLoadStage"); }
		if (CheckErrorCode(nErrorCode) == false) return false;
		// Stored before ReqMoveInStage goes out, so the stage info is already in MapManager when
		// the move-in reply, and the zone load that follows it, come back.
		MapManager.instance.m_StageData.m_StageInfo = Stage;
		// The move-in request uses the UID from the received stage itself rather than the one
		// EnterStage asked for, so the two always agree with what is stored.
		MessageGenerator.instance.ReqMoveInStage(Stage.m_nStageUID);
		return true;
	}

	public bool NetworkProcess_Recv_AckMoveOutStage(HostID remote, RmiContext rmiContext, int nErrorCode, short sGameServerIndex, int nStageTID, int nStageUID)
	{
		if (m_DebugMessage) { Util.DebugLog("NetworkProcess_Recv_AckMoveOutStage"); }
		if (CheckErrorCode(nErrorCode) == false) return false;
		// A move to another stage goes through the same load and move-in chain as the first stage
		// after login.
		EnterStage(nStageUID);
		return true;
	}

	public bool NetworkProcess_Recv_AckMoveInStage(HostID remote, RmiContext rmiContext, int nErrorCode, int nZoneTID, int nObjectID, int nTotalMobHP, uint uiTime)
	{
		if (m_DebugMessage) { Util.DebugLog("NetworkProcess_Recv_AckMoveInStage"); }
		if (CheckErrorCode(nErrorCode) == false) return false;
		// The player's object in this stage; Add_CHAR_Object knows the player's own character by it.
		CAvatar me = RegistrationCharacterManager.instance.m_CurSelectCharData;
		// The id is written only when an avatar is selected; with none selected, every character
		// sent afterwards, the player's own included, is built on a fresh avatar. It has to be in
		// place before the stage's Add_CHAR_Object messages are handled for the player's character
		// to be recognised.
		if (me != null)
			me.id = nObjectID;
		// The stage's time value from the server, kept with the other stage data in MapManager.
		MapManager.instance.m_StageData.m_uTime = uiTime;
		// The combo hit calculator may not exist yet; in that case this stage's total monster HP
		// is not recorded anywhere.
		if (HitProcess.instance.m_ComboHitCalculator != null)
			HitProcess.instance.m_ComboHitCalculator.SetTotalMobHP(nTotalMobHP);
		// Runs last, after the object ID, time and total HP are stored, since the zone move covers
		// the screen and leads on into loading the zone.
		MoveToZone(nZoneTID);
		return true;
	}

	public bool NetworkProcess_Recv_Add_CHAR_Object(HostID remote, RmiContext rmiContext, TCharacterDataEx Char)
	{
		if (m_DebugMessage) { Util.DebugLog("NetworkProcess_Recv_Add_CHAR_Object"); }
		// The player's own character (the object AckMoveInStage named) is built on the selected
		// avatar, so ObjectMgr makes it the player's object.
		CAvatar me = RegistrationCharacterManager.instance.m_CurSelectCharData;
		// Example: AckMoveInStage gave the id 17. A character whose m_nID is 17 is built on the
		// selected avatar, so it becomes the player's object; one with 23 is built on a new
		// CAvatar. Without a selected avatar every character takes the second branch.
		if (me != null && me.id == Char.m_ObjectData.m_nID)
			MessageGenerator.instance.AddCharacterObject(me, Char);
		else
			MessageGenerator.instance.AddCharacterObject(new CAvatar(), Char);
		return true;
	}

	public bool NetworkProcess_Recv_Del_CHAR_Object(HostID remote, RmiContext rmiContext, int nOjbectID)
	{
		if (m_DebugMessage) { Util.DebugLog("NetworkProcess_Recv_Del_CHAR_Object"); }
		// Erases by object ID, the key ObjectMgr stores its objects under, the same IDs that
		// CharacterBulletProcess keeps in its CollisionList.
		ObjectMgr.instance.EraseObject(nOjbectID);
		return true;
	}

	public bool NetworkProcess_Recv_AckMovePos(HostID remote, RmiContext rmiContext, TSyncMessage SyncMessage)
	{
		if (m_DebugMessage) { Util.DebugLog("NetworkProcess_Recv_AckMovePos"); }
		// Position syncs from the game server take the same path as those from peers: the base
		// class handler does the work and its result is returned as it is.
		return Recv_P2PMovePos(remote, rmiContext, SyncMessage);
	}

	public bool NetworkProcess_Recv_AckUpdateItem(HostID remote, RmiContext rmiContext, int nErrorCode, TItem UpdateItem)
	{
		if (m_DebugMessage) { Util.DebugLog("NetworkProcess_Recv_AckUpdateItem"); }
		if (CheckErrorCode(nErrorCode) == false) return false;
		// The item's new count (none left: it leaves the bag); the bag is redrawn.
		ItemProcessManager.instance.UpdateItem(UpdateItem);
		// The item store is updated before these two passes, so the UI they redraw already shows
		// the new count or the item's removal.
		ItemProcessManager.instance.AllUIProcess();
		ItemProcessManager.instance.InvenRefresh(false);
		return true;
	}

	public bool NetworkProcess_Recv_AckDeleteItem(HostID remote, RmiContext rmiContext, int nErrorCode, long llItemUUID)
	{
		if (m_DebugMessage) { Util.DebugLog("NetworkProcess_Recv_AckDeleteItem"); }
		if (CheckErrorCode(nErrorCode) == false) return false;
		// Removes the item with this UUID from the player's items once the server confirms the
		// deletion.
		ItemProcessManager.instance.DeleteItem(llItemUUID);
		return true;
	}

	public bool NetworkProcess_Recv_AckEquipItem(HostID remote, RmiContext rmiContext, int nErrorCode, long snSelectCharacter, long llBagItem)
	{
		if (m_DebugMessage) { Util.DebugLog("NetworkProcess_Recv_AckEquipItem"); }
		if (CheckErrorCode(nErrorCode) == false) return false;
		// Equips the bag item; whatever held its slot goes back to the bag. The open screen is redrawn.
		ItemProcessManager.instance.MoveItem(snSelectCharacter, llBagItem, 0);
		ItemProcessManager.instance.AllUIProcess();
		ItemProcessManager.instance.InfoRefresh();
		return true;
	}

	public bool NetworkProcess_Recv_AckUseItem(HostID remote, RmiContext rmiContext, int nErrorCode, TItem UseItem)
	{
		if (m_DebugMessage) { Util.DebugLog("NetworkProcess_Recv_AckUseItem"); }
		if (CheckErrorCode(nErrorCode) == false) return false;
		// The used item, as the server left it after the use, goes to MessageGenerator as
		// received.
		MessageGenerator.instance.AckUseItem(UseItem);
		return true;
	}

	public bool NetworkProcess_Recv_AckPickupItem(HostID remote, RmiContext rmiContext, int nErrorCode, TItem GetItem, int nObjectID)
	{
		if (m_DebugMessage) { Util.DebugLog("NetworkProcess_Recv_AckPickupItem"); }
		if (CheckErrorCode(nErrorCode) == false) return false;
		// A new item goes into the bag, as a bought one does (MessageGenerator.AckBuyItem).
		if (ItemProcessManager.instance.FindInventoryItem(GetItem.m_llItemUUID) == null)
			ItemProcessManager.instance.AddInventoryItem(GetItem);
		else
			ItemProcessManager.instance.UpdateItem(GetItem);
		// The drop object is looked up by the object ID the server names and then removed from the
		// map, so the picked-up item disappears; NtcNpcItemRemove uses the same two calls.
		MapManager.instance.DelDropItem(MapManager.instance.GetDropItem(nObjectID));
		return true;
	}

	public bool NetworkProcess_Recv_AckUpdataAppearence(HostID remote, RmiContext rmiContext, int nObjectID, TAppearenceData AppData)
	{
		if (m_DebugMessage) { Util.DebugLog("NetworkProcess_Recv_AckUpdataAppearence"); }
		// Appearance changes are sent with an object ID and appearance data, but this client does
		// not apply them; the first one logs a warning through NotHandled.
		NotHandled("AckUpdataAppearence");
		return true;
	}

	public bool NetworkProcess_Recv_AckRemoveAppearence(HostID remote, RmiContext rmiContext, int nObjectID, TAppearenceData AppData)
	{
		if (m_DebugMessage) { Util.DebugLog("NetworkProcess_Recv_AckRemoveAppearence"); }
		// Handled like AckUpdataAppearence: the removal is only noted once in the log.
		NotHandled("AckRemoveAppearence");
		return true;
	}

	public bool NetworkProcess_Recv_AckMoveOutZone(HostID remote, RmiContext rmiContext, int nErrorCode, int nZoneTID)
	{
		if (m_DebugMessage) { Util.DebugLog("NetworkProcess_Recv_AckMoveOutZone"); }
		if (CheckErrorCode(nErrorCode) == false) return false;
		// A zone move the server starts takes the same loading-page path as the first zone of a
		// stage.
		MoveToZone(nZoneTID);
		return true;
	}

	public bool NetworkProcess_Recv_AckLoadZone(HostID remote, RmiContext rmiContext, int nErrorCode, int nZoneTID, List<TNpcDataEx> vecNpc)
	{
		if (m_DebugMessage) { Util.DebugLog("NetworkProcess_Recv_AckLoadZone"); }
		if (CheckErrorCode(nErrorCode) == false) return false;
		// The zone MessageGenerator.AckMoveOutZone asked for: GameSceneManager loads it and creates
		// its NPCs once it exists (its LoadNPC step), as ObjectMgr places NPCs in the current zone.
		// The game is played in the ShowCase2 scene, whose load GameSceneManager also waits for.
		GameSceneManager.instance.SetLoadWorldID(nZoneTID);
		// A zone with no NPC list is still loaded; only the AddNPC loop is skipped.
		if (vecNpc != null)
		{
			foreach (TNpcDataEx npc in vecNpc)
				GameSceneManager.instance.AddNPC(npc);
		}
		// Started only after the zone ID and every NPC are queued, so the loading begins with the
		// zone's full data in GameSceneManager.
		GameSceneManager.instance.StartLoadingScene(GameSceneManager.instance.LoadDataSceneName, "ShowCase2");
		return true;
	}

	public bool NetworkProcess_Recv_AckMoveInZone(HostID remote, RmiContext rmiContext, int nErrorCode, TMoveInZone MoveInZone)
	{
		if (m_DebugMessage) { Util.DebugLog("NetworkProcess_Recv_AckMoveInZone"); }
		if (CheckErrorCode(nErrorCode) == false) return false;
		// The last reply of a zone move; its data goes to MessageGenerator.AckMoveInZone as
		// received.
		MessageGenerator.instance.AckMoveInZone(MoveInZone);
		return true;
	}

	public bool NetworkProcess_Recv_AckCreateWaitRoom(HostID remote, RmiContext rmiContext, int nErrorCode, TStage Stage)
	{
		if (m_DebugMessage) { Util.DebugLog("NetworkProcess_Recv_AckCreateWaitRoom"); }
		if (CheckErrorCode(nErrorCode) == false) return false;
		// The room is stored and marked as joined before its joiners are requested, so the joiner
		// reply finds a room in place.
		PartyMgr.instance.SetWaitRoomInfo(Stage);
		PartyMgr.instance.SetJoinedWaitRoom(true);
		// The new room's member (the player) fills my character slot, as on a return to the town.
		MessageGenerator.instance.ReqGetWaitroomJoinerState();
		return true;
	}

	public bool NetworkProcess_Recv_AckUpdateWaitRoom(HostID remote, RmiContext rmiContext, int nErrorCode, TStageOption StageOption, int nStagetTID)
	{
		if (m_DebugMessage) { Util.DebugLog("NetworkProcess_Recv_AckUpdateWaitRoom"); }
		if (CheckErrorCode(nErrorCode) == false) return false;
		// An update arriving while no room is stored is dropped and reported as false; otherwise
		// only the option and stage TID of the room change, and its other fields stay as they
		// were.
		if (PartyMgr.instance.m_MyRoomInfo == null) return false;
		PartyMgr.instance.m_MyRoomInfo.m_Option = StageOption;
		PartyMgr.instance.m_MyRoomInfo.m_nStageTID = nStagetTID;
		return true;
	}

	public bool NetworkProcess_Recv_AckWaitRoomList(HostID remote, RmiContext rmiContext, int nErrorCode, sbyte cSortType, short sPageNo, short sTotalCount, List<TStageElement> vecStageElement)
	{
		if (m_DebugMessage) { Util.DebugLog("NetworkProcess_Recv_AckWaitRoomList"); }
		if (CheckErrorCode(nErrorCode) == false) return false;
		// A room list reply that passes its error check is only noted once in the log.
		NotHandled("AckWaitRoomList");
		return true;
	}

	public bool NetworkProcess_Recv_AckJoinWaitRoom(HostID remote, RmiContext rmiContext, int nErrorCode, TStage Stage, List<TCharacterElement> vecJoinerInfo)
	{
		if (m_DebugMessage) { Util.DebugLog("NetworkProcess_Recv_AckJoinWaitRoom"); }
		if (CheckErrorCode(nErrorCode) == false) return false;
		// Unlike AckCreateWaitRoom, which asks for the joiners afterwards, joining a room brings
		// the joiner list in the reply, so the room, its members and the joined flag are all set
		// from this one message.
		PartyMgr.instance.SetWaitRoomInfo(Stage);
		PartyMgr.instance.SetRoomMemberInfoList(vecJoinerInfo);
		PartyMgr.instance.SetJoinedWaitRoom(true);
		// The room's members fill the character slots, as AckGetWaitroomJoinerState does.
		CharacterSlot charSlot = NGUIMgr.instance.FindUIComponent("CharacterSlot") as CharacterSlot;
		// The slots are filled only while the CharacterSlot UI exists; the member list is kept in
		// PartyMgr either way.
		if (charSlot != null)
			charSlot.Set(vecJoinerInfo);
		return true;
	}

	public bool NetworkProcess_Recv_AddJoinedObjectID(HostID remote, RmiContext rmiContext, int nObjectID)
	{
		if (m_DebugMessage) { Util.DebugLog("NetworkProcess_Recv_AddJoinedObjectID"); }
		NotHandled("AddJoinedObjectID");
		return true;
	}

	public bool NetworkProcess_Recv_AckStartDungeon(HostID remote, RmiContext rmiContext, int nErrorCode, short sGameServerIndex, int nStageUID, int nNextZoneTID)
	{
		if (m_DebugMessage) { Util.DebugLog("NetworkProcess_Recv_AckStartDungeon"); }
		if (CheckErrorCode(nErrorCode) == false) return false;
		// The dungeon's stage is entered the same way as at login; the zone shown comes later from
		// AckMoveInStage, not from this message.
		EnterStage(nStageUID);
		return true;
	}

	public bool NetworkProcess_Recv_AckEndDungeon(HostID remote, RmiContext rmiContext, int nErrorCode, int nStageUID)
	{
		if (m_DebugMessage) { Util.DebugLog("NetworkProcess_Recv_AckEndDungeon"); }
		if (CheckErrorCode(nErrorCode) == false) return false;
		NotHandled("AckEndDungeon");
		return true;
	}

	public bool NetworkProcess_Recv_AckLeaveWaitRoom(HostID remote, RmiContext rmiContext, int nErrorCode, string strLeaveUserID, int nLeaveObjectID)
	{
		if (m_DebugMessage) { Util.DebugLog("NetworkProcess_Recv_AckLeaveWaitRoom"); }
		if (CheckErrorCode(nErrorCode) == false) return false;
		// The same user ID removes the leaver from the party data and, when the slot UI exists,
		// clears that user's slot.
		PartyMgr.instance.LeaveWaitRoom(strLeaveUserID);
		CharacterSlot charSlot = NGUIMgr.instance.FindUIComponent("CharacterSlot") as CharacterSlot;
		if (charSlot != null)
			charSlot.ClearSlot(strLeaveUserID);
		return true;
	}

	public bool NetworkProcess_Recv_NtcChangeDungeonMaster(HostID remote, RmiContext rmiContext, string strMasterUserID)
	{
		if (m_DebugMessage) { Util.DebugLog("NetworkProcess_Recv_NtcChangeDungeonMaster"); }
		// CharacterBulletProcess.Attack asks PartyMgr at each impact whether this client is
		// dungeon master, and if so also works out the monsters' hits, so who does that work
		// follows PartyMgr from the next impact on.
		PartyMgr.instance.ChangeDungeonMaster(strMasterUserID);
		return true;
	}

	public bool NetworkProcess_Recv_NtcNpcItemDrop(HostID remote, RmiContext rmiContext, int nNpcID, TVector3 vNpcPos, TDropedItem dropItem)
	{
		if (m_DebugMessage) { Util.DebugLog("NetworkProcess_Recv_NtcNpcItemDrop"); }
		// The drop is placed at the position the server sent with it.
		MapManager.instance.CreateDropItem(vNpcPos, dropItem);
		return true;
	}

	public bool NetworkProcess_Recv_AckNpcDie(HostID remote, RmiContext rmiContext, int nErrorCode)
	{
		if (m_DebugMessage) { Util.DebugLog("NetworkProcess_Recv_AckNpcDie"); }
		if (CheckErrorCode(nErrorCode) == false) return false;
		// The request was sent without waiting for this reply; only a failure is reported.
		return true;
	}

	public bool NetworkProcess_Recv_NtcCharLevelUp(HostID remote, RmiContext rmiContext, int nObjectID)
	{
		if (m_DebugMessage) { Util.DebugLog("NetworkProcess_Recv_NtcCharLevelUp"); }
		NotHandled("NtcCharLevelUp");
		return true;
	}

	public bool NetworkProcess_Recv_AckPortal(HostID remote, RmiContext rmiContext, int nErrorCode, int nNextZoneTID, int nNextSpawnerTID)
	{
		if (m_DebugMessage) { Util.DebugLog("NetworkProcess_Recv_AckPortal"); }
		if (CheckErrorCode(nErrorCode) == false) return false;
		NotHandled("AckPortal");
		return true;
	}

	public bool NetWorkProcess_Recv_AckDamageCheck(HostID remote, RmiContext rmiContext, int nErrorCode)
	{
		if (m_DebugMessage) { Util.DebugLog("NetWorkProcess_Recv_AckDamageCheck"); }
		if (CheckErrorCode(nErrorCode) == false) return false;
		// The request was sent without waiting for this reply; only a failure is reported.
		return true;
	}

	public bool NetworkProcess_Recv_NtcZoneReadyToRun(HostID remote, RmiContext rmiContext, int nZoneTID)
	{
		if (m_DebugMessage) { Util.DebugLog("NetworkProcess_Recv_NtcZoneReadyToRun"); }
		MessageGenerator.instance.NtcZoneReadyToRun(nZoneTID);
		return true;
	}

	public bool NetworkProcess_Recv_NtcZoneClear(HostID remote, RmiContext rmiContext, int nZoneTID)
	{
		if (m_DebugMessage) { Util.DebugLog("NetworkProcess_Recv_NtcZoneClear"); }
		MessageGenerator.instance.NtcZoneClear(nZoneTID);
		return true;
	}

	public bool NetworkProcess_Recv_LearnSkill(HostID remote, RmiContext rmiContext, int nErrorCode, TSkill NewSkill)
	{
		if (m_DebugMessage) { Util.DebugLog("NetworkProcess_Recv_LearnSkill"); }
		if (CheckErrorCode(nErrorCode) == false) return false;
		SkillDataMgr.instance.InsertLearnSkillData(RegistrationCharacterManager.instance.m_CurSelectCharData.CharSN, NewSkill);
		return true;
	}

	public bool NetworkProcess_Recv_AckCharDie(HostID remote, RmiContext rmiContext, int nObjectID)
	{
		if (m_DebugMessage) { Util.DebugLog("NetworkProcess_Recv_AckCharDie"); }
		// Looks the object up by ID; an unknown ID, or an object without runtime data, is logged
		// as an error and reported as false, with nothing flagged.
		ObjectInfo info = ObjectMgr.instance.GetObject(nObjectID);
		if (info == null || info.runtimeObjectData == null)
		{
			UnityEngine.Debug.LogError("[AckCharDie] object not found : " + nObjectID);
			return false;
		}
		// Only flags the death: the object is not removed or killed here, and the flag waits for
		// whatever reads m_ReservationDie.
		info.runtimeObjectData.m_ReservationDie = true;
		return true;
	}

	public bool NetworkProcess_Recv_AckCharResurrection(HostID remote, RmiContext rmiContext, int nErrorCode, int nObjectID, sbyte cRevivalNum)
	{
		if (m_DebugMessage) { Util.DebugLog("NetworkProcess_Recv_AckCharResurrection"); }
		if (CheckErrorCode(nErrorCode) == false) return false;
		// The revivals the player has used in this stage, which the die popup compares with the
		// stage's limit.
		CAvatar me = RegistrationCharacterManager.instance.m_CurSelectCharData;
		// Only the player's own revival updates the count; a revival of another character, with a
		// different object ID, changes nothing here.
		if (me != null && me.id == nObjectID)
			DataMgr.instance.Set_CurrentRevivalCount(cRevivalNum);
		return true;
	}

	public bool NetworkProcess_Recv_NtcApplyBuff(HostID remote, RmiContext rmiContext, int nTargetID, TBuff ApplyBuff)
	{
		if (m_DebugMessage) { Util.DebugLog("NetworkProcess_Recv_NtcApplyBuff"); }
		ObjectInfo info = ObjectMgr.instance.GetObject(nTargetID);
		if (info == null || info.runtimeObjectData == null)
		{
			UnityEngine.Debug.LogError("[NtcApplyBuff] object not found : " + nTargetID);
			return false;
		}
		// A found object without a buff manager drops the buff and reports false.
		if (info.runtimeObjectData.m_BuffManager == null) return false;
		// Every buff the server announces is added as the post-apply part of its status.
		info.runtimeObjectData.m_BuffManager.AddBuffElement(info.runtimeObjectData, ApplyBuff, BUFF_APPLY_TYPE.POST_APPLY);
		return true;
	}

	public bool NetworkProcess_Recv_NtcRemoveBuff(HostID remote, RmiContext rmiContext, int nTargetID, int nTransposerTID, sbyte cBuffType, sbyte cApplyType)
	{
		if (m_DebugMessage) { Util.DebugLog("NetworkProcess_Recv_NtcRemoveBuff"); }
		ObjectInfo info = ObjectMgr.instance.GetObject(nTargetID);
		if (info == null || info.runtimeObjectData == null)
		{
			UnityEngine.Debug.LogError("[NtcRemoveBuff] object not found : " + nTargetID);
			return false;
		}
		if (info.runtimeObjectData.m_BuffManager == null) return false;
		// The two sbyte fields are cast straight to the enums, and C# does not check the value, so
		// a number no member names is passed on as that number. Example: cBuffType 1 reads as
		// SKILL and cApplyType 2 as POST_APPLY.
		info.runtimeObjectData.m_BuffManager.RemoveBuffElement(info.runtimeObjectData, nTransposerTID, (BUFF_TYPE)cBuffType, (BUFF_APPLY_TYPE)cApplyType);
		return true;
	}

	public bool NetworkProcess_Recv_NtcUpdateParamIntValue1(HostID remote, RmiContext rmiContext, short sParamIndex, int nValue1)
	{
		if (m_DebugMessage) { Util.DebugLog("NetworkProcess_Recv_NtcUpdateParamIntValue1"); }
		// This form carries no object ID, unlike NtcUpdateParamIntValue2 and the WithStatusTID
		// form; the parameter index and value go on as received.
		MessageGenerator.instance.NtcUpdateParamIntValue1(sParamIndex, nValue1);
		return true;
	}

	public bool NetworkProcess_Recv_NtcUpdateParamIntValue1WithStatusTID(HostID remote, RmiContext rmiContext, int nObjectID, int nStatusTID, short sParamIndex, int nValue1)
	{
		if (m_DebugMessage) { Util.DebugLog("NetworkProcess_Recv_NtcUpdateParamIntValue1WithStatusTID"); }
		// The same update as above, narrowed to one object and to the status that set the value.
		MessageGenerator.instance.NtcUpdateParamIntValue1WithStatusTID(nObjectID, nStatusTID, sParamIndex, nValue1);
		return true;
	}

	public bool NetworkProcess_Recv_NtcStageClearRank(HostID remote, RmiContext rmiContext, TStageClearRank StageclearRank)
	{
		if (m_DebugMessage) { Util.DebugLog("NetworkProcess_Recv_NtcStageClearRank"); }
		// The clear rank is shown only by the result screen; with no GUIGameResult found the rank
		// is logged as an error, reported as false and not kept.
		GUIGameResult gameResult = NGUIMgr.instance.FindUIComponent("GUIGameResult") as GUIGameResult;
		if (gameResult == null)
		{
			UnityEngine.Debug.LogError("[NtcStageClearRank] GUIGameResult == null");
			return false;
		}
		gameResult.SetGameResultInfo(StageclearRank);
		return true;
	}

	public bool NetworkProcess_Recv_AckUseSkill(HostID remote, RmiContext rmiContext, int nErrorCode)
	{
		if (m_DebugMessage) { Util.DebugLog("NetworkProcess_Recv_AckUseSkill"); }
		if (CheckErrorCode(nErrorCode) == false) return false;
		// The request was sent without waiting for this reply; only a failure is reported.
		return true;
	}

	public bool NetworkProcess_Recv_UpdateStatusParamIndexF(HostID remote, RmiContext rmiContext, int nObjectID, int nParamIndex, float fValue)
	{
		if (m_DebugMessage) { Util.DebugLog("NetworkProcess_Recv_UpdateStatusParamIndexF"); }
		// The float value of one status parameter, chosen by index, for one object.
		MessageGenerator.instance.UpdateStatusParamIndexF(nObjectID, nParamIndex, fValue);
		return true;
	}

	public bool NetworkProcess_Recv_UpdateStatusParamIndexWithStatusTID(HostID remote, RmiContext rmiContext, int nObjectID, int nTransposerTID, sbyte cBuffType, int nParamIndex, float fValue)
	{
		if (m_DebugMessage) { Util.DebugLog("NetworkProcess_Recv_UpdateStatusParamIndexWithStatusTID"); }
		// Also names the status and its buff type, the buff type cast from sbyte without a check,
		// as in NtcRemoveBuff.
		MessageGenerator.instance.UpdateStatusParamIndexWithStatusTID(nObjectID, nTransposerTID, (BUFF_TYPE)cBuffType, nParamIndex, fValue);
		return true;
	}

	public bool NetworkProcess_Recv_NtcStageClearRewardItem(HostID remote, RmiContext rmiContext, List<TRewardItem> vecRewardItem)
	{
		if (m_DebugMessage) { Util.DebugLog("NetworkProcess_Recv_NtcStageClearRewardItem"); }
		// The stage clear reward items arrive as one list and go on whole.
		MessageGenerator.instance.NtcStageClearRewardItem(vecRewardItem);
		return true;
	}

	public bool NetworkProcess_Recv_NtcSelectRewardItem(HostID remote, RmiContext rmiContext, int nSelecterObjectID, int nSelectSlotIdx)
	{
		if (m_DebugMessage) { Util.DebugLog("NetworkProcess_Recv_NtcSelectRewardItem"); }
		// Which slot a member picked, with the picker's object ID, goes on as received.
		MessageGenerator.instance.NtcSelectRewardItem(nSelecterObjectID, nSelectSlotIdx);
		return true;
	}

	public bool NetworkProcess_Recv_AckAcquireRewardItem(HostID remote, RmiContext rmiContext, int nErrorCode, TItem RewardItem)
	{
		if (m_DebugMessage) { Util.DebugLog("NetworkProcess_Recv_AckAcquireRewardItem"); }
		if (CheckErrorCode(nErrorCode) == false) return false;
		// The reward item this player acquired, after its error check.
		MessageGenerator.instance.AckAcquireRewardItem(RewardItem);
		return true;
	}

	public bool NetWorkProcess_Recv_AckForcedMove2Town(HostID remote, RmiContext rmiContext, int nErrorCode, int nNewZoneTID)
	{
		if (m_DebugMessage) { Util.DebugLog("NetWorkProcess_Recv_AckForcedMove2Town"); }
		if (CheckErrorCode(nErrorCode) == false) return false;
		// The town zone to move to goes to MessageGenerator after the error check.
		MessageGenerator.instance.AckForcedMove2Town(nNewZoneTID);
		return true;
	}

	public bool NetworkProcess_Recv_NtcStartItemCoolTime(HostID remote, RmiContext rmiContext, sbyte cSubType, int nCoolTime)
	{
		if (m_DebugMessage) { Util.DebugLog("NetworkProcess_Recv_NtcStartItemCoolTime"); }
		// The consumable sub type arrives as an sbyte and is cast to ITEM_SUB_TYPE_CONSUME without
		// a check; the start carries the cool time, the end only the type.
		ItemProcessManager.instance.StartCoolTime((ITEM_SUB_TYPE_CONSUME)cSubType, nCoolTime);
		return true;
	}

	public bool NetworkProcess_Recv_NtcEndItemCoolTime(HostID remote, RmiContext rmiContext, sbyte cSubType)
	{
		if (m_DebugMessage) { Util.DebugLog("NetworkProcess_Recv_NtcEndItemCoolTime"); }
		// Ends the cool time for the same cast sub type.
		ItemProcessManager.instance.EndCoolTime((ITEM_SUB_TYPE_CONSUME)cSubType);
		return true;
	}

	public bool NetworkProcess_Recv_AckNpcDisappear(HostID remote, RmiContext rmiContext, int nErrorCode)
	{
		if (m_DebugMessage) { Util.DebugLog("NetworkProcess_Recv_AckNpcDisappear"); }
		if (CheckErrorCode(nErrorCode) == false) return false;
		// The request was sent without waiting for this reply; only a failure is reported.
		return true;
	}

	public bool NetworkProcess_Recv_AckChat(HostID remote, RmiContext rmiContext, int nErrorCode, string strSender, string strContents, byte cChatType)
	{
		if (m_DebugMessage) { Util.DebugLog("NetworkProcess_Recv_AckChat"); }
		if (CheckErrorCode(nErrorCode) == false) return false;
		// cChatType is the raw chat kind byte, for example 5 for a party line by the CHAT_TYPE
		// numbers; it goes on unconverted with sender and text.
		MessageGenerator.instance.AckChat(strSender, strContents, cChatType);
		return true;
	}

	public bool NetworkProcess_Recv_AckChannelNum(HostID remote, RmiContext rmiContext, int nErrorCode, int nChannel)
	{
		if (m_DebugMessage) { Util.DebugLog("NetworkProcess_Recv_AckChannelNum"); }
		if (CheckErrorCode(nErrorCode) == false) return false;
		// Only the HUD chat window shows the channel; when it does not exist the number is not
		// kept anywhere.
		if (GUIMgr.instance.pNewHUDChatWindow != null)
			GUIMgr.instance.pNewHUDChatWindow.SetChannelNumber(nChannel);
		return true;
	}

	public bool NetworkProcess_Recv_NtcShoutMessage(HostID remote, RmiContext rmiContext, int nMessageTID, List<int> vecIntParam, List<string> vecStringParam, byte cChatType)
	{
		if (m_DebugMessage) { Util.DebugLog("NetworkProcess_Recv_NtcShoutMessage"); }
		// Shout messages, with their message TID and parameters, are only noted once in the log.
		NotHandled("NtcShoutMessage");
		return true;
	}

	public bool NetworkProcess_Recv_AckQuickSlotUpdate(HostID remote, RmiContext rmiContext, int nErrorCode, TQuickSlot QuickSlot)
	{
		if (m_DebugMessage) { Util.DebugLog("NetworkProcess_Recv_AckQuickSlotUpdate"); }
		if (CheckErrorCode(nErrorCode) == false) return false;
		// The selected character's CharSN keys its quick slots, as it keys learned skills in
		// LearnSkill.
		QuickSlotMgr.instance.InsertQuickSlotData(RegistrationCharacterManager.instance.m_CurSelectCharData.CharSN, QuickSlot);
		// The skill window's slots and the bag's marks are drawn anew, as after an equip (ItemProcessManager.MoveItem).
		Skill_Window_Ui skillWindow = NGUIMgr.instance.FindUIComponent("Skill_Window_Ui") as Skill_Window_Ui;
		// The skill list is redrawn only when the skill window is open; the bag refresh below runs
		// either way.
		if (skillWindow != null)
			skillWindow.SetSkillList();
		ItemProcessManager.instance.InvenRefresh(false);
		return true;
	}

	public bool NetworkProcess_Recv_AckInitSkill(HostID remote, RmiContext rmiContext, int nErrorCode, List<TSkill> vecSkill)
	{
		if (m_DebugMessage) { Util.DebugLog("NetworkProcess_Recv_AckInitSkill"); }
		if (CheckErrorCode(nErrorCode) == false) return false;
		// The full skill list goes on at once, unlike LearnSkill, which adds one skill to the
		// store directly.
		MessageGenerator.instance.AckInitSkill(vecSkill);
		return true;
	}

	public bool NetworkProcess_Recv_JoinerSkillData(HostID remote, RmiContext rmiContext, List<int> vecLearnedSkill)
	{
		if (m_DebugMessage) { Util.DebugLog("NetworkProcess_Recv_JoinerSkillData"); }
		// The learned skill IDs of a joiner go on as received; this notice has no error code.
		MessageGenerator.instance.JoinerSkillData(vecLearnedSkill);
		return true;
	}

	public bool NetworkProcess_Recv_AckQuickSlotUpdateAll(HostID remote, RmiContext rmiContext, int nErrorCode, List<TQuickSlot> vecQuickSlot)
	{
		if (m_DebugMessage) { Util.DebugLog("NetworkProcess_Recv_AckQuickSlotUpdateAll"); }
		if (CheckErrorCode(nErrorCode) == false) return false;
		// All quick slots at once, unlike AckQuickSlotUpdate, which stores a single slot itself.
		MessageGenerator.instance.AckQuickSlotUpdateAll(vecQuickSlot);
		return true;
	}

	public bool NetworkProcess_Recv_NtcStartHeart(HostID remote, RmiContext rmiContext, int nRemainTime, int nHeart)
	{
		if (m_DebugMessage) { Util.DebugLog("NetworkProcess_Recv_NtcStartHeart"); }
		// The heart timer's remaining time and heart count go on as received.
		MessageGenerator.instance.NtcStartHeart(nRemainTime, nHeart);
		return true;
	}

	public bool NetworkProcess_Recv_AckSendHeart(HostID remote, RmiContext rmiContext, int nErrorCode, string strReceiveUserID, int nRemainTime)
	{
		if (m_DebugMessage) { Util.DebugLog("NetworkProcess_Recv_AckSendHeart"); }
		if (CheckErrorCode(nErrorCode) == false) return false;
		// Names who received the heart and the remaining time, after the error check.
		MessageGenerator.instance.AckSendHeart(strReceiveUserID, nRemainTime);
		return true;
	}

	public bool NetworkProcess_Recv_AckHeartPostInfo(HostID remote, RmiContext rmiContext, int nErrorCode, List<THeartPostInfo> vecHeartPostInfo)
	{
		if (m_DebugMessage) { Util.DebugLog("NetworkProcess_Recv_AckHeartPostInfo"); }
		if (CheckErrorCode(nErrorCode) == false) return false;
		// The hearts waiting in the post go on as a list.
		MessageGenerator.instance.AckHeartPostInfo(vecHeartPostInfo);
		return true;
	}

	public bool NetworkProcess_Recv_AckGetHeartToPost(HostID remote, RmiContext rmiContext, int nErrorCode, long llHeartUUID)
	{
		if (m_DebugMessage) { Util.DebugLog("NetworkProcess_Recv_AckGetHeartToPost"); }
		if (CheckErrorCode(nErrorCode) == false) return false;
		// One heart taken from the post, named by its UUID.
		MessageGenerator.instance.AckGetHeartToPost(llHeartUUID);
		return true;
	}

	public bool NetworkProcess_Recv_AckGetAllHeartToPost(HostID remote, RmiContext rmiContext, int nErrorCode)
	{
		if (m_DebugMessage) { Util.DebugLog("NetworkProcess_Recv_AckGetAllHeartToPost"); }
		if (CheckErrorCode(nErrorCode) == false) return false;
		// All hearts taken from the post at once; the reply carries only its error code.
		MessageGenerator.instance.AckGetAllHeartToPost();
		return true;
	}

	public bool NetworkProcess_Recv_AckInValidFriendInfo(HostID remote, RmiContext rmiContext, int nErrorCode, List<string> vecInValidUserIDs)
	{
		if (m_DebugMessage) { Util.DebugLog("NetworkProcess_Recv_AckInValidFriendInfo"); }
		if (CheckErrorCode(nErrorCode) == false) return false;
		// The user IDs the server no longer accepts as friends go on as a list.
		MessageGenerator.instance.AckInValidFriendInfo(vecInValidUserIDs);
		return true;
	}

	public bool NetworkProcess_Recv_AckInviteFriend(HostID remote, RmiContext rmiContext, int nErrorCode, string strFriendUserID, int nInviteNum)
	{
		if (m_DebugMessage) { Util.DebugLog("NetworkProcess_Recv_AckInviteFriend"); }
		if (CheckErrorCode(nErrorCode) == false) return false;
		// The invited friend and the invite number go on after the error check.
		MessageGenerator.instance.AckInviteFriend(strFriendUserID, nInviteNum);
		return true;
	}

	public bool NetworkProcess_Recv_AckBuyItem(HostID remote, RmiContext rmiContext, int nErrorCode, TItem Item, sbyte cBuyType, int nResultMoney)
	{
		if (m_DebugMessage) { Util.DebugLog("NetworkProcess_Recv_AckBuyItem"); }
		if (CheckErrorCode(nErrorCode) == false) return false;
		// The bought item, its buy type byte and the resulting money go on unconverted.
		MessageGenerator.instance.AckBuyItem(Item, cBuyType, nResultMoney);
		return true;
	}

	public bool NetworkProcess_Recv_NtcResultPoint(HostID remote, RmiContext rmiContext, int nErrorCode, TResultPoint ResultPoint)
	{
		if (m_DebugMessage) { Util.DebugLog("NetworkProcess_Recv_NtcResultPoint"); }
		if (CheckErrorCode(nErrorCode) == false) return false;
		// Both point messages go to NtcResultPoint, told apart only by GAMERESULT_POINT_TYPE; this
		// one is NORMAL and carries an error code.
		MessageGenerator.instance.NtcResultPoint(GAMERESULT_POINT_TYPE.NORMAL, ResultPoint);
		return true;
	}

	public bool NetworkProcess_Recv_NtcBestPoint(HostID remote, RmiContext rmiContext, TResultPoint ResultPoint)
	{
		if (m_DebugMessage) { Util.DebugLog("NetworkProcess_Recv_NtcBestPoint"); }
		// The best points come as a notice without an error code and are passed as BEST.
		MessageGenerator.instance.NtcResultPoint(GAMERESULT_POINT_TYPE.BEST, ResultPoint);
		return true;
	}

	public bool NetworkProcess_Recv_AckWaitRoomInvite(HostID remote, RmiContext rmiContext, int nErrorCode, string strFriendUserID)
	{
		if (m_DebugMessage) { Util.DebugLog("NetworkProcess_Recv_AckWaitRoomInvite"); }
		if (CheckErrorCode(nErrorCode) == false) return false;
		// The invited friend's user ID goes on once the server accepts the invite.
		MessageGenerator.instance.AckWaitRoomInvite(strFriendUserID);
		return true;
	}

	public bool NetworkProcess_Recv_NtcWaitRoomInvite(HostID remote, RmiContext rmiContext, string strInvitorNick, short sGameServerIndex, int nStartZoneTID, int nStageTID)
	{
		if (m_DebugMessage) { Util.DebugLog("NetworkProcess_Recv_NtcWaitRoomInvite"); }
		// The invite arrives with the inviter's nickname, the game server index, the start zone
		// and the stage TID, all passed on as received.
		MessageGenerator.instance.NtcWaitRoomInvite(strInvitorNick, sGameServerIndex, nStartZoneTID, nStageTID);
		return true;
	}

	public bool NetworkProcess_Recv_AckReadyDungeon(HostID remote, RmiContext rmiContext, int nErrorCode, sbyte cReadySeconds)
	{
		if (m_DebugMessage) { Util.DebugLog("NetworkProcess_Recv_AckReadyDungeon"); }
		if (CheckErrorCode(nErrorCode) == false) return false;
		// The ready time arrives as sbyte seconds and goes on unconverted.
		MessageGenerator.instance.AckReadyDungeon(cReadySeconds);
		return true;
	}

	public bool NetworkProcess_Recv_AckChangeCharacter(HostID remote, RmiContext rmiContext, int nErrorCode, sbyte cJobID)
	{
		if (m_DebugMessage) { Util.DebugLog("NetworkProcess_Recv_AckChangeCharacter"); }
		if (CheckErrorCode(nErrorCode) == false) return false;
		// The new job ID arrives as an sbyte and goes on unconverted.
		MessageGenerator.instance.AckChangeCharacter(cJobID);
		return true;
	}

	public bool NetworkProcess_Recv_NtcChangeCharacter(HostID remote, RmiContext rmiContext, TCharacterElement ChangeCharacter)
	{
		if (m_DebugMessage) { Util.DebugLog("NetworkProcess_Recv_NtcChangeCharacter"); }
		// Another member's change of character arrives as a notice and goes on as received.
		MessageGenerator.instance.NtcChangeCharacter(ChangeCharacter);
		return true;
	}

	public bool NetworkProcess_Recv_AckGetWaitroomJoinerState(HostID remote, RmiContext rmiContext, int nErrorCode, List<TCharacterElement> vecJoinerInfo)
	{
		if (m_DebugMessage) { Util.DebugLog("NetworkProcess_Recv_AckGetWaitroomJoinerState"); }
		if (CheckErrorCode(nErrorCode) == false) return false;
		// Also answers the request AckCreateWaitRoom sends for a freshly created room.
		MessageGenerator.instance.AckGetWaitroomJoinerState(vecJoinerInfo);
		return true;
	}

	public bool NetorkProcess_Recv_AckSellItem(HostID remote, RmiContext rmiContext, int nErrorCode, long llItemUUID, int nItemCount, int nResultMoney)
	{
		if (m_DebugMessage) { Util.DebugLog("NetorkProcess_Recv_AckSellItem"); }
		if (CheckErrorCode(nErrorCode) == false) return false;
		// The resulting money goes on after the sale is confirmed.
		MessageGenerator.instance.AckSellItem(nResultMoney);
		return true;
	}

	public bool NetworkProcess_Recv_ReturnToMyWaitroom(HostID remote, RmiContext rmiContext, int nWaitroomUID)
	{
		if (m_DebugMessage) { Util.DebugLog("NetworkProcess_Recv_ReturnToMyWaitroom"); }
		NotHandled("ReturnToMyWaitroom");
		return true;
	}

	public bool NetworkProcess_Recv_AckReleaseItem(HostID remote, RmiContext rmiContext, int nErrorCode, long snSelectCharacter, long llReleaseItem)
	{
		if (m_DebugMessage) { Util.DebugLog("NetworkProcess_Recv_AckReleaseItem"); }
		if (CheckErrorCode(nErrorCode) == false) return false;
		// Takes the equipped item off into the bag. The open screen is redrawn.
		ItemProcessManager.instance.MoveItem(snSelectCharacter, 0, llReleaseItem);
		ItemProcessManager.instance.AllUIProcess();
		ItemProcessManager.instance.InfoRefresh();
		return true;
	}

	public bool NetworkProcess_Recv_AckUpdateMessageBlock(HostID remote, RmiContext rmiContext, int nErrorCode, string strUserID, int nPlatformCode, string strNickname, bool bMessageBlock)
	{
		if (m_DebugMessage) { Util.DebugLog("NetworkProcess_Recv_AckUpdateMessageBlock"); }
		if (CheckErrorCode(nErrorCode) == false) return false;
		// The nickname is passed before the user ID, the reverse of the message's order;
		// AckUpdateProfilePicture and AckUpdatePresentBlock do the same.
		MessageGenerator.instance.AckUpdateMessageBlock(strNickname, strUserID, bMessageBlock);
		return true;
	}

	public bool NetworkProcess_Recv_AckPrevWeekScore(HostID remote, RmiContext rmiContext, int nErrorCode, List<TFriendScore> vecFriendScore)
	{
		if (m_DebugMessage) { Util.DebugLog("NetworkProcess_Recv_AckPrevWeekScore"); }
		if (CheckErrorCode(nErrorCode) == false) return false;
		// Friends' scores of the previous week go on as a list.
		MessageGenerator.instance.AckPrevWeekScore(vecFriendScore);
		return true;
	}

	public bool NetworkProcess_Recv_AckRemainTimeInitWeekScore(HostID remote, RmiContext rmiContext, int nRemainSecond)
	{
		if (m_DebugMessage) { Util.DebugLog("NetworkProcess_Recv_AckRemainTimeInitWeekScore"); }
		// The seconds left until the weekly score resets reach the rank list only while it is
		// open; otherwise they are not kept.
		RankList rankList = NGUIMgr.instance.FindUIComponent("RankList") as RankList;
		if (rankList != null)
			rankList.SetRankRefreshTime(nRemainSecond);
		return true;
	}

	public bool NetworkProcess_Recv_NtcFirstLoginAfterInitWeekScore(HostID remote, RmiContext rmiContext)
	{
		if (m_DebugMessage) { Util.DebugLog("NetworkProcess_Recv_NtcFirstLoginAfterInitWeekScore"); }
		// The notice after a weekly score reset is only noted once in the log.
		NotHandled("NtcFirstLoginAfterInitWeekScore");
		return true;
	}

	public bool NetworkProcess_Recv_AckAttendanceReward(HostID remote, RmiContext rmiContext, int nErrorCode)
	{
		if (m_DebugMessage) { Util.DebugLog("NetworkProcess_Recv_AckAttendanceReward"); }
		if (CheckErrorCode(nErrorCode) == false) return false;
		// The request was sent without waiting for this reply; only a failure is reported.
		return true;
	}

	public bool NetworkProcess_Recv_NtcUpdateParamIntValue2(HostID remote, RmiContext rmiContext, int nObjectID, short sParamIndex, int nValue1, int nValue2)
	{
		if (m_DebugMessage) { Util.DebugLog("NetworkProcess_Recv_NtcUpdateParamIntValue2"); }
		// This form names the object and carries two values for the parameter index.
		MessageGenerator.instance.NtcUpdateParamIntValue2(nObjectID, sParamIndex, nValue1, nValue2);
		return true;
	}

	public bool NetworkProcess_Recv_AckApplyPreBuff(HostID remote, RmiContext rmiContext, int nErrorCode)
	{
		if (m_DebugMessage) { Util.DebugLog("NetworkProcess_Recv_AckApplyPreBuff"); }
		if (CheckErrorCode(nErrorCode) == false) return false;
		// The request was sent without waiting for this reply; only a failure is reported.
		return true;
	}

	public bool NetworkProcess_Recv_AckBuyCashItem(HostID remote, RmiContext rmiContext, int nErrorCode, sbyte cBuyType, List<TItem> vecItems)
	{
		if (m_DebugMessage) { Util.DebugLog("NetworkProcess_Recv_AckBuyCashItem"); }
		if (CheckErrorCode(nErrorCode) == false) return false;
		// The bought items go on as a list, so one cash purchase can bring several items.
		MessageGenerator.instance.AckBuyCashItem(vecItems);
		return true;
	}

	public bool NetworkProcess_Recv_AckRemovePreBuff(HostID remote, RmiContext rmiContext, int nErrorCode, int nStatusTID)
	{
		if (m_DebugMessage) { Util.DebugLog("NetworkProcess_Recv_AckRemovePreBuff"); }
		if (CheckErrorCode(nErrorCode) == false) return false;
		return true;
	}

	public bool NetworkProcess_Recv_AckComboCount(HostID remote, RmiContext rmiContext, int nErrorCode, short sFeverTotal, short sFeverMax, sbyte cFeverLevel)
	{
		if (m_DebugMessage) { Util.DebugLog("NetworkProcess_Recv_AckComboCount"); }
		if (CheckErrorCode(nErrorCode) == false) return false;
		// The fever total, maximum and level go on together after the error check.
		MessageGenerator.instance.AckComboCount(sFeverTotal, sFeverMax, cFeverLevel);
		return true;
	}

	public bool NetworkProcess_Recv_NtcStageFeverInfo(HostID remote, RmiContext rmiContext, TFeverTemplate FeverTemplate)
	{
		if (m_DebugMessage) { Util.DebugLog("NetworkProcess_Recv_NtcStageFeverInfo"); }
		// The stage's fever template goes on as received.
		MessageGenerator.instance.NtcStageFeverInfo(FeverTemplate);
		return true;
	}

	public bool NetworkProcess_Recv_NtcFeverModeStart(HostID remote, RmiContext rmiContext, int nFeverMax, int nFeverReduce, int nStatusTID)
	{
		if (m_DebugMessage) { Util.DebugLog("NetworkProcess_Recv_NtcFeverModeStart"); }
		// The fever maximum, reduction and the status TID of the fever mode go on together.
		MessageGenerator.instance.NtcFeverModeStart(nFeverMax, nFeverReduce, nStatusTID);
		return true;
	}

	public bool NetworkProcess_Recv_NtcFeverModeEnd(HostID remote, RmiContext rmiContext)
	{
		if (m_DebugMessage) { Util.DebugLog("NetworkProcess_Recv_NtcFeverModeEnd"); }
		// Carries nothing; only the end of fever mode is passed on.
		MessageGenerator.instance.NtcFeverModeEnd();
		return true;
	}

	public bool NetworkProcess_Recv_NtcFeverPoint(HostID remote, RmiContext rmiContext, int nFeverPoint)
	{
		if (m_DebugMessage) { Util.DebugLog("NetworkProcess_Recv_NtcFeverPoint"); }
		// The current fever point goes on as received.
		MessageGenerator.instance.NtcFeverPoint(nFeverPoint);
		return true;
	}

	public bool NetworkProcess_Recv_AckAttack(HostID remote, RmiContext rmiContext, int nErrorCode)
	{
		if (m_DebugMessage) { Util.DebugLog("NetworkProcess_Recv_AckAttack"); }
		if (CheckErrorCode(nErrorCode) == false) return false;
		// The request was sent without waiting for this reply; only a failure is reported.
		return true;
	}

	public bool NetworkProcess_Recv_CommandLastRmi(HostID remote, RmiContext rmiContext, int nDoneRmiID)
	{
		if (m_DebugMessage) { Util.DebugLog("NetworkProcess_Recv_CommandLastRmi"); }
		// Echoes the done RMI ID back through the proxy and returns the proxy call's own result,
		// so this handler's result is whether that call succeeded.
		return NetworkMng.instance.GameCon.c2sProxy.CommandLastRmi(nDoneRmiID);
	}

	public bool NetworkProcess_NtcUpdateCharacterParam(HostID remote, RmiContext rmiContext, long snCharacter, short sParamIndex, int nValue1)
	{
		if (m_DebugMessage) { Util.DebugLog("NetworkProcess_NtcUpdateCharacterParam"); }
		// A parameter of a character, named by its serial number rather than an object ID, goes on
		// with its index and value.
		MessageGenerator.instance.NtcUpdateCharacterParam(snCharacter, sParamIndex, nValue1);
		return true;
	}

	public bool NetworkProcess_Recv_NtcMissionPlayTime(HostID remote, RmiContext rmiContext, int nPlayTime)
	{
		if (m_DebugMessage) { Util.DebugLog("NetworkProcess_Recv_NtcMissionPlayTime"); }
		// The play time arrives as an int and is stored as a float, for example 90 becomes 90.0.
		MapEventManager.instance.SetCurrentTime((float)nPlayTime);
		return true;
	}

	public bool NetworkProcess_Recv_NtcMissionInfo(HostID remote, RmiContext rmiContext, int nMissionTID)
	{
		if (m_DebugMessage) { Util.DebugLog("NetworkProcess_Recv_NtcMissionInfo"); }
		// Creates the map event for the mission TID the server names.
		MapEventManager.instance.CreateMapEvent(nMissionTID);
		return true;
	}

	public bool NetworkProcess_Recv_NtcMissionResult(HostID remote, RmiContext rmiContext, int nMissionTID, int nResult)
	{
		if (m_DebugMessage) { Util.DebugLog("NetworkProcess_Recv_NtcMissionResult"); }
		// Any non-zero result counts as true: 2 gives true and 0 gives false.
		MapEventManager.instance.SetMissionResult(nResult != 0);
		return true;
	}

	public bool NetworkProcess_Recv_AddJoinerInfo(HostID remote, RmiContext rmiContext, string strNickname, TCharacterDataEx Char)
	{
		if (m_DebugMessage) { Util.DebugLog("NetworkProcess_Recv_AddJoinerInfo"); }
		// A joiner is always built on a fresh avatar that carries the nickname from this message,
		// so unlike Add_CHAR_Object it never takes the selected avatar.
		CAvatar avatar = new CAvatar();
		avatar.SetNickName(strNickname);
		MessageGenerator.instance.AddCharacterObject(avatar, Char);
		return true;
	}

	public bool NetworkProcess_Recv_NtcMissionSuccess(HostID remote, RmiContext rmiContext, List<TMapEventReward> vecMissionReward)
	{
		if (m_DebugMessage) { Util.DebugLog("NetworkProcess_Recv_NtcMissionSuccess"); }
		// The mission rewards are only noted once in the log.
		NotHandled("NtcMissionSuccess");
		return true;
	}

	public bool NetworkProcess_Recv_AckKAKAO_Delete(HostID remote, RmiContext rmiContext, int nErrorCode)
	{
		if (m_DebugMessage) { Util.DebugLog("NetworkProcess_Recv_AckKAKAO_Delete"); }
		if (CheckErrorCode(nErrorCode) == false) return false;
		MessageGenerator.instance.AckKAKAO_Delete();
		return true;
	}

	public bool NetworkProcess_Recv_NtcNpcItemRemove(HostID remote, RmiContext rmiContext, int nOjbectID)
	{
		if (m_DebugMessage) { Util.DebugLog("NetworkProcess_Recv_NtcNpcItemRemove"); }
		// The same removal as the pickup path: the drop is looked up by object ID, then deleted
		// from the map.
		MapManager.instance.DelDropItem(MapManager.instance.GetDropItem(nOjbectID));
		return true;
	}

	public bool NetworkProcess_Recv_AckMyBuddyList(HostID remote, RmiContext rmiContext, int nErrorCode, List<TBuddy> vecMyBuddy)
	{
		if (m_DebugMessage) { Util.DebugLog("NetworkProcess_Recv_AckMyBuddyList"); }
		if (CheckErrorCode(nErrorCode) == false) return false;
		// The request was sent without waiting for this reply; only a failure is reported.
		return true;
	}

	public bool NetworkProcess_Recv_AckBuddyInformList(HostID remote, RmiContext rmiContext, int nErrorCode, List<TBuddy> vecBuddyInform)
	{
		if (m_DebugMessage) { Util.DebugLog("NetworkProcess_Recv_AckBuddyInformList"); }
		if (CheckErrorCode(nErrorCode) == false) return false;
		// The buddy inform list goes on as received after the error check.
		MessageGenerator.instance.AckBuddyInformList(vecBuddyInform);
		return true;
	}

	public bool NetworkProcess_Recv_AckAcceptBuddy(HostID remote, RmiContext rmiContext, int nErrorCode, TBuddy Buddy)
	{
		if (m_DebugMessage) { Util.DebugLog("NetworkProcess_Recv_AckAcceptBuddy"); }
		if (CheckErrorCode(nErrorCode) == false) return false;
		// The accepted buddy goes on after the server confirms.
		MessageGenerator.instance.AckAcceptBuddy(Buddy);
		return true;
	}

	public bool NetworkProcess_Recv_AckRequestBuddy(HostID remote, RmiContext rmiContext, int nErrorCode, TBuddy Buddy)
	{
		if (m_DebugMessage) { Util.DebugLog("NetworkProcess_Recv_AckRequestBuddy"); }
		if (CheckErrorCode(nErrorCode) == false) return false;
		// The requested buddy goes on after the server confirms.
		MessageGenerator.instance.AckRequestBuddy(Buddy);
		return true;
	}

	public bool NetworkProcess_Recv_AckSearchUser(HostID remote, RmiContext rmiContext, int nErrorCode, TBuddy SearchBuddy)
	{
		if (m_DebugMessage) { Util.DebugLog("NetworkProcess_Recv_AckSearchUser"); }
		if (CheckErrorCode(nErrorCode) == false) return false;
		// The search result, a single buddy, goes on after the error check.
		MessageGenerator.instance.AckSearchUser(SearchBuddy);
		return true;
	}

	public bool NetworkProcess_Recv_AckCancleBuddy(HostID remote, RmiContext rmiContext, int nErrorCode)
	{
		if (m_DebugMessage) { Util.DebugLog("NetworkProcess_Recv_AckCancleBuddy"); }
		if (CheckErrorCode(nErrorCode) == false) return false;
		// The cancel reply carries only its error code.
		MessageGenerator.instance.AckCancleBuddy();
		return true;
	}

	public bool NetworkProcess_Recv_AckDetailBuddy(HostID remote, RmiContext rmiContext, int nErrorCode, List<TItem> vecEquipItem, int nFriendNum, bool bPresentBlock)
	{
		if (m_DebugMessage) { Util.DebugLog("NetworkProcess_Recv_AckDetailBuddy"); }
		if (CheckErrorCode(nErrorCode) == false) return false;
		// A buddy's equipped items, friend count and present block flag go on together.
		MessageGenerator.instance.AckDetailBuddy(vecEquipItem, nFriendNum, bPresentBlock);
		return true;
	}

	public bool NetworkProcess_Recv_AckDenyParty(HostID remote, RmiContext rmiContext, int nErrorCode)
	{
		if (m_DebugMessage) { Util.DebugLog("NetworkProcess_Recv_AckDenyParty"); }
		if (CheckErrorCode(nErrorCode) == false) return false;
		// The request was sent without waiting for this reply; only a failure is reported.
		return true;
	}

	public bool NetworkProcess_Recv_NtcDenyParty(HostID remote, RmiContext rmiContext, string strDenyNick)
	{
		if (m_DebugMessage) { Util.DebugLog("NetworkProcess_Recv_NtcDenyParty"); }
		// The nickname of whoever denied the party is not passed on; only the denial is.
		MessageGenerator.instance.NtcDenyParty();
		return true;
	}

	public bool NetworkProcess_Recv_AckStageCoolTime(HostID remote, RmiContext rmiContext, int nErrorCode, List<TStageCoolTime> vecStageCoolTime)
	{
		if (m_DebugMessage) { Util.DebugLog("NetworkProcess_Recv_AckStageCoolTime"); }
		if (CheckErrorCode(nErrorCode) == false) return false;
		// The stage cool times go on as a list.
		MessageGenerator.instance.AckStageCoolTime(vecStageCoolTime);
		return true;
	}

	public bool NetworkProcess_Recv_AckUseRaidTicket(HostID remote, RmiContext rmiContext, int nErrorCode)
	{
		if (m_DebugMessage) { Util.DebugLog("NetworkProcess_Recv_AckUseRaidTicket"); }
		if (CheckErrorCode(nErrorCode) == false) return false;
		// The ticket reply carries only its error code.
		MessageGenerator.instance.AckUseRaidTicket();
		return true;
	}

	public bool NetworkProcess_Recv_AckSendNewNote(HostID remote, RmiContext rmiContext, int nErrorCode, string strRecvNick)
	{
		if (m_DebugMessage) { Util.DebugLog("NetworkProcess_Recv_AckSendNewNote"); }
		if (CheckErrorCode(nErrorCode) == false) return false;
		// The receiver's nickname goes on once the note is sent.
		MessageGenerator.instance.AckSendNewNote(strRecvNick);
		return true;
	}

	public bool NetworkProcess_Recv_NtcCheckNewNote(HostID remote, RmiContext rmiContext, sbyte cUserType, int nItemTID)
	{
		if (m_DebugMessage) { Util.DebugLog("NetworkProcess_Recv_NtcCheckNewNote"); }
		// The user type byte and item TID of a new note go on unconverted.
		MessageGenerator.instance.NtcCheckNewNote(cUserType, nItemTID);
		return true;
	}

	public bool NetworkProcess_Recv_AckNoteList(HostID remote, RmiContext rmiContext, int nErrorCode, sbyte cPageNum, List<TNote> vecNote)
	{
		if (m_DebugMessage) { Util.DebugLog("NetworkProcess_Recv_AckNoteList"); }
		if (CheckErrorCode(nErrorCode) == false) return false;
		// The page number arrives as an sbyte and goes on with the notes of that page.
		MessageGenerator.instance.AckNoteList(cPageNum, vecNote);
		return true;
	}

	public bool NetworkProcess_Recv_AckDeleteNote(HostID remote, RmiContext rmiContext, int nErrorCode, long llNoteIndex)
	{
		if (m_DebugMessage) { Util.DebugLog("NetworkProcess_Recv_AckDeleteNote"); }
		if (CheckErrorCode(nErrorCode) == false) return false;
		// The long note index is narrowed to int for MessageGenerator; in C#'s default unchecked
		// context only its low 32 bits are kept.
		MessageGenerator.instance.AckDeleteNote((int)llNoteIndex);
		return true;
	}

	public bool NetworkProcess_Recv_AckReceiveNoteItem(HostID remote, RmiContext rmiContext, int nErrorCode, long llNoteIndex, TItem ReceiveItem)
	{
		if (m_DebugMessage) { Util.DebugLog("NetworkProcess_Recv_AckReceiveNoteItem"); }
		if (CheckErrorCode(nErrorCode) == false) return false;
		// The received item goes on once the note's item is taken.
		MessageGenerator.instance.AckReceiveNoteItem(ReceiveItem);
		return true;
	}

	public bool NetworkProcess_Recv_AckPartyWaitList(HostID remote, RmiContext rmiContext, int nErrorCode, List<TCharacterElement> vecPartyWaiter, bool IsWait)
	{
		if (m_DebugMessage) { Util.DebugLog("NetworkProcess_Recv_AckPartyWaitList"); }
		if (CheckErrorCode(nErrorCode) == false) return false;
		// The party waiters and the IsWait flag go on together.
		MessageGenerator.instance.AckPartyWaitList(vecPartyWaiter, IsWait);
		return true;
	}

	public bool NetworkProcess_Recv_AckAddPartyWait(HostID remote, RmiContext rmiContext, int nErrorCode)
	{
		if (m_DebugMessage) { Util.DebugLog("NetworkProcess_Recv_AckAddPartyWait"); }
		if (CheckErrorCode(nErrorCode) == false) return false;
		MessageGenerator.instance.AckAddPartyWiat();
		return true;
	}

	public bool NetworkProcess_Recv_AckQuickParty(HostID remote, RmiContext rmiContext, int nErrorCode, string strSelectUserID, sbyte cJobID)
	{
		if (m_DebugMessage) { Util.DebugLog("NetworkProcess_Recv_AckQuickParty"); }
		if (CheckErrorCode(nErrorCode) == false) return false;
		// The chosen user ID and its job ID byte go on unconverted.
		MessageGenerator.instance.AckQuickParty(strSelectUserID, cJobID);
		return true;
	}

	public bool NetworkProcess_Recv_AckDeletePartyWait(HostID remote, RmiContext rmiContext, int nErrorCode)
	{
		if (m_DebugMessage) { Util.DebugLog("NetworkProcess_Recv_AckDeletePartyWait"); }
		if (CheckErrorCode(nErrorCode) == false) return false;
		// The delete reply carries only its error code.
		MessageGenerator.instance.AckDeletePartyWait();
		return true;
	}

	public bool NetworkProcess_Recv_NtcGacha(HostID remote, RmiContext rmiContext, int nGachaItemTID, List<TItem> vecGachaResult)
	{
		if (m_DebugMessage) { Util.DebugLog("NetworkProcess_Recv_NtcGacha"); }
		// The gacha result goes straight to the window for this gacha item TID, not through
		// MessageGenerator.
		GotyaProcessManager.instance.OpenGotyaWindow(nGachaItemTID, vecGachaResult);
		return true;
	}

	public bool NetworkProcess_Recv_AckUpgradeItem(HostID remote, RmiContext rmiContext, int nErrorCode, TItem Item, List<long> vecItemToDelete, int nUseGold, sbyte cUpgradeType)
	{
		if (m_DebugMessage) { Util.DebugLog("NetworkProcess_Recv_AckUpgradeItem"); }
		if (CheckErrorCode(nErrorCode) == false) return false;
		// The whole upgrade result goes on together: the upgraded item, the UUIDs of the items to
		// delete, the gold used and the upgrade type byte.
		MessageGenerator.instance.AckUpgradeItem(Item, vecItemToDelete, nUseGold, cUpgradeType);
		return true;
	}

	public bool NetworkProcess_Recv_NtcIntroNotice(HostID remote, RmiContext rmiContext, List<TNoticeBase> vecNotice)
	{
		if (m_DebugMessage) { Util.DebugLog("NetworkProcess_Recv_NtcIntroNotice"); }
		// The intro notices go on as a list.
		MessageGenerator.instance.NtcIntroNotice(vecNotice);
		return true;
	}

	public bool NetworkProcess_Recv_AckRecommendBuddyList(HostID remote, RmiContext rmiContext, int nErrorCode, List<TBuddy> vecRecommendBuddy)
	{
		if (m_DebugMessage) { Util.DebugLog("NetworkProcess_Recv_AckRecommendBuddyList"); }
		if (CheckErrorCode(nErrorCode) == false) return false;
		// The recommended buddies go on as a list.
		MessageGenerator.instance.AckRecommendBuddyList(vecRecommendBuddy);
		return true;
	}

	public bool NetworkProcess_Recv_NtcAcceptBuddy(HostID remote, RmiContext rmiContext, TBuddy Buddy)
	{
		if (m_DebugMessage) { Util.DebugLog("NetworkProcess_Recv_NtcAcceptBuddy"); }
		// Another user accepted this player's buddy request.
		MessageGenerator.instance.NtcAcceptBuddy(Buddy);
		return true;
	}

	public bool NetworkProcess_Recv_NtcCancelBuddy(HostID remote, RmiContext rmiContext, string strNickName)
	{
		if (m_DebugMessage) { Util.DebugLog("NetworkProcess_Recv_NtcCancelBuddy"); }
		// Another user cancelled the buddy link, named by nickname.
		MessageGenerator.instance.NtcCancelBuddy(strNickName);
		return true;
	}

	public bool NetworkProcess_Recv_NtcUpdateBuffItemCount(HostID remote, RmiContext rmiContext, int nItemTID, short sItemCount)
	{
		if (m_DebugMessage) { Util.DebugLog("NetworkProcess_Recv_NtcUpdateBuffItemCount"); }
		// The new count of a buff item, by item TID.
		MessageGenerator.instance.NtcUpdateBuffItemCount(nItemTID, sItemCount);
		return true;
	}

	public bool NetworkProcess_Recv_AckTutorialEnd(HostID remote, RmiContext rmiContext, int nErrorCode, int nTutorialTID)
	{
		if (m_DebugMessage) { Util.DebugLog("NetworkProcess_Recv_AckTutorialEnd"); }
		if (CheckErrorCode(nErrorCode) == false) return false;
		// The tutorial TID goes on once the server records its end.
		MessageGenerator.instance.AckTutorialEnd(nTutorialTID);
		return true;
	}

	public bool NetworkProcess_Recv_NtcNewQuest(HostID remote, RmiContext rmiContext, List<TQuest> vecQuest)
	{
		if (m_DebugMessage) { Util.DebugLog("NetworkProcess_Recv_NtcNewQuest"); }
		// New quests arrive with their data.
		MessageGenerator.instance.NtcNewQuest(vecQuest);
		return true;
	}

	public bool NetworkProcess_Recv_NtcDelQuest(HostID remote, RmiContext rmiContext, List<int> vecQuest)
	{
		if (m_DebugMessage) { Util.DebugLog("NetworkProcess_Recv_NtcDelQuest"); }
		// Quests past their end date.
		foreach (int nQuestTID in vecQuest)
			Quest_BaseDataManager.instance.Delete_QuestData(nQuestTID);
		return true;
	}

	public bool NetworkProcess_Recv_NtcInitQuest(HostID remote, RmiContext rmiContext, List<int> vecQuest)
	{
		if (m_DebugMessage) { Util.DebugLog("NetworkProcess_Recv_NtcInitQuest"); }
		// The quest reset list is only noted once in the log.
		NotHandled("NtcInitQuest");
		return true;
	}

	public bool NetworkProcess_Recv_NtcUpdateQuest(HostID remote, RmiContext rmiContext, List<TQuest> vecQuest)
	{
		if (m_DebugMessage) { Util.DebugLog("NetworkProcess_Recv_NtcUpdateQuest"); }
		// Updated quests arrive with their data.
		MessageGenerator.instance.NtcUpdateQuest(vecQuest);
		return true;
	}

	public bool NetworkProcess_Recv_AckQuestList(HostID remote, RmiContext rmiContext, int nErrorCode, sbyte cQuestUIType, List<int> vecComplete, List<TQuest> vecRunning)
	{
		if (m_DebugMessage) { Util.DebugLog("NetworkProcess_Recv_AckQuestList"); }
		if (CheckErrorCode(nErrorCode) == false) return false;
		// The UI type byte, the completed quest TIDs and the running quests go on together.
		MessageGenerator.instance.AckQuestList(cQuestUIType, vecComplete, vecRunning);
		return true;
	}

	public bool NetworkProcess_Recv_AckGachaCoupon(HostID remote, RmiContext rmiContext, int nErrorCode)
	{
		if (m_DebugMessage) { Util.DebugLog("NetworkProcess_Recv_AckGachaCoupon"); }
		if (CheckErrorCode(nErrorCode) == false) return false;
		// The request was sent without waiting for this reply; only a failure is reported.
		return true;
	}

	public bool NetworkProcess_Recv_NtcPickupItem(HostID remote, RmiContext rmiContext, int nSubjectID, TItem Item)
	{
		if (m_DebugMessage) { Util.DebugLog("NetworkProcess_Recv_NtcPickupItem"); }
		// Another character picked the item up; its drop object goes with NtcNpcItemRemove.
		return true;
	}

	public bool NetworkProcess_Recv_AckByPassPaymentButtonState(HostID remote, RmiContext rmiContext, int nErrorCode, bool bButtonState)
	{
		if (m_DebugMessage) { Util.DebugLog("NetworkProcess_Recv_AckByPassPaymentButtonState"); }
		if (CheckErrorCode(nErrorCode) == false) return false;
		// The button state flag goes on after the error check.
		MessageGenerator.instance.AckByPassPaymentButtonState(bButtonState);
		return true;
	}

	public bool NetworkProcess_Recv_AckEventWebViewButtonState(HostID remote, RmiContext rmiContext, int nErrorCode, bool bButtonState)
	{
		if (m_DebugMessage) { Util.DebugLog("NetworkProcess_Recv_AckEventWebViewButtonState"); }
		if (CheckErrorCode(nErrorCode) == false) return false;
		// The button state flag goes on after the error check.
		MessageGenerator.instance.AckEventWebViewButtonState(bButtonState);
		return true;
	}

	public bool NetworkProcess_Recv_NtcKAKAOPushString(HostID remote, RmiContext rmiContext, List<TKAKAOPushString> vecKAKAOPushString)
	{
		if (m_DebugMessage) { Util.DebugLog("NetworkProcess_Recv_NtcKAKAOPushString"); }
		// The push strings go on as a list.
		MessageGenerator.instance.NtcKAKAOPushString(vecKAKAOPushString);
		return true;
	}

	public bool NetworkProcess_Recv_AckUseCoupon(HostID remote, RmiContext rmiContext, int nErrorCode, int nItemTID, int nItemCount)
	{
		if (m_DebugMessage) { Util.DebugLog("NetworkProcess_Recv_AckUseCoupon"); }
		if (CheckErrorCode(nErrorCode) == false) return false;
		// The coupon's item TID and count go on once the coupon is accepted.
		MessageGenerator.instance.AckUseCoupon(nItemTID, nItemCount);
		return true;
	}

	public bool NetworkProcess_Recv_NtcHeartLimitExcess(HostID remote, RmiContext rmiContext, int nErrorCode)
	{
		if (m_DebugMessage) { Util.DebugLog("NetworkProcess_Recv_NtcHeartLimitExcess"); }
		if (CheckErrorCode(nErrorCode) == false) return false;
		// The request was sent without waiting for this reply; only a failure is reported.
		return true;
	}

	public bool NetworkProcess_AckReviewItem(HostID remote, RmiContext rmiContext, int nItemTID, short sItemCnt, string strReviewURL)
	{
		if (m_DebugMessage) { Util.DebugLog("NetworkProcess_AckReviewItem"); }
		// The review item's TID, count and review address go on as received.
		MessageGenerator.instance.AckReviewItem(nItemTID, sItemCnt, strReviewURL);
		return true;
	}

	public bool NetworkProcess_NtcRequestBuddy(HostID remote, RmiContext rmiContext, TBuddy Buddy)
	{
		if (m_DebugMessage) { Util.DebugLog("NetworkProcess_NtcRequestBuddy"); }
		// Another user's buddy request arrives as a notice.
		MessageGenerator.instance.NtcRequestBuddy(Buddy);
		return true;
	}

	public bool NetworkProcess_NtcAllStartParty(HostID remote, RmiContext rmiContext)
	{
		if (m_DebugMessage) { Util.DebugLog("NetworkProcess_NtcAllStartParty"); }
		// The party start notice is only noted once in the log.
		NotHandled("NtcAllStartParty");
		return true;
	}

	public bool NetworkProcess_NtcAllStopParty(HostID remote, RmiContext rmiContext)
	{
		if (m_DebugMessage) { Util.DebugLog("NetworkProcess_NtcAllStopParty"); }
		// The party stop notice is only noted once in the log.
		NotHandled("NtcAllStopParty");
		return true;
	}

	public bool NetworkProcess_NtcError(HostID remote, RmiContext rmiContext, int nProtocolID, int nErrorCode)
	{
		if (m_DebugMessage) { Util.DebugLog("NetworkProcess_NtcError"); }
		// The protocol ID is always logged, even when the error code itself passes the check.
		UnityEngine.Debug.LogError("NtcError protocol : " + nProtocolID);
		// The result is the check's own, so this notice reports its code the same way every reply
		// does.
		return CheckErrorCode(nErrorCode);
	}

	public bool NetWorkProcess_Recv_AckStageClearRewardItem(HostID remote, RmiContext rmiContext, int nErrorCode, int nIndex)
	{
		if (m_DebugMessage) { Util.DebugLog("NetWorkProcess_Recv_AckStageClearRewardItem"); }
		if (CheckErrorCode(nErrorCode) == false) return false;
		// The reward the server picked, which the result screen shows.
		MessageGenerator.instance.AckRewardSelectItem(nIndex);
		return true;
	}

	public bool NetworkProcess_Recv_NtcEventBuff(HostID remote, RmiContext rmiContext, List<TEventBuff> vecEventBuff)
	{
		if (m_DebugMessage) { Util.DebugLog("NetworkProcess_Recv_NtcEventBuff"); }
		// Event buffs that start arrive as a list.
		MessageGenerator.instance.NtcEventBuff(vecEventBuff);
		return true;
	}

	public bool NetworkProcess_Recv_NtcEndEventBuff(HostID remote, RmiContext rmiContext, List<int> nEventID)
	{
		if (m_DebugMessage) { Util.DebugLog("NetworkProcess_Recv_NtcEndEventBuff"); }
		// The ending event buffs are named by their event IDs.
		MessageGenerator.instance.NtcEndEventBuff(nEventID);
		return true;
	}

	public bool NetworkProcess_Recv_NtcUseBuffItemHPMP(HostID remote, RmiContext rmiContext, int nItemTID)
	{
		if (m_DebugMessage) { Util.DebugLog("NetworkProcess_Recv_NtcUseBuffItemHPMP"); }
		// The buff item use notice is only noted once in the log.
		NotHandled("NtcUseBuffItemHPMP");
		return true;
	}

	public bool NetworkProcess_Recv_AckCheckReview(HostID remote, RmiContext rmiContext, int nErrorCode)
	{
		if (m_DebugMessage) { Util.DebugLog("NetworkProcess_Recv_AckCheckReview"); }
		if (CheckErrorCode(nErrorCode) == false) return false;
		// The review check reply carries only its error code.
		MessageGenerator.instance.AckCheckReview();
		return true;
	}

	public bool NetworkProcess_Recv_AckIOSPurchaseGemButtonState(HostID remote, RmiContext rmiContext, int nErrorCode, bool bButtonState)
	{
		if (m_DebugMessage) { Util.DebugLog("NetworkProcess_Recv_AckIOSPurchaseGemButtonState"); }
		if (CheckErrorCode(nErrorCode) == false) return false;
		// The request was sent without waiting for this reply; only a failure is reported.
		return true;
	}

	public bool NetworkProcess_Recv_AckIOSCouponButtonState(HostID remote, RmiContext rmiContext, int nErrorCode, bool bButtonState)
	{
		if (m_DebugMessage) { Util.DebugLog("NetworkProcess_Recv_AckIOSCouponButtonState"); }
		if (CheckErrorCode(nErrorCode) == false) return false;
		// The request was sent without waiting for this reply; only a failure is reported.
		return true;
	}

	public bool NetworkProcess_Recv_AckUpdateProfilePicture(HostID remote, RmiContext rmiContext, int nErrorCode, string strUserID, int nPlatformCode, string strNickname, bool bProfilePicture)
	{
		if (m_DebugMessage) { Util.DebugLog("NetworkProcess_Recv_AckUpdateProfilePicture"); }
		if (CheckErrorCode(nErrorCode) == false) return false;
		// Nickname before user ID again, as in AckUpdateMessageBlock.
		MessageGenerator.instance.AckUpdateProfilePicture(strNickname, strUserID, bProfilePicture);
		return true;
	}

	public bool NetworkProcess_Recv_AckUpdatePresentBlock(HostID remote, RmiContext rmiContext, int nErrorCode, string strUserID, int nPlatformCode, string strNickname, bool bPresentBlock)
	{
		if (m_DebugMessage) { Util.DebugLog("NetworkProcess_Recv_AckUpdatePresentBlock"); }
		if (CheckErrorCode(nErrorCode) == false) return false;
		// The same argument order as the two handlers above, with the present block flag last.
		MessageGenerator.instance.AckUpdatePresentBlock(strNickname, strUserID, bPresentBlock);
		return true;
	}
}
