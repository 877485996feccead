/*
 * Defines the handler signatures that a ProudNet RMI stub on the client uses for incoming calls
 * about object parameters, quests, buff items, wait-room invites, zones and status values. Every
 * signature starts with the sender's HostID and the RmiContext, then lists that message's own
 * fields, and returns a bool.
 */
namespace Game2Client
{
	

	public partial class Stub : Nettention.Proud.RmiStub
	{
		public delegate bool NtcUpdateParamFloatValue2Delegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,int nObjectID,short sParamIndex,float fValue1,float fValue2);
		public delegate bool NtcUpdateParamIntValue1Delegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,short sParamIndex,int nValue1);
		/// <summary>
		/// Unlike NtcUpdateParamIntValue1Delegate, this variant names the target object through
		/// nObjectID and also carries a status TID.
		/// </summary>
		public delegate bool NtcUpdateParamIntValue1WithStatusTIDDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,int nObjectID,int nStatusTID,short sParamIndex,int nValue1);
		public delegate bool NtcUpdateParamIntValue2Delegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,int nObjectID,short sParamIndex,int nValue1,int nValue2);
		/// <summary>
		/// Receives all updated quests in one List&lt;TQuest&gt; rather than one call per quest.
		/// </summary>
		public delegate bool NtcUpdateQuestDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,System.Collections.Generic.List<TQuest> vecQuest);
		public delegate bool NtcUseBuffItemHPMPDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,int nItemTID);
		/// <summary>
		/// Identifies the inviter by nickname string, not by host ID, alongside the server index,
		/// start zone and stage TIDs.
		/// </summary>
		public delegate bool NtcWaitRoomInviteDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,string strInvitorNick,short sGameServerIndex,int nStartZoneTID,int nStageTID);
		public delegate bool NtcZoneClearDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,int nZoneTID);
		public delegate bool NtcZoneReadyToRunDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,int nZoneTID);
		public delegate bool ReturnToMyWaitroomDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,int nWaitroomUID);
		/// <summary>
		/// The UpdateStatus pair takes the parameter index as int and the value as float, whereas
		/// the NtcUpdateParam signatures use a short index.
		/// </summary>
		public delegate bool UpdateStatusParamIndexFDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,int nObjectID,int nParamIndex,float fValue);
		public delegate bool UpdateStatusParamIndexWithStatusTIDDelegate(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext,int nObjectID,int nTransposerTID,sbyte cBuffType,int nParamIndex,float fValue);
    }

	

}
