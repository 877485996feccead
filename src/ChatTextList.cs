/*
 * Exposes UITextList's internal scroll position and line count, and adds a line-capacity helper
 * and clamped scrolling that redraws the text.
 */
using UnityEngine;

public class ChatTextList : UITextList
{
    public float GetScrollPos()
    {
        return mScroll;
    }

    public void SetScrollPos(float Pos)
    {
        mScroll = Pos;
    }

    public int GetTotalLines()
    {
        return mTotalLines;
    }

    public int GetMaxLine()
    {
        // A maxHeight of 300 with a label y scale of 20 gives 15 lines; zero or less means no
        // limit, reported as 100000.
        int Height =  maxHeight > 0 ? Mathf.FloorToInt(maxHeight / textLabel.cachedTransform.localScale.y): 100000;
        return Height;
    }

    public void CalculateScroll(float val)
    {
        mScroll = Mathf.Max(0f, val);
        UpdateVisibleText();
    }

    void Start()
    {
    }
}
