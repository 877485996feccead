// Template data: the converter's job (a table from its SQLite database in Export/ through the manager's
// LoadTemplateFullLoad into a .gd file that LoadTemplate reads back) and the shipped Design tables the
// client downloads holding the rows the jobs look up.
using System;
using System.IO;
using System.Linq;
using Mono.Data.Sqlite;
using UnityEngine;
using Xunit;

/// <summary>
/// Tests run in the "engine" collection and each first builds the manager objects it needs. The
/// first writes one Zone_Base row into a SQLite database under Export/, loads it with
/// LoadTemplateFullLoad, then reloads it from the dated .gd file with LoadTemplate and expects
/// every public field to match. The second copies the repository's Design tables into the saved
/// bundle folder and loads all templates. It then follows keys from one table into the next, from
/// job to level, combo, equipment, weapon, animation and skill, and from zone to mob, AI and hit
/// state.
/// </summary>
[Collection("engine")]
public class ConverterTests : EngineTest
{
    /// <summary>
    /// Five directories up from the test binary's base directory; the second test copies tables
    /// from below this folder.
    /// </summary>
    static readonly string Repo = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../.."));

    /// <summary>
    /// Puts SQLiteHandler, TemplateDataManager and the given manager types on one object and adds a
    /// separate AssetBundleManager object. It then runs one engine frame so the components get
    /// their first frame before the tests use their instance properties.
    /// </summary>
    static GameObject Managers(params Type[] managers)
    {
        GameObject data = new GameObject("TemplateDataManager");
        data.AddComponent<SQLiteHandler>();
        data.AddComponent<TemplateDataManager>();
        foreach (Type t in managers) data.AddComponent(t);
        new GameObject("AssetBundleManager").AddComponent<AssetBundleManager>();
        Engine.RunFrame();
        return data;
    }

    /// <summary>
    /// Reads the values of the row's public fields into an array, so Assert.Equal can compare two
    /// rows of one type field by field.
    /// </summary>
    static object[] Fields(object row)
    {
        return row.GetType().GetFields().Select(f => f.GetValue(row)).ToArray();
    }

    [Fact]
    public void ZoneRowsGoFromTheExportDatabaseThroughTheGdFileUnchanged()
    {
        Managers(typeof(Zone_BaseDataManager));
        Directory.CreateDirectory(Path.Combine(Application.persistentDataPath, "Export"));
        using (SqliteConnection db = new SqliteConnection("Data Source=" + Path.Combine(Application.persistentDataPath, "Export/Zone_Base.db")))
        {
            db.Open();
            string[] cols = { "int_ZoneTID", "int_StageTID", "text_ZonePath", "text_AssetBundleName", "text_ZonePrefabName", "text_ZoneName",
                "text_ZoneEvnetLua", "int_ReturnZoneTID", "int_ZoneType", "int_ZoneClearCondition", "int_ZoneStart", "int_StartSpawnerTID",
                "int_ZoneSubBoss", "int_ZoneBoss", "int_NextZoneTID", "int_ZonePotalLeft", "int_ZonePotalRight", "int_ZonePotalUP",
                "int_ZonePotalDown", "short_ZoneLevel", "text_SoundName", "text_SoundPath", "text_SoundBundleName" };
            // Values line up with cols by index. 2001 is the ZoneTID looked up later, 1 is the
            // StageTID used at the end, the ninth value (2) is int_ZoneType, and the last is
            // text_SoundBundleName.
            object[] row = { 2001, 1, "Zone/Dungeon", "Zone_Dungeon", "Dungeon01", "Forest Path", "", 1001, 2, 1, 1, 1, 0, 0, 1001, 0, 0, 0, 0, 3,
                "bgm_dungeon", "Sound/BGM", "Sound_Dungeon" };
            SqliteCommand cmd = db.CreateCommand();
            // Column type follows the prefix: text_ columns are text and all others,
            // short_ZoneLevel included, are int.
            cmd.CommandText = "CREATE TABLE Zone_Base (" + string.Join(", ", cols.Select(c => c + (c.StartsWith("text_") ? " text" : " int"))) + ")";
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO Zone_Base VALUES (" + string.Join(", ", cols.Select(c => "@" + c)) + ")";
            // One parameter per column, named "@" plus the column, to match the VALUES
            // placeholders.
            for (int i = 0; i < cols.Length; i++) cmd.Parameters.AddWithValue("@" + cols[i], row[i]);
            cmd.ExecuteNonQuery();
        }
        // As the tool's Convert does: the databases are opened from Export/.
        TemplateDataManager.instance.SQLITEHANDLER.SetExportDir("Export");

        Assert.True(Zone_BaseDataManager.instance.LoadTemplateFullLoad());
        Zone_BaseData fromDb = Zone_BaseDataManager.instance.GetTemplateData(2001);
        Assert.Equal(Zone_BaseData.ZoneType.Dungeon, fromDb.int_ZoneType);
        Assert.Equal("Sound_Dungeon", fromDb.text_SoundBundleName);
        object[] expected = Fields(fromDb);

        // The folder name comes from Util.GetCurrentDate(), so the file is looked for under the
        // day the test runs.
        string gd = Application.dataPath + "/CustomAssetBundle/" + Util.GetCurrentDate() + "/Zone_Base.gd";
        Assert.True(Zone_BaseDataManager.instance.LoadTemplate(gd));
        Zone_BaseData fromGd = Zone_BaseDataManager.instance.GetTemplateData(2001);
        // A different object shows the second load built new rows, so the matching fields come
        // from the file.
        Assert.NotSame(fromDb, fromGd);
        Assert.Equal(expected, Fields(fromGd));
        // The stage index for StageTID 1 must hold the same object as the lookup by ZoneTID.
        Assert.Same(fromGd, Zone_BaseDataManager.instance.GetTemplateDataEqualStageTID(1)[2001]);
    }

    [Fact]
    public void ShippedTablesHoldTheRowsTheJobsLookUp()
    {
        Managers(typeof(TemplateControlManager), typeof(MessageStringManager), typeof(CharacterBaseTemplateManager),
            typeof(CharacterLevelTemplateManager), typeof(CharacterEquipTemplateManager), typeof(ItemTemplateManager),
            typeof(Animation_GroupDataManager), typeof(Animation_BaseDataManager), typeof(Character_SkillDataManager),
            typeof(Zone_BaseDataManager), typeof(Mob_BaseDataManager), typeof(SubState_HitDataManager), typeof(Combo_BaseDataManager));
        string design = AssetBundlePatchManager.instance.GetSavedAssetBundlePath("Design");
        Directory.CreateDirectory(design);
        foreach (string f in Directory.GetFiles(Path.Combine(Repo, "start/patch/local/Android/Design")))
            File.Copy(f, Path.Combine(design, Path.GetFileName(f)));
        // As PatchProcess does once the tables are downloaded.
        TemplateControlManager.instance.LoadAllTemplate();
        // Waits at most 100 frames for loading to finish; the assertions run either way.
        for (int i = 0; i < 100 && !TemplateControlManager.instance.GetIsLoadTemplate(); i++) Engine.RunFrame();

        Assert.Equal("Connecting to the server.", MessageStringManager.instance.FindMessageText(199148));
        CharacterBaseTemplateData job = CharacterBaseTemplateManager.instance.GetTemplateData(1);
        // Combined key: with ClassID 1 and JobID 2, level 1 is 1*100000 + 2*1000 + 1 = 102001.
        Assert.NotNull(CharacterLevelTemplateManager.instance.FindCharLevelTemplate(job.int_ClassID * 100000 + job.int_JobID * 1000 + 1));
        Assert.NotNull(Combo_BaseDataManager.instance.GetTemplateData(job.int_JobID));
        CharacterEquipTemplateData equip = CharacterEquipTemplateManager.instance.FindCharEquipTemplate(job.int_CharTID);
        ItemTemplateData weapon = ItemTemplateManager.instance.FindItemTemplate(equip.int_WeaponID);
        // The first swing: the attack key's group, the normal attack of that weapon and its clip.
        int swing = Animation_GroupDataManager.instance.GetTemplateData(job.int_Attack).int_AniGroupTID_01;
        // The weapon's sub type picks which normal attack the job uses for this swing.
        Assert.NotNull(Character_SkillDataManager.instance.GetTemplateDataOfNormalAttack(job.int_JobID, (ITEM_SUB_TYPE_WEAPON)weapon.int_ItemSubType, swing));
        Assert.NotNull(Animation_BaseDataManager.instance.GetTemplateData(job.int_JobID, swing));
        // The dungeon goes back to the town; its monster has an AI and answers a standing hit.
        Zone_BaseData dungeon = Zone_BaseDataManager.instance.GetTemplateData(2001);
        Assert.Equal(Zone_BaseData.ZoneType.Town, Zone_BaseDataManager.instance.GetTemplateData(dungeon.int_NextZoneTID).int_ZoneType);
        Mob_BaseData mob = Mob_BaseDataManager.instance.GetTemplateData(20001);
        Assert.NotNull(CFSMCreator.CreateFSM(mob.int_AIScriptID));
        Assert.NotNull(SubState_HitDataManager.instance.GetTemplateDataOfSequenceTID(mob.int_SubStateHitTID, 1011001));
    }
}
