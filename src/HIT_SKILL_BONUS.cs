/// <summary>
/// Bonus added to the hit chance (0 to 1) of a normal attack in AttackProcess.IsHitObject; other
/// skills always hit.
/// </summary>
public enum HIT_SKILL_BONUS : int
{
	NORMAL = 0,
}
