using UnityEngine;

/// <summary>
/// NGUI UICenterOnChlid.cs 의 복사 코드
/// 가운데 위치 카드 선정을 위한 Script
/// NGUI 원본 Script에 약간의 가공을 했습니다 
/// X 값만 연산을 하기 때문에 Y,Z 값은 이동이 없게 됩니다.
/// 2013. 03. 28 
/// </summary>

[AddComponentMenu("NGUI/Interaction/Center On Child")]
public class CustomUILeftOnChild : MonoBehaviour
{
	/// <summary>
	/// Snaps the parent draggable panel so the nearest active child lands on a reference point.
	/// That point is the panel's clip-based edge shifted by m_fInvenVaule, and only axes the panel
	/// can scroll move.
	/// </summary>
	private UIDraggablePanel	mDrag;
	private GameObject			mCenteredObject;

	private CustomUIGrid	pCustomUIGrid;
	public float fCenterOffset;
	
	public GameObject centeredObject { get { return mCenteredObject; } }

	void OnEnable()
	{
		// On the first enable Start has not run yet, so pCustomUIGrid is still null and the flag
		// is set only on later enables.
		FirstRecenter();
	
		//inven ui - move main slot slow
		if(pCustomUIGrid !=null)
		{
			pCustomUIGrid.bIsActiveSpring = true;
			Util.DebugLog("CustomUILeftOnChild Type 1 Setting TRUE");
		}
	}

	void OnDragFinished ()
	{
		if (enabled)
		{
			Recenter();
		
			//inven ui - move main slot slow
			if(pCustomUIGrid !=null)
			{
				pCustomUIGrid.bIsActiveSpring = true;
				Util.DebugLog("CustomUILeftOnChild Type 2 Setting TRUE");
			}
		}
	}

	/// <summary>
	/// Run engine maintenance
	/// </summary>
	void Update ()
	{
		// While x momentum stays outside ±0.01, the running spring is stopped so it does not fight
		// the drag.
		if (mDrag != null)
		{
			//if valocity 0, SpringPanel.cs's Update function's valocity is set 0
			Vector3 vec3CurMomentum = mDrag.currentMomentum;

			if(-0.01f <= vec3CurMomentum.x && vec3CurMomentum.x <= 0.01f)
			{
				;
			}
			else
			{
				mDrag.DisableSpring();
			}				
		}
	}

	void Start()
	{
		pCustomUIGrid = gameObject.GetComponent<CustomUIGrid>();
	}
	public void Recenter ()
	{
		if (mDrag == null)
		{
			mDrag = NGUITools.FindInParents<UIDraggablePanel>(gameObject);

			if (mDrag == null)
			{
				Util.DebugLogWarning(GetType() + " requires " + typeof(UIDraggablePanel) + " on a parent object in order to work", this);
				enabled = false;
				return;
			}
			else
			{
				// 새로운 델리게이트 핸들러 등록
				mDrag.onDragFinished = OnDragFinished;
			}
		}
		
		if (mDrag.panel == null) return;
		
		// panel 의 영역 정보 얻음
		Vector4 clip = mDrag.panel.clipRange;

		// panel 의 영역 왼쪽 끝점 얻어옴
		Transform t = mDrag.panel.cachedTransform;
		Vector3	localCenter = t.localPosition;
		localCenter.x += clip.x - clip.z * 0.5f;
		localCenter.y += clip.y;

		// 기준점을 월드 좌표로 치환
		Vector3 worldCenter = t.parent.TransformPoint(localCenter);
		
		// 추가
		worldCenter.x += ClientGameDefine.instance.m_fInvenVaule;
		
		// 모멘텀 적용한 기준값 구하기
		Vector3 worldPosition = worldCenter - mDrag.currentMomentum * (mDrag.momentumAmount * 0.1f);
		mDrag.currentMomentum = Vector3.zero;

		float min = float.MaxValue;
		Transform closest = null;
		
		//각 child의 위치와 기준 위치를 비교하여, 가장 가까운 위치의 child값을 적용
		Transform trans = transform;
		
		for (int i = 0, imax = trans.childCount; i < imax; ++i)
		{
			Transform child = trans.GetChild(i);
			if (!child.gameObject.active) continue;
			
			// Squared distance keeps the same order as real distance without a square root.
			float sqrDist = Vector3.SqrMagnitude(child.position - worldPosition);
			
			if (sqrDist < min)
			{
				min = sqrDist;
				closest = child;
			}
		}

	
		if (closest != null)
		{
			mCenteredObject = closest.gameObject;

			Vector3 newLocalCenter = t.InverseTransformPoint(closest.position);
			Vector3 newLocalTarget = t.InverseTransformPoint(worldCenter);

			Vector3 offset = newLocalCenter - newLocalTarget;

			// active direction
			if (mDrag.scale.x == 0f) offset.x = 0f;
			if (mDrag.scale.y == 0f) offset.y = 0f;
			if (mDrag.scale.z == 0f) offset.z = 0f;
			
			Util.DebugLog("X Pos-->"+offset.x);
			
			// The grid watches this SpringPanel's enabled flag to know when the move has finished.
			SpringPanel.Begin(mDrag.gameObject, t.localPosition - offset, 8f);
		}
		else
		{
			mCenteredObject = null;
		}
	}

	public void FirstRecenter ()
	{
		if (mDrag == null)
		{
			mDrag = NGUITools.FindInParents<UIDraggablePanel>(gameObject);

			if (mDrag == null)
			{
				Util.DebugLogWarning(GetType() + " requires " + typeof(UIDraggablePanel) + " on a parent object in order to work", this);
				enabled = false;
				return;
			}
			else
			{
				// 새로운 델리게이트 핸들러 등록
				mDrag.onDragFinished = OnDragFinished;
			}
		}
		
		if (mDrag.panel == null) return;
		
		// panel 의 영역 정보 얻음
		Vector4 clip = mDrag.panel.clipRange;

		// panel 의 영역 왼쪽 끝점 얻어옴
		Transform t = mDrag.panel.cachedTransform;
		Vector3	localCenter = t.localPosition;
		localCenter.x += clip.x - clip.z * 0.5f;
		localCenter.y += clip.y;

		// 기준점을 월드 좌표로 치환
		Vector3 worldCenter = t.parent.TransformPoint(localCenter);
		
		// 추가
		worldCenter.x += ClientGameDefine.instance.m_fInvenVaule;
		
		// 모멘텀 적용한 기준값 구하기
		Vector3 worldPosition = worldCenter - mDrag.currentMomentum * (mDrag.momentumAmount * 0.1f);
		mDrag.currentMomentum = Vector3.zero;

		float min = float.MaxValue;
		Transform closest = null;
		
		//활성화된 첫번째 child값을 적용
		Transform trans = transform;
		
		for (int i = 0, imax = trans.childCount; i < imax; ++i)
		{
			Transform child = trans.GetChild(i);
			if (!child.gameObject.active) continue;
			float sqrDist = Vector3.SqrMagnitude(child.position - worldPosition);
			
			if (sqrDist < min)
			{
				min = sqrDist;
				closest = child;
				// Because of this break the result is the first active child, whatever its
				// distance.
				break;// first only
			}
		}

	
		if (closest != null)
		{
			mCenteredObject = closest.gameObject;

			Vector3 newLocalCenter = t.InverseTransformPoint(closest.position);
			Vector3 newLocalTarget = t.InverseTransformPoint(worldCenter);

			Vector3 offset = newLocalCenter - newLocalTarget;

			// active direction
			if (mDrag.scale.x == 0f) offset.x = 0f;
			if (mDrag.scale.y == 0f) offset.y = 0f;
			if (mDrag.scale.z == 0f) offset.z = 0f;
			
			Util.DebugLog("X Pos-->"+offset.x);
			
			SpringPanel.Begin(mDrag.gameObject, t.localPosition - offset, 8f);
		}
		else
		{
			mCenteredObject = null;
		}
	}
}
