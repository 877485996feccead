/// <summary>
/// Configures AI type 6017 with shared states, type 6002's attack, and a death state that on end
/// reveals hidden child 0 and then erases the NPC.
/// </summary>
public class CFSM_6017_Lamia : CFSM
{
    public CFSM_6017_Lamia()
    {
    }

    public override void SetupState()
    {
        aiType = AI_TYPE.AI_TYPE_6017_LAMIA;
        currStateID = FSM_STATE.FSM_STATE_ID_IDLE;

        AddState(new CState_Appear());
        AddState(new CState_Idle_2_C());
        AddState(new CState_Alert());
        AddState(new CState_Chase());
        AddState(new CState_Attack_6002());
        AddState(new CState_Damage());
        AddState(new CState_Die_6017());

        currState = GetState(currStateID);
    }
}




public class CState_Die_6017 : CState_Die
{
    public CState_Die_6017()
    {
    }

	/// <summary>
    /// 상태가 비활성화될 때 수행
    /// </summary>
    public override void OnEnd()
    {
		GenHideChildObject(0);
		EraseObject(ownerFSM.ownerNPC.id);
	}
}
