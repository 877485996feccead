/*
 * Handles incoming peer-to-peer messages. Most Recv_ methods find the object named in the payload
 * through ObjectMgr, snap its transform to the position the sender reported, and then pass state
 * on to that object's FSM manager or buff manager. Other handlers forward straight to
 * MessageGenerator, or only log and accept. A handler returns false, after logging an error, when
 * the object or its runtime data is missing. Every other path returns true.
 */
using UnityEngine;

using Client2Client;
using Nettention.Proud;

public class P2PClientGameNetworkProcess {

    /// <summary>
    /// When true, each handler logs its own name on entry. It starts false and nothing in this
    /// class changes it, so those traces stay off.
    /// </summary>
    bool m_DebugMessage = false;

    public P2PClientGameNetworkProcess() {}

    /// <summary>
    /// Zero means success. Any other code is cast to PK_RESULT, and its name is logged and shown in
    /// a message box before the method returns false. For example, 0 returns true with no UI, while
    /// a code outside the enum displays as its plain number.
    /// </summary>
    public bool CheckErrorCode(int nErrorCode)
    {
        if (nErrorCode != 0)
        {
            Debug.LogError(((PK_RESULT)nErrorCode).ToString());
            NGUIMgr.OpenMessageBox(((PK_RESULT)nErrorCode).ToString());
            return false;
        }

        return true;
    }

    /// <summary>
    /// Only the string argument reaches the debug log. The int and float arguments are ignored.
    /// </summary>
    public bool Recv_P2PChat(HostID remote, RmiContext rmiContext, string a, int b, float c)
    {
        if (m_DebugMessage) { Util.DebugLog("Recv_P2PChat"); }

        Util.DebugLog(a);

        return true;
    }

    /// <summary>
    /// Snaps an object to the final position a peer reports. It sends no FSM message, so the
    /// object's state machine is left as it is.
    /// </summary>
    public bool Recv_P2PEndPosMessage(HostID remote, RmiContext rmiContext, TEndPosMessage EndPosMessage)
    {
        if (m_DebugMessage) { Util.DebugLog("Recv_P2PEndPos"); }

        // The ID and the runtime data must both resolve before the transform is touched. If either
        // lookup fails, the handler logs it and rejects the message with false.
        ObjectInfo info = ObjectMgr.instance.GetObject(EndPosMessage.m_nObjectID);
        if (info == null)
        {
            UnityEngine.Debug.LogError("info == null");
            return false;
        }

        RuntimeObjectData data = info.runtimeObjectData;
        if (data == null)
        {
            UnityEngine.Debug.LogError("data == null");
            return false;
        }

        // 최종위치 보정
        data.transform.position = new Vector3(EndPosMessage.m_vCurrPos.x, EndPosMessage.m_vCurrPos.y, EndPosMessage.m_vCurrPos.z);

        return true;
    }




    /// <summary>
    /// Moves the object to the sender's current position, then rebuilds its movement state so the
    /// local FSM carries on toward m_vDestPos.
    /// </summary>
    public bool Recv_P2PMovePos(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, TSyncMessage SyncMessage)
    {
        if (m_DebugMessage) { Util.DebugLog("Recv_P2PMovePos"); }

        ObjectInfo info = ObjectMgr.instance.GetObject(SyncMessage.m_nObjectID);
        if (info == null)
        {
            UnityEngine.Debug.LogError("info == null");
            return false;
        }

        RuntimeObjectData data = info.runtimeObjectData;
        if (data == null)
        {
            UnityEngine.Debug.LogError("data == null");
            return false;
        }

        // 우선 위치 보정
        data.transform.position = new Vector3(SyncMessage.m_vCurrPos.x, SyncMessage.m_vCurrPos.y, SyncMessage.m_vCurrPos.z);


        // Each sbyte field is cast straight to its enum, so sender and receiver must share the
        // same enum numbering. Fields not set here keep whatever ClientFsmMessage's constructor
        // gives them.
        ClientFsmMessage fsmMessage = new ClientFsmMessage();
        fsmMessage.m_ForceState = (SUB_STATE_TYPE)SyncMessage.m_cSubSTateType;
        fsmMessage.m_Direction = (AngleType)SyncMessage.m_cAngle;
        fsmMessage.m_LookDirection = (LookDirections)SyncMessage.m_cLookDir;
        fsmMessage.m_PostureType = (POSTURE_TYPE)SyncMessage.m_cPostureType;
        fsmMessage.m_MoveMethod = (MOVE_METHOD)SyncMessage.m_cMoveMethod;
        fsmMessage.m_MoveType = (MOVE_TYPE)SyncMessage.m_cMoveType;
        fsmMessage.m_CommandType = (COMMAND_TYPE)SyncMessage.m_cCommandType;
        fsmMessage.m_CollisionflagType = (COLLISIONFLAG_TYPE)SyncMessage.m_cCollisionType;
        fsmMessage.m_TargetPostion = new Vector3(SyncMessage.m_vDestPos.x, SyncMessage.m_vDestPos.y, SyncMessage.m_vDestPos.z);
        data.m_ClientFsmManager.PushImmediateFsmMessage(data, fsmMessage);

        return true;
    }

    /// <summary>
    /// Looks up the attacker by m_nAttackID, not a target, and snaps it to its reported position.
    /// The FSM message carries only the skill, the forced sub-state and the command type. Direction
    /// and movement fields are not set.
    /// </summary>
    public bool Recv_P2PAttackMessage(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, TAttackMessage AttackMessage)
    {
        if (m_DebugMessage) { Util.DebugLog("Recv_P2PMovePos"); }

        ObjectInfo info = ObjectMgr.instance.GetObject(AttackMessage.m_nAttackID);
        if (info == null)
        {
            UnityEngine.Debug.LogError("info == null");
            return false;
        }

        RuntimeObjectData data = info.runtimeObjectData;
        if (data == null)
        {
            UnityEngine.Debug.LogError("data == null");
            return false;
        }

        data.transform.position = new Vector3(AttackMessage.m_vCurrPos.x, AttackMessage.m_vCurrPos.y, AttackMessage.m_vCurrPos.z);

        ClientFsmMessage fsmMessage = new ClientFsmMessage();
        fsmMessage.m_SkillTID = AttackMessage.m_nSkillTID;
        fsmMessage.m_ForceState = (SUB_STATE_TYPE)AttackMessage.m_cSubStateType;
        fsmMessage.m_CommandType = (COMMAND_TYPE)AttackMessage.m_cCommandType;

        data.m_ClientFsmManager.PushImmediateFsmMessage(data, fsmMessage);

        return true;
    }

    /// <summary>
    /// Looks up the object by m_nTargetID, moves it to the reported hit position, and queues a hit
    /// timeline event copied field by field from the message.
    /// </summary>
    public bool Recv_P2PHitMessage(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, THitMessage HitMessage)
    {

        if (m_DebugMessage) { Util.DebugLog("Recv_P2PMovePos"); }

        ObjectInfo info = ObjectMgr.instance.GetObject(HitMessage.m_nTargetID);
        if (info == null)
        {
            UnityEngine.Debug.LogError("info == null");
            return false;
        }

        RuntimeObjectData data = info.runtimeObjectData;
        if (data == null)
        {
            UnityEngine.Debug.LogError("data == null");
            return false;
        }

        data.transform.position = new Vector3(HitMessage.m_vPoistion.x, HitMessage.m_vPoistion.y, HitMessage.m_vPoistion.z);

        HitTimeLineEventMessage message = new HitTimeLineEventMessage();
        message.m_nTargetID = HitMessage.m_nTargetID;
        message.m_SkillTID = HitMessage.m_nSkillTID;
        message.m_HitTID = HitMessage.m_nHItTID;
        message.m_RemainTime = HitMessage.m_fRemainTime;
        message.m_AttackSuccess = HitMessage.m_bAttackSuccess;
        message.m_NormalDamage = HitMessage.m_nNormalDamage;
        message.m_DirectionArrow = HitMessage.m_cDirectionArrow;
        message.m_DamageType = (DAMAGE_TYPE)HitMessage.m_cDamageType;
        message.m_StatePlayTime = HitMessage.m_fStatePlayTime;


        // 타발로 여러 substateType가 들어온다
        if (HitMessage.m_cSubStateType == 8) 
            message.m_HitResultType = HIT_RESULT_TYPE.DIE;

        else if (HitMessage.m_cSubStateType == 10)
            message.m_HitResultType = HIT_RESULT_TYPE.HIT;

        else if (HitMessage.m_cSubStateType == (sbyte)-1)
            message.m_HitResultType = HIT_RESULT_TYPE.DAMAGE;


        // Appended to the back of the hit timeline, whereas the move and attack handlers push
        // their FSM messages as immediate.
        data.m_ClientFsmManager.PushBackHitTimeLineEvent(message);

        // Not gated by m_DebugMessage, so every accepted hit writes this log line.
        Util.DebugLog("HitMessage");

        return true;
    }

    /// <summary>
    /// Accepts the damage values but applies none of them.
    /// </summary>
    public bool Recv_P2PDamageCheck(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int nAttackID, int nTargetID, int nDamage, int nSkillTID, bool bCritical, bool bCombo)
    {
        if (m_DebugMessage) { Util.DebugLog("Recv_P2PDamageCheck"); }
        return true;
    }

    /// <summary>
    /// Whatever the command holds, the handler only checks that the object named by m_nTaratID
    /// exists and then erases it.
    /// </summary>
    public bool Recv_P2PAICommand(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, TAICommand AICommand)
    {
        if (m_DebugMessage) { Util.DebugLog("Recv_P2PAICommand"); }

        ObjectInfo info = ObjectMgr.instance.GetObject(AICommand.m_nTaratID);
        if (info == null)
        {
            UnityEngine.Debug.LogError("info == null");
            return false;
        }

        // An unknown ID never reaches this line, because the lookup above rejects it first.
        ObjectMgr.instance.EraseObject(AICommand.m_nTaratID);
        return true;
    }

    /// <summary>
    /// Registers the NPC with ObjectMgr, then plays effect 371 at the NPC's current position.
    /// </summary>
    public bool Recv_P2PNpcRegen(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, TNpcDataEx NpcDataEx)
    {
        if (m_DebugMessage) { Util.DebugLog("Recv_P2PNpcRegen"); }

        
        // A null payload is rejected before anything is registered or played.
        if (NpcDataEx == null)
        {
            UnityEngine.Debug.LogError("[Recv_P2PNpcRegen] NpcDataEx == null");
            return false;
        }


        ObjectMgr.instance.AddNpc(NpcDataEx);

        Vector3 vPos = new Vector3(NpcDataEx.m_ObjectData.m_vCurrPos.x, NpcDataEx.m_ObjectData.m_vCurrPos.y, NpcDataEx.m_ObjectData.m_vCurrPos.z);
        EffectProcessManager.instance.PlayEffect(371, -1f, vPos, UnityEngine.Vector3.zero, UnityEngine.Vector3.one, 1.0f);
        return true;
    }

    /// <summary>
    /// Ignores every argument.
    /// </summary>
    public bool Recv_P2PAckCheck(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int nID, int nTime, string strMessgae)
    {
        return true;
    }

    /// <summary>
    /// Queues a pending buff element on the object's buff manager. cBuffType is not used.
    /// </summary>
    public bool Recv_P2PPreApplyBuff(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int nID, int nStatusTID, int nTransposerTID, sbyte cBuffType)
    {
        if (m_DebugMessage) { Util.DebugLog("Recv_P2PPreApplyBuff"); }

        ObjectInfo info = ObjectMgr.instance.GetObject(nID);
        if (info == null)
        {
            UnityEngine.Debug.LogError("info == null");
            return false;
        }

        // Checked separately because m_BuffManager lives on the runtime data.
        if (info.runtimeObjectData == null)
        {
            UnityEngine.Debug.LogError("info.runtimeObjectData == null");
            return false;
        }

        info.runtimeObjectData.m_BuffManager.AddPreBuffElement(info.runtimeObjectData, nStatusTID, nTransposerTID);
        return true;
    }

    /// <summary>
    /// Passes the message ID and text unchanged to MessageGenerator, with no object lookup.
    /// </summary>
    public bool Recv_P2PNotice(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int nMessageTID, string strContents)
    {
        if (m_DebugMessage) { Util.DebugLog("Recv_P2PNotice"); }
        MessageGenerator.instance.AckNotice(nMessageTID, strContents);

        return true;
    }

    /// <summary>
    /// bCheck is not passed on, so every call triggers AckBossTrigger the same way.
    /// </summary>
    public bool Recv_P2PBossTrigger(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, bool bCheck)
    {
        if (m_DebugMessage) { Util.DebugLog("Recv_P2PBossTrigger"); }
        MessageGenerator.instance.AckBossTrigger();

        return true;
    }

    /// <summary>
    /// Forwards the object ID, parameter and value unchanged. Nothing here checks that the object
    /// exists.
    /// </summary>
    public bool Recv_P2PParamUpdate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int nObjectID, int nParam, int nValue)
    {
        if (m_DebugMessage) { Util.DebugLog("Recv_P2PParamUpdate"); }
        MessageGenerator.instance.AckParamUpdate(nObjectID, nParam, nValue);

        return true;
    }
}
