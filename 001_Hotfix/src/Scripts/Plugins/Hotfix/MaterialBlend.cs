/*
 * Builds and caches effect materials that take over shader settings from an existing material.
 * GetBlendMaterial looks up the default material for an effect type through MaterialManager. It
 * then returns one clone for each combination of original name and type, made by MaterialCopy.
 * Each copy starts from the effect's default material. For world materials it also carries over
 * the original's HSV, color-change, greyscale and ghost keywords and values.
 */
using UnityEngine;
using UnityEngine.Rendering;
using System.Collections.Generic;

public class MaterialBlend
{
    /// <summary>
    /// Holds blended clones, keyed by the original material's name followed by the effect type.
    /// </summary>
    static Dictionary<string, Material> s_MatDic = new Dictionary<string, Material>();
    /// <summary>
    /// Holds the default material for each effect type. Only successful loads are stored, so a
    /// missing type is looked up again on each call.
    /// </summary>
    static Dictionary<string, Material> s_DefaultMatDic = new Dictionary<string, Material>();
    private static Material GetDefaultMaterial(string type)
    {
        s_DefaultMatDic.TryGetValue(type, out var mat);
        if (mat == null)
        {
            mat = Singleton<MaterialManager>.Instance.GetMaterial(type.ToString());
            if (mat != null)
            {
                s_DefaultMatDic[type] = mat;
            }
        }
        return mat;
    }

    /// <summary>
    /// 选择材质效果，原材质会被抽取相关信息进行新材质效果
    /// </summary>
    public static Material GetBlendMaterial(Material originalMat, string type)
    {
        var defMat = GetDefaultMaterial(type);
        if (defMat == null)
        {
            // When the type has no default material, the original is returned as is and nothing is
            // cached.
            return originalMat;
        }
        // For example, an original named "Body" with type "Ghost" gives the key "BodyGhost".
        // Materials that share a name share one clone.
        var name = originalMat.name + type.ToString();
        if (s_MatDic.TryGetValue(name, out var mat))
        {
            return mat;
        }

        var newMat = MaterialCopy(originalMat, defMat, name);
        s_MatDic.Add(name, newMat);
        return newMat;

    }

    static Material MaterialCopy(Material originalMat, Material defMat, string name)
    {
        // The clone keeps the default material's shader, and only the properties set below come
        // from the original. The UI check runs on the combined key, so it matches whenever the
        // original's name contains either string.
        Material mat = GameObject.Instantiate(defMat);
        // ui不需要保存原始的属性，世界渲染需要
        if (!name.Contains("Default UI Material") && !name.Contains("Sprites/Default"))
        {
            var key = "HSV_ON";
            if (originalMat.IsKeywordEnabled(key))
            {
                mat.EnableKeyword(key);
                key = "_HsvShift";
                mat.SetFloat(key, originalMat.GetFloat(key));
                key = "_HsvSaturation";
                mat.SetFloat(key, originalMat.GetFloat(key));
                key = "_HsvBright";
                mat.SetFloat(key, originalMat.GetFloat(key));
                key = "_HsvValid";
                mat.SetFloat(key, 1f);
            }
            else
            {
                mat.SetFloat(key, 0f);
            }

            // 主颜色受老猫与新猫的影响，新时代新猫需取消老猫的颜色
            key = "CHANGECOLOR_ON";
            // changeColorValid becomes true only when the original lacks the main CHANGECOLOR_ON
            // keyword. In that case the main tolerance and the tolerances of slots 2 to 10 are all
            // set to 1.
            bool changeColorValid = false;
            if (originalMat.IsKeywordEnabled(key)) {
                key = "_ColorChangeTolerance";
                mat.SetFloat(key, originalMat.GetFloat(key));
            } else {
                changeColorValid = true;
                key = "_ColorChangeTolerance";
                mat.SetFloat(key, 1f);
            }
            // Target colors, new colors and luminosity are copied whether or not the keywords are
            // enabled.
            key = "_ColorChangeTarget";
            mat.SetColor(key, originalMat.GetColor(key));
            key = "_ColorChangeNewCol";
            mat.SetColor(key, originalMat.GetColor(key));
            key = "_ColorChangeLuminosity";
            mat.SetFloat(key, originalMat.GetFloat(key));
            for (var i = 2; i <= 10; i++) {
                key = string.Format("CHANGECOLOR{0}_ON", i);
                // A slot's tolerance is copied only when both its own keyword and the main
                // CHANGECOLOR_ON keyword are enabled on the original; otherwise it is set to 1.
                if (originalMat.IsKeywordEnabled(key) && !changeColorValid) {
                    key = string.Format("_ColorChangeTolerance{0}", i);
                    mat.SetFloat(key, originalMat.GetFloat(key));
                } else {
                    key = string.Format("_ColorChangeTolerance{0}", i);
                    mat.SetFloat(key, 1f);
                }
                key = string.Format("_ColorChangeTarget{0}", i);
                mat.SetColor(key, originalMat.GetColor(key));
                key = string.Format("_ColorChangeNewCol{0}", i);
                mat.SetColor(key, originalMat.GetColor(key));
            }

            key = "GREYSCALE_ON";
            if (originalMat.IsKeywordEnabled(key))
            {
                mat.EnableKeyword(key);
                key = "_GreyscaleLuminosity";
                mat.SetFloat(key, originalMat.GetFloat(key));
                key = "_GreyscaleTintColor";
                mat.SetColor(key, originalMat.GetColor(key));
                key = "_GreyscaleOutline";
                mat.SetFloat(key, originalMat.GetFloat(key));
                key = "_GreyscaleBlend";
                mat.SetFloat(key, originalMat.GetFloat(key));
            }
            else
            {
                // Greyscale is turned off on the clone when the original lacks it, even if the
                // default material had it enabled.
                mat.DisableKeyword(key);
            }

            key = "GHOST_ON";
            // Ghost values are copied only when the clone does not already have the keyword and
            // the original does. Otherwise the default material's ghost settings remain.
            if (!mat.IsKeywordEnabled(key) && originalMat.IsKeywordEnabled(key))
            {
                mat.EnableKeyword(key);
                key = "_GhostColorBoost";
                mat.SetFloat(key, originalMat.GetFloat(key));
                key = "_GhostTransparency";
                mat.SetFloat(key, originalMat.GetFloat(key));
                key = "_GhostBlend";
                mat.SetFloat(key, originalMat.GetFloat(key));
            }
        }
        return mat;
    }
}
