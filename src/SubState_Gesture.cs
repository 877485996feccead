/*
 * Plays an NPC's gesture as a skill. Enter copies the mob template's gesture TID into the
 * message's skill TID and fails for any other object type. UpdateState loads that skill, computes
 * its play time, queues any chained skill, plays the animation, registers the timeline event and
 * fires effects and sounds. After a successful start, Enter sends the move position through
 * MessageGenerator. Each frame, ProcessTimeLineEvent counts the play time down and drives the base
 * class's animation and next-event timelines, and Exit clears the skill and the time.
 */
using UnityEngine;

public class SubState_Gesture : SubState_BASE
{
    Character_SkillData m_CurrentSkillData = null;

    /// <summary>
    /// Seconds until the gesture ends, including any next-delay and divided by animation speed; -1
    /// outside the state.
    /// </summary>
    float m_AnimationPlayRemainTime = -1.0f;

    public override bool Enter( RuntimeObjectData data, ClientFsmManager manager, ClientFsmMessage msg )
    {
        if( m_DebugMessage )
        {
            Util.DebugLog("Enter_SubState_Gesture");
        }

        if( data.tObject.type == OBJECT_TYPE_DEF.OBJECT_TYPE_NPC )
        {
            msg.m_SkillTID = ((CNPC)data.tObject).mobTemplate.int_Gesture;
        }
        else
        {
            Debug.LogError("나머지는 미구현");
            return false;
        }

        if( UpdateState(data, manager, msg) == false )
        {
            Debug.LogError("Enter_SubState_SKILL : UpdateState(data, manager, msg)");
            return false;
        }

        // The move-position message goes out only after the gesture has started successfully.
        MessageGenerator.instance.SendMovePos(data, msg);

        return true;
    }

    public override bool UpdateState( RuntimeObjectData data, ClientFsmManager manager, ClientFsmMessage msg )
    {
        if( m_DebugMessage )
        {
            Util.DebugLog("Update_SubState_SKILL");
        }

        SetStateMessage( data, msg );

        // 이번에 플레이 할 스킬 설정
        if( SetCurrentSkillData(data, msg, msg.m_SkillTID) == false )
        {
            return false;
        }

        data.m_AnimationCtrl.PlayAnimation( m_CurrentSkillData.int_AniGroupTID, m_CurrentSkillData.float_AnimationSpeed );

        // The animation event runs from 0 to the computed remaining time, so this must follow
        // SetCurrentSkillData, which sets that time.
        AddTimeLineAniEvent( data, m_CurrentSkillData, 0.0f, m_AnimationPlayRemainTime );

        PlaySkillEffectAndSound( data );

        return true;
    }
    public override bool Exit( RuntimeObjectData data )
    {
        if( m_DebugMessage )
        {
            Util.DebugLog("Exit_SubState_SKILL");
        }

        base.Exit(data);

        m_CurrentSkillData = null;
        m_AnimationPlayRemainTime = -1.0f;

        return true;
    }


    public override void ProcessTimeLineEvent( RuntimeObjectData data, float deltaTime, ClientFsmManager manager )
    {
        m_AnimationPlayRemainTime -= deltaTime;

        // The countdown runs first; then both base-class timelines advance by the same delta.
        ProcessAniTimeLineEvent( data, deltaTime, manager );
        ProecssTimeLineNextEvent( data, deltaTime, manager );
    }



    private bool SetCurrentSkillData(RuntimeObjectData data, ClientFsmMessage msg, int skillTID)
    {
        if( skillTID == -1 )
        {
            return false;
        }
        
        Character_SkillData nextSkillData = Character_SkillDataManager.instance.GetTemplateData(skillTID);

        // The condition is checked before the skill is kept, so a rejected skill leaves the
        // previous m_CurrentSkillData in place.
        if( CheckAttackCondition(data, nextSkillData, msg) == false )
        {
            Debug.LogError("CheckAttackCondition() ");
            return false;
        }

        m_CurrentSkillData = nextSkillData;

        if( m_CurrentSkillData == null )
        {
            Debug.LogError("m_CurrentSkillData == null id : " + skillTID);
            return false;
        }


        // The next-event message is created once per instance and reset for every skill, which
        // drops any event left from the last one.
        if( m_NextTimeLineEvent == null )
        {
            m_NextTimeLineEvent = new NextTimeLineEventMessage();
        }

        m_NextTimeLineEvent.Init();


        m_CurrentAnimationData = data.m_AnimationCtrl.GetAnimationTemplateData().FindAnimationTemplate( m_CurrentSkillData.int_AniGroupTID );
        if( m_CurrentAnimationData == null )
        {
            Debug.LogError("m_CurrentAnimationData == null : " + m_CurrentSkillData.int_AniGroupTID);
            return false;
        }

        // Example: a total time of 1.2 with NextDelayStart 0.3 and speed 1.5 gives (1.2 + 0.3) /
        // 1.5 = 1.0 second.
        m_AnimationPlayRemainTime = m_CurrentAnimationData.float_TotalTime;

        if( m_CurrentSkillData.float_NextDelayStart != -1 )
        {
            m_AnimationPlayRemainTime += m_CurrentSkillData.float_NextDelayStart;
        }

        m_AnimationPlayRemainTime /= m_CurrentSkillData.float_AnimationSpeed;

        // A chained skill is queued as a SKILL command in the message's look direction, due when
        // the remaining time runs out.
        if( m_CurrentSkillData.int_NextSkillTID != -1 )
        {
            AddTimeLineNextEvent( data, msg.m_LookDirection, COMMAND_TYPE.SKILL, m_CurrentSkillData.int_NextSkillTID, m_AnimationPlayRemainTime );
        }

        return true;
    }

    private void PlaySkillEffectAndSound( RuntimeObjectData data )
    {
        // Tool mode plays no effects or sounds.
        if( ClientGameDefine.instance.UseToolMode )
        {
            return;
        }

        if( m_CurrentSkillData == null )
        {
            return;
        }

        // Each of the three effect slots and three sound slots plays only when its TID is not -1.
        // Effects run at the skill's animation speed, and sounds start with zero delay on the
        // linked effect list.
        if( m_CurrentSkillData.int_EffectTID_01 != -1 )
        {
            EffectProcessManager.instance.PlayEffect( m_CurrentSkillData.int_EffectTID_01, 0.0f, data.m_LinkedEffectList, m_CurrentSkillData.float_AnimationSpeed );
        }

        if( m_CurrentSkillData.int_EffectTID_02 != -1 )
        {
            EffectProcessManager.instance.PlayEffect( m_CurrentSkillData.int_EffectTID_02, 0.0f, data.m_LinkedEffectList, m_CurrentSkillData.float_AnimationSpeed );
        }

        if( m_CurrentSkillData.int_EffectTID_03 != -1 )
        {
            EffectProcessManager.instance.PlayEffect( m_CurrentSkillData.int_EffectTID_03, 0.0f, data.m_LinkedEffectList, m_CurrentSkillData.float_AnimationSpeed );    
        }


        if( m_CurrentSkillData.int_SoundTID_01 != -1 )
        {
            EffectProcessManager.instance.PlaySound( m_CurrentSkillData.int_SoundTID_01, 0.0f, data.m_LinkedEffectList, false, 0.0f );
        }

        if( m_CurrentSkillData.int_SoundTID_02 != -1 )
        {
            EffectProcessManager.instance.PlaySound( m_CurrentSkillData.int_SoundTID_02, 0.0f, data.m_LinkedEffectList, false, 0.0f );
        }

        if( m_CurrentSkillData.int_SoundTID_03 != -1 )
        {
            EffectProcessManager.instance.PlaySound( m_CurrentSkillData.int_SoundTID_03, 0.0f, data.m_LinkedEffectList, false, 0.0f );
        }
    }
}
