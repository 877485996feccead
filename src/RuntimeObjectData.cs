/*
 * Per-character Unity component that holds the movement, facing and posture state of a linked
 * TObject and derives gravity and collision bounds from that state. SetTObject links the TObject
 * and reruns Initialize, which caches sibling components and builds stand and down bounds from the
 * collider and the template's Collider_Down. Each Update first copies direction, facing and
 * position into the TObject and updates it, then runs the buff manager, the attack process and the
 * client FSM in that order. For the local player in a dungeon outside tutorials, it also refills
 * the HP and MP potion hot keys every three seconds.
 */
using UnityEngine;

public enum DAMAGEFORCE_TYPE
{
    NOT_USE = 0,
    DASH_NORMAL,
    ONEPOINTALL,
};

public class RuntimeObjectData : MonoBehaviour 
{
#region Private Field
    // tObject의 Mode를 명확하게 하기 위함
    [SerializeField]
    private MOVE_TYPE MoveType = MOVE_TYPE.Walk;

    [SerializeField]
    private float RunModeGravity = 9.8f;
    
    [SerializeField]
    private float m_JumpModeGravity = 30.0f;

    [SerializeField]
    private float WalkModeGravity = 9.8f;

    [SerializeField]
    private float VerticalSpeed;

    [SerializeField]
    private MOVE_METHOD TargetMode;

    [SerializeField]
    public Vector3 TargetPos = Vector3.zero;

    [SerializeField]
    private AngleType DirectionType = AngleType.eNone;

    [SerializeField]
    private Vector3 TargetDirection = Vector3.zero;

    [SerializeField]
    private LookDirections LookDirection = LookDirections.eRight;
    [SerializeField]
    private LookDirections m_CacheLookDirection = LookDirections.eRight;
    
    [SerializeField]
    private CollisionFlags CollisionFlag = CollisionFlags.CollidedBelow;

    [SerializeField]
    private POSTURE_TYPE m_Posture = POSTURE_TYPE.NOT_USE;
#endregion

    private TObject m_TObject;

    /// <summary>
    /// Time.time of the last potion hot-key refill; Initialize resets it, which restarts the
    /// three-second wait.
    /// </summary>
    private float Check_Time;

#region Public Field
    public bool m_bAIDebugMessage = false;

    // 맵 상의 유닛의 최대&최소 거리
    public float Move_Limite_Area = 64.0f;

    public float Collider_Down = 0.0f;

    public bool m_RenderBounds = false;

    public GameObject pShadowObject = null;
    public CharacterBase m_pLinkCharacterBase = null;

    [SerializeField]
    private Bounds m_StandBounds;

    [SerializeField]
    private Bounds m_DownBounds;

    [SerializeField]
    public Bounds m_AttackBounds;
    public bool m_RenderAttackBounds = false;

    public AnimationController m_AnimationCtrl = null;
    public ClientFsmManager m_ClientFsmManager = null;
    public AttackProcess m_AttackProcess = null;
    public CharacterController m_CharacterController = null;
    public BoxCollider m_BoxCollider = null;
    public AnimationGuider m_AnimationGuider = null;

    public ITweenShake m_CharacterShake = null;

    public USE_GRAVITY IsUseGravity = USE_GRAVITY.ON;

    // 각종 버프
    public BuffManager m_BuffManager = null ;

    // Objcet에 연결된 Effect 리스트
    public GameObject m_LinkedEffectList = null ;       
    // Object에 연결된 Bullet 리스트
    public GameObject m_LinkedBulletList = null ;

    public bool m_ReservationDie = false ;
    
    public float m_HitStartPosY;

    public DAMAGEFORCE_TYPE m_DamageForceType = DAMAGEFORCE_TYPE.NOT_USE;

    public HotKeySlot m_HotKeySlotOfAttack = null ;

    public float    m_MoveRemainTime = -1.0f;
#endregion

#region Property
    public TObject tObject
    {
        get { return m_TObject; }
        set { m_TObject = value; }
    }

    public MOVE_TYPE moveType
    {
        get { return MoveType; }
        set { MoveType = value; }
    }
    
    public float runModeGravity
    {
        get { return RunModeGravity; }
        set { RunModeGravity = value; }
    }

    public float jumpModeGravity
    {
        get { return m_JumpModeGravity; }
        set { m_JumpModeGravity = value; }
    }
    
    public float walkModegravity
    {
        get { return WalkModeGravity; }
        set { WalkModeGravity = value; }
    }

    /// <summary>
    /// Fly posture takes precedence over move type: a flying, dashing character uses jump gravity
    /// (30 by default). Otherwise Dash uses run gravity and every other move type uses walk
    /// gravity.
    /// </summary>
    public float gravity
    {
        get
        {
            if( Posture == POSTURE_TYPE.Fly )
                return m_JumpModeGravity;
            
            if( moveType == MOVE_TYPE.Dash ) 
                return RunModeGravity;
            
            return WalkModeGravity;
        }        
    }

    public float verticalSpeed
    {
        get { return VerticalSpeed; }
        set { VerticalSpeed = value; }
    }

    public MOVE_METHOD targetMode
    {
        get { return TargetMode; }
        // Setting eNone also resets directionType, so Update writes eNone into tObject.ay on the
        // next frame.
        set 
        {
            if( value == MOVE_METHOD.eNone )
                directionType = AngleType.eNone;

            TargetMode = value; 
        }
    }

    public AngleType directionType
    {
        get { return DirectionType; }
        set { DirectionType = value; }
    }

    public Vector3 targetDirection
    {
        get { return TargetDirection; }
        set { TargetDirection = value; }
    }

    public LookDirections lookDirection
    {
        get { return LookDirection; }
        set { LookDirection = value; }
    }

    public LookDirections CacheLookDirection
    {
        get { return m_CacheLookDirection; }
        set { m_CacheLookDirection = value; }
    }

    public CollisionFlags collisionFlag
    {
        get { return CollisionFlag; }
        set { CollisionFlag = value; }
    }

    public POSTURE_TYPE Posture
    {
        get { return m_Posture; }
        set { m_Posture = value; }
    }

    /// <summary>
    /// Fly and Down both use the down bounds; every other posture uses the stand bounds.
    /// </summary>
    public Bounds bounds
    {
        get
        {
            if( m_Posture == POSTURE_TYPE.Fly || m_Posture == POSTURE_TYPE.Down )
                return m_DownBounds ;
            
            return m_StandBounds ;
        }
    }
#endregion

    void Awake()
    {
        Initialize();
    }

    /// <summary>
    /// Runs from Awake and again from each SetTObject. Collider references are always re-read,
    /// while the other component references are filled only when still null, so references assigned
    /// in the inspector are kept.
    /// </summary>
    void Initialize()
    {
        m_CharacterController = gameObject.GetComponent<CharacterController>();
        m_BoxCollider = gameObject.GetComponent<BoxCollider>();
        
        // At Awake no TObject is linked yet, so Collider_Down keeps its current value; SetTObject
        // assigns the object first so this template lookup can run.
        if( m_TObject != null )
        {
            CharacterBaseTemplateData pData = CharacterBaseTemplateManager.instance.GetTemplateData( m_TObject.templateID ) ;
            if( pData != null )
                Collider_Down = pData.float_Collider_Down ;
        }
        

        if( m_CharacterController != null )//CapusleCollider 사용
        {
            // StandBounds
            Vector3 size = Vector3.zero;
            // Stand bounds wrap the capsule: twice the radius on x and z, the full height on y,
            // centered on the controller.
            size.x = m_CharacterController.radius * 2.0f;
            size.y = m_CharacterController.height;
            size.z = m_CharacterController.radius * 2.0f;

            m_StandBounds = new Bounds(m_CharacterController.center, size);

            // DownBounds
            Vector3 c = m_CharacterController.center;
            // 좌,우 시프트양
            float shift = m_CharacterController.height * 0.15f;
            // Down bounds lie flat and are shifted sideways. With height 2, radius 0.5, center
            // (0,1,0) and Collider_Down 0.6, the center becomes (0.3, 0.51, 0) and the size (2.6,
            // 0.6, 1.0), against stand bounds of size (1, 2, 1).
            c.y = Collider_Down * 0.85f;
            c.x += shift;
            size.x = m_CharacterController.height * 1.3f;
            size.y = Collider_Down;
            size.z = m_CharacterController.radius * 2.0f;
            m_DownBounds = new Bounds(c, size);
        }
        else if( m_BoxCollider != null )//BoxCollider 사용
        {
            // Box colliders only set stand bounds; the down bounds keep whatever value they had.
            m_StandBounds = new Bounds( m_BoxCollider.center, m_BoxCollider.size ) ;
        }
        // Attack bounds are reset to an empty box at the origin on every initialization.
        m_AttackBounds = new Bounds() ;

        if( m_AnimationCtrl == null )
            m_AnimationCtrl = gameObject.GetComponentInChildren<AnimationController>();

        if( m_ClientFsmManager == null )
            m_ClientFsmManager = gameObject.GetComponent<ClientFsmManager>();
        
        if( m_AttackProcess == null )
            m_AttackProcess = gameObject.GetComponent<AttackProcess>();
        
        if( m_AnimationGuider == null )
            m_AnimationGuider = gameObject.GetComponentInChildren<AnimationGuider>();
            
        if( m_CharacterShake == null )
            m_CharacterShake = gameObject.GetComponentInChildren<ITweenShake>() ;

        if( m_BuffManager == null )
            m_BuffManager = gameObject.GetComponent<BuffManager>() ;
            
        m_ReservationDie = false ;

        // Overrides any inspector value with 64 on each initialization.
        Move_Limite_Area     = 64.0f;
        Check_Time        = Time.time ;
    }

    public void SetTObject( TObject obj )
    {
        // A null argument keeps the previous TObject for the Initialize call below, then logs and
        // stops before the linking steps.
        if( obj != null )
            m_TObject = obj ;
        Initialize() ;

        if( obj == null )
        {
            Debug.LogError( "null == TObject" ) ;
            return ;
        }
        
        m_TObject = obj ;   
        // Gives the TObject a back-reference to this component.
        m_TObject.SetOwnerRuntimeObjectData( this ) ;

        // Only the local player outside tool mode caches the attack button's HotKeySlot; other
        // objects leave m_HotKeySlotOfAttack as it was.
        if( obj.IsMe() && ClientGameDefine.instance.UseToolMode == false )
        {
            GameObject pAttackButton = NGUIMgr.instance.FindUIObject( "AttackButton" ) ;
            if( pAttackButton != null  )
                m_HotKeySlotOfAttack = pAttackButton.GetComponent<HotKeySlot>() ;
        }
    }
    
    // 클라이언트 전용 NPC
    public void BuildClientOnlyNPC( int nID, Mob_BaseData data )
    {
        CNPC pNPC = new CNPC() ;
        
        pNPC.id           = nID;
        pNPC.templateID   = data.int_MobTID ;
        pNPC.mobTemplate  = data ;

        pNPC.hp           = data.int_MaxHp ;   
        pNPC.maxHP        = data.int_MaxHp ;
        
        SetTObject( pNPC ) ;
    }
    
    /// <summary>
    /// Only drops the TObject reference; called from OnDestroy and OnApplicationQuit.
    /// </summary>
    public void Release()
    {
        if( m_TObject != null )
            m_TObject = null ;            
    }
    
    void OnDestroy()
    {
        Release() ;                
    }
    
    void OnApplicationQuit()
    {
        Release() ;                
    }
    
    /// <summary>
    /// Pushes this frame's angle, facing and transform position into the TObject before calling its
    /// Update, so that update never works from the previous frame's values.
    /// </summary>
    public void Update()
    {
        if( tObject != null )
        {
            tObject.ay = (sbyte) ( directionType ) ;
            tObject.dir = (sbyte) ( lookDirection ) ;
            tObject.currPos = transform.position ;
            tObject.Update() ;
        }
        
        if( m_BuffManager != null )
            m_BuffManager.Proecss( this, Time.deltaTime ) ;

        if( m_AttackProcess != null )
            m_AttackProcess.Process( this, m_ClientFsmManager ) ;

        if( m_ClientFsmManager != null )
            m_ClientFsmManager.Process( this ) ;

        if( tObject!=null && tObject.IsMe()  )
        {
            bool PotionState_Normal = false ;
            bool PotionState_Super = false ;
            //추가로 적용
            float Now_Time = Time.time ;

            // The elapsed-time test comes first, so the zone and tutorial lookups are skipped
            // until three seconds have passed. Check_Time advances only when the whole condition
            // holds, so after leaving and re-entering a dungeon the refill runs on the first
            // qualifying frame.
            if( Now_Time - Check_Time > 3.0f && 
                MapManager.instance.m_CurrentZoneData.m_TemplateData.int_ZoneType == Zone_BaseData.ZoneType.Dungeon && 
                GameTutorialManager.instance.GetCurrentTutorialMode() == GameTutorialManager.eGameTutorialMode.eGameTutorialMode_None )
            {
                HUDHotKeyPotionSlot POTION_UI = NGUIMgr.instance.FindUIComponent( "HUDHotKeyPotionSlot" ) as HUDHotKeyPotionSlot ;
                // First pass: tries to equip one HP and one MP potion (the two potion hot keys) with the true
                // flag, stopping per kind after a success.
                foreach( CItem iter in ItemProcessManager.instance.InventoryItemContainer ) 
                {
                    if( iter.pItemTemplateData.int_ItemType != ITEM_TYPE.ITEM_TYPE_CONSUMPTION )
                        continue ;

                    if( PotionState_Normal == false && iter.pItemTemplateData.int_ItemSubType == (int)ITEM_SUB_TYPE_CONSUME.POTION_HP )
                    {
                        PotionState_Normal = ItemProcessManager.instance.SetConsumptionItem( iter, true ) ;
                        if( PotionState_Normal == true && POTION_UI != null )
                            POTION_UI.Init() ;
                    }

                    if( PotionState_Super == false && iter.pItemTemplateData.int_ItemSubType == (int)ITEM_SUB_TYPE_CONSUME.POTION_MP )
                    {
                        PotionState_Super = ItemProcessManager.instance.SetConsumptionItem( iter, true ) ;
                        if( PotionState_Super == true && POTION_UI != null )
                            POTION_UI.Init() ;
                    }
                }

                // Second pass: for a kind still unset, calls SetConsumptionItem with false on the
                // first matching potion and marks the kind done whatever the call returns, so each
                // kind gets at most one such attempt per check.
                foreach( CItem iter in ItemProcessManager.instance.InventoryItemContainer ) 
                {
                    if( iter.pItemTemplateData.int_ItemType != ITEM_TYPE.ITEM_TYPE_CONSUMPTION )
                        continue ;

                    if( PotionState_Normal == false && iter.pItemTemplateData.int_ItemSubType == (int)ITEM_SUB_TYPE_CONSUME.POTION_HP )
                    {
                        ItemProcessManager.instance.SetConsumptionItem( iter, false ) ;
                        PotionState_Normal = true ;
                        if( POTION_UI != null )
                            POTION_UI.Init() ;
                    }

                    if( PotionState_Super == false && iter.pItemTemplateData.int_ItemSubType == (int)ITEM_SUB_TYPE_CONSUME.POTION_MP )
                    {
                        ItemProcessManager.instance.SetConsumptionItem( iter, false ) ;
                        PotionState_Super = true ;
                        if( POTION_UI != null )
                            POTION_UI.Init() ;
                    }
                }
                Check_Time = Now_Time ;
            }
        }
    }
    
    /// <summary>
    /// true deactivates the object and its children, and false activates them. When this turns an
    /// inactive object active, the AnimationController on the same GameObject, not on its children,
    /// replays its current animation.
    /// </summary>
    public void SetHide( bool enable )
    {
        bool bEnableIsEnable = gameObject.active ;

        if( enable == true )
            gameObject.SetActiveRecursively( false ) ;
        else
            gameObject.SetActiveRecursively( true ) ;
        
        // 타이틀로 이동 후 리로딩(카메라 연출이나 캐릭터 모델이 깨져보임)
        if( gameObject.active == true && bEnableIsEnable == false )
        {
            AnimationController pAniContoller = gameObject.GetComponent<AnimationController>() ;
            if( pAniContoller != null )
                pAniContoller.RePlayCurAnimation() ;
        }
            
    }

    // 캐릭터 콜라이더 박스크기 - 몬스터가 소켓 위치 구할때 쓰임
    public float GetColliderHeight()
    {
        if( m_CharacterController != null )
            return m_CharacterController.height ;
        
        if( m_BoxCollider != null )
            return m_BoxCollider.size.y ;
        
        Debug.LogError( "None GetColliderHeight() Value" ) ;
        return 0.0f ;
    }
}
