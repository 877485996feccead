/*
 * Keeps tutorial talk records keyed by int_TemplateTID behind a scene singleton, loaded from the
 * Tutorial_Talk SQLite table or a binary .gd file. LoadTemplateFullLoad reads seven columns
 * through TemplateDataManager's shared handler, keeps the first record per TID, and saves the
 * dictionary with SaveTemplate. LoadTemplate clears the dictionary and refills it from such a
 * file. Lookups go through FindTemplateData, GetTemplateData and GetTemplateCount.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Data;
using System.IO;

public class Tutorial_TalkDataManager : MonoBehaviour
{
	/// <summary>
	/// Explicit values 0 to 6 are the ColList entries and the names are the selected column names,
	/// so the two must stay aligned with the table.
	/// </summary>
	public enum eDBFIELD
	{
		int_TemplateTID = 0,
    text_TalkName = 1,
	text_TalkerImageAtalsName = 2,
	text_TalkerImageName = 3,
	text_DialogString = 4,
	float_TalkTime = 5,
	int_NextTemplateTID = 6,
	} 

	public bool m_DebugMessage = false;

    /// <summary>
    /// Maps a TID to its talk record; the first record seen for a TID is kept, and the field is
    /// nulled on quit.
    /// </summary>
    Dictionary< int, Tutorial_TalkData > m_TemplateContainer = new Dictionary< int, Tutorial_TalkData >();

	// Singleton pattern
	static Tutorial_TalkDataManager s_instance = null;
	/// <summary>
	/// Cached instance first, then a scene search, then a logged error and a newly created
	/// GameObject carrying this component.
	/// </summary>
	public static Tutorial_TalkDataManager instance
	{
		get
		{
			if(null == s_instance)//typeof() : to have a System.Type object representing a particular type.
			{
                s_instance = GameObject.FindObjectOfType(typeof(Tutorial_TalkDataManager)) as Tutorial_TalkDataManager;
                if (null == s_instance)
                {
                    Debug.LogError(typeof(Tutorial_TalkDataManager).ToString());
                    s_instance = new GameObject { name = typeof(Tutorial_TalkDataManager).ToString() }.AddComponent(typeof(Tutorial_TalkDataManager)) as Tutorial_TalkDataManager;
                }
			}
			return s_instance;
		}
	}
	
	/// <summary>
	/// The first instance to wake fills the static slot; later ones leave it unchanged.
	/// </summary>
	void Awake()
	{
		if(null == s_instance)
		{
			s_instance = this;
		}
	}

	/// <summary>
	/// False only when TemplateDataManager or its handler is missing; the handler's OpenDB result
	/// for Tutorial_Talk is not examined.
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
		TemplateDataManager.instance.SQLITEHANDLER.OpenDB("Tutorial_Talk" , false);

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
	/// The container is null afterwards, which Release and GetTemplateCount both test for.
	/// </summary>
	void OnApplicationQuit()
	{
		if(m_DebugMessage == true)
		{
			Util.DebugLog("[OnApplicationQuit] Tutorial_TalkDataManager");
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
	/// Clears in place, keeping the same dictionary object that GetTemplateData hands out.
	/// </summary>
	public void Release()
	{
		if( m_TemplateContainer != null )
		{
			m_TemplateContainer.Clear();
		}
	}

	/// <summary>
	/// Rows are merged into the existing contents, so a TID already loaded makes the database row
	/// be dropped.
	/// </summary>
	public bool LoadTemplateFullLoad()
	{
		// DB 파일의 완전 경로
		string strDBFullPath =  Application.persistentDataPath + "/Export/" + "Tutorial_Talk";
		
		strDBFullPath += ".db";
		
		if( File.Exists(strDBFullPath) == false )
		{
			return false;
		}

		string strQuery = string.Empty;
		List<int> ColList = new List<int>();
		
		// Traced, the query becomes " int_TemplateTID , text_TalkName , text_TalkerImageAtalsName
		// , text_TalkerImageName , text_DialogString , float_TalkTime , int_NextTemplateTID " and
		// ColList becomes {0, 1, 2, 3, 4, 5, 6}.
		strQuery = " " + eDBFIELD.int_TemplateTID.ToString() + " "; 
		ColList.Add((int)eDBFIELD.int_TemplateTID);
		strQuery = strQuery + ", " + eDBFIELD.text_TalkName.ToString() + " "; 
		ColList.Add((int)eDBFIELD.text_TalkName);
		strQuery = strQuery + ", " + eDBFIELD.text_TalkerImageAtalsName.ToString() + " "; 
		ColList.Add((int)eDBFIELD.text_TalkerImageAtalsName);
		strQuery = strQuery + ", " + eDBFIELD.text_TalkerImageName.ToString() + " "; 
		ColList.Add((int)eDBFIELD.text_TalkerImageName);
		strQuery = strQuery + ", " + eDBFIELD.text_DialogString.ToString() + " "; 
		ColList.Add((int)eDBFIELD.text_DialogString);
		strQuery = strQuery + ", " + eDBFIELD.float_TalkTime.ToString() + " "; 
		ColList.Add((int)eDBFIELD.float_TalkTime);
		strQuery = strQuery + ", " + eDBFIELD.int_NextTemplateTID.ToString() + " "; 
		ColList.Add((int)eDBFIELD.int_NextTemplateTID);

		if ( OpenDB() )
		{
			IDataReader dataReader = TemplateDataManager.instance.ReadFullSelectTableToDataReader( "Tutorial_Talk" , strQuery );

			// A null reader or one with no fields closes the database and returns false without
			// saving.
			if ( dataReader == null || dataReader.FieldCount <= 0 )
			{
				CloseDB();
				return false;
			}

            Tutorial_TalkData data = null;
			while ( dataReader.Read () )
			{
				data = new Tutorial_TalkData();
				data.SetDBData(dataReader, ColList);

				// Duplicate TIDs keep the first row; the later one is logged and dropped.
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

		// The output folder is under dataPath, named by Util.GetCurrentDate, with
		// "Tutorial_Talk.gd" appended directly to it.
		string strCustumPath = Application.dataPath + "/CustomAssetBundle/" + Util.GetCurrentDate();
		string strSavePath = Util.MakeDiectory( strCustumPath ) + "Tutorial_Talk.gd";
		
		Debug.LogError(strSavePath);
			
		SaveTemplate(strSavePath);

		return true;
	}
	
	public bool LoadTemplate(string FileName)
	{
		// 파일 있는지 체크
		if(File.Exists(FileName) == false)
		{
			return false;
		}

		// 테이블을 새로 읽어들이므로 기존 테이블에 있엇던 내역들은 Release입니다.
		m_TemplateContainer.Clear();

		// The dictionary was already cleared, so a read that throws leaves only the records read
		// before the failure.
		FileStream pFile = File.OpenRead(FileName);

		if(pFile != null)
		{
			BinaryReader pBinReader = new BinaryReader(pFile);

			if(pBinReader != null)
			{
				int nVersion = 0;
				// The version is read past and not checked.
				nVersion = pBinReader.ReadInt32();

				int nTemplateCount = pBinReader.ReadInt32();

				// Exactly the stored count of records is read, and each LoadData must consume the
				// bytes its SaveData produced.
				for(int i = 0; i < nTemplateCount ; i++)		// Template Count
				{
					Tutorial_TalkData pData = new Tutorial_TalkData();
					pData.LoadData(pBinReader);
	
					// A TID that repeats within the file is logged and skipped.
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
				
				// The header count matches the records written below, so LoadTemplate knows how
				// many to read.
				int nTemplateCount = m_TemplateContainer.Count;
				pBinWriter.Write(nTemplateCount);
			
				// 클래스의 내부 SaveData를 호출해서 실제 데이타는 클래스 내부에서 Write합니다.
				foreach(KeyValuePair<int, Tutorial_TalkData> kvp in m_TemplateContainer )
				{
					// Each record writes itself, and LoadTemplate recovers the key from the
					// record's int_TemplateTID.
					Tutorial_TalkData data = kvp.Value;
					data.SaveData(pBinWriter);
				}
				
				pBinWriter.Close();	
			}		
			pFile.Close();		
		}
		
	}
	
	/// <summary>
	/// Returns null when the TID is not loaded.
	/// </summary>
	public Tutorial_TalkData FindTemplateData( int TemplateID )
	{
		if( m_TemplateContainer.ContainsKey(TemplateID) == false )
		{
			return null;
		}
		
		return m_TemplateContainer[TemplateID];
	}

	/// <summary>
	/// Returns the live dictionary, not a copy.
	/// </summary>
	public Dictionary< int, Tutorial_TalkData > GetTemplateData()
	{
		return m_TemplateContainer;
	}

	/// <summary>
	/// Returns 0 once the container has been nulled on quit, instead of dereferencing it.
	/// </summary>
	public int GetTemplateCount()
	{
		if( m_TemplateContainer == null )
		{
			return 0;
		}

		return m_TemplateContainer.Count;
	}
}
