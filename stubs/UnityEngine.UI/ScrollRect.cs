// Stands in for UnityEngine.UI.ScrollRect: moves its content inside the viewport. The normalized positions
// are read from and written to the content's place against the viewport (0 = left/bottom, 1 = right/top);
// a drag moves the content by the pointer's delta; after a drag it glides on with inertia, clamped to the
// edges unless Unrestricted. Each move fires onValueChanged.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class ScrollRect : UIBehaviour, IInitializePotentialDragHandler, IBeginDragHandler, IDragHandler, IEndDragHandler, IScrollHandler
    {
        public enum MovementType { Unrestricted, Elastic, Clamped }
        public enum ScrollbarVisibility { Permanent, AutoHide, AutoHideAndExpandViewport }
        [Serializable] public class ScrollRectEvent : UnityEvent<Vector2> { }

        [SerializeField] RectTransform m_Content;
        [SerializeField] bool m_Horizontal = true;
        [SerializeField] bool m_Vertical = true;
        /// <summary>
        /// Elastic gets no rubber band or spring-back in this stub. CalculateOffset pulls Elastic
        /// content back inside at once, just as for Clamped, and m_Elasticity is never read. Unity
        /// instead lets Elastic content overshoot and eases it back in LateUpdate.
        /// </summary>
        [SerializeField] MovementType m_MovementType = MovementType.Elastic;
        [SerializeField] float m_Elasticity = 0.1f;
        [SerializeField] bool m_Inertia = true;
        [SerializeField] float m_DecelerationRate = 0.135f;
        [SerializeField] float m_ScrollSensitivity = 1f;
        [SerializeField] RectTransform m_Viewport;
        /// <summary>
        /// The stub only writes to the scrollbars, from Changed. It never listens to them or sets
        /// their size or visibility. Unity moves the content when a scrollbar is dragged, and it
        /// sizes and hides the bars by these settings.
        /// </summary>
        [SerializeField] Scrollbar m_HorizontalScrollbar;
        [SerializeField] Scrollbar m_VerticalScrollbar;
        [SerializeField] ScrollbarVisibility m_HorizontalScrollbarVisibility;
        [SerializeField] ScrollbarVisibility m_VerticalScrollbarVisibility;
        [SerializeField] ScrollRectEvent m_OnValueChanged = new ScrollRectEvent();
        [NonSerialized] Vector2 m_Velocity;
        [NonSerialized] bool m_Dragging;

        public RectTransform content { get => m_Content; set => m_Content = value; }
        public bool horizontal { get => m_Horizontal; set => m_Horizontal = value; }
        public bool vertical { get => m_Vertical; set => m_Vertical = value; }
        public MovementType movementType { get => m_MovementType; set => m_MovementType = value; }
        public float elasticity { get => m_Elasticity; set => m_Elasticity = value; }
        public bool inertia { get => m_Inertia; set => m_Inertia = value; }
        public float decelerationRate { get => m_DecelerationRate; set => m_DecelerationRate = value; }
        public float scrollSensitivity { get => m_ScrollSensitivity; set => m_ScrollSensitivity = value; }
        public RectTransform viewport { get => m_Viewport; set => m_Viewport = value; }
        public Scrollbar horizontalScrollbar { get => m_HorizontalScrollbar; set => m_HorizontalScrollbar = value; }
        public Scrollbar verticalScrollbar { get => m_VerticalScrollbar; set => m_VerticalScrollbar = value; }
        public ScrollbarVisibility horizontalScrollbarVisibility { get => m_HorizontalScrollbarVisibility; set => m_HorizontalScrollbarVisibility = value; }
        public ScrollbarVisibility verticalScrollbarVisibility { get => m_VerticalScrollbarVisibility; set => m_VerticalScrollbarVisibility = value; }
        public ScrollRectEvent onValueChanged { get => m_OnValueChanged; set => m_OnValueChanged = value; }
        public Vector2 velocity { get => m_Velocity; set => m_Velocity = value; }

        protected RectTransform viewRect => m_Viewport != null ? m_Viewport : transform as RectTransform;

        // the content's rect and the view's rect, both in the view's space
        void Bounds(out Rect view, out Rect cont)
        {
            RectTransform vr = viewRect;
            view = vr != null ? vr.rect : new Rect();
            cont = view;
            if (m_Content == null || vr == null) return;
            Rect cr = m_Content.rect;
            Vector3 a = vr.InverseTransformPoint(m_Content.TransformPoint(new Vector3(cr.xMin, cr.yMin, 0f)));
            Vector3 b = vr.InverseTransformPoint(m_Content.TransformPoint(new Vector3(cr.xMax, cr.yMax, 0f)));
            cont = Rect.MinMaxRect(Math.Min(a.x, b.x), Math.Min(a.y, b.y), Math.Max(a.x, b.x), Math.Max(a.y, b.y));
            // a content smaller than the view counts as the view's size, grown around its pivot (as Unity bounds it)
            Vector2 excess = new Vector2(Math.Max(0f, view.width - cont.width), Math.Max(0f, view.height - cont.height)), pivot = m_Content.pivot;
            cont = Rect.MinMaxRect(cont.xMin - excess.x * pivot.x, cont.yMin - excess.y * pivot.y,
                cont.xMax + excess.x * (1f - pivot.x), cont.yMax + excess.y * (1f - pivot.y));
        }

        float GetNormalized(int axis)
        {
            Bounds(out Rect view, out Rect cont);
            float hidden = (axis == 0 ? cont.width - view.width : cont.height - view.height);
            float viewMin = axis == 0 ? view.xMin : view.yMin, contMin = axis == 0 ? cont.xMin : cont.yMin;
            if (Math.Abs(hidden) < 0.0001f) return viewMin > contMin ? 1f : 0f;
            return (viewMin - contMin) / hidden;
        }

        protected virtual void SetNormalizedPosition(float value, int axis)
        {
            if (m_Content == null) return;
            Bounds(out Rect view, out Rect cont);
            float hidden = (axis == 0 ? cont.width - view.width : cont.height - view.height);
            float viewMin = axis == 0 ? view.xMin : view.yMin, contMin = axis == 0 ? cont.xMin : cont.yMin;
            float offset = (viewMin - value * hidden) - contMin;
            if (Math.Abs(offset) < 0.001f) return;
            Vector2 p = m_Content.anchoredPosition;
            p[axis] += offset;
            m_Content.anchoredPosition = p;
            m_Velocity[axis] = 0f;
            Changed();
        }

        public float horizontalNormalizedPosition { get => GetNormalized(0); set => SetNormalizedPosition(value, 0); }
        public float verticalNormalizedPosition { get => GetNormalized(1); set => SetNormalizedPosition(value, 1); }
        public Vector2 normalizedPosition
        {
            get => new Vector2(horizontalNormalizedPosition, verticalNormalizedPosition);
            set { SetNormalizedPosition(value.x, 0); SetNormalizedPosition(value.y, 1); }
        }

        void Changed()
        {
            Vector2 n = normalizedPosition;
            if (m_HorizontalScrollbar != null) m_HorizontalScrollbar.SetValueWithoutNotify(n.x);
            if (m_VerticalScrollbar != null) m_VerticalScrollbar.SetValueWithoutNotify(n.y);
            m_OnValueChanged.Invoke(n);
        }

        // how far the content must move (in the view's space) to be back inside the edges
        Vector2 CalculateOffset(Vector2 delta)
        {
            Vector2 offset = Vector2.zero;
            if (m_MovementType == MovementType.Unrestricted) return offset;
            Bounds(out Rect view, out Rect cont);
            cont.position += delta;
            for (int axis = 0; axis < 2; axis++)
            {
                float vMin = axis == 0 ? view.xMin : view.yMin, vMax = axis == 0 ? view.xMax : view.yMax;
                float cMin = axis == 0 ? cont.xMin : cont.yMin, cMax = axis == 0 ? cont.xMax : cont.yMax;
                if (cMax - cMin <= vMax - vMin)
                {
                    // a content smaller than the view keeps to the start edge (left or top)
                    offset[axis] = axis == 0 ? vMin - cMin : vMax - cMax;
                }
                else if (cMin > vMin) offset[axis] = vMin - cMin;
                else if (cMax < vMax) offset[axis] = vMax - cMax;
            }
            return offset;
        }

        protected virtual void SetContentAnchoredPosition(Vector2 position)
        {
            if (!m_Horizontal) position.x = m_Content.anchoredPosition.x;
            if (!m_Vertical) position.y = m_Content.anchoredPosition.y;
            if (position != m_Content.anchoredPosition)
            {
                m_Content.anchoredPosition = position;
                // onValueChanged fires at once on each move here. Unity fires it from LateUpdate,
                // once a frame, when the content or its bounds have changed.
                Changed();
            }
        }

        void MoveBy(Vector2 delta)
        {
            if (m_Content == null) return;
            Vector2 offset = CalculateOffset(delta);
            SetContentAnchoredPosition(m_Content.anchoredPosition + delta + offset);
        }

        public virtual void StopMovement() { m_Velocity = Vector2.zero; }

        public virtual void OnInitializePotentialDrag(PointerEventData eventData) { m_Velocity = Vector2.zero; }
        public virtual void OnBeginDrag(PointerEventData eventData)
        {
            if (!IsActive()) return;
            m_Dragging = true;
            m_Velocity = Vector2.zero;
        }
        /// <summary>
        /// Unlike Unity, the stub makes no left-button check, and it moves the content by the raw
        /// screen delta rather than the pointer's travel in the view's space. Velocity is set
        /// straight from the last delta, where Unity smooths it from the content's motion.
        /// </summary>
        public virtual void OnDrag(PointerEventData eventData)
        {
            if (!m_Dragging || !IsActive()) return;
            MoveBy(eventData.delta);
            float dt = Time.unscaledDeltaTime;
            if (dt > 0f) m_Velocity = eventData.delta / dt;
        }
        public virtual void OnEndDrag(PointerEventData eventData) { m_Dragging = false; }
        public virtual void OnScroll(PointerEventData data)
        {
            if (!IsActive()) return;
            Vector2 d = data.scrollDelta;
            d.y *= -1;
            if (m_Vertical && !m_Horizontal) { if (Math.Abs(d.x) > Math.Abs(d.y)) d.y = d.x; d.x = 0; }
            if (m_Horizontal && !m_Vertical) { if (Math.Abs(d.y) > Math.Abs(d.x)) d.x = d.y; d.y = 0; }
            MoveBy(d * m_ScrollSensitivity);
        }

        protected virtual void LateUpdate()
        {
            if (m_Content == null || m_Dragging || m_Velocity == Vector2.zero) return;
            float dt = Time.unscaledDeltaTime;
            if (!m_Inertia) { m_Velocity = Vector2.zero; return; }
            m_Velocity *= Mathf.Pow(m_DecelerationRate, dt);
            if (Math.Abs(m_Velocity.x) < 1f) m_Velocity.x = 0f;
            if (Math.Abs(m_Velocity.y) < 1f) m_Velocity.y = 0f;
            Vector2 offset = CalculateOffset(m_Velocity * dt);
            for (int axis = 0; axis < 2; axis++) if (offset[axis] != 0f) m_Velocity[axis] = 0f;
            MoveBy(m_Velocity * dt);
        }

        /// <summary>
        /// These rebuild and layout hooks do nothing here. In Unity they refresh the bounds and
        /// scrollbars and expand the viewport for AutoHideAndExpandViewport.
        /// </summary>
        public virtual void Rebuild(CanvasUpdate executing) { }
        public virtual void SetLayoutHorizontal() { }
        public virtual void SetLayoutVertical() { }
        public virtual void CalculateLayoutInputHorizontal() { }
        public virtual void CalculateLayoutInputVertical() { }
    }

    public enum CanvasUpdate { Prelayout = 0, Layout = 1, PostLayout = 2, PreRender = 3, LatePreRender = 4, MaxUpdateValue = 5 }
}
