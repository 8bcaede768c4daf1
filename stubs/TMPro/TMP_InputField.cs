// Stands in for TMPro.TMP_InputField: keeps the typed text (cut to characterLimit and filtered by the
// content type, as typing would be), shows it in its text component with the placeholder while empty;
// setting text fires onValueChanged; selecting it fires onSelect and focuses it, ending the edit fires
// onEndEdit and onDeselect, the return key fires onSubmit.
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace TMPro
{
    public class TMP_InputField : Selectable, IPointerClickHandler, ISubmitHandler
    {
        public enum ContentType { Standard, Autocorrected, IntegerNumber, DecimalNumber, Alphanumeric, Name, EmailAddress, Password, Pin, Custom }
        public enum InputType { Standard, AutoCorrect, Password }
        public enum CharacterValidation { None, Digit, Integer, Decimal, Alphanumeric, Name, Regex, EmailAddress, CustomValidator }
        public enum LineType { SingleLine, MultiLineSubmit, MultiLineNewline }
        public delegate char OnValidateInput(string text, int charIndex, char addedChar);
        [Serializable] public class SubmitEvent : UnityEvent<string> { }
        [Serializable] public class OnChangeEvent : UnityEvent<string> { }
        [Serializable] public class SelectionEvent : UnityEvent<string> { }

        [SerializeField] protected RectTransform m_TextViewport;
        [SerializeField] protected TMP_Text m_TextComponent;
        [SerializeField] protected Graphic m_Placeholder;
        [SerializeField] ContentType m_ContentType = ContentType.Standard;
        [SerializeField] InputType m_InputType = InputType.Standard;
        [SerializeField] CharacterValidation m_CharacterValidation = CharacterValidation.None;
        [SerializeField] LineType m_LineType = LineType.SingleLine;
        [SerializeField] int m_CharacterLimit;
        [SerializeField] bool m_ReadOnly;
        [SerializeField] bool m_RichText = true;
        [SerializeField] float m_GlobalPointSize = 14f;
        [SerializeField] protected string m_Text = string.Empty;
        [SerializeField] SubmitEvent m_OnEndEdit = new SubmitEvent();
        [SerializeField] SubmitEvent m_OnSubmit = new SubmitEvent();
        [SerializeField] SelectionEvent m_OnSelect = new SelectionEvent();
        [SerializeField] SelectionEvent m_OnDeselect = new SelectionEvent();
        [SerializeField] OnChangeEvent m_OnValueChanged = new OnChangeEvent();
        [NonSerialized] OnValidateInput m_OnValidateInput;
        [NonSerialized] bool m_Focused;
        [NonSerialized] int m_Caret;

        public RectTransform textViewport { get => m_TextViewport; set => m_TextViewport = value; }
        public TMP_Text textComponent { get => m_TextComponent; set { m_TextComponent = value; UpdateLabel(); } }
        public Graphic placeholder { get => m_Placeholder; set { m_Placeholder = value; UpdateLabel(); } }
        public ContentType contentType { get => m_ContentType; set { m_ContentType = value; EnforceContentType(); } }
        public InputType inputType { get => m_InputType; set => m_InputType = value; }
        public CharacterValidation characterValidation { get => m_CharacterValidation; set => m_CharacterValidation = value; }
        public LineType lineType { get => m_LineType; set => m_LineType = value; }
        public bool multiLine => m_LineType != LineType.SingleLine;
        public int characterLimit { get => m_CharacterLimit; set { m_CharacterLimit = Math.Max(0, value); SetText(m_Text, true); } }
        public bool readOnly { get => m_ReadOnly; set => m_ReadOnly = value; }
        public bool richText { get => m_RichText; set => m_RichText = value; }
        /// <summary>
        /// Only the text component takes the new size; TMP also resizes a text placeholder.
        /// </summary>
        public float pointSize { get => m_GlobalPointSize; set { m_GlobalPointSize = value; if (m_TextComponent != null) m_TextComponent.fontSize = value; } }
        public SubmitEvent onEndEdit { get => m_OnEndEdit; set => m_OnEndEdit = value; }
        public SubmitEvent onSubmit { get => m_OnSubmit; set => m_OnSubmit = value; }
        public SelectionEvent onSelect { get => m_OnSelect; set => m_OnSelect = value; }
        public SelectionEvent onDeselect { get => m_OnDeselect; set => m_OnDeselect = value; }
        public OnChangeEvent onValueChanged { get => m_OnValueChanged; set => m_OnValueChanged = value; }
        public OnValidateInput onValidateInput { get => m_OnValidateInput; set => m_OnValidateInput = value; }
        public bool isFocused => m_Focused;
        public int caretPosition { get => m_Caret; set => m_Caret = Mathf.Clamp(value, 0, m_Text.Length); }
        public int stringPosition { get => m_Caret; set => caretPosition = value; }

        public string text { get => m_Text; set => SetText(value, true); }
        public void SetTextWithoutNotify(string input) => SetText(input, false);

        void EnforceContentType()
        {
            // Only the validation is set here, plus the input type for Pin, Password and the
            // default case. TMP also sets the line type and keyboard type for each content type,
            // and the input type for the number, name and email types; this stub leaves those
            // unchanged.
            switch (m_ContentType)
            {
                case ContentType.IntegerNumber: m_CharacterValidation = CharacterValidation.Integer; break;
                case ContentType.DecimalNumber: m_CharacterValidation = CharacterValidation.Decimal; break;
                case ContentType.Alphanumeric: m_CharacterValidation = CharacterValidation.Alphanumeric; break;
                case ContentType.Name: m_CharacterValidation = CharacterValidation.Name; break;
                case ContentType.EmailAddress: m_CharacterValidation = CharacterValidation.EmailAddress; break;
                case ContentType.Pin: m_CharacterValidation = CharacterValidation.Digit; m_InputType = InputType.Password; break;
                case ContentType.Password: m_CharacterValidation = CharacterValidation.None; m_InputType = InputType.Password; break;
                case ContentType.Custom: return;
                default: m_CharacterValidation = CharacterValidation.None; m_InputType = InputType.Standard; break;
            }
        }

        // this validation's rule in the shared filter (see UnityEngine.UI.InputText)
        int Rule()
        {
            // Regex and CustomValidator fall to the default and filter nothing, unlike TMP, which
            // checks characters against its regex value or input validator.
            switch (m_CharacterValidation)
            {
                case CharacterValidation.Digit: return 6;
                case CharacterValidation.Integer: return 1;
                case CharacterValidation.Decimal: return 2;
                case CharacterValidation.Alphanumeric: return 3;
                case CharacterValidation.Name: return 4;
                case CharacterValidation.EmailAddress: return 5;
                default: return 0;
            }
        }

        protected virtual void SetText(string value, bool sendCallback)
        {
            value = value ?? string.Empty;
            string filtered = InputText.Filter(value, Rule(), m_CharacterLimit, multiLine,
                m_OnValidateInput == null ? null : new Func<string, int, char, char>((t, i, c) => m_OnValidateInput(t, i, c)));
            if (filtered == m_Text) { UpdateLabel(); return; }
            m_Text = filtered;
            m_Caret = Math.Min(m_Caret, m_Text.Length);
            UpdateLabel();
            if (sendCallback) m_OnValueChanged.Invoke(m_Text);
        }

        void UpdateLabel()
        {
            if (m_Placeholder != null) m_Placeholder.enabled = string.IsNullOrEmpty(m_Text);
            if (m_TextComponent != null)
                m_TextComponent.text = m_InputType == InputType.Password ? new string('*', m_Text.Length) : m_Text;
        }

        protected override void OnEnable() { base.OnEnable(); UpdateLabel(); }
        protected override void OnDisable() { DeactivateInputField(); base.OnDisable(); }

        public void ActivateInputField()
        {
            if (!IsActive() || !IsInteractable() || m_Focused) return;
            // Focus is set at once; TMP waits for the next update to start editing.
            m_Focused = true;
            m_Caret = m_Text.Length;
        }

        public void DeactivateInputField() => DeactivateInputField(false);
        public void DeactivateInputField(bool clearSelection)
        {
            if (!m_Focused) return;
            m_Focused = false;
            m_OnEndEdit.Invoke(m_Text);
        }

        /// <summary>
        /// shift is ignored here, as is clearSelection above: this stub keeps no selection, while
        /// TMP extends or clears it.
        /// </summary>
        public void MoveTextEnd(bool shift) { m_Caret = m_Text.Length; }
        public void MoveTextStart(bool shift) { m_Caret = 0; }

        public override void OnSelect(BaseEventData eventData)
        {
            base.OnSelect(eventData);
            m_OnSelect.Invoke(m_Text);
            ActivateInputField();
        }

        public override void OnDeselect(BaseEventData eventData)
        {
            DeactivateInputField();
            base.OnDeselect(eventData);
            m_OnDeselect.Invoke(m_Text);
        }

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (eventData != null && eventData.button != PointerEventData.InputButton.Left) return;
            ActivateInputField();
        }

        // the return key: submits and ends the edit
        public virtual void OnSubmit(BaseEventData eventData)
        {
            if (!IsActive() || !IsInteractable()) return;
            m_OnSubmit.Invoke(m_Text);
            DeactivateInputField();
        }
    }
}
