/// <summary>
/// Who a skill's buff lands on (Character_SkillData.short_BuffTarget), in the order
/// AttackProcess.CheckBuffTargetType tests them.
/// </summary>
public enum BUFF_TARGET : int
{
	NOT_USE = -1,
	ME = 1,
	OUR_TEAM = 2,
	PLAYER = 3,
	ENEMY = 4,
	OBJECT = 5,
}
