/// <summary>
/// Where a buff comes from. It is stored in TBuff.m_cBuffType as an sbyte, where 0 means none
/// (CBuff: 1 skill buff, 2 passive).
/// </summary>
public enum BUFF_TYPE : int
{
	NONE = 0,
	SKILL = 1,
	ITEM = 2,
	STATUS = 3,
	EVENT = 4,
}
