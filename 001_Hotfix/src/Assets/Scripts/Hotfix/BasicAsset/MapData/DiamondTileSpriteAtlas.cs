/*
 * Serves map terrain tile sprites by numeric id from two sprite atlases that the constructor loads
 * asynchronously. Lookups return null until both load callbacks have run. After that, each lookup
 * picks an atlas by id and caches the result, including misses, and Destroy releases both atlases.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.U2D;

public class DiamondTileSpriteAtlas
{
    private SpriteAtlas m_TileSpriteAtlas1;
    private SpriteAtlas m_TileSpriteAtlas2;
    public bool isValid { get; private set; }
    /// <summary>
    /// Ids below this value come from the first atlas and the rest from the second, so 7803 reads
    /// mapterrain1 and 7804 reads mapterrain2.
    /// </summary>
    private uint SPLIT_SPRITE_ID = 7804;
    private Dictionary<uint, Sprite> m_TileSpriteCache = new Dictionary<uint, Sprite>();

    public DiamondTileSpriteAtlas()
    {
        string path1 = "assets/res/atlas/mapterrain1.spriteatlas";
        string path2 = "assets/res/atlas/mapterrain2.spriteatlas";
        ResourceManager.Instance.LoadAssetAsync(path1, typeof(SpriteAtlas), OnLoadMap1Callback);
        ResourceManager.Instance.LoadAssetAsync(path2, typeof(SpriteAtlas), OnLoadMap2Callback);
    }

    private void OnLoadMap1Callback(Object _obj)
    {
        m_TileSpriteAtlas1 = _obj as SpriteAtlas;
        // isValid turns true only when the second of the two callbacks lands, whichever order they
        // arrive in.
        isValid = m_TileSpriteAtlas1 != null && m_TileSpriteAtlas2 != null;
    }

    private void OnLoadMap2Callback(Object _obj)
    {
        m_TileSpriteAtlas2 = _obj as SpriteAtlas;
        isValid = m_TileSpriteAtlas1 != null && m_TileSpriteAtlas2 != null;
    }

    public Sprite GetTileSprite(uint spriteID)
    {
        if (!isValid)
        {
            return null;
        }
        if (!m_TileSpriteCache.TryGetValue(spriteID, out Sprite sprite))
        {
            if (spriteID < SPLIT_SPRITE_ID)
            {
                sprite = m_TileSpriteAtlas1.GetSprite(spriteID.ToString());
            }
            else
            {
                sprite = m_TileSpriteAtlas2.GetSprite(spriteID.ToString());
            }
            // Stored even when GetSprite finds nothing, so a missing name is looked up only once.
            m_TileSpriteCache[spriteID] = sprite;
        }
        return sprite;
    }

    /// <summary>
    /// Empties the cache only; both atlases stay loaded.
    /// </summary>
    public void ClearCache()
    {
        m_TileSpriteCache.Clear();
    }

    public void Destroy()
    {
        if (m_TileSpriteAtlas1 != null)
        {
            ResourceManager.Instance.DisposeAsset(m_TileSpriteAtlas1);
            m_TileSpriteAtlas1 = null;
        }

        if (m_TileSpriteAtlas2 != null)
        {
            ResourceManager.Instance.DisposeAsset(m_TileSpriteAtlas2);
            m_TileSpriteAtlas2 = null;
        }
    }
}
