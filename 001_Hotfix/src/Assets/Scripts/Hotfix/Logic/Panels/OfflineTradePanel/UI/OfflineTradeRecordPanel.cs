/*
 * Shows the player's offline-trade history in a recycled scrolling grid with Buy and Sell tabs.
 * Open stores the server reply and its uid before showing, and OnShow loads the grid with that
 * reply's order count and subscribes to TradeManager events. Switching tabs records m_ShowType and
 * requests the other history. OnEvent accepts a reply only when its Type matches the current tab,
 * then replaces m_Info and reloads. OnCellValid fills each visible cell from m_Info.Orders and
 * caches one Com_OfflineTradeRecord wrapper per cell object.
 */
using Hotfix.Core;
using Proto;
using System;
using System.Collections.Generic;
using UnityEngine;

public class OfflineTradeRecordPanel : UIPanel, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/offlinetradepanel/offlinetraderecordpanel.prefab";
    public ReferenceCollector collector;

    public CustomButton m_Btn_Bg;
    public CustomButton m_Btn_Close;
    public TMPro.TextMeshProUGUI m_Txt_Title;
    public CustomToggle m_Tog_Buy;
    public CustomToggle m_Tog_Sell;
    public CustomToggle m_Tog_Class3;
    public CustomToggle m_Tog_Class4;
    public LoopGridScroll m_GRoll_RecordList;
    public Com_Empty m_Com_Empty;
    /// <summary>
    /// Holds the latest history reply. The grid reads Orders by index, so this must be replaced
    /// before each Load.
    /// </summary>
    private Proto_SC_OfflineTrade m_Info;
    private string m_Uid;
    /// <summary>
    /// Keyed by the cell GameObject's hash code, so each pooled cell gets its wrapper bound once
    /// and reused whenever the grid recycles it.
    /// </summary>
    private Dictionary<int, Com_OfflineTradeRecord> m_RecordItemDict;
    /// <summary>
    /// A value of 0 means the buy tab and 1 the sell tab. It decides which replies OnEvent accepts.
    /// </summary>
    private int m_ShowType;

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        ReferenceCollector c = collectorObj.GetComponent<ReferenceCollector>();
        if (c != null)
        {
            InitGeneralObjects(c);
        }
    }
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        UnityEngine.Object[] objs = collector.ReferenceMap;
        m_Btn_Bg = objs[0] as CustomButton;
        m_Btn_Close = objs[1] as CustomButton;
        m_Txt_Title = objs[2] as TMPro.TextMeshProUGUI;
        m_Tog_Buy = objs[3] as CustomToggle;
        m_Tog_Sell = objs[4] as CustomToggle;
        m_Tog_Class3 = objs[5] as CustomToggle;
        m_Tog_Class4 = objs[6] as CustomToggle;
        m_GRoll_RecordList = objs[7] as LoopGridScroll;
        m_Com_Empty = new Com_Empty();
        m_Com_Empty.InitGeneralObjects(objs[8] as ExportUI);
    }
    public void ClearGeneralObjects()
    {
        collector = null;
        m_Btn_Bg = null;
        m_Btn_Close = null;
        m_Txt_Title = null;
        m_Tog_Buy = null;
        m_Tog_Sell = null;
        m_Tog_Class3 = null;
        m_Tog_Class4 = null;
        m_GRoll_RecordList = null;
        m_Com_Empty.ClearGeneralObjects();
        m_Com_Empty = null;
    }

    public OfflineTradeRecordPanel() : base()
    {
    }


    /// <summary>
    /// Use this instead of the base Open so m_Info is set before OnShow reads Orders. info must not
    /// be null.
    /// </summary>
    public void Open(Proto_SC_OfflineTrade info)
    {
        m_Info = info;
        m_Uid = info.KUid;
        base.Open();
    }
    protected override void OnShow()
    {
        TrustEventHandle(Manager<TradeManager>.Instance.OnEvent.Add(OnEvent));
        m_RecordItemDict = new Dictionary<int, Com_OfflineTradeRecord>();
        // Toggles also fire with false for the tab being deselected, so only the newly selected
        // one sends a request.
        m_Tog_Buy.onValueChanged.AddListener((bool ison)=>
        {
            if (ison)
            {
                m_ShowType = 0;
               Manager<TradeManager>.Instance.SendOfflineTradeMsg("购买记录", m_Uid,"", 0);
            }
        });
        m_Tog_Sell.onValueChanged.AddListener((bool ison) =>
        {
            if (ison)
            {
                m_ShowType = 1;
                Manager<TradeManager>.Instance.SendOfflineTradeMsg("出售记录", m_Uid, "", 0);
            }
        });
        m_Btn_Bg.onClick.AddListener(Close);
        m_Btn_Close.onClick.AddListener(Close);
        m_GRoll_RecordList.OnCellValid = OnCellValid;
        // Loads one cell per order. With zero orders the grid is empty, and the empty-state widget
        // below is shown instead.
        m_GRoll_RecordList.Load(m_Info.Orders.Count, 0);
        m_Com_Empty.collector.gameObject.SetActive(m_Info.Orders.Count < 1);
    }
    /// <summary>
    /// Clears every cached cell wrapper so its widget references are released. It also resets to
    /// the buy tab for the next opening.
    /// </summary>
    protected override void OnDestroy()
    {
        m_Info = null;
        foreach(var item in m_RecordItemDict.Values)
        {
            item.ClearGeneralObjects();
        }
        m_RecordItemDict.Clear();
        m_RecordItemDict = null;
        m_ShowType = 0;
    }
    private void OnEvent(TradeEvent type, object obj)
    {
        if (type == TradeEvent.Offline_Trade)
        {
            Proto_SC_OfflineTrade data = obj as Proto_SC_OfflineTrade;
            // Because && binds tighter than ||, this reads as (buy list and buy tab) or (sell list
            // and sell tab). A late reply for the tab just left is dropped.
            if (data.Type == "购买列表" && m_ShowType == 0 || data.Type == "出售列表" && m_ShowType == 1)
            {
                m_Info = data;
                m_GRoll_RecordList.Load(m_Info.Orders.Count, 0);
                m_Com_Empty.collector.gameObject.SetActive(m_Info.Orders.Count < 1);
            }
        }
    }
    private void OnCellValid(int index,GameObject obj)
    {
        // A Unity object's hash code is its instance ID, so the same pooled cell maps back to the
        // same wrapper.
        int hash = obj.GetHashCode();
        Com_OfflineTradeRecord record;
        if (m_RecordItemDict.ContainsKey(hash))
        {
            record = m_RecordItemDict[hash];
        }
        else
        {
            record = new Com_OfflineTradeRecord();
            record.InitGeneralObjects(obj);
            m_RecordItemDict.Add(hash, record);
        }
        // index runs from 0 to the count passed to Load minus one, so it stays within Orders as
        // long as m_Info is only replaced together with a reload. Close is handed to the record as
        // a callback.
        OfflineTradeOrderInfo order = m_Info.Orders[index];
        record.SetData(order, m_Uid,Close);
    }
}
