/// <summary>
/// Skill key IDs for three job names, each with eight active and eight passive skills, and every
/// value set explicitly. Active IDs do not follow the slot order. SteamShooter_Active_2 is 425
/// while Active_3 is 420, and BattleSister_Active_7 is 996, above Active_8 at 968. Passive IDs are
/// consecutive within each job: 39–46 for Berserker, 435–442 for SteamShooter and 535–542 for
/// BattleSister. Because no value is implicit, reordering the members leaves every number
/// unchanged. Lookups must use the named member, not a computed offset from the first slot.
/// </summary>
public enum SkillKeyid : int
{
    Berserker_Active_1 = 16,
    Berserker_Active_2 = 17,
    Berserker_Active_3 = 18,
    Berserker_Active_4 = 19,
    Berserker_Active_5 = 22,
    Berserker_Active_6 = 25,
    Berserker_Active_7 = 26,
    Berserker_Active_8 = 34,
    SteamShooter_Active_1 = 416,
    SteamShooter_Active_2 = 425,
    SteamShooter_Active_3 = 420,
    SteamShooter_Active_4 = 422,
    SteamShooter_Active_5 = 423,
    SteamShooter_Active_6 = 427,
    SteamShooter_Active_7 = 430,
    SteamShooter_Active_8 = 431,
    BattleSister_Active_1 = 501,
    BattleSister_Active_2 = 503,
    BattleSister_Active_3 = 505,
    BattleSister_Active_4 = 507,
    BattleSister_Active_5 = 511,
    BattleSister_Active_6 = 516,
    BattleSister_Active_7 = 996,
    BattleSister_Active_8 = 968,

    Berserker_Passive_1 = 39,
    Berserker_Passive_2 = 40,
    Berserker_Passive_3 = 41,
    Berserker_Passive_4 = 42,
    Berserker_Passive_5 = 43,
    Berserker_Passive_6 = 44,
    Berserker_Passive_7 = 45,
    Berserker_Passive_8 = 46,
    SteamShooter_Passive_1 = 435,
    SteamShooter_Passive_2 = 436,
    SteamShooter_Passive_3 = 437,
    SteamShooter_Passive_4 = 438,
    SteamShooter_Passive_5 = 439,
    SteamShooter_Passive_6 = 440,
    SteamShooter_Passive_7 = 441,
    SteamShooter_Passive_8 = 442,
    BattleSister_Passive_1 = 535,
    BattleSister_Passive_2 = 536,
    BattleSister_Passive_3 = 537,
    BattleSister_Passive_4 = 538,
    BattleSister_Passive_5 = 539,
    BattleSister_Passive_6 = 540,
    BattleSister_Passive_7 = 541,
    BattleSister_Passive_8 = 542,
}
