/*
 * Chase entry that tries the skill group at index 2 of arrayMobSkillGroupTID once and posts a
 * near-to-attack input if it succeeds. Otherwise it sets up a default combo and advances to
 * ENTER2, or posts target-disappear if that setup fails.
 */
using UnityEngine;

public class CState_Chase_6024 : CState_Chase_6021
{
	/// <summary>
	/// Never reset here, so the index-2 attempt happens only once per state instance.
	/// </summary>
	private bool m_bFirstEnter;

	public CState_Chase_6024()
	{
	}

	public override void OnEnter()
	{
		if (!m_bFirstEnter)
		{
			m_bFirstEnter = true;
			short templateID = (short)ownerFSM.ownerNPC.arrayMobSkillGroupTID[2];
			if (ownerFSM.ownerNPC.SetupSkillCombo(templateID))
			{
				CFSMMsg msg = new CFSMMsg();
				msg.m_nInputID = FSM_INPUT.FSM_INPUT_ID_TARGET_NEAR_TO_ATTACK;
				ownerFSM.AddFSMMsg(msg);
				return;
			}
		}
		if (!ownerFSM.ownerNPC.SetupSkillCombo())
		{
			CFSMMsg msg2 = new CFSMMsg();
			msg2.m_nInputID = FSM_INPUT.FSM_INPUT_ID_TARGET_DISAPPEAR;
			ownerFSM.AddFSMMsg(msg2);
			return;
		}
		stateStepID = STATE_STEP.STATE_STEP_ENTER2;
	}
}
