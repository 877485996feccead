/*
 * Prefab store for zone scenery, with the same find-or-create singleton and Awake list setup as
 * the other prefab managers. CreateZone gets the zone's template data from MapManager and creates
 * the zone prefab at the origin under the MapManager object. The prefab name serves as both the
 * shape name and the instance name, and the zone ID goes to MapManager.OnCreateObject.
 */
using UnityEngine;
using System.Collections;

public class ZonePrefabMgr : PrefabMgrBase
{
    static ZonePrefabMgr s_instance = null;
    public static ZonePrefabMgr instance
    {
        get
        {
            if( s_instance == null )
            {
				s_instance = FindObjectOfType(typeof(ZonePrefabMgr)) as ZonePrefabMgr;
				if(s_instance == null)
				{
					Debug.LogError( "ZonePrefabMgr" );
					s_instance = new GameObject("ZonePrefabMgr").AddComponent(typeof(ZonePrefabMgr)) as ZonePrefabMgr;
				}
            }
            return s_instance;
        }
    }

    public void OnApplicationQuit()
    {
        base.OnApplicationQuit();
        s_instance = null;
    }

    public void Init()
    {
        base.Init();
    }

    public void Awake ()
    {
        if (DebugMessage == true) {Util.DebugLog(this.gameObject.name + "Awake");}
        base.Awake();
        
        if( null == s_instance || s_instance == this )
        {
			s_instance = this;
			if(null == m_ObjectList)
			{
				m_ObjectList = new ArrayList();
			}
			if(null == m_CreateList)
			{
				m_CreateList = new ArrayList();
			}
			if(null == m_DeleteList)
			{
				m_DeleteList = new ArrayList();
			}
        }
    }

	/// <summary>
	/// Returns false only when the zone or its template data is missing. A prefab name absent from
	/// m_Shapes is logged by the base, and the method still returns true.
	/// </summary>
	public bool CreateZone(int zoneTID)
	{
		ZoneData pZoneData = MapManager.instance.GetZoneData( zoneTID ); 
		if( pZoneData == null || pZoneData.m_TemplateData == null )
		{
			Debug.LogError( "MapManager.instance.GetZoneBaseData(zoneTID) = null" );
			return false;
		}
		
		PrefabInfo pInfo = new PrefabInfo();
		pInfo.position = new Vector3(0.0f, 0.0f, 0.0f); 
		pInfo.shapeName = pZoneData.m_TemplateData.text_ZonePrefabName; 
		pInfo.setName = pZoneData.m_TemplateData.text_ZonePrefabName; 
		pInfo.callback = new CreateCallback(MapManager.instance.OnCreateObject);
		pInfo.parent = MapManager.instance.gameObject;
		pInfo.addData.Add(zoneTID);
		CreateObject(pInfo);

		return true;
	}
}
