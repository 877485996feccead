// The template converter scene, "TemplateConvertTool" (src/TemplateConvertTool.cs): the tool with its
// labels, progress bar and Convert button, over the template managers it drives. Its Convert runs
// TemplateControlManager.LoadAllTemplateAndSaveFromTool: each manager's LoadTemplateFullLoad reads its
// table from Export/<table>.db and its SaveTemplate writes <table>.gd.
// The engine's part here: the tool's source databases are built from the readable SQL in start/data
// (the "data" folder beside the patch folder), one database a table as the managers open them; the
// start presses Convert, as the developer did, and when the tool is done it puts the .gd files into
// the patch folder's Design tables with their rows of the version list (keyed as the patch manager
// keys them), and the zone spawner databases (z_<zone>.db) into its Zone folder, then quits.
//   Start.exe --scene TemplateConvertTool --data $(mktemp -d) --patch start/patch
using System;
using System.Collections.Generic;
using System.IO;
using Mono.Data.Sqlite;
using UnityEngine;

static partial class Scenes
{
    static partial void ConverterScene(string name, List<GameObject> roots, ref bool built)
    {
        if (name != "TemplateConvertTool") return;
        built = true;
        string patch = new Uri(PatchServerUrl).LocalPath.TrimEnd('/', '\\');
        BuildExport(Path.Combine(Path.GetDirectoryName(patch), "data"), Path.Combine(Application.persistentDataPath, "Export"));

        GameObject data = Root(roots, "TemplateDataManager");
        data.AddComponent<SQLiteHandler>();
        data.AddComponent<TemplateDataManager>();
        data.AddComponent<TemplateControlManager>();
        foreach (Type t in TemplateManagers) data.AddComponent(t);
        // Tables the tool converts beyond the client's list.
        data.AddComponent<Tutorial_StageDataManager>();
        data.AddComponent<Tutorial_TalkDataManager>();
        data.AddComponent<Tutorial_ReadyDataManager>();
        Root(roots, "AssetBundleManager").AddComponent<AssetBundleManager>();

        GameObject uiRoot = Root(roots, "UI Root (TemplateConvertTool)");
        uiRoot.AddComponent<UIRoot>();
        TemplateConvertTool tool = Child(uiRoot, "TemplateConvertTool").AddComponent<TemplateConvertTool>();
        tool.SourcePathObj = Child(tool.gameObject, "SourcePath").AddComponent<UILabel>();
        tool.TargetPathObj = Child(tool.gameObject, "TargetPath").AddComponent<UILabel>();
        tool.InfomationObj = Child(tool.gameObject, "Infomation").AddComponent<UILabel>();
        tool.Progress_Base = Child(tool.gameObject, "Progress_Base").AddComponent<UISprite>();
        tool.Progress_Line = Child(tool.gameObject, "Progress_Line").AddComponent<UISprite>();
        UIButtonMessage convert = Child(tool.gameObject, "Convert").AddComponent<UIButtonMessage>();
        convert.target = tool.gameObject;
        convert.functionName = "StartConvert";

        ConvertRun run = Root(roots, "(convert run)").AddComponent<ConvertRun>();
        run.Button = convert.gameObject;
        run.PatchFolder = patch;
    }

    /// <summary>Runs every .sql file of the folder into one database, then writes each of its tables
    /// to its own database, export/TABLE.db.</summary>
    public static void BuildExport(string sqlFolder, string export)
    {
        Directory.CreateDirectory(export);
        string all = Path.Combine(export, "all.tmp");
        File.Delete(all);
        List<string[]> tables = new List<string[]>();
        using (SqliteConnection db = Open(all))
        {
            string[] files = Directory.GetFiles(sqlFolder, "*.sql");
            Array.Sort(files, StringComparer.Ordinal);
            foreach (string file in files) Run(db, File.ReadAllText(file), null);
            using (SqliteCommand cmd = new SqliteCommand("SELECT name, sql FROM sqlite_master WHERE type = 'table'", db))
            using (SqliteDataReader r = cmd.ExecuteReader())
                while (r.Read()) tables.Add(new[] { r.GetString(0), r.GetString(1) });
        }
        foreach (string[] table in tables)
        {
            string path = Path.Combine(export, table[0] + ".db");
            File.Delete(path);
            using (SqliteConnection db = Open(path))
            {
                Run(db, table[1], null);
                Run(db, "ATTACH DATABASE @all AS src", all);
                Run(db, "INSERT INTO " + table[0] + " SELECT * FROM src." + table[0], null);
            }
        }
        File.Delete(all);
    }

    static SqliteConnection Open(string path)
    {
        SqliteConnectionStringBuilder b = new SqliteConnectionStringBuilder();
        b.DataSource = path;
        SqliteConnection db = new SqliteConnection(b.ToString());
        db.Open();
        return db;
    }

    static void Run(SqliteConnection db, string sql, string all)
    {
        using (SqliteCommand cmd = new SqliteCommand(sql, db))
        {
            if (all != null) cmd.Parameters.AddWithValue("@all", all);
            cmd.ExecuteNonQuery();
        }
    }

    /// <summary>Puts the tool's .gd files into the patch folder's Design tables and rewrites their
    /// rows of the version list in place (name, version, Design, key, size); other rows stay.</summary>
    public static void PublishDesign(string made, string export, string patch)
    {
        string android = Path.Combine(Path.Combine(patch, "local"), "Android");
        string listPath = Path.Combine(Path.Combine(android, "AssetBundle"), "LatestVersionListV2.txt");
        string[] rows = File.ReadAllText(listPath).Split('\n');
        for (int i = 0; i < rows.Length; i++)
        {
            string[] f = rows[i].TrimEnd('\r').Split(',');
            if (f.Length < 5 || f[2] != "Design") continue;
            string gd = Path.Combine(made, f[0] + ".gd");
            if (!File.Exists(gd))
            {
                Console.WriteLine("[convert] " + f[0] + ".gd was not written");
                continue;
            }
            File.Copy(gd, Path.Combine(Path.Combine(android, "Design"), f[0] + ".gd"), true);
            int size = (int)new FileInfo(gd).Length;
            rows[i] = f[0] + "," + f[1] + ",Design," + AssetBundlePatchManager.MakeKeyCodeName(f[0], size, int.Parse(f[1])) + "," + size;
            Console.WriteLine("[convert] " + f[0] + ".gd " + size + " bytes");
        }
        File.WriteAllText(listPath, string.Join("\n", rows));

        string zone = Path.Combine(android, "Zone");
        Directory.CreateDirectory(zone);
        foreach (string db in Directory.GetFiles(export, "z_*.db"))
        {
            File.Copy(db, Path.Combine(zone, Path.GetFileName(db)), true);
            Console.WriteLine("[convert] Zone/" + Path.GetFileName(db));
        }
    }
}

/// <summary>Presses the tool's Convert button once, and when the tool has written every table,
/// publishes them into the patch folder and quits.</summary>
class ConvertRun : MonoBehaviour
{
    public GameObject Button;
    public string PatchFolder;
    bool pressed;

    void Update()
    {
        if (!pressed)
        {
            pressed = true;
            UICamera.Click(Button);
            return;
        }
        if (!TemplateControlManager.instance.GetIsLoadTemplate()) return;
        Scenes.PublishDesign(Application.dataPath + "/CustomAssetBundle/" + Util.GetCurrentDate(),
            Path.Combine(Application.persistentDataPath, "Export"), PatchFolder);
        Application.Quit();
        enabled = false;
    }
}
