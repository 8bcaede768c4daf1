/// <summary>
/// A second-level pet page tab that shows one name in both a selected and an unselected text. It
/// swaps between them as Selected changes. The Text and Selected setters both call Refresh, which
/// toggles the highlight and which text is visible. InitGeneralObjects reads three references by
/// index, then OnInit caches the root's CustomButton and applies the current state. The setters
/// write to the widgets, so InitGeneralObjects must run first.
/// </summary>
public class Com_PetPage2 : IUIGeneral
{
    string m_Name = "";
    #region address:已经是引用了，不能再增加引用,defaultValue:
    public CustomButton Button;
    /// <summary>
    /// Writes the same string into both texts, then calls Refresh so visibility matches the current
    /// selection.
    /// </summary>
    public string Text
    {
        get{
            return m_Name;
        }
        set{
            m_Name = value;
            m_Txt_Name.text = m_Name;
            m_Txt_UnName.text = m_Name;
            Refresh();
        }
    }
    /// <summary>
    /// Starts false and is set back to false by OnClear.
    /// </summary>
    private bool m_selected = false;
    public bool Selected
    {
        get
        {
            return m_selected;
        }
        set
        {
            m_selected = value;
            Refresh();
        }
    }
    public object Info;
    public object Info1;
    /// <summary>
    /// The highlight and the selected text follow m_selected, and the unselected text shows in the
    /// opposite case.
    /// </summary>
    private void Refresh()
    {
        m_Img_highlight.gameObject.SetActive(m_selected);
        m_Txt_Name.gameObject.SetActive(m_selected);
        m_Txt_UnName.gameObject.SetActive(!m_selected);
    }
    public const string RESPATH = @"assets/res/prefabs/ui/common/button/com_petpage2.prefab";
    public ReferenceCollector collector;
    public UnityEngine.UI.Image m_Img_highlight;
    public TMPro.TextMeshProUGUI m_Txt_Name;
    public TMPro.TextMeshProUGUI m_Txt_UnName;
    #endregion

    #region 框架自动生成

    #region ExportFields
    #endregion ExportFields

    #region ExportMethod
    #endregion ExportMethod

    #region 常规代码
    private void OnInit()
    {
        // Refresh applies the stored selection state to the freshly bound widgets.
        Button = collector.gameObject.GetComponent<CustomButton>();
        Refresh();
    }
    private void OnClear()
    {
        // Resets only the stored name and selection; the widgets, Button and the Info fields are
        // left as they are.
        m_selected = false;
        m_Name = "";
        m_selected = false;
    }

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(UnityEngine.GameObject collectorObj)
    {
        ReferenceCollector referenceCollector = collectorObj.GetComponent<ReferenceCollector>();
        if (referenceCollector != null)
        {
            InitGeneralObjects(referenceCollector);
        }
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        UnityEngine.Object[] objArray = collector.ReferenceMap;
        // ReferenceMap order: 0 highlight, 1 selected name, 2 unselected name.
        this.m_Img_highlight = objArray[0] as UnityEngine.UI.Image;
        this.m_Txt_Name = objArray[1] as TMPro.TextMeshProUGUI;
        this.m_Txt_UnName = objArray[2] as TMPro.TextMeshProUGUI;
        OnInit();
    }

    public void ClearGeneralObjects()
    {
        OnClear();
        this.collector = null;
        this.m_Img_highlight = null;
        this.m_Txt_Name = null;
        this.m_Txt_UnName = null;
    }
    #endregion 常规代码
    #endregion
}
