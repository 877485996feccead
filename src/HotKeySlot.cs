/*
 * Turns one quick-slot button into an action. A press routed through OnPress runs OnGUIEvent,
 * which, depending on m_eItemType, uses a consumable item, casts a learned skill, fires the basic
 * attack or casts the avoid skill, and then advances the stage tutorial where that button is
 * awaited. SetCurSlotData fills the slot from a TQuickSlot record, storing the item or skill key
 * in m_llValue (and two more skill keys for avoid) and choosing the icon. Every frame, Update
 * reads the same keys back to drive the cooldown overlay, the pop tween when a cooldown ends, the
 * low-MP icon swap and the potion count. ClearSkillData returns the slot to its empty state with
 * m_llValue at -1.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

/// <summary>
/// Driven by Unity's Start, OnEnable and Update and by NGUI's OnPress, while its public methods
/// fill, number, relabel or clear the slot.
/// </summary>
public class HotKeySlot : MonoBehaviour
{
    [HideInInspector]
    public SLOT_ITEM_TYPE m_eItemType;         //슬롯에 들어간 타입
    public HUDHotKeySlot m_HotKeySlot;
    public UIFilledSprite m_CoolTimeObject;
    public UISlicedSprite m_SlotNumber_Ten;
    public UISlicedSprite m_SlotNumber_One;
    public GameObject m_TenPos;
    public GameObject m_OnlyOnePos;
    public UISprite m_ItemImage;
    public UILabel m_ItemCount;                                                 //HP, MP 포션 갯수
    /// <summary>
    /// Set true only after a press actually ran OnGUIEvent on an enabled button, and cleared on any
    /// release, including releases of presses that were ignored.
    /// </summary>
    public bool m_Press = false;                          //공격&회피 버튼 누르고 있을때를 감지

    [HideInInspector]
    public int m_nSlotNumber = -1;      //슬롯 번호
    [HideInInspector]
    public long m_llValue = -1;         //아이템 or 스킬의 ID값
    /// <summary>
    /// For avoid slots SetCurSlotData loads the up-avoid key here and the front-avoid key into
    /// m_llValue3; Update needs all three keys to be learned skills before it shows any cooldown.
    /// </summary>
    public long m_llValue2 = -1;        //공격&회피 슬롯에서 사용하는 두 번쨰 값
    public long m_llValue3 = -1;        //공격&회피 슬롯에서 사용하는 세 번쨰 값       
    /// <summary>
    /// Starts false, so on the first Update of a skill slot with enough MP the normal icon is
    /// applied once; after that the icon is swapped only when the MP check flips.
    /// </summary>
    private bool m_bVisible = false;    //스킬이 MP가 부족으로 슬롯이 변경 되었는지

    /// <summary>
    /// Passed to UseSkill and checked by the attack and avoid branches; Init sets it from the
    /// object name and SetCurSlotData sets it to Skill for skill slots.
    /// </summary>
    InputMessages InputMessage = InputMessages.None;        //사용할 기능

    public GameObject m_AttackEffect;
    /// <summary>
    /// Armed while a cooldown is running so that the frame on which the cooldown ends plays the pop
    /// tween exactly once and then clears the flag.
    /// </summary>
    bool m_bSlotTween = false;

    void Start()
    {
        Init();
    }

    void Init()
    {
        // Only objects named exactly "AttackButton" or "AvoidButton" get Attack or Avoid; any
        // other name keeps None, which makes the attack and avoid branches of OnGUIEvent return
        // without acting.
        if (transform.name.CompareTo("AttackButton") == 0)
            InputMessage = InputMessages.Attack;
        else if (transform.name.CompareTo("AvoidButton") == 0)
            InputMessage = InputMessages.Avoid;
    }

    /// <summary>
    /// Dispatches a press by m_eItemType; each branch looks its target up, returns quietly when it
    /// is missing or its cooldown check fails, and only then sends the use request and marks the
    /// matching tutorial button.
    /// </summary>
    void OnGUIEvent()
    {
        //스테이지 튜토리얼 체크 할때 공격 슬롯은 무조건 처리..
        if (GameTutorialManager.ActiveSingleton())
        {
            if (GameTutorialManager.instance.GetCurrentTutorialMode() == GameTutorialManager.eGameTutorialMode.eGameTutorialMode_StageTutorial)
            {
                // While the stage tutorial locks the attack button, every press on this slot,
                // whatever its type, is dropped unless a child named "CheckTouchButton" sits under
                // it.
                if (GameTutorialManager.instance.m_AttackBtnLock == true)
                {
                    GameObject test = Util.FindChildObjectFromParent(gameObject, "CheckTouchButton");
                    if (test == null)
                    {
                        return;
                    }
                }
            }
        }
        

        if (m_eItemType == SLOT_ITEM_TYPE.SLOT_TYPE_ITEM)
        {
            CItem item = ItemProcessManager.instance.FindItem(m_llValue);
            if (item == null)
            {
                Util.DebugLog("This Item is no in ItemProcessManager");
                return;
            }

            //쿨타임 체크
            if (!ItemProcessManager.instance.IsCheckConsumeItemCoolTime((ITEM_SUB_TYPE_CONSUME) item.pItemTemplateData.int_ItemSubType) )
            {
                // Returning here skips both the local stat change and the server request.
                return;
            }

            //약물 사용 로직
            //MP란에 잘못된 값이 들어간 약물도 있으므로 일단 RES에서 처리.
            ObjectInfo _ObjectInfo = ObjectMgr.instance.m_MyCharObjectInfo;
            if (_ObjectInfo != null)
            {

                RuntimeObjectData _RuntimeObjectData = _ObjectInfo.runtimeObjectData;
                if (_RuntimeObjectData != null)
                {
                    // A dead character gets neither the stat change nor the use request because
                    // the else branch returns; if the character info or runtime data is missing,
                    // the stat change is skipped but the request at the end is still sent.
                    if (_RuntimeObjectData.m_ClientFsmManager.m_CurrentStateType != SUB_STATE_TYPE.SubState_DIE )//죽지 않았음
                    {
                        int nStatusTempid = item.pItemTemplateData.int_StatusTID;   //포션 사용시 사용되는 status TID
                        Status_BaseData StatusData = Status_BaseDataManager.instance.GetTemplateData(nStatusTempid);
                        
                        Status_ParamData StatusParamData = null;
                        if (StatusData != null)
                        {
                            if (StatusData.int_ParamTID_01 != -1)       //-1 이면 처리 안함
                            {
                                //HP or MP 양 혹은 비율 정보가 담겨 있는 테이블.
                                StatusParamData = Status_ParamDataManager.instance.GetTemplateData(StatusData.int_ParamTID_01);

                                //양
                                if (StatusParamData.int_Value != 0)
                                {
                                    //HP
                                    if (StatusParamData.short_ParamID == STATUS_PARAM_ID.STATUS_PARAM_int_HP)
                                    {
                                        // Flat amount: int_Value is added directly to HP or MP. A
                                        // template can carry both a flat amount and a percentage,
                                        // and both are then applied in turn.
                                        _RuntimeObjectData.tObject.hp += StatusParamData.int_Value;
                                    }
                                        //MP
                                    else if (StatusParamData.short_ParamID == STATUS_PARAM_ID.STATUS_PARAM_int_MP)
                                    {
                                        _RuntimeObjectData.tObject.mp += StatusParamData.int_Value;
                                    }
                                }


                                //비율
                                if (StatusParamData.short_Percent != 0)
                                {
                                    //HP
                                    if (StatusParamData.short_ParamID == STATUS_PARAM_ID.STATUS_PARAM_int_HP)
                                    {
                                        // Percentage of the maximum, scaled by VALUE_10000: with
                                        // maxHP 2000 and short_Percent 2500 this adds 2000 × 2500
                                        // / 10000 = 500 HP.
                                        _RuntimeObjectData.tObject.hp += _RuntimeObjectData.tObject.maxHP * StatusParamData.short_Percent / PublicConstValue.VALUE_10000;
                                    }
                                        //MP
                                    else if (StatusParamData.short_ParamID == STATUS_PARAM_ID.STATUS_PARAM_int_MP)
                                    {
                                        _RuntimeObjectData.tObject.mp += _RuntimeObjectData.tObject.maxMP * StatusParamData.short_Percent / PublicConstValue.VALUE_10000;
                                    }
                                }
                             

                                // Clamps after both additions so stacked flat and percentage gains
                                // never leave HP or MP above their maximum.
                                if (_RuntimeObjectData.tObject.hp >= _RuntimeObjectData.tObject.maxHP)
                                {
                                    _RuntimeObjectData.tObject.hp = _RuntimeObjectData.tObject.maxHP;
                                }
                                if (_RuntimeObjectData.tObject.mp >= _RuntimeObjectData.tObject.maxMP)
                                {
                                    _RuntimeObjectData.tObject.mp = _RuntimeObjectData.tObject.maxMP;
                                }
                                

                                // In a party only HP changes are sent to the other members, and
                                // the clamped value is sent rather than the raw sum.
                                if (PartyMgr.instance.GetPartyUserCheck())
                                {
                                    if ( StatusParamData.short_ParamID == STATUS_PARAM_ID.STATUS_PARAM_int_HP )
                                    {
                                        MessageGenerator.instance.AckP2PParamUpdate(_RuntimeObjectData.tObject.id, (short)P2PParamIDType.PARAM_TYPE_cHP_short, _RuntimeObjectData.tObject.hp);
                                    }

                                }

                            }

                            //사운드 이펙트
                            _RuntimeObjectData.m_BuffManager.PlayBuffEffectAndSoundOfNormal(_RuntimeObjectData, StatusData);

                        }
                    }
                    else
                    {
                        return;
                    }
                }
            }



            // Sent after the local stat change; reached whenever the item exists, passes its
            // cooldown check and the character is not dead.
            MessageGenerator.instance.ReqUseItem(item);




        }
        else if (m_eItemType == SLOT_ITEM_TYPE.SLOT_TYPE_SKILL)
        {
            // The key is looked up among the skills learned by the currently selected character,
            // with m_llValue narrowed to int.
            CSkill skill = SkillDataMgr.instance.FindLearnSkillByKeyID(
                RegistrationCharacterManager.instance.m_CurSelectCharData.CharSN,
                (int)m_llValue);

            if (skill == null)
            {
                Util.DebugLog("This Item is no in SkillDataMgr");
                return;
            }

            //쿨타임 체크
            if (!SkillDataMgr.instance.IsCheckSkillCoolTime(skill))
            {
                return;
            }

            // After the skill is used, three fixed skill keys each mark one tutorial button: 16
            // for Skill1, 17 for Skill2 and 18 for Skill3; any other key marks nothing.
            SkillDataMgr.instance.UseSkill(skill, InputMessage);


            //스테이지 튜토리얼..
            if ( m_llValue == 16)
            {
                if ( GameTutorialManager.ActiveSingleton())
                {
                    if ( GameTutorialManager.instance.GetCurrentTutorialMode() == GameTutorialManager.eGameTutorialMode.eGameTutorialMode_StageTutorial )
                    {
                        GameTutorialManager.instance.SetStageIndicateButtonCheck(GameTutorialManager.eStageTutorialBtn.StageTutorialBtn_Skill1CommandButton);                        
                    }
                }
            }
            else if (m_llValue == 17)
            {
                if (GameTutorialManager.ActiveSingleton())
                {
                    if (GameTutorialManager.instance.GetCurrentTutorialMode() == GameTutorialManager.eGameTutorialMode.eGameTutorialMode_StageTutorial)
                    {
                        GameTutorialManager.instance.SetStageIndicateButtonCheck(GameTutorialManager.eStageTutorialBtn.StageTutorialBtn_Skill2CommandButton);
                    }
                }
            }
            else if (m_llValue == 18)
            {
                if (GameTutorialManager.ActiveSingleton())
                {
                    if (GameTutorialManager.instance.GetCurrentTutorialMode() == GameTutorialManager.eGameTutorialMode.eGameTutorialMode_StageTutorial)
                    {
                        GameTutorialManager.instance.SetStageIndicateButtonCheck(GameTutorialManager.eStageTutorialBtn.StageTutorialBtn_Skill3CommandButton);
                    }
                }
            }

        }
        else if (m_eItemType == SLOT_ITEM_TYPE.SLOT_TYPE_ATTACK)
        {
            // Requires the name set in Init; a slot typed as attack but not named "AttackButton"
            // ignores presses.
            if (InputMessage != InputMessages.Attack)
            {
                return;
            }
            // 스킬 기능을 호출 (Attack -2)
            MessageGenerator.instance.OnHotKeySlot(PublicConstValue.VALUE_NEGATIVE_2, InputMessage, SKILL_TYPE.NORMAL);


            //공격 슬롯 튜토리얼 이펙트
            StartCoroutine(StartAttackEffect());
			// Unlike the skill branch, the attack slot does no lookup or cooldown check here, so
			// the request, the two-second effect and this tutorial mark happen on every accepted
			// press.
			if ( GameTutorialManager.ActiveSingleton() )
			{
				if (GameTutorialManager.instance.GetCurrentTutorialMode() == GameTutorialManager.eGameTutorialMode.eGameTutorialMode_StageTutorial)
				{
						GameTutorialManager.instance.SetStageIndicateButtonCheck(GameTutorialManager.eStageTutorialBtn.StageTutorialBtn_AttackCommandButton);
				}
			}




        }
        else if (m_eItemType == SLOT_ITEM_TYPE.SLOT_TYPE_AVOID)
        {
            // Only the down-avoid key in m_llValue is cast here; m_llValue2 and m_llValue3 are
            // read only by Update.
            if (InputMessage != InputMessages.Avoid)
            {
                return;
            }
            CSkill skill = SkillDataMgr.instance.FindLearnSkillByKeyID(
                RegistrationCharacterManager.instance.m_CurSelectCharData.CharSN,
                (int)m_llValue);

            if (skill == null)
            {
                Util.DebugLog("This Item is no in SkillDataMgr");
                return;
            }

            //쿨타임 체크
            if (!SkillDataMgr.instance.IsCheckSkillCoolTime(skill))
            {
                return;
            }

            SkillDataMgr.instance.UseSkill(skill, InputMessage);

            //회피 스킬 사용 튜토리얼  체크
            if ( GameTutorialManager.ActiveSingleton() )
            {
                if (GameTutorialManager.instance.GetCurrentTutorialMode() == GameTutorialManager.eGameTutorialMode.eGameTutorialMode_StageTutorial)
                {
						GameTutorialManager.instance.SetStageIndicateButtonCheck(GameTutorialManager.eStageTutorialBtn.StageTutorialBtn_Skill4CommandButton);
                }
            }
        }
        else if (m_eItemType == SLOT_ITEM_TYPE.SLOT_TYPE_HPPOTION)
        {
            // The HP and MP potion branches send the use request without the local stat change
            // done for SLOT_TYPE_ITEM, then mark their own tutorial buttons.
            CItem item = ItemProcessManager.instance.FindItem(m_llValue);
            if (item == null)
            {
                Util.DebugLog("This Item is no in ItemProcessManager");
                return;
            }

            //쿨타임 체크
            if (!ItemProcessManager.instance.IsCheckConsumeItemCoolTime((ITEM_SUB_TYPE_CONSUME) item.pItemTemplateData.int_ItemSubType) )
            {
                return;
            }


            MessageGenerator.instance.ReqUseItem(item);

            if (GameTutorialManager.ActiveSingleton())
            {
                if (GameTutorialManager.instance.GetCurrentTutorialMode() == GameTutorialManager.eGameTutorialMode.eGameTutorialMode_StageTutorial)
                {
					GameTutorialManager.instance.SetStageIndicateButtonCheck(GameTutorialManager.eStageTutorialBtn.StageTutorialBtn_HPCommandButton);
                }
            }


        }


        else if (m_eItemType == SLOT_ITEM_TYPE.SLOT_TYPE_MPPOTION)
        {
            CItem item = ItemProcessManager.instance.FindItem(m_llValue);
            if (item == null)
            {
                Util.DebugLog("This Item is no in ItemProcessManager");
                return;
            }

            //쿨타임 체크
            if (!ItemProcessManager.instance.IsCheckConsumeItemCoolTime((ITEM_SUB_TYPE_CONSUME)item.pItemTemplateData.int_ItemSubType))
            {
                return;
            }



            MessageGenerator.instance.ReqUseItem(item);

            //스테이지 튜토리얼
            if (GameTutorialManager.ActiveSingleton())
            {
                if (GameTutorialManager.instance.GetCurrentTutorialMode() == GameTutorialManager.eGameTutorialMode.eGameTutorialMode_StageTutorial)
                {
					GameTutorialManager.instance.SetStageIndicateButtonCheck(GameTutorialManager.eStageTutorialBtn.StageTutorialBtn_MPCommandButton);
                }
            }

        }



    }

    /// <summary>
    /// True once SetSlotNumber has assigned a one-based number; the default -1 and a value of 0
    /// both give false.
    /// </summary>
    bool IsEquipSlot()  //장착버튼이 누른 슬롯인지 체크
    {
        if (m_nSlotNumber > 0)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// NGUI press callback. A release always clears m_Press; a press runs OnGUIEvent only when the
    /// object has an enabled UIButtonScale, so a slot whose scale component is disabled or absent
    /// neither acts nor sets m_Press.
    /// </summary>
    void OnPress(bool Ispress)                              
    {
        if (Ispress == false)
        {
            m_Press = false;
            return;
        }

        //누를수 없는 버튼을 눌러도 애니메이션이 나옴으로 강제 체크
        UIButtonScale BtnScale = (UIButtonScale)gameObject.GetComponent(typeof(UIButtonScale));
        if (BtnScale != null)
        {
            if (BtnScale.enabled)                           //사용가능하면
            {
                OnGUIEvent();
                m_Press = true;
            }
        }
    }

    /// <summary>
    /// Hides the cooldown overlay each time the slot is enabled; if no BoxCollider is found on this
    /// object or its children it logs an error and returns before hiding the overlay.
    /// </summary>
    void OnEnable()
    {
        BoxCollider BC;
        BC = gameObject.GetComponentInChildren<BoxCollider>();
        if (BC == null)
        {
            Debug.LogError("clickSize == null");
            return;
        }
        if (m_CoolTimeObject != null)
        {
            m_CoolTimeObject.gameObject.active = false;
        }
    }

    /// <summary>
    /// Per-frame view refresh, skipped for empty slots and for slots without a cooldown overlay, so
    /// in those cases the potion count and the MP icon state are not refreshed either.
    /// </summary>
    void Update()
    {
        if (m_llValue < 0)
        {
            return;
        }

        if (m_CoolTimeObject == null)
        {
            return;
        }

        // 쿨타임 표시
        if (m_eItemType == SLOT_ITEM_TYPE.SLOT_TYPE_ITEM)
        {
            CItem item = ItemProcessManager.instance.FindItem(m_llValue);
            if (item != null)
            {
                // The overlay shows while the cooldown runs and arms m_bSlotTween; on the first
                // frame after it ends the slot scales to 1.25 over 0.2 s, and ScaleTweenFinished
                // brings it back to 1.
                if (item.m_bEnableCoolTime)
                {
                    m_CoolTimeObject.gameObject.active = true;
                    m_bSlotTween = true;
                }
                else
                {
                    m_CoolTimeObject.gameObject.active = false;
                    if(m_bSlotTween)
                    {
                        iTween.ScaleTo(this.gameObject ,iTween.Hash ( "scale",new Vector3(1.25f, 1.25f, 1.25f), "time", 0.2f , "easetype",iTween.EaseType.easeInOutQuart , "oncomplete" , "ScaleTweenFinished" ));
                        m_bSlotTween = false;
                    }
                }
                // fillAmount is copied on every frame the item exists, whether or not the overlay
                // is visible.
                m_CoolTimeObject.fillAmount = item.m_UIFillAmount;
            }
            // Both calls write the same m_ItemCount label from the same item, so the label shows
            // the item's m_sItemCount, or "0" once the item can no longer be found.
            HPItemCount(item);
            MPItemCount(item);

        }
        else if (m_eItemType == SLOT_ITEM_TYPE.SLOT_TYPE_SKILL)
        {
            CSkill skill = SkillDataMgr.instance.FindLearnSkillByKeyID(
                RegistrationCharacterManager.instance.m_CurSelectCharData.CharSN,
                (int)m_llValue);

            if (skill != null)
            {
                // Compares int_NeedMP with the selected character's current MP: below it, the "_u"
                // icon variant is shown, otherwise the plain one; m_bVisible limits the swap to
                // frames where the result changes.
                if (skill.m_SkillTemplate.int_NeedMP > RegistrationCharacterManager.instance.m_CurSelectCharData.mp)
                {
                    if (m_bVisible)
                    {
                        ChangeSlotIcon(skill.m_SkillTemplate.text_IconAtlasesBaseName + "_Q", skill.m_SkillTemplate.text_IconAtlasesName + "_u");
                        m_bVisible = false;
                    }
                }
                else
                {
                    if (m_bVisible == false)
                    {
                        ChangeSlotIcon(skill.m_SkillTemplate.text_IconAtlasesBaseName + "_Q", skill.m_SkillTemplate.text_IconAtlasesName);
                        m_bVisible = true;
                    }
                }

                if (skill.m_bEnableCoolTime)
                {
                    m_CoolTimeObject.gameObject.active = true;
                    m_bSlotTween = true;
                }
                else
                {
                    m_CoolTimeObject.gameObject.active = false;
                    if (m_bSlotTween)
                    {
                        iTween.ScaleTo(this.gameObject, iTween.Hash("scale", new Vector3(1.25f, 1.25f, 1.25f), "time", 0.2f , "easetype",iTween.EaseType.easeInOutQuart , "oncomplete" , "ScaleTweenFinished"));
                        m_bSlotTween = false;
                    }
                }

                m_CoolTimeObject.fillAmount = skill.m_UIFillAmount;
            }
        }
        else if (m_eItemType == SLOT_ITEM_TYPE.SLOT_TYPE_AVOID)
        {
            CSkill skill0 = SkillDataMgr.instance.FindLearnSkillByKeyID(
               RegistrationCharacterManager.instance.m_CurSelectCharData.CharSN,
               (int)m_llValue);

            CSkill skill1 = SkillDataMgr.instance.FindLearnSkillByKeyID(
               RegistrationCharacterManager.instance.m_CurSelectCharData.CharSN,
               (int)m_llValue2);

            CSkill skill2 = SkillDataMgr.instance.FindLearnSkillByKeyID(
               RegistrationCharacterManager.instance.m_CurSelectCharData.CharSN,
               (int)m_llValue3);

            // The avoid overlay needs all three avoid skills learned; it is visible while any of
            // them is cooling down, but its fill follows only skill0, the down-avoid skill.
            if (skill0 != null && skill1 != null && skill2 != null)
            {

                if (skill0.m_bEnableCoolTime || skill1.m_bEnableCoolTime || skill2.m_bEnableCoolTime)
                {
                    m_CoolTimeObject.gameObject.active = true;
                }
                else
                {
                    m_CoolTimeObject.gameObject.active = false;
                }

                m_CoolTimeObject.fillAmount = skill0.m_UIFillAmount;
            }
        }
    }

    /// <summary>
    /// Empties the slot: key -1, type none, no input, no icon. When there is no cooldown overlay it
    /// returns before resetting the fill and hiding the count label.
    /// </summary>
    public void ClearSkillData()
    {
        m_llValue = -1;
        m_eItemType = SLOT_ITEM_TYPE.SLOT_TYPE_NONE;
        InputMessage = InputMessages.None;

        m_ItemImage.atlas = null;
        m_ItemImage.spriteName = string.Empty;

        if (m_CoolTimeObject == null)
        {
            return;
        }
        m_CoolTimeObject.fillAmount = 1.0f;
        m_CoolTimeObject.gameObject.active = false;
        m_ItemCount.gameObject.SetActiveRecursively(false);
    }

    public void HideSlotNumber()
    {
        m_SlotNumber_One.enabled = false;
        m_SlotNumber_Ten.enabled = false;
    }

    /// <summary>
    /// Stores nIndex + 1 and draws it with "Number_" digit sprites: nIndex 4 gives 5 with only the
    /// ones sprite, placed at m_OnlyOnePos; nIndex 11 gives 12, split into tens 1 and ones 2, with
    /// the ones sprite moved to m_TenPos and both sprites shown.
    /// </summary>
    public void SetSlotNumber(int nIndex)
    {
        m_nSlotNumber = nIndex + 1;
        if (m_nSlotNumber < 10)
        {
            m_SlotNumber_One.transform.localPosition = m_OnlyOnePos.transform.localPosition;
            m_SlotNumber_One.spriteName = "Number_" + m_nSlotNumber.ToString();
            m_SlotNumber_One.enabled = true;
            m_SlotNumber_Ten.enabled = false;
        }
        else
        {
            int nTen = m_nSlotNumber / 10;
            int nOne = m_nSlotNumber % 10;

            m_SlotNumber_One.transform.localPosition = m_TenPos.transform.localPosition;
            m_SlotNumber_Ten.spriteName = "Number_" + nTen.ToString();
            m_SlotNumber_One.spriteName = "Number_" + nOne.ToString();
            m_SlotNumber_One.enabled = true;
            m_SlotNumber_Ten.enabled = true;
        }
    }

    /// <summary>
    /// Null records are ignored. An item or skill record is taken only if its key is found, so an
    /// unknown key leaves the previous key and type in place; attack records are taken as they are.
    /// </summary>
    public void SetCurSlotData(TQuickSlot data)
    {
        if (data == null)
            return;

        if (data.m_cType == (int)SLOT_ITEM_TYPE.SLOT_TYPE_ITEM)
        {
            CItem item = ItemProcessManager.instance.FindItem(data.m_llValue);
            if (item != null)
            {
                m_llValue = data.m_llValue;
                m_eItemType = (SLOT_ITEM_TYPE)data.m_cType;

                // The template is only checked for existence; no icon is set for item slots here.
                ItemTemplateData Template = ItemTemplateManager.instance.FindItemTemplate(item.itemTemplateID);
                if (Template == null)
                {
                    Util.DebugLog("Error! no ItemTemplateData");
                    return;
                }
            }
        }
        else if (data.m_cType == (int)SLOT_ITEM_TYPE.SLOT_TYPE_SKILL)
        {
            CSkill skill = null;
            skill = SkillDataMgr.instance.FindLearnSkillByKeyID(RegistrationCharacterManager.instance.m_CurSelectCharData.CharSN, (int)data.m_llValue);
            if (skill != null)
            {
                m_llValue = data.m_llValue;
                m_eItemType = (SLOT_ITEM_TYPE)data.m_cType;

                // Chooses the same low-MP icon variant as Update, so the icon is already correct
                // before the first frame.
                if (skill.m_SkillTemplate.int_NeedMP > RegistrationCharacterManager.instance.m_CurSelectCharData.mp)
                {
                    ChangeSlotIcon(skill.m_SkillTemplate.text_IconAtlasesBaseName + "_Q", skill.m_SkillTemplate.text_IconAtlasesName + "_u");
                }
                else
                {
                    ChangeSlotIcon(skill.m_SkillTemplate.text_IconAtlasesBaseName + "_Q", skill.m_SkillTemplate.text_IconAtlasesName);
                }


                InputMessage = InputMessages.Skill;         //스킬로 지정
                m_ItemCount.gameObject.SetActiveRecursively(false);
            }
        }
        else if (data.m_cType == (int)SLOT_ITEM_TYPE.SLOT_TYPE_ATTACK)
        {
            m_llValue = data.m_llValue;
            m_eItemType = (SLOT_ITEM_TYPE)data.m_cType;
        }
        else if (data.m_cType == (int)SLOT_ITEM_TYPE.SLOT_TYPE_AVOID)
        {   
            //회피슬롯에서 사용하는 스킬 3종
            CAvatar avatar = RegistrationCharacterManager.instance.m_CurSelectCharData;
            // The avoid slot ignores the record's value and takes three skill keys from the
            // selected character's avatar template instead; InputMessage is left as Init set it.
            m_llValue = avatar.avatarTemplate.int_Avoid_Down;
            m_llValue2 = avatar.avatarTemplate.int_Avoid_Up;
            m_llValue3 = avatar.avatarTemplate.int_Avoid_Front;
            m_eItemType = (SLOT_ITEM_TYPE)data.m_cType;
        }
    }

    /// <summary>
    /// Resolves the atlas prefab by name through IconPrefabManager and hands it to ChageBtnImage;
    /// the skill paths pass the base atlas name with "_Q" appended.
    /// </summary>
    public void ChangeSlotIcon(string AtlasName, string IconName)
    {
        GameObject IconAtlasPrefab = IconPrefabManager.instance.GetIconPrefabObject(AtlasName);

        ChageBtnImage(IconAtlasPrefab, IconName);
    }

    /// <summary>
    /// An empty or null sprite name hides the image. Otherwise the atlas from the prefab is applied
    /// and, only if it contains ImageName, the sprite is shown at depth VALUE_3; the new atlas
    /// stays assigned even when the sprite is not found.
    /// </summary>
    void ChageBtnImage(GameObject ChangeImage, string ImageName)
    {
        if (string.IsNullOrEmpty(ImageName))
        {
            m_ItemImage.enabled = false;
            return;
        }

        if (m_ItemImage == null)
        {
            Debug.LogError("m_ItemImage == null");
            return;
        }

        // MakePixelPerfect resizes the sprite to its source size, so the scale saved here is
        // written back afterwards to keep the slot's layout size.
        Vector3 Falicon = m_ItemImage.gameObject.transform.localScale;

        UIAtlas newatals = ChangeImage.GetComponent<UIAtlas>();
        m_ItemImage.atlas = newatals;

        if (m_ItemImage.atlas != null)
        {
            UIAtlas.Sprite newSprite = m_ItemImage.atlas.GetSprite(ImageName);

            if (newSprite != null)
            {
                m_ItemImage.enabled = true;
                m_ItemImage.spriteName = ImageName;
                m_ItemImage.depth = PublicConstValue.VALUE_3;
                m_ItemImage.MakePixelPerfect();
                m_ItemImage.gameObject.transform.localScale = Falicon;
            }
        }
    }
    //hp쪽 포션개수 텍스트 그리는 함수
    public void HPItemCount(CItem Item)
    {
        // Writes the stack count of the given item, or "0" for null; MPItemCount does the same to
        // the same label.
        if (Item != null)
        {       
            m_ItemCount.text = Item.m_sItemCount.ToString();  
        }
        else
        {
            m_ItemCount.text = "0";
        }

    }

    //mp쪽 포션개수 텍스트 그리는 함수
    public void MPItemCount(CItem Item)
    {
        if (Item != null)
        {         
            m_ItemCount.text = Item.m_sItemCount.ToString();                                                         
        }
        else
        {
            m_ItemCount.text = "0";
        }

    }

    /// <summary>
    /// Spawns m_AttackEffect as a child of the slot and destroys it two seconds later; with no
    /// prefab set, the coroutine ends at once. Each accepted attack press starts its own copy.
    /// </summary>
    IEnumerator StartAttackEffect()
    {
        if (m_AttackEffect != null)
        {
            GameObject kEffectObj = NGUITools.AddChild(this.gameObject, m_AttackEffect);
            if (kEffectObj == null)
                Debug.LogError("obj == null");
            yield return new WaitForSeconds(2);
            NGUITools.Destroy(kEffectObj);
        }
        
    }

    /// <summary>
    /// Called by iTween when the pop to 1.25 started in Update completes; it tweens the slot back
    /// to unit scale over the same 0.2 s with the same easing.
    /// </summary>
    void ScaleTweenFinished()
    {
        iTween.ScaleTo(this.gameObject, iTween.Hash("scale", new Vector3(1.00f, 1.00f, 1.00f), "time", 0.2f, "easetype", iTween.EaseType.easeInOutQuart));
    }
}
