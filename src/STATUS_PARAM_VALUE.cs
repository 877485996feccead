/// <summary>
/// Has a single member, NOT_USE, which is 0 and so also the enum's default value.
/// </summary>
public enum STATUS_PARAM_VALUE : int
{
	NOT_USE = 0,
};
