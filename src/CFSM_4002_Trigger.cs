/*
 * Sets up a one-state machine for AI type 4002 whose trigger idle state accepts no input.
 */
using UnityEngine;

public class CFSM_4002_Trigger : CFSM
{
	public CFSM_4002_Trigger ()
	{
	}

	public override void SetupState()
	{
		aiType = AI_TYPE.AI_TYPE_4002_TRIGGER;
		currStateID = FSM_STATE.FSM_STATE_ID_IDLE;
		
		AddState (new CState_Idle_Trigger());
		
		currState = GetState(currStateID);
	}
}
