/*
 * Loads stage definitions keyed by int_StageTID and answers queries about them for other game
 * code. LoadTemplateFullLoad reads the exported Stage_base table through TemplateDataManager and
 * then writes a binary cache with SaveTemplate; LoadTemplate rebuilds the container from such a
 * cache. Some lookups return null, an empty list or an empty string on a miss. Others index the
 * dictionary directly and throw KeyNotFoundException for an unknown TID. Three flags and an index
 * are also kept here for other code to read and set; loading and saving never touch them.
 */
using UnityEngine;
using System.Collections.Generic;

public class Stage_BaseDataManager : MonoBehaviour
{
	private static Stage_BaseDataManager	s_instance 	= null;
	/// <summary>
	/// Finds an existing component in the scene, or logs an error and creates one on a new
	/// GameObject. Awake registers only the first component it sees.
	/// </summary>
	public static Stage_BaseDataManager 	instance 	{ get { 
		if( null == s_instance ) { 
			s_instance = FindObjectOfType( typeof( Stage_BaseDataManager ) ) as Stage_BaseDataManager;
			if( null == s_instance ) {
				Debug.LogError("Stage_BaseDataManager");
				
				GameObject obj = new GameObject();
				obj.name = "Stage_BaseDataManager";
	
				s_instance = obj.AddComponent( typeof( Stage_BaseDataManager ) ) as Stage_BaseDataManager;
			}
		}
		
		return s_instance; 
	} }
	
	public bool									m_DebugMessage = false;

	/// <summary>
	/// Keyed by int_StageTID. The first row for a key wins, and later duplicates are logged and
	/// dropped.
	/// </summary>
	private Dictionary<int, Stage_BaseData>		m_TemplateContainer = new Dictionary<int, Stage_BaseData>();

    /// <summary>
    /// Plain state read and written only through the properties at the end of the class. The flags
    /// start false and the index starts at 0.
    /// </summary>
    private bool                    m_WorldFirstOpenCheck;
    private bool                    m_LockEffect;
    private bool                    m_CloudEffect;

    private int                     m_MoveThemeIndex = 0;


	/// <summary>
	/// The select list in LoadTemplateFullLoad spells its column names as literals rather than
	/// taking them from these members. The enum values 0 to 34 line up with the positions recorded
	/// there, so the two must be kept in step by hand.
	/// </summary>
	public enum					eDBFIELD
	{
		eSTAGEBASEDBFIELD_int_ThemeTID=0,
		eSTAGEBASEDBFIELD_text_ThemeName,
		eSTAGEBASEDBFIELD_int_StageTID,
		eSTAGEBASEDBFIELD_int_StageGroupTID,
		eSTAGEBASEDBFIELD_int_StartZoneTID,
		eSTAGEBASEDBFIELD_int_NextStageTID,
		eSTAGEBASEDBFIELD_int_OpenStageTID,
		eSTAGEBASEDBFIELD_int_StageType,
		eSTAGEBASEDBFIELD_text_StageName,
		eSTAGEBASEDBFIELD_text_UseStageName,
		eSTAGEBASEDBFIELD_text_StageEvnetLua,
		eSTAGEBASEDBFIELD_int_StageMinLevel,
		eSTAGEBASEDBFIELD_int_StageMaxLevel,
		eSTAGEBASEDBFIELD_int_CoolTime,
		eSTAGEBASEDBFIELD_int_StageClearLimitTime,
		eSTAGEBASEDBFIELD_int_BossClearLimitTime,
		eSTAGEBASEDBFIELD_int_StageClearRewardGroupTID,
		eSTAGEBASEDBFIELD_int_RankRewardTID,
		eSTAGEBASEDBFIELD_int_StageClearExp,
		eSTAGEBASEDBFIELD_int_StageClearGold,
		eSTAGEBASEDBFIELD_text_ThemeTextureName,
		eSTAGEBASEDBFIELD_text_ThemeAtlasName,
		eSTAGEBASEDBFIELD_text_StageTextureName,
		eSTAGEBASEDBFIELD_text_StageAtlasName,
		eSTAGEBASEDBFIELD_int_FlagPosition_X,
		eSTAGEBASEDBFIELD_int_FlagPosition_Y,
		eSTAGEBASEDBFIELD_text_InfoTextureName,
		eSTAGEBASEDBFIELD_text_InfoAtlasName,
		eSTAGEBASEDBFIELD_text_StageInfo,
		eSTAGEBASEDBFIELD_text_BossAltasName,
		eSTAGEBASEDBFIELD_text_BossTexureName,
		eSTAGEBASEDBFIELD_text_StageExplain,
		eSTAGEBASEDBFIELD_int_RevivalUse,
		eSTAGEBASEDBFIELD_int_UseCount,
		eSTAGEBASEDBFIELD_int_RevivalCount,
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
		// Failures are logged only when m_DebugMessage is set. A false return makes the loader
		// skip the read entirely.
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
		TemplateDataManager.instance.SQLITEHANDLER.OpenDB ( "Stage_base", false );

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
		if( m_DebugMessage ) Util.DebugLog ("[OnApplicationQuit] Stage_BaseDataManager");
		
		// The container is emptied and released at quit, but s_instance is left set, unlike in
		// Sound_BaseDataManager.
		m_TemplateContainer.Clear ();
		m_TemplateContainer = null;
	}

    public bool LoadTemplateFullLoad()
    {
        string strFULLPATH = Application.persistentDataPath + "/Export/" + "Stage_base";

        strFULLPATH += ".db";

        if (false == System.IO.File.Exists(strFULLPATH)) return false;

        //Select 문 만들기.
        string strQry = string.Empty;
        List<int> Arr_Column = new List<int>();

        // Column names are appended in table order and each position is pushed onto Arr_Column.
        // The list ends with int_RevivalCount at position 34, giving 35 columns in all, and
        // SetDBData receives the reader together with this list.
        strQry = " int_ThemeTID ";
        Arr_Column.Add(0);

        strQry += ", text_ThemeName ";
        Arr_Column.Add(1);

        strQry += ", int_StageTID ";
        Arr_Column.Add(2);

        strQry += ", int_StageGroupTID ";
        Arr_Column.Add(3);
        
        strQry += ", int_StartZoneTID ";
        Arr_Column.Add(4);

        strQry += ", int_NextStageTID ";
        Arr_Column.Add(5);
        
        strQry += ", int_OpenStageTID ";
        Arr_Column.Add(6);

        strQry += ", int_StageType ";
        Arr_Column.Add(7);

        strQry += ", text_StageName ";
        Arr_Column.Add(8);
        
        strQry += ", text_UseStageName ";
        Arr_Column.Add(9);

        strQry += ", text_StageEvnetLua ";
        Arr_Column.Add(10);
        
        strQry += ", int_StageMinLevel ";
        Arr_Column.Add(11);

        strQry += ", int_StageMaxLevel ";
        Arr_Column.Add(12);
        
        strQry += ", int_CoolTime ";
        Arr_Column.Add(13);

        strQry += ", int_StageClearLimitTime ";
        Arr_Column.Add(14);
        
        strQry += ", int_BossClearLimitTime ";
        Arr_Column.Add(15);

        strQry += ", int_StageClearRewardGroupTID ";
        Arr_Column.Add(16);
        
        strQry += ", int_RankRewardTID ";
        Arr_Column.Add(17);

        strQry += ", int_StageClearExp ";
        Arr_Column.Add(18);
        
        strQry += ", int_StageClearGold ";
        Arr_Column.Add(19);

        strQry += ", text_ThemeTextureName ";
        Arr_Column.Add(20);
        
        strQry += ", text_ThemeAtlasName ";
        Arr_Column.Add(21);

        strQry += ", text_StageTextureName ";
        Arr_Column.Add(22);
        
        strQry += ", text_StageAtlasName ";
        Arr_Column.Add(23);

        strQry += ", int_FlagPosition_X ";
        Arr_Column.Add(24);
        
        strQry += ", int_FlagPosition_Y ";
        Arr_Column.Add(25);

        strQry += ", text_InfoTextureName ";
        Arr_Column.Add(26);
        
        strQry += ", text_InfoAtlasName ";
        Arr_Column.Add(27);

        strQry += ", text_StageInfo ";
        Arr_Column.Add(28);
        
        strQry += ", text_BossAltasName ";
        Arr_Column.Add(29);

        strQry += ", text_BossTexureName ";
        Arr_Column.Add(30);
        
        strQry += ", text_StageExplain ";
        Arr_Column.Add(31);

        strQry += ", int_RevivalUse ";
        Arr_Column.Add(32);
        
        strQry += ", int_UseCount ";
        Arr_Column.Add(33);

        strQry += ", int_RevivalCount ";
        Arr_Column.Add(34);

        if (true == this.OpenDB())
        {
            System.Data.IDataReader pReader = TemplateDataManager.instance.ReadFullSelectTableToDataReader("Stage_base", strQry);

            // A null reader or a reader with zero columns closes the DB and returns false with
            // nothing added.
            if (null == pReader || pReader.FieldCount <= 0)
            {
                this.CloseDB();
                return false;
            }

            Stage_BaseData pkNewData = null;

            while (pReader.Read())
            {
                pkNewData = new Stage_BaseData();
                pkNewData.SetDBData(pReader, Arr_Column);

                // The container is not cleared before the query. A TID that is already present
                // keeps its earlier row, and the new one is logged and discarded.
                if (m_TemplateContainer.ContainsKey(pkNewData.int_StageTID))
                {
                    Debug.LogError("Find Overlap Key" + pkNewData.int_StageTID.ToString());
                    pkNewData = null;
                }
                else
                {
                    m_TemplateContainer.Add(pkNewData.int_StageTID, pkNewData);
                }
            }

            this.CloseDB();
        }
        else
        {
            return false;
        }

        // A successful read always ends by writing the whole container to Stage_base.gd in a
        // date-named folder under the project data path.
        string strPath = Application.dataPath + "/CustomAssetBundle/" + Util.GetCurrentDate();
        string strFileName = Util.MakeDiectory(strPath) + "Stage_base.gd";
        Debug.LogError(strFileName);

        SaveTemplate(strFileName);


        return true;
	}
	
	public bool    LoadTemplate( string FileName ) 
	{
		if (false == System.IO.File.Exists (FileName))	return false;
		
		// Only the container is reset here; the flags and MoveThemeIndex keep their values across
		// a reload.
		m_TemplateContainer.Clear ();
		
		System.IO.FileStream pStream = System.IO.File.OpenRead ( FileName );
		if( null != pStream )
		{
			System.IO.BinaryReader pReader = new System.IO.BinaryReader ( pStream );
			if( null != pReader )
			{
				int verHeader = 0;
				
				// The version header is read past but not compared against anything.
				verHeader		= pReader.ReadInt32();

				// The record count comes from SaveTemplate. Each LoadData call must consume
				// exactly what one SaveData call wrote.
				int dwCount = pReader.ReadInt32();
				
				for (int i = 0; i < dwCount; ++i)
				{
					Stage_BaseData	pkNewData = new Stage_BaseData ();
					
					pkNewData.LoadData( pReader );

					if( m_TemplateContainer.ContainsKey( pkNewData.int_StageTID ) == false ) 
					{ 
						m_TemplateContainer.Add ( pkNewData.int_StageTID, pkNewData );
					}
					else
					{ 
						Debug.LogError("Find Overlap Key" + pkNewData.int_StageTID.ToString());
						pkNewData = null;
					}
				}	
				
				pReader.Close ();
			}
			
			pStream.Close ();		
		}
		
		return true;
	}

	public void		SaveTemplate( string FileName )
	{
		System.IO.FileStream pStream = System.IO.File.Open ( FileName, System.IO.FileMode.Create );
		if( null != pStream )
		{
			System.IO.BinaryWriter pWriter = new System.IO.BinaryWriter ( pStream );
			if( null != pWriter )
			{
				// 버전
				int verHeader	= 100000;	// 버전
				
				pWriter.Write( verHeader );
				
				
				int dwCount = m_TemplateContainer.Count;
				
				pWriter.Write ( dwCount );
				
				foreach( KeyValuePair<int,Stage_BaseData> kvp in m_TemplateContainer )
				{
					Stage_BaseData 	pkData = kvp.Value;
	
					pkData.SaveData( pWriter );
				}
				
				pWriter.Close ();
			}
			
			pStream.Close ();		
		}
	}

    /// <summary>
    /// 던전으로 되어있는 Field 를 찾아낸다 Field 를 두개 이상 진입할수있기때문에 Group별로 구분을 못했을 경우 받아냄 Count는 Stage Count로 치환합니다
    /// </summary>
    /// <returns></returns>
    public int GetDungeonStageNum()
    {
        // Counts every stage whose int_StageType is STAGE_TYPE_DUNGEON, whatever its theme or
        // group. With 10 stages of which 3 are dungeons, the result is 3.
        int Count = 0;
        foreach (KeyValuePair<int, Stage_BaseData> pair in m_TemplateContainer)
        {
            if (pair.Value.int_StageType == STAGE_TYPE.STAGE_TYPE_DUNGEON)
            {
                Count++;
            }
        }
        return Count;
    }

    /// <summary>
    /// Returns the live dictionary rather than a copy, so edits made through it affect every lookup
    /// here.
    /// </summary>
    public Dictionary<int, Stage_BaseData> GetTemplateContainer()
    {
        return m_TemplateContainer;
    }
	
	/// <summary>
	/// Returns null for an unknown TID. The Get_ accessors below index directly and throw instead.
	/// </summary>
	public Stage_BaseData GetTemplateData( int nTID )
    {
        if (m_TemplateContainer.ContainsKey(nTID))
        {
            return m_TemplateContainer[nTID];
        }
        return null;
    }

    /// <summary>
    /// Indexes directly, so an unknown StageTID throws KeyNotFoundException rather than returning a
    /// default.
    /// </summary>
    public int Get_ThemeTID(int StageTID)
    {
        return m_TemplateContainer[StageTID].int_ThemeTID;
    }
    // 이펙트체크 
    public bool Check_WordMap_Effect(int TopStageTID)
    {
        bool CheckValue = false;

        // Returns true only when the stage exists and its int_CoolTime is above zero. An unknown
        // TID or a cool time of 0 gives false.
        if(m_TemplateContainer.ContainsKey(TopStageTID))
        {
            if(m_TemplateContainer[TopStageTID].int_CoolTime > 0)
            {
                CheckValue = true;
            }
        }

        return CheckValue;

    }

    public List<Stage_BaseData> Get_StageInfoOfTheme(int ThemeTID)
    {
        // Builds a new list on every call, in dictionary enumeration order. The list is empty when
        // no stage carries the theme.
        List<Stage_BaseData> MapStageList = new List<Stage_BaseData>();

        foreach (KeyValuePair<int, Stage_BaseData> pair in m_TemplateContainer)
        {
            if (pair.Value.int_ThemeTID == ThemeTID)
            {
                MapStageList.Add(pair.Value);
            }
        }

        return MapStageList;
    }

    public Stage_BaseData Get_StageBaseInfo(int StageTID)
    {
        return m_TemplateContainer[StageTID];
    }

    //Stage 이름 
    public string Get_StageNameText(int StageGroupTID)
    {
        // Several stages can share a group, so the name of the first one enumerated is returned.
        // When none match, the result is string.Empty.
        foreach (KeyValuePair<int, Stage_BaseData> pair in m_TemplateContainer)
        {
            if (pair.Value.int_StageGroupTID == StageGroupTID)
            {
                return pair.Value.text_StageName;
            }
        }

        return string.Empty;
    }

    /// <summary>
    /// 스테이지 변경
    /// </summary>
    /// <param name="StageTID"></param>
    public bool Check_StageGroupChange(int StageTID)
    {
        // Looks up the stage's group TID and passes it, with the stage TID, to
        // Stage_GroupDataManager, returning that answer unchanged. An unknown StageTID throws
        // before the call is made.
        return Stage_GroupDataManager.instance.Check_OpenType(m_TemplateContainer[StageTID].int_StageGroupTID, StageTID);
    }

    /// <summary>
    /// 부활석 사용여부
    /// </summary>
    /// <param name="StageTID"></param>
    /// <returns></returns>
    public int Get_RevivalUse(int StageTID)
    {
        // Direct index, as with Get_UseCount and Get_RevivalCount below; an unknown StageTID
        // throws.
        return m_TemplateContainer[StageTID].int_RevivalUse;
    }

    /// <summary>
    /// 스테이지 사용 횟수 체크
    /// </summary>
    /// <param name="StageTID"></param>
    /// <returns></returns>
    public int Get_UseCount(int StageTID)
    {
        return m_TemplateContainer[StageTID].int_UseCount;
    }
    /// <summary>
    /// 부활횟수 체크
    /// </summary>
    /// <param name="StageTID"></param>
    /// <returns></returns>
    public int Get_RevivalCount(int StageTID)
    {
        return m_TemplateContainer[StageTID].int_RevivalCount;
    }

    /// <summary>
    /// Getter and setter only, with no checks or side effects; nothing in this class reads the
    /// value itself.
    /// </summary>
    public bool WorldFirstOpenCheck
    {
        get { return m_WorldFirstOpenCheck; }
        set { m_WorldFirstOpenCheck = value; }
    }

    public bool LockEffectCheck
    {
        get { return m_LockEffect; }
        set { m_LockEffect = value; }
    }

    public bool CloudEffectOpenCheck
    {
        get { return m_CloudEffect; }
        set { m_CloudEffect = value; }
    }

    /// <summary>
    /// Defaults to 0 and is stored without range checks, so any int a caller sets is kept.
    /// </summary>
    public int MoveThemeIndex
    {
        get { return m_MoveThemeIndex; }
        set { m_MoveThemeIndex = value; }
    }
}
