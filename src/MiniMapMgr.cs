/*
 * Builds and drives a pop-up minimap of the zones in one stage. Set clones a template button for
 * each zone of the stage found in MapManager's zone list and stores it under its zone ID.
 * SortMinimapButton then lays the buttons out by following each zone's Left, Right, Up and Down
 * portal IDs, and SortTopCenter shifts the layout so it is centred horizontally and hangs below
 * the top, sizing a background behind it. The finished minimap starts hidden; OnOpen and
 * SetForceOpen show or hide it with a TweenPosition, and SetZoneButtonState updates button states
 * as zones are entered or cleared.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class MiniMapMgr : MonoBehaviour
{
    public bool DebugMessage = false;
	/// <summary>
	/// When false, taps on zone buttons are ignored while NetworkMng is in network mode (see
	/// OnGUIEvent).
	/// </summary>
	public bool m_MinimapTouchWarp = false;
	/// <summary>
	/// Template cloned once per zone by Set; Set refuses to build while this is null.
	/// </summary>
	public GameObject m_MotherZoneButton = null;
	
	/// <summary>
	/// Backdrop that SortTopCenter moves and scales to sit behind the laid-out buttons.
	/// </summary>
	public GameObject m_MiniMapBackground = null;

    public int m_CurrentStageTID = -1;
	public int m_CurrentZoneTID = -1;
    /// <summary>
    /// Zone that was current before the last Open update; SetZoneButtonState sets its button back
    /// to Open when the current zone changes.
    /// </summary>
    public int m_PrevZoneTID = -1;

    /// <summary>
    /// Gap in local units added between neighbouring buttons, on top of the button size.
    /// </summary>
    public int m_MarginX = 10;
    public int m_MarginY = 10;

    /// <summary>
    /// First holds a single button's size, then SortMinimapButton replaces it with the width and
    /// height of the bounding box around all placed buttons.
    /// </summary>
    public Vector2 m_MiniMapSize = Vector2.zero;
    /// <summary>
    /// Zone IDs of the leftmost and topmost placed buttons, or -1 before sorting; SortTopCenter
    /// aligns the whole layout against these two.
    /// </summary>
    public int m_SortStandardZoneID_X;
    public int m_SortStandardZoneID_Y;

    /// <summary>
    /// Distance kept between the top edge of the layout and the local origin.
    /// </summary>
    public float m_MinMapStartOffsetY = 0.0f;

    /// <summary>
    /// Size of one button, read from the first zone's UISlicedSprite; every button is assumed to
    /// share it.
    /// </summary>
    private Vector2 m_ZoneTexSize = Vector2.zero;
    /// <summary>
    /// Zone buttons keyed by ZoneTID; the key is also how portal IDs are resolved to neighbour
    /// buttons.
    /// </summary>
    public Dictionary<int, GameObject> m_ZoneButtonList = new Dictionary<int, GameObject>();

    /// <summary>
    /// False until Set finishes a build; while false, Update keeps calling Set with the stored IDs.
    /// </summary>
    public bool m_CompleteSet = false;

    static private MiniMapMgr s_instance = null;
    static public MiniMapMgr instance
    {
        get
        {
            // 종속성에 mono가 있으면 하이라키에서 찾는다
            if (null == s_instance)
            {
                // A lookup can happen before Awake has run, so the hierarchy is searched and the
                // result cached.
                s_instance = (MiniMapMgr)FindObjectOfType(typeof(MiniMapMgr));
                if (null == s_instance)
                {
                    return null;
                }
            }

            return s_instance;
        }
    }

    void Awake()
    {
        if (DebugMessage)
        {
            Util.DebugLog(gameObject.name + "Awake");
        }

        // Only the first instance registers itself; a later one keeps the earlier reference.
        if (null == s_instance)
        {
            s_instance = this;
        }
    }

    void OnApplicationQuit()
    {
        s_instance = null;
        // Destroys the buttons and clears the IDs so nothing is left over from a previous run.
        Init();
    }

	// Use this for initialization
	void Start () {
		if(m_MotherZoneButton == null){
			Debug.LogError("m_MotherZoneButton");
		}
	}
	
	void OnDestroy(){
		m_MotherZoneButton = null;
		m_MiniMapBackground = null;
        // Init has to run before the list is nulled, because it enumerates m_ZoneButtonList to
        // destroy each button.
        Init();
        m_ZoneButtonList = null;
	}

	/// <summary>
	/// Destroys every cloned button and returns all build state to its unset values, so the next
	/// Set starts from an empty map.
	/// </summary>
	public void Init(){
        foreach (KeyValuePair<int, GameObject> Info in m_ZoneButtonList)
        {
            Destroy(Info.Value);
		}

        m_ZoneButtonList.Clear();
        m_CompleteSet = false;
        m_CurrentStageTID = -1;
		m_CurrentZoneTID = -1;
        m_PrevZoneTID = -1;
        m_MiniMapSize = Vector2.zero;
        m_ZoneTexSize = Vector2.zero;
    }

    /// <summary>
    /// Calls Reset on each button's ZoneButtonState so the buttons show their initial state again
    /// before the minimap is displayed.
    /// </summary>
    private void Reset()
    {
        foreach (KeyValuePair<int, GameObject> Info in m_ZoneButtonList)
        {
            ZoneButtonState TempState = (ZoneButtonState)Info.Value.GetComponent<ZoneButtonState>();

            if (TempState != null)
            {
                TempState.Reset();
            }
        }
    }

    /// <summary>
    /// Rebuilds the minimap for a stage. Non-positive IDs, or a current zone in MapManager that is
    /// a Town, leave everything unchanged; otherwise old buttons are destroyed first.
    /// </summary>
    public void Set(int stageTID, int currentZoneTID)
    {
        if (stageTID <= 0 || currentZoneTID <= 0)
        {
            return;
        }
        if (MapManager.instance.m_CurrentZoneData.m_TemplateData.int_ZoneType == Zone_BaseData.ZoneType.Town)
        {
            return;
        }

        Init();

        // The IDs are stored before the template check, so Update can retry the build every frame
        // until the template is assigned.
        m_CurrentStageTID = stageTID;
        m_CurrentZoneTID = currentZoneTID;

        if (m_MotherZoneButton == null)
        {
            Debug.LogError("m_MotherZoneButton == null");
            return;
        }

		GameObject zone = null;
        ZoneButtonState zoneButtonState = null;
        UIButtonMessage buttonMessage = null;

        foreach (KeyValuePair<int, ZoneData> Info in MapManager.instance.GetZoneDataList())
        {
            // Zones from other stages are skipped, so only this stage's zones get buttons.
            if ( Info.Value.m_TemplateData.int_StageTID != stageTID)
		    {
			    continue;
		    }

		    // The clone is parented under this object, so moving or hiding this object moves or
		    // hides every button.
		    zone = NGUITools.AddChild(gameObject, m_MotherZoneButton);

		    if(zone == null){
			    Debug.LogError("zone == null");
			    continue;
		    }

            zone.name = Info.Value.m_TemplateData.text_ZonePrefabName;

            buttonMessage = zone.GetComponentInChildren<UIButtonMessage>();
            if (buttonMessage == null)
            {
                Debug.LogError("buttonMessage == null");
                continue;
            }
            // The button's messages are sent to this manager instead of to the button itself.
            buttonMessage.target = gameObject;

            zoneButtonState = zone.GetComponentInChildren<ZoneButtonState>();

            if (zoneButtonState == null)
            {
                Debug.LogError("zoneButtonState == null");
                continue;
            }

            zoneButtonState.Set(Info.Value.m_TemplateData);

            // Only the first zone that has a UISlicedSprite is measured; later buttons reuse that
            // size.
            if (m_MiniMapSize == Vector2.zero)
            {
               UISlicedSprite TexSprite = zone.GetComponentInChildren<UISlicedSprite>();

               if (TexSprite != null)
               {
                   m_ZoneTexSize = TexSprite.transform.localScale;
                   m_MiniMapSize = TexSprite.transform.localScale;
               }
            }

            // The zone the player is in starts in the Open state.
            if (Info.Value.m_TemplateData.int_ZoneTID == m_CurrentZoneTID)
            {
                zoneButtonState.SetZoneButtonState(ZoneState.Open);
            }

			// A stage with two zones sharing a ZoneTID would make Dictionary.Add throw here.
			m_ZoneButtonList.Add(Info.Value.m_TemplateData.int_ZoneTID, zone);
        }

        // Layout must come before centring, because SortTopCenter reads the size and the standard
        // IDs that SortMinimapButton sets.
        SortMinimapButton();
        SortTopCenter();

        m_CompleteSet = true;
        // The built minimap starts hidden; this also stops Update, so the build does not repeat.
        gameObject.SetActiveRecursively(false);
    }

    void Update()
    {
        // Only runs while the object is active, which means before a build has completed.
        if (m_CompleteSet == false)
        {
            Set(m_CurrentStageTID, m_CurrentZoneTID);
        }
    }

    /// <summary>
    /// Toggles the minimap. Opening activates it first so the tween is visible; closing leaves it
    /// active while the tween plays back, and TweenPositionEnd hides it at the end.
    /// </summary>
    public void OnOpen()
    {
        TweenPosition TweenPos = gameObject.GetComponent<TweenPosition>();

        if (TweenPos == null)
        {
            return;
        }

        // Legacy Unity active flag: an inactive minimap means this call opens it.
        bool bOpen = !gameObject.active;

        if (bOpen == true)
        {
            gameObject.SetActiveRecursively(bOpen);
            Reset();
        }

        TweenPos.Play(bOpen);
        TweenPos.Reset();
    }

    /// <summary>
    /// Opens or closes the minimap no matter what state it is in now, and copies the open flag into
    /// the scene's AutoAttack.GameOver.
    /// </summary>
    public void SetForceOpen(bool bOpen)
    {
        if (bOpen == true)
        {
            gameObject.SetActiveRecursively(bOpen);
            Reset();
        }

        AutoAttack AA = (AutoAttack)FindObjectOfType(typeof(AutoAttack));
        // Set before the tween check, so the flag changes even when there is no TweenPosition.
        AA.GameOver = bOpen;

        TweenPosition TweenPos = gameObject.GetComponent<TweenPosition>();

        if (TweenPos == null)
        {
            return;
        }

        TweenPos.Play(bOpen);
        TweenPos.Reset();
    }

    /// <summary>
    /// Applies a zone state from outside to its button. Unknown zones, or zones that MapManager has
    /// no template for, are ignored.
    /// </summary>
    public void SetZoneButtonState(MiniMapZoneState zoneState)
    {
        if (m_ZoneButtonList == null)
        {
            return;
        }

        if (!m_ZoneButtonList.ContainsKey(zoneState.int_ZoneTID))
        {
            return;
        }

        GameObject zoneButton = m_ZoneButtonList[zoneState.int_ZoneTID];

        ZoneData TempData = MapManager.instance.GetZoneData(zoneState.int_ZoneTID);

        if (TempData == null || TempData.m_TemplateData == null)
        {
            return;
        }

        ZoneButtonState TempZoneState = null;

        if( zoneState.m_State == ZoneState.Open )
        {
            // Open makes the zone the current one and remembers the previous current zone.
            m_PrevZoneTID = m_CurrentZoneTID;
            m_CurrentZoneTID = zoneState.int_ZoneTID;
        }
        else if (zoneState.m_State == ZoneState.Clear )
        {
            //ZoneState.Clear 주변 상태 검색코드
            if (TempData.m_TemplateData.int_ZonePotalLeft != 0 && m_ZoneButtonList.ContainsKey(TempData.m_TemplateData.int_ZonePotalLeft))
            {
                // When a zone is cleared, each portal neighbour that is still NoneClear moves up
                // to NextOpen. A portal ID of 0 means no neighbour in that direction.
                TempZoneState = m_ZoneButtonList[TempData.m_TemplateData.int_ZonePotalLeft].GetComponent<ZoneButtonState>();

                if (TempZoneState.m_State == ZoneState.NoneClear)
                {
                    TempZoneState.SetZoneButtonState(ZoneState.NextOpen);
                }
            }

            if (TempData.m_TemplateData.int_ZonePotalRight != 0 && m_ZoneButtonList.ContainsKey(TempData.m_TemplateData.int_ZonePotalRight))
            {
                TempZoneState = m_ZoneButtonList[TempData.m_TemplateData.int_ZonePotalRight].GetComponent<ZoneButtonState>();

                if (TempZoneState.m_State == ZoneState.NoneClear)
                {
                    TempZoneState.SetZoneButtonState(ZoneState.NextOpen);
                }
            }
            
            if (TempData.m_TemplateData.int_ZonePotalUP != 0 && m_ZoneButtonList.ContainsKey(TempData.m_TemplateData.int_ZonePotalUP))
            {
                TempZoneState = m_ZoneButtonList[TempData.m_TemplateData.int_ZonePotalUP].GetComponent<ZoneButtonState>();

                if (TempZoneState.m_State == ZoneState.NoneClear)
                {
                    TempZoneState.SetZoneButtonState(ZoneState.NextOpen);
                }
            }

            if (TempData.m_TemplateData.int_ZonePotalDown != 0 && m_ZoneButtonList.ContainsKey(TempData.m_TemplateData.int_ZonePotalDown))
            {
                TempZoneState = m_ZoneButtonList[TempData.m_TemplateData.int_ZonePotalDown].GetComponent<ZoneButtonState>();

                if (TempZoneState.m_State == ZoneState.NoneClear)
                {
                    TempZoneState.SetZoneButtonState(ZoneState.NextOpen);
                }
            }
        }

        ZoneButtonState NewZoneState = null;

        // Runs on every call, not only for Open. For example, after Open on zone 3 and then on
        // zone 5, the previous zone is 3 and its button is set back to Open before 5's button gets
        // the new state.
        if (m_PrevZoneTID > 0 && m_PrevZoneTID != m_CurrentZoneTID)
        {
            //이전 현재 zone 상태를 다시 Open로 바꾼다
            NewZoneState = m_ZoneButtonList[m_PrevZoneTID].GetComponent<ZoneButtonState>();
            NewZoneState.SetZoneButtonState(ZoneState.Open);
        }

        NewZoneState = zoneButton.GetComponent<ZoneButtonState>();
        NewZoneState.SetZoneButtonState(zoneState.m_State);
    }

    /// <summary>
    /// Places each zone next to an already-placed portal neighbour and measures the bounding box of
    /// the result. The first button in the dictionary stays where it is and anchors the layout.
    /// </summary>
    private void SortMinimapButton()
    {
        if (m_ZoneButtonList.Count <= 0)
        {
            return;
        }

        bool bFirstButton = true;

        Vector3 Pos = Vector3.zero;
        ZoneData TempData = null;
        GameObject TempObject = null;

        Dictionary<int, GameObject> SortObject = new Dictionary<int, GameObject>();

        Vector2 LeftTop = Vector2.zero;
        Vector2 RightDown = Vector2.zero;

        int Count = 0;

        m_SortStandardZoneID_X = -1;
        m_SortStandardZoneID_Y = -1;

        // Placement walks the portal graph outward from the first button: each pass places every
        // unplaced zone whose Left, Right, Up or Down neighbour is already placed, and the loop
        // repeats until all are placed. A zone with no portal chain back to the first button is
        // never placed, so the loop stops once a pass places nothing.
        while (SortObject.Count != m_ZoneButtonList.Count)
        {
            int PrevCount = SortObject.Count;
            foreach (KeyValuePair<int, GameObject> Info in m_ZoneButtonList)
            {
                TempData = MapManager.instance.GetZoneData(Info.Key);

                if (bFirstButton == true)
                {
                    // The anchor starts the bounding box as its own rectangle. For example, with a
                    // size of 100x60 at (0,0), LeftTop is (-50,-30) and RightDown is (50,30).
                    SortObject.Add(Info.Key, Info.Value);

                    LeftTop.x = Info.Value.transform.localPosition.x - (m_ZoneTexSize.x * 0.5f);
                    LeftTop.y = Info.Value.transform.localPosition.y - (m_ZoneTexSize.y * 0.5f);

                    RightDown.x = Info.Value.transform.localPosition.x + (m_ZoneTexSize.x * 0.5f);
                    RightDown.y = Info.Value.transform.localPosition.y + (m_ZoneTexSize.y * 0.5f);

                    m_SortStandardZoneID_X = Info.Key;
                    m_SortStandardZoneID_Y = Info.Key;

                    bFirstButton = false;
                }
                else if (!SortObject.ContainsKey( Info.Key ) )
                {
                    // A zone whose Left portal is placed goes one button plus margin to its right.
                    // With a size of 100 and margin 10, a neighbour at x 0 puts this zone at x
                    // 110.
                    if (SortObject.ContainsKey(TempData.m_TemplateData.int_ZonePotalLeft) == true)
                    {
                        TempObject = SortObject[TempData.m_TemplateData.int_ZonePotalLeft];
                        
                        Pos = TempObject.transform.localPosition;
                        Pos.x += (m_ZoneTexSize.x + m_MarginX);
                        
                        Info.Value.transform.localPosition = Pos;
                    }
                    else if (SortObject.ContainsKey(TempData.m_TemplateData.int_ZonePotalRight) == true)
                    {
                        TempObject = SortObject[TempData.m_TemplateData.int_ZonePotalRight];
                        
                        Pos = TempObject.transform.localPosition;
                        // A placed Right portal puts this zone to the left of it.
                        Pos.x -= (m_ZoneTexSize.x + m_MarginX);
                        
                        Info.Value.transform.localPosition = Pos;
                    }
                    else if (SortObject.ContainsKey(TempData.m_TemplateData.int_ZonePotalUP) == true)
                    {
                        TempObject = SortObject[TempData.m_TemplateData.int_ZonePotalUP];
                        
                        Pos = TempObject.transform.localPosition;
                        // A placed Up portal puts this zone below it (lower y); a placed Down
                        // portal puts it above (higher y).
                        Pos.y -= (m_ZoneTexSize.y + m_MarginY);
                        
                        Info.Value.transform.localPosition = Pos;
                    }
                    else if (SortObject.ContainsKey(TempData.m_TemplateData.int_ZonePotalDown) == true)
                    {
                        TempObject = SortObject[TempData.m_TemplateData.int_ZonePotalDown];
                        
                        Pos = TempObject.transform.localPosition;
                        Pos.y += (m_ZoneTexSize.y + m_MarginY);
                        
                        Info.Value.transform.localPosition = Pos;
                    }
                    else 
                    {
                        continue;
                    }

                    // Each edge check compares the button centre with the current edge and then
                    // moves the edge to that button's own edge. Continuing the example, x 110 is
                    // beyond 50, so RightDown.x becomes 160 and the width comes out as 210.
                    if (Info.Value.transform.localPosition.x < LeftTop.x)
                    {
                        LeftTop.x = Info.Value.transform.localPosition.x - (m_ZoneTexSize.x * 0.5f);
                        // The leftmost and topmost zones are tracked so SortTopCenter has buttons
                        // to align against.
                        m_SortStandardZoneID_X = Info.Key;
                    }

                    if (Info.Value.transform.localPosition.y < LeftTop.y)
                    {
                        LeftTop.y = Info.Value.transform.localPosition.y - (m_ZoneTexSize.y * 0.5f);
                    }

                    if (Info.Value.transform.localPosition.x > RightDown.x)
                    {
                        RightDown.x = Info.Value.transform.localPosition.x + (m_ZoneTexSize.x * 0.5f);
                    }
                    
                    if (Info.Value.transform.localPosition.y > RightDown.y)
                    {
                        RightDown.y = Info.Value.transform.localPosition.y + (m_ZoneTexSize.y * 0.5f);
                        m_SortStandardZoneID_Y = Info.Key;
                    }

                    SortObject.Add(Info.Key, Info.Value);
                }
            }

            Count++;

            // Stops when a pass adds nothing, so zones that cannot be reached cannot keep the loop
            // running forever.
            if (SortObject.Count == PrevCount)
            {
                break;
            }
        }

        //콤팩트 하기 위한 코드
        m_MiniMapSize.x = RightDown.x - LeftTop.x;
        m_MiniMapSize.y = RightDown.y - LeftTop.y;
    }

    /// <summary>
    /// Moves every button by one offset so the layout is centred on x 0 and its top edge sits at
    /// -m_MinMapStartOffsetY, then fits the background behind it.
    /// </summary>
    private void SortTopCenter()
    {
        if (DebugMessage == true)
        {
            Util.DebugLog("m_MiniMapSize : " + m_MiniMapSize);
        }

        if (m_ZoneButtonList.Count == 0)
        {
            return;
        }

        if (m_SortStandardZoneID_Y == -1 || m_SortStandardZoneID_X == -1)
        {
            return;
        }

        Vector2 relocatePos = Vector2.zero;

        // This puts the leftmost button's left edge at minus half the width. With width 210, size
        // 100 and the leftmost button at x 0, the offset is -55, so the layout spans -105 to 105.
        relocatePos.x = ((m_MiniMapSize.x * -0.5f) + (m_ZoneTexSize.x * 0.5f)) - m_ZoneButtonList[m_SortStandardZoneID_X].transform.localPosition.x;
        // The topmost button's top edge ends at -offset. With y 0, size 60 and offset 20, the
        // shift is -50 and the top edge lands at -20.
        relocatePos.y = -(m_ZoneButtonList[m_SortStandardZoneID_Y].transform.localPosition.y + (m_ZoneTexSize.y * 0.5f) + m_MinMapStartOffsetY);
        
        Vector3 Pos = Vector3.zero;

        foreach (KeyValuePair<int, GameObject> Info in m_ZoneButtonList)
        {
            Pos = Info.Value.transform.localPosition;
            Pos.x += relocatePos.x;
            Pos.y += relocatePos.y;
            
            Info.Value.transform.localPosition = Pos;
        }

        Pos = Vector3.zero;
        // The background is centred halfway down the layout. With height 60, offset 20 and size
        // 60, it sits at y -70 and is 168 high (140 scaled by 1.2), and it is always a little
        // wider than the screen.
        Pos.y -= (m_MiniMapSize.y + m_MinMapStartOffsetY + m_ZoneTexSize.y) * 0.5f;
        Pos.z = m_MiniMapBackground.transform.localPosition.z;
        m_MiniMapBackground.transform.localScale = new Vector3(Screen.width + 10, Mathf.Abs(Pos.y * 2.0f) * 1.2f, 1.0f);
        m_MiniMapBackground.transform.localPosition = Pos;
    }

    /// <summary>
    /// Called for zone button taps. Unless touch warp is enabled, taps are ignored in network mode;
    /// otherwise any tap closes the minimap and clears AutoAttack.GameOver.
    /// </summary>
    void OnGUIEvent(GameObject objectReference)
    {
        if( m_MinimapTouchWarp == false &&  NetworkMng.instance.UseNetworkMode == true )
        {
            return;
        }

		if(objectReference != null && DebugMessage == true){
			Util.DebugLog("OnGUIEvent : " + objectReference.name);
		}
		
		SetForceOpen(false);
    }

    /// <summary>
    /// Pairs with the reverse play in OnOpen and SetForceOpen: once the object is back at the
    /// tween's start position, the minimap is hidden. A finish at the open end leaves it visible.
    /// </summary>
    void TweenPositionEnd()
    {
        TweenPosition TweenPos = gameObject.GetComponent<TweenPosition>();

        if (TweenPos == null)
        {
            return;
        }

        if (gameObject.transform.localPosition == TweenPos.from)
        {
            gameObject.SetActiveRecursively(false);
        }
    }
}
