/*
 * Holds a single LocalOptionData record whose one column is int_IsAgree, and moves it between a
 * local SQLite table, memory and a binary .gd file. LoadTemplateFullLoad creates the
 * LocalOptionData database and table in the Local folder when missing, then copies rows into the
 * held record. SetLocalOptionData changes that record, and SaveLocalOptionData writes it out in
 * the header, count and record layout that LoadTemplate reads.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Data;

public class LocalOptionDataManager : MonoBehaviour 
{
	public enum eDBFIELD
	{
		int_IsAgree=0,	// "현재 보호자가 동의한 상태인지 아닌지 여부"
	};
	public bool m_DebugMessage = false;
	/// <summary>
	/// A single object, refilled in place by SetDBData or replaced by LoadTemplate.
	/// GetLocalOptionData hands out this same reference, so edits made through it are what
	/// SaveTemplate writes.
	/// </summary>
	private LocalOptionData m_TemplateData = new LocalOptionData();
	static private  LocalOptionDataManager s_instance = null;
	static public LocalOptionDataManager instance 
	{
		get 
		{
			if(null == s_instance) 
			{
				s_instance = FindObjectOfType(typeof(LocalOptionDataManager)) as LocalOptionDataManager;
				if( null == s_instance ){
					Debug.LogError("LocalOptionDataManager");
					s_instance = new GameObject("LocalOptionDataManager").AddComponent(typeof(LocalOptionDataManager)) as LocalOptionDataManager;
				}
			}
			return s_instance;
		}
	}

	// Use this for initialization
	void Awake () 
	{
		// Unlike ItemTemplateManager, no DontDestroyOnLoad is applied here.
		if(null == s_instance)
		{
			s_instance = this;
		}
	}

	/// <summary>
	/// With isResetHandler true, a null SQLITEHANDLER is re-fetched from the SQLiteHandler
	/// component on TemplateDataManager's GameObject before giving up. The final failure is logged
	/// whatever m_DebugMessage is.
	/// </summary>
	public bool OpenDB(bool isResetHandler)
	{
		if (TemplateDataManager.instance == null)
		{
			if (m_DebugMessage == true)
			{
				Util.DebugLog("TemplateDataManager.instance.SQLITEHANDLER == null");
			}
			return false;
		}
		
		if (TemplateDataManager.instance.SQLITEHANDLER == null)
		{
			if (m_DebugMessage == true)
			{
				Util.DebugLog("TemplateDataManager.instance.SQLITEHANDLER == null");
			}
			if (isResetHandler == true)
			{
				TemplateDataManager.instance.SQLITEHANDLER = TemplateDataManager.instance.gameObject.GetComponent<SQLiteHandler>();	
			}

			if (TemplateDataManager.instance.SQLITEHANDLER == null)
			{
				Util.DebugLog("TemplateDataManager.instance.SQLITEHANDLER == null");
				return false;
			}
		}
		
		TemplateDataManager.instance.SQLITEHANDLER.SetDir("Local");
		TemplateDataManager.instance.SQLITEHANDLER.OpenDB("LocalOptionData", false);
		return true;
	}
	
	public void CloseDB()
	{
		if (TemplateDataManager.instance == null)
		{
			return;;
		}
		TemplateDataManager.instance.SQLITEHANDLER.CloseDB();
	}

	void   OnApplicationQuit()  
	{
		if (m_DebugMessage == true)
		{
			Util.DebugLog("[OnApplicationQuit] LocalOptionDataManager");
		}
		
		s_instance = null;
		m_TemplateData = null;
	}
	
	void Start ()
	{
	}

	public LocalOptionData GetLocalOptionData()
	{
		return (m_TemplateData);
	}
	
	public bool LoadTemplateFullLoad()
	{
		//우선 Export 폴더에서 확인
		string FileName = Application.persistentDataPath + "/Export/LocalOptionData";
		FileName += ".db"; 
		if(!File.Exists(FileName))
		{
			return false;
		}
		
		string strSQL = string.Empty;
		List<int> FieldList = new List<int>();

		// The selected column is the enum name int_IsAgree, which has to match the literal passed
		// to CreateTable below.
		strSQL = strSQL + " " + eDBFIELD.int_IsAgree.ToString() + " ";
		FieldList.Add((int)eDBFIELD.int_IsAgree);
		
		TemplateDataManager.instance.SQLITEHANDLER.SetDir("Local");
		string LocalSqlPath = TemplateDataManager.instance.SQLITEHANDLER.GetConnectionPath() + "/LocalOptionData.db";

		// A missing local database is created with one int_IsAgree column so the select that
		// follows has a table to read. OpenDB(true) is used there so a null handler can be
		// re-fetched.
		if (!File.Exists(LocalSqlPath))
		{
			TemplateDataManager.instance.SQLITEHANDLER.CreateDBFile(LocalSqlPath);
			OpenDB(true);
			ArrayList arrayData = new ArrayList();
			arrayData.Add("int_IsAgree");
			TemplateDataManager.instance.SQLITEHANDLER.CreateTable("LocalOptionData", arrayData);
		}
		else
		{
			OpenDB(false);
		}

		IDataReader reader = TemplateDataManager.instance.ReadFullSelectTableToDataReader("LocalOptionData", strSQL);
		if (reader == null || reader.FieldCount <= 0)
		{
			CloseDB();
			return false;
		}
		// Every row is copied into the same held object, so with several rows the last row's
		// values remain; with no rows the previous values are kept.
		while (reader.Read())
		{
			m_TemplateData.SetDBData(reader, FieldList);
		}

		CloseDB();

		return true;
	}

	public bool LoadTemplate(string FileName)
	{
		if(!File.Exists(FileName)) 
		{
			return false;
		}

		FileStream f = File.OpenRead(FileName);
		if ( f != null )
		{			
			BinaryReader r = new BinaryReader(f);			
			if (r != null)
			{
				int FileType = 0;
				FileType = r.ReadInt32();
				
				int TemplateCount = r.ReadInt32();
				// Each record replaces the held object: a count of 2 keeps the second record, and
				// a count of 0 leaves the current one untouched.
				for(int i = 0; i < TemplateCount; ++i)
				{
					LocalOptionData TemplatePTR = new LocalOptionData();
					TemplatePTR.LoadData(r);
					m_TemplateData = TemplatePTR;
				}
				r.Close();
			}
			f.Close();
		}
		return true;
	}
	
	public  void SaveTemplate(string FileName)
	{
		FileStream f = File.Open(FileName, FileMode.Create);
		if ( f != null )
		{
			BinaryWriter w = new BinaryWriter( f );			
			if( w != null )
			{
				int FileType = 100000;
				w.Write(FileType);
				
				// The count is fixed at 1 so the file matches the header, count and records layout
				// that LoadTemplate reads.
				int TemplateCount = 1;
				w.Write(TemplateCount);

				m_TemplateData.SaveData(w);
				w.Close();
			}
			f.Close();
		}
	}

	/// <summary>
	/// Changes memory only; SaveLocalOptionData must follow for the value to reach the .gd file.
	/// </summary>
	public void SetLocalOptionData(int IsAgree)
	{
		m_TemplateData.int_IsAgree = IsAgree;
	}

	public bool SaveLocalOptionData()
	{
		if (TemplateDataManager.instance == null)
		{
			return false;
		}

		// The target folder comes from AssetBundlePatchManager's saved path for Local;
		// TemplateDataManager is only checked for null above.
		string BundlePath = AssetBundlePatchManager.instance.GetSavedAssetBundlePath("Local");
		string FullPath = BundlePath + "/LocalOptionData.gd";
		Debug.LogError(FullPath);
		SaveTemplate(FullPath);
		Util.DebugLog("Complete Export");
		return true;
	}
}
