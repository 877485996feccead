/// <summary>
/// Three-way setting: NOT_USE -1, OFF 0 and ON 1. The default value is OFF.
/// </summary>
public enum USE_GRAVITY : int
{
	NOT_USE = -1,
	OFF = 0,
	ON= 1,
};
