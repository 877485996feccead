/*
 * Holds stage difficulty rows keyed by int_DifficultyTID, which other code looks up through
 * GetTemplateData. The only fill path is the private LoadTemplateFullLoad. It opens the
 * Stage_Difficulty table through TemplateDataManager, selects 34 columns and adds one row per TID.
 * The static instance property finds or creates the single shared component.
 */
using UnityEngine;
using System.Collections.Generic;

public class Stage_DifficultyDataManager : MonoBehaviour
{
	private static Stage_DifficultyDataManager	s_instance 	= null;
	/// <summary>
	/// Returns the cached instance, or the first one found in the scene, or else logs an error and
	/// attaches a new component to a fresh GameObject.
	/// </summary>
	public static Stage_DifficultyDataManager 	instance 	{ get { 
		if( null == s_instance ) { 
			s_instance = FindObjectOfType( typeof( Stage_DifficultyDataManager ) ) as Stage_DifficultyDataManager;
			if( null == s_instance ) {
				Debug.LogError("Stage_DifficultyDataManager");
				
				GameObject obj = new GameObject();
				obj.name = "Stage_DifficultyDataManager";
	
				s_instance = obj.AddComponent( typeof( Stage_DifficultyDataManager ) ) as Stage_DifficultyDataManager;
			}
		}
		
		return s_instance; 
	} }
	
	public bool									m_DebugMessage = false;

	/// <summary>
	/// Keyed by int_DifficultyTID. The first row read for a key is the one kept.
	/// </summary>
	private Dictionary<int, Stage_DifficultyData>		m_TemplateContainer = new Dictionary<int, Stage_DifficultyData>();



	/// <summary>
	/// Member suffixes match the column names in the select list, and values 0 to 33 match the
	/// positions recorded in Arr_Column. The query is written out literally, though, so the two are
	/// kept in step by hand.
	/// </summary>
	public enum					eDBFIELD
	{
		eSTAGEDIFFICULTYDBFIELD_int_DifficultyTID = 0,
		eSTAGEDIFFICULTYDBFIELD_short_Difficulty,
		eSTAGEDIFFICULTYDBFIELD_short_PartyNum,
		eSTAGEDIFFICULTYDBFIELD_int_MobLevel,
		eSTAGEDIFFICULTYDBFIELD_float_MobScale,
		eSTAGEDIFFICULTYDBFIELD_float_Exp,
		eSTAGEDIFFICULTYDBFIELD_float_Gold,
		eSTAGEDIFFICULTYDBFIELD_float_PhyAtk,
		eSTAGEDIFFICULTYDBFIELD_float_PhyDef,
		eSTAGEDIFFICULTYDBFIELD_float_PhyCri,
		eSTAGEDIFFICULTYDBFIELD_float_PhyEva,
		eSTAGEDIFFICULTYDBFIELD_float_MaxHP,
		eSTAGEDIFFICULTYDBFIELD_float_MaxMP,
		eSTAGEDIFFICULTYDBFIELD_float_MoveSpd,
		eSTAGEDIFFICULTYDBFIELD_float_AtkSpd,
		eSTAGEDIFFICULTYDBFIELD_float_CastSpd,
		eSTAGEDIFFICULTYDBFIELD_float_PhyHit,
		eSTAGEDIFFICULTYDBFIELD_float_CriRate,
		eSTAGEDIFFICULTYDBFIELD_float_CounterAddDmgRate,
		eSTAGEDIFFICULTYDBFIELD_float_BackAtkAddCri,
		eSTAGEDIFFICULTYDBFIELD_float_Fire,
		eSTAGEDIFFICULTYDBFIELD_float_Water,
		eSTAGEDIFFICULTYDBFIELD_float_Light,
		eSTAGEDIFFICULTYDBFIELD_float_Nature,
		eSTAGEDIFFICULTYDBFIELD_float_Dark,
		eSTAGEDIFFICULTYDBFIELD_float_FireRes,
		eSTAGEDIFFICULTYDBFIELD_float_WaterRes,
		eSTAGEDIFFICULTYDBFIELD_float_LightRes,
		eSTAGEDIFFICULTYDBFIELD_float_NatureRes,
		eSTAGEDIFFICULTYDBFIELD_float_DarkRes,
		eSTAGEDIFFICULTYDBFIELD_short_MobAggroLink,
		eSTAGEDIFFICULTYDBFIELD_float_MobSightRange,
		eSTAGEDIFFICULTYDBFIELD_float_MobAggroRange,
		eSTAGEDIFFICULTYDBFIELD_float_MobMaxChaseDistance,
	}
	
	void 		Awake()
	{
		if( null == s_instance ) 
		{
			s_instance = this;
		}
	}

	//DB를 엽니다.
	public bool	OpenDB()
	{
		// Failures are logged only when m_DebugMessage is on. The false return makes
		// LoadTemplateFullLoad skip the read.
		if (TemplateDataManager.instance == null)
		{
			if( m_DebugMessage ) Util.DebugLog ("TemplateDataManager.instance.SQLITEHANDLER == null");
			return false;
		}

		if( TemplateDataManager.instance.SQLITEHANDLER == null )
		{
			if( m_DebugMessage ) Util.DebugLog ("TemplateDataManager.instance.SQLITEHANDLER == null");
			return false;
		}		

		
		
		TemplateDataManager.instance.SQLITEHANDLER.SetDir( "Design" );
		TemplateDataManager.instance.SQLITEHANDLER.OpenDB ( "Stage_Difficulty", false );

        return true;
	}
	//DB를 닫습니다.
	public void CloseDB()
	{
		if (TemplateDataManager.instance == null)
		{
			return;
		}
		
		TemplateDataManager.instance.SQLITEHANDLER.CloseDB ( );
	}
	
	void	OnApplicationQuit()
	{
		if( m_DebugMessage ) Util.DebugLog ("[OnApplicationQuit] Stage_DifficultyDataManager");
		
		// The container is emptied and released at quit, while s_instance stays set.
		m_TemplateContainer.Clear ();
		m_TemplateContainer = null;
	}
	
	// Use this for initialization
	void 		Start () 
	{
	
	}
	
	public Stage_DifficultyData GetTemplateData( int nTID )
	{
		// Returns null for a TID that was not loaded, including when no load has run yet.
		if( false == m_TemplateContainer.ContainsKey( nTID ) ) return null;
		
		return m_TemplateContainer[ nTID ];
	}
	
    /// <summary>
    /// Unlike the other managers, this checks for no .db file and writes no cache. It returns
    /// false when OpenDB fails, leaving the container as it was.
    /// </summary>
    private bool LoadTemplateFullLoad()
    {
        //Select 문 만들기.
        string strQry = string.Empty;
        List<int> Arr_Column = new List<int>();

        // Columns are appended one at a time with their positions, from int_DifficultyTID at 0 to
        // float_MobMaxChaseDistance at 33. The list goes to SetDBData together with the reader.
        strQry = " int_DifficultyTID ";
        Arr_Column.Add(0);

        strQry += ", short_Difficulty ";
        Arr_Column.Add(1);
        
        strQry += ", short_PartyNum ";
        Arr_Column.Add(2);
        
        strQry += ", int_MobLevel ";
        Arr_Column.Add(3);
        
        strQry += ", float_MobScale ";
        Arr_Column.Add(4);
        
        strQry += ", float_Exp ";
        Arr_Column.Add(5);
        
        strQry += ", float_Gold ";
        Arr_Column.Add(6);
        
        strQry += ", float_PhyAtk ";
        Arr_Column.Add(7);
        
        strQry += ", float_PhyDef ";
        Arr_Column.Add(8);
        
        strQry += ", float_PhyCri ";
        Arr_Column.Add(9);
        
        strQry += ", float_PhyEva ";
        Arr_Column.Add(10);
        
        strQry += ", float_MaxHP ";
        Arr_Column.Add(11);
        
        strQry += ", float_MaxMP ";
        Arr_Column.Add(12);
        
        strQry += ", float_MoveSpd ";
        Arr_Column.Add(13);
        
        strQry += ", float_AtkSpd ";
        Arr_Column.Add(14);
        
        strQry += ", float_CastSpd ";
        Arr_Column.Add(15);
        
        strQry += ", float_PhyHit ";
        Arr_Column.Add(16);
        
        strQry += ", float_CriRate ";
        Arr_Column.Add(17);
        
        strQry += ", float_CounterAddDmgRate ";
        Arr_Column.Add(18);
        
        strQry += ", float_BackAtkAddCri ";
        Arr_Column.Add(19);
        
        strQry += ", float_Fire ";
        Arr_Column.Add(20);
        
        strQry += ", float_Water ";
        Arr_Column.Add(21);
        
        strQry += ", float_Light ";
        Arr_Column.Add(22);
        
        strQry += ", float_Nature ";
        Arr_Column.Add(23);
        
        strQry += ", float_Dark ";
        Arr_Column.Add(24);
        
        strQry += ", float_FireRes ";
        Arr_Column.Add(25);
        
        strQry += ", float_WaterRes ";
        Arr_Column.Add(26);
        
        strQry += ", float_LightRes ";
        Arr_Column.Add(27);
        
        strQry += ", float_NatureRes ";
        Arr_Column.Add(28);
        
        strQry += ", float_DarkRes ";
        Arr_Column.Add(29);
        
        strQry += ", short_MobAggroLink ";
        Arr_Column.Add(30);
        
        strQry += ", float_MobSightRange ";
        Arr_Column.Add(31);
        
        strQry += ", float_MobAggroRange ";
        Arr_Column.Add(32);

        strQry += ", float_MobMaxChaseDistance ";
        Arr_Column.Add(33);



        if (true == this.OpenDB() )
        {
            System.Data.IDataReader pReader = TemplateDataManager.instance.ReadFullSelectTableToDataReader("Stage_Difficulty", strQry);

            // A null reader or zero columns closes the DB and returns false with nothing added.
            if (null == pReader || pReader.FieldCount <= 0)
            {
                this.CloseDB();
                return false;
            }

            Stage_DifficultyData pkNewData = null;

            while (pReader.Read())
            {
                pkNewData = new Stage_DifficultyData();
                pkNewData.SetDBData(pReader, Arr_Column);

                // The container is not cleared before reading. On a second load, every TID is
                // therefore already present, so each new row is logged as an overlap and dropped,
                // and the first values stay.
                if (m_TemplateContainer.ContainsKey(pkNewData.int_DifficultyTID))
                {
                    Debug.LogError("Find Overlap Key" + pkNewData.int_DifficultyTID.ToString());
                    pkNewData = null;
                }
                else
                {
                    m_TemplateContainer.Add(pkNewData.int_DifficultyTID, pkNewData);
                }
            }

            // The DB is closed only after the reader runs out of rows, before true is returned.
            this.CloseDB();
        }
        else
        {
            return false;
        }

        return true;
    }
	

}
