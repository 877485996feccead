/*
 * Holds the skill-learning table in memory and answers lookups by row TID, by job id and by skill
 * key. The data comes either from the exported SQLite table through LoadTemplateFullLoad, which
 * then writes a binary .gd copy with SaveTemplate, or from such a .gd file through LoadTemplate.
 * Each loaded row is one Character_SkillLearnData object placed in three indexes: the TID
 * dictionary and the per-job and per-key lists, so a row fetched through any index is the same
 * object. A table read is bracketed by OpenDB before it and CloseDB after it.
 */
using System.Collections.Generic;
using System.Data;
using UnityEngine;

public class Character_SkillLearnDataManager : MonoBehaviour
{

    /// <summary>
    /// Columns in the order the full load selects them. Each member's name is used as the column
    /// name in the query, and its numeric value is the index handed to SetDBData, so renaming a
    /// member changes the query and reordering members changes the column mapping.
    /// </summary>
    public enum eDBFIELD
    {
        int_SkillLearnTID = 0,
        int_KeyTID,
        text_SkillName,
        int_JobID,
        int_SkillWeaponCondition,
        int_SkillLevel,
        int_LearnLevel,
        int_SkillTapTID,
        int_NeedGold,        
        text_IconAtlasesBaseName,
        text_IconAtlasesName,
        int_PriorKeyTID_01,
        int_PriorSkillLevel_01,
        int_PriorKeyTID_02,
        int_PriorSkillLevel_02,
        int_PriorKeyTID_03,
        int_PriorSkillLevel_03,
        int_PriorKeyTID_04,
        int_PriorSkillLevel_04,
        int_PriorType,
        int_SkillIconPoz_X,
        int_SkillIconPoz_Y,
    };

    /// <summary>
    /// When true, OnApplicationQuit writes a trace line through Util.DebugLog.
    /// </summary>
    public bool m_DebugMessage = false;

    /// <summary>
    /// Rows keyed by int_SkillLearnTID. A second row whose TID is already present is logged and
    /// dropped, so each TID maps to one row.
    /// </summary>
    private Dictionary<int, Character_SkillLearnData> m_TemplateContainer = new Dictionary<int, Character_SkillLearnData>();
    /// <summary>
    /// Rows grouped by int_JobID in load order; the lists hold the same objects as
    /// m_TemplateContainer.
    /// </summary>
    private Dictionary<int, List<Character_SkillLearnData>> m_TemplateContainerOfJobID = new Dictionary<int, List<Character_SkillLearnData>>();
    /// <summary>
    /// Rows grouped by int_KeyTID in load order; GetTemplateDataOfMaxSkillLevel,
    /// GetTemplateDataBySkillLevel and GetSkill scan these lists.
    /// </summary>
    private Dictionary<int, List<Character_SkillLearnData>> m_TemplateContainerOfKeyID = new Dictionary<int, List<Character_SkillLearnData>>();

    private static Character_SkillLearnDataManager s_instance = null;

    /// <summary>
    /// A public slot for a chosen row; inside this class it is only reset, in OnApplicationQuit.
    /// </summary>
    public Character_SkillLearnData m_Current_SkilLearnData = null;

    /// <summary>
    /// Resolves the singleton lazily. It first looks for a component already in the scene; failing
    /// that, it logs an error and creates a new GameObject carrying a fresh component. That fresh
    /// component's containers stay empty until a load method runs.
    /// </summary>
    public static Character_SkillLearnDataManager instance
    {
        get
        {
            if (null == s_instance)
            {
                s_instance = FindObjectOfType(typeof(Character_SkillLearnDataManager)) as Character_SkillLearnDataManager;
                if (null == s_instance)
                {
                    Debug.LogError("Character_SkillLearnDataManager");
                    GameObject go = new GameObject();
                    go.name = "Character_SkillLearnDataManager";
                    s_instance = go.AddComponent(typeof(Character_SkillLearnDataManager)) as Character_SkillLearnDataManager;
                }
            }
            return s_instance;
        }
    }

    /// <summary>
    /// Registers this component only if no singleton is set yet, so a later duplicate component
    /// does not replace the first.
    /// </summary>
    void Awake()
    {
        if (null == s_instance)
        {
            s_instance = this;
        }
    }

    /// <summary>
    /// Returns false when TemplateDataManager or its SQLITEHANDLER is missing. Otherwise it points
    /// the handler at the "Design" directory, opens the Character_SkillLearn database and returns
    /// true.
    /// </summary>
    public bool OpenDB()
    {
        if (TemplateDataManager.instance == null)
        {
            Debug.LogError("TemplateDataManager.instance.SQLITEHANDLER == null");
            return false;
        }
        if (TemplateDataManager.instance.SQLITEHANDLER == null)
        {
            Debug.LogError("TemplateDataManager.instance.SQLITEHANDLER == null");
            return false;
        }

        // Set before opening, since the OpenDB call below passes only a database name.
        TemplateDataManager.instance.SQLITEHANDLER.SetDir("Design");

        TemplateDataManager.instance.SQLITEHANDLER.OpenDB("Character_SkillLearn", false);

        return true;
    }

    /// <summary>
    /// Closes the database held by the shared SQLite handler, pairing with OpenDB after each table
    /// read.
    /// </summary>
    public void CloseDB()
    {
        if (TemplateDataManager.instance == null)
            return;

        TemplateDataManager.instance.SQLITEHANDLER.CloseDB();
    }

    /// <summary>
    /// Empties the lists inside both grouping dictionaries, then the dictionaries themselves. It
    /// also drops the singleton reference, so a later access to instance searches the scene again.
    /// </summary>
    void OnApplicationQuit()
    {
        if (m_DebugMessage == true)
        {
            Util.DebugLog("[OnApplicationQuit] Character_SkillLearnDataManager");
        }

        s_instance = null;

        m_TemplateContainer.Clear();
        m_TemplateContainer = null;

        foreach (KeyValuePair<int, List<Character_SkillLearnData>> kvp in m_TemplateContainerOfJobID)
        {
            List<Character_SkillLearnData> _templateContainer = kvp.Value;
            _templateContainer.Clear();
            _templateContainer = null;
        }
        m_TemplateContainerOfJobID.Clear();
        m_TemplateContainerOfJobID = null;

        List<Character_SkillLearnData> _containerOfKey = null;
        foreach (KeyValuePair<int, List<Character_SkillLearnData>> kvp in m_TemplateContainerOfKeyID)
        {
            _containerOfKey = kvp.Value;
            _containerOfKey.Clear();
            _containerOfKey = null;
        }
        m_TemplateContainerOfKeyID.Clear();
        m_TemplateContainerOfKeyID = null;

        m_Current_SkilLearnData = null;
    }


    void Start()
    {

    }

    /// <summary>
    /// Returns the live dictionary rather than a copy, so changes made by the caller alter the
    /// manager's data.
    /// </summary>
    public Dictionary<int, Character_SkillLearnData> GetTemplateContainer()
    {
        return m_TemplateContainer;
    }

    /// <summary>
    /// Returns null when no row with nTID was loaded.
    /// </summary>
    public Character_SkillLearnData GetTemplateData(int nTID)
    {
        if (m_TemplateContainer.ContainsKey(nTID))
        {
            return m_TemplateContainer[nTID];
        }
        return null;
    }

    /// <summary>
    /// Returns the live list for the job, or null when no row had that job id, so callers must
    /// check for null.
    /// </summary>
    public List<Character_SkillLearnData> GetTemplateDataOfJobID(int nJobID)
    {
        if (m_TemplateContainerOfJobID.ContainsKey(nJobID) == true)
        {
            return m_TemplateContainerOfJobID[nJobID];
        }
        return null;
    }

    public List<Character_SkillLearnData> GetTemplateDataOfKeyID(int nKeyID)
    {
        if (m_TemplateContainerOfKeyID.ContainsKey(nKeyID) == true)
        {
            return m_TemplateContainerOfKeyID[nKeyID];
        }
        return null;
    }

    /// <summary>
    /// Returns the row with the highest int_SkillLevel among the rows sharing nKeyID, or null if
    /// the key is absent. Example: levels loaded as 1, 3, 2 give the level 3 row. On a tie the
    /// earlier row stays, because only a strictly greater level replaces it.
    /// </summary>
    public Character_SkillLearnData GetTemplateDataOfMaxSkillLevel(int nKeyID)
    {
        Character_SkillLearnData tempData = null;
        if (m_TemplateContainerOfKeyID.ContainsKey(nKeyID) == true)
        {
            foreach (Character_SkillLearnData data in m_TemplateContainerOfKeyID[nKeyID])
            {
                if (tempData == null)
                {
                    tempData = data;
                    continue;
                }
                if (tempData.int_SkillLevel < data.int_SkillLevel)
                {
                    tempData = data;
                }
            }
            return tempData;
        }
        return tempData;
    }

    /// <summary>
    /// Scans the whole list without stopping, so if two rows share nSkillLevel, the later one in
    /// load order is returned. It returns null when the key or the level is not found.
    /// </summary>
    public Character_SkillLearnData GetTemplateDataBySkillLevel(int nKeyID, int nSkillLevel)
    {
        Character_SkillLearnData tempData = null;
        if (m_TemplateContainerOfKeyID.ContainsKey(nKeyID) == true)
        {
            foreach (Character_SkillLearnData data in m_TemplateContainerOfKeyID[nKeyID])
            {
                if (nSkillLevel == data.int_SkillLevel)
                {
                    tempData = data;
                }
            }
        }
        return tempData;
    }

    /// <summary>
    /// Returns the first row loaded for the key. Unlike the other lookups it never returns null:
    /// for a missing key the caller gets a newly constructed Character_SkillLearnData with its
    /// default values.
    /// </summary>
    public Character_SkillLearnData GetSkill(int SkillKid)
    {
        Character_SkillLearnData tempskillchar = new Character_SkillLearnData();
        if (m_TemplateContainerOfKeyID.ContainsKey(SkillKid) == true)
        {
            foreach (Character_SkillLearnData data in m_TemplateContainerOfKeyID[SkillKid])
            {
                tempskillchar = data;
                break;
            }
        }
        return tempskillchar;
    }
    /// <summary>
    /// Reads the whole table from the exported .db file and then writes the dated binary cache.
    /// Returns false when the file is missing, OpenDB fails or the query fails.
    /// </summary>
    public bool LoadTemplateFullLoad()
    {
        string tableName = "Character_SkillLearn";

        // The exported file is only checked for existence here; the read itself goes through the
        // handler that OpenDB opens.
        string strFullPath = Application.persistentDataPath + "/Export/" + "Character_SkillLearn";
        strFullPath += ".db";

        if (System.IO.File.Exists(strFullPath) == false)
        {
            return false;
        }

        string sql = string.Empty;
        // sql becomes a comma-separated column list and iColumn the matching enum indexes. They
        // are built pair by pair so both keep the same order, which SetDBData relies on for every
        // row.
        List<int> iColumn = new List<int>();

        sql = " " + eDBFIELD.int_SkillLearnTID.ToString() + " ";
        iColumn.Add((int)eDBFIELD.int_SkillLearnTID);

        sql += ", " + eDBFIELD.int_KeyTID.ToString() + " ";
        iColumn.Add((int)eDBFIELD.int_KeyTID);

        // Concatenating the enum value calls its ToString, so this gives the column name just as
        // the other lines do.
        sql += ", " + eDBFIELD.text_SkillName + " ";
        iColumn.Add((int)eDBFIELD.text_SkillName);

        sql += ", " + eDBFIELD.int_JobID.ToString() + " ";
        iColumn.Add((int)eDBFIELD.int_JobID);

        sql += ", " + eDBFIELD.int_SkillWeaponCondition.ToString() + " ";
        iColumn.Add((int)eDBFIELD.int_SkillWeaponCondition);

        sql += ", " + eDBFIELD.int_SkillLevel.ToString() + " ";
        iColumn.Add((int)eDBFIELD.int_SkillLevel);

        sql += ", " + eDBFIELD.int_LearnLevel.ToString() + " ";
        iColumn.Add((int)eDBFIELD.int_LearnLevel);

        sql += ", " + eDBFIELD.int_SkillTapTID.ToString() + " ";
        iColumn.Add((int)eDBFIELD.int_SkillTapTID);

        sql += ", " + eDBFIELD.int_NeedGold.ToString() + " ";
        iColumn.Add((int)eDBFIELD.int_NeedGold);

        sql += ", " + eDBFIELD.text_IconAtlasesBaseName.ToString() + " ";
        iColumn.Add((int)eDBFIELD.text_IconAtlasesBaseName);

        sql += ", " + eDBFIELD.text_IconAtlasesName.ToString() + " ";
        iColumn.Add((int)eDBFIELD.text_IconAtlasesName);

        sql += ", " + eDBFIELD.int_PriorKeyTID_01.ToString() + " ";
        iColumn.Add((int)eDBFIELD.int_PriorKeyTID_01);

        sql += ", " + eDBFIELD.int_PriorSkillLevel_01.ToString() + " ";
        iColumn.Add((int)eDBFIELD.int_PriorSkillLevel_01);

        sql += ", " + eDBFIELD.int_PriorKeyTID_02.ToString() + " ";
        iColumn.Add((int)eDBFIELD.int_PriorKeyTID_02);

        sql += ", " + eDBFIELD.int_PriorSkillLevel_02.ToString() + " ";
        iColumn.Add((int)eDBFIELD.int_PriorSkillLevel_02);

        sql += ", " + eDBFIELD.int_PriorKeyTID_03.ToString() + " ";
        iColumn.Add((int)eDBFIELD.int_PriorKeyTID_03);

        sql += ", " + eDBFIELD.int_PriorSkillLevel_03.ToString() + " ";
        iColumn.Add((int)eDBFIELD.int_PriorSkillLevel_03);

        sql += ", " + eDBFIELD.int_PriorKeyTID_04.ToString() + " ";
        iColumn.Add((int)eDBFIELD.int_PriorKeyTID_04);

        sql += ", " + eDBFIELD.int_PriorSkillLevel_04.ToString() + " ";
        iColumn.Add((int)eDBFIELD.int_PriorSkillLevel_04);

        sql += ", " + eDBFIELD.int_PriorType.ToString() + " ";
        iColumn.Add((int)eDBFIELD.int_PriorType);

        sql += ", " + eDBFIELD.int_SkillIconPoz_X.ToString() + " ";
        iColumn.Add((int)eDBFIELD.int_SkillIconPoz_X);

        sql += ", " + eDBFIELD.int_SkillIconPoz_Y.ToString() + " ";
        iColumn.Add((int)eDBFIELD.int_SkillIconPoz_Y);

        if (OpenDB() == true)
        {
            IDataReader DataReader = TemplateDataManager.instance.ReadFullSelectTableToDataReader(tableName, sql);
            // A missing reader, or one with no columns, counts as failure. The database is closed
            // before returning false so the handler is not left open.
            if (DataReader == null || DataReader.FieldCount <= 0)
            {
                CloseDB();
                return false;
            }

            Character_SkillLearnData _Data = null;

            while (DataReader.Read())
            {
                _Data = new Character_SkillLearnData();
                _Data.SetDBData(DataReader, iColumn);
                // A TID already present, whether from an earlier row or an earlier load, is logged
                // and skipped. The continue keeps the dropped row out of the job and key lists as
                // well.
                if (m_TemplateContainer.ContainsKey(_Data.int_SkillLearnTID))
                {
                    Debug.LogError("Find Overlap Key" + _Data.int_SkillLearnTID.ToString());
                    _Data = null;
                    continue;
                }
                else
                {
                    m_TemplateContainer.Add(_Data.int_SkillLearnTID, _Data);
                }
                // Adds the row to its job's list, creating the list on the first row seen for that
                // job id. Example: rows with job ids 1, 1, 2 leave two entries, holding lists of
                // two rows and one row.
                if (m_TemplateContainerOfJobID.ContainsKey(_Data.int_JobID) == true)
                {
                    m_TemplateContainerOfJobID[_Data.int_JobID].Add(_Data);
                }
                else
                {
                    List<Character_SkillLearnData> _List = new List<Character_SkillLearnData>();
                    _List.Add(_Data);
                    m_TemplateContainerOfJobID.Add(_Data.int_JobID, _List);
                }

                // Groups the rows by skill key in the same way. Each key's list keeps reader
                // order, which is the order that the first-match and last-match lookups above
                // depend on.
                if (m_TemplateContainerOfKeyID.ContainsKey(_Data.int_KeyTID) == true)
                {
                    m_TemplateContainerOfKeyID[_Data.int_KeyTID].Add(_Data);
                }
                else
                {
                    List<Character_SkillLearnData> _List = new List<Character_SkillLearnData>();
                    _List.Add(_Data);
                    m_TemplateContainerOfKeyID.Add(_Data.int_KeyTID, _List);
                }

            }
            CloseDB();
        }
        else
        {
            return false;
        }

        // The cache goes under Application.dataPath, in a folder named by Util.GetCurrentDate,
        // with Util.MakeDiectory's return value used as the prefix for the file name. It is
        // written only after a successful read and close.
        string SavePath = Application.dataPath + "/CustomAssetBundle/" + Util.GetCurrentDate();
        string FileName = Util.MakeDiectory(SavePath) + "Character_SkillLearn.gd";
        // Logs the cache path at error level.
        Debug.LogError(FileName);
        SaveTemplate(FileName);



        return true;
    }

    /// <summary>
    /// Loads rows from a .gd file written by SaveTemplate and returns false only when the file does
    /// not exist. The first int32 is read as a version and not otherwise used; the second is the
    /// row count.
    /// </summary>
    public bool LoadTemplate(string FileName)
    {
        if (System.IO.File.Exists(FileName) == false)
        {
            return false;
        }
        m_TemplateContainer.Clear();

        System.IO.FileStream fs = System.IO.File.OpenRead(FileName);
        if (null != fs)
        {
            System.IO.BinaryReader reader = new System.IO.BinaryReader(fs);
            if (null != reader)
            {

                int iDBVersion = 0;
                iDBVersion = reader.ReadInt32();
                int _count = reader.ReadInt32();
                // Reads exactly _count records. Each LoadData call must consume the same bytes
                // that SaveData wrote, or every later record is misread.
                for (int i = 0; i < _count; ++i)
                {
                    Character_SkillLearnData _Data = new Character_SkillLearnData();
                    _Data.LoadData(reader);
                    // A duplicate TID in the file is logged and skipped, and the skipped row
                    // enters neither grouping list.
                    if (m_TemplateContainer.ContainsKey(_Data.int_SkillLearnTID) == false)
                    {
                        m_TemplateContainer.Add(_Data.int_SkillLearnTID, _Data);

                        if (m_TemplateContainerOfJobID.ContainsKey(_Data.int_JobID) == true)
                        {
                            m_TemplateContainerOfJobID[_Data.int_JobID].Add(_Data);
                        }
                        else
                        {
                            List<Character_SkillLearnData> _List = new List<Character_SkillLearnData>();
                            _List.Add(_Data);
                            m_TemplateContainerOfJobID.Add(_Data.int_JobID, _List);
                        }

                        if (m_TemplateContainerOfKeyID.ContainsKey(_Data.int_KeyTID) == true)
                        {
                            m_TemplateContainerOfKeyID[_Data.int_KeyTID].Add(_Data);
                        }
                        else
                        {
                            List<Character_SkillLearnData> _List = new List<Character_SkillLearnData>();
                            _List.Add(_Data);
                            m_TemplateContainerOfKeyID.Add(_Data.int_KeyTID, _List);
                        }

                    }
                    else
                    {
                        Debug.LogError("Find Overlap Key" + _Data.int_SkillLearnTID.ToString());
                        _Data = null;
                    }

                }
                reader.Close();
            }
            fs.Close();

        }
        return true;
    }

    /// <summary>
    /// Writes the binary cache: an int32 version of 100000, an int32 row count, then each row's
    /// SaveData output in dictionary enumeration order. LoadTemplate reads this same layout back.
    /// </summary>
    public void SaveTemplate(string FileName)
    {
        // FileMode.Create truncates an existing file of that name, so each save replaces the
        // previous cache.
        System.IO.FileStream fs = System.IO.File.Open(FileName, System.IO.FileMode.Create);
        if (null != fs)
        {
            System.IO.BinaryWriter writer = new System.IO.BinaryWriter(fs);
            if (null != writer)
            {
                int iDBVersion = 100000;

                writer.Write(iDBVersion);

                // The count comes from the dictionary, so it matches the number of rows written
                // below, which are only the rows that passed the duplicate check.
                int _count = m_TemplateContainer.Count;
                writer.Write(_count);

                foreach (KeyValuePair<int, Character_SkillLearnData> kvp in m_TemplateContainer)
                {
                    Character_SkillLearnData _Data = kvp.Value;
                    _Data.SaveData(writer);
                }
                writer.Close();
            }
            fs.Close();
        }
    }


}
