/*
 * Fills one slot in a skill window with a skill's name, level and icon. SetSkillData stores the
 * learn data, its level, and the result of a SkillDataMgr lookup by the current character's CharSN
 * and the skill key. CreateActiveSkillSlot or CreatePessiveSkillSlot then reads these fields.
 * SetSkillData must first be called with non-null data, because the label and icon code reads
 * m_Skill without a null check.
 */
using UnityEngine;

//*****************************
//스킬윈돇의 왼쪽 슬롯의  
// 5개 or 3개   슬롯번호와 스킬정보들을 받아서  아이콘 이미지와 스킬레벨을 설정해준다 
//*****************************

public class SetSkillSlot : MonoBehaviour
{
    public UISprite m_Skill_Icon;
    public UILabel m_SkillLevel;

    int Level;

    Character_SkillLearnData m_Skill;
    /// <summary>
    /// Non-null when the lookup finds an entry. This decides whether the level text is shown and
    /// whether the disabled overlay is hidden.
    /// </summary>
    CSkill m_FindSkill;

    //비활성화 스킬란
    public UISlicedSprite m_Disable_Skill;

    void OnDestroy()
    {
        m_Skill_Icon = null;
        m_SkillLevel = null;
        m_FindSkill = null;
        m_Skill = null;
        m_Disable_Skill = null;
    }

    public void SetSkillData(Character_SkillLearnData SkillKey)
    {
        
        if (SkillKey != null)
        {
             m_Skill = SkillKey;
            // The lookup depends on the character currently selected in
            // RegistrationCharacterManager, not on anything stored in this slot.
            m_FindSkill = SkillDataMgr.instance.FindLearnSkillByKeyID(RegistrationCharacterManager.instance.m_CurSelectCharData.CharSN, m_Skill.int_KeyTID);

            Level = SkillKey.int_SkillLevel;

        }
        else
        {
            // A null argument clears both fields, so the label and icon builders must not be
            // called afterwards.
            m_FindSkill = null;
            m_Skill = null;
        }

    }

    public void CreateActiveSkillSlot(bool num)
    {
       

        // When false, the label is left as it was. SetActiveSkillIcon then leaves both names
        // empty, and CreateIconImage still runs with them.
        if (num)//true이면 액티브 등록
        {
            
            SetSkillLevel();
           
        }
        
        SetActiveSkillIcon(num);
    }

    public void CreatePessiveSkillSlot()
    {
        SetSkillLevel();
    }
    private void SetSkillLevel()
    {
        this.m_SkillLevel.enabled = true;
        this.m_SkillLevel.text = string.Empty;
        if (m_FindSkill != null)
        {
            // The level is wrapped in an NGUI colour tag; Level 3 with name X gives "[4CF934]Lv3
            // [-]X".
            this.m_SkillLevel.text = "[4CF934]" + "Lv" + Level + " [-]" + this.m_Skill.text_SkillName;
        }
        else
        {
            this.m_SkillLevel.text = m_Skill.text_SkillName;
        }
    }

    private void SetActiveSkillIcon(bool num)
    {

        //이미지 이름 아틀라스 이름

        string image = string.Empty;
        string altas = string.Empty;

        // The overlay sprite is prepared on every call, before it is decided whether the overlay
        // is shown.
        CreateDisableImage("Chulsuk_D", "Char_Skill_A",this.m_Disable_Skill);


        if (m_FindSkill != null)
        {
            if (num)
            {
                image = m_Skill.text_IconAtlasesName + "_A";  
                altas = m_Skill.text_IconAtlasesBaseName + "_A";
                // The entry was found, so the overlay is hidden.
                m_Disable_Skill.enabled = false;
            }

        }
        else 
        {
            if (num)
            {
                image  = m_Skill.text_IconAtlasesName + "_A";
                altas =  m_Skill.text_IconAtlasesBaseName + "_A";
                // No entry was found, so the overlay stays visible over the icon.
                m_Disable_Skill.enabled = true;
            }
        }

        // An icon or atlas name of "none" becomes "none_A" here, and no icon is built.
        if (image != "none_A" && altas != "none_A")
        { 
            CreateIconImage(image, altas);
        }

    }
    

    private void CreateIconImage(string ImageName, string AtlasName)
    {
        if (m_Skill == null)
             return;

        this.m_Skill_Icon.enabled = true;
        GameObject IconAtlas = IconPrefabManager.instance.GetIconPrefabObject(AtlasName);

        if (IconAtlas != null)
        {
            UIAtlas CBtnAtlasData = IconAtlas.GetComponent<UIAtlas>();

            if (m_Skill_Icon)
            {
                m_Skill_Icon.atlas = CBtnAtlasData;
                if (m_Skill_Icon.atlas != null)
                {
                    UIAtlas.Sprite m_IconSprite = m_Skill_Icon.atlas.GetSprite(ImageName);
                    // If the atlas lacks the sprite, the icon keeps its previous spriteName.
                    if (m_IconSprite != null)
                    {

                        m_Skill_Icon.spriteName = ImageName;
                        this.m_Skill_Icon.MakePixelPerfect();
                        m_Skill_Icon.depth = 4;
                    }

                }

            }


        }
        // This position is set even when the atlas or sprite was not found.
        this.m_Skill_Icon.transform.localPosition = new Vector3(348, 81, -18);
        
    }
    //비활성화 이미지
    private void CreateDisableImage(string ImageName, string AtlasName, UISlicedSprite SpriteImg)
    {
        GameObject IconAtlas = IconPrefabManager.instance.GetIconPrefabObject(AtlasName);

        if (IconAtlas != null)
        {
            UIAtlas CBtnAtlasData = IconAtlas.GetComponent<UIAtlas>();

            if (SpriteImg)
            {
                SpriteImg.atlas = CBtnAtlasData;
                if (SpriteImg.atlas != null)
                {
                    UIAtlas.Sprite m_IconSprite = SpriteImg.atlas.GetSprite(ImageName);
                    if (m_IconSprite != null)
                    {

                        SpriteImg.spriteName = ImageName;
                        // Depth 5 against the icon's depth 4 draws the overlay above the icon.
                        m_Disable_Skill.depth = 5;
                    }

                }

            }


        }

    }

    public int GetSkillKeyId()
    {
        return m_Skill.int_KeyTID;
    }

    public Character_SkillLearnData GetSkillData()
    {
        return m_Skill;
    }
}
