/*
 * Singleton component that owns the live event list, updates each event every frame, then deletes
 * the events queued in m_List_AIEvent_Delete by object ID and empties that queue. Deferring
 * removal keeps m_List_AIEvent unchanged while it is being enumerated.
 */
using UnityEngine;
using System.Collections.Generic;

public class CAIEventManager : MonoBehaviour 
{
	private static CAIEventManager s_instance = null;
	public static CAIEventManager instance
	{
		get
		{
			// Falls back to a scene search, then to creating a new GameObject with this component,
			// logging an error in that case.
			if( null == s_instance )
			{
				s_instance = FindObjectOfType( typeof( CAIEventManager ) ) as CAIEventManager;
				if( null == s_instance )
				{
					Debug.LogError( "CAIEventManager" );
					s_instance = ( new GameObject("CAIEventManager") ).AddComponent( typeof( CAIEventManager ) ) as CAIEventManager;
				}
			}
			return s_instance;
		}
	}
	
	private bool m_bAIRunState;
	public List<CAIEvent>	m_List_AIEvent_Delete	= new List<CAIEvent>();
	
	private List<CAIEvent>	m_List_AIEvent	= new List<CAIEvent>();


	public void SetAIRunState(bool bAIRunState)	{	m_bAIRunState = bAIRunState;	}
	public bool GetAIRunState()					{	return m_bAIRunState;	}

	void Awake()
	{
		// Keeps an instance already found or created by the accessor before this Awake ran.
		if( null == s_instance )
		{
			s_instance = this;
		}
	}
	
	void Start()
	{
	}
	
	void Update()
	{
		foreach( CAIEvent aiEvent in m_List_AIEvent )
		{
			aiEvent.Update();
		}
		
		foreach( CAIEvent aiEvent in m_List_AIEvent_Delete )
		{
			DeleteAIEvent(aiEvent.m_nObjectID);
		}
		
		m_List_AIEvent_Delete.Clear();
	}
	
	public List<CAIEvent> GetListAIEvent()
	{
		return m_List_AIEvent;
	}
	
	public void	PushAIEvent( CAIEvent aiEvent )
	{
		m_List_AIEvent.Add( aiEvent );
	}
	
	public CAIEvent	FindAIEvent( int nObjectID )
	{
		foreach( CAIEvent aiEvent in m_List_AIEvent )
		{
			if( aiEvent.m_nObjectID == nObjectID )
				return aiEvent;
		}
		
		return null;
	}
	
	public void	DeleteAIEvent( int nObjectID )
	{
		// Removes only the first event with this ID; returning right after Remove avoids
		// continuing an enumeration over a modified list.
		foreach( CAIEvent aiEvent in m_List_AIEvent )
		{
			if( aiEvent.m_nObjectID == nObjectID )
			{
				m_List_AIEvent.Remove( aiEvent );
				return;
			}
		}
	}
	
	public void Clear()
	{
		m_List_AIEvent.Clear();
	}
}
