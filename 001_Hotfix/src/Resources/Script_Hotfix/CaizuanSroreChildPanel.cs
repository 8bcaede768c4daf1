/*
 * Shows the recharge shop entries of one store tab in a recycling grid and runs the purchase
 * confirmation for them. Open stores the shop snapshot and tab page before base.Open, so that
 * OnShow can register the close listeners, create the collections and load the grid from m_Info.
 * The grid calls OnCellValidCallback for each cell it shows. That callback wraps the cell's
 * GameObject in a Com_CaizuanItem, caches it by instance id, and hands it a click callback.
 * Clicking a cell fills the confirmation window from the recharge config, and its Buy button sends
 * the request through ShopManager.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.UI;

public class CaizuanSroreChildPanel : UIChild, IUIGeneral
{

    /// <summary>
    /// Prefab path that GetResPath returns to the loader of this panel.
    /// </summary>
    public const string RESPATH = "assets/res/prefabs/ui/panels/store/caizuansrorechildpanel.prefab";

    public ReferenceCollector collector;


    public LoopGridScroll m_GRoll_LeftView;

    public Com_CaizuanItem m_Com_CaizuanItem;


    public GameObject m_Obj_SubmitWindows;

    public Button m_Btn_Bg;

    public CustomButton m_Btn_Close;

    public Image m_Img_SubmitIcon;

    public TMPro.TextMeshProUGUI m_Txt_ZuanShiNum;

    public Image m_Img_ZuanShi;

    public TMPro.TextMeshProUGUI m_Txt_Detial;

    public Image m_Img_Detial;

    public TMPro.TextMeshProUGUI m_Txt_CaiZuanNum;

    public Image m_Img_CaiZuan;

    public CustomButton m_Btn_Buy;

    /// <summary>
    /// Latest shop snapshot. Open and RefreshCaizuanUI replace it, and the Buy handler reads its
    /// TabIndex when clicked.
    /// </summary>
    private Proto_SC_Shop m_Info;
    private string m_Uid;

    private List<Proto_ShopItemData> m_ItemDatas;
    /// <summary>
    /// Cell wrappers keyed by GameObject instance id, so recycled grid cells reuse their wrapper;
    /// the count follows pooled cells, not items.
    /// </summary>
    private Dictionary<int, Com_CaizuanItem> m_ItemDic;

    private int m_selectIndex;
    /// <summary>
    /// Indexes ShopManager.shopType to choose the currency sent with a purchase.
    /// </summary>
    private int m_selectPage;

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        ReferenceCollector tempReferenceCollector = collectorObj.GetComponent<ReferenceCollector>();
        if (tempReferenceCollector != null)
        {
            InitGeneralObjects(tempReferenceCollector);
        }
    }

    /// <summary>
    /// ReferenceMap slots are positional and must match the prefab's collector order; a shifted
    /// slot makes the `as` cast yield null instead of throwing.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var refs = collector.ReferenceMap;


        m_GRoll_LeftView = refs[0] as LoopGridScroll;

        m_Com_CaizuanItem = new Com_CaizuanItem();
        m_Com_CaizuanItem.InitGeneralObjects(refs[1] as ExportUI);


        m_Obj_SubmitWindows = refs[2] as GameObject;

        m_Btn_Bg = refs[3] as Button;

        m_Btn_Close = refs[4] as CustomButton;

        m_Img_SubmitIcon = refs[5] as Image;

        m_Txt_ZuanShiNum = refs[6] as TMPro.TextMeshProUGUI;

        m_Img_ZuanShi = refs[7] as Image;

        m_Txt_Detial = refs[8] as TMPro.TextMeshProUGUI;

        m_Img_Detial = refs[9] as Image;

        m_Txt_CaiZuanNum = refs[10] as TMPro.TextMeshProUGUI;

        m_Img_CaiZuan = refs[11] as Image;

        m_Btn_Buy = refs[12] as CustomButton;
    }

    public void ClearGeneralObjects()
    {
        collector = null;


        m_GRoll_LeftView = null;

        m_Com_CaizuanItem.ClearGeneralObjects();
        m_Com_CaizuanItem = null;


        m_Obj_SubmitWindows = null;

        m_Btn_Bg = null;

        m_Btn_Close = null;

        m_Img_SubmitIcon = null;

        m_Txt_ZuanShiNum = null;

        m_Img_ZuanShi = null;

        m_Txt_Detial = null;

        m_Img_Detial = null;

        m_Txt_CaiZuanNum = null;

        m_Img_CaiZuan = null;

        m_Btn_Buy = null;
    }

    /// <summary>
    /// Fields are assigned before base.Open because showing the panel reaches RefreshUi, which
    /// reads m_Info.
    /// </summary>
    public void Open(UIBase ui, Transform trans, Proto_SC_Shop info, int selectPage)
    {
        m_Info = info;
        m_Uid = info.KUid;

        m_selectPage = selectPage;

        base.Open(ui, trans);
    }

    /// <summary>
    /// The collections are rebuilt here, so OnShow must run before any grid callback or refresh
    /// uses them.
    /// </summary>
    protected override void OnShow()
    {
        m_Btn_Close.onClick.AddListener(OnClickSubmitCloseCallback);
        m_Btn_Bg.onClick.AddListener(OnClickSubmitCloseCallback);

        m_ItemDatas = new List<Proto_ShopItemData>();
        m_ItemDic = new Dictionary<int, Com_CaizuanItem>();

        m_GRoll_LeftView.OnCellValid = OnCellValidCallback;

        m_selectIndex = -1;

        RefreshUi();
    }

    /// <summary>
    /// Releases every cached cell wrapper's references before dropping the dictionary.
    /// </summary>
    protected override void OnDestroy()
    {
        m_ItemDatas.Clear();
        m_ItemDatas = null;

        foreach (var var in m_ItemDic)
        {
            var.Value.ClearGeneralObjects();
        }
        m_ItemDic.Clear();
        m_ItemDic = null;
    }

    /// <summary>
    /// Takes a new snapshot, for example after a purchase, and reloads the grid so cells rebind to
    /// the new item list.
    /// </summary>
    public void RefreshCaizuanUI(Proto_SC_Shop info)
    {
        m_Info = info;
        m_Uid = info.KUid;

        RefreshUi();
    }

    private void RefreshUi()
    {
        // Copies the items into a new list, so the indexes the grid passes back stay tied to this
        // snapshot.
        m_ItemDatas = new List<Proto_ShopItemData>(m_Info.Items);
        m_GRoll_LeftView.Load(m_ItemDatas.Count,0);
    }

    /// <summary>
    /// Called by the grid whenever a cell becomes visible. The first sight of a GameObject creates
    /// and caches its wrapper, and later calls only rebind data.
    /// </summary>
    private void OnCellValidCallback(int rIndex, GameObject rObj)
    {
        int instanceId = rObj.GetInstanceID();

        Com_CaizuanItem item;
        if (m_ItemDic.ContainsKey(instanceId))
        {
            item = m_ItemDic[instanceId];
        }
        else
        {
            item = new Com_CaizuanItem();
            item.InitGeneralObjects(rObj);
            m_ItemDic.Add(instanceId, item);
        }
        // Rebinding on every call is needed because a recycled cell may now show a different item
        // index.
        item.SetData(m_ItemDatas[rIndex], rIndex, OnClickItemCallback, m_Uid);
    }

    /// <summary>
    /// Looks up the config row by the item's Index; a missing row makes DataMap throw. A "common"
    /// tag gets the chargeshop icon named by config Id, and any other tag gets the month-card icon
    /// with the detail image hidden.
    /// </summary>
    private void OnClickItemCallback(int rIndex)
    {
        var config = Manager<cfg.ConfigManager>.Instance.GetTbRechargeShopConfig().DataMap[m_ItemDatas[rIndex].Index];
        // The diamond line appears only for a positive MagicShare; zero or less leaves the text
        // empty.
        if (config.MagicShare > 0)
        {
            m_Txt_ZuanShiNum.text = $"{config.MagicShare}钻石";
        }
        else
        {
            m_Txt_ZuanShiNum.text = "";
        }
        m_Txt_CaiZuanNum.text = config.Price.ToString();
        if (config.Tag == "common")
        {
            m_Txt_Detial.text = "兑换后可获得";
            m_Img_SubmitIcon.LoadSpriteFromProject($"assets/res/art/ui/atlastex/CommonIconResource/chargeshop{config.Id}.png").SetNativeSize(true);
            m_Img_Detial.gameObject.SetActive(true);
        }
        else
        {
            m_Txt_Detial.text = "兑换后可获得月卡30天";
            m_Img_SubmitIcon.LoadSpriteFromProject($"assets/res/art/ui/atlastex/CommonIconResource/monthcard.png").SetNativeSize(true);
            m_Img_Detial.gameObject.SetActive(false);
        }

        // Clears earlier handlers so Buy purchases only the last clicked item; otherwise each
        // earlier selection would also send a request.
        m_Btn_Buy.onClick.RemoveAllListeners();
        m_Btn_Buy.onClick.AddListener(() =>
        {
            // Buys quantity 1 of this item on the snapshot's tab, paying with the currency type of
            // the page given at Open.
            Manager<ShopManager>.Instance.SendBuy("购买商品", m_Info.TabIndex, m_ItemDatas[rIndex].Index, 1,m_Uid, (PROTO_CURRENCY)Manager<ShopManager>.Instance.shopType[m_selectPage].CurrencyType);
            m_Obj_SubmitWindows.SetActive(false);
        });
        m_Obj_SubmitWindows.SetActive(true);
    }

    private void OnClickSubmitCloseCallback()
    {
        m_Obj_SubmitWindows.SetActive(false);
    }

}


/// <summary>
/// Binds one grid cell. A "common" config shows price, icon and prize list; any other tag shows
/// only the month-card price. A click reports the cell's index to the panel.
/// </summary>
public class Com_CaizuanItem : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/store/com_caizuanitem.prefab";

    public ReferenceCollector collector;

    public GameObject m_Obj_Common;

    public TMPro.TextMeshProUGUI m_Txt_Num;

    public Image m_Img_Icon;

    public ScrollRect m_Rollv_PrizeScrollView;

    public Com_PetAndItem m_Com_PetAndItem;

    public GameObject m_Obj_MonthCard;

    public TMPro.TextMeshProUGUI m_Txt_MonthCardNum;

    private List<Com_PetAndItem> m_ItemList;

    private string m_Uid;

    private CustomButton m_Button;
    private Action<int> m_action;
    private int m_Index;
    private Proto_ShopItemData m_Data;
    /// <summary>
    /// Runs at the end of InitGeneralObjects because it needs the collector, whose own GameObject
    /// carries the cell's button.
    /// </summary>
    private void OnInit()
    {
        m_ItemList = new List<Com_PetAndItem>();
        m_Button = collector.GetComponent<CustomButton>();
        m_Button.onClick.AddListener(OnClickBtnCallback);
    }

    private void OnClear()
    {
        m_ItemList.Clear();
        m_ItemList = null;
    }

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        ReferenceCollector tempReferenceCollector = collectorObj.GetComponent<ReferenceCollector>();
        if (tempReferenceCollector != null)
        {
            InitGeneralObjects(tempReferenceCollector);
        }
    }

    /// <summary>
    /// Slot order must match the cell prefab's collector; slot 4 is the prize template that
    /// RefreshLsit clones.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var refs = collector.ReferenceMap;


        m_Obj_Common = refs[0] as GameObject;

        m_Txt_Num = refs[1] as TMPro.TextMeshProUGUI;

        m_Img_Icon = refs[2] as Image;

        m_Rollv_PrizeScrollView = refs[3] as ScrollRect;

        m_Com_PetAndItem = new Com_PetAndItem();
        m_Com_PetAndItem.InitGeneralObjects(refs[4] as ExportUI);


        m_Obj_MonthCard = refs[5] as GameObject;

        m_Txt_MonthCardNum = refs[6] as TMPro.TextMeshProUGUI;
        OnInit();
    }

    public void ClearGeneralObjects()
    {
        OnClear();
        collector = null;


        m_Obj_Common = null;

        m_Txt_Num = null;

        m_Img_Icon = null;

        m_Rollv_PrizeScrollView = null;

        m_Com_PetAndItem.ClearGeneralObjects();
        m_Com_PetAndItem = null;


        m_Obj_MonthCard = null;

        m_Txt_MonthCardNum = null;
    }



    /// <summary>
    /// Overwrites index and callback on each call, so a recycled cell reports the item it currently
    /// shows.
    /// </summary>
    public void SetData(Proto_ShopItemData data, int index, Action<int> action, string uid)
    {
        m_Uid = uid;
        m_Index = index;
        m_action = action;
        m_Data = data;
        var config = Manager<cfg.ConfigManager>.Instance.GetTbRechargeShopConfig().DataMap[data.Index];
        if(config.Tag == "common")
        {
            m_Obj_Common.SetActive(true);
            m_Obj_MonthCard.SetActive(false);
            m_Txt_Num.text = data.Price.ToString();
            m_Img_Icon.LoadSpriteFromProject($"assets/res/art/ui/atlastex/CommonIconResource/chargeshop{config.Id}.png").SetNativeSize(true);
            RefreshLsit(config.Prize);
        }
        else
        {
            m_Obj_Common.SetActive(false);
            m_Obj_MonthCard.SetActive(true);
            m_Txt_MonthCardNum.text = data.Price.ToString();
        }
    }

    /// <summary>
    /// Hides all pooled prize entries, then reuses the first ones and clones the template into the
    /// scroll content for the rest. With 2 pooled entries and 3 awards, 2 are reused and 1 is
    /// cloned; with 3 pooled and 1 award, 2 stay hidden.
    /// </summary>
    private void RefreshLsit(List<cfg.Award_s> awards)
    {
        foreach (var item in m_ItemList)
        {
            item.collector.gameObject.SetActive(false);
        }
        for (int i = 0; i < awards.Count; ++i)
        {
            Com_PetAndItem item;
            if (m_ItemList.Count > i)
            {
                item = m_ItemList[i];
            }
            else
            {
                item = new Com_PetAndItem();

                GameObject obj = GameObject.Instantiate(m_Com_PetAndItem.collector.gameObject, m_Rollv_PrizeScrollView.content);
                item.InitGeneralObjects(obj);
                m_ItemList.Add(item);
            }
            item.collector.gameObject.SetActive(true);
            item.SetData(awards[i]);
            // The mask shows on every prize when the item's First flag is false.
            item.m_Img_Mask.gameObject.SetActive(!m_Data.First);
        }
    }

    private void OnClickBtnCallback()
    {
        // The null-conditional call does nothing for a cell that SetData has not yet bound.
        m_action?.Invoke(m_Index);
    }
}
