using UnityEngine;

public class CState_Die_Trigger : CState_Die 
{
	public CState_Die_Trigger ()
	{
	}
	
	/// <summary>
	/// The child is spawned even for traps (prop mobs); only non-props are erased and reported to the server.
	/// </summary>
	public override void OnEnd ()
	{
		GenHideChildObject (0);
		
		if (ownerFSM.ownerNPC.GetMobType () != MOB_TYPE_DEF.MOB_TYPE_PROP)
		{
			EraseObject(ownerFSM.ownerNPC.id);
			// Reliable send to the server so the disappearance is not lost.
			NetworkMng.instance.GameCon.c2sProxy.ReqNpcDisappear(Nettention.Proud.HostID.HostID_Server, Nettention.Proud.RmiContext.ReliableSend, ownerFSM.ownerNPC.id);
		}
	}
}
