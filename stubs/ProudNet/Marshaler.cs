// Replacement for ProudNet (namespace Nettention.Proud): the marshaler of RMI arguments.
// Each Write puts one argument into a Message and the Read of the same type takes it back, with the
// widths that Message uses. Game types add their own overloads in a class derived from this one.
namespace Nettention.Proud
{
	public class Marshaler
	{
		public static void Write(Message msg, bool b) { msg.Write(b); }
		public static void Write(Message msg, byte b) { msg.Write(b); }
		public static void Write(Message msg, sbyte b) { msg.Write(b); }
		public static void Write(Message msg, short b) { msg.Write(b); }
		public static void Write(Message msg, int b) { msg.Write(b); }
		public static void Write(Message msg, uint b) { msg.Write(b); }
		public static void Write(Message msg, long b) { msg.Write(b); }
		public static void Write(Message msg, float b) { msg.Write(b); }
		public static void Write(Message msg, string b) { msg.Write(b); }

		public static bool Read(Message msg, out bool b) { return msg.Read(out b); }
		public static bool Read(Message msg, out byte b) { return msg.Read(out b); }
		public static bool Read(Message msg, out sbyte b) { b = 0; return msg.Read(ref b); }
		public static bool Read(Message msg, out short b) { return msg.Read(out b); }
		public static bool Read(Message msg, out int b) { return msg.Read(out b); }
		public static bool Read(Message msg, out uint b) { return msg.Read(out b); }
		public static bool Read(Message msg, out long b) { return msg.Read(out b); }
		public static bool Read(Message msg, out float b) { return msg.Read(out b); }
		public static bool Read(Message msg, out string b) { return msg.Read(out b); }
	}
}
