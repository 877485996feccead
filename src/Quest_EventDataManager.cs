/*
 * Loads the quest event table, keyed by QuestTID, which holds give start and end day text and
 * start and end strings for each quest. LoadTemplateFullLoad reads the rows from SQLite through
 * TemplateDataManager and writes them to a binary .gd file, and LoadTemplate reads such a file
 * back. Both fill the same dictionary. Get_EventDay reads an entry's end day text from it, so one
 * of the loads must have run first.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System.Data;

/// <summary>
/// Quest_Event 데이터 컨트롤 스크립트.
/// 종류 : Singleton.
/// </summary>
public class Quest_EventDataManager : MonoBehaviour
{

public bool m_DebugMessage = false;
     
#region 테이블 컬럼 인덱스 정의   
/// <summary>
/// Values are column positions in the SELECT list, handed to SetDBData together with the reader.
/// </summary>
public enum eDBFIELD {
	eDBFIELD_int_QuestTID = 0,
	eDBFIELD_text_QuestGiveStartDay = 1,
	eDBFIELD_text_QuestGiveEndDay = 2,
	eDBFIELD_text_StartQuestString = 3,
	eDBFIELD_text_EndQuestString = 4,
}
#endregion

#region Singleton
	private static Quest_EventDataManager s_instance = null;
	/// <summary>
	/// Finds or creates the component on first use, so callers always receive an instance.
	/// </summary>
	public static Quest_EventDataManager instance
	{
		get
		{
			if ( null == s_instance )
			{
				s_instance = GameObject.FindObjectOfType( typeof( Quest_EventDataManager ) ) as Quest_EventDataManager;
				if ( null == s_instance )
				{
					Debug.LogError("Quest_EventDataManager");
					GameObject NewDataGameObject = new GameObject();
					NewDataGameObject.name = "Quest_EventDataManager";
					s_instance =  NewDataGameObject.AddComponent( typeof( Quest_EventDataManager ) ) as Quest_EventDataManager;
				}
			}
	
			return s_instance;
		}
	}
	
	/// <summary>
	/// A second component does not replace an instance that is already cached.
	/// </summary>
	void Awake()
	{
		if ( null == s_instance )
		{
			s_instance = this;
		}
	}
#endregion

#region DB 컨트롤 함수.
	/// <summary>
	/// TemplateDataManager에서 DB 읽기.
	/// </summary>
	public bool OpenDB()
	{
		// Fails when the template manager or its SQLite handler is missing; otherwise the
		// Quest_Event database stays open until CloseDB.
		if (null == TemplateDataManager.instance)
		{
			if (m_DebugMessage) Util.DebugLog("TemplateDataManager.instance.SQLITEHANDLER == null");
			return false;
		}
		if (null == TemplateDataManager.instance.SQLITEHANDLER)
		{
			if (m_DebugMessage) Util.DebugLog("TemplateDataManager.instance.SQLITEHANDLER == null");
			return false;
		}		
		TemplateDataManager.instance.SQLITEHANDLER.SetDir("Design");
		TemplateDataManager.instance.SQLITEHANDLER.OpenDB("Quest_Event", false);
		
		return true;
	}
	
	/// <summary>
	/// DB 닫기
	/// </summary>
	public void CloseDB()
	{			
		if (null == TemplateDataManager.instance) return;
		TemplateDataManager.instance.SQLITEHANDLER.CloseDB();
	}
	
	/// <summary>
	/// 어플리케이션 종료
	/// </summary>
	void OnApplicationQuit()
	{		
		if (m_DebugMessage) Util.DebugLog("[OnApplicationQuit] Quest_EventDataManager");
		m_TemplateContainer.Clear();
		// After quit the container is null, so Get_EventDay would then throw.
		m_TemplateContainer = null;
	}
#endregion

#region 데이터 관련 파일처리.

	// Dictionary 컨테이너.
	// 자료 구조.
	private Dictionary<int, Quest_EventData> m_TemplateContainer = new Dictionary<int, Quest_EventData>();
	// 자료 구하기.

	/// <summary>
	/// Quest_Event에서 DB 읽기(풀)
	/// </summary>
	public bool LoadTemplateFullLoad()
	{
		
		
		//파일 체크.
		string exportfile = Application.persistentDataPath + "/Export/Quest_Event";
		exportfile += ".db";
		// Returns false before the database is opened when the exported file does not exist.
		if (!System.IO.File.Exists(exportfile))
			return false;
		
		
		//출력필드.
		string m_DBField = string.Empty;
		// The column string and index list must stay in step; adding a column means appending to
		// both in the same order.
		List<int> m_DBFieldIndexList = new List<int>();
				
		m_DBField = " int_QuestTID ";
		m_DBFieldIndexList.Add( (int)eDBFIELD.eDBFIELD_int_QuestTID );
		m_DBField += ", text_QuestGiveStartDay ";
		m_DBFieldIndexList.Add( (int)eDBFIELD.eDBFIELD_text_QuestGiveStartDay );
		m_DBField += ", text_QuestGiveEndDay ";
		m_DBFieldIndexList.Add( (int)eDBFIELD.eDBFIELD_text_QuestGiveEndDay );
		m_DBField += ", text_StartQuestString ";
		m_DBFieldIndexList.Add( (int)eDBFIELD.eDBFIELD_text_StartQuestString );
		m_DBField += ", text_EndQuestString ";
		m_DBFieldIndexList.Add( (int)eDBFIELD.eDBFIELD_text_EndQuestString );
			
			
		if( OpenDB() )
		{
			IDataReader reader = TemplateDataManager.instance.ReadFullSelectTableToDataReader( "Quest_Event" , m_DBField);
			// A null reader or one with no columns closes the database and returns false.
			if ( null == reader || reader.FieldCount <= 0)
			{
				CloseDB();
				return false;
			}
				
			Quest_EventData qData = null;
			while(reader.Read())
			{
				qData = new Quest_EventData();
				qData.SetDBData( reader , m_DBFieldIndexList);
				// The first row for a TID is kept and later duplicates are logged and dropped;
				// earlier contents are not cleared first.
				if (m_TemplateContainer.ContainsKey(qData.int_QuestTID)) 
				{
					Debug.LogError("Find Overlap Key" + qData.int_QuestTID.ToString());
					qData = null;
				}
				else
				{
					m_TemplateContainer.Add(qData.int_QuestTID, qData);
				}
			}
			CloseDB();
		}
		else
		{
			return false;
		}
		
		
		// The binary copy is saved only after a successful read, to a folder under the project's
		// data path named by the current date.
		string file = Application.dataPath + "/CustomAssetBundle/" + Util.GetCurrentDate();
		string dir = Util.MakeDiectory(    file );
		string savefile = dir + "Quest_Event.gd";		
		Debug.LogError(savefile);
		SaveTemplate( savefile );
		
		
		return true;
	}
	
	/// <summary>
	/// File Data Load
	/// </summary>
	public bool LoadTemplate(string FileName)
	{
		if (!File.Exists(FileName)) 
		{
			return false;
		}
			
		
		// The container is cleared only once the file exists, so a missing file keeps the current
		// data.
		m_TemplateContainer.Clear();
		
		FileStream fs = File.OpenRead(FileName);
		if (fs!=null)
		{
			BinaryReader reader = new BinaryReader(fs);
			if (reader!=null)
			{					
				int tColumnVersion = 0;
				tColumnVersion = reader.ReadInt32();
				
				// The count follows the leading int32 version; LoadData has to consume exactly
				// what SaveData wrote for each record.
				int cnt = reader.ReadInt32();
				for(int i=0 ; i< cnt; i++)
				{
					Quest_EventData qData = new Quest_EventData();
					qData.LoadData(reader);
					
					if (!m_TemplateContainer.ContainsKey(qData.int_QuestTID)) 
					{
						m_TemplateContainer.Add(qData.int_QuestTID , qData);
					}
					else
					{
						Debug.LogError("Exist Same Key-->ID:" + qData.int_QuestTID);
					}
				}
				reader.Close();
			}
			fs.Close();
		}
		
		return true;
	}
	
	/// <summary>
	/// save data to a file
	/// </summary>
	public void SaveTemplate(string FileName)
	{
		// FileMode.Create overwrites any existing file with an int32 version, an int32 count and
		// then each record.
		FileStream file = System.IO.File.Open(FileName, FileMode.Create);
		if (file != null )
		{		
			BinaryWriter bw = new BinaryWriter(file);
			if (bw != null) 
			{					
				int _ColumnVersion = 100000;//컬럼버전.
				bw.Write(_ColumnVersion);
				
				int cnt = m_TemplateContainer.Count;
				bw.Write(cnt);
				foreach(KeyValuePair<int , Quest_EventData>  _data in m_TemplateContainer)
				{
					Quest_EventData qData = (Quest_EventData)_data.Value;
					qData.SaveData(bw);
				}
				
				
				bw.Close();
			}
			file.Close();
		}
	}
	#endregion
	
#region 기타 함수 처리   
	
	/// <summary>
	/// The indexer throws KeyNotFoundException when the QuestTID has no event row; the end day is
	/// returned as stored text.
	/// </summary>
	public string Get_EventDay(int QuestTID)
	{
		return m_TemplateContainer[QuestTID].text_QuestGiveEndDay;
	}
	#endregion
}
