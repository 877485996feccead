/*
 * Loads Option_FixOption rows, one per int_itemTId, into a dictionary and answers lookups by item
 * id. LoadTemplateFullLoad selects all nineteen eDBFIELD columns from the SQLite table through
 * TemplateDataManager's shared handler, between OpenDB and CloseDB, and then writes the dictionary
 * to a binary .gd file with SaveTemplate. LoadTemplate rebuilds the dictionary from a file in that
 * layout. A single component is shared through the static instance property, created on demand
 * when none exists in the scene, and OnApplicationQuit releases both it and the dictionary.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Data;
using System.IO;

public class Option_FixOptionDataMgr : MonoBehaviour
{
    /// <summary>
    /// Assigned by Awake or by the instance getter. The getter only searches or creates while this
    /// is null, so the first registered component is kept.
    /// </summary>
    private static Option_FixOptionDataMgr s_instance = null;

    public bool m_DebugMessage = false;

    /// <summary>
    /// Keyed by int_itemTId and filled by either loader. Only LoadTemplate clears it before
    /// filling.
    /// </summary>
    private Dictionary<int, Option_FixOptionData> m_TemplateContainer = new Dictionary<int, Option_FixOptionData>();

    public static Option_FixOptionDataMgr instance     // Iinstane 属性
    {
        get                             // get访问器
        {
            if ( null == s_instance )
            {
                // A component already in the scene is reused before a new one is created.
                s_instance = FindObjectOfType( typeof(Option_FixOptionDataMgr) ) as Option_FixOptionDataMgr;

                if ( null == s_instance )
                {
                    Debug.LogError( "Option_FixOptionDataMgr" );

                    // With none found, an error is logged and a new GameObject with the component
                    // is made, so callers always get a non-null manager.
                    GameObject obj = new GameObject( "Option_FixOptionDataMgr" );
                    s_instance = obj.AddComponent<Option_FixOptionDataMgr>();
                }
            }
            return s_instance;
        }
    }

    /// <summary>
    /// Member names double as SQL column names, because LoadTemplateFullLoad calls ToString() on
    /// each, so renaming a member renames the column queried. The values run 0 to 18 in declaration
    /// order and reach SetDBData through readField.
    /// </summary>
    public enum eDBFIELD
    {
        int_itemTId,
        int_FixOption01,
        int_RandomMinValue01,
        int_RandomMaxValue01,
        int_FixOption02,
        int_RandomMinValue02,
        int_RandomMaxValue02,
        int_FixOption03,
        int_RandomMinValue03,
        int_RandomMaxValue03,
        int_FixOption04,
        int_RandomMinValue04,
        int_RandomMaxValue04,
        int_FixOption05,
        int_RandomMinValue05,
        int_RandomMaxValue05,
        int_FixOption06,
        int_RandomMinValue06,
        int_RandomMaxValue06,
    };

    void Awake()
    {
        // A later duplicate component does not take over the static reference.
        if( s_instance == null ) s_instance = this;
    }

    public bool OpenDB()
    {
        if ( null == TemplateDataManager.instance )
        {
            // Both failure cases are always logged as errors; m_DebugMessage does not gate them
            // here.
            Debug.LogError("TemplateDataManager.instance.SQLITEHANDLER == null");
            return false;
        }

        if ( null == TemplateDataManager.instance.SQLITEHANDLER )
        {
            Debug.LogError("TemplateDataManager.instance.SQLITEHANDLER == null");
            return false;
        }

        // The directory is set on the shared handler before the database is opened.
        TemplateDataManager.instance.SQLITEHANDLER.SetDir( "Design" );
        TemplateDataManager.instance.SQLITEHANDLER.OpenDB( "Option_FixOption",false );

        // True means both objects were present and the open was requested; the handler's own
        // result is not examined.
        return true;
    }

    public void CloseDB()
    {
        if ( null == TemplateDataManager.instance )
        {
            return;
        }
        // Closes through the same shared handler that OpenDB used.
        TemplateDataManager.instance.SQLITEHANDLER.CloseDB();
    }

    void OnApplicationQuit()
    {
        if(m_DebugMessage)
        {
            Util.DebugLog("[OnApplicationQuit] Option_FixOptionDataMgr");
        }
        // Clearing the static reference makes a later instance call search the scene again.
        s_instance = null;
        m_TemplateContainer.Clear();
        m_TemplateContainer = null;
    }

    // Use this for initialization
    void Start()
    {

    }

    public Option_FixOptionData           GetTemplateData(int nItemID)
    {
        // Returns null for an item id that was never loaded.
        if(m_TemplateContainer.ContainsKey(nItemID))
        {
            return m_TemplateContainer[nItemID];
        }
        return null;
    }



    public bool LoadTemplateFullLoad()
    {
        string FullPath = Application.persistentDataPath + "/" + "Export" + "/" + "Option_FixOption";
            FullPath += ".db";

        // Without the exported database under persistentDataPath/Export, the method returns false
        // before building the query or opening anything.
        if(false == System.IO.File.Exists(FullPath)) return false;

        string            filed_phase = string.Empty;

        List<int>   readField   = new List<int>();

        // Each pair of steps appends one column name and its enum index, so the column list and
        // readField stay aligned. After two steps the text is " int_itemTId , int_FixOption01 "
        // and readField is [0, 1]; after all of them it holds 19 entries.
        filed_phase  =   " " + eDBFIELD.int_itemTId.ToString() +" ";
        readField.Add( (int) eDBFIELD.int_itemTId);
        filed_phase += ", " + eDBFIELD.int_FixOption01.ToString() + " ";
        readField.Add((int)eDBFIELD.int_FixOption01);
        filed_phase += ", " + eDBFIELD.int_RandomMinValue01.ToString() + " ";
        readField.Add((int)eDBFIELD.int_RandomMinValue01);
        filed_phase += ", " + eDBFIELD.int_RandomMaxValue01.ToString() + " ";
        readField.Add((int)eDBFIELD.int_RandomMaxValue01);
        filed_phase += ", " + eDBFIELD.int_FixOption02.ToString() + " ";
        readField.Add((int)eDBFIELD.int_FixOption02);
        filed_phase += ", " + eDBFIELD.int_RandomMinValue02.ToString() + " ";
        readField.Add((int)eDBFIELD.int_RandomMinValue02);
        filed_phase += ", " + eDBFIELD.int_RandomMaxValue02.ToString() + " ";
        readField.Add((int)eDBFIELD.int_RandomMaxValue02);
        filed_phase += ", " + eDBFIELD.int_FixOption03.ToString() + " ";
        readField.Add((int)eDBFIELD.int_FixOption03);
        filed_phase += ", " + eDBFIELD.int_RandomMinValue03.ToString() + " ";
        readField.Add((int)eDBFIELD.int_RandomMinValue03);
        filed_phase += ", " + eDBFIELD.int_RandomMaxValue03.ToString() + " ";
        readField.Add((int)eDBFIELD.int_RandomMaxValue03);
        filed_phase += ", " + eDBFIELD.int_FixOption04.ToString() + " ";
        readField.Add((int)eDBFIELD.int_FixOption04);
        filed_phase += ", " + eDBFIELD.int_RandomMinValue04.ToString() + " ";
        readField.Add((int)eDBFIELD.int_RandomMinValue04);
        filed_phase += ", " + eDBFIELD.int_RandomMaxValue04.ToString() + " ";
        readField.Add((int)eDBFIELD.int_RandomMaxValue04);
        filed_phase += ", " + eDBFIELD.int_FixOption05.ToString() + " ";
        readField.Add((int)eDBFIELD.int_FixOption05);
        filed_phase += ", " + eDBFIELD.int_RandomMinValue05.ToString() + " ";
        readField.Add((int)eDBFIELD.int_RandomMinValue05);
        filed_phase += ", " + eDBFIELD.int_RandomMaxValue05.ToString() + " ";
        readField.Add((int)eDBFIELD.int_RandomMaxValue05);
        filed_phase += ", " + eDBFIELD.int_FixOption06.ToString() + " ";
        readField.Add((int)eDBFIELD.int_FixOption06);
        filed_phase += ", " + eDBFIELD.int_RandomMinValue06.ToString() + " ";
        readField.Add((int)eDBFIELD.int_RandomMinValue06);
        filed_phase += ", " + eDBFIELD.int_RandomMaxValue06.ToString() + " ";
        readField.Add((int)eDBFIELD.int_RandomMaxValue06);

        if (OpenDB())
        {
            IDataReader dataReader =  TemplateDataManager.instance.ReadFullSelectTableToDataReader("Option_FixOption", filed_phase);

            // A null reader, or one reporting no columns, yields false, and CloseDB runs first so
            // the handler is released.
            if(dataReader == null || dataReader.FieldCount <= 0 )
            {
                CloseDB();
                return false;
            }
            Option_FixOptionData addData = null;
            while(dataReader.Read())
            {
                addData = new Option_FixOptionData();
                addData.SetDBData(dataReader, readField);
                // The dictionary is not cleared before this loop, so an id already present from an
                // earlier load, or repeated in the table, is logged, and that later row is
                // discarded.
                if(m_TemplateContainer.ContainsKey(addData.int_itemTId))
                {
                    Debug.LogError("Find Overlap Key " + addData.int_itemTId);
                    addData = null;
                }
                else
                    m_TemplateContainer.Add(addData.int_itemTId, addData);
            }
            CloseDB();
        }
        else
        {
            // When OpenDB fails, nothing is saved and CloseDB is not called.
            return false;
        }
        // The save happens only after the rows were read. It writes everything in the dictionary,
        // not just the rows read in this call.
        string newFilePath = Application.dataPath + "/" + "CustomAssetBundle/" + Util.GetCurrentDate();
        newFilePath = Util.MakeDiectory(newFilePath) + "Option_FixOption" + ".gd";
        Debug.LogError(newFilePath);
        SaveTemplate(newFilePath);
        
        return true;
    }

    public bool             LoadTemplate(string FileName)
	{
        // When the file is missing, false is returned and the loaded data stays untouched.
        if (false == System.IO.File.Exists(FileName)) return false;

		m_TemplateContainer.Clear();

        System.IO.FileStream fileStream = System.IO.File.OpenRead(FileName);
        if (null != fileStream)
        {
            BinaryReader binReader = new BinaryReader(fileStream);
            if (null != binReader)
            {
                int header = 0;

                // The header is consumed only to reach the count; its value is not checked.
                header = binReader.ReadInt32();

                // Reads exactly count records in sequence. Each LoadData must read back precisely
                // what SaveData wrote, or every following record is misread.
                int count = binReader.ReadInt32();
                for (int i = 0; i < count; i++)
                {
                    Option_FixOptionData addData = new Option_FixOptionData();
                    addData.LoadData(binReader);
                    // When ids repeat, the first record wins, and the method still reports true.
                    if (false == m_TemplateContainer.ContainsKey(addData.int_itemTId))
                    {
                        m_TemplateContainer.Add(addData.int_itemTId, addData);
                    }
                    else
                    {
                        Debug.LogError("Find Overlap Key " + addData.int_itemTId);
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
        // FileMode.Create replaces any existing file at this path.
        System.IO.FileStream fileStream = System.IO.File.Open(FileName, System.IO.FileMode.Create);
        if (null != fileStream)
        {
            BinaryWriter binWriter = new BinaryWriter(fileStream);
            if (null != binWriter)
            {
                // Layout: Int32 header 100000, then an Int32 record count, then each record via
                // SaveData in dictionary enumeration order. This is the layout LoadTemplate reads.
                int header = 100000;

                binWriter.Write(header);

                int count = m_TemplateContainer.Count;
                binWriter.Write(count);

                foreach (KeyValuePair<int, Option_FixOptionData> pair in m_TemplateContainer)
                {
                    Option_FixOptionData data = pair.Value;

                    data.SaveData(binWriter);
                }
                binWriter.Close();
            }
            fileStream.Close();
        }
    }
}
