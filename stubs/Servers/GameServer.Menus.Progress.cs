// Stand-in of the game's game server: achievements and quests (Quest_Base), attendance
// (Char_AttendBase), the weekly ranking, the options (coupons, profile picture, blocks, logout, leaving
// the game), the tutorials and the lobby's other requests. No coupon service or event page exists on
// this machine, so no coupon number is valid and no event button is shown.
using System;
using System.Collections.Generic;
using System.IO;
using Nettention.Proud;

partial class GameServer
{
    readonly List<Quest_BaseData> m_quests = new List<Quest_BaseData>();

    void RegisterProgress()
    {
        m_stub.ReqQuestList = ReqQuestList;
        m_stub.ReqAttendanceReward = ReqAttendanceReward;
        m_stub.ReqRemainTimeInitWeekScore = (remote, ctx) =>
            m_replies.AckRemainTimeInitWeekScore(remote, (int)(WeekStart(DateTime.Now).AddDays(7) - DateTime.Now).TotalSeconds);
        m_stub.ReqPrevWeekScore = ReqPrevWeekScore;
        m_stub.ReqUseCoupon = (remote, ctx, couponSN) =>
            m_proxy.AckUseCoupon(remote, RmiContext.ReliableSend, (int)PK_RESULT.HTTP_ERROR_1005_INVALID_COUPON_SN, 0, 0);
        m_stub.ReqUpdateProfilePicture = (remote, ctx, on) => Option(remote, c => c.m_bProfilePicture = on,
            (p, c) => m_proxy.AckUpdateProfilePicture(remote, RmiContext.ReliableSend, 0, p.Account.UserID, c.m_cPlatFormCode, p.Nickname, on));
        m_stub.ReqUpdatePresentBlock = (remote, ctx, on) => Option(remote, c => c.m_bPresentBlock = on,
            (p, c) => m_proxy.AckUpdatePresentBlock(remote, RmiContext.ReliableSend, 0, p.Account.UserID, c.m_cPlatFormCode, p.Nickname, on));
        m_stub.ReqUpdateMessageBlock = (remote, ctx, on) => Option(remote, c => c.m_bMessageBlock = on,
            (p, c) => m_replies.AckUpdateMessageBlock(remote, 0, p.Account.UserID, c.m_cPlatFormCode, p.Nickname, on));
        m_stub.ReqTutorialEnd = ReqTutorialEnd;
        m_stub.ReqLogout = (remote, ctx, type) =>
        {
            Console.WriteLine("[game] " + (Find(remote) != null ? Find(remote).Nickname : "host " + (int)remote) + " logs out");
            return m_proxy.AckLogout(remote, RmiContext.ReliableSend, 0);
        };
        m_stub.ReqKAKAO_Delete = ReqKAKAO_Delete;
        m_stub.ReqCheckReview = (remote, ctx) => Option(remote, c => c.m_cReview = 1,
            (p, c) => m_proxy.AckCheckReview(remote, RmiContext.ReliableSend, 0));
        m_stub.ReqBoast = (remote, ctx) =>
        {
            Player player = Menu(remote);
            Console.WriteLine("[game] " + (player != null ? player.Nickname + " boasts a week score of " + WeekScore(player.Account) : "a boast from no player"));
            return true;
        };
        m_stub.ReqEventWebViewButtonState = (remote, ctx) => m_proxy.AckEventWebViewButtonState(remote, RmiContext.ReliableSend, 0, false);
    }

    /// <summary>An option of the client data set, then answered.</summary>
    bool Option(HostID remote, Action<TClientData> set, Func<Player, TClientData, bool> answer)
    {
        Player player = Menu(remote);
        if (player == null)
            return false;
        set(player.Account.Game.Client.m_ClientData);
        return answer(player, player.Account.Game.Client.m_ClientData);
    }

    // ---------------- quests ----------------

    /// <summary>Quest_Base's rows, read with the row's own LoadData in the layout Quest_BaseDataManager reads.</summary>
    void LoadQuests(string file)
    {
        if (!File.Exists(file))
            return;
        using (BinaryReader reader = new BinaryReader(File.OpenRead(file)))
        {
            reader.ReadInt32();
            for (int count = reader.ReadInt32(); count > 0; count--)
            {
                Quest_BaseData quest = new Quest_BaseData();
                quest.LoadData(reader);
                m_quests.Add(quest);
            }
        }
    }

    Quest_BaseData Quest(int questTID)
    {
        return m_quests.Find(q => q.int_QuestTID == questTID);
    }

    /// <summary>The quests no other quest leads to: a new account's first ones.</summary>
    List<Quest_BaseData> FirstQuests()
    {
        return m_quests.FindAll(q => !m_quests.Exists(o => o.int_NextQuestTID01 == q.int_QuestTID
            || o.int_NextQuestTID02 == q.int_QuestTID || o.int_NextQuestTID03 == q.int_QuestTID));
    }

    /// <summary>The account's finished quests and running ones of the achievement screen's tab (UI type).</summary>
    bool ReqQuestList(HostID remote, RmiContext ctx, sbyte uiType)
    {
        Player player = Menu(remote);
        List<int> done = new List<int>();
        List<TQuest> running = new List<TQuest>();
        if (player == null)
            return m_proxy.AckQuestList(remote, RmiContext.ReliableSend, (int)PK_RESULT.CLIENT_NOT_LOGINED, uiType, done, running);
        MenuState state = Menus(player.Account);
        foreach (int questTID in state.QuestsDone)
            if (Quest(questTID) != null && Quest(questTID).int_QuestUIType == uiType)
                done.Add(questTID);
        foreach (TQuest quest in state.Quests.Values)
            if (Quest(quest.m_nQuestTID) != null && Quest(quest.m_nQuestTID).int_QuestUIType == uiType)
                running.Add(quest);
        return m_proxy.AckQuestList(remote, RmiContext.ReliableSend, 0, uiType, done, running);
    }

    /// <summary>
    /// Something a quest counts happened to the account (target: the mob, stage or item, -1 for
    /// none): running quests of that type and target (Quest_Base TaskTID, -1 for any) count it;
    /// one that reaches its TaskCount is done, gives its reward and opens its next quests. The
    /// player hears of it (NtcUpdateQuest, NtcNewQuest). Other parts of the server call this too.
    /// </summary>
    void QuestEvent(Account account, QUEST_TYPE type, int target, int count)
    {
        MenuState state = Menus(account);
        List<TQuest> updated = new List<TQuest>();
        List<TQuest> opened = new List<TQuest>();
        foreach (TQuest quest in new List<TQuest>(state.Quests.Values))
        {
            Quest_BaseData data = Quest(quest.m_nQuestTID);
            if (data == null || data.int_QuestType != (int)type || (data.int_TaskTID != -1 && data.int_TaskTID != target))
                continue;
            quest.m_sTaskCount = (short)Math.Min(quest.m_sTaskCount + count, data.int_TaskCount);
            updated.Add(quest);
            if (quest.m_sTaskCount < data.int_TaskCount)
                continue;
            quest.m_cQuestState = (sbyte)QUEST_STATE.DONE;
            state.Quests.Remove(quest.m_nQuestTID);
            state.QuestsDone.Add(quest.m_nQuestTID);
            Console.WriteLine("[game] " + account.Nickname + " finishes the quest " + data.text_QuestTitle);
            ItemTemplateData reward = ItemTemplateManager.instance.FindItemTemplate(data.int_RewardItemTID);
            if (reward != null)
                ToBag(Online(account), Give(account, reward, Math.Max(data.int_RewardItemTIDCount, 1)), ITEM_BUY_TYPE.NONE);
            foreach (int next in new[] { data.int_NextQuestTID01, data.int_NextQuestTID02, data.int_NextQuestTID03 })
                if (Quest(next) != null && !state.Quests.ContainsKey(next) && !state.QuestsDone.Contains(next))
                {
                    TQuest opening = new TQuest { m_nQuestTID = next, m_cQuestState = (sbyte)QUEST_STATE.RUN };
                    state.Quests.Add(next, opening);
                    opened.Add(opening);
                }
        }
        Player player = Online(account);
        if (player == null)
            return;
        if (updated.Count > 0)
            m_proxy.NtcUpdateQuest(player.Host, RmiContext.ReliableSend, updated);
        if (opened.Count > 0)
            m_proxy.NtcNewQuest(player.Host, RmiContext.ReliableSend, opened);
    }

    // ---------------- attendance ----------------

    /// <summary>The day's reward of Char_AttendBase's row 1, once a day (the login marks the day).</summary>
    bool ReqAttendanceReward(HostID remote, RmiContext ctx)
    {
        Player player = Menu(remote);
        TClientData client = player != null ? player.Account.Game.Client.m_ClientData : null;
        Character_AttendBase row = Character_AttendBaseManager.instance.GetTemplateListOfTID(1);
        int day = client != null ? client.m_cAttendanceDays : 0;
        int rewardTID = row == null || day < 1 || day > 7 ? -1 : (int)typeof(Character_AttendBase).GetField("int_KeyTID_0" + day).GetValue(row);
        int count = rewardTID == -1 ? 0 : (int)typeof(Character_AttendBase).GetField("int_KeyTIDValue_0" + day).GetValue(row);
        ItemTemplateData reward = ItemTemplateManager.instance.FindItemTemplate(rewardTID);
        int code = client == null || !client.m_bFirstAttendance ? (int)PK_RESULT.ATTEND_NOT_FIRST_CONNECT
            : reward == null ? (int)PK_RESULT.ATTEND_ERROR_TEMPLATE_NOT_FOUND
            : 0;
        if (code != 0)
            return m_replies.AckAttendanceReward(remote, code);
        client.m_bFirstAttendance = false;
        Console.WriteLine("[game] " + player.Nickname + " attends day " + day + ": " + count + " " + reward.text_ItemName);
        m_replies.AckAttendanceReward(remote, 0);
        ToBag(player, Give(player.Account, reward, count), ITEM_BUY_TYPE.NONE);
        return true;
    }

    // ---------------- ranking ----------------

    /// <summary>The week's start, where the week's scores go back to zero: Monday 00:00.</summary>
    static DateTime WeekStart(DateTime time)
    {
        return time.Date.AddDays(-(((int)time.DayOfWeek + 6) % 7));
    }

    /// <summary>
    /// The account's score this week: the best of its characters' week points (stage by stage), as the
    /// client reckons its own (RegistrationCharacterManager.GetMyRankingScore).
    /// </summary>
    int WeekScore(Account account)
    {
        RollWeek(account);
        return BestWeekPoint(account);
    }

    /// <summary>The best of the account's characters' week points, whatever the week.</summary>
    static int BestWeekPoint(Account account)
    {
        int score = 0;
        foreach (TCharacterTotalInfo character in account.Game.Client.m_vecCharacter)
            foreach (TPoint point in character.m_vecWeekPoint)
                score = Math.Max(score, point.m_nPoint);
        return score;
    }

    /// <summary>At a new week, this week's score becomes last week's (zero after a missed week) and the week points start over.</summary>
    void RollWeek(Account account)
    {
        MenuState state = Menus(account);
        DateTime week = WeekStart(DateTime.Now);
        if (state.Week == week)
            return;
        int score = BestWeekPoint(account);
        foreach (TCharacterTotalInfo character in account.Game.Client.m_vecCharacter)
            character.m_vecWeekPoint.Clear();
        state.PrevWeekScore = state.Week == week.AddDays(-7) ? score : 0;
        state.Week = week;
    }

    /// <summary>Last week's scores of the players named (the client sends its friends' nicknames) that play here.</summary>
    bool ReqPrevWeekScore(HostID remote, RmiContext ctx, List<string> nicknames)
    {
        List<TFriendScore> scores = new List<TFriendScore>();
        if (Menu(remote) == null)
            return m_proxy.AckPrevWeekScore(remote, RmiContext.ReliableSend, (int)PK_RESULT.CLIENT_NOT_LOGINED, scores);
        foreach (string nickname in nicknames)
        {
            Account account = Gamer(nickname);
            if (account == null)
                continue;
            RollWeek(account);
            scores.Add(new TFriendScore { m_strNickname = account.Nickname, m_nPoint = Menus(account).PrevWeekScore });
        }
        return m_proxy.AckPrevWeekScore(remote, RmiContext.ReliableSend, 0, scores);
    }

    // ---------------- tutorial and leaving ----------------

    /// <summary>A tutorial (TUTORIAL_TYPE) is done: its flag in the client data is set, once.</summary>
    bool ReqTutorialEnd(HostID remote, RmiContext ctx, int tutorialTID)
    {
        Player player = Menu(remote);
        TClientData client = player != null ? player.Account.Game.Client.m_ClientData : null;
        int index = tutorialTID - (int)TUTORIAL_TYPE.DUNGEON;
        if (client == null || index < 0 || index > TUTORIAL_TYPE.INVEN - TUTORIAL_TYPE.DUNGEON)
            return m_proxy.AckTutorialEnd(remote, RmiContext.ReliableSend, (int)PK_RESULT.TUTORIAL_ERROR_INVALID_TID, tutorialTID);
        string[] flags = { "m_cTutorialDungeon", "m_cTutorialReady", "m_cTutorialStore", "m_cTutorialSkill", "m_cTutorialInven" };
        System.Reflection.FieldInfo flag = typeof(TClientData).GetField(flags[index]);
        if ((sbyte)flag.GetValue(client) != 0)
            return m_proxy.AckTutorialEnd(remote, RmiContext.ReliableSend, (int)PK_RESULT.TUTORIAL_ERROR_ALEADY_SUCCESS, tutorialTID);
        flag.SetValue(client, (sbyte)1);
        Console.WriteLine("[game] " + player.Nickname + " ends the tutorial " + (TUTORIAL_TYPE)tutorialTID);
        return m_proxy.AckTutorialEnd(remote, RmiContext.ReliableSend, 0, tutorialTID);
    }

    /// <summary>The player leaves the game: its game state, friends and requests go; a later login starts anew.</summary>
    bool ReqKAKAO_Delete(HostID remote, RmiContext ctx)
    {
        Player player = Menu(remote);
        if (player == null)
            return m_proxy.AckKAKAO_Delete(remote, RmiContext.ReliableSend, (int)PK_RESULT.CLIENT_NOT_LOGINED);
        foreach (MenuState other in m_menus.Values)
        {
            other.Friends.Remove(player.Account);
            other.Requests.Remove(player.Account);
            other.HeartSent.Remove(player.Account);
        }
        m_menus.Remove(player.Account);
        player.Account.Game = null;
        Console.WriteLine("[game] " + player.Nickname + " leaves the game; its game data is deleted");
        return m_proxy.AckKAKAO_Delete(remote, RmiContext.ReliableSend, 0);
    }
}
