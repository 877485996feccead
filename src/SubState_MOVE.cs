/*
 * Handles walking, dashing and the dash-up attack move. Enter picks the move animation group from
 * the avatar or mob template. UpdateState sets speed from the input direction, picks the animation
 * for the message's move type, sends the move position and plays either the active skill's clip or
 * the move clip. Dash-up is run as a skill: it picks a skill, aims at a point one attack distance
 * away and sets the speed to cover it in a fixed time. Each frame, ProcessTimeLineEvent counts
 * down the input windows and the animation time and runs queued events.
 */
using UnityEngine;

public class SubState_MOVE : SubState_BASE
{
    #region variables

    /// <summary>
    /// Group slots 01, 02 and 03 give the Walk, WalkBR and Dash clips, and slot 04 is the key for
    /// the dash-up normal attack lookup.
    /// </summary>
    private int m_AniGroupKeyTID = -1;
    private Animation_GroupData m_AniGroup = null;

    /// <summary>
    /// The last move type applied. PlayStopState reads it to ignore stop requests during a dash-up.
    /// </summary>
    private MOVE_TYPE m_CurrentMoveType = MOVE_TYPE.NOT_USE;
    /// <summary>
    /// Non-null only while a dash-up skill is active. When it is set, UpdateState plays the skill's
    /// clip instead of the move clip, and ProecssInput treats the next dash-up as a follow-up
    /// input.
    /// </summary>
    private Character_SkillData m_CurrentSkillData = null;
    private float m_AnimationPlayRemainTime = -1;

    /// <summary>
    /// Input window times taken from the skill and lowered every frame. They can go negative, and
    /// only a new skill or Exit resets them.
    /// </summary>
    private float m_InputAbleTime_Start = -1f;
    private float m_InputAbleTime_End = -1f;

    /// <summary>
    /// Seconds a dash-up takes to cover the skill's attack distance; for example, a distance of 3
    /// gives a speed of 6.
    /// </summary>
    private float m_DashUpTime = 0.5f;

    #endregion variables

    public override void OnDestroy()
    {
        base.OnDestroy();

        m_CurrentMoveType = MOVE_TYPE.NOT_USE;
        m_NextTimeLineEvent = null;
        m_CurrentSkillData = null;
    }

    public override bool Enter(RuntimeObjectData data, ClientFsmManager manager, ClientFsmMessage msg)
    {
        if (m_DebugMessage == true)
        {
            Util.DebugLog("Enter_SubState_MOVE");
        }

        // Any other object type cannot move here, so entry fails.
        if (data.tObject.type == OBJECT_TYPE_DEF.OBJECT_TYPE_CHAR)
        {
            m_AniGroupKeyTID = ((CAvatar)(data.tObject)).avatarTemplate.int_Move;
        }
        else if (data.tObject.type == OBJECT_TYPE_DEF.OBJECT_TYPE_NPC)
        {
            m_AniGroupKeyTID = ((CNPC)(data.tObject)).mobTemplate.int_Move;
        }
        else
        {
            Debug.LogError("data.tObject.type : " + data.tObject.type);
            return false;
        }

        // The group may be null. In that case ProcessMoveTypeToAni logs and fails, and Enter fails
        // with it.
        m_AniGroup = Animation_GroupDataManager.instance.GetTemplateData(m_AniGroupKeyTID);

        if (UpdateState(data, manager, msg) == false)
        {
            Debug.LogError("Enter_SubState_MOVE : UpdateState(data, manager, msg)");
            return false;
        }

        return true;
    }


    public override bool UpdateState(RuntimeObjectData data, ClientFsmManager manager, ClientFsmMessage msg)
    {
        if (m_DebugMessage == true)
        {
            Util.DebugLog("Update_SubState_MOVE");
        }

        SetStateMessage(data, msg);
        // Diagonal input moves at 75% of max speed, straight up or down at 120%, and any other
        // direction or none at max speed. For example, with max 4: 3 diagonally and 4.8
        // vertically.
        if (msg.m_Direction != AngleType.eNone)
        {
            if (msg.m_Direction == AngleType.eLeftDown ||
                msg.m_Direction == AngleType.eLeftUp ||
                msg.m_Direction == AngleType.eRightDown ||
                msg.m_Direction == AngleType.eRightUp)
            {
                data.tObject.speed = data.tObject.maxMoveSpd * 0.75f;
            }
            else
            {
                if (msg.m_Direction != AngleType.eNone)
                {
                    if (msg.m_Direction == AngleType.eUp ||
                        msg.m_Direction == AngleType.eDown)
                    {
                        data.tObject.speed = data.tObject.maxMoveSpd * 1.2f;
                    }
                    else
                    {
                        data.tObject.speed = data.tObject.maxMoveSpd;
                    }
                }
                else
                {
                    data.tObject.speed = data.tObject.maxMoveSpd;
                }
            }
        }
        else
        {
            data.tObject.speed = data.tObject.maxMoveSpd;
        }

        //Animaition 재생과 moveType 변경
        //변경된 y값이 무시되기 때문에 이동 메시지 Send 보다 먼저 와야만 한다.
        bool _Result = ProcessMoveTypeToAni(data, manager, msg);
        // A false result, which includes repeating the current move, stops here, before the
        // position is resent or the animation replayed.
        if (_Result == false)
        {
            return false;
        }
        //새로운 이동 경로 전달
        MessageGenerator.instance.SendMovePos(data, msg);

        // An active dash-up skill's clip and speed take precedence over the move clip.
        if (m_CurrentSkillData != null)
        {
            data.m_AnimationCtrl.PlayAnimation(m_CurrentSkillData.int_AniGroupTID, m_CurrentSkillData.float_AnimationSpeed);
        }
        else
        {
            data.m_AnimationCtrl.PlayAnimation(m_CurrentAnimationData.int_AniGroupTID, m_CurrentAnimationData.float_Speed);
        }

        return true;
    }


    public override bool Exit(RuntimeObjectData data)
    {
        if (m_DebugMessage == true)
        {
            Util.DebugLog("Exit_SubState_MOVE");
        }

        base.Exit(data);

        m_CurrentMoveType = MOVE_TYPE.NOT_USE;
        m_CurrentSkillData = null;
        m_InputAbleTime_Start = -1f;
        m_InputAbleTime_End = -1f;
        m_AnimationPlayRemainTime = -1f;
        // Restores max speed, because dash-up and the direction rules change it.
        data.tObject.speed = data.tObject.maxMoveSpd;

        return true;
    }

    /// <summary>
    /// Stop requests are ignored during a dash-up so that it covers its full distance. Every other
    /// move type is force-stopped through the manager.
    /// </summary>
    public override void PlayStopState(RuntimeObjectData data, ClientFsmManager manager, ClientFsmMessage msg)
    {
        if (m_CurrentMoveType == MOVE_TYPE.DashUp)
        {
            return;
        }

        manager.ForceStopState(data, msg);
    }

    /// <summary>
    /// Returns false when the group or animation data is missing, or when the move repeats the
    /// current one. Walk, WalkBR and Dash drop any active skill. An unknown type only logs, but its
    /// type is still recorded and true is returned.
    /// </summary>
    public bool ProcessMoveTypeToAni(RuntimeObjectData data, ClientFsmManager manager, ClientFsmMessage msg)
    {
        if (m_AniGroup == null)
        {
            Debug.LogError("m_AniGroup == null");
            return false;
        }

        if (data.m_AnimationCtrl.GetAnimationTemplateData() == null)
        {
            Debug.LogError("data.m_AnimationCtrl.GetAnimationTemplateData() == null");
            return false;
        }

        // The same move type, look direction and direction while already in MOVE counts as a
        // repeat, and nothing is redone.
        if (CheckSameMoveType(data, manager, msg) == true)
        {
            return false;
        }

        if (msg.m_MoveType == MOVE_TYPE.Walk)
        {
            m_CurrentAnimationData = data.m_AnimationCtrl.GetAnimationTemplateData().FindAnimationTemplate(m_AniGroup.int_AniGroupTID_01);
            m_CurrentSkillData = null;
        }
        else if (msg.m_MoveType == MOVE_TYPE.WalkBR)
        {
            m_CurrentAnimationData = data.m_AnimationCtrl.GetAnimationTemplateData().FindAnimationTemplate(m_AniGroup.int_AniGroupTID_02);
            m_CurrentSkillData = null;
        }
        else if (msg.m_MoveType == MOVE_TYPE.Dash)
        {
            m_CurrentAnimationData = data.m_AnimationCtrl.GetAnimationTemplateData().FindAnimationTemplate(m_AniGroup.int_AniGroupTID_03);
            m_CurrentSkillData = null;
        }
        else if (msg.m_MoveType == MOVE_TYPE.DashUp)
        {
            if (ProecssInput(data, manager, msg) == false)
            {
                return false;
            }

            // The target is offset along x by the attack distance: added when looking left,
            // subtracted otherwise. For example, x 10 with distance 3 looking left gives 13.
            data.TargetPos = data.transform.position;
            if (data.lookDirection == LookDirections.eLeft)
            {
                data.TargetPos.x += m_CurrentSkillData.float_AttackDistance;
            }
            else
            {
                data.TargetPos.x -= m_CurrentSkillData.float_AttackDistance;
            }

            data.tObject.speed = m_CurrentSkillData.float_AttackDistance / m_DashUpTime;
            // The gap between the fixed dash time and the clip length is added to the event time;
            // for example, 0.5 minus 0.3 adds 0.2 seconds.
            float _Remain = m_DashUpTime - m_CurrentAnimationData.float_TotalTime;

            AddTimeLineAniEvent(data, m_CurrentSkillData, 0f, m_AnimationPlayRemainTime + _Remain);

            PlaySkillEffectAndSound(data);
        }
        else
        {
            Debug.LogError("data.m_AnimationCtrl.PlayAnimation() : " + msg.m_MoveType);
        }

        m_CurrentMoveType = msg.m_MoveType;
        return true;
    }


    /// <summary>
    /// Returns true only when the move type, look direction and direction all match the object's
    /// current values and the manager is in MOVE. NOT_USE is logged and counts as different.
    /// </summary>
    private bool CheckSameMoveType(RuntimeObjectData data, ClientFsmManager manager, ClientFsmMessage msg)
    {
        if (msg.m_MoveType == MOVE_TYPE.NOT_USE)
        {
            Debug.LogError("msg.m_MoveType : " + msg.m_MoveType);
            return false;
        }

        if (data.moveType != msg.m_MoveType)
        {
            return false;
        }

        if (data.lookDirection != msg.m_LookDirection)
        {
            return false;
        }

        if (data.directionType != msg.m_Direction)
        {
            return false;
        }

        if (manager.m_CurrentStateType != SUB_STATE_TYPE.SubState_MOVE)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// A forced state uses the message's skill id. Otherwise, the first dash-up picks the normal
    /// attack skill, and later ones go to ProcessNextInput.
    /// </summary>
    private bool ProecssInput(RuntimeObjectData data, ClientFsmManager manager, ClientFsmMessage msg)
    {
        if (msg.m_ForceState > SUB_STATE_TYPE.None)
        {
            if (SetCurrentSkillData(data, msg, msg.m_SkillTID) == false)
            {
                Debug.LogError("SetCurrentSkillData(data, msg, msg.m_SkillTID) == false");
                return false;
            }
        }
        else
        {
            if (m_CurrentSkillData == null)
            {
                if (ProecssFirstInput(data, manager, msg) == false)
                {
                    Debug.LogError("ProecssFirstAttack(data, manager, msg) == false");
                    return false;
                }
            }
            else
            {
                if (ProcessNextInput(data, manager, msg) == false)
                {
                    return false;
                }
            }
        }

        return true;
    }

    private bool ProecssFirstInput(RuntimeObjectData data, ClientFsmManager manager, ClientFsmMessage msg)
    {
        int _SkillTID = -1;
        _SkillTID = FindFirstAttackSkillTID(data, manager, msg);
        return SetCurrentSkillData(data, msg, _SkillTID);
    }

    /// <summary>
    /// User input during an active skill never switches skill here. It returns false after possibly
    /// queuing the skill's input-next skill as an attack. Nothing is queued once the input window
    /// has ended and a next event already holds a skill. Non-user messages apply the message's
    /// skill id.
    /// </summary>
    private bool ProcessNextInput(RuntimeObjectData data, ClientFsmManager manager, ClientFsmMessage msg)
    {
        if (msg.m_IsUserInput == true)
        {
            if (m_CurrentSkillData == null)
            {
                return false;
            }

            if (m_InputAbleTime_End <= 0f)
            {
                if (m_NextTimeLineEvent != null)
                {
                    if (m_NextTimeLineEvent.m_SkillTID != -1)
                    {
                        return false;
                    }
                }
            }

            if (m_CurrentSkillData.int_InputNextSkillTID != -1)
            {
                AddTimeLineNextEvent(data, msg.m_LookDirection, COMMAND_TYPE.ATTACK, m_CurrentSkillData.int_InputNextSkillTID, m_AnimationPlayRemainTime);
            }

            return false;
        }

        return SetCurrentSkillData(data, msg, msg.m_SkillTID);
    }

    public override void ProcessTimeLineEvent(RuntimeObjectData data, float deltaTime, ClientFsmManager manager)
    {
        m_InputAbleTime_Start -= deltaTime;
        m_InputAbleTime_End -= deltaTime;
        m_AnimationPlayRemainTime -= deltaTime;

        ProcessAniTimeLineEvent(data, deltaTime, manager);

        ProecssTimeLineNextEvent(data, deltaTime, manager);
    }

    /// <summary>
    /// The skill must pass CheckAttackCondition before it is stored. The remaining time is the clip
    /// length plus NextDelayStart when that is set; for example, 0.6 plus 0.2 gives 0.8. A chained
    /// next skill is queued as a MOVE command at that time.
    /// </summary>
    private bool SetCurrentSkillData(RuntimeObjectData data, ClientFsmMessage msg, int skillTID)
    {
        if (skillTID == -1)
        {
            return false;
        }

        Character_SkillData _TempCurrentAttackSkillData = Character_SkillDataManager.instance.GetTemplateData(skillTID);
        if (CheckAttackCondition(data, _TempCurrentAttackSkillData, msg) == false)
        {
            Debug.LogError("CheckAttackCondition(m_CurrentWeaponSkillList[findSequence], msg) == false");
            return false;
        }

        m_CurrentSkillData = _TempCurrentAttackSkillData;

        if (m_CurrentSkillData == null)
        {
            Debug.LogError("m_CurrentSkillData == null");
            return false;
        }

        m_InputAbleTime_Start = m_CurrentSkillData.float_InputAbleTime_Start;
        m_InputAbleTime_End = m_CurrentSkillData.float_InputAbleTime_End;

        if (m_NextTimeLineEvent == null)
        {
            m_NextTimeLineEvent = new NextTimeLineEventMessage();
        }
        m_NextTimeLineEvent.Init();

        m_CurrentAnimationData = data.m_AnimationCtrl.GetAnimationTemplateData().FindAnimationTemplate(m_CurrentSkillData.int_AniGroupTID);

        m_AnimationPlayRemainTime = m_CurrentAnimationData.float_TotalTime;
        if (m_CurrentSkillData.float_NextDelayStart != -1f)
        {
            m_AnimationPlayRemainTime += m_CurrentSkillData.float_NextDelayStart;
        }

        if (m_CurrentSkillData.int_NextSkillTID != -1)
        {
            AddTimeLineNextEvent(data, msg.m_LookDirection, COMMAND_TYPE.MOVE, m_CurrentSkillData.int_NextSkillTID, m_AnimationPlayRemainTime);
        }

        return true;
    }

    /// <summary>
    /// Looks up the normal attack by job, weapon type and group slot 04. It returns -1 on any
    /// failure, which makes SetCurrentSkillData fail.
    /// </summary>
    private int FindFirstAttackSkillTID(RuntimeObjectData data, ClientFsmManager manager, ClientFsmMessage msg)
    {
        if (m_AniGroup == null)
        {
            Debug.LogError("m_AniGroup == null");
            return -1;
        }

        if (msg.m_MoveType != MOVE_TYPE.DashUp)
        {
            Debug.LogError("msg.m_MoveType != MOVE_TYPE.DashUp");
            return -1;
        }

        Character_SkillData _Skill = null;

        _Skill = Character_SkillDataManager.instance.GetTemplateDataOfNormalAttack
            (data.tObject.GetJobID(),
            data.tObject.GetCurrentWeaponType(),
            m_AniGroup.int_AniGroupTID_04);

        if (_Skill == null)
        {
            Debug.LogError("FindFirstAttackSkillTID() == -1");
            return -1;
        }

        return _Skill.int_SkillTID;
    }

    /// <summary>
    /// Plays each of the skill's three effect ids and three sound ids that is not -1, passing the
    /// skill's animation speed to the effects.
    /// </summary>
    private void PlaySkillEffectAndSound(RuntimeObjectData data)
    {
        if (m_CurrentSkillData == null)
        {
            return;
        }

        if (m_CurrentSkillData.int_EffectTID_01 != -1)
        {
            EffectProcessManager.instance.PlayEffect(
                 m_CurrentSkillData.int_EffectTID_01,
                0f,
                data.m_LinkedEffectList,
                m_CurrentSkillData.float_AnimationSpeed
                );
        }

        if (m_CurrentSkillData.int_EffectTID_02 != -1)
        {
            EffectProcessManager.instance.PlayEffect(
                 m_CurrentSkillData.int_EffectTID_02,
                0f,
                data.m_LinkedEffectList,
                m_CurrentSkillData.float_AnimationSpeed
                );
        }

        if (m_CurrentSkillData.int_EffectTID_03 != -1)
        {
            EffectProcessManager.instance.PlayEffect(
                m_CurrentSkillData.int_EffectTID_03,
                0f,
                data.m_LinkedEffectList,
                m_CurrentSkillData.float_AnimationSpeed
                );
        }

        if (m_CurrentSkillData.int_SoundTID_01 != -1)
        {
            EffectProcessManager.instance.PlaySound(
                m_CurrentSkillData.int_SoundTID_01,
                0f,
                data.m_LinkedEffectList
                );
        }

        if (m_CurrentSkillData.int_SoundTID_02 != -1)
        {
            EffectProcessManager.instance.PlaySound(
                m_CurrentSkillData.int_SoundTID_02,
                0f,
                data.m_LinkedEffectList
                );
        }

        if (m_CurrentSkillData.int_SoundTID_03 != -1)
        {
            EffectProcessManager.instance.PlaySound(
                m_CurrentSkillData.int_SoundTID_03,
                0f,
                data.m_LinkedEffectList
                );
        }
    }
}
