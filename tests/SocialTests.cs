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
    private static void Receive(LSSPROTO id, IMessage msg)
    {
        typeof(NetManager).GetMethod("receiveMsg", BindingFlags.Instance | BindingFlags.NonPublic)
            .Invoke(Manager<NetManager>.Instance, new object[] { (short)id, msg.ToByteArray() });
    }

    /// <summary>The messages of one id that NetManager queued for the server since the last call (taken off the queue).</summary>
    private static List<T> Sent<T>(LSSPROTO id) where T : IMessage<T>, new()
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

    private static void RunUntil(Func<bool> done, int maxFrames = 10)
    {
        for (int i = 0; i < maxFrames && !done(); i++)
        {
            EngineLoop.RunFrame();
        }
        Assert.True(done());
    }

    /// <summary>The role this client plays, as the login sets it.</summary>
    private static void LoggedIn()
    {
        if (string.IsNullOrEmpty(PlayerDataHolder.MainPlayerUid)) PlayerDataHolder.MainPlayerUid = "social-me";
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

    // job: send chat — the text typed in the mini chat goes to the server on the chosen channel; an empty one is refused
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
        mini.m_ITxt_Message.text = "大家好";
        mini.m_Btn_Send.onClick.Invoke();
        var sent = Sent<Proto_SC_TalkEx>(LSSPROTO.LSSPROTO_TALKEX_FUNC);
        Assert.Single(sent);
        Assert.Equal(PROTO_CHANNEL_TYPE.PROTO_CHANNEL_TYPE_FAMILY, sent[0].Channel);
        Assert.Contains("大家好", sent[0].Msg);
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
            PlayerDataHolder.Config.Channel = 0;    // MiniChannel.All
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

    // job: open the family screen — with no family the list is asked for, and the list that comes back opens the family screen
    [Fact]
    public void WithoutAFamilyTheListIsAskedForAndItsAnswerOpensTheFamilyScreen()
    {
        LoggedIn();
        PlayerDataHolder.playerData.familyName = "";
        Sent<Proto_CS_Family>(LSSPROTO.LSSPROTO_FAMILY_FUNC);
        Manager<FamilyManager>.Instance.Open();
        var ask = Sent<Proto_CS_Family>(LSSPROTO.LSSPROTO_FAMILY_FUNC);
        Assert.Equal("家族列表", Assert.Single(ask).Type);
        Assert.Equal(1, ask[0].NowPage);

        var list = new Proto_SC_Family { Type = "家族列表", FamilyList = new Proto_FamilyList() };
        Receive(LSSPROTO.LSSPROTO_FAMILY_FUNC, list);
        var panel = UIManager.GetUIPanel<FamilyMainPanel>();
        RunUntil(() => panel.eUIState == EUIState.Open);
        panel.Close();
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

    // jobs: add a friend and chat with one — a request is agreed on the new-friends page; a contact clicked opens the chat
    // with them (the list re-asked from its own item callback), the text typed goes to them and their answer shows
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
        }
        finally
        {
            panel.Close();
            Manager<ChatManager>.Instance.GetFriendMessageByUid(me).Clear();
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

    // the word filter masks a listed word, also with one character between its letters, and no wider gap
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
