// Replacement for ProudNet (namespace Nettention.Proud): the client's connection to a server, over TCP.
// Connect dials NetConnectionParam.serverIP:serverPort; messages travel in frames (Frame.cs). A reader
// thread queues what arrives; FrameMove reports the join, gives each received message to the attached
// stubs in turn until one takes it (a message a peer sent, relayed by the server, comes from that
// peer's HostID), takes the server's notices (this client's HostID, P2P group members joining and
// leaving, reported to the P2P handlers), and reports the leave when the server closes the connection.
// A send to a peer or a P2P group goes to the server, which relays it. Disconnect closes the connection
// without a leave report.
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Threading;

namespace Nettention.Proud
{
	public enum ErrorType
	{
		Ok = 0,
		ErrorType_Ok = 0,
		Unexpected,
		TCPConnectFailure,
		ConnectServerTimeout,
		DisconnectFromRemote,
		InvalidPacketFormat,
	}

	public class ErrorInfo
	{
		public ErrorType errorType;
		public string comment;

		public ErrorInfo(ErrorType errorType, string comment)
		{
			this.errorType = errorType;
			this.comment = comment ?? "";
		}

		public override string ToString()
		{
			return comment.Length == 0 ? errorType.ToString() : errorType + ": " + comment;
		}
	}

	public class NetConnectionParam
	{
		public Guid protocolVersion;
		public string serverIP;
		public ushort serverPort;
	}

	/// <summary>Traffic figures of a NetClient; the game only keeps one, unread.</summary>
	public class NetClientStats
	{
	}

	public delegate void JoinServerCompleteDelegate(ErrorInfo info, ByteArray replyFromServer);
	public delegate void LeaveServerDelegate(ErrorInfo errorInfo);
	public delegate void ErrorInfoDelegate(ErrorInfo errorInfo);
	public delegate void ExceptionDelegate(HostID remote, Exception e);
	public delegate void P2PMemberJoinDelegate(HostID memberHostID, HostID groupHostID, int memberCount, ByteArray customField);
	public delegate void P2PMemberLeaveDelegate(HostID memberHostID, HostID groupHostID, int memberCount);

	public class NetClient : IRmiHost, IMessageSender
	{
		public JoinServerCompleteDelegate JoinServerCompleteHandler;
		public LeaveServerDelegate LeaveServerHandler;
		public ErrorInfoDelegate ErrorHandler;
		public ErrorInfoDelegate WarningHandler;
		public ErrorInfoDelegate InformationHandler;
		public ExceptionDelegate ExceptionHandler;
		/// <summary>Called as the server adds members to a P2P group this client is in (this client too).</summary>
		public P2PMemberJoinDelegate P2PMemberJoinHandler;
		public P2PMemberLeaveDelegate P2PMemberLeaveHandler;

		/// <summary>
		/// False: every handler and stub runs inside FrameMove. True: they run on the reader thread
		/// as soon as something arrives.
		/// </summary>
		public bool UseNetworkerThread = true;

		/// <summary>The id the server gave this client; HostID_None until its welcome arrives.</summary>
		public HostID LocalHostID { get { return m_localHostID; } }

		readonly List<RmiStub> m_stubs = new List<RmiStub>();
		readonly object m_dispatchLock = new object();
		readonly Queue<Event> m_events = new Queue<Event>();
		int m_timeoutMs = 10000;
		Connection m_conn;
		HostID m_localHostID = HostID.HostID_None;

		enum EventKind { Joined, JoinFailed, Received, Left }

		class Event
		{
			public Connection conn;
			public EventKind kind;
			public ErrorInfo error;
			public HostID from;
			public byte[] data;
		}

		class Connection
		{
			public TcpClient tcp;
			public NetworkStream stream;
			public bool joined;
			public bool closed;
			public DateTime started = DateTime.UtcNow;
		}

		public void AttachProxy(RmiProxy proxy)
		{
			proxy.owner = this;
		}

		public void AttachStub(RmiStub stub)
		{
			stub.core = this;
			m_stubs.Add(stub);
		}

		/// <summary>How long a connection attempt may take before the join is reported as failed.</summary>
		public void SetDefaultTimeoutTimeMs(int ms)
		{
			m_timeoutMs = ms;
		}

		/// <summary>
		/// Starts connecting; the outcome comes to JoinServerCompleteHandler. False when the
		/// address is missing or a connection is already open or being made.
		/// </summary>
		public bool Connect(NetConnectionParam param)
		{
			if (param == null || string.IsNullOrEmpty(param.serverIP) || m_conn != null)
				return false;
			Connection conn = new Connection();
			conn.tcp = new TcpClient();
			m_conn = conn;
			m_localHostID = HostID.HostID_None;
			try
			{
				conn.tcp.BeginConnect(param.serverIP, param.serverPort, ar => OnConnected(conn, ar), null);
			}
			catch (Exception e)
			{
				m_conn = null;
				conn.tcp.Close();
				Report(ErrorHandler, new ErrorInfo(ErrorType.TCPConnectFailure, e.Message));
				return false;
			}
			return true;
		}

		void OnConnected(Connection conn, IAsyncResult ar)
		{
			try
			{
				conn.tcp.EndConnect(ar);
				conn.tcp.NoDelay = true;
				conn.stream = conn.tcp.GetStream();
			}
			catch (Exception e)
			{
				Post(new Event { conn = conn, kind = EventKind.JoinFailed, error = new ErrorInfo(ErrorType.TCPConnectFailure, e.Message) });
				return;
			}
			Post(new Event { conn = conn, kind = EventKind.Joined });
			Thread reader = new Thread(() => ReadLoop(conn));
			reader.IsBackground = true;
			reader.Start();
		}

		void ReadLoop(Connection conn)
		{
			try
			{
				HostID from;
				byte[] body;
				while (Frame.Read(conn.stream, out from, out body))
					Post(new Event { conn = conn, kind = EventKind.Received, from = from, data = body });
				Post(new Event { conn = conn, kind = EventKind.Left, error = new ErrorInfo(ErrorType.DisconnectFromRemote, "the server closed the connection") });
			}
			catch (Exception e)
			{
				Post(new Event { conn = conn, kind = EventKind.Left, error = new ErrorInfo(ErrorType.DisconnectFromRemote, e.Message) });
			}
		}

		void Post(Event e)
		{
			lock (m_events)
				m_events.Enqueue(e);
			if (UseNetworkerThread)
				FrameMove();
		}

		/// <summary>Sends one framed message to the server, for the given remote.</summary>
		bool IMessageSender.Send(HostID remote, Message msg)
		{
			Connection conn = m_conn;
			if (conn == null || !conn.joined || conn.closed)
				return false;
			try
			{
				lock (conn)
					Frame.Write(conn.stream, remote, msg.ToArray());
				return true;
			}
			catch (Exception e)
			{
				Post(new Event { conn = conn, kind = EventKind.Left, error = new ErrorInfo(ErrorType.DisconnectFromRemote, e.Message) });
				return false;
			}
		}

		/// <summary>Runs the queued events: the join result, received messages, the leave.</summary>
		public void FrameMove()
		{
			lock (m_dispatchLock)
			{
				Connection pending = m_conn;
				if (pending != null && !pending.joined && !pending.closed
					&& (DateTime.UtcNow - pending.started).TotalMilliseconds > m_timeoutMs)
				{
					Close(pending);
					Report(JoinServerCompleteHandler, new ErrorInfo(ErrorType.ConnectServerTimeout, "no answer from the server"));
				}
				while (true)
				{
					Event e;
					lock (m_events)
					{
						if (m_events.Count == 0)
							return;
						e = m_events.Dequeue();
					}
					if (e.conn != m_conn || e.conn.closed)
						continue;
					Dispatch(e);
				}
			}
		}

		void Dispatch(Event e)
		{
			switch (e.kind)
			{
			case EventKind.Joined:
				e.conn.joined = true;
				Report(JoinServerCompleteHandler, new ErrorInfo(ErrorType.Ok, ""));
				break;
			case EventKind.JoinFailed:
				Close(e.conn);
				Report(JoinServerCompleteHandler, e.error);
				break;
			case EventKind.Left:
				Close(e.conn);
				Report(LeaveServerHandler, e.error);
				break;
			case EventKind.Received:
				if (e.from == HostID.HostID_None)
					Notice(new Message(e.data));
				else
					Deliver(e.from, new Message(e.data));
				break;
			}
		}

		/// <summary>The server's own notices: this client's HostID, P2P members joining and leaving.</summary>
		void Notice(Message msg)
		{
			int kind, member, group, count;
			msg.Read(out kind);
			if (kind == Frame.Welcome)
			{
				msg.Read(out member);
				m_localHostID = (HostID)member;
				return;
			}
			msg.Read(out member);
			msg.Read(out group);
			msg.Read(out count);
			if (kind == Frame.P2PMemberJoin && P2PMemberJoinHandler != null)
			{
				ByteArray field = new ByteArray(Frame.ReadBytes(msg));
				Guard(() => P2PMemberJoinHandler((HostID)member, (HostID)group, count, field));
			}
			else if (kind == Frame.P2PMemberLeave && P2PMemberLeaveHandler != null)
				Guard(() => P2PMemberLeaveHandler((HostID)member, (HostID)group, count));
		}

		void Deliver(HostID from, Message msg)
		{
			ReceivedMessage received = new ReceivedMessage();
			received.RemoteHostID = from;
			received.IsRelayed = from != HostID.HostID_Server;
			received.ReadOnlyMessage = msg;
			if (RmiStub.Deliver(m_stubs.ToArray(), received, ExceptionHandler))
				return;
			RmiID rmiID;
			msg.ReadOffset = 0;
			msg.Read(out rmiID);
			Report(WarningHandler, new ErrorInfo(ErrorType.Unexpected, "no stub takes RMI " + (ushort)rmiID + " from host " + (int)from));
		}

		void Report(JoinServerCompleteDelegate handler, ErrorInfo info)
		{
			if (handler != null)
				Guard(() => handler(info, new ByteArray()));
		}

		void Report(LeaveServerDelegate handler, ErrorInfo info)
		{
			if (handler != null)
				Guard(() => handler(info));
		}

		void Report(ErrorInfoDelegate handler, ErrorInfo info)
		{
			if (handler != null)
				Guard(() => handler(info));
		}

		void Guard(Action action)
		{
			if (ExceptionHandler == null)
			{
				action();
				return;
			}
			try
			{
				action();
			}
			catch (Exception ex)
			{
				ExceptionHandler(HostID.HostID_None, ex);
			}
		}

		void Close(Connection conn)
		{
			conn.closed = true;
			if (m_conn == conn)
				m_conn = null;
			try
			{
				conn.tcp.Close();
			}
			catch (Exception)
			{
			}
		}

		/// <summary>Closes the connection. Nothing queued from it is delivered afterwards, and no leave is reported.</summary>
		public void Disconnect()
		{
			Connection conn = m_conn;
			if (conn != null)
				Close(conn);
		}

		/// <summary>
		/// For the host that plays the device (not a ProudNet member): the link under the connection is
		/// lost, as when the phone's network drops. Both sides hear of it as a leave from the other.
		/// </summary>
		public void LoseLink()
		{
			Connection conn = m_conn;
			if (conn != null)
				conn.tcp.Close();
		}

		/// <summary>Closes the connection as Disconnect() does; the server gets no comment over this transport.</summary>
		public void Disconnect(int gracefulDisconnectTimeoutMs, byte[] comment)
		{
			Disconnect();
		}

		/// <summary>The last measured ping to the remote in milliseconds, or -1: this transport measures none.</summary>
		public int GetLastPingMs(HostID remote)
		{
			return -1;
		}

		void IRmiHost.PostCheckReadMessage(Message msg, string rmiName)
		{
			if (msg.ReadOffset != msg.Length)
				Report(WarningHandler, new ErrorInfo(ErrorType.InvalidPacketFormat, rmiName + ": " + (msg.Length - msg.ReadOffset) + " bytes left unread"));
		}

		void IRmiHost.ShowNotImplementedRmiWarning(string rmiName)
		{
			Report(WarningHandler, new ErrorInfo(ErrorType.Unexpected, rmiName + " is not handled"));
		}

		void IRmiHost.ShowUnknownHostIDWarning(HostID remote)
		{
			Report(WarningHandler, new ErrorInfo(ErrorType.Unexpected, "message from unknown host " + (int)remote));
		}
	}
}
