/*
 * Alert state: the NPC either stands facing its aggro target or makes a short patrol move, then
 * posts TIMEOUT to switch to Chase. OnEnter picks the behaviour and starts the timer. OnUpdate
 * posts TIMEOUT when the timer expires and keeps the NPC facing the target while it moves.
 * Whenever the target object can no longer be found, either method posts TARGET_DISAPPEAR, which
 * leads to Idle.
 */
using UnityEngine;

public class CState_Alert : CState
{
    public override void SetStateID()
    {
        this.stateID = FSM_STATE.FSM_STATE_ID_ALERT;
    }

    public override bool Transition(CFSMMsg FSMMsg, out FSM_STATE nNextStateID)
    {
        // When no case matches, false is returned and CFSM never reads this placeholder ID.
        nNextStateID = (FSM_STATE)0;

        switch (FSMMsg.m_nInputID)
        {
            case FSM_INPUT.FSM_INPUT_ID_TIMEOUT:
                nNextStateID = FSM_STATE.FSM_STATE_ID_CHASE;
                return true;

            case FSM_INPUT.FSM_INPUT_ID_DAMAGE:
                nNextStateID = FSM_STATE.FSM_STATE_ID_DAMAGE;
                return true;

            case FSM_INPUT.FSM_INPUT_ID_DIE:
                nNextStateID = FSM_STATE.FSM_STATE_ID_DIE;
                return true;

            case FSM_INPUT.FSM_INPUT_ID_TARGET_DISAPPEAR:
                nNextStateID = FSM_STATE.FSM_STATE_ID_IDLE;
                return true;

            case FSM_INPUT.FSM_INPUT_ID_TARGET_OUT_OF_AGRRO:
                nNextStateID = FSM_STATE.FSM_STATE_ID_IDLE;
                return true;

            case FSM_INPUT.FSM_INPUT_ID_COLLIDE_WALL:
            case FSM_INPUT.FSM_INPUT_ID_COLLIDE_PROB:
                // A collision selects ALERT itself, so ProcessFSMMsg calls Init on this same
                // object again.
                nNextStateID = FSM_STATE.FSM_STATE_ID_ALERT;
                return true;

            default:
                break;
        }

        return false;
    }

    public override void OnEnter()
    {
        int nAggroTargetID = ownerFSM.ownerNPC.aggro.nowAggroValue.m_nTargetID;
        ObjectInfo pAggroTarget = ObjectMgr.instance.GetObject(nAggroTargetID);
        if (pAggroTarget == null)
        {
            CFSMMsg pFSMMsg = new CFSMMsg();
            pFSMMsg.m_nInputID = FSM_INPUT.FSM_INPUT_ID_TARGET_DISAPPEAR;
            ownerFSM.AddFSMMsg(pFSMMsg);
            return;
        }

        // 타게팅 방향
        LookDirections lookDir = ownerFSM.ownerNPC.CalcLookDirection(pAggroTarget.position);

        // 행동결정: 정지순찰, 이동순찰
        int nValue = UnityEngine.Random.Range(0, 100);
        // nValue runs from 0 to 99, so a probability of 30 takes this branch for values 0 to 29,
        // about 30% of the time; 0 never takes it and 100 always does.
        if (ownerFSM.ownerNPC.mobTemplate.short_Patrol_Probability > nValue)   // 정지 순찰 스킬
        {
            ownerFSM.ownerNPC.Idle(lookDir);

            float idleTime = UnityEngine.Random.Range(0.5f, 1f);
            timer.Start(idleTime);

            stateStepID = STATE_STEP.STATE_STEP_UPDATE;
        }
        else   // 이동 순찰 스킬
        {
            float moveDist = 0f;
            AngleType moveAngleType = ownerFSM.ownerNPC.GetOwnerRuntimeObjectData().directionType;

            // The out argument overwrites the angle type read above.
            Vector3 moveDir = ownerFSM.ownerNPC.GetAlertDir(out moveDist, out moveAngleType);
            // Time to cover the distance at the speed adjusted for that angle; for example, 3
            // units at a speed of 2 with factor 1 gives 1.5. The timer below uses the same value,
            // so TIMEOUT fires as the move ends.
            float moveTime = (moveDist / (ownerFSM.ownerNPC.maxMoveSpd * Util.GetSpeedFactor(moveAngleType, true)));

            ownerFSM.ownerNPC.Move(moveDir, moveAngleType, lookDir, moveTime);
            timer.Start(moveTime);
            stateStepID = STATE_STEP.STATE_STEP_UPDATE; ;
        }
    }

    public override void OnUpdate()
    {
        int nAggroTargetID = ownerFSM.ownerNPC.aggro.nowAggroValue.m_nTargetID;
        ObjectInfo pAggroTarget = ObjectMgr.instance.GetObject(nAggroTargetID);
        if (pAggroTarget == null)
        {
            CFSMMsg pFSMMsg = new CFSMMsg();
            pFSMMsg.m_nInputID = FSM_INPUT.FSM_INPUT_ID_TARGET_DISAPPEAR;
            ownerFSM.AddFSMMsg(pFSMMsg);
            return;
        }

        // 경계 끝
        if (timer.ConsumeOnce())
        {
            CFSMMsg FSMMsg = new CFSMMsg();
            FSMMsg.m_nInputID = FSM_INPUT.FSM_INPUT_ID_TIMEOUT;
            ownerFSM.AddFSMMsg(FSMMsg);
            return;
        }
        else if (ownerFSM.ownerNPC.GetOwnerRuntimeObjectData().m_ClientFsmManager.m_CurrentStateType == SUB_STATE_TYPE.SubState_MOVE)
        {
            // While the NPC moves, only its facing is updated. The move goes on in its current
            // direction for the time left on the timer, so TIMEOUT still arrives on schedule.
            LookDirections newLookDir = ownerFSM.ownerNPC.CalcLookDirection(pAggroTarget.position);
            if (newLookDir != ownerFSM.ownerNPC.GetOwnerRuntimeObjectData().lookDirection)
            {
                AngleType angleType = ownerFSM.ownerNPC.GetOwnerRuntimeObjectData().directionType;
                Vector3 moveDir = MathfEx.AngleTypeToDirection(angleType,true);
                float moveTime = timer.GetRemainedTime();
                
                ownerFSM.ownerNPC.Move(moveDir, angleType, newLookDir, moveTime);
            }
        }
    }

    public override void OnEnd()
    {
    }
}
