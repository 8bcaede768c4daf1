/*
 * Lists the experience-multiplier buffs of a selected character and shows their combined
 * percentage. Open stores the per-character buff dictionary, and OnShow wires the cancel button,
 * the scroll cell callback and the character switcher. Each character switch, and each Refresh
 * call, rebuilds a flat list of buffs in RefreshUI. The scroll view then calls OnItemListCallback
 * for each visible cell, which binds one entry of that list to a cached template wrapper.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
///挂机收益效率面板
/// </summary>
public class OnHookEfficiencyPanel : UIPanel, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/onhookpanel/onhookefficiencypanel.prefab";
    /// <summary>
    /// 导出组件
    /// </summary>
    public ReferenceCollector collector;
    /// <summary>
    /// 主节点
    /// </summary>
    public GameObject m_Obj_Main=null;
    /// <summary>
    /// 滚动列表
    /// </summary>
    public LoopGridScroll m_GRoll_ItemScrollView=null;
    /// <summary>
    /// 类型模板
    /// </summary>
    public Com_OnHookEfficiencyTemplate m_Com_OnHookEfficiencyTemplate=null;
    /// <summary>
    /// 取消
    /// </summary>
    public CustomButton m_Btn_Cancel = null;
    /// <summary>
    /// 综合效率
    /// </summary>
    public TextMeshProUGUI m_Txt_AllEfficiency=null;
    /// <summary>
    /// 切换角色组件
    /// </summary>
    public Com_Mulit m_Com_Mulit = null;
    /// <summary>
    /// 当前角色的buff信息
    /// </summary>
    private Dictionary<string, Dictionary<string, OnHookEfficiencyStruct>> m_info;
    /// <summary>
    /// 角色Uid
    /// </summary>
    private string m_Uid;
    /// <summary>
    /// 当前角色的数据
    /// </summary>
    private List<OnHookEfficiencyStruct> m_efficiencyData;
    ///<summary>
    ///数据 key:hashcode value:Com_OnHookEfficiencyTemplate
    ///</summary>
    private Dictionary<int, Com_OnHookEfficiencyTemplate> m_efficiencyTemplates;
    public string GetResPath()
    {
        return RESPATH;
    }
    /// <summary>
    /// 初始化UI
    /// </summary>
    /// <param name="collector">节点准备</param>
    public void InitGeneralObjects(GameObject collectorObj)
    {
        // If the object has no ReferenceCollector, nothing is bound and every node reference stays
        // unset.
        ReferenceCollector tempCollector = collectorObj.GetComponent<ReferenceCollector>();
        if (tempCollector != null)
        {
            InitGeneralObjects(tempCollector);
        }
    }
    /// <summary>
    /// 初始化UI
    /// </summary>
    /// <param name="collector">节点准备</param>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        // The indices must follow the order of the prefab's reference map. Slots 2 and 5 are
        // ExportUI sub-components wrapped in helper objects.
        UnityEngine.Object[] data = collector.ReferenceMap;
        m_Obj_Main = data[0] as GameObject;
        m_GRoll_ItemScrollView = data[1] as LoopGridScroll;
        m_Com_OnHookEfficiencyTemplate = new Com_OnHookEfficiencyTemplate();
        m_Com_OnHookEfficiencyTemplate.InitGeneralObjects(data[2] as ExportUI);
        m_Btn_Cancel = data[3] as CustomButton;
        m_Txt_AllEfficiency = data[4] as TextMeshProUGUI;
        m_Com_Mulit = new Com_Mulit();
        m_Com_Mulit.InitGeneralObjects(data[5] as ExportUI);
    }
    /// <summary>
    /// 清理UI
    /// </summary>
    public void ClearGeneralObjects()
    {
        collector = null;
        m_Obj_Main = null;
        m_GRoll_ItemScrollView = null;
        m_Com_OnHookEfficiencyTemplate.ClearGeneralObjects();
        m_Com_OnHookEfficiencyTemplate = null;
        m_Btn_Cancel = null;
        m_Txt_AllEfficiency = null;
        m_Com_Mulit.ClearGeneralObjects();
        m_Com_Mulit = null;
    }

    public OnHookEfficiencyPanel() : base(EUILayer.Normal, EUIRepelType.None, EUIRepelType.None, 0)
    {

    }
    /// <summary>
    /// 面板打开
    /// </summary>
    public void Open(Dictionary<string, Dictionary<string, OnHookEfficiencyStruct>> info)
    {
        // The buff data is stored before Open so it is available once a character is chosen.
        m_info = info;
        Open();
    }
    protected override void OnShow()
    {
        m_efficiencyData = new List<OnHookEfficiencyStruct>();
        m_efficiencyTemplates = new Dictionary<int, Com_OnHookEfficiencyTemplate>();
        m_Btn_Cancel.onClick.AddListener(Close);
        m_GRoll_ItemScrollView.OnCellValid = OnItemListCallback;
        // OnChangeUid is the switcher's callback. Besides Refresh, it is the only path that
        // rebuilds the list.
        m_Com_Mulit.Init(OnChangeUid,"",false);
    }
    /// <summary>
    /// 切换角色
    /// </summary>
    /// <param name="uid"></param>
    private void OnChangeUid(string uid)
    {
        m_Uid = uid;
        RefreshUI();
    }
    protected override void OnDestroy()
    {
        m_info = null;
        //清理数据
        m_efficiencyData.Clear();
        m_efficiencyData = null;
        //清理模板
        foreach (var item in m_efficiencyTemplates)
        {
            // Each cached template releases its node references before the cache is dropped.
            item.Value.ClearGeneralObjects();
        }
        m_efficiencyTemplates.Clear();
        m_efficiencyTemplates = null;
    }
    /// <summary>
    /// 刷新界面
    /// </summary>
    private void RefreshUI()
    {
        // The total is 100 plus every buff value for this character, e.g. 100 + 15 + 25 gives
        // 140%. A character with no entry shows 100%.
        int effciency = 100;
        // The list is cleared first, so a character without buffs shows an empty list rather than
        // the previous character's entries.
        m_efficiencyData.Clear();
        if (m_info.TryGetValue(m_Uid, out var info))
        {
            foreach (var item in info.Values)
            {
                effciency += item.value;
                m_efficiencyData.Add(item);
            }
        }
        m_Txt_AllEfficiency.text = string.Format("当前经验倍数：<color=#97EDB1>{0}%</color>", effciency);
        // The count sets how many cells the scroll view binds. Those cells read m_efficiencyData,
        // so it must be filled before Load.
        m_GRoll_ItemScrollView.Load(m_efficiencyData.Count);
    }
    /// <summary>
    /// 滚动列表实现
    /// </summary>
    /// <param name="index"></param>
    /// <param name="_obj"></param>
    private void OnItemListCallback(int index,GameObject _obj)
    {
        // The scroll view recycles cells, so one template wrapper is cached per cell object, keyed
        // by that object's hash.
        int _hash = _obj.GetHashCode();
        OnHookEfficiencyStruct _data = m_efficiencyData[index];
        Com_OnHookEfficiencyTemplate temp;
        if (m_efficiencyTemplates.ContainsKey(_hash))
        {
            temp = m_efficiencyTemplates[_hash];
        }
        else
        {
            temp = new Com_OnHookEfficiencyTemplate();
            temp.InitGeneralObjects(_obj);
            m_efficiencyTemplates.Add(_hash, temp);
        }
        // The template receives the entry together with its list index and the current uid.
        temp.SetData(_data, index, m_Uid);
    }
    /// <summary>
    /// 刷新数据
    /// </summary>
    public void Refresh(Dictionary<string, Dictionary<string, OnHookEfficiencyStruct>> info)
    {
        // This replaces the stored data and rebuilds both the total and the list for the current
        // character.
        m_info = info;
        RefreshUI();
    }
}
