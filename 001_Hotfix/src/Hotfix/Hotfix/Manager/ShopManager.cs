/*
 * Keeps shop tab data and four lazily loaded shop config tables, and handles the shop network
 * replies that drive the store panels. Open or OpenShop remembers the wanted tab and item and then
 * requests the tab list. OnShopCallback stores the tabs and, for most tab indexes, at once
 * requests the goods of the chosen tab. The goods reply opens StoreMainPanel, or raises REFRESH on
 * OnEvent if the panel is already open. Purchase replies raise REFRESH_ONE, and the New Year sale
 * reply is kept only while the server time falls inside its window.
 */
using System.Collections.Generic;
using System.Linq;
using cfg.Active;
using Hotfix.Core;

/// <summary>
/// 商城数据
/// </summary>
public class ShopManager : Manager<ShopManager>
{
    /// <summary>
    /// 商品列表
    /// </summary>
    public List<Proto_ShopTabData> shopType;

    /// <summary>
    /// 商城列表
    /// </summary>
    public MEvent<SHOP_TYPE_EVENT, object> OnEvent;

    /// <summary>
    /// Filled from the config manager on the first read of EggShopConfig, and set back to null in
    /// OnDestroy.
    /// </summary>
    private List<EasterEggShopConfig> m_eggShopConfig;

    public List<EasterEggShopConfig> EggShopConfig
    {
        get
        {
            // The table's DataList is fetched only once; later reads return the same list until
            // the field is reset to null.
            if (m_eggShopConfig == null)
            {
                m_eggShopConfig = Manager<cfg.ConfigManager>.Instance.GetTbEasterEggShopConfig().DataList;
            }

            return m_eggShopConfig;
        }
    }

    private List<FruityBoxShopConfig> m_fruityBoxShopConfig;

    public List<FruityBoxShopConfig> FruityBoxShopConfig
    {
        get
        {
            // Same lazy load as EggShopConfig, also reset in OnDestroy.
            if (m_fruityBoxShopConfig == null)
            {
                m_fruityBoxShopConfig = Manager<cfg.ConfigManager>.Instance.GetTbFruityBoxShopConfig().DataList;
            }

            return m_fruityBoxShopConfig;
        }
    }

    private List<ApexShopConfig> m_PVPSkyShopConfig;

    public List<ApexShopConfig> PVPSkyShopConfig
    {
        get
        {
            // Loaded on first read like the other tables; OnDestroy does not reset this field.
            if (m_PVPSkyShopConfig == null)
            {
                m_PVPSkyShopConfig = Manager<cfg.ConfigManager>.Instance.GetTbApexShopConfig().DataList;
            }

            return m_PVPSkyShopConfig;
        }
    }


    private List<CivilianShopConfig> m_CivilianShopConfig;

    public List<CivilianShopConfig> CivilianShopConfig
    {
        get
        {
            // Loaded on first read; OnDestroy does not reset this field.
            if (m_CivilianShopConfig == null)
            {
                m_CivilianShopConfig = Manager<cfg.ConfigManager>.Instance.GetTbCivilianShopConfig().DataList;
            }

            return m_CivilianShopConfig;
        }
    }

    protected override void OnInit()
    {
        base.OnInit();
        Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_SHOP_FUNC, OnShopCallback);
        Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_NEWYEARSDAY2025, OnNewYearsDay2025Callback);
        OnEvent = MEvent<SHOP_TYPE_EVENT, object>.Create();
        // Starts empty so shopType is not null before the first tab list arrives.
        shopType = new List<Proto_ShopTabData>();
    }

    protected override void OnDisConnect()
    {
    }

    protected override void OnDestroy()
    {
        OnEvent.Destroy();
        OnEvent = null;
        Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_SHOP_FUNC);
        // After reset, the next EggShopConfig or FruityBoxShopConfig read loads the list again
        // through its getter.
        if (m_eggShopConfig != null)
        {
            m_eggShopConfig.Clear();
            m_eggShopConfig = null;
        }

        if (m_fruityBoxShopConfig != null)
        {
            m_fruityBoxShopConfig.Clear();
            m_fruityBoxShopConfig = null;
        }

        m_LimitSaleInfo = null;
    }

    private void OnShopCallback(byte[] data)
    {
        Proto_SC_Shop msg = NetManager.ReadMsg<Proto_SC_Shop>(data);
        // For a tab list reply, shopType is replaced and the shown tab defaults to the first tab,
        // unless a tab's Index matches m_OpenShopId. Example: tabs with Index 1, 3, 5 and
        // m_OpenShopId 3 pick 3, while m_OpenShopId 4 falls back to 1. The code reads shopType[0],
        // so it relies on at least one tab.
        if (msg.Type == "商店列表")
        {
            shopType = msg.Tabs.ToList();
            int showIndex = shopType[0].Index;
            var tp = shopType.Find(x => x.Index == m_OpenShopId);
            if (tp != null)
            {
                showIndex = tp.Index;
            }
            // For tab indexes other than 6 and 8, the goods of the chosen tab are requested and
            // handling stops until that reply. For 6 and 8, the tab list message itself opens or
            // refreshes the store below.
            if (msg.TabIndex != 6 && msg.TabIndex != 8)
            {
                SendGetStoreList("商品列表", msg.KUid, showIndex);
                return;
            }
        }
        else if (msg.Type == "购买商品")
        {
            OnEvent.Dispatch(SHOP_TYPE_EVENT.REFRESH_ONE, msg);
            return;
        }
        else if (msg.Type == "商品列表" && msg.TabIndex == 7)
        {
            var childUIManager = UIManager.GetChildPanel<FamilyStoreChildPanel>();
            if (childUIManager.eUIState == EUIState.Open)
            {
                OnEvent.Dispatch(SHOP_TYPE_EVENT.REFRESH, msg);
            }
            return;
        }
        // All other replies, including tab lists for 6 and 8, open StoreMainPanel with the
        // remembered tab and item. m_OpenShopId is reset after opening so a later reply falls back
        // to the first tab, while m_TargetItemId keeps its value.
        var ui = UIManager.GetUIPanel<StoreMainPanel>();
        if (ui.eUIState != EUIState.Open)
        {
            ui.Open(msg, m_OpenShopId, m_TargetItemId);
            m_OpenShopId = 0;
        }
        else
        {
            OnEvent.Dispatch(SHOP_TYPE_EVENT.REFRESH, msg);
        }
    }

    /// <summary>
    /// Set by Open or OpenShop before the request and read when the reply arrives, so the shop
    /// should be opened through those methods for the right tab to be shown.
    /// </summary>
    private int m_OpenShopId = 0;
    private int m_TargetItemId = 0;

    /// <summary>
    /// 打开商城
    /// </summary>
    /// <param name="shopIndex">商城数据key</param>
    public void Open(string uid, int shopIndex = 1, int itemId = -1)
    {
        // Open requests the tab list with the default tab 1, while OpenShop also sends shopIndex
        // as the requested tab.
        m_OpenShopId = shopIndex;
        m_TargetItemId = itemId;
        SendGetStoreList("商店列表", uid);
    }

    /// <summary>
    /// 打开商城
    /// </summary>
    /// <param name="shopIndex">商城数据key</param>
    public void OpenShop(string uid, int shopIndex, int itemId = -1)
    {
        m_OpenShopId = shopIndex;
        m_TargetItemId = itemId;
        SendGetStoreList("商店列表", uid, shopIndex);
    }

    /// <summary>
    /// 购买商品
    /// </summary>
    /// <param name="index"></param>
    /// <param name="itemindex"></param>
    /// <param name="curr"></param>
    public void SendBuy(string type, int index, int itemindex, int itemcount, string uid, PROTO_CURRENCY curr)
    {
        // The type string selects the server action. TabIndex names the tab, and Infos holds the
        // item index and count within that tab.
        Proto_CS_Shop msg = new Proto_CS_Shop();
        msg.Type = type;
        msg.TabIndex = index;
        msg.Infos = new Proto_BuyShopData();
        msg.Infos.Index = itemindex;
        msg.Infos.Num = itemcount;
        msg.Curr = curr;
        msg.KUid = uid;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_SHOP_FUNC, msg);
    }

    /// <param name="type"></param>
    /// <param name="tabIndex"></param>
    public void SendGetStoreList(string type, string uid, int tabIndex = 1)
    {
        Proto_CS_Shop msg = new Proto_CS_Shop();
        msg.Type = type;
        msg.TabIndex = tabIndex;
        msg.KUid = uid;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_SHOP_FUNC, msg);
    }

    public Proto_SC_NewYearsDay2025 m_LimitSaleInfo;

    private void OnNewYearsDay2025Callback(byte[] data)
    {
        Proto_SC_NewYearsDay2025 msg = NetManager.ReadMsg<Proto_SC_NewYearsDay2025>(data);
        int nServerTime = TimeManager.GetServerTime();
        // The window is inclusive: Btime 100 and Etime 200 keep the message at server times 100
        // through 200. Outside it, m_LimitSaleInfo keeps its previous value.
        if (msg.Btime <= nServerTime && msg.Etime >= nServerTime)
        {
            m_LimitSaleInfo = msg;
        }
    }

    public void OpenLimitSale()
    {
    }
}
