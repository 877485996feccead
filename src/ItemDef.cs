/*
 * Item text colors, purchase currencies and the sub-type codes for armor, accessories,
 * consumables, materials, costumes and buffs. Each sub-type enum numbers its own members
 * independently.
 */
using UnityEngine;
using Mono.Data.Sqlite;

/// <summary>
/// Values 1 to 6 equal the ITEM_GRADE members with the same tier names; RED 7 has no grade
/// counterpart.
/// </summary>
public enum ITEM_TEXT_COLOR
{
    ITEM_TEXT_COLOR_NONE = 0,
    ITEM_TEXT_COLOR_NORMAL = 1,// white
    ITEM_TEXT_COLOR_GENERAL = 2,// blue
    ITEM_TEXT_COLOR_ADVANCED = 3,// green
    ITEM_TEXT_COLOR_RARE = 4,// violet
    ITEM_TEXT_COLOR_HERO = 5,// gold
    ITEM_TEXT_COLOR_LEGEND = 6,// dark red
    ITEM_TEXT_COLOR_RED = 7,// red
};

public enum ITEM_BUY_TYPE
{
    NONE = -1,
    GOLD = 1,
    GEM = 2,
    HEART = 3,
    CASH = 4,
    FRIEND_POINT = 5,
}

/// <summary>
/// HAIR through FOOT match EQUIP_SLOT_ID 1 to 7, but FACE is 8 here and 17 in EQUIP_SLOT_ID.
/// </summary>
public enum ITEM_SUB_TYPE_ARMOR
{
    HAIR = 1,
    SHOULDER = 2,
    CHEST = 3,
    ARMS = 4,
    WAIST = 5,
    REGS = 6,
    FOOT = 7,
    FACE = 8,
    HP = 9,// armor that raises max HP (ItemCardManager)
    MP = 10,// armor that raises max MP
}

public enum ITEM_SUB_TYPE_ACCESSORY
{
    NECKLACE = 1,
    RING = 2,
    EARRING = 3,
    BADGE = 4,
    JEWEL = 5,
    SCROLL = 6,
}

public enum ITEM_SUB_TYPE_CONSUME
{
    FOOD_HP = 1,
    FOOD_MP = 2,
    FOOD = 3,
    POTION_HP = 4,
    POTION_MP = 5,
    POTION = 6,
    SKILL_LINK = 14,
}

public enum ITEM_SUB_TYPE_MATERIAL
{
    MAKE = 1,
    DECOMPOSE = 2,
}

public enum ITEM_SUB_TYPE_COSTUME_ARMOR
{
    ATTACK = 1,
    DEFENCE = 2,
}

public enum ITEM_SUB_TYPE_BUFF
{
    MAXHP = 1,
    MAXMP = 2,
    ATT = 3,
    GACHA_COUPON = 10,// 뽑기 쿠폰

}
