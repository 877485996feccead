/// <summary>
/// Range of the flat random damage that AttackProcess.DamageCalculator deals instead of the damage
/// floor when the target's defense is 20000 or more (Random.Range(LEFT, RIGHT), RIGHT excluded).
/// The bounds are not shown by the code; these are assumed.
/// </summary>
public enum DAMAGE_RANDOM : int
{
	LEFT = 1,
	RIGHT = 10,
}
