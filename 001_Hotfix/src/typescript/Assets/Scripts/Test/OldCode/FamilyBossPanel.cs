/*
 * Drives the guild boss popup. When opened, or when a boss event carries fresh family data, it
 * stores the boss info and redraws. RefreshUI shows one recycled grid row per boss config, the
 * days left before the reset, and the remaining challenge count. Clicking a row records the
 * selected index and updates the highlight on every cached row wrapper. The battle button sends a
 * challenge for the selected config if challenges remain. The award window builds one award entry
 * per config, reusing existing entries by position.
 */
using DG.Tweening;
using System;
using System.Collections.Generic;
using cfg.Family;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Proto;

/// <summary>
/// 公会BOSS界面
/// </summary>
public partial class FamilyBossPanel : UIPanel, IUIGeneral
{
    public new string GetResPath() { return RESPATH; }

    /// <summary>
    /// Looks up the ReferenceCollector on the object and wires the fields only when one is found,
    /// so an object without a collector leaves the fields untouched.
    /// </summary>
    public void InitGeneralObjects(GameObject collectorObj)
    {
        var collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null) { InitGeneralObjects(collector); }
    }

    /// <summary>
    /// Each ReferenceMap slot is read by position, so the prefab's reference order must match these
    /// indices exactly. Nested Com_ widgets get their own wrapper, built from the ExportUI in their
    /// slot.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var objs = collector.ReferenceMap;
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
        m_Com_TipBtn = new Com_TipBtn();
        m_Com_TipBtn.InitGeneralObjects(objs[10] as ExportUI);
        m_Img_Time = objs[11] as Image;
        m_Txt_Time = objs[12] as TextMeshProUGUI;
        m_GRoll_ScrollView = objs[13] as LoopGridScroll;
        m_Com_FamilyBossTemplate = new Com_FamilyBossTemplate();
        m_Com_FamilyBossTemplate.InitGeneralObjects(objs[14] as ExportUI);
        m_Txt_BattleCount = objs[15] as TextMeshProUGUI;
        m_Btn_Battle = objs[16] as CustomButton;
        m_Btn_AwardPreview = objs[17] as CustomButton;
        m_Obj_AwardWindow = objs[18] as GameObject;
        m_Btn_AwardClose = objs[19] as CustomButton;
        m_Rollv_AwardScrollView = objs[20] as ScrollRect;
        m_Com_FamilyBossAwardTemplate = new Com_FamilyBossAwardTemplate();
        m_Com_FamilyBossAwardTemplate.InitGeneralObjects(objs[21] as ExportUI);
        m_Currency = new Com_Currency();
        m_Currency.InitGeneralObjects(objs[22] as ExportUI);
    }

    /// <summary>
    /// Nested wrappers clear their own references before being dropped, so this mirrors
    /// InitGeneralObjects and must be kept in step with it.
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
		m_Com_Mulit.ClearGeneralObjects();
        m_Com_Mulit = null;
        m_Obj_Default = null;
        m_Com_TipBtn.ClearGeneralObjects();
        m_Com_TipBtn = null;
        m_Img_Time = null;
        m_Txt_Time = null;
        m_GRoll_ScrollView = null;
        m_Com_FamilyBossTemplate.ClearGeneralObjects();
        m_Com_FamilyBossTemplate = null;
        m_Txt_BattleCount = null;
        m_Btn_Battle = null;
        m_Btn_AwardPreview = null;
        m_Obj_AwardWindow = null;
        m_Btn_AwardClose = null;
        m_Rollv_AwardScrollView = null;
        m_Com_FamilyBossAwardTemplate.ClearGeneralObjects();
        m_Com_FamilyBossAwardTemplate = null;
        m_Currency.ClearGeneralObjects();
        m_Currency = null;
    }
}

/// <summary>
/// 公会BOSS界面
/// </summary>
public partial class FamilyBossPanel
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/familypanel/familybosspanel.prefab";

	public ReferenceCollector collector;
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
	public Com_TipBtn m_Com_TipBtn;
	public Image m_Img_Time;
	public TextMeshProUGUI m_Txt_Time;
	public LoopGridScroll m_GRoll_ScrollView;
	public Com_FamilyBossTemplate m_Com_FamilyBossTemplate;
	public TextMeshProUGUI m_Txt_BattleCount;
	public CustomButton m_Btn_Battle;
	public CustomButton m_Btn_AwardPreview;
	public GameObject m_Obj_AwardWindow;
	public CustomButton m_Btn_AwardClose;
	public ScrollRect m_Rollv_AwardScrollView;
	public Com_FamilyBossAwardTemplate m_Com_FamilyBossAwardTemplate;
	public Com_Currency m_Currency;
    //TemplateEnd

    //Field
    private Proto_FamilyBossInfo m_Info;
    /// <summary>
    /// Passed to the panel together with the boss info, but nothing in this panel reads it.
    /// </summary>
    private string m_Uid;
    private List<FamilyBossConfig> m_Config;
    /// <summary>
    /// Row wrappers keyed by the GameObject instance id of each recycled grid cell, so a pooled
    /// cell object gets exactly one wrapper that is rebound as it scrolls.
    /// </summary>
    private Dictionary<int,Com_FamilyBossTemplate> m_ItemDic;
    /// <summary>
    /// Row index of the selected boss config. It starts at 0, so the first boss is selected until a
    /// row is clicked.
    /// </summary>
    private int m_SelectIndex;
    private List<Com_FamilyBossAwardTemplate> m_AwardItemList;
    //End

    public FamilyBossPanel() : base(EUILayer.PopUp, EUIRepelType.None, EUIRepelType.None, 0)
    {
        // Puts this popup in the ALL repel group.
        customRepelGroupId = (int)EUIRepelGroup.ALL;
    }

    /// <summary>
    /// The boss info is stored before Open so that RefreshUI, which dereferences m_Info, has data
    /// when the panel shows.
    /// </summary>
    public void Open(Proto_SC_Family info)
    {
        m_Info = info.BossInfo;
        m_Uid = info.KUid;
        Open();
    }

    protected override void OnShow()
    {
        m_Txt_Title.text = "公会BOSS";

        m_Btn_Close.onClick.AddListener(Close);
        TrustEventHandle(Manager<FamilyManager>.Instance.OnEvent.Add(OnEvent));

        m_ItemDic = new Dictionary<int, Com_FamilyBossTemplate>();
        m_AwardItemList = new List<Com_FamilyBossAwardTemplate>();
        m_Config = Manager<FamilyManager>.Instance.BossConfig;
        m_GRoll_ScrollView.OnCellValid = OnCellValidCallback;
        m_Btn_Battle.onClick.AddListener(OnClcikBattleCallback);
        m_Btn_AwardClose.onClick.AddListener(OnClickAwardCloseCallback);
        m_Btn_AwardPreview.onClick.AddListener(OnClcikAwardPreviewCallback);
        RefreshUI();
    }

    protected override void OnDestroy()
    {
        m_Info = null;
        foreach(var item in m_ItemDic)
        {
            item.Value.ClearGeneralObjects();
        }
        m_ItemDic.Clear();
        m_ItemDic = null;
        foreach(var item in m_AwardItemList)
        {
            item.ClearGeneralObjects();
        }
        m_AwardItemList.Clear();
        m_AwardItemList = null;
    }

    private void OnEvent(FamilyEventType type,object _obj)
    {
        // Only boss events are handled. Their payload is cast directly to Proto_SC_Family, so such
        // events must carry that type.
        if(type == FamilyEventType.FamilyBoss)
        {
            var info = (Proto_SC_Family)_obj;
            m_Info = info.BossInfo;
            m_Uid = info.KUid;
            RefreshUI();
        }
    }

    private void RefreshUI()
    {
        m_GRoll_ScrollView.Load(m_Config.Count, 0);
        // Seconds until UpdateTimestamp, counted from server time. For example, 200000 seconds
        // gives span.Days = 2, because the partial day is dropped.
        TimeSpan span = TimeSpan.FromSeconds(m_Info.UpdateTimestamp - TimeManager.GetServerTime());
        m_Txt_Time.text = string.Format("距离活动重置还有：<color=#FF7E56>{0}天</color>", span.Days);
        // Shown as remaining over the configured maximum, for example "2/3".
        m_Txt_BattleCount.text = string.Format("{0}/{1}", m_Info.LastChallengeTimes, Manager<FamilyManager>.Instance.BaseConfig.BossChallengeTimes);
    }

    /// <summary>
    /// Called by the grid whenever a cell shows row rIndex. The wrapper is created once per cell
    /// object and then rebound to the config at that row. The highlight is recomputed from
    /// m_SelectIndex, so rows scrolled into view stay consistent with the selection.
    /// </summary>
    private void OnCellValidCallback(int rIndex,GameObject rObj)
    {
        var key = rObj.GetInstanceID();
        if (!m_ItemDic.ContainsKey(key))
        {
            var item = new Com_FamilyBossTemplate();
            item.InitGeneralObjects(rObj);
            m_ItemDic.Add(key, item);
        }
        var config = m_Config[rIndex];
        m_ItemDic[key].SetData(config, rIndex, m_Info, OnClickItemCallback);
        m_ItemDic[key].SetSelect(rIndex == m_SelectIndex);
    }

    private void OnClickItemCallback(int rIndex)
    {
        m_SelectIndex = rIndex;
        // Cached wrappers include off-screen pooled cells. Those cells are corrected again by
        // OnCellValidCallback when they are rebound.
        foreach(var item in m_ItemDic)
        {
            item.Value.SetSelect(rIndex == item.Value.m_Index);
        }
    }

    private void OnClcikBattleCallback()
    {
        // A challenge is sent only while challenges remain. The request carries the selected
        // config's Index as a string, not the row position, and the panel closes right after
        // sending.
        if(m_Info.LastChallengeTimes > 0)
        {
            Manager<FamilyManager>.Instance.SendFamily("挑战BOSS", 0, m_Config[m_SelectIndex].Index.ToString());
            Close();
        }
        else
        {
            Manager<NotifyManager>.Instance.Tip("挑战次数不足");
        }
    }

    private void OnClickAwardCloseCallback()
    {
        m_Obj_AwardWindow.SetActive(false);
    }

    private void OnClcikAwardPreviewCallback()
    {
        m_Obj_AwardWindow.SetActive(true);
        RefreshAward();
    }

    /// <summary>
    /// Hides every existing entry, then activates and fills one entry per config. For example, with
    /// 3 cached entries and 5 configs, entries 0 to 2 are reused and 2 new clones are added. With 5
    /// cached entries and 3 configs, the last 2 stay hidden.
    /// </summary>
    private void RefreshAward()
    {
        foreach(var item in m_AwardItemList)
        {
            item.collector.gameObject.SetActive(false);
        }
        for (int i = 0; i < m_Config.Count; i++)
        {
            Com_FamilyBossAwardTemplate item;
            if (m_AwardItemList.Count > i)
            {
                item = m_AwardItemList[i];
            }
            else
            {
                item = new Com_FamilyBossAwardTemplate();
                // New entries clone the template's GameObject under the scroll view's content, so
                // they lay out in the list.
                var obj = GameObject.Instantiate(m_Com_FamilyBossAwardTemplate.collector.gameObject,m_Rollv_AwardScrollView.content);
                item.InitGeneralObjects(obj);
                m_AwardItemList.Add(item);
            }
            item.collector.gameObject.SetActive(true);

            var config = m_Config[i];
            item.SetData(config);
        }
    }
}
