/*
 * Loads the quest template table into a dictionary keyed by QuestTID and tracks the signed-in
 * player's quest state against it. Templates come from one of two paths. LoadTemplateFullLoad
 * selects rows from the SQLite table through TemplateDataManager and then writes them to a binary
 * .gd file. LoadTemplate reads such a file back. Set_MyQuestList, Set_QuestUpdate, Set_QuestNew
 * and Get_NewType look TIDs up in the template dictionary, so templates must be loaded before any
 * of them run. New and completed quests collect in pending containers until the NPC UI drains them
 * through Get_NewQuestList, Get_CompleteQuestList or NewCheck. ResetData empties all player state
 * but leaves the templates in place.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System.Data;

/// <summary>
/// Temple_Quest_Base 데이터 컨트롤 스크립트.
/// 종류 : Singleton.
/// </summary>
public class Quest_BaseDataManager : MonoBehaviour
{

public bool m_DebugMessage = false;
/// <summary>
/// Set only through Set_FirstLogin and cleared by ResetData; it holds whatever the caller last
/// passed.
/// </summary>
private bool m_FirstLoginCheck = false;
private bool m_NewFriendListCheck = false;

     
#region 테이블 컬럼 인덱스 정의   
/// <summary>
/// Each value is a column's position in the SELECT list that LoadTemplateFullLoad builds, and the
/// list is handed to SetDBData together with the reader.
/// </summary>
public enum eDBFIELD {
	eDBFIELD_int_QuestTID = 0,
	eDBFIELD_int_QuestUIType = 1,
	eDBFIELD_int_QuestKind = 2,
	eDBFIELD_int_NextQuestTID01 = 3,
	eDBFIELD_int_NextQuestTID02 = 4,
	eDBFIELD_int_NextQuestTID03 = 5,
	eDBFIELD_text_QuestTitle = 6,
	eDBFIELD_int_QuestType = 7,
	eDBFIELD_int_ItemGrade = 8,
	eDBFIELD_int_MobKind = 9,
	eDBFIELD_int_QuestStageTID = 10,
	eDBFIELD_int_StageGroupTID = 11,
	eDBFIELD_int_TaskTID = 12,
	eDBFIELD_int_TaskCount = 13,
	eDBFIELD_int_RewardItemTID = 14,
	eDBFIELD_int_RewardItemTIDCount = 15,
	eDBFIELD_int_RewardEXPCount = 16,
	eDBFIELD_text_QuestIconAtlas = 17,
	eDBFIELD_text_SubIconAtlas = 18,
	eDBFIELD_text_SuccessIconAtlas = 19,
	eDBFIELD_text_QuestGiveAtlas = 20,
	eDBFIELD_text_QuestRewardAtlas = 21,
	eDBFIELD_int_RequestTID = 22,
}
#endregion

#region Singleton
	private static Quest_BaseDataManager s_instance = null;
	/// <summary>
	/// Returns the cached component, or else the first one found in the scene, or else a new
	/// GameObject carrying one, so the getter does not return null.
	/// </summary>
	public static Quest_BaseDataManager instance
	{
		get
		{
			if ( null == s_instance )
			{
				s_instance = GameObject.FindObjectOfType( typeof( Quest_BaseDataManager ) ) as Quest_BaseDataManager;
				if ( null == s_instance )
				{
					Debug.LogError("Quest_BaseDataManager");
					GameObject NewDataGameObject = new GameObject();
					NewDataGameObject.name = "Quest_BaseDataManager";
					s_instance =  NewDataGameObject.AddComponent( typeof( Quest_BaseDataManager ) ) as Quest_BaseDataManager;
				}
			}
	
			return s_instance;
		}
	}
	
	/// <summary>
	/// Only an empty slot is filled, so a component created after the first one does not replace
	/// the cached instance.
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
		// Returns false when the template manager or its SQLite handler is absent; on success the
		// Quest_Base database is open until CloseDB.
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
		// The directory is set before opening, so the database name is looked up under it.
		TemplateDataManager.instance.SQLITEHANDLER.SetDir("Design");
		TemplateDataManager.instance.SQLITEHANDLER.OpenDB("Quest_Base", false);
		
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
		if (m_DebugMessage) Util.DebugLog("[OnApplicationQuit] Quest_BaseDataManager");
		// The container is set to null here, so template lookups made after quit would throw
		// instead of returning data.
		m_TemplateContainer.Clear();
		m_TemplateContainer = null;
	}
#endregion

#region 데이터 관련 파일처리.

	// Dictionary 컨테이너.
	// 자료 구조.
	// 자료 구하기.
	private Dictionary<int, Quest_BaseData> m_TemplateContainer = new Dictionary<int, Quest_BaseData>();
	private Dictionary<int, TQuest> m_TQuestContainer  = new Dictionary<int, TQuest>(); //Quest Item Key Container
	private Dictionary<int, TQuest> m_NewContainer = new Dictionary<int, TQuest>();	//New Quest Npc Controll List
	private Dictionary<int, Quest_BaseData> m_CompleteContainer = new Dictionary<int, Quest_BaseData>();	//Complete List	
	/// <summary>
	/// Key and value are both the TID, so it works as a set that Get_CompleteCheck queries.
	/// </summary>
	private Dictionary<int, int> m_CompleteStateList = new Dictionary<int, int>();	// Temple ID Container
	/// <summary>
	/// Template rows for the player's quests, with running quests added before completed ones;
	/// Get_MyQuestTypeList filters it.
	/// </summary>
	private List<Quest_BaseData> m_Quest_BaseDataList = new List<Quest_BaseData>();
	/// <summary>
	/// Template rows for new quests, waiting to be drained by Get_NewQuestList.
	/// </summary>
	private List<Quest_BaseData> m_NewPopupList = new List<Quest_BaseData>();
	private List<int> m_EndQuestList = new List<int>();

/// <summary>
	/// Temple_Quest_Base에서 DB 읽기(풀)
	/// </summary>
	public bool LoadTemplateFullLoad()
	{
		
		
		//파일 체크.
		string exportfile = Application.persistentDataPath + "/Export/Quest_Base";
		exportfile += ".db";
		// Without the exported file the method returns false before the database is opened.
		if (!System.IO.File.Exists(exportfile))
			return false;
		
		
		//출력필드.
		string m_DBField = string.Empty;
		// The column string and this index list grow in the same order, so a new column must be
		// added to both at the same point.
		List<int> m_DBFieldIndexList = new List<int>();
				
		m_DBField = " int_QuestTID ";
		m_DBFieldIndexList.Add( (int)eDBFIELD.eDBFIELD_int_QuestTID );
		m_DBField += ", int_QuestUIType ";
		m_DBFieldIndexList.Add( (int)eDBFIELD.eDBFIELD_int_QuestUIType );
		m_DBField += ", int_QuestKind ";
		m_DBFieldIndexList.Add( (int)eDBFIELD.eDBFIELD_int_QuestKind );
		m_DBField += ", int_NextQuestTID01 ";
		m_DBFieldIndexList.Add( (int)eDBFIELD.eDBFIELD_int_NextQuestTID01 );
		m_DBField += ", int_NextQuestTID02 ";
		m_DBFieldIndexList.Add( (int)eDBFIELD.eDBFIELD_int_NextQuestTID02 );
		m_DBField += ", int_NextQuestTID03 ";
		m_DBFieldIndexList.Add( (int)eDBFIELD.eDBFIELD_int_NextQuestTID03 );
		m_DBField += ", text_QuestTitle ";
		m_DBFieldIndexList.Add( (int)eDBFIELD.eDBFIELD_text_QuestTitle );
		m_DBField += ", int_QuestType ";
		m_DBFieldIndexList.Add( (int)eDBFIELD.eDBFIELD_int_QuestType );
		m_DBField += ", int_ItemGrade ";
		m_DBFieldIndexList.Add( (int)eDBFIELD.eDBFIELD_int_ItemGrade );
		m_DBField += ", int_MobKind ";
		m_DBFieldIndexList.Add( (int)eDBFIELD.eDBFIELD_int_MobKind );
		m_DBField += ", int_QuestStageTID ";
		m_DBFieldIndexList.Add( (int)eDBFIELD.eDBFIELD_int_QuestStageTID );
		m_DBField += ", int_StageGroupTID ";
		m_DBFieldIndexList.Add( (int)eDBFIELD.eDBFIELD_int_StageGroupTID );
		m_DBField += ", int_TaskTID ";
		m_DBFieldIndexList.Add( (int)eDBFIELD.eDBFIELD_int_TaskTID );
		m_DBField += ", int_TaskCount ";
		m_DBFieldIndexList.Add( (int)eDBFIELD.eDBFIELD_int_TaskCount );
		m_DBField += ", int_RewardItemTID ";
		m_DBFieldIndexList.Add( (int)eDBFIELD.eDBFIELD_int_RewardItemTID );
		m_DBField += ", int_RewardItemTIDCount ";
		m_DBFieldIndexList.Add( (int)eDBFIELD.eDBFIELD_int_RewardItemTIDCount );
		m_DBField += ", int_RewardEXPCount ";
		m_DBFieldIndexList.Add( (int)eDBFIELD.eDBFIELD_int_RewardEXPCount );
		m_DBField += ", text_QuestIconAtlas ";
		m_DBFieldIndexList.Add( (int)eDBFIELD.eDBFIELD_text_QuestIconAtlas );
		m_DBField += ", text_SubIconAtlas ";
		m_DBFieldIndexList.Add( (int)eDBFIELD.eDBFIELD_text_SubIconAtlas );
		m_DBField += ", text_SuccessIconAtlas ";
		m_DBFieldIndexList.Add( (int)eDBFIELD.eDBFIELD_text_SuccessIconAtlas );
		m_DBField += ", text_QuestGiveAtlas ";
		m_DBFieldIndexList.Add( (int)eDBFIELD.eDBFIELD_text_QuestGiveAtlas );
		m_DBField += ", text_QuestRewardAtlas ";
		m_DBFieldIndexList.Add( (int)eDBFIELD.eDBFIELD_text_QuestRewardAtlas );
		m_DBField += ", int_RequestTID ";
		m_DBFieldIndexList.Add( (int)eDBFIELD.eDBFIELD_int_RequestTID );
			
			
		if( OpenDB() )
		{
			IDataReader reader = TemplateDataManager.instance.ReadFullSelectTableToDataReader( "Quest_Base" , m_DBField);
			// A null reader or one with no columns closes the database and reports failure;
			// nothing already in the container is removed.
			if ( null == reader || reader.FieldCount <= 0)
			{
				CloseDB();
				return false;
			}
				
			Quest_BaseData qData = null;
			while(reader.Read())
			{
				qData = new Quest_BaseData();
				qData.SetDBData( reader , m_DBFieldIndexList);
				// Duplicate TIDs are logged and dropped, so the first row read for a TID is kept.
				if (m_TemplateContainer.ContainsKey(qData.int_QuestTID)) 
				{
					Debug.LogError("Find Overlap Key" + qData.int_QuestTID.ToString());
					qData = null;
				}
				else
				{
					// The container is not cleared first, so a second full load keeps the earlier
					// rows and logs every reloaded TID as a duplicate.
					m_TemplateContainer.Add(qData.int_QuestTID, qData);
				}
			}
			CloseDB();
		}
		else
		{
			return false;
		}
		
		
		// The .gd file is written only after a successful read, into a folder under the project's
		// data path named by the current date.
		string file = Application.dataPath + "/CustomAssetBundle/" + Util.GetCurrentDate();
		string dir = Util.MakeDiectory(    file );
		string savefile = dir + "Quest_Base.gd";		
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
			
		
		// The container is emptied only after the file is found, so a missing file leaves the
		// current templates untouched and returns false.
		m_TemplateContainer.Clear();
		
		FileStream fs = File.OpenRead(FileName);
		if (fs!=null)
		{
			BinaryReader reader = new BinaryReader(fs);
			if (reader!=null)
			{					
				int tColumnVersion = 0;
				tColumnVersion = reader.ReadInt32();
				
				// The record count follows the leading int32 that SaveTemplate writes; LoadData
				// must read fields in the same order SaveData writes them.
				int cnt = reader.ReadInt32();
				for(int i=0 ; i< cnt; i++)
				{
					Quest_BaseData qData = new Quest_BaseData();
					qData.LoadData(reader);
					
					// As in the full load, the first record for a TID wins and later ones are only
					// logged.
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
		// FileMode.Create truncates an existing file, so every save replaces the whole file.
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
				// Records are written in dictionary enumeration order after the int32 version and
				// the int32 count.
				foreach(KeyValuePair<int , Quest_BaseData>  _data in m_TemplateContainer)
				{
					Quest_BaseData qData = (Quest_BaseData)_data.Value;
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
	/// My Quest Data Save
	/// </summary>
	public void Set_MyQuestList( List<int> Complete , List<TQuest> Running)
	{
		//진행중
		foreach( TQuest _UserQuestData in Running)
		{
			// Dictionary.Add throws on a TID that is already present, so Clear_MyfQuestList or
			// ResetData must run before the list is set a second time.
			m_TQuestContainer.Add(_UserQuestData.m_nQuestTID , _UserQuestData);
			if (m_TemplateContainer.ContainsKey(_UserQuestData.m_nQuestTID)) 
				m_Quest_BaseDataList.Add(m_TemplateContainer[_UserQuestData.m_nQuestTID]);
		}
		//완료
		
		foreach(int _QuestTID in Complete)
		{
			// A completed TID is recorded even when it has no template row; only the template list
			// skips it.
			m_CompleteStateList.Add(_QuestTID , _QuestTID);
			if (m_TemplateContainer.ContainsKey(_QuestTID))
				 m_Quest_BaseDataList.Add(m_TemplateContainer[_QuestTID]);
		}
	}
	
	public bool Get_CompleteCheck( int QuestTID )
	{
		bool CompleteCheck = false;
		if(m_CompleteStateList.ContainsKey( QuestTID))
		{
			CompleteCheck = true;
		}
		return CompleteCheck;
	}	
	
	public void Clear_MyfQuestList()
	{
		m_Quest_BaseDataList.Clear();
		m_TQuestContainer.Clear();
		m_CompleteStateList.Clear();
	}

	/// <summary>
	/// UI 타입별 내 퀘스트 리스트
	/// </summary>
	public List<Quest_BaseData> Get_MyQuestTypeList( int QuestType)
	{
		// Returns a new list of templates whose UI type matches, for example every entry with
		// int_QuestUIType 1 when QuestType is 1.
		List<Quest_BaseData> Result = new List<Quest_BaseData>();
		foreach( Quest_BaseData _Data in m_Quest_BaseDataList)
		{
			if( _Data.int_QuestUIType == QuestType)
			{	
				Result.Add(_Data);
			}
		}
		return Result;
	}
	
	public TQuest Get_TQuest(int QuestTID)
	{
		// The indexer throws KeyNotFoundException for a TID that Set_MyQuestList did not register
		// as running.
		return m_TQuestContainer[QuestTID];
	}
	
	public bool Set_QuestUpdate( List<TQuest> UpdatetList)
	{
		// Becomes true once at least one state-2 quest with a template row has been moved to the
		// complete container. For example, updates {10: state 1, 11: state 2} return true and
		// queue 11.
		bool Check = false;
		foreach( TQuest _UserQuestData in UpdatetList)
		{
			if( _UserQuestData.m_cQuestState == 2)
			{
				Util.DebugLog("[Quest Complete] :: " + _UserQuestData.m_nQuestTID);
				// A completed TID missing from the template table is logged and skipped.
				// Set_QuestComplete also throws if the same TID is already in m_CompleteContainer.
				if (m_TemplateContainer.ContainsKey(_UserQuestData.m_nQuestTID))
				{
					Check = true;
					Set_QuestComplete( m_TemplateContainer[_UserQuestData.m_nQuestTID] );
				}
				else
					Util.DebugLog("Not Found Key :: " + _UserQuestData.m_nQuestTID);
			}
		}
		return Check;
	}

	public void Set_QuestNew( List<TQuest> NewtList)
	{
		foreach( TQuest _UserQuestData in NewtList)
		{
			// Quests without a template row are logged and left out of both containers.
			if (m_TemplateContainer.ContainsKey(_UserQuestData.m_nQuestTID))
			{
				m_NewPopupList.Add(m_TemplateContainer[_UserQuestData.m_nQuestTID]);
				// The popup list is appended before this Add, so a repeated TID throws after its
				// popup entry has already been added.
				m_NewContainer.Add(_UserQuestData.m_nQuestTID , _UserQuestData);
			}
			else
			{
				Util.DebugLog("Not Found Key :: " + _UserQuestData.m_nQuestTID);
			}
		}
	}
	
	public List<TQuest> Get_QuestNew()
	{
		List<TQuest> Result = new List<TQuest>();
		// Returns a copy of the pending values and removes nothing; NewCheck is what removes
		// entries.
		foreach( KeyValuePair<int  , TQuest> _UserQuestData in m_NewContainer)
		{
			Result.Add(_UserQuestData.Value);
		}
		return Result;
	}

	public void Set_QuestComplete( Quest_BaseData CompleteList)
	{
		m_CompleteContainer.Add(CompleteList.int_QuestTID , CompleteList);
	}
	
	
	
	/// <summary>
	/// QuestTID 내림차순 정렬
	/// </summary>
	public static int SortByQuestTID(TQuest a, TQuest b)
    {
        // With a.TID 5 and b.TID 3 it returns -1, so 5 sorts ahead of 3.
        if (a.m_nQuestTID < b.m_nQuestTID)
        	return 1;
		else if (a.m_nQuestTID == b.m_nQuestTID)
			return 0;
		
		return -1;
    }
	
	
	//Event관련 함수 처리   
	/// <summary>
	/// Quest_BaseData로 UI타입 리턴
	/// </summary>
	public int Get_NewType(int QuestTID)
	{
		// The indexer throws for a TID that is not in the template table.
		return m_TemplateContainer[QuestTID].int_QuestUIType;
	}
	
	/// <summary>
	/// 엔드 날짜에 퀘스트 지우기.
	/// </summary>
	public void Delete_QuestData(int QuestTID)
	{
		// Only records the TID in m_EndQuestList and logs it; no other container is changed.
		m_EndQuestList.Add(QuestTID);
		Util.DebugLog("Quest :: " + QuestTID + " is End Becouse Day");
	}
	
	/// <summary>
	///NPC에서 버튼 이벤트탈때, 퀘스트 리스트가 있는지 확인.
	///ContainsKey , bool값을 갖는다.
	/// </summary>
	public bool NewCheck(int QuestTID)
	{
		bool NewCheck = false;
		if(m_NewContainer.ContainsKey( QuestTID ))
		{
			NewCheck = true;
			// The TID is removed on its first successful check, so a second call for the same
			// quest returns false.
			m_NewContainer.Remove(QuestTID);
		}
		return NewCheck;
	}
	
	/// <summary>
	/// DataManger에 저장된 Quest Count를 리턴.
	/// 1개라도 있으면 New카운트를 Active 해준다.
	/// </summary>
	public bool Get_NewQuestListCheck()
	{
		bool NewQuestListCheck = false;
		if(m_NewContainer.Count > 0)
		{
			NewQuestListCheck = true;
		}
		return NewQuestListCheck;
	}
	
	/// <summary>
	/// DataManger에 저장된 Quest Count를 리턴.
	/// 1개라도 있으면 New카운트를 Active 해준다.
	/// </summary>
	public bool Get_CompleteQuestListCheck()
	{
		bool CompleteQuestListCheck = false;
		// Stays true until Get_CompleteQuestList drains the container.
		if(m_CompleteContainer.Count > 0)
		{
			CompleteQuestListCheck = true;
		}
		return CompleteQuestListCheck;
	}
	
	/// <summary>
	/// DataManger에 저장된 Quest 리스트를 리턴.
	/// NPC UI New 카운트 오브젝트에 전달.
	/// </summary>
	public List<Quest_BaseData> Get_CompleteQuestList()
	{
		List<Quest_BaseData> CompleteList = new List<Quest_BaseData>();		
		foreach( KeyValuePair<int , Quest_BaseData>  _Data in m_CompleteContainer)
		{
			CompleteList.Add(_Data.Value);
		}
		// The complete container is emptied after it is copied, so each completion is returned
		// once and a second call returns an empty list.
		m_CompleteContainer.Clear();
		return CompleteList;
	}
	
	/// <summary>
	/// DataManger에 저장된 Quest 리스트를 리턴.
	/// NPC UI New 카운트 오브젝트에 전달.
	/// </summary>
	public List<Quest_BaseData> Get_NewQuestList()
	{
		List<Quest_BaseData> NewList = new List<Quest_BaseData>();
		
		foreach( Quest_BaseData _Data in m_NewPopupList)
		{
			NewList.Add(_Data);
		}
		// Only the popup list is drained; m_NewContainer keeps its entries until NewCheck removes
		// them.
		m_NewPopupList.Clear();
		return NewList;
	}
	
	/// <summary>
	/// 로그인 시 퀘스트 리스트가 오는지 확인.
	/// </summary>
	public void Set_FirstLogin(bool Check)
	{
		m_FirstLoginCheck = Check;
	}

	/// <summary>
	/// Return Login Quest
	/// </summary>
	public bool Get_FirstLogin()
	{
		return m_FirstLoginCheck;
	}
	
	public bool NewFriendListCheck
	{
		get { return m_NewFriendListCheck; }
		set { m_NewFriendListCheck = value; }
	}	
	
	
	public Quest_BaseData Test()
	{
		return m_TemplateContainer[20000];
	}
	

		
	
	public void ResetData()
	{
		// Clears every player container and the first-login flag; the templates and
		// NewFriendListCheck keep their values.
		Set_FirstLogin(false);
	
		m_TQuestContainer.Clear();		//Quest Item Key Container
		m_NewContainer.Clear();			//New Quest Npc Controll List 
		m_CompleteContainer.Clear();	//Complete List	
		m_CompleteStateList.Clear();	// Temple ID Container
		m_Quest_BaseDataList.Clear();
		m_NewPopupList.Clear();
		m_EndQuestList.Clear();
	
	}	
#endregion
}
