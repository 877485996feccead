// Replacement for NGUI: UITextList, which keeps the last maxEntries lines added to it and shows
// on its label the ones that fit in maxHeight, scrolled up from the newest by mScroll lines.
// (Lines are not wrapped: the stand-in font has no glyph metrics.)
using System.Collections.Generic;
using UnityEngine;

public class UITextList : MonoBehaviour
{
	public UILabel textLabel;
	/// <summary>Height of the visible area; a line is the label's y scale high. 0 shows every line.</summary>
	public float maxHeight = 0f;
	public int maxEntries = 50;

	protected List<string> mLines = new List<string>();
	/// <summary>How many lines the view is scrolled up from the newest.</summary>
	protected float mScroll = 0f;
	protected int mTotalLines = 0;

	/// <summary>Adds a text (one or more lines) at the bottom and drops the oldest beyond maxEntries.</summary>
	public void Add(string text)
	{
		mLines.Add(text ?? "");
		while (maxEntries > 0 && mLines.Count > maxEntries) mLines.RemoveAt(0);
		UpdateVisibleText();
	}

	public void Clear()
	{
		mLines.Clear();
		mScroll = 0f;
		UpdateVisibleText();
	}

	/// <summary>Counts the lines and puts the visible ones on the label.</summary>
	protected void UpdateVisibleText()
	{
		List<string> all = new List<string>();
		foreach (string entry in mLines) all.AddRange(entry.Split('\n'));
		mTotalLines = all.Count;
		if (textLabel == null) return;

		float lineHeight = textLabel.cachedTransform.localScale.y;
		int maxLines = (maxHeight > 0f && lineHeight > 0f) ? Mathf.FloorToInt(maxHeight / lineHeight) : mTotalLines;
		int offset = Mathf.Clamp(Mathf.RoundToInt(mScroll), 0, Mathf.Max(0, mTotalLines - maxLines));
		int end = mTotalLines - offset;
		int start = Mathf.Max(0, end - maxLines);
		textLabel.text = string.Join("\n", all.GetRange(start, end - start).ToArray());
	}
}
