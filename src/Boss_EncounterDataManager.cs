/*
 * Keeps boss-encounter records, one per zone TID, each also holding four text columns.
 * LoadItemTemplateFullLoad reads them from the Boss_Encounter SQLite table through
 * TemplateDataManager into a dictionary, then calls SaveTemplate to write Boss_Encounter.gd.
 * LoadTemplate rebuilds the dictionary from such a file, and FindItemTemplate looks a record up.
 * Saving and loading share one layout: int32 version, int32 count, then each record's own data.
 * Boss_Encounter's SaveData and LoadData must therefore stay in step.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Data;
using System.IO;

public class Boss_EncounterDataManager : MonoBehaviour
{
    private static Boss_EncounterDataManager s_instance = null;
    /// <summary>
    /// Finds the scene's instance on first use, or logs an error and creates a GameObject with the
    /// component when none exists.
    /// </summary>
    public static Boss_EncounterDataManager instance
    {
        get
        {
            if (s_instance == null)
            {
                s_instance = (Boss_EncounterDataManager)FindObjectOfType(typeof(Boss_EncounterDataManager));

                if (s_instance == null)
                {
                    Debug.LogError("Boss_EncounterDataManager");
                    GameObject obj = new GameObject("Boss_EncounterDataManager");
                    s_instance = obj.AddComponent(typeof(Boss_EncounterDataManager)) as Boss_EncounterDataManager;
                }
            }

            return s_instance;
        }
    }

    /// <summary>
    /// The explicit ordinals 0 to 4 follow the column order of the select string. Adding a column
    /// means adding both an entry here and a matching select term.
    /// </summary>
    public enum eDBFIELD
    {
        eDBFIELD_int_ZoneTID = 0, 
        eDBFIELD_text_BossImageAtlasPath = 1, 
        eDBFIELD_text_BossImageNamePath = 2, 
        eDBFIELD_text_BossNameAtlasPath = 3, 
        eDBFIELD_text_BossNamePath = 4, 
    }

    /// <summary>
    /// Keyed by int_ZoneTID; when a zone repeats, the first record read wins.
    /// </summary>
    private Dictionary<int, Boss_Encounter> m_Boss_EncounterContainer = new Dictionary<int, Boss_Encounter>();

    private void Awake()
    {
        if (s_instance == null)
            s_instance = this;
    }

    /// <summary>
    /// Returns false when the shared manager or its SQLite handler is missing; otherwise it opens
    /// the Boss_Encounter database in the Design directory and returns true.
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
        TemplateDataManager.instance.SQLITEHANDLER.OpenDB("Boss_Encounter", false);
        return true;
    }

    /// <summary>
    /// Closes the shared handler's database; the loader calls it after each successful OpenDB,
    /// including the bad-reader exit.
    /// </summary>
    public void CloseDB()
    {
        if (TemplateDataManager.instance == null)
            return;

        TemplateDataManager.instance.SQLITEHANDLER.CloseDB();
    }

    /// <summary>
    /// Clears the singleton and nulls the dictionary, so no lookup or load may run afterwards.
    /// </summary>
    private void OnApplicationQuit()
    {
        s_instance = null;

        m_Boss_EncounterContainer.Clear();
        m_Boss_EncounterContainer = null;
    }

    /// <summary>
    /// nItemID is matched against the zone TID keys; an unknown value returns null.
    /// </summary>
    public Boss_Encounter FindItemTemplate(int nItemID)
    {
        if (m_Boss_EncounterContainer.ContainsKey(nItemID))
        {
            return m_Boss_EncounterContainer[nItemID];
        }


        return null;
    }

    /// <summary>
    /// Reads all five columns from the Boss_Encounter export, keeps the first row per zone, then
    /// writes Boss_Encounter.gd to a dated folder under the data path.
    /// </summary>
    public bool LoadItemTemplateFullLoad()
    {
        string dbPath = Application.persistentDataPath + "/Export/" + "Boss_Encounter";
        dbPath += ".db";

        if (File.Exists(dbPath) == false)
            return false;

        string SelectString = string.Empty;
        List<int> DBFieldIndex = new List<int>();

        // Builds " int_ZoneTID , text_BossImageAtlasPath , text_BossImageNamePath ,
        // text_BossNameAtlasPath , text_BossNamePath " alongside DBFieldIndex [0, 1, 2, 3, 4], so
        // each column lines up with its index.
        SelectString = " int_ZoneTID "; DBFieldIndex.Add((int)eDBFIELD.eDBFIELD_int_ZoneTID);
        SelectString += ", text_BossImageAtlasPath "; DBFieldIndex.Add((int)eDBFIELD.eDBFIELD_text_BossImageAtlasPath);
        SelectString += ", text_BossImageNamePath "; DBFieldIndex.Add((int)eDBFIELD.eDBFIELD_text_BossImageNamePath);
        SelectString += ", text_BossNameAtlasPath "; DBFieldIndex.Add((int)eDBFIELD.eDBFIELD_text_BossNameAtlasPath);
        SelectString += ", text_BossNamePath "; DBFieldIndex.Add((int)eDBFIELD.eDBFIELD_text_BossNamePath);


        if (OpenDB() == true)
        {
            IDataReader dataReader = TemplateDataManager.instance.ReadFullSelectTableToDataReader("Boss_Encounter", SelectString);

            // A null reader or one with no columns closes the database and returns false before
            // anything is saved.
            if (dataReader == null || dataReader.FieldCount <= 0)
            {
                CloseDB();
                return false;
            }

            Boss_Encounter pTemplate = null;

            while (dataReader.Read())
            {
                pTemplate = new Boss_Encounter();
                pTemplate.SetDBData(dataReader, DBFieldIndex);

                // The dictionary is not cleared first, so a zone already loaded earlier is
                // reported as an overlap and the new row is dropped.
                if (m_Boss_EncounterContainer.ContainsKey(pTemplate.int_ZoneTID))
                {
                    Debug.LogError("Find Overlap Key " + pTemplate.int_ZoneTID);
                    pTemplate = null;
                }
                else
                {
                    m_Boss_EncounterContainer.Add(pTemplate.int_ZoneTID, pTemplate);
                }
            }

            CloseDB();
        }
        else
        {
            return false;
        }

        string path1 = Application.dataPath + "/" + "CustomAssetBundle/" + Util.GetCurrentDate();
        // The string returned by Util.MakeDiectory is prefixed directly to the file name, and the
        // path is logged before saving.
        string path2 = Util.MakeDiectory(path1) + "Boss_Encounter.gd";
        Debug.LogError(path2);
        SaveTemplate(path2);

        return true;
    }

    /// <summary>
    /// A missing file returns false with the dictionary untouched. Otherwise the dictionary is
    /// replaced by the file's records and true is returned, even when the count is zero.
    /// </summary>
    public bool LoadTemplate(string FileName)
    {
        if (File.Exists(FileName) == false)
            return false;

        m_Boss_EncounterContainer.Clear();

        FileStream readFileStream = File.OpenRead(FileName);

        if (readFileStream != null)
        {
            BinaryReader readFileBinary = new BinaryReader(readFileStream);

            if (readFileBinary != null)
            {
                int nVersion = 0;
                // Read only to advance past the version field; the value is not checked.
                nVersion = readFileBinary.ReadInt32();

                int nCount = readFileBinary.ReadInt32();
                for (int i = 0; i < nCount; ++i)
                {
                    Boss_Encounter pTemplateData = new Boss_Encounter();
                    pTemplateData.LoadData(readFileBinary);

                    if (m_Boss_EncounterContainer.ContainsKey(pTemplateData.int_ZoneTID) == false)
                        m_Boss_EncounterContainer.Add(pTemplateData.int_ZoneTID, pTemplateData);
                    else
                    {
                        Debug.LogError("Exist Same Key-->ID:" + pTemplateData.int_ZoneTID);
                    }
                }

                readFileBinary.Close();
            }

            readFileStream.Close();
        }

        return true;
    }

    /// <summary>
    /// Creates or overwrites FileName, writing version 100000, then the record count, then each
    /// record's SaveData output in dictionary enumeration order.
    /// </summary>
    public void SaveTemplate(string FileName)
    {
        FileStream writeFileStream = File.Open(FileName, FileMode.Create);
        if (writeFileStream != null)
        {
            BinaryWriter writeFileBinary = new BinaryWriter(writeFileStream);
            if (writeFileBinary != null)
            {
                int version = 100000;
                writeFileBinary.Write(version);

                int nSize = m_Boss_EncounterContainer.Count;
                writeFileBinary.Write(nSize);

                foreach (KeyValuePair<int, Boss_Encounter> tempPair in m_Boss_EncounterContainer)
                {
                    Boss_Encounter tempContainer = (Boss_Encounter)tempPair.Value;
                    tempContainer.SaveData(writeFileBinary);
                }

                writeFileBinary.Close();
            }

            writeFileStream.Close();
        }
    }
}
