using System;
using System.Collections.Generic;
using System.Reflection;
using Elravex.Client;
using Hotfix;
using PKSG;
using Google.Protobuf;
using UnityEngine;
using Xunit;

// The common screens (backpack, items, dialogs), through the hotfix copy the tests reference.
[Collection("Game")]
public class CommonTests : IDisposable
{
    // the object the hotfix runs its coroutines on (the main UI's repel handlers delay on it); disabled: no second hotfix copy
    private readonly Launcher launcherBefore = GameManager.Launcher;

    /// <summary>
    /// xUnit builds this class once per test, so every test gets its own disabled Launcher and
    /// Dispose puts the previous one back; the "Game" collection runs these tests one at a time, so
    /// the swap never overlaps another test.
    /// </summary>
    public CommonTests()
    {
        GameManager.Launcher = new GameObject("Launcher").AddComponent<Launcher>();
        GameManager.Launcher.enabled = false;
    }

    public void Dispose()
    {
        // Destroy the test's Launcher before restoring the field; once the field is restored,
        // GameManager.Launcher points at the previous object and this one can no longer be
        // reached.
        UnityEngine.Object.DestroyImmediate(GameManager.Launcher.gameObject);
        GameManager.Launcher = launcherBefore;
    }

    /// <summary>
    /// Runs at most maxFrames frames and stops early once done() holds; if done() already holds, no
    /// frame runs. The final assert fails the test if the condition never came true.
    /// </summary>
    private static void RunUntil(Func<bool> done, int maxFrames = 10)
    {
        // With the default of 10, a screen that needs more frames to open fails here; the
        // mercenary test passes 100.
        for (int i = 0; i < maxFrames && !done(); i++)
        {
            EngineLoop.RunFrame();
        }
        Assert.True(done());
    }

    /// <summary>A server message handed to the handler registered for it, as NetManager does with what the client reads.</summary>
    private static void Receive(LSSPROTO id, IMessage msg)
    {
        // The id goes in as a short and the message as its serialized bytes, so the registered
        // handler parses it exactly as it would a network read. If receiveMsg is renamed,
        // GetMethod returns null and the call throws before any handler runs.
        typeof(NetManager).GetMethod("receiveMsg", BindingFlags.Instance | BindingFlags.NonPublic)
            .Invoke(Manager<NetManager>.Instance, new object[] { (short)id, msg.ToByteArray() });
    }

    /// <summary>The last message of one id that the client has queued for the server (NetManager.SendMessage).</summary>
    private static T LastSent<T>(LSSPROTO id) where T : IMessage<T>, new()
    {
        // This reads the client's private outgoing queue. Nothing is sent, so every message a test
        // causes stays in the queue and can be inspected.
        var queue = (List<byte[]>)typeof(NetworkClient).GetField("m_SendQueue", BindingFlags.Instance | BindingFlags.NonPublic)
            .GetValue(NetworkManager.Client);
        T found = default(T);
        var reader = new FrameReader();
        // ToArray takes a snapshot, so the loop reads a copy of the queue and leaves the queue
        // itself untouched. The frames are fed in queue order and each match overwrites found, so
        // the newest message of the id wins.
        foreach (var frame in queue.ToArray())
        {
            reader.Feed(frame, frame.Length, (msgId, body) =>
            {
                if (msgId == (short)id) found = new MessageParser<T>(() => new T()).ParseFrom(body);
            });
        }
        // This is default(T), which is null for a message class, when no message of the id was
        // queued; callers rely on that with ?. and Assert.Null.
        return found;
    }

    /// <summary>
    /// Each test calls this first; tests whose screens depend on further managers initialize those
    /// right after it.
    /// </summary>
    private static void InitManagers()
    {
        UIManager.Init();
        ExternalAbManager.Init();
        Manager<NetManager>.Instance.Init();
        Manager<ItemManager>.Instance.Init();
        Manager<NotifyManager>.Instance.Init();
        Manager<RedDotManager>.Instance.Init();
        Manager<RoleManager>.Instance.Init();
        Manager<TeamManager>.Instance.Init();
        Manager<PetManager>.Instance.Init();
        Manager<MakeManager>.Instance.Init();
        Manager<ActivityManager>.Instance.Init();
    }

    /// <summary>
    /// Opening takes frames, so the panel is returned only once its state reaches Open.
    /// </summary>
    private static T OpenPanel<T>(Action<T> open) where T : UIPanel, new()
    {
        var panel = UIManager.GetUIPanel<T>();
        open(panel);
        RunUntil(() => panel.eUIState == EUIState.Open);
        return panel;
    }

    /// <summary>A role whose bag the server fills: 20 cells open, the given items sent as the item update.</summary>
    private static string BagRole(string uid, params Proto_ItemData[] items)
    {
        // Twenty cells are opened before the update arrives so that the item indices sent below
        // fall inside the bag.
        PlayerDataHolder.GetPlayerFromUid(uid).itemGridNum = 20;
        var update = new Proto_SC_Item { KUid = uid };
        foreach (var item in items)
        {
            // The caller's item objects are changed in place: each is marked used and appraised
            // before it is added to the update.
            item.UseFlag = true;
            item.Flg = PROTO_ITEM_FLAG.PROTO_ITEM_FLAG_APPRAISAL;
            update.Items.Add(item);
        }
        Receive(LSSPROTO.LSSPROTO_ITEM_FUNC, update);
        // The uid is returned so that a test can assign it to MainPlayerUid in the same statement.
        return uid;
    }

    // job: open the backpack and see the server's items; discard one through its info and the item operate dialog
    [Fact]
    public void BackpackShowsTheServersItemsAndDiscardSendsTheChosenCount()
    {
        InitManagers();
        // MainPlayerUid is static and shared by every test, so it is saved here and restored in
        // finally.
        string main = PlayerDataHolder.MainPlayerUid;
        PlayerDataHolder.MainPlayerUid = BagRole("bag-role", new Proto_ItemData { Index = 9, Id = 2002, Name = "面包", Pile = 5, Type = 30 });
        try
        {
            var bag = OpenPanel<BackPackPanel>(p => p.Open());
            bag.m_Tog_Tab_1.isOn = true;   // the bag tab and its "all" page, as the prefab has them on
            bag.m_ChildBackPackPanel.m_Tog_All.isOn = true;
            // A bag cell's position is the item index minus 8, the equipment cells coming first;
            // item index 9 appears in cell 1.
            var cell = bag.m_ChildBackPackPanel.m_Com_Back.m_Com_Items[1];
            Assert.Equal("5", cell.m_Txt_Num.text);
            Assert.Equal("获取数据", LastSent<Proto_CS_PetExpPotion>(LSSPROTO.LSSPROTO_PETEXPPOTION_FUNC).Type);

            cell.Button.onClick(cell.collector.gameObject);
            var info = UIManager.GetUIPanel<ItemInfoPanel>();
            RunUntil(() => info.eUIState == EUIState.Open);
            info.m_Btn_ItemDiscard.onClick.Invoke();
            var op = UIManager.GetUIPanel<ItemOperatePanel>();
            RunUntil(() => op.eUIState == EUIState.Open);
            Assert.Equal("丢弃物品", op.m_Txt_Title.text);
            // The slider sets 3 of the pile of 5, and that count is what the discard sends.
            op.m_Sld_Num.value = 3;
            op.m_Btn_Submit.onClick.Invoke();

            var sent = LastSent<Proto_CS_Backpack>(LSSPROTO.LSSPROTO_BACKPACK_FUNC);
            Assert.Equal("丢弃道具", sent.Type);
            Assert.Equal(9, sent.Haveitemindex);
            Assert.Equal(3, sent.Num);
            Assert.Equal("bag-role", sent.KUid);
            info.Close();
            bag.Close();
        }
        finally
        {
            PlayerDataHolder.MainPlayerUid = main;
        }
    }

    // job: choose an item — the server's list opens the choose panel, one line an item id (the larger count first);
    // Sure without a choice only tips; the chosen item is used on the pet the list was asked for
    [Fact]
    public void ServersItemListOpensTheChoosePanelAndUsesTheChosenItem()
    {
        InitManagers();
        Manager<ItemManager>.Instance.OpenChoseItem("获取道具", 1, "chose-role", 2);
        // Asking for the list already sends the pet index, 2, to the server.
        Assert.Equal(2, LastSent<Proto_CS_ItemList>(LSSPROTO.LSSPROTO_ITEM_LIST_FUNC).PetIndex);
        var list = new Proto_SC_ItemList { ListType = 1, PetIndex = 2, KUid = "chose-role" };
        list.List.Add(new Proto_ItemData { Id = 2002, Name = "面包", Index = 11, Pile = 4 });
        list.List.Add(new Proto_ItemData { Id = 4001, Name = "忠诚果", Index = 9, Pile = 2 });
        list.List.Add(new Proto_ItemData { Id = 4001, Name = "忠诚果", Index = 10, Pile = 3 });
        Receive(LSSPROTO.LSSPROTO_ITEM_LIST_FUNC, list);

        var panel = UIManager.GetUIPanel<ChoseItemPanel>();
        RunUntil(() => panel.eUIState == EUIState.Open);
        Assert.Equal("提升忠诚", panel.m_Txt_Title.text);
        var lines = (Dictionary<int, Com_ChoseItem>)typeof(ChoseItemPanel).GetField("m_ComDict", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(panel);
        Assert.Equal(2, lines.Count);
        Assert.Equal("忠诚果", lines[0].m_Txt_Name.text);

        // Generated protobuf messages compare by field value, so the asserts below detect any new
        // message of this id.
        var asked = LastSent<Proto_CS_ItemList>(LSSPROTO.LSSPROTO_ITEM_LIST_FUNC);
        panel.m_Btn_Sure.onClick.Invoke();
        Assert.Equal(asked, LastSent<Proto_CS_ItemList>(LSSPROTO.LSSPROTO_ITEM_LIST_FUNC));
        lines[0].button.onClick.Invoke();
        panel.m_Btn_Sure.onClick.Invoke();
        var used = LastSent<Proto_CS_ItemList>(LSSPROTO.LSSPROTO_ITEM_LIST_FUNC);
        Assert.Equal("使用道具", used.Type);
        // The use sends bag index 9, the first of the two 4001 rows.
        Assert.Equal(9, used.BagIndex);
        Assert.Equal(2, used.PetIndex);
        panel.m_Btn_Close.onClick.Invoke();   // the close button clears the choice (a use keeps the panel open)
    }

    // the item info of an item the item table lacks opens on the server's name; shown next, a dated item keeps its
    // expiry date as the seconds pass (the countdown of the item before stops writing over it)
    [Fact]
    public void TheItemInfoShowsAnItemTheTableLacksAndKeepsTheDateOfTheNextItem()
    {
        InitManagers();
        var items = Manager<ItemManager>.Instance;
        var info = UIManager.GetUIPanel<ItemInfoPanel>();
        // The expiry is one hour past the server's time, so this item shows a remaining time.
        items.ShowItem(new Proto_ItemData { Id = 9999999, Name = "新道具", Pile = 1, Type = 30, UseFlag = true, Flg = PROTO_ITEM_FLAG.PROTO_ITEM_FLAG_APPRAISAL, ExpireSec = TimeManager.GetServerTime() + 3600 },
            Vector2.zero, new Vector2(0.5f, 0.5f), new Vector2(0.5f, 0.5f));
        RunUntil(() => info.eUIState == EUIState.Open);
        Assert.Equal("新道具", info.m_Txt_Name.text);
        Assert.StartsWith("剩余时间：", info.m_Txt_RemainTime.text);

        // This item carries a fixed expiry date instead of a countdown.
        items.ShowItem(new Proto_ItemData { Id = 2002, Name = "面包", Pile = 1, Type = 30, UseFlag = true, Flg = PROTO_ITEM_FLAG.PROTO_ITEM_FLAG_APPRAISAL, ExpiredDate = 1800000000 },
            Vector2.zero, new Vector2(0.5f, 0.5f), new Vector2(0.5f, 0.5f));
        string date = info.m_Txt_RemainTime.text;
        Assert.StartsWith("到期时间：", date);
        // These are two ticks. The text must still be the date afterwards; a countdown left from
        // the first item must not replace it.
        Timer.Update(1f, 1f, 1);    // a second, as HotfixEntry's update hands it to the timers
        Timer.Update(1f, 1f, 2);
        Assert.Equal(date, info.m_Txt_RemainTime.text);
        info.Close();
    }

    // the server's list after a use, re-sorted by count, keeps the chosen item chosen; used up, the choice is gone
    [Fact]
    public void TheChoosePanelKeepsTheChosenItemWhenTheListComesBackReSorted()
    {
        InitManagers();
        // Every list is for pet 2 of the same role, so only the rows change between the replies
        // below.
        Proto_SC_ItemList List(params (int id, int index, int pile)[] items)
        {
            var list = new Proto_SC_ItemList { ListType = 1, PetIndex = 2, KUid = "chose-role" };
            foreach (var (id, index, pile) in items) list.List.Add(new Proto_ItemData { Id = id, Name = "道具" + id, Index = index, Pile = pile });
            return list;
        }
        Receive(LSSPROTO.LSSPROTO_ITEM_LIST_FUNC, List((4001, 9, 4), (2002, 11, 3)));
        var panel = UIManager.GetUIPanel<ChoseItemPanel>();
        RunUntil(() => panel.eUIState == EUIState.Open);
        var lines = (Dictionary<int, Com_ChoseItem>)typeof(ChoseItemPanel).GetField("m_ComDict", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(panel);
        lines[0].button.onClick.Invoke();
        panel.m_Btn_Sure.onClick.Invoke();
        Assert.Equal(9, LastSent<Proto_CS_ItemList>(LSSPROTO.LSSPROTO_ITEM_LIST_FUNC).BagIndex);

        // With 1 left, 4001 now sorts after the bread's 3, but the choice follows the item and not
        // the line, so index 9 is sent again.
        Receive(LSSPROTO.LSSPROTO_ITEM_LIST_FUNC, List((4001, 9, 1), (2002, 11, 3)));
        panel.m_Btn_Sure.onClick.Invoke();
        Assert.Equal(9, LastSent<Proto_CS_ItemList>(LSSPROTO.LSSPROTO_ITEM_LIST_FUNC).BagIndex);

        // With 4001 gone from the list, the choice is cleared. The last message is taken before
        // Sure, so the assert proves Sure sent nothing.
        Receive(LSSPROTO.LSSPROTO_ITEM_LIST_FUNC, List((2002, 11, 3)));
        var used = LastSent<Proto_CS_ItemList>(LSSPROTO.LSSPROTO_ITEM_LIST_FUNC);
        panel.m_Btn_Sure.onClick.Invoke();   // nothing chosen: only a tip
        Assert.Equal(used, LastSent<Proto_CS_ItemList>(LSSPROTO.LSSPROTO_ITEM_LIST_FUNC));
        panel.m_Btn_Close.onClick.Invoke();
    }

    // job: craft — the toolbar's make button asks for the first recipe, the server's recipe data opens the make screen,
    // its gem slot chooses a gem of the bag, and its make button sends the recipe, the count and the gem
    [Fact]
    public void MakeButtonAsksForTheRecipeAndTheScreenSendsTheMaking()
    {
        InitManagers();
        string main = PlayerDataHolder.MainPlayerUid;
        // The gem goes into bag index 10; it is the bag index the make request sends.
        PlayerDataHolder.MainPlayerUid = BagRole("make-role", new Proto_ItemData { Index = 10, Id = 3001, Name = "红宝石", Pile = 2, Type = 38 });
        try
        {
            var bar = OpenPanel<ToolbarPanel>(p => p.Open());
            bar.m_Btn_Manufacture.onClick.Invoke();
            var ask = LastSent<Proto_CS_Recipe>(LSSPROTO.LSSPROTO_RECIPE_FUNC);
            Assert.Equal("获取数据", ask.Type);
            Assert.Equal(1, ask.Id);   // the shipped recipe of 铜剑

            var data = new Proto_SC_Recipe { Type = "发送制造数据", Data2 = new Proto_RecipeOne { Id = 1, Canmake = true, Maxnum = 3, Gold = 10, Item = new Proto_ItemData { Id = 2001, Name = "铜剑" } } };
            Receive(LSSPROTO.LSSPROTO_RECIPE_FUNC, data);
            var panel = UIManager.GetUIPanel<makePanel>();
            RunUntil(() => panel.eUIState == EUIState.Open);
            Assert.Equal("制造", panel.m_Txt_Title.text);
            // The same recipe data is received again, this time by the screen that is already
            // open.
            Receive(LSSPROTO.LSSPROTO_RECIPE_FUNC, data);
            panel.m_Com_itemGem.Button.onClick(panel.m_Com_itemGem.collector.gameObject);   // the gem slot: choose a gem of the bag
            var gems = UIManager.GetUIPanel<ChoseItemPanel>();
            RunUntil(() => gems.eUIState == EUIState.Open);
            var lines = (Dictionary<int, Com_ChoseItem>)typeof(ChoseItemPanel).GetField("m_ComDict", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(gems);
            lines[0].button.onClick.Invoke();
            gems.m_Btn_Sure.onClick.Invoke();
            panel.m_Btn_MakeSubmit.onClick.Invoke();
            var sent = LastSent<Proto_CS_Recipe>(LSSPROTO.LSSPROTO_RECIPE_FUNC);
            Assert.Equal("制造道具", sent.Type);
            Assert.Equal(1, sent.Id);
            // Maxnum is 3, but the count was never changed, so the request sends 1.
            Assert.Equal(1, sent.Num);
            Assert.Equal(10, sent.Haveitemindex);
            panel.Close();
            bar.Close();
        }
        finally
        {
            PlayerDataHolder.MainPlayerUid = main;
        }
    }

    // job: quick-equip — a better equipment that the role's job can wear, got for the first time, makes the toolbar open
    // the quick-equip panel with the role's name (the server's player update), whose button puts it on and, with no record left, closes the panel
    [Fact]
    public void QuickEquipOpensFromTheToolbarAndUsesTheRecordedEquipment()
    {
        InitManagers();
        // the role's name, as the server sends it on entering (before it is the main role: no window title here)
        var name = new Proto_SC_UpdatePlayer { KUid = "equip-role" };
        name.Players.Add(new Proto_PlayerUpdate { Type = PROTO_PLAYER_TYPE.PROTO_PLAYER_TYPE_NAME, Name = "Hero" });
        // The name arrives before the role becomes the main role, as it does when the server sends
        // it on entering.
        Receive(LSSPROTO.LSSPROTO_UPDATE_PLAYER_FUNC, name);
        string main = PlayerDataHolder.MainPlayerUid;
        PlayerDataHolder.MainPlayerUid = "equip-role";
        var items = Manager<ItemManager>.Instance;
        // FastEquip and FastEquipDict outlive the test, so the first is restored and the role's
        // record is removed in finally.
        bool quick = items.FastEquip;
        items.FastEquip = true;
        try
        {
            var bar = OpenPanel<ToolbarPanel>(p => p.Open());
            // a new time on each run: the first getting of an equipment is remembered
            BagRole("equip-role", new Proto_ItemData { Index = 12, Id = 2001, Name = "铜剑", Pile = 1, Type = 0, Time = Environment.TickCount, Equip = new Proto_EquipData { AttackPower = 20 } });
            var panel = UIManager.GetUIPanel<FastEquipPanel>();
            RunUntil(() => panel.eUIState == EUIState.Open);
            Assert.Equal("Hero", panel.m_Txt_Name.text);

            panel.m_Btn_FastEquip.onClick.Invoke();
            var used = LastSent<Proto_CS_UseItem>(LSSPROTO.LSSPROTO_USE_ITEM_FUNC);
            Assert.Equal(12, used.Haveitemindex);
            Assert.Equal("equip-role", used.KUid);
            // Using the item empties the role's record, and an empty record closes the panel.
            Assert.Empty(items.FastEquipDict["equip-role"]);
            Assert.Equal(EUIState.Destroy, panel.eUIState);
            bar.Close();
        }
        finally
        {
            items.FastEquipDict.Remove("equip-role");
            items.FastEquip = quick;
            PlayerDataHolder.MainPlayerUid = main;
        }
    }

    // job: the warehouse — with a month card the bag's warehouse tab asks for the bank; its items open the warehouse beside
    // the bag; a bag item's Put-in stores it, a warehouse item's info (asked from the server) takes it out
    [Fact]
    public void WarehouseTabOpensTheBankAndMovesItemsInAndOut()
    {
        InitManagers();
        string main = PlayerDataHolder.MainPlayerUid;
        PlayerDataHolder.MainPlayerUid = BagRole("bank-role", new Proto_ItemData { Index = 9, Id = 2002, Name = "面包", Pile = 5, Type = 30 });
        // A month card still valid for another hour, so the bag's warehouse tab is available.
        PlayerDataHolder.GetPlayerFromUid("bank-role").MonthCardTime = TimeManager.GetServerTime() + 3600;
        try
        {
            var bag = OpenPanel<BackPackPanel>(p => p.Open());
            bag.m_Tog_Tab_2.isOn = true;
            Assert.Equal("远程个人道具仓库", LastSent<Proto_CS_Activity>(LSSPROTO.LSSPROTO_ACTIVITY_FUNC).Type);
            var bank = new Proto_SC_Bank { Type = "更新道具", GridNum = 10, KUid = "bank-role" };
            // The warehouse item is at index 0, so it appears in the warehouse's Cell0 below.
            bank.UpdateItem.Add(new Proto_Bank_UpdateItem { Index = 0, Id = 2001, Itemid = 2001, Pile = 1 });
            Receive(LSSPROTO.LSSPROTO_BANK_FUNC, bank);
            var wh = UIManager.GetChildPanel<ChildWareHousePanel>();
            RunUntil(() => wh.eUIState == EUIState.Open);

            wh.m_Tog_All.isOn = true;
            // Bag index 9 shows in bag cell 1 here too, which is index minus 8.
            var cell = wh.m_Com_Back.m_Com_Items[1];
            cell.Button.onClick(cell.collector.gameObject);
            var info = UIManager.GetUIPanel<ItemInfoPanel>();
            RunUntil(() => info.eUIState == EUIState.Open);
            info.m_Btn_Putin.onClick.Invoke();
            var sent = LastSent<Proto_CS_Bank>(LSSPROTO.LSSPROTO_BANK_FUNC);
            Assert.Equal("存道具", sent.Type);
            // Put-in sends the bag index of the item, 9, in the index list.
            Assert.Equal(new[] { 9 }, sent.IndexList);

            var slot = wh.m_GRoll_WareHouse.transform.Find("Cell0").gameObject;
            slot.GetComponent<CustomButton>().onClick.Invoke();
            Assert.Equal("获取道具信息", LastSent<Proto_CS_Bank>(LSSPROTO.LSSPROTO_BANK_FUNC).Type);
            var detail = new Proto_ItemData { Index = 0, Id = 2001, Name = "铜剑", Pile = 1, Type = 0, UseFlag = true, Equip = new Proto_EquipData() };
            // The detail comes as a message field here; the account bank sends it as bytes
            // instead.
            Receive(LSSPROTO.LSSPROTO_BANK_FUNC, new Proto_SC_Bank { Type = "更新道具详细信息", ItemDetail = detail, KUid = "bank-role" });
            RunUntil(() => info.eUIState == EUIState.Open);
            info.m_Btn_TakeOut.onClick.Invoke();
            sent = LastSent<Proto_CS_Bank>(LSSPROTO.LSSPROTO_BANK_FUNC);
            Assert.Equal("取道具", sent.Type);
            Assert.Equal(new[] { 0 }, sent.IndexList);
            bag.Close();
        }
        finally
        {
            // Opening the bank from the bag sets this flag, which outlives the test.
            Manager<RoleManager>.Instance.OpenBankFromBag = false;
            PlayerDataHolder.MainPlayerUid = main;
        }
    }

    // the main UI's toolbar and middle buttons (one custom repel group) stay side by side; a full-screen panel (group 511)
    // hides the middle buttons and leaves the toolbar open, and shows them again when it closes
    [Fact]
    public void MainUIPanelsOfOneGroupStayOpenAndAFullScreenPanelHidesThemUntilItCloses()
    {
        InitManagers();
        // The main UI's panels also call on these two managers, beyond the common set.
        Manager<FamilyManager>.Instance.Init();
        Manager<BattleManager>.Instance.Init();
        string main = PlayerDataHolder.MainPlayerUid;
        PlayerDataHolder.MainPlayerUid = "main-ui-role";
        try
        {
            var middle = OpenPanel<MiddleBtnsPanel>(p => p.Open());
            var bar = OpenPanel<ToolbarPanel>(p => p.Open());
            Assert.True(middle.collector.gameObject.activeSelf);
            bar.m_Btn_Item.onClick.Invoke();
            var bag = UIManager.GetUIPanel<BackPackPanel>();
            RunUntil(() => bag.eUIState == EUIState.Open);
            // The backpack is full-screen, so it hides the middle buttons but not the toolbar.
            Assert.False(middle.collector.gameObject.activeSelf);
            Assert.Equal(EUIState.Open, bar.eUIState);
            bag.Close();
            // Closing the backpack is enough to show them again; no frame has to run.
            Assert.True(middle.collector.gameObject.activeSelf);
            bar.Close();
            middle.Close();
        }
        finally
        {
            PlayerDataHolder.MainPlayerUid = main;
        }
    }

    // job: compare equipment — a bag equipment of a kind the role wears opens the compare panel, the worn one beside it;
    // its use button puts it on
    [Fact]
    public void AnEquipmentOfAWornKindOpensTheCompareAndItsUseSendsIt()
    {
        InitManagers();
        string main = PlayerDataHolder.MainPlayerUid;
        PlayerDataHolder.MainPlayerUid = BagRole("compare-role",
            new Proto_ItemData { Index = 2, Id = 2001, Name = "铜剑", Pile = 1, Type = 0, Equip = new Proto_EquipData { AttackPower = 10 } },
            new Proto_ItemData { Index = 11, Id = 2001, Name = "铜剑", Pile = 1, Type = 0, Equip = new Proto_EquipData { AttackPower = 15 } });
        try
        {
            var bag = OpenPanel<BackPackPanel>(p => p.Open());
            bag.m_Tog_Tab_1.isOn = true;
            bag.m_ChildBackPackPanel.m_Tog_All.isOn = true;
            var cell = bag.m_ChildBackPackPanel.m_Com_Back.m_Com_Items[3];
            cell.Button.onClick(cell.collector.gameObject);
            var compare = UIManager.GetUIPanel<EquipComparePanel>();
            RunUntil(() => compare.eUIState == EUIState.Open && compare.collector.gameObject.activeSelf);
            // The clicked sword with 15 is the base; the worn sword with 10 is shown beside it for
            // comparison.
            Assert.Equal("15", compare.m_Com_BaseEquip.m_Com_ItemAttributes.m_Com_AttackPower.m_Txt_Attr.text);
            Assert.Equal("10", compare.m_Com_CompareEquip.m_Com_ItemAttributes.m_Com_AttackPower.m_Txt_Attr.text);

            compare.m_Com_BaseEquip.m_Btn_EquipUse.onClick.Invoke();
            Assert.Equal(11, LastSent<Proto_CS_UseItem>(LSSPROTO.LSSPROTO_USE_ITEM_FUNC).Haveitemindex);
            Assert.Equal(EUIState.Destroy, compare.eUIState);
            bag.Close();
        }
        finally
        {
            Manager<ItemManager>.Instance.FastEquipDict.Remove("compare-role");   // the better sword is also recorded for quick-equip
            PlayerDataHolder.MainPlayerUid = main;
        }
    }

    // job: an item's info shows where it comes from; a make source opens the make screen, which asks for its first recipe
    [Fact]
    public void AnItemsSourceOpensTheMakeScreen()
    {
        InitManagers();
        string main = PlayerDataHolder.MainPlayerUid;
        // Its item info lists a single source.
        PlayerDataHolder.MainPlayerUid = BagRole("source-role", new Proto_ItemData { Index = 8, Id = 2001, Name = "铜剑", Pile = 1, Type = 0, Equip = new Proto_EquipData() });   // its source 1: the make screen's equipment page
        try
        {
            var bag = OpenPanel<BackPackPanel>(p => p.Open());
            bag.m_Tog_Tab_1.isOn = true;
            bag.m_ChildBackPackPanel.m_Tog_All.isOn = true;
            var cell = bag.m_ChildBackPackPanel.m_Com_Back.m_Com_Items[0];
            cell.Button.onClick(cell.collector.gameObject);
            var info = UIManager.GetUIPanel<ItemInfoPanel>();
            RunUntil(() => info.eUIState == EUIState.Open);
            Assert.Equal("制造", info.m_Com_ItemSource1.m_Txt_Title.text);
            Assert.False(info.m_Com_ItemSource2.collector.gameObject.activeSelf);

            info.m_Com_ItemSource1.collector.GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
            var ask = LastSent<Proto_CS_Recipe>(LSSPROTO.LSSPROTO_RECIPE_FUNC);
            Assert.Equal("获取数据", ask.Type);
            // The make screen asks for the first recipe of its equipment page, as the config holds
            // it.
            Assert.Equal(Manager<MakeManager>.Instance.EquipConfig[1][0].Id, ask.Id);
            Assert.Equal("source-role", ask.KUid);
            info.Close();
            bag.Close();
        }
        finally
        {
            Manager<ItemManager>.Instance.FastEquipDict.Remove("source-role");   // the sword is also recorded for quick-equip
            PlayerDataHolder.MainPlayerUid = main;
        }
    }

    // job: the middle buttons — the server's unread mail shows the mail button with its count; it opens the mail page
    [Fact]
    public void UnreadMailShowsTheMailButtonWhichOpensTheMail()
    {
        InitManagers();
        Manager<FamilyManager>.Instance.Init();
        Manager<BattleManager>.Instance.Init();
        Manager<ChatManager>.Instance.Init();
        string main = PlayerDataHolder.MainPlayerUid;
        PlayerDataHolder.MainPlayerUid = "mail-role";
        // The panel is fetched before try so that finally can close it even when an assert fails.
        var friend = UIManager.GetUIPanel<FriendPanel>();
        try
        {
            var middle = OpenPanel<MiddleBtnsPanel>(p => p.Open());
            // The button is hidden first, so the assert below proves the mail message is what
            // shows it.
            middle.m_Btn_Mail.gameObject.SetActive(false);
            var mail = new Proto_SC_Mail { KUid = "mail-role" };
            mail.Mail.Add(new Proto_SC_MailInfo { Id = "m1", Isred = true, KUid = "mail-role" });
            Receive(LSSPROTO.LSSPROTO_MAIL_FUNC, mail);
            Assert.True(middle.m_Btn_Mail.gameObject.activeSelf);
            Assert.Equal("1", middle.m_Txt_MailNum.text);

            middle.m_Btn_Mail.onClick.Invoke();
            RunUntil(() => friend.eUIState == EUIState.Open);
            Assert.Equal("邮 件", friend.m_Txt_Title.text);
            middle.Close();
        }
        finally
        {
            friend.Close();
            // The unread mail lights a red dot that would otherwise outlive the test.
            Manager<ChatManager>.Instance.CleanMailRedDot("mail-role");
            PlayerDataHolder.MainPlayerUid = main;
        }
    }

    // the account warehouse: its tab asks for the account bank; taking a pile out asks for the count and sends the chosen one
    [Fact]
    public void TakingAPileOutOfTheAccountWarehouseAsksForTheCount()
    {
        InitManagers();
        string main = PlayerDataHolder.MainPlayerUid;
        PlayerDataHolder.MainPlayerUid = BagRole("account-role");
        PlayerDataHolder.GetPlayerFromUid("account-role").MonthCardTime = TimeManager.GetServerTime() + 3600;
        try
        {
            var bag = OpenPanel<BackPackPanel>(p => p.Open());
            bag.m_Tog_Tab_2.isOn = true;
            // This first, empty bank reply opens the warehouse page; the account tab is switched
            // to only after it.
            Receive(LSSPROTO.LSSPROTO_BANK_FUNC, new Proto_SC_Bank { Type = "更新道具", GridNum = 10, KUid = "account-role" });
            var wh = UIManager.GetChildPanel<ChildWareHousePanel>();
            RunUntil(() => wh.eUIState == EUIState.Open);
            wh.m_Tog_Account.isOn = true;
            Assert.Equal("远程账号道具仓库", LastSent<Proto_CS_Activity>(LSSPROTO.LSSPROTO_ACTIVITY_FUNC).Type);
            var bank = new Proto_SC_Bank { Type = "更新道具", GridNum = 10, KUid = "account-role" };
            bank.UpdateItem.Add(new Proto_Bank_UpdateItem { Index = 3, Id = 2002, Itemid = 2002, Pile = 4 });
            Receive(LSSPROTO.LSSPROTO_ACCOUNT_BANK_FUNC, bank);

            var slot = wh.m_GRoll_WareHouse.transform.Find("Cell0").gameObject;
            Assert.True(slot.activeSelf);   // the account warehouse's cells (its config's item pool)
            slot.GetComponent<CustomButton>().onClick.Invoke();
            Assert.Equal("获取道具信息", LastSent<Proto_CS_Bank>(LSSPROTO.LSSPROTO_ACCOUNT_BANK_FUNC).Type);
            var detail = new Proto_ItemData { Index = 3, Id = 2002, Name = "面包", Pile = 4, Type = 30, UseFlag = true };
            // The account bank sends the item detail as serialized bytes rather than as a message
            // field.
            Receive(LSSPROTO.LSSPROTO_ACCOUNT_BANK_FUNC, new Proto_SC_Bank { Type = "更新道具详细信息", ItemByte = detail.ToByteString(), KUid = "account-role" });
            var info = UIManager.GetUIPanel<ItemInfoPanel>();
            RunUntil(() => info.eUIState == EUIState.Open);
            info.m_Btn_TakeOut.onClick.Invoke();
            var num = UIManager.GetUIPanel<SelectNumPanel>();
            RunUntil(() => num.eUIState == EUIState.Open);
            // The count starts at 1; plus makes it 2, of the pile of 4.
            num.m_Btn_add.onClick.Invoke();
            num.m_Btn_confirm.onClick.Invoke();
            var sent = LastSent<Proto_CS_Bank>(LSSPROTO.LSSPROTO_ACCOUNT_BANK_FUNC);
            Assert.Equal("取道具", sent.Type);
            Assert.Equal(2, sent.Num);
            Assert.Equal(new[] { 3 }, sent.IndexList);
            bag.Close();
        }
        finally
        {
            Manager<RoleManager>.Instance.OpenBankFromBag = false;
            PlayerDataHolder.MainPlayerUid = main;
        }
    }

    // job: the toolbar's multi button opens the multi-role panel with the roles of the server's multi info
    [Fact]
    public void TheToolbarsMultiButtonShowsTheServersRoles()
    {
        InitManagers();
        string main = PlayerDataHolder.MainPlayerUid;
        PlayerDataHolder.MainPlayerUid = "multi-role";
        // MultiInfo is shared manager state, so it is restored in finally.
        var multiBefore = Manager<TeamManager>.Instance.MultiInfo;
        var multi = new Proto_SC_Multi { Type = "多控信息", KUid = "multi-role" };
        multi.Players.Add(new Proto_PlayerInfo { Uid = "multi-role", Name = "Hero", Online = 1, Level = 3 });
        Receive(LSSPROTO.LSSPROTO_MULTI_FUNC, multi);
        try
        {
            var bar = OpenPanel<ToolbarPanel>(p => p.Open());
            bar.m_Btn_Mulit.onClick.Invoke();
            var panel = UIManager.GetUIPanel<MulitPanel>();
            RunUntil(() => panel.eUIState == EUIState.Open);
            Assert.Equal("Hero", panel.m_Com_BtnMulit1.m_Txt_PlayerName.text);
            panel.Close();
            bar.Close();
        }
        finally
        {
            Manager<TeamManager>.Instance.MultiInfo = multiBefore;
            PlayerDataHolder.MainPlayerUid = main;
        }
    }

    // job: split an item — a pile's split sends the chosen count; a single item is refused with a tip and no count is asked
    // for, and a split on a full bag is refused with a tip and not sent
    [Fact]
    public void SplittingAPileSendsTheCountAndASingleItemOrAFullBagIsRefused()
    {
        InitManagers();
        string main = PlayerDataHolder.MainPlayerUid;
        PlayerDataHolder.MainPlayerUid = BagRole("split-role", new Proto_ItemData { Index = 8, Id = 2002, Name = "面包", Pile = 1, Type = 30 },
            new Proto_ItemData { Index = 9, Id = 2002, Name = "面包", Pile = 5, Type = 30 });
        try
        {
            var bag = OpenPanel<BackPackPanel>(p => p.Open());
            bag.m_Tog_Tab_1.isOn = true;
            bag.m_ChildBackPackPanel.m_Tog_All.isOn = true;
            var info = UIManager.GetUIPanel<ItemInfoPanel>();
            var hint = UIManager.GetUIPanel<HintMessagePanel>();
            var op = UIManager.GetUIPanel<ItemOperatePanel>();
            // Opens the info of cell i and tries to split num items. It returns the tip's texts
            // joined by "|", or "" when no tip is open.
            Func<int, int, string> split = (i, num) =>
            {
                var cell = bag.m_ChildBackPackPanel.m_Com_Back.m_Com_Items[i];
                cell.Button.onClick(cell.collector.gameObject);
                RunUntil(() => info.eUIState == EUIState.Open);
                // Closing the tip first means an open tip afterwards is one this split produced.
                hint.Close();
                info.m_Btn_Split.onClick.Invoke();
                // The test waits a fixed number of frames here because either the count dialog or
                // a refusal may follow.
                EngineLoop.RunFrames(3);
                if (op.eUIState == EUIState.Open) { op.m_Sld_Num.value = num; op.m_Btn_Submit.onClick.Invoke(); EngineLoop.RunFrames(3); }
                return hint.eUIState == EUIState.Open ? string.Join("|", TextsUnder(hint.collector.gameObject)) : "";
            };
            Assert.Contains("只有1个道具，无法拆分", split(0, 1));
            Assert.NotEqual(EUIState.Open, op.eUIState);   // no count asked for

            // Cell 1 holds bag index 9 with a pile of 5; splitting 2 from it gives no tip.
            Assert.Equal("", split(1, 2));
            var sent = LastSent<Proto_CS_Backpack>(LSSPROTO.LSSPROTO_BACKPACK_FUNC);
            Assert.Equal(("拆分道具", 9, 2), (sent.Type, sent.Haveitemindex, sent.Num));

            var fill = new Proto_SC_Item { KUid = "split-role" };
            // Indices 10 to 19 plus the 8 and 9 already held take every bag cell of the 20.
            for (int i = 10; i < 20; i++) fill.Items.Add(new Proto_ItemData { Index = i, Id = 2002, Pile = 1, Type = 30, UseFlag = true });
            Receive(LSSPROTO.LSSPROTO_ITEM_FUNC, fill);
            Assert.Contains("背包已满，无法拆分", split(1, 3));
            // The split that was refused left the queue's last count at the earlier 2.
            Assert.Equal(2, LastSent<Proto_CS_Backpack>(LSSPROTO.LSSPROTO_BACKPACK_FUNC).Num);   // the refused split of 3 not sent
            info.Close();
            bag.Close();
        }
        finally
        {
            PlayerDataHolder.MainPlayerUid = main;
        }
    }

    // job: use an item on a target — the server's target list opens the select panel on the role and its pets; the
    // chosen pet is sent with the item's cell; an item used up meanwhile is refused with a tip
    [Fact]
    public void TheServersTargetListOpensTheSelectPanelAndUsesTheItemOnTheChosenPet()
    {
        InitManagers();
        string uid = BagRole("target-role", new Proto_ItemData { Index = 8, Id = 2002, Pile = 1, Type = 30 });
        var targets = new Proto_SC_Backpack { Type = "选择对象数据", KUid = uid, Haveitemindex = 8 };
        targets.Data.Add(new Proto_BackpackData { Id = 1, Name = "Hero", Pet = { new Client.Hotfix.Proto_BackpackDataPet { Id = 77, Name = "小狗" } } });
        Receive(LSSPROTO.LSSPROTO_BACKPACK_FUNC, targets);
        var panel = UIManager.GetUIPanel<SelectPanel>();
        RunUntil(() => panel.eUIState == EUIState.Open);
        try
        {
            Assert.Equal(("Hero", "小狗"), (panel.m_Com_UseItemSelectTog0.m_Txt_Name.text, panel.m_Com_UseItemSelectTog1.m_Txt_Name.text));
            panel.m_Com_UseItemSelectTog1.toggle.isOn = true;
            panel.m_Btn_Use.onClick.Invoke();
            var sent = LastSent<Proto_CS_Backpack>(LSSPROTO.LSSPROTO_BACKPACK_FUNC);
            Assert.Equal(("使用道具到指定对象", 8, 77), (sent.Type, sent.Haveitemindex, sent.Objindex));

            var hint = UIManager.GetUIPanel<HintMessagePanel>();
            hint.Close();
            // Only the client's copy is marked as unused; the server is not involved.
            PlayerDataHolder.GetItemDatasFromUid(uid)[8].useFlag = 0;
            panel.m_Btn_Use.onClick.Invoke();
            RunUntil(() => hint.eUIState == EUIState.Open);
            Assert.Contains("该道具已经消耗光了", string.Join("|", TextsUnder(hint.collector.gameObject)));
        }
        finally
        {
            panel.Close();
        }
    }

    // an item move swaps the two cells; the first empty cell is the first unused one past the 8 equipment cells, 0 when the bag is full
    [Fact]
    public void ItemMoveSwapsCellsAndTheFirstEmptyCellSkipsEquipment()
    {
        InitManagers();
        string uid = BagRole("move-role", new Proto_ItemData { Index = 8, Id = 3001, Pile = 1, Type = 30 }, new Proto_ItemData { Index = 2, Id = 10, Pile = 1, Type = 0 });
        var items = PlayerDataHolder.GetItemDatasFromUid(uid);
        // Index 8 is taken and index 2 is an equipment cell, so 9 is the first empty cell.
        Assert.Equal(9, Manager<ItemManager>.Instance.GetFirtEmptyCell(uid));

        Receive(LSSPROTO.LSSPROTO_ITEM_MOVE_FUNC, new Proto_SC_ItemMove { Fromindex = 2, Toindex = 12, KUid = uid });
        // The move empties the source cell, and the moved item is given its new index, 12.
        Assert.Equal(0, items[2].useFlag);
        Assert.Equal(10, items[12].data.Id);
        Assert.Equal(12, items[12].data.Index);

        var fill = new Proto_SC_Item { KUid = uid };
        for (int i = 8; i < 20; i++) fill.Items.Add(new Proto_ItemData { Index = i, Id = 3001, Pile = 1, Type = 30, UseFlag = true });
        Receive(LSSPROTO.LSSPROTO_ITEM_FUNC, fill);
        // With cells 8 to 19 all used, no cell is free and the method returns 0.
        Assert.Equal(0, Manager<ItemManager>.Instance.GetFirtEmptyCell(uid));
    }

    // job: a notice tip shows its text
    [Fact]
    public void ATipOpensTheHintPanelWithItsText()
    {
        InitManagers();
        var hint = UIManager.GetUIPanel<HintMessagePanel>();
        hint.Close();   // a tip another test left
        Manager<NotifyManager>.Instance.Tip("背包已满");
        RunUntil(() => hint.eUIState == EUIState.Open);
        Assert.Contains("背包已满", string.Join("|", TextsUnder(hint.collector.gameObject)));
        Manager<NotifyManager>.Instance.Tip("无法拆分");
        // A second tip while the panel is open replaces its text at once, without running any
        // frames.
        Assert.Contains("无法拆分", string.Join("|", TextsUnder(hint.collector.gameObject)));
    }

    // job: a help tip — the flurry PK screen's notice button opens the tips panel on its shipped row's title and text
    [Fact]
    public void TheNoticeButtonShowsItsTipsRow()
    {
        InitManagers();
        Manager<PVPActivityManager>.Instance.Init();
        // An empty flurry message is enough to open the flurry PK screen.
        Receive(LSSPROTO.LSSPROTO_FLURRYPK_BATTLE_FUNC, new Proto_SC_Flurry());
        var flurry = UIManager.GetUIPanel<FlurryPKPanel>();
        RunUntil(() => flurry.eUIState == EUIState.Open);
        var tips = UIManager.GetUIPanel<TipsPanel>();
        try
        {
            flurry.m_Btn_Notice.onClick.Invoke();
            RunUntil(() => tips.eUIState == EUIState.Open);
            Assert.Equal(("乱斗PK规则", "5人组队，由队长报名参加比赛。", true), (tips.m_Txt_Title.text, tips.m_Txt_Content.text, tips.collector.gameObject.activeSelf));
        }
        finally
        {
            tips.Close();
            flurry.Close();
        }
    }

    private static List<string> TextsUnder(GameObject root)
    {
        var texts = new List<string>();
        // The true argument also gathers text from inactive children.
        foreach (var t in root.GetComponentsInChildren<TMPro.TextMeshProUGUI>(true)) texts.Add(t.text);
        return texts;
    }

    // job: the two-choice dialog calls the left action on the left answer, the right one on the right, and closes
    [Fact]
    public void TwoChoiceDialogCallsBackOnEachAnswer()
    {
        InitManagers();
        string answer = null;
        Manager<NotifyManager>.Instance.ShowTowChoicePanel("取消", "确定", "要离开吗？", () => answer = "left", () => answer = "right");
        var panel = UIManager.GetUIPanel<TowChoiceBoxPanel>();
        RunUntil(() => panel.eUIState == EUIState.Open);
        Assert.Equal("要离开吗？", panel.m_Txt_ContentClient.text);
        panel.m_Btn_ChoiceLeft.onClick.Invoke();
        Assert.Equal("left", answer);
        // The same panel object opens again below; closing only changes its state.
        Assert.Equal(EUIState.Destroy, panel.eUIState);

        Manager<NotifyManager>.Instance.ShowTowChoicePanel("取消", "确定", "要离开吗？", () => answer = "left", () => answer = "right");
        RunUntil(() => panel.eUIState == EUIState.Open);
        panel.m_Btn_ChoiceRight.onClick.Invoke();
        Assert.Equal("right", answer);
    }

    // the confirm box queues applications: the latest shows; refusing it sends nothing and shows the one before,
    // whose accepting sends it and hides the box; the same player's application again while one counts down is ignored
    [Fact]
    public void TheApplyBoxAnswersTheLatestApplicationAndThenTheOneBefore()
    {
        InitManagers();
        // The mini chat's confirm box responds to the team messages only after this login.
        SocialTests.LoggedIn();   // the managers the mini chat hears
        var chat = UIManager.GetUIPanel<ChatPanel>();
        if (chat.eUIState != EUIState.Open) chat.Open();
        var mini = UIManager.GetChildPanel<Com_ChatMini>();
        RunUntil(() => chat.eUIState == EUIState.Open && mini.m_Btn_Send != null);
        try
        {
            var box = mini.m_Com_ApplyConfirm;
            // The third application comes from p1 again while p1's first one is still counting
            // down, so it is ignored. The latest shown is therefore p2's.
            foreach (var (team, uid, name) in new[] { ("T1", "p1", "小红"), ("T2", "p2", "小明"), ("T3", "p1", "小红") })
                Receive(LSSPROTO.LSSPROTO_TEAM_FUNC, new Proto_SC_Team { Type = "邀请组队", Id = team, Role = new Proto_PlayerInfo { Uid = uid, Name = name } });
            Assert.Equal("小明", box.m_Txt_Name.text);
            // This can be null when no team message was ever sent; the assert below then compares
            // null with null.
            string before = LastSent<Proto_CS_Team>(LSSPROTO.LSSPROTO_TEAM_FUNC)?.Id;
            box.m_Btn_Cancel.onClick.Invoke();
            Assert.Equal(before, LastSent<Proto_CS_Team>(LSSPROTO.LSSPROTO_TEAM_FUNC)?.Id);
            Assert.Equal("小红", box.m_Txt_Name.text);
            box.m_Btn_Submit.onClick.Invoke();
            Assert.Equal(("加入队伍", "T1"), (LastSent<Proto_CS_Team>(LSSPROTO.LSSPROTO_TEAM_FUNC).Type, LastSent<Proto_CS_Team>(LSSPROTO.LSSPROTO_TEAM_FUNC).Id));
            Assert.False(box.collector.gameObject.activeSelf);
        }
        finally
        {
            chat.Close();
        }
    }

    // job: the toolbar — the bag button opens the backpack; the server's area red point lights and clears the collection dot
    [Fact]
    public void ToolbarOpensTheBackpackAndShowsTheAreaRedPoint()
    {
        InitManagers();
        string main = PlayerDataHolder.MainPlayerUid;
        PlayerDataHolder.MainPlayerUid = "bar-role";
        try
        {
            var bar = OpenPanel<ToolbarPanel>(p => p.Open());
            var dot = bar.m_Btn_Collection.transform.Find("dot").gameObject;
            // The dot is turned off first, so the assert below proves the server's point is what
            // lights it.
            dot.SetActive(false);
            Receive(LSSPROTO.LSSPROTO_RED_POINT_FUNC, new Proto_SC_RedPoint { Type = PROTO_REDPOINT_TYPE.PROTO_REDPOINT_TYPE_AREA, Status = true, KUid = "bar-role" });
            Assert.True(dot.activeSelf);
            Receive(LSSPROTO.LSSPROTO_RED_POINT_FUNC, new Proto_SC_RedPoint { Type = PROTO_REDPOINT_TYPE.PROTO_REDPOINT_TYPE_AREA, Status = false, KUid = "other-role" });
            Assert.True(dot.activeSelf);   // another role's point leaves it
            Receive(LSSPROTO.LSSPROTO_RED_POINT_FUNC, new Proto_SC_RedPoint { Type = PROTO_REDPOINT_TYPE.PROTO_REDPOINT_TYPE_AREA, Status = false, KUid = "bar-role" });
            Assert.False(dot.activeSelf);

            bar.m_Btn_Item.onClick.Invoke();
            var bag = UIManager.GetUIPanel<BackPackPanel>();
            RunUntil(() => bag.eUIState == EUIState.Open);
            bag.Close();
            bar.Close();
        }
        finally
        {
            PlayerDataHolder.MainPlayerUid = main;
        }
    }

    // a red dot lights its parents up the tree; a parent clears only when none of its children is lit
    [Fact]
    public void RedDotsPropagateFromChildToParent()
    {
        InitManagers();
        var dots = Manager<RedDotManager>.Instance;
        var told = new List<(ERedDot, bool)>();
        // Only the changes of Friend itself reach this handler, and only when its state flips.
        var handle = dots.RegistRedEvent(ERedDot.Friend, (d, on) => told.Add((d, on)));
        try
        {
            dots.SetRed(ERedDot.Friend_Channel_Group, true);
            Assert.True(dots.GetRed(ERedDot.Friend_TempMessage));
            Assert.True(dots.GetRed(ERedDot.Friend));
            // Friend is already lit, so lighting a second child adds no event.
            dots.SetRed(ERedDot.Friend_Add, true);
            dots.SetRed(ERedDot.Friend_Channel_Group, false);
            Assert.False(dots.GetRed(ERedDot.Friend_TempMessage));
            Assert.True(dots.GetRed(ERedDot.Friend));
            dots.SetRed(ERedDot.Friend_Add, false);
            Assert.False(dots.GetRed(ERedDot.Friend));
            // Four SetRed calls produce two events: lit on the first child and cleared after the
            // last child.
            Assert.Equal(new[] { (ERedDot.Friend, true), (ERedDot.Friend, false) }, told);
        }
        finally
        {
            dots.UnRegistRedEvent(handle);
        }
    }

    private static SelectNumPanel OpenSelectNum(int max, Action<int> callback)
    {
        // The dialog needs no manager besides the UI, so only UIManager is initialized.
        UIManager.Init();
        var data = new SelectNumData { title = "拆分", message = "拆分数量", numtext = "数量", maxItemNum = max, defaultnum = "1", _callback = callback };
        var panel = UIManager.GetUIPanel<SelectNumPanel>();
        panel.Open(data);
        RunUntil(() => panel.eUIState == EUIState.Open);
        return panel;
    }

    // job: choose a count — plus, max and confirm hand the chosen count to the caller and close
    [Fact]
    public void SelectNumberHandsTheChosenCountToTheCaller()
    {
        int chosen = 0;
        var panel = OpenSelectNum(5, n => chosen = n);
        Assert.Equal("拆分", panel.m_Txt_Title.text);
        Assert.Equal("1", panel.m_ITxt_Num.text);

        panel.m_Btn_add.onClick.Invoke();
        Assert.Equal("2", panel.m_ITxt_Num.text);
        // Max sets the count to the maximum, 5, and that value reaches the callback.
        panel.m_Btn_Max.onClick.Invoke();
        panel.m_Btn_confirm.onClick.Invoke();

        Assert.Equal(5, chosen);
        Assert.Equal(EUIState.Destroy, panel.eUIState);
    }

    // the count stays between 1 and the maximum: plus and minus stop there, a typed count above it is cut,
    // an empty or zero count becomes 1 when the edit ends
    [Fact]
    public void SelectNumberKeepsTheCountBetweenOneAndTheMaximum()
    {
        var panel = OpenSelectNum(3, n => { });
        panel.m_Btn_Cut.onClick.Invoke();
        Assert.Equal("1", panel.m_ITxt_Num.text);
        panel.m_Btn_Max.onClick.Invoke();
        panel.m_Btn_add.onClick.Invoke();
        Assert.Equal("3", panel.m_ITxt_Num.text);

        // Setting the text is enough to cut 99 down to the maximum of 3. A 0 or an empty count
        // becomes 1 only when the edit ends, and setting the text in code does not end the edit,
        // so the test invokes onEndEdit itself.
        panel.m_ITxt_Num.text = "99";
        Assert.Equal("3", panel.m_ITxt_Num.text);
        panel.m_ITxt_Num.text = "0";
        panel.m_ITxt_Num.onEndEdit.Invoke(panel.m_ITxt_Num.text);
        Assert.Equal("1", panel.m_ITxt_Num.text);
        panel.m_ITxt_Num.text = "";
        panel.m_ITxt_Num.onEndEdit.Invoke(panel.m_ITxt_Num.text);
        Assert.Equal("1", panel.m_ITxt_Num.text);
        panel.Close();
    }

    private static ChangeNamePanel OpenChangeName(ChangeNameData.ChangeNameType type, Action<string> callback)
    {
        UIManager.Init();
        var data = new ChangeNameData { title = "改名", message = "请输入新名字", submitname = "确 定", defaultname = "旧名", type = type, _callback = callback };
        var panel = UIManager.GetUIPanel<ChangeNamePanel>();
        panel.Open(data);
        RunUntil(() => panel.eUIState == EUIState.Open);
        return panel;
    }

    // job: change a name — the role screen's rename button opens the dialog; the typed name is sent to the server
    [Fact]
    public void TheRoleScreensRenameSendsTheTypedName()
    {
        InitManagers();
        string main = PlayerDataHolder.MainPlayerUid;
        PlayerDataHolder.MainPlayerUid = "rename-role";
        var role = UIManager.GetUIPanel<RoleInfoPanel>();
        try
        {
            role.Open(false);
            var child = UIManager.GetChildPanel<RoleChildPanel>();
            RunUntil(() => child.eUIState == EUIState.Open);
            child.m_Btn_ChangeName.onClick.Invoke();
            var panel = UIManager.GetUIPanel<ChangeNamePanel>();
            RunUntil(() => panel.eUIState == EUIState.Open);
            Assert.Equal("修改名字", panel.m_Txt_SubTitle.text);

            panel.m_ITxt_Name.text = "小白";
            panel.m_Btn_Submit.onClick.Invoke();
            var sent = LastSent<Proto_CS_PlayerPoint>(LSSPROTO.LSSPROTO_PLAYER_POING_FUNC);
            Assert.Equal("修改名字", sent.Type);
            Assert.Equal("小白", sent.Name);
            Assert.Equal("rename-role", sent.KUid);
            panel.Close();
        }
        finally
        {
            role.Close();
            PlayerDataHolder.MainPlayerUid = main;
        }
    }

    // a name is cut to 6 characters (3 for a battle-pass name); a role's rename stays open for the server's answer, others close
    [Fact]
    public void ChangeNameCutsTooLongNamesAndKeepsARolesRenameOpen()
    {
        string named = null;
        var panel = OpenChangeName(ChangeNameData.ChangeNameType.Player, n => named = n);
        // Eight characters are cut to the first 6; the role's rename stays open for the server's
        // answer.
        panel.m_ITxt_Name.text = "一二三四五六七八";
        panel.m_Btn_Submit.onClick.Invoke();
        Assert.Equal("一二三四五六", named);
        Assert.Equal(EUIState.Open, panel.eUIState);
        panel.Close();

        panel = OpenChangeName(ChangeNameData.ChangeNameType.BPName, n => named = n);
        // A battle-pass name keeps 3 characters, so "ABCDE" becomes "ABC".
        panel.m_ITxt_Name.text = "ABCDE";
        panel.m_Btn_Submit.onClick.Invoke();
        Assert.Equal("ABC", named);
        Assert.Equal(EUIState.Destroy, panel.eUIState);   // other renames close the dialog
    }

    // the custom title's rename refuses an empty name and one with a colour tag (tips), and sends a plain one
    [Fact]
    public void TheCustomTitlesRenameRefusesAnEmptyOrTaggedName()
    {
        InitManagers();
        Manager<SkinManager>.Instance.Init();
        // Both uids are static and shared by every test, so both are restored in finally.
        string main = PlayerDataHolder.MainPlayerUid, select = PlayerDataHolder.SelectPlayerUid;
        PlayerDataHolder.MainPlayerUid = PlayerDataHolder.SelectPlayerUid = "title-role";
        var role = UIManager.GetUIPanel<RoleInfoPanel>();
        try
        {
            role.Open(false);
            RunUntil(() => role.eUIState == EUIState.Open);
            var page = UIManager.GetChildPanel<RoleChildPanel>();
            RunUntil(() => page.eUIState == EUIState.Open);
            page.m_Btn_OpenTitle.onClick.Invoke();
            Receive(LSSPROTO.LSSPROTO_TITLEEX_FUNC, new Proto_SC_TitleEx { KUid = "title-role", Type = "获取称号数据", Custom = "行者" });
            var titles = UIManager.GetChildPanel<RoleTitleChildPanel>();
            RunUntil(() => titles.eUIState == EUIState.Open);
            titles.m_Btn_CustomTitle.onClick.Invoke();
            var panel = UIManager.GetUIPanel<ChangeNamePanel>();
            RunUntil(() => panel.eUIState == EUIState.Open);
            var hint = UIManager.GetUIPanel<HintMessagePanel>();
            foreach (var (name, tip) in new[] { ("", "称号不能为空"), ("<color=red>", "自定义称号非法") })
            {
                // Each case closes the tip first and then waits for a new one. Each also checks
                // that no title change was sent; ?. covers the case where no message of this id
                // exists at all.
                hint.Close();
                panel.m_ITxt_Name.text = name;
                panel.m_Btn_Submit.onClick.Invoke();
                RunUntil(() => hint.eUIState == EUIState.Open);
                Assert.Contains(tip, string.Join("|", TextsUnder(hint.collector.gameObject)));
                Assert.NotEqual("修改自定义称号", LastSent<Proto_CS_TitleEx>(LSSPROTO.LSSPROTO_TITLEEX_FUNC)?.Type);
            }
            panel.m_ITxt_Name.text = "行者";
            panel.m_Btn_Submit.onClick.Invoke();
            var title = LastSent<Proto_CS_TitleEx>(LSSPROTO.LSSPROTO_TITLEEX_FUNC);
            Assert.Equal(("修改自定义称号", "行者"), (title.Type, title.Name));
            panel.Close();
        }
        finally
        {
            role.Close();
            PlayerDataHolder.MainPlayerUid = main;
            PlayerDataHolder.SelectPlayerUid = select;
        }
    }

    // job: invite a mercenary — the server's mercenary list is kept; the team leader's invite tips when the role's
    // reserves are too low, else sends 出战 for the resting mercenary
    [Fact]
    public void TheTeamsInviteSendsTheRestingMercenaryWhenTheReservesAllow()
    {
        InitManagers();
        Manager<MercenaryManager>.Instance.Init();
        Manager<FamilyManager>.Instance.Init();
        Manager<TaskManager>.Instance.Init();
        Manager<PVPActivityManager>.Instance.Init();
        Manager<MiniMapManager>.Instance.Init();
        string main = PlayerDataHolder.MainPlayerUid;
        PlayerDataHolder.MainPlayerUid = "merc-role";
        var side = UIManager.GetUIPanel<MissionSidebarPanel>();
        side.Open();
        try
        {
            // The sidebar and its managers take more frames to open than the default 10.
            RunUntil(() => side.eUIState == EUIState.Open, 100);
            side.m_Tog_Team.isOn = true;
            var team = new Proto_SC_Team { Type = "队伍全部信息", KUid = "merc-role" };
            team.AllInfo.Add(new Proto_TeamInfo { Index = 0, UseFlag = 1, Player = new Proto_PlayerInfo { Uid = "merc-role", Name = "Hero" } });
            // Every slot up to MAX_PARTY_MEMBER is filled; only slot 0 is used and it holds the
            // role. The slots are cleared in finally.
            for (int i = 1; i < CharacterDefine.MAX_PARTY_MEMBER; i++) team.AllInfo.Add(new Proto_TeamInfo { Index = i });
            Receive(LSSPROTO.LSSPROTO_TEAM_FUNC, team);
            var heads = new Proto_SC_Accompany { Type = "头像数据" };
            heads.HeadInfoList.Add(new Proto_MercenaryHeadInfo { Id = 2, Name = "佣兵乙", Status = 1, Usenum = 10 });
            heads.HeadInfoList.Add(new Proto_MercenaryHeadInfo { Id = 3, Name = "佣兵甲", Status = 0, Usenum = 10 });
            Receive(LSSPROTO.LSSPROTO_ACCOMPANY_FUNC, heads);
            var hint = UIManager.GetUIPanel<HintMessagePanel>();
            hint.Close();

            // Reserves of 5 and 5 are below both limits, 10 for life and 30 for magic, so the
            // invite shows only a tip.
            Receive(LSSPROTO.LSSPROTO_PLAYERBUFF_FUNC, new Proto_SC_PlayerBuff { KUid = "merc-role", HpfpHp = 5, HpfpFp = 5 });
            side.m_Com_Team.m_Btn_Mercenary.onClick.Invoke();
            RunUntil(() => hint.eUIState == EUIState.Open);
            Assert.Contains("需要生命储备高于10或魔力储备高于30才能邀请佣兵", string.Join("|", TextsUnder(hint.collector.gameObject)));
            // No accompany message was queued at all, so LastSent returns null.
            Assert.Null(LastSent<Proto_CS_Accompany>(LSSPROTO.LSSPROTO_ACCOMPANY_FUNC));

            // A life reserve of 50 is above 10, which is enough even though magic stays at 5.
            Receive(LSSPROTO.LSSPROTO_PLAYERBUFF_FUNC, new Proto_SC_PlayerBuff { KUid = "merc-role", HpfpHp = 50, HpfpFp = 5 });
            side.m_Com_Team.m_Btn_Mercenary.onClick.Invoke();
            var sent = LastSent<Proto_CS_Accompany>(LSSPROTO.LSSPROTO_ACCOMPANY_FUNC);
            // Id 3 is sent because it has status 0; id 2, with status 1, is passed over.
            Assert.Equal(("出战", 3), (sent.Type, sent.Id));
        }
        finally
        {
            side.Close();
            for (int i = 0; i < CharacterDefine.MAX_PARTY_MEMBER; i++) PlayerDataHolder.teamData[i] = null;
            PlayerDataHolder.MainPlayerUid = main;
        }
    }

    // job: exit the game — Back closes the dialog; Exit asks the application to quit (refused here by a wantsToQuit handler)
    [Fact]
    public void ExitAsksTheApplicationToQuitAndBackCloses()
    {
        UIManager.Init();
        var panel = UIManager.GetUIPanel<ExitPanel>();
        panel.Open();
        RunUntil(() => panel.eUIState == EUIState.Open);
        panel.m_Btn_Back.onClick.Invoke();
        Assert.Equal(EUIState.Destroy, panel.eUIState);

        int asked = 0;
        Func<bool> refuse = () => { asked++; return false; };
        // The handler refuses the quit and counts how many times it is asked. It is removed in
        // finally because the event is static.
        Application.wantsToQuit += refuse;
        try
        {
            panel.Open();
            RunUntil(() => panel.eUIState == EUIState.Open);
            panel.m_Btn_Exit.onClick.Invoke();
            // One frame is run after the click before the count is checked.
            EngineLoop.RunFrame();
            Assert.Equal(1, asked);
            Assert.False(EngineLoop.HasQuit);
        }
        finally
        {
            Application.wantsToQuit -= refuse;
            panel.Close();
        }
    }
}
