/// <summary>
/// A first-level pet page tab tied to a tribe index. It shows a main name while unselected and a
/// sub name while selected. SetMainName resets the sub name. SetSubName takes effect only when its
/// index equals the stored tribe, and then selects the tab. The Selected setter and OnInit both
/// call Refresh, which toggles the highlight and swaps the two texts. InitGeneralObjects must run
/// before any setter, since they write to the widgets.
/// </summary>
public class Com_PetPage1 : IUIGeneral
{
    string m_MainName = "";
    string m_SubName = "";
    int m_Tribe = -1;
    #region address:已经是引用了，不能再增加引用,defaultValue:
    public CustomButton Button;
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
            // Refresh runs on every assignment, even when the value is unchanged.
            Refresh();
        }
    }
    public object Info;
    public int GetTribe()
    {
        return m_Tribe;
    }
    /// <summary>
    /// The stored index is what SetSubName compares against; PetManager is asked for that tribe's
    /// icon name.
    /// </summary>
    public void SetTribe(int index)
    {
        m_Tribe = index;
        Manager<PetManager>.Instance.GetTribeIconName(index);
    }
    /// <summary>
    /// Clears the selected-state text and sub name, so until a matching SetSubName the selected
    /// text is empty.
    /// </summary>
    public void SetMainName(string name)
    {
        m_MainName = name;
        m_Txt_Name.text = "";
        m_Txt_UnName.text = name;
        m_SubName = "";
    }
    public void SetSubName(string name, int index)
    {
        // Example: with m_Tribe 3, SetSubName("x", 2) does nothing, while SetSubName("x", 3) sets
        // the text and selects the tab. m_Tribe starts at -1.
        if(index == m_Tribe)
        {
            m_SubName = name;
            // The ?? turns a null name into empty text.
            m_Txt_Name.text = m_SubName ?? "";
            Selected = true;
        }
    }
    private void Refresh()
    {
        m_Img_highlight.gameObject.SetActive(m_selected);
        m_Txt_Name.gameObject.SetActive(m_selected);
        m_Txt_UnName.gameObject.SetActive(!m_selected);
    }
    public const string RESPATH = @"assets/res/prefabs/ui/common/button/com_petpage1.prefab";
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
        Button = collector.gameObject.GetComponent<CustomButton>();
        // Refresh makes the first visuals match m_selected, which is false after construction or
        // OnClear.
        Refresh();
    }
    private void OnClear()
    {
        // Restores defaults without calling Refresh, so the widgets keep their last look until the
        // next init.
        m_Tribe = -1;
        m_MainName = "";
        m_SubName = "";
        m_selected = false;
        Info = null;
        Button = null;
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
