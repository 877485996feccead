/*
 * Holds a set of banned chat strings and masks them in text. The strings come either from the
 * BadChat SQLite table through TemplateDataManager, or straight from a BadChat.gd binary file by
 * LoadTemplate. After a table load, LoadTemplateFullLoad writes them out to that file. Both paths
 * fill one dictionary keyed by the string itself, and Check_BadChat scans every key against input
 * text. The file layout is an int32 version, an int32 count, then each record's own data, so
 * BadChat's SaveData and LoadData must agree.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;

public class BadChat_DataMgr : MonoBehaviour
{
    private static BadChat_DataMgr s_instance = null;
    /// <summary>
    /// Finds the scene's instance on first use, or logs an error and creates a GameObject with the
    /// component when there is none.
    /// </summary>
    public static BadChat_DataMgr instance
    {
        get
        {
            if (s_instance == null)
            {
                s_instance = (BadChat_DataMgr)FindObjectOfType(typeof(BadChat_DataMgr));

                if (s_instance == null)
                {
                    Debug.LogError("BadChat_DataMgr");
                    GameObject obj = new GameObject("BadChat_DataMgr");
                    s_instance = obj.AddComponent(typeof(BadChat_DataMgr)) as BadChat_DataMgr;
                }
            }

            return s_instance;
        }
    }

    public enum eDBFIELD
    {
        eDBFIELD_text_BadChat = 0, 
    }
    
	public bool m_DebugMessage = false;
	
    /// <summary>
    /// Keyed by the banned string itself, so a string that appears twice in the source is kept
    /// once.
    /// </summary>
    private Dictionary<string, BadChat> m_TemplateContainer = new Dictionary<string, BadChat>();

    private void Awake()
    {
        if (s_instance == null)
            s_instance = this;
    }

    /// <summary>
    /// Either missing dependency returns false, and the reason is logged only when m_DebugMessage
    /// is true; otherwise it opens the BadChat database in the Design directory.
    /// </summary>
    public bool OpenDB()
    {
        if (TemplateDataManager.instance == null)
        {
			if( m_DebugMessage == true ) Util.DebugLog( "TemplateDataManager.instance.SQLITEHANDLER == null" );			
            return false;
        }

        if (TemplateDataManager.instance.SQLITEHANDLER == null)
        {
			if( m_DebugMessage == true ) Util.DebugLog( "TemplateDataManager.instance.SQLITEHANDLER == null" );			
            return false;
        }

        TemplateDataManager.instance.SQLITEHANDLER.SetDir("Design");
        TemplateDataManager.instance.SQLITEHANDLER.OpenDB("BadChat", false);
        return true;
    }

    public void CloseDB()
    {
        if (TemplateDataManager.instance == null)
            return;

        TemplateDataManager.instance.SQLITEHANDLER.CloseDB();
    }

    /// <summary>
    /// After this runs the dictionary is null, so Check_BadChat and the loaders must not be called
    /// later.
    /// </summary>
    private void OnApplicationQuit()
    {
		if( m_DebugMessage == true )
			Util.DebugLog( "[OnApplicationQuit] BadChat_DataMgr" );
		
        m_TemplateContainer.Clear();
        m_TemplateContainer = null;
    }

    /// <summary>
    /// Loads the single text_BadChat column from the export, then writes BadChat.gd under a dated
    /// folder in the data path.
    /// </summary>
    public bool LoadTemplateFullLoad()
    {
        string dbPath = Application.persistentDataPath + "/Export/" + "BadChat";
        dbPath += ".db";

        if (File.Exists(dbPath) == false)
            return false;

        string SelectString = string.Empty;
        List<int> DBFieldIndex = new List<int>();

        // Only one column is selected, so DBFieldIndex holds the single index 0.
        SelectString = " text_BadChat "; DBFieldIndex.Add((int)eDBFIELD.eDBFIELD_text_BadChat);


        if (OpenDB() == true)
        {
            IDataReader dataReader = TemplateDataManager.instance.ReadFullSelectTableToDataReader("BadChat", SelectString);

            if (dataReader == null || dataReader.FieldCount <= 0)
            {
                CloseDB();
                return false;
            }

            BadChat pTemplate = null;

            while (dataReader.Read())
            {
                pTemplate = new BadChat();
                pTemplate.SetDBData(dataReader, DBFieldIndex);

                // Rows repeating a string already in the dictionary are logged and discarded. The
                // dictionary is not cleared first, so a second call rejects every row it has
                // already loaded.
                if (m_TemplateContainer.ContainsKey(pTemplate.text_BadChat))
                {
                    Debug.LogError("Find Overlap Key" + pTemplate.text_BadChat);
                    pTemplate = null;
                }
                else
                {
                    m_TemplateContainer.Add(pTemplate.text_BadChat, pTemplate);
                }
            }

            CloseDB();
        }
        else
        {
            return false;
        }

        string path1 = Application.dataPath + "/" + "CustomAssetBundle/" + Util.GetCurrentDate();
        // The string returned by Util.MakeDiectory is prefixed directly to the file name, and the
        // path is logged before the write.
        string path2 = Util.MakeDiectory(path1) + "BadChat.gd";
        Debug.LogError(path2);
        SaveTemplate(path2);
        
        return true;
    }

    /// <summary>
    /// A missing file returns false and leaves the dictionary untouched; otherwise the dictionary
    /// is replaced by the file's records and true is returned.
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
                // The version is read only to advance the stream; its value is not compared.
                nVersion = readFileBinary.ReadInt32();

                int nCount = readFileBinary.ReadInt32();
                for (int i = 0; i < nCount; ++i)
                {
                    BadChat pTemplateData = new BadChat();
                    pTemplateData.LoadData(readFileBinary);

                    if (m_TemplateContainer.ContainsKey(pTemplateData.text_BadChat) == false)
                        m_TemplateContainer.Add(pTemplateData.text_BadChat, pTemplateData);
                    else
                    {
                        Debug.LogError("Exist Same Key-->ID:" + pTemplateData.text_BadChat);
                    }
                }

                readFileBinary.Close();
            }

            readFileStream.Close();
        }

        return true;
    }
	
	/// <summary>
	/// Overwrites FileName with version 100000, then the count, then each record's SaveData output
	/// in dictionary enumeration order.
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
				
				foreach( KeyValuePair<string, BadChat> tempPair in m_TemplateContainer )
				{
					BadChat tempContainer = ( BadChat )tempPair.Value;
					tempContainer.SaveData( writeFileBinary );
				}
				
				writeFileBinary.Close();
			}
			
			writeFileStream.Close();
		}
	}
	
    /// <summary>
    /// Walks every banned string and replaces each occurrence with four asterisks, whatever the
    /// key's length. Matching is case-sensitive and ordinal, and each replacement's result feeds
    /// the next key's check. For example, "a bad day" with key "bad" becomes "a **** day". text
    /// must not be null.
    /// </summary>
    public string Check_BadChat(string text)
    {
        foreach (KeyValuePair<string, BadChat> iter in m_TemplateContainer)
        {
            if (text.Contains(iter.Key))
            {
                text = text.Replace(iter.Key, "****");
            }
        }
        return text;
    }
}
