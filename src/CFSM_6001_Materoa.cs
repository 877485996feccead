/*
 * Drives the 6001 Materoa mob with appear, idle, alert, chase, attack, damage and die states,
 * starting in idle. On each chase entry it picks a skill by HP. Below 75% it tries combo group 2
 * and below 50% combo group 3, each only while IsThereHideChildObject reports true for that
 * group's ID, then the template's second and first skill groups. A group or second-skill pick
 * queues near-to-attack, a first-skill pick moves chase to its second enter step, and no usable
 * skill queues target-disappear. The attack state then spawns hidden children, jumps to a new spot
 * or applies damage, depending on the finished skill, and finally queues a timeout back to chase.
 */
#region USING

using UnityEngine;

#endregion

public class CFSM_6001_Materoa : CFSM
{
	public CFSM_6001_Materoa()
	{
	}

	public override void SetupState()
	{
		aiType = AI_TYPE.AI_TYPE_6001_MATEORA;

		currStateID = FSM_STATE.FSM_STATE_ID_IDLE;
		
		AddState(new CState_Appear());
		AddState(new CState_Idle_2_C());
		AddState(new CState_Alert());
		AddState(new CState_Chase_6001());
		AddState(new CState_Attack_6001());
		AddState(new CState_Damage());
		AddState(new CState_Die());
		
		currState = GetState(currStateID);
	}
}

//스킬을 적용할 수 있으면   Idle에서 Attack상태로
public class CState_Chase_6001 : CState_Chase
{
	public CState_Chase_6001()
	{
	}
	
	public override void OnEnter()
	{
		
		// Gives HP as a percentage. 300 of 400 gives 75.0, which fails the below-75 check, while
		// 299 gives 74.75 and passes.
		float fHPPer = ownerFSM.ownerNPC.hp * 100.0f / ownerFSM.ownerNPC.maxHP;
		
		if (fHPPer < 75 && IsThereHideChildObject(ownerFSM.ownerNPC.arrayMobSkillGroupTID[(int)MONSTER_COMBO_GROUP_ID.MONSTER_COMBO_GROUP_ID_2]))
		{
			short tSkillGroupTID = (short)ownerFSM.ownerNPC.arrayMobSkillGroupTID[(int)MONSTER_COMBO_GROUP_ID.MONSTER_COMBO_GROUP_ID_2];
			if (ownerFSM.ownerNPC.SetupSkillCombo(tSkillGroupTID))
			{
				CFSMMsg Message = new CFSMMsg();
				Message.m_nInputID = FSM_INPUT.FSM_INPUT_ID_TARGET_NEAR_TO_ATTACK;
				ownerFSM.AddFSMMsg(Message);
				return;
			}
		}

		// This is reached when group 2 was skipped or failed to set up. At 40% HP, group 2 is
		// tried first and group 3 only as a fallback.
		if (fHPPer < 50 && IsThereHideChildObject(ownerFSM.ownerNPC.arrayMobSkillGroupTID[(int)MONSTER_COMBO_GROUP_ID.MONSTER_COMBO_GROUP_ID_3]))
		{
			short tSkillGroupTID = (short)ownerFSM.ownerNPC.arrayMobSkillGroupTID[(int)MONSTER_COMBO_GROUP_ID.MONSTER_COMBO_GROUP_ID_3];
			if (ownerFSM.ownerNPC.SetupSkillCombo(tSkillGroupTID))
			{
				CFSMMsg Message = new CFSMMsg();
				Message.m_nInputID = FSM_INPUT.FSM_INPUT_ID_TARGET_NEAR_TO_ATTACK;
				ownerFSM.AddFSMMsg(Message);
				return;
			}
		}

		if (ownerFSM.ownerNPC.SetupSkillCombo(ownerFSM.ownerNPC.mobTemplate.short_SkillGroupTID_02))
		{
			CFSMMsg Message = new CFSMMsg();
			Message.m_nInputID = FSM_INPUT.FSM_INPUT_ID_TARGET_NEAR_TO_ATTACK;
			ownerFSM.AddFSMMsg(Message);
		}
		else if (ownerFSM.ownerNPC.SetupSkillCombo(ownerFSM.ownerNPC.mobTemplate.short_SkillGroupTID_01))
		{
			stateStepID = STATE_STEP.STATE_STEP_ENTER2;
		}
		else
		{
			CFSMMsg Message = new CFSMMsg();
			Message.m_nInputID = FSM_INPUT.FSM_INPUT_ID_TARGET_DISAPPEAR;
			ownerFSM.AddFSMMsg(Message);
		}
	}

}

public class CState_Attack_6001 : CState_Attack_1002
{
	/// <summary>
	/// Holds the landing point picked when the second skill group's jump starts. OnEnd moves the
	/// mob there, so the value must carry over from the update step to the end step.
	/// </summary>
	private Vector3 m_AppearPos = Vector3.zero;

	public CState_Attack_6001()
	{
	}
	public override bool Transition(CFSMMsg FSMMsg , out FSM_STATE nNextStateID)
	{
		nNextStateID = 0;

		switch (FSMMsg.m_nInputID)
		{
			case FSM_INPUT.FSM_INPUT_ID_TIMEOUT:
				{
					nNextStateID = FSM_STATE.FSM_STATE_ID_CHASE;
					return true;
				}

			case FSM_INPUT.FSM_INPUT_ID_TARGET_DISAPPEAR:
				{
					nNextStateID = FSM_STATE.FSM_STATE_ID_IDLE;
					return true;
				}
			case FSM_INPUT.FSM_INPUT_ID_TARGET_OUT_OF_AGRRO:
				{
					// Losing aggro is ignored here, so the attack runs on until its own timeout.
					break;
				}

			case FSM_INPUT.FSM_INPUT_ID_DAMAGE:
				{
					nNextStateID = FSM_STATE.FSM_STATE_ID_DAMAGE;
					return true;
				}

			case FSM_INPUT.FSM_INPUT_ID_DIE:
				{
					nNextStateID = FSM_STATE.FSM_STATE_ID_DIE;
					return true;
				}

			case FSM_INPUT.FSM_INPUT_ID_TARGET_AWAY_TO_ATTACK:
				{
					nNextStateID = FSM_STATE.FSM_STATE_ID_CHASE;
					return true;
				}

			case FSM_INPUT.FSM_INPUT_ID_ATTACK_SUCCESS:
				{
					nNextStateID = FSM_STATE.FSM_STATE_ID_CHASE;
					return true;
				}
		}

		return false;
	}
		

	public override void OnUpdate()
	{

		if (timer.ConsumeOnce() == true)
		{
			// Matches the finished skill's group against each combo group slot. A match spawns
			// hidden children for that group and skips the jump and damage branches.
			for (int i = 0; i < (int)MONSTER_COMBO_GROUP_ID.MONSTER_COMBO_GROUP_ID_MAX; i++)
			{
				if (ownerFSM.ownerNPC.skillData.GetSkillGroupID() == ownerFSM.ownerNPC.arrayMobSkillGroupTID[i])
				{
					GenHideChildObject(ownerFSM.ownerNPC.arrayMobSkillGroupTID[i]);
					timer.Start(GetAttackDelayTime());
					stateStepID = STATE_STEP.STATE_STEP_END;

					return;
				}
			}

			short tempSkillGroupTID = ownerFSM.ownerNPC.mobTemplate.short_SkillGroupTID_02;
			if (ownerFSM.ownerNPC.skillData.GetSkillGroupID() == tempSkillGroupTID)
			{
				float fRadius = Random.Range(3.0f, 6.0f);
				// Picks a random radius r from 3 to 6 and passes r and 3r to GetRandomPos. With r
				// = 4, for example, it passes 4 and 12.
				m_AppearPos = Util.GetRandomPos(ownerFSM.ownerNPC.currPos, fRadius, fRadius * 3.0f);

				//하늘로 올림
				ownerFSM.ownerNPC.Jump(ownerFSM.ownerNPC.GetOwnerRuntimeObjectData().lookDirection, new Vector3(m_AppearPos.x, 100000.0f, m_AppearPos.z));
				EffectProcessManager.instance.PlayEffect(373, -1, m_AppearPos, Vector3.zero, Vector3.one, 1.0f);

				float fDelayTime = Random.Range(3.0f, 4.5f);
				timer.Start(fDelayTime);
				stateStepID = STATE_STEP.STATE_STEP_END;

				return;
			}

			tempSkillGroupTID = ownerFSM.ownerNPC.mobTemplate.short_SkillGroupTID_01;
			if (ownerFSM.ownerNPC.skillData.GetSkillGroupID() == tempSkillGroupTID)
			{
				//데미지 넣기
				float fDelayTime = GetAttackDelayTime();
				CFSMMsg pSuccessMsg = GetAttackResultMsg(FSM_INPUT.FSM_INPUT_ID_ATTACK_SUCCESS);

				if (pSuccessMsg != null)
				{
					fDelayTime += GetAttackSuccessAniDelayTime(pSuccessMsg);
				}

				timer.Start(fDelayTime);
				stateStepID = STATE_STEP.STATE_STEP_END;

				return;
			}
		}
	}

	public override void OnEnd()
	{
        if (timer.ConsumeOnce() == true)
        {
            // For the second skill group, the mob is placed at the stored landing point before the
            // timeout returns it to chase.
            short tempSkillGroupTID = ownerFSM.ownerNPC.mobTemplate.short_SkillGroupTID_02;
            if (ownerFSM.ownerNPC.skillData.GetSkillGroupID() == tempSkillGroupTID)
            {
                ownerFSM.ownerNPC.GetOwnerRuntimeObjectData().transform.position = m_AppearPos;
                EffectProcessManager.instance.PlayEffect(189, -1, m_AppearPos, Vector3.zero, Vector3.one, 1.0f);
            }

            CFSMMsg Message = new CFSMMsg();
            Message.m_nInputID = FSM_INPUT.FSM_INPUT_ID_TIMEOUT;
            ownerFSM.AddFSMMsg(Message);
        }
	}
}
