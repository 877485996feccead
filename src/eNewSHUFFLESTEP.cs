/// <summary>
/// Shuffle steps None, In, wait, Out and End, numbered 0 to 4.
/// </summary>
public enum eNewSHUFFLESTEP
{
	None = 0,
	In = 1,
	wait = 2,
	Out = 3,
	End = 4
};
