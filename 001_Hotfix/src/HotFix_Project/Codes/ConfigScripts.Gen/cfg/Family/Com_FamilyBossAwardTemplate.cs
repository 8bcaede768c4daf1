/*
 * Lists the rewards for one family boss. SetData stores the FamilyBossConfig and titles the row
 * with the enemy name found by the config's first BossId. RefreshItem then lays out one Com_Item
 * per TaskAwards entry. Items are pooled in m_ItemList. The exported m_Com_Item serves as a
 * template, cloned under m_Tran_ItemRoot whenever the pool is too short, and surplus pooled items
 * are hidden. OnClear clears every pooled item before ClearGeneralObjects clears the template
 * itself.
 */
using System;
using System.Collections.Generic;
using SuperScrollView;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

/// <summary>
/// UI组件 - Com_FamilyBossAwardTemplate
/// </summary>
public class Com_FamilyBossAwardTemplate : IUIGeneral
{
    /// <summary>
    /// 资源路径
    /// </summary>
    public const string RESPATH = "assets/res/prefabs/ui/panels/familypanel/com_familybossawardtemplate.prefab";
    /// <summary>
    /// 引用映射表
    /// </summary>
    public ReferenceCollector collector;
    /// <summary>
    /// 成员 - Txt_Title
    /// </summary>
    public TextMeshProUGUI m_Txt_Title;
    /// <summary>
    /// 成员 - Tran_ItemRoot
    /// </summary>
    public RectTransform m_Tran_ItemRoot;
    /// <summary>
    /// 成员 - Com_Item
    /// </summary>
    public Com_Item m_Com_Item;

    private List<Com_Item> m_ItemList;
    private cfg.Family.FamilyBossConfig m_Config;

    private void OnInit()
    {
        // The pool is created here, so SetData and RefreshItem work only after InitGeneralObjects
        // has run.
        m_ItemList = new List<Com_Item>();
    }

    private void OnClear()
    {
        foreach (Com_Item item in m_ItemList)
        {
            item.ClearGeneralObjects();
        }
        m_ItemList.Clear();
        m_ItemList = null;
    }

    /// <summary>
    /// 获取资源路径
    /// </summary>
    public string GetResPath()
    {
        return RESPATH;
    }
    /// <summary>
    /// 初始化游戏对象
    /// </summary>
    public void InitGeneralObjects(GameObject collectorObj)
    {
        var tempCollector = collectorObj.GetComponent<ReferenceCollector>();
        if (tempCollector != null)
        {
            this.InitGeneralObjects(tempCollector);
        }
    }
    /// <summary>
    /// 初始化游戏对象
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var objs = collector.ReferenceMap;
        this.m_Txt_Title = objs[0] as TextMeshProUGUI;
        this.m_Tran_ItemRoot = objs[1] as RectTransform;
        this.m_Com_Item = new Com_Item();
        var ui2 = objs[2] as ExportUI;
        this.m_Com_Item.InitGeneralObjects(ui2);
        this.OnInit();
    }
    /// <summary>
    /// 清理游戏对象
    /// </summary>
    public void ClearGeneralObjects()
    {
        this.OnClear();
        collector = null;
        this.m_Txt_Title = null;
        this.m_Tran_ItemRoot = null;
        this.m_Com_Item.ClearGeneralObjects();
        this.m_Com_Item = null;
        
    }

    public void SetData(cfg.Family.FamilyBossConfig config)
    {
        m_Config = config;
        cfg.Pet.EnemyCommBaseConfig enemy = Manager<PetManager>.Instance.EnemyData[config.BossId[0]];
        // A null enemy name is shown as empty text.
        m_Txt_Title.text = enemy.ETNAME ?? "";
        RefreshItem();
    }

    private void RefreshItem()
    {
        // Hiding everything first leaves only the first TaskAwards.Count items visible; for
        // example, with 5 pooled and 3 awards, items 3 and 4 stay hidden.
        foreach (Com_Item existing in m_ItemList)
        {
            existing.collector.gameObject.SetActive(false);
        }
        for (int i = 0; i < m_Config.TaskAwards.Count; i++)
        {
            Com_Item item;
            // A pooled item at the same index is reused; otherwise the template is cloned. For
            // example, with 2 pooled and 4 awards, indices 2 and 3 are created and added.
            if (m_ItemList.Count > i)
            {
                item = m_ItemList[i];
            }
            else
            {
                item = new Com_Item();
                GameObject go = GameObject.Instantiate(m_Com_Item.collector.gameObject, m_Tran_ItemRoot);
                item.InitGeneralObjects(go);
                m_ItemList.Add(item);
            }
            item.collector.gameObject.SetActive(true);
            cfg.Award_s data = m_Config.TaskAwards[i];
            // Type 1 is filled as an item by Id and type 3 as a currency. Any other type leaves
            // the entry visible with whatever it showed before.
            if (data.Type == 1)
            {
                item.SetDataById(data.Id, data.Count, false, false, true);
            }
            else if (data.Type == 3)
            {
                item.SetCurrencyData((PROTO_CURRENCY)data.Id, data.Count);
            }
            // data and item are declared inside the loop body, so each closure captures its own
            // award and item rather than the last ones.
            item.m_Button.onClick.AddListener(() =>
            {
                if (data.Type == 1)
                {
                    Manager<ItemManager>.Instance.ShowItemTemplate(data.Id, Vector2.zero, new Vector2(0.5f, 0.5f), new Vector2(0.5f, 0.5f), new Vector2(0.5f, 0.5f), null, false);
                    return;
                }
                if (data.Type == 3)
                {
                    // The money tip is anchored to this item's RectTransform, with 145 as the
                    // first offset argument and Vector2.up as the last.
                    Manager<RoleManager>.Instance.ShowMoneyTips((PROTO_CURRENCY)data.Id, item.collector.transform.rectTransform(), 145f, 0f, Vector2.up);
                }
            });
        }
    }
}
