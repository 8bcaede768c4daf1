// Stands in for TMPro.TMP_Text (TextMesh Pro's text base), TextMeshProUGUI (the UI text) and TextMeshPro
// (the world-space text). They keep their text and style; ForceMeshUpdate (and reading textInfo) parses the
// rich text into characters, lines (wrapped to the rect width by a rough glyph measure) and <link> tags.
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

namespace TMPro
{
    [Flags] public enum FontStyles { Normal = 0, Bold = 1, Italic = 2, Underline = 4, LowerCase = 8, UpperCase = 16, SmallCaps = 32, Strikethrough = 64, Superscript = 128, Subscript = 256, Highlight = 512 }
    public enum FontWeight { Thin = 100, ExtraLight = 200, Light = 300, Regular = 400, Medium = 500, SemiBold = 600, Bold = 700, Heavy = 800, Black = 900 }
    public enum TextAlignmentOptions
    {
        TopLeft = 257, Top = 258, TopRight = 260, TopJustified = 264, TopFlush = 272, TopGeoAligned = 288,
        Left = 513, Center = 514, Right = 516, Justified = 520, Flush = 528, CenterGeoAligned = 544,
        BottomLeft = 1025, Bottom = 1026, BottomRight = 1028, BottomJustified = 1032, BottomFlush = 1040, BottomGeoAligned = 1056,
        BaselineLeft = 2049, Baseline = 2050, BaselineRight = 2052, BaselineJustified = 2056, BaselineFlush = 2064, BaselineGeoAligned = 2080,
        MidlineLeft = 4097, Midline = 4098, MidlineRight = 4100, MidlineJustified = 4104, MidlineFlush = 4112, MidlineGeoAligned = 4128,
        CaplineLeft = 8193, Capline = 8194, CaplineRight = 8196, CaplineJustified = 8200, CaplineFlush = 8208, CaplineGeoAligned = 8224,
        Converted = 65535
    }
    public enum TextOverflowModes { Overflow = 0, Ellipsis = 1, Masking = 2, Truncate = 3, ScrollRect = 4, Page = 5, Linked = 6 }

    public abstract class TMP_Text : MaskableGraphic, ILayoutElement
    {
        [SerializeField] protected string m_text = string.Empty;
        [SerializeField] protected TMP_FontAsset m_fontAsset;
        [SerializeField] protected TMP_SpriteAsset m_spriteAsset;
        [SerializeField] protected float m_fontSize = 36f;
        [SerializeField] protected float m_fontSizeMin = 18f, m_fontSizeMax = 72f;
        [SerializeField] protected bool m_enableAutoSizing;
        [SerializeField] protected FontStyles m_fontStyle = FontStyles.Normal;
        [SerializeField] protected TextAlignmentOptions m_textAlignment = TextAlignmentOptions.TopLeft;
        [SerializeField] protected bool m_enableWordWrapping = true;
        [SerializeField] protected TextOverflowModes m_overflowMode = TextOverflowModes.Overflow;
        [SerializeField] protected bool m_isRichText = true;
        [SerializeField] protected float m_characterSpacing, m_lineSpacing, m_wordSpacing, m_paragraphSpacing;
        [SerializeField] protected Vector4 m_margin;
        [SerializeField] protected int m_maxVisibleCharacters = 99999, m_maxVisibleLines = 99999;
        [SerializeField] protected Color m_outlineColor = Color.black;
        [SerializeField] protected float m_outlineWidth;
        [SerializeField] protected bool m_parseCtrlCharacters = true;
        [SerializeField] protected Material m_sharedMaterial;
        [NonSerialized] TMP_TextInfo m_textInfo;
        [NonSerialized] bool m_havePropertiesChanged = true;

        public virtual string text
        {
            get => m_text;
            set { value = value ?? string.Empty; if (m_text == value) return; m_text = value; m_havePropertiesChanged = true; SetVerticesDirty(); }
        }
        /// <summary>The project's TextMesh Pro takes a weather tint (its shader multiplies it into the text colour).</summary>
        public Color WeatherColor { get; set; } = Color.white;
        /// <summary>
        /// The font asset is kept but not measured: sizes come from the fixed glyph estimate in
        /// TMP_TextInfo, not from the font's glyph metrics as in TMP.
        /// </summary>
        public TMP_FontAsset font { get => m_fontAsset; set { m_fontAsset = value; m_havePropertiesChanged = true; } }
        public virtual Material fontSharedMaterial { get => m_sharedMaterial != null ? m_sharedMaterial : m_fontAsset?.material; set => m_sharedMaterial = value; }
        public virtual Material fontMaterial { get => fontSharedMaterial; set => m_sharedMaterial = value; }
        public TMP_SpriteAsset spriteAsset { get => m_spriteAsset; set { m_spriteAsset = value; m_havePropertiesChanged = true; } }
        public float fontSize { get => m_fontSize; set { m_fontSize = value; m_havePropertiesChanged = true; } }
        public float fontSizeMin { get => m_fontSizeMin; set => m_fontSizeMin = value; }
        public float fontSizeMax { get => m_fontSizeMax; set => m_fontSizeMax = value; }
        public bool enableAutoSizing { get => m_enableAutoSizing; set => m_enableAutoSizing = value; }
        public FontStyles fontStyle { get => m_fontStyle; set => m_fontStyle = value; }
        public TextAlignmentOptions alignment { get => m_textAlignment; set => m_textAlignment = value; }
        public bool enableWordWrapping { get => m_enableWordWrapping; set { m_enableWordWrapping = value; m_havePropertiesChanged = true; } }
        public TextOverflowModes overflowMode { get => m_overflowMode; set => m_overflowMode = value; }
        public bool richText { get => m_isRichText; set { m_isRichText = value; m_havePropertiesChanged = true; } }
        public bool parseCtrlCharacters { get => m_parseCtrlCharacters; set => m_parseCtrlCharacters = value; }
        public float characterSpacing { get => m_characterSpacing; set => m_characterSpacing = value; }
        public float lineSpacing { get => m_lineSpacing; set => m_lineSpacing = value; }
        public float wordSpacing { get => m_wordSpacing; set => m_wordSpacing = value; }
        public float paragraphSpacing { get => m_paragraphSpacing; set => m_paragraphSpacing = value; }
        public Vector4 margin { get => m_margin; set { m_margin = value; m_havePropertiesChanged = true; } }
        public int maxVisibleCharacters { get => m_maxVisibleCharacters; set => m_maxVisibleCharacters = value; }
        public int maxVisibleLines { get => m_maxVisibleLines; set => m_maxVisibleLines = value; }
        public Color outlineColor { get => m_outlineColor; set => m_outlineColor = value; }
        public float outlineWidth { get => m_outlineWidth; set => m_outlineWidth = value; }
        public float alpha { get => m_Color.a; set { Color c = m_Color; c.a = value; color = c; } }
        public bool havePropertiesChanged { get => m_havePropertiesChanged; set => m_havePropertiesChanged = value; }

        // parses the text when it has changed since the last parse
        public TMP_TextInfo textInfo { get { if (m_textInfo == null || m_havePropertiesChanged) ForceMeshUpdate(); return m_textInfo; } }

        public void SetText(string sourceText) => text = sourceText;
        public void SetText(string sourceText, bool syncTextInputBox) => text = sourceText;
        public void SetText(string sourceText, float arg0) => text = Format(sourceText, arg0);
        public void SetText(string sourceText, float arg0, float arg1) => text = Format(sourceText, arg0, arg1);
        public void SetText(string sourceText, float arg0, float arg1, float arg2) => text = Format(sourceText, arg0, arg1, arg2);
        public void SetText(StringBuilder sourceText) => text = sourceText?.ToString();

        // TMP's format: {N} or {N:d} takes the Nth argument with d decimals (default 0)
        static string Format(string source, params float[] args)
        {
            if (source == null) return string.Empty;
            var sb = new StringBuilder();
            for (int i = 0; i < source.Length; i++)
            {
                int close = source[i] == '{' ? source.IndexOf('}', i) : -1;
                if (close > i + 1)
                {
                    string inner = source.Substring(i + 1, close - i - 1);
                    string[] parts = inner.Split(':');
                    if (int.TryParse(parts[0], out int index) && index >= 0 && index < args.Length)
                    {
                        int decimals = 0;
                        if (parts.Length > 1) decimals = int.TryParse(parts[1], out int d) ? d : parts[1].Contains(".") ? parts[1].Length - parts[1].IndexOf('.') - 1 : 0;
                        sb.Append(args[index].ToString("F" + decimals, System.Globalization.CultureInfo.InvariantCulture));
                        i = close;
                        continue;
                    }
                }
                sb.Append(source[i]);
            }
            return sb.ToString();
        }

        public void ForceMeshUpdate() => ForceMeshUpdate(false, false);
        /// <summary>
        /// Both flags are ignored and the text is parsed on each call, even while the object is
        /// inactive; TMP skips an inactive object unless ignoreActiveState is true.
        /// </summary>
        public virtual void ForceMeshUpdate(bool ignoreActiveState, bool forceTextReparsing)
        {
            var rt = rectTransform;
            float width = m_enableWordWrapping && rt != null ? rt.rect.width - m_margin.x - m_margin.z : 0f;
            // Only the text, rich text, font size, word wrapping, margins and parseCtrlCharacters
            // reach the parse. Font style, alignment, spacing, overflow mode, auto-sizing and the
            // visible limits are stored but change neither textInfo nor the preferred size, as
            // they would in TMP.
            m_textInfo = TMP_TextInfo.Parse(this, m_isRichText ? m_text : (m_text ?? string.Empty), m_isRichText, m_fontSize, width);
            m_havePropertiesChanged = false;
        }

        public virtual TMP_TextInfo GetTextInfo(string text)
        {
            var rt = rectTransform;
            return TMP_TextInfo.Parse(this, text ?? string.Empty, m_isRichText, m_fontSize, m_enableWordWrapping && rt != null ? rt.rect.width : 0f);
        }

        /// <summary>
        /// Reading textInfo here reparses whenever a tracked property has changed, whereas TMP's
        /// textInfo is refreshed only when the mesh is regenerated or ForceMeshUpdate runs.
        /// </summary>
        public string GetParsedText() => textInfo.parsedText;

        // the size the text needs: its widest line, and its lines' height at the given width
        public Vector2 GetPreferredValues() => GetPreferredValues(m_text, 0f, 0f);
        public Vector2 GetPreferredValues(float width, float height) => GetPreferredValues(m_text, width, height);
        public Vector2 GetPreferredValues(string text) => GetPreferredValues(text, 0f, 0f);
        public Vector2 GetPreferredValues(string text, float width, float height)
        {
            var info = TMP_TextInfo.Parse(this, text ?? string.Empty, m_isRichText, m_fontSize, m_enableWordWrapping && width > 0f ? width - m_margin.x - m_margin.z : 0f);
            return new Vector2(info.width + m_margin.x + m_margin.z, info.height + m_margin.y + m_margin.w);
        }

        public virtual float preferredWidth => GetPreferredValues(m_text, 0f, 0f).x;
        public virtual float preferredHeight
        {
            get { var rt = rectTransform; return GetPreferredValues(m_text, rt != null ? rt.rect.width : 0f, 0f).y; }
        }
        public virtual float renderedWidth => preferredWidth;
        public virtual float renderedHeight => preferredHeight;
        public bool isTextOverflowing
        {
            get { var rt = rectTransform; return rt != null && preferredHeight > rt.rect.height; }
        }

        public virtual void CalculateLayoutInputHorizontal() { }
        public virtual void CalculateLayoutInputVertical() { }
        public virtual float minWidth => 0f;
        public virtual float flexibleWidth => -1f;
        public virtual float minHeight => 0f;
        public virtual float flexibleHeight => -1f;
        public virtual int layoutPriority => 0;
    }

    public class TextMeshProUGUI : TMP_Text { }

    public class TextMeshPro : TMP_Text
    {
        /// <summary>
        /// The sorting values are only stored; TMP passes them on to the mesh renderer.
        /// </summary>
        public int sortingOrder { get; set; }
        public int sortingLayerID { get; set; }
    }
}
