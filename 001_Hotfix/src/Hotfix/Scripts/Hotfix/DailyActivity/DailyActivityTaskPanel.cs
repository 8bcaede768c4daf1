/*
 * Shows the daily activity tasks grouped into tabs by task type, together with a daily points bar
 * that has five milestone rewards and a weekly reward. OnShow builds the tab toggles from
 * task-type config, numbers the milestone widgets, subscribes to activity events and registers
 * OnPlayerChange with the player selector. OnPlayerChange loads that player's data, refreshes the
 * award display and turns on the current tab. The tab's toggle listener then calls RefreshUI,
 * which fills the task rows for that tab. Tab toggles and task rows are cloned from templates,
 * cached in dictionaries keyed by config id, reused across refreshes and released in OnDestroy.
 */
using cfg;
using cfg.Active;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using DG.Tweening;
using Elravex;
//----------------------------------------------
// Purpose: 日常活动 任务面板.
//----------------------------------------------
public partial class DailyActivityTaskPanel : UIPanel, IUIGeneral
{
    #region UI
    public const string RESPATH = "assets/res/prefabs/ui/panels/activitypanel/dailyactivitytaskpanel.prefab";// 脚本搜索路径(勿动)
    public ReferenceCollector collector;//Panel收集器引用
    public CustomButton m_Btn_Close;
    public TextMeshProUGUI m_Txt_Title;
    public GameObject m_Obj_TabList;
    public CustomToggle m_Tog_Tab_1;
    public CustomToggle m_Tog_Tab_2;
    public CustomToggle m_Tog_Tab_3;
    public CustomToggle m_Tog_Tab_4;
    public CustomToggle m_Tog_Tab_5;
    public Com_Mulit m_Com_Mulit;
    public GameObject m_Obj_Default;
    public RectTransform m_Tran_Left;
    public Com_PageToggle m_Com_Page;
    public GameObject m_Obj_DailyTask;
    public Com_TipBtn m_Com_TipBtn;
    public TextMeshProUGUI m_Txt_DailyTotal;
    public CustomButton m_Btn_WeekAward;
    public GameObject m_Obj_WeekRedDot;
    public GameObject m_Obj_WeekOpen;
    public GameObject m_Obj_WeekNotOpen;
    public TextMeshProUGUI m_Txt_WeekTotal;
    public Com_DailyTaskProgress m_Com_DailyTaskProgress5;
    public Com_DailyTaskProgress m_Com_DailyTaskProgress4;
    public Com_DailyTaskProgress m_Com_DailyTaskProgress3;
    public Com_DailyTaskProgress m_Com_DailyTaskProgress2;
    public Com_DailyTaskProgress m_Com_DailyTaskProgress1;
    public Slider m_USld_DailyTaskProgress;
    public GameObject m_Obj_Fill;
    public ScrollRect m_URollv_Infos;
    public Com_DailyTaskItem m_Com_DailyTaskItem;
    public Com_Currency m_Currency;

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        var referenceCollector = collectorObj.GetComponent<ReferenceCollector>();
        if (referenceCollector != null)
        {
            InitGeneralObjects(referenceCollector);
        }
    }

    /// <summary>
    /// Binds fields by fixed position in the collector's ReferenceMap, so this index order must
    /// match the prefab's collector list. A wrong type at a slot gives null through the `as` cast.
    /// Composite widgets are wrapped in new helper objects and initialised from their ExportUI
    /// entries.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        UnityEngine.Object[] objs = collector.ReferenceMap;
        m_Btn_Close = objs[0] as CustomButton;
        m_Txt_Title = objs[1] as TextMeshProUGUI;
        m_Obj_TabList = objs[2] as GameObject;
        m_Tog_Tab_1 = objs[3] as CustomToggle;
        m_Tog_Tab_2 = objs[4] as CustomToggle;
        m_Tog_Tab_3 = objs[5] as CustomToggle;
        m_Tog_Tab_4 = objs[6] as CustomToggle;
        m_Tog_Tab_5 = objs[7] as CustomToggle;
        m_Com_Mulit = new Com_Mulit();
        m_Com_Mulit.InitGeneralObjects(objs[8] as ExportUI);
        m_Obj_Default = objs[9] as GameObject;
        m_Tran_Left = objs[10] as RectTransform;
        m_Com_Page = new Com_PageToggle();
        m_Com_Page.InitGeneralObjects(objs[11] as ExportUI);
        m_Obj_DailyTask = objs[12] as GameObject;
        m_Com_TipBtn = new Com_TipBtn();
        m_Com_TipBtn.InitGeneralObjects(objs[13] as ExportUI);
        m_Txt_DailyTotal = objs[14] as TextMeshProUGUI;
        m_Btn_WeekAward = objs[15] as CustomButton;
        m_Obj_WeekRedDot = objs[16] as GameObject;
        m_Obj_WeekOpen = objs[17] as GameObject;
        m_Obj_WeekNotOpen = objs[18] as GameObject;
        m_Txt_WeekTotal = objs[19] as TextMeshProUGUI;
        m_Com_DailyTaskProgress5 = new Com_DailyTaskProgress();
        m_Com_DailyTaskProgress5.InitGeneralObjects(objs[20] as ExportUI);
        m_Com_DailyTaskProgress4 = new Com_DailyTaskProgress();
        m_Com_DailyTaskProgress4.InitGeneralObjects(objs[21] as ExportUI);
        m_Com_DailyTaskProgress3 = new Com_DailyTaskProgress();
        m_Com_DailyTaskProgress3.InitGeneralObjects(objs[22] as ExportUI);
        m_Com_DailyTaskProgress2 = new Com_DailyTaskProgress();
        m_Com_DailyTaskProgress2.InitGeneralObjects(objs[23] as ExportUI);
        m_Com_DailyTaskProgress1 = new Com_DailyTaskProgress();
        m_Com_DailyTaskProgress1.InitGeneralObjects(objs[24] as ExportUI);
        m_USld_DailyTaskProgress = objs[25] as Slider;
        m_Obj_Fill = objs[26] as GameObject;
        m_URollv_Infos = objs[27] as ScrollRect;
        m_Com_DailyTaskItem = new Com_DailyTaskItem();
        m_Com_DailyTaskItem.InitGeneralObjects(objs[28] as ExportUI);
        m_Currency = new Com_Currency();
        m_Currency.InitGeneralObjects(objs[29] as ExportUI);
    }

    /// <summary>
    /// Calls ClearGeneralObjects on each wrapped widget before dropping it, so this must only run
    /// after InitGeneralObjects has created them.
    /// </summary>
    public void ClearGeneralObjects()
    {
        collector = null;
        m_Btn_Close = null;
        m_Txt_Title = null;
        m_Obj_TabList = null;
        m_Tog_Tab_1 = null;
        m_Tog_Tab_2 = null;
        m_Tog_Tab_3 = null;
        m_Tog_Tab_4 = null;
        m_Tog_Tab_5 = null;
        m_Com_Mulit.ClearGeneralObjects(); m_Com_Mulit = null;
        m_Obj_Default = null;
        m_Tran_Left = null;
        m_Com_Page.ClearGeneralObjects(); m_Com_Page = null;
        m_Obj_DailyTask = null;
        m_Com_TipBtn.ClearGeneralObjects(); m_Com_TipBtn = null;
        m_Txt_DailyTotal = null;
        m_Btn_WeekAward = null;
        m_Obj_WeekRedDot = null;
        m_Obj_WeekOpen = null;
        m_Obj_WeekNotOpen = null;
        m_Txt_WeekTotal = null;
        m_Com_DailyTaskProgress5.ClearGeneralObjects(); m_Com_DailyTaskProgress5 = null;
        m_Com_DailyTaskProgress4.ClearGeneralObjects(); m_Com_DailyTaskProgress4 = null;
        m_Com_DailyTaskProgress3.ClearGeneralObjects(); m_Com_DailyTaskProgress3 = null;
        m_Com_DailyTaskProgress2.ClearGeneralObjects(); m_Com_DailyTaskProgress2 = null;
        m_Com_DailyTaskProgress1.ClearGeneralObjects(); m_Com_DailyTaskProgress1 = null;
        m_USld_DailyTaskProgress = null;
        m_Obj_Fill = null;
        m_URollv_Infos = null;
        m_Com_DailyTaskItem.ClearGeneralObjects(); m_Com_DailyTaskItem = null;
        m_Currency.ClearGeneralObjects(); m_Currency = null;
    }
    #endregion

    public DailyActivityTaskPanel() : base(EUILayer.Normal, EUIRepelType.None, EUIRepelType.None, 0)
    {
        customRepelGroupId = (int)EUIRepelGroup.ALL;
    }

    /// <summary>
    /// -1 means no tab is chosen yet. InitPageBtn replaces it with the id of the first task-type
    /// config row.
    /// </summary>
    private int m_NowPage = -1;
    /// <summary>
    /// Tab toggles keyed by task-type config id, which RefreshUI compares with each task's
    /// TaskType.
    /// </summary>
    private Dictionary<int, Com_PageToggle> m_Page;
    private Com_DailyTaskProgress[] m_Progress;
    private Proto_SC_DailyActivityEx m_Info;
    private string m_Uid;
    /// <summary>
    /// Task rows keyed by task config id. A row is created once and then only hidden or shown.
    /// </summary>
    private Dictionary<int, Com_DailyTaskItem> m_TaskItem;
    /// <summary>
    /// The weekly reward, which is the last row of the award config list.
    /// </summary>
    private cfg.Active.DailyActivityAwardConfig m_WeekAward;

    protected override void OnShow()
    {
        m_Page = new Dictionary<int, Com_PageToggle>();
        // Ascending order, so array index i is milestone i+1 and also reads AwardFlag bit i in
        // RefreshAwardStatus.
        m_Progress = new Com_DailyTaskProgress[] { m_Com_DailyTaskProgress1, m_Com_DailyTaskProgress2, m_Com_DailyTaskProgress3, m_Com_DailyTaskProgress4, m_Com_DailyTaskProgress5 };
        m_TaskItem = new Dictionary<int, Com_DailyTaskItem>();
        var cfg = Manager<ConfigManager>.Instance.GetTbDailyActivityAwardConfig().DataList;
        //部标加1的永远是最后一个
        m_WeekAward = cfg[cfg.Count - 1];
        // The slider's maximum is the second-to-last award row, the highest daily milestone. For
        // example, daily needs of 20/40/60/80/100 and a weekly row of 500 give a maximum of 100.
        // This step needs at least two award rows.
        m_USld_DailyTaskProgress.maxValue = cfg[cfg.Count - 2].ActivePointNeed;
        TrustEventHandle(Manager<ActivityManager>.Instance.OnEvent.Add(OnEvent));
        // Must run before OnPlayerChange can fire, because that method indexes m_Page with
        // m_NowPage.
        InitPageBtn();
        for (int i = 0; i < m_Progress.Length; i++)
        {
            m_Progress[i].SetData(i + 1);
        }
        m_Btn_Close.onClick.AddListener(() => Close());
        m_Btn_WeekAward.onClick.AddListener(OnClickWeekAward);
        // The selector reports a uid, and all data loading happens in OnPlayerChange from then on.
        m_Com_Mulit.Init(OnPlayerChange);
    }

    /// <summary>
    /// Releases the cloned tabs and rows and resets m_NowPage, so the next show starts again on the
    /// first tab. It relies on OnShow having created both dictionaries.
    /// </summary>
    protected override void OnDestroy()
    {
        m_Info = null;

        foreach (var v in m_TaskItem.Values)
        {
            v.ClearGeneralObjects();
        }
        m_TaskItem.Clear(); m_TaskItem = null;

        foreach (var v in m_Page.Values)
        {
            v.ClearGeneralObjects();
        }
        m_Page.Clear(); m_Page = null;
        m_NowPage = -1;
    }

    /// <summary>
    /// The uid is stored first because RefreshAwardStatus and later row states pass m_Uid on.
    /// Setting the current tab's toggle on lets its listener run RefreshUI for the new player's
    /// tasks.
    /// </summary>
    private void OnPlayerChange(string uid)
    {
        m_Uid = uid;
        m_Currency.SetUid(uid);
        m_Info = Manager<ActivityManager>.Instance.GetDailyTashData(uid);
        RefreshAwardStatus();
        m_Page[m_NowPage].Toggle.IsOn = true;
    }

    /// <summary>
    /// For each task-type row, reuses or clones a tab under m_Tran_Left. Old listeners are removed
    /// first, so repeated calls do not stack handlers. `index` is a per-iteration copy, so each
    /// lambda selects its own tab. A duplicate id reuses one tab, and the later row's name wins.
    /// </summary>
    private void InitPageBtn()
    {
        var cfg = Manager<ConfigManager>.Instance.GetTbDailyActivityTaskTypeBaseConfig().DataList;
        for (int i = 0; i < cfg.Count; i++)
        {
            var v = cfg[i];
            int index = v.Id;
            Com_PageToggle page;
            if (m_Page.ContainsKey(index))
            {
                page = m_Page[index];
            }
            else
            {
                page = new Com_PageToggle();
                var p = UnityEngine.Object.Instantiate(m_Com_Page.collector.gameObject, m_Tran_Left);
                page.InitGeneralObjects(p);
                m_Page.Add(index, page);
            }
            page.Toggle.onValueChanged.RemoveAllListeners();
            page.Toggle.onValueChanged.AddListener((bool ison) =>
            {
                if (ison)
                {
                    m_NowPage = index;
                    RefreshUI();
                }
            });
            page.SetName(v.TypeName);
            page.collector.gameObject.SetActive(true);
            if (m_NowPage == -1)
            {
                m_NowPage = index;
            }
        }
    }

    /// <summary>
    /// Hides every tab dot and every row first, so only rows of the current tab stay visible after
    /// the loop. Tasks with no config entry are skipped. Red dots are checked for tasks of every
    /// tab, not only the current one.
    /// </summary>
    private void RefreshUI()
    {
        foreach (var v in m_Page.Values)
        {
            v.m_Obj_dot.SetActive(false);
        }
        foreach (var v in m_TaskItem.Values)
        {
            v.collector.gameObject.SetActive(false);
        }

        var cfg = Manager<ConfigManager>.Instance.GetTbDailyActivityTaskConfig().DataMap;
        //如果存在红点相关自己去检查读表
        for (int i = 0; i < m_Info.TaskInfo.Count; i++)
        {
            var v = m_Info.TaskInfo[i];
            if (cfg.TryGetValue(v.Id, out var config))
            {
                if (config.NeedReddot)
                {
                    CheckRedDot(v, config);
                }
                if (config.TaskType == m_NowPage)
                {
                    Com_DailyTaskItem item;
                    int index = v.Id;
                    if (m_TaskItem.ContainsKey(index))
                    {
                        item = m_TaskItem[index];
                    }
                    else
                    {
                        item = new Com_DailyTaskItem();
                        // New rows are appended under the scroll content, so on-screen order
                        // follows the order in which rows were first created.
                        var p = UnityEngine.Object.Instantiate(m_Com_DailyTaskItem.collector.gameObject, m_URollv_Infos.content);
                        item.InitGeneralObjects(p);
                        m_TaskItem.Add(index, item);
                    }
                    item.collector.gameObject.SetActive(true);
                    // Passes the panel's Close so the row can close this panel.
                    item.SetData(config, Close);
                    item.SetState(v.FinishTimes, m_Uid);
                }
            }
        }
    }

    /// <summary>
    /// Claim state comes from bits of AwardFlag. The weekly reward tests bit Id-1: for example, Id
    /// 6 tests bit 5 (value 32). Its red dot shows only when the weekly points reach the need and
    /// the bit is still clear.
    /// </summary>
    private void RefreshAwardStatus()
    {
        m_Txt_WeekTotal.text = string.Format("{0}/{1}", m_Info.WeekActivePoint, m_WeekAward.ActivePointNeed);
        bool weekFlag = (m_Info.AwardFlag & (1L << (m_WeekAward.Id - 1))) != 0;
        m_Obj_WeekNotOpen.SetActive(!weekFlag);
        m_Obj_WeekOpen.SetActive(weekFlag);
        bool weekRedDot = m_Info.WeekActivePoint >= m_WeekAward.ActivePointNeed && !weekFlag;
        m_Obj_WeekRedDot.SetActive(weekRedDot);

        m_Txt_DailyTotal.text = string.Format("{0}", m_Info.DayActivePoint);
        for (int i = 0; i < m_Progress.Length; i++)
        {
            int index = i;
            // Milestone i+1 reads bit i. For example, the third milestone tests bit 2 (value 4).
            bool flag = (m_Info.AwardFlag & (1L << index)) != 0;
            m_Progress[i].SetAwardStatus(m_Info.DayActivePoint, flag, m_Uid);
        }
        // Unity's Slider clamps to maxValue, so daily points above the top milestone show as a
        // full bar.
        m_USld_DailyTaskProgress.value = m_Info.DayActivePoint;
    }

    /// <summary>
    /// Only daily-task events for the player shown now are applied, and updates for other uids are
    /// ignored. Award status is refreshed before the rows are rebuilt.
    /// </summary>
    private void OnEvent(ACTIVITY_TYPE_EVENT type, object obj)
    {
        if (type == ACTIVITY_TYPE_EVENT.DailyActivityTask)
        {
            var p = obj as Proto_SC_DailyActivityEx;
            if (m_Uid == p.KUid)
            {
                m_Info = p;
                RefreshAwardStatus();
                RefreshUI();
            }
        }
    }

    /// <summary>
    /// Sends a claim only when the not-claimed marker is visible (the bit was clear at the last
    /// refresh) and weekly points reach the need. Otherwise it shows a tip for the reward: type 1
    /// as an item, type 3 as a currency. Other types show nothing.
    /// </summary>
    private void OnClickWeekAward()
    {
        var cfg = Manager<ConfigManager>.Instance.GetTbDailyActivityAwardConfig().DataList;
        var week = cfg[cfg.Count - 1];
        if (m_Obj_WeekNotOpen.activeSelf && m_Info.WeekActivePoint >= week.ActivePointNeed)
        {
            Manager<ActivityManager>.Instance.SendDailyTaskMsg(m_Uid, week.Id);
        }
        else
        {
            var item = week.ActivePointAward;
            var rect = m_Btn_WeekAward.transform.rectTransform();
            if (item.Type == 1)
            {
                Manager<ItemManager>.Instance.ShowItemTemplateByTrans(item.Id, rect, -33f, 300f, Vector2.one);
            }
            else if (item.Type == 3)
            {
                Manager<RoleManager>.Instance.ShowMoneyTips((PROTO_CURRENCY)item.Id, rect, -33f, 300f, Vector2.one);
            }
        }
    }

    /// <summary>
    /// Once a tab's dot is on during a refresh, later tasks of that tab are not checked. The dot
    /// therefore means at least one flagged task is unfinished: for example, FinishTimes 2 against
    /// FinishCnt 3 turns it on. Tasks whose type has no tab are ignored.
    /// </summary>
    private void CheckRedDot(Proto_DailyTaskInfo info, cfg.Active.DailyActivityTaskConfig config)
    {
        if (m_Page.TryGetValue(config.TaskType, out var page))
        {
            if (!page.m_Obj_dot.activeSelf)
            {
                bool red = info.FinishTimes < config.FinishCnt;
                page.m_Obj_dot.SetActive(red);
            }
        }
    }
}
