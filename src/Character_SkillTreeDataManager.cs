/*
 * Holds the skill tree layout table in memory and looks rows up by key or by job.
 * LoadTemplateFullLoad reads the exported SQLite table through the shared handler, opening it with
 * OpenDB and closing it with CloseDB. Rows are kept in a list in reader order and also grouped per
 * job id, with both indexes sharing the same row objects. A successful read clears both containers
 * before filling them, so the load can be repeated.
 */
using System.Collections.Generic;
using System.Data;
using UnityEngine;

public class Character_SkillTreeDataManager : MonoBehaviour
{
    /// <summary>
    /// Columns in the order the query selects them. Each member name is the column name in the SQL,
    /// and its value is the index given to SetDBData, so members must keep their order.
    /// </summary>
    public enum eDBFIELD
    {
        int_KeyTID = 0,
        short_JobID,
        int_LearnLineTargetKeyTID,
        int_BaseLine_X_01,
        int_BaseLine_Y_01,
        int_BaseLine_X_02,
        int_BaseLine_Y_02,
        int_BaseLine_X_03,
        int_BaseLine_Y_03,
        int_BaseLine_X_04,
        int_BaseLine_Y_04,
        int_BaseLine_X_05,
        int_BaseLine_Y_05,
        int_BaseLine_X_06,
        int_BaseLine_Y_06,
        int_BaseLine_X_07,
        int_BaseLine_Y_07,
        int_BaseLine_X_08,
        int_BaseLine_Y_08,
    };



    public bool m_DebugMessage = false;

    /// <summary>
    /// All rows in reader order. No duplicate check is made, so two rows may share int_KeyTID.
    /// </summary>
    private List<Character_SkillTreeData> m_TemplateContainer = new List<Character_SkillTreeData>();
    /// <summary>
    /// Rows grouped by short_JobID, holding the same objects as the list.
    /// </summary>
    private Dictionary<int, List<Character_SkillTreeData>> m_TemplateContainerOfJobID = new Dictionary<int, List<Character_SkillTreeData>>();

    private static Character_SkillTreeDataManager s_instance = null;
    /// <summary>
    /// Finds the component already in the scene; failing that, it logs an error and creates a
    /// GameObject with a fresh component, whose containers stay empty until LoadTemplateFullLoad
    /// runs.
    /// </summary>
    public static Character_SkillTreeDataManager instance
    {
        get
        {
            if (null == s_instance)
            {
                s_instance = FindObjectOfType(typeof(Character_SkillTreeDataManager)) as Character_SkillTreeDataManager;
                if (null == s_instance)
                {
                    Debug.LogError("Character_SkillTreeDataManager");
                    GameObject go = new GameObject();
                    go.name = "Character_SkillTreeDataManager";
                    s_instance = go.AddComponent(typeof(Character_SkillTreeDataManager)) as Character_SkillTreeDataManager;
                }
            }
            return s_instance;
        }
    }

    /// <summary>
    /// Keeps the first registered component as the singleton.
    /// </summary>
    void Awake()
    {
        if (null == s_instance)
        {
            s_instance = this;
        }
    }

    /// <summary>
    /// Returns false when TemplateDataManager or its handler is missing. Otherwise it sets the
    /// "Design" directory, opens the Character_SkillTree database and returns true.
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

        TemplateDataManager.instance.SQLITEHANDLER.SetDir("Design");

        TemplateDataManager.instance.SQLITEHANDLER.OpenDB("Character_SkillTree", false);

        return true;
    }

    public void CloseDB()
    {
        if (TemplateDataManager.instance == null)
            return;

        TemplateDataManager.instance.SQLITEHANDLER.CloseDB();
    }

    /// <summary>
    /// Empties every per-job list and both containers, then clears the singleton so the next
    /// instance access searches the scene again.
    /// </summary>
    void OnApplicationQuit()
    {
        if (m_DebugMessage == true)
        {
            Util.DebugLog("[OnApplicationQuit] Character_SkillTreeDataManager");
        }

        s_instance = null;

        m_TemplateContainer.Clear();
        m_TemplateContainer = null;

        foreach (KeyValuePair<int, List<Character_SkillTreeData>> kvp in m_TemplateContainerOfJobID)
        {
            List<Character_SkillTreeData> _templateContainer = kvp.Value;
            _templateContainer.Clear();
            _templateContainer = null;
        }
        m_TemplateContainerOfJobID.Clear();
        m_TemplateContainerOfJobID = null;
    }


    void Start()
    {
    }

    /// <summary>
    /// Returns the live list rather than a copy.
    /// </summary>
    public List<Character_SkillTreeData> GetTemplateContainer()
    {
        return m_TemplateContainer;
    }

    /// <summary>
    /// A linear scan in load order that returns the first row whose int_KeyTID matches, or null.
    /// Example: with rows keyed 7, 9, 7, a query for 7 gives the first row, so later rows with a
    /// repeated key are never returned here.
    /// </summary>
    public Character_SkillTreeData GetTemplateData(int nKeyID)
    {
        foreach (Character_SkillTreeData data in m_TemplateContainer)
        {
            if (data.int_KeyTID == nKeyID)
                return data;
        }
        return null;
    }

    /// <summary>
    /// Returns the live per-job list, or null for a job id with no rows.
    /// </summary>
    public List<Character_SkillTreeData> GetTemplateDataOfJobID(int nJobID)
    {
        if (m_TemplateContainerOfJobID.ContainsKey(nJobID) == true)
        {
            return m_TemplateContainerOfJobID[nJobID];
        }
        return null;
    }

    /// <summary>
    /// Unlike the other two managers, this one writes no binary cache.
    /// </summary>
    public bool LoadTemplateFullLoad()
    {
        string tableName = "Character_SkillTree";

        // Only existence is checked here; the read goes through the handler that OpenDB opens.
        string strFullPath = Application.persistentDataPath + "/Export/" + "Character_SkillTree";
        strFullPath += ".db";

        if (System.IO.File.Exists(strFullPath) == false)
        {
            return false;
        }

        string sql = string.Empty;
        // sql and iColumn are built pair by pair, so the nth column in the query matches the nth
        // index in iColumn.
        List<int> iColumn = new List<int>();

        sql = " " + eDBFIELD.int_KeyTID.ToString() + " ";
        iColumn.Add((int)eDBFIELD.int_KeyTID);

        sql += ", " + eDBFIELD.short_JobID.ToString() + " ";
        iColumn.Add((int)eDBFIELD.short_JobID);

        sql += ", " + eDBFIELD.int_LearnLineTargetKeyTID.ToString() + " ";
        iColumn.Add((int)eDBFIELD.int_LearnLineTargetKeyTID);

        sql += ", " + eDBFIELD.int_BaseLine_X_01.ToString() + " ";
        iColumn.Add((int)eDBFIELD.int_BaseLine_X_01);

        sql += ", " + eDBFIELD.int_BaseLine_Y_01.ToString() + " ";
        iColumn.Add((int)eDBFIELD.int_BaseLine_Y_01);

        sql += ", " + eDBFIELD.int_BaseLine_X_02.ToString() + " ";
        iColumn.Add((int)eDBFIELD.int_BaseLine_X_02);

        sql += ", " + eDBFIELD.int_BaseLine_Y_02.ToString() + " ";
        iColumn.Add((int)eDBFIELD.int_BaseLine_Y_02);

        sql += ", " + eDBFIELD.int_BaseLine_X_03.ToString() + " ";
        iColumn.Add((int)eDBFIELD.int_BaseLine_X_03);

        sql += ", " + eDBFIELD.int_BaseLine_Y_03.ToString() + " ";
        iColumn.Add((int)eDBFIELD.int_BaseLine_Y_03);

        sql += ", " + eDBFIELD.int_BaseLine_X_04.ToString() + " ";
        iColumn.Add((int)eDBFIELD.int_BaseLine_X_04);

        sql += ", " + eDBFIELD.int_BaseLine_Y_04.ToString() + " ";
        iColumn.Add((int)eDBFIELD.int_BaseLine_Y_04);

        sql += ", " + eDBFIELD.int_BaseLine_X_05.ToString() + " ";
        iColumn.Add((int)eDBFIELD.int_BaseLine_X_05);

        sql += ", " + eDBFIELD.int_BaseLine_Y_05.ToString() + " ";
        iColumn.Add((int)eDBFIELD.int_BaseLine_Y_05);

        sql += ", " + eDBFIELD.int_BaseLine_X_06.ToString() + " ";
        iColumn.Add((int)eDBFIELD.int_BaseLine_X_06);

        sql += ", " + eDBFIELD.int_BaseLine_Y_06.ToString() + " ";
        iColumn.Add((int)eDBFIELD.int_BaseLine_Y_06);

        sql += ", " + eDBFIELD.int_BaseLine_X_07.ToString() + " ";
        iColumn.Add((int)eDBFIELD.int_BaseLine_X_07);

        sql += ", " + eDBFIELD.int_BaseLine_Y_07.ToString() + " ";
        iColumn.Add((int)eDBFIELD.int_BaseLine_Y_07);

        sql += ", " + eDBFIELD.int_BaseLine_X_08.ToString() + " ";
        iColumn.Add((int)eDBFIELD.int_BaseLine_X_08);

        sql += ", " + eDBFIELD.int_BaseLine_Y_08.ToString() + " ";
        iColumn.Add((int)eDBFIELD.int_BaseLine_Y_08);


        if (OpenDB() == true)
        {
            IDataReader DataReader = TemplateDataManager.instance.ReadFullSelectTableToDataReader(tableName, sql);
            // A null reader, or one without columns, closes the database and returns false,
            // leaving the containers as they were.
            if (DataReader == null || DataReader.FieldCount <= 0)
            {
                CloseDB();
                return false;
            }

            Character_SkillTreeData _Data = null;
            // Cleared only after a usable reader is obtained, so a failed load keeps the previous
            // data.
            m_TemplateContainer.Clear();
            m_TemplateContainerOfJobID.Clear();

            while (DataReader.Read())
            {
                _Data = new Character_SkillTreeData();
                _Data.SetDBData(DataReader, iColumn);
                m_TemplateContainer.Add(_Data);
                // Creates the job's list on its first row and appends to it afterwards. Example:
                // rows with job ids 3, 3, 4 give lists of two rows and one row.
                if (m_TemplateContainerOfJobID.ContainsKey(_Data.short_JobID) == true)
                {
                    m_TemplateContainerOfJobID[_Data.short_JobID].Add(_Data);
                }
                else
                {
                    List<Character_SkillTreeData> _List = new List<Character_SkillTreeData>();
                    _List.Add(_Data);
                    m_TemplateContainerOfJobID.Add(_Data.short_JobID, _List);
                }

            }
            CloseDB();
        }
        else
        {
            return false;
        }

        return true;
    }


}
