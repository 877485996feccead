// For upgrade guide from Proud C++ 1.x to C# 2.0, please search with keyword UPGRADE-20100107
using System; // PN_DEPRECATED
using Nettention.Proud;

namespace Gate2Client 
{
	/// <summary>
	/// Reply identifiers sent from the entry server to the client, numbered from 2001 so they do
	/// not collide with other message tables.
	/// </summary>
	public class Common
    {
	    public const RmiID AckLogin = (RmiID)2001;
	    public const RmiID AckFirstLogin = (RmiID)2002;
	    public const RmiID AckServerList = (RmiID)2003;
	    public const RmiID AckLogout = (RmiID)2004;
	    public const RmiID NtcClientError = (RmiID)2005;
	    public const RmiID AckLoadNickname = (RmiID)2006;
	    public const RmiID AckCreateNickname = (RmiID)2007;
	    public const RmiID AckRecommendNickName = (RmiID)2008;
	    public const RmiID AckGuestLoginID = (RmiID)2009;

		//UPGRADE-20100107
        public static RmiID[] RmiIDList= {	AckLogin, AckFirstLogin, AckServerList, AckLogout, NtcClientError, AckLoadNickname, AckCreateNickname, AckRecommendNickName, AckGuestLoginID};
		/// <summary>
		/// Must match the number of entries in RmiIDList, currently nine; add to both together.
		/// </summary>
		public static int RmiIDListCount = 9;
		//UPGRADE-20100107
	};
} // end of namespace

///////////////////////////////////////////////////////////////////////
// end of file //
