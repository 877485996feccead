/*
 * Drives the 6014 Lamia mob, starting in idle, with a countdown check in Run. Each call looks up
 * the AI event for this NPC. For a time-attack event, it announces the remaining seconds once each
 * as the time drops to 60, 30, 20 and 10, both locally and to party members. It queues a die input
 * once the time reaches zero.
 */
#region USING

using Nettention.Proud;
using UnityEngine;

#endregion

public class CFSM_6014_Lamia : CFSM
{
	/// <summary>
	/// Each flag makes its threshold's notice fire at most once per FSM instance.
	/// </summary>
	private bool m_bMessage60 = false;
	private bool m_bMessage30 = false;
	private bool m_bMessage20 = false;
	private bool m_bMessage10 = false;

	public CFSM_6014_Lamia()
	{
	}

	public override void SetupState()
	{
		aiType = AI_TYPE.AI_TYPE_6014_LAMIA;

		currStateID = FSM_STATE.FSM_STATE_ID_IDLE;
		
		AddState(new CState_Idle_2_C());
		AddState(new CState_Chase_6014());
		AddState(new CState_Attack_6014());
		AddState(new CState_Damage());
		AddState(new CState_Die_6014());
		
		currState = GetState(currStateID);
	}

	public override void Run()
	{
		CAIEvent pAIEvent = CAIEventManager.instance.FindAIEvent(ownerNPC.id);
		if (pAIEvent != null)
		{
			if (pAIEvent.m_Type == CAIEvent.AI_EVENT_TYPE.AI_EVENT_TIME_ATTACK)
			{
				//메시지 보낸다
				int nTextID = 0;

				// The else-if chain sends at most one notice per call. If time jumps from 70 to
				// 15, this call sends the 60 notice, and later calls send the 30 notice and then
				// the 20 notice.
				if (!m_bMessage60 && pAIEvent.m_fCurrSec <= 60.0f)
				{
					m_bMessage60 = true;
					nTextID = 220001;
				}
				else if (!m_bMessage30 && pAIEvent.m_fCurrSec <= 30.0f)
				{
					m_bMessage30 = true;
					nTextID = 220001;
				}
				else if (!m_bMessage20 && pAIEvent.m_fCurrSec <= 20.0f)
				{
					m_bMessage20 = true;
					nTextID = 220001;
				}
				else if (!m_bMessage10 && pAIEvent.m_fCurrSec <= 10.0f)
				{
					m_bMessage10 = true;
					nTextID = 220001;
				}

				if (nTextID > 0)
				{
					MessageStringData pData = MessageStringManager.instance.FindMessageStringData(nTextID);
					if (pData != null)
					{
						// Rounds the remaining seconds to the nearest whole number, so 29.6 shows
						// as 30 and 29.4 as 29.
						string strMessage = string.Format(pData.text_String, (int)(pAIEvent.m_fCurrSec + 0.5f));
						
						MessageGenerator.instance.AckNotice(nTextID , strMessage);

                        if (PartyMgr.instance.GetMemberHostID() != null)
                        {
						    NetworkMng.instance.GameCon.c2cProxy.P2PNotice(PartyMgr.instance.GetMemberHostID(), RmiContext.ReliableSend, nTextID, strMessage);
                        }
					}
				}

				if (pAIEvent.m_fCurrSec <= 0)
				{
					CFSMMsg Message = new CFSMMsg();
					Message.m_nInputID = FSM_INPUT.FSM_INPUT_ID_DIE;
					AddFSMMsg(Message);
				}
			}
		}
	}
}
