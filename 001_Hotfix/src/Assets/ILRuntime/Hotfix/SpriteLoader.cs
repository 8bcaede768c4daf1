/*
 * Loads a sprite by asset path onto the Image and/or SpriteRenderer of its GameObject, and holds
 * that sprite until it is replaced or destroyed. Each LoadSprite cancels any pending async load
 * first, so only the latest request's result is applied. onLoaded releases the previous sprite
 * through the resource manager before storing the new one. resMgr is used when set; otherwise
 * ResourceManager.Instance is used.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 图片加载器：挂在Image或SpriteRenderer所在的节点上，按资源路径（同步或异步）加载Sprite并设置，重复加载时取消上一次
/// </summary>
public class SpriteLoader : MonoBehaviour
{
    public ResourceManager resMgr;

    /// <summary>
    /// Non-zero while an async load is pending; 0 means none.
    /// </summary>
    private int loadHandle;
    private bool nativeSize;
    private Sprite loadedSprite;

    public static SpriteLoader Get(GameObject go)
    {
        var loader = go.GetComponent<SpriteLoader>();
        if (loader == null)
        {
            loader = go.AddComponent<SpriteLoader>();
        }
        return loader;
    }

    /// <param name="spritePath">资源路径</param>
    /// <param name="callback">加载完成回调</param>
    /// <param name="clearFirst">加载期间先清空当前图片</param>
    /// <param name="asyncLoad">异步加载(默认同步：世界地图读刚加载的图片尺寸)</param>
    public void LoadSprite(string spritePath, Action<Sprite> callback = null, bool clearFirst = true, bool asyncLoad = false)
    {
        cancelLoad();
        if (clearFirst)
        {
            SetSprite(null);
        }
        // The same choice of manager is repeated in cancelLoad and releaseSprite, so loads and
        // releases go through one manager as long as resMgr does not change.
        var mgr = resMgr != null ? resMgr : ResourceManager.Instance;
        if (asyncLoad)
        {
            loadHandle = mgr.LoadAssetAsync(spritePath, typeof(Sprite), asset =>
            {
                // Reset before onLoaded, so cancelLoad no longer treats the finished load as
                // pending.
                loadHandle = 0;
                onLoaded(asset as Sprite, callback);
            });
        }
        else
        {
            // On the synchronous path, the sprite is set and the callback runs before LoadSprite
            // returns. A result that is not a Sprite becomes null through 'as' and clears the
            // image.
            onLoaded(mgr.LoadAsset(spritePath, typeof(Sprite)) as Sprite, callback);
        }
    }

    private void onLoaded(Sprite sprite, Action<Sprite> callback)
    {
        releaseSprite();
        loadedSprite = sprite;
        SetSprite(sprite);
        callback?.Invoke(sprite);
    }

    public void SetSprite(Sprite sprite)
    {
        var image = GetComponent<Image>();
        if (image != null)
        {
            image.sprite = sprite;
            // Resizing happens only when enabled and a sprite is present; setting null clears the
            // image without resizing.
            if (nativeSize && sprite != null)
            {
                image.SetNativeSize();
            }
        }
        // Both components are updated when both exist on the object.
        var spriteRenderer = GetComponent<SpriteRenderer>();
        if (spriteRenderer != null)
        {
            spriteRenderer.sprite = sprite;
        }
    }

    public void SetNativeSize(bool value)
    {
        nativeSize = value;
    }

    public void SetToNull()
    {
        // Cancel first so a pending load cannot set a sprite afterwards, then clear the display
        // before releasing so nothing shows a released sprite.
        cancelLoad();
        SetSprite(null);
        releaseSprite();
    }

    private void cancelLoad()
    {
        if (loadHandle != 0)
        {
            (resMgr != null ? resMgr : ResourceManager.Instance).RemoveAssetLoadHandle(loadHandle);
            loadHandle = 0;
        }
    }

    private void releaseSprite()
    {
        if (loadedSprite != null)
        {
            (resMgr != null ? resMgr : ResourceManager.Instance).DisposeAsset(loadedSprite);
            loadedSprite = null;
        }
    }

    void OnDestroy()
    {
        // Same teardown as SetToNull, minus clearing the display, since the object is going away.
        cancelLoad();
        releaseSprite();
    }
}
