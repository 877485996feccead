/*
 * Loads zone template rows, either from a SQLite table through TemplateDataManager or from a
 * binary file, and keeps them in memory under two indexes: by ZoneTID, and by StageTID then
 * ZoneTID. Both indexes point to the same Zone_BaseData objects. The full load reads the table
 * between OpenDB and CloseDB, then writes every zone to a binary file with SaveTemplate;
 * LoadTemplate reads that format back and rebuilds both indexes. Access goes through the instance
 * singleton, and Zone_SpawnerDataManager reads the ZoneTID index to choose which spawner tables to
 * load.
 */
using UnityEngine;
using System.IO;
using System;
using System.Collections.Generic;
using System.Security;
using System.Security.Cryptography;
using Mono.Data.Sqlite;
using System.Data;

public class Zone_BaseDataManager : MonoBehaviour 
{
	public bool m_DebugMessage = false;

	#region STRUCTURE

	/// <summary>
	/// Each value tags one selected column in the FieldType list that the full load hands to
	/// Zone_BaseData.SetDBData, so the order of tags there must match the order of columns in the
	/// query.
	/// </summary>
	public enum eDBFIELD 
	{
		eDBFIELD_int_ZoneTID					= 0,		//	PrimaryKey	ZoneTID
		eDBFIELD_int_StageTID					= 1,		//	PrimaryKey	StageTID
		eDBFIELD_text_ZonePath					= 2,
		eDBFIELD_text_AssetBundleName			= 3,
		eDBFIELD_text_ZonePrefabName			= 4,		//	ZonePrefabName
		eDBFIELD_text_ZoneName					= 5,		//	ZoneName
		eDBFIELD_text_ZoneEvnetLua				= 6,		//	ZoneEvnetLua
		eDBFIELD_int_ReturnZoneTID				= 7,		//	ReturnZoneTID
		eDBFIELD_int_ZoneType					= 8,		//	ZonType
		eDBFIELD_int_ZoneClearCondition			= 9,		//	ZoneClearCondition
		eDBFIELD_int_ZoneStart					= 10,		//	ZoneStart
		eDBFIELD_int_StartSpawnerTID			= 11,		//	StartSpawnerTID
		eDBFIELD_int_ZoneSubBoss				= 12,
		eDBFIELD_int_ZoneBoss					= 13,
		eDBFIELD_int_NextZoneTID				= 14,
		eDBFIELD_int_ZonePotalLeft				= 15,		//	PotalLeft
		eDBFIELD_int_ZonePotalRight				= 16,		//	PotalRight
		eDBFIELD_int_ZonePotalUP				= 17,		//	PotalUP
		eDBFIELD_int_ZonePotalDown				= 18,		//	PotalDown
		eDBFIELD_short_ZoneLevel				= 19,		//	ZoneLevel
		eDBFIELD_text_SoundName					= 20,		//	SoundName
		eDBFIELD_text_SoundPath					= 21,		//	SoundPath
		eDBFIELD_text_SoundBundleName			= 22,		//	SoundBundleName
	}
	#endregion

	#region Templates

	/// <summary>
	/// Maps ZoneTID to zone data. This is the primary index, used for duplicate detection, and the
	/// only container that SaveTemplate writes.
	/// </summary>
	private Dictionary< System.Int32, Zone_BaseData > m_TemplateContainer 				= new Dictionary< System.Int32, Zone_BaseData >();
	/// <summary>
	/// Maps StageTID to a map of ZoneTID to zone data, holding the same objects as
	/// m_TemplateContainer. It is rebuilt from each record's StageTID on every load rather than
	/// saved.
	/// </summary>
	private Dictionary< System.Int32, Dictionary< System.Int32, Zone_BaseData > > m_TemplateContainerOfStageTID				= new Dictionary< System.Int32, Dictionary< System.Int32, Zone_BaseData > >();

	// initial instance
	private static Zone_BaseDataManager		s_instance = null;
	
	/// <summary>
	/// Returns the Awake-registered or scene-found component. If none exists, it logs an error and
	/// creates a new GameObject carrying one, so the caller gets an instance whose containers are
	/// empty until a load method runs.
	/// </summary>
	public static Zone_BaseDataManager instance 
	{
		get 
		{
			if ( null == s_instance ) 
			{
				s_instance = FindObjectOfType( typeof( Zone_BaseDataManager ) ) as Zone_BaseDataManager;
				
				if ( null == s_instance ) 
				{
					Debug.LogError( "Zone_BaseDataManager" );
				 	GameObject container = new GameObject();
					container.name 		= "Zone_BaseDataManager";
					s_instance 			= container.AddComponent( typeof( Zone_BaseDataManager ) ) as Zone_BaseDataManager;
				}
			}
			return s_instance;
		}
	}

	/// <summary>
	/// Registers the first instance to wake; later ones leave s_instance unchanged.
	/// </summary>
	void Awake() 
	{
		if ( null == s_instance )
		{
			s_instance = this;
		}
	}

	/// <summary>
	/// Points the shared SQLite handler at the Design directory and opens Zone_Base there. It
	/// returns false only when TemplateDataManager or its handler is missing; otherwise it returns
	/// true once the handler's OpenDB has been called.
	/// </summary>
	public bool OpenDB()
	{		
		if ( TemplateDataManager.instance == null )
		{
			if( m_DebugMessage )
				Util.DebugLog( "TemplateDataManager.instance.SQLITEHANDLER == null" );
			return false;
		}

		if ( TemplateDataManager.instance.SQLITEHANDLER == null )
		{
			if( m_DebugMessage )
				Util.DebugLog( "TemplateDataManager.instance.SQLITEHANDLER == null" );
			return false;
		}

		TemplateDataManager.instance.SQLITEHANDLER.SetDir("Design");
		TemplateDataManager.instance.SQLITEHANDLER.OpenDB("Zone_Base", false);
		
		return true;
	}

	public void CloseDB()
	{
		// Skips only when TemplateDataManager is missing; otherwise it closes whatever the shared
		// handler has open.
		if ( TemplateDataManager.instance == null )
			return;
		
		TemplateDataManager.instance.SQLITEHANDLER.CloseDB();
	}

	//	current GameObject is destroyed along with its attatched components
	void OnApplicationQuit()
	{
		if( m_DebugMessage )
			Util.DebugLog( "[OnApplicationQuit] Zone_BaseDataManager" );
		// Drops the singleton and releases both indexes; the lookup methods dereference the
		// containers directly, so they are not usable after this point.
		s_instance = null;

		m_TemplateContainer.Clear();
		m_TemplateContainer = null;
		m_TemplateContainerOfStageTID.Clear();
		m_TemplateContainerOfStageTID = null;
	}

	void Start()
	{

	}

	public Dictionary< System.Int32, Zone_BaseData > GetTemplateContainer()
	{
		return m_TemplateContainer;
	}

	/// <summary>
	/// Returns null for an unknown ZoneTID instead of throwing.
	/// </summary>
	public Zone_BaseData GetTemplateData(int nTID)
	{
		if( m_TemplateContainer.ContainsKey(nTID))
			return m_TemplateContainer[nTID];
		
		return null;
	}
	/// <summary>
	/// Returns the live dictionary, the same one as GetTemplateContainer, so changes made by the
	/// caller alter the stored templates.
	/// </summary>
	public Dictionary< System.Int32, Zone_BaseData > GetAllTemplateData()
	{
		return m_TemplateContainer;
	}
	/// <summary>
	/// Returns the stored per-stage dictionary itself, or null with an error log when no loaded
	/// zone has that StageTID.
	/// </summary>
	public Dictionary< System.Int32, Zone_BaseData > GetTemplateDataEqualStageTID(int stageTID)
	{
		if( m_TemplateContainerOfStageTID.ContainsKey( stageTID) == false )
		{
			Debug.LogError( "Not find StageTID : " + stageTID );
			return null;
		}
		
		return m_TemplateContainerOfStageTID[ stageTID];
	}
		
	/// <summary>
	/// Builds the column list, reads every row of the Zone_Base table, indexes each row, and then
	/// saves all zones to a binary file. It returns false when the exported file is absent, the
	/// database can't be opened, or the reader has no fields. The containers are not cleared first,
	/// so a second call finds each ZoneTID already present and adds nothing.
	/// </summary>
	public bool LoadTemplateFullLoad()
	{
		string FileName = Application.persistentDataPath + "/Export/Zone_Base";
		FileName += ".db";
		
		// The existence check uses the copy under persistentDataPath/Export, while the read goes
		// through the handler opened by OpenDB.
		if ( File.Exists(FileName) == false )
			return false;
		
		string strQuery = string.Empty;
		// For each column added to strQuery, FieldType records that column's enum tag at the same
		// position.
		List< int > FieldType = new List<int>();
		
		//	Create Query
		strQuery = " ";
		strQuery += "int_ZoneTID ";			//	PrimaryKey
		FieldType.Add( (int)eDBFIELD.eDBFIELD_int_ZoneTID );
		strQuery += ", int_StageTID ";			
		FieldType.Add( (int)eDBFIELD.eDBFIELD_int_StageTID );
		strQuery += ", text_ZonePath ";
		FieldType.Add( (int)eDBFIELD.eDBFIELD_text_ZonePath );
		strQuery += ", text_AssetBundleName ";
		FieldType.Add( (int)eDBFIELD.eDBFIELD_text_AssetBundleName );
		strQuery += ", text_ZonePrefabName ";			
		FieldType.Add( (int)eDBFIELD.eDBFIELD_text_ZonePrefabName );
		strQuery += ", text_ZoneName ";			
		FieldType.Add( (int)eDBFIELD.eDBFIELD_text_ZoneName );
		strQuery += ", text_ZoneEvnetLua ";
		FieldType.Add( (int)eDBFIELD.eDBFIELD_text_ZoneEvnetLua );
		strQuery += ", int_ReturnZoneTID ";
		FieldType.Add( (int)eDBFIELD.eDBFIELD_int_ReturnZoneTID );
		strQuery += ", int_ZoneType ";
		FieldType.Add( (int)eDBFIELD.eDBFIELD_int_ZoneType );
		strQuery += ", int_ZoneClearCondition ";
		FieldType.Add( (int)eDBFIELD.eDBFIELD_int_ZoneClearCondition );
		strQuery += ", int_ZoneStart ";
		FieldType.Add( (int)eDBFIELD.eDBFIELD_int_ZoneStart );
		strQuery += ", int_StartSpawnerTID ";
		FieldType.Add( (int)eDBFIELD.eDBFIELD_int_StartSpawnerTID );
		strQuery += ", int_ZoneSubBoss ";
		FieldType.Add( (int)eDBFIELD.eDBFIELD_int_ZoneSubBoss );
		strQuery += ", int_ZoneBoss ";
		FieldType.Add( (int)eDBFIELD.eDBFIELD_int_ZoneBoss );
		strQuery += ", int_NextZoneTID ";
		FieldType.Add( (int)eDBFIELD.eDBFIELD_int_NextZoneTID );
		strQuery += ", int_ZonePotalLeft ";
		FieldType.Add( (int)eDBFIELD.eDBFIELD_int_ZonePotalLeft );
		strQuery += ", int_ZonePotalRight ";
		FieldType.Add( (int)eDBFIELD.eDBFIELD_int_ZonePotalRight );
		strQuery += ", int_ZonePotalUP ";
		FieldType.Add( (int)eDBFIELD.eDBFIELD_int_ZonePotalUP );
		strQuery += ", int_ZonePotalDown ";
		FieldType.Add( (int)eDBFIELD.eDBFIELD_int_ZonePotalDown );
		strQuery += ", short_ZoneLevel ";
		FieldType.Add( (int)eDBFIELD.eDBFIELD_short_ZoneLevel );
		strQuery += ", text_SoundName ";
		FieldType.Add( (int)eDBFIELD.eDBFIELD_text_SoundName );
		strQuery += ", text_SoundPath ";
		FieldType.Add( (int)eDBFIELD.eDBFIELD_text_SoundPath );
		strQuery += ", text_SoundBundleName ";
		FieldType.Add( (int)eDBFIELD.eDBFIELD_text_SoundBundleName );

		//	Load Data
		if ( OpenDB() == true )
		{
			IDataReader reader = TemplateDataManager.instance.ReadFullSelectTableToDataReader( "Zone_Base", strQuery );
			
			if ( reader == null || reader.FieldCount <= 0 )
			{
				CloseDB();
				return false;
			}
			
			Zone_BaseData data = null;
			while (reader.Read())
			{
				data = new Zone_BaseData();
				data.SetDBData( reader, FieldType );	
				
				// A repeated ZoneTID is logged and skipped entirely, so it also stays out of the
				// stage index; the first row with that ID wins.
				if( m_TemplateContainer.ContainsKey(data.int_ZoneTID) )
				{
					Debug.LogError( "Find Overlap Key : " + data.int_ZoneTID );
					data = null;
					continue;
				}
				else
				{
					m_TemplateContainer.Add(data.int_ZoneTID, data);
				}
				
				Dictionary< System.Int32, Zone_BaseData > dataListPerStage = null;

				// Creates the stage bucket the first time a StageTID is seen. For example, zones
				// 101 and 102 with StageTID 1 end up in one bucket keyed 1.
				if( m_TemplateContainerOfStageTID.ContainsKey(data.int_StageTID) == false )
				{
					dataListPerStage = new Dictionary< System.Int32, Zone_BaseData >();
					m_TemplateContainerOfStageTID.Add( data.int_StageTID, dataListPerStage );
				}
				
				dataListPerStage = m_TemplateContainerOfStageTID[data.int_StageTID];
				// The ZoneTID was just added to the main index as new, so this check only hits if
				// the stage bucket already held it from earlier data.
				if( dataListPerStage.ContainsKey( data.int_ZoneTID ) )
				{
					Debug.LogError( "Find Overlap Key : " + data.int_ZoneTID );
					data = null;
				}
				else
				{
					dataListPerStage.Add( data.int_ZoneTID, data );
				}
			}
			
			CloseDB();
		}
		else
		{
			return false;
		}

		// save a data file
		string strPath = Application.dataPath + "/CustomAssetBundle/" + Util.GetCurrentDate();
		string strFileName = Util.MakeDiectory(strPath) + "Zone_Base.gd";
		Debug.LogError( strFileName );
		SaveTemplate(strFileName);
		return true;
	}

	/// <summary>
	/// Replaces all loaded zones with the records in a file written by SaveTemplate, and returns
	/// false only when the file is absent. Inner stage dictionaries are cleared before being
	/// dropped, so any dictionary handed out earlier by GetTemplateDataEqualStageTID becomes empty.
	/// </summary>
	public bool LoadTemplate( string FileName )
	{
		if ( File.Exists(FileName) == false )
			return false;
		
		m_TemplateContainer.Clear();
		foreach( KeyValuePair< System.Int32, Dictionary< System.Int32, Zone_BaseData > > pair in m_TemplateContainerOfStageTID )
		{
			pair.Value.Clear();
		}
		m_TemplateContainerOfStageTID.Clear();
		
		
		FileStream file = File.OpenRead(FileName);
		if ( file != null )
		{
			BinaryReader br = new BinaryReader(file);
			if ( br != null )
			{
				// Skips the leading int that SaveTemplate writes before the count; its value is
				// not checked.
				int nUnused = br.ReadInt32();
				
				// This is the record count. Each record is then read by Zone_BaseData.LoadData,
				// which must consume exactly what SaveData wrote, or every following record is
				// misread.
				int nCount = br.ReadInt32();
				for ( int i = 0; i < nCount; ++i )
				{
					Zone_BaseData data = new Zone_BaseData();
					data.LoadData(br);
					
					// Same rule as the database load: the first record for a ZoneTID wins, and
					// later ones are logged and left out of both indexes.
					if( m_TemplateContainer.ContainsKey(data.int_ZoneTID) == false )
					{
						m_TemplateContainer.Add(data.int_ZoneTID, data);
						
						Dictionary< System.Int32, Zone_BaseData > dataListPerStage = null;
						
						if( m_TemplateContainerOfStageTID.ContainsKey(data.int_StageTID) == false )
						{
							dataListPerStage = new Dictionary< System.Int32, Zone_BaseData >();
							m_TemplateContainerOfStageTID.Add( data.int_StageTID, dataListPerStage );
						}
						
						dataListPerStage = m_TemplateContainerOfStageTID[data.int_StageTID];
						if( dataListPerStage.ContainsKey( data.int_ZoneTID ) )
						{
							Debug.LogError( "Find Overlap Key : " + data.int_ZoneTID );
							data = null;
						}
						else
						{
							dataListPerStage.Add( data.int_ZoneTID, data );
						}						
					}
					else
					{
						Debug.LogError( "Find Overlap Key : " + data.int_ZoneTID );
						data = null;
					}
				}
				
				br.Close();
			}
			file.Close();
		}
		return true;
	}
	/// <summary>
	/// Writes an int header, the zone count, and then each zone through Zone_BaseData.SaveData in
	/// dictionary enumeration order; FileMode.Create overwrites an existing file. Only the ZoneTID
	/// index is written, because LoadTemplate rebuilds the stage index.
	/// </summary>
	public void SaveTemplate( string FileName )
	{
		FileStream file = File.Open(FileName, FileMode.Create);

		if ( file != null )
		{
			BinaryWriter bw = new BinaryWriter(file);
			if ( bw != null )
			{
				int nTemp = 100000;
				bw.Write(nTemp);
		
				int count = m_TemplateContainer.Count;
				bw.Write( count );
				foreach ( KeyValuePair< System.Int32, Zone_BaseData > pair in m_TemplateContainer ) 
				{
					Zone_BaseData data = pair.Value;
					data.SaveData(bw);
				}				
				bw.Close();
			}
			file.Close();
		}		
	}
	#endregion
}
