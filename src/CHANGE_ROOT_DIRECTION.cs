/// <summary>
/// How a skill event turns the character (SubState_BASE.ConvertLookDirectionToRootDirection):
/// keep, reverse, or face left or right.
/// </summary>
public enum CHANGE_ROOT_DIRECTION : int
{
	NOT_USE = -1,
	NONE = 0,
	REVERSE = 1,
	LEFT = 2,
	RIGHT = 3,
}
