/*
 * A selectable page button with two text objects that show the same name and are swapped, along
 * with a highlight image, by selection state. InitGeneralObjects binds the referenced children and
 * then OnInit hooks the CustomButton on the collector's own object. A click marks the button
 * selected and passes m_Index to the handler set with SetClickCallBack.
 */
using System;
using Elravex;
using Hotfix.Core;
using UnityEngine;
using UnityEngine.Networking;
using TMPro;
using UnityEngine.UI;
public class Com_PageButton : IUIGeneral
{
    //----------------define--------------------
    public const string RESPATH = "assets/res/prefabs/ui/common/old/com_pagebutton.prefab";
    public ReferenceCollector collector;
    public CustomButton button;
    public Image m_Img_highlight;
    public TextMeshProUGUI m_Txt_Name;
    public TextMeshProUGUI m_Txt_UnName;
    public Image m_Img_Shrink;
    public GameObject m_Obj_dot;
    public GameObject m_Obj_Lock;
    private Action<int> m_ClickHandler;
    /// <summary>
    /// Value passed to the click handler. OnClear resets it to -1.
    /// </summary>
    private int m_Index = -1;


    //----------------function-----------------
    public void SetClickCallBack(Action<int> clickHandler)
    {
        m_ClickHandler = clickHandler;
    }
    //----------------callback-----------------
    private void OnButtonClicked()
    {
        // Selects itself before notifying, so the handler sees it already highlighted. This button
        // does not deselect any others.
        SetSelected(true);
        m_ClickHandler?.Invoke(m_Index);
    }

    public void SetSelected(bool selected)
    {
        // Selected shows the highlight and m_Txt_Name. Unselected shows only m_Txt_UnName.
        m_Img_highlight.gameObject.SetActive(selected);
        m_Txt_Name.gameObject.SetActive(selected);
        m_Txt_UnName.gameObject.SetActive(!selected);
    }

    public void SetName(string name)
    {
        m_Txt_Name.text = name;
        // Both texts get the same caption, so a selection swap does not change the visible name.
        m_Txt_UnName.text = name;
    }


    /// <summary>
    ///     初始化
    /// </summary>
    private void OnInit()
    {
        button = collector.GetComponent<CustomButton>();
        // Removing the listener first keeps a repeated init from attaching OnButtonClicked twice.
        button.onClick.RemoveListener(OnButtonClicked);
        button.onClick.AddListener(OnButtonClicked);
    }

    /// <summary>
    ///     清理数据
    /// </summary>
    private void OnClear()
    {
        button = null;
        m_ClickHandler = null;
        m_Index = -1;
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
        // Positional: 0 is the highlight, 1–2 the two name texts, 3 the shrink image, 4 the dot
        // and 5 the lock. The prefab must list them in this order.
        m_Img_highlight = objs[0] as Image;
        m_Txt_Name = objs[1] as TextMeshProUGUI;
        m_Txt_UnName = objs[2] as TextMeshProUGUI;
        m_Img_Shrink = objs[3] as Image;
        m_Obj_dot = objs[4] as GameObject;
        m_Obj_Lock = objs[5] as GameObject;
        OnInit();
    }
    /// <summary>
    ///     清理脚本工具， 在Close事件其执行
    /// </summary>
    public void ClearGeneralObjects()
    {
        OnClear();
        this.collector = null;
        this.m_Img_highlight = null;
        this.m_Txt_Name = null;
        this.m_Txt_UnName = null;
        this.m_Img_Shrink = null;
        this.m_Obj_dot = null;
        this.m_Obj_Lock = null;
    }
}
