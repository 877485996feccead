// Replacement for ProudNet (namespace Nettention.Proud): host and RMI identifiers.
// HostID names a peer (the server is HostID_Server); RmiID names a remote method and goes first in
// every RMI message, as an unsigned 16-bit value.
namespace Nettention.Proud
{
	public enum HostID
	{
		HostID_None = 0,
		HostID_Server = 1,
	}

	public enum RmiID : ushort
	{
		RmiID_None = 0,
	}
}
