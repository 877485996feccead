/// <summary>
/// Two named constants: NOT_USE is 0 and RANGE is 10000.
/// </summary>
public enum STATUS_PARAM_PERCENT : int
{
	NOT_USE = 0,
	RANGE = 10000,
};
