// For upgrade guide from Proud C++ 1.x to C# 2.0, please search with keyword UPGRADE-20100107
using System; // PN_DEPRECATED
using Nettention.Proud;

namespace Client2Gate 
{
	/// <summary>
	/// Request identifiers from the client to the entry server, numbered from 11001 to keep them
	/// apart from the reply range.
	/// </summary>
	public class Common
    {
	    public const RmiID ReqLogin = (RmiID)11001;
	    public const RmiID ReqFirstLogin = (RmiID)11002;
	    public const RmiID ReqServerList = (RmiID)11003;
	    public const RmiID ReqLogout = (RmiID)11004;
	    public const RmiID ReqFirstLoginKaTok = (RmiID)11005;
	    public const RmiID ReqLoadNickname = (RmiID)11006;
	    public const RmiID ReqCreateNickname = (RmiID)11007;
	    public const RmiID ReqUpdateDeviceID = (RmiID)11008;
	    public const RmiID ReqRecommendNickName = (RmiID)11009;
	    public const RmiID ReqGuestLoginID = (RmiID)11010;

        //UPGRADE-20100107
        
        public static RmiID[] RmiIDList= {	ReqLogin, ReqFirstLogin, ReqServerList, ReqLogout, ReqFirstLoginKaTok, ReqLoadNickname, ReqCreateNickname, ReqUpdateDeviceID, ReqRecommendNickName, ReqGuestLoginID};
		/// <summary>
		/// Kept in step by hand with RmiIDList, which holds ten IDs; a mismatch would make the host
		/// register too few or too many messages.
		/// </summary>
		public static int RmiIDListCount = 10;
	};
} // end of namespace

///////////////////////////////////////////////////////////////////////
// end of file //
