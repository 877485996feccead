/// <summary>
/// Holds a single int constant, PORT, with the value 3248.
/// </summary>
public enum VERION_SERVER_DEF : int
{
	PORT = 3248,
};
