/*
 * Runs the player-to-player trade window. Trade requests to add, remove, lock, confirm or close go
 * to the server, and the view is redrawn only when a Proto_SC_Trade message comes back through
 * TradeManager's event into RefreshUi. The panel keeps two shelf lists, one per trading side, plus
 * a backpack grid, five pet buttons and gold/crystal number pads for the uid being operated
 * (nowPlayer). User picks are staged in tradeList and shown in a confirm dialog, and
 * OnClickPutOnSure turns them into an add or remove request. In multi-open trades the Com_Mulit
 * switcher can change nowPlayer, and the self page then shows that uid's shelf. InitGeneralObjects
 * must have bound the widgets before OnShow builds the grids and wires every handler.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using TMPro;
using static ReferenceCollector;
using Hotfix.Core;

public class PlayerTradePanel : UIPanel, IUIGeneral
{
    #region UI Generate
    /// <summary>
    /// Returned by GetResPath; the prefab at this path must carry a ReferenceCollector whose
    /// entries line up with the positions used in InitGeneralObjects.
    /// </summary>
    public const string RESPATH = "assets/res/prefabs/ui/panels/tradepanel/playertradepanel.prefab";
    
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
    public ScrollRect m_URollv_ScrollViewTradeBag;
    public Com_PetAndItem m_Com_PetAndItem;
    public GameObject m_Obj_selfLock;
    public GameObject m_Obj_OtherLock;
    public CustomToggle m_Tog_SelfPage;
    public CustomToggle m_Tog_OtherPage;
    public TextMeshProUGUI m_Txt_TradeNum;
    public GameObject m_Obj_Pet;
    public Com_PetListTog m_Com_Pet1;
    public Com_PetListTog m_Com_Pet2;
    public Com_PetListTog m_Com_Pet3;
    public Com_PetListTog m_Com_Pet4;
    public Com_PetListTog m_Com_Pet5;
    public GameObject m_Obj_Back;
    public ScrollRect m_URollv_ScrollViewBackPack;
    public Com_Item m_Com_itemInBack;
    public GameObject m_Obj_Gold;
    public Com_Money m_Com_MoneyGold;
    public GameObject m_Obj_GoldKey;
    public CustomButton m_Btn_ClearGold;
    public CustomButton m_Btn_SureGold;
    public GameObject m_Obj_Crystal;
    public Com_Money m_Com_MoneyCrystal;
    public GameObject m_Obj_CrystalKey;
    public CustomButton m_Btn_ClearCrystal;
    public CustomButton m_Btn_SureCrystal;
    public CustomButton m_Btn_MulitPutIn;
    public CustomButton m_Btn_MulitTakeOut;
    public CustomButton m_Btn_Lock;
    public CustomButton m_Btn_TradeSure;
    public Com_Currency m_Currency;
    public GameObject m_Obj_tradeTip;
    public ScrollRect m_URollv_TrdesSure;
    public Com_PetAndItem m_Com_TradeSure;
    public TextMeshProUGUI m_Txt_SureTips;
    public CustomButton m_Btn_PutOnSure;
    public CustomButton m_Btn_Cacel;
    public CustomButton m_Btn_CloseEx;

    public string GetResPath()
    {
        return RESPATH;
    }

    /// <summary>
    /// Overload for a raw GameObject: if the object has no ReferenceCollector the call does nothing
    /// and every widget field stays null.
    /// </summary>
    public void InitGeneralObjects(GameObject collectorObj)
    {
        var collector = collectorObj.GetComponent<ReferenceCollector>();
        if(collector != null)
        {
            InitGeneralObjects(collector);
        }
    }

    /// <summary>
    /// Binds fields purely by position in ReferenceMap, so the prefab's reference order is the
    /// contract: entry 8 is the multi-open switcher, 11 the shelf slot template, 25 the backpack
    /// slot template, 43 the confirm-dialog slot template, and so on. Composite Com_* widgets are
    /// created here and bound through their own InitGeneralObjects from an ExportUI entry; an entry
    /// of the wrong type turns into null through 'as' instead of throwing.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var objs = collector.ReferenceMap;
        this.m_Btn_Close = objs[0] as CustomButton;
        this.m_Txt_Title = objs[1] as TextMeshProUGUI;
        this.m_Obj_TabList = objs[2] as GameObject;
        this.m_Tog_Tab_1 = objs[3] as CustomToggle;
        this.m_Tog_Tab_2 = objs[4] as CustomToggle;
        this.m_Tog_Tab_3 = objs[5] as CustomToggle;
        this.m_Tog_Tab_4 = objs[6] as CustomToggle;
        this.m_Tog_Tab_5 = objs[7] as CustomToggle;
        this.m_Com_Mulit = new Com_Mulit();
        this.m_Com_Mulit.InitGeneralObjects(objs[8] as ExportUI);
        this.m_Obj_Default = objs[9] as GameObject;
        this.m_URollv_ScrollViewTradeBag = objs[10] as ScrollRect;
        this.m_Com_PetAndItem = new Com_PetAndItem();
        this.m_Com_PetAndItem.InitGeneralObjects(objs[11] as ExportUI);
        this.m_Obj_selfLock = objs[12] as GameObject;
        this.m_Obj_OtherLock = objs[13] as GameObject;
        this.m_Tog_SelfPage = objs[14] as CustomToggle;
        this.m_Tog_OtherPage = objs[15] as CustomToggle;
        this.m_Txt_TradeNum = objs[16] as TextMeshProUGUI;
        this.m_Obj_Pet = objs[17] as GameObject;
        this.m_Com_Pet1 = new Com_PetListTog();
        this.m_Com_Pet1.InitGeneralObjects(objs[18] as ExportUI);
        this.m_Com_Pet2 = new Com_PetListTog();
        this.m_Com_Pet2.InitGeneralObjects(objs[19] as ExportUI);
        this.m_Com_Pet3 = new Com_PetListTog();
        this.m_Com_Pet3.InitGeneralObjects(objs[20] as ExportUI);
        this.m_Com_Pet4 = new Com_PetListTog();
        this.m_Com_Pet4.InitGeneralObjects(objs[21] as ExportUI);
        this.m_Com_Pet5 = new Com_PetListTog();
        this.m_Com_Pet5.InitGeneralObjects(objs[22] as ExportUI);
        this.m_Obj_Back = objs[23] as GameObject;
        this.m_URollv_ScrollViewBackPack = objs[24] as ScrollRect;
        this.m_Com_itemInBack = new Com_Item();
        this.m_Com_itemInBack.InitGeneralObjects(objs[25] as ExportUI);
        this.m_Obj_Gold = objs[26] as GameObject;
        this.m_Com_MoneyGold = new Com_Money();
        this.m_Com_MoneyGold.InitGeneralObjects(objs[27] as ExportUI);
        this.m_Obj_GoldKey = objs[28] as GameObject;
        this.m_Btn_ClearGold = objs[29] as CustomButton;
        this.m_Btn_SureGold = objs[30] as CustomButton;
        this.m_Obj_Crystal = objs[31] as GameObject;
        this.m_Com_MoneyCrystal = new Com_Money();
        this.m_Com_MoneyCrystal.InitGeneralObjects(objs[32] as ExportUI);
        this.m_Obj_CrystalKey = objs[33] as GameObject;
        this.m_Btn_ClearCrystal = objs[34] as CustomButton;
        this.m_Btn_SureCrystal = objs[35] as CustomButton;
        this.m_Btn_MulitPutIn = objs[36] as CustomButton;
        this.m_Btn_MulitTakeOut = objs[37] as CustomButton;
        this.m_Btn_Lock = objs[38] as CustomButton;
        this.m_Btn_TradeSure = objs[39] as CustomButton;
        this.m_Currency = new Com_Currency();
        this.m_Currency.InitGeneralObjects(objs[40] as ExportUI);
        this.m_Obj_tradeTip = objs[41] as GameObject;
        this.m_URollv_TrdesSure = objs[42] as ScrollRect;
        this.m_Com_TradeSure = new Com_PetAndItem();
        this.m_Com_TradeSure.InitGeneralObjects(objs[43] as ExportUI);
        this.m_Txt_SureTips = objs[44] as TextMeshProUGUI;
        this.m_Btn_PutOnSure = objs[45] as CustomButton;
        this.m_Btn_Cacel = objs[46] as CustomButton;
        this.m_Btn_CloseEx = objs[47] as CustomButton;
    }

    /// <summary>
    /// Drops references in the order they were bound; each composite clears its own fields before
    /// being released, so this needs an earlier InitGeneralObjects, otherwise those nested calls
    /// hit null references.
    /// </summary>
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
        this.m_Com_Mulit.ClearGeneralObjects();
        this.m_Com_Mulit = null;
        this.m_Obj_Default = null;
        this.m_URollv_ScrollViewTradeBag = null;
        this.m_Com_PetAndItem.ClearGeneralObjects();
        this.m_Com_PetAndItem = null;
        this.m_Obj_selfLock = null;
        this.m_Obj_OtherLock = null;
        this.m_Tog_SelfPage = null;
        this.m_Tog_OtherPage = null;
        this.m_Txt_TradeNum = null;
        this.m_Obj_Pet = null;
        this.m_Com_Pet1.ClearGeneralObjects();
        this.m_Com_Pet1 = null;
        this.m_Com_Pet2.ClearGeneralObjects();
        this.m_Com_Pet2 = null;
        this.m_Com_Pet3.ClearGeneralObjects();
        this.m_Com_Pet3 = null;
        this.m_Com_Pet4.ClearGeneralObjects();
        this.m_Com_Pet4 = null;
        this.m_Com_Pet5.ClearGeneralObjects();
        this.m_Com_Pet5 = null;
        this.m_Obj_Back = null;
        this.m_URollv_ScrollViewBackPack = null;
        this.m_Com_itemInBack.ClearGeneralObjects();
        this.m_Com_itemInBack = null;
        this.m_Obj_Gold = null;
        this.m_Com_MoneyGold.ClearGeneralObjects();
        this.m_Com_MoneyGold = null;
        this.m_Obj_GoldKey = null;
        this.m_Btn_ClearGold = null;
        this.m_Btn_SureGold = null;
        this.m_Obj_Crystal = null;
        this.m_Com_MoneyCrystal.ClearGeneralObjects();
        this.m_Com_MoneyCrystal = null;
        this.m_Obj_CrystalKey = null;
        this.m_Btn_ClearCrystal = null;
        this.m_Btn_SureCrystal = null;
        this.m_Btn_MulitPutIn = null;
        this.m_Btn_MulitTakeOut = null;
        this.m_Btn_Lock = null;
        this.m_Btn_TradeSure = null;
        this.m_Currency.ClearGeneralObjects();
        this.m_Currency = null;
        this.m_Obj_tradeTip = null;
        this.m_URollv_TrdesSure = null;
        this.m_Com_TradeSure.ClearGeneralObjects();
        this.m_Com_TradeSure = null;
        this.m_Txt_SureTips = null;
        this.m_Btn_PutOnSure = null;
        this.m_Btn_Cacel = null;
        this.m_Btn_CloseEx = null;
    }
    #endregion
    
    /// <summary>
    /// The base arguments pick the layer and repel behaviour defined by UIPanel; customRepelGroupId
    /// is widened to the ALL group after the base call.
    /// </summary>
    public PlayerTradePanel() : base(EUILayer.Bottom,
        EUIRepelType.None,
        EUIRepelType.HideOther,
        0)
    {
        this.customRepelGroupId = (int)EUIRepelGroup.ALL;
    }

    /// <summary>
    /// Entry point from a server trade message: m_Info and otherName are stored before Open() so
    /// they are in place for OnShow, which passes m_Info to RefreshUi and reads its Cdkey, and for
    /// the page titles RefreshOperatorUI builds from otherName.
    /// </summary>
    public void Open(Proto_SC_Trade info)
    {
        m_Info = info;
        // The message Id is kept as the counterpart's name shown in the 对方 page title.
        otherName = info.Id;
        Open();
    }

    //最大可交易数量
    private int TradeBagNum;
    //每页交易的数量
    private readonly int TradeBagNumPerPage = 20;
    //页面切换组
    private Toggle[] pageToggle;
    //宠物列表按钮组
    private Com_PetListTog[] petlistButton;
    //自己界面确认交易后是否锁定
    private bool selfLookFlag;
    //他人界面确认交易后是否锁定
    private bool otherLookFlag;
    //自己选择的宠物或物品
    private Com_PetAndItem selectSelf;
    //他人选择的宠物或物品
    private Com_PetAndItem selectOther;
    //确认面板是我的物品还是对方物品
    private bool tipSelfFlag;
    //交易栏物品Obj对象池
    private Dictionary<int, Com_PetAndItem> m_TradeBagPool;
    //确认面板Obj对象池
    private Dictionary<int, Com_PetAndItem> m_TradeShureItemPool;
    //自己交易栏列表
    private Proto_TradeList tradeList = new Proto_TradeList();
    //事件监听
    private MEventHandle m_EventHandle;
    //下架确认提示
    private string msgPutOn = "请确认你要交易的物品";
    //上架确认提示
    private string msgTakeOut = "是否取出物品";
    //交易面板数据信息
    private Proto_SC_Trade m_Info;
    //当前玩家
    private string nowPlayer;
    //其他玩家
    private string otherName;
    //点击物品的同时点击的道具页面索引
    private int selectShelfIndex = -1;
    //是否多开交易
    private bool isMulitTrade;
    //自己交易列表
    List<Proto_TradeInfo> selfListInfo = new List<Proto_TradeInfo>();
    //他人交易列表
    List<Proto_TradeInfo> otherListInfo = new List<Proto_TradeInfo>();
    //确认面板rect容器
    private RectTransform trans_Sure;
    //背包的格子
    private List<Com_Item> backpackItemBtnList;
    //选中的物品背包格子下标
    private List<int> m_MulitSelectBackList;
    //选中的物品交易栏格子下标
    private List<int> m_MulitSelectShelfList;

    /// <summary>
    /// Builds everything per showing: fresh pools and selection lists, the TradeManager
    /// subscription, 60 backpack slots and TradeBagNum shelf slots cloned from templates, and all
    /// button handlers. OnDestroy releases the pools, the slot wrappers and the subscription.
    /// </summary>
    protected override void OnShow()
    {
        #region 界面参数绑定
        // The title and the pool and selection containers are created anew on each show, so state
        // from an earlier showing does not carry into this one.
        m_Btn_Close.onClick.AddListener(closeTrade);
        m_Txt_Title.text = "交 易";
        m_TradeBagPool = new Dictionary<int, Com_PetAndItem>();
        m_TradeShureItemPool = new Dictionary<int, Com_PetAndItem>();
        m_MulitSelectBackList = new List<int>();
        m_MulitSelectShelfList = new List<int>();
        backpackItemBtnList = new List<Com_Item>();
        #endregion
        //事件监听初始化
        m_EventHandle = Manager<TradeManager>.Instance.OnEvent.Add(OnEvent);
        //切换页面开关
        pageToggle = new Toggle[]
        {
            m_Tog_Tab_1,m_Tog_Tab_2,m_Tog_Tab_3,m_Tog_Tab_4
        };
        //宠物列表开关初始化
        petlistButton = new Com_PetListTog[]
        {
            m_Com_Pet1,m_Com_Pet2,m_Com_Pet3,m_Com_Pet4,m_Com_Pet5
        };
        //确认面板初始化
        trans_Sure = m_URollv_TrdesSure.content.rectTransform();
        //获取交易格子最大数量
        TradeBagNum = Manager<cfg.ConfigManager>.Instance.GetTbGlobConfig().TradeItemLimit;
        //绑定页面切换事件
        for (int i = 0; i < pageToggle.Length; i++)
        {
            // Each toggle acts only when switched on; the index copy gives every lambda its own
            // value, so tabs 1 to 4 map to pages 0 to 3 in OnClickPage (backpack, pets, gold,
            // crystal). m_Tog_Tab_5 is not in this group.
            int index = i;
            pageToggle[i].onValueChanged.AddListener((bool ison) =>
            {
                if (ison)
                {
                    OnClickPage(index);
                }
            });
        }
        //初始化背包栏的界面
        for (int i = 0; i < 60; i++)
        {
            // Backpack grid: 60 slots spread over the content children, 20 per child, so slots
            // 0–19 go under child 0, 20–39 under child 1 and 40–59 under child 2; the content
            // needs at least three children.
            int pageIndex = i / TradeBagNumPerPage;
            Transform parentTrans = m_URollv_ScrollViewBackPack.content.GetChild(pageIndex);
            GameObject itemPerfab = GameObject.Instantiate(m_Com_itemInBack.collector.gameObject, parentTrans);
            Com_Item com_item = new Com_Item();
            com_item.InitGeneralObjects(itemPerfab);
            com_item.SetEmpty();
            itemPerfab.SetActive(true);
            int index = i;
            // Grid slot i stands for entry i + 8 of the player's item list (see OnClickBagBtn and
            // RefreshBackPack), so slot 0 is item 8 and slot 59 is item 67.
            com_item.Button.onClick = delegate (GameObject a)
            {
                OnClickBagBtn(index);
            };
            backpackItemBtnList.Add(com_item);
        }
        //初始化交易栏的界面
        for (int i = 0; i < TradeBagNum; i++)
        {
            // Shelf grid: TradeBagNum slots from config, paged the same way at 20 per content
            // child, so a limit of 40 needs two children. Slots are pooled by position in
            // m_TradeBagPool and get their click handlers later in SetShelfItemData.
            int pageIndex = i / TradeBagNumPerPage;
            Transform parentTrans = m_URollv_ScrollViewTradeBag.content.GetChild(pageIndex);
            var obj = GameObject.Instantiate(m_Com_PetAndItem.collector.gameObject, parentTrans);
            Com_PetAndItem item = new Com_PetAndItem();
            item.InitGeneralObjects(obj);
            item.SetEmpty();
            item.collector.gameObject.SetActive(true);
            int key = i;
            m_TradeBagPool.Add(key, item);
        }
        //自己交易列表与对方交易列表页面参数设定
        m_Tog_SelfPage.onValueChanged.AddListener((bool ison) =>
        {
            // Switching to a page clears both selections and fully redraws the shelf; true means
            // the operated uid's side, false the counterpart's (see refreshConnect).
            if (ison)
            {
                CleanShelfSelect();
                CleanBackSelect();
                refreshConnect(0, true);
            }
        });
        m_Tog_OtherPage.onValueChanged.AddListener((bool ison) =>
        {
            if (ison)
            {
                CleanShelfSelect();
                CleanBackSelect();
                refreshConnect(0, false);
            }
        });
        //绑定按钮事件
        m_Btn_Lock.onClick.AddListener(OnClickLock);
        // Lock and final confirm only send requests; their visible effect comes from the server's
        // reply handled in RefreshUi.
        m_Btn_TradeSure.onClick.AddListener(OnClickTradeSure);
        m_Btn_MulitPutIn.onClick.AddListener(OnClickMulitPutIn);
        m_Btn_MulitTakeOut.onClick.AddListener(OnClickMulitTakeOut);
        m_Btn_PutOnSure.onClick.AddListener(OnClickPutOnSure);
        //金额设置页面初始化
        for (int i = 0; i < 10; i++)
        {
            // Number pad: each of the ten keys appends its GameObject name to the amount text, so
            // key names must be digits for the later ToInt and int.Parse. A text of "0" is
            // replaced rather than appended to, which avoids leading zeros. Example: "12" plus key
            // "5" gives "125"; if the operated uid has only 100 unbound gold, the text is capped
            // to "100".
            int index = i;
            var goldKey = m_Obj_GoldKey.transform.GetChild(index);
            goldKey.GetComponent<Button>().onClick.AddListener(() =>
            {
                if (m_Com_MoneyGold.m_Txt_Money.text == "0")
                {
                    m_Com_MoneyGold.m_Txt_Money.text = goldKey.gameObject.name;
                }
                else
                {
                    m_Com_MoneyGold.m_Txt_Money.text = m_Com_MoneyGold.m_Txt_Money.text + goldKey.name;
                }
                int gold = PlayerDataHolder.GetPlayerFromUid(nowPlayer).unBindGold;
                if (gold < m_Com_MoneyGold.m_Txt_Money.text.ToInt())
                {
                    m_Com_MoneyGold.m_Txt_Money.text = gold.ToString();
                }
            });
            // Crystal pad follows the same rules, capped by the operated uid's crystal balance
            // instead of unbound gold.
            var crystalKey = m_Obj_CrystalKey.transform.GetChild(index);
            crystalKey.GetComponent<Button>().onClick.AddListener(() =>
            {
                if (m_Com_MoneyCrystal.m_Txt_Money.text == "0")
                {
                    m_Com_MoneyCrystal.m_Txt_Money.text = crystalKey.gameObject.name;
                }
                else
                {
                    m_Com_MoneyCrystal.m_Txt_Money.text = m_Com_MoneyCrystal.m_Txt_Money.text + crystalKey.gameObject.name;
                }
                int crystal = PlayerDataHolder.GetPlayerFromUid(nowPlayer).crystal;
                if (crystal < int.Parse(m_Com_MoneyCrystal.m_Txt_Money.text))
                {
                    m_Com_MoneyCrystal.m_Txt_Money.text = crystal.ToString();
                }
            });
        }
        //清空按钮
        m_Btn_ClearGold.onClick.AddListener(() =>
        {
            // Clear sets the text back to "0", the value both pads treat as empty.
            m_Com_MoneyGold.m_Txt_Money.text = "0";
        });
        // The sure buttons stage an add in the confirm dialog through PutOnGold and PutOnCrystal
        // rather than sending it at once.
        m_Btn_SureGold.onClick.AddListener(PutOnGold);
        m_Btn_ClearCrystal.onClick.AddListener(() =>
        {
            m_Com_MoneyCrystal.m_Txt_Money.text = "0";
        });
        m_Btn_SureCrystal.onClick.AddListener(PutOnCrystal);
        // Cancel only hides the dialog; tradeList keeps its staged content until the next staging
        // call clears it.
        m_Btn_Cacel.onClick.AddListener(() =>
        {
            m_Obj_tradeTip.SetActive(false);
        });
        //数据更新
        RefreshUi(m_Info);
        // RefreshUi first handles the message that opened the panel. InitByPlayerTrade then
        // reports whether this is a multi-open trade and receives OnChangeUid for switching the
        // operated uid; only in a single trade is the operator UI built here, for the nowPlayer
        // set by the start message.
        isMulitTrade = m_Com_Mulit.InitByPlayerTrade(OnChangeUid, m_Info.Cdkey);
        if (!isMulitTrade)
        {
            RefreshOperatorUI(nowPlayer);
        }
    }

    /// <summary>
    /// Releases the pooled shelf and confirm widgets, the TradeManager subscription and the
    /// backpack slot wrappers; selectSelf and selectOther are dropped because they point into the
    /// pool.
    /// </summary>
    protected override void OnDestroy()
    {
        foreach (var item in m_TradeBagPool)
        {
            item.Value.ClearGeneralObjects();
        }
        m_TradeBagPool.Clear();
        m_TradeBagPool = null;
        foreach (var item in m_TradeShureItemPool)
        {
            item.Value.ClearGeneralObjects();
        }
        m_TradeShureItemPool.Clear();
        m_TradeShureItemPool = null;
        Manager<TradeManager>.Instance.OnEvent.Remove(m_EventHandle);
        m_EventHandle = null;
        selectSelf = null;
        selectOther = null;
        for (int i = 0; i < backpackItemBtnList.Count; i++)
        {
            backpackItemBtnList[i].ClearGeneralObjects();
        }
        backpackItemBtnList.Clear();
        backpackItemBtnList = null;
    }

    /// <summary>
    /// Called by the multi-open switcher when the operated uid changes: nowPlayer decides which
    /// backpack, pets and balances are shown and which shelf list counts as self. Whichever page
    /// toggle is on is set on again through the CustomToggle IsOn property, the currency display
    /// moves to the new uid and both pads reset to "0".
    /// </summary>
    private void OnChangeUid(string uid)
    {
        nowPlayer = uid;
        RefreshOperatorUI(uid);
        if (m_Tog_SelfPage.isOn)
        {
            m_Tog_SelfPage.IsOn = true;
        }
        else
        {
            m_Tog_OtherPage.IsOn = true;
        }
        m_Currency.SetUid(uid);
        m_Com_MoneyGold.m_Txt_Money.text = "0";
        m_Com_MoneyCrystal.m_Txt_Money.text = "0";
    }
    //数据更新
    void OnEvent(TradeEvent type, object _obj)
    {
        // Only refresh events are handled; the payload is cast straight to Proto_SC_Trade, so any
        // other payload type throws InvalidCastException here.
        if (type == TradeEvent.TradeEvent_Refresh)
        {
            RefreshUi((Proto_SC_Trade)_obj);
        }
    }
    //数据广播处理
    void RefreshUi(Proto_SC_Trade info)
    {
        // Dispatches on the message's Type string. The start, add and remove cases ignore messages
        // whose KUid is not the main player's uid; close, lock and confirm do not check KUid.
        switch (info.Type)
        {
            case "开始交易":
                if (info.KUid != PlayerDataHolder.MainPlayerUid)
                {
                    return;
                }
                // Start: the main player becomes the operated uid, both shelves and lock flags
                // reset, the lock and currency-confirm buttons reappear and the final confirm
                // hides. The gold and crystal tabs (pages 2 and 3) are shown only when SameAccount
                // is set.
                nowPlayer = PlayerDataHolder.MainPlayerUid;
                selfListInfo.Clear();
                otherListInfo.Clear();
                selfLookFlag = false;
                otherLookFlag = false;
                m_Btn_TradeSure.gameObject.SetActive(false);
                m_Btn_Lock.gameObject.SetActive(true);
                m_Btn_SureGold.gameObject.SetActive(true);
                m_Btn_SureCrystal.gameObject.SetActive(true);
                m_Txt_TradeNum.text = "0";
                pageToggle[2].gameObject.SetActive(info.SameAccount);
                pageToggle[3].gameObject.SetActive(info.SameAccount);
                // Unity's Toggle raises no onValueChanged when isOn is set to the value it already
                // has, so if page 0 is already on its handler is invoked directly to rebuild the
                // backpack view.
                if (pageToggle[0].isOn)
                {
                    pageToggle[0].onValueChanged.Invoke(true);
                }
                else
                {
                    pageToggle[0].isOn = true;
                }
                break;
            case "关闭交易":
                // Close: the confirm dialog and the item and pet info popups are closed before the
                // panel itself.
                m_Obj_tradeTip.SetActive(false);
                UIManager.GetUIPanel<ItemInfoPanel>().Close();
                UIManager.GetUIPanel<PetInfoPanel>().Close();
                Close();
                break;
            case "增加商品":
                if (info.Objdata == null)
                {
                    return;
                }
                if (info.KUid != PlayerDataHolder.MainPlayerUid)
                {
                    return;
                }
                bool v;
                List<Proto_TradeInfo> t;
                // v tells whether the incoming entries belong to the operated uid (nowPlayer), and
                // t is the list that stores them. In a single trade the main player's entries are
                // always v. In multi-open mode with the other uid operated, that uid's entries
                // give v = true and go to otherListInfo, which refreshConnect(…, true) then shows
                // as the self page.
                if (isMulitTrade)
                {
                    if (PlayerDataHolder.MainPlayerUid == info.Id)
                    {
                        v = nowPlayer == PlayerDataHolder.MainPlayerUid;
                        t = selfListInfo;
                    }
                    else
                    {
                        v = nowPlayer != PlayerDataHolder.MainPlayerUid;
                        t = otherListInfo;
                    }
                }
                else if (PlayerDataHolder.MainPlayerUid == info.Id)
                {
                    v = true;
                    t = selfListInfo;
                }
                else
                {
                    v = false;
                    t = otherListInfo;
                }
                // Entry Type values: 1 item, 2 pet, 3 gold, 4 crystal, matching SetShelfItemData
                // and ShowGoldOrCrystal.
                for (int i = 0; i < info.Objdata.Count; i++)
                {
                    if (info.Objdata[i].Type == 1)
                    {
                        if (v)
                        {
                            // Items of the operated uid get their backpack slot marked; the
                            // entry's Index is an item-list index, so the grid slot is Index − 8,
                            // e.g. Index 12 gives slot 4.
                            backpackItemBtnList[info.Objdata[i].Index - 8].SetSelected(true);
                        }
                        t.Add(info.Objdata[i]);
                        // Only the shelf page showing this list is redrawn, and only its newest
                        // slot (type 1), since the entry was just appended.
                        if ((v && m_Tog_SelfPage.isOn) || (!v && m_Tog_OtherPage.isOn))
                        {
                            refreshConnect(1, v);
                        }
                        continue;
                    }
                    else if (info.Objdata[i].Type == 2)
                    {
                        if (v)
                        {
                            // A pet put on the shelf hides its pet-list button, matched by pet
                            // Index among used pet slots; the first match ends the search.
                            for (int j = 0; j < petlistButton.Length; j++)
                            {
                                if (petlistButton[j].PetInfo != null &&
                                    petlistButton[j].PetInfo.useFlag == 1 &&
                                    petlistButton[j].PetInfo.data.Index == info.Objdata[i].Index)
                                {
                                    petlistButton[j].collector.gameObject.SetActive(false);
                                    break;
                                }
                            }
                        }
                        t.Add(info.Objdata[i]);
                        if ((v && m_Tog_SelfPage.isOn) || (!v && m_Tog_OtherPage.isOn))
                        {
                            refreshConnect(1, v);
                        }
                    }
                    else if (info.Objdata[i].Type == 3 || info.Objdata[i].Type == 4)
                    {
                        // Gold and crystal keep one entry per type: a stored entry with the same
                        // Type and Id gets the new amount, which lives in Index, instead of a
                        // second entry, and the visible page is fully redrawn because the entry
                        // need not be the last one.
                        bool flag = false;
                        for (int j = 0; j < t.Count; j++)
                        {
                            if (t[j].Type == info.Objdata[i].Type && t[j].Id == info.Objdata[i].Id)
                            {
                                t[j].Index = info.Objdata[i].Index;
                                flag = true;
                                // This condition is the negation of the visibility test used
                                // elsewhere, (v && self page on) || (!v && other page on): when
                                // that page is not shown the loop stops without redrawing.
                                if ((!v || !m_Tog_SelfPage.isOn) && (v || !m_Tog_OtherPage.isOn))
                                {
                                    break;
                                }
                                refreshConnect(0, v);
                                break;
                            }
                        }
                        if (!flag)
                        {
                            t.Add(info.Objdata[i]);
                            if ((v && m_Tog_SelfPage.isOn) || (!v && m_Tog_OtherPage.isOn))
                            {
                                refreshConnect(1, v);
                            }
                        }
                    }
                }
                break;
            case "删除商品":
                if (info.KUid != PlayerDataHolder.MainPlayerUid)
                {
                    return;
                }
                bool tf;
                List<Proto_TradeInfo> tt;
                // Remove: the list and flag are chosen exactly as in the add case. Each incoming
                // entry removes at most the first stored entry with the same Type and Id.
                if (isMulitTrade)
                {
                    if (PlayerDataHolder.MainPlayerUid == info.Id)
                    {
                        tf = nowPlayer == PlayerDataHolder.MainPlayerUid;
                        tt = selfListInfo;
                    }
                    else
                    {
                        tf = nowPlayer != PlayerDataHolder.MainPlayerUid;
                        tt = otherListInfo;
                    }
                }
                else if (PlayerDataHolder.MainPlayerUid == info.Id)
                {
                    tf = true;
                    tt = selfListInfo;
                }
                else
                {
                    tf = false;
                    tt = otherListInfo;
                }
                for (int i = 0; i < info.Objdata.Count; i++)
                {
                    for (int j = 0; j < tt.Count; j++)
                    {
                        if (tt[j].Type == info.Objdata[i].Type && tt[j].Id == info.Objdata[i].Id)
                        {
                            // For the operated uid, removal undoes the add-side marks: the
                            // backpack slot at Index − 8 is unmarked, or the pet's list button is
                            // shown again.
                            if (tf)
                            {
                                if (info.Objdata[i].Type == 1)
                                {
                                    backpackItemBtnList[info.Objdata[i].Index - 8].SetSelected(false);
                                }
                                else if (info.Objdata[i].Type == 2)
                                {
                                    for (int k = 0; k < petlistButton.Length; k++)
                                    {
                                        if (petlistButton[k].PetInfo != null &&
                                            petlistButton[k].PetInfo.useFlag == 1 &&
                                            petlistButton[k].PetInfo.data.Index == info.Objdata[i].Index)
                                        {
                                            petlistButton[k].collector.gameObject.SetActive(true);
                                            break;
                                        }
                                    }
                                }
                            }
                            tt.RemoveAt(j);
                            // Removing shifts later entries down, so the shown page needs a full
                            // redraw rather than a single slot.
                            if ((tf && m_Tog_SelfPage.isOn) || (!tf && m_Tog_OtherPage.isOn))
                            {
                                refreshConnect(0, tf);
                            }
                            break;
                        }
                    }
                }
                break;
            case "锁定交易":
                // Lock: in a single trade only the own uid's lock stops local editing by hiding
                // the lock and money-confirm buttons, while the counterpart's lock only sets
                // otherLookFlag. In a multi-open trade any lock message marks both sides locked.
                // Once both flags are set the final confirm button appears.
                if (!isMulitTrade)
                {
                    if (PlayerDataHolder.playerData.Uid == info.Id)
                    {
                        selfLookFlag = true;
                        m_Btn_Lock.gameObject.SetActive(false);
                        m_Btn_SureGold.gameObject.SetActive(false);
                        m_Btn_SureCrystal.gameObject.SetActive(false);
                    }
                    else
                    {
                        otherLookFlag = true;
                    }
                }
                else
                {
                    selfLookFlag = true;
                    m_Btn_Lock.gameObject.SetActive(false);
                    m_Btn_SureGold.gameObject.SetActive(false);
                    m_Btn_SureCrystal.gameObject.SetActive(false);
                    otherLookFlag = true;
                }
                if (selfLookFlag && otherLookFlag)
                {
                    m_Btn_TradeSure.gameObject.SetActive(true);
                }
                break;
            case "确认交易":
                // Confirm: after the own uid confirms, the final confirm button is hidden; other
                // confirmations change nothing here.
                if (PlayerDataHolder.playerData.Uid == info.Id)
                {
                    m_Btn_TradeSure.gameObject.SetActive(false);
                }
                break;
        }
    }
    //宠物操作
    void PetAction(PET_INFO_CLICK_TYPE type, int petIndex)
    {
        // Callback from the pet info popup. PUTIN stages the pet at petIndex in the operated uid's
        // pet list and refuses pets with Equip > 0; TAKEOUT stages the shelf entry at
        // selectShelfIndex and sends its Id. Every call that does not return early ends by setting
        // tradeList.Type to 2.
        Proto_PetInfo pet = new Proto_PetInfo();
        if (type == PET_INFO_CLICK_TYPE.PUTIN)
        {
            pet = PlayerDataHolder.GetPetDatasFromUid(nowPlayer)[petIndex].data;
            if (pet.Equip > 0)
            {
                Manager<NotifyManager>.Instance.Tip("装备灵装的宠物不能交易", false);
                return;
            }
            tipSelfFlag = false;
            m_Txt_SureTips.text = msgPutOn;
            tradeList.Index.Clear();
            tradeList.Index.Add(petIndex);
            ShowTradeShure(0, true, -1, pet);
        }
        else if (type == PET_INFO_CLICK_TYPE.TAKEOUT)
        {
            if (selectShelfIndex == -1)
            {
                return;
            }
            int index;
            // In multi-open mode the shelf list is the operated uid's, self or other, matching
            // what the self page displays.
            if (!isMulitTrade)
            {
                pet = selfListInfo[selectShelfIndex].PetInfo;
                index = selfListInfo[selectShelfIndex].Id;
            }
            else
            {
                var info = nowPlayer == PlayerDataHolder.MainPlayerUid ?
                    selfListInfo[selectShelfIndex] : otherListInfo[selectShelfIndex];
                pet = info.PetInfo;
                index = info.Id;
            }
            tipSelfFlag = true;
            m_Txt_SureTips.text = msgTakeOut;
            tradeList.Index.Clear();
            tradeList.Index.Add(index);
            ShowTradeShure(1, true, selectShelfIndex);
        }
        tradeList.Type = 2;
    }
    //背包栏物品操作处理
    void OnClickBagBtn(int index)
    {
        // Backpack click: ignored once the own side is locked. A marked slot is unmarked;
        // otherwise the item at slot + 8 (slot 3 gives item 11) is previewed with a put-in action
        // and the slot joins the multi-selection, so one click both previews and selects.
        if (selfLookFlag)
        {
            return;
        }
        if (backpackItemBtnList[index].m_Obj_Select.activeSelf)
        {
            MulitSelectBack(index, 0);
            return;
        }
        var item = PlayerDataHolder.GetItemDatasFromUid(nowPlayer)[index + 8];
        // Empty entries and entries with useFlag 0 do nothing.
        if (item == null || item.useFlag == 0)
        {
            return;
        }
        Manager<ItemManager>.Instance.ShowItem(item.data,
            new Vector2(-205f, 0f),
            new Vector2(0.5f, 0.5f),
            new Vector2(0.5f, 0.5f),
            ITEM_INFO_PANEL_TYPE.WAREHOUSE_PUTIN, ItemAction);
        MulitSelectBack(index, 1);
    }
    //道具操作处理
    void ItemAction(ITEM_INFO_CLICK_TYPE type, int index)
    {
        // Callback from the item info popup; for PUTIN, index is an item-list index (backpack slot
        // + 8). The list is the one the self page shows for the operated uid.
        Proto_ItemData data = new Proto_ItemData();
        List<Proto_TradeInfo> list;
        if (!isMulitTrade)
        {
            list = selfListInfo;
        }
        else
        {
            list = nowPlayer == PlayerDataHolder.MainPlayerUid ? selfListInfo : otherListInfo;
        }
        if (type == ITEM_INFO_CLICK_TYPE.PUTIN)
        {
            // PUTIN refuses items already on the shelf and items whose slot shows its m_Obj_Use
            // marker, then stages that single item for the confirm dialog.
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].Type == 1 && list[i].Index == index)
                {
                    Manager<NotifyManager>.Instance.Tip("该道具已在交易列表", false);
                    return;
                }
            }
            if (backpackItemBtnList[index - 8].m_Obj_Use.activeSelf)
            {
                Manager<NotifyManager>.Instance.Tip("该道具不能交易", false);
                return;
            }
            data = PlayerDataHolder.GetItemDatasFromUid(nowPlayer)[index].data;
            tipSelfFlag = false;
            m_Txt_SureTips.text = msgPutOn;
            tradeList.Index.Clear();
            tradeList.Index.Add(index);
            ShowTradeShure(0, true, index);
        }
        else if (type == ITEM_INFO_CLICK_TYPE.TAKEOUT)
        {
            // TAKEOUT works on the shelf position in selectShelfIndex (−1 means nothing is chosen)
            // and sends the entry's Id, not its position.
            if (selectShelfIndex == -1)
            {
                return;
            }
            data = list[selectShelfIndex].ItemInfo;
            tipSelfFlag = true;
            m_Txt_SureTips.text = msgTakeOut;
            tradeList.Index.Clear();
            tradeList.Index.Add(list[selectShelfIndex].Id);
            ShowTradeShure(1, true, selectShelfIndex);
        }
        // As in PetAction, every call that reaches this point sets Type to 1.
        tradeList.Type = 1;
    }
    //关闭本面板
    void closeTrade()
    {
        // Only requests the close; the panel closes when the server's 关闭交易 message reaches
        // RefreshUi.
        Proto_CS_Trade protocalData = new Proto_CS_Trade();
        protocalData.Type = "关闭交易";
        protocalData.KUid = nowPlayer;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_TRADE_FUNC, protocalData);
    }
    //设置交易栏上下架信息
    void SetShelfItemData(Proto_TradeInfo itemData, int index, bool selfFlag)
    {
        //获取交易栏格子信息
        var itemPerfab = m_TradeBagPool[index];
        // Draws one shelf slot and replaces its click handler, so a reused slot never keeps the
        // previous entry's closure. selfFlag is the page being drawn: true for the operated uid's
        // shelf, false for the counterpart's.
        var click = itemPerfab.collector.GetComponent<PointerClickListener>();
        switch (itemData.Type)
        {
            case 1:
                itemPerfab.SetData(itemData.ItemInfo);
                //添加鼠标点击
                click.onClick = delegate (GameObject go)
                {
                    // Own items while unlocked: clicks toggle multi-selection, and selecting also
                    // makes this slot the single take-out target and opens the popup with
                    // take-out. After locking, or on the other side, clicks only preview, with one
                    // highlighted slot per side that the popup's close callback clears.
                    if (selfFlag)
                    {
                        if (!selfLookFlag)
                        {
                            if (itemPerfab.m_Obj_Select.activeSelf)
                            {
                                MulitSelectShelf(index, 0);
                                selectShelfIndex = -1;
                                return;
                            }
                            else
                            {
                                MulitSelectShelf(index, 1);
                                selectShelfIndex = index;
                                Manager<ItemManager>.Instance.ShowItem(itemData.ItemInfo,
                                    new Vector2(220f, 0f),
                                    new Vector2(0.5f, 0.5f),
                                    new Vector2(0.5f, 0.5f),
                                    ITEM_INFO_PANEL_TYPE.WAREHOUSE_TAKEOUT, ItemAction);
                            }
                        }
                        else
                        {
                            if (selectSelf != null)
                            {
                                selectSelf.m_Obj_Select.SetActive(false);
                            }
                            selectSelf = itemPerfab;
                            selectSelf.m_Obj_Select.SetActive(true);
                            Manager<ItemManager>.Instance.ShowItem(itemData.ItemInfo,
                                new Vector2(220f, 0f),
                                new Vector2(0.5f, 0.5f),
                                new Vector2(0.5f, 0.5f),
                                ITEM_INFO_PANEL_TYPE.NONE, null, () =>
                                {
                                    itemPerfab.m_Obj_Select.SetActive(false);
                                });
                        }
                    }
                    else
                    {
                        if (selectOther != null)
                        {
                            selectOther.m_Obj_Select.SetActive(false);
                        }
                        selectOther = itemPerfab;
                        selectOther.m_Obj_Select.SetActive(true);
                        Manager<ItemManager>.Instance.ShowItem(itemData.ItemInfo,
                                new Vector2(220f, 0f),
                                new Vector2(0.5f, 0.5f),
                                new Vector2(0.5f, 0.5f),
                                ITEM_INFO_PANEL_TYPE.NONE, null, () =>
                                {
                                    itemPerfab.m_Obj_Select.SetActive(false);
                                });
                    }
                };
                break;
            case 2:
                itemPerfab.SetData(itemData.PetInfo);
                click.onClick = delegate (GameObject go)
                {
                    // Pets use single selection only: own pets set selectShelfIndex and get a
                    // take-out action unless the own side is locked; the counterpart's pets are
                    // view-only.
                    if (selfFlag)
                    {
                        if (selectSelf != null)
                        {
                            selectSelf.m_Obj_Select.SetActive(false);
                        }
                        selectSelf = itemPerfab;
                        selectSelf.m_Obj_Select.SetActive(true);
                        selectShelfIndex = index;
                        PET_INFO_CLICK_TYPE info = selfLookFlag ? PET_INFO_CLICK_TYPE.NONE : PET_INFO_CLICK_TYPE.TAKEOUT;
                        Manager<PetManager>.Instance.ShowPet(itemData.PetInfo,
                            new Vector2(260f, 0f),
                            info, PetAction, () =>
                                {
                                    itemPerfab.m_Obj_Select.SetActive(false);
                                });
                    }
                    else
                    {
                        if (selectOther != null)
                        {
                            selectOther.m_Obj_Select.SetActive(false);
                        }
                        selectOther = itemPerfab;
                        selectOther.m_Obj_Select.SetActive(true);
                        Manager<PetManager>.Instance.ShowPet(itemData.PetInfo,
                            new Vector2(260f, 0f),
                            PET_INFO_CLICK_TYPE.NONE, null, () =>
                            {
                                itemPerfab.m_Obj_Select.SetActive(false);
                            });
                    }
                };
                break;
            case 3:
            case 4:
                // Currency entries display their amount, stored in Index. Clicking the own entry
                // stages its removal straight into the confirm dialog: tradeList gets the currency
                // type and the slot position plus one, e.g. slot 0 gives 1.
                int type = 3;
                if (itemData.Type == 4)
                {
                    type = 4;
                }
                ShowGoldOrCrystal(itemPerfab, type, itemData.Index);
                click.onClick = delegate (GameObject go)
                {
                    if (selfFlag)
                    {
                        if (selectSelf != null)
                        {
                            selectSelf.m_Obj_Select.SetActive(false);
                        }
                        selectShelfIndex = index;
                        tipSelfFlag = true;
                        ShowGoldOrCrystal(m_Com_TradeSure, type, itemData.Index, 1);
                        m_Obj_tradeTip.SetActive(true);
                        tradeList.Type = type;
                        tradeList.Index.Clear();
                        tradeList.Index.Add(selectShelfIndex + 1);
                    }
                    else
                    {
                        if (selectOther != null)
                        {
                            selectOther.m_Obj_Select.SetActive(false);
                        }
                        selectOther = itemPerfab;
                        selectOther.m_Obj_Select.SetActive(true);
                    }
                };
                break;
        }
    }
    /// <summary>
    /// 显示金兵或钻石
    /// </summary>
    /// <param name="btn">按钮</param>
    /// <param name="type">3金币，4钻石</param>
    /// <param name="num">数量</param>
    void ShowGoldOrCrystal(Com_PetAndItem btn, int type, int num, int source = 0)
    {
        // With source 0 the given widget, a shelf slot, is drawn. Any other source ignores btn,
        // hides all confirm slots and draws confirm slot 0. In both cases the confirm content is
        // centred and scrolled to its start; type 4 means crystal, anything else coins.
        Com_PetAndItem itemPerfab = btn;
        if (source != 0)
        {
            foreach (var item in m_TradeShureItemPool.Values)
            {
                item.collector.gameObject.SetActive(false);
            }
            itemPerfab = GetTradeSureBtn(0);
        }
        trans_Sure.SetPivot(new Vector2(0.5f, 0.5f));
        trans_Sure.anchorMin = new Vector2(0.5f, 0.5f);
        trans_Sure.anchorMax = new Vector2(0.5f, 0.5f);
        m_URollv_TrdesSure.normalizedPosition = Vector2.zero;
        var pc = PROTO_CURRENCY.PROTO_CURRENCY_COINS;
        if (type == 4)
        {
            pc = PROTO_CURRENCY.PROTO_CURRENCY_CRYSTAL;
        }
        itemPerfab.SetEmpty();
        itemPerfab.SetData(pc, num);
        itemPerfab.collector.gameObject.SetActive(true);
    }
    /// <summary>
    /// 刷新交易栏
    /// </summary>
    /// <param name="type">0全刷，1刷新单个</param>
    void refreshConnect(int type, bool selfFlag)
    {
        // The self page shows the operated uid's list: in multi-open mode with the other uid
        // operated, selfFlag true picks otherListInfo. The counter reads count/limit, e.g. "3/20".
        List<Proto_TradeInfo> list;
        if (!isMulitTrade)
        {
            list = selfFlag ? selfListInfo : otherListInfo;
        }
        else
        {
            if (nowPlayer != PlayerDataHolder.MainPlayerUid)
            {
                list = selfFlag ? otherListInfo : selfListInfo;
            }
            else
            {
                list = selfFlag ? selfListInfo : otherListInfo;
            }
        }
        m_Txt_TradeNum.text = string.Format("{0}/{1}", list.Count, TradeBagNum);
        switch (type)
        {
            case 0:
                // Type 0 redraws every slot; slots past the list end lose their click handler and
                // are emptied. Entries beyond TradeBagNum are never drawn.
                for (int i = 0; i < TradeBagNum; i++)
                {
                    int index = i;
                    if (i < list.Count)
                    {
                        SetShelfItemData(list[index], index, selfFlag);
                    }
                    else
                    {
                        m_TradeBagPool[index].collector.GetComponent<PointerClickListener>().onClick = null;
                        m_TradeBagPool[index].SetEmpty();
                    }
                }
                break;
            case 1:
                // Type 1 redraws only the newest entry, so the caller must have appended to the
                // list first; an empty list would index −1.
                int ii = list.Count - 1;
                SetShelfItemData(list[ii], ii, selfFlag);
                break;
        }
    }
    //刷新所有操作界面
    void RefreshOperatorUI(string uid)
    {
        // Rebuilds the operator controls for uid (page titles, pet buttons, backpack), then clears
        // both selections. In multi-open mode the names swap when the other uid is operated, so
        // the 我方 title names the operated character.
        List<Proto_TradeInfo> list;
        if (!isMulitTrade)
        {
            m_Tog_SelfPage.SetTitle("我方:" + PlayerDataHolder.playerData.name);
            m_Tog_OtherPage.SetTitle("对方:" + otherName);
            list = selfListInfo;
        }
        else
        {
            string showOtherName = nowPlayer == PlayerDataHolder.MainPlayerUid ? otherName : PlayerDataHolder.playerData.name;
            string showSelfName = nowPlayer == PlayerDataHolder.MainPlayerUid ? PlayerDataHolder.playerData.name : otherName;
            m_Tog_SelfPage.SetTitle("我方:" + showSelfName);
            m_Tog_OtherPage.SetTitle("对方:" + showOtherName);
            list = nowPlayer == PlayerDataHolder.MainPlayerUid ? selfListInfo : otherListInfo;
        }
        var petDatas = PlayerDataHolder.GetPetDatasFromUid(uid);
        // All five pet buttons are hidden and untoggled first, so petDatas needs at least five
        // entries. A button returns only for a used pet slot whose pet is not already on the
        // shelf, matched by pet Index.
        for (int i = 0; i < petlistButton.Length; i++)
        {
            int index = i;
            petlistButton[index].collector.gameObject.SetActive(false);
            if (petlistButton[index].Toggle.isOn)
            {
                petlistButton[index].Toggle.isOn = false;
            }
            var petData = petDatas[index];
            bool flag;
            if (list.Count == 0)
            {
                flag = false;
            }
            else
            {
                flag = list.Find(p => p.Type == 2 && p.PetInfo.Index == petData.data.Index) != null;
            }
            if (!flag && petData.useFlag == 1)
            {
                petlistButton[index].collector.gameObject.SetActive(true);
                petlistButton[index].SetData(petData, (obj) =>
                {
                    // After the own side locks a pet button click does nothing; before that the
                    // pet popup offers put-in through PetAction. petData is captured per button.
                    if (selfLookFlag)
                    {
                        return;
                    }
                    Manager<PetManager>.Instance.ShowPet(petData,
                       Vector2.zero, PET_INFO_CLICK_TYPE.PUTIN, PetAction);
                });
                // LockStatus 1 shows the shut overlay on the pet head; any other value hides it.
                if (petData.data.LockStatus == 1)
                {
                    petlistButton[index].m_Com_PetHead.m_Img_shut.gameObject.SetActive(true);
                }
                else
                {
                    petlistButton[index].m_Com_PetHead.m_Img_shut.gameObject.SetActive(false);
                }
            }
        }
        RefreshBackPack(uid, list);
        CleanBackSelect();
        CleanShelfSelect();
    }
    //刷新所有背包栏
    void RefreshBackPack(string uid, List<Proto_TradeInfo> list)
    {
        // Grid slot i shows items[i + 8], and slots whose item index reaches itemGridNum are
        // locked. Example: itemGridNum 28 unlocks slots 0–19 (items 8–27) and locks 20–59. items
        // must hold at least 68 entries for the 60 slots.
        List<ItemData> items = PlayerDataHolder.GetItemDatasFromUid(uid);
        var playerInfo = PlayerDataHolder.GetPlayerFromUid(uid);
        for (int i = 0; i < backpackItemBtnList.Count; i++)
        {
            var item = backpackItemBtnList[i];
            var data = items[i + 8];
            if (i + 8 < playerInfo.itemGridNum)
            {
                item.LockFlag = false;
                item.SetData(data, true, false, true);
            }
            else
            {
                item.LockFlag = true;
            }
            // For a used item the slot is marked when its Index is on the shelf. UseFlag is true
            // only when neither pass flag is set and Locked is 0; && binds tighter than ?:, so the
            // whole conjunction picks true or false.
            if (data != null && data.useFlag == 1)
            {
                var flag = data.data.Flg;
                item.SetSelected(list.Count != 0 ? list.Find(p => p.Type == 1 && p.Index == data.data.Index) != null : false);
                item.UseFlag = !flag.HasFlag(PROTO_ITEM_FLAG.PROTO_ITEM_FLAG_LOGOUT_PASS) &&
                     !flag.HasFlag(PROTO_ITEM_FLAG.PROTO_ITEM_FLAG_DICE_PASS)
                    && data.data.Locked == 0 ? true : false;
            }
        }
    }
    //清除背包选择项
    void CleanBackSelect()
    {
        // Unmarks every backpack slot and empties the multi-selection; the bottom button switches
        // back from multi put-in to lock.
        for (int i = 0; i < backpackItemBtnList.Count; i++)
        {
            if (backpackItemBtnList[i].m_Obj_Select.activeSelf)
            {
                backpackItemBtnList[i].m_Obj_Select.SetActive(false);
            }
        }
        m_MulitSelectBackList.Clear();
        m_Btn_Lock.gameObject.SetActive(true);
        m_Btn_MulitPutIn.gameObject.SetActive(false);
    }
    //清除交易栏选择项
    void CleanShelfSelect()
    {
        // Same for the shelf: slots unmarked, multi-selection emptied, multi take-out switched
        // back to lock.
        foreach (var item in m_TradeBagPool.Values)
        {
            if (item.m_Obj_Select.activeSelf)
            {
                item.m_Obj_Select.SetActive(false);
            }
        }
        m_MulitSelectShelfList.Clear();
        m_Btn_Lock.gameObject.SetActive(true);
        m_Btn_MulitTakeOut.gameObject.SetActive(false);
    }
    //多选背包
    void MulitSelectBack(int index, int type)
    {
        // Backpack and shelf selections exclude each other: starting one clears the other. Type 1
        // adds and any other type removes.
        if (m_MulitSelectShelfList.Count > 0)
        {
            CleanShelfSelect();
        }
        if (type == 1)
        {
            List<Proto_TradeInfo> list;
            if (!isMulitTrade)
            {
                list = selfListInfo;
            }
            else
            {
                list = nowPlayer == PlayerDataHolder.MainPlayerUid ? selfListInfo : otherListInfo;
            }
            for (int i = 0; i < list.Count; i++)
            {
                // Items already on the shelf (Index equal to slot + 8) or showing the use marker
                // cannot be selected, and duplicates are ignored. The first selection replaces the
                // lock button with multi put-in, and removing the last one restores it.
                if (list[i].Type == 1 && list[i].Index == index + 8)
                {
                    return;
                }
            }
            if (backpackItemBtnList[index].m_Obj_Use.activeSelf)
            {
                return;
            }
            if (!m_MulitSelectBackList.Contains(index))
            {
                m_MulitSelectBackList.Add(index);
                backpackItemBtnList[index].m_Obj_Select.SetActive(true);
                if (m_Btn_Lock.gameObject.activeSelf)
                {
                    m_Btn_Lock.gameObject.SetActive(false);
                    m_Btn_MulitPutIn.gameObject.SetActive(true);
                }
            }
        }
        else
        {
            if (m_MulitSelectBackList.Contains(index))
            {
                m_MulitSelectBackList.Remove(index);
                backpackItemBtnList[index].m_Obj_Select.SetActive(false);
                if (m_MulitSelectBackList.Count < 1)
                {
                    m_Btn_Lock.gameObject.SetActive(true);
                    m_Btn_MulitPutIn.gameObject.SetActive(false);
                }
            }
        }
    }
    //多选交易栏
    void MulitSelectShelf(int index, int type)
    {
        // Mirror of MulitSelectBack for shelf positions: it clears any backpack selection, tracks
        // shelf indexes and swaps the lock button for multi take-out while anything is selected.
        if (m_MulitSelectBackList.Count > 0)
        {
            CleanBackSelect();
        }
        if (type == 1)
        {
            if (!m_MulitSelectShelfList.Contains(index))
            {
                m_MulitSelectShelfList.Add(index);
                m_TradeBagPool[index].m_Obj_Select.SetActive(true);
                if (m_Btn_Lock.gameObject.activeSelf)
                {
                    m_Btn_Lock.gameObject.SetActive(false);
                    m_Btn_MulitTakeOut.gameObject.SetActive(true);
                }
            }
        }
        else
        {
            if (m_MulitSelectShelfList.Contains(index))
            {
                m_MulitSelectShelfList.Remove(index);
                m_TradeBagPool[index].m_Obj_Select.SetActive(false);
                if (m_MulitSelectShelfList.Count < 1)
                {
                    m_Btn_Lock.gameObject.SetActive(true);
                    m_Btn_MulitTakeOut.gameObject.SetActive(false);
                }
            }
        }
    }
    //获取确认交易栏
    Com_PetAndItem GetTradeSureBtn(int index)
    {
        // Confirm-dialog slots are created lazily per position and then reused; a new one is
        // cloned from the template under the dialog's content. The freshly allocated
        // Com_PetAndItem is discarded when a pooled one exists.
        Com_PetAndItem ca = new Com_PetAndItem();
        if (m_TradeShureItemPool.ContainsKey(index))
        {
            ca = m_TradeShureItemPool[index];
        }
        else
        {
            var o = GameObject.Instantiate(
                m_Com_TradeSure.collector.gameObject, m_URollv_TrdesSure.content);
            ca.InitGeneralObjects(o);
            m_TradeShureItemPool.Add(index, ca);
        }
        return ca;
    }
    //显示确认交易栏
    /// <summary>
    /// 展开确认交易栏
    /// </summary>
    /// <param name="from">0交易栏，1背包栏</param>
    /// <param name="single">单个还是多个展开，true单个，false多个</param>
    /// <param name="index">当单取某个物品时为单个展开时的下标</param>
    /// <param name="pet">单个展开时宠物</param>
    void ShowTradeShure(int from, bool single, int index = -1, Proto_PetInfo pet = null)
    {
        // All pooled confirm slots are hidden first, so leftovers from a longer earlier list do
        // not show. A single entry is centred; several are laid out from the left edge with
        // stretched height, and the view scrolls back to its start.
        foreach (var item in m_TradeShureItemPool.Values)
        {
            item.collector.gameObject.SetActive(false);
        }
        if (single)
        {
            trans_Sure.SetPivot(new Vector2(0.5f, 0.5f));
            trans_Sure.anchorMin = new Vector2(0.5f, 0.5f);
            trans_Sure.anchorMax = new Vector2(0.5f, 0.5f);
        }
        else
        {
            trans_Sure.SetPivot(new Vector2(0, 0.5f));
            trans_Sure.anchorMin = Vector2.zero;
            trans_Sure.anchorMax = new Vector2(0f, 1f);
        }
        m_URollv_TrdesSure.normalizedPosition = Vector2.zero;
        // from 0 draws an item or pet being added; any other value draws shelf entries being
        // removed.
        if (from == 0)
        {
            //背包上架
            if (single)
            {
                //单个
                var trade = GetTradeSureBtn(0);
                // A single add shows the item at that item-list index, or the pet when index is
                // −1; with neither given, slot 0 stays hidden.
                if (index != -1)
                {
                    var data = PlayerDataHolder.GetItemDatasFromUid(nowPlayer)[index];
                    trade.SetData(data.data);
                    trade.collector.gameObject.SetActive(true);
                }
                else if (pet != null)
                {
                    trade.SetData(pet);
                    trade.collector.gameObject.SetActive(true);
                }
            }
            else
            {
                //多个
                var list = PlayerDataHolder.GetItemDatasFromUid(nowPlayer);
                // Multiple adds read each tradeList.Index value as a position in the item list, so
                // those values must equal the items' positions.
                for (int i = 0; i < tradeList.Index.Count; i++)
                {
                    var item = list[tradeList.Index[i]];
                    var trade = GetTradeSureBtn(i);
                    trade.SetData(item.data);
                    trade.collector.gameObject.SetActive(true);
                }
            }
        }
        else
        {
            List<Proto_TradeInfo> list;
            if (!isMulitTrade)
            {
                list = selfListInfo;
            }
            else
            {
                list = nowPlayer == PlayerDataHolder.MainPlayerUid ? selfListInfo : otherListInfo;
            }
            //交易栏下架
            if (single && index != -1)
            {
                //单个
                var data = list[index];
                var trade = GetTradeSureBtn(0);
                if (data.Type == 1)
                {
                    trade.SetData(data.ItemInfo);
                }
                else
                {
                    trade.SetData(data.PetInfo);
                }
                trade.collector.gameObject.SetActive(true);
            }
            else
            {
                //多个
                for (int i = 0; i < m_MulitSelectShelfList.Count; i++)
                {
                    var data = list[m_MulitSelectShelfList[i]];
                    var trade = GetTradeSureBtn(i);
                    if (data.Type == 1)
                    {
                        trade.SetData(data.ItemInfo);
                    }
                    else
                    {
                        trade.SetData(data.PetInfo);
                    }
                    trade.collector.gameObject.SetActive(true);
                }

            }
        }
        m_Obj_tradeTip.SetActive(true);
    }
    //切换交易操作界面
    void OnClickPage(int index)
    {
        // Exactly one of the four operator panels is shown. The shelf selection is always cleared,
        // and the backpack selection survives only on the backpack page. Opening a currency page
        // binds its balance display to nowPlayer and resets the pad to "0".
        m_Obj_Back.SetActive(index == 0);
        m_Obj_Pet.SetActive(index == 1);
        m_Obj_Gold.SetActive(index == 2);
        m_Obj_Crystal.SetActive(index == 3);
        CleanShelfSelect();
        if (index != 0)
        {
            CleanBackSelect();
        }
        if (index == 2)
        {
            m_Com_MoneyGold.SetData(nowPlayer, PROTO_CURRENCY.PROTO_CURRENCY_COINS, 0, false, "#8E460F", "#FF7E56");
            m_Com_MoneyGold.m_Txt_Money.text = "0";
        }
        if (index == 3)
        {
            m_Com_MoneyCrystal.SetData(nowPlayer, PROTO_CURRENCY.PROTO_CURRENCY_CRYSTAL, 0, false, "#8E460F", "#FF7E56");
            m_Com_MoneyCrystal.m_Txt_Money.text = "0";
        }
    }
    //锁定
    void OnClickLock()
    {
        // Requests a lock for the main player's side; the buttons change only when the lock
        // message returns to RefreshUi.
        Proto_CS_Trade protocalData = new Proto_CS_Trade();
        protocalData.Type = "锁定交易";
        protocalData.KUid = PlayerDataHolder.MainPlayerUid;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_TRADE_FUNC, protocalData);
    }
    //最终确认
    void OnClickTradeSure()
    {
        // Requests final confirmation for the main player; RefreshUi hides the button when the
        // echo arrives.
        Proto_CS_Trade protocalData = new Proto_CS_Trade();
        protocalData.Type = "确认交易";
        protocalData.KUid = PlayerDataHolder.MainPlayerUid;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_TRADE_FUNC, protocalData);
    }
    //批量上架
    void OnClickMulitPutIn()
    {
        // Collects the Index of each selected backpack item (slot + 8) into tradeList as an item
        // add and opens the dialog in its multi-entry layout.
        tradeList.Index.Clear();
        var item = PlayerDataHolder.GetItemDatasFromUid(nowPlayer);
        for (int i = 0; i < m_MulitSelectBackList.Count; i++)
        {
            var data = item[m_MulitSelectBackList[i] + 8];
            tradeList.Index.Add(data.data.Index);
        }
        tradeList.Type = 1;
        tipSelfFlag = false;
        m_Txt_SureTips.text = msgPutOn;
        ShowTradeShure(0, false);
    }
    //批量下架
    void OnClickMulitTakeOut()
    {
        // Collects the Id of each selected shelf entry from the operated uid's list and opens the
        // removal dialog.
        tradeList.Index.Clear();
        List<Proto_TradeInfo> list;
        if (!isMulitTrade)
        {
            list = selfListInfo;
        }
        else
        {
            list = nowPlayer == PlayerDataHolder.MainPlayerUid ? selfListInfo : otherListInfo;
        }
        for (int i = 0; i < m_MulitSelectShelfList.Count; i++)
        {
            int j = m_MulitSelectShelfList[i];
            tradeList.Index.Add(list[j].Id);
        }
        tradeList.Type = 1;
        tipSelfFlag = true;
        m_Txt_SureTips.text = msgTakeOut;
        ShowTradeShure(1, false);
    }
    //确认添加或删除
    void OnClickPutOnSure()
    {
        // tipSelfFlag picks the request: false adds, true removes. Both pass the shared tradeList
        // object itself as List with KUid set to the operated uid, and the dialog is hidden
        // afterwards.
        if (!tipSelfFlag)
        {
            //上架
            Proto_CS_Trade protocalData = new Proto_CS_Trade();
            protocalData.Type = "增加商品";
            protocalData.List = new Proto_TradeList();
            protocalData.List = tradeList;
            // After an item add, a single item's backpack slot at Index − 8 is deselected, while
            // several clear the whole backpack selection; gold and crystal adds reset their pad to
            // "0".
            if (tradeList.Type == 1)
            {
                //物品上架
                if (tradeList.Index.Count == 1)
                {
                    MulitSelectBack(tradeList.Index[0] - 8, 0);
                }
                else
                {
                    CleanBackSelect();
                }
            }
            else if (tradeList.Type == 2)
            {
                //宠物上架
                var index = tradeList.Index[0];
            }
            else if (tradeList.Type == 3)
            {
                m_Com_MoneyGold.m_Txt_Money.text = "0";
            }
            else if (tradeList.Type == 4)
            {
                m_Com_MoneyCrystal.m_Txt_Money.text = "0";
            }
            protocalData.KUid = nowPlayer;
            Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_TRADE_FUNC, protocalData);
        }
        else
        {
            //下架
            Proto_CS_Trade protocalData = new Proto_CS_Trade();
            protocalData.Type = "删除商品";
            protocalData.List = new Proto_TradeList();
            protocalData.List = tradeList;
            protocalData.KUid = nowPlayer;
            Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_TRADE_FUNC, protocalData);
            if (tradeList.Index.Count == 1)
            {
                MulitSelectBack(selectShelfIndex, 0);
            }
            else
            {
                CleanShelfSelect();
            }
        }
        m_Obj_tradeTip.SetActive(false);
    }
    //上架金币
    void PutOnGold()
    {
        // Amounts below 1 are refused with a tip. Otherwise the amount is shown in confirm slot 0
        // and staged as Type 3 with the amount as the only Index entry, e.g. "250" gives [250].
        if (int.Parse(m_Com_MoneyGold.m_Txt_Money.text) < 1)
        {
            Manager<NotifyManager>.Instance.Tip("请输入要交易的魔币数量", false);
            return;
        }
        tipSelfFlag = false;
        ShowGoldOrCrystal(m_Com_TradeSure, 3, int.Parse(m_Com_MoneyGold.m_Txt_Money.text), 1);
        m_Obj_tradeTip.SetActive(true);
        tradeList.Type = 3;
        tradeList.Index.Clear();
        tradeList.Index.Add(int.Parse(m_Com_MoneyGold.m_Txt_Money.text));
    }
    //上架钻石
    void PutOnCrystal()
    {
        // Crystal version of PutOnGold, staged as Type 4.
        if (int.Parse(m_Com_MoneyCrystal.m_Txt_Money.text) < 1)
        {
            Manager<NotifyManager>.Instance.Tip("请输入要交易的钻石数量", false);
            return;
        }
        tipSelfFlag = false;
        ShowGoldOrCrystal(m_Com_TradeSure, 4, int.Parse(m_Com_MoneyCrystal.m_Txt_Money.text), 1);
        m_Obj_tradeTip.SetActive(true);
        tradeList.Type = 4;
        tradeList.Index.Clear();
        tradeList.Index.Add(int.Parse(m_Com_MoneyCrystal.m_Txt_Money.text));
    }
}
