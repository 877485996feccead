/*
 * Alert state for AI type 3002 that holds Alert when its timer expires and, while the owner is in
 * a move sub-state, keeps turning it toward its aggro target. Its table has no out-of-aggro case,
 * so only damage, death, a lost target or a collision change state.
 */
using UnityEngine;

public class CState_Alert_3002 : CState_Alert 
{
	public CState_Alert_3002 ()
	{
	}

	public override bool Transition (CFSMMsg FSMMsg, out FSM_STATE nNextStateID)
	{
		//  State Transition Table
		nNextStateID = 0;
		
		switch (FSMMsg.m_nInputID)
		{
		// A timeout causes no transition; OnUpdate handles expiry by rerunning the enter step.
		case FSM_INPUT.FSM_INPUT_ID_TIMEOUT:					// TimeOut
			break;
		case FSM_INPUT.FSM_INPUT_ID_DAMAGE:
			nNextStateID = FSM_STATE.FSM_STATE_ID_DAMAGE;
			return true;
		case FSM_INPUT.FSM_INPUT_ID_DIE:					// Die
			nNextStateID = FSM_STATE.FSM_STATE_ID_DIE;
			return true;
		case FSM_INPUT.FSM_INPUT_ID_TARGET_DISAPPEAR:			// Target Disappeared
			nNextStateID = FSM_STATE.FSM_STATE_ID_IDLE;
			return true;
		case FSM_INPUT.FSM_INPUT_ID_COLLIDE_PROB:
		case FSM_INPUT.FSM_INPUT_ID_COLLIDE_WALL:
			nNextStateID = FSM_STATE.FSM_STATE_ID_ALERT;
			return true;
		}
		return false;
	}

	public override void OnUpdate ()
	{
		// When the timer expires, the state goes back to its enter step instead of leaving Alert.
		if (this.timer.ConsumeOnce ()) {
			this.stateStepID = STATE_STEP.STATE_STEP_ENTER;
		} else {	
			int targetID = ownerFSM.ownerNPC.aggro.nowAggroValue.m_nTargetID;
			ObjectInfo targetInfo = ObjectMgr.instance.GetObject(targetID);
			
			// A missing target is reported as a message, which this table maps to Idle.
			if (targetInfo == null)
			{
				CFSMMsg FSMMsg = new CFSMMsg();
				FSMMsg.m_nInputID = FSM_INPUT.FSM_INPUT_ID_TARGET_DISAPPEAR;
				ownerFSM.AddFSMMsg(FSMMsg);
				return;
			}
			
			// Facing is corrected only during a move sub-state, and a new Move is issued only when
			// the computed look direction differs from the current one.
			if (ownerFSM.ownerNPC.GetOwnerRuntimeObjectData().m_ClientFsmManager.m_CurrentStateType == SUB_STATE_TYPE.SubState_MOVE)
			{
				LookDirections lookDir = ownerFSM.ownerNPC.CalcLookDirection(targetInfo.position);
				if (lookDir != ownerFSM.ownerNPC.GetOwnerRuntimeObjectData().lookDirection)
				{
					AngleType moveAngle = ownerFSM.ownerNPC.GetOwnerRuntimeObjectData().directionType;
					Vector3 moveDir = MathfEx.AngleTypeToDirection( moveAngle, true );
					// The new move keeps the current move direction and lasts for the timer's
					// remaining time, so it ends together with the alert period.
					float time = this.timer.GetRemainedTime();
					ownerFSM.ownerNPC.Move(moveDir, moveAngle, lookDir, time);
				}
			}
		}
	}
}
