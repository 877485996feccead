/*
 * Reads the MapEvent_Mission SQLite table into a dictionary of MapEvent_MissionData keyed by
 * int_MissionTID, and writes or reads that dictionary as a binary .gd file. LoadTemplateFullLoad
 * builds the column list, opens the database through TemplateDataManager's shared handler via
 * OpenDB, fills the dictionary, closes with CloseDB and then exports with SaveTemplate.
 * LoadTemplate reads that export back, so both file methods and the record's SaveData and LoadData
 * must change together.
 */
using UnityEngine;
using System.IO;
using System.Collections.Generic;
using System.Data;

public class MapEvent_MissionDataManager : MonoBehaviour 
{
	/// <summary>
	/// Member order is the column order, and the ordinals go into the list given to SetDBData; the
	/// names are also sent as SQL column names, so renaming one changes the query.
	/// </summary>
	public enum eDBFIELD
	{
		int_MissionTID,
		int_MissionGroupTID,
		short_MapEnvetType,
		text_MissionTitle,
		int_LimitTime,
		int_MissionValue_01,
		int_MissionValue_02,
		int_MissionValue_03,
		int_MissionValue_04,
		int_MapEventRewardGroupTID,
	}

	public	bool m_DebugMessage = false;
	private static MapEvent_MissionDataManager	s_instance	= null;
	/// <summary>
	/// Falls back to a scene search and, if nothing is found, logs an error and adds the component
	/// to a new GameObject rather than returning null.
	/// </summary>
	public static MapEvent_MissionDataManager	instance
	{
		get
		{
			if (null == s_instance)
			{
				s_instance = GameObject.FindObjectOfType(typeof(MapEvent_MissionDataManager)) as MapEvent_MissionDataManager;
				if (null == s_instance)
				{
					Debug.LogError("MapEvent_MissionDataManager");
					GameObject obj = new GameObject("MapEvent_MissionDataManager");
					s_instance = obj.AddComponent(typeof(MapEvent_MissionDataManager)) as MapEvent_MissionDataManager;
				}
			}

			return s_instance;
		}
	}	
	Dictionary<int	, MapEvent_MissionData> m_TemplateContainer = new Dictionary<int	, MapEvent_MissionData>();
	
	void Awake()
	{
		if (null == s_instance)
		{
			s_instance = this;
		}
	}


	/// <summary>
	/// False only when TemplateDataManager or its handler is missing; otherwise true once the open
	/// call is issued.
	/// </summary>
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
		TemplateDataManager.instance.SQLITEHANDLER.OpenDB("MapEvent_Mission", false);
		return true;
	}
	
	public void CloseDB()
	{
		if(TemplateDataManager.instance == null)
			return;
		
		TemplateDataManager.instance.SQLITEHANDLER.CloseDB();
	}

	/// <summary>
	/// After this the container is null, so no lookup or load may run later.
	/// </summary>
	void OnApplicationQuit()
	{
		if(m_DebugMessage == true)
			Util.DebugLog("[OnApplicationQuit] MapEvent_MissionDataManager");	
		
		s_instance = null;
		
		m_TemplateContainer.Clear();
		m_TemplateContainer = null;
	}
	
	public Dictionary<int , MapEvent_MissionData> GetTemplateContainer()
	{
		return m_TemplateContainer;
	}
	
	public MapEvent_MissionData GetTemplateData(int nTID)
	{
		if(m_TemplateContainer.ContainsKey(nTID))
		{
			return m_TemplateContainer[nTID];			
		}
		return null;
	}

	/// <summary>
	/// Adds rows without clearing the container, so a second call finds every key present and logs
	/// each row as a duplicate; false when the .db file is absent, opening fails or the reader has
	/// no columns.
	/// </summary>
	public bool LoadTemplateFullLoad()
	{
		string FileFUllPath = @Application.persistentDataPath + @"/Export/" + "MapEvent_Mission";
		FileFUllPath += ".db";
		
		if(!File.Exists(FileFUllPath))
		{
			return false;
		}
		
		string strField = string.Empty;
		List<int> li = new List<int>();
		// Builds " int_MissionTID , int_MissionGroupTID , ..." while li collects ordinals 0 to 9
		// in the same order.
		strField = " " + eDBFIELD.int_MissionTID.ToString() + " ";
		li.Add((int)eDBFIELD.int_MissionTID);
		strField += ", " + eDBFIELD.int_MissionGroupTID.ToString() + " ";
		li.Add((int)eDBFIELD.int_MissionGroupTID);
		strField += ", " + eDBFIELD.short_MapEnvetType.ToString() + " ";
		li.Add((int)eDBFIELD.short_MapEnvetType);
		strField += ", " + eDBFIELD.text_MissionTitle.ToString() + " ";
		li.Add((int)eDBFIELD.text_MissionTitle);
		strField += ", " + eDBFIELD.int_LimitTime.ToString() + " ";
		li.Add((int)eDBFIELD.int_LimitTime);
		strField += ", " + eDBFIELD.int_MissionValue_01.ToString() + " ";
		li.Add((int)eDBFIELD.int_MissionValue_01);
		strField += ", " + eDBFIELD.int_MissionValue_02.ToString() + " ";
		li.Add((int)eDBFIELD.int_MissionValue_02);
		strField += ", " + eDBFIELD.int_MissionValue_03.ToString() + " ";
		li.Add((int)eDBFIELD.int_MissionValue_03);
		strField += ", " + eDBFIELD.int_MissionValue_04.ToString() + " ";
		li.Add((int)eDBFIELD.int_MissionValue_04);
		strField += ", " + eDBFIELD.int_MapEventRewardGroupTID.ToString() + " ";
		li.Add((int)eDBFIELD.int_MapEventRewardGroupTID);
		
		if(OpenDB() == true)
		{
			IDataReader dataReader = TemplateDataManager.instance.ReadFullSelectTableToDataReader("MapEvent_Mission", strField);
			if(dataReader == null || dataReader.FieldCount <= 0)
			{
				CloseDB();
				return false;
			}
			
			MapEvent_MissionData data = null;
			while(dataReader.Read()) 
			{
				data = new MapEvent_MissionData();
				data.SetDBData(dataReader, li);
				// Example: TIDs 5, 7, 5 leave keys 5 and 7; the first TID-5 row is kept and "Find
				// Overlap Key5" is logged.
				if(true == m_TemplateContainer.ContainsKey(data.int_MissionTID))
				{
					Debug.LogError("Find Overlap Key" + data.int_MissionTID.ToString());	
					data = null;
				}
				else
				{
					m_TemplateContainer.Add(data.int_MissionTID, data);
				}
			}
			
			CloseDB();
		}
		else
		{
			return false;
		}
		string CurrentTime = Application.dataPath + @"/CustomAssetBundle/" + Util.GetCurrentDate();
		string FilePath = Util.MakeDiectory(CurrentTime);
		
		// The name is appended straight to MakeDiectory's result, so the file lands inside the
		// dated folder only if that result ends in a separator.
		string DateFileFUllPath = FilePath + @"MapEvent_Mission" + ".gd";
		Debug.LogError(DateFileFUllPath);
		SaveTemplate(DateFileFUllPath);
		return true;
	}

	/// <summary>
	/// Clears and refills the container from a SaveTemplate file, reading the version only to step
	/// past it; false with the container untouched when the file is absent, true otherwise, even
	/// for zero records.
	/// </summary>
	public bool LoadTemplate(string FileName)
	{ 
		if(File.Exists(FileName) == false)
		{
			return false;
		}
		m_TemplateContainer.Clear();
		
		FileStream fs = File.OpenRead(FileName);
		if(fs != null)
		{
			BinaryReader binReader = new BinaryReader(fs);
			if(binReader != null)
			{
				int version = 0;
				version = binReader.ReadInt32();
				
				int Count = binReader.ReadInt32();
				for (int i=0;i<Count;++i)
				{
					MapEvent_MissionData data = new MapEvent_MissionData();
					data.LoadData(binReader);
					
					if(false == m_TemplateContainer.ContainsKey(data.int_MissionTID))
					{
						m_TemplateContainer.Add(data.int_MissionTID, data);
					}
					else
					{
						Debug.LogError("Exist Same Key-->ID:" + data.int_MissionTID);
					}
				}
				
				binReader.Close();
			}
			fs.Close();
		}
		
		return true;
	}
	
	public void SaveTemplate(string FileName)
	{		
		// FileMode.Create overwrites any existing file; records follow dictionary order, which
		// LoadTemplate doesn't depend on because it re-keys each by TID.
		FileStream fs = File.Open(FileName, FileMode.Create);
		if(fs != null)
		{
			BinaryWriter binWriter = new BinaryWriter(fs);
			if(binWriter != null)
			{
				// 버젼 
				int nVersion = 100000;
				binWriter.Write(nVersion);
				
				// 총갯수 
				int nTotalNum = m_TemplateContainer.Count;
				binWriter.Write(nTotalNum);
				
				foreach(KeyValuePair<int , MapEvent_MissionData> pair in m_TemplateContainer)
				{
					MapEvent_MissionData data = pair.Value;
					data.SaveData(binWriter);
				}
				
				binWriter.Close();
			}
			
			fs.Close();
		}
	}
}
