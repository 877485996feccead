/// <summary>
/// Always is -1 and TownAndAll is 1, then BasicBattle 2 and LearnSkill 3 follow by increment.
/// </summary>
public enum eAnimation_LoadType
{
    Always    = -1,
    TownAndAll = 1,
    BasicBattle,
    LearnSkill,
}
