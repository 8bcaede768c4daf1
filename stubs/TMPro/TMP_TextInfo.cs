// Stands in for TMPro.TMP_TextInfo and its parts (TMP_CharacterInfo, TMP_LineInfo, TMP_LinkInfo): what a
// parse of a text yields — the visible characters with the rich-text tags taken out, the lines (by line
// breaks and by wrapping at a width, with a rough glyph measure, each character with its box), and the
// <link="id">…</link> spans; TMP_TextUtilities.FindIntersectingLink finds the link under a point by those boxes.
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

namespace TMPro
{
    public struct TMP_CharacterInfo
    {
        public char character;
        public int index;
        public int lineNumber;
        public bool isVisible;
        public float pointSize;
        // the character's box, measured from the top-left corner of the text area (y grows upwards)
        public Vector3 bottomLeft;
        public Vector3 topRight;
    }

    public struct TMP_LineInfo
    {
        public int characterCount;
        public int firstCharacterIndex;
        public int lastCharacterIndex;
        public float width;
        public float lineHeight;
    }

    public struct TMP_LinkInfo
    {
        public TMP_Text textComponent;
        public int hashCode;
        public int linkIdFirstCharacterIndex;
        public int linkIdLength;
        public int linkTextfirstCharacterIndex;
        public int linkTextLength;
        internal string linkId;
        internal string linkText;

        public string GetLinkID() => linkId ?? string.Empty;
        public string GetLinkText() => linkText ?? string.Empty;
    }

    public static class TMP_TextUtilities
    {
        // the index in textInfo.linkInfo of the link whose characters hold the point, or -1
        public static int FindIntersectingLink(TMP_Text text, Vector3 position, Camera camera)
        {
            // The camera is ignored and the position is taken as a world point; TMP takes a screen
            // position and uses the camera to map it onto the text's plane.
            var rt = text != null ? text.rectTransform : null;
            if (rt == null) return -1;
            TMP_TextInfo info = text.textInfo;
            Vector3 local = rt.InverseTransformPoint(position);
            Rect r = rt.rect;
            float px = local.x - (r.xMin + text.margin.x), py = local.y - (r.yMax - text.margin.y);
            for (int l = 0; l < info.linkCount; l++)
            {
                TMP_LinkInfo link = info.linkInfo[l];
                for (int c = link.linkTextfirstCharacterIndex; c < link.linkTextfirstCharacterIndex + link.linkTextLength && c < info.characterCount; c++)
                {
                    TMP_CharacterInfo ch = info.characterInfo[c];
                    if (px >= ch.bottomLeft.x && px <= ch.topRight.x && py >= ch.bottomLeft.y && py <= ch.topRight.y) return l;
                }
            }
            return -1;
        }
    }

    public class TMP_TextInfo
    {
        public TMP_Text textComponent;
        public int characterCount;
        public int spriteCount;
        public int spaceCount;
        public int wordCount;
        public int linkCount;
        public int lineCount;
        public int pageCount;
        public TMP_CharacterInfo[] characterInfo = new TMP_CharacterInfo[0];
        public TMP_LineInfo[] lineInfo = new TMP_LineInfo[0];
        public TMP_LinkInfo[] linkInfo = new TMP_LinkInfo[0];
        internal string parsedText = string.Empty;
        internal float width, height;

        public TMP_TextInfo() { }
        public TMP_TextInfo(TMP_Text textComponent) { this.textComponent = textComponent; }

        public void Clear() { characterCount = spriteCount = spaceCount = wordCount = linkCount = lineCount = pageCount = 0; }

        /// <summary>
        /// Glyph widths are a rough guess, half the font size below U+2E80 and the full size above,
        /// and line height is 1.2 times the font size; TMP reads both from the font asset.
        /// </summary>
        static float Advance(char c, float size) => c > 0x2E80 ? size : size * 0.5f;

        internal static TMP_TextInfo Parse(TMP_Text owner, string source, bool rich, float fontSize, float wrapWidth)
        {
            var info = new TMP_TextInfo(owner);
            var chars = new List<TMP_CharacterInfo>();
            var links = new List<TMP_LinkInfo>();
            var sb = new StringBuilder();
            var openLinks = new Stack<TMP_LinkInfo>();
            string s = source ?? string.Empty;
            for (int i = 0; i < s.Length; i++)
            {
                char c = s[i];
                if (rich && c == '<')
                {
                    int end = s.IndexOf('>', i + 1);
                    if (end > i)
                    {
                        string tag = s.Substring(i + 1, end - i - 1);
                        string lower = tag.ToLowerInvariant();
                        if (lower.StartsWith("link"))
                        {
                            string id = tag.Length > 4 && tag[4] == '=' ? tag.Substring(5).Trim().Trim('"', '\'') : string.Empty;
                            openLinks.Push(new TMP_LinkInfo { textComponent = owner, linkId = id, hashCode = id.GetHashCode(), linkIdFirstCharacterIndex = i + 6, linkIdLength = id.Length, linkTextfirstCharacterIndex = chars.Count });
                            i = end; continue;
                        }
                        if (lower == "/link")
                        {
                            if (openLinks.Count > 0)
                            {
                                var l = openLinks.Pop();
                                l.linkTextLength = chars.Count - l.linkTextfirstCharacterIndex;
                                l.linkText = sb.ToString(l.linkTextfirstCharacterIndex, l.linkTextLength);
                                links.Add(l);
                            }
                            i = end; continue;
                        }
                        if (lower == "br") { c = '\n'; i = end; }
                        else if (lower.StartsWith("sprite")) { info.spriteCount++; c = '\u25A1'; i = end; }
                        else if (IsTag(lower)) { i = end; continue; }
                    }
                }
                // Only \n and \t escapes become control characters; TMP also turns others, such as
                // \r, into control characters.
                if (owner != null && owner.parseCtrlCharacters && c == '\\' && i + 1 < s.Length && (s[i + 1] == 'n' || s[i + 1] == 't'))
                {
                    c = s[i + 1] == 'n' ? '\n' : '\t';
                    i++;
                }
                if (c == ' ') info.spaceCount++;
                chars.Add(new TMP_CharacterInfo { character = c, index = i, isVisible = !char.IsWhiteSpace(c), pointSize = fontSize });
                sb.Append(c);
            }

            // lines: by line breaks and by wrapping at the width
            var lines = new List<TMP_LineInfo>();
            var line = new TMP_LineInfo { firstCharacterIndex = 0 };
            float x = 0f, widest = 0f, lineHeight = fontSize * 1.2f;
            for (int i = 0; i < chars.Count; i++)
            {
                var ch = chars[i];
                float adv = Advance(ch.character, fontSize);
                // Wrapping breaks at the character that overflows, even mid-word, while TMP moves
                // the whole word down. For example, with font size 10 and width 22, four ASCII
                // characters end at x 20, and the fifth would reach 25, so it starts the next
                // line.
                if (ch.character != '\n' && wrapWidth > 0f && x + adv > wrapWidth && x > 0f)
                {
                    CloseLine(lines, ref line, i - 1, x, lineHeight);
                    widest = Math.Max(widest, x);
                    x = 0f;
                }
                ch.lineNumber = lines.Count;
                ch.bottomLeft = new Vector3(x, -(ch.lineNumber + 1) * lineHeight, 0f);
                ch.topRight = new Vector3(x + (ch.character == '\n' ? 0f : adv), -ch.lineNumber * lineHeight, 0f);
                chars[i] = ch;
                line.characterCount++;
                if (ch.character == '\n')
                {
                    CloseLine(lines, ref line, i, x, lineHeight);
                    widest = Math.Max(widest, x);
                    x = 0f;
                    continue;
                }
                x += adv;
            }
            if (line.characterCount > 0 || chars.Count == 0 && s.Length > 0) CloseLine(lines, ref line, chars.Count - 1, x, lineHeight);
            widest = Math.Max(widest, x);

            int words = 0; bool inWord = false;
            foreach (var ch in chars)
            {
                bool letter = char.IsLetterOrDigit(ch.character);
                if (letter && !inWord) words++;
                inWord = letter;
            }

            info.characterInfo = chars.ToArray();
            info.characterCount = chars.Count;
            info.lineInfo = lines.ToArray();
            info.lineCount = lines.Count;
            info.linkInfo = links.ToArray();
            info.linkCount = links.Count;
            info.wordCount = words;
            info.pageCount = lines.Count > 0 ? 1 : 0;
            info.parsedText = sb.ToString();
            info.width = widest;
            info.height = lines.Count * lineHeight;
            return info;
        }

        static void CloseLine(List<TMP_LineInfo> lines, ref TMP_LineInfo line, int last, float width, float height)
        {
            line.lastCharacterIndex = last;
            line.width = width;
            line.lineHeight = height;
            lines.Add(line);
            line = new TMP_LineInfo { firstCharacterIndex = last + 1 };
        }

        /// <summary>
        /// noparse is only dropped: tags between &lt;noparse&gt; and &lt;/noparse&gt; are still
        /// parsed, unlike TMP, which shows them as text.
        /// </summary>
        static readonly string[] s_Tags = { "b", "i", "u", "s", "color", "size", "font", "material", "mark", "alpha", "align", "sup", "sub", "cspace", "mspace", "indent", "line-height", "line-indent", "margin", "noparse", "nobr", "lowercase", "uppercase", "smallcaps", "style", "voffset", "width", "rotate", "pos", "space", "gradient", "allcaps", "strikethrough", "underline", "page" };

        static bool IsTag(string lower)
        {
            string name = lower.TrimStart('/');
            if (name.StartsWith("#")) return true;
            int cut = name.IndexOfAny(new[] { '=', ' ' });
            if (cut >= 0) name = name.Substring(0, cut);
            return Array.IndexOf(s_Tags, name) >= 0;
        }
    }
}
