// Stands in for UnityEngine.UI.Selectable: the base of the UI controls. It keeps the interactable state and
// its target graphic, follows the pointer (pressed, inside) and the selected control; no transition is drawn.
using System;
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    [Serializable]
    public struct ColorBlock
    {
        public Color normalColor, highlightedColor, pressedColor, selectedColor, disabledColor;
        public float colorMultiplier, fadeDuration;
        public static ColorBlock defaultColorBlock => new ColorBlock
        {
            normalColor = Color.white, highlightedColor = new Color(0.96f, 0.96f, 0.96f, 1f), pressedColor = new Color(0.78f, 0.78f, 0.78f, 1f),
            selectedColor = new Color(0.96f, 0.96f, 0.96f, 1f), disabledColor = new Color(0.78f, 0.78f, 0.78f, 0.5f), colorMultiplier = 1f, fadeDuration = 0.1f
        };
    }

    [Serializable]
    public struct SpriteState
    {
        public Sprite highlightedSprite, pressedSprite, selectedSprite, disabledSprite;
    }

    public class Selectable : UIBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerEnterHandler, IPointerExitHandler, ISelectHandler, IDeselectHandler
    {
        public enum Transition { None, ColorTint, SpriteSwap, Animation }

        [SerializeField] bool m_Interactable = true;
        [SerializeField] Graphic m_TargetGraphic;
        [SerializeField] Transition m_Transition = Transition.ColorTint;
        [SerializeField] ColorBlock m_Colors = ColorBlock.defaultColorBlock;
        [SerializeField] SpriteState m_SpriteState;
        [NonSerialized] bool m_Pressed, m_Inside, m_Selected;

        static readonly List<Selectable> s_All = new List<Selectable>();
        static Selectable s_Current;

        public static Selectable[] allSelectablesArray => s_All.ToArray();

        public bool interactable
        {
            get => m_Interactable;
            // Turning interactable off only clears s_Current. OnDeselect is not sent, so
            // m_Selected stays true, whereas Unity deselects through the EventSystem, which sends
            // it.
            set { if (m_Interactable == value) return; m_Interactable = value; if (!value && s_Current == this) s_Current = null; }
        }
        public Graphic targetGraphic { get => m_TargetGraphic; set => m_TargetGraphic = value; }
        public Image image { get => m_TargetGraphic as Image; set => m_TargetGraphic = value; }
        public Transition transition { get => m_Transition; set => m_Transition = value; }
        public ColorBlock colors { get => m_Colors; set => m_Colors = value; }
        public SpriteState spriteState { get => m_SpriteState; set => m_SpriteState = value; }

        // interactable, and no CanvasGroup above it forbids interaction
        public virtual bool IsInteractable()
        {
            if (!m_Interactable) return false;
            for (Transform t = transform; t != null; t = t.parent)
            {
                var g = t.GetComponent<CanvasGroup>();
                if (g != null && g.enabled)
                {
                    if (!g.interactable) return false;
                    if (g.ignoreParentGroups) break;
                }
            }
            return true;
        }

        protected bool IsPressed() => IsActive() && m_Pressed;
        protected bool IsHighlighted() => IsActive() && m_Inside && !m_Pressed;
        internal bool isSelected => s_Current == this;

        protected override void OnEnable() { base.OnEnable(); if (!s_All.Contains(this)) s_All.Add(this); }
        protected override void OnDisable()
        {
            s_All.Remove(this);
            m_Pressed = m_Inside = false;
            if (s_Current == this) s_Current = null;
            base.OnDisable();
        }

        /// <summary>
        /// Selection lives in the static s_Current, not in EventSystem.current as in Unity. So the
        /// EventSystem's selected object never changes, and OnSelect and OnDeselect get null event
        /// data.
        /// </summary>
        public virtual void Select()
        {
            if (!IsActive() || !IsInteractable() || s_Current == this) return;
            var old = s_Current;
            s_Current = this;
            if (old != null) old.OnDeselect(null);
            OnSelect(null);
        }

        public virtual void OnPointerDown(PointerEventData eventData)
        {
            if (eventData != null && eventData.button != PointerEventData.InputButton.Left) return;
            if (IsInteractable()) Select();
            m_Pressed = true;
        }
        public virtual void OnPointerUp(PointerEventData eventData)
        {
            if (eventData != null && eventData.button != PointerEventData.InputButton.Left) return;
            m_Pressed = false;
        }
        public virtual void OnPointerEnter(PointerEventData eventData) { m_Inside = true; }
        public virtual void OnPointerExit(PointerEventData eventData) { m_Inside = false; }
        public virtual void OnSelect(BaseEventData eventData) { m_Selected = true; if (s_Current != this) s_Current = this; }
        public virtual void OnDeselect(BaseEventData eventData) { m_Selected = false; if (s_Current == this) s_Current = null; }
    }
}
