/// <summary>
/// Damage force of a skill, compared by number with Character_SkillData.int_DamageForces
/// (DAMAGEFORCE_TYPE). A weak force on a standing target picks a left or right hit. The number of
/// the weak force is not shown by the code; 1 is assumed.
/// </summary>
public enum DAMAGE_FORCES_TYPE : int
{
	WEAK = 1,
}
