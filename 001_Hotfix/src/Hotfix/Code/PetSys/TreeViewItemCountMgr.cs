// The tree of a LoopListView2 page list (the game's generic form of SuperScrollView's tree-view helper,
// in the global namespace where PetManager and the panels find it): tree items with data and child data,
// that expand and collapse, counted as one flat list of items.
using System.Collections.Generic;

public class TreeViewItemCountData<T>
{
    public int mTreeItemIndex;
    public int mChildCount;
    internal bool mIsExpand;
    internal int mBeginIndex;
    public T mData;
    public List<T> childDataList = new List<T>();

    internal int mEndIndex => mIsExpand ? mBeginIndex + mChildCount : mBeginIndex;
    internal int TotalCount => mIsExpand ? mChildCount + 1 : 1;

    public bool IsChild(int totalIndex) => totalIndex != mBeginIndex;
    public int GetChildIndex(int totalIndex) => IsChild(totalIndex) ? totalIndex - mBeginIndex - 1 : -1;

    public T GetChildDataByIndex(int totalIndex)
    {
        int i = GetChildIndex(totalIndex);
        return i >= 0 && i < childDataList.Count ? childDataList[i] : default;
    }

    public void AddChildData(T data) => childDataList.Add(data);
}

public class TreeViewItemCountMgr<T>
{
    readonly List<TreeViewItemCountData<T>> items = new List<TreeViewItemCountData<T>>();

    public int TreeViewItemCount => items.Count;

    public TreeViewItemCountData<T> AddTreeItem(int count, bool isExpand, T data)
    {
        var item = new TreeViewItemCountData<T> { mTreeItemIndex = items.Count, mChildCount = count, mIsExpand = isExpand, mData = data };
        items.Add(item);
        Recount();
        return item;
    }

    public void Clear() => items.Clear();

    public TreeViewItemCountData<T> GetTreeItem(int treeIndex) => treeIndex >= 0 && treeIndex < items.Count ? items[treeIndex] : null;

    public bool IsTreeItemExpand(int treeIndex) => GetTreeItem(treeIndex)?.mIsExpand ?? false;

    public void SetItemExpand(int treeIndex, bool expand)
    {
        var item = GetTreeItem(treeIndex);
        if (item == null) return;
        item.mIsExpand = expand;
        Recount();
    }

    /// <summary>Expands the tree item and collapses all the others.</summary>
    public void SetOtherUnExpand(int treeIndex)
    {
        foreach (var item in items) item.mIsExpand = item.mTreeItemIndex == treeIndex;
        Recount();
    }

    public int GetTotalItemAndChildCount()
    {
        int n = 0;
        foreach (var item in items) n += item.TotalCount;
        return n;
    }

    /// <summary>The tree item that the flat index falls in (the item itself or one of its shown children).</summary>
    public TreeViewItemCountData<T> QueryTreeItemByTotalIndex(int totalIndex)
    {
        if (totalIndex < 0) return null;
        foreach (var item in items)
            if (totalIndex >= item.mBeginIndex && totalIndex <= item.mEndIndex) return item;
        return null;
    }

    void Recount()
    {
        int begin = 0;
        foreach (var item in items)
        {
            item.mBeginIndex = begin;
            begin += item.TotalCount;
        }
    }
}
