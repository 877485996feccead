/*
 * Replaces the inherited 4001 setup entirely with AI type 4003, pairing the prob idle state with
 * the trigger death state.
 */
using UnityEngine;

public class CFSM_4003_Trigger : CFSM_4001_Prob
{
	public CFSM_4003_Trigger ()
	{
	}

	public override void SetupState()
	{
		aiType = AI_TYPE.AI_TYPE_4003_TRIGGER;
		currStateID = FSM_STATE.FSM_STATE_ID_IDLE;
		
		AddState (new CState_Idle_Prob());
		AddState (new CState_Die_Trigger());
		
		currState = GetState(currStateID);
	}
}
