/// <summary>
/// Target kinds Character 1 and Monster 2, so the default 0 names neither.
/// </summary>
public enum TARGET_TYPE : int
{
    Character = 1,
    Monster = 2
};
