/*
 * Keeps the Animation_Gotya table in memory as Animation_GotyaData records, keyed by GotyaAniTID
 * and also grouped by RewardGroupTID and then ItemGrade. Records come either from an SQLite
 * database under persistentDataPath/Export, queried through TemplateDataManager's handler between
 * OpenDB and CloseDB, or from a binary .gd file in the layout SaveTemplate writes.
 * LoadTemplateFullLoad reads the database, builds the group index and writes a dated .gd file.
 * LoadTemplate clears everything, reads such a file and rebuilds the group index. Access goes
 * through a static singleton that is found or created on first use.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Data;
using System.IO;

public class Animation_GotyaDataManager : MonoBehaviour
{
    /// <summary>
    /// Only gates the log line written in OnApplicationQuit.
    /// </summary>
    public bool m_DebugMessage;

    // TID로 된 데이터만 검색가능
    private Dictionary<int, Animation_GotyaData> m_TemplateContainer = new Dictionary<int, Animation_GotyaData>();

    /// <summary>
    /// One RewardGroupTID bucket. GroupContainer is created with the object and maps ItemGrade to
    /// the record, so each group holds at most one record per grade.
    /// </summary>
    public class Animation_GatyaGroupData
    {
        public int GroupID;
        public Dictionary<int, Animation_GotyaData> GroupContainer = new Dictionary<int, Animation_GotyaData>();
    }
    /// <summary>
    /// Index from RewardGroupTID to its bucket. It is filled from m_TemplateContainer after loading
    /// and shares the same record objects.
    /// </summary>
    private Dictionary<int, Animation_GatyaGroupData> m_Animation_GatyaGroupDataContainer = new Dictionary<int, Animation_GatyaGroupData>();

    /// <summary>
    /// Member names double as the SELECT column names, and their ordinals (0 to 12) are passed to
    /// SetDBData. Renaming or reordering members changes the query or the numbers passed.
    /// </summary>
    public enum eDBFIELD
    {
        int_GotyaAniTID,	//0,
		int_RewardGroupTID,	//1,
		int_ItemGrade,	//2,
        text_AssetBundleName,   //3
        text_MeshPath, //4
        text_MeshName, //5
        text_AnimationPath, //6
        text_AnimationClip_01, //7
        text_AnimationClip_02, //8
        int_EffectTID_01, //9
        int_EffectTID_02, //10
        int_SoundTID_01, //11
        int_SoundTID_02, //12
    }
    
    // SINGLETON
    // TID로 된 데이터만 검색가능
    private static Animation_GotyaDataManager s_instance = null;
    /// <summary>
    /// Returns the cached instance if set. Otherwise it searches the scene and, failing that, logs
    /// an error and creates a GameObject carrying a new component.
    /// </summary>
    public static Animation_GotyaDataManager instance
    {
        get
        {
            if (null == s_instance)
            {
                s_instance = GameObject.FindObjectOfType(typeof(Animation_GotyaDataManager)) as Animation_GotyaDataManager;
                if (null == s_instance)
                {
                    Debug.LogError("Animation_GotyaDataManager");
                    GameObject obj = new GameObject();
                    obj.name = "Animation_GotyaDataManager";
                    s_instance = obj.AddComponent(typeof(Animation_GotyaDataManager)) as Animation_GotyaDataManager;
                }
            }
            return s_instance;
        }
    }

    // Use this for initialization    
    private void Awake()
    {
        // Only the first instance to wake registers itself; later copies leave s_instance
        // unchanged.
        if (null == s_instance)
        {
            s_instance = this;
        }
    }
    
    /*
     * Design DB에서 sqlite DB를 로드한다.
     */
    public bool OpenDB()
    {
        // Returns false before any handler call if the manager or its handler is null. A true
        // result means SetDir and OpenDB were called on the handler.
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

        // TableSheet를 DataSheet로 관리한다.
        TemplateDataManager.instance.SQLITEHANDLER.SetDir("Design");
        TemplateDataManager.instance.SQLITEHANDLER.OpenDB("Animation_Gotya", false);        
        return true;
    }

    /*
     * Design DB를 닫는다.
     */
    public void CloseDB()
    {
        // Only TemplateDataManager.instance is checked before closing through its handler.
        if (TemplateDataManager.instance == null) return;
        TemplateDataManager.instance.SQLITEHANDLER.CloseDB();
    }
    
    void OnApplicationQuit()
    {
        if(m_DebugMessage)
        {
            Util.DebugLog("[OnApplicationQuit] Animation_GotyaDataManager");
        }

        // Drops the static reference and the TID container at shutdown, so the next instance
        // lookup searches the scene again.
        s_instance = null;
        m_TemplateContainer.Clear();
        m_TemplateContainer = null;
    }

    /*
        모두를 로딩한다. 
    */
    public Dictionary<int, Animation_GotyaData> GetTemplateContainer()
    {
        return m_TemplateContainer;
    }
    
    /*
        Animation_GotyaData 을 ID로 찾는다.
    */
    public Animation_GotyaData GetTemplateData(int nTID)
    {
        // Returns null for any TID not loaded, including before any Load call.
        if (m_TemplateContainer.ContainsKey(nTID) == true)
        {
            return m_TemplateContainer[nTID];
        }

        return null;
    }

    /*
        Animation_GotyaData 을 GroupID, Grade로 찾는다.
    */
    public Animation_GotyaData GetTemplateData(int nGroupID, int Grade)
    {
        // Two-level lookup: first the RewardGroupTID bucket, then the ItemGrade inside it. A miss
        // at either level gives null, so (4, 2) returns a record only if group 4 has a grade-2
        // entry.
        if(m_Animation_GatyaGroupDataContainer.ContainsKey(nGroupID))
        {
            Animation_GatyaGroupData pGroup = m_Animation_GatyaGroupDataContainer[nGroupID];
            Animation_GotyaData pRet = null;
            if (pGroup != null && pGroup.GroupContainer.ContainsKey(Grade))
            {
                pRet = pGroup.GroupContainer[Grade];
            }
            return pRet;
        }
        return null;
    }

    /*
        Animation_GotyaData 로딩 부분(SQLITE에서 바로 로딩)
    */
    public bool LoadTemplateFullLoad()
    {
        // The method returns false without side effects when
        // persistentDataPath/Export/Animation_Gotya.db does not exist.
        string sSource = Application.persistentDataPath + "/Export/Animation_Gotya";
        sSource += ".db";
        
        if (!File.Exists(sSource))
        {
            return false;
        }

        // Builds the column list and the ordinal list in step. After two steps, fieldArgs is "
        // int_GotyaAniTID , int_RewardGroupTID " and fieldList is [0, 1].
        string fieldArgs = string.Empty;
        List<int> fieldList = new List<int>();
        
        fieldArgs += " " + eDBFIELD.int_GotyaAniTID.ToString() + " ";
        fieldList.Add((int)eDBFIELD.int_GotyaAniTID);
        fieldArgs += ", " + eDBFIELD.int_RewardGroupTID.ToString() + " ";
        fieldList.Add((int)eDBFIELD.int_RewardGroupTID);
        fieldArgs += ", " + eDBFIELD.int_ItemGrade.ToString() + " ";
        fieldList.Add((int)eDBFIELD.int_ItemGrade);
        fieldArgs += ", " + eDBFIELD.text_AssetBundleName.ToString() + " ";
        fieldList.Add((int)eDBFIELD.text_AssetBundleName);
        fieldArgs += ", " + eDBFIELD.text_MeshPath.ToString() + " ";
        fieldList.Add((int)eDBFIELD.text_MeshPath);
        fieldArgs += ", " + eDBFIELD.text_MeshName.ToString() + " ";
        fieldList.Add((int)eDBFIELD.text_MeshName);
        fieldArgs += ", " + eDBFIELD.text_AnimationPath.ToString() + " ";
        fieldList.Add((int)eDBFIELD.text_AnimationPath);
        fieldArgs += ", " + eDBFIELD.text_AnimationClip_01.ToString() + " ";
        fieldList.Add((int)eDBFIELD.text_AnimationClip_01);
        fieldArgs += ", " + eDBFIELD.text_AnimationClip_02.ToString() + " ";
        fieldList.Add((int)eDBFIELD.text_AnimationClip_02);
        fieldArgs += ", " + eDBFIELD.int_EffectTID_01.ToString() + " ";
        fieldList.Add((int)eDBFIELD.int_EffectTID_01);
        fieldArgs += ", " + eDBFIELD.int_EffectTID_02.ToString() + " ";
        fieldList.Add((int)eDBFIELD.int_EffectTID_02);
        fieldArgs += ", " + eDBFIELD.int_SoundTID_01.ToString() + " ";
        fieldList.Add((int)eDBFIELD.int_SoundTID_01);
        fieldArgs += ", " + eDBFIELD.int_SoundTID_02.ToString() + " ";
        fieldList.Add((int)eDBFIELD.int_SoundTID_02);
        if (OpenDB())
        {
            IDataReader pDataReader = TemplateDataManager.instance.ReadFullSelectTableToDataReader("Animation_Gotya", fieldArgs);
            // A null reader or one with no columns closes the database and returns false, leaving
            // the containers as they were.
            if (pDataReader == null || pDataReader.FieldCount <= 0)
            {
                CloseDB();

                return false;
            }

            Animation_GotyaData pInsertData = null;

            while (pDataReader.Read())
            {
                pInsertData = new Animation_GotyaData();
                pInsertData.SetDBData(pDataReader, fieldList);
                // On a repeated GotyaAniTID, the first row keeps the key; later rows are logged
                // and discarded.
                if (m_TemplateContainer.ContainsKey(pInsertData.int_GotyaAniTID))
                {
                    Debug.LogError("Find Overlap Key" + pInsertData.int_GotyaAniTID.ToString());
                    pInsertData = null;
                }
                else
                {
                    m_TemplateContainer.Add(pInsertData.int_GotyaAniTID, pInsertData);
                }
            }

            CloseDB();
        }
        else
        {
            return false;
        }

        // 데이터 저장
        foreach (KeyValuePair<int, Animation_GotyaData> pOrg in m_TemplateContainer)
        {
            // Builds the group index from every stored record, creating a bucket the first time a
            // RewardGroupTID appears.
            Animation_GotyaData pNewData = pOrg.Value;
            Animation_GatyaGroupData pGroupData = null;
            if (m_Animation_GatyaGroupDataContainer.ContainsKey(pNewData.int_RewardGroupTID))
            {
                pGroupData = m_Animation_GatyaGroupDataContainer[pNewData.int_RewardGroupTID];
            }
            else
            {
                Animation_GatyaGroupData pData = new Animation_GatyaGroupData();
                pData.GroupID = pNewData.int_RewardGroupTID;
                pGroupData = pData;
                m_Animation_GatyaGroupDataContainer.Add(pNewData.int_RewardGroupTID, pData);
            }

            if (pGroupData != null)
            {
                // For example, two records in group 3 with grade 2 cannot both be indexed. The one
                // enumerated first keeps the slot, while the other is logged and remains reachable
                // only through GetTemplateData(TID).
                if (!pGroupData.GroupContainer.ContainsKey(pNewData.int_ItemGrade))
                {
                    pGroupData.GroupContainer.Add(pNewData.int_ItemGrade, pNewData);
                }else
                {
                    Debug.LogError("Gotya Data Insert Error--->Same Group or Same Grade");
                }
            }
        }



        // The output folder is Application.dataPath/CustomAssetBundle plus Util.GetCurrentDate(),
        // passed through Util.MakeDiectory. The loaded TID container is then written there as
        // Animation_Gotya.gd.
        string outPath = Application.dataPath + "/CustomAssetBundle/" + Util.GetCurrentDate();
        string outfileName = Util.MakeDiectory(outPath) + "Animation_Gotya.gd";

        Debug.LogError(outfileName);

        SaveTemplate(outfileName);

        return true;
    }
    
    /*
        Animation_GotyaData 로딩 부분(Lodaing BinaryDataType)
    */
    public bool LoadTemplate(string FileName)
    {
        // The existence check comes first, so a missing file returns false and keeps the current
        // data.
        if (!File.Exists(FileName))
        {
            return false;
        }
        // Each bucket's inner dictionary is emptied before the index itself, then the TID
        // container is cleared, so a successful call replaces the data rather than merging.
        foreach(KeyValuePair<int, Animation_GatyaGroupData> pOrg in m_Animation_GatyaGroupDataContainer)
        {
            pOrg.Value.GroupContainer.Clear();
        }
        m_Animation_GatyaGroupDataContainer.Clear();
        m_TemplateContainer.Clear();

        FileStream pStream = File.OpenRead(FileName);
        if (pStream != null)
        {
            BinaryReader pRead = new BinaryReader(pStream);
            if (pRead != null)
            {
                int nHeader = 0;
                // Reads past the int32 header SaveTemplate writes so that the next int32 read is
                // the record count.
                nHeader = pRead.ReadInt32();
                
                int count = pRead.ReadInt32();
                for (int idx = 0; idx < count; idx++)
                {
                    Animation_GotyaData pLoadData = new Animation_GotyaData();
                    pLoadData.LoadData(pRead);
                    // Repeated GotyaAniTIDs in the file are logged and skipped; the first
                    // occurrence is kept.
                    if (!m_TemplateContainer.ContainsKey(pLoadData.int_GotyaAniTID))
                    {
                        m_TemplateContainer.Add(pLoadData.int_GotyaAniTID, pLoadData);
                    }else
                    {
                        Debug.LogError("Exist Same Key-->ID:" + pLoadData.int_GotyaAniTID);
                    }
                }
                
                pRead.Close();
            }
            
            pStream.Close();
        }
        

        // 데이터 저장
        foreach (KeyValuePair<int, Animation_GotyaData> pOrg in m_TemplateContainer)
        {
            // Rebuilds the group index with the same one-record-per-group-and-grade rule used by
            // LoadTemplateFullLoad.
            Animation_GotyaData pNewData = pOrg.Value;
            Animation_GatyaGroupData pGroupData = null;
            if (m_Animation_GatyaGroupDataContainer.ContainsKey(pNewData.int_RewardGroupTID))
            {
                pGroupData = m_Animation_GatyaGroupDataContainer[pNewData.int_RewardGroupTID];
            }
            else
            {
                Animation_GatyaGroupData pData = new Animation_GatyaGroupData();
                pData.GroupID = pNewData.int_RewardGroupTID;
                pGroupData = pData;
                m_Animation_GatyaGroupDataContainer.Add(pNewData.int_RewardGroupTID, pData);
            }

            if (pGroupData != null)
            {
                if (!pGroupData.GroupContainer.ContainsKey(pNewData.int_ItemGrade))
                {
                    pGroupData.GroupContainer.Add(pNewData.int_ItemGrade, pNewData);
                }else
                {
                    Debug.LogError("Gotya Data Insert Error--->Same Group or Same Grade");
                }
            }
        }
        return true;
    }
    /// <summary>
    /// Writes an int32 header, an int32 count and each record's SaveData output, in the order
    /// LoadTemplate reads them. The count comes from the same dictionary that is enumerated, so it
    /// matches the records written.
    /// </summary>
    public void SaveTemplate(string FileName)
    {
        // FileMode.Create overwrites any existing file at this path.
        FileStream pStream = File.Open(FileName, FileMode.Create);

        if (pStream != null)
        {
            BinaryWriter pWrite = new BinaryWriter(pStream);
            
            if (pWrite != null)
            {
                // Fixed header value that LoadTemplate reads back before the count.
                int nHeader = 100000;
                
                pWrite.Write(nHeader);
                
                int Count = m_TemplateContainer.Count;
                pWrite.Write(Count);
                foreach (KeyValuePair<int, Animation_GotyaData> pOrg in m_TemplateContainer)
                {
                    Animation_GotyaData pChangeData = pOrg.Value;
                    pChangeData.SaveData(pWrite);
                }
                pWrite.Close();
            }
            
            pStream.Close();
        }
    }
}
