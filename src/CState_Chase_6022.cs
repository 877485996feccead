/*
 * On entry, tries to set up the combo from the mob's short_SkillGroupTID_01 and posts a
 * target-near-to-attack input if that succeeds; otherwise it does nothing.
 */
using UnityEngine;

public class CState_Chase_6022 : CState_Chase_6014
{
	public CState_Chase_6022()
	{
	}

	public override void OnEnter()
	{
		short templateID = ownerFSM.ownerNPC.mobTemplate.short_SkillGroupTID_01;
		if (ownerFSM.ownerNPC.SetupSkillCombo(templateID))
		{
			CFSMMsg msg = new CFSMMsg();
			msg.m_nInputID = FSM_INPUT.FSM_INPUT_ID_TARGET_NEAR_TO_ATTACK;
			ownerFSM.AddFSMMsg(msg);
			return;
		}
	}
}
