/*
 * Loads map event foreshadow templates, keyed by int_ForeshadowGroupTID, from the
 * MapEvent_Foreshadow table of the Design database into a dictionary. It serves them by key or as
 * the whole dictionary. OpenDB points the shared TemplateDataManager handler at the Design folder.
 * LoadTemplateFullLoad builds a column list and an aligned list of enum values, then reads one
 * MapEvent_ForeshadowData per row, keeping the first per key. It closes the database before
 * returning.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System.Data;

public class MapEvent_ForeshadowDataManager : MonoBehaviour 
{
	/// <summary>
	/// Member names, including the short_ and int_ prefixes, are the queried column names, and
	/// their values 0 to 4 fill FieldList.
	/// </summary>
	public enum eDBFIELD
	{
        int_ForeshadowGroupTID=0,
        short_MapEnvetType,	// "MapEnvetType"
        short_MoveTargetZoneTID,	// "MoveTargetZoneTID"
        int_LimitTime,	// "LimitTime"
        short_ForeshadowRate,	// "ForeshadowRate "
	};
	public bool m_DebugMessage = false;
	/// <summary>
	/// Keyed by int_ForeshadowGroupTID, so at most one row per group TID is held.
	/// </summary>
	private Dictionary<int, MapEvent_ForeshadowData> m_TemplateContainer = new Dictionary<int, MapEvent_ForeshadowData>();
	static private  MapEvent_ForeshadowDataManager s_instance = null;
	static public MapEvent_ForeshadowDataManager instance 
	{
		get 
		{
			if(null == s_instance) 
			{
				s_instance = FindObjectOfType(typeof(MapEvent_ForeshadowDataManager)) as MapEvent_ForeshadowDataManager;
				if( null == s_instance ){
					Debug.LogError("MapEvent_ForeshadowDataManager");
					s_instance = new GameObject("MapEvent_ForeshadowDataManager").AddComponent(typeof(MapEvent_ForeshadowDataManager)) as MapEvent_ForeshadowDataManager;
				}
			}
			return s_instance;
		}
	}

	// Use this for initialization
	void Awake () 
	{
		if(null == s_instance)
		{
			s_instance = this;
		}
	}

	public bool OpenDB()
	{
		if (TemplateDataManager.instance == null)
		{
			Debug.LogError("TemplateDataManager.instance.SQLITEHANDLER == null");
			return false;
		}
		
		if (TemplateDataManager.instance.SQLITEHANDLER == null)
		{
			Debug.LogError("TemplateDataManager.instance.SQLITEHANDLER == null");
			return false;
		}
		
		//DB 설계 폴더 기본값 설정
		TemplateDataManager.instance.SQLITEHANDLER.SetDir("Design");
		TemplateDataManager.instance.SQLITEHANDLER.OpenDB("MapEvent_Foreshadow", false);
		return true;
	}
	
	public void CloseDB()
	{
		if (TemplateDataManager.instance == null)
		{
			return;;
		}
		TemplateDataManager.instance.SQLITEHANDLER.CloseDB();
	}

	void   OnApplicationQuit()  
	{
		if (m_DebugMessage == true)
		{
			Util.DebugLog("[OnApplicationQuit] MapEvent_ForeshadowDataManager");
		}
		
		s_instance = null;
		m_TemplateContainer.Clear();
		m_TemplateContainer = null;
	}

	/// <summary>
	/// Returns the live dictionary, so changes made by callers are seen by GetTemplateData.
	/// </summary>
	public Dictionary<int, MapEvent_ForeshadowData> GetTemplateContainer()
	{
		return m_TemplateContainer;
	}
	
	/// <summary>
	/// Returns null for an unknown key or before a load.
	/// </summary>
	public MapEvent_ForeshadowData GetTemplateData(int nTID)
	{
		if (m_TemplateContainer.ContainsKey(nTID) == true)
		{
			return (MapEvent_ForeshadowData)m_TemplateContainer[nTID];
		}
		
		return null;
	}
	
	/// <summary>
	/// Returns false when the Export .db is missing, OpenDB fails or the reader has no fields.
	/// Unlike the base manager, no .gd file is written here.
	/// </summary>
	public bool LoadTemplateFullLoad()
	{
		//우선 Export 폴더에서 확인
		string FileName = Application.persistentDataPath + "/Export/MapEvent_Foreshadow";
		FileName += ".db"; 
		if(!File.Exists(FileName))
		{
			return false;
		}
		
		string strSQL = string.Empty;
		List<int> FieldList = new List<int>();

		// After these five steps the query part is " int_ForeshadowGroupTID , short_MapEnvetType ,
		// short_MoveTargetZoneTID , int_LimitTime , short_ForeshadowRate " and FieldList is [0, 1,
		// 2, 3, 4], index-aligned with the columns.
		strSQL = " " + eDBFIELD.int_ForeshadowGroupTID.ToString() + " ";
		FieldList.Add((int)eDBFIELD.int_ForeshadowGroupTID);

		strSQL = strSQL + ", " + eDBFIELD.short_MapEnvetType.ToString() + " ";
		FieldList.Add((int)eDBFIELD.short_MapEnvetType);

		strSQL = strSQL + ", " + eDBFIELD.short_MoveTargetZoneTID.ToString() + " ";
		FieldList.Add((int)eDBFIELD.short_MoveTargetZoneTID);

		strSQL = strSQL + ", " + eDBFIELD.int_LimitTime.ToString() + " ";
		FieldList.Add((int)eDBFIELD.int_LimitTime);

		strSQL = strSQL + ", " + eDBFIELD.short_ForeshadowRate.ToString() + " ";
		FieldList.Add((int)eDBFIELD.short_ForeshadowRate);

		// When OpenDB fails, false is returned with the container unchanged.
		if (OpenDB())
		{
			IDataReader reader = TemplateDataManager.instance.ReadFullSelectTableToDataReader("MapEvent_Foreshadow", strSQL);
			if (reader == null || reader.FieldCount <= 0)
			{
				CloseDB();
				return false;
			}
			MapEvent_ForeshadowData TemplatePTR = null;
			while (reader.Read())
			{
				TemplatePTR = new MapEvent_ForeshadowData();
				TemplatePTR.SetDBData(reader, FieldList);
				// The dictionary is not cleared before loading, so a repeated key is logged and
				// the first entry kept, whether it comes from the same table or an earlier call.
				if (m_TemplateContainer.ContainsKey(TemplatePTR.int_ForeshadowGroupTID) == true)
				{
					Debug.LogError("Find Overlap Key" + TemplatePTR.int_ForeshadowGroupTID);
					TemplatePTR = null;
				}
				else 
				{
					m_TemplateContainer.Add (TemplatePTR.int_ForeshadowGroupTID, TemplatePTR);
				}
			}

			// Closed after all rows are read, on the same path that then returns true.
			CloseDB();
		}
		else
		{
			return false;
		}

		return true;
	}

}
