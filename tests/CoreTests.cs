/*
 * Exercises the hotfix core framework: events and their handles, the manager lifecycle across a
 * re-login, how opening a panel hides, closes or repels others according to its flags, queue
 * groups, delayed actions, and the blank layouts and loop list that generated bindings fill. Work
 * spread over frames advances only when EngineLoop.RunFrame is called, so RunUntil pumps frames
 * until a condition holds. The tests share the Game collection, which xUnit runs one test at a
 * time, because UIManager, the managers and ManagerMaster.Lock are static state; each panel test
 * calls UIManager.Init first.
 */
using System;
using System.Collections.Generic;
using Hotfix.Core;
using TMPro;
using UnityEngine;
using Xunit;

// The core framework: events, managers and the UI framework, through the hotfix copy the tests reference.
[Collection("Game")]
public class CoreTests
{
    /// <summary>
    /// Checks the condition before each frame, so no frame runs when it already holds. After
    /// maxFrames frames (10 by default) it asserts once more and fails if the condition is still
    /// false.
    /// </summary>
    private static void RunUntil(Func<bool> done, int maxFrames = 10)
    {
        for (int i = 0; i < maxFrames && !done(); i++)
        {
            EngineLoop.RunFrame();
        }
        Assert.True(done());
    }

    [Fact]
    public void MEventDispatchesInOrderAndAHandleRemovesItsListener()
    {
        var calls = new List<string>();
        var evt = MEvent<int, string>.Create();
        MEventHandle first = null;
        // first is declared as null before the lambda so the lambda can capture it. Add returns
        // and assigns it before any Dispatch calls the lambda.
        first = evt.Add((n, s) => { calls.Add("first" + n + s); first.Destroy(); });
        evt.Add((n, s) => calls.Add("second" + n + s));

        evt.Dispatch(1, "a");
        evt.Dispatch(2, "b");

        // the first listener removed itself while the event was dispatching; the second still ran that time
        Assert.Equal(new[] { "first1a", "second1a", "second2b" }, calls);
    }

    /// <summary>
    /// A minimal manager that counts how often each lifecycle hook runs. OnEvent is created only
    /// inside OnInit.
    /// </summary>
    private class CoreTestManager : Manager<CoreTestManager>
    {
        public int inits, disconnects, destroys;
        public MEvent<int> OnEvent;

        protected override void OnInit() { inits++; OnEvent = MEvent<int>.Create(); }
        protected override void OnDisConnect() { disconnects++; }
        protected override void OnDestroy() { destroys++; }
    }

    [Fact]
    public void ManagerLifecycleFollowsTheCleanupOfAReLogin()
    {
        var manager = Manager<CoreTestManager>.Instance;
        // The second Init does nothing; the count stays at one.
        manager.Init();
        manager.Init();
        Assert.Equal(1, manager.inits);

        // The shared disconnect event reaches OnDisConnect while the manager is alive.
        EventCenter.Instance.OnDisconnect.Dispatch();
        Assert.Equal(1, manager.disconnects);

        int heard = 0;
        var source = MEvent.Create();
        // Handing the listener's handle to the manager ties the listener to the manager's life.
        // Destroying the manager removes it, so the later Dispatch leaves heard at 0.
        manager.TrustEventHandle(source.Add(() => heard++));

        // GameManagerHotfix.CleanAction: destroy all, free all, unlock, then the login comes back up
        ManagerMaster.DestroyAllManager();
        Assert.Equal(1, manager.destroys);
        source.Dispatch();
        Assert.Equal(0, heard);
        // A destroyed manager no longer hears the disconnect event, so the count stays at one.
        EventCenter.Instance.OnDisconnect.Dispatch();
        Assert.Equal(1, manager.disconnects);

        // After FreeAllInstance, Instance builds a new object. Its Init has no effect until
        // ManagerMaster.Lock is set to false, and then it runs OnInit once; this also leaves the
        // lock off for later tests.
        ManagerMaster.FreeAllInstance();
        var fresh = Manager<CoreTestManager>.Instance;
        Assert.NotSame(manager, fresh);
        fresh.Init();
        Assert.Equal(0, fresh.inits);
        ManagerMaster.Lock = false;
        fresh.Init();
        Assert.Equal(1, fresh.inits);
    }

    /// <summary>
    /// Counts the UIPanel callbacks that the repel rules trigger. Each subclass chooses only its
    /// own repel flags, the flags it is repelled by, and its custom repel group.
    /// </summary>
    private abstract class TestPanel : UIPanel, IUIGeneral
    {
        public int shows, destroys, customRepels, customCancels;

        protected TestPanel(EUIRepelType repel, EUIRepelType beRepel, int group) : base(EUILayer.Normal, repel, beRepel)
        {
            customRepelGroupId = group;
        }

        /// <summary>
        /// Builds a per-type path from the lowercased class name; for example, StackablePanel gives
        /// .../coretests/stackablepanel.prefab.
        /// </summary>
        public string GetResPath() { return "assets/res/prefabs/ui/panels/coretests/" + GetType().Name.ToLower() + ".prefab"; }
        public void InitGeneralObjects(GameObject collectorObj) { }
        public void InitGeneralObjects(ReferenceCollector collector) { }
        public void ClearGeneralObjects() { }
        protected override void OnShow() { shows++; }
        protected override void OnDestroy() { destroys++; }
        protected override void OnCustomRepel() { customRepels++; }
        protected override void OnCustomCancelRepel() { customCancels++; }
    }

    // flags as a full-screen panel declares them (OfflineTradeBuyPanel, (EUIRepelType)60 / 62)
    private class StackablePanel : TestPanel
    {
        public StackablePanel() : base(EUIRepelType.Closable | EUIRepelType.Pausable | EUIRepelType.HideOther | EUIRepelType.Fixed,
            EUIRepelType.Stackable | EUIRepelType.Closable | EUIRepelType.Pausable | EUIRepelType.HideOther | EUIRepelType.Fixed, 0) { }
    }

    /// <summary>
    /// Uses the same flags as StackablePanel; only the repel group ALL differs, and that group is
    /// what reaches the sidebar's group 256.
    /// </summary>
    private class FullScreenPanel : TestPanel
    {
        public FullScreenPanel() : base(EUIRepelType.Closable | EUIRepelType.Pausable | EUIRepelType.HideOther | EUIRepelType.Fixed,
            EUIRepelType.Stackable | EUIRepelType.Closable | EUIRepelType.Pausable | EUIRepelType.HideOther | EUIRepelType.Fixed, (int)EUIRepelGroup.ALL) { }
    }

    // (EUIRepelType)60 / 12 as BackPackPanel declares them: closed, not stacked, by a full-screen panel
    private class ClosablePanel : TestPanel
    {
        public ClosablePanel() : base(EUIRepelType.Closable | EUIRepelType.Pausable | EUIRepelType.HideOther | EUIRepelType.Fixed,
            EUIRepelType.Closable | EUIRepelType.Pausable, 0) { }
    }

    // a sidebar: no flags, only a custom repel group
    private class SidebarPanel : TestPanel
    {
        public SidebarPanel() : base(EUIRepelType.None, EUIRepelType.None, 256) { }
    }

    [Fact]
    public void OpeningAPanelHidesStacksOrClosesTheOthersByTheirFlagsAndClosingRestoresThem()
    {
        // with no uiroot prefab shipped, the UI root is a blank placeholder holding the camera and the layer canvases
        UIManager.Init();
        Assert.NotNull(UIManager.UICamera);
        Assert.Same(UIManager.UICamera, CameraManager.UICamera);
        Assert.True(UIManager.RootCanvas.isRootCanvas);
        // GetUIPanel returns the panel object before it opens. Open completes over several frames,
        // hence RunUntil, while Close takes effect at once, as the checks right after each Close
        // show.
        var stacked = UIManager.GetUIPanel<StackablePanel>();
        var closable = UIManager.GetUIPanel<ClosablePanel>();
        var sidebar = UIManager.GetUIPanel<SidebarPanel>();
        var full = UIManager.GetUIPanel<FullScreenPanel>();
        stacked.Open();
        sidebar.Open();
        RunUntil(() => stacked.eUIState == EUIState.Open && sidebar.eUIState == EUIState.Open);
        // A Normal-layer panel is parented under the layer canvas named after that layer.
        Assert.Equal("Normal", stacked.transform.parent.name);

        // a bag-like panel hides the stackable one under it
        closable.Open();
        RunUntil(() => closable.eUIState == EUIState.Open);
        // Hidden means inactive, not closed: the stacked panel's state stays Open, as the next
        // block also asserts.
        Assert.False(stacked.active);

        // a full-screen panel closes the bag (not stackable), keeps the stacked one hidden, repels the sidebar's group
        full.Open();
        RunUntil(() => full.eUIState == EUIState.Open);
        // OnDestroy ran exactly once on the closed panel. The sidebar is left active and is told
        // only through OnCustomRepel.
        Assert.Equal(EUIState.Destroy, closable.eUIState);
        Assert.Equal(1, closable.destroys);
        Assert.Equal(EUIState.Open, stacked.eUIState);
        Assert.False(stacked.active);
        Assert.True(sidebar.active);
        Assert.Equal(1, sidebar.customRepels);

        full.Close();
        Assert.True(stacked.active);
        Assert.Equal(1, sidebar.customCancels);
        // OnShow has run exactly once across the stacked panel's open, hide and restore.
        Assert.Equal(1, stacked.shows);

        stacked.Close();
        sidebar.Close();
        // Closing destroys the panel's GameObject straight away and sets its state to Destroy.
        Assert.Null(stacked.gameObject);
        Assert.Equal(EUIState.Destroy, stacked.eUIState);
    }

    [Fact]
    public void APanelReopenedUnderAFullScreenOneIsRepelledAgainByTheNextFullScreenOne()
    {
        // Reopening the sidebar while the full-screen panel is already open must still leave it
        // subject to the next full-screen panel's repel.
        UIManager.Init();
        var sidebar = UIManager.GetUIPanel<SidebarPanel>();
        var full = UIManager.GetUIPanel<FullScreenPanel>();
        sidebar.Open();
        full.Open();
        RunUntil(() => sidebar.eUIState == EUIState.Open && full.eUIState == EUIState.Open);
        // the sidebar closes and comes back while the full-screen panel stays open
        sidebar.Close();
        sidebar.Open();
        RunUntil(() => sidebar.eUIState == EUIState.Open);
        full.Close();
        // The counts are taken after the reopen, so anything the reopen itself triggered cannot
        // disturb the expected +1.
        int repels = sidebar.customRepels, cancels = sidebar.customCancels;
        full.Open();
        RunUntil(() => full.eUIState == EUIState.Open);
        Assert.Equal(repels + 1, sidebar.customRepels);
        full.Close();
        Assert.Equal(cancels + 1, sidebar.customCancels);
        sidebar.Close();
    }

    // opening notices (ShareNoticePanel, NewYearNotice) share a queue group
    private class NoticePanel : TestPanel
    {
        /// <summary>
        /// Both notice types share the OpeningPop queue group, so the second waits until the first
        /// closes.
        /// </summary>
        public NoticePanel() : base(EUIRepelType.None, EUIRepelType.None, 0) { eUIQueueGroup = EUIQueueGroup.OpeningPop; }
    }

    /// <summary>
    /// A separate type, so GetUIPanel returns a second panel in the same group.
    /// </summary>
    private class OtherNoticePanel : NoticePanel { }

    [Fact]
    public void PanelsOfOneQueueGroupOpenOneAfterAnother()
    {
        UIManager.Init();
        var first = UIManager.GetUIPanel<NoticePanel>();
        var second = UIManager.GetUIPanel<OtherNoticePanel>();
        first.Open();
        RunUntil(() => first.eUIState == EUIState.Open);
        second.Open();
        // After two frames the queued panel still has not left the Destroy state.
        EngineLoop.RunFrame();
        EngineLoop.RunFrame();
        Assert.Equal(EUIState.Destroy, second.eUIState);

        first.Close();
        RunUntil(() => second.eUIState == EUIState.Open);
        second.Close();
        Assert.Equal(1, second.shows);
    }

    [Fact]
    public void ADelayedActionRunsAfterItsSecondsUnlessItsHandleIsDisposedFirst()
    {
        // CharacterEffectManager disposes the pending hide of the talk effect when the talk starts again
        int ran = 0, cancelled = 0;
        // The first handle is thrown away, yet its action must still run. At 0.3 s neither action
        // has reached 0.5 s; the second is then disposed, and at 0.6 s only the first has run.
        CommonUtils.DelaySecondDoAction(0.5f, () => ran++, true);
        var pending = CommonUtils.DelaySecondDoAction(0.5f, () => cancelled++);
        EngineLoop.RunFrame(0.3f);
        Assert.Equal(0, ran);
        pending.Dispose();
        EngineLoop.RunFrame(0.3f);
        Assert.Equal(1, ran);
        Assert.Equal(0, cancelled);
    }

    [Fact]
    public void AMissingPrefabOpensOnABlankLayoutThatTheGeneratedBindingFills()
    {
        // Com_ItemAttributes binds twenty nested Com_EquipAttr layouts through ExportUI
        GameObject go = UIPlaceholder.Create(typeof(Com_ItemAttributes), null);
        var attributes = new Com_ItemAttributes();
        // The blank layout is built from the binding type, and each bound object carries its
        // field's name.
        attributes.InitGeneralObjects(go);

        Assert.NotNull(attributes.m_Com_Rss.m_Txt_Attr);
        Assert.Equal("m_Txt_Attr", attributes.m_Com_Rss.m_Txt_Attr.name);
        // A nested layout is bound through its own collector, which is a child of the root named
        // after the field.
        Assert.Equal("m_Com_Rss", attributes.m_Com_Rss.collector.name);
        Assert.Same(go.transform, attributes.m_Com_Rss.collector.transform.parent);
        // Each nested layout gets its own objects, so two layouts of the same type share none.
        Assert.NotSame(attributes.m_Com_AttackPower.m_Obj_Up, attributes.m_Com_Rss.m_Obj_Up);

        // a clone of the layout binds to the clone's own objects
        var clone = UnityEngine.Object.Instantiate(go);
        var cloned = new Com_ItemAttributes();
        cloned.InitGeneralObjects(clone);
        // The binding follows the object it is given, not the layout the clone was made from.
        Assert.Same(clone.transform, cloned.m_Com_Rss.collector.transform.parent);
        UnityEngine.Object.Destroy(go);
        UnityEngine.Object.Destroy(clone);
    }

    [Fact]
    public void ABlankLayoutCarriesTheComponentsItsBindingCastsTo()
    {
        GameObject go = UIPlaceholder.Create(typeof(Com_PanelBar), null);
        var bar = new Com_PanelBar();
        bar.InitGeneralObjects(go);

        // The placeholder adds the exact component types the binding casts to: CustomButton rather
        // than a plain Button.
        Assert.IsType<CustomButton>(bar.m_Btn_Add);
        Assert.IsType<TextMeshProUGUI>(bar.m_Txt_AddValue);
        int clicks = 0;
        bar.m_Btn_Add.SetClickListener(btn => clicks++);
        // A click with a null event still reaches the listener; once interactable is false, the
        // click is ignored.
        bar.m_Btn_Add.OnPointerClick(null);
        Assert.Equal(1, clicks);
        bar.m_Btn_Add.interactable = false;
        bar.m_Btn_Add.OnPointerClick(null);
        Assert.Equal(1, clicks);
        UnityEngine.Object.Destroy(go);
    }

    [Fact]
    public void ABlankLayoutAlsoCarriesTheComponentsTheLayoutTakesFromItsRoot()
    {
        // Com_Setting takes a Button from its own root and flips its switch on a click
        GameObject go = UIPlaceholder.Create(typeof(Com_Setting), null);
        var setting = new Com_Setting();
        setting.InitGeneralObjects(go);
        float switched = -1;
        setting.SetAction(v => switched = v);

        // The button sits on the layout's root, so it is fetched from go itself.
        go.GetComponent<UnityEngine.UI.Button>().onClick.Invoke();

        // After one click the value is 1 and the action has received it; the On object shows and
        // the Off object hides.
        Assert.Equal(1f, setting.Value);
        Assert.Equal(1f, switched);
        Assert.True(setting.m_Obj_On.activeSelf);
        Assert.False(setting.m_Obj_Off.activeSelf);
        UnityEngine.Object.Destroy(go);
    }

    [Fact]
    public void AListWithoutATemplateCellAsksForEachItemOnCellsLaidOutForTheLayoutItBinds()
    {
        // OnCellValid runs once for each item index, counting from 0, and receives the cell to
        // bind.
        var list = new GameObject("list", typeof(RectTransform)).AddComponent<LoopGridScroll>();
        var items = new List<Com_EquipAttr>();
        list.OnCellValid = (index, cell) =>
        {
            var item = new Com_EquipAttr();
            item.InitGeneralObjects(cell);
            item.m_Txt_Attr.text = "attr" + index;
            items.Add(item);
        };

        list.Load(3);
        Assert.Equal(3, items.Count);
        Assert.Equal("attr2", items[2].m_Txt_Attr.text);
        // Every index gets a distinct cell with its own text object.
        Assert.NotSame(items[0].m_Txt_Attr, items[1].m_Txt_Attr);

        items.Clear();
        // Reloading with a smaller count calls OnCellValid only for the remaining item, and leaves
        // the extra cell, Cell1, in place but inactive.
        list.Load(1);
        Assert.Single(items);
        Assert.False(list.transform.Find("Cell1").gameObject.activeSelf);
        UnityEngine.Object.Destroy(list.gameObject);
    }
}
