/// <summary>
/// These names and values 0 to 4 match eNewSHUFFLESTEP member for member.
/// </summary>
public enum eSHUFFLESTEP
{
	None = 0,
	In = 1,
	wait = 2,
	Out = 3,
	End = 4
};
