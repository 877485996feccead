// Replacement for NGUI: UIScrollBar and UISlider, which hold a value from 0 to 1 (a scroll bar
// also the size of its thumb). A slider shows its value as its foreground's width (or height)
// and sends functionName to its eventReceiver when the value changes.
using UnityEngine;

public class UIScrollBar : MonoBehaviour
{
	[SerializeField] float mScroll = 0f;
	[SerializeField] float mSize = 1f;

	/// <summary>The thumb's position, 0 at the start and 1 at the end.</summary>
	public float scrollValue { get { return mScroll; } set { mScroll = Mathf.Clamp01(value); } }

	/// <summary>The thumb's size as a fraction of the bar.</summary>
	public float barSize { get { return mSize; } set { mSize = Mathf.Clamp01(value); } }
}

public class UISlider : MonoBehaviour
{
	public enum Direction { Horizontal, Vertical }

	/// <summary>The part that grows with the value; its full size is its scale when the slider wakes.</summary>
	public Transform foreground;
	public Direction direction = Direction.Horizontal;
	public GameObject eventReceiver;
	public string functionName = "OnSliderChange";

	[SerializeField] float rawValue = 1f;
	Vector3 mFullSize = Vector3.zero;

	public float sliderValue
	{
		get { return rawValue; }
		set
		{
			float v = Mathf.Clamp01(value);
			if (v == rawValue) return;
			rawValue = v;
			UpdateForeground();
			if (eventReceiver != null && !string.IsNullOrEmpty(functionName))
				eventReceiver.SendMessage(functionName, rawValue, SendMessageOptions.DontRequireReceiver);
		}
	}

	void Awake()
	{
		if (foreground != null) mFullSize = foreground.localScale;
		UpdateForeground();
	}

	void UpdateForeground()
	{
		if (foreground == null || mFullSize == Vector3.zero) return;
		Vector3 s = mFullSize;
		if (direction == Direction.Horizontal) s.x *= rawValue;
		else s.y *= rawValue;
		foreground.localScale = s;
	}
}
