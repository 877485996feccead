/*
 * Holds character equipment templates keyed by int_CharTID, each carrying the item IDs from the
 * Character_EquipBase table, and returns them by that ID. LoadCharEquipTemplateFullLoad builds a
 * nine-column select list with matching enum indexes, reads rows between OpenDB and CloseDB, and
 * writes a dated .gd snapshot through SaveTemplate. LoadTemplate clears the container and rebuilds
 * it from such a snapshot. Both file methods use the layout Int32 header, Int32 count, then each
 * record's SaveData bytes, and the static instance is set by Awake or created on first access.
 */
using System.Collections.Generic;
using UnityEngine;
public class CharacterEquipTemplateManager : MonoBehaviour
{
    /// <summary>
    /// Indexes 0 to 8 passed in colList; they must stay in the same order as the column names in
    /// the select string.
    /// </summary>
    public enum eCHAREQUIPDBFIELD
    {
        int_CharTID = 0,
        int_HairItemID,
        int_shoulderID,
        int_ChestID,
        int_armsID,
        int_legsID,
        int_footID,
        int_WeaponID,
        int_FaceID,
    };
    /// <summary>
    /// Keyed by int_CharTID; on a duplicate key the first record wins. OnApplicationQuit sets it to
    /// null, after which lookups throw NullReferenceException.
    /// </summary>
    private Dictionary<int, CharacterEquipTemplateData> m_TemplateContainer = new Dictionary<int, CharacterEquipTemplateData>();


    /// <summary>
    /// Gates only the Util.DebugLog calls in OpenDB and OnApplicationQuit.
    /// </summary>
    public bool DebugMessage = false;
    public bool ViewItem = false;

    /// <summary>
    /// The argument is matched against the dictionary key, which is each template's int_CharTID;
    /// null when absent.
    /// </summary>
    public CharacterEquipTemplateData FindCharEquipTemplate(int nCharEquipID)
    {
        if (m_TemplateContainer.ContainsKey(nCharEquipID))
        {

            return m_TemplateContainer[nCharEquipID];
        }
        return null;
    }


    private static CharacterEquipTemplateManager s_instance = null;

    /// <summary>
    /// Returns the cached component, else a scene search result, else logs an error and adds a new
    /// component on a fresh GameObject, with an empty container.
    /// </summary>
    public static CharacterEquipTemplateManager instance
    {

        get
        {
            if (null == s_instance)
            {
                s_instance = FindObjectOfType(typeof(CharacterEquipTemplateManager)) as CharacterEquipTemplateManager;
                if (null == s_instance)
                {
                    Debug.LogError("CharacterEquipTemplateManager");
                    GameObject obj = new GameObject("CharacterEquipTemplateManager");
                    s_instance = obj.AddComponent(typeof(CharacterEquipTemplateManager)) as CharacterEquipTemplateManager;
                }
            }
            return s_instance;
        }

    }
    /// <summary>
    /// Returns false when the export file is missing, OpenDB fails or the query has no fields;
    /// otherwise it writes a dated snapshot of the container.
    /// </summary>
    public bool LoadCharEquipTemplateFullLoad()
    {
        string strDBName = Application.persistentDataPath + "/Export/Character_EquipBase";
        strDBName += ".db";

        if (false == System.IO.File.Exists(strDBName))
        {
            return false;
        }

        string strFULL = string.Empty;
        List<int> colList = new List<int>();

        // Every name but the last carries a trailing " ,", giving "int_CharTID ,int_HairItemID
        // ,... ,int_FaceID  ". Appending a column therefore means adding the comma to the name
        // that is currently last. colList ends as [0 .. 8].
        strFULL = "int_CharTID ,";
        colList.Add((int)eCHAREQUIPDBFIELD.int_CharTID); 

        strFULL += "int_HairItemID ,";
        colList.Add((int)eCHAREQUIPDBFIELD.int_HairItemID); 

        strFULL += "int_shoulderID ,";
        colList.Add((int)eCHAREQUIPDBFIELD.int_shoulderID); 

        strFULL += "int_ChestID ,";
        colList.Add((int)eCHAREQUIPDBFIELD.int_ChestID); 

        strFULL += "int_armsID ,";
        colList.Add((int)eCHAREQUIPDBFIELD.int_armsID); 

        strFULL += "int_legsID ,";
        colList.Add((int)eCHAREQUIPDBFIELD.int_legsID); 

        strFULL += "int_footID ,";
        colList.Add((int)eCHAREQUIPDBFIELD.int_footID); 

        strFULL += "int_WeaponID ,";
        colList.Add((int)eCHAREQUIPDBFIELD.int_WeaponID); 

        strFULL += "int_FaceID  ";
        colList.Add((int)eCHAREQUIPDBFIELD.int_FaceID); 


        if (OpenDB())
        {
            System.Data.IDataReader dr = TemplateDataManager.instance.ReadFullSelectTableToDataReader("Character_EquipBase", strFULL);
            // A null or fieldless reader closes the database and returns false without touching
            // the container.
            if (null == dr || dr.FieldCount <= 0)
            {
                CloseDB();
                return false;
            }

            CharacterEquipTemplateData pTemplate = null;
            while (dr.Read())
            {
                pTemplate = new CharacterEquipTemplateData();
                pTemplate.SetDBData(dr, colList);

                // The container is not cleared first, so IDs loaded earlier are reported as
                // overlaps and the older record stays.
                if (true == m_TemplateContainer.ContainsKey(pTemplate.int_CharTID))
                {
                    Debug.LogError("Find Overlap Key" + pTemplate.int_CharTID.ToString());
                    pTemplate = null;
                }
                else
                {
                    m_TemplateContainer.Add(pTemplate.int_CharTID, pTemplate);
                }
            }
            CloseDB();
        }
        else
        {
            return false;
        }
        // The snapshot lands in a folder named by Util.GetCurrentDate under
        // Application.dataPath/CustomAssetBundle, with the value MakeDiectory returns used as the
        // path prefix.
        string strPath = Application.dataPath + "/CustomAssetBundle/" + Util.GetCurrentDate();
        string strFileName = Util.MakeDiectory(strPath) + "Character_EquipBase.gd";
        Debug.LogError(strFileName);
        SaveTemplate(strFileName);
        return true;
    }

    /// <summary>
    /// Clears the container, then reads the header, the count and that many records. Returns true
    /// for any existing file and false only when it is missing; duplicate IDs are dropped silently.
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
                // Header Int32 from SaveTemplate; it is read only to move past it.
                count = pReader.ReadInt32();

                int Acount = pReader.ReadInt32();
                for (int i = 0; i < Acount; ++i)
                {
                    CharacterEquipTemplateData pTemplate = new CharacterEquipTemplateData();
                    pTemplate.LoadData(pReader);
                    if (false == m_TemplateContainer.ContainsKey(pTemplate.int_CharTID))
                    {
                        m_TemplateContainer.Add(pTemplate.int_CharTID, pTemplate);
                    }
                }
                pReader.Close();
            }
            pFileStream.Close();
        }
        return true;
    }

    /// <summary>
    /// FileMode.Create overwrites an existing file; the writes must match the read order in
    /// LoadTemplate: header, count, records.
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
                foreach (KeyValuePair<int, CharacterEquipTemplateData> pair in m_TemplateContainer)
                {
                    CharacterEquipTemplateData pTemplate = pair.Value;
                    pTemplate.SaveData(pWriter);
                }
                pWriter.Close();
            }
            pFileStream.Close();
        }
    }
    /// <summary>
    /// False when TemplateDataManager or its SQLITEHANDLER is missing; otherwise sets the handler's
    /// directory to Design and opens Character_EquipBase.
    /// </summary>
    public bool OpenDB()
    {
        if (null == TemplateDataManager.instance)
        {
            if (DebugMessage)
                Util.DebugLog("TemplateDataManager.instance.SQLITEHANDLER == null");
            return false;
        }
        if (null == TemplateDataManager.instance.SQLITEHANDLER)
        {
            if (DebugMessage)
                Util.DebugLog("TemplateDataManager.instance.SQLITEHANDLER == null");
            return false;
        }
        TemplateDataManager.instance.SQLITEHANDLER.SetDir("Design");
        TemplateDataManager.instance.SQLITEHANDLER.OpenDB("Character_EquipBase");
        return true;
    }

    /// <summary>
    /// Returns without closing when TemplateDataManager.instance is null.
    /// </summary>
    public void CloseDB()
    {

        if (null == TemplateDataManager.instance)
        {
            return;
        }

        TemplateDataManager.instance.SQLITEHANDLER.CloseDB();
    }

    /// <summary>
    /// Clears the static reference and nulls the container, so a later access to instance searches
    /// the scene again.
    /// </summary>
    void OnApplicationQuit()
    {
        if (DebugMessage)
            Util.DebugLog("[OnApplicationQuit] TemplateDataManager");
        s_instance = null;
        m_TemplateContainer.Clear();
        m_TemplateContainer = null;
    }
    // Awake
    public void Awake()
    {
        // Only the first component to wake claims the static slot.
        if (null == s_instance)
        {
            s_instance = this;
        }
    }

    // Use this for initialization
    void Start()
    {

    }
}
