/// <summary>
/// Only two reward-info steps exist here: None (0) and BackGroundAlpha (1).
/// </summary>
public enum eNewREWARDINFOSTEP
{
	None = 0,
	BackGroundAlpha = 1
};
