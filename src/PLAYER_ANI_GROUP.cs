/// <summary>
/// Animation group numbers of the player characters (Animation template int_AniGroupTID). The
/// number of the death animation group is not shown by the code; 8, the number of
/// SUB_STATE_TYPE.SubState_DIE, is assumed.
/// </summary>
public enum PLAYER_ANI_GROUP : int
{
	die = 8,
}
