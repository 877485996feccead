/// <summary>
/// Single constant INVITE_LOCK_REMAIN_SEC, which has the value 10.
/// </summary>
public enum WAITROOM_INVITE : int
{
	INVITE_LOCK_REMAIN_SEC = 10,
}
