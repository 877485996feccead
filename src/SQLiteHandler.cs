/*
 * MonoBehaviour that builds SQL for game tables and runs it through DbConnector. OpenDB must be
 * called first. It resolves a file under DBDirectoryName, or under the export path once one is
 * set, and stores the connector used by every later query, insert, delete and create. CloseDB
 * clears that connector, and it also runs when the component is destroyed. Column names carry type
 * prefixes such as int_, float_, text_ and vector_, which CreateTable, ParseDataType and
 * ParseDataTypeOfValue read to choose SQL types and convert row values.
 */
using System;
using System.IO;
using System.Data;
using System.Globalization;

using UnityEngine;
using System.Collections;

using Mono.Data.Sqlite;

public class SQLiteHandler : MonoBehaviour 
{
    public bool DebugMessage = false;

    private string connection;
    private DbConnector db;

    public string TableName = string.Empty;
    public string DBDirectoryName = "Design";
    public string DBFilePath = string.Empty;
    /// <summary>
    /// Empty by default; once SetExportDir gives it a value, OpenDB uses it in place of
    /// DBDirectoryName.
    /// </summary>
    private string m_ExportPath = string.Empty;

    public void SetDir(string strDir)
    {
        DBDirectoryName = strDir;

    }
    public void SetExportDir(string ExportPath)
    {
        m_ExportPath = ExportPath;
    }
    void Start () 
	{
        // Only logs an empty directory name, and only with DebugMessage on.
        if (DBDirectoryName.Length == 0)
        {
            if (DebugMessage)
                Debug.LogError("DBDirectoryName Name is empty");
            return;
        }
	}

    void OnDestroy()
    {
        CloseDB();
    }

	void Update () 
	{
	
	}

    /// <summary>
    /// Gets the save path for DBDirectoryName from AssetBundleManager and creates that directory
    /// before returning it.
    /// </summary>
    public string GetConnectionPath()
    {
        string dbPath = AssetBundleManager.instance.GetSaveAssetBundlePath(DBDirectoryName);
        Util.MakeDiectory(dbPath);
        return dbPath;
    }	



	// Opens the SqliteDatabase
	// FilePath is local
	// ConnectionPath is where the file reside in plus the filename itself
    public void OpenDB(string table, bool IsExt = false)
    {
        // For example, OpenDB("Item") with DBDirectoryName Design and no export path opens
        // Design/Item.db. Pass IsExt true when the name already ends in an extension.
        if (!IsExt)
            table += ".db";

        connection = GetConnectionPath() + "/" + table;
                
        if (DebugMessage)
            Util.DebugLog("ConnectionPath is " + connection);
						
		connection = "URI=file:" + connection;

        Util.DebugLog("connection : " + connection);
        
        db = DbConnector.Instance;
        // With an export path set (the convert tool), the file is opened from it rather than from
        // the directory; a later OpenDB then resolves GetConnectionPath from the export path too.
        if (m_ExportPath.Length > 0)
            DBDirectoryName = m_ExportPath;

        DBFilePath = DBDirectoryName + "/" + table;
        Util.DebugLog("DBFilePath : " + DBFilePath);

        db.OpenDB (DBFilePath);
				
	}
    public IDataReader BasicQuery(string q, bool r)
    {
        // With r false no query runs and null is returned.
        if (r)
            return (db.BasicQuery(q));
        else
            return (null);
    }

    
    public ArrayList ReadFullSelectTableToArrayList(string tableName, string SelectColume)
    {
        string query;
        query = "SELECT " + SelectColume + " FROM " + tableName;

        IDataReader reader = db.BasicQuery(query);

        ArrayList IndexList = new ArrayList();
        // Each row becomes an inner ArrayList of its field values in select order, and the outer
        // list holds the rows. An empty table gives an empty list.
        while (reader.Read())
        {
            ArrayList mReaderList = new ArrayList();

            for (int i = 0; i < reader.FieldCount; i++)
            {
                mReaderList.Add(reader.GetValue(i));
            }
            IndexList.Add(mReaderList);
        }
        return IndexList;
    }
    
    public IDataReader ReadFullSelectTableToDataReader(string tableName, string itemToSelect)
    {
        string query;
        query = "SELECT " + itemToSelect + " FROM " + tableName;

        IDataReader reader = db.BasicQuery(query);

        if (reader == null)
        {
            Debug.LogError("DB Load Error-->" + tableName);
        }
        return (reader);
    }
    
    /// <summary>
    /// Runs through BasicQuery and ignores the returned reader. DELETE keeps the table, while
    /// DropTableContents removes it.
    /// </summary>
    public void DeleteTableContents(string tableName)
    {
        string query;
        query = "DELETE FROM " + tableName;
        db.BasicQuery(query);
    }
    
    public void DropTableContents(string tableName)
    {
        string query;
        query = "DROP TABLE " + tableName;
        db.BasicQuery(query);
    }
    
    public bool CreateTable(string strTableName, ArrayList columList)
    {
        ArrayList columTypelist = new ArrayList();

        // Prefixes are tested in the order text_, int_, float_, short_, and short_ also maps to
        // int; for example, int_id gives int and short_lv gives int. A name with none of them is
        // logged and adds no type, leaving the type list shorter than the column list.
        foreach (object obj in columList)
        {
            string strCololm = (string)obj;
            if (strCololm.Contains("text_"))
                columTypelist.Add("text");
            else if (strCololm.Contains("int_"))
                columTypelist.Add("int");
            else if (strCololm.Contains("float_"))
                columTypelist.Add("float");
            else if (strCololm.Contains("short_"))
                columTypelist.Add("int");
            else
                Debug.LogError(strCololm);
        }

        return (CreateTable(strTableName, columList, columTypelist));
    }

    public bool CreateTable(string name, ArrayList col, ArrayList colType)
    {
        // Entries are converted with as string, so any non-string element becomes null.
        string[] strCol = new string[col.Count];
        string[] strcolTypelist = new string[colType.Count];

        for(int i =0; i < col.Count; i++)
            strCol[i] =  col[i] as string;
        
        for(int i =0; i < colType.Count; i++)
            strcolTypelist[i] =  colType[i] as string;

        // Any exception from the connector is swallowed and reported as false.
        try
        {
            db.CreateTable(name, strCol, strcolTypelist);
        }
        catch (Exception ex)
        {
            if (DebugMessage)
            {
                Util.DebugLog(ex.GetType());
            }

            return false;
        }
        return true;
    }	
	

    public void InsertIntoSingle(string tableName, string colName, string value)
    {
        db.InsertIntoSingle(tableName, colName, value);
    }

    // Inserts into the table
    public void InsertIntoSpecific(string tableName, ArrayList col, ArrayList values)
    {
        string query;
        // Columns and values are joined verbatim, so text values must already carry their SQL
        // quotes. For example, columns int_id and text_name with values 3 and 'abc' give INSERT
        // INTO T(int_id, text_name) VALUES (3, 'abc'). Index 0 is read unconditionally, so both
        // lists need at least one entry.
        query = "INSERT INTO " + tableName + "(" + col[0];
        for (int i = 1; i < col.Count; i++)
        {
            query += ", " + col[i];
        }
        query += ") VALUES (" + values[0];
        for (int i = 1; i < values.Count; i++)
        {
            query += ", " + values[i];
        }
        query += ")";
        db.BasicQuery(query);
    }
    public void InsertInto(string tableName, ArrayList values)
    {
        string query;
        query = "INSERT INTO " + tableName + " VALUES (" + values[0];
        for (int i = 1; i < values.Count; i++)
        {
            query += ", " + values[i];
        }
        query += ")";

        db.BasicQuery(query);

    }

    public void InsertOrUpdateIntoSpecific(string tableName, ArrayList col, ArrayList values)
    {
        string query;
        // The first column acts as the key. Rows where it equals the first value are deleted, and
        // then the full row is inserted, as two separate statements.
        query = "DELETE FROM " + tableName + " WHERE " + col[0] + "=" + values[0];

        db.BasicQuery(query);

        InsertIntoSpecific(tableName, col, values);
    }
    
    public ArrayList SingleSelectWhere(string tableName, string itemToSelect, string wCol, string wPar, string wValue)
    {
        return db.SingleSelectWhere(tableName, itemToSelect, wCol, wPar, wValue);
    }
    
    public IDataReader RowSelectWhere(string tableName, string itemToSelect, string wCol, string wPar, string wValue)
    {
        string query;
        // wPar is spliced in as the operator, while wValue is bound as @wValue, with null sent as
        // an empty string.
        query = "SELECT " + itemToSelect + " FROM " + tableName + " WHERE " + wCol + wPar + "@wValue";
        SqliteParameter[] parameters = new SqliteParameter[1];
        parameters[0] = new SqliteParameter("@wValue", (object)(wValue ?? string.Empty));
        return (db.BasicQuery(query, parameters));
    }
    
    public void DeleteSpecific_INT(string tableName, ArrayList cols, ArrayList args)
    {
        string c = string.Empty;
        int count = cols.Count;
        if (count != args.Count)
        {
            Debug.LogError("Delete Condition is not verified");
            return;
        }
        int i = 0;
        // Pairs are joined with and; for example, cols a, b with args 1, 2 give WHERE a=1 and b=2.
        while (i < count)
        {
            c += cols[i];
            c += "=";
            c += args[i];
            ++i;
            if (i < count)
            {
                c += " and "; // we only need AND statement
            }
        }

        string query = "DELETE FROM " + tableName + " WHERE " + c;

        db.BasicQuery(query);
    }
    
    public void CloseDB()
    {
        // The close is skipped when no connector is held, and the field is cleared afterwards, so
        // a second call, such as from OnDestroy after an explicit close, does not touch the
        // database.
        if (db != null)
            db.CloseDB();
        db = null;
        if (DebugMessage)
            Util.DebugLog("CloseDB()");
    }


    public string ParseDataType(string columName)
    {
        string strDataType = null;
        // Checks int_ before float_, text_ and vector_. vector_ columns map to text, and a name
        // with no prefix yields null.
        if (columName.IndexOf("int_") > -1)
            strDataType = "int";
        else if (columName.IndexOf("float_") > -1)
            strDataType = "float";
        else if (columName.IndexOf("text_") > -1)
            strDataType = "text";
        else if (columName.IndexOf("vector_") > -1)
            strDataType = "text";
        else
            Util.DebugLog("ParseDataType = none");
        return (strDataType);
    }


    public ArrayList ParseDataTypeOfValue(System.Data.IDataReader data, string columName)
    {
        ArrayList returnlist = new ArrayList();
        if (columName.IndexOf("int_") > -1)
        {
            // The int and text values are direct casts, so the stored value must already have the
            // exact CLR type, or an InvalidCastException is thrown.
            returnlist.Add((int)data[columName]);
        }
        else if (columName.IndexOf("float_") > -1)
        {
            returnlist.Add(Convert.ToSingle(data[columName]));
        }
        else if (columName.IndexOf("text_") > -1)
        {
            returnlist.Add((string)data[columName]);
        }
        else if (columName.IndexOf("vector_") > -1)
        {
            // A vector is stored as comma-separated text and expands to three invariant-culture
            // floats. For example, 1.5,0,-2 adds 1.5, 0 and -2, and fewer than three parts throws
            // IndexOutOfRangeException.
            string[] split = data[columName].ToString().Split(',');
            returnlist.Add(float.Parse(split[0], CultureInfo.InvariantCulture));
            returnlist.Add(float.Parse(split[1], CultureInfo.InvariantCulture));
            returnlist.Add(float.Parse(split[2], CultureInfo.InvariantCulture));
        }
        else
            Util.DebugLog("ParseDataType = none");

        return (returnlist);
    }


    public void CreateDBFile(string path)
    {
        // An existing file is left untouched; only a missing path gets a new, empty database file.
        if (File.Exists(path))
            return;
        
        try
        {
            Mono.Data.Sqlite.SqliteConnection.CreateFile(path);
        }
        catch (Exception e)
        {
            throw e;
        }
        
    }
}
