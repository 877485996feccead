/*
 * Drives a mob that starts idle and, as soon as any avatar is within sight range, moves left for a
 * very long time. Its idle and alert states map damage and death to the shared damage and die
 * states, a prop collision to alert, and a wall collision to the die state. Alert walks in a
 * random direction and queues a timeout when its timer runs out, which sends the machine back to
 * idle. Unless the mob type is NPC, the die state registered here asks the server to remove the
 * object and erases it locally.
 */
#region USING

using System.Collections.Generic;
using Nettention.Proud;
using UnityEngine;

#endregion

public class CFSM_5101_Move : CFSM
{
	public CFSM_5101_Move()
	{
	}

	public override void SetupState()
	{
		aiType = AI_TYPE.AI_TYPE_5101_MOVE;

		currStateID = FSM_STATE.FSM_STATE_ID_IDLE;

		AddState(new CState_Appear());
		AddState(new CState_Idle_5101());
		AddState(new CState_Alert_5101());
		AddState(new CState_Damage());
		AddState(new CState_Die_Disappear());

		currState = GetState(currStateID);
	}
}
public class CState_Idle_5101 : CState_Idle
{
	public CState_Idle_5101()
	{
	}

	/// <summary>
	/// Returns true with the next state for each input this state reacts to. A timeout breaks out
	/// of the switch and returns false, so idle stays put on timeout.
	/// </summary>
	public override bool Transition(CFSMMsg FSMMsg, out FSM_STATE nNextStateID)
	{
		nNextStateID = 0;

		switch (FSMMsg.m_nInputID)
		{
			case FSM_INPUT.FSM_INPUT_ID_TIMEOUT:
				break;
			case FSM_INPUT.FSM_INPUT_ID_DAMAGE:
				{
					nNextStateID = FSM_STATE.FSM_STATE_ID_DAMAGE;
					return true;
				}

			case FSM_INPUT.FSM_INPUT_ID_DIE:
				{
					nNextStateID = FSM_STATE.FSM_STATE_ID_DIE;
					return true;
				}

			case FSM_INPUT.FSM_INPUT_ID_DECIDE_ALERT:
				{
					nNextStateID = FSM_STATE.FSM_STATE_ID_ALERT;
					return true;
				}

			case FSM_INPUT.FSM_INPUT_ID_DECIDE_CHASE:
				{
					nNextStateID = FSM_STATE.FSM_STATE_ID_CHASE;
					return true;
				}

			case FSM_INPUT.FSM_INPUT_ID_COLLIDE_PROB:
				{
                    nNextStateID = FSM_STATE.FSM_STATE_ID_ALERT;
					return true;
				}
			case FSM_INPUT.FSM_INPUT_ID_COLLIDE_WALL:
				{
                    nNextStateID = FSM_STATE.FSM_STATE_ID_DIE;
					return true;
				}
		}

		return false;
	}

	public override void OnEnter()
	{
		// The idle animation plays only when the template's int_Idle is positive. The timer and
		// the step change happen either way.
		if (ownerFSM.ownerNPC.mobTemplate.int_Idle > 0)
		{
			ownerFSM.ownerNPC.Idle(ownerFSM.ownerNPC.GetOwnerRuntimeObjectData().lookDirection);
		}
		timer.Start(2.0f);
		
		stateStepID = STATE_STEP.STATE_STEP_UPDATE;
	}

	public override void OnUpdate()
	{
		List<ObjectInfo> targetObejectList = null;
		// GetAvatarList assigns the list through its out parameter before its count is read.
		ownerFSM.ownerNPC.GetAvatarList(ownerFSM.ownerNPC.mobTemplate.MobSightRange , out targetObejectList);

		if (targetObejectList.Count > 0)
		{
			// On the first scan that finds anyone, the mob moves left for 1000 seconds, and the
			// step leaves update so the scan stops.
			ownerFSM.ownerNPC.Move(Vector3.left , AngleType.eLeft, LookDirections.eLeft, 1000.0f);
			stateStepID = STATE_STEP.STATE_STEP_END;
		}
	}
}

public class CState_Alert_5101 : CState_Alert
{
	public CState_Alert_5101()
	{
	}

	public override bool Transition(CFSMMsg FSMMsg, out FSM_STATE nNextStateID)
	{
		nNextStateID = 0;

		switch (FSMMsg.m_nInputID)
		{
			case FSM_INPUT.FSM_INPUT_ID_TIMEOUT:
				{
					nNextStateID = FSM_STATE.FSM_STATE_ID_IDLE;
					return true;
				}

			case FSM_INPUT.FSM_INPUT_ID_DAMAGE:
				{
					nNextStateID = FSM_STATE.FSM_STATE_ID_DAMAGE;
					return true;
				}

			case FSM_INPUT.FSM_INPUT_ID_DIE:
				{
					nNextStateID = FSM_STATE.FSM_STATE_ID_DIE;
					return true;
				}

			case FSM_INPUT.FSM_INPUT_ID_TARGET_DISAPPEAR:
				{
					nNextStateID = FSM_STATE.FSM_STATE_ID_IDLE;
					return true;
				}

			case FSM_INPUT.FSM_INPUT_ID_TARGET_OUT_OF_AGRRO:
				{
					nNextStateID = FSM_STATE.FSM_STATE_ID_IDLE;
					return true;
				}

			case FSM_INPUT.FSM_INPUT_ID_COLLIDE_PROB:
				{
                    nNextStateID = FSM_STATE.FSM_STATE_ID_ALERT;
					return true;
				}
			case FSM_INPUT.FSM_INPUT_ID_COLLIDE_WALL:
				{
                    nNextStateID = FSM_STATE.FSM_STATE_ID_DIE;
					return true;
				}
		}

		return false;
	}

	public override void OnEnter()
	{
		float fTime = Random.Range(2.5f, 3.5f);
		float fDist = fTime;
		
		AngleType angleType = ownerFSM.ownerNPC.GetOwnerRuntimeObjectData().directionType;
		Vector3 dir = ownerFSM.ownerNPC.GetRandomDir(fTime, out fDist, out angleType);
		
		// Move time is distance over direction-scaled speed. For example, 5 units at speed 2.5
		// with factor 1 is 2 seconds, and the timer uses it so the timeout lines up with arrival.
		float fSec = fDist / (ownerFSM.ownerNPC.maxMoveSpd * Util.GetSpeedFactor(angleType, true));

		LookDirections newLookDir = Util.CalcLookDirectionFromMoveDirection(angleType, ownerFSM.ownerNPC.GetOwnerRuntimeObjectData().lookDirection);
		
		ownerFSM.ownerNPC.Move(dir, angleType, newLookDir, fSec);

		timer.Start(fSec);
		stateStepID = STATE_STEP.STATE_STEP_UPDATE;
	}

	public override void OnUpdate()
	{
		// When the walk's timer runs out, a timeout message is queued, which Transition maps back
		// to idle.
		if (timer.ConsumeOnce())
		{
			CFSMMsg msg = new CFSMMsg();
			msg.m_nInputID = FSM_INPUT.FSM_INPUT_ID_TIMEOUT;

			ownerFSM.AddFSMMsg(msg);
		}
	}
}

public class CState_Die_Disappear : CState_Die
{
	public CState_Die_Disappear()
	{
	}

	public override void OnEnter()
	{
        // Only objects whose mob type is not NPC send the disappear request to the server
        // and are erased locally.
        if (ownerFSM.ownerNPC.GetMobType() != MOB_TYPE_DEF.MOB_TYPE_NPC)
        {
			NetworkMng.instance.GameCon.c2sProxy.ReqNpcDisappear(HostID.HostID_Server, RmiContext.ReliableSend, ownerFSM.ownerNPC.id);

			EraseObject(ownerFSM.ownerNPC.id);
        }

		// The step moves on whether or not the object was erased, and the empty OnUpdate then
		// holds the state there.
		stateStepID = STATE_STEP.STATE_STEP_UPDATE;
	}

	public override void OnUpdate()
	{
	}
}
