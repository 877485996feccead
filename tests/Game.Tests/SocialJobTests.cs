// The social jobs (15 chat, 16 friends, 17 notes and heart posts), from the start's own
// scenes: the player "Tom" is logged in where the login scene would and brought into the town by the
// game server stand-in (in-process), and taps the lobby's screens as a player does; the second player,
// "Ann", is a plain connection with the project's own RMI classes on the same server.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using Nettention.Proud;
using UnityEngine;
using Xunit;

[Collection("engine")]
public class SocialJobTests : TownJobTest
{
    /// <summary>
    /// Ann's client is driven only by the FrameMove call in Frame.
    /// </summary>
    readonly NetClient m_ann = new NetClient { UseNetworkerThread = false };
    readonly GameProxy m_annSends = new GameProxy();
    readonly Game2Client.Stub m_annHears = new Game2Client.Stub();
    /// <summary>
    /// The phone's users file is saved when the test is built and restored in Dispose, and the
    /// friend list is emptied there.
    /// </summary>
    readonly string m_usersFile = Phone.UsersFile;

    public override void Dispose()
    {
        m_ann.Disconnect();
        Phone.UsersFile = m_usersFile;
        Phone.Friends = new string[0];
        base.Dispose();
    }

    protected override void Frame()
    {
        Engine.RunFrame();
        // m_game is null before the login scene starts the server, so it is pumped only once it
        // exists.
        if (m_game != null) m_game.FrameMove();
        m_ann.FrameMove();
        Thread.Sleep(1);
    }

    /// <summary>The start up to its login scene; Ann logged in, then Tom brought into the town.</summary>
    void IntoTheTown()
    {
        ToTheLogin(new GameData(Patch));
        Account ann = SignIn("ann", "Ann");
        m_ann.AttachProxy(m_annSends);
        m_ann.AttachStub(m_annHears);
        bool loaded = false;
        m_annHears.AckLoadClientInfo = (r, c, code, info) => loaded = code == 0;
        m_ann.Connect(new NetConnectionParam { serverIP = "127.0.0.1", serverPort = (ushort)m_game.Port });
        // ReqLogin is sent only once Ann's connection has a host ID.
        RunUntil(() => m_ann.LocalHostID != HostID.HostID_None);
        m_annSends.ReqLogin(HostID.HostID_Server, RmiContext.ReliableSend, "ann", 7, "Ann", ann.LoginKey);
        // The wait lasts until Ann's client info loads with code 0, so she is fully on the server
        // before Tom logs in.
        RunUntil(() => loaded);

        LogIn("tom", SignIn("tom", "Tom"));
        UntilTheLobby();
    }

    void Tap(string path)
    {
        GameObject go = GameObject.Find(path);
        // The path is the failure message, so a missing object names itself.
        Assert.True(go != null, path);
        UICamera.Click(go);
        // One frame runs after the click so its handlers act before the next step.
        Engine.RunFrame();
    }

    /// <summary>Types into the selected input, as the keyboard does, and presses Enter.</summary>
    void Type(string text)
    {
        InputDevice.SetFrame(new KeyCode[0], text + "\n");
        Engine.RunFrame();
        // The text and Enter last one frame only, and clearing them keeps the next frame from
        // typing them again.
        InputDevice.SetFrame(new KeyCode[0], "");
    }

    static string Label(string path)
    {
        GameObject go = GameObject.Find(path);
        // A missing object gives null, which lets RunUntil keep waiting for it.
        return go != null ? go.GetComponent<UILabel>().text : null;
    }

    [Fact]
    public void TheChatWindowSendsALineWithItsBadWordMaskedAndShowsTheOtherPlayersLine()
    {
        IntoTheTown();
        List<string> annHeard = new List<string>();
        m_annHears.AckChat = (r, c, code, sender, text, type) => { annHeard.Add(sender + ": " + text); return true; };

        Tap("LobbyChatBtn/ClickOpenChattingWindow");
        // The channel label reading "1" shows that the window is open.
        RunUntil(() => Label("MainChatWindow/pChannelNumber") == "1");
        Tap("MainChatWindow/ClickInputCollider");
        Type("hello you idiot");
        RunUntil(() => annHeard.Count == 1);
        // Ann hears the masked line, and the same text must show in Tom's own window.
        Assert.Equal("Tom: hello you ****", annHeard[0]);

        m_annSends.ReqChat(HostID.HostID_Server, RmiContext.ReliableSend, "hi Tom", (byte)CHAT_TYPE.CHANNEL);
        RunUntil(() => Label("MainChatWindow/TextList/Label").Contains("[Ann]  hi Tom"));
        Assert.Contains("[Tom]  hello you ****", Label("MainChatWindow/TextList/Label"));
    }

    [Fact]
    public void AChatLineOf35CharactersIsCutTo30OnTheKeyboardAndSentAndShownSo()
    {
        IntoTheTown();
        string annHeard = null;
        m_annHears.AckChat = (r, c, code, sender, text, type) => { annHeard = sender + ": " + text; return true; };

        Tap("LobbyChatBtn/ClickOpenChattingWindow");
        RunUntil(() => Label("MainChatWindow/pChannelNumber") == "1");
        Tap("MainChatWindow/ClickInputCollider");
        // The first 30 characters are "a line of 35 characters, cut t", and that cut line is what
        // both Tom's window and Ann receive.
        Type("a line of 35 characters, cut to 30.");
        RunUntil(() => Label("MainChatWindow/TextList/Label").EndsWith("[Tom]  a line of 35 characters, cut t") && annHeard != null);
        Assert.Equal("Tom: a line of 35 characters, cut t", annHeard);
    }

    [Fact]
    public void ARequestIsAcceptedInTheFriendWindowAndTheFriendGetsAHeartAndShowsHisDetail()
    {
        IntoTheTown();
        bool asked = false, accepted = false;
        // asked waits for Ann's request to be acknowledged with code 0, and accepted waits for
        // Tom's acceptance to reach her.
        m_annHears.AckRequestBuddy = (r, c, code, buddy) => asked = code == 0;
        m_annHears.NtcAcceptBuddy = (r, c, buddy) => accepted = buddy.m_strNickname == "Tom";
        m_annSends.ReqRequestBuddy(HostID.HostID_Server, RmiContext.ReliableSend, "Tom");
        // Ann's request comes on her own connection: a window opened before the server has it lists her
        // among the players to ask (its first list), in a row labelled as the request's.
        RunUntil(() => asked);

        Tap("GUIBottomMenuBar/FriendJoinSelect");
        Tap("FriendJoinSelect/ClickKaTokFriend");
        Tap("FriendAlarm/InvalidFriends");
        RunUntil(() => Label("FriendAlarmInfo(Clone)/FriendLvName") == "Lv1 Ann");
        Tap("FriendAlarmInfo(Clone)/Friend_BtnMsg");
        Tap("MessageBox_TWO_BTN/OK");
        RunUntil(() => accepted);
        Tap("FriendAlarm/Close");
        // The friend row's name carries a colour code around the level.
        RunUntil(() => Label("RankInfo(Clone)/NickName") == "[6AF246]Lv1 [-]Ann");

        Tap("RankInfo(Clone)/HeartBtnMessage");
        Tap("MessageBox_TWO_BTN/OK");
        // This checks the server-side account: Ann's post holds one heart from Tom.
        RunUntil(() => m_accounts.Find("ann").Game.Client.m_ClientData.m_sPostHeartNum == 1);
        Tap("RankInfo(Clone)");
        RunUntil(() => Label("CharInfo_Friend/FriendNum_Label") == "1 / 3");
        Assert.Equal("Lv. 1 [FFFFFF]Ann[-]", Label("CharInfo_Friend/Lv_Name_Label"));
    }

    [Fact]
    public void AKakaoFriendWithoutTheGameIsInvitedAndMovesToTheInvitedList()
    {
        // the phone's Kakao friend without the game
        Phone.UsersFile = Path.Combine(DataDir, "users.txt");
        Phone.Friends = new[] { "Carol" };
        IntoTheTown();
        // what the sign-in leaves: the Kakao login, the phone's answers going to AndroidEventMgr
        ClientGameDefine.instance.m_bKaTokLogin = true;
        // The Kakao answer handler is bound by method name onto AndroidEventMgr, and
        // CreateDelegate throws if no matching method exists.
        AndroidManager.instance.onKakaoReqComplete = (AndroidManager.KakaoRequestComplete)Delegate.CreateDelegate(
            typeof(AndroidManager.KakaoRequestComplete), AndroidEventMgr.instance, "onKakaoComplete");

        Tap("GUIBottomMenuBar/ClickFriendJoin");
        RunUntil(() => Label("FriendJoinInfo(Clone)/NickName") == "Carol");
        Tap("FriendJoinInfo(Clone)/BtnMessage");
        Tap("MessageBox_TWO_BTN/OK");
        RunUntil(() => GameObject.Find("FriendJoinInfo2(Clone)") != null);
        Assert.Equal("Carol", Label("FriendJoinInfo2(Clone)/NickName"));
        // The server-side account must count the invite.
        Assert.Equal(1, m_accounts.Find("tom").Game.Client.m_ClientData.m_nInviteNum);
        RunUntil(() => Label("FriendJoinGift/InviteCount") == "Friends invited: 1");
    }

    [Fact]
    public void ANoteIsListedReadAnsweredAndDeletedAndAHeartIsTakenFromThePost()
    {
        IntoTheTown();
        m_annSends.ReqSendNewNote(HostID.HostID_Server, RmiContext.ReliableSend, "Tom", "see you");
        m_annSends.ReqSendHeart(HostID.HostID_Server, RmiContext.ReliableSend, "Tom", (sbyte)PRESENT_TYPE.HEART);
        // PostCount reads "1" here and "0" once the heart is taken.
        RunUntil(() => Label("GUIBottomMenuBar/PostCount") == "1");

        Tap("GUILobbyBase/ClickNoteBtn");
        RunUntil(() => Label("NoteInfo(Clone)/Message") == "see you");
        Tap("NoteInfo(Clone)");
        Assert.Equal("see you", Label("NoteDetailInfo/UserDetails/UserDetailMsg"));
        bool answered = false;
        // Ann hears the reply as NtcCheckNewNote.
        m_annHears.NtcCheckNewNote = (r, c, type, item) => answered = true;
        Tap("LeftBtn_Hidden/Click_DetailLeft");
        Assert.Equal("Ann", GameObject.Find("NoteSend/NickNameInput").GetComponent<UIInput>().text);
        // The message input is selected by hand, so the typed text goes there and not to the
        // nickname field.
        UICamera.selectedObject = GameObject.Find("NoteSend/SendMsgInput");
        Type("thanks");
        Tap("NoteSend/Click_MsgSend");
        // The wait needs both Ann's notice and the one-button box that closes the send.
        RunUntil(() => answered && GameObject.Find("MessageBox_ONE_BTN/OK") != null);
        Tap("MessageBox_ONE_BTN/OK");
        RunUntil(() => GameObject.Find("NoteInfo(Clone)") != null);
        Tap("NoteInfo(Clone)");
        Tap("NoteDetailInfo/Click_Delete");
        Tap("MessageBox_TWO_BTN/OK");
        RunUntil(() => GameObject.Find("NoteInfo(Clone)") == null);

        Tap("GUIBottomMenuBar/ClickLetter");
        RunUntil(() => Label("PostInfo(Clone)/NickName") == "Ann");
        Tap("PostInfo(Clone)");
        RunUntil(() => Label("HUDMyMiniInfo/MyHeart") == "1" && Label("GUIBottomMenuBar/PostCount") == "0");
    }
}
