/*
 * Lists every monster tower floor with its rewards. OnShow clones one Com_EctypeViewAward per
 * MonsterTowerMonsterConfig row into the scroll content and passes each row the tower money type,
 * floor Id and button name. The wrappers live in m_AwardListDic keyed by row index until OnDestroy
 * clears them.
 */
using Proto;
using System;
using System.Collections.Generic;
using System.IO.Compression;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class TowerEctypeViewAwardsPanel : UIPanel, IUIGeneral
{
    public string GetResPath() => RESPATH;

    public const string RESPATH = "assets/res/prefabs/ui/panels/towerectypepanel/towerectypeviewawardspanel.prefab";

    public void InitGeneralObjects(GameObject collectorObj)
    {
        ReferenceCollector collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
        {
            InitGeneralObjects(collector);
        }
    }

    /// <summary>
    /// Slots are read by fixed index, so the order must match the prefab's ReferenceMap; index 3 is
    /// the template row that gets cloned.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        UnityEngine.Object[] objectArray = collector.ReferenceMap;
        m_Btn_Bg = objectArray[0] as Button;
        m_Btn_Close = objectArray[1] as CustomButton;
        m_URollv_List = objectArray[2] as ScrollRect;
        m_Com_EctypeViewAward = new Com_EctypeViewAward();
        m_Com_EctypeViewAward.InitGeneralObjects(objectArray[3] as ExportUI);
    }

    public void ClearGeneralObjects()
    {
        collector = null;
        m_Btn_Bg = null;
        m_Btn_Close = null;
        m_URollv_List = null;
        m_Com_EctypeViewAward.ClearGeneralObjects();
        m_Com_EctypeViewAward = null;
    }

    public ReferenceCollector collector;
    public Button m_Btn_Bg;
    public CustomButton m_Btn_Close;
    public ScrollRect m_URollv_List;
    public Com_EctypeViewAward m_Com_EctypeViewAward;
    /// <summary>
    /// Row wrappers keyed by config row index.
    /// </summary>
    Dictionary<int, Com_EctypeViewAward> m_AwardListDic;
    /// <summary>
    /// Placed on the top UI layer.
    /// </summary>
    public TowerEctypeViewAwardsPanel() : base(EUILayer.Top, 0, EUIRepelType.None, 0)
    {

    }

    protected override void OnShow()
    {
        // The dictionary is recreated on every show and each key i is distinct, so the ContainsKey
        // branch is never taken here and every row clones a new object.
        m_AwardListDic = new Dictionary<int, Com_EctypeViewAward>();
        m_Btn_Bg.onClick.AddListener(Close);
        m_Btn_Close.onClick.AddListener(Close);
        var config = Manager<cfg.ConfigManager>.Instance.GetTbMonsterTowerMonsterConfig().DataList;
        // The money type is read once and shared by every row.
        var moneyType = Manager<BountyOfferedManager>.Instance.TowerMoneyType;
        for (int i = 0; i < config.Count; i++)
        {
            int key = i;
            var data = config[i];
            Com_EctypeViewAward item;
            if (m_AwardListDic.ContainsKey(key))
            {
                item = m_AwardListDic[key];
            }
            else
            {
                item = new Com_EctypeViewAward();
                GameObject newObj = GameObject.Instantiate(m_Com_EctypeViewAward.collector.gameObject, m_URollv_List.content);
                item.InitGeneralObjects(newObj);
                m_AwardListDic.Add(key, item);
            }
            item.SetData(moneyType, data.Id, data.BtnName);
            item.collector.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Releases each cloned row's references before dropping the dictionary.
    /// </summary>
    protected override void OnDestroy()
    {
        foreach (var item in m_AwardListDic.Values)
        {
            item.ClearGeneralObjects();
        }
        m_AwardListDic.Clear();
        m_AwardListDic = null;
    }
}
