/*
 * Loads reward rows keyed by int_RewardTID into one in-memory dictionary and answers lookups from
 * it. The rows come either from the Reward_Item SQLite table, through the handler shared by
 * TemplateDataManager, or from a binary .gd file. LoadTemplateFullLoad reads every database row
 * into the dictionary and then writes the whole dictionary out with SaveTemplate; LoadTemplate
 * empties the dictionary and refills it from such a file. GetItemTemplateList and GetItemGrade
 * turn one stored row into item templates from ItemTemplateManager, or into a grade. A lazily
 * resolved static instance gives the rest of the program access to the single manager.
 */
using UnityEngine;
using System;
using System.Collections.Generic;		// for <,>
using System.Data;						// for IDataReader
using System.IO;

public class Reward_ItemDataManager : MonoBehaviour
{
	/// <summary>
	/// When true, OnApplicationQuit writes a debug log line; no other code here reads it.
	/// </summary>
	public bool m_DebugMessage = false;
	
	/// <summary>
	/// Each value equals the column's position in the select list built by LoadTemplateFullLoad:
	/// six header columns (0 to 5), then thirty item ID and probability pairs, so slot n sits at
	/// 4+2n and 5+2n, for example slot 03 at 10 and 11. The builder appends names one by one, so a
	/// new member is not read until it is appended there too.
	/// </summary>
	public enum eDBFIELD
	{		
		int_RewardTID=0,
		text_RewardGroupName=1,
		int_NormalProbability=2,
		int_EliteProbability=3,
		int_RareProbability=4,
		int_DefaultRewardItem=5,
		int_ItemTID01=6,
		int_ItemRewardProbability01=7,
		int_ItemTID02=8,
		int_ItemRewardProbability02=9,
		int_ItemTID03=10,
		int_ItemRewardProbability03=11,
		int_ItemTID04=12,
		int_ItemRewardProbability04=13,
		int_ItemTID05=14,
		int_ItemRewardProbability05=15,
		int_ItemTID06=16,
		int_ItemRewardProbability06=17,
		int_ItemTID07=18,
		int_ItemRewardProbability07=19,
		int_ItemTID08=20,
		int_ItemRewardProbability08=21,
		int_ItemTID09=22,
		int_ItemRewardProbability09=23,
		int_ItemTID10=24,
		int_ItemRewardProbability10=25,
		int_ItemTID11=26,
		int_ItemRewardProbability11=27,
		int_ItemTID12=28,
		int_ItemRewardProbability12=29,
		int_ItemTID13=30,
		int_ItemRewardProbability13=31,
		int_ItemTID14=32,
		int_ItemRewardProbability14=33,
		int_ItemTID15=34,
		int_ItemRewardProbability15=35,
		int_ItemTID16=36,
		int_ItemRewardProbability16=37,
		int_ItemTID17=38,
		int_ItemRewardProbability17=39,
		int_ItemTID18=40,
		int_ItemRewardProbability18=41,
		int_ItemTID19=42,
		int_ItemRewardProbability19=43,
		int_ItemTID20=44,
		int_ItemRewardProbability20=45,
		int_ItemTID21=46,
		int_ItemRewardProbability21=47,
		int_ItemTID22=48,
		int_ItemRewardProbability22=49,
		int_ItemTID23=50,
		int_ItemRewardProbability23=51,
		int_ItemTID24=52,
		int_ItemRewardProbability24=53,
		int_ItemTID25=54,
		int_ItemRewardProbability25=55,
		int_ItemTID26=56,
		int_ItemRewardProbability26=57,
		int_ItemTID27=58,
		int_ItemRewardProbability27=59,
		int_ItemTID28=60,
		int_ItemRewardProbability28=61,
		int_ItemTID29=62,
		int_ItemRewardProbability29=63,
		int_ItemTID30=64,
		int_ItemRewardProbability30=65,
	};
	
	/// <summary>
	/// Holds at most one record per key, because both loaders skip a row whose key is already
	/// present and keep the first one.
	/// </summary>
	private Dictionary<int, Reward_ItemData>	m_TemplateContainer = new Dictionary<int, Reward_ItemData>();
	
	private static Reward_ItemDataManager					s_instance = null;
	/// <summary>
	/// Resolves the instance on first use, preferring a component already in the scene. Otherwise
	/// it logs an error and creates a new GameObject with a fresh component, whose container stays
	/// empty until a loader runs.
	/// </summary>
	public static Reward_ItemDataManager					instance
	{
		get
		{
			if (null==s_instance)
			{
				s_instance = FindObjectOfType(typeof(Reward_ItemDataManager)) as Reward_ItemDataManager;
				if (null==s_instance)
				{
					Debug.LogError("Reward_ItemDataManager");
					GameObject go = new GameObject();
					go.name = "Reward_ItemDataManager";					
					s_instance = go.AddComponent(typeof(Reward_ItemDataManager)) as Reward_ItemDataManager;					
				}				
			}
			
			return s_instance;
		}
	}
	
	/// <summary>
	/// Only the first component to wake becomes the instance, so a second copy in the scene does
	/// not replace one already resolved.
	/// </summary>
	void Awake()
	{
		if (null==s_instance)
		{
			s_instance = this;
		}		
	}
	
	/// <summary>
	/// Checks both TemplateDataManager.instance and its SQLITEHANDLER before use. On success the
	/// shared handler is pointed at the Design directory and opened on this table's database, and
	/// the caller pairs this with CloseDB when done.
	/// </summary>
	public bool OpenDB()
	{
		if( TemplateDataManager.instance == null ) 
		{
			Debug.LogError("TemplateDataManager.instance.SQLITEHANDLER == null");
			return false;
		}

		if( TemplateDataManager.instance.SQLITEHANDLER == null ) 
		{
			Debug.LogError("TemplateDataManager.instance.SQLITEHANDLER == null");
			return false;
		}

		TemplateDataManager.instance.SQLITEHANDLER.SetDir("Design");
		TemplateDataManager.instance.SQLITEHANDLER.OpenDB("Reward_Item");
		
		return true;
	}
	
	/// <summary>
	/// Closes the shared handler opened by OpenDB, and returns silently when there is no
	/// TemplateDataManager instance.
	/// </summary>
	public void CloseDB()
	{
		if( TemplateDataManager.instance == null ) return;
		TemplateDataManager.instance.SQLITEHANDLER.CloseDB();
	}
	
	/// <summary>
	/// Clears the static reference so the getter resolves afresh, then empties and drops the
	/// dictionary, leaving m_TemplateContainer null after quit.
	/// </summary>
	void OnApplicationQuit()
	{
		if(m_DebugMessage) Util.DebugLog("[OnApplicationQuit] Reward_ItemDataManager");
		
		s_instance = null;		
		m_TemplateContainer.Clear();
		m_TemplateContainer = null;		
	}
	
	// Use this for initialization
	void Start () 
	{		
	}
	
	// STEP 5.1	: 아이템을 리턴해준다.
	
	public Dictionary<int, Reward_ItemData> GetTemplateContainer()
	{
		// Returns the live dictionary rather than a copy, so a caller that adds or removes entries
		// changes what every lookup here sees.
		return	m_TemplateContainer;
	}
	
	/// <summary>
	/// Returns null for an unknown key instead of throwing, so callers check the result.
	/// </summary>
	public Reward_ItemData GetTemplateData(int nTID)
	{
		if (m_TemplateContainer.ContainsKey(nTID)==false) return null;

		return	m_TemplateContainer[nTID];
	}

	/// <summary>
	/// Appends the template for nID unless nID is zero or below, or the ID is already in the list.
	/// An ID that ItemTemplateManager cannot find is logged as an error and skipped.
	/// </summary>
	void AddItemTemplateList(List<ItemTemplateData> ItemTemplateList, int nID)
	{
		if( nID <1 ) return;
		
		// 이미 추가리스트에 있는지 확인
		foreach( ItemTemplateData data in ItemTemplateList)
		{
			if( data.int_ItemTID == nID ) 
			{
				return;
			}
		}
		
		// 새로 추가
		ItemTemplateData	newTemplate = ItemTemplateManager.instance.FindItemTemplate(nID);
		if (	newTemplate ==null )
		{
			Debug.LogError("ItemTemplateData == null, nTID: " + nID.ToString() );
			return;
		}
		
		ItemTemplateList.Add( newTemplate );		
	}	
	
	/// <summary>
	/// Returns null for an unknown reward key. Otherwise it returns a new list built from the
	/// default reward item, then slots 01 to 30 in order, without consulting the probability
	/// columns. For example, default 101, slot 01 = 101, slot 02 = 0 and slot 03 = 205 give
	/// templates for 101, then 205. The list is empty when every ID is skipped.
	/// </summary>
	public List<ItemTemplateData> GetItemTemplateList(int nTID)
	{
		if (m_TemplateContainer.ContainsKey(nTID)==false) return null;
		
		Reward_ItemData rewardTemplate = m_TemplateContainer[nTID];
			
		List<ItemTemplateData> rewardList = new List<ItemTemplateData>();
		
		AddItemTemplateList(rewardList, rewardTemplate.int_DefaultRewardItem);
		AddItemTemplateList(rewardList, rewardTemplate.int_ItemTID01);
		AddItemTemplateList(rewardList, rewardTemplate.int_ItemTID02);
		AddItemTemplateList(rewardList, rewardTemplate.int_ItemTID03);
		AddItemTemplateList(rewardList, rewardTemplate.int_ItemTID04);
		AddItemTemplateList(rewardList, rewardTemplate.int_ItemTID05);
		AddItemTemplateList(rewardList, rewardTemplate.int_ItemTID06);
		AddItemTemplateList(rewardList, rewardTemplate.int_ItemTID07);
		AddItemTemplateList(rewardList, rewardTemplate.int_ItemTID08);
		AddItemTemplateList(rewardList, rewardTemplate.int_ItemTID09);
		AddItemTemplateList(rewardList, rewardTemplate.int_ItemTID10);
		AddItemTemplateList(rewardList, rewardTemplate.int_ItemTID11);
		AddItemTemplateList(rewardList, rewardTemplate.int_ItemTID12);
		AddItemTemplateList(rewardList, rewardTemplate.int_ItemTID13);
		AddItemTemplateList(rewardList, rewardTemplate.int_ItemTID14);
		AddItemTemplateList(rewardList, rewardTemplate.int_ItemTID15);
		AddItemTemplateList(rewardList, rewardTemplate.int_ItemTID16);
		AddItemTemplateList(rewardList, rewardTemplate.int_ItemTID17);
		AddItemTemplateList(rewardList, rewardTemplate.int_ItemTID18);
		AddItemTemplateList(rewardList, rewardTemplate.int_ItemTID19);
		AddItemTemplateList(rewardList, rewardTemplate.int_ItemTID20);
		AddItemTemplateList(rewardList, rewardTemplate.int_ItemTID21);
		AddItemTemplateList(rewardList, rewardTemplate.int_ItemTID22);
		AddItemTemplateList(rewardList, rewardTemplate.int_ItemTID23);
		AddItemTemplateList(rewardList, rewardTemplate.int_ItemTID24);
		AddItemTemplateList(rewardList, rewardTemplate.int_ItemTID25);
		AddItemTemplateList(rewardList, rewardTemplate.int_ItemTID26);
		AddItemTemplateList(rewardList, rewardTemplate.int_ItemTID27);
		AddItemTemplateList(rewardList, rewardTemplate.int_ItemTID28);
		AddItemTemplateList(rewardList, rewardTemplate.int_ItemTID29);
		AddItemTemplateList(rewardList, rewardTemplate.int_ItemTID30);
		
		return rewardList;
	}
	
	/// <summary>
	/// Checks the normal, elite and rare probabilities in that order and picks the grade of the
	/// first positive one. A later field counts only when every earlier one is zero or negative.
	/// For example, 0, 30, 70 gives ITEM_GRADE_ADVANCED, while 0, 0, 0 or an unknown key gives
	/// ITEM_GRADE_NONE.
	/// </summary>
	public ITEM_GRADE GetItemGrade(int nTID)
	{
		if (m_TemplateContainer.ContainsKey(nTID)==false) return ITEM_GRADE.ITEM_GRADE_NONE;
		
		Reward_ItemData rewardTemplate = m_TemplateContainer[nTID];
		
		if( rewardTemplate.int_NormalProbability>0 )
		{
			return ITEM_GRADE.ITEM_GRADE_NORMAL;
		}
		else if( rewardTemplate.int_EliteProbability>0 )
		{
			return ITEM_GRADE.ITEM_GRADE_ADVANCED;
		}
		else if( rewardTemplate.int_RareProbability>0 )
		{
			return ITEM_GRADE.ITEM_GRADE_RARE;
		}
		return ITEM_GRADE.ITEM_GRADE_NONE;
	}
	// DB -> *.gd 파일을 읽어서 
	public bool LoadTemplateFullLoad()
	{
		// DB 파일을 *.gd로 Export한다.
		
		string	DatabaseFileName	= Application.persistentDataPath+"/Export/Reward_Item";
		DatabaseFileName+=".db";
		
		// Returns false without touching the container when the exported .db file is absent. This
		// path is only tested for existence; the rows come through the handler opened by OpenDB.
		if (System.IO.File.Exists(DatabaseFileName) == false) return false;
		
		// WHERE_STATMENT ends up as a comma-separated column list built from the enum names, such
		// as " int_RewardTID , text_RewardGroupName , ...", so the table's column names must match
		// those names exactly.
		string	WHERE_STATMENT = string.Empty;
		// Receives each column's enum value in the same order the names are appended, so here it
		// runs 0 through 65, and it is handed to SetDBData with every row.
		List<int> FieldOrder = new List<int>();
		
		WHERE_STATMENT = " " + eDBFIELD.int_RewardTID.ToString() + " ";
		FieldOrder.Add((int)eDBFIELD.int_RewardTID);
		WHERE_STATMENT += ", " + eDBFIELD.text_RewardGroupName.ToString() + " ";
		FieldOrder.Add((int)eDBFIELD.text_RewardGroupName);
		WHERE_STATMENT += ", " + eDBFIELD.int_NormalProbability.ToString() + " ";
		FieldOrder.Add((int)eDBFIELD.int_NormalProbability);
		WHERE_STATMENT += ", " + eDBFIELD.int_EliteProbability.ToString() + " ";
		FieldOrder.Add((int)eDBFIELD.int_EliteProbability);
		WHERE_STATMENT += ", " + eDBFIELD.int_RareProbability.ToString() + " ";
		FieldOrder.Add((int)eDBFIELD.int_RareProbability);
		WHERE_STATMENT += ", " + eDBFIELD.int_DefaultRewardItem.ToString() + " ";
		FieldOrder.Add((int)eDBFIELD.int_DefaultRewardItem);
		WHERE_STATMENT += ", " + eDBFIELD.int_ItemTID01.ToString() + " ";
		FieldOrder.Add((int)eDBFIELD.int_ItemTID01);
		WHERE_STATMENT += ", " + eDBFIELD.int_ItemRewardProbability01.ToString() + " ";
		FieldOrder.Add((int)eDBFIELD.int_ItemRewardProbability01);
		WHERE_STATMENT += ", " + eDBFIELD.int_ItemTID02.ToString() + " ";
		FieldOrder.Add((int)eDBFIELD.int_ItemTID02);
		WHERE_STATMENT += ", " + eDBFIELD.int_ItemRewardProbability02.ToString() + " ";
		FieldOrder.Add((int)eDBFIELD.int_ItemRewardProbability02);
		WHERE_STATMENT += ", " + eDBFIELD.int_ItemTID03.ToString() + " ";
		FieldOrder.Add((int)eDBFIELD.int_ItemTID03);
		WHERE_STATMENT += ", " + eDBFIELD.int_ItemRewardProbability03.ToString() + " ";
		FieldOrder.Add((int)eDBFIELD.int_ItemRewardProbability03);
		WHERE_STATMENT += ", " + eDBFIELD.int_ItemTID04.ToString() + " ";
		FieldOrder.Add((int)eDBFIELD.int_ItemTID04);
		WHERE_STATMENT += ", " + eDBFIELD.int_ItemRewardProbability04.ToString() + " ";
		FieldOrder.Add((int)eDBFIELD.int_ItemRewardProbability04);
		WHERE_STATMENT += ", " + eDBFIELD.int_ItemTID05.ToString() + " ";
		FieldOrder.Add((int)eDBFIELD.int_ItemTID05);
		WHERE_STATMENT += ", " + eDBFIELD.int_ItemRewardProbability05.ToString() + " ";
		FieldOrder.Add((int)eDBFIELD.int_ItemRewardProbability05);
		WHERE_STATMENT += ", " + eDBFIELD.int_ItemTID06.ToString() + " ";
		FieldOrder.Add((int)eDBFIELD.int_ItemTID06);
		WHERE_STATMENT += ", " + eDBFIELD.int_ItemRewardProbability06.ToString() + " ";
		FieldOrder.Add((int)eDBFIELD.int_ItemRewardProbability06);
		WHERE_STATMENT += ", " + eDBFIELD.int_ItemTID07.ToString() + " ";
		FieldOrder.Add((int)eDBFIELD.int_ItemTID07);
		WHERE_STATMENT += ", " + eDBFIELD.int_ItemRewardProbability07.ToString() + " ";
		FieldOrder.Add((int)eDBFIELD.int_ItemRewardProbability07);
		WHERE_STATMENT += ", " + eDBFIELD.int_ItemTID08.ToString() + " ";
		FieldOrder.Add((int)eDBFIELD.int_ItemTID08);
		WHERE_STATMENT += ", " + eDBFIELD.int_ItemRewardProbability08.ToString() + " ";
		FieldOrder.Add((int)eDBFIELD.int_ItemRewardProbability08);
		WHERE_STATMENT += ", " + eDBFIELD.int_ItemTID09.ToString() + " ";
		FieldOrder.Add((int)eDBFIELD.int_ItemTID09);
		WHERE_STATMENT += ", " + eDBFIELD.int_ItemRewardProbability09.ToString() + " ";
		FieldOrder.Add((int)eDBFIELD.int_ItemRewardProbability09);
		WHERE_STATMENT += ", " + eDBFIELD.int_ItemTID10.ToString() + " ";
		FieldOrder.Add((int)eDBFIELD.int_ItemTID10);
		WHERE_STATMENT += ", " + eDBFIELD.int_ItemRewardProbability10.ToString() + " ";
		FieldOrder.Add((int)eDBFIELD.int_ItemRewardProbability10);
		WHERE_STATMENT += ", " + eDBFIELD.int_ItemTID11.ToString() + " ";
		FieldOrder.Add((int)eDBFIELD.int_ItemTID11);
		WHERE_STATMENT += ", " + eDBFIELD.int_ItemRewardProbability11.ToString() + " ";
		FieldOrder.Add((int)eDBFIELD.int_ItemRewardProbability11);
		WHERE_STATMENT += ", " + eDBFIELD.int_ItemTID12.ToString() + " ";
		FieldOrder.Add((int)eDBFIELD.int_ItemTID12);
		WHERE_STATMENT += ", " + eDBFIELD.int_ItemRewardProbability12.ToString() + " ";
		FieldOrder.Add((int)eDBFIELD.int_ItemRewardProbability12);
		WHERE_STATMENT += ", " + eDBFIELD.int_ItemTID13.ToString() + " ";
		FieldOrder.Add((int)eDBFIELD.int_ItemTID13);
		WHERE_STATMENT += ", " + eDBFIELD.int_ItemRewardProbability13.ToString() + " ";
		FieldOrder.Add((int)eDBFIELD.int_ItemRewardProbability13);
		WHERE_STATMENT += ", " + eDBFIELD.int_ItemTID14.ToString() + " ";
		FieldOrder.Add((int)eDBFIELD.int_ItemTID14);
		WHERE_STATMENT += ", " + eDBFIELD.int_ItemRewardProbability14.ToString() + " ";
		FieldOrder.Add((int)eDBFIELD.int_ItemRewardProbability14);
		WHERE_STATMENT += ", " + eDBFIELD.int_ItemTID15.ToString() + " ";
		FieldOrder.Add((int)eDBFIELD.int_ItemTID15);
		WHERE_STATMENT += ", " + eDBFIELD.int_ItemRewardProbability15.ToString() + " ";
		FieldOrder.Add((int)eDBFIELD.int_ItemRewardProbability15);
		WHERE_STATMENT += ", " + eDBFIELD.int_ItemTID16.ToString() + " ";
		FieldOrder.Add((int)eDBFIELD.int_ItemTID16);
		WHERE_STATMENT += ", " + eDBFIELD.int_ItemRewardProbability16.ToString() + " ";
		FieldOrder.Add((int)eDBFIELD.int_ItemRewardProbability16);
		WHERE_STATMENT += ", " + eDBFIELD.int_ItemTID17.ToString() + " ";
		FieldOrder.Add((int)eDBFIELD.int_ItemTID17);
		WHERE_STATMENT += ", " + eDBFIELD.int_ItemRewardProbability17.ToString() + " ";
		FieldOrder.Add((int)eDBFIELD.int_ItemRewardProbability17);
		WHERE_STATMENT += ", " + eDBFIELD.int_ItemTID18.ToString() + " ";
		FieldOrder.Add((int)eDBFIELD.int_ItemTID18);
		WHERE_STATMENT += ", " + eDBFIELD.int_ItemRewardProbability18.ToString() + " ";
		FieldOrder.Add((int)eDBFIELD.int_ItemRewardProbability18);
		WHERE_STATMENT += ", " + eDBFIELD.int_ItemTID19.ToString() + " ";
		FieldOrder.Add((int)eDBFIELD.int_ItemTID19);
		WHERE_STATMENT += ", " + eDBFIELD.int_ItemRewardProbability19.ToString() + " ";
		FieldOrder.Add((int)eDBFIELD.int_ItemRewardProbability19);
		WHERE_STATMENT += ", " + eDBFIELD.int_ItemTID20.ToString() + " ";
		FieldOrder.Add((int)eDBFIELD.int_ItemTID20);
		WHERE_STATMENT += ", " + eDBFIELD.int_ItemRewardProbability20.ToString() + " ";
		FieldOrder.Add((int)eDBFIELD.int_ItemRewardProbability20);
		WHERE_STATMENT += ", " + eDBFIELD.int_ItemTID21.ToString() + " ";
		FieldOrder.Add((int)eDBFIELD.int_ItemTID21);
		WHERE_STATMENT += ", " + eDBFIELD.int_ItemRewardProbability21.ToString() + " ";
		FieldOrder.Add((int)eDBFIELD.int_ItemRewardProbability21);
		WHERE_STATMENT += ", " + eDBFIELD.int_ItemTID22.ToString() + " ";
		FieldOrder.Add((int)eDBFIELD.int_ItemTID22);
		WHERE_STATMENT += ", " + eDBFIELD.int_ItemRewardProbability22.ToString() + " ";
		FieldOrder.Add((int)eDBFIELD.int_ItemRewardProbability22);
		WHERE_STATMENT += ", " + eDBFIELD.int_ItemTID23.ToString() + " ";
		FieldOrder.Add((int)eDBFIELD.int_ItemTID23);
		WHERE_STATMENT += ", " + eDBFIELD.int_ItemRewardProbability23.ToString() + " ";
		FieldOrder.Add((int)eDBFIELD.int_ItemRewardProbability23);
		WHERE_STATMENT += ", " + eDBFIELD.int_ItemTID24.ToString() + " ";
		FieldOrder.Add((int)eDBFIELD.int_ItemTID24);
		WHERE_STATMENT += ", " + eDBFIELD.int_ItemRewardProbability24.ToString() + " ";
		FieldOrder.Add((int)eDBFIELD.int_ItemRewardProbability24);
		WHERE_STATMENT += ", " + eDBFIELD.int_ItemTID25.ToString() + " ";
		FieldOrder.Add((int)eDBFIELD.int_ItemTID25);
		WHERE_STATMENT += ", " + eDBFIELD.int_ItemRewardProbability25.ToString() + " ";
		FieldOrder.Add((int)eDBFIELD.int_ItemRewardProbability25);
		WHERE_STATMENT += ", " + eDBFIELD.int_ItemTID26.ToString() + " ";
		FieldOrder.Add((int)eDBFIELD.int_ItemTID26);
		WHERE_STATMENT += ", " + eDBFIELD.int_ItemRewardProbability26.ToString() + " ";
		FieldOrder.Add((int)eDBFIELD.int_ItemRewardProbability26);
		WHERE_STATMENT += ", " + eDBFIELD.int_ItemTID27.ToString() + " ";
		FieldOrder.Add((int)eDBFIELD.int_ItemTID27);
		WHERE_STATMENT += ", " + eDBFIELD.int_ItemRewardProbability27.ToString() + " ";
		FieldOrder.Add((int)eDBFIELD.int_ItemRewardProbability27);
		WHERE_STATMENT += ", " + eDBFIELD.int_ItemTID28.ToString() + " ";
		FieldOrder.Add((int)eDBFIELD.int_ItemTID28);
		WHERE_STATMENT += ", " + eDBFIELD.int_ItemRewardProbability28.ToString() + " ";
		FieldOrder.Add((int)eDBFIELD.int_ItemRewardProbability28);
		WHERE_STATMENT += ", " + eDBFIELD.int_ItemTID29.ToString() + " ";
		FieldOrder.Add((int)eDBFIELD.int_ItemTID29);
		WHERE_STATMENT += ", " + eDBFIELD.int_ItemRewardProbability29.ToString() + " ";
		FieldOrder.Add((int)eDBFIELD.int_ItemRewardProbability29);
		WHERE_STATMENT += ", " + eDBFIELD.int_ItemTID30.ToString() + " ";
		FieldOrder.Add((int)eDBFIELD.int_ItemTID30);
		WHERE_STATMENT += ", " + eDBFIELD.int_ItemRewardProbability30.ToString() + " ";
		FieldOrder.Add((int)eDBFIELD.int_ItemRewardProbability30);
		
		if( OpenDB() )
		{
			IDataReader reader = TemplateDataManager.instance.ReadFullSelectTableToDataReader( "Reward_Item", WHERE_STATMENT);
			
			// A null reader, or one with no columns, closes the handler and fails. A query that
			// returns columns but no rows goes on to the save step with nothing added.
			if (null == reader || reader.FieldCount<=0) { CloseDB(); return false; }
						
			Reward_ItemData newTemplate = null;		
			while( reader.Read() ) 
			{
				// Each row gets a fresh record, filled by SetDBData from the reader using
				// FieldOrder.
				newTemplate 	= new Reward_ItemData();
				newTemplate.SetDBData( reader, FieldOrder );			
				// The container is not cleared first, so a key loaded earlier, by this call or a
				// previous load, is kept, and the new row is logged and dropped.
				if (m_TemplateContainer.ContainsKey(newTemplate.int_RewardTID))
				{
					Debug.LogError( "Find Overlap Key : " + newTemplate.int_RewardTID );
					newTemplate = null;
				}
				else
				{
					m_TemplateContainer.Add(newTemplate.int_RewardTID, newTemplate );	
					
				}
			}
			CloseDB();
			
		}
		else
		{
			// When OpenDB fails, nothing is read and no .gd file is written.
			return false;
		}
		
		
		// The export is written to a folder named by the current date under the project's
		// CustomAssetBundle folder.
		string strFilePath1 = Application.dataPath+"/CustomAssetBundle/"+ 
					 		Util.GetCurrentDate();
		string FilePath1 = Util.MakeDiectory(strFilePath1);

		string	strSaveFileName1 = FilePath1 + "Reward_Item.gd";
		
		Debug.LogError(strSaveFileName1);
		
		// Runs only after a successful database read, and writes everything the container holds,
		// including entries left from earlier loads.
		SaveTemplate(strSaveFileName1);		
		
		return true;
	}

	/// <summary>
	/// Returns false only when the file is missing; otherwise it empties the container before
	/// reading and returns true. The file holds an Int32 header that is read but not checked, an
	/// Int32 record count, and then that many records, each read by LoadData. A repeated key is
	/// logged and the first record is kept.
	/// </summary>
	public bool LoadTemplate(string FileName)
	{
		if(File.Exists(FileName) == false) return false;
		
		m_TemplateContainer.Clear();
		
		System.IO.FileStream fs = System.IO.File.OpenRead(FileName);
		
		if(null != fs)
		{
			System.IO.BinaryReader br = new System.IO.BinaryReader(fs);
			
			if(null != br)
			{
				int nInfo = 0;
				nInfo = br.ReadInt32();
								
				int	nCount = br.ReadInt32();
				
				for( int i = 0; i < nCount; ++i )
				{
					Reward_ItemData newTemplate = new Reward_ItemData();
					newTemplate.LoadData(br);
					
					if (m_TemplateContainer.ContainsKey(newTemplate.int_RewardTID)==false)
						m_TemplateContainer.Add(newTemplate.int_RewardTID, newTemplate );
					else
					{
						Debug.LogError("Exist Same Key-->ID:" + newTemplate.int_RewardTID );
					}
				}
				br.Close();
			}
			fs.Close();
		}
		return true;
	}
	
	
	/// <summary>
	/// Writes the layout LoadTemplate reads: the header value 100000, the container's count, then
	/// each record through SaveData in dictionary enumeration order. FileMode.Create replaces any
	/// existing file. The count matches the records written, because each pair is saved once, so
	/// LoadTemplate's loop reads exactly those records as long as SaveData and LoadData consume the
	/// same bytes.
	/// </summary>
	public void SaveTemplate( string FileName )
	{
		// Create a file to write to.
		System.IO.FileStream fs = System.IO.File.Open( FileName , System.IO.FileMode.Create );

		if(null != fs)
		{
			System.IO.BinaryWriter bw = new System.IO.BinaryWriter(fs);
			if(null != bw)
			{
				int nInfo = 100000;
				bw.Write( nInfo );
						
				//    1) 전체수 : Int32
				int nCount = m_TemplateContainer.Count;
				bw.Write( nCount );

				//    2) 템플릿 정보
				foreach(KeyValuePair<int, Reward_ItemData> pair in m_TemplateContainer )
				{
					Reward_ItemData template = (Reward_ItemData) pair.Value;
					template.SaveData(bw);
				}
				
				bw.Close();
			}
			
			fs.Close();
		}
	}
	
	
}
