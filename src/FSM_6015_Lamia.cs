/// <summary>
/// Holds the states for a timed boss. On its first chase entry it registers a time-attack event and
/// announces it, and it changes its look as HP falls. It then attacks with its first skill group in
/// the direction it already faces. Its die state either clears the encounter when the event clock
/// has run out or reports an ordinary death to the server, and on end it tears the encounter props
/// down.
/// </summary>
public class CState_Chase_6014 : CState_Chase
{
	/// <summary>
	/// Set on the first OnEnter, so the event and its announcement happen only once for this state
	/// object.
	/// </summary>
	private bool m_bFirstEnter = false;
	
	public CState_Chase_6014()
	{
    }

	/// <summary>
	/// Damage, death, attack range, losing the target and both collision inputs each choose a next
	/// state; timeout and any other input return false, so no transition is chosen here.
	/// </summary>
	public override bool Transition(CFSMMsg FSMMsg, out FSM_STATE nNextStateID)
    {
        nNextStateID = default(FSM_STATE);

        switch ( FSMMsg.m_nInputID )
        {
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
                nNextStateID = FSM_STATE.FSM_STATE_ID_IDLE;
                return true;
            case FSM_INPUT.FSM_INPUT_ID_COLLIDE_PROB:
            case FSM_INPUT.FSM_INPUT_ID_COLLIDE_WALL:
                nNextStateID = FSM_STATE.FSM_STATE_ID_IDLE;
                return true;
        }

        return false;
    }

    /// <summary>
    /// 상태가 활성화될 때 수행
    /// </summary>
    public override void OnEnter()
    {
		if( m_bFirstEnter == false )
		{
			m_bFirstEnter = true;
			
			///// Al Event 체크
			float fCurrMoveSec = 180.0f;
			
			// Registers a time-attack event for this NPC with 180 on its clock; the die state
			// later finds it by NPC id to tell a timed-out boss from a killed one.
			CAIEvent AIEvent = new CAIEvent();
			AIEvent.m_Type = CAIEvent.AI_EVENT_TYPE.AI_EVENT_TIME_ATTACK; // 보스출현공지 시간이벤트 매커니즘이다.
			AIEvent.m_fCurrSec = fCurrMoveSec;
			AIEvent.m_nObjectID = ownerFSM.ownerNPC.id;
			CAIEventManager.instance.PushAIEvent( AIEvent );
			
			////// 보스출현으로 인한 경고메세지 출력	
			int id = 220000;
			MessageStringData d = MessageStringManager.instance.FindMessageStringData(id);
			if( d != null )
			{
				// The text gets whole minutes, 180 / 60.0 giving 3; the notice is shown locally
				// first and then relayed reliably to the party host if a host ID exists.
				string str = string.Format(d.text_String, (int)(fCurrMoveSec/60.0f));
				MessageGenerator.instance.AckNotice(id, str);
				
				if( PartyMgr.instance.GetMemberHostID() != null)
				{
					NetworkMng.instance.GameCon.c2cProxy.P2PNotice(PartyMgr.instance.GetMemberHostID(), Nettention.Proud.RmiContext.ReliableSend, id, str);
				}
			}
		}
		
        /// Mob별 몬스터 변화 코드 - Start
        float fHp_Per = ownerFSM.ownerNPC.hp * 100.0f / (float)ownerFSM.ownerNPC.maxHP;
        /// 몬스터 HP(50~20)
        if( fHp_Per >= 20.0f && fHp_Per < 50.0f )
        {
			// HP is taken as a percentage: hp 30 of maxHP 100 gives 30, which lies in [20, 50) and
			// reveals hidden child 4; at 10 percent child 5 is revealed instead, and at 50 or
			// above neither is.
			GenHideChildObject( 4 );
		}
        /// 몬스터 HP(20~0)
        if( fHp_Per < 20.0f )
        {
			GenHideChildObject( 5 );
		}
		/// Mob별 몬스터 변화 코드 - End
		
		// 1스테이지 모든 몹은 스킬을 하나만 가지고 있으므로, 이런식으로 처리하거나 
        short shTemplateID = ownerFSM.ownerNPC.mobTemplate.short_SkillGroupTID_01;
        // Only the first skill group is tried; on success attack is requested at once, and on
        // failure no message is queued here.
        if( ownerFSM.ownerNPC.SetupSkillCombo(shTemplateID) == true )
        {
            CFSMMsg FSMMsg = new CFSMMsg();
            FSMMsg.m_nInputID = FSM_INPUT.FSM_INPUT_ID_TARGET_NEAR_TO_ATTACK;
            ownerFSM.AddFSMMsg( FSMMsg );
            return;
        }
    }
}

public class CState_Attack_6014:CState_Attack_6011
{
    public CState_Attack_6014()
    {
    }

	/// <summary>
    /// 상태가 활성화될 때 수행
    /// </summary>
    public override void OnEnter()
    {
		// With no prepared skill there is nothing to play, so target-disappear is posted and the
		// attack is skipped.
		if( ownerFSM.ownerNPC.skillData == null )
		{
			CFSMMsg FSMMsg = new CFSMMsg();
            FSMMsg.m_nInputID = FSM_INPUT.FSM_INPUT_ID_TARGET_DISAPPEAR;
            ownerFSM.AddFSMMsg( FSMMsg );
			return;
		}
		
		// Attacks in the direction already faced rather than turning to a target, and times the
		// state by the skill's total duration.
		LookDirections lookDirection = ownerFSM.ownerNPC.GetOwnerRuntimeObjectData().lookDirection;
		ownerFSM.ownerNPC.Attack( lookDirection );
		timer.Start( ownerFSM.ownerNPC.skillData.totalTime );
		stateStepID = STATE_STEP.STATE_STEP_UPDATE;
	}
}


public class CState_Die_6014 : CState_Die
{
    public CState_Die_6014()
    {
    }

    public override void OnEnter()
    {
		/////// Simulation Boss인지 확인한다.
		CAIEvent AIEvent = CAIEventManager.instance.FindAIEvent( ownerFSM.ownerNPC.id );
		// Takes the clearing path only when this NPC's event is a time attack whose clock is at or
		// below zero and the client sub-state is not already die; for example a clock of 0 with a
		// living client state goes to update step 2.
		if( ( AIEvent != null )
			&& ( AIEvent.m_Type == CAIEvent.AI_EVENT_TYPE.AI_EVENT_TIME_ATTACK )
			&& ( AIEvent.m_fCurrSec <= 0.0f ) 
			&& ( ownerFSM.ownerNPC.GetOwnerRuntimeObjectData().m_ClientFsmManager.m_CurrentStateType != SUB_STATE_TYPE.SubState_DIE ) )
		{
			stateStepID = STATE_STEP.STATE_STEP_UPDATE2;
			return;
		}
		
		/// 몬스터 죽는 시간에 따른 딜레이 변수 설정
        float fDelaySec = ownerFSM.ownerNPC.currFSMMsg.m_fAniTotalTime;
        // Otherwise waits out the death animation length carried by the current message.
        timer.Start( fDelaySec );
        stateStepID = STATE_STEP.STATE_STEP_UPDATE;
		
		/// 튜토리얼에서는 NPC 위치 정보를 보내주지 않는다.
		if( GameTutorialManager.ActiveSingleton() == true
			&& ( GameTutorialManager.instance.GetCurrentTutorialMode() == GameTutorialManager.eGameTutorialMode.eGameTutorialMode_StageTutorial ) )
		{
			return;
		}
		
		TVector3 Pos = new TVector3();
		Pos.x = ownerFSM.ownerNPC.currPos.x;
		Pos.y = ownerFSM.ownerNPC.currPos.y;
		Pos.z = ownerFSM.ownerNPC.currPos.z;
		// The position is copied field by field into the network vector type and sent reliably
		// with host ID 1 as the destination.
		NetworkMng.instance.GameCon.c2sProxy.ReqNpcDie( (Nettention.Proud.HostID) 1 , Nettention.Proud.RmiContext.ReliableSend, ownerFSM.ownerNPC.id, Pos );
		stateStepID = STATE_STEP.STATE_STEP_UPDATE; // CState.OnUpdate()가 update1과 update2로 나뉘어지기 전까지는 원래 OnUpdate로 호출한다.
    }

    /// <summary>
    /// Hides children 6, 3, 4 and 5 and reveals 7, then deletes the AI event, erases the NPC and
    /// asks the server to make it disappear; each of the two notices that follow is skipped when
    /// its message string is missing.
    /// </summary>
    public override void OnUpdate2()
    {
		///////////////////////////////////////////////////////////////////////////////////////////////
		//////// 보스 클리어 됬을때 처리 - Start
		///////////////////////////////////////////////////////////////////////////////////////////////
		
		// 알라마, 차이니아, 라미아 클리어
		DisappearHideObject( 6 );
		DisappearHideObject( 3 );
		DisappearHideObject( 4 );
		DisappearHideObject( 5 );
		// 보물상자
		GenHideChildObject( 7 );
		// 보스이벤트 관련된 것을 모두 정리하도록 한다.
		CAIEventManager.instance.DeleteAIEvent( ownerFSM.ownerNPC.id );
		EraseObject( ownerFSM.ownerNPC.id );
		// 도우미 처리
		NetworkMng.instance.GameCon.c2sProxy.ReqNpcDisappear( (Nettention.Proud.HostID) 1 , Nettention.Proud.RmiContext.ReliableSend, ownerFSM.ownerNPC.id );
		
		/////////////////////////////
		///////// 공지메세지 처리(알라미아 클리어 시 출력 시킨다)
		int e_id = 220002; // Message_String 테이블 참조
		MessageStringData e_d = MessageStringManager.instance.FindMessageStringData(e_id);
		if( e_d != null )
		{
			MessageGenerator.instance.AckNotice(e_id, e_d.text_String);
			
			if( PartyMgr.instance.GetMemberHostID() != null)
			{
				NetworkMng.instance.GameCon.c2cProxy.P2PNotice(PartyMgr.instance.GetMemberHostID(), Nettention.Proud.RmiContext.ReliableSend, e_id, e_d.text_String);
			}
		}
		
		/////////////////////////////
		///////// 공지메세지 처리(보스가 죽으면 차이나, 라미아가 활성화 시킨다)
		int f_id = 220003;
		MessageStringData f_d = MessageStringManager.instance.FindMessageStringData(f_id);
		if( f_d != null )
		{
			MessageGenerator.instance.AckNotice(f_id, f_d.text_String);
			
			if( PartyMgr.instance.GetMemberHostID() != null)
			{
				NetworkMng.instance.GameCon.c2cProxy.P2PNotice(PartyMgr.instance.GetMemberHostID(), Nettention.Proud.RmiContext.ReliableSend, f_id, f_d.text_String);
			}
		}
		
		///////////////////////////////////////////////////////////////////////////////////////////////
		//////// 보스 클리어 됬을때 처리 - End
		///////////////////////////////////////////////////////////////////////////////////////////////
	}
	
    /// <summary>
    /// Mirrors update step 2 with children 6 and 7 swapped: 7 is hidden and 6 revealed, then the
    /// same event cleanup, erase and disappear request follow.
    /// </summary>
    public override void OnEnd()
    {
		/////////////////////////////
		///////// 보스 몬스터 배치 (8시 시작)이 돼서, 
		///////// 상대방의 클리어 상태에 의해서 한쪽 팀이 로비로 갔는데 몬스터가 배치됬다면 
		///////// 제거 해야 한다.
		DisappearHideObject( 7 );
		DisappearHideObject( 3 );
		DisappearHideObject( 4 );
		DisappearHideObject( 5 );
		/// 자연보 출력
		GenHideChildObject( 6 );
		
		/// 보스이벤트 관련된 것을 모두 정리하도록 한다.
		CAIEventManager.instance.DeleteAIEvent( ownerFSM.ownerNPC.id );
		EraseObject( ownerFSM.ownerNPC.id );
		
		/// 도우미 처리
		NetworkMng.instance.GameCon.c2sProxy.ReqNpcDisappear( (Nettention.Proud.HostID) 1 , Nettention.Proud.RmiContext.ReliableSend, ownerFSM.ownerNPC.id );
	}
}
