/*
 * Holds three kinds of per-upgrade-level item tables in memory, with each row keyed by its level
 * TID, and moves them between a SQLite table and a compact binary file. Two of them have a
 * singleton MonoBehaviour manager that owns a dictionary of rows. LoadTemplateFullLoad opens the
 * database through TemplateDataManager, fills the dictionary with each row's SetDBData, closes the
 * database and exports the result with SaveTemplate. LoadTemplate later rebuilds the dictionary
 * from such an export through LoadData. Lookups only read the dictionary, so they find nothing
 * until a load has run.
 */
using UnityEngine;
using System;
using System.IO;
using System.Collections.Generic;
using Nettention.Proud;
using System.Globalization;

/// <summary>
/// One row of the upgrade-experience table: a level TID and six per-grade values, each left at -1
/// until SetDBData or LoadData fills it.
/// </summary>
public class Item_NeedUpgradeExpData
{
	public int      int_UgradeLevelTID                    = -1;
	public int      int_Grade1                            = -1;
	public int      int_Grade2                            = -1;
	public int      int_Grade3                            = -1;
	public int      int_Grade4                            = -1;
	public int      int_Grade5                            = -1;
	public int      int_Grade6                            = -1;
	
	public Item_NeedUpgradeExpData()
	{		
	}
	/// <summary>
	/// FieldType holds column ordinals in the same order as the assignments below, so the select's
	/// column list, the manager's FieldType list and this method must change together. Each (int)
	/// is an unboxing cast, so the reader must return a boxed Int32 for every column; any other
	/// boxed type, or DBNull, throws InvalidCastException.
	/// </summary>
	public void SetDBData(System.Data.IDataReader readData, List<int> FieldType)
	{   
		int    Idx = 0;		
		int_UgradeLevelTID          = (int)readData[FieldType[Idx++]];		
		int_Grade1                  = (int)readData[FieldType[Idx++]];
		int_Grade2                  = (int)readData[FieldType[Idx++]];
		int_Grade3                  = (int)readData[FieldType[Idx++]];
		int_Grade4                  = (int)readData[FieldType[Idx++]];
		int_Grade5                  = (int)readData[FieldType[Idx++]];
		int_Grade6                  = (int)readData[FieldType[Idx++]];
	}
	
	/// <summary>
	/// Writes seven little-endian Int32 values, 28 bytes per row, with no field tags; LoadData
	/// reads them back by position alone, so both methods must list the fields in the same order.
	/// </summary>
	public void SaveData(System.IO.BinaryWriter BW)
	{
		BW.Write(int_UgradeLevelTID);
		BW.Write(int_Grade1);
		BW.Write(int_Grade2);
		BW.Write(int_Grade3);
		BW.Write(int_Grade4);
		BW.Write(int_Grade5);
		BW.Write(int_Grade6);
	}
	
	/// <summary>
	/// Consumes exactly 28 bytes; a truncated stream makes ReadInt32 throw EndOfStreamException.
	/// </summary>
	public void LoadData(System.IO.BinaryReader BR)
	{
		int_UgradeLevelTID						= BR.ReadInt32(); 
		int_Grade1								= BR.ReadInt32();
		int_Grade2								= BR.ReadInt32();
		int_Grade3								= BR.ReadInt32();
		int_Grade4								= BR.ReadInt32();
		int_Grade5								= BR.ReadInt32();
		int_Grade6								= BR.ReadInt32();
		
	}
}	

/// <summary>
/// Per-level upgrade cost row with one cost for each of six item grades, using the same -1
/// defaults, ordinal column reading and 28-byte layout as Item_NeedUpgradeExpData.
/// </summary>
public class Item_UpgradeCostData
{    
	public int      int_UpgradeLevelTID                   = -1;
	public int      int_ItemGrade1Cost                    = -1;
	public int      int_ItemGrade2Cost                    = -1;
	public int      int_ItemGrade3Cost                    = -1;
	public int      int_ItemGrade4Cost                    = -1;
	public int      int_ItemGrade5Cost                    = -1;
	public int      int_ItemGrade6Cost                    = -1;

	public Item_UpgradeCostData()
	{		
	}
	public void SetDBData(System.Data.IDataReader readData, List<int> FieldType)
	{   
		int    Idx = 0;		
		int_UpgradeLevelTID          = (int)readData[FieldType[Idx++]];		
		int_ItemGrade1Cost           = (int)readData[FieldType[Idx++]];
		int_ItemGrade2Cost           = (int)readData[FieldType[Idx++]];
		int_ItemGrade3Cost           = (int)readData[FieldType[Idx++]];
		int_ItemGrade4Cost           = (int)readData[FieldType[Idx++]];
		int_ItemGrade5Cost           = (int)readData[FieldType[Idx++]];
		int_ItemGrade6Cost           = (int)readData[FieldType[Idx++]];
	}
	
	public void SaveData(System.IO.BinaryWriter BW)
	{
		BW.Write(int_UpgradeLevelTID);
		BW.Write(int_ItemGrade1Cost);
		BW.Write(int_ItemGrade2Cost);
		BW.Write(int_ItemGrade3Cost);
		BW.Write(int_ItemGrade4Cost);
		BW.Write(int_ItemGrade5Cost);
		BW.Write(int_ItemGrade6Cost);
	}
	
	public void LoadData(System.IO.BinaryReader BR)
	{
		int_UpgradeLevelTID              = BR.ReadInt32(); 
		int_ItemGrade1Cost               = BR.ReadInt32();
		int_ItemGrade2Cost               = BR.ReadInt32();
		int_ItemGrade3Cost               = BR.ReadInt32();
		int_ItemGrade4Cost               = BR.ReadInt32();
		int_ItemGrade5Cost               = BR.ReadInt32();
		int_ItemGrade6Cost               = BR.ReadInt32();
	}
}	


/// <summary>
/// Per-level row holding an integer level TID and five float values, one per upgrade type.
/// </summary>
public class Item_UpgradeTypeEffectData
{    
	public int      int_UpgradeLevelTID            = -1;
	public float    float_UpgradeType1             = -1;
	public float    float_UpgradeType2             = -1;
	public float    float_UpgradeType3             = -1;
	public float    float_UpgradeType4             = -1;
	public float    float_UpgradeType5             = -1;

	
	public Item_UpgradeTypeEffectData()
	{		
	}
	public void SetDBData(System.Data.IDataReader readData, List<int> FieldType)
	{   
		int    Idx = 0;		
		int_UpgradeLevelTID          = (int)readData[FieldType[Idx++]];		
		// Going through a string and float.Parse accepts REAL or TEXT columns alike. Both use the
		// invariant culture, so "1.5" reads the same on any device.
		float_UpgradeType1           = float.Parse(Convert.ToString(readData[FieldType[Idx++]], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);		
		float_UpgradeType2           = float.Parse(Convert.ToString(readData[FieldType[Idx++]], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);		
		float_UpgradeType3           = float.Parse(Convert.ToString(readData[FieldType[Idx++]], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);		
		float_UpgradeType4           = float.Parse(Convert.ToString(readData[FieldType[Idx++]], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);		
		float_UpgradeType5           = float.Parse(Convert.ToString(readData[FieldType[Idx++]], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);		
	}
	
	/// <summary>
	/// Each row is one Int32 plus five IEEE 754 singles, 24 bytes; the floats are stored as raw
	/// bits, so unlike SetDBData this path needs no culture handling.
	/// </summary>
	public void SaveData(System.IO.BinaryWriter BW)
	{
		BW.Write(int_UpgradeLevelTID);
		BW.Write(float_UpgradeType1);
		BW.Write(float_UpgradeType2);
		BW.Write(float_UpgradeType3);
		BW.Write(float_UpgradeType4);
		BW.Write(float_UpgradeType5);
	}
	
	public void LoadData(System.IO.BinaryReader BR)
	{
		int_UpgradeLevelTID               = BR.ReadInt32(); 
		float_UpgradeType1                = BR.ReadSingle();
		float_UpgradeType2                = BR.ReadSingle();
		float_UpgradeType3                = BR.ReadSingle();
		float_UpgradeType4                = BR.ReadSingle();
		float_UpgradeType5                = BR.ReadSingle();
	}
}	
	

/// <summary>
/// Scene singleton that owns the experience table keyed by int_UgradeLevelTID.
/// </summary>
public class Item_NeedUpgradeExpDataMgr : MonoBehaviour
{ 
	/// <summary>
	/// Values are ordinals within the select built in LoadTemplateFullLoad, not table-wide
	/// positions, so they must follow the order in which columns are appended there.
	/// </summary>
	public enum eDBFIELD
	{
		int_UgradeLevelTID               =        0,
		int_Grade1               =        1,
		int_Grade2               =        2,
		int_Grade3               =        3,
		int_Grade4               =        4,
		int_Grade5               =        5,
		int_Grade6               =        6,

	};
	
	
	public  bool			DebugMessage		= false;
	
	private Dictionary<int, Item_NeedUpgradeExpData>  m_TemplateContainer   = new Dictionary<int, Item_NeedUpgradeExpData>();
	static private Item_NeedUpgradeExpDataMgr s_instance = null;

    /// <summary>
    /// Resolves lazily: first the cached instance, then any component already in the scene, and
    /// only then a new GameObject, with an error logged in that last case. A newly created manager
    /// holds an empty table until a load runs. Adding the component also runs its Awake, which
    /// registers it before the assignment here.
    /// </summary>
    public static Item_NeedUpgradeExpDataMgr instance
    {
        get
        {
            if (null == s_instance)
            {
				s_instance = UnityEngine.Object.FindObjectOfType(typeof(Item_NeedUpgradeExpDataMgr)) as Item_NeedUpgradeExpDataMgr;
                if ( null == s_instance )
				{
					Debug.LogError("Item_NeedUpgradeExpDataMgr");					
					s_instance = new GameObject("Item_NeedUpgradeExpDataMgr").AddComponent(typeof(Item_NeedUpgradeExpDataMgr)) as Item_NeedUpgradeExpDataMgr;
				}
            }

            return s_instance;
        }
    }

	/// <summary>
	/// Returns null, not a default row, for an unknown TID.
	/// </summary>
	public Item_NeedUpgradeExpData FindItemTemplate(int nTID)
	{
		if(m_TemplateContainer.ContainsKey(nTID))
		{
			return m_TemplateContainer[nTID];
		}		
		return null;
	}
	
	/// <summary>
	/// Prefers the row one level above nTID and falls back to nTID itself only when that next row
	/// is missing. Example: with rows 3 and 4 present, nTID 3 and grade 2 returns row 4's
	/// int_Grade2; with only row 3 it returns row 3's int_Grade2. A grade outside 1 to 6, or
	/// neither row present, gives -1, the same value as an unset field.
	/// </summary>
	public int FindGradeMaxExp(int nTID, int grade)
	{
		if(m_TemplateContainer.ContainsKey(nTID+1))
		{
			if(grade == 1)
			{
				return m_TemplateContainer[nTID+1].int_Grade1;
			}
			else if(grade == 2)
			{
				return m_TemplateContainer[nTID+1].int_Grade2;
			}
			else if(grade == 3)
			{
				return m_TemplateContainer[nTID+1].int_Grade3;
			}
			else if(grade == 4)
			{
				return m_TemplateContainer[nTID+1].int_Grade4;
			}
			else if(grade == 5)
			{
				return m_TemplateContainer[nTID+1].int_Grade5;
			}
			else if(grade == 6)
			{
				return m_TemplateContainer[nTID+1].int_Grade6;
			}
		}

		if(m_TemplateContainer.ContainsKey(nTID))
		{
			if(grade == 1)
			{
				return m_TemplateContainer[nTID].int_Grade1;
			}
			else if(grade == 2)
			{
				return m_TemplateContainer[nTID].int_Grade2;
			}
			else if(grade == 3)
			{
				return m_TemplateContainer[nTID].int_Grade3;
			}
			else if(grade == 4)
			{
				return m_TemplateContainer[nTID].int_Grade4;
			}
			else if(grade == 5)
			{
				return m_TemplateContainer[nTID].int_Grade5;
			}
			else if(grade == 6)
			{
				return m_TemplateContainer[nTID].int_Grade6;
			}
		}		
		return -1;
	}

	/// <summary>
	/// Scans every row and keeps the key of the last row whose threshold for this grade is strictly
	/// below exp. Example: grade-1 thresholds 0, 100 and 250 on keys 1, 2 and 3 with exp 120 match
	/// keys 1 and 2, giving 2 when rows are visited in key order; exp 100 matches only key 1. The
	/// answer follows Dictionary enumeration order, not key order. Returns 0 when nothing matches
	/// or the grade is outside 1 to 6.
	/// </summary>
	public int FindGradeLevelByEXP(int grade, int exp)
	{
		int find_level = 0;
		foreach (KeyValuePair<int, Item_NeedUpgradeExpData> data in m_TemplateContainer)
		{
			if(grade == 1)
			{
				if(exp>data.Value.int_Grade1)
				{
					find_level = data.Key;
				}
			}
			else if(grade == 2)
			{
				if(exp>data.Value.int_Grade2)
				{
					find_level = data.Key;
				}
			}
			else if(grade == 3)
			{
				if(exp>data.Value.int_Grade3)
				{
					find_level = data.Key;
				}
			}
			else if(grade == 4)
			{
				if(exp>data.Value.int_Grade4)
				{
					find_level = data.Key;
				}
			}
			else if(grade == 5)
			{
				if(exp>data.Value.int_Grade5)
				{
					find_level = data.Key;
				}
			}
			else if(grade == 6)
			{
				if(exp>data.Value.int_Grade6)
				{
					find_level = data.Key;
				}
			}
		}		
		return find_level;
	}
	/// <summary>
	/// Returns false when the export file is absent, when OpenDB refuses, or when the query yields
	/// no reader or no fields; it returns true once the table is read and the binary export is
	/// written. The container isn't cleared first, so rows from earlier loads stay and block new
	/// rows with the same TID.
	/// </summary>
	public bool LoadTemplateFullLoad()
	{
		string path = Application.persistentDataPath + "/Export/Item_NeedUpgradeExp";
		path += ".db";
		if (!System.IO.File.Exists(path)) return  false;
		
		string columns = string.Empty;
		List<int> FieldType = new List<int>();
		// Each column name is appended together with its eDBFIELD ordinal, so position n in
		// FieldType names the n-th selected column; SetDBData depends on this pairing.
		columns = " int_UgradeLevelTID ";											FieldType.Add((int)eDBFIELD.int_UgradeLevelTID );
		columns += ", int_Grade1 ";									FieldType.Add((int)eDBFIELD.int_Grade1 );
		columns += ", int_Grade2 ";	                                        FieldType.Add((int)eDBFIELD.int_Grade2 );
		columns += ", int_Grade3 ";											FieldType.Add((int)eDBFIELD.int_Grade3 );
		columns += ", int_Grade4 ";											FieldType.Add((int)eDBFIELD.int_Grade4 );
		columns += ", int_Grade5 ";	                                        FieldType.Add((int)eDBFIELD.int_Grade5 );
		columns += ", int_Grade6 ";											FieldType.Add((int)eDBFIELD.int_Grade6 );
		
		if (OpenDB())
		{			
			System.Data.IDataReader TempResult = TemplateDataManager.instance.ReadFullSelectTableToDataReader("Item_NeedUpgradeExp", columns);
			// CloseDB also runs on this early exit, so a query that returns nothing usable does
			// not leave the database open.
			if(TempResult == null || TempResult.FieldCount <= 0)
			{
				CloseDB();
				return false;
			}
			
			Item_NeedUpgradeExpData Template = null;
			
			while (TempResult.Read())
			{
				Template = new Item_NeedUpgradeExpData();
				Template.SetDBData(TempResult, FieldType);
				
				if(!m_TemplateContainer.ContainsKey(Template.int_UgradeLevelTID))
					m_TemplateContainer.Add(Template.int_UgradeLevelTID, Template);
				else
				{
					Debug.LogError("Find Overlap Key " + Template.int_UgradeLevelTID);
					Template = null;
				}
			}
			
			CloseDB();
		}
		else
		{
			return false;
		}
		
		// The export goes to a subfolder of the project data folder named by the current date, as
		// a .gd file that LoadTemplate can read; an existing file of that name is overwritten.
		string path1 = Application.dataPath + "/CustomAssetBundle/" + Util.GetCurrentDate();
		string purePath = Util.MakeDiectory(path1);
		string filename = purePath + "Item_NeedUpgradeExp.gd";
		Debug.LogError( filename);
		SaveTemplate(filename);
		
		return true;
	}
	
	
	/// <summary>
	/// Expects the layout SaveTemplate writes: an Int32 version, an Int32 row count, then that many
	/// 28-byte rows. The table is cleared before reading, so an exception partway leaves only the
	/// rows read so far. Returns false only when the file is missing.
	/// </summary>
	public bool LoadTemplate(string FileName)
	{
		if (!System.IO.File.Exists(FileName)) return  false;
		
		m_TemplateContainer.Clear();
		System.IO.FileStream fs = System.IO.File.OpenRead(FileName);
		if (fs != null)
		{
			System.IO.BinaryReader sw = new System.IO.BinaryReader(fs);
			if (sw != null)
			{
				int	TemplateVersion				= 0;
				TemplateVersion = sw.ReadInt32();	
				int TemplateCount				= sw.ReadInt32();
				for (int i = 0; i < TemplateCount; ++i)
				{
					Item_NeedUpgradeExpData Template = new Item_NeedUpgradeExpData();
					Template.LoadData(sw);												
					// Each row is read before the duplicate check, so a skipped row still moves
					// the stream past its 28 bytes and the next row stays aligned.
					if(!m_TemplateContainer.ContainsKey(Template.int_UgradeLevelTID))	
					{
						m_TemplateContainer.Add(Template.int_UgradeLevelTID, Template);
					}
					else
					{
						Debug.LogError("Exist Same Key-->ID:" + Template.int_UgradeLevelTID);
					}
				}
				sw.Close();
			}
			fs.Close();
		}
		
		return true;
	}	
	
	
    /// <summary>
    /// FileMode.Create truncates any existing file. The header carries the fixed version 100000 and
    /// the dictionary's count, which matches the rows the loop writes because the dictionary is not
    /// changed in between.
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
					Item_NeedUpgradeExpData Value = (Item_NeedUpgradeExpData)Template.Value;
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
	/// Needs both TemplateDataManager.instance and its SQLITEHANDLER; SetDir is called before
	/// OpenDB so the Design directory is set when the database named after this table opens.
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
		TemplateDataManager.instance.SQLITEHANDLER.OpenDB("Item_NeedUpgradeExp", false);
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
	/// Drops the static reference and the table; because the container is left null, any lookup on
	/// this component after quit throws NullReferenceException.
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
	/// Only the first manager to wake becomes the singleton and survives scene loads; a later
	/// duplicate stays in its scene without replacing s_instance.
	/// </summary>
	public void Awake()
	{

		if (null == s_instance)
		{
			UnityEngine.Object.DontDestroyOnLoad(this);
			s_instance = this as Item_NeedUpgradeExpDataMgr; 
		}
	}

	void Start()
	{
	}
	

}

/// <summary>
/// Scene singleton for the upgrade-cost table, built like Item_NeedUpgradeExpDataMgr but keyed by
/// int_UpgradeLevelTID and backed by the Item_UpgradeCost database and table; it offers only the
/// plain TID lookup.
/// </summary>
public class Item_UpgradeCostDataMgr : MonoBehaviour
{ 
	public enum eDBFIELD
	{
		int_UpgradeLevelTID               =        0,
		int_ItemGrade1Cost               =        1,
		int_ItemGrade2Cost               =        2,
		int_ItemGrade3Cost               =        3,
		int_ItemGrade4Cost               =        4,
		int_ItemGrade5Cost               =        5,
		int_ItemGrade6Cost               =        6,
		
	};
	
	
	public  bool			DebugMessage		= false;
	
	private Dictionary<int, Item_UpgradeCostData>  m_TemplateContainer   = new Dictionary<int, Item_UpgradeCostData>();
	static private Item_UpgradeCostDataMgr s_instance = null;
	
    public static Item_UpgradeCostDataMgr instance
    {
        get
        {
            if (null == s_instance)
            {
				s_instance = UnityEngine.Object.FindObjectOfType(typeof(Item_UpgradeCostDataMgr)) as Item_UpgradeCostDataMgr;
                if ( null == s_instance )
				{
					Debug.LogError("Item_UpgradeCostDataMgr");					
					s_instance = new GameObject("Item_UpgradeCostDataMgr").AddComponent(typeof(Item_UpgradeCostDataMgr)) as Item_UpgradeCostDataMgr;
				}
            }
			
            return s_instance;
        }
    }
	
	public Item_UpgradeCostData FindItemTemplate(int nTID)
	{
		if(m_TemplateContainer.ContainsKey(nTID))
		{
			return m_TemplateContainer[nTID];
		}		
		return null;
	}
	
	/// <summary>
	/// Has the same gates and return values as the experience manager's full load; rows accumulate
	/// across calls because the container isn't cleared, and the export is Item_UpgradeCost.gd in
	/// the dated folder.
	/// </summary>
	public bool LoadTemplateFullLoad()
	{
		string path = Application.persistentDataPath + "/Export/Item_UpgradeCost";
		path += ".db";
		if (!System.IO.File.Exists(path)) return  false;
		
		string columns = string.Empty;
		List<int> FieldType = new List<int>();
		columns = " int_UpgradeLevelTID ";											FieldType.Add((int)eDBFIELD.int_UpgradeLevelTID );
		columns += ", int_ItemGrade1Cost ";									FieldType.Add((int)eDBFIELD.int_ItemGrade1Cost );
		columns += ", int_ItemGrade2Cost ";	                                        FieldType.Add((int)eDBFIELD.int_ItemGrade2Cost );
		columns += ", int_ItemGrade3Cost ";											FieldType.Add((int)eDBFIELD.int_ItemGrade3Cost );
		columns += ", int_ItemGrade4Cost ";											FieldType.Add((int)eDBFIELD.int_ItemGrade4Cost );
		columns += ", int_ItemGrade5Cost ";	                                        FieldType.Add((int)eDBFIELD.int_ItemGrade5Cost );
		columns += ", int_ItemGrade6Cost ";											FieldType.Add((int)eDBFIELD.int_ItemGrade6Cost );
		
		if (OpenDB())
		{			
			System.Data.IDataReader TempResult = TemplateDataManager.instance.ReadFullSelectTableToDataReader("Item_UpgradeCost", columns);
			if(TempResult == null || TempResult.FieldCount <= 0)
			{
				CloseDB();
				return false;
			}
			
			Item_UpgradeCostData Template = null;
			
			while (TempResult.Read())
			{
				Template = new Item_UpgradeCostData();
				Template.SetDBData(TempResult, FieldType);
				
				if(!m_TemplateContainer.ContainsKey(Template.int_UpgradeLevelTID))
					m_TemplateContainer.Add(Template.int_UpgradeLevelTID, Template);
				else
				{
					Debug.LogError("Find Overlap Key " + Template.int_UpgradeLevelTID);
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
		string filename = purePath + "Item_UpgradeCost.gd";
		Debug.LogError( filename);
		SaveTemplate(filename);
		
		return true;
	}
	
	
	/// <summary>
	/// Clears the table, then reads a version, a count and that many 28-byte cost rows; returns
	/// false only for a missing file.
	/// </summary>
	public bool LoadTemplate(string FileName)
	{
		if (!System.IO.File.Exists(FileName)) return  false;
		
		m_TemplateContainer.Clear();
		System.IO.FileStream fs = System.IO.File.OpenRead(FileName);
		if (fs != null)
		{
			System.IO.BinaryReader sw = new System.IO.BinaryReader(fs);
			if (sw != null)
			{
				int	TemplateVersion				= 0;
				TemplateVersion = sw.ReadInt32();	
				int TemplateCount				= sw.ReadInt32();
				for (int i = 0; i < TemplateCount; ++i)
				{
					Item_UpgradeCostData Template = new Item_UpgradeCostData();
					Template.LoadData(sw);												
					if(!m_TemplateContainer.ContainsKey(Template.int_UpgradeLevelTID))	
					{
						m_TemplateContainer.Add(Template.int_UpgradeLevelTID, Template);
					}
					else
					{
						Debug.LogError("Exist Same Key-->ID:" + Template.int_UpgradeLevelTID);
					}
				}
				sw.Close();
			}
			fs.Close();
		}
		
		return true;
	}	
	
	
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
					Item_UpgradeCostData Value = (Item_UpgradeCostData)Template.Value;
					Value.SaveData(sw);
				}
				
				//close quanlity
				sw.Close();
			}
			//close quanlity
			fs.Close();
		}
    }	
	
	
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
		TemplateDataManager.instance.SQLITEHANDLER.OpenDB("Item_UpgradeCost", false);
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
	/// After quit the container is null, so any later FindItemTemplate call throws.
	/// </summary>
	void OnApplicationQuit () 
	{
		if (DebugMessage)
			Util.DebugLog("[OnApplicationQuit] TemplateDataManager");
		s_instance = null;
		m_TemplateContainer.Clear();
		m_TemplateContainer = null;
	}
	
	public void Awake()
	{
		
		if (null == s_instance)
		{
			UnityEngine.Object.DontDestroyOnLoad(this);
			s_instance = this as Item_UpgradeCostDataMgr; 
		}
	}
	
	void Start()
	{
	}
	
	
}
