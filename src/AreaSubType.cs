/// <summary>
/// Which position an area finger condition tests: the start finger, the end finger, or the
/// movement between them.
/// </summary>
public enum AreaSubType : int
{
	FromFinger = 0,
	ToFinger,
	Diff,
}
