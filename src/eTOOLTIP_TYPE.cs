/// <summary>
/// FIRST, BUFF and LAST all equal 0, TOTAL is 1 and INVALID is -1.
/// </summary>
public enum eTOOLTIP_TYPE
{
	TOOLTIP_TYPE_INVALID = -1,
	TOOLTIP_TYPE_FIRST = 0,
	TOOLTIP_TYPE_BUFF = 0,
	TOOLTIP_TYPE_TOTAL = 1,
	TOOLTIP_TYPE_LAST = 0
};
