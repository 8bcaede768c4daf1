/*
 * Displays another character's stall and lets the selected character buy from it. Open stores a
 * street snapshot and sets isOpen before showing the panel. OnShow wires the buttons and the
 * StallManager event handler, then RefreshUI fills a recycled grid with one cell per commodity.
 * Toggling a cell sets the shared selectedIndex, price and priceType and shows item or pet
 * details. BuyCommodity checks funds and level, then opens a confirmation dialog whose callback
 * sends the purchase through StallManager. A CHECK_OTHER_STALL event re-renders the panel with a
 * new snapshot.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Hotfix.Core;
using TMPro;

public class StallCheckPanel : UIPanel, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/stallpanel/stallcheckpanel.prefab";
    public string GetResPath()
    {
        return RESPATH;
    }
    public void InitGeneralObjects(GameObject collectorObj)
    {
        var collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
        {
            InitGeneralObjects(collector);
        }
    }
    /// <summary>
    /// Each field is read from ReferenceMap by fixed position, so the prefab's reference order must
    /// match these indices. A reordered entry makes the `as` cast yield null.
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
        m_GRoll_itemList = objs[10] as LoopGridScroll;
        m_Com_StoreItem = new Com_StoreItem();
        m_Com_StoreItem.InitGeneralObjects(objs[11] as ExportUI);
        m_Txt_Name = objs[12] as TextMeshProUGUI;
        m_Btn_GMCloseStall = objs[13] as CustomButton;
        m_Obj_rightEmpty = objs[14] as GameObject;
        m_Btn_BossName = objs[15] as UnityEngine.UI.Button;
        m_Txt_storeName = objs[16] as TextMeshProUGUI;
        m_Obj_right = objs[17] as GameObject;
        m_Com_PetInfoInStore = new Com_PetInfoInStore();
        m_Com_PetInfoInStore.InitGeneralObjects(objs[18] as ExportUI);
        m_Com_ItemInfoInStore = new Com_ItemInfoInStore();
        m_Com_ItemInfoInStore.InitGeneralObjects(objs[19] as ExportUI);
        m_Btn_Buy = objs[20] as CustomButton;
        m_Com_Money = new Com_Money();
        m_Com_Money.InitGeneralObjects(objs[21] as ExportUI);
        m_Currency = new Com_Currency();
        m_Currency.InitGeneralObjects(objs[22] as ExportUI);
    }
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
    public LoopGridScroll m_GRoll_itemList;
    public Com_StoreItem m_Com_StoreItem;
    public TextMeshProUGUI m_Txt_Name;
    public CustomButton m_Btn_GMCloseStall;
    public GameObject m_Obj_rightEmpty;
    public UnityEngine.UI.Button m_Btn_BossName;
    public TextMeshProUGUI m_Txt_storeName;
    public GameObject m_Obj_right;
    public Com_PetInfoInStore m_Com_PetInfoInStore;
    public Com_ItemInfoInStore m_Com_ItemInfoInStore;
    public CustomButton m_Btn_Buy;
    public Com_Money m_Com_Money;
    public Com_Currency m_Currency;
    /// <summary>
    /// Wrappers are keyed by the cell GameObject's instance id, so a cell the grid reuses for
    /// another index keeps its Com_StoreItem instead of getting a new one.
    /// </summary>
    Dictionary<int, Com_StoreItem> storeItemDict;
    List<Proto_CommodityInfo> itemDataList;//界面数据
    /// <summary>
    /// price is per unit, priceType 0 means coins and any other value crystal, and itemNum is the
    /// chosen quantity. All three are set by the cell toggle and RefreshCurr and read when buying.
    /// </summary>
    int price;
    int priceType;
    string masterId;//摊位角色uid
    int itemNum;   
    private MEventHandle m_EventHandle;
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
        m_GRoll_itemList = null;
        m_Com_StoreItem.ClearGeneralObjects();
        m_Com_StoreItem = null;
        m_Txt_Name = null;
        m_Btn_GMCloseStall = null;
        m_Obj_rightEmpty = null;
        m_Btn_BossName = null;
        m_Txt_storeName = null;
        m_Obj_right = null;
        m_Com_PetInfoInStore.ClearGeneralObjects();
        m_Com_PetInfoInStore = null;
        m_Com_ItemInfoInStore.ClearGeneralObjects();
        m_Com_ItemInfoInStore = null;
        m_Btn_Buy = null;
        m_Com_Money.ClearGeneralObjects();
        m_Com_Money = null;
        m_Currency.ClearGeneralObjects();
        m_Currency = null;
    }
    string m_Uid;
    Proto_SC_Street m_Info;
    /// <summary>
    /// -1 means no commodity is selected; both buy steps refuse to proceed in that state.
    /// </summary>
    int selectedIndex = -1;
    /// <summary>
    /// True from Open until the end of OnShow. While it is true, OnUidChange skips refreshing the
    /// grid, because RefreshUI loads it during OnShow anyway.
    /// </summary>
    bool isOpen;
    public StallCheckPanel()
        : base(EUILayer.Middle, EUIRepelType.None, EUIRepelType.None,0)
    {
        customRepelGroupId = (int)EUIRepelGroup.ALL;
    }
    public void Open(Proto_SC_Street info)
    {
        m_Info = info;
        this.isOpen = true;
        this.Open();
    }
    protected override void OnShow()
    {
        m_Txt_Title.text = "摊位查看";
        // The cache and data list are rebuilt on every show, and OnDestroy sets both to null.
        storeItemDict = new Dictionary<int, Com_StoreItem>();
        itemDataList = new List<Proto_CommodityInfo>();
        m_Btn_Close.onClick.AddListener(() =>
        {
            OnClickClose();
        });
        m_GRoll_itemList.OnCellValid = OnCellCallback;

        m_Btn_Buy.onClick.AddListener(() =>
        {
            BuyCommodity();
        });
        m_Btn_GMCloseStall.onClick.AddListener(OnClickGMCloseStallCallback);
        m_Btn_BossName.onClick.AddListener(OnClickBossName);
        m_EventHandle = Manager<StallManager>.Instance.OnEvent.Add(OnEvent);
        m_Com_Mulit.Init(OnUidChange, "",true);
        //刷新摊位。。
        RefreshUI(m_Info);
        isOpen = false;
    }
    protected override void OnDestroy()
    {
        // Releases the UI references of every cell wrapper created by OnCellCallback.
        foreach (var item in storeItemDict)
        {
            item.Value.ClearGeneralObjects();
        }

        storeItemDict = null;
        itemDataList = null;
        m_GRoll_itemList.OnCellValid = null;

        Manager<StallManager>.Instance.OnEvent.Remove(m_EventHandle);
        m_EventHandle = null;
        m_Uid = null;
        isOpen = false;
    }
    private void OnUidChange(string uid)
    {
        PlayerData player = PlayerDataHolder.GetPlayerFromUid(uid);
        // The character may be used only if mapId is 0 and floor is 1000. Otherwise a tip is shown
        // and Com_Mulit reverts to its previous choice. This check runs before the same-uid check,
        // so a repeated uid is still validated.
        if (player.mapId != 0 || player.floor != 1000)
        {
            Manager<NotifyManager>.Instance.Tip("该角色不在法兰城，不能查看摊位",false);
            m_Com_Mulit.ReturnLastSelect();
            
            return;
        }

        if (m_Uid == uid)
        {
            return;
        }
        // The GM close-stall button is shown only when the chosen character's gmMode is 0.
        m_Btn_GMCloseStall.gameObject.SetActive(player.gmMode == 0);
        m_Uid = uid;
        m_Currency.SetUid(uid);//设置货币Uid
        if (isOpen == false)
        {
            m_GRoll_itemList.Refresh();
        }
    }
    /// <summary>
    /// Grid callback invoked for each visible cell index. It binds the cell to itemDataList[index]
    /// and replaces its toggle listener so the listener captures the current index.
    /// </summary>
    private void OnCellCallback(int index, GameObject _obj)
    {
        int id = _obj.GetInstanceID();
        if (storeItemDict.ContainsKey(id) == false)
        {
            Com_StoreItem item = new Com_StoreItem();
            item.InitGeneralObjects(_obj);
            ToggleGroup toggleGroup = m_GRoll_itemList.GetComponent<ToggleGroup>();
            item.toggle.group = toggleGroup;

            storeItemDict.Add(id, item);
        }

        // Clearing isOn before rebinding stops a recycled cell from showing a selection made for
        // another index. If the cell was on, the old listener still runs and resets selectedIndex
        // and the right pane.
        storeItemDict[id].toggle.isOn = false;
        storeItemDict[id].SetData(itemDataList[index],true);

        // Removing old listeners avoids stacking one listener per reuse. A stacked listener would
        // fire with a stale index.
        storeItemDict[id].toggle.onValueChanged.RemoveAllListeners();
        storeItemDict[id].toggle.onValueChanged.AddListener((ison) =>
        {
            if (ison == true)
            {
                selectedIndex = index;
                if (m_Obj_rightEmpty.activeSelf)
                {
                    m_Obj_rightEmpty.SetActive(false);
                    m_Obj_right.SetActive(true);
                }

                Proto_CommodityInfo commodity = itemDataList[index];
                price = commodity.Pric;
                priceType = commodity.PricType;
                // Selecting a commodity resets the quantity to 1. The item info component receives
                // RefreshCurr as a callback to report a new count.
                RefreshCurr(1);
                // Type 1 shows item details; any other type is treated as a pet.
                if (commodity.Type == 1)
                {
                    m_Com_PetInfoInStore.collector.gameObject.SetActive(false);
                    m_Com_ItemInfoInStore.collector.gameObject.SetActive(true);
                    m_Com_ItemInfoInStore.SetData(commodity.Item, RefreshCurr, 0,true, 1);
                }
                else
                {
                    m_Com_PetInfoInStore.collector.gameObject.SetActive(true);
                    m_Com_ItemInfoInStore.collector.gameObject.SetActive(false);
                    m_Com_PetInfoInStore.SetData(commodity.Pet);
                }
            }
            else
            {
                selectedIndex = -1;
                m_Obj_rightEmpty.SetActive(true);
                m_Obj_right.SetActive(false);
            }
            // The name color follows the toggle state in both branches.
            storeItemDict[id].SetNameColor(ison);
        });

    }


    ///刷新数据
    private void RefreshUI(Proto_SC_Street info)
    {
        m_Txt_Title.text = "摊位查看";

        m_Txt_Name.text = info.Name;
        m_Txt_storeName.text = info.Owner;
        // The protobuf list is copied, and the grid is told only the count. Cells then pull their
        // data through OnCellCallback.
        itemDataList = info.Info.List.ToList();//Roll 轮播数据
        masterId = info.Info.Id; //摊位角色uid
        m_GRoll_itemList.Load(itemDataList.Count);

        m_Obj_rightEmpty.SetActive(true);
        m_Obj_right.SetActive(false);

        // The viewed mark is skipped for the player's own stall. For another player's stall it is
        // applied only when the LOOKEDSTREET flag is set and the stall owner's entity is found.
        if (info.Info.Id != PlayerDataHolder.MainPlayerUid)
        {
            if ((PlayerDataHolder.playerData.etcFlag).HasFlag(PROTO_CHAR_FS.PROTO_CHAR_FS_LOOKEDSTREET)) //查看摊位标志位
            {
                EntityBase entity = EntityContainer.StallVisit(info.Info.Id);
                if (entity != null)
                {
                    (entity.worldUI as CharacterUI).SetHasViewed();
                }
            }
        }
    }


    /// <summary>
    /// Computes the total shown in Com_Money. For example, price 50 with num 3 stores itemNum 3 and
    /// shows 150 in coins when priceType is 0.
    /// </summary>
    private void RefreshCurr(int num)
    {
        PROTO_CURRENCY curr;
        if (priceType == 0)
        {
            curr = PROTO_CURRENCY.PROTO_CURRENCY_COINS;
        }
        else
        {
            curr = PROTO_CURRENCY.PROTO_CURRENCY_CRYSTAL;
        }

        itemNum = num;
        m_Com_Money.SetData(m_Uid, curr, itemNum * price, true);
    }

    public void OnClickClose()
    {
        m_Obj_rightEmpty.SetActive(true);
        m_Obj_right.SetActive(false);
        Close();
    }

    void BuyCommodity()
    {

        if (selectedIndex == -1)
        {
            Manager<NotifyManager>.Instance.Tip("请先选择要购买的商品",false);
            return;
        }

        PlayerData player = PlayerDataHolder.GetPlayerFromUid(m_Uid);
        // Funds are read from the acting character chosen in Com_Mulit, not the stall owner. For
        // example, price 20 × itemNum 4 = 80 against 70 unbound gold triggers NotCurrencyTip and
        // stops.
        int playerCurr = priceType == 0 ? player.unBindGold : player.crystal;
        PROTO_CURRENCY neededCurr = priceType == 0 ? PROTO_CURRENCY.PROTO_CURRENCY_COINS : PROTO_CURRENCY.PROTO_CURRENCY_CRYSTAL;
        int needed = itemNum * price;
        if (needed > playerCurr)
        {
            Manager<NotifyManager>.Instance.NotCurrencyTip(neededCurr, needed, m_Uid);
            return;
        }



        var commodity = itemDataList[selectedIndex];
        if (commodity.Type == 1)
        {
            PROTO_CURRENCY type = priceType == 0 ? PROTO_CURRENCY.PROTO_CURRENCY_COINS : PROTO_CURRENCY.PROTO_CURRENCY_CRYSTAL;
            Manager<NotifyManager>.Instance.ShowBuyItemPanel("购买商品",type, needed, itemNum, BuyCommoditySure, commodity.Item);
        }
        else
        {
            // A pet is blocked only when its level exceeds the buyer's by more than 5. A level 30
            // pet with a level 24 buyer (difference 6) is refused, and a level 29 pet (difference
            // 5) is allowed.
            if (commodity.Pet.Level - player.level > 5)
            {
                Manager<NotifyManager>.Instance.Tip("您的等级过低，无法照顾这只宠物。");
                return;
            }


            PROTO_CURRENCY type = priceType == 0 ? PROTO_CURRENCY.PROTO_CURRENCY_COINS : PROTO_CURRENCY.PROTO_CURRENCY_CRYSTAL;
            Manager<NotifyManager>.Instance.ShowBuyItemPanel("购买商品",type, needed, itemNum, BuyCommoditySure,null, commodity.Pet);
        }
    }
    /// <summary>
    /// Confirmation callback from the buy dialog. It rechecks the selection, because the toggle may
    /// have been cleared while the dialog was open. It then sends the buyer, stall owner, commodity
    /// id, quantity and type.
    /// </summary>
    void BuyCommoditySure()
    {
        if (selectedIndex == -1)
        {
            return;
        }
        Manager<StallManager>.Instance.BuyItem(m_Uid,masterId, itemDataList[selectedIndex].Id, itemNum, itemDataList[selectedIndex].Type);
    }

    /// <summary>
    /// Only CHECK_OTHER_STALL is handled; the snapshot is passed to RefreshUI.
    /// </summary>
    private void OnEvent(STALLTYPE type, object obj)
    {
        switch (type)
        {
            case STALLTYPE.CHECK_OTHER_STALL:
                //刷新摊位。。
                Proto_SC_Street info = obj as Proto_SC_Street;
                RefreshUI(info);
                break;
        }
    }

    private void OnClickBossName()
    {
        // Compares the stall owner with SelectPlayerUid, which is a separate value from m_Uid
        // chosen in Com_Mulit. Opening your own stall owner's info is refused.
        if (masterId == PlayerDataHolder.SelectPlayerUid)
        {
            Manager<NotifyManager>.Instance.Tip("这是您自己的摊位");
            return;
        }
        PlayerDataHolder.initQueryCharacterInfo(masterId, null, ShowPlayerInfo);
    }

    private void ShowPlayerInfo(Proto_PlayerInfo info)
    {
        PlayerInfoData data = new PlayerInfoData();
        data.info = info;
        data.ismid = true;
        UIManager.GetUIPanel<PlayerInfoPanel>().Open(data);
    }
    private void OnClickGMCloseStallCallback()
    {
        // Sends a GM-channel chat command naming the stall owner, with m_Uid as the sending
        // character.
        Manager<ChatManager>.Instance.SendChatMessage($"delstreet {masterId}", PROTO_CHANNEL_TYPE.PROTO_CHANNEL_TYPE_GM, m_Uid);
    }
}
