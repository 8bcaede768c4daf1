/*
 * Lets the player pick a quantity from one item stack, from 1 up to its Pile count, and passes the
 * chosen count and the item to a callback supplied by the caller. Open stores the item, the
 * callback and the title verb, and OnShow wires up the buttons and the slider. OnShow then starts
 * the count at the full stack. The private m_Num property is the one place the count changes: the
 * plus and minus buttons (tap or long press) and the slider all write through it. Its setter keeps
 * the number text and the slider in step. Submit invokes the callback and then closes the panel.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class ItemOperatePanel : UIPanel, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/itemoperatepanel.prefab";
    public string GetResPath() { return RESPATH; }

    public ReferenceCollector collector;
    public TMPro.TextMeshProUGUI m_Txt_Title;
    public CustomButton m_Btn_CloseEx;
    public Com_Item m_Com_Item;
    public TMPro.TextMeshProUGUI m_Txt_Table;
    public TMPro.TextMeshProUGUI m_Txt_Num;
    public CustomButton m_Btn_Cut;
    public CustomButton m_Btn_Add;
    public Slider m_Sld_Num;
    public CustomButton m_Btn_Submit;
    public CustomButton m_Btn_Cancel;
    public void InitGeneralObjects(GameObject collectorObj)
    {
        // Does nothing when the object has no ReferenceCollector.
        ReferenceCollector collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
        {
            InitGeneralObjects(collector);
        }
    }
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        // Widgets are bound by their position in ReferenceMap, so slot order must match the
        // prefab. An `as` cast that misses leaves the field null, and slot 2 is wrapped in a new
        // Com_Item.
        UnityEngine.Object[] objects = collector.ReferenceMap;
        m_Txt_Title = objects[0] as TMPro.TextMeshProUGUI;
        m_Btn_CloseEx = objects[1] as CustomButton;
        m_Com_Item = new Com_Item();
        m_Com_Item.InitGeneralObjects(objects[2] as ExportUI);
        m_Txt_Table = objects[3] as TMPro.TextMeshProUGUI;
        m_Txt_Num = objects[4] as TMPro.TextMeshProUGUI;
        m_Btn_Cut = objects[5] as CustomButton;
        m_Btn_Add = objects[6] as CustomButton;
        m_Sld_Num = objects[7] as Slider;
        m_Btn_Submit = objects[8] as CustomButton;
        m_Btn_Cancel = objects[9] as CustomButton;
    }
    public void ClearGeneralObjects()
    {
        collector = null;
        m_Txt_Title = null;
        m_Btn_CloseEx = null;
        // Throws if InitGeneralObjects never ran, because m_Com_Item would still be null.
        m_Com_Item.ClearGeneralObjects();
        m_Com_Item = null;
        m_Txt_Table = null;
        m_Txt_Num = null;
        m_Btn_Cut = null;
        m_Btn_Add = null;
        m_Sld_Num = null;
        m_Btn_Submit = null;
        m_Btn_Cancel = null;
    }

    public ItemOperatePanel() : base(EUILayer.Normal) { }

    private Proto_ItemData m_Info;
    private int m_Num1 = 0;
    private string m_Title;
    private Action<int, Proto_ItemData> m_Callback;
    private int m_Num
    {
        get { return m_Num1; }
        set
        {
            m_Num1 = value;
            // "N0" adds group separators and no decimals, so 12345 shows as 12,345 under an
            // English culture.
            m_Txt_Num.text = value.ToString("N0");
            // Writing the slider raises onValueChanged only when the value actually differs, so
            // the round trip through OnChangeSld settles after one step.
            m_Sld_Num.value = value;
        }
    }
    /// <summary>
    /// When no title is passed, the default verb is used for the title, the label text and the
    /// submit button.
    /// </summary>
    public void Open(Proto_ItemData info, Action<int, Proto_ItemData> _callback, string title = "取出")
    {
        m_Info = info;
       
        m_Callback = _callback;
        m_Title = title;
        Open();
    }

    protected override void OnShow()
    {
        m_Btn_CloseEx.onClick.AddListener(Close);
        m_Btn_Cancel.onClick.AddListener(Close);

        m_Btn_Add.SetClickListener(OnClickAdd);
        // Holding a button repeats the same handler that a tap uses.
        m_Btn_Add.SetLongPressListener(OnClickAdd, 99999999, 0.02f);
        m_Btn_Cut.SetClickListener(OnClickCnt);
        m_Btn_Cut.SetLongPressListener(OnClickCnt, 99999999, 0.02f);
        m_Btn_Submit.onClick.AddListener(OnClickSubmit);

        // The range must be set before m_Num is assigned below, or the slider would clamp the
        // starting value to its previous maximum.
        m_Sld_Num.minValue = 1;
        m_Sld_Num.maxValue = m_Info.Pile;
        m_Sld_Num.onValueChanged.AddListener(OnChangeSld);

        // The count starts at the full stack, so a Pile of 20 shows 20.
        m_Num = m_Info.Pile;
        RefershUI();
    }

    protected override void OnDestroy()
    {
        m_Info = null;
        m_Callback = null;
    }

    private void OnChangeSld(float num)
    {
        // The slider reports a float, and the cast truncates it: 3.7 becomes 3, and the setter
        // writes 3 back to the slider.
        m_Num = (int)num;
    }

    private void OnClickAdd(CustomButton btn)
    {
        // The upper bound matches the slider maximum: with Pile 5 and a count of 5, 6 > 5, so
        // nothing changes.
        if (m_Num + 1 > m_Info.Pile)
        {
            return;
        }
        m_Num += 1;
    }
    private void OnClickCnt(CustomButton btn)
    {
        // The lower bound is 1, matching the slider minimum set in OnShow.
        if (m_Num - 1 < 1)
        {
            return;
        }
        m_Num -= 1;
    }

    private void RefershUI()
    {
        m_Txt_Title.text = m_Title + "物品";
        m_Txt_Table.text = m_Title + "数量";
        m_Btn_Submit.Title.text = m_Title;
        m_Com_Item.SetData(m_Info, true, true, true);
    }

    protected void OnClickSubmit()
    {
        // The callback receives the count first and the item second; the panel closes even when no
        // callback was given.
        m_Callback?.Invoke(m_Num, m_Info);
        Close();
    }
}
