// Replacement for ProudNet (namespace Nettention.Proud): the server side, over TCP, for the server
// stand-ins (stubs/Servers). Start listens on a port of this machine; each client that connects gets a
// HostID (sent to it as the welcome notice, Frame.cs). A listening thread and one reader thread per
// client queue what happens; FrameMove runs it on the caller's thread: client joins and leaves go to the
// handlers, a message for the server goes to the attached stubs in turn until one takes it, and a
// message for a peer or a P2P group is relayed to it, as ProudNet's server relays P2P messages, when the
// sender shares a group with it. Attached proxies send to a client's or a group's HostID. P2P groups
// are made, joined and left here; every member hears of each member that joins or leaves.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace Nettention.Proud
{
	public class StartServerParameter
	{
		/// <summary>The port to listen on; 0 takes a free one (see NetServer.Port).</summary>
		public int tcpPort;
	}

	public class NetClientInfo
	{
		public HostID hostID;
	}

	public delegate void ClientJoinDelegate(NetClientInfo clientInfo);
	public delegate void ClientLeaveDelegate(NetClientInfo clientInfo, ErrorInfo errorInfo, ByteArray comment);

	public class NetServer : IRmiHost, IMessageSender
	{
		public ClientJoinDelegate ClientJoinHandler;
		public ClientLeaveDelegate ClientLeaveHandler;
		public ErrorInfoDelegate ErrorHandler;
		public ErrorInfoDelegate WarningHandler;
		public ExceptionDelegate ExceptionHandler;

		readonly List<RmiStub> m_stubs = new List<RmiStub>();
		readonly Queue<Event> m_events = new Queue<Event>();
		readonly Dictionary<HostID, Remote> m_clients = new Dictionary<HostID, Remote>();
		readonly Dictionary<HostID, List<HostID>> m_groups = new Dictionary<HostID, List<HostID>>();
		TcpListener m_listener;
		int m_lastHostID = (int)HostID.HostID_Server;

		enum EventKind { Joined, Received, Left }

		class Event
		{
			public Remote remote;
			public EventKind kind;
			public HostID to;
			public byte[] data;
			public string reason;
		}

		class Remote
		{
			public HostID hostID;
			public TcpClient tcp;
			public NetworkStream stream;
			public bool closed;
		}

		/// <summary>The port the server listens on, once started.</summary>
		public int Port { get; private set; }

		public void AttachProxy(RmiProxy proxy)
		{
			proxy.owner = this;
		}

		public void AttachStub(RmiStub stub)
		{
			stub.core = this;
			m_stubs.Add(stub);
		}

		/// <summary>Listens on 127.0.0.1 at the given port.</summary>
		public void Start(StartServerParameter param)
		{
			m_listener = new TcpListener(IPAddress.Loopback, param.tcpPort);
			m_listener.Start();
			Port = ((IPEndPoint)m_listener.LocalEndpoint).Port;
			Thread accept = new Thread(AcceptLoop);
			accept.IsBackground = true;
			accept.Start();
		}

		/// <summary>Stops listening and closes every client's connection.</summary>
		public void Stop()
		{
			if (m_listener != null)
				m_listener.Stop();
			foreach (Remote remote in m_clients.Values)
				Close(remote);
			m_clients.Clear();
			m_groups.Clear();
		}

		void AcceptLoop()
		{
			try
			{
				while (true)
				{
					TcpClient tcp = m_listener.AcceptTcpClient();
					tcp.NoDelay = true;
					Remote remote = new Remote { tcp = tcp, stream = tcp.GetStream() };
					remote.hostID = (HostID)Interlocked.Increment(ref m_lastHostID);
					Message welcome = new Message();
					welcome.Write(Frame.Welcome);
					welcome.Write((int)remote.hostID);
					Write(remote, HostID.HostID_None, welcome);
					Post(new Event { remote = remote, kind = EventKind.Joined });
					Thread reader = new Thread(() => ReadLoop(remote));
					reader.IsBackground = true;
					reader.Start();
				}
			}
			catch (SocketException)
			{
				// the listener was stopped
			}
			catch (ObjectDisposedException)
			{
			}
		}

		void ReadLoop(Remote remote)
		{
			string reason = "the client closed the connection";
			try
			{
				HostID to;
				byte[] body;
				while (Frame.Read(remote.stream, out to, out body))
					Post(new Event { remote = remote, kind = EventKind.Received, to = to, data = body });
			}
			catch (Exception e)
			{
				reason = e.Message;
			}
			Post(new Event { remote = remote, kind = EventKind.Left, reason = reason });
		}

		void Post(Event e)
		{
			lock (m_events)
				m_events.Enqueue(e);
		}

		/// <summary>Runs what the network threads queued: joins, received messages, relays, leaves.</summary>
		public void FrameMove()
		{
			while (true)
			{
				Event e;
				lock (m_events)
				{
					if (m_events.Count == 0)
						return;
					e = m_events.Dequeue();
				}
				switch (e.kind)
				{
				case EventKind.Joined:
					if (e.remote.closed)
						break;
					m_clients[e.remote.hostID] = e.remote;
					if (ClientJoinHandler != null)
						Guard(e.remote.hostID, () => ClientJoinHandler(new NetClientInfo { hostID = e.remote.hostID }));
					break;
				case EventKind.Received:
					if (!m_clients.ContainsKey(e.remote.hostID))
						break;
					if (e.to == HostID.HostID_Server)
						Deliver(e.remote.hostID, new Message(e.data));
					else
						Relay(e.remote.hostID, e.to, e.data);
					break;
				case EventKind.Left:
					Leave(e.remote, e.reason);
					break;
				}
			}
		}

		void Leave(Remote remote, string reason)
		{
			Close(remote);
			if (!m_clients.Remove(remote.hostID))
				return;
			foreach (KeyValuePair<HostID, List<HostID>> group in new List<KeyValuePair<HostID, List<HostID>>>(m_groups))
				LeaveP2PGroup(remote.hostID, group.Key);
			if (ClientLeaveHandler != null)
				Guard(remote.hostID, () => ClientLeaveHandler(new NetClientInfo { hostID = remote.hostID }, new ErrorInfo(ErrorType.DisconnectFromRemote, reason), new ByteArray()));
		}

		void Deliver(HostID from, Message msg)
		{
			ReceivedMessage received = new ReceivedMessage();
			received.RemoteHostID = from;
			received.ReadOnlyMessage = msg;
			if (RmiStub.Deliver(m_stubs, received, ExceptionHandler))
				return;
			RmiID rmiID;
			msg.ReadOffset = 0;
			msg.Read(out rmiID);
			Report(WarningHandler, new ErrorInfo(ErrorType.Unexpected, "no stub takes RMI " + (ushort)rmiID + " from host " + (int)from));
		}

		/// <summary>A client's message for a peer or a group it shares a group with goes on to it.</summary>
		void Relay(HostID from, HostID to, byte[] data)
		{
			List<HostID> members;
			bool ok = false;
			if (m_groups.TryGetValue(to, out members) && members.Contains(from))
			{
				ok = true;
				foreach (HostID member in members)
					if (member != from)
						ok &= SendFrom(from, member, data);
			}
			else if (SharesGroup(from, to))
				ok = SendFrom(from, to, data);
			if (!ok)
				Report(WarningHandler, new ErrorInfo(ErrorType.Unexpected, "host " + (int)from + " cannot reach host " + (int)to));
		}

		bool SharesGroup(HostID a, HostID b)
		{
			foreach (List<HostID> members in m_groups.Values)
				if (members.Contains(a) && members.Contains(b))
					return true;
			return false;
		}

		bool SendFrom(HostID from, HostID to, byte[] data)
		{
			Remote remote;
			return m_clients.TryGetValue(to, out remote) && Write(remote, from, new Message(data));
		}

		/// <summary>Sends to a client, or to every member of a P2P group.</summary>
		bool IMessageSender.Send(HostID remote, Message msg)
		{
			List<HostID> members;
			if (m_groups.TryGetValue(remote, out members))
			{
				bool ok = true;
				foreach (HostID member in members)
					ok &= SendFrom(HostID.HostID_Server, member, msg.ToArray());
				return ok;
			}
			return SendFrom(HostID.HostID_Server, remote, msg.ToArray());
		}

		bool Write(Remote remote, HostID from, Message msg)
		{
			try
			{
				lock (remote)
				{
					if (remote.closed)
						return false;
					Frame.Write(remote.stream, from, msg.ToArray());
				}
				return true;
			}
			catch (Exception)
			{
				Close(remote);
				return false;
			}
		}

		static void Close(Remote remote)
		{
			lock (remote)
			{
				remote.closed = true;
				remote.tcp.Close();
			}
		}

		public int GetClientCount()
		{
			return m_clients.Count;
		}

		public HostID[] GetClientHostIDs()
		{
			return new List<HostID>(m_clients.Keys).ToArray();
		}

		// ---------------- P2P groups ----------------

		/// <summary>A new group of the given clients; customField goes with each member's join notice.</summary>
		public HostID CreateP2PGroup(HostID[] members, ByteArray customField)
		{
			HostID group = (HostID)Interlocked.Increment(ref m_lastHostID);
			m_groups[group] = new List<HostID>();
			foreach (HostID member in members)
				JoinP2PGroup(member, group, customField);
			return group;
		}

		/// <summary>
		/// Adds a client to a group: the members hear that it joined, and it hears of every member,
		/// itself included. False for an unknown client or group, or a client already in it.
		/// </summary>
		public bool JoinP2PGroup(HostID memberHostID, HostID groupHostID, ByteArray customField)
		{
			List<HostID> members;
			if (!m_groups.TryGetValue(groupHostID, out members) || !m_clients.ContainsKey(memberHostID) || members.Contains(memberHostID))
				return false;
			members.Add(memberHostID);
			byte[] field = customField != null ? customField.data : new byte[0];
			foreach (HostID other in members)
			{
				if (other != memberHostID)
					Notice(other, Frame.P2PMemberJoin, memberHostID, groupHostID, members.Count, field);
				Notice(memberHostID, Frame.P2PMemberJoin, other, groupHostID, members.Count, field);
			}
			return true;
		}

		/// <summary>Takes a client out of a group: it and the members left hear of it.</summary>
		public bool LeaveP2PGroup(HostID memberHostID, HostID groupHostID)
		{
			List<HostID> members;
			if (!m_groups.TryGetValue(groupHostID, out members) || !members.Remove(memberHostID))
				return false;
			Notice(memberHostID, Frame.P2PMemberLeave, memberHostID, groupHostID, members.Count, null);
			foreach (HostID other in members)
			{
				Notice(other, Frame.P2PMemberLeave, memberHostID, groupHostID, members.Count, null);
				Notice(memberHostID, Frame.P2PMemberLeave, other, groupHostID, members.Count, null);
			}
			return true;
		}

		/// <summary>Every member leaves the group, and the group is gone.</summary>
		public bool DestroyP2PGroup(HostID groupHostID)
		{
			List<HostID> members;
			if (!m_groups.TryGetValue(groupHostID, out members))
				return false;
			foreach (HostID member in members.ToArray())
				LeaveP2PGroup(member, groupHostID);
			m_groups.Remove(groupHostID);
			return true;
		}

		void Notice(HostID to, int kind, HostID member, HostID group, int count, byte[] field)
		{
			Remote remote;
			if (!m_clients.TryGetValue(to, out remote))
				return;
			Message msg = new Message();
			msg.Write(kind);
			msg.Write((int)member);
			msg.Write((int)group);
			msg.Write(count);
			if (field != null)
				Frame.WriteBytes(msg, field);
			Write(remote, HostID.HostID_None, msg);
		}

		// ---------------- reports ----------------

		void Report(ErrorInfoDelegate handler, ErrorInfo info)
		{
			if (handler != null)
				Guard(HostID.HostID_None, () => handler(info));
		}

		void Guard(HostID remote, Action action)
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
				ExceptionHandler(remote, ex);
			}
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
