/*
 * A MonoBehaviour singleton that loads every Zone_Theme row from SQLite through
 * TemplateDataManager and offers lookups over the result. LoadTemplateFullLoad opens the database,
 * selects both columns, builds a Zone_ThemeData per row, and stores it in a dictionary keyed by
 * int_ZoneTID. It then closes the database, and the getters read that dictionary afterwards.
 */
using System.Collections.Generic;
using System.Data;
using UnityEngine;
using Mono.Data.Sqlite;

public class Zone_ThemeDataManager : MonoBehaviour
{
	/// <summary>
	/// These values are column positions in the select result. The fields string lists int_ZoneTID
	/// first and int_ThemeTID second, so they match indices 0 and 1.
	/// </summary>
	public enum eDBFIELD
	{
		eDBFIELD_int_ZoneTID = 0,
		eDBFIELD_int_ThemeTID = 1,
	}

	public bool m_DebugMessage = false;

	/// <summary>
	/// Keyed by each row's int_ZoneTID, not by a theme id.
	/// </summary>
	Dictionary<int, Zone_ThemeData>		m_TemplateContainer = new Dictionary<int, Zone_ThemeData>();

	static Zone_ThemeDataManager s_instance = null;
	/// <summary>
	/// Finds an existing component in the scene on first access. If there is none, it logs an error
	/// and creates a new GameObject carrying one.
	/// </summary>
	public static Zone_ThemeDataManager instance
	{
		get
		{
			if( null == s_instance )
			{
				s_instance = GameObject.FindObjectOfType(typeof(Zone_ThemeDataManager)) as Zone_ThemeDataManager;
				if( null == s_instance )
				{
					Debug.LogError("Zone_ThemeDataManager");
					GameObject instanceObject = new GameObject();
					instanceObject.name = "Zone_ThemeDataManager";
					s_instance =instanceObject.AddComponent(typeof(Zone_ThemeDataManager)) as Zone_ThemeDataManager;
				}
			}

			return s_instance;
		}
	}

	/// <summary>
	/// Keeps the first instance registered. A later Awake does not replace it.
	/// </summary>
	void Awake()
	{
		if( null == s_instance )
		{
			s_instance = this;
		}
	}

	/// <summary>
	/// Returns false when the template manager or its SQLite handler is missing. Otherwise it opens
	/// the "Zone_Theme" database in the "Design" directory.
	/// </summary>
	public bool OpenDB()
	{
		if(TemplateDataManager.instance == null)
		{
			if(m_DebugMessage)Util.DebugLog("TemplateDataManager.instance.SQLITEHANDLER == null");

			return false;
		}

		if(TemplateDataManager.instance.SQLITEHANDLER == null)
		{
			if(m_DebugMessage)Util.DebugLog("TemplateDataManager.instance.SQLITEHANDLER == null");

			return false;
		}

		TemplateDataManager.instance.SQLITEHANDLER.SetDir("Design");
		TemplateDataManager.instance.SQLITEHANDLER.OpenDB("Zone_Theme", false);

		return true;
	}
	
	/// <summary>
	/// Checks only the manager for null, not SQLITEHANDLER.
	/// </summary>
	public void CloseDB()
	{
		if(TemplateDataManager.instance == null)
			return;
		TemplateDataManager.instance.SQLITEHANDLER.CloseDB();
	}


	/// <summary>
	/// Sets the container to null, so any call to the getters after this throws
	/// NullReferenceException.
	/// </summary>
	void OnApplicationQuit()
	{
		if(m_DebugMessage)Util.DebugLog("[OnApplicationQuit] Zone_ThemeDataManager");
		s_instance			= null;
		m_TemplateContainer.Clear();
		m_TemplateContainer	= null;
	}
	// Use this for initialization
	void Start () 
	{
	}

	public Dictionary<int, Zone_ThemeData> GetTemplateContainer()
	{
		return m_TemplateContainer;
	}

	/// <summary>
	/// Because the keys are zone ids, nTID is looked up as a zone id. It returns null when the key
	/// is absent.
	/// </summary>
	public Zone_ThemeData GetTemplateData(int nTID)
	{
		if(m_TemplateContainer.ContainsKey(nTID))
		{
			return m_TemplateContainer[nTID];
		}
		return null;
	}

	/// <summary>
	/// Scans the values linearly and returns the theme id of the first match, or 0 when no row has
	/// this zone id.
	/// </summary>
	public int GetTemplateDataOfZoneTID(int ZoneTID)
	{
		foreach(KeyValuePair<int, Zone_ThemeData>  item in m_TemplateContainer)
		{
			if(item.Value.int_ZoneTID == ZoneTID)
			{
				return item.Value.int_ThemeTID;
			}
		}
		return 0;		
	}

	/// <summary>
	/// Builds the column list and FieldType together so that the indices match the selected
	/// columns. The container is not cleared first, so calling this again adds only zone ids not
	/// already present.
	/// </summary>
	public bool LoadTemplateFullLoad()
	{
		string fields			= string.Empty;

		List<int> nFieldType	= new List<int>();


		nFieldType.Add((int)eDBFIELD.eDBFIELD_int_ZoneTID);
		fields += " int_ZoneTID ";
		nFieldType.Add((int)eDBFIELD.eDBFIELD_int_ThemeTID);
		fields += ", int_ThemeTID ";

		if(OpenDB())
		{
			IDataReader readData = TemplateDataManager.instance.ReadFullSelectTableToDataReader("Zone_Theme", fields);
			// CloseDB runs before this early return, so the database does not stay open on an
			// empty result.
			if(readData == null || readData.FieldCount <= 0)
			{
				CloseDB();
				return false;
			}

			Zone_ThemeData TemplateData = null;
			while(readData.Read())
			{
				TemplateData = new Zone_ThemeData();
				TemplateData.SetDBData(readData, nFieldType);
				
				// 키가 이미 존재하면 넣지 않는다.
				if (m_TemplateContainer.ContainsKey(TemplateData.int_ZoneTID))
				{
					// When a zone id repeats, the row already stored stays and the new row is
					// discarded.
					Util.DebugLog("Find Overlap Key" + TemplateData.int_ZoneTID.ToString());
					TemplateData=null;
				}
				else m_TemplateContainer.Add(TemplateData.int_ZoneTID,TemplateData);
			}
			
			CloseDB();
		}
		else
		{
			// OpenDB failed, so the database was never opened and nothing needs closing.
			return false;
		}
		return true;
	}
}
