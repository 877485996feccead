/// <summary>
/// ITEM_SORT_FIRST and ITEM_SORT_OBTAIN share 0, and the later members count up from there, ending
/// with EQUIP at 7 and TOTAL at 8. ITEM_SORT_LAST is an alias of EQUIP, so TOTAL equals LAST plus
/// one, and INVALID is -1.
/// </summary>
public enum eITEM_SORT
{
    ITEM_SORT_INVALID = -1,
    ITEM_SORT_FIRST = 0,
    ITEM_SORT_OBTAIN = 0,
    ITEM_SORT_JOB,
    ITEM_SORT_GRADE,
    ITEM_SORT_WEIGHT,
    ITEM_SORT_UPGRADE,
    ITEM_SORT_KIND,
    ITEM_SORT_WEAR,
    ITEM_SORT_EQUIP,
    ITEM_SORT_TOTAL,
    ITEM_SORT_LAST=ITEM_SORT_EQUIP
};
