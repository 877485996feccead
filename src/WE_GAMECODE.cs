/// <summary>
/// Holds one integer constant, DEF_DALSAMNUK_GAEME_CODE, set to 201149.
/// </summary>
public enum WE_GAMECODE : int
{
	DEF_DALSAMNUK_GAEME_CODE = 201149,
}
