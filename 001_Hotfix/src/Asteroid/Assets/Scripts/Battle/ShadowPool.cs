/*
 * Afterimage pool. Each GetFromPool call copies the render system's current sprite, transform,
 * flip and sorting into a pooled SpriteRenderer. Update then fades every active shadow linearly
 * from StartAlpha to zero over its own fadeTime and pushes it back onto the stack. Shadows are
 * children of this singleton and are only deactivated, never destroyed, so the pool grows to the
 * largest number alive at once.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 残影池：移动中每次GetFromPool在渲染对象当前的位置留下一张它当前帧的半透明残影，fadeTime秒内淡出后回收复用
/// </summary>
public class ShadowPool : MonoSingleton<ShadowPool>
{
    /// <summary>
    /// Opacity factor at spawn, multiplied onto the source colour's own alpha rather than replacing
    /// it.
    /// </summary>
    private const float StartAlpha = 0.6f;

    private class Shadow
    {
        public SpriteRenderer renderer;
        public Color color;
        /// <summary>
        /// Fade length in seconds for this use, copied from fadeTime and always above 0 because of
        /// the guard in GetFromPool.
        /// </summary>
        public float duration;
        public float time;
    }

    private readonly Stack<Shadow> pool = new Stack<Shadow>();
    private readonly List<Shadow> actives = new List<Shadow>();

    public void GetFromPool(RenderSystem renderSys, float fadeTime)
    {
        // Zero or negative fadeTime, a destroyed system, or a missing sprite or object produces no
        // shadow and takes nothing from the pool.
        if (renderSys == null || renderSys.isDestroyed || renderSys.entity == null || fadeTime <= 0f)
        {
            return;
        }
        var objSys = renderSys.entity.GetSystem<GameObjectSystem>();
        Sprite sprite = renderSys.GetSprite();
        if (objSys == null || objSys.gameObject == null || sprite == null)
        {
            return;
        }
        Shadow shadow = pool.Count > 0 ? pool.Pop() : createShadow();
        Transform source = objSys.gameObject.transform;
        Transform trans = shadow.renderer.transform;
        trans.position = source.position;
        trans.rotation = source.rotation;
        // lossyScale is written into localScale, so it matches the source's world scale only while
        // the pool object itself is unscaled.
        trans.localScale = source.lossyScale;
        shadow.renderer.sprite = sprite;
        var sourceRenderer = objSys.gameObject.GetComponent<SpriteRenderer>();
        if (sourceRenderer != null)
        {
            shadow.renderer.flipX = sourceRenderer.flipX;
            shadow.renderer.sortingLayerName = sourceRenderer.sortingLayerName;
            // One below the source's order, so in the same sorting layer the shadow draws behind
            // the character. Without a source SpriteRenderer, a reused shadow keeps the flip and
            // sorting from its last use.
            shadow.renderer.sortingOrder = sourceRenderer.sortingOrder - 1;
        }
        shadow.color = renderSys.GetRenderColor();
        shadow.duration = fadeTime;
        shadow.time = 0f;
        setAlpha(shadow, StartAlpha);
        shadow.renderer.gameObject.SetActive(true);
        actives.Add(shadow);
    }

    private Shadow createShadow()
    {
        var go = new GameObject("Shadow");
        go.transform.SetParent(transform, false);
        return new Shadow { renderer = go.AddComponent<SpriteRenderer>() };
    }

    private static void setAlpha(Shadow shadow, float alpha)
    {
        Color color = shadow.color;
        // Example: a render colour alpha of 0.5 at StartAlpha 0.6 gives 0.3 at spawn.
        color.a *= alpha;
        shadow.renderer.color = color;
    }

    private void Update()
    {
        // The loop runs backwards so RemoveAt does not skip the element that moves into the freed
        // slot.
        for (int i = actives.Count - 1; i >= 0; i--)
        {
            var shadow = actives[i];
            shadow.time += Time.deltaTime;
            if (shadow.time >= shadow.duration)
            {
                actives.RemoveAt(i);
                // The sprite is cleared before pooling, so an idle shadow draws nothing if
                // reactivated before being refilled.
                shadow.renderer.sprite = null;
                shadow.renderer.gameObject.SetActive(false);
                pool.Push(shadow);
            }
            else
            {
                // Linear fade: with fadeTime 0.5, after 0.25 s the factor is 0.6 × (1 − 0.5) =
                // 0.3.
                setAlpha(shadow, StartAlpha * (1f - shadow.time / shadow.duration));
            }
        }
    }
}
