/*
 * Loads the Store_Base shop table into memory and answers lookups on it for the store screens.
 * Rows come either from the exported SQLite database through TemplateDataManager
 * (LoadTemplateFullLoad, which also writes a binary .gd cache) or from that cache (LoadTemplate).
 * Both fill the same two containers: one groups rows by store TID and slot TID, and one indexes
 * them by unique base TID. GetSlotLinkList then filters a slot's rows by the selected character's
 * job, class and level, and by IsSellingItem's date, weekday and time window. The singleton is
 * reached through instance, which finds or creates the component.
 */
using UnityEngine;
using System.Collections.Generic;

using System;
using System.IO;
using System.Data;

/// <summary>
/// Holds both containers for the session; they are refilled only by the two load methods and are
/// dropped in OnApplicationQuit.
/// </summary>
public class Store_BaseDataManager : MonoBehaviour
{
    /// <summary>
    /// Within this class it only gates the log line written in OnApplicationQuit.
    /// </summary>
    public bool  m_DebugMessage = false;
    /// <summary>
    /// Column names of the Store_Base table. Each member's name is used verbatim as an SQL column,
    /// and its value, counting up from zero in declaration order, is the index collected into the
    /// list passed to Store_BaseData.SetDBData. Reordering or renaming members changes both the
    /// query and those indices.
    /// </summary>
    public enum eDBFIELD
    {
        int_StoreBaseTID = 0,                   //TID
        int_StoreTID,
        int_StoreTapID,
        text_StoreTapName,
        int_SlotTID,
        text_SlotName,
        text_SlotDescription,
        int_ItemTId,		        			//상품TID
        int_RewardGroupTID,		        			//리워드TID
		text_Description,						//상품설명
		int_UseClassId,                	//사용가능 신분
	 	int_UseJopId,	      			//사용가능 직업
       	int_ItemType,        		//아이템종류
       	int_ShowReachStageLv,     	    	//진입스테이지
       	int_ShowAccountLv,                 //진입레벨
        int_SellStack,                     //판매누적수(이벤트용)
        int_PriceGold,                  	//가격(겜)
        int_PriceGem,                  	//가격(wp)
        int_RealMoney,    	//가격(ap)
        int_FriendPoint,           	//우정포인트
	 	text_StartSellingDay,       	//판매시작일
       	text_EndSellingDay,          //판매끝일
       	text_StartSellingTime,      //판매 시작시각
       	text_EndSellingTime,      	//판매 끝시각
		int_SalePriceGold,		    		//할인가격(gold)
		int_SalePriceGem,			    	//할인가격(wp)
		text_SaleStartSellingDay,      	//할인판매시작일 
		text_SaleEndSellingDay,        //할인판매끝일
		text_SaleStartSellingTime,     //할인판매 시작시각
		text_SaleEndSellingTime,         //할인판매 끝시각
		int_SundaySell,							//일요일판매여부
		int_MondaySell,							//월요일판매여부
		int_TuesdaySell,						//화요일판매여부
		int_WednesdaySell,						//수요일판매여부
		int_ThursdaySell,						//목요일판매여부
		int_FridaySell,							//금이일판매여부
		int_SaturdaySell,						//토요일판매여부
        text_PatchDay,
        text_IconAtlasesBaseName,
        text_IconAtlasesName,
        text_GotyaAD01,
        text_GotyaAD02,
        text_GotyaAD03,
        text_GotyaAD04,
        text_GotyaAD05,
        text_ImgURL,
    };

    // Singleton
    //----------------------------------------------------------------------
    static Store_BaseDataManager		s_instance = null;
    /// <summary>
    /// Returns the cached component, else the first one found in the loaded scene. If there is
    /// none, it logs an error and adds a new component on a fresh GameObject, so callers get an
    /// instance even when none was placed in the scene.
    /// </summary>
    public static Store_BaseDataManager instance
    {
        get
        {
            if (null == s_instance)
            {
                s_instance = FindObjectOfType(typeof(Store_BaseDataManager)) as Store_BaseDataManager;
                if (null == s_instance)
                {
                    Debug.LogError("Store_BaseDataManager");
                    GameObject obj = new GameObject("Store_BaseDataManager");
                    s_instance = obj.AddComponent(typeof(Store_BaseDataManager)) as Store_BaseDataManager;
                }
            }

            return s_instance;
        }
    }

    /// <summary>
    /// Registers this component only when none is cached yet, so the first one to wake or be looked
    /// up stays the singleton and any later duplicate is simply not used through instance.
    /// </summary>
    private void Awake()
    {
        if (null == s_instance)
        {
            s_instance = this;
        }
    }

    /// <summary>
    /// Needs both TemplateDataManager and its SQLite handler. It points the handler at the Design
    /// directory before opening Store_Base, and returns true once both handler calls have been
    /// made.
    /// </summary>
    public bool OpenDB()
    {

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

        TemplateDataManager.instance.SQLITEHANDLER.SetDir("Design");
        TemplateDataManager.instance.SQLITEHANDLER.OpenDB("Store_Base", false);

        return true;
    }

    /// <summary>
    /// Closes the database through the same shared handler that OpenDB used.
    /// </summary>
    public void CloseDB()
    {
        if (TemplateDataManager.instance == null)
        {
            return;
        }

        TemplateDataManager.instance.SQLITEHANDLER.CloseDB();
    }

    /// <summary>
    /// Drops the singleton and both containers. The containers are set to null, so no lookup or
    /// load may run on this component after quit.
    /// </summary>
    void OnApplicationQuit()
    {
        if (m_DebugMessage == true)
        {
            Util.DebugLog("[OnApplicationQuit] Store_BaseDataManager");
        }
        s_instance = null;

        m_TemplateContainer.Clear();
        m_TemplateContainer = null;


        m_TemplateContainerOfBaseTID.Clear();
        m_TemplateContainerOfBaseTID = null;
    }

    // Use this for initialization
    void Start()
    {

    }

    //{<Store 상점 테이블

    public int GetLinkListCount(int nTID, int nSlotNum)
    {
        // Returns the raw row count of the store/slot list before any filtering, or -1 when either
        // key is absent. A list built by the loaders holds at least one row.
        if (true == m_TemplateContainer.ContainsKey(nTID) && true == m_TemplateContainer[nTID].ContainsKey(nSlotNum))
        {
            return m_TemplateContainer[nTID][nSlotNum].Count;
        }

        return -1;
    }

    // sell item + condition
    public List<Store_BaseData> GetSlotLinkList(int nTID, STORE_SLOT_TYPE eSlotType)
    {
        // Returns null when the store or slot is missing. Otherwise it returns a new list,
        // possibly empty, of the rows the selected character may see right now. The slot enum's
        // integer value is used as the slot TID key.
        if (true == m_TemplateContainer.ContainsKey(nTID) && true == m_TemplateContainer[nTID].ContainsKey((int)eSlotType))
        {
            // The clock is read once so every row is judged against the same instant; at 14:30:05,
            // NowTime is 143005. NowDay is the eight-digit yyyyMMdd number, and DayOfWeek is the
            // English enum name, such as Monday.
            int             NowDay = int.Parse(DateTime.Now.ToString("yyyyMMdd"));
            string          DayOfWeek = DateTime.Now.DayOfWeek.ToString();
            int             NowTime = int.Parse(DateTime.Now.ToString("HHmmss"));

            List<Store_BaseData>    resultlist = new List<Store_BaseData>();

            foreach (Store_BaseData data in m_TemplateContainer[nTID][(int)eSlotType])
            {
                // A job or class ID of 0 means no restriction; any other value must equal the
                // selected character's. This requires RegistrationCharacterManager to have a
                // current character.
                if( data.int_UseJopId != 0 )
                {
                    if( RegistrationCharacterManager.instance.m_CurSelectCharData.GetJobID() != data.int_UseJopId )
                    {
                        continue;
                    }
                }
                if (data.int_UseClassId != 0)
                {
                    if (RegistrationCharacterManager.instance.m_CurSelectCharData.GetClassID() != data.int_UseClassId)
                    {
                        continue;
                    }
                }

                // Rows whose account level requirement is above the character's level are hidden;
                // an equal level passes.
                if (RegistrationCharacterManager.instance.m_CurSelectCharData.level < data.int_ShowAccountLv)
                {
                    continue;
                }

                // Date, weekday and time rules are left to IsSellingItem; any failed check skips
                // the row.
                if (false == IsSellingItem(data, NowDay, DayOfWeek, NowTime) )
                {
                    continue;
                }
                resultlist.Add(data);
            }

            return resultlist;
        }

        return null;
    }
	
    /// <summary>
    /// Returns the stored list itself, unfiltered, or null. Changes made by a caller alter the
    /// cached data, and LoadTemplate empties this same list on reload.
    /// </summary>
    public List<Store_BaseData> GetGachaTypeList( int nTID, int nSlotNum)
    {
        if( true == m_TemplateContainer.ContainsKey( nTID) && true == m_TemplateContainer[nTID].ContainsKey( nSlotNum) )
        {
            return m_TemplateContainer[nTID][nSlotNum];
        }

        return null;
    }



    /// <summary>
    /// ③ 현재 판매 가능한 물건인지를 체크 하는 함수
    /// </summary>
    /// <param name="data"></param>
    /// <param name="NowDay"></param>
    /// <param name="DayOfWeek"></param>
    /// <param name="NowTime"></param>
    /// <returns></returns>
    /// 
    public bool IsSellingItem(Store_BaseData data, int NowDay, string DayOfWeek, int NowTime)
    {
        // Each bound set to the literal none is skipped. Any other value must parse as an integer
        // once its separators are removed, or int.Parse throws. Checks run as date range, then
        // weekday flag, then time range, and the first failure returns false.
        if (false == data.text_StartSellingDay.Equals("none"))
        {
            // Dashes are stripped so that a year-month-day value becomes a yyyyMMdd integer
            // comparable with NowDay; the start day itself counts as on sale.
            int     intStartDay = int.Parse(data.text_StartSellingDay.Replace("-", string.Empty) );

            if( NowDay < intStartDay )
            {
                return false;
            }
        }

        if (false == data.text_EndSellingDay.Equals("none"))
        {
            // The end day is inclusive: a NowDay equal to it still passes.
            int     intEndDay = int.Parse(data.text_EndSellingDay.Replace("-", string.Empty));

            if (NowDay > intEndDay)
            {
                return false;
            }
        }

        // DayOfWeek holds one English day name, so exactly one of these seven checks can apply. A
        // flag of 0 or below means the row is not sold on that day.
        if ( true == DayOfWeek.Equals("Monday") && 0 >= data.int_MondaySell )
        {
            return false;
        }

        if (true == DayOfWeek.Equals("Tuesday") && 0 >= data.int_TuesdaySell)
        {
            return false;
        }

        if (true == DayOfWeek.Equals("Wednesday") && 0 >= data.int_WednesdaySell)
        {
            return false;
        }

        if (true == DayOfWeek.Equals("Thursday") && 0 >= data.int_ThursdaySell)
        {
            return false;
        }

        if (true == DayOfWeek.Equals("Friday") && 0 >= data.int_FridaySell)
        {
            return false;
        }

        if (true == DayOfWeek.Equals("Saturday") && 0 >= data.int_SaturdaySell)
        {
            return false;
        }

        if (true == DayOfWeek.Equals("Sunday") && 0 >= data.int_SundaySell)
        {
            return false;
        }
        // Times are compared as plain numbers after colons are removed, so a table value must have
        // the same HHmmss width as NowTime. For example, 09:30:00 becomes 93000 and passes when
        // NowTime is 143005. Both bounds are inclusive, and an end earlier than the start leaves
        // no time of day on sale.
        if (false == data.text_StartSellingTime.Equals("none"))
        {
            int     intStartTime = int.Parse(data.text_StartSellingTime.Replace(":", string.Empty));

            if (NowTime < intStartTime)
            {
                return false;
            }
        }
        if (false == data.text_EndSellingTime.Equals("none"))
        {
            int     intEndTime = int.Parse(data.text_EndSellingTime.Replace(":", string.Empty));

            if (NowTime > intEndTime)
            {
                return false;
            }
        }

        return true;
    }

    public bool Sell_Check
    {
        get { return m_Sell_Check; }
        set { m_Sell_Check = value; } 
    }
    private bool m_Sell_Check = false ;
    //Store 상점 테이블>}

    //{< 전체로드 (Store_Base)
    private Dictionary<int, Dictionary<int, List<Store_BaseData>>> m_TemplateContainer = new Dictionary<int, Dictionary<int, List<Store_BaseData>>>();
    /// <summary>
    /// Unique index by base TID; SaveTemplate writes only its values, so it decides which rows
    /// reach the binary cache.
    /// </summary>
    private Dictionary<int, Store_BaseData> m_TemplateContainerOfBaseTID = new Dictionary<int, Store_BaseData>();
    // Dictionary<store_tid, Dictionary<slot_tid, List<Store_BaseData>>>
    public Dictionary<int, Dictionary<int, List<Store_BaseData>>> GetTemplateContainer()
    {

        // Hands out the live nested dictionary, not a copy. LoadTemplate empties its inner lists
        // and dictionaries in place, so references held by callers become empty on reload.
        return m_TemplateContainer;
    }

    /// <summary>
    /// Looks up one row by base TID, or returns null when it is absent.
    /// </summary>
    public Store_BaseData GetTemplateData(int nStoreBaseTID)
    {
        if (m_TemplateContainerOfBaseTID.ContainsKey(nStoreBaseTID))
        {
            return m_TemplateContainerOfBaseTID[nStoreBaseTID];
        }

        return null;
    }

    /// <summary>
    /// Reads every Store_Base row from the exported SQLite file. It then writes the binary cache
    /// under Application.dataPath/CustomAssetBundle/&lt;current date&gt;/Store_Base.gd. It returns
    /// false when the .db file is missing, OpenDB fails or the reader is null or has no fields.
    /// </summary>
    public bool LoadTemplateFullLoad()
    {
        // The export file is only checked for existence here; the read itself goes through OpenDB,
        // which opens Store_Base via the handler's Design directory.
        String strFullPath = (Application.persistentDataPath + "/Export/Store_Base");
        strFullPath += ".db";

        if (File.Exists(strFullPath) == false)
        {
            return false;
        }

        string columnName = string.Empty;
        List<int> temp = new List<int>();

        // columnName and temp are built in step: each block appends one column to the SELECT list
        // (giving " int_StoreBaseTID , int_StoreTID , ...") and its enum index to temp. A new
        // column therefore needs both lines at the same position.
        columnName = " " + eDBFIELD.int_StoreBaseTID.ToString() + " ";
        temp.Add((int)eDBFIELD.int_StoreBaseTID);

        columnName = columnName + ", " + eDBFIELD.int_StoreTID.ToString() + " ";          
        temp.Add((int)eDBFIELD.int_StoreTID);

        columnName = columnName + ", " + eDBFIELD.int_StoreTapID.ToString() + " ";          
        temp.Add((int)eDBFIELD.int_StoreTapID);

        columnName = columnName + ", " + eDBFIELD.text_StoreTapName.ToString() + " ";          
        temp.Add((int)eDBFIELD.text_StoreTapName);

        columnName = columnName + ", " + eDBFIELD.int_SlotTID.ToString() + " ";          
        temp.Add((int)eDBFIELD.int_SlotTID);

        columnName = columnName + ", " + eDBFIELD.text_SlotName.ToString() + " ";
        temp.Add((int)eDBFIELD.text_SlotName);

        columnName = columnName + ", " + eDBFIELD.text_SlotDescription.ToString() + " ";
        temp.Add((int)eDBFIELD.text_SlotDescription);

        columnName = columnName + ", " + eDBFIELD.int_ItemTId.ToString() + " ";          			//상품TID 
        temp.Add((int)eDBFIELD.int_ItemTId);

        columnName = columnName + ", " + eDBFIELD.int_RewardGroupTID.ToString() + " ";      	//리워드TID 
        temp.Add((int)eDBFIELD.int_RewardGroupTID);                                         

        columnName = columnName + ", " + eDBFIELD.text_Description.ToString() + " ";        	//상품설명   
        temp.Add((int)eDBFIELD.text_Description);

        columnName = columnName + ", " + eDBFIELD.int_UseClassId.ToString() + " ";
        temp.Add((int)eDBFIELD.int_UseClassId);                                       	//사용가능 신분 

        columnName = columnName + ", " + eDBFIELD.int_UseJopId.ToString() + " ";
        temp.Add((int)eDBFIELD.int_UseJopId);    			//사용가능 직업  

        columnName = columnName + ", " + eDBFIELD.int_ItemType.ToString() + " ";
        temp.Add((int)eDBFIELD.int_ItemType);      		//상품종류  

        columnName = columnName + ", " + eDBFIELD.int_ShowReachStageLv.ToString() + " ";       	 	//진입스테이지 
        temp.Add((int)eDBFIELD.int_ShowReachStageLv);

        columnName = columnName + ", " + eDBFIELD.int_ShowAccountLv.ToString() + " ";          			//진입레벨  
        temp.Add((int)eDBFIELD.int_ShowAccountLv);

        columnName = columnName + ", " + eDBFIELD.int_SellStack.ToString() + " ";          		//판매누적수(이벤트용) 
        temp.Add((int)eDBFIELD.int_SellStack);

        columnName = columnName + ", " + eDBFIELD.int_PriceGold.ToString() + " ";          		//가격(겜) 
        temp.Add((int)eDBFIELD.int_PriceGold);

        columnName = columnName + ", " + eDBFIELD.int_PriceGem.ToString() + " ";          		//가격(wp) 
        temp.Add((int)eDBFIELD.int_PriceGem);

        columnName = columnName + ", " + eDBFIELD.int_RealMoney.ToString() + " ";          		//가격(ap) 
        temp.Add((int)eDBFIELD.int_RealMoney);

        columnName = columnName + ", " + eDBFIELD.int_FriendPoint.ToString() + " ";          		//우정포인트 
        temp.Add((int)eDBFIELD.int_FriendPoint);

        columnName = columnName + ", " + eDBFIELD.text_StartSellingDay.ToString() + " ";       	 	//판매시작일 
        temp.Add((int)eDBFIELD.text_StartSellingDay);

        columnName = columnName + ", " + eDBFIELD.text_EndSellingDay.ToString() + " ";       	 	//판매끝일 
        temp.Add((int)eDBFIELD.text_EndSellingDay);

        columnName = columnName + ", " + eDBFIELD.text_StartSellingTime.ToString() + " ";       	 //판매 시작시각 
        temp.Add((int)eDBFIELD.text_StartSellingTime);

        columnName = columnName + ", " + eDBFIELD.text_EndSellingTime.ToString() + " ";       	 	//판매 끝시각 
        temp.Add((int)eDBFIELD.text_EndSellingTime);

        columnName = columnName + ", " + eDBFIELD.int_SalePriceGold.ToString() + " ";       	 	//할인가격(gold) 
        temp.Add((int)eDBFIELD.int_SalePriceGold);

        columnName = columnName + ", " + eDBFIELD.int_SalePriceGem.ToString() + " ";       	 		//할인가격(wp) 
        temp.Add((int)eDBFIELD.int_SalePriceGem);

        columnName = columnName + ", " + eDBFIELD.text_SaleStartSellingDay.ToString() + " ";       //할인판매시작일 
        temp.Add((int)eDBFIELD.text_SaleStartSellingDay);

        columnName = columnName + ", " + eDBFIELD.text_SaleEndSellingDay.ToString() + " ";       	//할인판매끝일 
        temp.Add((int)eDBFIELD.text_SaleEndSellingDay);

        columnName = columnName + ", " + eDBFIELD.text_SaleStartSellingTime.ToString() + " ";       //할인판매 시작시각 
        temp.Add((int)eDBFIELD.text_SaleStartSellingTime);

        columnName = columnName + ", " + eDBFIELD.text_SaleEndSellingTime.ToString() + " ";       	//할인판매 끝시각 
        temp.Add((int)eDBFIELD.text_SaleEndSellingTime);

        columnName = columnName + ", " + eDBFIELD.int_SundaySell.ToString() + " ";       	  		//일요일판매여부
        temp.Add((int)eDBFIELD.int_SundaySell);

        columnName = columnName + ", " + eDBFIELD.int_MondaySell.ToString() + " ";       	 		//월요일판매여부 
        temp.Add((int)eDBFIELD.int_MondaySell);

        columnName = columnName + ", " + eDBFIELD.int_TuesdaySell.ToString() + " ";       	  		//화요일판매여부 
        temp.Add((int)eDBFIELD.int_TuesdaySell);

        columnName = columnName + ", " + eDBFIELD.int_WednesdaySell.ToString() + " ";       	  		//수요일판매여부 
        temp.Add((int)eDBFIELD.int_WednesdaySell);

        columnName = columnName + ", " + eDBFIELD.int_ThursdaySell.ToString() + " ";       	  	//목요일판매여부 
        temp.Add((int)eDBFIELD.int_ThursdaySell);

        columnName = columnName + ", " + eDBFIELD.int_FridaySell.ToString() + " ";       	  		//금이일판매여부 
        temp.Add((int)eDBFIELD.int_FridaySell);

        columnName = columnName + ", " + eDBFIELD.int_SaturdaySell.ToString() + " ";       	  		//토요일판매여부 
        temp.Add((int)eDBFIELD.int_SaturdaySell);

        columnName = columnName + ", " + eDBFIELD.text_PatchDay.ToString() + " ";       	  
        temp.Add((int)eDBFIELD.text_PatchDay);

        columnName = columnName + ", " + eDBFIELD.text_IconAtlasesBaseName.ToString() + " ";       	  
        temp.Add((int)eDBFIELD.text_IconAtlasesBaseName);

        columnName = columnName + ", " + eDBFIELD.text_IconAtlasesName.ToString() + " ";       	  
        temp.Add((int)eDBFIELD.text_IconAtlasesName);

        columnName = columnName + ", " + eDBFIELD.text_GotyaAD01.ToString() + " ";
        temp.Add((int)eDBFIELD.text_GotyaAD01);

        columnName = columnName + ", " + eDBFIELD.text_GotyaAD02.ToString() + " ";
        temp.Add((int)eDBFIELD.text_GotyaAD02);

        columnName = columnName + ", " + eDBFIELD.text_GotyaAD03.ToString() + " ";
        temp.Add((int)eDBFIELD.text_GotyaAD03);

        columnName = columnName + ", " + eDBFIELD.text_GotyaAD04.ToString() + " ";
        temp.Add((int)eDBFIELD.text_GotyaAD04);

        columnName = columnName + ", " + eDBFIELD.text_GotyaAD05.ToString() + " ";
        temp.Add((int)eDBFIELD.text_GotyaAD05);

        columnName = columnName + ", " + eDBFIELD.text_ImgURL.ToString() + " ";
        temp.Add((int)eDBFIELD.text_ImgURL);

        if (OpenDB() == true )
        {
            IDataReader dataReader = TemplateDataManager.instance.ReadFullSelectTableToDataReader("Store_Base", columnName);
            // A null reader, or one with no fields, closes the database and returns false before
            // the containers are cleared, so previously loaded data stays.
            if (null == dataReader  || dataReader.FieldCount <= 0 )
            {
                CloseDB();
                return false;
            }

            Store_BaseData baseData = null;
            m_TemplateContainer.Clear();
            m_TemplateContainerOfBaseTID.Clear();
            while (dataReader.Read())
            {
                baseData = new Store_BaseData();
                // SetDBData gets the current reader row together with the index list built above,
                // in the same column order as the SELECT.
                baseData.SetDBData(dataReader, temp);

                Dictionary<int, List<Store_BaseData>>   storeTapDic = null;
				// Creates the store's slot dictionary the first time its store TID appears; the
				// lookup that follows then works for new and existing stores alike.
				if( !m_TemplateContainer.ContainsKey( baseData.int_StoreTID ) )
				{
                    storeTapDic = new Dictionary<int, List<Store_BaseData>>();
					m_TemplateContainer.Add( baseData.int_StoreTID, storeTapDic );
				}

                storeTapDic = m_TemplateContainer[baseData.int_StoreTID];
                // Rows that share store and slot TIDs accumulate in one list in table order.
                if (storeTapDic.ContainsKey(baseData.int_SlotTID) == true)
                {
                    m_TemplateContainer[baseData.int_StoreTID][baseData.int_SlotTID].Add(baseData);
                }
                else
                {
                    List<Store_BaseData> listData = new List<Store_BaseData>();
                    listData.Add(baseData);
					m_TemplateContainer[baseData.int_StoreTID].Add( baseData.int_SlotTID, listData );
                }

                // The duplicate check runs after the slot insert. A repeated base TID therefore
                // still appears in its slot list while the index keeps the first row, and
                // SaveTemplate leaves the repeat out of the cache.
                if (m_TemplateContainerOfBaseTID.ContainsKey(baseData.int_StoreBaseTID) == true)
                {
                    Debug.LogError("Find Overlap Key" + baseData.int_StoreBaseTID.ToString());
                    baseData = null;
                    continue;
                }
                m_TemplateContainerOfBaseTID.Add(baseData.int_StoreBaseTID, baseData);
            }

            // Also closed on success, once the reader has been drained.
            CloseDB();
        }
        else
        {
            return false;
        }

        // The cache goes under Application.dataPath/CustomAssetBundle in a folder named from
        // Util.GetCurrentDate, joined to Store_Base.gd through Util.MakeDiectory's result. The
        // final path is logged through Debug.LogError.
        String Export_Binary_CustomAssetBundle = Application.dataPath + "/CustomAssetBundle/" + Util.GetCurrentDate();

        String Export_Binary_Path = Util.MakeDiectory(Export_Binary_CustomAssetBundle) + "Store_Base.gd";
        Debug.LogError(Export_Binary_Path);
        SaveTemplate(Export_Binary_Path);

        return true;
    }

    /// <summary>
    /// Reads the layout that SaveTemplate writes. It returns false only when the file is missing,
    /// and true otherwise, including when the file holds no rows.
    /// </summary>
    public bool LoadTemplate(String FileName)
    {
        if (File.Exists(FileName) == false)
        {
            return false;
        }

        // Inner lists and dictionaries are emptied in place before the outer ones are cleared. Any
        // list returned earlier by GetGachaTypeList, or reached through GetTemplateContainer, is
        // empty after this.
        foreach( KeyValuePair< int, Dictionary<int, List<Store_BaseData>>> Container in m_TemplateContainer )
        {
            Dictionary<int, List<Store_BaseData>>   clearDic = Container.Value;
            foreach( KeyValuePair< int, List< Store_BaseData>> clearTap in clearDic )
            {
                clearTap.Value.Clear();
            }
            clearDic.Clear();
        }

        m_TemplateContainer.Clear();
        m_TemplateContainerOfBaseTID.Clear();

        FileStream fs = File.OpenRead(FileName);
        if (null != fs)
        {
            BinaryReader br = new BinaryReader(fs);
            if (null != br)
            {
                // The version is read to move past it; its value is not compared.
                int nVersion = 0;
                nVersion = br.ReadInt32();

                // This is the record count written by SaveTemplate. Each record is then read by
                // Store_BaseData.LoadData, which must consume exactly what SaveData wrote, or
                // every later record shifts.
                int nListCount = br.ReadInt32();
                for (int index = 0; index < nListCount; ++index)
                {
                    Store_BaseData baseData = new Store_BaseData();
                    baseData.LoadData( br );

                    // Unlike the database path, a repeated base TID is skipped before either
                    // container is touched, so it appears in neither.
                    if (m_TemplateContainerOfBaseTID.ContainsKey(baseData.int_StoreBaseTID) == false)
                    {
                        m_TemplateContainerOfBaseTID.Add(baseData.int_StoreBaseTID, baseData);

                        Dictionary<int, List<Store_BaseData>>   storeTapDic = null;
                        if (!m_TemplateContainer.ContainsKey(baseData.int_StoreTID))
                        {
                            storeTapDic = new Dictionary<int, List<Store_BaseData>>();
                            m_TemplateContainer.Add(baseData.int_StoreTID, storeTapDic);
                        }

                        storeTapDic = m_TemplateContainer[baseData.int_StoreTID];
                        if (storeTapDic.ContainsKey(baseData.int_SlotTID) == true)
                        {
                            m_TemplateContainer[baseData.int_StoreTID][baseData.int_SlotTID].Add(baseData);
                        }
                        else
                        {
                            List<Store_BaseData> listData = new List<Store_BaseData>();
                            listData.Add(baseData);
                            m_TemplateContainer[baseData.int_StoreTID].Add(baseData.int_SlotTID, listData);
                        }
                    }
                    else
                    {
                        Debug.LogError("Find Overlap Key" + baseData.int_StoreBaseTID.ToString());
                        baseData = null;
                    }
                }
                br.Close();
            }

            fs.Close();
        }

        return true;
    }

    /// <summary>
    /// Writes an int32 version of 100000, an int32 row count, then each indexed row through
    /// SaveData in the index's enumeration order. FileMode.Create replaces any existing file.
    /// </summary>
    public void SaveTemplate(String FileName)
    {
        FileStream fs = File.Open(FileName, FileMode.Create);
        if (null != fs)
        {
            BinaryWriter br = new BinaryWriter(fs);
            if (null != br)
            {
                int Version = 100000;
                br.Write(Version);

                int nListCount = m_TemplateContainerOfBaseTID.Count;
                br.Write(nListCount);
                foreach (KeyValuePair< int, Store_BaseData> baseData in m_TemplateContainerOfBaseTID )                
                {
                    Store_BaseData data = baseData.Value;
                    data.SaveData(br);
                }
                br.Close();
            }
            fs.Close();
        }
    }

    //Store 전체로드 (Store_Base)>}
}
