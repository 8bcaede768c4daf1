using System.Collections.Generic;
using System.Reflection;
using System;
using Elravex.Client;
using Google.Protobuf;
using UnityEngine;
using Xunit;

// Battle: the round's command string as BattleCommandRunner reads it, and the rule that orders the round.
[Collection("Game")]
public class BattleTests : IDisposable
{
    /// <summary>
    /// GameManager.Launcher is static and shared by every test. The "Game" collection keeps these
    /// tests from running in parallel, and the value taken here is put back in Dispose.
    /// </summary>
    private readonly Launcher launcherBefore = GameManager.Launcher;
    private static UIGroupLoader groups;

    public BattleTests()
    {
        // A fresh Launcher for each test, so nothing a test starts on it outlives that test.
        GameManager.Launcher = new GameObject("Launcher").AddComponent<Launcher>();  // the object the hotfix runs its coroutines on
        GameManager.Launcher.enabled = false;
    }

    /// <summary>The panel groups closed again after each test, as leaving the game closes them (GameManagerHotfix's clean).</summary>
    public void Dispose()
    {
        // groups is null for tests that never enter the game, hence the null check.
        groups?.OnDestroy();
        groups = null;
        // DestroyImmediate removes the object, and the coroutines started on it, before the next
        // test builds its own. Destroy would only take effect at the end of a frame.
        UnityEngine.Object.DestroyImmediate(GameManager.Launcher.gameObject);
        GameManager.Launcher = launcherBefore;
    }

    private static BattleCommandBase[] Parse(string command)
    {
        var runner = new BattleCommandRunner();
        // The empty role dictionary means commands are parsed without any built role.
        runner.ParseCommand(command, new Dictionary<int, BattleRole>());
        // m_CmdQueue is private and read by name. If it is renamed, GetField returns null and the
        // test throws instead of failing an assertion.
        var queue = (Queue<BattleCommandBase>)typeof(BattleCommandRunner)
            .GetField("m_CmdQueue", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(runner);
        return queue.ToArray();
    }

    [Fact]
    public void CommandString_IsReadIntoItsCommandsInOrder_WithHexFields()
    {
        // Fields are hex. "E5" reads as 229, "10F5" as 4341 and "A" as role 10. "@Y" closes the
        // round and adds no command, so five letters give four commands.
        var cmds = Parse("M|@R|7|E5|@B|10F5|2006|2007|@I|3|@H|A|@Y");
        Assert.Equal(new[] { typeof(Cfp), typeof(EQUCommand), typeof(POSCommand), typeof(PNOCommand) }, System.Array.ConvertAll(cmds, c => c.GetType()));
        var cfp = (Cfp)cmds[0];
        Assert.Equal(7, cfp.index);
        Assert.Equal(0xE5, cfp.mp);
        var equ = (EQUCommand)cmds[1];
        Assert.Equal(0x10F5, equ.index);
        Assert.Equal(0x2006u, equ.newimageNo);
        Assert.Equal(0x2007u, equ.oldimageNo);
        Assert.Equal(3, ((POSCommand)cmds[2]).index);
        Assert.Equal(10, ((PNOCommand)cmds[3]).index);
    }

    [Fact]
    public void CommandString_NotARound_OrABadCommand_IsLeftOut()
    {
        Assert.Empty(Parse("X|@R|7|E5|"));          // only "M" strings are rounds
        var cmds = Parse("M|@R|zz|1|@I|4|");        // a field that is no hex number drops that command only
        Assert.Single(cmds);
        Assert.Equal(4, ((POSCommand)cmds[0]).index);
    }

    [Fact]
    public void CommandString_EachCommandLetter_IsReadIntoItsCommandWithItsFields()
    {
        var cmds = Parse("M|@A|5|FF|10|0|hi|@C|3|1|@D|2|@E|1|2|FF|@G|1|@J|4|@K|a6|a0|A|1|@L|1|2|a3|a0|a9|@M|a7|@N|C0001|0|0|2|5|" +
            "@O|3|FF|@P|a2|0|@Q|4|1|2|3|4|5|6|7|@S|8|@T|2|0|10|@U|3|1|@V|6|@W|1|@X|1|0|A|0|@Z|9|1E|@Y|");
        Assert.Equal(new[] { typeof(CHTCommand), typeof(EscapeCommand), typeof(MONCommand), typeof(Clr), typeof(Plv), typeof(GuardCommand),
            typeof(ITMCommand), typeof(PSNCommand), typeof(ANRCommand), typeof(SkillCommand), typeof(Sup), typeof(Gmn), typeof(Cbc),
            typeof(ACTCommand), typeof(Reg), typeof(Bst), typeof(Pue), typeof(Pdn), typeof(RideCommand), typeof(Rhp) }, Array.ConvertAll(cmds, c => c.GetType()));
        Assert.Equal((5, "hi"), (((CHTCommand)cmds[0]).index, ((CHTCommand)cmds[0]).str));
        Assert.Equal((3, 1), (((EscapeCommand)cmds[1]).index, ((EscapeCommand)cmds[1]).flg));
        Assert.Equal(2, ((MONCommand)cmds[2]).index);
        // In the E command the "FF" field reads as -1. It is the third of the indexes.
        Assert.Equal(new[] { 1, 2, -1 }, ((Clr)cmds[3]).index[..3]);
        Assert.Equal(4, ((GuardCommand)cmds[5]).index);
        Assert.Equal((10, 1), (((ITMCommand)cmds[6]).targetIndex, ((ITMCommand)cmds[6]).stutas));   // a capture (use type 6) of role 10
        // "a3" and "a9" read as 3 and 9, the role and its damage.
        Assert.Equal((3, 9), (((PSNCommand)cmds[7]).index, ((PSNCommand)cmds[7]).damage));
        Assert.Equal(7, ((ANRCommand)cmds[8]).index);
        Assert.True(cmds[9].InterfereCheck(new HashSet<int> { 2 }));   // the attack of role 2
        Assert.Equal(3, ((Sup)cmds[10]).index[0]);
        Assert.Equal((2, 0), (((Gmn)cmds[11]).index, ((Gmn)cmds[11]).type));
        // The headgear image is the last of the Q command's fields, 7.
        Assert.Equal((4, 7), (((Cbc)cmds[12]).index, ((Cbc)cmds[12]).headgearimage));
        Assert.Equal(8, ((ACTCommand)cmds[13]).index);
        // cmds[15] is the U command, "@U|3|1". The T command is Reg at cmds[14].
        Assert.Equal((3, 1), (((Bst)cmds[15]).index, ((Bst)cmds[15]).time1));
        Assert.Equal((6, 1), (((Pue)cmds[16]).index, ((Pdn)cmds[17]).index));
        Assert.True(cmds[18].InterfereCheck(new HashSet<int> { 10 }));  // the ride's pet, role 10
        // "1E" is hex for 30, the hp.
        Assert.Equal((9, 30), (((Rhp)cmds[19]).index, ((Rhp)cmds[19]).hp));
    }

    [Fact]
    public void CommandsOnTheSameRole_PlayInLaterSteps_OthersTogether()
    {
        var cmds = Parse("M|@I|5|@H|6|@I|5|");
        var step = new HashSet<int>();
        Assert.False(cmds[0].InterfereCheck(step));
        Assert.False(cmds[1].InterfereCheck(step)); // role 6: same step
        // InterfereCheck is false for a role not yet in the step's set and records it there. It is
        // true once the role is already there, so that command waits for the next step.
        Assert.True(cmds[2].InterfereCheck(step));  // role 5 again: waits for the next step
    }

    [Fact]
    public void BattleFieldAttribute_ShowsItsSprite_NoneForNormal()
    {
        Assert.Equal(MapSpriteDefine.SPR_BATTLE_FIRE, DebuffEffectManager.GetPropertySpriteNo(BC_FIELD_FLAG.FIRE));
        Assert.Equal(MapSpriteDefine.SPR_BATTLE_SILENCE, DebuffEffectManager.GetPropertySpriteNo(BC_FIELD_FLAG.SILENCE));
        Assert.Equal(0u, DebuffEffectManager.GetPropertySpriteNo(BC_FIELD_FLAG.NORMAL));
    }
    [Fact]
    public void Round_PlaysThroughTheRunner_StepByStep_ToItsEnd()
    {
        var runner = new BattleCommandRunner();
        runner.Init();
        runner.Run();
        runner.ParseCommand("M|@I|5|@H|6|@I|5|@G|5|", new Dictionary<int, BattleRole>());
        int started = 0, completed = 0;
        // The handlers are attached before the coroutine is subscribed so that its start is
        // counted.
        runner.OnStarted += () => started++;
        runner.OnCompleted += () => completed++;
        UniRx.ObservableExtensions.Subscribe(UniRx.Observable.FromCoroutine(runner.RunProcess));
        // Role 5 appears three times, so the round needs more than one step. The 10-frame cap
        // makes a round that never completes fail the assertion rather than loop.
        for (int i = 0; i < 10 && completed == 0; i++) UnityEngine.EngineLoop.RunFrame();
        Assert.Equal(1, started);
        Assert.Equal(1, completed);
    }

    private static void Receive(LSSPROTO id, IMessage msg)
    {
        // The message arrives as from the network: its id as a short and its serialized bytes,
        // through NetManager's private receiveMsg.
        typeof(NetManager).GetMethod("receiveMsg", BindingFlags.Instance | BindingFlags.NonPublic)
            .Invoke(Manager<NetManager>.Instance, new object[] { (short)id, msg.ToByteArray() });
    }

    /// <summary>The battle commands the client has queued for the server (NetManager.SendMessage).</summary>
    private static List<Proto_CS_BattleCommand> SentCommands() => Sent(LSSPROTO.LSSPROTO_BATTLE_COMMAND_FUNC, Proto_CS_BattleCommand.Parser);

    private static List<T> Sent<T>(LSSPROTO msgId, MessageParser<T> parser) where T : IMessage<T>
    {
        // The send queue is read without being emptied and keeps frames from earlier tests, so
        // callers compare against a count taken beforehand, never against zero. ToArray copies it
        // so frames queued while parsing don't disturb the loop.
        var queue = (List<byte[]>)typeof(NetworkClient).GetField("m_SendQueue", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(NetworkManager.Client);
        var found = new List<T>();
        var reader = new FrameReader();
        foreach (var frame in queue.ToArray())
            reader.Feed(frame, frame.Length, (id, body) => { if (id == (short)msgId) found.Add(parser.ParseFrom(body)); });
        return found;
    }

    /// <summary>In the game, as the role's entry brings it up: the player's entity, and GameManagerHotfix with its processers.</summary>
    private static void EnterGame()
    {
        EntityPlaceholder.RegisterMissingPrefabs();  // the tests' copy of the hotfix (the Launcher's copy registers its own)
        UIManager.Init();
        ExternalAbManager.Init();
        Manager<NetManager>.Instance.Init();
        Manager<HotfixUpdateManager>.Instance.Init();  // as HotfixEntry.Start brings it up
        // The uid must be set before InitPlayer, which builds the player from it.
        PlayerDataHolder.MainPlayerUid = "battle-role";
        Manager<PlayerManager>.Instance.InitPlayer();
        // Reading the instance creates GameManagerHotfix.
        _ = MonoSingleton<GameManagerHotfix>.instance;
        groups = new UIGroupLoader();   // its panel groups: the battle group opens on entering a battle
        EngineLoop.RunFrame();
    }

    /// <summary>The server's battle start: the battle, its players (a role without pet: it acts twice), then its roles
    /// appearing (index 0 the player's, 10 the enemy). A battle an earlier test left open is first ended by the server.</summary>
    private static void EnterBattle(BATTLE_TYPE mode = BATTLE_TYPE.P_vs_E, int commandTime = 0)
    {
        EnterGame();
        // Battle state outlives a test, so a battle still open from an earlier one is ended before
        // a new one is created.
        if (BattleDataHolder.IsInBattle) EndBattle(null);
        Receive(LSSPROTO.LSSPROTO_CREATE_BATTLE_FUNC, new Proto_SC_CreateBattle { Result = (int)mode, Field = 1 });
        var players = new Proto_SC_BattlePlayer();
        // PET_MENU_NON: the role has no pet and so takes two actions each round.
        players.Player.Add(new Proto_BattlePlayer { Uid = "battle-role", Index = 0, BpFlg = BP_FLAG.PET_MENU_NON });
        Receive(LSSPROTO.LSSPROTO_BATTLE_COMMAND_PLAYER_FUNC, players);
        var chars = new Proto_SC_BattleChar();
        // commandTime is the countdown in seconds on the battle screen. 0 is used where no
        // countdown is wanted.
        chars.Chars.Add(new Proto_BattleChar { Index = 0, AnimationId = 100002, Name = "me", Hp = 50, MaxHp = 50, Bcflag = (int)BC_FLAG.APPEAR, CommondTime = commandTime });
        chars.Chars.Add(new Proto_BattleChar { Index = 10, AnimationId = 100002, Name = "foe", Hp = 20, MaxHp = 20, Bcflag = (int)BC_FLAG.APPEAR });
        Receive(LSSPROTO.LSSPROTO_BATTLE_COMMAND_CHAR_FUNC, chars);
        // The roles are built over frames, so this waits until both are in the dictionary.
        for (int i = 0; i < 10 && BattleRoleContainer.BattleRoleDic.Count < 2; i++) EngineLoop.RunFrame();
    }

    /// <summary>The server ends the battle: its exit, or the round's commands, the reward and the field's end.</summary>
    private static void EndBattle(Proto_SC_BattleReward reward)
    {
        if (reward == null) Receive(LSSPROTO.LSSPROTO_BATTLE_COMMAND_EXIT_FUNC, new Proto_SC_BattleExit());
        else
        {
            // The round's one command is a guard by role 0. The reward and the field's END flag
            // follow it.
            Receive(LSSPROTO.LSSPROTO_BATTLE_COMMAND_ACTION_FUNC, new Proto_SC_BattleAction { Str = "M|@J|0|@Y|" });
            Receive(LSSPROTO.LSSPROTO_BATTLE_REWARD_FUNC, reward);
            Receive(LSSPROTO.LSSPROTO_BATTLE_COMMAND_CHAR_FUNC, new Proto_SC_BattleChar { BCFIELDFLAG = (int)BC_FIELD_FLAG.END });
        }
        // Frames run until the battle is left, up to 600. One more frame follows so the main UI
        // can load.
        for (int i = 0; i < 600 && BattleDataHolder.IsInBattle; i++) EngineLoop.RunFrame();
        EngineLoop.RunFrame();   // the main UI it shows again loads
    }

    // job: a battle entered from the server's battle messages builds both sides' roles
    [Fact]
    public void BattleFromTheServer_BuildsBothSides()
    {
        EnterBattle();
        Assert.True(BattleDataHolder.IsInBattle);
        Assert.Equal(EntrySide.Left, BattleRoleContainer.BattleRoleDic[0].Side);
        Assert.Equal(EntrySide.Right, BattleRoleContainer.BattleRoleDic[10].Side);
        Assert.Equal(20, BattleRoleContainer.BattleRoleDic[10].RoleData.Char.Hp);
        Assert.Equal(EntrySide.Left, BattleDataHolder.battlePlayerUnitSide);
    }

    /// <summary>The battle screen as EnterBattle brings it up once the screen has turned: the turn passes to the player's role, its operation screen shows.</summary>
    private static Com_PlayerOperation PlayerOperation(BATTLE_TYPE mode = BATTLE_TYPE.P_vs_E, int commandTime = 0)
    {
        EnterBattle(mode, commandTime);
        var operation = UIManager.GetUIPanel<BattlePanel>().m_Com_BattleOperation.m_Com_PlayerOperation;
        // The operation screen appears only after the screen has turned, so this waits up to 300
        // frames for it.
        for (int i = 0; i < 300 && !operation.collector.gameObject.activeInHierarchy; i++) EngineLoop.RunFrame();
        return operation;
    }

    // job: choose the round's action on the operation screen — guard is sent to the server as the role's "G" command
    [Fact]
    public void OperationScreen_Guard_SendsTheRolesGuardCommand()
    {
        var operation = PlayerOperation();
        int before = SentCommands().Count;
        operation.m_Btn_Guard.onClick.Invoke();

        var sent = SentCommands();
        Assert.Equal(before + 1, sent.Count);
        Assert.Equal("G", sent[before].Str);
        Assert.Equal("battle-role", sent[before].KUid);
    }

    // job: the round's actions chosen, the server plays its round and ends the battle with its reward: back to the main UI, the exp told
    [Fact]
    public void BattleEnd_AfterTheRound_LeavesToTheMainUI_WithItsReward()
    {
        var operation = PlayerOperation();
        Assert.Equal("选择角色行动", UIManager.GetUIPanel<BattlePanel>().m_Com_BattleOperation.m_Com_BattleCountDown.m_Txt_Status.text);
        operation.m_Btn_Guard.onClick.Invoke();
        // With no pet the role acts twice. Both guards are needed before the round can be played.
        operation.m_Btn_Guard.onClick.Invoke();   // no pet: the role's second action
        Proto_SC_ToolTip told = null;
        // The handle is removed after the battle so chat events from later tests don't write to
        // told.
        var handle = Manager<ChatManager>.Instance.OnEvent.Add((type, obj) => { if (type == CHAT_TYPE_EVENT.NEWMESSAGE) told = ((ChatMessageInfo)obj).tooltip; });
        var reward = new Proto_SC_BattleReward();
        reward.Exps.Add(new Proto_BattleExpData { Index = -2, Num = 30 });
        EndBattle(reward);
        Manager<ChatManager>.Instance.OnEvent.Remove(handle);

        Assert.False(BattleDataHolder.IsInBattle);
        Assert.False(UIManager.GetUIPanel<BattlePanel>().active);
        Assert.True(UIManager.GetUIPanel<ToolbarPanel>().active);
        Assert.True(UIManager.GetUIPanel<ChatPanel>().active);
        // 30 is the Num of the one exp entry.
        Assert.Equal(30, told.Exp.Total);
    }

    // job: auto fight — the operation screen's auto button plays the role's two actions by the server's auto settings (guard, guard)
    [Fact]
    public void AutoFight_SendsTheActionsOfTheServersAutoSettings()
    {
        var operation = PlayerOperation();
        var auto = new Proto_AutoBattle { Type = 0 };
        auto.Config.Add(new Proto_BattleConfig { Type = 2 });
        auto.Config.Add(new Proto_BattleConfig { Type = 2 });
        var config = new Proto_SC_AutoBattleConfig { KUid = "battle-role" };
        config.Autos.Add(auto);
        // The auto settings must arrive before the auto button is pressed. Each Type 2 entry
        // becomes one "G".
        Receive(LSSPROTO.LSSPROTO_BATTLE_CONFIG_FUNC, config);
        int before = SentCommands().Count;
        operation.m_Btn_AutoFight.onClick.Invoke();
        // The auto commands are sent over frames, up to 60, until both are queued.
        for (int i = 0; i < 60 && SentCommands().Count < before + 2; i++) EngineLoop.RunFrame();

        var sent = SentCommands();
        Assert.Equal(before + 2, sent.Count);
        Assert.True(sent[before].Isauto && sent[before + 1].Isauto);
        Assert.Equal(new[] { "G", "G" }, new[] { sent[before].Str, sent[before + 1].Str });
        var autoFight = UIManager.GetUIPanel<BattlePanel>().m_Com_BattleOperation.m_Com_BattleAutoFight;
        Assert.True(autoFight.collector.gameObject.activeSelf);
        // Pressing the auto bar's button a second time turns auto fight off.
        autoFight.m_Btn_Auto.onClick.Invoke();   // cancelled again
        Assert.False(Manager<BattleManager>.Instance.IsAutoBattle);
    }

    // job: the countdown — the role's command time counts down on the battle screen; at its end a PvP round sends the idle
    // command for each action not chosen (a PvE round turns to auto fight instead)
    [Fact]
    public void Countdown_CountsTheRolesCommandTime_AndItsEndSendsTheIdleCommandsInPvp()
    {
        PlayerOperation(BATTLE_TYPE.P_vs_P, 2);
        var time = UIManager.GetUIPanel<BattlePanel>().m_Com_BattleOperation.m_Com_BattleCountDown.m_Txt_Time;
        // The command time of 2 is shown as given. Once it has run down to "0", each of the two
        // unchosen actions is sent as "N".
        Assert.Equal("2", time.text);
        int before = SentCommands().Count;
        for (int i = 0; i < 120 && SentCommands().Count < before + 2; i++) EngineLoop.RunFrame();

        Assert.Equal("0", time.text);
        var sent = SentCommands();
        Assert.Equal(new[] { "N", "N" }, new[] { sent[before].Str, sent[before + 1].Str });
    }

    // job: watch another's battle — the watch screen (the map sidebar's watch button) lists the watch table's maps, the
    // first one chosen, and asks the server for that map's battles
    [Fact]
    public void WatchScreen_AsksTheServerForTheBattlesOfTheFirstMap()
    {
        EnterGame();
        int before = Sent(LSSPROTO.LSSPROTO_WATCH_BATTLE_FUNC, Proto_CS_WatchBattle.Parser).Count;
        Manager<BattleWatchManager>.Instance.Open();
        var panel = UIManager.GetUIPanel<Hotfix.SpectateMainPanel>();
        // The request is sent over frames after Open, so up to 10 frames are run for it.
        for (int i = 0; i < 10 && Sent(LSSPROTO.LSSPROTO_WATCH_BATTLE_FUNC, Proto_CS_WatchBattle.Parser).Count == before; i++) EngineLoop.RunFrame();

        var sent = Sent(LSSPROTO.LSSPROTO_WATCH_BATTLE_FUNC, Proto_CS_WatchBattle.Parser);
        Assert.Equal(before + 1, sent.Count);
        Assert.Equal("观战信息", sent[before].Type);
        Assert.Equal(1, sent[before].Objindex);   // the map's watch type (野外)
        panel.Close();
    }

    // job: watch another's battle — a battle the server sends as watched shows the watch bar and the mini chat, no operation screen
    [Fact]
    public void WatchedBattle_ShowsTheWatchBar_NotTheOperationScreen()
    {
        EnterBattle(BATTLE_TYPE.WATCH);
        var battle = UIManager.GetUIPanel<BattlePanel>();
        for (int i = 0; i < 300 && !battle.m_Com_BattleWatch.collector.gameObject.activeInHierarchy; i++) EngineLoop.RunFrame();

        Assert.Equal("普通观战", battle.m_Txt_BattleType.text);
        Assert.True(battle.m_Com_BattleWatch.collector.gameObject.activeInHierarchy);
        Assert.False(battle.m_Com_BattleOperation.collector.gameObject.activeInHierarchy);
        Assert.True(UIManager.GetUIPanel<ChatPanel>().active);   // the mini chat, with the watch's bullet input
    }

    // job: leave a watched battle — the watch bar's end button tells the server ("U") and leaves to the main UI
    [Fact]
    public void WatchBar_End_TellsTheServer_AndLeavesTheBattle()
    {
        EnterBattle(BATTLE_TYPE.WATCH);
        var watch = UIManager.GetUIPanel<BattlePanel>().m_Com_BattleWatch;
        for (int i = 0; i < 300 && !watch.collector.gameObject.activeInHierarchy; i++) EngineLoop.RunFrame();
        int before = SentCommands().Count;
        watch.m_Btn_End.onClick.Invoke();
        for (int i = 0; i < 600 && BattleDataHolder.IsInBattle; i++) EngineLoop.RunFrame();

        Assert.Equal("U", SentCommands()[before].Str);
        Assert.False(BattleDataHolder.IsInBattle);
    }

    // job: learn a skill — the server's learn list (an NPC's "人物学习技能") opens the learn screen; the skill chosen, then a
    // free slot of the role's, its sure button asks the server to learn that skill into that slot
    [Fact]
    public void LearnScreen_FromTheServersList_SendsTheChosenSkillAndSlot()
    {
        EnterGame();
        PlayerDataHolder.MainPlayerUid = "battle-role";   // as the role's login names it
        // One slot, left empty, makes slot 0 the free slot that is chosen, hence the 0 sent as
        // Skillindex.
        PlayerDataHolder.playerData.HaveSkillLimit = 1;
        PlayerDataHolder.magicDatas[0] = new MagicData();   // the role's one slot, empty
        var list = new Proto_SC_Skill { Type = "人物学习技能", Objindex = 3 };
        list.Skill.Add(new Proto_SkillItem { Name = "火焰", Index = 7 });
        Receive(LSSPROTO.LSSPROTO_SKILL_FUNC, list);
        var panel = UIManager.GetUIPanel<PlayerLearnSkillPanel>();
        EngineLoop.RunFrame();
        Assert.Equal("学习职业技能", panel.m_Txt_Title.text);

        panel.m_Btn_GoToLearn.onClick.Invoke();
        Assert.Equal("选择栏位", panel.m_Txt_Title.text);
        panel.m_Btn_playerSure.onClick.Invoke();
        var sent = Sent(LSSPROTO.LSSPROTO_SKILL_FUNC, Proto_CS_Skill.Parser);
        // Objindex 3 comes from the server's list and Buyindex 7 is the chosen skill's Index.
        Assert.Equal(("人物学习技能", 0, 3, 7), (sent[^1].Type, sent[^1].Skillindex, sent[^1].Objindex, sent[^1].Buyindex));
        panel.Close();
    }

    // job: a skill's tooltip — a skill chosen in the learn screen's list opens SkillPanel with its name, kind (the common skill
    // table's row of its icon), cost and text
    [Fact]
    public void LearnList_ASkillChosen_ShowsItsTooltip()
    {
        EnterGame();
        var list = new Proto_SC_Skill { Type = "人物学习技能", Objindex = 3 };
        list.Skill.Add(new Proto_SkillItem { Name = "冰冻", Index = 6, Icon = 7 });
        list.Skill.Add(new Proto_SkillItem { Name = "火焰", Index = 7, Icon = 7, Mp = 5, Info = "火焰攻击一名敌人" });
        Receive(LSSPROTO.LSSPROTO_SKILL_FUNC, list);
        var learn = UIManager.GetUIPanel<PlayerLearnSkillPanel>();
        EngineLoop.RunFrame();
        var content = learn.m_URollv_SkillList.content;
        // The last child is the second of the two listed skills.
        content.GetChild(content.childCount - 1).GetComponent<CustomToggle>().isOn = true;   // the second skill
        var tip = UIManager.GetUIPanel<Hotfix.SkillPanel>();
        EngineLoop.RunFrame();

        Assert.Equal(EUIState.Open, tip.eUIState);
        // "5fp" is built from the skill's Mp of 5.
        Assert.Equal(("火焰", "战斗技能", "5fp", "火焰攻击一名敌人"), (tip.m_Txt_Name.text, tip.m_Txt_Type.text, tip.m_Txt_Mp.text, tip.m_Txt_Memo.text));
        tip.Close();
        learn.Close();
    }

    // job: the role's skill page — the server's skill slots and a skill's techniques show on the role screen's skill tab: the
    // skill listed, chosen first, its first technique's text
    [Fact]
    public void RoleScreensSkillTab_ShowsTheServersSkill_AndItsFirstTechnique()
    {
        EnterGame();
        PlayerDataHolder.SelectPlayerUid = "battle-role";
        var magics = new Proto_SC_PlayerMagic { KUid = "battle-role" };
        // Fifteen slots, of which only slot 0 is in use.
        for (int i = 0; i < 15; i++) magics.Magics.Add(new Proto_MagicData { Index = i, Use = i == 0, Id = 7, Name = "火焰", Level = 1, Requireslot = 1 });
        Receive(LSSPROTO.LSSPROTO_PLAYER_MAGIC_FUNC, magics);
        var techs = new Proto_SC_UpdateTech { KUid = "battle-role", Skillindex = 0 };
        techs.Techs.Add(new Proto_TechData { Use = true, Index = 0, Name = "火球", Memo = "火焰攻击一名敌人", Level = 1, Flg = true });
        Receive(LSSPROTO.LSSPROTO_UPDATE_TECH_FUNC, techs);
        var role = UIManager.GetUIPanel<RoleInfoPanel>();
        role.Open(false);   // as the role hotkey opens it
        for (int i = 0; i < 10 && role.eUIState != EUIState.Open; i++) EngineLoop.RunFrame();
        role.m_Tog_Tab_3.isOn = true;
        var page = UIManager.GetChildPanel<RoleSkillChildPanel>();
        for (int i = 0; i < 10 && page.eUIState != EUIState.Open; i++) EngineLoop.RunFrame();

        Assert.Equal("火焰", page.m_Com_RoleSkill1.m_Txt_SkillName.text);
        Assert.Equal("火焰", page.m_Txt_RightSkillName.text);
        Assert.Equal("火焰攻击一名敌人", page.m_Txt_SkillDescribe.text);
        role.Close();
    }

    // job: replay — the battle last fought, recorded as it came, is played again from the GM tools' play button: the
    // battle screen shows the replay bar; its end button leaves the replay
    [Fact]
    public void Replay_TheGmToolsPlayButton_ReplaysTheLastBattle_WithTheReplayBar()
    {
        EnterBattle();
        // Ending the battle leaves it recorded, so the play button has a battle to replay.
        EndBattle(null);
        var gm = UIManager.GetUIPanel<GMToolsPanel>();
        gm.Open();
        EngineLoop.RunFrame();
        gm.m_Btn_Play.onClick.Invoke();
        var replay = UIManager.GetUIPanel<BattlePanel>().m_Com_BattleReplay;
        for (int i = 0; i < 300 && !replay.collector.gameObject.activeInHierarchy; i++) EngineLoop.RunFrame();

        Assert.True(BattleDataHolder.IsInBattle);
        Assert.True(replay.collector.gameObject.activeInHierarchy);
        // The replay builds the same two roles again.
        Assert.Equal(2, BattleRoleContainer.BattleRoleDic.Count);
        replay.m_Btn_End.onClick.Invoke();
        for (int i = 0; i < 600 && BattleDataHolder.IsInBattle; i++) EngineLoop.RunFrame();
        Assert.False(Manager<BattleRelpayManager>.Instance.rePlayBattle);
        gm.Close();
    }

    /// <summary>The GM tools' play button, then the replay's frames until its bar shows.</summary>
    private static Com_BattleReplay PlayReplay(GMToolsPanel gm)
    {
        gm.m_Btn_Play.onClick.Invoke();
        var battle = UIManager.GetUIPanel<BattlePanel>();
        for (int i = 0; i < 300 && battle.m_Com_BattleReplay?.collector.gameObject.activeInHierarchy != true; i++) EngineLoop.RunFrame();
        return battle.m_Com_BattleReplay;
    }

    // job: replay from a saved file — the GM tools' storage button writes the battle last fought to the replay file; after
    // another battle its read button loads the stored one back, and the play button replays that one
    [Fact]
    public void Replay_TheStoredBattle_IsReadBackFromItsFile_AndReplayed()
    {
        EnterBattle(BATTLE_TYPE.P_vs_P);
        EndBattle(null);
        var gm = UIManager.GetUIPanel<GMToolsPanel>();
        gm.Open();
        EngineLoop.RunFrame();
        // Showing the file's path throws outside the editor. Record.Exception keeps that from
        // failing the test, and the file is still written.
        Record.Exception(gm.m_Btn_Storage.onClick.Invoke);   // the file is written; its path shown needs the editor's Assets folder
        gm.Close();
        // A second battle, of another type, replaces the last fought one. The P_vs_P type checked
        // below can then only come from the file that was read back.
        EnterBattle();
        EndBattle(null);
        gm = UIManager.GetUIPanel<GMToolsPanel>();
        gm.Open();
        EngineLoop.RunFrame();
        gm.m_Btn_Read.onClick.Invoke();
        var replay = PlayReplay(gm);

        Assert.True(replay.collector.gameObject.activeInHierarchy);
        Assert.Equal(BATTLE_TYPE.P_vs_P, Manager<BattleRelpayManager>.Instance.realBattleType);
        replay.m_Btn_End.onClick.Invoke();
        for (int i = 0; i < 600 && BattleDataHolder.IsInBattle; i++) EngineLoop.RunFrame();
        gm.Close();
    }

    // job: replay a player's battle report — the report files under CrossProto/BattleBug/<date>/<player>/<time>/, read when the
    // game is entered, are listed by the GM tools' battle bug page (date, player, file); its play button replays the chosen one
    [Fact]
    public void BattleBugPage_ListsTheReportFile_AndItsPlayButtonReplaysIt()
    {
        EnterBattle(BATTLE_TYPE.P_vs_P);
        EndBattle(null);
        var gm = UIManager.GetUIPanel<GMToolsPanel>();
        gm.Open();
        EngineLoop.RunFrame();
        Record.Exception(gm.m_Btn_Storage.onClick.Invoke);   // the stored battle, downloaded as a player's report:
        // The path follows the report layout of date, player and time.
        System.IO.Directory.CreateDirectory("CrossProto/BattleBug/20261211/Hero/023600");
        // The copy overwrites a report left by an earlier run.
        System.IO.File.Copy(Manager<BattleRelpayManager>.Instance.m_BattleDataTempFile, "CrossProto/BattleBug/20261211/Hero/023600/BattleDataTempFile.dat", true);
        // The report list is read only on entering, so the private init is invoked here to pick up
        // the new file.
        typeof(BattleRelpayManager).GetMethod("InitBattleBugFileList", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Manager<BattleRelpayManager>.Instance, null);   // as its init on entering
        gm.Close();
        EnterBattle();
        EndBattle(null);
        gm = UIManager.GetUIPanel<GMToolsPanel>();
        gm.Open();
        EngineLoop.RunFrame();
        gm.m_Btn_BattleBug.onClick.Invoke();
        EngineLoop.RunFrame();
        Assert.Equal("20261211", gm.m_GRoll_BattleBugDateList.transform.Find("Cell0/m_Txt_name").GetComponent<TMPro.TMP_Text>().text);
        gm.m_GRoll_BattleBugList.transform.Find("Cell0").GetComponent<UnityEngine.UI.Toggle>().isOn = true;   // the date's player's one file
        gm.m_Btn_BugPlay.onClick.Invoke();
        var battle = UIManager.GetUIPanel<BattlePanel>();
        for (int i = 0; i < 300 && battle.m_Com_BattleReplay?.collector.gameObject.activeInHierarchy != true; i++) EngineLoop.RunFrame();

        Assert.Equal(BATTLE_TYPE.P_vs_P, Manager<BattleRelpayManager>.Instance.realBattleType);
        battle.m_Com_BattleReplay.m_Btn_End.onClick.Invoke();
        for (int i = 0; i < 600 && BattleDataHolder.IsInBattle; i++) EngineLoop.RunFrame();
        gm.Close();
        // The report tree is removed recursively so later runs start without it.
        System.IO.Directory.Delete("CrossProto", true);
    }

    // job: round stepping in the replay — the replay bar's forward button stops the round playing; the next round waits for
    // the bar's 3-second countdown
    [Fact]
    public void ReplayBar_Forward_StopsTheRoundPlaying_TheNextRoundWaitsItsCountdown()
    {
        var operation = PlayerOperation();
        operation.m_Btn_Guard.onClick.Invoke();
        operation.m_Btn_Guard.onClick.Invoke();
        Receive(LSSPROTO.LSSPROTO_BATTLE_COMMAND_ACTION_FUNC, new Proto_SC_BattleAction { Str = "M|@C|10|0|@Y|" });   // the foe fails to escape
        var players = new Proto_SC_BattlePlayer();
        // Round 1 hands the role its second round.
        players.Player.Add(new Proto_BattlePlayer { Uid = "battle-role", Index = 0, BpFlg = BP_FLAG.PET_MENU_NON, Round = 1 });
        Receive(LSSPROTO.LSSPROTO_BATTLE_COMMAND_PLAYER_FUNC, players);
        Receive(LSSPROTO.LSSPROTO_BATTLE_COMMAND_CHAR_FUNC, new Proto_SC_BattleChar());
        for (int i = 0; i < 300 && !operation.collector.gameObject.activeInHierarchy; i++) EngineLoop.RunFrame();   // the second round's turn
        EndBattle(null);
        var gm = UIManager.GetUIPanel<GMToolsPanel>();
        gm.Open();
        EngineLoop.RunFrame();
        var replay = PlayReplay(gm);
        // The replay must be playing a command when forward is pressed, or there is nothing to
        // stop.
        for (int i = 0; i < 300 && !Manager<BattleManager>.Instance.CmdRunningFlag; i++) EngineLoop.RunFrame();   // the foe's escape plays

        // Without a second of timer update, the bar would not yet allow another step and forward
        // would do nothing.
        Timer.Update(1f, 1f, Time.frameCount);   // a second of HotfixEntry's update: the bar steps a second after its last step
        SingletonExt<EventCenter>.Instance.UpdateBeat.Dispatch();
        replay.m_Btn_Forward.onClick.Invoke();
        Assert.Equal(RunningStatus.Stop, BattleCommandRunner.runningStatus);
        // The next round's countdown starts at 3 seconds and is shown over frames.
        for (int i = 0; i < 300 && replay.m_Com_BattleCountDown.m_Txt_Time.text != "3"; i++) EngineLoop.RunFrame();
        Assert.Equal("3", replay.m_Com_BattleCountDown.m_Txt_Time.text);
        replay.m_Btn_End.onClick.Invoke();
        for (int i = 0; i < 600 && BattleDataHolder.IsInBattle; i++) EngineLoop.RunFrame();
        // Leaving during the countdown resets it to 0.
        Assert.Equal(0, Manager<BattleRelpayManager>.Instance.countDown);   // left during the countdown: it ends with the replay
        gm.Close();
    }

    [Fact]
    public void OperationScreen_RefusesTheBag_OnceTheRoleHasSpentItsMagicThisRound()
    {
        var operation = PlayerOperation();
        var items = UIManager.GetUIPanel<ItemSelectPanel>();
        // Once this is set, the bag is refused and its panel stays destroyed. After it is cleared,
        // the bag opens.
        Manager<BattleManager>.Instance.PlayerActionMagics["battle-role"] = true;   // as after the round's skill
        operation.m_Btn_Item.onClick.Invoke();
        EngineLoop.RunFrame();
        Assert.Equal(EUIState.Destroy, items.eUIState);

        Manager<BattleManager>.Instance.PlayerActionMagics["battle-role"] = false;
        operation.m_Btn_Item.onClick.Invoke();
        EngineLoop.RunFrame();
        Assert.Equal(EUIState.Open, items.eUIState);
        items.Close();
    }

    [Fact]
    public void AttackTarget_AnEnemyTappedIsSentAsTheAttacksTarget_TheRolesOwnSideIsNot()
    {
        // PlayerOperation leaves the screen in target selection, so a tap sends an attack
        // directly.
        PlayerOperation();   // the operation screen begins the attack's target selection
        int before = SentCommands().Count;
        // a tap on a role, as its head frame hands it on (once the role's animation has started)
        var me = BattleRoleContainer.BattleRoleDic[0];
        me.OnPointerDown.Invoke(me);
        me.OnPointerUp.Invoke(me);
        Assert.Equal(before, SentCommands().Count);

        var foe = BattleRoleContainer.BattleRoleDic[10];
        foe.OnPointerDown.Invoke(foe);
        foe.OnPointerUp.Invoke(foe);
        var sent = SentCommands();
        Assert.Equal(before + 1, sent.Count);
        // The foe's index 10 is sent in hex as "A". Tapping the role's own side sends nothing.
        Assert.Equal("H|A", sent[before].Str);
    }

    // job: choose a skill on the operation screen — the role's skill (the server's slots and techniques) chosen in the skill
    // panel (bare-handed: the common skill table's row lets it), then a tap on the foe, is sent as the skill command on it
    [Fact]
    public void OperationScreen_SkillChosenOnTheFoe_IsSentAsTheSkillCommandWithItsTarget()
    {
        var operation = PlayerOperation();
        var magics = new Proto_SC_PlayerMagic { KUid = "battle-role" };
        for (int i = 0; i < 15; i++) magics.Magics.Add(new Proto_MagicData { Index = i, Use = i == 0, Id = 7, Name = "火焰", Level = 1 });
        Receive(LSSPROTO.LSSPROTO_PLAYER_MAGIC_FUNC, magics);
        var techs = new Proto_SC_UpdateTech { KUid = "battle-role", Skillindex = 0 };
        techs.Techs.Add(new Proto_TechData { Use = true, Name = "火球", SkillId = 7, Target = 97, Level = 1, Flg = true });   // one enemy
        Receive(LSSPROTO.LSSPROTO_UPDATE_TECH_FUNC, techs);
        // The techniques must have arrived before the skill panel is opened.
        operation.m_Btn_Fairy.onClick.Invoke();
        var panel = UIManager.GetUIPanel<BattleSkillPanel>();
        for (int i = 0; i < 10 && panel.eUIState != EUIState.Open; i++) EngineLoop.RunFrame();
        panel.m_Com_BattleSkill.m_Com_Skill1.Button.onClick.Invoke();
        panel.m_Com_BattlePlayerTech.m_Com_Tech1.OnClickBtn();
        int before = SentCommands().Count;
        var foe = BattleRoleContainer.BattleRoleDic[10];
        foe.OnPointerDown.Invoke(foe);
        foe.OnPointerUp.Invoke(foe);
        // Skill slot 0, technique 0 and target role 10 (hex "A").
        Assert.Equal("S|0|0|A", SentCommands()[before].Str);
    }

    // job: a round's attack plays through the runner and its actions (SkillCommand, skill 73: NormalAttack; skill 7: MagicAttack;
    // the combo F: ComboAttack) — the foe is hit for 5, 4 and 6 (the attacks on the blank role animation's hit frame), and the round plays to its end
    [Fact]
    public void Round_WithAnAttack_HitsTheFoe_AndPlaysToItsEnd()
    {
        PlayRound("M|@N|490001|0|0|0|A|0|5|FF|@N|70001|A|0|0|A|0|4|FF|@F|dA|a0|f0|n6|FF|@Y|", () => BattleRoleContainer.BattleRoleDic[10].RoleData.Char.Hp == 20);
        var foe = BattleRoleContainer.BattleRoleDic[10].RoleData.Char;
        // 20 - 5 - 4 - 6 = 5, one hit from each of the three attacks.
        Assert.Equal(5, foe.Hp);
        Assert.False(Manager<BattleManager>.Instance.CmdRunningFlag);
    }

    // job: a round's heals play out (the item heal K and the hp recovery Z, each waiting for its effect, played from the blank
    // animation): the role hit for 15, healed for 10 and 2, and the next round's operation screen shows
    [Fact]
    public void Round_WithAnItemHeal_AndAnHpRecovery_HealsTheRole_AndTheNextRoundShows()
    {
        // The round has not begun while the role's hp is still the full 50.
        var operation = PlayRound("M|@N|490001|0|0|A|0|0|F|FF|@K|a0|a0|0|a0|aA|FF|@Z|0|2|@Y|", () => BattleRoleContainer.BattleRoleDic[0].RoleData.Char.Hp == 50);
        var me = BattleRoleContainer.BattleRoleDic[0].RoleData.Char;
        Assert.Equal(47, me.Hp);   // 50 - 15 + 10 + 2
        var players = new Proto_SC_BattlePlayer();
        players.Player.Add(new Proto_BattlePlayer { Uid = "battle-role", Index = 0, BpFlg = BP_FLAG.PET_MENU_NON, Round = 1 });
        Receive(LSSPROTO.LSSPROTO_BATTLE_COMMAND_PLAYER_FUNC, players);
        Receive(LSSPROTO.LSSPROTO_BATTLE_COMMAND_CHAR_FUNC, new Proto_SC_BattleChar());
        for (int i = 0; i < 300 && !operation.collector.gameObject.activeInHierarchy; i++) EngineLoop.RunFrame();   // the second round's turn
        Assert.True(operation.collector.gameObject.activeInHierarchy);
    }

    // job: a round with a dismount that fails (ride command X, state 0, no success flag: no pet data follows) plays on —
    // the role's attack after it hits the foe for 5 and the round ends
    [Fact]
    public void Round_WithAFailedDismount_PlaysOnToTheNextAttack()
    {
        PlayRound("M|@X|0|0|5|0|@N|490001|0|0|0|A|0|5|FF|@Y|", () => BattleRoleContainer.BattleRoleDic[10].RoleData.Char.Hp == 20);
        // 20 - 5 = 15. The failed dismount before the attack changes no hp.
        Assert.Equal(15, BattleRoleContainer.BattleRoleDic[10].RoleData.Char.Hp);
        Assert.False(Manager<BattleManager>.Instance.CmdRunningFlag);
    }

    // the role guards twice on the operation screen, then the server's round plays (HotfixEntry's update steps the animations)
    // until it has begun and no command runs any more
    private static Com_PlayerOperation PlayRound(string action, Func<bool> notBegun)
    {
        var operation = PlayerOperation();
        operation.m_Btn_Guard.onClick.Invoke();
        operation.m_Btn_Guard.onClick.Invoke();
        Receive(LSSPROTO.LSSPROTO_BATTLE_COMMAND_ACTION_FUNC, new Proto_SC_BattleAction { Str = action });
        // The round has not begun while notBegun holds, and CmdRunningFlag is still false then, so
        // the flag alone would end the loop before the round starts. The 600-frame cap makes a
        // stuck round fail its assertions rather than hang the run.
        for (int i = 0; i < 600 && (notBegun() || Manager<BattleManager>.Instance.CmdRunningFlag); i++)
        {
            EngineLoop.RunFrame();
            // The animations step on UpdateBeat. Without this dispatch the round would never leave
            // its first command.
            SingletonExt<EventCenter>.Instance.UpdateBeat.Dispatch();
        }
        return operation;
    }
}
