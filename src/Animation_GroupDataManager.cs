/*
 * Keeps a table of animation-group records keyed by int_KeyTID and moves it between three forms:
 * an SQLite table read through TemplateDataManager, an in-memory dictionary, and a binary .gd
 * file. LoadTemplateFullLoad opens the database, reads every row into the dictionary, closes the
 * database and then calls SaveTemplate to write the .gd file. LoadTemplate rebuilds the dictionary
 * from such a file. SaveTemplate and LoadTemplate share one layout: an int32 version, an int32
 * record count, then each record's own data. Animation_GroupData's SaveData and LoadData must
 * therefore stay in step. Lookups go through GetTemplateData or the container itself.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Data;
using System.IO;

public class Animation_GroupDataManager : MonoBehaviour
{
    private static Animation_GroupDataManager s_instance = null;
    /// <summary>
    /// Returns the scene's instance, searching the scene on first use; when none exists it logs an
    /// error and creates a new GameObject carrying the component, so callers get an instance
    /// instead of null.
    /// </summary>
    public static Animation_GroupDataManager instance
    {
        get
        {
            if (s_instance == null)
            {
                s_instance = (Animation_GroupDataManager)FindObjectOfType(typeof(Animation_GroupDataManager));

                if (s_instance == null)
                {
                    Debug.LogError("Animation_GroupDataManager");
                    GameObject obj = new GameObject("Animation_GroupDataManager");
                    s_instance = obj.AddComponent(typeof(Animation_GroupDataManager)) as Animation_GroupDataManager;
                }
            }

            return s_instance;
        }
    }

    /// <summary>
    /// The ordinals are the column positions passed in DBFieldIndex: int_KeyTID is 0 and the ten
    /// group columns follow as 1 through 10. The names are also used verbatim as the SQL column
    /// names.
    /// </summary>
    public enum eDBFIELD
    {
        int_KeyTID = 0, 
        int_AniGroupTID_01, 
        int_AniGroupTID_02, 
        int_AniGroupTID_03, 
        int_AniGroupTID_04, 
        int_AniGroupTID_05, 
        int_AniGroupTID_06, 
        int_AniGroupTID_07, 
        int_AniGroupTID_08, 
        int_AniGroupTID_09, 
        int_AniGroupTID_10, 
    }
    
	public bool m_DebugMessage = false;
	
    /// <summary>
    /// Filled by both loaders; when a key repeats, the first record read is kept.
    /// </summary>
    private Dictionary<int, Animation_GroupData> m_TemplateContainer = new Dictionary<int, Animation_GroupData>();

    /// <summary>
    /// Registers this component only when no singleton is set yet, so a second copy in the scene
    /// does not replace the first.
    /// </summary>
    private void Awake()
    {
        if (s_instance == null)
            s_instance = this;
    }

    /// <summary>
    /// Returns false without opening anything when the shared manager or its SQLite handler is
    /// missing. Otherwise it points the handler at the Design directory, opens the Animation_Group
    /// database and returns true once that call has been made.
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
        TemplateDataManager.instance.SQLITEHANDLER.OpenDB("Animation_Group", false);
        return true;
    }

    /// <summary>
    /// Closes whatever database the shared handler has open; the loader pairs it with each
    /// successful OpenDB, including the early exit on a bad reader.
    /// </summary>
    public void CloseDB()
    {
        if (TemplateDataManager.instance == null)
            return;

        TemplateDataManager.instance.SQLITEHANDLER.CloseDB();
    }

    /// <summary>
    /// After this runs the dictionary is null, so no loader or lookup may run later.
    /// </summary>
    private void OnApplicationQuit()
    {
		if( m_DebugMessage == true )
			Util.DebugLog( "[OnApplicationQuit] Animation_GroupDataManager" );
		
        s_instance = null;

        m_TemplateContainer.Clear();
        m_TemplateContainer = null;
    }

    void Start()
    {
    }

    /// <summary>
    /// Returns the live dictionary rather than a copy, so changes made by the caller alter what
    /// lookups and SaveTemplate see.
    /// </summary>
    public Dictionary<int, Animation_GroupData> GetTemplateContainer()
    {
        return m_TemplateContainer;
    }

    /// <summary>
    /// Returns null when nTID has no record, so callers must check the result.
    /// </summary>
    public Animation_GroupData GetTemplateData(int nTID)
    {
        if (m_TemplateContainer.ContainsKey(nTID) == true)
        {
            return m_TemplateContainer[nTID];
        }

        return null;
    }

    /// <summary>
    /// Builds the table from the SQLite export and then writes a .gd copy into a per-date folder
    /// under the project's data path. Nothing is written when the database could not be opened.
    /// </summary>
    public bool LoadTemplateFullLoad()
    {
        string dbPath = Application.persistentDataPath + "/Export/" + "Animation_Group";
        dbPath += ".db";

        if (File.Exists(dbPath) == false)
            return false;

        // Builds the column list and DBFieldIndex in step, so the nth selected column matches the
        // nth index. The result reads " int_KeyTID , int_AniGroupTID_01 , ..." with indexes 0
        // through 10.
        string SelectString = string.Empty;
        List<int> DBFieldIndex = new List<int>();

        SelectString = " " + eDBFIELD.int_KeyTID.ToString() + " "; DBFieldIndex.Add((int)eDBFIELD.int_KeyTID);
        SelectString += ", " + eDBFIELD.int_AniGroupTID_01.ToString() + " "; DBFieldIndex.Add((int)eDBFIELD.int_AniGroupTID_01);
        SelectString += ", " + eDBFIELD.int_AniGroupTID_02.ToString() + " "; DBFieldIndex.Add((int)eDBFIELD.int_AniGroupTID_02);
        SelectString += ", " + eDBFIELD.int_AniGroupTID_03.ToString() + " "; DBFieldIndex.Add((int)eDBFIELD.int_AniGroupTID_03);
        SelectString += ", " + eDBFIELD.int_AniGroupTID_04.ToString() + " "; DBFieldIndex.Add((int)eDBFIELD.int_AniGroupTID_04);
        SelectString += ", " + eDBFIELD.int_AniGroupTID_05.ToString() + " "; DBFieldIndex.Add((int)eDBFIELD.int_AniGroupTID_05);
        SelectString += ", " + eDBFIELD.int_AniGroupTID_06.ToString() + " "; DBFieldIndex.Add((int)eDBFIELD.int_AniGroupTID_06);
        SelectString += ", " + eDBFIELD.int_AniGroupTID_07.ToString() + " "; DBFieldIndex.Add((int)eDBFIELD.int_AniGroupTID_07);
        SelectString += ", " + eDBFIELD.int_AniGroupTID_08.ToString() + " "; DBFieldIndex.Add((int)eDBFIELD.int_AniGroupTID_08);
        SelectString += ", " + eDBFIELD.int_AniGroupTID_09.ToString() + " "; DBFieldIndex.Add((int)eDBFIELD.int_AniGroupTID_09);
        SelectString += ", " + eDBFIELD.int_AniGroupTID_10.ToString() + " "; DBFieldIndex.Add((int)eDBFIELD.int_AniGroupTID_10);


        if (OpenDB() == true)
        {
            IDataReader dataReader = TemplateDataManager.instance.ReadFullSelectTableToDataReader("Animation_Group", SelectString);

            if (dataReader == null || dataReader.FieldCount <= 0)
            {
                CloseDB();
                return false;
            }

            Animation_GroupData pTemplate = null;

            // The dictionary is not cleared first, so keys already present from an earlier load
            // are reported as overlaps and the new row is dropped.
            while (dataReader.Read())
            {
                pTemplate = new Animation_GroupData();
                pTemplate.SetDBData(dataReader, DBFieldIndex);

                if (m_TemplateContainer.ContainsKey(pTemplate.int_KeyTID))
                {
                    Debug.LogError("Find Overlap Key : " + pTemplate.int_KeyTID);
                    pTemplate = null;
                }
                else
                {
                    m_TemplateContainer.Add(pTemplate.int_KeyTID, pTemplate);
                }
            }

            CloseDB();
        }
        else
        {
            return false;
        }

        // The string returned by Util.MakeDiectory is prefixed directly to the file name, and the
        // full path is logged before saving.
        string path1 = Application.dataPath + "/" + "CustomAssetBundle/" + Util.GetCurrentDate();
        string path2 = Util.MakeDiectory(path1) + "Animation_Group.gd";
        Debug.LogError(path2);
        SaveTemplate(path2);
        
        return true;
    }

    /// <summary>
    /// Returns false and leaves the dictionary untouched when the file is missing. Otherwise it
    /// replaces the contents with the file's records and returns true, even for a file holding zero
    /// records.
    /// </summary>
    public bool LoadTemplate(string FileName)
    {
        if (File.Exists(FileName) == false)
            return false;

        m_TemplateContainer.Clear();

        FileStream readFileStream = File.OpenRead(FileName);

        if (readFileStream != null)
        {
            BinaryReader readFileBinary = new BinaryReader(readFileStream);

            if (readFileBinary != null)
            {
                int nVersion = 0;
                // The version is read only to move the stream past it; its value is not compared.
                nVersion = readFileBinary.ReadInt32();

                int nCount = readFileBinary.ReadInt32();
                for (int i = 0; i < nCount; ++i)
                {
                    Animation_GroupData pTemplateData = new Animation_GroupData();
                    pTemplateData.LoadData(readFileBinary);

                    if (m_TemplateContainer.ContainsKey(pTemplateData.int_KeyTID) == false)
                        m_TemplateContainer.Add(pTemplateData.int_KeyTID, pTemplateData);
                    else
                    {
                        Debug.LogError("Find Overlap Key : " + pTemplateData.int_KeyTID);
                        pTemplateData = null;
                    }
                }

                readFileBinary.Close();
            }

            readFileStream.Close();
        }

        return true;
    }
	
	/// <summary>
	/// Creates or overwrites FileName, writing version 100000, then the record count, then each
	/// record's SaveData output in dictionary enumeration order.
	/// </summary>
	public void SaveTemplate( string FileName )
	{
        FileStream writeFileStream = File.Open( FileName, FileMode.Create );
		if( writeFileStream != null )
		{			
			BinaryWriter writeFileBinary = new BinaryWriter(writeFileStream);
			if( writeFileBinary != null )
			{
				int version = 100000;
				writeFileBinary.Write( version );
				
				int nSize = m_TemplateContainer.Count;
				writeFileBinary.Write( nSize );
				
				foreach( KeyValuePair<int, Animation_GroupData> tempPair in m_TemplateContainer )
				{
					Animation_GroupData tempContainer = tempPair.Value;
					tempContainer.SaveData( writeFileBinary );
				}
				
				writeFileBinary.Close();
			}
			
			writeFileStream.Close();
		}
	}
}
