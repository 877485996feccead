/*
 * Loads stage-period rows from the Stage_Period SQLite table into a dictionary keyed by stage ID.
 * Each row holds a stage ID, period type, level check, entry use and count, and start and end date
 * and time texts. Loading runs OpenDB, then a full-table read through TemplateDataManager, then
 * CloseDB. The one instance is reached through the static instance property, which creates it on
 * demand when the scene has none.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Data;

public class Stage_PeriodDataManager : MonoBehaviour
{
	public bool m_DebugMessage;	//디버그 메시지.
	
	/// <summary>
	/// Column positions 0 to 8, matching the values added to nColumns in LoadTemplateFullLoad.
	/// </summary>
	public enum eDBFIELD
	{
		eDBFIELD_int_StageTID								=	0,
		eDBFIELD_int_PeriodType								=	1,
		eDBFIELD_int_LevelChk								=	2,
		eDBFIELD_int_EnterUse								=	3,
		eDBFIELD_int_UseCount								=	4,
		eDBFIELD_text_StartData								=	5,
		eDBFIELD_text_EndData								=	6,
		eDBFIELD_text_StartTime								=	7,
		eDBFIELD_text_EndTime								=	8,
	}
	
	/// <summary>
	/// Keyed by int_StageTID; the first row with a given ID is kept, and later ones are logged and
	/// dropped.
	/// </summary>
	private Dictionary<int, Stage_PeriodData> m_TemplateContainer = new Dictionary<int, Stage_PeriodData>();	//데이터 컨테이너.


	private static Stage_PeriodDataManager s_instance = null;		//인스턴스
	public static Stage_PeriodDataManager instance
	{
		get
		{
            // Reuses a component already in the scene and creates a new GameObject with one only
            // when none is found.
            if (null == s_instance)
            {
				s_instance = FindObjectOfType(typeof( Stage_PeriodDataManager )) as Stage_PeriodDataManager;
				
                if (null == s_instance)
                {
					Debug.LogError("Stage_PeriodDataManager");
					s_instance = new GameObject("Stage_PeriodDataManager").AddComponent( typeof( Stage_PeriodDataManager ) ) as Stage_PeriodDataManager;
                }
            }
			
            return s_instance;
		}
	}
	
	private void Awake()
	{
        // Only the first instance to wake is registered; later ones leave s_instance unchanged.
        if (null == s_instance)
		{
            s_instance = this;
		}
	}
	
    /// <summary>
    /// Returns false when TemplateDataManager or its SQLite handler is absent; otherwise it opens
    /// Stage_Period in the "Design" directory.
    /// </summary>
    public bool OpenDB()
    {
        if (TemplateDataManager.instance == null) 
        {
            if (m_DebugMessage) 
            {
                Util.DebugLog("TemplateDataManager.instance.SQLITEHANDLER == null");
            }
            return false;
        }

        if (TemplateDataManager.instance.SQLITEHANDLER == null) 
        {
            if (m_DebugMessage) 
            {
                Util.DebugLog("TemplateDataManager.instance.SQLITEHANDLER == null");
            }
            return false;
        }

        TemplateDataManager.instance.SQLITEHANDLER.SetDir("Design");
        TemplateDataManager.instance.SQLITEHANDLER.OpenDB("Stage_Period", false);

        return true;
    }

	public void CloseDB()
	{
        if (TemplateDataManager.instance == null)
        {
			return;
        }
        
		TemplateDataManager.instance.SQLITEHANDLER.CloseDB();
	}
	
	private void OnApplicationQuit()
	{
        if (m_DebugMessage)
            Util.DebugLog("[OnApplicationQuit] Stage_PeriodDataManager");

        // The container becomes null here, so loading again on this component afterwards would
        // throw.
        s_instance = null;
        m_TemplateContainer.Clear();
        m_TemplateContainer = null;
	}
	
	/// <summary>
	/// Reads straight from the database with no file check first and keeps the rows in memory only.
	/// Returns false when OpenDB fails or the reader is null or has no fields; the container isn't
	/// cleared beforehand.
	/// </summary>
	public bool LoadTemplateFullLoad()
	{

     	string SQLSTRING = string.Empty;
     	List< int > nColumns = new List< int >();

		// Builds " int_StageTID , int_PeriodType , ..." while nColumns records positions 0 to 8.
		// SetDBData uses those positions to read each row, so both lists must keep the same order.
		SQLSTRING = " " + "int_StageTID" + " ";
		nColumns.Add(0);

		SQLSTRING += (", " + "int_PeriodType" + " ");
		nColumns.Add(1);

		SQLSTRING += (", " + "int_LevelChk" + " ");
		nColumns.Add(2);

		SQLSTRING += (", " + "int_EnterUse" + " ");
		nColumns.Add(3);

		SQLSTRING += (", " + "int_UseCount" + " ");
		nColumns.Add(4);

		SQLSTRING += (", " + "text_StartData" + " ");
		nColumns.Add(5);

		SQLSTRING += (", " + "text_EndData" + " ");
		nColumns.Add(6);

		SQLSTRING += (", " + "text_StartTime" + " ");
		nColumns.Add(7);

		SQLSTRING += (", " + "text_EndTime" + " ");
		nColumns.Add(8);		

		if (OpenDB())
		{
            IDataReader result = TemplateDataManager.instance.ReadFullSelectTableToDataReader("Stage_Period", SQLSTRING);

            if (result == null || result.FieldCount <= 0)
            {
                CloseDB();
				return false;
            }
			
			Stage_PeriodData data = null;
			
			while( result.Read() )
			{
				data =  new Stage_PeriodData();	//생성
				data.SetDBData(result, nColumns);	//데이터 기입.
				if (m_TemplateContainer.ContainsKey(data.int_StageTID))
				{
					Debug.LogError("Find Overlap Key" + data.int_StageTID.ToString());
					data = null;
				}
				else
				{
					m_TemplateContainer.Add(data.int_StageTID, data);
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
