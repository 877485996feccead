/// <summary>
/// A collision flag set on a character by a command or skill. The values are those of
/// UnityEngine.CollisionFlags, which RuntimeObjectData.collisionFlag holds; NOT_USE leaves the
/// flag as it is.
/// </summary>
public enum COLLISIONFLAG_TYPE : int
{
	NOT_USE = -1,
	None = 0,
	Above = 2,
}
