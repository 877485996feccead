/// <summary>
/// Animation blending mode of an animation template (Animation_BaseData.int_BlendingMode).
/// </summary>
public enum BLEDING_MODE : int
{
	BLENDING = 0,
}
