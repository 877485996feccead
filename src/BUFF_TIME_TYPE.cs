/// <summary>
/// How long a status lasts (Status_BaseData.int_TimeType): applied at once, or for the stage.
/// </summary>
public enum BUFF_TIME_TYPE : int
{
	NOT_USE = -1,
	IMMEDIATELY = 1,
	STAGE = 2,
}
