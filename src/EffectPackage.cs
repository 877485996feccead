/*
 * Plays a timed sequence of effect prefabs as one package, optionally looping. Start resolves the
 * owning RuntimeObjectData and starts a coroutine that instantiates every prefab inactive. Update
 * then advances PastTime, activates each element when its scaled start time is reached, places and
 * mirrors it for a left-facing owner, relays pause and speed to its components, and deactivates it
 * at its end time. When every element has ended, the package either rebuilds its objects for
 * another loop or sets bDeleteFlag rather than destroying itself.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class EffectPackage : MonoBehaviour {
    
    public bool UsingLoop;
	public bool DebugMessage;
	public float fLoopUseTime = -1.0f;					// -1 Infinte
	public float fLoopDelayTime		= 0.0f;				// over 0.0f
	public float PastTime			= 0.0f;
	
	public List<EffectElementData>		EffectLayer		= new List<EffectElementData>();
    public bool bDeleteFlag = false;

    /// <summary>
    /// Holds the Time.time at which the first live element started. It stays -1 until then and is
    /// not reset between loops, so fLoopUseTime limits the total time across all loops.
    /// </summary>
    private float PackageStartTime = -1.0f;
    public short Skill_Type = -1;
    public Vector3 Sprite_Pos = Vector3.zero;
    /// <summary>
    /// Number of extra replays allowed. A value of 0 or less leaves looping governed only by
    /// UsingLoop and fLoopUseTime.
    /// </summary>
    private short LoopCount = -1;
    /// <summary>
    /// Multiplier applied to every element's StartTime and EndTime, stored as the reciprocal of the
    /// requested speed.
    /// </summary>
    private float PlayEffectSpeed   = 1.0f;

	[System.NonSerialized]
	public int m_nLinkedDelete = -1;
	private TransformData CurTransData			= new TransformData();
	private TransformData PrevTransData			= new TransformData();
	private TransformData NextTransData			= new TransformData();
	public  List<TransformData> TransformLayer	= new List<TransformData>();
	private int EndCount;

	private bool m_Init;
	/// <summary>
	/// 1 for a right-facing owner and -1 when the owner looks left; SetDirection fixes it once.
	/// </summary>
	private float Direction = 1.0f;
	/// <summary>
	/// Time.time at which the wait between loops began; 0 means the wait has not started yet.
	/// </summary>
	private float fStartLoopTime;
	private int CurLoopCount;
	public RuntimeObjectData m_ParentRuntimeObjectData;

	private bool PauseEffect;
	private float m_StartPauseTime;
	private float m_PauseDelayTime;
	private bool m_bParentSameLayer = false;
	/// <summary>
	/// False while CreateEffectObject is building the element objects; Update does nothing until it
	/// is true.
	/// </summary>
	private bool m_StartEffectProcess = false;

	public bool bParentSameLayer
	{
		get { return m_bParentSameLayer; }
		set { m_bParentSameLayer = value; }
	}

	public void SetLoopCount( short Count )
	{
		LoopCount = Count;
	}

	public void SetEffectPause( float PauseDelayTime )
	{
		// Starts a timed pause that PauseDelayProcess lifts once PauseDelayTime seconds of
		// Time.time have passed; zero or negative durations are ignored.
		if( PauseDelayTime <= 0.0f )
			return;

		PauseEffect		= true;
		m_StartPauseTime = Time.time;
		m_PauseDelayTime = PauseDelayTime;
	}

	private void PauseDelayProcess()
	{
		// Runs at the start of each Update. The timer uses Time.time, so it keeps running while
		// PastTime is frozen.
		if( PauseEffect && ( Time.time - m_StartPauseTime ) > m_PauseDelayTime )
			PauseEffect = false;
	}

	public void SetParentRuntimeObjectData( RuntimeObjectData ParentRuntimeObjectData )
	{
		m_ParentRuntimeObjectData = ParentRuntimeObjectData;
	}

	public void SetPlayEffectSpeed( float Speed )
	{
		// Stores the reciprocal so a larger speed shortens the timeline. Speed 2 gives 0.5, so an
		// element with StartTime 1 and EndTime 3 shows from PastTime 0.5 to 1.5. A zero or
		// negative speed falls back to 1.
		if( Speed <= 0.0f )
			PlayEffectSpeed = 1.0f;
		else
			PlayEffectSpeed = ( 1.0f / (float)Speed );
	}

	public void SetPause( bool IsPause )
	{
		// Sets the flag directly with no timer. PauseDelayProcess still compares against the last
		// SetEffectPause timer, so a pause set here is cleared on the next Update once that
		// earlier span has passed.
		PauseEffect = IsPause;
	}

	private void InitTransformData( TransformData Data )
	{
		Data.StartTime					= 0.0f;
		Data.Translation				= Vector3.zero;
		Data.Rotation					= Vector3.zero;
		Data.Scaling					= Vector3.one;
	}
	
	private void CopyTransformData( TransformData DstData, TransformData SrcData )
	{
		DstData.StartTime				= SrcData.StartTime;
		DstData.Translation				= SrcData.Translation;
		DstData.Rotation				= SrcData.Rotation;
		DstData.Scaling					= SrcData.Scaling;
	}
	
	private void Awake()
	{
	
	}
	
	void Start()
	{
		// With no elements the coroutine never starts, so Update stays idle and the package never
		// sets bDeleteFlag.
		if( EffectLayer.Count == 0 )
		{
			if( DebugMessage )
				Debug.LogError("EffectLayer.Count == 0");

			return;
		}

		// A package placed under a child named LinkedEffectList or LinkedBulletList belongs to
		// that child's parent, so the owner's RuntimeObjectData is read there and not from the
		// direct parent.
		if( gameObject.transform.parent != null )
		{
			GameObject parent = gameObject.transform.parent.gameObject;
			if( parent.name.CompareTo( "LinkedEffectList" ) == 0 || parent.name.CompareTo( "LinkedBulletList" ) == 0 )
				m_ParentRuntimeObjectData = parent.transform.parent.GetComponent<RuntimeObjectData>();
			else
				m_ParentRuntimeObjectData = parent.GetComponent<RuntimeObjectData>();
		}

		InitTransformData( PrevTransData );
		InitTransformData( NextTransData );
		InitTransformData( CurTransData );
		CreateInitEffectObject();
	}
	
	/// <summary>
	/// Destroys the instantiated objects before a loop restart so CreateInitEffectObject can build
	/// fresh ones from the prefabs.
	/// </summary>
	private void ReleaseInitEffectObject()
	{
		foreach( EffectElementData data in EffectLayer )
		{
			if( data.EffectObject != null )
			{
				Destroy( data.EffectObject );
				data.EffectObject = null;
			}
		}
	}
	
	private void CreateInitEffectObject()
	{
		m_StartEffectProcess = false;

		// StartCoroutine runs the body up to its first yield at once, so every object exists and
		// m_StartEffectProcess is true before this call returns.
		StartCoroutine( CreateEffectObject() );
	}

	private IEnumerator CreateEffectObject()
	{
		foreach( EffectElementData data in EffectLayer )
		{
			if( data == null && DebugMessage )
				Debug.LogError( "data == null" );
			
			// An element without a prefab keeps a null EffectObject, which Update counts as
			// already ended.
			if( data.EffectPrefab == null )
			{
				if( DebugMessage )
					Debug.LogError("data.EffectPrefab == null");
				continue;
			}
			
			// Instantiated at the origin; the real placement happens in Update when the element
			// activates.
			data.EffectObject = Instantiate( data.EffectPrefab, Vector3.zero, Quaternion.identity ) as GameObject;

			if( Skill_Type == 5 )
			{
				data.EffectObject.transform.position = Sprite_Pos;
			}

			if( data.EffectObject == null )
			{
				if( DebugMessage )
					Debug.LogError("data.EffectObject == null");
				continue;
			}
			
			if( m_bParentSameLayer )
				Util.ModifyChildLayer( data.EffectObject, gameObject.layer );

			
			// Kept inactive until Update reaches the element's scaled StartTime.
			data.EffectObject.SetActiveRecursively( false );
			
			InitTransformData( data.CurTransformData );
		}

		m_StartEffectProcess = true;

		yield return new WaitForEndOfFrame();
	}

	void OnDestroy()
	{
		// OnApplicationQuit calls this method and Unity can call it again on destruction; clearing
		// EffectLayer to null makes a second call skip the element loop. Only objects whose prefab
		// is set are destroyed.
		if( EffectLayer != null )
		{
			foreach( EffectElementData i in EffectLayer )
			{
				if( i.EffectPrefab != null )
				{
					DestroyImmediate( i.EffectObject );
					i.EffectObject = null;
					i.CurTransformData = null;
				}
			}
			
			EffectLayer.Clear();
			EffectLayer = null;
		}

		PastTime			= 0.0f;
		CurTransData		= null;
		PrevTransData		= null;
		NextTransData		= null;
		m_ParentRuntimeObjectData = null;
		TransformLayer.Clear();
	}

	void OnApplicationQuit()
	{
		OnDestroy();
	}

	private bool UpDateTransform()
	{
		return false;
	}
	
	/// <summary>
	/// Places a newly activated element relative to the owner. StartPos and ScaleFactor are
	/// multiplied component by component by this package's localScale; for example, StartPos
	/// (1,2,0) with scale (2,2,2) gives an offset of (2,4,0). The rotation is the package's Euler
	/// angles plus AddRotateAngle, with the z angle negated when Direction is negative.
	/// </summary>
	private void InitEffectTransform( EffectElementData data )
	{
		Vector3 StartPos	= data.StartPos;
		StartPos.x *= gameObject.transform.localScale.x;
		StartPos.y *= gameObject.transform.localScale.y;
		StartPos.z *= gameObject.transform.localScale.z;

		GameObject parent		= gameObject;
		Vector3 ParentPos		= gameObject.transform.position;
		Vector3 ParentRotation	= gameObject.transform.eulerAngles;

		if( gameObject.transform.parent != null )
		{
			GameObject grandFather = gameObject.transform.parent.gameObject;
			if( grandFather.name.CompareTo( "LinkedEffectList" ) == 0 || grandFather.name.CompareTo( "LinkedBulletList" ) == 0 )
			{
				if( grandFather.transform.parent != null )
				{
					parent = grandFather.transform.parent.gameObject;
					ParentPos += parent.transform.position;
				}
			}
		}

		data.EffectObject.transform.position		= parent.transform.position + StartPos;

		Vector3 AddRotation							= data.AddRotateAngle;
		if( Direction < 0.0f )
			AddRotation.z = -AddRotation.z;

        data.EffectObject.transform.localRotation = Quaternion.Euler(ParentRotation + AddRotation);

		StartPos									= data.ScaleFactor;
		StartPos.x *= gameObject.transform.localScale.x;
		StartPos.y *= gameObject.transform.localScale.y;
		StartPos.z *= gameObject.transform.localScale.z;
		data.EffectObject.transform.localScale		= StartPos;
	}

	private void SetDirection()
	{
		// The body runs once per component, on the first Update after the objects exist. Direction
		// stays 1 when the package has no parent and is not recomputed on later loops.
		if( m_Init == true )
			return;

		if( m_Init == false )
		{
			if( this.gameObject.transform.parent != null )
			{
				Direction = 1.0f;
                if( m_ParentRuntimeObjectData != null &&  m_ParentRuntimeObjectData.lookDirection == LookDirections.eLeft )
					Direction = -1.0f;
			}
			
			m_Init = true;
		}
	}

	/// <summary>
	/// Mirrors across x for a left-facing owner, so (1,2,3) becomes (-1,2,3); for a right-facing
	/// owner the input is returned unchanged.
	/// </summary>
	private Vector3 ProcessNagativeVector( Vector3 data )
	{
		if( Direction >= 0.0f )
			return data;

		data.x *= Direction;
		return data;
	}

	/// <summary>
	/// For a left-facing owner, turns every ParticleSystem on the object and its descendants 180
	/// degrees about local y so it emits the other way.
	/// </summary>
	private void ProcessNagativeParticle( GameObject effectObject )
	{
		if( Direction >= 0.0f )
			return;

		ParticleSystem[] ParticleLayer = effectObject.transform.GetComponentsInChildren<ParticleSystem>();
		foreach( ParticleSystem particle in ParticleLayer )
			particle.transform.localEulerAngles += new Vector3(0.0f, 180.0f, 0.0f);
	}

	/// <summary>
	/// Applies PlayEffectSpeed once at activation and recurses through all children.
	/// PackedSpriteAdd frame ranges are scaled and truncated (StartFrame 10 at 0.5 becomes 5),
	/// DarkMapControl time scale and Animation state speeds are set to the same factor, and the
	/// package's Skill_Type is passed on.
	/// </summary>
	private void EffectAniSpeed( GameObject EffectObject, float AniSpeed )
	{
		if( EffectObject == null && AniSpeed == 0.0f )
			return;

		// 스킬에 의해 생성된 APG에 UV 애니메이션 스피드 입력.
		PackedSpriteAdd pack = EffectObject.GetComponent<PackedSpriteAdd>();
		if( pack != null )
		{
			pack.Skill_Type = Skill_Type;
			if( pack.FramesColorLayer != null )
			{
				int count = pack.FramesColorLayer.GetLength( 0 );
				if( count > 0 )
				{
					AnimFramesColorData framedata = null;
					for( int start = 0; start < count; ++start )
					{
						framedata = pack.FramesColorLayer[start];
						framedata.StartFrame = (int)(framedata.StartFrame * AniSpeed);
						framedata.EndFrame = (int)(framedata.EndFrame * AniSpeed);
					}
				}
			}
		}

		DarkMapControl darkPackage = EffectObject.GetComponent<DarkMapControl>();
		if( darkPackage != null )
			darkPackage.TimeScale	= AniSpeed;

		if( EffectObject.animation != null )
		{
			foreach( AnimationState anim in EffectObject.animation )
				anim.speed = AniSpeed;
		}

		for( int start = 0; start < EffectObject.transform.GetChildCount(); start ++ )
		{
			Transform child = EffectObject.transform.GetChild( start );
			if( child != null )
				EffectAniSpeed( child.gameObject, AniSpeed );
		}
	}

	/// <summary>
	/// Called every frame for active elements. A speed of 0 freezes DarkMapControl and Animation
	/// playback on the object and all its descendants; a positive speed restores them and resumes
	/// any paused ParticleSystem.
	/// </summary>
	private void EffectPause( GameObject EffectObject, float AniSpeed )
	{
		if( EffectObject == null )
			return;

		DarkMapControl darkPackage = EffectObject.GetComponent<DarkMapControl>();
		if( darkPackage != null )
			darkPackage.TimeScale	= AniSpeed;
		
		if( EffectObject.animation != null )
			foreach( AnimationState anim in EffectObject.animation )
				anim.speed = AniSpeed;

		if( AniSpeed > 0.0f && EffectObject.particleSystem != null && EffectObject.particleSystem.isPaused )
			EffectObject.particleSystem.Play( false );

		for( int start = 0; start < EffectObject.transform.GetChildCount(); start ++ )
		{
			Transform child = EffectObject.transform.GetChild( start );
			if( child != null )
				EffectPause( child.gameObject, AniSpeed );
		}
	}

	void Update () {
		if( m_StartEffectProcess == false )
			return;
		
		PauseDelayProcess();

		// PastTime drives every element's schedule and advances only while the package is not
		// paused. The loop limits below use Time.time and keep counting during a pause.
		float DeltaPastTime = 0.0f;
		if( PauseEffect != true )
			DeltaPastTime = Time.deltaTime;

		PastTime += DeltaPastTime;

		EndCount			= 0;

		SetDirection();

		// Once any element has started, a positive fLoopUseTime ends a looping package after that
		// many seconds of Time.time, even in the middle of a loop.
		if( PackageStartTime > 0.0f )
			if( fLoopUseTime > 0.0f )
				if( UsingLoop )
					if( (Time.time - PackageStartTime) >= fLoopUseTime )
					{
						bDeleteFlag = true;
						return;
					}

		// UpDateTransform returns false, so the TransformData offsets further down are not
		// applied.
		bool bModify = UpDateTransform();

		List<EffectElementData> ELEMENT = EffectLayer;
		foreach( EffectElementData i in ELEMENT )
		{
			// Elements that are not yet due are skipped without counting toward EndCount.
			if( (i.StartTime*PlayEffectSpeed) > PastTime )
				continue;

			// A missing object or an inert element counts as ended, so it cannot hold back the
			// loop or deletion check.
			if( i.EffectObject == null || i.InertEffect )
			{
				EndCount++;
				continue;
			}

			// first data
			if( PackageStartTime <= 0.0f )
				PackageStartTime = Time.time;

			// Activation happens once per loop, while the object is still inactive and its scaled
			// EndTime lies ahead. An element whose EndTime is not after its StartTime is never
			// shown.
			if( i.EffectObject.active == false && (i.EndTime*PlayEffectSpeed) > PastTime )
			{
				i.EffectObject.SetActiveRecursively( true );
				InitEffectTransform( i );
				EffectAniSpeed( i.EffectObject, PlayEffectSpeed );

				if( PauseEffect )
				{
					// Only the direct children of the new object are checked here.
					for( int start = 0; start < i.EffectObject.transform.childCount; ++start )
					{
						Transform transform = i.EffectObject.transform.GetChild( start );
						if( transform.particleSystem != null )
						    transform.particleSystem.Pause();
					}
				}

				// Component lists are cached at activation so later frames can push the pause flag
				// without searching again.
				i.pDarkMapControl			= i.EffectObject.GetComponentsInChildren<DarkMapControl>();
				i.pPackedSpriteAdd			= i.EffectObject.GetComponentsInChildren<PackedSpriteAdd>();
				i.pEffectBillBoard			= i.EffectObject.GetComponentsInChildren<EffectBillBoard>();
				i.pEffectUVAnimation		= i.EffectObject.GetComponentsInChildren<EffectUVAnimation>();

				GameObject parent			= gameObject;
				Vector3 ParentPos			= gameObject.transform.position;
				if( gameObject.transform.parent != null )
				{
					GameObject grandFather	= gameObject.transform.parent.gameObject;
					if( grandFather.name.CompareTo( "LinkedEffectList" ) == 0 || grandFather.name.CompareTo( "LinkedBulletList" ) == 0 )
					{
						if( grandFather.transform.parent != null )
						{
							parent = grandFather.transform.parent.gameObject;
							ParentPos = parent.transform.position;
						}
					}
				}

				// With no attach point, the element is either detached into world space at the
				// owner's position plus the mirrored StartPos, or parented to the owner with its
				// local position mirrored.
				if( (int)i.AttachType == (int)AttachPointManager.eAttachPointType.None )
				{
					if( i.AttachToPoint == false )
					{
						i.EffectObject.transform.parent			= null;
                        i.EffectObject.transform.position		= ParentPos + ProcessNagativeVector( i.StartPos );
						ProcessNagativeParticle( i.EffectObject );
					}else
					{
						i.EffectObject.transform.parent			= parent.transform;
						i.EffectObject.transform.localPosition	= ProcessNagativeVector( i.EffectObject.transform.localPosition );
						ProcessNagativeParticle( i.EffectObject );
					}
				}else
				{
					Transform SelectAttach	= null;

					// Dummy_Weapon_End falls back to Weapon_R_End01 when the owner has no such
					// point. If neither is found, the element keeps the placement from
					// InitEffectTransform.
					if( i.AttachType == AttachPointManager.eAttachPointType.Dummy_Weapon_End )
					{
						SelectAttach = AttachPointManager.instance.GetAttachPointTransform( parent.transform, i.AttachType );
						if( SelectAttach == null )
							SelectAttach = AttachPointManager.instance.GetAttachPointTransform( parent.transform, AttachPointManager.eAttachPointType.Weapon_R_End01 );
					}else
						SelectAttach = AttachPointManager.instance.GetAttachPointTransform( parent.transform, i.AttachType );

					if( i.AttachToPoint == false )
					{
						if( SelectAttach != null )
						{
							i.EffectObject.transform.localScale.Scale( SelectAttach.localScale );
							i.EffectObject.transform.position		= SelectAttach.position + ProcessNagativeVector( i.StartPos );
							ProcessNagativeParticle( i.EffectObject );
						}
					}else
					{
						if( SelectAttach != null )
						{
							Vector3 scale = i.EffectObject.transform.localScale;

					        // 부모값이 계속 movePos 였을 때 회전시 엉키는 현상이 있어
					        // local로 잡아서 회전을 먹이도록 바꾼다.
					        if( Direction <= 0.0f ) // 왼쪽	
					        {
						        Vector3 vecAngle =  i.AddRotateAngle;
						        i.EffectObject.transform.localEulerAngles = vecAngle;
					        }

							i.EffectObject.transform.parent = SelectAttach;
							
							// For a left-facing owner the x scale is negated once more. When x is
							// above 1 it is first divided by the attach point's world scale with x
							// negated, so an x scale of 2 under a lossy x of 2 becomes -1 and then
							// 1.
							if( Direction <= 0.0f )
							{
								if( scale.x > 1.0f )
								{
									scale.x /= SelectAttach.lossyScale.x*(-1);
									scale.y /= SelectAttach.lossyScale.y;
									scale.z /= SelectAttach.lossyScale.z;
								}

								scale.x = scale.x * (-1); // 어태치쪽에서 이펙트 프리팹을 뒤집어버리기때문에 한 번더 뒤집어 준다.
								i.EffectObject.transform.localScale = scale;
							}

							i.EffectObject.transform.localScale.Scale( SelectAttach.localScale );
					        // InitEffectTransform placed the object at the owner's position plus
					        // the scaled StartPos. Adding the attach point's offset from the owner
					        // moves it to the attach point plus that StartPos.
					        i.EffectObject.transform.position		+= SelectAttach.position - parent.transform.position;
							i.EffectObject.transform.localPosition	= ProcessNagativeVector( i.EffectObject.transform.localPosition );
							ProcessNagativeParticle( i.EffectObject );
						}
					}
				}

                // The final scale is mirrored on x for a left-facing owner and kept in NScale,
                // which is written back every frame below.
                if( Direction <= 0.0f )
                {
                    Vector3 scale = i.EffectObject.transform.localScale;
                    i.EffectObject.transform.localScale = ProcessNagativeVector(scale);
                }
                		
				i.NScale		= i.EffectObject.transform.localScale;
			}else 
			if( i.EffectObject.active == true )
			{
				// Runs every frame for already active elements, so pause changes reach objects
				// already on screen.
				if( PauseEffect )
					EffectPause( i.EffectObject, 0.0f );
				else
					EffectPause( i.EffectObject, PlayEffectSpeed );

				if( i.pDarkMapControl != null )
				{
					foreach( DarkMapControl CHECK in i.pDarkMapControl )
						CHECK.PauseEffect = PauseEffect;
				}

				if( i.pPackedSpriteAdd != null )
				{
					foreach( PackedSpriteAdd CHECK in i.pPackedSpriteAdd )
						CHECK.PauseEffect = PauseEffect;
				}

				if( i.pEffectBillBoard != null )
				{
					foreach( EffectBillBoard CHECK in i.pEffectBillBoard )
						CHECK.PauseEffect = PauseEffect;
				}

				if( i.pEffectUVAnimation != null )
				{
					foreach( EffectUVAnimation CHECK in i.pEffectUVAnimation )
						CHECK.PauseEffect = PauseEffect;
				}
			}
			
			if( i.EffectObject != null )
			{
				// Reapplying NScale each frame discards any scale change made to the object
				// elsewhere.
				i.EffectObject.transform.localScale = i.NScale;

				// 매 프레임 마다 원하는 위치, 방향으로 변화시킨다.
				if( bModify == true )
				{
					i.EffectObject.transform.localScale.Scale( CurTransData.Scaling - i.CurTransformData.Scaling );
					i.EffectObject.transform.eulerAngles += CurTransData.Rotation - i.CurTransformData.Rotation ;
					
					i.EffectObject.transform.position += CurTransData.Translation - i.CurTransformData.Translation;
					
					CopyTransformData( i.CurTransformData, CurTransData );
				}
			}
			
			// This test passes on every frame after the end time, so a finished element is counted
			// again each frame. That lets EndCount reach the element count once all elements have
			// finished.
			if( (i.EndTime*PlayEffectSpeed) <= PastTime )
			{
				i.EffectObject.SetActiveRecursively( false );
				EndCount++;
			}

            // With Skill_Type 5, the object's x and z are pinned to Sprite_Pos each frame while
            // its y is kept.
            if (Skill_Type == 5)
            {
                i.EffectObject.transform.position = new Vector3(
                   Sprite_Pos.x,
                   i.EffectObject.transform.position.y,
                   Sprite_Pos.z);
            }
		}
		
		// Reached when all elements have ended or were skipped. With fLoopDelayTime 0 and
		// LoopCount 2, the first two finishes raise CurLoopCount to 1 and 2 and replay; on the
		// third, CurLoopCount is 2, UsingLoop turns off and the package is flagged. With a
		// positive delay this check also runs on each waiting frame, so those frames add to
		// CurLoopCount as well.
		if( EndCount == EffectLayer.Count )
		{
			if( LoopCount > 0 && UsingLoop )
			{
				if( CurLoopCount >= LoopCount )
					UsingLoop = false;

				CurLoopCount++;
			}

			if( UsingLoop == true )
			{
				float CurTime = Time.time;
				// Marks when the wait began; resetting it to 0 on restart arms the next wait.
				if( fStartLoopTime == 0f )
					fStartLoopTime = CurTime;
				
				if( (CurTime - fStartLoopTime) >= fLoopDelayTime )
				{
					// A restart rewinds PastTime and rebuilds every element object from its
					// prefab. Direction and PackageStartTime keep their first values.
					fStartLoopTime	= 0.0f;
					EndCount		= 0;
					PastTime		= 0.0f;
					bModify			= false;

					InitTransformData( PrevTransData );
					InitTransformData( NextTransData );
					InitTransformData( CurTransData );
					ReleaseInitEffectObject();
					CreateInitEffectObject();
				}
			}
			else
			{
				if ( ClientGameDefine.instance.UseToolMode == true) // 이펙트 수정모드
				{

					bDeleteFlag = true;
				}
				else
				{
					bDeleteFlag = true;
				}
			}
		}
	}
}

/// <summary>
/// Settings for one element of the package's timeline, plus the runtime object and the component
/// caches that Update fills in. StartTime and EndTime are in PastTime seconds before
/// PlayEffectSpeed scaling.
/// </summary>
[System.Serializable]
public class EffectElementData
{
    public EffectElementData()
    {
    }

    ~EffectElementData()
    {
        EffectPrefab            = null;
        EffectObject            = null;
        CurTransformData        = null;
    }

    public GameObject EffectPrefab;
    public float StartTime              = 1.0f;
    [HideInInspector]
    public GameObject EffectObject;
    public float EndTime                = 0.0f;
    public Vector3 StartPos             = Vector3.one;
    public Vector3 AddRotateAngle       = Vector3.zero;
    public Vector3 ScaleFactor          = Vector3.one;
    public AttachPointManager.eAttachPointType AttachType = AttachPointManager.eAttachPointType.None;
    public bool AttachToPoint           = false;
    public bool InertEffect             = false;

    /// <summary>
    /// Scale captured when the element is activated and reapplied every frame.
    /// </summary>
    private Vector3 ScaleVector			= Vector3.one;
    public Vector3 NScale
    {
        get { return ScaleVector; }
        set { ScaleVector = value; }
    }

    /// <summary>
    /// Last package-level transform applied to this element; Update applies only the change from
    /// it.
    /// </summary>
    public TransformData CurTransformData            = new TransformData();

    public DarkMapControl[] pDarkMapControl		= null;
    public PackedSpriteAdd[] pPackedSpriteAdd	= null;
    public EffectBillBoard[] pEffectBillBoard	= null;
    public EffectUVAnimation[] pEffectUVAnimation = null;
}

[System.Serializable]
public class TransformData
{
    public float StartTime				= 0.0f;
    public Vector3 Translation			= Vector3.zero;
    public Vector3 Rotation				= Vector3.zero;
    public Vector3 Scaling				= Vector3.one;
}


/// <summary>
/// Serializable record of one playing sound; Init returns every field to its declared default.
/// </summary>
[System.Serializable]
public class CActiveSoundData
{
	public CActiveSoundData()
	{
	}

	public void Init()
	{
		m_SoundCountID				= 0;
		m_StartTime					= 0.0f;
		m_TemplateData				= null;
		m_DelayTime					= 0.0f;
		m_bIsLoop					= false;
		m_fLoopTime					= 0.0f;
		m_LinkedParent				= null;
		m_CurrentPlayer				= null;
		m_LinkedSoundPlayer			= null;
		bIsActiveEffect				= false;
	}

	public int m_SoundCountID		= 0;
	public float m_StartTime		= 0.0f;
	public Sound_BaseData m_TemplateData = null;
	public float m_DelayTime		= 0.0f;
	public bool m_bIsLoop			= false;
	public float m_fLoopTime		= 0.0f;
	public GameObject m_CurrentPlayer = null;
	public GameObject m_LinkedParent = null;
	public SoundPlayer m_LinkedSoundPlayer = null;
	public bool bIsActiveEffect		= false;
}

[System.Serializable]
public class CActiveEffectData
{
    public CActiveEffectData()
    {
    }

    /// <summary>
    /// Resets the tracking fields for reuse; m_Pos, m_Rot, m_Scale, m_fScaleTime and m_fLoopDelTime
    /// keep their current values.
    /// </summary>
    public void Init()
    {
        m_EffectCountID             = 0;
        m_StartTime					= 0.0f;
        m_TemplateData				= null;
        m_EffectData				= null;
		m_ActiveEffectData			= null;
		m_LinkedEffectData			= null;
		m_LinkedParent				= null;
        m_DelayTime                 = 0.0f;
        m_bIsLoop					= false;
        m_fLoopTime					= 0.0f;
        LoopCount                   = -1;
        m_EffectSpeed               = 1.0f;
		m_nLinkedDelete				= -1;
        bIsActiveEffect             = false;

        m_AttachType				= AttachPointManager.eAttachPointType.None;
    }

	/// <summary>
	/// Records the template, the linked object and its parent, and stamps m_StartTime with
	/// Time.time. SetActiveEffect reads m_TemplateData when the instance carries an EffectPackage,
	/// so this call must come first.
	/// </summary>
	public void SetLinkedEffectData( Effect_BaseData TemplateData, GameObject ActiveEffectData, GameObject pParent )
	{
		m_TemplateData				= TemplateData;
		m_LinkedEffectData			= ActiveEffectData;

		m_LinkedParent				= pParent;
		m_StartTime					= Time.time;
	}

	public void SetActiveEffect( GameObject InsData, AttachPointManager.eAttachPointType AttachType )
	{
		if( InsData == null )
			return;

		m_ActiveEffectData			= InsData;
		EffectPackage InsPackage	= InsData.GetComponent<EffectPackage>();
		if( InsPackage != null )
		{
			m_EffectData			= InsPackage;
			if( m_EffectData != null )
			{
				m_EffectData.m_nLinkedDelete = m_nLinkedDelete;

				// A custom m_EffectSpeed is used only when it is neither 1 nor 0 and the template
				// speed is 1. For example, m_EffectSpeed 2 with template speed 1 passes 2, giving
				// PlayEffectSpeed 0.5, while a template speed of 1.5 is used whatever
				// m_EffectSpeed holds.
				if( m_EffectSpeed != 1.0f && m_EffectSpeed != 0.0f && m_TemplateData.float_EffectPlaySpeed == 1.0f )
					m_EffectData.SetPlayEffectSpeed( m_EffectSpeed );
				else
					m_EffectData.SetPlayEffectSpeed( m_TemplateData.float_EffectPlaySpeed );

				// A non-None AttachType overrides every element's own attach setting.
				if( AttachType != AttachPointManager.eAttachPointType.None && m_EffectData.EffectLayer != null )
				{
					foreach( EffectElementData data in m_EffectData.EffectLayer )
						data.AttachType = AttachType;
				}
			}
		}

		// The instance is parented under the linked parent only after the package has been
		// configured.
		if( m_LinkedParent != null )
			m_ActiveEffectData.transform.parent = m_LinkedParent.transform;
	}
	
	public short LoopCount                          = -1;
    public float m_fScaleTime                       = 1.0f;
	public int   m_nLinkedDelete					= -1;
    public Vector3 m_Pos							= Vector3.zero;
	public Quaternion m_Rot							= Quaternion.identity;
	public Vector3 m_Scale							= Vector3.one;
	public float m_EffectSpeed						= 1.0f;
    
    public int m_EffectCountID                      = 0;
    public float m_StartTime                        = 0.0f;
    public Effect_BaseData m_TemplateData           = null;
    public EffectPackage m_EffectData               = null;
    public GameObject m_ActiveEffectData            = null;
    public GameObject m_LinkedEffectData            = null;
    public GameObject m_LinkedParent                = null;
    public float m_DelayTime                        = 0.0f;
    public bool m_bIsLoop                           = false;
    public float m_fLoopTime                        = 0.0f;
    public float m_fLoopDelTime						= 0.0f;
    public bool bIsActiveEffect                     = false;

	public AttachPointManager.eAttachPointType m_AttachType = AttachPointManager.eAttachPointType.None;
}
