// Replacement for ProudNet (namespace Nettention.Proud): the RMI message buffer.
// Values are written one after another, little-endian, at fixed widths: bool, byte and sbyte 1 byte,
// short 2, int, uint and float 4, long and double 8, RmiID 2, HostID 4. A string is
// an int byte count followed by its UTF-8 bytes (null is written as empty). Reads take the values back
// in the same order from ReadOffset (sbyte and double into a ref variable, the rest out); a read that
// runs past the end returns false and moves nothing.
using System;
using System.Text;

namespace Nettention.Proud
{
	public class Message
	{
		byte[] m_data;
		int m_length;

		public Message()
		{
			m_data = new byte[64];
		}

		/// <summary>A message holding the given bytes, to be read from the start.</summary>
		public Message(byte[] data)
		{
			m_data = (byte[])data.Clone();
			m_length = data.Length;
		}

		/// <summary>Where the next Read starts.</summary>
		public int ReadOffset { get; set; }

		/// <summary>Number of bytes written.</summary>
		public int Length { get { return m_length; } }

		/// <summary>A copy of the written bytes.</summary>
		public byte[] ToArray()
		{
			byte[] result = new byte[m_length];
			Buffer.BlockCopy(m_data, 0, result, 0, m_length);
			return result;
		}

		void Put(ulong value, int width)
		{
			if (m_length + width > m_data.Length)
				Array.Resize(ref m_data, Math.Max(m_data.Length * 2, m_length + width));
			for (int i = 0; i < width; i++)
				m_data[m_length++] = (byte)(value >> (8 * i));
		}

		bool Take(int width, out ulong value)
		{
			value = 0;
			if (ReadOffset < 0 || ReadOffset + width > m_length)
				return false;
			for (int i = 0; i < width; i++)
				value |= (ulong)m_data[ReadOffset + i] << (8 * i);
			ReadOffset += width;
			return true;
		}

		public void Write(bool value) { Put(value ? 1UL : 0UL, 1); }
		public void Write(byte value) { Put(value, 1); }
		public void Write(sbyte value) { Put((byte)value, 1); }
		public void Write(short value) { Put((ushort)value, 2); }
		public void Write(int value) { Put((uint)value, 4); }
		public void Write(uint value) { Put(value, 4); }
		public void Write(long value) { Put((ulong)value, 8); }
		public void Write(float value) { Put((uint)BitConverter.ToInt32(BitConverter.GetBytes(value), 0), 4); }
		public void Write(double value) { Put((ulong)BitConverter.DoubleToInt64Bits(value), 8); }
		public void Write(RmiID value) { Put((ushort)value, 2); }
		public void Write(HostID value) { Put((uint)(int)value, 4); }

		public void Write(string value)
		{
			byte[] bytes = Encoding.UTF8.GetBytes(value ?? "");
			Write(bytes.Length);
			if (m_length + bytes.Length > m_data.Length)
				Array.Resize(ref m_data, Math.Max(m_data.Length * 2, m_length + bytes.Length));
			Buffer.BlockCopy(bytes, 0, m_data, m_length, bytes.Length);
			m_length += bytes.Length;
		}

		public bool Read(out bool value) { ulong v; bool ok = Take(1, out v); value = v != 0; return ok; }
		public bool Read(out byte value) { ulong v; bool ok = Take(1, out v); value = (byte)v; return ok; }
		public bool Read(out short value) { ulong v; bool ok = Take(2, out v); value = (short)(ushort)v; return ok; }
		public bool Read(out int value) { ulong v; bool ok = Take(4, out v); value = (int)(uint)v; return ok; }
		public bool Read(out uint value) { ulong v; bool ok = Take(4, out v); value = (uint)v; return ok; }
		public bool Read(out long value) { ulong v; bool ok = Take(8, out v); value = (long)v; return ok; }
		public bool Read(out float value) { ulong v; bool ok = Take(4, out v); value = BitConverter.ToSingle(BitConverter.GetBytes((uint)v), 0); return ok; }
		public bool Read(out RmiID value) { ulong v; bool ok = Take(2, out v); value = (RmiID)(ushort)v; return ok; }
		public bool Read(out HostID value) { ulong v; bool ok = Take(4, out v); value = (HostID)(int)(uint)v; return ok; }

		public bool Read(out string value)
		{
			value = "";
			int start = ReadOffset;
			int count;
			if (!Read(out count))
				return false;
			if (count < 0 || ReadOffset + count > m_length)
			{
				ReadOffset = start;
				return false;
			}
			value = Encoding.UTF8.GetString(m_data, ReadOffset, count);
			ReadOffset += count;
			return true;
		}

		// sbyte and double are read into a variable the caller has set (ref); on failure it keeps its value.
		public bool Read(ref sbyte value)
		{
			ulong v;
			if (!Take(1, out v))
				return false;
			value = (sbyte)(byte)v;
			return true;
		}

		public bool Read(ref double value)
		{
			ulong v;
			if (!Take(8, out v))
				return false;
			value = BitConverter.Int64BitsToDouble((long)v);
			return true;
		}
	}

	/// <summary>A block of bytes, as handed to the join and P2P handlers.</summary>
	public class ByteArray
	{
		public byte[] data;

		public ByteArray()
		{
			data = new byte[0];
		}

		public ByteArray(byte[] data)
		{
			this.data = data ?? new byte[0];
		}
	}
}
