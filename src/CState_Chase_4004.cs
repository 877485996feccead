/*
 * Chase state for AI type 4004 that picks an attack on entry: it tries to set up a skill combo
 * from the second skill group, then the first. Success queues TARGET_NEAR_TO_ATTACK, which this
 * table maps to Attack; if both fail it queues TARGET_DISAPPEAR, which sends the machine back to
 * Idle.
 */
using UnityEngine;

public class CState_Chase_4004 : CState_Chase
{
	public CState_Chase_4004 ()
	{
	}

	public override bool Transition (CFSMMsg FSMMsg, out FSM_STATE nNextStateID)
	{
		//  State Transition Table
		nNextStateID = 0;
		
		switch (FSMMsg.m_nInputID)
		{
		// Timeouts are ignored, so the state waits for another input.
		case FSM_INPUT.FSM_INPUT_ID_TIMEOUT:					// TimeOut
			break;
		case FSM_INPUT.FSM_INPUT_ID_DAMAGE:			// Damage
			nNextStateID = FSM_STATE.FSM_STATE_ID_DAMAGE;
			return true;
		case FSM_INPUT.FSM_INPUT_ID_DIE:					// Die
			nNextStateID = FSM_STATE.FSM_STATE_ID_DIE;
			return true;
		case FSM_INPUT.FSM_INPUT_ID_TARGET_NEAR_TO_ATTACK:
			nNextStateID = FSM_STATE.FSM_STATE_ID_ATTACK;
			return true;
		case FSM_INPUT.FSM_INPUT_ID_TARGET_DISAPPEAR:			// Target Disappeared
		case FSM_INPUT.FSM_INPUT_ID_TARGET_OUT_OF_AGRRO:			// Target is Out of Agrro
			nNextStateID = FSM_STATE.FSM_STATE_ID_IDLE;
			return true;
		// Hitting a prop or wall drops back to Idle rather than continuing the chase.
		case FSM_INPUT.FSM_INPUT_ID_COLLIDE_PROB:
		case FSM_INPUT.FSM_INPUT_ID_COLLIDE_WALL:
			nNextStateID = FSM_STATE.FSM_STATE_ID_IDLE;
			return true;
		}
		return false;
	}

	public override void OnEnter ()
	{
		// Group 02 is tried first, so it wins when both groups could be set up.
		short skillGroupID =  ownerFSM.ownerNPC.mobTemplate.short_SkillGroupTID_02;
		if (ownerFSM.ownerNPC.SetupSkillCombo (skillGroupID) == true) {
			
			// 다음상태로 전이하기 위한 메시지 구성해서 넘김
			CFSMMsg FSMMsg = new CFSMMsg ();
			FSMMsg.m_nInputID = FSM_INPUT.FSM_INPUT_ID_TARGET_NEAR_TO_ATTACK;
			ownerFSM.AddFSMMsg (FSMMsg);
			return;
		}
		skillGroupID =  ownerFSM.ownerNPC.mobTemplate.short_SkillGroupTID_01;
		if (ownerFSM.ownerNPC.SetupSkillCombo (skillGroupID) == true) {
			
			// 다음상태로 전이하기 위한 메시지 구성해서 넘김
			CFSMMsg FSMMsg = new CFSMMsg ();
			FSMMsg.m_nInputID = FSM_INPUT.FSM_INPUT_ID_TARGET_NEAR_TO_ATTACK;
			ownerFSM.AddFSMMsg (FSMMsg);
			return;
		}
		
		// Attack Decide Fail -> Noting to do
		CFSMMsg FSMMsg1 = new CFSMMsg ();
		FSMMsg1.m_nInputID = FSM_INPUT.FSM_INPUT_ID_TARGET_DISAPPEAR;
		ownerFSM.AddFSMMsg (FSMMsg1);
	}
}
