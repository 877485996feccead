/*
 * Loads the Reward_Base table, groups its rows into lists keyed by int_RewardGroupTID, and answers
 * lookups by group. LoadTemplateFullLoad reads every row from the exported SQLite database through
 * TemplateDataManager's handler, bracketed by OpenDB and CloseDB, and then passes the filled
 * container to SaveTemplate to write a binary file. LoadTemplate rebuilds the same container from
 * that binary file. The binary layout is a version int, a group count, then for each group a row
 * count followed by each row's SaveData output. The instance property finds or creates the single
 * component, and OnApplicationQuit drops the container.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Data;
using System.IO;

public class Reward_BaseDataManager : MonoBehaviour
{
	
	/// <summary>
	/// Values run from 0 to 43 in declaration order: the group fields, then 20 reward and
	/// probability pairs. LoadTemplateFullLoad passes these int values to SetDBData in the same
	/// order as the columns it selects.
	/// </summary>
	public enum eDBFIELD
	{
		int_RewardGroupTID = 0,
		text_RewardGroupName,
		int_RewardLink,
		int_DefaultRewardTID,
		int_Reward01,
		int_RewardProbability01,
		int_Reward02,
		int_RewardProbability02,
		int_Reward03,
		int_RewardProbability03,
		int_Reward04,
		int_RewardProbability04,
		int_Reward05,
		int_RewardProbability05,
		int_Reward06,
		int_RewardProbability06,
		int_Reward07,
		int_RewardProbability07,
		int_Reward08,
		int_RewardProbability08,
		int_Reward09,
		int_RewardProbability09,
		int_Reward10,
		int_RewardProbability10,
		int_Reward11,
		int_RewardProbability11,
		int_Reward12,
		int_RewardProbability12,
		int_Reward13,
		int_RewardProbability13,
		int_Reward14,
		int_RewardProbability14,
		int_Reward15,
		int_RewardProbability15,
		int_Reward16,
		int_RewardProbability16,
		int_Reward17,
		int_RewardProbability17,
		int_Reward18,
		int_RewardProbability18,
		int_Reward19,
		int_RewardProbability19,
		int_Reward20,
		int_RewardProbability20,
	}
	
	/// <summary>
	/// When true, OnApplicationQuit writes a debug log line.
	/// </summary>
	public bool 			m_DebugMessage = false;
	
	/// <summary>
	/// Key is a row's int_RewardGroupTID. Several rows can share a group, so each value is a list
	/// of rows in read order.
	/// </summary>
	Dictionary<int, List<Reward_BaseData> > m_TemplateContainer = new Dictionary<int, List<Reward_BaseData> >();

	
	static private Reward_BaseDataManager s_instance = null;
	/// <summary>
	/// Lazy lookup: the first call searches the scene with FindObjectOfType. If nothing is found,
	/// it logs an error and creates a new GameObject carrying this component, so callers never
	/// receive null.
	/// </summary>
	static public Reward_BaseDataManager instance
	{
		get
		{
			if(null == s_instance)
			{
				s_instance = FindObjectOfType(typeof(Reward_BaseDataManager)) as Reward_BaseDataManager;
				if (null == s_instance )
				{
					Debug.LogError("Reward_BaseDataManager");
					
					GameObject NewObj = new GameObject();
					NewObj.name = "Reward_BaseDataManager";
					s_instance = NewObj.AddComponent(typeof(Reward_BaseDataManager)) as Reward_BaseDataManager;
				}
			}
			return s_instance;
		}
	}
	void Awake() 
	{
		// 이렇게 등록해 놓은 타입은 반드시 인스턴스가 하나만 있어야 한다..
		if (null == s_instance)
		{
			// Only the first instance to wake is registered; a later instance never replaces it.
			s_instance = this;
		}
	}
	
	// ------------------------------------------------------
	public bool OpenDB() 
	{
		// Both guards log and return false, so LoadTemplateFullLoad stops before any query. The
		// handler's own OpenDB result is not checked, so true here only means the handler existed.
		if( null == TemplateDataManager.instance)
		{
			Debug.LogError("TemplateDataManager.instance.SQLITEHANDLER == null");
			return false;
		}
		
		if(null == TemplateDataManager.instance.SQLITEHANDLER)
		{
			Debug.LogError("TemplateDataManager.instance.SQLITEHANDLER == null");
			return false;
		}
		
		// The directory is set before opening, which directs the open call to the "Design" folder.
		TemplateDataManager.instance.SQLITEHANDLER.SetDir("Design");		

		TemplateDataManager.instance.SQLITEHANDLER.OpenDB("Reward_Base", false);

		return true;
	}
	
	public void CloseDB()
	{
		if( null == TemplateDataManager.instance)
		{
			return;
		}
		
		TemplateDataManager.instance.SQLITEHANDLER.CloseDB();
	}
	
	// ------------------------------------------------------
	void OnApplicationQuit()
	{
		if(m_DebugMessage == true)
		{
			Util.DebugLog("[OnApplicationQuit] Reward_BaseDataManager" );
		}
		
		// The container is set to null here, so any load or lookup that runs after quit would
		// fault on it.
		s_instance 			 = null;
		m_TemplateContainer.Clear();
		m_TemplateContainer  = null;		
	}
	
	// Use this for initialization
	void Start () 
	{
	}
	
	// 해당 변수 Dictionary<int, Reward_BaseData> m_TemplateContainer 를 바로 보내는 것보다..
	// 이 함수( 처럼 자체적으로 변형 시킨 후 보내는 경우) 속도는 비교할 수 없을 정도로 광장히 느리다..
	public Dictionary<int, List<Reward_BaseData> > GetTemplateContainer()
	{
		// Returns the live dictionary itself, so any change a caller makes is seen by every later
		// lookup.
		return m_TemplateContainer;
	}
	
	public List<Reward_BaseData> GetRewardList(int nTID)
	{
		if ( m_TemplateContainer.ContainsKey(nTID))
		{
			// Returns the stored list itself, not a copy. An unknown group TID gives null, not an
			// empty list.
			return m_TemplateContainer[nTID] as List<Reward_BaseData>;
		}
		
		return null;
	}
	
	private void AddRewardItemIDList(List<int> ItemIdList, int nID)
	{
		// Any ID below 1 (0 or negative) is ignored, so unused reward slots never reach the
		// result.
		if( nID < 1)
		{
			return;
		}
		
		// A linear scan drops duplicates and keeps IDs in first-seen order, at O(n) per insert.
		foreach(int ItemId in ItemIdList)
		{
			if(ItemId == nID)
			{
				return;
			}
		}
		ItemIdList.Add(nID);
	}
	/// <summary>
	/// Collects the distinct reward IDs of a group, with no probabilities. For example, if row A
	/// has default 5, Reward01 7 and zeros elsewhere, and row B has default 7 and Reward01 9, the
	/// result is [5, 7, 9]. An unknown group gives null; a group whose slots are all below 1 gives
	/// an empty list.
	/// </summary>
	public List<int> GetRewardItemIDList(int nTID)
	{		
		if ( m_TemplateContainer.ContainsKey(nTID))
		{
			List<int> ItemIdList = new List<int>();
			
			List<Reward_BaseData> RewardList =  m_TemplateContainer[nTID] as List<Reward_BaseData>;
			
			foreach(Reward_BaseData data in RewardList)
			{
				AddRewardItemIDList(ItemIdList, data.int_DefaultRewardTID);
				AddRewardItemIDList(ItemIdList, data.int_Reward01);
				AddRewardItemIDList(ItemIdList, data.int_Reward02);
				AddRewardItemIDList(ItemIdList, data.int_Reward03);
				AddRewardItemIDList(ItemIdList, data.int_Reward04);
				AddRewardItemIDList(ItemIdList, data.int_Reward05);
				AddRewardItemIDList(ItemIdList, data.int_Reward06);
				AddRewardItemIDList(ItemIdList, data.int_Reward07);
				AddRewardItemIDList(ItemIdList, data.int_Reward08);
				AddRewardItemIDList(ItemIdList, data.int_Reward09);
				AddRewardItemIDList(ItemIdList, data.int_Reward10);
				AddRewardItemIDList(ItemIdList, data.int_Reward11);
				AddRewardItemIDList(ItemIdList, data.int_Reward12);
				AddRewardItemIDList(ItemIdList, data.int_Reward13);
				AddRewardItemIDList(ItemIdList, data.int_Reward14);
				AddRewardItemIDList(ItemIdList, data.int_Reward15);
				AddRewardItemIDList(ItemIdList, data.int_Reward16);
				AddRewardItemIDList(ItemIdList, data.int_Reward17);
				AddRewardItemIDList(ItemIdList, data.int_Reward18);
				AddRewardItemIDList(ItemIdList, data.int_Reward19);
				AddRewardItemIDList(ItemIdList, data.int_Reward20);
			}
			
			return ItemIdList;
		}
		return null;		
	}
	
	
	/// <summary>
	/// Builds the table from the exported database, then writes it as a binary file under a folder
	/// named by the current date. Returns false, saving nothing, when the database file is missing
	/// or OpenDB fails.
	/// </summary>
	public bool LoadTemplateFullLoad()
	{
		// Source is persistentDataPath/Export/Reward_Base.db. A missing file returns false before
		// the container is touched.
		string strFileName = Application.persistentDataPath + "/Export" + @"/Reward_Base";		
		strFileName  += ".db";		

		if(false == File.Exists(strFileName))
		{
			return false;
		}
		
		string strDBField 		= string.Empty;
		List<int> RowDataType	= new List<int>();
		
		// The column text and RowDataType are built in lockstep, one Add per column. Reordering
		// one without the other would make SetDBData read columns under the wrong field. The text
		// comes out as " int_RewardGroupTID , text_RewardGroupName , ...".
		strDBField = " " + eDBFIELD.int_RewardGroupTID.ToString() + " ";
		RowDataType.Add((int)eDBFIELD.int_RewardGroupTID);		
		strDBField += ", " + eDBFIELD.text_RewardGroupName.ToString() + " ";
		RowDataType.Add((int)eDBFIELD.text_RewardGroupName);		
		strDBField += ", " + eDBFIELD.int_RewardLink.ToString() + " ";
		RowDataType.Add((int)eDBFIELD.int_RewardLink);		
		strDBField += ", " + eDBFIELD.int_DefaultRewardTID.ToString() + " ";
		RowDataType.Add((int)eDBFIELD.int_DefaultRewardTID);		
		strDBField += ", " + eDBFIELD.int_Reward01.ToString() + " ";
		RowDataType.Add((int)eDBFIELD.int_Reward01);		
		strDBField += ", " + eDBFIELD.int_RewardProbability01.ToString() + " ";
		RowDataType.Add((int)eDBFIELD.int_RewardProbability01);		
		strDBField += ", " + eDBFIELD.int_Reward02.ToString() + " ";
		RowDataType.Add((int)eDBFIELD.int_Reward02);		
		strDBField += ", " + eDBFIELD.int_RewardProbability02.ToString() + " ";
		RowDataType.Add((int)eDBFIELD.int_RewardProbability02);		
		strDBField += ", " + eDBFIELD.int_Reward03.ToString() + " ";
		RowDataType.Add((int)eDBFIELD.int_Reward03);		
		strDBField += ", " + eDBFIELD.int_RewardProbability03.ToString() + " ";
		RowDataType.Add((int)eDBFIELD.int_RewardProbability03);		
		strDBField += ", " + eDBFIELD.int_Reward04.ToString() + " ";
		RowDataType.Add((int)eDBFIELD.int_Reward04);		
		strDBField += ", " + eDBFIELD.int_RewardProbability04.ToString() + " ";
		RowDataType.Add((int)eDBFIELD.int_RewardProbability04);		
		strDBField += ", " + eDBFIELD.int_Reward05.ToString() + " ";
		RowDataType.Add((int)eDBFIELD.int_Reward05);		
		strDBField += ", " + eDBFIELD.int_RewardProbability05.ToString() + " ";
		RowDataType.Add((int)eDBFIELD.int_RewardProbability05);		
		strDBField += ", " + eDBFIELD.int_Reward06.ToString() + " ";
		RowDataType.Add((int)eDBFIELD.int_Reward06);		
		strDBField += ", " + eDBFIELD.int_RewardProbability06.ToString() + " ";
		RowDataType.Add((int)eDBFIELD.int_RewardProbability06);		
		strDBField += ", " + eDBFIELD.int_Reward07.ToString() + " ";
		RowDataType.Add((int)eDBFIELD.int_Reward07);		
		strDBField += ", " + eDBFIELD.int_RewardProbability07.ToString() + " ";
		RowDataType.Add((int)eDBFIELD.int_RewardProbability07);		
		strDBField += ", " + eDBFIELD.int_Reward08.ToString() + " ";
		RowDataType.Add((int)eDBFIELD.int_Reward08);		
		strDBField += ", " + eDBFIELD.int_RewardProbability08.ToString() + " ";
		RowDataType.Add((int)eDBFIELD.int_RewardProbability08);		
		strDBField += ", " + eDBFIELD.int_Reward09.ToString() + " ";
		RowDataType.Add((int)eDBFIELD.int_Reward09);		
		strDBField += ", " + eDBFIELD.int_RewardProbability09.ToString() + " ";
		RowDataType.Add((int)eDBFIELD.int_RewardProbability09);		
		strDBField += ", " + eDBFIELD.int_Reward10.ToString() + " ";
		RowDataType.Add((int)eDBFIELD.int_Reward10);		
		strDBField += ", " + eDBFIELD.int_RewardProbability10.ToString() + " ";
		RowDataType.Add((int)eDBFIELD.int_RewardProbability10);		
		strDBField += ", " + eDBFIELD.int_Reward11.ToString() + " ";
		RowDataType.Add((int)eDBFIELD.int_Reward11);		
		strDBField += ", " + eDBFIELD.int_RewardProbability11.ToString() + " ";
		RowDataType.Add((int)eDBFIELD.int_RewardProbability11);		
		strDBField += ", " + eDBFIELD.int_Reward12.ToString() + " ";
		RowDataType.Add((int)eDBFIELD.int_Reward12);		
		strDBField += ", " + eDBFIELD.int_RewardProbability12.ToString() + " ";
		RowDataType.Add((int)eDBFIELD.int_RewardProbability12);		
		strDBField += ", " + eDBFIELD.int_Reward13.ToString() + " ";
		RowDataType.Add((int)eDBFIELD.int_Reward13);		
		strDBField += ", " + eDBFIELD.int_RewardProbability13.ToString() + " ";
		RowDataType.Add((int)eDBFIELD.int_RewardProbability13);		
		strDBField += ", " + eDBFIELD.int_Reward14.ToString() + " ";
		RowDataType.Add((int)eDBFIELD.int_Reward14);		
		strDBField += ", " + eDBFIELD.int_RewardProbability14.ToString() + " ";
		RowDataType.Add((int)eDBFIELD.int_RewardProbability14);		
		strDBField += ", " + eDBFIELD.int_Reward15.ToString() + " ";
		RowDataType.Add((int)eDBFIELD.int_Reward15);		
		strDBField += ", " + eDBFIELD.int_RewardProbability15.ToString() + " ";
		RowDataType.Add((int)eDBFIELD.int_RewardProbability15);		
		strDBField += ", " + eDBFIELD.int_Reward16.ToString() + " ";
		RowDataType.Add((int)eDBFIELD.int_Reward16);		
		strDBField += ", " + eDBFIELD.int_RewardProbability16.ToString() + " ";
		RowDataType.Add((int)eDBFIELD.int_RewardProbability16);		
		strDBField += ", " + eDBFIELD.int_Reward17.ToString() + " ";
		RowDataType.Add((int)eDBFIELD.int_Reward17);		
		strDBField += ", " + eDBFIELD.int_RewardProbability17.ToString() + " ";
		RowDataType.Add((int)eDBFIELD.int_RewardProbability17);		
		strDBField += ", " + eDBFIELD.int_Reward18.ToString() + " ";
		RowDataType.Add((int)eDBFIELD.int_Reward18);		
		strDBField += ", " + eDBFIELD.int_RewardProbability18.ToString() + " ";
		RowDataType.Add((int)eDBFIELD.int_RewardProbability18);		
		strDBField += ", " + eDBFIELD.int_Reward19.ToString() + " ";
		RowDataType.Add((int)eDBFIELD.int_Reward19);		
		strDBField += ", " + eDBFIELD.int_RewardProbability19.ToString() + " ";
		RowDataType.Add((int)eDBFIELD.int_RewardProbability19);		
		strDBField += ", " + eDBFIELD.int_Reward20.ToString() + " ";
		RowDataType.Add((int)eDBFIELD.int_Reward20);		
		strDBField += ", " + eDBFIELD.int_RewardProbability20.ToString() + " ";
		RowDataType.Add((int)eDBFIELD.int_RewardProbability20);		
		
		if( true == OpenDB())
		{
			IDataReader FullReader = TemplateDataManager.instance.ReadFullSelectTableToDataReader("Reward_Base", strDBField);
			// A null reader or one with no columns closes the database and returns false. Because
			// Clear comes later, the previous contents are kept in that case.
			if ( (null == FullReader) || (FullReader.FieldCount <= 0))
			{
				CloseDB();
				return false;
			}
			
			Reward_BaseData TempData = null;
			
			// Cleared only after a usable reader exists, so a reload replaces the previous rows
			// rather than adding to them.
			m_TemplateContainer.Clear();
			while (FullReader.Read() == true)
			{
				TempData = new Reward_BaseData();
				TempData.SetDBData(FullReader, RowDataType);
				
				// Rows with the same group TID are appended to one list, keeping database row
				// order within the group.
				if(m_TemplateContainer.ContainsKey(TempData.int_RewardGroupTID ) == true)
				{
					//테이블에서 읽은 데이터를 Template에 설정
					m_TemplateContainer[TempData.int_RewardGroupTID ].Add(TempData);
				}
				else
				{
					List<Reward_BaseData> pTempList = new List<Reward_BaseData>();
					pTempList.Add(TempData);
					//테이블에서 읽은 데이터를 Template에 설정
					m_TemplateContainer.Add(TempData.int_RewardGroupTID, pTempList);
				}
			}
			
			// The database is closed before the file is written, so the handler is released even
			// though saving follows.
			CloseDB();
		}
		else
		{
			// A failed OpenDB returns without saving, and the container keeps whatever it held
			// before.
			return false;
		}
		
		// The output goes to dataPath/CustomAssetBundle/<current date>/. The value returned by
		// Util.MakeDiectory is prefixed directly to "Reward_Base.gd", and the full path is logged
		// at error level.
		string strPath = Application.dataPath + @"/CustomAssetBundle" + @"/" + Util.GetCurrentDate();
		string strFilePath = Util.MakeDiectory(strPath) + @"Reward_Base" + ".gd";
		Debug.LogError(strFilePath);
		SaveTemplate(strFilePath);
		
		return true;
	}
	
	
	/// <summary>
	/// Returns false only when the file is missing; otherwise it returns true. The container is
	/// cleared first, and read errors such as a truncated file surface as exceptions from
	/// BinaryReader.
	/// </summary>
	public bool LoadTemplate(string FileName)
	{
		if(false == File.Exists(FileName))
		{
			return false;
		}
		
		m_TemplateContainer.Clear();
		
		FileStream file = File.OpenRead(FileName);
		if (null != file)
		{
			BinaryReader reader = new BinaryReader(file);
			if (null != reader)
			{
				int iFileVersion = 0;
				// The version is read only to advance past it; its value is not compared with
				// anything.
				iFileVersion = reader.ReadInt32();
				
				//데이터 개수 읽기
				int nTotalCount = reader.ReadInt32();
				
				//테이블 개수 읽기
				for (int i = 0; i < nTotalCount; i++)
				{
					//한테이블 row개수 읽기
					int nCount = reader.ReadInt32();
					//한테이블 row개수 읽기
					for (int j = 0; j < nCount; j++)
					{
						// Each row's group comes from its own int_RewardGroupTID, as LoadData
						// reads it, not from the group section it sat in. Rows are therefore
						// regrouped by that field even if the file's sections disagree.
						Reward_BaseData pTempData = new Reward_BaseData();
						
						//파일에 저장되어 있는 데이터를 구조체에 저장
						pTempData.LoadData(reader);
						
						if(m_TemplateContainer.ContainsKey(pTempData.int_RewardGroupTID ) == true)
						{
							//테이블에서 읽은 데이터를 Template에 설정
							m_TemplateContainer[pTempData.int_RewardGroupTID ].Add(pTempData);
						}
						else
						{
							List<Reward_BaseData> pTempList = new List<Reward_BaseData>();
							pTempList.Add(pTempData);
							//테이블에서 읽은 데이터를 Template에 설정
							m_TemplateContainer.Add(pTempData.int_RewardGroupTID, pTempList);
						}
					}
				}
				// Closing the BinaryReader also closes the underlying stream, so the following
				// file.Close has nothing left to release.
				reader.Close();
			}
			file.Close();
		}
		
		return true;
	}
	
	/// <summary>
	/// FileMode.Create overwrites any existing file. The version 100000 is written first, though
	/// LoadTemplate ignores it.
	/// </summary>
	public void SaveTemplate(string FileName)
	{
		FileStream file =  File.Open(FileName, FileMode.Create);
		if (null != file)
		{
			BinaryWriter writer = new BinaryWriter(file);
			if (null != writer)
			{
				int iFileVersion = 100000;
				// 파일 버전 정보 저장
				writer.Write(iFileVersion);
				
				//테이블 개수 파일에 저장,
				int nCount = m_TemplateContainer.Count;
				// The group count written here is the outer loop bound that LoadTemplate reads
				// back as nTotalCount.
				writer.Write(nCount);
				
				//저장된 데이터를 순차적으로 파일에 저장
				foreach(KeyValuePair<int, List<Reward_BaseData> >  pair in m_TemplateContainer)
				{
					// Groups are written in the dictionary's enumeration order. Row order within a
					// group is kept, and each group's row count precedes its rows.
					List<Reward_BaseData> pList = pair.Value;
					
					//한테이블 row개수 파일에 저장,
					nCount = pList.Count;
					writer.Write(nCount);
					
					foreach( Reward_BaseData pData in pList )
					{
						// The bytes per row are whatever SaveData writes. LoadData must read back
						// exactly that layout, or every later row and count in the file is
						// misread.
						pData.SaveData(writer);	
					}
				}
				writer.Close();
			}
			file.Close();
		}
	}
}
