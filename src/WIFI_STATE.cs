/// <summary>
/// Signal levels ordered from strongest to weakest with values 0 to 3, so VERY_POWERFUL is the
/// default.
/// </summary>
public enum WIFI_STATE : int
{
    VERY_POWERFUL = 0,
    POWERFUL,
    WEAK,
    VERY_WEAK,
};
