// Stand-in for Bright.Serialization.ByteBufExtensions (Luban's Unity helpers): a vector field as its float components.
using UnityEngine;

namespace Bright.Serialization
{
    public static class ByteBufExtensions
    {
        public static Vector2 ReadUnityVector2(ByteBuf buf)
        {
            float x = buf.ReadFloat();
            float y = buf.ReadFloat();
            return new Vector2(x, y);
        }
    }
}
