/*
 * Shows a rank list driven by events from PVPActivityManager. OnInit subscribes to those events
 * and hooks the scroll's cell callback. Each Flurry_PK event replaces m_Info, which the cell
 * callback, the self row and the countdown all read. While MatchEndtime is positive, the list is
 * hidden and a text counts down to that time; at zero or below, the list is loaded and the self
 * row filled. OnClear removes the subscription, clears the cached rows and destroys the timer.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Hotfix.Core;

public class Com_FlurryPKRank : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/flurrypkpanel/com_flurrypkrank.prefab";

    #region 控件变量

    // 自动绑定0
		public ReferenceCollector collector;
    // 自动绑定1
		public LoopGridScroll m_GRoll_RankList;
    // 自动绑定2
		public TMPro.TextMeshProUGUI m_Txt_BeginTime;
    // 自动绑定3
		public Com_FlurryPKItem m_Com_RankSelf;

    #endregion

    /// <summary>
    /// Row wrappers are keyed by cell GameObject instance ID, so each cell object is bound once and
    /// reused whenever the scroll fills it again.
    /// </summary>
    private Dictionary<int, Com_FlurryPKItem> m_RankList;
    private Proto_SC_FlurryPkRank m_Info;
    private MEventHandle m_Handle;

    private Timer m_Timer;

    #region 构造释构

    void OnInit()
    {
        m_RankList = new Dictionary<int, Com_FlurryPKItem>();
        m_Handle = Manager<PVPActivityManager>.Instance.OnEvent.Add(OnEvent);
        m_GRoll_RankList.OnCellValid = OnCellValid;
    }

    void OnClear()
    {
        Manager<PVPActivityManager>.Instance.OnEvent.Remove(m_Handle);
        foreach (var item in m_RankList.Values)
        {
            item.ClearGeneralObjects();
        }
        m_RankList.Clear();
        m_RankList = null;

        m_Info = null;
        m_Timer?.Destroy();
        m_Timer = null;
    }

    #endregion

    public string GetResPath()
    {
	    return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        var go = collectorObj.GetComponent<ReferenceCollector>();
        if (go != null)
        {
            InitGeneralObjects(go);
        }
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var objs = collector.ReferenceMap;
        	m_GRoll_RankList = objs[0] as LoopGridScroll;
        	m_Txt_BeginTime = objs[1] as TMPro.TextMeshProUGUI;
        	m_Com_RankSelf = new Com_FlurryPKItem();
        // The self row is a nested item built from the third reference. It is built before OnInit
        // subscribes, so it exists before any event can reach RefreshSelfData.
        m_Com_RankSelf.InitGeneralObjects(objs[2] as ExportUI);	OnInit();
    }

    public void ClearGeneralObjects()
    {
        OnClear();
        this.collector = null;
        	m_GRoll_RankList = null;
        	m_Txt_BeginTime = null;
        	m_Com_RankSelf.ClearGeneralObjects();
        	m_Com_RankSelf = null;
    }


    private void OnCellValid(int index, GameObject obj)
    {
        int key = obj.GetInstanceID();
        Com_FlurryPKItem item;
        if (m_RankList.ContainsKey(key))
        {
            item = m_RankList[key];
        }
        else
        {
            item = new Com_FlurryPKItem();
            item.InitGeneralObjects(obj);
            m_RankList[key] = item;
        }
        // index goes straight into RankTeamList; Load was given RankTeamList.Count as the cell
        // count.
        var data = m_Info.RankTeamList[index];
        item.SetData(data);
    }

    private void OnEvent(PVP_ACTIVITY_TYPE type, object obj)
    {
        if(type == PVP_ACTIVITY_TYPE.Flurry_PK)
        {
            m_Info = obj as Proto_SC_FlurryPkRank;
            if (m_Info.MatchEndtime <= 0)
            {
                m_GRoll_RankList.gameObject.SetActive(true);
                m_Txt_BeginTime.gameObject.SetActive(false);
                m_GRoll_RankList.Load(m_Info.RankTeamList.Count, 0);
                this.RefreshSelfData();
            }
            else
            {
                // 还没开启
                m_Com_RankSelf.SetNull();
                m_GRoll_RankList.gameObject.SetActive(false);
                m_Txt_BeginTime.gameObject.SetActive(true);
                this.RefreshSelfData();
                // 开始倒计时
                var offsetTime = m_Info.MatchEndtime - TimeManager.GetServerTime();
                if (offsetTime > 0)
                {
                    // One timer is created and then reused. A later event passes the new remaining
                    // time to SetLoop and restarts the timer.
                    if (m_Timer == null)
                    {
                        m_Timer = Timer.Create(OnTimeCountDown, 1, offsetTime, false, 1);
                    }
                    else
                    {
                        m_Timer.SetLoop(offsetTime);
                    }
                    m_Timer.ReStart();
                    // Fills the text at once instead of waiting for the first timer callback.
                    this.OnTimeCountDown();
                }
                else
                {
                    m_Txt_BeginTime.text = "";
                    m_Timer?.Stop();
                } 
            }
        }
    }

    /// <summary>
    /// Recomputes the remaining time from server time on each call, rather than counting down a
    /// stored value. At zero or below, it blanks the text and stops the timer. Only the Minutes and
    /// Seconds parts of the TimeSpan are printed, so 125 s gives 02:05.
    /// </summary>
    private void OnTimeCountDown()
    {
        var offsetTime = m_Info.MatchEndtime - TimeManager.GetServerTime();
        if (offsetTime > 0)
        {
            TimeSpan t = TimeSpan.FromSeconds(offsetTime);
            m_Txt_BeginTime.text = string.Format("距离开始 {0:D2}:{1:D2}",t.Minutes,t.Seconds);
        }
        else
        {
            m_Txt_BeginTime.text = "";
            m_Timer?.Stop();
        }
    }

    /// <summary>
    /// Shows in the self row the rank entry whose LeaderUid matches the uid of the first teamData
    /// entry. With no match, the self row keeps its earlier content; with no team data, it is
    /// blanked.
    /// </summary>
    private void RefreshSelfData()
    {
        if(PlayerDataHolder.teamData != null)
        {
            var selfUid = PlayerDataHolder.teamData[0].Player.Uid;
            for (int i = 0; i < m_Info.RankTeamList.Count; i++)
            {
                var data = m_Info.RankTeamList[i];
                if(data.LeaderUid == selfUid)
                {
                    m_Com_RankSelf.SetData(data);
                    return;
                }
            }
        }
        else
        {
            m_Com_RankSelf.SetNull();
        }
    }
}
