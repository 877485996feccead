/// <summary>
/// Store kinds BASE 1 and CASH 2, with NONE 0 as the default.
/// </summary>
public enum STORE_TYPE : int
{
    NONE = 0,
    BASE = 1,
    CASH = 2,
};
