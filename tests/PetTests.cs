using System;
using System.Collections.Generic;
using System.Reflection;
using Elravex;
using Elravex.Client;
using Hotfix.Core;
using Hotfix.Core.NetProtobuf;
using Google.Protobuf;
using UnityEngine;
using Xunit;

// The pet screens, through the hotfix copy the tests reference.
[Collection("Game")]
public class PetTests
{
    /// <summary>
    /// Checks the condition before each frame, so a condition that already holds runs no frame. The
    /// final assert makes a condition still unmet after maxFrames fail the test instead of passing
    /// quietly.
    /// </summary>
    private static void RunUntil(Func<bool> done, int maxFrames = 10)
    {
        for (int i = 0; i < maxFrames && !done(); i++)
        {
            EngineLoop.RunFrame();
        }
        Assert.True(done());
    }

    /// <summary>A gear status on its blank layout: the layout's root is the button that the code asks for.</summary>
    private static (Com_PetAttrStatus, CustomButton) GearStatus()
    {
        // The placeholder layout stands in for the prefab, and its root carries the CustomButton
        // that the status's click is read from.
        GameObject go = UIPlaceholder.Create(typeof(Com_PetAttrStatus), null);
        var button = go.GetComponent<CustomButton>();
        var status = new Com_PetAttrStatus();
        status.InitGeneralObjects(go);
        return (status, button);
    }

    /// <summary>The managers the pet screens use, as HotfixEntry.Start and GameManagerHotfix bring them up on entering the game.</summary>
    private static void EnterGame(string uid)
    {
        UIManager.Init();
        ExternalAbManager.Init();
        Manager<ResourceManagerHotfix>.Instance.Init();
        Manager<NetManager>.Instance.Init();
        Manager<RoleManager>.Instance.Init();
        Manager<TeamManager>.Instance.Init();
        Manager<ItemManager>.Instance.Init();
        Manager<RedDotManager>.Instance.Init();
        Manager<NotifyManager>.Instance.Init();
        Manager<ChatManager>.Instance.Init();
        Manager<ActivityManager>.Instance.Init();
        Manager<PetManager>.Instance.Init();
        PlayerDataHolder.MainPlayerUid = uid;
        // Drains whatever the managers queued while starting, so a later Assert.Single(Sent())
        // sees only the frames the test itself caused.
        Sent();
    }

    /// <summary>A server message handed to the handler registered for it, as NetManager does with what the client reads.</summary>
    private static void Receive(LSSPROTO id, IMessage msg)
    {
        // receiveMsg is private and found by name, so renaming it turns this into a null reference
        // at run time. The id goes in as a short and the body as the serialized bytes, the two
        // arguments the method is invoked with.
        typeof(NetManager).GetMethod("receiveMsg", BindingFlags.Instance | BindingFlags.NonPublic)
            .Invoke(Manager<NetManager>.Instance, new object[] { (short)id, msg.ToByteArray() });
    }

    /// <summary>The frames queued for the server since the last call (id, body), taken off the client's send queue.</summary>
    private static List<(LSSPROTO id, byte[] body)> Sent()
    {
        // m_SendQueue is private and read by name, like receiveMsg above.
        var queue = (List<byte[]>)typeof(NetworkClient).GetField("m_SendQueue", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(NetworkManager.Client);
        var frames = new List<(LSSPROTO, byte[])>();
        // The read and the clear happen under one lock on the queue, so the frames returned are
        // exactly the ones removed.
        lock (queue)
        {
            // A fresh reader for each call, fed every queued buffer in order and splitting them
            // into (id, body) frames.
            var reader = new FrameReader();
            foreach (var frame in queue) reader.Feed(frame, frame.Length, (id, body) => frames.Add(((LSSPROTO)id, body)));
            // Clearing is what makes each call return only what was queued since the previous one.
            queue.Clear();
        }
        return frames;
    }

    /// <summary>The server's update of one pet slot: each value under its type.</summary>
    private static void UpdatePet(string uid, int index, params (PROTO_PET_TYPE type, Proto_PetInfo value)[] values)
    {
        // Useflg is always true, so every update marks the slot as holding a pet.
        var msg = new Proto_SC_UpdatePet { KUid = uid, Index = index, Useflg = true };
        foreach (var (type, value) in values) msg.Pets.Add(new Proto_PetData { Type = (int)type, Pet = value });
        Receive(LSSPROTO.LSSPROTO_UPDATE_PET_FUNC, msg);
    }

    private static PetMainPanel OpenPetScreen()
    {
        Manager<PetManager>.Instance.OpenPetMain();
        var panel = UIManager.GetUIPanel<PetMainPanel>();
        RunUntil(() => panel.eUIState == EUIState.Open);
        return panel;
    }

    /// <summary>Keys (or a mouse button) held for one frame, as HotfixEntry's update hands the frame to the hotkeys and screens.</summary>
    private static void Press(params KeyCode[] keys)
    {
        // The keys are held for exactly one dispatch of UpdateBeat and then released, so they
        // never stay down into the next frame.
        Input.PressedKeys.UnionWith(keys);
        SingletonExt<EventCenter>.Instance.UpdateBeat.Dispatch();
        Input.PressedKeys.Clear();
    }

    // job: open the pet screen — Ctrl+P in the game (not at login) opens it on the pets the server sent, with their
    // attributes and skills; the ride button asks the server
    [Fact]
    public void ThePetScreenShowsThePetTheServerSentAndAsksToRideIt()
    {
        EnterGame("pet-screen");
        UpdatePet("pet-screen", 0,
            (PROTO_PET_TYPE.PROTO_PET_TYPE_NAME, new Proto_PetInfo { Name = "Ruby" }),
            (PROTO_PET_TYPE.PROTO_PET_TYPE_LEVEL, new Proto_PetInfo { Level = 12 }),
            (PROTO_PET_TYPE.PROTO_PET_TYPE_ATTACKPOWER, new Proto_PetInfo { AttackPower = 345 }),
            (PROTO_PET_TYPE.PROTO_PET_TYPE_FIRE, new Proto_PetInfo { Fire = 75 }),
            (PROTO_PET_TYPE.PROTO_PET_TYPE_CAN_RIDE, new Proto_PetInfo { CanRide = true }));
        Manager<HotKeyCallBack>.Instance.Init();
        var panel = UIManager.GetUIPanel<PetMainPanel>();
        // At login the hotkey must do nothing: one press and one frame later the panel is still
        // not open.
        PlayerDataHolder.GameType = GAME_TYPE.LOGIN;
        Press(KeyCode.LeftControl, KeyCode.P);
        EngineLoop.RunFrame();
        Assert.NotEqual(EUIState.Open, panel.eUIState);
        // Only the game type changes between the two presses, so the second press opening the
        // screen shows the type is what gates it.
        PlayerDataHolder.GameType = GAME_TYPE.GAME;     // as the role login's answer sets it
        Press(KeyCode.LeftControl, KeyCode.P);
        RunUntil(() => panel.eUIState == EUIState.Open);

        Assert.Equal("Ruby", panel.m_Txt_PetName.text);
        Assert.Equal("LV.12", panel.m_Com_PetAttribute.m_Txt_Level.text);
        Assert.Equal("345", panel.m_Com_PetAttribute.m_Txt_AttackPower.text);
        // Fire is sent in tenths: 75 shows as "7.5".
        Assert.Equal("7.5", panel.m_Txt_PetFireNum.text);
        // No water value was sent, so its image stays hidden.
        Assert.False(panel.m_Img_PetWater.gameObject.activeSelf);

        Assert.True(panel.m_Btn_Ride.gameObject.activeSelf);
        panel.m_Btn_Ride.onClick.Invoke();
        // The ride click queues exactly one frame; Tribe -2 with the slot index 0 is what it
        // carries.
        var (id, body) = Assert.Single(Sent());
        Assert.Equal(LSSPROTO.LSSPROTO_PET_RIDE_FUNC, id);
        Assert.Equal(new Proto_CS_Pet_Ride { Type = "改变骑乘状态", Tribe = -2, Index = 0, KUid = "pet-screen" }, Proto_CS_Pet_Ride.Parser.ParseFrom(body));

        // the pet's skills that the server sends, on the skills tab
        Receive(LSSPROTO.LSSPROTO_PET_TECH_FUNC, new Proto_SC_PetTech { KUid = "pet-screen", Petindex = 0, Skills = { new Proto_TechData { Use = true, Name = "火焰", Memo = "火" } } });
        panel.m_Tog_Tab_3.IsOn = true;
        Assert.Equal("火焰", panel.m_Com_PetSkill.m_Com_PetSkillItem1.m_Com_Skill.m_Txt_Name.text);
        // One skill was sent and no slot count was, which gives "1/0".
        Assert.Equal("技能栏：<color=#F6DC64>1/0</color>", panel.m_Com_PetSkill.m_Txt_Num.text);
        panel.Close();
    }

    // job: ride a pet — the role screen's ride tab (Ctrl+C) lists the ride table's pets and asks the server which are
    // the role's; its answer marks them
    [Fact]
    public void TheRideTabAsksTheServerAndMarksTheRidesItHolds()
    {
        EnterGame("pet-ride");
        PlayerDataHolder.GameType = GAME_TYPE.GAME;
        Manager<HotKeyCallBack>.Instance.Init();
        Press(KeyCode.LeftControl, KeyCode.C);
        var role = UIManager.GetUIPanel<RoleInfoPanel>();
        RunUntil(() => role.eUIState == EUIState.Open);
        // Drains the role screen's own requests, so only what the ride tab sends is looked at
        // below.
        Sent();
        role.m_Tog_Tab_5.IsOn = true;
        var ride = UIManager.GetChildPanel<PetRideChildPanel>();
        RunUntil(() => ride.eUIState == EUIState.Open);
        // The ride list may be asked for more than once, so every request is checked to be the
        // same list query rather than expecting a single one.
        var asked = Sent().FindAll(s => s.id == LSSPROTO.LSSPROTO_PET_RIDE_FUNC);
        Assert.NotEmpty(asked);
        Assert.All(asked, s => Assert.Equal(new Proto_CS_Pet_Ride { KUid = "pet-ride", Type = "骑宠列表", Tribe = -1, Index = -1 }, Proto_CS_Pet_Ride.Parser.ParseFrom(s.body)));

        var item = ride.m_URollv_Right.content.GetChild(0);      // the shipped ride row: 101
        Assert.Equal("赤焰龙", item.Find("m_Txt_PetName").GetComponent<TMPro.TextMeshProUGUI>().text);
        var answer = new Proto_SC_Pet_Ride { KUid = "pet-ride", Tribe = -1 };
        // An expiry of -1 is the one the row shows as never running out.
        answer.PetRideMap.Add(101, new Proto_PetRideInfo { IsActivate = true, ExpireTime = -1 });
        Receive(LSSPROTO.LSSPROTO_PET_RIDE_FUNC, answer);
        Assert.Equal("永久", item.Find("m_Txt_Time").GetComponent<TMPro.TextMeshProUGUI>().text);
        role.Close();
    }

    // the attributes tab counts the gears: the bases plus the stars gained over the first ones, against the maxima
    [Fact]
    public void TheAttributesTabCountsTheGearsOfTheBasesAgainstTheirMaxima()
    {
        EnterGame("pet-gears");
        UpdatePet("pet-gears", 0,
            (PROTO_PET_TYPE.PROTO_PET_TYPE_NOWVITALBASE, new Proto_PetInfo { Nowvitalbase = 20 }),
            (PROTO_PET_TYPE.PROTO_PET_TYPE_MAXVITALBASE, new Proto_PetInfo { Maxvitalbase = 21 }),
            (PROTO_PET_TYPE.PROTO_PET_TYPE_NOWSTRBASE, new Proto_PetInfo { Nowstrbase = 15 }),
            (PROTO_PET_TYPE.PROTO_PET_TYPE_MAXSTRBASE, new Proto_PetInfo { Maxstrbase = 15 }),
            (PROTO_PET_TYPE.PROTO_PET_TYPE_NOWVITALSTAR, new Proto_PetInfo { NowVitalStar = 3 }),
            (PROTO_PET_TYPE.PROTO_PET_TYPE_INITVITALSTAR, new Proto_PetInfo { Initvitalstar = 1 }));
        var screen = OpenPetScreen();
        screen.m_Tog_Tab_2.IsOn = true;
        var bars = screen.m_Com_PetAttributeBar;
        Assert.Equal("37/38", bars.m_Txt_TotalGears.text);      // 20 + 15 + 3 - 1 of 21 + 15 + 3 - 1
        // The cut is the difference of the two totals: 38 - 37 = 1.
        Assert.Equal("(减1档)", bars.m_Txt_CutNum.text);
        Assert.Equal("20/21", bars.m_Com_AttributePhysical.m_Txt_Value.text);
        screen.Close();
    }

    // job: assign BP points — each add is capped at half of all points, the points left count down, submit sends them
    [Fact]
    public void BpPointsAddUpToHalfOfAllPointsAndTheSubmitSendsThem()
    {
        EnterGame("pet-bp");
        UpdatePet("pet-bp", 0,
            (PROTO_PET_TYPE.PROTO_PET_TYPE_NAME, new Proto_PetInfo { Name = "Bp" }),
            (PROTO_PET_TYPE.PROTO_PET_TYPE_VITAL, new Proto_PetInfo { Vital = 900 }),
            (PROTO_PET_TYPE.PROTO_PET_TYPE_ATK, new Proto_PetInfo { Atk = 500 }),
            (PROTO_PET_TYPE.PROTO_PET_TYPE_POINTVALUE, new Proto_PetInfo { Pointvalue = 5 }));
        var screen = OpenPetScreen();
        screen.m_Btn_Bp.onClick.Invoke();
        var bp = UIManager.GetUIPanel<PetBpPanel>();
        RunUntil(() => bp.eUIState == EUIState.Open);
        // The points left start at the server's Pointvalue of 5.
        Assert.Equal("5", bp.m_Txt_Num.text);

        // all points 9 + 5 + 5 = 19: no attribute may pass 9
        var addVital = bp.m_Com_Vital.m_Btn_add.GetComponent<PointerClickListener>();
        // m_Com_Str is the bar behind the Atk value; its adds end up as Str in the request.
        var addAtk = bp.m_Com_Str.m_Btn_add.GetComponent<PointerClickListener>();
        // Vital 900 counts as 9 and the cap is 19 / 2 = 9 in whole points, so this add is refused.
        addVital.onClick(addVital.gameObject);  // 9 is the cap already
        // Atk 500 counts as 5, so four adds reach 9 and the fifth is refused. That leaves 5 - 4 =
        // 1 point.
        for (int i = 0; i < 5; i++) addAtk.onClick(addAtk.gameObject);  // 5 + 4 is the cap
        Assert.Equal("1", bp.m_Txt_Num.text);
        Assert.Equal("+0", bp.m_Com_Vital.m_Txt_AddText.text);
        Assert.Equal("+4", bp.m_Com_Str.m_Txt_AddText.text);

        bp.m_Btn_Submit.onClick.Invoke();
        var (id, body) = Assert.Single(Sent());
        Assert.Equal(LSSPROTO.LSSPROTO_PET_POINT_FUNC, id);
        // Vital's zero is a protobuf default and is not written, so the expected message sets Str
        // alone.
        Assert.Equal(new Proto_CS_PetPoint { KUid = "pet-bp", Type = "加点", Havepetindex = 0, Str = 4 }, Proto_CS_PetPoint.Parser.ParseFrom(body));
        bp.Close();
        screen.Close();
    }

    // job: pick a pet where the server asks for one — the window opens on the pets it lists, the pick goes back with its type
    [Fact]
    public void TheServersPetWindowOpensOnItsPetsAndSendsThePick()
    {
        EnterGame("pet-pick");
        UpdatePet("pet-pick", 2, (PROTO_PET_TYPE.PROTO_PET_TYPE_NAME, new Proto_PetInfo { Name = "Two" }));
        var select = UIManager.GetUIPanel<PetSelectPanel>();

        // a slot that holds no pet: nothing is picked, the submit sends nothing
        Receive(LSSPROTO.LSSPROTO_SELECT_PET_WINDOWS_FUNC, new Proto_SC_PetSelectWindows { KUid = "pet-pick", Type = "献祭", List = { 4 } });
        RunUntil(() => select.eUIState == EUIState.Open);
        select.m_Btn_Submit.onClick.Invoke();
        Assert.Empty(Sent());
        select.Close();

        Receive(LSSPROTO.LSSPROTO_SELECT_PET_WINDOWS_FUNC, new Proto_SC_PetSelectWindows { KUid = "pet-pick", Type = "献祭", List = { 2 } });
        RunUntil(() => select.eUIState == EUIState.Open);
        // The first list entry is the pet of slot 2, the only slot listed.
        Assert.True(select.m_Com_PetListTog1.collector.gameObject.activeSelf);
        select.m_Btn_Submit.onClick.Invoke();
        var (id, body) = Assert.Single(Sent());
        Assert.Equal(LSSPROTO.LSSPROTO_SELECT_PET_WINDOWS_FUNC, id);
        // PetIndex is the slot number 2, not the entry's position in the list.
        Assert.Equal(new Proto_CS_PetSelectWindows { KUid = "pet-pick", Type = "献祭", PetIndex = 2 }, Proto_CS_PetSelectWindows.Parser.ParseFrom(body));
        // A submit that sends a pick also closes the window.
        Assert.NotEqual(EUIState.Open, select.eUIState);
    }

    // job: submit a pet to the family — the family's 提交宠物 opens the pet choice; the chosen pet's index is sent
    [Fact]
    public void TheFamilysPetSubmitSendsTheChosenPetsIndex()
    {
        EnterGame("pet-family");
        Manager<FamilyManager>.Instance.Init();
        UpdatePet("pet-family", 0, (PROTO_PET_TYPE.PROTO_PET_TYPE_NAME, new Proto_PetInfo { Name = "One" }));
        UpdatePet("pet-family", 1, (PROTO_PET_TYPE.PROTO_PET_TYPE_NAME, new Proto_PetInfo { Name = "Two" }));
        Receive(LSSPROTO.LSSPROTO_FAMILY_FUNC, new Proto.Proto_SC_Family { Type = "提交宠物" });
        var select = UIManager.GetUIPanel<PetSelectPanel>();
        RunUntil(() => select.eUIState == EUIState.Open);
        // The second toggle is the pet of slot 1, which is the index sent.
        select.m_Com_PetListTog2.Toggle.IsOn = true;
        select.m_Btn_Submit.onClick.Invoke();
        var (id, body) = Assert.Single(Sent());
        Assert.Equal(LSSPROTO.LSSPROTO_FAMILY_FUNC, id);
        Assert.Equal(new[] { 1 }, Proto_CS_Family.Parser.ParseFrom(body).SubmitIndexs);
    }

    // job: refine a pet — the confirmation asks first; without the crystals nothing goes out; the result is kept only by replacing
    [Fact]
    public void RefiningAsksFirstNeedsItsCrystalsAndKeepsTheResultOnlyByReplacing()
    {
        EnterGame("pet-refine");
        var player = PlayerDataHolder.GetPlayerFromUid("pet-refine");
        // 5 crystals against the reset's cost of 10.
        player.crystal = 5;
        UpdatePet("pet-refine", 0,
            (PROTO_PET_TYPE.PROTO_PET_TYPE_NAME, new Proto_PetInfo { Name = "Refi" }),
            (PROTO_PET_TYPE.PROTO_PET_TYPE_RESET_INFO, new Proto_PetInfo { ResetInfo = new Proto_PetResetInfo { IsReset = true, Crystal = 10 } }));
        var screen = OpenPetScreen();
        screen.m_Tog_Tab_4.IsOn = true;
        var refine = screen.m_Com_PetRefinement;
        var confirm = UIManager.GetUIPanel<PetResetConfirmPanel>();
        Assert.False(refine.m_Btn_Replace.gameObject.activeSelf);   // no result yet to keep

        // 5 crystals of 10: confirmed, but nothing is sent
        refine.m_Btn_Refinement.onClick.Invoke();
        RunUntil(() => confirm.eUIState == EUIState.Open);
        Assert.Equal("10", confirm.m_Txt_Num.text);
        confirm.m_Btn_Confirm.onClick.Invoke();
        // The confirmation still opens and accepts without enough crystals; only the send is held
        // back.
        Assert.Empty(Sent());

        player.crystal = 10;
        // The tab is turned off and on so it is shown afresh with 10 crystals.
        screen.m_Tog_Tab_4.IsOn = false;
        screen.m_Tog_Tab_4.IsOn = true;
        refine.m_Btn_Refinement.onClick.Invoke();
        RunUntil(() => confirm.eUIState == EUIState.Open);
        confirm.m_Btn_Confirm.onClick.Invoke();
        var (id, body) = Assert.Single(Sent());
        Assert.Equal(LSSPROTO.LSSPROTO_PET_RESET_FUNC, id);
        Assert.Equal(new Proto_CS_PetReset { KUid = "pet-refine", Type = "宠物洗档", Index = 0 }, Proto_CS_PetReset.Parser.ParseFrom(body));

        // the server's random result: now it can be kept
        UpdatePet("pet-refine", 0, (PROTO_PET_TYPE.PROTO_PET_TYPE_RESET_INFO, new Proto_PetInfo { ResetInfo = new Proto_PetResetInfo { IsReset = true, Crystal = 10, UseFlag = true, Vitalbase = 30 } }));
        Receive(LSSPROTO.LSSPROTO_PET_RESET_FUNC, new Proto_SC_PetReset { Type = "宠物洗档" });
        // Up to 100 frames, since the button shows only after the answer is handled over frames.
        RunUntil(() => refine.m_Btn_Replace.gameObject.activeSelf, 100);
        refine.m_Btn_Replace.onClick.Invoke();
        (id, body) = Assert.Single(Sent());
        Assert.Equal(new Proto_CS_PetReset { KUid = "pet-refine", Type = "替换洗档", Index = 0 }, Proto_CS_PetReset.Parser.ParseFrom(body));
        screen.Close();
    }

    // a continuous refine drops a result below its targets and refines again; one that meets them stops, to be kept
    [Fact]
    public void AContinuousRefineDropsAResultBelowItsTargetsAndStopsOnOneThatMeetsThem()
    {
        EnterGame("pet-refine-on");
        PlayerDataHolder.GetPlayerFromUid("pet-refine-on").crystal = 100;
        // VitalAuto 2 is the target: the vital base must reach at least 2 above the maximum of 20.
        // UseFlag marks whether a result is waiting.
        Proto_PetInfo Reset(bool result, int vital) => new Proto_PetInfo { ResetInfo = new Proto_PetResetInfo { IsReset = true, Crystal = 10, VitalAuto = 2, UseFlag = result, Vitalbase = vital } };
        UpdatePet("pet-refine-on", 0,
            (PROTO_PET_TYPE.PROTO_PET_TYPE_MAXVITALBASE, new Proto_PetInfo { Maxvitalbase = 20 }),
            (PROTO_PET_TYPE.PROTO_PET_TYPE_RESET_INFO, Reset(false, 0)));
        var screen = OpenPetScreen();
        screen.m_Tog_Tab_4.IsOn = true;
        var refine = screen.m_Com_PetRefinement;
        refine.m_Tog_Continuous.isOn = true;
        refine.m_Btn_Refinement.onClick.Invoke();
        var confirm = UIManager.GetUIPanel<PetResetConfirmPanel>();
        RunUntil(() => confirm.eUIState == EUIState.Open);
        confirm.m_Btn_Confirm.onClick.Invoke();
        var refined = new Proto_CS_PetReset { KUid = "pet-refine-on", Type = "宠物洗档", Index = 0 };
        Assert.Equal(refined, Proto_CS_PetReset.Parser.ParseFrom(Assert.Single(Sent()).body));

        // vital 21 of 20: 1 above, the target 2 not met: dropped, refined again a quarter second later
        var sent = new List<(LSSPROTO id, byte[] body)>();
        // Each step moves the timers 0.1 s and collects what was sent, so the quarter-second delay
        // takes about three steps.
        bool Step() { Timer.Update(0.1f, 0.1f, Time.frameCount); sent.AddRange(Sent()); return sent.Count > 0; }
        UpdatePet("pet-refine-on", 0, (PROTO_PET_TYPE.PROTO_PET_TYPE_RESET_INFO, Reset(true, 21)));
        Receive(LSSPROTO.LSSPROTO_PET_RESET_FUNC, new Proto_SC_PetReset { Type = "宠物洗档" });
        RunUntil(Step, 100);
        // The repeat is the same reset request as the first one.
        Assert.Equal(refined, Proto_CS_PetReset.Parser.ParseFrom(Assert.Single(sent).body));
        Assert.False(refine.m_Btn_Replace.gameObject.activeSelf);

        // vital 22: the target met, the refining stops and the result can be kept
        sent.Clear();
        UpdatePet("pet-refine-on", 0, (PROTO_PET_TYPE.PROTO_PET_TYPE_RESET_INFO, Reset(true, 22)));
        Receive(LSSPROTO.LSSPROTO_PET_RESET_FUNC, new Proto_SC_PetReset { Type = "宠物洗档" });
        RunUntil(() => { Step(); return refine.m_Btn_Replace.gameObject.activeSelf; }, 100);
        // Ten more steps, a second of timer time, with nothing sent show the continuous refine has
        // really stopped.
        for (int i = 0; i < 10; i++) Step();
        Assert.Empty(sent);
        screen.Close();
    }

    /// <summary>The toggle of the first entry that a panel's list view shows.</summary>
    private static CustomToggle FirstEntry(UnityEngine.UI.ScrollRect list)
    {
        foreach (var toggle in list.GetComponentsInChildren<CustomToggle>(true))
        {
            // activeInHierarchy skips hidden pooled rows. The ReferenceCollector check skips
            // toggles that are not list entries. Null when the list shows none.
            if (toggle.gameObject.activeInHierarchy && toggle.GetComponent<ReferenceCollector>() != null) return toggle;
        }
        return null;
    }

    // job: put a pet into storage and take one out — the warehouse asks the server, its answer opens the storage, a pick goes in or out
    [Fact]
    public void TheStorageOpensOnTheServersAnswerAndStoresOrTakesThePickedPet()
    {
        EnterGame("pet-store");
        var player = PlayerDataHolder.GetPlayerFromUid("pet-store");
        UpdatePet("pet-store", 1, (PROTO_PET_TYPE.PROTO_PET_TYPE_NAME, new Proto_PetInfo { Name = "Carried", Index = 1 }));
        var screen = OpenPetScreen();

        // no month card: no storage to reach
        player.MonthCardTime = 0;
        screen.m_Btn_WareHouse.onClick.Invoke();
        Assert.Empty(Sent());
        var box = UIManager.GetUIPanel<TowChoiceBoxPanel>();     // the month card's two choices instead
        RunUntil(() => box.eUIState == EUIState.Open);
        box.Close();

        // int.MaxValue keeps the card valid whatever the current time is.
        player.MonthCardTime = int.MaxValue;
        screen.m_Btn_WareHouse.onClick.Invoke();
        var (id, body) = Assert.Single(Sent());
        Assert.Equal(LSSPROTO.LSSPROTO_ACTIVITY_FUNC, id);
        Assert.Equal("远程个人宠物仓库", Proto_CS_Activity.Parser.ParseFrom(body).Type);

        var bank = new Proto_SC_Bank { KUid = "pet-store", Type = "更新宠物", GridNum = 5 };
        bank.UpdatePet.Add(new Proto_Bank_UpdatePet { Index = 3, Pet = new Proto_PetInfo { Name = "Stored", Index = 3 } });
        Receive(LSSPROTO.LSSPROTO_BANK_FUNC, bank);
        var storage = UIManager.GetUIPanel<PetStoragePanel>();
        RunUntil(() => storage.eUIState == EUIState.Open);
        // Drains anything the storage queued while opening, so only the expansion request is
        // checked next.
        Sent();
        // One stored pet of 5 cells.
        Assert.Equal("<color=#F6DC64>1</color>/5", storage.m_Txt_Num.text);
        Assert.True(storage.m_Btn_Add.gameObject.activeSelf);     // 5 cells of the role bank's 10: it can grow
        storage.m_Btn_Add.onClick.Invoke();
        Assert.Equal(new Proto_CS_Bank { KUid = "pet-store", Type = "宠物仓库扩展" }, Proto_CS_Bank.Parser.ParseFrom(Assert.Single(Sent()).body));
        // The same bank message resent with 11 cells, beyond the role bank's 10, hides the add
        // button.
        bank.GridNum = 11;
        Receive(LSSPROTO.LSSPROTO_BANK_FUNC, bank);
        Assert.False(storage.m_Btn_Add.gameObject.activeSelf);

        // the carried pet (right) goes in, not in a battle; the stored one (left) comes out
        FirstEntry(storage.m_URollv_RightPet).IsOn = true;
        // In a battle the submit sends nothing, even with a pick made.
        BattleDataHolder.IsInBattle = true;
        storage.m_Btn_Submit.onClick.Invoke();
        BattleDataHolder.IsInBattle = false;
        Assert.Empty(Sent());
        // The right-hand pick is still selected, so this submit stores the carried pet: the Index
        // 1 of the first frame.
        storage.m_Btn_Submit.onClick.Invoke();
        // The left list's pick is the stored pet of Index 3, which goes out second.
        FirstEntry(storage.m_URollv_LeftPet).IsOn = true;
        storage.m_Btn_Submit.onClick.Invoke();
        var sent = Sent();
        Assert.Equal(2, sent.Count);
        Assert.All(sent, s => Assert.Equal(LSSPROTO.LSSPROTO_BANK_FUNC, s.id));
        Assert.Equal(new Proto_CS_Bank { KUid = "pet-store", Type = "存宠物", Index = 1 }, Proto_CS_Bank.Parser.ParseFrom(sent[0].body));
        Assert.Equal(new Proto_CS_Bank { KUid = "pet-store", Type = "取宠物", Index = 3 }, Proto_CS_Bank.Parser.ParseFrom(sent[1].body));
        storage.Close();
        screen.Close();
    }

    // job: see a pet's personality — the pet card's personality button opens the tip on the pet's personality (the
    // shipped row 1, 勇敢), its close button shuts it
    [Fact]
    public void ThePetCardsPersonalityTipOpensOnThePetsPersonalityAndCloses()
    {
        EnterGame("pet-personality");
        // Entry1 = 1 picks the personality row 1 named in the comment above.
        Manager<PetManager>.Instance.ShowPet(new Proto_PetInfo { Name = "Brave", Entry1 = 1 });
        var card = UIManager.GetUIPanel<PetInfoPanel>();
        RunUntil(() => card.eUIState == EUIState.Open);
        card.m_Btn_Presonality.onClick.Invoke();
        Assert.True(card.m_Obj_PresonalityTip.activeSelf);
        Assert.Equal("勇敢的性格", card.m_Txt_PresonalityDetail.text);
        card.m_Btn_PresonalityClose.onClick.Invoke();
        Assert.False(card.m_Obj_PresonalityTip.activeSelf);
        card.Close();
    }

    // job: see the race screen — the pet's race opens it; a picked race lights itself and the races it meets (the shipped rows: none)
    [Fact]
    public void TheRaceScreenOpensFromThePetsRaceAndMarksTheRestraintsOfAPick()
    {
        EnterGame("pet-race");
        UpdatePet("pet-race", 0, (PROTO_PET_TYPE.PROTO_PET_TYPE_TRIBE, new Proto_PetInfo { Tribe = 1 }));
        var screen = OpenPetScreen();
        screen.m_Com_Race.collector.GetComponent<CustomButton>().onClick.Invoke();
        var race = UIManager.GetUIPanel<RacePanel>();
        RunUntil(() => race.eUIState == EUIState.Open);

        race.m_Com_Dragon.button.onClick.Invoke();
        Assert.True(race.m_Com_Dragon.m_Obj_Select.activeSelf);
        // The picked race lights both its half and its full marks, and the other half mark stays
        // off.
        Assert.Equal((true, true, false), (race.m_Obj_Half1.activeSelf, race.m_Obj_Full1.activeSelf, race.m_Obj_Half0.activeSelf));   // itself both
        // A race that is not picked or restrained shows grey; picking it turns it white and the
        // previous pick grey.
        Assert.Equal(Color.gray, race.m_Com_Human.m_Img_Race.color);
        race.m_Com_Human.button.onClick.Invoke();
        Assert.False(race.m_Com_Dragon.m_Obj_Select.activeSelf);
        Assert.Equal(Color.white, race.m_Com_Human.m_Img_Race.color);
        Assert.Equal(Color.gray, race.m_Com_Dragon.m_Img_Race.color);
        race.Close();
        screen.Close();
    }

    // job: browse the pet book and see bonds — the book opens from the pet screen, its second tab shows the bonds;
    // the server's full book replaces what was known, an increment only adds to a book already sent
    [Fact]
    public void ThePetBookOpensWithItsBondsTabAndTheServersBookIsReplacedOrAddedTo()
    {
        EnterGame("pet-book");
        var pets = Manager<PetManager>.Instance;
        var increment = new Proto_SC_PetBook { KUid = "pet-book", Type = "发送宠物图鉴增量", Data2 = { { 7, 1 } } };
        // An increment before any full book is dropped: no entry exists yet for the uid.
        Receive(LSSPROTO.LSSPROTO_PETBOOK_FUNC, increment);
        Assert.False(pets.petBookUnlockData.ContainsKey("pet-book"));
        Receive(LSSPROTO.LSSPROTO_PETBOOK_FUNC, new Proto_SC_PetBook { KUid = "pet-book", Type = "发送宠物图鉴全量", Data2 = { { 5, 2 }, { 6, 1 } } });
        // The same increment after a full book is merged in: {5, 6} plus 7.
        Receive(LSSPROTO.LSSPROTO_PETBOOK_FUNC, increment);
        Assert.Equal(new Dictionary<int, int> { { 5, 2 }, { 6, 1 }, { 7, 1 } }, pets.petBookUnlockData["pet-book"]);
        // A later full book replaces everything known, 5, 6 and 7 alike.
        Receive(LSSPROTO.LSSPROTO_PETBOOK_FUNC, new Proto_SC_PetBook { KUid = "pet-book", Type = "发送宠物图鉴全量", Data2 = { { 8, 1 } } });
        Assert.Equal(new Dictionary<int, int> { { 8, 1 } }, pets.petBookUnlockData["pet-book"]);

        UpdatePet("pet-book", 0, (PROTO_PET_TYPE.PROTO_PET_TYPE_NAME, new Proto_PetInfo { Name = "Booky" }));
        var screen = OpenPetScreen();
        screen.m_Btn_PetBook.onClick.Invoke();
        var book = UIManager.GetUIPanel<PetBookPanel>();
        RunUntil(() => book.eUIState == EUIState.Open);
        Assert.Equal("图 鉴", book.m_Txt_Title.text);     // the first tab, set on again after the account bar's
        Assert.True(book.m_Com_PetBook.collector.gameObject.activeSelf);
        book.m_Tog_Tab_2.IsOn = true;
        var bonds = UIManager.GetChildPanel<PetAllBondChildPanel>();
        // A child panel reaches Show rather than Open.
        RunUntil(() => bonds.eUIState == EUIState.Show);
        Assert.Equal("羁 绊", book.m_Txt_Title.text);
        // the first race's first pet (the shipped tables' 101) with its bond of three
        RunUntil(() => bonds.m_Txt_PetName.text == "赤焰龙");
        Assert.Equal("×3", bonds.m_Txt_Heart.text);
        // the second bond pet's card: its book button turns the open book to that pet
        bonds.m_Com_PetHeadTh2.Button.onClick.Invoke();
        var card = UIManager.GetUIPanel<PetInfoTemplatePanel>();
        RunUntil(() => card.eUIState == EUIState.Open);
        card.m_Btn_PetBook.onClick.Invoke();
        // The null check lets the wait go on while the book's page is rebuilt on the turn.
        RunUntil(() => book.m_Com_PetBook?.m_Txt_PetName.text == "碧水龙");
        Assert.Equal("图 鉴", book.m_Txt_Title.text);
        book.Close();
        screen.Close();
    }

    // job: browse the pet book — its race list (a list view) shows every race of the table and the first race's kind
    // under it, as the book's screen-high list does, not only the first entry
    [Fact]
    public void ThePetBooksRaceListShowsEveryRace()
    {
        EnterGame("pet-book-races");
        var screen = OpenPetScreen();
        screen.m_Btn_PetBook.onClick.Invoke();
        var book = UIManager.GetUIPanel<PetBookPanel>();
        RunUntil(() => book.eUIState == EUIState.Open);
        List<string> Names()
        {
            var names = new List<string>();
            foreach (Transform entry in book.m_Com_PetBook.m_URollv_PetTypeList.content)
            {
                // An entry's name is the first of its texts that is not empty.
                if (entry.gameObject.activeSelf) names.Add(Array.Find(entry.GetComponentsInChildren<TMPro.TMP_Text>(), t => t.text != "")?.text);
            }
            return names;
        }
        // Waits until more than the first entry is filled, which a list showing one row would
        // never reach.
        RunUntil(() => Names().Count > 1);
        Assert.Equal(new[] { "人形系", "飞龙", "龙形系", "不死系", "飞行系", "昆虫系", "植物系", "野兽系", "特殊系", "金属系", "邪魔系" }, Names());
        // the open kind's pets (the shipped 101-103), the first shown; a head shows its pet
        var heads = book.m_Com_PetBook.m_URollv_HeadList.content;
        // The open kind has three pets, each with one head.
        Assert.Equal(3, heads.childCount);
        Assert.Equal("赤焰龙", book.m_Com_PetBook.m_Txt_PetName.text);
        // Child 2 is the third head.
        heads.GetChild(2).GetComponent<CustomButton>().onClick.Invoke();
        Assert.Equal("青风龙", book.m_Com_PetBook.m_Txt_PetName.text);
        book.Close();
        screen.Close();
    }

    // job: bond a pet — the bond screen lists the pet whose bond the tables hold; a bond pet of the open level asks for
    // a carried pet of its kind, and the pick goes to the server
    [Fact]
    public void TheBondScreenShowsThePetsBondAndSendsThePickedPetToActivateIt()
    {
        EnterGame("pet-bond");
        UpdatePet("pet-bond", 0,
            (PROTO_PET_TYPE.PROTO_PET_TYPE_ID, new Proto_PetInfo { Id = 101 }),
            (PROTO_PET_TYPE.PROTO_PET_TYPE_NAME, new Proto_PetInfo { Name = "Bonded" }),
            (PROTO_PET_TYPE.PROTO_PET_TYPE_BOND_INFO, new Proto_PetInfo { BondInfo = new Proto_PetBondInfo { Level = 1 } }));
        UpdatePet("pet-bond", 1,
            (PROTO_PET_TYPE.PROTO_PET_TYPE_ID, new Proto_PetInfo { Id = 102 }),
            (PROTO_PET_TYPE.PROTO_PET_TYPE_LEVEL, new Proto_PetInfo { Level = 12 }));
        var screen = OpenPetScreen();
        screen.m_Btn_Bond.onClick.Invoke();
        var bond = UIManager.GetUIPanel<PetBondPanel>();
        RunUntil(() => bond.eUIState == EUIState.Open);
        // the first pet is picked a frame later, by the frame timers HotfixEntry's update runs
        RunUntil(() => { Timer.Update(0f, 0f, Time.frameCount); return bond.m_Txt_PetName.text == "Bonded"; });
        // The bond level 1 sent shows no hearts.
        Assert.Equal("×0", bond.m_Txt_BondNum.text);

        bond.m_Com_PetHeadTh2.Button.onClick.Invoke();     // 102, the bond's second pet
        var select = UIManager.GetUIPanel<PetSelectPanel>();
        RunUntil(() => select.eUIState == EUIState.Open);
        // No toggle is set: the window's own pick, the slot 1 pet of kind 102, is what goes out as
        // CostPetIndex 1.
        select.m_Btn_Submit.onClick.Invoke();
        var (id, body) = Assert.Single(Sent());
        Assert.Equal(LSSPROTO.LSSPROTO_PETBOND_FUNC, id);
        Assert.Equal(new Proto_CS_PetBond { KUid = "pet-bond", Type = "激活羁绊", Index = 2, BondPetIndex = 0, CostPetIndex = 1, Level = 1 }, Proto_CS_PetBond.Parser.ParseFrom(body));
        bond.Close();
        screen.Close();
    }

    // job: reset a pet's base — continuous resets need a target first; a reset asks first; the new values are kept only by replacing
    [Fact]
    public void ABaseResetNeedsATargetToRunOnAsksFirstAndIsKeptOnlyByReplacing()
    {
        EnterGame("pet-reset");
        UpdatePet("pet-reset", 0,
            (PROTO_PET_TYPE.PROTO_PET_TYPE_NAME, new Proto_PetInfo { Name = "Base" }),
            (PROTO_PET_TYPE.PROTO_PET_TYPE_RESETBASE_INFO, new Proto_PetInfo { ResetBaseInfo = new Proto_PetResetBaseInfo() }));
        var screen = OpenPetScreen();
        screen.m_Tog_Tab_5.IsOn = true;
        var reset = screen.m_Com_PetRefRandom;
        var confirm = UIManager.GetUIPanel<PetResetConfirmPanel>();
        Assert.False(reset.m_Btn_Replace.gameObject.activeSelf);

        reset.m_Tog_Continuous.isOn = true;
        reset.m_Btn_Refinement.onClick.Invoke();
        // Continuous without targets turns the toggle back off and opens no confirmation.
        Assert.False(reset.m_Tog_Continuous.isOn);
        Assert.NotEqual(EUIState.Open, confirm.eUIState);

        reset.m_Btn_Refinement.onClick.Invoke();
        RunUntil(() => confirm.eUIState == EUIState.Open);
        confirm.m_Btn_Confirm.onClick.Invoke();
        var (id, body) = Assert.Single(Sent());
        Assert.Equal(LSSPROTO.LSSPROTO_PET_RESETBASE_FUNC, id);
        Assert.Equal(new Proto_CS_PetResetBase { KUid = "pet-reset", Type = "宠物洗档", Index = 0 }, Proto_CS_PetResetBase.Parser.ParseFrom(body));

        // A pending Strtemp is what makes the replace button appear.
        UpdatePet("pet-reset", 0, (PROTO_PET_TYPE.PROTO_PET_TYPE_RESETBASE_INFO, new Proto_PetInfo { ResetBaseInfo = new Proto_PetResetBaseInfo { Strtemp = 3 } }));
        RunUntil(() => reset.m_Btn_Replace.gameObject.activeSelf, 100);
        reset.m_Btn_Replace.onClick.Invoke();
        (id, body) = Assert.Single(Sent());
        Assert.Equal(new Proto_CS_PetResetBase { KUid = "pet-reset", Type = "替换洗档", Index = 0 }, Proto_CS_PetResetBase.Parser.ParseFrom(body));
        screen.Close();
    }

    // job: set the continuous reset's targets — the five bars share 10 points (raising one takes the excess from the
    // others, first first), a click outside the settings closes them and sends the targets
    [Fact]
    public void TheResetTargetsShareTenPointsAndAClickOutsideSendsThem()
    {
        EnterGame("pet-target");
        UpdatePet("pet-target", 0,
            (PROTO_PET_TYPE.PROTO_PET_TYPE_NAME, new Proto_PetInfo { Name = "Target" }),
            (PROTO_PET_TYPE.PROTO_PET_TYPE_RESETBASE_INFO, new Proto_PetInfo { ResetBaseInfo = new Proto_PetResetBaseInfo() }));
        var screen = OpenPetScreen();
        screen.m_Tog_Tab_5.IsOn = true;
        screen.m_Com_PetRefRandom.m_Btn_Setting.onClick.Invoke();
        var tips = screen.m_Com_PetRefRandom.m_Com_PetReRandomTips;
        var (vital, atk) = (tips.m_Com_SettingPetBar_Vital, tips.m_Com_SettingPetBar_Atk);
        vital.m_USld_SettingBar.value = 6;
        // 6 + 7 = 13 passes the 10 points by 3, taken from the first bar: vital 6 - 3 = 3.
        atk.m_USld_SettingBar.value = 7;
        Assert.Equal("3", vital.m_Txt_Value.text);
        Assert.Equal("7", atk.m_Txt_Value.text);

        // One Mouse0 press away from the settings both closes them and sends the targets.
        Press(KeyCode.Mouse0);      // a click, away from the settings
        Assert.False(tips.collector.gameObject.activeSelf);
        var (id, body) = Assert.Single(Sent());
        Assert.Equal(LSSPROTO.LSSPROTO_PET_RESETBASE_FUNC, id);
        // The Atk bar's target goes out as StrAuto.
        Assert.Equal(new Proto_CS_PetResetBase { KUid = "pet-target", Type = "设置连续", Index = 0, VitalAuto = 3, StrAuto = 7 }, Proto_CS_PetResetBase.Parser.ParseFrom(body));
        screen.Close();
    }

    // job: see rare pets — the gear of a rare pet on the pet screen (its bases' sum less their maxima) opens the rare
    // panel with that gear's bonuses from the shipped damage row of rarity 1
    [Fact]
    public void ARarePetsGearOnThePetScreenOpensTheRarePanelWithItsBonuses()
    {
        EnterGame("pet-rare");
        UpdatePet("pet-rare", 0,
            (PROTO_PET_TYPE.PROTO_PET_TYPE_NAME, new Proto_PetInfo { Name = "Rare" }),
            (PROTO_PET_TYPE.PROTO_PET_TYPE_NOWVITALBASE, new Proto_PetInfo { Nowvitalbase = 20 }),
            (PROTO_PET_TYPE.PROTO_PET_TYPE_MAXVITALBASE, new Proto_PetInfo { Maxvitalbase = 21 }),
            (PROTO_PET_TYPE.PROTO_PET_TYPE_RARE, new Proto_PetInfo { Rare = 1 }));
        var screen = OpenPetScreen();
        var status = screen.m_Com_PetAttribute.m_Com_PetAttrStatus;
        // Gear 20 - 21 = -1.
        Assert.Equal("-1档", status.m_Txt_Status1.text);
        status.collector.GetComponent<CustomButton>().onClick.Invoke();

        var panel = UIManager.GetUIPanel<PetRarePanel>();
        RunUntil(() => panel.eUIState == EUIState.Open);
        // Gear -1 takes the last rate, 4%.
        Assert.Equal("伤害加成增加   4%", panel.m_Txt_RareAttack.text);
        Assert.Equal("受到伤害减少   4%", panel.m_Txt_RareDefense.text);

        // a click on the panel closes it
        panel.m_Obj_Rare.GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
        // The click destroys the panel rather than only hiding it.
        Assert.Equal(EUIState.Destroy, panel.eUIState);
        screen.Close();
    }

    // the gear counts down from the last rate; below gear -4, or for a rarity with no row, nothing opens
    [Fact]
    public void AGearPicksItsRateFromTheEndAndLowGearsOrUnknownRaritiesOpenNothing()
    {
        UIManager.Init();
        var panel = UIManager.GetUIPanel<PetRarePanel>();
        var (status, button) = GearStatus();

        // Gear -3 counts two rates back from -1's 4%, giving 2%.
        status.SetData(-3, 1);       // the shipped row of rarity 1
        button.OnPointerClick(null);
        RunUntil(() => panel.eUIState == EUIState.Open);
        Assert.Equal("伤害加成增加   2%", panel.m_Txt_RareAttack.text);
        Assert.Equal("受到伤害减少   2%", panel.m_Txt_RareDefense.text);
        panel.Close();

        // -5 lies below the lowest gear -4, so the click opens nothing.
        status.SetData(-5, 1);       // below the table
        button.OnPointerClick(null);
        status.SetData(0, 903);      // no row for this rarity
        button.OnPointerClick(null);
        // One frame, so an open started by either click would show in the state.
        EngineLoop.RunFrame();
        Assert.NotEqual(EUIState.Open, panel.eUIState);
        // The placeholder belongs to no panel and is destroyed here.
        UnityEngine.Object.Destroy(status.collector.gameObject);
    }

    // the gear's colour: full at 0 and above, purple -5..-1, blue -10..-6, grey below
    [Fact]
    public void AGearShowsTheColourOfItsRange()
    {
        var (status, _) = GearStatus();
        // Each range is checked at both of its ends, and 2 checks a gear above 0.
        foreach (var (gear, shown) in new[] { (2, "full"), (0, "full"), (-1, "zise"), (-5, "zise"), (-6, "lanse"), (-10, "lanse"), (-11, "huise") })
        {
            status.SetData(gear, 0);
            Assert.Equal(shown == "full", status.m_Obj_Full.activeSelf);
            Assert.Equal(shown == "zise", status.m_Obj_Zise.activeSelf);
            Assert.Equal(shown == "lanse", status.m_Obj_Lanse.activeSelf);
            Assert.Equal(shown == "huise", status.m_Obj_Huise.activeSelf);
            // The text is the gear and the suffix only, with no sign added to positive gears.
            Assert.Equal(gear + "档", status.m_Txt_Status1.text);
        }
        UnityEngine.Object.Destroy(status.collector.gameObject);
    }

    // the rare panel's tip stays inside the pet screen's area
    [Fact]
    public void TheRarePanelKeepsItsTipInsideThePetScreen()
    {
        UIManager.Init();
        var panel = UIManager.GetUIPanel<PetRarePanel>();
        // A y of -9 below the area is raised to -3, while the 1.5 below stays as given. The x
        // results are compared to 3 decimals.
        panel.Open(100, 100, new Vector3(-2000f, -9f, 0f));
        RunUntil(() => panel.eUIState == EUIState.Open);
        Assert.Equal(-2994.76f, panel.m_Tran_RareBg.position.x, 3);
        Assert.Equal(-3f, panel.m_Tran_RareBg.position.y, 3);
        panel.Close();

        panel.Open(100, 100, new Vector3(-4000f, 1.5f, 0f));
        RunUntil(() => panel.eUIState == EUIState.Open);
        Assert.Equal(-3004.75f, panel.m_Tran_RareBg.position.x, 3);
        Assert.Equal(1.5f, panel.m_Tran_RareBg.position.y, 3);
        panel.Close();
    }

    // a page toggle (pet book, daily pages) reports its index on a click and shows its name expanded or folded
    [Fact]
    public void APageToggleReportsItsIndexAndShowsItsNameExpandedOrFolded()
    {
        GameObject go = UIPlaceholder.Create(typeof(Com_PageToggle), null);
        var page = new Com_PageToggle();
        page.InitGeneralObjects(go);
        // ItemIndex is the value the click reports.
        page.ItemIndex = 3;
        int clicked = -1;
        page.SetClickCallBack(i => clicked = i);
        page.SetName("龙形系");

        page.button.onClick.Invoke();
        Assert.Equal(3, clicked);
        // IsClick shows the expanded name, and clearing it shows the folded one.
        page.IsClick = true;
        Assert.Equal("龙形系", page.m_Txt_Name.text);
        Assert.True(page.m_Txt_Name.gameObject.activeSelf);
        Assert.False(page.m_Txt_UnName.gameObject.activeSelf);
        page.IsClick = false;
        Assert.True(page.m_Txt_UnName.gameObject.activeSelf);
        UnityEngine.Object.Destroy(go);
    }
}
