/*
 * Holds the combo base table in memory, one row per int_JobTID, and returns rows by that id.
 * LoadTemplateFullLoad reads the exported SQLite table through the shared handler, then writes a
 * binary .gd copy with SaveTemplate. LoadTemplate fills the dictionary from such a copy instead.
 * The table read opens the database through OpenDB and closes it with CloseDB, both after a full
 * read and when the reader is empty.
 */
using System.Collections.Generic;
using System.Data;
using UnityEngine;

public class Combo_BaseDataManager : MonoBehaviour
{
    /// <summary>
    /// Indexes passed to SetDBData for each selected column. These member names carry a prefix, so
    /// the query spells out the column names as literals, and each literal must stay in the same
    /// position as its member.
    /// </summary>
    public enum eDBFIELD
    {
        eCOMBOBASEDBFIELD_int_JobTID = 0,
        eCOMBOBASEDBFIELD_float_ComboTime,
        eCOMBOBASEDBFIELD_int_ComboEffectValue_01,
        eCOMBOBASEDBFIELD_int_ComboEffectValue_02,
        eCOMBOBASEDBFIELD_int_ComboEffectValue_03,
        eCOMBOBASEDBFIELD_int_ComboEffectValue_04,
        eCOMBOBASEDBFIELD_int_ComboEffectValue_05,
        eCOMBOBASEDBFIELD_text_ComboEffect_01,
        eCOMBOBASEDBFIELD_text_ComboEffect_02,
        eCOMBOBASEDBFIELD_text_ComboEffect_03,
        eCOMBOBASEDBFIELD_text_ComboEffect_04,
        eCOMBOBASEDBFIELD_text_ComboEffect_05,

    };

    public bool m_DebugMessage = false;

    /// <summary>
    /// Rows keyed by int_JobTID. A repeated id is logged and the later row is dropped.
    /// </summary>
    private Dictionary<int, Combo_BaseData> m_TemplateContainer = new Dictionary<int, Combo_BaseData>();

    private static Combo_BaseDataManager s_instance = null;
    /// <summary>
    /// Finds the component already in the scene; failing that, it logs an error and creates a
    /// GameObject with a fresh component, whose dictionary stays empty until a load runs.
    /// </summary>
    public static Combo_BaseDataManager instance
    {
        get
        {
            if (null == s_instance)
            {
                s_instance = FindObjectOfType(typeof(Combo_BaseDataManager)) as Combo_BaseDataManager;
                if (null == s_instance)
                {
                    Debug.LogError("Combo_BaseDataManager");
                    GameObject go = new GameObject();
                    go.name = "Combo_BaseDataManager";
                    s_instance = go.AddComponent(typeof(Combo_BaseDataManager)) as Combo_BaseDataManager;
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
    /// Returns false when TemplateDataManager or its handler is missing, writing the message
    /// through Util.DebugLog only when m_DebugMessage is set. Otherwise it sets the "Design"
    /// directory, opens "Combo_base" and returns true.
    /// </summary>
    public bool OpenDB()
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
            return false;
        }

        TemplateDataManager.instance.SQLITEHANDLER.SetDir("Design");

        TemplateDataManager.instance.SQLITEHANDLER.OpenDB("Combo_base", false);

        return true;
    }

    public void CloseDB()
    {
        if (TemplateDataManager.instance == null)
            return;

        TemplateDataManager.instance.SQLITEHANDLER.CloseDB();
    }

    /// <summary>
    /// Clears the dictionary and the singleton reference, so the next instance access searches the
    /// scene again.
    /// </summary>
    void OnApplicationQuit()
    {
        if (m_DebugMessage == true)
        {
            Util.DebugLog("[OnApplicationQuit] Combo_BaseDataManager");
        }

        s_instance = null;

        m_TemplateContainer.Clear();
        m_TemplateContainer = null;
    }


    void Start()
    {

    }

    /// <summary>
    /// Performs the same lookup as GetTemplateData, returning the row for nTID or null.
    /// </summary>
    public Combo_BaseData GetGameObject(int nTID)
    {
        if (m_TemplateContainer.ContainsKey(nTID))
        {
            return m_TemplateContainer[nTID];
        }
        return null;
    }

    public Combo_BaseData GetTemplateData(int nTID)
    {
        if (m_TemplateContainer.ContainsKey(nTID))
        {
            return m_TemplateContainer[nTID];
        }
        return null;
    }

    /// <summary>
    /// The table and file name here are "Combo_base", the name OpenDB opens. If OpenDB fails,
    /// nothing is written and false is returned.
    /// </summary>
    public bool LoadTemplateFullLoad()
    {
        string tableName = "Combo_base";

        string strFullPath = Application.persistentDataPath + "/Export/" + "Combo_base";
        strFullPath += ".db";

        if (System.IO.File.Exists(strFullPath) == false)
        {
            return false;
        }

        // sql holds literal column names and iColumn the enum indexes in the same order; for
        // example, float_ComboTime is second in both.
        string sql = string.Empty;
        List<int> iColumn = new List<int>();

        sql = " int_JobTID ";
        iColumn.Add((int)eDBFIELD.eCOMBOBASEDBFIELD_int_JobTID);

        sql += ", float_ComboTime ";
        iColumn.Add((int)eDBFIELD.eCOMBOBASEDBFIELD_float_ComboTime);

        sql += ", int_ComboEffectValue_01 ";
        iColumn.Add((int)eDBFIELD.eCOMBOBASEDBFIELD_int_ComboEffectValue_01);

        sql += ", int_ComboEffectValue_02 ";
        iColumn.Add((int)eDBFIELD.eCOMBOBASEDBFIELD_int_ComboEffectValue_02);

        sql += ", int_ComboEffectValue_03 ";
        iColumn.Add((int)eDBFIELD.eCOMBOBASEDBFIELD_int_ComboEffectValue_03);

        sql += ", int_ComboEffectValue_04 ";
        iColumn.Add((int)eDBFIELD.eCOMBOBASEDBFIELD_int_ComboEffectValue_04);

        sql += ", int_ComboEffectValue_05 ";
        iColumn.Add((int)eDBFIELD.eCOMBOBASEDBFIELD_int_ComboEffectValue_05);

        sql += ", text_ComboEffect_01 ";
        iColumn.Add((int)eDBFIELD.eCOMBOBASEDBFIELD_text_ComboEffect_01);

        sql += ", text_ComboEffect_02 ";
        iColumn.Add((int)eDBFIELD.eCOMBOBASEDBFIELD_text_ComboEffect_02);

        sql += ", text_ComboEffect_03 ";
        iColumn.Add((int)eDBFIELD.eCOMBOBASEDBFIELD_text_ComboEffect_03);

        sql += ", text_ComboEffect_04 ";
        iColumn.Add((int)eDBFIELD.eCOMBOBASEDBFIELD_text_ComboEffect_04);

        sql += ", text_ComboEffect_05 ";
        iColumn.Add((int)eDBFIELD.eCOMBOBASEDBFIELD_text_ComboEffect_05);

        if (OpenDB() == true)
        {
            IDataReader DataReader = TemplateDataManager.instance.ReadFullSelectTableToDataReader(tableName, sql);
            // A null or column-less reader closes the database and returns false, and no cache is
            // written.
            if (DataReader == null || DataReader.FieldCount <= 0)
            {
                CloseDB();
                return false;
            }

            Combo_BaseData _Data = null;

            while (DataReader.Read())
            {
                _Data = new Combo_BaseData();
                _Data.SetDBData(DataReader, iColumn);
                // A repeated job id is logged and the row discarded; the first row read for that
                // id stays.
                if (m_TemplateContainer.ContainsKey(_Data.int_JobTID))
                {
                    Debug.LogError("Find Overlap Key" + _Data.int_JobTID.ToString());
                    _Data = null;
                }
                else
                {
                    m_TemplateContainer.Add(_Data.int_JobTID, _Data);
                }
            }
            CloseDB();
        }
        else
        {
            return false;
        }

        // The cache goes under Application.dataPath, in a folder named by Util.GetCurrentDate,
        // with Util.MakeDiectory's return value used as the prefix for the file name. The path is
        // then logged at error level.
        string SavePath = Application.dataPath + "/CustomAssetBundle/" + Util.GetCurrentDate();
        string FileName = Util.MakeDiectory(SavePath) + "Combo_base.gd";
        Debug.LogError(FileName);
        SaveTemplate(FileName);



        return true;
    }

    /// <summary>
    /// Fills the dictionary from a .gd file and returns false only when the file does not exist.
    /// The leading int32 version is read and not otherwise used; the next int32 is the record
    /// count.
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
                // Reads exactly _count records; LoadData must consume what SaveData wrote for each
                // row, or later records are misread.
                for (int i = 0; i < _count; ++i)
                {
                    Combo_BaseData _Data = new Combo_BaseData();
                    _Data.LoadData(reader);
                    if (m_TemplateContainer.ContainsKey(_Data.int_JobTID) == false)
                    {
                        m_TemplateContainer.Add(_Data.int_JobTID, _Data);
                    }
                    else
                    {
                        Debug.LogError("Find Overlap Key" + _Data.int_JobTID.ToString());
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
    /// Writes an int32 version of 100000, the row count, and then each row's SaveData output in
    /// dictionary order. This is the layout LoadTemplate expects.
    /// </summary>
    public void SaveTemplate(string FileName)
    {
        // FileMode.Create truncates any existing file, so each save replaces the previous cache.
        System.IO.FileStream fs = System.IO.File.Open(FileName, System.IO.FileMode.Create);
        if (null != fs)
        {
            System.IO.BinaryWriter writer = new System.IO.BinaryWriter(fs);
            if (null != writer)
            {
                int iDBVersion = 100000;

                writer.Write(iDBVersion);

                int _count = m_TemplateContainer.Count;
                writer.Write(_count);

                foreach (KeyValuePair<int, Combo_BaseData> kvp in m_TemplateContainer)
                {
                    Combo_BaseData _Data = kvp.Value;
                    _Data.SaveData(writer);
                }
                writer.Close();
            }
            fs.Close();
        }
    }


}
