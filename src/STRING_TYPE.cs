/// <summary>
/// String kinds 1 to 4 for social actions, with NONE 0 as the default.
/// </summary>
public enum STRING_TYPE : int
{
    NONE = 0,
    SEND_HEART = 1,
    BOAST = 2,
    INVITE = 3,
    PRESENT = 4,
};
