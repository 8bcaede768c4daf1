/*
 * Loads and caches materials by name from the art materials folder, including the default sprite
 * material. It also builds a weather-receiving copy of the TextMeshPro default font material. The
 * overload that takes an animation id tries a named material first, then one from the pet material
 * config table, then the default material.
 */
using UnityEngine;
using System.Collections.Generic;
using cfg;
using cfg.Pet;
using UnityEngine.Rendering;
using UnityEngine.UI;
using TMPro;

public class MaterialManager : Singleton<MaterialManager>
{
    protected override void OnInit()
    {
        base.OnInit();
        // Reading the property loads the default material at init, so it also enters the name
        // cache under "Sprites_Default".
        var _ = defaultMat; // 编辑器模式下初始化这个比较好，可以爬这个clone材质
    }

    string matPathF = "assets/res/art/materials/{0}.mat";

    AssetBundle m_MaterialAB;

    Material s_DefaultMat;
    public Material defaultMat
    {
        get
        {
            if (s_DefaultMat == null)
            {
                var matName = "Sprites_Default";
                // Loads "assets/res/art/materials/Sprites_Default.mat".
                s_DefaultMat = ResourceManager.Instance.LoadAsset(string.Format(matPathF, matName), typeof(Material)) as Material;
                s_DefaultMat.hideFlags = HideFlags.DontSaveInEditor;

                m_MaterialDic.Add(matName, s_DefaultMat);
            }

            return s_DefaultMat;
        }
    }

    // 住的场景需要种抗天气的字体材质，特殊处理
    Material _defaultSceneTMPFontMat;
    public Material defaultSceneTMPFontMat
    {
        get
        {
            if (_defaultSceneTMPFontMat == null)
            {
                // This is a new Material built from the TMP default font material, so enabling
                // RECEIVE_WEATHER leaves the shared font material unchanged.
                _defaultSceneTMPFontMat = new Material(TMP_Settings.defaultFontAsset.material);
                _defaultSceneTMPFontMat.EnableKeyword("RECEIVE_WEATHER");
            }
            return _defaultSceneTMPFontMat;
        }
    }

    public Material GetMaterial(string name)
    {
        if (!m_MaterialDic.TryGetValue(name, out var mat))
        {
            mat = ResourceManager.Instance.LoadAsset(string.Format(matPathF, name), typeof(Material)) as Material;
            // Failed loads are not cached, so a missing name is tried again on every call.
            if (mat == null)
                return null;
            mat.hideFlags = HideFlags.DontSaveInEditor;

            m_MaterialDic.Add(name, mat);
            return mat;
        }

        return mat;
    }

    public Material GetMaterial(uint animId, string materialName)
    {
        Material m = null;
        if (!string.IsNullOrEmpty(materialName))
        {
            m = GetMaterial(materialName);
        }

        if (m == null)
        {
            // The config table is consulted only when no name was given or that name failed to
            // load.
            var config = Manager<ConfigManager>.Instance.GetTbPefectPetMatConfig().GetOrDefault((int)animId);
            if (config != null)
            {
                m = GetMaterial(config.Material);
            }
        }

        if (m == null)
        {
            m = this.defaultMat;
        }

        return m;
    }

    /// <summary>
    /// This cache is shared by both GetMaterial overloads and by defaultMat.
    /// </summary>
    Dictionary<string, Material> m_MaterialDic = new Dictionary<string, Material>();
}
