/*
 * Plays a character's reaction to a hit message. Enter rejects a missing hit id and puts an NPC
 * whose template has no hit animation into shake-only mode, then hands off to UpdateState.
 * UpdateState loads the skill and hit templates and works out how long the reaction lasts. It then
 * plays the hit animation or a fixed shake, sends the damage to the AI FSM and plays the hit
 * effect. Each frame ProcessTimeLineEvent counts that time down, runs queued animation and
 * next-hit events, and when time runs out for an unchained NPC hit it switches once to the idle
 * animation; Exit clears the per-hit state.
 */
using UnityEngine;

public class SubState_HIT : SubState_BASE
{
    /// <summary>
    /// Reading this property while the field is unset, or assigning null to it, logs an error and
    /// pauses the editor with Debug.Break. The null is still returned or stored, so callers
    /// continue with null after the pause.
    /// </summary>
    private SubState_HitData CurrentHitData
    {
        get
        {
            if (m_CurrentHitData == null)
            {
                Debug.LogError("m_CurrentHitData == null");
                Debug.Break();
            }

            return m_CurrentHitData;
        }
        set
        {
            if (value == null)
            {
                Debug.LogError("value == null");
                Debug.Break();
            }
            m_CurrentHitData = value;
        }
    }



#region variables

    /// <summary>
    /// True when the NPC template's hit animation id is -1. In that case a fixed shake replaces the
    /// animation, and the timing comes from the message or from the skill's shake time. Only Exit
    /// and OnDestroy clear it.
    /// </summary>
    private bool m_IsAniSkip = false;

    private Character_SkillData m_CurrentSkillData = null;
    private SubState_HitData m_CurrentHitData = null;

    /// <summary>
    /// Per-axis shake amplitude, used only in shake-only mode together with a 0.15 duration.
    /// </summary>
    public Vector3 m_ShakePos = new Vector3(0.1f, 0.1f, 0.1f);
    /// <summary>
    /// Seconds left in the current reaction, with -1 meaning unset. It is counted down every frame;
    /// only after it drops below zero can the idle switch run.
    /// </summary>
    private float m_AnimationPlayRemainTime = -1f;

    /// <summary>
    /// Makes the idle switch happen at most once per hit. UpdateState clears it for each new hit.
    /// </summary>
    private bool m_bPlayIdle = false;

    #endregion variables

    /// <summary>
    /// Drops the cached templates and the next-event object, and clears the skip flag.
    /// </summary>
    public override void OnDestroy()
    {
        base.OnDestroy();

        m_NextTimeLineEvent = null;
        m_CurrentHitData = null;
        m_CurrentSkillData = null;
        m_IsAniSkip = false;
    }

    public override bool Enter(RuntimeObjectData data, ClientFsmManager manager, ClientFsmMessage msg)
    {
        if (m_DebugMessage == true)
        {
            Util.DebugLog("Enter_SubState_HIT");
        }

        // -1 means no hit template, so there is nothing to play and entry is refused.
        if (msg.m_HitTID == -1)
        {
            Debug.LogError("msg.m_HitSequenceTID");
            return false;
        }

        // Only NPCs can enter shake-only mode. Enter never clears the flag, so the reset in Exit
        // is what keeps the next hit in animation mode.
        if (data.tObject.type == OBJECT_TYPE_DEF.OBJECT_TYPE_NPC)
        {
            if (((CNPC)(data.tObject)).mobTemplate.int_Hit == -1)
            {
                m_IsAniSkip = true;
            }
        }

        // A fresh hit and a repeated hit while already in this state share one path through
        // UpdateState.
        if (UpdateState(data, manager, msg) == false)
        {
            Debug.LogError("Enter_SubState_HIT : UpdateState(data, manager, msg)");
            return false;
        }

        return true;
    }

    public override bool UpdateState(RuntimeObjectData data, ClientFsmManager manager, ClientFsmMessage msg)
    {
        if (m_DebugMessage == true)
        {
            Util.DebugLog("Update_SubState_HIT");
        }

        SetStateMessage(data, msg);

        // This must run first because it fills m_CurrentAnimationData, m_CurrentSkillData and the
        // remaining time that everything below reads.
        if (SetCurrentHitData(data, msg) == false)
        {
            return false;
        }

        // Cleared so that this new hit can fall back to idle again when it ends.
        m_bPlayIdle = false;

        if (m_IsAniSkip == false)
        {
            // When the hit template opts in, playback speed is scaled by the skill's target
            // factor. For example, speed 1.0 with factor 0.5 plays at 0.5, and SetCurrentHitData
            // has already divided the duration by the same factor, so the timing matches.
            if (CurrentHitData.short_TargetAniSpeedFactorUse == TARGET_ANI_SPEED_FACTOR.USE)
            {
                data.m_AnimationCtrl.PlayAnimation(m_CurrentAnimationData.int_AniGroupTID, m_CurrentAnimationData.float_Speed * m_CurrentSkillData.float_TargetAniSpeedFactor);
            }
            else
            {
                data.m_AnimationCtrl.PlayAnimation(m_CurrentAnimationData.int_AniGroupTID, m_CurrentAnimationData.float_Speed);
            }

            // Queues the hit template's animation timeline events against the computed remaining
            // time.
            AddTimeLineAniEvent(data, CurrentHitData, m_AnimationPlayRemainTime);

            // The guide needs all three values. If any is missing, each missing one is logged and
            // the guide is skipped, but the hit still goes on.
            if (data.m_AnimationGuider != null && m_CurrentAnimationData != null && m_CurrentSkillData != null)
            {
                data.m_AnimationGuider.StartGuide(m_CurrentAnimationData.vec_ScaleFactor, m_CurrentSkillData.vec_TargetScaleFactor, (int)msg.m_DirectionArrow);
            }
            else
            {
                if (data.m_AnimationGuider == null)
                {
                    Debug.LogError("data.m_AnimationGuider == null");
                }

                if (m_CurrentAnimationData == null)
                {
                    Debug.LogError("m_CurrentAnimationData == null");
                }

                if (m_CurrentSkillData == null)
                {
                    Debug.LogError("m_CurrentSkillData == null");
                }
            }
        }
        else
        {
            // With no hit animation, a short fixed shake stands in for it.
            data.m_CharacterShake.ShakeItExOfData(m_ShakePos, ((float)0.15), true);
        }

        // The skill-driven target shake runs in both modes.
        data.m_CharacterShake.ShakeItExOfTarget(m_CurrentSkillData, true);

        // Sent after the remaining time has been computed, because that duration travels with the
        // damage message.
        SendAiFSMHitMessage(data, manager, msg);
        PlayHitEffect(data);

        return true;
    }


    public override bool Exit(RuntimeObjectData data)
    {
        if (m_DebugMessage == true)
        {
            Util.DebugLog("Exit_SubState_HIT");
        }

        // Resets everything a hit sets up, so the same instance can take the next hit cleanly.
        m_CurrentAnimationData = null;
        m_AniTimeLineEventList.Clear();
        m_RemoveAniTimeLineEventList.Clear();
        // The next-event object is kept and reset rather than dropped, so later hits reuse it.
        if (m_NextTimeLineEvent != null)
        {
            m_NextTimeLineEvent.Init();
        }
        if (m_AniDelayTimeLineEvent != null)
        {
            m_AniDelayTimeLineEvent.Init();
        }

        m_CurrentSkillData = null;
        m_CurrentHitData = null;
        m_IsAniSkip = false;
        m_AnimationPlayRemainTime = -1f;

        // Called even in shake-only mode, where no guide was started.
        data.m_AnimationGuider.EndGuide();

        // Clears the Y position that SetCurrentHitData recorded when the hit began.
        data.m_HitStartPosY = 0f;

        m_bPlayIdle = false;
        return true;
    }

    /// <summary>
    /// Loads the skill and hit templates, records the starting Y and computes the reaction length.
    /// It returns false when the ids, either template or the hit animation clip is missing.
    /// </summary>
    private bool SetCurrentHitData(RuntimeObjectData data, ClientFsmMessage msg)
    {
        // The state is refused here only when both ids are -1. With one of them -1, the lookups
        // below decide, and a null template then fails the method.
        if (msg.m_SkillTID == -1 && msg.m_HitTID == -1)
        {
            return false;
        }

        m_CurrentSkillData = Character_SkillDataManager.instance.GetTemplateData(msg.m_SkillTID);
        // Because this goes through the property, a null hit template logs and pauses here, before
        // the null check below returns false.
        CurrentHitData = SubState_HitDataManager.instance.GetTemplateData(msg.m_HitTID);
        if (m_CurrentSkillData == null)
        {
            Debug.LogError("m_CurrentSkillData == null");
            return false;
        }

        if (CurrentHitData == null)
        {
            Debug.LogError("m_CurrentHitData == null");
            return false;
        }

        data.m_HitStartPosY = data.transform.position.y;

        // In shake-only mode the duration is the message's play time if given, or else the skill's
        // shake time. The clip lookup, the hit-type adjustments, next-hit chaining and vibration
        // are all skipped.
        if (m_IsAniSkip == true)
        {
            if (msg.m_StatePlayTime != -1f)
            {
                m_AnimationPlayRemainTime = msg.m_StatePlayTime;
            }
            else
            {
                m_AnimationPlayRemainTime = m_CurrentSkillData.float_ShakeTime;
            }

            return true;
        }

        m_CurrentAnimationData = data.m_AnimationCtrl.GetAnimationTemplateData().FindAnimationTemplate(CurrentHitData.int_AniGroupTID);

        if (m_CurrentAnimationData == null)
        {
            Debug.LogError("m_CurrentAnimationData == null : " + m_CurrentSkillData.int_AniGroupTID);
            return false;
        }

        // Created lazily and reset for every hit, so a chained event left over from an earlier hit
        // cannot fire.
        if (m_NextTimeLineEvent == null)
        {
            m_NextTimeLineEvent = new NextTimeLineEventMessage();
        }
        m_NextTimeLineEvent.Init();

        // An explicit state play time from the message (anything but -1) overrides the clip's
        // total length.
        if (msg.m_StatePlayTime != -1f)
        {
            m_AnimationPlayRemainTime = msg.m_StatePlayTime;
        }
        else
        {
            m_AnimationPlayRemainTime = m_CurrentAnimationData.float_TotalTime;
        }


        // Knock-down hits add the object's stand-up delay. Stiff hits replace the time with 80% of
        // the skill's pause time when one is set; for example, a pause of 0.5 gives 0.4 seconds.
        switch (CurrentHitData.int_HitAniType)
        {
            case HIT_ANI_TYPE.HIT_ANI_TYPE_DOWN:
                m_AnimationPlayRemainTime += data.tObject.GetStandDelayTime();
                break;

            case HIT_ANI_TYPE.HIT_ANI_TYPE_STIFF:
                if (m_CurrentSkillData.float_PauseTimeValue != -1)
                {
                    m_AnimationPlayRemainTime = m_CurrentSkillData.float_PauseTimeValue * 0.8f;
                }
                break;
        }

        if (CurrentHitData.short_TargetAniSpeedFactorUse == TARGET_ANI_SPEED_FACTOR.USE)
        {
            // Divided by the same factor used for playback speed, so a 1.0 second clip at factor 2
            // lasts 0.5 seconds.
            m_AnimationPlayRemainTime = m_AnimationPlayRemainTime / m_CurrentSkillData.float_TargetAniSpeedFactor;
        }

        // Chains the template's next hit at the end of the computed time. A chained hit also never
        // takes the idle fallback in ProcessTimeLineEvent.
        if (CurrentHitData.int_NextHitTID != -1)
        {
            AddTimeLineNextEvent(data, COMMAND_TYPE.HIT, CurrentHitData.int_NextHitTID, msg.m_SkillTID, m_AnimationPlayRemainTime);
        }

        // The device vibrates only if the template asks for it and the player has vibration
        // enabled in the game options.
        if (CurrentHitData.int_UseVibration != -1)
        {
            if (OptionProcess.instance.m_GameOptionData.m_bVIBState == true)
            {
                Handheld.Vibrate();
            }
        }

        return true;
    }

    public override void ProcessTimeLineEvent(RuntimeObjectData data, float deltaTime, ClientFsmManager manager)
    {
        // The timer is lowered before the timeline events run, so the events see the same frame's
        // remaining time.
        m_AnimationPlayRemainTime -= deltaTime;

        ProcessAniTimeLineEvent(data, deltaTime, manager);

        ProecssTimeLineNextEvent(data, deltaTime, manager);

        // A value of exactly 0 still counts as playing. The checks below run in order, and idle
        // starts only for an NPC in animation mode, with no chained hit, not already idle, and
        // once time is strictly negative.
        if (0f <= m_AnimationPlayRemainTime)
        {
            return;
        }

        if (CurrentHitData.int_NextHitTID != -1)
        {
            return;
        }

        if (m_bPlayIdle == true)
        {
            return;
        }

        if (m_IsAniSkip == true)
        {
            return;
        }

        if (data.tObject.type != OBJECT_TYPE_DEF.OBJECT_TYPE_NPC)
        {
            return;
        }

        // The guide ends here, because the hit animation is over even though the state has not
        // exited.
        data.m_AnimationGuider.EndGuide();

        int _IdleAniTID = -1;
        if (data.tObject.type == OBJECT_TYPE_DEF.OBJECT_TYPE_NPC)
        {
            _IdleAniTID = ((CNPC)(data.tObject)).mobTemplate.int_Idle;
        }
        // Uses the first animation of the NPC's idle group, the same choice SubState_IDLE makes.
        Animation_GroupData _AniGroupData = Animation_GroupDataManager.instance.GetTemplateData(_IdleAniTID);

        // A missing group returns before the flag is set, so the lookup is tried again on every
        // later frame.
        if (_AniGroupData == null)
        {
            Util.DebugLog("m_AniGroupData == null : " + _IdleAniTID);
            return;
        }

        if (data.m_AnimationCtrl.GetAnimationTemplateData() != null)
        {
            m_CurrentAnimationData = data.m_AnimationCtrl.GetAnimationTemplateData().FindAnimationTemplate(_AniGroupData.int_AniGroupTID_01);
        }

        if (m_CurrentAnimationData != null)
        {
            data.m_AnimationCtrl.PlayAnimation(m_CurrentAnimationData.int_AniGroupTID, m_CurrentAnimationData.float_Speed);
        }

        // Set even when no clip was found, so the clip lookup is not repeated on each frame.
        m_bPlayIdle = true;
    }

    /// <summary>
    /// For fly-end hits, touching ground (the Below collision flag) zeroes both the next-event
    /// timer and the remaining time, so landing ends the reaction immediately. The base class then
    /// handles the next event as usual.
    /// </summary>
    protected override bool ProecssTimeLineNextEvent(RuntimeObjectData data, float deltaTime, ClientFsmManager manager)
    {
        if (CurrentHitData == null)
        {
            return false;
        }

        if (CurrentHitData.int_HitAniType == HIT_ANI_TYPE.HIT_ANI_TYPE_FLY_END)
        {
            if ((data.collisionFlag & CollisionFlags.Below) != CollisionFlags.None)
            {
                if (m_NextTimeLineEvent != null)
                {
                    m_NextTimeLineEvent.m_RemainTime = 0f;
                }
                m_AnimationPlayRemainTime = 0f;
            }
        }

        return base.ProecssTimeLineNextEvent(data, deltaTime, manager);
    }

    /// <summary>
    /// Does nothing when either id is -1. Otherwise it stores the chained hit id on the shared
    /// next-event object and schedules it through the base overload with no look direction.
    /// </summary>
    private void AddTimeLineNextEvent(RuntimeObjectData data, COMMAND_TYPE type, int hitTID, int skillTID, float remainTime)
    {
        if (skillTID == -1)
        {
            return;
        }

        if (hitTID == -1)
        {
            return;
        }

        if (m_NextTimeLineEvent == null)
        {
            m_NextTimeLineEvent = new NextTimeLineEventMessage();
        }
        m_NextTimeLineEvent.m_HitTID = hitTID;

        AddTimeLineNextEvent(data, LookDirections.eNotUse, COMMAND_TYPE.HIT, skillTID, remainTime);
    }

    /// <summary>
    /// The damage sent is the normal damage plus m_PrtDamage; for example, 100 and 20 send 120.
    /// </summary>
    private void SendAiFSMHitMessage(RuntimeObjectData data, ClientFsmManager manager, ClientFsmMessage msg)
    {
        //근접 FSM에 데미지 전달
        manager.SendAiFSMMessage
            (
                data.tObject,
                FSM_INPUT.FSM_INPUT_ID_DAMAGE,
                msg.m_nAttackerID,
                msg.m_NormalDamage + msg.m_PrtDamage,
                msg.m_SkillTID,
                CurrentHitData.int_HitTID,
                m_AnimationPlayRemainTime,
                Vector3.zero
            );
    }

    /// <summary>
    /// Skipped in effect tool mode and when the hit template's sequence id is -1. The effect id
    /// always comes from the skill; only the speed differs: clip speed times the factor, clip speed
    /// alone, the factor alone in shake-only mode, or 1.
    /// </summary>
    private void PlayHitEffect(RuntimeObjectData data)
    {
        if (ClientGameDefine.instance.m_UseEffectToolMode == true)
        {
            return;
        }

        if (CurrentHitData.int_SequenceTID != -1)
        {

            if (m_IsAniSkip == false)
            {
                if (CurrentHitData.short_TargetAniSpeedFactorUse == TARGET_ANI_SPEED_FACTOR.USE)
                {
                    EffectProcessManager.instance.PlayHit(
                                m_CurrentSkillData.int_HitEffectTID,
                                1,
                                data.m_LinkedEffectList,
                                m_CurrentAnimationData.float_Speed * m_CurrentSkillData.float_TargetAniSpeedFactor
                                );

                }
                else
                {
                    EffectProcessManager.instance.PlayHit(
                                m_CurrentSkillData.int_HitEffectTID,
                                1,
                                data.m_LinkedEffectList,
                                m_CurrentAnimationData.float_Speed
                                );
                }
            }
            else
            {
                if (CurrentHitData.short_TargetAniSpeedFactorUse == TARGET_ANI_SPEED_FACTOR.USE)
                {
                    EffectProcessManager.instance.PlayHit(
                                m_CurrentSkillData.int_HitEffectTID,
                                1,
                                data.m_LinkedEffectList,
                                m_CurrentSkillData.float_TargetAniSpeedFactor
                                );
                }
                else
                {
                    EffectProcessManager.instance.PlayHit(
                                m_CurrentSkillData.int_HitEffectTID,
                                1,
                                data.m_LinkedEffectList,
                                1f
                                );
                }
            }
        }
    }
}
