/*
 * Holds a zone's template, its created object and its clear state.
 */
using UnityEngine;

public class ZoneData
{
	public Zone_BaseData			m_TemplateData	= null;
	public GameObject				m_CreateObject	= null;
	public ZoneState				m_State			= ZoneState.NoneClear;


	
	public void Clear()
	{
		m_TemplateData = null;
		m_CreateObject = null;
		m_State = ZoneState.NoneClear;		
	}

	~ZoneData()
	{
		Clear();
	}
}
