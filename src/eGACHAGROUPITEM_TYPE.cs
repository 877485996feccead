/// <summary>
/// Tiers NORMAL, SPECIAL, SUPER and PLETINUM take 1 to 4, with NONE at -1.
/// </summary>
public enum eGACHAGROUPITEM_TYPE : int
{
	GACHAGROUPITEM_TYPE_NONE = -1,
	GACHAGROUPITEM_TYPE_NORMAL = 1,
	GACHAGROUPITEM_TYPE_SPECIAL = 2,
	GACHAGROUPITEM_TYPE_SUPER = 3,
	GACHAGROUPITEM_TYPE_PLETINUM = 4,
}
