/// <summary>
/// Drives a child NPC of the 6019 boss that attacks with its first skill group only while the boss
/// is not burrowed, and otherwise polls once a second. The attack state plays the skill in the
/// current facing and posts a timeout when it ends.
/// </summary>
public class CFSM_6020_Lamia : CFSM
{
    public CFSM_6020_Lamia()
    {
    }

	/// <summary>
    /// 상태를 셋업한다.
    /// </summary>
    public override void SetupState()
    {
        aiType = AI_TYPE.AI_TYPE_6020_LAMIA;
        currStateID = FSM_STATE.FSM_STATE_ID_IDLE;

        AddState(new CState_Appear());
		AddState(new CState_Idle_2_C());
        AddState(new CState_Chase_6020());
        AddState(new CState_Attack_6020());
        AddState(new CState_Damage());
        AddState(new CState_Die());

        currState = GetState(currStateID);
    }
}

public class CState_Chase_6020 : CState_Chase
{
    public CState_Chase_6020()
    {
    }

	/// <summary>
    /// 상태가 활성화될 때 수행
    /// </summary>
    public override void OnEnter()
    {
		// Without a parent, the state waits one second and OnUpdate then re-enters it.
		ObjectInfo pParent = GetParentObject();
		if( pParent == null )
		{
			timer.Start( 1.0f );
			stateStepID = STATE_STEP.STATE_STEP_UPDATE;
			return;
		}
		
		// Both casts require the parent to be a CNPC running the 6019 machine; any other type
		// throws InvalidCastException.
		CNPC pNPC = (CNPC)pParent.runtimeObjectData.tObject;
		CFSM_6019_Lamia pFSM = (CFSM_6019_Lamia)pNPC.fsm;
		// While the boss has started and burrowed, the child holds off and retries after one
		// second.
		if( pFSM.m_bStart && pFSM.m_bUp == false )
		{
			timer.Start( 1.0f );
			stateStepID = STATE_STEP.STATE_STEP_UPDATE;
			return;
		}
		
		short shTemplateID = ownerFSM.ownerNPC.mobTemplate.short_SkillGroupTID_01;
        if( ownerFSM.ownerNPC.SetupSkillCombo(shTemplateID) == true )
        {
            CFSMMsg FSMMsg = new CFSMMsg();
            FSMMsg.m_nInputID = FSM_INPUT.FSM_INPUT_ID_TARGET_NEAR_TO_ATTACK;
            ownerFSM.AddFSMMsg( FSMMsg );
        }
	}

	/// <summary>
    /// 상태가 갱신될 때 수행
    /// </summary>
    public override void OnUpdate()
    {
        if( timer.ConsumeOnce() )
        {
			stateStepID = STATE_STEP.STATE_STEP_ENTER;
		}
	}
}

public class CState_Attack_6020 : CState_Attack
{
    public CState_Attack_6020()
    {
    }

    /// <summary>
    /// 상태가 활성화될 때 수행
    /// </summary>
    public override void OnEnter()
    {
		if( ownerFSM.ownerNPC.skillData == null )
		{
			CFSMMsg FSMMsg = new CFSMMsg();
            FSMMsg.m_nInputID = FSM_INPUT.FSM_INPUT_ID_TARGET_DISAPPEAR;
            ownerFSM.AddFSMMsg( FSMMsg );
			return;
		}
		
		LookDirections lookDirection = ownerFSM.ownerNPC.GetOwnerRuntimeObjectData().lookDirection;
		ownerFSM.ownerNPC.Attack( lookDirection );
		timer.Start( ownerFSM.ownerNPC.skillData.totalTime );
		stateStepID = STATE_STEP.STATE_STEP_UPDATE;
    }

	/// <summary>
    /// 상태가 갱신될 때 수행
    /// </summary>
    public override void OnUpdate()
	{
		/// 시간이 다되면 상태 전환
		if( timer.ConsumeOnce() )
		{
			// Once the skill's total time has elapsed, a timeout is posted so the machine can
			// leave attack.
			CFSMMsg FSMMsg = new CFSMMsg();
			FSMMsg.m_nInputID = FSM_INPUT.FSM_INPUT_ID_TIMEOUT;
			ownerFSM.AddFSMMsg( FSMMsg );
		}
	}
}
