/*
 * Opens the character quick slot page. It redraws the character from the equipped parts and
 * reloads the quick slots. Depending on the page mode, it then shows either the tap controls or
 * the button controls together with a register list. Opening a list puts the slots into the
 * register state, which lets a slot click send the chosen entry. The visible skill button depends
 * on the selected character's job.
 */
using System.Collections.Generic;
using UnityEngine;

public class NewCharQuickSlot : MonoBehaviour {

    public NewInfoMenu m_InfoMenu = null;                   // 캐릭 정보
    public LinkSlotManager m_SlotManager = null;            // 슬롯 매니저
    public QuickRegisterList m_RegisterList = null;         // 등록할 리스트( 캐릭터 스킬, 아이템)
    public NewChar_BaseInfo m_CharInfo = null;              // 캐릭터 모습
    public GameObject m_Page = null;
    public GameObject m_TapEvent = null;
    public GameObject m_BtnEvent = null;

    public QUICKSLOTPAGE m_CurState;

    public UISprite m_SkillBtn_Berserker;
    public UISprite m_SkillBtn_Shooter;
    public UISprite m_SkillBtn_Battle;

    /// <summary>
    /// All eight part flags are reset before the equipped items set them again, so parts from a
    /// previously shown character do not stay on.
    /// </summary>
    public void Open(QUICKSLOTPAGE eState, CHAR_MENU_MAINTAB MainTap) {
        m_CurState = eState;
        m_CharInfo.m_isEquip_H = false;
        m_CharInfo.m_isEquip_A = false;
        m_CharInfo.m_isEquip_P = false;
        m_CharInfo.m_isEquip_B = false;
        m_CharInfo.m_isEquip_N = false;
        m_CharInfo.m_isEquip_R = false;
        m_CharInfo.m_isEquip_W = false;
        m_CharInfo.m_isEquip_C = false;

        List<CItem> equipContainer = m_InfoMenu.GetEquipItemContainer();
        foreach (CItem item in equipContainer) {
            SetItemParts(item.pItemTemplateData.int_EquipSlotID);
        }
        m_CharInfo.BaseSetCharData();
        // Refreshing drops any pending register data and reapplies the previous slot state. In
        // button mode, the list opened below then switches the slots to the register state.
        RefereshQuickSlot();

        this.gameObject.active = true;
        m_Page.SetActiveRecursively(true);

        if (m_CurState == QUICKSLOTPAGE.TAP) {
            m_TapEvent.SetActiveRecursively(true);
            m_BtnEvent.SetActiveRecursively(false);
        }
        else if (m_CurState == QUICKSLOTPAGE.BUTTON) {
            // Only the inventory and skill main tabs open a list; with any other tab the button
            // controls show without one.
            if (MainTap == CHAR_MENU_MAINTAB.INVEN) {
                ClickShowItemList(null);
            }
            else if (MainTap == CHAR_MENU_MAINTAB.SKILL) {
                ClickShowSkillList(null);
            }

            m_TapEvent.SetActiveRecursively(false);
            m_BtnEvent.SetActiveRecursively(true);
        }

        CharacterSkillSlotBtn();
    }

    /// <summary>
    /// Hides all three skill buttons, then enables one for job ID 1, 4 or 5; any other job shows
    /// none.
    /// </summary>
    void CharacterSkillSlotBtn() {
        m_SkillBtn_Berserker.enabled = false;
        m_SkillBtn_Shooter.enabled = false;
        m_SkillBtn_Battle.enabled = false;

        if(RegistrationCharacterManager.instance.m_CurSelectCharData.GetJobID() == 1) {
            m_SkillBtn_Berserker.enabled = true;
        }
        else if(RegistrationCharacterManager.instance.m_CurSelectCharData.GetJobID() == 4) {
            m_SkillBtn_Shooter.enabled = true;
        }
        else if(RegistrationCharacterManager.instance.m_CurSelectCharData.GetJobID() == 5) {
            m_SkillBtn_Battle.enabled = true;
        }
    }

    public void RefereshQuickSlot() {
        m_SlotManager.Referesh();
    }

    /// <summary>
    /// 스킬을 퀵슬롯에 등록하기 위한 캐릭의 스킬정보가 나옴
    /// </summary>
    /// <param name="go"></param>
    private void ClickShowSkillList(GameObject go) {
        // Both list handlers also set the slots to the register state, which LinkSlot keeps only
        // in a town zone.
        m_RegisterList.Open(SLOT_ITEM_TYPE.SLOT_TYPE_SKILL);
        m_SlotManager.SetSlotState(QUICK_SLOT_STATE.REGISTER);
    }

    /// <summary>
    /// Item을 퀵슬롯에 등록하기 위한 캐릭의 아이템 정보가 나옴
    /// </summary>
    /// <param name="go"></param>
    private void ClickShowItemList(GameObject go) {
        m_RegisterList.Open(SLOT_ITEM_TYPE.SLOT_TYPE_ITEM);
        m_SlotManager.SetSlotState(QUICK_SLOT_STATE.REGISTER);
    }

    /// <summary>
    /// 캐릭터 퀵슬롯 창닫기
    /// </summary>
    public void CloseQuickSlot() {
        // NONE marks the page as closed.
        m_CurState = QUICKSLOTPAGE.NONE;
        this.gameObject.SetActiveRecursively(false);
    }

    /// <summary>
    /// 등록 창을 닫는다.
    /// </summary>
    public void CloseRegisterList() {
        m_RegisterList.CloseWindow();
    }

    /// <summary>
    /// Maps an equip slot ID to its part flag; IDs not listed leave the flags unchanged.
    /// </summary>
    private void SetItemParts(int Type) {
        switch ((EQUIP_SLOT_ID)(Type)) {
            case EQUIP_SLOT_ID.EQUIP_SLOT_HAIR:
                m_CharInfo.m_isEquip_H = true;
                break;
            case EQUIP_SLOT_ID.EQUIP_SLOT_CHEST:
                m_CharInfo.m_isEquip_A = true;
                break;
            case EQUIP_SLOT_ID.EQUIP_SLOT_REGS:
                m_CharInfo.m_isEquip_P = true;
                break;
            case EQUIP_SLOT_ID.EQUIP_SLOT_FOOT:
                m_CharInfo.m_isEquip_B = true;
                break;
            case EQUIP_SLOT_ID.EQUIP_SLOT_NECKLACE:
                m_CharInfo.m_isEquip_N = true;
                break;
            case EQUIP_SLOT_ID.EQUIP_SLOT_RING:
                m_CharInfo.m_isEquip_R = true;
                break;
            case EQUIP_SLOT_ID.EQUIP_SLOT_WEAPON:
                m_CharInfo.m_isEquip_W = true;
                break;
            case EQUIP_SLOT_ID.EQUIP_SLOT_COSTUME:
                m_CharInfo.m_isEquip_C = true;
                break;
        }
    }
}
