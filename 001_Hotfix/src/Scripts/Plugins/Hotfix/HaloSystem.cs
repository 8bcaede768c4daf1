/*
 * Shows an entity's halo on its render system according to the halo id. SetHalo first releases the
 * previous halo and then picks one of three kinds by id range. Ids 1 to 99 are frame animations
 * from EffectFactory's halo cache, and their sprites are copied into the render system. Ids in the
 * HotfixDef animator range play through an AnimatorBaseSystem, and other ids of 100 or more load a
 * single sprite. An id of 0 or less hides the GameObject.
 */
using UnityEngine;

/// <summary>
/// 光环系统
/// </summary>
public class HaloSystem : ECSSystem
{
    public int haloId { get; private set; }  // 为0 时，Gameobject不显示

    private bool isOpenOcclusionEffect = false; // 是否开启遮挡光效，与地板位置对比

    GameObjectSystem gameObjectSys;
    RenderSystem renderSys;
    HaloEffect simpleHaloEffect;

    AnimatorBaseSystem animatorSys;

    protected override void OnAdd()
    {
        base.OnAdd();
        gameObjectSys = entity.GetSystem<GameObjectSystem>();
        renderSys = entity.GetSystem<RenderSystem>();
        animatorSys = entity.GetSystem<AnimatorBaseSystem>();
    }

    void clear()
    {
        if (simpleHaloEffect != null)
        {
            Manager<EffectFactory>.Instance.RecycleHaloEffect(simpleHaloEffect);
            simpleHaloEffect = null;
        }
        animatorSys?.ResetData();
    }

    public void SetHalo(int haloId)
    {
        // Recycling the old halo and resetting animator data here means a switch, for example from
        // 25 to 150000, does not leave the frame animation running.
        clear();

        this.haloId = haloId;
        if (haloId > 0)
        {
            gameObjectSys.SetActive(true);
            renderSys.SetAlpha(1f);
            renderSys.SetMaterial(Singleton<MaterialManager>.Instance.defaultMat, false);

            if (renderSys.renderModel == ERenderSysMode.Image)
            {
                gameObjectSys.rectTransform.pivot = new Vector2(0.5f, 0.5f);
            }
            // For example, 25 uses frames, 150000 plays the animator and 500 loads sprite 500.
            if (haloId < 100)
            {
                // 序列帧光环: 2位数
                simpleHaloEffect = Manager<EffectFactory>.Instance.GetHaloEffect(haloId);
                simpleHaloEffect.Play((sp) => onSimpleHaloSpriteChange(sp));
            }
            else
            {
                // The animator system is added only when a halo id of 100 or more first needs it.
                if (animatorSys == null) animatorSys = entity.AddSystem<AnimatorBaseSystem>();
                if (HotfixDef.CheckIsAnimator((uint)haloId))
                {
                    // 动态光环: 6位数
                    animatorSys.SetAnimId((uint)haloId);
                    animatorSys.PlayIdle();
                }
                else
                {
                    // 图片光环
                    renderSys.LoadSprite((uint)haloId, true);
                }
            }
        }
        else
        {
            gameObjectSys.SetActive(false);
        }
    }

    void onSimpleHaloSpriteChange(Sprite sp)
    {
        renderSys.SetSprite(sp);
        // The render system is resized to each frame's own size as the frames arrive.
        renderSys.SetNativeSize();
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        haloId = 0;
        if (simpleHaloEffect != null)
        {
            // Hands the frame halo back to the factory cache on destroy.
            Manager<EffectFactory>.Instance.RecycleHaloEffect(simpleHaloEffect);
            simpleHaloEffect = null;
        }

        animatorSys = null;
    }
}
