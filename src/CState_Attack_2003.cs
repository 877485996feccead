/*
 * Uses the CState_Attack_1002 update steps but maps timeout to Chase instead of Alert, so every
 * exit after an attack that keeps the target leads back to Chase; this matches CFSM_2003, which
 * registers no Alert state.
 */
using UnityEngine;

public class CState_Attack_2003 : CState_Attack_1002
{
	public CState_Attack_2003 ()
	{
	}

	public override bool Transition (CFSMMsg FSMMsg, out FSM_STATE nNextStateID)
	{
		//  State Transition Table
		nNextStateID = 0;
		
		switch (FSMMsg.m_nInputID)
		{
		// The END step's TIMEOUT therefore also returns to Chase.
		case FSM_INPUT.FSM_INPUT_ID_TIMEOUT:					// TimeOut
			{
				nNextStateID = FSM_STATE.FSM_STATE_ID_CHASE;
				return true;
			}
		case FSM_INPUT.FSM_INPUT_ID_TARGET_DISAPPEAR:			// Target Disappeared
		case FSM_INPUT.FSM_INPUT_ID_TARGET_OUT_OF_AGRRO:			// Target is Out of Agrro
			{
					nNextStateID = FSM_STATE.FSM_STATE_ID_IDLE;
					return true;
			}
		case FSM_INPUT.FSM_INPUT_ID_DAMAGE:			// Damage
			// 피격 상태로 전이.
			nNextStateID = FSM_STATE.FSM_STATE_ID_DAMAGE;
			return true;
		case FSM_INPUT.FSM_INPUT_ID_DIE:					// Die
			nNextStateID = FSM_STATE.FSM_STATE_ID_DIE;
			return true;
		case FSM_INPUT.FSM_INPUT_ID_TARGET_AWAY_TO_ATTACK:
			nNextStateID = FSM_STATE.FSM_STATE_ID_CHASE;
			return true;
		case FSM_INPUT.FSM_INPUT_ID_ATTACK_SUCCESS:
			nNextStateID = FSM_STATE.FSM_STATE_ID_CHASE;
			return true;
			
		default:
			return false;
		}
	}
}
