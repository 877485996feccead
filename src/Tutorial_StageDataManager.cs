/*
 * Keeps tutorial stage records keyed by int_TemplateTID behind a scene singleton. The dictionary
 * is filled from the Tutorial_Stage SQLite table or from a binary .gd file. LoadTemplateFullLoad
 * selects nine columns through TemplateDataManager's shared handler, keeps the first record per
 * TID, and exports the result with SaveTemplate. LoadTemplate clears the dictionary and rebuilds
 * it from such a file. The file holds an int32 version, an int32 count, and that many records each
 * written by the record itself.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Data;
using System.IO;

public class Tutorial_StageDataManager : MonoBehaviour
{
	/// <summary>
	/// Names double as column names and values as ColList entries; text_ActionDescription is index
	/// 5, the only text column.
	/// </summary>
	public enum eDBFIELD
	{
		int_TemplateTID = 0,
	int_SectionType  		,
	int_SelectButtonType  		,
	int_OpenWindow  		,
	int_UseActionDescription  		,
	text_ActionDescription  		,
	int_ActionCommand  		,
	int_ActionCommandCount  		,
	int_NextTemplateTID  		,
	} 

	public bool m_DebugMessage = false;

    /// <summary>
    /// Maps a TID to its record, holding one record per TID. The field becomes null once the
    /// application quits.
    /// </summary>
    Dictionary< int, Tutorial_StageData > m_TemplateContainer = new Dictionary< int, Tutorial_StageData >();

	// Singleton pattern
	static Tutorial_StageDataManager s_instance = null;
	/// <summary>
	/// Uses the cached instance, else a scene instance, else logs an error and creates a GameObject
	/// named after the type carrying this component.
	/// </summary>
	public static Tutorial_StageDataManager instance
	{
		get
		{
			if(null == s_instance)//typeof() : to have a System.Type object representing a particular type.
			{
                s_instance = GameObject.FindObjectOfType(typeof(Tutorial_StageDataManager)) as Tutorial_StageDataManager;
                if (null == s_instance)
                {
                    Debug.LogError(typeof(Tutorial_StageDataManager).ToString());
                    s_instance = new GameObject { name = typeof(Tutorial_StageDataManager).ToString() }.AddComponent(typeof(Tutorial_StageDataManager)) as Tutorial_StageDataManager;
                }
			}
			return s_instance;
		}
	}
	
	/// <summary>
	/// Claims the static slot only if it is still empty, so the first instance to wake wins.
	/// </summary>
	void Awake()
	{
		if(null == s_instance)
		{
			s_instance = this;
		}
	}

	/// <summary>
	/// Reports false only for a missing TemplateDataManager or handler; after switching to the
	/// Design directory it asks the handler to open Tutorial_Stage without checking the outcome.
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
		TemplateDataManager.instance.SQLITEHANDLER.OpenDB("Tutorial_Stage" , false);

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
	/// Leaves the container null; Release checks for that before clearing.
	/// </summary>
	void OnApplicationQuit()
	{
		if(m_DebugMessage == true)
		{
			Util.DebugLog("[OnApplicationQuit] Tutorial_StageDataManager");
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
	/// Clears entries in place, so any reference handed out by GetTemplateData observes the empty
	/// dictionary.
	/// </summary>
	public void Release()
	{
		if( m_TemplateContainer != null )
		{
			m_TemplateContainer.Clear();
		}
	}

	/// <summary>
	/// Adds to the current contents without clearing, so a TID loaded earlier blocks the matching
	/// database row.
	/// </summary>
	public bool LoadTemplateFullLoad()
	{
		// DB 파일의 완전 경로
		string strDBFullPath =  Application.persistentDataPath + "/Export/" + "Tutorial_Stage";
		
		strDBFullPath += ".db";
		
		if( File.Exists(strDBFullPath) == false )
		{
			return false;
		}

		string strQuery = string.Empty;
		List<int> ColList = new List<int>();
		
		// Traced, the query becomes " int_TemplateTID , int_SectionType , ... ,
		// int_NextTemplateTID " over nine names, with ColList {0, 1, ..., 8} in matching order.
		strQuery = " " + eDBFIELD.int_TemplateTID.ToString() + " "; 
		ColList.Add((int)eDBFIELD.int_TemplateTID);
		strQuery = strQuery + ", " + eDBFIELD.int_SectionType.ToString() + " "; 
		ColList.Add((int)eDBFIELD.int_SectionType);
		strQuery = strQuery + ", " + eDBFIELD.int_SelectButtonType.ToString() + " "; 
		ColList.Add((int)eDBFIELD.int_SelectButtonType);
		strQuery = strQuery + ", " + eDBFIELD.int_OpenWindow.ToString() + " "; 
		ColList.Add((int)eDBFIELD.int_OpenWindow);
		strQuery = strQuery + ", " + eDBFIELD.int_UseActionDescription.ToString() + " "; 
		ColList.Add((int)eDBFIELD.int_UseActionDescription);
		strQuery = strQuery + ", " + eDBFIELD.text_ActionDescription.ToString() + " "; 
		ColList.Add((int)eDBFIELD.text_ActionDescription);
		strQuery = strQuery + ", " + eDBFIELD.int_ActionCommand.ToString() + " "; 
		ColList.Add((int)eDBFIELD.int_ActionCommand);
		strQuery = strQuery + ", " + eDBFIELD.int_ActionCommandCount.ToString() + " "; 
		ColList.Add((int)eDBFIELD.int_ActionCommandCount);
		strQuery = strQuery + ", " + eDBFIELD.int_NextTemplateTID.ToString() + " "; 
		ColList.Add((int)eDBFIELD.int_NextTemplateTID);

		if ( OpenDB() )
		{
			IDataReader dataReader = TemplateDataManager.instance.ReadFullSelectTableToDataReader( "Tutorial_Stage" , strQuery );

			// With a null reader or zero fields, the method closes the database and returns false
			// before any save.
			if ( dataReader == null || dataReader.FieldCount <= 0 )
			{
				CloseDB();
				return false;
			}

            Tutorial_StageData data = null;
			while ( dataReader.Read () )
			{
				data = new Tutorial_StageData();
				data.SetDBData(dataReader, ColList);

				// If two rows share TID 12, the first is kept and the second is logged and
				// dropped.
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

		// Writes under dataPath in a folder named by Util.GetCurrentDate; "Tutorial_Stage.gd" is
		// appended directly to MakeDiectory's result.
		string strCustumPath = Application.dataPath + "/CustomAssetBundle/" + Util.GetCurrentDate();
		string strSavePath = Util.MakeDiectory( strCustumPath ) + "Tutorial_Stage.gd";
		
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

		// Clearing has already happened, so an exception during reading leaves only the records
		// read before it.
		FileStream pFile = File.OpenRead(FileName);

		if(pFile != null)
		{
			BinaryReader pBinReader = new BinaryReader(pFile);

			if(pBinReader != null)
			{
				int nVersion = 0;
				// The version value is read and then ignored.
				nVersion = pBinReader.ReadInt32();

				int nTemplateCount = pBinReader.ReadInt32();

				// Relies on each record's LoadData reading exactly what its SaveData wrote;
				// otherwise later records would start at the wrong byte.
				for(int i = 0; i < nTemplateCount ; i++)		// Template Count
				{
					Tutorial_StageData pData = new Tutorial_StageData();
					pData.LoadData(pBinReader);
	
					// A TID repeated inside the file is logged and the later copy skipped.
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
				
				// Writing the dictionary's count keeps the header equal to the number of records
				// written below.
				int nTemplateCount = m_TemplateContainer.Count;
				pBinWriter.Write(nTemplateCount);
			
				// 클래스의 내부 SaveData를 호출해서 실제 데이타는 클래스 내부에서 Write합니다.
				foreach(KeyValuePair<int, Tutorial_StageData> kvp in m_TemplateContainer )
				{
					// Keys are not written separately; each TID is restored from the record itself
					// when loading.
					Tutorial_StageData data = kvp.Value;
					data.SaveData(pBinWriter);
				}
				
				pBinWriter.Close();	
			}		
			pFile.Close();		
		}
		
	}
	
	/// <summary>
	/// An unknown TID yields null rather than an exception.
	/// </summary>
	public Tutorial_StageData FindTemplateData( int TemplateID )
	{
		if( m_TemplateContainer.ContainsKey(TemplateID) == false )
		{
			return null;
		}
		
		return m_TemplateContainer[TemplateID];
	}

	/// <summary>
	/// Hands out the manager's own dictionary, not a copy.
	/// </summary>
	public Dictionary< int, Tutorial_StageData > GetTemplateData()
	{
		return m_TemplateContainer;
	}

}
