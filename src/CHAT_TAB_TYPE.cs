/// <summary>
/// Tabs of the chat window. A tab's number plus two is the CHAT_TYPE of the lines typed in it.
/// </summary>
public enum CHAT_TAB_TYPE : int
{
	CHAT_TAB_TYPE_WORLD = 1,
	CHAT_TAB_TYPE_FRIEND = 2,
	CHAT_TAB_TYPE_PARTY = 3,
}
