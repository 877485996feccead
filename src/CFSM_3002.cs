/// <summary>
/// Builds a seven-state machine for AI type 3002 that starts in Appear and uses the 3002 alert
/// state, which stays in Alert on timeout.
/// </summary>
public class CFSM_3002 : CFSM
{
	public CFSM_3002 ()
	{
	}

	public override void SetupState()
	{
		aiType = AI_TYPE.AI_TYPE_3002;
		currStateID = FSM_STATE.FSM_STATE_ID_APPEAR;
		
		AddState (new CState_Appear());
		AddState (new CState_Idle());
		AddState (new CState_Alert_3002());
		AddState (new CState_Chase());
		AddState (new CState_Attack());
		
		AddState (new CState_Damage());
		AddState (new CState_Die());
		
		currState = GetState(currStateID);
	}
}
