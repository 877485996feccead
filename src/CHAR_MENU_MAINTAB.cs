/// <summary>
/// Main tab of the character menu that opened the quick slot page.
/// </summary>
public enum CHAR_MENU_MAINTAB : int
{
	NONE = 0,
	INVEN,
	SKILL,
}
