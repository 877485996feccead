/// <summary>
/// Whether a skill's hit vibrates the device (Character_SkillData.int_UseVibration, -1 when not).
/// </summary>
public enum USE_VIBRATION : int
{
	NOT_USE = -1,
}
