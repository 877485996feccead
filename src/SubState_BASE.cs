/*
 * Drives the timed side effects of a character sub-state in a client state machine, with Enter and
 * UpdateState left to each concrete state. Skill or hit data are turned into up to two timed
 * animation events (START and END), an optional queued follow-up skill, and an optional hit-pause
 * timer; each Process method counts one of these down by deltaTime. When an animation event or
 * follow-up comes due, it becomes a ClientFsmMessage that is queued through
 * manager.PushLateFsmMessage, while a due pause stretches the current animation directly. A hit
 * pause also pushes back every pending timer so they keep their place relative to the animation.
 * Exit and OnDestroy reset this shared timer state.
 */
using UnityEngine;
using System.Collections.Generic;

public abstract class SubState_BASE : MonoBehaviour
{
    public bool m_DebugMessage = false;

    /// <summary>
    /// Exit and OnDestroy set this back to null.
    /// </summary>
    protected Animation_BaseData m_CurrentAnimationData = null;
    /// <summary>
    /// Created on first use by AddTimeLineNextEvent; an m_SkillTID of -1 means no follow-up is
    /// pending, and ProcessAniTimeLineEvent holds the END event back while one is.
    /// </summary>
    protected NextTimeLineEventMessage m_NextTimeLineEvent = null;
    /// <summary>
    /// Created on first use by SetAniDelayTimeLineEventStart; counts down to the moment the current
    /// animation is paused.
    /// </summary>
    protected AnimationDelayTimeLineMessage m_AniDelayTimeLineEvent = null;

    /// <summary>
    /// Keyed by event type, so it holds at most one START and one END event; each
    /// AddTimeLineAniEvent overload clears it before refilling.
    /// </summary>
    protected Dictionary<AniTimeLineEventType, AnimationTimeLineEventMessage> m_AniTimeLineEventList = new Dictionary<AniTimeLineEventType, AnimationTimeLineEventMessage>();
    /// <summary>
    /// Keys that fired are gathered here and removed after the loop, because removing from a
    /// Dictionary while enumerating it throws InvalidOperationException.
    /// </summary>
    protected List<AniTimeLineEventType> m_RemoveAniTimeLineEventList = new List<AniTimeLineEventType>();

    /// <summary>
    /// START fires at the skill's start offset and END at the end time passed to
    /// AddTimeLineAniEvent.
    /// </summary>
    public enum AniTimeLineEventType
    {
        START               = 0,
        END                 = 1,
    }

    /// <summary>
    /// 상태 진입
    /// </summary>
    /// <param name="data">CSharpObject 런타임데이터</param>
    /// <param name="manager">State메신저관리</param>
    /// <returns></returns>
    public abstract bool Enter(RuntimeObjectData data, ClientFsmManager manager, ClientFsmMessage msg);

    /// <summary>
    /// 상태 및 현재 상태 유지, 카운트 업데이트 
    /// </summary>
    /// <param name="data">CSharpObject 런타임데이터</param>
    /// <returns></returns>
    public abstract bool UpdateState(RuntimeObjectData data, ClientFsmManager manager, ClientFsmMessage msg);

    /// <summary>
    /// Empty hook for subclasses.
    /// </summary>
    protected virtual void Init(RuntimeObjectData data, ClientFsmManager manager, ClientFsmMessage msg)
    {
    }
    
    /// <summary>
    /// Returns null unless a subclass overrides it.
    /// </summary>
    public virtual Character_SkillData GetCurrentSkillData()
    {
        return null;
    }

    /// <summary>
    /// Returns true unless a subclass overrides it.
    /// </summary>
    public virtual bool GetEnableSkillInput(RuntimeObjectData data)
    {
        return true;
    }

    /// <summary>
    /// Drops all pending events so timers left from this state cannot fire after the next state is
    /// entered, then reports the object's end position through MessageGenerator; returns true in
    /// every case.
    /// </summary>
    public virtual bool Exit(RuntimeObjectData data)
    {
        m_CurrentAnimationData = null;

        m_AniTimeLineEventList.Clear();
        m_RemoveAniTimeLineEventList.Clear();
        
        if (m_NextTimeLineEvent != null)
        {
            m_NextTimeLineEvent.Init();
        }

        if (m_AniDelayTimeLineEvent != null)
        {
            m_AniDelayTimeLineEvent.Init();
        }
        
        MessageGenerator.instance.P2PSendEndPos(data);

        return true;
    }

    /// <summary>
    /// After this runs, both event collections are null, so any later call to a Process or Add
    /// method on this component throws NullReferenceException.
    /// </summary>
    public virtual void OnDestroy()
    {
        m_CurrentAnimationData = null;

        m_AniTimeLineEventList.Clear();
        m_AniTimeLineEventList = null;
        m_RemoveAniTimeLineEventList.Clear();
        m_RemoveAniTimeLineEventList = null;

        m_NextTimeLineEvent = null;
        m_AniDelayTimeLineEvent = null;
    }

    public virtual void PlayStopState(RuntimeObjectData data, ClientFsmManager manager, ClientFsmMessage msg)
    {
    }

    public virtual void ProcessTimeLineEvent(RuntimeObjectData data, float deltaTime, ClientFsmManager manager)
    {
    }

    /// <summary>
    /// Counts each queued event down and turns each one that has reached zero into a state message.
    /// For example, a START event at 0.08 with deltaTime 0.05 drops to 0.03 on the first call and
    /// fires on the second.
    /// </summary>
    protected virtual void ProcessAniTimeLineEvent(RuntimeObjectData data, float deltaTime, ClientFsmManager manager)
    {
        if (m_AniTimeLineEventList.Count == 0)
        {
            return;
        }

        ClientFsmMessage msg = null;

        foreach (KeyValuePair<AniTimeLineEventType, AnimationTimeLineEventMessage> iterTimeLine in m_AniTimeLineEventList)
        {
            // While a follow-up skill is pending, the END event is skipped entirely, so its timer
            // is frozen rather than counted down.
            if (m_NextTimeLineEvent != null && m_NextTimeLineEvent.m_SkillTID != -1)
            {
                if (iterTimeLine.Key == AniTimeLineEventType.END)
                {
                    continue;
                }
            }

            iterTimeLine.Value.m_RemainTime -= deltaTime;

            if (iterTimeLine.Value.m_RemainTime <= 0)
            {
                msg = new ClientFsmMessage();
                ConvertAniEventMsgToStateMessage(data, manager, msg, iterTimeLine.Value);
				// Carries the guider's current arrow input into the message when a guider exists.
				if(data.m_AnimationGuider != null)
				{
					msg.m_DirectionArrow = (sbyte)data.m_AnimationGuider.m_DirectionArrow;
				}
                manager.PushLateFsmMessage(data, msg);
                
                // Removal is deferred, since the dictionary is still being enumerated.
                m_RemoveAniTimeLineEventList.Add(iterTimeLine.Key);
            }
        }

        foreach (AniTimeLineEventType iterRemove in m_RemoveAniTimeLineEventList)
        {
            m_AniTimeLineEventList.Remove(iterRemove);
        }

        m_RemoveAniTimeLineEventList.Clear();
    }

    /// <summary>
    /// Returns true only on the call that sends the follow-up message. The zero check comes before
    /// the decrement, so the event fires one call after its timer crosses zero: with 0.03 left and
    /// deltaTime 0.05, the first call leaves -0.02 and the second call fires. A timer that starts
    /// at 0 fires on the first call.
    /// </summary>
    protected virtual bool ProecssTimeLineNextEvent(RuntimeObjectData data, float deltaTime, ClientFsmManager manager)
    {
        if (m_NextTimeLineEvent == null)
        {
            return false;
        }

        if (m_NextTimeLineEvent.m_SkillTID == -1)
        {
            return false;
        }

        if (m_NextTimeLineEvent.m_RemainTime <= 0)
        {
            ClientFsmMessage msg = new ClientFsmMessage();
            ConvertNextTimeEventMsgToStateMessage(msg, m_NextTimeLineEvent);

            manager.PushLateFsmMessage(data, msg);

            // 초기화..
            m_NextTimeLineEvent.Init();
            return true;
        }

        m_NextTimeLineEvent.m_RemainTime -= deltaTime;

        return false;
    }

    /// <summary>
    /// Disabled unless the event is started and its timer is above -1. Unlike the follow-up event,
    /// the decrement happens first, so the pause begins on the same call that the timer reaches
    /// zero.
    /// </summary>
    public virtual void ProcessDelayAniEvent(RuntimeObjectData data, float deltaTime)
    {
        if (m_AniDelayTimeLineEvent == null)
        {
            return;
        }

        if (m_AniDelayTimeLineEvent.m_Start == false)
        {
            return;
        }

        if (m_AniDelayTimeLineEvent.m_RemainTime <= -1)
        {
            return;
        }

        m_AniDelayTimeLineEvent.m_RemainTime -= deltaTime;

        if (m_AniDelayTimeLineEvent.m_RemainTime <= 0)
        {
            // Stretches the playing animation by the stored pause length, then resets the event so
            // it runs only once.
            data.m_AnimationCtrl.DelayCurrentAnimation(m_AniDelayTimeLineEvent.m_DelayTime);
            m_AniDelayTimeLineEvent.Init();
        }
    }

    /// <summary>
    /// Rebuilds the animation events from skill data, clearing any old ones first.
    /// </summary>
    public void AddTimeLineAniEvent(RuntimeObjectData data, Character_SkillData tempData, float addStartTime, float EndTime)
    {
		AnimationTimeLineEventMessage msg = null;
		
		m_AniTimeLineEventList.Clear();

        // 이벤트 등록..
		if (tempData.int_StartEvent_ChangeMode != COMMAND_TYPE.NOT_USE ||
			tempData.int_StartEvent_ChangePosture != POSTURE_TYPE.NOT_USE ||
            tempData.int_StartEvent_ChangeMoveType != MOVE_TYPE.NOT_USE ||
            tempData.int_StartEvent_ChangeRootDirection != CHANGE_ROOT_DIRECTION.NOT_USE ||
            tempData.int_StartEvent_UseGravity != USE_GRAVITY.NOT_USE || 
            tempData.int_StartEvent_ChangeCollisionFlags != COLLISIONFLAG_TYPE.NOT_USE)
        {
            // With no start offset and no command change, the changes are written straight to data
            // without waiting a frame. Any command change, or a nonzero addStartTime, forces the
            // queued path instead: for example, a posture change with addStartTime 0.2 becomes a
            // START event due in 0.2 seconds.
            if (addStartTime == 0 && tempData.int_StartEvent_ChangeMode == COMMAND_TYPE.NOT_USE)
            {
                if (tempData.int_StartEvent_ChangePosture != POSTURE_TYPE.NOT_USE)
                {
                    data.Posture = tempData.int_StartEvent_ChangePosture;
                }

                if (tempData.int_StartEvent_ChangeMoveType != MOVE_TYPE.NOT_USE)
                {
                    data.moveType = tempData.int_StartEvent_ChangeMoveType;
                }

                if (tempData.int_StartEvent_ChangeRootDirection != CHANGE_ROOT_DIRECTION.NOT_USE)
                {
                    data.lookDirection = ConvertLookDirectionToRootDirection(data.lookDirection, tempData.int_StartEvent_ChangeRootDirection);
					// Keeps a pending follow-up facing the same way as the character after its
					// facing changes.
					if(m_NextTimeLineEvent != null )
					{
						m_NextTimeLineEvent.m_LookDirection = data.lookDirection;
					}
                }

                if (tempData.int_StartEvent_UseGravity != USE_GRAVITY.NOT_USE)
                {
                    data.IsUseGravity = tempData.int_StartEvent_UseGravity;
                }

                if (tempData.int_StartEvent_ChangeCollisionFlags != COLLISIONFLAG_TYPE.NOT_USE)
                {
                    data.collisionFlag = (CollisionFlags)tempData.int_StartEvent_ChangeCollisionFlags;
                }
            }
            else
            {
                msg = new AnimationTimeLineEventMessage();
                msg.m_RemainTime = 0 + addStartTime;
                msg.m_ChangeCommand = tempData.int_StartEvent_ChangeMode;
                msg.m_ChangePosture = tempData.int_StartEvent_ChangePosture;
                msg.m_ChangeMoveType = tempData.int_StartEvent_ChangeMoveType;
                msg.m_ChangeRootDirection = tempData.int_StartEvent_ChangeRootDirection;
                msg.m_ChangeUseGravity = tempData.int_StartEvent_UseGravity;
                msg.m_ChangeCollisionFlags = tempData.int_StartEvent_ChangeCollisionFlags;

                m_AniTimeLineEventList.Add(AniTimeLineEventType.START, msg);
            }
        }

        // The play event has no root-direction field, so an END event never changes facing.
        if (tempData.int_PlayEvent_ChangeMode != COMMAND_TYPE.NOT_USE ||
		tempData.int_PlayEvent_ChangePosture != POSTURE_TYPE.NOT_USE ||
            tempData.int_PlayEvent_ChangeMoveType != MOVE_TYPE.NOT_USE ||
            tempData.int_PlayEvent_UseGravity != USE_GRAVITY.NOT_USE ||
            tempData.int_PlayEvent_ChangeCollisionFlags != COLLISIONFLAG_TYPE.NOT_USE)
        {
            msg = new AnimationTimeLineEventMessage();
            msg.m_RemainTime = EndTime;
            msg.m_ChangeCommand = tempData.int_PlayEvent_ChangeMode;
            msg.m_ChangePosture = tempData.int_PlayEvent_ChangePosture;
            msg.m_ChangeMoveType = tempData.int_PlayEvent_ChangeMoveType;
            msg.m_ChangeUseGravity = tempData.int_PlayEvent_UseGravity;
            msg.m_ChangeCollisionFlags = tempData.int_PlayEvent_ChangeCollisionFlags;

            m_AniTimeLineEventList.Add(AniTimeLineEventType.END, msg);
        }
    }

    //add hit event
    public virtual void AddTimeLineAniEvent(RuntimeObjectData data, SubState_HitData tempData, float EndTime)
    {
        // Hit variant: the START event is always due at 0, so start changes are applied at once
        // whenever no command change is present, and facing is never changed.
        AnimationTimeLineEventMessage msg = null;

        m_AniTimeLineEventList.Clear();

        // 이벤트 등록..
        if (tempData.short_StartEvent_ChangeMode != COMMAND_TYPE.NOT_USE ||
            tempData.short_StartEvent_ChangePosture != POSTURE_TYPE.NOT_USE ||
            tempData.short_StartEvent_ChangeMoveType != MOVE_TYPE.NOT_USE ||
            tempData.short_StartEvent_UseGravity != USE_GRAVITY.NOT_USE ||
            tempData.short_StartEvent_ChangeCollisionFlags != COLLISIONFLAG_TYPE.NOT_USE)
        {
            if (tempData.short_StartEvent_ChangeMode == COMMAND_TYPE.NOT_USE)
            {
                if (tempData.short_StartEvent_ChangePosture != POSTURE_TYPE.NOT_USE)
                {
                    data.Posture = tempData.short_StartEvent_ChangePosture;
                }

                if (tempData.short_StartEvent_ChangeMoveType != MOVE_TYPE.NOT_USE)
                {
                    data.moveType = tempData.short_StartEvent_ChangeMoveType;
                }

                if (tempData.short_StartEvent_UseGravity != USE_GRAVITY.NOT_USE)
                {
                    data.IsUseGravity = tempData.short_StartEvent_UseGravity;
                }

                if (tempData.short_StartEvent_ChangeCollisionFlags != COLLISIONFLAG_TYPE.NOT_USE)
                {
                    data.collisionFlag = (CollisionFlags)tempData.short_StartEvent_ChangeCollisionFlags;
                }
            }
            else
            {
                msg = new AnimationTimeLineEventMessage();
                msg.m_RemainTime = 0;
                msg.m_ChangeCommand = tempData.short_StartEvent_ChangeMode;
                msg.m_ChangePosture = tempData.short_StartEvent_ChangePosture;
                msg.m_ChangeMoveType = tempData.short_StartEvent_ChangeMoveType;
                msg.m_ChangeUseGravity = tempData.short_StartEvent_UseGravity;
                msg.m_ChangeCollisionFlags = tempData.short_StartEvent_ChangeCollisionFlags;

                m_AniTimeLineEventList.Add(AniTimeLineEventType.START, msg);
            }
        }

        if (tempData.short_PlayEvent_ChangeMode != COMMAND_TYPE.NOT_USE ||
            tempData.short_PlayEvent_ChangePosture != POSTURE_TYPE.NOT_USE ||
            tempData.short_PlayEvent_ChangeMoveType != MOVE_TYPE.NOT_USE ||
            tempData.short_PlayEvent_UseGravity != USE_GRAVITY.NOT_USE ||
            tempData.short_PlayEvent_ChangeCollisionFlags != COLLISIONFLAG_TYPE.NOT_USE)
        {
            msg = new AnimationTimeLineEventMessage();
            msg.m_RemainTime = EndTime;
            msg.m_ChangeCommand = tempData.short_PlayEvent_ChangeMode;
            msg.m_ChangePosture = tempData.short_PlayEvent_ChangePosture;
            msg.m_ChangeMoveType = tempData.short_PlayEvent_ChangeMoveType;
            msg.m_ChangeUseGravity = tempData.short_PlayEvent_UseGravity;
            msg.m_ChangeCollisionFlags = tempData.short_PlayEvent_ChangeCollisionFlags;

            m_AniTimeLineEventList.Add(AniTimeLineEventType.END, msg);
        }
    }

    /// <summary>
    /// Only overwrites the timer of an event that already exists; a missing key is ignored, and no
    /// entry is created.
    /// </summary>
    public void SetAnimationTimeLineEventRemainTime(AniTimeLineEventType type, float time)
    {
        if (type == AniTimeLineEventType.START && m_AniTimeLineEventList.ContainsKey(type) == true)
        {
            m_AniTimeLineEventList[type].m_RemainTime = time;
        }
        else if (type == AniTimeLineEventType.END && m_AniTimeLineEventList.ContainsKey(type) == true)
        {
            m_AniTimeLineEventList[type].m_RemainTime = time;
        }
    }

    /// <summary>
    /// A skillTID of -1 leaves any pending follow-up untouched. Otherwise it overwrites the single
    /// pending follow-up, leaving its m_ForceState as it was.
    /// </summary>
    protected virtual void AddTimeLineNextEvent(RuntimeObjectData data, LookDirections lookDir, COMMAND_TYPE type, int skillTID, float remainTime)
    {
        if (skillTID == -1)
        {
            return;
        }

        if (m_NextTimeLineEvent == null)
        {
            m_NextTimeLineEvent = new NextTimeLineEventMessage();
        }

        m_NextTimeLineEvent.m_LookDirection = lookDir;
        m_NextTimeLineEvent.m_RemainTime = remainTime;
        m_NextTimeLineEvent.m_SkillTID = skillTID;
        m_NextTimeLineEvent.m_CommandType = type;
    }

    /// <summary>
    /// Same as the overload above, but it also sets a forced sub-state for the follow-up message.
    /// </summary>
    protected virtual void AddTimeLineNextEvent(RuntimeObjectData data, LookDirections lookDir, SUB_STATE_TYPE forceState, COMMAND_TYPE type, int skillTID, float remainTime)
    {
        if (skillTID == -1)
        {
            return;
        }

        if (m_NextTimeLineEvent == null)
        {
            m_NextTimeLineEvent = new NextTimeLineEventMessage();
        }

        m_NextTimeLineEvent.m_LookDirection = lookDir;
        m_NextTimeLineEvent.m_ForceState = forceState;
        m_NextTimeLineEvent.m_RemainTime = remainTime;
        m_NextTimeLineEvent.m_SkillTID = skillTID;
        m_NextTimeLineEvent.m_CommandType = type;
    }
    

    /// <summary>
    /// On a failed attack, nothing happens: no pause and no camera shake.
    /// </summary>
    public virtual void ProcessAttackResult(RuntimeObjectData data, bool success, Character_SkillData template)
    {
        if (success == true)
        {
            SetAniDelayTimeLineEventStart(success, template);
            CameraMgr.instance.Set_Shake(template);
        }
    }

	/// <summary>
	/// Resets and arms the hit pause. The timers are only shifted when both pause values are set,
	/// and that shift happens even when start is false.
	/// </summary>
	public virtual void SetAniDelayTimeLineEventStart(bool start, Character_SkillData data)
	{
		if(m_AniDelayTimeLineEvent == null)
		{ 
			m_AniDelayTimeLineEvent = new AnimationDelayTimeLineMessage();
		}

		m_AniDelayTimeLineEvent.Init();
		m_AniDelayTimeLineEvent.m_Start = start;

		if (data.float_PauseTime != -1 && data.float_PauseTimeValue != -1)
		{
			// The pause point is given in animation time, so it is divided by the animation speed
			// to get real time: a PauseTime of 0.3 at speed 1.5 gives 0.2 seconds.
			m_AniDelayTimeLineEvent.m_RemainTime = data.float_PauseTime/data.float_AnimationSpeed;      //사용자 정의 : 히트시작시점
			m_AniDelayTimeLineEvent.m_DelayTime = data.float_PauseTimeValue;              //사용자 정의 : 멈추는시간

			if(m_NextTimeLineEvent != null)
			{
				// The pending follow-up and every queued event are pushed back by the pause
				// length, so they still fire at the same point in the animation. For example, an
				// END event due in 0.5 with a pause of 0.1 becomes due in 0.6.
				m_NextTimeLineEvent.m_RemainTime += data.float_PauseTimeValue;
			}

			if (m_AniTimeLineEventList.Count != 0)
			{
				foreach (var iter in m_AniTimeLineEventList)
				{
					iter.Value.m_RemainTime += data.float_PauseTimeValue;
				}
			}
		}
	}
	
    /// <summary>
    /// Re-arms the pause only when one has already started and the skill defines a pause length.
    /// Each call shifts all pending timers by the pause length again, so repeated calls add up.
    /// </summary>
    public void AddAniDelayTimeLineEvent(Character_SkillData data)
    {
        if (data.float_PauseTimeValue <= -1)
        {
            return;
        }

        if (m_AniDelayTimeLineEvent == null)
        {
            return;
        }

        if (m_AniDelayTimeLineEvent.m_Start == false)
        {
            return;
        }

        SetAniDelayTimeLineEventStart(m_AniDelayTimeLineEvent.m_Start, data);
    }

	/// <summary>
	/// Copies only the fields that are not NOT_USE. The root direction is resolved against
	/// data.lookDirection at the moment the event fires, not when it was queued.
	/// </summary>
	protected void ConvertAniEventMsgToStateMessage(RuntimeObjectData data, ClientFsmManager manager, ClientFsmMessage msg, AnimationTimeLineEventMessage aniMsg)
    {
        if (aniMsg.m_ChangeCommand != COMMAND_TYPE.NOT_USE)
        {
            msg.m_CommandType = (COMMAND_TYPE)aniMsg.m_ChangeCommand;
        }

        if (aniMsg.m_ChangePosture != POSTURE_TYPE.NOT_USE)
        {
            msg.m_PostureType = (POSTURE_TYPE)aniMsg.m_ChangePosture;
        }

        if (aniMsg.m_ChangeMoveType != MOVE_TYPE.NOT_USE)
        {
            msg.m_MoveType = (MOVE_TYPE)aniMsg.m_ChangeMoveType;
        }

        if (aniMsg.m_ChangeRootDirection != CHANGE_ROOT_DIRECTION.NOT_USE)
        {
            msg.m_LookDirection = ConvertLookDirectionToRootDirection(data.lookDirection, aniMsg.m_ChangeRootDirection);
        }

        if (aniMsg.m_ChangeUseGravity != USE_GRAVITY.NOT_USE)
        {
            msg.m_UseGravity = (USE_GRAVITY)aniMsg.m_ChangeUseGravity;
        }
        
        if (aniMsg.m_ChangeCollisionFlags != COLLISIONFLAG_TYPE.NOT_USE)
        {
            msg.m_CollisionflagType = (COLLISIONFLAG_TYPE)aniMsg.m_ChangeCollisionFlags;
        }
    }

    /// <summary>
    /// NOT_USE and NONE keep the current facing. REVERSE swaps left and right, and gives eNotUse
    /// for any other facing. As written, LEFT maps to eRight and RIGHT maps to eLeft.
    /// </summary>
    protected LookDirections ConvertLookDirectionToRootDirection(LookDirections srcDirection, CHANGE_ROOT_DIRECTION changeDirection)
    {
        switch (changeDirection)
        {
            case CHANGE_ROOT_DIRECTION.NOT_USE:
                return srcDirection;

            case CHANGE_ROOT_DIRECTION.NONE:
                return srcDirection;

            case CHANGE_ROOT_DIRECTION.REVERSE:
                {
                    if (srcDirection == LookDirections.eLeft)
                    {
                        return LookDirections.eRight;
                    }
                    else if (srcDirection == LookDirections.eRight)
                    {
                        return LookDirections.eLeft;
                    }
                    
                    return LookDirections.eNotUse;
                }

            case CHANGE_ROOT_DIRECTION.LEFT:
                return LookDirections.eRight;
                
            case CHANGE_ROOT_DIRECTION.RIGHT:
                return LookDirections.eLeft;    

            default:
                return LookDirections.eNotUse;
        }
    }

    /// <summary>
    /// Copies only the fields that hold a value; m_HitTID and m_DamageforceType are not set by
    /// either AddTimeLineNextEvent overload, so they pass through whatever values the object
    /// already holds.
    /// </summary>
    protected void ConvertNextTimeEventMsgToStateMessage(ClientFsmMessage msg, NextTimeLineEventMessage nextMsg)
    {
        if (nextMsg.m_LookDirection != LookDirections.eNotUse)
        {
            msg.m_LookDirection = nextMsg.m_LookDirection;
        }

        if (nextMsg.m_ForceState != SUB_STATE_TYPE.Not_Use)
        {
            msg.m_ForceState = nextMsg.m_ForceState;
        }

        if (nextMsg.m_SkillTID != -1)
        {
            msg.m_SkillTID = nextMsg.m_SkillTID;
        }

        if (nextMsg.m_HitTID != -1)
        {
            msg.m_HitTID = nextMsg.m_HitTID;
        }

        if (nextMsg.m_CommandType != COMMAND_TYPE.NOT_USE)
        {
            msg.m_CommandType = nextMsg.m_CommandType;
        }

		if (nextMsg.m_DamageforceType != DAMAGEFORCE_TYPE.NOT_USE)
		{
			msg.m_DamageforceType = nextMsg.m_DamageforceType;
		}

        // 다음 이벤트는 방향키로 제어 해줄수 없음..
        msg.m_DirectionArrow = -10;
    }

    /// <summary>
    /// Writes each message field to data unless it holds its "not used" value.
    /// </summary>
    protected virtual void SetStateMessage(RuntimeObjectData data, ClientFsmMessage msg)
    {
        if (msg.m_LookDirection != LookDirections.eNotUse)
        {
            data.lookDirection = msg.m_LookDirection;
        }

        if (msg.m_MoveMethod != MOVE_METHOD.eNotUse)
        {
            data.targetMode = msg.m_MoveMethod;
        }

        if (msg.m_PostureType != POSTURE_TYPE.NOT_USE)
        {
            data.Posture = msg.m_PostureType;
        }

        if (msg.m_MoveType != MOVE_TYPE.NOT_USE)
        {
            data.moveType = msg.m_MoveType;
        }

		if (msg.m_DamageforceType != DAMAGEFORCE_TYPE.NOT_USE)
		{
			data.m_DamageForceType = msg.m_DamageforceType;
		}
		
        if (msg.m_UseGravity != USE_GRAVITY.NOT_USE)
        {
            data.IsUseGravity = msg.m_UseGravity;
        }
        
        if (msg.m_CollisionflagType != COLLISIONFLAG_TYPE.NOT_USE)
        {
            data.collisionFlag = (CollisionFlags)msg.m_CollisionflagType;
        }
        
        if (msg.m_Direction != AngleType.eNone)
        {
            data.targetDirection = MathfEx.AngleTypeToDirection(msg.m_Direction, true);
        }

        // Vector3.zero is treated as "no target", so a target exactly at the origin cannot be set
        // through this path.
        if (msg.m_TargetPostion != Vector3.zero)
        {
            data.TargetPos = msg.m_TargetPostion;
        }
    }

    /// <summary>
    /// Returns false on the first mismatch. A NOT_USE template value means "don't care". Posture,
    /// move type and damage force are compared with data, while the command is compared with the
    /// message. For example, a template that requires a posture other than data.Posture fails even
    /// when every other check would pass.
    /// </summary>
    protected bool CheckAttackCondition(RuntimeObjectData data, Character_SkillData template, ClientFsmMessage msg)
    {
        // 강제로 상태 변경되는 Msg라면 조건을 체크하지 않는다..
        if (msg.m_ForceState > SUB_STATE_TYPE.Not_Use)
        {
            return true;
        }
        
        if (template.int_CheckPosture != POSTURE_TYPE.NOT_USE && template.int_CheckPosture != data.Posture)
        {
            return false;
        }

        if (template.int_CheckMoveType != MOVE_TYPE.NOT_USE && template.int_CheckMoveType != data.moveType)
        {
            return false;
        }

        if (template.int_CheckDamageForce != DAMAGEFORCE_TYPE.NOT_USE && template.int_CheckDamageForce != data.m_DamageForceType)
        {
            return false;
        }

        if (template.int_CheckCommand != COMMAND_TYPE.NOT_USE && template.int_CheckCommand != msg.m_CommandType)
        {
            return false;
        }

		return true;
    }
}
