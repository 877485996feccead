/*
 * Loads stage-reward rows into a dictionary keyed by each row's stage ID and hands them out
 * through FindItemTemplate. Each row holds a reward ID and a stage ID, followed by eight reward
 * slots of six fields. LoadItemTemplateFullLoad reads the Stage_Reward SQLite table through
 * TemplateDataManager between OpenDB and CloseDB, then writes a binary .gd copy with SaveTemplate.
 * LoadTemplate rebuilds the dictionary from such a file. The one instance comes from the static
 * instance property.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Data;
using System.IO;

public class Stage_RewardDataManager : MonoBehaviour
{
	public bool DebugMessage;	//디버그 메시지.
	/// <summary>
	/// After the two leading IDs, slot n (1 to 8), field k (0 to 5) sits at position 2 + (n - 1) *
	/// 6 + k. For example, int_ItemTID_03 is 2 + 12 + 1 = 15 and text_RewardImgName_08 is 2 + 42 +
	/// 5 = 49.
	/// </summary>
	public enum eDBFIELD
	{
		int_StageRewardTID									=	0,
		int_StageTID										=	1,
		int_IndexTID_01										=	2,
		int_ItemTID_01										=	3,
		int_ItemCount_01									=	4,
		int_ItemProbability_01								=	5,
		text_RewardName_01									=	6,
		text_RewardImgName_01								=	7,
		int_IndexTID_02										=	8,
		int_ItemTID_02										=	9,
		int_ItemCount_02									=	10,
		int_ItemProbability_02								=	11,
		text_RewardName_02									=	12,
		text_RewardImgName_02								=	13,
		int_IndexTID_03										=	14,
		int_ItemTID_03										=	15,
		int_ItemCount_03									=	16,
		int_ItemProbability_03								=	17,
		text_RewardName_03									=	18,
		text_RewardImgName_03								=	19,
		int_IndexTID_04										=	20,
		int_ItemTID_04										=	21,
		int_ItemCount_04									=	22,
		int_ItemProbability_04								=	23,
		text_RewardName_04									=	24,
		text_RewardImgName_04								=	25,
		int_IndexTID_05										=	26,
		int_ItemTID_05										=	27,
		int_ItemCount_05									=	28,
		int_ItemProbability_05								=	29,
		text_RewardName_05									=	30,
		text_RewardImgName_05								=	31,
		int_IndexTID_06										=	32,
		int_ItemTID_06										=	33,
		int_ItemCount_06									=	34,
		int_ItemProbability_06								=	35,
		text_RewardName_06									=	36,
		text_RewardImgName_06								=	37,
		int_IndexTID_07										=	38,
		int_ItemTID_07										=	39,
		int_ItemCount_07									=	40,
		int_ItemProbability_07								=	41,
		text_RewardName_07									=	42,
		text_RewardImgName_07								=	43,
		int_IndexTID_08										=	44,
		int_ItemTID_08										=	45,
		int_ItemCount_08									=	46,
		int_ItemProbability_08								=	47,
		text_RewardName_08									=	48,
		text_RewardImgName_08								=	49,
	}

	/// <summary>
	/// Keyed by int_StageTID, so at most one reward row per stage is kept.
	/// </summary>
	private Dictionary<int, Stage_RewardData> m_TemplateContainer = new Dictionary<int, Stage_RewardData>();	//데이터 컨테이너.

	private static Stage_RewardDataManager s_instance = null;		//인스턴스
	public static Stage_RewardDataManager instance
	{
		get
		{
            // Reuses a component already in the scene; only if none is found does it log an error
            // and create a new GameObject carrying one.
            if (null == s_instance)
            {
				s_instance = FindObjectOfType(typeof( Stage_RewardDataManager )) as Stage_RewardDataManager;
				
                if (null == s_instance)
                {
					Debug.LogError("Stage_RewardDataManager");
					s_instance = new GameObject("Stage_RewardDataManager").AddComponent( typeof( Stage_RewardDataManager ) ) as Stage_RewardDataManager;
                }
            }
			
            return s_instance;
		}
	}
	
	/// <summary>
	/// Keeps the first registered instance; a second component waking later doesn't replace it.
	/// </summary>
	public void Awake()
	{
        if (null == s_instance)
		{
            s_instance = this;
		}
	}
	
    /// <summary>
    /// If TemplateDataManager or its SQLite handler is missing, it returns false and logs only when
    /// DebugMessage is set. Otherwise it opens Stage_Reward in the "Design" directory and returns
    /// true.
    /// </summary>
    public bool OpenDB()
    {
        if (TemplateDataManager.instance == null) 
        {
            if (DebugMessage) 
            {
                Debug.Log("TemplateDataManager.instance.SQLITEHANDLER == null");
            }
            return false;
        }

        if (TemplateDataManager.instance.SQLITEHANDLER == null) 
        {
            if (DebugMessage) 
            {
                Debug.Log("TemplateDataManager.instance.SQLITEHANDLER == null");
            }
            return false;
        }

        TemplateDataManager.instance.SQLITEHANDLER.SetDir("Design");
        TemplateDataManager.instance.SQLITEHANDLER.OpenDB("Stage_Reward", false);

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
        if (DebugMessage)
            Debug.Log("[OnApplicationQuit] TemplateDataManager");
        // After this the container is null, so no further load or lookup can run on this
        // component.
        s_instance = null;
        m_TemplateContainer.Clear();
        m_TemplateContainer = null;
	}
	
	/// <summary>
	/// Requires Export/Stage_Reward.db under the persistent data path. Returns false if the file is
	/// missing, if OpenDB fails, or if the reader is null or has no fields. Otherwise it fills the
	/// container without clearing it first and writes the .gd copy.
	/// </summary>
	public bool LoadItemTemplateFullLoad()
	{
		string fileName = Application.persistentDataPath + ("/Export/" + "Stage_Reward");

		fileName += ".db";
		
		if(!System.IO.File.Exists(fileName))
		{
			return false;
		}

     	string SQLSTRING = string.Empty;
     	List< int > nColumns = new List< int >();

		// Every name after the first gets a leading comma, giving " int_StageRewardTID ,
		// int_StageTID , ..."; nColumns gets the matching position at each step, ending at 49 for
		// 50 columns.
		SQLSTRING = " " + "int_StageRewardTID" + " ";
		nColumns.Add(0);

		SQLSTRING += (", " + "int_StageTID" + " ");
		nColumns.Add(1);

		SQLSTRING += (", " + "int_IndexTID_01" + " ");
		nColumns.Add(2);

		SQLSTRING += (", " + "int_ItemTID_01" + " ");
		nColumns.Add(3);

		SQLSTRING += (", " + "int_ItemCount_01" + " ");
		nColumns.Add(4);

		SQLSTRING += (", " + "int_ItemProbability_01" + " ");
		nColumns.Add(5);

		SQLSTRING += (", " + "text_RewardName_01" + " ");
		nColumns.Add(6);

		SQLSTRING += (", " + "text_RewardImgName_01" + " ");
		nColumns.Add(7);

		SQLSTRING += (", " + "int_IndexTID_02" + " ");
		nColumns.Add(8);

		SQLSTRING += (", " + "int_ItemTID_02" + " ");
		nColumns.Add(9);

		SQLSTRING += (", " + "int_ItemCount_02" + " ");
		nColumns.Add(10);

		SQLSTRING += (", " + "int_ItemProbability_02" + " ");
		nColumns.Add(11);

		SQLSTRING += (", " + "text_RewardName_02" + " ");
		nColumns.Add(12);

		SQLSTRING += (", " + "text_RewardImgName_02" + " ");
		nColumns.Add(13);

		SQLSTRING += (", " + "int_IndexTID_03" + " ");
		nColumns.Add(14);

		SQLSTRING += (", " + "int_ItemTID_03" + " ");
		nColumns.Add(15);

		SQLSTRING += (", " + "int_ItemCount_03" + " ");
		nColumns.Add(16);

		SQLSTRING += (", " + "int_ItemProbability_03" + " ");
		nColumns.Add(17);

		SQLSTRING += (", " + "text_RewardName_03" + " ");
		nColumns.Add(18);

		SQLSTRING += (", " + "text_RewardImgName_03" + " ");
		nColumns.Add(19);

		SQLSTRING += (", " + "int_IndexTID_04" + " ");
		nColumns.Add(20);

		SQLSTRING += (", " + "int_ItemTID_04" + " ");
		nColumns.Add(21);

		SQLSTRING += (", " + "int_ItemCount_04" + " ");
		nColumns.Add(22);

		SQLSTRING += (", " + "int_ItemProbability_04" + " ");
		nColumns.Add(23);

		SQLSTRING += (", " + "text_RewardName_04" + " ");
		nColumns.Add(24);

		SQLSTRING += (", " + "text_RewardImgName_04" + " ");
		nColumns.Add(25);

		SQLSTRING += (", " + "int_IndexTID_05" + " ");
		nColumns.Add(26);

		SQLSTRING += (", " + "int_ItemTID_05" + " ");
		nColumns.Add(27);

		SQLSTRING += (", " + "int_ItemCount_05" + " ");
		nColumns.Add(28);

		SQLSTRING += (", " + "int_ItemProbability_05" + " ");
		nColumns.Add(29);

		SQLSTRING += (", " + "text_RewardName_05" + " ");
		nColumns.Add(30);

		SQLSTRING += (", " + "text_RewardImgName_05" + " ");
		nColumns.Add(31);

		SQLSTRING += (", " + "int_IndexTID_06" + " ");
		nColumns.Add(32);

		SQLSTRING += (", " + "int_ItemTID_06" + " ");
		nColumns.Add(33);

		SQLSTRING += (", " + "int_ItemCount_06" + " ");
		nColumns.Add(34);

		SQLSTRING += (", " + "int_ItemProbability_06" + " ");
		nColumns.Add(35);

		SQLSTRING += (", " + "text_RewardName_06" + " ");
		nColumns.Add(36);

		SQLSTRING += (", " + "text_RewardImgName_06" + " ");
		nColumns.Add(37);

		SQLSTRING += (", " + "int_IndexTID_07" + " ");
		nColumns.Add(38);

		SQLSTRING += (", " + "int_ItemTID_07" + " ");
		nColumns.Add(39);

		SQLSTRING += (", " + "int_ItemCount_07" + " ");
		nColumns.Add(40);

		SQLSTRING += (", " + "int_ItemProbability_07" + " ");
		nColumns.Add(41);

		SQLSTRING += (", " + "text_RewardName_07" + " ");
		nColumns.Add(42);

		SQLSTRING += (", " + "text_RewardImgName_07" + " ");
		nColumns.Add(43);

		SQLSTRING += (", " + "int_IndexTID_08" + " ");
		nColumns.Add(44);

		SQLSTRING += (", " + "int_ItemTID_08" + " ");
		nColumns.Add(45);

		SQLSTRING += (", " + "int_ItemCount_08" + " ");
		nColumns.Add(46);

		SQLSTRING += (", " + "int_ItemProbability_08" + " ");
		nColumns.Add(47);

		SQLSTRING += (", " + "text_RewardName_08" + " ");
		nColumns.Add(48);

		SQLSTRING += (", " + "text_RewardImgName_08" + " ");
		nColumns.Add(49);		

		// nColumns goes to SetDBData for every row, so its order must match both the select string
		// and eDBFIELD.
		if (OpenDB())
		{
            IDataReader result = TemplateDataManager.instance.ReadFullSelectTableToDataReader("Stage_Reward", SQLSTRING);

            if (result == null || result.FieldCount <= 0)
            {
                CloseDB();
				return false;
            }
			
			Stage_RewardData data = null;
			
			while( result.Read() )
			{
				data =  new Stage_RewardData();	//생성
				data.SetDBData(result, nColumns);	//데이터 기입.
				// Because the key is the stage ID, a second row for a stage already present is
				// logged and not stored, even when its reward ID differs.
				if (m_TemplateContainer.ContainsKey(data.int_StageTID))
				{
					Debug.LogError("Find Overlap Key " + data.int_StageTID);
					data = null;
				}
				else
				{
					m_TemplateContainer.Add(data.int_StageTID, data);
				}
			}
			
			CloseDB();
		}
		else
		{
			return false;
		}

		// The copy is written as Stage_Reward.gd in a folder for the current date under the
		// project's CustomAssetBundle path.
		string exportPath = Application.dataPath + "/CustomAssetBundle/" + Util.GetCurrentDate();
		string savePath = Util.MakeDiectory(exportPath) + "Stage_Reward" + ".gd";
		Debug.LogError(savePath);
		SaveTemplate(savePath);

		return true;
	}
	
	/// <summary>
	/// Returns false only when the file is absent; otherwise it clears the container. It then reads
	/// an int32 version, which isn't compared, an int32 count, and that many records through
	/// LoadData. LoadData must read exactly what SaveData writes, or later records are read from
	/// the wrong offsets.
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
					Stage_RewardData newStage_RewardData = new Stage_RewardData();
					newStage_RewardData.LoadData(br);

					if(!m_TemplateContainer.ContainsKey(newStage_RewardData.int_StageTID))
					{
						m_TemplateContainer.Add(newStage_RewardData.int_StageTID, newStage_RewardData);
					}
					else
					{
						Debug.LogError("Exist Same Key-->ID:" + newStage_RewardData.int_StageTID);
					}
				}

				br.Close();
			}

			fs.Close();
		}

		return true;
	}

	/// <summary>
	/// The header holds the version and then the record count, so LoadTemplate knows how many
	/// records to read. FileMode.Create truncates any existing file.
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

				foreach(KeyValuePair<int, Stage_RewardData> pair in m_TemplateContainer)
				{
					Stage_RewardData templateData = pair.Value;
					templateData.SaveData(bw);
				}
				bw.Close();
			}
			fs.Close();
		}
    }	

	/// <summary>
	/// Looks up by stage ID and returns null when that stage has no reward row, rather than
	/// throwing as the dictionary indexer would.
	/// </summary>
	public Stage_RewardData FindItemTemplate(int nint_StageTID)
	{
		if(m_TemplateContainer.ContainsKey(nint_StageTID))
		{
			return m_TemplateContainer[nint_StageTID];
		}

		return null;
	}
}
