/*
 * Loads reward groups from the MapEvent_Reward SQLite table into a dictionary keyed by
 * int_MapEventRewardGroupTID, one MapEvent_RewardData per group with five type, TID and count
 * slots, and exports or imports that dictionary as a binary .gd file. The mission table carries a
 * column of the same name, int_MapEventRewardGroupTID. LoadTemplateFullLoad opens, reads, closes
 * and then saves; LoadTemplate restores a saved file; the static instance property finds or
 * creates the component.
 */
using UnityEngine;
using System.IO;
using System.Collections.Generic;
using System.Data;

public class MapEvent_RewardDataManager : MonoBehaviour 
{
	/// <summary>
	/// Sixteen members: the group key, then five slots of type, TID and count; ordinal n is the nth
	/// column requested.
	/// </summary>
	public enum eDBFIELD
	{
		int_MapEventRewardGroupTID,
		int_RewardType_01,
		int_RewardTID_01,
		short_RewardCount_01,
		int_RewardType_02,
		int_RewardTID_02,
		short_RewardCount_02,
		int_RewardType_03,
		int_RewardTID_03,
		short_RewardCount_03,
		int_RewardType_04,
		int_RewardTID_04,
		short_RewardCount_04,
		int_RewardType_05,
		int_RewardTID_05,
		short_RewardCount_05,
	}

	public	bool m_DebugMessage = false;
	private static MapEvent_RewardDataManager	s_instance	= null;
	/// <summary>
	/// Works even before Awake has run: the getter searches the scene and, failing that, creates a
	/// host GameObject after logging an error.
	/// </summary>
	public static MapEvent_RewardDataManager	instance
	{
		get
		{
			if (null == s_instance)
			{
				s_instance = GameObject.FindObjectOfType(typeof(MapEvent_RewardDataManager)) as MapEvent_RewardDataManager;
				if (null == s_instance)
				{
					Debug.LogError("MapEvent_RewardDataManager");
					GameObject obj = new GameObject("MapEvent_RewardDataManager");
					s_instance = obj.AddComponent(typeof(MapEvent_RewardDataManager)) as MapEvent_RewardDataManager;
				}
			}

			return s_instance;
		}
	}	
	/// <summary>
	/// Holds one entry per group TID; a later row with the same group TID is dropped, not merged.
	/// </summary>
	Dictionary<int	, MapEvent_RewardData> m_TemplateContainer = new Dictionary<int	, MapEvent_RewardData>();
	
	void Awake()
	{
		if (null == s_instance)
		{
			s_instance = this;
		}
	}


	/// <summary>
	/// Points the shared handler at the Design directory before opening MapEvent_Reward; returns
	/// true once that call is issued.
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
		TemplateDataManager.instance.SQLITEHANDLER.OpenDB("MapEvent_Reward", false);
		return true;
	}
	
	public void CloseDB()
	{
		if(TemplateDataManager.instance == null)
			return;
		
		TemplateDataManager.instance.SQLITEHANDLER.CloseDB();
	}

	void OnApplicationQuit()
	{
		if(m_DebugMessage == true)
			Util.DebugLog("[OnApplicationQuit] MapEvent_RewardDataManager");	
		
		s_instance = null;
		
		m_TemplateContainer.Clear();
		m_TemplateContainer = null;
	}
	
	public Dictionary<int , MapEvent_RewardData> GetTemplateContainer()
	{
		return m_TemplateContainer;
	}
	
	/// <summary>
	/// Returns null for a group TID that was never loaded, so callers must check before reading
	/// slots.
	/// </summary>
	public MapEvent_RewardData GetTemplateData(int nTID)
	{
		if(m_TemplateContainer.ContainsKey(nTID))
		{
			return m_TemplateContainer[nTID];			
		}
		return null;
	}

	public bool LoadTemplateFullLoad()
	{
		string FileFUllPath = @Application.persistentDataPath + @"/Export/" + "MapEvent_Reward";
		FileFUllPath += ".db";
		
		// The .db existence check only gates the load; the database itself is opened by name
		// through the handler.
		if(!File.Exists(FileFUllPath))
		{
			return false;
		}
		
		string strField = string.Empty;
		List<int> li = new List<int>();
		// Example: the list starts " int_MapEventRewardGroupTID , int_RewardType_01 ,
		// int_RewardTID_01 , short_RewardCount_01 " and li grows to 16 entries, 0 through 15.
		strField = " " + eDBFIELD.int_MapEventRewardGroupTID.ToString() + " ";
		li.Add((int)eDBFIELD.int_MapEventRewardGroupTID);
		strField += ", " + eDBFIELD.int_RewardType_01.ToString() + " ";
		li.Add((int)eDBFIELD.int_RewardType_01);
		strField += ", " + eDBFIELD.int_RewardTID_01.ToString() + " ";
		li.Add((int)eDBFIELD.int_RewardTID_01);
		strField += ", " + eDBFIELD.short_RewardCount_01.ToString() + " ";
		li.Add((int)eDBFIELD.short_RewardCount_01);
		strField += ", " + eDBFIELD.int_RewardType_02.ToString() + " ";
		li.Add((int)eDBFIELD.int_RewardType_02);
		strField += ", " + eDBFIELD.int_RewardTID_02.ToString() + " ";
		li.Add((int)eDBFIELD.int_RewardTID_02);
		strField += ", " + eDBFIELD.short_RewardCount_02.ToString() + " ";
		li.Add((int)eDBFIELD.short_RewardCount_02);
		strField += ", " + eDBFIELD.int_RewardType_03.ToString() + " ";
		li.Add((int)eDBFIELD.int_RewardType_03);
		strField += ", " + eDBFIELD.int_RewardTID_03.ToString() + " ";
		li.Add((int)eDBFIELD.int_RewardTID_03);
		strField += ", " + eDBFIELD.short_RewardCount_03.ToString() + " ";
		li.Add((int)eDBFIELD.short_RewardCount_03);
		strField += ", " + eDBFIELD.int_RewardType_04.ToString() + " ";
		li.Add((int)eDBFIELD.int_RewardType_04);
		strField += ", " + eDBFIELD.int_RewardTID_04.ToString() + " ";
		li.Add((int)eDBFIELD.int_RewardTID_04);
		strField += ", " + eDBFIELD.short_RewardCount_04.ToString() + " ";
		li.Add((int)eDBFIELD.short_RewardCount_04);
		strField += ", " + eDBFIELD.int_RewardType_05.ToString() + " ";
		li.Add((int)eDBFIELD.int_RewardType_05);
		strField += ", " + eDBFIELD.int_RewardTID_05.ToString() + " ";
		li.Add((int)eDBFIELD.int_RewardTID_05);
		strField += ", " + eDBFIELD.short_RewardCount_05.ToString() + " ";
		li.Add((int)eDBFIELD.short_RewardCount_05);
		
		if(OpenDB() == true)
		{
			IDataReader dataReader = TemplateDataManager.instance.ReadFullSelectTableToDataReader("MapEvent_Reward", strField);
			// A null reader or one with no columns closes the database and returns false with the
			// container unchanged.
			if(dataReader == null || dataReader.FieldCount <= 0)
			{
				CloseDB();
				return false;
			}
			
			MapEvent_RewardData data = null;
			while(dataReader.Read()) 
			{
				data = new MapEvent_RewardData();
				data.SetDBData(dataReader, li);
				// Rows whose group TID is already present are logged and dropped; on a repeat call
				// this is every row, since the container isn't cleared first.
				if(true == m_TemplateContainer.ContainsKey(data.int_MapEventRewardGroupTID))
				{
					Debug.LogError("Find Overlap Key" + data.int_MapEventRewardGroupTID.ToString());	
					data = null;
				}
				else
				{
					m_TemplateContainer.Add(data.int_MapEventRewardGroupTID, data);
				}
			}
			
			CloseDB();
		}
		else
		{
			return false;
		}
		// Exports to the dated folder under Application.dataPath/CustomAssetBundle/ as
		// MapEvent_Reward.gd; the path is logged at error level.
		string CurrentTime = Application.dataPath + @"/CustomAssetBundle/" + Util.GetCurrentDate();
		string FilePath = Util.MakeDiectory(CurrentTime);
		
		string DateFileFUllPath = FilePath + @"MapEvent_Reward" + ".gd";
		Debug.LogError(DateFileFUllPath);
		SaveTemplate(DateFileFUllPath);
		return true;
	}

	public bool LoadTemplate(string FileName)
	{ 
		if(File.Exists(FileName) == false)
		{
			return false;
		}
		// Clearing happens only after the existence check, so a missing file leaves previously
		// loaded groups in place.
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
				// Count comes from the header; each pass consumes one record through LoadData, so
				// a record layout that differs from SaveData shifts every later read.
				for (int i=0;i<Count;++i)
				{
					MapEvent_RewardData data = new MapEvent_RewardData();
					data.LoadData(binReader);
					
					if(false == m_TemplateContainer.ContainsKey(data.int_MapEventRewardGroupTID))
					{
						m_TemplateContainer.Add(data.int_MapEventRewardGroupTID, data);
					}
					else
					{
						Debug.LogError("Exist Same Key-->ID:" + data.int_MapEventRewardGroupTID);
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
		// Layout: Int32 version, Int32 count, then that many records in dictionary enumeration
		// order; Create replaces any existing file.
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
				
				foreach(KeyValuePair<int , MapEvent_RewardData> pair in m_TemplateContainer)
				{
					MapEvent_RewardData data = pair.Value;
					data.SaveData(binWriter);
				}
				
				binWriter.Close();
			}
			
			fs.Close();
		}
	}
}
