public class CFSM_6021_Lamia : CFSM
{
    public CFSM_6021_Lamia()
    {
    }

    public override void SetupState()
    {
        aiType = AI_TYPE.AI_TYPE_6021_LAMIA;
        currStateID = FSM_STATE.FSM_STATE_ID_IDLE;

        AddState(new CState_Appear());
		AddState(new CState_Idle_6021());
        AddState(new CState_Chase_6021());
        AddState(new CState_Attack_6021());
        AddState(new CState_Damage());
        AddState(new CState_Die());

        currState = GetState(currStateID);
    }
}

/// <summary>
/// 함정형 몬스터 상태 클래스
/// </summary>
public class CState_Idle_6021 : CState_Idle
{
    public CState_Idle_6021()
    {
    }

	/// <summary>
    /// 상태가 활성화될 때 수행
    /// </summary>
    public override void OnEnter()
    {
		ownerFSM.ownerNPC.Idle( ownerFSM.ownerNPC.GetOwnerRuntimeObjectData().lookDirection );
		if( IsThereHideChildObject(0) == false )
		{
			stateStepID = STATE_STEP.STATE_STEP_UPDATE2;
		}
		else
		{
			stateStepID = STATE_STEP.STATE_STEP_UPDATE;
		}
	}

	/// <summary>
    /// 상태가 갱신될 때 수행
    /// </summary>
    public override void OnUpdate()
	{
		/// 함정형 몬스터(22103082:파크)는 정적인 몬스터 형태로서 평상시 몬스터로 변경하여 줄려면 상태변경 기능을 제거하여야 한다.
		/// 지정된 시간이 되면 패트롤 상태로 선회한다.
		if( timer.ConsumeOnce() )
		{
			/// 근처에 아바타가 등장했는지 체크한다.
			System.Collections.Generic.List<ObjectInfo> arrayAvatarList = null;
			// The list is assumed to be non-null after the call.
			ownerFSM.ownerNPC.GetAvatarList( ownerFSM.ownerNPC.mobTemplate.MobSightRange, out arrayAvatarList );
			// The trap does not fire again while its previous projectile (child 0) still exists.
			if( arrayAvatarList.Count > 0 
				&& GetChildObject(0) == null )
			{
				CFSMMsg FSMMsg = new CFSMMsg();
				FSMMsg.m_nInputID = FSM_INPUT.FSM_INPUT_ID_DECIDE_CHASE;
				FSMMsg.m_nDamage = 0;
				ownerFSM.AddFSMMsg( FSMMsg );
				return;
			}
			/// 몬스터가 경계 상태로 바뀌지 않으면 로비로 보낼 필요 없이 0.5초 후에 근처 아바타를 체크하러 다시 Idle로 들어간다.(이렇게 하지 않으면 몬스터가 로비로 돌아가서 이상하게 보인다).
			/// 게임 테스트 중 이상하게 보인다는 회의에 따라서 변경한다(기존: 로비성지 처리).
			timer.Start( 0.5f );
			// Otherwise it polls again after 0.5 seconds; OnEnd returns to UPDATE when that timer
			// fires.
			stateStepID = STATE_STEP.STATE_STEP_END;
		}
	}

	/// <summary>
    /// 상태가 갱신될 때 수행
    /// </summary>
    public override void OnUpdate2()
	{
		return;
	}

	/// <summary>
    /// 상태가 비활성화될 때 수행
    /// </summary>
    public override void OnEnd()
	{
		if( timer.ConsumeOnce() )
		{
			stateStepID = STATE_STEP.STATE_STEP_UPDATE;
		}
	}
}

/// <summary>
/// Chase for the trap: it goes back to Idle while child 0 is still alive, otherwise it attacks with
/// group 01.
/// </summary>
public class CState_Chase_6021 : CState_Chase_6014
{
    public CState_Chase_6021()
    {
    }
    
	/// <summary>
    /// 상태가 활성화될 때 수행
    /// </summary>
    public override void OnEnter()
	{
		/// 몬스터의 총알이 날라가는 도중이라면 함정 스킬이 아닌 단순 Idle로 복귀하여서 다시 체크를 해준다.
		if( GetChildObject(0) != null )
		{
            CFSMMsg FSMMsg = new CFSMMsg();
            FSMMsg.m_nInputID = FSM_INPUT.FSM_INPUT_ID_TARGET_DISAPPEAR;
            ownerFSM.AddFSMMsg( FSMMsg );
			return;
		}

		// 1스테이지 모든 몹은 스킬을 하나만 가지고 있으므로, 이런식으로 처리하거나 
        short shTemplateID = ownerFSM.ownerNPC.mobTemplate.short_SkillGroupTID_01;
        if( ownerFSM.ownerNPC.SetupSkillCombo(shTemplateID) == true )
        {
            CFSMMsg FSMMsg = new CFSMMsg();
            FSMMsg.m_nInputID = FSM_INPUT.FSM_INPUT_ID_TARGET_NEAR_TO_ATTACK;
            ownerFSM.AddFSMMsg( FSMMsg );
            return;
		}
    }
}

public class CState_Attack_6021 : CState_Attack_6014
{
    public CState_Attack_6021()
    {
    }

	/// <summary>
    /// 상태가 활성화될 때 수행
    /// </summary>
    public override void OnEnter()
    {
		/// Mob별 스킬사용 코드 - Start
		if( ownerFSM.ownerNPC.skillData == null )
		{
			CFSMMsg FSMMsg = new CFSMMsg();
            FSMMsg.m_nInputID = FSM_INPUT.FSM_INPUT_ID_TARGET_DISAPPEAR;
            ownerFSM.AddFSMMsg( FSMMsg );
			return;
		}
		
		LookDirections lookDirection = ownerFSM.ownerNPC.GetOwnerRuntimeObjectData().lookDirection;
		ownerFSM.ownerNPC.Attack( lookDirection );
		/// 몬스터의 총알이 출력되지 않은 경우에만 출력시킨다.
		if( GetChildObject(0) == null )
		{
			// Only one projectile is kept alive at a time.
			GenHideChildObject(0);
		}
		timer.Start( ownerFSM.ownerNPC.skillData.totalTime );
		stateStepID = STATE_STEP.STATE_STEP_UPDATE;
    }
}
