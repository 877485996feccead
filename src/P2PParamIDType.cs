/// <summary>
/// Parameter IDs of a P2PParamUpdate message; MessageGenerator.AckParamUpdate applies 37 as the
/// object's HP.
/// </summary>
public enum P2PParamIDType : int
{
	PARAM_TYPE_cHP_short = 37,
}
