/*
 * Scene-wide access point for template tables. The instance property returns the registered
 * manager, otherwise finds one in the scene, otherwise creates one on a new GameObject. Each query
 * method forwards to the SQLiteHandler on the manager's GameObject.
 */
using System.Collections;
using UnityEngine;


public class TemplateDataManager : MonoBehaviour 
{

    public bool DebugMessage = false;    
    SQLiteHandler SqliteHandler;
    public SQLiteHandler SQLITEHANDLER
    {
        get { return SqliteHandler;}
        set { SqliteHandler = value;}
    }
    
    private static TemplateDataManager s_instance = null;
    public static TemplateDataManager instance
    {
        get
        {
            // A new GameObject is built only when the scene has no manager. Its Awake then finds
            // no SQLiteHandler on that object and logs that.
            if (null == s_instance)
            {
                s_instance = FindObjectOfType(typeof(TemplateDataManager)) as TemplateDataManager;
                
                if (null == s_instance)
                {
                    Debug.LogError("TemplateDataManager");
                    s_instance = new GameObject("TemplateDataManager").AddComponent(typeof(TemplateDataManager)) as TemplateDataManager;
                }
            }
            return s_instance;
        }
    }
    void OnApplicationQuit()
    {
        if (DebugMessage)
        {
            Util.DebugLog("[OnApplicationQuit] TemplateDataManager");
        }
        
        // Clears the static reference, so a later access searches the scene again, and destroys
        // the handler component.
        s_instance = null;
        Destroy(SqliteHandler);
        SqliteHandler = null;
    }
    
    
    void Awake()
    {
        if (DebugMessage)
        {
            Util.DebugLog("[Awake] TemplateDataManager");
        }
        
        // Only the first manager to wake registers itself and persists across scene loads; later
        // ones leave s_instance unchanged.
        if (null == s_instance)
        {
            DontDestroyOnLoad(this);
            s_instance = this;
        }
        
        // If no handler was assigned through SQLITEHANDLER, it is taken from this GameObject; a
        // missing one is only logged.
        if (null == SqliteHandler)
        {
            SqliteHandler = gameObject.GetComponent<SQLiteHandler>();
            
            if ( SqliteHandler == null )
            {
                Util.DebugLog("SqliteHandler=null");
            }
        }
        
        if (DebugMessage)
        {
            Util.DebugLog("]Awake[ TemplateDataManager");
        }
    }

    
    public void InsertIntoSpecific(string TableName, ArrayList colum, ArrayList value)
    {
        SqliteHandler.InsertIntoSpecific(TableName, colum, value);
    }

    public void InsertOrUpdateIntoSpecific(string TableName, ArrayList colum, ArrayList value)
    {
        // The first column and value act as the key that SQLiteHandler deletes by before
        // inserting.
        SqliteHandler.InsertOrUpdateIntoSpecific(TableName, colum, value);
    }


    public System.Data.IDataReader GetRowDataOfIndex(string TableName, string columName, string index)
    {
        // The index is bound as a parameter, as it is for GetSingleDataOfIndex below.
        return (SqliteHandler.RowSelectWhere(TableName, "*", columName, "=", index));
    }
    
    public ArrayList GetSingleDataOfIndex(string TableName, string columName, string index)
    {
        return (SqliteHandler.SingleSelectWhere(TableName, "*", columName, "=", index));
    }
    
    public ArrayList ReadFullSelectTableToArrayList(string TableName, string columName)
    {
        return (SqliteHandler.ReadFullSelectTableToArrayList(TableName, columName));
    }
    
    public System.Data.IDataReader ReadFullSelectTableToDataReader(string TableName, string columName)
    {
        return (SqliteHandler.ReadFullSelectTableToDataReader(TableName, columName));
    }


}
