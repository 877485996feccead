/*
 * Turns FingerGestures touch events into MessageGenerator messages, filtered by the
 * FingerCondition list set in the Inspector. OnEnable subscribes a handler set chosen by
 * FingerType, and OnDisable removes the same set. Start gives each instance an id from a static
 * counter and, for the IO type, registers a screen rectangle with GUIMgr's area checker. All
 * instances share one static list of FingerInfo records keyed by finger index, and each record's
 * Observe list holds the ids of the objects tracking that finger. Handlers run the conditions
 * through UpdateFingerInfo and, on success, update Direction and AvoidDirection or a path of
 * ground hit points before calling MessageGenerator.instance.OnFingerObject(this).
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Start stops before Initialize when FingerType is None, so such an object keeps id 0. It still
/// subscribes nothing useful, because RegisterFingerObjectFunction has no case for None.
/// </summary>
public class FingerObject : MonoBehaviour
{
    /// <summary>
    /// Gates the Util.DebugLog tracing in nearly every method. DebugArea only draws condition areas
    /// for non-IO types, because OnGUI always draws the area for IO.
    /// </summary>
    public bool DebugMessage = false;
    public bool DebugArea = false;
    /// <summary>
    /// Assigned in Initialize from the static FingerObjects counter, which starts at 1. A value of
    /// 0 therefore means Initialize has not run. This id is what the object adds to and removes
    /// from a shared record's Observe list.
    /// </summary>
    private int UniqueId = 0;
    
    /// <summary>
    /// Selects both the event subscriptions in RegisterFingerObjectFunction and the branches taken
    /// in the down, up and drag handlers.
    /// </summary>
    public FingerTypes FingerType;
    /// <summary>
    /// UpdateFingerInfo checks these in array order and stops at the first failure, skipping null
    /// entries. SetIOAreaInfo and RenderArea also scan them for Area variables.
    /// </summary>
    public FingerCondition[] FingerConditions;
    /// <summary>
    /// MovePosition and MovePath make handlers collect ground points into Paths. MoveDirection (and
    /// Dash, in UpdateDirection only) makes them compute Direction and AvoidDirection.
    /// </summary>
    public InputMessages InputMessage = InputMessages.None;
    /// <summary>
    /// When set, each drag-move direction update compares the finger speed with m_Velocity and
    /// sends OnWalkMovingMode or OnRunMovingMode through MessageGenerator.
    /// </summary>
    public bool m_AutoMovingMode = false;
    /// <summary>
    /// Threshold in screen units per second. A speed below it means walk, and a speed equal to it
    /// or above means run.
    /// </summary>
    public float m_Velocity = 0f;
    public Vector3 OrderedDirection = Vector3.zero;
    /// <summary>
    /// When true, the drag-move path copies OrderedDirection into both Direction and AvoidDirection
    /// instead of computing them from the finger. UpdateDirection ignores this flag.
    /// </summary>
    public bool m_UseOrderedDirection = false;
    /// <summary>
    /// A direction on the XZ plane, normalized or built from a unit vector. Up handlers reset it to
    /// zero for Down, Drag and Stick when InputMessage is MoveDirection.
    /// </summary>
    public Vector3 Direction { get; set; }
    /// <summary>
    /// Matches Direction when no snapping is set. With FixedAngleUnit set, it is the snapped angle
    /// snapped again to the nearest multiple of 90 degrees.
    /// </summary>
    public Vector3 AvoidDirection { get; set; }
    /// <summary>
    /// -1 turns angle snapping off. Any other value is the step in degrees that the computed angle
    /// is rounded to.
    /// </summary>
    public float FixedAngleUnit = -1f;
    public int m_SkillID = -1;

    /// <summary>
    /// Finger indexes for which this object sent OnFingerObject during a drag. The Contains checks
    /// keep each index at most once. OnFingerUp_DragOrStickType sends OffFingerObject only for
    /// indexes found here, then removes them.
    /// </summary>
    private ArrayList m_GenerateEventList = new ArrayList();
    /// <summary>
    /// For the IO type this becomes true on a successful press or drag move, and stays true until
    /// the finger stored in m_IOFingerIndex is released. -1 means no finger is latched.
    /// </summary>
    private bool m_IOState = false;
    private int m_IOFingerIndex = -1;
    /// <summary>
    /// The rectangle registered with GUIMgr's area checker, with this GameObject as Owner. Its
    /// Owner stays null until SetIOAreaInfo fills it in.
    /// </summary>
    private AreaInfo m_IOAreaInfo = new AreaInfo();
    private Rect m_IOFingerCheckArea = new Rect(0, 0, 0, 0);
    /// <summary>
    /// The number of presses in the current multi-click sequence, used only by the DoubleClick and
    /// TripleClick types.
    /// </summary>
    private int m_TouchCount = 0;
    
    /// <summary>
    /// Fractions of the screen size. The zero vector means unset, and the real finger positions are
    /// used instead. For example, (0.5, 0.25) on an 800x600 screen gives (400, 150) before any y
    /// flip.
    /// </summary>
    public Vector2 m_FromOrderedFingerPos = Vector2.zero;
    public Vector2 m_ToOrderedFingerPos = Vector2.zero;

    /// <summary>
    /// -1 means no press has been seen yet. m_DoubleClickLimitTime is the largest gap in seconds
    /// that keeps a multi-click sequence going.
    /// </summary>
    private float m_LastTouchTime = -1f;
    public float m_DoubleClickLimitTime = 0.75f;
    
    /// <summary>
    /// World-space hit points on the Ground layer, collected in MovePosition and MovePath modes.
    /// The list is cleared in place at each new press.
    /// </summary>
    private ArrayList Paths = new ArrayList();
    /// <summary>
    /// Shared by every FingerObject instance, with at most one entry per finger index as found by
    /// GetCurrent. Release sets it to null.
    /// </summary>
    private static ArrayList FingerInfos = new ArrayList();
    /// <summary>
    /// The next id to hand out. It is post-incremented in Initialize and put back to 1 by Release.
    /// </summary>
    private static int FingerObjects = 1;

    /// <summary>
    /// When true, Awake passes this object to a ControlStickBall on the same GameObject.
    /// </summary>
    public bool m_BindingControlStick = false;
    /// <summary>
    /// Returns the live list rather than a copy. Holders of the reference therefore see
    /// ResetPathList clear it and later points added to it.
    /// </summary>
    public ArrayList paths
    {
        get { return Paths; }
    }
    
    /// <summary>
    /// Exposes the static shared list, so every instance returns the same object.
    /// </summary>
    public ArrayList fingerInfos
    {
        get { return FingerInfos; }
    }
    
    /// <summary>
    /// Awake runs before OnEnable and Start, so ControlStickBall receives this object before
    /// UniqueId is assigned and before any handler is subscribed.
    /// </summary>
    void Awake()
    {
        if( (m_BindingControlStick == true))
        {
            ControlStickBall controlstick = gameObject.GetComponent<ControlStickBall>();
            if(controlstick != null)
            {
                controlstick.SetCenterPosition(this);
            }
        }
    }

    /// <summary>
    /// Start runs after the first OnEnable, so the handlers are already subscribed by the time the
    /// id and the IO area are set up here.
    /// </summary>
    void Start()
    {
        if(DebugMessage == true)
        {
            Util.DebugLog("[Start] FingerObject");        
        }
        
        if(FingerType == FingerTypes.None)
        {
            Debug.LogError("You Must be set FingerType value");
            return;
        }
        
        // Initialize gives the id and, for IO, registers the area with the checker for the first
        // time. The first OnEnable could not do this yet, because m_IOAreaInfo.Owner was still
        // null.
        Initialize();
        
        if(DebugMessage == true)
        {        
            Util.DebugLog("]Start[ FingerObject");        
        } 
    }
    
    void OnEnable()
    {
        
        if(DebugMessage == true)
        {
            Util.DebugLog("[OnEnable] FingerObject");        
        }
        
        // The subscription set depends on FingerType. FingerType must therefore not change while
        // the object is enabled, or UnRegisterFingerObjectFunction would remove a different set.
        RegisterFingerObjectFunction();
        
        if(DebugMessage == true)
        {        
            Util.DebugLog("]OnEnable[ FingerObject");        
        }         
    }
    
    void OnDisable()
    {   
        if(DebugMessage == true)
        {        
            Util.DebugLog("[OnDisable] FingerObject");        
        }
        
        // Removes exactly the delegates added in OnEnable, plus the IO area for that type.
        UnRegisterFingerObjectFunction();        
        
        if(DebugMessage == true)
        {
            Util.DebugLog("]OnDisable[ FingerObject");        
        }        
    }

    
    void OnApplicationQuit()
    {
        // Resets the static state that all instances share when the application quits.
        Release();
    }
    
    /// <summary>
    /// The IO type always shows its area boxes on screen. Other types show them only while
    /// DebugArea is set.
    /// </summary>
    void OnGUI()
    {
        if (FingerType == FingerTypes.IO)
        {            
             RenderArea();   
        }
        else
        {
            if (DebugArea == true)
            {
                RenderArea(); 
            }
        }
    }
    
    /// <summary>
    /// Handles a press. Touches over a registered GUI area are ignored. Otherwise the handler finds
    /// or creates the shared record for the finger, seeds its snapshots with the press, and then
    /// runs the conditions for every type except Up.
    /// </summary>
    private void FingerGestures_OnFingerDown(int fingerIndex, Vector2 fingerPos)
    {
        if (DebugMessage == true)
        {
            Util.DebugLog("[FingerGestures_OnFingerDown] FingerObject");
        }

        if (DebugMessage == true)
        {
            Util.DebugLog("fingerInfos: " + FingerInfos.Count + "FingerIndex: " + fingerIndex);
        }

        // The y axis is flipped before the area test. On a 600-pixel-high screen, y 100 becomes
        // 500.
        Vector3 vPos = ConvertPosition(fingerPos);
        bool bIsContain = CheckFingerPosition(vPos);
        // A touch that lands on a GUI area does nothing here, not even create a record. For IO the
        // test also passes this GameObject, as CheckFingerPosition shows.
        if (bIsContain == true)
        {
            if (DebugMessage == true)
            {
                Util.DebugLog("]FingerGestures_OnFingerDown[ Intersection");
            }
            return;
        }

        // The record may already exist because another FingerObject tracking the same finger
        // created it during this same event.
        FingerInfo current = GetCurrent(fingerIndex);
        if (current == null)
        {
            if (DebugMessage == true)
            {
                Util.DebugLog("Create current: " + fingerIndex);
            }
            current = new FingerInfo();
            current.Index = fingerIndex;
            FingerInfos.Add(current);
        }

        // Each new press starts an empty path, so points from an earlier gesture never carry over.
        if ((InputMessage == InputMessages.MovePosition) || (InputMessage == InputMessages.MovePath))
        {
            ResetPathList();
        }

        // Each id is added at most once, so RemoveFingerInfo's single Remove drops this object's
        // interest completely.
        if (current.Observe.Contains(UniqueId) == false)
        {            
            current.Observe.Add(UniqueId);

            if (DebugMessage == true)
            {
                Util.DebugLog("fingerInfos: " + FingerInfos.Count);
            }
        }

        // Prev, Start and Cur all begin at the press point. The first condition check and the
        // first drag step therefore measure from here.
        current.PrevInfo.Pos = fingerPos;
        current.PrevInfo.Time = Time.time;
        current.StartInfo.Pos = fingerPos;
        current.StartInfo.Time = Time.time;
        current.CurInfo.Pos = fingerPos;
        current.CurInfo.Time = Time.time;

        if (m_FromOrderedFingerPos.Equals(Vector2.zero) == false)
        {
            // From flips y, but To at the next block uses the fraction directly. On an 800x600
            // screen, (0.5, 0.25) gives From (400, 450) and To (400, 150).
            current.FromOrderedInfo.Pos = new Vector2((Screen.width * m_FromOrderedFingerPos.x), Screen.height - (Screen.height * m_FromOrderedFingerPos.y));
        }
        // The time is stamped even when no ordered position is set, in which case the stored
        // position stays as it was.
        current.FromOrderedInfo.Time = Time.time;

        if (m_ToOrderedFingerPos.Equals(Vector2.zero) == false)
        {
            current.ToOrderedInfo.Pos = new Vector2((Screen.width * m_ToOrderedFingerPos.x), (Screen.height * m_ToOrderedFingerPos.y));
        }
        current.ToOrderedInfo.Time = Time.time;

        if (DebugMessage == true)
        {
            Util.DebugLog("current.Position: " + current.PrevInfo.Pos);
        }

        // The Up type only records the press. Its conditions are evaluated on release in
        // OnFingerUp_UpType.
        if (FingerType == FingerTypes.Up)
        {
            return;
        }
        
        // On success this also moves Cur and Prev to fingerPos with the current time.
        bool IsSuccess = UpdateFingerInfo(fingerIndex, fingerPos);
        if (IsSuccess == true)
        {           
            // Latches this finger, so only the release of the same index clears the IO state in
            // FingerGestures_OnFingerUp.
            if (FingerType == FingerTypes.IO)
            {
                Util.DebugLog("IO Event On");
                m_IOState = true;
                m_IOFingerIndex = fingerIndex;
            }
            
            // Cur and Start both equal the press point here. Without ordered positions, the
            // unsnapped direction is therefore the zero vector after Normalize.
            UpdateDirection(fingerIndex, fingerPos, current);
            if ((FingerType == FingerTypes.DoubleClick) || (FingerType == FingerTypes.TripleClick) )
            {
                // Multi-click counting. A gap since the last press longer than
                // m_DoubleClickLimitTime resets the count. The message fires on the 2nd press for
                // DoubleClick and on the 3rd for TripleClick, then the count restarts.
                if (m_LastTouchTime == -1f)
                {
                    // The first press ever stamps the time, so the gap test below sees 0 and the
                    // count starts at 1.
                    m_LastTouchTime = Time.time;
                }

                // m_LastTouchTime is refreshed on every press. A slow first tap after a
                // long idle therefore resets the count, and the press after it continues a fresh
                // sequence.
                if ((Time.time - m_LastTouchTime) > m_DoubleClickLimitTime)
                {
                    m_TouchCount = 0;
                }

                m_TouchCount++;
                m_LastTouchTime = Time.time;
                // TripleClick counting shares this path with DoubleClick.
                int TouchCount = (FingerType == FingerTypes.DoubleClick) ? 1 : 2;
                // With DoubleClick the threshold is 1. Presses at t=0 and t=0.5 make the count 2,
                // so the message fires. Presses at t=0 and t=1.0 have a gap of 1.0, which is above
                // 0.75, so the count restarts at 1 and nothing fires.
                if (m_TouchCount > TouchCount)
                {
                    MessageGenerator.instance.OnFingerObject(this);

                    // After firing, the count restarts, so a third quick press begins a new
                    // sequence instead of firing again.
                    m_TouchCount = 0;
                    m_LastTouchTime = Time.time;
                }
            }
            else
            {
                // Every other type sends the message on each press that passes the conditions.
                MessageGenerator.instance.OnFingerObject(this);
            }

            if ((InputMessage == InputMessages.MovePosition) || (InputMessage == InputMessages.MovePath))
            {
                // The press point becomes the first ground point of the freshly cleared path.
                AddFingerToPath(fingerPos);
            }
        }

        if (DebugMessage == true)
        {
            Util.DebugLog("]FingerGestures_OnFingerDown[ FingerObject");
        }
    }

    /// <summary>
    /// Dispatches by type. Each helper returns the shared record or null, and a non-null record has
    /// this object's id removed at the end. Only the Up, Drag, Stick and Down branches produce a
    /// record, so for IO the early return below skips RemoveFingerInfo.
    /// </summary>
    private void FingerGestures_OnFingerUp(int fingerIndex, Vector2 fingerPos, float timeHeldDown)
    {        
        if (DebugMessage == true)
        {
            Util.DebugLog("[FingerGestures_OnFingerUp] FingerObject");
        }

        FingerInfo current = null;

        if (FingerType == FingerTypes.Up)
        {
            current = OnFingerUp_UpType(fingerIndex, fingerPos);
        }
        
        if ((FingerType == FingerTypes.Drag) || (FingerType == FingerTypes.Stick))
        {
            current = OnFingerUp_DragOrStickType(fingerIndex, fingerPos);
        }
        
        if (FingerType == FingerTypes.Down)
        {
            current = OnFingerUp_DownType(fingerIndex, fingerPos);
        }

        if (FingerType == FingerTypes.IO)
        {
            // Only the latched finger clears the IO state. A release of any other finger leaves it
            // set.
            if (m_IOFingerIndex == fingerIndex)
            {
                if (DebugMessage == true)
                {
                    Util.DebugLog("IO Event Off");
                }
                m_IOState = false;
                m_IOFingerIndex = -1;
            }
        }

        if (current == null)
        {
            if (DebugMessage == true)
            {
                Util.DebugLog("]FingerGestures_OnFingerUp[ FingerObject");
            }
            return;
        }

        // The record leaves the shared list only once no other object still observes it.
        RemoveFingerInfo(current);

        if (DebugMessage == true)
        {
            Util.DebugLog("]FingerGestures_OnFingerUp[ FingerObject");
        }
    }


 
    /// <summary>
    /// Runs the conditions at the drag start point. On success it sends OnFingerObject and
    /// remembers the finger, so the release later sends OffFingerObject.
    /// </summary>
    private void FingerGestures_OnFingerDragBegin(int fingerIndex, Vector2 fingerPos, Vector2 startPos)
    {
        if (DebugMessage == true)
        {
            Util.DebugLog("[FingerGestures_OnFingerDragBegin] FingerObject");
        }

        bool IsSuccess = UpdateFingerInfo(fingerIndex, fingerPos);
        if (IsSuccess == true)
        {
            MessageGenerator.instance.OnFingerObject(this);

            if (m_GenerateEventList.Contains(fingerIndex) == false)
            {
                m_GenerateEventList.Add(fingerIndex);
            }
        }

        if (DebugMessage == true)
        {
            Util.DebugLog("]FingerGestures_OnFingerDragBegin[ FingerObject");
        }
    }

    /// <summary>
    /// Updates a tracked finger on each drag step. A step that passes the conditions updates the
    /// direction and then the observe, IO and path state. A step that fails on a Direction
    /// condition withdraws this object.
    /// </summary>
    private void FingerGestures_OnFingerDragMove(int fingerIndex, Vector2 fingerPos, Vector2 delta)
    {
        if (DebugMessage == true)
        {
            Util.DebugLog("[FingerGestures_OnFingerDragMove] FingerObject");
        }

        FingerInfo current = GetCurrent(fingerIndex);
        if (current == null)
        {
            if (DebugMessage == true)
            {
                Util.DebugLog("[UpdateFingerInfo] not found current");
            }
            return;
        }

        // Cur is set before the conditions run, so they judge the new position against Prev and
        // Start.
        current.CurInfo.Pos = fingerPos;
        current.CurInfo.Time = Time.time;
        // Prev must be captured here, because a successful UpdateFingerInfo overwrites Prev with
        // the new position. The Drag direction and speed need the position and time from before
        // this step.
        Vector3 vPrevPos = current.PrevInfo.Pos;
        float fPrevTime = current.PrevInfo.Time;

        bool IsSuccess = UpdateFingerInfo(fingerIndex, fingerPos);
        if (IsSuccess == true)
        {
            OnFingerDragMove_UpdateDirection(current, fingerIndex, fingerPos, delta, vPrevPos, fPrevTime);
            OnFingerDragMove_UpdateState(current, fingerIndex, fingerPos, delta);
        }
        else
        {
            // LastFailedFingerTypes is a static value on FingerCondition, holding the type of the
            // most recent failure. Only a Direction failure withdraws this object. Other failures
            // leave its id in Observe.
            if (FingerCondition.LastFailedFingerTypes == FingerConditionTypes.Direction)
            {
                int ObserveIndex = current.Observe.BinarySearch(UniqueId);
                if (ObserveIndex >= 0)
                {
                    current.Observe.Remove(UniqueId);                  
                    // OffFingerObject lets MessageGenerator react to the withdrawal. A later
                    // successful step adds the id back in OnFingerDragMove_UpdateState.
                    MessageGenerator.instance.SendMessage("OffFingerObject", this);
                }
            }
        }

        if (DebugMessage == true)
        {
            Util.DebugLog("]FingerGestures_OnFingerDragMove[ FingerObject");
        }
    }

    /// <summary>
    /// Only logs. Drag cleanup happens in the up handler, which Drag and Stick also subscribe to.
    /// </summary>
    private void FingerGestures_OnFingerDragEnd(int fingerIndex, Vector2 fingerPos)
    {
        if (DebugMessage == true)
        {
            Util.DebugLog("[FingerGestures_OnFingerDragEnd] FingerObject");
        }

        if (DebugMessage == true)
        {
            Util.DebugLog("]FingerGestures_OnFingerDragEnd[ FingerObject");
        }
    }

    /// <summary>
    /// The Press type subscribes only to long press. The record must therefore come from another
    /// object's down handler for this finger, otherwise this returns early.
    /// </summary>
    private void FingerGestures_OnFingerLongPress(int fingerIndex, Vector2 fingerPos)
    {
        if (DebugMessage == true)
        {
            Util.DebugLog("[FingerGestures_OnFingerLongPress] FingerObject");
        }

        Vector3 vPos = ConvertPosition(fingerPos);
        bool bIsContain = CheckFingerPosition(vPos);

        if (bIsContain == true)
        {
            if (DebugMessage == true)
            {
                Util.DebugLog("]FingerGestures_OnFingerLongPress[ Intersection");
            }
            return;
        }

        // No record is created here, unlike in the swipe and double-tap handlers.
        FingerInfo current = GetCurrent(fingerIndex);
        if (current == null)
        {
            if (DebugMessage == true)
            {
                Util.DebugLog("[FingerGestures_OnFingerUp] null == current");
            }

            return;
        }

        bool IsSuccess = UpdateFingerInfo(fingerIndex, fingerPos);
        if (IsSuccess == true)
        {
            MessageGenerator.instance.OnFingerObject(this);
        }

        // Press is a one-shot gesture, so the shared entry is dropped once no other object
        // observes the same finger.
        RemoveFingerInfo(current);

        if (DebugMessage == true)
        {
            Util.DebugLog("]FingerGestures_OnFingerLongPress[ FingerObject");
        }
    }

    /// <summary>
    /// Treats a swipe as a one-shot gesture. The area test uses the swipe start, and a missing
    /// record is built from the finger's tracked positions. The conditions then run, and the record
    /// is released again.
    /// </summary>
    private void FingerGestures_OnFingerSwipe(int fingerIndex, Vector2 startPos, FingerGestures.SwipeDirection direction, float velocity)
    {        
        if (DebugMessage == true)
        {
            Util.DebugLog("[FingerGestures_OnFingerSwipe] FingerObject");
        }

        Vector3 vPos = ConvertPosition(startPos);
        bool bIsContain = CheckFingerPosition(vPos);
        if (bIsContain == true)
        {
            if (DebugMessage == true)
            {
                Util.DebugLog("]FingerGestures_OnFingerSwipe[ Intersection");
            }
            return;
        }

        // FingerGestures may no longer track the finger. In that case nothing is done.
        FingerGestures.Finger finger = FingerGestures.GetFinger(fingerIndex);
        if (finger == null)
        {
            return;
        }

        FingerInfo current = GetCurrent(fingerIndex);
        if (current == null)
        {
            if (DebugMessage == true)
            {
                Util.DebugLog("[FingerGestures_OnFingerSwipe] null == current");
            }

            // Nothing here adds this object's id to Observe, so RemoveFingerInfo at the end
            // removes a record created in this handler again, unless another object has started
            // observing it.
            current = new FingerInfo();
            current.Index = fingerIndex;
            FingerInfos.Add(current);

            current.PrevInfo.Pos = finger.PreviousPosition;
            current.PrevInfo.Time = Time.time;
            current.StartInfo.Pos = finger.StartPosition;
            // The finger's own start time is used, so conditions that measure elapsed time see the
            // whole swipe.
            current.StartInfo.Time = finger.StarTime;
            current.CurInfo.Pos = finger.Position;
            current.CurInfo.Time = Time.time;

            if (m_FromOrderedFingerPos.Equals(Vector2.zero) == false)
            {
                current.FromOrderedInfo.Pos = new Vector2((Screen.width * m_FromOrderedFingerPos.x), Screen.height - (Screen.height * m_FromOrderedFingerPos.y));
            }
            current.FromOrderedInfo.Time = Time.time;

            if (m_ToOrderedFingerPos.Equals(Vector2.zero) == false)
            {
                current.ToOrderedInfo.Pos = new Vector2((Screen.width * m_ToOrderedFingerPos.x), (Screen.height * m_ToOrderedFingerPos.y));
            }
            current.ToOrderedInfo.Time = Time.time;
        }

        // The conditions judge the finger's current position, not the swipe start that was used
        // for the area test.
        bool IsSuccess = UpdateFingerInfo(fingerIndex, finger.Position);

        if (IsSuccess == true)
        {
            MessageGenerator.instance.OnFingerObject(this);
        }

        RemoveFingerInfo(current);

        if (DebugMessage == true)
        {
            Util.DebugLog("]FingerGestures_OnFingerLongPress[ FingerObject");
        }
    }
    
    /// <summary>
    /// Treats a double tap as a one-shot gesture. It builds a record from the finger's tracked
    /// positions when none exists, runs the conditions and updates the direction. It then sends the
    /// message and releases the record.
    /// </summary>
    private void FingerGestures_OnFingerDoubleTap(int fingerIndex, Vector2 fingerPos)
    {
        if (DebugMessage == true)
        {
            Util.DebugLog("[FingerGestures_OnFingerDoubleTap] FingerObject");
        }
        
        Vector3 vPos = ConvertPosition(fingerPos);
        bool bIsContain = CheckFingerPosition(vPos);
        if (bIsContain == true)
        {
            if (DebugMessage == true)
            {
                Util.DebugLog("]FingerGestures_OnFingerDoubleTap[ Intersection");
            }
            return;
        }

        FingerGestures.Finger finger = FingerGestures.GetFinger(fingerIndex);
        if (finger == null)
        {
            return;
        }

        FingerInfo current = GetCurrent(fingerIndex);
        if (current == null)
        {
            if (DebugMessage == true)
            {
                Util.DebugLog("[FingerGestures_OnFingerDoubleTap] null == current");
            }

            current = new FingerInfo();
            current.Index = fingerIndex;
            FingerInfos.Add(current);

            current.PrevInfo.Pos = finger.PreviousPosition;
            current.PrevInfo.Time = Time.time;
            current.StartInfo.Pos = finger.StartPosition;
            current.StartInfo.Time = finger.StarTime;
            current.CurInfo.Pos = finger.Position;
            current.CurInfo.Time = Time.time;

            if (m_FromOrderedFingerPos.Equals(Vector2.zero) == false)
            {
                current.FromOrderedInfo.Pos = new Vector2((Screen.width * m_FromOrderedFingerPos.x), Screen.height - (Screen.height * m_FromOrderedFingerPos.y));
            }
            current.FromOrderedInfo.Time = Time.time;

            if (m_ToOrderedFingerPos.Equals(Vector2.zero) == false)
            {
                current.ToOrderedInfo.Pos = new Vector2((Screen.width * m_ToOrderedFingerPos.x), (Screen.height * m_ToOrderedFingerPos.y));
            }
            current.ToOrderedInfo.Time = Time.time;
        }

        bool IsSuccess = UpdateFingerInfo(fingerIndex, finger.Position);
        if (IsSuccess == true)
        {
            if (FingerType == FingerTypes.IO)
            {
                Util.DebugLog("IO Event On");
                m_IOState = true;
                m_IOFingerIndex = fingerIndex;
            }
            // UpdateDirection reads only the record's Cur and Start positions. fingerPos does not
            // affect the result.
            UpdateDirection(fingerIndex, fingerPos, current);
            MessageGenerator.instance.OnFingerObject(this);
        }

        RemoveFingerInfo(current);

        if (DebugMessage == true)
        {
            Util.DebugLog("]FingerGestures_OnFingerDoubleTap[ FingerObject");
        }
    } 

    /// <summary>
    /// Copies the point and flips only y against Screen.height; x and z are kept. Vector2 arguments
    /// widen to a z of 0.
    /// </summary>
    private Vector3 ConvertPosition(Vector3 fingerPos)
    {
        if (DebugMessage == true)
        {
            Util.DebugLog("[ConvertPosition] FingerObject");
        }

        Vector3 vPos = fingerPos;
        vPos.y = (Screen.height - fingerPos.y);

        if (DebugMessage == true)
        {
            Util.DebugLog("]ConvertPosition[ FingerObject");
        }
        return vPos;
    }

    /// <summary>
    /// Returns true when the point falls in an area registered with GUIMgr's area checker. Every
    /// caller treats true as "ignore this touch". The Vector3 argument narrows to a Vector2, which
    /// drops z.
    /// </summary>
    private bool CheckFingerPosition(Vector2 fingerPos)
    {
        if (DebugMessage == true)
        {
            Util.DebugLog("[CheckFingerPosition] FingerObject");
        }

        bool bIsContain = false;
        if (FingerType == FingerTypes.IO)
        {
            // The IO type passes its own GameObject along with the point, using the overload that
            // takes an owner.
            bIsContain = GUIMgr.instance.guiAreaChecker.Contains(fingerPos, gameObject);
        }
        else
        {
            bIsContain = GUIMgr.instance.guiAreaChecker.Contains(fingerPos);
        }

        if (DebugMessage == true)
        {
            if (bIsContain == true)
            {
                Util.DebugLog("]CheckFingerPosition[ Contains");
            }
            else
            {
                Util.DebugLog("]CheckFingerPosition[ Out");
            }
        }

        return bIsContain;
    }
    
   /// <summary>
   /// Raycasts from the unflipped screen point through the camera named by MessageGenerator,
   /// against the Ground layer only. It appends the hit point to Paths. A miss logs and adds
   /// nothing.
   /// </summary>
   private void AddFingerToPath(Vector2 vPosition)
    {        
        Vector3 vScreenPosition = Vector3.zero;
        vScreenPosition.x = vPosition.x;
        vScreenPosition.y = vPosition.y;
        vScreenPosition.z = 0f;

        RaycastHit rayHit;
        rayHit = new RaycastHit();
        int nLayer = 0;
        // Builds a layer mask with the single Ground bit. A Ground layer at index 8, for example,
        // gives 256.
        nLayer += 1 << LayerMask.NameToLayer("Ground");
        bool bPickHit = Picking.Test(out rayHit, nLayer, vScreenPosition, MessageGenerator.instance.PickingCameraName);

        if (bPickHit == false)
        {
            Util.DebugLog("Failed");
            return;
        }

        Paths.Add(rayHit.point);
    }
    
    /// <summary>
    /// Runs every condition against the shared record for the finger. It returns false if the
    /// record is missing or any condition fails, and then leaves the record untouched. On success
    /// it moves Cur and Prev to fingerPos with the current time.
    /// </summary>
    private bool UpdateFingerInfo(int fingerIndex, Vector2 fingerPos)
    {
        if (DebugMessage == true)
        {
            Util.DebugLog("[UpdateFingerInfo] FingerObject");
        }

        FingerInfo current = GetCurrent(fingerIndex);
        if (current == null)
        {
            if (DebugMessage == true)
            {
                Util.DebugLog("[UpdateFingerInfo] not found current");
            }
            return false;
        }

        foreach (FingerCondition Condition in FingerConditions)
        {
            if (Condition == null)
            {
                continue;
            }

            // Confirm receives this object too, so conditions can read its fields, such as ordered
            // positions, alongside the record.
            bool IsSuccess = Condition.Confirm(this, current);
            
            if (IsSuccess == false)
            {
                if (DebugMessage == true)
                {
                    Util.DebugLog("]UpdateFingerInfo[ Failed Condition " + Condition.Documents);
                }

                if (DebugMessage == true)
                {
                    Util.DebugLog("[UpdateFingerInfo] Failed Info: " + FingerCondition.LastFailedFingerTypes.ToString());
                }
                
                return false;
            }
            else
            {
                if (DebugMessage == true)
                {
                    Util.DebugLog("]UpdateFingerInfo[ Success Condition " + Condition.Documents);
                }
            }
        }

        if (DebugMessage == true)
        {
            Util.DebugLog("]UpdateFingerInfo[ Success All Condition");
        }
        
        current.CurInfo.Pos = fingerPos;
        current.CurInfo.Time = Time.time;

        // Prev is copied after Cur, so both hold the accepted position. The next drag step then
        // measures from here.
        current.PrevInfo.Pos = current.CurInfo.Pos;
        current.PrevInfo.Time = current.CurInfo.Time;

        if (DebugMessage == true)
        {
            Util.DebugLog("]UpdateFingerInfo[ FingerObject");
        }
        return true;
    }

    /// <summary>
    /// A linear search that returns the first record whose Index matches. Null entries are skipped,
    /// and null is returned when no record matches.
    /// </summary>
    private FingerInfo GetCurrent(int fingerIndex)
    {
        if (DebugMessage == true)
        {
            Util.DebugLog("[GetCurrent] FingerObject");
        }

        FingerInfo current = null;
        foreach (FingerInfo Info in FingerInfos)
        {
            if (Info == null)
            {
                continue;
            }
            
            if (Info.Index == fingerIndex)
            {
                current = Info;
                break;
            }
        }

        if (current == null)
        {
            if (DebugMessage == true)
            {
                Util.DebugLog("[GetCurrent] null == current FingerIndex: " + fingerIndex);
            }
            return null;
        }

        if (DebugMessage == true)
        {
            Util.DebugLog("]GetCurrent[ FingerObject");
        }

        return current;
    }

    /// <summary>
    /// Builds and registers a record the same way the down handler does, but with this object's id
    /// already in Observe.
    /// </summary>
    private FingerInfo CreateCurrent(int fingerIndex, Vector2 fingerPos)
    {
        FingerInfo current = new FingerInfo();
        current.Index = fingerIndex;            
        current.Observe.Add(UniqueId);
        FingerInfos.Add(current);
            
        current.PrevInfo.Pos = fingerPos;
        current.PrevInfo.Time = Time.time;
        current.StartInfo.Pos = fingerPos;
        current.StartInfo.Time = Time.time;
        current.CurInfo.Pos = fingerPos;
        current.CurInfo.Time = Time.time;

        if (m_FromOrderedFingerPos.Equals(Vector2.zero) == false)
        {
           current.FromOrderedInfo.Pos = new Vector2((Screen.width * m_FromOrderedFingerPos.x), Screen.height - (Screen.height * m_FromOrderedFingerPos.y));
        }
        current.FromOrderedInfo.Time = Time.time;

        if (m_ToOrderedFingerPos.Equals(Vector2.zero) == false)
        {
            current.ToOrderedInfo.Pos = new Vector2((Screen.width * m_ToOrderedFingerPos.x), (Screen.height * m_ToOrderedFingerPos.y));
        }
        current.ToOrderedInfo.Time = Time.time;

        return current;
    }

    /// <summary>
    /// Assigns the id and clears both directions. For IO it also sets up and registers the area
    /// rectangle.
    /// </summary>
    private void Initialize()
    {
        if(DebugMessage == true)
        {
            Util.DebugLog("[Initialize] FingerObject");        
        }
        
        // Post-increment: the first object to initialize gets 1 and the second gets 2, until
        // Release resets the counter.
        UniqueId = FingerObjects++;
        
        if(DebugMessage == true)
        {
            Util.DebugLog("UniqueId " + UniqueId);                    
        }

        Direction = Vector3.zero;
        AvoidDirection = Vector3.zero;
        
        if (FingerType == FingerTypes.IO)
        {
            SetIOAreaInfo();            
        }

        float ScaleFactor = 1f;        
        foreach (FingerCondition Condition in FingerConditions)
        {
            foreach (FingerConditionVariables Variable in Condition.Conditions)
            {
                if (Variable.Types == FingerConditionTypes.Distance)
                {
                    // This multiplies each Distance variable in place on the condition objects
                    // themselves.
                    Variable.Distance *= ScaleFactor;
                }
            }
        }

        if(DebugMessage == true)
        {        
            Util.DebugLog("]Initialize[ FingerObject");        
        }
    }
    
    /// <summary>
    /// Converts each condition's first Area variable into a screen rectangle and registers it with
    /// the area checker under this GameObject. break ends only the inner loop, so the scan
    /// continues with the next condition.
    /// </summary>
    private void SetIOAreaInfo()
    {
        foreach (FingerCondition Condition in FingerConditions)
        {
            foreach (FingerConditionVariables Variable in Condition.Conditions)
            {
                if (Variable.Types == FingerConditionTypes.Area )
                {
                    m_IOFingerCheckArea = Variable.Area;
                    if (Variable.ScaledArea == true)
                    {
                        m_IOFingerCheckArea = Condition.FixeArea(Variable.Area);
                    }

                    // The stored width and height are treated as right and bottom edges. Area
                    // (100, 50, 300, 150) on a 600-pixel-high screen becomes width 200 and height
                    // 100, with y = 600 - 50 - 100 = 450.
                    m_IOFingerCheckArea.width -= m_IOFingerCheckArea.x;
                    m_IOFingerCheckArea.height -= m_IOFingerCheckArea.y;
                    m_IOFingerCheckArea.y = Screen.height - m_IOFingerCheckArea.y - m_IOFingerCheckArea.height;

                    m_IOAreaInfo.rcArea = m_IOFingerCheckArea;
                    m_IOAreaInfo.Owner = gameObject;
                    GUIMgr.instance.guiAreaChecker.AddArea(m_IOAreaInfo);
                    break;
                }
            }
        }
        
    }
    
    /// <summary>
    /// Adds the handlers that FingerType needs. Drag and Stick take the full drag set, Press, Sweep
    /// and DoubleTab take a single gesture event, and DoubleClick and TripleClick take only the
    /// press.
    /// </summary>
    private void RegisterFingerObjectFunction()
    {
        if(DebugMessage == true)
        {
            Util.DebugLog("[RegisterFingerObjectFunction] FingerObject");            
        }
        
        switch(FingerType)
        {
            case FingerTypes.Down:
            {
                FingerGestures.OnFingerDown += new FingerGestures.FingerDownEventHandler(FingerGestures_OnFingerDown);                    
                FingerGestures.OnFingerUp += new FingerGestures.FingerUpEventHandler(FingerGestures_OnFingerUp);                    
            }
                break;
                
            case FingerTypes.Drag:                    
            {
                FingerGestures.OnFingerDown += new FingerGestures.FingerDownEventHandler(FingerGestures_OnFingerDown);
                FingerGestures.OnFingerDragBegin += new FingerGestures.FingerDragBeginEventHandler(FingerGestures_OnFingerDragBegin);
                FingerGestures.OnFingerDragMove += new FingerGestures.FingerDragMoveEventHandler(FingerGestures_OnFingerDragMove);
                FingerGestures.OnFingerDragEnd += new FingerGestures.FingerDragEndEventHandler(FingerGestures_OnFingerDragEnd);
                FingerGestures.OnFingerUp += new FingerGestures.FingerUpEventHandler(FingerGestures_OnFingerUp);
            }
                break;
                
            case FingerTypes.Stick:
            {
                FingerGestures.OnFingerDown += new FingerGestures.FingerDownEventHandler(FingerGestures_OnFingerDown);
                FingerGestures.OnFingerDragBegin += new FingerGestures.FingerDragBeginEventHandler(FingerGestures_OnFingerDragBegin);
                FingerGestures.OnFingerDragMove += new FingerGestures.FingerDragMoveEventHandler(FingerGestures_OnFingerDragMove);
                FingerGestures.OnFingerDragEnd += new FingerGestures.FingerDragEndEventHandler(FingerGestures_OnFingerDragEnd);
                FingerGestures.OnFingerUp += new FingerGestures.FingerUpEventHandler(FingerGestures_OnFingerUp);
            }
                break;
                
            case FingerTypes.Press:         
            {
                FingerGestures.OnFingerLongPress += new FingerGestures.FingerLongPressEventHandler(FingerGestures_OnFingerLongPress);
            }
                break;
            
            case FingerTypes.Up:
            {
                FingerGestures.OnFingerDown += new FingerGestures.FingerDownEventHandler(FingerGestures_OnFingerDown);
                FingerGestures.OnFingerUp += new FingerGestures.FingerUpEventHandler(FingerGestures_OnFingerUp);
            }
                break;

            case FingerTypes.IO:
                {
                    FingerGestures.OnFingerDown += new FingerGestures.FingerDownEventHandler(FingerGestures_OnFingerDown);
                    FingerGestures.OnFingerDragMove += new FingerGestures.FingerDragMoveEventHandler(FingerGestures_OnFingerDragMove);
                    FingerGestures.OnFingerUp += new FingerGestures.FingerUpEventHandler(FingerGestures_OnFingerUp);
                    // Owner is set only by SetIOAreaInfo. The first enable, which runs before
                    // Start, therefore skips this, and later re-enables add the area back.
                    if (m_IOAreaInfo.Owner != null)
                    {
                        GUIMgr.instance.guiAreaChecker.AddArea(m_IOAreaInfo);
                    }
                }
                break;

            case FingerTypes.Sweep:                
            {
                FingerGestures.OnFingerSwipe += new FingerGestures.FingerSwipeEventHandler(FingerGestures_OnFingerSwipe);
            }
                break;
            
            case FingerTypes.DoubleTab:
            {
                FingerGestures.OnFingerDoubleTap += new FingerGestures.FingerTapEventHandler(FingerGestures_OnFingerDoubleTap);
            }
                break;
             case FingerTypes.DoubleClick:
             case FingerTypes.TripleClick:
                {
                    FingerGestures.OnFingerDown += new FingerGestures.FingerDownEventHandler(FingerGestures_OnFingerDown);                    
                }
                break;
            
            // None and any type without a case log an error and subscribe nothing.
            default:
            {   
                Debug.LogError("Not Support Type");
            }
                break; 
        }
        if(DebugMessage == true)
        {        
            Util.DebugLog("]RegisterFingerObjectFunction[ FingerObject");        
        }             
    }
    
    /// <summary>
    /// Mirrors RegisterFingerObjectFunction case for case. Removing a freshly built delegate works
    /// because C# delegates for the same method and target compare equal.
    /// </summary>
    private void UnRegisterFingerObjectFunction()
    {
        if(DebugMessage == true)
        {        
            Util.DebugLog("[UnRegisterFingerObjectFunction] FingerObject");        
        }

        switch(FingerType)
        {
            case FingerTypes.Down:
            {
                FingerGestures.OnFingerDown -= new FingerGestures.FingerDownEventHandler(FingerGestures_OnFingerDown);                    
                FingerGestures.OnFingerUp -= new FingerGestures.FingerUpEventHandler(FingerGestures_OnFingerUp);
            }
                break;
            
            case FingerTypes.Drag:
            {                
                FingerGestures.OnFingerDown -= new FingerGestures.FingerDownEventHandler(FingerGestures_OnFingerDown);                
                FingerGestures.OnFingerDragBegin -= new FingerGestures.FingerDragBeginEventHandler(FingerGestures_OnFingerDragBegin);
                FingerGestures.OnFingerDragMove -= new FingerGestures.FingerDragMoveEventHandler(FingerGestures_OnFingerDragMove);
                FingerGestures.OnFingerDragEnd -= new FingerGestures.FingerDragEndEventHandler(FingerGestures_OnFingerDragEnd);
                FingerGestures.OnFingerUp -= new FingerGestures.FingerUpEventHandler(FingerGestures_OnFingerUp); 
                
            }
                break;
                
            case FingerTypes.Stick:
            {
                FingerGestures.OnFingerDown -= new FingerGestures.FingerDownEventHandler(FingerGestures_OnFingerDown);                
                FingerGestures.OnFingerDragBegin -= new FingerGestures.FingerDragBeginEventHandler(FingerGestures_OnFingerDragBegin);
                FingerGestures.OnFingerDragMove -= new FingerGestures.FingerDragMoveEventHandler(FingerGestures_OnFingerDragMove);
                FingerGestures.OnFingerDragEnd -= new FingerGestures.FingerDragEndEventHandler(FingerGestures_OnFingerDragEnd);
                FingerGestures.OnFingerUp -= new FingerGestures.FingerUpEventHandler(FingerGestures_OnFingerUp); 
            }
                break;
                
            case FingerTypes.Press:         
            {
                FingerGestures.OnFingerLongPress -= new FingerGestures.FingerLongPressEventHandler(FingerGestures_OnFingerLongPress);                
            }
                break;
                
            case FingerTypes.Up:
            {                
                FingerGestures.OnFingerDown -= new FingerGestures.FingerDownEventHandler(FingerGestures_OnFingerDown);                    
                FingerGestures.OnFingerUp -= new FingerGestures.FingerUpEventHandler(FingerGestures_OnFingerUp);
            }
                break;

            case FingerTypes.IO:
                {
                    FingerGestures.OnFingerDown -= new FingerGestures.FingerDownEventHandler(FingerGestures_OnFingerDown);
                    FingerGestures.OnFingerDragMove -= new FingerGestures.FingerDragMoveEventHandler(FingerGestures_OnFingerDragMove);
                    FingerGestures.OnFingerUp -= new FingerGestures.FingerUpEventHandler(FingerGestures_OnFingerUp);
                    
                    // Only the IO type added a GUI area, so only it removes one; it is added again
                    // on re-enable once Initialize in Start has set it up.
                    GUIMgr.instance.guiAreaChecker.DelArea(m_IOAreaInfo);
                    
                }
                break;

            case FingerTypes.Sweep:                
            {                
                FingerGestures.OnFingerSwipe -= new FingerGestures.FingerSwipeEventHandler(FingerGestures_OnFingerSwipe);
            }
                break;
            
            case FingerTypes.DoubleTab:
            {               
                FingerGestures.OnFingerDoubleTap -= new FingerGestures.FingerTapEventHandler(FingerGestures_OnFingerDoubleTap);
            }
                break;

            case FingerTypes.DoubleClick:
            case FingerTypes.TripleClick:
                {
                    FingerGestures.OnFingerDown -= new FingerGestures.FingerDownEventHandler(FingerGestures_OnFingerDown);
                }
                break;

            default:
            {
                Debug.LogError("Not Support Type");
            }
                break; 
        }

        if(DebugMessage == true)
        {
            Util.DebugLog("]UnRegisterFingerObjectFunction[ FingerObject");        
        }       
    }
    
    /// <summary>
    /// Resets the shared id counter and drops the shared record list and this object's conditions.
    /// OnDrawGizmos checks the list for null for this reason.
    /// </summary>
    private void Release()
    {
        FingerObjects = 1;  
        FingerConditions = null;              
        FingerInfos = null;
        m_GenerateEventList.Clear();
    }
    
    /// <summary>
    /// Draws every Area variable of every condition as a labelled GUI.Box. It uses the same
    /// edge-to-size conversion and y flip as SetIOAreaInfo, but does not stop at the first area.
    /// </summary>
    private void RenderArea()
    {
        foreach (FingerCondition Condition in FingerConditions)
        {
            foreach (FingerConditionVariables Variable in Condition.Conditions)
            {
                if (Variable.Types == FingerConditionTypes.Area )
                {
                    Rect FixedArea = Variable.Area;
                    if (Variable.ScaledArea == true)
                    {
                        FixedArea = Condition.FixeArea(Variable.Area);
                    }
                    
                    FixedArea.width -= FixedArea.x;
                    FixedArea.height -= FixedArea.y;
                    FixedArea.y = Screen.height - FixedArea.y - FixedArea.height;
                    GUI.Box(FixedArea, Condition.Documents);
                }

            }
        }
    }

    /// <summary>
    /// Clears the list in place, so references handed out by the paths property stay valid. It
    /// creates a new list only when Paths is null.
    /// </summary>
    private void ResetPathList()
    {
        if (Paths != null)
        {
            Paths.Clear();
        }
        if (Paths == null)
        {
            Paths = new ArrayList();
        }
    }
    
    /// <summary>
    /// Runs the conditions at release against the record seeded at press. On success it adds the
    /// release point to the path when that point is off any GUI area, and then sends
    /// OnFingerObject. The record is returned even on failure, so the caller still drops this
    /// object's interest.
    /// </summary>
    private FingerInfo OnFingerUp_UpType(int fingerIndex, Vector2 fingerPos)
    {
        FingerInfo current = GetCurrent(fingerIndex);
        if (current == null)
        {
            if (DebugMessage == true)
            {
                Util.DebugLog("null current fingerindex " + fingerIndex);
            }
            return null;
        }

        bool IsSuccess = UpdateFingerInfo(fingerIndex, fingerPos);
        if (IsSuccess == true)
        {
            if (DebugMessage == true)
            {
                Util.DebugLog("fingerIndex " + fingerIndex + UniqueId);
            }

            // The Up type returns before the press point is added in the down handler. The path
            // therefore holds only this release point.
            if ((InputMessage == InputMessages.MovePosition) || (InputMessage == InputMessages.MovePath))
            {
                if (Paths == null)
                {
                    Debug.LogError("null == Paths");
                    return null;
                }
                Vector3 vPos = ConvertPosition(fingerPos);
                bool bIsContain = CheckFingerPosition(vPos);
                if (bIsContain == false)
                {
                    if (DebugMessage == true)
                    {
                        Util.DebugLog("]FingerGestures_OnFingerUp[ Intersection false");
                    }
                    AddFingerToPath(fingerPos);
                }
            }

            if (DebugMessage == true)
            {
                Util.DebugLog("fingerIndex " + fingerIndex + " UniqueId " + UniqueId);
                Util.DebugLog("current.StartInfo.Pos " + current.StartInfo.Pos);
                Util.DebugLog("current.StartInfo.Pos " + current.CurInfo.Pos);
            }

            MessageGenerator.instance.OnFingerObject(this);
        }
        
        if (DebugMessage == true)
        {
            Util.DebugLog("]FingerGestures_OnFingerUp[ FingerType is " + FingerType.ToString());
        }

        return current;
    }
    
    /// <summary>
    /// Sends OffFingerObject on every release of a tracked finger, whether or not the press passed
    /// the conditions. It also clears the directions for MoveDirection.
    /// </summary>
    private FingerInfo OnFingerUp_DownType(int fingerIndex, Vector2 fingerPos)
    {
        FingerInfo current = GetCurrent(fingerIndex);
        if (current == null)
        {
            if (DebugMessage == true)
            {
                Util.DebugLog("null current fingerindex " + fingerIndex);
            }
            return null;
        }

        if (InputMessage == InputMessages.MoveDirection)
        {
            Direction = Vector3.zero;
            AvoidDirection = Vector3.zero;
        }
        
        MessageGenerator.instance.SendMessage("OffFingerObject", this);

        if (DebugMessage == true)
        {
            Util.DebugLog("]FingerGestures_OnFingerUp[ FingerType is " + FingerType.ToString());
        }

        return current;
    }
    
    /// <summary>
    /// Clears the directions for MoveDirection. It sends OffFingerObject only if this finger
    /// produced an event during the drag and this object still observes it. In path modes it adds
    /// the release point and sends OnFingerObject again without re-running the conditions.
    /// </summary>
    private FingerInfo OnFingerUp_DragOrStickType(int fingerIndex, Vector2 fingerPos)
    {
        if (DebugMessage == true)
        {
            Util.DebugLog(FingerTypes.Drag + " " + UniqueId);
        }

        if (InputMessage == InputMessages.MoveDirection)
        {
            Direction = Vector3.zero;
            AvoidDirection = Vector3.zero;
        }
        
        if (DebugMessage == true)
        {
            Util.DebugLog("m_GenerateEventList " + m_GenerateEventList.Count);
        }

        FingerInfo current = GetCurrent(fingerIndex);
        
        // When the finger never produced an event, no OffFingerObject is sent, and the record,
        // possibly null, is returned unchanged.
        if (m_GenerateEventList.Contains(fingerIndex) == true)
        {
            if (current == null)
            {
                if (DebugMessage == true)
                {
                    Util.DebugLog("[FingerGestures_OnFingerUp] null == current");
                }

                return null;
            }

            
            int ObserveIndex = current.Observe.BinarySearch(UniqueId);
            if (ObserveIndex >= 0)
            {
                if (DebugMessage == true)
                {
                    Util.DebugLog("fingerIndex " + fingerIndex);
                }

                MessageGenerator.instance.SendMessage("OffFingerObject", this);
                m_GenerateEventList.Remove(fingerIndex);
            }
        }

        if ((InputMessage == InputMessages.MovePosition) || (InputMessage == InputMessages.MovePath))
        {
            if (Paths == null)
            {
                Debug.LogError("null == Paths");
                return null;
            }
            Vector3 vPos = ConvertPosition(fingerPos);
            bool bIsContain = CheckFingerPosition(vPos);
            // A release over a GUI area neither extends the path nor sends a message.
            if (bIsContain == false)
            {
                if (DebugMessage == true)
                {
                    Util.DebugLog("]FingerGestures_OnFingerUp[ Intersection false");
                }
                
                AddFingerToPath(fingerPos);
                MessageGenerator.instance.OnFingerObject(this);
            }
        }

        return current;
    }
    
    /// <summary>
    /// Removes this object's id from the record. When no observer remains, it removes the record
    /// from the shared list, so the next press on that finger creates a fresh one. The caller must
    /// pass a non-null record.
    /// </summary>
    private void RemoveFingerInfo(FingerInfo current)
    {
        if (DebugMessage == true)
        {
            Util.DebugLog("[RemoveFingerInfo] FingerObject");
        }

        current.Observe.Remove(UniqueId);
        if (current.Observe.Count == 1)
        {
            if (DebugMessage == true)
            {
                Util.DebugLog(current.Observe[0].ToString());
            }
        }
        if (current.Observe.Count == 0)
        {
            if (DebugMessage == true)
            {
                Util.DebugLog("Remove Current: " + current);
            }
            FingerInfos.Remove(current);
        }
        if (DebugMessage == true)
        {
            Util.DebugLog("]RemoveFingerInfo[ FingerObject");
        }
    }
    
    /// <summary>
    /// Computes the direction for MoveDirection. Stick measures from the press point (or the From
    /// position) to the current point, over the time since the press. Drag measures only the last
    /// step, from the saved Prev to Cur.
    /// </summary>
    private void OnFingerDragMove_UpdateDirection(FingerInfo current, int fingerIndex, Vector2 fingerPos, Vector2 delta, Vector3 prevPos, float prevTime)
    {
        if (InputMessage == InputMessages.MoveDirection)
        {
            if (m_UseOrderedDirection == false)
            {
                Vector3 p1 = Vector3.zero;
                Vector3 p2 = Vector3.zero;
                float fLast = 0f;
                float fCurrent = 0f;
                
                if (FingerType == FingerTypes.Stick)
                {
            
                    if (m_ToOrderedFingerPos.Equals(Vector2.zero) == true)
                    {
                        p1 = ConvertPosition(current.CurInfo.Pos);
                    }
                    else
                    {
                        if (m_ToOrderedFingerPos.Equals(Vector2.zero) == false)
                        {
                           current.ToOrderedInfo.Pos = new Vector2((Screen.width * m_ToOrderedFingerPos.x), Screen.height - (Screen.height * m_ToOrderedFingerPos.y));
                        }

                        // When ordered positions are set, the fractions replace the finger
                        // positions entirely, so the finger's actual location does not affect the
                        // Stick direction.
                        p1 = (Vector3)(new Vector2((Screen.width * m_ToOrderedFingerPos.x), (Screen.height * m_ToOrderedFingerPos.y)));
                    }

                    if (m_FromOrderedFingerPos.Equals(Vector2.zero) == true)
                    {
                        p2 = ConvertPosition(current.StartInfo.Pos);
                    }
                    else
                    {
                        if (m_FromOrderedFingerPos.Equals(Vector2.zero) == false)
                        {
                            current.FromOrderedInfo.Pos = new Vector2((Screen.width * m_FromOrderedFingerPos.x), Screen.height - (Screen.height * m_FromOrderedFingerPos.y));
                        }

                        p2 = (Vector3)(new Vector2((Screen.width * m_FromOrderedFingerPos.x), (Screen.height * m_FromOrderedFingerPos.y)));
                    }

                    fCurrent = current.CurInfo.Time;
                    fLast = current.StartInfo.Time;
                }                
                else if (FingerType == FingerTypes.Drag)
                {                             
                    p1 = ConvertPosition(current.CurInfo.Pos);
                    p2 = ConvertPosition(prevPos);
                    fCurrent = current.CurInfo.Time;
                    fLast = prevTime;                                      
                }
                else
                {
                    Debug.LogError("MoveDirection Option is need stck or drag Type");
                    return;
                }
                
                if(m_AutoMovingMode == true)
                {               
                    Vector3 temporary_power = (p1 - p2);               
                    // For example, a Drag step of 30 units in 0.1 seconds is 300 per second. With
                    // m_Velocity 200, that sends OnRunMovingMode.
                    float fSpeed = temporary_power.magnitude / (fCurrent - fLast);
                    if (m_Velocity > fSpeed)
                    {
                        MessageGenerator.instance.SendMessage("OnWalkMovingMode");
                    }
                    else
                    {
                        MessageGenerator.instance.SendMessage("OnRunMovingMode");
                    }               
                }

                if (FixedAngleUnit.Equals(-1f) == false)
                {
                    // Vec2Angle comes from MathfEx and gives the angle from p2 to p1 that is
                    // snapped below.
                    float Theta = MathfEx.Vec2Angle(p2, p1);
                    float Remainder;
                    Vector3 Degree;
                 
                    // Rounds to the nearest multiple of the unit, going up only past half a unit.
                    // With unit 45, Theta 70 gives 70 % 45 = 25 > 22.5, so it becomes 45 + 45 =
                    // 90. Theta 100 gives remainder 10, so it becomes 90.
                    Remainder = (Theta % FixedAngleUnit) > (FixedAngleUnit / 2) ? FixedAngleUnit : 0;                    
                    Theta = ((int)(Theta / FixedAngleUnit) * FixedAngleUnit) + Remainder;                    
                    // Rotates +X by Theta around Y and then negates x and z. Theta 0, for example,
                    // gives (-1, 0, 0).
                    Degree = Quaternion.Euler(0, Theta, 0) * new Vector3(1, 0, 0);
                    Degree.x = -Degree.x;
                    Degree.z = -Degree.z;
                    Direction = Degree;
                    
                    // AvoidDirection snaps the already snapped angle again to the nearest
                    // multiple of 90, rounding up past 45 as UpdateDirection does. With unit 30
                    // and Theta 30, 30 % 90 = 30 is not above 45, so it stays at 0.
                    Remainder = (Theta % 90) > (45) ? 90 : 0;
                    Theta = ((int)(Theta / 90) * 90) + Remainder;
                    Degree = Quaternion.Euler(0, Theta, 0) * new Vector3(1, 0, 0);
                    Degree.x = -Degree.x;
                    Degree.z = -Degree.z;
                    AvoidDirection = Degree;
                }
                else
                {
                    // Maps the screen delta onto the ground plane: x is negated and screen y
                    // becomes z. A delta of (30, -40) becomes (-30, 0, -40), which normalizes to
                    // (-0.6, 0, -0.8).
                    Vector3 vTemp = (p1 - p2);                
                    vTemp.x = -vTemp.x;
                    vTemp.z = vTemp.y;
                    vTemp.y = 0;
                    vTemp.Normalize();                
                    Direction = vTemp;
                    AvoidDirection = vTemp;
                }
            }
            else
            {
                // The Inspector value is used as given for both directions, without being
                // normalized.
                Direction = OrderedDirection;
                AvoidDirection = OrderedDirection;
            }
        }
    }
    
    /// <summary>
    /// Puts this object's id back into Observe if a Direction failure removed it, so a drag that
    /// becomes valid again resumes. It then either latches IO, extends the path, or sends
    /// OnFingerObject.
    /// </summary>
    private void OnFingerDragMove_UpdateState(FingerInfo current, int fingerIndex, Vector2 fingerPos, Vector2 delta)
    {
        int ObserveIndex = current.Observe.BinarySearch(UniqueId);
        if (ObserveIndex < 0)
        {
            current.Observe.Add(UniqueId);
        }

        if (FingerType == FingerTypes.IO)
        {                       
            // The IO down handler already latches on a successful press, so further drag moves of
            // that press return here without sending anything.
            if (m_IOState == true)
            {
                if (DebugMessage == true)
                {
                    Util.DebugLog("IO Event Already");
                }
                return;
            }

            m_IOState = true;
            m_IOFingerIndex = fingerIndex;            
            if (DebugMessage == true)
            {
                Util.DebugLog("IO Event On");
            }
        }

        // In path modes a drag step only adds a ground point. Messages in those modes come from
        // press and release.
        if ((InputMessage == InputMessages.MovePosition) || (InputMessage == InputMessages.MovePath))
        {
            if (Paths == null)
            {
                Debug.LogError("null == Paths");
                return;
            }
            AddFingerToPath(fingerPos);
        }
        else 
        {
            MessageGenerator.instance.OnFingerObject(this);
            // Remembering the finger makes the release send OffFingerObject for it.
            if (m_GenerateEventList.Contains(fingerIndex) == false)
            {
                m_GenerateEventList.Add(fingerIndex);
            }
        }
    }


    /// <summary>
    /// Draws an icon at the ordered positions of every shared record. These are screen-space values
    /// passed directly as gizmo positions.
    /// </summary>
    void OnDrawGizmos()
    {
        if (FingerInfos == null)
        {
            return;
        }

        foreach (FingerInfo Info in FingerInfos)
        {

            if (Info == null)
            {
                continue;
            }
            
            // Records without ordered positions keep whatever FromOrderedInfo and ToOrderedInfo
            // held when created, and an icon is still drawn for them.
            Gizmos.DrawIcon((Vector3)Info.FromOrderedInfo.Pos,"FixedPos");            
            Gizmos.DrawIcon((Vector3)Info.ToOrderedInfo.Pos,"FixedPos");            
        }
    }

    /// <summary>
    /// Sets Direction and AvoidDirection for MoveDirection and Dash, from Start (or the From
    /// fraction) to Cur (or the To fraction). Only the record's positions are read, so fingerIndex
    /// and fingerPos do not change the result. It uses the same snapping as the drag path.
    /// </summary>
    private void UpdateDirection(int fingerIndex, Vector2 fingerPos, FingerInfo current)
    {
        if ((InputMessage == InputMessages.MoveDirection) 
            || (InputMessage == InputMessages.Dash) )
        {
            Vector3 p1 = Vector3.zero;
            Vector3 p2 = Vector3.zero;
            
            if (m_ToOrderedFingerPos.Equals(Vector2.zero) == true)
            {
                p1 = ConvertPosition(current.CurInfo.Pos);
            }
            else
            {                
                // Unlike the Stick drag path, this does not also write the ordered position back
                // into the record.
                p1 = (Vector3)(new Vector2((Screen.width * m_ToOrderedFingerPos.x), (Screen.height * m_ToOrderedFingerPos.y)));
            }

            if (m_FromOrderedFingerPos.Equals(Vector2.zero) == true)
            {
                p2 = ConvertPosition(current.StartInfo.Pos);
            }
            else
            {
                p2 = (Vector3)(new Vector2((Screen.width * m_FromOrderedFingerPos.x), (Screen.height * m_FromOrderedFingerPos.y)));
            }
            
            if (FixedAngleUnit.Equals(-1f) == false)
            {
                float Theta = MathfEx.Vec2Angle(p2, p1);
                float Remainder;
                Vector3 Degree;
             
                Remainder = (Theta % FixedAngleUnit) > (FixedAngleUnit / 2) ? FixedAngleUnit : 0;                    
                Theta = ((int)(Theta / FixedAngleUnit) * FixedAngleUnit) + Remainder;                    
                Degree = Quaternion.Euler(0, Theta, 0) * new Vector3(1, 0, 0);
                Degree.x = -Degree.x;
                Degree.z = -Degree.z;
                Direction = Degree;
                
                // The 90-degree snap rounds up past 45, as in the drag path.
                Remainder = (Theta % 90) > (45) ? 90 : 0;
                Theta = ((int)(Theta / 90) * 90) + Remainder;
                Degree = Quaternion.Euler(0, Theta, 0) * new Vector3(1, 0, 0);
                Degree.x = -Degree.x;
                Degree.z = -Degree.z;
                AvoidDirection = Degree;
            }
            else
            {
                // With no ordered positions and Cur equal to Start, which is the case right after
                // a press, this delta is zero and Normalize leaves both directions at zero.
                Vector3 vTemp = (p1 - p2);                
                vTemp.x = -vTemp.x;
                vTemp.z = vTemp.y;
                vTemp.y = 0;
                vTemp.Normalize();                
                Direction = vTemp;
                AvoidDirection = vTemp;
            }
        }
    }

}
