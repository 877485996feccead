/*
 * Shows one character stat row: the selected character's base value from its level template, plus
 * a bonus summed from its equipped items. CreateDataSlot is the entry point. It calls
 * SetCharItemData, which zeroes six private totals and walks the equipped list from
 * ItemProcessManager. For each item it adds a template stat (after grade bonus and upgrade
 * scaling) and the first extra option; SetAccessoryData handles the accessory part. CreateDataSlot
 * then picks the base and bonus for its ABILITY_TYPE and writes a total label and a
 * base-plus-bonus label. All six totals are rebuilt on every call, so each row instance works from
 * a fresh copy.
 */
using UnityEngine;
using System.Collections.Generic;

public class CharDataSlot : MonoBehaviour 
{
    /// <summary>
    /// Receives the sum of the base value and the item bonus as plain text.
    /// </summary>
    public UILabel m_Base_Data_Label = null;            // 기본 데이터
    /// <summary>
    /// Receives the base value followed by the item bonus wrapped in NGUI color markup.
    /// </summary>
    public UILabel m_Char_Ability = null;               // 캐릭터 총 데이터

    /// <summary>
    /// The six totals below are only meaningful right after SetCharItemData, which resets them to
    /// zero first; without that reset, repeated CreateDataSlot calls would keep adding onto the
    /// previous totals.
    /// </summary>
    private int Item_ATK = 0;                 // 공격력
    private int Item_DEF = 0;                 // 방어력
    private int Item_CRI = 0;                 // 크리티컬
    private int Item_HIT = 0;          		  // 명중율
    private int Item_Max_HP = 0;              // Max HP
    private int Item_Max_MP = 0;              // Max MP

    void OnDestroy()
    {
        m_Base_Data_Label = null;            // 기본 데이터
        m_Char_Ability = null;               // 캐릭터 총 데이터
    }
	
    /// <summary>
    /// Rebuilds all six item bonuses for the selected character from scratch. Each item adds at
    /// most one template stat through the type switch and at most one option stat through the
    /// option switch, and those two can land on different stats.
    /// </summary>
    void SetCharItemData()
    {
        Item_ATK = 0;
        Item_DEF = 0;
        Item_CRI = 0;
        Item_HIT = 0;
        Item_Max_HP = 0;
        Item_Max_MP = 0;

        List<CItem> EquipItemList = new List<CItem>();
        EquipItemList.Clear();
        // The list comes from ItemProcessManager for the selected character's CharSN and replaces
        // the empty list built above. A null result leaves every total at zero.
        EquipItemList = ItemProcessManager.instance.FindEquipItemList(RegistrationCharacterManager.instance.m_CurSelectCharData.CharSN);

        if (EquipItemList != null)
        {
            foreach (CItem pItem in EquipItemList)
            {
                // Item types not matched here add no template stat, but they still reach the
                // option check below.
                switch (pItem.pItemTemplateData.int_ItemType)
                {
                    case ITEM_TYPE.ITEM_TYPE_WEAPON:
                        // Every template stat follows this pattern: template value plus
                        // GetGradeBonus, then GetUpgradePhyAbility maps that sum to the amount
                        // actually added. The same pattern is used in SetAccessoryData.
                        int weapon = pItem.pItemTemplateData.int_PhyAtk + ItemCardManager.instance.GetGradeBonus(pItem);
                        Item_ATK += ItemCardManager.instance.GetUpgradePhyAbility(weapon, pItem);
                        break;
                    case ITEM_TYPE.ITEM_TYPE_ARMOR:
                        // Armor splits by sub type: 1 adds to Max MP from int_MaxMP, 3 adds to Max
                        // HP from int_MaxHP, and any other sub type adds defense from int_PhyDef.
                        if (pItem.pItemTemplateData.int_ItemSubType == 1)
                        {
                            int armorMp = pItem.pItemTemplateData.int_MaxMP + ItemCardManager.instance.GetGradeBonus(pItem);
                            Item_Max_MP += ItemCardManager.instance.GetUpgradePhyAbility(armorMp, pItem);
                        }
                        else if (pItem.pItemTemplateData.int_ItemSubType == 3)
                        {
                            int armorHP = pItem.pItemTemplateData.int_MaxHP + ItemCardManager.instance.GetGradeBonus(pItem);
                            Item_Max_HP += ItemCardManager.instance.GetUpgradePhyAbility(armorHP, pItem);
                        }
                        else
                        {
                            int armorDEF = pItem.pItemTemplateData.int_PhyDef + ItemCardManager.instance.GetGradeBonus(pItem);
                            Item_DEF += ItemCardManager.instance.GetUpgradePhyAbility(armorDEF, pItem);
                        }
                        break;
                    case ITEM_TYPE.ITEM_TYPE_ACCESSORY:
                        SetAccessoryData(pItem);
                        break;
                    // Both costume types share one rule: sub type 1 adds attack from int_PhyAtk,
                    // and anything else adds defense from int_PhyDef.
                    case ITEM_TYPE.ITEM_TYPE_COSTUME_WEAPON:
                    case ITEM_TYPE.ITEM_TYPE_COSTUME_ARMOR:
                        if (pItem.pItemTemplateData.int_ItemSubType == 1)
                        {
                            int Costumeweapon = pItem.pItemTemplateData.int_PhyAtk + ItemCardManager.instance.GetGradeBonus(pItem);
                            Item_ATK += ItemCardManager.instance.GetUpgradePhyAbility(Costumeweapon, pItem);
                        }
                        else
                        {
                            int CostumeDEF = pItem.pItemTemplateData.int_PhyDef + ItemCardManager.instance.GetGradeBonus(pItem);
                            Item_DEF += ItemCardManager.instance.GetUpgradePhyAbility(CostumeDEF, pItem);
                        }
                        break;
                }

                // Only the first additional option and its first parameter are read; further
                // options or parameters do not change the totals.
                if (pItem.m_vecAddItemOptionData.Count > 0)
                {
                    // The parameter ID picks which of the six totals gets the option bonus; IDs
                    // not listed add nothing.
                    switch (pItem.m_vecAddItemOptionData[0].m_vecOptionParam[0].m_sStatusParamID)
                    {
                        case (short)STATUS_PARAM_ID.STATUS_PARAM_PhyAtk:
                            // A status value below 1, such as 0.5, adds a flat 1. A value of 1 or
                            // more adds whatever Get_OptionAbility returns for the item. The same
                            // rule repeats for each stat below.
                            if (pItem.m_vecAddItemOptionData[0].m_vecOptionParam[0].m_fStatusValue < 1)
                            {
                                Item_ATK += 1;
                            }
                            else
                            {
                                int abilitOPT = ItemCardManager.instance.Get_OptionAbility(pItem);
                                Item_ATK += abilitOPT;
                            }
                            break;	
                        case (short)STATUS_PARAM_ID.STATUS_PARAM_PhyDef:
                            if (pItem.m_vecAddItemOptionData[0].m_vecOptionParam[0].m_fStatusValue < 1)
                            {
                                Item_DEF += 1;
                            }
                            else
                            {
                                int abilitOPT = ItemCardManager.instance.Get_OptionAbility(pItem);
                                Item_DEF += abilitOPT;
                            }
                            break;
                        case (short)STATUS_PARAM_ID.STATUS_PARAM_PhyCri:
                            if (pItem.m_vecAddItemOptionData[0].m_vecOptionParam[0].m_fStatusValue < 1)
                            {
                                Item_CRI += 1;
                            }
                            else
                            {
                                int abilitOPT = ItemCardManager.instance.Get_OptionAbility(pItem);
                                Item_CRI += abilitOPT;
                            }
                            break;
                        case (short)STATUS_PARAM_ID.STATUS_PARAM_MaxHp:
                            if (pItem.m_vecAddItemOptionData[0].m_vecOptionParam[0].m_fStatusValue < 1)
                            {
                                Item_Max_HP += 1;
                            }
                            else
                            {
                                int abilitOPT = ItemCardManager.instance.Get_OptionAbility(pItem);
                                Item_Max_HP += abilitOPT;
                            }
                            break;
                        case (short)STATUS_PARAM_ID.STATUS_PARAM_MaxMp:
                            if (pItem.m_vecAddItemOptionData[0].m_vecOptionParam[0].m_fStatusValue < 1)
                            {
                                Item_Max_MP += 1;
                            }
                            else
                            {
                                int abilitOPT = ItemCardManager.instance.Get_OptionAbility(pItem);
                                Item_Max_MP += abilitOPT;
                            }
                            break;
                        case (short)STATUS_PARAM_ID.STATUS_PARAM_PhyHit:
                            if (pItem.m_vecAddItemOptionData[0].m_vecOptionParam[0].m_fStatusValue < 1)
                            {
                                Item_HIT += 1;
                            }
                            else
                            {
                                int abilitOPT = ItemCardManager.instance.Get_OptionAbility(pItem);
                                Item_HIT += abilitOPT;
                            }
                            break;
                    }
                }
            }
        }
    }
    /// <summary>
    /// Public entry: recomputes the item bonuses, then shows the base and bonus for the requested
    /// stat only.
    /// </summary>
    public void CreateDataSlot(ABILITY_TYPE AbilityType)
    {
        int Character_Template = 0;
        int Item_Data = 0;

        // Must run before the switch, because the switch reads the totals this call fills.
        SetCharItemData();

        // An ABILITY_TYPE not listed leaves both values at zero, so the labels read 0 and 0 with a
        // +0 bonus.
        switch (AbilityType)
        {
            case ABILITY_TYPE.ATK:

                // Base values come from avatarLevelTemplate of the selected character, so they
                // follow its level.
                Character_Template = RegistrationCharacterManager.instance.m_CurSelectCharData.avatarLevelTemplate.int_PhyAtk;
                Item_Data = Item_ATK;

                break;
            case ABILITY_TYPE.DEF:

                Character_Template = RegistrationCharacterManager.instance.m_CurSelectCharData.avatarLevelTemplate.int_PhyDef;
                Item_Data = Item_DEF;

                break;
            case ABILITY_TYPE.CRI:
               
                Character_Template = RegistrationCharacterManager.instance.m_CurSelectCharData.avatarLevelTemplate.int_PhyCri;
                Item_Data = Item_CRI;

                break;
            case ABILITY_TYPE.HIT:

                Character_Template = RegistrationCharacterManager.instance.m_CurSelectCharData.avatarLevelTemplate.int_PhyHit;
                Item_Data = Item_HIT;

                break;
            case ABILITY_TYPE.MAX_HP:

                Character_Template = RegistrationCharacterManager.instance.m_CurSelectCharData.avatarLevelTemplate.int_MaxHp;
                Item_Data = Item_Max_HP;

                break;
            case ABILITY_TYPE.MAX_MP:

                Character_Template = RegistrationCharacterManager.instance.m_CurSelectCharData.avatarLevelTemplate.int_MaxMp;
                Item_Data = Item_Max_MP;

                break;
        }

        // Example: base 120 and item bonus 35 give "155" here and "120[6DFF3B](+35)[-]" below. The
        // bracket codes are NGUI markup that tints the bonus, and [-] restores the previous color.
        m_Base_Data_Label.text = (Character_Template + Item_Data).ToString();
        m_Char_Ability.text = Character_Template.ToString() + "[6DFF3B](+" + Item_Data + ")[-]";
    }

    /// <summary>
    /// Maps each accessory sub type to one stat and reads the matching template field: necklace
    /// adds attack, ring adds defense, earring adds critical, badge adds hit, jewel adds Max HP and
    /// scroll adds Max MP. Other sub types add nothing.
    /// </summary>
    void SetAccessoryData(CItem tempItem)
    {
        switch (tempItem.pItemTemplateData.int_ItemSubType)
        {
            case (short)ITEM_SUB_TYPE_ACCESSORY.NECKLACE:
                int Necklace = tempItem.pItemTemplateData.int_PhyAtk + ItemCardManager.instance.GetGradeBonus(tempItem);
                Item_ATK += ItemCardManager.instance.GetUpgradePhyAbility(Necklace, tempItem);

                break;
            case (short)ITEM_SUB_TYPE_ACCESSORY.RING:
                int Ring = tempItem.pItemTemplateData.int_PhyDef + ItemCardManager.instance.GetGradeBonus(tempItem);
                Item_DEF += ItemCardManager.instance.GetUpgradePhyAbility(Ring, tempItem);

                break;
            case (short)ITEM_SUB_TYPE_ACCESSORY.EARRING:
                int Earring = tempItem.pItemTemplateData.int_PhyCri + ItemCardManager.instance.GetGradeBonus(tempItem);
                Item_CRI += ItemCardManager.instance.GetUpgradePhyAbility(Earring, tempItem);

                break;
            case (short)ITEM_SUB_TYPE_ACCESSORY.BADGE:
                int Badge = tempItem.pItemTemplateData.int_PhyHit + ItemCardManager.instance.GetGradeBonus(tempItem);
                Item_HIT += ItemCardManager.instance.GetUpgradePhyAbility(Badge, tempItem);

                break;
            case (short)ITEM_SUB_TYPE_ACCESSORY.JEWEL:
                int Jewel = tempItem.pItemTemplateData.int_MaxHP + ItemCardManager.instance.GetGradeBonus(tempItem);
                Item_Max_HP += ItemCardManager.instance.GetUpgradePhyAbility(Jewel, tempItem);

                break;
            case (short)ITEM_SUB_TYPE_ACCESSORY.SCROLL:
                int Scroll = tempItem.pItemTemplateData.int_MaxMP + ItemCardManager.instance.GetGradeBonus(tempItem);
                Item_Max_MP += ItemCardManager.instance.GetUpgradePhyAbility(Scroll, tempItem);

                break;
        }
    }
}
