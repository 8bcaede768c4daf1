/*
 * Shows a tooltip for one currency. Its name and description come from the currency config table,
 * keyed by the currency enum value, and a Com_Money1 widget shows the currency with an amount of
 * 0. Open stores the type and placement, OnShow positions the main box and fills it, and tapping
 * the background button closes the panel.
 */
using cfg;
using cfg.Currency;
using UnityEngine;
using UnityEngine.UI;

public class MoneyTipsPanel : UIPanel, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/iteminfopanel/moneytipspanel.prefab";
    public string GetResPath() { return RESPATH; }

    public ReferenceCollector collector;
    public Button m_Btn_Bg;
    public GameObject m_Obj_Main;
    public Com_Money1 m_Com_Money1;
    public TMPro.TextMeshProUGUI m_Txt_Name;
    public GameObject m_Obj_MoneyUnbind;
    public Image m_Img_MoneyUnbind;
    public TMPro.TextMeshProUGUI m_Txt_MoneyUnbind;
    public TMPro.TextMeshProUGUI m_Txt_MoneyUnbindNum;
    public GameObject m_Obj_MoneyBind;
    public Image m_Img_MoneyBind;
    public TMPro.TextMeshProUGUI m_Txt_MoneyBind;
    public TMPro.TextMeshProUGUI m_Txt_MoneyBindNum;
    public TMPro.TextMeshProUGUI m_Txt_Memo;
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
        // Widgets are bound by their position in ReferenceMap (slots 0 to 12 in prefab order), and
        // slot 2 is wrapped in a new Com_Money1.
        Object[] objects = collector.ReferenceMap;
        m_Btn_Bg = objects[0] as Button;
        m_Obj_Main = objects[1] as GameObject;
        m_Com_Money1 = new Com_Money1();
        m_Com_Money1.InitGeneralObjects(objects[2] as ExportUI);
        m_Txt_Name = objects[3] as TMPro.TextMeshProUGUI;
        m_Obj_MoneyUnbind = objects[4] as GameObject;
        m_Img_MoneyUnbind = objects[5] as Image;
        m_Txt_MoneyUnbind = objects[6] as TMPro.TextMeshProUGUI;
        m_Txt_MoneyUnbindNum = objects[7] as TMPro.TextMeshProUGUI;
        m_Obj_MoneyBind = objects[8] as GameObject;
        m_Img_MoneyBind = objects[9] as Image;
        m_Txt_MoneyBind = objects[10] as TMPro.TextMeshProUGUI;
        m_Txt_MoneyBindNum = objects[11] as TMPro.TextMeshProUGUI;
        m_Txt_Memo = objects[12] as TMPro.TextMeshProUGUI;
    }
    public void ClearGeneralObjects()
    {
        collector = null;
        m_Btn_Bg = null;
        m_Obj_Main = null;
        m_Com_Money1.ClearGeneralObjects();
        m_Com_Money1 = null;
        m_Txt_Name = null;
        m_Obj_MoneyUnbind = null;
        m_Img_MoneyUnbind = null;
        m_Txt_MoneyUnbind = null;
        m_Txt_MoneyUnbindNum = null;
        m_Obj_MoneyBind = null;
        m_Img_MoneyBind = null;
        m_Txt_MoneyBind = null;
        m_Txt_MoneyBindNum = null;
        m_Txt_Memo = null;
    }

    public MoneyTipsPanel() : base(EUILayer.Normal) { }

    private string m_Uid;
    private PROTO_CURRENCY m_MoneyType;
    private Vector2 m_Position;
    private Vector2 m_Point;
    private bool isAwardTips = false;
    /// <summary>
    /// pos becomes the anchored position of the main box. point is always its pivot, and for award
    /// tips it is also its anchor.
    /// </summary>
    public void Open(PROTO_CURRENCY type, Vector2 pos, Vector2 point, bool awardTip = false)
    {
        m_MoneyType = type;
        m_Point = point;
        isAwardTips = awardTip;
        m_Position = pos;
        Open();
    }

    protected override void OnShow()
    {
        m_Btn_Bg.onClick.AddListener(Close);
        RectTransform rect = m_Obj_Main.transform.rectTransform();
        // An award tip is anchored at point inside the parent, so point (0.5, 0.5) with pos zero
        // centres the box. Otherwise the anchors sit at the parent's bottom-left and pos is
        // measured from there.
        if (isAwardTips)
        {
            rect.anchorMin = m_Point;
            rect.anchorMax = m_Point;
        }
        else
        {
            rect.anchorMin = Vector2.zero;
            rect.anchorMax = Vector2.zero;
        }
        // The pivot chooses which part of the box lands at pos. For example, point (1, 0) with pos
        // (300, 200), outside award mode, puts the box's bottom-right corner 300 right of and 200
        // above the parent's bottom-left.
        rect.pivot = m_Point;
        m_Obj_Main.transform.rectTransform().anchoredPosition = m_Position;

        // The enum is cast to int to form the table key, so every currency shown here needs an
        // entry in DataMap.
        CurrencyTypeConfig data = Manager<ConfigManager>.Instance.GetTbCurrencyTypeConfig().DataMap[(int)m_MoneyType];
        // The widget gets an amount of 0 because the tip describes the currency itself, not a
        // balance.
        m_Com_Money1.SetData(m_MoneyType, 0);
        m_Txt_Name.text = data.Name;
        m_Txt_Memo.text = data.Describe;
    }

    protected override void OnDestroy()
    {
        m_Uid = null;
        isAwardTips = false;
    }
}
