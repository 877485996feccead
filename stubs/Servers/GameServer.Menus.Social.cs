// Stand-in of the game's game server: the chat, friends, hearts, invitations and notes of the lobby
// menus, between the accounts this stand-in knows. A friend is seen with the client's SOCIAL_TYPE:
// AVAILABLE (none), REQUESTED (asked the viewer), ACCEPTED (asked by the viewer, not yet answered),
// CONFIRMED (friends).
using System;
using System.Collections.Generic;
using Nettention.Proud;

partial class GameServer
{
    /// <summary>The chat channels a player can pick.</summary>
    const int ChannelCount = 10;
    /// <summary>How often a heart may go to the same player.</summary>
    static readonly TimeSpan HeartInterval = TimeSpan.FromHours(1);
    /// <summary>How often the same friend may be invited.</summary>
    static readonly TimeSpan InviteInterval = TimeSpan.FromDays(30);
    /// <summary>How long a heart waits in the post.</summary>
    const int PostDays = 7;
    const int NotePage = 10;
    const int RecommendCount = 10;

    void RegisterSocial()
    {
        m_stub.ReqChannelNum = (remote, ctx) => Menu(remote) == null ? false
            : m_proxy.AckChannelNum(remote, RmiContext.ReliableSend, 0, Menus(Menu(remote).Account).Channel);
        m_stub.ReqChangeChannelNum = ReqChangeChannelNum;
        m_stub.ReqChat = ReqChat;
        m_stub.ReqCheat = (remote, ctx, text) =>
            m_proxy.AckChat(remote, RmiContext.ReliableSend, 0, "Server", text + " : unknown command", (byte)CHAT_TYPE.SYSTEM);
        m_stub.ReqFriendsInfoKaTok = ReqFriendsInfoKaTok;
        m_stub.ReqFriendsInfoBuddy = ReqFriendsInfoBuddy;
        m_stub.ReqRecommendBuddyList = ReqRecommendBuddyList;
        m_stub.ReqBuddyInformList = ReqBuddyInformList;
        m_stub.ReqSearchUser = ReqSearchUser;
        m_stub.ReqRequestBuddy = ReqRequestBuddy;
        m_stub.ReqAcceptBuddy = ReqAcceptBuddy;
        m_stub.ReqCancelBuddy = ReqCancelBuddy;
        m_stub.ReqDetailBuddy = ReqDetailBuddy;
        m_stub.ReqSendHeart = ReqSendHeart;
        m_stub.ReqHeartPostInfo = ReqHeartPostInfo;
        m_stub.ReqGetHeartToPost = ReqGetHeartToPost;
        m_stub.ReqGetAllHeartToPost = ReqGetAllHeartToPost;
        m_stub.ReqInValidFriendInfo = ReqInValidFriendInfo;
        m_stub.ReqInviteFriend = ReqInviteFriend;
        m_stub.ReqNoteList = ReqNoteList;
        m_stub.ReqReadNote = ReqReadNote;
        m_stub.ReqSendNewNote = ReqSendNewNote;
        m_stub.ReqDeleteNote = ReqDeleteNote;
        m_stub.ReqReceiveNoteItem = ReqReceiveNoteItem;
    }

    // ---------------- chat ----------------

    bool ReqChangeChannelNum(HostID remote, RmiContext ctx, int channel)
    {
        Player player = Menu(remote);
        if (player == null || channel < 1 || channel > ChannelCount)
            return m_proxy.AckChannelNum(remote, RmiContext.ReliableSend, (int)PK_RESULT.CHAT_ERROR_CANNOT_FIND_CHANNEL, channel);
        Menus(player.Account).Channel = channel;
        Console.WriteLine("[game] " + player.Nickname + " moves to chat channel " + channel);
        return m_proxy.AckChannelNum(remote, RmiContext.ReliableSend, 0, channel);
    }

    /// <summary>
    /// A line goes to those who hear its kind: the channel to everyone on the sender's channel, the
    /// friend line to the sender and its friends, the party line to the sender's stage, the GM line
    /// (from a GM account only) to everyone.
    /// </summary>
    bool ReqChat(HostID remote, RmiContext ctx, string text, byte chatType)
    {
        Player player = Menu(remote);
        if (player == null || (chatType == (byte)CHAT_TYPE.GM && player.Account.Game.Client.m_ClientData.m_cUserType != (sbyte)USER_TYPE.GM)
            || chatType < (byte)CHAT_TYPE.CHANNEL || chatType > (byte)CHAT_TYPE.GM)
            return m_proxy.AckChat(remote, RmiContext.ReliableSend, (int)PK_RESULT.CHAT_ERROR_CANNOT_FIND_CHANNEL, player != null ? player.Nickname : "", text, chatType);
        MenuState state = Menus(player.Account);
        List<HostID> hearers = new List<HostID>();
        foreach (Player other in m_players.Values)
            if (other.Account.Game != null && (other == player
                || (chatType == (byte)CHAT_TYPE.CHANNEL && Menus(other.Account).Channel == state.Channel)
                || (chatType == (byte)CHAT_TYPE.FRIEND && state.Friends.Contains(other.Account))
                || (chatType == (byte)CHAT_TYPE.PARTY && other.Stage != null && other.Stage == player.Stage)
                || chatType == (byte)CHAT_TYPE.GM))
                hearers.Add(other.Host);
        Console.WriteLine("[game] chat " + (CHAT_TYPE)chatType + " " + player.Nickname + ": " + text);
        return m_proxy.AckChat(hearers.ToArray(), RmiContext.ReliableSend, 0, player.Nickname, text, chatType);
    }

    // ---------------- friends ----------------

    /// <summary>How the viewer sees the account: the friend state, level, job, heart time, connection.</summary>
    TBuddy Buddy(Account account, Account viewer)
    {
        MenuState mine = Menus(account), theirs = Menus(viewer);
        TClientData client = account.Game.Client.m_ClientData;
        TCharacterTotalInfo character = account.Game.Character;
        DateTime sent;
        TBuddy buddy = new TBuddy();
        buddy.m_strUserID = account.UserID;
        buddy.m_strNickname = account.Nickname;
        buddy.m_cLevel = character != null ? character.m_CharacterDataEx.m_ObjectData.m_cLevel : (sbyte)0;
        buddy.m_cJobID = character != null ? character.m_CharacterDataEx.m_CharacterData.m_cJobID : (sbyte)0;
        buddy.m_cLastConnectDay = (sbyte)Math.Min((DateTime.Now.Date - mine.LastLogin.Date).Days, sbyte.MaxValue);
        buddy.m_cStatus = (sbyte)(mine.Friends.Contains(viewer) ? SOCIAL_TYPE.SOCIAL_TYPE_CONFIRMED
            : theirs.Requests.Contains(account) ? SOCIAL_TYPE.SOCIAL_TYPE_REQUESTED
            : mine.Requests.Contains(viewer) ? SOCIAL_TYPE.SOCIAL_TYPE_ACCEPTED : SOCIAL_TYPE.SOCIAL_TYPE_AVAILABLE);
        buddy.m_nRemainSendHeartTime = theirs.HeartSent.TryGetValue(account, out sent) ? Math.Max((int)(sent + HeartInterval - DateTime.UtcNow).TotalSeconds, 0) : 0;
        buddy.m_bIsConnect = Online(account) != null;
        buddy.m_bMessageBlock = client.m_bMessageBlock;
        buddy.m_nPoint = WeekScore(account);
        buddy.m_bProfilePicture = client.m_bProfilePicture;
        return buddy;
    }

    /// <summary>The texts of the Kakao messages the client sends its friends, by STRING_TYPE: {0} the
    /// friend (an invite: the sender), {1} the sender.</summary>
    static readonly string[] PushTexts = { "", "{1} sent {0} a heart.", "{1} beat {0}'s score!", "{0} invites you to play.", "{1} sent {0} a gift." };

    /// <summary>At login: the texts of the Kakao messages (NtcKAKAOPushString).</summary>
    void SendPushTexts(HostID remote)
    {
        List<TKAKAOPushString> texts = new List<TKAKAOPushString>();
        for (int i = 1; i < PushTexts.Length; i++)
            texts.Add(new TKAKAOPushString { m_cType = (sbyte)i, m_strTitle = "", m_strString = PushTexts[i] });
        m_proxy.NtcKAKAOPushString(remote, RmiContext.ReliableSend, texts);
    }

    /// <summary>The app friends (phone user ids) that play here, with their friend state.</summary>
    bool ReqFriendsInfoKaTok(HostID remote, RmiContext ctx, List<TKaTokFriend> appFriends)
    {
        Player player = Menu(remote);
        if (player == null)
            return m_proxy.AckFriendsInfoKaTok(remote, RmiContext.ReliableSend, (int)PK_RESULT.CLIENT_NOT_LOGINED, new List<TBuddy>());
        List<TBuddy> buddies = new List<TBuddy>();
        foreach (TKaTokFriend friend in appFriends)
        {
            Menus(player.Account).AppFriends.Add(friend.m_llUserID.ToString());
            Account account = m_accounts.Find(friend.m_llUserID.ToString());
            if (account != null && account != player.Account && account.Game != null && account.Nickname != "")
                buddies.Add(Buddy(account, player.Account));
        }
        return m_proxy.AckFriendsInfoKaTok(remote, RmiContext.ReliableSend, 0, buddies);
    }

    /// <summary>The friends made in the game that are not among the app friends.</summary>
    bool ReqFriendsInfoBuddy(HostID remote, RmiContext ctx)
    {
        Player player = Menu(remote);
        if (player == null)
            return m_proxy.AckFriendsInfoBuddy(remote, RmiContext.ReliableSend, (int)PK_RESULT.CLIENT_NOT_LOGINED, new List<TBuddy>());
        MenuState state = Menus(player.Account);
        List<TBuddy> buddies = new List<TBuddy>();
        foreach (Account friend in state.Friends)
            if (!state.AppFriends.Contains(friend.UserID))
                buddies.Add(Buddy(friend, player.Account));
        return m_proxy.AckFriendsInfoBuddy(remote, RmiContext.ReliableSend, 0, buddies);
    }

    /// <summary>Players of this server the account has no friend state with, those online first.</summary>
    bool ReqRecommendBuddyList(HostID remote, RmiContext ctx)
    {
        Player player = Menu(remote);
        if (player == null)
            return m_proxy.AckRecommendBuddyList(remote, RmiContext.ReliableSend, (int)PK_RESULT.CLIENT_NOT_LOGINED, new List<TBuddy>());
        List<TBuddy> buddies = new List<TBuddy>();
        foreach (Account account in m_menus.Keys)
            if (account != player.Account && account.Game != null && account.Nickname != "")
            {
                TBuddy buddy = Buddy(account, player.Account);
                if (buddy.m_cStatus == (sbyte)SOCIAL_TYPE.SOCIAL_TYPE_AVAILABLE)
                    buddies.Add(buddy);
            }
        buddies.Sort((a, b) => b.m_bIsConnect.CompareTo(a.m_bIsConnect));
        return m_proxy.AckRecommendBuddyList(remote, RmiContext.ReliableSend, 0, buddies.GetRange(0, Math.Min(buddies.Count, RecommendCount)));
    }

    /// <summary>The players who asked to be friends, waiting for an answer.</summary>
    bool ReqBuddyInformList(HostID remote, RmiContext ctx)
    {
        Player player = Menu(remote);
        if (player == null)
            return m_proxy.AckBuddyInformList(remote, RmiContext.ReliableSend, (int)PK_RESULT.DB_ERROR_LOAD_BUDDYINFORMLIST, new List<TBuddy>());
        List<TBuddy> buddies = new List<TBuddy>();
        foreach (Account asker in Menus(player.Account).Requests)
            if (asker.Game != null)
                buddies.Add(Buddy(asker, player.Account));
        return m_proxy.AckBuddyInformList(remote, RmiContext.ReliableSend, 0, buddies);
    }

    bool ReqSearchUser(HostID remote, RmiContext ctx, string nickname)
    {
        Player player = Menu(remote);
        Account found = Gamer(nickname);
        if (player == null || found == null)
            return m_proxy.AckSearchUser(remote, RmiContext.ReliableSend, (int)PK_RESULT.BUDDY_ERROR_NO_USER, new TBuddy());
        return m_proxy.AckSearchUser(remote, RmiContext.ReliableSend, 0, Buddy(found, player.Account));
    }

    /// <summary>Asks the player to be a friend; it hears of it at once when online (NtcRequestBuddy).</summary>
    bool ReqRequestBuddy(HostID remote, RmiContext ctx, string nickname)
    {
        Player player = Menu(remote);
        Account target = Gamer(nickname);
        int code = player == null || target == null ? (int)PK_RESULT.BUDDY_ERROR_NO_USER
            : target == player.Account ? (int)PK_RESULT.RECOMMEND_CANNOT_ME
            : Buddy(target, player.Account).m_cStatus != (sbyte)SOCIAL_TYPE.SOCIAL_TYPE_AVAILABLE ? (int)PK_RESULT.BUDDY_ERROR_CANNOT_GET_BUDDY
            : 0;
        if (code != 0)
            return m_proxy.AckRequestBuddy(remote, RmiContext.ReliableSend, code, new TBuddy { m_strNickname = nickname, m_strUserID = "" });
        Menus(target).Requests.Add(player.Account);
        Console.WriteLine("[game] " + player.Nickname + " asks " + target.Nickname + " to be friends");
        m_proxy.AckRequestBuddy(remote, RmiContext.ReliableSend, 0, Buddy(target, player.Account));
        Player other = Online(target);
        if (other != null)
            m_proxy.NtcRequestBuddy(other.Host, RmiContext.ReliableSend, Buddy(player.Account, target));
        return true;
    }

    /// <summary>Accepts a player's request: both are friends, and the asker hears of it (NtcAcceptBuddy).</summary>
    bool ReqAcceptBuddy(HostID remote, RmiContext ctx, string nickname)
    {
        Player player = Menu(remote);
        Account asker = Gamer(nickname);
        if (player == null || asker == null || !Menus(player.Account).Requests.Remove(asker))
            return m_proxy.AckAcceptBuddy(remote, RmiContext.ReliableSend, (int)PK_RESULT.BUDDY_ERROR_CANNOT_GET_BUDDY, new TBuddy { m_strNickname = nickname, m_strUserID = "" });
        Menus(player.Account).Friends.Add(asker);
        Menus(asker).Friends.Add(player.Account);
        Console.WriteLine("[game] " + player.Nickname + " and " + asker.Nickname + " are friends");
        m_proxy.AckAcceptBuddy(remote, RmiContext.ReliableSend, 0, Buddy(asker, player.Account));
        Player other = Online(asker);
        if (other != null)
            m_proxy.NtcAcceptBuddy(other.Host, RmiContext.ReliableSend, Buddy(player.Account, asker));
        QuestEvent(player.Account, QUEST_TYPE.JOIN_BUDDY, -1, 1);
        QuestEvent(asker, QUEST_TYPE.JOIN_BUDDY, -1, 1);
        return true;
    }

    /// <summary>Ends a friendship (the other hears of it: NtcCancelBuddy) or takes back an unanswered request.</summary>
    bool ReqCancelBuddy(HostID remote, RmiContext ctx, string nickname)
    {
        Player player = Menu(remote);
        Account other = Gamer(nickname);
        if (player == null || other == null)
            return m_proxy.AckCancelBuddy(remote, RmiContext.ReliableSend, (int)PK_RESULT.BUDDY_ERROR_NO_USER);
        if (Menus(player.Account).Friends.Remove(other))
        {
            Menus(other).Friends.Remove(player.Account);
            Player online = Online(other);
            if (online != null)
                m_proxy.NtcCancelBuddy(online.Host, RmiContext.ReliableSend, player.Nickname);
        }
        else if (!Menus(other).Requests.Remove(player.Account))
            return m_proxy.AckCancelBuddy(remote, RmiContext.ReliableSend, (int)PK_RESULT.BUDDY_ERROR_CANNOT_CANCEL_FRIEND);
        return m_proxy.AckCancelBuddy(remote, RmiContext.ReliableSend, 0);
    }

    /// <summary>A player's equipment (of the asked job's character), friend count and present block.</summary>
    bool ReqDetailBuddy(HostID remote, RmiContext ctx, string nickname, sbyte jobID)
    {
        Account other = Gamer(nickname);
        TCharacterTotalInfo character = null;
        if (other != null)
            foreach (TCharacterTotalInfo c in other.Game.Client.m_vecCharacter)
                if (c.m_CharacterDataEx.m_CharacterData.m_cJobID == jobID)
                    character = c;
        if (Menu(remote) == null || character == null)
            return m_proxy.AckDetailBuddy(remote, RmiContext.ReliableSend, (int)PK_RESULT.BUDDY_ERROR_NO_USER, new List<TItem>(), 0, false);
        return m_proxy.AckDetailBuddy(remote, RmiContext.ReliableSend, 0, character.m_vecEquipItem, Menus(other).Friends.Count,
            other.Game.Client.m_ClientData.m_bPresentBlock);
    }

    // ---------------- hearts ----------------

    /// <summary>A heart to a player's post, once an interval for each receiver; a receiver who blocks presents refuses it.</summary>
    bool ReqSendHeart(HostID remote, RmiContext ctx, string nickname, sbyte heartType)
    {
        Player player = Menu(remote);
        Account target = Gamer(nickname);
        MenuState state = player != null ? Menus(player.Account) : null;
        DateTime sent;
        int code = player == null || target == null || target == player.Account ? (int)PK_RESULT.BUDDY_ERROR_NO_USER
            : state.HeartSent.TryGetValue(target, out sent) && sent + HeartInterval > DateTime.UtcNow ? (int)PK_RESULT.HEART_ERROR_CANNOT_SEND_BY_TIME
            : target.Game.Client.m_ClientData.m_bPresentBlock ? (int)PK_RESULT.FRIEND_DENY_PRESENT
            : 0;
        if (code != 0)
            return m_replies.AckSendHeart(remote, code, nickname, 0);
        state.HeartSent[target] = DateTime.UtcNow;
        MenuState theirs = Menus(target);
        theirs.Post.Add(new THeartPostInfo { m_llHeartUUID = NewMenuUID(), m_strSendNick = player.Nickname, m_cRemainDay = PostDays, m_cHeartType = heartType });
        theirs.PostTimes.Add(DateTime.UtcNow);
        TClientData client = target.Game.Client.m_ClientData;
        client.m_sPostHeartNum = (short)theirs.Post.Count;
        Player other = Online(target);
        if (other != null)
            m_proxy.NtcUpdateParamIntValue1(other.Host, RmiContext.ReliableSend, (short)UPDATE_PARAM_ID.ID_POSTHEART, client.m_sPostHeartNum);
        Console.WriteLine("[game] " + player.Nickname + " sends a heart to " + target.Nickname);
        m_replies.AckSendHeart(remote, 0, nickname, (int)HeartInterval.TotalSeconds);
        QuestEvent(player.Account, QUEST_TYPE.SEND_HEART, -1, 1);
        return true;
    }

    /// <summary>The hearts in the post, those past their days taken out.</summary>
    List<THeartPostInfo> Post(Account account)
    {
        MenuState state = Menus(account);
        for (int i = state.Post.Count - 1; i >= 0; i--)
        {
            int left = PostDays - (DateTime.UtcNow - state.PostTimes[i]).Days;
            state.Post[i].m_cRemainDay = (sbyte)left;
            if (left <= 0)
            {
                state.Post.RemoveAt(i);
                state.PostTimes.RemoveAt(i);
            }
        }
        account.Game.Client.m_ClientData.m_sPostHeartNum = (short)state.Post.Count;
        return state.Post;
    }

    bool ReqHeartPostInfo(HostID remote, RmiContext ctx)
    {
        Player player = Menu(remote);
        if (player == null)
            return m_replies.AckHeartPostInfo(remote, (int)PK_RESULT.DB_ERROR_LOAD_HEARTPOST, new List<THeartPostInfo>());
        return m_replies.AckHeartPostInfo(remote, 0, Post(player.Account));
    }

    /// <summary>Takes hearts from the post into the account's hearts; the post's new count and the hearts (NtcStartHeart) are told.</summary>
    void TakeHearts(Player player, List<THeartPostInfo> taken)
    {
        MenuState state = Menus(player.Account);
        foreach (THeartPostInfo heart in taken)
        {
            int i = state.Post.IndexOf(heart);
            state.Post.RemoveAt(i);
            state.PostTimes.RemoveAt(i);
        }
        TClientData client = player.Account.Game.Client.m_ClientData;
        client.m_sPostHeartNum = (short)state.Post.Count;
        client.m_sHeart += (short)taken.Count;
        m_proxy.NtcUpdateParamIntValue1(player.Host, RmiContext.ReliableSend, (short)UPDATE_PARAM_ID.ID_POSTHEART, client.m_sPostHeartNum);
        m_proxy.NtcStartHeart(player.Host, RmiContext.ReliableSend, client.m_nRemainAddHeartTime, client.m_sHeart);
    }

    bool ReqGetHeartToPost(HostID remote, RmiContext ctx, long heartUUID, sbyte heartType)
    {
        Player player = Menu(remote);
        THeartPostInfo heart = player != null ? Post(player.Account).Find(h => h.m_llHeartUUID == heartUUID) : null;
        if (heart == null)
            return m_replies.AckGetHeartToPost(remote, (int)PK_RESULT.HEART_ERROR_INVALID_HEARTUUID, heartUUID);
        m_replies.AckGetHeartToPost(remote, 0, heartUUID);
        TakeHearts(player, new List<THeartPostInfo> { heart });
        return true;
    }

    bool ReqGetAllHeartToPost(HostID remote, RmiContext ctx)
    {
        Player player = Menu(remote);
        List<THeartPostInfo> post = player != null ? new List<THeartPostInfo>(Post(player.Account)) : null;
        if (post == null || post.Count == 0)
            return m_replies.AckGetAllHeartToPost(remote, (int)PK_RESULT.HEART_ERROR_NO_HEART_IN_POST);
        m_replies.AckGetAllHeartToPost(remote, 0);
        TakeHearts(player, post);
        return true;
    }

    // ---------------- invitations ----------------

    /// <summary>The user ids the account invited within the invitation interval, who cannot be invited again yet.</summary>
    bool ReqInValidFriendInfo(HostID remote, RmiContext ctx)
    {
        Player player = Menu(remote);
        if (player == null)
            return m_replies.AckInValidFriendInfo(remote, (int)PK_RESULT.DB_ERROR_LOAD_INVALID_FRIEND, new List<string>());
        List<string> invited = new List<string>();
        foreach (KeyValuePair<string, DateTime> invite in Menus(player.Account).Invited)
            if (invite.Value + InviteInterval > DateTime.UtcNow)
                invited.Add(invite.Key);
        return m_replies.AckInValidFriendInfo(remote, 0, invited);
    }

    bool ReqInviteFriend(HostID remote, RmiContext ctx, string userID)
    {
        Player player = Menu(remote);
        MenuState state = player != null ? Menus(player.Account) : null;
        DateTime invited;
        if (player == null || (state.Invited.TryGetValue(userID, out invited) && invited + InviteInterval > DateTime.UtcNow))
            return m_replies.AckInviteFriend(remote, (int)PK_RESULT.HEART_ERROR_CANNOT_INVITE_BY_TIME, userID, 0);
        state.Invited[userID] = DateTime.UtcNow;
        Console.WriteLine("[game] " + player.Nickname + " invites Kakao friend " + userID);
        TClientData client = player.Account.Game.Client.m_ClientData;
        client.m_nInviteNum++;
        // the day's invitations, which the client counts down from its 20 a day (FriendJoin)
        client.m_cRemainInviteNumToday = 0;
        foreach (DateTime time in state.Invited.Values)
            if (time.ToLocalTime().Date == DateTime.Today)
                client.m_cRemainInviteNumToday++;
        m_proxy.NtcUpdateParamIntValue1(remote, RmiContext.ReliableSend, (short)UPDATE_PARAM_ID.ID_INVITENUM, client.m_nInviteNum);
        QuestEvent(player.Account, QUEST_TYPE.INVITATION_KATOK, -1, 1);
        return m_replies.AckInviteFriend(remote, 0, userID, client.m_cRemainInviteNumToday);
    }

    // ---------------- notes ----------------

    /// <summary>A page of the account's notes, newest first.</summary>
    bool ReqNoteList(HostID remote, RmiContext ctx, sbyte page)
    {
        Player player = Menu(remote);
        if (player == null || page < 0)
            return m_proxy.AckNoteList(remote, RmiContext.ReliableSend, (int)PK_RESULT.NOTE_ERROR_INVALID_USER, page, new List<TNote>());
        List<TNote> notes = Menus(player.Account).Notes;
        int first = Math.Min(page * NotePage, notes.Count);
        return m_proxy.AckNoteList(remote, RmiContext.ReliableSend, 0, page, notes.GetRange(first, Math.Min(NotePage, notes.Count - first)));
    }

    TNote Note(HostID remote, long noteIndex)
    {
        Player player = Menu(remote);
        return player != null ? Menus(player.Account).Notes.Find(n => n.m_llNoteIndex == noteIndex) : null;
    }

    /// <summary>The note is read (the client shows unread notes with m_bReadState set); nothing is answered.</summary>
    bool ReqReadNote(HostID remote, RmiContext ctx, long noteIndex)
    {
        TNote note = Note(remote, noteIndex);
        if (note != null)
            note.m_bReadState = false;
        return true;
    }

    /// <summary>A note from a player to a player; the receiver hears of it when online (NtcCheckNewNote).</summary>
    bool ReqSendNewNote(HostID remote, RmiContext ctx, string nickname, string message)
    {
        Player player = Menu(remote);
        Account target = Gamer(nickname);
        if (player == null || target == null || target == player.Account)
            return m_proxy.AckSendNewNote(remote, RmiContext.ReliableSend, (int)PK_RESULT.NOTE_ERROR_INVALID_USER, nickname);
        TNote note = new TNote();
        note.Init();
        note.m_llNoteIndex = NewMenuUID();
        note.m_strSendUserNick = player.Nickname;
        note.m_cSendUserType = 1;
        note.m_strSendTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm");
        note.m_bReadState = true;
        note.m_strSendMessage = message ?? "";
        Menus(target).Notes.Insert(0, note);
        Console.WriteLine("[game] " + player.Nickname + " sends a note to " + target.Nickname + ": " + message);
        m_proxy.AckSendNewNote(remote, RmiContext.ReliableSend, 0, nickname);
        Player other = Online(target);
        if (other != null)
            m_proxy.NtcCheckNewNote(other.Host, RmiContext.ReliableSend, note.m_cSendUserType, note.m_nItemTID);
        QuestEvent(player.Account, QUEST_TYPE.SEND_NOTE, -1, 1);
        return true;
    }

    bool ReqDeleteNote(HostID remote, RmiContext ctx, long noteIndex)
    {
        TNote note = Note(remote, noteIndex);
        int code = note == null ? (int)PK_RESULT.NOTE_ERROR_INVALID_NOTEINDEX
            : note.m_nItemTID > 0 && note.m_bItemReceiveState ? (int)PK_RESULT.NOTE_ERROR_DELETE_FAIL_REMAIN_ITEM
            : 0;
        if (code == 0)
            Menus(Menu(remote).Account).Notes.Remove(note);
        return m_proxy.AckDeleteNote(remote, RmiContext.ReliableSend, code, noteIndex);
    }

    /// <summary>The item a note carries goes to the account (the bag or its currency), once.</summary>
    bool ReqReceiveNoteItem(HostID remote, RmiContext ctx, long noteIndex)
    {
        TNote note = Note(remote, noteIndex);
        ItemTemplateData template = note != null ? ItemTemplateManager.instance.FindItemTemplate(note.m_nItemTID) : null;
        int code = note == null ? (int)PK_RESULT.NOTE_ERROR_INVALID_NOTEINDEX
            : template == null ? (int)PK_RESULT.NOTE_ERROR_INVALID_NOTE_ITEM
            : !note.m_bItemReceiveState ? (int)PK_RESULT.NOTE_ERROR_ALREADY_RECEIVE_NOTE_ITEM
            : note.m_nItemCount < 1 ? (int)PK_RESULT.NOTE_ERROR_INVALID_NOTE_ITEM_COUNT
            : 0;
        if (code != 0)
            return m_proxy.AckReceiveNoteItem(remote, RmiContext.ReliableSend, code, noteIndex, new TItem());
        Player player = Menu(remote);
        note.m_bItemReceiveState = false;
        List<TItem> items = Give(player.Account, template, note.m_nItemCount);
        m_proxy.AckReceiveNoteItem(remote, RmiContext.ReliableSend, 0, noteIndex,
            new TItem { m_nItemTemplateID = template.int_ItemTID, m_sItemCount = (short)note.m_nItemCount, m_cItemGrade = (sbyte)template.int_ItemGrade });
        ToBag(player, items, ITEM_BUY_TYPE.NONE);
        return true;
    }
}
