/*
 * Keeps three cameras (target, background and front) framed on a tracked character and clamps them
 * inside the area bounded by the child box colliders named "Left", "Right", "Top" and "Bottom"
 * under the object tagged "MapCollision". Set resolves the target, the map object and the
 * CharacterCtrl, then calls SetScrollingCamera to compute the scroll limits and place the cameras.
 * After that, LateUpdate moves the cameras each frame by how far the target has moved, clamped to
 * those limits. While m_EnableUpdate is false, each LateUpdate calls Set again, so setup retries
 * until it succeeds.
 */
using UnityEngine;

public class CameraScrolling : MonoBehaviour {
	
	public	bool		DebugMessage   			= false;
	
	public	CameraCtrl	m_TargetCamera  		= null;
	
	public	CameraCtrl	m_BackGroundCamera		= null;
	
	public	CameraCtrl	m_FrontCamera			= null;
	
	/// <summary>
	/// The three Y offsets are overwritten in Start with each camera's starting y, so inspector
	/// values never reach the scroll math; they are added to the clamped scroll y.
	/// </summary>
	public	float		m_TargetCameraYOffset	= 0.0f;
	
	public	float		m_BackgroundCameraYOffset	= 0.0f;
	
	public	float		m_FrontCameraYOffset		= 0.0f;
	
	public	float		m_ScrollCameraXOffset	= 0.0f;		//캐릭터가 캐릭터의 반대정방향으로 더 카메라가 보여주게 설정
	
	/// <summary>
	/// Recomputed by SetScrollingCamera. When scrolling is free, m_ScrollAreaLeft is the largest
	/// camera x and m_ScrollAreaRight the smallest. When an axis is locked, m_ScrollAreaLeft holds
	/// the fixed center x and m_ScrollAreaBottom the fixed center y.
	/// </summary>
	private float		m_ScrollAreaLeft 		= 0.0f;   
	
	private float 		m_ScrollAreaRight		= 0.0f;
	
	private float		m_ScrollAreaTop			= 0.0f;
	
	private float		m_ScrollAreaBottom		= 0.0f;
	
	private Vector3		m_DefaultTargetCameraPos	= Vector3.zero;
	
	private Vector3		m_DefaultBackgroundCameraPos = Vector3.zero;
	
	private Vector3		m_DefaultFrontCameraPos		 = Vector3.zero;
	
	private Vector2		m_ViewSize				= Vector2.zero;			//카메라 보이는 사이즈
	
	/// <summary>
	/// Indexed by the CameraCtrl.DIRECTION values cast to int, so those values must be 0 or 1. True
	/// means that axis is locked to the map center.
	/// </summary>
	private bool[]		m_BlockedScrollCamera	= new bool[ 2 ];
	
	private Transform 	m_TargetTrans			= null;
	
	private CharacterCtrl m_TargetCharacterCtrl		= null;
	
	public GameObject m_MapColliderPrefab	= null;
	
	/// <summary>
	/// Stays false until SetScrollingCamera finishes; while false, MoveScrolling re-runs Set
	/// instead of scrolling.
	/// </summary>
	private bool m_EnableUpdate	= false;
	
	
	public	CameraOfFollowObject m_FirstScrollBackGround = null;
	
	public	CameraOfFollowObject m_SecondScrollBackGround = null;
	
	public	CameraOfFollowObject m_ThirdScrollBackGround = null;
	
	public bool m_LookYAxis = false;
	
	
	#region Member Variable
	private	static CameraScrolling s_instance = null;
	
	public	float		scrollAreaLeft	{ get { return m_ScrollAreaLeft; } }
	
	public	float 		scrollAreaRight	{ get { return m_ScrollAreaRight; } }
	
	public	float		scrollAreaTop	{ get { return m_ScrollAreaTop; } }
	
	public	float		scrollAreaBottom{ get { return m_ScrollAreaBottom; } }
	
	#endregion
	
	
	#region Member Function
	/// <summary>
	/// Falls back to any CameraScrolling in the scene, and if there is none, logs an error and
	/// creates a new GameObject carrying one.
	/// </summary>
	public	static CameraScrolling instance
	{ 
		get 
		{ 
			if( null == s_instance )
			{
				s_instance = FindObjectOfType( typeof( CameraScrolling ) ) as CameraScrolling;
				if( null == s_instance )
				{
					Debug.LogError( "CameraScrolling" ); 
					
					GameObject NewObj = new GameObject();
					NewObj.name = "CameraScrolling";
					
					s_instance = NewObj.AddComponent( typeof( CameraScrolling ) ) as CameraScrolling;
				}
			}
			
			return s_instance; 
		} 
	}
		
	//------------------------------------------------------------------------------
	void OnApplicationQuit()
	{
		if( DebugMessage ) { Util.DebugLog("[OnApplicationQuit] CameraScrolling"); }
		
		s_instance = null;
	
		if( DebugMessage ) { Util.DebugLog("]OnApplicationQuit[ CameraScrolling"); }
	}

	//------------------------------------------------------------------------------
	void Awake()
	{
		if( DebugMessage ) { Util.DebugLog("[Awake] CameraScrolling"); }
		
		// Only the first instance to wake becomes the singleton; later ones never replace it.
		if( null == s_instance )
		{
			s_instance = this;
		}
		
		if( DebugMessage ) { Util.DebugLog("]Awake[ CameraScrolling"); }
	}
	#endregion
	
	// Use this for initialization
	void Start () {
		
		// These starting positions become the base for every SetScrollingCamera call, which keeps
		// their z and any axis it doesn't override.
		m_DefaultTargetCameraPos 		= m_TargetCamera.transform.position;
		m_DefaultBackgroundCameraPos 	= m_BackGroundCamera.transform.position;
		m_DefaultFrontCameraPos			= m_FrontCamera.transform.position;
		
		m_TargetCameraYOffset	= m_TargetCamera.transform.position.y;
		m_BackgroundCameraYOffset = m_BackGroundCamera.transform.position.y;
		m_FrontCameraYOffset = m_FrontCamera.transform.position.y;
		
		// Any background follower left unassigned is added to this object, so the later Clear and
		// SetFollowListOfTag calls have a component to act on.
		if( m_FirstScrollBackGround == null )
		{
			m_FirstScrollBackGround = gameObject.AddComponent< CameraOfFollowObject >();
		}
		
		if( m_SecondScrollBackGround == null )
		{
			m_SecondScrollBackGround = gameObject.AddComponent< CameraOfFollowObject >();
		}
		
		if( m_ThirdScrollBackGround == null )
		{
			m_ThirdScrollBackGround = gameObject.AddComponent< CameraOfFollowObject >();
		}
	}
	
	//해당 GameObject를 추적
	public void Set( GameObject targetObjcet )
	{
		// The cameras are pushed aside before any check, so they stay moved even if the target,
		// the map object or the CharacterCtrl is missing.
		m_EnableUpdate = false;
		MoveToOutSide();

		if( targetObjcet == null ) 
		{ 
			if( DebugMessage )
			{ 	
				Debug.LogError( "targetObjcet == null" ); 
			}
			
			return;
		}
			
		m_TargetTrans = targetObjcet.transform;
		
		// The map object is looked up again on every call, so an inspector value is always
		// replaced.
		if( m_MapColliderPrefab != null ) { m_MapColliderPrefab = null; }		
		m_MapColliderPrefab = GameObject.FindGameObjectWithTag( "MapCollision" );
		if( m_MapColliderPrefab == null )
		{
			Debug.LogError( "m_MapColliderPrefab == null" );
			return;
		}
		
		if( m_TargetCharacterCtrl != null ) { m_TargetCharacterCtrl = null; }
		m_TargetCharacterCtrl = m_TargetTrans.GetComponent<CharacterCtrl>();
		if( m_TargetCharacterCtrl == null )
		{
			Debug.LogError( "m_TargetCharacterCtrl == null" );
			return;
		}
	
		// The followers are cleared before SetScrollingCamera registers the background camera with
		// them again.
		if( m_FirstScrollBackGround != null )	{ m_FirstScrollBackGround.Clear(); }
		if( m_SecondScrollBackGround != null )	{ m_SecondScrollBackGround.Clear(); }
		if( m_ThirdScrollBackGround != null )	{ m_ThirdScrollBackGround.Clear(); }
			
		m_EnableUpdate = false;
		
		SetScrollingCamera();
	}
	
	//해당 tag를 추적
	
	public void Set( string TargetTagName )
	{
		// Same sequence as the GameObject overload, except the target is the first object carrying
		// the tag. If none is found, m_TargetTrans keeps its previous value.
		GameObject TargetObject = GameObject.FindGameObjectWithTag( TargetTagName );
		m_EnableUpdate = false;
		MoveToOutSide();

		if( TargetObject == null ) 
		{ 
			if( DebugMessage )
			{ 	
				Debug.LogError( "targetObjcet == null" ); 
			}
			
			return;
		}
			
		m_TargetTrans = TargetObject.transform;
		
		if( m_MapColliderPrefab != null ) { m_MapColliderPrefab = null; }		
		m_MapColliderPrefab = GameObject.FindGameObjectWithTag( "MapCollision" );
		if( m_MapColliderPrefab == null )
		{
			Debug.LogError( "m_MapColliderPrefab == null" );
			return;
		}
		
		if( m_TargetCharacterCtrl != null ) { m_TargetCharacterCtrl = null; }
		m_TargetCharacterCtrl = m_TargetTrans.GetComponent<CharacterCtrl>();
		if( m_TargetCharacterCtrl == null )
		{
			Debug.LogError( "m_TargetCharacterCtrl == null" );
			return;
		}
	
		if( m_FirstScrollBackGround != null )	{ m_FirstScrollBackGround.Clear(); }
		if( m_SecondScrollBackGround != null )	{ m_SecondScrollBackGround.Clear(); }
		if( m_ThirdScrollBackGround != null )	{ m_ThirdScrollBackGround.Clear(); }
			
		m_EnableUpdate = false;
		
		SetScrollingCamera();
		
	}
	
	//------------------------------------------------------------------------------
	// 뷰포트에 영역 넓이 구함
	//------------------------------------------------------------------------------
	private void	ProcesViewSize()
	{
		// Orthographic view extent in world units. For example, orthographicSize 5 and aspect 16/9
		// give height 10 and width of about 17.78.
		m_ViewSize.x = m_TargetCamera.camera.aspect * m_TargetCamera.camera.orthographicSize * 2f;
		m_ViewSize.y = m_TargetCamera.camera.orthographicSize * 2f;
	}
	
	public	void	SetScrollingCamera()
	{
		
		// An airborne target leaves m_EnableUpdate false, so MoveScrolling calls Set again next
		// frame until the target is grounded.
		if( !m_TargetCharacterCtrl.IsGround() ) { return; }
		
		m_BlockedScrollCamera[ (int)CameraCtrl.DIRECTION.NORTH_SOUTH ] = false; ;
		m_BlockedScrollCamera[ (int)CameraCtrl.DIRECTION.EAST_WEST ] = false; ;
		
		// This object's position records where the target last was; MoveScrolling measures the
		// target's movement from it.
		gameObject.transform.position = m_TargetTrans.position;
		
		
		ProcesViewSize(); 
		
		Vector3 TargetCameraPos			= m_DefaultTargetCameraPos;
		Vector3	BackgroundCameraPos 	= m_DefaultBackgroundCameraPos;
		Vector3	FrontCameraPos			= m_DefaultFrontCameraPos;

		BoxCollider[] MapColliderArray = m_MapColliderPrefab.GetComponentsInChildren<BoxCollider>();
		Rect ColliderRect  = new Rect();
		// Unity's Rect keeps the opposite edge fixed when xMin/xMax/yMin/yMax are set, so after
		// the loop the rect spans the four collider positions whatever the enumeration order.
		foreach( BoxCollider collider in MapColliderArray )
		{
			if( collider.name.Equals( "Left" ) )
			{
				ColliderRect.xMax = collider.transform.position.x;
	
				// Collider x minus half its width minus half the view width. For example, x 20,
				// width 2 and view width 17.78 give 20 - 1 - 8.89 = 10.11.
				m_ScrollAreaLeft 		= collider.transform.position.x - (collider.collider.bounds.size.x*0.5f) - (m_ViewSize.x*0.5f);
			}
			else
			
			if( collider.name.Equals( "Top" ) )
			{
				ColliderRect.yMax = collider.transform.position.y;
	
				m_ScrollAreaTop 		= collider.transform.position.y - (collider.collider.bounds.size.y +m_ViewSize.y) * 0.5f;
			}
			else
				
			if( collider.name.Equals( "Right" ) )
			{
				ColliderRect.xMin = collider.transform.position.x;
	
				m_ScrollAreaRight 		= collider.transform.position.x + (collider.collider.bounds.size.x*0.5f) + (m_ViewSize.x*0.5f);
			}
			else
			
			if( collider.name.Equals( "Bottom" ) )
			{
				ColliderRect.yMin = collider.transform.position.y;
	
				m_ScrollAreaBottom 		= collider.transform.position.y + (collider.collider.bounds.size.y +m_ViewSize.y) * 0.5f;
			}
		}
		//X축
		if( m_ScrollAreaLeft <= m_ScrollAreaRight )
		{
			// The limits have crossed, meaning the map is narrower than the view, so horizontal
			// scrolling is locked.
			m_BlockedScrollCamera[ (int)CameraCtrl.DIRECTION.EAST_WEST ] = true;
			
			// xMax - width/2 is the midpoint of the "Left" and "Right" collider x values. For
			// example, 10 and -10 give 0.
			m_ScrollAreaLeft = ColliderRect.xMax - ( ColliderRect.width * 0.5f );
			TargetCameraPos.x = m_ScrollAreaLeft;
			BackgroundCameraPos.x = m_ScrollAreaLeft;
			FrontCameraPos.x = m_ScrollAreaLeft;
			
		}
		else
		{
			// A clamp with Left as the upper bound. With Left 20 and Right -20, a target at 25
			// gives 20, at -25 gives -20, and at 5 the camera follows to 5.
			if( m_ScrollAreaLeft < m_TargetTrans.position.x ) 
			{
				TargetCameraPos.x = m_ScrollAreaLeft;
				BackgroundCameraPos.x = m_ScrollAreaLeft;
				FrontCameraPos.x = m_ScrollAreaLeft;
			} else
			if( m_ScrollAreaRight > m_TargetTrans.position.x )
			{
				TargetCameraPos.x = m_ScrollAreaRight;
				BackgroundCameraPos.x = m_ScrollAreaRight;
				FrontCameraPos.x = m_ScrollAreaRight;
			}
			else
			{
				TargetCameraPos.x = m_TargetTrans.position.x;
				BackgroundCameraPos.x = m_TargetTrans.position.x;
				FrontCameraPos.x = m_TargetTrans.position.x;
			}
		}
		
		//Y축
		if( m_ScrollAreaTop <= m_ScrollAreaBottom )
		{
			m_BlockedScrollCamera[ (int)CameraCtrl.DIRECTION.NORTH_SOUTH ] = true; 
			
			// The locked center y is stored in m_ScrollAreaBottom, which MoveScrolling reads when
			// this axis is blocked.
			m_ScrollAreaBottom = ColliderRect.yMax - ( ColliderRect.height * 0.5f );
			TargetCameraPos.y = m_ScrollAreaBottom + m_TargetCameraYOffset;
			BackgroundCameraPos.y = m_ScrollAreaBottom + m_BackgroundCameraYOffset;
			FrontCameraPos.y = m_ScrollAreaBottom + m_FrontCameraYOffset;
		}
		else
		{
			if( m_ScrollAreaTop < m_TargetTrans.position.y ) 
			{
				// Added to the default y rather than assigned. Start set the default y equal to
				// the Y offset fields, so the result matches MoveScrolling's limit-plus-offset.
				TargetCameraPos.y += m_ScrollAreaTop;
				BackgroundCameraPos.y += m_ScrollAreaTop;
				FrontCameraPos.y += m_ScrollAreaTop;	
			}
			else
			if( m_ScrollAreaBottom > m_TargetTrans.position.y )
			{
				TargetCameraPos.y += m_ScrollAreaBottom;
				BackgroundCameraPos.y += m_ScrollAreaBottom;
				FrontCameraPos.y += m_ScrollAreaBottom;	
			}
			else
			{
				TargetCameraPos.y += m_TargetTrans.position.y;
				BackgroundCameraPos.y += m_TargetTrans.position.y;
				FrontCameraPos.y += m_TargetTrans.position.y;	
			}
		}
		
		m_TargetCamera.transform.position = TargetCameraPos;
		m_BackGroundCamera.transform.position = BackgroundCameraPos;
		m_FrontCamera.transform.position = FrontCameraPos;
		
		// SetFollowListOfTag is called with the background camera's GameObject only after the
		// cameras have reached their final positions.
		if( m_FirstScrollBackGround != null )	{ m_FirstScrollBackGround.SetFollowListOfTag( m_BackGroundCamera.gameObject ); }
		if( m_SecondScrollBackGround != null )	{ m_SecondScrollBackGround.SetFollowListOfTag( m_BackGroundCamera.gameObject ); }
		if( m_ThirdScrollBackGround != null )	{ m_ThirdScrollBackGround.SetFollowListOfTag( m_BackGroundCamera.gameObject ); }
		
		m_EnableUpdate = true;
	}
	
	//------------------------------------------------------------------------------
	// 움직이는 추적시 - 발판 정보 무시
	// 나중에 네트워크 시 캐릭터가 죽는 것인지? 발판 떨어짐의 정보를 받기 힘들다.
	// 죽었다는 정보 받은후 해야함.
	//------------------------------------------------------------------------------
	private	void	MoveScrolling()
	{
		// Nothing has been set yet, so there is nothing to follow or retry.
		if( null == m_TargetTrans ) { return; }
		
		if( !m_EnableUpdate ) 
		{ 
			// The retry uses the same kind of lookup the mode expects: the stored object in tool
			// mode, otherwise the first object with the target's tag.
			if( ClientGameDefine.instance.UseToolMode )
			{
				Set( m_TargetTrans.gameObject );
			}
			else
			{
				Set( m_TargetTrans.tag );
			}
			return;	
		}
		

		// The target hasn't moved since the last frame, so the cameras stay put.
		if( gameObject.transform.position == m_TargetTrans.position ) { return; }
		
		// Frame delta of the target. z is dropped so cameras keep their depth, and y is dropped
		// when m_LookYAxis is set, which freezes vertical scrolling.
		Vector3 offsetPos			= m_TargetTrans.position - gameObject.transform.position; 
		Vector3	TargetCameraPos		= m_TargetCamera.transform.position;
		float	BackGroundCameraY 	= m_BackGroundCamera.transform.position.y;
		float	FrontCameraY 		= m_FrontCamera.transform.position.y;
		
		offsetPos.z = 0f;
		if( m_LookYAxis )
		{
			offsetPos.y = 0f;
		}
		
		TargetCameraPos		+= offsetPos;
		BackGroundCameraY	+= offsetPos.y; 
		FrontCameraY		+= offsetPos.y;
		
		// Same clamp as SetScrollingCamera, applied to the delta-shifted x. On a locked axis x
		// snaps to the stored center.
		if( !m_BlockedScrollCamera[ (int)CameraCtrl.DIRECTION.EAST_WEST ] )
		{
			if( m_ScrollAreaLeft < m_TargetTrans.position.x ) 
			{
				TargetCameraPos.x = m_ScrollAreaLeft;
			} else
			if( m_ScrollAreaRight > m_TargetTrans.position.x )
			{
				TargetCameraPos.x = m_ScrollAreaRight;
			}
		}
		else
		{
			TargetCameraPos.x = m_ScrollAreaLeft;
		}
		
		if( !m_LookYAxis )
		{
			if( !m_BlockedScrollCamera[ (int)CameraCtrl.DIRECTION.NORTH_SOUTH ] )
			{
				if( m_ScrollAreaTop < m_TargetTrans.position.y )
				{
					TargetCameraPos.y = m_ScrollAreaTop + m_TargetCameraYOffset;
					BackGroundCameraY = m_ScrollAreaTop + m_BackgroundCameraYOffset;
					FrontCameraY = m_ScrollAreaTop + m_FrontCameraYOffset;
				} 
				else
				if( m_ScrollAreaBottom > m_TargetTrans.position.y )
				{
					TargetCameraPos.y = m_ScrollAreaBottom + m_TargetCameraYOffset;
					BackGroundCameraY = m_ScrollAreaBottom + m_BackgroundCameraYOffset;
					FrontCameraY = m_ScrollAreaBottom + m_FrontCameraYOffset;
				}
			}
			else
			{
				// On a locked vertical axis, each camera sits at the stored center y plus its own
				// offset.
				TargetCameraPos.y = m_ScrollAreaBottom + m_TargetCameraYOffset;
				BackGroundCameraY = m_ScrollAreaBottom + m_BackgroundCameraYOffset;
				FrontCameraY = m_ScrollAreaBottom + m_FrontCameraYOffset;
			}
		}
		
		// Compares against this object's position, which still holds last frame's target position,
		// not against the current camera position.
		if( gameObject.transform.position != TargetCameraPos )
		{
			m_TargetCamera.transform.position = TargetCameraPos;
			// Background and front cameras take the target camera's x and z but keep their own y.
			m_BackGroundCamera.transform.position 	= new Vector3( TargetCameraPos.x, BackGroundCameraY, TargetCameraPos.z );
			m_FrontCamera.transform.position 		= new Vector3( TargetCameraPos.x, FrontCameraY, TargetCameraPos.z );
		}
		
		if( m_LookYAxis )
		{
			// With m_LookYAxis the stored y stays fixed, which is harmless because offsetPos.y is
			// zeroed anyway.
			Vector3 tempTarget = m_TargetTrans.position;
			tempTarget.y = gameObject.transform.position.y;
			gameObject.transform.position = tempTarget;
		}
		else
		{
			gameObject.transform.position = m_TargetTrans.position;
		}
	}
	
	//------------------------------------------------------------------------------
	// Update is called once per frame
	//------------------------------------------------------------------------------
	void LateUpdate()
	{
		MoveScrolling();
	}
	
	private	void MoveToOutSide()
	{
		// All three positions start from the target camera's position, so the background and front
		// cameras end up 10 units to the right of it, not of their own positions.
		Vector3 	TargetCameraPos		= m_TargetCamera.transform.position;
		Vector3	BackGroundCameraPos 	= m_TargetCamera.transform.position;
		Vector3		FrontCameraPos			= m_TargetCamera.transform.position;
		
		TargetCameraPos.x		+= 10f; 
		BackGroundCameraPos.x	+= 10f; 
		FrontCameraPos.x		+= 10f;
		
		m_TargetCamera.transform.position 		= TargetCameraPos;
		m_BackGroundCamera.transform.position 	= BackGroundCameraPos;
		m_FrontCamera.transform.position 		= FrontCameraPos;
	}
	
	void OnDrawGizmos()
	{
		if( m_TargetTrans == null ) { return; }
		
		// Draws the computed view size centered on the target itself, not on the camera, one unit
		// deep.
		Vector3 size = m_ViewSize; 
		size.z = 1f;
		Gizmos.color = Color.red;
		Gizmos.DrawWireCube( m_TargetTrans.transform.position, size );	
	}
}
