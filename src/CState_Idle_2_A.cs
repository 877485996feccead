/*
 * Idle state that reruns its enter step when the timer expires and, until then, queues
 * DECIDE_ALERT on every update while an aggro target exists and the owner is not gesturing.
 */
using UnityEngine;

public class CState_Idle_2_A : CState_Idle
{
	public CState_Idle_2_A () {}

	public override void OnUpdate ()
	{
		if (timer.ConsumeOnce ()) {
			stateStepID = STATE_STEP.STATE_STEP_ENTER;
		} else {
			if (this.ownerFSM.ownerNPC.GetOwnerRuntimeObjectData ().m_ClientFsmManager.m_CurrentStateType != SUB_STATE_TYPE.SubState_GESTURING) {
				ObjectInfo targetInfo = ObjectMgr.instance.GetObject (ownerFSM.ownerNPC.aggro.nowAggroValue.m_nTargetID);
				if (targetInfo != null) {
					FSM_INPUT inputID = FSM_INPUT.FSM_INPUT_ID_DECIDE_ALERT;
					
					CFSMMsg FSMMsg = new CFSMMsg ();
					FSMMsg.m_nInputID = inputID;
					
					ownerFSM.AddFSMMsg (FSMMsg);
				}
			}
		}
	}
}
