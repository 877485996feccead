/*
 * Grade tiers 0 to 6; ITEM_TEXT_COLOR reuses these numbers for each tier.
 */
using UnityEngine;

#region 강화에 사용되는 아이템 그레이드 (등급)
public enum ITEM_GRADE
{
	ITEM_GRADE_NONE = 0,
	ITEM_GRADE_NORMAL = 1,
	ITEM_GRADE_GENERAL = 2,
	ITEM_GRADE_ADVANCED = 3,
	ITEM_GRADE_RARE = 4,
	ITEM_GRADE_HERO = 5,
	ITEM_GRADE_LEGEND = 6,
};
#endregion
