/// <summary>
/// Account kinds USER 1 and GM 2, with NONE 0 as the default.
/// </summary>
public enum USER_TYPE : int
{
    NONE = 0,
    USER = 1,
    GM = 2,
};
