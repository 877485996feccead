/*
 * Keeps the Animation_Base table in memory as Animation_BaseData records, keyed by AnimationTID
 * and also indexed by KeyTID and then AniGroupTID. Records come from one of two sources. The first
 * is an SQLite database under persistentDataPath/Export, queried through TemplateDataManager's
 * handler between OpenDB and CloseDB. The second is a binary .gd file in the layout SaveTemplate
 * writes. LoadTemplateFullLoad reads the database, builds both indexes and then writes a dated .gd
 * file, while LoadTemplate reads such a file back and rebuilds the same indexes. Access goes
 * through a static singleton that is found or created on first use.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Data;
using System.IO;

public class Animation_BaseDataManager : MonoBehaviour
{
    /// <summary>
    /// Only gates the log line written in OnApplicationQuit.
    /// </summary>
    public bool m_DebugMessage;

    // TID로 된 데이터만 검색가능
    private Dictionary<int, Animation_BaseData> m_TemplateContainer = new Dictionary<int, Animation_BaseData>();

    /// <summary>
    /// Secondary index built after loading: KeyTID maps to an AnimationBaseList whose inner
    /// dictionary maps AniGroupTID to the record. It holds the same Animation_BaseData objects as
    /// m_TemplateContainer, not separate ones.
    /// </summary>
    private Dictionary<int, AnimationBaseList> m_FindKeyTypeContainer = new Dictionary<int, AnimationBaseList>();

    /// <summary>
    /// Each member name is used verbatim as a column name in the SELECT list built by
    /// LoadTemplateFullLoad. Each member's ordinal (0 for int_AnimationTID up to 27 for
    /// short_AnimationLoad) goes into the list handed to SetDBData. Renaming a member changes the
    /// queried column, and reordering members changes the numbers passed.
    /// </summary>
    public enum eDBFIELD
    {
		int_AnimationTID,	//0, aniTID	Integer;
		int_KeyTID,	//1, keyID	Integer;
		int_AniGroupTID,	//2, aniGroupID	Integer;
        float_Speed,        // 애니메이션 속도
        float_ScaleFactor_X,    // 에니메이션 시작시 스케일 값 X
        float_ScaleFactor_Y,    // 에니메이션 시작시 스케일 값 Y
        float_ScaleFactor_Z,    // 에니메이션 시작시 스케일 값 Z
		float_AnimationWeight,	    //7, aniWeight	Real;
		int_AniPlayType,	//8, aniPlayType	Integer;
        int_AnimationLayer,         // 에니메이션 레이어 값
        int_BlendingMode,	//10, blendingMode	Integer;
        float_TotalTime,	        //11, totalTime	Real;
		text_AnimationClip,	//12, animationClip	Text;
		text_AnimationPath,	//13, animationPath	Text;
        text_AssetBundleName,   // 14 AssetBundleName
        int_SoundTID_01,	//15 사운드 ID
        float_SoundPlayTime_01, // 사운드 플레이 시간
        int_SoundTID_02,        //   사운드 ID
        float_SoundPlayTime_02, //사운드 플레이 시간
        int_SoundTID_03,        // 사운드 ID
        float_SoundPlayTime_03, //사운드 플레이 시간
        int_EffectTID_01,   // 이펙트 ID
        float_EffectPlayTime_01, // 이펙트 재생 시간
        int_EffectTID_02, //이펙트 ID
        float_EffectPlayTime_02, //이펙트 재생 시간
        int_EffectTID_03, //이펙트 ID
        float_EffectPlayTime_03, // 이펙트 재생 시간
        short_AnimationLoad,        //27, //로딩이 필요한 에니메이션 리스트
    }
    
    // SINGLETON
    // TID로 된 데이터만 검색가능
    private static Animation_BaseDataManager s_instance = null;
    /// <summary>
    /// Returns the cached instance if set. Otherwise it searches the scene for an existing
    /// component. If none is found, it logs an error and creates a new GameObject carrying the
    /// component, so the getter does not return null under these paths.
    /// </summary>
    public static Animation_BaseDataManager instance
    {
        get
        {
            if (null == s_instance)
            {
                s_instance = GameObject.FindObjectOfType(typeof(Animation_BaseDataManager)) as Animation_BaseDataManager;
                if (null == s_instance)
                {
                    Debug.LogError("Animation_BaseDataManager");
                    GameObject obj = new GameObject();
                    obj.name = "Animation_BaseDataManager";
                    s_instance = obj.AddComponent(typeof(Animation_BaseDataManager)) as Animation_BaseDataManager;
                }
            }
            return s_instance;
        }
    }

    // Use this for initialization    
    private void Awake()
    {
        // Keeps the first registered instance: a later Awake on another copy leaves s_instance
        // pointing at the earlier one.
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
        // Both guards return false before any handler call. A true result only means SetDir and
        // OpenDB were called on the handler.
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
        TemplateDataManager.instance.SQLITEHANDLER.OpenDB("Animation_Base", false);        
        return true;
    }

    /*
     * Design DB를 닫는다.
     */
    public void CloseDB()
    {
        // Only TemplateDataManager.instance is checked here, not SQLITEHANDLER, unlike OpenDB.
        if (TemplateDataManager.instance == null) return;
        TemplateDataManager.instance.SQLITEHANDLER.CloseDB();
    }
    
    void OnApplicationQuit()
    {
        if(m_DebugMessage)
        {
            Util.DebugLog("[OnApplicationQuit] Animation_BaseDataManager");
        }

        // Drops the static reference and the TID container at shutdown, so a later instance lookup
        // searches the scene again.
        s_instance = null;
        m_TemplateContainer.Clear();
        m_TemplateContainer = null;
    }
    
    private void Start()
    {
    }
    
    /*
        모두를 로딩한다. 
    */
    public Dictionary<int, Animation_BaseData> GetTemplateContainer()
    {
        return m_TemplateContainer;
    }
    
    /*
        Animation_BaseData 을 ID로 찾는다.
    */
    public Animation_BaseData GetTemplateData(int nTID)
    {
        // Returns null for any TID not loaded, including when no Load method has run yet.
        if (m_TemplateContainer.ContainsKey(nTID) == true)
        {
            return m_TemplateContainer[nTID];
        }

        return null;
    }

    /// <summary>
    /// One KeyTID bucket. KeyTypeList starts null because the constructor does not create it, so it
    /// must be assigned before FindAnimationTemplate is called. Both loaders assign it immediately
    /// after construction.
    /// </summary>
    public class AnimationBaseList
    {
        public Dictionary<int, Animation_BaseData> KeyTypeList;
        public AnimationBaseList()
        {
        }

        public Animation_BaseData FindAnimationTemplate(int GroupID)
        {
            if(KeyTypeList.ContainsKey(GroupID))
            {
                return KeyTypeList[GroupID];
            }
            return null;
        }
    }

    /// <summary>
    /// Returns the bucket for a KeyTID, or null when that key has no records.
    /// </summary>
    public AnimationBaseList FindKeyTypeGroup(int nKeyTypeID)
    {
        AnimationBaseList pGroupID = null; ;
        if(m_FindKeyTypeContainer.ContainsKey(nKeyTypeID))
        {
            pGroupID = m_FindKeyTypeContainer[nKeyTypeID];
            return pGroupID;
        }
        return null;
    }

    /// <summary>
    /// Two-level lookup: first the KeyTID bucket, then the AniGroupTID inside it. It returns null
    /// if either level misses. For example, (3, 7) finds bucket 3 and then group 7 within it.
    /// </summary>
    public Animation_BaseData GetTemplateData(int nKeyTypeID, int nAniGroupID)
    {
        Animation_BaseData pBase = null;
        AnimationBaseList pGroupID = FindKeyTypeGroup(nKeyTypeID);
        if(pGroupID != null)
        {
            pBase = pGroupID.FindAnimationTemplate(nAniGroupID);
        }
        return pBase;
    }
    
    /*
        Animation_BaseData 로딩 부분(SQLITE에서 바로 로딩)
    */
    public bool LoadTemplateFullLoad()
    {
        // The database must already exist at persistentDataPath/Export/Animation_Base.db. If it is
        // missing, the method returns false before touching any container or opening the handler.
        string sSource = Application.persistentDataPath + "/Export/Animation_Base";
        sSource += ".db";
        
        if (!File.Exists(sSource))
        {
            return false;
        }
        
        float fStartTime = Time.realtimeSinceStartup;
        
        // fieldArgs becomes the comma-separated column list and fieldList the matching ordinals,
        // kept in the same order. After three steps, for example, fieldArgs is " int_AnimationTID
        // , int_KeyTID , int_AniGroupTID " and fieldList is [0, 1, 2]. Adding a column means
        // extending both in step.
        string fieldArgs = string.Empty;
        List<int> fieldList = new List<int>();
        
        fieldArgs += " " + eDBFIELD.int_AnimationTID.ToString() + " ";
        fieldList.Add((int)eDBFIELD.int_AnimationTID);
        fieldArgs += ", " + eDBFIELD.int_KeyTID.ToString() + " ";
        fieldList.Add((int)eDBFIELD.int_KeyTID);
        fieldArgs += ", " + eDBFIELD.int_AniGroupTID.ToString() + " ";
        fieldList.Add((int)eDBFIELD.int_AniGroupTID);
        fieldArgs += ", " + eDBFIELD.float_Speed.ToString() + " ";
        fieldList.Add((int)eDBFIELD.float_Speed);
        fieldArgs += ", " + eDBFIELD.float_ScaleFactor_X.ToString() + " ";
        fieldList.Add((int)eDBFIELD.float_ScaleFactor_X);
        fieldArgs += ", " + eDBFIELD.float_ScaleFactor_Y.ToString() + " ";
        fieldList.Add((int)eDBFIELD.float_ScaleFactor_Y);
        fieldArgs += ", " + eDBFIELD.float_ScaleFactor_Z.ToString() + " ";
        fieldList.Add((int)eDBFIELD.float_ScaleFactor_Z);
        fieldArgs += ", " + eDBFIELD.float_AnimationWeight.ToString() + " ";
        fieldList.Add((int)eDBFIELD.float_AnimationWeight);
        fieldArgs += ", " + eDBFIELD.int_AniPlayType.ToString() + " ";
        fieldList.Add((int)eDBFIELD.int_AniPlayType);
        fieldArgs += ", " + eDBFIELD.int_AnimationLayer.ToString() + " ";
        fieldList.Add((int)eDBFIELD.int_AnimationLayer);
        fieldArgs += ", " + eDBFIELD.int_BlendingMode.ToString() + " ";
        fieldList.Add((int)eDBFIELD.int_BlendingMode);
        fieldArgs += ", " + eDBFIELD.float_TotalTime.ToString() + " ";
        fieldList.Add((int)eDBFIELD.float_TotalTime);
        fieldArgs += ", " + eDBFIELD.text_AnimationClip.ToString() + " ";
        fieldList.Add((int)eDBFIELD.text_AnimationClip);
        fieldArgs += ", " + eDBFIELD.text_AnimationPath.ToString() + " ";
        fieldList.Add((int)eDBFIELD.text_AnimationPath);
        fieldArgs += ", " + eDBFIELD.text_AssetBundleName.ToString() + " ";
        fieldList.Add((int)eDBFIELD.text_AssetBundleName);
        fieldArgs += ", " + eDBFIELD.int_SoundTID_01.ToString() + " ";
        fieldList.Add((int)eDBFIELD.int_SoundTID_01);
        fieldArgs += ", " + eDBFIELD.float_SoundPlayTime_01.ToString() + " ";
        fieldList.Add((int)eDBFIELD.float_SoundPlayTime_01);
        fieldArgs += ", " + eDBFIELD.int_SoundTID_02.ToString() + " ";
        fieldList.Add((int)eDBFIELD.int_SoundTID_02);
        fieldArgs += ", " + eDBFIELD.float_SoundPlayTime_02.ToString() + " ";
        fieldList.Add((int)eDBFIELD.float_SoundPlayTime_02);
        fieldArgs += ", " + eDBFIELD.int_SoundTID_03.ToString() + " ";
        fieldList.Add((int)eDBFIELD.int_SoundTID_03);
        fieldArgs += ", " + eDBFIELD.float_SoundPlayTime_03.ToString() + " ";
        fieldList.Add((int)eDBFIELD.float_SoundPlayTime_03);
        fieldArgs += ", " + eDBFIELD.int_EffectTID_01.ToString() + " ";
        fieldList.Add((int)eDBFIELD.int_EffectTID_01);
        fieldArgs += ", " + eDBFIELD.float_EffectPlayTime_01.ToString() + " ";
        fieldList.Add((int)eDBFIELD.float_EffectPlayTime_01);
        fieldArgs += ", " + eDBFIELD.int_EffectTID_02.ToString() + " ";
        fieldList.Add((int)eDBFIELD.int_EffectTID_02);
        fieldArgs += ", " + eDBFIELD.float_EffectPlayTime_02.ToString() + " ";
        fieldList.Add((int)eDBFIELD.float_EffectPlayTime_02);
        fieldArgs += ", " + eDBFIELD.int_EffectTID_03.ToString() + " ";
        fieldList.Add((int)eDBFIELD.int_EffectTID_03);
        fieldArgs += ", " + eDBFIELD.float_EffectPlayTime_03.ToString() + " ";
        fieldList.Add((int)eDBFIELD.float_EffectPlayTime_03);
        fieldArgs += ", " + eDBFIELD.short_AnimationLoad.ToString() + " ";
        fieldList.Add((int)eDBFIELD.short_AnimationLoad);
        
        // The database is closed on both the empty-result path and the normal path. If OpenDB
        // fails, nothing was opened and the method returns false.
        if(OpenDB())
        {
            IDataReader pDataReader = TemplateDataManager.instance.ReadFullSelectTableToDataReader("Animation_Base", fieldArgs);
            // A null reader or one with no columns ends the load with false and leaves the
            // containers unchanged.
            if (pDataReader == null || pDataReader.FieldCount <= 0)
            {
                CloseDB();
                
                return false;
            }
            
            Animation_BaseData pInsertData = null;
            
            while (pDataReader.Read())
            {
                pInsertData = new Animation_BaseData();
                pInsertData.SetDBData(pDataReader, fieldList);
                // On a repeated AnimationTID, the first row read keeps the key; later rows with
                // the same TID are logged and dropped.
                if (m_TemplateContainer.ContainsKey(pInsertData.int_AnimationTID))
                {
                    Debug.LogError("Find Overlap Key" + pInsertData.int_AnimationTID.ToString());
                    pInsertData = null;
                }
                else
                {
                    m_TemplateContainer.Add(pInsertData.int_AnimationTID, pInsertData);
                }
            }           
            
            CloseDB();
        }
        else
        {
            return false;
        }

        // 데이터 저장
        foreach (KeyValuePair<int, Animation_BaseData> pOrg in m_TemplateContainer)
        {
            // Builds the KeyTID → AniGroupTID index from every stored record. A new bucket is
            // created the first time a KeyTID appears, and later records join that bucket.
            if (m_FindKeyTypeContainer.ContainsKey(pOrg.Value.int_KeyTID))
            {
                AnimationBaseList pFindData = m_FindKeyTypeContainer[pOrg.Value.int_KeyTID];
                if (pFindData.KeyTypeList != null)
                {
                    // Two records sharing both KeyTID and AniGroupTID cannot both be indexed. The
                    // one enumerated first keeps the slot, and the other is logged and stays
                    // reachable only through its AnimationTID.
                    if (pFindData.KeyTypeList.ContainsKey(pOrg.Value.int_AniGroupTID) == false)
                    {
                        pFindData.KeyTypeList.Add(pOrg.Value.int_AniGroupTID, pOrg.Value);
                    }
                    else
                    {
                        Debug.LogError("Animation_BaseData ID is Exist : " + pOrg.Value.int_AnimationTID.ToString());
                    }
                }
            }
            else
            {
                // A bucket is created with its dictionary and first entry together, so every
                // bucket in the index has a non-null KeyTypeList.
                AnimationBaseList pData = new AnimationBaseList();
                pData.KeyTypeList = new Dictionary<int, Animation_BaseData>();
                pData.KeyTypeList.Add(pOrg.Value.int_AniGroupTID, pOrg.Value);
                m_FindKeyTypeContainer.Add(pOrg.Value.int_KeyTID, pData);
            }
        }

        // The elapsed real time since the start of loading is logged. The output folder is then
        // derived from Application.dataPath/CustomAssetBundle plus Util.GetCurrentDate(), and the
        // file name comes from whatever Util.MakeDiectory returns for that folder.
        double fCheckTime = (Time.realtimeSinceStartup) - fStartTime;
        Debug.LogError("SQL Load Time: " + fCheckTime);
        string outPath = Application.dataPath + "/CustomAssetBundle/" + Util.GetCurrentDate();
        string outfileName = Util.MakeDiectory(outPath) + "Animation_Base.gd";

        Debug.LogError(outfileName);

        // The freshly loaded TID container is written in binary form, producing the file
        // LoadTemplate can read back.
        SaveTemplate(outfileName);

        return true;
    }
    
    /*
        Animation_BaseData 로딩 부분(Lodaing BinaryDataType)
    */
    public bool LoadTemplate(string FileName)
    {        
        // The file-existence check comes before any clearing, so a missing file returns false and
        // keeps the current data.
        float fStartTime = Time.realtimeSinceStartup;
        
        if (!File.Exists(FileName))
        {
            return false;
        }
        // Both indexes are emptied first, so each successful call replaces the data rather than
        // merging into it.
        m_TemplateContainer.Clear();
        m_FindKeyTypeContainer.Clear();

        FileStream pStream = File.OpenRead(FileName);
        if (pStream != null)
        {
            BinaryReader pRead = new BinaryReader(pStream);
            if (pRead != null)
            {
                int nHeader = 0;
                // The first int32 in the file is the header SaveTemplate writes. It is read here
                // so the reader moves on to the record count.
                nHeader = pRead.ReadInt32();
                
                // The record count is followed by exactly that many records. Each record is
                // decoded by Animation_BaseData.LoadData, which must read fields in the same order
                // SaveData writes them.
                int count = pRead.ReadInt32();
                for (int idx = 0; idx < count; idx++)
                {
                    Animation_BaseData pLoadData = new Animation_BaseData();
                    pLoadData.LoadData(pRead);
                    // Repeated AnimationTIDs in the file are skipped without a log; the first
                    // occurrence is kept.
                    if (!m_TemplateContainer.ContainsKey(pLoadData.int_AnimationTID))
                    {
                        m_TemplateContainer.Add(pLoadData.int_AnimationTID, pLoadData);
                    }
                }
                
                pRead.Close();
            }
            
            pStream.Close();
        }

        // 데이터 저장
        foreach (KeyValuePair<int, Animation_BaseData> pOrg in m_TemplateContainer)
        {
            // Rebuilds the KeyTID → AniGroupTID index exactly as LoadTemplateFullLoad does, with
            // the same first-enumerated-wins rule for repeated key/group pairs.
            if (m_FindKeyTypeContainer.ContainsKey(pOrg.Value.int_KeyTID))
            {
                AnimationBaseList pFindData = m_FindKeyTypeContainer[pOrg.Value.int_KeyTID];
                if (pFindData.KeyTypeList != null)
                {
                    if (pFindData.KeyTypeList.ContainsKey(pOrg.Value.int_AniGroupTID) == false)
                    {
                        pFindData.KeyTypeList.Add(pOrg.Value.int_AniGroupTID, pOrg.Value);
                    }
                    else
                    {
                        Debug.LogError("Animation_BaseData ID is Exist : " + pOrg.Value.int_AnimationTID.ToString());
                    }
                }
            }
            else
            {
                AnimationBaseList pData = new AnimationBaseList();
                pData.KeyTypeList = new Dictionary<int, Animation_BaseData>();
                pData.KeyTypeList.Add(pOrg.Value.int_AniGroupTID, pOrg.Value);
                m_FindKeyTypeContainer.Add(pOrg.Value.int_KeyTID, pData);
            }
        }

        double fCheckTime = (Time.realtimeSinceStartup) - fStartTime;

        return true;
    }
    /// <summary>
    /// Writes the layout LoadTemplate expects: an int32 header, an int32 record count, and then
    /// each record's SaveData output. Because the count is taken from the same dictionary that is
    /// enumerated, it always matches the number of records written.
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
                // Fixed header value written ahead of the count; LoadTemplate reads it back before
                // the count.
                int nHeader = 100000;
                
                pWrite.Write(nHeader);
                
                int Count = m_TemplateContainer.Count;
                pWrite.Write(Count);
                foreach (KeyValuePair<int, Animation_BaseData> pOrg in m_TemplateContainer)
                {
                    Animation_BaseData pChangeData = pOrg.Value;
                    pChangeData.SaveData(pWrite);
                }
                pWrite.Close();
            }
            
            pStream.Close();
        }
    }
}
