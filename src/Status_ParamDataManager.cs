/*
 * Loads status parameter templates keyed by int_ParamTID, following the same pattern as the status
 * base manager. LoadTemplateFullLoad reads the Status_Param table through TemplateDataManager's
 * SQLite handler and closes it. It then writes the dictionary to a .gd file that LoadTemplate can
 * read back later. GetTemplateData serves lookups through the shared instance.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Data;


#pragma warning disable 0162
public class Status_ParamDataManager : MonoBehaviour
{
	public bool m_DebugMessage;
	
	/// <summary>
	/// The names double as SQL column names and the ordinals, 0 through 6, as the field IDs given
	/// to Status_ParamData.SetDBData, so the declaration order matters.
	/// </summary>
	public enum eDBFIELD
	{ 
		int_ParamTID,
		short_ParamID,
		int_Value,
		short_Percent,
		short_TargetType,
		int_KeyTID,
		short_ParamEndType
	}
	
	/// <summary>
	/// The first record for an int_ParamTID is kept and later duplicates are dropped.
	/// </summary>
	private Dictionary<int, Status_ParamData> m_TemplateContainer = new Dictionary<int, Status_ParamData>();
	
	
	private static Status_ParamDataManager s_instance = null;
	/// <summary>
	/// Creates a new manager GameObject, with an error log, when none exists in the scene.
	/// </summary>
	public static Status_ParamDataManager instance
	{
		get
		{
			if (null == s_instance)
			{
				s_instance = FindObjectOfType(typeof(Status_ParamDataManager)) as Status_ParamDataManager;
				if ( null == s_instance )
				{
					Debug.LogError ("Status_ParamDataManager");
					s_instance = new GameObject("Status_ParamDataManager").AddComponent(typeof(Status_ParamDataManager)) as Status_ParamDataManager;
				}
			}
			return s_instance;
		}	
	}
	
	
	void Awake()
	{
		if (null == s_instance)
		{
			s_instance = this;
		}
	}
	
	/// <summary>
	/// Opens Status_Param from the Design directory; returns false when TemplateDataManager or its
	/// handler is missing.
	/// </summary>
	public bool OpenDB()
	{
		
		if( TemplateDataManager.instance == null )
		{				
			if( m_DebugMessage )
			{
				Util.DebugLog("TemplateDataManager.instance.SQLITEHANDLER == null");
			}
			return false;
		}
		
		if( TemplateDataManager.instance.SQLITEHANDLER == null )
		{				
			if( m_DebugMessage )
			{
				Util.DebugLog("TemplateDataManager.instance.SQLITEHANDLER == null");
			}
			return false;
		}
		
		
		
		
		TemplateDataManager.instance.SQLITEHANDLER.SetDir("Design");
		TemplateDataManager.instance.SQLITEHANDLER.OpenDB("Status_Param", false);
		return true;
	}
	
	public void CloseDB()
	{
		if( TemplateDataManager.instance == null )
		{
			return;
		}
		TemplateDataManager.instance.SQLITEHANDLER.CloseDB();
	}
	
	void OnApplicationQuit()
	{
		if( m_DebugMessage )
		{
			Util.DebugLog( "[OnApplicationQuit] Status_ParamDataManager"  );
		}
		s_instance = null;
		
				
		m_TemplateContainer.Clear();
		m_TemplateContainer = null;
	}
	
	void Start () {
	
	}
	
	/// <summary>
	/// Returns null when the ID has not been loaded.
	/// </summary>
	public Status_ParamData GetTemplateData(int nTID)
	{
		if( m_TemplateContainer.ContainsKey( nTID ) == true )
		{
			return m_TemplateContainer[ nTID ];
		}
		return null;	
	}
	
	/// <summary>
	/// Returns false when Export/Status_Param.db is missing, when OpenDB fails, or when the read
	/// returns no reader or no columns; otherwise it saves the rows to
	/// CustomAssetBundle/&lt;date&gt;/Status_Param.gd and returns true.
	/// </summary>
	public bool LoadTemplateFullLoad()
	{
		
		
		
		string dbPath = Application.persistentDataPath + "/Export/Status_Param";
		dbPath += ".db";
		
		
		if (System.IO.File.Exists(dbPath) == false)
		{	
			return false;
		}
		
		
		string strDBField = string.Empty;
		List<int> DBFieldID = new List<int>();
		// This yields " int_ParamTID , short_ParamID , ... short_ParamEndType " alongside the IDs
		// 0 to 6.
		strDBField = " "+ eDBFIELD.int_ParamTID.ToString() + " ";
		DBFieldID.Add((int)eDBFIELD.int_ParamTID);
		strDBField += ", "+ eDBFIELD.short_ParamID.ToString() + " ";
		DBFieldID.Add((int)eDBFIELD.short_ParamID);
		strDBField += ", "+ eDBFIELD.int_Value.ToString() + " ";
		DBFieldID.Add((int)eDBFIELD.int_Value);
		strDBField += ", "+ eDBFIELD.short_Percent.ToString() + " ";
		DBFieldID.Add((int)eDBFIELD.short_Percent);
		strDBField += ", "+ eDBFIELD.short_TargetType.ToString() + " ";
		DBFieldID.Add((int)eDBFIELD.short_TargetType);
		strDBField += ", "+ eDBFIELD.int_KeyTID.ToString() + " ";
		DBFieldID.Add((int)eDBFIELD.int_KeyTID);
		strDBField += ", "+ eDBFIELD.short_ParamEndType.ToString() + " ";
		DBFieldID.Add((int)eDBFIELD.short_ParamEndType);		
		
		
		if( OpenDB() )
		{
			IDataReader reader = TemplateDataManager.instance.ReadFullSelectTableToDataReader("Status_Param", strDBField);
		
			if (reader == null || reader.FieldCount <= 0)
			{
				CloseDB();
				return false;
			}
			
			
			
			Status_ParamData dummy = null;
			// Rows are added to the existing dictionary without clearing it.
			while (reader.Read())
			{
				dummy = new Status_ParamData();		
				dummy.SetDBData(reader, DBFieldID);
				if( m_TemplateContainer.ContainsKey( dummy.int_ParamTID ) == false )
				{
					m_TemplateContainer.Add(dummy.int_ParamTID, dummy);	
				}
				else
				{
					Debug.LogError("Find Overlap Key" + dummy.int_ParamTID.ToString());
					dummy = null;
				}		
				
			}
			
			CloseDB();			
		}
		else
		{
			return false;
		}
		
		
		string basedir = Application.dataPath + "/CustomAssetBundle/" + Util.GetCurrentDate();
		string DestSaveData = Util.MakeDiectory(basedir) + "Status_Param.gd";
		Debug.LogError(DestSaveData);
		SaveTemplate(DestSaveData);
		
		
		return true;
		
	}
	
	/// <summary>
	/// The dictionary is cleared only after the file is found to exist.
	/// </summary>
	public bool LoadTemplate(string FileName)
	{
		if (System.IO.File.Exists(FileName) == false)
		{	
			return false;
		}
		
		
		
		m_TemplateContainer.Clear();
		
		System.IO.FileStream fileSteam = System.IO.File.OpenRead(FileName);
		if (fileSteam != null)
		{
			System.IO.BinaryReader fileStreamReader = new System.IO.BinaryReader(fileSteam);
			if (fileStreamReader != null)
			{							
				int version = 0;
				// The header is an int32 version, which is not used here, and an int32 count that
				// tells how many records follow.
				version = fileStreamReader.ReadInt32();				
				int totalCount = fileStreamReader.ReadInt32();
								
				for( int i = 0 ; i < totalCount ; ++i )
				{
					Status_ParamData dummy = new Status_ParamData();
					dummy.LoadData( fileStreamReader );
					if( m_TemplateContainer.ContainsKey( dummy.int_ParamTID ) == false )
					{
						m_TemplateContainer.Add(dummy.int_ParamTID, dummy);	
					}
					else
					{
						Debug.LogError("Find Overlap Key" + dummy.int_ParamTID.ToString());
						dummy = null;
					}
				}
				
				fileStreamReader.Close();
			}
			
			fileSteam.Close();
		}
		
		return true;
	}	
	
	/// <summary>
	/// The layout is version 100000, then the record count, then each record's SaveData bytes, the
	/// same order LoadTemplate reads.
	/// </summary>
	public void SaveTemplate(string FileName)
	{
		
		System.IO.FileStream fileSteam = System.IO.File.Open(FileName, System.IO.FileMode.Create);		
		if (fileSteam != null)
		{
			System.IO.BinaryWriter fileStreamWriter = new System.IO.BinaryWriter(fileSteam);
			if (fileStreamWriter != null)
			{
				int version = 100000;
				fileStreamWriter.Write(version);
				
				int totalCount = m_TemplateContainer.Count;
				fileStreamWriter.Write(totalCount);
				
				foreach(KeyValuePair<int, Status_ParamData> pair in m_TemplateContainer)
				{
					Status_ParamData dummy = pair.Value;
					dummy.SaveData(fileStreamWriter);
				}
				
				fileStreamWriter.Close();
			}
			
			fileSteam.Close();
		}
	}
	
	
}


#pragma warning restore 0162
