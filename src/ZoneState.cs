/// <summary>
/// Progress states 0 to 3, so NoneClear is the default value.
/// </summary>
public enum ZoneState : int
{
    NoneClear = 0,
	Open = 1,
	NextOpen = 2,
	Clear = 3,
};
