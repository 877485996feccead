/*
 * Sets up a two-state machine for AI type 4001 that starts in the prob idle state, whose table
 * accepts only a death input.
 */
using UnityEngine;

public class CFSM_4001_Prob : CFSM
{
	public CFSM_4001_Prob ()
	{
	}

	public override void SetupState()
	{
		aiType = AI_TYPE.AI_TYPE_4001_PROB;
		currStateID = FSM_STATE.FSM_STATE_ID_IDLE;
		
		AddState (new CState_Idle_Prob());
		AddState (new CState_Die());
		
		currState = GetState(currStateID);
	}
}
