/*
 * Loads stage-group rows into a dictionary keyed by group ID and answers lookups on them. Each row
 * holds a group ID and three stage slots, and each slot has a stage ID, an open type, an
 * open-stage ID and a difficulty icon name. Rows come either from the Stage_Group SQLite table
 * through TemplateDataManager, followed by writing a binary .gd copy with SaveTemplate, or from
 * such a .gd file through LoadTemplate. The one instance is reached through the static instance
 * property, and every database read runs between OpenDB and CloseDB.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Data;
using System.IO;

public class Stage_GroupDataManager : MonoBehaviour
{
	public bool m_DebugMessage;	//디버그 메시지.
	
	/// <summary>
	/// Positions of the columns in the select list; LoadTemplateFullLoad adds the same values, 0
	/// through 12, to nColumns.
	/// </summary>
	public enum eDBFIELD
	{
		eDBFIELD_int_StageGroupTID							=	0,
		eDBFIELD_int_StageTID_01							=	1,
		eDBFIELD_int_OpenType_01							=	2,
		eDBFIELD_int_OpenStageTID_01						=	3,
		eDBFIELD_text_DifficultyIconName_01					=	4,
		eDBFIELD_int_StageTID_02							=	5,
		eDBFIELD_int_OpenType_02							=	6,
		eDBFIELD_int_OpenStageTID_02						=	7,
		eDBFIELD_text_DifficultyIconName_02					=	8,
		eDBFIELD_int_StageTID_03							=	9,
		eDBFIELD_int_OpenType_03							=	10,
		eDBFIELD_int_OpenStageTID_03						=	11,
		eDBFIELD_text_DifficultyIconName_03					=	12,
	}
	
	/// <summary>
	/// Keyed by int_StageGroupTID; the first row or record with an ID is kept, and later ones with
	/// the same ID are logged and discarded.
	/// </summary>
	private Dictionary<int, Stage_GroupData> m_TemplateContainer = new Dictionary<int, Stage_GroupData>();	//데이터 컨테이너.


	private static Stage_GroupDataManager s_instance = null;		//인스턴스
	public static Stage_GroupDataManager instance
	{
		get
		{
            // Reuses a component already in the scene; only when none is found does it log an
            // error and create a new GameObject carrying one.
            if (null == s_instance)
            {
				s_instance = FindObjectOfType(typeof( Stage_GroupDataManager )) as Stage_GroupDataManager;
				
                if (null == s_instance)
                {
					Debug.LogError("Stage_GroupDataManager");
					s_instance = new GameObject("Stage_GroupDataManager").AddComponent( typeof( Stage_GroupDataManager ) ) as Stage_GroupDataManager;
                }
            }
			
            return s_instance;
		}
	}
	
	private void Awake()
	{
        // Registers only the first instance to wake, so a component already found by the instance
        // property stays the one returned.
        if (null == s_instance)
		{
            s_instance = this;
		}
	}
	
    /// <summary>
    /// Returns false without touching the database when TemplateDataManager or its SQLite handler
    /// is missing; otherwise sets the "Design" directory, opens Stage_Group and returns true.
    /// </summary>
    public bool OpenDB()
    {
        if (TemplateDataManager.instance == null) 
        {
            if (m_DebugMessage) 
            {
                Util.DebugLog("TemplateDataManager.instance.SQLITEHANDLER == null");
            }
            return false;
        }

        if (TemplateDataManager.instance.SQLITEHANDLER == null) 
        {
            if (m_DebugMessage) 
            {
                Util.DebugLog("TemplateDataManager.instance.SQLITEHANDLER == null");
            }
            return false;
        }

        TemplateDataManager.instance.SQLITEHANDLER.SetDir("Design");
        TemplateDataManager.instance.SQLITEHANDLER.OpenDB("Stage_Group", false);

        return true;
    }

	public void CloseDB()
	{
        if (TemplateDataManager.instance == null)
        {
			return;
        }
        
		TemplateDataManager.instance.SQLITEHANDLER.CloseDB();
	}
	
	private void OnApplicationQuit()
	{
        if (m_DebugMessage)
            Util.DebugLog("[OnApplicationQuit] Stage_GroupDataManager");

        // After this the container is null, so calling a load method or lookup on this component
        // afterwards would throw.
        s_instance = null;
        m_TemplateContainer.Clear();
        m_TemplateContainer = null;
	}
	
	/// <summary>
	/// Requires Export/Stage_Group.db under the persistent data path, and returns false if it is
	/// absent, if OpenDB fails, or if the reader is null or has no fields. The container isn't
	/// cleared here, so IDs that are already loaded are reported as overlaps and skipped.
	/// </summary>
	public bool LoadTemplateFullLoad()
	{
		string fileName = Application.persistentDataPath + ("/Export/" + "Stage_Group");

		fileName += ".db";
		
		if(!System.IO.File.Exists(fileName))
		{
			return false;
		}

     	string SQLSTRING = string.Empty;
     	List< int > nColumns = new List< int >();

		// Each name gets a trailing space and every name after the first gets a leading comma, so
		// the first two steps give " int_StageGroupTID , int_StageTID_01 ". Each nColumns entry is
		// the position of the name just added.
		SQLSTRING = " " + "int_StageGroupTID" + " ";
		nColumns.Add(0);

		SQLSTRING += (", " + "int_StageTID_01" + " ");
		nColumns.Add(1);

		SQLSTRING += (", " + "int_OpenType_01" + " ");
		nColumns.Add(2);

		SQLSTRING += (", " + "int_OpenStageTID_01" + " ");
		nColumns.Add(3);

		SQLSTRING += (", " + "text_DifficultyIconName_01" + " ");
		nColumns.Add(4);

		SQLSTRING += (", " + "int_StageTID_02" + " ");
		nColumns.Add(5);

		SQLSTRING += (", " + "int_OpenType_02" + " ");
		nColumns.Add(6);

		SQLSTRING += (", " + "int_OpenStageTID_02" + " ");
		nColumns.Add(7);

		SQLSTRING += (", " + "text_DifficultyIconName_02" + " ");
		nColumns.Add(8);

		SQLSTRING += (", " + "int_StageTID_03" + " ");
		nColumns.Add(9);

		SQLSTRING += (", " + "int_OpenType_03" + " ");
		nColumns.Add(10);

		SQLSTRING += (", " + "int_OpenStageTID_03" + " ");
		nColumns.Add(11);

		SQLSTRING += (", " + "text_DifficultyIconName_03" + " ");
		nColumns.Add(12);		

		if (OpenDB())
		{
            IDataReader result = TemplateDataManager.instance.ReadFullSelectTableToDataReader("Stage_Group", SQLSTRING);

            if (result == null || result.FieldCount <= 0)
            {
                CloseDB();
				return false;
            }
			
			Stage_GroupData data = null;
			
			while( result.Read() )
			{
				data =  new Stage_GroupData();	//생성
				// SetDBData reads the row by the positions in nColumns, so that list, the select
				// string and eDBFIELD must stay in the same order.
				data.SetDBData(result, nColumns);	//데이터 기입.
				if (m_TemplateContainer.ContainsKey(data.int_StageGroupTID))
				{
					Debug.LogError("Find Overlap Key" + data.int_StageGroupTID.ToString());
					data = null;
				}
				else
				{
					m_TemplateContainer.Add(data.int_StageGroupTID, data);
				}
			}
			
			CloseDB();
		}
		else
		{
			return false;
		}

		// The .gd copy goes into a folder named by the current date under the project's
		// CustomAssetBundle path, with the directory string returned by Util.MakeDiectory used as
		// the prefix.
		string exportPath = Application.dataPath + "/CustomAssetBundle/" + Util.GetCurrentDate();
		string savePath = Util.MakeDiectory(exportPath) + "Stage_Group" + ".gd";
		Debug.LogError(savePath);
		SaveTemplate(savePath);

		return true;
	}

	/// <summary>
	/// Returns false only when the file doesn't exist; otherwise it replaces the whole container.
	/// The layout must match SaveTemplate: an int32 version, which is read but not compared, then
	/// an int32 record count, then that many records each read by LoadData.
	/// </summary>
	public bool LoadTemplate(string FileName)
	{
		if(!System.IO.File.Exists(FileName))
		{
			return false;
		}

		m_TemplateContainer.Clear();

		//	파일 읽기		
		FileStream fs =  File.OpenRead(FileName);

		if(null != fs)
		{
			BinaryReader br = new BinaryReader(fs);

			if(null != br)
			{
				int Version = 0;
				Version = br.ReadInt32();

				int TotalSize = 0;
				TotalSize = br.ReadInt32();

				for(int i = 0; i < TotalSize; i++)
				{
					Stage_GroupData newStage_GroupData = new Stage_GroupData();
					newStage_GroupData.LoadData(br);

					if(!m_TemplateContainer.ContainsKey(newStage_GroupData.int_StageGroupTID))
					{
						m_TemplateContainer.Add(newStage_GroupData.int_StageGroupTID, newStage_GroupData);
					}
					else
					{
						Debug.LogError("Exist Same Key-->ID:" + newStage_GroupData.int_StageGroupTID);
					}
				}

				br.Close();
			}

			fs.Close();
		}

		return true;
	}

	/// <summary>
	/// FileMode.Create overwrites an existing file. The count written first equals the number of
	/// SaveData calls that follow, and records come out in the dictionary's enumeration order.
	/// </summary>
	public void SaveTemplate(string FileName)
	{
		//	파일 쓰기		
		FileStream fs =  System.IO.File.Open(FileName, FileMode.Create);
		
		if(null != fs)
		{
			BinaryWriter bw = new BinaryWriter(fs);
			
			if(null != bw)
			{	
				int Version = 100000;	//100000버전 임시 버전
				bw.Write(Version);

				int TotalSize = m_TemplateContainer.Count;
				bw.Write(TotalSize);

				foreach(KeyValuePair<int, Stage_GroupData> pair in m_TemplateContainer)
				{
					Stage_GroupData templateData = pair.Value;
					templateData.SaveData(bw);
				}
				bw.Close();
			}
			fs.Close();
		}
    }

	// Find Stage_GroupData by Group Template ID
	public Stage_GroupData Get_CurrentGroupData(int GroupTID)
	{
		// The dictionary indexer throws KeyNotFoundException when GroupTID hasn't been loaded.
		return m_TemplateContainer[GroupTID];
	}

	// Check Stage type by GroupTID & StageTID
	public bool Check_OpenType(int GroupTID, int StageTID)
	{
		// Returns true when any of the three slots holds StageTID with open type 1. For example,
		// slot 02 holding StageTID with OpenType_02 = 1 gives true even if slot 01 doesn't match.
		// An unknown GroupTID throws, as in Get_CurrentGroupData.
		bool result = false;
		if(m_TemplateContainer[GroupTID].int_StageTID_01 == StageTID
			&& m_TemplateContainer[GroupTID].int_OpenType_01 == 1)
		{
			result = true;
		}
		if(m_TemplateContainer[GroupTID].int_StageTID_02 == StageTID
			&& m_TemplateContainer[GroupTID].int_OpenType_02 == 1)
		{
			result = true;
		}
			if(m_TemplateContainer[GroupTID].int_StageTID_03 == StageTID
			&& m_TemplateContainer[GroupTID].int_OpenType_03 == 1)
		{
			result = true;
		}

		return result;
	}
}
