/*
 * Loads hit records and keeps two views of them: a flat map by int_HitTID, and a nested map by
 * int_KeyTID and then int_SequenceTID. LoadTemplateFullLoad fills both views from the SubState_Hit
 * SQLite table through TemplateDataManager, closes the database and exports a .gd file.
 * LoadTemplate refills both views from that file. Only the flat map is serialized, so the nested
 * map is always rebuilt from the records' own fields. Rows with a repeated hit id are left out of
 * both views, and rows whose sequence id is -1 go only into the flat map. Callers reach the single
 * component through the static instance property.
 */
using UnityEngine;
using System.IO;
using System.Data;

using System.Collections.Generic;

using Nettention.Proud;


//------------------------------------------------------------------------------------

public class SubState_HitDataManager : MonoBehaviour
{
    /// <summary>
    /// Only OnApplicationQuit reads this flag in this class, and uses it to log the quit.
    /// </summary>
    public bool																		m_DebugMessage;

    // Table의 Key가 int인 경우
    private Dictionary<int, SubState_HitData>		                                m_TemplateContainer = new Dictionary<int, SubState_HitData>();
    /// <summary>
    /// This is a second index over the same objects as m_TemplateContainer. The outer key is
    /// int_KeyTID and the inner key is int_SequenceTID. It is never written to disk and is rebuilt
    /// whenever records are loaded.
    /// </summary>
    private Dictionary<int, Dictionary<int, SubState_HitData>>		                m_TemplateContainerOfSequenceTID = new Dictionary<int, Dictionary<int, SubState_HitData>>();

    /// <summary>
    /// Member names double as column names in the select list, and the values are the indices
    /// handed to SetDBData.
    /// </summary>
    public enum eDBFIELD
    {
        int_HitTID = 0,
        int_SequenceTID = 1,
        short_TargetType = 2,
        int_KeyTID = 3,
        short_CheckPosture = 4,
        short_CheckMoveType = 5,
        short_CheckDamageForce = 6,
        short_CheckCommand = 7,
        int_CheckParam = 8,
        int_AniGroupTID = 9,
        int_NextHitTID = 10,
        short_StartEvent_ChangeMode = 11,
        short_StartEvent_ChangePosture = 12,
        short_StartEvent_ChangeMoveType = 13,
        short_StartEvent_UseGravity = 14,
        short_StartEvent_ChangeCollisionFlags = 15,
        short_PlayEvent_ChangeMode = 16,
        short_PlayEvent_ChangePosture = 17,
        short_PlayEvent_ChangeMoveType = 18,
        short_PlayEvent_UseGravity = 19,
        short_PlayEvent_ChangeCollisionFlags = 20,
        int_HitAniType = 21,
        short_TargetAniSpeedFactorUse = 22,
        int_UseVibration = 23,
    }



    //--------------------------------------------------------------------------------
    static SubState_HitDataManager                                                                    s_instance = null;
    /// <summary>
    /// Searches the scene when nothing is registered. If that also fails it logs an error and
    /// creates a GameObject carrying this component, so the getter always yields an instance.
    /// </summary>
    public static SubState_HitDataManager instance
    {
        get {
            if(null == s_instance)
            {
                s_instance = FindObjectOfType(typeof(SubState_HitDataManager)) as SubState_HitDataManager;
                if(null == s_instance)
                {
                    Debug.LogError("SubState_HitDataManager");
                    GameObject olObject = new GameObject();
                    olObject.name = "SubState_HitDataManager";
                    s_instance = olObject.AddComponent(typeof(SubState_HitDataManager)) as SubState_HitDataManager;
                }
            }
            return s_instance;
        }
    }

    //--------------------------------------------------------------------------------
    void Awake()
    {
        // The first component to wake registers itself, and later ones leave the registration
        // alone.
        if(null == s_instance)
            s_instance = this;
    }

    //-------------------------------------------------------------------------------
    public bool OpenDB()
    {
        // Returns false only when TemplateDataManager or its SQLITEHANDLER is missing. Otherwise
        // it sets the "Design" directory and then opens "SubState_Hit".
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
        TemplateDataManager.instance.SQLITEHANDLER.OpenDB("SubState_Hit", false);
        return true;
    }
    //-------------------------------------------------------------------------------
    public void CloseDB()
    {
        // Does nothing when TemplateDataManager.instance is null. LoadTemplateFullLoad calls it on
        // each path after a successful OpenDB.
        if (null == TemplateDataManager.instance)
                return;
        TemplateDataManager.instance.SQLITEHANDLER.CloseDB();
    }

    //------------------------------------------------------------------------------------
    void OnApplicationQuit()
    {
        if (m_DebugMessage)
            Util.DebugLog("[OnApplicationQuit] SubState_HitDataManager");

        // Clearing the static lets a later instance call search again. Both containers end up
        // null, so lookups must not run after quit.
        s_instance = null;

        m_TemplateContainer.Clear();
        m_TemplateContainer = null;

        Dictionary<int, SubState_HitData> _ptrOneSequenceList = null;
        // Each inner dictionary is emptied before the outer one is cleared, so a caller that still
        // holds one from GetTemplateDataOfHitKeyTID sees it empty.
        foreach (KeyValuePair<int, Dictionary<int, SubState_HitData>> keyValueList in m_TemplateContainerOfSequenceTID )
        {	
            _ptrOneSequenceList = keyValueList.Value;
            _ptrOneSequenceList.Clear();
            _ptrOneSequenceList = null;
        }		
        
        m_TemplateContainerOfSequenceTID.Clear();
        m_TemplateContainerOfSequenceTID = null;
    }


    //-------------------------------------------------------------------------------
    void Start()
    {
    }

    //-------------------------------------------------------------------------------
    public Dictionary<int, SubState_HitData> GetTemplateContainer()
    {
        // Returns the live flat map, not a copy.
        return m_TemplateContainer;
    }

    //-------------------------------------------------------------------------------
    public SubState_HitData GetTemplateData(int nTID)
    {
        // Looks up by hit id and returns null on a miss, without logging.
        if (m_TemplateContainer.ContainsKey(nTID))
        {
            return m_TemplateContainer[nTID];
        }
        return null;
    }

    //-------------------------------------------------------------------------------
    public SubState_HitData GetTemplateDataOfSequenceTID( int nKeyTID , int nSequenceTID )
	{
		// Unlike GetTemplateData, a miss at either level logs an error before returning null. So
		// probing for ids that may be absent fills the log.
		if ( !m_TemplateContainerOfSequenceTID.ContainsKey( nKeyTID ) )
		{
            Debug.LogError("m_TemplateContainerOfSequenceTID.ContainsKey(nKeyTID) : " + nKeyTID);
			return null;		
		}

		if ( !m_TemplateContainerOfSequenceTID[ nKeyTID ].ContainsKey( nSequenceTID ) )
		{
            Debug.LogError("m_TemplateContainerOfSequenceTID[nKeyTID].ContainsKey(nSequenceTID) : " + nSequenceTID);
			return null;		
		}
		return m_TemplateContainerOfSequenceTID[ nKeyTID ][ nSequenceTID ];	
	}

    //-------------------------------------------------------------------------------
	public Dictionary<int, SubState_HitData> GetTemplateDataOfHitKeyTID(int nHitKeyTID)
	{
		// Returns the live inner map for one key, so a caller's changes affect later sequence
		// lookups. A missing key logs an error and returns null.
		if ( !m_TemplateContainerOfSequenceTID.ContainsKey( nHitKeyTID ) )
		{
            Debug.LogError("m_TemplateContainerOfSequenceTID.ContainsKey(nKeyTID) : " + nHitKeyTID );
			return null;		
		}
		return m_TemplateContainerOfSequenceTID[ nHitKeyTID ];	
	}

    //-------------------------------------------------------------------------------
    public bool LoadTemplateFullLoad()
    {
        string FileName = Application.persistentDataPath + "/Export/SubState_Hit";
        FileName += ".db";

        // A missing .db under persistentDataPath/Export returns false before any database work.
        if (!File.Exists(FileName))
            return false;

        // Read 할 컬럼명을 추가한다.
        string strSelect = "";
        List<int> aList = new List<int>();

        		// Builds the column names and the index list together in matching order, producing
        		// " int_HitTID , int_SequenceTID , ..." and an index list that starts with
        		// [0,1,...].
        		strSelect = " " + SubState_HitDataManager.eDBFIELD.int_HitTID.ToString() + " ";
		aList.Add((int)SubState_HitDataManager.eDBFIELD.int_HitTID);
		strSelect += ", " + SubState_HitDataManager.eDBFIELD.int_SequenceTID.ToString() + " ";
		aList.Add((int)SubState_HitDataManager.eDBFIELD.int_SequenceTID);
		strSelect += ", " + SubState_HitDataManager.eDBFIELD.short_TargetType.ToString() + " ";
		aList.Add((int)SubState_HitDataManager.eDBFIELD.short_TargetType);
		strSelect += ", " + SubState_HitDataManager.eDBFIELD.int_KeyTID.ToString() + " ";
		aList.Add((int)SubState_HitDataManager.eDBFIELD.int_KeyTID);
		strSelect += ", " + SubState_HitDataManager.eDBFIELD.short_CheckPosture.ToString() + " ";
		aList.Add((int)SubState_HitDataManager.eDBFIELD.short_CheckPosture);
		strSelect += ", " + SubState_HitDataManager.eDBFIELD.short_CheckMoveType.ToString() + " ";
		aList.Add((int)SubState_HitDataManager.eDBFIELD.short_CheckMoveType);
		strSelect += ", " + SubState_HitDataManager.eDBFIELD.short_CheckDamageForce.ToString() + " ";
		aList.Add((int)SubState_HitDataManager.eDBFIELD.short_CheckDamageForce);
		strSelect += ", " + SubState_HitDataManager.eDBFIELD.short_CheckCommand.ToString() + " ";
		aList.Add((int)SubState_HitDataManager.eDBFIELD.short_CheckCommand);
		strSelect += ", " + SubState_HitDataManager.eDBFIELD.int_CheckParam.ToString() + " ";
		aList.Add((int)SubState_HitDataManager.eDBFIELD.int_CheckParam);
		strSelect += ", " + SubState_HitDataManager.eDBFIELD.int_AniGroupTID.ToString() + " ";
		aList.Add((int)SubState_HitDataManager.eDBFIELD.int_AniGroupTID);
		strSelect += ", " + SubState_HitDataManager.eDBFIELD.int_NextHitTID.ToString() + " ";
		aList.Add((int)SubState_HitDataManager.eDBFIELD.int_NextHitTID);
		strSelect += ", " + SubState_HitDataManager.eDBFIELD.short_StartEvent_ChangeMode.ToString() + " ";
		aList.Add((int)SubState_HitDataManager.eDBFIELD.short_StartEvent_ChangeMode);
		strSelect += ", " + SubState_HitDataManager.eDBFIELD.short_StartEvent_ChangePosture.ToString() + " ";
		aList.Add((int)SubState_HitDataManager.eDBFIELD.short_StartEvent_ChangePosture);
		strSelect += ", " + SubState_HitDataManager.eDBFIELD.short_StartEvent_ChangeMoveType.ToString() + " ";
		aList.Add((int)SubState_HitDataManager.eDBFIELD.short_StartEvent_ChangeMoveType);
		strSelect += ", " + SubState_HitDataManager.eDBFIELD.short_StartEvent_UseGravity.ToString() + " ";
		aList.Add((int)SubState_HitDataManager.eDBFIELD.short_StartEvent_UseGravity);
		strSelect += ", " + SubState_HitDataManager.eDBFIELD.short_StartEvent_ChangeCollisionFlags.ToString() + " ";
		aList.Add((int)SubState_HitDataManager.eDBFIELD.short_StartEvent_ChangeCollisionFlags);
		strSelect += ", " + SubState_HitDataManager.eDBFIELD.short_PlayEvent_ChangeMode.ToString() + " ";
		aList.Add((int)SubState_HitDataManager.eDBFIELD.short_PlayEvent_ChangeMode);
		strSelect += ", " + SubState_HitDataManager.eDBFIELD.short_PlayEvent_ChangePosture.ToString() + " ";
		aList.Add((int)SubState_HitDataManager.eDBFIELD.short_PlayEvent_ChangePosture);
		strSelect += ", " + SubState_HitDataManager.eDBFIELD.short_PlayEvent_ChangeMoveType.ToString() + " ";
		aList.Add((int)SubState_HitDataManager.eDBFIELD.short_PlayEvent_ChangeMoveType);
		strSelect += ", " + SubState_HitDataManager.eDBFIELD.short_PlayEvent_ChangeCollisionFlags.ToString() + " ";
		aList.Add((int)SubState_HitDataManager.eDBFIELD.short_PlayEvent_ChangeCollisionFlags);
		strSelect += ", " + SubState_HitDataManager.eDBFIELD.short_PlayEvent_UseGravity.ToString() + " ";
		aList.Add((int)SubState_HitDataManager.eDBFIELD.short_PlayEvent_UseGravity);
		strSelect += ", " + SubState_HitDataManager.eDBFIELD.int_HitAniType.ToString() + " ";
		aList.Add((int)SubState_HitDataManager.eDBFIELD.int_HitAniType);
		strSelect += ", " + SubState_HitDataManager.eDBFIELD.short_TargetAniSpeedFactorUse.ToString() + " ";
		aList.Add((int)SubState_HitDataManager.eDBFIELD.short_TargetAniSpeedFactorUse);
		strSelect += ", " + SubState_HitDataManager.eDBFIELD.int_UseVibration.ToString() + " ";
		aList.Add((int)SubState_HitDataManager.eDBFIELD.int_UseVibration);


        if( OpenDB())
        {
            IDataReader olReader = TemplateDataManager.instance.ReadFullSelectTableToDataReader( "SubState_Hit", strSelect );
            if (null == olReader)
            {
                CloseDB();
                return false;
            }

            if( olReader.FieldCount <= 0 )
            {
                CloseDB();
                return false;
            }

            // Table의 Key가 int인 경우
            SubState_HitData templateData = null;
            while( olReader.Read() )
            {
                templateData = new SubState_HitData();
                templateData.SetDBData( olReader , aList );

                // A record whose next hit is itself is only logged. It is still stored in both
                // views.
                if ( templateData.int_HitTID == templateData.int_NextHitTID )
                {
                    Debug.LogError("This Will Make Infinite Loop - HItTID : " + templateData.int_HitTID);
                }

                // If the hit id has already been seen, the record is dropped here. Setting it to
                // null makes the check below skip the sequence index as well, so neither view gets
                // the duplicate.
                if( m_TemplateContainer.ContainsKey( templateData.int_HitTID ) )
                {
                    Debug.LogError("Find Overlap Key" + templateData.int_HitTID.ToString() );
                    templateData = null;
                }
                else
                {
                    m_TemplateContainer.Add( templateData.int_HitTID , templateData );
                }

                // Rows with sequence id -1 are reachable only by hit id. For example, hits 5 (key
                // 100, seq 0), 6 (key 100, seq 1) and 7 (seq -1) give a flat map of {5,6,7} and a
                // nested map of {100:{0:5, 1:6}}.
                if ( null == templateData || templateData.int_SequenceTID == -1 )
                    continue;

                Dictionary<int, SubState_HitData>		addSeqDic = null;
                // The inner map for a key is created the first time that key appears.
                if ( false == m_TemplateContainerOfSequenceTID.ContainsKey( templateData.int_KeyTID ) )
                {
                    addSeqDic = new Dictionary<int, SubState_HitData>();
                    m_TemplateContainerOfSequenceTID.Add( templateData.int_KeyTID , addSeqDic );
                }

                addSeqDic = m_TemplateContainerOfSequenceTID[ templateData.int_KeyTID ];
                // A repeated sequence id within one key is logged and skipped; the first row wins.
                if ( addSeqDic.ContainsKey( templateData.int_SequenceTID ) )
                {
                    Debug.LogError("addSeqDic.ContainsKey(templateData.int_SequenceTID) : " + templateData.int_SequenceTID);
                    continue;
                }
                addSeqDic.Add( templateData.int_SequenceTID , templateData );
            }

            // Success
            CloseDB();
        }
        else
        {
            return false;
        }

        // The export goes to a dated folder.
        string _DirectoryPath = Application.dataPath + "/CustomAssetBundle/" + Util.GetCurrentDate();
        // The export runs only after the database is closed. The string from Util.MakeDiectory is
        // prefixed to "SubState_Hit.gd", and the path is written with Debug.LogError.
        string SAVE_FILENAME = Util.MakeDiectory(_DirectoryPath) + "SubState_Hit" + ".gd";
        Debug.LogError(SAVE_FILENAME);
        SaveTemplate(SAVE_FILENAME);
        return true;
    }
    //-------------------------------------------------------------------------------
    public bool LoadTemplate(string FileName)
    {
        // A missing file returns false before anything is cleared, so the data already loaded is
        // kept.
        if (!File.Exists(FileName))
            return false;

        // Clear Template Container
        m_TemplateContainer.Clear();

        Dictionary<int, SubState_HitData> _ptrOneSequenceList = null;
        // Inner maps are emptied before the outer clear, as on quit, so maps handed out earlier do
        // not keep stale records.
        foreach (KeyValuePair<int, Dictionary<int, SubState_HitData>> keyValueList in m_TemplateContainerOfSequenceTID )
        {	
            _ptrOneSequenceList = keyValueList.Value;
            _ptrOneSequenceList.Clear();
            _ptrOneSequenceList = null;
        }		
        
        m_TemplateContainerOfSequenceTID.Clear();

        FileStream FStream = File.OpenRead(FileName);
        if (null != FStream)
        {
            BinaryReader BWriter = new BinaryReader(FStream);
            if (null != BWriter)
            {
                // Version Read
                int nVersion = 0;
                // The version is read only to advance the stream, and its value is not checked.
                nVersion = BWriter.ReadInt32();

                // Table 1
                int nTableCount = 0;
                // The count says how many flat records follow. The sequence index is rebuilt from
                // their fields, not read from the file.
                nTableCount = BWriter.ReadInt32();
                for (int i = 0; i < nTableCount; ++i)
                {
                    SubState_HitData templateData = new SubState_HitData();
                    templateData.LoadData(BWriter);

                    // The same rules as the database load apply here: the first record with a hit
                    // id wins, and a duplicate is logged and kept out of both views.
                    if ( false == m_TemplateContainer.ContainsKey( templateData.int_HitTID ) )
                    {
                        m_TemplateContainer.Add( templateData.int_HitTID , templateData );

                        if ( templateData.int_HitTID == templateData.int_NextHitTID )
                        {
                            Debug.LogError("This Will Make Infinite Loop - HItTID : " + templateData.int_HitTID);
                        }

                        // Records with sequence id -1 stop here, after being added to the flat
                        // map.
                        if ( templateData.int_SequenceTID == -1 )
                            continue;

                        Dictionary<int, SubState_HitData>		addSeqDic = null;
                        if ( false == m_TemplateContainerOfSequenceTID.ContainsKey( templateData.int_KeyTID ) )
                        {
                            addSeqDic = new Dictionary<int, SubState_HitData>();
                            m_TemplateContainerOfSequenceTID.Add( templateData.int_KeyTID , addSeqDic );
                        }

                        addSeqDic = m_TemplateContainerOfSequenceTID[ templateData.int_KeyTID ];
                        if ( addSeqDic.ContainsKey( templateData.int_SequenceTID ) )
                        {
                            Debug.LogError("addSeqDic.ContainsKey(pTemplate.int_SequenceTID) : " + templateData.int_SequenceTID);
                            continue;
                        }
                        addSeqDic.Add( templateData.int_SequenceTID , templateData );
                    }
                    else
                    {
                        Debug.LogError("Find Overlap Key" + templateData.int_HitTID.ToString() );
                        templateData = null;
                    }
                }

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
                // The layout is: int32 version 100000, then an int32 record count, then that many
                // SaveData records. For example, three hits write 100000, 3, record, record,
                // record.
                BWriter.Write(nVersion);

                // Table 1 count write
                int nTableCount = m_TemplateContainer.Count;
                BWriter.Write(nTableCount);
                // Records are written in dictionary order. LoadTemplate keys them by their own
                // fields, so the order does not matter on reload.
                foreach( KeyValuePair<int , SubState_HitData> olDic2 in m_TemplateContainer )
                {
                    SubState_HitData templateData = olDic2.Value;
                    templateData.SaveData(BWriter);
                }
                BWriter.Close();
            }
            FStream.Close();
        }
    }
}
