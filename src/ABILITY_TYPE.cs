/// <summary>
/// The stat shown by one CharDataSlot on the character info screen.
/// </summary>
public enum ABILITY_TYPE : int
{
	ATK = 0,
	DEF,
	CRI,
	HIT,
	MAX_HP,
	MAX_MP,
}
