/*
 * Keeps one FingerInfo record per finger index, updated from FingerGestures events, for other code
 * to read through fingerInfos. A finger-down creates the record or resets it, setting the start,
 * previous and current samples all to the touch position and time. Drag begin, move, end and
 * finger-up then shift the current sample into previous and store the new position and time. This
 * class never removes records, so a lifted finger keeps its last sample until the same index goes
 * down again. Awake keeps the first manager across scene loads.
 */
using UnityEngine;
using System.Collections;

public class FingerInfoMgr : MonoBehaviour 
{
	public bool DebugMessage = false;

	private static FingerInfoMgr s_instance = null;
	/// <summary>
	/// Returns the cached instance, else the first FingerInfoMgr found in the scene, else logs an
	/// error and creates one on a new object.
	/// </summary>
	public static FingerInfoMgr instance
	{
		get
		{
			if( null == s_instance )
			{
				s_instance = FindObjectOfType(typeof(FingerInfoMgr)) as FingerInfoMgr;
				if( null == s_instance )
				{
					Debug.LogError("FingerInfoMgr");	

					s_instance = (new GameObject("FingerInfoMgrContainer")).AddComponent(typeof(FingerInfoMgr)) as FingerInfoMgr;
				}
			}
			
			return s_instance;
		}
	}	
			
	void OnApplicationQuit()
	{
		if( DebugMessage ) Util.DebugLog("[OnApplicationQuit] FingerInfoMgr" );

		// Clearing the cache makes the next accessor call search again instead of returning this
		// instance.
		s_instance = null;

		if( DebugMessage ) Util.DebugLog("]OnApplicationQuit[ FingerInfoMgr" );
	}
	
	void Awake()
	{
		if( DebugMessage ) Util.DebugLog("[Awake] FingerInfoMgr" );

		// Only the first instance becomes the shared one and survives scene loads; later copies
		// remain but are not returned by instance.
		if( null == s_instance )
		{
		    DontDestroyOnLoad(this);
			s_instance = this;			
		}
		
		if( DebugMessage ) Util.DebugLog("]Awake[ FingerInfoMgr" );
	}
	
	/// <summary>
	/// Holds FingerInfo objects; both lookups skip null entries.
	/// </summary>
	private ArrayList FingerInfos = new ArrayList();
	public ArrayList fingerInfos
	{
		get
		{
			return FingerInfos;
		}
	}
	
	void OnEnable() 
	{
		// Subscribed here and removed in OnDisable, so a disabled manager stops updating its
		// records.
		FingerGestures.OnFingerDown     += FingerGestures_OnFingerDown;
        FingerGestures.OnFingerDragBegin+= FingerGestures_OnFingerDragBegin;
		FingerGestures.OnFingerDragMove += FingerGestures_OnFingerDragMove;		
		FingerGestures.OnFingerDragEnd  += FingerGestures_OnFingerDragEnd;
		FingerGestures.OnFingerUp       += FingerGestures_OnFingerUp;
	}
	
	void OnDisable() 
	{
		FingerGestures.OnFingerDown     -= FingerGestures_OnFingerDown;
        FingerGestures.OnFingerDragBegin-= FingerGestures_OnFingerDragBegin;
		FingerGestures.OnFingerDragMove -= FingerGestures_OnFingerDragMove;		
		FingerGestures.OnFingerDragEnd  -= FingerGestures_OnFingerDragEnd; 
		FingerGestures.OnFingerUp       -= FingerGestures_OnFingerUp;
	}
	
	// ------------------------------------------
    // EVENT HANDLERS
    // ------------------------------------------
	
	void FingerGestures_OnFingerDown( int fingerIndex, Vector2 fingerPos )
	{
		if( DebugMessage ) Util.DebugLog("[FingerGestures_OnFingerDown] FingerInfoMgr");

		// Linear search by finger index; the first match wins.
		FingerInfo tempInfo = null;
		foreach( FingerInfo info in FingerInfos )
		{
			if( null == info ) continue;
			if( info.Index == fingerIndex )
			{
				tempInfo = info;
				break;
			}
		}
		
		if( null == tempInfo )
		{
			FingerInfo newFingerInfo = new FingerInfo();
			newFingerInfo.Index = fingerIndex;
			newFingerInfo.PrevInfo.Pos = fingerPos;
			newFingerInfo.PrevInfo.Time = Time.time;
			newFingerInfo.StartInfo.Pos = fingerPos;
			newFingerInfo.StartInfo.Time = Time.time;
			newFingerInfo.CurInfo.Pos = fingerPos;
			newFingerInfo.CurInfo.Time = Time.time;
			FingerInfos.Add( newFingerInfo );
			return;
		}
		else 
		{
			tempInfo.Index = fingerIndex;
			tempInfo.PrevInfo.Pos = fingerPos;
			tempInfo.PrevInfo.Time = Time.time;
			tempInfo.StartInfo.Pos = fingerPos;
			tempInfo.StartInfo.Time = Time.time;
			tempInfo.CurInfo.Pos = fingerPos;
			tempInfo.CurInfo.Time = Time.time;
		}
		
		if( DebugMessage ) Util.DebugLog("]FingerGestures_OnFingerDown[ FingerInfoMgr");
	}
	
	void FingerGestures_OnFingerDragBegin( int fingerIndex, Vector2 fingerPos, Vector2 startPos )
	{
		if( DebugMessage ) Util.DebugLog("[FingerGestures_OnFingerDragBegin] FingerInfoMgr");
		
		// StartInfo stays at the finger-down sample; only the previous and current samples move.
		UpdateFingerInfo( fingerIndex, fingerPos );
		
		if( DebugMessage ) Util.DebugLog("]FingerGestures_OnFingerDragBegin[ FingerInfoMgr" );		
	}
	
	void FingerGestures_OnFingerDragMove( int fingerIndex, Vector2 fingerPos, Vector2 delta )
	{
		if( DebugMessage ) Util.DebugLog("[FingerGestures_OnFingerDragMove] FingerInfoMgr");
		
		UpdateFingerInfo( fingerIndex, fingerPos );
		
		if( DebugMessage ) Util.DebugLog("]FingerGestures_OnFingerDragMove[ FingerInfoMgr" );		
	}	
	
	void FingerGestures_OnFingerDragEnd( int fingerIndex, Vector2 fingerPos )
	{
		if( DebugMessage ) Util.DebugLog("[FingerGestures_OnFingerDragEnd] FingerInfoMgr");
		
		UpdateFingerInfo( fingerIndex, fingerPos );
		
		if( DebugMessage ) Util.DebugLog("]FingerGestures_OnFingerDragEnd[ FingerInfoMgr" );		
	}	
	
	void FingerGestures_OnFingerUp( int fingerIndex, Vector2 fingerPos, float timeHeldDown )
	{
		if( DebugMessage ) Util.DebugLog("[FingerGestures_OnFingerUp] FingerInfoMgr");

		UpdateFingerInfo( fingerIndex, fingerPos );
		
		if( DebugMessage ) Util.DebugLog("]FingerGestures_OnFingerUp[ FingerInfoMgr" );		
	}
	
	/// <summary>
	/// A finger with no record, meaning no down event was seen for it, is ignored. With current
	/// (10,20) at t=1.0, a move to (15,20) at t=1.1 leaves previous (10,20)/1.0 and current
	/// (15,20)/1.1, so the last step spans those two samples.
	/// </summary>
	void UpdateFingerInfo( int fingerIndex, Vector2 fingerPos )
	{
		FingerInfo tempInfo = null;
		foreach( FingerInfo info in FingerInfos )
		{
			if( null == info ) continue;
			if( info.Index == fingerIndex )
			{
				tempInfo = info;
				break;
			}
		}
		
		if( null == tempInfo )
		{
			return;
		}
		else 
		{			
			tempInfo.PrevInfo.Pos = tempInfo.CurInfo.Pos;
			tempInfo.PrevInfo.Time = tempInfo.CurInfo.Time;
			tempInfo.CurInfo.Pos = fingerPos;
			tempInfo.CurInfo.Time = Time.time;
		}		
	}	
}
