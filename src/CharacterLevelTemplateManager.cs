/*
 * Builds and serves an in-memory table of character level records keyed by int_LevelTID.
 * LoadCharLevelTemplateFullLoad selects the Character_LevelUp columns through
 * TemplateDataManager's SQLite handler, adds each row to the dictionary, then writes the whole
 * table to a binary .gd file with SaveTemplate. LoadTemplate rebuilds the same dictionary from
 * such a file. OpenDB must succeed before the reader is requested, and CloseDB is called on every
 * path after it. One component is shared through the static instance property, and
 * FindCharLevelTemplate reads the dictionary whichever way it was filled.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Data;
using System.IO;

public class CharacterLevelTemplateManager : MonoBehaviour {
	/// <summary>
	/// Column names for the select list. Each member's name is used verbatim as a column name, and
	/// its ordinal is what goes into the index list: 0 for int_LevelTID through 33 for int_Weight.
	/// </summary>
	public enum eCHARLEVELDBFIELD
	{
		int_LevelTID,
		int_JobID,
		int_ClassID,
		int_CharLevel,
		int_Str,
		int_Dex,
		int_Con,
		int_Wis,
		int_Int,
		int_PhyAtk,
		int_PhyDef,
		int_PhyCri,
		int_Eva,
		int_PhyHit,
		int_MaxHp,
		int_MaxMp,
		int_FireAtk,
		int_WaterAtk,
		int_LightAtk,
		int_NatureAtk,
		int_DarkAtk,
		int_FireRes,
		int_WaterRes,
		int_LightRes,
		int_NatureRes,
		int_DarkRes,
		int_NeedExp,
		int_GiveSkillPoint,
		int_DamageForces,
		float_TargetRadius,
		float_AniScale_X,
		float_AniScale_Y,
		float_AniScale_Z,
		int_Weight,
	};

	const string TABLE_NAME = "Character_LevelUp";
	/// <summary>
	/// Used only to check that the .db file exists under Application.persistentDataPath; the query
	/// itself goes through TABLE_NAME.
	/// </summary>
	const string REAL_TABLE_NAME = "/Export/Character_LevelUp";

	private static CharacterLevelTemplateManager s_instance = null;
	/// <summary>
	/// Returns the cached component, else the first one found in the scene, else logs an error and
	/// creates a new GameObject carrying one. A call made before Awake therefore still yields an
	/// instance.
	/// </summary>
	public static CharacterLevelTemplateManager instance {
		get {
			if(null == s_instance){
				s_instance = FindObjectOfType(typeof(CharacterLevelTemplateManager)) as CharacterLevelTemplateManager;
				if(null == s_instance){
					Debug.LogError("CharacterLevelTemplateManager");
					s_instance = new GameObject("CharacterLevelTemplateManager").AddComponent(typeof(CharacterLevelTemplateManager)) as CharacterLevelTemplateManager;
				}
			}
			
			return s_instance;
		}
	}

	/// <summary>
	/// Keyed by int_LevelTID and shared by both loaders, the lookup and SaveTemplate.
	/// </summary>
	Dictionary<int , CharacterLevelTemplateData> m_TemplateContainer = new Dictionary<int , CharacterLevelTemplateData>();

	public CharacterLevelTemplateData FindCharLevelTemplate( int nLevelTemplateID )
	{ 
		// An unknown ID gives null, so callers must check the result.
		if(m_TemplateContainer.ContainsKey(nLevelTemplateID))
		{
			return m_TemplateContainer[nLevelTemplateID];
		}
		return  null;
	}

	//로딩처리
	public bool LoadCharLevelTemplateFullLoad()
	{
		// Returns false without touching the dictionary when /Export/Character_LevelUp.db is
		// missing, when OpenDB fails, or when the reader is null or has no fields. This loader
		// does not clear the dictionary first, so rows from an earlier load stay, and a repeated
		// ID in a later run is logged and skipped.
		string Path = Application.persistentDataPath + REAL_TABLE_NAME;

		Path += ".db";
		if(!System.IO.File.Exists (Path) )
		{
			return false;
		}

		string strQuary = string.Empty;
		List<int> _list = new List<int>();
		
		// Each column name is appended together with its ordinal in _list, so the two stay in the
		// same order. For example, the first two steps give "int_LevelTID ,int_JobID ," and the
		// list 0,1. Only the last column, int_Weight, is appended without a comma.
		strQuary = eCHARLEVELDBFIELD.int_LevelTID + " ,";
		_list.Add( (int)eCHARLEVELDBFIELD.int_LevelTID);
		strQuary += eCHARLEVELDBFIELD.int_JobID + " ,";
		_list.Add( (int)eCHARLEVELDBFIELD.int_JobID);
		strQuary += eCHARLEVELDBFIELD.int_ClassID + " ,";
		_list.Add( (int)eCHARLEVELDBFIELD.int_ClassID);
		strQuary += eCHARLEVELDBFIELD.int_CharLevel + " ,";
		_list.Add( (int)eCHARLEVELDBFIELD.int_CharLevel);
		strQuary += eCHARLEVELDBFIELD.int_Str + " ,";
		_list.Add( (int)eCHARLEVELDBFIELD.int_Str);
		strQuary += eCHARLEVELDBFIELD.int_Dex + " ,";
		_list.Add( (int)eCHARLEVELDBFIELD.int_Dex);
		strQuary += eCHARLEVELDBFIELD.int_Con + " ,";
		_list.Add( (int)eCHARLEVELDBFIELD.int_Con);
		strQuary += eCHARLEVELDBFIELD.int_Wis + " ,";
		_list.Add( (int)eCHARLEVELDBFIELD.int_Wis);
		strQuary += eCHARLEVELDBFIELD.int_Int + " ,";
		_list.Add( (int)eCHARLEVELDBFIELD.int_Int);
		strQuary += eCHARLEVELDBFIELD.int_PhyAtk + " ,";
		_list.Add( (int)eCHARLEVELDBFIELD.int_PhyAtk);
		strQuary += eCHARLEVELDBFIELD.int_PhyDef + " ,";
		_list.Add( (int)eCHARLEVELDBFIELD.int_PhyDef);
		strQuary += eCHARLEVELDBFIELD.int_PhyCri + " ,";
		_list.Add( (int)eCHARLEVELDBFIELD.int_PhyCri);
		strQuary += eCHARLEVELDBFIELD.int_Eva + " ,";
		_list.Add( (int)eCHARLEVELDBFIELD.int_Eva);
		strQuary += eCHARLEVELDBFIELD.int_PhyHit + " ,";
		_list.Add( (int)eCHARLEVELDBFIELD.int_PhyHit);
		strQuary += eCHARLEVELDBFIELD.int_MaxHp + " ,";
		_list.Add( (int)eCHARLEVELDBFIELD.int_MaxHp);
		strQuary += eCHARLEVELDBFIELD.int_MaxMp + " ,";
		_list.Add( (int)eCHARLEVELDBFIELD.int_MaxMp);
		strQuary += eCHARLEVELDBFIELD.int_FireAtk + " ,";
		_list.Add( (int)eCHARLEVELDBFIELD.int_FireAtk);
		strQuary += eCHARLEVELDBFIELD.int_WaterAtk + " ,";
		_list.Add( (int)eCHARLEVELDBFIELD.int_WaterAtk);
		strQuary += eCHARLEVELDBFIELD.int_LightAtk + " ,";
		_list.Add( (int)eCHARLEVELDBFIELD.int_LightAtk);
		strQuary += eCHARLEVELDBFIELD.int_NatureAtk + " ,";
		_list.Add( (int)eCHARLEVELDBFIELD.int_NatureAtk);
		strQuary += eCHARLEVELDBFIELD.int_DarkAtk + " ,";
		_list.Add( (int)eCHARLEVELDBFIELD.int_DarkAtk);
		strQuary += eCHARLEVELDBFIELD.int_FireRes + " ,";
		_list.Add( (int)eCHARLEVELDBFIELD.int_FireRes);
		strQuary += eCHARLEVELDBFIELD.int_WaterRes + " ,";
		_list.Add( (int)eCHARLEVELDBFIELD.int_WaterRes);
		strQuary += eCHARLEVELDBFIELD.int_LightRes + " ,";
		_list.Add( (int)eCHARLEVELDBFIELD.int_LightRes);
		strQuary += eCHARLEVELDBFIELD.int_NatureRes + "	 ,";
		_list.Add( (int)eCHARLEVELDBFIELD.int_NatureRes);
		strQuary += eCHARLEVELDBFIELD.int_DarkRes  + "  ,";
		_list.Add( (int)eCHARLEVELDBFIELD.int_DarkRes);
		strQuary += eCHARLEVELDBFIELD.int_NeedExp + " ,";
		_list.Add( (int)eCHARLEVELDBFIELD.int_NeedExp);
		strQuary += eCHARLEVELDBFIELD.int_GiveSkillPoint + " ,";
		_list.Add( (int)eCHARLEVELDBFIELD.int_GiveSkillPoint);
		strQuary += eCHARLEVELDBFIELD.int_DamageForces + " ,";
		_list.Add( (int)eCHARLEVELDBFIELD.int_DamageForces);
		strQuary += eCHARLEVELDBFIELD.float_TargetRadius+ " ,";
		_list.Add( (int)eCHARLEVELDBFIELD.float_TargetRadius);
		strQuary += eCHARLEVELDBFIELD.float_AniScale_X+ " ,";
		_list.Add( (int)eCHARLEVELDBFIELD.float_AniScale_X);

		strQuary += eCHARLEVELDBFIELD.float_AniScale_Y+ " ,";
		_list.Add( (int)eCHARLEVELDBFIELD.float_AniScale_Y);
		strQuary += eCHARLEVELDBFIELD.float_AniScale_Z+ " ,";
		_list.Add( (int)eCHARLEVELDBFIELD.float_AniScale_Z);
		strQuary += eCHARLEVELDBFIELD.int_Weight + " ";
		_list.Add( (int)eCHARLEVELDBFIELD.int_Weight);


		if (OpenDB())
		{
			// The reader is used only between OpenDB and CloseDB, and both early returns below
			// close the database first.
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
			
			CharacterLevelTemplateData _data = null;
			
			while (dataReader.Read ())
			{
				_data = new CharacterLevelTemplateData();
				_data.SetDBData(dataReader, _list);
				
				//Overlabp Check
				if(m_TemplateContainer.ContainsKey(_data.int_LevelTID))
				{
					// The later duplicate is dropped, so the first row read for an ID wins.
					Debug.LogError("Find Overlap Key" + _data.int_LevelTID);
					_data = null;
					continue;
				}

				m_TemplateContainer.Add( _data.int_LevelTID, _data);
			}

			CloseDB();	
		}
		else
		{
			return false;
		}

		// After a successful load, the table is exported under
		// Application.dataPath/CustomAssetBundle in the folder named by Util.GetCurrentDate(). The
		// value Util.MakeDiectory returns is prefixed directly to Character_LevelUp.gd, and the
		// path is logged at error level.
		string textureDirPath = Application.dataPath +"/CustomAssetBundle" + "/" + Util.GetCurrentDate();
		string savePath = Util.MakeDiectory(textureDirPath) + TABLE_NAME+ ".gd";
		Debug.LogError(savePath);

		SaveTemplate(savePath);

		return true;
	}

	public bool LoadTemplate( string FileName)
	{
		// Replaces the dictionary with the contents of a file in the SaveTemplate layout. Returns
		// false only when the file is missing; the header value is read just to reach the count.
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
				
				// With a count of 0 the dictionary stays empty and true is still returned. A file
				// of fewer than eight bytes makes ReadInt32 throw EndOfStreamException.
				for(int iCount = 0; iCount < iReadSize; ++iCount)
				{
					CharacterLevelTemplateData Creature = new CharacterLevelTemplateData();
					Creature.LoadData(readFile);
					
					if(!m_TemplateContainer.ContainsKey(Creature.int_LevelTID))
					{
						m_TemplateContainer.Add( Creature.int_LevelTID , Creature);
					}
					else {
						Debug.LogError("Find Overlap Key" + Creature.int_LevelTID);
						Creature = null;
						continue;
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
		// FileMode.Create truncates an existing file. The layout is the fixed Int32 100000, the
		// Int32 entry count, then each record's SaveData output in dictionary enumeration order,
		// which LoadTemplate reads back in that order.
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

				CharacterLevelTemplateData Data;
				
				foreach( KeyValuePair<int , CharacterLevelTemplateData> kvp in m_TemplateContainer)
				{
					Data = kvp.Value;
					Data.SaveData(writeFile);
				}

				writeFile.Close();
			}
			
			fileStream.Close();
		}
	}


	public bool OpenDB()
	{
		// Returns false if TemplateDataManager or its SQLite handler is missing. Otherwise the
		// handler's directory is set to Design before the table is opened, and true is returned
		// once both calls are made.
		if(TemplateDataManager.instance == null)
		{
			Util.DebugLog("TemplateDataManager.instance.SQLITEHANDLER == null");
			return false;
		}
		
		if(TemplateDataManager.instance.SQLITEHANDLER == null)
		{
			Util.DebugLog("TemplateDataManager.instance.SQLITEHANDLER == null");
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
		Util.DebugLog("[OnApplicationQuit] TemplateDataManager");
		s_instance = null;
		m_TemplateContainer.Clear();
		m_TemplateContainer = null;
	}
	
	public void Awake()
	{
		// Keeps the first registered component; a later Awake on another object leaves s_instance
		// unchanged.
		if(null == s_instance) 
		{
			s_instance = this;
		}
	}
	
	void Start()
	{
	
	}
}
