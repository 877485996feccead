// Replacement for FingerGestures (touch gesture library): each frame a hidden FingerGestures object reads the
// touches that UnityEngine.Input holds (or, with a mouse and no touches, the left button as finger 0), keeps each
// finger's start, previous and current position, and raises the events the game subscribes to: down, up,
// drag begin/move/end, long press, swipe and double tap. GlobalTouchFilter can refuse a touch as it comes down.
using UnityEngine;

public class FingerGestures : MonoBehaviour
{
	public delegate void FingerDownEventHandler(int fingerIndex, Vector2 fingerPos);
	public delegate void FingerUpEventHandler(int fingerIndex, Vector2 fingerPos, float timeHeldDown);
	public delegate void FingerDragBeginEventHandler(int fingerIndex, Vector2 fingerPos, Vector2 startPos);
	public delegate void FingerDragMoveEventHandler(int fingerIndex, Vector2 fingerPos, Vector2 delta);
	public delegate void FingerDragEndEventHandler(int fingerIndex, Vector2 fingerPos);
	public delegate void FingerLongPressEventHandler(int fingerIndex, Vector2 fingerPos);
	public delegate void FingerTapEventHandler(int fingerIndex, Vector2 fingerPos);
	public delegate void FingerSwipeEventHandler(int fingerIndex, Vector2 startPos, SwipeDirection direction, float velocity);
	public delegate bool GlobalTouchFilterDelegate(int fingerIndex, Vector2 position);

	public enum SwipeDirection { Right, Left, Up, Down }

	/// <summary>One finger's state; positions are in screen pixels, times in Time.time seconds.</summary>
	public class Finger
	{
		public readonly int Index;
		public bool IsDown;
		public Vector2 StartPosition, PreviousPosition, Position;
		public float StarTime;
		internal bool filtered, moved, dragging, longPressed;
		internal float lastTapTime = -1f;
		internal Vector2 lastTapPosition;

		public Finger(int index) { Index = index; }
	}

	public const int MaxFingers = 5;
	/// <summary>Pixels a finger must move from its start before it counts as a drag rather than a press.</summary>
	public const float MoveThreshold = 5f;
	public const float LongPressDuration = 1f;
	public const float TapMaxDuration = 0.3f;
	public const float DoubleTapMaxDelay = 0.3f;
	public const float DoubleTapMaxDistance = 40f;
	public const float SwipeMinDistance = 50f;
	public const float SwipeMaxDuration = 0.5f;

	public static GlobalTouchFilterDelegate GlobalTouchFilter;

	static readonly Finger[] fingers = NewFingers();
	static FingerGestures instance;

	static FingerDownEventHandler fingerDown;
	static FingerUpEventHandler fingerUp;
	static FingerDragBeginEventHandler dragBegin;
	static FingerDragMoveEventHandler dragMove;
	static FingerDragEndEventHandler dragEnd;
	static FingerLongPressEventHandler longPress;
	static FingerSwipeEventHandler swipe;
	static FingerTapEventHandler doubleTap;

	// Subscribing makes sure the hidden object that reads the input exists.
	public static event FingerDownEventHandler OnFingerDown { add { Need(); fingerDown += value; } remove { fingerDown -= value; } }
	public static event FingerUpEventHandler OnFingerUp { add { Need(); fingerUp += value; } remove { fingerUp -= value; } }
	public static event FingerDragBeginEventHandler OnFingerDragBegin { add { Need(); dragBegin += value; } remove { dragBegin -= value; } }
	public static event FingerDragMoveEventHandler OnFingerDragMove { add { Need(); dragMove += value; } remove { dragMove -= value; } }
	public static event FingerDragEndEventHandler OnFingerDragEnd { add { Need(); dragEnd += value; } remove { dragEnd -= value; } }
	public static event FingerLongPressEventHandler OnFingerLongPress { add { Need(); longPress += value; } remove { longPress -= value; } }
	public static event FingerSwipeEventHandler OnFingerSwipe { add { Need(); swipe += value; } remove { swipe -= value; } }
	public static event FingerTapEventHandler OnFingerDoubleTap { add { Need(); doubleTap += value; } remove { doubleTap -= value; } }

	static Finger[] NewFingers()
	{
		Finger[] all = new Finger[MaxFingers];
		for (int i = 0; i < MaxFingers; i++) all[i] = new Finger(i);
		return all;
	}

	static void Need()
	{
		if (instance != null) return;
		GameObject go = new GameObject("FingerGestures");
		DontDestroyOnLoad(go);
		instance = go.AddComponent<FingerGestures>();
	}

	/// <summary>The finger with that index, or null when the index is out of range.</summary>
	public static Finger GetFinger(int index)
	{
		return index >= 0 && index < MaxFingers ? fingers[index] : null;
	}

	/// <summary>Reports every finger that is down now as newly down, so handlers added since it came down
	/// (for example after a scene change) learn of it; its start is taken again from here.</summary>
	public static void TestFingerDown()
	{
		foreach (Finger f in fingers)
		{
			if (!f.IsDown || f.filtered) continue;
			f.StartPosition = f.PreviousPosition = f.Position;
			f.StarTime = Time.time;
			f.moved = f.dragging = f.longPressed = false;
			if (fingerDown != null) fingerDown(f.Index, f.Position);
		}
	}

	void Awake()
	{
		if (instance == null) instance = this;
	}

	void OnDestroy()
	{
		if (instance == this) instance = null;
	}

	void Update()
	{
		if (instance != this) return;
		bool[] down = new bool[MaxFingers], seen = new bool[MaxFingers];
		Vector2[] pos = new Vector2[MaxFingers];
		int touches = Input.touchCount;
		if (touches > 0 || !Input.mousePresent)
		{
			for (int i = 0; i < touches; i++)
			{
				Touch t = Input.GetTouch(i);
				if (t.fingerId < 0 || t.fingerId >= MaxFingers) continue;
				seen[t.fingerId] = true;
				down[t.fingerId] = t.phase != TouchPhase.Ended && t.phase != TouchPhase.Canceled;
				pos[t.fingerId] = t.position;
			}
		}
		else
		{
			seen[0] = true;
			down[0] = Input.GetMouseButton(0);
			Vector3 m = Input.mousePosition;
			pos[0] = new Vector2(m.x, m.y);
		}
		for (int i = 0; i < MaxFingers; i++)
			UpdateFinger(fingers[i], down[i], seen[i], pos[i]);
	}

	static void UpdateFinger(Finger f, bool isDown, bool seen, Vector2 pos)
	{
		if (isDown && !f.IsDown)
		{
			f.IsDown = true;
			f.StartPosition = f.PreviousPosition = f.Position = pos;
			f.StarTime = Time.time;
			f.moved = f.dragging = f.longPressed = false;
			f.filtered = GlobalTouchFilter != null && !GlobalTouchFilter(f.Index, pos);
			if (!f.filtered && fingerDown != null) fingerDown(f.Index, pos);
			return;
		}
		if (!f.IsDown) return;
		if (isDown)
		{
			f.PreviousPosition = f.Position;
			f.Position = pos;
			if (f.filtered) return;
			if (!f.moved && Vector2.Distance(pos, f.StartPosition) >= MoveThreshold) f.moved = true;
			if (f.moved && !f.dragging)
			{
				f.dragging = true;
				if (dragBegin != null) dragBegin(f.Index, pos, f.StartPosition);
			}
			else if (f.dragging && pos != f.PreviousPosition)
			{
				if (dragMove != null) dragMove(f.Index, pos, pos - f.PreviousPosition);
			}
			if (!f.moved && !f.longPressed && Time.time - f.StarTime >= LongPressDuration)
			{
				f.longPressed = true;
				if (longPress != null) longPress(f.Index, pos);
			}
			return;
		}

		// The finger has lifted: where it lifted, or else where it was last seen.
		f.IsDown = false;
		if (seen)
		{
			f.PreviousPosition = f.Position;
			f.Position = pos;
		}
		if (f.filtered) return;
		Vector2 end = f.Position;
		float held = Time.time - f.StarTime;
		if (f.dragging && dragEnd != null) dragEnd(f.Index, end);
		Vector2 move = end - f.StartPosition;
		if (move.magnitude >= SwipeMinDistance && held <= SwipeMaxDuration && swipe != null)
		{
			SwipeDirection dir = Mathf.Abs(move.x) >= Mathf.Abs(move.y)
				? (move.x > 0f ? SwipeDirection.Right : SwipeDirection.Left)
				: (move.y > 0f ? SwipeDirection.Up : SwipeDirection.Down);
			swipe(f.Index, f.StartPosition, dir, held > 0f ? move.magnitude / held : 0f);
		}
		if (fingerUp != null) fingerUp(f.Index, end, held);
		if (f.moved || f.longPressed || held > TapMaxDuration) return;
		// A tap: a second one soon after and near the first makes a double tap.
		if (f.lastTapTime >= 0f && Time.time - f.lastTapTime <= DoubleTapMaxDelay
			&& Vector2.Distance(end, f.lastTapPosition) <= DoubleTapMaxDistance)
		{
			f.lastTapTime = -1f;
			if (doubleTap != null) doubleTap(f.Index, end);
		}
		else
		{
			f.lastTapTime = Time.time;
			f.lastTapPosition = end;
		}
	}
}
