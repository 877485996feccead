/*
 * Drives one NPC's AI as a finite state machine. A subclass registers CState objects keyed by
 * FSM_STATE in SetupState, and each state points back to this machine through ownerFSM. States and
 * outside code post CFSMMsg inputs with AddFSMMsg. On each timer tick, Update first passes the
 * queued inputs to the current state's Transition and switches to any registered state it names,
 * then runs the current state's Update and the Run hook. Inputs posted during a tick are therefore
 * handled on the next tick.
 */
using System.Collections.Generic;

public abstract class CFSM
{
    private AI_TYPE m_nAIType;
    private FSM_STATE m_nCurrStateID;

    private CNPC m_OwnerNPC = null; 

    private CState m_CurrState = null;
    private CTimer m_Timer = new CTimer();
    private List<CFSMMsg> m_List_FSMMsg = new List<CFSMMsg>();

    private Dictionary<FSM_STATE, CState> m_Map_State = new Dictionary<FSM_STATE,CState>();

    public int m_nTrolTemplateID = 10507;

    public CFSM()
    {
        // Init calls SetupState from the base constructor, so the subclass has its states and
        // starting state before the tick timer starts with a 0.05 period.
        Init();

        timer.Start(0.05f);
    }

    public AI_TYPE aiType
    {
        get { return m_nAIType; }
        set { m_nAIType = value; }
    }

    public FSM_STATE currStateID
    {
        get { return m_nCurrStateID; }
        set { m_nCurrStateID = value; }
    }

    public CNPC ownerNPC
    {
        get { return m_OwnerNPC; }
        set { m_OwnerNPC = value; }
    }

    public CState currState
    {
        get { return m_CurrState; }
        set { m_CurrState = value; }
    }

    public CTimer timer
    {
        get { return m_Timer; }
    }

    public void AddFSMMsg(CFSMMsg FSMMsg)
    {
        m_List_FSMMsg.Add(FSMMsg);
    }

    private bool Transition(CFSMMsg FSMMsg, out FSM_STATE nNextStateID)
    {
        if (currState.Transition(FSMMsg, out nNextStateID))
        {
            return true;
        }
        return false;
    }

    private void ProcessFSMMsg()
    {
        // The NPC's current message is re-initialised before the batch. It is then replaced below
        // by the message of each transition taken, so if two transitions happen in one tick, the
        // second one's message is kept.
        ownerNPC.currFSMMsg.Init();

        // Each message is judged by the state current at that point, so an earlier message in the
        // batch can change which state judges the later ones.
        foreach (CFSMMsg FSMMsg in m_List_FSMMsg)
        {
            FSM_STATE nNextStateID;
            if (Transition(FSMMsg, out nNextStateID))
            {
                CState NextState = GetState(nNextStateID);
                // A returned ID with no registered state is ignored, and the machine stays in its
                // current state.
                if (NextState != null)
                {
                    currState = NextState;
                    currStateID = nNextStateID;
                    currState.Init();

                    ownerNPC.currFSMMsg = FSMMsg;
                }
            }
            // Damage is passed to aggro whether or not it caused a state change.
            if (FSMMsg.m_nInputID == FSM_INPUT.FSM_INPUT_ID_DAMAGE)
            {
                ownerNPC.aggro.AddAggroMsg(FSMMsg);
            }
           
        }

        m_List_FSMMsg.Clear();
    }

    public CState GetState(FSM_STATE nStateID)
    {
        if (!m_Map_State.ContainsKey(nStateID))
            return null;
        return m_Map_State[nStateID];
    }

    public void AddState(CState state)
    {
        // Dictionary.Add throws if two states share a stateID, so a subclass can register only one
        // state per ID.
        m_Map_State.Add(state.stateID, state);
    }

    public abstract void SetupState();
    
    public virtual void Run()
    {
    }

    public void Update()
    {
        // ConsumePeriodly gates the whole tick; calls between periods do nothing.
        if (!timer.ConsumePeriodly())
        {
            return;
        }
      
        ProcessFSMMsg();

        if( currState != null )
            currState.Update();

        Run();
    }

    public FSM_INPUT GetFSMInputID_By_Behavior(NPC_BEHAVIOR_DECIDE_TYPE behavior)
    {
        switch (behavior)
        {
            case NPC_BEHAVIOR_DECIDE_TYPE.NPC_BEHAVIOR_DECIDE_TYPE_ALERT: 
                return FSM_INPUT.FSM_INPUT_ID_DECIDE_ALERT;
            case NPC_BEHAVIOR_DECIDE_TYPE.NPC_BEHAVIOR_DECIDE_TYPE_CHASE:
                return FSM_INPUT.FSM_INPUT_ID_DECIDE_CHASE;
        }
        // Any behavior other than CHASE, including unlisted values, maps to DECIDE_ALERT.
        return FSM_INPUT.FSM_INPUT_ID_DECIDE_ALERT;
    }
    
    public void Init()
    {
        SetupState();

        // ownerFSM is set only after SetupState returns, so states cannot reach the machine while
        // they are being registered.
        foreach (KeyValuePair<FSM_STATE, CState> kvp in m_Map_State)
        {
            kvp.Value.ownerFSM = this;
        }
    }

    public void Release()
    {
        m_List_FSMMsg.Clear();
        // After Release the list and map are null, so Update and AddFSMMsg must not be called
        // again.
        m_List_FSMMsg = null;

        m_Map_State.Clear();
        m_Map_State = null;
    }
}
