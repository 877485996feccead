/*
 * Tracks the current zone's spawner data by spawner id, along with the spawner GameObjects built
 * from it. Each add path (a single record, a server list or a whole zone's templates) records the
 * data and asks SpawnerPrefabMgr to create the spawner. When an object comes back through
 * OnCreateObject, it is given its data through its Spawner component and stored under the same id.
 * DestroyAllSpawnerGroup destroys the loaded objects and empties both maps. A lazily found or
 * created singleton gives access to it.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;
using System;

public class SpawnerManager : MonoBehaviour
{
	/// <summary>
	/// Cached singleton, set by the first Awake or by the instance getter, and cleared on
	/// application quit.
	/// </summary>
	private static SpawnerManager	                    s_instance = null;
	/// <summary>
	/// Spawner id to data. The key is the template id for AddSpawnerData(data) and
	/// CreateSpawnerGroup, but the server instance id for the list overload.
	/// </summary>
	private Dictionary<int, Zone_SpawnerData>           m_ZoneSpawnerDataList = new Dictionary<int, Zone_SpawnerData>();
	/// <summary>
	/// Spawner id to loaded object, filled only by OnCreateObject.
	/// </summary>
	private Dictionary<int, GameObject>                 m_LoadedSpawnerList = new Dictionary<int, GameObject>();
	
	internal bool	m_DebugMessage				        = false;

	public static SpawnerManager instance
	{
		// The cached instance is used first, then one found in the scene; only if neither exists
		// is an error logged and a new GameObject with this component created.
		get
		{
			if (null == s_instance)
			{
				s_instance = FindObjectOfType(typeof(SpawnerManager)) as SpawnerManager;
				if (null == s_instance)
				{
					Debug.LogError("SpawnerManager");
					s_instance = (new GameObject("SpawnerManager")).AddComponent(typeof(SpawnerManager)) as SpawnerManager;
				}
			}

			return s_instance;
		}
	}

	void OnApplicationQuit()
	{
		// Spawners are destroyed before the maps are dropped, because DestroyAllSpawnerGroup walks
		// both maps.
		DestroyAllSpawnerGroup();

		if (null != m_ZoneSpawnerDataList)
		{
			m_ZoneSpawnerDataList.Clear();
			m_ZoneSpawnerDataList = null;
		}
		if (null != m_LoadedSpawnerList)
		{
			m_LoadedSpawnerList.Clear();
			m_LoadedSpawnerList = null;
		}

		s_instance = null;
	}

	void Awake()
	{
		if ( m_DebugMessage == true )
			Util.DebugLog(gameObject.name + "Awake");

		// The first instance to wake keeps the slot; a later one does not replace it.
		if (null == s_instance)
			s_instance = this;
	}

	/// <summary>
	/// Returns the live dictionary, so changes made by the caller change the manager's state.
	/// </summary>
	public Dictionary<int, Zone_SpawnerData> GetZoneSpawnerDataList()
	{
		return m_ZoneSpawnerDataList;
	}

	public Zone_SpawnerData GetZoneSpawnerData(int TID)
	{
		// An unknown id is logged and gives null instead of an exception.
		if (!m_ZoneSpawnerDataList.ContainsKey(TID) == true)
		{
			Debug.LogError("m_ZoneSpawnerDataList.ContainsKey(TID) == false : " + TID);
			return null;
		}
		
		return m_ZoneSpawnerDataList[TID];
	}

	/// <summary>
	/// The player spawner is a zone entry whose target TID is 0. The first match in dictionary
	/// order is returned, or null if there is none.
	/// </summary>
	public Zone_SpawnerData GetZonePlayerSpawnerData(Int32 zoneTID)
	{
		foreach(KeyValuePair<int, Zone_SpawnerData> pair in m_ZoneSpawnerDataList)
		{
			if (pair.Value.int_ZoneTID == zoneTID && pair.Value.int_TargetTID == 0)
			{
				return pair.Value;
			}
		}

		return null;
	}
	
	/// <summary>
	/// Appends to the caller's list without clearing it first.
	/// </summary>
	public void GetZoneSpawnerDataOfTargetZone(List<Zone_SpawnerData> list, int zoneTID)
	{
		foreach(KeyValuePair<int, Zone_SpawnerData> pair in m_ZoneSpawnerDataList)
		{
			if (pair.Value.int_ZoneTID == zoneTID)
			{
				list.Add(pair.Value);
			}
		}
	}

	public void DestroyAllSpawnerGroup()
	{
		if ( m_DebugMessage == true )
			Util.DebugLog("DestroySpawnerAllGroup : ");

		// Keys are gathered first and removed afterwards, because removing from a Dictionary while
		// enumerating it throws.
		List<int> remove_List = new List<int>();

		foreach (KeyValuePair<int, Zone_SpawnerData> pair in m_ZoneSpawnerDataList) 
		{
			// A spawner whose object never reached OnCreateObject has no loaded object to destroy.
			GameObject loadedObj;
			if (m_LoadedSpawnerList.TryGetValue(pair.Key, out loadedObj))
				SpawnerPrefabMgr.instance.DestroySpawner(loadedObj);
			remove_List.Add(pair.Key);
		}

		foreach (int key in remove_List) 
		{
			m_LoadedSpawnerList.Remove(key);
			m_ZoneSpawnerDataList.Remove(key);
		}
	}

	/// <summary>
	/// The spawner is created before the data is tracked. Dictionary.Add throws ArgumentException
	/// if the id is already present; otherwise the result is always true.
	/// </summary>
	public bool AddSpawnerData(Zone_SpawnerData data)
	{
		bool bResult = false;

		SpawnerPrefabMgr.instance.CreateSpawner(data.int_SpawnerTID, data);
		m_ZoneSpawnerDataList.Add(data.int_SpawnerTID, data);

		bResult = true;
		
		return bResult;
	}

	public bool AddSpawnerData(List<TSpawner> list)
	{
		bool bResult = false;
		// Templates are looked up in the zone MapManager currently has loaded.
		int nCurrentZoneTID = MapManager.instance.m_CurrentZoneData.m_TemplateData.int_ZoneTID;

		foreach(TSpawner data in list)
		{
			Zone_SpawnerData tempData = Zone_SpawnerDataManager.instance.GetTemplateData(nCurrentZoneTID, data.m_nTemplateID);
			// An entry with a missing spawner template or missing target mob template is logged
			// and skipped, and the rest are still processed. The method returns true even if every
			// entry was skipped.
			if(tempData == null)
			{
				Util.DebugLog("Spawner not found .. TID : " + data.m_nTemplateID);
				continue;
			}

			Mob_BaseData targetData = Mob_BaseDataManager.instance.GetTemplateData(tempData.int_TargetTID);
			if(targetData == null)
			{
				Util.DebugLog("Mob_BaseDataManager not found .. TID : " + tempData.int_TargetTID);
				continue;
			}

			// Keyed by the server instance id rather than the template id, so the same template
			// can appear more than once. The data is tracked before the spawner is made, so
			// OnCreateObject finds it by that id.
			m_ZoneSpawnerDataList.Add(data.m_nID, tempData);
			SpawnerPrefabMgr.instance.CreateSpawner(data.m_nID, tempData);
		}
		
		bResult = true;
		
		return bResult;
	}

	/// <summary>
	/// Only ids not already tracked are added and created, so a second call for the same zone
	/// creates nothing and returns false. The result is true if at least one spawner was added.
	/// </summary>
	public bool CreateSpawnerGroup(int zoneTID)
	{
		bool bChanged = false;
		
		Dictionary<int, Zone_SpawnerData> adds = new Dictionary<int, Zone_SpawnerData>();
		
		Zone_SpawnerDataManager.instance.GetZoneSpawnerDataOfTargetZone(adds, zoneTID);
		
		foreach (KeyValuePair<int, Zone_SpawnerData> pair in adds)
		{
			if (m_ZoneSpawnerDataList.ContainsKey(pair.Key))
			{
			}
			else
			{
				m_ZoneSpawnerDataList.Add(pair.Key, pair.Value);
				
				SpawnerPrefabMgr.instance.CreateSpawner(pair.Key, pair.Value);
				
				bChanged = true;
			}
		}
		return bChanged;
		
	}


	public void OnCreateObject(GameObject obj, ArrayList addData)
	{
		if (obj == null)
		{
			return;
		}
		
		// Objects without the "Spawner" tag are logged and ignored, as are tagged objects that
		// have no Spawner component.
		if ( !obj.CompareTag ( "Spawner" ))
		{
			Debug.LogError("obj.CompareTag = Spawner");
			return;
		}
		
		Spawner tempObj = obj.GetComponent<Spawner>();
		
		if (tempObj != null)
		{
			int nCurrentZoneTID = MapManager.instance.m_CurrentZoneData.m_TemplateData.int_ZoneTID;
			// addData[0] must hold the boxed int spawner id; the tracked data is used first, then
			// the template is looked up in the current zone.
			Zone_SpawnerData data;
			if (!m_ZoneSpawnerDataList.TryGetValue((int)addData [0], out data))
				data = Zone_SpawnerDataManager.instance.GetTemplateData(nCurrentZoneTID, (int)addData [0]);
			tempObj.SetData(data, true);
			// Dictionary.Add throws if an object is already loaded under this id.
			m_LoadedSpawnerList.Add((int)addData [0], obj);
		}
        else
        {
            Debug.LogError("Spawner tempObj = null");
        }

	}

	/// <summary>
	/// Returns a new array snapshot of the loaded objects, or null once the map has been dropped on
	/// quit.
	/// </summary>
	public GameObject [] GetLoadedSpawnerList()
	{
		if (m_LoadedSpawnerList == null)
		{
			return null;
		}

		List<GameObject> result = new List<GameObject>();
		foreach(KeyValuePair<int, GameObject> pair in m_LoadedSpawnerList)
		{
			result.Add(pair.Value);
		}
		return result.ToArray();
	}
}
