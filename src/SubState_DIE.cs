/*
 * Plays the death of an avatar or NPC as up to two animation steps taken from its die animation
 * group, using the group's third and fourth entries while flying and the first and second
 * otherwise. Enter resolves those steps and any skill and hit data named by the message, then
 * starts the first step through UpdateState. Each UpdateState plays the step at m_CurrentAniIndex,
 * shakes the body, notifies the AI FSM, plays the hit effect and advances the index.
 * ProcessTimeLineEvent counts the running step down and, when it ends or a flyer lands, pushes a
 * standing DIE message and, for the local player, opens the revival popup.
 */
using UnityEngine;

public class SubState_DIE : SubState_BASE
{
    /// <summary>
    /// Set when the object's template gives -1 for its die animation; Enter never clears it, so it
    /// depends on Exit or OnDestroy having reset it.
    /// </summary>
    bool m_IsAniSkip = false;

    Animation_GroupData m_AniGroupData = null;
    Character_SkillData m_CurrentSkillData = null;
    SubState_HitData m_CurrentHitData = null;

    /// <summary>
    /// Number of steps to play: the non-null entries of m_AniBaseList, or 1 when the animation is
    /// skipped.
    /// </summary>
    int m_MaxAniCount = -1;
    /// <summary>
    /// Index of the next step UpdateState will start; -1 outside the state, which
    /// ProcessTimeLineEvent treats as idle.
    /// </summary>
    int m_CurrentAniIndex = -1;
    /// <summary>
    /// Slot 0 holds the first step and slot 1 the second, looked up again on every death.
    /// </summary>
    Animation_BaseData[] m_AniBaseList = new Animation_BaseData[2];

    public Vector3 m_ShakePos = new Vector3(0.1f, 0.1f, 0.1f);

    /// <summary>
    /// Seconds left in the running step, reduced by ProcessTimeLineEvent; a skipped animation gets
    /// a fixed 0.2.
    /// </summary>
    float m_AnimationPlayRemainTime = -1.0f;
    /// <summary>
    /// Sum of the found steps' lengths, sent to the AI FSM as the die duration. Enter resets it to
    /// 0 before summing, so the 0.4 start value is overwritten. Example: steps of 0.8 and 1.2 give
    /// 2.0.
    /// </summary>
    float m_TotalAniPlayTime = 0.4f;

    public override void OnDestroy()
    {
        base.OnDestroy();

        m_AniBaseList[1] = null;
        m_AniBaseList[0] = null;
        m_AniBaseList = null;
        m_AniGroupData = null;
        m_IsAniSkip = false;
        m_MaxAniCount = -1;
        m_CurrentSkillData = null;
        m_CurrentHitData = null;
    }
    public override bool Enter( RuntimeObjectData data, ClientFsmManager manager, ClientFsmMessage msg )
    {
        if( m_DebugMessage )
        {
            Util.DebugLog("Enter_SubState_DIE");
        }

        int nDieAniTID = -1;
        m_MaxAniCount = 0;
        m_CurrentAniIndex = 0;
        // These are reset before the sums below, so a second death does not add to the previous
        // one's count or time.
        m_TotalAniPlayTime = 0;
        // Only avatars and NPCs carry a die animation TID; any other object type fails Enter.
        if( data.tObject.type == OBJECT_TYPE_DEF.OBJECT_TYPE_CHAR )
        {
            nDieAniTID = ((CAvatar)data.tObject).avatarTemplate.int_Die;
        }
        else if( data.tObject.type == OBJECT_TYPE_DEF.OBJECT_TYPE_NPC )
        {
            nDieAniTID = ((CNPC)data.tObject).mobTemplate.int_Die;
        }
        else
        {
            Debug.LogError("data.tObject.type : " + data.tObject.type);
            return false;
        }


        if( nDieAniTID == -1 )
        {
            m_IsAniSkip = true;
        }

        if( m_IsAniSkip == false )
        {
            m_AniGroupData = Animation_GroupDataManager.instance.GetTemplateData(nDieAniTID);

            // A lookup that finds nothing leaves its slot null, and the counting below then skips
            // that slot.
            if( data.Posture == POSTURE_TYPE.Fly )
            {
                m_AniBaseList[0] = data.m_AnimationCtrl.GetAnimationTemplateData().FindAnimationTemplate(m_AniGroupData.int_AniGroupTID_03);
                m_AniBaseList[1] = data.m_AnimationCtrl.GetAnimationTemplateData().FindAnimationTemplate(m_AniGroupData.int_AniGroupTID_04);
            }
            else
            {
                m_AniBaseList[0] = data.m_AnimationCtrl.GetAnimationTemplateData().FindAnimationTemplate(m_AniGroupData.int_AniGroupTID_01);
                m_AniBaseList[1] = data.m_AnimationCtrl.GetAnimationTemplateData().FindAnimationTemplate(m_AniGroupData.int_AniGroupTID_02);
            }
        }
        else
        {
            // With no animation there is still one step, so UpdateState runs once and gives only
            // the shake, the AI message and the effect, with a 0.2 second timer.
            m_MaxAniCount = 1;
        }


        if( m_AniBaseList[0] != null )
        {
            m_TotalAniPlayTime = m_AniBaseList[0].float_TotalTime;
            ++m_MaxAniCount;
        }

        if( m_AniBaseList[1] != null )
        {
            m_TotalAniPlayTime += m_AniBaseList[1].float_TotalTime;
            ++m_MaxAniCount;
        }


        // Skill and hit data load only when the message names both. If either lookup fails, Enter
        // aborts. If either TID is -1, both stay null and no hit effect plays.
        if( msg.m_HitTID != -1 && msg.m_SkillTID != -1 )
        {
            m_CurrentSkillData = Character_SkillDataManager.instance.GetTemplateData(msg.m_SkillTID);
            m_CurrentHitData = SubState_HitDataManager.instance.GetTemplateData(msg.m_HitTID);

            if( m_CurrentSkillData == null )
            {
                Debug.LogError("m_CurrentSkillData == null");
                return false;
            }

            if( null == m_CurrentHitData )
            {
                Debug.LogError("m_CurrentHitData == null");
                return false;
            }
        }


        // Starts the first step now, so the index check, hit effect and index advance in
        // UpdateState all happen before Enter returns.
        if( UpdateState(data, manager, msg) == false )
        {
            Debug.LogError("Enter_SubState_HIT : UpdateState(data, manager, msg)");
            return false;
        }


        if( m_CurrentHitData != null )
        {
            if( m_CurrentHitData.int_UseVibration != -1 )
            {
                if( OptionProcess.instance.m_GameOptionData.m_bVIBState == true )
                    Handheld.Vibrate();
            }
        }
        // NPCs of kind 4, or of kind 3 in a zone whose clear condition is 3, also get a 2D death
        // sound and a time-scale effect prefab.
        if( data.tObject.type == OBJECT_TYPE_DEF.OBJECT_TYPE_NPC )
        {
            if( data.tObject.GetKind() == 4 || (data.tObject.GetKind() == 3 && MapManager.instance.m_CurrentZoneData.m_TemplateData.int_ZoneClearCondition == 3) )
            {
                SoundMgr.instance.Play2D( "Hit_DeathImpact01Re1", Vector3.zero, true, false );

                PrefabInfo info = new PrefabInfo();
                info.shapeName = "fx_BossDieTimeScaleEffect";
                EffectPrefabMgr.instance.CreateObject(info);                                
            }

        }
        return true;
    }

    public override bool UpdateState( RuntimeObjectData data, ClientFsmManager manager, ClientFsmMessage msg )
    {
        if( m_DebugMessage )
        {
            Util.DebugLog("Update_SubState_DIE");
        }

        // Past the last step there is nothing to start. Example: on a two-step death a third call
        // returns false.
        if( m_CurrentAniIndex >= m_MaxAniCount )
        {
            return false;
        }


        SetStateMessage( data, msg );

        if( m_IsAniSkip == false )
        {
            if( m_AniBaseList[m_CurrentAniIndex] == null )
            {
                Debug.LogError("m_AniBaseList[m_CurrentAniIndex] : " + m_CurrentAniIndex);

                return false;
            }

            data.m_AnimationCtrl.PlayAnimation( m_AniBaseList[m_CurrentAniIndex].int_AniGroupTID, m_AniBaseList[m_CurrentAniIndex].float_Speed );

            // The countdown restarts from this step's total time, replacing whatever remained of
            // the previous step.
            m_AnimationPlayRemainTime = m_AniBaseList[m_CurrentAniIndex].float_TotalTime;
            if(null != data.m_AnimationGuider)
                data.m_AnimationGuider.StartGuide( m_AniBaseList[m_CurrentAniIndex].vec_ScaleFactor );
        }
        else
        {
            m_AnimationPlayRemainTime = 0.2f;
        }

        data.m_CharacterShake.ShakeItExOfData( m_ShakePos, 0.2f, true );

        SendAiFSMDieMessage( data, manager, msg );
        // PlayHitEffect reads m_AniBaseList at m_CurrentAniIndex, so both calls must stay before
        // the increment below; after it the index points past the played step, and past the array
        // on the last one.
        PlayHitEffect( data );

        // Advancing after the step is what lets ProcessTimeLineEvent stop counting down once the
        // last of several steps has started.
        ++m_CurrentAniIndex;

        return true;
    }
    public override bool Exit( RuntimeObjectData data )
    {
        if( m_DebugMessage )
        {
            Util.DebugLog("Exit_SubState_DIE");
        }

        base.Exit( data );

        // Resetting the index to -1 makes ProcessTimeLineEvent ignore time until the next Enter,
        // and resetting m_IsAniSkip lets the next death look up its animation again.
        m_AniBaseList[1] = null;
        m_AniBaseList[0] = null;
        m_AniGroupData = null;
        m_CurrentAniIndex = -1;
        m_AnimationPlayRemainTime = -1.0f;
        m_IsAniSkip = false;
        m_MaxAniCount = -1;
        m_CurrentSkillData = null;
        m_CurrentHitData = null;

        if( null != data.m_AnimationGuider )
            data.m_AnimationGuider.EndGuide();

        return true;
    }

    protected override void SetStateMessage( RuntimeObjectData data, ClientFsmMessage msg )
    {
        // Gravity follows posture only for avatars: standing turns it on and flying turns it off.
        // Other postures leave the message unchanged, and NPCs keep whatever it already holds.
        if( data.tObject.type == OBJECT_TYPE_DEF.OBJECT_TYPE_CHAR )
        {
            if( data.Posture == POSTURE_TYPE.Stand )
            {
                msg.m_UseGravity = USE_GRAVITY.ON;
            }
            else if( data.Posture == POSTURE_TYPE.Fly )
            {
                msg.m_UseGravity = USE_GRAVITY.OFF;
            }
        }

        // Every death, of any object type, clears the collision flag in the message.
        msg.m_CollisionflagType = COLLISIONFLAG_TYPE.None;

        base.SetStateMessage( data, msg );
    }

    public override void ProcessTimeLineEvent( RuntimeObjectData data, float deltaTime, ClientFsmManager manager )
    {
        // Outside the state the index is -1 and time does not count. Time counts while a step
        // before the last runs, and during the only step of a one-step death, whose transition
        // below then moves the index past the count so that it fires once.
        if( m_CurrentAniIndex < 0 || m_CurrentAniIndex > m_MaxAniCount || ( m_CurrentAniIndex == m_MaxAniCount && m_MaxAniCount > 1 ) )
        {
            return;
        }



        // Example: a two-step ground death with a 0.8 s first step reaches zero after 0.8 s. It
        // then pushes the DIE message every frame with the index still at 1, until UpdateState
        // starts step two and sets the index to 2, which the check above stops.
        m_AnimationPlayRemainTime -= deltaTime;

        // A flyer waits for ground contact, not for its timer, before the standing death message
        // is pushed. It then repeats every frame while grounded, until the next step starts.
        if( data.Posture == POSTURE_TYPE.Fly )
        {
            // 지면에 닿았다면 Stand로 바꾼다.
            if( (data.collisionFlag & CollisionFlags.Below) == CollisionFlags.None )
            {
                return;
            }

            ClientFsmMessage nextMsg = new ClientFsmMessage();
            nextMsg.m_PostureType = POSTURE_TYPE.Stand;
            nextMsg.m_CommandType = COMMAND_TYPE.DIE;
            nextMsg.m_CollisionflagType = COLLISIONFLAG_TYPE.Above;

            manager.PushLateFsmMessage( data, nextMsg );
            // Only a one-step death advances the index here, which stops further counting. On two
            // steps the index moves only when UpdateState starts the next step.
            if( m_CurrentAniIndex == m_MaxAniCount )
            {
                ++m_CurrentAniIndex;
            }


            // The local player's own object opens the revival popup. Another object's death is
            // recorded by id, but only while the connection is reconnecting.
            if( data.tObject.IsMe() )
            {
                DiePopup();
            }
            else
            {
                if( NetworkMng.instance.GameCon.m_bReconnecting )
                {
                    DataMgr.instance.AddNpcDieList( data.tObject.id );
                }
            }         
        }
        else
        {
            if( m_AnimationPlayRemainTime <= 0.0f )
            {
                ClientFsmMessage nextMsg = new ClientFsmMessage();
                nextMsg.m_PostureType = POSTURE_TYPE.Stand;
                nextMsg.m_CommandType = COMMAND_TYPE.DIE;
                nextMsg.m_CollisionflagType = COLLISIONFLAG_TYPE.Above;

                manager.PushLateFsmMessage( data, nextMsg );
                if( m_CurrentAniIndex == m_MaxAniCount )
                {
                    ++m_CurrentAniIndex;
                }

                if( data.tObject.IsMe() )
                {
                    // Unlike the flying branch, a grounded local death also calls
                    // SetMoveStage(true) before the popup.
                    MapManager.instance.SetMoveStage(true);
                    DiePopup();
                }
                else
                {
                    if( NetworkMng.instance.GameCon.m_bReconnecting )
                    {
                        DataMgr.instance.AddNpcDieList( data.tObject.id );
                    }
                }
            }
        }
    }

    private void DiePopup()
    {
        // 1명 남은 상황에서는 부활석 사용해도 케릭터는 부활하지 않는다. 부활케릭터를 선택하는 페이지로 가서 한명을 선택해 부활(5999539 수정사항)
        if( PartyMgr.instance.GetPartyUserCheck() )
        {
            MessageGenerator.instance.ReqCharDie();
        }
        else
        {
            string popupMsg = string.Empty;
            string heartGemMsg = string.Empty;

            int stageTid        = MapManager.instance.m_StageData.m_StageInfo.m_nStageTID;
            int revivalUse      = Stage_BaseDataManager.instance.Get_RevivalUse(stageTid);
            int use_count       = Stage_BaseDataManager.instance.Get_UseCount(stageTid);
            int revivalCount    = Stage_BaseDataManager.instance.Get_RevivalCount(stageTid);
            // A revival value of -1 is handled as none used yet, so the popup shows the full
            // revivalCount as remaining.
            int revival         = DataMgr.instance.Get_CurrentRevivalCount();

            // Only the HEART and GEM stage types produce a popup; any other revival type gets
            // neither a popup nor a die request from here.
            if( revivalUse == (int)REVIVAL_TYPE.HEART )
            {
                heartGemMsg = " [FF0000]" + MessageStringManager.instance.FindMessageText( 131005 ) + "[-] "; // 하트

                // Holding at least use_count hearts allows the two-button offer unless revival has
                // reached revivalCount. With too few hearts, a one-button popup shows the
                // not-enough text.
                if( use_count <= DataMgr.instance.m_MyInfo.GetHeart() )
                {
                    if( revival == revivalCount ) // 개수만큼 이미 부활
                    {
                        popupMsg = MessageStringManager.instance.FindMessageText( 131001 );
                        PopupMessage_OneButton(popupMsg);
                    }
                    else if( revival == -1 ) // 처음 죽었을 때
                    {
                        string countMsg = MessageStringManager.instance.FindMessageText( 131002 );
                        // [FF0000] and [-] are NGUI colour tags: the currency name and cost show
                        // in red, and the tag before the count leaves it red to the end.
                        popupMsg = "[FF0000]" + heartGemMsg + use_count.ToString() + "[-]" + countMsg + "[FF0000]" + revivalCount.ToString();

                        PopupMessage_TwoButton(popupMsg);
                    }
                    else // 이미 한번 부활
                    {
                        // Remaining revivals are the stage limit minus those already used.
                        // Example: revivalCount 3 and revival 1 give 2.
                        int reviCount = revivalCount - revival;
                        string countMsg = MessageStringManager.instance.FindMessageText( 131002 );
                        popupMsg = "[FF0000]" + heartGemMsg + use_count.ToString() + "[-]" + countMsg + "[FF0000]" + reviCount.ToString();
                        PopupMessage_TwoButton(popupMsg);
                    }
                }
                else
                {
                    popupMsg = heartGemMsg + MessageStringManager.instance.FindMessageText( 131003 );
                    PopupMessage_OneButton(popupMsg);
                }

            }
            else if( revivalUse == (int)REVIVAL_TYPE.GEM )
            {
                // Same decision as the heart branch, checked against the gem balance with the gem
                // text as prefix.
                heartGemMsg = " [FF0000]" + MessageStringManager.instance.FindMessageText( 131006 ) + "[-] "; // 젬

                if( use_count <= DataMgr.instance.m_MyInfo.GetGem() )
                {
                    if( revival == revivalCount ) // 개수만큼 이미 부활
                    {
                        popupMsg = MessageStringManager.instance.FindMessageText( 131001 );
                        PopupMessage_OneButton(popupMsg);
                    }
                    else if( revival == -1 ) // 처음 죽었을 때
                    {
                        string countMsg = MessageStringManager.instance.FindMessageText( 131002 );
                        popupMsg = "[FF0000]" + heartGemMsg + use_count.ToString() + "[-]" + countMsg + "[FF0000]" + revivalCount.ToString();

                        PopupMessage_TwoButton(popupMsg);
                    }
                    else // 이미 한번 부활
                    {
                        int reviCount = revivalCount - revival;
                        string countMsg = MessageStringManager.instance.FindMessageText( 131002 );
                        popupMsg = "[FF0000]" + heartGemMsg + use_count.ToString() + "[-]" + countMsg + "[FF0000]" + reviCount.ToString();
                        PopupMessage_TwoButton(popupMsg);
                    }
                }
                else
                {
                    popupMsg = heartGemMsg + MessageStringManager.instance.FindMessageText( 131003 );
                    PopupMessage_OneButton(popupMsg);
                }
            }
        }
    }

    private void PopupMessage_TwoButton(string PopupMsg)
    {
        // The left button is wired by name to OnDie_USEHEART for both currencies, and the right
        // button to OnDie_REQDIE.
        GUIMessageBoxElementAddMessageString Element_DIE_OK_NO = new GUIMessageBoxElementAddMessageString();

        Element_DIE_OK_NO.m_Type             = GUIMessageBox.eBOXTYPE.NORMAL_TWO_BUTTON;
        Element_DIE_OK_NO.m_DelayTime        = 0.0f;
        Element_DIE_OK_NO.m_TitleMessageID   = 131004;
        Element_DIE_OK_NO.m_LeftFuncName     = "OnDie_USEHEART";
        Element_DIE_OK_NO.m_RightFuncName    = "OnDie_REQDIE";
        Element_DIE_OK_NO.m_MessageString    = PopupMsg;
        NGUIMgr.OpenMessageBox(Element_DIE_OK_NO);
    }

    private void PopupMessage_OneButton(string PopupMsg)
    {
        // A single button leading only to OnDie_REQDIE, used whenever no revival can be offered.
        GUIMessageBoxElementAddMessageString Element_OK = new GUIMessageBoxElementAddMessageString();
        Element_OK.m_Type           = GUIMessageBox.eBOXTYPE.NORMAL_ONE_BUTTON;
        Element_OK.m_DelayTime      = 0.0f;
        Element_OK.m_TitleMessageID = 131004;
        Element_OK.m_LeftFuncName   = "OnDie_REQDIE";
        Element_OK.m_MessageString  = PopupMsg;           
        NGUIMgr.OpenMessageBox(Element_OK);
    }

    private void SendAiFSMDieMessage( RuntimeObjectData data, ClientFsmManager manager, ClientFsmMessage msg )
    {
        // Nothing is sent unless the message marks the attack as successful.
        if( msg.m_AttackSuccess == false )
        {
            return;
        }

        if( m_IsAniSkip == false )
        {            
            // The damage sent is normal damage plus m_PrtDamage, and the duration is
            // m_TotalAniPlayTime.
            manager.SendAiFSMMessage( data.tObject, FSM_INPUT.FSM_INPUT_ID_DIE, msg.m_nAttackerID, msg.m_NormalDamage + msg.m_PrtDamage, msg.m_SkillTID, msg.m_HitTID, m_TotalAniPlayTime, Vector3.zero );
        }
        else
        {
            manager.SendAiFSMMessage( data.tObject, FSM_INPUT.FSM_INPUT_ID_DIE, msg.m_nAttackerID, msg.m_NormalDamage + msg.m_PrtDamage, msg.m_SkillTID, msg.m_HitTID, m_TotalAniPlayTime, Vector3.zero );
        }
    }

    private void PlayHitEffect( RuntimeObjectData data )
    {
        if( m_CurrentSkillData == null )
        {
            return;
        }

        if( m_CurrentHitData == null )
        {
            return;
        }

        // Prop-type NPCs get the hit effect at their local position with no linked effect list;
        // every other object attaches it through m_LinkedEffectList.
        bool monAni = false;

        if( data.tObject.type == OBJECT_TYPE_DEF.OBJECT_TYPE_NPC )
        {
            if( data.tObject.GetMobType() == MOB_TYPE_DEF.MOB_TYPE_PROP )
                monAni = true;
        }


        // Hit data with a sequence TID of -1 plays no effect, but it is still cleared below.
        if( m_CurrentHitData.int_SequenceTID != -1 )
        {
            // The effect speed matches the current step's animation speed, or 1.0 when there is no
            // animation.
            if( m_IsAniSkip == false )
            {
                if( monAni )
                {
                    EffectProcessManager.instance.PlayHit( m_CurrentSkillData.int_HitEffectTID, 1, null, data.gameObject.transform.localPosition, m_AniBaseList[m_CurrentAniIndex].float_Speed );
                }
                else
                {
                    EffectProcessManager.instance.PlayHit( m_CurrentSkillData.int_HitEffectTID, 1, data.m_LinkedEffectList, m_AniBaseList[m_CurrentAniIndex].float_Speed );
                }
            }
            else
            {
                if( monAni )
                {
                    EffectProcessManager.instance.PlayHit( m_CurrentSkillData.int_HitEffectTID, 1, null, data.gameObject.transform.localPosition, 1.0f );
                }
                else
                {
                    EffectProcessManager.instance.PlayHit( m_CurrentSkillData.int_HitEffectTID, 1, data.m_LinkedEffectList, 1.0f );
                }
            }
        }

        // Clearing both limits the hit effect to one play per death, on the step started from
        // Enter.
        m_CurrentSkillData = null;
        m_CurrentHitData = null;
    }
}
