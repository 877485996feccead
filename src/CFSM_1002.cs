/// <summary>
/// AI type 1002 uses the same seven-state setup as 1001. It starts in APPEAR instead and uses
/// CState_Attack_1002 in place of the common attack state.
/// </summary>
public class CFSM_1002 : CFSM
{
    public override void SetupState()
    {
        /*
         * Setup StateIDs
         */
        aiType = AI_TYPE.AI_TYPE_1002;
        currStateID = FSM_STATE.FSM_STATE_ID_APPEAR;

        /*
         * Setup States
         */
        AddState(new CState_Appear());
        AddState(new CState_Idle());
        AddState(new CState_Alert());
        AddState(new CState_Chase());
        AddState(new CState_Attack_1002() );
        AddState(new CState_Damage());
        AddState(new CState_Die());

        currState = GetState(currStateID);
    }
}
