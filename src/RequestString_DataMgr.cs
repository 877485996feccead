/*
 * Loads the request string table into a dictionary keyed by int_Index, where each row carries a
 * RequestTID, NPC atlas and name text, a position value and a string. LoadTemplateFullLoad selects
 * the rows from SQLite through TemplateDataManager and saves a binary .gd copy, and LoadTemplate
 * reads that copy back. Several rows may share one RequestTID. The two query methods therefore
 * scan every entry rather than look one up by key. Either load must run before the queries return
 * anything.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System.Data;

/// <summary>
/// Request_String 데이터 컨트롤 스크립트.
/// 종류 : Singleton.
/// </summary>
public class RequestString_DataMgr : MonoBehaviour
{

public bool m_DebugMessage = false;
     
#region 테이블 컬럼 인덱스 정의   
/// <summary>
/// Values are positions in the SELECT list built by LoadTemplateFullLoad and passed to SetDBData.
/// </summary>
public enum eDBFIELD {
	eDBFIELD_int_Index = 0,
	eDBFIELD_int_RequestTID = 1,
	eDBFIELD_text_RequestNPCAtlasImg = 2,
	eDBFIELD_text_RequestNPCAtlasName = 3,
	eDBFIELD_text_RequestNPCName = 4,
	eDBFIELD_int_ShowNPCPosition = 5,
	eDBFIELD_text_String = 6,
}
#endregion

#region Singleton
	private static RequestString_DataMgr s_instance = null;
	/// <summary>
	/// Returns the cached component, else one found in the scene, else a newly created one.
	/// </summary>
	public static RequestString_DataMgr instance
	{
		get
		{
			if ( null == s_instance )
			{
				s_instance = GameObject.FindObjectOfType( typeof( RequestString_DataMgr ) ) as RequestString_DataMgr;
				if ( null == s_instance )
				{
					Debug.LogError("RequestString_DataMgr");
					GameObject NewDataGameObject = new GameObject();
					NewDataGameObject.name = "RequestString_DataMgr";
					s_instance =  NewDataGameObject.AddComponent( typeof( RequestString_DataMgr ) ) as RequestString_DataMgr;
				}
			}
	
			return s_instance;
		}
	}
	
	/// <summary>
	/// Keeps the first instance; a later component does not overwrite the cached reference.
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
		// Returns false when the template manager or its SQLite handler is absent, otherwise
		// leaves Request_String open for CloseDB.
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
		TemplateDataManager.instance.SQLITEHANDLER.OpenDB("Request_String", false);
		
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
		if (m_DebugMessage) Util.DebugLog("[OnApplicationQuit] RequestString_DataMgr");
		m_TemplateContainer.Clear();
		// Once nulled, the query methods' enumeration of the container would throw.
		m_TemplateContainer = null;
	}
#endregion

#region 데이터 관련 파일처리.

	// Dictionary 컨테이너.
	// 자료 구조.
	private Dictionary<int, RequestString_Data> m_TemplateContainer = new Dictionary<int, RequestString_Data>();
	// 자료 구하기.

	/// <summary>
	/// Request_String에서 DB 읽기(풀)
	/// </summary>
	public bool LoadTemplateFullLoad()
	{
		
		
		//파일 체크.
		string exportfile = Application.persistentDataPath + "/Export/Request_String";
		exportfile += ".db";
		// A missing exported file makes the method return false before any database work.
		if (!System.IO.File.Exists(exportfile))
			return false;
		
		
		//출력필드.
		string m_DBField = string.Empty;
		// Columns and their enum indices are appended in matching order; keep both in step when
		// the schema changes.
		List<int> m_DBFieldIndexList = new List<int>();
				
		m_DBField = " int_Index ";
		m_DBFieldIndexList.Add( (int)eDBFIELD.eDBFIELD_int_Index );
		m_DBField += ", int_RequestTID ";
		m_DBFieldIndexList.Add( (int)eDBFIELD.eDBFIELD_int_RequestTID );
		m_DBField += ", text_RequestNPCAtlasImg ";
		m_DBFieldIndexList.Add( (int)eDBFIELD.eDBFIELD_text_RequestNPCAtlasImg );
		m_DBField += ", text_RequestNPCAtlasName ";
		m_DBFieldIndexList.Add( (int)eDBFIELD.eDBFIELD_text_RequestNPCAtlasName );
		m_DBField += ", text_RequestNPCName ";
		m_DBFieldIndexList.Add( (int)eDBFIELD.eDBFIELD_text_RequestNPCName );
		m_DBField += ", int_ShowNPCPosition ";
		m_DBFieldIndexList.Add( (int)eDBFIELD.eDBFIELD_int_ShowNPCPosition );
		m_DBField += ", text_String ";
		m_DBFieldIndexList.Add( (int)eDBFIELD.eDBFIELD_text_String );
			
			
		if( OpenDB() )
		{
			IDataReader reader = TemplateDataManager.instance.ReadFullSelectTableToDataReader( "Request_String" , m_DBField);
			// A null reader or one with no columns closes the database and reports failure.
			if ( null == reader || reader.FieldCount <= 0)
			{
				CloseDB();
				return false;
			}
				
			RequestString_Data qData = null;
			while(reader.Read())
			{
				qData = new RequestString_Data();
				qData.SetDBData( reader , m_DBFieldIndexList);
				// Rows are keyed by int_Index, not RequestTID; a repeated index is logged and the
				// first row is kept.
				if (m_TemplateContainer.ContainsKey(qData.int_Index)) 
				{
					Debug.LogError("Find Overlap Key" + qData.int_Index.ToString());
					qData = null;
				}
				else
				{
					m_TemplateContainer.Add(qData.int_Index, qData);
				}
			}
			CloseDB();
		}
		else
		{
			return false;
		}
		
		
		// The binary copy is written only after a successful read, into a folder under the data
		// path named by the current date.
		string file = Application.dataPath + "/CustomAssetBundle/" + Util.GetCurrentDate();
		string dir = Util.MakeDiectory(    file );
		string savefile = dir + "Request_String.gd";		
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
			
		
		// The container is cleared only when the file exists, so a missing file leaves the loaded
		// rows intact.
		m_TemplateContainer.Clear();
		
		FileStream fs = File.OpenRead(FileName);
		if (fs!=null)
		{
			BinaryReader reader = new BinaryReader(fs);
			if (reader!=null)
			{					
				int tColumnVersion = 0;
				tColumnVersion = reader.ReadInt32();
				
				// The record count follows the int32 version, and each LoadData must read exactly
				// what SaveData wrote.
				int cnt = reader.ReadInt32();
				for(int i=0 ; i< cnt; i++)
				{
					RequestString_Data qData = new RequestString_Data();
					qData.LoadData(reader);
					
					if (!m_TemplateContainer.ContainsKey(qData.int_Index)) 
					{
						m_TemplateContainer.Add(qData.int_Index , qData);
					}
					else
					{
						Debug.LogError("Exist Same Key-->ID:" + qData.int_Index);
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
		// FileMode.Create replaces any existing file; the layout is int32 version, int32 count,
		// then the records.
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
				foreach(KeyValuePair<int , RequestString_Data>  _data in m_TemplateContainer)
				{
					RequestString_Data qData = (RequestString_Data)_data.Value;
					qData.SaveData(bw);
				}
				
				
				bw.Close();
			}
			file.Close();
		}
	}
	#endregion
	
	/// <summary>
	/// Scans every row and collects those with a matching RequestTID, in dictionary enumeration
	/// order; no match gives an empty list rather than null.
	/// </summary>
	public List<RequestString_Data> Get_RequestNPCList(int RequestTID)
	{
		List<RequestString_Data> Result = new List<RequestString_Data>();
		foreach( KeyValuePair<int , RequestString_Data>  _Data in m_TemplateContainer)
		{
			if(_Data.Value.int_RequestTID == RequestTID)
				Result.Add(_Data.Value);
		}
		return Result;
	}
	
	
	/// <summary>
	/// Same scan as Get_RequestNPCList, but it stops at the first match. For example, rows with
	/// RequestTIDs {3, 7, 7} and an argument of 7 return true after two rows.
	/// </summary>
	public bool Get_RequestNPC_Check( int RequestTID )
	{
		bool Result = false;
		foreach( KeyValuePair<int , RequestString_Data>  _Data in m_TemplateContainer)
		{
			if( _Data.Value.int_RequestTID == RequestTID)
			{
				Result = true;
				break;
			}				
		}
		return Result;
	}
}
