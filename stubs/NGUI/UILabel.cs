// Replacement for NGUI: UILabel, a widget that prints text with a UIFont. It holds its text,
// colour and layout settings; nothing is drawn. The stand-in font has no glyph metrics, so a
// text is measured as one font size (one em) per character and one per line.
using System.Text;
using UnityEngine;

public class UILabel : UIWidget
{
	public enum Effect { None, Shadow, Outline }

	/// <summary>Which text renderer a label style uses; this replacement has only NGUI's.</summary>
	public enum FontStyle { NGUI }

	[SerializeField] UIFont mFont;
	[SerializeField] string mText = "";
	[SerializeField] int mMaxLineWidth = 0;
	[SerializeField] int mMaxLineCount = 0;
	[SerializeField] bool mPassword = false;
	[SerializeField] bool mEncoding = true;
	[SerializeField] UIFont.SymbolStyle mSymbols = UIFont.SymbolStyle.Uncolored;
	[SerializeField] Effect mEffectStyle = Effect.None;

	public UIFont font { get { return mFont; } set { mFont = value; } }

	public string text { get { return mText; } set { mText = value ?? ""; } }

	/// <summary>Maximum width of a line in pixels; 0 means no limit.</summary>
	public int lineWidth { get { return mMaxLineWidth; } set { mMaxLineWidth = value; } }

	/// <summary>Maximum number of lines printed; 0 means no limit.</summary>
	public int maxLineCount { get { return mMaxLineCount; } set { mMaxLineCount = value; } }

	public bool password { get { return mPassword; } set { mPassword = value; } }

	/// <summary>Whether [rrggbb] and [-] colour tags in the text are read as colours.</summary>
	public bool supportEncoding { get { return mEncoding; } set { mEncoding = value; } }

	public UIFont.SymbolStyle symbolStyle { get { return mSymbols; } set { mSymbols = value; } }

	public Effect effectStyle { get { return mEffectStyle; } set { mEffectStyle = value; } }

	public override Material material
	{
		get { return mFont != null ? mFont.material : base.material; }
		set { if (mFont != null) mFont.material = value; else base.material = value; }
	}

	/// <summary>The text as printed: colour tags removed, masked when a password, cut to maxLineCount lines.</summary>
	string processedText
	{
		get
		{
			string s = mEncoding ? NGUITools.StripSymbols(mText) : mText;
			if (mPassword)
			{
				StringBuilder sb = new StringBuilder();
				foreach (char c in s) sb.Append(c == '\n' ? '\n' : '*');
				s = sb.ToString();
			}
			if (mMaxLineCount > 0)
			{
				string[] lines = s.Split('\n');
				if (lines.Length > mMaxLineCount) s = string.Join("\n", lines, 0, mMaxLineCount);
			}
			return s;
		}
	}

	/// <summary>
	/// Size of the printed text relative to the label's scale (the font size): x is the longest
	/// line in characters, y the number of lines.
	/// </summary>
	public Vector2 relativeSize
	{
		get
		{
			string[] lines = processedText.Split('\n');
			int longest = 0;
			foreach (string l in lines) if (l.Length > longest) longest = l.Length;
			return new Vector2(longest, lines.Length);
		}
	}

	/// <summary>Snaps the position and sets the scale to the font's size.</summary>
	public override void MakePixelPerfect()
	{
		base.MakePixelPerfect();
		if (mFont == null || mFont.size <= 0) return;
		Vector3 scale = cachedTransform.localScale;
		cachedTransform.localScale = new Vector3(mFont.size, mFont.size, scale.z);
	}
}
