/*
 * Runs one skill sub-state of the client FSM: a message picks a skill template, the character is
 * turned, timeline events are scheduled, then either a linked bullet or the attack process fires,
 * the attack is sent over the network and peer-to-peer, and animation, effects, sound and cool
 * time start. Three countdown timers (input window start, input window end, remaining play time)
 * are set from the template divided by animation speed, are lowered each frame by
 * ProcessTimeLineEvent, and are extended by pauses. GetEnableSkillInput reads these timers to
 * decide whether combo input is allowed. User input that arrives while a skill runs only queues
 * the next linked skill and does not restart this state. Exit deletes bullets, effects and sounds
 * by their stored keys, resets the timers, and may queue a dash move.
 */
using UnityEngine;

public class SubState_SKILL : SubState_BASE
{
    /// <summary>
    /// Template of the running skill; null until SetCurrentSkillData succeeds, and null again after
    /// Exit.
    /// </summary>
    private Character_SkillData m_CurrentSkillData;

	/// <summary>
	/// Countdowns in seconds, with -1 meaning unset; for example a template input start of 0.4 at
	/// animation speed 2 becomes 0.2.
	/// </summary>
	private float m_AnimationPlayRemainTime = -1.0f;
	private float m_InputAbleTime_Start = -1.0f;
	private float m_InputAbleTime_End = -1.0f;
	
	/// <summary>
	/// While this is false, ProecssSkillInput rejects HITANDNEXT input.
	/// </summary>
	private bool m_PrevAttackSuccess;

    /// <summary>
    /// Key returned by CharacterBulletManager.PlayBullet; -1 when no bullet is held.
    /// </summary>
    private int m_CurrentBulletID = -1;
    
    /// <summary>
    /// One key per template effect or sound column (01 to 03); -1 means nothing is playing in that
    /// column.
    /// </summary>
    private int[] m_EffectKeyID = new int[3]{-1,-1,-1};
    private int[] m_SoundKeyID = new int[3]{-1,-1,-1};
    /// <summary>
    /// True after a Sky_Attack skill raised the character to height 7.4; cleared when a later
    /// non-sky skill puts it back at 5.4.
    /// </summary>
    bool Attack_Type;
    public SubState_SKILL()
    {
		
    }
	public override void OnDestroy()
	{
		base.OnDestroy ();
		m_CurrentSkillData = null;	
		m_EffectKeyID = null;
		m_SoundKeyID = null;
	}
    public override bool Enter(RuntimeObjectData data,ClientFsmManager manager,ClientFsmMessage msg)
    {
		if(m_DebugMessage)
		{
			Util.DebugLog("Enter_SubState_SKILL");
		}
		// Cleared on every entry so a hit from the previous state cannot unlock a HITANDNEXT link.
		m_PrevAttackSuccess = false;
        if (UpdateState(data,manager,msg) == false)
        {
            Debug.LogError("Enter_SubState_SKILL : UpdateState(data, manager, msg)");
            return false;
        }
		return true;
    }
    
    public override bool UpdateState(RuntimeObjectData data, ClientFsmManager manager, ClientFsmMessage msg)
    {
		if(m_DebugMessage)
		{
			Util.DebugLog("Update_SubState_SKILL");
		}
		SetStateMessage(data,msg);

        GameObject control_ball = null;
        AutoAttack autoAttack = null;
        // Facing is set only for the local player, and only when no skill is loaded yet or the
        // loaded one has a sequence number above 0.
        if (data.tObject.IsMe()==true)
        {
            autoAttack = (AutoAttack)gameObject.GetComponent("AutoAttack");
            if (m_CurrentSkillData == null ||m_CurrentSkillData.int_SequenceNum > 0)
            {
                if(autoAttack.Auto_Attack_Falg == 1)
                {
                  
                        // Example: target x 5 and character x 3 give 2, so the direction is eLeft;
                        // a difference of 0 or less gives eRight.
                        float move_value = data.TargetPos.x - (data.transform.localPosition.x );
                        if (move_value > 0 )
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
                    // With the stick at x 0 or no stick object, the direction stays unchanged.
                    control_ball = GameObject.Find("ControlStickBallObject");
                    if (control_ball != null && control_ball.transform.localPosition.x < 0)
                    {
                        data.lookDirection = LookDirections.eLeft;
                    }
                    else if (control_ball != null && control_ball.transform.localPosition.x > 0)
                    {
                        data.lookDirection = LookDirections.eRight;
                    }
                }
            }
        }
		// False here also covers user input during a running skill, which only queues the next
		// skill, so nothing below fires again.
		if(ProecssSkillInput(data,manager,msg) == false)
		{
			return false;
		}
        // Facing is applied again after the new template is loaded; control_ball is only looked up
        // in the first block, so if that block was skipped the stick branch leaves the direction
        // as it was.
        if (data.tObject.IsMe() == true)
        {
            // 자동 공격이면
            if(autoAttack.Auto_Attack_Falg==1)
            {

                    float move_value = data.TargetPos.x - (data.transform.localPosition.x );
                    if (move_value > 0 )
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
                if (control_ball != null && control_ball.transform.localPosition.x < 0)
                {
                    data.lookDirection = LookDirections.eLeft;
                }
                else if (control_ball != null && control_ball.transform.localPosition.x > 0)
                {
                    data.lookDirection = LookDirections.eRight;
                }
              
            }
        }
		AddTimeLineAniEvent(data,m_CurrentSkillData,0.0f,m_AnimationPlayRemainTime);
		AddAniDelayTimeLineEvent(m_CurrentSkillData);
        bool play_linked_bullet_flag = false;
        // With a bullet template set but no linked bullet list, neither the bullet nor the attack
        // process runs.
        if (m_CurrentSkillData.int_BulletTID != -1)
        {
            if (data.m_LinkedBulletList != null)
            {
                Vector3 new_pos = data.gameObject.transform.localPosition;
                m_CurrentBulletID = CharacterBulletManager.instance.PlayBullet(m_CurrentSkillData.int_BulletTID, data, data.m_LinkedBulletList, new_pos, Quaternion.identity, Vector3.one);
                play_linked_bullet_flag = true;
                
            }
        }
        else
        {

            data.m_AttackProcess.PushBackAttackProcessInfo(data, m_CurrentSkillData);
            data.m_AttackProcess.Process(data, data.m_ClientFsmManager);
        }
        MessageGenerator.instance.RequestAttack(data.tObject,m_CurrentSkillData);

        MessageGenerator.instance.P2PSendSkill(data, msg, m_CurrentSkillData);


        if (m_CurrentSkillData.int_AniGroupTID != -1)
        {
            data.m_AnimationCtrl.PlayAnimation(m_CurrentSkillData.int_AniGroupTID, m_CurrentSkillData.float_AnimationSpeed);

            // Because the flag is false, this key comes from an earlier pass in the same state; it
            // is deleted under whichever creation type it reports.
            if (m_CurrentBulletID != -1 && play_linked_bullet_flag == false)
            {
                if (CharacterBulletManager.instance.GetBulletType(m_CurrentBulletID) == (int)BulletCreatedType.eRunTimeCreated)
                {
                    CharacterBulletManager.instance.DeleteBulletFromType(m_CurrentBulletID, (int)BulletCreatedType.eRunTimeCreated);
                }

                if (CharacterBulletManager.instance.GetBulletType(m_CurrentBulletID) == (int)BulletCreatedType.eLifeTimeCreated)
                {
                    CharacterBulletManager.instance.DeleteBulletFromType(m_CurrentBulletID, (int)BulletCreatedType.eLifeTimeCreated);
                }

            }

            data.m_AnimationGuider.StartGuide(data.m_AnimationCtrl.m_CurrentAnimationData.vec_ScaleFactor, m_CurrentSkillData.vec_AnimationScaleFactor);
        }
        PlaySkillEffectAndSound(data);
		
		m_PrevAttackSuccess = false;
		// Cool time starts on every pass that reaches this point, including skills chained while
		// already in this state.
		SkillDataMgr.instance.StartCoolTime(data,m_CurrentSkillData);
		
		return true;
    }
    public override bool Exit(RuntimeObjectData data)
    {
		if(m_DebugMessage)
		{
			Util.DebugLog("Exit_SubState_SKILL");
		}
		base.Exit(data);

        // The key is deleted under both creation types, since Exit does not check which type it
        // has.
        if (m_CurrentBulletID != -1)
        {
            CharacterBulletManager.instance.DeleteBulletFromType(m_CurrentBulletID, (int)BulletCreatedType.eRunTimeCreated);
            CharacterBulletManager.instance.DeleteBulletFromType(m_CurrentBulletID, (int)BulletCreatedType.eLifeTimeCreated);
        }

        if(m_CurrentSkillData != null)
        {
			 DeletePlayingEffectAndSound();
        }
		
		m_InputAbleTime_Start = -1.0f;
		m_InputAbleTime_End = -1.0f;
		m_AnimationPlayRemainTime = -1.0f;
		m_PrevAttackSuccess = false;

		data.m_AnimationGuider.EndGuide();
		
		// Must run before the template is cleared, because ForceMoveState reads its key TID.
		ForceMoveState(data);

        m_CurrentSkillData = null;

        m_CurrentBulletID = -1;
		InitPlayingEffectAndSound();
        return true;
    }
    /// <summary>
    /// Only for the local player with a held direction, and skipped when the skill key matches all
    /// three avoid TIDs. Otherwise it queues a late dash move in that direction so the character
    /// keeps moving after the skill.
    /// </summary>
    private void ForceMoveState(RuntimeObjectData data)
    {
		if(data.directionType == AngleType.eNone)
		{
			return;
		}
		if(data.tObject.IsMe() == false)
		{
			return;
		}
		CAvatar avatar = data.tObject as CAvatar;
		if(avatar.avatarTemplate.int_Avoid_Down == m_CurrentSkillData.int_KeyTID &&
			avatar.avatarTemplate.int_Avoid_Up == m_CurrentSkillData.int_KeyTID &&
			avatar.avatarTemplate.int_Avoid_Front == m_CurrentSkillData.int_KeyTID )
		{
			return;
		}

		ClientFsmMessage new_msg = new ClientFsmMessage();
		new_msg.m_IsUserInput = true;
		new_msg.m_MoveMethod = MOVE_METHOD.eDirection;
		new_msg.m_MoveType = MOVE_TYPE.Dash;
		new_msg.m_CommandType = COMMAND_TYPE.MOVE;
		data.m_ClientFsmManager.PushLateFsmMessage(data,new_msg);
    }
    public override void SetAniDelayTimeLineEventStart(bool start,Character_SkillData data)
    {
		base.SetAniDelayTimeLineEventStart(start,data);
		
		if(start == true)
		{
			if(data.float_PauseTimeValue > 0.0f)
			{
				// A pause shifts all three timers by the pause scaled to speed; for example a
				// pause of 0.3 at speed 1.5 adds 0.2. The speed comes from the running skill, not
				// from the passed template.
				m_InputAbleTime_Start += (data.float_PauseTimeValue / m_CurrentSkillData.float_AnimationSpeed);
				m_InputAbleTime_End += (data.float_PauseTimeValue / m_CurrentSkillData.float_AnimationSpeed);
				m_AnimationPlayRemainTime += (data.float_PauseTimeValue / m_CurrentSkillData.float_AnimationSpeed);
			}
		}
    }
    public override void ProcessTimeLineEvent(RuntimeObjectData data,float deltaTime, ClientFsmManager manager)
    {
		// Timers are lowered before the delay, animation and next-skill events are processed.
		m_InputAbleTime_Start -= deltaTime;
		m_InputAbleTime_End -= deltaTime;
		m_AnimationPlayRemainTime -= deltaTime;
		
		ProcessDelayAniEvent(data,deltaTime);
		ProcessAniTimeLineEvent(data,deltaTime,manager);
		
		ProecssTimeLineNextEvent(data, deltaTime, manager);
    }
    /// <summary>
    /// User input while a skill is loaded never starts a new skill and always returns false; it may
    /// only queue the next linked skill. Any other message loads the skill named by msg.m_SkillTID.
    /// </summary>
    private bool ProecssSkillInput(RuntimeObjectData data,ClientFsmManager manager, ClientFsmMessage msg)
    {
		if(msg.m_IsUserInput == true && m_CurrentSkillData != null)
		{
			if(m_CurrentSkillData == null)
			{
				return false;
			}
			// Once the input window has closed and a next skill is already queued, further input
			// is ignored.
			if (m_InputAbleTime_End <= 0.0f && m_NextTimeLineEvent != null && m_NextTimeLineEvent.m_SkillTID != -1)
			{
				return false;
			}

			if (m_CurrentSkillData.int_NextLinkType != SKILL_NEXT_LINK_TYPE.HITANDNEXT)
			{
				if (m_CurrentSkillData.int_InputNextSkillTID != -1)
				{
					AddTimeLineNextEvent(data, msg.m_LookDirection, COMMAND_TYPE.SKILL, m_CurrentSkillData.int_InputNextSkillTID, m_AnimationPlayRemainTime);
				}
			}
			else
			{
				if (m_PrevAttackSuccess == false)
				{
					return false;
				}
				// HITANDNEXT queues the link only after a recorded hit; ProcessAttackResult also
				// queues it on a hit.
				AddTimeLineNextEvent(data, msg.m_LookDirection, COMMAND_TYPE.SKILL, m_CurrentSkillData.int_InputNextSkillTID, m_AnimationPlayRemainTime);
			}
			
			return false;
		}
		else
		{
			return SetCurrentSkillData(data,msg,msg.m_SkillTID);
		}
    }
    private bool SetCurrentSkillData(RuntimeObjectData data,ClientFsmMessage msg,int skillTID)
    {
		if(skillTID == -1)
		{
			return false;
		}
		
		Character_SkillData skillData= null;
        skillData = Character_SkillDataManager.instance.GetTemplateData(skillTID);
		
		// The condition check receives the template before it is checked for null.
		if(CheckAttackCondition(data,skillData,msg) == false)
		{
            Debug.LogError("CheckAttackCondition() ");
			return false;
		}
		m_CurrentSkillData = skillData;

        if (m_CurrentSkillData == null)
        {
            Debug.LogError("m_CurrentSkillData == null id : " + skillTID);
            return false;
        }
		
		// Input window bounds in seconds after the start at the current speed.
		m_InputAbleTime_Start = m_CurrentSkillData.float_InputAbleTime_Start / m_CurrentSkillData.float_AnimationSpeed;
		m_InputAbleTime_End = m_CurrentSkillData.float_InputAbleTime_End / m_CurrentSkillData.float_AnimationSpeed;
		
		if(m_NextTimeLineEvent == null)
		{
			m_NextTimeLineEvent = new NextTimeLineEventMessage();
		}
		m_NextTimeLineEvent.Init();
		
		m_AnimationPlayRemainTime = 0.0f;
		
		if(m_CurrentSkillData.int_AniGroupTID != -1)
		{
			m_CurrentAnimationData = data.m_AnimationCtrl.GetAnimationTemplateData().FindAnimationTemplate(m_CurrentSkillData.int_AniGroupTID);
			if(m_CurrentAnimationData == null)
			{
				Debug.LogError("m_CurrentAnimationData == null : " + m_CurrentSkillData.int_AniGroupTID);
				return false;
			}
			
			if(m_CurrentSkillData.int_NextLinkType != SKILL_NEXT_LINK_TYPE.NEXTDELAY)
			{
				// Example: total time 1.2, NextDelayStart 0.3 and speed 1.5 give (1.2 + 0.3) / 1.5
				// = 1.0 second. NEXTDELAY skills start from 0, so they count only the delay.
				m_AnimationPlayRemainTime = m_CurrentAnimationData.float_TotalTime;
            }

            // A non-sky skill after a sky attack puts the character back at height 5.4; two sky
            // attacks in a row keep it at 7.4. Both checks run only when the skill has an
            // animation group.
            if (Attack_Type == true && m_CurrentSkillData.int_NextLinkType != SKILL_NEXT_LINK_TYPE.Sky_Attack && Attack_Type == true)
            {
                this.transform.position = new Vector3(this.transform.position.x, 5.4f, this.transform.position.z);
                Attack_Type = false;
            }
            if (m_CurrentSkillData.int_NextLinkType == SKILL_NEXT_LINK_TYPE.Sky_Attack)
            {
                Attack_Type = true;
                this.transform.position = new Vector3(this.transform.position.x, 7.4f, this.transform.position.z);
            }
		}
		if(m_CurrentSkillData.float_NextDelayStart != -1.0f)
		{
			m_AnimationPlayRemainTime += m_CurrentSkillData.float_NextDelayStart;
		}
		
		m_AnimationPlayRemainTime /= m_CurrentSkillData.float_AnimationSpeed;
		
		if(m_CurrentSkillData.int_NextSkillTID != -1)
		{
			// The automatic follow-up skill is queued to fire when the remaining time runs out.
			AddTimeLineNextEvent(data,data.lookDirection,COMMAND_TYPE.SKILL,m_CurrentSkillData.int_NextSkillTID,m_AnimationPlayRemainTime);
		}
		
		return true;
    }
    private void PlaySkillEffectAndSound(RuntimeObjectData data)
    {
		if(ClientGameDefine.instance.m_UseEffectToolMode)
		{
			return;
		}
		if(m_CurrentSkillData == null)
		{
			return;
		}
		// Keys are reset first, so only keys from this call are left for
		// DeletePlayingEffectAndSound.
		InitPlayingEffectAndSound();
		if(m_CurrentSkillData.int_EffectTID_01 != -1)
		{
			// Effects start at time 0, are attached to the character's linked effect list and play
			// at the skill's animation speed; sounds below do not take a speed.
			m_EffectKeyID[0] = EffectProcessManager.instance.PlayEffect(
				m_CurrentSkillData.int_EffectTID_01,
				0.0f,
				data.m_LinkedEffectList,
                m_CurrentSkillData.float_AnimationSpeed);
		}
		if(m_CurrentSkillData.int_EffectTID_02 != -1)
		{
			m_EffectKeyID[1] = EffectProcessManager.instance.PlayEffect(
				m_CurrentSkillData.int_EffectTID_02,
				0.0f,
				data.m_LinkedEffectList,
                m_CurrentSkillData.float_AnimationSpeed);
		}
		if(m_CurrentSkillData.int_EffectTID_03 != -1)
		{
			m_EffectKeyID[2] = EffectProcessManager.instance.PlayEffect(
				m_CurrentSkillData.int_EffectTID_03,
				0.0f,
				data.m_LinkedEffectList,
                m_CurrentSkillData.float_AnimationSpeed);
		}
		
		if(m_CurrentSkillData.int_SoundTID_01 != -1)
		{
			m_SoundKeyID[0] = EffectProcessManager.instance.PlaySound(
				m_CurrentSkillData.int_SoundTID_01,
				0.0f,
				data.m_LinkedEffectList);
		}
		if(m_CurrentSkillData.int_SoundTID_02 != -1)
		{
			m_SoundKeyID[1] = EffectProcessManager.instance.PlaySound(
				m_CurrentSkillData.int_SoundTID_02,
				0.0f,
				data.m_LinkedEffectList);
		}
		if(m_CurrentSkillData.int_SoundTID_03 != -1)
		{
			m_SoundKeyID[2] = EffectProcessManager.instance.PlaySound(
				m_CurrentSkillData.int_SoundTID_03,
				0.0f,
				data.m_LinkedEffectList);
		}
    }
	/// <summary>
	/// When a HITANDNEXT skill hits, the input-linked skill is queued right away and also sent
	/// peer-to-peer. The checks read the passed template, but the skill ID comes from the running
	/// skill.
	/// </summary>
	public override void ProcessAttackResult(RuntimeObjectData data,bool success,Character_SkillData template)
	{
		base.ProcessAttackResult(data,success,template);
		
		if(template.int_NextLinkType == SKILL_NEXT_LINK_TYPE.HITANDNEXT)
		{
			if(success == true)
			{
				if(template.int_InputNextSkillTID == -1)
				{
					Debug.LogError("template.int_InputNextSkillTID == -1");
					return;
				}
				AddTimeLineNextEvent(data,data.lookDirection,COMMAND_TYPE.SKILL,m_CurrentSkillData.int_InputNextSkillTID,m_AnimationPlayRemainTime);
				
				ClientFsmMessage msg = new ClientFsmMessage();
				msg.m_SkillTID = m_CurrentSkillData.int_InputNextSkillTID;
				MessageGenerator.instance.P2PSendSkill(data,msg, m_CurrentSkillData);
			}
		}
	}
    private void InitPlayingEffectAndSound()
    {
        m_EffectKeyID[0] = -1;
        m_EffectKeyID[1] = -1;
        m_EffectKeyID[2] = -1;
        m_SoundKeyID[0] = -1;
        m_SoundKeyID[1] = -1;
        m_SoundKeyID[2] = -1;
    }
    private void DeletePlayingEffectAndSound()
    {
        if(m_EffectKeyID[0] != -1)
        {
            EffectProcessManager.instance.DeleteEffect(m_EffectKeyID[0]);
        }
        if(m_EffectKeyID[1] != -1)
        {
            EffectProcessManager.instance.DeleteEffect(m_EffectKeyID[1]);
        }
        if(m_EffectKeyID[2] != -1)
        {
            EffectProcessManager.instance.DeleteEffect(m_EffectKeyID[2]);
        }
        if(m_SoundKeyID[0] != -1)
        {
            EffectProcessManager.instance.DeleteSound(m_SoundKeyID[0]);
        }
        if(m_SoundKeyID[1] != -1)
        {
            EffectProcessManager.instance.DeleteSound(m_SoundKeyID[1]);
        }
        if(m_SoundKeyID[2] != -1)
        {
            EffectProcessManager.instance.DeleteSound(m_SoundKeyID[2]);
        }
    }
    /// <summary>
    /// With no skill loaded, input is allowed. Otherwise the skill must use combos, the character
    /// must not be in DashUp, and the start countdown must have reached 0 while the end countdown
    /// and remaining time stay above 0; for example, with start 0.2 and end 0.6, input is accepted
    /// between 0.2 and 0.6 seconds.
    /// </summary>
    public override bool GetEnableSkillInput(RuntimeObjectData data)
    {
		if(m_CurrentSkillData == null)
		{
			Util.DebugLog("m_CurrentSkillData == null");
            return true;
		}
		if(m_CurrentSkillData.short_ComboType == COMBO_TYPE.NOT_USE)
		{
			return false;
		}
		
		if(data.moveType == MOVE_TYPE.DashUp)
		{
			return false;
		}
		
		if(m_InputAbleTime_Start > 0.0f)
		{
			return false;
		}
		if(m_InputAbleTime_End <= 0.0f)
		{
			return false;
		}
		if(m_AnimationPlayRemainTime <= 0.0f)
		{
			return false;
		}
		return true;
    }
}
