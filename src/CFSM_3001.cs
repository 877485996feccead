/*
 * Builds a seven-state machine for AI type 3001 that starts in Appear and uses the 3001 idle
 * state, which leaves Idle only on damage, death or collision.
 */
using UnityEngine;

public class CFSM_3001 : CFSM
{
	public CFSM_3001 ()
	{
	}

	public override void SetupState()
	{
		aiType = AI_TYPE.AI_TYPE_3001;
		currStateID = FSM_STATE.FSM_STATE_ID_APPEAR;
		
		AddState (new CState_Appear());
		AddState (new CState_Idle_3001());
		AddState (new CState_Alert());
		AddState (new CState_Chase());
		AddState (new CState_Attack());
		
		AddState (new CState_Damage());
		AddState (new CState_Die());
		
		currState = GetState(currStateID);
	}
}
