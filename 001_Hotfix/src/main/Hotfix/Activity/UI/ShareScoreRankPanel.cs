/*
 * Shows an activity's score leaderboard, the player's own rank and score, and a countdown to the
 * activity's end. Open(info) keeps the server activity message and copies its uid and end time out
 * of it. OnShow binds the close controls, sizes a recycling grid to the rank list, fills the self
 * entry and starts a one-second timer. The grid calls OnRankValid for each visible cell, which
 * reuses a cached row object per cell GameObject. OnDestroy clears those rows and destroys the
 * timer.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

using System.Collections.Generic;
using System;
using DG.Tweening;
using Newtonsoft.Json.Linq;
using Google.Protobuf.Collections;

public class ShareScoreRankPanel : UIPanel, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/activitypanel/sharescorerankpanel.prefab";
    public ReferenceCollector collector;
    public Button m_Btn_Bg;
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
    public LoopGridScroll m_GRoll_RankList;
    public Com_LeaderboardSelfNum m_Com_LeaderboardSelfNum;
    public Com_LeaderBoadLine m_Com_LeaderBoadLine;
    public TextMeshProUGUI m_Txt_LeftTime;
    public Com_TipBtn m_Com_TipBtn;
    public Com_Currency m_Currency;

    private string m_Uid;
    private Dictionary<int, Com_LeaderBoadLine> m_RankList;
    private Timer m_Timer;
    private Proto_SC_Activity m_Info;
    private int m_EndTime;

    public string GetResPath()
    {
        return RESPATH;
    }
    public void InitGeneralObjects(GameObject collectorObj)
    {
        ReferenceCollector refObject = collectorObj.GetComponent<ReferenceCollector>();
        if (refObject != null)
        {
            this.InitGeneralObjects(refObject);
        }
    }

    /// <summary>
    /// Bindings follow fixed positions in ReferenceMap, so this order must match the prefab's
    /// collector; the composite widgets at slots 9, 12, 13, 15 and 16 each get their own wrapper
    /// object.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var uiObjs = collector.ReferenceMap;
        this.m_Btn_Bg = uiObjs[0] as Button;
        this.m_Btn_Close = uiObjs[1] as CustomButton;
        this.m_Txt_Title = uiObjs[2] as TextMeshProUGUI;
        this.m_Obj_TabList = uiObjs[3] as GameObject;
        this.m_Tog_Tab_1 = uiObjs[4] as CustomToggle;
        this.m_Tog_Tab_2 = uiObjs[5] as CustomToggle;
        this.m_Tog_Tab_3 = uiObjs[6] as CustomToggle;
        this.m_Tog_Tab_4 = uiObjs[7] as CustomToggle;
        this.m_Tog_Tab_5 = uiObjs[8] as CustomToggle;
        this.m_Com_Mulit = new Com_Mulit();
        this.m_Com_Mulit.InitGeneralObjects(uiObjs[9] as ExportUI);
        this.m_Obj_Default = uiObjs[10] as GameObject;
        this.m_GRoll_RankList = uiObjs[11] as LoopGridScroll;
        this.m_Com_LeaderboardSelfNum = new Com_LeaderboardSelfNum();
        this.m_Com_LeaderboardSelfNum.InitGeneralObjects(uiObjs[12] as ExportUI);
        this.m_Com_LeaderBoadLine = new Com_LeaderBoadLine();
        this.m_Com_LeaderBoadLine.InitGeneralObjects(uiObjs[13] as ExportUI);
        this.m_Txt_LeftTime = uiObjs[14] as TextMeshProUGUI;
        this.m_Com_TipBtn = new Com_TipBtn();
        this.m_Com_TipBtn.InitGeneralObjects(uiObjs[15] as ExportUI);
        this.m_Currency = new Com_Currency();
        this.m_Currency.InitGeneralObjects(uiObjs[16] as ExportUI);
    }
    public void ClearGeneralObjects()
    {
        this.collector = null;
        this.m_Btn_Bg = null;
        this.m_Btn_Close = null;
        this.m_Txt_Title = null;
        this.m_Obj_TabList = null;
        this.m_Tog_Tab_1 = null;
        this.m_Tog_Tab_2 = null;
        this.m_Tog_Tab_3 = null;
        this.m_Tog_Tab_4 = null;
        this.m_Tog_Tab_5 = null;
        this.m_Com_Mulit.ClearGeneralObjects();
        this.m_Com_Mulit = null;
        this.m_Obj_Default = null;
        this.m_GRoll_RankList = null;
        this.m_Com_LeaderboardSelfNum.ClearGeneralObjects();
        this.m_Com_LeaderboardSelfNum = null;
        this.m_Com_LeaderBoadLine.ClearGeneralObjects();
        this.m_Com_LeaderBoadLine = null;
        this.m_Txt_LeftTime = null;
        this.m_Com_TipBtn.ClearGeneralObjects();
        this.m_Com_TipBtn = null;
        this.m_Currency.ClearGeneralObjects();
        this.m_Currency = null;
    }

    public ShareScoreRankPanel() : base(EUILayer.Bottom, EUIRepelType.None, EUIRepelType.None)
    {
    }

    /// <summary>
    /// Must be used instead of the plain Open, because OnShow reads m_Info, m_Uid and m_EndTime
    /// without checking them.
    /// </summary>
    public void Open(Proto_SC_Activity info)
    {
        this.m_Info = info;
        this.m_Uid = info.KUid;
        this.m_EndTime = info.Endtime;
        this.Open();
    }

    protected override void OnShow()
    {
        // The row cache has to exist before any OnRankValid call, which both reads and fills it.
        this.m_RankList = new Dictionary<int, Com_LeaderBoadLine>();
        m_Btn_Bg.onClick.AddListener(Close);
        m_Btn_Close.onClick.AddListener(() =>
        {
            Close();
        });

        m_GRoll_RankList.OnCellValid = this.OnRankValid;

        // The grid is sized to the number of rank entries and then asks OnRankValid to fill each
        // visible cell by its index into that list.
        m_GRoll_RankList.Load(m_Info.RankList.List.Count);

        InitSelfData();

        // Calling OnTimeCountDown once right away fills the countdown text without waiting for the
        // first tick.
        m_Timer = Timer.Create(OnTimeCountDown, 1, m_EndTime, false);
        m_Timer.Start();
        this.OnTimeCountDown();
    }


    protected override void OnDestroy()
    {
        // Each cached row drops its UI bindings before the cache itself is released.
        foreach (var item in m_RankList.Values)
        {
            item.ClearGeneralObjects();
        }
        m_RankList.Clear();
        m_RankList = null;
        this.m_Timer?.Destroy();
        this.m_Timer = null;
    }

    private void InitSelfData()
    {
        m_Com_LeaderboardSelfNum.SetData(m_Uid, m_Info.MyRank, m_Info.MyScore);
    }

    /// <summary>
    /// Cells are keyed by GameObject instance id, so when the grid recycles a cell for another
    /// index it keeps its row object and only receives new data; a row is created and bound only
    /// the first time a cell is seen.
    /// </summary>
    private void OnRankValid(int index, GameObject obj)
    {
        var key = obj.GetInstanceID();
        Com_LeaderBoadLine item;
        var data = m_Info.RankList.List[index];
        if (m_RankList.ContainsKey(key))
        {
            item = m_RankList[key];
        }
        else
        {
            item = new Com_LeaderBoadLine();
            item.InitGeneralObjects(obj);
            this.m_RankList.Add(key, item);
        }
        item.SetData(data, m_Uid);
    }

    private void OnTimeCountDown()
    {
        // Remaining seconds are the stored end time minus server time: 90061 seconds shows 1 day,
        // 1 hour, 1 minute. Once the value goes negative the timer stops and the text switches to
        // the ended label.
        int leftTime = m_EndTime - TimeManager.GetServerTime();
        if (leftTime >= 0)
        {
            var timeSpan = TimeSpan.FromSeconds(leftTime);
            this.m_Txt_LeftTime.text = string.Format("倒计时：<color=#F6DC64>{0}天{1}小时{2}分</color>", timeSpan.Days, timeSpan.Hours, timeSpan.Minutes);
        }
        else
        {
            this.m_Timer.Stop();
            this.m_Txt_LeftTime.text = "已结束";
        }
    }
}
