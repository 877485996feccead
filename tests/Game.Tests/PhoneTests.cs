// The phone side: the session check shows the Kakao panel on a data folder never signed in, its button
// signs in and the gate gets ReqFirstLoginKaTok with the phone's user; a later start on that folder
// signs in by itself. The Kakao app friends are the other users signed in on this machine.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Nettention.Proud;
using UnityEngine;
using Xunit;

/// <summary>
/// Tests in the "engine" collection run one after another, never in parallel, so the static Phone
/// values and the shared engine are not changed by another test at the same time.
/// </summary>
[Collection("engine")]
public class PhoneTests : EngineTest
{
    readonly string m_userName = Phone.UserName;
    readonly string m_usersFile = Phone.UsersFile;

    /// <summary>
    /// Each test's sign-ins are written to a users file under this test's DataDir.
    /// </summary>
    public PhoneTests() { Phone.UsersFile = Path.Combine(DataDir, "users.txt"); }

    public override void Dispose()
    {
        // Both statics are restored before base.Dispose, so the next test starts from the values
        // this class found.
        Phone.UserName = m_userName;
        Phone.UsersFile = m_usersFile;
        base.Dispose();
    }

    [Fact]
    public void KakaoButtonSignsInAndTheGateGetsThePhonesUserThenThatFolderSignsInByItself()
    {
        Phone.UserName = "alice";
        TcpListener gate = new TcpListener(IPAddress.Loopback, 0);
        gate.Start();
        try
        {
            int port = ((IPEndPoint)gate.LocalEndpoint).Port;
            GUILogin login = SignInScreen(port);
            TAuthRequest first;
            using (TcpClient peer = Accept(gate))
            {
                // The loop waits at most 100 frames for the form to switch to the Kakao panel; the
                // assert on the next line fails if it never does.
                for (int i = 0; i < 100 && login.m_type != GUILogin.eLOGINTYPE.Kakao; i++) Frame();
                Assert.True(login.m_objKakao.activeInHierarchy);
                // The first child is the KakaoButton built in SignInScreen, whose UIButtonMessage
                // calls ClickKaKaoLogin on the form.
                UICamera.Click(login.m_objKakao.transform.GetChild(0).gameObject);
                first = ReadFirstLogin(peer);
            }
            Assert.Equal(AndroidManager.instance.m_userID, first.m_strUserID);
            Assert.Contains(first.m_strUserID + "\talice", File.ReadAllLines(Phone.UsersFile));
            Assert.Equal(Environment.OSVersion.Version.Major, first.m_nTopVersion);

            // The engine is reset but the users file stays, so the second screen finds this user
            // already signed in. It sends the same user id without any click and ends in Loading.
            NetworkMng.instance.GateCon.Disconnect();
            Engine.Reset();
            login = SignInScreen(port);
            using (TcpClient peer = Accept(gate))
                Assert.Equal(first.m_strUserID, ReadFirstLogin(peer).m_strUserID);
            Assert.Equal(GUILogin.eLOGINTYPE.Loading, login.m_type);
            NetworkMng.instance.GateCon.Disconnect();
        }
        finally
        {
            // The listener is stopped in finally, so its port is freed even when an assert throws.
            gate.Stop();
        }
    }

    [Fact]
    public void AppFriendsAreTheOtherUsersSignedInOnThisMachine()
    {
        ConnectProgress progress = new GameObject("ConnectProgress").AddComponent<ConnectProgress>();
        progress.pGUILabel = Child(progress.gameObject, "Label").AddComponent<UILabel>();
        string alice = SignIn("alice");
        string bob = SignIn("bob");
        bool listed = false;
        // With |= the flag stays true once a FRIENDLIST completion is seen, even if other requests
        // complete after it.
        AndroidManager.instance.onKakaoReqComplete += req => listed |= req == AndroidManager.KakaoRequest.FRIENDLIST;

        AndroidManager.instance.requestDeviceKakaoFriend();
        Frame();
        Frame();
        Assert.True(listed);
        // Bob signed in last, so he is the current user and Alice is the only other user, hence
        // the single friend.
        Assert.Equal("alice", Assert.Single(AndroidManager.instance.m_KatokAppFriendContainer).Value.m_KatokNickName);
        TKaTokFriend friend = Assert.Single(AndroidManager.instance.ConvertToTKaTokFriend(AndroidManager.instance.m_KatokAppFriendContainer));
        Assert.Equal(long.Parse(alice), friend.m_llUserID);
        // Distinct ids show that the single friend is not the current user under the same id.
        Assert.NotEqual(alice, bob);
    }

    /// <summary>Signs the user in on a data folder of their own; their user id.</summary>
    string SignIn(string user)
    {
        Engine.DataFolder = Path.Combine(DataDir, user);
        Phone.UserName = user;
        AndroidManager.instance.authDeviceKakakoSignInOrSignUp();
        AndroidManager.instance.requestDeviceKakaoAboutMe();
        Frame();
        return AndroidManager.instance.m_userID;
    }

    /// <summary>LogInGame's login form, started past the terms: it connects to the gate on this machine.</summary>
    GUILogin SignInScreen(int port)
    {
        new GameObject("NGUIMgr").AddComponent<NGUIMgr>();
        ConnectProgress progress = new GameObject("ConnectProgress").AddComponent<ConnectProgress>();
        progress.pConnectProgress = Child(progress.gameObject, "Progress");
        progress.pGUILabel = Child(progress.pConnectProgress, "Label").AddComponent<UILabel>();
        progress.pProgressBar = Child(progress.pConnectProgress, "ProgressBar").AddComponent<UISlicedSprite>();
        progress.pProgressBar_Base = Child(progress.pConnectProgress, "ProgressBar_Base").AddComponent<UISprite>();
        NetworkMng net = new GameObject("NetworkMng").AddComponent<NetworkMng>();
        net.UseNetworkMode = true;
        net.m_strGateServerIP = "127.0.0.1";
        net.m_nGateServerPort = port;

        GameObject form = new GameObject("GUILogin");
        form.SetActive(false);
        form.AddComponent<GUIWidgetGroup>();
        GUILogin login = form.AddComponent<GUILogin>();
        login.ParentRoot = form.AddComponent<UIRoot>();
        login.m_objKakao = Child(form, "Kakao");
        UIButtonMessage button = Child(login.m_objKakao, "KakaoButton").AddComponent<UIButtonMessage>();
        button.target = form;
        button.functionName = "ClickKaKaoLogin";
        form.SetActive(true);
        Frame();
        // The terms were agreed: Terms starts the login form.
        login.StartGUILogin();
        return login;
    }

    static TcpClient Accept(TcpListener gate)
    {
        System.Threading.Tasks.Task<TcpClient> accept = gate.AcceptTcpClientAsync();
        // Wait(5000) fails the test with a message after 5 s, instead of blocking forever when no
        // client connects.
        Assert.True(accept.Wait(5000), "the client did not connect");
        return accept.Result;
    }

    static TAuthRequest ReadFirstLogin(TcpClient peer)
    {
        peer.ReceiveTimeout = 5000;
        // Frames keep the client running until bytes arrive, for at most 200 frames.
        for (int i = 0; i < 200 && peer.Available == 0; i++) Frame();
        BinaryReader reader = new BinaryReader(peer.GetStream());
        // The length also counts the four-byte field read next. For a length of 40, 36 message
        // bytes follow that field.
        int length = reader.ReadInt32();
        reader.ReadInt32();
        TAuthRequest got = null;
        Client2Gate.Stub gate = new Client2Gate.Stub();
        gate.ReqFirstLoginKaTok = (remote, ctx, request) => { got = request; return true; };
        // Only ReqFirstLoginKaTok has a handler, so the assert also checks that the message was
        // that RMI.
        Assert.True(gate.ProcessReceivedMessage(RmiTests.Wire(reader.ReadBytes(length - 4), (HostID)2), null));
        return got;
    }

    static void Frame()
    {
        Engine.RunFrame();
        // The short sleep gives the socket time to move data between frames.
        Thread.Sleep(10);
    }
}
