/// <summary>
/// Clear conditions 1 to 4, with ZONE_TYPE_NONE at -1 and 0 left unused.
/// </summary>
public enum ZONE_CLEAR_TYPE : int
{
	ZONE_TYPE_NONE = -1,
	ZONE_TYPE_KILL_MOB = 1,
	ZONE_TYPE_KILL_BOSS = 2,
	ZONE_TYPE_KILL_NAMED = 3,
	ZONE_TYPE_TIME_ATTACK = 4,
};
