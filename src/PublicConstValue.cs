/// <summary>
/// Named number constants used by HotKeySlot.
/// </summary>
public static class PublicConstValue
{
	public const int VALUE_NEGATIVE_2 = -2;
	public const int VALUE_3 = 3;
	public const int VALUE_10000 = 10000;
}
