using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

/// <summary>
/// 残影池：冲刺、飞行时按当前帧留下一个渐隐的残影，淡出后回收
/// </summary>
public class ShadowPool : MonoSingleton<ShadowPool>
{
    private readonly Stack<SpriteRenderer> m_Pool = new Stack<SpriteRenderer>();

    /// <summary>
    /// 取一个残影，复制渲染系统当前的图片、翻转、颜色和位置，在 duration 秒内淡出
    /// </summary>
    public SpriteRenderer GetFromPool(RenderSystem renderSys, float duration)
    {
        var objSys = renderSys?.entity?.GetSystem<GameObjectSystem>();
        if (objSys == null) return null;

        SpriteRenderer shadow = m_Pool.Count > 0 ? m_Pool.Pop() : new GameObject("Shadow").AddComponent<SpriteRenderer>();
        shadow.transform.SetParent(transform, false);
        shadow.transform.position = objSys.transform.position;
        shadow.transform.rotation = objSys.transform.rotation;
        shadow.transform.localScale = objSys.transform.lossyScale;
        shadow.sprite = renderSys.GetSprite();
        shadow.flipX = renderSys.FlipX;
        var source = objSys.gameObject.GetComponent<SpriteRenderer>();
        if (source != null)
        {
            shadow.sortingLayerName = source.sortingLayerName;
            shadow.sortingOrder = source.sortingOrder - 1;
        }
        Color color = renderSys.GetRenderColor();
        shadow.color = color;
        shadow.gameObject.SetActive(true);

        color.a = 0f;
        DOTween.To(() => shadow.color, c => shadow.color = c, color, duration).OnComplete(() => ReturnToPool(shadow));
        return shadow;
    }

    private void ReturnToPool(SpriteRenderer shadow)
    {
        if (shadow == null) return;
        shadow.sprite = null;
        shadow.gameObject.SetActive(false);
        m_Pool.Push(shadow);
    }
}
