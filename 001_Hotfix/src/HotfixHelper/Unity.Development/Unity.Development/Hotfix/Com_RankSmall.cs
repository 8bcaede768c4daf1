/*
 * Shows a small brawl ranking, either of families or of teams, or a countdown while the fight has
 * not started. OnInit sets up a one-column LoopStaggeredGridView with OnViewScroll as its item
 * provider, subscribes to FamilyManager events, and turns the configured start time into today's
 * Unix seconds. ShowFamilyList and ShowTeamList compare server time with that start to choose
 * countdown or list, set the family/team mode, and call RefreshUI. RefreshUI resizes the list and
 * fills the fixed self row with the player's own entry. A one-second Timer runs OnTimeCountDown
 * until the start passes, and Brawl_Rank events refresh the list while the root is active.
 */
using Hotfix;
using UnityEngine;
using UnityEngine.UI;
using SuperScrollView;
using System.Collections.Generic;
using System;
using cfg;
using TMPro;
using Hotfix.Core;


public class Com_RankSmall : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/missionsidebarpanel/com_ranksmall.prefab";


    public ReferenceCollector collector;

    public GameObject m_Obj_Rank;

    public ScrollRect m_URollv_RankList;

    public Com_RankSmallPerfab m_Com_RankSmallPerfab;

    public GameObject m_Obj_Time;

    public TextMeshProUGUI m_Txt_TimeCountDown;

    #region PrivateData
    /// <summary>
    /// Grid component taken from the scroll rect's GameObject in OnInit.
    /// </summary>
    LoopStaggeredGridView m_LoopView;

    /// <summary>
    /// Row wrappers keyed by pooled item GameObject hash code. Family and team modes share the same
    /// cache.
    /// </summary>
    Dictionary<int, Com_RankSmallPerfab> m_RankItemDict;

    /// <summary>
    /// Today's fight start as Unix seconds. It is set once in OnInit and compared with
    /// TimeManager.GetServerTime().
    /// </summary>
    int m_FightStartTime;

    /// <summary>
    /// Countdown timer. The Show methods create it lazily, and it is destroyed by OnTimeCountDown
    /// once the start passes, or by OnClear.
    /// </summary>
    Timer m_Timer;

    MEventHandle m_Event;

    /// <summary>
    /// True selects the family rank list and false the team list. The Show methods set it before
    /// RefreshUI, and OnViewScroll reads it when items are requested.
    /// </summary>
    bool familyOrTeam;
    #endregion
    #region Internal
    void OnInit()
    {
        m_RankItemDict = new Dictionary<int, Com_RankSmallPerfab>();

        m_Event = Manager<FamilyManager>.Instance.OnEvent.Add(OnEvent);

        m_LoopView = m_URollv_RankList.gameObject.GetComponent<LoopStaggeredGridView>();
        GridViewLayoutParam param = new GridViewLayoutParam();
        param.mPadding1 = 0f;
        param.mPadding2 = 0f;
        // One column, item size 305, no padding. The initial count of 0 is replaced by RefreshUI.
        param.mColumnOrRowCount = 1;
        param.mItemWidthOrHeight = 305;
        m_LoopView.InitListView(0, param, OnViewScroll);

        // Computed once from DateTime.Today at init, so the start keeps the date of that call.
        InitFightTime();
    }

    void OnClear()
    {
        m_LoopView = null;
        // Each cached row wrapper is cleared before the dictionary is released.
        foreach (var item in m_RankItemDict.Values)
        {
            item.ClearGeneralObjects();
        }
        m_RankItemDict.Clear();
        m_RankItemDict = null;

        if (m_Timer != null)
        {
            m_Timer.Destroy();
            m_Timer = null;
        }
        Manager<FamilyManager>.Instance.OnEvent.Remove(m_Event);
    }
    public string GetResPath()
    {
        return RESPATH;
    }
    public void InitGeneralObjects(GameObject collectorObj)
    {
        var collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
            InitGeneralObjects(collector);
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var objs = collector.ReferenceMap;

        m_Obj_Rank = objs[0] as GameObject;
        m_URollv_RankList = objs[1] as ScrollRect;
        m_Com_RankSmallPerfab = new Com_RankSmallPerfab();
        m_Com_RankSmallPerfab.InitGeneralObjects(objs[2] as ExportUI);
        m_Obj_Time = objs[3] as GameObject;
        m_Txt_TimeCountDown = objs[4] as TextMeshProUGUI;



        OnInit();
    }

    public void ClearGeneralObjects()
    {
        OnClear();

        collector = null;
        m_Obj_Rank = null;
        m_URollv_RankList = null;
        m_Com_RankSmallPerfab.ClearGeneralObjects();
        m_Com_RankSmallPerfab = null;
        m_Obj_Time = null;
        m_Txt_TimeCountDown = null;
    }

    #endregion

    /// <summary>
    /// Returns null when the current list is null or the index is outside it, so the grid gets no
    /// item for that index.
    /// </summary>
    private LoopStaggeredGridViewItem OnViewScroll(LoopStaggeredGridView loopView,int index)
    {
        LoopStaggeredGridViewItem item = null;
        if (familyOrTeam)
        {
            var info = Manager<FamilyManager>.Instance.RankInfo;
            if (info.RankFamilyList == null || index < 0 || index >= info.RankFamilyList.Count)
                return item;
            var data = info.RankFamilyList[index];
            // Both modes use the same prefab name. The SetData overload is chosen by the entry
            // type.
            item = m_LoopView.NewListViewItem("Com_RankSmallPerfab");
            if (item != null)
            {

                int hash = item.gameObject.GetHashCode();

                if (!m_RankItemDict.ContainsKey(hash))
                {
                    var item2 = new Com_RankSmallPerfab();
                    item2.InitGeneralObjects(item.gameObject);
                    m_RankItemDict.Add(hash, item2);
                }
                // Data is rebound on every request, because a pooled item may have shown a
                // different row before.
                m_RankItemDict[hash].SetData(data);
            }
            return item;
        }
        else
        {
            var info = Manager<FamilyManager>.Instance.RankInfo;
            if (info.RankTeamList == null || index < 0 || index >= info.RankTeamList.Count)
                return item;
            var data = info.RankTeamList[index];
            item = m_LoopView.NewListViewItem("Com_RankSmallPerfab");
            if (item != null)
            {

                int hash = item.gameObject.GetHashCode();

                if (!m_RankItemDict.ContainsKey(hash))
                {
                    var item2 = new Com_RankSmallPerfab();
                    item2.InitGeneralObjects(item.gameObject);
                    m_RankItemDict.Add(hash, item2);
                }
                m_RankItemDict[hash].SetData(data);
            }
            return item;
        }
    }

    private void RefreshUI()
    {
        var info = Manager<FamilyManager>.Instance.RankInfo;
        // If no rank info has arrived yet, both the list and the self row are left as they were.
        if (info == null) return;
        if (familyOrTeam)
        {
            // SetListItemCount updates the count, then RefreshAllShownItem re-requests visible
            // items through OnViewScroll.
            m_LoopView.SetListItemCount(info.RankFamilyList.Count, true);
            m_LoopView.RefreshAllShownItem();
            // Looks for the entry whose FamilyId equals SelfFamilyId and shows the first match in
            // the self row with self=true. If nothing matches, the self row keeps its earlier
            // content.
            foreach (var rankInfo in info.RankFamilyList)
            {
                if (rankInfo.FamilyId == info.SelfFamilyId)
                {
                    m_Com_RankSmallPerfab.SetData(rankInfo, true);
                    break;
                }
            }
        }
        else
        {
            m_LoopView.SetListItemCount(info.RankTeamList.Count, true);
            m_LoopView.RefreshAllShownItem();
            foreach (var rankInfo in info.RankTeamList)
            {
                // In team mode the player's own entry is matched by leader uid.
                if (rankInfo.LeaderUid == info.SelfLeaderUid)
                {
                    m_Com_RankSmallPerfab.SetData(rankInfo, true);
                    break;
                }
            }
        }
    }

    private void InitFightTime()
    {
        var time = Manager<ConfigManager>.Instance.GetTbFamilyBrawlConfig().FigthStartTime;
        DateTime today = DateTime.Today; // 获取当天的日期部分（时间默认为 00:00:00）

        // The config value is an HHMM integer, for example 930 → "0930" → "09:30". PadLeft
        // restores the leading zero that ToString drops.
        string timeStr = time.ToString().PadLeft(4, '0');
        string specificTimeStr = timeStr.Substring(0, 2) + ":" + timeStr.Substring(2, 2);

        // Parsed as a local time on today's date. DateTimeOffset then applies the local offset, so
        // the Unix seconds mark the local-time start.
        DateTime combinedDateTime = DateTime.Parse($"{today:yyyy-MM-dd} {specificTimeStr}");
        m_FightStartTime = (int)new DateTimeOffset(combinedDateTime).ToUnixTimeSeconds();
    }


    #region Show
    public void ShowFamilyList()
    {
        // Before the start, the countdown replaces the rank list. The timer is created once with a
        // 1 s interval and 9999 repeats, and it is restarted on every show.
        if (TimeManager.GetServerTime() < m_FightStartTime)
        {
            m_Obj_Time.SetActive(true);
            m_Obj_Rank.SetActive(false);
            if (m_Timer == null)
            {
                m_Timer = Timer.Create(OnTimeCountDown, 1f, 9999);
            }
            m_Timer.ReStart();
            // Called right away so the text is filled without waiting for the first tick.
            OnTimeCountDown();
        }
        else
        {
            m_Obj_Time.SetActive(false);
            m_Obj_Rank.SetActive(true);
            // After the start with no rank data yet, the self row shows ShowInit's placeholder
            // values.
            if (Manager<FamilyManager>.Instance.RankInfo == null)
            {
                m_Com_RankSmallPerfab.ShowInit();
            }
        }

        // The mode is set before RefreshUI so the list reads the family data.
        familyOrTeam = true;
        RefreshUI();
    }
    public void ShowTeamList()
    {
        if (TimeManager.GetServerTime() < m_FightStartTime)
        {
            m_Obj_Time.SetActive(true);
            m_Obj_Rank.SetActive(false);
            if (m_Timer == null)
            {
                m_Timer = Timer.Create(OnTimeCountDown, 1f, 9999);
            }
            m_Timer.ReStart();
            OnTimeCountDown();
        }
        else
        {
            m_Obj_Time.SetActive(false);
            m_Obj_Rank.SetActive(true);
            if (Manager<FamilyManager>.Instance.RankInfo == null)
            {
                m_Com_RankSmallPerfab.ShowInit();
            }
        }
        // Team mode uses RankTeamList and leader uid matching in RefreshUI.
        familyOrTeam = false;
        RefreshUI();
    }

    public void Hide()
    {
        if (m_Timer != null)
        {
            // The timer is only stopped, not destroyed. The next Show call restarts the same
            // instance.
            m_Timer.Stop();
        }
    }
    #endregion

    private void OnTimeCountDown()
    {
        var serverTime = TimeManager.GetServerTime();
        int diff = m_FightStartTime - serverTime;
        // A diff of 0 still shows 00:00:00. Only a negative diff switches to the list and removes
        // the timer, and the nulled field makes the next Show create a fresh one.
        if (diff < 0)
        {
            m_Obj_Time.SetActive(false);
            m_Obj_Rank.SetActive(true);
            m_Timer.Destroy();
            m_Timer = null;
            return;
        }
        TimeSpan t = TimeSpan.FromSeconds(diff);
        // Example: diff 3725 gives 1 h 2 min 5 s and shows "倒计时:01:02:05". TotalHours is cast to
        // int, so hours keep counting past 23.
        m_Txt_TimeCountDown.text = $"倒计时:{(int)t.TotalHours:D2}:{t.Minutes:D2}:{t.Seconds:D2}";
    }

    private void OnEvent(FamilyEventType type, object obj)
    {
        // Events are skipped while the root is inactive. Each Show call runs RefreshUI itself.
        if (!collector.gameObject.activeSelf) return;
        if(type == FamilyEventType.Brawl_Rank)
        {
            RefreshUI();
        }
    }
}
