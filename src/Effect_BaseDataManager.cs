/*
 * Holds effect definitions keyed by int_EffectTID, plus two indexes derived from them: groups
 * keyed by short_EffectLoad and a lookup keyed by PlayEffectName. LoadTemplateFullLoad fills the
 * main dictionary from the exported Effect_Base SQLite table, builds the load-type groups and
 * writes a dated .gd binary through SaveTemplate. LoadTemplate reads such a binary, then builds
 * both the groups and the name index. The indexes point at the same Effect_BaseData objects as the
 * main dictionary, so they match it only after the Make methods run, and FindEffectByName finds
 * nothing until LoadTemplate has run.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Data;
using System.IO;

public class Effect_BaseDataManager : MonoBehaviour {
	
	private static Effect_BaseDataManager s_instance = null;
	/// <summary>
	/// Uses the cached instance, then one found in the scene. Failing both, it logs an error and
	/// creates a GameObject with a new component, so callers get an instance even when none was
	/// placed in a scene.
	/// </summary>
	public static Effect_BaseDataManager instance
    {
        get
        {
            if (null == s_instance)
            {
                s_instance = FindObjectOfType(typeof(Effect_BaseDataManager)) as Effect_BaseDataManager;
                if (null == s_instance)
                {
                    Debug.LogError( "Effect_BaseDataManager" );
                    GameObject go = new GameObject();
                    go.name = "Effect_BaseDataManager";
                    s_instance = go.AddComponent(typeof(Effect_BaseDataManager)) as Effect_BaseDataManager;
                }
            }

            return s_instance;
        }
    }

    // 로딩 타입
    public class EffectFromLoadType
    {
        /// <summary>
        /// Reset after every addition to the group's size after that addition, so it tracks
        /// pTemplateList.Count.
        /// </summary>
        public int nCount = 0;
        public Dictionary<int, Effect_BaseData> pTemplateList = new Dictionary<int, Effect_BaseData>();
        /// <summary>
        /// Stays -1 only until the group is created, then holds the short_EffectLoad value shared
        /// by every member.
        /// </summary>
        public int LoadType = -1;
    }

	public bool		m_DebugMessage = false;
	/// <summary>
	/// Primary store: one entry per int_EffectTID, and the first record with a given ID wins. Both
	/// indexes are rebuilt from it.
	/// </summary>
	Dictionary<int, Effect_BaseData>		m_TemplateContainer = new Dictionary<int, Effect_BaseData>();
    /// <summary>
    /// Maps each short_EffectLoad value to its group. It is cleared at the start of both load
    /// methods and refilled by MakeSplitTemplateByLoadType.
    /// </summary>
    public Dictionary<int, EffectFromLoadType> m_SplitTemplateByLoadType = new Dictionary<int, EffectFromLoadType>();
    /// <summary>
    /// Filled only by MakeSortByName and not cleared anywhere in this class, so names added by an
    /// earlier LoadTemplate remain.
    /// </summary>
    private Dictionary<string, Effect_BaseData> EffectSortByNameContainer = new Dictionary<string, Effect_BaseData>();

    // Use this for initialization
    void Awake () 
    {
        // Keeps an instance the accessor already picked up rather than replacing it with this
        // component.
        if ( null == s_instance )
        {
            s_instance = this;   
        }
	}
	
    // Open DB
    public bool OpenDB()
    {
        if ( null == TemplateDataManager.instance )
        {
            Debug.LogError("TemplateDataManager.instance.SQLITEHANDLER == null");
            return false;
        }

        if ( null == TemplateDataManager.instance.SQLITEHANDLER )
        {
            Debug.LogError("TemplateDataManager.instance.SQLITEHANDLER == null");
            return false;
        }

        TemplateDataManager.instance.SQLITEHANDLER.SetDir("Design");

        TemplateDataManager.instance.SQLITEHANDLER.OpenDB( "Effect_Base", false );

        // Reached only when both null checks pass; true means OpenDB was called on the handler,
        // not that its outcome was checked.
        return true;
    }

    // Close DB
    public void CloseDB()
    {
        if ( null == TemplateDataManager.instance )
            return;

        TemplateDataManager.instance.SQLITEHANDLER.CloseDB();
    }

    /// <summary>
    /// DB Field
    /// </summary>
    public enum eDBFIELD
    {
        /// <summary>
        /// Member names double as SQL column names through ToString in LoadTemplateFullLoad, and
        /// their numeric values go to SetDBData in pFieldList. Renaming or reordering a member
        /// changes the query or the column pairing.
        /// </summary>
        int_EffectTID = 0,			// int (전체)
        text_BundlePathName,		// Text (전체)
        text_BundleName,			// Text (전체)
        text_EffectName,		    // Text (전체)
        float_EffectStartTime,
        float_EffectScaleFactor_X,
        float_EffectScaleFactor_Y,
        float_EffectScaleFactor_Z,
	    float_EffectPlaySpeed,
        short_EffectLoad,
        short_EffectDeleteType,
    };

    void OnApplicationQuit()
    {
        if ( m_DebugMessage == true )
            Util.DebugLog("[OnApplicationQuit] Effect_BaseDataManager");
        
        // Clearing the static reference lets a later use of the accessor search or create again.
        // The split and name indexes are left as they are.
        s_instance = null;
        m_TemplateContainer.Clear();
        m_TemplateContainer = null;
    }
	// Use this for initialization
	void Start () {
	}
	
    // 파일 다 읽어 들이기
    public bool LoadTemplateFullLoad()
    {
        //////////////////////////////////////////////////////////////////////////
        //1차 파일 로드.
        string name = Application.persistentDataPath + "/Export/" + "Effect_Base";
        name += ".db";
        // A missing export returns before anything is cleared, so the existing data and groups
        // survive.
        if (File.Exists(name) == false) return false;

        m_TemplateContainer.Clear();
        // The main dictionary and the groups are both cleared, so grouping starts from scratch;
        // the name index is not touched by this method.
        m_SplitTemplateByLoadType.Clear();

        /////////스키마분석.
        string strField = string.Empty;
        List<int> pFieldList = new List<int>();
        // Builds the eleven-column list " int_EffectTID , text_BundlePathName , ... ,
        // short_EffectDeleteType " alongside pFieldList [0 … 10]. Entry i of the list pairs with
        // column i of the query.
        strField = " " + Effect_BaseDataManager.eDBFIELD.int_EffectTID.ToString() + " ";
        pFieldList.Add((int)Effect_BaseDataManager.eDBFIELD.int_EffectTID);
		strField += ", " + Effect_BaseDataManager.eDBFIELD.text_BundlePathName.ToString() + " ";
        pFieldList.Add((int)Effect_BaseDataManager.eDBFIELD.text_BundlePathName);
		strField += ", " + Effect_BaseDataManager.eDBFIELD.text_BundleName.ToString() + " ";
        pFieldList.Add((int)Effect_BaseDataManager.eDBFIELD.text_BundleName);
		strField += ", " + Effect_BaseDataManager.eDBFIELD.text_EffectName.ToString() + " ";
        pFieldList.Add((int)Effect_BaseDataManager.eDBFIELD.text_EffectName);
		strField += ", " + Effect_BaseDataManager.eDBFIELD.float_EffectStartTime.ToString() + " ";
        pFieldList.Add((int)Effect_BaseDataManager.eDBFIELD.float_EffectStartTime);
		strField += ", " + Effect_BaseDataManager.eDBFIELD.float_EffectScaleFactor_X.ToString() + " ";
        pFieldList.Add((int)Effect_BaseDataManager.eDBFIELD.float_EffectScaleFactor_X);
		strField += ", " + Effect_BaseDataManager.eDBFIELD.float_EffectScaleFactor_Y.ToString() + " ";
        pFieldList.Add((int)Effect_BaseDataManager.eDBFIELD.float_EffectScaleFactor_Y);
		strField += ", " + Effect_BaseDataManager.eDBFIELD.float_EffectScaleFactor_Z.ToString() + " ";
        pFieldList.Add((int)Effect_BaseDataManager.eDBFIELD.float_EffectScaleFactor_Z);
        strField += ", " + Effect_BaseDataManager.eDBFIELD.float_EffectPlaySpeed.ToString() + " ";
        pFieldList.Add((int)Effect_BaseDataManager.eDBFIELD.float_EffectPlaySpeed);
        strField += ", " + Effect_BaseDataManager.eDBFIELD.short_EffectLoad.ToString() + " ";
        pFieldList.Add((int)Effect_BaseDataManager.eDBFIELD.short_EffectLoad);
        strField += ", " + Effect_BaseDataManager.eDBFIELD.short_EffectDeleteType.ToString() + " ";
        pFieldList.Add((int)Effect_BaseDataManager.eDBFIELD.short_EffectDeleteType);

        //////////////////////////////////////////////////////////////////////////
        if (OpenDB() == true)
        {
            //모든 칼럼 읽어 들이기.
            IDataReader reader = TemplateDataManager.instance.ReadFullSelectTableToDataReader("Effect_Base", strField);
            // A null reader, or one without columns, returns false after closing the database,
            // leaving both containers empty since they were just cleared.
            if (reader == null || reader.FieldCount <= 0)
            {
                CloseDB();
                return false;
            }

            //분석된 스키마에 따라서 읽어 들이기.
            Effect_BaseData data = null;
            while (reader.Read())
            {
                data = new Effect_BaseData();
                data.SetDBData(reader, pFieldList);

                // The first row for an int_EffectTID wins, and later rows with the same ID are
                // logged and discarded.
                if (m_TemplateContainer.ContainsKey(data.int_EffectTID) == true)
                {
                    Debug.LogError("Find Overlap Key" + data.int_EffectTID.ToString());
                    data = null;
                }
                else
                {
                    m_TemplateContainer.Add(data.int_EffectTID, data);
                }
            }

            CloseDB();
        }
        else
        {
            return false;
        }

        // 이펙트 로드타입별로 나눈다.
        MakeSplitTemplateByLoadType();

        //////////////////////////////////////////////////////////////////////////
        //2차 파일 저장.
		
		string fileName = Application.dataPath + "/CustomAssetBundle/" + Util.GetCurrentDate();
        // Only the main dictionary is written; the groups are rebuilt from it whenever the file is
        // read. The file name is appended directly to what MakeDiectory returns.
        string filename = Util.MakeDiectory(fileName);
        filename += "Effect_Base" + ".gd";
        Debug.LogError(filename);
        SaveTemplate(filename);

        return true;

    }

    // 파일 읽기
    public bool LoadTemplate(string FileName)
    {
        if (File.Exists(FileName) == false)
            return false;

        m_TemplateContainer.Clear();

        // Each group's inner dictionary is emptied before the outer map is cleared. A caller still
        // holding a dictionary from GetSplitTemplateList therefore sees it empty, not holding old
        // effects.
        foreach ( KeyValuePair< int, EffectFromLoadType > pTemplate in m_SplitTemplateByLoadType )
        {
            if ( pTemplate.Value.pTemplateList != null )
            {
                pTemplate.Value.pTemplateList.Clear();
            }
        }

        m_SplitTemplateByLoadType.Clear();

        FileStream stream = File.OpenRead(FileName);
        if (stream != null)
        {
            BinaryReader reader = new BinaryReader(stream);
            if (reader != null)
            {
                int version = 0;
                version = reader.ReadInt32();
                // The version is read only to reach the count. A count of N runs LoadData N times
                // in sequence, so each call must consume exactly what SaveData wrote.
                int count = reader.ReadInt32();   //데이타 맵 개수
                for (int i = 0; i < count; ++i)
                {
                    Effect_BaseData data = new Effect_BaseData();
                    data.LoadData(reader);

                    if (m_TemplateContainer.ContainsKey(data.int_EffectTID) == false)
                    {
                        m_TemplateContainer.Add(data.int_EffectTID, data);
                    }
                    else
                    {
                        Debug.LogError("Find Overlap Key" + data.int_EffectTID.ToString());
                        data = null;
                    }
                }
                reader.Close();
            }
            stream.Close();
        }

        // 이펙트 로드타입별로 나눈다.
        MakeSplitTemplateByLoadType();

        // Runs after the main dictionary is complete; only this method builds the name index.
        MakeSortByName();

        return true;
    }

    // to Save Template 
    public void SaveTemplate(string FileName)
    {
        // FileMode.Create replaces any existing file. The layout is a 4-byte version (100000),
        // then a 4-byte count, then each entry's SaveData output in enumeration order, which is
        // what LoadTemplate reads back.
        FileStream stream = File.Open(FileName, FileMode.Create);
        if (stream != null)
        {
            BinaryWriter pWriter = new BinaryWriter(stream);
            if (pWriter != null)
            {
                // Header

                int version = 100000;
                pWriter.Write(version);

                // Body
                int count = m_TemplateContainer.Count;
                pWriter.Write(count);
              
                foreach (KeyValuePair<int, Effect_BaseData> pTemplate in m_TemplateContainer)
                {
                    Effect_BaseData data = pTemplate.Value;
                    data.SaveData(pWriter);
                }

                // End
                pWriter.Close();
            }
            stream.Close();
        }
    }

    private void MakeSortByName()
    {
        foreach (KeyValuePair<int, Effect_BaseData> pTemplate in m_TemplateContainer)
        {
            // When two effects share a PlayEffectName, the one enumerated first is kept. A name
            // already present from an earlier call keeps its old entry.
            if ( EffectSortByNameContainer.ContainsKey(pTemplate.Value.PlayEffectName ) == false )
            {
                EffectSortByNameContainer.Add(pTemplate.Value.PlayEffectName, pTemplate.Value);
            }
        }
    }

    public Effect_BaseData FindEffectByName( string EffName )
    {
        // An unknown name returns null rather than throwing.
        if (EffectSortByNameContainer.ContainsKey(EffName) != false)
        {
            return EffectSortByNameContainer[EffName];
        }

        return null;
    }

    private void MakeSplitTemplateByLoadType()
    {
        foreach ( KeyValuePair< int, Effect_BaseData > pTemplate in m_TemplateContainer )
        {
            Effect_BaseData pEffectData = pTemplate.Value;

            // Effects with short_EffectLoad 2 and TIDs 10 and 11 are grouped like this: the first
            // creates a group with LoadType 2 and nCount 1, and the second joins it, making nCount
            // 2. Both callers clear the groups first, and TIDs are unique in the main dictionary,
            // so the Add calls here never meet a repeated TID.
            if( m_SplitTemplateByLoadType.ContainsKey(pEffectData.short_EffectLoad ) == false )
            {
                EffectFromLoadType pContainer = new EffectFromLoadType();
                pContainer.LoadType = pEffectData.short_EffectLoad;
                pContainer.nCount = pContainer.pTemplateList.Count+1;
                pContainer.pTemplateList.Add(pEffectData.int_EffectTID, pEffectData);

                m_SplitTemplateByLoadType.Add(pEffectData.short_EffectLoad, pContainer);
            }
            else
            {
                EffectFromLoadType pContainer = m_SplitTemplateByLoadType[pEffectData.short_EffectLoad];
                pContainer.LoadType = pEffectData.short_EffectLoad;
                pContainer.nCount = pContainer.pTemplateList.Count+1;
                pContainer.pTemplateList.Add(pEffectData.int_EffectTID, pEffectData);                
            }
        }
    }

    /// 로드타입에 따른 데이터를 얻는다.
    public Dictionary<int, Effect_BaseData> GetSplitTemplateList(int LoadType)
    {
        // Returns null for a load type with no effects. Otherwise it returns the group's own
        // dictionary, so changes made by a caller change the group.
        if (m_SplitTemplateByLoadType.ContainsKey(LoadType) == false)
        {
             return null;
        }

        EffectFromLoadType pContainer = m_SplitTemplateByLoadType[LoadType];
        return pContainer.pTemplateList;
    }

    public Effect_BaseData FindEffectData(int EffectID)
    {
        // Lookup by int_EffectTID; a missing ID returns null.
        if (m_TemplateContainer.ContainsKey(EffectID) == false)
        {
            return null;
        }

        return m_TemplateContainer[EffectID];
    }


    /// <summary>
    /// 이펙트 전체 데이타 구하기
    /// </summary>
    public Dictionary<int, Effect_BaseData> GetTemplateData()
    {
        // Returns the container itself, not a copy, so changes made through it are seen by later
        // lookups and by the next SaveTemplate.
        return m_TemplateContainer;
    }
}
