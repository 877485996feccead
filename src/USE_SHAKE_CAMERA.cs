/// <summary>
/// Same values as USE_SHAKE (NOT_USE -1, USE 1), but declared as its own type.
/// </summary>
public enum USE_SHAKE_CAMERA : int
{
    NOT_USE = -1,
    USE = 1,
};
