/*
 * Runs a 20-slot blind box draw board for one role uid. Open stores the server snapshot, and
 * OnShow wires the buttons, builds the slot table with InitItem, and computes prices in RefreshUI.
 * Each draw click picks slot numbers, sends them through ActivityManager.SendBlindboxDraw and
 * locks input through m_isCanClick. The BlindboxDraw reply arrives in OnEvent, which replaces the
 * snapshot, rebuilds the remaining-slot list, redraws the board and unlocks input. The
 * affordability flags depend on m_FiveCost, so they must be computed after RefreshUI has set it.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using System.Collections.Generic;
using TMPro;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using DG.Tweening;
using cfg;
using cfg.Active;

/// <summary>
/// BlindboxDrawPanel
/// </summary>
public partial class BlindboxDrawPanel : UIPanel,IUIGeneral
{
    #region 字段
    public const string RESPATH = "assets/res/prefabs/ui/panels/blindboxdraw/blindboxdrawpanel.prefab";
    /// <summary>
    /// Role id the board currently shows; it is replaced by KUid on every snapshot received.
    /// </summary>
    private string m_Uid;
    /// <summary>
    /// Latest server snapshot; RefreshUI reads DrawCount, DiscountCount, ClientIndice, DrawRet and
    /// List from it.
    /// </summary>
    private Proto_SC_BlindBox m_Info;
    /// <summary>
    /// Slot number (1 to 20) mapped to its box widget, filled by InitItem.
    /// </summary>
    private Dictionary<int, Com_BlindBox> m_BlindboxDics;
    /// <summary>
    /// Slot numbers still closed, which are the pool the random one-draw and multi-draw picks take
    /// from and remove.
    /// </summary>
    private List<int> m_BlindboxIndexs;
    private TbBlindBoxBaseConfig m_Config;
    /// <summary>
    /// Input lock set false after a draw request is sent and set true again only when a snapshot is
    /// shown.
    /// </summary>
    private bool m_isCanClick;
    /// <summary>
    /// Whether coins cover one draw at the current single or discounted price; it gates both the
    /// one-draw button and direct slot clicks.
    /// </summary>
    private bool m_isEnoughCoin;
    private bool m_isEnoughFiveCoin;
    /// <summary>
    /// One-draw price and multi-draw total last computed by RefreshUI, also passed to the
    /// not-enough-currency tip.
    /// </summary>
    private int m_OneCost;
    private int m_FiveCost;
    #endregion
    public string GetResPath()
    {
        return RESPATH;
    }
    #region UI
    public ReferenceCollector collector;
    public Button m_Btn_Background;
    public CustomButton m_Btn_Close;
    public GameObject m_Obj_TabList;
    public CustomToggle m_Tog_Tab_1;
    public CustomToggle m_Tog_Tab_2;
    public CustomToggle m_Tog_Tab_3;
    public CustomToggle m_Tog_Tab_4;
    public CustomToggle m_Tog_Tab_5;
    public Com_Mulit m_Com_Mulit;
    public GameObject m_Obj_Default;
    public Com_TipBtn m_Com_TipBtn;
    public GameObject m_Obj_Group1;
    public Com_BlindBox m_Com_BlindBox1;
    public Com_BlindBox m_Com_BlindBox2;
    public Com_BlindBox m_Com_BlindBox3;
    public Com_BlindBox m_Com_BlindBox4;
    public Com_BlindBox m_Com_BlindBox5;
    public Com_BlindBox m_Com_BlindBox6;
    public Com_BlindBox m_Com_BlindBox7;
    public Com_BlindBox m_Com_BlindBox8;
    public Com_BlindBox m_Com_BlindBox9;
    public Com_BlindBox m_Com_BlindBox10;
    public GameObject m_Obj_Group2;
    public Com_BlindBox m_Com_BlindBox11;
    public Com_BlindBox m_Com_BlindBox12;
    public Com_BlindBox m_Com_BlindBox13;
    public Com_BlindBox m_Com_BlindBox14;
    public Com_BlindBox m_Com_BlindBox15;
    public Com_BlindBox m_Com_BlindBox16;
    public Com_BlindBox m_Com_BlindBox17;
    public Com_BlindBox m_Com_BlindBox18;
    public Com_BlindBox m_Com_BlindBox19;
    public Com_BlindBox m_Com_BlindBox20;
    public CustomToggle m_Tog_View1;
    public CustomToggle m_Tog_View2;
    public CustomButton m_Btn_Award;
    public CustomButton m_Btn_One;
    public Image m_Img_OneDiscount;
    public TextMeshProUGUI m_Txt_OneDiscount;
    public Com_Money m_Com_OneMoney;
    public CustomButton m_Btn_Five;
    public Image m_Img_FiveDiscount;
    public TextMeshProUGUI m_Txt_FiveDiscount;
    public Com_Money m_Com_FiveMoney;
    public CustomButton m_Btn_Warehouse;
    public Com_Currency m_Currency;
    /// <summary>
    /// Does nothing when the object carries no ReferenceCollector.
    /// </summary>
    public void InitGeneralObjects(GameObject collectorObj)
    {
        var referenceCollector = collectorObj.GetComponent<ReferenceCollector>();
        if (referenceCollector != null)
        {
            InitGeneralObjects(referenceCollector);
        }
    }
    /// <summary>
    /// Binds widgets by fixed position in ReferenceMap, so entries 0 to 45 must stay in this exact
    /// order in the prefab's collector. Composite widgets (Com_*) are created here and bound from
    /// their own ExportUI entry, and the twenty boxes occupy entries 12 to 21 and 23 to 32.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var objs = collector.ReferenceMap;
        this.m_Btn_Background = objs[0] as Button;
        this.m_Btn_Close = objs[1] as CustomButton;
        this.m_Obj_TabList = objs[2] as GameObject;
        this.m_Tog_Tab_1 = objs[3] as CustomToggle;
        this.m_Tog_Tab_2 = objs[4] as CustomToggle;
        this.m_Tog_Tab_3 = objs[5] as CustomToggle;
        this.m_Tog_Tab_4 = objs[6] as CustomToggle;
        this.m_Tog_Tab_5 = objs[7] as CustomToggle;
        this.m_Com_Mulit = new Com_Mulit();
        this.m_Com_Mulit.InitGeneralObjects(objs[8] as ExportUI);
        this.m_Obj_Default = objs[9] as GameObject;
        this.m_Com_TipBtn = new Com_TipBtn();
        this.m_Com_TipBtn.InitGeneralObjects(objs[10] as ExportUI);
        this.m_Obj_Group1 = objs[11] as GameObject;
        this.m_Com_BlindBox1 = new Com_BlindBox();
        this.m_Com_BlindBox1.InitGeneralObjects(objs[12] as ExportUI);
        this.m_Com_BlindBox2 = new Com_BlindBox();
        this.m_Com_BlindBox2.InitGeneralObjects(objs[13] as ExportUI);
        this.m_Com_BlindBox3 = new Com_BlindBox();
        this.m_Com_BlindBox3.InitGeneralObjects(objs[14] as ExportUI);
        this.m_Com_BlindBox4 = new Com_BlindBox();
        this.m_Com_BlindBox4.InitGeneralObjects(objs[15] as ExportUI);
        this.m_Com_BlindBox5 = new Com_BlindBox();
        this.m_Com_BlindBox5.InitGeneralObjects(objs[16] as ExportUI);
        this.m_Com_BlindBox6 = new Com_BlindBox();
        this.m_Com_BlindBox6.InitGeneralObjects(objs[17] as ExportUI);
        this.m_Com_BlindBox7 = new Com_BlindBox();
        this.m_Com_BlindBox7.InitGeneralObjects(objs[18] as ExportUI);
        this.m_Com_BlindBox8 = new Com_BlindBox();
        this.m_Com_BlindBox8.InitGeneralObjects(objs[19] as ExportUI);
        this.m_Com_BlindBox9 = new Com_BlindBox();
        this.m_Com_BlindBox9.InitGeneralObjects(objs[20] as ExportUI);
        this.m_Com_BlindBox10 = new Com_BlindBox();
        this.m_Com_BlindBox10.InitGeneralObjects(objs[21] as ExportUI);
        this.m_Obj_Group2 = objs[22] as GameObject;
        this.m_Com_BlindBox11 = new Com_BlindBox();
        this.m_Com_BlindBox11.InitGeneralObjects(objs[23] as ExportUI);
        this.m_Com_BlindBox12 = new Com_BlindBox();
        this.m_Com_BlindBox12.InitGeneralObjects(objs[24] as ExportUI);
        this.m_Com_BlindBox13 = new Com_BlindBox();
        this.m_Com_BlindBox13.InitGeneralObjects(objs[25] as ExportUI);
        this.m_Com_BlindBox14 = new Com_BlindBox();
        this.m_Com_BlindBox14.InitGeneralObjects(objs[26] as ExportUI);
        this.m_Com_BlindBox15 = new Com_BlindBox();
        this.m_Com_BlindBox15.InitGeneralObjects(objs[27] as ExportUI);
        this.m_Com_BlindBox16 = new Com_BlindBox();
        this.m_Com_BlindBox16.InitGeneralObjects(objs[28] as ExportUI);
        this.m_Com_BlindBox17 = new Com_BlindBox();
        this.m_Com_BlindBox17.InitGeneralObjects(objs[29] as ExportUI);
        this.m_Com_BlindBox18 = new Com_BlindBox();
        this.m_Com_BlindBox18.InitGeneralObjects(objs[30] as ExportUI);
        this.m_Com_BlindBox19 = new Com_BlindBox();
        this.m_Com_BlindBox19.InitGeneralObjects(objs[31] as ExportUI);
        this.m_Com_BlindBox20 = new Com_BlindBox();
        this.m_Com_BlindBox20.InitGeneralObjects(objs[32] as ExportUI);
        this.m_Tog_View1 = objs[33] as CustomToggle;
        this.m_Tog_View2 = objs[34] as CustomToggle;
        this.m_Btn_Award = objs[35] as CustomButton;
        this.m_Btn_One = objs[36] as CustomButton;
        this.m_Img_OneDiscount = objs[37] as Image;
        this.m_Txt_OneDiscount = objs[38] as TextMeshProUGUI;
        this.m_Com_OneMoney = new Com_Money();
        this.m_Com_OneMoney.InitGeneralObjects(objs[39] as ExportUI);
        this.m_Btn_Five = objs[40] as CustomButton;
        this.m_Img_FiveDiscount = objs[41] as Image;
        this.m_Txt_FiveDiscount = objs[42] as TextMeshProUGUI;
        this.m_Com_FiveMoney = new Com_Money();
        this.m_Com_FiveMoney.InitGeneralObjects(objs[43] as ExportUI);
        this.m_Btn_Warehouse = objs[44] as CustomButton;
        this.m_Currency = new Com_Currency();
        this.m_Currency.InitGeneralObjects(objs[45] as ExportUI);
    }
    /// <summary>
    /// Each composite widget is cleared before its reference is dropped, which needs
    /// InitGeneralObjects to have run so those objects exist.
    /// </summary>
    public void ClearGeneralObjects()
    {
        this.collector = null;
        this.m_Btn_Background = null;
        this.m_Btn_Close = null;
        this.m_Obj_TabList = null;
        this.m_Tog_Tab_1 = null;
        this.m_Tog_Tab_2 = null;
        this.m_Tog_Tab_3 = null;
        this.m_Tog_Tab_4 = null;
        this.m_Tog_Tab_5 = null;
        this.m_Com_Mulit.ClearGeneralObjects();
        this.m_Com_Mulit = null;
        this.m_Obj_Default = null;
        this.m_Com_TipBtn.ClearGeneralObjects();
        this.m_Com_TipBtn = null;
        this.m_Obj_Group1 = null;
        this.m_Com_BlindBox1.ClearGeneralObjects();
        this.m_Com_BlindBox1 = null;
        this.m_Com_BlindBox2.ClearGeneralObjects();
        this.m_Com_BlindBox2 = null;
        this.m_Com_BlindBox3.ClearGeneralObjects();
        this.m_Com_BlindBox3 = null;
        this.m_Com_BlindBox4.ClearGeneralObjects();
        this.m_Com_BlindBox4 = null;
        this.m_Com_BlindBox5.ClearGeneralObjects();
        this.m_Com_BlindBox5 = null;
        this.m_Com_BlindBox6.ClearGeneralObjects();
        this.m_Com_BlindBox6 = null;
        this.m_Com_BlindBox7.ClearGeneralObjects();
        this.m_Com_BlindBox7 = null;
        this.m_Com_BlindBox8.ClearGeneralObjects();
        this.m_Com_BlindBox8 = null;
        this.m_Com_BlindBox9.ClearGeneralObjects();
        this.m_Com_BlindBox9 = null;
        this.m_Com_BlindBox10.ClearGeneralObjects();
        this.m_Com_BlindBox10 = null;
        this.m_Obj_Group2 = null;
        this.m_Com_BlindBox11.ClearGeneralObjects();
        this.m_Com_BlindBox11 = null;
        this.m_Com_BlindBox12.ClearGeneralObjects();
        this.m_Com_BlindBox12 = null;
        this.m_Com_BlindBox13.ClearGeneralObjects();
        this.m_Com_BlindBox13 = null;
        this.m_Com_BlindBox14.ClearGeneralObjects();
        this.m_Com_BlindBox14 = null;
        this.m_Com_BlindBox15.ClearGeneralObjects();
        this.m_Com_BlindBox15 = null;
        this.m_Com_BlindBox16.ClearGeneralObjects();
        this.m_Com_BlindBox16 = null;
        this.m_Com_BlindBox17.ClearGeneralObjects();
        this.m_Com_BlindBox17 = null;
        this.m_Com_BlindBox18.ClearGeneralObjects();
        this.m_Com_BlindBox18 = null;
        this.m_Com_BlindBox19.ClearGeneralObjects();
        this.m_Com_BlindBox19 = null;
        this.m_Com_BlindBox20.ClearGeneralObjects();
        this.m_Com_BlindBox20 = null;
        this.m_Tog_View1 = null;
        this.m_Tog_View2 = null;
        this.m_Btn_Award = null;
        this.m_Btn_One = null;
        this.m_Img_OneDiscount = null;
        this.m_Txt_OneDiscount = null;
        this.m_Com_OneMoney.ClearGeneralObjects();
        this.m_Com_OneMoney = null;
        this.m_Btn_Five = null;
        this.m_Img_FiveDiscount = null;
        this.m_Txt_FiveDiscount = null;
        this.m_Com_FiveMoney.ClearGeneralObjects();
        this.m_Com_FiveMoney = null;
        this.m_Btn_Warehouse = null;
        this.m_Currency.ClearGeneralObjects();
        this.m_Currency = null;
    }
    #endregion
    /// <summary>
    /// Places the panel on the middle layer with no own repel types but the ALL repel group id.
    /// </summary>
    public BlindboxDrawPanel() : base(EUILayer.Middle, EUIRepelType.None, EUIRepelType.None)
    {
        customRepelGroupId = (int)EUIRepelGroup.ALL;
    }
    /// <summary>
    /// The info must be set before Open() because OnShow reads m_Info and m_Uid immediately.
    /// </summary>
    public void Open(Proto_SC_BlindBox info)
    {
        m_Info = info;
        m_Uid = m_Info.KUid;
        Open();
    }

    protected override void OnShow()
    {
        // The activity event subscription is handed to TrustEventHandle so replies reach OnEvent
        // while the panel is shown.
        TrustEventHandle(Manager<ActivityManager>.Instance.OnEvent.Add(OnEvent));
        m_Config = Manager<ConfigManager>.Instance.GetTbBlindBoxBaseConfig();
        m_Btn_Close.onClick.AddListener(Close);
        m_Btn_One.onClick.AddListener(OnClickOneCallback);
        m_Btn_Five.onClick.AddListener(OnClickFiveCallback);
        m_Btn_Award.onClick.AddListener(OnClickAwardCallback);
        m_Btn_Warehouse.onClick.AddListener(OnClickWarehouseCallback);
        // The uid selector reports changes to OnChangeUid.
        m_Com_Mulit.Init(OnChangeUid, string.Empty,true);
        InitItem();
        // RefreshUI must run before the checks below because it sets m_FiveCost.
        RefreshUI();
        m_isCanClick = true;
        int money = Manager<RoleManager>.Instance.GetCurrenyNum(m_Uid, PROTO_CURRENCY.PROTO_CURRENCY_COINS);
        // With a discount left, one draw is judged at DiscountCost, otherwise at SingleCost; the
        // multi-draw total already mixes both prices.
        if (m_Info.DiscountCount > 0)
        {
            m_isEnoughCoin = m_Config.DiscountCost <= money;
            m_isEnoughFiveCoin = m_FiveCost <= money;
        }
        else
        {
            m_isEnoughCoin = m_Config.SingleCost <= money;
            m_isEnoughFiveCoin = m_FiveCost <= money;
        }
    }
    /// <summary>
    /// Releases the slot table and remaining list created by InitItem.
    /// </summary>
    protected override void OnDestroy()
    {
        m_BlindboxDics.Clear();
        m_BlindboxDics = null;
        m_BlindboxIndexs.Clear();
        m_BlindboxIndexs = null;
    }

    /// <summary>
    /// The currency display follows the selected uid at once, but the board data only changes when
    /// the reply for the new uid arrives through OnEvent. No request is sent when the uid is
    /// unchanged.
    /// </summary>
    private void OnChangeUid(string uid)
    {
        m_Currency.SetUid(uid);
        if (m_Uid != uid)
            Manager<ActivityManager>.Instance.SendBlindboxDraw("获取数据", uid, null, null);
    }

    /// <summary>
    /// Only BlindboxDraw events are handled; other activity events are ignored.
    /// </summary>
    private void OnEvent(ACTIVITY_TYPE_EVENT type,object _obj)
    {
        if(type == ACTIVITY_TYPE_EVENT.BlindboxDraw)
        {
            m_Info = (Proto_SC_BlindBox)_obj;
            m_Uid = m_Info.KUid;
            // Resets the list to all slots before RefreshUI, because RefreshUI removes the opened
            // ones from the new ClientIndice. This way slots picked locally but not confirmed
            // return to the pool.
            ResetBlindBoxIndex();
            RefreshUI();
            // The reply ends the pending request, so input is unlocked and affordability is
            // recomputed against the new prices and coin count.
            m_isCanClick = true;
            int money = Manager<RoleManager>.Instance.GetCurrenyNum(m_Uid, PROTO_CURRENCY.PROTO_CURRENCY_COINS);
            if (m_Info.DiscountCount > 0)
            {
                m_isEnoughCoin = m_Config.DiscountCost <= money;
                m_isEnoughFiveCoin = m_FiveCost <= money;
            }
            else
            {
                m_isEnoughCoin = m_Config.SingleCost <= money;
                m_isEnoughFiveCoin = m_FiveCost <= money;
            }
        }
    }

    /// <summary>
    /// Slot keys 1 to 20 match the slot numbers sent to the server and found in ClientIndice.
    /// </summary>
    private void InitItem()
    {
        m_BlindboxIndexs = new List<int>();
        m_BlindboxDics = new Dictionary<int, Com_BlindBox>()
        {
            { 1,m_Com_BlindBox1},
            { 2,m_Com_BlindBox2 },
            { 3,m_Com_BlindBox3 },
            { 4,m_Com_BlindBox4 },
            { 5,m_Com_BlindBox5 },
            { 6,m_Com_BlindBox6 },
            { 7,m_Com_BlindBox7 },
            { 8,m_Com_BlindBox8 },
            { 9,m_Com_BlindBox9 },
            { 10,m_Com_BlindBox10 },
            { 11,m_Com_BlindBox11 },
            { 12,m_Com_BlindBox12 },
            { 13,m_Com_BlindBox13 },
            { 14,m_Com_BlindBox14 },
            { 15,m_Com_BlindBox15 },
            { 16,m_Com_BlindBox16 },
            { 17,m_Com_BlindBox17 },
            { 18,m_Com_BlindBox18 },
            { 19,m_Com_BlindBox19 },
            { 20,m_Com_BlindBox20 },
        };
        int index = 0;
        foreach (var item in m_BlindboxDics)
        {
            // A fresh local per iteration gives each closure its own number; capturing index
            // directly would make every handler see the final count of 20.
            int _index = ++index;
            item.Value.m_Obj_Click.GetComponent<PointerClickListener>().onClick = (_) =>
            {
                OnClickBlindboxCallback(_index);
            };
            m_BlindboxIndexs.Add(_index);
        }
    }

    /// <summary>
    /// Refills the pool with 1 to the slot count, which is 1 to 20 here.
    /// </summary>
    public void ResetBlindBoxIndex()
    {
        m_BlindboxIndexs.Clear();
        for (int i = 1; i <= m_BlindboxDics.Count; i++)
        {
            m_BlindboxIndexs.Add(i);
        }
    }

    /// <summary>
    /// Every slot is first shown closed and rebound to the draw click, so slots opened in an
    /// earlier snapshot do not keep their item view.
    /// </summary>
    private void RefreshUI()
    {
        int index = 0;
        foreach (var item in m_BlindboxDics)
        {
            item.Value.m_Obj_Click.SetActive(true);
            item.Value.m_Img_Open.gameObject.SetActive(false);
            int _index = ++index;
            item.Value.m_Obj_Click.GetComponent<PointerClickListener>().onClick = (_) =>
            {
                OnClickBlindboxCallback(_index);
            };
           
        }
        // When DrawCount is zero or less, the child panel opens over the board with copies of List
        // and DrawRet and the flag true; the award button opens it with false.
        if (m_Info.DrawCount <= 0)
        {
            UIManager.GetChildPanel<BlindboxItemChildPanel>().Open(this, collector.transform, new List<int>(m_Info.List), new List<int>(m_Info.DrawRet), m_Uid,true);
        }
        else
        {
            // ClientIndice and DrawRet are parallel, so entry i pairs a slot number with a pool
            // config key. DrawRet needs at least as many entries as ClientIndice.
            var d = Manager<ConfigManager>.Instance.GetTbBlindBoxPoolConfig().DataMap;
            for (int i = 0; i < m_Info.ClientIndice.Count; i++)
            {
                if (m_BlindboxDics.TryGetValue(m_Info.ClientIndice[i], out var blindbox))
                {
                    // The shown item is the first reward of the pool entry, looked up in
                    // ItemManager's item table.
                    var item = Manager<ItemManager>.Instance.ItemDic[d[m_Info.DrawRet[i]].Reward[0].Id];
                    blindbox.m_Obj_Click.SetActive(false);
                    blindbox.m_Img_Open.gameObject.SetActive(true);
                    blindbox.m_Com_Item.SetDataById(item.Id, 1, false, false, true);
                    blindbox.m_Txt_ItemName.text = item.Secretname;
                    // An opened slot's click shows the item tip instead of drawing.
                    blindbox.m_Obj_Click.GetComponent<PointerClickListener>().onClick = (_) => 
                    {
                        Manager<ItemManager>.Instance.ShowItemTemplate(item.Id,new Vector2(-180,0),new Vector2(0.5f,0.5f),new Vector2(0.5f,0.5f),new Vector2(0.5f,0.5f));
                    };
                }
                // Removed even when the slot number has no widget, so it is never offered to the
                // random picks.
                m_BlindboxIndexs.Remove(m_Info.ClientIndice[i]);
            }
        }
        m_Btn_One.Title.text = $"抽1次";
        if (m_Info.DiscountCount > 0)
        {
            m_Img_OneDiscount.gameObject.SetActive(true);
            m_Com_OneMoney.SetData(m_Uid, PROTO_CURRENCY.PROTO_CURRENCY_COINS, m_Config.DiscountCost,true,"#622F0A","#FF7E56");
            // Integer division gives the discount in tenths; for example DiscountCost 80 and
            // SingleCost 100 give 800 / 100 = 8. SingleCost must be nonzero.
            m_Txt_OneDiscount.text = $"{m_Config.DiscountCost * 10 / m_Config.SingleCost}折";
            m_OneCost = m_Config.DiscountCost;
        }
        else
        {
            m_Img_OneDiscount.gameObject.SetActive(false);
            m_Com_OneMoney.SetData(m_Uid, PROTO_CURRENCY.PROTO_CURRENCY_COINS, m_Config.SingleCost, true, "#622F0A", "#FF7E56");
            m_OneCost = m_Config.SingleCost;
        }

        // The multi-draw button draws DrawCount times, whatever that count is.
        m_Btn_Five.Title.text = $"抽{m_Info.DrawCount}次";
        if (m_Info.DiscountCount > 0)
        {
            m_Img_FiveDiscount.gameObject.SetActive(true);
            // Discounted draws are charged first and the rest at full price; for example
            // DiscountCost 80, DiscountCount 1, DrawCount 5 and SingleCost 100 give 80 + 4 × 100 =
            // 480.
            m_Com_FiveMoney.SetData(m_Uid, PROTO_CURRENCY.PROTO_CURRENCY_COINS, m_Config.DiscountCost * m_Info.DiscountCount + (m_Info.DrawCount - m_Info.DiscountCount) * m_Config.SingleCost, true, "#622F0A", "#FF7E56");
            m_Txt_FiveDiscount.text = $"{m_Config.DiscountCost * 10 / m_Config.SingleCost}折";
            m_FiveCost = m_Config.DiscountCost * m_Info.DiscountCount + (m_Info.DrawCount - m_Info.DiscountCount) * m_Config.SingleCost;
        }
        else
        {
            m_Img_FiveDiscount.gameObject.SetActive(false);
            m_Com_FiveMoney.SetData(m_Uid, PROTO_CURRENCY.PROTO_CURRENCY_COINS, m_Config.SingleCost * m_Info.DrawCount, true, "#622F0A", "#FF7E56");
            m_FiveCost = m_Config.SingleCost * m_Info.DrawCount;
        }
    }

    /// <summary>
    /// When coins fall short, the tip is shown whether or not input is locked.
    /// </summary>
    private void OnClickOneCallback()
    {
        if (m_isEnoughCoin)
        {
            if (m_isCanClick)
            {
                // Range with int bounds excludes the upper bound, so this is a valid position in
                // the pool; the pool must not be empty.
                int _index = UnityEngine.Random.Range(0, m_BlindboxIndexs.Count);
                Manager<ActivityManager>.Instance.SendBlindboxDraw("抽奖", m_Uid, new List<int> { m_BlindboxIndexs[_index] }, null);
                // The slot leaves the local pool at once, so a pick made before the reply cannot
                // repeat it. OnEvent later rebuilds the pool from the server's ClientIndice.
                m_BlindboxIndexs.RemoveAt(_index);
                m_isCanClick = false;
            }
        }
        else
        {
            Manager<NotifyManager>.Instance.NotCurrencyTip(PROTO_CURRENCY.PROTO_CURRENCY_COINS, m_OneCost, m_Uid);
        }
    }

    private void OnClickFiveCallback()
    {
        if (m_isEnoughFiveCoin)
        {
            if (m_isCanClick)
            {
                List<int> _uidIndex = new List<int>();
                // Each pick removes its slot, so the DrawCount slot numbers are distinct; the pool
                // must hold at least DrawCount entries.
                for (int i = 0; i < m_Info.DrawCount; i++)
                {
                    int _index = UnityEngine.Random.Range(0, m_BlindboxIndexs.Count);
                    _uidIndex.Add(m_BlindboxIndexs[_index]);
                    m_BlindboxIndexs.RemoveAt(_index);
                }
                Manager<ActivityManager>.Instance.SendBlindboxDraw("抽奖", m_Uid, _uidIndex, null);
                m_isCanClick = false;
            }
        }
        else
        {
            Manager<NotifyManager>.Instance.NotCurrencyTip(PROTO_CURRENCY.PROTO_CURRENCY_COINS, m_FiveCost, m_Uid);
        }
    }
    
    private void OnClickAwardCallback()
    {
        // Copies of the snapshot lists go to the child panel, so its changes do not alter m_Info.
        UIManager.GetChildPanel<BlindboxItemChildPanel>().Open(this,collector.transform, new List<int>(m_Info.List), new List<int>(m_Info.DrawRet), m_Uid,false);
    }

    private void OnClickWarehouseCallback()
    {
        UIManager.GetUIPanel<BlindboxWarehousePanel>().Open(m_Uid);
    }

    /// <summary>
    /// The slot number comes from the handler bound in InitItem or RefreshUI. It is not removed
    /// from the pool here; the reply's ClientIndice marks it opened when OnEvent rebuilds the pool.
    /// </summary>
    private void OnClickBlindboxCallback(int value)
    {
        if (m_isEnoughCoin)
        {
            if (m_isCanClick)
            {
                Manager<ActivityManager>.Instance.SendBlindboxDraw("抽奖", m_Uid, new List<int> { value }, null);
                m_isCanClick = false;
            }
        }
        else
        {
            Manager<NotifyManager>.Instance.NotCurrencyTip(PROTO_CURRENCY.PROTO_CURRENCY_COINS, m_OneCost, m_Uid);
        }
    }
}
