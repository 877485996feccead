/// <summary>
/// Zone kinds town 1 and dungeon 2, so the default 0 names neither.
/// </summary>
public enum ZONE_TYPE : int
{
	ZONE_TYPE_TOWN			= 1,
	ZONE_TYPE_DUNGEON		= 2
};
