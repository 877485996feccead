/// <summary>
/// When a status parameter ends (Status_ParamData.short_ParamEndType).
/// </summary>
public enum BUFF_END_TYPE : short
{
	NONE = 0,
}
