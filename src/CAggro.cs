/*
 * Tracks per-NPC threat: each enemy ID maps to an accumulated aggro value, and the top-ranked
 * entry can become the current target. On each timer period Update scans enemies in sight range,
 * turns queued messages into value additions, drops targets that are gone or in the DIE sub-state,
 * and depending on the FSM state copies the top entry into nowAggroValue. CAggroValueComparer
 * orders values from largest to smallest.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

/// <summary>
/// One target's aggro entry; m_nRank starts at 10000 and is set to 1 when the entry becomes top.
/// </summary>
public class CAggroValue
{
    public int m_nTargetID;
    public int m_nRank;
    public float m_fValue;

    public Vector3 m_TargetPos;

    public CAggroValue()
    {
        Init();
    }

    /// <summary>
    /// Resets ID, rank and value but leaves m_TargetPos as it was.
    /// </summary>
    public void Init()
    {
        m_nTargetID = 0;
        m_nRank = 10000;
        m_fValue = 0.0f;
    }
}

public class CAggroValueComparer : IComparer<CAggroValue>
{
    /// <summary>
    /// Orders by descending value: for values 5 and 9, Compare returns 1, so 9 sorts first.
    /// </summary>
    public int Compare(CAggroValue x, CAggroValue y)
    {
        float xv, yv;
        xv = x.m_fValue;
        yv = y.m_fValue;

        if (yv < xv)
        {
            return -1;
        }
        else if (yv == xv)
        {
            return 0;
        }

        return 1;
    }
}

public class CAggro
{
    Dictionary<int, CAggroValue> m_Map_AggroValue = new Dictionary<int, CAggroValue>();
    /// <summary>
    /// Entry holding top rank; null until the first ranking and after its target is deleted.
    /// </summary>
    CAggroValue m_TopAggroValue;


    CNPC m_OwnerNPC;
    CTimer m_Timer = new CTimer();
    /// <summary>
    /// Current target; after ResetTarget this is the same object as the top entry, so later value
    /// changes to it show through here.
    /// </summary>
    CAggroValue m_NowAggroValue = new CAggroValue();

    public CNPC ownerNPC
    {
        get { return m_OwnerNPC; }
        set { m_OwnerNPC = value; }
    }

    public CTimer timer
    {
        get { return m_Timer; }
    }

    public CAggro()
    {
        timer.Start(0.2f);
    }

    public void Update()
    {
        // Update_Probe와 AggroValue 업데이트가 겹치니까 Probe와 상관없는 ai 타입 지정해 놓은 것
        switch ((AI_TYPE)ownerNPC.mobTemplate.int_AIScriptID)
        {
            case AI_TYPE.AI_TYPE_4001_PROB:
            case AI_TYPE.AI_TYPE_4002_TRIGGER:
            case AI_TYPE.AI_TYPE_4003_TRIGGER:
            case AI_TYPE.AI_TYPE_4005_TRIGGER:
            case AI_TYPE.AI_TYPE_5001_SHOP:
            case AI_TYPE.AI_TYPE_5002_CHICK:
            case AI_TYPE.AI_TYPE_5003_CHICKEN:
            case AI_TYPE.AI_TYPE_6021_LAMIA:
            case AI_TYPE.AI_TYPE_6022_BRINDISH:
            case AI_TYPE.AI_TYPE_5101_MOVE:
                break;
            default:
                // Continues only when the timer reports a period; queued messages wait until then.
                if (!timer.ConsumePeriodly())
                    break;

                // Adds sight entries first, then removes targets that are gone or in DIE, so
                // ResetTarget below only sees entries that survived this pass.
                UpdateAggro();
                UpdateAggroRelease();
                if (ownerNPC.fsm.currState != null)
                {
                    switch (ownerNPC.fsm.currState.stateID)
                    {
						// The top entry becomes the current target on idle enter and update, alert
						// enter, and the chase ENTER2 step.
						case FSM_STATE.FSM_STATE_ID_IDLE:
							switch(ownerNPC.fsm.currState.stateStepID)
							{
							case STATE_STEP.STATE_STEP_ENTER:
							case STATE_STEP.STATE_STEP_UPDATE:
								ResetTarget();
								break;
							}
					        break;
                        case FSM_STATE.FSM_STATE_ID_ALERT:
                            switch (ownerNPC.fsm.currState.stateStepID)
                            {
                                case STATE_STEP.STATE_STEP_ENTER:
                                    ResetTarget();
                                    break;
                            }
                            break;
                        case FSM_STATE.FSM_STATE_ID_CHASE:
                            switch (ownerNPC.fsm.currState.stateStepID)
                            {
                                case STATE_STEP.STATE_STEP_ENTER2:
                                    ResetTarget();
                                    break;
                            }
                            break;
                    }
                }
                break;
        }
    }

	private void UpdateAggroRelease()
	{
		// IDs are collected first because removing from the dictionary while enumerating it would
		// throw.
		List<int> deleteList = new List<int>();
		foreach (KeyValuePair<int, CAggroValue> pair in m_Map_AggroValue)
		{
			ObjectInfo obj = ObjectMgr.instance.GetObject(pair.Value.m_nTargetID);
			if (obj == null)
			{
				deleteList.Add(pair.Value.m_nTargetID);
				
			}
			else
			{
				if (obj.runtimeObjectData.m_ClientFsmManager.m_CurrentStateType == SUB_STATE_TYPE.SubState_DIE)
				{
					deleteList.Add(pair.Value.m_nTargetID);
				}
				
			}
		}
		
		foreach (int id in deleteList)
		{
			DeleteAggroValue(id);
			// Each removed target sends its own out-of-aggro input to the owner's FSM.
			CFSMMsg fsmMsg = new CFSMMsg();
			fsmMsg.m_nInputID = FSM_INPUT.FSM_INPUT_ID_TARGET_OUT_OF_AGRRO;
			ownerNPC.fsm.AddFSMMsg(fsmMsg);
		}
	}	

    private void UpdateAggro()
    {
        // A dead owner skips the scan, and messages already queued stay queued for a later period.
        if(ownerNPC.fsm.currStateID == FSM_STATE.FSM_STATE_ID_DIE)
        {
            return;
        }

        System.Collections.Generic.List<ObjectInfo> enemys = null;

        ownerNPC.GetEnemyList(ownerNPC.mobTemplate.MobSightRange, out enemys, false);
        
        foreach (ObjectInfo enemy in enemys)
        {
            CFSMMsg msgAggro = new CFSMMsg();
            msgAggro.m_nInputID = FSM_INPUT.FSM_INPUT_ID_TARGET_IN_SIGHT;
            msgAggro.m_nTargetID = enemy.runtimeObjectData.tObject.id;
            // Sight messages carry zero damage, so they register a target at value 0 without
            // adding threat.
            msgAggro.m_nDamage = 0;
            msgAggro.m_TargetPos = enemy.position;

            AddAggroMsg(msgAggro);
        }

        ProcessAggroMsg();
    }

    public CAggroValue nowAggroValue
    {
        get { return m_NowAggroValue; }
        set { m_NowAggroValue = value; }
    }

    private void UpdateRank(CAggroValue AggroValue)
    {
        float maxValue = 0;
        if (m_TopAggroValue != null)
        {
            maxValue = m_TopAggroValue.m_fValue;
        }

        // 20% 이상 차이 나면 top으로
        if (AggroValue.m_fValue - maxValue >= maxValue * 0.2f)
        {
            AggroValue.m_nRank = 1;
            m_TopAggroValue = AggroValue;
        }
    }

    public void ChangeTarget(CFSMMsg msg)
    {
        // Boosts the message target by 10000, ranks it, then makes whatever is top the current
        // target.
        CAggroValue AggroValue = new CAggroValue();
        AggroValue.m_nTargetID = msg.m_nTargetID;
        AggroValue.m_fValue = 10000;

        UpdateAggroValue(AggroValue);
        UpdateRank(AggroValue);
        ResetTarget();
    }

    private void UpdateAggroValue(CAggroValue AggroValue)
    {
        if (m_Map_AggroValue.ContainsKey(AggroValue.m_nTargetID) == true)
        {
            // Existing entries accumulate value and take the latest position; new targets store
            // the passed object itself.
            m_Map_AggroValue[AggroValue.m_nTargetID].m_fValue += AggroValue.m_fValue;
            m_Map_AggroValue[AggroValue.m_nTargetID].m_TargetPos = AggroValue.m_TargetPos;
        }
        else
        {
            m_Map_AggroValue.Add(AggroValue.m_nTargetID, AggroValue);
        }

        UpdateRank(m_Map_AggroValue[AggroValue.m_nTargetID]);
    }

    /// <summary>
    /// Shares the target with nearby NPCs of the same race when the owner's aggro link is positive,
    /// adding a zero-value entry that registers the target without raising the friend's threat.
    /// </summary>
    private void BroadcastTarget_To_Friend(CAggroValue AggroValue)
    {
        System.Collections.Generic.List<ObjectInfo> friends = null;

        ownerNPC.GetFriendList(ownerNPC.mobTemplate.MobAggroRange, out friends);
        foreach (ObjectInfo friend in friends)
        {
            if (friend.runtimeObjectData.tObject.type != OBJECT_TYPE_DEF.OBJECT_TYPE_NPC)
            {
                continue;
            }
            CNPC npc = (CNPC)friend.runtimeObjectData.tObject;

            if (npc == null) continue;
            
            if (ownerNPC.mobTemplate.int_MobAggroLink > 0 && ownerNPC.mobTemplate.int_MobRaceTID == npc.mobTemplate.int_MobRaceTID)
            {
                CAggroValue NewAggroValue = new CAggroValue();
                NewAggroValue.m_nTargetID = AggroValue.m_nTargetID;
                NewAggroValue.m_fValue = 0.0f;
                NewAggroValue.m_TargetPos = AggroValue.m_TargetPos;
                npc.aggro.UpdateAggroValue(NewAggroValue);
            }
        }
    }

    private void ResetTarget()
    {
        // Without a top entry the current target is left unchanged.
        if (m_TopAggroValue != null)
        {
            nowAggroValue = m_TopAggroValue;
        }
    }

    public void DeleteAggroValue(int nTargetID)
    {
        m_Map_AggroValue.Remove(nTargetID);

        // Clearing the top lets the next ranked update take top from a zero baseline.
        if ((m_TopAggroValue != null) && (nTargetID == m_TopAggroValue.m_nTargetID))
        {
            m_TopAggroValue = null;
        }
        if (nTargetID == nowAggroValue.m_nTargetID)
        {
            // Init resets the current-target object in place rather than replacing it.
            nowAggroValue.Init();
        }
    }

    /// <summary>
    /// Queued messages, including sight messages from UpdateAggro, wait here until ProcessAggroMsg
    /// runs on a timer period.
    /// </summary>
    List<CFSMMsg> m_List_AggroMsg = new List<CFSMMsg>();
    public void AddAggroMsg(CFSMMsg AggroMsg)
    {
        m_List_AggroMsg.Add(AggroMsg);
    }
    private void ProcessAggroMsg()
    {
        foreach (CFSMMsg AggroMsg in m_List_AggroMsg)
        {
            float fValue = CalcAggroValue(AggroMsg);
            // A negative result marks an input type that carries no aggro and is dropped; zero
            // still creates an entry.
            if (fValue >= 0)
            {
                CAggroValue AggroValue = new CAggroValue();
                AggroValue.m_nTargetID = AggroMsg.m_nTargetID;
                AggroValue.m_fValue = fValue;
                AggroValue.m_TargetPos = AggroMsg.m_TargetPos;

                UpdateAggroValue(AggroValue);
            }
        }
        m_List_AggroMsg.Clear();

    }

    private float CalcAggroValue(CFSMMsg AggroMsg)
    {
        float fValue = -1;
        switch (AggroMsg.m_nInputID)
        {
            case FSM_INPUT.FSM_INPUT_ID_DAMAGE:
                fValue = (float)AggroMsg.m_nDamage;
                break;
            case FSM_INPUT.FSM_INPUT_ID_TARGET_IN_SIGHT:
                fValue = (float)AggroMsg.m_nDamage;
                break;
            default: return fValue;                
        }
        if (fValue > 0)
        {
            ObjectInfo obj = ObjectMgr.instance.GetObject(AggroMsg.m_nTargetID);
            if (obj)
            {
                float dist = Vector3.Magnitude(obj.position - ownerNPC.currPos);
                // Positive values for targets beyond 3 units are cut by 20%: 50 damage at distance
                // 5 counts as 40.
                if (dist > 3)
                    fValue = fValue * 0.8f;
            }
        }
        return fValue;
    }

    public void Release()
    {
        // Both collections are nulled, so this aggro must not be updated or sent messages
        // afterwards.
        m_List_AggroMsg.Clear();
        m_Map_AggroValue.Clear();
        m_List_AggroMsg = null;
        m_Map_AggroValue = null;
    }
}
