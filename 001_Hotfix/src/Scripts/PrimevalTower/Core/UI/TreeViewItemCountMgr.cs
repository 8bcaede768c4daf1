using System.Collections.Generic;

/// <summary>
/// 树形列表的页数据（一级页或二级子项）
/// </summary>
public struct TreePageData
{
    public int index;
    public int fatherIndex;
    public string name;
}

/// <summary>
/// 树形列表的一项：自身数据、子项数据、展开状态，以及在展开后整表中的起止序号
/// </summary>
public class TreeViewItemCountData<T>
{
    public int mTreeItemIndex;
    public int mChildCount;
    public bool mIsExpand;
    public int mBeginIndex;
    public int mEndIndex;
    public T mData;

    private readonly List<T> childDatas = new List<T>();

    public void AddChildData(T data)
    {
        childDatas.Add(data);
    }

    /// <summary>
    /// 整表序号是否落在子项上（不是本项自身）
    /// </summary>
    public bool IsChild(int totalIndex)
    {
        return totalIndex != mBeginIndex;
    }

    public int GetChildIndex(int totalIndex)
    {
        return totalIndex - mBeginIndex - 1;
    }

    public T GetChildDataByIndex(int totalIndex)
    {
        int childIndex = GetChildIndex(totalIndex);
        if (childIndex < 0 || childIndex >= childDatas.Count)
        {
            return default(T);
        }
        return childDatas[childIndex];
    }

    public int TotalCount
    {
        get { return 1 + (mIsExpand ? mChildCount : 0); }
    }
}

/// <summary>
/// 树形列表的项管理：按展开状态把各项与子项排成一张整表，按整表序号查询所属项
/// </summary>
public class TreeViewItemCountMgr<T>
{
    private readonly List<TreeViewItemCountData<T>> items = new List<TreeViewItemCountData<T>>();
    private bool dirty = true;

    public int TreeViewItemCount
    {
        get { return items.Count; }
    }

    public TreeViewItemCountData<T> AddTreeItem(int childCount, bool isExpand, T data)
    {
        var item = new TreeViewItemCountData<T>
        {
            mTreeItemIndex = items.Count,
            mChildCount = childCount,
            mIsExpand = isExpand,
            mData = data,
        };
        items.Add(item);
        dirty = true;
        return item;
    }

    public void Clear()
    {
        items.Clear();
        dirty = true;
    }

    public TreeViewItemCountData<T> GetTreeItem(int treeIndex)
    {
        if (treeIndex < 0 || treeIndex >= items.Count)
        {
            return null;
        }
        return items[treeIndex];
    }

    public void SetItemExpand(int treeIndex, bool expand)
    {
        var item = GetTreeItem(treeIndex);
        if (item != null && item.mIsExpand != expand)
        {
            item.mIsExpand = expand;
            dirty = true;
        }
    }

    public int GetTotalItemAndChildCount()
    {
        updateIndex();
        return items.Count == 0 ? 0 : items[items.Count - 1].mEndIndex + 1;
    }

    public TreeViewItemCountData<T> QueryTreeItemByTotalIndex(int totalIndex)
    {
        updateIndex();
        for (int i = 0; i < items.Count; i++)
        {
            if (totalIndex >= items[i].mBeginIndex && totalIndex <= items[i].mEndIndex)
            {
                return items[i];
            }
        }
        return null;
    }

    private void updateIndex()
    {
        if (!dirty)
        {
            return;
        }
        dirty = false;
        int index = 0;
        for (int i = 0; i < items.Count; i++)
        {
            items[i].mBeginIndex = index;
            index += items[i].TotalCount;
            items[i].mEndIndex = index - 1;
        }
    }
}
