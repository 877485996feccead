/*
 * Builds the state set for the 6024 Brindish AI, which starts in the idle state.
 */
using UnityEngine;

public class CFSM_6024_Brindish : CFSM
{
	public CFSM_6024_Brindish()
	{
	}

	public override void SetupState()
	{
		aiType = AI_TYPE.AI_TYPE_6024_BRINDISH;
		currStateID = FSM_STATE.FSM_STATE_ID_IDLE;
		AddState(new CState_Appear());
		AddState(new CState_Idle_2_C());
		AddState(new CState_Alert());
		AddState(new CState_Chase_6024());
		AddState(new CState_Attack_2003());
		AddState(new CState_Damage());
		AddState(new CState_Die());
		// The current state is looked up only after every AddState call, so the lookup can see all
		// seven states.
		base.currState = GetState(currStateID);
	}
}
