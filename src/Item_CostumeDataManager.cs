/*
 * Scene-wide singleton that holds costume rows keyed by costume ID. LoadTemplateFullLoad fills the
 * table from the Item_Costume SQLite table through TemplateDataManager and writes a binary export.
 * LoadTemplate rebuilds the table from such a file, and FindItemTemplate then answers lookups from
 * memory. Until one of the loads has run, every lookup returns null.
 */
using UnityEngine;
using System;
using System.IO;
using System.Collections.Generic;
using Nettention.Proud;

public class Item_CostumeDataManager : MonoBehaviour
{ 
	/// <summary>
	/// Ordinals within the select built in LoadTemplateFullLoad; they must follow the order in
	/// which columns are appended there.
	/// </summary>
	public enum eDBFIELD
	{
		int_CostumeTId               =        0,
		text_ItemMeshName            =        1,
		text_DataPath                =        2,
		text_AssetBundleName         =        3,
	};
	
	
	public  bool			DebugMessage		= false;
	
	private Dictionary<int, Item_CostumeData>  m_TemplateContainer   = new Dictionary<int, Item_CostumeData>();
	static private Item_CostumeDataManager s_instance = null;
    /// <summary>
    /// Looks for an existing component in the scene before creating a new GameObject, and logs an
    /// error when it has to create one; a new manager starts with an empty table.
    /// </summary>
    public static Item_CostumeDataManager instance
    {
        get
        {
            if (null == s_instance)
            {
                s_instance = UnityEngine.Object.FindObjectOfType(typeof(Item_CostumeDataManager)) as Item_CostumeDataManager;
                if ( null == s_instance )
                {
                    Debug.LogError("Item_CostumeDataManager");
                    s_instance = new GameObject("Item_CostumeDataManager").AddComponent(typeof(Item_CostumeDataManager)) as Item_CostumeDataManager;
                }
            }

            return s_instance;
        }
    }
	
	/// <summary>
	/// The dictionary only holds Item_CostumeData, so the as cast cannot yield null; a null result
	/// means the ID was never loaded.
	/// </summary>
	public Item_CostumeData FindItemTemplate(int nItemCostumeID)
	{
		if(m_TemplateContainer.ContainsKey(nItemCostumeID))
		{
			return m_TemplateContainer[nItemCostumeID] as Item_CostumeData;
		}
		
		return null;
	}
	

	
	/// <summary>
	/// Reads the whole SQLite table into memory and then writes a binary export into a folder
	/// named by the current date. Nothing is exported when OpenDB fails.
	/// </summary>
	public bool LoadTemplateFullLoad()
	{
		string path = Application.persistentDataPath + "/Export/Item_Costume";
		path += ".db";
		if (!System.IO.File.Exists(path)) return  false;
		
		string columns = string.Empty;
		List<int> FieldType = new List<int>();
		columns = " int_CostumeTId ";											FieldType.Add((int)eDBFIELD.int_CostumeTId );
		columns += ", text_ItemMeshName ";									FieldType.Add((int)eDBFIELD.text_ItemMeshName );
		columns += ", text_DataPath ";	                                        FieldType.Add((int)eDBFIELD.text_DataPath );
		columns += ", text_AssetBundleName ";											FieldType.Add((int)eDBFIELD.text_AssetBundleName );

		if (OpenDB())
		{			
			System.Data.IDataReader TempResult = TemplateDataManager.instance.ReadFullSelectTableToDataReader("Item_Costume", columns);
			if(TempResult == null || TempResult.FieldCount <= 0)
			{
				CloseDB();
				return false;
			}
			
			Item_CostumeData Template = null;
			
			while (TempResult.Read())
			{
				Template = new Item_CostumeData();
				Template.SetDBData(TempResult, FieldType);
				
				// The container isn't cleared before this load, so an ID left from an earlier load
				// also counts as a duplicate and the newer row is dropped.
				if(!m_TemplateContainer.ContainsKey(Template.int_CostumeTId))
					m_TemplateContainer.Add(Template.int_CostumeTId, Template);
				else
				{
					Debug.LogError("Find Overlap Key " + Template.int_CostumeTId);
					Template = null;
				}
			}
			
			CloseDB();
		}
		else
		{
			return false;
		}
		
		string path1 = Application.dataPath + "/CustomAssetBundle/" + Util.GetCurrentDate();
		string purePath = Util.MakeDiectory(path1);
		string filename = purePath + "Item_Costume.gd";
		Debug.LogError( filename);
		SaveTemplate(filename);
		
		return true;
	}
	
	/// <summary>
	/// Clears the table, then reads an Int32 version, an Int32 count and that many variable-length
	/// rows; returns false only when the file is missing.
	/// </summary>
	public bool LoadTemplate(string FileName)
	{
		if (!System.IO.File.Exists(FileName)) return  false;
		
		m_TemplateContainer.Clear();
		System.IO.FileStream fs = System.IO.File.OpenRead(FileName);
		if (fs != null)
		{
			System.IO.BinaryReader sr = new System.IO.BinaryReader(fs);
			if (sr != null)
			{
				int	TemplateVersion				= 0;
				TemplateVersion = sr.ReadInt32();
				int TemplateCount				= sr.ReadInt32();
				for (int i = 0; i < TemplateCount; ++i)
				{
					Item_CostumeData Template = new Item_CostumeData();
					Template.LoadData(sr);
					// On a duplicate ID the first row stays; the later row has already been read
					// in full, so the stream stays aligned for the next one.
					if(!m_TemplateContainer.ContainsKey(Template.int_CostumeTId))
					{
						m_TemplateContainer.Add(Template.int_CostumeTId, Template);
					}
					else
					{
						Debug.LogError("Find Overlap Key " + Template.int_CostumeTId);
						Template = null;
					}
				}
				sr.Close();
			}
			fs.Close();
		}
		
		return true;
	}	






    /// <summary>
    /// Overwrites FileName; the header's row count matches the rows written because the dictionary
    /// is not modified during the loop.
    /// </summary>
    public void SaveTemplate(string FileName)
    {
		System.IO.FileStream fs = System.IO.File.Open(FileName, System.IO.FileMode.Create);
		if (fs != null)
		{
			System.IO.BinaryWriter sw = new System.IO.BinaryWriter(fs);
			if (sw != null)
			{
				int	TemplateVersion				= 100000;
				sw.Write(TemplateVersion);
				
				int nCount  = m_TemplateContainer.Count;
				
				sw.Write(nCount);
				
				foreach (var Template in m_TemplateContainer)
				{
					Item_CostumeData Value = (Item_CostumeData)Template.Value;
					Value.SaveData(sw);
				}
				
				//close quanlity
				sw.Close();
			}
			//close quanlity
			fs.Close();
		}
    }	
	
	/// <summary>
	/// Fails without touching the database when TemplateDataManager or its SQLite handler is
	/// absent; otherwise selects the Design directory before opening Item_Costume.
	/// </summary>
	public bool OpenDB()
	{
		if(TemplateDataManager.instance == null)
		{
			if (DebugMessage)
				Util.DebugLog("TemplateDataManager.instance.SQLITEHANDLER == null");
			return false;
		}
		
		if(TemplateDataManager.instance.SQLITEHANDLER == null)
		{
			if (DebugMessage)
				Util.DebugLog("TemplateDataManager.instance.SQLITEHANDLER == null");
			return false;
		}
		
		TemplateDataManager.instance.SQLITEHANDLER.SetDir("Design");
		TemplateDataManager.instance.SQLITEHANDLER.OpenDB("Item_Costume", false);
		return true;
	}
	
	public void CloseDB()
	{
		if(TemplateDataManager.instance == null)
		{
			return;
		}
		
		TemplateDataManager.instance.SQLITEHANDLER.CloseDB();	
	}
	
	/// <summary>
	/// The table reference becomes null here, so any lookup on this component after quit throws.
	/// </summary>
	void OnApplicationQuit () 
	{
		if (DebugMessage)
			Util.DebugLog("[OnApplicationQuit] TemplateDataManager");
		s_instance = null;
		m_TemplateContainer.Clear();
		m_TemplateContainer = null;
	}
	
	/// <summary>
	/// Only the first manager to wake becomes the singleton and is kept across scene loads.
	/// </summary>
	public void Awake()
	{

		if (null == s_instance)
		{
			UnityEngine.Object.DontDestroyOnLoad(this);
			s_instance = this as Item_CostumeDataManager; 
		}
	}

	void Start()
	{
	}
}
