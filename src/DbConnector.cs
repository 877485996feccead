/*
 * Forwards every database operation to the DbAccess object taken in its constructor and returns
 * results unchanged, letting its exceptions propagate to the caller. The operations are opening
 * and closing a file, transactions, queries with or without bound SqliteParameter arrays,
 * non-queries, scalars, table creation, inserts, updates and a filtered select. Callers in the
 * shown code open a file, run their statements, and close the file in a finally block.
 */
using System;

using System.Collections;

using Galvedor;

using Mono.Data.Sqlite;
using System.Data;

public class DbConnector {

    private static DbConnector instance;
    /// <summary>
    /// Set once from DbAccess.Instance in the constructor, and every method delegates to it.
    /// </summary>
    private DbAccess db;

	private DbConnector () {
		this.db = DbAccess.Instance;
	}

	public static DbConnector Instance {
		get {
			if (instance == null) {
				instance = new DbConnector ();
			}
				
			return new DbConnector ();
		}

	}

	/// <summary>
	/// Opens the file through DbAccess.OpenDBAndroid. SQLiteHandler passes a directory-relative
	/// path such as Design/Item.db, while the test scene passes a bare file name.
	/// </summary>
	public void OpenDB(string fileName) {
		try {
			db.OpenDBAndroid (fileName);
		} 
		catch(Exception e) {
			throw e;
		}
	}

	public void CloseDB() {
		try {
			db.CloseDB();
		}
		catch (Exception e) {
			throw e;
		}
	}		
	
	public void TruncateTable(string tableName) {
		try {
			db.TruncateTable(tableName);
		}
		catch (Exception e) {
			throw e;
		}
	}		
	
	public void BeginTransaction() {
		try {
			db.BeginTransaction();
		}
		catch (Exception e) {
			throw e;
		}
	}		
	
	public void CommitTransation() {
		try {
			db.CommitTransation();
		}
		catch (Exception e) {
			throw e;
		}
	}		
	
	public void RollbackTransation() {
		try {
			db.RollbackTransation();
		}
		catch (Exception e) {
			throw e;
		}
	}		
	
	/// <summary>
	/// The reader comes straight from DbAccess, so callers consume it while the database is still
	/// open, before calling CloseDB.
	/// </summary>
	public IDataReader BasicQuery(string query) {
		try {
			return db.BasicQuery(query);
		}
		catch (Exception e) {
			throw e;
		}
	}		

	public IDataReader BasicQuery(string query, SqliteParameter[] parameters) {
		try {
			return db.BasicQuery(query, parameters);
		}
		catch (Exception e) {
			throw e;
		}
	}		
	
	public int ExecuteNonQuery(string query) {
		try {
			return db.ExecuteNonQuery(query);
		}
		catch (Exception e) {
			throw e;
		}
	}		

	public int ExecuteNonQuery(string query, SqliteParameter[] parameters) {
		try {
			return db.ExecuteNonQuery(query, parameters);
		}
		catch (Exception e) {
			throw e;
		}
	}		

	public object ExecuteScalar(string query, SqliteParameter[] parameters) {
		try {
			return db.ExecuteScalar(query, parameters);
		}
		catch (Exception e) {
			throw e;
		}
	}		
	
	// name = tablename; col = array of columns; colType = array of column types
	public void CreateTable (string name, string[] col, string[] colType) {
		db.CreateTable (name, col, colType);
	}

	public void InsertIntoSingle(string tableName, string colName, string value) {
		try {
			db.InsertIntoSingle(tableName, colName, value);	
		} catch(Exception e) {
			throw e;
		}

	}
	// Inserts into the table
	public void InsertIntoSpecific(string tableName, string[] col, string[] values) {
		try {
			db.InsertIntoSpecific (tableName, col, values);
		} catch (Exception e) {
			throw e;
		}

	}
	public void UpdateSpecific(string tableName, string[] col, string[] values, string condition) {
		try {
			db.UpdateSpecific (tableName, col, values, condition);
		} catch (Exception e) {
			throw e;
		}
		
	}
	
	// Insert into x values (y)
	public void InsertInto(string tableName, string[] values) {
		try {
			db.InsertInto (tableName, values);	
		} catch (Exception e) {
			throw e;
		}
	}

	/// <summary>
	/// SQLiteHandler.SingleSelectWhere and TemplateDataManager.GetSingleDataOfIndex reach DbAccess
	/// through this method, with wPar as the comparison operator, such as =.
	/// </summary>
	public ArrayList SingleSelectWhere(string tableName, string itemToSelect, string wCol, string wPar, string wValue) {
		try {
			return db.SingleSelectWhere (tableName, itemToSelect, wCol, wPar, wValue);
		} catch (Exception e) {
			throw e;
		}
			
	}
	
}
