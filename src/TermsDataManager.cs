/*
 * Holds a single TermsData record behind a scene singleton and moves it between a SQLite table and
 * a binary .gd file. LoadTemplateFullLoad reads the table through TemplateDataManager's shared
 * SQLite handler and feeds every row into the held record. It then writes the record out with
 * SaveTemplate. LoadTemplate reads such a file back. The binary layout is an int32 version, an
 * int32 record count, and then the record's own bytes.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Data;
using System.IO;

public class TermsDataManager : MonoBehaviour
{
	/// <summary>
	/// The names are used verbatim as column names in the query and the integer values become
	/// ColList entries, so renaming or reordering a member changes what is selected.
	/// </summary>
	public enum eDBFIELD
	{
  text_ValvotoMobile = 0,
	text_PrivateInfo = 1 ,
	} 

	public bool m_DebugMessage = false;

    TermsData m_TemplateData = new TermsData();

	// Singleton pattern
	static TermsDataManager s_instance = null;
	/// <summary>
	/// Returns the cached instance if there is one, otherwise one found in the scene; failing both,
	/// it logs the type name as an error and creates a new GameObject named after the type that
	/// carries this component.
	/// </summary>
	public static TermsDataManager instance
	{
		get
		{
			if(null == s_instance)//typeof() : to have a System.Type object representing a particular type.
			{
                s_instance = GameObject.FindObjectOfType(typeof(TermsDataManager)) as TermsDataManager;
                if (null == s_instance)
                {
                    Debug.LogError(typeof(TermsDataManager).ToString());
                    s_instance = new GameObject { name = typeof(TermsDataManager).ToString() }.AddComponent(typeof(TermsDataManager)) as TermsDataManager;
                }
			}
			return s_instance;
		}
	}
	
	/// <summary>
	/// Only the first instance to wake claims the static slot; a later duplicate leaves it
	/// unchanged.
	/// </summary>
	void Awake()
	{
		if(null == s_instance)
		{
			s_instance = this;
		}
	}

	/// <summary>
	/// Returns false when TemplateDataManager or its handler is missing. True means only that the
	/// handler was pointed at the Design directory and asked to open TermsData; the handler's own
	/// result is not looked at.
	/// </summary>
	public bool OpenDB()
	{
		if (TemplateDataManager.instance == null)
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
		TemplateDataManager.instance.SQLITEHANDLER.OpenDB("TermsData" , false);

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
	/// After quit the record is null, so GetTermsData returns null from then on.
	/// </summary>
	void OnApplicationQuit()
	{
		if(m_DebugMessage == true)
		{
			Util.DebugLog("[OnApplicationQuit] TermsDataManager");
		}
	
		s_instance = null;
        m_TemplateData = null;
	}
	
	// Use this for initialization
	void Start ()
	{
	
	}

    public TermsData GetTermsData()
    {
        return m_TemplateData;
    }

	public bool LoadTemplateFullLoad()
	{
		// DB 파일의 완전 경로
		string strDBFullPath =  Application.persistentDataPath + "/Export/" + "TermsData";
		
		strDBFullPath += ".db";
		
		if( File.Exists(strDBFullPath) == false )
		{
			return false;
		}

		string strQuery = string.Empty;
		List<int> ColList = new List<int>();
		
		// Traced, the query becomes " text_ValvotoMobile , text_PrivateInfo " and ColList becomes
		// {0, 1}, in the same order as the selected columns.
		strQuery = " " + eDBFIELD.text_ValvotoMobile.ToString() + " "; 
		ColList.Add((int)eDBFIELD.text_ValvotoMobile);
		strQuery = strQuery + ", " + eDBFIELD.text_PrivateInfo.ToString() + " "; 
		ColList.Add((int)eDBFIELD.text_PrivateInfo);

		if ( OpenDB() )
		{
			IDataReader dataReader = TemplateDataManager.instance.ReadFullSelectTableToDataReader( "TermsData" , strQuery );

			if ( dataReader == null || dataReader.FieldCount <= 0 )
			{
				CloseDB();
				return false;
			}

			// Every row is passed to the same held record rather than to a new one.
			while ( dataReader.Read () )
			{
                m_TemplateData.SetDBData(dataReader, ColList);
			}
			
			CloseDB();
		}
		else
		{
			return false;
		}

		// The output folder sits under dataPath and is named by Util.GetCurrentDate; the file name
		// is appended directly to the string MakeDiectory returns.
		string strCustumPath = Application.dataPath + "/CustomAssetBundle/" + Util.GetCurrentDate();
		string strSavePath = Util.MakeDiectory( strCustumPath ) + "TermsData.gd";
		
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

		FileStream pFile = File.OpenRead(FileName);

		if(pFile != null)
		{
			BinaryReader pBinReader = new BinaryReader(pFile);

			if(pBinReader != null)
			{
				int nVersion = 0;
				// The version only advances the stream; it is not compared against anything.
				nVersion = pBinReader.ReadInt32();

				int nTemplateCount = pBinReader.ReadInt32();

				// A new record is built for each entry and replaces the held one, so when the file
				// holds more than one entry only the last remains.
				for(int i = 0; i < nTemplateCount ; i++)		// Template Count
				{
                    TermsData pData = new TermsData();
                    pData.LoadData(pBinReader);
                    m_TemplateData = pData;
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
		// FileMode.Create truncates any existing file at this path.
		FileStream pFile = File.Open(FileName, FileMode.Create);

		if(pFile != null)
		{
			BinaryWriter pBinWriter = new BinaryWriter(pFile);

			if(pBinWriter != null)
			{
				
				int nVersion = 100000;
				pBinWriter.Write( nVersion );
				
				// The count is fixed at 1, because this manager holds exactly one record.
				int nTemplateCount = 1;
				pBinWriter.Write(nTemplateCount);

                m_TemplateData.SaveData(pBinWriter);
				
				pBinWriter.Close();	
			}		
			pFile.Close();		
		}
		
	}
	
}
