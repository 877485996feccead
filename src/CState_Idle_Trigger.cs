/*
 * Trigger idle that checks every half second for avatars within sight range; on finding one it
 * calls GenHideChildObject(0) and moves to the END step, whose handler does nothing. Its
 * transition table accepts no input.
 */
using UnityEngine;
using System.Collections.Generic;

public class CState_Idle_Trigger : CState_Idle 
{
	public CState_Idle_Trigger ()
	{
	}
	
	public override bool Transition (CFSMMsg FSMMsg, out FSM_STATE nNextStateID)
	{
		//  State Transition Table
		nNextStateID = 0;
		
		return false;
	}
	
	public override void OnEnter ()
	{
		List<ObjectInfo> avatarList = null;
		ownerFSM.ownerNPC.GetAvatarList (ownerFSM.ownerNPC.mobTemplate.MobSightRange, out avatarList);
		if (avatarList.Count > 0)
		{
			GenHideChildObject (0);
			stateStepID = STATE_STEP.STATE_STEP_END;
			return ;
		}
		
		timer.Start (0.5f);
		stateStepID = STATE_STEP.STATE_STEP_UPDATE;
	}
	
	public override void OnUpdate ()
	{
		// Expiry reruns the enter step, which repeats the avatar check.
		if (timer.ConsumeOnce ()) {
			stateStepID = STATE_STEP.STATE_STEP_ENTER;
		} else {
			
		}
	}
	
	public override void OnEnd ()
	{
	}
}
