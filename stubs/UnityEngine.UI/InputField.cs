// Stands in for UnityEngine.UI.InputField: keeps the typed text (cut to characterLimit and filtered by the
// content type, as typing would be), shows it in its text component with the placeholder while empty;
// setting text fires onValueChanged; ending the edit fires onEndEdit (and onSubmit for the return key).
// A click focuses it.
using System;
using System.Text;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class InputField : Selectable, IPointerClickHandler, ISubmitHandler
    {
        public enum ContentType { Standard, Autocorrected, IntegerNumber, DecimalNumber, Alphanumeric, Name, EmailAddress, Password, Pin, Custom }
        public enum InputType { Standard, AutoCorrect, Password }
        public enum CharacterValidation { None, Integer, Decimal, Alphanumeric, Name, EmailAddress }
        public enum LineType { SingleLine, MultiLineSubmit, MultiLineNewline }
        public delegate char OnValidateInput(string text, int charIndex, char addedChar);
        [Serializable] public class SubmitEvent : UnityEvent<string> { }
        [Serializable] public class OnChangeEvent : UnityEvent<string> { }

        [SerializeField] protected Text m_TextComponent;
        [SerializeField] protected Graphic m_Placeholder;
        [SerializeField] ContentType m_ContentType = ContentType.Standard;
        [SerializeField] InputType m_InputType = InputType.Standard;
        [SerializeField] CharacterValidation m_CharacterValidation = CharacterValidation.None;
        [SerializeField] LineType m_LineType = LineType.SingleLine;
        [SerializeField] int m_CharacterLimit;
        [SerializeField] bool m_ReadOnly;
        [SerializeField] protected string m_Text = string.Empty;
        [SerializeField] SubmitEvent m_OnSubmit = new SubmitEvent();
        [SerializeField] SubmitEvent m_OnEndEdit = new SubmitEvent();
        [SerializeField] OnChangeEvent m_OnValueChanged = new OnChangeEvent();
        [NonSerialized] OnValidateInput m_OnValidateInput;
        [NonSerialized] bool m_Focused;
        [NonSerialized] int m_Caret;

        public Text textComponent { get => m_TextComponent; set { m_TextComponent = value; UpdateLabel(); } }
        public Graphic placeholder { get => m_Placeholder; set { m_Placeholder = value; UpdateLabel(); } }
        public ContentType contentType { get => m_ContentType; set { m_ContentType = value; EnforceContentType(); } }
        public InputType inputType { get => m_InputType; set => m_InputType = value; }
        /// <summary>
        /// In Unity, setting inputType, characterValidation or lineType switches contentType to
        /// Custom; these setters in the stub only store the value.
        /// </summary>
        public CharacterValidation characterValidation { get => m_CharacterValidation; set => m_CharacterValidation = value; }
        public LineType lineType { get => m_LineType; set => m_LineType = value; }
        public bool multiLine => m_LineType != LineType.SingleLine;
        public int characterLimit { get => m_CharacterLimit; set { m_CharacterLimit = Math.Max(0, value); SetText(m_Text, true); } }
        public bool readOnly { get => m_ReadOnly; set => m_ReadOnly = value; }
        public SubmitEvent onSubmit { get => m_OnSubmit; set => m_OnSubmit = value; }
        public SubmitEvent onEndEdit { get => m_OnEndEdit; set => m_OnEndEdit = value; }
        public OnChangeEvent onValueChanged { get => m_OnValueChanged; set => m_OnValueChanged = value; }
        public OnValidateInput onValidateInput { get => m_OnValidateInput; set => m_OnValidateInput = value; }
        public bool isFocused => m_Focused;
        public int caretPosition { get => m_Caret; set => m_Caret = Mathf.Clamp(value, 0, m_Text.Length); }

        public string text { get => m_Text; set => SetText(value, true); }
        public void SetTextWithoutNotify(string input) => SetText(input, false);

        void EnforceContentType()
        {
            // Unity also sets the line type and keyboard type here, and resets the input type for
            // every type but Custom. This stub sets only the validation, plus the input type for
            // Pin, Password and the default case.
            switch (m_ContentType)
            {
                case ContentType.IntegerNumber: m_CharacterValidation = CharacterValidation.Integer; break;
                case ContentType.DecimalNumber: m_CharacterValidation = CharacterValidation.Decimal; break;
                case ContentType.Alphanumeric: m_CharacterValidation = CharacterValidation.Alphanumeric; break;
                case ContentType.Name: m_CharacterValidation = CharacterValidation.Name; break;
                case ContentType.EmailAddress: m_CharacterValidation = CharacterValidation.EmailAddress; break;
                case ContentType.Pin: m_CharacterValidation = CharacterValidation.Integer; m_InputType = InputType.Password; break;
                case ContentType.Password: m_CharacterValidation = CharacterValidation.None; m_InputType = InputType.Password; break;
                case ContentType.Custom: return;
                default: m_CharacterValidation = CharacterValidation.None; m_InputType = InputType.Standard; break;
            }
        }

        protected virtual void SetText(string value, bool sendCallback)
        {
            value = value ?? string.Empty;
            string filtered = InputText.Filter(value, (int)m_CharacterValidation, m_CharacterLimit, multiLine,
                m_OnValidateInput == null ? null : new Func<string, int, char, char>((t, i, c) => m_OnValidateInput(t, i, c)));
            if (filtered == m_Text) { UpdateLabel(); return; }
            m_Text = filtered;
            m_Caret = Math.Min(m_Caret, m_Text.Length);
            UpdateLabel();
            if (sendCallback) m_OnValueChanged.Invoke(m_Text);
        }

        protected void UpdateLabel()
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
            // Unity focuses on its next update and by default selects all the text. This stub
            // focuses at once with the caret at the end.
            m_Focused = true;
            m_Caret = m_Text.Length;
        }

        public void DeactivateInputField()
        {
            if (!m_Focused) return;
            m_Focused = false;
            m_OnEndEdit.Invoke(m_Text);
        }

        /// <summary>
        /// The shift argument is ignored here, while Unity extends the selection with it.
        /// </summary>
        public void MoveTextEnd(bool shift) { m_Caret = m_Text.Length; }
        public void MoveTextStart(bool shift) { m_Caret = 0; }

        public override void OnSelect(BaseEventData eventData) { base.OnSelect(eventData); ActivateInputField(); }
        public override void OnDeselect(BaseEventData eventData) { DeactivateInputField(); base.OnDeselect(eventData); }

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (eventData != null && eventData.button != PointerEventData.InputButton.Left) return;
            ActivateInputField();
        }

        // the return key: ends the edit and submits
        public virtual void OnSubmit(BaseEventData eventData)
        {
            // Unity's OnSubmit only schedules an unfocused field to be activated, and it sends
            // onSubmit from its own key handling. This stub fires onSubmit and then ends the edit,
            // focused or not.
            if (!IsActive() || !IsInteractable()) return;
            m_OnSubmit.Invoke(m_Text);
            DeactivateInputField();
        }
    }

    // The character rules that typing into an input field applies (shared by InputField and TMP_InputField).
    internal static class InputText
    {
        // validation: 0 none, 1 integer, 2 decimal, 3 alphanumeric, 4 name, 5 e-mail, 6 digits only
        public static string Filter(string value, int validation, int limit, bool multiLine, Func<string, int, char, char> custom)
        {
            var sb = new StringBuilder(value.Length);
            foreach (char ch in value)
            {
                if (limit > 0 && sb.Length >= limit) break;
                char c = ch;
                if (!multiLine && (c == '\n' || c == '\r')) continue;
                if (custom != null) c = custom(sb.ToString(), sb.Length, c);
                else c = Validate(sb, c, validation);
                if (c != '\0') sb.Append(c);
            }
            return sb.ToString();
        }

        static char Validate(StringBuilder text, char c, int validation)
        {
            int pos = text.Length;
            switch (validation)
            {
                case 0: return c;
                case 1:
                    if (c >= '0' && c <= '9') return c;
                    if (c == '-' && pos == 0) return c;
                    return '\0';
                case 2:
                    if (c >= '0' && c <= '9') return c;
                    if (c == '-' && pos == 0) return c;
                    if ((c == '.' || c == ',') && text.ToString().IndexOfAny(new[] { '.', ',' }) < 0) return '.';
                    return '\0';
                case 3:
                    return char.IsLetterOrDigit(c) && c < 0x80 ? c : '\0';
                case 4:
                    if (char.IsLetter(c)) return pos == 0 || text[pos - 1] == ' ' ? char.ToUpperInvariant(c) : char.ToLowerInvariant(c);
                    if (c == ' ' && pos > 0 && text[pos - 1] != ' ') return c;
                    if (c == '\'' && pos > 0 && text[pos - 1] != '\'' && text[pos - 1] != ' ') return c;
                    return '\0';
                case 5:
                    if (char.IsLetterOrDigit(c) && c < 0x80) return c;
                    if (c == '@' && text.ToString().IndexOf('@') < 0) return c;
                    if ("!#$%&'*+-/=?^_`{|}~.".IndexOf(c) >= 0 && !(c == '.' && pos > 0 && text[pos - 1] == '.')) return c;
                    return '\0';
                case 6:
                    return c >= '0' && c <= '9' ? c : '\0';
            }
            return c;
        }
    }
}
