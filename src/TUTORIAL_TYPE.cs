/// <summary>
/// Tutorial IDs 10000 to 10004, one per screen named by each member, with no zero member.
/// </summary>
public enum TUTORIAL_TYPE : int
{
    DUNGEON = 10000,
    READY = 10001,
    STORE = 10002,
    SKILL = 10003,
    INVEN = 10004,
};
