/*
 * Runs a per-object client state machine that holds one state component per state type and moves
 * between them in response to queued command messages. Create must run before Init or any state
 * change, because SetChangeSubState looks states up in m_SubStateList by indexer. Messages pass
 * through a pending list and then a run list. Refresh matches each message against the current
 * state's interaction data and either switches state (Exit on the old state, Enter on the new one)
 * or lets the current state update itself. Separately, timed hit events count down each frame and,
 * once expired, go to HitProcess and may become forced HIT or DIE messages.
 */
using UnityEngine;
using System.Collections.Generic;

public class ClientFsmManager : MonoBehaviour
{
    /// <summary>
    /// Always names the key under which m_CurrentState sits in m_SubStateList. SetChangeSubState
    /// updates both together, and only when Enter succeeds.
    /// </summary>
    public SUB_STATE_TYPE m_CurrentStateType = SUB_STATE_TYPE.Not_Use;
    public SubState_BASE m_CurrentState = null;
    /// <summary>
    /// Transition table for the current state, fetched by state type on every successful change.
    /// CheckSubStateInteraction reads it to choose the next state.
    /// </summary>
    public SubState_InteractionData m_CurrentInteractionData = null;
    private bool m_bIsCreateFSMManager = false;

    //이 값이 true이면, FSM루프에서 상태변경이 이루어지지 않는다.
    public bool m_bWaitingCommand = false;

    /// <summary>
    /// Pending queue that every Push method writes to. Refresh moves its contents into
    /// m_RunMessageList before handling them, so anything pushed while messages are being handled
    /// waits for the next Refresh.
    /// </summary>
    private List<ClientFsmMessage> m_AddMessageList = new List<ClientFsmMessage>();
    /// <summary>
    /// Messages being handled in the current Refresh pass. The list is emptied once the pass
    /// finishes.
    /// </summary>
    private List<ClientFsmMessage> m_RunMessageList = new List<ClientFsmMessage>();
    private List<HitTimeLineEventMessage> m_HitTimeLineMessageList = new List<HitTimeLineEventMessage>();
    /// <summary>
    /// Expired hit events are collected here and removed afterwards, because removing from
    /// m_HitTimeLineMessageList inside its own foreach would throw.
    /// </summary>
    private List<HitTimeLineEventMessage> m_RemoveHitTimeLineMessageList = new List<HitTimeLineEventMessage>();
    /// <summary>
    /// One state component per state type, added to this GameObject by Create.
    /// </summary>
    private Dictionary<SUB_STATE_TYPE, SubState_BASE> m_SubStateList = new Dictionary<SUB_STATE_TYPE, SubState_BASE>();

    public bool m_DebugMessage = false;
    /// <summary>
    /// When false, every Push method drops its message, so no new commands reach the state machine.
    /// </summary>
    private bool m_IsPlayFsmManager = true;

    /// <summary>
    /// Returns the current state's skill data, or null when there is none. A missing state always
    /// logs an error. Missing skill data is logged only in debug mode, and only while in ATTACK or
    /// SKILL, where it is expected to exist.
    /// </summary>
    public Character_SkillData GetCurrentSkillData()
    {
        if (m_CurrentState == null)
        {
            Debug.LogError("m_CurrentState == null");
            return null;
        }

        if (m_CurrentState.GetCurrentSkillData() == null)
        {
            if (m_CurrentStateType == SUB_STATE_TYPE.SubState_ATTACK ||
                m_CurrentStateType == SUB_STATE_TYPE.SubState_SKILL)
            {
                if (m_DebugMessage)
                {
                    Debug.LogError("m_CurrentState.m_CurrentSkillData == null");
                }
            }
            return null;
        }

        return m_CurrentState.GetCurrentSkillData();
    }

    /// <summary>
    /// Checks in order and refuses at the first match: no state; no skill data while in SKILL or
    /// ATTACK; being in HIT or DIE; a DashUp move with any skill other than NORMAL. If none of
    /// these apply, the current state decides.
    /// </summary>
    public bool GetEnableSkillInput(RuntimeObjectData data, SKILL_TYPE skillType)
    {
        if (m_CurrentState == null)
        {
            Debug.LogError("m_CurrentState == null");
            return false;
        }

        if (GetCurrentSkillData() == null)
        {
            if (m_CurrentStateType == SUB_STATE_TYPE.SubState_SKILL)
            {
                return false;
            }
            else if (m_CurrentStateType == SUB_STATE_TYPE.SubState_ATTACK)
            {
                return false;
            }
        }

        if (m_CurrentStateType == SUB_STATE_TYPE.SubState_HIT)
        {
            return false;
        }

        if (m_CurrentStateType == SUB_STATE_TYPE.SubState_DIE)
        {
            return false;
        }

        if (data.moveType == MOVE_TYPE.DashUp &&
            skillType != SKILL_TYPE.NORMAL)
        {
            return false;
        }

        return m_CurrentState.GetEnableSkillInput(data);
    }

    public bool GetIsCreateFSMManager()
    {
        return m_bIsCreateFSMManager;
    }

    public bool IsPlayFSMManager()
    {
        return m_IsPlayFsmManager;
    }

    /// <summary>
    /// Empties and drops every list and the state references. The state components themselves stay
    /// attached to the GameObject.
    /// </summary>
    void OnDestroy()
    {
        m_HitTimeLineMessageList.Clear();
        m_HitTimeLineMessageList = null;
        m_RemoveHitTimeLineMessageList.Clear();
        m_RemoveHitTimeLineMessageList = null;
        m_AddMessageList.Clear();
        m_AddMessageList = null;
        m_RunMessageList.Clear();
        m_RunMessageList = null;
        m_SubStateList.Clear();
        m_SubStateList = null;
        m_CurrentInteractionData = null;
        m_CurrentState = null;
    }

    /// <summary>
    /// Resets the queues, the state table and the current-state references before Create and Init
    /// fill them.
    /// </summary>
    void Awake()
    {
        m_HitTimeLineMessageList.Clear();
        m_RemoveHitTimeLineMessageList.Clear();
        m_AddMessageList.Clear();
        m_RunMessageList.Clear();
        m_SubStateList.Clear();
        m_CurrentInteractionData = null;
        m_CurrentState = null;
    }

    /// <summary>
    /// Enters APPEAR with a starting message: characters start with Dash movement, NPCs with Walk,
    /// both standing with no command. APPEAR's Enter then queues an IDLE message for a command at
    /// or below zero, so the next Refresh can move on through the interaction table.
    /// </summary>
    public void Init(RuntimeObjectData data)
    {
        ClientFsmMessage msg = null;
        if (data.tObject.type == OBJECT_TYPE_DEF.OBJECT_TYPE_CHAR)
        {
            msg = new ClientFsmMessage();
            msg.m_MoveType = MOVE_TYPE.Dash;
            msg.m_PostureType = POSTURE_TYPE.Stand;
            msg.m_MoveMethod = MOVE_METHOD.eNone;
            msg.m_CollisionflagType = COLLISIONFLAG_TYPE.Above;
            msg.m_CommandType = COMMAND_TYPE.NONE;
        }
        else if (data.tObject.type == OBJECT_TYPE_DEF.OBJECT_TYPE_NPC)
        {
            msg = new ClientFsmMessage();
            msg.m_MoveType = MOVE_TYPE.Walk;
            msg.m_PostureType = POSTURE_TYPE.Stand;
            msg.m_MoveMethod = MOVE_METHOD.eNone;
            msg.m_CollisionflagType = COLLISIONFLAG_TYPE.Above;
            msg.m_CommandType = COMMAND_TYPE.NONE;
        }

        SetChangeSubState(data, msg, SUB_STATE_TYPE.SubState_APPEAR);
    }

    /// <summary>
    /// Returns null for a type with no registered component.
    /// </summary>
    private SubState_BASE FindSubState(SUB_STATE_TYPE subStateType)
    {
        if (!m_SubStateList.ContainsKey(subStateType))
        {
            return null;
        }
        else
        {
            return m_SubStateList[subStateType];
        }
    }

    /// <summary>
    /// Can be called repeatedly: each state is added and registered only if it is missing. The
    /// GESTURING key maps to the SubState_Gesture component.
    /// </summary>
    public void Create(RuntimeObjectData data)
    {
        SubState_BASE findState = null;
        findState = FindSubState(SUB_STATE_TYPE.SubState_IDLE);
        if (findState == null)
        {
            findState = gameObject.AddComponent<SubState_IDLE>();
            m_SubStateList.Add(SUB_STATE_TYPE.SubState_IDLE, findState);
        }

        findState = FindSubState(SUB_STATE_TYPE.SubState_ATTACK);
        if (findState == null)
        {
            findState = gameObject.AddComponent<SubState_ATTACK>();
            m_SubStateList.Add(SUB_STATE_TYPE.SubState_ATTACK, findState);
        }

        findState = FindSubState(SUB_STATE_TYPE.SubState_SKILL);
        if (findState == null)
        {
            findState = gameObject.AddComponent<SubState_SKILL>();
            m_SubStateList.Add(SUB_STATE_TYPE.SubState_SKILL, findState);
        }

        findState = FindSubState(SUB_STATE_TYPE.SubState_JUMP);
        if (findState == null)
        {
            findState = gameObject.AddComponent<SubState_JUMP>();
            m_SubStateList.Add(SUB_STATE_TYPE.SubState_JUMP, findState);
        }

        findState = FindSubState(SUB_STATE_TYPE.SubState_DIE);
        if (findState == null)
        {
            findState = gameObject.AddComponent<SubState_DIE>();
            m_SubStateList.Add(SUB_STATE_TYPE.SubState_DIE, findState);
        }

        findState = FindSubState(SUB_STATE_TYPE.SubState_MOVE);
        if (findState == null)
        {
            findState = gameObject.AddComponent<SubState_MOVE>();
            m_SubStateList.Add(SUB_STATE_TYPE.SubState_MOVE, findState);
        }

        findState = FindSubState(SUB_STATE_TYPE.SubState_HIT);
        if (findState == null)
        {
            findState = gameObject.AddComponent<SubState_HIT>();
            m_SubStateList.Add(SUB_STATE_TYPE.SubState_HIT, findState);
        }

        findState = FindSubState(SUB_STATE_TYPE.SubState_APPEAR);
        if (findState == null)
        {
            findState = gameObject.AddComponent<SubState_APPEAR>();
            m_SubStateList.Add(SUB_STATE_TYPE.SubState_APPEAR, findState);
        }

        findState = FindSubState(SUB_STATE_TYPE.SubState_DISAPPEAR);
        if (findState == null)
        {
            findState = gameObject.AddComponent<SubState_DISAPPEAR>();
            m_SubStateList.Add(SUB_STATE_TYPE.SubState_DISAPPEAR, findState);
        }

        findState = FindSubState(SUB_STATE_TYPE.SubState_GESTURING);
        if (findState == null)
        {
            findState = gameObject.AddComponent<SubState_Gesture>();
            m_SubStateList.Add( SUB_STATE_TYPE.SubState_GESTURING, findState);
        }

        m_bIsCreateFSMManager = true;
    }

    /// <summary>
    /// Queues the message and runs Refresh at once. A message is dropped when it is null, when the
    /// manager is not playing, or when the buff manager rejects it.
    /// </summary>
    public void PushImmediateFsmMessage(RuntimeObjectData runtimeObjectData, ClientFsmMessage data)
    {
        if (m_DebugMessage && data != null)
        {
            Util.DebugLog("PushBackMessage() : " + data.m_CommandType);
        }

        if (data == null)
        {
            Debug.LogError("data == null");
            return;
        }

        if (m_IsPlayFsmManager == false)
            return;
        
        // 버프가 Command를 받을 수 있는지 확인해봐야 한다.
        if (runtimeObjectData.m_BuffManager != null &&
           runtimeObjectData.m_BuffManager.CheckEnableFsmCommand(runtimeObjectData, data) == false)
        {
            return;
        }

        m_AddMessageList.Add(data);

        Refresh(runtimeObjectData);
    }

    /// <summary>
    /// Same filters as PushImmediateFsmMessage, but the message is only queued and waits for the
    /// next Refresh.
    /// </summary>
    public void PushLateFsmMessage(RuntimeObjectData runtimeObjectData, ClientFsmMessage data)
    {
        if (m_DebugMessage && data != null)
        {
            Util.DebugLog("PushBackMessage() : " + data.m_CommandType);
        }

        if (data == null)
        {
            Debug.LogError("data == null");
            return;
        }

        if (m_IsPlayFsmManager == false)
            return;

        // 버프가 Command를 받을 수 있는지 확인해봐야 한다.
        if (runtimeObjectData.m_BuffManager != null &&
           runtimeObjectData.m_BuffManager.CheckEnableFsmCommand(runtimeObjectData, data) == false)
        {
            return;
        }

        m_AddMessageList.Add(data);
    }

    /// <summary>
    /// Same filters, but the message goes to the head of the pending queue so it runs before
    /// anything already queued.
    /// </summary>
    public void PushFrontFsmMessage(RuntimeObjectData runtimeObjectData, ClientFsmMessage data)
    {
        if (m_DebugMessage)
        {
            Util.DebugLog("PushFrontMessage()");
        }

        if (data == null)
        {
            Debug.LogError("data == null");
            return;
        }

        if (m_IsPlayFsmManager == false)
            return;

        // 버프가 Command를 받을 수 있는지 확인해봐야 한다.
        if (runtimeObjectData.m_BuffManager != null &&
           runtimeObjectData.m_BuffManager.CheckEnableFsmCommand(runtimeObjectData, data) == false)
        {
            return;
        }

        m_AddMessageList.Insert(0, data);
    }

    private void PopFsmMessage()
    {
        if (m_DebugMessage)
        {
            Util.DebugLog("PopMessage()");
        }

        m_AddMessageList.Clear();
    }

    private void PopRunFsmMessage()
    {
        if (m_DebugMessage)
        {
            Util.DebugLog("PopRunFsmMessage()");
        }

        m_RunMessageList.Clear();
    }

    /// <summary>
    /// Appends pending messages in queue order after any left in the run list, then empties the
    /// pending list.
    /// </summary>
    private void PushAddToRunMessageList()
    {
        if (m_AddMessageList.Count == 0)
            return;

        foreach (ClientFsmMessage it in m_AddMessageList)
        {
            m_RunMessageList.Add(it);
        }
        PopFsmMessage();
    }

    /// <summary>
    /// The message is pushed before the flag changes. While the manager is stopped, that push is
    /// dropped even if enable is true.
    /// </summary>
    public void SetPlayFamManager(bool enable, RuntimeObjectData data, ClientFsmMessage msg)
    {
        if (msg != null)
        {
            PushImmediateFsmMessage(data, msg);
        }

        m_IsPlayFsmManager = enable;
    }

    /// <summary>
    /// Does nothing if the flag already has the requested value. The flag is set before the push,
    /// so a message is accepted only when resuming. When pausing, the message is dropped by the
    /// push filter. No message is pushed while dead. For NPCs, the AI is reset in both directions.
    /// </summary>
    public void SetPause(bool enable, RuntimeObjectData data, ClientFsmMessage msg)
    {
        if (m_IsPlayFsmManager == enable)
            return;
        
        m_IsPlayFsmManager = enable;

        if (data.m_ClientFsmManager.m_CurrentStateType != SUB_STATE_TYPE.SubState_DIE &&
            msg != null)
        {
            PushImmediateFsmMessage(data, msg);
        }
        if (data.tObject.type == OBJECT_TYPE_DEF.OBJECT_TYPE_NPC)
        {
            CNPC cNpc = data.tObject as CNPC;
            cNpc.ResetAIByClientFSM();
        }
    }

    /// <summary>
    /// STOP and IDLE both produce a full IDLE message with reset posture, movement and direction.
    /// SKILL sets only the skill id, the user-input flag and the command. Any other type leaves msg
    /// unchanged.
    /// </summary>
    public void MakeFsmMessage(ClientFsmMessage msg, COMMAND_TYPE type, int skillTID)
    {
        if (msg == null)
            return;
        switch (type)
        {
            case COMMAND_TYPE.IDLE:
            case COMMAND_TYPE.STOP:
                msg.m_Direction = AngleType.eNone;
                msg.m_PostureType = POSTURE_TYPE.Stand;
                msg.m_MoveMethod = MOVE_METHOD.eNone;
                msg.m_MoveType = MOVE_TYPE.Dash;
                msg.m_DamageforceType = DAMAGEFORCE_TYPE.NOT_USE;
                msg.m_CommandType = COMMAND_TYPE.IDLE;
                msg.m_CollisionflagType = COLLISIONFLAG_TYPE.Above;
                break;
            case COMMAND_TYPE.SKILL:
                msg.m_SkillTID = skillTID;
                msg.m_IsUserInput = true;
                msg.m_CommandType = COMMAND_TYPE.SKILL;
                break;
        }
    }

    /// <summary>
    /// Only STOP messages are accepted; they are turned into IDLE and pushed immediately, which
    /// runs Refresh at once.
    /// </summary>
    public void ForceStopState(RuntimeObjectData data, ClientFsmMessage msg)
    {
        if (msg.m_CommandType != COMMAND_TYPE.STOP)
            return;
        msg.m_Direction = AngleType.eNone;
        msg.m_PostureType = POSTURE_TYPE.Stand;
        msg.m_MoveMethod = MOVE_METHOD.eNone;
        msg.m_MoveType = MOVE_TYPE.Dash;
        msg.m_DamageforceType = DAMAGEFORCE_TYPE.NOT_USE;
        msg.m_CommandType = COMMAND_TYPE.IDLE;
        msg.m_CollisionflagType = COLLISIONFLAG_TYPE.Above;
        PushImmediateFsmMessage(data, msg);
    }

    // HIT Timeline에 적어 넣은 값을 바탕으로 
    // Command Message를 만드는 곳
    bool ConvertHitEventMsgToStateMessage(ClientFsmMessage msg, HitTimeLineEventMessage hitMsg)
    {
        // Failed attacks and plain DAMAGE results make no state message, so only HIT, DIE and
        // other result types continue.
        if (hitMsg.m_AttackSuccess == false)
        {
            // HitProcass에서 먼저 들어간다.
            return false;
        }

        if (hitMsg.m_HitResultType == HIT_RESULT_TYPE.DAMAGE)
        {
            // HitProcass에서 먼저 들어간다.
            return false;
        }

        Character_SkillData skilTemplate = Character_SkillDataManager.instance.GetTemplateData(hitMsg.m_SkillTID);
        SubState_HitData hitTemplate = SubState_HitDataManager.instance.GetTemplateData(hitMsg.m_HitTID);

        if (skilTemplate == null)
        {
            Debug.LogError("skilTemplate == null");
            return false;
        }

        if (hitTemplate == null)
        {
            Debug.LogError("hitTemplate == null");
            return false;
        }

        // A forced state makes CheckSubStateInteraction skip the interaction table. The message
        // still has to pass CheckChangeState, so a HIT arriving while already in HIT goes to
        // UpdateState instead.
        if (hitMsg.m_HitResultType == HIT_RESULT_TYPE.DIE)
        {
            msg.m_ForceState = SUB_STATE_TYPE.SubState_DIE;
            msg.m_CommandType = COMMAND_TYPE.DIE;
        }
        else if (hitMsg.m_HitResultType == HIT_RESULT_TYPE.HIT)
        {
             msg.m_ForceState = SUB_STATE_TYPE.SubState_HIT;
             // The command for a hit comes from the hit template, not from the event.
             msg.m_CommandType = hitTemplate.short_CheckCommand;
        }

        msg.m_SkillTID = hitMsg.m_SkillTID;
        msg.m_HitTID = hitMsg.m_HitTID;

        msg.m_PostureType = hitTemplate.short_CheckPosture;
        msg.m_MoveType = hitTemplate.short_CheckMoveType;
        msg.m_DamageforceType = skilTemplate.int_DamageForces;
        msg.m_Param = hitTemplate.int_CheckParam;
        msg.m_nAttackerID = hitMsg.m_nAttackerID;
        msg.m_nTargetID = hitMsg.m_nTargetID;
        
        msg.m_AttackSuccess = hitMsg.m_AttackSuccess;
        msg.m_NormalDamage = hitMsg.m_NormalDamage;
        msg.m_PrtDamage = hitMsg.m_PrtDamage;
        msg.m_DirectionArrow = hitMsg.m_DirectionArrow;
        msg.m_StatePlayTime = hitMsg.m_StatePlayTime;
        
        return true;
    }

    // TimeLine은 deltaTime으로 관리한다.
    // 서버 빌드시, 클라이언트가 밀리면 캐릭터가 이상하게 보인다.
    public void ProcessHitTimeLineEvent(RuntimeObjectData data, float deltaTime)
    {
        if (m_HitTimeLineMessageList.Count == 0)
            return;
        if (m_DebugMessage)
        {
            Util.DebugLog("ProcessHitTimeLineEvent()");
        }

        ClientFsmMessage convertMsg = null;

        // Each entry counts down by the frame time. For example, 0.05 with a delta of 0.033 leaves
        // 0.017 and waits; the next frame takes it to about -0.016 and it fires. Every expired
        // entry is handed to HitProcess and scheduled for removal, whatever its result type.
        foreach (HitTimeLineEventMessage it in m_HitTimeLineMessageList)
        {
            it.m_RemainTime -= deltaTime;
            if (it.m_RemainTime > 0.0f)
            {
                continue;
            }
            HitProcess.instance.AddData(it);

            if (it.m_HitResultType == HIT_RESULT_TYPE.NOT_USE ||
                it.m_HitResultType == HIT_RESULT_TYPE.DAMAGE)
            {
                m_RemoveHitTimeLineMessageList.Add(it);
            }
            else
            {
                // A fresh message for each converted event, pushed immediately so the forced state
                // change happens within this frame.
                convertMsg = new ClientFsmMessage();
                if (ConvertHitEventMsgToStateMessage(convertMsg, it) == true)
                {
                    PushImmediateFsmMessage(data, convertMsg);
                }
                m_RemoveHitTimeLineMessageList.Add(it);
            }
        }

        // Removal has to come after the loop; see m_RemoveHitTimeLineMessageList.
        PopHitTimeLineMessage();
    }

    public void PushBackHitTimeLineEvent(HitTimeLineEventMessage data)
    {
        if (m_DebugMessage)
        {
            Util.DebugLog("PushBackMessage()");
        }

        if (data == null)
        {
            Debug.LogError("HitTimeLineEventMessage data == null");
            return;
        }

        m_HitTimeLineMessageList.Add(data);
    }
    
    /// <summary>
    /// Removes each collected event from the active list, then empties the collection.
    /// </summary>
    void PopHitTimeLineMessage()
    {
        if (m_DebugMessage)
        {
            Util.DebugLog("PopMessage()");
        }

        if (m_RemoveHitTimeLineMessageList.Count == 0)
            return;

        foreach (HitTimeLineEventMessage it in m_RemoveHitTimeLineMessageList)
        {
            m_HitTimeLineMessageList.Remove(it);
        }
        m_RemoveHitTimeLineMessageList.Clear();
    }

    /// <summary>
    /// Returns false, touching no queue, when data or the current state is missing. Messages pushed
    /// before Init therefore stay pending. Otherwise, each run message either triggers a transition
    /// or is passed to the current state's UpdateState, in queue order.
    /// </summary>
    public bool Refresh(RuntimeObjectData data)
    {
        if (data == null)
            return false;

        if (m_CurrentState == null)
            return false;

        PushAddToRunMessageList();

        if (m_RunMessageList.Count != 0)
        {
            SUB_STATE_TYPE changeState = SUB_STATE_TYPE.Not_Use;
            foreach (ClientFsmMessage it in m_RunMessageList)
            {
                if (CheckChangeState(it) == true)
                {
                    changeState = CheckSubStateInteraction(it);
                    // A result at or below zero means no matching transition. The message is
                    // dropped without reaching UpdateState.
                    if (changeState <= 0)
                        continue;

                    SetChangeSubState(data, it, changeState);
                }
                else
                {
                    m_CurrentState.UpdateState(data, this, it);
                }
            }
            PopRunFsmMessage();
        }

        return true;
    }

    /// <summary>
    /// Per-frame entry: drain the message queues first, then advance the current state's timeline
    /// and the hit timeline by the same frame time.
    /// </summary>
    public void Process(RuntimeObjectData data)
    {
        if (!Refresh(data))
            return;
        m_CurrentState.ProcessTimeLineEvent(data, Time.deltaTime, this);
        ProcessHitTimeLineEvent(data, Time.deltaTime);
    }
    
    /// <summary>
    /// While m_bWaitingCommand is set, only IDLE, DIE and HIT commands can change state; everything
    /// else returns false.
    /// </summary>
    public bool SetChangeSubState(RuntimeObjectData data, ClientFsmMessage msg, SUB_STATE_TYPE next)
    {
        // 상태 변경 무조건 실패 하도록 처리.
        if (m_bWaitingCommand == true &&
            msg.m_CommandType != COMMAND_TYPE.IDLE && 
            msg.m_CommandType != COMMAND_TYPE.DIE &&
            msg.m_CommandType != COMMAND_TYPE.HIT)
        {
            return false;
        }

        if (m_DebugMessage)
        {
            Util.DebugLog("SetChangeSubState : " + next);
        }

        // 현재 상태를 종료하는 이벤트 입력.
        if (m_CurrentStateType >= 0 && m_SubStateList[m_CurrentStateType].Exit(data) == false)
        {
            Debug.LogError(" m_SubStateList[old].Exit(data) == false " );
            return false;
        }

        // The old state has already exited at this point. If Enter fails, m_CurrentState still
        // points at it and an IDLE message is put first in the pending queue. That message is
        // handled on the next Refresh, and the method still returns true.
        if (m_SubStateList[next].Enter(data, this, msg) == true)
        {
            m_CurrentState = m_SubStateList[next];
            m_CurrentStateType = next;
            m_CurrentInteractionData = SubState_InteractionDataManager.instance.GetTemplateData(next);
        }
        else
        {
            msg.m_CommandType = COMMAND_TYPE.STOP;
            MakeFsmMessage(msg, COMMAND_TYPE.STOP, 0);
            PushFrontFsmMessage(data, msg);
        }
        return true;
    }

    // 입력된 command가 동일한 State에서 입력된 command 인지 확인한다.
    // 동일하다면, 뒷 패킷인지 확인해야 한다. 그리고 폐기
    bool CheckChangeState(ClientFsmMessage msg)
    {
        if (msg.m_CommandType == COMMAND_TYPE.NOT_USE)
            return false;
        
        if (m_CurrentStateType != (SUB_STATE_TYPE)msg.m_CommandType)
        {
            // 지정된 command가 없는 경우 State 변경없이
            // !! : 애니메이션을 처리하지 않는다. 남은 Script의 정보만 갱신한다.
            if (16 < (int)msg.m_CommandType)
                return false;

            // A SKILL command during ATTACK with combo type WAIT_AND_PLAY or IMMEDIATE_PLAY stays
            // in ATTACK and is passed to its UpdateState.
            if (m_CurrentStateType == SUB_STATE_TYPE.SubState_ATTACK &&
                msg.m_CommandType == COMMAND_TYPE.SKILL)
            {
                if (msg.m_CurrentComboType == COMBO_TYPE.WAIT_AND_PLAY ||
                    msg.m_CurrentComboType == COMBO_TYPE.IMMEDIATE_PLAY)
                {
                    return false;
                }
            }

            return true;
        }

        return false;
    }

    /// <summary>
    /// A forced state on the message wins outright. Otherwise the first element whose command
    /// matches, and whose parameter matches or is -1 (any parameter), decides the next state.
    /// Element order in the table therefore sets priority.
    /// </summary>
    SUB_STATE_TYPE CheckSubStateInteraction(ClientFsmMessage msg)
    {
        if (m_CurrentInteractionData == null)
        {
            Debug.LogError("m_CurrentInteractionData == null");
            return SUB_STATE_TYPE.Not_Use;
        }

        if (msg.m_ForceState != SUB_STATE_TYPE.Not_Use)
            return msg.m_ForceState;

        foreach (SubState_InteractionElement it in m_CurrentInteractionData.m_ElementList)
        {
            if (it.int_CheckCommand != msg.m_CommandType)
            {
                // 명령어와 맞지 않는다. 다음 데이터 확인합시다
                continue;
            }

            if (it.int_CheckParam != -1 && it.int_CheckParam != msg.m_Param)
            {
                // DIE명령어와 같다면! param까지 구분해야 한다. (HIT param 이랑 별 차이 없을 수 있음)
                continue;
            }

            // 클라이언트에서 확정했다.
            return it.int_ChangeSubState;
        }
        
        // 상태 변경 데이터 없음.
        return SUB_STATE_TYPE.Not_Use;
    }

    /// <summary>
    /// Packs the arguments into a CFSMMsg for the object's own AI queue. ATTACK_SUCCESS goes to the
    /// attack-result queue; STATE_END and every other input go to the general FSM queue.
    /// </summary>
    public void SendAiFSMMessage( TObject tObject, FSM_INPUT nInputID, int nTargetID, int nDamage, int nSkillTID, int nHitTID, float aniTotalTime, Vector3 vTargetPos )
    {
        if ( null == tObject )
        {
            Debug.LogError( "tObject == null" );
            return;
        }
        
        CFSMMsg msg = new CFSMMsg();
        msg.m_nInputID = nInputID;
        msg.m_nTargetID = nTargetID;
        msg.m_nDamage = nDamage;
        msg.m_nSkillTID = nSkillTID;
        msg.m_nHitTID = nHitTID;
        msg.m_TargetPos = vTargetPos;
        msg.m_fAniTotalTime = aniTotalTime;

        switch ( nInputID )
        {
            case FSM_INPUT.FSM_INPUT_ID_ATTACK_SUCCESS:
                tObject.PushAttakResultMsg( msg );
                break;
            case FSM_INPUT.FSM_INPUT_ID_STATE_END:
                tObject.PushFSMMsg( msg );
                break;
            default:
                tObject.PushFSMMsg( msg );
                break;
        }

    }
}
