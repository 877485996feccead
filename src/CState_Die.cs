/*
 * Die state: waits for the death animation, then removes the NPC depending on its kind. No input
 * leaves this state, because Transition always returns false. OnEnter starts the timer and,
 * outside the stage tutorial, reports the death and position to the server. OnUpdate moves to the
 * END step once the animation time has passed. OnEnd erases the object and sends a disappear
 * request, again skipping the request in the stage tutorial.
 */
using UnityEngine;
using Nettention.Proud; 

public class CState_Die : CState
{
    public override void SetStateID()
    {
        this.stateID = FSM_STATE.FSM_STATE_ID_DIE;
    }

    public override bool Transition(CFSMMsg FSMMsg, out FSM_STATE nNextStateID)
    {
        nNextStateID = (FSM_STATE)0;

        switch (FSMMsg.m_nInputID)
        {
            case FSM_INPUT.FSM_INPUT_ID_TIMEOUT:
                break;
        }
        return false;
    }

    public override void OnEnter()
    {
        // The animation length comes from the message that was recorded as currFSMMsg when this
        // state was entered.
        float aniTotalTime = ownerFSM.ownerNPC.currFSMMsg.m_fAniTotalTime;
        timer.Start(aniTotalTime);

        stateStepID = STATE_STEP.STATE_STEP_UPDATE;

        //튜토리얼 안에서는 패킷을 보내지 않는다.
        if (GameTutorialManager.ActiveSingleton() && GameTutorialManager.instance.GetCurrentTutorialMode() == GameTutorialManager.eGameTutorialMode.eGameTutorialMode_StageTutorial)
            return;

        //니가 죽는 패킷 보낸다.
        TVector3 pos = new TVector3();
        // The position is copied field by field into the network TVector3 type.
        pos.x = ownerFSM.ownerNPC.currPos.x;
        pos.y = ownerFSM.ownerNPC.currPos.y;
        pos.z = ownerFSM.ownerNPC.currPos.z;
        NetworkMng.instance.GameCon.c2sProxy.ReqNpcDie( HostID.HostID_Server, RmiContext.ReliableSend, ownerFSM.ownerNPC.id,pos);
        stateStepID = STATE_STEP.STATE_STEP_UPDATE;
    }

    public override void OnUpdate()
    {
        if (timer.ConsumeOnce())
        {
            stateStepID = STATE_STEP.STATE_STEP_END;
        }
    }

    public override void OnEnd()
    {
        // Kinds other than 3 and 4 are always erased here. Kind 4 is never erased by this method,
        // and kind 3 only when the zone's clear condition is not 3.
        if (ownerFSM.ownerNPC.GetKind() != 4 && ownerFSM.ownerNPC.GetKind() != 3) // 보스가 아니면, 그냥 지운다.
        {
            // The erase comes before the tutorial check, so the tutorial skips only the packet,
            // not the local removal.
            EraseObject(ownerFSM.ownerNPC.id);
            //튜토리얼 안에서는 패킷을 보내지 않는다.
            if (GameTutorialManager.ActiveSingleton() && GameTutorialManager.instance.GetCurrentTutorialMode() == GameTutorialManager.eGameTutorialMode.eGameTutorialMode_StageTutorial)
                return;

            NetworkMng.instance.GameCon.c2sProxy.ReqNpcDisappear(HostID.HostID_Server, RmiContext.ReliableSend, ownerFSM.ownerNPC.id);		
        }
        if (ownerFSM.ownerNPC.GetKind() == 3)
        {
            if (MapManager.instance.m_CurrentZoneData.m_TemplateData.int_ZoneClearCondition != 3) // 보스격파가 아니면, 그냥 지운다. 모든몬스터 제거는 다른데서 처리
            {
                EraseObject(ownerFSM.ownerNPC.id);
                //튜토리얼 안에서는 패킷을 보내지 않는다.
                if (GameTutorialManager.ActiveSingleton() && GameTutorialManager.instance.GetCurrentTutorialMode() == GameTutorialManager.eGameTutorialMode.eGameTutorialMode_StageTutorial)
                    return;

                NetworkMng.instance.GameCon.c2sProxy.ReqNpcDisappear(HostID.HostID_Server, RmiContext.ReliableSend, ownerFSM.ownerNPC.id);				
                
            }
        }
    }
}
