/*
 * Sets up a two-state machine for AI type 4005 that polls for avatars in Idle and uses the trigger
 * death state.
 */
using UnityEngine;

public class CFSM_4005_Trigger : CFSM
{
	public CFSM_4005_Trigger ()
	{
	}

	public override void SetupState()
	{
		aiType = AI_TYPE.AI_TYPE_4005_TRIGGER;
		currStateID = FSM_STATE.FSM_STATE_ID_IDLE;
		
		AddState (new CState_Idle_4005());
		AddState (new CState_Die_Trigger());
		
		currState = GetState(currStateID);
	}
}
