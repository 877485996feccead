/*
 * Attack state for AI type 2002 that keeps the 2001 transition table but never enters the UPDATE2
 * step: whether or not the attack succeeds, OnUpdate moves straight to END. The state therefore
 * ends with TIMEOUT and returns to Alert, and neither method here queues ATTACK_SUCCESS.
 */
using UnityEngine;

public class CState_Attack_2002 : CState_Attack_2001
{
	public CState_Attack_2002 ()
	{
	}

	public override void OnUpdate ()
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
				return;
			}
			
			float attackDelayTime = this.GetAttackDelayTime();
			CFSMMsg FSMMsgResult = GetAttackResultMsg (FSM_INPUT.FSM_INPUT_ID_ATTACK_SUCCESS);
			// A success only lengthens the wait by the success animation delay; both branches set
			// the END step.
			if (FSMMsgResult!=null)
			{
				attackDelayTime += GetAttackSuccessAniDelayTime (FSMMsgResult);

				timer.Start(attackDelayTime);
				stateStepID = STATE_STEP.STATE_STEP_END;
			}
			else
			{
				timer.Start(attackDelayTime);
				stateStepID = STATE_STEP.STATE_STEP_END;
			}
		}
	}

	/// <summary>
	/// Queues TIMEOUT with the target's id and position once the wait ends, or TARGET_DISAPPEAR if
	/// the target has gone.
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
