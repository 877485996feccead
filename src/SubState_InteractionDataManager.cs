/*
 * Loads rows of sub-state interaction data into a dictionary keyed by sub-state type and
 * round-trips that dictionary through a binary file. LoadTemplateFullLoad builds a column list
 * from eDBFIELD and reads the SQLite table through TemplateDataManager's handler, bracketed by
 * OpenDB and CloseDB. It then writes the result to a dated .gd file with SaveTemplate.
 * LoadTemplate reads such a file back in the same layout: a version, a count, then one item record
 * per entry. In both loaders, a row whose key is already present is logged and dropped, so the
 * first row for a key wins.
 */
using System.Collections.Generic;
using System.IO;
using System.Data;
using UnityEngine;

public class SubState_InteractionDataManager : MonoBehaviour 
{
	/// <summary>
	/// The names of these members become the selected column names through ToString. The row is one
	/// key column followed by 15 groups of command, parameter and target sub-state, 46 columns in
	/// all with values 0 to 45. LoadTemplateFullLoad appends the columns in this same order, so
	/// entry k of its index list is k.
	/// </summary>
	public enum eDBFIELD : int
	{
		short_SubStateType,
		short_CheckCommand_01,
		int_CheckParam_01,
		short_ChangeSubState_01,
		short_CheckCommand_02,
		int_CheckParam_02,
		short_ChangeSubState_02,
		short_CheckCommand_03,
		int_CheckParam_03,
		short_ChangeSubState_03,
		short_CheckCommand_04,
		int_CheckParam_04,
		short_ChangeSubState_04,
		short_CheckCommand_05,
		int_CheckParam_05,
		short_ChangeSubState_05,
		short_CheckCommand_06,
		int_CheckParam_06,
		short_ChangeSubState_06,
		short_CheckCommand_07,
		int_CheckParam_07,
		short_ChangeSubState_07,
		short_CheckCommand_08,
		int_CheckParam_08,
		short_ChangeSubState_08,
		short_CheckCommand_09,
		int_CheckParam_09,
		short_ChangeSubState_09,
		short_CheckCommand_10,
		int_CheckParam_10,
		short_ChangeSubState_10,
		short_CheckCommand_11,
		int_CheckParam_11,
		short_ChangeSubState_11,
		short_CheckCommand_12,
		int_CheckParam_12,
		short_ChangeSubState_12,
		short_CheckCommand_13,
		int_CheckParam_13,
		short_ChangeSubState_13,
		short_CheckCommand_14,
		int_CheckParam_14,
		short_ChangeSubState_14,
		short_CheckCommand_15,
		int_CheckParam_15,
		short_ChangeSubState_15,
	}

	/// <summary>
	/// In the shown code this flag only gates the log line written on application quit.
	/// </summary>
	public bool m_DebugMessage = false;

	static SubState_InteractionDataManager s_instance = null;
	/// <summary>
	/// The component is looked up lazily with FindObjectOfType. If none exists, an error is logged
	/// and a fresh GameObject carrying a new, empty instance is created. Nothing here marks it to
	/// survive scene loads.
	/// </summary>
	public static SubState_InteractionDataManager instance 
	{
		get
		{
			if (null == s_instance)
			{
				// 검색.
				s_instance = FindObjectOfType(typeof(SubState_InteractionDataManager)) as SubState_InteractionDataManager;
				if (null == s_instance)
				{
					Debug.LogError("SubState_InteractionDataManager");
					s_instance = new GameObject( "SubState_InteractionDataManager" ).AddComponent( typeof( SubState_InteractionDataManager ) ) as SubState_InteractionDataManager;
				}
			}
			return s_instance;
		}
	}

	void Awake()
	{
		// A component that wakes after s_instance is already set does not replace it, so the first
		// one found or awakened stays the singleton.
		if(null == s_instance)
		{
			s_instance = this;
		}
	}

	/// <summary>
	/// This is filled by both loaders and read through the getters. LoadTemplate clears it first,
	/// but LoadTemplateFullLoad only adds to it, so a second full load reports every key as an
	/// overlap. OnApplicationQuit sets it to null.
	/// </summary>
	Dictionary<SUB_STATE_TYPE, SubState_InteractionData> m_TemplateContainer = new Dictionary<SUB_STATE_TYPE, SubState_InteractionData>();

	/// <summary>
	/// Both preconditions are checked before the handler is touched. A true result means only that
	/// the handler existed and was pointed at the Design directory; the return value of the
	/// handler's own OpenDB call is not inspected.
	/// </summary>
	public bool OpenDB()
	{
		if(TemplateDataManager.instance == null)
		{
			Debug.LogError("TemplateDataManager.instance.SQLITEHANDLER == null");
			return false;
		}
		
		if(TemplateDataManager.instance.SQLITEHANDLER == null)
		{
			Debug.LogError("TemplateDataManager.instance.SQLITEHANDLER == null");
			return false;
		}
		
		TemplateDataManager.instance.SQLITEHANDLER.SetDir("Design");
		TemplateDataManager.instance.SQLITEHANDLER.OpenDB("SubState_Interaction", false);

		return true;
	}
	
	/// <summary>
	/// Only the manager is checked here, unlike in OpenDB; the handler itself is assumed to be
	/// present.
	/// </summary>
	public void CloseDB()
	{
		if(TemplateDataManager.instance == null)
			return;

		TemplateDataManager.instance.SQLITEHANDLER.CloseDB();
	}

	void OnApplicationQuit()
	{
		if(m_DebugMessage)
		{
			Util.DebugLog("[OnApplicationQuit] SubState_InteractionDataManager");
		}

		// Clearing the static means a later access to instance searches the scene again instead of
		// returning this component.
		s_instance = null;
		
		m_TemplateContainer.Clear();
		m_TemplateContainer = null;
	}

	void Start () 
	{
	}
	
	public Dictionary<SUB_STATE_TYPE, SubState_InteractionData> GetTemplateContainer()
	{
		return m_TemplateContainer;
	}
	
	/// <summary>
	/// The method returns null for an unknown type. Callers must check for null rather than expect
	/// an exception.
	/// </summary>
	public SubState_InteractionData GetTemplateData(SUB_STATE_TYPE nTID)
	{
		if(m_TemplateContainer.ContainsKey(nTID))
			return m_TemplateContainer[nTID];

		return null;
	}

	//--------------------------------
	//Template
	//--------------------------------
	public bool LoadTemplateFullLoad()
	{
		// This existence check is the only use of this path. The database itself is opened through
		// the handler's Design directory and the name SubState_Interaction.
		string strFilePath = Application.persistentDataPath + "/Export/SubState_Interaction";
		strFilePath += ".db";
		
		if ( !File.Exists(strFilePath))
			return false;

		string strSelect = string.Empty;
		List<int> list = new List<int>();
		
		// Each step appends a column name and its enum value. The result looks like "
		// short_SubStateType , short_CheckCommand_01 , int_CheckParam_01 ..." and list becomes 0,
		// 1, 2 up to 45, which SetDBData receives with each reader row.
		strSelect = " " + eDBFIELD.short_SubStateType.ToString() + " ";
		list.Add((int)eDBFIELD.short_SubStateType + 0);
		
		strSelect += ", " + eDBFIELD.short_CheckCommand_01.ToString() + " ";
		list.Add((int)eDBFIELD.short_CheckCommand_01 + 0);

		strSelect += ", " + eDBFIELD.int_CheckParam_01.ToString() + " ";
		list.Add((int)eDBFIELD.int_CheckParam_01 + 0);

		strSelect += ", " + eDBFIELD.short_ChangeSubState_01.ToString() + " ";
		list.Add((int)eDBFIELD.short_ChangeSubState_01 + 0);

		strSelect += ", " + eDBFIELD.short_CheckCommand_02.ToString() + " ";
		list.Add((int)eDBFIELD.short_CheckCommand_02 + 0);

		strSelect += ", " + eDBFIELD.int_CheckParam_02.ToString() + " ";
		list.Add((int)eDBFIELD.int_CheckParam_02 + 0);

		strSelect += ", " + eDBFIELD.short_ChangeSubState_02.ToString() + " ";
		list.Add((int)eDBFIELD.short_ChangeSubState_02 + 0);

		strSelect += ", " + eDBFIELD.short_CheckCommand_03.ToString() + " ";
		list.Add((int)eDBFIELD.short_CheckCommand_03 + 0);

		strSelect += ", " + eDBFIELD.int_CheckParam_03.ToString() + " ";
		list.Add((int)eDBFIELD.int_CheckParam_03 + 0);

		strSelect += ", " + eDBFIELD.short_ChangeSubState_03.ToString() + " ";
		list.Add((int)eDBFIELD.short_ChangeSubState_03 + 0);

		strSelect += ", " + eDBFIELD.short_CheckCommand_04.ToString() + " ";
		list.Add((int)eDBFIELD.short_CheckCommand_04 + 0);

		strSelect += ", " + eDBFIELD.int_CheckParam_04.ToString() + " ";
		list.Add((int)eDBFIELD.int_CheckParam_04 + 0);

		strSelect += ", " + eDBFIELD.short_ChangeSubState_04.ToString() + " ";
		list.Add((int)eDBFIELD.short_ChangeSubState_04 + 0);

		strSelect += ", " + eDBFIELD.short_CheckCommand_05.ToString() + " ";
		list.Add((int)eDBFIELD.short_CheckCommand_05 + 0);

		strSelect += ", " + eDBFIELD.int_CheckParam_05.ToString() + " ";
		list.Add((int)eDBFIELD.int_CheckParam_05 + 0);

		strSelect += ", " + eDBFIELD.short_ChangeSubState_05.ToString() + " ";
		list.Add((int)eDBFIELD.short_ChangeSubState_05 + 0);

		strSelect += ", " + eDBFIELD.short_CheckCommand_06.ToString() + " ";
		list.Add((int)eDBFIELD.short_CheckCommand_06 + 0);

		strSelect += ", " + eDBFIELD.int_CheckParam_06.ToString() + " ";
		list.Add((int)eDBFIELD.int_CheckParam_06 + 0);

		strSelect += ", " + eDBFIELD.short_ChangeSubState_06.ToString() + " ";
		list.Add((int)eDBFIELD.short_ChangeSubState_06 + 0);

		strSelect += ", " + eDBFIELD.short_CheckCommand_07.ToString() + " ";
		list.Add((int)eDBFIELD.short_CheckCommand_07 + 0);

		strSelect += ", " + eDBFIELD.int_CheckParam_07.ToString() + " ";
		list.Add((int)eDBFIELD.int_CheckParam_07 + 0);

		strSelect += ", " + eDBFIELD.short_ChangeSubState_07.ToString() + " ";
		list.Add((int)eDBFIELD.short_ChangeSubState_07 + 0);

		strSelect += ", " + eDBFIELD.short_CheckCommand_08.ToString() + " ";
		list.Add((int)eDBFIELD.short_CheckCommand_08 + 0);

		strSelect += ", " + eDBFIELD.int_CheckParam_08.ToString() + " ";
		list.Add((int)eDBFIELD.int_CheckParam_08 + 0);

		strSelect += ", " + eDBFIELD.short_ChangeSubState_08.ToString() + " ";
		list.Add((int)eDBFIELD.short_ChangeSubState_08 + 0);

		strSelect += ", " + eDBFIELD.short_CheckCommand_09.ToString() + " ";
		list.Add((int)eDBFIELD.short_CheckCommand_09 + 0);

		strSelect += ", " + eDBFIELD.int_CheckParam_09.ToString() + " ";
		list.Add((int)eDBFIELD.int_CheckParam_09 + 0);

		strSelect += ", " + eDBFIELD.short_ChangeSubState_09.ToString() + " ";
		list.Add((int)eDBFIELD.short_ChangeSubState_09 + 0);

		strSelect += ", " + eDBFIELD.short_CheckCommand_10.ToString() + " ";
		list.Add((int)eDBFIELD.short_CheckCommand_10 + 0);

		strSelect += ", " + eDBFIELD.int_CheckParam_10.ToString() + " ";
		list.Add((int)eDBFIELD.int_CheckParam_10 + 0);

		strSelect += ", " + eDBFIELD.short_ChangeSubState_10.ToString() + " ";
		list.Add((int)eDBFIELD.short_ChangeSubState_10 + 0);

		strSelect += ", " + eDBFIELD.short_CheckCommand_11.ToString() + " ";
		list.Add((int)eDBFIELD.short_CheckCommand_11 + 0);

		strSelect += ", " + eDBFIELD.int_CheckParam_11.ToString() + " ";
		list.Add((int)eDBFIELD.int_CheckParam_11 + 0);

		strSelect += ", " + eDBFIELD.short_ChangeSubState_11.ToString() + " ";
		list.Add((int)eDBFIELD.short_ChangeSubState_11 + 0);

		strSelect += ", " + eDBFIELD.short_CheckCommand_12.ToString() + " ";
		list.Add((int)eDBFIELD.short_CheckCommand_12 + 0);

		strSelect += ", " + eDBFIELD.int_CheckParam_12.ToString() + " ";
		list.Add((int)eDBFIELD.int_CheckParam_12 + 0);

		strSelect += ", " + eDBFIELD.short_ChangeSubState_12.ToString() + " ";
		list.Add((int)eDBFIELD.short_ChangeSubState_12 + 0);

		strSelect += ", " + eDBFIELD.short_CheckCommand_13.ToString() + " ";
		list.Add((int)eDBFIELD.short_CheckCommand_13 + 0);

		strSelect += ", " + eDBFIELD.int_CheckParam_13.ToString() + " ";
		list.Add((int)eDBFIELD.int_CheckParam_13 + 0);

		strSelect += ", " + eDBFIELD.short_ChangeSubState_13.ToString() + " ";
		list.Add((int)eDBFIELD.short_ChangeSubState_13 + 0);

		strSelect += ", " + eDBFIELD.short_CheckCommand_14.ToString() + " ";
		list.Add((int)eDBFIELD.short_CheckCommand_14 + 0);

		strSelect += ", " + eDBFIELD.int_CheckParam_14.ToString() + " ";
		list.Add((int)eDBFIELD.int_CheckParam_14 + 0);

		strSelect += ", " + eDBFIELD.short_ChangeSubState_14.ToString() + " ";
		list.Add((int)eDBFIELD.short_ChangeSubState_14 + 0);

		strSelect += ", " + eDBFIELD.short_CheckCommand_15.ToString() + " ";
		list.Add((int)eDBFIELD.short_CheckCommand_15 + 0);

		strSelect += ", " + eDBFIELD.int_CheckParam_15.ToString() + " ";
		list.Add((int)eDBFIELD.int_CheckParam_15 + 0);

		strSelect += ", " + eDBFIELD.short_ChangeSubState_15.ToString() + " ";
		list.Add((int)eDBFIELD.short_ChangeSubState_15 + 0);

		// If OpenDB fails, the method returns false before anything is read, and the container is
		// left as it was.
		if(OpenDB())
		{
			IDataReader reader = TemplateDataManager.instance.ReadFullSelectTableToDataReader("SubState_Interaction", strSelect);
			
			// A null reader or one with no columns counts as failure, but the database is still
			// closed first.
			if(null == reader || reader.FieldCount <= 0)
			{	
				CloseDB();
				return false;
			}
			
			SubState_InteractionData item = null;

			while (reader.Read())
			{
				item = new SubState_InteractionData();
				item.SetDBData(reader, list);
				
				// A duplicate sub-state type keeps the row already stored and discards the new one
				// after logging its key.
				if(m_TemplateContainer.ContainsKey(item.short_SubStateType))
				{
					Debug.LogError("Find Overlap Key" + item.short_SubStateType.ToString());
					item = null;
					continue;
				}
				
				m_TemplateContainer.Add(item.short_SubStateType, item);
			}
			
			CloseDB();		
		}
		else
		{
			return false;
		}

		//-------------------------------------------
		string strPath = Application.dataPath + "/CustomAssetBundle/" + Util.GetCurrentDate();
		// After a successful database load, the container is also saved as SubState_Interaction.gd
		// under a folder named by Util.GetCurrentDate inside
		// Application.dataPath/CustomAssetBundle. The full path is printed through the error log.
		string strFileName = Util.MakeDiectory(strPath) + "SubState_Interaction.gd";
		Debug.LogError(strFileName);

		SaveTemplate(strFileName);
		
		return true;		
	}	

	/// <summary>
	/// A missing file returns false with the container untouched. Otherwise the container is
	/// cleared before reading, so an exception partway through leaves only the items read up to
	/// that point. A successful read returns true even when duplicates were dropped.
	/// </summary>
	public bool LoadTemplate(string FileName)
	{
		if ( !File.Exists(FileName))
			return false;

		m_TemplateContainer.Clear();
		
		FileStream fs = File.OpenRead(FileName);
		if( null != fs )
		{
			BinaryReader br = new BinaryReader(fs);
			if (br != null)
			{
				int _version = 0;
				// The version is read only to advance past it to the count; its value is not
				// compared with the 100000 that SaveTemplate writes.
				_version = br.ReadInt32();
				
				int nCount = 0;
				nCount = br.ReadInt32();

				// Exactly nCount items are read, each by LoadData. This works only if LoadData
				// consumes the same bytes that SaveData wrote for that item.
				for (int i = 0; i < nCount; ++i )
				{
					SubState_InteractionData item = new SubState_InteractionData();
					
					item.LoadData(br);
					
					if(!m_TemplateContainer.ContainsKey(item.short_SubStateType))
					{
						m_TemplateContainer.Add(item.short_SubStateType, item);
					}
					else
					{
						Debug.LogError("Find Overlap Key" + item.short_SubStateType.ToString());
						item = null;
					}
				}
				br.Close();
			}
			fs.Close();
		}

		return true;
	}

	/// <summary>
	/// FileMode.Create replaces any existing file at this path. The layout is an Int32 version of
	/// 100000, an Int32 count, then each item's SaveData output in dictionary enumeration order.
	/// Keys are not written separately; LoadTemplate recovers them from each item's
	/// short_SubStateType.
	/// </summary>
	public void SaveTemplate(string FileName)
	{
		FileStream fs = File.Open(FileName, FileMode.Create);
		if( null != fs )
		{
			BinaryWriter bw = new BinaryWriter(fs);
			if (bw != null)
			{
				int _version = 100000;
				bw.Write(_version);
				
				// The count is taken from the container, so it matches the number of SaveData
				// calls below. LoadTemplate relies on this to know how many records follow.
				int nCount = m_TemplateContainer.Count;
				bw.Write(nCount);
				
				foreach(KeyValuePair<SUB_STATE_TYPE, SubState_InteractionData> item in m_TemplateContainer)
				{
					SubState_InteractionData Data = item.Value;
					Data.SaveData(bw);
				}
				bw.Close();
			}
			fs.Close();
		}
	}
}
