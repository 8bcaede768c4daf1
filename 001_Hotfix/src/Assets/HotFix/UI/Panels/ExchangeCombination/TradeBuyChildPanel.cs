/*
 * Handles the quantity-and-price step of a trade. The player picks a count between 1 and m_MaxNum
 * from TradeData, and the total is shown as the count times the unit price. Buy passes the count
 * and the total to the TradeData callback, then closes the item and pet info views. Open must
 * supply the TradeData before OnShow, which reads it to fill both price displays.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class TradeBuyChildPanel : UIChild, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/exchangepanel/tradebuychildpanel.prefab";
    public ReferenceCollector collector;
    public InputField m_ITxt_Num;
    public CustomButton m_Btn_Cut;
    public CustomButton m_Btn_Add;
    public Com_Money m_Com_Price;
    public Com_Money m_Com_TotlePrice;
    public CustomButton m_Btn_Buy;

    private TradeData m_TradeData;
    /// <summary>
    /// Copied from TradeData in Open and cleared in OnDestroy, so Buy does nothing after the panel
    /// is destroyed.
    /// </summary>
    private Action<int, int, int> m_Action;

    public string GetResPath() { return RESPATH; }

    #region Override & Dispose
    protected override void OnShow()
    {
        // The count starts at 1, so the total display is initialised with one unit's price to
        // match.
        m_ITxt_Num.text = "1";
        m_ITxt_Num.onEndEdit.AddListener(OnInputNumChange);
        m_Btn_Add.onClick.AddListener(OnClickAdd);
        m_Btn_Cut.onClick.AddListener(OnClikcCut);
        m_Btn_Buy.onClick.AddListener(OnClickBuy);
        m_Com_Price.SetData(m_TradeData.m_Uid, (PROTO_CURRENCY)m_TradeData.m_Currency, m_TradeData.m_Price, false, "#77C200", "#FF7E56");
        m_Com_TotlePrice.SetData(m_TradeData.m_Uid, (PROTO_CURRENCY)m_TradeData.m_Currency, m_TradeData.m_Price, true, "#77C200", "#FF7E56");
    }

    protected override void OnDestroy()
    {
        m_Action = null;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        ReferenceCollector collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
        {
            InitGeneralObjects(collector);
        }
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var data = collector.ReferenceMap;
        m_ITxt_Num = (data[0]) as InputField;
        m_Btn_Cut = (data[1]) as CustomButton;
        m_Btn_Add = (data[2]) as CustomButton;
        m_Com_Price = new Com_Money();
        m_Com_Price.InitGeneralObjects((data[3] as ExportUI));
        m_Com_TotlePrice = new Com_Money();
        m_Com_TotlePrice.InitGeneralObjects((data[4] as ExportUI));
        m_Btn_Buy = (data[5]) as CustomButton;
    }

    public void ClearGeneralObjects()
    {
        this.collector = null;
        m_ITxt_Num = null;
        m_Btn_Cut = null;
        m_Btn_Add = null;
        m_Com_Price.ClearGeneralObjects();
        m_Com_Price = null;
        m_Com_TotlePrice.ClearGeneralObjects();
        m_Com_TotlePrice = null;
        m_Btn_Buy = null;
    }

    public void Open(UIBase ui, Transform trans, TradeData data)
    {
        m_TradeData = data;
        m_Action = data.m_Action;
        base.Open(ui, trans);
    }
    #endregion

    /// <summary>
    /// Clamps a typed value into 1..m_MaxNum and writes the clamped value back; with m_MaxNum 5, an
    /// input of 9 becomes 5 and an input of 0 becomes 1.
    /// </summary>
    private void OnInputNumChange(string msg)
    {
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
        RefreshTotlePrice(num);
    }

    private void RefreshTotlePrice(int num)
    {
        // The total is the count times the unit price, for example 3 at 20 gives 60.
        int value = num * m_TradeData.m_Price;
        m_Com_TotlePrice.SetData(m_TradeData.m_Uid, (PROTO_CURRENCY)m_TradeData.m_Currency, value, true, "#77C200", "#FF7E56");
    }

    private void OnClickAdd()
    {
        // Does nothing once the count reaches m_MaxNum; OnClikcCut mirrors this at 1.
        int num = m_ITxt_Num.text.ToInt(0);
        if (num >= m_TradeData.m_MaxNum) return;
        num++;
        RefreshTotlePrice(num);
        m_ITxt_Num.text = string.Format("{0}", num);
    }

    private void OnClikcCut()
    {
        int num = m_ITxt_Num.text.ToInt(0);
        if (num <= 1) return;
        num--;
        RefreshTotlePrice(num);
        m_ITxt_Num.text = string.Format("{0}", num);
    }

    private void OnClickBuy()
    {
        int num = m_ITxt_Num.text.ToInt(0);
        // The callback receives the count, the total rather than the unit price, and -1 as the
        // currency; both info views are then told to close.
        m_Action?.Invoke(num, num * m_TradeData.m_Price, -1);
        Manager<ItemManager>.Instance.OnEvent.Dispatch(ITEM_TYPE_EVENT.EXIT_ITEMINFO);
        Manager<PetManager>.Instance.OnEvent.Dispatch(PET_TYPE_EVENT.CLOSE_PET_INFO);
    }
}
