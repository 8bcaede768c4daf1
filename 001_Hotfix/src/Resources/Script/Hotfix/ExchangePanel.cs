/*
 * Runs the trading window. It opens with a trade bank message, shows a buy child panel inside
 * m_Obj_Default, and switches between the buy and sell child panels according to the Type of each
 * Trade_Store event raised by TradeManager. The tab toggles only send requests, and the panel
 * actually changes when the reply arrives through OnEvent. A uid selector (m_Com_Mulit) reports
 * uid changes to OnUidChange, which updates the currency display and whichever child panel is
 * open.
 */
using Hotfix.Core;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
public class ExchangePanel : UIPanel,IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/exchangepanel/exchangepanel.prefab";

    public ReferenceCollector collector;
    public CustomButton m_Btn_Close;
    public TMPro.TextMeshProUGUI m_Txt_Title;
    public GameObject m_Obj_TabList;
    public CustomToggle m_Tog_Tab_1;
    public CustomToggle m_Tog_Tab_2;
    public CustomToggle m_Tog_Tab_3;
    public CustomToggle m_Tog_Tab_4;
    public CustomToggle m_Tog_Tab_5;
    public Com_Mulit m_Com_Mulit;
    public GameObject m_Obj_Default;
    public Com_Currency m_Currency;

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
    /// Binds fields by fixed position in ReferenceMap, so the collector's entries must stay in this
    /// order (indices 0 to 10). An entry of the wrong type becomes null through the as cast.
    /// Entries 8 and 10 are wrapped in new sub-component objects that bind their own children.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        UnityEngine.Object[] objs = collector.ReferenceMap;
        m_Btn_Close = objs[0] as CustomButton;
        m_Txt_Title = objs[1] as TMPro.TextMeshProUGUI;
        m_Obj_TabList = objs[2] as GameObject;
        m_Tog_Tab_1 = objs[3] as CustomToggle;
        m_Tog_Tab_2 = objs[4] as CustomToggle;
        m_Tog_Tab_3 = objs[5] as CustomToggle;
        m_Tog_Tab_4 = objs[6] as CustomToggle;
        m_Tog_Tab_5 = objs[7] as CustomToggle;
        m_Com_Mulit = new Com_Mulit();
        m_Com_Mulit.InitGeneralObjects(objs[8] as ExportUI);
        m_Obj_Default = objs[9] as GameObject;
        m_Currency = new Com_Currency();
        m_Currency.InitGeneralObjects(objs[10] as ExportUI);
    }
    /// <summary>
    /// Calls the sub-components' ClearGeneralObjects before dropping them, so it must only run
    /// after InitGeneralObjects has created them.
    /// </summary>
    public void ClearGeneralObjects()
    {
        this.collector = null;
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
        m_Currency.ClearGeneralObjects();
        m_Currency = null;
    }

    /// <summary>
    /// Latest trade bank message, handed to child panels when they open or refresh.
    /// </summary>
    Proto_SC_TradeBank m_Info;
    string m_Uid;
    /// <summary>
    /// True from Open until the end of OnShow, so a uid change in that window updates only the uid
    /// and currency and leaves the child panels alone.
    /// </summary>
    bool isOpen;
    ExchangeBuyPanel m_BuyPanel;
    ExchangeSellPanel m_SellPanel;
    MEventHandle m_EventHandle;

    /// <summary>
    /// 交易行面板
    /// </summary>
    public ExchangePanel() : base(
         EUILayer.Normal,
         EUIRepelType.None,
         EUIRepelType.None)
    {
        customRepelGroupId = (int)EUIRepelGroup.ALL;
    }

    /// <summary>
    /// Stores the message and its uid before base.Open, because OnShow reads m_Info when it opens
    /// the buy panel.
    /// </summary>
    public void Open(Proto_SC_TradeBank info)
    {
        m_Info = info;
        m_Uid = info.KUid;
        isOpen = true;
        base.Open();
    }

    #region Override
    protected override void OnShow()
    {
        m_Txt_Title.text = "交易行";
        // The handle is kept so OnDestroy can remove this listener.
        m_EventHandle = Manager<TradeManager>.Instance.OnEvent.Add(OnEvent);
        m_Btn_Close.onClick.AddListener(Close);
        m_Tog_Tab_1.onValueChanged.AddListener((ison) =>
        {
            OnClickBuyPage(ison);
        });
        m_Tog_Tab_2.onValueChanged.AddListener((ison) =>
        {
            OnClickSellPage(ison);
        });

        m_Com_Mulit.Init(OnUidChange, "", true);
        // The buy panel is the default page and is filled from the message given to Open.
        m_BuyPanel = UIManager.GetChildPanel<ExchangeBuyPanel>();
        m_BuyPanel.Open(this,m_Obj_Default.transform,m_Info);
        isOpen = false;
    }

    protected override void OnDestroy()
    {
        Manager<TradeManager>.Instance.OnEvent.Remove(m_EventHandle);
        m_BuyPanel = null;
        m_SellPanel = null;
    }
    #endregion

    #region Private
    /// <summary>
    /// Records the new uid and sets it on the currency display. After setup it also pushes the uid
    /// to an open buy panel, or reloads an open sell panel's backpack and pets and requests its
    /// listings again for that uid.
    /// </summary>
    void OnUidChange(string uid)
    {
        m_Uid = uid;
        m_Currency.SetUid(uid);
        if (!isOpen)
        {
            if (m_BuyPanel != null && m_BuyPanel.eUIState == EUIState.Open)
            {
                m_BuyPanel.Uid = m_Uid;
            }
            if (m_SellPanel != null && m_SellPanel.eUIState == EUIState.Open)
            {
                m_SellPanel.RefreshBackpackAndPet(m_Uid);
                Manager<TradeManager>.Instance.SendExchangeNormalMsg("我的商品", m_Uid);
            }
        }
    }

    /// <summary>
    /// Reacts only when the toggle turns on. It asks TradeManager to open the exchange, and the
    /// resulting event then switches panels.
    /// </summary>
    void OnClickBuyPage(bool ison)
    {
        if (ison)
        {
            Manager<TradeManager>.Instance.OpenExchange();
        }
    }

    /// <summary>
    /// Requests the current uid's listings, and the "我的商品" reply makes OnEvent show the sell panel.
    /// </summary>
    void OnClickSellPage(bool ison)
    {
        if (ison)
        {
            Manager<TradeManager>.Instance.SendExchangeNormalMsg("我的商品", m_Uid);
        }
    }

    /// <summary>
    /// Handles only Trade_Store events and branches on the message's Type. Every branch except
    /// "开启格子" and "购买成功" replaces m_Info before using it.
    /// </summary>
    void OnEvent(TradeEvent type, object obj)
    {
        if (type == TradeEvent.Trade_Store)
        {
            Proto_SC_TradeBank info = obj as Proto_SC_TradeBank;
            // Closes any sell panel. It then opens a new buy panel, or refreshes an open one in
            // mode 0.
            if (info.Type == "道具统计" || info.Type == "宠物统计")
            {
                m_Info = info;
                m_SellPanel?.Close();
                m_SellPanel = null;
                if (m_BuyPanel == null || m_BuyPanel.eUIState != EUIState.Open)
                {
                    m_BuyPanel = UIManager.GetChildPanel<ExchangeBuyPanel>();
                    m_BuyPanel.Open(this, m_Obj_Default.transform, m_Info);
                }
                else
                {
                    m_BuyPanel.RefreshPanel(0, m_Info);
                }
            }
            else if (info.Type == "道具详情" || info.Type == "宠物详情" || info.Type == "道具搜索" || info.Type == "宠物搜索")
            {
                m_Info = info;
                if (m_BuyPanel != null && m_BuyPanel.eUIState == EUIState.Open)
                {
                    m_BuyPanel.RefreshPanel(1, m_Info);
                }
            }
            else if (info.Type == "我的商品")
            {
                m_Info = info;
                m_BuyPanel?.Close();
                m_BuyPanel = null;
                if (m_SellPanel == null || m_SellPanel.eUIState != EUIState.Open)
                {
                    m_SellPanel = UIManager.GetChildPanel<ExchangeSellPanel>();
                    m_SellPanel.Open(this, m_Obj_Default.transform, m_Info);
                }
                else
                {
                    m_SellPanel.ReSetSellData(m_Info);
                }
            }
            else if (info.Type == "开启格子")
            {
                if (m_SellPanel != null && m_SellPanel.eUIState == EUIState.Open)
                {
                    m_Info.GridCount = info.GridCount;
                    m_SellPanel.ReSetSellData(m_Info);
                }
            }
            else if (info.Type == "购买成功")
            {
                if (m_BuyPanel != null && m_BuyPanel.eUIState == EUIState.Open)
                {
                    m_BuyPanel.ReSendNowPage();
                }
            }
        }
    }

    #endregion
}
