/*
 * Appear state: holds the NPC for the length of its appear animation, then posts TIMEOUT, which
 * switches to Idle. Every other input is ignored while appearing.
 */
using UnityEngine;

public class CState_Appear : CState
{
    public override void SetStateID()
    {
        this.stateID = FSM_STATE.FSM_STATE_ID_APPEAR;
    }

    public override bool Transition(CFSMMsg FSMMsg, out FSM_STATE nNextStateID)
    {
        nNextStateID = stateID;
        switch (FSMMsg.m_nInputID)
        {
            case FSM_INPUT.FSM_INPUT_ID_TIMEOUT:
                nNextStateID = FSM_STATE.FSM_STATE_ID_IDLE;
                return true;
        }
        return false;
    }

    public override void OnEnter()
    {
        // The wait comes from the animation template named by int_Appear. A value of 0 or less, or
        // a missing template, skips the wait.
        if (ownerFSM.ownerNPC.mobTemplate.int_Appear > 0)
        {
            Animation_BaseData baseAnimationData = Animation_BaseDataManager.instance.GetTemplateData(
                                                        ownerFSM.ownerNPC.templateID,
                                                        ownerFSM.ownerNPC.mobTemplate.int_Appear);
            if (baseAnimationData != null)
            {
                timer.Start(baseAnimationData.float_TotalTime);
                stateStepID = STATE_STEP.STATE_STEP_UPDATE;
                return;
            }
        }
        // 이펙트가 없다면 바로 다음 상태로 넘어갑니다.
        CFSMMsg pFSMMsg = new CFSMMsg();
        // Posted at once without changing the step, so the switch to Idle happens on the next
        // tick.
        pFSMMsg.m_nInputID = FSM_INPUT.FSM_INPUT_ID_TIMEOUT;
        ownerFSM.AddFSMMsg(pFSMMsg);
    }

    public override void OnUpdate()
    {
        if (timer.ConsumeOnce())
        {
            CFSMMsg FSMMsg = new CFSMMsg();
            FSMMsg.m_nInputID = FSM_INPUT.FSM_INPUT_ID_TIMEOUT;
            ownerFSM.AddFSMMsg(FSMMsg);
        }
    }

    public override void OnEnd()
    {
    }
}
