/*
 * Fills an info panel with item details or with skill details for the currently selected
 * character. The two item methods read the selection held by ItemProcessManager and fill the
 * equipped and selected item panels. They then hide both skill panels and switch the title sprites
 * to the item title. The skill method does the reverse: it hides the item panels and fills the two
 * skill panels with the current step and the next step of one skill line. ShowJobTitle is shared
 * by all three and picks the job sprite from the MainUI atlas.
 */
using System.Collections.Generic;
using UnityEngine;

public class ItemInfomationPage : MonoBehaviour {

    public NewItemInfomation m_EquipInfo;       //장착 아이템 정보
    public NewItemInfomation m_SelectInfo;      //현재 선택한 아이템 정보(인벤토리에서만 유효)
    public NewSkillInfomation m_SkillInfo_1;    //스킬 정보
    public NewSkillInfomation m_SKillInfo_2;    //다음단계 가능 스킬 정보
    public UISprite m_JobTitle;
    public UISprite m_ItemInfoTitle;
    public UISprite m_SkillInfoTitle;

    /// <summary>
    /// Drops the inspector references when the object is destroyed; nothing else is released here.
    /// </summary>
    void OnDestroy() {
        m_EquipInfo = null;
        m_SelectInfo = null;
        m_SkillInfo_1 = null;
        m_SKillInfo_2 = null;
        m_ItemInfoTitle = null;
        m_SkillInfoTitle = null;
        m_JobTitle = null;
    }

    /// <summary>
    /// 인벤토리 탭에서 아이템 선택시 호출 - 무조건 정보창은 On
    /// </summary>
    public void ShowInvenItemInfomation() {
        // While no inventory item is selected the method does nothing and leaves the panels as
        // they were.
        if (ItemProcessManager.instance.SelectInvenItem != null) {
            // 현재 캐릭터 정보
            CAvatar pChar = RegistrationCharacterManager.instance.FindRegCharacterToJobID(ItemProcessManager.instance.SelectInvenItem.pItemTemplateData.int_UseJobID);
            // When no registered character matches the item's job ID, the comparison falls back to
            // the character currently selected in the character menu.
            if(pChar == null) {
                long CharSN = RegistrationCharacterManager.instance.m_CurSelectCharData.CharSN;
                pChar = RegistrationCharacterManager.instance.FindRegCharacterToCharSN(CharSN);
            }            

            // 현재 캐릭터의 장착 아이템 정보를 검출해냄
            // 파츠는 기본 아이템일 수 도 있으니...
            CItem pItem = ItemProcessManager.instance.FindEquipItemByIndex(pChar.CharSN, (short)ItemProcessManager.instance.SelectInvenItem.pItemTemplateData.int_EquipSlotID);
            // 착용중인 캐릭터의 기본 장비 아이템 정보를 얻어온다.
            int char_templateID = pChar.templateID;
            // The character's equip template lists its default parts, so below, a slot holding
            // only a default item is treated like an empty one.
            CharacterEquipTemplateData char_EquipTemplate = CharacterEquipTemplateManager.instance.FindCharEquipTemplate(char_templateID);

            // Both panels are filled only when the slot holds an item that is not one of the
            // character's basic items. Otherwise the equipped panel shows its empty state and only
            // the selected item is shown.
            if ((pItem != null) && (!ItemProcessManager.instance.IsBasicItme(char_EquipTemplate, pItem.itemTemplateID))) {
                if (m_EquipInfo != null) {
                    m_EquipInfo.ItemSetData(pItem);
                    m_EquipInfo.SetData();
                }
                if (m_SelectInfo != null) {
                    m_SelectInfo.ItemSetData(ItemProcessManager.instance.SelectInvenItem);
                    m_SelectInfo.SetData();
                }
            }
            else {
                if (m_EquipInfo != null) {
                    m_EquipInfo.SetNoneItem();
                }
                if (m_SelectInfo != null) {
                    m_SelectInfo.ItemSetData(ItemProcessManager.instance.SelectInvenItem);
                    m_SelectInfo.SetData();
                }
            }
            // Item and skill details share this page, so the skill panels are switched off
            // whenever an item is shown.
            if (m_SkillInfo_1 != null) {
                m_SkillInfo_1.gameObject.SetActiveRecursively(false);
            }
            if (m_SKillInfo_2 != null) {
                m_SKillInfo_2.gameObject.SetActiveRecursively(false);
            }

            // The job title follows the item's usable job ID, not the job of the character it was
            // compared against.
            ShowJobTitle(ItemProcessManager.instance.SelectInvenItem);
            m_ItemInfoTitle.enabled = true;
            m_SkillInfoTitle.enabled = false;
        }
    }

    /// <summary>
    /// 캐릭터 정보창에서 장착 아이템 선택시 호출
    /// </summary>
    public void ShowEquipItemInfomation() {
        // This path serves an item that is already equipped, so there is nothing to compare, and
        // the selected panel is set to its empty state.
        if (ItemProcessManager.instance.SelectEquipItem != null) {
           
            if (m_EquipInfo != null) {
                m_EquipInfo.ItemSetData(ItemProcessManager.instance.SelectEquipItem);
                m_EquipInfo.SetData();
            }
            if (m_SelectInfo != null) {
                m_SelectInfo.SetNoneItem();
            }
            if (m_SkillInfo_1 != null) {
                m_SkillInfo_1.gameObject.SetActiveRecursively(false);
            }
            if (m_SKillInfo_2 != null) {
                m_SKillInfo_2.gameObject.SetActiveRecursively(false);
            }

            ShowJobTitle(ItemProcessManager.instance.SelectEquipItem);
            m_ItemInfoTitle.enabled = true;
            m_SkillInfoTitle.enabled = false;
        }
    }



    /// <summary>
    /// The item panels are hidden first, so an early return on a missing template leaves them
    /// hidden and the skill panels untouched.
    /// </summary>
    public void ShowSkillInfomation() {
        if (m_EquipInfo != null) {
            m_EquipInfo.gameObject.SetActiveRecursively(false);
        }
        if (m_SelectInfo != null) {
            m_SelectInfo.gameObject.SetActiveRecursively(false);
        }

        int nNextSkillSeqNum = 0;
        Character_SkillData pCurrentSkill = null;
        Character_SkillData pNextSkill = null;

        // 이거는 현재 그려줘야할 실제 보여줄 슬롯 1.
        Character_SkillLearnData pSkillLearn = Character_SkillLearnDataManager.instance.m_Current_SkilLearnData;
        // The sequence number for the current learn entry and the selected character is the key
        // into the skill template table.
        nNextSkillSeqNum = SkillDataMgr.instance.GetSequenceNum(RegistrationCharacterManager.instance.m_CurSelectCharData.CharSN,pSkillLearn);
        pCurrentSkill = Character_SkillDataManager.instance.GetTemplateDatabySNum(nNextSkillSeqNum);
        if (pCurrentSkill == null) {
            Debug.LogError("Error!!No Skill Template!!!");
            return;
        }

        // The learned skill is looked up by the line's key ID, whatever level the current learn
        // entry describes.
        CSkill pClientSkill = SkillDataMgr.instance.FindLearnSkillByKeyID(RegistrationCharacterManager.instance.m_CurSelectCharData.CharSN, pSkillLearn.int_KeyTID);
        if (pClientSkill != null) {    // 배운 스킬이 있다.
            bool bSearch = false;
            List<Character_SkillLearnData> vecTemplate = Character_SkillLearnDataManager.instance.GetTemplateDataOfKeyID(pClientSkill.m_nKeyID);
            // Searches every learn entry with the same key ID for the level one above the learned
            // level. For example, learned level 2 picks the entry with level 3. The loop does not
            // break, so if several entries match, the last one wins.
            foreach (Character_SkillLearnData skillLearnTemp in vecTemplate) {
                if ((skillLearnTemp.int_SkillLevel == pClientSkill.m_cSkillLevel + 1)) {
                    pSkillLearn = skillLearnTemp;
                    nNextSkillSeqNum = SkillDataMgr.instance.GetSequenceNum(RegistrationCharacterManager.instance.m_CurSelectCharData.CharSN, pSkillLearn);
                    pNextSkill = Character_SkillDataManager.instance.GetTemplateDatabySNum(nNextSkillSeqNum);
                    bSearch = true;
                    // A matching level without a template aborts the whole display and leaves the
                    // skill panels as they were.
                    if (pNextSkill == null) {
                        Debug.LogError("Error!!No Skill Template!!!");
                        return;
                    }
                }
            }

            // When a next level exists, slot 1 shows the learned skill's own template and slot 2
            // the next level. When none is found, slot 2 gets the empty window instead.
            if (bSearch) {
                m_SkillInfo_1.SetSkillData(pClientSkill.m_SkillTemplate);
                m_SkillInfo_1.OpenSkillHelp();

                m_SKillInfo_2.SetSkillData(pNextSkill);
                m_SKillInfo_2.OpenSkillHelp();
            }
            else {
                m_SkillInfo_1.SetSkillData(pClientSkill.m_SkillTemplate);
                m_SkillInfo_1.OpenSkillHelp();

                m_SKillInfo_2.CreateNoneWindow();
            }
        }
        else {  //배운스킬이 없다.
            // With nothing learned, slot 1 shows the template of the current learn entry.
            // pNextSkill is never assigned on this path, so slot 2 receives null.
            m_SkillInfo_1.SetSkillData(pCurrentSkill);
            m_SkillInfo_1.OpenSkillHelp();

            m_SKillInfo_2.SetSkillData(pNextSkill);
            m_SKillInfo_2.OpenSkillHelp();
        }

        // Passing null hides the job title while skills are shown.
        ShowJobTitle(null);
        m_ItemInfoTitle.enabled = false;
        m_SkillInfoTitle.enabled = true;
    }

    /// <summary>
    /// Hides the job title for a null item. Otherwise it maps the item's usable job ID to a sprite
    /// name: 1 gives berserker_Text, 4 gives Steam_Text and 5 gives Battle_Text, and any other ID
    /// leaves the name empty.
    /// </summary>
    private void ShowJobTitle(CItem tempItem) {
        if(tempItem == null) {
            m_JobTitle.enabled = false;
            return;
        }
        m_JobTitle.enabled = true;
        string text = string.Empty;
        GameObject obj = IconPrefabManager.instance.GetIconPrefabObject("MainUI");

        if (tempItem.pItemTemplateData.int_UseJobID == 1) {
            text = ("berserker_Text");
        }
        else if (tempItem.pItemTemplateData.int_UseJobID == 4) {
            text = ("Steam_Text");
        }
        else if (tempItem.pItemTemplateData.int_UseJobID == 5) {
            text = ("Battle_Text");
        }

        // m_JobTitle is itself a UISprite, so this fetches a UISprite on the same object. Its
        // atlas is reassigned on every call before the name is checked.
        UISprite pIconBTN = m_JobTitle.gameObject.GetComponent<UISprite>();
        if(pIconBTN != null) {
            UIAtlas tempAtlas = obj.GetComponent<UIAtlas>();
            pIconBTN.atlas = tempAtlas;

            if (pIconBTN.atlas != null) {
                UIAtlas.Sprite isItem = pIconBTN.atlas.GetSprite(text);
                // The sprite name changes only when the atlas contains it, so an unknown name
                // keeps the previous sprite while the title stays enabled.
                if (isItem != null) {
                    pIconBTN.spriteName = (text);
                    pIconBTN.MakePixelPerfect();
                    pIconBTN.depth = 8;
                }
            }
        }
    }
}
