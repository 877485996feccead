using System;
using UnityEngine;

// Subst Machine
public class SubState_ATTACK : SubState_BASE
{
	//! 현재 Animation Data
	private Character_SkillData m_CurrentSkillData = null;
    private Character_SkillData m_LastSkillData = null;

	private SELECT_WEAPON_TYPE	m_SelectWeaponType;

	//! 현재 Animation 남은 재생 시간
	float	m_AnimationPlayRemainTime = -1f;

	//! 컨트롤러 인풋 시작 시간
	float	m_InputAbleTime_Start = -1f;

	//! 컨트롤러 인풋 끝 시간
	float	m_InputAbleTime_End = -1f;

	//! 현재 계속 진행 중인 Bullet 정보
	int		m_CurrentBulletID = -1;

	//! 진행 중인 Effect 정보
	int[]	m_EffectKeyID = { -1, -1, -1, };

	//! 진행 중인 Sound 정보
	int[]	m_SoundKeyID = { -1, -1, -1, };

	public SubState_ATTACK()
	{

	}

	//====================================================================
	//! Destroy
	//! @param  void
	//! @return void
	//====================================================================
	public override void OnDestroy()
	{
		base.OnDestroy();
		m_CurrentSkillData = null;
		m_EffectKeyID = null;
		m_SoundKeyID = null;
	}

	//====================================================================
	//! SubStateMachine 에 들어왔을 때 호출됨.
	//! @param  RuntimeObjectData data
	//! @param  ClientFsmManager  manager
	//! @param  ClientFsmMessage  msg
	//! @return bool
	//====================================================================
	public override bool Enter(RuntimeObjectData data, ClientFsmManager manager, ClientFsmMessage msg)
	{
		if (m_DebugMessage)
		{
			Util.DebugLog("Enter_SubState_ATTACK");
		}

		// Entering runs the same path as an update, and a failure aborts entry.
		if (false == UpdateState(data, manager, msg))
		{
			Debug.LogError("Enter_SubState_ATTACK : UpdateState(data, manager, msg)");
			return false;
		}

		return true;
	}

	//====================================================================
	//! SubStateMachine 갱신
	//! @param  RuntimeObjectData data
	//! @param  ClientFsmManager  manager
	//! @param  ClientFsmMessage  msg
	//! @return bool
	//====================================================================
	public override bool UpdateState(RuntimeObjectData data, ClientFsmManager manager, ClientFsmMessage msg)
	{
		if (m_DebugMessage)
		{
			Util.DebugLog("Update_SubState_ATTACK");
		}

		//-------------------------------------------------------
		// 방향 설정.
		//-------------------------------------------------------
		SetStateMessage(data, msg);
		GameObject goControl = null;
		AutoAttack goAuto = null;

		if (data.tObject.IsMe() == true)
		{
			goAuto = (AutoAttack)base.gameObject.GetComponent("AutoAttack");

			// Facing is recalculated only on the first attack or on a sequenced combo step. A step
			// with sequence 0 keeps its facing.
			if (m_CurrentSkillData == null || m_CurrentSkillData.int_SequenceNum > 0)
			{
				if (goAuto.Auto_Attack_Falg == 1)
				{
					// A positive distance to the target sets eLeft. The mapping follows this
					// character's facing convention.
					float fDir = data.TargetPos.x - data.transform.localPosition.x;

					if (fDir > 0)
					{
						data.lookDirection = LookDirections.eLeft;
					}
					else
					{
						data.lookDirection = LookDirections.eRight;
					}
				}
				else
				{
					goControl = GameObject.Find("ControlStickBallObject");

					if (goControl != null)
					{
						// A centred stick (x == 0) keeps the current facing.
						if (goControl.transform.localPosition.x < 0)
						{
							data.lookDirection = LookDirections.eLeft;
						}
						else if (goControl.transform.localPosition.x > 0)
						{
							data.lookDirection = LookDirections.eRight;
						}
					}
				}
			}
		}

		//-------------------------------------------------------
		// 구동 시킬 스킬 데이터(TID) 를 찾는다.
		//-------------------------------------------------------
		if (false == ProecssAttackInput(data, manager, msg))
		{
			return false;
		}

		//-------------------------------------------------------
		// 찾은 스킬에 의해 방향 설정.
		//-------------------------------------------------------
		if (data.tObject.IsMe() == true)
		{
			if (goAuto.Auto_Attack_Falg == 1)
			{
				float fDir = data.TargetPos.x - data.transform.localPosition.x;

				if (fDir > 0)
				{
					data.lookDirection = LookDirections.eLeft;
				}
				else
				{
					data.lookDirection = LookDirections.eRight;
				}
			}
			else
			{
				if (goControl != null)
				{
					if (goControl.transform.localPosition.x < 0)
					{
						data.lookDirection = LookDirections.eLeft;
					}
					else if (goControl.transform.localPosition.x > 0)
					{
						data.lookDirection = LookDirections.eRight;
					}
				}
			}
		}

		//-------------------------------------------------------
		// 스킬에 의해 행동을 한다.
		//-------------------------------------------------------
		//---------------------------------------------
		// Animation 시행
		data.m_AnimationCtrl.PlayAnimation(m_CurrentSkillData.int_AniGroupTID, m_CurrentSkillData.float_AnimationSpeed);
		// Timeline events use the remaining time already scaled by speed in SetCurrentSkillData.
		AddTimeLineAniEvent(data, m_CurrentSkillData, 0f, m_AnimationPlayRemainTime);
		AddAniDelayTimeLineEvent(m_CurrentSkillData);

		data.m_AnimationGuider.StartGuide(data.m_AnimationCtrl.m_CurrentAnimationData.vec_ScaleFactor, m_CurrentSkillData.vec_AnimationScaleFactor);

		//---------------------------------------------
		// Effect, Sound 시행
		PlaySkillEffectAndSound(data);

		//---------------------------------------------
		// 적에게 피격 정보 요청
		MessageGenerator.instance.RequestAttack(data.tObject, m_CurrentSkillData);
		MessageGenerator.instance.P2PSendAttack(data, msg, m_CurrentSkillData);

		//---------------------------------------------
		// 스킬 데미지 처리
		if (m_CurrentSkillData.int_BulletTID != -1)
		{
			//---------------------------------------------
			// Bullet 처리
			if (data.m_LinkedBulletList != null)
			{
				// The bullet spawns at the character's local position and is tracked so Exit can
				// remove it.
				Vector3 vecOffset = data.gameObject.transform.localPosition;

				m_CurrentBulletID = CharacterBulletManager.instance.PlayBullet(m_CurrentSkillData.int_BulletTID, data, 
																							data.m_LinkedBulletList, 
																							vecOffset, 
																							Quaternion.identity, 
																							Vector3.one);
			}
		}
		else
		{
			//---------------------------------------------
			// 강제 타격 처리
			if (data.m_AttackProcess != null)
			{
				// The attack is registered before Process runs, so it is included in this pass.
				data.m_AttackProcess.PushBackAttackProcessInfo(data, m_CurrentSkillData);
				data.m_AttackProcess.Process(data, data.m_ClientFsmManager);
			}
		}

		return true;
	}

	//====================================================================
	//! SubStateMachine 에서 빠져 나갈 때 호출됨.
	//! @param  RuntimeObjectData data
	//! @return bool
	//====================================================================
	public override bool Exit(RuntimeObjectData data)
	{
		if (m_DebugMessage)
		{
			Util.DebugLog("Exit_SubState_ATTACK");
		}

		base.Exit(data);
		if (m_CurrentBulletID != -1)
		{
			// Bullets of both creation types share this ID, so both are removed.
			CharacterBulletManager.instance.DeleteBulletFromType(m_CurrentBulletID, (int)BulletCreatedType.eRunTimeCreated);
			CharacterBulletManager.instance.DeleteBulletFromType(m_CurrentBulletID, (int)BulletCreatedType.eLifeTimeCreated);
		}

		//---------------------------------------------
		// Effect, Sound 정지

		if (m_CurrentSkillData != null)
		{
			DeletePlayingEffectAndSound();
		}

		//---------------------------------------------
		m_InputAbleTime_Start = -1f;
		m_InputAbleTime_End = -1f;
		m_AnimationPlayRemainTime = -1f;
        // The last skill is saved before clearing so the next entry can continue the combo.
        m_LastSkillData = m_CurrentSkillData;
		m_CurrentSkillData = null;
		m_CurrentBulletID = -1;

		// 재생 중인 Effect, Sound 키를 초기화 함.
		InitPlayingEffectAndSound();

		data.m_AnimationGuider.EndGuide();
		return true;
	}

	//====================================================================
	//! AddAniDelayTimeLine 를 호출시킬 때 처리할 내용들을 설정하도록 한다.
	//! @param  bool  start
	//! @param  Character_SkillData data
	//! @return void
	//====================================================================
	public override void SetAniDelayTimeLineEventStart(bool start, Character_SkillData data)
	{
		base.SetAniDelayTimeLineEventStart(start, data);

		//---------------------------------------------
		// InputAble Time이 PauseTimeValue 만큼 증가해야 한다.
		if (start && data.float_PauseTimeValue != -1)
		{
			// Timers are kept in real seconds, so a pause measured in animation time is divided by
			// the playback speed. For example, a 0.3 pause at speed 1.5 adds 0.2 s to the input
			// window and to the remaining play time. All three timers shift together so the window
			// stays aligned with the animation.
			m_InputAbleTime_Start += data.float_PauseTimeValue / m_CurrentSkillData.float_AnimationSpeed;
			m_InputAbleTime_End += data.float_PauseTimeValue / m_CurrentSkillData.float_AnimationSpeed;
			m_AnimationPlayRemainTime += data.float_PauseTimeValue / m_CurrentSkillData.float_AnimationSpeed;
		}
	}

	//====================================================================
	//! TimeLine 상황이 있을 경우 대비에 대한 처리를 해준다.
	//! @param  RuntimeObjectData data
	//! @param  float deltaTime
	//! @param  ClientFsmManager  manager
	//! @return void
	//====================================================================
	public override void ProcessTimeLineEvent(RuntimeObjectData data, float deltaTime, ClientFsmManager manager)
	{
		// All timers count down in real seconds. A value at 0 or below means that point has
		// passed, and -1 is also the reset value.
		m_InputAbleTime_Start -= deltaTime;
		m_InputAbleTime_End -= deltaTime;
		m_AnimationPlayRemainTime -= deltaTime;

		ProcessDelayAniEvent(data, deltaTime);
		ProcessAutoComboEvent(data, manager);

		ProcessAniTimeLineEvent(data, deltaTime, manager);
		ProecssTimeLineNextEvent(data, deltaTime, manager);
	}

	//====================================================================
	//! 공격키를 계속 눌러 주면 자동 콤보 처리 해주기
	//! @param  RuntimeObjectData data
	//! @param  ClientFsmManager  manager
	//! @return void
	//====================================================================
	void ProcessAutoComboEvent(RuntimeObjectData data, ClientFsmManager manager)
	{
		// 공격 Key 를 눌렀는지 체크.
		if (null == data.m_HotKeySlotOfAttack)
		{
			return;
		}

		if (false == data.m_HotKeySlotOfAttack.m_Press)
		{
			return;
		}

		// 다음 스킬 재생 셋팅이 되어 있는지 체크.
		if (null == m_NextTimeLineEvent)
		{
			return;
		}

		// The auto combo fires only while the window is open, meaning the start has counted down
		// to 0 or below and the end is still at 0 or above, and only while the attack key is held.
		if (m_InputAbleTime_End < 0f)
		{
			return;
		}

		if (m_InputAbleTime_Start > 0f)
		{
			return;
		}

		if (-1 == m_CurrentSkillData.int_InputNextSkillTID)
		{
			return;
		}

		//---------------------------------------------
		// Combo Type 에 따른 재생 처리							
		if (m_CurrentSkillData.short_ComboType == COMBO_TYPE.WAIT_AND_PLAY)
		{
			// 다음 공격 입력은 커맨드를 보고 결정한다.
			AddTimeLineNextEvent(data,
				data.CacheLookDirection,
				COMMAND_TYPE.ATTACK,
				m_CurrentSkillData.int_InputNextSkillTID, 
				m_AnimationPlayRemainTime);

		}
		else if (m_CurrentSkillData.short_ComboType == COMBO_TYPE.IMMEDIATE_PLAY)
		{
			// 무조건 시작하기전에 콤보 동작 시킨다.
			m_AnimationPlayRemainTime = 0f;

			AddTimeLineNextEvent(data, 
				data.CacheLookDirection,
				COMMAND_TYPE.ATTACK,
				m_CurrentSkillData.int_InputNextSkillTID, 
				m_AnimationPlayRemainTime);
		}
	}

	//====================================================================
	//! 현재의 상태에 따라서 구동 시킬 수 있는 스킬 데이터(TID) 를 찾는다.
	//! @param  RuntimeObjectData data
	//! @param  ClientFsmManager  manager
	//! @param  ClientFsmMessage  msg
	//! @return bool
	//====================================================================
	private bool ProecssAttackInput(RuntimeObjectData data, ClientFsmManager manager, ClientFsmMessage msg)
	{
		// attack 명령으로 들어 오지 않을 수도 있음.
		// 습격, Forced 등에 의해 강제 Attack Type 명령을 요구할 수 있기 때문이다.
		if (msg.m_ForceState > SUB_STATE_TYPE.Not_Use)
		{
			// Forced states use the given TID directly and bypass first-attack and combo rules.
			if (false == SetCurrentSkillData(data, msg, msg.m_SkillTID))
			{
				Debug.LogError("SetCurrentSkillData(data, msg, msg.m_SkillTID) == false");
				return false;
			}
		}
		else
		{
			// Animation 을 처음 시작하는 경우에 대한 처리
			if (m_CurrentSkillData == null)
			{
				if (false == ProecssFirstInput(data, manager, msg))
				{
					Debug.LogError("ProecssFirstAttack(data, manager, msg) == false");
					return false;
				}
			}
			else
			{
				// 콤보 공격을 하는 경우에 대한 처리
				if (false == ProcessNextInput(data, manager, msg))
				{
					return false;
				}
			}
		}

		return true;
	}

	//====================================================================
	//! 처음 들어 온 공격 스킬 처리
	//! @param  RuntimeObjectData data
	//! @param  ClientFsmManager  manager
	//! @param  ClientFsmMessage  msg
	//! @return bool
	//====================================================================
	private bool ProecssFirstInput(RuntimeObjectData data, ClientFsmManager manager, ClientFsmMessage msg)
	{
		// 스킬 TID 를 Default 값으로 셋팅한다.
		int tidFind = -1;

		// 일반 공격 스킬을 구동시킨다.
		tidFind = FindFirstAttackSkillTID(data, manager, msg);

        // m_LastSkillData survives Exit. While the object's combo input time is still positive, a
        // fresh entry continues that combo instead of starting the first attack again.
        if (m_LastSkillData != null)
        {
            if (data.tObject.GetComboInputAbleTime() > 0.0f && m_LastSkillData.int_InputNextSkillTID != -1)
            {
                tidFind = m_LastSkillData.int_InputNextSkillTID;
            }
        }

        // 스킬 데이터를 셋팅.
        return SetCurrentSkillData(data, msg, tidFind);
	}

	//====================================================================
	//! 연계 공격처리
	//! @param  RuntimeObjectData data
	//! @param  ClientFsmManager  manager
	//! @param  ClientFsmMessage  msg
	//! @return bool
	//====================================================================
	private bool ProcessNextInput(RuntimeObjectData data, ClientFsmManager manager, ClientFsmMessage msg)
	{
		// 사용자가 키 입력을 하여 콤보를 친 경우
		if (true == msg.m_IsUserInput)
		{
			if (null == m_CurrentSkillData)
			{
				return false;
			}

			// 스킬 데이터의 InputAble Time 내가 아니면 처리하지 않음.
			if (m_InputAbleTime_End > 0f) { }
			else
			{
				if ((m_NextTimeLineEvent != null) && (m_NextTimeLineEvent.m_SkillTID != -1))
				{
					return false;
				}
			}

			//---------------------------------------------
			// Combo Type 에 따른 콤보 처리			
			if (COMBO_TYPE.NOT_USE == m_CurrentSkillData.short_ComboType)
			{ }
			else if (COMBO_TYPE.WAIT_AND_PLAY == m_CurrentSkillData.short_ComboType)
			{
				// A skill command during a combo queues a switch to the skill sub-state instead of
				// the next attack.
				if (COMMAND_TYPE.SKILL == msg.m_CommandType)
				{
					if (-1 == msg.m_SkillTID)
					{
						return false;
					}

					// 다음이 강화스킬일 경우
					AddTimeLineNextEvent(data, 
						msg.m_LookDirection,
						SUB_STATE_TYPE.SubState_SKILL,
						COMMAND_TYPE.SKILL,
						msg.m_SkillTID, 
						m_AnimationPlayRemainTime);
				}
				else
				{
					if (-1 == m_CurrentSkillData.int_InputNextSkillTID)
					{
						return false;
					}

					// 공격키 콤보 처리 했을 때
					AddTimeLineNextEvent(data,
						msg.m_LookDirection,
						COMMAND_TYPE.ATTACK,
						m_CurrentSkillData.int_InputNextSkillTID,
						m_AnimationPlayRemainTime);
				}
			}
			else if (COMBO_TYPE.IMMEDIATE_PLAY == m_CurrentSkillData.short_ComboType)
			{
				if (COMMAND_TYPE.SKILL == msg.m_CommandType)
				{
					if (-1 == msg.m_SkillTID)
					{
						return false;
					}

					// Zeroing the remaining time makes the queued skill start on the next timeline
					// tick instead of after the animation ends.
					m_AnimationPlayRemainTime = 0f;

					// 다음이 강화스킬일 경우
					AddTimeLineNextEvent(data, 
						msg.m_LookDirection, 
						SUB_STATE_TYPE.SubState_SKILL,
						COMMAND_TYPE.SKILL, 
						msg.m_SkillTID, 
						m_AnimationPlayRemainTime);
				}
				else
				{
					if (-1 == m_CurrentSkillData.int_InputNextSkillTID)
					{
						return false;
					}

					m_AnimationPlayRemainTime = 0f;

					// 무조건 시작하기전에 콤보 동작 시킨다.
					AddTimeLineNextEvent(data,
						msg.m_LookDirection,
						COMMAND_TYPE.ATTACK,
						m_CurrentSkillData.int_InputNextSkillTID, 
						m_AnimationPlayRemainTime);
				}
			}

			// User combo input never replaces the current skill here. It only queues a next event
			// that starts when the remaining time runs out, so false stops UpdateState from
			// replaying the current attack.
			return false;
		}

		// 사용자 입력이 아니라 공격 C/S 로부터 받은 명령이다.
		return SetCurrentSkillData(data, msg, msg.m_SkillTID);
	}

	//====================================================================
	//! 현재의 스킬 데이터를 셋팅함.
	//! @param  RuntimeObjectData data
	//! @param  ClientFsmMessade  msg
	//! @param  int               skillTID
	//! @return bool
	//====================================================================
	private bool SetCurrentSkillData(RuntimeObjectData data, ClientFsmMessage msg, int skillTID)
	{
		if (-1 == skillTID)
		{
			return false;
		}

		// SkillData Template 을 구해 와서 셋팅한다. 
		// 공격 조건 체크하고 공격 할 수 있는 상황인지 판단한다.
		Character_SkillData tempSkillData = Character_SkillDataManager.instance.GetTemplateData(skillTID);

		// The condition is checked before assignment, so a refused skill leaves the previous
		// m_CurrentSkillData in place.
		if (false == CheckAttackCondition(data, tempSkillData, msg))
		{
			Debug.LogError("CheckAttackCondition(m_CurrentWeaponSkillList[findSequence], msg) == false");
			return false;
		}

		m_CurrentSkillData = tempSkillData;

		if (m_CurrentSkillData == null)
		{
			Debug.LogError("m_CurrentSkillData == null");
			return false;
		}

		// 스킬 데이터에서 InputAbleTime 을 구해옴.
		m_InputAbleTime_Start = m_CurrentSkillData.float_InputAbleTime_Start / m_CurrentSkillData.float_AnimationSpeed;
		m_InputAbleTime_End = m_CurrentSkillData.float_InputAbleTime_End / m_CurrentSkillData.float_AnimationSpeed;

		// 키 이벤트 상황에 의해서 다음 스킬 예약을 했을 경우
		// 다음 콤보로 진입 가능 시점 최초 셋팅.
		data.tObject.SetComboInputAbleTime(m_InputAbleTime_End);

		// 이전 스킬 셋팅이 끊겼을 경우
		if (m_NextTimeLineEvent == null)
		{
			m_NextTimeLineEvent = new NextTimeLineEventMessage();
		}
		// Any previously queued next event is cleared for the new skill, and the instance is
		// reused if it already exists.
		m_NextTimeLineEvent.Init();

		m_CurrentAnimationData = data.m_AnimationCtrl.GetAnimationTemplateData().FindAnimationTemplate(m_CurrentSkillData.int_AniGroupTID);
		// Remaining time is the clip length plus the optional next-delay, scaled by speed. For
		// example, (1.2 + 0.3) / 1.5 = 1.0 s. A value of -1 in float_NextDelayStart means no
		// delay.
		m_AnimationPlayRemainTime = m_CurrentAnimationData.float_TotalTime;
		if (-1 != m_CurrentSkillData.float_NextDelayStart)
		{
			m_AnimationPlayRemainTime += m_CurrentSkillData.float_NextDelayStart;
		}

		m_AnimationPlayRemainTime /= m_CurrentSkillData.float_AnimationSpeed;

		//---------------------------------------------
		// 연계 스킬에 대한 예약
		if (-1 != m_CurrentSkillData.int_NextSkillTID)
		{
			AddTimeLineNextEvent(data, 
						data.lookDirection,
						COMMAND_TYPE.ATTACK, 
						m_CurrentSkillData.int_NextSkillTID, 
						m_AnimationPlayRemainTime);
		}

		return true;
	}

	//====================================================================
	//! 상태에 따라서 적절한 애니메이션을 찾는다.
	//! @param  ClientFsmMessage          msg
	//! @param  CharacterBaseTemplateData template
	//! @return int
	//====================================================================
	private int FindAniKeyTID(ClientFsmMessage msg, CharacterBaseTemplateData template)
	{
		// 대쉬 상태에서 공격.
		if (msg.m_MoveType == MOVE_TYPE.DashUp)
		{
			// 서있는 상태에서 대쉬
			if (msg.m_PostureType == POSTURE_TYPE.Stand)
			{
				return template.int_DashAttack;
			}
			else
			{
				return -1;
			}
		}

		// Standing 상태에서 공격.
		if (msg.m_PostureType == POSTURE_TYPE.Stand)
		{
			return template.int_Attack;
		}

		// 점프 상태에서 공격.
		if (msg.m_PostureType == POSTURE_TYPE.Fly)
		{
			return template.int_JumpAttack;
		}

		// 점프어택 동작에서 공격
		if (msg.m_PostureType == POSTURE_TYPE.JumpAttack)
		{
			return template.int_JumpAttackSkill;
		}

		Debug.LogError("FindAttackAniGroupTID fail : " + msg.m_PostureType + " : " + msg.m_MoveType);
		return -1;
	}

	//====================================================================
	//! 처음 들어 오는 공격의 스킬 정보를 찾아 준다.
	//! @param  RuntimeObjectData data
	//! @param  ClientFsmManager  manager
	//! @param  ClientFsmMessage  msg
	//! @return int
	//====================================================================
	private int FindFirstAttackSkillTID(RuntimeObjectData data, ClientFsmManager manager, ClientFsmMessage msg)
	{
		int findAniKeyTID = -1;
		int aniGroupTID = -1;
		Animation_GroupData aniGroupData = null;

		// 상태에 따라서 적절한 애니메이션을 찾는다.
		findAniKeyTID = FindAniKeyTID(msg, ((CAvatar)data.tObject).avatarTemplate);
		if (findAniKeyTID == -1)
		{
			return -1;
		}

		// 찾은 Animation Key TID 로 부터 Animation Grouping Data 를 찾는다.
		aniGroupData = Animation_GroupDataManager.instance.GetTemplateData(findAniKeyTID);

		if (null == aniGroupData)
		{
			Debug.LogError("aniGroupData not Found !! ID(" + findAniKeyTID + ")");
			return -1;
		}

		//---------------------------------------------------
		// 장비의 종류에 따라서 Animation 을 결정해 준다.
		m_SelectWeaponType = (SELECT_WEAPON_TYPE)((int)data.tObject.GetCurrentWeaponType() - (data.tObject.GetJobID() - 1) * 3);

		if (m_SelectWeaponType == SELECT_WEAPON_TYPE.FIRST)
		{
			aniGroupTID = aniGroupData.int_AniGroupTID_01;
		}
		else if (m_SelectWeaponType == SELECT_WEAPON_TYPE.SECOND)
		{
			aniGroupTID = aniGroupData.int_AniGroupTID_02;
		}
		else if (m_SelectWeaponType == SELECT_WEAPON_TYPE.THIRD)
		{
			aniGroupTID = aniGroupData.int_AniGroupTID_03;
		}
		else
		{
			Debug.LogError("m_SelectWeaponType : " + m_SelectWeaponType);
		}

		//---------------------------------------------
		// 캐릭터의 상태와 무기의 종류 그리고 무기의 Level 과 Animation Key TID 를 이용해서
		// Character_SkillData 를 찾는다.
		Character_SkillData skillData = null;
		skillData = Character_SkillDataManager.instance.GetTemplateDataOfNormalAttack(	data.tObject.GetJobID(), 
																						data.tObject.GetCurrentWeaponType(), 
																						aniGroupTID);
		if (null == skillData)
		{
			Debug.LogError("FindFirstAttackSkillTID() : " + data.tObject.GetJobID() + " : " + data.tObject.GetCurrentWeaponType() + " : " + aniGroupTID);
			return -1;
		}

		return skillData.int_SkillTID;
	}

	//====================================================================
	//! 현재 스킬에 있는 Effect, Sound 등을 재생시킨다.
	//! @param  RuntimeObjectData data
	//! @return void
	//====================================================================
	void PlaySkillEffectAndSound(RuntimeObjectData data)
	{
		// Effect tool mode plays nothing, so no keys are held.
		if (ClientGameDefine.instance.m_UseEffectToolMode) { return; }
		if (null == m_CurrentSkillData) { return; }
		// Keys are cleared first so slots without a TID stay -1 and are skipped on delete.
		InitPlayingEffectAndSound();

		if (-1 != m_CurrentSkillData.int_EffectTID_01)
		{
			m_EffectKeyID[0] = EffectProcessManager.instance.PlayEffect(m_CurrentSkillData.int_EffectTID_01, 0f,
							data.m_LinkedEffectList, m_CurrentSkillData.float_AnimationSpeed);
		}

		if (-1 != m_CurrentSkillData.int_EffectTID_02)
		{
			m_EffectKeyID[1] = EffectProcessManager.instance.PlayEffect(m_CurrentSkillData.int_EffectTID_02, 0f,
							data.m_LinkedEffectList, m_CurrentSkillData.float_AnimationSpeed);
		}

		if (-1 != m_CurrentSkillData.int_EffectTID_03)
		{
			m_EffectKeyID[2] = EffectProcessManager.instance.PlayEffect(m_CurrentSkillData.int_EffectTID_03, 0f,
							data.m_LinkedEffectList, m_CurrentSkillData.float_AnimationSpeed);
		}

		if (-1 != m_CurrentSkillData.int_SoundTID_01)
		{
			m_SoundKeyID[0] = EffectProcessManager.instance.PlaySound(m_CurrentSkillData.int_SoundTID_01, 0f,
							data.m_LinkedEffectList, false, 0f);
		}

		if (-1 != m_CurrentSkillData.int_SoundTID_02)
		{
			m_SoundKeyID[1] = EffectProcessManager.instance.PlaySound(m_CurrentSkillData.int_SoundTID_02, 0f,
							data.m_LinkedEffectList, false, 0f);
		}

		if (-1 != m_CurrentSkillData.int_SoundTID_03)
		{
			m_SoundKeyID[2] = EffectProcessManager.instance.PlaySound(m_CurrentSkillData.int_SoundTID_03, 0f,
							data.m_LinkedEffectList, false, 0f);
		}
	}

	//====================================================================
	//! 현재의 AttackManager 에 등록된 CharacterDataTemplate 의 포인터를 반환한다.
	//! @param	void
	//! @return Character_SkillData
	//====================================================================
	public override Character_SkillData GetCurrentSkillData()
	{
		return m_CurrentSkillData;
	}

	//====================================================================
	//! 공격 충돌 Box 가 적에게 맞고 Hit Stop 되어 있는 경우
	//! Play Command 를 무한으로 계속 받을 수 있게 해주는 User Interface
	//! @param	RuntimeObjectData data
	//! @return bool
	//====================================================================
	public override bool GetEnableSkillInput(RuntimeObjectData data)
	{
		// With no current skill, input is always accepted.
		if (null == m_CurrentSkillData)
		{
			return true;
		}

		// A skill that does not combo blocks input for its whole duration.
		if (COMBO_TYPE.NOT_USE == m_CurrentSkillData.short_ComboType)
		{
			return false;
		}
		// A positive start means the input window has not opened yet.
		if (0f < m_InputAbleTime_Start)
		{
			return false;
		}
		return true;
	}

	//====================================================================
	//! 재생 중인 Effect, Sound 키를 초기화 함.
	//! @param	void
	//! @return void
	//====================================================================
	void InitPlayingEffectAndSound()
	{
		m_EffectKeyID[0] = -1;
		m_EffectKeyID[1] = -1;
		m_EffectKeyID[2] = -1;

		m_SoundKeyID[0] = -1;
		m_SoundKeyID[1] = -1;
		m_SoundKeyID[2] = -1;
	}

	//====================================================================
	//! 현재 스킬에 있는 Effect, Sound 등을 종료시킨다.
	//! @param  void
	//! @return void
	//====================================================================
	void DeletePlayingEffectAndSound()
	{
		if (m_EffectKeyID[0] != -1)
		{
			EffectProcessManager.instance.DeleteEffect(m_EffectKeyID[0]);
		}

		if (m_EffectKeyID[1] != -1)
		{
			EffectProcessManager.instance.DeleteEffect(m_EffectKeyID[1]);
		}

		if (m_EffectKeyID[2] != -1)
		{
			EffectProcessManager.instance.DeleteEffect(m_EffectKeyID[2]);
		}


		if (m_SoundKeyID[0] != -1)
		{
			EffectProcessManager.instance.DeleteSound(m_SoundKeyID[0]);
		}

		if (m_SoundKeyID[1] != -1)
		{
			EffectProcessManager.instance.DeleteSound(m_SoundKeyID[1]);
		}

		if (m_SoundKeyID[2] != -1)
		{
			EffectProcessManager.instance.DeleteSound(m_SoundKeyID[2]);
		}
	}
}
