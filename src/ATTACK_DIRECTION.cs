/// <summary>
/// Which side of the attacker a skill's attack box lies on (Character_SkillData.int_AttackDirection).
/// </summary>
public enum ATTACK_DIRECTION : int
{
	FRONT = 0,
	BACK = 1,
	BOTH = 2,
}
