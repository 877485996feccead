/*
 * Keeps tutorial "ready" records keyed by int_TemplateTID behind a scene singleton. The dictionary
 * is filled either from the Tutorial_Ready SQLite table or from a binary .gd file.
 * LoadTemplateFullLoad reads the enum's columns through TemplateDataManager's shared handler and
 * adds each row whose TID is new. It then exports the whole dictionary with SaveTemplate.
 * LoadTemplate rebuilds the dictionary from such a file. Callers then look records up with
 * FindTemplateData or take the dictionary from GetTemplateData.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Data;
using System.IO;

public class Tutorial_ReadyDataManager : MonoBehaviour
{
	/// <summary>
	/// Member names serve as column names in the query and member values as ColList entries, so
	/// spelling and order must match the table.
	/// </summary>
	public enum eDBFIELD
	{
		int_TemplateTID = 0,
	int_SectionType  		,
	int_SelectButtonType  		,
	int_OpenWindow  		,
	int_ActionCommand  		,
	int_ActionCommandCount  		,
	int_NeedItem_01  		,
	int_NeedItem_02  		,
	int_NeedItem_03  		,
	int_NextTemplateTID  		,
	} 

	public bool m_DebugMessage = false;

    /// <summary>
    /// Maps a TID to its record; keys are unique and the first record seen for a TID is the one
    /// kept. The field is set to null on application quit.
    /// </summary>
    Dictionary< int, Tutorial_ReadyData > m_TemplateContainer = new Dictionary< int, Tutorial_ReadyData >();

	// Singleton pattern
	static Tutorial_ReadyDataManager s_instance = null;
	/// <summary>
	/// Returns the cached instance, else one found in the scene, else logs the type name and
	/// creates a GameObject of that name with this component.
	/// </summary>
	public static Tutorial_ReadyDataManager instance
	{
		get
		{
			if(null == s_instance)//typeof() : to have a System.Type object representing a particular type.
			{
                s_instance = GameObject.FindObjectOfType(typeof(Tutorial_ReadyDataManager)) as Tutorial_ReadyDataManager;
                if (null == s_instance)
                {
                    Debug.LogError(typeof(Tutorial_ReadyDataManager).ToString());
                    s_instance = new GameObject { name = typeof(Tutorial_ReadyDataManager).ToString() }.AddComponent(typeof(Tutorial_ReadyDataManager)) as Tutorial_ReadyDataManager;
                }
			}
			return s_instance;
		}
	}
	
	/// <summary>
	/// The first instance to wake takes the static slot; later duplicates do not replace it.
	/// </summary>
	void Awake()
	{
		if(null == s_instance)
		{
			s_instance = this;
		}
	}

	/// <summary>
	/// False only when TemplateDataManager or its handler is missing; the result of the handler's
	/// OpenDB on the Tutorial_Ready file is not checked.
	/// </summary>
	public bool OpenDB()
	{
		if ( TemplateDataManager.instance == null )
		{
			Debug.LogError("TemplateDataManager.instance.SQLITEHANDLER == null" );
			return false;
		}
		if ( TemplateDataManager.instance.SQLITEHANDLER == null)
		{
			Debug.LogError("TemplateDataManager.instance.SQLITEHANDLER == null" );
			return false;
		}

		TemplateDataManager.instance.SQLITEHANDLER.SetDir("Design");	
		TemplateDataManager.instance.SQLITEHANDLER.OpenDB("Tutorial_Ready" , false);

		return true;
	}

	public void CloseDB()
	{
		if ( TemplateDataManager.instance == null )
		{
			return;
		}
		TemplateDataManager.instance.SQLITEHANDLER.CloseDB();
	}

	/// <summary>
	/// The container is left null, so Release tests for null before clearing.
	/// </summary>
	void OnApplicationQuit()
	{
		if(m_DebugMessage == true)
		{
			Util.DebugLog("[OnApplicationQuit] Tutorial_ReadyDataManager");
		}
	
		s_instance = null;
		m_TemplateContainer.Clear();
		m_TemplateContainer = null;
	}
	
	// Use this for initialization
	void Start ()
	{
	
	}

	/// <summary>
	/// Empties the dictionary but keeps the same object, so a reference obtained from
	/// GetTemplateData sees it empty.
	/// </summary>
	public void Release()
	{
		if( m_TemplateContainer != null )
		{
			m_TemplateContainer.Clear();
		}
	}

	/// <summary>
	/// Does not clear first, so rows are added to whatever is already loaded. A TID that is already
	/// present causes that database row to be dropped.
	/// </summary>
	public bool LoadTemplateFullLoad()
	{
		// DB 파일의 완전 경로
		string strDBFullPath =  Application.persistentDataPath + "/Export/" + "Tutorial_Ready";
		
		strDBFullPath += ".db";
		
		if( File.Exists(strDBFullPath) == false )
		{
			return false;
		}

		string strQuery = string.Empty;
		List<int> ColList = new List<int>();
		
		// Traced, the query reads " int_TemplateTID , int_SectionType , ... , int_NextTemplateTID
		// " with ten names, and ColList becomes {0, 1, ..., 9} in the same order.
		strQuery = " " + eDBFIELD.int_TemplateTID.ToString() + " "; 
		ColList.Add((int)eDBFIELD.int_TemplateTID);
		strQuery = strQuery + ", " + eDBFIELD.int_SectionType.ToString() + " "; 
		ColList.Add((int)eDBFIELD.int_SectionType);
		strQuery = strQuery + ", " + eDBFIELD.int_SelectButtonType.ToString() + " "; 
		ColList.Add((int)eDBFIELD.int_SelectButtonType);
		strQuery = strQuery + ", " + eDBFIELD.int_OpenWindow.ToString() + " "; 
		ColList.Add((int)eDBFIELD.int_OpenWindow);
		strQuery = strQuery + ", " + eDBFIELD.int_ActionCommand.ToString() + " "; 
		ColList.Add((int)eDBFIELD.int_ActionCommand);
		strQuery = strQuery + ", " + eDBFIELD.int_ActionCommandCount.ToString() + " "; 
		ColList.Add((int)eDBFIELD.int_ActionCommandCount);
		strQuery = strQuery + ", " + eDBFIELD.int_NeedItem_01.ToString() + " "; 
		ColList.Add((int)eDBFIELD.int_NeedItem_01);
		strQuery = strQuery + ", " + eDBFIELD.int_NeedItem_02.ToString() + " "; 
		ColList.Add((int)eDBFIELD.int_NeedItem_02);
		strQuery = strQuery + ", " + eDBFIELD.int_NeedItem_03.ToString() + " "; 
		ColList.Add((int)eDBFIELD.int_NeedItem_03);
		strQuery = strQuery + ", " + eDBFIELD.int_NextTemplateTID.ToString() + " "; 
		ColList.Add((int)eDBFIELD.int_NextTemplateTID);

		if ( OpenDB() )
		{
			IDataReader dataReader = TemplateDataManager.instance.ReadFullSelectTableToDataReader( "Tutorial_Ready" , strQuery );

			// With no reader or no columns, the database is closed and the method returns false
			// without saving.
			if ( dataReader == null || dataReader.FieldCount <= 0 )
			{
				CloseDB();
				return false;
			}

            Tutorial_ReadyData data = null;
			while ( dataReader.Read () )
			{
				data = new Tutorial_ReadyData();
				data.SetDBData(dataReader, ColList);

				// A repeated TID is logged and its row discarded; for example, two rows with TID 5
				// keep the first.
				if( m_TemplateContainer.ContainsKey(data.int_TemplateTID) )
				{
					Debug.LogError("Find Overlap Key" + data.int_TemplateTID );
					data= null;
				}
				else
				{
					m_TemplateContainer.Add(data.int_TemplateTID, data);
				}
			}
			
			CloseDB();
		}
		else
		{
			return false;
		}

		// The export goes under dataPath into a folder named by Util.GetCurrentDate, with the file
		// name appended directly to MakeDiectory's return.
		string strCustumPath = Application.dataPath + "/CustomAssetBundle/" + Util.GetCurrentDate();
		string strSavePath = Util.MakeDiectory( strCustumPath ) + "Tutorial_Ready.gd";
		
		Debug.LogError(strSavePath);
			
		SaveTemplate(strSavePath);

		return true;
	}
	
    //파일 읽지 못했으면 리턴 false
	public bool LoadTemplate(string FileName)
	{
		// 파일 있는지 체크
		if(File.Exists(FileName) == false)
		{
			return false;
		}

		// 테이블을 새로 읽어들이므로 기존 테이블에 있엇던 내역들은 Release입니다.
		m_TemplateContainer.Clear();

		// The dictionary was cleared just above, so if reading throws partway only the records
		// read so far remain.
		FileStream pFile = File.OpenRead(FileName);

		if(pFile != null)
		{
			BinaryReader pBinReader = new BinaryReader(pFile);

			if(pBinReader != null)
			{
				int nVersion = 0;
				// The version is consumed to reach the count; its value is ignored.
				nVersion = pBinReader.ReadInt32();
			
				int nTemplateCount = pBinReader.ReadInt32();

				// Reads exactly the stored number of records, which relies on LoadData consuming
				// the same bytes SaveData wrote for each one.
				for(int i = 0; i < nTemplateCount ; i++)		// Template Count
				{
					Tutorial_ReadyData pData = new Tutorial_ReadyData();
					pData.LoadData(pBinReader);
	
					// A TID repeated in the file is logged and skipped, so the earlier record is
					// kept.
					if(m_TemplateContainer.ContainsKey(pData.int_TemplateTID) == false)
					{
						m_TemplateContainer.Add(pData.int_TemplateTID, pData);
					}
					else
					{
						Debug.LogError("Exist Same Key-->ID:"+  pData.int_TemplateTID ); 
					}
				}
	
				pBinReader.Close();	
			}		
			pFile.Close();		
		}			
		
		// 파일에서 읽을때 실패가 있엇을 수도 있다.
		return true;
	}
	
	public void SaveTemplate(string FileName )
	{	
		FileStream pFile = File.Open(FileName, FileMode.Create);

		if(pFile != null)
		{
			BinaryWriter pBinWriter = new BinaryWriter(pFile);

			if(pBinWriter != null)
			{
				
				int nVersion = 100000;
				pBinWriter.Write( nVersion );
				
				// The count written must equal the number of records written below, because
				// LoadTemplate reads exactly that many.
				int nTemplateCount = m_TemplateContainer.Count;
				pBinWriter.Write(nTemplateCount);
			
				// 클래스의 내부 SaveData를 호출해서 실제 데이타는 클래스 내부에서 Write합니다.
				foreach(KeyValuePair<int, Tutorial_ReadyData> kvp in m_TemplateContainer )
				{
					// No key is written separately; LoadTemplate takes each key from the record's
					// own int_TemplateTID. Records appear in dictionary enumeration order.
					Tutorial_ReadyData data = kvp.Value;
					data.SaveData(pBinWriter);
				}
				
				pBinWriter.Close();	
			}		
			pFile.Close();		
		}
		
	}
	
	/// <summary>
	/// Returns null for an unknown TID instead of throwing.
	/// </summary>
	public Tutorial_ReadyData FindTemplateData( int TemplateID )
	{
		if( m_TemplateContainer.ContainsKey(TemplateID) == false )
		{
			return null;
		}
		
		return m_TemplateContainer[TemplateID];
	}

	/// <summary>
	/// Returns the live dictionary, not a copy, so changes made by a caller change the manager's
	/// contents.
	/// </summary>
	public Dictionary< int, Tutorial_ReadyData > GetTemplateData()
	{
		return m_TemplateContainer;
	}

}
