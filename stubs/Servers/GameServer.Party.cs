// Stand-in of the game's game server: wait rooms and parties. Every player in the town has a wait room
// (ReqCreateWaitRoom), of which the first member is the master; a player invited by another
// (ReqWaitRoomInvite, NtcWaitRoomInvite, or ReqQuickParty among the players waiting for a party of the
// same stage) joins the inviter's room, and a room of two or more members is a ProudNet P2P group, so
// the server relays the members' Client2Client messages to each other. The master starts the
// dungeon for the whole room (GameServer.Dungeon.cs).
using System.Collections.Generic;
using System.Text;
using Nettention.Proud;

partial class GameServer
{
    /// <summary>The character slots of the town show the player and one member.</summary>
    const int RoomSize = 2;

    /// <summary>A wait room: its members (the first is the master) and the dungeon they are to play.</summary>
    class Room
    {
        public int UID;
        public int StageTID;
        public readonly List<Player> Members = new List<Player>();
        public HostID Group = HostID.HostID_None;
        public Player Master { get { return Members[0]; } }
    }

    partial class Player
    {
        public Room Room;
        /// <summary>The stage this player waits for a party of (ReqAddPartyWait), 0 for none.</summary>
        public int WaitStageTID;
    }

    void RegisterParty()
    {
        m_stub.ReqCreateWaitRoom = ReqCreateWaitRoom;
        m_stub.ReqJoinWaitRoom = ReqJoinWaitRoom;
        m_stub.ReqLeaveWaitRoom = ReqLeaveWaitRoom;
        m_stub.ReqGetWaitroomJoinerState = ReqGetWaitroomJoinerState;
        m_stub.ReqWaitRoomInvite = ReqWaitRoomInvite;
        m_stub.ReqDenyParty = ReqDenyParty;
        m_stub.ReqPartyWaitList = ReqPartyWaitList;
        m_stub.ReqAddPartyWait = ReqAddPartyWait;
        m_stub.ReqDeletePartyWait = ReqDeletePartyWait;
        m_stub.ReqQuickParty = ReqQuickParty;
        // A player who leaves the server leaves its room as well.
        ClientLeaveDelegate leave = m_net.ClientLeaveHandler;
        m_net.ClientLeaveHandler = (info, error, comment) =>
        {
            Player player = Find(info.hostID);
            if (player != null && player.Room != null)
                LeaveRoom(player);
            leave(info, error, comment);
        };
    }

    TStage RoomInfo(Room room)
    {
        TStage info = new TStage();
        info.Init();
        info.m_nStageUID = room.UID;
        info.m_nStageTID = room.StageTID;
        info.m_sGameServerIndex = Index;
        info.m_strDungeonMasterNickName = room.Master.Nickname;
        info.m_strWaitRoomMasterNickName = room.Master.Nickname;
        Stage_BaseData stage = Stage_BaseDataManager.instance.GetTemplateData(room.StageTID);
        info.m_sCurrZoneTID = (short)(stage != null ? stage.int_StartZoneTID : 0);
        info.m_Option.m_cMaxPlayer = RoomSize;
        return info;
    }

    /// <summary>What the party screens show of a player.</summary>
    TCharacterElement Element(Player player)
    {
        TCharacterElement element = new TCharacterElement();
        element.Init();
        element.m_strNickname = player.Nickname;
        element.m_cJobID = player.Character.m_CharacterData.m_cJobID;
        element.m_cLevel = player.Character.m_ObjectData.m_cLevel;
        element.m_bInDungeon = player.Stage != null && player.Stage.Template.int_StageType != STAGE_TYPE.STAGE_TYPE_TOWN;
        element.m_bIsWait = player.WaitStageTID != 0;
        return element;
    }

    List<TCharacterElement> Members(Room room)
    {
        List<TCharacterElement> members = new List<TCharacterElement>();
        foreach (Player member in room.Members)
            members.Add(Element(member));
        return members;
    }

    bool ReqCreateWaitRoom(HostID remote, RmiContext ctx)
    {
        Player player = Find(remote);
        if (player == null)
            return m_proxy.AckCreateWaitRoom(remote, RmiContext.ReliableSend, (int)PK_RESULT.CLIENT_NOT_LOGINED, new TStage());
        if (player.Room != null)
            return m_proxy.AckCreateWaitRoom(remote, RmiContext.ReliableSend, (int)PK_RESULT.WAITROOM_ALREADY_JOINED, new TStage());
        player.Room = new Room { UID = ++m_lastStageUID };
        player.Room.Members.Add(player);
        Say("opens wait room " + player.Room.UID, player);
        return m_proxy.AckCreateWaitRoom(remote, RmiContext.ReliableSend, 0, RoomInfo(player.Room));
    }

    /// <summary>
    /// The player leaves a room it is alone in and joins the inviter's; every member hears of it, and
    /// the members make one P2P group.
    /// </summary>
    bool ReqJoinWaitRoom(HostID remote, RmiContext ctx, string invitorNickname, bool play)
    {
        Player player = Find(remote);
        Player invitor = Online(Gamer(invitorNickname));
        List<TCharacterElement> none = new List<TCharacterElement>();
        if (player == null)
            return m_proxy.AckJoinWaitRoom(remote, RmiContext.ReliableSend, (int)PK_RESULT.CLIENT_NOT_LOGINED, new TStage(), none);
        if (invitor == null || invitor.Room == null)
            return m_proxy.AckJoinWaitRoom(remote, RmiContext.ReliableSend, (int)PK_RESULT.WAITROOM_NOT_FOUND, new TStage(), none);
        Room room = invitor.Room;
        // A member coming back into a zone asks again for the room it is in (bPlay): it is answered.
        if (room == player.Room)
            return m_proxy.AckJoinWaitRoom(remote, RmiContext.ReliableSend, 0, RoomInfo(room), Members(room));
        if (player.Room != null && player.Room.Members.Count > 1)
            return m_proxy.AckJoinWaitRoom(remote, RmiContext.ReliableSend, (int)PK_RESULT.WAITROOM_ALREADY_JOINED, new TStage(), none);
        if (room.Members.Count >= RoomSize)
            return m_proxy.AckJoinWaitRoom(remote, RmiContext.ReliableSend, (int)PK_RESULT.PARTY_ERROR_PARTY_IS_FULL, new TStage(), none);
        if (invitor.Stage == null || invitor.Stage.Template.int_StageType != STAGE_TYPE.STAGE_TYPE_TOWN)
            return m_proxy.AckJoinWaitRoom(remote, RmiContext.ReliableSend, (int)PK_RESULT.PARTY_ERROR_PARTY_PLAYING_OTHER, new TStage(), none);
        player.Room = room;
        player.WaitStageTID = 0;
        room.Members.Add(player);
        Say("joins the room of " + room.Master.Nickname, player);
        foreach (Player member in room.Members)
            m_proxy.AckJoinWaitRoom(member.Host, RmiContext.ReliableSend, 0, RoomInfo(room), Members(room));
        // The members' P2P group, with each member's host, character and nickname as the client reads them.
        StringBuilder field = new StringBuilder(room.Members.Count.ToString());
        foreach (Player member in room.Members)
            field.Append("," + (int)member.Host + "," + member.Account.Game.Character.m_nCharSN + "," + member.Nickname);
        ByteArray custom = new ByteArray(Encoding.Unicode.GetBytes(field.ToString()));
        if (room.Group == HostID.HostID_None)
            room.Group = m_net.CreateP2PGroup(new[] { room.Master.Host, player.Host }, custom);
        else
            m_net.JoinP2PGroup(player.Host, room.Group, custom);
        return true;
    }

    /// <summary>The player leaves its room, or the master sends a member away.</summary>
    bool ReqLeaveWaitRoom(HostID remote, RmiContext ctx, string leaveNickname)
    {
        Player player = Find(remote);
        if (player == null || player.Room == null)
            return m_proxy.AckLeaveWaitRoom(remote, RmiContext.ReliableSend, (int)PK_RESULT.WAITROOM_NOT_FOUND, leaveNickname, 0);
        Player leaver = player.Room.Members.Find(member => member.Nickname == leaveNickname);
        if (leaver == null)
            return m_proxy.AckLeaveWaitRoom(remote, RmiContext.ReliableSend, (int)PK_RESULT.PARTY_ERROR_CANNOT_FOUND_USER, leaveNickname, 0);
        if (leaver != player && player != player.Room.Master)
            return m_proxy.AckLeaveWaitRoom(remote, RmiContext.ReliableSend, (int)PK_RESULT.STAGE_NOT_OWNER, leaveNickname, 0);
        LeaveRoom(leaver);
        return true;
    }

    /// <summary>Every member and the leaver hear of it; a room of one is no group, and the members left
    /// get the room as it is when its master has left.</summary>
    void LeaveRoom(Player leaver)
    {
        Room room = leaver.Room;
        Player master = room.Master;
        foreach (Player member in room.Members)
            m_proxy.AckLeaveWaitRoom(member.Host, RmiContext.ReliableSend, 0, leaver.Nickname, leaver.Character.m_ObjectData.m_nID);
        room.Members.Remove(leaver);
        leaver.Room = null;
        Say("leaves its room", leaver);
        if (room.Group != HostID.HostID_None)
            m_net.LeaveP2PGroup(leaver.Host, room.Group);
        if (room.Members.Count == 1 && room.Group != HostID.HostID_None)
        {
            m_net.DestroyP2PGroup(room.Group);
            room.Group = HostID.HostID_None;
        }
        if (room.Members.Count > 0 && master == leaver)
            foreach (Player member in room.Members)
                m_proxy.AckJoinWaitRoom(member.Host, RmiContext.ReliableSend, 0, RoomInfo(room), Members(room));
    }

    bool ReqGetWaitroomJoinerState(HostID remote, RmiContext ctx)
    {
        Player player = Find(remote);
        if (player == null || player.Room == null)
            return m_proxy.AckGetWaitroomJoinerState(remote, RmiContext.ReliableSend, (int)PK_RESULT.WAITROOM_NOT_FOUND, new List<TCharacterElement>());
        return m_proxy.AckGetWaitroomJoinerState(remote, RmiContext.ReliableSend, 0, Members(player.Room));
    }

    /// <summary>The friend hears of the invitation to the stage; the room is to play that stage.</summary>
    bool ReqWaitRoomInvite(HostID remote, RmiContext ctx, string friendNickname, sbyte jobID, int stageTID)
    {
        Player player = Find(remote);
        Player friend = Online(Gamer(friendNickname));
        Stage_BaseData stage = Stage_BaseDataManager.instance.GetTemplateData(stageTID);
        int code = 0;
        if (player == null || player.Room == null)
            code = (int)PK_RESULT.WAITROOM_NOT_FOUND;
        else if (stage == null)
            code = (int)PK_RESULT.STAGE_TEMPLATE_NOT_FOUND;
        else if (friend == null || friend == player)
            code = (int)PK_RESULT.PARTY_ERROR_CANNOT_FOUND_USER;
        else if (player.Room.Members.Count >= RoomSize)
            code = (int)PK_RESULT.PARTY_ERROR_PARTY_IS_FULL;
        else if (friend.Room != null && friend.Room.Members.Count > 1)
            code = (int)PK_RESULT.PARTY_ERROR_PARTY_PLAYING_OTHER;
        if (code != 0)
            return m_proxy.AckWaitRoomInvite(remote, RmiContext.ReliableSend, code, friendNickname);
        player.Room.StageTID = stageTID;
        Say("invites " + friendNickname + " to stage " + stageTID, player);
        m_proxy.NtcWaitRoomInvite(friend.Host, RmiContext.ReliableSend, player.Nickname, Index, stage.int_StartZoneTID, stageTID);
        return m_proxy.AckWaitRoomInvite(remote, RmiContext.ReliableSend, 0, friendNickname);
    }

    bool ReqDenyParty(HostID remote, RmiContext ctx, string requestNickname)
    {
        Player player = Find(remote);
        Player requester = Online(Gamer(requestNickname));
        if (player == null || requester == null)
            return m_proxy.AckDenyParty(remote, RmiContext.ReliableSend, (int)PK_RESULT.PARTY_ERROR_CANNOT_FOUND_USER);
        m_proxy.NtcDenyParty(requester.Host, RmiContext.ReliableSend, player.Nickname);
        return m_proxy.AckDenyParty(remote, RmiContext.ReliableSend, 0);
    }

    /// <summary>The players waiting for a party of the stage (the stand-in keeps no friend lists, so both lists are these).</summary>
    bool ReqPartyWaitList(HostID remote, RmiContext ctx, int stageTID, sbyte listType)
    {
        Player player = Find(remote);
        List<TCharacterElement> waiters = new List<TCharacterElement>();
        if (player == null)
            return m_proxy.AckPartyWaitList(remote, RmiContext.ReliableSend, (int)PK_RESULT.CLIENT_NOT_LOGINED, waiters, false);
        foreach (Player other in m_players.Values)
            if (other != player && other.WaitStageTID == stageTID)
                waiters.Add(Element(other));
        return m_proxy.AckPartyWaitList(remote, RmiContext.ReliableSend, 0, waiters, player.WaitStageTID == stageTID);
    }

    bool ReqAddPartyWait(HostID remote, RmiContext ctx, int stageTID)
    {
        Player player = Find(remote);
        if (player == null || Stage_BaseDataManager.instance.GetTemplateData(stageTID) == null)
            return m_proxy.AckAddPartyWait(remote, RmiContext.ReliableSend, (int)PK_RESULT.STAGE_TEMPLATE_NOT_FOUND);
        if (player.WaitStageTID != 0)
            return m_proxy.AckAddPartyWait(remote, RmiContext.ReliableSend, (int)PK_RESULT.PARTY_ERROR_FAIL_INSERT_WAITLIST);
        player.WaitStageTID = stageTID;
        return m_proxy.AckAddPartyWait(remote, RmiContext.ReliableSend, 0);
    }

    bool ReqDeletePartyWait(HostID remote, RmiContext ctx, int stageTID)
    {
        Player player = Find(remote);
        if (player == null || player.WaitStageTID != stageTID)
            return m_proxy.AckDeletePartyWait(remote, RmiContext.ReliableSend, (int)PK_RESULT.PARTY_ERROR_FAIL_DELETE_WAITLIST);
        player.WaitStageTID = 0;
        return m_proxy.AckDeletePartyWait(remote, RmiContext.ReliableSend, 0);
    }

    /// <summary>Someone waiting for a party of the stage, whom the client then invites.</summary>
    bool ReqQuickParty(HostID remote, RmiContext ctx, int stageTID)
    {
        Player player = Find(remote);
        foreach (Player other in m_players.Values)
            if (player != null && other != player && other.WaitStageTID == stageTID && (other.Room == null || other.Room.Members.Count == 1))
            {
                Say("finds " + other.Nickname + " for a quick party of stage " + stageTID, player);
                return m_proxy.AckQuickParty(remote, RmiContext.ReliableSend, 0, other.Nickname, other.Character.m_CharacterData.m_cJobID);
            }
        return m_proxy.AckQuickParty(remote, RmiContext.ReliableSend, (int)PK_RESULT.PARTY_ERROR_CANNOT_FIND_QUICK_PARTY, "", 0);
    }

    /// <summary>What the server does, on its console.</summary>
    static void Say(string what, Player player)
    {
        System.Console.WriteLine("[game] " + player.Nickname + " " + what);
    }
}
