/// <summary>
/// FSM for AI type 6015; it uses the trap-laying chase and attack states, with stock Die.
/// </summary>
public class CFSM_6015_Lamia : CFSM
{
    public CFSM_6015_Lamia()
    {
    }

    public override void SetupState()
    {
        aiType = AI_TYPE.AI_TYPE_6015_LAMIA;
        currStateID = FSM_STATE.FSM_STATE_ID_IDLE;

        AddState(new CState_Appear());
        AddState(new CState_Idle());
        AddState(new CState_Alert());
        AddState(new CState_Chase_6015());
        AddState(new CState_Attack_6015());
        AddState(new CState_Damage());
        AddState(new CState_Die());

        currState = GetState(currStateID);
    }
}

/// <summary>
/// Chase for 6015. Above 20% HP it returns to the spawn point next to the linked trap mob and
/// attacks from there; otherwise it falls back to skill groups 02 and then 01.
/// </summary>
public class CState_Chase_6015 : CState_Chase
{
	public CState_Chase_6015()
    {
    }
	
	/// <summary>
    /// 상태가 활성화될 때 수행
    /// </summary>
    public override void OnEnter()
	{
        // At or below 20% HP, or with no linked mob present, the return-to-spawn pattern is
        // skipped.
        float fHp_Per = ownerFSM.ownerNPC.hp * 100.0f / (float)ownerFSM.ownerNPC.maxHP;
		if( fHp_Per >= 20.0f )
		{
			/////// 기본 공격 순찰
			ObjectInfo pObject = ObjectMgr.instance.GetObjectByTemplateID( ownerFSM.m_nTrolTemplateID ); // 22103080:칠레인(물몹)// 22103081:크론(불몹). 몹템플릿에서 몹 아이디로 검색을 하고
			if( pObject != null )
			{
				// arrayMobSkillGroupTID[0] is the return-to-spawn skill; CState_Attack_6015
				// recognises it by that same index.
				short shTemplateID0 = (short)(ownerFSM.ownerNPC.arrayMobSkillGroupTID[0]); // 기본공격(함정설치)
				// If setup fails, the early return below leaves Chase without a queued message.
				if( ownerFSM.ownerNPC.SetupSkillCombo(shTemplateID0) == true )
				{
					ownerFSM.ownerNPC.SetTargetIDForBuff( pObject.objectID ); // 22103026.
					float fDist = 0.0f;
					
					LookDirections lookDir = LookDirections.eLeft;
					// The random stop distance of 2 to 3 and the 0.05 jitter keep bosses from
					// stacking on exactly the same point.
					float fDist_Min = UnityEngine.Random.Range( 2.0f, 3.0f );
					AngleType angletype = AngleType.eLeft;
					float fDestPosPerturbationX = 0.05f;
					float fDestPosPerturbationZ = 0.05f;
					
					float fYOffset = 0.0f;
					UnityEngine.Vector3 DestPos;
					DestPos = new UnityEngine.Vector3();
					DestPos.x = ownerFSM.ownerNPC.GetSpawnPos().x;
					DestPos.y = ownerFSM.ownerNPC.GetSpawnPos().y;
					DestPos.z = ownerFSM.ownerNPC.GetSpawnPos().z;
					
					// A distance of 0.2 on the XZ plane counts as arrived. Nearer than that, it
					// attacks at once instead of moving.
					if( Util.Magnitude2D( DestPos, ownerFSM.ownerNPC.currPos ) >= 0.2f) 
					{
						//// 중복영역을 피하기 위해서 타겟에 대한 각도 보정치를 적용해서 정확한 타겟의 좌표를 계산한다.
						UnityEngine.Vector3 DirVector =ownerFSM.ownerNPC.GetDir_To_Approach_Target( DestPos, fYOffset, fDist_Min, fDestPosPerturbationX, fDestPosPerturbationZ, out fDist, out lookDir, out angletype );
						// Travel time is distance divided by speed scaled by angle; for example, 4
						// units at speed 2 and factor 1 take 2 seconds, and the timer below
						// matches that time.
						float fTime = fDist / ( ownerFSM.ownerNPC.maxMoveSpd * Util.GetSpeedFactor(angletype, true) );
						ownerFSM.ownerNPC.Move( DirVector, angletype, lookDir, fTime );
						timer.Start( fTime );
						stateStepID = STATE_STEP.STATE_STEP_UPDATE2;
						return;
					}
					else
					{
						CFSMMsg FSMMsg = new CFSMMsg();
			            FSMMsg.m_nInputID = FSM_INPUT.FSM_INPUT_ID_TARGET_NEAR_TO_ATTACK;
			            ownerFSM.AddFSMMsg( FSMMsg );
						return;
					}
				}
				return;
			}
		}
		
		/////// ESpecial1-3, ESpecial1-5 데이터를 참조한다.
		/////// 기본공격 실패시 순찰
        short shTemplateID1 = ownerFSM.ownerNPC.mobTemplate.short_SkillGroupTID_02;
        if( ownerFSM.ownerNPC.SetupSkillCombo(shTemplateID1) == true )
        {
            // ENTER2 is the base state's second entry step, which keeps the chase going with this
            // skill.
            stateStepID = STATE_STEP.STATE_STEP_ENTER2;
            return;
        }

	    /////// 기본 공격이 없을 경우 순찰 
        short shTemplateID = ownerFSM.ownerNPC.mobTemplate.short_SkillGroupTID_01;
        if( ownerFSM.ownerNPC.SetupSkillCombo(shTemplateID) == true )
        {
            stateStepID = STATE_STEP.STATE_STEP_ENTER2;
            return;
        }

		/// 몬스터 순찰시 대상을 찾지 못할 경우 이전상태로 전환한다.
		{
            // No skill from any group is usable, so the target is reported lost and the monster
            // returns to Idle.
            CFSMMsg FSMMsg = new CFSMMsg();
            FSMMsg.m_nInputID = FSM_INPUT.FSM_INPUT_ID_TARGET_DISAPPEAR;
            ownerFSM.AddFSMMsg( FSMMsg );
		}
	}
	
	/// <summary>
    /// 상태가 갱신될 때 수행
    /// </summary>
    public override void OnUpdate2()
    {
        ObjectInfo pObject = ObjectMgr.instance.GetObjectByTemplateID( ownerFSM.m_nTrolTemplateID ); // 22103080:칠레인(물몹)// 22103081:크론(불몹). 몹템플릿에서 몹 아이디로 검색을 하고
		if( pObject == null )
		{
            CFSMMsg FSMMsg = new CFSMMsg();
            FSMMsg.m_nInputID = FSM_INPUT.FSM_INPUT_ID_TARGET_DISAPPEAR;
            ownerFSM.AddFSMMsg( FSMMsg );
            return;
		}
		
		UnityEngine.Vector3 pos = new UnityEngine.Vector3();
		pos.x = ownerFSM.ownerNPC.GetSpawnPos().x;
		pos.y = ownerFSM.ownerNPC.GetSpawnPos().y;
		pos.z = ownerFSM.ownerNPC.GetSpawnPos().z;
		float fMagnitude = Util.Magnitude2D(pos, ownerFSM.ownerNPC.currPos);
		if( fMagnitude < 0.2f )
		{
            CFSMMsg FSMMsg = new CFSMMsg();
			FSMMsg.m_nInputID = FSM_INPUT.FSM_INPUT_ID_TARGET_NEAR_TO_ATTACK;
			ownerFSM.AddFSMMsg( FSMMsg );
			return;
		}
		
		/// Dash 실행이 완는지 체크하여 Dash가 끝난 후 다시 순찰(CState_Chase)로 복귀한다.
        if( timer.ConsumeOnce() )
        {
			stateStepID = STATE_STEP.STATE_STEP_ENTER;
		}
	}
}

/// <summary>
/// Attack for 6015. For the return-to-spawn skill it aims at the linked trap mob instead of the
/// aggro target.
/// </summary>
public class CState_Attack_6015 : CState_Attack_6011
{
	public CState_Attack_6015()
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
		
		int nTargetID = ownerFSM.ownerNPC.aggro.nowAggroValue.m_nTargetID;
		/////// 보스(22103090:알라마) 몬스터가 초기위치로 돌아가지 않았다면
		if( ownerFSM.ownerNPC.skillData.GetSkillGroupID() == ownerFSM.ownerNPC.arrayMobSkillGroupTID[0] )
		{
			/// 몬스터(22103080:칠레인(물몹)// 22103081:크론(불몹)) 를 나중에 출력해서 몬스터 리스트에 가장 나중에 출력되므로 보스 초기위치 이동시 타겟으로 몬스터 리스트의 가장 나중에 출력된 몬스터를 타겟으로 잡으면 된다. 
			ObjectInfo pObject = ObjectMgr.instance.GetObjectByTemplateID( ownerFSM.m_nTrolTemplateID ); // 22103080:칠레인(물몹)// 22103081:크론(불몹). 몹템플릿에서 몹 아이디로 검색을 하고
			if( pObject == null )
			{
	            CFSMMsg FSMMsg = new CFSMMsg();
	            FSMMsg.m_nInputID = FSM_INPUT.FSM_INPUT_ID_TARGET_DISAPPEAR;
	            ownerFSM.AddFSMMsg( FSMMsg );
	            return;
			}
			
			// A linked mob already in its die sub-state is treated as gone, so no skill is aimed
			// at a corpse.
			if ( pObject.runtimeObjectData.m_ClientFsmManager.m_CurrentStateType == SUB_STATE_TYPE.SubState_DIE )
			{
	            CFSMMsg FSMMsg = new CFSMMsg();
	            FSMMsg.m_nInputID = FSM_INPUT.FSM_INPUT_ID_TARGET_DISAPPEAR;
	            ownerFSM.AddFSMMsg( FSMMsg );
	            return;
			}

               	// 몬스터가 초기위치 되돌아오는 스킬(Special_3-1)이 공격스킬(Special_3-2,3-3,3-4) 보다 좌표가 앞에 있어 먼저 발동 되나,
               	// 공격스킬도 typeInside01이 먼저 배치되어 있어 먼저 적용되므로,
               	// nTargetID를 초기위치 바라보게(몬스터방향) 조정함
			nTargetID = pObject.objectID;
		}
		// Covers both the aggro target and the linked mob being replaced; a missing object reports
		// target loss.
		ObjectInfo pTarget = ObjectMgr.instance.GetObject( nTargetID );
		if( pTarget == null )
		{
			CFSMMsg FSMMsg = new CFSMMsg();
            FSMMsg.m_nInputID = FSM_INPUT.FSM_INPUT_ID_TARGET_DISAPPEAR;
            ownerFSM.AddFSMMsg( FSMMsg );
			return;
		}
		
		LookDirections lookDirection = ownerFSM.ownerNPC.CalcLookDirection( pTarget.position );
		ownerFSM.ownerNPC.Attack( lookDirection );
		timer.Start( ownerFSM.ownerNPC.skillData.totalTime );
		stateStepID = STATE_STEP.STATE_STEP_UPDATE;
    }
}

/// <summary>
/// FSM for AI type 6016, using the generic 6001 chase and the 6016 attack.
/// </summary>
public class CFSM_6016_Lamia : CFSM
{
    public CFSM_6016_Lamia()
    {
    }

    public override void SetupState()
    {
        aiType = AI_TYPE.AI_TYPE_6016_LAMIA;
        currStateID = FSM_STATE.FSM_STATE_ID_IDLE;

        AddState(new CState_Appear());
        AddState(new CState_Idle_2_C());
        AddState(new CState_Alert());
        AddState(new CState_Chase_6001());
        AddState(new CState_Attack_6016());
        AddState(new CState_Damage());
        AddState(new CState_Die());

        currState = GetState(currStateID);
    }
}

/// <summary>
/// Attack whose end depends on skill: skill group 02 leaves Attack at once through TIMEOUT, while
/// other skills wait out the attack delay and the hit animation.
/// </summary>
public class CState_Attack_6016 : CState_Attack_6011
{
    public CState_Attack_6016()
    {
    }

	/// <summary>
    /// 상태가 갱신될 때 수행
    /// </summary>
    public override void OnUpdate()
	{
		/// 시간이 다되면 상태 전환
		if( timer.ConsumeOnce() )
		{
			/// 현재 공격 스킬이 차이나의 공격스킬이면 Attack에서 벗어나게 한다.
			short shTemplateID = ownerFSM.ownerNPC.mobTemplate.short_SkillGroupTID_02;
			if( ownerFSM.ownerNPC.skillData.GetSkillGroupID() == shTemplateID )
			{
	            CFSMMsg FSMMsg = new CFSMMsg();
	            FSMMsg.m_nInputID = FSM_INPUT.FSM_INPUT_ID_TIMEOUT;
	            ownerFSM.AddFSMMsg( FSMMsg );
				return;
			}
			
			/// 대미지 애니메이션이 끝난 후 상태 전환 지연
			float fDelaySec = GetAttackDelayTime();
			// A successful hit adds its animation time, so the state does not end in the middle of
			// the reaction.
			CFSMMsg NormalAttackSuccessMsg = GetAttackResultMsg( FSM_INPUT.FSM_INPUT_ID_ATTACK_SUCCESS );
			if( NormalAttackSuccessMsg != null )
			{
				fDelaySec += GetAttackSuccessAniDelayTime( NormalAttackSuccessMsg );
				timer.Start( fDelaySec );
				stateStepID = STATE_STEP.STATE_STEP_END;
				return;
			}
		
			timer.Start( fDelaySec );
			stateStepID = STATE_STEP.STATE_STEP_END;
		}
	}
}
