/*
 * Drives the 6011 Lamia mob, starting in idle and building on the 6001 chase and attack states.
 * Below 25% HP, chase first calls GenHideChildObject(0), then tries combo group 3, then group 2,
 * then the parameterless combo setup. It moves to its second enter step on the first success and
 * queues target-disappear if none works. Attack applies its result when the timer fires. With a
 * success message it waits in the end step and queues a timeout; otherwise it waits in the second
 * update step and queues attack-failed, and both inputs lead back to chase.
 */
#region USING

using UnityEngine;

#endregion

public class CFSM_6011_Lamia : CFSM
{
	public CFSM_6011_Lamia()
	{
	}

	public override void SetupState()
	{
		aiType = AI_TYPE.AI_TYPE_6011_LAMIA;

		currStateID = FSM_STATE.FSM_STATE_ID_IDLE;
		
		AddState(new CState_Appear());
		AddState(new CState_Idle_2_C());
		AddState(new CState_Alert());
		AddState(new CState_Chase_6011());
		AddState(new CState_Attack_6011());
		AddState(new CState_Damage());
		AddState(new CState_Die());
		
		currState = GetState(currStateID);
	}
}

//스킬을 적용할 수 있으면   Idle에서 Attack상태로
public class CState_Chase_6011 : CState_Chase_6001
{
	public CState_Chase_6011()
	{
	}
	
	public override void OnEnter()
	{
		// Below 25 enables the group-3 attempt: 99 of 400 HP is 24.75 and qualifies, while exactly
		// 25% does not.
		float fHPPer = ownerFSM.ownerNPC.hp * 100.0f / ownerFSM.ownerNPC.maxHP;

        //HP 25%가 되면 가디언이 오는것으로 변경
        if (fHPPer < 25)
        {
			//가디언이 있으면 나감
			GenHideChildObject(0);

            short tSkillGroupTID = (short)ownerFSM.ownerNPC.arrayMobSkillGroupTID[(int)MONSTER_COMBO_GROUP_ID.MONSTER_COMBO_GROUP_ID_3];
            // If group 3 fails to set up, control falls through to group 2, as it does at higher
            // HP.
            if (ownerFSM.ownerNPC.SetupSkillCombo(tSkillGroupTID))
            {
                stateStepID = STATE_STEP.STATE_STEP_ENTER2;
                return;
            }
        }

        short tempSkillGroupTID = (short)ownerFSM.ownerNPC.arrayMobSkillGroupTID[(int)MONSTER_COMBO_GROUP_ID.MONSTER_COMBO_GROUP_ID_2];
        if (ownerFSM.ownerNPC.SetupSkillCombo(tempSkillGroupTID))
        {
            stateStepID = STATE_STEP.STATE_STEP_ENTER2;
            return;
        }

		if (ownerFSM.ownerNPC.SetupSkillCombo())
		{
			stateStepID = STATE_STEP.STATE_STEP_ENTER2;
			return;
		}

        CFSMMsg Message = new CFSMMsg();
        Message.m_nInputID = FSM_INPUT.FSM_INPUT_ID_TARGET_DISAPPEAR;
        ownerFSM.AddFSMMsg(Message);
	}

}

public class CState_Attack_6011 : CState_Attack_6001
{
	public CState_Attack_6011()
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
			
			// Unlike 6001, losing aggro here ends the attack and returns to idle.
			case FSM_INPUT.FSM_INPUT_ID_TARGET_OUT_OF_AGRRO:
				{
					nNextStateID = FSM_STATE.FSM_STATE_ID_IDLE;
					return true;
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

			// Attack-failed is queued from OnUpdate2 and returns to chase, just as a timeout does.
			case FSM_INPUT.FSM_INPUT_ID_ATTACK_FAILED:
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
			//데미지 넣기
			float fDelayTime = GetAttackDelayTime();
			CFSMMsg pSuccessMsg = GetAttackResultMsg(FSM_INPUT.FSM_INPUT_ID_ATTACK_SUCCESS);

			if (pSuccessMsg != null)
			{
				fDelayTime += GetAttackSuccessAniDelayTime(pSuccessMsg);
				
				timer.Start(fDelayTime);
				stateStepID = STATE_STEP.STATE_STEP_END;
			}
			else
			{
				timer.Start(fDelayTime);
				// Both branches start the same timer. Only the step differs, and the step decides
				// whether OnEnd or OnUpdate2 queues the follow-up input.
				stateStepID = STATE_STEP.STATE_STEP_UPDATE2;
			}
		}
	}
	
	public override void OnUpdate2()
	{
		if (timer.ConsumeOnce() == true)
		{
			CFSMMsg msg = new CFSMMsg();
			msg.m_nInputID = FSM_INPUT.FSM_INPUT_ID_ATTACK_FAILED;
			
			ownerFSM.AddFSMMsg(msg);
		}
	}

    public override void OnEnd()
	{
		if (timer.ConsumeOnce() == true)
		{
			CFSMMsg Message = new CFSMMsg();
			Message.m_nInputID = FSM_INPUT.FSM_INPUT_ID_TIMEOUT;
			ownerFSM.AddFSMMsg(Message);
		}
	}
}
