/*
 * Moves a game object each frame through its CharacterController, following the movement mode held
 * in the runtimeObjectData of its ObjectInfo. Awake caches the camera transform, the controller,
 * an optional shadow object and the ObjectInfo. Update then runs one routine chosen by targetMode.
 * Direction, arrow and position modes all go through Move, which turns a target point into a
 * speed-limited, terrain-scaled step and sets the mode to eNone when the step vanishes; guide and
 * warp modes instead move by the whole offset at once. The On/Off methods only write targetMode
 * and its target, so a change takes effect on the next Update.
 */
using UnityEngine;

public class CharacterCtrl : MonoBehaviour
{
		public bool DebugMessage = false;
		public bool UseMirrorSystem = true;
		public bool UseShadowObject = true;
		/// <summary>
		/// Compared against the squared distance in MoveToPosition, so the default 0.01 counts as
		/// arrival within 0.1 units.
		/// </summary>
		public float MinimumMovement = 0.01f;	// Move Distance Limit
		private Transform		CameraMainTransform;
		private ObjectInfo		m_ObjectInfo = null;
		private CharacterController m_CharacterController = null;
		
		/// <summary>
		/// Last normalized facing toward the move target, with x and z rescaled by the terrain z
		/// factor; only Move writes it, and only for NPC and character types.
		/// </summary>
		public Vector3 vLook = Vector3.zero;

		float Test = 0.0f;
		int Count = 0;

	public ObjectInfo objectInfo
	{
		get{ return m_ObjectInfo; }
		set{ m_ObjectInfo = value; }
	}
	public CharacterController characterController
	{
		get{ return m_CharacterController; }
		set{ m_CharacterController = value; }
	}
    public ShadowObject shadowObject
    {
        get; set;
    }

	// Init First
	void Awake( ) 
	{
		this.Test = Time.time;

		if( this.DebugMessage )
			Util.DebugLog( "[Awake] CharacterCtrl" );

		// get the transform of the main camera
		if(Camera.main == null)
		{
			Debug.LogError("null == Camera.main");
			// Returning here also skips the controller, shadow object and ObjectInfo lookups
			// below, which Update and Move depend on.
			return;
		}
		CameraMainTransform = Camera.main.transform;

		// get character controller
		m_CharacterController = gameObject.GetComponentInChildren<CharacterController>( );
		if( null == m_CharacterController )
		{
			Debug.LogError( "[Awake] You must set characterController" );
			return;
		}

		this.shadowObject = null;
		if (UseShadowObject)
		{
			this.shadowObject = gameObject.GetComponentInChildren<ShadowObject>( );
			if (null == this.shadowObject)
			{
				Debug.LogError( "[Awake] You must set shadowObject Script : " + gameObject.name);
				return;
			}
		}

		// Taken from this object itself, not its children; Update dereferences it without a null
		// check, so it must be present.
		m_ObjectInfo = gameObject.GetComponent<ObjectInfo>( );
		if( null == m_ObjectInfo )
		{
			Debug.LogError( "[Awake] You must set m_ObjectInfo Script" );
			return;
		}

		if( this.DebugMessage )
			Util.DebugLog( "]Awake[ CharacterCtrl" );
	}


	// Frame
	void Update( ) 
	{
		if( this.DebugMessage )
			Util.DebugLog( "[FixedUpdate] CharacterCtrl" );

		// Until runtimeObjectData is assigned, nothing moves and gravity is not applied.
		if( null == m_ObjectInfo.runtimeObjectData )
		{
			if( this.DebugMessage )
				Util.DebugLog( "]FixedUpdate[ null == runtimeObjectData" );
			return;
		}

		// One routine runs per frame; only eNone applies gravity alone, and a mode outside these
		// branches does nothing.
		var eType = m_ObjectInfo.runtimeObjectData.targetMode;
		if( eType == MOVE_METHOD.eDirection )
			MoveToDirection( );
		else if( eType == MOVE_METHOD.eDirectionOfTime )
			MoveToDirectionOfTime( );
		else if( eType == MOVE_METHOD.eArrow )
			MoveToArrow( );
		else if( eType == MOVE_METHOD.ePosition )
			MoveToPosition( );
		else if( eType == MOVE_METHOD.eNone )
			Gravity( );
		else if( eType == MOVE_METHOD.eByGuide )
			MoveToGuide( );
		else if( eType == MOVE_METHOD.ePath )
			MoveToPaths( );
		else if( eType == MOVE_METHOD.eWarp )
			MoveToWarp( );
		
		if( this.DebugMessage )
			Util.DebugLog( "]FixedUpdate[ CharacterCtrl" );
	}

	void MoveToArrow()
	{
		if( this.DebugMessage )
			Util.DebugLog( "[MoveToArrow] CharacterCtrl" );

		// check for CameraMainTransform
		if( !CameraMainTransform)
		{
			Debug.LogError("null == CameraMainTransform");
			return;
		}

		// forward vector relative to the camera along the x-z plane   
		Vector3 forward = CameraMainTransform.forward;
		forward.y = 0;

		// right vector relative to the camera always orthogonal to the forward vector
		Vector3 right = CameraMainTransform.right;
	    right.y = 0;
	
		Vector3 TargetDirection = Vector3.zero;
		{
			// Only x, y and z of targetDirection are used, and Move normalizes the offset again,
			// so its length sets only the direction: (1,0,1) with speed 4 and deltaTime 0.02 gives
			// (0.08,0,0.08), and Move then steps 0.08 along (0.707,0,0.707) before terrain
			// scaling.
			TargetDirection.x = m_ObjectInfo.runtimeObjectData.targetDirection.x * m_ObjectInfo.runtimeObjectData.tObject.speed * Time.deltaTime;
			TargetDirection.y = m_ObjectInfo.runtimeObjectData.targetDirection.y * m_ObjectInfo.runtimeObjectData.tObject.speed * Time.deltaTime;
			TargetDirection.z = m_ObjectInfo.runtimeObjectData.targetDirection.z * m_ObjectInfo.runtimeObjectData.tObject.speed * Time.deltaTime;
			TargetDirection = TargetDirection + transform.position;
		}

		Move(TargetDirection);

		if( this.DebugMessage )
			Util.DebugLog( "]MoveToArrow[ CharacterCtrl" );
	}

	void MoveToDirectionOfTime()
	{
		// Counts down by the frame time before moving: 0.05 left at 0.02 per frame moves on two
		// frames, then reaches -0.01 and switches to eNone on the third.
		m_ObjectInfo.runtimeObjectData.m_MoveRemainTime = m_ObjectInfo.runtimeObjectData.m_MoveRemainTime - Time.deltaTime;
		if( m_ObjectInfo.runtimeObjectData.m_MoveRemainTime <= 0.0f )
		{
			m_ObjectInfo.runtimeObjectData.TargetPos = Vector3.zero;
			m_ObjectInfo.runtimeObjectData.targetMode = MOVE_METHOD.eNone;

			return;
		}

		MoveToDirection( );
	}

	void MoveToDirection()
	{
		if( this.DebugMessage )
			Util.DebugLog( "[MoveToDirection] CharacterCtrl" );

		// check for CameraMainTransform
		if( !CameraMainTransform)
		{
			Debug.LogError("null == CameraMainTransform");
			return;
		}
	
		// forward vector relative to the camera along the x-z plane   
		Vector3 forward = CameraMainTransform.forward;
			forward.y = 0;
	
		// right vector relative to the camera always orthogonal to the forward vector
		Vector3 right = CameraMainTransform.right;
	    	right.y = 0;
	
		Vector3 TargetDirection = Vector3.zero;
		{
			// Builds the target point the same way as MoveToArrow; the step length comes from
			// Move, not from the size of targetDirection.
			TargetDirection.x = m_ObjectInfo.runtimeObjectData.targetDirection.x * m_ObjectInfo.runtimeObjectData.tObject.speed * Time.deltaTime;
			TargetDirection.y = m_ObjectInfo.runtimeObjectData.targetDirection.y * m_ObjectInfo.runtimeObjectData.tObject.speed * Time.deltaTime;
			TargetDirection.z = m_ObjectInfo.runtimeObjectData.targetDirection.z * m_ObjectInfo.runtimeObjectData.tObject.speed * Time.deltaTime;
			TargetDirection = TargetDirection + transform.position;
		}

		Move(TargetDirection);

		if( this.DebugMessage )
			Util.DebugLog( "]MoveToDirection[ CharacterCtrl" );
	}

	void MoveToPosition()
	{
		if( this.DebugMessage )
			Util.DebugLog( "[MoveToPosition] CharacterCtrl" );

		var TargetPos = m_ObjectInfo.runtimeObjectData.TargetPos;
		var diretion = (TargetPos - transform.position);
		// Arrival clears the target and returns to eNone, so the next Update runs Gravity instead.
		if (Mathf.Abs(diretion.sqrMagnitude) <= this.MinimumMovement)
			{
			m_ObjectInfo.runtimeObjectData.TargetPos = Vector3.zero;
			m_ObjectInfo.runtimeObjectData.targetMode = MOVE_METHOD.eNone;
		
			return;
		}
		
		// A target at positive x relative to the object faces eLeft; zero or negative x faces
		// eRight.
		if (0 < diretion.x)
		{
			m_ObjectInfo.runtimeObjectData.lookDirection = LookDirections.eLeft;
		}
		else
		{
			m_ObjectInfo.runtimeObjectData.lookDirection = LookDirections.eRight;
		}
	
		// Move steps speed times deltaTime, scaled by the terrain factor, toward TargetPos, so the
		// mode stays ePosition over several frames until the threshold above is met.
		Move(TargetPos);

		if( this.DebugMessage )
			Util.DebugLog( "]MoveToPosition[ CharacterCtrl" );
	}
	
	void MoveToGuide()
	{
		if( this.DebugMessage )
			Util.DebugLog( "[MoveToGuide] CharacterCtrl" );

		AnimationGuider animationGuider = m_ObjectInfo.runtimeObjectData.m_AnimationGuider;
		if( null == animationGuider )
		{
			// Logged even when DebugMessage is off; the mode stays eByGuide.
			Util.DebugLog( "[MoveToGuide] null == animationGuider" );
			return ;
		}

		if (!animationGuider.enabled)
		    return;
		
		// The guider's Position is an offset from its StartPosition. The object moves by the whole
		// remaining difference in one call, with no speed limit or gravity, and the mode is not
		// cleared here.
		Vector3 p = animationGuider.StartPosition + animationGuider.Position;
		// Exact equality skips the controller call when the object already sits on the guided
		// point.
		if (p.Equals(transform.position))
		    return;
		
		Vector3 moveVector = (p - transform.position);
		if( null != m_CharacterController )
			m_ObjectInfo.runtimeObjectData.collisionFlag = m_CharacterController.Move( moveVector );
	
		if( this.DebugMessage )
			Util.DebugLog( "]MoveToGuide[ CharacterCtrl" );
	}
	
	void MoveToPaths()
	{
	}

	void MoveToWarp()
	{
		// 갈 곳이 없다면...( 아직 목표가 정해지지 않았다면... )
		if( m_ObjectInfo.runtimeObjectData.TargetPos == Vector3.zero ) return;

		// The controller moves by the full offset, so colliders can stop it short; either way the
		// target is cleared and the mode ends after this single attempt.
		SetPosition( m_ObjectInfo.runtimeObjectData.TargetPos );

		m_ObjectInfo.runtimeObjectData.TargetPos = Vector3.zero;
		m_ObjectInfo.runtimeObjectData.targetMode = MOVE_METHOD.eNone;
	}

	// Moving
	void Move( Vector3 TargetPoint ) 
	{
		if( this.DebugMessage )
			Util.DebugLog( "[Move] CharacterCtrl" );

		// 디버깅 : 필수 요소 체크
		if( null == m_CharacterController )
		{
			Debug.LogError( "CharacterCtrl requirement CharacterController" );
			return;
		}

		// Only updates verticalSpeed from the previous collision flags; the horizontal step built
		// below does not include it.
		if (USE_GRAVITY.ON == m_ObjectInfo.runtimeObjectData.IsUseGravity)
		    ApplyGravity();

		// 움직임이 없다면..
		if (TargetPoint.magnitude == 0)
		{
			m_ObjectInfo.runtimeObjectData.targetMode = MOVE_METHOD.eNone;
			return;
		}

		var thisPoss = transform.position;
		// Gravity and Y Movement
		Vector3 yMovement = new Vector3( 0.0f, m_ObjectInfo.runtimeObjectData.verticalSpeed, 0.0f );


		// Target Move Direction
		Vector3 TargetDirection = Vector3.zero;

		// Only NPCs and characters (mine and the remote players') get a step. For other object
		// types TargetDirection stays zero, the threshold below ends the mode, and they do not move here.
		if (m_ObjectInfo.runtimeObjectData.tObject.type == OBJECT_TYPE_DEF.OBJECT_TYPE_NPC || m_ObjectInfo.runtimeObjectData.tObject.type == OBJECT_TYPE_DEF.OBJECT_TYPE_CHAR)
		{
            // Unity's normalized returns a zero vector when the target equals the current
            // position, which leaves the step zero so the threshold below ends the mode.
            vLook = (TargetPoint - thisPoss).normalized;
            TargetDirection = vLook * m_ObjectInfo.runtimeObjectData.tObject.speed * Time.deltaTime;

			float zFactor = Util.GetZFactorByTerrainResolution();

			// The rescaling comes after the step is computed, so the z factor changes only the
			// facing class, not the movement: x 0.6 with a factor of 2 becomes min(1, 1.2) = 1.
			vLook.x = vLook.x < 0.0f ? Mathf.Max(-1.0f, vLook.x * zFactor) : Mathf.Min(1.0f, vLook.x * zFactor);
			vLook.z = vLook.z < 0.0f ? Mathf.Max(-1.0f, vLook.z * zFactor) : Mathf.Min(1.0f, vLook.z * zFactor);
			m_ObjectInfo.runtimeObjectData.directionType = MathfEx.DirectionToAngleType(vLook, false);
		}

		//1. 지형의 높낮이를 고려하기 위한 스피드 보정
		//2. 대각선 이동시 전방향 이동을 보정하기 위한 스피드 보정
		float FactorTerrain = Util.GetSpeedFactor( m_ObjectInfo.runtimeObjectData.directionType, false );	

		// 보정된 이동 벡터
		TargetDirection.x = TargetDirection.x * FactorTerrain;
		TargetDirection.y = TargetDirection.y * FactorTerrain;
		TargetDirection.z = TargetDirection.z * FactorTerrain;

		// A step this small counts as no movement: the mode returns to eNone without a controller
		// call, so collisionFlag keeps its previous value.
		if (TargetDirection.magnitude <= 0.00001f)
		{
			m_ObjectInfo.runtimeObjectData.targetMode = MOVE_METHOD.eNone;
			return;
		}

		// Move
		m_ObjectInfo.runtimeObjectData.collisionFlag = m_CharacterController.Move( TargetDirection );		

		if( this.DebugMessage )
		{
				Util.DebugLog( TargetDirection + " " + TargetDirection.magnitude );
		}

		if( this.DebugMessage )
			Util.DebugLog( "]Move[ CharacterCtrl" );
	}

	void SetPosition(Vector3 vPosition)
	{
		if( this.DebugMessage )
			Util.DebugLog( "[SetPosition] CharacterCtrl" );

		// 디버깅 : 필수 요소 체크
		if( null == m_CharacterController )
		{
			Debug.LogError( "CharacterCtrl requirement CharacterController" );
			return;
		}

		// Moves by the full offset in one controller call, so unlike assigning the transform it is
		// blocked by colliders and updates collisionFlag.
		Vector3 TargetDirection = vPosition - transform.position;
		m_ObjectInfo.runtimeObjectData.collisionFlag = m_CharacterController.Move( TargetDirection );

		if( this.DebugMessage )
			Util.DebugLog( "]SetPosition[ CharacterCtrl" );
	}

	/// <summary>
	/// Runs in eNone mode: verticalSpeed is applied as this frame's displacement, so with gravity
	/// off whatever verticalSpeed last held is still applied.
	/// </summary>
	public void Gravity()
	{
		if( null != m_CharacterController )
		{
			if(USE_GRAVITY.ON == m_ObjectInfo.runtimeObjectData.IsUseGravity)
				ApplyGravity();

			m_ObjectInfo.runtimeObjectData.collisionFlag = m_CharacterController.Move(
                new Vector3(0, m_ObjectInfo.runtimeObjectData.verticalSpeed, 0));
		}
	}

	public void ApplyGravity( )
	{
		if( this.DebugMessage )
			Util.DebugLog( "[ApplyGravity] CharacterCtrl" );

		// Apply Gravity
		if( false == IsGround( ) )
		{
			// Not accumulated: a falling object drops a fixed gravity times deltaTime each frame,
			// for example gravity 9.8 at 0.02 s gives -0.196, and ground contact resets it to
			// zero.
			m_ObjectInfo.runtimeObjectData.verticalSpeed = -m_ObjectInfo.runtimeObjectData.gravity * Time.deltaTime;
		}
		else
		{
			m_ObjectInfo.runtimeObjectData.verticalSpeed = 0.0f;
		}

		if( this.DebugMessage )
			Util.DebugLog( "]ApplyGravity[ CharacterCtrl" );
	}

	public bool IsGround()
	{
		if( this.DebugMessage )
			Util.DebugLog( "[IsGround] CharacterCtrl" );

		if( this.DebugMessage )
			Util.DebugLog( "]IsGround[ CharacterCtrl" );

		// Reads the flags from the last controller move, so the result lags by one move and stays
		// unchanged on frames where no move happened.
		return (0 != (m_ObjectInfo.runtimeObjectData.collisionFlag & CollisionFlags.Below));
	}

	// Event
	public void OnTargetPosition(Vector3 targetPos)
	{
		if( this.DebugMessage )
			Util.DebugLog( "[OnTargetPosition] CharacterCtrl" );

		// Only records the request; MoveToPosition acts on it from the next Update.
		m_ObjectInfo.runtimeObjectData.targetMode = MOVE_METHOD.ePosition;
		m_ObjectInfo.runtimeObjectData.TargetPos = targetPos;

		if( this.DebugMessage )
			Util.DebugLog( "]OnTargetPosition[ CharacterCtrl" );
	}	

	// Move To Direction
	public void OnTargetDirection(Vector4 direction)
	{
		if( this.DebugMessage )
			Util.DebugLog( "[OnTargetDirection] CharacterCtrl" );

		m_ObjectInfo.runtimeObjectData.targetMode = MOVE_METHOD.eDirection;
		// The whole Vector4 is stored, though movement reads only its x, y and z.
		m_ObjectInfo.runtimeObjectData.targetDirection = direction;

		if( this.DebugMessage )
			Util.DebugLog( "]OnTargetDirection[ CharacterCtrl" );
	}	
	
	public void OffTargetPosition(Vector3 targetPos)
	{
		if( this.DebugMessage )
			Util.DebugLog( "[OffTargetPosition] CharacterCtrl" );

		m_ObjectInfo.runtimeObjectData.targetMode = MOVE_METHOD.eNone;
		// A zero TargetPos is also what MoveToWarp reads as having no destination.
		m_ObjectInfo.runtimeObjectData.TargetPos = Vector3.zero;

		if( this.DebugMessage )
			Util.DebugLog( "]OffTargetPosition[ CharacterCtrl" );
	}	

	public void OffTargetDirection(Vector3 direction)
	{
		if( this.DebugMessage )
			Util.DebugLog( "[OffTargetDirection] CharacterCtrl" );

		m_ObjectInfo.runtimeObjectData.targetMode = MOVE_METHOD.eNone;
		m_ObjectInfo.runtimeObjectData.targetDirection = Vector4.zero;

		if( this.DebugMessage )
			Util.DebugLog( "]OffTargetDirection[ CharacterCtrl" );
	}		

	private void Release()
	{
		// Drops the cached references when the component is destroyed or the application quits.
		CameraMainTransform			= null;
		m_ObjectInfo			= null;
		m_CharacterController		= null;
        shadowObject = null;
	}
	
	void	OnDestroy()
	{
		Release();
	}
	
	public void OnApplicationQuit()
	{
		Release();
	}
}
