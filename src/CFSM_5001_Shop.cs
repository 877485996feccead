/*
 * Registers Appear and the shop idle state but starts in Idle; the shop idle state accepts no
 * input.
 */
using UnityEngine;

public class CFSM_5001_Shop : CFSM
{
	public CFSM_5001_Shop ()
	{
	}

	public override void SetupState()
	{
		aiType = AI_TYPE.AI_TYPE_5001_SHOP;
		currStateID = FSM_STATE.FSM_STATE_ID_IDLE;
		
		AddState (new CState_Appear());
		AddState (new CState_Idle_Shop());
		
		currState = GetState(currStateID);
	}
}
