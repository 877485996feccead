/// <summary>
/// Builds the AI type 6022 state machine, which starts in idle and registers appear, idle, chase,
/// attack, damage and die states. It reuses the attack state defined for type 6014.
/// </summary>
public class CFSM_6022_Brindish : CFSM
{
    public CFSM_6022_Brindish()
    {
    }

    public override void SetupState()
    {
        aiType = AI_TYPE.AI_TYPE_6022_BRINDISH;
        currStateID = FSM_STATE.FSM_STATE_ID_IDLE;

        AddState(new CState_Appear());
		AddState(new CState_Idle_6022());
        AddState(new CState_Chase_6022());
        AddState(new CState_Attack_6014());
        AddState(new CState_Damage());
        AddState(new CState_Die());

        currState = GetState(currStateID);
    }
}
public class CState_Idle_6022 : CState_Idle
{
    public CState_Idle_6022()
    {
    }

	/// <summary>
    /// 상태가 활성화될 때 수행
    /// </summary>
    public override void OnEnter()
    {
		// Each entry plays the idle pose in the current facing and then queues a chase decision
		// with zero damage, so idle hands off to chase without a sighting check.
		ownerFSM.ownerNPC.Idle( ownerFSM.ownerNPC.GetOwnerRuntimeObjectData().lookDirection );
		CFSMMsg FSMMsg = new CFSMMsg();
		FSMMsg.m_nInputID = FSM_INPUT.FSM_INPUT_ID_DECIDE_CHASE;
		FSMMsg.m_nDamage = 0;
		ownerFSM.AddFSMMsg( FSMMsg );
	}
}
