/*
 * Loads the Character_SkillBase table from a SQLite template database into a dictionary of
 * Character_SkillBase records keyed by character TID, and serves lookups from that dictionary. The
 * load builds a column list and a matching index list from eDBFIELD, opens the database through
 * TemplateDataManager's SQLite handler, reads every row into a new record, and closes the handler
 * again. A single component is reached through the static instance property, which Awake and the
 * property both fill. The component's dictionary is the state that loading fills and
 * FindCharSkillBaseTemplate reads, and OnApplicationQuit clears it along with the static
 * reference.
 */
using UnityEngine;
using System.Data;
using System.Collections.Generic;
using Nettention.Proud;

public class Character_SkillBaseManager : MonoBehaviour
{
    /// <summary>
    /// Each name is used twice: ToString gives the column name for the SELECT text, and the cast to
    /// int gives the index stored in the order list. The values run from 0 for int_CharTID up to
    /// 30, with ten slots of TargetType, KeyTID and KeyTIDValue, so renaming a member renames the
    /// queried column.
    /// </summary>
    public enum eDBFIELD
    {
        int_CharTID = 0,
        int_TargetType_01,
        int_KeyTID_01,
        int_KeyTIDValue_01,
        int_TargetType_02,
        int_KeyTID_02,
        int_KeyTIDValue_02,
        int_TargetType_03,
        int_KeyTID_03,
        int_KeyTIDValue_03,
        int_TargetType_04,
        int_KeyTID_04,
        int_KeyTIDValue_04,
        int_TargetType_05,
        int_KeyTID_05,
        int_KeyTIDValue_05,
        int_TargetType_06,
        int_KeyTID_06,
        int_KeyTIDValue_06,
        int_TargetType_07,
        int_KeyTID_07,
        int_KeyTIDValue_07,
        int_TargetType_08,
        int_KeyTID_08,
        int_KeyTIDValue_08,
        int_TargetType_09,
        int_KeyTID_09,
        int_KeyTIDValue_09,
        int_TargetType_10,
        int_KeyTID_10,
        int_KeyTIDValue_10,
    };

    /// <summary>
    /// When true, OnApplicationQuit writes a log line.
    /// </summary>
    public bool m_DebugMessage = false;             //디버그 메시지

    private static Character_SkillBaseManager s_instance = null;        //Instance
    /// <summary>
    /// If no instance has been stored yet, it searches the scene, and if none is found it logs an
    /// error and creates a new GameObject carrying this component, so a caller never receives null
    /// from this getter.
    /// </summary>
    public static Character_SkillBaseManager instance
    {
        get
        {
            if (null == s_instance)
            {
                s_instance = FindObjectOfType(typeof(Character_SkillBaseManager)) as Character_SkillBaseManager;
                if (null == s_instance)
                {
                    Debug.LogError("Character_SkillBaseManager");
                    s_instance = (new GameObject("Character_SkillBaseManager")).AddComponent(typeof(Character_SkillBaseManager)) as Character_SkillBaseManager;
                }
            }

            return s_instance;
        }
    }
    

    /// <summary>
    /// Keyed by int_CharTID; when the table has duplicate keys, the record from the first row read
    /// is the one kept.
    /// </summary>
    private Dictionary<int, Character_SkillBase> m_TemplateContainer = new Dictionary<int, Character_SkillBase>();     //Container

    //-------------------------------------------------------------------------------------------------------
    void Awake()
    {
        // Keeps the first instance stored, whether set here or by the instance getter; later
        // components do not replace it.
        if (null == s_instance)
        {
            s_instance = this;
        }
    }

    //-------------------------------------------------------------------------------------------------------
    public bool OpenDB()
    {
        // Returns false without touching the database when either the manager or its SQLite
        // handler is missing; callers must check the result before reading.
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

        // The directory is set before the table is opened, on the same handler, each time this
        // method runs.
        TemplateDataManager.instance.SQLITEHANDLER.SetDir("Design");
        TemplateDataManager.instance.SQLITEHANDLER.OpenDB("Character_SkillBase", false);

        return true;
    }

    //-------------------------------------------------------------------------------------------------------
    public void CloseDB()
    {
        // Returns silently when the manager is missing, so it can be called on the early-exit
        // paths of a load.
        if (null == TemplateDataManager.instance)
            return;

        TemplateDataManager.instance.SQLITEHANDLER.CloseDB();
    }
    
    //-------------------------------------------------------------------------------------------------------
    void OnApplicationQuit()
    {
        if (m_DebugMessage)
        {
            Util.DebugLog("[OnApplicationQuit] Character_SkillBaseManager");
        }

        // Drops the static reference and the record container together so nothing keeps the loaded
        // records after quit.
        s_instance = null;
        m_TemplateContainer.Clear();
        m_TemplateContainer = null;
    }

    //-------------------------------------------------------------------------------------------------------
    public Character_SkillBase FindCharSkillBaseTemplate(int nTID)
    {
        // Returns null both for an unknown TID and for any TID before the table has been loaded.
        if (m_TemplateContainer.ContainsKey(nTID))
        {
            return m_TemplateContainer[nTID];
        }

        return null;
    }



    //-------------------------------------------------------------------------------------------------------
    private bool LoadCharLevelTemplateFullLoad()
    {
        // strSelect and listOrder are built in step, so position n in the column text matches
        // entry n in listOrder.
        string strSelect = string.Empty;
        List<int> listOrder = new List<int>();

        // After this step and the next, strSelect is " int_CharTID , int_TargetType_01 " and
        // listOrder is [0, 1]; by the end, 31 columns and indices 0 to 30 are listed.
        strSelect = " " + eDBFIELD.int_CharTID.ToString() + " ";
        listOrder.Add((int)eDBFIELD.int_CharTID);

        // The remaining steps repeat for slots 01 to 10, each adding TargetType, KeyTID and
        // KeyTIDValue in that order.
        strSelect += ", " + eDBFIELD.int_TargetType_01.ToString() + " ";
        listOrder.Add((int)eDBFIELD.int_TargetType_01);
        
        strSelect += ", " + eDBFIELD.int_KeyTID_01.ToString() + " ";
        listOrder.Add((int)eDBFIELD.int_KeyTID_01);
        
        strSelect += ", " + eDBFIELD.int_KeyTIDValue_01.ToString() + " ";
        listOrder.Add((int)eDBFIELD.int_KeyTIDValue_01);

        strSelect += ", " + eDBFIELD.int_TargetType_02.ToString() + " ";
        listOrder.Add((int)eDBFIELD.int_TargetType_02);

        strSelect += ", " + eDBFIELD.int_KeyTID_02.ToString() + " ";
        listOrder.Add((int)eDBFIELD.int_KeyTID_02);

        strSelect += ", " + eDBFIELD.int_KeyTIDValue_02.ToString() + " ";
        listOrder.Add((int)eDBFIELD.int_KeyTIDValue_02);

        strSelect += ", " + eDBFIELD.int_TargetType_03.ToString() + " ";
        listOrder.Add((int)eDBFIELD.int_TargetType_03);

        strSelect += ", " + eDBFIELD.int_KeyTID_03.ToString() + " ";
        listOrder.Add((int)eDBFIELD.int_KeyTID_03);

        strSelect += ", " + eDBFIELD.int_KeyTIDValue_03.ToString() + " ";
        listOrder.Add((int)eDBFIELD.int_KeyTIDValue_03);

        strSelect += ", " + eDBFIELD.int_TargetType_04.ToString() + " ";
        listOrder.Add((int)eDBFIELD.int_TargetType_04);

        strSelect += ", " + eDBFIELD.int_KeyTID_04.ToString() + " ";
        listOrder.Add((int)eDBFIELD.int_KeyTID_04);

        strSelect += ", " + eDBFIELD.int_KeyTIDValue_04.ToString() + " ";
        listOrder.Add((int)eDBFIELD.int_KeyTIDValue_04);

        strSelect += ", " + eDBFIELD.int_TargetType_05.ToString() + " ";
        listOrder.Add((int)eDBFIELD.int_TargetType_05);

        strSelect += ", " + eDBFIELD.int_KeyTID_05.ToString() + " ";
        listOrder.Add((int)eDBFIELD.int_KeyTID_05);

        strSelect += ", " + eDBFIELD.int_KeyTIDValue_05.ToString() + " ";
        listOrder.Add((int)eDBFIELD.int_KeyTIDValue_05);

        strSelect += ", " + eDBFIELD.int_TargetType_06.ToString() + " ";
        listOrder.Add((int)eDBFIELD.int_TargetType_06);

        strSelect += ", " + eDBFIELD.int_KeyTID_06.ToString() + " ";
        listOrder.Add((int)eDBFIELD.int_KeyTID_06);

        strSelect += ", " + eDBFIELD.int_KeyTIDValue_06.ToString() + " ";
        listOrder.Add((int)eDBFIELD.int_KeyTIDValue_06);

        strSelect += ", " + eDBFIELD.int_TargetType_07.ToString() + " ";
        listOrder.Add((int)eDBFIELD.int_TargetType_07);

        strSelect += ", " + eDBFIELD.int_KeyTID_07.ToString() + " ";
        listOrder.Add((int)eDBFIELD.int_KeyTID_07);

        strSelect += ", " + eDBFIELD.int_KeyTIDValue_07.ToString() + " ";
        listOrder.Add((int)eDBFIELD.int_KeyTIDValue_07);

        strSelect += ", " + eDBFIELD.int_TargetType_08.ToString() + " ";
        listOrder.Add((int)eDBFIELD.int_TargetType_08);

        strSelect += ", " + eDBFIELD.int_KeyTID_08.ToString() + " ";
        listOrder.Add((int)eDBFIELD.int_KeyTID_08);

        strSelect += ", " + eDBFIELD.int_KeyTIDValue_08.ToString() + " ";
        listOrder.Add((int)eDBFIELD.int_KeyTIDValue_08);

        strSelect += ", " + eDBFIELD.int_TargetType_09.ToString() + " ";
        listOrder.Add((int)eDBFIELD.int_TargetType_09);

        strSelect += ", " + eDBFIELD.int_KeyTID_09.ToString() + " ";
        listOrder.Add((int)eDBFIELD.int_KeyTID_09);

        strSelect += ", " + eDBFIELD.int_KeyTIDValue_09.ToString() + " ";
        listOrder.Add((int)eDBFIELD.int_KeyTIDValue_09);

        strSelect += ", " + eDBFIELD.int_TargetType_10.ToString() + " ";
        listOrder.Add((int)eDBFIELD.int_TargetType_10);

        strSelect += ", " + eDBFIELD.int_KeyTID_10.ToString() + " ";
        listOrder.Add((int)eDBFIELD.int_KeyTID_10);

        strSelect += ", " + eDBFIELD.int_KeyTIDValue_10.ToString() + " ";
        listOrder.Add((int)eDBFIELD.int_KeyTIDValue_10);


        // If OpenDB fails, the method returns false with nothing read and CloseDB is not called.
        if (OpenDB())
        {
            IDataReader idr = TemplateDataManager.instance.ReadFullSelectTableToDataReader("Character_SkillBase", strSelect);
            // A missing reader or one with no columns closes the database and reports failure; the
            // container is left as it was.
            if (null == idr || idr.FieldCount <= 0)
            {
                CloseDB();
                return false;
            }

            Character_SkillBase Template = null;
            // A new record is made for every row, and SetDBData receives the reader together with
            // the column order built above.
            while (idr.Read())
            {
                Template = new Character_SkillBase();
                Template.SetDBData(idr, listOrder);

                // The container is not cleared before loading, so running the load a second time
                // logs each already-stored CharTID as an overlap and keeps the earlier record.
                if (m_TemplateContainer.ContainsKey(Template.int_CharTID))
                {
                    Debug.LogError("Find Overlap Key" + Template.int_CharTID);
                    Template = null;
                    continue;
                }

                m_TemplateContainer.Add(Template.int_CharTID, Template);
            }

            // Closes the handler once all rows have been read, before returning true.
            CloseDB();
        }
        else
        {
            return false;
        }

        return true;
    }
}
