/*
 * Idle loop for a chick NPC: each entry first tries to head for a target object; failing that it
 * either idles or gestures for four to five seconds or wanders two to three units in a random
 * direction. OnUpdate reruns the enter step whenever the timer runs out.
 */
using UnityEngine;

public class CState_Idle_Chick : CState_Idle 
{
	/// <summary>
	/// Template id passed to GoToTargetObject, searched within the mob's sight range.
	/// </summary>
	public int m_ChickenSpawnerTID = 423810;
	
	public CState_Idle_Chick ()
	{
		
	}
	
	public override void OnEnter ()
	{
		// A positive time means a trip toward the target object was started, and the timer waits
		// for it to finish.
		float goTime = GoToTargetObject(m_ChickenSpawnerTID, ownerFSM.ownerNPC.mobTemplate.MobSightRange);
		if (goTime > 0f)
		{
			timer.Start(goTime);
			stateStepID = STATE_STEP.STATE_STEP_UPDATE;
			return ;
		}
		int randVal = UnityEngine.Random.Range(0, 100);
		// short_Patrol_Probability works as a percent: with 30, rolls 0 to 29 idle in place and
		// rolls 30 to 99 wander.
		if (ownerFSM.ownerNPC.mobTemplate.short_Patrol_Probability > randVal)
		{
			LookDirections lookDir = ownerFSM.ownerNPC.GetOwnerRuntimeObjectData().lookDirection;
			ownerFSM.ownerNPC.IdleOrGesture (lookDir);
			
			float idleTime = UnityEngine.Random.Range (4.0f, 5.0f);
			timer.Start (idleTime);
			stateStepID = STATE_STEP.STATE_STEP_UPDATE;
		}
		else
		{
			float distance = UnityEngine.Random.Range (2f, 3f);
			float adjDistance = distance;
			AngleType moveAngle = ownerFSM.ownerNPC.GetOwnerRuntimeObjectData().directionType;
			Vector3 movePoint = ownerFSM.ownerNPC.GetRandomDir (distance, out adjDistance, out moveAngle);
			LookDirections lookDir = Util.CalcLookDirectionFromMoveDirection (moveAngle, ownerFSM.ownerNPC.GetOwnerRuntimeObjectData ().lookDirection);
			// Example: an adjusted distance of 2.4 at max speed 4 with a speed factor of 1.0 gives
			// a 0.6 s move, also used for the timer.
			float moveTime = adjDistance / (ownerFSM.ownerNPC.maxMoveSpd * Util.GetSpeedFactor (moveAngle, true));
			
			ownerFSM.ownerNPC.Move(movePoint, moveAngle, lookDir, moveTime);
			timer.Start(moveTime);
			stateStepID = STATE_STEP.STATE_STEP_UPDATE;
		}
	}
	
	public override void OnUpdate ()
	{
		if (timer.ConsumeOnce ()) {
			stateStepID = STATE_STEP.STATE_STEP_ENTER;
		} else {
			
		}
	}
}
