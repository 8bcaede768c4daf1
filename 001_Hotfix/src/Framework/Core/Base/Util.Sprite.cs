/*
 * Converts a sprite's pixel rectangle inside its texture, such as an atlas, into normalized UV
 * bounds.
 */
using UnityEngine;

public static partial class Util
{
    /// <summary>
    /// 精灵在其纹理(图集)中的UV范围：(xMin, yMin, xMax, yMax)
    /// </summary>
    public static Vector4 GetSpriteUVRect(Sprite sprite)
    {
        var texture = sprite.texture;
        if (texture == null || texture.width == 0 || texture.height == 0)
        {
            // The full 0–1 range is returned when there is no texture or it has zero size, which
            // also avoids dividing by zero.
            return new Vector4(0, 0, 1, 1);
        }
        Rect rect = sprite.textureRect;
        // For example, a rect spanning x 64–128 in a 256-wide texture gives xMin 0.25 and xMax
        // 0.5.
        return new Vector4(rect.xMin / texture.width, rect.yMin / texture.height, rect.xMax / texture.width, rect.yMax / texture.height);
    }
}
