/*
 * Drives the chicken mob with appear and idle states, starting in idle. Idle re-enters itself each
 * time its timer runs out, and each entry either stands still for 4 to 5 seconds or walks in a
 * random direction, chosen by the template's short-patrol probability. If the player is within
 * sight range and a combo from the first skill group sets up, the mob pecks and waits the skill's
 * total time before re-entering idle.
 */
#region USING

using UnityEngine;

#endregion

public class CFSM_5003_Chicken : CFSM
{
	public CFSM_5003_Chicken()
	{
	}

	public override void SetupState()
	{
		aiType = AI_TYPE.AI_TYPE_5003_CHICKEN;

		currStateID = FSM_STATE.FSM_STATE_ID_IDLE;

		AddState(new CState_Appear());
		AddState(new CState_Idle_Chicken());

		currState = GetState(currStateID);
	}
}

public class CState_Idle_Chicken : CState_Idle
{
	public CState_Idle_Chicken()
	{
	}

	public override void OnEnter()
	{
		int nShortPatrol = Random.Range(0, 100);
		
		// The integer roll is 0 to 99. A probability of 30 stands still on rolls 0 to 29 and walks
		// on the rest.
		if (ownerFSM.ownerNPC.mobTemplate.short_Patrol_Probability > nShortPatrol)
		{
            //제자리서 멈추기
            LookDirections idleDir = ownerFSM.ownerNPC.GetOwnerRuntimeObjectData().lookDirection;
			
			ownerFSM.ownerNPC.IdleOrGesture(idleDir);

			float fTime = Random.Range(4.0f, 5.0f);
			timer.Start(fTime);
			stateStepID = STATE_STEP.STATE_STEP_UPDATE;
		}
		else
		{
			float fTime = Random.Range(2.0f, 3.0f);
			float fDist = fTime;
			
			AngleType angleType = ownerFSM.ownerNPC.GetOwnerRuntimeObjectData().directionType;
			Vector3 dir = ownerFSM.ownerNPC.GetRandomDir(fTime, out fDist, out angleType);
			
			LookDirections newLookDir = Util.CalcLookDirectionFromMoveDirection(angleType, ownerFSM.ownerNPC.GetOwnerRuntimeObjectData().lookDirection);
			
			// Walk time is distance over direction-scaled speed. Distance 6 at speed 3 with factor
			// 1 gives 2 seconds, and that is used as the timer so idle re-enters as the walk ends.
			float fSec = fDist / (ownerFSM.ownerNPC.maxMoveSpd * Util.GetSpeedFactor(angleType, true));

			ownerFSM.ownerNPC.Move(dir, angleType, newLookDir, fSec);

			timer.Start(fSec);
			stateStepID = STATE_STEP.STATE_STEP_UPDATE;
		}
	}
		
	public override void OnUpdate()
	{
        if (timer.ConsumeOnce())
        {
            stateStepID = STATE_STEP.STATE_STEP_ENTER;

            return;
        }

		if (Util.CheckRange(ownerFSM.ownerNPC.mobTemplate.MobSightRange, ownerFSM.ownerNPC.currPos, ObjectMgr.instance.m_MyCharObjectInfo.position) && ownerFSM.ownerNPC.SetupSkillCombo(ownerFSM.ownerNPC.mobTemplate.short_SkillGroupTID_01))
		{
			LookDirections lookDir = ownerFSM.ownerNPC.GetOwnerRuntimeObjectData().lookDirection;
			
			//50%의 확률로 홈을 쪼는 방향이 변경 
			if (Random.Range(0, 100) < 50)
			{
				if (lookDir == LookDirections.eLeft)
				{
					lookDir = LookDirections.eRight;
				}
				else
				{
					lookDir = LookDirections.eLeft;
				}
			}
			
			ownerFSM.ownerNPC.Attack(lookDir);
			timer.Start(ownerFSM.ownerNPC.skillData.totalTime);
			stateStepID = STATE_STEP.STATE_STEP_END;
		}
	}

	public override void OnEnd()
	{
        if (timer.ConsumeOnce())
        {
            stateStepID = STATE_STEP.STATE_STEP_ENTER;

            return;
        }
	}

}
