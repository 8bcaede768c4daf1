/*
 * Loads and caches UI art through ResourceManager: pet and player head sprites from sprite
 * atlases, TextMeshPro materials and font assets. At init it registers each listed TMP material
 * with TMPro.MaterialReferenceManager under a hashed tag ID, so text can resolve them without
 * loading on demand. The head setters load their atlas on first use and cache sprites by animation
 * ID. When a sprite is missing they fall back to a recolor entry from
 * ClientResourceLoader.ChangeColorAnimCache, applying its material, and then to a default sprite.
 * Only sprites are cached, so cache hits recompute the material.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using cfg;
using System.Security.Cryptography;
using DG.Tweening;
using Hotfix.Core;
using Hash128 = UnityEngine.Hash128;
using Newtonsoft.Json;
using UnityEngine.Networking;
using UnityEngine.U2D;
using UnityEngine.UI;
using Debug = UnityEngine.Debug;

public class ResourceManagerHotfix : Manager<ResourceManagerHotfix>
{

    /// <summary>
    /// Path templates with one {0} placeholder for a head name.
    /// </summary>
    public static readonly string PetHeadF= "assets/res/art/ui/atlastex/pethead/{0}.png";
    public static readonly string PlayerHeadF= "assets/res/art/ui/atlastex/playericon/{0}.png";
    
    private SpriteAtlas petHeadAtlas;
    /// <summary>
    /// A recolored ID is stored under its own key but holds the sprite of its changeColorAnimID.
    /// </summary>
    private Dictionary<uint,Sprite> dicPetHeadSprite;
    /// <summary>
    /// Atlas sprite named "0", loaded together with the pet atlas and also cached under key 0.
    /// </summary>
    private Sprite petDefaultHead;
    private SpriteAtlas playerHeadAtlas;
    private Dictionary<uint,Sprite> dicplayerHeadSprite;
    /// <summary>
    /// Keyed by file name including the ".mat" extension.
    /// </summary>
    private Dictionary<string,Material> dicTmpFontMaterial;
    
    protected override void OnInit()
    {
        base.OnInit();
        dicPetHeadSprite = new Dictionary<uint, Sprite>();
        dicplayerHeadSprite = new Dictionary<uint, Sprite>();
        dicTmpFontMaterial = new Dictionary<string, Material>();
        
        //TMP字体材质提前加载提升寻找效率
        for (int i = 0; i < m_MaterialName.Length; i++)
        {
            // m_MaterialName is a field initializer, so it is set before OnInit runs. The tag is
            // the name without ".mat"; for example, "fzcy SDF Slender05.mat" hashes "fzcy SDF
            // Slender05". IDs that are already registered are skipped.
            int tagId =CaculateTMPTagHash(m_MaterialName[i].Replace(".mat", ""));
            Material mat;
            if (!TMPro.MaterialReferenceManager.TryGetMaterial(tagId, out mat))
            {
                Material baseMaterial = LoadTMPMaterial(m_MaterialName[i]);
                TMPro.MaterialReferenceManager.AddFontMaterial(tagId, baseMaterial);
            } 
        }
    }
    
    /// <summary>
    /// 计算一个Hash的值
    /// </summary>
    /// <param name="tag"></param>
    /// <returns></returns>
    private int CaculateTMPTagHash(string tag)
    {
        // A null or empty tag hashes to 0.
        if (string.IsNullOrEmpty(tag))
            return 0;

        var id = 0;
        for (var i = 0; i < tag.Length; i++)
        {
            var ch = tag[i];
            // C# binds + tighter than ^, so each step is (id * 33) ^ ch, wrapping on overflow in
            // the default unchecked context. Example for "ab": 0 ^ 97 = 97, then 97 * 33 = 3201
            // and 3201 ^ 98 = 3299. Any other lookup of these materials must hash the same way.
            id = (id << 5) + id ^ ch;
        }

        return id;
    }

    /// <summary>
    /// 设置宠物头像
    /// </summary>
    public void SetPetHeadIcon(Image image,uint animID)
    {
        if(image==null)return;
        if (petHeadAtlas == null)
        {
            // Atlas and default sprite are loaded once, by whichever pet setter runs first; both
            // setters share dicPetHeadSprite.
            petHeadAtlas = ResourceManager.Instance.LoadAsset("assets/res/atlas/pethead.spriteatlas", typeof(SpriteAtlas)) as SpriteAtlas;
            petDefaultHead = petHeadAtlas.GetSprite("0");
            dicPetHeadSprite.Add(0, petDefaultHead);
        }
        Sprite iconSprite = null;
        if (!dicPetHeadSprite.TryGetValue(animID, out iconSprite))
        {

            // Atlas sprite names are the decimal animation ID.
            iconSprite = petHeadAtlas.GetSprite(animID.ToString());

            if (iconSprite == null)
            {
                ChangeColorAnimData animData;
                // No direct sprite: a recolor entry supplies both a material and the base ID whose
                // sprite is shown, and that mapping is cached under the requested ID.
                if (ClientResourceLoader.ChangeColorAnimCache.TryGetValue(animID, out animData))
                {
                    image.material=  SpriteMaterialProvider.GetTargetMaterial(animData.changeColorMat);
                    //牧场改色宠物只存储最后的头像ID
                    iconSprite = petHeadAtlas.GetSprite(animData.changeColorAnimID.ToString());
                    dicPetHeadSprite.Add(animID, iconSprite);
                }
                else
                {
                    image.material=null;
                }
                //如果没有就设置为默认图标
                if (iconSprite == null) 
                {
                    // The fallback also clears the material, so a recolor material never stays on
                    // the default head. The default is not cached under animID, so the lookup
                    // repeats on every call.
                    image.material=null;
                    iconSprite = petDefaultHead;
                }
            }
            else
            {
                dicPetHeadSprite.Add(animID, iconSprite);
                image.material=null;
            }
                
        }
        else
        {
            ChangeColorAnimData animData;
            // Cache hit: materials are not cached, so the recolor lookup runs again, and plain
            // sprites get a null material.
            image.material = iconSprite != null && ClientResourceLoader.ChangeColorAnimCache.TryGetValue(animID, out animData) ? SpriteMaterialProvider.GetTargetMaterial(animData.changeColorMat) : null;
        }

        image.sprite = iconSprite;
       
        // A null sprite is made transparent so the Image does not draw a plain white rectangle.
        image.color = iconSprite == null ? HotfixDef.ColorWhiteTransparent : HotfixDef.ColorWhite;
    }
    
    /// <summary>
    /// 设置宠物头像
    /// </summary>
    public void SetPetHeadIconByRender(SpriteRenderer render, uint animID)
    {
        if (render == null)
	        return;
        // Same lookup and shared cache as SetPetHeadIcon, but no material is touched.
        if (petHeadAtlas == null)
        {
            petHeadAtlas = ResourceManager.Instance.LoadAsset("assets/res/atlas/pethead.spriteatlas", typeof(SpriteAtlas)) as SpriteAtlas;
            petDefaultHead = petHeadAtlas.GetSprite("0");
            dicPetHeadSprite.Add(0, petDefaultHead);
        }
        Sprite iconSprite = null;
        if (!dicPetHeadSprite.TryGetValue(animID, out iconSprite))
        {

            iconSprite = petHeadAtlas.GetSprite(animID.ToString());

            if (iconSprite == null)
            {
                ChangeColorAnimData animData;
                if (ClientResourceLoader.ChangeColorAnimCache.TryGetValue(animID, out animData))
                {
                    //牧场改色宠物只存储最后的头像ID
                    iconSprite = petHeadAtlas.GetSprite(animData.changeColorAnimID.ToString());
                    dicPetHeadSprite.Add(animID, iconSprite);
                }
                //如果没有就设置为默认图标
                if (iconSprite == null) 
                {
                    iconSprite = petDefaultHead;
                }
            }
            else
            {
                dicPetHeadSprite.Add(animID, iconSprite);
            }
                
        }
      
        render.sprite = iconSprite;
        render.color = iconSprite == null ? HotfixDef.ColorWhiteTransparent : HotfixDef.ColorWhite;
    }
    
    /// <summary>
    /// 设置玩家头像
    /// </summary>
    public void SetPlayerHeadIcon(Image image,uint animID)
    {
        if(image==null)return;
        if (playerHeadAtlas == null)
        {
            // The player atlas has its own cache. This setter loads no default sprite of its own
            // and leaves image.color unchanged.
            playerHeadAtlas = ResourceManager.Instance.LoadAsset("assets/res/atlas/playericon.spriteatlas", typeof(SpriteAtlas)) as SpriteAtlas;
        }
        Sprite iconSprite = null;
        if (!dicplayerHeadSprite.TryGetValue(animID, out iconSprite))
        {
            iconSprite = playerHeadAtlas.GetSprite(animID.ToString());
            if (iconSprite == null)
            {
                ChangeColorAnimData animData;
                if (ClientResourceLoader.ChangeColorAnimCache.TryGetValue(animID, out animData))
                {
                    image.material=  SpriteMaterialProvider.GetTargetMaterial(animData.changeColorMat);

                    //改色形象只存储最后的头像ID
                    iconSprite = playerHeadAtlas.GetSprite(animData.changeColorAnimID.ToString());
                    dicplayerHeadSprite.Add(animID, iconSprite);
                }
                else
                {
                    image.material=null;
                }
                //如果没有就设置为默认图标
                if (iconSprite == null) 
                {
                    image.material=null;
                    iconSprite = petDefaultHead;
                }
            }
            else
            {
                dicplayerHeadSprite.Add(animID, iconSprite);
                image.material=null;
            }
                
        }
        else
        {
            ChangeColorAnimData animData;
            image.material = iconSprite != null && ClientResourceLoader.ChangeColorAnimCache.TryGetValue(animID, out animData) ? SpriteMaterialProvider.GetTargetMaterial(animData.changeColorMat) : null;
        }
        image.sprite = iconSprite;
    }
    
    /// <summary>
    /// 加载TMP材质
    /// </summary>
    public Material LoadTMPMaterial(string fileName)
    {
        Material material;
        // Cached by exact file name, so the materials preloaded in OnInit are reused by later
        // calls with the same name.
        if (dicTmpFontMaterial.TryGetValue(fileName,out material))
        {
            return material;
        }
        material = ResourceManager.Instance.LoadAsset("assets/res/art/ui/fonts/tmpmaterial/" + fileName, typeof(Material)) as Material;
        dicTmpFontMaterial.Add(fileName,material);
        return material;
    }
    
    /// <summary>
    /// 加载TMPFontAsset
    /// </summary>
    /// <param name="fileName"></param>
    public TMPro.TMP_FontAsset LoadTMPFontAsset(string fileName)
    {
        // Not cached: each call goes to ResourceManager with the name plus ".asset".
        return ResourceManager.Instance.LoadAsset("assets/res/art/ui/fonts/" + fileName + ".asset", typeof(TMPro.TMP_FontAsset)) as TMPro.TMP_FontAsset;
    }
    
    protected override void OnDisConnect()
    {
       
    }

    protected override void OnDestroy()
    {
    }

    // 所有的材质名称要和TMP_FontAsset中的材质名称对应
    private string[] m_MaterialName = new string[]
    { 
        "fzcy SDF Outline_Green.mat",
        "fzcy SDF Outline_Black.mat",
        "fzcy SDF Outline_Orange.mat",
        "fzcy SDF Outline_Blue.mat",
        "fzcy SDF Slender05.mat",
    };
}
