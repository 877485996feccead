/// <summary>
/// Implicit values are SOUND2D 0, BGM 1 and COUNT 2, so COUNT equals the number of members before
/// it. NONE comes after COUNT at 3.
/// </summary>
public enum eASSETBUNDLETYPE
{
    eASSETBUNDLETYPE_SOUND2D,
    eASSETBUNDLETYPE_BGM,
    eASSETBUNDLETYPE_COUNT,
    eASSETBUNDLETYPE_NONE,
}
