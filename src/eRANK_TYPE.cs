/// <summary>
/// Six rank categories numbered from 1, so the default value 0 has no name.
/// </summary>
public enum eRANK_TYPE
{
	COMBO_DAMAGE = 1,
	HIT_DAMAGE = 2,
	BOSS_CLEAR = 3,
	POINT_OF_RANK = 4,
	MASIC_CHANCE = 5,
	TOTAL_RANK = 6
};
