// Template data: SQLiteHandler over DbConnector/DbAccess and a real SQLite file.
using System.Collections;
using System.IO;
using UnityEngine;
using Xunit;

[Collection("engine")]
public class DataTests : EngineTest
{
    [Fact]
    public void SqliteHandlerGivesBackWhatItStored()
    {
        SQLiteHandler sql = new GameObject("TemplateDataManager").AddComponent<SQLiteHandler>();
        // CreateDBFile is given the full path with ".db" while OpenDB gets only the bare name, and
        // the rest of the test depends on both reaching the same file.
        sql.CreateDBFile(sql.GetConnectionPath() + "/Test.db");
        sql.OpenDB("Test");
        // One list serves as both the new table's columns and the insert's column list, so names
        // and order match in both places.
        ArrayList cols = new ArrayList { "int_ID", "text_Name", "float_Speed" };
        Assert.True(sql.CreateTable("Test", cols));
        // A second create fails inside SQLite and is reported as false.
        Assert.False(sql.CreateTable("Test", cols));
        // String values carry their own single quotes and numbers go in bare; the rows read back
        // hold the name without the quotes.
        sql.InsertIntoSpecific("Test", cols, new ArrayList { "7", "'Lamia'", "1.5" });
        sql.InsertIntoSpecific("Test", cols, new ArrayList { "8", "'Materoa'", "2.25" });

        ArrayList one = sql.SingleSelectWhere("Test", "*", "int_ID", "=", "8");
        ArrayList all = sql.ReadFullSelectTableToArrayList("Test", "*");
        sql.CloseDB();

        // The read cells go through Text before comparing, because they may come back typed rather
        // than as strings.
        Assert.Equal(new object[] { "8", "Materoa", "2.25" }, Text(one));
        Assert.Equal(2, all.Count);
        Assert.Equal(new object[] { "7", "Lamia", "1.5" }, Text((ArrayList)all[0]));
        // The full read's second row must equal the single select of ID 8 value for value, so both
        // read paths return the same cell types.
        Assert.Equal(one.ToArray(), ((ArrayList)all[1]).ToArray());
    }

    /// <summary>
    /// Each cell becomes its invariant-culture string, so 2.25 reads "2.25" whatever the machine's
    /// locale; an empty row gives an empty array.
    /// </summary>
    static object[] Text(ArrayList row)
    {
        object[] text = new object[row.Count];
        for (int i = 0; i < row.Count; i++)
            text[i] = System.Convert.ToString(row[i], System.Globalization.CultureInfo.InvariantCulture);
        return text;
    }

    [Fact]
    public void OpeningAMissingDatabaseThrowsFileNotFound()
    {
        // GalvedorDbTest.BasicQuery tells this case apart by its FileNotFoundException.
        Assert.Throws<FileNotFoundException>(() => DbConnector.Instance.OpenDB("missing.db"));
        // The failed open must not leave a new empty file behind under persistentDataPath.
        Assert.False(File.Exists(Path.Combine(Application.persistentDataPath, "missing.db")));
    }
}
