/*
 * Damage state: plays out a hit reaction, then posts STATE_END, which switches to Chase. The hit
 * data comes from the NPC's currFSMMsg, which ProcessFSMMsg sets to the DAMAGE message that caused
 * the switch. A further DAMAGE selects this state again, so the reaction restarts with the new
 * hit. DIE switches to Die at any point.
 */
using UnityEngine;

public class CState_Damage : CState
{
    public override void SetStateID()
    {
        this.stateID = FSM_STATE.FSM_STATE_ID_DAMAGE;
    }

    public override bool Transition(CFSMMsg FSMMsg, out FSM_STATE nNextStateID)
    {
        nNextStateID = (FSM_STATE)0;

        switch (FSMMsg.m_nInputID)
        {
            case FSM_INPUT.FSM_INPUT_ID_STATE_END:
                nNextStateID = FSM_STATE.FSM_STATE_ID_CHASE;
                return true;

             case FSM_INPUT.FSM_INPUT_ID_DAMAGE:
                nNextStateID = FSM_STATE.FSM_STATE_ID_DAMAGE;
                return true;

            case FSM_INPUT.FSM_INPUT_ID_DIE:
                nNextStateID = FSM_STATE.FSM_STATE_ID_DIE;
                return true;

            default:
                break;
        }

        return false;
    }

    public override void OnEnter()
    {
        // 피격 상태 설정
        if (ownerFSM.ownerNPC.skillData_Standup != null)
        {
            // Stand-up path: taken only when the NPC has a stand-up skill, the hit template for
            // m_nHitTID exists, its animation type is STAND and SetupSkillStandup succeeds. The
            // NPC then attacks in its current facing, and the wait is the skill's totalTime.
            int nId = ownerFSM.ownerNPC.currFSMMsg.m_nHitTID;
            SubState_HitData subStateHitData = SubState_HitDataManager.instance.GetTemplateData(nId);
            if (subStateHitData != null)
            {
                if (subStateHitData.int_HitAniType == HIT_ANI_TYPE.HIT_ANI_TYPE_STAND)
                {
                    if( ownerFSM.ownerNPC.SetupSkillStandup() )
                    { 
                        ownerFSM.ownerNPC.Attack(ownerFSM.ownerNPC.GetOwnerRuntimeObjectData().lookDirection);

                        timer.Start(ownerFSM.ownerNPC.skillData.totalTime);
                        stateStepID = STATE_STEP.STATE_STEP_UPDATE;
                        return;
                    }
                }
            }
        }

        float aniTotalTime = ownerFSM.ownerNPC.currFSMMsg.m_fAniTotalTime;

        // Otherwise the wait is the hit animation length plus 0.3; for example, 0.7 becomes 1.0.
        timer.Start(aniTotalTime + 0.3f);

        stateStepID = STATE_STEP.STATE_STEP_UPDATE;
    }

    public override void OnUpdate()
    {
        if (timer.ConsumeOnce())
        {         
                CFSMMsg FSMMsg = new CFSMMsg();
                FSMMsg.m_nInputID = FSM_INPUT.FSM_INPUT_ID_STATE_END;
                ownerFSM.AddFSMMsg(FSMMsg);        
        }
    }

    public override void OnEnd()
    {
    }
}
