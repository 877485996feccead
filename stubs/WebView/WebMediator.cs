// Stand-in for the web view plug-in (WebMediator): keeps the page address, the margins and whether the view is
// shown, as the game sets them; no page is loaded or drawn.
public static class WebMediator
{
	static bool installed, visible;

	public static string Url { get; private set; }
	public static int LeftMargin { get; private set; }
	public static int TopMargin { get; private set; }
	public static int RightMargin { get; private set; }
	public static int BottomMargin { get; private set; }

	/// <summary>Sets the view up; the other calls do nothing until it is.</summary>
	public static void Install()
	{
		installed = true;
	}

	public static void LoadUrl(string url)
	{
		if (installed) Url = url;
	}

	public static void SetMargin(int left, int top, int right, int bottom)
	{
		if (!installed) return;
		LeftMargin = left;
		TopMargin = top;
		RightMargin = right;
		BottomMargin = bottom;
	}

	public static void Show()
	{
		if (installed) visible = true;
	}

	public static void Hide()
	{
		visible = false;
	}

	public static bool IsVisible()
	{
		return visible;
	}
}
