/// <summary>
/// Which screen opened a friend's character info (CharInfo_Friend.GetOpenType).
/// </summary>
public enum CHARINFO_OPENTYPE : int
{
	OPEN_NONE = 0,
	OPEN_PARTYINVITE,
	OPEN_RANKLIST,
	OPEN_FRIENDALARM,
}
