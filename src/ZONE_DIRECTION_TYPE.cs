/// <summary>
/// Directions LEFT, RIGHT, UP and DOWN take 1 to 4, with NOT_USE at -1.
/// </summary>
public enum ZONE_DIRECTION_TYPE : int
{
	NOT_USE = -1,
	LEFT = 1,
	RIGHT = 2,
	UP = 3,
	DOWN = 4
}
