/*
 * Polls for avatars every half second: OnEnter idles the owner in its current facing, OnUpdate
 * checks the sight range, and OnEnd waits out the timer and returns to OnUpdate.
 */
using UnityEngine;
using System.Collections.Generic;

public class CState_Idle_4005 : CState_Idle 
{
	public CState_Idle_4005 ()
	{
	}
	
	public override void OnEnter ()
	{
		ownerFSM.ownerNPC.Idle(ownerFSM.ownerNPC.GetOwnerRuntimeObjectData().lookDirection);
		
		stateStepID = STATE_STEP.STATE_STEP_UPDATE;
	}
	
	public override void OnUpdate ()
	{
		List<ObjectInfo> avatarList = null;
		ownerFSM.ownerNPC.GetAvatarList (ownerFSM.ownerNPC.mobTemplate.MobSightRange, out avatarList);
		// Any avatar within sight range makes the map manager kill the owner.
		if (avatarList.Count > 0) {
			
			MapManager.instance.KillObject(ownerFSM.ownerNPC.id);
			return ;
		}
		// No avatar seen, so wait half a second in the END step before checking again.
		timer.Start (0.5f);
		stateStepID = STATE_STEP.STATE_STEP_END;
	}
	
	public override void OnEnd ()
	{
		if (timer.ConsumeOnce ()) {
			stateStepID = STATE_STEP.STATE_STEP_UPDATE;
		}
	}	
}
