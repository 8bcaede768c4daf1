/*
 * Loads a material by name from a fixed materials folder through ResourceManager and caches it by
 * name, so repeated requests reuse one loaded asset.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 精灵材质（如宠物变色材质）：按材质名加载并缓存
/// </summary>
public static class SpriteMaterialProvider
{
    private const string MaterialPathF = "assets/res/art/materials/{0}.mat";
    private static readonly Dictionary<string, Material> materials = new Dictionary<string, Material>();

    public static Material GetTargetMaterial(string materialName)
    {
        if (string.IsNullOrEmpty(materialName))
        {
            return null;
        }
        Material material;
        // A cached entry that is null is loaded again, so a failed load is cached as null and the
        // next call retries it.
        if (!materials.TryGetValue(materialName, out material) || material == null)
        {
            material = ResourceManager.Instance.LoadAsset(string.Format(MaterialPathF, materialName), typeof(Material)) as Material;
            materials[materialName] = material;
        }
        return material;
    }
}
