/*
 * Loads map event base templates, keyed by int_MapEventTID with mission and trap group TIDs per
 * row, and serves them by TID or as the whole dictionary. The rows come from the MapEvent_Base
 * table of the Design database or from a binary .gd file. A database load keeps the first row per
 * TID, then exports the dictionary through SaveTemplate to a dated CustomAssetBundle folder. That
 * export uses the header, count and records layout that LoadTemplate reads back after clearing the
 * dictionary.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System.Data;

public class MapEvent_BaseDataManager : MonoBehaviour 
{
	public enum eDBFIELD
	{
        int_MapEventTID=0,
        int_MissionGroupTID,	// "MissionGroupTID"
        int_TrapGroupTID,	// "TrapGroupTID"
	};
	public bool m_DebugMessage = false;
	private Dictionary<int, MapEvent_BaseData> m_TemplateContainer = new Dictionary<int, MapEvent_BaseData>();
	static private  MapEvent_BaseDataManager s_instance = null;
	static public MapEvent_BaseDataManager instance 
	{
		get 
		{
			if(null == s_instance) 
			{
				s_instance = FindObjectOfType(typeof(MapEvent_BaseDataManager)) as MapEvent_BaseDataManager;
				if( null == s_instance ){
					Debug.LogError("MapEvent_BaseDataManager");
					s_instance = new GameObject("MapEvent_BaseDataManager").AddComponent(typeof(MapEvent_BaseDataManager)) as MapEvent_BaseDataManager;
				}
			}
			return s_instance;
		}
	}

	// Use this for initialization
	void Awake () 
	{
		if(null == s_instance)
		{
			s_instance = this;
		}
	}

	/// <summary>
	/// Unlike ItemTemplateManager, both null checks log at error level regardless of
	/// m_DebugMessage.
	/// </summary>
	public bool OpenDB()
	{
		if (TemplateDataManager.instance == null)
		{
			Debug.LogError("TemplateDataManager.instance.SQLITEHANDLER == null");
			return false;
		}
		
		if (TemplateDataManager.instance.SQLITEHANDLER == null)
		{
			Debug.LogError("TemplateDataManager.instance.SQLITEHANDLER == null");
			return false;
		}
		
		//DB 설계 폴더 기본값 설정
		TemplateDataManager.instance.SQLITEHANDLER.SetDir("Design");
		TemplateDataManager.instance.SQLITEHANDLER.OpenDB("MapEvent_Base", false);
		return true;
	}
	
	public void CloseDB()
	{
		if (TemplateDataManager.instance == null)
		{
			return;;
		}
		TemplateDataManager.instance.SQLITEHANDLER.CloseDB();
	}

	void   OnApplicationQuit()  
	{
		if (m_DebugMessage == true)
		{
			Util.DebugLog("[OnApplicationQuit] MapEvent_BaseDataManager");
		}
		
		s_instance = null;
		m_TemplateContainer.Clear();
		m_TemplateContainer = null;
	}

	/// <summary>
	/// Returns the live dictionary, not a copy, so callers that add or remove entries change what
	/// GetTemplateData and SaveTemplate see.
	/// </summary>
	public Dictionary<int, MapEvent_BaseData> GetTemplateContainer()
	{
		return m_TemplateContainer;
	}
	
	/// <summary>
	/// Returns null for an unknown TID or before any load.
	/// </summary>
	public MapEvent_BaseData GetTemplateData(int nTID)
	{
		if (m_TemplateContainer.ContainsKey(nTID) == true)
		{
			return (MapEvent_BaseData)m_TemplateContainer[nTID];
		}
		
		return null;
	}
	
	/// <summary>
	/// The dictionary is not cleared first, so repeat calls log existing TIDs as overlaps and keep
	/// the earlier entries. After a successful read the whole dictionary is saved, even if the
	/// table had no rows.
	/// </summary>
	public bool LoadTemplateFullLoad()
	{
		//우선 Export 폴더에서 확인
		string FileName = Application.persistentDataPath + "/Export/MapEvent_Base";
		FileName += ".db"; 
		if(!File.Exists(FileName))
		{
			return false;
		}
		
		string strSQL = string.Empty;
		List<int> FieldList = new List<int>();

		// Columns and FieldList are built in step: the query part becomes " int_MapEventTID ,
		// int_MissionGroupTID , int_TrapGroupTID " and FieldList is [0, 1, 2].
		strSQL = " " + eDBFIELD.int_MapEventTID.ToString() + " ";
		FieldList.Add((int)eDBFIELD.int_MapEventTID);

		strSQL = strSQL + ", " + eDBFIELD.int_MissionGroupTID.ToString() + " ";
		FieldList.Add((int)eDBFIELD.int_MissionGroupTID);

		strSQL = strSQL + ", " + eDBFIELD.int_TrapGroupTID.ToString() + " ";
		FieldList.Add((int)eDBFIELD.int_TrapGroupTID);

		if (OpenDB())
		{
			IDataReader reader = TemplateDataManager.instance.ReadFullSelectTableToDataReader("MapEvent_Base", strSQL);
			if (reader == null || reader.FieldCount <= 0)
			{
				CloseDB();
				return false;
			}
			MapEvent_BaseData TemplatePTR = null;
			while (reader.Read())
			{
				TemplatePTR = new MapEvent_BaseData();
				TemplatePTR.SetDBData(reader, FieldList);
				// The first row wins for a repeated int_MapEventTID; later ones are logged and
				// discarded.
				if (m_TemplateContainer.ContainsKey(TemplatePTR.int_MapEventTID) == true)
				{
					Debug.LogError("Find Overlap Key" + TemplatePTR.int_MapEventTID);
					TemplatePTR = null;
				}
				else 
				{
					m_TemplateContainer.Add (TemplatePTR.int_MapEventTID, TemplatePTR);
				}
			}

			CloseDB();
		}
		else
		{
			return false;
		}
		
		string strPath = Application.dataPath + "/CustomAssetBundle/" + Util.GetCurrentDate();
		string FullPath = Util.MakeDiectory(strPath) + "MapEvent_Base.gd";
		Debug.LogError(FullPath);
		SaveTemplate(FullPath);
		return true;
	}
	
	public bool LoadTemplate(string FileName)
	{
		if(!File.Exists(FileName)) 
		{
			return false;
		}
		
		// Cleared only after the file is found, so a missing file keeps the current entries.
		m_TemplateContainer.Clear();
		FileStream f = File.OpenRead(FileName);
		if ( f != null )
		{			
			BinaryReader r = new BinaryReader(f);			
			if (r != null)
			{
				int FileType = 0;
				FileType = r.ReadInt32();
				
				int TemplateCount = r.ReadInt32();
				
				for(int i = 0; i < TemplateCount; ++i)
				{
					MapEvent_BaseData TemplatePTR = new MapEvent_BaseData();
					TemplatePTR.LoadData(r);
					if (m_TemplateContainer.ContainsKey(TemplatePTR.int_MapEventTID) == false)
					{
						m_TemplateContainer.Add (TemplatePTR.int_MapEventTID, TemplatePTR);
					}
					else
					{
						// A repeated ID in the file is logged and skipped, so the dictionary can
						// end up with fewer entries than TemplateCount.
						Debug.LogError("Exist Same Key-->ID:" + TemplatePTR.int_MapEventTID);
					}
				}
				r.Close();
			}
			f.Close();
		}
		return true;
	}
	
	/// <summary>
	/// Writes the header 100000, the entry count and each record's SaveData in enumeration order,
	/// truncating any existing file.
	/// </summary>
	public  void SaveTemplate(string FileName)
	{
		FileStream f = File.Open(FileName, FileMode.Create);
		if ( f != null )
		{
			BinaryWriter w = new BinaryWriter( f );			
			if( w != null )
			{
				int FileType = 100000;
				w.Write(FileType);
				
				int TemplateCount = m_TemplateContainer.Count;
				w.Write(TemplateCount);
				foreach (KeyValuePair<int, MapEvent_BaseData> psPair in m_TemplateContainer)
				{
					MapEvent_BaseData TemplatePTR = psPair.Value;
					TemplatePTR.SaveData(w);
				}
				
				w.Close();
			}
			f.Close();
		}
	}
}
