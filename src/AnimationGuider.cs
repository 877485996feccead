/*
 * Shifts a guide object's local position by a scale factor, with optional x-mirroring, while a
 * guided move runs. The owner is found by walking up to the nearest RuntimeObjectData. The
 * component starts disabled. A StartGuide overload sets the scale and direction, enables it,
 * records the owner's world position and switches the owner's move method to guide mode. Position
 * is read to get the scaled offset, and EndGuide disables the component again.
 */
using UnityEngine;

public class AnimationGuider : MonoBehaviour
{
    /// <summary>
    /// Mirrors the transform's local position each time Position is read.
    /// </summary>
    public Vector3 Ch_Pos = new Vector3(0.0f, 0.0f, 0.0f);

    public bool DebugMessage = false;

	// 본 이미지 UI 처리 방식을 스크립트로 제어 방식으로 전환.
	private Vector3 m_ScaleFactor = new Vector3(1.0f, 1.0f, 1.0f);
	public Vector3 ScaleFactor { 
		get{return m_ScaleFactor;}
		set{m_ScaleFactor = value;}
	}

	private Vector3 m_StartPosition = Vector3.zero;
	public Vector3 StartPosition { 
		get{return m_StartPosition;}
		set{m_StartPosition = value;}
	}

	private Vector3 m_LocalPosition = Vector3.zero;

	/// <summary>
	/// Returns localPosition scaled per axis, with x negated when mirroring applies: (2, 1, 0) with
	/// scale (1.5, 1, 1) gives (-3, 1, 0) when mirrored. While disabled it returns the value from
	/// the last enabled read.
	/// </summary>
	public Vector3 Position {
		get {
			// 에디터에서 오브젝트 이동시 매번 유지.
			Ch_Pos = transform.localPosition;
			
			if (false == enabled)
				return m_LocalPosition;

			// Direction 0 mirrors only when the owner looks left, 1 always mirrors, and -1 never
			// does.
			if (0 == m_DirectionArrow) {
				if (null != m_ObjectInfo && LookDirections.eLeft == m_ObjectInfo.runtimeObjectData.lookDirection) {
					m_LocalPosition = transform.localPosition;
					m_LocalPosition.y *= ScaleFactor.y;
					m_LocalPosition.z *= ScaleFactor.z;
					// -1 을 곱해 주어서 반대로 그려준다.
					m_LocalPosition.x *= (-1.0f * ScaleFactor.x);

					if (DebugMessage)
						Util.DebugLog("[Position] " + m_LocalPosition);

					return m_LocalPosition;
				}
				else {
					if (DebugMessage)
						Util.DebugLog("[Position] x: " + transform.localPosition.x);

					m_LocalPosition = transform.localPosition;
					m_LocalPosition.y *= ScaleFactor.y;
					m_LocalPosition.z *= ScaleFactor.z;
					m_LocalPosition.x *= ScaleFactor.x;

					return m_LocalPosition;
				}
			}
			else if (1 == m_DirectionArrow){
				m_LocalPosition = transform.localPosition;
				m_LocalPosition.y *= ScaleFactor.y;
				m_LocalPosition.z *= ScaleFactor.z;
				// -1 을 곱해 주어서 반대로 그려준다.
				m_LocalPosition.x *= (-1.0f * ScaleFactor.x);

				return m_LocalPosition;
			}
			else {
				m_LocalPosition = transform.localPosition;
				m_LocalPosition.y *= ScaleFactor.y;
				m_LocalPosition.z *= ScaleFactor.z;
				m_LocalPosition.x *= ScaleFactor.x;

				return m_LocalPosition;
			}
		}
	}

	private GameObject m_Owner = null;
	private ObjectInfo m_ObjectInfo = null;

	/// <summary>
	/// StartGuide stores only -1, 0 or 1 here; ClearGuideInfo resets it to 0.
	/// </summary>
	public int m_DirectionArrow = 0;

	// Use this for initialization
	void Awake () 
	{
		if (DebugMessage)
			Util.DebugLog("[Awake] AnimationGuider");

		// Starts disabled so Position returns the cached value until a guide begins.
		enabled = false;

		SetGuider();

		Ch_Pos = transform.localPosition;

		if (DebugMessage) {
			Util.DebugLog("]Awake[ AnimationGuider");
		}
	}
	
	/// <summary>
	/// Recurses up the parent chain and returns the first object with RuntimeObjectData, which may
	/// be obj itself, or null once the root is passed.
	/// </summary>
	GameObject FindRuntimeObject(GameObject obj)
	{
		RuntimeObjectData find_obj = obj.GetComponent<RuntimeObjectData>();
		if (null == find_obj)
		{
			// 찾지 못하면 null 처리.
			if (null == obj.transform.parent)
				return null;

			return FindRuntimeObject(obj.transform.parent.gameObject);
		}

		return find_obj.gameObject;
	}
	
	void SetGuider()
	{
		m_Owner = FindRuntimeObject(this.gameObject);
		if (null == m_Owner)
		{
			Util.DebugLog("[Awake] null == m_Owner");
			return;
		}

		m_ObjectInfo = m_Owner.GetComponent<ObjectInfo>();
		if (null == m_ObjectInfo)
		{
			Util.DebugLog("[Awake] null == m_ObjectInfo");
			return;
		}
	}
	
	// S_CL_COMMON_USE_ITEM_RES 그리고 Scroll의 Direction에 따라서 Animation을 뿌린다.
	public void StartGuide(Vector3 scaleFactor, Vector3 mulScaleFactor)
	{
		m_ScaleFactor = scaleFactor;
		// Component-wise product: (2, 2, 1) scaled by (0.5, 1, 3) gives (1, 2, 3).
		m_ScaleFactor.Scale(mulScaleFactor);
		m_DirectionArrow = 0;
		StartGuide();
	}

	public void StartGuide(Vector3 scaleFactor, Vector3 mulScaleFactor, int Direction)
	{
		m_ScaleFactor = scaleFactor;
		m_ScaleFactor.Scale(mulScaleFactor);
		
		// An out-of-range direction keeps the value from before.
		if (Direction >= -1 && Direction <= 1)
		{
			m_DirectionArrow = Direction;
		}
			
		StartGuide();
	}
	
	// Lighting에서 사용한다.
	public void StartGuide(Vector3 scaleFactor)
	{
		m_ScaleFactor = scaleFactor;
		m_DirectionArrow = 0;
		StartGuide();
	}
	
	public void StartGuide()
	{
		if (DebugMessage)
			Util.DebugLog("[StartGuide] AnimationGuider");

		enabled = true;
		
		if (null == m_Owner)
		{
			// The owner is looked up again if Awake found none.
			SetGuider();
		}
		m_StartPosition = m_Owner.transform.position;
		// The guide restarts at its parent's origin, so the first Position read gives zero.
		transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f); 
		
		if (null == m_ObjectInfo)
		{
			Util.DebugLog("[Start Guide] null == m_ObjectInfo");
			return;
		}

			m_ObjectInfo.runtimeObjectData.targetMode = MOVE_METHOD.eByGuide;

		if (DebugMessage)
			Util.DebugLog("]StartGuide[ AnimationGuider");
	}

	public void EndGuide()
	{
		if (DebugMessage)
			Util.DebugLog("[EndGuide] AnimationGuider");

		if (null == m_Owner) return;
		  
		ClearGuideInfo();

		if (DebugMessage)
			Util.DebugLog("[EndGuide] AnimationGuider");
	}
	
	private void ClearGuideInfo()
	{
		m_DirectionArrow = 0;

		enabled = false;
	}

	void OnApplicationQuit()
	{
		m_Owner = null;
		m_ObjectInfo = null;
	}

	void OnTriggerEnter(Collider other)
	{

	}
	
	void OnDrawGizmos()
	{
		Gizmos.DrawIcon(transform.position, "Root");
	}
	
}
