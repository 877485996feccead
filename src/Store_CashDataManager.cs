/*
 * Loads the Store_Cash shop table and groups its rows by store TID for lookup.
 * LoadTemplateFullLoad reads every row from the exported SQLite database through
 * TemplateDataManager and writes a binary .gd cache, while LoadTemplate rebuilds the same grouping
 * from that cache. There is no per-row index, so every row is kept, repeats included. The
 * component is reached through the instance singleton.
 */
using UnityEngine;
using System.Collections.Generic;

using System;
using System.IO;
using System.Data;

public class Store_CashDataManager : MonoBehaviour
{
    /// <summary>
    /// Within this class it only gates the log line written on quit.
    /// </summary>
    public bool  m_DebugMessage = false;
    /// <summary>
    /// Column names of Store_Cash. Each name is used as the SQL column, and each value, counting
    /// from zero in declaration order, is the index handed to Store_CashData.SetDBData, so order
    /// and spelling must match the table.
    /// </summary>
    public enum eDBFIELD
    {
        int_StoreTid = 0,                //상점TID
        int_StoreTapID,               //상점탭
        text_StoreTapName,
        int_ItemTID,		        			//아이템TID
        int_UseClassID,            	//사용가능 신분
        int_UseJopID,	      		//사용가능 직업
        int_ShowReachStageLv,     	    	    //진입스테이지
        int_ShowAccountLv,                 //진입레벨
        int_SellStack,                     //판매누적수(이벤트용)
        int_PriceRealMoney,              	//가격 (wp) 
        int_PriceGem,                  	//가격 (ap) 
        text_StartSellingDay,             	//판매시작일  
        text_EndSellingDay,                //판매끝일 
        text_StartSellingTime,            	//판매 시작시각 
        text_EndSellingTime,            	 //판매 끝시각 
        int_SalePriceRealMoney,		    		//할인가격(wp)
        int_SalePriceGem,			    		//할인가격(ap)
        text_SaleStartSellingDay,     		//할인판매시작일 
        text_SaleEndSellingDay,          	//할인판매끝일 
        text_SaleStartSellingTime,      	    //할인판매 시작시각 
        text_SaleEndSellingTime,         	//할인판매 끝시각 
        int_SundaySell,						 //일요일판매여부
        int_MondaySell,							//월요일판매여부
        int_TuesdaySell,						//화요일판매여부
        int_WednesdaySell,						//수요일판매여부
        int_ThursdaySell,						//목요일판매여부
        int_FridaySell,							//금이일판매여부
        int_SaturdaySell,						//토요일판매여부
        text_PatchDay,
    };

    // Singleton
    //----------------------------------------------------------------------
    static Store_CashDataManager		s_instance = null;
    /// <summary>
    /// Returns the cached component, else the first one found in the scene, else a new GameObject
    /// carrying this component after an error is logged.
    /// </summary>
    public static Store_CashDataManager instance
    {
        get
        {
            if (null == s_instance)
            {
                s_instance = FindObjectOfType(typeof(Store_CashDataManager)) as Store_CashDataManager;
                if (null == s_instance)
                {
                    Debug.LogError("Store_CashDataManager");
                    GameObject obj = new GameObject("Store_CashDataManager");
                    s_instance = obj.AddComponent(typeof(Store_CashDataManager)) as Store_CashDataManager;
                }
            }

            return s_instance;
        }
    }

    /// <summary>
    /// Only the first component to register becomes the singleton; later ones are left in place but
    /// are not reached through instance.
    /// </summary>
    private void Awake()
    {
        if ( null == s_instance )
        {
            s_instance = this;
        }
    }

    /// <summary>
    /// Needs TemplateDataManager and its SQLite handler. It sets the Design directory, opens
    /// Store_Cash and returns true once both calls are made.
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
        TemplateDataManager.instance.SQLITEHANDLER.OpenDB("Store_Cash", false);

        return true;
    }

    /// <summary>
    /// Closes through the same shared handler used by OpenDB.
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
    /// Empties every store list, then sets the container to null. Lists held by callers become
    /// empty, and nothing may be loaded or looked up on this component after quit.
    /// </summary>
    void OnApplicationQuit()
    {
        if (m_DebugMessage == true)
        {
            Util.DebugLog("[OnApplicationQuit] Store_CashDataManager");
        }
        s_instance = null;

        List<Store_CashData>        cashContainer = null;
        foreach (KeyValuePair<int, List<Store_CashData>> Container in m_TemplateContainer)
        {
            cashContainer = Container.Value;
            cashContainer.Clear();
            cashContainer = null;
        }
        m_TemplateContainer.Clear();
        m_TemplateContainer = null;
    }

    // Use this for initialization
    void Start() 
    {

    }

    //{<Store 전체로드 (Store_Cash)
    private Dictionary<int,  List<Store_CashData>> m_TemplateContainer = new Dictionary<int, List<Store_CashData>>();

    /// <summary>
    /// Returns the live map from store TID to its rows, not a copy.
    /// </summary>
    public Dictionary<int, List<Store_CashData>> GetTemplateContainer()
    {

        return m_TemplateContainer;
    }

    /// <summary>
    /// Returns the stored list for a store TID in load order, or null when the store has no rows.
    /// It is the same list object the cache is written from.
    /// </summary>
    public List<Store_CashData> GetTemplateListOfTID( int nTID )
    {
        if (m_TemplateContainer.ContainsKey(nTID))
        {
            return m_TemplateContainer[nTID];
        }

        return null;
    }

    /// <summary>
    /// Reads all Store_Cash rows and writes Store_Cash.gd under a dated CustomAssetBundle folder.
    /// Returns false when the .db file is missing, OpenDB fails or the reader is null or has no
    /// fields.
    /// </summary>
    public bool LoadTemplateFullLoad()
    {
        // Only the export file's existence is checked here; the read goes through OpenDB's
        // handler.
        String strFullPath = (Application.persistentDataPath + "/Export/Store_Cash");
        strFullPath += ".db";

        if (File.Exists(strFullPath) == false)
        {
            return false;
        }

        string columnName = string.Empty;
        List<int> temp = new List<int>();

        // Each block adds one column to the SELECT list and its enum index to temp at the same
        // position, keeping the two aligned. All 29 enum members are selected.
        columnName = " " + eDBFIELD.int_StoreTid.ToString() + " ";
        temp.Add((int)eDBFIELD.int_StoreTid);

        columnName = columnName + ", " + eDBFIELD.int_StoreTapID.ToString() + " ";           //상점탭
        temp.Add((int)eDBFIELD.int_StoreTapID);

        columnName = columnName + ", " + eDBFIELD.text_StoreTapName.ToString() + " ";           //상점탭
        temp.Add((int)eDBFIELD.text_StoreTapName);

        columnName = columnName + ", " + eDBFIELD.int_ItemTID.ToString() + " ";          			//아이템TID  
        temp.Add((int)eDBFIELD.int_ItemTID);

        columnName = columnName + ", " + eDBFIELD.int_UseClassID.ToString() + " ";          	//사용가능  
        temp.Add((int)eDBFIELD.int_UseClassID);

        columnName = columnName + ", " + eDBFIELD.int_UseJopID.ToString() + " ";          		//사용가능  
        temp.Add((int)eDBFIELD.int_UseJopID);

        columnName = columnName + ", " + eDBFIELD.int_ShowReachStageLv.ToString() + " ";       	 	//진입스테이지
        temp.Add((int)eDBFIELD.int_ShowReachStageLv);

        columnName = columnName + ", " + eDBFIELD.int_ShowAccountLv.ToString() + " ";          			//진입레벨  
        temp.Add((int)eDBFIELD.int_ShowAccountLv);

        columnName = columnName + ", " + eDBFIELD.int_SellStack.ToString() + " ";          		//판매누적수(이벤 
        temp.Add((int)eDBFIELD.int_SellStack);

        columnName = columnName + ", " + eDBFIELD.int_PriceRealMoney.ToString() + " ";          		//가격(wp) 
        temp.Add((int)eDBFIELD.int_PriceRealMoney);

        columnName = columnName + ", " + eDBFIELD.int_PriceGem.ToString() + " ";          		//가격(ap) 
        temp.Add((int)eDBFIELD.int_PriceGem);

        columnName = columnName + ", " + eDBFIELD.text_StartSellingDay.ToString() + " ";       	 	//판매시작일 
        temp.Add((int)eDBFIELD.text_StartSellingDay);

        columnName = columnName + ", " + eDBFIELD.text_EndSellingDay.ToString() + " ";       	 	//판매끝일 
        temp.Add((int)eDBFIELD.text_EndSellingDay);

        columnName = columnName + ", " + eDBFIELD.text_StartSellingTime.ToString() + " ";       	 //판매 시작시각 
        temp.Add((int)eDBFIELD.text_StartSellingTime);

        columnName = columnName + ", " + eDBFIELD.text_EndSellingTime.ToString() + " ";       	 	//판매 끝시각 
        temp.Add((int)eDBFIELD.text_EndSellingTime);

        columnName = columnName + ", " + eDBFIELD.int_SalePriceRealMoney.ToString() + " ";       	 	//할인가격(wp) 
        temp.Add((int)eDBFIELD.int_SalePriceRealMoney);

        columnName = columnName + ", " + eDBFIELD.int_SalePriceGem.ToString() + " ";       	 		//할인가격(ap) 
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

        if (OpenDB() == true)
        {
            IDataReader dataReader = TemplateDataManager.instance.ReadFullSelectTableToDataReader("Store_Cash", columnName);
            // A null reader, or one without fields, closes the database and returns false before
            // the container is cleared, so previously loaded rows stay.
            if (null == dataReader || dataReader.FieldCount <= 0)
            {
                CloseDB();
                return false;
            }

            Store_CashData cashData = null;
            m_TemplateContainer.Clear();
            while (dataReader.Read())
            {
                cashData = new Store_CashData();
                cashData.SetDBData(dataReader, temp);
                // Rows are appended per store TID in table order. No key is checked for
                // uniqueness, so repeated rows are all kept.
                if (m_TemplateContainer.ContainsKey(cashData.int_StoreTid))
                {
                    m_TemplateContainer[cashData.int_StoreTid].Add(cashData);
                }
                else
                {
                    List<Store_CashData>    cashContainer = new List<Store_CashData>();
                    cashContainer.Add(cashData);
                    m_TemplateContainer.Add(cashData.int_StoreTid, cashContainer);
                }
            }

            CloseDB();
        }
        else
        {
            return false;
        }

        // The cache path is Application.dataPath/CustomAssetBundle plus Util.GetCurrentDate,
        // joined with Store_Cash.gd through Util.MakeDiectory's result. It is logged through
        // Debug.LogError.
        String Export_Binary_CustomAssetBundle = Application.dataPath + "/CustomAssetBundle/" + Util.GetCurrentDate();

        String Export_Binary_Path = Util.MakeDiectory(Export_Binary_CustomAssetBundle) + "Store_Cash.gd";
        Debug.LogError(Export_Binary_Path);
        SaveTemplate(Export_Binary_Path);

        return true;
    }

    /// <summary>
    /// Reads the nested layout that SaveTemplate writes and returns false only when the file is
    /// missing. Only the outer dictionary is cleared first, so lists handed out earlier keep their
    /// old rows.
    /// </summary>
    public bool LoadTemplate(String FileName)
    {
        if (File.Exists(FileName) == false)
        {
            return false;
        }


        m_TemplateContainer.Clear();

        FileStream fs = File.OpenRead(FileName);
        if (null != fs)
        {
            BinaryReader br = new BinaryReader(fs);
            if (null != br)
            {
                int nVersion = 0;
                // The version is read to move past it; its value is not compared.
                nVersion = br.ReadInt32();

                // The outer count is the number of store groups, and each group starts with its
                // own row count. Records are regrouped by their own int_StoreTid rather than by
                // group position.
                int nListCount_First = br.ReadInt32();
                for (int nListIndex_First = 0; nListIndex_First < nListCount_First; ++nListIndex_First)
                {
                    int nListCount_Second = br.ReadInt32();
                    for (int nListIndex_Second = 0; nListIndex_Second < nListCount_Second; ++nListIndex_Second)
                    {
                        Store_CashData cashData = new Store_CashData();
                        // LoadData must read exactly the bytes SaveData wrote, or every later
                        // record shifts.
                        cashData.LoadData(br);
                        if (m_TemplateContainer.ContainsKey(cashData.int_StoreTid) == true)
                        {
                            m_TemplateContainer[cashData.int_StoreTid].Add(cashData);
                        }
                        else
                        {
                            List<Store_CashData>    cashContainer = new List<Store_CashData>();
                            cashContainer.Add(cashData);
                            m_TemplateContainer.Add(cashData.int_StoreTid, cashContainer);
                        }
                    }
                }
                br.Close();
            }

            fs.Close();
        }

        return true;
    }

    /// <summary>
    /// Layout: an int32 version of 100000, an int32 store count, then for each store an int32 row
    /// count followed by each row's SaveData output. For two stores with 3 and 1 rows this gives
    /// 100000, 2, 3, three rows, 1, one row. FileMode.Create overwrites any existing file.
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

                int nListCount = m_TemplateContainer.Count;
                br.Write(nListCount);
                foreach (KeyValuePair<int, List<Store_CashData>> baseData in m_TemplateContainer)
                {
                    List<Store_CashData>    cashList = baseData.Value;
                    int nCount = cashList.Count;
                    br.Write(nCount);
                    foreach( Store_CashData data in cashList)
                    {
                        Store_CashData cashDang = data;
                        cashDang.SaveData(br);
                    }
                }
                br.Close();
            }
            fs.Close();
        }
    }

    //Store 전체로드 (Store_Cash)>}
}
