/// <summary>
/// Named constants used by the map content systems (MapManager, MapEffectSystem).
/// </summary>
public static class Define_ContentSystem
{
	public static class ConstDefine
	{
		public const int ZERO = 0;
		public const int ONE = 1;
	}
}
