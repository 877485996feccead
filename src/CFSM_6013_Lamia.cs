/*
 * Drives the 6013 Lamia mob with the 6011 attack state and a chase that remembers its first entry.
 * The first chase entry, and any entry below 10% HP, tries combo group 3 and queues near-to-attack
 * on success. Otherwise chase falls back through group 2 and the template's second and first skill
 * groups, ending with target-disappear.
 */
#region USING

using UnityEngine;

#endregion

public class CFSM_6013_Lamia : CFSM
{
	public CFSM_6013_Lamia()
	{
	}

	public override void SetupState()
	{
		aiType = AI_TYPE.AI_TYPE_6013_LAMIA;

		currStateID = FSM_STATE.FSM_STATE_ID_IDLE;
		
		AddState(new CState_Appear());
		AddState(new CState_Idle_2_C());
		AddState(new CState_Alert());
		AddState(new CState_Chase_6013());
		AddState(new CState_Attack_6011());
		AddState(new CState_Damage());
		AddState(new CState_Die());
		
		currState = GetState(currStateID);
	}
}

//스킬을 적용할 수 있으면   Idle에서 Attack상태로
public class CState_Chase_6013 : CState_Chase
{
	/// <summary>
	/// This flag is set on the first entry and never cleared here. After that, entries reach group
	/// 3 only while HP is under 10%.
	/// </summary>
	private bool m_bFirstChase = false;
	
	public CState_Chase_6013()
	{
	}
	
	public override void OnEnter()
	{
		float fHPPer = ownerFSM.ownerNPC.hp * 100.0f / ownerFSM.ownerNPC.maxHP;

		if (m_bFirstChase == false || fHPPer < 10)
		{
			// The flag is set before the setup attempt, so a failed first try is not repeated at
			// higher HP.
			m_bFirstChase = true;

			short tempSkillGroupTID = (short)ownerFSM.ownerNPC.arrayMobSkillGroupTID[(int)MONSTER_COMBO_GROUP_ID.MONSTER_COMBO_GROUP_ID_3];
			if (ownerFSM.ownerNPC.SetupSkillCombo(tempSkillGroupTID))
			{
				CFSMMsg Message = new CFSMMsg();
				Message.m_nInputID = FSM_INPUT.FSM_INPUT_ID_TARGET_NEAR_TO_ATTACK;
				ownerFSM.AddFSMMsg(Message);

				return;
			}
		}

		short tSkillGroupTID = (short)ownerFSM.ownerNPC.arrayMobSkillGroupTID[(int)MONSTER_COMBO_GROUP_ID.MONSTER_COMBO_GROUP_ID_2];
		if (ownerFSM.ownerNPC.SetupSkillCombo(tSkillGroupTID))
		{
			stateStepID = STATE_STEP.STATE_STEP_ENTER2;
		}
		else
		{
			tSkillGroupTID = ownerFSM.ownerNPC.mobTemplate.short_SkillGroupTID_02;
			if (ownerFSM.ownerNPC.SetupSkillCombo(tSkillGroupTID))
			{
				stateStepID = STATE_STEP.STATE_STEP_ENTER2;
			}
			else
			{
				tSkillGroupTID = ownerFSM.ownerNPC.mobTemplate.short_SkillGroupTID_01;
				if (ownerFSM.ownerNPC.SetupSkillCombo(tSkillGroupTID))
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
