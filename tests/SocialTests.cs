using System;
using System.Collections.Generic;
using System.Reflection;
using Elravex.Client;
using Google.Protobuf;
using Proto;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The social area (chat, broadcasts, family, team), through the hotfix copy the tests reference.
[Collection("Game")]
public class SocialTests
{
    /// <summary>A server message handed to the handler registered for it, as NetManager does with what the client reads.</summary>
    internal static void Receive(LSSPROTO id, IMessage msg)
    {
        typeof(NetManager).GetMethod("receiveMsg", BindingFlags.Instance | BindingFlags.NonPublic)
            .Invoke(Manager<NetManager>.Instance, new object[] { (short)id, msg.ToByteArray() });
    }

    /// <summary>The messages of one id that NetManager queued for the server since the last call (taken off the queue).</summary>
    internal static List<T> Sent<T>(LSSPROTO id) where T : IMessage<T>, new()
    {
        var queue = (List<byte[]>)typeof(NetworkClient).GetField("m_SendQueue", BindingFlags.Instance | BindingFlags.NonPublic)
            .GetValue(NetworkManager.Client);
        var got = new List<T>();
        lock (queue)
        {
            queue.RemoveAll(frame =>
            {
                bool mine = false;
                new FrameReader().Feed(frame, frame.Length, (i, body) =>
                {
                    if (mine = i == (short)id) got.Add(new MessageParser<T>(() => new T()).ParseFrom(body));
                });
                return mine;
            });
        }
        return got;
    }

    internal static void RunUntil(Func<bool> done, int maxFrames = 10)
    {
        for (int i = 0; i < maxFrames && !done(); i++)
        {
            EngineLoop.RunFrame();
        }
        Assert.True(done());
    }

    /// <summary>Runs the body with the object the hotfix runs its coroutines on (CommonUtils' delays; disabled: no second hotfix copy).</summary>
    private static void WithLauncher(Action body)
    {
        Launcher before = GameManager.Launcher;
        GameManager.Launcher = before ?? new GameObject("Launcher").AddComponent<Launcher>();
        GameManager.Launcher.enabled = before != null && before.enabled;
        try
        {
            body();
        }
        finally
        {
            if (before == null) UnityEngine.Object.DestroyImmediate(GameManager.Launcher.gameObject);
            GameManager.Launcher = before;
        }
    }

    /// <summary>The role this client plays, as the login sets it.</summary>
    internal static void LoggedIn()
    {
        if (string.IsNullOrEmpty(PlayerDataHolder.MainPlayerUid)) PlayerDataHolder.MainPlayerUid = "social-me";
        ExternalAbManager.Init();    // as HotfixEntry does: the pictures' info the figures read
        Manager<NetManager>.Instance.Init();
        Manager<HotfixUpdateManager>.Instance.Init();
        // of the managers that GameManagerHotfix brings up on entering the game, those the social screens use
        Manager<RoleManager>.Instance.Init();
        Manager<RedDotManager>.Instance.Init();
        Manager<MiniMapManager>.Instance.Init();
        Manager<BattleManager>.Instance.Init();
        Manager<FilterManager>.Instance.Init();
        Manager<ChatManager>.Instance.Init();
        Manager<FamilyManager>.Instance.Init();
        Manager<NotifyManager>.Instance.Init();
        UIManager.Init();
    }

    private static Com_ChatMini OpenMiniChat()
    {
        LoggedIn();
        var panel = UIManager.GetUIPanel<ChatPanel>();
        if (panel.eUIState != EUIState.Open) panel.Open();
        var mini = UIManager.GetChildPanel<Com_ChatMini>();
        RunUntil(() => panel.eUIState == EUIState.Open && mini.m_Btn_Send != null);
        Sent<Proto_SC_TalkEx>(LSSPROTO.LSSPROTO_TALKEX_FUNC);
        return mini;
    }

    // job: send chat — the text typed in the mini chat goes to the server on the chosen channel, a word of the shipped
    // sensitive-word files masked; an empty one is refused
    [Fact]
    public void TheMiniChatSendsTheTypedTextOnItsChannelAndRefusesAnEmptyOne()
    {
        var mini = OpenMiniChat();
        var shown = new List<string>();
        var handle = Manager<ChatManager>.Instance.OnEvent.Add((type, obj) =>
        {
            if (type == CHAT_TYPE_EVENT.NEWMESSAGE) shown.Add(((ChatMessageInfo)obj).talk.Msg);
        });
        try
        {

        mini.m_Tog_Family.isOn = true;
        mini.m_ITxt_Message.text = "大家好坏蛋";
        mini.m_Btn_Send.onClick.Invoke();
        var sent = Sent<Proto_SC_TalkEx>(LSSPROTO.LSSPROTO_TALKEX_FUNC);
        Assert.Single(sent);
        Assert.Equal(PROTO_CHANNEL_TYPE.PROTO_CHANNEL_TYPE_FAMILY, sent[0].Channel);
        Assert.Contains("大家好**", sent[0].Msg);
        Assert.Equal("", mini.m_ITxt_Message.text);

        mini.m_ITxt_Message.text = "   ";
        mini.m_Btn_Send.onClick.Invoke();
        Assert.Empty(Sent<Proto_SC_TalkEx>(LSSPROTO.LSSPROTO_TALKEX_FUNC));
        Assert.Contains(shown, m => m.Replace("\u200B", "") == "发送内容不能为空");
        }
        finally
        {
            handle.Destroy();
            UIManager.GetUIPanel<ChatPanel>().Close();
        }
    }

    private static Proto_SC_TalkEx Talk(PROTO_CHANNEL_TYPE channel, string msg)
    {
        return new Proto_SC_TalkEx
        {
            Channel = channel, Msg = msg, Id = "p2", KUid = "p2", Objindex = 7,
            Player = new Proto_PlayerInfo { Uid = "p2", Name = "小明" },
        };
    }

    // jobs: receive chat and set channels — a message from the server shows in the mini chat unless its channel is set off
    [Fact]
    public void AServerMessageShowsInTheMiniChatUnlessItsChannelIsSetOff()
    {
        var mini = OpenMiniChat();
        var added = new List<string>();
        var handle = Manager<ChatManager>.Instance.OnEvent.Add((type, obj) =>
        {
            if (type == CHAT_TYPE_EVENT.MESSAGE_MIN_ADD) added.Add(((ChatMessageInfo)obj).talk.Msg.Replace("\u200B", ""));
        });
        int saved = PlayerDataHolder.Config.Channel;
        try
        {
            PlayerDataHolder.Config.Channel = (int)MiniChannel.All;
            Receive(LSSPROTO.LSSPROTO_TALKEX_FUNC, Talk(PROTO_CHANNEL_TYPE.PROTO_CHANNEL_TYPE_WORLD, "来组队"));
            Assert.Equal(new[] { "来组队" }, added);

            // the channel setup: only the family channel ticked
            mini.m_Com_ChannelSetup.m_Tog_Menu3.isOn = true;
            Assert.Equal((int)MiniChannel.family, PlayerDataHolder.Config.Channel);
            Receive(LSSPROTO.LSSPROTO_TALKEX_FUNC, Talk(PROTO_CHANNEL_TYPE.PROTO_CHANNEL_TYPE_WORLD, "世界"));
            Receive(LSSPROTO.LSSPROTO_TALKEX_FUNC, Talk(PROTO_CHANNEL_TYPE.PROTO_CHANNEL_TYPE_FAMILY, "公会"));
            Assert.Equal(new[] { "来组队", "公会" }, added);
        }
        finally
        {
            handle.Destroy();
            PlayerDataHolder.Config.Channel = saved;
            UIManager.GetUIPanel<ChatPanel>().Close();
        }
    }

    // jobs: open the family screen, apply to join one, create one — with no family the list is asked for; its answer
    // opens the screen on the list, where the chosen family is applied to; the create page sends the name, manifesto and
    // the first badge the list allows
    [Fact]
    public void WithoutAFamilyTheListOpensTheScreenToApplyToOneOrCreateOne()
    {
        LoggedIn();
        PlayerDataHolder.playerData.familyName = "";
        Sent<Proto_CS_Family>(LSSPROTO.LSSPROTO_FAMILY_FUNC);
        Manager<FamilyManager>.Instance.Open();
        var ask = Sent<Proto_CS_Family>(LSSPROTO.LSSPROTO_FAMILY_FUNC);
        Assert.Equal("家族列表", Assert.Single(ask).Type);
        Assert.Equal(1, ask[0].NowPage);

        var list = new Proto_SC_Family { Type = "家族列表", KUid = PlayerDataHolder.MainPlayerUid, FamilyList = new Proto_FamilyList() };
        list.FamilyList.Info.Add(new Proto_FamilyListInfo { Id = "F1", Name = "龙门", Num = "3", Maxnum = 30 });
        list.FamilyList.CanUseImages.Add(new[] { 3, 5 });
        Receive(LSSPROTO.LSSPROTO_FAMILY_FUNC, list);
        var panel = UIManager.GetUIPanel<FamilyMainPanel>();
        try
        {
            var join = UIManager.GetChildPanel<FamilyJoinChildPanel>();
            RunUntil(() => join.eUIState == EUIState.Open);
            Timer.Update(0f, 0f, Time.frameCount + 1);    // HotfixEntry's update: the list's first family is chosen
            join.m_Btn_ApplyJoin.onClick.Invoke();
            var apply = Sent<Proto_CS_Family>(LSSPROTO.LSSPROTO_FAMILY_FUNC);
            Assert.Equal(("申请加入", "F1"), (Assert.Single(apply).Type, apply[0].Id));

            panel.m_Tog_Tab_2.isOn = true;
            var create = UIManager.GetChildPanel<FamilyCreateChildPanel>();
            RunUntil(() => create.eUIState == EUIState.Open);
            create.m_ITxt_FamilyName.text = "青龙";
            create.m_ITxt_Manifesto.text = "一起玩";
            create.m_Btn_Create.onClick.Invoke();
            var sent = Assert.Single(Sent<Proto_CS_Family>(LSSPROTO.LSSPROTO_FAMILY_FUNC));
            Assert.Equal(("创建家族", 3, "青龙", "一起玩"), (sent.Type, sent.CreateFamilyInfo.Badge, sent.CreateFamilyInfo.Name, sent.CreateFamilyInfo.Memo));
        }
        finally
        {
            panel.Close();
        }
    }

    internal static Proto_SC_Family Family(string type)
    {
        return new Proto_SC_Family
        {
            Type = type, KUid = PlayerDataHolder.MainPlayerUid,
            SelfInfo = new Proto_FamilySelfInfo { FamilyName = "青龙", Level = 1, Identity = 4 },
            BuildingInfo = new Proto_FamilyBuildingInfo { HallLevel = 1, BankLevel = 1, CommunityLevel = 1, TrainLevel = 1, InstituteLevel = 1 },
        };
    }

    // jobs: the family hall and upgrading — the family's info opens the screen on its hall (with the day's upkeep of its
    // buildings' levels); the hall's building info opens the upgrade screen, which asks to upgrade the chosen building
    [Fact]
    public void TheFamilyInfoShowsTheHallAndTheBuildingInfoUpgradesABuilding()
    {
        LoggedIn();
        PlayerDataHolder.playerData.familyName = "青龙";
        var panel = UIManager.GetUIPanel<FamilyMainPanel>();
        var upgrade = UIManager.GetUIPanel<FamilyUpgradePanel>();
        try
        {
            Receive(LSSPROTO.LSSPROTO_FAMILY_FUNC, Family("家族信息"));
            var hall = UIManager.GetChildPanel<FamilyHallChildPanel>();
            RunUntil(() => hall.eUIState == EUIState.Open);
            Assert.Equal(("青龙", "0/天"), (hall.m_Txt_FamilyName.text, hall.m_Txt_MaintenanceMoney.text));

            Receive(LSSPROTO.LSSPROTO_FAMILY_FUNC, Family("大厅信息"));
            RunUntil(() => upgrade.eUIState == EUIState.Open);
            Sent<Proto_CS_Family>(LSSPROTO.LSSPROTO_FAMILY_FUNC);
            upgrade.m_Btn_Upgrade.onClick.Invoke();
            var sent = Sent<Proto_CS_Family>(LSSPROTO.LSSPROTO_FAMILY_FUNC);
            Assert.Equal(("建筑升级", "大厅"), (Assert.Single(sent).Type, sent[0].Id));
        }
        finally
        {
            upgrade.Close();
            panel.Close();
            PlayerDataHolder.playerData.familyName = "";
        }
    }

    // job: the family hall's manifesto — the president's edited manifesto is sent; an emptied one is not, and the
    // field gets the manifesto back
    [Fact]
    public void ThePresidentEditsTheManifestoButCannotEmptyIt()
    {
        LoggedIn();
        PlayerDataHolder.playerData.familyName = "青龙";
        PlayerDataHolder.playerData.familyJob = 4;
        var info = Family("家族信息");
        info.SelfInfo.Memo = "欢迎";
        var panel = UIManager.GetUIPanel<FamilyMainPanel>();
        try
        {
            Receive(LSSPROTO.LSSPROTO_FAMILY_FUNC, info);
            var hall = UIManager.GetChildPanel<FamilyHallChildPanel>();
            RunUntil(() => hall.eUIState == EUIState.Open);
            Sent<Proto_CS_Family>(LSSPROTO.LSSPROTO_FAMILY_FUNC);
            hall.m_ITxt_Manifesto.text = "一起玩";
            hall.m_ITxt_Manifesto.onEndEdit.Invoke("一起玩");
            var sent = Sent<Proto_CS_Family>(LSSPROTO.LSSPROTO_FAMILY_FUNC);
            Assert.Equal(("修改工会介绍", "一起玩"), (Assert.Single(sent).Type, sent[0].Memo));

            hall.m_ITxt_Manifesto.text = "";
            hall.m_ITxt_Manifesto.onEndEdit.Invoke("");
            Assert.Empty(Sent<Proto_CS_Family>(LSSPROTO.LSSPROTO_FAMILY_FUNC));
            Assert.Equal("欢迎", hall.m_ITxt_Manifesto.text);
        }
        finally
        {
            panel.Close();
            PlayerDataHolder.playerData.familyName = "";
            PlayerDataHolder.playerData.familyJob = 0;
        }
    }

    // jobs: family members and approving — the members' list opens the screen on them; the president's apply list
    // shows the member waiting for approval, and passing them is sent
    [Fact]
    public void ThePresidentApprovesAWaitingMemberFromTheApplyList()
    {
        LoggedIn();
        PlayerDataHolder.playerData.familyName = "青龙";
        var members = Family("成员信息");
        members.MemberInfo = new Proto_FamilyMember { Identity = 4, NowNum = "2", TotalNum = 30 };
        members.MemberInfo.Info.Add(new Proto_FamilyMemberInfo { Id = PlayerDataHolder.MainPlayerUid, Name = "Hero", Identity = 4, Online = 1 });
        members.MemberInfo.Info.Add(new Proto_FamilyMemberInfo { Id = "m2", Name = "小红", Identity = 0 });
        var panel = UIManager.GetUIPanel<FamilyMainPanel>();
        try
        {
            Receive(LSSPROTO.LSSPROTO_FAMILY_FUNC, members);
            var list = UIManager.GetChildPanel<FamilyMemberChildPanel>();
            RunUntil(() => list.eUIState == EUIState.Open);
            list.m_Btn_ApplyList.onClick.Invoke();
            var apply = UIManager.GetChildPanel<FamilyApplyChildPanel>();
            RunUntil(() => apply.eUIState == EUIState.Open);
            Sent<Proto_CS_Family>(LSSPROTO.LSSPROTO_FAMILY_FUNC);
            Array.Find(apply.m_GRoll_ScrollView.GetComponentsInChildren<Button>(), b => b.name == "m_Btn_Pass").onClick.Invoke();
            var sent = Sent<Proto_CS_Family>(LSSPROTO.LSSPROTO_FAMILY_FUNC);
            Assert.Equal(("审核成员", "m2"), (Assert.Single(sent).Type, sent[0].Id));
        }
        finally
        {
            panel.Close();
            PlayerDataHolder.playerData.familyName = "";
        }
    }

    // job: family boss — the server's boss info opens the boss screen on the bosses with the hp they have left;
    // challenging the chosen boss is sent while challenges are left
    [Fact]
    public void TheFamilyBossScreenShowsTheBossesHpAndChallengesTheChosenOne()
    {
        LoggedIn();
        var boss = Family("BOSS信息");
        boss.BossInfo = new Proto_FamilyBossInfo { LastChallengeTimes = 1, BossHp = { 500 } };
        var panel = UIManager.GetUIPanel<FamilyBossPanel>();
        try
        {
            Receive(LSSPROTO.LSSPROTO_FAMILY_FUNC, boss);
            RunUntil(() => panel.eUIState == EUIState.Open);
            var hp = Array.FindLast(panel.m_GRoll_ScrollView.GetComponentsInChildren<TMPro.TextMeshProUGUI>(), t => t.name == "m_Txt_HPSlider");
            Assert.Equal("500/1000", hp.text);
            Sent<Proto_CS_Family>(LSSPROTO.LSSPROTO_FAMILY_FUNC);
            panel.m_Btn_Battle.onClick.Invoke();
            var sent = Sent<Proto_CS_Family>(LSSPROTO.LSSPROTO_FAMILY_FUNC);
            Assert.Equal(("挑战BOSS", "1"), (Assert.Single(sent).Type, sent[0].Id));
        }
        finally
        {
            panel.Close();
        }
    }

    // job: family battle sign-up — the server's sign-up opens the battle screen on the zone (no holder: the default
    // start time of the battle config); signing up is sent for that zone
    [Fact]
    public void TheFamilyBattleSignUpShowsTheDefaultStartAndSignsUpForTheZone()
    {
        LoggedIn();
        var panel = UIManager.GetUIPanel<FamilyPVPPanel>();
        try
        {
            Receive(LSSPROTO.LSSPROTO_FAMILY_BATTLE_FUNC, new Proto_SC_FamilyBattle { Type = "比赛报名", Zone = 1 });
            RunUntil(() => panel.eUIState == EUIState.Open);
            Assert.Equal(("无", "20:00"), (panel.m_Txt_FamilyTxt.text, panel.m_Txt_StartTime.text.Split(' ')[1]));
            Sent<Proto_CS_FamilyBattle>(LSSPROTO.LSSPROTO_FAMILY_BATTLE_FUNC);
            panel.m_Btn_Start.onClick.Invoke();
            var sent = Sent<Proto_CS_FamilyBattle>(LSSPROTO.LSSPROTO_FAMILY_BATTLE_FUNC);
            Assert.Equal(("比赛报名", 1), (Assert.Single(sent).Type, sent[0].Zone));
        }
        finally
        {
            panel.Close();
        }
    }

    // job: family battle match — the server's match info opens the match screen on the two families fighting
    [Fact]
    public void TheFamilyBattleMatchShowsBothFamilies()
    {
        LoggedIn();
        var panel = UIManager.GetUIPanel<FamilyShowInfoPanel>();
        var match = new Proto_SC_FamilyBattle { Type = "比赛信息", Zone = 1, BattleTime = { 20, 0 } };
        match.BattleFamily.Add(new Proto_FamilyBattleFamily { FamilyName = "青龙", FamilyNum = "2", FamilyMaxNum = 30 });
        match.BattleFamily.Add(new Proto_FamilyBattleFamily { FamilyName = "白虎", FamilyNum = "3", FamilyMaxNum = 30 });
        try
        {
            Receive(LSSPROTO.LSSPROTO_FAMILY_BATTLE_FUNC, match);
            RunUntil(() => panel.eUIState == EUIState.Open);
            Assert.Equal(("青龙", "白虎", "3/30"), (panel.m_Txt_LeftFamilyName.text, panel.m_Txt_RightFamilyName.text, panel.m_Txt_RightCongregationNum.text));
        }
        finally
        {
            panel.Close();
        }
    }

    // job: team settings — asking sends the request; the server's settings open the setting screen (closed till then)
    // with their names; a name typed is added and closing sends the settings back
    [Fact]
    public void TheTeamSettingsOpenOnTheServersAnswerAndGoBackOnClosing()
    {
        LoggedIn();
        Manager<TeamManager>.Instance.Init();
        Sent<Proto_CS_TeamConfig>(LSSPROTO.LSSPROTO_TEAMCONFIG_FUNC);
        Manager<TeamManager>.Instance.OpenTeamSetting();
        Assert.Equal("请求组队设置", Assert.Single(Sent<Proto_CS_TeamConfig>(LSSPROTO.LSSPROTO_TEAMCONFIG_FUNC)).Type);

        var config = new Proto_SC_TeamConfig { Config = new Proto_TeamConfig { Type = 1, FriendFlag = 1 } };
        config.Config.NameList.Add("阿强");
        Receive(LSSPROTO.LSSPROTO_TEAMCONFIG_FUNC, config);
        var panel = UIManager.GetUIPanel<TeamSettingPanel>();
        RunUntil(() => panel.eUIState == EUIState.Open);
        Assert.Equal(("阿强", true), (panel.m_Txt_Name1.text, panel.m_UTog_Friend.isOn));
        panel.m_ITxt_CustomName.onEndEdit.Invoke("小明");
        panel.m_Btn_Close.onClick.Invoke();
        var sent = Assert.Single(Sent<Proto_CS_TeamConfig>(LSSPROTO.LSSPROTO_TEAMCONFIG_FUNC));
        Assert.Equal(("组队设置", 1, "阿强,小明"), (sent.Type, sent.Config.FriendFlag, string.Join(",", sent.Config.NameList)));
    }

    // the team settings' custom names: a name already there is refused, and no more than four are kept
    [Fact]
    public void TheTeamSettingsKeepFourDifferentCustomNames()
    {
        LoggedIn();
        Manager<TeamManager>.Instance.Init();
        Manager<TeamManager>.Instance.OpenTeamSetting();
        var config = new Proto_SC_TeamConfig { Config = new Proto_TeamConfig { Type = 1 } };
        config.Config.NameList.Add(new[] { "甲", "乙", "丙" });
        Receive(LSSPROTO.LSSPROTO_TEAMCONFIG_FUNC, config);
        var panel = UIManager.GetUIPanel<TeamSettingPanel>();
        RunUntil(() => panel.eUIState == EUIState.Open);
        foreach (var name in new[] { "乙", "丁", "戊" }) panel.m_ITxt_CustomName.onEndEdit.Invoke(name);
        Sent<Proto_CS_TeamConfig>(LSSPROTO.LSSPROTO_TEAMCONFIG_FUNC);
        panel.m_Btn_Close.onClick.Invoke();
        var sent = Assert.Single(Sent<Proto_CS_TeamConfig>(LSSPROTO.LSSPROTO_TEAMCONFIG_FUNC));
        Assert.Equal("甲,乙,丙,丁", string.Join(",", sent.Config.NameList));
    }

    // jobs: create and leave a team — without a team the team tab offers creating one; in the team the server sends, a
    // member clicking themself is offered leaving only (not the leader's setup nor another's info), which is sent
    [Fact]
    public void TheTeamTabCreatesATeamAndAMemberClickingThemselfLeavesIt()
    {
        LoggedIn();
        Manager<TeamManager>.Instance.Init();
        Manager<TaskManager>.Instance.Init();
        Manager<PVPActivityManager>.Instance.Init();
        var side = UIManager.GetUIPanel<MissionSidebarPanel>();
        side.Open();
        try
        {
            RunUntil(() => side.eUIState == EUIState.Open, 100);
            side.m_Tog_Team.isOn = true;
            Sent<Proto_CS_Team>(LSSPROTO.LSSPROTO_TEAM_FUNC);
            side.m_Com_CreateTeam.m_Btn_CreateTeam.onClick.Invoke();
            Assert.Equal("创建队伍", Assert.Single(Sent<Proto_CS_Team>(LSSPROTO.LSSPROTO_TEAM_FUNC)).Type);
            var team = new Proto_SC_Team { Type = "队伍全部信息", KUid = PlayerDataHolder.MainPlayerUid };
            team.AllInfo.Add(new Proto_TeamInfo { Index = 0, UseFlag = 1, ObjIndex = 71, Player = new Proto_PlayerInfo { Uid = "lead", Name = "队长" } });
            team.AllInfo.Add(new Proto_TeamInfo { Index = 1, UseFlag = 1, ObjIndex = 72, Player = new Proto_PlayerInfo { Uid = PlayerDataHolder.MainPlayerUid, Name = "Hero" } });
            for (int i = 2; i < CharacterDefine.MAX_PARTY_MEMBER; i++) team.AllInfo.Add(new Proto_TeamInfo { Index = i });
            Receive(LSSPROTO.LSSPROTO_TEAM_FUNC, team);
            var com = side.m_Com_Team;
            com.m_Com_TeamItem2.Button.onClick.Invoke();
            Assert.Equal((true, false, false), (com.m_Btn_TeamLeave.gameObject.activeSelf, com.m_Btn_TeamSetup.gameObject.activeSelf, com.m_Btn_TeamInfo.gameObject.activeSelf));
            Sent<Proto_CS_Team>(LSSPROTO.LSSPROTO_TEAM_FUNC);
            com.m_Btn_TeamLeave.onClick.Invoke();
            var sent = Sent<Proto_CS_Team>(LSSPROTO.LSSPROTO_TEAM_FUNC);
            Assert.Equal(("离开队伍", PlayerDataHolder.MainPlayerUid), (Assert.Single(sent).Type, sent[0].Id));
        }
        finally
        {
            side.Close();
            for (int i = 0; i < CharacterDefine.MAX_PARTY_MEMBER; i++) PlayerDataHolder.teamData[i] = null;
        }
    }

    // job: read mail and take its attachments — opening the mail asks for the first mail's body; once it comes,
    // its attachments can be taken; taken or expired ones can't, only deleted
    [Fact]
    public void MailIsReadThenItsAttachmentsTakenOnlyWhileUntakenAndUnexpired()
    {
        LoggedIn();
        string me = PlayerDataHolder.MainPlayerUid;
        Proto_SC_MailInfo Mail(int status, int dtime, bool isdata)
        {
            var m = new Proto_SC_MailInfo { Id = "m0001", Title = "补偿", Message = "维护补偿", Time = 100, Dtime = dtime, Status = status, Isdata = isdata, KUid = me };
            m.Attach.Add(new Proto_AwardData { Tp = 3, Id = (int)PROTO_CURRENCY.PROTO_CURRENCY_GOLD, Count = 500 });
            return m;
        }
        var list = new Proto_SC_Mail { KUid = me };
        list.Mail.Add(Mail(1, 0, false));
        Receive(LSSPROTO.LSSPROTO_MAIL_FUNC, list);
        Sent<Proto_CS_Mail>(LSSPROTO.LSSPROTO_MAIL_FUNC);

        var panel = UIManager.GetUIPanel<FriendPanel>();
        panel.OpenMail(me);
        var mail = UIManager.GetChildPanel<ChildMailPanel>();
        try
        {
            RunUntil(() => panel.eUIState == EUIState.Open && mail.eUIState == EUIState.Open);
            var read = Sent<Proto_CS_Mail>(LSSPROTO.LSSPROTO_MAIL_FUNC);
            Assert.Equal(("读取邮件", "m0001"), (Assert.Single(read).Type, read[0].Id));

            Receive(LSSPROTO.LSSPROTO_MAIL_CHANGE_OR_ADD_FUNC, Mail(1, 0, true));
            Assert.Equal("维护补偿", mail.m_Txt_MailText.text);
            Assert.True(mail.m_Btn_Receive.gameObject.activeSelf);
            Assert.False(mail.m_Btn_DelMail.gameObject.activeSelf);
            mail.m_Btn_Receive.onClick.Invoke();
            var take = Sent<Proto_CS_Mail>(LSSPROTO.LSSPROTO_MAIL_FUNC);
            Assert.Equal(("领取邮件", "m0001", me), (Assert.Single(take).Type, take[0].Id, take[0].KUid));

            foreach (var (status, dtime) in new[] { (2, 0), (1, 1) })     // taken; expired
            {
                Receive(LSSPROTO.LSSPROTO_MAIL_CHANGE_OR_ADD_FUNC, Mail(status, dtime, true));
                Assert.False(mail.m_Btn_Receive.gameObject.activeSelf);
                Assert.True(mail.m_Btn_DelMail.gameObject.activeSelf);
            }
        }
        finally
        {
            panel.Close();
            Manager<ChatManager>.Instance.GetMailListByUID(me).Clear();
        }
    }

    /// <summary>The button of the friend list's item that shows this name, or of one of its children.</summary>
    private static Button FriendItem(ChildFriendPanel child, string name, string button = null)
    {
        foreach (var item in child.m_URollv_FriendList.content.GetComponentsInChildren<ReferenceCollector>())
            if (item.name == "Com_FriendBtn" && Array.Exists(item.GetComponentsInChildren<TMPro.TMP_Text>(), t => t.text == name))
                return button == null ? item.GetComponent<Button>() : Array.Find(item.GetComponentsInChildren<Button>(), b => b.name == button);
        return null;
    }

    // jobs: add a friend, chat with one, lose one — a request is agreed on the new-friends page; a contact clicked opens the
    // chat with them (the list re-asked from its own item callback), the text typed goes to them and their answer shows;
    // the server's delete takes them off the contacts
    [Fact]
    public void AFriendRequestIsAgreedAndAContactClickedIsChattedWith()
    {
        LoggedIn();
        string me = PlayerDataHolder.MainPlayerUid;
        var list = new Proto_SC_Friend { KUid = me };
        list.Friend.Add(new Proto_PlayerInfo { Uid = "f1", Name = "小红", Online = 1 });
        list.Friend.Add(new Proto_PlayerInfo { Uid = "f2", Name = "小刚", Flg = 1 });
        Receive(LSSPROTO.LSSPROTO_FRIEND_FUNC, list);
        var panel = UIManager.GetUIPanel<FriendPanel>();
        panel.Open();
        try
        {
            RunUntil(() => panel.eUIState == EUIState.Open);
            var child = panel.m_ChildFriendPanel;
            child.m_Tog_NewFriends.isOn = true;
            FriendItem(child, "小刚", "m_Btn_Agree").onClick.Invoke();
            var agree = Sent<Proto_CS_Friend>(LSSPROTO.LSSPROTO_FRIEND_FUNC);
            Assert.Equal(("同意好友", "f2", me), (Assert.Single(agree).Type, agree[0].Id, agree[0].KUid));

            child.m_Tog_Contacts.isOn = true;
            FriendItem(child, "小红").onClick.Invoke();
            Assert.True(child.m_Tog_NewMsg.isOn);
            Assert.Equal("小红", child.m_Com_NameTitle.m_Txt_Name.text);
            child.m_ITxt_Message.text = "你好";
            child.m_Btn_Send.onClick.Invoke();
            var talk = Sent<Proto_SC_TalkEx>(LSSPROTO.LSSPROTO_TALKEX_FUNC);
            Assert.Equal((PROTO_CHANNEL_TYPE.PROTO_CHANNEL_TYPE_FRIEND, "f1"), (Assert.Single(talk).Channel, talk[0].Toid));

            Receive(LSSPROTO.LSSPROTO_TALKEX_FUNC, new Proto_SC_TalkEx
            {
                Channel = PROTO_CHANNEL_TYPE.PROTO_CHANNEL_TYPE_FRIEND, Id = "f1", KUid = me, Toid = me, Msg = "在的",
                Player = new Proto_PlayerInfo { Uid = "f1", Name = "小红" },
            });
            EngineLoop.RunFrames(2);
            Assert.Contains(child.m_URollv_MsgList.content.GetComponentsInChildren<TMPro.TMP_Text>(), t => t.text.Replace("\u200B", "") == "在的");

            // the server's delete takes them off the contacts
            child.m_Tog_Contacts.isOn = true;
            var gone = new Proto_SC_Friend { KUid = me };
            gone.Friend.Add(new Proto_PlayerInfo { Uid = "f1" });
            Receive(LSSPROTO.LSSPROTO_FRIEND_DEL_FUNC, gone);
            Assert.Null(FriendItem(child, "小红"));
            Assert.True(child.m_Obj_ListEmpty.activeSelf);
        }
        finally
        {
            panel.Close();
            Manager<ChatManager>.Instance.GetFriendMessageByUid(me).Clear();
        }
    }

    // job: team invite — an invitation from the server shows on the mini chat's apply box; accepting joins that team
    [Fact]
    public void ATeamInvitationAcceptedJoinsThatTeam()
    {
        var mini = OpenMiniChat();
        Manager<TeamManager>.Instance.Init();
        try
        {
            Receive(LSSPROTO.LSSPROTO_TEAM_FUNC, new Proto_SC_Team { Type = "邀请组队", Id = "T9", Role = new Proto_PlayerInfo { Uid = "p2", Name = "小红" } });
            var box = mini.m_Com_ApplyConfirm;
            Assert.Equal(("小红", "邀请你加入队伍"), (box.m_Txt_Name.text, box.m_Txt_Status.text));
            Sent<Proto_CS_Team>(LSSPROTO.LSSPROTO_TEAM_FUNC);
            box.m_Btn_Submit.onClick.Invoke();
            var sent = Sent<Proto_CS_Team>(LSSPROTO.LSSPROTO_TEAM_FUNC);
            Assert.Equal(("加入队伍", "T9"), (Assert.Single(sent).Type, sent[0].Id));
        }
        finally
        {
            UIManager.GetUIPanel<ChatPanel>().Close();
        }
    }

    // job: talk to an NPC — the NPC chat opens on the NPC with the task's phrase typed in; sending says it to that NPC and closes
    [Fact]
    public void TheNpcChatSaysTheTypedTextToItsNpc()
    {
        LoggedIn();
        var panel = UIManager.GetUIPanel<NPCChatPanel>();
        panel.Open(7, "芝麻开门");
        RunUntil(() => panel.eUIState == EUIState.Open);
        Assert.Equal("芝麻开门", panel.m_ITxt_Message.text);
        Sent<Proto_CS_Talk>(LSSPROTO.LSSPROTO_TALK_FUNC);
        panel.m_Btn_Send.onClick.Invoke();
        var said = Sent<Proto_CS_Talk>(LSSPROTO.LSSPROTO_TALK_FUNC);
        Assert.Equal((7, "芝麻开门"), (Assert.Single(said).Index, said[0].Message));
        Assert.Equal(EUIState.Destroy, panel.eUIState);
    }

    // job: GM tools — the mini chat's GM button opens them; a command typed goes to the server on the GM channel and
    // heads the command history, whose item sends it again
    [Fact]
    public void AGmCommandTypedIsSentAndKeptInTheHistoryToSendAgain()
    {
        var mini = OpenMiniChat();
        Manager<GmManager>.Instance.Init();
        var panel = UIManager.GetUIPanel<GMToolsPanel>();
        Launcher launcherBefore = GameManager.Launcher;  // the object the hotfix runs its coroutines on (the chat panel's repel)
        GameManager.Launcher = launcherBefore ?? new GameObject("Launcher").AddComponent<Launcher>();
        GameManager.Launcher.enabled = launcherBefore != null && launcherBefore.enabled;
        try
        {
            mini.m_Btn_Gm.onClick.Invoke();
            RunUntil(() => panel.eUIState == EUIState.Open);
            panel.m_ITxt_Gm.text = "additem 2002 3";
            panel.m_Btn_Send.onClick.Invoke();
            var sent = Sent<Proto_SC_TalkEx>(LSSPROTO.LSSPROTO_TALKEX_FUNC);
            Assert.Equal((PROTO_CHANNEL_TYPE.PROTO_CHANNEL_TYPE_GM, "additem 2002 3"), (Assert.Single(sent).Channel, sent[0].Msg));

            var first = panel.m_URollv_Commond.content.GetComponentInChildren<CustomButton>();
            Assert.Equal("additem 2002 3", first.Title.text);
            first.OnPointerClick(null);
            Assert.Equal("additem 2002 3", Assert.Single(Sent<Proto_SC_TalkEx>(LSSPROTO.LSSPROTO_TALKEX_FUNC)).Msg);
        }
        finally
        {
            panel.Close();
            UIManager.GetUIPanel<ChatPanel>().Close();
            if (launcherBefore == null) UnityEngine.Object.DestroyImmediate(GameManager.Launcher.gameObject);
            GameManager.Launcher = launcherBefore;
        }
    }

    // job: GM tools' animation settings — the list opens on the shipped animation (headdress 默认), its first action,
    // direction and frame chosen; the frame view shows the frame and the dressed character's, blank art where it is missing;
    // the same on the mount option (骑宠)
    [Fact]
    public void TheGmAnimationSettingsShowTheShippedAnimationsFirstFrame()
    {
        LoggedIn();
        Manager<AnimationManager>.Instance.Init();   // as GameManagerHotfix on entering the game
        Manager<GmManager>.Instance.Init();
        var gm = UIManager.GetUIPanel<GMToolsPanel>();
        var panel = UIManager.GetUIPanel<GMAnimationSettingPanel>();
        gm.Open();
        RunUntil(() => gm.eUIState == EUIState.Open);
        try
        {
            gm.m_Btn_AnimationSet.onClick.Invoke();
            RunUntil(() => panel.eUIState == EUIState.Open);
            Assert.Contains(panel.collector.GetComponentsInChildren<TMPro.TMP_Text>(), t => t.text == "默认_头饰");
            Assert.Contains(panel.collector.GetComponentsInChildren<TMPro.TMP_Text>(), t => t.text == "第0帧");
            Assert.Equal(("0", "0"), (panel.m_Img_FrameBase.sprite?.name, panel.m_Img_FrameFinal.sprite?.name));
            panel.m_Drd_HeadOrMount.value = 1;   // 骑宠: the mount, its rider 100002 in its Mount1 frame
            Assert.Contains(panel.collector.GetComponentsInChildren<TMPro.TMP_Text>(), t => t.text == "默认_骑宠");
            Assert.Equal(("0", "0"), (panel.m_Img_FrameBase.sprite?.name, panel.m_Img_FrameFinal.sprite?.name));
        }
        finally
        {
            if (panel.eUIState == EUIState.Open) panel.Close();
            gm.Close();
        }
    }

    // jobs: broadcasts and server message boxes — a broadcast from the server scrolls on the broadcast panel; a message
    // box from the server shows its text, and its confirm answers it
    [Fact]
    public void AServerBroadcastShowsAndAServerMessageBoxIsAnswered()
    {
        LoggedIn();
        var broadcast = UIManager.GetUIPanel<BroadcastPanel>();
        var box = UIManager.GetUIPanel<MessageBoxPanel>();
        try
        {
            Receive(LSSPROTO.LSSPROTO_ALLTALK_FUNC, new Proto_SC_AllTalk { Type = "千里传音", Name = "GM", Str = "今晚维护", Talkcnt = 1 });
            RunUntil(() => broadcast.eUIState == EUIState.Open);
            EngineLoop.RunFrames(2);
            Assert.Contains(broadcast.collector.GetComponentsInChildren<Text>(), t => t.text == "GM：今晚维护");

            Receive(LSSPROTO.LSSPROTO_MESSAGEBOX_FUNC, new Proto_SC_MessageBox { Type = "复活", Btntype = 1, Msg = "是否原地复活？", ConfirmName = "复活" });
            RunUntil(() => box.eUIState == EUIState.Open);
            Assert.Contains(box.collector.GetComponentsInChildren<TMPro.TMP_Text>(), t => t.text == "是否原地复活？");
            Sent<Proto_CS_MessageBox>(LSSPROTO.LSSPROTO_MESSAGEBOX_FUNC);
            Array.Find(box.collector.GetComponentsInChildren<Button>(), b => b.name == "m_Btn_Confirm").onClick.Invoke();
            Assert.Equal("复活", Assert.Single(Sent<Proto_CS_MessageBox>(LSSPROTO.LSSPROTO_MESSAGEBOX_FUNC)).Type);
        }
        finally
        {
            box.Close();
            broadcast.Close();
            Manager<NotifyManager>.Instance.IsShowBroadcast = false;
        }
    }

    // job: hint messages — a tip shows on the hint panel
    [Fact]
    public void ATipShowsOnTheHintPanel()
    {
        LoggedIn();
        Manager<NotifyManager>.Instance.Tip("背包已满");
        var panel = UIManager.GetUIPanel<HintMessagePanel>();
        RunUntil(() => panel.eUIState == EUIState.Open);
        EngineLoop.RunFrames(3);
        Assert.Contains(panel.collector.GetComponentsInChildren<TMPro.TMP_Text>(), t => t.text.Contains("背包已满"));
        panel.Close();
    }

    // job: a broadcast scrolls across its mask as many times as it is told, then hands on to the next
    [Fact]
    public void BroadcastScrollsItsCountThenCallsBack()
    {
        var mask = new GameObject("Mask", typeof(RectTransform));
        mask.GetComponent<RectTransform>().sizeDelta = new Vector2(100, 30);
        var message = new GameObject("Message", typeof(RectTransform));
        message.transform.SetParent(mask.transform, false);
        message.GetComponent<RectTransform>().sizeDelta = new Vector2(50, 30);
        var text = message.AddComponent<LinkImageText>();
        var move = message.AddComponent<TextMove>();
        int over = 0;

        move.InitTextMove(new BroadcastMsg("GM", "维护通知", 0, 2, 0), mask.GetComponent<RectTransform>(), () => over++, text);
        Assert.Equal("GM：维护通知", text.text);
        Assert.Equal(120f, message.GetComponent<RectTransform>().anchoredPosition.x);

        // one pass is 170 px at 50 px/s: 3.4 s
        EngineLoop.RunFrames(30 * 5);
        Assert.Equal(0, over);
        EngineLoop.RunFrames(30 * 3);
        Assert.Equal(1, over);
        EngineLoop.RunFrames(30 * 4);
        Assert.Equal(1, over);
        UnityEngine.Object.Destroy(mask);
    }

    // job: nearby players — the mini chat's nearby button lists the other players on the map and asks the server about
    // them; its answer lists those in a team on the team tab
    [Fact]
    public void TheNearbyScreenListsThePlayersOnTheMapAndTheServersTeamedOnesOnItsTeamTab()
    {
        var mini = OpenMiniChat();
        Manager<EntityManager>.Instance.Init();
        // as the server's scene messages put them on the map (EntityManager)
        EntityDataHolder.characterDatas[71] = new CharacterData { objindex = 71, id = "20002", name = "Bob", charEntityType = CharacterEntityType.Player };
        EntityDataHolder.characterDatas[72] = new CharacterData { objindex = 72, name = "村民", charEntityType = CharacterEntityType.TownPeople };
        var panel = UIManager.GetUIPanel<NearbyPanel>();
        WithLauncher(() =>    // the chat's repel by the screen
        {
            try
            {
                Sent<Proto_CS_Nearby>(LSSPROTO.LSSPROTO_NEARBY_FUNC);
                mini.m_Btn_Nearby.onClick.Invoke();
                RunUntil(() => panel.eUIState == EUIState.Open);
                var ids = Assert.Single(Sent<Proto_CS_Nearby>(LSSPROTO.LSSPROTO_NEARBY_FUNC)).Ids;
                Assert.Contains(71, ids);
                Assert.DoesNotContain(72, ids);
                Assert.Contains(panel.m_GRoll_All.GetComponentsInChildren<TMPro.TMP_Text>(), t => t.text == "Bob");

                EngineLoop.RunFrame(1.1f);    // a refresh more than a second after the last
                panel.m_Tog_Tab2.isOn = true;
                var answer = new Proto_SC_Nearby { Type = "对象数据" };
                answer.Objs.Add(new Proto_ObjInfo { Objindex = 71, Teamnum = 2, Job = "剑士" });
                Receive(LSSPROTO.LSSPROTO_NEARBY_FUNC, answer);
                Assert.Equal(("Bob", "剑士", "1/1"), (panel.m_Com_NearbyOther1.m_Txt_Name.text, panel.m_Com_NearbyOther1.m_Txt_Profession.text, panel.m_Txt_ViewNum.text));
                Assert.False(panel.m_Com_NearbyOther2.collector.gameObject.activeSelf);

                Sent<Proto_CS_Nearby>(LSSPROTO.LSSPROTO_NEARBY_FUNC);
                EngineLoop.RunFrame();    // the trade tab and back within a second: no new ask, the answer's lists kept
                panel.m_Tog_Tab3.isOn = true;
                panel.m_Tog_Tab2.isOn = false;    // as the tabs' group turns it off
                panel.m_Tog_Tab2.isOn = true;
                Assert.Empty(Sent<Proto_CS_Nearby>(LSSPROTO.LSSPROTO_NEARBY_FUNC));
                Assert.Equal(("Bob", "1"), (panel.m_Com_NearbyOther1.m_Txt_Name.text, panel.m_Txt_Num.text));
                Assert.True(panel.m_Com_NearbyOther1.collector.gameObject.activeSelf);
            }
            finally
            {
                panel.Close();
                UIManager.GetUIPanel<ChatPanel>().Close();
                EntityDataHolder.characterDatas.Remove(71);
                EntityDataHolder.characterDatas.Remove(72);
            }
        });
    }

    // job: bullet screen — a bullet typed in the watch's bullet input goes to the server (an empty one is refused); the
    // server's bullets queue up, and the battle's bullet panel puts each on a road (with no text: the frames' art is blank)
    [Fact]
    public void AWatchBulletIsSentAndTheServersBulletGoesOnARoad()
    {
        var mini = OpenMiniChat();
        Manager<BattleWatchManager>.Instance.Init();
        WithLauncher(() =>
        {
            Sent<Proto_CS_WatchBattle>(LSSPROTO.LSSPROTO_WATCH_BATTLE_FUNC);
            foreach (var text in new[] { " ", "加油" })
            {
                mini.m_Com_Bullet.m_ITxt_Input.text = text;
                mini.m_Com_Bullet.m_Btn_SendBullet.onClick.Invoke();
            }
            var sent = Assert.Single(Sent<Proto_CS_WatchBattle>(LSSPROTO.LSSPROTO_WATCH_BATTLE_FUNC));
            Assert.Equal(("观战弹幕", "加油"), (sent.Type, sent.Msg));
            UIManager.GetUIPanel<ChatPanel>().Close();

            Receive(LSSPROTO.LSSPROTO_WATCH_BATTLE_FUNC, new Proto_SC_WatchBattle { Type = "观战弹幕", Msg = "加油" });
            var bullets = new Com_BulletPanel();
            bullets.InitGeneralObjects(UIPlaceholder.Create(typeof(Com_BulletPanel), null));
            bullets.SpawnBullet();    // as the battle panel does every half second of a watch
            Assert.Empty(Manager<BattleWatchManager>.Instance.m_BulletQue);
            Assert.Single(bullets.collector.GetComponentsInChildren<ReferenceCollector>(), c => c.name == "m_Com_Bullet(Clone)");
            UnityEngine.Object.Destroy(bullets.collector.gameObject);
        });
    }

    // job: the rich menu — the emoji button opens it; its history lists the messages sent, one clicked goes out again
    // from the role's account id (the server's player update on entering)
    [Fact]
    public void TheRichMenusHistorySendsASentMessageAgain()
    {
        var mini = OpenMiniChat();
        var cdkey = new Proto_SC_UpdatePlayer { KUid = PlayerDataHolder.MainPlayerUid };
        cdkey.Players.Add(new Proto_PlayerUpdate { Type = PKSG.PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_CDKEY, Cdkey = "138000000001" });
        Receive(LSSPROTO.LSSPROTO_UPDATE_PLAYER_FUNC, cdkey);
        try
        {
            mini.m_ITxt_Message.text = "集合";
            mini.m_Btn_Send.onClick.Invoke();
            Sent<Proto_SC_TalkEx>(LSSPROTO.LSSPROTO_TALKEX_FUNC);
            mini.m_Btn_Emoji.onClick.Invoke();
            mini.m_Com_ChatRichMenu.m_Btn_ChatHostory.onClick.Invoke();
            var item = Array.Find(mini.m_Com_ChatBottom.m_GRoll_History.GetComponentsInChildren<CustomButton>(), b => b.Title.text == "集合");
            item.OnPointerClick(null);
            var again = Assert.Single(Sent<Proto_SC_TalkEx>(LSSPROTO.LSSPROTO_TALKEX_FUNC));
            Assert.Equal((PROTO_CHANNEL_TYPE.PROTO_CHANNEL_TYPE_WORLD, "138000000001"), (again.Channel, again.Id));
            Assert.Contains("集合", again.Msg);
        }
        finally
        {
            UIManager.GetUIPanel<ChatPanel>().Close();
        }
    }

    // job: emoji — the rich menu's faces are those of the emoji sheet the mini chat's input carries (Sprite_Assets/chatemoji,
    // six blank faces); a face chosen goes out at once as a face message
    [Fact]
    public void AFaceChosenInTheRichMenuIsSentAtOnce()
    {
        var mini = OpenMiniChat();
        try
        {
            Timer.Update(1.1f, 1.1f, Time.frameCount + 1);    // the mini chat loads the faces a second after opening
            mini.m_Btn_Emoji.onClick.Invoke();
            mini.m_Com_ChatRichMenu.m_Btn_ChatFace.onClick.Invoke();
            Assert.True(mini.m_Com_ChatBottom.m_Obj_Emoji.activeSelf);
            var faces = mini.m_Com_ChatBottom.m_GRoll_Emoji.GetComponentsInChildren<Button>();
            Assert.Equal(6, faces.Length);
            faces[1].onClick.Invoke();
            Assert.Equal("<chatface=1>", Assert.Single(Sent<Proto_SC_TalkEx>(LSSPROTO.LSSPROTO_TALKEX_FUNC)).Msg);
            Assert.Equal("", mini.m_ITxt_Message.text);
        }
        finally
        {
            UIManager.GetUIPanel<ChatPanel>().Close();
        }
    }

    // job: chat boxes — the role screen's effects tab shows the server's chat boxes; the chosen one is asked to be used
    [Fact]
    public void TheServersChatBoxesShowOnTheEffectsTabAndTheChosenOneIsUsed()
    {
        LoggedIn();
        Manager<SkinManager>.Instance.Init();
        PlayerDataHolder.SelectPlayerUid = PlayerDataHolder.MainPlayerUid;
        OnEffectsTab(() =>
        {
            var frames = new Proto_SC_Frame { Type = "发送聊天框数据", KUid = PlayerDataHolder.MainPlayerUid };
            frames.Data.Add(new Proto_FrameData { Id = 3, Image = 1, Name = "星空气泡", Desc = "活动" });
            Receive(LSSPROTO.LSSPROTO_FRAME_FUNC, frames);
            var boxes = UIManager.GetChildPanel<ChatBoxChildPanel>();
            // the first box is chosen a frame after the list loads (HotfixEntry's frame action runs the timers)
            RunUntil(() => { Timer.Update(0f, 0f, Time.frameCount); return boxes.eUIState == EUIState.Open && boxes.m_Txt_ChatBoxName.text == "星空气泡"; });
            Assert.Equal("获取路径：活动", boxes.m_Txt_ChatBoxObtain.text);
            Sent<Proto_CS_Frame>(LSSPROTO.LSSPROTO_FRAME_FUNC);
            boxes.m_Btn_ChatBoxSubmit.onClick.Invoke();
            var use = Assert.Single(Sent<Proto_CS_Frame>(LSSPROTO.LSSPROTO_FRAME_FUNC));
            Assert.Equal(("使用聊天框", 3), (use.Type, use.Id));
        });
    }

    // job: barrage frames — the effects tab's barrage page lists the server's frames, previews the chosen one and asks to use it
    [Fact]
    public void TheServersBarrageFramesShowWithAPreviewAndTheChosenOneIsUsed()
    {
        LoggedIn();
        Manager<SkinManager>.Instance.Init();
        OnEffectsTab(() =>
        {
            var frames = new Proto_SC_Frame { Type = "发送观战弹幕列表", KUid = PlayerDataHolder.MainPlayerUid, BarrasUseIndex = -1 };
            frames.Btchaboxs.Add(new Proto_BattleChatBoxFrame { Id = 2, Name = "金色弹幕", Memo = "活动获得", Status = 1 });
            Receive(LSSPROTO.LSSPROTO_FRAME_FUNC, frames);
            var page = UIManager.GetChildPanel<BarrageChildPanel>();
            RunUntil(() => { Timer.Update(0f, 0f, Time.frameCount); return page.eUIState == EUIState.Open && page.m_Txt_BarrageObtain.text == "活动获得"; });
            page.SpwanBullet();    // as the page does every 0.2 s: a preview bullet of the chosen frame on a free road
            Assert.Contains(page.m_Obj_BarrageRoot.GetComponentsInChildren<SampleBarrageAnim>(), b => b.contentText.text == "大佬加油");
            Sent<Proto_CS_Frame>(LSSPROTO.LSSPROTO_FRAME_FUNC);
            page.m_Btn_BarrageSubmit.onClick.Invoke();
            var use = Assert.Single(Sent<Proto_CS_Frame>(LSSPROTO.LSSPROTO_FRAME_FUNC));
            Assert.Equal(("使用观战弹幕框", 2), (use.Type, use.Id));
        });
    }

    // the role screen opened on its effects tab, the body run there, the screen closed after
    private static void OnEffectsTab(Action body)
    {
        var role = UIManager.GetUIPanel<RoleInfoPanel>();
        role.Open(false);
        try
        {
            RunUntil(() => role.eUIState == EUIState.Open);
            role.m_Tog_Tab_4.isOn = true;
            RunUntil(() => UIManager.GetChildPanel<RoleEffectsChildPanel>().eUIState == EUIState.Open);
            body();
        }
        finally
        {
            role.Close();
        }
    }

    // job: barrage message — a normal-channel message with a barrage frame flies over the screen as the style's barrage
    [Fact]
    public void ANormalMessageWithABarrageFrameFliesOverTheScreen()
    {
        LoggedIn();
        Manager<SkinManager>.Instance.Init();
        var panel = UIManager.GetUIPanel<BarrageMessagePanel>();
        var talk = Talk(PROTO_CHANNEL_TYPE.PROTO_CHANNEL_TYPE_NORMAL, "弹幕来了");
        talk.BattleFame = 2;
        try
        {
            Receive(LSSPROTO.LSSPROTO_TALKEX_FUNC, talk);
            RunUntil(() => panel.eUIState == EUIState.Open);
            Assert.Equal("弹幕来了", Assert.Single(panel.collector.GetComponentsInChildren<BarrageAnim>()).contentText.text);
        }
        finally
        {
            panel.Close();
        }
    }

    // job: rich menu item share — a bag item chosen in the rich menu is typed into the message as [name] and goes out attached
    [Fact]
    public void ABagItemSharedFromTheRichMenuGoesOutAttached()
    {
        var mini = OpenMiniChat();
        Manager<ItemManager>.Instance.Init();
        var bag = new Proto_SC_Item { KUid = PlayerDataHolder.MainPlayerUid };
        bag.Items.Add(new Proto_ItemData { Index = 9, Id = 2002, Name = "面包", Pile = 1, UseFlag = true });
        Receive(LSSPROTO.LSSPROTO_ITEM_FUNC, bag);
        try
        {
            mini.m_Btn_Emoji.onClick.Invoke();
            mini.m_Com_ChatRichMenu.m_Btn_ItemShare.onClick.Invoke();
            mini.m_Com_ChatBottom.m_Com_Back.m_Com_Items[9 - Com_Back.EQUIP_COUNT].Button.onClick(null);
            Assert.Equal("[面包]", mini.m_ITxt_Message.text);
            mini.m_Btn_Send.onClick.Invoke();
            var sent = Assert.Single(Sent<Proto_SC_TalkEx>(LSSPROTO.LSSPROTO_TALKEX_FUNC));
            Assert.Equal((PROTO_CHAT_ATTACH_TYPE.PROTO_CHAT_ATTACH_TYPE_ITEM, 9), (Assert.Single(sent.AttachServer).Type, sent.AttachServer[0].Item));
        }
        finally
        {
            UIManager.GetUIPanel<ChatPanel>().Close();
            Receive(LSSPROTO.LSSPROTO_ITEM_FUNC, new Proto_SC_Item { KUid = PlayerDataHolder.MainPlayerUid, Items = { new Proto_ItemData { Index = 9 } } });
        }
    }

    // the chat's channel rules: nothing is sent on the system channel; the compositive one sends on the normal channel
    [Fact]
    public void TheSystemChannelRefusesAMessageAndTheCompositiveOneSendsOnTheNormal()
    {
        LoggedIn();
        Sent<Proto_SC_TalkEx>(LSSPROTO.LSSPROTO_TALKEX_FUNC);
        Manager<ChatManager>.Instance.SendChatMessage("喂", PROTO_CHANNEL_TYPE.PROTO_CHANNEL_TYPE_SYSTEM);
        Assert.Empty(Sent<Proto_SC_TalkEx>(LSSPROTO.LSSPROTO_TALKEX_FUNC));
        Manager<ChatManager>.Instance.SendChatMessage("喂", PROTO_CHANNEL_TYPE.PROTO_CHANNEL_TYPE_COMPOSITIVE);
        Assert.Equal(PROTO_CHANNEL_TYPE.PROTO_CHANNEL_TYPE_NORMAL, Assert.Single(Sent<Proto_SC_TalkEx>(LSSPROTO.LSSPROTO_TALKEX_FUNC)).Channel);
    }

    // job: repair notice — the server's repair price opens the notice with it; confirming asks to repair that cell
    [Fact]
    public void TheServersRepairPriceIsShownAndConfirmingRepairsTheCell()
    {
        LoggedIn();
        Manager<MakeManager>.Instance.Init();
        Receive(LSSPROTO.LSSPROTO_DUR_REPAIRE_FUNC, new Proto_SC_DurRepaire { Type = "单个修理价格", Price = "30", Gird = 3, KUid = "social-me" });
        var panel = UIManager.GetUIPanel<RepairNoticePanel>();
        RunUntil(() => panel.eUIState == EUIState.Open);
        Assert.Contains("魔币30", panel.m_Txt_NoticeMessage.text);
        Sent<Proto_CS_DurRepaire>(LSSPROTO.LSSPROTO_DUR_REPAIRE_FUNC);
        panel.m_Btn_NoticeSubmit.onClick.Invoke();
        var sent = Assert.Single(Sent<Proto_CS_DurRepaire>(LSSPROTO.LSSPROTO_DUR_REPAIRE_FUNC));
        Assert.Equal(("单个修理", 3, "social-me"), (sent.Type, sent.Gird, sent.KUid));
        Assert.Equal(EUIState.Destroy, panel.eUIState);
    }

    // job: notices — the notice button asks the web service, which lists its notices: the titles show, the first one's
    // text, and a title clicked shows its own
    [Fact]
    public void TheNoticesTheWebServiceListsShowByTitle()
    {
        LoggedIn();
        Manager<LoginManager>.Instance.Init();
        string file = System.IO.Path.GetTempFileName();
        System.IO.File.WriteAllText(file, "[{\"type\":0,\"title\":\"维护公告\",\"information\":\"今晚维护\"},{\"type\":1,\"title\":\"活动\",\"information\":\"双倍经验\"}]");
        var l = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
        l.Start();
        int port = ((System.Net.IPEndPoint)l.LocalEndpoint).Port;
        l.Stop();
        var server = new ServerStandIn(port, 0) { Out = System.IO.TextWriter.Null, NoticeFile = file };
        string url = GameSetting.Instance.ServerUrl;
        Launcher launcher = GameManager.Launcher;
        GameManager.Launcher = new GameObject("NoticeHost").AddComponent<Launcher>();
        GameManager.Launcher.enabled = false;
        var panel = UIManager.GetUIPanel<NoticePanel>();
        try
        {
            server.Start();
            GameSetting.Instance.ServerUrl = $"http://127.0.0.1:{port}/";
            Manager<LoginManager>.Instance.OpenNoticePanel();
            RunUntil(() => { System.Threading.Thread.Sleep(5); return panel.eUIState == EUIState.Open; }, 600);
            var titles = Array.FindAll(panel.m_URollv_TitleList.content.GetComponentsInChildren<ReferenceCollector>(), c => c.gameObject.activeSelf);
            Assert.Equal(new[] { "维护公告", "活动" }, Array.ConvertAll(titles, c => c.GetComponentsInChildren<TMPro.TMP_Text>()[0].text));
            Assert.Equal("今晚维护", panel.m_Txt_NoticeMsg.text);
            titles[1].GetComponent<CustomButton>().onClick.Invoke();
            Assert.Equal("双倍经验", panel.m_Txt_NoticeMsg.text);
            var web = typeof(NetManager).GetField("m_WebCoroutine", BindingFlags.Instance | BindingFlags.NonPublic);
            RunUntil(() => web.GetValue(Manager<NetManager>.Instance) == null);    // the request's coroutine on this host ends
        }
        finally
        {
            panel.Close();
            server.Stop();
            GameSetting.Instance.ServerUrl = url;
            UnityEngine.Object.Destroy(GameManager.Launcher.gameObject);
            GameManager.Launcher = launcher;
            System.IO.File.Delete(file);
        }
    }

    // the word filter masks a listed word, also with one character between its letters, and no wider gap, also where
    // its first letter stood alone before it
    [Fact]
    public void WordFilterMasksListedWordsWithinTheFilterDepth()
    {
        var saved = WordFilter.s_filters;
        WordFilter.s_filters = new[] { "坏蛋", "abc" };
        try
        {
            Assert.True(WordFilter.filter("你是坏蛋吗", out string r));
            Assert.Equal("你是**吗", r);
            Assert.True(WordFilter.filter("坏x蛋", out r));
            Assert.Equal("***", r);
            Assert.False(WordFilter.filter("坏xx蛋", out r));
            Assert.Equal("坏xx蛋", r);
            Assert.True(WordFilter.filter("坏了个坏蛋", out r));
            Assert.Equal("坏了个**", r);
            Assert.True(WordFilter.filter("ABC abc", out r));
            Assert.Equal("*** ***", r);
            Assert.True(WordFilter.filter("  坏蛋  ", out r, check_only: true));
            Assert.False(WordFilter.filter("", out r));
        }
        finally
        {
            WordFilter.s_filters = saved;
        }
    }
}
