// Stands in for TMPro.MaterialReferenceManager: the registry of font materials by the hash of their name,
// as the rich-text <material> tag looks them up.
using System.Collections.Generic;
using UnityEngine;

namespace TMPro
{
    public class MaterialReferenceManager
    {
        static readonly Dictionary<int, Material> s_FontMaterials = new Dictionary<int, Material>();

        public static void AddFontMaterial(int hashCode, Material material) { s_FontMaterials[hashCode] = material; }

        public static bool TryGetMaterial(int hashCode, out Material material) => s_FontMaterials.TryGetValue(hashCode, out material);
    }
}
