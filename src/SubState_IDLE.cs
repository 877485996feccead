/*
 * Puts a character or NPC into its idle pose. Enter takes the first animation of the idle group
 * named by the avatar or mob template, stops the object and plays that animation through
 * UpdateState. It then sends a move-position message unless the FSM's current state is a hit. When
 * the template has no idle id, the animation is skipped but the stop and the message still happen.
 */
using UnityEngine;

public class SubState_IDLE : SubState_BASE
{
    #region variables

    private Animation_GroupData m_AniGroupData = null;
    /// <summary>
    /// True when no idle animation id was found. Exit resets it, because Enter only ever sets it.
    /// </summary>
    private bool m_IsAniSkip = false;

    #endregion variables

    public override void OnDestroy()
    {
        base.OnDestroy();

        m_AniGroupData = null;
    }

    public override bool Enter(RuntimeObjectData data, ClientFsmManager manager, ClientFsmMessage msg)
    {
        if (m_DebugMessage == true)
        {
            Util.DebugLog("Enter_SubState_IDLE");
        }

        // Other object types only log, leaving -1, which turns on skip mode instead of failing
        // entry.
        int _IdleAniTID = -1;
        if (data.tObject.type == OBJECT_TYPE_DEF.OBJECT_TYPE_CHAR)
        {
            _IdleAniTID = ((CAvatar)(data.tObject)).avatarTemplate.int_Idle;
        }
        else if (data.tObject.type == OBJECT_TYPE_DEF.OBJECT_TYPE_NPC)
        {
            _IdleAniTID = ((CNPC)(data.tObject)).mobTemplate.int_Idle;
        }
        else
        {
            Debug.LogError("data.tObject.type : " + data.tObject.type);
        }

        if (_IdleAniTID == -1)
        {
            m_IsAniSkip = true;
        }


        if (m_IsAniSkip == false)
        {
            m_AniGroupData = Animation_GroupDataManager.instance.GetTemplateData(_IdleAniTID);

            if (m_AniGroupData == null)
            {
                Debug.LogError("m_AniGroupData == null : " + _IdleAniTID);
                return false;
            }

            if (data.m_AnimationCtrl.GetAnimationTemplateData() != null)
            {
                m_CurrentAnimationData = data.m_AnimationCtrl.GetAnimationTemplateData().FindAnimationTemplate(m_AniGroupData.int_AniGroupTID_01);
            }
            else
            {
                Debug.LogError("data.m_AnimationCtrl.GetAnimationTemplateData() is null : " + _IdleAniTID);
                return false;
            }
        }

        // Zero speed and move method eNone stop the object. A warp method is kept so that it still
        // reaches the position message.
        data.tObject.speed = 0f;
        if (msg.m_MoveMethod != MOVE_METHOD.eWarp)
        {
            msg.m_MoveMethod = MOVE_METHOD.eNone;
        }

        UpdateState(data, manager, msg);

        // No position message is sent while the current state is a hit.
        if (data.m_ClientFsmManager.m_CurrentStateType != SUB_STATE_TYPE.SubState_HIT)
        {
            MessageGenerator.instance.SendMovePos(data, msg);
        }

        return true;
    }

    public override bool UpdateState(RuntimeObjectData data, ClientFsmManager manager, ClientFsmMessage msg)
    {
        if (m_DebugMessage == true)
        {
            Util.DebugLog("Update_SubState_IDLE");
        }

        SetStateMessage(data, msg);

        // In skip mode only the state message is stored. Otherwise a missing clip makes the update
        // fail.
        if (m_IsAniSkip == false)
        {
            if (m_CurrentAnimationData == null)
            {
                Debug.LogError("m_CurrentAnimationData == null : ");
                return false;
            }
            data.m_AnimationCtrl.PlayAnimation(m_CurrentAnimationData.int_AniGroupTID, m_CurrentAnimationData.float_Speed);
        }

        return true;
    }


    public override bool Exit(RuntimeObjectData data)
    {
        if (m_DebugMessage == true)
        {
            Util.DebugLog("Exit_SubState_IDLE");
        }

        // Clears the cached group and the skip flag after the base exit, so the next Enter looks
        // both up again.
        base.Exit(data);
        m_AniGroupData = null;
        m_IsAniSkip = false;
        return true;
    }
}
