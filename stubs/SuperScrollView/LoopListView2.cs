// Stand-in for SuperScrollView's LoopListView2 and LoopListViewItem2 (SuperScrollView): a list on a
// ScrollRect that asks its callback for the item of each index in view, with snapping to the nearest item.
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace SuperScrollView
{
    public enum ItemCornerEnum { LeftBottom = 0, LeftTop, RightTop, RightBottom }

    public class LoopListViewInitParam
    {
        public float mSnapVecThreshold = 145;

        public static LoopListViewInitParam CopyDefaultInitParam() => new LoopListViewInitParam();
    }

    public class LoopListViewItem2 : MonoBehaviour, ILoopItem
    {
        RectTransform cached;

        public bool IsInitHandlerCalled { get; set; }
        public int ItemIndex { get; set; } = -1;
        string ILoopItem.ItemPrefabName { get; set; }
        public RectTransform CachedRectTransform => cached != null ? cached : (cached = transform as RectTransform);
    }

    public class LoopListView2 : MonoBehaviour, IBeginDragHandler, IEndDragHandler, IDragHandler
    {
        LoopViewCore<LoopListViewItem2> core;

        public Action mOnBeginDragAction;
        public Action mOnDragingAction;
        public Action mOnEndDragAction;
        public Action<LoopListView2, LoopListViewItem2> mOnSnapNearestChanged;

        LoopViewCore<LoopListViewItem2> Core => core ?? (core = new LoopViewCore<LoopListViewItem2>(this)
        {
            onNearestChanged = item => mOnSnapNearestChanged?.Invoke(this, item)
        });

        public ScrollRect ScrollRect => Core.ScrollRect;
        public int CurSnapNearestItemIndex => Core.NearestIndex;

        public void InitListView(int itemTotalCount, Func<LoopListView2, int, LoopListViewItem2> onGetItemByIndex, LoopListViewInitParam initParam = null)
        {
            Core.getItem = index => onGetItemByIndex(this, index);
            Core.Init(itemTotalCount);
        }

        public LoopListViewItem2 NewListViewItem(string itemPrefabName) => Core.New(itemPrefabName);

        public void SetListItemCount(int itemCount, bool resetPos = true) => Core.SetCount(itemCount, resetPos);
        public void RefreshAllShownItem() => Core.RefreshAll();
        public void MovePanelToItemIndex(int itemIndex, float offset) => Core.MoveTo(itemIndex, offset);
        public LoopListViewItem2 GetShownItemByItemIndex(int itemIndex) => Core.Get(itemIndex);
        public Vector3 GetItemCornerPosInViewPort(LoopListViewItem2 item, ItemCornerEnum corner = ItemCornerEnum.LeftBottom) => Core.CornerInViewport(item, (int)corner);

        /// <summary>Snaps the view to the item (at once: there is no frame-by-frame glide here).</summary>
        public void SetSnapTargetItemIndex(int itemIndex) => Core.CenterOn(itemIndex);

        /// <summary>Forgets a snap in progress: snapping is done at once here, so there is none.</summary>
        public void ClearSnapData() { }

        public void OnBeginDrag(PointerEventData eventData) => mOnBeginDragAction?.Invoke();
        public void OnDrag(PointerEventData eventData) => mOnDragingAction?.Invoke();
        public void OnEndDrag(PointerEventData eventData) => mOnEndDragAction?.Invoke();

        void Update() => core?.Update();
    }
}
