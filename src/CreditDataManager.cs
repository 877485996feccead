/*
 * Loads credit rows into a dictionary keyed by text_Title, and moves them between an exported
 * SQLite table and a binary file. LoadTemplateFullLoad opens the exported .db through
 * TemplateDataManager's handler and reads four text columns row by row. It then closes the
 * database and calls SaveTemplate to write the binary copy into a dated folder under the project
 * data path. LoadTemplate reads that binary layout back, and Get_CreditData hands out one stored
 * entry. All of them share m_TemplateContainer, and the static accessor gives callers one
 * instance.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Data;
using System.IO;

public class CreditDataManager : MonoBehaviour {
	
	private static CreditDataManager s_instance = null;
	/// <summary>
	/// Returns the cached instance if there is one, otherwise the first one found in the loaded
	/// scene. Failing both, it logs an error and adds this component to a new GameObject, so
	/// callers get an instance even when none was placed in a scene.
	/// </summary>
	public static CreditDataManager instance
    {
        get
        {
            if (null == s_instance)
            {
                s_instance = FindObjectOfType(typeof(CreditDataManager)) as CreditDataManager;
                if (null == s_instance)
                {
                    Debug.LogError( "CreditDataManager" );
                    GameObject go = new GameObject();
                    go.name = "CreditDataManager";
                    s_instance = go.AddComponent(typeof(CreditDataManager)) as CreditDataManager;
                }
            }

            return s_instance;
        }
    }
	
	public bool		m_DebugMessage = false;
	/// <summary>
	/// Holds one entry per distinct title: the first row with a given title is kept, and later
	/// duplicates are logged and dropped.
	/// </summary>
	Dictionary<string, CreditData>		m_TemplateContainer = new Dictionary<string, CreditData>();
	
	// Use this for initialization
	void Awake () 
    {
        // Keeps an instance the accessor already picked up; a second component in the scene does
        // not replace it.
        if ( null == s_instance )
        {
            s_instance = this;         
        }
	}
	
    // Open DB
    public bool OpenDB()
    {
        // Both null checks must pass before the handler is touched. The method returns true once
        // OpenDB has been called on the handler, without looking at what that call did.
        if ( null == TemplateDataManager.instance )
        {
            if (m_DebugMessage == true) Util.DebugLog("TemplateDataManager.instance.SQLITEHANDLER == null");
            return false;
        }

        if ( null == TemplateDataManager.instance.SQLITEHANDLER )
        {
            if (m_DebugMessage == true) Util.DebugLog("TemplateDataManager.instance.SQLITEHANDLER == null");
            return false;
        }

        TemplateDataManager.instance.SQLITEHANDLER.SetDir("Design");

        TemplateDataManager.instance.SQLITEHANDLER.OpenDB( "CreditData", false );

        return true;
    }

    // Close DB
    public void CloseDB()
    {
        if ( null == TemplateDataManager.instance )
            return;

        TemplateDataManager.instance.SQLITEHANDLER.CloseDB();
    }

    /// <summary>
    /// DB Field
    /// </summary>
    public enum eDBFIELD
    {
        /// <summary>
        /// The numeric values, not the names, go to SetDBData in pFieldList, listed in the same
        /// order as the query's columns.
        /// </summary>
        eDBFIELD_text_Title_Label = 0,
		eDBFIELD_text_Part_Label, 	
		eDBFIELD_text_Position_Label,
		eDBFIELD_text_text_Name_Label,
    };

    void OnApplicationQuit()
    {
        if (m_DebugMessage == true) Util.DebugLog("[OnApplicationQuit] CreditDataManager");
        m_TemplateContainer.Clear();
        m_TemplateContainer = null;
    }

    // 파일 다 읽어 들이기
    public bool LoadTemplateFullLoad()
    {
        //////////////////////////////////////////////////////////////////////////
        //1차 파일 로드.
        string name = Application.persistentDataPath + "/Export/" + "CreditData";
        name += ".db";
        // A missing export ends the method at once: nothing is read, nothing is saved, and the
        // container stays as it was.
        if (File.Exists(name) == false) return false;

        /////////스키마분석.
        string strField = string.Empty;
        List<int> pFieldList = new List<int>();
        // The column list and pFieldList are built in step, giving " text_Title , text_Part ,
        // text_Position , text_Name " with [0, 1, 2, 3]. Entry i of the list pairs with column i,
        // so add or reorder both together.
        strField = " text_Title ";
        pFieldList.Add((int)CreditDataManager.eDBFIELD.eDBFIELD_text_Title_Label);
		strField += ", text_Part ";
        pFieldList.Add((int)CreditDataManager.eDBFIELD.eDBFIELD_text_Part_Label);
		strField += ", text_Position ";
        pFieldList.Add((int)CreditDataManager.eDBFIELD.eDBFIELD_text_Position_Label);
		strField += ", text_Name ";
        pFieldList.Add((int)CreditDataManager.eDBFIELD.eDBFIELD_text_text_Name_Label);

        //////////////////////////////////////////////////////////////////////////
        if (OpenDB() == true)
        {
            //모든 칼럼 읽어 들이기.
            IDataReader reader = TemplateDataManager.instance.ReadFullSelectTableToDataReader("CreditData", strField);
            // A null reader, or one with no columns, ends the load early but still closes the
            // database that OpenDB opened.
            if (reader == null || reader.FieldCount <= 0)
            {
                CloseDB();
                return false;
            }

            //분석된 스키마에 따라서 읽어 들이기.
            CreditData data = null;
            while (reader.Read())
            {
                data = new CreditData();
                data.SetDBData(reader, pFieldList);

                // The container is not cleared first, so rows add to whatever an earlier load left
                // behind; a title already present is logged and the new row is discarded.
                if (m_TemplateContainer.ContainsKey(data.text_Title) == true)
                {
                    Debug.LogError("Find Overlap Key" + data.text_Title);
                    data = null;
                }
                else
                {
                    m_TemplateContainer.Add(data.text_Title, data);
                }
            }

            CloseDB();
        }
        else
        {
            return false;
        }

        //////////////////////////////////////////////////////////////////////////
        //2차 파일 저장.
		
		string fileName = Application.dataPath + "/CustomAssetBundle/" + Util.GetCurrentDate();
        // The file name is appended directly to the string MakeDiectory returns. The whole
        // container, including entries from earlier loads, is written there.
        string filename = Util.MakeDiectory(fileName);
        filename += "CreditData" + ".gd";
        Debug.LogError(filename);
        SaveTemplate(filename);

        return true;

    }

    // 파일 읽기
    public bool LoadTemplate(string FileName)
    {
        if (File.Exists(FileName) == false)
            return false;

        // Clearing happens before the file is opened, so a read that stops partway leaves only the
        // entries read so far.
        m_TemplateContainer.Clear();

        FileStream stream = File.OpenRead(FileName);
        if (stream != null)
        {
            BinaryReader reader = new BinaryReader(stream);
            if (reader != null)
            {
                int version = 0;
                // The header value is read only to step past it. The count decides how many
                // records follow; a count of 3 calls LoadData three times in a row, so LoadData
                // must consume exactly what SaveData wrote.
                version = reader.ReadInt32();
                int count = reader.ReadInt32();   //데이타 맵 개수
                for (int i = 0; i < count; ++i)
                {
                    CreditData data = new CreditData();
                    data.LoadData(reader);

                    if (m_TemplateContainer.ContainsKey(data.text_Title) == false)
                    {
                        m_TemplateContainer.Add(data.text_Title, data);
                    }
                    else
                    {
                        Debug.LogError("Exist Same Key-->ID:" + data.text_Title);
                    }
                }
                reader.Close();
            }
            stream.Close();
        }

        return true;
    }

    // to Save Template 
    public void SaveTemplate(string FileName)
    {
        // FileMode.Create truncates any existing file. The layout is a 4-byte version (100000),
        // then a 4-byte entry count, then each entry's SaveData output in dictionary enumeration
        // order; this is the layout LoadTemplate expects.
        FileStream stream = File.Open(FileName, FileMode.Create);
        if (stream != null)
        {
            BinaryWriter pWriter = new BinaryWriter(stream);
            if (pWriter != null)
            {
                // Header

                int version = 100000;
                pWriter.Write(version);

                // Body
                int count = m_TemplateContainer.Count;
                pWriter.Write(count);
              
                foreach (KeyValuePair<string, CreditData> pTemplate in m_TemplateContainer)
                {
                    CreditData data = pTemplate.Value;
                    data.SaveData(pWriter);
                }

                // End
                pWriter.Close();
            }
            stream.Close();
        }
    }

    public CreditData Get_CreditData()
    {
        CreditData creditData = new CreditData();
        foreach (KeyValuePair<string, CreditData> pTemplate in m_TemplateContainer)
        {
            // Each pass overwrites the result, so the entry returned is the last one enumerated.
            // With an empty container, the freshly constructed CreditData is returned instead of
            // null.
            creditData = pTemplate.Value;
        }
        return creditData;
    }
}
