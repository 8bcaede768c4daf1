// Stand-in for SuperScrollView's LoopStaggeredGridView and LoopStaggeredGridViewItem (SuperScrollView):
// items of different lengths in mColumnOrRowCount columns (each goes to the shortest), asked for by index.
using System;
using UnityEngine;

namespace SuperScrollView
{
    public class GridViewLayoutParam
    {
        public int mColumnOrRowCount = 0;
        public float mItemWidthOrHeight = 0;
        public float mPadding1 = 0;
        public float mPadding2 = 0;
    }

    public class LoopStaggeredGridViewItem : MonoBehaviour, ILoopItem
    {
        RectTransform cached;

        public bool IsInitHandlerCalled { get; set; }
        public int ItemIndex { get; set; } = -1;
        string ILoopItem.ItemPrefabName { get; set; }
        public RectTransform CachedRectTransform => cached != null ? cached : (cached = transform as RectTransform);
    }

    public class LoopStaggeredGridView : MonoBehaviour
    {
        LoopViewCore<LoopStaggeredGridViewItem> core;

        LoopViewCore<LoopStaggeredGridViewItem> Core => core ?? (core = new LoopViewCore<LoopStaggeredGridViewItem>(this));

        public void InitListView(int itemTotalCount, GridViewLayoutParam layoutParam,
            Func<LoopStaggeredGridView, int, LoopStaggeredGridViewItem> onGetItemByItemIndex)
        {
            // A missing or non-positive column count falls back to one column in this stub,
            // whereas SuperScrollView's own view rejects such a layout parameter and does not set
            // up the list.
            Core.columns = layoutParam != null && layoutParam.mColumnOrRowCount > 0 ? layoutParam.mColumnOrRowCount : 1;
            if (layoutParam != null)
            {
                Core.crossPadding1 = layoutParam.mPadding1;
                Core.crossPadding2 = layoutParam.mPadding2;
                Core.crossItemSize = layoutParam.mItemWidthOrHeight;
            }
            Core.getItem = index => onGetItemByItemIndex(this, index);
            Core.Init(itemTotalCount);
        }

        public LoopStaggeredGridViewItem NewListViewItem(string itemPrefabName) => Core.New(itemPrefabName);
        public void SetListItemCount(int itemCount, bool resetPos = true) => Core.SetCount(itemCount, resetPos);
        public void RefreshAllShownItem() => Core.RefreshAll();
        public void MovePanelToItemIndex(int itemIndex, float offset) => Core.MoveTo(itemIndex, offset);

        void Update() => core?.Update();
    }
}
