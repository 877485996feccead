/// <summary>
/// Which phase of a status a buff entry belongs to: the part applied before the hit is confirmed
/// (PRE_APPLY) or the part applied after (POST_APPLY).
/// </summary>
public enum BUFF_APPLY_TYPE : int
{
	NOT_USE = -1,
	PRE_APPLY = 1,
	POST_APPLY = 2,
}
