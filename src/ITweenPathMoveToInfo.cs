using UnityEngine;

/// <summary>
/// A request sent to ITweenPathMoveTo.PathMoveTo: the path, its time and start percent, and the
/// object and message to call when the move ends.
/// </summary>
public class ITweenPathMoveToInfo
{
	public string pathName = string.Empty;
	public float pathTime = 1.0f;
	public float percent = 0.0f;
	public GameObject recieve = null;
	public string callback = string.Empty;
}
