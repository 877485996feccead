/*
 * Idle state that reruns its enter step when the timer expires and, until then, queues
 * DECIDE_CHASE on every update while an aggro target exists and the owner is not gesturing.
 */
using UnityEngine;

public class CState_Idle_2_C : CState_Idle 
{
	public CState_Idle_2_C () {}

	public override void OnUpdate ()
	{
		if (timer.ConsumeOnce ()) {
			stateStepID = STATE_STEP.STATE_STEP_ENTER;
		} else {
			if (this.ownerFSM.ownerNPC.GetOwnerRuntimeObjectData ().m_ClientFsmManager.m_CurrentStateType != SUB_STATE_TYPE.SubState_GESTURING) {
				ObjectInfo targetInfo = ObjectMgr.instance.GetObject (ownerFSM.ownerNPC.aggro.nowAggroValue.m_nTargetID);
				if (targetInfo != null) {
					FSM_INPUT inputID = FSM_INPUT.FSM_INPUT_ID_DECIDE_CHASE;
					CFSMMsg FSMMsg = new CFSMMsg ();
					FSMMsg.m_nInputID = inputID;
					FSMMsg.m_nTargetID = this.ownerFSM.ownerNPC.aggro.nowAggroValue.m_nTargetID;
					// The message carries the target id and position for the chase, with damage
					// set to zero.
					FSMMsg.m_nDamage = 0;
					FSMMsg.m_TargetPos = targetInfo.position;
					ownerFSM.AddFSMMsg (FSMMsg);
				}
			}
		}
	}
}
