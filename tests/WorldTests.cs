using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Elravex.Client;
using Google.Protobuf;
using PKSG;
using UnityEngine;
using Xunit;

// The map and movement: the path finder of one map (FastAStar) as MapManager and PathFinder use it;
// the map's coordinates; the role's values as the server's messages change them.
[Collection("Game")]
public class WorldTests
{
    /// <summary>A server message handed to the handler registered for it, as NetManager does with what the client reads.</summary>
    private static void Receive(LSSPROTO id, IMessage msg)
    {
        // receiveMsg is private, so it is reached by reflection with the id as a short and the
        // message as its serialized bytes; the reply then goes through the same parsing as a frame
        // read from the server. A renamed method makes GetMethod return null and this call throw.
        typeof(NetManager).GetMethod("receiveMsg", BindingFlags.Instance | BindingFlags.NonPublic)
            .Invoke(Manager<NetManager>.Instance, new object[] { (short)id, msg.ToByteArray() });
    }

    // job: see the role's info — the server's player update sets each value that its type names, and tells the screens
    [Fact]
    public void PlayerUpdateSetsTheValuesItsTypesNameAndTellsTheScreens()
    {
        Manager<RoleManager>.Instance.Init();
        const string uid = "world-role";
        var player = PlayerDataHolder.GetPlayerFromUid(uid);
        player.hp = 1;
        player.gold = 7;
        var update = new Proto_SC_UpdatePlayer { KUid = uid };
        update.Players.Add(new Proto_PlayerUpdate { Type = PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_HP, Hp = 120, Gold = 999 });
        update.Players.Add(new Proto_PlayerUpdate { Type = PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_NAME, Name = "Kuro" });
        // 1L << 40 is 1,099,511,627,776, beyond the int range, so exp must stay 64-bit from the
        // message to the player.
        update.Players.Add(new Proto_PlayerUpdate { Type = PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_EXP, Exp = 1L << 40 });
        string told = null;
        Action<string> listener = u => told = u;
        PlayerDataHolder.OnPlayerDataChanged += listener;
        try
        {
            Receive(LSSPROTO.LSSPROTO_UPDATE_PLAYER_FUNC, update);
        }
        finally
        {
            // Removed in finally, so a throwing receive does not leave this closure on the static
            // event.
            PlayerDataHolder.OnPlayerDataChanged -= listener;
        }

        Assert.Equal(120, player.hp);
        Assert.Equal("Kuro", player.name);
        Assert.Equal(1L << 40, player.exp);
        Assert.Equal(7, player.gold);   // the HP entry carries a gold value, but only its type's value is taken
        Assert.Equal(uid, told);
    }

    // job: pray — the server's pray data opens the pray screen, and its updates change the points and the count shown
    [Fact]
    public void PrayDataOpensThePrayScreenAndItsUpdatesShow()
    {
        UIManager.Init();
        Manager<RoleManager>.Instance.Init();
        Manager<PetManager>.Instance.Init();
        PlayerDataHolder.MainPlayerUid = PlayerDataHolder.SelectPlayerUid = "world-pray";
        var data = new Proto_SC_Pray { KUid = "world-pray", Type = "获取数据", Point = 5, PrayNum = 2 };
        data.PrayInfoMap[101] = new Proto_PrayInfo { PetId = 101, Level = 1 };   // the shipped prayer: pet 101
        Receive(LSSPROTO.LSSPROTO_PRAY_FUNC, data);
        var panel = UIManager.GetUIPanel<PrayPanel>();
        // Opening takes frames; up to 10 are run.
        for (int i = 0; i < 10 && panel.eUIState != EUIState.Open; i++)
        {
            EngineLoop.RunFrame();
        }
        Assert.Equal(EUIState.Open, panel.eUIState);
        Assert.Equal("5", panel.m_Txt_UnUsed.text);
        Assert.Equal("力量", panel.m_Txt_AttrName.text);

        var update = new Proto_SC_Pray { KUid = "world-pray", Type = "更新数据", Point = 4, PrayNum = 3, UpdateData = new Proto_PrayInfo { PetId = 101, Level = 2 } };
        Receive(LSSPROTO.LSSPROTO_PRAY_FUNC, update);
        Assert.Equal("4", panel.m_Txt_UnUsed.text);
        // Only the count before the slash is fixed by this message.
        Assert.StartsWith("3/", panel.m_Txt_PrayNum.text);

        // another role's update leaves this screen as it is
        Receive(LSSPROTO.LSSPROTO_PRAY_FUNC, new Proto_SC_Pray { KUid = "someone-else", Type = "更新数据", Point = 9, UpdateData = new Proto_PrayInfo { PetId = 101 } });
        // Point 9 belongs to another uid, so the shown 4 stays.
        Assert.Equal("4", panel.m_Txt_UnUsed.text);
        panel.Close();
    }

    [Fact]
    public void MapCellsAndWorldPositionsConvertBothWays()
    {
        // x runs to the upper right, y to the lower right, each a half tile
        Assert.Equal(new Vector2(0.64f, 0f), MapManager.LocationToWorldPos(1, 1));
        // One step along y moves (+0.32, -0.24), and so one step along x moves (+0.32, +0.24).
        // Their sum is (0.64, 0), which matches cell (1,1) above.
        Assert.Equal(new Vector2(0.32f, -0.24f), MapManager.LocationToWorldPos(0, 1));
        foreach (var cell in new[] { new Vector2Int(0, 0), new Vector2Int(37, 5), new Vector2Int(3, 120), new Vector2Int(250, 250) })
        {
            Assert.Equal(cell, MapManager.WorldPosToLocation(MapManager.LocationToWorldPos(cell)));
        }
        // a point off the cell's centre belongs to the nearest cell
        Assert.Equal(new Vector2Int(37, 5), MapManager.WorldPosToLocation(MapManager.LocationToWorldPos(37, 5) + new Vector2(0.1f, 0.05f)));
        // the lower on the screen, the nearer
        Assert.True(MapManager.GetLocationDepth(0, 1) < MapManager.GetLocationDepth(1, 0));
    }

    // the walk faces each step by its cell offset and sends that facing to the server as a letter
    [Fact]
    public void EachStepFacesWhereItsCellLiesOnTheScreen()
    {
        var letters = "";
        // Enum.GetValues lists values in order of their underlying numbers. The letter string
        // below therefore fixes both the order and the count of Direction values, so adding or
        // reordering one changes it.
        foreach (Direction dir in Enum.GetValues(typeof(Direction)))
        {
            Vector2Int step = DirectionExtension.GetFront(dir);
            // Each direction's front offset must map back to the same direction, both as a cell
            // step and as the screen vector of that step.
            Assert.Equal(dir, step.DiamondVector2IntToDirection());
            Assert.Equal(dir, MapManager.LocationToWorldPos(step).normalized.Vector2ToDirection());
            letters += dir.DirectionToChar();
        }
        Assert.Equal("abcdefgh", letters);
    }

    /// <summary>A map from rows of text ('.' walkable, '#' wall, 'W' warp), row y = line y, column x = char x.</summary>
    private static FastAStar Map(params string[] rows)
    {
        return Map(new FastAStar(), rows);
    }

    private static FastAStar Map(FastAStar astar, params string[] rows)
    {
        // Width is taken from the first row, so every row must be as long; a shorter row throws on
        // the index below.
        int w = rows[0].Length, h = rows.Length;
        // Both arrays are indexed [x, y], the transpose of the text's rows[y][x].
        var hit = new byte[w, h];
        var events = new ushort[w, h];
        for (int y = 0; y < h; y++)
        {
            for (int x = 0; x < w; x++)
            {
                char c = rows[y][x];
                // A warp gets the walkable hit value 2 like a floor cell. It is closed to walking
                // only through its event, as the later IsWalkable(2,0) check shows.
                hit[x, y] = (byte)(c == '#' ? 0 : 2);
                events[x, y] = (ushort)(c == 'W' ? (int)MapEventType.Warp : 0);
            }
        }
        astar.InitializePathfinder(w, h, hit, events);
        return astar;
    }

    private static void AssertSteps(List<Vector2Int> path)
    {
        for (int i = 1; i < path.Count; i++)
        {
            var d = path[i] - path[i - 1];
            // Steps may be diagonal but never longer than one cell, and a repeated cell fails.
            Assert.True(Mathf.Abs(d.x) <= 1 && Mathf.Abs(d.y) <= 1 && d != Vector2Int.zero, $"step {path[i - 1]} -> {path[i]}");
        }
    }

    [Fact]
    public void PathGoesAroundAWallInSingleSteps()
    {
        var astar = Map(
            ".....",
            ".###.",
            ".#...",
            ".#.#.",
            ".....");
        // (1,2) is a wall, so the path from (0,2) to (2,2) has to go down around the wall's left
        // side through row 4.
        var result = astar.FindPath(0, 2, 2, 2);
        Assert.True(result.isFound);
        Assert.Equal(new Vector2Int(0, 2), result.path[0]);
        Assert.Equal(new Vector2Int(2, 2), result.path[result.path.Count - 1]);
        // Distance equals the number of steps, so a diagonal step counts 1 like a straight one.
        Assert.Equal(result.path.Count - 1, result.distance);
        AssertSteps(result.path);
        foreach (var p in result.path)
        {
            Assert.True(astar.IsWalkable(p.x, p.y));
        }
    }

    [Fact]
    public void NoPathToAnEnclosedCellOrAWallOrOutsideTheMap()
    {
        var astar = Map(
            ".....",
            ".###.",
            ".#.#.",
            ".###.",
            ".....");
        // (2,2) is closed in on all eight sides, so no path is found: distance -1 and a null path.
        Assert.Equal(-1, astar.FindPath(0, 0, 2, 2).distance);
        Assert.Null(astar.FindPath(0, 0, 2, 2).path);
        // A wall as the target gives -1 like an enclosed cell.
        Assert.Equal(-1, astar.FindPath(0, 0, 1, 1).distance);
        // x = 9 lies outside the 5-wide map, which must give -1 and not an index error.
        Assert.Equal(-1, astar.FindPath(0, 0, 9, 0).distance);
        // Start equal to goal is found with distance 0 and a path of just that cell.
        var same = astar.FindPath(4, 4, 4, 4);
        Assert.Equal(0, same.distance);
        Assert.Single(same.path);
    }

    [Fact]
    public void WarpsAreWalkableOnlyWhenAllowedOrWhenTheTarget()
    {
        // a warp in the way is walked around
        var open = Map(
            "..W..",
            ".....");
        var around = open.FindPath(0, 0, 4, 0);
        Assert.True(around.isFound);
        // The second row gives a way around, so the path must leave out the warp cell even though
        // it would be as short.
        Assert.DoesNotContain(new Vector2Int(2, 0), around.path);

        // the only way leads through the warp: no path unless warps count as walkable (PathFinder's distances)
        var astar = Map(
            "..W..",
            "#####");
        Assert.True(astar.IsWarp(2, 0));
        Assert.False(astar.IsWalkable(2, 0));
        Assert.Equal(-1, astar.FindPath(0, 0, 4, 0).distance);
        astar.warpWalkable = true;
        var across = astar.FindPath(0, 0, 4, 0);
        // With warps walkable the straight line (0,0)..(4,0) is 4 steps, through the warp.
        Assert.Equal(4, across.distance);
        Assert.Contains(new Vector2Int(2, 0), across.path);

        // the warp that ends the walk is allowed, the others stay closed
        astar.warpWalkable = false;
        astar.validWarpPoint = new Vector2Int(2, 0);
        Assert.Equal(2, astar.FindPath(0, 0, 2, 0).distance);
        astar.validWarpPoint = new Vector2Int(3, 0);
        // validWarpPoint names another cell, so the warp that is the target stays closed.
        Assert.Equal(-1, astar.FindPath(0, 0, 2, 0).distance);
    }

    /// <summary>A square map file (MapData's BMAP layout) from rows of text: '#' is a cell whose event blocks the way, 'W' a warp.</summary>
    private static void WriteMapFile(string path, params string[] rows)
    {
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        using (var w = new BinaryWriter(File.Create(path)))
        {
            // Layout: int flag, 8 zero bytes, int width, int height, then 8 bytes per cell row by
            // row, then an int 0 and a bool false.
            w.Write((int)EMapDatType.BMAP_FLAG);
            w.Write(new byte[8]);
            // Width comes from the first row, so all rows must be as long.
            w.Write(rows[0].Length);
            w.Write(rows.Length);
            foreach (var row in rows)
            {
                foreach (char c in row)
                {
                    w.Write((ushort)0);
                    w.Write(0u);
                    // Per cell, the third field is the event. '#' puts 193 in its high byte and
                    // 'W' the warp event; the two fields before it are zero.
                    w.Write((ushort)(c == '#' ? 193 << 8 : c == 'W' ? (int)MapEventType.Warp : 0));
                }
            }
            w.Write(0);
            w.Write(false);
        }
    }

    // job: find a path across warps to a far point — the route to another map goes through the warp that leads there
    [Fact]
    public void PathToAnotherMapGoesThroughTheWarpThatLeadsThere()
    {
        // the standing map 901 has a warp at (4,1) that leads to (0,0) on map 902
        Map(MonoSingleton<MapManager>.instance.AStar,
            ".....",
            "....W",
            ".....");
        // A new name each run, so a file left by an earlier run is never read in its place.
        string graph = Path.Combine(Path.GetTempPath(), "world_graph_" + Guid.NewGuid().ToString("N") + ".dat");
        using (var w = new BinaryWriter(File.Create(graph)))
        {
            // Graph layout: int node count, then per node three ushorts (floor, x, y), then an int
            // warp count, per warp two ushort node keys, and an int 0.
            w.Write(2);
            foreach (var node in new ushort[][] { new ushort[] { 901, 4, 1 }, new ushort[] { 902, 0, 0 } })
            {
                foreach (var v in node) w.Write(v);
            }
            w.Write(1);   // one warp: node 1 -> node 2 (the graph's keys start at 1)
            w.Write((ushort)1);
            w.Write((ushort)2);
            w.Write(0);
        }
        // The file name depends on the server number, so it must be built with the same
        // PlayerDataHolder.serverNumber that PathFinder uses to find floor 902.
        string floor902 = MapManager.GetMapFileNameByFloor(0, PlayerDataHolder.serverNumber, 902);
        WriteMapFile(floor902,
            ".....",
            "...##",
            "...#.");
        try
        {
            var finder = new PathFinder { graphDataPath = graph };
            var start = new MapPoint(901, 0, 1);

            var path = finder.GeneratePath(start, new MapPoint(902, 4, 0));
            // The route lists only the start, the warp cell, the landing cell and the goal, not
            // each cell walked.
            Assert.Equal(new[] { start, new MapPoint(901, 4, 1), new MapPoint(902, 0, 0), new MapPoint(902, 4, 0) }, path);
            Assert.True(finder.CanReach(start, new MapPoint(902, 4, 0)));

            // walled in on the far map, or on a map no warp leads to: no route
            Assert.Empty(finder.GeneratePath(start, new MapPoint(902, 4, 2)));
            // No node of the graph is on floor 903, so no warp leads there.
            Assert.Empty(finder.GeneratePath(start, new MapPoint(903, 1, 1)));
        }
        finally
        {
            // Both files are deleted even when an assertion fails, so no later test reads them.
            File.Delete(graph);
            File.Delete(floor902);
        }
    }

    /// <summary>The messages of one id that the client has queued for the server (NetManager.SendMessage).</summary>
    private static List<T> Sent<T>(LSSPROTO id, MessageParser<T> parser) where T : IMessage<T>
    {
        // m_SendQueue is private and read by reflection. This reads the queued frames without
        // sending them; a renamed field makes GetField return null.
        var queue = (List<byte[]>)typeof(NetworkClient).GetField("m_SendQueue", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(NetworkManager.Client);
        var found = new List<T>();
        var reader = new FrameReader();
        // ToArray walks a copy, so a frame queued while the list is being read cannot break the
        // enumeration of the live list.
        foreach (var frame in queue.ToArray())
            reader.Feed(frame, frame.Length, (i, body) => { if (i == (short)id) found.Add(parser.ParseFrom(body)); });
        return found;
    }

    internal static Proto_ObjData Char(int index, CharacterEntityType type, int x, int y)
    {
        // The name "c" + index is what later tests expect in menus and windows, and Npcindex -1
        // marks no NPC index.
        return new Proto_ObjData { Index = index, Type = PROTO_CHAR_OBJTYPE.PROTO_CHAR_OBJTYPE_CHAR,
            Char = new Proto_Obj_Char { Index = index, Type = (int)type, Grano = 100002, X = x, Y = y, Name = "c" + index, Npcindex = -1 } };
    }

    /// <summary>The game entered as the server's scene messages bring it: role "world-hero" (index 5) on the 8x8 map 951 at (2,3).</summary>
    internal static void InScene(Action<Hotfix.CharacterEntity> body)
    {
        EntityPlaceholder.RegisterMissingPrefabs();  // the tests' copy of the hotfix
        UIManager.Init();
        ExternalAbManager.Init();
        Manager<NetManager>.Instance.Init();  // as the login brings it up
        Manager<HotfixUpdateManager>.Instance.Init();  // as HotfixEntry.Start brings it up
        // The Launcher found before is kept and restored in finally; one made here is destroyed
        // there.
        Launcher launcherBefore = GameManager.Launcher;  // the object the hotfix runs its coroutines on (disabled: no second hotfix copy)
        GameManager.Launcher = launcherBefore ?? new GameObject("Launcher").AddComponent<Launcher>();
        // A new Launcher stays disabled, so its own frames never run a second copy of the hotfix
        // beside these manual frames.
        GameManager.Launcher.enabled = launcherBefore != null && launcherBefore.enabled;
        // this entering's GameManagerHotfix (the one of an earlier entering goes with the login scene's load)
        UnityEngine.Object.DestroyImmediate(MonoSingleton<GameManagerHotfix>.instance.gameObject);
        var game = MonoSingleton<GameManagerHotfix>.instance;
        // One frame lets the new GameManagerHotfix start before messages arrive.
        EngineLoop.RunFrame();
        // Server number 3 here must match Servernumber = 3 in the server info below, or the map
        // check looks for another file.
        string floor = MapManager.GetMapFileNameByFloor(0, 3, 951);
        // 8 rows of 8 match Maxx = 8 and Maxy = 8 in the map check.
        WriteMapFile(floor, "........", "........", "........", "........", "........", "........", "........", "........");
        try
        {
            // Objindex 5 becomes the role's own object index, which the scene tests rely on.
            Receive(LSSPROTO.LSSPROTO_SERVER_INFO_FUNC, new Proto_SC_ServerInfo { KUid = "world-hero", Objindex = 5, Servernumber = 3 });
            MapManager.LastMapID = -1;  // loaded anew (a test may have set the map's A* apart)
            Receive(LSSPROTO.LSSPROTO_MAP_CHECK_FUNC, new Proto_SC_MapCheck { Floor = 951, Maxx = 8, Maxy = 8, X = 2, Y = 3 });
            Receive(LSSPROTO.LSSPROTO_SELECTPLAYERNO_FUNC, new Proto_SC_SelectPlayerNo { Uid = "world-hero" });
            body(Manager<PlayerManager>.Instance.playerEntity);
        }
        finally
        {
            // Cleanup runs whether body passes or throws, so the next InScene starts from the
            // Launcher state found before.
            File.Delete(floor);
            UnityEngine.Object.DestroyImmediate(game.gameObject);
            if (launcherBefore == null) UnityEngine.Object.DestroyImmediate(GameManager.Launcher.gameObject);
            GameManager.Launcher = launcherBefore;
        }
    }

    // job: enter a map from the server's scene messages — the role is placed, other players and NPCs come and go; the walk is sent
    [Fact]
    public void TheServersSceneMessagesPlaceTheRoleAndTheOthersAndTheWalkIsSent()
    {
        InScene(hero =>
        {
            Assert.Equal(new Vector2Int(2, 3), hero.location);
            Assert.Equal(951, MonoSingleton<MapManager>.instance.currentFloor);

            // the role's own object moves the role; the others are made, and cleared again
            var objs = new Proto_SC_UpdateObj { KUid = "world-hero" };
            // Index 5 is the role's own Objindex, so this entry moves the role instead of adding
            // an entity.
            objs.Objs.Add(Char(5, CharacterEntityType.Player, 3, 3));
            objs.Objs.Add(Char(7, CharacterEntityType.Player, 5, 5));
            objs.Objs.Add(Char(8, CharacterEntityType.TownPeople, 6, 1));
            Receive(LSSPROTO.LSSPROTO_UPDATE_OBJ_FUNC, objs);
            Assert.Equal(new Vector2Int(3, 3), hero.location);
            Assert.False(EntityContainer.entities.ContainsKey(5));
            Assert.Equal(new Vector2Int(5, 5), EntityContainer.entities[7].location);
            // TownPeople objects become NPCEntity.
            Assert.IsType<NPCEntity>(EntityContainer.entities[8]);
            var clear = new Proto_SC_ClearObj();
            clear.Indexs.Add(7);
            Receive(LSSPROTO.LSSPROTO_CLEAR_OBJ_FUNC, clear);
            Assert.False(EntityContainer.entities.ContainsKey(7));
            Assert.True(EntityContainer.entities.ContainsKey(8));
            // the next one to arrive takes the pool's despawned entity
            objs = new Proto_SC_UpdateObj { KUid = "world-hero" };
            objs.Objs.Add(Char(9, CharacterEntityType.Player, 1, 6));
            Receive(LSSPROTO.LSSPROTO_UPDATE_OBJ_FUNC, objs);
            Assert.Equal(new Vector2Int(1, 6), EntityContainer.entities[9].location);
            Assert.NotNull(((Hotfix.CharacterEntity)EntityContainer.entities[9]).DisplaySys.entity);

            // the walk sends each cell it leaves with its facing
            int sent = Sent(LSSPROTO.LSSPROTO_WALK_FUNC, Proto_CS_Walk.Parser).Count;
            string reached = null;
            hero.MoveTo(new Vector2Int(5, 3), (ok, err) => reached = ok + " " + err);
            WalkUntil(() => reached != null);
            // A two-step walk from (3,3) sends exactly two frames, each with the cell being left:
            // (3,3) and (4,3).
            var walks = Sent(LSSPROTO.LSSPROTO_WALK_FUNC, Proto_CS_Walk.Parser).GetRange(sent, 2);
            Assert.Equal("True None", reached);
            Assert.Equal(new Vector2Int(5, 3), hero.location);
            // Both steps go +1 along x, so both carry the same facing letter.
            Assert.Equal(new[] { "3,3,c", "4,3,c" }, walks.ConvertAll(w => $"{w.X},{w.Y},{w.Direction}"));
        });
    }

    // job: others on the map — the server's actions for several objects move each one; an action older than the object's last is passed over, not the batch
    [Fact]
    public void TheServersActionsMoveEachObjectAndPassOverAnOlderOne()
    {
        InScene(hero =>
        {
            var objs = new Proto_SC_UpdateObj { KUid = "world-hero" };
            objs.Objs.Add(Char(7, CharacterEntityType.Player, 5, 5));
            objs.Objs.Add(Char(8, CharacterEntityType.Player, 6, 1));
            Receive(LSSPROTO.LSSPROTO_UPDATE_OBJ_FUNC, objs);
            var actions = new Proto_SC_ObjAdditional();
            // Order id 2 first; the batch below then brings order id 1 for the same object.
            actions.Objs.Add(new Proto_ObjEx { Index = 7, X = 5, Y = 6, Orderid = 2 });
            Receive(LSSPROTO.LSSPROTO_OBJ_ADDITIONAL_FUNC, actions);
            actions = new Proto_SC_ObjAdditional();
            actions.Objs.Add(new Proto_ObjEx { Index = 7, X = 1, Y = 1, Orderid = 1 });
            actions.Objs.Add(new Proto_ObjEx { Index = 8, X = 6, Y = 2, Orderid = 1 });
            Receive(LSSPROTO.LSSPROTO_OBJ_ADDITIONAL_FUNC, actions);
            // Object 7 keeps the position of order 2, while object 8 in the same later batch still
            // moves.
            Assert.Equal(new Vector2Int(5, 6), EntityContainer.entities[7].location);
            Assert.Equal(new Vector2Int(6, 2), EntityContainer.entities[8].location);
        });
    }

    // job: talk to an NPC — a far NPC's chat button walks the role there; a walk given up on the way leaves the NPC's window shut when the role later passes it, a walk to the end opens it, also one that a battle paused
    [Fact]
    public void AFarNpcsChatOpensOnArrivalAndNotAfterTheWalkIsGivenUp()
    {
        InScene(hero =>
        {
            var objs = new Proto_SC_UpdateObj { KUid = "world-hero" };
            objs.Objs.Add(Char(8, CharacterEntityType.TownPeople, 7, 3));
            Receive(LSSPROTO.LSSPROTO_UPDATE_OBJ_FUNC, objs);
            var chat = UIManager.GetUIPanel<NPCChatPanel>();
            EntityContainer.entities[8].worldUI.ShowNpcChatPanel(null);
            string given = null;
            // This walk replaces the walk toward the NPC started by its chat button.
            hero.MoveTo(new Vector2Int(2, 6), (ok, err) => given = ok + " " + err);  // another walk, before the NPC is reached
            WalkUntil(() => given != null);
            string reached = null;
            // (6,3) is next to the NPC at (7,3), so the role passes it after the NPC's walk was
            // given up.
            hero.MoveTo(new Vector2Int(6, 3), (ok, err) => reached = ok + " " + err);
            WalkUntil(() => reached != null);
            // Up to 20 frames give a late opening time to show before the window is checked as
            // still shut.
            RunUntil(() => chat.eUIState == EUIState.Open);
            Assert.Equal("True None", reached);
            Assert.NotEqual(EUIState.Open, chat.eUIState);

            // walked to the end, the chat opens on arrival
            reached = null;
            hero.MoveTo(new Vector2Int(2, 3), (ok, err) => reached = ok + " " + err);
            WalkUntil(() => reached != null);
            // The role stands at (2,3), far from the NPC, so the chat button starts a new walk to
            // it.
            EntityContainer.entities[8].worldUI.ShowNpcChatPanel(null);
            WalkUntil(() => chat.eUIState == EUIState.Open);
            Assert.Equal(EUIState.Open, chat.eUIState);
            chat.Close();

            // a battle on the way saves and stops the walk, which goes on after it: the chat still opens on arrival
            reached = null;
            hero.MoveTo(new Vector2Int(2, 3), (ok, err) => reached = ok + " " + err);
            WalkUntil(() => reached != null);
            var walk = Manager<PlayerManager>.Instance.walkSystem;
            EntityContainer.entities[8].worldUI.ShowNpcChatPanel(null);
            // A request id of 0 means no walk has started yet; saving before that would save
            // nothing.
            WalkUntil(() => walk.GetCurPathRequestId() != 0);
            var saved = walk.SaveAndStopCurRequest();   // as BattleProcesser does when a battle starts
            // A condition that is never true runs all 20 frames, a pause with the walk stopped.
            RunUntil(() => false);
            walk.MoveTo(saved);                          // as BattleManager.onEnvBack does after it
            WalkUntil(() => chat.eUIState == EUIState.Open);
            Assert.Equal(EUIState.Open, chat.eUIState);
            chat.Close();
        });
    }

    // job: the chat bar's map list (Com_Maps) — a map's loading hands it the floor's places; a place clicked walks the role there and speaks to its NPC
    [Fact]
    public void TheLoadedFloorsPlaceListWalksToThePlaceAndSpeaksToItsNpc()
    {
        InScene(hero =>
        {
            var chat = UIManager.GetUIPanel<ChatPanel>();
            if (chat.eUIState != EUIState.Open) chat.Open();
            var mini = UIManager.GetChildPanel<Com_ChatMini>();
            // Com_Maps is created over frames after the chat panel opens; it must exist before the
            // floor's places are handed to it.
            RunUntil(() => mini.m_Com_Maps != null);
            // the shipped place of floor 100: 村长 at (10,5), its NPC 村长-3
            Receive(LSSPROTO.LSSPROTO_MAP_CHECK_FUNC, new Proto_SC_MapCheck { Floor = 100, Maxx = 30, Maxy = 30, X = 8, Y = 5 });
            var objs = new Proto_SC_UpdateObj { KUid = "world-hero" };
            objs.Objs.Add(Char(8, CharacterEntityType.TownPeople, 11, 5));
            objs.Objs[0].Char.Name = "村长";
            objs.Objs[0].Char.Npcindex = 3;  // an NPC is named with its index
            Receive(LSSPROTO.LSSPROTO_UPDATE_OBJ_FUNC, objs);
            try
            {
                mini.m_Btn_Navigation.onClick.Invoke();
                var item = mini.m_Com_Maps.m_Rollv_Maps.content.GetChild(0);
                Assert.Equal("村长", item.GetComponentInChildren<TMPro.TextMeshProUGUI>().text);
                int sent = Sent(LSSPROTO.LSSPROTO_LOOK_NPC_FUNC, Proto_CS_LookNpc.Parser).Count;
                item.GetComponent<CustomButton>().onClick.Invoke();
                // The look request is queued only on arrival, so its appearance marks the end of
                // the walk.
                WalkUntil(() => Sent(LSSPROTO.LSSPROTO_LOOK_NPC_FUNC, Proto_CS_LookNpc.Parser).Count != sent);
                Assert.Equal(new Vector2Int(10, 5), hero.location);
                Assert.Equal(8, Sent(LSSPROTO.LSSPROTO_LOOK_NPC_FUNC, Proto_CS_LookNpc.Parser)[sent].Objindex);
            }
            finally
            {
                chat.Close();
            }
        });
    }

    // job: find a path across a warp from the world map — an island's place list shows the far floor's places; the chosen one is walked to through the warp
    [Fact]
    public void TheWorldMapsFarPlaceIsWalkedToThroughTheWarp()
    {
        InScene(hero =>
        {
            // the shipped field maps and warp graph: floor 100's warp at (20,20) leads to 300 (3,3), the seventh island's floor (its place 老人 at (10,10))
            Receive(LSSPROTO.LSSPROTO_MAP_CHECK_FUNC, new Proto_SC_MapCheck { Floor = 100, Maxx = 30, Maxy = 30, X = 17, Y = 20 });
            var finder = (PathFinder)typeof(MapManager).GetField("m_PathFinder", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(MonoSingleton<MapManager>.instance);
            finder.graphDataPath = finder.graphDataPath;  // read anew: another test's PathFinder shares its warp list
            var panel = UIManager.GetUIPanel<WorldMapPanel>();
            panel.Open();
            RunUntil(() => panel.eUIState == EUIState.Open);
            try
            {
                panel.m_Img_Island07.GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
                Assert.Equal("远方", panel.m_Txt_Name.text);
                panel.m_URollv_TipsMapListScrollView.content.GetChild(0).GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
                RunUntil(() => panel.m_Txt_NavigateXY.text == "(10,10)");
                int sent = Sent(LSSPROTO.LSSPROTO_WALK_FUNC, Proto_CS_Walk.Parser).Count;
                panel.m_Btn_NavigateSubmit.onClick.Invoke();
                // Up to 1000 frames, because the walk spans two floors and waits for the warp.
                for (int i = 0; i < 1000 && hero.location != new Vector2Int(10, 10); i++)
                {
                    // The test plays the server: when the role reaches the warp cell on floor 100,
                    // it sends the map check for 300. The floor check makes it send only once.
                    if (hero.location == new Vector2Int(20, 20) && MonoSingleton<MapManager>.instance.currentFloor == 100)
                        Receive(LSSPROTO.LSSPROTO_MAP_CHECK_FUNC, new Proto_SC_MapCheck { Floor = 300, Maxx = 30, Maxy = 30, X = 3, Y = 3 });  // the server warps the role
                    EngineLoop.RunFrame();
                    Timer.Update(Time.deltaTime, Time.unscaledDeltaTime, Time.frameCount);
                    SingletonExt<EventCenter>.Instance.UpdateBeat.Dispatch();
                    System.Threading.Thread.Sleep(2);
                }
                Assert.Equal(300, MonoSingleton<MapManager>.instance.currentFloor);
                Assert.Equal(new Vector2Int(10, 10), hero.location);
                var walks = Sent(LSSPROTO.LSSPROTO_WALK_FUNC, Proto_CS_Walk.Parser).GetRange(sent, 2);
                // The first two frames are the cells left on the straight way to the warp.
                Assert.Equal("17,20 18,20", walks[0].X + "," + walks[0].Y + " " + walks[1].X + "," + walks[1].Y);
            }
            finally
            {
                panel.Close();
            }
        });
    }

    // job: walk on a map — a role standing on a warp's cell walks off it to a cell of the same map
    [Fact]
    public void ARoleOnAWarpsCellWalksOffIt()
    {
        InScene(hero =>
        {
            string floor = MapManager.GetMapFileNameByFloor(0, 3, 952);
            // 5 rows of 8 match Maxx = 8 and Maxy = 5, and the 'W' at column 2 of row 3 is the
            // role's spot (2,3).
            WriteMapFile(floor, "........", "........", "........", "..W.....", "........");
            try
            {
                Receive(LSSPROTO.LSSPROTO_MAP_CHECK_FUNC, new Proto_SC_MapCheck { Floor = 952, Maxx = 8, Maxy = 5, X = 2, Y = 3 });
                Assert.True(MonoSingleton<MapManager>.instance.IsWarpPoint(hero.location));
                string reached = null;
                // The start is a warp cell, yet a path must be found, so the start's own warp does
                // not block it.
                hero.MoveTo(new Vector2Int(4, 3), (ok, err) => reached = ok + " " + err);
                WalkUntil(() => reached != null);
                Assert.Equal("True None", reached);
                Assert.Equal(new Vector2Int(4, 3), hero.location);
            }
            finally
            {
                File.Delete(floor);
            }
        });
    }

    // job: walk by the minimap — on a floor with no world map row the world map is the minimap; a click on it walks the role to the cell under the pointer
    [Fact]
    public void AClickOnTheWorldMapsMinimapWalksToTheCellClicked()
    {
        InScene(hero =>
        {
            var panel = UIManager.GetUIPanel<WorldMapPanel>();
            panel.Open();
            RunUntil(() => panel.eUIState == EUIState.Open);
            try
            {
                var image = panel.m_RImg_MiniMapImage.rectTransform;
                // a cell is 4 by 2 of the minimap's points from the role, drawn 1.5 times as large: (9.5, 4.5) is 3 cells along x
                var ped = new UnityEngine.EventSystems.PointerEventData(UnityEngine.EventSystems.EventSystem.current)
                    { position = RectTransformUtility.WorldToScreenPoint(UIManager.UICamera, image.TransformPoint(new Vector3(9.5f, 4.5f, 0f))) };
                UnityEngine.EventSystems.ExecuteEvents.Execute(image.gameObject, ped, UnityEngine.EventSystems.ExecuteEvents.pointerClickHandler);
                // (2,3) moved 3 cells along x is (5,3).
                WalkUntil(() => hero.location == new Vector2Int(5, 3));
                Assert.Equal(new Vector2Int(5, 3), hero.location);
            }
            finally
            {
                panel.Close();
            }
        });
    }

    // job: walk by a click on the map — the scene clicked (not the UI) under the pointer: the role walks to that cell
    [Fact]
    public void AClickOnTheMapWalksTheRoleToTheCellClicked()
    {
        InScene(hero =>
        {
            var camera = MonoSingleton<CameraManager>.instance.MainCamera;
            MonoSingleton<MapManager>.instance.m_ClickFromNpc = false;  // an NPC's click (an earlier test's) takes the map's next click
            // The pointer is placed at the screen point of cell (5,3)'s centre.
            Input.mousePosition = camera.WorldToScreenPoint(MapManager.LocationToWorldPos(5, 3));
            try
            {
                foreach (var keys in new[] { Input.PressedKeys, Input.ReleasedKeys })  // the left button down for a frame, then up
                {
                    keys.Add(KeyCode.Mouse0);
                    EngineLoop.RunFrame();
                    SingletonExt<EventCenter>.Instance.UpdateBeat.Dispatch();
                    keys.Clear();
                }
                WalkUntil(() => hero.location == new Vector2Int(5, 3));
                Assert.Equal(new Vector2Int(5, 3), hero.location);
            }
            finally
            {
                Input.mousePosition = Vector3.zero;
            }
        });
    }

    // job: walk by the joystick — the scene's mouse held and dragged (InputManager's drag) sets the main UI's joystick on; it walks the role that way while held
    [Fact]
    public void TheJoystickDraggedOnTheSceneWalksTheRoleThatWay()
    {
        InScene(hero =>
        {
            var middle = UIManager.GetUIPanel<MiddleBtnsPanel>();
            if (middle.eUIState != EUIState.Open) middle.Open();
            RunUntil(() => middle.eUIState == EUIState.Open);
            int sent = Sent(LSSPROTO.LSSPROTO_WALK_FUNC, Proto_CS_Walk.Parser).Count;
            AppManager.Update();  // the screen's size, as the Launcher's frames take it
            Input.mousePosition = new Vector3(960, 540, 0);
            Input.PressedKeys.Add(KeyCode.Mouse0);
            try
            {
                // The loop stops as soon as the role has left its start cell (2,3).
                for (int i = 0; i < 500 && hero.location == new Vector2Int(2, 3); i++)
                {
                    SingletonExt<EventCenter>.Instance.UpdateBeat.Dispatch();  // the drag each frame, before the path found comes back
                    EngineLoop.RunFrame();
                    Timer.Update(Time.deltaTime, Time.unscaledDeltaTime, Time.frameCount);
                    // Pressed counts only in the first frame; after that the button is held.
                    Input.PressedKeys.Clear();
                    Input.HeldKeys.Add(KeyCode.Mouse0);  // held, moved 200 to the right
                    Input.mousePosition = new Vector3(1160, 540, 0);
                    System.Threading.Thread.Sleep(2);
                }
                // From (2,3), +1 on both x and y moves by (0.64, 0) in the world, straight to the
                // right as dragged.
                Assert.Equal(new Vector2Int(3, 4), hero.location);  // the first cell that way
            }
            finally
            {
                Input.PressedKeys.Clear();
                Input.HeldKeys.Clear();
                // Releasing resets the joystick, so the next test's click on the map is not taken
                // as a drag.
                Input.ReleasedKeys.Add(KeyCode.Mouse0);  // let go: the joystick hides, the map's clicks count again
                SingletonExt<EventCenter>.Instance.UpdateBeat.Dispatch();
                Input.ReleasedKeys.Clear();
                Input.mousePosition = Vector3.zero;
                RunUntil(() => !MonoSingleton<MapManager>.instance.isJoystickMoving);
                middle.Close();
            }
            var walk = Sent(LSSPROTO.LSSPROTO_WALK_FUNC, Proto_CS_Walk.Parser)[sent];
            // The first walk frame carries the cell left, the start (2,3).
            Assert.Equal("2,3", $"{walk.X},{walk.Y}");
            Assert.False(MonoSingleton<MapManager>.instance.isJoystickMoving);
        });
    }

    // job: auto path finding — a walk to a point (the collection's and the world map's "go"), its sign shows while the role walks and goes when it arrives
    [Fact]
    public void TheAutoPathSignShowsWhileTheRoleWalksToThePointAndGoesOnArrival()
    {
        InScene(hero =>
        {
            // The returned request id ties the sign below to this walk.
            int request = hero.MoveTo(new MapPoint(951, 6, 3));
            Manager<PlayerManager>.Instance.ShowAutoPathFindPanel(request);
            var sign = UIManager.GetUIPanel<AutoPathFindingPanel>();
            bool shown = false;
            for (int i = 0; i < 500 && hero.location != new Vector2Int(6, 3); i++)
            {
                EngineLoop.RunFrame();
                Timer.Update(Time.deltaTime, Time.unscaledDeltaTime, Time.frameCount);
                SingletonExt<EventCenter>.Instance.UpdateBeat.Dispatch();
                // Collected over the loop, because the sign may already be gone when the loop
                // ends.
                shown |= sign.eUIState == EUIState.Open && sign.gameObject.activeSelf;
                System.Threading.Thread.Sleep(2);
            }
            // The sign closes after arrival, possibly frames later.
            RunUntil(() => !sign.gameObject.activeSelf);
            Assert.True(shown);
            Assert.Equal(new Vector2Int(6, 3), hero.location);
            Assert.False(sign.gameObject.activeSelf);
            sign.Close();
        });
    }

    // job: talk to an NPC — a click on an NPC beside the role asks the server about it; the server's window shows the words
    [Fact]
    public void ANpcClickedBesideTheRoleAsksTheServerAndItsWindowShowsTheWords()
    {
        InScene(hero =>
        {
            var objs = new Proto_SC_UpdateObj { KUid = "world-hero" };
            // (3,4) is a diagonal neighbour of the role's (2,3), so the click asks at once with no
            // walk.
            objs.Objs.Add(Char(8, CharacterEntityType.TownPeople, 3, 4));
            Receive(LSSPROTO.LSSPROTO_UPDATE_OBJ_FUNC, objs);
            int sent = Sent(LSSPROTO.LSSPROTO_LOOK_NPC_FUNC, Proto_CS_LookNpc.Parser).Count;
            EntityContainer.entities[8].OnDown();  // its MEvent3DTrigger's mouse down
            RunUntil(() => Sent(LSSPROTO.LSSPROTO_LOOK_NPC_FUNC, Proto_CS_LookNpc.Parser).Count > sent);
            var look = Sent(LSSPROTO.LSSPROTO_LOOK_NPC_FUNC, Proto_CS_LookNpc.Parser)[sent];
            Assert.Equal(8, look.Objindex);

            Receive(LSSPROTO.LSSPROTO_WINDOWS_FUNC, new Proto_SC_Wndows { Seqno = 1, Objindex = 8, Data = "你好", Name = "c8", KUid = "world-hero" });
            var window = UIManager.GetUIPanel<UI_WindowsMessage>();
            RunUntil(() => window.eUIState == EUIState.Open);
            Assert.Equal("你好", window.m_Txt_Content.text);
            window.Close();
        });
    }

    // job: the map's interaction menu — a click on another player opens it, its button asks for the player's info; an item on the ground is picked up through it
    [Fact]
    public void APlayerOrAnItemClickedOnTheMapOpensTheInteractionMenu()
    {
        InScene(hero =>
        {
            var objs = new Proto_SC_UpdateObj { KUid = "world-hero" };
            objs.Objs.Add(Char(7, CharacterEntityType.Player, 5, 5));
            // The player's Id is the uid that the info query sends.
            objs.Objs[0].Char.Id = "20002";
            objs.Objs.Add(new Proto_ObjData { Index = 9, Type = PROTO_CHAR_OBJTYPE.PROTO_CHAR_OBJTYPE_ITEM, Item = new Proto_Obj_Item { Index = 9, Grano = 2002, X = 4, Y = 4, Name = "面包", Pile = 1 } });
            Receive(LSSPROTO.LSSPROTO_UPDATE_OBJ_FUNC, objs);
            var menu = UIManager.GetUIPanel<EntityInteractionPanel>();
            EntityContainer.entities[7].OnDown();  // its MEvent3DTrigger's mouse down
            RunUntil(() => menu.eUIState == EUIState.Open);
            Assert.Equal("c7", menu.m_Txt_Name.text);
            int sent = Sent(LSSPROTO.LSSPROTO_QUERCHARACTER_FUNC, Proto_PlayerInfo.Parser).Count;
            // The same button queries a player here and picks up an item below.
            menu.m_Btn_Icon.onClick.Invoke();
            Assert.Equal("20002", Sent(LSSPROTO.LSSPROTO_QUERCHARACTER_FUNC, Proto_PlayerInfo.Parser)[sent].Uid);
            Receive(LSSPROTO.LSSPROTO_QUERCHARACTER_FUNC, new Proto_PlayerInfo { Uid = "20002", Online = 1, Family = new Proto_FamilyInfo() });
            var info = UIManager.GetUIPanel<PlayerInfoPanel>();
            RunUntil(() => info.eUIState == EUIState.Open);
            info.Close();

            EntityContainer.entities[9].OnDown();
            RunUntil(() => menu.eUIState == EUIState.Open && menu.m_Txt_Name.text == "面包");
            sent = Sent(LSSPROTO.LSSPROTO_PICKUP_ITEM_FUNC, Proto_CS_PickupItem.Parser).Count;
            menu.m_Btn_Icon.onClick.Invoke();
            Assert.Equal(9, Sent(LSSPROTO.LSSPROTO_PICKUP_ITEM_FUNC, Proto_CS_PickupItem.Parser)[sent].Objindex);
        });
    }

    // job: the map's interaction menu — a stall alone on its cell, clicked while the menu lists a cell of several, shows its button to open it
    [Fact]
    public void AStallClickedAfterACellOfSeveralShowsItsButton()
    {
        InScene(hero =>
        {
            var objs = new Proto_SC_UpdateObj { KUid = "world-hero" };
            objs.Objs.Add(Char(7, CharacterEntityType.Player, 5, 5));
            // Two players share (5,5), so the click on 7 shows the list.
            objs.Objs.Add(Char(8, CharacterEntityType.Player, 5, 5));
            objs.Objs.Add(Char(11, CharacterEntityType.Vender, 4, 4));
            Receive(LSSPROTO.LSSPROTO_UPDATE_OBJ_FUNC, objs);
            var menu = UIManager.GetUIPanel<EntityInteractionPanel>();
            EntityContainer.entities[7].OnDown();  // two players on the cell: the list
            RunUntil(() => menu.eUIState == EUIState.Open);
            Assert.True(menu.m_Com_Entitys.collector.gameObject.activeSelf);
            // The stall is alone on (4,4). Its view is checked at once, with no frames run.
            EntityContainer.entities[11].OnDown();
            Assert.True(menu.m_Obj_Stall.activeSelf);
            Assert.True(menu.m_Btn_Icon.gameObject.activeInHierarchy);
            menu.Close();
        });
    }

    /// <summary>A walk's frames until done (at most 500): the frame, the Launcher's frame action (timers), the update beat, real time passing.</summary>
    private static void WalkUntil(Func<bool> done)
    {
        // 500 frames of at least 2 ms each let real-time movement advance.
        for (int i = 0; i < 500 && !done(); i++)
        {
            EngineLoop.RunFrame();
            Timer.Update(Time.deltaTime, Time.unscaledDeltaTime, Time.frameCount);  // the frame action HotfixEntry registers with the Launcher
            SingletonExt<EventCenter>.Instance.UpdateBeat.Dispatch();
            System.Threading.Thread.Sleep(2);
        }
    }

    private static void RunUntil(Func<bool> done)
    {
        // Only 20 frames, with no sleep and no update beat: enough for panels to open, not for
        // walks.
        for (int i = 0; i < 20 && !done(); i++)
        {
            EngineLoop.RunFrame();
            Timer.Update(Time.deltaTime, Time.unscaledDeltaTime, Time.frameCount);
        }
    }

    // job: game time — the server's time sets the world's hour; the sidebar's clock opens the tips of this section and the next
    [Fact]
    public void TheServersTimeSetsTheSectionTheClockTipsShow()
    {
        UIManager.Init();
        Manager<NetManager>.Instance.Init();
        const long era = 988284391;  // a day of the world lasts two real hours from this second
        // Integer division floors for a time after era, so this is the start of the current
        // two-hour world day. For example, now - era = 10000 gives 10000 / 7200 * 7200 = 7200, so
        // midnight = era + 7200.
        long midnight = era + (DateTimeOffset.UtcNow.ToUnixTimeSeconds() - era) / 7200 * 7200;
        // The int cast holds only while the seconds fit a signed 32-bit value.
        Receive(LSSPROTO.LSSPROTO_ECHO_FUNC, new Proto_SC_Echo { Time = (int)midnight });
        var clock = new Com_GameTime();
        clock.InitGeneralObjects(UIPlaceholder.Create(typeof(Com_GameTime), null));
        var panel = UIManager.GetUIPanel<GameTimeTipsPanel>();
        try
        {
            clock.collector.GetComponent<CustomButton>().onClick.Invoke();
            RunUntil(() => panel.eUIState == EUIState.Open);
            Assert.Equal("夜晚", panel.m_Txt_Now.text);
            Assert.Equal("距离 早晨 还有20分钟", panel.m_Txt_Message.text);  // morning comes at four, 4 x 300 s of the world's hour
        }
        finally
        {
            panel.Close();
            clock.ClearGeneralObjects();
            // The server time is reset so later tests do not start from this test's hour.
            TimeManager.SetServerTime(0);
        }
    }

    // job: game time's weather — the main UI's sidebar, when the server's time turns from noon to dusk, sets the dusk weather (18:00)
    [Fact]
    public void TheSidebarSetsTheWeatherOfTheServersTimeSection()
    {
        InScene(hero =>
        {
            const long era = 988284391;  // a world's hour is 300 s from this second's midnights
            long midnight = era + (DateTimeOffset.UtcNow.ToUnixTimeSeconds() - era) / 7200 * 7200;
            var sidebar = UIManager.GetUIPanel<MapSidebarPanel>();
            void Steps(int hour, uint minutes)
            {
                // One world hour is 300 real seconds, so hour 8 is midnight + 2400 and hour 17 is
                // midnight + 5100.
                Receive(LSSPROTO.LSSPROTO_ECHO_FUNC, new Proto_SC_Echo { Time = (int)midnight + hour * 300 });
                // The weather follows over frames, not on receipt. This waits up to 200 frames
                // with 10 ms of real time each for the expected section.
                for (int i = 0; i < 200 && Manager<WeatherSystem>.Instance.CurWeatherMinutes != minutes; i++)
                {
                    EngineLoop.RunFrame();
                    Timer.Update(Time.deltaTime, Time.unscaledDeltaTime, Time.frameCount);
                    SingletonExt<EventCenter>.Instance.UpdateBeat.Dispatch();  // UIManager's frame: the panels' steps
                    System.Threading.Thread.Sleep(10);
                }
            }
            try
            {
                if (sidebar.eUIState != EUIState.Open) sidebar.Open();
                // Hour 8 should give the 12 * 60 = 720 minute section. Setting it first makes the
                // later hour 17 a real turn to the 18 * 60 = 1080 minute section, not a first
                // setting.
                Steps(8, 12 * 60);
                Steps(17, 18 * 60);
                Assert.Equal(18u * 60, Manager<WeatherSystem>.Instance.CurWeatherMinutes);
            }
            finally
            {
                sidebar.Close();
                TimeManager.SetServerTime(0);
            }
        });
    }

    // job: collection — the toolbar's button asks for the area data; the answer opens the collection screen, which shows the later updates
    [Fact]
    public void TheCollectionButtonAsksForTheAreaAndTheAnswerOpensTheScreen()
    {
        UIManager.Init();
        Manager<NetManager>.Instance.Init();
        Manager<RoleManager>.Instance.Init();
        Manager<CollectionManager>.Instance.Init();
        PlayerDataHolder.MainPlayerUid = PlayerDataHolder.SelectPlayerUid = "world-area";
        int sent = Sent(LSSPROTO.LSSPROTO_AREA_FUNC, Proto_CS_Area.Parser).Count;
        Manager<CollectionManager>.Instance.Open("world-area");  // ToolbarPanel's m_Btn_Collection
        var ask = Sent(LSSPROTO.LSSPROTO_AREA_FUNC, Proto_CS_Area.Parser)[sent];
        Assert.Equal("获取数据 world-area", ask.Type + " " + ask.KUid);

        var area = new Cscmsg.Proto_SC_AREA { KUid = "world-area", Type = "获取数据", Time = 3661, Place = "法兰城" };
        // Three areas; the screen shows the first one's exp over its next exp, which is 5/100.
        area.Level.Add(new[] { 1, 2, 3 });
        area.Exp.Add(new[] { 5, 0, 0 });
        area.Nextexp.Add(new[] { 100, 100, 100 });
        Receive(LSSPROTO.LSSPROTO_AREA_FUNC, area);
        var panel = UIManager.GetUIPanel<CollectionPanel>();
        RunUntil(() => panel.eUIState == EUIState.Open);
        try
        {
            Assert.Equal("5/100", panel.m_Txt_Value.text);
            // 3661 s is 1 h 1 min 1 s; hours and minutes are shown and the seconds dropped.
            Assert.Equal("01:01", panel.m_Txt_AreaTime.text);
            area.Type = "更新数据";
            area.Time = 90000;
            Receive(LSSPROTO.LSSPROTO_AREA_FUNC, area);
            // 90000 s is one day of 86400 s plus 3600 s.
            Assert.Equal("1天 01:00", panel.m_Txt_AreaTime.text);
        }
        finally
        {
            panel.Close();
        }
    }

    /// <summary>The role screen of the given role, opened as the role key (HotKeyCallBack) and an item's source do.</summary>
    private static RoleInfoPanel OpenRoleScreen(string uid)
    {
        UIManager.Init();
        Manager<NetManager>.Instance.Init();
        Manager<RoleManager>.Instance.Init();
        Manager<SkinManager>.Instance.Init();
        Manager<RedDotManager>.Instance.Init();
        Manager<NotifyManager>.Instance.Init();
        ExternalAbManager.Init();
        PlayerDataHolder.MainPlayerUid = PlayerDataHolder.SelectPlayerUid = uid;
        var role = UIManager.GetUIPanel<RoleInfoPanel>();
        role.Open(false);
        RunUntil(() => role.eUIState == EUIState.Open);
        return role;
    }

    // job: see and change the role's titles — the role page's title button asks the server; the answer opens the titles with the own title first,
    // then the owned ones by the title table's rows
    [Fact]
    public void TheRolePagesTitleButtonAsksAndTheAnswerOpensTheTitles()
    {
        var role = OpenRoleScreen("world-title");
        try
        {
            var page = UIManager.GetChildPanel<RoleChildPanel>();
            RunUntil(() => page.eUIState == EUIState.Open);
            int sent = Sent(LSSPROTO.LSSPROTO_TITLEEX_FUNC, Proto_CS_TitleEx.Parser).Count;
            page.m_Btn_OpenTitle.onClick.Invoke();
            Assert.Equal("获取称号数据", Sent(LSSPROTO.LSSPROTO_TITLEEX_FUNC, Proto_CS_TitleEx.Parser)[sent].Type);

            Receive(LSSPROTO.LSSPROTO_TITLEEX_FUNC, new Proto_SC_TitleEx { KUid = "world-title", Type = "获取称号数据", Custom = "行者", Data = { new Proto_TitleExData { Id = 1, TitleId = 101 } } });
            var titles = UIManager.GetChildPanel<RoleTitleChildPanel>();
            RunUntil(() => titles.eUIState == EUIState.Open && titles.m_Txt_TitleDescribe.text != "");
            Assert.Equal("自定义", titles.m_Txt_TitleDescribe.text);
            Assert.Contains("行者", titles.m_Txt_TitlePlayerTitle.text);
            Assert.Contains(titles.m_GRoll_LeftTypeScrollView.GetComponentsInChildren<TMPro.TMP_Text>(), t => t.text == "新人");
        }
        finally
        {
            role.Close();
        }
    }

    // job: see the role's BP — the BP tab asks the server for the plans' names; the answer shows them, unnamed plans by number, and the points left
    [Fact]
    public void TheBpTabAsksForThePlansNamesAndShowsThemWithThePointsLeft()
    {
        // The points are set before the screen opens, which is when it reads them.
        PlayerDataHolder.GetPlayerFromUid("world-bp").pointvalue = 7;
        var role = OpenRoleScreen("world-bp");
        try
        {
            int sent = Sent(LSSPROTO.LSSPROTO_PLAYER_POING_FUNC, Proto_CS_PlayerPoint.Parser).Count;
            role.m_Tog_Tab_2.isOn = true;
            var bp = UIManager.GetChildPanel<RoleBPChildPanel>();
            RunUntil(() => bp.eUIState == EUIState.Open);
            Assert.Equal("获取BP名字", Sent(LSSPROTO.LSSPROTO_PLAYER_POING_FUNC, Proto_CS_PlayerPoint.Parser)[sent].Type);

            var names = new Proto_SC_PlayerPoint { Type = "获取BP名字" };
            // Five plan names, only the first given; the empty second one is shown by its number.
            names.Name.Add(new[] { "物攻", "", "", "", "" });
            Receive(LSSPROTO.LSSPROTO_PLAYER_POING_FUNC, names);
            Assert.Equal("物攻 方案2", bp.m_Com_Scheme1.m_Txt_SchemeName.text + " " + bp.m_Com_Scheme2.m_Txt_SchemeName.text);
            Assert.Equal("7", bp.m_Txt_RemainingPoints.text);
        }
        finally
        {
            role.Close();
        }
    }

    // job: see and change the role's skins — the role screen's effects tab, its skin page asks the server; the answer opens the skin page
    [Fact]
    public void TheEffectsTabsSkinPageShowsTheServersSkins()
    {
        var role = OpenRoleScreen("world-skin");
        try
        {
            role.m_Tog_Tab_4.isOn = true;
            var effects = UIManager.GetChildPanel<RoleEffectsChildPanel>();
            RunUntil(() => effects.eUIState == EUIState.Open);
            Assert.Equal(EUIState.Open, effects.eUIState);
            int sent = Sent(LSSPROTO.LSSPROTO_FRAME_FUNC, Proto_CS_Frame.Parser).Count;
            // The effects tab asks for its first page by itself on opening.
            RunUntil(() => Sent(LSSPROTO.LSSPROTO_FRAME_FUNC, Proto_CS_Frame.Parser).Count > sent);
            Assert.Equal("获取头像框数据", Sent(LSSPROTO.LSSPROTO_FRAME_FUNC, Proto_CS_Frame.Parser)[sent].Type);

            var frame = new Proto.Proto_SC_Frame { KUid = "world-skin", Type = "获取皮肤数据" };
            var skin = new Proto_SkinData { Id = 4, Name = "夏日", Source = "活动", Type = 1, Flg = true };
            skin.ArrtList.Add(new Proto_AttrList { AttrType = "atk", AttrValue = 12 });
            frame.Skin.Add(skin);
            Receive(LSSPROTO.LSSPROTO_FRAME_FUNC, frame);
            var skins = UIManager.GetChildPanel<SkinChildPanel>();
            RunUntil(() => skins.eUIState == EUIState.Open && skins.m_Txt_SkinName.text == "夏日");
            Assert.Equal("到期时间：永久", skins.m_Txt_SkinTime.text);
            Assert.Equal("装 备", skins.m_Btn_SkinSubmit.Title.text);
        }
        finally
        {
            role.Close();
        }
    }

    // job: see and wear the role's halos — the effects tab's halo page asks the server; the answer opens the halo page, whose button, confirmed, asks to wear the chosen halo
    [Fact]
    public void TheEffectsTabsHaloPageShowsTheServersHalosAndWearsTheChosenOne()
    {
        var role = OpenRoleScreen("world-halo");
        try
        {
            role.m_Tog_Tab_4.isOn = true;
            var effects = UIManager.GetChildPanel<RoleEffectsChildPanel>();
            int sent = Sent(LSSPROTO.LSSPROTO_FRAME_FUNC, Proto_CS_Frame.Parser).Count;
            RunUntil(() => Sent(LSSPROTO.LSSPROTO_FRAME_FUNC, Proto_CS_Frame.Parser).Count > sent);  // the first page asks on opening
            sent = Sent(LSSPROTO.LSSPROTO_FRAME_FUNC, Proto_CS_Frame.Parser).Count;
            // The search includes inactive objects (true) and finds the cell by its name.
            Array.Find(effects.m_GRoll_LeftTypeScrollView.GetComponentsInChildren<Transform>(true), t => t.name == "Cell5")
                .GetComponent<UnityEngine.UI.Button>().onClick.Invoke();  // 光 环
            Assert.Equal("角色光环列表", Sent(LSSPROTO.LSSPROTO_FRAME_FUNC, Proto_CS_Frame.Parser)[sent].Type);

            var frame = new Proto.Proto_SC_Frame { KUid = "world-halo", Type = "发送角色光环列表" };
            frame.RoleHalo.Add(new Proto_RoleHaloData { Id = 3, Grano = 2, Name = "星辉", Memo = "活动获得", Status = 1 });
            Receive(LSSPROTO.LSSPROTO_FRAME_FUNC, frame);
            var halos = UIManager.GetChildPanel<HoleChildPanel>();
            RunUntil(() => halos.eUIState == EUIState.Open && halos.m_Txt_HoleName.text == "星辉");
            Assert.Equal("到期时间：永久", halos.m_Txt_HoleTime.text);
            sent = Sent(LSSPROTO.LSSPROTO_FRAME_FUNC, Proto_CS_Frame.Parser).Count;
            halos.m_Btn_HoleSubmit.onClick.Invoke();
            var box = UIManager.GetUIPanel<MessageBoxPanel>();
            RunUntil(() => box.eUIState == EUIState.Open);
            box.m_Btn_Confirm.onClick.Invoke();
            var wear = Sent(LSSPROTO.LSSPROTO_FRAME_FUNC, Proto_CS_Frame.Parser)[sent];
            // The wear request carries the chosen halo's Id 3.
            Assert.Equal("装备角色光环 3", wear.Type + " " + wear.Id);
        }
        finally
        {
            role.Close();
        }
    }

    // job: see another player's info — a nearby player's head asks the server about the player; the answer opens the info screen
    [Fact]
    public void TheQueryForAPlayerOpensItsInfoWithTheServersAnswer()
    {
        UIManager.Init();
        Manager<NetManager>.Instance.Init();
        Manager<RoleManager>.Instance.Init();
        Manager<FamilyManager>.Instance.Init();
        PlayerDataHolder.MainPlayerUid = PlayerDataHolder.SelectPlayerUid = "world-me";
        int sent = Sent(LSSPROTO.LSSPROTO_QUERCHARACTER_FUNC, Proto_PlayerInfo.Parser).Count;
        // MulitPanel's nearby head (showPlayerInfo)
        PlayerDataHolder.initQueryCharacterInfo("20002", null, info => UIManager.GetUIPanel<PlayerInfoPanel>().Open(new PlayerInfoData { info = info, ismid = true }, ""));
        Assert.Equal("20002", Sent(LSSPROTO.LSSPROTO_QUERCHARACTER_FUNC, Proto_PlayerInfo.Parser)[sent].Uid);

        var bob = new Proto_PlayerInfo { Uid = "20002", Name = "Bob", Job = "剑士", Online = 1, Family = new Proto_FamilyInfo { Name = "晨风" } };
        Receive(LSSPROTO.LSSPROTO_QUERCHARACTER_FUNC, bob);
        var panel = UIManager.GetUIPanel<PlayerInfoPanel>();
        RunUntil(() => panel.eUIState == EUIState.Open);
        Assert.Equal("Bob 剑士 晨风", panel.m_Txt_Name.text + " " + panel.m_Txt_Profession.text + " " + panel.m_Txt_Guild.text);
        Assert.Equal("添加好友", panel.m_Btn_AddFriend.Title.text);
        panel.Close();
    }

    // job: see buffs — the server's buff data, the buff screen (the HP pool tips' button) lists each buff; the clock-in switch asks to stop
    [Fact]
    public void TheBuffScreenListsTheServersBuffsAndItsSwitchAsksTheServer()
    {
        InScene(hero =>
        {
            // MultiInfo is put back at the end, so other tests keep the roles they set.
            var multiBefore = Manager<TeamManager>.Instance.MultiInfo;
            var multi = new Proto_SC_Multi();  // the roles this account controls
            multi.Players.Add(new Proto_PlayerInfo { Uid = "world-hero", Online = 1 });
            Receive(LSSPROTO.LSSPROTO_MULTI_FUNC, multi);
            var buff = new Proto_SC_PlayerBuff { KUid = "world-hero", Type = "玩家BUFF数据", Fervertype = 1 };
            buff.Info.Add(new Proto_BuffInfo { Id = 1, Str = "打卡", Str2 = "经验加成" });
            Receive(LSSPROTO.LSSPROTO_PLAYERBUFF_FUNC, buff);
            var panel = UIManager.GetUIPanel<PlayerBuffPanel>();
            panel.Open(5);
            RunUntil(() => panel.eUIState == EUIState.Open);
            var row = panel.m_URollv_BuffListScrollView.content.GetChild(0);
            Assert.Equal("打卡", row.Find("m_Txt_Buff").GetComponent<TMPro.TextMeshProUGUI>().text);
            int sent = Sent(LSSPROTO.LSSPROTO_MENU_FUNC, Proto_CS_Menu.Parser).Count;
            row.GetComponentInChildren<PointerClickListener>().onClickUp(null);  // clocked in: the switch stops it
            Assert.Equal("停止打卡", Sent(LSSPROTO.LSSPROTO_MENU_FUNC, Proto_CS_Menu.Parser)[sent].Data);
            panel.Close();
            Manager<TeamManager>.Instance.MultiInfo = multiBefore;
        });
    }

    // job: a team on the map — with the server's team info, a member follows the role, its leader, on the role's walk
    [Fact]
    public void ATeamsMemberFollowsTheRoleItsLeaderOnItsWalk()
    {
        InScene(hero =>
        {
            var objs = new Proto_SC_UpdateObj { KUid = "world-hero" };
            objs.Objs.Add(Char(7, CharacterEntityType.Player, 5, 5));
            Receive(LSSPROTO.LSSPROTO_UPDATE_OBJ_FUNC, objs);
            var team = new Proto_SC_Team { Type = "队伍全部信息", KUid = "world-hero" };
            team.AllInfo.Add(new Proto_TeamInfo { Index = 0, UseFlag = 1, ObjIndex = 5, Player = new Proto_PlayerInfo { Uid = "world-hero" } });
            team.AllInfo.Add(new Proto_TeamInfo { Index = 1, UseFlag = 1, ObjIndex = 7, Player = new Proto_PlayerInfo { Uid = "member" } });
            // The remaining slots up to MAX_PARTY_MEMBER are sent empty, so the message covers
            // every slot.
            for (int i = 2; i < CharacterDefine.MAX_PARTY_MEMBER; i++) team.AllInfo.Add(new Proto_TeamInfo { Index = i });
            try
            {
                Receive(LSSPROTO.LSSPROTO_TEAM_FUNC, team);
                string reached = null;
                hero.MoveTo(new Vector2Int(2, 6), (ok, err) => reached = ok + " " + err);
                WalkUntil(() => reached != null);
                Assert.Equal("True None", reached);
                // The member started at (5,5) and must have moved from that cell.
                Assert.NotEqual(MapManager.LocationToWorldPos(new Vector2Int(5, 5)), EntityContainer.entities[7].position2D);   // it walked behind the role
            }
            finally
            {
                team = new Proto_SC_Team { Type = "队伍全部信息", KUid = "world-hero" };
                for (int i = 0; i < CharacterDefine.MAX_PARTY_MEMBER; i++) team.AllInfo.Add(new Proto_TeamInfo { Index = i });
                Receive(LSSPROTO.LSSPROTO_TEAM_FUNC, team);   // the team gone: no one follows
                // The team data slots are cleared here too, so later tests start with no team.
                for (int i = 0; i < CharacterDefine.MAX_PARTY_MEMBER; i++) PlayerDataHolder.teamData[i] = null;
            }
        });
    }
}
