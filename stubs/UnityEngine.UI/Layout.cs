// Stands in for the UnityEngine.UI layout system: ILayoutElement/ILayoutController, LayoutElement,
// LayoutUtility, LayoutRebuilder, the layout groups (horizontal, vertical, grid) and ContentSizeFitter.
// The groups place their active children in their rect (padding, spacing, alignment, child size control,
// force-expand); the fitter sizes its rect to the preferred size. A layout root lays its tree out each
// LateUpdate, and LayoutRebuilder.ForceRebuildLayoutImmediate does it at once.
using System;
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public interface ILayoutElement
    {
        void CalculateLayoutInputHorizontal();
        void CalculateLayoutInputVertical();
        float minWidth { get; }
        float preferredWidth { get; }
        float flexibleWidth { get; }
        float minHeight { get; }
        float preferredHeight { get; }
        float flexibleHeight { get; }
        int layoutPriority { get; }
    }

    public interface ILayoutController { void SetLayoutHorizontal(); void SetLayoutVertical(); }
    public interface ILayoutGroup : ILayoutController { }
    public interface ILayoutSelfController : ILayoutController { }
    public interface ILayoutIgnorer { bool ignoreLayout { get; } }

    public class LayoutElement : UIBehaviour, ILayoutElement, ILayoutIgnorer
    {
        [SerializeField] bool m_IgnoreLayout;
        [SerializeField] float m_MinWidth = -1, m_MinHeight = -1, m_PreferredWidth = -1, m_PreferredHeight = -1, m_FlexibleWidth = -1, m_FlexibleHeight = -1;
        /// <summary>
        /// Unity's LayoutElement has no maxWidth or maxHeight. In this stub they cap the preferred
        /// size LayoutUtility returns, so a layout here can come out smaller than Unity's with the
        /// same settings.
        /// </summary>
        [SerializeField] float m_MaxWidth = -1, m_MaxHeight = -1;
        [SerializeField] int m_LayoutPriority = 1;

        public virtual bool ignoreLayout { get => m_IgnoreLayout; set => m_IgnoreLayout = value; }
        public virtual void CalculateLayoutInputHorizontal() { }
        public virtual void CalculateLayoutInputVertical() { }
        public virtual float minWidth { get => m_MinWidth; set => m_MinWidth = value; }
        public virtual float minHeight { get => m_MinHeight; set => m_MinHeight = value; }
        public virtual float preferredWidth { get => m_PreferredWidth; set => m_PreferredWidth = value; }
        public virtual float preferredHeight { get => m_PreferredHeight; set => m_PreferredHeight = value; }
        public virtual float flexibleWidth { get => m_FlexibleWidth; set => m_FlexibleWidth = value; }
        public virtual float flexibleHeight { get => m_FlexibleHeight; set => m_FlexibleHeight = value; }
        public virtual int layoutPriority { get => m_LayoutPriority; set => m_LayoutPriority = value; }
        // the most the object may take (-1: no cap); the preferred size of the object is kept under it
        public virtual float maxWidth { get => m_MaxWidth; set => m_MaxWidth = value; }
        public virtual float maxHeight { get => m_MaxHeight; set => m_MaxHeight = value; }
    }

    public static class LayoutUtility
    {
        public static float GetMinSize(RectTransform rect, int axis) => axis == 0 ? GetMinWidth(rect) : GetMinHeight(rect);
        public static float GetPreferredSize(RectTransform rect, int axis) => axis == 0 ? GetPreferredWidth(rect) : GetPreferredHeight(rect);
        public static float GetFlexibleSize(RectTransform rect, int axis) => axis == 0 ? GetFlexibleWidth(rect) : GetFlexibleHeight(rect);
        public static float GetMinWidth(RectTransform rect) => GetLayoutProperty(rect, e => e.minWidth, 0);
        public static float GetMinHeight(RectTransform rect) => GetLayoutProperty(rect, e => e.minHeight, 0);
        public static float GetPreferredWidth(RectTransform rect) => Cap(rect, 0, Math.Max(GetLayoutProperty(rect, e => e.minWidth, 0), GetLayoutProperty(rect, e => e.preferredWidth, 0)));
        public static float GetPreferredHeight(RectTransform rect) => Cap(rect, 1, Math.Max(GetLayoutProperty(rect, e => e.minHeight, 0), GetLayoutProperty(rect, e => e.preferredHeight, 0)));

        static float Cap(RectTransform rect, int axis, float size)
        {
            var le = rect != null ? rect.GetComponent<LayoutElement>() : null;
            float max = le == null || !le.isActiveAndEnabled ? -1 : axis == 0 ? le.maxWidth : le.maxHeight;
            return max >= 0 ? Math.Min(size, max) : size;
        }
        public static float GetFlexibleWidth(RectTransform rect) => GetLayoutProperty(rect, e => e.flexibleWidth, 0);
        public static float GetFlexibleHeight(RectTransform rect) => GetLayoutProperty(rect, e => e.flexibleHeight, 0);

        // the value of the layout element with the highest priority that sets it (>= 0); else the default
        public static float GetLayoutProperty(RectTransform rect, Func<ILayoutElement, float> property, float defaultValue)
        {
            if (rect == null) return 0;
            float value = defaultValue; int priority = int.MinValue;
            foreach (var c in rect.GetComponents<Component>())
            {
                if (!(c is ILayoutElement e)) continue;
                if (c is Behaviour b && !b.isActiveAndEnabled) continue;
                float v = property(e);
                if (v < 0) continue;
                if (e.layoutPriority > priority) { priority = e.layoutPriority; value = v; }
                else if (e.layoutPriority == priority && v > value) value = v;
            }
            return value;
        }
    }

    public static class LayoutRebuilder
    {
        // lays out the tree under the given rect: sizes bottom-up, then places top-down, width before height
        public static void ForceRebuildLayoutImmediate(RectTransform layoutRoot)
        {
            if (layoutRoot == null) return;
            for (int axis = 0; axis < 2; axis++)
            {
                Calculate(layoutRoot, axis);
                Apply(layoutRoot, axis);
            }
        }

        public static void MarkLayoutForRebuild(RectTransform rect)
        {
            if (rect == null) return;
            RectTransform root = rect;
            for (Transform t = rect.parent; t is RectTransform p && HasGroup(p); t = t.parent) root = p;
            // Unity's MarkLayoutForRebuild only queues the root for the next canvas update. This
            // stub lays the root out at once, so the new sizes can be read right after the call.
            ForceRebuildLayoutImmediate(root);
        }

        static bool HasGroup(RectTransform rect)
        {
            foreach (var c in rect.GetComponents<Component>()) if (c is ILayoutGroup && c is Behaviour b && b.isActiveAndEnabled) return true;
            return false;
        }

        static void Calculate(RectTransform rect, int axis)
        {
            if (!rect.gameObject.activeInHierarchy) return;
            for (int i = 0; i < rect.childCount; i++) if (rect.GetChild(i) is RectTransform child) Calculate(child, axis);
            foreach (var c in rect.GetComponents<Component>())
                if (c is ILayoutElement e && (!(c is Behaviour b) || b.isActiveAndEnabled))
                {
                    if (axis == 0) e.CalculateLayoutInputHorizontal(); else e.CalculateLayoutInputVertical();
                }
        }

        static void Apply(RectTransform rect, int axis)
        {
            if (!rect.gameObject.activeInHierarchy) return;
            // self controllers (fitters) first, then the groups that place the children
            foreach (var c in rect.GetComponents<Component>())
                if (c is ILayoutSelfController s && (!(c is Behaviour b) || b.isActiveAndEnabled)) { if (axis == 0) s.SetLayoutHorizontal(); else s.SetLayoutVertical(); }
            foreach (var c in rect.GetComponents<Component>())
                if (c is ILayoutController l && !(c is ILayoutSelfController) && (!(c is Behaviour b) || b.isActiveAndEnabled)) { if (axis == 0) l.SetLayoutHorizontal(); else l.SetLayoutVertical(); }
            for (int i = 0; i < rect.childCount; i++) if (rect.GetChild(i) is RectTransform child) Apply(child, axis);
        }
    }

    public abstract class LayoutGroup : UIBehaviour, ILayoutElement, ILayoutGroup
    {
        [SerializeField] protected RectOffset m_Padding = new RectOffset();
        [SerializeField] protected TextAnchor m_ChildAlignment = TextAnchor.UpperLeft;
        [NonSerialized] readonly List<RectTransform> m_RectChildren = new List<RectTransform>();
        [NonSerialized] Vector2 m_TotalMin, m_TotalPreferred, m_TotalFlexible;

        /// <summary>
        /// Unity's setters here and in the derived groups mark the layout dirty. These setters only
        /// store the value, so nothing moves until the root's next LateUpdate or a forced rebuild.
        /// </summary>
        public RectOffset padding { get => m_Padding; set => m_Padding = value; }
        public TextAnchor childAlignment { get => m_ChildAlignment; set => m_ChildAlignment = value; }
        protected RectTransform rectTransform => transform as RectTransform;
        protected List<RectTransform> rectChildren => m_RectChildren;

        public virtual float minWidth => m_TotalMin.x;
        public virtual float preferredWidth => m_TotalPreferred.x;
        public virtual float flexibleWidth => m_TotalFlexible.x;
        public virtual float minHeight => m_TotalMin.y;
        public virtual float preferredHeight => m_TotalPreferred.y;
        public virtual float flexibleHeight => m_TotalFlexible.y;
        public virtual int layoutPriority => 0;

        public virtual void CalculateLayoutInputHorizontal()
        {
            m_RectChildren.Clear();
            for (int i = 0; i < transform.childCount; i++)
            {
                var rect = transform.GetChild(i) as RectTransform;
                if (rect == null || !rect.gameObject.activeInHierarchy) continue;
                var ignorer = rect.GetComponent<ILayoutIgnorer>();
                if (ignorer != null && ignorer.ignoreLayout && (!(ignorer is Behaviour b) || b.isActiveAndEnabled)) continue;
                m_RectChildren.Add(rect);
            }
        }
        public abstract void CalculateLayoutInputVertical();
        public abstract void SetLayoutHorizontal();
        public abstract void SetLayoutVertical();

        protected void SetLayoutInputForAxis(float totalMin, float totalPreferred, float totalFlexible, int axis)
        {
            m_TotalMin[axis] = totalMin; m_TotalPreferred[axis] = totalPreferred; m_TotalFlexible[axis] = totalFlexible;
        }

        protected float GetTotalMinSize(int axis) => m_TotalMin[axis];
        protected float GetTotalPreferredSize(int axis) => m_TotalPreferred[axis];
        protected float GetTotalFlexibleSize(int axis) => m_TotalFlexible[axis];

        // where a block of the given size starts along the axis, by the child alignment
        protected float GetStartOffset(int axis, float requiredSpaceWithoutPadding)
        {
            float required = requiredSpaceWithoutPadding + (axis == 0 ? padding.horizontal : padding.vertical);
            float available = rectTransform.rect.size[axis];
            float surplus = available - required;
            return (axis == 0 ? padding.left : padding.top) + surplus * GetAlignmentOnAxis(axis);
        }

        protected float GetAlignmentOnAxis(int axis)
        {
            int a = (int)childAlignment;
            return axis == 0 ? (a % 3) * 0.5f : (a / 3) * 0.5f;
        }

        // places a child by its top-left corner, measured from the group's top-left corner
        protected void SetChildAlongAxis(RectTransform rect, int axis, float pos) => SetChildAlongAxis(rect, axis, pos, rect.rect.size[axis]);

        protected void SetChildAlongAxis(RectTransform rect, int axis, float pos, float size)
        {
            if (rect == null) return;
            Vector2 aMin = rect.anchorMin, aMax = rect.anchorMax;
            aMin[axis] = aMax[axis] = axis == 0 ? 0f : 1f;
            rect.anchorMin = aMin; rect.anchorMax = aMax;
            Vector2 sd = rect.sizeDelta; sd[axis] = size; rect.sizeDelta = sd;
            Vector2 ap = rect.anchoredPosition;
            ap[axis] = axis == 0 ? pos + size * rect.pivot.x : -pos - size * (1f - rect.pivot.y);
            rect.anchoredPosition = ap;
        }

        protected void SetLayoutInputSize(int axis, float size)
        {
            var rt = rectTransform;
            Vector2 sd = rt.sizeDelta;
            sd[axis] = size;
            rt.sizeDelta = sd;
        }

        // a layout root lays out its tree each frame, as Unity's canvas update would when it is dirty
        protected virtual void LateUpdate()
        {
            var parent = transform.parent as RectTransform;
            if (parent != null && parent.GetComponent<ILayoutGroup>() is Behaviour b && b.isActiveAndEnabled) return;
            LayoutRebuilder.ForceRebuildLayoutImmediate(rectTransform);
        }

        /// <summary>
        /// This is empty in the stub, while Unity's SetDirty marks an active group for rebuild. The
        /// LateUpdate above lays the tree out every frame instead.
        /// </summary>
        protected void SetDirty() { }
    }

    public abstract class HorizontalOrVerticalLayoutGroup : LayoutGroup
    {
        [SerializeField] protected float m_Spacing;
        [SerializeField] protected bool m_ChildForceExpandWidth = true, m_ChildForceExpandHeight = true;
        [SerializeField] protected bool m_ChildControlWidth = true, m_ChildControlHeight = true;
        [SerializeField] protected bool m_ChildScaleWidth, m_ChildScaleHeight;
        [SerializeField] protected bool m_ReverseArrangement;

        public float spacing { get => m_Spacing; set => m_Spacing = value; }
        public bool childForceExpandWidth { get => m_ChildForceExpandWidth; set => m_ChildForceExpandWidth = value; }
        public bool childForceExpandHeight { get => m_ChildForceExpandHeight; set => m_ChildForceExpandHeight = value; }
        public bool childControlWidth { get => m_ChildControlWidth; set => m_ChildControlWidth = value; }
        public bool childControlHeight { get => m_ChildControlHeight; set => m_ChildControlHeight = value; }
        /// <summary>
        /// ChildSizes and SetChildrenAlongAxis never read childScaleWidth or childScaleHeight. In
        /// Unity, when these are set, a child's sizes are multiplied by its local scale on that
        /// axis.
        /// </summary>
        public bool childScaleWidth { get => m_ChildScaleWidth; set => m_ChildScaleWidth = value; }
        public bool childScaleHeight { get => m_ChildScaleHeight; set => m_ChildScaleHeight = value; }
        public bool reverseArrangement { get => m_ReverseArrangement; set => m_ReverseArrangement = value; }

        void ChildSizes(RectTransform child, int axis, bool control, bool expand, out float min, out float pref, out float flex)
        {
            if (!control) { min = child.sizeDelta[axis]; pref = min; flex = 0; }
            else { min = LayoutUtility.GetMinSize(child, axis); pref = LayoutUtility.GetPreferredSize(child, axis); flex = LayoutUtility.GetFlexibleSize(child, axis); }
            if (expand) flex = Math.Max(flex, 1);
        }

        protected void CalcAlongAxis(int axis, bool isVertical)
        {
            float combinedPadding = axis == 0 ? padding.horizontal : padding.vertical;
            bool control = axis == 0 ? m_ChildControlWidth : m_ChildControlHeight;
            bool expand = axis == 0 ? m_ChildForceExpandWidth : m_ChildForceExpandHeight;
            float totalMin = combinedPadding, totalPref = combinedPadding, totalFlex = 0;
            bool alongOther = isVertical ^ (axis == 1);
            for (int i = 0; i < rectChildren.Count; i++)
            {
                ChildSizes(rectChildren[i], axis, control, expand, out float min, out float pref, out float flex);
                if (alongOther)
                {
                    totalMin = Math.Max(min + combinedPadding, totalMin);
                    totalPref = Math.Max(pref + combinedPadding, totalPref);
                    totalFlex = Math.Max(flex, totalFlex);
                }
                else
                {
                    totalMin += min + spacing; totalPref += pref + spacing; totalFlex += flex;
                }
            }
            if (!alongOther && rectChildren.Count > 0) { totalMin -= spacing; totalPref -= spacing; }
            totalPref = Math.Max(totalMin, totalPref);
            SetLayoutInputForAxis(totalMin, totalPref, totalFlex, axis);
        }

        protected void SetChildrenAlongAxis(int axis, bool isVertical)
        {
            float size = rectTransform.rect.size[axis];
            bool control = axis == 0 ? m_ChildControlWidth : m_ChildControlHeight;
            bool expand = axis == 0 ? m_ChildForceExpandWidth : m_ChildForceExpandHeight;
            float alignment = GetAlignmentOnAxis(axis);
            bool alongOther = isVertical ^ (axis == 1);
            int start = m_ReverseArrangement ? rectChildren.Count - 1 : 0, end = m_ReverseArrangement ? -1 : rectChildren.Count, step = m_ReverseArrangement ? -1 : 1;
            if (alongOther)
            {
                float inner = size - (axis == 0 ? padding.horizontal : padding.vertical);
                for (int i = start; i != end; i += step)
                {
                    var child = rectChildren[i];
                    ChildSizes(child, axis, control, expand, out float min, out float pref, out float flex);
                    float req = Mathf.Clamp(inner, min, flex > 0 ? size : pref);
                    float startOffset = GetStartOffset(axis, req);
                    if (control) SetChildAlongAxis(child, axis, startOffset, req);
                    else SetChildAlongAxis(child, axis, startOffset + (req - child.sizeDelta[axis]) * alignment);
                }
            }
            else
            {
                float pos = axis == 0 ? padding.left : padding.top;
                float itemFlexMultiplier = 0, minMaxLerp = 0;
                float surplus = size - GetTotalPreferredSize(axis);
                if (surplus > 0)
                {
                    if (GetTotalFlexibleSize(axis) == 0) pos = GetStartOffset(axis, GetTotalPreferredSize(axis) - (axis == 0 ? padding.horizontal : padding.vertical));
                    else if (GetTotalFlexibleSize(axis) > 0) itemFlexMultiplier = surplus / GetTotalFlexibleSize(axis);
                }
                if (GetTotalMinSize(axis) != GetTotalPreferredSize(axis))
                    minMaxLerp = Mathf.Clamp01((size - GetTotalMinSize(axis)) / (GetTotalPreferredSize(axis) - GetTotalMinSize(axis)));
                for (int i = start; i != end; i += step)
                {
                    var child = rectChildren[i];
                    ChildSizes(child, axis, control, expand, out float min, out float pref, out float flex);
                    float childSize = Mathf.Lerp(min, pref, minMaxLerp) + flex * itemFlexMultiplier;
                    if (control) SetChildAlongAxis(child, axis, pos, childSize);
                    else SetChildAlongAxis(child, axis, pos + (childSize - child.sizeDelta[axis]) * alignment);
                    pos += childSize + spacing;
                }
            }
        }
    }

    public class HorizontalLayoutGroup : HorizontalOrVerticalLayoutGroup
    {
        public override void CalculateLayoutInputHorizontal() { base.CalculateLayoutInputHorizontal(); CalcAlongAxis(0, false); }
        public override void CalculateLayoutInputVertical() { CalcAlongAxis(1, false); }
        public override void SetLayoutHorizontal() { SetChildrenAlongAxis(0, false); }
        public override void SetLayoutVertical() { SetChildrenAlongAxis(1, false); }
    }

    public class VerticalLayoutGroup : HorizontalOrVerticalLayoutGroup
    {
        public override void CalculateLayoutInputHorizontal() { base.CalculateLayoutInputHorizontal(); CalcAlongAxis(0, true); }
        public override void CalculateLayoutInputVertical() { CalcAlongAxis(1, true); }
        public override void SetLayoutHorizontal() { SetChildrenAlongAxis(0, true); }
        public override void SetLayoutVertical() { SetChildrenAlongAxis(1, true); }
    }

    public class GridLayoutGroup : LayoutGroup
    {
        public enum Corner { UpperLeft = 0, UpperRight = 1, LowerLeft = 2, LowerRight = 3 }
        public enum Axis { Horizontal = 0, Vertical = 1 }
        public enum Constraint { Flexible = 0, FixedColumnCount = 1, FixedRowCount = 2 }

        [SerializeField] protected Corner m_StartCorner = Corner.UpperLeft;
        [SerializeField] protected Axis m_StartAxis = Axis.Horizontal;
        [SerializeField] protected Vector2 m_CellSize = new Vector2(100, 100);
        [SerializeField] protected Vector2 m_Spacing = Vector2.zero;
        [SerializeField] protected Constraint m_Constraint = Constraint.Flexible;
        [SerializeField] protected int m_ConstraintCount = 2;

        public Corner startCorner { get => m_StartCorner; set => m_StartCorner = value; }
        public Axis startAxis { get => m_StartAxis; set => m_StartAxis = value; }
        public Vector2 cellSize { get => m_CellSize; set => m_CellSize = value; }
        public Vector2 spacing { get => m_Spacing; set => m_Spacing = value; }
        public Constraint constraint { get => m_Constraint; set => m_Constraint = value; }
        public int constraintCount { get => m_ConstraintCount; set => m_ConstraintCount = Math.Max(1, value); }

        int Columns(int count)
        {
            if (m_Constraint == Constraint.FixedColumnCount) return m_ConstraintCount;
            if (m_Constraint == Constraint.FixedRowCount) return (count + m_ConstraintCount - 1) / m_ConstraintCount;
            float width = rectTransform.rect.width;
            return Math.Max(1, (int)Math.Floor((width - padding.horizontal + m_Spacing.x + 0.001f) / (m_CellSize.x + m_Spacing.x)));
        }

        public override void CalculateLayoutInputHorizontal()
        {
            base.CalculateLayoutInputHorizontal();
            int n = rectChildren.Count;
            int cols = m_Constraint == Constraint.Flexible ? (int)Math.Ceiling(Math.Sqrt(n)) : Math.Max(1, Columns(n));
            float pref = padding.horizontal + (m_CellSize.x + m_Spacing.x) * cols - m_Spacing.x;
            float min = m_Constraint == Constraint.Flexible ? padding.horizontal + m_CellSize.x : pref;
            SetLayoutInputForAxis(min, pref, -1, 0);
        }

        public override void CalculateLayoutInputVertical()
        {
            int n = rectChildren.Count;
            // Unity takes the row count straight from constraintCount under FixedRowCount. Here
            // rows come from Columns instead: with 4 children and 3 fixed rows, Columns gives (4 +
            // 2) / 3 = 2, and rows is (4 + 1) / 2 = 2, not 3.
            int cols = Math.Max(1, Columns(n));
            int rows = (n + cols - 1) / cols;
            float size = padding.vertical + (m_CellSize.y + m_Spacing.y) * rows - m_Spacing.y;
            SetLayoutInputForAxis(size, size, -1, 1);
        }

        public override void SetLayoutHorizontal() => SetCells(0);
        public override void SetLayoutVertical() => SetCells(1);

        void SetCells(int axis)
        {
            int n = rectChildren.Count;
            if (n == 0) return;
            int cols = Math.Max(1, Math.Min(Columns(n), n));
            int rows = (n + cols - 1) / cols;
            if (m_StartAxis == Axis.Vertical)
            {
                // filled column by column: rows come from the height
                rows = m_Constraint == Constraint.FixedRowCount ? m_ConstraintCount
                    : m_Constraint == Constraint.FixedColumnCount ? (n + m_ConstraintCount - 1) / m_ConstraintCount
                    : Math.Max(1, (int)Math.Floor((rectTransform.rect.height - padding.vertical + m_Spacing.y + 0.001f) / (m_CellSize.y + m_Spacing.y)));
                rows = Math.Max(1, Math.Min(rows, n));
                cols = (n + rows - 1) / rows;
            }
            int cornerX = (int)m_StartCorner % 2, cornerY = (int)m_StartCorner / 2;
            Vector2 required = new Vector2(cols * m_CellSize.x + (cols - 1) * m_Spacing.x, rows * m_CellSize.y + (rows - 1) * m_Spacing.y);
            float start = GetStartOffset(axis, required[axis]);
            for (int i = 0; i < n; i++)
            {
                int x = m_StartAxis == Axis.Horizontal ? i % cols : i / rows;
                int y = m_StartAxis == Axis.Horizontal ? i / cols : i % rows;
                if (cornerX == 1) x = cols - 1 - x;
                if (cornerY == 1) y = rows - 1 - y;
                int idx = axis == 0 ? x : y;
                SetChildAlongAxis(rectChildren[i], axis, start + (m_CellSize[axis] + m_Spacing[axis]) * idx, m_CellSize[axis]);
            }
        }
    }

    public class ContentSizeFitter : UIBehaviour, ILayoutSelfController
    {
        public enum FitMode { Unconstrained, MinSize, PreferredSize }

        [SerializeField] protected FitMode m_HorizontalFit = FitMode.Unconstrained;
        [SerializeField] protected FitMode m_VerticalFit = FitMode.Unconstrained;

        public FitMode horizontalFit { get => m_HorizontalFit; set => m_HorizontalFit = value; }
        public FitMode verticalFit { get => m_VerticalFit; set => m_VerticalFit = value; }

        void HandleSelfFittingAlongAxis(int axis)
        {
            FitMode fit = axis == 0 ? m_HorizontalFit : m_VerticalFit;
            var rt = transform as RectTransform;
            if (fit == FitMode.Unconstrained || rt == null) return;
            // the sizes of what is inside are worked out first
            foreach (var c in GetComponents<Component>())
                if (c is ILayoutElement e) { if (axis == 0) e.CalculateLayoutInputHorizontal(); else e.CalculateLayoutInputVertical(); }
            float size = fit == FitMode.MinSize ? LayoutUtility.GetMinSize(rt, axis) : LayoutUtility.GetPreferredSize(rt, axis);
            Vector2 sd = rt.sizeDelta;
            // with stretched anchors the size is relative to the parent's
            var parent = rt.parent as RectTransform;
            float parentSize = parent != null ? parent.rect.size[axis] * (rt.anchorMax[axis] - rt.anchorMin[axis]) : 0f;
            sd[axis] = size - parentSize;
            rt.sizeDelta = sd;
        }

        public virtual void SetLayoutHorizontal() => HandleSelfFittingAlongAxis(0);
        public virtual void SetLayoutVertical() => HandleSelfFittingAlongAxis(1);
    }
}
