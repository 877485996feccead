/// <summary>
/// Builds a six-state machine for AI type 2003 with no Alert state: it starts in Appear, idles into
/// Chase and attacks through the 2003 attack state.
/// </summary>
public class CFSM_2003 : CFSM
{
	public CFSM_2003 ()
	{
	}

	public override void SetupState()
	{
		aiType = AI_TYPE.AI_TYPE_2003;
		currStateID = FSM_STATE.FSM_STATE_ID_APPEAR;
		
		AddState (new CState_Appear());
		AddState (new CState_Idle_2_C());
		AddState (new CState_Chase());
		AddState (new CState_Attack_2003());
		AddState (new CState_Damage());
		AddState (new CState_Die());
		
		currState = GetState(currStateID);
	}
}
