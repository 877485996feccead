/// <summary>
/// How the achievement window or popup is opened.
/// </summary>
public enum ACHIEVEOPENTYPE : int
{
	NONE = 0,
	CONTENT,
	LIST,
	POPUP_NEW,
	POPUP_COMPLETE,
}
