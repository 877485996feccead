/*
 * Builds and sends the client's outgoing network requests and handles the server's replies for
 * notices, peer-to-peer combat sync, heart gifts, friend invites, result scores and the party wait
 * room. Most outgoing calls go either to c2sProxy with HostID_Server or to c2cProxy with the party
 * member host ID from PartyMgr, using RmiContext.ReliableSend. Most P2P senders share one gate:
 * nothing goes out with no member host, in tool mode, or for an object this client does not drive,
 * where in dungeons the dungeon master also drives monsters. Reply handlers look up NGUI
 * components by string name and update them, and most log and stop when a component is missing.
 * Shared state lives in singletons such as PartyMgr, DataMgr, AndroidManager and
 * RegistrationCharacterManager.
 */
using UnityEngine;
using Nettention.Proud;
using System.Collections.Generic;

public partial class MessageGenerator : MonoBehaviour
{
    #region PlayServerMsg

    /// <summary>
    /// Routes a server notice through the message-rule template for messageTID. Each rule field
    /// that is not -1 turns on one output: popup box, HUD line, chat window, chat HUD and sound,
    /// checked in that order. An unknown messageTID returns before anything is shown.
    /// </summary>
    public void AckNotice(int messageTID, string msg)
    {
        // Prefix for the HUD line only; it stays empty for any message type outside the four cases
        // below.
        string strMessageTypeName = string.Empty;

        MessageRule_BaseData ruleData = MessageRule_BaseDataManager.instance.FindMessageTemplate(messageTID);
        if (ruleData == null)
        {
            return;
        }

        // SYSTEM, NOTICE and WARNING build the same prefix. In debug mode a type name Notice with
        // TID 5 gives "[Notice](5 ) "; without debug it is just "[Notice]".
        switch ((MESSAGE_TYPE)ruleData.int_MessageType)
        {
            case MESSAGE_TYPE.SYSTEM:
                strMessageTypeName = DebugMessage ? "[" + ruleData.text_MessagetypeName + "](" + messageTID.ToString() + " ) " : "[" + ruleData.text_MessagetypeName + "]";
                break;
            case MESSAGE_TYPE.NOTICE:
                strMessageTypeName = DebugMessage ? "[" + ruleData.text_MessagetypeName + "](" + messageTID.ToString() + " ) " : "[" + ruleData.text_MessagetypeName + "]";
                break;
            case MESSAGE_TYPE.WARNING:
                strMessageTypeName = DebugMessage ? "[" + ruleData.text_MessagetypeName + "](" + messageTID.ToString() + " ) " : "[" + ruleData.text_MessagetypeName + "]";
                break;
            case MESSAGE_TYPE.ERROR:
                // The bracketed name is used as a format string with the TID as argument, so the
                // TID appears only if the name itself holds a {0} placeholder.
                strMessageTypeName = string.Format("[" + ruleData.text_MessagetypeName + "]", messageTID);
                break;
        }

        // The popup shows msg alone, without the type prefix, in the rule's font size and hex
        // colour.
        if (ruleData.int_PopupWindows != -1)
        {
            NGUIMgr.OpenMessageBox(msg, ruleData.int_fontsize, Util.HexStringToColor(ruleData.text_MessageColor));
        }

        if (ruleData.int_hudWindows != -1)
        {
            // int_chekSameMessage is handed to the HUD here and also chooses the sound behaviour
            // further down.
            NGUIMgr.ShowHUDMessage(strMessageTypeName + msg, ruleData.int_displayTime, ruleData.int_chekSameMessage, ruleData.text_MessageColor, ruleData.int_fontsize);
        }

        // Shared by both chat outputs below. Values 1 to 4 map to ALARM, CHANNEL, FRIEND and
        // PARTY, and every other value, including -1, falls to ALARM, so the SYSTEM start value is
        // always replaced.
        CHAT_TYPE chatType = CHAT_TYPE.SYSTEM;
        switch (ruleData.int_ViewChattingMessage)
        {
            case 1:
                chatType = CHAT_TYPE.ALARM;
                break;
            case 2:
                chatType = CHAT_TYPE.CHANNEL;
                break;
            case 3:
                chatType = CHAT_TYPE.FRIEND;
                break;
            case 4:
                chatType = CHAT_TYPE.PARTY;
                break;
            default:
                chatType = CHAT_TYPE.ALARM;
                break;
        }

        if (ruleData.int_chattingWindows != -1)
        {
            // A -1 view setting only logs; the message is still added to chat under the ALARM
            // fallback.
            if (ruleData.int_ViewChattingMessage == -1)
            {
                Util.DebugLog("ruleData.int_ViewChattingMessage == -1");
            }
            // The final flag is the only difference from the chat-HUD call below: false here, true
            // there. The type name goes in as its own argument rather than as the bracketed
            // prefix.
            NGUIMgr.AddChatWindow(ruleData.text_MessagetypeName, msg, (byte)chatType, false);
        }

        if (ruleData.int_usechattinghud != -1)
        {
            if (ruleData.int_ViewChattingMessage == -1)
            {
                Util.DebugLog("ruleData.int_ViewChattingMessage == -1");
            }
            NGUIMgr.AddChatWindow(ruleData.text_MessagetypeName, msg, (byte)chatType, true);
        }
        //! 음향 ID -1이 아니면 이펙트 사운드 리소스 FIND후 PlaySound
        if (ruleData.int_soundTid != -1)
        {
            // 자신 아바타 오브젝트
            GameObject myAvatar = RegistrationCharacterManager.instance.m_CurSelectCharData.GetOwnerRuntimeObjectData().m_LinkedEffectList;
            // The sound mode comes from int_chekSameMessage: 1 and 3 always play, 2 plays only
            // when the sound's 2D clip is not already playing, and any other value plays nothing.
            // myAvatar is read before the switch, so the selected character's runtime data must
            // exist whenever a sound TID is set.
            switch (ruleData.int_chekSameMessage)
            {
                case 1:
                    EffectProcessManager.instance.PlaySound(ruleData.int_soundTid, 0, myAvatar);
                    break;
                case 2:
                    Sound_BaseData soundData = Sound_BaseDataManager.instance.FindSoundData(ruleData.int_soundTid);
                    // A missing sound record logs and returns; this is the last step, so no other
                    // output is skipped.
                    if (soundData == null)
                    {
                        Debug.LogError("Not Found Sound ID:" + ruleData.int_soundTid.ToString());
                        return;
                    }
                    if ((!SoundMgr.instance.IsPlay2D(soundData.PlaySoundName)))
                    {
                        EffectProcessManager.instance.PlaySound(ruleData.int_soundTid, 0, myAvatar);
                    }
                    break;
                case 3:
                    EffectProcessManager.instance.PlaySound(ruleData.int_soundTid, 0, myAvatar);
                    break;
                default:
                    break;
            }
        }
    }

    //! P2P 전송부분
    public void P2PSendEndPos(RuntimeObjectData data)
    {
        if (PartyMgr.instance.GetMemberHostID() == null)
        {
            return;
        }
        if (ClientGameDefine.instance.UseToolMode == true) return;

        if (MapManager.instance.m_CurrentZoneData.m_TemplateData.int_ZoneType == Zone_BaseData.ZoneType.Town)
        {										// 마을에서는
            if (data.tObject.IsMe() == false)
            {								// 내 캐릭터가 아니면
                return;							// 보내지 않음.
            }
        }
        else if (MapManager.instance.m_CurrentZoneData.m_TemplateData.int_ZoneType == Zone_BaseData.ZoneType.Dungeon)
        {
            // Worked case: a monster seen by the dungeon master has IsMe false, but master true
            // and type monster make the right side false, so it is sent. Any object that is
            // neither local nor a monster is dropped, even for the master.
            if ((data.tObject.IsMe() == false) &&													// 내 케릭터도 아니면
                (PartyMgr.instance.IsIamDungeonMaster() == false || data.tObject.GetMobType() != MOB_TYPE_DEF.MOB_TYPE_MONSTER))	// 내가 던전 마스터도 아님, 또는 몬스터도 아니면 
            {
                return;	// 보내지 않음.
            }
        }

        // The Unity position is copied component by component into the wire vector type.
        TVector3 vCurrPos = new TVector3();

        vCurrPos.x = data.transform.position.x;
        vCurrPos.y = data.transform.position.y;
        vCurrPos.z = data.transform.position.z;

        TEndPosMessage endPosMessage = new TEndPosMessage();

        endPosMessage.m_nObjectID = data.tObject.id;
        endPosMessage.m_vCurrPos = vCurrPos;

        NetworkMng.instance.GameCon.c2cProxy.P2PEndPosMessage(PartyMgr.instance.GetMemberHostID(), RmiContext.ReliableSend, endPosMessage);
    }

    /// <summary>
    /// Sends a move-sync message carrying current position, target position and FSM movement
    /// fields. Unlike the other senders, it builds and sends only inside the Dungeon branch, so
    /// town and every other zone type send nothing.
    /// </summary>
    public void SendMovePos(RuntimeObjectData data, ClientFsmMessage fsmmsg)
    {
        if (PartyMgr.instance.GetMemberHostID() == null)
        {
            return;
        }
        if (ClientGameDefine.instance.UseToolMode == true) return;

        if (MapManager.instance.m_CurrentZoneData.m_TemplateData.int_ZoneType == Zone_BaseData.ZoneType.Town)
        {//  마을에서는 보내지 않음.
        }
        else if (MapManager.instance.m_CurrentZoneData.m_TemplateData.int_ZoneType == Zone_BaseData.ZoneType.Dungeon)
        {
            // Same ownership gate as P2PSendEndPos: local character always, monsters only for the
            // dungeon master.
            if ((false == data.tObject.IsMe()) &&                                           // 내 케릭터도 아니면
                (PartyMgr.instance.IsIamDungeonMaster() == false ||                         // 내가 던전 마스터도 아님, 또는
                data.tObject.GetMobType() != MOB_TYPE_DEF.MOB_TYPE_MONSTER))                // 몬스터도 아니면 
            {
                return;// 보내지 않음.
            }

            TVector3 vCurrPos = new TVector3();
            vCurrPos.x = data.transform.position.x;
            vCurrPos.y = data.transform.position.y;
            vCurrPos.z = data.transform.position.z;

            // The destination comes from the FSM message's target position, not from the
            // transform.
            TVector3 vDestPos = new TVector3();
            vDestPos.x = fsmmsg.m_TargetPostion.x;
            vDestPos.y = fsmmsg.m_TargetPostion.y;
            vDestPos.z = fsmmsg.m_TargetPostion.z;

            TSyncMessage syncMessage = new TSyncMessage();

            syncMessage.m_nObjectID = data.tObject.id;
            syncMessage.m_vCurrPos = vCurrPos;
            syncMessage.m_vDestPos = vDestPos;
            // Each FSM field is narrowed to sbyte for the wire; values outside -128 to 127 wrap in
            // the default unchecked context.
            syncMessage.m_cAngle = (sbyte)fsmmsg.m_Direction;
            syncMessage.m_cLookDir = (sbyte)fsmmsg.m_LookDirection;
            syncMessage.m_cMoveType = (sbyte)fsmmsg.m_MoveType;
            syncMessage.m_cMoveMethod = (sbyte)fsmmsg.m_MoveMethod;
            // The sub-state slot carries m_ForceState from the FSM message.
            syncMessage.m_cSubSTateType = (sbyte)fsmmsg.m_ForceState;
            syncMessage.m_cPostureType = (sbyte)fsmmsg.m_PostureType;
            syncMessage.m_cCommandType = (sbyte)fsmmsg.m_CommandType;
            syncMessage.m_cCollisionType = (sbyte)fsmmsg.m_CollisionflagType;

            NetworkMng.instance.GameCon.c2cProxy.P2PMovePos(PartyMgr.instance.GetMemberHostID(), RmiContext.ReliableSend, syncMessage);
        }
    }

    /// <summary>
    /// Forwards hitmsg unchanged to the member host; tool mode is its only gate.
    /// </summary>
    public void P2PSendHit(RuntimeObjectData data, THitMessage hitmsg)
    {
        if (ClientGameDefine.instance.UseToolMode == true) return;

        NetworkMng.instance.GameCon.c2cProxy.P2PHitMessage(PartyMgr.instance.GetMemberHostID(), RmiContext.ReliableSend, hitmsg);
    }
    /// <summary>
    /// Sends a basic attack: same host, tool-mode and ownership gates as P2PSendEndPos, plus a
    /// skill-sequence check first. The skill TID comes from skillData.
    /// </summary>
    public void P2PSendAttack(RuntimeObjectData data, ClientFsmMessage fsmMsg, Character_SkillData skillData)
    {
        if (PartyMgr.instance.GetMemberHostID() == null)
        {
            return;
        }
        if (ClientGameDefine.instance.UseToolMode == true) return;
        if (skillData.int_SequenceNum == -1)
        {			// 스킬 시퀀스에 등록되지 않은것으로 판단, 전송하지 않음.
            return;
        }
        // The sequence check runs before the zone check, so an unsequenced skill is never sent in
        // any zone.
        if (MapManager.instance.m_CurrentZoneData.m_TemplateData.int_ZoneType == Zone_BaseData.ZoneType.Town)
        {										// 마을에서는
            if (data.tObject.IsMe() == false)
            {								// 내 캐릭터가 아니면
                return;							// 보내지 않음.
            }
        }
        else if (MapManager.instance.m_CurrentZoneData.m_TemplateData.int_ZoneType == Zone_BaseData.ZoneType.Dungeon)
        {
            if (data.tObject.IsMe() == false &&										// 내 케릭터도 아니면
                (PartyMgr.instance.IsIamDungeonMaster() == false ||					// 내가 던전 마스터도 아님, 또는
                data.tObject.GetMobType() != MOB_TYPE_DEF.MOB_TYPE_MONSTER))		// 몬스터도 아니면 
            {
                return;							// 보내지 않음.
            }
        }
        TVector3 vCurrPos = new TVector3();

        vCurrPos.x = data.transform.position.x;
        vCurrPos.y = data.transform.position.y;
        vCurrPos.z = data.transform.position.z;

        TAttackMessage attackMessage = new TAttackMessage();

        attackMessage.m_nAttackID = data.tObject.id;
        attackMessage.m_vCurrPos = vCurrPos;
        attackMessage.m_nSkillTID = skillData.int_SkillTID;
        // Both type fields are fixed at 3 here; P2PSendSkill sends 6 in the same two fields and
        // also fills the look direction.
        attackMessage.m_cSubStateType = 3;
        attackMessage.m_cCommandType = 3;

        NetworkMng.instance.GameCon.c2cProxy.P2PAttackMessage(PartyMgr.instance.GetMemberHostID(), RmiContext.ReliableSend, attackMessage);
    }

    /// <summary>
    /// Sends a skill cast with the same gates as P2PSendAttack. skillData is read only for its
    /// sequence number; the sent skill TID comes from fsmmsg.m_SkillTID.
    /// </summary>
    public void P2PSendSkill(RuntimeObjectData data, ClientFsmMessage fsmmsg, Character_SkillData skillData)
    {
        if (PartyMgr.instance.GetMemberHostID() == null)
        {
            return;
        }
        if (ClientGameDefine.instance.UseToolMode == true) return;
        if (skillData.int_SequenceNum == -1)
            return;
        if (MapManager.instance.m_CurrentZoneData.m_TemplateData.int_ZoneType == Zone_BaseData.ZoneType.Town)
        {
            if (false == data.tObject.IsMe())
            {
                return;
            }
        }
        else if (MapManager.instance.m_CurrentZoneData.m_TemplateData.int_ZoneType == Zone_BaseData.ZoneType.Dungeon)
        {
            if (false == data.tObject.IsMe() &&
                (PartyMgr.instance.IsIamDungeonMaster() == false ||
                data.tObject.GetMobType() != MOB_TYPE_DEF.MOB_TYPE_MONSTER))
            {
                return;
            }
        }

        TVector3 vCurrPos = new TVector3();

        vCurrPos.x = data.transform.position.x;
        vCurrPos.y = data.transform.position.y;
        vCurrPos.z = data.transform.position.z;

        TAttackMessage attackMessage = new TAttackMessage();

        attackMessage.m_nAttackID = data.tObject.id;
        attackMessage.m_vCurrPos = vCurrPos;
        attackMessage.m_nSkillTID = fsmmsg.m_SkillTID;
        attackMessage.m_cSubStateType = 6;
        attackMessage.m_cCommandType = 6;
        // The object's own lookDirection is sent, narrowed to sbyte.
        attackMessage.m_cLookDir = (sbyte)data.lookDirection;

        NetworkMng.instance.GameCon.c2cProxy.P2PAttackMessage(PartyMgr.instance.GetMemberHostID(), RmiContext.ReliableSend, attackMessage);
    }

    /// <summary>
    /// Asks the member host to erase an object by sending an AI command whose only field set here
    /// is the target ID; with no member host, nothing is sent.
    /// </summary>
    public void P2PEraseObject(int nObjectID)
    {
        TAICommand aiInfo = new TAICommand();
        aiInfo.m_nTaratID = nObjectID;
        if (PartyMgr.instance.GetMemberHostID() != null)
        {
            NetworkMng.instance.GameCon.c2cProxy.P2PAICommand(PartyMgr.instance.GetMemberHostID(), RmiContext.ReliableSend, aiInfo);
        }
    }

    /// <summary>
    /// Relays the NPC regen data to the member host; unlike the other P2P senders it checks neither
    /// host nor tool mode.
    /// </summary>
    public void P2PNpcRegen(TNpcDataEx data)
    {
        NetworkMng.instance.GameCon.c2cProxy.P2PNpcRegen(PartyMgr.instance.GetMemberHostID(), RmiContext.ReliableSend, data);
    }

    /// <summary>
    /// Sends a pre-buff notice to the member host only when one exists; the trailing flag is always
    /// 1 from here.
    /// </summary>
    public void P2PPreBuff(int targetID, int statusBaseTID, int transposerTID)
    {
        if (PartyMgr.instance.GetMemberHostID() != null)
        {
            NetworkMng.instance.GameCon.c2cProxy.P2PPreApplyBuff(PartyMgr.instance.GetMemberHostID(), RmiContext.ReliableSend, targetID, statusBaseTID, transposerTID, (sbyte)1);
        }
    }

    /// <summary>
    /// Asks the server to apply a pre-buff; no ownership or zone check is made before sending.
    /// </summary>
    public void ReqApplyPreBuff(int attackerID, int targetID, int statusBaseTID, int transposerTID)
    {
        NetworkMng.instance.GameCon.c2sProxy.ReqApplyPreBuff(HostID.HostID_Server, RmiContext.ReliableSend, attackerID, targetID, transposerTID, statusBaseTID);
    }

    /// <summary>
    /// Asks the server to remove a pre-buff from a target. Allowed targets are the local character,
    /// or a monster when this client is dungeon master; this check does not depend on zone type. An
    /// unknown target ID logs and stops.
    /// </summary>
    public void ReqRemovePreBuff(int nTargetID, int nTransposerTID, int nStatusTID)
    {
        ObjectInfo findObject = ObjectMgr.instance.GetObject(nTargetID);
        if (findObject == null)
        {
            Debug.LogError("findObject == null : " + nTargetID);
            return;
        }

        if (findObject.runtimeObjectData.tObject.IsMe() == false)										// 내 캐릭터가 아니면
        {
            // The empty branch is the allowed case: it falls through to the send below.
            if (true == PartyMgr.instance.IsIamDungeonMaster() && findObject.runtimeObjectData.tObject.GetMobType() == MOB_TYPE_DEF.MOB_TYPE_MONSTER)		// 몬스터는 던전장에 한해서 요청 가능
            {
                // 몬스터 힐 요청
            }
            else
            {
                return;							// 보내지 않음.
            }
        }

        NetworkMng.instance.GameCon.c2sProxy.ReqRemovePreBuff(HostID.HostID_Server, RmiContext.ReliableSend, nTargetID, nTransposerTID, nStatusTID);
    }

    public void ReqForcedZoneClear()
    {
        NetworkMng.instance.GameCon.c2sProxy.ReqForcedZoneClear(HostID.HostID_Server, RmiContext.ReliableSend);
    }

    /// <summary>
    /// Applies a server-confirmed item use. An unknown UUID logs and returns false. A template with
    /// a skill TID first queues a SKILL FSM message on the local character, then the item record is
    /// updated, and sub-types 4 and 5 also play UI sound 1099. Returns true after the update.
    /// </summary>
    public bool AckUseItem(TItem UseItem)
    {
        CItem findItem = ItemProcessManager.instance.FindItem(UseItem.m_llItemUUID);
        if (findItem == null)
        {
            Debug.LogError("findItem == null uuid : " + UseItem.m_llItemUUID);
            return false;
        }

        if (findItem.pItemTemplateData.int_SkillTID != -1)
        {
            ClientFsmMessage pGuideFsmMsg = new ClientFsmMessage();
            RuntimeObjectData runtimeData = ObjectMgr.instance.m_MyCharObjectInfo.runtimeObjectData;
            // MakeFsmMessage fills pGuideFsmMsg in place, so it must run before the push.
            runtimeData.m_ClientFsmManager.MakeFsmMessage(pGuideFsmMsg, COMMAND_TYPE.SKILL, findItem.pItemTemplateData.int_SkillTID);
            runtimeData.m_ClientFsmManager.PushImmediateFsmMessage(runtimeData, pGuideFsmMsg);
        }

        ItemProcessManager.instance.UpdateItem(UseItem);

        if (findItem.pItemTemplateData.int_ItemSubType == 4 ||
            findItem.pItemTemplateData.int_ItemSubType == 5)
            SoundMgr.instance.UISoundPlay(1099);

        return true;
    }
    #endregion

    #region PlayServerMsg_Extend

    /// <summary>
    /// The heart requests below only forward their arguments to the server; the present type is
    /// narrowed to sbyte.
    /// </summary>
    public void ReqSendHeart(string strNickName, PRESENT_TYPE eSendType)
    {
        NetworkMng.instance.GameCon.c2sProxy.ReqSendHeart(HostID.HostID_Server, RmiContext.ReliableSend, strNickName, (sbyte)eSendType);
    }

    public void ReqHeartPostInfo()
    {
        NetworkMng.instance.GameCon.c2sProxy.ReqHeartPostInfo(HostID.HostID_Server, RmiContext.ReliableSend);
    }

    public void ReqGetHeartToPost(long heartUUID, PRESENT_TYPE eHeartType)
    {
        NetworkMng.instance.GameCon.c2sProxy.ReqGetHeartToPost(HostID.HostID_Server, RmiContext.ReliableSend, heartUUID, (sbyte)eHeartType);
    }

    public void ReqGetAllHeartToPost()
    {
        NetworkMng.instance.GameCon.c2sProxy.ReqGetAllHeartToPost(HostID.HostID_Server, RmiContext.ReliableSend);
    }

    public void ReqInValidFriendInfo()
    {
        NetworkMng.instance.GameCon.c2sProxy.ReqInValidFriendInfo(HostID.HostID_Server, RmiContext.ReliableSend);
    }

    public void ReqInviteFriend(string strNickName)
    {
        NetworkMng.instance.GameCon.c2sProxy.ReqInviteFriend(HostID.HostID_Server, RmiContext.ReliableSend, strNickName);
    }

    /// <summary>
    /// Stores the heart count and the wait until the next heart, e.g. nRemainTime 90 becomes 90000.
    /// The count is narrowed to sbyte, so values over 127 wrap.
    /// </summary>
    public void NtcStartHeart(int nRemainTime, int nHeart)
    {
        int nEndTIme = nRemainTime * 1000;          // milliseconds 값으로 변경

        DataMgr.instance.m_MyInfo.SetHeart((sbyte)nHeart);
        DataMgr.instance.m_MyInfo.SetRemainAddHeartTime(nEndTIme);
    }

    /// <summary>
    /// After a heart is sent, stores the resend wait on both friend containers, may push an
    /// external message to that friend, then refreshes the rank list and the post UI.
    /// </summary>
    public void AckSendHeart(string strNickName, int nRemainTime)        // Send 후
    {
        int nEndTIme = nRemainTime * 1000;          // milliseconds 값으로 변경

        if (AndroidManager.instance.m_AppMeAndFriendContainer.ContainsKey(strNickName) == true)
        {
            AndroidManager.instance.m_AppMeAndFriendContainer[strNickName].m_nRemainSendHeartTime = nEndTIme;
            // Only the first container was checked with ContainsKey; m_AppFriendContainer must
            // hold the same nickname or the indexer throws KeyNotFoundException.
            AndroidManager.instance.m_AppFriendContainer[strNickName].m_nRemainSendHeartTime = nEndTIme;

            if (ClientGameDefine.instance.m_bKaTokLogin)
            {
                string strFriendUserID = AndroidManager.instance.m_AppFriendContainer[strNickName].m_strUserID;
                // The external message goes out only when logged in that way and the friend's user
                // ID is in the matching friend container.
                if (AndroidManager.instance.m_KatokAppFriendContainer.ContainsKey(strFriendUserID))
                {
                    // Send Kakao Message
                    string strBaseMsg = KakaoPushStringMgr.instance.GetStringByType(STRING_TYPE.SEND_HEART);
                    // Returning here also skips the rank list and post refresh below.
                    if (strBaseMsg == null)
                    {
                        AndroidManager.instance.AndroidLog("KakaoPushString is null, type SEND_HEART");
                        return;
                    }
                    // The template takes the receiving nickname as {0} and the local user name as
                    // {1}.
                    string strResultMsg = string.Format(strBaseMsg, strNickName, DataMgr.instance.m_MyInfo.GetUserName());

                    // The request kind and the cleared invite ID are set before the send call.
                    AndroidEventMgr.instance.SetKakaoMsgRequest(AndroidManager.KakaoMsgReqest.SENDHEART);
                    AndroidEventMgr.instance.m_SendInviteUserID = string.Empty;
                    AndroidManager.instance.sendKakaoMessage(strFriendUserID, strResultMsg, true);
                }
            }
        }

        RankList rankList = NGUIMgr.instance.FindUIComponent("RankList") as RankList;
        if (rankList == null)
        {
            Debug.LogError("m_RankList == null");
            return;
        }
        // The rank entry is refreshed only when the nickname is known locally.
        if (AndroidManager.instance.m_AppMeAndFriendContainer.ContainsKey(strNickName) == true)
            rankList.SetRankInfo(AndroidManager.instance.m_AppMeAndFriendContainer[strNickName]);

        // A missing RankList returns early and skips this post update too.
        Post post = NGUIMgr.instance.FindUIComponent("Post") as Post;
        if (post == null)
        {
            Debug.LogError("Post == null");
            return;
        }
        post.AckSendHeart(strNickName);
    }

    /// <summary>
    /// Replaces the post UI list with the heart mail sent by the server.
    /// </summary>
    public void AckHeartPostInfo(List<THeartPostInfo> vecHeartPostInfo)
    {
        Post post = NGUIMgr.instance.FindUIComponent("Post") as Post;
        if (post == null)
        {
            Debug.LogError("Post == null");
            return;
        }
        post.SetPostList(vecHeartPostInfo);
    }

    /// <summary>
    /// Removes or updates the single heart entry by UUID through the post UI.
    /// </summary>
    public void AckGetHeartToPost(long llHeartUUID)
    {
        Post post = NGUIMgr.instance.FindUIComponent("Post") as Post;
        if (post == null)
        {
            Debug.LogError("Post == null");
            return;
        }
        post.AckGetHeartToPost(llHeartUUID);
    }

    /// <summary>
    /// Clears every post element locally and redraws; the reply carries no data.
    /// </summary>
    public void AckGetAllHeartToPost()
    {
        Post post = NGUIMgr.instance.FindUIComponent("Post") as Post;
        if (post == null)
        {
            Debug.LogError("Post == null");
            return;
        }

        post.DeleteAllElement();
        post.Refresh();
    }

    /// <summary>
    /// Hands the server's list of user IDs to the friend-join UI.
    /// </summary>
    public void AckInValidFriendInfo(List<string> vecInValidUserIDs)
    {
        FriendJoin friendJoin = NGUIMgr.instance.FindUIComponent("FriendJoin") as FriendJoin;
        if (friendJoin == null)
        {
            Debug.LogError("rankAndFriend != null");
            return;
        }
        friendJoin.SetFriendJoinList(vecInValidUserIDs);
    }

    /// <summary>
    /// Stores today's remaining invite count before looking up the UI, so the count is kept even
    /// when FriendJoin is missing; then removes the invited user ID from the join list.
    /// </summary>
    public void AckInviteFriend(string strUserId, int nRemainNum)
    {
        DataMgr.instance.m_MyInfo.SetRemainInviteNumToday((sbyte)nRemainNum);
        AndroidManager.instance.AndroidLog("AckInviteFriend userID: " + strUserId);

        FriendJoin friendJoin = NGUIMgr.instance.FindUIComponent("FriendJoin") as FriendJoin;
        if (friendJoin == null)
        {
            Debug.LogError("rankAndFriend != null");
            return;
        }
        AndroidManager.instance.AndroidLog("DeleteElement");
        friendJoin.DeleteElement(strUserId);
    }

    /// <summary>
    /// The block setting is sent only when the RankList UI exists; without it, no request goes out
    /// at all.
    /// </summary>
    public void ReqUpdateMessageBlock(bool enable)
    {
        RankList rankAndFriend = NGUIMgr.instance.FindUIComponent("RankList") as RankList;
        if (rankAndFriend == null)
        {
            Debug.LogError("rankAndFriend == null");
            return;
        }

        NetworkMng.instance.GameCon.c2sProxy.ReqUpdateMessageBlock(HostID.HostID_Server, RmiContext.ReliableSend, enable);
    }

    /// <summary>
    /// Copies the server's four point values into a new GameResultScoreData and hands it to
    /// ResultScore. The result popup opens here only when the local character was marked dead.
    /// Separately, NewGUIResultEffect is told that this notice arrived.
    /// </summary>
    public void NtcResultPoint(GAMERESULT_POINT_TYPE type, TResultPoint ResultPoint)
    {
        Util.DebugLog("ResultType     :" + type.ToString());
        Util.DebugLog("MobPoint       :" + ResultPoint.m_nMobPoint.ToString());
        Util.DebugLog("ClearTimePoint :" + ResultPoint.m_nClearTimePoint.ToString());
        Util.DebugLog("BonusPoint     :" + ResultPoint.m_nLevelBounsPoint.ToString());
        Util.DebugLog("TotalPoint     :" + ResultPoint.m_nTotalPoint.ToString());

        GameResultScoreData GameResultScore = new GameResultScoreData();
        GameResultScore.Init();

        GameResultScore.type = type;
        GameResultScore.iMobPoint = ResultPoint.m_nMobPoint;
        GameResultScore.iClearTimePoint = ResultPoint.m_nClearTimePoint;
        GameResultScore.iBonusPoint = ResultPoint.m_nLevelBounsPoint;
        GameResultScore.iTotalPoint = ResultPoint.m_nTotalPoint;

        // A missing UI component is logged and skipped.
        ResultScore resultscore = NGUIMgr.instance.FindUIComponent("ResultScore") as ResultScore;
        if (resultscore == null)
            Debug.LogError("ResultScore == null");
        else
        {
            resultscore.SetResultScoreData(type, GameResultScore);
            // The flag is cleared after opening, so a later result notice opens the popup only if
            // it is set again.
            if (resultscore.GetMyCharacterDie())
            {
                resultscore.Open(RESULT_POPUP_TYPE.RESULTSCORE);
                resultscore.SetMyCharacterDie(false);
            }
        }

        // This flag is set even when ResultScore was missing.
        NewGUIResultEffect newGuiResultEffect = NGUIMgr.instance.FindUIComponent("NewGUIResultEffect") as NewGUIResultEffect;
        if (newGuiResultEffect == null)
            Debug.LogError("NewGUIResultEffect == null");
        else
            newGuiResultEffect.m_ReceiveCheck_NtcResultPoint = true;
    }

    #endregion

    #region PartyMsg

    /// <summary>
    /// Invites a nickname to the wait room, sending the job ID and stage TID along.
    /// </summary>
    public void ReqWaitRoomInvite(string strNickName, sbyte JobID, int StageTID)
    {
        NetworkMng.instance.GameCon.c2sProxy.ReqWaitRoomInvite(HostID.HostID_Server, RmiContext.ReliableSend, strNickName, JobID, StageTID);
    }

    /// <summary>
    /// Unlike the other requests, this uses ReqReadyDungeon_s, which takes only the stage TID with
    /// no host or send context.
    /// </summary>
    public void ReqReadyDungeon(int StageTID)
    {
        //! ReqReadyDungeon을 새로이 만든이유는..
        //! ReqReadyDungeon은 Room정보를 갱신하고 파티원들에게 다시 던전 세션에 참여하라는 메시지를 동시에 보낸다.
        //! 따라서.. 로컬환경에서 로비 또는 대기방에 있는 유저들은 로컬 Room정보만 갱신한후 투표여부를 계산하여 
        //! 로딩을 시작하게 하고..
        //! 이미 로딩중인 유저들은 기존 로비에서 투표한 결과에 의하여 다시 던전 세션 참여를 요청하라는 메시지로 보낸다. ( 만약 모두 로딩중으로 투표한 경우..)
        NetworkMng.instance.GameCon.c2sProxy.ReqReadyDungeon_s(StageTID);
    }
    /// <summary>
    /// Requests a job switch; AckChangeCharacter applies a job switch locally.
    /// </summary>
    public void ReqChangeCharacter(sbyte cJobID)
    {
        NetworkMng.instance.GameCon.c2sProxy.ReqChangeCharacter(HostID.HostID_Server, RmiContext.ReliableSend, cJobID);
    }

    /// <summary>
    /// Requests the state of every wait-room member; AckGetWaitroomJoinerState takes such a list.
    /// </summary>
    public void ReqGetWaitroomJoinerState()
    {
        NetworkMng.instance.GameCon.c2sProxy.ReqGetWaitroomJoinerState(HostID.HostID_Server, RmiContext.ReliableSend);

    }

    /// <summary>
    /// Shows a party-request box: the friend's nickname followed by message text 116011, no delay,
    /// and the right button bound by name to OnNormal_CANCEL.
    /// </summary>
    public void AckWaitRoomInvite(string strFriendNickName)
    {
        GUIMessageBoxElementAddMessageString ElementData = new GUIMessageBoxElementAddMessageString();
        ElementData.m_Type = GUIMessageBox.eBOXTYPE.PARTY_REQ_BTN;
        ElementData.m_DelayTime = 0.0f;
        ElementData.m_RightFuncName = "OnNormal_CANCEL";
        ElementData.m_MessageString = strFriendNickName + MessageStringManager.instance.FindMessageText(116011);
        ElementData.m_Raid = false;
        NGUIMgr.OpenMessageBox(ElementData);
    }

    /// <summary>
    /// An incoming invite is dropped in the stage and ready tutorials, when the party check is
    /// true, or while the loading page is on; otherwise the inviter, server index, zone and stage
    /// are stored through SetSelectJoinInfo.
    /// </summary>
    public void NtcWaitRoomInvite(string strInvitorNickName, short sInvitorGameServerIndex, int nStartZoneTID, int StageTID)
    {
        if (GameTutorialManager.ActiveSingleton())
        {
            if (GameTutorialManager.instance.GetCurrentTutorialMode() == GameTutorialManager.eGameTutorialMode.eGameTutorialMode_StageTutorial)
            {
                return;
            }

            if (GameTutorialManager.instance.GetCurrentTutorialMode() == GameTutorialManager.eGameTutorialMode.eGameTutorialMode_ReadyTutorial)
            {
                return;
            }
        }

        if (PartyMgr.instance.GetPartyUserCheck() == false)
        {
            if (!ZoneLoadingPageManager.instance.GetLodingPage_On)
            {
                DataMgr.instance.SetSelectJoinInfo(strInvitorNickName, sInvitorGameServerIndex, nStartZoneTID, StageTID);
            }
        }
    }

    /// <summary>
    /// Makes the room master the dungeon master, closes pending party boxes by running their
    /// right-button handlers, and, in town only, opens the join box and resets the bottom menu.
    /// </summary>
    public void AckReadyDungeon(sbyte cReadySeconds)
    {
        PartyMgr.instance.ChangeDungeonMaster(PartyMgr.instance.GetRoomMasterstrNickName());

        // Used without a null check, so the GUIMessageBox component must exist here.
        GUIMessageBox GuiMessageBox = NGUIMgr.instance.FindUIComponent("GUIMessageBox") as GUIMessageBox;

        // 파티신청 중이라는 '닫기'버튼 클릭으로 조인단계
        if (PartyMgr.instance.GetPartyUserCheck())
        {
            GUIMessageBoxController pController = GuiMessageBox.m_ObjPartyReqBtn.GetComponent<GUIMessageBoxController>();
            pController.RightFunc();

        }

        // 파티에 소속되지 않았다는 '닫기'버튼이 떠있다면 조인단계
        GUIMessageBoxController pController1 = GuiMessageBox.m_ObjPartyNoneBtn.GetComponent<GUIMessageBoxController>();
        // Closed only while this box's object is active.
        if (pController1.gameObject.active)
        {
            pController1.RightFunc();

        }

        // In any zone other than town, the method ends after closing the boxes.
        if (MapManager.instance.m_CurrentZoneData.m_TemplateData.int_ZoneType == Zone_BaseData.ZoneType.Town)
        {
            GUIMessageBoxElementAddMessageString ElementData = new GUIMessageBoxElementAddMessageString();
            ElementData.m_Type = GUIMessageBox.eBOXTYPE.PARTY_JOIN_BTN;
            ElementData.m_DelayTime = 0.0f;
            ElementData.m_RightFuncName = "OnParty_JOIN";
            ElementData.m_MessageString = MessageStringManager.instance.FindMessageText(116013);
            ElementData.m_Raid = false;
            NGUIMgr.OpenMessageBox(ElementData);

            GUIBottomMenuBar bottomMenubar = NGUIMgr.instance.FindUIComponent("GUIBottomMenuBar") as GUIBottomMenuBar;
            if (bottomMenubar == null)
            {
                Debug.LogError("GUIBottomMenuBar is null");
                return;
            }
            bottomMenubar.OpenDialog(OPEN_DIALOG_TYPE.RESET);
        }
    }


    /// <summary>
    /// Refuses a party invitation, identified by user nickname.
    /// </summary>
    public void ReqDenyParty(string UserNickName)
    {
        NetworkMng.instance.GameCon.c2sProxy.ReqDenyParty(HostID.HostID_Server, RmiContext.ReliableSend, UserNickName);
    }

    /// <summary>
    /// Applies a confirmed job switch for the local character: updates the room entry, swaps the
    /// displayed character object while keeping its object ID, spawner and position, resets the
    /// nickname and slot, resumes any running tutorial, and refreshes costume data.
    /// </summary>
    public void AckChangeCharacter(sbyte cJobID)
    {
        CharacterSlot CharSlot = NGUIMgr.instance.FindUIComponent("CharacterSlot") as CharacterSlot;
        if (CharSlot == null)
        {
            Debug.LogError("pCharacterSlot == null");
            return;
        }

        // 캐릭터 변경후의 정보
        CAvatar ChangeInfo = RegistrationCharacterManager.instance.FindRegCharacterToJobID(cJobID);
        // ChangeInfo is used without a null check, so cJobID must match a registered character.
        TCharacterElement RoomInfo = PartyMgr.instance.GetMyPartyInfo();
        RoomInfo.m_cJobID = cJobID;
        RoomInfo.m_cLevel = ChangeInfo.level;

        //! ObjectMgr에서 캐릭터 오브젝트를 지운다 
        //! 오브젝트 id 값이 필요하므로.. 백업해두어야 한다.
        int my_object_id = RegistrationCharacterManager.instance.m_CurSelectCharData.id;
        int my_spawner_id = RegistrationCharacterManager.instance.m_CurSelectCharData.spawnerTID;
        Vector3 my_vecpos = RegistrationCharacterManager.instance.m_CurSelectCharData.currPos;

        // The old object is erased and the record's id set to -1 before SelectRegCharacterOfJob
        // replaces m_CurSelectCharData.
        ObjectMgr.instance.EraseObject(RegistrationCharacterManager.instance.m_CurSelectCharData.id);
        RegistrationCharacterManager.instance.m_CurSelectCharData.id = -1;

        // 캐릭터 변경후의 정보로 m_CurSelectCharData(캐릭터 데이터 - CAvatar) 변경
        RegistrationCharacterManager.instance.SelectRegCharacterOfJob(cJobID);

        // The saved ID, spawner and position move onto the new record, so AddCharacter below
        // re-creates the character under the same object ID at the same spot.
        RegistrationCharacterManager.instance.m_CurSelectCharData.id = my_object_id;
        RegistrationCharacterManager.instance.m_CurSelectCharData.spawnerTID = my_spawner_id;
        RegistrationCharacterManager.instance.m_CurSelectCharData.currPos = my_vecpos;

        //! 캐릭터 변경후 오브젝트를 다시 그려준다.
        //! 서버는 변경전 오브젝트를 그대로 유지 중.. 
        //! ChangeCharacter( OBJECT_EVENTTYPE.REPLACE, TNewObject )를 통하여 오브젝트 정보를 뿌려준다.
        // 파티원에게 오브젝트 정보를 알려주기 위해 패킷 방송
        ObjectMgr.instance.AddCharacter(RegistrationCharacterManager.instance.m_CurSelectCharData);

        //! 캐릭터 변경후 닉네임을 다시 세팅해준
        ObjectInfo ObjInfo = ObjectMgr.instance.GetObject(RegistrationCharacterManager.instance.m_CurSelectCharData.id);
        // The lookup uses the restored ID; if it finds nothing, the nickname, slot, tutorial and
        // costume steps are all skipped.
        if (ObjInfo == null)
        {
            Debug.LogError("ObjInfo == null");
            return;
        }
        NGUIMgr.instance.AddNickName(ObjInfo, false);
        // 대기방에서 닉네임을 다시 세팅해준다.

        CharSlot.Set(RoomInfo, true);

        //! 캐릭터 변경후 
        //! 튜토리얼 쓰레드.. 재개
        if (GameTutorialManager.ActiveSingleton())
        {
            // A tutorial is rebuilt only when m_StartTutorialPlay is set; in ready mode the
            // progress value chooses the ready or store tutorial, and other progress values
            // rebuild nothing.
            if (GameTutorialManager.instance.GetCurrentTutorialMode() == GameTutorialManager.eGameTutorialMode.eGameTutorialMode_StageTutorial)
            {
                if (GameTutorialManager.instance.m_StartTutorialPlay == true)
                {
                    GameTutorialManager.instance.CreateStageTutorial();
                }
            }
            else if (GameTutorialManager.instance.GetCurrentTutorialMode() == GameTutorialManager.eGameTutorialMode.eGameTutorialMode_ReadyTutorial)
            {
                if (GameTutorialManager.instance.m_GameTutorialProgress == GameTutorialManager.eGameTutorialProgress.eGameTutorialProgress_Ready)
                {
                    if (GameTutorialManager.instance.m_StartTutorialPlay == true)
                    {
                        GameTutorialManager.instance.CreateReadyTutorial();
                    }
                }
                else if (GameTutorialManager.instance.m_GameTutorialProgress == GameTutorialManager.eGameTutorialProgress.eGameTutorialProgress_Store)
                {
                    if (GameTutorialManager.instance.m_StartTutorialPlay == true)
                    {
                        GameTutorialManager.instance.CreateStoreTutorial();
                    }
                }
            }
        }

        // 자동 스탯 갱신 시점
        Ready_For_Game ReadyForGame = NGUIMgr.instance.FindUIComponent("Ready_For_Game") as Ready_For_Game;
        // The costume check runs last and only when Ready_For_Game is found.
        if (ReadyForGame != null)
        {
            ReadyForGame.CharInfo.CheckCostum();
        }
    }

    /// <summary>
    /// Applies another member's job, level and in-dungeon flag to the stored party entry for that
    /// nickname, then redraws that slot. The entry is used without a null check, so the nickname
    /// must already be in the party data.
    /// </summary>
    public void NtcChangeCharacter(TCharacterElement data)
    {
        CharacterSlot CharSlot = NGUIMgr.instance.FindUIComponent("CharacterSlot") as CharacterSlot;
        if (CharSlot == null)
        {
            Debug.LogError("pCharacterSlot == null");
            return;
        }

        TCharacterElement ChangeInfo = PartyMgr.instance.GetPartyInfo(data.m_strNickname);

        ChangeInfo.m_cJobID = data.m_cJobID;
        ChangeInfo.m_cLevel = data.m_cLevel;
        ChangeInfo.m_bInDungeon = data.m_bInDungeon;
        CharSlot.Set(ChangeInfo, true);
    }

    /// <summary>
    /// Stores the full member list in PartyMgr, then redraws all slots from the same list; nothing
    /// is stored when CharacterSlot is missing.
    /// </summary>
    public void AckGetWaitroomJoinerState(List<TCharacterElement> vecJoinerInfo)
    {
        CharacterSlot CharSlot = NGUIMgr.instance.FindUIComponent("CharacterSlot") as CharacterSlot;
        if (CharSlot == null)
        {
            Debug.LogError("pCharacterSlot == null");
            return;
        }
        PartyMgr.instance.SetRoomMemberInfoList(vecJoinerInfo);
        CharSlot.Set(vecJoinerInfo);
    }

    #endregion
}
