/*
 * Loads the Store_AosCash shop catalogue into memory and answers lookups on it for a Unity scene.
 * Rows come either from an exported SQLite .db, read through TemplateDataManager's handler, or
 * from a binary .gd file read back by LoadTemplate. Loading from the .db also writes such a .gd
 * copy. Both paths fill the same two maps: one nests rows by store TID and then by slot TID, and
 * the other holds one row per StoreBaseTID. GetSlotLinkList filters a slot's rows for the selected
 * character and for the current local date, weekday and time, using IsSellingItem. A loader has to
 * run before any lookup, since the maps start empty and lookups can only report a missing key as
 * -1 or null.
 */
using UnityEngine;
using System;
using System.IO;
using System.Collections.Generic;
using System.Data;

public class Store_AosCashDataManager : MonoBehaviour
{
	/// <summary>
	/// Each name is both a column in the Store_AosCash table and, through ToString, the text placed
	/// in the SELECT list. The integer value of each member is what LoadTemplateFullLoad hands to
	/// SetDBData. Reordering or inserting members changes those integers.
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
	}

	/// <summary>
	/// Only gates the log line written in OnApplicationQuit.
	/// </summary>
	public bool m_DebugMessage = false;

	/// <summary>
	/// The outer key is int_StoreTID and the inner key is int_SlotTID. Each list holds rows in the
	/// order they were read. Every list is created holding one row, so a key that is present never
	/// maps to an empty list after loading.
	/// </summary>
	private Dictionary<int, Dictionary<int, List<Store_AosCashData>>> 	m_TemplateContainer = new Dictionary<int, Dictionary<int, List<Store_AosCashData>>>();		//SlotTID TID별 템플릿
	/// <summary>
	/// Holds one row per int_StoreBaseTID. Both loaders keep the first row read for a key and log
	/// later duplicates. SaveTemplate writes only this map.
	/// </summary>
	private Dictionary<int, Store_AosCashData> 		m_TemplateContainerOfBaseTID = new Dictionary<int, Store_AosCashData>();

	//-----------------------------------------------
	public static Store_AosCashDataManager instance
	{
		// A lazy singleton. It first adopts a component already in the scene; failing that, it
		// logs an error and builds a new GameObject carrying a fresh component. That fresh
		// component has empty maps until a loader runs.
		get 
		{
			if( null == s_instance )
			{
				s_instance = FindObjectOfType(typeof(Store_AosCashDataManager)) as Store_AosCashDataManager;
				if( null == s_instance )
				{
					Debug.LogError("Store_AosCashDataManager");
					GameObject obj = new GameObject();
					obj.name = "Store_AosCashDataManager";
					s_instance = obj.AddComponent(typeof(Store_AosCashDataManager)) as Store_AosCashDataManager;
				}
			}
			return s_instance;
		}
	}

	private static Store_AosCashDataManager s_instance = null;
	
	void Awake()
	{
		// Keeps whichever instance was registered first, whether through the getter or an earlier
		// Awake, so a second component in the scene does not replace it.
		if( null == s_instance )
		{
			s_instance = this;
		}
	}

	/// <summary>
	/// Returns true once TemplateDataManager and its SQLITEHANDLER both exist. The directory is set
	/// to "Design" before the database is opened, and that order is kept here. LoadTemplateFullLoad
	/// pairs each successful call with CloseDB.
	/// </summary>
	public bool OpenDB()
	{
		if(TemplateDataManager.instance == null)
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
		TemplateDataManager.instance.SQLITEHANDLER.OpenDB("Store_AosCash", false); 

		return true;
	}
	
	public void CloseDB()
	{ 
		// Only the manager is checked for null here. The handler is assumed to exist, as it did
		// when OpenDB succeeded.
		if(TemplateDataManager.instance == null) return;
		TemplateDataManager.instance.SQLITEHANDLER.CloseDB();
	}

	void OnApplicationQuit()
	{
		if( m_DebugMessage )
		{
			Util.DebugLog("[OnApplicationQuit] Store_AosCashDataManager");
		}

		// Clearing the static lets the instance getter search for or create a manager again. The
		// maps are emptied and released with it.
		s_instance = null;

		m_TemplateContainer.Clear();
		m_TemplateContainer = null;

		m_TemplateContainerOfBaseTID.Clear();
		m_TemplateContainerOfBaseTID = null;

	}
	
	// Use this for initialization
	void Start () {
				
	}

	/// <summary>
	/// Returns the live nested map itself, so a change made by a caller alters what every other
	/// lookup sees.
	/// </summary>
	public Dictionary<int, Dictionary<int, List<Store_AosCashData>>> GetTemplateContainer()
	{
		return m_TemplateContainer;
	}

	/// <summary>
	/// Returns -1 when either the store TID or the slot is absent, which a caller can tell apart
	/// from a real count. Any slot present after loading has a count of at least 1.
	/// </summary>
	public int GetLinkListCount(int nTID , int nSlotNum)
	{
		if( !m_TemplateContainer.ContainsKey(nTID) )
			return -1;

		if(!m_TemplateContainer[nTID].ContainsKey(nSlotNum))
			return -1;

		return m_TemplateContainer[nTID][nSlotNum].Count;
	}

	/// <summary>
	/// Returns null when the store or slot is missing. Otherwise it returns a new list, possibly
	/// empty, holding only the rows the current character may see that are on sale now. It reads
	/// RegistrationCharacterManager's selected character, so that character must be set before this
	/// is called.
	/// </summary>
	public List<Store_AosCashData> GetSlotLinkList(int nTID , STORE_SLOT_TYPE eSlotType)
	{
		if( !m_TemplateContainer.ContainsKey(nTID) )
			return null;

		if(!m_TemplateContainer[nTID].ContainsKey((int)eSlotType))
			return null;

		//시간으로 현재 팔고 있는 것인지 체크

		int nNowDay = int.Parse(DateTime.Now.ToString("yyyyMMdd"));
		// DayOfWeek.ToString yields the English enum names "Monday" through "Sunday", which are
		// the strings IsSellingItem compares against.
		string DayOfWeek = DateTime.Now.DayOfWeek.ToString();
		int nNowTime = int.Parse(DateTime.Now.ToString("HHmmss"));

		List<Store_AosCashData> temlist = new List<Store_AosCashData>();

		foreach(Store_AosCashData data in m_TemplateContainer[nTID][(int)eSlotType])
		{
			// A job or class ID of 0 puts no restriction on the row. Any other value must equal
			// the character's ID exactly.
			if( data.int_UseJopId != 0 && RegistrationCharacterManager.instance.m_CurSelectCharData.GetJobID() != data.int_UseJopId) // 해당 직업만 사용 가능
				continue;

			if( data.int_UseClassId != 0 && RegistrationCharacterManager.instance.m_CurSelectCharData.GetClassID() != data.int_UseClassId ) // 해당 클래스만 사용 가능
				continue;

			// A row is shown once the character's level reaches int_ShowAccountLv. For example, a
			// row at 10 is hidden at level 9 and shown at level 10.
			if(RegistrationCharacterManager.instance.m_CurSelectCharData.level < data.int_ShowAccountLv )
				continue;

			if(!IsSellingItem(data, nNowDay, DayOfWeek,nNowTime))
				continue;

			temlist.Add(data);
		}
	
		
		return temlist;
	}

	/// <summary>
	/// Unlike GetSlotLinkList, this applies no character or time filter. It returns the stored list
	/// itself rather than a copy, and null when either key is missing.
	/// </summary>
	public List<Store_AosCashData> GetGachaTypeList (int nTID , int nSlotNum)
	{
		if( m_TemplateContainer.ContainsKey(nTID) && m_TemplateContainer[nTID].ContainsKey(nSlotNum) )
			return m_TemplateContainer[nTID][nSlotNum];

		return null;
	}
	/// <summary>
	/// The checks run in this order: start date, end date, weekday flag, start time, end time. The
	/// first failing check returns false. Each "none" test is an exact, case-sensitive match, and
	/// any other text must parse as an integer once its separators are removed.
	/// </summary>
	public bool IsSellingItem(Store_AosCashData data, int NowDay , string DayOfWeek , int NowTime )
	{
		//		판매 시작 일자      --- "none" 이면 무시
		//		판매 종료 일자      --- "none" 이면 무시
		//		요일별 판매 가능 여부  --- 판매 요일을 조정하고 싶으면 체크를 없애면 된다. 
		//		판매 시작 시간      --- "none" 이면 무시
		//		판매 종료 시간      --- "none" 이면 무시

		//날짜만 세팅되어 있을 경우에는 오직 날짜만 체크.
		//판매시간이 세팅 되어 있지 않으면 24시간 내내 판매 하는 것으로 설정.
		if(!data.text_StartSellingDay.Equals("none"))
		{
			// The start date comes from text_StartSellingDay, and the end date below comes
			// from text_EndSellingDay. "2024-05-01" becomes 20240501, which compares in order with
			// the yyyyMMdd value built from DateTime.Now. A value that is neither "none" nor all
			// digits after the dashes makes int.Parse throw, and GetSlotLinkList fails with it.
			int dayStart = int.Parse(data.text_StartSellingDay.Replace("-", string.Empty));
			// The start date itself counts as a selling day, since only a day earlier than it is
			// rejected.
			if( NowDay < dayStart ) return false; //판매 시작일 보다 이전이면 판매하지 않는 것.
		}

		if(!data.text_EndSellingDay.Equals("none"))
		{
			int dayEnd = int.Parse(data.text_EndSellingDay.Replace("-", string.Empty));
			if( NowDay > dayEnd ) return false; //판매 종료일 보다 이후면 판매하지 않는 것.
		}

		//요일은 시작 끝이 없이 쓰는 곳이 많다.
		if(DayOfWeek.Equals("Monday"))
		{
			// A weekday flag of 0 or below removes the row on that day, even inside its date
			// range. For example, a row with int_MondaySell 0 is never listed on a Monday.
			if( data.int_MondaySell <= 0) return false;
		}
		if(DayOfWeek.Equals("Tuesday"))
		{
			if( data.int_TuesdaySell <= 0) return false;
		}
		if(DayOfWeek.Equals("Wednesday"))
		{
			if( data.int_WednesdaySell <= 0) return false;
		}
		if(DayOfWeek.Equals("Thursday"))
		{
			if( data.int_ThursdaySell <= 0) return false;
		}
		if(DayOfWeek.Equals("Friday"))
		{
			if( data.int_FridaySell <= 0) return false;
		}
		if(DayOfWeek.Equals("Saturday"))
		{
			if( data.int_SaturdaySell <= 0) return false;
		}
		if(DayOfWeek.Equals("Sunday"))
		{
			if( data.int_SundaySell <= 0) return false;
		}

		//여기에 들어 올 수 있으려면은 이미 날짜 조건과 요일이 들어 왔음. 
		//한번에 시간 비교

		if(!data.text_StartSellingTime.Equals("none"))
		{
			int timeStart = int.Parse(data.text_StartSellingTime.Replace(":", string.Empty));
			// Times become HHmmss integers once colons are stripped, so "09:30:00" gives 93000,
			// and NowTime from DateTime.Now uses the same layout. With both start and end set,
			// this check and the next one list the row only from the start time through the end
			// time, both inclusive.
			if( NowTime < timeStart ) return false;	//시작하는 시간 보다 이전이면 return false!!
		}

		if(!data.text_EndSellingTime.Equals("none"))
		{
			int timeEnd = int.Parse(data.text_EndSellingTime.Replace(":", string.Empty));
			// The two time checks compare within a single day. A window such as 22:00:00 to
			// 02:00:00 gives 220000 and 20000, and no NowTime is both at least 220000 and at most
			// 20000, so such a row is never listed.
			if( NowTime > timeEnd ) return false;	//종료 시간이 지났으면 판매하지 않는다.!!
		}

		return true;
	}

	/// <summary>
	/// Returns null for an unknown StoreBaseTID. For a duplicated ID it returns the first row
	/// loaded.
	/// </summary>
	public Store_AosCashData GetTemplateData(int nStoreBaseTID)
	{
		if(m_TemplateContainerOfBaseTID.ContainsKey(nStoreBaseTID))
			return m_TemplateContainerOfBaseTID[nStoreBaseTID];
		return null;
	}

	/// <summary>
	/// Builds the catalogue from the exported .db file and then writes a .gd copy into a
	/// dated folder under Application.dataPath.
	/// </summary>
	public bool	LoadTemplateFullLoad()
	{
		string SRC_FILENAME = Application.persistentDataPath + "/Export/Store_AosCash";
		SRC_FILENAME = SRC_FILENAME + ".db";

		// Returns false without touching the maps when the exported file is absent, so whatever
		// data was loaded before stays in place.
		if(!File.Exists(SRC_FILENAME)) return false;

		//쿼리문 만들기
		string strQuery = string.Empty;
		// Collects the enum values in the same order as the column names appended to strQuery, so
		// SetDBData can pair each reader column with its field. Each name added to the query needs
		// its own matching Add at the same position.
		List<int> list = new List<int>();	
		
		strQuery = " "+eDBFIELD.int_StoreBaseTID.ToString()+" "; 
		list.Add((int)Store_AosCashDataManager.eDBFIELD.int_StoreBaseTID); 
		strQuery += ", "+eDBFIELD.int_StoreTID.ToString()+" "; 
		list.Add((int)Store_AosCashDataManager.eDBFIELD.int_StoreTID); 
		strQuery += ", "+eDBFIELD.int_StoreTapID.ToString()+" "; 
		list.Add((int)Store_AosCashDataManager.eDBFIELD.int_StoreTapID); 
		strQuery += ", "+eDBFIELD.text_StoreTapName.ToString()+" "; 
		list.Add((int)Store_AosCashDataManager.eDBFIELD.text_StoreTapName); 
		strQuery += ", "+eDBFIELD.int_SlotTID.ToString()+" "; 
		list.Add((int)Store_AosCashDataManager.eDBFIELD.int_SlotTID); 
		strQuery += ", "+eDBFIELD.text_SlotName.ToString()+" "; 
		list.Add((int)Store_AosCashDataManager.eDBFIELD.text_SlotName); 
		strQuery += ", "+eDBFIELD.int_ItemTId.ToString()+" "; 
		list.Add((int)Store_AosCashDataManager.eDBFIELD.int_ItemTId); 
		strQuery += ", "+eDBFIELD.int_RewardGroupTID.ToString()+" "; 
		list.Add((int)Store_AosCashDataManager.eDBFIELD.int_RewardGroupTID); 
		strQuery += ", "+eDBFIELD.text_Description.ToString()+" "; 
		list.Add((int)Store_AosCashDataManager.eDBFIELD.text_Description); 
		strQuery += ", "+eDBFIELD.int_UseClassId.ToString()+" "; 
		list.Add((int)Store_AosCashDataManager.eDBFIELD.int_UseClassId); 
		strQuery += ", "+eDBFIELD.int_UseJopId.ToString()+" "; 
		list.Add((int)Store_AosCashDataManager.eDBFIELD.int_UseJopId); 
		strQuery += ", "+eDBFIELD.int_ItemType.ToString()+" "; 
		list.Add((int)Store_AosCashDataManager.eDBFIELD.int_ItemType); 
		strQuery += ", "+eDBFIELD.int_ShowReachStageLv.ToString()+" "; 
		list.Add((int)Store_AosCashDataManager.eDBFIELD.int_ShowReachStageLv); 
		strQuery += ", "+eDBFIELD.int_ShowAccountLv.ToString()+" "; 
		list.Add((int)Store_AosCashDataManager.eDBFIELD.int_ShowAccountLv); 
		strQuery += ", "+eDBFIELD.int_SellStack.ToString()+" "; 
		list.Add((int)Store_AosCashDataManager.eDBFIELD.int_SellStack); 
		strQuery += ", "+eDBFIELD.int_PriceGold.ToString()+" "; 
		list.Add((int)Store_AosCashDataManager.eDBFIELD.int_PriceGold); 
		strQuery += ", "+eDBFIELD.int_PriceGem.ToString()+" "; 
		list.Add((int)Store_AosCashDataManager.eDBFIELD.int_PriceGem); 
		strQuery += ", "+eDBFIELD.int_RealMoney.ToString()+" "; 
		list.Add((int)Store_AosCashDataManager.eDBFIELD.int_RealMoney); 
		strQuery += ", "+eDBFIELD.int_IOSRealMoney.ToString()+" "; 
		list.Add((int)Store_AosCashDataManager.eDBFIELD.int_IOSRealMoney); 
		strQuery += ", "+eDBFIELD.int_FriendPoint.ToString()+" "; 
		list.Add((int)Store_AosCashDataManager.eDBFIELD.int_FriendPoint); 
		strQuery += ", "+eDBFIELD.text_StartSellingDay.ToString()+" "; 
		list.Add((int)Store_AosCashDataManager.eDBFIELD.text_StartSellingDay); 
		strQuery += ", "+eDBFIELD.text_EndSellingDay.ToString()+" "; 
		list.Add((int)Store_AosCashDataManager.eDBFIELD.text_EndSellingDay); 
		strQuery += ", "+eDBFIELD.text_StartSellingTime.ToString()+" "; 
		list.Add((int)Store_AosCashDataManager.eDBFIELD.text_StartSellingTime); 
		strQuery += ", "+eDBFIELD.text_EndSellingTime.ToString()+" "; 
		list.Add((int)Store_AosCashDataManager.eDBFIELD.text_EndSellingTime); 
		strQuery += ", "+eDBFIELD.int_SalePriceGold.ToString()+" "; 
		list.Add((int)Store_AosCashDataManager.eDBFIELD.int_SalePriceGold); 
		strQuery += ", "+eDBFIELD.int_SalePriceGem.ToString()+" "; 
		list.Add((int)Store_AosCashDataManager.eDBFIELD.int_SalePriceGem); 
		strQuery += ", "+eDBFIELD.text_SaleStartSellingDay.ToString()+" "; 
		list.Add((int)Store_AosCashDataManager.eDBFIELD.text_SaleStartSellingDay); 
		strQuery += ", "+eDBFIELD.text_SaleEndSellingDay.ToString()+" "; 
		list.Add((int)Store_AosCashDataManager.eDBFIELD.text_SaleEndSellingDay); 
		strQuery += ", "+eDBFIELD.text_SaleStartSellingTime.ToString()+" "; 
		list.Add((int)Store_AosCashDataManager.eDBFIELD.text_SaleStartSellingTime); 
		strQuery += ", "+eDBFIELD.text_SaleEndSellingTime.ToString()+" "; 
		list.Add((int)Store_AosCashDataManager.eDBFIELD.text_SaleEndSellingTime); 
		strQuery += ", "+eDBFIELD.int_SundaySell.ToString()+" "; 
		list.Add((int)Store_AosCashDataManager.eDBFIELD.int_SundaySell); 
		strQuery += ", "+eDBFIELD.int_MondaySell.ToString()+" "; 
		list.Add((int)Store_AosCashDataManager.eDBFIELD.int_MondaySell); 
		strQuery += ", "+eDBFIELD.int_TuesdaySell.ToString()+" "; 
		list.Add((int)Store_AosCashDataManager.eDBFIELD.int_TuesdaySell); 
		strQuery += ", "+eDBFIELD.int_WednesdaySell.ToString()+" "; 
		list.Add((int)Store_AosCashDataManager.eDBFIELD.int_WednesdaySell); 
		strQuery += ", "+eDBFIELD.int_ThursdaySell.ToString()+" "; 
		list.Add((int)Store_AosCashDataManager.eDBFIELD.int_ThursdaySell); 
		strQuery += ", "+eDBFIELD.int_FridaySell.ToString()+" "; 
		list.Add((int)Store_AosCashDataManager.eDBFIELD.int_FridaySell); 
		strQuery += ", "+eDBFIELD.int_SaturdaySell.ToString()+" "; 
		list.Add((int)Store_AosCashDataManager.eDBFIELD.int_SaturdaySell); 
		strQuery += ", "+eDBFIELD.text_PatchDay.ToString()+" "; 
		list.Add((int)Store_AosCashDataManager.eDBFIELD.text_PatchDay); 
		strQuery += ", "+eDBFIELD.text_IconAtlasesBaseName.ToString()+" "; 
		list.Add((int)Store_AosCashDataManager.eDBFIELD.text_IconAtlasesBaseName); 
		strQuery += ", "+eDBFIELD.text_IconAtlasesName.ToString()+" "; 
		list.Add((int)Store_AosCashDataManager.eDBFIELD.text_IconAtlasesName); 
		strQuery += ", "+eDBFIELD.text_GotyaAD01.ToString()+" "; 
		list.Add((int)Store_AosCashDataManager.eDBFIELD.text_GotyaAD01); 
		strQuery += ", "+eDBFIELD.text_GotyaAD02.ToString()+" "; 
		list.Add((int)Store_AosCashDataManager.eDBFIELD.text_GotyaAD02); 
		strQuery += ", "+eDBFIELD.text_GotyaAD03.ToString()+" "; 
		list.Add((int)Store_AosCashDataManager.eDBFIELD.text_GotyaAD03); 
		strQuery += ", "+eDBFIELD.text_GotyaAD04.ToString()+" "; 
		list.Add((int)Store_AosCashDataManager.eDBFIELD.text_GotyaAD04); 
		strQuery += ", "+eDBFIELD.text_GotyaAD05.ToString()+" "; 
		list.Add((int)Store_AosCashDataManager.eDBFIELD.text_GotyaAD05); 
		strQuery += ", "+eDBFIELD.text_CheckID.ToString()+" "; 
		list.Add((int)Store_AosCashDataManager.eDBFIELD.text_CheckID);

		if(OpenDB())
		{			
			IDataReader reader = TemplateDataManager.instance.ReadFullSelectTableToDataReader("Store_AosCash", strQuery); 
			// A null or column-less reader closes the database and returns false before the maps
			// are cleared, so the previous catalogue survives a failed read.
			if(reader == null || reader.FieldCount <= 0)
			{
				CloseDB();				
				return false;
			}

			Store_AosCashData tempdata = null;
			m_TemplateContainer.Clear();
			m_TemplateContainerOfBaseTID.Clear();

			while (reader.Read())
			{
				tempdata = new Store_AosCashData();
				// Each row is placed in the nested map before the duplicate check below. A row
				// whose StoreBaseTID repeats therefore stays in its slot list but is left out of
				// the BaseTID map, and so out of the .gd file that SaveTemplate writes.
				tempdata.SetDBData(reader,list);
				Dictionary<int, List<Store_AosCashData>> SubMap = null; 
				if(!m_TemplateContainer.ContainsKey(tempdata.int_StoreTID))
				{
					SubMap = new Dictionary<int, List<Store_AosCashData>>(); 
					m_TemplateContainer.Add(tempdata.int_StoreTID, SubMap); 
				}
				
				SubMap = m_TemplateContainer[tempdata.int_StoreTID];
				
				if(SubMap.ContainsKey(tempdata.int_SlotTID))
				{
					m_TemplateContainer[tempdata.int_StoreTID][tempdata.int_SlotTID].Add(tempdata);
				}
				else
				{
					List<Store_AosCashData> list2 = new List<Store_AosCashData>();
					list2.Add(tempdata);
					m_TemplateContainer[tempdata.int_StoreTID].Add(tempdata.int_SlotTID, list2); 
				} 

				if(m_TemplateContainerOfBaseTID.ContainsKey(tempdata.int_StoreBaseTID))
				{
					Debug.LogError("Find Overlap Key"+tempdata.int_StoreBaseTID.ToString());
					tempdata = null;
					continue;
				}
				
				m_TemplateContainerOfBaseTID.Add(tempdata.int_StoreBaseTID, tempdata);
				
			}
			
			CloseDB();	
			
		}
		else
		{
			// Returns here when OpenDB fails, before the maps are cleared.
			return false;
		}

		// The .gd copy goes into a folder under Application.dataPath named after
		// Util.GetCurrentDate. The string Util.MakeDiectory returns for that path is placed in
		// front of the file name.
		string strPath = Application.dataPath+"/CustomAssetBundle"+"/"+Util.GetCurrentDate();
		string strFileName = Util.MakeDiectory(strPath)+"Store_AosCash.gd";
		Debug.LogError(strFileName);
		SaveTemplate(strFileName);
		return true;

	}
	/// <summary>
	/// Returns false for a missing file and leaves the maps as they were. Otherwise it replaces the
	/// whole catalogue with the file's rows.
	/// </summary>
	public bool	LoadTemplate(string FileName)
	{
		if(!File.Exists(FileName)) return false;

		foreach(KeyValuePair<int, Dictionary<int, List<Store_AosCashData>>> m in m_TemplateContainer )
		{ 
			Dictionary<int, List<Store_AosCashData>> t = m.Value; 
			
			foreach(KeyValuePair<int, List<Store_AosCashData>> n in t )
			{ 
				// The inner lists are cleared in place, so any list handed out earlier by
				// GetGachaTypeList or GetTemplateContainer is emptied as well.
				n.Value.Clear(); 
			} 
			
			t.Clear(); 
		} 
		
		m_TemplateContainer.Clear();
		m_TemplateContainerOfBaseTID.Clear();
		
		FileStream fs = File.OpenRead(FileName); 
		if(fs != null)
		{
			BinaryReader binary = new BinaryReader(fs);
			if (binary != null) 
			{
				int nVersion = 0;
				// The version number written by SaveTemplate is read only to move past it. Its
				// value is never checked.
				nVersion = binary.ReadInt32(); //version
				
				int cnt = binary.ReadInt32();
				// Reads exactly the record count written by SaveTemplate. Each LoadData call must
				// consume the same bytes that SaveData wrote, or every record after it is misread.
				for(int i=0; i<cnt; ++i)
				{
					Store_AosCashData tempdata = new Store_AosCashData();
					tempdata.LoadData(binary); 
					
					// Unlike the .db path, a duplicate StoreBaseTID here is left out of both maps,
					// not only the BaseTID map.
					if(m_TemplateContainerOfBaseTID.ContainsKey(tempdata.int_StoreBaseTID) == false)
					{
						m_TemplateContainerOfBaseTID.Add(tempdata.int_StoreBaseTID, tempdata);
						
						Dictionary<int, List<Store_AosCashData>> SubMap = null; 
						if(!m_TemplateContainer.ContainsKey(tempdata.int_StoreTID))
						{
							SubMap = new Dictionary<int, List<Store_AosCashData>>(); 
							m_TemplateContainer.Add(tempdata.int_StoreTID, SubMap); 
						}
						
						SubMap = m_TemplateContainer[tempdata.int_StoreTID];
						
						if(SubMap.ContainsKey(tempdata.int_SlotTID))
						{
							m_TemplateContainer[tempdata.int_StoreTID][tempdata.int_SlotTID].Add(tempdata);
						}
						else
						{
							List<Store_AosCashData> list = new List<Store_AosCashData>();
							list.Add(tempdata);
							m_TemplateContainer[tempdata.int_StoreTID].Add(tempdata.int_SlotTID, list); 
						} 
					}
					else
					{
						Debug.LogError("Find Overlap Key"+tempdata.int_StoreBaseTID.ToString());
						tempdata = null;
						continue;
					}
				}
				binary.Close();
			}
			fs.Close();
		}		
		return true;		
	}
	
	/// <summary>
	/// FileMode.Create replaces any existing file. The layout is an int32 version of 100000, an
	/// int32 count, then one SaveData record per entry of the BaseTID map. LoadTemplate reads the
	/// file back in that same order.
	/// </summary>
	public void SaveTemplate(string FileName)
	{
		FileStream file = File.Open(FileName , FileMode.Create);
		if(file != null)
		{
			BinaryWriter	writer = new BinaryWriter(file); 
			if(writer != null)
			{
				int nVersion = 100000;
				writer.Write(nVersion);

				// The count is taken from the same dictionary the loop enumerates, so it always
				// equals the number of records written.
				int cnt = m_TemplateContainerOfBaseTID.Count;
				writer.Write(cnt);
				
				foreach (KeyValuePair<int, Store_AosCashData> tData in m_TemplateContainerOfBaseTID) 
				{
					Store_AosCashData data = tData.Value; 
					data.SaveData(writer); 
				}
				
				writer.Close();
			}
			
			file.Close(); 
		}
	}

}
