/*
 * Keeps the CState_Attack_1002 update steps and restates the same transition table: timeout
 * returns to Alert, a hit or a target moving out of attack range goes to Chase, a lost or
 * out-of-aggro target goes to Idle, and damage and death go to their own states.
 */
using UnityEngine;

public class CState_Attack_2001 : CState_Attack_1002
{
	public CState_Attack_2001 ()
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
				// 공격종료 후 다시 Alert 상태
				nNextStateID = FSM_STATE.FSM_STATE_ID_ALERT;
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
