// Replacement for NGUI: UIDraggablePanel (a clipped panel whose content is dragged, glides on
// with momentum and springs back inside its bounds), UIDragPanelContents (forwards presses and
// drags on a child to it) and SpringPanel (moves a panel to a target with a spring). Moving the
// panel shifts its clip range the other way, so the visible area stays in place on screen while
// the content moves. Content bounds come from the widgets below the panel (size = local scale).
using UnityEngine;

[RequireComponent(typeof(UIPanel))]
public class UIDraggablePanel : IgnoreTimeScale
{
	public enum DragEffect { None, Momentum, MomentumAndSpring }

	public delegate void OnDragFinished();

	public DragEffect dragEffect = DragEffect.MomentumAndSpring;
	public bool restrictWithinPanel = true;
	/// <summary>How far the content moves per unit dragged on each axis; 0 locks an axis.</summary>
	public Vector3 scale = new Vector3(1f, 1f, 0f);
	public float momentumAmount = 35f;
	public UIScrollBar horizontalScrollBar;
	public UIScrollBar verticalScrollBar;
	/// <summary>Called when a drag ends (the press is released).</summary>
	public OnDragFinished onDragFinished;

	UIPanel mPanel;
	Vector3 mMomentum = Vector3.zero;
	bool mPressed = false;

	public UIPanel panel { get { if (mPanel == null) mPanel = GetComponent<UIPanel>(); return mPanel; } }

	/// <summary>The distance the content still glides after a drag (in the panel's parent space).</summary>
	public Vector3 currentMomentum { get { return mMomentum; } set { mMomentum = value; } }

	/// <summary>Bounds of the active widgets below the panel, in the panel's local space.</summary>
	Bounds bounds
	{
		get
		{
			Transform root = transform;
			UIWidget[] widgets = GetComponentsInChildren<UIWidget>();
			Bounds b = new Bounds(Vector3.zero, Vector3.zero);
			bool first = true;
			foreach (UIWidget w in widgets)
			{
				Vector2 po = w.pivotOffset;
				Transform t = w.cachedTransform;
				for (int c = 0; c < 4; ++c)
				{
					Vector3 corner = new Vector3(po.x + (c & 1), po.y - (c >> 1), 0f);
					Vector3 p = root.InverseTransformPoint(t.TransformPoint(corner));
					if (first) { b = new Bounds(p, Vector3.zero); first = false; }
					else b.Encapsulate(p);
				}
			}
			return b;
		}
	}

	/// <summary>Stops a SpringPanel that is moving this panel.</summary>
	public void DisableSpring()
	{
		SpringPanel sp = GetComponent<SpringPanel>();
		if (sp != null) sp.enabled = false;
	}

	/// <summary>Moves the content (and the clip range the other way) by the given amount.</summary>
	void MoveRelative(Vector3 relative)
	{
		transform.localPosition += relative;
		UIPanel p = panel;
		if (p != null)
		{
			Vector4 cr = p.clipRange;
			cr.x -= relative.x;
			cr.y -= relative.y;
			p.clipRange = cr;
		}
		UpdateScrollbars(false);
	}

	/// <summary>Brings the content's top-left corner to the top-left of the visible area.</summary>
	public void ResetPosition()
	{
		UIPanel p = panel;
		if (p == null) return;
		DisableSpring();
		mMomentum = Vector3.zero;
		Bounds b = bounds;
		Vector4 cr = p.clipRange;
		Vector3 offset = Vector3.zero;
		if (scale.x != 0f) offset.x = (cr.x - cr.z * 0.5f) - b.min.x;
		if (scale.y != 0f) offset.y = (cr.y + cr.w * 0.5f) - b.max.y;
		MoveRelative(offset);
	}

	/// <summary>
	/// The move that brings the content back inside the visible area: content smaller than the
	/// area goes to its top-left, larger content is moved until it covers the area.
	/// </summary>
	Vector3 CalculateConstrainOffset()
	{
		UIPanel p = panel;
		if (p == null || (p.clipRange.z <= 0f && p.clipRange.w <= 0f)) return Vector3.zero;
		Bounds b = bounds;
		Vector4 cr = p.clipRange;
		Vector3 offset = Vector3.zero;
		if (scale.x != 0f) offset.x = Constrain(cr.x - cr.z * 0.5f, cr.x + cr.z * 0.5f, b.min.x, b.max.x, true);
		if (scale.y != 0f) offset.y = Constrain(cr.y - cr.w * 0.5f, cr.y + cr.w * 0.5f, b.min.y, b.max.y, false);
		return offset;
	}

	static float Constrain(float viewMin, float viewMax, float min, float max, bool alignMin)
	{
		if (max - min <= viewMax - viewMin) return alignMin ? viewMin - min : viewMax - max;
		if (min > viewMin) return viewMin - min;
		if (max < viewMax) return viewMax - max;
		return 0f;
	}

	/// <summary>Springs (or, when instant, jumps) the content back inside the visible area.</summary>
	bool RestrictWithinBounds(bool instant)
	{
		Vector3 offset = CalculateConstrainOffset();
		if (offset.sqrMagnitude <= 0.001f) return false;
		mMomentum = Vector3.zero;
		if (instant) MoveRelative(offset);
		else SpringPanel.Begin(gameObject, transform.localPosition + offset, 13f);
		return true;
	}

	/// <summary>Sets the scroll bars' thumb size and position from the content and the visible area.</summary>
	public void UpdateScrollbars(bool recalculateBounds)
	{
		UIPanel p = panel;
		if (p == null || (horizontalScrollBar == null && verticalScrollBar == null)) return;
		Bounds b = bounds;
		Vector4 cr = p.clipRange;

		if (horizontalScrollBar != null)
		{
			float size = b.size.x, view = cr.z;
			horizontalScrollBar.barSize = size > 0f ? Mathf.Clamp01(view / size) : 1f;
			horizontalScrollBar.scrollValue = size > view ? ((cr.x - view * 0.5f) - b.min.x) / (size - view) : 0f;
		}
		if (verticalScrollBar != null)
		{
			float size = b.size.y, view = cr.w;
			verticalScrollBar.barSize = size > 0f ? Mathf.Clamp01(view / size) : 1f;
			verticalScrollBar.scrollValue = size > view ? (b.max.y - (cr.y + view * 0.5f)) / (size - view) : 0f;
		}
	}

	/// <summary>A press on the content starts a drag; releasing it ends the drag.</summary>
	public void Press(bool pressed)
	{
		if (!enabled || !NGUITools.GetActive(gameObject)) return;
		mPressed = pressed;
		if (pressed)
		{
			mMomentum = Vector3.zero;
			DisableSpring();
		}
		else
		{
			if (restrictWithinPanel && dragEffect == DragEffect.MomentumAndSpring) RestrictWithinBounds(false);
			if (onDragFinished != null) onDragFinished();
		}
	}

	/// <summary>Moves the content with the pointer; the last moves set the glide.</summary>
	public void Drag(Vector2 delta)
	{
		if (!enabled || !NGUITools.GetActive(gameObject) || !mPressed) return;
		Vector3 offset = Vector3.Scale(new Vector3(delta.x, delta.y, 0f), scale);
		MoveRelative(offset);
		if (dragEffect != DragEffect.None)
			mMomentum = Vector3.Lerp(mMomentum, offset * (momentumAmount * 0.1f), 0.5f);
	}

	/// <summary>After release the content glides on, covering what is left of the momentum with exponential slowing.</summary>
	void Update()
	{
		float delta = UpdateRealTimeDelta();
		if (mPressed) return;
		if (mMomentum.sqrMagnitude > 0.0001f)
		{
			Vector3 step = mMomentum - NGUIMath.SpringDampen(mMomentum, 9f, delta);
			mMomentum -= step;
			MoveRelative(step);
			if (restrictWithinPanel && dragEffect == DragEffect.MomentumAndSpring && mMomentum.sqrMagnitude <= 0.0001f)
				RestrictWithinBounds(false);
		}
		else
		{
			mMomentum = Vector3.zero;
		}
	}
}

/// <summary>Put on a child of a draggable panel: pressing and dragging it drags the panel.</summary>
public class UIDragPanelContents : MonoBehaviour
{
	public UIDraggablePanel draggablePanel;

	void Start()
	{
		if (draggablePanel == null) draggablePanel = NGUITools.FindInParents<UIDraggablePanel>(gameObject);
	}

	void OnPress(bool pressed)
	{
		if (enabled && draggablePanel != null) draggablePanel.Press(pressed);
	}

	void OnDrag(Vector2 delta)
	{
		if (enabled && draggablePanel != null) draggablePanel.Drag(delta);
	}
}

/// <summary>Moves a panel's local position to target with a spring, shifting its clip range the other way.</summary>
public class SpringPanel : IgnoreTimeScale
{
	public Vector3 target = Vector3.zero;
	public float strength = 10f;

	UIPanel mPanel;
	UIDraggablePanel mDrag;
	float mThreshold = 0f;

	void Start()
	{
		mPanel = GetComponent<UIPanel>();
		mDrag = GetComponent<UIDraggablePanel>();
	}

	void Update()
	{
		float delta = UpdateRealTimeDelta();

		// Stops within 0.5% of the distance it had to go when it started.
		if (mThreshold == 0f) mThreshold = (target - transform.localPosition).magnitude * 0.005f;

		Vector3 before = transform.localPosition;
		Vector3 after = NGUIMath.SpringLerp(before, target, strength, delta);
		if (mThreshold >= (after - target).magnitude)
		{
			after = target;
			enabled = false;
		}
		MoveTo(before, after);
	}

	void MoveTo(Vector3 before, Vector3 after)
	{
		transform.localPosition = after;
		if (mPanel == null) mPanel = GetComponent<UIPanel>();
		if (mPanel != null)
		{
			Vector4 cr = mPanel.clipRange;
			cr.x -= after.x - before.x;
			cr.y -= after.y - before.y;
			mPanel.clipRange = cr;
		}
		if (mDrag == null) mDrag = GetComponent<UIDraggablePanel>();
		if (mDrag != null) mDrag.UpdateScrollbars(false);
	}

	/// <summary>Puts the panel at (x, y) at once, as a finished spring would, and stops.</summary>
	public void CoercionUpdate(float x, float y)
	{
		Vector3 before = transform.localPosition;
		target = new Vector3(x, y, before.z);
		enabled = false;
		MoveTo(before, target);
	}

	/// <summary>Starts (or retargets) the spring on the object.</summary>
	public static SpringPanel Begin(GameObject go, Vector3 pos, float strength)
	{
		SpringPanel sp = go.GetComponent<SpringPanel>();
		if (sp == null) sp = go.AddComponent<SpringPanel>();
		sp.target = pos;
		sp.strength = strength;
		if (!sp.enabled)
		{
			sp.mThreshold = 0f;
			sp.enabled = true;
		}
		return sp;
	}
}
