/// <summary>
/// Sub tabs of the character menu. The item categories run from WEAPONTAB up to OPENSLOT, which
/// NewInvenMenu loops over to build its ring of category tabs; INFOMATION and QUICKSLOT belong to
/// the info menu.
/// </summary>
public enum CHAR_SUBTAB : int
{
	WEAPONTAB = 0,
	ARMORTAB,
	ACCESSORYTAB,
	COSTUMETAB,
	CONSUMABLESTAB,
	OTHERTAB,
	ALLITEMTAB,
	OPENSLOT,
	INFOMATION,
	QUICKSLOT,
}
