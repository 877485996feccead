/*
 * Keeps a list of quick-slot entries for each character, keyed by a long serial number, inside one
 * component that survives scene loads. The instance getter uses the registered object, then
 * searches the scene, and as a last resort logs an error and creates the component on a new
 * GameObject. InsertQuickSlotData is the main write path: it removes any entry with the same type
 * and value, then any entry at the same slot index, and appends the new entry, creating the
 * character's list on first use. During the stage tutorial, FindQuickSlotContainer returns a fixed
 * one-entry list instead of stored data.
 */
using UnityEngine;
using System.Collections.Generic;

public class QuickSlotMgr : MonoBehaviour
{
    public bool DebugMessage = false;
    public bool bApplicationQuicklyQuit = false;
    /// <summary>
    /// Character serial number to that character's quick slots; OnApplicationQuit sets it to null,
    /// while ResetData and ReleaseAllSkill only empty it.
    /// </summary>
    public Dictionary<long, List<TQuickSlot>> m_QuickSlotContainer = new Dictionary<long, List<TQuickSlot>>();

    //static variable for singleton pattern
    private static QuickSlotMgr s_instance = null;

    //static function for singleton pattern
    public static QuickSlotMgr instance
    {
        get
        {
            if (null == s_instance)
            {
                // Reached when instance is read before any Awake has registered an object.
                s_instance = FindObjectOfType(typeof(QuickSlotMgr)) as QuickSlotMgr;
                if (null == s_instance)
                {
                    Debug.LogError("QuickSlotMgr");
                    // AddComponent runs Awake at once on the new active object, and Awake
                    // registers it; this assignment stores that same object.
                    s_instance = new GameObject("QuickSlotMgrContainer").AddComponent(typeof(QuickSlotMgr)) as QuickSlotMgr;
                }
            }
            return s_instance;
        }
    }

    // Use this for initialization
    void Awake()
    {
        if (DebugMessage == true)
        {
            Util.DebugLog("[Awake] QuickSlotMgr");
        }

        // Only the first instance to wake registers itself and is kept across scene loads; later
        // instances stay unregistered.
        if (null == s_instance)
        {
            DontDestroyOnLoad(this);
            s_instance = this;
        }

        if (DebugMessage == true)
        {
            Util.DebugLog("]Awake[ QuickSlotMgr");
        }
    }

    void OnApplicationQuit()
    {
        if (DebugMessage == true)
        {
            Util.DebugLog("[OnApplicationQuit] QuickSlotMgr");
        }

        s_instance = null;
        m_QuickSlotContainer.Clear();
        m_QuickSlotContainer = null;

        if (DebugMessage == true)
        {
            Util.DebugLog("]OnApplicationQuit[ QuickSlotMgr");
        }
    }
    /// <summary>
    /// A second call for the same character logs an error and leaves the existing list untouched.
    /// </summary>
    public void AddQuickSlotContainer(long charSN)
    {
        // 찾는다.!
        if (m_QuickSlotContainer.ContainsKey(charSN) == true)
        {
            Debug.LogError("An element with the same key already exists in the dictionary : " + charSN.ToString());
            return;
        }
        // 새로 추가.
        List<TQuickSlot> new_task_list_container = new List<TQuickSlot>();
        m_QuickSlotContainer.Add(charSN, new_task_list_container);
    }
    public List<TQuickSlot> FindQuickSlotContainer(long charSN)
    {
        // In stage tutorial mode a new list is built on every call (type 1, index 1, value 16), so
        // changes made to it are not stored.
        if (GameTutorialManager.ActiveSingleton() && GameTutorialManager.instance.GetCurrentTutorialMode() == GameTutorialManager.eGameTutorialMode.eGameTutorialMode_StageTutorial)
        {
            List<TQuickSlot> list = new List<TQuickSlot>();

            TQuickSlot item = new TQuickSlot();
            item.m_cType = 1;
            item.m_cIndex = 1;
            item.m_llValue = 16;
            list.Add(item);

            return list;
        }

        if (m_QuickSlotContainer.ContainsKey(charSN) == true)
        {
            return m_QuickSlotContainer[charSN];
        }
        // Null means no list exists yet for this character; InsertQuickSlotData creates one on
        // demand.
        return null;
    }
    public void ReleaseAllSkill()
    {
        // Each list is emptied before the keys are dropped, so any caller still holding a list
        // reference sees it empty.
        foreach (KeyValuePair<long, List<TQuickSlot>> item in this.m_QuickSlotContainer)
        {
            if (item.Value != null)
            {
                item.Value.Clear();
            }
        }
        this.m_QuickSlotContainer.Clear();
    }
    /// <summary>
    /// Matches on type and value and ignores slot index; returns the first match. pItem must not be
    /// null.
    /// </summary>
    public TQuickSlot FindQuickSlotData(long charSN, TQuickSlot pItem)
    {
        if(m_QuickSlotContainer.ContainsKey(charSN) == true)
        {
            foreach(TQuickSlot data in m_QuickSlotContainer[charSN])
            {
                if (pItem.m_cType != data.m_cType) continue;
                else if (data.m_llValue == pItem.m_llValue)
                {
                    return data;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Matches on slot index only and returns the first entry found.
    /// </summary>
    public TQuickSlot FindQuickSlotDataByIndex(long charSN, int nSlotIndex)
    {
        if (m_QuickSlotContainer.ContainsKey(charSN) == true)
        {
            foreach (TQuickSlot data in m_QuickSlotContainer[charSN])
            {
                if (data.m_cIndex == nSlotIndex)
                {
                    return data;
                }
            }
        }
        return null;
    }
    public void RemoveSlotData(long charSN, TQuickSlot data)
    {
        if (m_QuickSlotContainer.ContainsKey(charSN) == true)
        {
            m_QuickSlotContainer[charSN].Remove(data);
        }
    }
    /// <summary>
    /// Example: the list holds {type 1, index 2, value 16} and {type 1, index 3, value 16} is
    /// inserted; the first search removes the old entry, the index search finds nothing at 3, and
    /// the new entry is appended, which moves the item to another slot.
    /// </summary>
    public void InsertQuickSlotData(long charSN, TQuickSlot data)
    {
        TQuickSlot pFindSlot = FindQuickSlotData(charSN, data);
        if (pFindSlot != null && pFindSlot.m_cType == data.m_cType)
        {
            RemoveSlotData(charSN, pFindSlot);
        }

        pFindSlot = FindQuickSlotDataByIndex(charSN, data.m_cIndex);
        if (pFindSlot != null)
        {
            RemoveSlotData(charSN, pFindSlot);

            // A value of 0 aimed at an occupied index only empties that slot.
            if (data.m_llValue == 0)
            {
                return;
            }
        }

        if (m_QuickSlotContainer.ContainsKey(charSN) == true)
        {
            m_QuickSlotContainer[charSN].Add(data);
        }
        else
        {
            // The recursive call now finds the new empty list, so both searches return null and it
            // appends the entry.
            AddQuickSlotContainer(charSN);
            InsertQuickSlotData(charSN, data);
        }
    }
    /// <summary>
    /// Unlike OnApplicationQuit, this keeps the dictionary object, so later calls can still use it.
    /// </summary>
    public void ResetData()
    {
        bApplicationQuicklyQuit = false;
        m_QuickSlotContainer.Clear();
    }
}
