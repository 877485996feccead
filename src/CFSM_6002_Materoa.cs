/*
 * Drives the 6002 Materoa mob, starting in idle. Chase tries the template's second skill group,
 * then its first, and moves to its second enter step on success; it queues target-disappear when
 * neither sets up. Attack waits for its timer, calls GetAttackResultMsg, then restarts the timer
 * with the attack delay and moves to the end step. Death generates hidden children and erases the
 * object.
 */
#region USING

using UnityEngine;

#endregion

public class CFSM_6002_Materoa : CFSM
{
	public CFSM_6002_Materoa()
	{
	}

	public override void SetupState()
	{
		aiType = AI_TYPE.AI_TYPE_6002_MATEORA;

		currStateID = FSM_STATE.FSM_STATE_ID_IDLE;
		
		AddState(new CState_Appear());
		AddState(new CState_Idle_2_C());
		AddState(new CState_Alert());
		AddState(new CState_Chase_6002());
		AddState(new CState_Attack_6002());
		AddState(new CState_Damage());
		AddState(new CState_Die_6002());
		
		currState = GetState(currStateID);
	}
}

//스킬을 적용할 수 있으면   Idle에서 Attack상태로
public class CState_Chase_6002 : CState_Chase
{
	public CState_Chase_6002()
	{
	}
	
	public override void OnEnter()
	{
		if (ownerFSM.ownerNPC.SetupSkillCombo(ownerFSM.ownerNPC.mobTemplate.short_SkillGroupTID_02))
		{
			stateStepID = STATE_STEP.STATE_STEP_ENTER2;
		}
		else if(ownerFSM.ownerNPC.SetupSkillCombo(ownerFSM.ownerNPC.mobTemplate.short_SkillGroupTID_01))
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

public class CState_Attack_6002 : CState_Attack_1002
{
	public CState_Attack_6002()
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
			//데미지 넣기
			float fDelayTime = GetAttackDelayTime();
			// A non-null success message adds its animation delay, so 1.0 s plus 0.5 s gives a 1.5
			// s timer. A null message leaves the plain attack delay.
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
				stateStepID = STATE_STEP.STATE_STEP_END;
			}
		}
	}
}

public class CState_Die_6002 : CState_Die
{
	public CState_Die_6002()
	{
	}
	
	public override void OnEnd()
	{
		// This runs in OnEnd, so generating children and erasing the object wait until the die
		// state reaches its end step.
		GenHideChildObject(0);
		EraseObject(ownerFSM.ownerNPC.id);
	}
}
