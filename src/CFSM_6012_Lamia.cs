/*
 * Drives the 6012 Lamia mob with the 6011 attack state and its own chase. Chase tries skill
 * sources in a fixed order: combo group 3, combo group 2, then the template's second and first
 * skill groups. On the first that sets up it moves to its second enter step, and if none do it
 * queues target-disappear. Unlike 6001, it checks no HP thresholds and no hidden child objects.
 */
#region USING

using UnityEngine;

#endregion

public class CFSM_6012_Lamia : CFSM
{
	public CFSM_6012_Lamia()
	{
	}

	public override void SetupState()
	{
		aiType = AI_TYPE.AI_TYPE_6012_LAMIA;

		currStateID = FSM_STATE.FSM_STATE_ID_IDLE;
		
		AddState(new CState_Appear());
		AddState(new CState_Idle_2_C());
		AddState(new CState_Alert());
		AddState(new CState_Chase_6012());
		AddState(new CState_Attack_6011());
		AddState(new CState_Damage());
		AddState(new CState_Die());
		
		currState = GetState(currStateID);
	}
}

//스킬을 적용할 수 있으면   Idle에서 Attack상태로
public class CState_Chase_6012 : CState_Chase_6001
{
	public CState_Chase_6012()
	{
	}
	
	public override void OnEnter()
	{
		// Group 3 is tried on every entry, so while it keeps setting up, the lower groups are
		// never reached.
		short tempSkillGroupTID = (short)ownerFSM.ownerNPC.arrayMobSkillGroupTID[(int)MONSTER_COMBO_GROUP_ID.MONSTER_COMBO_GROUP_ID_3];
		if (ownerFSM.ownerNPC.SetupSkillCombo(tempSkillGroupTID))
		{
			stateStepID = STATE_STEP.STATE_STEP_ENTER2;
		}
		else
		{
			tempSkillGroupTID = (short)ownerFSM.ownerNPC.arrayMobSkillGroupTID[(int)MONSTER_COMBO_GROUP_ID.MONSTER_COMBO_GROUP_ID_2];
			if (ownerFSM.ownerNPC.SetupSkillCombo(tempSkillGroupTID))
			{
				stateStepID = STATE_STEP.STATE_STEP_ENTER2;
			}
			else
			{
				tempSkillGroupTID = ownerFSM.ownerNPC.mobTemplate.short_SkillGroupTID_02;
				if (ownerFSM.ownerNPC.SetupSkillCombo(tempSkillGroupTID))
				{
					stateStepID = STATE_STEP.STATE_STEP_ENTER2;
				}
				else
				{
					tempSkillGroupTID = ownerFSM.ownerNPC.mobTemplate.short_SkillGroupTID_01;
					if (ownerFSM.ownerNPC.SetupSkillCombo(tempSkillGroupTID))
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
		}
	}

}
