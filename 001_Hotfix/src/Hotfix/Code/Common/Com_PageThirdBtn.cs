/*
 * A third-level mission item that shows a MissionData title and reports clicks with the item and
 * its index. InitGeneralObjects must run before Init, because it sets m_button, which Init then
 * wires to OnButtonClicked. SetItemData supplies the values a click passes back, and
 * SetItemSelected swaps the highlight and texts.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Hotfix.Core;
using Elravex;
using System;
public class Com_PageThirdBtn : IUIGeneral
{
    //----------------define--------------------
    public const string RESPATH = "assets/res/prefabs/ui/common/com_pagethirdbtn.prefab";
    public ReferenceCollector collector;
    public Button m_button;
    public Image m_Img_highlight;
    public TextMeshProUGUI m_Txt_Name;
    public TextMeshProUGUI m_Txt_UnName;
    public Image m_Img_State;
    private Action<MissionData,int> m_OnClickItemCallBack;
    private MissionData m_ItemData;
    private int m_SecondChildDataIndex = -1;

    public void Init(Action<MissionData,int> OnClickItemCallBack)
    {
        // Without a button, only the callback is stored. RemoveAllListeners drops every listener
        // on the button, so repeated Init calls leave exactly one.
        if (m_button != null)
        {
            m_button.onClick.RemoveAllListeners();
            m_button.onClick.AddListener(OnButtonClicked);
        }
        m_OnClickItemCallBack = OnClickItemCallBack;
    }

    private void OnButtonClicked()
    {
        // Passes the values from the last SetItemData call. Before any call, these are null and
        // -1.
        m_OnClickItemCallBack?.Invoke(m_ItemData, m_SecondChildDataIndex);
    }

    public void SetItemData(MissionData itemData, int secondChildIndex)
    {
        m_ItemData = itemData;
        m_SecondChildDataIndex = secondChildIndex;
        // Started or Ended missions show the plain title. Any other status wraps the title in a
        // rich-text color tag, in both texts.
        if (itemData.taskstatus == MissionStatus.Started || itemData.taskstatus == MissionStatus.Ended)
        {
            m_Txt_UnName.text = m_Txt_Name.text = itemData.title;
        }
        else
        {
            m_Txt_UnName.text = m_Txt_Name.text = "<color=#E23E36>" + itemData.title + "</color>";
        }
        // The state icon appears only for Ended missions whose resetId is not -1.
        m_Img_State.gameObject.SetActive(itemData.taskstatus == MissionStatus.Ended && itemData.resetId != -1);
    }
    public void SetItemSelected(bool isSelected)
    {
        // The highlight is optional and checked for null, but the two texts must be bound.
        if (m_Img_highlight != null)
            m_Img_highlight.gameObject.SetActive(isSelected);
        m_Txt_Name.gameObject.SetActive(isSelected);
        m_Txt_UnName.gameObject.SetActive(!isSelected);
    }
    //----------------function-----------------

    //----------------callback-----------------
    /// <summary>
    ///     初始化
    /// </summary>
    private void OnInit()
    {
        // Null when the collector's object has no Button, in which case Init wires no click.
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
        // Positional: 0 is the highlight, 1–2 the two texts and 3 the state image. The prefab must
        // list them in this order.
        m_Img_highlight = objs[0] as Image;
        m_Txt_Name = objs[1] as TextMeshProUGUI;
        m_Txt_UnName = objs[2] as TextMeshProUGUI;
        m_Img_State = objs[3] as Image;
        OnInit();
    }
    /// <summary>
    ///     清理脚本工具， 在Close事件其执行
    /// </summary>
    public void ClearGeneralObjects()
    {
        this.collector = null;
        this.m_Img_highlight = null;
        this.m_Txt_Name = null;
        this.m_Txt_UnName = null;
        this.m_Img_State = null;
    }
}
