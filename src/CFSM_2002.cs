/// <summary>
/// Builds a seven-state machine for AI type 2002 that starts in Appear, idles with the
/// alert-deciding idle state and attacks through the 2002 attack state.
/// </summary>
public class CFSM_2002 : CFSM
{
	public CFSM_2002 ()
	{
	}

	public override void SetupState()
	{
		aiType = AI_TYPE.AI_TYPE_2002;
		currStateID = FSM_STATE.FSM_STATE_ID_APPEAR;
		
		AddState (new CState_Appear());
		AddState (new CState_Idle_2_A());
		AddState (new CState_Alert());
		AddState (new CState_Chase());
		AddState (new CState_Attack_2002());

		AddState (new CState_Damage());
		AddState (new CState_Die());
		
		currState = GetState(currStateID);
	}
}
