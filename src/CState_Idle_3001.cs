/*
 * Idle state for AI type 3001 that never leaves Idle on its own: its table ignores timeouts and
 * has no alert or chase inputs, so only damage, death or a collision, which re-enters Idle, change
 * state.
 */
using UnityEngine;

public class CState_Idle_3001 : CState_Idle
{
	public CState_Idle_3001 ()
	{
	}

	public override bool Transition (CFSMMsg FSMMsg, out FSM_STATE nNextStateID)
	{
		//  State Transition Table
		nNextStateID = 0;
		
		switch (FSMMsg.m_nInputID)
		{
		case FSM_INPUT.FSM_INPUT_ID_TIMEOUT:					// TimeOut
			break;
		case FSM_INPUT.FSM_INPUT_ID_DAMAGE:					// Damage
			nNextStateID = FSM_STATE.FSM_STATE_ID_DAMAGE;
			return true;
		case FSM_INPUT.FSM_INPUT_ID_DIE:					// Die
			nNextStateID = FSM_STATE.FSM_STATE_ID_DIE;
			return true;
		case FSM_INPUT.FSM_INPUT_ID_COLLIDE_PROB:
		case FSM_INPUT.FSM_INPUT_ID_COLLIDE_WALL:
			nNextStateID = FSM_STATE.FSM_STATE_ID_IDLE;
			return true;
		}
		return false;
	}

	public override void OnUpdate ()
	{
		// Expiry only reruns the enter step; no target check is made.
		if (timer.ConsumeOnce ()) {
			stateStepID = STATE_STEP.STATE_STEP_ENTER;
		} else {
			
		}
	}
}
