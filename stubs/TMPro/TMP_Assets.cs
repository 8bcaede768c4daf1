// Stands in for the TextMesh Pro assets: TMP_FontAsset (a font and its material), TMP_SpriteAsset (a sprite
// sheet with its glyph and character tables, looked up by name or unicode), TMP_Settings (the project-wide
// defaults). Loaded as blank placeholders when the art is not there.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.TextCore;

namespace TMPro
{
    public abstract class TMP_Asset : ScriptableObject
    {
        public int hashCode;
        public Material material;
        public int materialHashCode;
    }

    public class TMP_FontAsset : TMP_Asset
    {
        public List<TMP_FontAsset> fallbackFontAssetTable = new List<TMP_FontAsset>();
    }

    public class TMP_SpriteGlyph
    {
        public uint index;
        public GlyphMetrics metrics;
        public GlyphRect glyphRect;
        public float scale = 1f;
        public int atlasIndex;
        public Sprite sprite;
        public TMP_SpriteGlyph() { }
        public TMP_SpriteGlyph(uint index, GlyphMetrics metrics, GlyphRect glyphRect, float scale, int atlasIndex) { this.index = index; this.metrics = metrics; this.glyphRect = glyphRect; this.scale = scale; this.atlasIndex = atlasIndex; }
    }

    public class TMP_SpriteCharacter
    {
        public uint unicode;
        public string name;
        public uint glyphIndex;
        public float scale = 1f;
        public TMP_SpriteGlyph glyph;
        public TMP_SpriteCharacter() { }
        public TMP_SpriteCharacter(uint unicode, TMP_SpriteGlyph glyph) { this.unicode = unicode; this.glyph = glyph; glyphIndex = glyph != null ? glyph.index : 0; }
    }

    public class TMP_SpriteAsset : TMP_Asset
    {
        public Texture spriteSheet;
        public List<TMP_SpriteAsset> fallbackSpriteAssets = new List<TMP_SpriteAsset>();
        [SerializeField] List<TMP_SpriteCharacter> m_SpriteCharacterTable = new List<TMP_SpriteCharacter>();
        [SerializeField] List<TMP_SpriteGlyph> m_SpriteGlyphTable = new List<TMP_SpriteGlyph>();

        public List<TMP_SpriteCharacter> spriteCharacterTable { get => m_SpriteCharacterTable; internal set => m_SpriteCharacterTable = value; }
        public List<TMP_SpriteGlyph> spriteGlyphTable { get => m_SpriteGlyphTable; internal set => m_SpriteGlyphTable = value; }

        public int GetSpriteIndexFromName(string name) => m_SpriteCharacterTable.FindIndex(c => c.name == name);
        public int GetSpriteIndexFromUnicode(uint unicode) => m_SpriteCharacterTable.FindIndex(c => c.unicode == unicode);
        /// <summary>
        /// This stub matches the string hash code of each character's name; TextMesh Pro matches a
        /// name hash it computes itself, so its hash values are not interchangeable with these.
        /// </summary>
        public int GetSpriteIndexFromHashcode(int hashCode) => m_SpriteCharacterTable.FindIndex(c => c.name != null && c.name.GetHashCode() == hashCode);
        /// <summary>
        /// Empty in this stub, which keeps no lookup tables and scans the character list on each
        /// lookup; in TextMesh Pro this call rebuilds the name, unicode and glyph lookups.
        /// </summary>
        public void UpdateLookupTables() { }

        // the names of the asset file's sprite character table (YAML "m_Name:" lines under m_SpriteCharacterTable) and
        // the glyphs of its glyph table ("m_Index:" lines under m_SpriteGlyphTable), blank sprites on a blank sheet
        // where the file names one ("spriteSheet:")
        internal override void ReadAsset(string text)
        {
            string table = null;
            foreach (var line in text.Split('\n'))
            {
                string t = line.Trim();
                if (line.StartsWith("  spriteSheet:")) spriteSheet = new Texture2D(2, 2) { name = name };
                if (line.StartsWith("  m_")) table = t;
                else if (table == "m_SpriteCharacterTable:" && t.StartsWith("m_Name:")) m_SpriteCharacterTable.Add(new TMP_SpriteCharacter { name = t.Substring(7).Trim() });
                else if (table == "m_SpriteGlyphTable:" && t.StartsWith("- m_Index:")) m_SpriteGlyphTable.Add(new TMP_SpriteGlyph { index = uint.Parse(t.Substring(10).Trim()) });
            }
        }
    }

    public class TMP_Settings : ScriptableObject
    {
        static TMP_Settings s_Instance;
        [SerializeField] TMP_FontAsset m_defaultFontAsset;
        [SerializeField] TMP_SpriteAsset m_defaultSpriteAsset;
        [SerializeField] float m_defaultFontSize = 36f;

        // the settings asset from Resources ("TMP Settings"), or a blank one
        public static TMP_Settings instance
        {
            get
            {
                if (s_Instance == null)
                {
                    s_Instance = Resources.Load<TMP_Settings>("TMP Settings");
                    // With no settings asset in Resources this stub makes a blank one, so instance
                    // is never null; TextMesh Pro's instance gives null there.
                    if (s_Instance == null) s_Instance = CreateInstance<TMP_Settings>();
                }
                return s_Instance;
            }
        }

        public static TMP_FontAsset defaultFontAsset
        {
            get
            {
                var i = instance;
                // A missing default font becomes a blank font asset with a Distance Field material
                // in this stub; TextMesh Pro returns the field as it is.
                if (i.m_defaultFontAsset == null) { i.m_defaultFontAsset = CreateInstance<TMP_FontAsset>(); i.m_defaultFontAsset.name = "Default Font"; i.m_defaultFontAsset.material = new Material(Shader.Find("TextMeshPro/Distance Field")); }
                return i.m_defaultFontAsset;
            }
            set => instance.m_defaultFontAsset = value;
        }
        public static TMP_SpriteAsset defaultSpriteAsset { get => instance.m_defaultSpriteAsset; set => instance.m_defaultSpriteAsset = value; }
        public static float defaultFontSize => instance.m_defaultFontSize;
    }
}

namespace UnityEngine.TextCore
{
    [Serializable]
    public struct GlyphRect
    {
        [SerializeField] int m_X, m_Y, m_Width, m_Height;
        public int x { get => m_X; set => m_X = value; }
        public int y { get => m_Y; set => m_Y = value; }
        public int width { get => m_Width; set => m_Width = value; }
        public int height { get => m_Height; set => m_Height = value; }
        public GlyphRect(int x, int y, int width, int height) { m_X = x; m_Y = y; m_Width = width; m_Height = height; }
        public GlyphRect(Rect rect) { m_X = (int)rect.x; m_Y = (int)rect.y; m_Width = (int)rect.width; m_Height = (int)rect.height; }
    }

    [Serializable]
    public struct GlyphMetrics
    {
        [SerializeField] float m_Width, m_Height, m_HorizontalBearingX, m_HorizontalBearingY, m_HorizontalAdvance;
        public float width { get => m_Width; set => m_Width = value; }
        public float height { get => m_Height; set => m_Height = value; }
        public float horizontalBearingX { get => m_HorizontalBearingX; set => m_HorizontalBearingX = value; }
        public float horizontalBearingY { get => m_HorizontalBearingY; set => m_HorizontalBearingY = value; }
        public float horizontalAdvance { get => m_HorizontalAdvance; set => m_HorizontalAdvance = value; }
        public GlyphMetrics(float width, float height, float bearingX, float bearingY, float advance) { m_Width = width; m_Height = height; m_HorizontalBearingX = bearingX; m_HorizontalBearingY = bearingY; m_HorizontalAdvance = advance; }
    }
}
