using UnityEngine;
using System.Collections.Generic;

public class AttackProcess : MonoBehaviour
{
	#region _Field_
	public bool	m_DebugMessage;
	private Vector3 m_TempVector;
	
	private List<AttackProcessInfo> m_AttackList = new List<AttackProcessInfo>();
	private List<AttackProcessInfo> m_DeleteAttackList = new List<AttackProcessInfo>();
	private List<TDamage> m_TDamageList = new List<TDamage>();
	#endregion _Field_
	
	
	#region _Core_
	void OnDestroy()
	{
		// Each queued attack's result list and template are released before the lists themselves.
		foreach (AttackProcessInfo info in m_AttackList)
		{
			info.m_AttackResultList.Clear();
			info.m_AttackResultList = null;
			info.m_Template = null;
		}
		
		m_AttackList.Clear();
		m_DeleteAttackList.Clear();
		m_DeleteAttackList = null;
		
		m_TDamageList.Clear();
		m_TDamageList = null;
	}
	
	
	public void Process(RuntimeObjectData data, ClientFsmManager fsmMgr)
	{
		//! 공격 정보 유무
		if (m_AttackList.Count <= 0) return;
	
	
		//! 가지고 있는 공격 정보 전부 체크
		foreach (AttackProcessInfo element in m_AttackList)
		{
			// A dead owner drops every queued attack without running it.
			if (CheckAttackSkipState(element, fsmMgr)) continue;
			element.m_RemainTime -= Time.deltaTime;
			
			// Attacks wait until their impact time runs out; the countdown only runs while the
			// owner is alive.
			if (element.m_RemainTime > 0.0f) continue;			
			
			//! 스킬 타입 구분
			ProcessSkillType(data, fsmMgr, element);
			
			//! 처리된 공격 설정
			m_DeleteAttackList.Add(element);
		}
		
		//! 삭제 공격 정보 제거
		PopAttackProcessInfo();
	}
	
	
	private bool CheckAttackSkipState(AttackProcessInfo element, ClientFsmManager fsmMgr)
	{
		//! 죽은 상태에서는 스킬 패스
		if (fsmMgr.m_CurrentStateType == SUB_STATE_TYPE.SubState_DIE)
		{
			m_DeleteAttackList.Add(element);
			return true;
		}

		return false;
	}
	
	
	private void ProcessSkillType(RuntimeObjectData data, ClientFsmManager fsmMgr, AttackProcessInfo element)
	{
		//! 버프 스킬 구분 (범위 리스트에서 버프 스킬 처리)
		if (element.m_Template.int_SkillType == SKILL_TYPE.ACTIVE && element.m_Template.int_SkillSubType == SKILL_SUB_TYPE.SUB_TYPE_23)
		{
			//! 리스트 정보 체크
			CheckCollisionListOfBuff(data, element);
			
			//! 카메라 흔들기 생성자
			ProcessCameraShake(data, element.m_Template);
			
			//! 서버에 히트 결과 정보 전송
			SendUseSkill(data, element);
		}
		else if (element.m_Template.int_SkillType == SKILL_TYPE.ACTIVE && element.m_Template.int_SkillSubType == SKILL_SUB_TYPE.SUB_TYPE_24)
		{
			//! 이 서브 타입은 처리하지 않는다.
		}
		else
		{
			//! 충돌체 구분
			ProcessImpactBoxType(data, element);
			
			//! 범위 리스트 체크
			if (CheckCollisionList(data, element) == true)
			{
				//! 맞은 경우 상태 전이 콜백
				fsmMgr.m_CurrentState.ProcessAttackResult(data, true, element.m_Template);
			}
			else
			{
				//! 못 맞춘 경우 상태 전이 끝에서 대기 애니로 바꾸기
				fsmMgr.m_CurrentState.ProcessAttackResult(data, false, element.m_Template);
			}
			
			//! 히트 이벤트 마들기
			MakeHitTimelineEvent(data, fsmMgr, element);	
		}
	}
	
	
	public void ProcessCameraShake(RuntimeObjectData data, Character_SkillData template)
	{
		//! 내 캐릭이 아니면 동작하지 않는다.
		if (data.tObject.IsMe() == false) return;
		
		//! 카메라 흔들기를 사용하지 않으면 동작하지 않는다.
		if (template.int_UseShakeCamera == USE_SHAKE_CAMERA.NOT_USE) return;
		
		//! 현재 위치에서 카메라 흔들기
		CameraMgr.instance.m_ITweenShake.ShakeItExOfCamera(template, false);
	}
	#endregion _Core_
	
	
	#region _Hit_Process_
	public void MakeHitTimelineEvent(RuntimeObjectData data, ClientFsmManager fsmMgr, AttackProcessInfo attackData)
	{
		int localParam = 0;
		int state = -1;
		
		
		//! 히트 정보 유무
		if (attackData.m_AttackResultList.Count == 0) return;		
		

		//! 히트 결과 메시지 생성
		HitTimeLineEventMessage addMessage = null;
		
		
		//! 히트 정보 전부 체크
		foreach (AttackResultInfo info in attackData.m_AttackResultList)
		{
			// In invincibility mode the local character gets no hit event, no damage entry and no
			// P2P message.
			if (ObjectMgr.instance.bInvincibilityMode == true && ObjectMgr.instance.m_MyCharObjectInfo != null)
			{
				if (info.m_Target.tObject.id == ObjectMgr.instance.m_MyCharObjectInfo.objectID)
				{
					continue;
				}
			}
			
			addMessage = new HitTimeLineEventMessage();
			localParam = 0;
			
			//! 남아 있는 시간 (바로 이벤트 처리)
			addMessage.m_RemainTime = 0f;
			
			//! 공격자 ID
			addMessage.m_nAttackerID = data.tObject.id;
			
			//! 스킬 TID
			addMessage.m_SkillTID = attackData.m_Template.int_SkillTID;
			
			
			//! 성공 한 경우 Sub State State TID 구하기
			if (info.m_AttackSuccess)
			{
				//! 히트 시 진동 처리
				if (attackData.m_Template.int_UseVibration != (int)USE_VIBRATION.NOT_USE)
				{
					//! 옵션이 꺼저 있는 경우 처리하지 않는다.
					if (OptionProcess.instance.m_GameOptionData.m_bVIBState == true)
					{
						Handheld.Vibrate();
					}
				}
				
				//! Hit 에서 쓰일 랜덤 파라미터
				if (info.m_Target.Posture == POSTURE_TYPE.Stand && (int)attackData.m_Template.int_DamageForces == (int)DAMAGE_FORCES_TYPE.WEAK)
				{
					// Random.Range with ints excludes the upper bound, hence the + 1 so RIGHT can
					// be picked.
					localParam = Random.Range((int)RANDOM_PARAM.LEFT, (int)RANDOM_PARAM.RIGHT + 1);
				}
				
				
				//! State 구하기
				state = ((int)info.m_Target.Posture * 1000000) + ((int)attackData.m_Template.int_DamageForces * 10000) + 1000 + localParam;
				
				//! Sub State POSE 기본 히트
				SubState_HitData pSubState_HitData = null;
				
				//! 캐릭터 그래프가 있는 경우
				if (info.m_Target.tObject.type == OBJECT_TYPE_DEF.OBJECT_TYPE_CHAR)
				{
					pSubState_HitData = SubState_HitDataManager.instance.GetTemplateDataOfSequenceTID(info.m_Target.tObject.GetJobID(), state);
				}
				//! 몬스터 그래프가 있는 경우
				else if (info.m_Target.tObject.type == OBJECT_TYPE_DEF.OBJECT_TYPE_NPC)
				{
					pSubState_HitData = SubState_HitDataManager.instance.GetTemplateDataOfSequenceTID(((CNPC)info.m_Target.tObject).mobTemplate.int_SubStateHitTID, state);
				}
				
				//! 히트 데이터 유무 체크
				if (pSubState_HitData == null)
				{
					Debug.LogError("pSubState_HitData == null : Posture : " + info.m_Target.Posture + " DamageForces : " + attackData.m_Template.int_DamageForces + " Param : " + localParam);
					// A missing hit table aborts the whole method, so remaining targets get no hit
					// event and the server report and list clear below are skipped for this
					// attack.
					return;
				}
				
				
				//! 히트 TID
				addMessage.m_HitTID = pSubState_HitData.int_HitTID;
				
				//! 속성 타입
				addMessage.m_PropertyType = info.m_PropertyType;
				
				//! 데미지 타입
				addMessage.m_DamageType = info.m_DamageType;
				
				//! 히트 좌 우 처리
				m_TempVector = info.m_Target.transform.position - data.transform.position;
				m_TempVector.Normalize();
				
				//! 공격자의 기준으로 우 측 오른쪽
				if (m_TempVector.x >= 0.0f) addMessage.m_DirectionArrow = (int)LookDirections.eLeft;
				else addMessage.m_DirectionArrow = (int)LookDirections.eRight;
			}
			
			//! 히트 체크 결과
			addMessage.m_AttackSuccess = info.m_AttackSuccess;
			
			//! 대상 ID
			addMessage.m_nTargetID = info.m_Target.tObject.id;
			
			//! 상태 이상(콤보 OR 타입 처리) : 중복이 아니면서 성공을 했을 경우에만 성공 처리
			addMessage.m_ComboSuccess = info.m_ComboSuccess;
	
			//! 데미지 타입
			addMessage.m_DamageType = info.m_DamageType;
			
			//! 무속성 데미지
			addMessage.m_NormalDamage = info.m_NormalDamage;
			
			//! 속성 데미지
			addMessage.m_PrtDamage = info.m_PrtDamage;
			
			
			//! 히트 상태 타입 결정
			ProcessHitResultType(info, addMessage);

			
			//! 성공일 경우 애니메이션 타입만 변경 처리
			if (addMessage.m_AttackSuccess == true)
			{
				//! AI 이벤트 전송
				SendAiFSMAttackSuccessMessage(data, fsmMgr, addMessage, info.m_Target.tObject.id);
			}
			
			//! Pre Apply Buff 체크
			if (ProcessPreApplyBuff(data, info, attackData.m_Template) == true)
			{
					//! 서버에 버프 적용 커멘드 보낸다.
					SendPreBuffToServer(data.tObject.id, info.m_Target.tObject.id, attackData.m_Template);
					
					//! 주인장에게 P2P 정보 보낸다.
					SendPreBuffP2P(info.m_Target.tObject.id, attackData.m_Template);
					
					//! 로컬에서 적용할 버프를 생성한다.
					info.m_Target.m_BuffManager.ProcessPreBuffAddOfHitTimeLineEventMessage(addMessage, attackData.m_Template.int_BuffTID);
			}
			
			
			//! 리스트에 추가 (Char 의 DB 에서만 충돌처리 되므로 이름으로 처리함)
			AddTDamageListData(addMessage, data);
			
			
			//! P2P 메시지 처리
			SendHitResultToP2P(info.m_Target, addMessage);
			
			
			//! 히트 이벤트 추가
			info.m_Target.m_ClientFsmManager.PushBackHitTimeLineEvent(addMessage);
		}
		
		
		//! 서버에 히트 결과 정보 모두 포장 전송
		SendHitResultToServer(data.tObject.id, attackData.m_Template.int_SkillTID);
		
		
		//! 리스트 초기화
		m_TDamageList.Clear();
	}
	
	
	private void ProcessHitResultType(AttackResultInfo info, HitTimeLineEventMessage addMessage)
	{
		//! 움직일 수 없는 상태 또는 다음 히트가 사망일 경우
		if (info.m_Target.m_ReservationDie == true)
		{
			addMessage.m_HitResultType = HIT_RESULT_TYPE.DIE;
			return;
		}
		
		
		//! 스킬 사용 상태에는 데미지 결과만 바꿔주기
		if (info.m_Target.tObject.type == OBJECT_TYPE_DEF.OBJECT_TYPE_CHAR && info.m_Target.m_ClientFsmManager.m_CurrentStateType == SUB_STATE_TYPE.SubState_SKILL)
		{
			addMessage.m_HitResultType = HIT_RESULT_TYPE.DAMAGE;
			info.m_Target.m_BuffManager.ExceptionStatusParamToHitTimeLineEventMessage(addMessage);
			return;
		}
		
		
		//! 버프 매니저가 있고 공격이 성공한 경우 처리
		if (info.m_Target.m_BuffManager != null && info.m_AttackSuccess == true)
		{
			//! 상태 이상 타입이 우선 처리된다.
			if (info.m_Target.m_BuffManager.ExceptionStatusParamToHitTimeLineEventMessage(addMessage) == false)
			{
				return;
			}
		}
		else
		{
			//! 잘 못 맞추면 적용하지 않는다.
			if (info.m_AttackSuccess == false)
			{
				addMessage.m_HitResultType = HIT_RESULT_TYPE.NOT_USE;
				return;
			}
		}
		
		
		//! 히트 상태 (버프에서 히트 상태 아닌게 결정되지 않으면 히트 상태로 결정된다.)
		addMessage.m_HitResultType = HIT_RESULT_TYPE.HIT;
	}
	
	
	private void AddTDamageListData(HitTimeLineEventMessage addData, RuntimeObjectData data)
	{
		//! 데이터 유무체크
		if (addData == null) return;
		
		
		sbyte comboCount = 0;
		
		// Only the local player's hits report the combo count; others send 0.
		if (HitProcess.instance.m_ComboHitCalculator != null && data.tObject.IsMe())
		{			
			comboCount = (sbyte)HitProcess.instance.m_ComboHitCalculator.comboCountInfo.combomCount;
		}
		
		
		//! 전송 패킷 정보 생성
		TDamage tDamage = new TDamage();
		
		//! 대상 캐릭터 ID
		tDamage.m_nTargetID = addData.m_nTargetID;
		
		//! 대상 캐릭터에게 준 데미지
		tDamage.m_nDamage = addData.m_NormalDamage + addData.m_PrtDamage;

		//! 데미지 타입
		tDamage.m_cDamageType = (sbyte)addData.m_DamageType;
		
		//! 콤보 카운트
		tDamage.m_cComboCount = comboCount;
		
		if (tDamage.m_nDamage == -2)
		{
			Util.DebugLog(tDamage.m_nDamage);
		}

		//! 리스트에 추가
		m_TDamageList.Add(tDamage);
	}


	private void SendAiFSMAttackSuccessMessage(RuntimeObjectData data, ClientFsmManager manager, HitTimeLineEventMessage msg, int targetID)
	{
		manager.SendAiFSMMessage(data.tObject, FSM_INPUT.FSM_INPUT_ID_ATTACK_SUCCESS, targetID, (msg.m_NormalDamage + msg.m_PrtDamage), msg.m_SkillTID, msg.m_HitTID, 0f, Vector3.zero);
	}


	private void SendHitResultToP2P(RuntimeObjectData target, HitTimeLineEventMessage msg)
	{
		//! 이벤트 결과는 방장만 처리한다.
		if (PartyMgr.instance.GetMemberHostID() == null) return;
		
		//! 패킷 생성
		THitMessage tHitMessage = new THitMessage();
		
		//! 피해자
		tHitMessage.m_nTargetID = msg.m_nTargetID;
		
		//! 충돌 지점
		tHitMessage.m_vPoistion.x = target.transform.position.x;
		tHitMessage.m_vPoistion.y = target.transform.position.y;
		tHitMessage.m_vPoistion.z = target.transform.position.z;
		
		//! 스킬 TID
		tHitMessage.m_nSkillTID = msg.m_SkillTID;
		
		//! 히트 TID
		tHitMessage.m_nHItTID = msg.m_HitTID;
		
		//! 남아 있는 시간
		tHitMessage.m_fRemainTime = msg.m_RemainTime;
		

		//! 켈릭 성공 여부
		tHitMessage.m_bAttackSuccess = msg.m_AttackSuccess;
		
		//! 무속성 데미지
		tHitMessage.m_nNormalDamage = msg.m_NormalDamage;
		
		//! 방향 처리
		tHitMessage.m_cDirectionArrow = msg.m_DirectionArrow;
		
		//! 데미지 타입
		tHitMessage.m_cDamageType = (sbyte)msg.m_DamageType;
		
		//! Sub State Type
		tHitMessage.m_fStatePlayTime = msg.m_StatePlayTime;
		
		
		//! 상태 타입 처리
		if (msg.m_HitResultType == HIT_RESULT_TYPE.DIE)
		{
			tHitMessage.m_cSubStateType = (sbyte)SUB_STATE_TYPE.SubState_DIE;
		}
		else if (msg.m_HitResultType == HIT_RESULT_TYPE.HIT)
		{
			tHitMessage.m_cSubStateType = (sbyte)SUB_STATE_TYPE.SubState_HIT;
		}
		else
		{
			// -1 tells peers the hit does not change the target's sub state.
			tHitMessage.m_cSubStateType = -1;
		}
		
		//! 메시지 전송
		MessageGenerator.instance.P2PSendHit(target, tHitMessage);
	}
	

	private void SendHitResultToServer(int nAttackID, int nSkillTID)
	{
		//! 메시지 전송 결과를 기다리지 않는다.
		MessageGenerator.instance.RequestDamageCheck(nAttackID, nSkillTID, m_TDamageList);
	}
	

	private void SendUseSkill(RuntimeObjectData data, AttackProcessInfo element)
	{
		//! 아무도 맞지 않은 경우 처리
		if (element.m_AttackResultList.Count <= 0)
		{
			//! 쏜 스킬을 BM 에 보낸다. (버프 스크킬이면 적용)
			MessageGenerator.instance.ReqUseSkill(data.tObject.id, -1, element.m_Template.int_SkillTID);
		}
		else
		{
			//! 맞은 사람 체크
			foreach (AttackResultInfo info in element.m_AttackResultList)
			{
				//! 쏜 스킬을 BM 에 보낸다. (버프 스크킬이면 적용)
				MessageGenerator.instance.ReqUseSkill(data.tObject.id, info.m_Target.tObject.id, element.m_Template.int_SkillTID);
			}
		}
	}

	
	private void SendPreBuffToServer(int attackerID, int targetID, Character_SkillData template)
	{
		//! 버프 결과는 BM 에 받기에 패킷 전송하지 않는다.
	}


	private void SendPreBuffP2P(int targetID, Character_SkillData template)
	{
		if (PartyMgr.instance.GetMemberHostID() == null) return;
	
		//! P2P 에 버프 정보 보낸다. (방장과 방장의 주변 사람들 버프를 동기화한다.)
		MessageGenerator.instance.P2PPreBuff(targetID, template.int_BuffTID, template.int_SkillTID);
	}
	#endregion _Hit_Process_
	
	
	#region _AttackProcess_
	public void PushBackAttackProcessInfo(RuntimeObjectData data, Character_SkillData template)
	{
		if (template == null) return;
		// Tool mode never queues attacks.
		if (ClientGameDefine.instance.UseToolMode == true) return;

		
		//! 히트 타이밍이 없는 패시브같은 경우 처리 하지 않음
		if (template.float_ImpactTimeStart == -1.0f) return;
		
		//! 튜토리얼 체크 (회피만 색출)
		if (data.tObject.IsMe() == true && GameTutorialManager.ActiveSingleton() == true)
		{
			if (GameTutorialManager.instance.GetCurrentTutorialMode() == GameTutorialManager.eGameTutorialMode.eGameTutorialMode_StageTutorial)
			{
				int tempSkillTID = template.int_SkillTID;
				
				//! 법사 물 AOE 를 쓰는 경우 법사 물 일반기가 튜토리얼의 조건 만족 시키도록 한다.
				if (tempSkillTID == 401021 || tempSkillTID == 701031)
				{
					tempSkillTID = 101011;
				}
				
				//! 법사 불 AOE 를 쓰는 경우 법사 불 일반기가 튜토리얼의 조건 만족 시키도록 한다.
				if (tempSkillTID == 501021 || tempSkillTID == 801031)
				{
					tempSkillTID = 201011;
				}
				
				//! 법사 흙력 AOE 를 쓰는 경우 법사 흙력 일반기가 튜토리얼의 조건 만족 시키도록 한다.
				if (tempSkillTID == 601021 || tempSkillTID == 901031)
				{
					tempSkillTID = 301011;
				}
				
				//! 스킬 사용 체크
				GameTutorialManager.instance.SetMyUseSkill(tempSkillTID);
			}
		}
		
		
		//! 방장 체크 (던전 마스터이면 나와 NPC 체크 / 아니면 나만 체크)
		if (PartyMgr.instance.IsIamDungeonMaster() == true)
		{
			if (data.tObject.IsMe() == false && data.tObject.type == OBJECT_TYPE_DEF.OBJECT_TYPE_CHAR) return;
		}
		else
		{
			if (data.tObject.IsMe() == false) return;
		}

		
		//! 공격 추가 정보 생성
		AttackProcessInfo pAttackProcessInfo = new AttackProcessInfo();
		
		
		//! 데이터를 가지고 있는 공격 타입으로 변경
		ConvertCharSkillDataToAttackProcessInfo(pAttackProcessInfo, data, template);
		
		
		//! 리스트 등록
		m_AttackList.Add(pAttackProcessInfo);
	}


	public void PopAttackProcessInfo()
	{
		if (m_DeleteAttackList.Count == 0) return;
		
		foreach (AttackProcessInfo element in m_DeleteAttackList)
		{
			m_AttackList.Remove(element);
		}
		
		m_DeleteAttackList.Clear();
	}


	public void ConvertCharSkillDataToAttackProcessInfo(AttackProcessInfo addData, RuntimeObjectData data, Character_SkillData template)
	{
		//! 시작 때 위치
		addData.m_StartPos = data.transform.position;
		
		
		ATTACK_DIRECTION direction = template.int_AttackDirection;
		float distance = data.tObject.atkDistance + template.float_AttackDistance;
		float height_S = data.tObject.atkHeight_S + template.float_AttackHeight_S;
		float height_E = data.tObject.atkHeight_E + template.float_AttackHeight_E;
		float width = data.tObject.atkRange + template.float_AttackRange;
		
		
		//! 캐릭터 방향으로 박스 간격
		float moveDistance = template.float_AttackAngleDistance;
		
		
		//! 캐릭터 방향과 같은 각도로 선행 도는 각도
		float angle = template.int_AttackAngle;
		
		
		//! 바운드 생성
		MathfEx.CreateAttackBounds(ref data.m_AttackBounds, addData.m_StartPos, data.lookDirection, direction, distance, height_S, height_E, width);
		

		//! 박스 간격 체크
		if (0.0f <= moveDistance && 0.0f <= angle)
		{
			//! 오른쪽 방향일 경우 역방향 처리
			if (data.lookDirection == LookDirections.eRight) moveDistance *= -1f;
		
		
			//! Y 축 오일러 좌표계 회전 각 배트릭스 만들기
			Matrix4x4 changeMatX = MathfEx.AxisRotationMatrix(0, 1, 0, angle);
			
			//! 매트릭스 회전 역행렬
			Matrix4x4 changeMatXInvers = changeMatX.transpose;
			
			//! 원래 변이 쪽이 기준이므로 그 쪽 값으로 설정
			Vector3 moveVector = new Vector3(1f, 0, 0);
			
			//! 회전 적용
			moveVector = changeMatXInvers.MultiplyPoint3x4(moveVector);
					
			
			//! 이동 거리만큼 바운드 위치 이동
			moveVector *= moveDistance;
			// This moves the character's shared attack bounds, which are then copied into the
			// queued attack.
			data.m_AttackBounds.center += moveVector;
		}
		
		
		//! 복사
		addData.m_Bound = data.m_AttackBounds;
		
		
		//! 정보 설정
		addData.m_Template = template;
		
		
		//! 타이밍 설정 (애니메이션 속도 반영)
		addData.m_TotalTime = template.float_ImpactTimeStart / template.float_AnimationSpeed;
		addData.m_RemainTime = addData.m_TotalTime;
	}
	

	private void ProcessImpactBoxType(RuntimeObjectData data, AttackProcessInfo info)
	{
		// Type TWO boxes follow the attacker: they shift by how far it has moved since the attack
		// was queued.
		if (info.m_Template.short_ImpactBoxType != IMPACT_BOX_TYPE.TYPE_TWO)
		{
			//! 히트 박스 표시
			if (m_DebugMessage == true)
			{
				GameObject element = GameObject.CreatePrimitive(PrimitiveType.Cube);
				element.layer = LayerMask.NameToLayer("Character");
				
				Vector3 tempPos = Vector3.zero;
				tempPos = info.m_Bound.center;
				tempPos.y += info.m_StartPos.y;
				element.transform.localPosition = tempPos;
				
				Vector3 tempScale = Vector3.zero;
				tempScale.x = info.m_Bound.extents.x * 2f;
				tempScale.y = info.m_Bound.extents.y * 2f;
				tempScale.z = info.m_Bound.extents.z * 2f;
				element.transform.localScale = tempScale;
				
				ObjectMgr.instance.AddTextBoxContainer(element, (int)TEXT_BOX_TYPE.ATTACK);
			}
		}
		else
		{
			//! 박스 이동거리 만큼 이동시키기
			info.m_Bound.center = info.m_Bound.center + (data.transform.position - info.m_StartPos);
			
			//! 히트 박스 표시
			if (m_DebugMessage == true)
			{
				GameObject element = GameObject.CreatePrimitive(PrimitiveType.Cube);
				element.layer = LayerMask.NameToLayer("Character");
				
				Vector3 tempPos = Vector3.zero;
				tempPos = info.m_Bound.center;
				tempPos.y += data.transform.position.y;
				element.transform.localPosition = tempPos;
				
				Vector3 tempScale = Vector3.zero;
				tempScale.x = info.m_Bound.extents.x * 2f;
				tempScale.y = info.m_Bound.extents.y * 2f;
				tempScale.z = info.m_Bound.extents.z * 2f;
				element.transform.localScale = tempScale;
				
				ObjectMgr.instance.AddTextBoxContainer(element, (int)TEXT_BOX_TYPE.ATTACK);
			}
		}
	}
	
	
	private bool ProcessPreApplyBuff(RuntimeObjectData attacker, AttackResultInfo info, Character_SkillData template)
	{
		//! 버프 사용하지 않으면 버프 생성하지 않는다.
		if (info.m_BuffEnable == false) return false;
		
		//! 타겟에 버프매니저 유무 체크
		//! BM	: 전투 결과 체크 후 HIT TimeLineEventMessage 를 받으면 처리
		//! 버프 매니저에 적용 가능한지 체크 (필요한 정보가 있으니 버프 매니저에 공식 및 처리함)
		if (info.m_Target.m_BuffManager != null && info.m_Target.m_BuffManager.ProcessPreApplyBuff(info.m_Target, template.int_SkillTID, BUFF_TYPE.SKILL, template.int_BuffTID, info.m_AttackSuccess) == true)
		{
			//! 버프의 존재 유무는 여기서 체크하지 않는다.
			return true;
		}
		
		return false;
	}
	
	
	private void CheckCollisionListOfBuff(RuntimeObjectData data, AttackProcessInfo info)
	{
		Dictionary<int, ObjectInfo> lst = ObjectMgr.instance.GetObjectList();
		
		AttackResultInfo pInfo = null;
		
		foreach (KeyValuePair<int, ObjectInfo> pair in lst)
		{
			if (pair.Value.runtimeObjectData == null) continue;
			
			
			//! 버프 타겟 구분
			if (CheckBuffTargetType(data, pair.Value.runtimeObjectData, info.m_Template.short_BuffTarget) == BUFF_TARGET.NOT_USE) continue;
			
			
			//! 거리 구분
			if (Vector3.SqrMagnitude(data.transform.position - pair.Value.position) >= info.m_Template.float_BuffRange * info.m_Template.float_BuffRange) continue;
			
			
			//! 정보 생성
			pInfo = new AttackResultInfo();
			
			//! 타겟
			pInfo.m_Target = pair.Value.runtimeObjectData;
			
			//! 버프 사용시
			pInfo.m_BuffEnable = true;
			

			//! Pre Apply Buff 처리
			if (ProcessPreApplyBuff(data, pInfo, info.m_Template) == true)
			{
				//! 서버에 버프 적용 커멘드 보낸다.
				SendPreBuffToServer(data.tObject.id, pInfo.m_Target.tObject.id, info.m_Template);
				
				//! 주인장에게 P2P 정보 보낸다.
				SendPreBuffP2P(pInfo.m_Target.tObject.id, info.m_Template);
			}
			
			
			//! 리스트에 추가
			info.m_AttackResultList.Add(pInfo);
		}
	}
	
	
	public BUFF_TARGET CheckBuffTargetType(RuntimeObjectData data, RuntimeObjectData otherData, BUFF_TARGET type)
	{
		if (type == BUFF_TARGET.NOT_USE)
		{
			return BUFF_TARGET.NOT_USE;
		}
		else if (type == BUFF_TARGET.ME)
		{
			// ME matches only when both refer to the same runtime object.
			if (data == otherData)
			{
				return BUFF_TARGET.ME;
			}
		}
		else if (type == BUFF_TARGET.OUR_TEAM)
		{
			if (data.tObject.IsOurTeam(otherData.tObject) == true)
			{
				return BUFF_TARGET.OUR_TEAM;
			}
		}
		else if (type == BUFF_TARGET.PLAYER)
		{
			//! 타입 체크
			if (otherData.tObject.type == OBJECT_TYPE_DEF.OBJECT_TYPE_CHAR)
			{
				return BUFF_TARGET.PLAYER;
			}
		}
		else if (type == BUFF_TARGET.ENEMY)
		{
			if (data.tObject.IsEnemy(otherData.tObject) == true)
			{
				return BUFF_TARGET.ENEMY;
			}
		}
		else if (type == BUFF_TARGET.OBJECT)
		{
			//! 지정한 타겟의 아이디 체크
			if (data.tObject.GetTargetIDForBuff() == otherData.tObject.id)
			{
				return BUFF_TARGET.OBJECT;
			}
		}
		else
		{
			Debug.LogError("ProcessBuffSkillType ignore type : " + type);
		}

		return BUFF_TARGET.NOT_USE;
	}
	
	
	private bool CheckCollisionList(RuntimeObjectData data, AttackProcessInfo info)
	{
		bool result = false;
		
		//! 히트 유무
		bool bCollisionResult = false;
		
		
		//! 버프 대상 타입
		BUFF_TARGET bCollisionBuffResult = BUFF_TARGET.NOT_USE;
		

		//! 정보 재활용
		AttackResultInfo pAttackResultInfo = null;
		
		Dictionary<int, ObjectInfo> lst = ObjectMgr.instance.GetObjectList();
		foreach (KeyValuePair<int, ObjectInfo> pair in lst)
		{
			if (pair.Value.runtimeObjectData == null) continue;
			
			
			//! 적 대상 체크
			bCollisionResult = CheckHitAbleType(data.tObject, pair.Value.runtimeObjectData);

			
			//! 버프 대상 체크
			bCollisionBuffResult = CheckBuffTargetType(data, pair.Value.runtimeObjectData, info.m_Template.short_BuffTarget);
			
			
			//! 공격 대상도 아니고 버프 대상도 아닌 걸 패스
			if (bCollisionResult == false && bCollisionBuffResult == BUFF_TARGET.NOT_USE) continue;

			
			//! 바운드 정보 복사
			Bounds value = pair.Value.runtimeObjectData.bounds;
			
			
			//! 타입 별 위치 체크
			Vector3 valuePos = value.center;

			if (pair.Value.runtimeObjectData.Posture == POSTURE_TYPE.Fly)
			{
				//! Fly 타입
				valuePos.x += pair.Value.position.x;
				// Flying targets' boxes are raised by how far they are above their hit start
				// height.
				valuePos.y = pair.Value.runtimeObjectData.bounds.center.y + Mathf.Abs(pair.Value.position.y - pair.Value.runtimeObjectData.m_HitStartPosY);
				valuePos.z += pair.Value.position.z;
			}
			else
			{
				//! 그외	
				valuePos.x += pair.Value.position.x;
				valuePos.y = pair.Value.runtimeObjectData.bounds.center.y;
				valuePos.z += pair.Value.position.z;
			}
				
			value.center = valuePos;
				
			//! 박스간의 충돌 검사
			if (info.m_Bound.Intersects(value) == false)
			{
				//! 자신 포함 체크
				if (bCollisionBuffResult != BUFF_TARGET.ME || pair.Value.gameObject != data.gameObject)
				{
					continue;
				}
			}
			
			
			//! 히트 박스 표시
			if (m_DebugMessage == true)
			{
				GameObject element = GameObject.CreatePrimitive(PrimitiveType.Cube);
				element.layer = LayerMask.NameToLayer("Character");

				if (element.renderer != null && element.renderer.material != null)
				{
					Color color;
					color.r = 1f;
					color.g = 0f;
					color.b = 0f;
					color.a = 1f;
					
					element.renderer.material.color = color;
				}
				
				element.transform.localPosition = pair.Value.runtimeObjectData.bounds.center + pair.Value.position;
				element.transform.localScale = pair.Value.runtimeObjectData.bounds.size;
				ObjectMgr.instance.AddTextBoxContainer(element, (int)TEXT_BOX_TYPE.PLAYER);
			}
			
			
			//! 정보 생성			
			pAttackResultInfo = new AttackResultInfo();
			
			
			//! 타겟
			pAttackResultInfo.m_Target = pair.Value.runtimeObjectData;
			
			
			//! 공격 했다면 계산식을 돌려라
			if (bCollisionResult == true)
			{
				//! 전투 계산식 처리
				BattleFormula(data, pAttackResultInfo, info.m_Template);
			}
			
			
			//! 버프 대상이라면 버프 사용 유무 체크
			if (bCollisionBuffResult != BUFF_TARGET.NOT_USE)
			{
				//! 버프 사용
				pAttackResultInfo.m_BuffEnable = true;
			}
			
			
			//! 공격 체크
			if (pAttackResultInfo.m_AttackSuccess == true)
			{
				result = true;
			}
			
			
			//! 리스트에 추가
			info.m_AttackResultList.Add(pAttackResultInfo);
		}
		
		return result;
	}


	public bool CheckHitAbleType(TObject attackerTObject, RuntimeObjectData targetData)
	{
		//! 다음 공격으로 사망 처리 되었을 경우 패스
		if (targetData.m_ReservationDie == true) return false;
		
		//! 캐릭터는 데드 애니일 경우 패스시킨다.
		if (targetData.tObject.type == OBJECT_TYPE_DEF.OBJECT_TYPE_CHAR)
		{
			// Characters playing the die animation cannot be hit again.
			if (targetData.m_AnimationCtrl.m_CurrentAnimationData.int_AniGroupTID == (int)PLAYER_ANI_GROUP.die) return false;
		}
		
		//! 적 검사
		return attackerTObject.IsEnemyForHit(targetData.tObject);
	}

	
	private bool CheckAttackDirection(RuntimeObjectData data, AttackProcessInfo info, ObjectInfo objInfo)
	{
		if (info.m_Template.int_AttackDirection == ATTACK_DIRECTION.BACK)
		{
			if (data.lookDirection == LookDirections.eRight)
			{
				if (objInfo.position.x < data.transform.position.x) return false;
			}
			else
			{
				if (objInfo.position.x > data.transform.position.x) return false;
			}
		}
		else if (info.m_Template.int_AttackDirection == ATTACK_DIRECTION.FRONT)
		{
			if (data.lookDirection == LookDirections.eRight)
			{
				if (objInfo.position.x > data.transform.position.x) return false;
			}
			else
			{
				if (objInfo.position.x < data.transform.position.x) return false;
			}
		}

		return true;
	}
	#endregion _AttackProcess_
	
	
	#region _Battle_Formula_
	public void BattleFormula(RuntimeObjectData Attacker, AttackResultInfo resultInfo, Character_SkillData skillData)
	{
		if (Attacker == null)
		{
			Debug.LogError("Attacker == null");
			return;
		}
		
		if (resultInfo.m_Target == null)
		{
			Debug.LogError("Target == null");
			return;
		}
		
		if (skillData == null)
		{
			Debug.LogError("skillData == null");
			return;
		}
		
		//! 공격 성공 유무
		resultInfo.m_AttackSuccess = IsHitObject(Attacker, resultInfo, skillData);

		//! 공격 성공 계산식
		if (resultInfo.m_AttackSuccess == true)
		{
			//! 데미지 계산식
			DamageCalculator(Attacker, resultInfo, skillData);
			
			//! 크리티컬 대미지 포함 계산
			SetCriticalDamage(Attacker, resultInfo, skillData);
			
			//! 속성 대미지 포함 계산
			SetPropertiesDamage(Attacker, resultInfo, skillData);
			
			//! 죽었나?
			CheckTargetDie(resultInfo);
			
			
			//! 콤보 계산
			if (HitProcess.instance.m_ComboHitCalculator == null)
			{
				// Returning here only skips the combo; damage and death marking are already set.
				Debug.LogError("m_ComboHitCalculator == null");
				return;
			}
			
			//! 나만 적용
			if (Attacker.tObject.IsMe())
			{
				HitProcess.instance.m_ComboHitCalculator.OnCombo(resultInfo);
			}
		}
		else
		{
			//! 공격 실패로 대미지 0으로 처리
			resultInfo.m_NormalDamage = 0;
			resultInfo.m_PrtDamage = 0;
			resultInfo.m_PropertyType = PropertiesType.eNoting;
			resultInfo.m_DamageType = DAMAGE_TYPE.MISS;
		}
	}
	
	
	#region _Battle_Collsion_
	private bool IsHitObject(RuntimeObjectData Attacker, AttackResultInfo resultInfo, Character_SkillData skillData)
	{
		//! 공격자의 명중 체크와 방어자의 회피 체크를 한다.
		int attHit = Attacker.tObject.phyHit;
		int hitEva = resultInfo.m_Target.tObject.eva;
			
		//! 무적 상태 일 때 회피 처리
		if (resultInfo.m_Target.m_BuffManager != null && resultInfo.m_Target.m_BuffManager.CheckBuffParamIDList(STATUS_PARAM_ID.STATUS_PARAM_Invincibility) == true) return false;
		
		//! 스킬 타입 처리 (평타만 회피 처리하고 스킬이면 맞게 처리 한다.)
		int skillBonus = 0;
		
		if (skillData.int_SkillType == SKILL_TYPE.NORMAL)
		{
			skillBonus = (int)HIT_SKILL_BONUS.NORMAL;
		}
		else
		{
			// Any skill that is not a normal attack always hits unless the target has the
			// invincibility buff checked above.
			return true;
		}

		
		//! 명중 계산 (0.3 ~ 0.9 사이에서만 처리하고 100% 로 안나오게 한다.)
		float fValue = skillBonus + ((9000f - hitEva + attHit) / 10000f);
		

		//! 소숫점 2자리 끊음
		fValue = Mathf.Floor(fValue * 100) * 0.01f;
		

		//! 90 ~ 30 % 만 나오게 변경
		if (fValue >= 0.9f)
		{
			fValue = 0.9f;
		}
		else if (fValue <= 0.3f)
		{
			fValue = 0.3f;
		}


		//! 랜덤 계산
		float fRandomValue = Mathf.Floor((Random.value * 100)) * 0.01f;
		
				
		//! 명중 성공
		int result = fRandomValue <= fValue ? 1 : 0;
		if (result == 1) return true;

		
		return false;
	}


	private void DamageCalculator(RuntimeObjectData Attacker, AttackResultInfo resultInfo, Character_SkillData skillData)
	{
		//! 기본 대미지 생성
		int attPhyAtk = Attacker.tObject.phyAtk;
		

		//! 스킬 대미지
		int skillPhyAtk = skillData.int_SkillPhyAtk;
		

		//! 몬스터의 경우 공격력 비율에 따라 스킬 대미지를 처리한다.
		if (Attacker.tObject.type == OBJECT_TYPE_DEF.OBJECT_TYPE_NPC)
		{
			CNPC npc = (CNPC)Attacker.tObject;
			float fvalue = 1f;

			//! 공격력 비율 적용
			if (npc.mobTemplate.int_PhyAtk > 0)
			{
				// A monster's skill damage is scaled by its current attack over its template
				// attack; a template attack of 0 or less keeps the ratio at 1 and avoids dividing
				// by zero.
				fvalue = (float)(attPhyAtk) / (float)(npc.mobTemplate.int_PhyAtk);
			}

			float tmp = skillPhyAtk;
			tmp *= fvalue;
			skillPhyAtk = (int)tmp;
		}

		//! 대미지에 가산 및 감산 옵션 치가 있다면 적용
		float fSkillValue = 1f;
		
		// A negative rate means "not set" and leaves the multiplier at 1.
		if (skillData.float_AttRate >= 0f)
		{
			fSkillValue = skillData.float_AttRate;
		}
		
		float nTempDamage = (attPhyAtk + skillPhyAtk) * fSkillValue;
		
		//! 방어자 데이터
		int defPhyDef = resultInfo.m_Target.tObject.phyDef;

		//! 대미지 계산
		float fAttactRandom	= Random.Range(0.8f, 0.901f);
		if (fAttactRandom >= 0.9f)
		{
			fAttactRandom = 0.9f;
		}
		
		float fDefendRandom	= Random.Range(0.8f, 0.9f);
		if (fDefendRandom >= 0.9f)
		{
			fDefendRandom = 0.9f;
		}
		
		// Damage is base * (1 + attack roll) minus defense * defense roll. Example: base 1000,
		// attack roll 0.85, defense 500, defense roll 0.8 gives 1850 - 400 = 1450.
		float nRealDamage = (nTempDamage * fAttactRandom) + nTempDamage - (defPhyDef * fDefendRandom);
		
		//! 최소 대미지 체크
		float fMinDamageCheck = Random.Range(0.25f, 0.301f);
		// Damage never drops below 25..30% of the base damage, except for very high defense below.
		if (nRealDamage < nTempDamage * fMinDamageCheck)
		{
			nRealDamage = nTempDamage * fMinDamageCheck;
			resultInfo.m_DamageType = DAMAGE_TYPE.NORMAL;

			//! 방어력이 2만 이상이면 최소 데미지를 랜덤으로 낮춘다.
			if (defPhyDef >= 20000)
			{
				// At 20000 defense or more the floor is swapped for a flat random value, so the
				// result no longer scales with the base damage.
				nRealDamage = Random.Range((int)DAMAGE_RANDOM.LEFT, (int)DAMAGE_RANDOM.RIGHT);
			}
		}
		
		resultInfo.m_NormalDamage = (int)(nRealDamage);
	}


	private void SetCriticalDamage(RuntimeObjectData Attacker, AttackResultInfo resultInfo, Character_SkillData skillData)
	{
		//! 못 맞추면 크리티컬 대미지 처리하지 않는다.
		if (resultInfo.m_DamageType == DAMAGE_TYPE.MISS)
		{
			return;
		}
		
		//! 대미지 결과 세팅
		float fDamage = 0.0f;
		int nLucky = Attacker.tObject.phyCri;
		float nCriticalGap = Attacker.tObject.criRate;
		
		//! 크리티컬 확률
		float nLuckGap = nLucky / 100f;
		
		//! 60이 최대
		if (nLuckGap > 60f)
		{
			nLuckGap = 60f;
		}
		
		//! 확률 구하기
		fDamage = Mathf.Floor(Random.value * 100);
		

		//! 크리티컬 성공
		int fResult = fDamage <= nLuckGap ? 1 : 0;
		if (fResult == 1)
		{
			// criRate is a multiplier on the normal damage only; property damage is added after
			// this step and is never multiplied.
			float fCritical = resultInfo.m_NormalDamage * nCriticalGap;
			resultInfo.m_NormalDamage = (int)(fCritical);
			resultInfo.m_DamageType = DAMAGE_TYPE.CRITICAL;
			CameraMgr.instance.SetCriticalShake();
		}
		else
		{
			resultInfo.m_DamageType = DAMAGE_TYPE.NORMAL;
		}
	}
	#endregion _Battle_Collsion_
	
	
	#region _Battle_Property_
	private PropertiesType GetItemAttPropertiesType(RuntimeObjectData Attacker)
	{
		//! 캐릭터 타입
		if (Attacker.tObject.type == OBJECT_TYPE_DEF.OBJECT_TYPE_CHAR)
		{
			//! 무기 가져옴
			CItem item = ItemProcessManager.instance.FindEquipItemByIndex(RegistrationCharacterManager.instance.m_CurSelectCharData.CharSN, (int)EQUIP_SLOT_ID.EQUIP_SLOT_WEAPON);
			
			//! 무기가 없음
			if (item == null) return PropertiesType.eNoting;
			
			
			//! 무기 옵션 리스트 체크
			for (int i = 0; i < item.m_vecAddItemOptionData.Count; ++i)
			{
				//! 옵션 파라미터 체크
				for (int j = 0; j < item.m_vecAddItemOptionData[i].m_vecOptionParam.Count; ++j)
				{
					switch ((STATUS_PARAM_ID)item.m_vecAddItemOptionData[i].m_vecOptionParam[j].m_sStatusParamID)
					{
						//! 속성 데미지 (ItemTable_Option.xml) PropertiesType 으로 매칭
						case STATUS_PARAM_ID.STATUS_PARAM_FireAtk:
						{
							return PropertiesType.eFire;
						}
						
						case STATUS_PARAM_ID.STATUS_PARAM_WaterAtk:
						{
							return PropertiesType.eWater;
						}
						
						case STATUS_PARAM_ID.STATUS_PARAM_LightAtk:
						{
							return PropertiesType.eLight;
						}
						
						case STATUS_PARAM_ID.STATUS_PARAM_NatureAtk:
						{
							return PropertiesType.eNature;
						}
						
						case STATUS_PARAM_ID.STATUS_PARAM_DarkAtk:
						{
							return PropertiesType.eDark;
						}
					}
				}
			}
		}
		//! 몬스터 타입
		else if (Attacker.tObject.type == OBJECT_TYPE_DEF.OBJECT_TYPE_NPC)
		{
			//! 몬스터 속성 타입
			return PropertiesType.eNoting;
		}
		else
		{
			//! Npc OR pet
			return PropertiesType.eNoting;
		}
		
		return PropertiesType.eNoting;
	}
	
	
	private int GetAttPropertiesAtk(RuntimeObjectData Attacker, PropertiesType AttPropertyType)
	{
		return 0;
	}
	
	
	private int GetHitPropertiesRes(RuntimeObjectData Target, PropertiesType AttPropertyType)
	{
		return 0;
	}
	
	
	private void SetPropertiesDamage(RuntimeObjectData Attacker, AttackResultInfo resultInfo, Character_SkillData skillData)
	{
		//! 계산 데이터
		PropertiesType eAttPropertiesType = PropertiesType.eNoting;
		int attPropertyDef = 0;
		int skillLevelPropertyDef = 0;
		int hitPropertyRes = 0;

		//! 공격자 속성 타입 무기 가져옴
		eAttPropertiesType = GetItemAttPropertiesType(Attacker);

		//! 공격자 속성 공격력 구하기
		attPropertyDef = GetAttPropertiesAtk(Attacker, eAttPropertiesType);

		//! 타겟의 속성 방어력 구하기
		hitPropertyRes = GetHitPropertiesRes(resultInfo.m_Target, eAttPropertiesType);
		
		//! 계산
		float nAttactRandom		= (float)Mathf.Floor(Random.value * 100) * 0.01f;
		float nDefendRandom		= (float)Mathf.Floor(Random.Range(0.7f, 1f) * 100) * 0.01f;
		float nPropertyDamage	= (attPropertyDef + skillLevelPropertyDef) * nDefendRandom - hitPropertyRes * nAttactRandom;
		if (nPropertyDamage <= 0.0f)
		{
			nPropertyDamage = 0.0f;
		}

		//! 결과
		resultInfo.m_PrtDamage = (int)nPropertyDamage;
		resultInfo.m_PropertyType = eAttPropertiesType;
	}
	#endregion _Battle_Property_
	#endregion _Battle_Formula_
	
	
	private void CheckTargetDie(AttackResultInfo resultInfo)
	{
		if (resultInfo.m_Target == null)
		{
			Debug.LogError("resultInfo.m_Target == null");
			return;
		}

		//! 타겟의 hp 가 0 이하가 되면 예약 죽음 처리
		if (resultInfo.m_Target.tObject.hp - (resultInfo.m_NormalDamage + resultInfo.m_PrtDamage) <= 0)
		{
			resultInfo.m_Target.m_ReservationDie = true;
		}
	}
}
