// Stands in for UnityEngine.U2D: a sprite atlas holds named sprites (loaded from a folder of images named
// *.spriteatlas); GetSprite returns a copy of the sprite with that name, or null (virtual: a blank placeholder atlas answers every name).
using System;
using System.Collections.Generic;

namespace UnityEngine.U2D
{
    public class SpriteAtlas : Object
    {
        internal readonly List<Sprite> m_Sprites = new List<Sprite>();

        public virtual Sprite GetSprite(string name)
        {
            var s = m_Sprites.Find(x => x != null && x.name == name);
            return s == null ? null : Instantiate(s);
        }
    }
}
