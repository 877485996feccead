/*
 * Shop idle state that accepts no input. When int_Idle is positive it idles and repeats every
 * thirty seconds; otherwise OnEnter sets no timer and changes no step.
 */
using UnityEngine;

public class CState_Idle_Shop : CState_Idle 
{
	public CState_Idle_Shop ()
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
		if (ownerFSM.ownerNPC.mobTemplate.int_Idle > 0) {
			
			ownerFSM.ownerNPC.Idle(ownerFSM.ownerNPC.GetOwnerRuntimeObjectData().lookDirection);
			timer.Start(30.0f);
			stateStepID = STATE_STEP.STATE_STEP_UPDATE;
		}
	}

	public override void OnUpdate ()
	{
		// Expiry reruns the enter step, starting the next thirty-second idle.
		if (timer.ConsumeOnce ()) {
			stateStepID = STATE_STEP.STATE_STEP_ENTER;
		} else {
			
		}
	}
}
