// The game connection: NetworkMng makes its GameClient, which joins a TCP server on this machine,
// logs in, and takes the server's replies only inside its frame.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using Nettention.Proud;
using UnityEngine;
using Xunit;

[Collection("engine")]
public class NetworkTests : EngineTest
{
    [Fact]
    public void GameConnectionJoinsOverTcpLogsInAndTakesRepliesInItsFrame()
    {
        // Port 0 lets the system pick a free loopback port, and the port is read back from
        // LocalEndpoint later so the client dials that same port.
        TcpListener server = new TcpListener(IPAddress.Loopback, 0);
        server.Start();
        // This is declared outside the try so the finally block can still disconnect the client if
        // an assertion fails after CreateGameCon.
        NetworkMng net = null;
        try
        {
            // OnJoinServerComplete writes its progress text here before it sends the login.
            ConnectProgress progress = new GameObject("ConnectProgress").AddComponent<ConnectProgress>();
            progress.pGUILabel = Child(progress.gameObject, "Label").AddComponent<UILabel>();
            net = new GameObject("NetworkMng").AddComponent<NetworkMng>();
            net.UseNetworkMode = true;
            net.m_strGameServerIP = "127.0.0.1";
            net.m_nGameServerPort = ((IPEndPoint)server.LocalEndpoint).Port;
            net.m_strUserID = "user@kakao";
            net.m_strUserNickName = "Nick";
            net.m_i64LoginKey = 4242;
            net.m_CyronexAuthInfo.m_nPlatformCode = 3;
            net.CreateGameCon();

            // The listener is already started, so a client connecting before this accept call
            // waits in the backlog instead of being refused.
            Task<TcpClient> accept = server.AcceptTcpClientAsync();
            Assert.True(accept.Wait(5000), "the client did not connect");
            using (TcpClient peer = accept.Result)
            {
                NetworkStream stream = peer.GetStream();
                // ReadTimeout limits each blocking Read to five seconds, so ReadFrame throws
                // instead of hanging if no frame arrives.
                stream.ReadTimeout = 5000;
                // bConnected only changes while frames run, so this loop pumps up to 50 frames
                // about 20 ms apart, roughly one second, before the assertion.
                for (int i = 0; i < 50 && !net.GameCon.bConnected; i++)
                {
                    Engine.RunFrame();
                    Thread.Sleep(20);
                }
                Assert.True(net.GameCon.bConnected);

                HostID to;
                byte[] body = ReadFrame(stream, out to);
                Assert.Equal(HostID.HostID_Server, to);
                Client2Game.Stub gameServer = new Client2Game.Stub();
                object[] login = null;
                gameServer.ReqLogin = (remote, ctx, id, platform, nick, key) => { login = new object[] { id, platform, nick, key }; return true; };
                // The captured body is wrapped as if host 2 sent it and dispatched through a
                // Client2Game stub, whose ReqLogin handler records the four arguments in order.
                Assert.True(gameServer.ProcessReceivedMessage(RmiTests.Wire(body, (HostID)2), null));
                Assert.Equal(new object[] { "user@kakao", 3, "Nick", 4242L }, login);

                int answer = -1;
                net.GameCon.s2cStub.AckLogin = (remote, ctx, code) => { answer = code; return true; };
                SentToClient reply = new SentToClient();
                reply.AckLogin(HostID.HostID_None, RmiContext.ReliableSend, 17);
                WriteFrame(stream, HostID.HostID_Server, reply.Last.ToArray());
                // The pause gives the socket time to deliver the reply, yet answer must still be
                // -1, because replies are handled only while a frame runs.
                Thread.Sleep(300);
                Assert.Equal(-1, answer);
                for (int i = 0; i < 50 && answer == -1; i++)
                {
                    Engine.RunFrame();
                    Thread.Sleep(20);
                }
                Assert.Equal(17, answer);
            }
        }
        finally
        {
            // GameCon is checked for null because CreateGameCon may have thrown before creating
            // it.
            if (net != null && net.GameCon != null)
                net.GameCon.netClient.Disconnect();
            server.Stop();
        }
    }

    // A frame: int byte count of what follows, int HostID, the message (stubs/ProudNet/NetClient.cs).
    static byte[] ReadFrame(Stream stream, out HostID host)
    {
        byte[] head = ReadExactly(stream, 8);
        host = (HostID)BitConverter.ToInt32(head, 4);
        // The length field also counts the 4-byte HostID, so 4 is subtracted; a header length of
        // 24 means a 20-byte message.
        return ReadExactly(stream, BitConverter.ToInt32(head, 0) - 4);
    }

    static byte[] ReadExactly(Stream stream, int count)
    {
        byte[] data = new byte[count];
        for (int got = 0; got < count; )
        {
            int n = stream.Read(data, got, count - got);
            // A Read of 0 means the peer closed the stream; throwing here stops the loop from
            // spinning forever on a short frame.
            if (n <= 0) throw new EndOfStreamException();
            got += n;
        }
        return data;
    }

    static void WriteFrame(Stream stream, HostID from, byte[] body)
    {
        byte[] frame = new byte[8 + body.Length];
        // The length is 4 plus the body so that it covers the HostID field, as ReadFrame expects;
        // for example, a 10-byte body gives a length of 14 in an 18-byte frame.
        BitConverter.GetBytes(4 + body.Length).CopyTo(frame, 0);
        BitConverter.GetBytes((int)from).CopyTo(frame, 4);
        body.CopyTo(frame, 8);
        stream.Write(frame, 0, frame.Length);
    }
}
