/*
 * Base for NPC AI states run by a CFSM. Update dispatches to OnEnter, OnEnter2, OnUpdate,
 * OnUpdate2 or OnEnd according to stateStepID, and subclasses move between steps by setting that
 * property. Each state keeps its own CTimer and a queue of attack-result messages, filled by
 * AddAttackResultMsg and drained by input ID. Shared helpers post behaviour decisions to the
 * owning FSM and start movement toward home or a spawner target, returning how long it takes. They
 * also check whether targets are alive and find, reveal or dismiss child objects by spawner TID,
 * informing the server or party peers where needed.
 */
using System;
using System.Collections.Generic;
using Nettention.Proud;
using UnityEngine;

public abstract class CState
{
	/// <summary>
	/// Assigned from outside through ownerFSM. The helpers below use ownerFSM.ownerNPC without null
	/// checks, so it must be set before they run.
	/// </summary>
	private CFSM m_OwnerFSM;

	private FSM_STATE m_nStateID;

	private STATE_STEP m_nStateStepID;

	/// <summary>
	/// Pending attack results. Several entries may share an input ID, and matches are taken in
	/// insertion order.
	/// </summary>
	private List<CFSMMsg> m_List_AttackResultMsg;

	private CTimer m_Timer;

	public CFSM ownerFSM
	{
		get
		{
			return m_OwnerFSM;
		}
		set
		{
			m_OwnerFSM = value;
		}
	}

	public FSM_STATE stateID
	{
		get
		{
			return m_nStateID;
		}
		set
		{
			m_nStateID = value;
		}
	}

	public STATE_STEP stateStepID
	{
		get
		{
			return m_nStateStepID;
		}
		set
		{
			m_nStateStepID = value;
		}
	}

	/// <summary>
	/// The list is created before Init because Init clears it. SetStateID is abstract and called
	/// from this constructor, so its override runs before the derived class's constructor body.
	/// </summary>
	public CState()
	{
		m_nStateID = FSM_STATE.FSM_STATE_ID_IDLE;
		m_nStateStepID = STATE_STEP.STATE_STEP_ENTER;
		m_List_AttackResultMsg = new List<CFSMMsg>();
		m_Timer = new CTimer();
		Init();
		SetStateID();
	}

	public abstract void SetStateID();

	public abstract void OnEnter();

	public abstract void OnUpdate();

	public abstract void OnEnd();

	public abstract bool Transition(CFSMMsg FSMMsg, out FSM_STATE nNextStateID);

	public void AddAttackResultMsg(CFSMMsg FSMMsg)
	{
		m_List_AttackResultMsg.Add(FSMMsg);
	}

	/// <summary>
	/// Returns and removes the first queued message with this input ID, or null if there is none.
	/// Returning right after Remove stops the foreach from advancing over a modified list, which
	/// would throw InvalidOperationException.
	/// </summary>
	public CFSMMsg GetAttackResultMsg(FSM_INPUT nInputID)
	{
		foreach (CFSMMsg list_AttackResultMsg in m_List_AttackResultMsg)
		{
			if (list_AttackResultMsg.m_nInputID == nInputID)
			{
				m_List_AttackResultMsg.Remove(list_AttackResultMsg);
				return list_AttackResultMsg;
			}
		}
		return null;
	}

	public void InitAttackResultMsg()
	{
		m_List_AttackResultMsg.Clear();
	}

	/// <summary>
	/// An unknown skill TID or a pause value that is not positive gives 0; otherwise the skill's
	/// pause time is returned unchanged.
	/// </summary>
	public float GetAttackSuccessAniDelayTime(CFSMMsg attackMsg)
	{
		float delayTime = 0f;
		Character_SkillData templateData = Character_SkillDataManager.instance.GetTemplateData(attackMsg.m_nSkillTID);
		if (templateData != null && templateData.float_PauseTimeValue > 0f)
		{
			delayTime += templateData.float_PauseTimeValue;
		}
		return delayTime;
	}

	/// <summary>
	/// Clamps the mob template's delay at 0, so a negative value gives 0.
	/// </summary>
	public float GetAttackDelayTime()
	{
		float result = 0f;
		if (ownerFSM.ownerNPC.mobTemplate.float_DelayTime > 0f)
		{
			result = ownerFSM.ownerNPC.mobTemplate.float_DelayTime;
		}
		return result;
	}

	public CTimer timer
	{
		get
		{
			return m_Timer;
		}
	}

	/// <summary>
	/// Resets to the ENTER step and drops queued attack results, so the next Update calls OnEnter.
	/// </summary>
	public void Init()
	{
		m_nStateStepID = STATE_STEP.STATE_STEP_ENTER;
		m_List_AttackResultMsg.Clear();
	}

	public virtual void OnEnter2()
	{
	}

	public virtual void OnUpdate2()
	{
	}

	public void Update()
	{
		// A step with no case does nothing. The handlers must change stateStepID themselves to
		// move on; otherwise the same handler runs again on the next call.
		switch (m_nStateStepID)
		{
		case STATE_STEP.STATE_STEP_ENTER:
			OnEnter();
			break;
		case STATE_STEP.STATE_STEP_ENTER2:
			OnEnter2();
			break;
		case STATE_STEP.STATE_STEP_UPDATE:
			OnUpdate();
			break;
		case STATE_STEP.STATE_STEP_UPDATE2:
			OnUpdate2();
			break;
		case STATE_STEP.STATE_STEP_END:
			OnEnd();
			break;
		}
	}

	/// <summary>
	/// Rolls 0 to 99 and compares the roll with short_Behavior_Probability: a roll below it picks
	/// short_Behavior_01, otherwise short_Behavior_02. Example: with probability 30, a roll of 29
	/// picks _01 and a roll of 30 picks _02; a probability of 0 always picks _02, and 100 always
	/// picks _01. No message is posted when the target object is missing.
	/// </summary>
	public virtual void DecideBehavior(int nTargetID)
	{
		ObjectInfo targetObject = ObjectMgr.instance.GetObject(nTargetID);
		if (targetObject != null)
		{
			FSM_INPUT inputID = FSM_INPUT.FSM_INPUT_ID_DECIDE_ALERT;
			int randomValue = UnityEngine.Random.Range(0, 100);
			if (randomValue < ownerFSM.ownerNPC.mobTemplate.short_Behavior_Probability)
			{
				inputID = ownerFSM.GetFSMInputID_By_Behavior((NPC_BEHAVIOR_DECIDE_TYPE)ownerFSM.ownerNPC.mobTemplate.short_Behavior_01);
			}
			else
			{
				inputID = ownerFSM.GetFSMInputID_By_Behavior((NPC_BEHAVIOR_DECIDE_TYPE)ownerFSM.ownerNPC.mobTemplate.short_Behavior_02);
			}
			CFSMMsg msg = new CFSMMsg();
			msg.m_nInputID = inputID;
			msg.m_nTargetID = nTargetID;
			msg.m_nDamage = 0;
			msg.m_TargetPos = targetObject.position;
			ownerFSM.AddFSMMsg(msg);
		}
	}

	/// <summary>
	/// Returns 0 while the aggro table has a current target and -1 when the NPC is already within
	/// 0.1 of its spawn position in 2D. Otherwise it starts moving home and returns the travel
	/// time. Example: a reported move distance of 6 with maxMoveSpd 3 and speed factor 1 gives 2
	/// seconds.
	/// </summary>
	public virtual float ReturnHome()
	{
		if (ownerFSM.ownerNPC.aggro.nowAggroValue.m_nTargetID != 0)
		{
			return 0f;
		}
		Vector3 vector = new Vector3(ownerFSM.ownerNPC.GetSpawnPos().x, ownerFSM.ownerNPC.GetSpawnPos().y, ownerFSM.ownerNPC.GetSpawnPos().z);
		float distance = Util.Magnitude2D(ownerFSM.ownerNPC.currPos, vector);
		if (distance > 0.1f)
		{
			float fMoveDistance = 0f;
			LookDirections nLookDirection = LookDirections.eLeft;
			float range = UnityEngine.Random.Range(2f, 3f);
			AngleType directionType = ownerFSM.ownerNPC.GetOwnerRuntimeObjectData().directionType;
			float xDistance = 0f;
			float yDistance = 0f;
			Vector3 dir_To_Approach_Target = ownerFSM.ownerNPC.GetDir_To_Approach_Target(vector, 0f, range, xDistance, yDistance, out fMoveDistance, out nLookDirection, out directionType);
			float fTime = fMoveDistance / (ownerFSM.ownerNPC.maxMoveSpd * Util.GetSpeedFactor(directionType, true));
			ownerFSM.ownerNPC.Move(dir_To_Approach_Target, directionType, nLookDirection, fTime);
			return fTime;
		}
		return -1f;
	}

	/// <summary>
	/// Returns -1 when the target is missing or already within Range of the NPC. Otherwise it moves
	/// toward the target with random side offsets between 1 and Range.x and Range.z, and returns
	/// the travel time computed as in ReturnHome.
	/// </summary>
	public virtual float GoToTargetObject(int nTargetSpawnerTID, Vector3 Range)
	{
		ObjectInfo objectBySpawnerTID = ObjectMgr.instance.GetObjectBySpawnerTID(nTargetSpawnerTID);
		if (objectBySpawnerTID != null && !Util.CheckRange(Range, ownerFSM.ownerNPC.currPos, objectBySpawnerTID.position))
		{
			float fMoveDistance = 0f;
			LookDirections nLookDirection = LookDirections.eLeft;
			float range = UnityEngine.Random.Range(2f, 3f);
			AngleType directionType = ownerFSM.ownerNPC.GetOwnerRuntimeObjectData().directionType;
			float xDistance = UnityEngine.Random.Range(1f, Range.x);
			float yDistance = UnityEngine.Random.Range(1f, Range.z);
			Vector3 dir_To_Approach_Target = ownerFSM.ownerNPC.GetDir_To_Approach_Target(objectBySpawnerTID.position, 0f, range, xDistance, yDistance, out fMoveDistance, out nLookDirection, out directionType);
			float fTime = fMoveDistance / (ownerFSM.ownerNPC.maxMoveSpd * Util.GetSpeedFactor(directionType, true));
			ownerFSM.ownerNPC.Move(dir_To_Approach_Target, directionType, nLookDirection, fTime);
			return fTime;
		}
		return -1f;
	}

	/// <summary>
	/// False when the object, its runtime data or its tObject is missing, or when its client FSM is
	/// in the DIE sub-state. IsTargetAliveByTemplateID applies the same checks to a lookup by
	/// template ID.
	/// </summary>
	public bool IsTargetAliveBySpawnerTID(int nSpawnerTID)
	{
		ObjectInfo objectBySpawnerTID = ObjectMgr.instance.GetObjectBySpawnerTID(nSpawnerTID);
		if (objectBySpawnerTID == null || objectBySpawnerTID.runtimeObjectData == null || objectBySpawnerTID.runtimeObjectData.tObject == null)
		{
			return false;
		}
		if (objectBySpawnerTID.runtimeObjectData.m_ClientFsmManager.m_CurrentStateType == SUB_STATE_TYPE.SubState_DIE)
		{
			return false;
		}
		return true;
	}

	public bool IsTargetAliveByTemplateID(int nTemplateID)
	{
		ObjectInfo objectByTemplateID = ObjectMgr.instance.GetObjectByTemplateID(nTemplateID);
		if (objectByTemplateID == null || objectByTemplateID.runtimeObjectData == null || objectByTemplateID.runtimeObjectData.tObject == null)
		{
			return false;
		}
		if (objectByTemplateID.runtimeObjectData.m_ClientFsmManager.m_CurrentStateType == SUB_STATE_TYPE.SubState_DIE)
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// Notifies peers first, then removes the object locally.
	/// </summary>
	public void EraseObject(int nObjectID)
	{
		MessageGenerator.instance.P2PEraseObject(nObjectID);
		ObjectMgr.instance.EraseObject(nObjectID);
	}

	/// <summary>
	/// Returns the first child in the spawner list whose group ID matches, whether alive or dead;
	/// children not found by spawner TID are skipped.
	/// </summary>
	public ObjectInfo GetChildObject(int nGenGroupIndex = 0)
	{
		foreach (int childSpawner in ownerFSM.ownerNPC.GetChildSpawnerList())
		{
			ObjectInfo objectBySpawnerTID = ObjectMgr.instance.GetObjectBySpawnerTID(childSpawner);
			if (objectBySpawnerTID != null)
			{
				CNPC childNpc = (CNPC)objectBySpawnerTID.runtimeObjectData.tObject;
				if (childNpc.GetChildGroupID() == nGenGroupIndex)
				{
					return objectBySpawnerTID;
				}
			}
		}
		return null;
	}

	/// <summary>
	/// Same search as GetChildObject, but it also skips children whose runtime data converts to
	/// false or whose client FSM is in the DIE sub-state.
	/// </summary>
	public ObjectInfo GetAliveChildObject(int nGenGroupIndex = 0)
	{
		foreach (int childSpawner in ownerFSM.ownerNPC.GetChildSpawnerList())
		{
			ObjectInfo objectBySpawnerTID = ObjectMgr.instance.GetObjectBySpawnerTID(childSpawner);
			if (!(objectBySpawnerTID == null) && (bool)objectBySpawnerTID.runtimeObjectData && objectBySpawnerTID.runtimeObjectData.m_ClientFsmManager.m_CurrentStateType != SUB_STATE_TYPE.SubState_DIE)
			{
				CNPC childNpc = (CNPC)objectBySpawnerTID.runtimeObjectData.tObject;
				if (childNpc.GetChildGroupID() == nGenGroupIndex)
				{
					return objectBySpawnerTID;
				}
			}
		}
		return null;
	}

	public ObjectInfo GetParentObject()
	{
		ObjectInfo objectBySpawnerTID = ObjectMgr.instance.GetObjectBySpawnerTID(ownerFSM.ownerNPC.GetParentSpawnerTID());
		if (objectBySpawnerTID != null)
		{
			return objectBySpawnerTID;
		}
		return null;
	}

	/// <summary>
	/// Looks only at hidden children, found through FindHideObjectBySpawnerTID.
	/// </summary>
	public bool IsThereHideChildObject(int nGenGroupIndex = 0)
	{
		foreach (int childSpawner in ownerFSM.ownerNPC.GetChildSpawnerList())
		{
			ObjectInfo objectInfo = ObjectMgr.instance.FindHideObjectBySpawnerTID(childSpawner);
			if (objectInfo == null)
			{
				continue;
			}
			CNPC childNpc = (CNPC)objectInfo.runtimeObjectData.tObject;
			if (childNpc.GetChildGroupID() == nGenGroupIndex)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Reveals every hidden child of the given group. Children that are not hidden, or that belong
	/// to another group, are skipped with an error log, so a call for one group also logs for the
	/// children of other groups.
	/// </summary>
	public void GenHideChildObject(int nGenGroupIndex = 0)
	{
		foreach (int childSpawner in ownerFSM.ownerNPC.GetChildSpawnerList())
		{
			ObjectInfo objectInfo = ObjectMgr.instance.FindHideObjectBySpawnerTID(childSpawner);
			if (objectInfo == null)
			{
				Debug.LogError("Child : " + childSpawner + " not found");
				continue;
			}
			CNPC childNpc = (CNPC)objectInfo.runtimeObjectData.tObject;
			if (childNpc.GetChildGroupID() != nGenGroupIndex)
			{
				Debug.LogError("Child : " + childSpawner + ", GroupIndex diff : " + childNpc.GetChildGroupID() + " <--> " + nGenGroupIndex);
				continue;
			}
			Vector3 pos = new Vector3();
			// Summon type 1 places the child at the owner's current position and type 2 at the
			// child's own spawn position. Any other type picks a random point around the owner,
			// bounded by the child's summon x and z. In all three cases the child keeps its spawn
			// height.
			if (childNpc.GetSummonType() == 1)
			{
				pos = ownerFSM.ownerNPC.currPos;
				pos.y = childNpc.GetSpawnPos().y;
			}
			else if (childNpc.GetSummonType() == 2)
			{
				pos.x = childNpc.GetSpawnPos().x;
				pos.y = childNpc.GetSpawnPos().y;
				pos.z = childNpc.GetSpawnPos().z;
			}
			else
			{
				pos = Util.GetRandomPos(ownerFSM.ownerNPC.currPos, childNpc.GetSummonPos().x, childNpc.GetSummonPos().z);
				pos.y = childNpc.GetSpawnPos().y;
			}
			GenHideObject(childSpawner, true, pos);
		}
	}

	/// <summary>
	/// Takes the hidden object for this spawner; for NPCs only, it makes the object visible, clears
	/// appearType and respawnType and optionally moves it to pos. It then registers the object as
	/// appeared and plays effect 371 at pos, even when bRandomPos is false. Returns false when no
	/// hidden NPC is found.
	/// </summary>
	public bool GenHideObject(int nSpawnerTID, bool bRandomPos, Vector3 pos)
	{
		ObjectInfo objectInfo = ObjectMgr.instance.PopHideObjectBySpawnerTID(nSpawnerTID);
		if (objectInfo != null && objectInfo.runtimeObjectData.tObject.type == OBJECT_TYPE_DEF.OBJECT_TYPE_NPC)
		{
			CNPC childNpc = (CNPC)objectInfo.runtimeObjectData.tObject;
			sbyte respawnType = objectInfo.runtimeObjectData.tObject.respawnType;
			// respawnType is read before it is zeroed below; a positive value also registers the
			// NPC's data through ObjectMgr.AddNpc.
			if (respawnType > 0)
			{
				TNpcDataEx tNpcDataEx = new TNpcDataEx();
				tNpcDataEx.m_NpcData = childNpc.GetNPCData();
				tNpcDataEx.m_ObjectData = childNpc.GetObjectData();
				ObjectMgr.instance.AddNpc(tNpcDataEx);
			}
			objectInfo.runtimeObjectData.SetHide(false);
			objectInfo.runtimeObjectData.tObject.appearType = 0;
			objectInfo.runtimeObjectData.tObject.respawnType = 0;
			if (bRandomPos)
			{
				objectInfo.transform.position = pos;
				objectInfo.runtimeObjectData.tObject.currPos = pos;
			}
			ObjectMgr.instance.AddAppearObject(childNpc.id, objectInfo);
			EffectProcessManager.instance.PlayEffect(371, -1f, pos, Vector3.zero, Vector3.one, 1f);
			// When GetMemberHostID returns non-null, party peers receive the regenerated NPC
			// through P2PNpcRegen.
			if (PartyMgr.instance.GetMemberHostID() != null)
			{
				TNpcDataEx nNpcDataEx = new TNpcDataEx();
				nNpcDataEx.m_NpcData = childNpc.GetNPCData();
				nNpcDataEx.m_ObjectData = childNpc.GetObjectData();
				MessageGenerator.instance.P2PNpcRegen(nNpcDataEx);
			}
			return true;
		}
		return false;
	}

	/// <summary>
	/// Repeats GenHideObject step for step without needing a state instance, so a change to one
	/// needs the same change in the other.
	/// </summary>
	public static bool staticGenHideObject(int nSpawnerTID, bool bRandomPos, Vector3 pos)
	{
		ObjectInfo objectInfo = ObjectMgr.instance.PopHideObjectBySpawnerTID(nSpawnerTID);
		if (objectInfo != null && objectInfo.runtimeObjectData.tObject.type == OBJECT_TYPE_DEF.OBJECT_TYPE_NPC)
		{
			CNPC childNpc = (CNPC)objectInfo.runtimeObjectData.tObject;
			sbyte respawnType = objectInfo.runtimeObjectData.tObject.respawnType;
			if (respawnType > 0)
			{
				TNpcDataEx tNpcDataEx = new TNpcDataEx();
				tNpcDataEx.m_NpcData = childNpc.GetNPCData();
				tNpcDataEx.m_ObjectData = childNpc.GetObjectData();
				ObjectMgr.instance.AddNpc(tNpcDataEx);
			}
			objectInfo.runtimeObjectData.SetHide(false);
			objectInfo.runtimeObjectData.tObject.appearType = 0;
			objectInfo.runtimeObjectData.tObject.respawnType = 0;
			if (bRandomPos)
			{
				objectInfo.transform.position = pos;
				objectInfo.runtimeObjectData.tObject.currPos = pos;
			}
			ObjectMgr.instance.AddAppearObject(childNpc.id, objectInfo);
			EffectProcessManager.instance.PlayEffect(371, -1f, pos, Vector3.zero, Vector3.one, 1f);
			if (PartyMgr.instance.GetMemberHostID() != null)
			{
				TNpcDataEx nNpcDataEx = new TNpcDataEx();
				nNpcDataEx.m_NpcData = childNpc.GetNPCData();
				nNpcDataEx.m_ObjectData = childNpc.GetObjectData();
				MessageGenerator.instance.P2PNpcRegen(nNpcDataEx);
			}
			return true;
		}
		return false;
	}

	/// <summary>
	/// Only asks the server to make each hidden child of the group disappear; no local state
	/// changes here.
	/// </summary>
	public void DisappearHideObject(int nGroupIndex = 0)
	{
		foreach (int childSpawner in ownerFSM.ownerNPC.GetChildSpawnerList())
		{
			ObjectInfo objectInfo = ObjectMgr.instance.FindHideObjectBySpawnerTID(childSpawner);
			if (objectInfo == null)
			{
				continue;
			}
			CNPC childNpc = (CNPC)objectInfo.runtimeObjectData.tObject;
			if (childNpc.GetChildGroupID() == nGroupIndex)
			{
				NetworkMng.instance.GameCon.c2sProxy.ReqNpcDisappear(HostID.HostID_Server, RmiContext.ReliableSend, objectInfo.objectID);
			}
		}
	}
}
