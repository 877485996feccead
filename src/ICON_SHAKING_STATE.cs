/// <summary>
/// Which inventory icon NewInvenMenu.ShakeIcon shakes; 1 is the gold icon, shaken when a sale
/// changes the gold.
/// </summary>
public enum ICON_SHAKING_STATE : int
{
	ICON_SHAKING_NORMAL = 1,
}
