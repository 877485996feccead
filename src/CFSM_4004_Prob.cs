/*
 * Builds a five-state machine for AI type 4004 that registers no Appear state and starts in Idle,
 * then chases and attacks through the 4004 states.
 */
using UnityEngine;

public class CFSM_4004_Prob : CFSM
{
	public CFSM_4004_Prob ()
	{
	}

	public override void SetupState()
	{
		aiType = AI_TYPE.AI_TYPE_4004_PROB;
		currStateID = FSM_STATE.FSM_STATE_ID_IDLE;
		
		AddState (new CState_Idle_2_C());
		AddState (new CState_Chase_4004());
		AddState (new CState_Attack_4004());
		AddState(new CState_Damage());
		AddState (new CState_Die());
		
		currState = GetState(currStateID);
	}
}
