// Stands in for UnityEngine.U2D: a sprite atlas holds named sprites (loaded from a folder of images named
// *.spriteatlas); GetSprite returns a copy of the sprite with that name, or null.
using System;
using System.Collections.Generic;

namespace UnityEngine.U2D
{
    public class SpriteAtlas : Object
    {
        internal readonly List<Sprite> m_Sprites = new List<Sprite>();

        public Sprite GetSprite(string name)
        {
            var s = m_Sprites.Find(x => x != null && x.name == name);
            return s == null ? null : Instantiate(s);
        }
        public int GetSprites(Sprite[] sprites)
        {
            int n = Math.Min(sprites.Length, m_Sprites.Count);
            for (int i = 0; i < n; i++) sprites[i] = Instantiate(m_Sprites[i]);
            return n;
        }
        public int GetSprites(Sprite[] sprites, string name)
        {
            int n = 0;
            foreach (var s in m_Sprites) if (n < sprites.Length && s.name == name) sprites[n++] = Instantiate(s);
            return n;
        }
    }
}
