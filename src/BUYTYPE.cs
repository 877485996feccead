/// <summary>
/// Whether the store buys an item for the player or as a present.
/// </summary>
public enum BUYTYPE : int
{
	BUY = 0,
	PRESENT,
}
