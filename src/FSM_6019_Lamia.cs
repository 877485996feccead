/// <summary>
/// Runs a boss that cycles through three skill groups, driven by two flags on this machine that its
/// chase and attack states share. With m_bStart false it uses group 0, and once that attack times
/// out it sets m_bStart and reveals a child keyed by group 0's ID. When that child is no longer
/// alive it uses group 1, which clears m_bUp. With m_bUp false it uses group 2, which resets both
/// flags so the cycle starts over. The chase state kills the boss once child 5 is no longer alive.
/// </summary>
public class CFSM_6019_Lamia : CFSM
{
	/// ///// 보스 공격 함정 몹 출력 관련
	public bool m_bStart = false;
	/// <summary>
	/// Cleared by the group 1 attack and set again by the group 2 attack; child NPCs of type 6020
	/// also read it through their parent's machine.
	/// </summary>
	public bool m_bUp = true;
	
    public CFSM_6019_Lamia()
    {
    }

	/// <summary>
    /// 상태를 셋업한다.
    /// </summary>
    public override void SetupState()
    {
        aiType = AI_TYPE.AI_TYPE_6019_LAMIA;
        currStateID = FSM_STATE.FSM_STATE_ID_IDLE;

        AddState(new CState_Appear());
        AddState(new CState_Idle_2_C());
        AddState(new CState_Alert());
        AddState(new CState_Chase_6019());
        AddState(new CState_Attack_6019());
        AddState(new CState_Damage());
        AddState(new CState_Die());

        currState = GetState(currStateID);
    }
}

public class CState_Chase_6019 : CState_Chase
{
    public CState_Chase_6019()
    {
    }

    public override void OnEnter()
    {
		// 보스 떨어지는 조각 떨어졌는지 확인 - Start
		ObjectInfo pChild5 = GetAliveChildObject( 5 );
		// Checked before any skill choice, so without a living child 5 the boss is killed through
		// the map manager whatever the flags say.
		if( pChild5 == null )
		{
            MapManager.instance.KillObject(ownerFSM.ownerNPC.id);
			return;
		}
		// 보스 떨어지는 조각 떨어졌는지 확인 - End

		/// 다들 알고 있다시피 초기 스킬 사용을 위한 기본적인 스킬 체크 하고 기본 스킬을 발동하려고 한다.
		if( ((CFSM_6019_Lamia)ownerFSM).m_bStart == false && GetChildObject( (short)(ownerFSM.ownerNPC.arrayMobSkillGroupTID[0]) ) == null )
        {
			// Group 0 is chosen only before the cycle starts and while no child with group 0's ID
			// exists.
			short shTemplateID = (short)(ownerFSM.ownerNPC.arrayMobSkillGroupTID[0]);
	        if( ownerFSM.ownerNPC.SetupSkillCombo(shTemplateID) == true )
	        {
	            CFSMMsg FSMMsg = new CFSMMsg();
	            FSMMsg.m_nInputID = FSM_INPUT.FSM_INPUT_ID_TARGET_NEAR_TO_ATTACK;
	            ownerFSM.AddFSMMsg( FSMMsg );
	            return;
				
			}
        }
		
		/// 보스가 떨어졌고 떨어진 보스의 자식 몬스터가 모두 죽었으면 패턴1을 수행하고 떨어지지 않고 땅으로 기어들어가도록 한다.
		if( ((CFSM_6019_Lamia)ownerFSM).m_bStart && ((CFSM_6019_Lamia)ownerFSM).m_bUp )
		{
			// Group 1 waits until the child revealed after group 0 is no longer alive.
			ObjectInfo pChild = GetAliveChildObject( (short)(ownerFSM.ownerNPC.arrayMobSkillGroupTID[0]) );
			if( pChild == null )
			{
				short shTemplateID = (short)(ownerFSM.ownerNPC.arrayMobSkillGroupTID[1]);
		        if( ownerFSM.ownerNPC.SetupSkillCombo(shTemplateID) == true )
		        {
		            CFSMMsg FSMMsg = new CFSMMsg();
		            FSMMsg.m_nInputID = FSM_INPUT.FSM_INPUT_ID_TARGET_NEAR_TO_ATTACK;
		            ownerFSM.AddFSMMsg( FSMMsg );
		            return;
				}
			}
		}
		
		/// 보스가 땅으로 기어들어갔으면 패턴2을 수행
		if( ((CFSM_6019_Lamia)ownerFSM).m_bStart && ((CFSM_6019_Lamia)ownerFSM).m_bUp == false )
		{
			// Once burrowed, group 2 is tried on every entry until its attack resets the flags.
			short shTemplateID = (short)(ownerFSM.ownerNPC.arrayMobSkillGroupTID[2]);
	        if( ownerFSM.ownerNPC.SetupSkillCombo(shTemplateID) == true )
	        {
	            CFSMMsg FSMMsg = new CFSMMsg();
	            FSMMsg.m_nInputID = FSM_INPUT.FSM_INPUT_ID_TARGET_NEAR_TO_ATTACK;
	            ownerFSM.AddFSMMsg( FSMMsg );
	            return;
			}
		}
		
		// If no flag-driven group applied or its setup failed, the parameterless SetupSkillCombo
		// picks the skill; if that also fails, nothing is queued.
		if( ownerFSM.ownerNPC.SetupSkillCombo() == true )
        {
            CFSMMsg FSMMsg = new CFSMMsg();
            FSMMsg.m_nInputID = FSM_INPUT.FSM_INPUT_ID_TARGET_NEAR_TO_ATTACK;
            ownerFSM.AddFSMMsg( FSMMsg );
        }
	}
}

public class CState_Attack_6019 : CState_Attack_6016
{
    public CState_Attack_6019()
    {
    }

	/// <summary>
	/// Every listed input except death returns the boss to chase, damage included, so hits never
	/// switch it to the damage state; unlisted inputs return false.
	/// </summary>
	public override bool Transition( CFSMMsg FSMMsg, out FSM_STATE nNextStateID)
    {
        nNextStateID = default(FSM_STATE);
		
        switch ( FSMMsg.m_nInputID )
        {
            case FSM_INPUT.FSM_INPUT_ID_TIMEOUT:
				nNextStateID = FSM_STATE.FSM_STATE_ID_CHASE;
                return true;
            case FSM_INPUT.FSM_INPUT_ID_TARGET_DISAPPEAR:
            case FSM_INPUT.FSM_INPUT_ID_TARGET_OUT_OF_AGRRO:
                nNextStateID = FSM_STATE.FSM_STATE_ID_CHASE;
                return true;
            case FSM_INPUT.FSM_INPUT_ID_DAMAGE:
                nNextStateID = FSM_STATE.FSM_STATE_ID_CHASE;
                return true;
            case FSM_INPUT.FSM_INPUT_ID_DIE:
                nNextStateID = FSM_STATE.FSM_STATE_ID_DIE;
                return true;
			case FSM_INPUT.FSM_INPUT_ID_TARGET_AWAY_TO_ATTACK:
				nNextStateID = FSM_STATE.FSM_STATE_ID_CHASE;
                return true;
        }

        return false;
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
		
		/// 보스 트랩 기동대기가 출력됬다면 땅으로 기어 들어간다.
		if( ownerFSM.ownerNPC.skillData.GetSkillGroupID() == ownerFSM.ownerNPC.arrayMobSkillGroupTID[1] )
		{
			((CFSM_6019_Lamia)ownerFSM).m_bUp = false;
		}

		/// 보스 트랩 기동대기의 자식 몬스터가 출력되면 땅에서 떨어지지 되고, 땅으로 기어 들어가지 않도록 한다.
		if( ownerFSM.ownerNPC.skillData.GetSkillGroupID() == ownerFSM.ownerNPC.arrayMobSkillGroupTID[2] )
		{
			((CFSM_6019_Lamia)ownerFSM).m_bStart = false;
			((CFSM_6019_Lamia)ownerFSM).m_bUp = true;
		}
		
		// The flags change on entry, before the attack plays, so the next chase entry already sees
		// the new phase.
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
			// When group 0 finishes, the cycle is marked started and its child revealed with no
			// extra delay; other groups wait the attack delay plus, after a hit, its animation
			// delay, for example 0.5 plus 0.3 giving 0.8.
			if( ownerFSM.ownerNPC.skillData.GetSkillGroupID() == ownerFSM.ownerNPC.arrayMobSkillGroupTID[0] )
			{
				((CFSM_6019_Lamia)ownerFSM).m_bStart = true;
				GenHideChildObject( ownerFSM.ownerNPC.arrayMobSkillGroupTID[0] );
				stateStepID = STATE_STEP.STATE_STEP_END;
				return;
			}
			
			/// 대미지 애니메이션이 끝난 후 상태 전환 지연
			float fDelaySec = GetAttackDelayTime();
			CFSMMsg NormalAttackSuccessMsg = GetAttackResultMsg( FSM_INPUT.FSM_INPUT_ID_ATTACK_SUCCESS );
			if( NormalAttackSuccessMsg != null )
			{
				fDelaySec += GetAttackSuccessAniDelayTime( NormalAttackSuccessMsg );
			}
			
			timer.Start( fDelaySec );
			stateStepID = STATE_STEP.STATE_STEP_END;
		}
	}

    /// <summary>
    /// Posts a timeout once the timer started in update fires, and Transition maps that to chase.
    /// </summary>
    public override void OnEnd()
    {
		/// 시간이 다되면 상태 전환
		if( timer.ConsumeOnce() )
		{
			CFSMMsg FSMMsg = new CFSMMsg();
			FSMMsg.m_nInputID = FSM_INPUT.FSM_INPUT_ID_TIMEOUT;
			ownerFSM.AddFSMMsg( FSMMsg );
		}
	}
}
