/*
 * Loads store button records into a single list held by a scene singleton, using the columns named
 * in eDBFIELD. LoadTemplateFullLoad reads every row of the Store_Function SQLite table through
 * TemplateDataManager's handler and then writes the list to a .gd binary file with SaveTemplate.
 * LoadTemplate later rebuilds the list from such a file. The binary layout is a version int, a
 * record count, then each record as written by Store_FunctionData.SaveData, so LoadTemplate must
 * read it back in that same order.
 */
using UnityEngine;
using System.IO;
using System.Collections.Generic;
using System.Data;

public class Store_FunctionDataManager : MonoBehaviour
{
    /// <summary>
    /// Backing field for the singleton. It is set by Awake or lazily by the instance getter, and
    /// cleared on application quit.
    /// </summary>
    private static Store_FunctionDataManager s_instance = null;

    /// <summary>
    /// Member names double as the SQL column names, and their ordinals fill the list handed to
    /// SetDBData. Renaming or reordering members therefore changes both the query text and that
    /// list.
    /// </summary>
    public enum eDBFIELD
    {
        int_StoreButtonTID,
        text_ButtonName,
        int_StoreButtonType,
        int_MobTID,
        int_StageTID,
        int_StoreTID,
        int_CashTID,
        int_OpenSoundTID
    }

    public static Store_FunctionDataManager instance
    {
        get
        {
            // An existing component in the scene is used first. Only when none is found does it
            // log an error and create a new GameObject carrying one, so the getter still hands
            // back a component when none was placed in the scene.
            if (null == s_instance)
            {
                s_instance = FindObjectOfType(typeof(Store_FunctionDataManager)) as Store_FunctionDataManager;
                if (null == s_instance )
                {
                    Debug.LogError("Store_FunctionDataManager");
        
                    s_instance = new GameObject("Store_FunctionDataManager").AddComponent(typeof(Store_FunctionDataManager)) as Store_FunctionDataManager;
            
                }
            }

            return s_instance;
        }
    }

	/// <summary>
	/// Keeps the first registered instance; a second component awakened later does not replace it.
	/// </summary>
	void Awake()
    {
        if (null == s_instance)
        {
            s_instance = this;
        }
    }

    /// <summary>
    /// Filled by either load path, each of which clears it before adding records, so it holds only
    /// the most recently loaded source.
    /// </summary>
    private List<Store_FunctionData> m_TemplateList = new List<Store_FunctionData>();

    public bool m_DebugMessage = false;

    /// <summary>
    /// Reports false only when TemplateDataManager or its SQLITEHANDLER is missing. Otherwise it
    /// points the handler at the Design directory, opens Store_Function and returns true without
    /// checking that open's outcome.
    /// </summary>
    public bool OpenDB()
    {
        if( TemplateDataManager.instance == null)
        {
            Debug.LogError("TemplateDataManager.instance.SQLITEHANDLER == null");
            return false;
        }
        if(TemplateDataManager.instance.SQLITEHANDLER == null)
        {
            Debug.LogError("TemplateDataManager.instance.SQLITEHANDLER == null");
            return false;
        }
        
        TemplateDataManager.instance.SQLITEHANDLER.SetDir("Design");
        TemplateDataManager.instance.SQLITEHANDLER.OpenDB("Store_Function", false);
        return true;

    }
    
    public void CloseDB()
    {
        if (TemplateDataManager.instance == null)
        {
            return ;
        }
        TemplateDataManager.instance.SQLITEHANDLER.CloseDB();
    }


    /// <summary>
    /// Drops the singleton and releases the list; after this GetTemplateList returns null.
    /// </summary>
    void OnApplicationQuit()
    {
        if (m_DebugMessage == true)
        {
            Util.DebugLog("[OnApplicationQuit] Store_FunctionDataManager");
        }
        s_instance = null;
        m_TemplateList.Clear();
        m_TemplateList = null;
    }

	void Start () {}

    /// <summary>
    /// Hands out the live list, not a copy, so a later load clears it under any caller still
    /// holding it.
    /// </summary>
    public List<Store_FunctionData> GetTemplateList()
    {
        return m_TemplateList;
    }

    /// <summary>
    /// Reads every row of Store_Function.db from persistentDataPath/Export and then writes the
    /// binary cache. Returns false when the .db file is missing, OpenDB fails or the reader yields
    /// no columns.
    /// </summary>
    public bool LoadTemplateFullLoad()
    {
        // Only the presence of this exported .db file is checked here; the query itself goes
        // through the handler opened by OpenDB.
        string szFileName = Application.persistentDataPath + "/Export/" + "Store_Function";
        {
            szFileName += ".db";

            if (System.IO.File.Exists(szFileName) == false)
            {
                return false;
            }
        }

        string strList = string.Empty;
        // Runs parallel to strList: entry i is the enum ordinal of the i-th selected column. For
        // example, index 0 holds 0 for int_StoreButtonTID and index 1 holds 1 for text_ButtonName.
        List<int> _clomnTypeList = new List<int>();
        
        // Enum values print as their member names, so strList becomes " int_StoreButtonTID ,
        // text_ButtonName , ..." through int_OpenSoundTID, eight columns in all.
        strList = " " + eDBFIELD.int_StoreButtonTID + " ";      _clomnTypeList.Add((int)eDBFIELD.int_StoreButtonTID);
        
        strList += ", " + eDBFIELD.text_ButtonName + " ";       _clomnTypeList.Add((int)eDBFIELD.text_ButtonName);
        strList += ", " + eDBFIELD.int_StoreButtonType + " ";   _clomnTypeList.Add((int)eDBFIELD.int_StoreButtonType);
        strList += ", " + eDBFIELD.int_MobTID + " ";            _clomnTypeList.Add((int)eDBFIELD.int_MobTID);
        strList += ", " + eDBFIELD.int_StageTID + " ";          _clomnTypeList.Add((int)eDBFIELD.int_StageTID);
        strList += ", " + eDBFIELD.int_StoreTID + " ";          _clomnTypeList.Add((int)eDBFIELD.int_StoreTID);
        strList += ", " + eDBFIELD.int_CashTID + " ";           _clomnTypeList.Add((int)eDBFIELD.int_CashTID);
        strList += ", " + eDBFIELD.int_OpenSoundTID + " ";      _clomnTypeList.Add((int)eDBFIELD.int_OpenSoundTID);
        
        if (OpenDB())
        {
            System.Data.IDataReader pReader = TemplateDataManager.instance.ReadFullSelectTableToDataReader("Store_Function", strList);
            // A null reader or one with no columns counts as a failed query, and the DB is closed
            // before returning. The old list is left untouched because it is cleared only after
            // this check.
            if (pReader == null || pReader.FieldCount <= 0)
            {
                CloseDB();
                return false;
            }

            Store_FunctionData pTempData = null;
            m_TemplateList.Clear();
            while (pReader.Read())
            {
                pTempData = new Store_FunctionData();
                pTempData.SetDBData(pReader, _clomnTypeList);

                m_TemplateList.Add(pTempData);
            }

            CloseDB();
        }
        else
        {
            return false;
        }

        // The cache goes into a folder under the project's data path named by Util.GetCurrentDate.
        // The string returned by Util.MakeDiectory is prefixed directly to the file name.
        string tempPath = Application.dataPath + "/CustomAssetBundle/" + Util.GetCurrentDate();
        string fileName = Util.MakeDiectory(tempPath) + "Store_Function.gd";

        // Logged at error level so the output path shows up in the console.
        Debug.LogError(fileName);

        SaveTemplate(fileName);

        return true;

    }

    public bool LoadTemplate(string FileName)
    {
        if (System.IO.File.Exists(FileName) == false)
        {
            return false;
        }

        // The list is emptied as soon as the file is known to exist, before any record is read.
        m_TemplateList.Clear();
        
        System.IO.FileStream _stream = System.IO.File.OpenRead(FileName);
        if (_stream != null)
        {
            System.IO.BinaryReader _binary = new System.IO.BinaryReader(_stream);
            if (_binary != null)
            {

                // The version is read only to step past it; its value is not compared with the
                // 100000 written by SaveTemplate.
                int version = 0;
                version = _binary.ReadInt32();

                // The count from the header decides how many times Store_FunctionData.LoadData is
                // called on the shared reader.
                int loop_size = _binary.ReadInt32();
                for (int i = 0; i < loop_size; ++i)
                {
                    Store_FunctionData template = new Store_FunctionData();
                    template.LoadData(_binary);
                    m_TemplateList.Add(template);
                }

                _binary.Close();
            }
            _stream.Close();
        }

        return true;
    }
    /// <summary>
    /// FileMode.Create truncates any existing file at this path, so an earlier cache there is
    /// overwritten.
    /// </summary>
    public void SaveTemplate(string FileName)
    {
        System.IO.FileStream _stream = System.IO.File.Open(FileName, FileMode.Create);
        if (null != _stream)
        {
            System.IO.BinaryWriter _binary = new System.IO.BinaryWriter(_stream);
            if (_binary != null)
            {
                // Written first so LoadTemplate can skip past it; the count and the records follow
                // in list order.
                int version = 100000;
                _binary.Write(version);

                int nListCount = m_TemplateList.Count;
                _binary.Write(nListCount);

                foreach (Store_FunctionData _tempData in m_TemplateList)
                {
                    Store_FunctionData tempData = (Store_FunctionData)_tempData;
                    tempData.SaveData(_binary);
                }
                _binary.Close();
            }
            _stream.Close();
        }
    }
}
