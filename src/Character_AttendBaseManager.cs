/*
 * Builds and serves an in-memory table of Char_AttendBase records keyed by int_RewardTID, each
 * holding seven KeyTID/value pairs. LoadTemplateFullLoad queries the columns through
 * TemplateDataManager's SQLite handler between OpenDB and CloseDB, replaces the dictionary with
 * the rows, and exports it as a binary .gd file via SaveTemplate. LoadTemplate refills the
 * dictionary from such a file. A single component is reached through the static instance property,
 * and GetTemplateListOfTID and GetTemplateContainer read the same dictionary.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Data;
using System.IO;

public class Character_AttendBaseManager : MonoBehaviour {

	/// <summary>
	/// Member names double as column names, and ordinals 0 (int_RewardTID) through 14
	/// (int_KeyTIDValue_07) are what go into the index list.
	/// </summary>
	public enum eDBFIELD
	{
		int_RewardTID,
		int_KeyTID_01,
		int_KeyTIDValue_01,
		int_KeyTID_02,
		int_KeyTIDValue_02,
		int_KeyTID_03,
		int_KeyTIDValue_03,
		int_KeyTID_04,
		int_KeyTIDValue_04,
		int_KeyTID_05,
		int_KeyTIDValue_05,
		int_KeyTID_06,
		int_KeyTIDValue_06,
		int_KeyTID_07,
		int_KeyTIDValue_07,
	};

	const string TABLE_NAME = "Char_AttendBase";
	/// <summary>
	/// Only used to check that the .db file exists under Application.persistentDataPath.
	/// </summary>
	const string REAL_TABLE_NAME = "/Export/Char_AttendBase";
	
	/// <summary>
	/// Gates the log line written on application quit.
	/// </summary>
	public bool m_DebugMessage = false;

	private static Character_AttendBaseManager s_instance = null;
	/// <summary>
	/// Falls back to a scene search and then to a new GameObject with this component, logging an
	/// error in that last case.
	/// </summary>
	public static Character_AttendBaseManager instance {
		get {
			if(null == s_instance){
				s_instance = FindObjectOfType(typeof(Character_AttendBaseManager)) as Character_AttendBaseManager;
				if(null == s_instance){
					Debug.LogError("Character_AttendBaseManager");
					s_instance = new GameObject("Character_AttendBaseManager").AddComponent(typeof(Character_AttendBaseManager)) as Character_AttendBaseManager;
				}
			}
			
			return s_instance;
		}
	}

	void Awake()
	{
		if(null == s_instance) 
		{
			s_instance = this;
		}
	}

	/// <summary>
	/// Both null checks return false before the handler is touched. Otherwise Design is set as the
	/// directory before the table is opened.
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
		TemplateDataManager.instance.SQLITEHANDLER.OpenDB(TABLE_NAME);
		return true;
	}
	
	public void CloseDB()
	{
		if(TemplateDataManager.instance == null)
			return ;
		
		TemplateDataManager.instance.SQLITEHANDLER.CloseDB();
	}

	void OnApplicationQuit()
	{
		if(m_DebugMessage)
		{
			Util.DebugLog("[OnApplicationQuit] Character_AttendBaseManager");
		}
		s_instance = null;
		m_TemplateContainer.Clear();
		m_TemplateContainer = null;
	}
	
	void Start()
	{	
		
	}
	
	Dictionary<int , Character_AttendBase> m_TemplateContainer = new Dictionary<int , Character_AttendBase>();
	/// <summary>
	/// Returns the live dictionary rather than a copy, so changes made through it show up in
	/// lookups and in SaveTemplate.
	/// </summary>
	public Dictionary<int , Character_AttendBase> GetTemplateContainer()
	{
		return m_TemplateContainer;
	}
	
	public  Character_AttendBase GetTemplateListOfTID( int nTID )
	{
		// An unknown TID gives null.
		if(m_TemplateContainer.ContainsKey(nTID))
		{
			return m_TemplateContainer[nTID];
		}
		return null;
	}
	
	//로우로딩처리
	public bool LoadTemplateFullLoad()
	{
		// Returns false when the .db file is missing, OpenDB fails, or the reader is null or has
		// no fields.
		string Path = Application.persistentDataPath + REAL_TABLE_NAME ;

		Path += ".db";
		if(!System.IO.File.Exists (Path) )
		{
			return false;
		}
		
		string strQuary = string.Empty;
		List<int> _list = new List<int>();
		
		// Every column after the first is prefixed with ", ", so the first two steps give "
		// int_RewardTID , int_KeyTID_01 " with list 0,1. A column and its ordinal must be added
		// together to keep the two in order.
		strQuary = " " + eDBFIELD.int_RewardTID + " ";
		_list.Add( (int)eDBFIELD.int_RewardTID);
		strQuary += ", " + eDBFIELD.int_KeyTID_01 + " ";
		_list.Add( (int)eDBFIELD.int_KeyTID_01);
		strQuary += ", " + eDBFIELD.int_KeyTIDValue_01 + " ";
		_list.Add( (int)eDBFIELD.int_KeyTIDValue_01);
		strQuary += ", " + eDBFIELD.int_KeyTID_02 + " ";
		_list.Add( (int)eDBFIELD.int_KeyTID_02);
		strQuary += ", " + eDBFIELD.int_KeyTIDValue_02 + " ";
		_list.Add( (int)eDBFIELD.int_KeyTIDValue_02);
		strQuary += ", " + eDBFIELD.int_KeyTID_03 + " ";
		_list.Add( (int)eDBFIELD.int_KeyTID_03);
		strQuary += ", " + eDBFIELD.int_KeyTIDValue_03 + " ";
		_list.Add( (int)eDBFIELD.int_KeyTIDValue_03);
		strQuary += ", " + eDBFIELD.int_KeyTID_04 + " ";
		_list.Add( (int)eDBFIELD.int_KeyTID_04);
		strQuary += ", " + eDBFIELD.int_KeyTIDValue_04 + " ";
		_list.Add( (int)eDBFIELD.int_KeyTIDValue_04);
		strQuary += ", " + eDBFIELD.int_KeyTID_05 + " ";
		_list.Add( (int)eDBFIELD.int_KeyTID_05);
		strQuary += ", " + eDBFIELD.int_KeyTIDValue_05 + " ";
		_list.Add( (int)eDBFIELD.int_KeyTIDValue_05);
		strQuary += ", " + eDBFIELD.int_KeyTID_06 + " ";
		_list.Add( (int)eDBFIELD.int_KeyTID_06);
		strQuary += ", " + eDBFIELD.int_KeyTIDValue_06 + " ";
		_list.Add( (int)eDBFIELD.int_KeyTIDValue_06);
		strQuary += ", " + eDBFIELD.int_KeyTID_07 + " ";
		_list.Add( (int)eDBFIELD.int_KeyTID_07);
		strQuary += ", " + eDBFIELD.int_KeyTIDValue_07 + " ";
		_list.Add( (int)eDBFIELD.int_KeyTIDValue_07);
		
		if (OpenDB())
		{
			IDataReader dataReader = TemplateDataManager.instance.ReadFullSelectTableToDataReader(TABLE_NAME, strQuary);
			
			if(null==dataReader)
			{
				CloseDB();
				return false;
			}

			if(0 >= dataReader.FieldCount)
			{
				CloseDB();
				return false;
			}
			
			Character_AttendBase _data = null;
			// Cleared only after the reader checks pass, so a failed query leaves the previous
			// contents in place.
			m_TemplateContainer.Clear();
			
			while (dataReader.Read ())
			{
				_data = new Character_AttendBase();
				_data.SetDBData(dataReader, _list);
				
				// A duplicate int_RewardTID keeps the first record read.
				if(!m_TemplateContainer.ContainsKey(_data.int_RewardTID))
				{
					m_TemplateContainer.Add( _data.int_RewardTID, _data);
				}
				else {
					Debug.LogError("Exist Same Key-->ID:" + _data.int_RewardTID);
				}
			}

			CloseDB();	
		}
		else
		{
			return false;
		}

		// On success the table is written under Application.dataPath/CustomAssetBundle in the
		// folder named by Util.GetCurrentDate(), as Char_AttendBase.gd.
		string textureDirPath = Application.dataPath +"/CustomAssetBundle" + "/" + Util.GetCurrentDate();
		string savePath = Util.MakeDiectory(textureDirPath) + TABLE_NAME+ ".gd";
		Debug.LogError(savePath);
		SaveTemplate(savePath);

		return true;
	}
	
	#region Load/Save File
	public bool LoadTemplate( string FileName)
	{

		// A missing file returns false and leaves the dictionary as it was. Otherwise the
		// dictionary is cleared and refilled from the header, the count and that many LoadData
		// records, and true is returned.
		if(!File.Exists(FileName))
		{
			return false;
		}
		
		m_TemplateContainer.Clear();

		System.IO.FileStream fileStream = File.OpenRead(FileName);
		if (null != fileStream)
		{
			BinaryReader readFile = new BinaryReader(fileStream );
			if(null != readFile)
			{
				int iCheckID;

				iCheckID = readFile.ReadInt32();
				
				int iReadSize = readFile.ReadInt32();
				
				// A repeated int_RewardTID is logged and the earlier record is kept.
				for(int iCount = 0; iCount < iReadSize; ++iCount)
				{
					Character_AttendBase Creature = new Character_AttendBase();
					Creature.LoadData(readFile);
					
					if(!m_TemplateContainer.ContainsKey(Creature.int_RewardTID))
					{
						m_TemplateContainer.Add( Creature.int_RewardTID , Creature);
					}
					else {
						Debug.LogError("Exist Same Key-->ID:" + Creature.int_RewardTID);
					}
				}			

				readFile.Close();
			}

			fileStream.Close();
		}
		return true;
	}

	public void SaveTemplate(string FileName)
	{
		// Writes the Int32 100000, the entry count, then each record via SaveData, overwriting any
		// existing file.
		FileStream fileStream = System.IO.File.Open( FileName , FileMode.Create);
		if (null!=fileStream)
		{
			BinaryWriter writeFile = new BinaryWriter(fileStream );
			if(null!=writeFile)
			{
				int iCheckID;
				
				iCheckID = 100000;
				writeFile.Write(iCheckID );	

				int iWriteSize = m_TemplateContainer.Count;
				writeFile.Write(iWriteSize );	

				Character_AttendBase Data;
				
				foreach( KeyValuePair<int , Character_AttendBase> kvp in m_TemplateContainer)
				{
					Data = kvp.Value;
					Data.SaveData(writeFile);
				}
				
				writeFile.Close();
			}
			
			fileStream.Close();
		}
	}
	#endregion
}
