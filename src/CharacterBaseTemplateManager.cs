/*
 * Holds character base templates keyed by int_CharTID in one dictionary and answers lookups by
 * that ID or by job ID. The dictionary is filled in one of two ways. LoadCharBaseTemplateFullLoad
 * queries the Character_Base table through TemplateDataManager's SQLite handler between OpenDB and
 * CloseDB, then writes a binary .gd snapshot with SaveTemplate. LoadTemplate clears the dictionary
 * and reads such a snapshot back. Both file methods share one layout: an Int32 header, an Int32
 * record count, then each record's own SaveData/LoadData bytes. Callers reach the component
 * through the static instance, which Awake or the getter sets.
 */
using System.Collections.Generic;
using UnityEngine;
public class CharacterBaseTemplateManager : MonoBehaviour
{

    /// <summary>
    /// Keyed by int_CharTID; both loaders keep the first record for a key and drop later ones.
    /// OnApplicationQuit sets it to null, after which every method that touches it throws
    /// NullReferenceException.
    /// </summary>
    private Dictionary<int, CharacterBaseTemplateData> m_TemplateContainer = new Dictionary<int, CharacterBaseTemplateData>();


    /// <summary>
    /// Gates only the Util.DebugLog calls in OpenDB and OnApplicationQuit; messages sent through
    /// Debug.LogError are written regardless.
    /// </summary>
    public bool m_DebugMessage = false;


    /// <summary>
    /// Claimed by the first component to run Awake, otherwise filled lazily by the instance getter,
    /// and cleared again in OnApplicationQuit.
    /// </summary>
    private static CharacterBaseTemplateManager s_instance = null;

    /// <summary>
    /// Returns the cached component, else searches the scene with FindObjectOfType, else logs an
    /// error and creates a new GameObject carrying a fresh component. A created component starts
    /// with an empty container, so data still has to be loaded into it.
    /// </summary>
    public static CharacterBaseTemplateManager instance
    {

        get
        {
            if (null == s_instance)
            {
                s_instance = FindObjectOfType(typeof(CharacterBaseTemplateManager)) as CharacterBaseTemplateManager;
                if (null == s_instance)
                {
                    Debug.LogError("CharacterBaseTemplateManager");
                    GameObject obj = new GameObject("CharacterBaseTemplateManager");
                    s_instance = obj.AddComponent(typeof(CharacterBaseTemplateManager)) as CharacterBaseTemplateManager;
                }
            }
            return s_instance;
        }
    }

    /// <summary>
    /// Returns the live dictionary, not a copy, so entries a caller adds or removes change what
    /// every lookup on this manager sees.
    /// </summary>
    public Dictionary<int, CharacterBaseTemplateData> GetTemplateContainer()
    {
        return m_TemplateContainer;
    }

    /// <summary>
    /// Null when the ID was never loaded or the container was cleared; the ContainsKey check keeps
    /// the indexer from throwing KeyNotFoundException for a missing key.
    /// </summary>
    public CharacterBaseTemplateData GetTemplateData(int nTID)
    {
        if (m_TemplateContainer.ContainsKey(nTID))
        {

            return m_TemplateContainer[nTID];
        }
        return null;
    }

    /// <summary>
    /// Linear scan over all templates that skips null values and returns the first whose int_JobID
    /// matches. If several templates share a job, which one comes back depends on the dictionary's
    /// enumeration order; null when nothing matches or the container is empty.
    /// </summary>
    public CharacterBaseTemplateData GetTemplateDataByJob(int nJobID)
    {

        CharacterBaseTemplateData pData = null;

        foreach (KeyValuePair<int, CharacterBaseTemplateData> kvp in m_TemplateContainer)
        {

            pData = kvp.Value;
            if (null == pData) continue;

            if (pData.int_JobID == nJobID)
            {
                return pData;
            }
        }
        return null;
    }

    /// <summary>
    /// Same scan as GetTemplateDataByJob, but returns text_CharPrefabName of the first match, and
    /// string.Empty rather than null when no template has this job ID.
    /// </summary>
    public string GetCharPrefabNameToJobID(int jobID)
    {
        CharacterBaseTemplateData pData = null;

        foreach (KeyValuePair<int, CharacterBaseTemplateData> kvp in m_TemplateContainer)
        {

            pData = kvp.Value;
            if (null == pData) continue;

            if (pData.int_JobID == jobID)
            {
                return pData.text_CharPrefabName;
            }
        }
        return string.Empty;
    }



    /// <summary>
    /// Each member serves both as a column name and as a column index: ToString() gives the name
    /// used in the select list, and the int cast gives its ordinal, from int_CharTID = 0 to
    /// int_Resurrection = 46. Inserting or reordering members shifts every later index.
    /// </summary>
    public enum eDBFIELD
    {
        int_CharTID = 0,
        int_JobID,
        int_ClassID,
        text_CharPrefabName,
        text_CharClassName,
        text_JobName,
        float_AtkDistance,
        float_Atkheight_S,
        float_Atkheight_E,
        float_AtkRange,
        float_CriRate,
        float_MoveSpd,
        float_CounterAddDmgRate,
        int_BackAtkAddCri,
        float_AtkSpd,
        float_CastSpd,
        int_Appear,
        int_Idle,
        int_Die,
        int_Move,
        int_Gesture,
        int_ItemGet,
        int_Dialog,
        int_Jump,
        int_Attack,
        int_JumpAttack,
        int_DashAttack,
        int_JumpAttackSkill,
        int_DashAttackSkill,
        float_SlopeLimit,
        float_StepOffset,
        float_SkinWidth,
        float_Collider_X,
        float_Collider_Y,
        float_Collider_Z,
        float_Collider_Down,
        float_ColliderRadius,
        float_ColliderHeight,
        float_CharCtrlScaleFactor_X,
        float_CharCtrlScaleFactor_Y,
        float_CharCtrlScaleFactor_Z,
        float_StandDelayTime,
        int_Avoid_Up,
        int_Avoid_Down,
        int_Avoid_Front,
        int_Weight,
        int_Resurrection,
    };

    /// <summary>
    /// Reads Character_Base from the exported database, then writes a dated snapshot. Returns false
    /// when the file is missing, OpenDB fails or the reader yields no fields.
    /// </summary>
    public bool LoadCharBaseTemplateFullLoad()
    {

        // Only the presence of this exported file is checked here; the rows themselves are read
        // through the handler that OpenDB sets to the Design directory.
        string strDBName = Application.persistentDataPath + "/Export/Character_Base";
        strDBName += ".db";

        if (false == System.IO.File.Exists(strDBName))
        {
            return false;
        }

        // The handler must be open before ReadFullSelectTableToDataReader; every exit inside this
        // branch calls CloseDB.
        if (OpenDB())
        {
            string strFULL = string.Empty;
            // colList records each column's enum index in the same order the names are appended to
            // strFULL, so entry k of the list lines up with field k of the select list.
            List<int> colList = new List<int>(); 

            // Example: the first two steps give "int_CharTID , int_JobID " and colList [0, 1];
            // after all 47 steps colList runs from 0 to 46.
            strFULL = eDBFIELD.int_CharTID.ToString() + " ";
            colList.Add((int)eDBFIELD.int_CharTID );

            strFULL += ", " + eDBFIELD.int_JobID.ToString() + " ";
            colList.Add((int)eDBFIELD.int_JobID); 

            strFULL += ", " + eDBFIELD.int_ClassID.ToString() + " ";
            colList.Add((int)eDBFIELD.int_ClassID); 

            strFULL += ", " + eDBFIELD.text_CharPrefabName.ToString() + " ";
            colList.Add((int)eDBFIELD.text_CharPrefabName);

            strFULL += ", " + eDBFIELD.text_CharClassName.ToString() + " ";
            colList.Add((int)eDBFIELD.text_CharClassName);

            strFULL += ", " + eDBFIELD.text_JobName.ToString() + " ";
            colList.Add((int)eDBFIELD.text_JobName);

            strFULL += ", " + eDBFIELD.float_AtkDistance.ToString() + " ";
            colList.Add((int)eDBFIELD.float_AtkDistance);

            strFULL += ", " + eDBFIELD.float_Atkheight_S.ToString() + " ";
            colList.Add((int)eDBFIELD.float_Atkheight_S); 

            strFULL += ", " + eDBFIELD.float_Atkheight_E.ToString() + " ";
            colList.Add((int) eDBFIELD.float_Atkheight_E); 

            strFULL += ", " + eDBFIELD.float_AtkRange.ToString() + " ";
            colList.Add((int)eDBFIELD.float_AtkRange); 

            strFULL += ", " + eDBFIELD.float_CriRate.ToString() + " ";
            colList.Add((int)eDBFIELD.float_CriRate);

            strFULL += ", " + eDBFIELD.float_MoveSpd.ToString() + " ";
            colList.Add((int)eDBFIELD.float_MoveSpd); 

            strFULL += ", " + eDBFIELD.float_CounterAddDmgRate.ToString() + " ";
            colList.Add((int)eDBFIELD.float_CounterAddDmgRate); 

            strFULL += ", " + eDBFIELD.int_BackAtkAddCri.ToString() + " ";
            colList.Add((int)eDBFIELD.int_BackAtkAddCri); 

            strFULL += ", " + eDBFIELD.float_AtkSpd.ToString() + " ";
            colList.Add((int)eDBFIELD.float_AtkSpd); 

            strFULL += ", " + eDBFIELD.float_CastSpd.ToString() + " ";
            colList.Add((int)eDBFIELD.float_CastSpd); 

            strFULL += ", " + eDBFIELD.int_Appear.ToString() + " ";
            colList.Add((int)eDBFIELD.int_Appear); 

            strFULL += ", " + eDBFIELD.int_Idle.ToString() + " ";
            colList.Add((int)eDBFIELD.int_Idle); 

            strFULL += ", " + eDBFIELD.int_Die.ToString() + " ";
            colList.Add((int)eDBFIELD.int_Die); 

            strFULL += ", " + eDBFIELD.int_Move.ToString() + " ";
            colList.Add((int)eDBFIELD.int_Move);

            strFULL += ", " + eDBFIELD.int_Gesture.ToString() + " ";
            colList.Add((int)eDBFIELD.int_Gesture); 

            strFULL += ", " + eDBFIELD.int_ItemGet.ToString() + " ";
            colList.Add((int)eDBFIELD.int_ItemGet); 

            strFULL += ", " + eDBFIELD.int_Dialog.ToString() + " ";
            colList.Add((int)eDBFIELD.int_Dialog); 

            strFULL += ", " + eDBFIELD.int_Jump.ToString() + " ";
            colList.Add((int)eDBFIELD.int_Jump); 

            strFULL += ", " + eDBFIELD.int_Attack.ToString() + " ";
            colList.Add((int)eDBFIELD.int_Attack);

            strFULL += ", " + eDBFIELD.int_JumpAttack.ToString() + " ";
            colList.Add((int)eDBFIELD.int_JumpAttack); 

            strFULL += ", " + eDBFIELD.int_DashAttack.ToString() + " ";
            colList.Add((int)eDBFIELD.int_DashAttack);

            strFULL += ", " + eDBFIELD.int_JumpAttackSkill.ToString() + " ";
            colList.Add((int)eDBFIELD.int_JumpAttackSkill); 

            strFULL += ", " + eDBFIELD.int_DashAttackSkill.ToString() + " ";
            colList.Add((int)eDBFIELD.int_DashAttackSkill); 

            strFULL += ", " + eDBFIELD.float_SlopeLimit.ToString() + " ";
            colList.Add((int)eDBFIELD.float_SlopeLimit); 

            strFULL += ", " + eDBFIELD.float_StepOffset.ToString() + " ";
            colList.Add((int)eDBFIELD.float_StepOffset); 

            strFULL += ", " + eDBFIELD.float_SkinWidth.ToString() + " ";
            colList.Add((int)eDBFIELD.float_SkinWidth); 

            strFULL += ", " + eDBFIELD.float_Collider_X.ToString() + " ";
            colList.Add((int)eDBFIELD.float_Collider_X); 

            strFULL += ", " + eDBFIELD.float_Collider_Y.ToString() + " ";
            colList.Add((int)eDBFIELD.float_Collider_Y); 

            strFULL += ", " + eDBFIELD.float_Collider_Z.ToString() + " ";
            colList.Add((int)eDBFIELD.float_Collider_Z); 

            strFULL += ", " + eDBFIELD.float_Collider_Down.ToString() + " ";
            colList.Add((int)eDBFIELD.float_Collider_Down); 

            strFULL += ", " + eDBFIELD.float_ColliderRadius.ToString() + " ";
            colList.Add((int)eDBFIELD.float_ColliderRadius); 

            strFULL += ", " + eDBFIELD.float_ColliderHeight.ToString() + " ";
            colList.Add((int)eDBFIELD.float_ColliderHeight); 

            strFULL += ", " + eDBFIELD.float_CharCtrlScaleFactor_X.ToString() + " ";
            colList.Add((int)eDBFIELD.float_CharCtrlScaleFactor_X); 

            strFULL += ", " + eDBFIELD.float_CharCtrlScaleFactor_Y.ToString() + " ";
            colList.Add((int)eDBFIELD.float_CharCtrlScaleFactor_Y); 

            strFULL += ", " + eDBFIELD.float_CharCtrlScaleFactor_Z.ToString() + " ";
            colList.Add((int)eDBFIELD.float_CharCtrlScaleFactor_Z); 

            strFULL += ", " + eDBFIELD.float_StandDelayTime.ToString() + " ";
            colList.Add((int)eDBFIELD.float_StandDelayTime); 

            strFULL += ", " + eDBFIELD.int_Avoid_Up.ToString() + " ";
            colList.Add((int)eDBFIELD.int_Avoid_Up); 

            strFULL += ", " + eDBFIELD.int_Avoid_Down.ToString() + " ";
            colList.Add((int)eDBFIELD.int_Avoid_Down); 

            strFULL += ", " + eDBFIELD.int_Avoid_Front.ToString() + " ";
            colList.Add((int)eDBFIELD.int_Avoid_Front); 

            strFULL += ", " + eDBFIELD.int_Weight.ToString() + " ";
            colList.Add((int)eDBFIELD.int_Weight); 

            strFULL += ", " + eDBFIELD.int_Resurrection.ToString() + " ";
            colList.Add((int)eDBFIELD.int_Resurrection); 

            System.Data.IDataReader dr = TemplateDataManager.instance.ReadFullSelectTableToDataReader("Character_Base", strFULL);
            // A null reader or one with no fields closes the database and returns false, leaving
            // the container as it was.
            if (null == dr || dr.FieldCount <= 0)
            {
                CloseDB();
                return false;
            }


            CharacterBaseTemplateData pTemplate = null;
            // The container is not cleared first, so a repeated full load finds every
            // already-present int_CharTID as an overlap and keeps the earlier record.
            while (dr.Read())
            {
                pTemplate = new CharacterBaseTemplateData();
                pTemplate.SetDBData(dr,colList);

                // Example: two rows with int_CharTID 5 keep the first and log "Find Overlap Key5"
                // for the second.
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
            // The database is closed before the snapshot is written, because SaveTemplate works
            // only from the in-memory dictionary.
            CloseDB();
        }
        else
        {
            return false;
        }
        // The snapshot goes into a folder named by Util.GetCurrentDate under
        // Application.dataPath/CustomAssetBundle; the value MakeDiectory returns is used as the
        // prefix for the file name.
        string strPath = Application.dataPath + "/CustomAssetBundle/" + Util.GetCurrentDate();
        string strFileName = Util.MakeDiectory(strPath) + "Character_Base.gd";
        Debug.LogError(strFileName);
        SaveTemplate(strFileName);
        return true;
    }

    /// <summary>
    /// Clears the container before reading, so a successful call replaces all earlier data. Returns
    /// false only when the file does not exist, and true otherwise whatever the file held. A
    /// truncated file makes BinaryReader throw EndOfStreamException, which is not caught here and
    /// leaves the container partly filled.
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
                // Reads past the header Int32 that SaveTemplate writes; its value is not checked.
                count = pReader.ReadInt32();

                // Record count; zero leaves the container empty. Each LoadData call must consume
                // exactly the bytes SaveData wrote, or every later record is read from the wrong
                // offset.
                int Acount = pReader.ReadInt32();
                for (int i = 0; i < Acount; ++i)
                {
                    CharacterBaseTemplateData pTemplate = new CharacterBaseTemplateData();
                    pTemplate.LoadData(pReader);
                    // Duplicate IDs within one file keep the first record and drop the rest
                    // without logging.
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
    /// FileMode.Create overwrites any existing file. The layout is Int32 100000, then Int32 record
    /// count, then each record in dictionary enumeration order via SaveData, which is the sequence
    /// LoadTemplate reads back.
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
                foreach (KeyValuePair<int, CharacterBaseTemplateData> pair in m_TemplateContainer)
                {
                    CharacterBaseTemplateData pTemplate = pair.Value;
                    pTemplate.SaveData(pWriter);
                }
                pWriter.Close();
            }
            pFileStream.Close();
        }
    }

    /// <summary>
    /// Returns false, with an optional debug log, when TemplateDataManager or its SQLITEHANDLER is
    /// missing. Otherwise it sets the handler's directory to Design, opens Character_Base, and
    /// returns true once both calls are made.
    /// </summary>
    public bool OpenDB()
    {
        if (null == TemplateDataManager.instance)
        {
            if (m_DebugMessage)
                Util.DebugLog("TemplateDataManager.instance.SQLITEHANDLER == null");
            return false;
        }
        if (null == TemplateDataManager.instance.SQLITEHANDLER)
        {
            if (m_DebugMessage)
                Util.DebugLog("TemplateDataManager.instance.SQLITEHANDLER == null");
            return false;
        }
        TemplateDataManager.instance.SQLITEHANDLER.SetDir("Design");
        TemplateDataManager.instance.SQLITEHANDLER.OpenDB("Character_Base");
        return true;
    }

    /// <summary>
    /// Does nothing when TemplateDataManager.instance is null; otherwise closes the shared handler
    /// that OpenDB opened.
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
    /// Drops the static reference and the dictionary at quit, so a later access to instance
    /// searches the scene again.
    /// </summary>
    void OnApplicationQuit()
    {
        if (m_DebugMessage)
            Util.DebugLog("[OnApplicationQuit] Zone_BaseDataManager");
        s_instance = null;
        m_TemplateContainer.Clear();
        m_TemplateContainer = null;
    }
    // Awake
    public void Awake()
    {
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
