/*
 * Attack state driven by one timer through two possible steps. When the timer expires, OnUpdate
 * asks GetAttackResultMsg for a success result and rearms the timer. A success goes through
 * UPDATE2, which queues ATTACK_SUCCESS and so leads to Chase; no success goes through END, which
 * queues TIMEOUT and leads back to Alert. Each step rechecks the aggro target first and queues
 * TARGET_DISAPPEAR, mapped to Idle, if it is gone.
 */
using UnityEngine;

public class CState_Attack_1002 : CState_Attack
{
	public CState_Attack_1002 ()
	{
	}

	public override bool Transition (CFSMMsg FSMMsg, out FSM_STATE nNextStateID)
	{
		//  State Transition Table
		nNextStateID = 0;
		
		switch (FSMMsg.m_nInputID)
		{
		case FSM_INPUT.FSM_INPUT_ID_TIMEOUT:					// TimeOut
			{
				// 공격종료 후 다시 Alert 상태
				nNextStateID = FSM_STATE.FSM_STATE_ID_ALERT;
				return true;
			}
		case FSM_INPUT.FSM_INPUT_ID_TARGET_DISAPPEAR:			// Target Disappeared
		case FSM_INPUT.FSM_INPUT_ID_TARGET_OUT_OF_AGRRO:			// Target is Out of Agrro
			{
					nNextStateID = FSM_STATE.FSM_STATE_ID_IDLE;
					return true;
			}
		case FSM_INPUT.FSM_INPUT_ID_DAMAGE:			// Damage
			// 피격 상태로 전이.
			nNextStateID = FSM_STATE.FSM_STATE_ID_DAMAGE;
			return true;
		case FSM_INPUT.FSM_INPUT_ID_DIE:					// Die
			nNextStateID = FSM_STATE.FSM_STATE_ID_DIE;
			return true;
		case FSM_INPUT.FSM_INPUT_ID_TARGET_AWAY_TO_ATTACK:
			nNextStateID = FSM_STATE.FSM_STATE_ID_CHASE;
			return true;
			
		// A successful hit leads to Chase, not back to Alert.
		case FSM_INPUT.FSM_INPUT_ID_ATTACK_SUCCESS:
			nNextStateID = FSM_STATE.FSM_STATE_ID_CHASE;
			return true;
			
		default:
			return false;
		}
	}

	public override void OnUpdate ()
	{	
		// Nothing happens until the timer reports expiry.
		if (timer.ConsumeOnce ())
		{	
			int targetID = ownerFSM.ownerNPC.aggro.nowAggroValue.m_nTargetID;
			ObjectInfo targetInfo = ObjectMgr.instance.GetObject(targetID);
			if (targetInfo == null)
			{
				CFSMMsg FSMMsg = new CFSMMsg();
				FSMMsg.m_nInputID = FSM_INPUT.FSM_INPUT_ID_TARGET_DISAPPEAR;
				ownerFSM.AddFSMMsg(FSMMsg);
				return;
			}
			
			// Example: a delay of 1.0 s plus a success animation delay of 0.5 s arms the timer for
			// 1.5 s before OnUpdate2 reports the hit.
			float attackDelayTime = this.GetAttackDelayTime();
			CFSMMsg FSMMsgResult = GetAttackResultMsg (FSM_INPUT.FSM_INPUT_ID_ATTACK_SUCCESS);
			
			// A null result means no success, so the wait uses the plain delay and the END step
			// finishes the attack with a timeout.
			if (FSMMsgResult!=null)
			{
				attackDelayTime += GetAttackSuccessAniDelayTime (FSMMsgResult);
				timer.Start(attackDelayTime);
				stateStepID = STATE_STEP.STATE_STEP_UPDATE2;
			}
			else
			{
				timer.Start(attackDelayTime);
				stateStepID = STATE_STEP.STATE_STEP_END;
			}
		}
	}

	/// <summary>
	/// Reached only after a success result; when the timer fires it queues ATTACK_SUCCESS with the
	/// target's id and current position.
	/// </summary>
	public override void OnUpdate2 ()
	{
		if (timer.ConsumeOnce ())
		{	
			int targetID = ownerFSM.ownerNPC.aggro.nowAggroValue.m_nTargetID;
			ObjectInfo targetInfo = ObjectMgr.instance.GetObject(targetID);
			if (targetInfo == null)
			{
				CFSMMsg FSMMsg = new CFSMMsg();
				FSMMsg.m_nInputID = FSM_INPUT.FSM_INPUT_ID_TARGET_DISAPPEAR;
				ownerFSM.AddFSMMsg(FSMMsg);
			}
			else
			{
				CFSMMsg FSMMsgResult = new CFSMMsg();
				FSMMsgResult.m_nInputID = FSM_INPUT.FSM_INPUT_ID_ATTACK_SUCCESS;
				FSMMsgResult.m_nTargetID = targetID;
				FSMMsgResult.m_TargetPos = targetInfo.position;
				ownerFSM.AddFSMMsg(FSMMsgResult);
			}
		}
	}

	/// <summary>
	/// Same pattern as OnUpdate2, but it queues TIMEOUT, which this table maps back to Alert.
	/// </summary>
	public override void OnEnd ()
	{
		if (timer.ConsumeOnce ())
		{	
			int targetID = ownerFSM.ownerNPC.aggro.nowAggroValue.m_nTargetID;
			ObjectInfo targetInfo = ObjectMgr.instance.GetObject(targetID);
			if (targetInfo == null)
			{
				CFSMMsg FSMMsg = new CFSMMsg();
				FSMMsg.m_nInputID = FSM_INPUT.FSM_INPUT_ID_TARGET_DISAPPEAR;
				ownerFSM.AddFSMMsg(FSMMsg);
			}
			else
			{
				CFSMMsg FSMMsgResult = new CFSMMsg();
				FSMMsgResult.m_nInputID = FSM_INPUT.FSM_INPUT_ID_TIMEOUT;
				FSMMsgResult.m_nTargetID = targetID;
				FSMMsgResult.m_TargetPos = targetInfo.position;
				ownerFSM.AddFSMMsg(FSMMsgResult);
			}
		}
	}
}
