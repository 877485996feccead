/// <summary>
/// Skill window tab of a skill learn entry (Character_SkillLearnData.int_SkillTapTID). The tab
/// number of the weapon tab comes from the skill table, which the code does not show; 1 is assumed.
/// </summary>
public enum SKILL_TAP_TYPE : int
{
	WEAPON = 1,
}
