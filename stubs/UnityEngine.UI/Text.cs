// Stands in for UnityEngine.UI.Text: the legacy UI text. It keeps its text and style; its preferred size is
// measured roughly from the characters and the font size (there is no font renderer).
using System;

namespace UnityEngine.UI
{
    public class Text : MaskableGraphic, ILayoutElement
    {
        [SerializeField] protected string m_Text = string.Empty;
        [SerializeField] Font m_Font;
        [SerializeField] int m_FontSize = 14;
        [SerializeField] FontStyle m_FontStyle = FontStyle.Normal;
        [SerializeField] TextAnchor m_Alignment = TextAnchor.UpperLeft;
        [SerializeField] bool m_RichText = true;
        [SerializeField] float m_LineSpacing = 1f;
        [SerializeField] bool m_BestFit;
        [SerializeField] HorizontalWrapMode m_HorizontalOverflow = HorizontalWrapMode.Wrap;
        [SerializeField] VerticalWrapMode m_VerticalOverflow = VerticalWrapMode.Truncate;

        /// <summary>
        /// When the text changes, only the vertices are marked dirty here. Unity also marks the
        /// layout dirty.
        /// </summary>
        public virtual string text { get => m_Text; set { value = value ?? string.Empty; if (m_Text == value) return; m_Text = value; SetVerticesDirty(); } }
        public Font font { get => m_Font; set => m_Font = value; }
        /// <summary>
        /// The font and style setters only store the value. In Unity, changing them marks the
        /// text's vertices or layout dirty so it redraws.
        /// </summary>
        public int fontSize { get => m_FontSize; set => m_FontSize = value; }
        public FontStyle fontStyle { get => m_FontStyle; set => m_FontStyle = value; }
        public TextAnchor alignment { get => m_Alignment; set => m_Alignment = value; }
        public bool supportRichText { get => m_RichText; set => m_RichText = value; }
        public float lineSpacing { get => m_LineSpacing; set => m_LineSpacing = value; }
        public bool resizeTextForBestFit { get => m_BestFit; set => m_BestFit = value; }
        public HorizontalWrapMode horizontalOverflow { get => m_HorizontalOverflow; set => m_HorizontalOverflow = value; }
        public VerticalWrapMode verticalOverflow { get => m_VerticalOverflow; set => m_VerticalOverflow = value; }

        public virtual float preferredWidth => TextMeasure.Width(m_RichText ? TextMeasure.StripTags(m_Text) : m_Text, m_FontSize);
        public virtual void CalculateLayoutInputHorizontal() { }
        public virtual void CalculateLayoutInputVertical() { }
        public virtual float minWidth => 0f;
        public virtual float flexibleWidth => -1f;
        public virtual float minHeight => 0f;
        public virtual float flexibleHeight => -1f;
        public virtual int layoutPriority => 0;
        public virtual float preferredHeight => TextMeasure.Height(m_RichText ? TextMeasure.StripTags(m_Text) : m_Text, m_FontSize, m_LineSpacing, rectTransform != null && m_HorizontalOverflow == HorizontalWrapMode.Wrap ? rectTransform.rect.width : 0f);
    }

    // A rough measure of laid-out text: half an em for narrow characters, a full em for wide (CJK) ones.
    internal static class TextMeasure
    {
        /// <summary>
        /// Any span from '&lt;' to the next '&gt;' is dropped, whether or not it is a known tag.
        /// Unity's rich text keeps unknown tags as visible text.
        /// </summary>
        public static string StripTags(string s)
        {
            if (string.IsNullOrEmpty(s) || s.IndexOf('<') < 0) return s ?? string.Empty;
            var sb = new System.Text.StringBuilder(s.Length);
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] == '<')
                {
                    int end = s.IndexOf('>', i + 1);
                    if (end > i) { i = end; continue; }
                }
                sb.Append(s[i]);
            }
            return sb.ToString();
        }

        public static float CharWidth(char c, float size) => c > 0x2E80 ? size : size * 0.5f;

        public static float Width(string s, float size)
        {
            float best = 0f, line = 0f;
            foreach (char c in s ?? string.Empty)
            {
                if (c == '\n') { best = Math.Max(best, line); line = 0f; continue; }
                line += CharWidth(c, size);
            }
            return Math.Max(best, line);
        }

        public static int LineCount(string s, float size, float wrapWidth)
        {
            if (string.IsNullOrEmpty(s)) return 0;
            int lines = 1; float line = 0f;
            foreach (char c in s)
            {
                if (c == '\n') { lines++; line = 0f; continue; }
                float w = CharWidth(c, size);
                if (wrapWidth > 0f && line + w > wrapWidth && line > 0f) { lines++; line = 0f; }
                line += w;
            }
            return lines;
        }

        public static float Height(string s, float size, float spacing, float wrapWidth) => LineCount(s, size, wrapWidth) * size * 1.2f * (spacing <= 0f ? 1f : spacing);
    }
}
