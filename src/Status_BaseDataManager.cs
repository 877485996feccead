/*
 * Loads status templates keyed by int_StatusTID into a dictionary and serves lookups from it.
 * Records come either from the SQLite table Status_Base, read through TemplateDataManager's
 * handler, or from a binary .gd file that SaveTemplate wrote. LoadTemplateFullLoad opens the
 * table, reads every row, closes it, and then writes the dictionary out as a .gd file, so a
 * database load also produces the file that LoadTemplate reads. Other code reaches one shared
 * manager through the static instance property.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Data;


#pragma warning disable 0162
public class Status_BaseDataManager : MonoBehaviour
{
	/// <summary>
	/// When set, OpenDB and OnApplicationQuit print their diagnostics through Util.DebugLog;
	/// loading is not affected.
	/// </summary>
	public bool m_DebugMessage;
	
	/// <summary>
	/// Each member's name is used as the SQL column name and its ordinal as the field ID given to
	/// SetDBData, from 0 for int_StatusTID to 32 for float_SoundStartTime_03, so renaming or
	/// reordering a member changes both the query and the IDs.
	/// </summary>
	public enum eDBFIELD
	{ 
		int_StatusTID,
		int_DBSaveType,
		text_StatusDescription,
		short_StatusType,
		text_BuffAtlasName,
		text_BuffTextureName,
		int_Rate,
		int_TimeType,
		int_Time,
		int_Tic,
		int_ParamTID_01,
		short_UsePreApply_01,
		int_ParamTID_02,
		short_UsePreApply_02,
		int_ParamTID_03,
		short_UsePreApply_03,
		int_ParamTID_04,
		short_UsePreApply_04,
		int_ParamTID_05,
		short_UsePreApply_05,
		short_EffectSoundType,
		int_EffectTID_01,
		float_EffectStartTime_01,
		int_SoundTID_01,
		float_SoundStartTime_01,
		int_EffectTID_02,
		float_EffectStartTime_02,
		int_SoundTID_02,
		float_SoundStartTime_02,
		int_EffectTID_03,
		float_EffectStartTime_03,
		int_SoundTID_03,
		float_SoundStartTime_03
	}
	
	/// <summary>
	/// Both loaders keep the first record for a status ID and drop later ones.
	/// </summary>
	private Dictionary<int, Status_BaseData> m_TemplateContainer = new Dictionary<int, Status_BaseData>();
	
	
	private static Status_BaseDataManager s_instance = null;
	/// <summary>
	/// Falls back to searching the scene for an existing component, then to logging an error and
	/// creating a new GameObject that carries one.
	/// </summary>
	public static Status_BaseDataManager instance
	{
		get
		{
			if (null == s_instance)
			{
				s_instance = FindObjectOfType(typeof(Status_BaseDataManager)) as Status_BaseDataManager;
				if ( null == s_instance )
				{
					Debug.LogError ("Status_BaseDataManager");
					s_instance = new GameObject("Status_BaseDataManager").AddComponent(typeof(Status_BaseDataManager)) as Status_BaseDataManager;
				}
			}
			return s_instance;
		}	
	}
	
	
	/// <summary>
	/// Only the first manager to wake registers itself; a second one does not replace it.
	/// </summary>
	void Awake()
	{
		if (null == s_instance)
		{
			s_instance = this;
		}
	}
	
	/// <summary>
	/// Returns false, opening nothing, when TemplateDataManager or its handler is missing;
	/// otherwise it returns true once SetDir and OpenDB have been called on the handler.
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
		TemplateDataManager.instance.SQLITEHANDLER.OpenDB("Status_Base", false);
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
	
	/// <summary>
	/// Clears the static reference and empties and releases the dictionary at shutdown.
	/// </summary>
	void OnApplicationQuit()
	{
		if( m_DebugMessage )
		{
			Util.DebugLog( "[OnApplicationQuit] Status_BaseDataManager"  );
		}
		s_instance = null;
		
				
		m_TemplateContainer.Clear();
		m_TemplateContainer = null;
	}
	
	void Start () {
	
	}
	
	/// <summary>
	/// Returns null for an unknown ID, including before any load has run.
	/// </summary>
	public Status_BaseData GetTemplateData(int nTID)
	{
		if( m_TemplateContainer.ContainsKey( nTID ) == true )
		{
			return m_TemplateContainer[ nTID ];
		}
		return null;	
	}
	
	/// <summary>
	/// Returns false when Export/Status_Base.db is absent under the persistent data path, when
	/// OpenDB fails, or when no reader or no columns come back; otherwise it returns true after the
	/// rows are read and the file is written.
	/// </summary>
	public bool LoadTemplateFullLoad()
	{
		
		
		
		string dbPath = Application.persistentDataPath + "/Export/Status_Base";
		dbPath += ".db";
		
		
		if (System.IO.File.Exists(dbPath) == false)
		{	
			return false;
		}
		
		
		// The column list and DBFieldID are built in step, so the n-th selected column matches the
		// n-th ID: " int_StatusTID , int_DBSaveType ..." pairs with 0, 1, ... 32.
		string strDBField = string.Empty;
		List<int> DBFieldID = new List<int>();
		strDBField = " "+ eDBFIELD.int_StatusTID.ToString() + " ";
		DBFieldID.Add((int)eDBFIELD.int_StatusTID);
		strDBField += ", "+ eDBFIELD.int_DBSaveType.ToString() + " ";
		DBFieldID.Add((int)eDBFIELD.int_DBSaveType);
		strDBField += ", "+ eDBFIELD.text_StatusDescription.ToString() + " ";
		DBFieldID.Add((int)eDBFIELD.text_StatusDescription);
		strDBField += ", "+ eDBFIELD.short_StatusType.ToString() + " ";
		DBFieldID.Add((int)eDBFIELD.short_StatusType);
		strDBField += ", "+ eDBFIELD.text_BuffAtlasName.ToString() + " ";
		DBFieldID.Add((int)eDBFIELD.text_BuffAtlasName);
		strDBField += ", "+ eDBFIELD.text_BuffTextureName.ToString() + " ";
		DBFieldID.Add((int)eDBFIELD.text_BuffTextureName);
		strDBField += ", "+ eDBFIELD.int_Rate.ToString() + " ";
		DBFieldID.Add((int)eDBFIELD.int_Rate);
		strDBField += ", "+ eDBFIELD.int_TimeType.ToString() + " ";
		DBFieldID.Add((int)eDBFIELD.int_TimeType);
		strDBField += ", "+ eDBFIELD.int_Time.ToString() + " ";
		DBFieldID.Add((int)eDBFIELD.int_Time);
		strDBField += ", "+ eDBFIELD.int_Tic.ToString() + " ";
		DBFieldID.Add((int)eDBFIELD.int_Tic);
		strDBField += ", "+ eDBFIELD.int_ParamTID_01.ToString() + " ";
		DBFieldID.Add((int)eDBFIELD.int_ParamTID_01);
		strDBField += ", "+ eDBFIELD.short_UsePreApply_01.ToString() + " ";
		DBFieldID.Add((int)eDBFIELD.short_UsePreApply_01);
		strDBField += ", "+ eDBFIELD.int_ParamTID_02.ToString() + " ";
		DBFieldID.Add((int)eDBFIELD.int_ParamTID_02);
		strDBField += ", "+ eDBFIELD.short_UsePreApply_02.ToString() + " ";
		DBFieldID.Add((int)eDBFIELD.short_UsePreApply_02);
		strDBField += ", "+ eDBFIELD.int_ParamTID_03.ToString() + " ";
		DBFieldID.Add((int)eDBFIELD.int_ParamTID_03);
		strDBField += ", "+ eDBFIELD.short_UsePreApply_03.ToString() + " ";
		DBFieldID.Add((int)eDBFIELD.short_UsePreApply_03);
		strDBField += ", "+ eDBFIELD.int_ParamTID_04.ToString() + " ";
		DBFieldID.Add((int)eDBFIELD.int_ParamTID_04);
		strDBField += ", "+ eDBFIELD.short_UsePreApply_04.ToString() + " ";
		DBFieldID.Add((int)eDBFIELD.short_UsePreApply_04);
		strDBField += ", "+ eDBFIELD.int_ParamTID_05.ToString() + " ";
		DBFieldID.Add((int)eDBFIELD.int_ParamTID_05);
		strDBField += ", "+ eDBFIELD.short_UsePreApply_05.ToString() + " ";
		DBFieldID.Add((int)eDBFIELD.short_UsePreApply_05);
		strDBField += ", "+ eDBFIELD.short_EffectSoundType.ToString() + " ";
		DBFieldID.Add((int)eDBFIELD.short_EffectSoundType);
		strDBField += ", "+ eDBFIELD.int_EffectTID_01.ToString() + " ";
		DBFieldID.Add((int)eDBFIELD.int_EffectTID_01);
		strDBField += ", "+ eDBFIELD.float_EffectStartTime_01.ToString() + " ";
		DBFieldID.Add((int)eDBFIELD.float_EffectStartTime_01);
		strDBField += ", "+ eDBFIELD.int_SoundTID_01.ToString() + " ";
		DBFieldID.Add((int)eDBFIELD.int_SoundTID_01);
		strDBField += ", "+ eDBFIELD.float_SoundStartTime_01.ToString() + " ";
		DBFieldID.Add((int)eDBFIELD.float_SoundStartTime_01);
		strDBField += ", "+ eDBFIELD.int_EffectTID_02.ToString() + " ";
		DBFieldID.Add((int)eDBFIELD.int_EffectTID_02);
		strDBField += ", "+ eDBFIELD.float_EffectStartTime_02.ToString() + " ";
		DBFieldID.Add((int)eDBFIELD.float_EffectStartTime_02);
		strDBField += ", "+ eDBFIELD.int_SoundTID_02.ToString() + " ";
		DBFieldID.Add((int)eDBFIELD.int_SoundTID_02);
		strDBField += ", "+ eDBFIELD.float_SoundStartTime_02.ToString() + " ";
		DBFieldID.Add((int)eDBFIELD.float_SoundStartTime_02);
		strDBField += ", "+ eDBFIELD.int_EffectTID_03.ToString() + " ";
		DBFieldID.Add((int)eDBFIELD.int_EffectTID_03);
		strDBField += ", "+ eDBFIELD.float_EffectStartTime_03.ToString() + " ";
		DBFieldID.Add((int)eDBFIELD.float_EffectStartTime_03);
		strDBField += ", "+ eDBFIELD.int_SoundTID_03.ToString() + " ";
		DBFieldID.Add((int)eDBFIELD.int_SoundTID_03);
		strDBField += ", "+ eDBFIELD.float_SoundStartTime_03.ToString() + " ";
		DBFieldID.Add((int)eDBFIELD.float_SoundStartTime_03);		
		
		
		if( OpenDB() )
		{
			IDataReader reader = TemplateDataManager.instance.ReadFullSelectTableToDataReader("Status_Base", strDBField);
		
			// The database is closed before returning false, so the handler is not left open.
			if (reader == null || reader.FieldCount <= 0)
			{
				CloseDB();
				return false;
			}
			
			
			
			Status_BaseData dummy = null;
			// The dictionary is not cleared first, so these rows are added to whatever is already
			// loaded.
			while (reader.Read())
			{
				dummy = new Status_BaseData();		
				dummy.SetDBData(reader, DBFieldID);
				if( m_TemplateContainer.ContainsKey( dummy.int_StatusTID ) == false )
				{
					m_TemplateContainer.Add(dummy.int_StatusTID, dummy);	
				}
				else
				{
					Debug.LogError("Find Overlap Key" + dummy.int_StatusTID.ToString());
					dummy = null;
				}		
				
			}
			
			CloseDB();			
		}
		else
		{
			return false;
		}
		
		
		// Writes the cache to a dated folder under the project data path.
		string basedir = Application.dataPath + "/CustomAssetBundle/" + Util.GetCurrentDate();
		// The string returned by Util.MakeDiectory is joined to the file name with no separator,
		// and the resulting path is logged at error level.
		string DestSaveData = Util.MakeDiectory(basedir) + "Status_Base.gd";
		Debug.LogError(DestSaveData);
		SaveTemplate(DestSaveData);
		
		
		return true;
		
	}
	
	/// <summary>
	/// Returns false only when the file does not exist; otherwise the dictionary is cleared and
	/// then refilled from the file.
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
				// The version is read only to move past it; the record count that follows drives
				// the loop.
				version = fileStreamReader.ReadInt32();				
				int totalCount = fileStreamReader.ReadInt32();
								
				// Each LoadData call must consume exactly the bytes SaveData wrote for one record,
				// or every later record is misread.
				for( int i = 0 ; i < totalCount ; ++i )
				{
					Status_BaseData dummy = new Status_BaseData();
					dummy.LoadData( fileStreamReader );
					if( m_TemplateContainer.ContainsKey( dummy.int_StatusTID ) == false )
					{
						m_TemplateContainer.Add(dummy.int_StatusTID, dummy);	
					}
					else
					{
						Debug.LogError("Find Overlap Key" + dummy.int_StatusTID.ToString());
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
	/// FileMode.Create creates or truncates the file. With 3 templates loaded, the file holds
	/// 100000, then 3, then three records in dictionary enumeration order, which is the layout
	/// LoadTemplate reads.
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
				
				foreach(KeyValuePair<int, Status_BaseData> pair in m_TemplateContainer)
				{
					Status_BaseData dummy = pair.Value;
					dummy.SaveData(fileStreamWriter);
				}
				
				fileStreamWriter.Close();
			}
			
			fileSteam.Close();
		}
	}
	
	
}


#pragma warning restore 0162
