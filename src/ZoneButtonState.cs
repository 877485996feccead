/*
 * A minimap button for one zone. Set reads the zone template to pick the boss or sub-boss mark and
 * to build the sprite name for the cleared state from its portal flags, then sets the button to
 * NoneClear. SetZoneButtonState chooses the background sprite and alpha for each state and stores
 * it, and ProcessMarkState shows the "me" marker and portal arrows only on the button for
 * MiniMapMgr's current zone. Reset applies the stored state again.
 */
using System;
using UnityEngine;

public class ZoneButtonState : MonoBehaviour
{
	public Int32 int_ZoneTID;
	public ZoneState m_State;
	public string m_ClearAtlas;
	
	public UISlicedSprite m_BackGround;
	public UISprite m_Mark;

	public UISprite m_MarkOfMe;
	public UISprite m_EffectOfMe;

	public UISprite m_LeftArrow;
	public UISprite m_RightArrow;
	public UISprite m_UpArrow;
	public UISprite m_DownArrow;
	
	public float m_NoneClearAlpha;
	public float m_ClearAlpha;

	/// <summary>
	/// Background sprite used in the NoneClear and NextOpen states.
	/// </summary>
	public string m_NoneClearAtlas = "minimap0000";
	

	// Use this for initialization
	void Start ()
	{
		// Missing references are only logged; later state changes still dereference them.
		if( m_BackGround == null )
		{
			Debug.LogError( "m_BackGround == nul" );
		}
		
		if( m_Mark == null )
		{
			Debug.LogError( "m_Mark == nul" );
		}
		
		if( m_LeftArrow == null )
		{
			Debug.LogError( "m_LeftArrow == nul" );
		}
		
		if( m_RightArrow == null )
		{
			Debug.LogError( "m_RightArrow == nul" );
		}
		
		if( m_UpArrow == null )
		{
			Debug.LogError( "m_UpArrow == nul" );
		}
		
		if( m_DownArrow == null )
		{
			Debug.LogError( "m_DownArrow == nul" );
		}
	}

	/// <summary>
	/// Drops the sprite references on destroy or quit.
	/// </summary>
	void Release()
	{	
		m_BackGround = null;
		m_Mark = null;
		m_MarkOfMe = null;
		m_EffectOfMe = null;
		m_LeftArrow = null;
		m_RightArrow = null;
		m_UpArrow = null;
		m_DownArrow = null;
	}

	void OnApplicationQuit()
	{
		Release();
	}
	void OnDestroy()
	{
		Release();
	}
	
	public void Reset()
	{
		SetZoneButtonState( m_State );
	}
	
	public void Set( Zone_BaseData zoneData )
	{
		// A null template is ignored and the button keeps its previous setup.
		if( zoneData == null )
		{
			return;
		}
		
		int_ZoneTID = zoneData.int_ZoneTID;
		
		if( m_Mark != null )
		{
			// The boss flag takes priority over the sub-boss flag; with neither, the mark is
			// hidden.
			if( zoneData.int_ZoneBoss == 1 )
			{
				m_Mark.spriteName = "minimapBoss";
				m_Mark.enabled = true;
			}
			else if( zoneData.int_ZoneSubBoss == 1 )
			{
				m_Mark.spriteName = "minimapSubBoss";
				m_Mark.enabled = true;
			}
			else
			{
				m_Mark.spriteName = string.Empty;
				m_Mark.enabled = false;
			}
		}

		// The name is "minimap" followed by four digits for the left, right, up and down portals,
		// each 1 when that portal is nonzero. Left and up portals give "minimap1010"; no portals
		// give "minimap0000".
		m_ClearAtlas = "minimap";

		if( zoneData.int_ZonePotalLeft == 0 )
		{
			m_ClearAtlas += "0";
		}
		else
		{
			m_ClearAtlas += "1";
		}
		
		if( zoneData.int_ZonePotalRight == 0 )
		{
			m_ClearAtlas += "0";
		}
		else
		{
			m_ClearAtlas += "1";
		}
		
		if( zoneData.int_ZonePotalUP == 0 )
		{
			m_ClearAtlas += "0";
		}
		else
		{
			m_ClearAtlas += "1";
		}
		
		if( zoneData.int_ZonePotalDown == 0 )
		{
			m_ClearAtlas += "0";
		}
		else
		{
			m_ClearAtlas += "1";
		}
		
		SetZoneButtonState( ZoneState.NoneClear );
	}

	public void ProcessMarkState( bool clear )
	{
		// Everything is hidden first, so a button that is not the current zone ends with nothing
		// shown.
		m_LeftArrow.gameObject.active = false;
		m_RightArrow.gameObject.active = false;
		m_UpArrow.gameObject.active = false;
		m_DownArrow.gameObject.active = false;
		m_MarkOfMe.gameObject.active = false;
		m_EffectOfMe.gameObject.active = false;

		if( MiniMapMgr.instance.m_CurrentZoneTID == int_ZoneTID )
		{
			m_MarkOfMe.gameObject.active = true;
			m_EffectOfMe.gameObject.active = true;
			
			// Arrows appear only in the Open and Clear states, and only for portals greater than
			// 0.
			if( clear == true )
			{
				Zone_BaseData zoneData = Zone_BaseDataManager.instance.GetTemplateData(int_ZoneTID);
				if(zoneData == null)
				{
					Debug.LogError("zoneData == null");
				}
				if(zoneData.int_ZonePotalLeft > 0)
				{
					m_LeftArrow.gameObject.active = true;
				}
			
				if(zoneData.int_ZonePotalRight > 0)
				{
					m_RightArrow.gameObject.active = true;
				}
			
				if(zoneData.int_ZonePotalUP > 0)
				{
					m_UpArrow.gameObject.active = true;
				}
			
				if(zoneData.int_ZonePotalDown > 0)
				{
					m_DownArrow.gameObject.active = true;
				}
			}
		}
	}
	
	/// <summary>
	/// NextOpen uses the uncleared sprite with the cleared alpha, while Open and Clear look the
	/// same. An unknown state is logged but still stored.
	/// </summary>
	public void SetZoneButtonState( ZoneState state )
	{
		switch( state )
		{
		case ZoneState.NoneClear:
			m_BackGround.spriteName = m_NoneClearAtlas;
			m_BackGround.alpha = m_NoneClearAlpha;
			m_MarkOfMe.gameObject.active = false;
			m_EffectOfMe.gameObject.active = false;
			ProcessMarkState(false);
			break;
			
		case ZoneState.NextOpen:
			m_BackGround.spriteName = m_NoneClearAtlas;
			m_BackGround.alpha = m_ClearAlpha;
			ProcessMarkState(false);
			break;
			
		case ZoneState.Open:
			m_BackGround.spriteName = m_ClearAtlas;
			m_BackGround.alpha = m_ClearAlpha;
			ProcessMarkState(true);
			break;

		case ZoneState.Clear:
			m_BackGround.spriteName = m_ClearAtlas;
			m_BackGround.alpha = m_ClearAlpha;
			ProcessMarkState(true);
			break;

		default:
			Debug.LogError( "SetZoneButtonState" );
			break;
		}
		
		m_State = state;
	}
}
