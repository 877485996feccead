/*
 * Holds one timed AI event tied to an object ID, ticked by the manager each frame and acting only
 * when its timer reports a period. With no current zone it queues itself for removal; in a ready
 * dungeon where this client is master it counts m_fCurrSec down, clamped at zero.
 */
using UnityEngine;

public class CAIEvent 
{
	public enum AI_EVENT_TYPE
	{
		AI_EVENT_TIME_ATTACK = 1,
	}

	public float				m_fCurrSec	= 0.0f;
	public int					m_nObjectID = -1;
	public AI_EVENT_TYPE		m_Type = AI_EVENT_TYPE.AI_EVENT_TIME_ATTACK;
	
	private CTimer				m_Timer	= new CTimer();
	
	public CTimer timer
	{
		get{ return m_Timer; }
	}
	
	public CAIEvent()
	{
		timer.Start( 0.5f );
	}
	
	public void Update()
	{
		if( !timer.ConsumePeriodly() ) return;

        if (MapManager.instance.m_CurrentZoneData == null)
        {
            // Queued rather than removed here, because the manager is enumerating its event list
            // during this call.
            CAIEventManager.instance.m_List_AIEvent_Delete.Add(this);
            return;
        }

        Zone_BaseData.ZoneType iZoneType = MapManager.instance.m_CurrentZoneData.m_TemplateData.int_ZoneType;
		switch(iZoneType)
		{
			case Zone_BaseData.ZoneType.Dungeon:
				if( PartyMgr.instance.IsIamDungeonMaster() &&
				    PartyMgr.instance.IsZoneReadyToRun())
				{
					AI_EVENT_TYPE eventType = m_Type;
					switch( eventType ) 
					{
					case AI_EVENT_TYPE.AI_EVENT_TIME_ATTACK :
						m_fCurrSec -= timer.consumedTime;
						
						if(m_fCurrSec < 0.0f)
						{
							m_fCurrSec = 0;
						}
						
						break;
						
					default :
						break;
					}
				}
				break;
			
			default :
				break;
		}
	}
}
