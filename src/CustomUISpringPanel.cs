using UnityEngine;

/// <summary>
/// NGUI UISpringPanel.cs 의 복사 코드
/// 한쪽으로 이동을 위해 Update에서 연산을 하는 것을 막음
/// NGUI 원본 Script에 약간의 가공을 했습니다 
/// 2013. 03. 28 
/// </summary>

/// <summary>
/// MonoBehavior that moves the scroll view using a spring.
/// </summary>
// timeScale 값에 상관없이 resetTime값만큼 timeScale의 값을 보상치로 받아 움직일 수 있는 Script
[RequireComponent(typeof(UIPanel))]
public class CustomUISpringPanel : IgnoreTimeScale
{
	public Vector3	target	= Vector3.zero;
	
	public float	strength	= 10f;
	
	private UIPanel mPanel;
	
	private Transform mTrans;

	private float mThreshold;

	private UIDraggablePanel mDrag;

	void Start ()
	{
		mPanel = GetComponent<UIPanel>();
		mDrag = GetComponent<UIDraggablePanel>();
		mTrans = transform;
	}

	/// <summary>
	/// Run engine maintenance
	/// </summary>
	void Update ()
	{
		//resetTime값을 timescal의 값(resetTime value), 보상치로 사용할 수 있게 만들어진 time scale 값 사용.
		float delta = UpdateRealTimeDelta();

		// The stop threshold is 0.5% of the starting distance. A distance of 200 stops within 1
		// unit. Begin sets it to zero so the first Update recomputes it.
		if (mThreshold == 0f)
			mThreshold = (target - mTrans.localPosition).magnitude * 0.005f;

		// Spring position
		Vector3 before = mTrans.localPosition;
		Vector3 after = NGUIMath.SpringLerp(mTrans.localPosition, target, strength, delta);

		// 목표 위치에 충분히 가까워지면 종료
		if (mThreshold >= (after - target).magnitude)
		{
			after = target;
			Util.DebugLog("Ending Spriing............................");
			enabled = false;
		}

		// drag panel position change
		mTrans.localPosition = after;

		Vector3 totalDelta = after - before;

		// clip offset
		Vector4 cr = mPanel.clipRange;
		// The clip range moves opposite to the panel, so the visible area stays in place on screen
		// while the content moves.
		cr.x -= totalDelta.x;
		cr.y -= totalDelta.y;
		mPanel.clipRange = cr;

		if (mDrag != null)
			mDrag. UpdateScrollbars(false);
	}

	
	/// <summary>
	/// Start the tweening process.
	/// </summary>

	static public CustomUISpringPanel Begin (GameObject go, Vector3 pos, float strength)
	{
		CustomUISpringPanel sp = go.GetComponent<CustomUISpringPanel>();

		if (sp == null)
		sp = go.AddComponent<CustomUISpringPanel>();

		sp.target = pos;
		sp.strength = strength;
		
		// A spring that is already running only gets a new target and strength, and keeps its old
		// threshold.
		if (!sp.enabled)
		{
			//추가된 기능
			sp.mThreshold = 0f;	
			sp.enabled = true;
			Util.DebugLog("Starting Spriing............................");
		}
		
		return sp;
	}
}
