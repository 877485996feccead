// Replacement for NGUI: UITooltip, the one tooltip of the interface. ShowText puts a text on its
// label and shows its widgets, or hides them for an empty text.
using UnityEngine;

public class UITooltip : MonoBehaviour
{
	static UITooltip mInstance;

	public UILabel text;
	/// <summary>Whether the tooltip's position is scaled with the screen when shown.</summary>
	public bool bScalingPos = true;

	void Awake() { mInstance = this; }

	void OnDestroy() { if (mInstance == this) mInstance = null; }

	void SetText(string tooltipText)
	{
		bool show = !string.IsNullOrEmpty(tooltipText);
		if (text != null) text.text = show ? tooltipText : "";
		foreach (UIWidget w in GetComponentsInChildren<UIWidget>(true)) w.enabled = show;
	}

	public static void ShowText(string tooltipText)
	{
		if (mInstance != null) mInstance.SetText(tooltipText);
	}
}
