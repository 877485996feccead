/// <summary>
/// Sets up the AI type 6018 machine, starting in idle, with the alert state, the generic chase
/// state and the attack state used by type 6016.
/// </summary>
public class CFSM_6018_Lamia : CFSM
{
    public CFSM_6018_Lamia()
    {
    }

	/// <summary>
    /// 상태를 셋업한다.
    /// </summary>
    public override void SetupState()
    {
        aiType = AI_TYPE.AI_TYPE_6018_LAMIA;
        currStateID = FSM_STATE.FSM_STATE_ID_IDLE;

        AddState(new CState_Appear());
        AddState(new CState_Idle_2_C());
        AddState(new CState_Alert());
        AddState(new CState_Chase());
        AddState(new CState_Attack_6016());
        AddState(new CState_Damage());
        AddState(new CState_Die());

        currState = GetState(currStateID);
    }
}
