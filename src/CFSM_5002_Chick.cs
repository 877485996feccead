/*
 * Registers Appear and the chick idle loop for AI type 5002, starting directly in Idle rather than
 * Appear.
 */
using UnityEngine;

public class CFSM_5002_Chick : CFSM
{
	public CFSM_5002_Chick ()
	{
		
	}

	public override void SetupState()
	{
		aiType = AI_TYPE.AI_TYPE_5002_CHICK;
		currStateID = FSM_STATE.FSM_STATE_ID_IDLE;
		
		AddState (new CState_Appear());
		AddState (new CState_Idle_Chick());
		
		currState = GetState(currStateID);
	}
}
