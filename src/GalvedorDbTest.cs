/*
 * Test scene component that draws four full-width immediate-mode GUI buttons, each running one
 * action on dbfile.db: open only, read every row of testtable, insert one fixed row, or empty
 * testtable. Each action fetches DbConnector.Instance, opens the file and does its work. It then
 * closes the file in a finally block, so the close runs even when opening or the statement fails.
 * Results and exception messages are prepended to textHolder, so the newest message shows first in
 * the label at the bottom of the screen.
 */
using System;
using System.IO;

using Galvedor;

using Mono.Data.Sqlite;

using UnityEngine;
using System.Globalization;

public class GalvedorDbTest : MonoBehaviour {
    public GUISkin skin;
    private const string DBFILENAME = "dbfile.db";
    private string textHolder = string.Empty;
    /// <summary>
    /// Computed once when the component is created, from the screen size at that moment, so the
    /// label fills the bottom 200 pixels.
    /// </summary>
    private Rect labelPos = new Rect(0, Screen.height - 200, Screen.width, 200);

    /// <summary>
    /// OnGUI can run several times per frame, but GUI.Button returns true only for the event that
    /// completes a click, so each press triggers its action once.
    /// </summary>
    private void OnGUI() {
        GUI.skin = skin;

        if (GUI.Button(new Rect(20, 20, Screen.width - 40, 50), "Check DB file")) {
            CheckDbFile();
        }

        if (GUI.Button(new Rect(20, 90, Screen.width - 40, 50), "Basic query")) {
            BasicQuery();
        }

        if (GUI.Button(new Rect(20, 160, Screen.width - 40, 50), "Db insert")) {
            // Every press inserts key 0 with the same text, four-byte blob and float.
            DbInsert(new TestDataContainer(0, "sampleText", new byte[4] { 1, 1, 1, 1 }, 3.1415927f));
        }

        if (GUI.Button(new Rect(20, 230, Screen.width - 40, 50), "Truncate table")) {
            TruncateTable("testtable");
        }

        GUI.Label(labelPos, textHolder);
    }

    private void BasicQuery() {
        DbConnector db = DbConnector.Instance;

        try {
            db.OpenDB(DBFILENAME);

            var reader = db.BasicQuery("SELECT * FROM testtable");

            // Each row is prepended as it is read, so rows appear in reverse read order with the
            // success line above them. For example, rows 1 then 2 show as Opened succesfully!,
            // then row 2, then row 1.
            while (reader.Read()) {
                var data = GetDataFromReader(reader);
                textHolder = "\n" + data.ToString() + textHolder;
            }

            textHolder = "\nOpened succesfully!" + textHolder;
        }
        catch (FileNotFoundException fnfexception) {
            // Reached only for a missing file. This clause has to come before the general
            // Exception clause, since C# rejects a catch already covered by an earlier, broader
            // one.
            textHolder = "\nDatabase file not found!" + textHolder;
            Debug.LogError(fnfexception);
        }
        catch (Exception exception) {
            textHolder = "\n" + exception.Message + textHolder;
            Debug.LogError(exception);
        }
        finally {
            // Close errors are caught here, so a failure in CloseDB is shown in the label rather
            // than escaping OnGUI.
            try {
                db.CloseDB();
            }
            catch (SqliteException sqlexception) {
                textHolder = "\n" + sqlexception.Message + textHolder;
                Debug.LogError(sqlexception);
            }
            catch (Exception exception) {
                textHolder = "\n" + exception.Message + textHolder;
                Debug.LogError(exception);
            }
        }
    }

    /// <summary>
    /// Columns are read by name. A NULL key has empty DBNull text, so int.Parse throws
    /// FormatException, which BasicQuery then shows in the label.
    /// </summary>
    private TestDataContainer GetDataFromReader(System.Data.IDataReader reader) {
        int integerprimarykeyfield = int.Parse(reader["integerprimarykeyfield"].ToString());
        string textfield = reader["textfield"].ToString();
        object blobfield = reader["blobfield"];
        // The numeric column is turned into text and back with the invariant culture, so a stored
        // 3.1415927 parses the same under a locale that writes decimals with a comma.
        float numericfield = float.Parse(Convert.ToString(reader["numericfield"], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);

        return new TestDataContainer(integerprimarykeyfield, textfield, blobfield, numericfield);
    }

    private void CheckDbFile() {
        DbConnector db = DbConnector.Instance;

        try {
            db.OpenDB(DBFILENAME);
            textHolder = "\nDatabase opened succesfully!" + textHolder;
        }
        catch (FileNotFoundException fnfexception) {
            textHolder = "\nDatabase file not found!" + textHolder;
            Debug.LogError(fnfexception);
        }
        catch (Exception exception) {
            textHolder = "\n" + exception.Message + textHolder;
            Debug.LogError(exception);
        }
        finally {
            try {
                db.CloseDB();
            }
            catch (SqliteException sqlexception) {
                textHolder = "\n" + sqlexception.Message + textHolder;
                Debug.LogError(sqlexception);
            }
            catch (Exception exception) {
                textHolder = "\n" + exception.Message + textHolder;
                Debug.LogError(exception);
            }
        }
    }

    /// <summary>
    /// The four fields are bound as named parameters matching the @ placeholders in the INSERT
    /// text, so no value is spliced into the SQL string.
    /// </summary>
    private void DbInsert(TestDataContainer data) {
        DbConnector db = DbConnector.Instance;

        try {
            db.OpenDB(DBFILENAME);

            SqliteParameter[] parameters = new SqliteParameter[4];
            parameters[0] = new SqliteParameter("@integerprimarykeyfield", data.integerprimarykeyfield);
            parameters[1] = new SqliteParameter("@textfield", data.textfield);
            parameters[2] = new SqliteParameter("@blobfield", data.blobfield);
            parameters[3] = new SqliteParameter("@numericfield", data.numericfield);
            db.ExecuteNonQuery("insert into testtable (integerprimarykeyfield, textfield, blobfield, numericfield) values (@integerprimarykeyfield, @textfield, @blobfield, @numericfield)", parameters);
            textHolder = "\nInsert succesfully!" + textHolder;
        }
        catch (FileNotFoundException fnfexception) {
            textHolder = "\nDatabase file not found!" + textHolder;
            Debug.LogError(fnfexception);
        }
        catch (Exception exception) {
            textHolder = "\n" + exception.Message + textHolder;
            Debug.LogError(exception);
        }
        finally {
            try {
                db.CloseDB();
            }
            catch (SqliteException sqlexception) {
                textHolder = "\n" + sqlexception.Message + textHolder;
                Debug.LogError(sqlexception);
            }
            catch (Exception exception) {
                textHolder = "\n" + exception.Message + textHolder;
                Debug.LogError(exception);
            }
        }
    }

    private void TruncateTable(string tableName) {
        DbConnector db = DbConnector.Instance;

        try {
            db.OpenDB(DBFILENAME);
            // OnGUI always passes testtable here.
            db.TruncateTable(tableName);

            textHolder = "\nTruncate succesfully!" + textHolder;
        }
        catch (FileNotFoundException fnfexception) {
            textHolder = "\nDatabase file not found!" + textHolder;
            Debug.LogError(fnfexception);
        }
        catch (Exception exception) {
            textHolder = "\n" + exception.Message + textHolder;
            Debug.LogError(exception);
        }
        finally {
            try {
                db.CloseDB();
            }
            catch (SqliteException sqlexception) {
                textHolder = "\n" + sqlexception.Message + textHolder;
                Debug.LogError(sqlexception);
            }
            catch (Exception exception) {
                textHolder = "\n" + exception.Message + textHolder;
                Debug.LogError(exception);
            }
        }
    }
}
