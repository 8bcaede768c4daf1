/*
 * A tab-style toggle widget bound to a prefab instance through a ReferenceCollector.
 * InitGeneralObjects reads four objects by position from the collector's ReferenceMap, then OnInit
 * takes the button and toggle from the collector's own GameObject and the two labels from its
 * "Name" and "UnName" children. The selection state decides which of the two labels is visible.
 * Clicks report the stored ItemIndex to a handler the owner registers. ClearGeneralObjects drops
 * every reference so the wrapper can be rebound to another instance.
 */
using System;
using cfg;
using Proto;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class Com_PageToggle : IUIGeneral
{
    //GeneratedCodeBegin
    public Button button;
    public CustomToggle Toggle;
    public TextMeshProUGUI m_Txt_Name;
    public TextMeshProUGUI m_Txt_UnName;

    //GeneratedCodeEnd
    public const string RESPATH = "assets/res/prefabs/ui/common/old/com_pagetoggle.prefab";

    public ReferenceCollector collector;
    
    /// <summary>
    /// Stays -1 until the owner assigns ItemIndex, so a toggle that was never indexed reports -1 to
    /// the click handler.
    /// </summary>
    private int m_ItemIndex = -1;
    
    public int ItemIndex
    {
        get { return m_ItemIndex; }
        set { m_ItemIndex = value; }
    }
    public Image m_Img_highlight;
    public Image m_Img_Shrink;
    public GameObject m_Obj_dot;
    public GameObject m_Obj_Lock;

    private Action<int> m_ClickHandler;

    private bool isClick;

    /// <summary>
    /// Setting IsClick also refreshes the visuals through SetExpand. SetExpand2 writes the backing
    /// field directly and does not change the highlight.
    /// </summary>
    public bool IsClick
    {
        get { return isClick;}
        set
        {
            isClick = value;
            SetExpand(value);
        }
    }

    /// <summary>
    /// The highlight is shown only while selected. Exactly one label is visible: Name when value is
    /// true, UnName when it is false.
    /// </summary>
    private void SetExpand(bool value)
    {
        m_Img_highlight.gameObject.SetActive(value);
        string spritePath = "assets/res/art/ui/atlastex/CommonResource/zd_jt.png";
        m_Img_Shrink.LoadSpriteFromProject(spritePath);
        m_Img_Shrink.transform.localRotation = Quaternion.Euler(isClick ? 0 : 0, isClick ? 0 : 0, isClick ? 0 : 180);
        m_Txt_Name.gameObject.SetActive(value);
        m_Txt_UnName.gameObject.SetActive(!value);
    }
    
    /// <summary>
    /// Unlike the IsClick setter, this leaves the highlight alone and swaps between two arrow
    /// sprites to show the state. It still updates isClick, so the IsClick getter matches what is
    /// drawn.
    /// </summary>
    public void SetExpand2(bool value)
    {
        isClick = value;
        string spritePath = isClick ? 
            "assets/res/art/ui/atlastex/Common_Elravex/icon_saixuanxia_01.png" :
            "assets/res/art/ui/atlastex/Common_Elravex/icon_saixuanxia_02.png";
        m_Img_Shrink.LoadSpriteFromProject(spritePath);
        m_Txt_Name.gameObject.SetActive(value);
        m_Txt_UnName.gameObject.SetActive(!value);
    }
    
    /// <summary>
    /// Clearing the listeners before adding OnButtonClicked stops repeated calls from stacking
    /// duplicate listeners. Only the most recent handler is kept.
    /// </summary>
    public void SetClickCallBack(Action<int> clickHandler)
    {
        button.onClick.RemoveAllListeners();
        button.onClick.AddListener(OnButtonClicked);
        m_ClickHandler = clickHandler;
    }

    private void OnButtonClicked()
    {
        // Before SetClickCallBack has been called, a click does nothing.
        m_ClickHandler?.Invoke(m_ItemIndex);
    }
    
    public void RotateShrink(bool up)
    {
        string spritePath = "assets/res/art/ui/atlastex/CommonResource/zd_jt.png";
        m_Img_Shrink.transform.localRotation = Quaternion.Euler(0, 0, 180);
        m_Img_Shrink.LoadSpriteFromProject(spritePath);
    }

    /// <summary>
    /// Both labels get the same text, so the name is right whichever label the selection state
    /// shows.
    /// </summary>
    public void SetName(string name)
    {
        m_Txt_Name.text = name;
        m_Txt_UnName.text = name;
    }
    #region 模板方法

    /// <summary>
    /// Needs collector to be set. If the "Name" or "UnName" child is missing, Find returns null and
    /// the following GetComponent call throws NullReferenceException.
    /// </summary>
    private void OnInit()
    {
        button = collector.GetComponent<Button>();
        Toggle = collector.GetComponent<CustomToggle>();
        m_Txt_Name = collector.transform.Find("Name").GetComponent<TextMeshProUGUI>();

        m_Txt_UnName = collector.transform.Find("UnName").GetComponent<TextMeshProUGUI>();
    }

    private void OnClear()
    {
        button = null;
        Toggle = null;
        m_Txt_Name = null;
        m_Txt_UnName = null;
    }

    public string GetResPath()
    {
        return RESPATH;
    }

    /// <summary>
    /// If the object has no ReferenceCollector, the call does nothing and every field keeps its
    /// previous value.
    /// </summary>
    public void InitGeneralObjects(GameObject collectorObj)
    {
        var referenceCollector = collectorObj.GetComponent<ReferenceCollector>();
        if (referenceCollector != null)
        {
            InitGeneralObjects(referenceCollector);
        }
    }

    /// <summary>
    /// The ReferenceMap slots are positional: 0 is the highlight image, 1 the arrow image, 2 the
    /// dot, 3 the lock. A slot holding the wrong type becomes null through `as` instead of
    /// throwing.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        {
            var objs = collector.ReferenceMap;
            m_Img_highlight = objs[0] as Image;
            m_Img_Shrink = objs[1] as Image;
            m_Obj_dot = objs[2] as GameObject;
            m_Obj_Lock = objs[3] as GameObject;
        }
        OnInit();
    }

    public void ClearGeneralObjects()
    {
        // OnClear runs first and nulls the components found by OnInit, then the collector and the
        // positional references are dropped.
        OnClear();
        this.collector = null;
        m_Img_highlight = null;
        m_Img_Shrink = null;
        m_Obj_dot = null;
        m_Obj_Lock = null;
    }

    #endregion
}
