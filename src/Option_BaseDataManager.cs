/*
 * Holds Option_Base records in an int-keyed dictionary and moves them between an SQLite table read
 * through TemplateDataManager, a binary .gd file and lookups by id. LoadTemplateFullLoad builds
 * the column list, calls OpenDB, reads every row, calls CloseDB and then passes the result to
 * SaveTemplate. LoadTemplate reads that same binary layout back into the dictionary. The
 * dictionary is the state all of these share, and the static instance property hands every caller
 * the same component until OnApplicationQuit drops both.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Data;
using System.IO;

public class Option_BaseDataManager : MonoBehaviour
{
    /// <summary>
    /// Set either by Awake or by the instance getter; the getter only searches or creates when this
    /// is still null, so the first component registered stays in place.
    /// </summary>
    private static Option_BaseDataManager s_instance = null;

    public bool m_DebugMessage = false;

    /// <summary>
    /// Keyed by int_OptionTId. LoadTemplate clears it before reading, but LoadTemplateFullLoad adds
    /// to whatever is already here.
    /// </summary>
    private Dictionary<int, Option_BaseData> m_TemplateContainer = new Dictionary<int, Option_BaseData>();

    public static Option_BaseDataManager instance
    {
        get
        {
            if (null == s_instance)
            {
                // An existing component anywhere in the scene is reused before a new one is made,
                // so a scene-placed manager is not duplicated.
                s_instance = FindObjectOfType(typeof(Option_BaseDataManager)) as Option_BaseDataManager;

                if (null == s_instance)
                {
                    Debug.LogError("Option_BaseDataManager");

                    // With no component found, an error is logged and a new GameObject carrying
                    // one is created, so the getter never returns null.
                    GameObject obj = new GameObject("Option_BaseDataManager");
                    s_instance = obj.AddComponent(typeof(Option_BaseDataManager)) as Option_BaseDataManager;
                }
            }
            return s_instance;
        }
    }


    /// <summary>
    /// Index numbers for the selected columns. LoadTemplateFullLoad puts them in readField for
    /// setDBData, in the same order as its column list. These member names differ from the SQL
    /// column names, which are written there as literals.
    /// </summary>
    public enum eDBFIELD
    {
        eDBFIELD_int_OptionTId                      = 0,
        eDBFIELD_text_OptionTIdName01               = 1,
        eDBFIELD_text_OptionTIdName02               = 2,
        eDBFIELD_text_OptionTIdDescription01        = 3,
        eDBFIELD_int_StatusParnam01                 = 4,
        eDBFIELD_int_StatusParame02                 = 5,
        eDBFIELD_int_statusID1                      = 6,
        eDBFIELD_int_statusID2                      = 7,
        eDBFIELD_text_OptionIconAtlasesBaseName     = 8,
        eDBFIELD_text_OptionIconAtlasesName         = 9,
    };

    void Awake()
    {
        // A second component added later does not replace the registered one.
        if (s_instance == null) s_instance = this;
    }

    public bool OpenDB()
    {
        // Returns false without opening anything when TemplateDataManager or its handler is
        // missing. Once both exist it returns true and does not inspect the handler's own OpenDB
        // result.
        if (null == TemplateDataManager.instance)
        {
            if (m_DebugMessage)
            {
                Util.DebugLog("TemplateDataManager.instance.SQLITEHANDLER == null");
            }
            return false;
        }
        if (null == TemplateDataManager.instance.SQLITEHANDLER)
        {
            if (m_DebugMessage)
            {
                Util.DebugLog("TemplateDataManager.instance.SQLITEHANDLER == null");
            }
            return false;
        }
        // The directory is set on the shared handler before the database is opened on it.
        TemplateDataManager.instance.SQLITEHANDLER.SetDir("Design");
        TemplateDataManager.instance.SQLITEHANDLER.OpenDB("Option_Base", false);
        return true;
    }

    public void CloseDB()
    {

        if (null == TemplateDataManager.instance)
        {
            return;
        }
        TemplateDataManager.instance.SQLITEHANDLER.CloseDB();
    }



    void OnApplicationQuit()
    {
        if (m_DebugMessage)
        {
            Util.DebugLog("[OnApplicationQuit] Zone_BaseDataManager");
        }
        // Clearing the static reference means a later call to the instance getter searches the
        // scene again.
        s_instance = null;
        m_TemplateContainer.Clear();
        m_TemplateContainer = null;
    }

    // Use this for initialization
    void Start()
    {
    }

    public Dictionary<int, Option_BaseData> GameTemplateContainer()
    {
        // Returns the live dictionary, not a copy, so a caller's changes are seen by
        // GetTemplateData and written by SaveTemplate.
        return m_TemplateContainer;
    }

    public Option_BaseData            GetTemplateData(int nTID)
    {
        // Returns null for an unknown id instead of throwing.
        if (m_TemplateContainer.ContainsKey(nTID))
        {
            return m_TemplateContainer[nTID];
        }
        return null;
    }




    /// <summary>
    /// Reads every row from Persistent/Export/Option_Base.db, keeps the first row per id, then
    /// writes the result as a dated .gd file under Assets/CustomAssetBundle. Returns false when
    /// the .db file is missing, OpenDB fails or the query yields no reader or no columns.
    /// </summary>
    public bool LoadTemplateFullLoad()
    {
        string FullPath = Application.persistentDataPath + "/" + "Export" + "/" + "Option_Base";

        FullPath += ".db";

        if (false == System.IO.File.Exists(FullPath)) return false;

        string             filed_phase = string.Empty;

        // readField records each column's enum index in the order the columns are appended. After
        // two steps the text is " int_OptionTId , text_OptionTIdName01 " and readField is [0, 1];
        // it ends with 10 entries.
        List<int>   readField = new List<int>();

        filed_phase  = " int_OptionTId ";
        readField.Add((int)eDBFIELD.eDBFIELD_int_OptionTId);
        filed_phase += ", text_OptionTIdName01 ";
        readField.Add((int)eDBFIELD.eDBFIELD_text_OptionTIdName01);
        filed_phase += ", text_OptionTIdName02 ";
        readField.Add((int)eDBFIELD.eDBFIELD_text_OptionTIdName02);
        filed_phase += ", text_OptionTIDDescription01 ";
        readField.Add((int)eDBFIELD.eDBFIELD_text_OptionTIdDescription01);
        filed_phase += ", int_StatusParamID01 ";
        readField.Add((int)eDBFIELD.eDBFIELD_int_StatusParnam01);
        filed_phase += ", int_StatusParamID02 ";
        readField.Add((int)eDBFIELD.eDBFIELD_int_StatusParame02);
        filed_phase += ", int_StatusID01 ";
        readField.Add((int)eDBFIELD.eDBFIELD_int_statusID1);
        filed_phase += ", int_StatusID02 ";
        readField.Add((int)eDBFIELD.eDBFIELD_int_statusID2);
        filed_phase += ", text_OptionIconAtlasesBaseName ";
        readField.Add((int)eDBFIELD.eDBFIELD_text_OptionIconAtlasesBaseName);
        filed_phase += ", text_OptionIconAtlasesName ";
        readField.Add((int)eDBFIELD.eDBFIELD_text_OptionIconAtlasesName);

        if(OpenDB())
        {
            IDataReader dataReader = TemplateDataManager.instance.ReadFullSelectTableToDataReader("Option_Base", filed_phase);

            // A null reader, or one with no columns, ends the load with false, and CloseDB runs
            // first so the handler is not left open.
            if(dataReader == null || dataReader.FieldCount <= 0 )
            {
                CloseDB();
                return false;
            }
            Option_BaseData addData = null;
            while(dataReader.Read())
            {
                addData = new Option_BaseData();
                addData.setDBData(dataReader, readField);
                // Because the dictionary is not cleared first, an id from an earlier load or a
                // repeated row in the table is logged, and the later row is dropped.
                if(m_TemplateContainer.ContainsKey(addData.int_OptionTId))
                {
                    Debug.LogError("Find Overlap Key" + addData.int_OptionTId.ToString());
                    addData = null;
                }
                else
                    m_TemplateContainer.Add(addData.int_OptionTId, addData);
            }
            CloseDB();
        }
        else
        {
            // When OpenDB fails, nothing is read or saved and CloseDB is not called.
            return false;
        }
        // The save runs only after a successful read. It writes the whole dictionary, including
        // entries that were present before this call.
        string newFilePath = Application.dataPath + "/" + "CustomAssetBundle/" + Util.GetCurrentDate();
        newFilePath = Util.MakeDiectory(newFilePath) + "Option_Base" + ".gd";
        Debug.LogError(newFilePath);
        SaveTemplate(newFilePath);

        return true;
    }


    public bool LoadTemplate(string FileName)
	{
        // A missing file returns false and leaves the current dictionary as it was.
        if (false == System.IO.File.Exists(FileName)) return false;

		m_TemplateContainer.Clear();

        System.IO.FileStream fileStream = System.IO.File.OpenRead(FileName);
        if (null != fileStream)
        {
            BinaryReader binReader = new BinaryReader(fileStream);
            if (null != binReader)
            {
                int header = 0;

                // The header is read only to move past it; its value is not compared.
                header = binReader.ReadInt32();

                // Exactly count records follow. Each LoadData call must consume what SaveData
                // wrote, or every later record is read from the wrong offset.
                int count = binReader.ReadInt32();
                for (int i = 0; i < count; i++)
                {
                    Option_BaseData addData = new Option_BaseData();
                    addData.LoadData(binReader);
                    // For a duplicate id the first record is kept, and the method still returns
                    // true.
                    if (false == m_TemplateContainer.ContainsKey(addData.int_OptionTId))
                    {
                        m_TemplateContainer.Add(addData.int_OptionTId, addData);
                    }
                    else
                    {
                        Debug.LogError("Find Overlap Key" + addData.int_OptionTId.ToString());
                        addData = null;
                    }
                }
                binReader.Close();
            }
            fileStream.Close();
        }
		return true;
	}

    public void SaveTemplate(string FileName)
    {
        // FileMode.Create truncates any existing file at this path.
        System.IO.FileStream fileStream = System.IO.File.Open(FileName, System.IO.FileMode.Create);
        if (null != fileStream)
        {
            BinaryWriter binWriter = new BinaryWriter(fileStream);
            if (null != binWriter)
            {
                // Layout: Int32 header 100000, then an Int32 record count, then each record
                // through SaveData in dictionary enumeration order. LoadTemplate expects exactly
                // this.
                int header = 100000;

                binWriter.Write(header);

                int count = m_TemplateContainer.Count;
                binWriter.Write(count);

                foreach (KeyValuePair<int, Option_BaseData> pair in m_TemplateContainer)
                {
                    Option_BaseData data = pair.Value;

                    data.SaveData(binWriter);
                }
                binWriter.Close();
            }
            fileStream.Close();
        }
    }
}
