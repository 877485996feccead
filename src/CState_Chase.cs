/*
 * Chase state: closes on the aggro target in repeated legs until it is in attack range, then posts
 * TARGET_NEAR_TO_ATTACK to switch to Attack. OnEnter sets up the skill combo once per entry.
 * OnEnter2 picks each leg, either a short stand facing the target or a move toward an attack
 * position, and starts the timer. OnUpdate checks range, returns to OnEnter2's step when the timer
 * ends and keeps the NPC facing the target in between. A lost target or a failed combo setup posts
 * TARGET_DISAPPEAR, which here leads to Alert rather than Idle.
 */
using UnityEngine;
using Nettention.Proud;

public class CState_Chase : CState
{
    public override void SetStateID()
    {
        this.stateID = FSM_STATE.FSM_STATE_ID_CHASE;
    }

    public override bool Transition(CFSMMsg FSMMsg, out FSM_STATE nNextStateID)
    {
        nNextStateID = (FSM_STATE)0;

        switch (FSMMsg.m_nInputID)
        {
            // OnUpdate ends a leg by changing its own step rather than posting a message, so
            // TIMEOUT never moves Chase on.
            case FSM_INPUT.FSM_INPUT_ID_TIMEOUT:
                break;

            case FSM_INPUT.FSM_INPUT_ID_DAMAGE:
                nNextStateID = FSM_STATE.FSM_STATE_ID_DAMAGE;
                return true;

            case FSM_INPUT.FSM_INPUT_ID_DIE:
                nNextStateID = FSM_STATE.FSM_STATE_ID_DIE;
                return true;

            case FSM_INPUT.FSM_INPUT_ID_TARGET_NEAR_TO_ATTACK:
                nNextStateID = FSM_STATE.FSM_STATE_ID_ATTACK;
                return true;

            case FSM_INPUT.FSM_INPUT_ID_TARGET_DISAPPEAR:
            case FSM_INPUT.FSM_INPUT_ID_TARGET_OUT_OF_AGRRO:
                nNextStateID = FSM_STATE.FSM_STATE_ID_ALERT;
                return true;

            case FSM_INPUT.FSM_INPUT_ID_COLLIDE_WALL:
            case FSM_INPUT.FSM_INPUT_ID_COLLIDE_PROB:
                nNextStateID = FSM_STATE.FSM_STATE_ID_ALERT;
                return true;

            default:
                break;
        }

        return false;
    }

    public override void OnEnter()
    {
        // Later legs return to the ENTER2 step, not to this method, so the combo is set up only
        // once each time Chase is entered.
        if (! ownerFSM.ownerNPC.SetupSkillCombo())
        {
            CFSMMsg pFSMMsg = new CFSMMsg();
            pFSMMsg.m_nInputID = FSM_INPUT.FSM_INPUT_ID_TARGET_DISAPPEAR; // 대상이 없음
            ownerFSM.AddFSMMsg(pFSMMsg);
            return;
        }

        stateStepID = STATE_STEP.STATE_STEP_ENTER2;
    }

    public override void OnEnter2()
    {
        int nAggroTargetID = ownerFSM.ownerNPC.aggro.nowAggroValue.m_nTargetID;
        ObjectInfo pAggroTarget = ObjectMgr.instance.GetObject(nAggroTargetID);
        if (pAggroTarget == null)
        {
            CFSMMsg pFSMMsg = new CFSMMsg();
            pFSMMsg.m_nInputID = FSM_INPUT.FSM_INPUT_ID_TARGET_DISAPPEAR; // 대상이 없음
            ownerFSM.AddFSMMsg(pFSMMsg);
            return;
        }

        // 타게팅 방향
        LookDirections lookDir = ownerFSM.ownerNPC.CalcLookDirection(pAggroTarget.position);

        // 대상방향에 따라, 방향 수정하면서 이동
        int nValue = UnityEngine.Random.Range(0, 100);
        if (ownerFSM.ownerNPC.mobTemplate.short_Chase_Probability > nValue)   // 정지 순찰 스킬
        {
            ownerFSM.ownerNPC.Idle(lookDir);

            float idleTime = UnityEngine.Random.Range(0.5f, 1f);
            timer.Start(idleTime);

            stateStepID = STATE_STEP.STATE_STEP_UPDATE;
        }
        else   // 이동 순찰 스킬
        {
           
            float moveDist = 0f;

            // A random value between 2 and 3, passed to the approach calculation.
            float minNextSkillDist = UnityEngine.Random.Range(2f, 3f);    // 다음 스킬공격 거리 A
            AngleType moveAngleType = AngleType.eLeft;


            CAttackMaterial atkMater = ownerFSM.ownerNPC.skillData.attackMaterial;

            // With an angle distance of 1, an attack distance of 0.5 and a range of 2, the radius
            // distance is 1.5 and the half range is 1.
            float fAtkRadiusDist = atkMater.m_fAtkAngleDistance + atkMater.m_fAtkDistance;    // 스킬 공격 반경 거리, 스킬공격위치, 스킬공격범위
            float fAtkRadiusRange = atkMater.m_fAtkRange / 2f;

            // Target 반경 이동 반경 계산(몬스터가 타겟을 근접하여 추격할 경우 타겟과 너무 붙지 않도록 하는 처리 추가)
            float targetRadius = 0f;
            CharacterController PlayerChacterController = pAggroTarget.GetComponent<CharacterController>();
            // Without a CharacterController on the target, its radius counts as 0.
            if (PlayerChacterController != null)
                targetRadius = PlayerChacterController.radius;

            // The lookDir computed above is replaced by the facing this call returns.
            Vector3 moveDir = ownerFSM.ownerNPC.GetDir_To_Approach_Target(pAggroTarget.position, targetRadius, minNextSkillDist, 
                fAtkRadiusDist, fAtkRadiusRange, out moveDist, out lookDir, out moveAngleType);

            float moveTime = (moveDist / (ownerFSM.ownerNPC.maxMoveSpd * Util.GetSpeedFactor(moveAngleType, true)));

            ownerFSM.ownerNPC.Move(moveDir, moveAngleType, lookDir, moveTime);
            // The timer uses the same time as the move, so the leg ends when the move does.
            timer.Start(moveTime);

            stateStepID = STATE_STEP.STATE_STEP_UPDATE; 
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

        // Target 반경 이동 반경 계산(몬스터가 타겟을 근접하여 추격할 경우 타겟과 너무 붙지 않도록 하는 처리 추가)
        float targetRadius = 0f;
        CharacterController PlayerChacterController = pAggroTarget.GetComponent<CharacterController>();
        if (PlayerChacterController != null)
            targetRadius = PlayerChacterController.radius;

        // 일정 거리에 다다르면 스킬 사용
        if (ownerFSM.ownerNPC.CanAttack(pAggroTarget.position, targetRadius))
        {
            // Range is checked before the timer, so reaching attack range cuts a move or a stand
            // short.
            CFSMMsg pFSMMsg = new CFSMMsg();
            pFSMMsg.m_nInputID = FSM_INPUT.FSM_INPUT_ID_TARGET_NEAR_TO_ATTACK;
            ownerFSM.AddFSMMsg(pFSMMsg);
            return;
        }

        // 추격 끝, 다시 추격패턴 판단
        if (timer.ConsumeOnce())
        {
            // Returning to ENTER2 picks a new leg inside Chase without posting a message, so no
            // state change and no new combo setup happen.
            stateStepID = STATE_STEP.STATE_STEP_ENTER2;
        }
        else if (ownerFSM.ownerNPC.GetOwnerRuntimeObjectData().m_ClientFsmManager.m_CurrentStateType == SUB_STATE_TYPE.SubState_MOVE)
        {
            LookDirections lookDir = ownerFSM.ownerNPC.CalcLookDirection(pAggroTarget.position);
            if (lookDir != ownerFSM.ownerNPC.GetOwnerRuntimeObjectData().lookDirection)
            {
                AngleType angleType = ownerFSM.ownerNPC.GetOwnerRuntimeObjectData().directionType;
                Vector3 moveDir = MathfEx.AngleTypeToDirection(angleType, true);
                float moveTime = timer.GetRemainedTime();
                ownerFSM.ownerNPC.Move(moveDir, angleType, lookDir, moveTime);
            }
        }
        else
        {
            // While standing, Idle is issued again only when the facing toward the target changes.
            LookDirections lookDir = ownerFSM.ownerNPC.CalcLookDirection(pAggroTarget.position);
            if (lookDir != ownerFSM.ownerNPC.GetOwnerRuntimeObjectData().lookDirection)
            {
                ownerFSM.ownerNPC.Idle(lookDir);
            }
        }
    }

    public override void OnEnd()
    {
    }
}
