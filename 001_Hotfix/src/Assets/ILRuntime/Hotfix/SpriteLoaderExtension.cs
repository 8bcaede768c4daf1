/*
 * Adds Image and SpriteLoader extensions. LoadSpriteFromProject gets or adds a SpriteLoader on the
 * image's object, points it at ResourceManager.Instance and loads asynchronously by default. It
 * returns the loader, so SetNativeSize can be chained.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Image按工程资源路径加载图片：经节点上的SpriteLoader加载并设置，返回该加载器（可再设原始尺寸）
/// </summary>
public static class SpriteLoaderExtension
{
    /// <param name="spritePath">资源路径</param>
    /// <param name="callback">加载完成回调</param>
    /// <param name="clearFirst">加载期间先清空当前图片</param>
    /// <param name="asyncLoad">异步加载</param>
    public static SpriteLoader LoadSpriteFromProject(this Image image, string spritePath, Action<Sprite> callback = null, bool clearFirst = true, bool asyncLoad = true)
    {
        var loader = SpriteLoader.Get(image.gameObject);
        loader.resMgr = ResourceManager.Instance;
        loader.LoadSprite(spritePath, callback, clearFirst, asyncLoad);
        return loader;
    }

    /// <summary>
    /// 图片按原始尺寸显示：已加载的立即生效，加载中的在加载完成时生效
    /// </summary>
    public static void SetNativeSize(this SpriteLoader loader)
    {
        // The flag makes later loads resize inside SpriteLoader.SetSprite.
        loader.SetNativeSize(true);
        var image = loader.GetComponent<Image>();
        // This call covers a sprite that is already shown; with no sprite yet, only the flag takes
        // effect.
        if (image != null && image.sprite != null)
        {
            image.SetNativeSize();
        }
    }
}
