/// <summary>
/// A friend's connection state held in TBuddy.m_cStatus where the friend list reads it as such;
/// NGUI_Friend indexes its four state texts (messages 104028 to 104031) by it.
/// </summary>
public enum TBUDDY_STATE : int
{
	ONLINE = 0,
	OFFLINE = 1,
	IDLE = 2,
	NOTSERVICE = 3,
}
