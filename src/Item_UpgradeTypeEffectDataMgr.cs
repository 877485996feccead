/*
 * Keeps an in-memory table of Item_UpgradeTypeEffectData records keyed by int_UpgradeLevelTID,
 * reachable through a singleton that is found in the scene or created on demand.
 * LoadTemplateFullLoad fills the table from the Item_UpgradeTypeEffect SQLite database through
 * TemplateDataManager and then exports it as a binary .gd file with SaveTemplate. LoadTemplate
 * reads such a file back and replaces the table. FindItemTemplate answers lookups from whichever
 * load ran last. Every path past a successful OpenDB ends in CloseDB.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;
using System.Data;

//-------------------------------------------------------------------------------
public class Item_UpgradeTypeEffectDataMgr : MonoBehaviour
{
    public bool DebugMessage = false;

    /// <summary>
    /// Records keyed by int_UpgradeLevelTID; when two records share a key, the first one seen is
    /// kept and later ones are only logged.
    /// </summary>
    private Dictionary<int, Item_UpgradeTypeEffectData> m_TemplateContainer = new Dictionary<int, Item_UpgradeTypeEffectData>();

    # region Singletons
    private static Item_UpgradeTypeEffectDataMgr s_instance = null;

    public static Item_UpgradeTypeEffectDataMgr instance
    {
        get
        {
            // Uses the cached instance first, then searches the scene for an existing component,
            // and only then logs an error and builds a new GameObject that carries one.
            if (null == s_instance)
            {
                s_instance = FindObjectOfType(typeof(Item_UpgradeTypeEffectDataMgr)) as Item_UpgradeTypeEffectDataMgr;

                if (null == s_instance)
                {
                    Debug.LogError("Item_UpgradeTypeEffectDataMgr");
                    GameObject oTemplateMgr = new GameObject { name = "Item_UpgradeTypeEffectDataMgr" };
                    s_instance = oTemplateMgr.AddComponent(typeof(Item_UpgradeTypeEffectDataMgr)) as Item_UpgradeTypeEffectDataMgr;
                }
            }

            return s_instance;
        }
    }
    #endregion

    /// <summary>
    /// Column positions for the select built in LoadTemplateFullLoad: ParamList holds these values
    /// in the same order as the column names in ParamString, and SetDBData receives both the reader
    /// and that list.
    /// </summary>
    public enum eDBFIELD
    {
        int_UpgradeLevelTID = 0,
        float_UpgradeType1,
        float_UpgradeType2,
        float_UpgradeType3,
        float_UpgradeType4,
        float_UpgradeType5,
    };

    //-------------------------------------------------------------------------------
    // Load로 읽은 데이터를 검색할 함수
    public Item_UpgradeTypeEffectData FindItemTemplate(int nTID)
    {
        // An unknown key gives null rather than an exception, so callers must check the result.
        if (m_TemplateContainer.ContainsKey(nTID))
        {
            return m_TemplateContainer[nTID];
        }

        return null;
    }

    //-------------------------------------------------------------------------------

    public bool LoadTemplateFullLoad()
    {
        // DB Load 여부 
        string FileName = Application.persistentDataPath + "/Export/" + "Item_UpgradeTypeEffect";
        FileName += ".db";
        // Without the exported database the method returns false and leaves the table untouched.
        if (!File.Exists(FileName))
            return false;

        String ParamString = string.Empty;
        List<int> ParamList = new List<int>();

        //-------------------------------------------------------------------
        ParamString = " int_UpgradeLevelTID ";
        // Each column name appended to ParamString is paired with its eDBFIELD value in ParamList;
        // keep the two in step when adding or reordering columns.
        ParamList.Add((int)eDBFIELD.int_UpgradeLevelTID);
        ParamString += ", float_UpgradeType1 ";
        ParamList.Add((int)eDBFIELD.float_UpgradeType1);
        ParamString += ", float_UpgradeType2 ";
        ParamList.Add((int)eDBFIELD.float_UpgradeType2);
        ParamString += ", float_UpgradeType3 ";
        ParamList.Add((int)eDBFIELD.float_UpgradeType3);
        ParamString += ", float_UpgradeType4 ";
        ParamList.Add((int)eDBFIELD.float_UpgradeType4);
        ParamString += ", float_UpgradeType5 ";
        ParamList.Add((int)eDBFIELD.float_UpgradeType5);

        if (OpenDB())
        {
            IDataReader IDR = TemplateDataManager.instance.ReadFullSelectTableToDataReader("Item_UpgradeTypeEffect", ParamString);

            // A null reader or one with no columns counts as a failed query; the database is
            // closed before returning false.
            if ((null == IDR) || (IDR.FieldCount <= 0))
            {
                CloseDB();
                return false;
            }

            Item_UpgradeTypeEffectData template = null;
            while (IDR.Read())
            {
                template = new Item_UpgradeTypeEffectData();
                template.SetDBData(IDR, ParamList);

                // The table is not cleared first, so keys left from an earlier load also count as
                // overlaps here and the older record is kept.
                if (m_TemplateContainer.ContainsKey(template.int_UpgradeLevelTID))
                {
                    Debug.LogError("Find Overlap Key " + template.int_UpgradeLevelTID);
                    template = null;
                    continue;
                }
                m_TemplateContainer.Add(template.int_UpgradeLevelTID, template);
            }

            CloseDB();
        }
        else
        {
            return false;
        }


        // After a successful read the table is exported as Item_UpgradeTypeEffect.gd into the
        // directory Util.MakeDiectory returns for CustomAssetBundle plus the current date, which
        // is the binary form LoadTemplate reads; the output path is logged at error level.
        string OutFileName = Application.dataPath + "/CustomAssetBundle/" + Util.GetCurrentDate();
        string OutFullName = Util.MakeDiectory(OutFileName) + "Item_UpgradeTypeEffect" + ".gd";
        Debug.LogError(OutFullName);
        SaveTemplate(OutFullName);
        return true;
    }

    //-------------------------------------------------------------------------------
    public bool LoadTemplate(string FileName)
    {
        if (!File.Exists(FileName))
            return false;

        // Clearing before reading makes the file's contents replace the table instead of merging
        // into it.
        m_TemplateContainer.Clear();

        FileStream fs = File.OpenRead(FileName);
        if (fs != null)
        {
            BinaryReader br = new BinaryReader(fs);
            if (br != null)
            {
                int nHeader = 0;
                int nCount = 0;

                // Layout is an Int32 header, an Int32 record count, then that many records each
                // read by LoadData; the header is read only to advance the stream and its value is
                // never checked.
                nHeader = br.ReadInt32();
                nCount = br.ReadInt32();

                for (int i = 0; i < nCount; i++)
                {
                    Item_UpgradeTypeEffectData newDB = new Item_UpgradeTypeEffectData();
                    newDB.LoadData(br);

                    if (!m_TemplateContainer.ContainsKey(newDB.int_UpgradeLevelTID))
                    {
                        m_TemplateContainer.Add(newDB.int_UpgradeLevelTID, newDB);
                    }
                    else
                    {
                        Debug.LogError("Exist Same Key-->ID:" + newDB.int_UpgradeLevelTID);
                    }
                }

                br.Close();
            }
            fs.Close();
        }

        return true;
    }

    //-------------------------------------------------------------------------------
    public void SaveTemplate(string FileName)
    {
        // FileMode.Create truncates an existing file. The layout written is header 100000, then
        // the record count, then each record's SaveData output, mirroring LoadTemplate; for
        // example, three records give two Int32 values followed by three record blocks.
        FileStream fs = File.Open(FileName, FileMode.Create);
        if (fs != null)
        {
            BinaryWriter bw = new BinaryWriter(fs);
            if (bw != null)
            {
                int nHeader = 100000;
                bw.Write(nHeader);

                int nCount = m_TemplateContainer.Count;
                bw.Write(nCount);

                foreach (var pair in m_TemplateContainer)
                {
                    Item_UpgradeTypeEffectData oDB = pair.Value;
                    oDB.SaveData(bw);
                }
                bw.Close();
            }
            fs.Close();
        }
    }


    //-------------------------------------------------------------------------------

    public bool OpenDB()
    {
        // Returns false without opening anything if TemplateDataManager or its SQLite handler is
        // missing; otherwise it points the handler at the Design directory and opens
        // Item_UpgradeTypeEffect.
        if (TemplateDataManager.instance == null)
        {
            if (DebugMessage) Util.DebugLog("TemplateDataManager.instance.SQLITEHANDLER == null");
            return false;
        }
        if (TemplateDataManager.instance.SQLITEHANDLER == null)
        {
            if (DebugMessage) Util.DebugLog("TemplateDataManager.instance.SQLITEHANDLER == null");
            return false;
        }

        TemplateDataManager.instance.SQLITEHANDLER.SetDir("Design");
        TemplateDataManager.instance.SQLITEHANDLER.OpenDB("Item_UpgradeTypeEffect", false);

        return true;
    }

    public void CloseDB()
    {
        if (TemplateDataManager.instance == null)
            return;
        // Closes whatever database the shared handler currently has open.
        TemplateDataManager.instance.SQLITEHANDLER.CloseDB();
    }

    //-------------------------------------------------------------------------------
    void OnApplicationQuit()
    {
        if (DebugMessage) Util.DebugLog("[OnApplicationQuit] TemplateDataManager");
        // Releases the singleton reference and the table when the application exits.
        s_instance = null;

        m_TemplateContainer.Clear();
        m_TemplateContainer = null;
    }


    //-------------------------------------------------------------------------------
    public void Awake()
    {
        // Only the first instance to wake becomes the singleton and survives scene loads; a later
        // one leaves s_instance unchanged.
        if (null == s_instance)
        {
            DontDestroyOnLoad(this);
            s_instance = this;
        }
    }

    // Initialization
    void Start()
    {

    }

}
