/*
 * Shows a character's bag in a scroll list of cloned item cells, skipping the first EQUIP_COUNT
 * entries of the item list. Both SetData overloads grow the cell pool, fill each cell, and assign
 * click and double-click handlers that mark the cell selected and report an index. Selection is
 * tracked through the single active frame in Obj_Select. InitGeneralObjects must run first,
 * because it binds the scroll view and template and creates the pool through OnInit.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// 背包格子：角色道具栏0-7是装备位，格子k显示第k+8格；超过道具栏数(itemGridNum)的格子上锁，点击交给回调去增加道具栏。
/// 按格子号设置(SetData(uid…))时回调收到格子号；按筛选后的列表设置(SetData(list…))时回调收到列表中的序号
/// </summary>
public class Com_Back : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/common/old/com_back.prefab";

    public ReferenceCollector collector;
    public ScrollRect m_URollv_Items;
    public Com_Item m_Com_Item;

    #region 逻辑方法

    /// <summary>
    /// Entries 0–7 of a character's item list are equipment slots, so bag cells start at slot 8.
    /// </summary>
    public const int EQUIP_COUNT = 8;

    /// <summary>
    /// Pool of cloned cells; in slot mode, cell i shows slot i + EQUIP_COUNT.
    /// </summary>
    public List<Com_Item> m_Com_Items;
    /// <summary>
    /// 当前选中格子的选中框
    /// </summary>
    public GameObject Obj_Select;

    private Action<int> m_ClickCallback;
    private Action<int> m_DoubleClickCallback;

    /// <summary>
    /// 按格子号显示角色的背包；condition对不可用的道具返回false（置灰），selectIndex是选中的格子号
    /// </summary>
    public void SetData(string uid, Action<int> clickCallback, Func<int, bool> condition = null, int selectIndex = -1, Action<int> doubleClickCallback = null)
    {
        m_ClickCallback = clickCallback;
        m_DoubleClickCallback = doubleClickCallback;
        List<ItemData> items = PlayerDataHolder.GetItemDatasFromUid(uid);
        PlayerData player = PlayerDataHolder.GetPlayerFromUid(uid);
        // For example, an item list of 40 gives 32 cells showing slots 8–39.
        int cellCount = items.Count - EQUIP_COUNT;
        PrepareItems(cellCount);
        for (int i = 0; i < cellCount; i++)
        {
            int index = i + EQUIP_COUNT;
            Com_Item com = m_Com_Items[i];
            // A cell is unlocked when its slot number is below itemGridNum; with itemGridNum 20,
            // slot 19 is open and slot 20 is locked. A cell is usable when there is no condition,
            // the slot is empty (useFlag 0), or the condition accepts the slot.
            ShowItem(com, items[index], index < player.itemGridNum, condition == null || items[index].useFlag == 0 || condition(index));
            SetCallback(com, index);
        }
        // selectIndex is a slot number and is turned into a cell position by subtracting 8; the
        // default of -1 skips selection.
        if (selectIndex >= EQUIP_COUNT && selectIndex < items.Count)
        {
            Select(m_Com_Items[selectIndex - EQUIP_COUNT]);
        }
    }

    /// <summary>
    /// 按筛选后的道具列表显示（列表之后是空格子和上锁的格子）；回调收到列表中的序号，condition收到道具的格子号
    /// </summary>
    public void SetData(List<ItemData> list, Action<int> clickCallback, string uid, Action<int> doubleClickCallback, Func<int, bool> condition = null)
    {
        m_ClickCallback = clickCallback;
        m_DoubleClickCallback = doubleClickCallback;
        List<ItemData> items = PlayerDataHolder.GetItemDatasFromUid(uid);
        PlayerData player = PlayerDataHolder.GetPlayerFromUid(uid);
        int cellCount = items.Count - EQUIP_COUNT;
        PrepareItems(cellCount);
        for (int i = 0; i < cellCount; i++)
        {
            Com_Item com = m_Com_Items[i];
            // List entries fill cells from 0 and are always shown unlocked; the remaining cells
            // are empty and locked by slot number (i + 8) against itemGridNum.
            if (i < list.Count)
            {
                ItemData item = list[i];
                // Callbacks get the list position, but the condition gets the item's own slot
                // number from data.Index.
                ShowItem(com, item, true, condition == null || item.useFlag == 0 || condition(item.data.Index));
            }
            else
            {
                ShowItem(com, null, i + EQUIP_COUNT < player.itemGridNum, true);
            }
            // The index passed here is the cell position, which equals the list position in this
            // mode.
            SetCallback(com, i);
        }
    }

    public void ClearSelect()
    {
        if (Obj_Select != null)
        {
            Obj_Select.SetActive(false);
            Obj_Select = null;
        }
    }

    /// <summary>
    /// 多选时格子上的勾选标记
    /// </summary>
    public void SetSelectMarkState(int index, bool state)
    {
        // index is a slot number, as in the slot-mode SetData, so it is shifted down by
        // EQUIP_COUNT before indexing cells.
        int i = index - EQUIP_COUNT;
        if (m_Com_Items != null && i >= 0 && i < m_Com_Items.Count)
        {
            m_Com_Items[i].m_Obj_GouXuan.SetActive(state);
        }
    }

    private void ShowItem(Com_Item com, ItemData item, bool unlocked, bool usable)
    {
        // LockFlag is set again after SetEmpty in the else branch, so the value computed here is
        // the one that remains.
        com.LockFlag = !unlocked;
        if (item != null && item.useFlag != 0 && item.data != null)
        {
            com.SetData(item, true, false, true);
            com.UseFlag = usable;
        }
        else
        {
            com.SetEmpty();
            com.LockFlag = !unlocked;
        }
        // Every refill clears the selection frame and the tick mark on the cell.
        com.m_Obj_Select.SetActive(false);
        com.m_Obj_GouXuan.SetActive(false);
    }

    private void SetCallback(Com_Item com, int index)
    {
        // Handlers are assigned rather than added, so reusing a cell on the next SetData replaces
        // the old ones; each handler keeps the index from this call.
        com.Button.onClick = delegate
        {
            Select(com);
            m_ClickCallback?.Invoke(index);
        };
        com.Button.onDoubleClick = delegate
        {
            m_DoubleClickCallback?.Invoke(index);
        };
    }

    private void Select(Com_Item com)
    {
        // Hides the previous frame first, so at most one cell shows as selected.
        ClearSelect();
        Obj_Select = com.m_Obj_Select;
        Obj_Select.SetActive(true);
    }

    /// <summary>
    /// 由格子模板m_Com_Item克隆出足够的格子
    /// </summary>
    private void PrepareItems(int count)
    {
        // Cells go under the ScrollRect's content when it has one, otherwise under the ScrollRect
        // itself.
        Transform parent = m_URollv_Items.content != null ? m_URollv_Items.content : m_URollv_Items.transform;
        GameObject template = m_Com_Item.collector.gameObject;
        // The template stays hidden so only the clones show. The pool only grows, and cells at or
        // beyond count are not touched.
        template.SetActive(false);
        while (m_Com_Items.Count < count)
        {
            GameObject obj = Object.Instantiate(template, parent);
            // Clones are named by slot number, so the first clone is "Item8".
            obj.name = "Item" + (m_Com_Items.Count + EQUIP_COUNT);
            if (obj.GetComponent<PointerClickListener>() == null)
            {
                obj.AddComponent<PointerClickListener>();
            }
            obj.SetActive(true);
            Com_Item com = new Com_Item();
            com.InitGeneralObjects(obj);
            m_Com_Items.Add(com);
        }
    }

    private void OnInit()
    {
        m_Com_Items = new List<Com_Item>();
    }

    /// <summary>
    /// Clears every cloned cell before dropping the pool and the callbacks.
    /// </summary>
    private void OnClear()
    {
        for (int i = 0; i < m_Com_Items.Count; i++)
        {
            m_Com_Items[i].ClearGeneralObjects();
        }
        m_Com_Items.Clear();
        m_Com_Items = null;
        Obj_Select = null;
        m_ClickCallback = null;
        m_DoubleClickCallback = null;
    }
    #endregion

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        ReferenceCollector collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
        {
            InitGeneralObjects(collector);
        }
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        UnityEngine.Object[] objects = collector.ReferenceMap;
        // ReferenceMap order: 0 is the scroll view and 1 is the cell template.
        m_URollv_Items = objects[0] as ScrollRect;
        m_Com_Item = new Com_Item();
        m_Com_Item.InitGeneralObjects(objects[1] as ExportUI);

        // Creates the cell pool that PrepareItems and both SetData overloads depend on.
        OnInit();
    }

    public void ClearGeneralObjects()
    {
        OnClear();
        collector = null;

        m_URollv_Items = null;
        m_Com_Item.ClearGeneralObjects();
        m_Com_Item = null;
    }
}
