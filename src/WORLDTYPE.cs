/// <summary>
/// Implicit values are CLEAR 0, PLAYING 1 and NONE 2, so the default is CLEAR, not NONE.
/// </summary>
public enum WORLDTYPE : int 
{
    CLEAR,
    PLAYING,
    NONE
};
