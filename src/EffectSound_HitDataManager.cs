/*
 * Caches hit-effect and sound rows in a dictionary keyed by int_HitEffectTID. LoadTemplateFullLoad
 * reads the six columns of the exported EffectSound_Hit SQLite table through TemplateDataManager's
 * handler, then writes the result to a dated .gd file with SaveTemplate. LoadTemplate rebuilds the
 * dictionary from such a file, and FindEffectSound_HitData answers lookups from it. OpenDB and
 * CloseDB bracket the database read, and the static accessor gives callers one shared instance.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Data;
using System.IO;

public class EffectSound_HitDataManager : MonoBehaviour {
	
	private static EffectSound_HitDataManager s_instance = null;
	/// <summary>
	/// Uses the cached instance first, then one found in the scene. Failing both, it logs an error
	/// and creates a GameObject carrying a new component, so a caller gets an instance even if none
	/// was placed in a scene.
	/// </summary>
	public static EffectSound_HitDataManager instance
    {
        get
        {
            if (null == s_instance)
            {
                s_instance = FindObjectOfType(typeof(EffectSound_HitDataManager)) as EffectSound_HitDataManager;
                if (null == s_instance)
                {
                    Debug.LogError( "EffectSound_HitDataManager" );
                    GameObject go = new GameObject();
                    go.name = "EffectSound_HitDataManager";
                    s_instance = go.AddComponent(typeof(EffectSound_HitDataManager)) as EffectSound_HitDataManager;
                }
            }

            return s_instance;
        }
    }
	
	public bool		m_DebugMessage = false;
	/// <summary>
	/// Holds one entry per int_HitEffectTID; when rows share a key, the first one loaded is kept
	/// and the rest are logged and dropped.
	/// </summary>
	Dictionary<int, EffectSound_HitData>		m_TemplateContainer = new Dictionary<int, EffectSound_HitData>();
	
	// Use this for initialization
	void Awake () 
    {
        // An instance already picked up by the accessor is kept; a later component does not take
        // over.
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
            // These errors go through Debug.LogError whatever m_DebugMessage is set to.
            Debug.LogError("TemplateDataManager.instance.SQLITEHANDLER == null");
            return false;
        }

        if ( null == TemplateDataManager.instance.SQLITEHANDLER )
        {
            Debug.LogError("TemplateDataManager.instance.SQLITEHANDLER == null");
            return false;
        }

        TemplateDataManager.instance.SQLITEHANDLER.SetDir("Design");

        TemplateDataManager.instance.SQLITEHANDLER.OpenDB( "EffectSound_Hit", false );

        // Reached only when both checks pass; true means OpenDB was called on the handler, not
        // that its outcome was checked.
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
        /// LoadTemplateFullLoad uses each member name verbatim as an SQL column name through
        /// ToString, so renaming a member changes the column queried. The numeric value goes to
        /// SetDBData in pFieldList.
        /// </summary>
        int_HitEffectTID = 0,			// int (전체)
        short_EffectPlayType ,
        int_EffectTID_01,
        int_EffectTID_02,
        int_SoundTID_01,	
        int_SoundTID_02,
    };

    void OnApplicationQuit()
    {
        if (m_DebugMessage == true)
            Util.DebugLog("[OnApplicationQuit] EffectSound_HitDataManager");
        // Clearing the static reference means a later use of the accessor searches or creates
        // again. The container becomes null here.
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
        string name = Application.persistentDataPath + "/Export/" + "EffectSound_Hit";
        name += ".db";
        // Without the exported .db, nothing is read or saved and the container is left unchanged.
        if (File.Exists(name) == false) return false;

        /////////스키마분석.
        string strField = string.Empty;
        List<int> pFieldList = new List<int>();
        // Builds " int_HitEffectTID , short_EffectPlayType , int_EffectTID_01 , int_EffectTID_02 ,
        // int_SoundTID_01 , int_SoundTID_02 " together with pFieldList [0, 1, 2, 3, 4, 5]. Entry i
        // of the list pairs with column i of the query, so change both together.
        strField = " " + EffectSound_HitDataManager.eDBFIELD.int_HitEffectTID.ToString() + " ";
        pFieldList.Add((int)EffectSound_HitDataManager.eDBFIELD.int_HitEffectTID);
		strField += ", " + EffectSound_HitDataManager.eDBFIELD.short_EffectPlayType.ToString() + " ";
        pFieldList.Add((int)EffectSound_HitDataManager.eDBFIELD.short_EffectPlayType);
		strField += ", " + EffectSound_HitDataManager.eDBFIELD.int_EffectTID_01.ToString() + " ";
        pFieldList.Add((int)EffectSound_HitDataManager.eDBFIELD.int_EffectTID_01);
		strField += ", " + EffectSound_HitDataManager.eDBFIELD.int_EffectTID_02.ToString() + " ";
        pFieldList.Add((int)EffectSound_HitDataManager.eDBFIELD.int_EffectTID_02);
		strField += ", " + EffectSound_HitDataManager.eDBFIELD.int_SoundTID_01.ToString() + " ";
        pFieldList.Add((int)EffectSound_HitDataManager.eDBFIELD.int_SoundTID_01);
		strField += ", " + EffectSound_HitDataManager.eDBFIELD.int_SoundTID_02.ToString() + " ";
        pFieldList.Add((int)EffectSound_HitDataManager.eDBFIELD.int_SoundTID_02);

        //////////////////////////////////////////////////////////////////////////
        if (OpenDB() == true)
        {
            //모든 칼럼 읽어 들이기.
            IDataReader reader = TemplateDataManager.instance.ReadFullSelectTableToDataReader("EffectSound_Hit", strField);
            // A null reader, or one with no columns, aborts the load but still closes the database
            // opened just above.
            if (reader == null || reader.FieldCount <= 0)
            {
                CloseDB();
                return false;
            }

            //분석된 스키마에 따라서 읽어 들이기.
            EffectSound_HitData data = null;
            while (reader.Read())
            {
                data = new EffectSound_HitData();
                data.SetDBData(reader, pFieldList);

                // The container is not cleared before this loop, so a second full load finds every
                // key already present and logs each one as an overlap.
                if (m_TemplateContainer.ContainsKey(data.int_HitEffectTID) == true)
                {
                    Debug.LogError("Find Overlap Key" + data.int_HitEffectTID.ToString());
                    data = null;
                }
                else
                {
                    m_TemplateContainer.Add(data.int_HitEffectTID, data);
                }
            }

            CloseDB();
        }
        else
        {
            return false;
        }

        //////////////////////////////////////////////////////////////////////////
        //2차 파일 저장.
		
		string fileName = Application.dataPath + "/CustomAssetBundle/" + Util.GetCurrentDate();
        // The file name is appended directly to MakeDiectory's return value, and the whole
        // container is written there after the database is closed.
        string filename = Util.MakeDiectory(fileName);
        filename += "EffectSound_Hit" + ".gd";
        Debug.LogError(filename);
        SaveTemplate(filename);

        return true;

    }

    /// <summary>
    /// SoundID를 찾아 데이타를 반환 한다.
    /// </summary>
    public EffectSound_HitData FindEffectSound_HitData( int SoundID )
    {
        // The argument is matched against the int_HitEffectTID keys used when loading; an unknown
        // key returns null rather than throwing.
        if( m_TemplateContainer.ContainsKey( SoundID ) == false )
        {
            return null;   
        }

        return m_TemplateContainer[SoundID];
    }

    // 파일 읽기
    public bool LoadTemplate(string FileName)
    {
        if (File.Exists(FileName) == false)
            return false;

        // The old contents are discarded before the file is opened, so a read that stops partway
        // leaves only the records read so far.
        m_TemplateContainer.Clear();

        FileStream stream = File.OpenRead(FileName);
        if (stream != null)
        {
            BinaryReader reader = new BinaryReader(stream);
            if (reader != null)
            {
                int version = 0;
                // The version is read only to move past the header. The count then drives the
                // loop: for a count of 5, LoadData runs five times back to back, so each call must
                // consume exactly the bytes SaveData wrote.
                version = reader.ReadInt32();
                int count = reader.ReadInt32();   //데이타 맵 개수
                for (int i = 0; i < count; ++i)
                {
                    EffectSound_HitData data = new EffectSound_HitData();
                    data.LoadData(reader);

                    if (m_TemplateContainer.ContainsKey(data.int_HitEffectTID) == false)
                    {
                        m_TemplateContainer.Add(data.int_HitEffectTID, data);
                    }
                    else
                    {
                        Debug.LogError("Find Overlap Key" + data.int_HitEffectTID.ToString());
                        data = null;
                    }
                }
                reader.Close();
            }
            stream.Close();
        }

        return true;
    }

    // to Save Template 
    public void SaveTemplate(string FileName)
    {
        // FileMode.Create replaces any existing file. The layout is a 4-byte version (100000),
        // then a 4-byte count, then each entry's SaveData output in enumeration order, which
        // matches what LoadTemplate reads.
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
              
                foreach (KeyValuePair<int, EffectSound_HitData> pTemplate in m_TemplateContainer)
                {
                    EffectSound_HitData data = pTemplate.Value;
                    data.SaveData(pWriter);
                }

                // End
                pWriter.Close();
            }
            stream.Close();
        }
    }
}
