/*
 * Loads loading-image rows from the ZoneLoading_Image SQLite table or from a binary .gd file, and
 * groups them by LoadingImageGroupId. Both loaders first fill m_TemplateContainer, keyed by
 * LoadingImageTId, then rebuild m_SortTemplateContainer from it, so the group index is derived
 * only from the row map. Callers fetch a group with FindGroup and pick one of its rows by position
 * with GetTemplatgDataByCount. LoadTemplateFullLoad writes its result through SaveTemplate in the
 * layout LoadTemplate reads back.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System.Data;

// DataManager
//

public class ZoneLoading_ImageDataManager : MonoBehaviour
{
	/// <summary>
	/// Member names double as SQL column names, and their ordinals 0 to 10 make up DataOrder in
	/// LoadTemplateFullLoad, so a rename or reorder changes both the query and which column feeds
	/// which field.
	/// </summary>
	public enum eDBFIELD
	{
		int_LoadingImageTId 				= 0,
		int_LoadingImageGroupId,
		int_TipGroupId01,
		int_TipGroupId02,
		int_TipGroupId03,
		int_TipGroupId04,
		int_TipGroupId05,
		text_AtlasesBaseName,
		text_AtlasesName,
		text_DataPath,
		text_AssetBundleName,
	};
	
	/// <summary>
	/// One image group: LoadingImageTId to row, filled by the grouping pass in each loader.
	/// </summary>
	public class ZoneSortData
	{
		public Dictionary<int,ZoneLoading_ImageData> ZoneSortDataContainer		= new Dictionary<int,ZoneLoading_ImageData>();
	}
	
	
	/// <summary>
	/// Inspector flag; it only decides whether the quit log line is written.
	/// </summary>
	public bool  m_DebugMessage	= false;	
	private static ZoneLoading_ImageDataManager s_instance = null;
	/// <summary>
	/// Cached instance, else the first component found in loaded objects, else a new GameObject
	/// with this component added after an error log.
	/// </summary>
	public static ZoneLoading_ImageDataManager instance{
		get{
			
			if( null == s_instance)
			{
				s_instance = GameObject.FindObjectOfType(typeof (ZoneLoading_ImageDataManager)) as ZoneLoading_ImageDataManager;
				
				if(null == s_instance)
				{
					Debug.LogError("ZoneLoading_ImageDataManager");
					GameObject TempObejct 	= new GameObject();
					TempObejct.name 		= "ZoneLoading_ImageDataManager";
 					s_instance = TempObejct.AddComponent(typeof(ZoneLoading_ImageDataManager)) as ZoneLoading_ImageDataManager;
				}
			}
			return s_instance;
		}
	}
	
	/// <summary>
	/// Group id to its bucket; rebuilt from m_TemplateContainer after every load.
	/// </summary>
	private Dictionary<int,ZoneSortData> m_SortTemplateContainer			= new Dictionary<int,ZoneSortData>();
	/// <summary>
	/// All rows by LoadingImageTId; the source for grouping and for SaveTemplate.
	/// </summary>
	private Dictionary<int,ZoneLoading_ImageData> m_TemplateContainer		= new Dictionary<int,ZoneLoading_ImageData>();
	
	void Awake()
	{
		// Only the first component to claim the slot keeps it; later ones leave s_instance alone.
		if (null == s_instance)
			s_instance = this;
	}
	
	/// <summary>
	/// Selects the "Design" directory on the shared handler, then opens ZoneLoading_Image; true
	/// means only that both TemplateDataManager and its handler existed.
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

		TemplateDataManager.instance.SQLITEHANDLER.OpenDB("ZoneLoading_Image", false);
		return true;
	}
	
	
	public void CloseDB()
	{	
		if(TemplateDataManager.instance == null)
			return ;
		
		TemplateDataManager.instance.SQLITEHANDLER.CloseDB();
	}
	
	/// <summary>
	/// After quit both s_instance and m_TemplateContainer are null, so lookups and saves must not
	/// run afterwards.
	/// </summary>
	void OnApplicationQuit() {
		if( m_DebugMessage )
			Util.DebugLog("[OnApplicationQuit] ZoneLoading_ImageDataManager");
		
		s_instance = null;
		
		m_TemplateContainer.Clear();
		m_TemplateContainer		= null;
   }
	
	// Use this for initialization
	void Start () 
	{
		
    }
	
	/// <summary>
	/// Hands out the live map, so edits by a caller change later lookups and what SaveTemplate
	/// writes.
	/// </summary>
	public Dictionary<int,ZoneLoading_ImageData> GetTemplateContainer()
	{
		return m_TemplateContainer;
	}
	
	public ZoneLoading_ImageData GetTemplateData(int nKeyID) 
	{
		if ( m_TemplateContainer.ContainsKey(nKeyID) )
			return m_TemplateContainer[nKeyID];
		return null;
	}

	/// <summary>
	/// Returns the live bucket for a group, or null for an unknown group id.
	/// </summary>
	public ZoneSortData	FindGroup(int GroupID)
	{
		if(m_SortTemplateContainer.ContainsKey(GroupID))
			return m_SortTemplateContainer[GroupID];
		
		return null;
	}
	
	/// <summary>
	/// Walks the bucket in the dictionary's enumeration order and returns the entry at zero-based
	/// position nFindCount. Example: with three rows, 0 gives the first, 2 the third, and 3 or -1
	/// give null. A null bucket also gives null, so a caller picking an index should stay below
	/// ZoneSortDataContainer.Count.
	/// </summary>
	public ZoneLoading_ImageData GetTemplatgDataByCount(ZoneSortData pZoneSortData,int nFindCount)
	{
		if(pZoneSortData == null)
			return null;
		
		int nCount = 0;
		foreach (KeyValuePair<int, ZoneLoading_ImageData> pitem in pZoneSortData.ZoneSortDataContainer)
		{	
			if(nCount == nFindCount)
			{
				return pitem.Value;
			}
			nCount++;
		}
		return null;
	}
	
	/// <summary>
	/// Reads the image table, groups rows by LoadingImageGroupId, and exports ZoneLoading_Image.gd.
	/// If OpenDB fails, nothing is written.
	/// </summary>
	public bool LoadTemplateFullLoad() 
	{
        // The source database must exist under persistentDataPath/Export before anything else
        // runs.
        string DBFilename = Application.persistentDataPath + "/Export/ZoneLoading_Image";
		DBFilename += ".db";
		if (!File.Exists(DBFilename) )	return false;
		
		string QueryString = string.Empty;
		List<int> DataOrder = new List<int>();
		
		// These eleven lines build a comma-separated list of the enum names and set DataOrder to
		// [0..10] in the same order, so column i of the reader maps to field DataOrder[i].
		QueryString += " " + eDBFIELD.int_LoadingImageTId.ToString() + " ";	DataOrder.Add((int)eDBFIELD.int_LoadingImageTId);
		QueryString += ", " + eDBFIELD.int_LoadingImageGroupId.ToString() + " ";	DataOrder.Add((int)eDBFIELD.int_LoadingImageGroupId);
		QueryString += ", " + eDBFIELD.int_TipGroupId01.ToString() + " ";	DataOrder.Add((int)eDBFIELD.int_TipGroupId01);
		QueryString += ", " + eDBFIELD.int_TipGroupId02.ToString() + " ";	DataOrder.Add((int)eDBFIELD.int_TipGroupId02);
		QueryString += ", " + eDBFIELD.int_TipGroupId03.ToString() + " ";	DataOrder.Add((int)eDBFIELD.int_TipGroupId03);
		QueryString += ", " + eDBFIELD.int_TipGroupId04.ToString() + " ";	DataOrder.Add((int)eDBFIELD.int_TipGroupId04);
		QueryString += ", " + eDBFIELD.int_TipGroupId05.ToString() + " ";	DataOrder.Add((int)eDBFIELD.int_TipGroupId05);
		QueryString += ", " + eDBFIELD.text_AtlasesBaseName.ToString() + " ";	DataOrder.Add((int)eDBFIELD.text_AtlasesBaseName);
		QueryString += ", " + eDBFIELD.text_AtlasesName.ToString() + " ";	DataOrder.Add((int)eDBFIELD.text_AtlasesName);
		QueryString += ", " + eDBFIELD.text_DataPath.ToString() + " ";	DataOrder.Add((int)eDBFIELD.text_DataPath);
		QueryString += ", " + eDBFIELD.text_AssetBundleName.ToString() + " ";	DataOrder.Add((int)eDBFIELD.text_AssetBundleName);

		if( OpenDB() ) {
			IDataReader DR = TemplateDataManager.instance.ReadFullSelectTableToDataReader("ZoneLoading_Image",QueryString);

			// The handler is closed before this early return as well as after a normal read.
			if( null == DR || DR.FieldCount<=0 ) {
				CloseDB();
				return false;
			}

			// Old rows are dropped only after the reader is known to be usable.
			m_SortTemplateContainer.Clear();
			m_TemplateContainer.Clear();

			ZoneLoading_ImageData ZoneLoading_ImageInfo	= null;
			while(DR.Read()) {
				ZoneLoading_ImageInfo = new ZoneLoading_ImageData();
				ZoneLoading_ImageInfo.SetDBData(DR,DataOrder);
				// Add throws on a repeated LoadingImageTId.
				m_TemplateContainer.Add(ZoneLoading_ImageInfo.int_LoadingImageTId,ZoneLoading_ImageInfo);
			}

			CloseDB();
		}	
		else
		{
			return false;
		}
		
		// The first row seen for a group creates its bucket; later rows of that group are added by
		// LoadingImageTId.
		foreach (KeyValuePair<int, ZoneLoading_ImageData> pitem in m_TemplateContainer)
		{	
			ZoneLoading_ImageData pValue = pitem.Value;
			if(pValue != null)
			{
				if(m_SortTemplateContainer.ContainsKey(pValue.int_LoadingImageGroupId))
				{
					ZoneSortData pSortData = m_SortTemplateContainer[pValue.int_LoadingImageGroupId];
					if(pSortData != null)
					{
						if(!pSortData.ZoneSortDataContainer.ContainsKey(pValue.int_LoadingImageTId))
							pSortData.ZoneSortDataContainer.Add(pValue.int_LoadingImageTId, pValue);
					}
				}
				else
				{
					ZoneSortData pSortData = new ZoneSortData();
					pSortData.ZoneSortDataContainer.Add(pValue.int_LoadingImageTId, pValue);
					m_SortTemplateContainer.Add(pValue.int_LoadingImageGroupId, pSortData);
				}
			}
		}
		
		// The output goes under dataPath/CustomAssetBundle, and MakeDiectory's return value is
		// concatenated with the file name as is.
		string FilePath = Application.dataPath + "/CustomAssetBundle/" + Util.GetCurrentDate();
		string nFilename = Util.MakeDiectory(FilePath) + "ZoneLoading_Image.gd";
		Debug.LogError(nFilename);
		SaveTemplate(nFilename);	
		return true;
	}
	
	/// <summary>
	/// A missing file returns false before anything is cleared. Otherwise both maps are replaced by
	/// the file's records and the call returns true.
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
		
		m_SortTemplateContainer.Clear();
		m_TemplateContainer.Clear();
		
		FileStream fstream = File.OpenRead(FileName);  
		if( null != fstream  )
		{
			BinaryReader breader = new BinaryReader(fstream);
			if( null != breader )
            {
				int nGeneVersion 		= 0;
				// Reads the header written by SaveTemplate: a version int, then the record count
				// that bounds the loop.
				nGeneVersion 			= breader.ReadInt32();
				int nTemplateCount		= breader.ReadInt32();
				for( int i=0;i<nTemplateCount;i++ )
                {
                    ZoneLoading_ImageData pTempData = new ZoneLoading_ImageData();
					pTempData.LoadData(breader);
					
					// A repeated id is logged and dropped while the earlier record stays; its
					// bytes were already consumed, so the next record still starts in the right
					// place.
					if( !m_TemplateContainer.ContainsKey(pTempData.int_LoadingImageTId) )
						m_TemplateContainer.Add(pTempData.int_LoadingImageTId, pTempData);
					else
						Debug.LogError("Exist Same Key-->ID:" + pTempData.int_LoadingImageTId);
					
                }//for

				breader.Close();
			}
			
			fstream.Close();
		}	
		
		// Same grouping pass as in LoadTemplateFullLoad, run over the rows just read.
		foreach (KeyValuePair<int, ZoneLoading_ImageData> pitem in m_TemplateContainer)
		{	
			ZoneLoading_ImageData pValue = pitem.Value;
			if(pValue != null)
			{
				if(m_SortTemplateContainer.ContainsKey(pValue.int_LoadingImageGroupId))
				{
					ZoneSortData pSortData = m_SortTemplateContainer[pValue.int_LoadingImageGroupId];
					if(pSortData != null)
					{
						if(!pSortData.ZoneSortDataContainer.ContainsKey(pValue.int_LoadingImageTId))
							pSortData.ZoneSortDataContainer.Add(pValue.int_LoadingImageTId, pValue);
					}
				}
				else
				{
					ZoneSortData pSortData = new ZoneSortData();
					pSortData.ZoneSortDataContainer.Add(pValue.int_LoadingImageTId, pValue);
					m_SortTemplateContainer.Add(pValue.int_LoadingImageGroupId, pSortData);
				}
			}
		}
		return true;
    }
	
    /// <summary>
    /// Recreates the file, then writes version 100000, the row count, and each row's SaveData
    /// output in enumeration order; LoadTemplate depends on this order.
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
				
				foreach (KeyValuePair<int, ZoneLoading_ImageData> pitem in m_TemplateContainer)
				{
					ZoneLoading_ImageData pTempData = pitem.Value;
					pTempData.SaveData(bwriter);
				}
				bwriter.Close();
			}
			fstream.Close();
		}	
	}
}
