/*
 * Idle state: the NPC stands or gestures in its current facing and waits for aggro. OnEnter starts
 * a timer of 4 to 5. OnUpdate resets the step when the timer expires. While the NPC has an aggro
 * target and is not gesturing, OnUpdate calls DecideBehavior with that target. DECIDE_ALERT leads
 * to Alert and DECIDE_CHASE to Chase; these are the inputs CFSM.GetFSMInputID_By_Behavior returns.
 */
using UnityEngine;

public class CState_Idle : CState
{
    public override void SetStateID()
    {
        this.stateID = FSM_STATE.FSM_STATE_ID_IDLE;
    }

    public override bool Transition(CFSMMsg FSMMsg, out FSM_STATE nNextStateID)
    {
        nNextStateID = (FSM_STATE)0;

        switch (FSMMsg.m_nInputID)
        {
            case FSM_INPUT.FSM_INPUT_ID_TIMEOUT:
                // TIMEOUT is ignored; the idle cycle is restarted through the step, not by a
                // message.
                break;

            case FSM_INPUT.FSM_INPUT_ID_DAMAGE:
                nNextStateID = FSM_STATE.FSM_STATE_ID_DAMAGE;
                return true;

            case FSM_INPUT.FSM_INPUT_ID_DIE:
                nNextStateID = FSM_STATE.FSM_STATE_ID_DIE;
                return true;

            case FSM_INPUT.FSM_INPUT_ID_DECIDE_ALERT:
                nNextStateID = FSM_STATE.FSM_STATE_ID_ALERT;
                return true;

            case FSM_INPUT.FSM_INPUT_ID_DECIDE_CHASE:
                nNextStateID = FSM_STATE.FSM_STATE_ID_CHASE;
                return true;

            case FSM_INPUT.FSM_INPUT_ID_COLLIDE_WALL:
            case FSM_INPUT.FSM_INPUT_ID_COLLIDE_PROB:
                nNextStateID = FSM_STATE.FSM_STATE_ID_IDLE;
                return true;

            default:
                break;
        }
        return false;
    }

    public override void OnEnter()
    {
        ownerFSM.ownerNPC.IdleOrGesture(ownerFSM.ownerNPC.GetOwnerRuntimeObjectData().lookDirection);

        timer.Start(Random.Range(4f, 5f));
        stateStepID = STATE_STEP.STATE_STEP_UPDATE;
    }

    public override void OnUpdate()
    {
        
        if (timer.ConsumeOnce())
        {
            // Returning to ENTER without posting a message keeps Idle as the state, and the aggro
            // check is skipped on this call.
            stateStepID = STATE_STEP.STATE_STEP_ENTER;
            return;
        }

        // 경계/추적 판단
        if (ownerFSM.ownerNPC.aggro.nowAggroValue.m_nTargetID > 0
            && ownerFSM.ownerNPC.GetOwnerRuntimeObjectData().m_ClientFsmManager.m_CurrentStateType != SUB_STATE_TYPE.SubState_GESTURING)
        {
            // 어그로 있을시만
            DecideBehavior(ownerFSM.ownerNPC.aggro.nowAggroValue.m_nTargetID);
        }    
    }

    public override void OnEnd()
    {

    }
}
