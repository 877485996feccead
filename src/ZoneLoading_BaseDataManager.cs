/*
 * Loads zone-loading rows from the ZoneLoading_Base SQLite table or from a binary .gd file, and
 * answers lookups by row id or by zone and stage clear count. Both loaders first fill
 * m_TemplateContainer, keyed by ZoneLoadingTId. They then index it into m_SortTemplateContainer,
 * which maps clear count to zone id to row, and pick out one fallback row held in pBaseTemplate.
 * LoadTemplateFullLoad writes what it read back out through SaveTemplate, in the layout
 * LoadTemplate expects. Callers reach the component through instance, which finds one in the scene
 * or creates one.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System.Data;

// DataManager
//

public class ZoneLoading_BaseDataManager : MonoBehaviour
{
	/// <summary>
	/// Each member name is used as the SQL column name in LoadTemplateFullLoad, and its ordinal (0
	/// to 3) goes into DataOrder, so renaming or reordering a member changes both the query and the
	/// column mapping.
	/// </summary>
	public enum eDBFIELD
	{
		int_ZoneLoadingTId 				= 0,
		int_ZoneTId,
		int_StageClearCount,
		int_LoadingImageGroupId,
	};
	
	/// <summary>
	/// One bucket per stage clear count, mapping zone id to the row for that zone;
	/// GetTemplateByZoneID reads it.
	/// </summary>
	public class ZoneSortData
	{
		public Dictionary<int,ZoneLoading_BaseData> ZoneSortDataContainer		= new Dictionary<int,ZoneLoading_BaseData>();
	}
	
	/// <summary>
	/// Set in the Inspector; it only gates the log line written on quit.
	/// </summary>
	public bool  m_DebugMessage	= false;	
	
	private static ZoneLoading_BaseDataManager s_instance = null;
	/// <summary>
	/// Returns the cached instance, otherwise the first ZoneLoading_BaseDataManager found among
	/// loaded objects, otherwise logs an error and builds a new GameObject carrying one, so callers
	/// get a component even when none was placed in the scene.
	/// </summary>
	public static ZoneLoading_BaseDataManager instance{
		get{
			
			if( null == s_instance)
			{
				s_instance = GameObject.FindObjectOfType(typeof (ZoneLoading_BaseDataManager)) as ZoneLoading_BaseDataManager;
				
				if(null == s_instance)
				{
					Debug.LogError("ZoneLoading_BaseDataManager");
					GameObject TempObejct 	= new GameObject();
					TempObejct.name 		= "ZoneLoading_BaseDataManager";
 					s_instance = TempObejct.AddComponent(typeof(ZoneLoading_BaseDataManager)) as ZoneLoading_BaseDataManager;
				}
			}
			return s_instance;
		}
	}
	
	/// <summary>
	/// Clear count to bucket; rows whose StageClearCount is -1 are never entered here.
	/// </summary>
	private Dictionary<int,ZoneSortData> m_SortTemplateContainer			= new Dictionary<int,ZoneSortData>();
	/// <summary>
	/// Every loaded row keyed by ZoneLoadingTId; SaveTemplate writes from it and both sort passes
	/// read it.
	/// </summary>
	private Dictionary<int,ZoneLoading_BaseData> m_TemplateContainer		= new Dictionary<int,ZoneLoading_BaseData>();
	
	/// <summary>
	/// Fallback row set only by a row with StageClearCount -1 and ZoneTId 9999; neither loader
	/// resets it, so a reload without such a row keeps the earlier one.
	/// </summary>
	private ZoneLoading_BaseData pBaseTemplate = null;
	
	void Awake()
	{
		// Keeps an instance already cached by the getter, so a component that wakes later does not
		// replace it.
		if (null == s_instance)
			s_instance = this;
	}
	
	/// <summary>
	/// Points the shared SQLite handler at the "Design" directory and opens ZoneLoading_Base; true
	/// means only that TemplateDataManager and its handler existed, since the handler's own open
	/// result is not read.
	/// </summary>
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

		TemplateDataManager.instance.SQLITEHANDLER.SetDir("Design");

		TemplateDataManager.instance.SQLITEHANDLER.OpenDB("ZoneLoading_Base", false);
		return true;
	}
	
	
	public void CloseDB()
	{	
		if(TemplateDataManager.instance == null)
			return ;
		
		TemplateDataManager.instance.SQLITEHANDLER.CloseDB();
	}
	
	/// <summary>
	/// Drops the static reference and sets m_TemplateContainer to null, so no member that reads the
	/// row map may run after quit.
	/// </summary>
	void OnApplicationQuit() {
		if( m_DebugMessage )
			Util.DebugLog("[OnApplicationQuit] ZoneLoading_BaseDataManager");
		
		s_instance = null;
		
		m_TemplateContainer.Clear();
		m_TemplateContainer		= null;
   }
	
	// Use this for initialization
	void Start () 
	{
		
    }
	
	/// <summary>
	/// Returns the live dictionary, not a copy, so changes made by a caller show up in lookups and
	/// in SaveTemplate.
	/// </summary>
	public Dictionary<int,ZoneLoading_BaseData> GetTemplateContainer()
	{
		return m_TemplateContainer;
	}
	
	public ZoneLoading_BaseData GetTemplateData(int nKeyID) 
	{
		if ( m_TemplateContainer.ContainsKey(nKeyID) )
			return m_TemplateContainer[nKeyID];
		return null;
	}
	
	/// <summary>
	/// Example: ClearCount 3, ZoneID 101 returns bucket 3's row for zone 101; if there is no bucket
	/// 3, or bucket 3 has no zone 101, pBaseTemplate is returned. Only a bucket stored as null
	/// yields null.
	/// </summary>
	public ZoneLoading_BaseData GetTemplateByZoneID(int ZoneID,int ClearCount)
	{
		ZoneLoading_BaseData pRetData = null;
		if ( m_SortTemplateContainer.ContainsKey(ClearCount ) )
		{
			ZoneSortData pSortData = m_SortTemplateContainer[ClearCount];
			if(pSortData != null)
			{
				if(pSortData.ZoneSortDataContainer.ContainsKey(ZoneID))
					pRetData = pSortData.ZoneSortDataContainer[ZoneID];
				else
					return pBaseTemplate;
			}
		}
		else
		{
			return pBaseTemplate;
		}
		return pRetData;
	}
	
	public ZoneLoading_BaseData GetBaseTemplate() {
		return pBaseTemplate;
	}

	/// <summary>
	/// Reads the SQLite table, builds the lookups, then writes a .gd file under a folder named for
	/// the current date. Returns false when the .db file is missing, OpenDB fails or the reader
	/// has no fields.
	/// </summary>
	public bool LoadTemplateFullLoad() 
	{
        string DBFilename = Application.persistentDataPath + "/Export/ZoneLoading_Base";
		DBFilename += ".db";
		if (!File.Exists(DBFilename) )	return false;
		
		string QueryString = string.Empty;
		List<int> DataOrder = new List<int>();
		
		// After these four lines QueryString is " int_ZoneLoadingTId , int_ZoneTId ,
		// int_StageClearCount , int_LoadingImageGroupId " and DataOrder is [0,1,2,3]; SetDBData
		// gets both so each reader column lines up with a field.
		QueryString += " " + eDBFIELD.int_ZoneLoadingTId.ToString() + " ";	DataOrder.Add((int)eDBFIELD.int_ZoneLoadingTId);
		QueryString += ", " + eDBFIELD.int_ZoneTId.ToString() + " ";	DataOrder.Add((int)eDBFIELD.int_ZoneTId);
		QueryString += ", " + eDBFIELD.int_StageClearCount.ToString() + " ";	DataOrder.Add((int)eDBFIELD.int_StageClearCount);
		QueryString += ", " + eDBFIELD.int_LoadingImageGroupId.ToString() + " ";	DataOrder.Add((int)eDBFIELD.int_LoadingImageGroupId);

		if( OpenDB() ) {
			IDataReader DR = TemplateDataManager.instance.ReadFullSelectTableToDataReader("ZoneLoading_Base",QueryString);

			// Closing before the early return keeps the handler from being left open.
			if( null == DR || DR.FieldCount<=0 ) {
				CloseDB();
				return false;
			}

			// Both maps are cleared only once a usable reader exists, so the earlier exits leave
			// the previous load in place.
			m_SortTemplateContainer.Clear();
			m_TemplateContainer.Clear();

			ZoneLoading_BaseData ZoneLoading_BaseInfo	= null;
			while(DR.Read()) {
				ZoneLoading_BaseInfo = new ZoneLoading_BaseData();
				ZoneLoading_BaseInfo.SetDBData(DR,DataOrder);
				// Add throws on a repeated ZoneLoadingTId.
				m_TemplateContainer.Add(ZoneLoading_BaseInfo.int_ZoneLoadingTId,ZoneLoading_BaseInfo);
			}

			CloseDB();
		}	
		else
		{
			return false;
		}
		
		// Rows with clear count -1 are only checked for the fallback; if several match, the last
		// one enumerated wins. Other rows go into their clear-count bucket by zone id. A second
		// row for the same clear count and zone is logged and skipped, so the first one enumerated
		// is kept.
		foreach (KeyValuePair<int, ZoneLoading_BaseData> pitem in m_TemplateContainer)
		{	
			ZoneLoading_BaseData pValue = pitem.Value;
			if(pValue != null)
			{
				if(pValue.int_StageClearCount == -1)
				{
					if(pValue.int_ZoneTId == 9999)
						pBaseTemplate = pValue;
				}
				else
				{
					if(m_SortTemplateContainer.ContainsKey(pValue.int_StageClearCount))
					{
						ZoneSortData pSortData = m_SortTemplateContainer[pValue.int_StageClearCount];

						if(!pSortData.ZoneSortDataContainer.ContainsKey(pValue.int_ZoneTId))
							pSortData.ZoneSortDataContainer.Add(pValue.int_ZoneTId, pValue);
						else
							Debug.LogError("Exist Same Zone and ClearCount-->ID:" + pValue.int_ZoneLoadingTId);
					}
					else
					{
						ZoneSortData pSortData = new ZoneSortData();
						pSortData.ZoneSortDataContainer.Add(pValue.int_ZoneTId, pValue);
						m_SortTemplateContainer.Add(pValue.int_StageClearCount, pSortData);
					}
				}
			}
		}
		
		// Util.MakeDiectory's return value is used directly as the prefix of the file name.
		string FilePath = Application.dataPath + "/CustomAssetBundle/" + Util.GetCurrentDate();
		string nFilename = Util.MakeDiectory(FilePath) + "ZoneLoading_Base.gd";
		// Logged at error level so the export path always shows in the console.
		Debug.LogError(nFilename);
		SaveTemplate(nFilename);	
		return true;
	}
	
	/// <summary>
	/// Returns false on a missing file before clearing anything, so current data survives.
	/// Otherwise it replaces both maps with the file's contents and returns true, even when the
	/// record count is zero.
	/// </summary>
	public bool LoadTemplate( string FileName )
    {	
		if (!File.Exists(FileName) )	return false;
		
		// Sort 목록 비우기
		foreach (KeyValuePair<int, ZoneSortData> pitem in m_SortTemplateContainer)
		{	
			ZoneSortData pSortData = pitem.Value;
			pSortData.ZoneSortDataContainer.Clear();
		}
		
		m_TemplateContainer.Clear();
		m_SortTemplateContainer.Clear();
		
		FileStream fstream = File.OpenRead(FileName);  
		if( null != fstream  )
		{
			BinaryReader breader = new BinaryReader(fstream);
			if( null != breader )
            {
				int nGeneVersion 		= 0;
				// The layout matches SaveTemplate: a 32-bit version, then a 32-bit record count,
				// then that many records, each consumed by LoadData.
				nGeneVersion 			= breader.ReadInt32();
				int nTemplateCount		= breader.ReadInt32();
				for( int i=0;i<nTemplateCount;i++ )
                {
                    ZoneLoading_BaseData pTempData = new ZoneLoading_BaseData();
					pTempData.LoadData(breader);
					
					// For a repeated id the first record is kept. The later one has already been
					// read in full, so the stream stays aligned for the next record.
					if( !m_TemplateContainer.ContainsKey(pTempData.int_ZoneLoadingTId) )
						m_TemplateContainer.Add(pTempData.int_ZoneLoadingTId, pTempData);
					else
					{
						Debug.LogError("Find Overlap Key " + pTempData.int_ZoneLoadingTId);
						pTempData = null;
					}

                }//for

				breader.Close();
			}
			
			fstream.Close();
		}	
		
		// Same indexing rules as in LoadTemplateFullLoad, including the fallback choice and the
		// duplicate-pair log.
		foreach (KeyValuePair<int, ZoneLoading_BaseData> pitem in m_TemplateContainer)
		{	
			ZoneLoading_BaseData pValue = pitem.Value;
			if(pValue != null)
			{
				if(pValue.int_StageClearCount == -1)
				{
					if(pValue.int_ZoneTId == 9999)
						pBaseTemplate = pValue;
				}
				else 
				{
				if(m_SortTemplateContainer.ContainsKey(pValue.int_StageClearCount))
				{
					ZoneSortData pSortData = m_SortTemplateContainer[pValue.int_StageClearCount];
					
					if(!pSortData.ZoneSortDataContainer.ContainsKey(pValue.int_ZoneTId))
						pSortData.ZoneSortDataContainer.Add(pValue.int_ZoneTId, pValue);
					else
						Debug.LogError("Exist Same Zone and ClearCount-->ID:" + pValue.int_ZoneLoadingTId);
					}
					else
					{
						ZoneSortData pSortData = new ZoneSortData();
						pSortData.ZoneSortDataContainer.Add(pValue.int_ZoneTId, pValue);
						m_SortTemplateContainer.Add(pValue.int_StageClearCount, pSortData);
					} 
				}
			}
		}
		return true;
    }
	
    /// <summary>
    /// FileMode.Create overwrites any existing file. It writes 100000 as the version, then the row
    /// count, then each row's SaveData output in the dictionary's enumeration order.
    /// </summary>
    public void SaveTemplate( string FileName )
	{
		// 파일 쓰기
		FileStream fstream = File.Open( FileName, FileMode.Create );
		if( null != fstream  )
		{
			BinaryWriter bwriter = new BinaryWriter(fstream);
			if( null != bwriter )
            {
				int nGeneVersion = 100000;	// 임시값
				bwriter.Write(nGeneVersion);
				
				int nTemplateCount = m_TemplateContainer.Count;
				bwriter.Write(nTemplateCount);
				
				foreach (KeyValuePair<int, ZoneLoading_BaseData> pitem in m_TemplateContainer)
				{
					ZoneLoading_BaseData pTempData = pitem.Value;
					pTempData.SaveData(bwriter);
				}
				bwriter.Close();
			}
			fstream.Close();
		}	
	}
}
