/*
 * Shows an account's trade records as two scrolling lists, one for buy logs and one for sell logs,
 * both taken from a Proto_SC_TradeBank message. Each list is a LoopGridScroll loaded with its log
 * count. The scroll calls OnBuyCellValid or OnSellCellValid for a cell index, and that method
 * decodes the log, looks up its name in the item or pet white-list config, and fills the cell. The
 * Com_ExchangeRecord wrappers for cells are cached in one dictionary shared by both lists and are
 * released in OnDestroy. Refresh swaps in a new message and rebuilds both lists.
 */
using Hotfix.Core;
using Google.Protobuf;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Hotfix;
public class ExchangeRecordPanel : UIPanel,IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/exchangepanel/exchangerecordpanel.prefab";

    public ReferenceCollector collector;
    public CustomButton m_Btn_Bg;
    public TMPro.TextMeshProUGUI m_Txt_Title;
    public CustomButton m_Btn_Close;
    public LoopGridScroll m_GRoll_BuyRecordList;
    public Com_ExchangeRecord m_Com_BuyExchangeRecord;
    public GameObject m_Obj_BuyEmpty;
    public LoopGridScroll m_GRoll_SellRecordList;
    public Com_ExchangeRecord m_Com_SellExchangeRecord;
    public GameObject m_Obj_SellEmpty;

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        ReferenceCollector collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
        {
            this.InitGeneralObjects(collector);
        }

    }
    /// <summary>
    /// Binds fields by fixed position in ReferenceMap (indices 0 to 8). Entries 4 and 7 are wrapped
    /// as record sub-components for the buy and sell lists.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        UnityEngine.Object[] objs = collector.ReferenceMap;
        m_Btn_Bg = objs[0] as CustomButton;
        m_Txt_Title = objs[1] as TMPro.TextMeshProUGUI;
        m_Btn_Close = objs[2] as CustomButton;
        m_GRoll_BuyRecordList = objs[3] as LoopGridScroll;
        m_Com_BuyExchangeRecord = new Com_ExchangeRecord();
        m_Com_BuyExchangeRecord.InitGeneralObjects(objs[4] as ExportUI);
        m_Obj_BuyEmpty = objs[5] as GameObject;
        m_GRoll_SellRecordList = objs[6] as LoopGridScroll;
        m_Com_SellExchangeRecord = new Com_ExchangeRecord();
        m_Com_SellExchangeRecord.InitGeneralObjects(objs[7] as ExportUI);
        m_Obj_SellEmpty = objs[8] as GameObject;
    }
    public void ClearGeneralObjects()
    {
        this.collector = null;
        m_Btn_Bg = null;
        m_Txt_Title = null;
        m_Btn_Close = null;
        m_GRoll_BuyRecordList = null;
        m_Com_BuyExchangeRecord.ClearGeneralObjects();
        m_Com_BuyExchangeRecord = null;
        m_Obj_BuyEmpty = null;
        m_GRoll_SellRecordList = null;
        m_Com_SellExchangeRecord.ClearGeneralObjects();
        m_Com_SellExchangeRecord = null;
        m_Obj_SellEmpty = null;
    }

    /// <summary>
    /// Maps the hash code of a cell GameObject to its bound wrapper, so a recycled cell reuses its
    /// bindings instead of binding again. Cells from both lists share this map.
    /// </summary>
    Dictionary<int, Com_ExchangeRecord> m_ComDict;
    Proto_SC_TradeBank m_Info;

    /// <summary>
    /// Config tables are fetched the first time either list has logs. They stay cached until
    /// OnDestroy and are not fetched again on Refresh.
    /// </summary>
    Dictionary<int,cfg.Trade.TradeItemWhiteListConfig> m_ItemConfig;
    Dictionary<int, cfg.Trade.TradePetWhiteListConfig> m_PetConfig;

    /// <summary>
    /// 交易行公示面板
    /// </summary>
    public ExchangeRecordPanel() : base(
         EUILayer.Normal,
         EUIRepelType.None,
         EUIRepelType.None)
    {
    }

    /// <summary>
    /// Stores the message before base.Open, because OnShow builds both lists from it.
    /// </summary>
    public void Open(Proto_SC_TradeBank info)
    {
        m_Info = info;
        base.Open();
    }

    #region Override
    protected override void OnShow()
    {
        m_Txt_Title.text = "交易记录";
        m_Btn_Close.onClick.AddListener(Close);
        m_Btn_Bg.onClick.AddListener(Close);
        // A fresh cache each show, because OnDestroy clears it and sets it to null.
        m_ComDict = new Dictionary<int, Com_ExchangeRecord>();
        // The cell callbacks are set before ShowBuyRecord and ShowSellRecord call Load, so the
        // lists are filled through these methods.
        m_GRoll_BuyRecordList.OnCellValid = OnBuyCellValid;
        m_GRoll_SellRecordList.OnCellValid = OnSellCellValid;
        ShowBuyRecord();
        ShowSellRecord();
    }

    protected override void OnDestroy()
    {
        // Unbinds every cached cell wrapper, then detaches the scroll callbacks and drops the
        // message and config references.
        foreach (var item in m_ComDict.Values)
        {
            item.ClearGeneralObjects();
        }
        m_ComDict.Clear();
        m_ComDict = null;
        m_Info = null;
        m_GRoll_BuyRecordList.OnCellValid = null;
        m_GRoll_SellRecordList.OnCellValid = null;
        m_ItemConfig = null;
        m_PetConfig = null;
    }
    #endregion

    #region Private
    /// <summary>
    /// With no buy logs, hides the list and shows the empty-state object. Otherwise it first
    /// ensures both config tables are loaded, since a cell may be either kind, and then loads one
    /// cell per log.
    /// </summary>
    void ShowBuyRecord()
    {
        if (m_Info.BuyLogs.Count > 0)
        {
            if (m_ItemConfig == null)
            {
                m_ItemConfig = Manager<cfg.ConfigManager>.Instance.GetTbTradeItemWhiteListConfig().DataMap;
            }

            if (m_PetConfig == null)
            {
                m_PetConfig = Manager<cfg.ConfigManager>.Instance.GetTbTradePetWhiteListConfig().DataMap;
            }
            m_GRoll_BuyRecordList.gameObject.SetActive(true);
            m_Obj_BuyEmpty.SetActive(false);
            m_GRoll_BuyRecordList.Load(m_Info.BuyLogs.Count, 0);
        }
        else
        {
            m_GRoll_BuyRecordList.gameObject.SetActive(false);
            m_Obj_BuyEmpty.SetActive(true);
        }
    }

    /// <summary>
    /// The index selects an entry in BuyLogs. That entry is serialized to bytes and parsed again as
    /// Proto_TradeLog through NetManager.ReadMsg.
    /// </summary>
    void OnBuyCellValid(int index,GameObject obj)
    {
        var recordLog= NetManager.ReadMsg<Proto_TradeLog>(m_Info.BuyLogs[index].ToByteArray(), null);
        int hashCode = obj.GetHashCode();
        Com_ExchangeRecord comRecord;
        if (m_ComDict.ContainsKey(hashCode))
        {
            comRecord = m_ComDict[hashCode];
        }
        else
        {
            comRecord = new Com_ExchangeRecord();
            comRecord.InitGeneralObjects(obj);
            m_ComDict.Add(hashCode, comRecord);
        }

        string name="";
        // Type 1 reads the item table and any other value reads the pet table. An Id missing from
        // the chosen table makes the dictionary indexer throw KeyNotFoundException.
        if (recordLog.Type==1)
        {
            var itemData = m_ItemConfig[recordLog.Id];
            // Name times count, for example an item named A with Count 3 shows "A*3".
            name = $"{itemData.Name}*{recordLog.Count}";
        }
        else
        {
            var petData = m_PetConfig[recordLog.Id];
            name = $"{petData.Name}*{recordLog.Count}";
        }
        comRecord.m_Txt_Name.text = name;
        // Ctime is Unix seconds, read as a UTC date. Fields are not zero-padded, so month 3 and
        // day 5 appear as "-3-5".
        var time = DateTimeOffset.FromUnixTimeSeconds((long)recordLog.Ctime).DateTime;
        comRecord.m_Txt_Time.text = $"{time.Year}-{time.Month}-{time.Day}";
        // Tcost is cast to a currency enum, turned into a resource name, and looked up in
        // OtherAssetDic to build a TMP sprite tag. The amount is the total, for example Price 20
        // and Count 3 show 60.
        string money = Manager<RoleManager>.Instance.GetCurrenyResName((PROTO_CURRENCY)recordLog.Tcost);
        comRecord.m_Txt_Money.text = "<sprite=" + Manager<ChatManager>.Instance.OtherAssetDic[money] + ">" + recordLog.Price* recordLog.Count;
    }

    /// <summary>
    /// Same as ShowBuyRecord but driven by SellLogs and the sell list's own scroll and empty-state
    /// object.
    /// </summary>
    void ShowSellRecord()
    {
        if (m_Info.SellLogs.Count>0)
        {
            if (m_ItemConfig == null)
            {
                m_ItemConfig = Manager<cfg.ConfigManager>.Instance.GetTbTradeItemWhiteListConfig().DataMap;
            }

            if (m_PetConfig == null)
            {
                m_PetConfig = Manager<cfg.ConfigManager>.Instance.GetTbTradePetWhiteListConfig().DataMap;
            }
            m_GRoll_SellRecordList.gameObject.SetActive(true);
            m_Obj_SellEmpty.SetActive(false);
            m_GRoll_SellRecordList.Load(m_Info.SellLogs.Count, 0);
        }
        else
        {
            m_GRoll_SellRecordList.gameObject.SetActive(false);
            m_Obj_SellEmpty.SetActive(true);
        }
    }

    /// <summary>
    /// Same as OnBuyCellValid but indexes SellLogs. It shares the wrapper cache with the buy list.
    /// </summary>
    void OnSellCellValid(int index, GameObject obj)
    {
        var recordLog = NetManager.ReadMsg<Proto_TradeLog>(m_Info.SellLogs[index].ToByteArray(), null);
        int hashCode = obj.GetHashCode();
        Com_ExchangeRecord comRecord;
        if (m_ComDict.ContainsKey(hashCode))
        {
            comRecord = m_ComDict[hashCode];
        }
        else
        {
            comRecord = new Com_ExchangeRecord();
            comRecord.InitGeneralObjects(obj);
            m_ComDict.Add(hashCode, comRecord);
        }

        string name = "";
        if (recordLog.Type == 1)
        {
            var itemData = m_ItemConfig[recordLog.Id];
            name = $"{itemData.Name}*{recordLog.Count}";
        }
        else
        {
            var petData = m_PetConfig[recordLog.Id];
            name = $"{petData.Name}*{recordLog.Count}";
        }
        comRecord.m_Txt_Name.text = name;
        var time = DateTimeOffset.FromUnixTimeSeconds((long)recordLog.Ctime).DateTime;
        comRecord.m_Txt_Time.text = $"{time.Year}-{time.Month}-{time.Day}";
        string money = Manager<RoleManager>.Instance.GetCurrenyResName((PROTO_CURRENCY)recordLog.Tcost);
        comRecord.m_Txt_Money.text = "<sprite=" + Manager<ChatManager>.Instance.OtherAssetDic[money] + ">" + recordLog.Price * recordLog.Count;
    }
    #endregion

    #region Public
    /// <summary>
    /// Replaces the message and rebuilds both lists. The cell cache and loaded config tables are
    /// kept.
    /// </summary>
    public void Refresh(Proto_SC_TradeBank info)
    {
        m_Info = info;
        ShowBuyRecord();
        ShowSellRecord();
    }
    #endregion
}
