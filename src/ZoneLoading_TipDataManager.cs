/*
 * Loads loading-screen tip rows from the ZoneLoading_Tip SQLite table or a binary .gd file, and
 * groups them by TipGroupId. Rows land first in m_TemplateContainer, keyed by TipTId, and
 * m_SortTemplateContainer is rebuilt from that map after each load. FindGroup and
 * GetTemplatgDataByCount let a caller take the nth tip of a group. LoadTemplateFullLoad exports
 * its rows through SaveTemplate in the layout LoadTemplate reads.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System.Data;

// DataManager
//

public class ZoneLoading_TipDataManager : MonoBehaviour
{
	/// <summary>
	/// The names serve as SQL column names and the ordinals 0 to 2 form DataOrder, so a reorder
	/// changes the column mapping.
	/// </summary>
	public enum eDBFIELD
	{
		int_TipTId 				= 0,
		int_TipGroupId,
		text_TipMessage,
	};
	
	/// <summary>
	/// One tip group: TipTId to row.
	/// </summary>
	public class ZoneSortData
	{
		public Dictionary<int,ZoneLoading_TipData> ZoneSortDataContainer		= new Dictionary<int,ZoneLoading_TipData>();
	}
	
	
	/// <summary>
	/// Inspector toggle for the quit log line only.
	/// </summary>
	public bool  m_DebugMessage	= false;	
	private static ZoneLoading_TipDataManager s_instance = null;
	/// <summary>
	/// Finds or creates the component on first use and caches it in s_instance.
	/// </summary>
	public static ZoneLoading_TipDataManager instance{
		get{
			
			if( null == s_instance)
			{
				s_instance = GameObject.FindObjectOfType(typeof (ZoneLoading_TipDataManager)) as ZoneLoading_TipDataManager;
				
				if(null == s_instance)
				{
					Debug.LogError("ZoneLoading_TipDataManager");
					GameObject TempObejct 	= new GameObject();
					TempObejct.name 		= "ZoneLoading_TipDataManager";
 					s_instance = TempObejct.AddComponent(typeof(ZoneLoading_TipDataManager)) as ZoneLoading_TipDataManager;
				}
			}
			return s_instance;
		}
	}
	
	/// <summary>
	/// Group id to tips, derived from m_TemplateContainer.
	/// </summary>
	private Dictionary<int,ZoneSortData> m_SortTemplateContainer			= new Dictionary<int,ZoneSortData>();
	/// <summary>
	/// All tips keyed by TipTId.
	/// </summary>
	private Dictionary<int,ZoneLoading_TipData> m_TemplateContainer		= new Dictionary<int,ZoneLoading_TipData>();
	
	void Awake()
	{
		if (null == s_instance)
			s_instance = this;
	}
	
	/// <summary>
	/// Opens ZoneLoading_Tip in the "Design" directory; it returns false only when
	/// TemplateDataManager or its handler is missing.
	/// </summary>
	public bool OpenDB()
	{
        if ( null == TemplateDataManager.instance)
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

		TemplateDataManager.instance.SQLITEHANDLER.OpenDB("ZoneLoading_Tip", false);
		return true;
	}
	
	
	public void CloseDB()
	{	
		if(TemplateDataManager.instance == null)
			return ;
		
		TemplateDataManager.instance.SQLITEHANDLER.CloseDB();
	}
	
	/// <summary>
	/// The row map becomes null here, so nothing that reads it may run after quit.
	/// </summary>
	void OnApplicationQuit() {
		if( m_DebugMessage )
			Util.DebugLog("[OnApplicationQuit] ZoneLoading_TipDataManager");
		
		s_instance = null;
		
		m_TemplateContainer.Clear();
		m_TemplateContainer		= null;
   }
	
	// Use this for initialization
	void Start () 
	{
		
    }
	
	/// <summary>
	/// Returns the live map rather than a copy.
	/// </summary>
	public Dictionary<int,ZoneLoading_TipData> GetTemplateContainer()
	{
		return m_TemplateContainer;
	}
	
	public ZoneLoading_TipData GetTemplateData(int nKeyID) 
	{
		if ( m_TemplateContainer.ContainsKey(nKeyID) )
			return m_TemplateContainer[nKeyID];
		return null;
	}

	/// <summary>
	/// Returns null for a group with no tips loaded.
	/// </summary>
	public ZoneSortData	FindGroup(int GroupID)
	{
		if(m_SortTemplateContainer.ContainsKey(GroupID))
			return m_SortTemplateContainer[GroupID];
		
		return null;
	}
	
	/// <summary>
	/// Counts entries in enumeration order. Example: with tips 5, 8, 9 enumerated in that order,
	/// nFindCount 1 returns tip 8 and nFindCount 3 returns null.
	/// </summary>
	public ZoneLoading_TipData GetTemplatgDataByCount(ZoneSortData pZoneSortData,int nFindCount)
	{
		if(pZoneSortData == null)
			return null;
		
		int nCount = 0;
		foreach (KeyValuePair<int, ZoneLoading_TipData> pitem in pZoneSortData.ZoneSortDataContainer)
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
	/// Returns false if ZoneLoading_Tip.db is missing, OpenDB fails, or the reader is null or has
	/// no fields; otherwise it rebuilds both maps, exports ZoneLoading_Tip.gd and returns true.
	/// </summary>
	public bool LoadTemplateFullLoad() 
	{
        string DBFilename = Application.persistentDataPath + "/Export/ZoneLoading_Tip";
		DBFilename += ".db";
		if (!File.Exists(DBFilename) )	return false;
		
		string QueryString = string.Empty;
		List<int> DataOrder = new List<int>();
		
		// QueryString becomes " int_TipTId , int_TipGroupId , text_TipMessage " with DataOrder
		// [0,1,2].
		QueryString += " " + eDBFIELD.int_TipTId.ToString() + " ";	DataOrder.Add((int)eDBFIELD.int_TipTId);
		QueryString += ", " + eDBFIELD.int_TipGroupId.ToString() + " ";	DataOrder.Add((int)eDBFIELD.int_TipGroupId);
		QueryString += ", " + eDBFIELD.text_TipMessage.ToString() + " ";	DataOrder.Add((int)eDBFIELD.text_TipMessage);

		if( OpenDB() ) {
			IDataReader DR = TemplateDataManager.instance.ReadFullSelectTableToDataReader("ZoneLoading_Tip",QueryString);

			// Closes the handler before giving up on an unusable reader.
			if( null == DR || DR.FieldCount<=0 ) {
				CloseDB();
				return false;
			}

			m_SortTemplateContainer.Clear();
			m_TemplateContainer.Clear();

			ZoneLoading_TipData ZoneLoading_TipInfo	= null;
			while(DR.Read()) {
				ZoneLoading_TipInfo = new ZoneLoading_TipData();
				ZoneLoading_TipInfo.SetDBData(DR,DataOrder);
				// Dictionary.Add throws on a repeated TipTId.
				m_TemplateContainer.Add(ZoneLoading_TipInfo.int_TipTId,ZoneLoading_TipInfo);
			}

			CloseDB();
		}	
		else
		{
			return false;
		}
		
		// The first tip of a group creates its bucket, and later tips join it by TipTId.
		foreach (KeyValuePair<int, ZoneLoading_TipData> pitem in m_TemplateContainer)
		{	
			ZoneLoading_TipData pValue = pitem.Value;
			if(pValue != null)
			{
				if(m_SortTemplateContainer.ContainsKey(pValue.int_TipGroupId))
				{
					ZoneSortData pSortData = m_SortTemplateContainer[pValue.int_TipGroupId];
					if(pSortData != null)
					{
						if(!pSortData.ZoneSortDataContainer.ContainsKey(pValue.int_TipTId))
							pSortData.ZoneSortDataContainer.Add(pValue.int_TipTId, pValue);
					}
				}
				else
				{
					ZoneSortData pSortData = new ZoneSortData();
					pSortData.ZoneSortDataContainer.Add(pValue.int_TipTId, pValue);
					m_SortTemplateContainer.Add(pValue.int_TipGroupId, pSortData);
				}
			}
		}
		
		// Export path: dataPath/CustomAssetBundle plus a subfolder; MakeDiectory's result prefixes
		// the file name directly.
		string FilePath = Application.dataPath + "/CustomAssetBundle/" + Util.GetCurrentDate();
		string nFilename = Util.MakeDiectory(FilePath) + "ZoneLoading_Tip.gd";
		Debug.LogError(nFilename);
		SaveTemplate(nFilename);	
		return true;
	}
	
	/// <summary>
	/// Leaves loaded data untouched and returns false if the file is missing; otherwise it replaces
	/// both maps and returns true.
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
				// Header: version, then record count; each record is read by LoadData in the order
				// SaveTemplate wrote it.
				nGeneVersion 			= breader.ReadInt32();
				int nTemplateCount		= breader.ReadInt32();
				for( int i=0;i<nTemplateCount;i++ )
                {
                    ZoneLoading_TipData pTempData = new ZoneLoading_TipData();
					pTempData.LoadData(breader);
					
					// A repeated id is logged and the earlier tip kept; its record was still
					// consumed, so reading stays aligned.
					if( !m_TemplateContainer.ContainsKey(pTempData.int_TipTId) )
						m_TemplateContainer.Add(pTempData.int_TipTId, pTempData);
					else
						Debug.LogError("Exist Same Key-->ID:" + pTempData.int_TipTId);
					
                }//for

				breader.Close();
			}
			
			fstream.Close();
		}	
		
		// Regroups the freshly read tips with the same rules as LoadTemplateFullLoad.
		foreach (KeyValuePair<int, ZoneLoading_TipData> pitem in m_TemplateContainer)
		{	
			ZoneLoading_TipData pValue = pitem.Value;
			if(pValue != null)
			{
				if(m_SortTemplateContainer.ContainsKey(pValue.int_TipGroupId))
				{
					ZoneSortData pSortData = m_SortTemplateContainer[pValue.int_TipGroupId];
					if(pSortData != null)
					{
						if(!pSortData.ZoneSortDataContainer.ContainsKey(pValue.int_TipTId))
							pSortData.ZoneSortDataContainer.Add(pValue.int_TipTId, pValue);
					}
				}
				else
				{
					ZoneSortData pSortData = new ZoneSortData();
					pSortData.ZoneSortDataContainer.Add(pValue.int_TipTId, pValue);
					m_SortTemplateContainer.Add(pValue.int_TipGroupId, pSortData);
				}
			}
		}
		return true;
    }
	
    /// <summary>
    /// Overwrites FileName with version 100000, the tip count, then each tip's SaveData output.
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
				
				foreach (KeyValuePair<int, ZoneLoading_TipData> pitem in m_TemplateContainer)
				{
					ZoneLoading_TipData pTempData = pitem.Value;
					pTempData.SaveData(bwriter);
				}
				bwriter.Close();
			}
			fstream.Close();
		}	
	}
}
