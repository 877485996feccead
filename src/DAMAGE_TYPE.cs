/// <summary>
/// Result of one hit. It travels as an sbyte (TDamage/THitMessage.m_cDamageType, "Normal/Cri/Miss",
/// cleared to 0 = normal); NO_TARGET is a message that hit no one.
/// </summary>
public enum DAMAGE_TYPE : int
{
	NO_TARGET = -1,
	NORMAL = 0,
	CRITICAL = 1,
	MISS = 2,
}
