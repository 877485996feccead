/// <summary>
/// Monster type 1003 has no chase or attack state; it only alerts, takes damage and dies.
/// </summary>
public class CFSM_1003 : CFSM_1001 
{
	public CFSM_1003 () {}

	public override void SetupState()
	{
		aiType = AI_TYPE.AI_TYPE_1003;
		currStateID = FSM_STATE.FSM_STATE_ID_APPEAR;
		
		AddState (new CState_Appear());
		// Uses Idle_2_A so the monster does not look like a non-combat mob after idling.
		AddState (new CState_Idle_2_A());	// 1001몹처럼 Idle이 종료되고 일정 시간후 플레이어 인식 여부에 따라 상태전이를 하면 비전투몹처럼 보이게 되어 다시 등장시킴
		AddState (new CState_Alert_1003());
		AddState (new CState_Damage());
		AddState (new CState_Die());
		
		currState = GetState(currStateID);
	}
}
