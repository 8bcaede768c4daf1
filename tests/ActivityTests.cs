using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Elravex.Client;
using Google.Protobuf;
using UnityEngine;
using Xunit;

// Activities, missions and rankings: mission condition checks through MissionCondition as written.
[Collection("Game")]
public class ActivityTests
{
    /// <summary>A server message handed to the handler registered for it, as NetManager does with what the client reads.</summary>
    private static void Receive(LSSPROTO id, IMessage msg)
    {
        typeof(NetManager).GetMethod("receiveMsg", BindingFlags.Instance | BindingFlags.NonPublic)
            .Invoke(Manager<NetManager>.Instance, new object[] { (short)id, msg.ToByteArray() });
    }

    /// <summary>The messages of one id that the client has queued for the server (NetManager.SendMessage).</summary>
    private static List<T> Sent<T>(LSSPROTO id) where T : IMessage<T>, new()
    {
        var queue = (List<byte[]>)typeof(NetworkClient).GetField("m_SendQueue", BindingFlags.Instance | BindingFlags.NonPublic)
            .GetValue(NetworkManager.Client);
        var found = new List<T>();
        var reader = new FrameReader();
        foreach (var frame in queue.ToArray())
        {
            reader.Feed(frame, frame.Length, (msgId, body) =>
            {
                if (msgId == (short)id) found.Add(new MessageParser<T>(() => new T()).ParseFrom(body));
            });
        }
        return found;
    }

    private static void RunUntil(Func<bool> done, int maxFrames = 10)
    {
        for (int i = 0; i < maxFrames && !done(); i++) EngineLoop.RunFrame();
        Assert.True(done());
    }

    private static void InitManagers()
    {
        if (string.IsNullOrEmpty(PlayerDataHolder.MainPlayerUid)) PlayerDataHolder.MainPlayerUid = "act-role";
        ExternalAbManager.Init();    // as HotfixEntry does: the pictures' info the boss figure reads
        UIManager.Init();
        Manager<NetManager>.Instance.Init();
        Manager<RoleManager>.Instance.Init();
        Manager<TeamManager>.Instance.Init();
        Manager<NotifyManager>.Instance.Init();
        Manager<RedDotManager>.Instance.Init();
        Manager<ActivityManager>.Instance.Init();
        Manager<BountyOfferedManager>.Instance.Init();
        Manager<PVPActivityManager>.Instance.Init();
        Manager<LeaderboardManager>.Instance.Init();
    }

    // job: open the activity screen with no activity running — an empty list asks for nothing, and an empty list
    // while the screen is open (another role's) leaves it open
    [Fact]
    public void AnEmptyActivityListAsksForNothingAndLeavesTheOpenScreenOpen()
    {
        InitManagers();
        var manager = Manager<ActivityManager>.Instance;
        manager.activeListInfo = null;
        manager.OpenActivity();
        int before = Sent<Proto_CS_Activity>(LSSPROTO.LSSPROTO_ACTIVITY_FUNC).Count;
        Receive(LSSPROTO.LSSPROTO_ACTIVITY_FUNC, new Proto_SC_Activity { Type = "活动列表", KUid = "act-role" });
        Assert.Equal(before, Sent<Proto_CS_Activity>(LSSPROTO.LSSPROTO_ACTIVITY_FUNC).Count);

        var list = new Proto_SC_Activity { Type = "活动列表", KUid = "act-role" };
        list.Titles.Add(new Proto_ActivityTitleData { Id = 5, Name = "签到" });
        Receive(LSSPROTO.LSSPROTO_ACTIVITY_FUNC, list);
        Receive(LSSPROTO.LSSPROTO_ACTIVITY_FUNC, new Proto_SC_Activity { Type = "活动信息", KUid = "act-role", ActivityId = 5 });
        var panel = UIManager.GetUIPanel<ActivityPanel>();
        RunUntil(() => panel.eUIState == EUIState.Open);
        Receive(LSSPROTO.LSSPROTO_ACTIVITY_FUNC, new Proto_SC_Activity { Type = "活动列表", KUid = "act-role" });
        Assert.Equal(EUIState.Open, panel.eUIState);
        panel.Close();
    }

    // job: see each ranking — the leaderboard opens on the level ranking it asks for; the answer lists the rows and one's own place
    [Fact]
    public void TheLeaderboardAsksForTheLevelRankingAndListsItWithOnesOwnPlace()
    {
        InitManagers();
        string uid = PlayerDataHolder.SelectPlayerUid;
        int before = Sent<Hotfix.Proto_CS_GetRank>(LSSPROTO.LSSPROTO_RANKLIST_FUNC).Count;
        Manager<LeaderboardManager>.Instance.OpenLeaderboard();
        var panel = UIManager.GetUIPanel<LeaderboardPanel>();
        RunUntil(() => panel.eUIState == EUIState.Open);
        var sent = Sent<Hotfix.Proto_CS_GetRank>(LSSPROTO.LSSPROTO_RANKLIST_FUNC);
        Assert.Equal(("等级", 1, uid), (sent[before].Type, sent[before].RankId, sent[before].KUid));

        var list = new Proto_SC_RankList();
        list.List.Add(new Proto_RankInfo { Id = 1, Name = "甲", Level = 30, Cdkey = "other" });
        list.List.Add(new Proto_RankInfo { Id = 2, Name = "乙", Level = 20, Cdkey = uid });
        Receive(LSSPROTO.LSSPROTO_RANKLIST_FUNC, list);
        var first = panel.m_URollv_List.content.GetChild(0);
        Assert.Equal("30", first.Find("m_Txt_Num").GetComponent<TMPro.TextMeshProUGUI>().text);
        Assert.Equal(("乙", "20"), (panel.m_Com_LeaderboardSelfNum.m_Txt_Name.text, panel.m_Com_LeaderboardSelfNum.m_Txt_Num.text));
        panel.Close();
    }

    // job: open the activity screen — the list asked for, the first activity's info asked for, the screen opened on it
    [Fact]
    public void OpeningActivitiesAsksForTheListThenTheFirstActivityAndOpensTheScreen()
    {
        InitManagers();
        var manager = Manager<ActivityManager>.Instance;
        manager.activeListInfo = null;
        int before = Sent<Proto_CS_Activity>(LSSPROTO.LSSPROTO_ACTIVITY_FUNC).Count;
        manager.OpenActivity();
        var list = new Proto_SC_Activity { Type = "活动列表", KUid = "act-role" };
        list.Titles.Add(new Proto_ActivityTitleData { Id = 5, Name = "签到" });
        list.Titles.Add(new Proto_ActivityTitleData { Id = 9, Name = "分享" });
        Receive(LSSPROTO.LSSPROTO_ACTIVITY_FUNC, list);

        var sent = Sent<Proto_CS_Activity>(LSSPROTO.LSSPROTO_ACTIVITY_FUNC);
        Assert.Equal(before + 2, sent.Count);
        Assert.Equal("活动列表", sent[before].Type);
        Assert.Equal("活动信息", sent[before + 1].Type);
        Assert.Equal(5, sent[before + 1].Id);
        Assert.Equal("act-role", sent[before + 1].KUid);

        Receive(LSSPROTO.LSSPROTO_ACTIVITY_FUNC, new Proto_SC_Activity { Type = "活动信息", KUid = "act-role", ActivityId = 5 });
        var panel = UIManager.GetUIPanel<ActivityPanel>();
        RunUntil(() => panel.eUIState == EUIState.Open);
        Assert.Equal("签到", panel.m_Txt_Title.text);    // the list's pages, the first one chosen
        panel.Close();
    }

    // job: the pet ranking — its page lists the pet book's first kind, asks for the first pet's ranking and lists the answer
    [Fact]
    public void ThePetRankingPageAsksForTheFirstPetsRankingAndListsIt()
    {
        InitManagers();
        Manager<PetManager>.Instance.Init();
        Manager<LeaderboardManager>.Instance.OpenLeaderboard();
        var panel = UIManager.GetUIPanel<LeaderboardPanel>();
        RunUntil(() => panel.eUIState == EUIState.Open && panel.m_URollv_Page.content.childCount > 0);
        panel.m_URollv_Page.content.anchoredPosition = new Vector2(0, 500);     // scrolled down to the last page, the pets'
        Func<Transform> petPage = () => panel.m_URollv_Page.content.Cast<Transform>()
            .FirstOrDefault(t => t.gameObject.activeSelf && t.Find("m_Txt_Name").GetComponent<TMPro.TextMeshProUGUI>().text == "宠物");
        RunUntil(() => petPage() != null);
        int before = Sent<Hotfix.Proto_CS_GetRank>(LSSPROTO.LSSPROTO_RANKLIST_FUNC).Count;
        petPage().GetComponent<CustomButton>().OnPointerClick(new UnityEngine.EventSystems.PointerEventData(null));
        var pets = UIManager.GetChildPanel<Com_RankPet>();
        RunUntil(() => Sent<Hotfix.Proto_CS_GetRank>(LSSPROTO.LSSPROTO_RANKLIST_FUNC).Count > before);
        var sent = Sent<Hotfix.Proto_CS_GetRank>(LSSPROTO.LSSPROTO_RANKLIST_FUNC)[before];
        Assert.Equal(("宠物排行排名列表", 6, 101), (sent.Type, sent.RankId, sent.Id));

        var list = new Proto_SC_RankList { Id = 101 };
        list.List.Add(new Proto_RankInfo { Id = 1, Name = "甲", PetName = "赤焰龙", Power = 900 });
        Receive(LSSPROTO.LSSPROTO_RANKLIST_FUNC, list);
        RunUntil(() => pets.m_URollv_Pet.content.childCount > 0);
        Assert.Equal("900", pets.m_URollv_Pet.content.GetChild(0).Find("m_Txt_Num").GetComponent<TMPro.TextMeshProUGUI>().text);
        panel.Close();
    }

    // job: sign in for the day — the day the server marks as today, not yet taken, is the one that can be signed
    [Fact]
    public void SigningInTakesTheDayTheServerMarksAsToday()
    {
        InitManagers();
        var manager = Manager<ActivityManager>.Instance;
        manager.activeListInfo = null;
        manager.OpenActivityId = 12;
        var list = new Proto_SC_Activity { Type = "活动列表", KUid = "act-role" };
        list.Titles.Add(new Proto_ActivityTitleData { Id = 12, Name = "签到" });
        Receive(LSSPROTO.LSSPROTO_ACTIVITY_FUNC, list);
        var panel = UIManager.GetUIPanel<ActivityPanel>();
        panel.Open(list);
        RunUntil(() => panel.eUIState == EUIState.Open);

        var week = new Proto_SC_Activity { Type = "周期14日签到", KUid = "act-role", ActivityId = 12, Status = 2 };
        for (int day = 0; day < 3; day++)
        {
            week.WekItem.Add(new Proto_AwardData { Tp = 3, Id = 1, Count = 100 * (day + 1) });
        }
        week.Month.Add(new[] { true, false, false });
        Receive(LSSPROTO.LSSPROTO_ACTIVITY_FUNC, week);
        var signIn = UIManager.FindChildPanelByType<SingInChildPanel>();
        RunUntil(() => signIn != null && signIn.eUIState == EUIState.Open);

        var days = new List<Transform>();
        foreach (Transform day in signIn.m_Tran_SingInRoot) if (day.gameObject.activeSelf) days.Add(day);
        Assert.Equal(3, days.Count);
        Assert.Equal(new[] { false, true, false }, days.ConvertAll(d => d.Find("m_Btn_Get").gameObject.activeSelf).ToArray());
        int before = Sent<Proto_CS_Activity>(LSSPROTO.LSSPROTO_ACTIVITY_FUNC).Count;
        days[1].Find("m_Btn_Get").GetComponent<CustomButton>().onClick.Invoke();
        var sent = Sent<Proto_CS_Activity>(LSSPROTO.LSSPROTO_ACTIVITY_FUNC);
        Assert.Equal(before + 1, sent.Count);
        Assert.Equal(("每日签到", 2, 12), (sent[before].Type, sent[before].Id, sent[before].ActivityId));
        panel.Close();
        manager.OpenActivityId = -1;
    }

    // an activity asked for by id that the list does not hold is refused, and the list is asked for again next time
    [Fact]
    public void AnActivityNotInTheListIsRefused()
    {
        InitManagers();
        var manager = Manager<ActivityManager>.Instance;
        manager.activeListInfo = null;
        manager.OpenActivity(7);
        int before = Sent<Proto_CS_Activity>(LSSPROTO.LSSPROTO_ACTIVITY_FUNC).Count;
        var list = new Proto_SC_Activity { Type = "活动列表", KUid = "act-role" };
        list.Titles.Add(new Proto_ActivityTitleData { Id = 5 });
        Receive(LSSPROTO.LSSPROTO_ACTIVITY_FUNC, list);
        Assert.Equal(before, Sent<Proto_CS_Activity>(LSSPROTO.LSSPROTO_ACTIVITY_FUNC).Count);
        Assert.Null(manager.activeListInfo);

        list.Titles.Add(new Proto_ActivityTitleData { Id = 7 });
        Receive(LSSPROTO.LSSPROTO_ACTIVITY_FUNC, list);
        var sent = Sent<Proto_CS_Activity>(LSSPROTO.LSSPROTO_ACTIVITY_FUNC);
        Assert.Equal(7, sent[sent.Count - 1].Id);
        manager.activeListInfo = null;
        manager.OpenActivityId = -1;
    }

    // job: the daily tasks the server sent — a full list, then updates of single tasks and of the award flags
    [Fact]
    public void DailyTasksTakeTheFullListThenUpdatesOfSingleTasksAndAwardFlags()
    {
        InitManagers();
        var full = new Proto_SC_DailyActivityEx { KUid = "act-daily", Type = 0, DayActivePoint = 10 };
        full.TaskInfo.Add(new Proto_DailyTaskInfo { Id = 1, FinishTimes = 0 });
        full.TaskInfo.Add(new Proto_DailyTaskInfo { Id = 2, FinishTimes = 1 });
        Receive(LSSPROTO.LSSPROTO_DAILY_ACTIVITY_EX_FUNC, full);

        var update = new Proto_SC_DailyActivityEx { KUid = "act-daily", Type = 1, DayActivePoint = 40, WeekActivePoint = 90, AwardFlag = 1 };
        update.TaskInfo.Add(new Proto_DailyTaskInfo { Id = 2, FinishTimes = 3 });
        update.TaskInfo.Add(new Proto_DailyTaskInfo { Id = 8, FinishTimes = 1 });   // not in the list: ignored
        Receive(LSSPROTO.LSSPROTO_DAILY_ACTIVITY_EX_FUNC, update);
        Receive(LSSPROTO.LSSPROTO_DAILY_ACTIVITY_EX_FUNC, new Proto_SC_DailyActivityEx { KUid = "act-daily", Type = 2, AwardFlag = 3, DayActivePoint = 99 });

        var data = Manager<ActivityManager>.Instance.GetDailyTashData("act-daily");
        Assert.Equal(new[] { 0, 3 }, new[] { data.TaskInfo[0].FinishTimes, data.TaskInfo[1].FinishTimes });
        Assert.Equal(2, data.TaskInfo.Count);
        Assert.Equal(40, data.DayActivePoint);   // an award flag message changes only the flags
        Assert.Equal(90, data.WeekActivePoint);
        Assert.Equal(3, data.AwardFlag);
    }

    // job: the daily task screen — the page's tasks the server sent with their times, followed through the server's updates
    [Fact]
    public void TheDailyTaskScreenListsThePagesTasksAndFollowsTheServersUpdates()
    {
        InitManagers();
        string uid = PlayerDataHolder.SelectPlayerUid;
        var full = new Proto_SC_DailyActivityEx { KUid = uid, Type = 0, DayActivePoint = 45 };
        full.TaskInfo.Add(new Proto_DailyTaskInfo { Id = 1, FinishTimes = 0 });
        Receive(LSSPROTO.LSSPROTO_DAILY_ACTIVITY_EX_FUNC, full);
        var panel = UIManager.GetUIPanel<DailyActivityTaskPanel>();
        panel.Open();
        RunUntil(() => panel.eUIState == EUIState.Open);
        var row = panel.m_URollv_Infos.content.GetChild(0);
        Func<string> times = () => row.Find("m_Txt_Times").GetComponent<TMPro.TextMeshProUGUI>().text;
        Assert.Equal("次数：<color=#8E460F>0/1</color>", times());

        var update = new Proto_SC_DailyActivityEx { KUid = uid, Type = 1, DayActivePoint = 65 };
        update.TaskInfo.Add(new Proto_DailyTaskInfo { Id = 1, FinishTimes = 1 });
        Receive(LSSPROTO.LSSPROTO_DAILY_ACTIVITY_EX_FUNC, update);
        Assert.Equal("次数：<color=#8E460F>1/1</color>", times());
        Assert.Equal("65", panel.m_Txt_DailyTotal.text);
        panel.Close();
    }

    // job: claim a task's award — a progress award with enough points and not yet taken is asked for, else nothing is sent
    [Fact]
    public void ADailyAwardIsClaimedOnlyWithEnoughPointsAndNotYetTaken()
    {
        InitManagers();
        var table = Manager<cfg.ConfigManager>.Instance.GetTbDailyActivityAwardConfig();
        GameObject go = UIPlaceholder.Create(typeof(Com_DailyTaskProgress), null);
        var progress = new Com_DailyTaskProgress();
        progress.InitGeneralObjects(go);
        progress.SetData(2);
        int need = table.GetOrDefault(2).ActivePointNeed;
        int before = Sent<Proto_CS_DailyActivityEx>(LSSPROTO.LSSPROTO_DAILY_ACTIVITY_EX_FUNC).Count;

        progress.SetAwardStatus(need, true, "act-daily");        // taken already
        progress.m_Btn_Award.onClick.Invoke();
        progress.SetAwardStatus(need - 1, false, "act-daily");   // too few points
        progress.m_Btn_Award.onClick.Invoke();
        progress.SetAwardStatus(need, false, "act-daily");
        progress.m_Btn_Award.onClick.Invoke();

        var sent = Sent<Proto_CS_DailyActivityEx>(LSSPROTO.LSSPROTO_DAILY_ACTIVITY_EX_FUNC);
        Assert.Equal(before + 1, sent.Count);
        Assert.Equal(2, sent[before].AwardId);
        Assert.Equal("act-daily", sent[before].KUid);
        UnityEngine.Object.Destroy(go);
    }

    // job: take a bounty — the server's bounty info opens the board on its task; a reward with enough stars is claimed by a click
    [Fact]
    public void TheBountyInfoOpensTheBoardAndAReachedRewardIsClaimed()
    {
        InitManagers();
        var info = new Proto_SC_Trust { Type = "显示信息", Maxcnt = 12 };
        info.Tasks.Add(new Proto_TrustTask { Type = 0, Npcidx = 1, Star = 2 });
        var reward = new Proto_TrustReward { Starneed = 10 };
        reward.Items.Add(new Proto_AwardData { Tp = 3, Id = 1, Count = 500 });
        info.Rewards.Add(reward);
        var far = new Proto_TrustReward { Starneed = 20 };
        far.Items.Add(new Proto_AwardData { Tp = 3, Id = 1, Count = 900 });
        info.Rewards.Add(far);
        Receive(LSSPROTO.LSSPROTO_TRUST_FUNC, info);

        var panel = UIManager.GetUIPanel<BountyOfferedPanel>();
        RunUntil(() => panel.eUIState == EUIState.Open);
        Assert.Equal("12", panel.m_Txt_StarNum.text);
        var task = panel.m_URollv_LeftScrollView.content.GetChild(0).Find("m_Txt_Describe").GetComponent<TMPro.TMP_Text>();
        Assert.Equal("讨伐<link=\"NPC\"><color=#32CD32>村长(10,5)</color></link>", task.text);    // the shipped task and NPC rows
        int before = Sent<Proto_CS_Trust>(LSSPROTO.LSSPROTO_TRUST_FUNC).Count;
        panel.m_Com_Item2.m_Button.onClick.Invoke();  // 20 stars needed: not claimed
        panel.m_Com_Item1.m_Button.onClick.Invoke();
        var sent = Sent<Proto_CS_Trust>(LSSPROTO.LSSPROTO_TRUST_FUNC);
        Assert.Equal(before + 1, sent.Count);
        Assert.Equal("领取奖励", sent[before].Type);
        Assert.Equal(1, sent[before].RewardIdx);
        panel.Close();
    }

    // job: the flurry PK screen — the server's answer opens it; signing up alone is refused before anything is sent
    [Fact]
    public void TheFlurryPkAnswerOpensItsScreenAndSigningUpOutsideATeamIsRefused()
    {
        InitManagers();
        Receive(LSSPROTO.LSSPROTO_FLURRYPK_BATTLE_FUNC, new Proto_SC_Flurry());
        var panel = UIManager.GetUIPanel<FlurryPKPanel>();
        RunUntil(() => panel.eUIState == EUIState.Open);
        int before = Sent<Proto_CS_Flurry>(LSSPROTO.LSSPROTO_FLURRYPK_BATTLE_FUNC).Count;
        panel.m_Btn_SiginIn.onClick.Invoke();
        Assert.Equal(before, Sent<Proto_CS_Flurry>(LSSPROTO.LSSPROTO_FLURRYPK_BATTLE_FUNC).Count);
        Assert.Equal(EUIState.Open, panel.eUIState);
        panel.Close();
    }

    // job: follow a mission — the server's event bits start it (its start condition) and end it (its end condition)
    [Fact]
    public void AMissionStartsAndEndsAsTheServersEventBitsMeetItsConditions()
    {
        InitManagers();
        Manager<TaskManager>.Instance.Init();
        MissionDataHolder.LoadConfigInfo();
        Manager<TaskManager>.Instance.InitTaskCondition();
        var states = new List<MissionStatus>();
        foreach (var (now, end) in new[] { (0, 0), (1 << 3, 0), (1 << 3, 1 << 3) })
        {
            var msg = new Proto_SC_MissionEx { KUid = PlayerDataHolder.SelectPlayerUid };
            msg.Progress.Add(new[] { 0, now });     // event 35: second word, bit 3
            msg.Completeds.Add(new[] { 0, end });
            msg.Resetarray.Add(new[] { 0, 0 });
            Receive(LSSPROTO.LSSPROTO_MISSIONEX_FUNC, msg);
            states.Add(MissionDataHolder.GetMissionDataFromUid(PlayerDataHolder.SelectPlayerUid)[9101].taskstatus);
        }
        Assert.Equal(new[] { MissionStatus.NotStart, MissionStatus.Started, MissionStatus.Ended }, states);

        var panel = UIManager.GetUIPanel<taskPanel>();     // the task screen's finished page lists it, its condition met
        panel.Open();
        RunUntil(() => panel.eUIState == EUIState.Open);
        panel.m_Tog_Tab_2.IsOn = true;
        Assert.Equal("说明", panel.m_Txt_Message.text);
        Assert.Equal("任务:<color=#8E460F>接到</color>", panel.m_Tran_TaskConditionRoot.GetChild(0).GetComponent<TMPro.TextMeshProUGUI>().text);
        panel.Close();
    }

    // job: climb the tower and view its awards — a floor's info sets the floor and award kind, the awards won are
    // shown, and the award view lists each floor of the table
    [Fact]
    public void TheTowerTakesTheFloorShowsTheAwardsWonAndListsEachFloorsAwards()
    {
        InitManagers();
        var manager = Manager<BountyOfferedManager>.Instance;
        Receive(LSSPROTO.LSSPROTO_MONSTERTOWER_FUNC, new Proto_SC_MonsterTower { Type = "副本信息", Layer = 4, RewardType = 2 });
        Assert.Equal((4, 2), (manager.TowerNowFloor, manager.TowerMoneyType));

        var awards = new Proto_SC_MonsterTower { Type = "奖励展示" };
        awards.Items.Add(new Proto_AwardData { Tp = 3, Id = 1, Count = 25000 });
        Receive(LSSPROTO.LSSPROTO_MONSTERTOWER_FUNC, awards);
        var shown = UIManager.GetUIPanel<ShowAwardsPanel>();
        RunUntil(() => shown.eUIState == EUIState.Open);
        var item = shown.m_URollv_AwardsList.content.GetChild(0);
        Assert.Equal("2万", item.Find("m_Txt_Num").GetComponent<TMPro.TextMeshProUGUI>().text);
        shown.Close();

        var view = UIManager.GetUIPanel<TowerEctypeViewAwardsPanel>();
        view.Open();
        RunUntil(() => view.eUIState == EUIState.Open);
        var row = view.m_URollv_List.content.GetChild(0);
        Assert.Equal("第一层奖励", row.Find("m_Txt_Title").GetComponent<TMPro.TextMeshProUGUI>().text);
        string award = "m_Rollv_AwardPage/Viewport/Content/Com_AwardList/m_Com_PetAndItem0/m_Com_Money1/m_Txt_Money";
        RunUntil(() => row.Find(award) != null);
        Assert.Equal("10", row.Find(award).GetComponent<TMPro.TextMeshProUGUI>().text);    // the crystal tower's floor 1 award
        view.Close();
        manager.TowerNowFloor = manager.TowerMoneyType = 0;
    }

    // job: climb the tower — the server's screen info opens it on its first floor with the boss and the tries left;
    // entering takes a team led by oneself, then asks the server to start the floor
    [Fact]
    public void TheTowerOpensOnItsFloorAndOnlyATeamLeaderStartsIt()
    {
        InitManagers();
        string uid = PlayerDataHolder.SelectPlayerUid;
        Receive(LSSPROTO.LSSPROTO_MONSTERTOWER_FUNC, new Proto_SC_MonsterTower { Type = "界面信息", Cycle = 1, Layer = 1, Times = 3 });
        var panel = UIManager.GetUIPanel<TowerEctypePanel>();
        RunUntil(() => panel.eUIState == EUIState.Open);
        Assert.Equal(("第一层", "赤焰龙", "今日剩余挑战：3次"), (panel.m_Txt_DungeonName.text, panel.m_Txt_BossName.text, panel.m_Txt_EnterNum.text));
        var savedLeader = PlayerDataHolder.teamData[0];
        int before = Sent<Proto_CS_MonsterTower>(LSSPROTO.LSSPROTO_MONSTERTOWER_FUNC).Count;
        try
        {
            PlayerDataHolder.teamData[0] = null;
            panel.m_Btn_Enter.onClick.Invoke();                 // no team: refused
            PlayerDataHolder.teamData[0] = new Proto_TeamInfo { UseFlag = 1, Player = new Proto_PlayerInfo { Uid = uid } };
            panel.m_Btn_Enter.onClick.Invoke();
        }
        finally
        {
            PlayerDataHolder.teamData[0] = savedLeader;
            panel.Close();
        }
        var sent = Sent<Proto_CS_MonsterTower>(LSSPROTO.LSSPROTO_MONSTERTOWER_FUNC);
        Assert.Equal(before + 1, sent.Count);
        Assert.Equal(("开启挑战", 1, uid), (sent[before].Type, sent[before].Layer, sent[before].KUid));
    }

    // job: climb the tower — the race buff button opens the strategy over the screen; its background closes it
    [Fact]
    public void TheTowersRaceStrategyClosesOnItsBackground()
    {
        InitManagers();
        Manager<PetManager>.Instance.Init();
        Receive(LSSPROTO.LSSPROTO_MONSTERTOWER_FUNC, new Proto_SC_MonsterTower { Type = "界面信息", Cycle = 1, Layer = 1, Times = 3 });
        var panel = UIManager.GetUIPanel<TowerEctypePanel>();
        RunUntil(() => panel.eUIState == EUIState.Open);
        panel.m_Btn_RaceBuff.onClick.Invoke();
        Assert.True(panel.m_Obj_Strategy.activeSelf);
        panel.m_Btn_StrategyBg.onClick.Invoke();
        Assert.False(panel.m_Obj_Strategy.activeSelf);
        panel.Close();
    }

    // job: the flurry PK rank in the sidebar — before the match a countdown to its start, then the teams' ranks and one's own
    [Fact]
    public void TheFlurryPkRankCountsDownToTheMatchThenListsTheTeams()
    {
        InitManagers();
        GameObject go = UIPlaceholder.Create(typeof(Com_FlurryPKRank), null);
        var rank = new Com_FlurryPKRank();
        rank.InitGeneralObjects(go);
        var savedLeader = PlayerDataHolder.teamData[0];
        PlayerDataHolder.teamData[0] = new Proto_TeamInfo { UseFlag = 1, Player = new Proto_PlayerInfo { Uid = "act-leader" } };
        try
        {
            Receive(LSSPROTO.LSSPROTO_FLURRYPK_RANK, new Proto_SC_FlurryPkRank { MatchEndtime = TimeManager.GetServerTime() + 125 });
            Assert.Matches("距离开始 02:0[45]", rank.m_Txt_BeginTime.text); // a second may pass between the answer and the text
            Assert.False(rank.m_GRoll_RankList.gameObject.activeSelf);

            var ranks = new Proto_SC_FlurryPkRank();
            ranks.RankTeamList.Add(new ProtoFlurryPkRankTeamInfo { RankIndex = 1, LeaderName = "甲", RankSocre = 90, LeaderUid = "other" });
            ranks.RankTeamList.Add(new ProtoFlurryPkRankTeamInfo { RankIndex = 2, LeaderName = "乙", RankSocre = 70, LeaderUid = "act-leader" });
            Receive(LSSPROTO.LSSPROTO_FLURRYPK_RANK, ranks);
            Assert.True(rank.m_GRoll_RankList.gameObject.activeSelf);
            Assert.False(rank.m_Txt_BeginTime.gameObject.activeSelf);
            var second = rank.m_GRoll_RankList.transform.Find("Cell1");
            Assert.Equal("乙", second.Find("m_Txt_Name").GetComponent<TMPro.TextMeshProUGUI>().text);
            Assert.Equal("70", rank.m_Com_RankSelf.m_Txt_Score.text);
        }
        finally
        {
            PlayerDataHolder.teamData[0] = savedLeader;
            rank.ClearGeneralObjects();
            UnityEngine.Object.Destroy(go);
        }
    }

    // job: on-hook — starting opens the window with the experience rate the buffs add up to, its button shows the
    // efficiency and its awards (a switch to a role without buffs: none listed, 100%), and stopping closes it
    [Fact]
    public void OnHookOpensWithTheBuffedRateShowsTheEfficiencyAndClosesOnStop()
    {
        InitManagers();
        string uid = PlayerDataHolder.MainPlayerUid;
        var multiBefore = Manager<TeamManager>.Instance.MultiInfo;
        var multi = new Proto_SC_Multi();  // the roles this account controls: a second one without buffs
        multi.Players.Add(new Proto_PlayerInfo { Uid = uid, Online = 1, CreateTime = 1 });
        multi.Players.Add(new Proto_PlayerInfo { Uid = "act-alt", Online = 1, CreateTime = 2 });
        Manager<TeamManager>.Instance.MultiInfo = multi;
        var buffs = new Proto_SC_PlayerBuff { Type = "玩家BUFF数据", KUid = uid };
        buffs.Info.Add(new Proto_BuffInfo { Id = 4, Value = 20 });
        buffs.Info.Add(new Proto_BuffInfo { Id = 16, Value = 15, Time = -1 });
        buffs.Info.Add(new Proto_BuffInfo { Id = 3, Value = 50 });    // not an on-hook buff
        Receive(LSSPROTO.LSSPROTO_PLAYERBUFF_FUNC, buffs);
        Receive(LSSPROTO.LSSPROTO_AUTOBATTLE_FUNC, new Proto_SC_AutoBattle { Type = "开始挂机", KUid = uid });

        var window = UIManager.GetUIPanel<OnHookWindowPanel>();
        RunUntil(() => window.eUIState == EUIState.Open);
        Assert.Equal("经验倍数<color=#97EDB1>135%</color>", window.m_Txt_Efficiency.text);
        window.m_Btn_Efficiency.onClick.Invoke();
        var efficiency = UIManager.GetUIPanel<OnHookEfficiencyPanel>();
        RunUntil(() => efficiency.eUIState == EUIState.Open);
        Assert.Equal("当前经验倍数：<color=#97EDB1>135%</color>", efficiency.m_Txt_AllEfficiency.text);
        efficiency.m_Com_Mulit.m_Com_PlayerMulit2.Button.onClick.Invoke();
        Assert.Equal("当前经验倍数：<color=#97EDB1>100%</color>", efficiency.m_Txt_AllEfficiency.text);
        Assert.False(efficiency.m_GRoll_ItemScrollView.transform.Find("Cell0").gameObject.activeSelf);
        efficiency.Close();
        window.m_Btn_Detail.onClick.Invoke();  // the awards show the rate too: the role without buffs 100%
        var award = UIManager.GetUIPanel<OnHookAwardPanel>();
        RunUntil(() => award.eUIState == EUIState.Open);
        award.m_Com_Mulit.m_Com_PlayerMulit1.Button.onClick.Invoke();
        Receive(LSSPROTO.LSSPROTO_AUTOBATTLE_FUNC, new Proto_SC_AutoBattle { Type = "奖励查看", KUid = uid });
        Assert.Equal("当前经验倍数：<color=#97EDB1>135%</color>", award.m_Txt_State.text);
        award.m_Com_Mulit.m_Com_PlayerMulit2.Button.onClick.Invoke();
        Assert.Equal("当前经验倍数：<color=#97EDB1>100%</color>", award.m_Txt_State.text);
        award.Close();
        Manager<TeamManager>.Instance.MultiInfo = multiBefore;

        Receive(LSSPROTO.LSSPROTO_AUTOBATTLE_FUNC, new Proto_SC_AutoBattle { Type = "停止挂机", KUid = uid });
        Assert.Equal(EUIState.Destroy, window.eUIState);
    }

    // job: on-hook — a buff that ends, missing from the server's next buff list, no longer adds to the shown rate
    [Fact]
    public void OnHookRateDropsABuffTheServersNextListNoLongerHas()
    {
        InitManagers();
        string uid = PlayerDataHolder.MainPlayerUid;
        var buffs = new Proto_SC_PlayerBuff { Type = "玩家BUFF数据", KUid = uid };
        buffs.Info.Add(new Proto_BuffInfo { Id = 4, Value = 20 });
        Receive(LSSPROTO.LSSPROTO_PLAYERBUFF_FUNC, buffs);
        Receive(LSSPROTO.LSSPROTO_AUTOBATTLE_FUNC, new Proto_SC_AutoBattle { Type = "开始挂机", KUid = uid });
        var window = UIManager.GetUIPanel<OnHookWindowPanel>();
        RunUntil(() => window.eUIState == EUIState.Open);
        Assert.Equal("经验倍数<color=#97EDB1>120%</color>", window.m_Txt_Efficiency.text);

        Receive(LSSPROTO.LSSPROTO_PLAYERBUFF_FUNC, new Proto_SC_PlayerBuff { Type = "玩家BUFF数据", KUid = uid });
        Assert.Equal("经验倍数<color=#97EDB1>100%</color>", window.m_Txt_Efficiency.text);
        Receive(LSSPROTO.LSSPROTO_AUTOBATTLE_FUNC, new Proto_SC_AutoBattle { Type = "停止挂机", KUid = uid });
    }

    // job: the stronger guide — the first category is chosen, its entries listed, an entry unfolds its ways under itself
    [Fact]
    public void TheStrongerGuideListsACategorysEntriesAndUnfoldsAnEntrysWaysUnderIt()
    {
        InitManagers();
        var panel = UIManager.GetUIPanel<StrongerPanel>();
        panel.Open();
        RunUntil(() => panel.eUIState == EUIState.Open);
        Func<string[]> shown = () =>
        {
            var names = new List<string>();
            foreach (Transform row in panel.m_URollv_Right.content)
                if (row.gameObject.activeSelf) names.Add(row.Find("m_Txt_Name").GetComponent<TMPro.TextMeshProUGUI>().text);
            return names.ToArray();
        };
        Assert.Equal(new[] { "等级" }, shown());
        panel.m_URollv_Right.content.GetChild(0).Find("m_Btn_Expand").GetComponent<CustomButton>().onClick.Invoke();
        Assert.Equal(new[] { "等级", "升级" }, shown());
        panel.Close();
    }

    // job: the strategy guide — the first category opens unfolded; its first entry, scrolled to, is chosen and its text shown
    [Fact]
    public void TheStrategyGuideUnfoldsTheFirstCategoryAndShowsItsFirstEntry()
    {
        InitManagers();
        var panel = UIManager.GetUIPanel<StrategyPanel>();
        panel.Open();
        RunUntil(() => panel.eUIState == EUIState.Open);
        RunUntil(() => panel.m_URollv_LeftPageList.content.childCount > 0);     // the category, in view
        panel.m_URollv_LeftPageList.verticalNormalizedPosition = 0;    // down to the entry under it
        RunUntil(() => panel.m_Txt_Describe.text == "入门说明");
        Assert.Equal("入门", panel.m_Txt_DescribeTitle.text);
        panel.Close();
    }

    // job: the activity shop — the server's 兑换商品 answer keeps each good's bought count for the role
    [Fact]
    public void TheActivityShopKeepsTheBoughtCountsTheServerSends()
    {
        InitManagers();
        Manager<ActivityManager>.Instance.activeListInfo = null;
        var shop = new Proto_SC_Activity { Type = "兑换商品", KUid = "act-role", ActivityId = 7 };
        shop.Shop[3] = 2;
        Receive(LSSPROTO.LSSPROTO_ACTIVITY_FUNC, shop);
        Assert.Equal(2, Manager<ActivityManager>.Instance.GetPVPSkyShopBuyByUid("act-role")[3]);
        Assert.Equal(2, Manager<ActivityManager>.Instance.GetCiviShopBuyByUid("act-role")[3]);
    }

    // job: the share ranking — the server's list opens it with each row's score, one's own place and the time left;
    // a ranking already ended says so
    [Fact]
    public void TheShareRankingListsTheRowsOnesPlaceAndTheTimeLeft()
    {
        InitManagers();
        var info = new Proto_SC_Activity { Type = "分享排行榜", KUid = "act-role", MyRank = -1, RankList = new Proto_ActivityRankList() };
        info.RankList.List.Add(new Proto_RankInfo { Id = 1, Name = "甲", Score = 300 });
        info.RankList.List.Add(new Proto_RankInfo { Id = 2, Name = "乙", Score = 120 });
        info.Endtime = TimeManager.GetServerTime() + 86400 + 2 * 3600 + 3 * 60 + 30;
        Receive(LSSPROTO.LSSPROTO_ACTIVITY_FUNC, info);
        var panel = UIManager.GetUIPanel<ShareScoreRankPanel>();
        RunUntil(() => panel.eUIState == EUIState.Open);
        Assert.Equal("倒计时：<color=#F6DC64>1天2小时3分</color>", panel.m_Txt_LeftTime.text);
        var second = panel.m_GRoll_RankList.transform.Find("Cell1");
        Assert.Equal("120", second.Find("m_Txt_Num").GetComponent<TMPro.TextMeshProUGUI>().text);
        Assert.True(panel.m_Com_LeaderboardSelfNum.m_Obj_WinNone.activeSelf);   // not ranked
        panel.Close();

        info.Endtime = TimeManager.GetServerTime() - 1;
        Receive(LSSPROTO.LSSPROTO_ACTIVITY_FUNC, info);
        RunUntil(() => panel.eUIState == EUIState.Open);
        Assert.Equal("已结束", panel.m_Txt_LeftTime.text);
        panel.Close();
    }

    // job: share — the share page shows the invites, its share button opens the QR code to save, its rank button asks for the ranking
    [Fact]
    public void TheSharePageShowsInvitesOpensTheQrCodeAndAsksForTheRanking()
    {
        InitManagers();
        var list = new Proto_SC_Activity { Type = "活动列表", KUid = "act-role" };
        list.Titles.Add(new Proto_ActivityTitleData { Id = 6, Name = "分享" });
        Manager<ActivityManager>.Instance.activeListInfo = null;
        Receive(LSSPROTO.LSSPROTO_ACTIVITY_FUNC, list);
        var panel = UIManager.GetUIPanel<ActivityPanel>();
        panel.Open(list);
        RunUntil(() => panel.eUIState == EUIState.Open);
        var share = new Proto_SC_Activity { Type = "分享活动", KUid = "act-role", ActivityId = 6 };
        share.ShareInfo = new Proto_ActivityShareInfo { ScoreShare = 3, MoneyShare = 2, ScoreShareCheck = 4 };
        Receive(LSSPROTO.LSSPROTO_ACTIVITY_FUNC, share);
        Assert.True(panel.m_Com_Share.collector.gameObject.activeSelf);
        Assert.StartsWith("总共邀请好友：<color=#DDDF06>5个</color>", panel.m_Com_Share.m_Txt_InviteDetail.text);

        panel.m_Com_Share.m_Btn_Share.onClick.Invoke();
        var save = UIManager.GetUIPanel<ShareSavePanel>();
        RunUntil(() => save.eUIState == EUIState.Open);
        Assert.NotNull(save.m_RImg_Icon.texture);
        save.Close();
        int before = Sent<Proto_CS_Activity>(LSSPROTO.LSSPROTO_ACTIVITY_FUNC).Count;
        panel.m_Com_Share.m_Btn_Rank.onClick.Invoke();
        var sent = Sent<Proto_CS_Activity>(LSSPROTO.LSSPROTO_ACTIVITY_FUNC);
        Assert.Equal(("分享排行榜", 6), (sent[before].Type, sent[before].ActivityId));
        panel.Close();
    }

    // job: the level race ranking — the server's info opens it unranked with its countdown, which ends on time
    [Fact]
    public void TheLevelRaceRankingCountsDownAndEndsOnTime()
    {
        InitManagers();
        var info = new Proto_SC_Activity { Type = "开服冲级活动信息", KUid = "act-role", MyRank = 0, RankList = new Proto_ActivityRankList() };
        info.RankList.List.Add(new Proto_RankInfo { Id = 1, Name = "甲", Score = 60 });
        info.Endtime = TimeManager.GetServerTime() + 3;
        Receive(LSSPROTO.LSSPROTO_ACTIVITY_FUNC, info);
        var panel = UIManager.GetUIPanel<UpgradeActivityPanel>();
        RunUntil(() => panel.eUIState == EUIState.Open);
        Assert.Equal("活动倒计时：<color=#F6DC64>00天00时00分</color>", panel.m_Txt_EndTime.text);
        Assert.Equal("未上榜", panel.m_Txt_OnerOneText.text);
        Timer.Update(1f, 1f, 1);    // the seconds as HotfixEntry's update hands them to the timers
        Timer.Update(1f, 1f, 2);
        Assert.NotEqual("活动倒计时：<color=#F6DC64>已结束</color>", panel.m_Txt_EndTime.text);
        Timer.Update(1f, 1f, 3);
        Assert.Equal("活动倒计时：<color=#F6DC64>已结束</color>", panel.m_Txt_EndTime.text);
        panel.Close();
    }

    // job: the festival screens — the collect-card info opens its screen on the activity page with the time left; exchange asks the server
    [Fact]
    public void TheCollectCardInfoOpensTheFestivalScreenAndItsExchangeAsksTheServer()
    {
        InitManagers();
        var list = new Proto_SC_Activity { Type = "活动列表", KUid = "act-role" };
        list.Titles.Add(new Proto_ActivityTitleData { Id = 23, Name = "集字" });
        Manager<ActivityManager>.Instance.activeListInfo = null;
        Receive(LSSPROTO.LSSPROTO_ACTIVITY_FUNC, list);
        var panel = UIManager.GetUIPanel<ActivityPanel>();
        panel.Open(list);
        RunUntil(() => panel.eUIState == EUIState.Open);
        var info = new Proto_SC_Activity { Type = "集字纳福信息23", KUid = "act-role", ActivityId = 23, Endtime = TimeManager.GetServerTime() + 86400 + 3600 + 90 };
        Receive(LSSPROTO.LSSPROTO_ACTIVITY_FUNC, info);
        var festival = UIManager.FindChildPanelByType<NationalDayChildPanel>();
        RunUntil(() => festival != null && festival.eUIState == EUIState.Open);
        Assert.Equal("活动倒计时：<color=#FFD73E>01天01时01分</color>", festival.m_Txt_Time.text);
        int before = Sent<Proto_CS_Activity>(LSSPROTO.LSSPROTO_ACTIVITY_FUNC).Count;
        festival.m_Btn_Exchange.onClick.Invoke();
        var sent = Sent<Proto_CS_Activity>(LSSPROTO.LSSPROTO_ACTIVITY_FUNC);
        Assert.Equal(("领取集字纳福奖励", 23), (sent[before].Type, sent[before].ActivityId));
        festival.m_Btn_ShowAward.onClick.Invoke();      // the award pool: its one award, all the weight
        Assert.Equal("100.00%", festival.m_Rollv_AwardScrollView.content.GetChild(0).Find("m_Txt_Name").GetComponent<TMPro.TMP_Text>().text);
        panel.Close();
    }

    // job: the customer-service links — with the addresses known the links slide in; a link opens its address and closes the screen
    [Fact]
    public void TheServiceLinksShowTheKnownAddressesAndALinkClosesTheScreen()
    {
        InitManagers();
        var login = Manager<LoginManager>.Instance;
        var saved = login.QQUrlDic;
        login.QQUrlDic = new Dictionary<string, string> { { "qq_group", "http://127.0.0.1/g" }, { "qq_support", "" }, { "qq_guide", "" } };
        var panel = UIManager.GetUIPanel<QQUrlPanel>();
        try
        {
            panel.Open();
            RunUntil(() => panel.eUIState == EUIState.Open);
            Assert.True(panel.m_Tran_QQUrl.gameObject.activeSelf);
            panel.m_Btn_Group.onClick.Invoke();
            Assert.Equal(EUIState.Destroy, panel.eUIState);
        }
        finally
        {
            login.QQUrlDic = saved;
        }
    }

    // job: redeem a code — an empty code is refused, a gift code and a CD key go by their own types
    [Fact]
    public void ACodeIsRedeemedByItsKindAndAnEmptyCodeIsRefused()
    {
        InitManagers();
        var cdkey = UIManager.GetChildPanel<Com_Cdkey>();
        cdkey.Open(null, UIManager.RootCanvas.transform, "act-role");
        RunUntil(() => cdkey.eUIState == EUIState.Open);
        int before = Sent<Proto_CS_Activity>(LSSPROTO.LSSPROTO_ACTIVITY_FUNC).Count;
        foreach (var code in new[] { "", "N_8KQ2", "ABCD-1234" })
        {
            cdkey.m_ITxt_Input.text = code;
            cdkey.m_Btn_Submit.onClick.Invoke();
        }
        var sent = Sent<Proto_CS_Activity>(LSSPROTO.LSSPROTO_ACTIVITY_FUNC);
        Assert.Equal(before + 2, sent.Count);
        Assert.Equal(("giftCode", "N_8KQ2", 4), (sent[before].Type, sent[before].Code, sent[before].ActivityId));
        Assert.Equal(("CDKey兑换", "ABCD-1234", "act-role"), (sent[before + 1].Type, sent[before + 1].Code, sent[before + 1].KUid));
        cdkey.Close();
    }
    private static IEnumerator Countdown(int[] left)
    {
        while (left[0] > 0)
        {
            yield return null;
            left[0]--;
        }
    }

    [Fact]
    public void CountDowns_EndOnTime_AndAKeyRunsOnlyOne()
    {
        var a = new[] { 3 };
        var b = new[] { 3 };
        var c = new[] { 3 };
        CountDownManager.instance.StartCoroutineDic(Countdown(a), "actTestA");
        CountDownManager.instance.StartCoroutineDic(Countdown(b), "actTestB");
        for (int i = 0; i < 2; i++) EngineLoop.RunFrame();
        CountDownManager.instance.StopCoroutineDic("actTestB");
        CountDownManager.instance.StartCoroutineDic(Countdown(c), "actTestA"); // same key: replaces a
        int aLeft = a[0], bLeft = b[0];
        for (int i = 0; i < 6; i++) EngineLoop.RunFrame();
        Assert.Equal(aLeft, a[0]);
        Assert.Equal(bLeft, b[0]);
        Assert.True(aLeft > 0);
        Assert.Equal(0, c[0]);
    }

    [Fact]
    public void MissionEndCondition_FollowsTheRegisteredVariable()
    {
        int level = 5;
        MissionCondition.RegisterVariable("actTestLevel", () => level);
        var mission = new MissionCondition();
        Assert.False(mission.EvaluateEndCondition()); // no end condition: never met
        mission.SetEndCondition("actTestLevel >= 10");
        Assert.True(mission.HasEndCondition);
        Assert.False(mission.EvaluateEndCondition());
        level = 10;
        Assert.True(mission.EvaluateEndCondition());
    }

    [Fact]
    public void MissionStartConditions_EachByIndex_WithFunctionsAndBadInput()
    {
        int gold = 50;
        MissionCondition.RegisterVariable("actTestGold", () => gold);
        MissionCondition.RegisterFunction("actTestHas", new Func<int, bool>(id => id == 7));
        var mission = new MissionCondition();
        mission.AddStartCondition("actTestGold > 100");
        mission.AddStartCondition("actTestHas(7)");
        mission.AddStartCondition("actTestGold >");   // does not compile: left out
        mission.AddStartCondition("");
        Assert.True(mission.HasStartCondition);
        Assert.False(mission.EvaluateStartCondition(0));
        Assert.True(mission.EvaluateStartCondition(1));
        Assert.False(mission.EvaluateStartCondition(2)); // only two conditions were kept
        Assert.False(mission.EvaluateStartCondition(-1));
        gold = 200;
        Assert.True(mission.EvaluateStartCondition(0));
        mission.ClearConditions();
        Assert.False(mission.HasStartCondition);
    }
}
