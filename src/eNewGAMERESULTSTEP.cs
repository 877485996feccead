/// <summary>
/// Result-sequence steps run from 0 to 17, and each phase after Start (Effect, ResultInfo,
/// ShowItem, ShuffleItem, SelectItem) has consecutive Start, Update and End values.
/// </summary>
public enum eNewGAMERESULTSTEP
{
	None = 0,
	Start = 1,
	Effect_Start = 2,
	Effect_Update = 3,
	Effect_End = 4,
	ResultInfo_Start = 5,
	ResultInfo_Update = 6,
	ResultInfo_End = 7,
	ShowItem_Start = 8,
	ShowItem_Update = 9,
	ShowItem_End = 10,
	ShuffleItem_Start = 11,
	ShuffleItem_Update = 12,
	ShuffleItem_End = 13,
	SelectItem_Start = 14,
	SelectItem_Update = 15,
	SelectItem_End = 16,
	End = 17
};
