// Replacement for ProudNet (namespace Nettention.Proud): the framing that NetClient and NetServer share
// over TCP. Every message travels as a frame: an int byte count of what follows (little-endian), an int
// HostID, then the message bytes. From a client the HostID is the remote the message is for (the
// server, a peer or a P2P group, which the server relays to); from the server it is the host that sent
// it (the server, or the peer whose message is relayed). A frame from the server with HostID_None is
// the server's own notice to the client, an int kind first: Welcome (the client's HostID),
// P2PMemberJoin (member, group, member count, custom field bytes) and P2PMemberLeave (member, group,
// member count).
using System;
using System.IO;
using System.Net.Sockets;

namespace Nettention.Proud
{
	/// <summary>Where a proxy hands its messages: the NetClient or NetServer it is attached to.</summary>
	internal interface IMessageSender
	{
		bool Send(HostID remote, Message msg);
	}

	internal static class Frame
	{
		public const int Welcome = 1;
		public const int P2PMemberJoin = 2;
		public const int P2PMemberLeave = 3;

		/// <summary>Reads one frame; false at the end of the stream.</summary>
		public static bool Read(Stream stream, out HostID host, out byte[] body)
		{
			host = HostID.HostID_None;
			body = null;
			byte[] head = new byte[8];
			if (!ReadFully(stream, head, 8))
				return false;
			int length = GetInt(head, 0);
			if (length < 4)
				throw new InvalidDataException("bad frame length " + length);
			host = (HostID)GetInt(head, 4);
			body = new byte[length - 4];
			return ReadFully(stream, body, body.Length);
		}

		/// <summary>Writes one frame; the caller keeps other writers of the stream out.</summary>
		public static void Write(Stream stream, HostID host, byte[] body)
		{
			byte[] frame = new byte[8 + body.Length];
			PutInt(frame, 0, 4 + body.Length);
			PutInt(frame, 4, (int)host);
			body.CopyTo(frame, 8);
			stream.Write(frame, 0, frame.Length);
		}

		public static void WriteBytes(Message msg, byte[] data)
		{
			msg.Write(data.Length);
			foreach (byte b in data)
				msg.Write(b);
		}

		public static byte[] ReadBytes(Message msg)
		{
			int count;
			msg.Read(out count);
			byte[] data = new byte[Math.Max(count, 0)];
			for (int i = 0; i < data.Length; i++)
				msg.Read(out data[i]);
			return data;
		}

		static int GetInt(byte[] b, int at)
		{
			return b[at] | b[at + 1] << 8 | b[at + 2] << 16 | b[at + 3] << 24;
		}

		static void PutInt(byte[] b, int at, int value)
		{
			for (int i = 0; i < 4; i++)
				b[at + i] = (byte)(value >> (8 * i));
		}

		static bool ReadFully(Stream stream, byte[] buffer, int count)
		{
			int got = 0;
			while (got < count)
			{
				int n = stream.Read(buffer, got, count - got);
				if (n <= 0)
					return false;
				got += n;
			}
			return true;
		}
	}
}
