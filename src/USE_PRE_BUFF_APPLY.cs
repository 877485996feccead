/// <summary>
/// Flag with NOT_USE -1 and USE 1, so 0 matches no member.
/// </summary>
public enum USE_PRE_BUFF_APPLY : int
{
	NOT_USE = -1,
	USE = 1,
};
