/// <summary>
/// Kind of a debug box shown by ObjectMgr.AddTextBoxContainer. A new ATTACK (1) box replaces the
/// earlier attack boxes; PLAYER boxes stay until they time out.
/// </summary>
public enum TEXT_BOX_TYPE : int
{
	ATTACK = 1,
	PLAYER = 2,
}
