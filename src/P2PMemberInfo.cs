/*
 * Plain data holder: two HostID values, a character number, a nickname (empty by default) and a
 * ping time in milliseconds.
 */
using Nettention.Proud;

public class P2PMemberInfo
{
    public HostID m_HostID;
    public HostID m_GroupHostID;
    public long m_charSN;
    public string m_strNickName = string.Empty ;
    public uint m_nPingTimeMilisec;

    public P2PMemberInfo()
    {
    }
}
