/// <summary>
/// Zone state codes 0 to 5 without gaps, so ZONE_STATE_INIT is the default.
/// </summary>
public enum ZONE_STATE : int
{
	ZONE_STATE_INIT			= 0,
	ZONE_STATE_READY		= 1,
	ZONE_STATE_RUN			= 2,
	ZONE_STATE_CLEAR		= 3,
    ZONE_STATE_CLEARED      = 4,
    ZONE_STATE_REWARD_SELECT = 5,
};
