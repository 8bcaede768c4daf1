/*
 * Keeps one live cell per data item. Load clones the template until there are enough cells,
 * activates only the first count and hands each active cell to OnCellValid. Cells are never
 * destroyed by Load, so a smaller count only hides the surplus cells for later reuse.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 循环列表：Load(数量)后为每个数据项准备一个格子（克隆模板格子）并通过OnCellValid(序号, 格子)让调用方填充；
/// 模板是content下的第一个子节点，没有时按OnCellValid里绑定的导出UI生成空白格子
/// </summary>
public class LoopGridScroll : MonoBehaviour, IDestroy
{
    public Action<int, GameObject> OnCellValid;

    private readonly List<GameObject> cells = new List<GameObject>();
    private GameObject template;
    private int itemCount;

    /// <summary>
    /// Looked up on every access; falls back to this transform when there is no ScrollRect or its
    /// content is unset.
    /// </summary>
    private Transform content
    {
        get
        {
            var scrollRect = GetComponent<ScrollRect>();
            return scrollRect != null && scrollRect.content != null ? scrollRect.content : transform;
        }
    }

    public void Load(int count, int startIndex = 0)
    {
        // A negative count is treated as zero, which hides every cell.
        itemCount = Math.Max(0, count);
        ensureTemplate();
        while (cells.Count < itemCount)
        {
            // Cells are named by creation order (Cell0, Cell1, ...). Clones of the inactive
            // template start inactive until the loop below activates them.
            var cell = Instantiate(template, content, false);
            cell.name = "Cell" + cells.Count;
            cells.Add(cell);
        }
        for (int i = 0; i < cells.Count; i++)
        {
            cells[i].SetActive(i < itemCount);
        }
        Refresh();
        ScrollTo(startIndex);
    }

    public void Refresh()
    {
        if (OnCellValid == null)
        {
            return;
        }
        for (int i = 0; i < itemCount && i < cells.Count; i++)
        {
            OnCellValid(i, cells[i]);
        }
    }

    public void RefreshViewPort()
    {
        Refresh();
    }

    /// <summary>
    /// 滚动到指定数据项（所有格子都已就绪，只记录位置）
    /// </summary>
    public void ScrollTo(int index, float offset = 0f)
    {
        // Example: with 5 items, index 9 clamps to 4 and -2 clamps to 0; with 0 items every index
        // clamps to 0.
        scrollIndex = Mathf.Clamp(index, 0, Math.Max(0, itemCount - 1));
    }

    private int scrollIndex;

    /// <summary>
    /// Destroys every cell but keeps the template, so a later Load clones fresh cells from it.
    /// </summary>
    public void Destroy()
    {
        for (int i = 0; i < cells.Count; i++)
        {
            Destroy(cells[i]);
        }
        cells.Clear();
        itemCount = 0;
    }

    private void ensureTemplate()
    {
        if (template != null)
        {
            return;
        }
        Transform root = content;
        if (root.childCount > 0)
        {
            template = root.GetChild(0).gameObject;
        }
        else
        {
            // The binding class is found by scanning OnCellValid's method body for an
            // InitGeneralObjects call. OnCellValid should therefore be set before the first Load
            // when the content is empty; otherwise a plain empty node becomes the template for
            // good.
            Type boundType = OnCellValid != null ? UIPlaceholder.FindBoundType(OnCellValid.Method) : null;
            template = boundType != null ? UIPlaceholder.Create(boundType, root) : new GameObject("Cell", typeof(RectTransform));
            if (boundType != null) UIPlaceholder.AddRootComponents(boundType, template, OnCellValid.Method);
            // 格子本身是一个控件（回调里rObj.GetComponent<T>()）：空白格子挂上它
            Type cellType = boundType == null && OnCellValid != null ? UIPlaceholder.FindCellComponent(OnCellValid.Method) : null;
            if (cellType != null && template.GetComponent(cellType) == null) template.AddComponent(cellType);
            template.transform.SetParent(root, false);
        }
        template.SetActive(false);
    }
}
