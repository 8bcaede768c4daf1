// Stand-in for SuperScrollView's virtualized list engine (SuperScrollView): lays the items of a
// LoopListView2 / LoopStaggeredGridView out under the ScrollRect's content, asks the item callback for
// each index in the viewport, recycles the items that leave it, and clones items from their prefab by name.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace SuperScrollView
{
    internal interface ILoopItem
    {
        RectTransform CachedRectTransform { get; }
        int ItemIndex { get; set; }
        string ItemPrefabName { get; set; }
        GameObject gameObject { get; }
    }

    internal sealed class LoopViewCore<TItem> where TItem : Component, ILoopItem
    {
        readonly MonoBehaviour owner;
        readonly List<TItem> shown = new List<TItem>();
        readonly Dictionary<string, Stack<TItem>> pool = new Dictionary<string, Stack<TItem>>();
        readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
        readonly Dictionary<int, float> sizes = new Dictionary<int, float>();
        internal Func<int, TItem> getItem;
        internal int count;
        internal int columns = 1;
        internal float padding;
        internal float crossPadding1, crossPadding2, crossItemSize;
        internal bool initialized;
        float defaultSize;
        float lastOffset = float.NaN, lastView = float.NaN;
        int nearest = -1;
        internal Action<TItem> onNearestChanged;

        internal LoopViewCore(MonoBehaviour owner) { this.owner = owner; }

        internal ScrollRect ScrollRect => owner.GetComponent<ScrollRect>();
        internal int NearestIndex => nearest;

        RectTransform Content
        {
            get
            {
                var sr = ScrollRect;
                if (sr != null && sr.content != null) return sr.content;
                return owner.transform as RectTransform;
            }
        }

        bool Vertical { get { var sr = ScrollRect; return sr == null || sr.vertical || !sr.horizontal; } }

        float ViewLength
        {
            get
            {
                var sr = ScrollRect;
                RectTransform view = sr != null && sr.viewport != null ? sr.viewport : owner.transform as RectTransform;
                if (view == null) return 0;
                return Vertical ? view.rect.height : view.rect.width;
            }
        }

        float Offset
        {
            get
            {
                var c = Content;
                if (c == null || c == owner.transform) return 0;
                return Vertical ? c.anchoredPosition.y : -c.anchoredPosition.x;
            }
            set
            {
                var c = Content;
                if (c == null || c == owner.transform) return;
                var p = c.anchoredPosition;
                if (Vertical) p.y = value; else p.x = -value;
                c.anchoredPosition = p;
            }
        }

        float SizeOf(int index) => sizes.TryGetValue(index, out var s) ? s : defaultSize;

        float Measure(TItem item)
        {
            var r = item.CachedRectTransform;
            if (r == null) return 0;
            return Vertical ? r.rect.height : r.rect.width;
        }

        /// <summary>Start of each index along the scroll axis and its column (items go to the shortest column).</summary>
        void Layout(int upTo, float[] start, int[] column, out float total)
        {
            var colLength = new float[Math.Max(1, columns)];
            for (int i = 0; i < upTo; i++)
            {
                int c = 0;
                for (int k = 1; k < colLength.Length; k++) if (colLength[k] < colLength[c]) c = k;
                start[i] = colLength[c];
                column[i] = c;
                colLength[c] += SizeOf(i) + padding;
            }
            total = 0;
            foreach (var l in colLength) if (l > total) total = l;
        }

        /// <summary>Shows the items in the viewport: recycles the ones outside, asks the callback for the missing
        /// ones in index order, measuring each new item before deciding whether the next one is still in view.</summary>
        internal void Fill()
        {
            if (!initialized || getItem == null) return;
            Walk(false);
            Walk(true);
            Walk(false);
            var start = new float[count];
            var column = new int[count];
            Layout(count, start, column, out float total);
            Place(start, column, total);
            lastOffset = Offset;
            lastView = ViewLength;
            UpdateNearest();
        }

        /// <summary>Goes down the list with the known sizes; keeps (and with <paramref name="ask"/> gets) the items in view,
        /// recycles the others.</summary>
        void Walk(bool ask)
        {
            float view = ViewLength, offset = Offset;
            bool all = view <= 0;
            var colLength = new float[Math.Max(1, columns)];
            var wanted = new HashSet<int>();
            for (int i = 0; i < count; i++)
            {
                int c = 0;
                for (int k = 1; k < colLength.Length; k++) if (colLength[k] < colLength[c]) c = k;
                float at = colLength[c];
                if (!all && at >= offset + view) break;
                if (all || at + Math.Max(SizeOf(i), 0.001f) > offset)
                {
                    TItem item = Get(i);
                    if (item == null && ask)
                    {
                        item = getItem(i);
                        if (item == null) break;
                        Show(item, i);
                    }
                    if (item != null && (all || at + Math.Max(SizeOf(i), 0.001f) > offset)) wanted.Add(i);
                }
                colLength[c] += SizeOf(i) + padding;
            }
            foreach (var item in shown.ToArray())
                if (item == null || !wanted.Contains(item.ItemIndex)) { shown.Remove(item); Recycle(item); }
            Order();
        }

        /// <summary>Keeps the shown items in index order, also as children of the content (what the Player's tree lists).</summary>
        void Order()
        {
            shown.Sort((a, b) => a.ItemIndex.CompareTo(b.ItemIndex));
            foreach (var item in shown) item.transform.SetAsLastSibling();
        }

        void Show(TItem item, int i)
        {
            item.ItemIndex = i;
            item.gameObject.SetActive(true);
            shown.Add(item);
            float size = Measure(item);
            sizes[i] = size;
            if (defaultSize <= 0 && size > 0) defaultSize = size;
        }

        /// <summary>Puts each shown item at its place along the scroll axis, in its column across it, and sizes the content.</summary>
        void Place(float[] start, int[] column, float total)
        {
            var c = Content;
            float across = c != null ? (Vertical ? c.rect.width : c.rect.height) : 0;
            int cols = Math.Max(1, columns);
            float colSize = crossItemSize > 0 ? crossItemSize : (across - crossPadding1 - crossPadding2) / cols;
            float gap = cols > 1 && crossItemSize > 0 ? (across - crossPadding1 - crossPadding2 - cols * crossItemSize) / (cols - 1) : 0;
            foreach (var item in shown)
            {
                int i = item.ItemIndex;
                if (i < 0 || i >= start.Length) continue;
                var r = item.CachedRectTransform;
                if (r == null) continue;
                float side = crossPadding1 + column[i] * (colSize + Math.Max(0, gap));
                r.anchoredPosition = Vertical ? new Vector2(side, -start[i]) : new Vector2(start[i], -side);
            }
            if (c != null && c != owner.transform)
            {
                var s = c.sizeDelta;
                if (Vertical) s.y = total; else s.x = total;
                c.sizeDelta = s;
            }
        }

        /// <summary>The snap item: the shown item whose start is nearest the viewport's start (the list view's default snap
        /// pivots, at the start edges; a page list's page in view).</summary>
        void UpdateNearest()
        {
            float at = Offset;
            int best = -1;
            float bestDist = float.MaxValue;
            var start = new float[count];
            var column = new int[count];
            Layout(count, start, column, out _);
            foreach (var item in shown)
            {
                int i = item.ItemIndex;
                float d = Math.Abs(start[i] - at);
                if (d < bestDist) { bestDist = d; best = i; }
            }
            if (best == nearest) return;
            nearest = best;
            var nearestItem = Get(best);
            if (nearestItem != null) onNearestChanged?.Invoke(nearestItem);
        }

        /// <summary>Re-reads the scroll position every frame; a moved content shows other items.</summary>
        internal void Update()
        {
            if (!initialized) return;
            if (!(Offset != lastOffset || ViewLength != lastView)) return;
            lastOffset = Offset;
            lastView = ViewLength;
            Fill();
        }

        /// <summary>Takes the count; the items are asked for on the view's next frame, as the list view's own update does.</summary>
        internal void Init(int newCount)
        {
            if (Content != owner.transform) ToStart(Content);
            initialized = true;
            count = Math.Max(0, newCount);
            lastOffset = float.NaN;
        }

        internal void SetCount(int newCount, bool resetPos)
        {
            if (Math.Max(0, newCount) == count) return;     // an unchanged count keeps the view as it is
            count = Math.Max(0, newCount);
            foreach (var k in new List<int>(sizes.Keys)) if (k >= count) sizes.Remove(k);
            if (resetPos) MoveTo(0, 0);
            else Fill();
        }

        /// <summary>Asks again for the items shown (as many, from the first shown index); a view showing none asks nothing.
        /// Called from an item callback, it sees only the items asked for before that one.</summary>
        internal void RefreshAll()
        {
            if (shown.Count == 0) return;
            int first = shown[0].ItemIndex, n = shown.Count;
            foreach (var item in shown.ToArray()) Recycle(item);
            shown.Clear();
            for (int i = first; i < first + n && i < count; i++)
            {
                TItem item = getItem(i);
                if (item == null) break;
                Show(item, i);
            }
            Order();
            lastOffset = float.NaN;
        }

        /// <summary>Scrolls so that the item starts <paramref name="offset"/> below the viewport's start.</summary>
        internal void MoveTo(int index, float offset)
        {
            foreach (var item in shown.ToArray()) Recycle(item);
            shown.Clear();
            index = Math.Max(0, Math.Min(index, count - 1));
            var start = new float[count];
            var column = new int[count];
            Layout(count, start, column, out float total);
            float pos = count > 0 ? start[index] - offset : 0;
            float view = ViewLength;
            if (view > 0 && pos > total - view) pos = total - view;
            Offset = Math.Max(0, pos);
            Fill();
        }

        /// <summary>Snaps to the item: scrolls so that it starts at the viewport's start.</summary>
        internal void CenterOn(int index)
        {
            if (count <= 0) return;
            index = Math.Max(0, Math.Min(index, count - 1));
            var start = new float[count];
            var column = new int[count];
            Layout(count, start, column, out _);
            Offset = Math.Max(0, start[index]);
            Fill();
        }

        /// <summary>A corner of the item (0 left-bottom, 1 left-top, 2 right-top, 3 right-bottom) in the viewport's local space.</summary>
        internal Vector3 CornerInViewport(TItem item, int corner)
        {
            var corners = new Vector3[4];
            item.CachedRectTransform.GetWorldCorners(corners);
            var sr = ScrollRect;
            Transform view = sr != null && sr.viewport != null ? sr.viewport : owner.transform;
            return view.InverseTransformPoint(corners[corner]);
        }

        /// <summary>Puts a rect's anchors and pivot on the scroll axis at the list's start edge (top, or left), as the list
        /// view does with its content and items: offsets along the axis are then measured from that edge.</summary>
        void ToStart(RectTransform r)
        {
            if (r == null) return;
            int axis = Vertical ? 1 : 0;
            float edge = Vertical ? 1f : 0f;
            Vector2 min = r.anchorMin, max = r.anchorMax, pivot = r.pivot;
            min[axis] = max[axis] = pivot[axis] = edge;
            r.anchorMin = min; r.anchorMax = max; r.pivot = pivot;
        }

        internal TItem Get(int index) => shown.Find(x => x != null && x.ItemIndex == index);

        /// <summary>A recycled item made from the prefab, or a new copy of the prefab (a child of the view with
        /// that name, else a blank placeholder), under the content.</summary>
        internal TItem New(string prefabName)
        {
            if (pool.TryGetValue(prefabName, out var stack))
                while (stack.Count > 0)
                {
                    var pooled = stack.Pop();
                    if (pooled != null) { pooled.gameObject.SetActive(true); return pooled; }
                }
            GameObject copy = UnityEngine.Object.Instantiate(Prefab(prefabName), Content != null ? Content : owner.transform, false);
            copy.name = prefabName;
            ToStart(copy.transform as RectTransform);
            var item = copy.GetComponent<TItem>();
            if (item == null) item = copy.AddComponent<TItem>();
            item.ItemPrefabName = prefabName;
            item.ItemIndex = -1;
            copy.SetActive(true);
            return item;
        }

        GameObject Prefab(string prefabName)
        {
            if (prefabs.TryGetValue(prefabName, out var prefab) && prefab != null) return prefab;
            prefab = FindChild(owner.transform, prefabName)?.gameObject;
            for (int i = 0; prefab == null && i < LoopViewPlaceholder.Creators.Count; i++)
            {
                prefab = LoopViewPlaceholder.Creators[i](owner.gameObject, prefabName);
                if (prefab != null)
                {
                    prefab.name = prefabName;
                    prefab.SetActive(false);
                    prefab.transform.SetParent(owner.transform, false);
                }
            }
            if (prefab == null)
            {
                prefab = new GameObject(prefabName, typeof(RectTransform));
                prefab.SetActive(false);
                prefab.transform.SetParent(owner.transform, false);
            }
            else if (prefab.activeSelf) prefab.SetActive(false);
            prefabs[prefabName] = prefab;
            return prefab;
        }

        static Transform FindChild(Transform parent, string name)
        {
            for (int i = 0; i < parent.childCount; i++)
            {
                var c = parent.GetChild(i);
                if (c.name == name) return c;
                var found = FindChild(c, name);
                if (found != null) return found;
            }
            return null;
        }

        void Recycle(TItem item)
        {
            if (item == null) return;
            item.gameObject.SetActive(false);
            string key = item.ItemPrefabName ?? "";
            if (!pool.TryGetValue(key, out var stack)) pool[key] = stack = new Stack<TItem>();
            if (!stack.Contains(item)) stack.Push(item);
        }
    }

    /// <summary>Makes the blank layout of an item prefab that the view doesn't hold, from the view and the prefab's
    /// name (added by the hotfix, which knows the item classes; each loaded copy adds its own and answers for its
    /// own views); when none answers, the item is a bare placeholder object.</summary>
    public static class LoopViewPlaceholder
    {
        public static readonly List<Func<GameObject, string, GameObject>> Creators = new List<Func<GameObject, string, GameObject>>();
    }
}
