/*
 * Child panel for setting up a trade listing: quantity, unit price, currency icon and total, with
 * buttons to list or delist. Open copies the TradeData's callback and starting price, resets the
 * count to 1, then opens the base child panel. OnShow attaches the input and button listeners and
 * refreshes the icon, total and buttons. Quantity and price edits update m_Num and m_Price and
 * recompute the total in m_Com_TotlePrice. Listing passes count, price and currency to the stored
 * action, and delisting passes -1 for all three. Both buttons also dispatch events that close the
 * item and pet info views.
 */
using System;
using SuperScrollView;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// UI组件 - TradeSellChildPanel
/// </summary>
public class TradeSellChildPanel : UIChild, IUIGeneral
{
    /// <summary>
    /// 资源路径
    /// </summary>
    public const string RESPATH = "assets/res/prefabs/ui/panels/exchangepanel/tradesellchildpanel.prefab";
    /// <summary>
    /// 引用映射表
    /// </summary>
    public ReferenceCollector collector;
    /// <summary>
    /// 成员 - UTog_Gold
    /// </summary>
    public Toggle m_UTog_Gold;
    /// <summary>
    /// 成员 - UTog_Crystal
    /// </summary>
    public Toggle m_UTog_Crystal;
    /// <summary>
    /// 成员 - ITxt_Num
    /// </summary>
    public InputField m_ITxt_Num;
    /// <summary>
    /// 成员 - Btn_Cut
    /// </summary>
    public CustomButton m_Btn_Cut;
    /// <summary>
    /// 成员 - Btn_Add
    /// </summary>
    public CustomButton m_Btn_Add;
    /// <summary>
    /// 成员 - ITxt_Price
    /// </summary>
    public InputField m_ITxt_Price;
    /// <summary>
    /// 成员 - Img_MoneyIcon
    /// </summary>
    public Image m_Img_MoneyIcon;
    /// <summary>
    /// 成员 - Com_TotlePrice
    /// </summary>
    public Com_Money m_Com_TotlePrice;
    /// <summary>
    /// 成员 - Btn_GetDown
    /// </summary>
    public CustomButton m_Btn_GetDown;
    /// <summary>
    /// 成员 - Btn_PutUp
    /// </summary>
    public CustomButton m_Btn_PutUp;

    private TradeData m_TradeData;
    private Action<int, int, int> m_Action;
    private int m_Price;
    private int m_Num;

    /// <summary>
    /// 获取资源路径
    /// </summary>
    public string GetResPath()
    {
        return RESPATH;
    }
    /// <summary>
    /// 初始化游戏对象
    /// </summary>
    public void InitGeneralObjects(GameObject collectorObj)
    {
        var tempCollector = collectorObj.GetComponent<ReferenceCollector>();
        if (tempCollector != null)
        {
            this.InitGeneralObjects(tempCollector);
        }
    }
    /// <summary>
    /// 初始化游戏对象
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        // Unlike the family templates, init registers no listeners here; OnShow does that.
        this.collector = collector;
        var objs = collector.ReferenceMap;
        this.m_UTog_Gold = objs[0] as Toggle;
        this.m_UTog_Crystal = objs[1] as Toggle;
        this.m_ITxt_Num = objs[2] as InputField;
        this.m_Btn_Cut = objs[3] as CustomButton;
        this.m_Btn_Add = objs[4] as CustomButton;
        this.m_ITxt_Price = objs[5] as InputField;
        this.m_Img_MoneyIcon = objs[6] as Image;
        this.m_Com_TotlePrice = new Com_Money();
        var ui4 = objs[7] as ExportUI;
        // The total-price display is a nested component initialised from the ExportUI entry at
        // index 7.
        this.m_Com_TotlePrice.InitGeneralObjects(ui4);
        this.m_Btn_GetDown = objs[8] as CustomButton;
        this.m_Btn_PutUp = objs[9] as CustomButton;
        

    }
    /// <summary>
    /// 清理游戏对象
    /// </summary>
    public void ClearGeneralObjects()
    {
        collector = null;
        this.m_UTog_Gold = null;
        this.m_UTog_Crystal = null;
        this.m_ITxt_Num = null;
        this.m_Btn_Cut = null;
        this.m_Btn_Add = null;
        this.m_ITxt_Price = null;
        this.m_Img_MoneyIcon = null;
        this.m_Com_TotlePrice.ClearGeneralObjects();
        this.m_Com_TotlePrice = null;
        this.m_Btn_GetDown = null;
        this.m_Btn_PutUp = null;
        

    }
    /// <summary>
    /// 打开面板
    /// </summary>
    public void Open(UIBase ui, Transform trans, TradeData data)
    {
        // OnShow and the refresh helpers read m_TradeData, m_Num and m_Price, so these are
        // assigned before base.Open.
        m_TradeData = data;
        m_Action = data.m_Action;
        m_Num = 1;
        m_Price = data.m_Price;
        base.Open(ui, trans);
    }

    protected override void OnShow()
    {
        // The count field is set to "1" before its change listener is attached, which matches the
        // m_Num value set in Open.
        m_ITxt_Num.text = "1";
        m_ITxt_Num.onValueChanged.AddListener(OnInputNumChange);
        m_ITxt_Price.onValueChanged.AddListener(OnInputPriceChange);
        m_ITxt_Price.onEndEdit.AddListener(OnEndEditPrice);
        m_Btn_Add.onClick.AddListener(OnClickAdd);
        m_Btn_Cut.onClick.AddListener(OnClikcCut);
        // The price text is written after its listener is attached, so OnInputPriceChange runs,
        // stores the same value and refreshes the total.
        m_ITxt_Price.text = m_Price.ToString();
        RefreshSingleIcon();
        RefreshTotlePrice();
        RefreshBtn();
    }

    protected override void OnDestroy()
    {
        // With the action dropped, a later click invokes nothing through the null-conditional
        // call.
        m_Action = null;
    }

    private void RefreshBtn()
    {
        // State 0 shows only the list button and state 1 only the delist button. Any other value
        // shows both, with the list button relabelled "重新上架".
        if (m_TradeData.state == 0)
        {
            m_Btn_GetDown.gameObject.SetActive(false);
            m_Btn_PutUp.gameObject.SetActive(true);
            m_Btn_PutUp.Title.text = "上 架";
            // Clearing listeners before adding one keeps exactly one handler per button, even when
            // RefreshBtn runs on every show.
            m_Btn_PutUp.onClick.RemoveAllListeners();
            m_Btn_PutUp.onClick.AddListener(OnClickPutUp);
            return;
        }
        if (m_TradeData.state == 1)
        {
            m_Btn_GetDown.gameObject.SetActive(true);
            m_Btn_PutUp.gameObject.SetActive(false);
            m_Btn_GetDown.Title.text = "下 架";
            m_Btn_GetDown.onClick.RemoveAllListeners();
            m_Btn_GetDown.onClick.AddListener(OnClickGetDown);
            return;
        }
        m_Btn_GetDown.gameObject.SetActive(true);
        m_Btn_GetDown.Title.text = "下 架";
        m_Btn_GetDown.onClick.RemoveAllListeners();
        m_Btn_GetDown.onClick.AddListener(OnClickGetDown);
        m_Btn_PutUp.gameObject.SetActive(true);
        m_Btn_PutUp.Title.text = "重新上架";
        m_Btn_PutUp.onClick.RemoveAllListeners();
        m_Btn_PutUp.onClick.AddListener(OnClickPutUp);
    }

    private void OnInputNumChange(string msg)
    {
        // The typed count is clamped to the range 1 to m_MaxNum; for example, "25" with m_MaxNum
        // 10 becomes 10. Writing the clamped text back fires this handler again with an in-range
        // value, which just stores it.
        int num = msg.ToInt(0);
        if (num < 1)
        {
            num = 1;
            m_ITxt_Num.text = "1";
        }
        else if (num > m_TradeData.m_MaxNum)
        {
            num = m_TradeData.m_MaxNum;
            m_ITxt_Num.text = string.Format("{0}", num);
        }
        m_Num = num;
        RefreshTotlePrice();
    }

    private void OnInputPriceChange(string value)
    {
        // The price is stored as typed, through ToInt(0), with no clamping. OnEndEditPrice adjusts
        // it only when editing ends.
        int price = value.ToInt(0);
        m_Price = price;
        RefreshTotlePrice();
    }

    private void OnEndEditPrice(string value)
    {
        // When editing ends, only an empty field or the literal "0" is reset to 1. Writing the
        // text also runs OnInputPriceChange, which refreshes the total.
        if (string.IsNullOrEmpty(value) || value == "0")
        {
            m_Price = 1;
            m_ITxt_Price.text = "1";
        }
    }

    private void RefreshSingleIcon()
    {
        PROTO_CURRENCY currency = (PROTO_CURRENCY)m_TradeData.m_Currency;
        m_Img_MoneyIcon.LoadSpriteFromProject(Manager<RoleManager>.Instance.GetCurrenyRes(currency), null, true, true);
    }

    private void RefreshTotlePrice()
    {
        // The total is count times unit price; for example, 3 items at 50 gives 150. Both operands
        // are int, so the product is an int.
        int total = m_Num * m_Price;
        PROTO_CURRENCY currency = (PROTO_CURRENCY)m_TradeData.m_Currency;
        // The trade's Uid, the currency and the two colour strings are passed through to
        // Com_Money.SetData along with the total.
        m_Com_TotlePrice.SetData(m_TradeData.m_Uid, currency, total, false, "#77C200", "#FF7E56");
    }

    private void OnClickAdd()
    {
        // Steps from the field's text rather than from m_Num and stops at m_MaxNum. The text write
        // at the end also fires OnInputNumChange with the new in-range value.
        int num = m_ITxt_Num.text.ToInt(0);
        if (num >= m_TradeData.m_MaxNum)
        {
            return;
        }
        num++;
        m_Num = num;
        RefreshTotlePrice();
        m_ITxt_Num.text = string.Format("{0}", num);
    }

    private void OnClikcCut()
    {
        // Stops at 1, so this button never takes the count below one.
        int num = m_ITxt_Num.text.ToInt(0);
        if (num <= 1)
        {
            return;
        }
        num--;
        m_Num = num;
        RefreshTotlePrice();
        m_ITxt_Num.text = string.Format("{0}", num);
    }

    private void OnClickPutUp()
    {
        m_Action?.Invoke(m_Num, m_Price, m_TradeData.m_Currency);
        Manager<ItemManager>.Instance.OnEvent.Dispatch(ITEM_TYPE_EVENT.EXIT_ITEMINFO, null);
        Manager<PetManager>.Instance.OnEvent.Dispatch(PET_TYPE_EVENT.CLOSE_PET_INFO, null);
    }

    private void OnClickGetDown()
    {
        // When delisting, -1 takes the place of count, price and currency on the same action used
        // for listing.
        m_Action?.Invoke(-1, -1, -1);
        Manager<ItemManager>.Instance.OnEvent.Dispatch(ITEM_TYPE_EVENT.EXIT_ITEMINFO, null);
        Manager<PetManager>.Instance.OnEvent.Dispatch(PET_TYPE_EVENT.CLOSE_PET_INFO, null);
    }
}
