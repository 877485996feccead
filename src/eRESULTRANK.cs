/// <summary>
/// Grades D to SSS; the values skip after S, with SS at 7 and SSS at 10.
/// </summary>
public enum eRESULTRANK
{
	D = 1,
	C = 2,
	B = 3,
	A = 4,
	S = 5,
	SS = 7,
	SSS = 10
};
