/*
 * Keeps Option_OptionValue records, keyed by int_OptionTId, in a dictionary shared by loading,
 * saving and lookup. LoadTemplateFullLoad selects all thirty-one eDBFIELD columns from the SQLite
 * table through TemplateDataManager's shared handler, between OpenDB and CloseDB. It then stores
 * each row unless its id is already present and writes the whole dictionary to a binary .gd file
 * through SaveTemplate. LoadTemplate reads that binary layout back, and GetTemplateData and
 * GameTemplateContainer expose the result. One component is shared through the static instance
 * property, and OnApplicationQuit releases it together with the dictionary.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Data;
using System.IO;

public class Option_OptionValueDataMgr : MonoBehaviour
{
    /// <summary>
    /// Set by Awake or by the instance getter. Once non-null it is never replaced until
    /// OnApplicationQuit clears it.
    /// </summary>
    private static Option_OptionValueDataMgr s_instance = null;

    public bool m_DebugMessage = false;

    /// <summary>
    /// Keyed by int_OptionTId. LoadTemplate empties it before reading; LoadTemplateFullLoad adds to
    /// existing contents.
    /// </summary>
    private Dictionary<int, Option_OptionValueData> m_TemplateContainer = new Dictionary<int, Option_OptionValueData>();

    public static Option_OptionValueDataMgr instance
    {
        get
        {
            if (null == s_instance)
            {
                // Looks for a component already in the scene before creating one, so a
                // scene-placed manager is reused.
                s_instance = FindObjectOfType(typeof(Option_OptionValueDataMgr)) as Option_OptionValueDataMgr;

                if (null == s_instance)
                {
                    Debug.LogError("Option_OptionValueDataMgr");

                    // Nothing was found, so an error is logged and a fresh GameObject with the
                    // component is created; the getter therefore does not return null.
                    GameObject obj = new GameObject("Option_OptionValueDataMgr");
                    s_instance = obj.AddComponent<Option_OptionValueDataMgr>();
                }
            }
            return s_instance;
        }
    }


    /// <summary>
    /// The member names are used verbatim as SQL column names by LoadTemplateFullLoad, and the
    /// values 0 to 30 match declaration order. They form three runs: seven int_ columns, twelve
    /// float_Lv columns from Lv5 to Lv60 in steps of 5, and twelve int_ columns ending in Apply.
    /// Renaming or reordering a member changes the query and the readField indexes together.
    /// </summary>
    public enum eDBFIELD
    {
        int_OptionTId                               = 0,
        int_RandomBaseValue                         = 1,
        int_RandomMinPercent                        = 2,
        int_RandomMaxPercent                        = 3,
        int_RandomMaxPlus01                         = 4,
        int_RandomMaxPlus02                         = 5,
        int_RandomMaxPlus03                         = 6,
        float_Lv5Value                               = 7,
        float_Lv10Value                              = 8,
        float_Lv15Value                              = 9,
        float_Lv20Value                              = 10,
        float_Lv25Value                              = 11,
        float_Lv30Value                              = 12,
        float_Lv35Value                              = 13,
        float_Lv40Value                              = 14,
        float_Lv45Value                              = 15,
        float_Lv50Value                              = 16,
        float_Lv55Value                             = 17,
        float_Lv60Value                             = 18,
        int_WeaponApply                             = 19,
        int_ArmorHelmetApply                        = 20,
        int_ArmorShoulderApply                      = 21,
        int_ArmorJacketApply                        = 22,
        int_ArmoGlovesApply                         = 23,
        int_ArmorBeltApply                          = 24,
        int_ArmorPantsApply                         = 25,
        int_ArmorShoesApply                         = 26,
        int_NecklaceApply                           = 27,
        int_RingApply                               = 28,
        int_DecorationApply                         = 29,
        int_TokenApply                              = 30,
    
    };

    void Awake()
    {
        // An additional component created later does not replace the registered one.
        if (s_instance == null) s_instance = this;
    }

    public bool OpenDB()
    {
        // Failures are logged only when m_DebugMessage is on, and both cases return false with
        // nothing opened.
        if ( null == TemplateDataManager.instance )
        {
            if (m_DebugMessage)
            {
                Util.DebugLog("TemplateDataManager.instance.SQLITEHANDLER == null");
            }
            return false;
        }
        if ( null == TemplateDataManager.instance.SQLITEHANDLER )
        {
            if (m_DebugMessage)
            {
                Util.DebugLog("TemplateDataManager.instance.SQLITEHANDLER == null");
            }
            return false;
        }
        // The directory is set on the shared handler before this table's database is opened.
        TemplateDataManager.instance.SQLITEHANDLER.SetDir("Design");
        TemplateDataManager.instance.SQLITEHANDLER.OpenDB("Option_OptionValue",false);
        // True means both objects existed and the open was requested; the handler's own result is
        // not consulted.
        return true;
    }

    public void CloseDB()
    {

        if ( null == TemplateDataManager.instance )
        {
            return;
        }
        // Closes through the same shared handler OpenDB used, so it ends whatever that handler
        // currently has open.
        TemplateDataManager.instance.SQLITEHANDLER.CloseDB();
    }



    void OnApplicationQuit()
    {
        if (m_DebugMessage)
        {
            Util.DebugLog("[OnApplicationQuit] Option_OptionValueDataMgr");
        }
        // With the static reference cleared, a later instance call searches the scene again.
        s_instance = null;
        m_TemplateContainer.Clear();
        m_TemplateContainer = null;
    }

    // Use this for initialization
    void Start()
    {
    }

    public Dictionary<int, Option_OptionValueData> GameTemplateContainer()
    {
        // Hands out the live dictionary rather than a copy. Edits by a caller affect
        // GetTemplateData and anything SaveTemplate later writes.
        return m_TemplateContainer;
    }

    public Option_OptionValueData            GetTemplateData(int nTID)
    {
        // An unknown id gives null rather than an exception.
        if (m_TemplateContainer.ContainsKey(nTID))
        {
            return m_TemplateContainer[nTID];
        }
        return null;
    }




    public bool LoadTemplateFullLoad()
    {
        string FullPath = Application.persistentDataPath + "/" + "Export" + "/" + "Option_OptionValue";
        FullPath += ".db";

        // Returns false before any query work when the exported database file is absent under
        // persistentDataPath/Export.
        if (false == System.IO.File.Exists(FullPath)) return false;

        string             filed_phase = string.Empty;
        // Every column appended here is paired with its enum index in readField, keeping the two
        // lists in the same order. After the first two steps the text is " int_OptionTId ,
        // int_RandomBaseValue " and readField is [0, 1].
        List<int> readField = new List<int>();
        filed_phase = " " + eDBFIELD.int_OptionTId.ToString() + " ";
        readField.Add((int)eDBFIELD.int_OptionTId);
        filed_phase += ", " + eDBFIELD.int_RandomBaseValue.ToString() + " ";
        readField.Add((int)eDBFIELD.int_RandomBaseValue);
        filed_phase += ", " + eDBFIELD.int_RandomMinPercent.ToString() + " ";
        readField.Add((int)eDBFIELD.int_RandomMinPercent);
        filed_phase += ", " + eDBFIELD.int_RandomMaxPercent.ToString() + " ";
        readField.Add((int)eDBFIELD.int_RandomMaxPercent);
        filed_phase += ", " + eDBFIELD.int_RandomMaxPlus01.ToString() + " ";
        readField.Add((int)eDBFIELD.int_RandomMaxPlus01);
        filed_phase += ", " + eDBFIELD.int_RandomMaxPlus02.ToString() + " ";
        readField.Add((int)eDBFIELD.int_RandomMaxPlus02);
        filed_phase += ", " + eDBFIELD.int_RandomMaxPlus03.ToString() + " ";
        readField.Add((int)eDBFIELD.int_RandomMaxPlus03);

        // The twelve float_Lv columns take indexes 7 through 18. Lv5 is index 7, and each step of
        // 5 in the level adds one, so Lv60 is 7 + 11 = 18.
        filed_phase += ", " + eDBFIELD.float_Lv5Value.ToString() + " ";
        readField.Add((int)eDBFIELD.float_Lv5Value);
        filed_phase += ", " + eDBFIELD.float_Lv10Value.ToString() + " ";
        readField.Add((int)eDBFIELD.float_Lv10Value);
        filed_phase += ", " + eDBFIELD.float_Lv15Value.ToString() + " ";
        readField.Add((int)eDBFIELD.float_Lv15Value);
        filed_phase += ", " + eDBFIELD.float_Lv20Value.ToString() + " ";
        readField.Add((int)eDBFIELD.float_Lv20Value);
        filed_phase += ", " + eDBFIELD.float_Lv25Value.ToString() + " ";
        readField.Add((int)eDBFIELD.float_Lv25Value);
        filed_phase += ", " + eDBFIELD.float_Lv30Value.ToString() + " ";
        readField.Add((int)eDBFIELD.float_Lv30Value);
        filed_phase += ", " + eDBFIELD.float_Lv35Value.ToString() + " ";
        readField.Add((int)eDBFIELD.float_Lv35Value);
        filed_phase += ", " + eDBFIELD.float_Lv40Value.ToString() + " ";
        readField.Add((int)eDBFIELD.float_Lv40Value);
        filed_phase += ", " + eDBFIELD.float_Lv45Value.ToString() + " ";
        readField.Add((int)eDBFIELD.float_Lv45Value);
        filed_phase += ", " + eDBFIELD.float_Lv50Value.ToString() + " ";
        readField.Add((int)eDBFIELD.float_Lv50Value);
        filed_phase += ", " + eDBFIELD.float_Lv55Value.ToString() + " ";
        readField.Add((int)eDBFIELD.float_Lv55Value);
        filed_phase += ", " + eDBFIELD.float_Lv60Value.ToString() + " ";
        readField.Add((int)eDBFIELD.float_Lv60Value);

        // The twelve Apply columns take indexes 19 through 30. With these, readField ends with 31
        // entries matching the 31 selected columns.
        filed_phase += ", " + eDBFIELD.int_WeaponApply.ToString() + " ";
        readField.Add((int)eDBFIELD.int_WeaponApply);
        filed_phase += ", " + eDBFIELD.int_ArmorHelmetApply.ToString() + " ";
        readField.Add((int)eDBFIELD.int_ArmorHelmetApply);
        filed_phase += ", " + eDBFIELD.int_ArmorShoulderApply.ToString() + " ";
        readField.Add((int)eDBFIELD.int_ArmorShoulderApply);
        filed_phase += ", " + eDBFIELD.int_ArmorJacketApply.ToString() + " ";
        readField.Add((int)eDBFIELD.int_ArmorJacketApply);
        filed_phase += ", " + eDBFIELD.int_ArmoGlovesApply.ToString() + " ";
        readField.Add((int)eDBFIELD.int_ArmoGlovesApply);
        filed_phase += ", " + eDBFIELD.int_ArmorBeltApply.ToString() + " ";
        readField.Add((int)eDBFIELD.int_ArmorBeltApply);
        filed_phase += ", " + eDBFIELD.int_ArmorPantsApply.ToString() + " ";
        readField.Add((int)eDBFIELD.int_ArmorPantsApply);
        filed_phase += ", " + eDBFIELD.int_ArmorShoesApply.ToString() + " ";
        readField.Add((int)eDBFIELD.int_ArmorShoesApply);
        filed_phase += ", " + eDBFIELD.int_NecklaceApply.ToString() + " ";
        readField.Add((int)eDBFIELD.int_NecklaceApply);
        filed_phase += ", " + eDBFIELD.int_RingApply.ToString() + " ";
        readField.Add((int)eDBFIELD.int_RingApply);
        filed_phase += ", " + eDBFIELD.int_DecorationApply.ToString() + " ";
        readField.Add((int)eDBFIELD.int_DecorationApply);
        filed_phase += ", " + eDBFIELD.int_TokenApply.ToString() + " ";
        readField.Add((int)eDBFIELD.int_TokenApply);

        if (OpenDB())
        {
            IDataReader dataReader = TemplateDataManager.instance.ReadFullSelectTableToDataReader("Option_OptionValue", filed_phase);

            // A null reader, or one with no columns, makes the load return false after CloseDB has
            // released the handler.
            if (dataReader == null || dataReader.FieldCount <= 0)
            {
                CloseDB();
                return false;
            }
            Option_OptionValueData addData = null;
            while (dataReader.Read())
            {
                addData = new Option_OptionValueData();
                addData.setDBData(dataReader, readField);
                // The dictionary is not cleared first, so an id already loaded earlier, or
                // repeated within the table, is logged, and the new row is discarded.
                if (m_TemplateContainer.ContainsKey(addData.int_OptionTId))
                {
                    Debug.LogError("Find Overlap Key " + addData.int_OptionTId);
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
        // Saving runs only after a successful read. It writes every entry in the dictionary,
        // including entries that were present before this call.
        string newFilePath = Application.dataPath + "/" + "CustomAssetBundle/" + Util.GetCurrentDate();
        newFilePath = Util.MakeDiectory(newFilePath) + "Option_OptionValue" + ".gd";
        Debug.LogError(newFilePath);
        SaveTemplate(newFilePath);
        
        return true;
    }


    public bool LoadTemplate(string FileName)
    {
        // A missing file gives false and leaves the existing entries untouched; an existing file
        // causes the dictionary to be cleared before reading.
        if (false == System.IO.File.Exists(FileName)) return false;

        m_TemplateContainer.Clear();

        System.IO.FileStream fileStream = System.IO.File.OpenRead(FileName);
        if (null != fileStream)
        {
            BinaryReader binReader = new BinaryReader(fileStream);
            if (null != binReader)
            {
                int header = 0;

                // The header is read only to reach the count; its value is never compared.
                header = binReader.ReadInt32();

                // Exactly count records are read in sequence. Each LoadData must consume precisely
                // what SaveData wrote, or all later records are misaligned.
                int count = binReader.ReadInt32();
                for (int i = 0; i < count; i++)
                {
                    Option_OptionValueData addData = new Option_OptionValueData();
                    addData.LoadData(binReader);
                    // When ids repeat, the first record stays, and the method still returns true.
                    if (false == m_TemplateContainer.ContainsKey(addData.int_OptionTId))
                    {
                        m_TemplateContainer.Add(addData.int_OptionTId, addData);
                    }
                    else
                    {
                        Debug.LogError("Find Overlap Key " + addData.int_OptionTId);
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
        // FileMode.Create overwrites any existing file at this path.
        System.IO.FileStream fileStream = System.IO.File.Open(FileName, System.IO.FileMode.Create);
        if (null != fileStream)
        {
            BinaryWriter binWriter = new BinaryWriter(fileStream);
            if (null != binWriter)
            {
                // Layout: Int32 header 100000, an Int32 record count, then each record through
                // SaveData in dictionary enumeration order. LoadTemplate reads this same layout.
                int header = 100000;

                binWriter.Write(header);

                int count = m_TemplateContainer.Count;
                binWriter.Write(count);

                foreach (KeyValuePair<int, Option_OptionValueData> pair in m_TemplateContainer)
                {
                    Option_OptionValueData data = pair.Value;

                    data.SaveData(binWriter);
                }
                binWriter.Close();
            }
            fileStream.Close();
        }
    }
}
