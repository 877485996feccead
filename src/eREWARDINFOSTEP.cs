/// <summary>
/// Steps 0 to 4, which start with the same two members as eNewREWARDINFOSTEP and add three more.
/// </summary>
public enum eREWARDINFOSTEP
{
	None = 0,
	BackGroundAlpha = 1,
	ShowInfo = 2,
	ShakeRank = 3,
	EndInfo = 4
};
