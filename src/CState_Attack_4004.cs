/*
 * Entry step of the 4004 attack: it needs skill data prepared earlier, attacks toward the owner's
 * current look direction, and waits the skill's total time before the update step runs.
 */
using UnityEngine;

public class CState_Attack_4004 : CState_Attack_6011
{			
	
	public CState_Attack_4004 ()
	{
	}

	public override void OnEnter ()
	{
		// Without prepared skill data the attack is abandoned by reporting the target as gone,
		// which leads to Idle.
		if (ownerFSM.ownerNPC.skillData == null) {
			CFSMMsg FSMMsgResult = new CFSMMsg ();
			FSMMsgResult.m_nInputID = FSM_INPUT.FSM_INPUT_ID_TARGET_DISAPPEAR;
			ownerFSM.AddFSMMsg (FSMMsgResult);
			return;
		}
		int targetID = ownerFSM.ownerNPC.aggro.nowAggroValue.m_nTargetID;
		ObjectInfo targetInfo = ObjectMgr.instance.GetObject (targetID);
		if (targetInfo == null) {
			CFSMMsg FSMMsg = new CFSMMsg ();
			FSMMsg.m_nInputID = FSM_INPUT.FSM_INPUT_ID_TARGET_DISAPPEAR;
			ownerFSM.AddFSMMsg (FSMMsg);
			return;
		}
		
		LookDirections lookDir = ownerFSM.ownerNPC.GetOwnerRuntimeObjectData ().lookDirection;
		ownerFSM.ownerNPC.Attack (lookDir);
		timer.Start (ownerFSM.ownerNPC.skillData.totalTime);
		stateStepID = STATE_STEP.STATE_STEP_UPDATE;
	}		
}
