// The project's own SQLite access behind DbConnector (DbConnector.cs and GalvedorDbTest.cs import its namespace):
// one connection over Mono.Data.Sqlite, with transactions, readers, scalars and the small statements DbConnector asks for.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using Mono.Data.Sqlite;
using UnityEngine;

namespace Galvedor
{
    /// <summary>
    /// Single shared access point: holds at most one open connection, the transaction in progress
    /// and the readers handed out. Every statement goes through Command, so each one joins that
    /// transaction.
    /// </summary>
    public class DbAccess
    {
        private static DbAccess instance;
        /// <summary>
        /// Created on first read of Instance and kept for the life of the program, so every caller
        /// works on the same connection and transaction.
        /// </summary>
        public static DbAccess Instance
        {
            get
            {
                if (instance == null)
                    instance = new DbAccess();
                return instance;
            }
        }

        /// <summary>
        /// Null until OpenDBAndroid succeeds, and null again after CloseDB. Open() turns a null
        /// here into InvalidOperationException.
        /// </summary>
        private SqliteConnection connection;
        /// <summary>
        /// Set by BeginTransaction and cleared by commit, rollback or CloseDB. Command attaches it,
        /// or null, to every statement it builds.
        /// </summary>
        private SqliteTransaction transaction;
        // Readers handed out stay open for the caller; they are closed with the connection.
        private readonly List<IDataReader> readers = new List<IDataReader>();

        /// <summary>
        /// Opens the database file; a relative path is taken under Application.persistentDataPath, where the
        /// device keeps its files. A missing file is not created: FileNotFoundException.
        /// </summary>
        public void OpenDBAndroid(string fileName)
        {
            // Any earlier connection is closed first, with its readers and transaction, so a
            // second call switches databases instead of leaving the old one open.
            CloseDB();
            string path = Path.Combine(Application.persistentDataPath, fileName);
            // Checked up front because SQLite, opening a path that does not exist, would make a
            // new empty database there instead of failing.
            if (!File.Exists(path))
                throw new FileNotFoundException("Database file not found", path);
            SqliteConnectionStringBuilder builder = new SqliteConnectionStringBuilder();
            builder.DataSource = path;
            connection = new SqliteConnection(builder.ToString());
            connection.Open();
        }

        /// <summary>
        /// Readers are closed before the connection they read from, then the transaction, then the
        /// connection. Each step checks for null, so the method also works when nothing is open.
        /// </summary>
        public void CloseDB()
        {
            foreach (IDataReader reader in readers)
                reader.Close();
            readers.Clear();
            if (transaction != null)
            {
                // Disposed without Commit, so changes made inside it are not committed here.
                transaction.Dispose();
                transaction = null;
            }
            if (connection != null)
            {
                connection.Close();
                connection = null;
            }
        }

        public void TruncateTable(string tableName)
        {
            // With no WHERE every row is removed while the table stays. tableName is pasted into
            // the SQL as text, so it must be a bare table name.
            ExecuteNonQuery("DELETE FROM " + tableName);
        }

        public void BeginTransaction()
        {
            // Needs an open database. Until CommitTransation or RollbackTransation, every
            // statement built by Command runs inside this transaction.
            transaction = Open().BeginTransaction();
        }

        public void CommitTransation()
        {
            // Throws rather than doing nothing when no transaction is open; RollbackTransation
            // keeps the same rule.
            if (transaction == null)
                throw new InvalidOperationException("No transaction is open");
            transaction.Commit();
            // Cleared so that later statements no longer carry a finished transaction.
            transaction = null;
        }

        public void RollbackTransation()
        {
            if (transaction == null)
                throw new InvalidOperationException("No transaction is open");
            transaction.Rollback();
            transaction = null;
        }

        public IDataReader BasicQuery(string query)
        {
            return BasicQuery(query, null);
        }

        /// <summary>
        /// The reader is kept in readers so CloseDB can close it; the caller reads it and may close
        /// it earlier.
        /// </summary>
        public IDataReader BasicQuery(string query, SqliteParameter[] parameters)
        {
            IDataReader reader = Command(query, parameters).ExecuteReader();
            // Readers the caller already closed are dropped here, so the list keeps only readers
            // still open plus the new one.
            readers.RemoveAll(r => r.IsClosed);
            readers.Add(reader);
            return reader;
        }

        public int ExecuteNonQuery(string query)
        {
            return ExecuteNonQuery(query, null);
        }

        /// <summary>
        /// Returns the count of rows changed. The command is disposed when the call ends.
        /// </summary>
        public int ExecuteNonQuery(string query, SqliteParameter[] parameters)
        {
            using (SqliteCommand command = Command(query, parameters))
                return command.ExecuteNonQuery();
        }

        /// <summary>
        /// Gives the first column of the first row, or null when the query returns no rows.
        /// </summary>
        public object ExecuteScalar(string query, SqliteParameter[] parameters)
        {
            using (SqliteCommand command = Command(query, parameters))
                return command.ExecuteScalar();
        }

        /// <summary>
        /// CREATE TABLE name (col[i] colType[i], ...); a column past the end of colType is made without a type.
        /// </summary>
        public void CreateTable(string name, string[] col, string[] colType)
        {
            // Example: name "t", col {"id","name"}, colType {"INTEGER"} builds "CREATE TABLE t (id
            // INTEGER, name)".
            string query = "CREATE TABLE " + name + " (";
            for (int i = 0; i < col.Length; i++)
            {
                if (i > 0)
                    query += ", ";
                query += col[i];
                if (i < colType.Length && !string.IsNullOrEmpty(colType[i]))
                    query += " " + colType[i];
            }
            ExecuteNonQuery(query + ")");
        }

        public void InsertIntoSingle(string tableName, string colName, string value)
        {
            InsertIntoSpecific(tableName, new string[] { colName }, new string[] { value });
        }

        public void InsertIntoSpecific(string tableName, string[] col, string[] values)
        {
            if (col.Length != values.Length)
                throw new ArgumentException("Columns and values differ in number");
            // Example: col {"a","b"} gives "INSERT INTO t (a, b) VALUES (@p0, @p1)".
            ExecuteNonQuery("INSERT INTO " + tableName + " (" + string.Join(", ", col) + ") VALUES (" + Marks(values.Length) + ")", Values(values));
        }

        /// <summary>
        /// UPDATE tableName SET col[i] = values[i], ... WHERE condition (the condition is SQL text from the caller).
        /// </summary>
        public void UpdateSpecific(string tableName, string[] col, string[] values, string condition)
        {
            if (col.Length != values.Length)
                throw new ArgumentException("Columns and values differ in number");
            string query = "UPDATE " + tableName + " SET ";
            // Each col[i] is bound to @p{i}, the name Values gives values[i]; col {"a","b"} gives
            // "SET a = @p0, b = @p1".
            for (int i = 0; i < col.Length; i++)
                query += (i > 0 ? ", " : "") + col[i] + " = @p" + i;
            // With a null or empty condition no WHERE is added, and every row of the table is
            // updated.
            if (!string.IsNullOrEmpty(condition))
                query += " WHERE " + condition;
            ExecuteNonQuery(query, Values(values));
        }

        /// <summary>
        /// There is no column list, so values must match the table's columns in both number and
        /// order.
        /// </summary>
        public void InsertInto(string tableName, string[] values)
        {
            ExecuteNonQuery("INSERT INTO " + tableName + " VALUES (" + Marks(values.Length) + ")", Values(values));
        }

        /// <summary>
        /// SELECT itemToSelect FROM tableName WHERE wCol wPar value (wPar is the operator, such as "=").
        /// Gives the values of every matching row, row after row, each row in column order.
        /// </summary>
        public ArrayList SingleSelectWhere(string tableName, string itemToSelect, string wCol, string wPar, string wValue)
        {
            // Only the compared value is a parameter (@p0); the table, the selected columns, wCol
            // and the operator go in as text.
            string query = "SELECT " + itemToSelect + " FROM " + tableName + " WHERE " + wCol + " " + wPar + " @p0";
            ArrayList result = new ArrayList();
            using (SqliteCommand command = Command(query, Values(new string[] { wValue })))
            using (IDataReader reader = command.ExecuteReader())
            {
                // Rows are flattened: two columns over three rows give six entries, so the caller
                // needs the column count to split them. No match gives an empty list.
                while (reader.Read())
                {
                    for (int i = 0; i < reader.FieldCount; i++)
                        result.Add(reader.GetValue(i));
                }
            }
            return result;
        }

        private SqliteConnection Open()
        {
            if (connection == null)
                throw new InvalidOperationException("The database is not open");
            return connection;
        }

        /// <summary>
        /// Every statement is built here so it carries the current transaction (null when there is
        /// none) and its parameters. The caller owns the command and disposes it.
        /// </summary>
        private SqliteCommand Command(string query, SqliteParameter[] parameters)
        {
            SqliteCommand command = Open().CreateCommand();
            command.CommandText = query;
            command.Transaction = transaction;
            if (parameters != null)
                command.Parameters.AddRange(parameters);
            return command;
        }

        // "@p0, @p1, ..." for count values.
        private static string Marks(int count)
        {
            // Marks(3) gives "@p0, @p1, @p2". Marks(0) gives an empty string, which makes "VALUES
            // ()".
            string marks = string.Empty;
            for (int i = 0; i < count; i++)
                marks += (i > 0 ? ", " : "") + "@p" + i;
            return marks;
        }

        private static SqliteParameter[] Values(string[] values)
        {
            SqliteParameter[] parameters = new SqliteParameter[values.Length];
            for (int i = 0; i < values.Length; i++)
                parameters[i] = new SqliteParameter("@p" + i, values[i] == null ? (object)DBNull.Value : values[i]);
            return parameters;
        }
    }
}
