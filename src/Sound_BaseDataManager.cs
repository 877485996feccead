/*
 * Holds sound rows keyed by sound TID and also grouped into buckets by their short_SoundLoad
 * value. Rows come either from the exported SQLite table through LoadTemplateFullLoad, which then
 * writes a binary cache with SaveTemplate, or from such a cache through LoadTemplate. Both load
 * paths end by rebuilding the buckets with MakeSplitTemplateByLoadType, so the buckets match the
 * container only after a load. One shared instance is reached through the static instance
 * property.
 */
using UnityEngine;
using System.Collections.Generic;

public class Sound_BaseDataManager : MonoBehaviour
{
	/// <summary>
	/// One bucket of sounds that share a load-type value. pTemplateList maps sound TID to row, and
	/// LoadType stays -1 until a row is placed in the bucket.
	/// </summary>
	public class SoundFromLoadType
	{
		public int									nCount = 0;

        public Dictionary<int, Sound_BaseData>      pTemplateList = new Dictionary<int, Sound_BaseData>();

        public int                                  LoadType = -1;
	}

	private static Sound_BaseDataManager	s_instance 	= null;
	/// <summary>
	/// Returns the cached instance if there is one. Otherwise it uses the first instance found in
	/// the scene, or logs an error and attaches a new component to a fresh GameObject.
	/// </summary>
	public static Sound_BaseDataManager 	instance 	{ get { 
		if( null == s_instance ) { 
			s_instance = FindObjectOfType( typeof( Sound_BaseDataManager ) ) as Sound_BaseDataManager;
			if( null == s_instance ) {
				Debug.LogError("Sound_BaseDataManager");
				
				GameObject obj = new GameObject();
				obj.name = "Sound_BaseDataManager";
	
				s_instance = obj.AddComponent( typeof( Sound_BaseDataManager ) ) as Sound_BaseDataManager;
			}
		}
		
		return s_instance; 
	} }
	


	public bool									m_DebugMessage = false;

	/// <summary>
	/// Master table keyed by int_SoundTID. The first row seen for a TID is kept, and later rows
	/// with that TID are logged and dropped.
	/// </summary>
	private Dictionary<int, Sound_BaseData>		m_TemplateContainer = new Dictionary<int, Sound_BaseData>();
    public Dictionary<int, SoundFromLoadType>       m_SplitTemplateByLoadType = new Dictionary<int, SoundFromLoadType>();

	/// <summary>
	/// Member names become the column names in the select list that LoadTemplateFullLoad builds.
	/// Their values 0 to 6 match the positions it records, so renaming or reordering a member
	/// changes the query.
	/// </summary>
	public enum					eDBFIELD
	{
		int_SoundTID = 0,
        text_BundlePathName,
		text_BundleName,
		text_SoundName,
		float_SoundStartTime,
		float_SoundVolume,
		short_SoundLoad,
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
		if (TemplateDataManager.instance == null)
		{
			Debug.LogError("TemplateDataManager.instance.SQLITEHANDLER == null");
			return false;
		}

		if( TemplateDataManager.instance.SQLITEHANDLER == null )
		{
			Debug.LogError("TemplateDataManager.instance.SQLITEHANDLER == null");
			return false;
		}		

		
		
		TemplateDataManager.instance.SQLITEHANDLER.SetDir( "Design" );
		TemplateDataManager.instance.SQLITEHANDLER.OpenDB ( "Sound_Base", false );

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
		if( m_DebugMessage ) Util.DebugLog ("[OnApplicationQuit] Sound_BaseDataManager");

		// Clears the static reference so that the next access to instance searches the scene
		// again.
		s_instance		= null;
		
		m_TemplateContainer.Clear ();
		m_TemplateContainer = null;
	}
	
	// Use this for initialization
	void 		Start () 
	{
	
	}

	public bool			LoadTemplateFullLoad()
	{
		string strFULLPATH		= Application.persistentDataPath + "/Export/" + "Sound_Base";
		
		strFULLPATH				+= ".db";
		
		if (false == System.IO.File.Exists (strFULLPATH))	return false;
		
		//Select 문 만들기.
        string strQry = string.Empty;
        List<int> Arr_Column = new List<int>();

        // Each column name is appended in turn and its position is recorded in Arr_Column. For
        // example, the first two give " int_SoundTID , text_BundlePathName " with positions 0 and
        // 1.
        strQry = " " + eDBFIELD.int_SoundTID.ToString() + " ";
        Arr_Column.Add(0);

        strQry += ", " + eDBFIELD.text_BundlePathName.ToString() + " ";
        Arr_Column.Add(1);

        strQry += ", " + eDBFIELD.text_BundleName.ToString() + " ";
        Arr_Column.Add(2);
        
        strQry += ", " + eDBFIELD.text_SoundName.ToString() + " ";
        Arr_Column.Add(3);
        
        strQry += ", " + eDBFIELD.float_SoundStartTime.ToString() + " ";
        Arr_Column.Add(4);

        strQry += ", " + eDBFIELD.float_SoundVolume.ToString() + " ";
        Arr_Column.Add(5);
        
        strQry += ", " + eDBFIELD.short_SoundLoad.ToString() + " ";
        Arr_Column.Add(6);

		if( true == this.OpenDB () )
		{
			System.Data.IDataReader pReader = TemplateDataManager.instance.ReadFullSelectTableToDataReader( "Sound_Base", strQry );
			
			// A null reader, or one with no columns, closes the DB and returns false with nothing
			// added.
			if( null == pReader || pReader.FieldCount <= 0 ) 
			{
				this.CloseDB ();
				return false;
			}
			
			Sound_BaseData	pkNewData = null;
			
			while( pReader.Read() )
			{
				pkNewData = new Sound_BaseData ();
				pkNewData.SetDBData( pReader, Arr_Column );

				// The container is not cleared before the query. A TID that is already held, from
				// this query or an earlier load, keeps its old row, and the new row is logged and
				// discarded.
				if( m_TemplateContainer.ContainsKey( pkNewData.int_SoundTID ) ) 
				{ 
                    Debug.LogError("Find Overlap Key" + pkNewData.int_SoundTID.ToString());
					pkNewData = null;
                }
				else
				{
					m_TemplateContainer.Add( pkNewData.int_SoundTID, pkNewData );
				}
			}
             
			this.CloseDB ();
		}
		else
		{
			return false;
		}

        // Existing buckets are cleared here so MakeSplitTemplateByLoadType can add the rows again
        // without duplicate keys.
        m_SplitTemplateByLoadType.Clear();
        MakeSplitTemplateByLoadType();

        // After a successful read, the whole container is written as Sound_Base.gd in a date-named
        // folder under the project data path.
        string strPath = Application.dataPath + "/CustomAssetBundle/" + Util.GetCurrentDate();
        string strFileName = Util.MakeDiectory(strPath) + "Sound_Base.gd";
        Debug.LogError(strFileName);

        SaveTemplate(strFileName);


		return true;
	}
	
	public bool    LoadTemplate( string FileName ) 
	{
		if (false == System.IO.File.Exists (FileName))	return false;
		
		m_TemplateContainer.Clear ();

        // Each bucket's inner dictionary is emptied before the bucket map is cleared. Dictionaries
        // handed out earlier by GetSplitTemplateList therefore end up empty too.
        foreach (KeyValuePair<int, SoundFromLoadType> pair in m_SplitTemplateByLoadType)
        {
            if (pair.Value.pTemplateList != null)
                pair.Value.pTemplateList.Clear();
        }

        m_SplitTemplateByLoadType.Clear();

		System.IO.FileStream pStream = System.IO.File.OpenRead ( FileName );
		if( null != pStream )
		{
			System.IO.BinaryReader pReader = new System.IO.BinaryReader ( pStream );
			if( null != pReader )
			{
				// The header is read only to move past it; its value does not change how records
				// are read.
				int verHeader = 0;

				verHeader		= pReader.ReadInt32();

				// This is the record count that SaveTemplate wrote. Each LoadData call must
				// consume exactly what SaveData wrote for one record.
				int dwCount = pReader.ReadInt32();
				
				for (int i = 0; i < dwCount; ++i)
				{
					Sound_BaseData	pkNewData = new Sound_BaseData ();
					
					pkNewData.LoadData( pReader );

					if( m_TemplateContainer.ContainsKey( pkNewData.int_SoundTID ) == false ) 
					{ 
						m_TemplateContainer.Add ( pkNewData.int_SoundTID, pkNewData );
					}
					else
					{ 
						Debug.LogError("Find Overlap Key" + pkNewData.int_SoundTID.ToString());
						pkNewData = null;
					}
				}	
				
				pReader.Close ();
			}
			
			pStream.Close ();		
		}
        MakeSplitTemplateByLoadType();


		return true;
	}

    /// <summary>
    /// Walks the master container once and puts each row into the bucket for its short_SoundLoad,
    /// creating the bucket the first time that value appears. nCount is set to the list size plus
    /// one just before the add, so afterwards it equals the size: a bucket holding 2 sounds gets
    /// nCount 3 when the third arrives.
    /// </summary>
    private void MakeSplitTemplateByLoadType()
    {

        foreach (KeyValuePair<int, Sound_BaseData> pair in m_TemplateContainer)
        {
            Sound_BaseData data = pair.Value;

            if (!m_SplitTemplateByLoadType.ContainsKey(data.short_SoundLoad))
            {
                SoundFromLoadType newObj = new SoundFromLoadType();

                newObj.LoadType = data.short_SoundLoad;
                newObj.nCount = newObj.pTemplateList.Count + 1;
                newObj.pTemplateList.Add(data.int_SoundTID, data);
                m_SplitTemplateByLoadType.Add(data.short_SoundLoad, newObj);
            }
            else
            {
                SoundFromLoadType fromLoadType = m_SplitTemplateByLoadType[data.short_SoundLoad];

                fromLoadType.LoadType = data.short_SoundLoad;
                fromLoadType.nCount = fromLoadType.pTemplateList.Count + 1;
                fromLoadType.pTemplateList.Add(data.int_SoundTID, data);
            }
        }
    
    }

    /// <summary>
    /// Returns null for a load type with no rows; otherwise it returns the bucket's own dictionary,
    /// not a copy.
    /// </summary>
    public Dictionary<int, Sound_BaseData> GetSplitTemplateList(int LoadType)
    {
        if (!m_SplitTemplateByLoadType.ContainsKey(LoadType))
        {
            return null;
        }

        SoundFromLoadType pData = m_SplitTemplateByLoadType[LoadType];

        return pData.pTemplateList;
    }
	
    public Dictionary<int, Sound_BaseData> GetTemplateData( )
    {
        return m_TemplateContainer;
    }

	//-----------------------------------
	// 저장....
	//-----------------------------------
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
				
				foreach( KeyValuePair<int,Sound_BaseData> kvp in m_TemplateContainer )
				{
					Sound_BaseData 	pkData = kvp.Value;
	
					pkData.SaveData( pWriter );
				}
				
				pWriter.Close ();
			}
			
			pStream.Close ();		
		}
	}
    
    /// <summary>
    /// Returns null for an unknown TID instead of throwing.
    /// </summary>
    public Sound_BaseData FindSoundData(int SoundID)
    {
        if (!m_TemplateContainer.ContainsKey(SoundID))
        {            
            return null;
        }

        return m_TemplateContainer[SoundID];
    }

}
