/*
 * A second-level list item that only renders state. SetName writes the caption into both texts,
 * and SetItemSelected shows the highlight and one of the two texts. InitGeneralObjects binds
 * children by position, and OnInit picks up the Toggle and Button on the collector's own object,
 * leaving click handling to whoever reads those fields.
 */
using Elravex;
using Hotfix.Core;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;
using TMPro;
public class Com_PageSecondBtn : IUIGeneral
{
    //----------------define--------------------
    public const string RESPATH = "assets/res/prefabs/ui/common/com_pagesecondbtn.prefab";
    public ReferenceCollector collector;
    public Toggle m_toggle;
    public Button m_button;
    public Image m_Img_highlight;
    public TextMeshProUGUI m_Txt_Name;
    public TextMeshProUGUI m_Txt_UnName;
    public Image m_Img_State;
    public GameObject m_Obj_Lock;
    private int m_TreeDataIndex = -1;
    private int m_ChildDataIndex = -1;
    public void SetItemSelected(bool isSelected)
    {
        // The highlight is optional and checked for null, but the two texts must be bound.
        if (m_Img_highlight != null)
            m_Img_highlight.gameObject.SetActive(isSelected);
        m_Txt_Name.gameObject.SetActive(isSelected);
        m_Txt_UnName.gameObject.SetActive(!isSelected);
    }
    public void SetName(string name)
    {
        // The same caption goes into both texts, so switching selection keeps the visible name.
        m_Txt_Name.text = name;
        m_Txt_UnName.text = name;
    }
    //----------------function-----------------

    //----------------callback-----------------
    /// <summary>
    ///     初始化
    /// </summary>
    private void OnInit()
    {
        // Unity's GetComponent returns null when the object lacks that component, so either field
        // may be null.
        m_toggle = collector.GetComponent<Toggle>();
        m_button = collector.GetComponent<Button>();
    }
    /// <summary>
    ///     获取预设路径
    /// </summary>
    public string GetResPath()
    {
        return RESPATH;
    }
    /// <summary>
    ///     初始化脚本工具
    /// </summary>
    public void InitGeneralObjects(GameObject collectorObj)
    {
        ReferenceCollector refCollector = collectorObj.GetComponent<ReferenceCollector>();
        if (refCollector != null)
        {
            this.InitGeneralObjects(refCollector);
        }
    }
    /// <summary>
    ///     初始化脚本工具
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var objs = collector.ReferenceMap;
        // Positional: 0 is the highlight, 1–2 the two texts, 3 the state image and 4 the lock
        // object.
        m_Img_highlight = objs[0] as Image;
        m_Txt_Name = objs[1] as TextMeshProUGUI;
        m_Txt_UnName = objs[2] as TextMeshProUGUI;
        m_Img_State = objs[3] as Image;
        m_Obj_Lock = objs[4] as GameObject;
        OnInit();
    }
    /// <summary>
    ///     清理脚本工具， 在Close事件其执行
    /// </summary>
    public void ClearGeneralObjects()
    {
        // Clears only the children bound from ReferenceMap. m_toggle and m_button are not reset
        // here.
        this.collector = null;
        this.m_Img_highlight = null;
        this.m_Txt_Name = null;
        this.m_Txt_UnName = null;
        this.m_Img_State = null;
        this.m_Obj_Lock = null;
    }

}
