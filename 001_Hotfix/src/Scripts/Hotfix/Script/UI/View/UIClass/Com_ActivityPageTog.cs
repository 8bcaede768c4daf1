/*
 * Wraps a tab toggle prefab, binding its parts from a ReferenceCollector and passing button clicks
 * to a callback with the tab's index. InitGeneralObjects takes the highlight image, tag image and
 * dot object from ReferenceMap by position. OnInit then finds the Button and CustomToggle on the
 * collector's object and the Name and UnName texts among its children; ClearGeneralObjects undoes
 * both steps. SetClickCallBack and SetName use these references, so they need InitGeneralObjects
 * to have run first.
 */
using System;

using Hotfix.Core;
using UnityEngine;
using UnityEngine.UI;

using UnityEngine.Events;
using UnityEngine.EventSystems;

using TMPro;


//------------------------------------------------------------------------------
//------------------- ！！工具生成代码！！ ---------------------
//----------------------- ！！不要修改！！ ---------------------
//------------------------------------------------------------------------------

public class Com_ActivityPageTog : IUIGeneral
{
    public string GetResPath() { return RESPATH; }

    public const string RESPATH = "assets/res/prefabs/ui/common/old/com_activitypagetog.prefab";

    // 栏位 > 参考收集器
    public ReferenceCollector collector;
    public Image m_Img_highlight;
    public Button button;
    public Image m_Img_Tag;
    public CustomToggle Toggle;
    public GameObject m_Obj_dot;
    public TextMeshProUGUI m_Txt_Name;
    public TextMeshProUGUI m_Txt_UnName;

    #region Local Method
    /// <summary>
    /// Stays -1 until the owner assigns an index. A click passes whatever value is set at the
    /// moment of the click.
    /// </summary>
    private int m_ItemIndex = -1;
    public int ItemIndex
    {
        get { return m_ItemIndex; }
        set { m_ItemIndex = value; }
    }
    
    private Action<int> m_ClickHandler;
    public void SetClickCallBack(Action<int> clickHandler)
    {
        // Clearing first keeps exactly one listener on the button, however many times the callback
        // is set.
        button.onClick.RemoveAllListeners();
        button.onClick.AddListener(OnButtonClicked);
        m_ClickHandler = clickHandler;
    }

    private void OnButtonClicked()
    {
        m_ClickHandler?.Invoke(m_ItemIndex);
    }

    private bool isClick;

    public void SetName(string name)
    {
        m_Txt_Name.text = name;
        m_Txt_UnName.text = name;
    }
    #endregion

    #region interface
    public void InitGeneralObjects(GameObject collectorObj)
    {
        // Without a ReferenceCollector this does nothing, and every reference stays null.
        ReferenceCollector reference = collectorObj.GetComponent<ReferenceCollector>();
        if (reference != null)
        {
            InitGeneralObjects(reference);
        }
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var objs = collector.ReferenceMap;
        // Indices follow the entry order in the prefab's collector, and an entry of another type
        // casts to null.
        m_Img_highlight = objs[0] as Image;
        m_Img_Tag = objs[1] as Image;
        m_Obj_dot = objs[2] as GameObject;

        OnInit();
    }

    public void ClearGeneralObjects()
    {
        OnClear();
        collector = null;
        m_Img_highlight = null;
        m_Img_Tag = null;
        m_Obj_dot = null;
    }
    #endregion

    #region 脚本工具生成的代码
    private void OnInit ()
    {
        button = collector.GetComponent<Button>();
        Toggle = collector.GetComponent<CustomToggle>();
        // Transform.Find needs children named exactly Name and UnName. A missing child returns
        // null, and the GetComponent call on it then throws.
        m_Txt_Name = collector.transform.Find("Name").GetComponent<TextMeshProUGUI>();
        m_Txt_UnName = collector.transform.Find("UnName").GetComponent<TextMeshProUGUI>();
    }

    private void OnClear ()
    {
        button = null;
        Toggle = null;
        m_Txt_Name = null;
        m_Txt_UnName = null;
    }
    #endregion
}
