/*
 * A secondary race-tree entry bound to a TreePageData. It shows the data's name and passes that
 * data to a click handler. When the root has a CustomToggle, SetName writes the toggle's text
 * fields; otherwise it finds child objects called "Name" and "UnName". SetSelect always uses those
 * named children. OnInit caches the toggle and an optional button, and the button's clicks feed
 * OnClickBtnCallback.
 */
using System;

public class Com_PetRaceSecBtn : IUIGeneral
{
    #region address:已经是引用了，不能再增加引用,defaultValue:
    public CustomToggle m_Toggle;
    private Action<TreePageData> m_ClickHandler;
    private int m_Index = -1;
    /// <summary>
    /// Last data given to SetData; the click handler receives this object, which is null before any
    /// SetData.
    /// </summary>
    public TreePageData m_Data;
    private CustomButton m_Button;

    public const string RESPATH = @"assets/res/prefabs/ui/common/old/com_petracesecbtn.prefab";
    public ReferenceCollector collector;
    public UnityEngine.GameObject m_Obj_highlight;
    public UnityEngine.GameObject m_Obj_Dot;
    #endregion

    public void SetClickCallBack(Action<TreePageData> clickHandler)
    {
        m_ClickHandler = clickHandler;
    }

    /// <summary>
    /// The fallback path relies on transform.Find finding direct children named exactly "Name" and
    /// "UnName"; if either is missing, GetComponent runs on null and throws.
    /// </summary>
    public void SetName(string name)
    {
        if(m_Toggle != null)
        {
            m_Toggle.Txt_Name.text = name;
            m_Toggle.Txt_UnName.text = name;
        }
        else
        {
            this.collector.transform.Find("Name").GetComponent<TMPro.TextMeshProUGUI>().text = name;
            this.collector.transform.Find("UnName").GetComponent<TMPro.TextMeshProUGUI>().text = name;
        }
    }

    public void SetData(TreePageData data)
    {
        m_Data = data;
        // data must be non-null because its name is read at once.
        SetName(data.name);
    }

    /// <summary>
    /// Looks the children up by name on every call, whether or not a toggle exists.
    /// </summary>
    public void SetSelect(bool selected)
    {
        m_Obj_highlight.SetActive(selected);
        this.collector.transform.Find("Name").gameObject.SetActive(selected);
        this.collector.transform.Find("UnName").gameObject.SetActive(!selected);
    }

    /// <summary>
    /// Reads m_Data at click time, so it reports the latest SetData.
    /// </summary>
    private void OnClickBtnCallback()
    {
        m_ClickHandler?.Invoke(m_Data);
    }

    #region 框架自动生成

    #region ExportFields
    #endregion ExportFields

    #region ExportMethod
    #endregion ExportMethod

    #region 常规代码
    private void OnInit()
    {
        // A null toggle here sends SetName down the child-lookup path.
        m_Toggle = this.collector.GetComponent<CustomToggle>();

        m_Button = this.collector.GetComponent<CustomButton>();
        // Clicks are reported only when the root has a CustomButton.
        if(m_Button != null)
        {
            m_Button.onClick.AddListener(OnClickBtnCallback);
        }
    }

    private void OnClear()
    {
        // With the handler gone, later clicks invoke nothing because of the null-conditional call.
        m_ClickHandler = null;
        m_Index = -1;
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
        // ReferenceMap order: 0 highlight, 1 dot.
        this.m_Obj_highlight = objArray[0] as UnityEngine.GameObject;
        this.m_Obj_Dot = objArray[1] as UnityEngine.GameObject;
        OnInit();
    }

    public void ClearGeneralObjects()
    {
        OnClear();
        this.collector = null;
        this.m_Obj_highlight = null;
        this.m_Obj_Dot = null;
    }

    #endregion

	#endregion
	
}
