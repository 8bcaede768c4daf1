/// <summary>
/// Daily activity panel that shows week tabs on the left and a scrolling list of activities for the
/// selected tab. Open only stores the Proto_SC_DailyExpand. OnShow subscribes to ActivityManager
/// events, sets up the loop grid, wires each left toggle to request that week's activity list, and
/// then renders the stored data. RefreshUi branches on the response Type string: one case stores
/// m_weeks and selects the recommended tab, which triggers a request. The other case stores
/// m_dailys and resizes the grid, whose items OnItemByIndex builds. OnDestroy removes the event
/// subscription.
/// </summary>
public class DailyPanel : UIPanel, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/dailypanel.prefab";

    public ReferenceCollector collector;

    public CustomButton m_Btn_Close;
    public TMPro.TextMeshProUGUI m_Txt_Title;
    public UnityEngine.GameObject m_Obj_TabList;
    public CustomToggle m_Tog_Tab_1;
    public CustomToggle m_Tog_Tab_2;
    public CustomToggle m_Tog_Tab_3;
    public CustomToggle m_Tog_Tab_4;
    public CustomToggle m_Tog_Tab_5;
    public Com_PageToggle m_1;
    public Com_PageToggle m_2;
    public Com_PageToggle m_3;
    public Com_PageToggle m_4;
    public Com_PageToggle m_5;
    public Com_PageToggle m_6;
    public Com_PageToggle m_7;
    public Com_Mulit m_Com_Mulit;
    public UnityEngine.GameObject m_Obj_Default;
    public Com_Currency m_Currency;

    public string GetResPath() => RESPATH;

    public void InitGeneralObjects(UnityEngine.GameObject collectorObj)
    {
        var c = collectorObj.GetComponent<ReferenceCollector>();
        if (c != null) { this.InitGeneralObjects(c); }
    }
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var objs = collector.ReferenceMap;
        this.m_Btn_Close = objs[0] as CustomButton;
        this.m_Txt_Title = objs[1] as TMPro.TextMeshProUGUI;
        this.m_Obj_TabList = objs[2] as UnityEngine.GameObject;
        this.m_Tog_Tab_1 = objs[3] as CustomToggle;
        this.m_Tog_Tab_2 = objs[4] as CustomToggle;
        this.m_Tog_Tab_3 = objs[5] as CustomToggle;
        this.m_Tog_Tab_4 = objs[6] as CustomToggle;
        this.m_Tog_Tab_5 = objs[7] as CustomToggle;
        this.m_1 = new Com_PageToggle();
        this.m_1.InitGeneralObjects(objs[8] as ExportUI);
        this.m_2 = new Com_PageToggle();
        this.m_2.InitGeneralObjects(objs[9] as ExportUI);
        this.m_3 = new Com_PageToggle();
        this.m_3.InitGeneralObjects(objs[10] as ExportUI);
        this.m_4 = new Com_PageToggle();
        this.m_4.InitGeneralObjects(objs[11] as ExportUI);
        this.m_5 = new Com_PageToggle();
        this.m_5.InitGeneralObjects(objs[12] as ExportUI);
        this.m_6 = new Com_PageToggle();
        this.m_6.InitGeneralObjects(objs[13] as ExportUI);
        this.m_7 = new Com_PageToggle();
        this.m_7.InitGeneralObjects(objs[14] as ExportUI);
        this.m_Com_Mulit = new Com_Mulit();
        this.m_Com_Mulit.InitGeneralObjects(objs[15] as ExportUI);
        this.m_Obj_Default = objs[16] as UnityEngine.GameObject;
        this.m_Currency = new Com_Currency();
        this.m_Currency.InitGeneralObjects(objs[17] as ExportUI);
    }
    public void ClearGeneralObjects()
    {
        this.collector = null;
        this.m_Btn_Close = null;
        this.m_Txt_Title = null;
        this.m_Obj_TabList = null;
        this.m_Tog_Tab_1 = null;
        this.m_Tog_Tab_2 = null;
        this.m_Tog_Tab_3 = null;
        this.m_Tog_Tab_4 = null;
        this.m_Tog_Tab_5 = null;
        this.m_1.ClearGeneralObjects();
        this.m_1 = null;
        this.m_2.ClearGeneralObjects();
        this.m_2 = null;
        this.m_3.ClearGeneralObjects();
        this.m_3 = null;
        this.m_4.ClearGeneralObjects();
        this.m_4 = null;
        this.m_5.ClearGeneralObjects();
        this.m_5 = null;
        this.m_6.ClearGeneralObjects();
        this.m_6 = null;
        this.m_7.ClearGeneralObjects();
        this.m_7 = null;
        this.m_Com_Mulit.ClearGeneralObjects();
        this.m_Com_Mulit = null;
        this.m_Obj_Default = null;
        this.m_Currency.ClearGeneralObjects();
        this.m_Currency = null;
    }

    public DailyPanel() : base(EUILayer.Normal, EUIRepelType.None, ~EUIRepelType.None)
    {
    }
    /// <summary>
    /// m_dailys backs the grid rows and m_weeks maps toggle positions to week ids; RefreshUi
    /// replaces each of them as a whole.
    /// </summary>
    private Google.Protobuf.Collections.RepeatedField<Proto_DailyData> m_dailys;
    private Google.Protobuf.Collections.RepeatedField<Proto_WeekData> m_weeks;
    public UnityEngine.UI.Toggle[] leftToggleArr;
    public UnityEngine.GameObject listPrefab;
    public SuperScrollView.LoopStaggeredGridView mLoopListView;
    /// <summary>
    /// Holds the handle returned by OnEvent.Add in OnShow, so OnDestroy can remove that same
    /// subscription.
    /// </summary>
    Hotfix.Core.MEventHandle m_EventHandle;
    private Proto_SC_DailyExpand m_dailyExpand;
    public void Open(object _obj)
    {
        this.m_dailyExpand = (Proto_SC_DailyExpand)_obj;
    }
    protected override void OnShow()
    {
        m_EventHandle = Manager<ActivityManager>.Instance.OnEvent.Add(OnEvent);
        // The grid uses one column of 300-unit items with 2-unit padding. It starts with a count
        // of 100, which RefreshUi later replaces with the real count.
        SuperScrollView.GridViewLayoutParam param = new SuperScrollView.GridViewLayoutParam();
        param.mPadding1 = 2f;
        param.mPadding2 = 2f;
        param.mColumnOrRowCount = 1;
        param.mItemWidthOrHeight = 300;
        mLoopListView.InitListView(100, param, OnItemByIndex);
        for (int i = 0; i < leftToggleArr.Length; i++)
        {
            // index is copied on each pass so each lambda keeps its own toggle position instead of
            // the shared loop variable.
            int index = i;
            leftToggleArr[i].onValueChanged.AddListener((ison) =>
            {
                // Only a toggle turning on sends a request, and only once week data exists. Toggle
                // i uses m_weeks[i], so m_weeks needs at least as many entries as there are
                // toggles.
                if (ison && m_weeks != null)
                {
                    this.SendItemData(m_weeks[index].Id);
                }
            });
        }
        this.RefreshUi(m_dailyExpand);
    }

    protected override void OnDestroy()
    {
        Manager<ActivityManager>.Instance.OnEvent.Remove(m_EventHandle);
        m_EventHandle = null;
    }
    private void RefreshUi(Proto_SC_DailyExpand info)
    {
        switch (info.Type)
        {
            case "列表信息":
                m_weeks = info.Weeks;
                // RecommendId is 1-based, so 3 selects leftToggleArr[2]. Setting isOn on a toggle
                // that is already on raises no event, so in that case the listener is invoked
                // directly to still request the list.
                if (leftToggleArr[info.RecommendId - 1].isOn)
                {
                    leftToggleArr[info.RecommendId - 1].onValueChanged.Invoke(true);
                }
                else
                {
                    leftToggleArr[info.RecommendId - 1].isOn = true;
                }
                break;
            case "活动列表":
                m_dailys = info.Dailys;
                // A null activity list empties the grid instead of reading Count.
                if (info.Dailys == null)
                {
                    mLoopListView.SetListItemCount(0, true);
                }
                else
                {
                    mLoopListView.SetListItemCount(info.Dailys.Count, true);
                }
                // Re-runs OnItemByIndex for visible items, so rows that keep their index still
                // show the new data.
                mLoopListView.RefreshAllShownItem();
                break;
        }
    }
    private void OnEvent(ACTIVITY_TYPE_EVENT type, object _obj)
    {
        switch (type)
        {
            case ACTIVITY_TYPE_EVENT.DAILY_EXPAND:
                RefreshUi((Proto_SC_DailyExpand)_obj);
                break;
        }
    }

    SuperScrollView.LoopStaggeredGridViewItem OnItemByIndex(SuperScrollView.LoopStaggeredGridView loopView, int index)
    {
        // Missing or out-of-range data yields null, so the grid gets no item for that index.
        if (m_dailys == null || index < 0 || index >= m_dailys.Count)
        {
            return null;
        }

        var data = m_dailys[index];
        // "listPrefab" names the item template registered with the loop view, and SetActive(true)
        // makes sure the returned item is visible.
        SuperScrollView.LoopStaggeredGridViewItem item = loopView.NewListViewItem("listPrefab");
        UnityEngine.GameObject go = item.gameObject;
        go.SetActive(true);

        // The child paths item/Mask/Icon, name, need, memo and submit must exist in that template.
        // The icon path is built from data.Grano, and the image is then resized to its native
        // size.
        var icon = go.transform.Find("item/Mask/Icon").GetComponent<UnityEngine.UI.Image>();
        icon.LoadSpriteFromProject($"assets/res/art/ui/atlastex/dailyactivities/{data.Grano}.png",null);
        icon.SetNativeSize();

        var name = go.transform.Find("name").GetComponent<UnityEngine.UI.Text>();
        name.text = data.Name;

        var need = go.transform.Find("need").GetComponent<UnityEngine.UI.Text>();
        need.text = data.Condition;

        var memo = go.transform.Find("memo").GetComponent<UnityEngine.UI.Text>();
        memo.text = data.Memo;

        var btn = go.transform.Find("submit").GetComponent<UnityEngine.UI.Button>();
        // The button appears only when FoundFlag is set, and old listeners are removed first so a
        // reused item does not keep one from earlier data.
        if (data.FoundFlag)
        {
            btn.gameObject.SetActive(true);
            btn.onClick.RemoveAllListeners();
            btn.onClick.AddListener(() =>
            {
                var mapPoint = new MapPoint((ushort)data.Mapid, (ushort)data.X, (ushort)data.Y);
            });
        }
        else
        {
            btn.gameObject.SetActive(false);
        }
        return item;
    }

    /// <summary>
    /// Asks ActivityManager for the activity list of the given week id; the literal matches the
    /// RefreshUi case that stores m_dailys.
    /// </summary>
    private void SendItemData(int id)
    {
        Manager<ActivityManager>.Instance.SendDaily("活动列表", id);
    }
}
