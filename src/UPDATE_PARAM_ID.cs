/// <summary>
/// Parameter IDs numbered 1 to 23 without gaps, all set explicitly. Each names a player value such
/// as experience, gold, level, hearts, scores, friend points, remaining counts, HP or MP. No member
/// is 0, so the default value matches no parameter.
/// </summary>
public enum UPDATE_PARAM_ID : int
{
    ID_EXP = 1,
    ID_GOLD = 2,
    ID_LEVEL = 3,
    ID_HEART = 4,
    ID_TOPSCORE = 5,
    ID_WEEKSCORE = 6,
    ID_TOPSTAGE = 7,
    ID_TOPTHEME = 8,
    ID_POSTHEART = 9,
    ID_SKILL = 10,
    ID_GEM = 11,
    ID_FIRST_ATTEND =12,
    ID_INVITENUM = 13,
    ID_CURRENTPOINT = 14,
    ID_FRIENDPOINT = 15,
    ID_REMAINFRIENDPOINT = 16,
    ID_FRIENDNUM = 17,
    ID_RAID_TICKET = 18,
    ID_REMAININVITENUM = 19,
    ID_REMAINSENDHEARTNUM = 20,
    ID_REMAINNOTENUM = 21,
    ID_HP = 22,
    ID_MP = 23,
};
