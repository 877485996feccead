/// <summary>
/// How a skill chains into the next one (Character_SkillData.short_ComboType): after the current
/// animation, or at once.
/// </summary>
public enum COMBO_TYPE : int
{
	NOT_USE = -1,
	WAIT_AND_PLAY = 1,
	IMMEDIATE_PLAY = 2,
}
