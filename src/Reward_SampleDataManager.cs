/*
 * Loads the Reward_Sample table, one group ID and five item IDs per row, into a dictionary keyed
 * by int_RewardGroupTID and serves lookups from it. The rows come through the SQLite handler
 * shared by TemplateDataManager. The singleton, open/close and shutdown handling follow the same
 * pattern as Reward_ItemDataManager, but nothing is read from or written to a file.
 */
using UnityEngine;
using System.Collections.Generic;		// for <,>
using System.Data;						// for IDataReader

public class Reward_SampleDataManager : MonoBehaviour
{
	public bool m_DebugMessage = false;
	
	/// <summary>
	/// Values match each column's position in the select list LoadTemplateFullLoad builds, so
	/// FieldOrder comes out as 0 through 5.
	/// </summary>
	public enum eDBFIELD
	{		
		int_RewardGroupTID=0,
		int_ItemTID01=1,
		int_ItemTID02=2,
		int_ItemTID03=3,
		int_ItemTID04=4,
		int_ItemTID05=5,
	};
	
	private Dictionary<int, Reward_SampleData>	m_TemplateContainer = new Dictionary<int, Reward_SampleData>();
	
	private static Reward_SampleDataManager					s_instance = null;
	/// <summary>
	/// Prefers a component found in the scene; otherwise it logs an error and creates a GameObject
	/// with a new, empty component.
	/// </summary>
	public static Reward_SampleDataManager					instance
	{
		get
		{
			if (null==s_instance)
			{
				s_instance = FindObjectOfType(typeof(Reward_SampleDataManager)) as Reward_SampleDataManager;
				if (null==s_instance)
				{
					Debug.LogError("Reward_SampleDataManager");
					GameObject go = new GameObject();
					go.name = "Reward_SampleDataManager";					
					s_instance = go.AddComponent(typeof(Reward_SampleDataManager)) as Reward_SampleDataManager;					
				}				
			}
			
			return s_instance;
		}
	}
	
	void Awake()
	{
		if (null==s_instance)
		{
			s_instance = this;
		}		
	}
	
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
		TemplateDataManager.instance.SQLITEHANDLER.OpenDB("Reward_Sample");
		
		return true;
	}
	
	public void CloseDB()
	{
		if( TemplateDataManager.instance == null ) return;
		TemplateDataManager.instance.SQLITEHANDLER.CloseDB();
	}
	
	void OnApplicationQuit()
	{
		if(m_DebugMessage) Util.DebugLog("[OnApplicationQuit] Reward_SampleDataManager");
		
		s_instance = null;		
		m_TemplateContainer.Clear();
		// After quit, the dictionary is null and the static reference is cleared.
		m_TemplateContainer = null;		
	}
	
	// Use this for initialization
	void Start () 
	{		
	}
	
	// STEP 5.1	: 아이템을 리턴해준다.
	
	public Dictionary<int, Reward_SampleData> GetTemplateContainer()
	{
		return	m_TemplateContainer;
	}
		
	/// <summary>
	/// Returns null for an unknown group key rather than throwing.
	/// </summary>
	public Reward_SampleData GetRewardSampleData(int nTID)
	{
		if (m_TemplateContainer.ContainsKey(nTID)==false) return null;
		return	m_TemplateContainer[nTID];
	}
	
	/// <summary>
	/// Unlike the item manager, this method does not check for an exported .db file and writes no
	/// .gd file. It returns false when OpenDB fails or the reader is null or empty.
	/// </summary>
	public bool LoadTemplateFullLoad()
	{
		// WHERE_STATMENT becomes a comma-separated list of the six enum names, used as column
		// names and passed with FieldOrder to the reader query.
		string	WHERE_STATMENT = string.Empty;
		List<int> FieldOrder = new List<int>();
		
		WHERE_STATMENT = " " + eDBFIELD.int_RewardGroupTID.ToString() + " ";
		FieldOrder.Add((int)eDBFIELD.int_RewardGroupTID);
		WHERE_STATMENT += ", " + eDBFIELD.int_ItemTID01.ToString() + " ";
		FieldOrder.Add((int)eDBFIELD.int_ItemTID01);
		WHERE_STATMENT += ", " + eDBFIELD.int_ItemTID02.ToString() + " ";
		FieldOrder.Add((int)eDBFIELD.int_ItemTID02);
		WHERE_STATMENT += ", " + eDBFIELD.int_ItemTID03.ToString() + " ";
		FieldOrder.Add((int)eDBFIELD.int_ItemTID03);
		WHERE_STATMENT += ", " + eDBFIELD.int_ItemTID04.ToString() + " ";
		FieldOrder.Add((int)eDBFIELD.int_ItemTID04);
		WHERE_STATMENT += ", " + eDBFIELD.int_ItemTID05.ToString() + " ";
		FieldOrder.Add((int)eDBFIELD.int_ItemTID05);
		
		if( OpenDB() )
		{
			IDataReader reader = TemplateDataManager.instance.ReadFullSelectTableToDataReader( "Reward_Sample", WHERE_STATMENT);
			
			// A query with columns but no rows still returns true with nothing added.
			if (null == reader || reader.FieldCount<=0) { CloseDB(); return false; }
						
			Reward_SampleData newTemplate = null;		
			while( reader.Read() ) 
			{
				newTemplate 	= new Reward_SampleData();
				newTemplate.SetDBData( reader, FieldOrder );			
				// The container is not cleared before loading, so a group key already present,
				// from this or an earlier call, keeps its first record, and the new row is logged
				// and dropped.
				if (m_TemplateContainer.ContainsKey(newTemplate.int_RewardGroupTID))
				{
					Debug.LogError( "Find Overlap Key" + newTemplate.int_RewardGroupTID.ToString() );
					newTemplate = null;
				}
				else
				{
					m_TemplateContainer.Add(newTemplate.int_RewardGroupTID, newTemplate );	
					
				}
			}
			
			CloseDB();
			
		}
		else
		{
			return false;
		}
		
		return true;
	}
	
}
