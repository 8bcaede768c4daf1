/*
 * A race tab button that stores a race id and shows one name in two texts, one for selected and
 * one for unselected. Clicks report the id through a handler set by SetClickCallBack.
 * InitGeneralObjects reads four references by index, then OnInit hooks the root's CustomButton.
 * Only this button's own selection is changed here.
 */
using System;

public class Com_PetRaceButton : IUIGeneral
{
    /// <summary>
    /// Stays -1 until SetData, and OnClear puts it back; a click before SetData reports -1.
    /// </summary>
    public int m_Index = -1;
    #region address:已经是引用了，不能再增加引用,defaultValue:

    public CustomButton button;
    private Action<int> m_ClickHandler;

    public const string RESPATH = @"assets/res/prefabs/ui/common/old/com_petracebutton.prefab";
    public ReferenceCollector collector;
    public UnityEngine.GameObject m_Obj_highlight;
    public TMPro.TextMeshProUGUI m_Txt_Name;
    public TMPro.TextMeshProUGUI m_Txt_UnName;
    public UnityEngine.GameObject m_Obj_dot;
    #endregion

    public void SetClickCallBack(Action<int> clickHandler)
    {
           m_ClickHandler = clickHandler;
    }

    /// <summary>
    /// Selects itself before calling the handler, so the handler sees this button already
    /// highlighted.
    /// </summary>
    private void OnButtonClicked()
    {
        SetSelected(true);
        m_ClickHandler?.Invoke(m_Index);
    }
    /// <summary>
    /// Name shows when selected and UnName otherwise; SetData gives both the same string.
    /// </summary>
    public void SetSelected(bool selected)
    {
        m_Obj_highlight.SetActive(selected);
        m_Txt_Name.gameObject.SetActive(selected);
        m_Txt_UnName.gameObject.SetActive(!selected);
    }
    public void SetData(string name, int raceid)
    {
        m_Index = raceid;
        m_Txt_Name.text = name;
        m_Txt_UnName.text = name;

        // PetManager is asked for the tribe icon only for positive race ids.
        if(raceid > 0)
        {
            Manager<PetManager>.Instance.GetTribeIconName(raceid);
        }
    }

    #region 框架自动生成

    #region ExportFields
    #endregion ExportFields

    #region ExportMethod
    #endregion ExportMethod

    #region 常规代码
    private void OnInit()
    {
        // The root must carry a CustomButton, since no null check guards the AddListener call.
        button = collector.GetComponent<CustomButton>();
        button.onClick.AddListener(OnButtonClicked);
    }

    private void OnClear()
    {
        button = null;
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
        // ReferenceMap order: 0 highlight, 1 selected name, 2 unselected name, 3 dot.
        this.m_Obj_highlight = objArray[0] as UnityEngine.GameObject;
        this.m_Txt_Name = objArray[1] as TMPro.TextMeshProUGUI;
        this.m_Txt_UnName = objArray[2] as TMPro.TextMeshProUGUI;
        this.m_Obj_dot = objArray[3] as UnityEngine.GameObject;
        OnInit();
    }

    public void ClearGeneralObjects()
    {
        OnClear();
        this.collector = null;
        this.m_Obj_highlight = null;
        this.m_Txt_Name = null;
        this.m_Txt_UnName = null;
        this.m_Obj_dot = null;
    }

    #endregion
	#endregion
	
}
