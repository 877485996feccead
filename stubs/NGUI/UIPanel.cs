// Replacement for NGUI: UIPanel (the root of a group of widgets, with an optional clipping
// rectangle), UIRoot (the root of the interface) and UIAnchor (pins an object to a screen side).
// Nothing is drawn.
using UnityEngine;

public class UIPanel : MonoBehaviour
{
	[SerializeField] Vector4 mClipRange = Vector4.zero;

	/// <summary>Promise that the widgets do not move, so their geometry need not be rebuilt each frame.</summary>
	public bool widgetsAreStatic = false;

	Transform mTrans;

	public Transform cachedTransform { get { if (mTrans == null) mTrans = transform; return mTrans; } }

	/// <summary>The visible area in the panel's local space: centre x, centre y, width, height.</summary>
	public Vector4 clipRange { get { return mClipRange; } set { mClipRange = value; } }

	/// <summary>Rebuilds the panel's geometry at once; the stand-in draws nothing, so there is nothing to rebuild.</summary>
	public void Refresh()
	{
	}
}

/// <summary>The root object of an interface; src only refers to it.</summary>
public class UIRoot : MonoBehaviour
{
}

/// <summary>Pins an object to a side of the screen; src uses only its Side names.</summary>
public class UIAnchor : MonoBehaviour
{
	public enum Side { BottomLeft, Left, TopLeft, Top, TopRight, Right, BottomRight, Bottom, Center }
}
