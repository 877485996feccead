// The server stand-ins (stubs/Servers) with the client's own connections: the gate signs a new account
// in, takes or refuses its nickname and lists the game server; the game server lets the account in
// with the gate's login key and brings its character into the town.
using System;
using System.IO;
using System.Reflection;
using System.Threading;
using Mono.Data.Sqlite;
using Nettention.Proud;
using UnityEngine;
using Xunit;

[Collection("engine")]
public class ServerTests : EngineTest
{
    /// <summary>
    /// Both servers are built on this one book, so the game server and the test's own asserts see
    /// the accounts, nicknames and login keys the gate records.
    /// </summary>
    readonly AccountBook m_accounts = new AccountBook();
    GateServer m_gate;
    GameServer m_game;
    NetworkMng m_net;

    void StartServers()
    {
        // The game server is built first because the gate takes it, which is how the gate can
        // later list its address and port.
        m_game = new GameServer(m_accounts, new GameData(DataDir));
        m_gate = new GateServer(m_accounts, m_game);
        // Both servers are started with 0, and the tests read the port each one reports through
        // Port instead of fixing one.
        m_game.Start(0);
        m_gate.Start(0);
        m_net = NewNetworkMng();
    }

    /// <summary>Frames of the client and the servers until the condition holds.</summary>
    void RunUntil(Func<bool> condition)
    {
        // The condition is checked before each pass, so one that already holds costs no frame.
        // Otherwise it runs at most 400 passes, each an engine frame plus both servers' FrameMove
        // and a 5 ms sleep.
        for (int i = 0; i < 400 && !condition(); i++)
        {
            Engine.RunFrame();
            m_gate.FrameMove();
            m_game.FrameMove();
            Thread.Sleep(5);
        }
        // This re-checks the condition after the loop, so a wait that runs out of passes fails the
        // test instead of letting it go on.
        Assert.True(condition());
    }

    public override void Dispose()
    {
        // Client connections are closed before the servers stop, and the engine is reset only
        // afterwards in base.Dispose. GateCon can be null here, as the wait at the end of the gate
        // test allows.
        if (m_net != null && m_net.GateCon != null) m_net.GateCon.Disconnect();
        if (m_net != null && m_net.GameCon != null) m_net.GameCon.netClient.Disconnect();
        if (m_gate != null) m_gate.Stop();
        if (m_game != null) m_game.Stop();
        base.Dispose();
    }

    [Fact]
    public void GateTakesANewAccountsNicknameRefusesATakenOneAndListsTheGameServer()
    {
        StartServers();
        // A different account already owns "Taken", so the new account's check of that nickname
        // must be refused.
        m_accounts.SignIn("someone").Nickname = "Taken";
        new GameObject("NGUIMgr").AddComponent<NGUIMgr>();
        GameObject root = new GameObject("UI Root (Login)");
        // The root stays inactive until every GUILogin field below is set, so its components
        // become active only with their references in place.
        root.SetActive(false);
        GameObject form = Child(root, "GUILogin");
        form.AddComponent<GUIWidgetGroup>();
        GUILogin login = form.AddComponent<GUILogin>();
        login.ParentRoot = root.AddComponent<UIRoot>();
        login.m_objNickName = Child(form, "NickName");
        login.m_MyNick_ErrorMsg = Child(login.m_objNickName, "ErrorMsg").AddComponent<UILabel>();
        login.m_FriendNick_ErrorMsg = Child(form, "FriendNickErrorMsg").AddComponent<UILabel>();
        login.m_SlicedSprite = Child(form, "SlicedSprite").AddComponent<UISlicedSprite>();
        login.m_InputFriendNickName = Child(form, "FriendNickInput").AddComponent<UIInput>();
        root.SetActive(true);

        // This points the client at the local gate and at the port the gate reports.
        m_net.m_strGateServerIP = "127.0.0.1";
        m_net.m_nGateServerPort = m_gate.Port;
        Engine.RunFrame();
        // Past the terms the login form connects to the gate.
        login.StartGUILogin();
        RunUntil(() => m_net.GateCon.bConnected);
        // What the phone's sign-in answer makes the code send (AndroidEventMgr).
        TAuthRequest request = new TAuthRequest();
        request.Init();
        request.m_strUserID = "player";
        // The request uses the user ID "player", which is the account the asserts later look up
        // with Find("player").
        m_net.GateCon.c2sProxy.ReqFirstLoginKaTok(HostID.HostID_Server, RmiContext.SecureReliableSend, request);
        RunUntil(() => login.m_type == GUILogin.eLOGINTYPE.NickName);

        // A taken name must show the error label and leave the form on the NickName step.
        login.NickNameCheck("Taken");
        RunUntil(() => login.m_MyNick_ErrorMsg.enabled);
        Assert.Equal(GUILogin.eLOGINTYPE.NickName, login.m_type);

        // The accepted name must appear both in the client's NetworkMng and on the server-side
        // account.
        login.NickNameCheck("Fresh");
        RunUntil(() => login.m_type == GUILogin.eLOGINTYPE.FriendNickName);
        Assert.Equal("Fresh", m_net.m_strUserNickName);
        Assert.Equal("Fresh", m_accounts.Find("player").Nickname);

        // No referral nickname: the code asks for the server list.
        login.SendMessage("ClickFriendNickNameBtn", form);
        // The wait ends once GateCon reports m_bSetGameCon or GateCon is gone. The asserts that
        // follow read only NetworkMng fields.
        RunUntil(() => m_net.GateCon == null || m_net.GateCon.m_bSetGameCon);
        Assert.Equal("127.0.0.1", m_net.m_strGameServerIP);
        Assert.Equal(m_game.Port, m_net.m_nGameServerPort);
        // The key the client holds must equal the account's, because that is the key the game
        // server checks at login.
        Assert.Equal(m_accounts.Find("player").LoginKey, m_net.m_i64LoginKey);
    }

    [Fact]
    public void GameServerLetsTheGatesAccountInAndBringsItsCharacterIntoTheTown()
    {
        // Each row is tied to the asserts. Template 101 (class 1, job 2) with level row 102001
        // gives max HP 480. Equip weapon 5001 becomes the single appearance item. Town stage 1
        // starts in zone 10, whose start spawner is 1.
        Table("Character_Base", new CharacterBaseTemplateData { int_CharTID = 101, int_ClassID = 1, int_JobID = 2, float_MoveSpd = 4f });
        Table("Character_LevelUp", new CharacterLevelTemplateData { int_LevelTID = 102001, int_ClassID = 1, int_JobID = 2, int_CharLevel = 1, int_MaxHp = 480 });
        Table("Character_EquipBase", new CharacterEquipTemplateData { int_CharTID = 101, int_WeaponID = 5001 });
        Table("Item_Base", new ItemTemplateData { int_ItemTID = 5001, int_EquipSlotID = 7 });
        Table("Stage_base", new Stage_BaseData { int_StageTID = 1, int_StageType = STAGE_TYPE.STAGE_TYPE_TOWN, int_StartZoneTID = 10 });
        Table("Zone_Base", new Zone_BaseData { int_ZoneTID = 10, int_StageTID = 1, int_ZoneType = Zone_BaseData.ZoneType.Town, int_StartSpawnerTID = 1 });
        Table("Mob_base", new Mob_BaseData { int_MobTID = 900, int_MaxHp = 300 });
        // Spawner 1 targets 0, the player, at x 3.5 with direction 2. This is the move the test
        // later expects: spawner 1, x 3.5, cAY 2. Spawner 2 puts mob 900 (300 HP) at x 8, which
        // gives the single NPC asserted.
        Spawners(10, new object[] { 1, 0, 3.5f, 2 }, new object[] { 2, 900, 8f, 1 });
        // The tables are written before StartServers, which hands DataDir to the game server's
        // GameData.
        StartServers();
        GameObject map = new GameObject("MapManager");
        // MapManager is added only after its StageData child exists, while the object is still
        // inactive.
        map.SetActive(false);
        Child(map, "StageData").AddComponent<StageData>();
        map.AddComponent<MapManager>();
        map.SetActive(true);
        Account account = m_accounts.SignIn("player");
        account.Nickname = "Hero";
        Login("player", account.LoginKey);
        Game2Client.Stub stub = m_net.GameCon.s2cStub;
        // The client's own handler is kept and called from the wrapper, so the client still
        // handles the zone while the test captures its NPC list.
        Game2Client.Stub.AckLoadZoneDelegate loadZone = stub.AckLoadZone;
        System.Collections.Generic.List<TNpcDataEx> npcs = null;
        stub.AckLoadZone = (remote, ctx, code, zone, list) => { npcs = list; return loadZone(remote, ctx, code, zone, list); };
        RunUntil(() => npcs != null);
        // Loading the zone's own objects is the world's part; once loaded, GameSceneManager asks to move in.
        GameSceneManager.instance.enabled = false;

        Assert.True(m_net.m_bLogonToMasterServer);
        CAvatar me = RegistrationCharacterManager.instance.m_CurSelectCharData;
        // Level 1 reads max HP 480 from the level-up row.
        Assert.Equal(new[] { 101, 1, 480 }, new[] { me.templateID, me.level, me.maxHP });
        Assert.NotEqual(0, me.id);
        TNpcDataEx npc = Assert.Single(npcs);
        Assert.Equal(new object[] { 900, 300, 8f }, new object[] { npc.m_ObjectData.m_nTemplateID, npc.m_ObjectData.m_nHP, npc.m_ObjectData.m_vCurrPos.x });

        TCharacterDataEx added = null;
        TMoveInZone moved = null;
        int ready = 0;
        // These stubs replace the client's handlers without calling them, so the client does not
        // act on these answers.
        stub.Add_CHAR_Object = (remote, ctx, character) => { added = character; return true; };
        stub.AckMoveInZone = (remote, ctx, code, move) => { moved = code == 0 ? move : null; return true; };
        // ready becomes the zone only if a successful AckMoveInZone came first, and -1 otherwise.
        // The assert for 10 therefore also checks the order of the two messages.
        stub.NtcZoneReadyToRun = (remote, ctx, zone) => { ready = moved != null ? zone : -1; return true; };
        // The spawner comes from StageData's m_NextSpawnerTID, and the assert on moved checks that
        // it resolves to spawner 1.
        m_net.GameCon.c2sProxy.ReqMoveInZone_s(10, MapManager.instance.m_StageData.m_NextSpawnerTID);
        RunUntil(() => ready != 0);
        Assert.Equal(10, ready);
        Assert.Equal(me.id, added.m_ObjectData.m_nID);
        Assert.Equal(5001, Assert.Single(added.m_CharacterData.m_vecAppearence).m_nTemplateID);
        Assert.Equal(new object[] { 1, 3.5f, (sbyte)2 }, new object[] { moved.m_nSpawnerTID, moved.m_vCurrPos.x, moved.m_cAY });
    }

    [Fact]
    public void GameServerRefusesALoginKeyTheGateDidNotGive()
    {
        StartServers();
        long key = m_accounts.SignIn("player").LoginKey;
        // key + 1 cannot equal the key the account was given.
        Login("player", key + 1);
        // 1 serves as "no answer yet". The stub is replaced before RunUntil runs any frame, so the
        // answer is handled by this lambda.
        int answer = 1;
        m_net.GameCon.s2cStub.AckLogin = (remote, ctx, code) => { answer = code; return true; };
        RunUntil(() => answer != 1);
        Assert.Equal((int)PK_RESULT.CLIENT_INVALID_LOGINKEY, answer);
    }

    [Fact]
    public void GameServerAnswersEveryPingSoTheClientKeepsItsConnection()
    {
        StartServers();
        Login("player", m_accounts.SignIn("player").LoginKey);
        Game2Client.Stub.AckPingTimeDelegate pong = m_net.GameCon.s2cStub.AckPingTime;
        int pongs = 0;
        // The client's handler is still called, so its heartbeat bookkeeping runs. After two
        // pongs, GetHeartBeat must read 0.
        m_net.GameCon.s2cStub.AckPingTime = (remote, ctx) => { pongs++; return pong(remote, ctx); };
        RunUntil(() => pongs == 2);
        Assert.Equal(0, m_net.GameCon.GetHeartBeat());
    }

    /// <summary>The game connection the code makes from what the gate gave it.</summary>
    void Login(string userID, long loginKey)
    {
        m_net.m_strUserID = userID;
        m_net.m_i64LoginKey = loginKey;
        m_net.m_strGameServerIP = "127.0.0.1";
        m_net.m_nGameServerPort = m_game.Port;
        // CreateGameCon is called after the four fields are set, so it connects with them.
        m_net.CreateGameCon();
    }

    /// <summary>A .gd table of the data folder, written with the rows' own SaveData.</summary>
    void Table(string name, params object[] rows)
    {
        string design = Path.Combine(DataDir, "local/Android/Design");
        Directory.CreateDirectory(design);
        using (BinaryWriter writer = new BinaryWriter(File.Create(Path.Combine(design, name + ".gd"))))
        {
            // The file starts with a fixed leading int and the row count, followed by each row's
            // own SaveData output.
            writer.Write(100000);
            writer.Write(rows.Length);
            foreach (object row in rows)
            {
                // Null string fields become "" first, so SaveData never meets a null string.
                foreach (FieldInfo field in row.GetType().GetFields())
                    if (field.FieldType == typeof(string) && field.GetValue(row) == null)
                        field.SetValue(row, "");
                // The row types share no base type here, so SaveData(BinaryWriter) is found by
                // name and invoked through reflection.
                row.GetType().GetMethod("SaveData").Invoke(row, new object[] { writer });
            }
        }
    }

    /// <summary>The zone's spawner table: rows of spawner TID, target (0: the player, else a monster), x, direction.</summary>
    void Spawners(int zoneTID, params object[][] rows)
    {
        string zones = Path.Combine(DataDir, "local/Android/Zone");
        Directory.CreateDirectory(zones);
        // Columns come from the eDBFIELD names, and each column's type comes from its prefix:
        // text_ is TEXT, float_ is FLOAT, and any other is INT.
        string[] columns = Enum.GetNames(typeof(Zone_SpawnerDataManager.eDBFIELD));
        // Both the file and the table are named after the zone; for zone 10 that is z_10.db
        // holding table z_10.
        using (SqliteConnection db = new SqliteConnection("Data Source=" + Path.Combine(zones, "z_" + zoneTID + ".db")))
        {
            db.Open();
            new SqliteCommand("CREATE TABLE z_" + zoneTID + " (" + string.Join(", ", Array.ConvertAll(columns,
                c => c + (c.StartsWith("text_") ? " TEXT" : c.StartsWith("float_") ? " FLOAT" : " INT"))) + ")", db).ExecuteNonQuery();
            foreach (object[] row in rows)
            {
                SqliteCommand insert = new SqliteCommand("INSERT INTO z_" + zoneTID + " VALUES (" + string.Join(", ", Array.ConvertAll(columns, c => "@" + c)) + ")", db);
                foreach (string c in columns)
                    insert.Parameters.AddWithValue("@" + c, c.StartsWith("text_") ? "none" : c.StartsWith("float_") ? (object)0f : 0);
                insert.Parameters["@int_SpawnerTID"].Value = row[0];
                insert.Parameters["@int_TargetTID"].Value = row[1];
                insert.Parameters["@float_Transform_X"].Value = row[2];
                insert.Parameters["@int_Direction"].Value = row[3];
                insert.Parameters["@int_ZoneTID"].Value = zoneTID;
                // A target of 0 (the player) gets team 1 and a monster gets team 2; for example,
                // {2, 900, 8f, 1} is team 2.
                insert.Parameters["@int_TeamID"].Value = (int)row[1] == 0 ? 1 : 2;
                insert.ExecuteNonQuery();
            }
        }
    }
}
