/*
 * A singleton registry that maps a mob TID to a template GameObject and reparents each entry under
 * the manager's own object. SpawnerController instantiates preview models from it. Adding a TID
 * that is already present is refused, and lookups of unknown TIDs return null. The instance is
 * found in the scene or created on first access.
 */
using System.Collections.Generic;

using UnityEngine;

public class SpawnerBatchDataMgr : MonoBehaviour
{
	public bool m_bGroupType1;
	public bool m_bGroupType2;
	public bool m_bGroupType3;
	public bool m_bGroupType4;
	public bool m_bGroupType5;
	public bool m_bGroupType6;
	private bool m_bBackupGroupType1;
	private bool m_bBackupGroupType2;
	private bool m_bBackupGroupType3;
	private bool m_bBackupGroupType4;
	private bool m_bBackupGroupType5;
	private bool m_bBackupGroupType6;

	private Dictionary<int, GameObject>		m_NPCList	= new Dictionary<int, GameObject>();

	public bool m_bGroupTypeAll = true;
	private bool m_bBackupGroupTypeAll = true;

	#region SINGLETON
	private static SpawnerBatchDataMgr s_instance = null;
	public static SpawnerBatchDataMgr instance
	{
		get
		{
			if(null == s_instance)
			{
				s_instance = FindObjectOfType(typeof(SpawnerBatchDataMgr)) as SpawnerBatchDataMgr;
				if(null == s_instance)
				{
					GameObject go			= new GameObject();
					go.name = "SpawnerBatchDataMgrContainer";
					s_instance			= go.AddComponent(typeof(SpawnerBatchDataMgr)) as SpawnerBatchDataMgr;

					Debug.LogError("SpawnerBatchDataMgrContainer");
				}
			}

			return s_instance;
		}
	}
	#endregion

	public bool ContainsKey(int mobTID)
	{
		if(m_NPCList == null)	return false;

		if(m_NPCList.ContainsKey(mobTID))	return true;
		
		return false;
	}

	/// <summary>
	/// Returns false and leaves the registry unchanged if the TID is already present. Otherwise it
	/// stores the object and moves it under this manager in the hierarchy.
	/// </summary>
	public bool AddNPC(int mobTID, GameObject go)
	{
		if(m_NPCList == null)	m_NPCList = new Dictionary<int, GameObject>();

		if(m_NPCList.ContainsKey(mobTID))	return false;

		m_NPCList.Add(mobTID, go);

		go.transform.parent	= gameObject.transform;

		return true;
	}

	public GameObject GetNPCPack(int mobTID)
	{
		if(m_NPCList == null)	return null;

		if(m_NPCList.ContainsKey(mobTID))	return m_NPCList[mobTID];

		return null;
	}

}
