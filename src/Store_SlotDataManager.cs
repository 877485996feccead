/*
 * Loads store slot records into a two-level lookup, first by store id and then by slot id, and
 * writes or reads them as a binary .gd file. LoadTemplateFullLoad opens the Store_Slot SQLite
 * table through TemplateDataManager's handler. It reads every row into a Store_SlotData and groups
 * it into m_TemplateContainer. It then closes the database and exports the container with
 * SaveTemplate. LoadTemplate rebuilds the same container from such a file. GetSlotContainer and
 * GetSlotData answer lookups from that shared container. A single component is reached through the
 * static instance property and is set up in Awake.
 */
using UnityEngine;
using System.IO;
using System.Data;
using System.Collections.Generic;


//------------------------------------------------------------------------------------

public class Store_SlotDataManager : MonoBehaviour
{
    /// <summary>
    /// Only OnApplicationQuit reads this flag in this class; when it is set, a log line is written
    /// on quit.
    /// </summary>
    public bool                                                                                     m_DebugMessage;

    // Table의 Key가 int인 경우
    private Dictionary<int, Dictionary<int, Store_SlotData>>                                        m_TemplateContainer = new Dictionary<int, Dictionary<int, Store_SlotData>>();

    /// <summary>
    /// Each member name doubles as a column name, because LoadTemplateFullLoad calls ToString() on
    /// it to build the select list. Each value is the index that goes into the list handed to
    /// SetDBData.
    /// </summary>
    public enum eDBFIELD
    {
        int_StoreTID = 0,
        int_SlotTID = 1,
        text_SlotName = 2,
        text_SlotIconAtlasesBaseName = 3,
        text_SlotIconAtlasesName = 4,
        text_Description = 5,
    }



    //--------------------------------------------------------------------------------
    static Store_SlotDataManager                                                                    s_instance = null;
    /// <summary>
    /// Falls back to searching the scene when no instance is registered. If none is found it logs
    /// an error and creates a new GameObject carrying this component, so the getter does not return
    /// null.
    /// </summary>
    public static Store_SlotDataManager instance
    {
        get {
            if(null == s_instance)
            {
                s_instance = FindObjectOfType(typeof(Store_SlotDataManager)) as Store_SlotDataManager;
                if(null == s_instance)
                {
                    Debug.LogError("Store_BaseDataManager");
                    GameObject olObject = new GameObject();
                    olObject.name = "Store_SlotDataManager";
                    s_instance = olObject.AddComponent(typeof(Store_SlotDataManager)) as Store_SlotDataManager;
                }
            }
            return s_instance;
        }
    }

    //--------------------------------------------------------------------------------
    void Awake()
    {
        // The first component to wake registers itself, and a later one does not replace it.
        if(null == s_instance)
            s_instance = this;
    }

    //-------------------------------------------------------------------------------
    public bool OpenDB()
    {
        // Returns false only when TemplateDataManager or its SQLITEHANDLER is missing. Otherwise
        // it points the handler at "Design" and then opens the "Store_Slot" database, in that
        // order.
        if (null == TemplateDataManager.instance)
            {
                Debug.LogError("TemplateDataManager.instance.SQLITEHANDLER == null");
                return false;
            }

            if (null == TemplateDataManager.instance.SQLITEHANDLER)
            {
                Debug.LogError("TemplateDataManager.instance.SQLITEHANDLER == null");
                return false;
            }
        TemplateDataManager.instance.SQLITEHANDLER.SetDir("Design");
        TemplateDataManager.instance.SQLITEHANDLER.OpenDB("Store_Slot", false);
        return true;
    }
    //-------------------------------------------------------------------------------
    public void CloseDB()
    {
        // Does nothing when TemplateDataManager.instance is null. LoadTemplateFullLoad calls this
        // on every exit path after OpenDB has succeeded.
        if (null == TemplateDataManager.instance)
                return;
        TemplateDataManager.instance.SQLITEHANDLER.CloseDB();
    }

    //------------------------------------------------------------------------------------
    void OnApplicationQuit()
    {
        if (m_DebugMessage)
            Util.DebugLog("[OnApplicationQuit] Store_SlotDataManager");

        // Clearing the static lets a later instance call search the scene again. After this the
        // container field is null, so lookups must not run once the application has quit.
        s_instance = null;

        m_TemplateContainer.Clear();
        m_TemplateContainer = null;
    }


    //-------------------------------------------------------------------------------
    void Start()
    {
    }

    //-------------------------------------------------------------------------------
    public Dictionary<int, Dictionary<int, Store_SlotData>> GetTemplateContainer()
    {
        // Hands out the live dictionary, not a copy, so changes a caller makes show up in every
        // later lookup.
        return m_TemplateContainer;
    }

    //-------------------------------------------------------------------------------
    public Dictionary<int, Store_SlotData> GetSlotContainer( int nTID )
    {
        // Returns null for an unknown store id, and callers must check for it.
        if ( m_TemplateContainer.ContainsKey( nTID ) )
        {
            return m_TemplateContainer[nTID];
        }
        return null;
    }

    //-------------------------------------------------------------------------------
    public Store_SlotData GetSlotData( int nTID , STORE_SLOT_TYPE eSlotType )
    {
        // Works in two steps: store id, then the slot type cast to int, which must match the
        // int_SlotTID keys. For example, for store 3 and a slot type whose value is 2, the result
        // is m_TemplateContainer[3][2]. A miss at either level returns null.
        if ( m_TemplateContainer.ContainsKey( nTID ) )
        {
            Dictionary<int , Store_SlotData> olDic = m_TemplateContainer[nTID];
            if ( olDic.ContainsKey( (int)eSlotType ) )
            {
                return olDic[(int)eSlotType];
            }
        }
        return null;
    }


    //-------------------------------------------------------------------------------
    public bool LoadTemplateFullLoad()
    {
        // Checks that the exported .db file exists and returns false before touching the database
        // if it does not.
        string FileName = Application.persistentDataPath + "/Export/Store_Slot";
        FileName += ".db";

        if (!File.Exists(FileName))
            return false;

        // Read 할 컬럼명을 추가한다.
        string strSelect = "";
        List<int> aList = new List<int>();

        		// Builds the column list and the matching index list in the same order. The string
        		// becomes " int_StoreTID , int_SlotTID , text_SlotName , ..." and aList becomes
        		// [0,1,2,3,4,5].
        		strSelect = " " + Store_SlotDataManager.eDBFIELD.int_StoreTID.ToString() + " ";
		aList.Add((int)Store_SlotDataManager.eDBFIELD.int_StoreTID);
		strSelect += ", " + Store_SlotDataManager.eDBFIELD.int_SlotTID.ToString() + " ";
		aList.Add((int)Store_SlotDataManager.eDBFIELD.int_SlotTID);
		strSelect += ", " + Store_SlotDataManager.eDBFIELD.text_SlotName.ToString() + " ";
		aList.Add((int)Store_SlotDataManager.eDBFIELD.text_SlotName);
		strSelect += ", " + Store_SlotDataManager.eDBFIELD.text_SlotIconAtlasesBaseName.ToString() + " ";
		aList.Add((int)Store_SlotDataManager.eDBFIELD.text_SlotIconAtlasesBaseName);
		strSelect += ", " + Store_SlotDataManager.eDBFIELD.text_SlotIconAtlasesName.ToString() + " ";
		aList.Add((int)Store_SlotDataManager.eDBFIELD.text_SlotIconAtlasesName);
		strSelect += ", " + Store_SlotDataManager.eDBFIELD.text_Description.ToString() + " ";
		aList.Add((int)Store_SlotDataManager.eDBFIELD.text_Description);


        // If OpenDB fails, nothing is read, nothing is exported and the method returns false.
        if( OpenDB())
        {
            IDataReader olReader = TemplateDataManager.instance.ReadFullSelectTableToDataReader( "Store_Slot", strSelect );
            if (null == olReader)
            {
                CloseDB();
                return false;
            }

            // A reader that returns no columns counts as a failure, just like a null reader, and
            // the database is closed before returning.
            if( olReader.FieldCount <= 0 )
            {
                CloseDB();
                return false;
            }

            // Table의 Key가 int인 경우
            Store_SlotData templateData = null;
            // Each row becomes a fresh Store_SlotData filled from the reader. It is then filed
            // under its own store id and slot id.
            while( olReader.Read() )
            {
                templateData = new Store_SlotData();
                templateData.SetDBData( olReader , aList );

                //------------------
                Dictionary<int, Store_SlotData> dicData = null;
                // The container is not cleared first, so groups from an earlier load stay and new
                // rows are added into them.
                if ( false == m_TemplateContainer.ContainsKey( templateData.int_StoreTID ) )
                {
                    dicData = new Dictionary<int, Store_SlotData>();
                    m_TemplateContainer.Add( templateData.int_StoreTID , dicData );
                }

                dicData = m_TemplateContainer[templateData.int_StoreTID];
                // A store/slot pair that is already present is logged, and the newer row is
                // dropped; the first row wins.
                if( !dicData.ContainsKey(templateData.int_SlotTID ) )
                {
                    m_TemplateContainer[templateData.int_StoreTID].Add( templateData.int_SlotTID, templateData);
                }
                else
                {
                    Debug.LogError("Same Key : "+ templateData.int_StoreTID+"("+templateData.int_SlotTID+")");
                }
            }

            // Success
            CloseDB();
        }
        else
        {
            return false;
        }

        // The export happens only after the database is closed. It goes to a folder under dataPath
        // named by Util.GetCurrentDate, and the path string from Util.MakeDiectory is prefixed to
        // "Store_Slot.gd".
        string _DirectoryPath = Application.dataPath + "/CustomAssetBundle/" + Util.GetCurrentDate();
        string SAVE_FILENAME = Util.MakeDiectory(_DirectoryPath) + "Store_Slot" + ".gd";
        Debug.LogError(SAVE_FILENAME);
        SaveTemplate(SAVE_FILENAME);
        return true;
    }
    //-------------------------------------------------------------------------------
    public bool LoadTemplate(string FileName)
    {
        // A missing file returns false before the clear, so the data already loaded is kept.
        if (!File.Exists(FileName))
            return false;

        // Clear Template Container
        m_TemplateContainer.Clear();

        FileStream FStream = File.OpenRead(FileName);
        if (null != FStream)
        {
            BinaryReader BWriter = new BinaryReader(FStream);
            if (null != BWriter)
            {
                // Version Read
                int nVersion = 0;
                // The version is read only to move past it, and its value is not used afterwards.
                nVersion = BWriter.ReadInt32();

                // Table 1 개수
                int nMakeIntKeyTable = 0;
                // The stored counts only limit how many records are read. Grouping comes from each
                // record's own int_StoreTID and int_SlotTID fields.
                nMakeIntKeyTable = BWriter.ReadInt32();
                for (int i = 0; i < nMakeIntKeyTable; ++i)
                {
                    // Table 2 개수
                    int nMakeIntKeyTable2 = 0;
                    nMakeIntKeyTable2 = BWriter.ReadInt32();
                    for (int j = 0; j < nMakeIntKeyTable2; ++j)
                    {
                        Store_SlotData templateData = new Store_SlotData();
                        templateData.LoadData(BWriter);

                        //------------------
                        Dictionary<int, Store_SlotData> dicData = null;
                        // Inner dictionaries are created when first needed. Duplicate pairs are
                        // logged and skipped, as in LoadTemplateFullLoad.
                        if ( false == m_TemplateContainer.ContainsKey( templateData.int_StoreTID ) )
                        {
                            dicData = new Dictionary<int, Store_SlotData>();
                            m_TemplateContainer.Add( templateData.int_StoreTID , dicData );
                        }


                        dicData = m_TemplateContainer[templateData.int_StoreTID];
                        if( !dicData.ContainsKey(templateData.int_SlotTID ) )
                        {
                            m_TemplateContainer[templateData.int_StoreTID].Add( templateData.int_SlotTID, templateData);
                        }
                        else
                        {
                            Debug.LogError("Same Key : "+ templateData.int_StoreTID+"("+templateData.int_SlotTID+")");
                        }
                    }
                }
                // Closing the reader before the stream matches the nesting of the open calls.
                BWriter.Close();
            }
            FStream.Close();
        }
        return true;        
    }

    //-------------------------------------------------------------------------------
    public void SaveTemplate(string FileName)
    {
        FileStream FStream = File.Open(FileName, FileMode.Create);
        if (null != FStream)
        {
            BinaryWriter BWriter = new BinaryWriter(FStream);
            if (null != BWriter)
            {
                // Version Write
                int nVersion = 100000;
                // The layout is: int32 version 100000, int32 store count, and then for each store
                // an int32 slot count followed by that many SaveData records. For example, store 1
                // with slots 10 and 20 plus store 2 with slot 10 writes 100000, 2, 2, record,
                // record, 1, record.
                BWriter.Write(nVersion);

                // Table 1 개수
                int nMakeIntKeyTable = m_TemplateContainer.Count;
                BWriter.Write(nMakeIntKeyTable);
                // Stores and slots are written in dictionary enumeration order. LoadTemplate does
                // not depend on that order because it regroups by record fields.
                Dictionary<int, Dictionary<int, Store_SlotData>>.Enumerator olEnumer = m_TemplateContainer.GetEnumerator();
                while (olEnumer.MoveNext())
                {
                    KeyValuePair<int, Dictionary<int, Store_SlotData>> kvpDic = olEnumer.Current;
                    Dictionary<int, Store_SlotData> olDic = kvpDic.Value;
                    int nMakeIntKeyTable2 = olDic.Count;
                    BWriter.Write(nMakeIntKeyTable2);
                    Dictionary<int, Store_SlotData>.Enumerator olEnumer2 = olDic.GetEnumerator();
                    while (olEnumer2.MoveNext())
                    {
                        KeyValuePair<int, Store_SlotData> kvpDic2 = olEnumer2.Current;
                        Store_SlotData templateData = kvpDic2.Value;

                        // Data Write

                        templateData.SaveData(BWriter);
                    }
                }
                BWriter.Close();
            }
            FStream.Close();
        }
    }
}
