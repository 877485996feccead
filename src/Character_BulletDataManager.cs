/*
 * Builds and serves an in-memory table of Character_Bullet records keyed by int_BulletTID.
 * LoadTemplateFullLoad queries the listed columns through TemplateDataManager's SQLite handler
 * between OpenDB and CloseDB, replaces the dictionary with the rows, then exports it to a dated
 * .gd file with SaveTemplate. LoadTemplate refills the same dictionary from a file in that binary
 * layout. The component is shared through the static instance property, and GetTemplateData and
 * GetTemplateContainer read whichever contents were loaded last.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Data;
using System.IO;

public class Character_BulletDataManager : MonoBehaviour {
	/// <summary>
	/// Member names are used verbatim as column names, and their ordinals, 0 for int_BulletTID
	/// through 33 for short_Range, are sent as the index list. Names carry an int_, short_, float_
	/// or text_ prefix.
	/// </summary>
	public enum eDBFIELD
	{
		int_BulletTID,
		short_BulletType,
		short_BulletSubType,
		short_MaxAttackCount,
		short_TargetSelectType,
		short_AniTime,
		float_AniSpeed,
		float_ImpactTime,
		short_AttackEndType,
		text_BulletEffectPrefabName,
		int_BulletNextTID,
		float_BulletNextDelay,
		float_MaxDistance,
		float_MaxHeight_Start,
		float_MaxHeight_End,
		float_MaxRange,
		float_BaseAttackBox_X,
		float_BaseAttackBox_Y,
		float_BaseAttackBox_Z,
		int_BaseAttackSkillTID,
		float_SecondAttackTime,
		float_SecondAttackBox_X,
		float_SecondAttackBox_Y,
		float_SecondAttackBox_Z,
		int_SecondAttackSkillTID,
		short_DownAttackAble,
		short_PropAttackAble,
		float_ShadowSize_X,
		float_ShadowSize_Y,
		float_ShadowSize_Z,
		int_SoundTID_01,
		int_SoundTID_02,
		int_SoundTID_03,
		short_Range,
	};

	const string TABLE_NAME = "Character_Bullet";
	/// <summary>
	/// Used only for the existence check of the .db file under Application.persistentDataPath; the
	/// query uses TABLE_NAME.
	/// </summary>
	const string REAL_TABLE_NAME = "/Export/Character_Bullet";
	
	/// <summary>
	/// When true, OnApplicationQuit logs a line before releasing state.
	/// </summary>
	public bool m_DebugMessage = false;

	private static Character_BulletDataManager s_instance = null;
	/// <summary>
	/// Returns the cached component, then the first found in the scene, and otherwise logs an error
	/// and adds the component to a new GameObject.
	/// </summary>
	public static Character_BulletDataManager instance {
		get {
			if(null == s_instance){
				s_instance = FindObjectOfType(typeof(Character_BulletDataManager)) as Character_BulletDataManager;
				if(null == s_instance){
					Debug.LogError("Character_BulletDataManager");
					s_instance = new GameObject("Character_BulletDataManager").AddComponent(typeof(Character_BulletDataManager)) as Character_BulletDataManager;
				}
			}
			
			return s_instance;
		}
	}

	/// <summary>
	/// The first component to wake becomes the shared instance; later ones do not replace it.
	/// </summary>
	void Awake()
	{
		if(null == s_instance) 
		{
			s_instance = this;
		}
	}

	/// <summary>
	/// Returns false when TemplateDataManager or its SQLite handler is missing. Otherwise it sets
	/// the Design directory before opening the table, and returns true once both calls are made.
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

	/// <summary>
	/// Clears the static reference and discards the dictionary on quit.
	/// </summary>
	void OnApplicationQuit()
	{
		if(m_DebugMessage)
		{
			Util.DebugLog("[OnApplicationQuit] Character_BulletDataManager");
		}
		s_instance = null;
		m_TemplateContainer.Clear();
		m_TemplateContainer = null;
	}
	
	void Start()
	{	
		
	}
	
	Dictionary<int , Character_BulletData> m_TemplateContainer = new Dictionary<int , Character_BulletData>();
	/// <summary>
	/// Hands out the live dictionary, so edits made by a caller change later lookups and what
	/// SaveTemplate writes.
	/// </summary>
	public Dictionary<int , Character_BulletData> GetTemplateContainer()
	{
		return m_TemplateContainer;
	}
	
	public  Character_BulletData GetTemplateData( int nKeyID )
	{
		// Yields null for a key not in the table.
		if(m_TemplateContainer.ContainsKey(nKeyID))
		{
			return m_TemplateContainer[nKeyID];
		}
		return null;
	}
	
	//로우로딩처리
	public bool LoadTemplateFullLoad()
	{
		// Fails with false, before any query, if /Export/Character_Bullet.db is absent under the
		// persistent data path. It also returns false when OpenDB fails or when the reader is null
		// or reports no fields.
		string Path = Application.persistentDataPath + REAL_TABLE_NAME;
		
		Path += ".db";
		if(!System.IO.File.Exists (Path) )
		{
			return false;
		}

		string strQuary = string.Empty;
		List<int> _list = new List<int>();
		
		// The select list starts " int_BulletTID " and each later column adds ", name ", so after
		// two steps the query is " int_BulletTID , short_BulletType " and _list holds 0,1. Every
		// column line must be paired with its ordinal in the same position.
		strQuary = " " + eDBFIELD.int_BulletTID + " ";
		_list.Add( (int)eDBFIELD.int_BulletTID);
		strQuary += ", " + eDBFIELD.short_BulletType + " ";
		_list.Add( (int)eDBFIELD.short_BulletType);
		strQuary += ", " + eDBFIELD.short_BulletSubType + " ";
		_list.Add( (int)eDBFIELD.short_BulletSubType);
		strQuary += ", " + eDBFIELD.short_MaxAttackCount + " ";
		_list.Add( (int)eDBFIELD.short_MaxAttackCount);
		strQuary += ", " + eDBFIELD.short_TargetSelectType + " ";
		_list.Add( (int)eDBFIELD.short_TargetSelectType);
		strQuary += ", " + eDBFIELD.short_AniTime + " ";
		_list.Add( (int)eDBFIELD.short_AniTime);
		strQuary += ", " + eDBFIELD.float_AniSpeed + " ";
		_list.Add( (int)eDBFIELD.float_AniSpeed);
		strQuary += ", " + eDBFIELD.float_ImpactTime + " ";
		_list.Add( (int)eDBFIELD.float_ImpactTime);
		strQuary += ", " + eDBFIELD.short_AttackEndType + " ";
		_list.Add( (int)eDBFIELD.short_AttackEndType);
		// The only text-typed column in the list.
		strQuary += ", " + eDBFIELD.text_BulletEffectPrefabName + " ";
		_list.Add( (int)eDBFIELD.text_BulletEffectPrefabName);
		strQuary += ", " + eDBFIELD.int_BulletNextTID + " ";
		_list.Add( (int)eDBFIELD.int_BulletNextTID);
		strQuary += ", " + eDBFIELD.float_BulletNextDelay + " ";
		_list.Add( (int)eDBFIELD.float_BulletNextDelay);
		strQuary += ", " + eDBFIELD.float_MaxDistance + " ";
		_list.Add( (int)eDBFIELD.float_MaxDistance);
		strQuary += ", " + eDBFIELD.float_MaxHeight_Start + " ";
		_list.Add( (int)eDBFIELD.float_MaxHeight_Start);
		strQuary += ", " + eDBFIELD.float_MaxHeight_End + " ";
		_list.Add( (int)eDBFIELD.float_MaxHeight_End);
		strQuary += ", " + eDBFIELD.float_MaxRange + " ";
		_list.Add( (int)eDBFIELD.float_MaxRange);
		strQuary += ", " + eDBFIELD.float_BaseAttackBox_X + " ";
		_list.Add( (int)eDBFIELD.float_BaseAttackBox_X);
		strQuary += ", " + eDBFIELD.float_BaseAttackBox_Y + " ";
		_list.Add( (int)eDBFIELD.float_BaseAttackBox_Y);
		strQuary += ", " + eDBFIELD.float_BaseAttackBox_Z + " ";
		_list.Add( (int)eDBFIELD.float_BaseAttackBox_Z);
		strQuary += ", " + eDBFIELD.int_BaseAttackSkillTID + " ";
		_list.Add( (int)eDBFIELD.int_BaseAttackSkillTID);
		strQuary += ", " + eDBFIELD.float_SecondAttackTime + " ";
		_list.Add( (int)eDBFIELD.float_SecondAttackTime);
		strQuary += ", " + eDBFIELD.float_SecondAttackBox_X + " ";
		_list.Add( (int)eDBFIELD.float_SecondAttackBox_X);
		strQuary += ", " + eDBFIELD.float_SecondAttackBox_Y + " ";
		_list.Add( (int)eDBFIELD.float_SecondAttackBox_Y);
		strQuary += ", " + eDBFIELD.float_SecondAttackBox_Z + " ";
		_list.Add( (int)eDBFIELD.float_SecondAttackBox_Z);
		strQuary += ", " + eDBFIELD.int_SecondAttackSkillTID + " ";
		_list.Add( (int)eDBFIELD.int_SecondAttackSkillTID);
		strQuary += ", " + eDBFIELD.short_DownAttackAble + " ";
		_list.Add( (int)eDBFIELD.short_DownAttackAble);
		strQuary += ", " + eDBFIELD.short_PropAttackAble + " ";
		_list.Add( (int)eDBFIELD.short_PropAttackAble);
		strQuary += ", " + eDBFIELD.float_ShadowSize_X + " ";
		_list.Add( (int)eDBFIELD.float_ShadowSize_X);
		strQuary += ", " + eDBFIELD.float_ShadowSize_Y + " ";
		_list.Add( (int)eDBFIELD.float_ShadowSize_Y);
		strQuary += ", " + eDBFIELD.float_ShadowSize_Z + " ";
		_list.Add( (int)eDBFIELD.float_ShadowSize_Z);
		strQuary += ", " + eDBFIELD.int_SoundTID_01 + " ";
		_list.Add( (int)eDBFIELD.int_SoundTID_01);
		strQuary += ", " + eDBFIELD.int_SoundTID_02 + " ";
		_list.Add( (int)eDBFIELD.int_SoundTID_02);
		strQuary += ", " + eDBFIELD.int_SoundTID_03 + " ";
		_list.Add( (int)eDBFIELD.int_SoundTID_03);
		strQuary += ", " + eDBFIELD.short_Range + " ";
		_list.Add( (int)eDBFIELD.short_Range);
		
		if (OpenDB())
		{
			// Every exit after OpenDB goes through CloseDB, including the two early returns below.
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
			
			Character_BulletData _data = null;
			// Clearing happens only after the reader is known to be usable, so a failed query
			// keeps the earlier table.
			m_TemplateContainer.Clear();
			
			while (dataReader.Read ())
			{
				_data = new Character_BulletData();
				_data.SetDBData(dataReader, _list);
				
				// A duplicate int_BulletTID keeps the first record read.
				if(!m_TemplateContainer.ContainsKey(_data.int_BulletTID))
				{
					m_TemplateContainer.Add( _data.int_BulletTID, _data);
				}
				else {
					Debug.LogError("Exist Same Key-->ID:" + _data.int_BulletTID);
				}
			}
			
			CloseDB();	
		}
		else
		{
			return false;
		}

		// Once loaded, the table is saved as Character_Bullet.gd after the value from
		// Util.MakeDiectory, in the folder named by Util.GetCurrentDate() under
		// Application.dataPath/CustomAssetBundle. The path is logged at error level.
		string textureDirPath = Application.dataPath +"/CustomAssetBundle" + "/" + Util.GetCurrentDate();
		string savePath = Util.MakeDiectory(textureDirPath) + TABLE_NAME+ ".gd";
		Debug.LogError(savePath);
		SaveTemplate(savePath);

		return true;
	}
	
	#region Load/Save File
	public bool LoadTemplate( string FileName)
	{
		// A missing file returns false with the dictionary untouched. Any existing file clears the
		// dictionary before reading, and true is returned after the loop.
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
				
				// Reads as many records as the stored count says. A repeated int_BulletTID is
				// logged and the earlier record is kept, so a file with duplicates yields fewer
				// entries than its count.
				for(int iCount = 0; iCount < iReadSize; ++iCount)
				{
					Character_BulletData Creature = new Character_BulletData();
					Creature.LoadData(readFile);
					
					if(!m_TemplateContainer.ContainsKey(Creature.int_BulletTID))
					{
						m_TemplateContainer.Add( Creature.int_BulletTID , Creature);
					}
					else {
						Debug.LogError("Exist Same Key-->ID:" + Creature.int_BulletTID);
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
		// Creates or truncates the file, then writes the Int32 100000, the entry count, and each
		// record's SaveData output in dictionary enumeration order.
		System.IO.FileStream fileStream = System.IO.File.Open( FileName , FileMode.Create);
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

				Character_BulletData Data;
				
				foreach( KeyValuePair<int , Character_BulletData> kvp in m_TemplateContainer)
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
