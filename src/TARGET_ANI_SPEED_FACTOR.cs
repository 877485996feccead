/// <summary>
/// Flag with NOT_USE -1 and USE 1, so the default 0 has no member.
/// </summary>
public enum TARGET_ANI_SPEED_FACTOR : int
{
	NOT_USE = -1,
	USE = 1,
};
