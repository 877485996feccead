/*
 * Keeps spawner templates per zone, reading each zone's rows from its own SQLite table named by
 * the z_ prefix plus the ZoneTID, and can write single rows back. Loaded rows go into a two-level
 * map from ZoneTID to SpawnerTID to Zone_SpawnerData. Each load reads all rows first, then links
 * every row whose short_ParentType is 2 to its parent in the same zone. LoadTemplateFullLoad takes
 * its zone list from Zone_BaseDataManager, so zone templates have to be loaded before it. Every
 * database call goes through the shared handler on TemplateDataManager, opened by OpenDB and
 * closed by CloseDB.
 */
using UnityEngine;
using System.IO;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Security;
using System.Security.Cryptography;
using Mono.Data.Sqlite;
using System.Data;
using System.Globalization;

public class Zone_SpawnerDataManager : MonoBehaviour 
{
	//for log
	public bool m_DebugMessage = false;

	#region STRUCTURE
	/// <summary>
	/// Member names double as SQLite column names in InsertOrUpdateIntoSpecific, and the numbers
	/// tag columns in the FieldType list passed to SetDBData, so renaming or renumbering a member
	/// changes both.
	/// </summary>
	public enum eDBFIELD 
	{
		int_SpawnerTID					= 0,
		text_MotherSpawnerPrefabName	= 1,
		text_SpawnerPrefabName			= 2,	
		int_TeamID						= 3,
		int_ZoneTID						= 4,
		int_TargetTID					= 5,
		int_RandSPTID					= 6,
		int_GroupType					= 7,
		int_ZoneDirectionType			= 8,
		int_ZoneSpawnCount				= 9,
		int_RespawnType					= 10,
		int_RespawnDelay				= 11,
		text_AddComponent				= 12,	
		float_Transform_X				= 13,
		float_Transform_Y				= 14,
		float_Transform_Z				= 15,
		int_Direction					= 16,
		int_TargetAppearCondition		= 17,
		short_Disappear_Chk				= 18,
		short_ParentType				= 19,
		int_ParentTID					= 20,	
		int_SummonType					= 21,
		float_SummonType_X				= 22,
		float_SummonType_Z				= 23,
		int_SummonRatio					= 24,
	}

	/// <summary>
	/// Table and file names are this prefix plus a ZoneTID; for example, zone 1001 uses table
	/// z_1001 in z_1001.db.
	/// </summary>
	string m_strInitialFileName = "z_";
	public string initialFileName
	{
		get
		{
			return m_strInitialFileName;
		}
	}
	
	#endregion

	#region Templates

	/// <summary>
	/// Maps ZoneTID to a map of SpawnerTID to spawner data. A zone's presence here is what
	/// LoadTemplate treats as already loaded.
	/// </summary>
	private Dictionary< System.Int32, Dictionary<System.Int32, Zone_SpawnerData> > m_TemplateContainerOfZoneID				= new Dictionary< System.Int32, Dictionary<System.Int32, Zone_SpawnerData> >();
	 
	// initial instance
	private static Zone_SpawnerDataManager		s_instance = null;

	/// <summary>
	/// Returns the Awake-registered instance, else one found in the scene, else a new GameObject
	/// carrying one, with an error log.
	/// </summary>
	public static Zone_SpawnerDataManager instance 
	{
		get 
		{
			if ( null == s_instance ) 
			{
				s_instance = FindObjectOfType( typeof( Zone_SpawnerDataManager ) ) as Zone_SpawnerDataManager;
				if ( null == s_instance ) 
				{
					Debug.LogError( "Zone_SpawnerDataManager" );
				 	GameObject container = new GameObject();
					container.name 		= "Zone_SpawnerDataManager";
					s_instance 			= container.AddComponent( typeof( Zone_SpawnerDataManager ) ) as Zone_SpawnerDataManager;
				}
			}
			return s_instance;
		}
	}

	void Awake() 
	{
		if ( null == s_instance )
		{
			s_instance = this;
		}
	}

	/// <summary>
	/// Opens the DB. 
	/// </summary>
	/// <returns><c>true</c>, if DB was opened, <c>false</c> otherwise.</returns>
	/// <param name="strTable">String table.</param>
	public bool OpenDB( string strTable ) 
	{
		if ( TemplateDataManager.instance == null )
		{
			if (m_DebugMessage == true)
				Util.DebugLog( "TemplateDataManager.instance.SQLITEHANDLER == null" );
			return false;
		}

		if ( TemplateDataManager.instance.SQLITEHANDLER == null )
		{	
			if (m_DebugMessage == true)
			{
				Util.DebugLog( "TemplateDataManager.instance.SQLITEHANDLER == null" );
			}
			return false;
		}
		// Switches the handler to the Zone directory before building the path. It returns false
		// without opening when strTable.db is not there, as for a zone that has no spawner table.
		TemplateDataManager.instance.SQLITEHANDLER.SetDir("Zone");
		string DBFileName = TemplateDataManager.instance.SQLITEHANDLER.GetConnectionPath() + "/" + strTable + ".db";
		if( File.Exists(DBFileName) == false )
			return false;
		TemplateDataManager.instance.SQLITEHANDLER.OpenDB( strTable, false);

		return true;
	}

	public void CloseDB()
	{
		if ( TemplateDataManager.instance == null )
			return;

		TemplateDataManager.instance.SQLITEHANDLER.CloseDB();
	}

	/// <summary>
	/// Opens the zone's table, passes the column and value lists to the handler's delete, and
	/// closes the database. The in-memory map is untouched, so an already loaded zone keeps its
	/// cached entry for the deleted row.
	/// </summary>
	public void DeleteSpecific_INT(int nZoneTID, ArrayList cols, ArrayList args)
	{
		instance.OpenDB( initialFileName + nZoneTID );
		TemplateDataManager.instance.SQLITEHANDLER.DeleteSpecific_INT( initialFileName + nZoneTID, cols, args );
		TemplateDataManager.instance.SQLITEHANDLER.CloseDB();
	}

	//	current GameObject is destroyed along with its attached components
	void OnApplicationQuit()
	{
		if( m_DebugMessage )
			Util.DebugLog( "[OnApplicationQuit] Zone_SpawnerDataManager" );
		
		// Each inner map is cleared before the outer one is cleared and dropped; lookups after
		// this point dereference a null container.
		s_instance = null;
		Dictionary< System.Int32, Zone_SpawnerData > dataOfSpawner = null;
		foreach( KeyValuePair<int, Dictionary< System.Int32, Zone_SpawnerData > > pair in m_TemplateContainerOfZoneID )
		{
			dataOfSpawner = pair.Value;
			dataOfSpawner.Clear();
			dataOfSpawner = null;
		}
		
		m_TemplateContainerOfZoneID.Clear();
		m_TemplateContainerOfZoneID = null;
	}
	
	void Start()
	{
	}

	/// <summary>
	/// Returns null when either the zone or the SpawnerTID is not loaded.
	/// </summary>
	public Zone_SpawnerData GetTemplateData( int nZoneTID, int nTID )
	{
		if( m_TemplateContainerOfZoneID.ContainsKey(nZoneTID) )
		{
			if( m_TemplateContainerOfZoneID[nZoneTID].ContainsKey(nTID))
				return m_TemplateContainerOfZoneID[nZoneTID][nTID];
		}
		else
		{
		}
		return null;
	}

	public Dictionary<int, Zone_SpawnerData> GetZoneSpawnerDataOfZoneTID( int zoneTID )
	{
		if( m_TemplateContainerOfZoneID.ContainsKey( zoneTID ))
			return m_TemplateContainerOfZoneID[zoneTID];
		return null;
	}

	/// <summary>
	/// Copies the zone's spawners into the caller's dictionary, keyed by SpawnerTID. Dictionary.Add
	/// throws if the caller's dictionary already has one of those keys, and an unloaded zone adds
	/// nothing.
	/// </summary>
	public void GetZoneSpawnerDataOfTargetZone( Dictionary<int, Zone_SpawnerData> list, int zoneTID )
	{
		if( m_TemplateContainerOfZoneID.ContainsKey( zoneTID ))
		{
			foreach( KeyValuePair<int, Zone_SpawnerData> pair in m_TemplateContainerOfZoneID[zoneTID])
			{
				list.Add( pair.Value.int_SpawnerTID, pair.Value );
			}
		}
	}
	

	//=================================================================================================
	/// <summary>
	/// Gets the template query.
	/// </summary>
	/// <returns>The template query.</returns>
	/// <param name="FieldType">Field type.</param>
	private string GetTemplateQuery( ref List<int> FieldType )
	{
		// Appends each column to the returned list and its tag to FieldType in the same order, so
		// position i in the column list and FieldType[i] describe the same column.
		string strQuery = string.Empty;

		//	Create Query
		strQuery = " ";
		strQuery += "int_SpawnerTID ";		
		FieldType.Add( (int)eDBFIELD.int_SpawnerTID );
		strQuery += ", text_MotherSpawnerPrefabName ";
		FieldType.Add( (int)eDBFIELD.text_MotherSpawnerPrefabName );
		strQuery += ", text_SpawnerPrefabName ";			
		FieldType.Add( (int)eDBFIELD.text_SpawnerPrefabName );
		strQuery += ", int_TeamID ";			
		FieldType.Add( (int)eDBFIELD.int_TeamID );
		strQuery += ", int_ZoneTID ";			
		FieldType.Add( (int)eDBFIELD.int_ZoneTID );
		strQuery += ", int_TargetTID ";
		FieldType.Add( (int)eDBFIELD.int_TargetTID );
		strQuery += ", int_RandSPTID ";
		FieldType.Add( (int)eDBFIELD.int_RandSPTID );
		strQuery += ", int_GroupType ";
		FieldType.Add( (int)eDBFIELD.int_GroupType );
		strQuery += ", int_ZoneDirectionType ";
		FieldType.Add( (int)eDBFIELD.int_ZoneDirectionType );
		strQuery += ", int_ZoneSpawnCount ";
		FieldType.Add( (int)eDBFIELD.int_ZoneSpawnCount );
		strQuery += ", int_RespawnType ";
		FieldType.Add( (int)eDBFIELD.int_RespawnType );
		strQuery += ", int_RespawnDelay ";
		FieldType.Add( (int)eDBFIELD.int_RespawnDelay );
		strQuery += ", text_AddComponent ";
		FieldType.Add( (int)eDBFIELD.text_AddComponent );
		strQuery += ", float_Transform_X ";
		FieldType.Add( (int)eDBFIELD.float_Transform_X );
		strQuery += ", float_Transform_Y ";
		FieldType.Add( (int)eDBFIELD.float_Transform_Y );
		strQuery += ", float_Transform_Z ";
		FieldType.Add( (int)eDBFIELD.float_Transform_Z );
		strQuery += ", int_Direction ";
		FieldType.Add( (int)eDBFIELD.int_Direction );
		strQuery += ", int_TargetAppearCondition ";
		FieldType.Add( (int)eDBFIELD.int_TargetAppearCondition );
		strQuery += ", short_Disappear_Chk ";
		FieldType.Add( (int)eDBFIELD.short_Disappear_Chk );
		strQuery += ", short_ParentType ";
		FieldType.Add( (int)eDBFIELD.short_ParentType );
		strQuery += ", int_ParentTID ";
		FieldType.Add( (int)eDBFIELD.int_ParentTID );
		
		strQuery += ", int_SummonType ";
		FieldType.Add( (int)eDBFIELD.int_SummonType );
		strQuery += ", float_SummonType_X ";
		FieldType.Add( (int)eDBFIELD.float_SummonType_X );
		strQuery += ", float_SummonType_Z ";
		FieldType.Add( (int)eDBFIELD.float_SummonType_Z );
		strQuery += ", int_SummonRatio ";
		FieldType.Add( (int)eDBFIELD.int_SummonRatio );

		return strQuery;
	}

	#region Datatable
	/// <summary>
	/// Loads one zone's table unless that zone is already in the map, in which case it returns true
	/// without reading. A missing table file also returns true with nothing stored; false comes
	/// only from a null reader or one with no fields.
	/// </summary>
	public bool LoadTemplate(int nZoneTID)
	{
		string strQuery = string.Empty;
		List< int > FieldType = new List<int>();		
		strQuery = GetTemplateQuery(ref FieldType);
		
		Dictionary<int, Zone_SpawnerData> dataOfZoneTID = GetZoneSpawnerDataOfZoneTID( nZoneTID );
		if( dataOfZoneTID != null )
		{
			Util.DebugLog("Already Zone_Spawner Loaded!!! - " + nZoneTID);
			return true;
		}
		
		string strTable = initialFileName + nZoneTID;
		//	Load Data
		if ( OpenDB( strTable ) == true )
		{
			IDataReader reader = TemplateDataManager.instance.ReadFullSelectTableToDataReader( strTable, strQuery );
			if ( reader == null || reader.FieldCount <= 0 )
			{
				CloseDB();
				return false;
			}
			
			List<Zone_SpawnerData> hidden_Child_TIDs = new List<Zone_SpawnerData>();
			while (reader.Read())
			{
				Zone_SpawnerData data = new Zone_SpawnerData();
				data.SetDBData( reader, FieldType );

				Dictionary< System.Int32, Zone_SpawnerData > dataListPerZone = null;
				
				// Rows are grouped by their own int_ZoneTID column, not by nZoneTID, so a table
				// row naming another zone lands under that zone.
				if( m_TemplateContainerOfZoneID.ContainsKey(data.int_ZoneTID) == false )
				{
					dataListPerZone = new Dictionary< System.Int32, Zone_SpawnerData >();
					m_TemplateContainerOfZoneID.Add( data.int_ZoneTID, dataListPerZone );
				}
				
				dataListPerZone = m_TemplateContainerOfZoneID[data.int_ZoneTID];

				// A repeated SpawnerTID within a zone is logged, and the first row is kept.
				if( m_TemplateContainerOfZoneID[data.int_ZoneTID].ContainsKey( data.int_SpawnerTID ) == false )
				{
					dataListPerZone.Add( data.int_SpawnerTID, data );
				}
				else
				{
					Debug.LogError( "Find Overlap Key : zone - " + data.int_ZoneTID + " spawnerTID - " + data.int_SpawnerTID );
				}

				// Children are collected and linked only after every row is read, so a parent
				// listed after its child in the table is still found.
				if (data.short_ParentType == 2)
				{
					hidden_Child_TIDs.Add(data );
					continue;
				}
			}

			// Each hidden child is registered on its parent and receives the parent's SpawnerTID.
			// A child whose parent isn't loaded in the same zone is logged and left unlinked.
			foreach ( Zone_SpawnerData child in hidden_Child_TIDs )
			{
				Zone_SpawnerData parentData = GetTemplateData( child.int_ZoneTID, child.int_ParentTID );
				if (parentData == null)
				{
					Debug.LogError( "Zone : " + child.int_ZoneTID + ", Child SpawnerData : " + child.int_SpawnerTID + " doesn't have parent " + child.int_ParentTID );
					continue;

				}
				
				parentData.PushHidenchildSpawnerTID( child.int_SpawnerTID );
				child.parentSpawnerTID = parentData.int_SpawnerTID;

			}
			
			CloseDB();
		}


		return true;
	}

	/// <summary>
	/// Tries every zone known to Zone_BaseDataManager and ignores each load's result, so true is
	/// returned regardless. With no zone templates loaded, nothing is read.
	/// </summary>
	public bool LoadTemplateFullLoad()
	{
		Dictionary<int, Zone_BaseData> allZones = Zone_BaseDataManager.instance.GetAllTemplateData();
		foreach( KeyValuePair<int, Zone_BaseData> pair in allZones )
		{
			LoadTemplate( pair.Key );
		}
		return true;
	}
	
	/// <summary>
	/// Loads all zones from a single table at once, and is skipped when any zone is already loaded.
	/// Rows and hidden children are handled as in LoadTemplate, but only the parent side of the
	/// link is recorded; child.parentSpawnerTID is not set here.
	/// </summary>
	public bool LoadTemplateFullLoadFromOldData( string strTable  )
	{
		string strQuery = string.Empty;
		List< int > FieldType = new List<int>();
		strQuery = GetTemplateQuery(ref FieldType);

		if ( m_TemplateContainerOfZoneID.Count > 0 ) 
		{
			Util.DebugLog("Already Zone_Spawner Loaded!!!");
			return true;
		}
		
		//	Load Data
		if ( OpenDB( strTable ) == true )
		{
			IDataReader reader = TemplateDataManager.instance.ReadFullSelectTableToDataReader( strTable, strQuery );
			
			if ( reader == null || reader.FieldCount <= 0 )
			{
				CloseDB();
				return false;
			}
			
			List<Zone_SpawnerData> hidden_Child_TIDs = new List<Zone_SpawnerData>();
			while (reader.Read())
			{
				Zone_SpawnerData data = new Zone_SpawnerData();
				data.SetDBData( reader, FieldType );
				
				Dictionary< System.Int32, Zone_SpawnerData > dataListPerZone = null;
				
				if( m_TemplateContainerOfZoneID.ContainsKey(data.int_ZoneTID) == false )
				{
					dataListPerZone = new Dictionary< System.Int32, Zone_SpawnerData >();
					m_TemplateContainerOfZoneID.Add( data.int_ZoneTID, dataListPerZone );
				}
				
				dataListPerZone = m_TemplateContainerOfZoneID[data.int_ZoneTID];
				
				if( m_TemplateContainerOfZoneID[data.int_ZoneTID].ContainsKey( data.int_SpawnerTID ) == false )
				{
					dataListPerZone.Add( data.int_SpawnerTID, data );
				}
				else
				{
					Debug.LogError( "Find Overlap Key : zone - " + data.int_ZoneTID + " spawnerTID - " + data.int_SpawnerTID );
				}
				
				if (data.short_ParentType == 2)
				{
					hidden_Child_TIDs.Add(data );
					continue;
				}
			}
			
			foreach ( Zone_SpawnerData child in hidden_Child_TIDs )
			{
				Zone_SpawnerData parentData = GetTemplateData( child.int_ZoneTID, child.int_ParentTID );
				if (parentData == null)
				{
					Debug.LogError( "Zone : " + child.int_ZoneTID + ", Child SpawnerData : " + child.int_SpawnerTID + " doesn't have parent " + child.int_ParentTID );
					continue;
				}
				parentData.PushHidenchildSpawnerTID( child.int_SpawnerTID );
			}
			
			CloseDB();
		}
		
		
		return true;
	}
	#endregion


	#region INSERT DATATABLE

	/// <summary>
	/// Writes one spawner row to the given table, first creating the .db file and a table from the
	/// enum column names when the file is missing. With forceOpenDB false, the caller has to have
	/// the database open already and close it afterwards. cols and args must stay aligned index by
	/// index.
	/// </summary>
	public bool InsertOrUpdateIntoSpecific( string strTable, Zone_SpawnerData data, bool forceOpenDB )
	{
		if ( TemplateDataManager.instance == null )
			return false;

		ArrayList cols = new ArrayList();
		ArrayList args = new ArrayList();
		
		cols.Add( eDBFIELD.int_SpawnerTID.ToString() );
		cols.Add( eDBFIELD.text_MotherSpawnerPrefabName.ToString() );
		cols.Add( eDBFIELD.text_SpawnerPrefabName.ToString() );
		cols.Add( eDBFIELD.int_TeamID.ToString() );
		cols.Add( eDBFIELD.int_ZoneTID.ToString() );
		cols.Add( eDBFIELD.int_TargetTID.ToString() );
		cols.Add( eDBFIELD.int_RandSPTID.ToString() );
		cols.Add( eDBFIELD.int_GroupType.ToString() );
		cols.Add( eDBFIELD.int_ZoneDirectionType.ToString() );
		cols.Add( eDBFIELD.int_ZoneSpawnCount.ToString() );
		cols.Add( eDBFIELD.int_RespawnType.ToString() );
		cols.Add( eDBFIELD.int_RespawnDelay.ToString() );
		cols.Add( eDBFIELD.text_AddComponent.ToString() );
		cols.Add( eDBFIELD.float_Transform_X.ToString() );
		cols.Add( eDBFIELD.float_Transform_Y.ToString() );
		cols.Add( eDBFIELD.float_Transform_Z.ToString() );
		cols.Add( eDBFIELD.int_Direction.ToString() );
		cols.Add( eDBFIELD.int_TargetAppearCondition.ToString() );
		cols.Add( eDBFIELD.short_Disappear_Chk.ToString() );
		cols.Add( eDBFIELD.short_ParentType.ToString() );
		cols.Add( eDBFIELD.int_ParentTID.ToString() );
		cols.Add( eDBFIELD.int_SummonType.ToString() );
		cols.Add( eDBFIELD.float_SummonType_X.ToString() );
		cols.Add( eDBFIELD.float_SummonType_Z.ToString() );
		cols.Add( eDBFIELD.int_SummonRatio.ToString() );

		// Values are joined into SQL as literals: text is single-quoted with embedded quotes
		// doubled, and numbers use ToString, with the invariant culture for floats.
		args.Add( data.int_SpawnerTID.ToString() );
		args.Add( "'" + data.text_MotherSpawnerPrefabName.ToString().Replace( "'", "''" ) + "'" );
		args.Add( "'" + data.text_SpawnerPrefabName.ToString().Replace( "'", "''" ) + "'" );
		args.Add( data.int_TeamID.ToString() );
		args.Add( data.int_ZoneTID.ToString() );
		args.Add( data.int_TargetTID.ToString() );
		args.Add( data.int_RandSPTID.ToString() );
		args.Add( data.int_GroupType.ToString() );
		// The cast to int writes the number rather than a member name if this field has an enum
		// type.
		args.Add( ((int)data.int_ZoneDirectionType).ToString() );
		args.Add( data.int_ZoneSpawnCount.ToString() );
		args.Add( data.int_RespawnType.ToString() );
		args.Add( data.int_RespawnDelay.ToString() );
		args.Add( "'" + data.text_AddComponent.ToString().Replace( "'", "''" ) + "'" );
		// The invariant culture keeps '.' as the decimal mark, so 1.5 is written as 1.5 rather
		// than 1,5 in a culture that uses commas.
		args.Add( data.float_Transform_X.ToString( CultureInfo.InvariantCulture ) );
		args.Add( data.float_Transform_Y.ToString( CultureInfo.InvariantCulture ) );
		args.Add( data.float_Transform_Z.ToString( CultureInfo.InvariantCulture ) );
		args.Add( data.int_Direction.ToString() );
		args.Add( data.int_TargetAppearCondition.ToString() );
		args.Add( data.short_DisappearChk.ToString() );
		args.Add( data.short_ParentType.ToString() );
		args.Add( data.int_ParentTID.ToString() );
		args.Add( data.int_SummonType.ToString() );
		args.Add( data.float_SummonType_X.ToString( CultureInfo.InvariantCulture ) );
		args.Add( data.float_SummonType_Z.ToString( CultureInfo.InvariantCulture ) );
		args.Add( data.int_SummonRatio.ToString() );


		TemplateDataManager.instance.SQLITEHANDLER.SetDir("Zone");
		string DBFileName = TemplateDataManager.instance.SQLITEHANDLER.GetConnectionPath() + "/" + strTable + ".db";
		// The file check uses the Zone directory set just above, the same path OpenDB checks.
		if( File.Exists(DBFileName) == false )
		{
			TemplateDataManager.instance.SQLITEHANDLER.CreateDBFile( DBFileName );

			if( forceOpenDB )
				OpenDB( strTable);

			TemplateDataManager.instance.SQLITEHANDLER.CreateTable( strTable, cols );
		}
		else
		{
			if( forceOpenDB )
				OpenDB( strTable);
		}
		TemplateDataManager.instance.InsertOrUpdateIntoSpecific( strTable, cols, args );

		if( forceOpenDB )
			CloseDB();
		// Returns true once the write call has been made; only a missing TemplateDataManager
		// yields false.
		return true;
	}
	#endregion	

	#endregion
}
