/*
 * Loads trap rows from the MapEvent_Trap SQLite table into a dictionary of MapEvent_TrapData keyed
 * by int_TrapGroupTID, through TemplateDataManager's shared handler. LoadTemplateFullLoad builds a
 * three-column list, calls OpenDB, reads every row and calls CloseDB; it writes no .gd export, and
 * lookups go through GetTemplateData.
 */
using UnityEngine;
using System.IO;
using System.Collections.Generic;
using System.Data;

public class MapEvent_TrapDataManager : MonoBehaviour 
{
	/// <summary>
	/// Three columns, ordinals 0 to 2, giving the column string " int_TrapGroupTID ,
	/// short_SpawnerTID , short_SpawnRate ".
	/// </summary>
	public enum eDBFIELD
	{
		int_TrapGroupTID,
		short_SpawnerTID,
		short_SpawnRate,
	}

	public	bool m_DebugMessage = false;
	private static MapEvent_TrapDataManager	s_instance	= null;
	public static MapEvent_TrapDataManager	instance
	{
		get
		{
			if (null == s_instance)
			{
				s_instance = GameObject.FindObjectOfType(typeof(MapEvent_TrapDataManager)) as MapEvent_TrapDataManager;
				if (null == s_instance)
				{
					Debug.LogError("MapEvent_TrapDataManager");
					GameObject obj = new GameObject("MapEvent_TrapDataManager");
					s_instance = obj.AddComponent(typeof(MapEvent_TrapDataManager)) as MapEvent_TrapDataManager;
				}
			}

			return s_instance;
		}
	}	
	/// <summary>
	/// Keyed by group TID alone, so only the first row of each group is stored: rows (group 10,
	/// spawner 1) and (group 10, spawner 2) keep spawner 1 and log "Find Overlap Key10".
	/// </summary>
	Dictionary<int	, MapEvent_TrapData> m_TemplateContainer = new Dictionary<int	, MapEvent_TrapData>();
	
	void Awake()
	{
		if (null == s_instance)
		{
			s_instance = this;
		}
	}


	public bool OpenDB()
	{
		if(TemplateDataManager.instance == null)
		{
			Debug.LogError("TemplateDataManager.instance.SQLITEHANDLER == null");
			return false;
		}
			
		if(TemplateDataManager.instance.SQLITEHANDLER == null)
		{
			Debug.LogError("TemplateDataManager.instance.SQLITEHANDLER == null");
			return false;
		}
			
		TemplateDataManager.instance.SQLITEHANDLER.SetDir("Design");
		TemplateDataManager.instance.SQLITEHANDLER.OpenDB("MapEvent_Trap", false);
		return true;
	}
	
	public void CloseDB()
	{
		if(TemplateDataManager.instance == null)
			return;
		
		TemplateDataManager.instance.SQLITEHANDLER.CloseDB();
	}

	/// <summary>
	/// Drops the static reference so the getter would search again, and nulls the container.
	/// </summary>
	void OnApplicationQuit()
	{
		if(m_DebugMessage == true)
			Util.DebugLog("[OnApplicationQuit] MapEvent_TrapDataManager");	
		
		s_instance = null;
		
		m_TemplateContainer.Clear();
		m_TemplateContainer = null;
	}
	
	public Dictionary<int , MapEvent_TrapData> GetTemplateContainer()
	{
		return m_TemplateContainer;
	}
	
	/// <summary>
	/// Null means the group TID was not among the loaded rows.
	/// </summary>
	public MapEvent_TrapData GetTemplateData(int nTID)
	{
		if(m_TemplateContainer.ContainsKey(nTID))
		{
			return m_TemplateContainer[nTID];			
		}
		return null;
	}

	public bool LoadTemplateFullLoad()
	{
		string FileFUllPath = @Application.persistentDataPath + @"/Export/" + "MapEvent_Trap";
		FileFUllPath += ".db";
		
		// Without the exported .db file nothing is opened and false is returned.
		if(!File.Exists(FileFUllPath))
		{
			return false;
		}
		
		string strField = string.Empty;
		List<int> li = new List<int>();
		strField = " " + eDBFIELD.int_TrapGroupTID.ToString() + " ";
		li.Add((int)eDBFIELD.int_TrapGroupTID);
		strField += ", " + eDBFIELD.short_SpawnerTID.ToString() + " ";
		li.Add((int)eDBFIELD.short_SpawnerTID);
		strField += ", " + eDBFIELD.short_SpawnRate.ToString() + " ";
		li.Add((int)eDBFIELD.short_SpawnRate);
		
		// If OpenDB fails, false is returned with nothing added.
		if(OpenDB() == true)
		{
			IDataReader dataReader = TemplateDataManager.instance.ReadFullSelectTableToDataReader("MapEvent_Trap", strField);
			// A reader without columns counts as failure; the database is closed before returning
			// false.
			if(dataReader == null || dataReader.FieldCount <= 0)
			{
				CloseDB();
				return false;
			}
			
			MapEvent_TrapData data = null;
			while(dataReader.Read()) 
			{
				data = new MapEvent_TrapData();
				data.SetDBData(dataReader, li);
				if(true == m_TemplateContainer.ContainsKey(data.int_TrapGroupTID))
				{
					Debug.LogError("Find Overlap Key" + data.int_TrapGroupTID.ToString());	
					data = null;
				}
				else
				{
					m_TemplateContainer.Add(data.int_TrapGroupTID, data);
				}
			}
			
			CloseDB();
		}
		else
		{
			return false;
		}
		// True also when the table had no rows, leaving the container as it was.
		return true;
	}
}
