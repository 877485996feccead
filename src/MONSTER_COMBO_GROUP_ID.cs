/// <summary>
/// Index into CNPC.arrayMobSkillGroupTID, the monster's three skill groups.
/// </summary>
public enum MONSTER_COMBO_GROUP_ID : int
{
	MONSTER_COMBO_GROUP_ID_2 = 1,
	MONSTER_COMBO_GROUP_ID_3 = 2,
	MONSTER_COMBO_GROUP_ID_MAX = 3,
}
