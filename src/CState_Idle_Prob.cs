/*
 * Idle state for prop-like mobs that reacts only to a death input. Every thirty seconds it reruns
 * the enter step, calling Idle again only when the template's int_Idle is positive.
 */
using UnityEngine;

public class CState_Idle_Prob : CState_Idle 
{
	public CState_Idle_Prob ()
	{
	}
	
	public override bool Transition (CFSMMsg FSMMsg, out FSM_STATE nNextStateID)
	{
		//  State Transition Table
		nNextStateID = 0;
		
		FSM_INPUT inputID = FSMMsg.m_nInputID;
		switch (inputID)
		{
		case FSM_INPUT.FSM_INPUT_ID_DIE:					// Die
			nNextStateID = FSM_STATE.FSM_STATE_ID_DIE;
			return true;
		}
		return false;
	}
	
	public override void OnEnter ()
	{
		if (ownerFSM.ownerNPC.mobTemplate.int_Idle > 0) {
			ownerFSM.ownerNPC.Idle (ownerFSM.ownerNPC.GetOwnerRuntimeObjectData ().lookDirection);
		}
		// The timer is armed even when int_Idle is not positive, so the loop keeps running either
		// way.
		timer.Start (30.0f);
		stateStepID = STATE_STEP.STATE_STEP_UPDATE;
	}
	
	public override void OnUpdate ()
	{
		if (timer.ConsumeOnce ()) {
			stateStepID = STATE_STEP.STATE_STEP_ENTER;
		} else {
			
		}
	}
}
