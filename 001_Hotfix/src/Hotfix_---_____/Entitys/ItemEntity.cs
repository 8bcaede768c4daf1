/*
 * Shows an item entity on the ground. Setting data names the entity and then either, for itemType
 * 58, hides the sprite, shows the pray objects with occlusion effects and draws a pet head from
 * the enemy config, or otherwise loads an icon through the RenderSystem added in Init. Occlusion
 * effects for the sprite and name label are added on demand, and all effects are destroyed on
 * despawn or destroy.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using cfg.Pet;
using UnityEngine.Rendering;
using DG.Tweening;

public class ItemEntity : EntityBase
{
    private RenderOcclusionShowEffect renderOccEff;
    private TMPOcclusionShowEffect nameOccEff;

    private SpriteRenderer m_SpriteRenderer;
    /// <summary>
    /// Cached on first access; when the object has no SpriteRenderer this returns null and Init
    /// skips creating renderSys.
    /// </summary>
    public SpriteRenderer spriteRenderer
    {
        get
        {
            if (m_SpriteRenderer == null)
            {
                m_SpriteRenderer = GetComponent<SpriteRenderer>();
            }
            return m_SpriteRenderer;
        }
    }


    [SerializeField] private GameObject[] m_PrayObjs;
    [SerializeField] private SpriteRenderer m_PetHead;
    private List<RenderOcclusionShowEffect> m_ParyEff;

    public RenderSystem renderSys
    {
        get;
        private set;
    }

    /// <summary>
    /// renderSys exists only if a SpriteRenderer was found, and the non-58 branch of the data
    /// setter calls it.
    /// </summary>
    public override void Init()
    {
        base.Init();
        if (spriteRenderer != null)
        {
            renderSys = this.AddSystem<RenderSystem>();
        }
    }

    public void OpenOcclusionShowEffect()
    {
        // Each effect is created once and reused until CloseOcclusionShowEffect. The name effect
        // also needs worldUI and its nameLabel.
        if (renderOccEff == null && spriteRenderer != null)
        {
            renderOccEff = RenderOcclusionShowEffect.Get(spriteRenderer.gameObject);
            renderOccEff.SetRenderState(MonoSingleton<CameraManager>.instance.MainCamera, CameraEvent.AfterEverything, 1);
        }

        if (nameOccEff == null && worldUI != null && worldUI.nameLabel != null)
        {
            nameOccEff = TMPOcclusionShowEffect.Get(worldUI.nameLabel.gameObject);
            nameOccEff.SetRenderState(MonoSingleton<CameraManager>.instance.MainCamera, CameraEvent.AfterEverything, 1, true);
        }
    }

    public void CloseOcclusionShowEffect()
    {
        if (renderOccEff != null)
        {
            UnityEngine.Object.Destroy(renderOccEff);
            renderOccEff = null;
        }

        if (nameOccEff != null)
        {
            UnityEngine.Object.Destroy(nameOccEff);
            nameOccEff = null;
        }
    }

    private ItemEntityData m_Data;
    public ItemEntityData data
    {
        get { return m_Data; }
        set
        {
            m_Data = value;
            worldUI.SetName(m_Data.name);
            // For type 58 the pet head icon comes from the ETIMGNUMBER of the enemy config keyed
            // by animationDataID; a missing config leaves the head unchanged.
            if (m_Data.itemType == 58)
            {
                ShowPrayOccEffect();
                spriteRenderer.sprite = null;
                var petHeadResourceId = Manager<cfg.ConfigManager>.Instance.GetTbCommEnemyBaseConfig().GetOrDefault((int)m_Data.animationDataID);
                if(petHeadResourceId != null)
                {
                    Manager<ResourceManagerHotfix>.Instance.SetPetHeadIconByRender(m_PetHead,(uint)petHeadResourceId.ETIMGNUMBER);
                }
            }
            else
            {
                ClosePrayOccEffect();

                // A null static path falls back to a project asset named after animationDataID;
                // otherwise the external path is loaded.
                var iconPath = ExternalAbManager.GetStaticPicPath(m_Data.animationDataID);
                if (iconPath == null)
                {
                    iconPath = $"assets/res/art/ui/atlastex/ItemIcon/{m_Data.animationDataID}.png";
                    renderSys.LoadSpriteFromProject(iconPath);
                }
                else
                {
                    renderSys.LoadSprite(iconPath, true);
                }
            }
        }
    }

    public override string GetDescription()
    {
        return m_Data.name;
    }
    public override Color GetDescriptionColor()
    {
        return UnityEngine.Color.white;
    }

    /// <summary>
    /// Resets curOrderid, despawns the base, and then destroys all occlusion effects, so a reused
    /// instance starts without them.
    /// </summary>
    public override void OnDespawned()
    {
        curOrderid = 0;
        base.OnDespawned();
        CloseOcclusionShowEffect();
        ClosePrayOccEffect();
    }

    protected virtual void OnDestroy()
    {
        curOrderid = 0;
        CloseOcclusionShowEffect();
        ClosePrayOccEffect();
    }

    private void ShowPrayOccEffect()
    {
        m_PrayObjs[0].SetActive(true);

        // Effects are built once per show, and a repeat call before ClosePrayOccEffect adds none.
        if(m_ParyEff == null && m_PrayObjs != null)
        {
            m_ParyEff = new List<RenderOcclusionShowEffect>();
            for(int i = 0; i < m_PrayObjs.Length;i++)
            {
                var effect = RenderOcclusionShowEffect.Get(m_PrayObjs[i]);
                effect.SetRenderState(MonoSingleton<CameraManager>.instance.MainCamera, CameraEvent.AfterEverything, 1);

                m_ParyEff.Add(effect);
            }
        }
    }

    private void ClosePrayOccEffect()
    {
        // Destroys the effect components and nulls the list, so the next ShowPrayOccEffect
        // rebuilds them.
        m_PrayObjs[0].SetActive(false);

        if(m_ParyEff != null && m_ParyEff.Count > 0)
        {
            for(int i = 0; i < m_ParyEff.Count; i++)
            {
                UnityEngine.Object.Destroy(m_ParyEff[i]);
            }
            m_ParyEff.Clear();
            m_ParyEff = null;
        }
    }
}
