/*
 * Keeps in-app cash store records in two indexes. m_TemplateContainer groups them by store TID and
 * then by slot TID, and m_TemplateContainerOfBaseTID maps each store base TID to one record.
 * LoadTemplateFullLoad fills both from the Store_IosCash SQLite table and then writes a .gd binary
 * cache from the base-TID index; LoadTemplate rebuilds both indexes from such a cache.
 * GetSlotLinkList returns the records of one store slot that the selected character may see and
 * that IsSellingItem finds on sale at the local date, weekday and time. The other lookups read the
 * indexes directly, without filtering.
 */
using UnityEngine;
using System.IO;
using System.Collections.Generic;
using System;
using System.Data;

public class Store_IosCashDataManager : MonoBehaviour
{
    /// <summary>
    /// Backing field for the singleton. It is set by Awake or lazily by the instance getter, and
    /// cleared on application quit.
    /// </summary>
    private static Store_IosCashDataManager s_instance = null;

    /// <summary>
    /// Member names are used as the SQL column names, and their ordinals fill the list handed to
    /// SetDBData. The order and spelling here therefore shape both the query and that list.
    /// </summary>
    public enum eDBFIELD
    {

        int_StoreBaseTID,
        int_StoreTID,
        int_StoreTapID,
        text_StoreTapName,
        int_SlotTID,
        text_SlotName,
        int_ItemTId,
        int_RewardGroupTID,
        text_Description,
        int_UseClassId,
        int_UseJopId,
        int_ItemType,
        int_ShowReachStageLv,
        int_ShowAccountLv,
        int_SellStack,
        int_PriceGold,
        int_PriceGem,
        int_RealMoney,
        int_IOSRealMoney,
        int_FriendPoint,
        text_StartSellingDay,
        text_EndSellingDay,
        text_StartSellingTime,
        text_EndSellingTime,
        int_SalePriceGold,
        int_SalePriceGem,
        text_SaleStartSellingDay,
        text_SaleEndSellingDay,
        text_SaleStartSellingTime,
        text_SaleEndSellingTime,
        int_SundaySell,
        int_MondaySell,
        int_TuesdaySell,
        int_WednesdaySell,
        int_ThursdaySell,
        int_FridaySell,
        int_SaturdaySell,
        text_PatchDay,
        text_IconAtlasesBaseName,
        text_IconAtlasesName,
        text_GotyaAD01,
        text_GotyaAD02,
        text_GotyaAD03,
        text_GotyaAD04,
        text_GotyaAD05,
        text_CheckID,
        int_AppleID
    }

    public static Store_IosCashDataManager instance
    {
        get
        {
            if (null == s_instance)
            {
                // An existing component in the scene is used first. Only when none is found does
                // it log an error and create a new GameObject carrying one.
                s_instance = FindObjectOfType(typeof(Store_IosCashDataManager)) as Store_IosCashDataManager;
                if (null == s_instance )
                {
                    Debug.LogError("Store_IosCashDataManager");
        
                    s_instance = new GameObject("Store_IosCashDataManager").AddComponent(typeof(Store_IosCashDataManager)) as Store_IosCashDataManager;
            
                }
            }

            return s_instance;
        }
    }

	/// <summary>
	/// Keeps the first registered instance; a component awakened later does not replace it.
	/// </summary>
	void Awake()
    {
        if (null == s_instance)
        {
            s_instance = this;
        }
    }

    /// <summary>
    /// Maps store TID to slot TID to that slot's records in read order. A slot list is created
    /// together with its first record, so the load paths never leave an empty list here.
    /// </summary>
    private Dictionary<int, Dictionary<int, List<Store_IosCashData>>> m_TemplateContainer = new Dictionary<int, Dictionary<int, List<Store_IosCashData>>>();
    /// <summary>
    /// Holds one record per store base TID; the first record seen for a key wins, and later ones
    /// are logged and left out. SaveTemplate writes only from this index.
    /// </summary>
    private Dictionary<int, Store_IosCashData> m_TemplateContainerOfBaseTID = new Dictionary<int, Store_IosCashData>();
    
    public bool m_DebugMessage = false;

    /// <summary>
    /// Reports false only when TemplateDataManager or its SQLITEHANDLER is missing. Otherwise it
    /// opens Store_IosCash in the Design directory and returns true without checking that open's
    /// outcome.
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
        TemplateDataManager.instance.SQLITEHANDLER.OpenDB("Store_IosCash", false);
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
    /// After quit both indexes are null, so lookups made later would dereference null.
    /// </summary>
    void OnApplicationQuit()
    {
        if (m_DebugMessage == true)
        {
            Util.DebugLog("[OnApplicationQuit] Store_IosCashDataManager");
        }
        s_instance = null;
        m_TemplateContainer.Clear();
        m_TemplateContainer = null;
        m_TemplateContainerOfBaseTID.Clear();
        m_TemplateContainerOfBaseTID = null;
    }

	void Start () {}

    public Dictionary<int, Dictionary<int, List<Store_IosCashData>>> GetTemplateContainer()
    {
        return m_TemplateContainer;
    }

    /// <summary>
    /// Returns -1 when the store or slot is absent, which keeps "not found" apart from a real
    /// count. The count covers all records, before the filtering GetSlotLinkList applies.
    /// </summary>
    public int GetLinkListCount(int nTID,int nSlotNum)
    {
        if (m_TemplateContainer.ContainsKey(nTID) == true &&
            m_TemplateContainer[nTID].ContainsKey(nSlotNum) == true)
        {
            return m_TemplateContainer[nTID][nSlotNum].Count;
        }

        return -1;
    }

    /// <summary>
    /// Needs RegistrationCharacterManager.instance.m_CurSelectCharData to be set, since every
    /// record is checked against its job, class and level. Returns null when the store or slot is
    /// missing, and otherwise a new list that may be empty.
    /// </summary>
    public List<Store_IosCashData> GetSlotLinkList(int nTID, STORE_SLOT_TYPE eSlotType)
    {
        if (m_TemplateContainer.ContainsKey(nTID) == true &&
            m_TemplateContainer[nTID].ContainsKey((int)eSlotType) == true)
        {

            // The clock is read once so every record is judged against the same moment. Parsing
            // ToString("yyyyMMdd") and ToString("HHmmss") as ints gives numbers that compare in
            // time order; for example, 09:30:00 gives "093000", parsed as 93000.
            int nowDate = Int32.Parse(System.DateTime.Now.ToString("yyyyMMdd"));
            // DayOfWeek.ToString yields English member names such as "Monday", which IsSellingItem
            // matches exactly.
            string nowDayOfWeek = System.DateTime.Now.DayOfWeek.ToString();
            int nowtime = Int32.Parse(System.DateTime.Now.ToString("HHmmss"));


            List<Store_IosCashData> newResultList = new List<Store_IosCashData>();
            List<Store_IosCashData> tempOriginList = m_TemplateContainer[nTID][(int)eSlotType];
            foreach( var origin in tempOriginList)
            {
                // A job or class id of 0 means no restriction; any other value must match the
                // selected character. Records whose int_ShowAccountLv is above the character's
                // level are skipped as well.
                if (origin.int_UseJopId != 0 && RegistrationCharacterManager.instance.m_CurSelectCharData.GetJobID() != origin.int_UseJopId) continue;
                if (origin.int_UseClassId != 0 && RegistrationCharacterManager.instance.m_CurSelectCharData.GetClassID() != origin.int_UseClassId) continue;
                if (RegistrationCharacterManager.instance.m_CurSelectCharData.level < origin.int_ShowAccountLv) continue;

                if (IsSellingItem(origin, nowDate, nowDayOfWeek, nowtime) == false) continue;

                newResultList.Add(origin);
            }

            return newResultList;
        }

        return null;
    }

    /// <summary>
    /// Unfiltered, and the returned list is the one stored in the index, not a copy. LoadTemplate
    /// clears these lists in place, so a reference a caller still holds is emptied by a reload.
    /// </summary>
    public List<Store_IosCashData> GetGachaTypeList(int nTID, int nSlotNum)
    {
        if (m_TemplateContainer.ContainsKey(nTID) == true &&
            m_TemplateContainer[nTID].ContainsKey(nSlotNum) == true)
        {
            return m_TemplateContainer[nTID][nSlotNum];
        }

        return null;
    }



    /// <summary>
    /// Returns false at the first condition that fails, and "none" in a day or time field disables
    /// that bound. Day strings lose their hyphens and time strings their colons before parsing, so
    /// "12:30:00" becomes 123000. Example: with NowTime 93000 and a start time of "12:30:00", 93000
    /// &lt; 123000, so the record is not selling yet.
    /// </summary>
    public bool IsSellingItem(Store_IosCashData data, int NowDay, string DayOfWeek, int NowTime)
    {
        if (data.text_StartSellingDay.Equals("none") == false)
        {
            int dayValue = Int32.Parse(data.text_StartSellingDay.Replace("-", string.Empty));
            // Both day bounds are inclusive: a NowDay equal to the start or end value still
            // passes.
            if (NowDay < dayValue) return false;
        }
        if (data.text_EndSellingDay.Equals("none") == false)
        {
            int dayValue = Int32.Parse(data.text_EndSellingDay.Replace("-", string.Empty));
            if (NowDay > dayValue) return false;
        }
        // Only today's flag is consulted, and a flag of 0 or less means the record is not sold on
        // that weekday. A DayOfWeek string matching none of the seven names skips all of these
        // checks.
        if (DayOfWeek.Equals("Monday") == true && data.int_MondaySell <= 0) return false;
        if (DayOfWeek.Equals("Tuesday") == true && data.int_TuesdaySell <= 0) return false;
        if (DayOfWeek.Equals("Wednesday") == true && data.int_WednesdaySell <= 0) return false;
        if (DayOfWeek.Equals("Thursday") == true && data.int_ThursdaySell <= 0) return false;
        if (DayOfWeek.Equals("Friday") == true && data.int_FridaySell <= 0) return false;
        if (DayOfWeek.Equals("Saturday") == true && data.int_SaturdaySell <= 0) return false;
        if (DayOfWeek.Equals("Sunday") == true && data.int_SundaySell <= 0) return false;
        // The time window applies on every selling day, independently of the day bounds, and its
        // bounds are inclusive too.
        if (data.text_StartSellingTime.Equals("none") == false)
        {
            int timeValue = Int32.Parse(data.text_StartSellingTime.Replace(":", string.Empty));
            if (NowTime < timeValue) return false;
        }
        if (data.text_EndSellingTime.Equals("none") == false)
        {
            int timeValue = Int32.Parse(data.text_EndSellingTime.Replace(":", string.Empty));
            if (NowTime > timeValue) return false;
        }
        return true;
    }

    /// <summary>
    /// Looks up the base-TID index and returns null for an unknown key.
    /// </summary>
    public Store_IosCashData GetTemplateData(int nStoreBaseTID)
    {
        if (m_TemplateContainerOfBaseTID.ContainsKey(nStoreBaseTID) == true)
        {
            return m_TemplateContainerOfBaseTID[nStoreBaseTID];
        }

        return null;

    }

    /// <summary>
    /// Loads Store_IosCash.db into both indexes and then writes the .gd cache. Returns false when
    /// the file is missing, OpenDB fails or the reader has no columns.
    /// </summary>
    public bool LoadTemplateFullLoad()
    {
        // Only the presence of the exported .db file is checked here; the query goes through the
        // handler opened by OpenDB.
        string szFileName = Application.persistentDataPath + "/Export/" + "Store_IosCash";
        {
            szFileName += ".db";

            if (System.IO.File.Exists(szFileName) == false)
            {
                return false;
            }
        }

        string strList = string.Empty;
        // Runs parallel to strList: entry i holds the ordinal of the i-th selected column. The 47
        // columns from int_StoreBaseTID to int_AppleID thus map to ordinals 0 through 46.
        List<int> _clomnTypeList = new List<int>();
        
        // Enum members print as their names, giving " int_StoreBaseTID , int_StoreTID , ..." as
        // the select list.
        strList = " " + eDBFIELD.int_StoreBaseTID + " ";                _clomnTypeList.Add((int)eDBFIELD.int_StoreBaseTID);
        
        strList += ", " + eDBFIELD.int_StoreTID + " ";                  _clomnTypeList.Add((int)eDBFIELD.int_StoreTID);
        strList += ", " + eDBFIELD.int_StoreTapID + " ";                _clomnTypeList.Add((int)eDBFIELD.int_StoreTapID);
        strList += ", " + eDBFIELD.text_StoreTapName + " ";             _clomnTypeList.Add((int)eDBFIELD.text_StoreTapName);
        strList += ", " + eDBFIELD.int_SlotTID + " ";                   _clomnTypeList.Add((int)eDBFIELD.int_SlotTID);
        strList += ", " + eDBFIELD.text_SlotName + " ";                 _clomnTypeList.Add((int)eDBFIELD.text_SlotName);
        strList += ", " + eDBFIELD.int_ItemTId + " ";                   _clomnTypeList.Add((int)eDBFIELD.int_ItemTId);
        strList += ", " + eDBFIELD.int_RewardGroupTID + " ";            _clomnTypeList.Add((int)eDBFIELD.int_RewardGroupTID);
        strList += ", " + eDBFIELD.text_Description + " ";              _clomnTypeList.Add((int)eDBFIELD.text_Description);
        strList += ", " + eDBFIELD.int_UseClassId + " ";                _clomnTypeList.Add((int)eDBFIELD.int_UseClassId);
        strList += ", " + eDBFIELD.int_UseJopId + " ";                  _clomnTypeList.Add((int)eDBFIELD.int_UseJopId);
        strList += ", " + eDBFIELD.int_ItemType + " ";                  _clomnTypeList.Add((int)eDBFIELD.int_ItemType);
        strList += ", " + eDBFIELD.int_ShowReachStageLv + " ";          _clomnTypeList.Add((int)eDBFIELD.int_ShowReachStageLv);
        strList += ", " + eDBFIELD.int_ShowAccountLv + " ";             _clomnTypeList.Add((int)eDBFIELD.int_ShowAccountLv);
        strList += ", " + eDBFIELD.int_SellStack + " ";                 _clomnTypeList.Add((int)eDBFIELD.int_SellStack);
        strList += ", " + eDBFIELD.int_PriceGold + " ";                 _clomnTypeList.Add((int)eDBFIELD.int_PriceGold);
        strList += ", " + eDBFIELD.int_PriceGem + " ";                  _clomnTypeList.Add((int)eDBFIELD.int_PriceGem);
        strList += ", " + eDBFIELD.int_RealMoney + " ";                 _clomnTypeList.Add((int)eDBFIELD.int_RealMoney);
        strList += ", " + eDBFIELD.int_IOSRealMoney + " ";              _clomnTypeList.Add((int)eDBFIELD.int_IOSRealMoney);
        strList += ", " + eDBFIELD.int_FriendPoint + " ";               _clomnTypeList.Add((int)eDBFIELD.int_FriendPoint);
        strList += ", " + eDBFIELD.text_StartSellingDay + " ";          _clomnTypeList.Add((int)eDBFIELD.text_StartSellingDay);
        strList += ", " + eDBFIELD.text_EndSellingDay + " ";            _clomnTypeList.Add((int)eDBFIELD.text_EndSellingDay);
        strList += ", " + eDBFIELD.text_StartSellingTime + " ";         _clomnTypeList.Add((int)eDBFIELD.text_StartSellingTime);
        strList += ", " + eDBFIELD.text_EndSellingTime + " ";           _clomnTypeList.Add((int)eDBFIELD.text_EndSellingTime);
        strList += ", " + eDBFIELD.int_SalePriceGold + " ";             _clomnTypeList.Add((int)eDBFIELD.int_SalePriceGold);
        strList += ", " + eDBFIELD.int_SalePriceGem + " ";              _clomnTypeList.Add((int)eDBFIELD.int_SalePriceGem);
        strList += ", " + eDBFIELD.text_SaleStartSellingDay + " ";      _clomnTypeList.Add((int)eDBFIELD.text_SaleStartSellingDay);
        strList += ", " + eDBFIELD.text_SaleEndSellingDay + " ";        _clomnTypeList.Add((int)eDBFIELD.text_SaleEndSellingDay);
        strList += ", " + eDBFIELD.text_SaleStartSellingTime + " ";     _clomnTypeList.Add((int)eDBFIELD.text_SaleStartSellingTime);
        strList += ", " + eDBFIELD.text_SaleEndSellingTime + " ";       _clomnTypeList.Add((int)eDBFIELD.text_SaleEndSellingTime);
        strList += ", " + eDBFIELD.int_SundaySell + " ";                _clomnTypeList.Add((int)eDBFIELD.int_SundaySell);
        strList += ", " + eDBFIELD.int_MondaySell + " ";                _clomnTypeList.Add((int)eDBFIELD.int_MondaySell);
        strList += ", " + eDBFIELD.int_TuesdaySell + " ";               _clomnTypeList.Add((int)eDBFIELD.int_TuesdaySell);
        strList += ", " + eDBFIELD.int_WednesdaySell + " ";             _clomnTypeList.Add((int)eDBFIELD.int_WednesdaySell);
        strList += ", " + eDBFIELD.int_ThursdaySell + " ";              _clomnTypeList.Add((int)eDBFIELD.int_ThursdaySell);
        strList += ", " + eDBFIELD.int_FridaySell + " ";                _clomnTypeList.Add((int)eDBFIELD.int_FridaySell);
        strList += ", " + eDBFIELD.int_SaturdaySell + " ";              _clomnTypeList.Add((int)eDBFIELD.int_SaturdaySell);
        strList += ", " + eDBFIELD.text_PatchDay + " ";                 _clomnTypeList.Add((int)eDBFIELD.text_PatchDay);
        strList += ", " + eDBFIELD.text_IconAtlasesBaseName + " ";      _clomnTypeList.Add((int)eDBFIELD.text_IconAtlasesBaseName);
        strList += ", " + eDBFIELD.text_IconAtlasesName + " ";          _clomnTypeList.Add((int)eDBFIELD.text_IconAtlasesName);
        strList += ", " + eDBFIELD.text_GotyaAD01 + " ";                _clomnTypeList.Add((int)eDBFIELD.text_GotyaAD01);
        strList += ", " + eDBFIELD.text_GotyaAD02 + " ";                _clomnTypeList.Add((int)eDBFIELD.text_GotyaAD02);
        strList += ", " + eDBFIELD.text_GotyaAD03 + " ";                _clomnTypeList.Add((int)eDBFIELD.text_GotyaAD03);
        strList += ", " + eDBFIELD.text_GotyaAD04 + " ";                _clomnTypeList.Add((int)eDBFIELD.text_GotyaAD04);
        strList += ", " + eDBFIELD.text_GotyaAD05 + " ";                _clomnTypeList.Add((int)eDBFIELD.text_GotyaAD05);
        strList += ", " + eDBFIELD.text_CheckID + " ";                  _clomnTypeList.Add((int)eDBFIELD.text_CheckID);
        strList += ", " + eDBFIELD.int_AppleID + " ";                   _clomnTypeList.Add((int)eDBFIELD.int_AppleID);
        
        if (OpenDB())
        {
            System.Data.IDataReader pReader = TemplateDataManager.instance.ReadFullSelectTableToDataReader("Store_IosCash", strList);
            // A failed query closes the DB and returns. Both indexes stay untouched, since they
            // are cleared only after this check.
            if (pReader == null || pReader.FieldCount <= 0)
            {
                CloseDB();
                return false;
            }

            Store_IosCashData pTempData = null;
            m_TemplateContainer.Clear();
            m_TemplateContainerOfBaseTID.Clear();
            while (pReader.Read())
            {
                pTempData = new Store_IosCashData();
                pTempData.SetDBData(pReader, _clomnTypeList);

                // Creates the store entry on first sight, then fetches it back so both cases
                // continue from the same dictionary.
                Dictionary<int, List<Store_IosCashData>> slotOfStore = null;
                if (m_TemplateContainer.ContainsKey(pTempData.int_StoreTID) == false)
                {
                    slotOfStore = new Dictionary<int, List<Store_IosCashData>>();
                    m_TemplateContainer.Add(pTempData.int_StoreTID, slotOfStore);
                }

                slotOfStore = m_TemplateContainer[pTempData.int_StoreTID];

                // A new slot gets a one-element list; later records for that slot are appended in
                // row order.
                if (slotOfStore.ContainsKey(pTempData.int_SlotTID) == true)
                {
                    m_TemplateContainer[pTempData.int_StoreTID][pTempData.int_SlotTID].Add(pTempData);
                }
                else
                {
                    List<Store_IosCashData> secondList = new List<Store_IosCashData>();
                    secondList.Add(pTempData);
                    m_TemplateContainer[pTempData.int_StoreTID].Add(pTempData.int_SlotTID, secondList);
                }

                // The record was already placed in the grouped index, so a duplicate base TID
                // still appears in its slot list but not in this index. Because SaveTemplate
                // writes only from this index, the duplicate is also absent from the cache and
                // from anything LoadTemplate rebuilds from it.
                if (m_TemplateContainerOfBaseTID.ContainsKey(pTempData.int_StoreBaseTID) == true)
                {
                    Debug.LogError("Find Overlap Key" + pTempData.int_StoreBaseTID);
                    // Clears only the local reference; the record stays in the slot list it was
                    // added to.
                    pTempData = null;
                }
                else
                {
                    m_TemplateContainerOfBaseTID.Add(pTempData.int_StoreBaseTID, pTempData);
                }
            }

            CloseDB();
        }
        else
        {
            return false;
        }

        // The cache folder sits under the project's data path, named by Util.GetCurrentDate, and
        // the string from Util.MakeDiectory is used directly as a prefix for the file name.
        string tempPath = Application.dataPath + "/CustomAssetBundle/" + Util.GetCurrentDate();
        string fileName = Util.MakeDiectory(tempPath) + "Store_IosCash.gd";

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

        // Slot lists are emptied in place before the dictionaries are cleared. This also empties
        // any list a caller obtained from GetGachaTypeList.
        foreach (var mainLayer in m_TemplateContainer)
        {
            var secondDic = mainLayer.Value;
            foreach (var thirdList in secondDic)
            {
                thirdList.Value.Clear();
            }
            secondDic.Clear();
        }
        m_TemplateContainer.Clear();
        m_TemplateContainerOfBaseTID.Clear();
        
        System.IO.FileStream _stream = System.IO.File.OpenRead(FileName);
        if (_stream != null)
        {
            System.IO.BinaryReader _binary = new System.IO.BinaryReader(_stream);
            if (_binary != null)
            {

                int version = 0;
                // The version is read only to advance past it; its value is not compared with what
                // SaveTemplate wrote.
                version = _binary.ReadInt32();

                // The header count decides how many records Store_IosCashData.LoadData reads from
                // the shared reader.
                int loop_size = _binary.ReadInt32();
                for (int i = 0; i < loop_size; ++i)
                {
                    Store_IosCashData template = new Store_IosCashData();
                    template.LoadData(_binary);

                    // Here the duplicate check comes first, so a repeated base TID is kept out of
                    // both indexes, unlike in the database load.
                    if(m_TemplateContainerOfBaseTID.ContainsKey(template.int_StoreBaseTID) == false)
                    {
                        m_TemplateContainerOfBaseTID.Add(template.int_StoreBaseTID, template);

                        Dictionary<int, List<Store_IosCashData>> slotOfStore = null;
                        if (m_TemplateContainer.ContainsKey(template.int_StoreTID) == false)
                        {
                            slotOfStore = new Dictionary<int, List<Store_IosCashData>>();
                            m_TemplateContainer.Add(template.int_StoreTID, slotOfStore);
                        }

                        slotOfStore = m_TemplateContainer[template.int_StoreTID];

                        if (slotOfStore.ContainsKey(template.int_SlotTID) == true)
                        {
                            m_TemplateContainer[template.int_StoreTID][template.int_SlotTID].Add(template);
                        }
                        else
                        {
                            List<Store_IosCashData> secondList = new List<Store_IosCashData>();
                            secondList.Add(template);
                            m_TemplateContainer[template.int_StoreTID].Add(template.int_SlotTID, secondList);
                        }
                    }
                    else
                    {
                        Debug.LogError("Find Overlap Key" + template.int_StoreBaseTID);
                        template = null;
                    }
                }

                _binary.Close();
            }
            _stream.Close();
        }

        return true;
    }

    /// <summary>
    /// Writes the version 100000, the number of base-TID entries, and then each record via SaveData
    /// in that index's enumeration order; LoadTemplate reads the same sequence back. Records
    /// present only in slot lists are not written.
    /// </summary>
    public void SaveTemplate(string FileName)
    {
        // FileMode.Create truncates any existing file at this path, so an earlier cache there is
        // overwritten.
        System.IO.FileStream _stream = System.IO.File.Open(FileName, FileMode.Create);
        if (null != _stream)
        {
            System.IO.BinaryWriter _binary = new System.IO.BinaryWriter(_stream);
            if (_binary != null)
            {
                int version = 100000;
                _binary.Write(version);

                int nListCount = m_TemplateContainerOfBaseTID.Count;
                _binary.Write(nListCount);

                foreach (var pData in m_TemplateContainerOfBaseTID)
                {
                    Store_IosCashData tempData = (Store_IosCashData)pData.Value;
                    tempData.SaveData(_binary);
                }
                _binary.Close();
            }
            _stream.Close();
        }
    }
}
