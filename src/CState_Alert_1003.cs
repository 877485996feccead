/*
 * Transition table for the 1003 alert state, which keeps the base alert behaviour but never moves
 * on to Chase or Attack. Timeouts and collisions with props or walls re-enter Alert, damage and
 * death go to their own states, and a lost or out-of-aggro target returns the machine to Idle.
 */
using UnityEngine;

public class CState_Alert_1003 : CState_Alert 
{
	public CState_Alert_1003 ()
	{
	}

	public override bool Transition (CFSMMsg FSMMsg, out FSM_STATE nNextStateID)
	{
		//  State Transition Table
		nNextStateID = 0;
		
		switch (FSMMsg.m_nInputID)
		{
		case FSM_INPUT.FSM_INPUT_ID_TIMEOUT:					// TimeOut
			{
				nNextStateID = FSM_STATE.FSM_STATE_ID_ALERT;
				return true;
			}
		case FSM_INPUT.FSM_INPUT_ID_DAMAGE:
			nNextStateID = FSM_STATE.FSM_STATE_ID_DAMAGE;
			return true;
		case FSM_INPUT.FSM_INPUT_ID_DIE:					// Die
			nNextStateID = FSM_STATE.FSM_STATE_ID_DIE;
			return true;
		case FSM_INPUT.FSM_INPUT_ID_TARGET_DISAPPEAR:			// Target Disappeared
			nNextStateID = FSM_STATE.FSM_STATE_ID_IDLE;
			return true;
		case FSM_INPUT.FSM_INPUT_ID_TARGET_OUT_OF_AGRRO:			// Target is Out of Agrro
			nNextStateID = FSM_STATE.FSM_STATE_ID_IDLE;
			return true;
		case FSM_INPUT.FSM_INPUT_ID_COLLIDE_PROB:
		case FSM_INPUT.FSM_INPUT_ID_COLLIDE_WALL:
			nNextStateID = FSM_STATE.FSM_STATE_ID_ALERT;
			return true;
		default:
			return false;
		}
	}
}
