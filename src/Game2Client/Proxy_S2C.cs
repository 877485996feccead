/*
 * Builds remote calls and sends them to one or more hosts through the ProudNet RmiProxy base. Each
 * method creates a fresh Message, writes its RmiID, appends the call's arguments in a fixed order
 * with Marshaler.Write, and passes the message, the target hosts, the caller's RmiContext and the
 * call's name and ID to RmiSend. Every call has two overloads, one for a single HostID and one for
 * an array, and both write the same bytes. The two overridden properties report the ID list and
 * its count held in Common.
 */
namespace Game2Client {
	public partial class Proxy : Nettention.Proud.RmiProxy
	{
		/// <summary>
		/// Sends a call that carries only its RmiID and no arguments, and returns whatever RmiSend
		/// returns for the given host.
		/// </summary>
		public bool NtcAllStopParty( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			// The ID is written before anything else, so it heads the message ahead of any
			// payload.
			Nettention.Proud.RmiID __rmiID = RmiID.RmiID_NtcAllStopParty; __msg.Write(__rmiID);
			// The single host is wrapped in a one-element array so that both overloads go through
			// the same array-based RmiSend.
			Nettention.Proud.HostID[] __remotes = new Nettention.Proud.HostID[1]; __remotes[0] = remote;
			// The call's name and ID go to RmiSend alongside the message, and its bool result is
			// returned unchanged.
			return RmiSend(__remotes, rmiContext, __msg, RmiName_NtcAllStopParty, RmiID.RmiID_NtcAllStopParty);
		}

		/// <summary>
		/// Builds the same message as the single-host form and sends it to every host in remotes
		/// with one RmiSend call.
		/// </summary>
		public bool NtcAllStopParty( Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			Nettention.Proud.RmiID __rmiID = RmiID.RmiID_NtcAllStopParty; __msg.Write(__rmiID);
			return RmiSend(remotes, rmiContext, __msg, RmiName_NtcAllStopParty, RmiID.RmiID_NtcAllStopParty);
		}

		public bool NtcAllStartParty( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			Nettention.Proud.RmiID __rmiID = RmiID.RmiID_NtcAllStartParty; __msg.Write(__rmiID);
			Nettention.Proud.HostID[] __remotes = new Nettention.Proud.HostID[1]; __remotes[0] = remote;
			return RmiSend(__remotes, rmiContext, __msg, RmiName_NtcAllStartParty, RmiID.RmiID_NtcAllStartParty);
		}

		public bool NtcAllStartParty( Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			Nettention.Proud.RmiID __rmiID = RmiID.RmiID_NtcAllStartParty; __msg.Write(__rmiID);
			return RmiSend(remotes, rmiContext, __msg, RmiName_NtcAllStartParty, RmiID.RmiID_NtcAllStartParty);
		}

		/// <summary>
		/// Writes the payload in this order: error code, user ID, platform code, nickname, then the
		/// flag. The receiver has to read the fields back in exactly this order.
		/// </summary>
		public bool AckUpdateProfilePicture( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int nErrorCode , string strUserID , int nPlatformCode , string strNickname , bool bProfilePicture )
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			Nettention.Proud.RmiID __rmiID = RmiID.RmiID_AckUpdateProfilePicture; __msg.Write(__rmiID);
			Nettention.Proud.Marshaler.Write( __msg, nErrorCode );
			Nettention.Proud.Marshaler.Write( __msg, strUserID );
			Nettention.Proud.Marshaler.Write( __msg, nPlatformCode );
			Nettention.Proud.Marshaler.Write( __msg, strNickname );
			Nettention.Proud.Marshaler.Write( __msg, bProfilePicture );
			Nettention.Proud.HostID[] __remotes = new Nettention.Proud.HostID[1]; __remotes[0] = remote;
			return RmiSend(__remotes, rmiContext, __msg, RmiName_AckUpdateProfilePicture, RmiID.RmiID_AckUpdateProfilePicture);
		}

		/// <summary>
		/// Writes the same five fields in the same order as the single-host overload, so both forms
		/// produce an identical payload.
		/// </summary>
		public bool AckUpdateProfilePicture( Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext , int nErrorCode , string strUserID , int nPlatformCode , string strNickname , bool bProfilePicture )
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			Nettention.Proud.RmiID __rmiID = RmiID.RmiID_AckUpdateProfilePicture; __msg.Write(__rmiID);
			Nettention.Proud.Marshaler.Write( __msg, nErrorCode );
			Nettention.Proud.Marshaler.Write( __msg, strUserID );
			Nettention.Proud.Marshaler.Write( __msg, nPlatformCode );
			Nettention.Proud.Marshaler.Write( __msg, strNickname );
			Nettention.Proud.Marshaler.Write( __msg, bProfilePicture );
			return RmiSend(remotes, rmiContext, __msg, RmiName_AckUpdateProfilePicture, RmiID.RmiID_AckUpdateProfilePicture);
		}

		/// <summary>
		/// Uses the same field layout as AckUpdateProfilePicture. Only the RmiID and the trailing
		/// bool argument differ.
		/// </summary>
		public bool AckUpdatePresentBlock( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int nErrorCode , string strUserID , int nPlatformCode , string strNickname , bool bPresentBlock )
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			Nettention.Proud.RmiID __rmiID = RmiID.RmiID_AckUpdatePresentBlock; __msg.Write(__rmiID);
			Nettention.Proud.Marshaler.Write( __msg, nErrorCode );
			Nettention.Proud.Marshaler.Write( __msg, strUserID );
			Nettention.Proud.Marshaler.Write( __msg, nPlatformCode );
			Nettention.Proud.Marshaler.Write( __msg, strNickname );
			Nettention.Proud.Marshaler.Write( __msg, bPresentBlock );
			Nettention.Proud.HostID[] __remotes = new Nettention.Proud.HostID[1]; __remotes[0] = remote;
			return RmiSend(__remotes, rmiContext, __msg, RmiName_AckUpdatePresentBlock, RmiID.RmiID_AckUpdatePresentBlock);
		}

		/// <summary>
		/// If a field is added or moved, change the single-host overload above in the same way so
		/// the two write orders stay matched.
		/// </summary>
		public bool AckUpdatePresentBlock( Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext , int nErrorCode , string strUserID , int nPlatformCode , string strNickname , bool bPresentBlock )
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			Nettention.Proud.RmiID __rmiID = RmiID.RmiID_AckUpdatePresentBlock; __msg.Write(__rmiID);
			Nettention.Proud.Marshaler.Write( __msg, nErrorCode );
			Nettention.Proud.Marshaler.Write( __msg, strUserID );
			Nettention.Proud.Marshaler.Write( __msg, nPlatformCode );
			Nettention.Proud.Marshaler.Write( __msg, strNickname );
			Nettention.Proud.Marshaler.Write( __msg, bPresentBlock );
			return RmiSend(remotes, rmiContext, __msg, RmiName_AckUpdatePresentBlock, RmiID.RmiID_AckUpdatePresentBlock);
		}

		
		/// <summary>
		/// Both properties read from Common, so the list and its count are defined in one place
		/// outside this class.
		/// </summary>
		public override Nettention.Proud.RmiID[] GetRmiIDList { get{ return Common.RmiIDList;} }
		public override int GetRmiIDListCount { get{ return Common.RmiIDListCount;} }
	}


}
