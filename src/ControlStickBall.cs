/*
 * Drives an on-screen control stick. Init finds the ball object by tag, records its center and its
 * parent's position, and scales the click range to the screen. While the component is enabled, a
 * finger-down inside the click range claims that finger and moves the ball to the finger's offset
 * from the parent, kept inside the render radius. Drags from the claimed finger move the ball, and
 * lifting it returns the ball to center and frees the stick. Every frame the parent's screen
 * position, normalized with y flipped, is written into each registered FingerObject. While the
 * ball is missing, Init is retried from Start, from the per-frame update and from each finger
 * handler.
 */
using UnityEngine;

public class ControlStickBall : MonoBehaviour
{
	// StartPoint= -Max~+Max(x,y)
	public Vector2 		m_MaxClickDistance	= (Vector2.zero);	// 스틱 클릭 허용 거리
	/// <summary>
	/// A zero value means Init takes the ball's starting local position as the center.
	/// </summary>
	public	Vector2		m_CenterPoint		= (Vector2.zero);	// 스틱 센터 지점
	public 	Vector2		m_RenderMaxDistance	= (Vector2.zero);	// 스틱 Max Render 거리
	/// <summary>
	/// Captured once in Init, so later moves of the parent are not seen by the hit tests.
	/// </summary>
	private Vector2		m_ParentPoint		= (Vector2.zero);	// 스틱 부모 position
	
	private GameObject m_BallObject		= null;		// BallObject
	
	public bool		DebugMessage = false;
	
	// 멀티 터치시의 FingerIndex
	public int m_FingerIndex = -1;
	
	/// <summary>
	/// Stays null until SetCenterPosition registers an object; until then the per-frame update
	/// returns early.
	/// </summary>
	private FingerObject[]	m_pFingerObject		= null;			// 손가락 객체 배열
	public Vector2 diff = new Vector2();
	
	void Start()
	{
		// 스틱볼 오브젝트를 찾자.
		if(m_BallObject == null)
       	 	Init();
	}
	void Init()
    {
		// 스틱볼 오브젝트를 찾자.
        m_BallObject = GameObject.FindGameObjectWithTag("ControlStickBall");
		
		// Without a ball, Init returns before the scaling, so m_MaxClickDistance keeps its
		// inspector value until a later call finds the ball.
		if(null == m_BallObject)
		{
			return;
		}
		
		// 스틱의 센터 포인트 초기값.(NGUI)
		if(true == m_CenterPoint.Equals(Vector2.zero))
		{
			m_CenterPoint = new Vector2(m_BallObject.transform.localPosition.x, m_BallObject.transform.localPosition.y);
		}
		
		// 스틱볼의 부모 좌표
		m_ParentPoint = (Vector2)m_BallObject.transform.parent.localPosition;
		
		// NGUIMgr의 Resolution Size
		Vector2 reso = NGUIMgr.instance.baseResolution;
        // 기준 해상도에 따른 배율 계산
        m_MaxClickDistance.x = m_MaxClickDistance.x * reso.x * (Screen.width / reso.x) * 0.5f;
        // The reso terms cancel, leaving value times Screen size times 0.5. For example, 0.3 on a
        // 1280-pixel-wide screen gives 192 pixels, so the inspector value is a fraction of half
        // the screen.
        m_MaxClickDistance.y = m_MaxClickDistance.y * reso.y * (Screen.height / reso.y) * 0.5f;
		
		InitFingerObjCenterPos();
    }
	
	private void InitFingerObjCenterPos()
	{
		if(null == m_pFingerObject)
		{
			Util.DebugLog( " Stick fingerObject null...." );
			return ;
		}
		
		Camera pkUICamera = NGUIMgr.instance.FindGUICamera();
		if(null == pkUICamera)
		{
			return;
		}
		
		// Init runs and the method returns, so the objects get their position on the next frame.
		if(null == m_BallObject)
		{
       	 	Init();
			return;
		}
		
		if(DebugMessage == true)
		{
			Util.DebugLog(m_BallObject.transform.parent.position);
		}
		
		// 카메라에 상대적인 월드상의 Position을 구한다.
		Vector2 diff = pkUICamera.WorldToScreenPoint( m_BallObject.transform.parent.position );
		
		// 각 손가락의 데이터들에 적용할 Position정보를 할당한다.
		foreach(FingerObject obj in m_pFingerObject)
		{
			if(null == obj)
			{
				continue;
			}
			
			if(DebugMessage == true)
			{
				Util.DebugLog(obj.m_FromOrderedFingerPos);
			}
			// Normalized with the origin at the top. A screen point of (640, 180) on a 1280x720
			// screen gives (0.5, 0.75).
			obj.m_FromOrderedFingerPos = new Vector2( diff.x/Screen.width, 1.0f-(diff.y/Screen.height) );
		}
	}
	
	void Update()
	{
		InitFingerObjCenterPos();
	}
	
	void OnEnable()
	{
		if(DebugMessage == true)
		{
			Util.DebugLog("[OnEnable] ConrolStickBall");
		}
		
		// 입력 이벤트 구독
        FingerGestures.OnFingerDown += FingerGestures_OnFingerDown;
        // Paired with the removals in OnDisable, so a disabled stick receives no touches.
        FingerGestures.OnFingerDragMove += FingerGestures_OnFingerDragMove;
        FingerGestures.OnFingerUp += FingerGestures_OnFingerUp;
		
		if(DebugMessage == true)
		{
			Util.DebugLog("]OnEnable[ ConrolStickBall");
		}
	}
	
	void OnDisable()
	{
		if(DebugMessage == true)
		{
			Util.DebugLog("[OnDisable] ConrolStickBall");
		}
		
		// 입력 이벤트 구독 해제
        FingerGestures.OnFingerDown -= FingerGestures_OnFingerDown;
        FingerGestures.OnFingerDragMove -= FingerGestures_OnFingerDragMove;
        FingerGestures.OnFingerUp -= FingerGestures_OnFingerUp;
		
		if(DebugMessage == true)
		{
			Util.DebugLog("]OnDisable[ ConrolStickBall");
		}
	}
	
	// 손가락 다운 이벤트
	void FingerGestures_OnFingerDown(int fingerIndex, Vector2 fingerPos)
	{	
		if(DebugMessage == true)
		{
			Util.DebugLog("[FingerGestures_OnFingerDown] FingerObject");
		}
		
		if(null == m_BallObject)
		{
       	 	Init();
			return;
		}
		
		// 스틱 조작 가능 손가락이 조종중
		if(m_FingerIndex != -1)
			return;
		
		if(null == UICamera.currentCamera)
			return;
		
		// 부모의 좌표 * UICamera
		Vector2 parentPoint = new Vector2(m_ParentPoint.x * UICamera.currentCamera.transform.localScale.x, m_ParentPoint.y * UICamera.currentCamera.transform.localScale.y);
		// The parent point is scaled by the UI camera's local scale before it is compared with the
		// finger position.
		diff = fingerPos - parentPoint;
        float fRadius2Distance = diff.sqrMagnitude;
		
		// 제한된 값 안에 오브젝트가 있다면 조종
		if(m_MaxClickDistance.sqrMagnitude > fRadius2Distance)
		{
			// Inside the click range but beyond the render radius, the ball is placed at the same
			// angle on the render ellipse. Vector2.Angle returns 0 to 180 degrees, so the sign of
			// y is restored from the original offset. With render (50, 50) and offset (100, -100),
			// the angle is 45 and the ball goes to about (35.4, -35.4).
			if(m_RenderMaxDistance.sqrMagnitude < fRadius2Distance)
			{
                float fAngle = Vector2.Angle(Vector2.right, diff);
                float cos = Mathf.Cos(Mathf.Deg2Rad * fAngle);
                float sin = Mathf.Sin(Mathf.Deg2Rad * fAngle);
                diff.x = m_RenderMaxDistance.x * cos;
                if (diff.y <= 0.0f)
                    diff.y = -m_RenderMaxDistance.y * sin;
                else
                    diff.y = m_RenderMaxDistance.y * sin;
			}
			
			m_BallObject.transform.localPosition = new Vector3(diff.x, diff.y, m_BallObject.transform.localPosition.z);
			// The finger is claimed only when it lands inside the click range; a touch farther out
			// is ignored.
			m_FingerIndex = fingerIndex;
		}
	}
	
	// 손가락 드래그 이벤트
	void FingerGestures_OnFingerDragMove(int fingerIndex, Vector2 fingerPos, Vector2 delta)
	{
		// Other fingers are ignored so multitouch cannot move the stick.
		if(m_FingerIndex != fingerIndex)
		{
			return;
		}
		
		if(null == m_BallObject)
		{
       	 	Init();
			return;
		}
		
		if(null == UICamera.currentCamera)
			return;
		
		// 화살표의 부모 좌표 * UICamera
		Vector2 parentPoint = new Vector2(m_ParentPoint.x * UICamera.currentCamera.transform.localScale.x, m_ParentPoint.y * UICamera.currentCamera.transform.localScale.y);

		diff = fingerPos - parentPoint;
        // Dragging beyond the click range leaves the ball at its last position while the finger
        // stays claimed.
        float fRadius2Distance = diff.sqrMagnitude;
		
		// 제한된 값 안에 오브젝트가 있다면 조종
		if(m_MaxClickDistance.sqrMagnitude > fRadius2Distance)
		{
			if(m_RenderMaxDistance.sqrMagnitude < fRadius2Distance)
			{
                float fAngle = Vector2.Angle(Vector2.right, diff);
                float cos = Mathf.Cos(Mathf.Deg2Rad * fAngle);
                float sin = Mathf.Sin(Mathf.Deg2Rad * fAngle);
                diff.x = m_RenderMaxDistance.x * cos;
                if (diff.y <= 0.0f)
                    diff.y = -m_RenderMaxDistance.y * sin;
                else
                    diff.y = m_RenderMaxDistance.y * sin;
			}
			
			m_BallObject.transform.localPosition = new Vector3(diff.x, diff.y, m_BallObject.transform.localPosition.z);
		}
	}
	
	// 손가락 터치 업 이벤트
	void FingerGestures_OnFingerUp(int fingerIndex, Vector2 fingerPos, float timeHeldDown)
	{	
		if(m_FingerIndex != fingerIndex)
		{
			return;
		}
		
		if(null == m_BallObject)
		{
       	 	Init();
			return;
		}
		
		// 스틱을 원래 상태로 되돌린다.
		m_BallObject.transform.localPosition = new Vector3(m_CenterPoint.x, m_CenterPoint.y, 0);
		
		// Clearing the index lets the next finger-down claim the stick.
		m_FingerIndex = -1;
	}
	
	// 손가락 캡쳐한 데이터 포지션 보정.
	Vector2 ConvertPosition(Vector2 fingerPos)
	{
		if(DebugMessage == true)
		{
			Util.DebugLog("[ConvertPosition] FingerObject");
		}
		
		// Converts a bottom-origin y to top-origin. With a height of 720, y 100 becomes 620.
		Vector2 convertPosition = fingerPos;
		convertPosition.y = Screen.height - fingerPos.y;
		
		if(DebugMessage == true)
		{
			Util.DebugLog("]ConvertPosition[ FingerObject");
		}
		
		return convertPosition;
	}
	
	public void SetCenterPosition(FingerObject obj)
	{
		// Each added object is updated with the normalized center every frame.
		m_pFingerObject = (FingerObject[])ArrayHelper.Add( obj, m_pFingerObject, typeof(FingerObject) );
	}
}
