/*
 * Holds buddy-effect rows keyed by int_CharLevelTID. They come either from the
 * Character_BuddyEffect SQLite table, through OpenDB, a three-column query and CloseDB followed by
 * a dated binary .gd snapshot, or from such a snapshot through LoadTemplate. The snapshot is an
 * Int32 header, an Int32 record count and each record's SaveData bytes, read back in the same
 * order by LoadData. The component is reached through the static instance, set by Awake or created
 * on demand.
 */
using UnityEngine;
using System.Collections.Generic;

public class CharacterBuddyEffect_DataMgr : MonoBehaviour {

    public bool m_DebugMessage = false;

    /// <summary>
    /// Keyed by int_CharLevelTID. OnApplicationQuit sets it to null, after which any method using
    /// it throws NullReferenceException.
    /// </summary>
    private  Dictionary<int, CharacterBuddyEffectData> m_TemplateContainer = new Dictionary<int, CharacterBuddyEffectData>();

    private static CharacterBuddyEffect_DataMgr s_instance = null;

    /// <summary>
    /// The values are the column indexes passed in colList, in the same order as the names in the
    /// select string: 0, 1, 2.
    /// </summary>
    public enum eDBFIELD
    {
        eDBFIELD_int_CharLevelTID = 0,
        eDBFIELD_int_MaxBuddyCount = 1,
        eDBFIELD_int_MaxPlusWeight = 2,
    };

    /// <summary>
    /// Falls back from the cached component to a scene search, and then, after logging an error, to
    /// a new GameObject whose component starts with an empty container.
    /// </summary>
    public static CharacterBuddyEffect_DataMgr instance
    {
        get
        {
            if (null == s_instance)
            {
                s_instance = FindObjectOfType(typeof(CharacterBuddyEffect_DataMgr)) as CharacterBuddyEffect_DataMgr;
                if (null == s_instance)
                {
                    Debug.LogError("CharacterBuddyEffect_DataMgr");
                    GameObject obj = new GameObject("CharacterBuddyEffect_DataMgr");
                    s_instance = obj.AddComponent(typeof(CharacterBuddyEffect_DataMgr)) as CharacterBuddyEffect_DataMgr;
                }
            }
            return s_instance;
        }
    }

    // Awake
    private void Awake()
    {
        // Only the first component to wake takes the static slot.
        if (null == s_instance)
        {
            s_instance = this;
        }
    }

    /// <summary>
    /// False when TemplateDataManager or its SQLITEHANDLER is missing; otherwise sets the handler's
    /// directory to Design and opens Character_BuddyEffect.
    /// </summary>
    public bool OpenDB()
    {
        if (null == TemplateDataManager.instance)
        {
            if (m_DebugMessage == true)
                Util.DebugLog("TemplateDataManager.instance.SQLITEHANDLER == null");
            return false;
        }
        if (null == TemplateDataManager.instance.SQLITEHANDLER)
        {
            if (m_DebugMessage == true)
                Util.DebugLog("TemplateDataManager.instance.SQLITEHANDLER == null");
            return false;
        }
        TemplateDataManager.instance.SQLITEHANDLER.SetDir("Design");
        TemplateDataManager.instance.SQLITEHANDLER.OpenDB("Character_BuddyEffect");
        return true;
    }

    /// <summary>
    /// Skips closing when TemplateDataManager.instance is null.
    /// </summary>
    public void CloseDB()
    {

        if (null == TemplateDataManager.instance)
        {
            return;
        }

        TemplateDataManager.instance.SQLITEHANDLER.CloseDB();
    }

    private void OnApplicationQuit()
    {
        if (m_DebugMessage == true)
            Util.DebugLog("[OnApplicationQuit] CharacterBuddyEffect_DataMgr");
        m_TemplateContainer.Clear();
        m_TemplateContainer = null;
    }

    /// <summary>
    /// Builds the column list before opening the database. Returns false if the export file is
    /// missing, OpenDB fails or the query returns no fields; otherwise saves a dated snapshot.
    /// </summary>
    public bool LoadTemplateFullLoad()
    {
        string strDBName = Application.persistentDataPath + "/Export/Character_BuddyEffect";
        strDBName += ".db";

        if (false == System.IO.File.Exists(strDBName))
        {
            return false;
        }

        string strFULL = string.Empty;
        List<int> colList = new List<int>();

        // Column names are written out literally here rather than taken from enum ToString, so a
        // renamed column has to change in both the string and the enum. The result is "
        // int_CharLevelTID , int_MaxBuddyCount , int_MaxPlusWeight " with colList [0, 1, 2].
        strFULL = " int_CharLevelTID ";
        colList.Add((int)eDBFIELD.eDBFIELD_int_CharLevelTID);  

        strFULL += ", int_MaxBuddyCount ";
        colList.Add((int)eDBFIELD.eDBFIELD_int_MaxBuddyCount); 


        strFULL += ", int_MaxPlusWeight ";
        colList.Add((int)eDBFIELD.eDBFIELD_int_MaxPlusWeight); 

 

        if (OpenDB())
        {
            System.Data.IDataReader dr = TemplateDataManager.instance.ReadFullSelectTableToDataReader("Character_BuddyEffect", strFULL);
            // A null or fieldless reader closes the database and returns false before any row is
            // added.
            if (null == dr || dr.FieldCount <= 0)
            {
                CloseDB();
                return false;
            }


            CharacterBuddyEffectData pTemplate = null;
            while (dr.Read())
            {
                pTemplate = new CharacterBuddyEffectData();
                pTemplate.SetDBData(dr, colList);

                // The container is not cleared first, so rows already present from an earlier load
                // count as overlaps and the older record stays.
                if (true == m_TemplateContainer.ContainsKey(pTemplate.int_CharLevelTID))
                {
                    Debug.LogError("Find Overlap Key" + pTemplate.int_CharLevelTID.ToString());
                    pTemplate = null;
                }
                else
                {
                    m_TemplateContainer.Add(pTemplate.int_CharLevelTID, pTemplate);
                }
            }

            CloseDB();
        }
        else
        {
            return false;
        }

        string strPath = Application.dataPath + "/CustomAssetBundle/" + Util.GetCurrentDate();
        string strFileName = Util.MakeDiectory(strPath) + "Character_BuddyEffect.gd";
        Debug.LogError(strFileName);
        SaveTemplate(strFileName);

        return true;
    }

    /// <summary>
    /// Clears the container first and returns true for any existing file. Of duplicate
    /// int_CharLevelTID records it keeps the first and logs each one it drops.
    /// </summary>
    public bool LoadTemplate(string FileName)
    {
        if (false == System.IO.File.Exists(FileName))
        {
            return false;
        }
        m_TemplateContainer.Clear();
        System.IO.FileStream pFileStream = System.IO.File.OpenRead(FileName);
        if (null != pFileStream)
        {
            System.IO.BinaryReader pReader = new System.IO.BinaryReader(pFileStream);
            if (null != pReader)
            {
                int count = 0;
                // Header Int32 written by SaveTemplate; it is read only to move past it.
                count = pReader.ReadInt32();

                int Acount = pReader.ReadInt32();
                for (int i = 0; i < Acount; ++i)
                {
                    CharacterBuddyEffectData pTemplate = new CharacterBuddyEffectData();
                    pTemplate.LoadData(pReader);
                    if (false == m_TemplateContainer.ContainsKey(pTemplate.int_CharLevelTID))
                    {
                        m_TemplateContainer.Add(pTemplate.int_CharLevelTID, pTemplate);
                    }
                    else
                    {
                        Debug.LogError("Exist Same Key-->ID:" + pTemplate.int_CharLevelTID);
                    }
                }
                pReader.Close();
            }
            pFileStream.Close();
        }
        return true;
    }

    /// <summary>
    /// Overwrites the file, writing the Int32 header 100000, the record count, then each record in
    /// dictionary order.
    /// </summary>
    public void SaveTemplate(string FileName)
    {
        System.IO.FileStream pFileStream = System.IO.File.Open(FileName, System.IO.FileMode.Create);
        if (null != pFileStream)
        {
            System.IO.BinaryWriter pWriter = new System.IO.BinaryWriter(pFileStream);
            if (null != pWriter)
            {
                int count = 100000;
                pWriter.Write(count);

                int Acount = m_TemplateContainer.Count;
                pWriter.Write(Acount);
                foreach (KeyValuePair<int, CharacterBuddyEffectData> pair in m_TemplateContainer)
                {
                    CharacterBuddyEffectData pTemplate = pair.Value;
                    pTemplate.SaveData(pWriter);
                }
                pWriter.Close();
            }
            pFileStream.Close();
        }
    }


    /// <summary>
    /// Null for an unknown level ID; ContainsKey keeps the indexer from throwing
    /// KeyNotFoundException.
    /// </summary>
    public CharacterBuddyEffectData GetTemplateData(int nTID)
    {

        if (m_TemplateContainer.ContainsKey(nTID))
        {
            return m_TemplateContainer[nTID];
        }
        return null;
    }



}
