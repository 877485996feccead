/*
 * Attack state: faces the aggro target, uses the NPC's prepared skill, and waits for the skill to
 * finish and then for an extra delay before posting TIMEOUT to return to Chase. OnEnter starts the
 * skill timer. OnUpdate replaces it with the delay timer and moves the step to END. OnEnd posts
 * the result once the delay has run out. A missing skill or target posts TARGET_DISAPPEAR, which
 * leads to Idle.
 */
using UnityEngine;
using Nettention.Proud;

public class CState_Attack : CState
{
    public override void SetStateID()
    {
        this.stateID = FSM_STATE.FSM_STATE_ID_ATTACK;
    }

    public override bool Transition(CFSMMsg FSMMsg, out FSM_STATE nNextStateID)
    {
        nNextStateID = (FSM_STATE)0;

        switch (FSMMsg.m_nInputID)
        {
            case FSM_INPUT.FSM_INPUT_ID_TIMEOUT:
                nNextStateID = FSM_STATE.FSM_STATE_ID_CHASE;
                return true;

            case FSM_INPUT.FSM_INPUT_ID_TARGET_DISAPPEAR:
            case FSM_INPUT.FSM_INPUT_ID_TARGET_OUT_OF_AGRRO:
                nNextStateID = FSM_STATE.FSM_STATE_ID_IDLE;
                return true;

            case FSM_INPUT.FSM_INPUT_ID_DAMAGE:
                nNextStateID = FSM_STATE.FSM_STATE_ID_DAMAGE;
                return true;

            case FSM_INPUT.FSM_INPUT_ID_DIE:
                nNextStateID = FSM_STATE.FSM_STATE_ID_DIE;
                return true;

            case FSM_INPUT.FSM_INPUT_ID_TARGET_AWAY_TO_ATTACK:
                nNextStateID = FSM_STATE.FSM_STATE_ID_CHASE;
                return true;

            default:
                break;
        }

        return false;
    }

    public override void OnEnter()
    {
        // skillData is checked first because its totalTime sets the timer below.
        if (ownerFSM.ownerNPC.skillData == null)
        {
            CFSMMsg pFSMMsg = new CFSMMsg();
            pFSMMsg.m_nInputID = FSM_INPUT.FSM_INPUT_ID_TARGET_DISAPPEAR; // 대상이 없음
            ownerFSM.AddFSMMsg(pFSMMsg);
            return;
        }

        // 타게팅 방향
        int nAggroTargetID = ownerFSM.ownerNPC.aggro.nowAggroValue.m_nTargetID;
        ObjectInfo pAggroTarget = ObjectMgr.instance.GetObject(nAggroTargetID);

        if (pAggroTarget == null )
        {
            CFSMMsg pFSMMsg = new CFSMMsg();
            pFSMMsg.m_nInputID = FSM_INPUT.FSM_INPUT_ID_TARGET_DISAPPEAR;   // 대상이 없음
            ownerFSM.AddFSMMsg(pFSMMsg);
            return;
        }

        LookDirections lookDir = ownerFSM.ownerNPC.CalcLookDirection(pAggroTarget.position);

        // 스킬 사용
        ownerFSM.ownerNPC.Attack(lookDir);
        timer.Start(ownerFSM.ownerNPC.skillData.totalTime);

        stateStepID = STATE_STEP.STATE_STEP_UPDATE;
    }

    public override void OnUpdate()
    {
        if (timer.ConsumeOnce())
        {
            // The delay is the base attack delay plus, when an ATTACK_SUCCESS result is found,
            // that result's animation delay; for example, 0.5 plus 0.3 gives a wait of 0.8.
            float fAddDelayTime = GetAttackDelayTime();

            CFSMMsg attackSuccessMsg = GetAttackResultMsg(FSM_INPUT.FSM_INPUT_ID_ATTACK_SUCCESS);
            if ( attackSuccessMsg != null )
            {
                fAddDelayTime += GetAttackSuccessAniDelayTime(attackSuccessMsg);
            }

            timer.Start(fAddDelayTime);

            stateStepID = STATE_STEP.STATE_STEP_END;
        }
    }

    public override void OnEnd()
    {
        if (timer.ConsumeOnce() )
        {
            // The target is looked up again because it may have vanished during the skill and the
            // delay.
            int nAggroTargetID = ownerFSM.ownerNPC.aggro.nowAggroValue.m_nTargetID;
            ObjectInfo pAggroTarget = ObjectMgr.instance.GetObject(nAggroTargetID);

            if (pAggroTarget == null)
            {
                CFSMMsg pFSMMsg = new CFSMMsg();
                pFSMMsg.m_nInputID = FSM_INPUT.FSM_INPUT_ID_TARGET_DISAPPEAR;   // 대상이 없음
                ownerFSM.AddFSMMsg(pFSMMsg);
            }
            else
            {
                CFSMMsg FSMMsg = new CFSMMsg();
                FSMMsg.m_nInputID = FSM_INPUT.FSM_INPUT_ID_TIMEOUT;
                ownerFSM.AddFSMMsg(FSMMsg);
            }
        }
    }
}
