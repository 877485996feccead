/// <summary>
/// Backed by a byte with values 1 and 2, so the default 0 matches neither member.
/// </summary>
public enum ScreenSleepType : byte
{
    NEVER_SLEEP = 1, 
    SYSTEM_SETTING = 2,
}
