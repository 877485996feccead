/// <summary>
/// NONE is -1. The four box slots use 101 to 104, while the potion, ticket, stat, currency and
/// present slots use 1 to 11, so the two groups never overlap.
/// </summary>
public enum STORE_SLOT_TYPE : int
{
    NONE = -1
    ,WEAPONBOX = 101
    ,DEFENCEBOX = 102
    ,ACCESSORYBOX = 103
    ,COSTUMEBOX = 104
    ,HPPOTION = 1
    ,MPPOTION = 2
    ,RAIDTICKET = 3
    ,HPINCREASE = 4
    ,MPINCREASE = 5
    ,ATTACKINCREASE = 6
    ,GEM= 7
    ,GOLD = 8
    ,HEART = 9
    ,FRIENDPOINT = 10
    ,GEMPRESENT = 11
};
