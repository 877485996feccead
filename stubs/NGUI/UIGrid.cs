// Replacement for NGUI: UIGrid, which lays its children out in cells of cellWidth by cellHeight,
// left to right (or top to bottom), maxPerLine to a line.
using System.Collections.Generic;
using UnityEngine;

public class UIGrid : MonoBehaviour
{
	public enum Arrangement { Horizontal, Vertical }

	public Arrangement arrangement = Arrangement.Horizontal;
	/// <summary>Cells per line; 0 puts every child on one line.</summary>
	public int maxPerLine = 0;
	public float cellWidth = 200f;
	public float cellHeight = 200f;
	/// <summary>Lay out in the order of the children's names rather than their order in the hierarchy.</summary>
	public bool sorted = false;
	/// <summary>Leave inactive children out of the layout.</summary>
	public bool hideInactive = true;
	/// <summary>Set to lay the children out on the next frame.</summary>
	public bool repositionNow = false;

	bool mStarted = false;

	void Start()
	{
		mStarted = true;
		Reposition();
	}

	void Update()
	{
		if (repositionNow)
		{
			repositionNow = false;
			Reposition();
		}
	}

	static int SortByName(Transform a, Transform b) { return string.Compare(a.name, b.name); }

	/// <summary>
	/// Places the children in their cells now (before Start, on the first frame instead). A
	/// draggable panel above the grid gets its scroll bars updated.
	/// </summary>
	public void Reposition()
	{
		if (!mStarted) { repositionNow = true; return; }

		Transform t = transform;
		List<Transform> list = new List<Transform>();
		for (int i = 0; i < t.childCount; ++i)
		{
			Transform child = t.GetChild(i);
			if (child != null && (!hideInactive || NGUITools.GetActive(child.gameObject))) list.Add(child);
		}
		if (sorted) list.Sort(SortByName);

		int x = 0, y = 0;
		foreach (Transform child in list)
		{
			float depth = child.localPosition.z;
			child.localPosition = (arrangement == Arrangement.Horizontal) ?
				new Vector3(cellWidth * x, -cellHeight * y, depth) :
				new Vector3(cellWidth * y, -cellHeight * x, depth);

			if (++x >= maxPerLine && maxPerLine > 0)
			{
				x = 0;
				++y;
			}
		}

		UIDraggablePanel drag = NGUITools.FindInParents<UIDraggablePanel>(gameObject);
		if (drag != null) drag.UpdateScrollbars(true);
	}
}
