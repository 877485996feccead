/// <summary>
/// Left and right variants of a weak hit on a standing target: the last digit of the hit state
/// key built in AttackProcess.MakeHitTimelineEvent (0 when there is no variant). Numbered as
/// LookDirections (eLeft 1, eRight 2).
/// </summary>
public enum RANDOM_PARAM : int
{
	LEFT = 1,
	RIGHT = 2,
}
