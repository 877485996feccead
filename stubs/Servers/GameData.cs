// Stand-ins of the game's servers: the template data the game server stand-in computes its answers
// from, the same tables the client loads: the .gd files of the data folder (local/Android/Design), read
// with each template manager's own LoadTemplate on the engine stand-in, and each zone's spawner table,
// the SQLite database z_<zone>.db that the project's spawner tool writes (local/Android/Zone), read
// into the project's own Zone_SpawnerData rows.
using System;
using System.Collections.Generic;
using System.IO;
using Mono.Data.Sqlite;
using UnityEngine;

class GameData
{
    readonly GameObject m_managers = new GameObject("GameData");
    readonly string m_zoneFolder;
    /// <summary>The data folder's Design folder, where the .gd tables are (ends in a slash).</summary>
    public readonly string Design;
    readonly Dictionary<int, List<Zone_SpawnerData>> m_spawners = new Dictionary<int, List<Zone_SpawnerData>>();
    /// <summary>The gems a new account starts with (Servers.exe --gems; none unless given).</summary>
    public int StartGems;
    /// <summary>A new account's tutorials count as played (TClientData's tutorial flags set).</summary>
    public bool TutorialsPlayed;

    public GameData(string dataFolder)
    {
        UnityEngine.Object.DontDestroyOnLoad(m_managers);
        string design = Design = Path.Combine(Path.Combine(Path.Combine(dataFolder, "local"), "Android"), "Design") + "/";
        m_zoneFolder = Path.Combine(Path.Combine(Path.Combine(dataFolder, "local"), "Android"), "Zone");
        Manager<CharacterBaseTemplateManager>().LoadTemplate(design + "Character_Base.gd");
        Manager<CharacterLevelTemplateManager>().LoadTemplate(design + "Character_LevelUp.gd");
        Manager<CharacterEquipTemplateManager>().LoadTemplate(design + "Character_EquipBase.gd");
        Manager<ItemTemplateManager>().LoadTemplate(design + "Item_Base.gd");
        Manager<Stage_BaseDataManager>().LoadTemplate(design + "Stage_base.gd");
        Manager<Zone_BaseDataManager>().LoadTemplate(design + "Zone_Base.gd");
        Manager<Mob_BaseDataManager>().LoadTemplate(design + "Mob_base.gd");
        Manager<Reward_BaseDataManager>().LoadTemplate(design + "Reward_Base.gd");
        Manager<Reward_ItemDataManager>().LoadTemplate(design + "Reward_Item.gd");
        Manager<Stage_RewardDataManager>().LoadTemplate(design + "Stage_Reward.gd");
        Manager<Status_BaseDataManager>().LoadTemplate(design + "Status_Base.gd");
    }

    /// <summary>The manager of that type, made when there is none, kept as the scenes keep theirs.</summary>
    public T Manager<T>() where T : MonoBehaviour
    {
        T manager = UnityEngine.Object.FindObjectOfType(typeof(T)) as T;
        return manager != null ? manager : m_managers.AddComponent<T>();
    }

    /// <summary>The characters a new account starts with: of each job in Character_Base its first row, by CharTID.</summary>
    public List<CharacterBaseTemplateData> FirstCharacters()
    {
        Dictionary<int, CharacterBaseTemplateData> jobs = new Dictionary<int, CharacterBaseTemplateData>();
        foreach (CharacterBaseTemplateData data in CharacterBaseTemplateManager.instance.GetTemplateContainer().Values)
            if (!jobs.ContainsKey(data.int_JobID) || data.int_CharTID < jobs[data.int_JobID].int_CharTID)
                jobs[data.int_JobID] = data;
        List<CharacterBaseTemplateData> first = new List<CharacterBaseTemplateData>(jobs.Values);
        first.Sort((a, b) => a.int_CharTID.CompareTo(b.int_CharTID));
        return first;
    }

    /// <summary>The town: the first stage of the town type in Stage_base.</summary>
    public Stage_BaseData Town()
    {
        Stage_BaseData town = null;
        foreach (Stage_BaseData data in Stage_BaseDataManager.instance.GetTemplateContainer().Values)
            if (data.int_StageType == STAGE_TYPE.STAGE_TYPE_TOWN && (town == null || data.int_StageTID < town.int_StageTID))
                town = data;
        return town;
    }

    /// <summary>The zone's spawner rows (none when the zone has no spawner table).</summary>
    public List<Zone_SpawnerData> Spawners(int zoneTID)
    {
        List<Zone_SpawnerData> rows;
        if (m_spawners.TryGetValue(zoneTID, out rows))
            return rows;
        rows = new List<Zone_SpawnerData>();
        string table = Manager<Zone_SpawnerDataManager>().initialFileName + zoneTID;
        string file = Path.Combine(m_zoneFolder, table + ".db");
        if (File.Exists(file))
        {
            // The manager's columns, in the order of its eDBFIELD, which SetDBData reads by.
            string[] columns = Enum.GetNames(typeof(Zone_SpawnerDataManager.eDBFIELD));
            List<int> fields = new List<int>();
            for (int i = 0; i < columns.Length; i++)
                fields.Add(i);
            using (SqliteConnection db = new SqliteConnection("Data Source=" + file))
            {
                db.Open();
                using (SqliteCommand query = new SqliteCommand("SELECT " + string.Join(", ", columns) + " FROM " + table, db))
                using (SqliteDataReader reader = query.ExecuteReader())
                    while (reader.Read())
                    {
                        Zone_SpawnerData row = new Zone_SpawnerData();
                        row.SetDBData(reader, fields);
                        rows.Add(row);
                    }
            }
        }
        m_spawners[zoneTID] = rows;
        return rows;
    }
}
