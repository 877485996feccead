/// <summary>
/// Linked skill slots of a weapon item: an item links at most two skills
/// (TItem.m_vecLinkSkillLearnTID[0] and [1]), and MAX is their count.
/// </summary>
public enum SKILL_WEAPON_TYPE_GROUP : int
{
	MAX = 2,
}
