/// <summary>
/// Builds a seven-state machine for AI type 2001 that starts in Appear, idles with the
/// chase-deciding idle state and attacks through the 2001 attack state.
/// </summary>
public class CFSM_2001 : CFSM
{
	public CFSM_2001 ()
	{
	}

	public override void SetupState()
	{
		aiType = AI_TYPE.AI_TYPE_2001;
		currStateID = FSM_STATE.FSM_STATE_ID_APPEAR;
		
		AddState (new CState_Appear());
		AddState (new CState_Idle_2_C());
		AddState (new CState_Alert());
		AddState (new CState_Chase());
		AddState (new CState_Attack_2001());

		AddState (new CState_Damage());
		AddState (new CState_Die());
		
		currState = GetState(currStateID);
	}
}
