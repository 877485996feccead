/// <summary>
/// AI type 1001 starts in IDLE and registers seven states. currState is looked up after
/// registration because GetState returns null for IDs not yet added.
/// </summary>
public class CFSM_1001 : CFSM
{
    public override void SetupState()
    {
        /*
         * Setup StateIDs
         */
        aiType = AI_TYPE.AI_TYPE_1001;
        currStateID = FSM_STATE.FSM_STATE_ID_IDLE;
        
        /*
         * Setup States
         */
        AddState(new CState_Appear());
        AddState(new CState_Idle());
        AddState(new CState_Alert());
        AddState(new CState_Chase());
        AddState(new CState_Attack());
        AddState(new CState_Damage());
        AddState(new CState_Die());

        currState = GetState(currStateID);
    }
}
