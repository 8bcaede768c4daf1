/*
 * Loads a binary table of static picture info into a static dictionary keyed by picture id. It
 * then turns ids into asset paths for sprite loads through ResourceManager. Init must run before
 * any lookup, because the dictionary and ResMgr are null until then. Unknown ids give Default,
 * null, a handle of 0 after a null callback, or a SetToNull call on the SpriteLoader, depending on
 * the method.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.IO;
using UnityEngine.UI;



[Serializable]
public struct StaticPicInfo
{
    /// <summary>
    /// Default has Id 0, so IsValid is false for it and for any record stored with Id 0.
    /// </summary>
    public static readonly StaticPicInfo Default = default;

    public uint Id;
    public string assetPath;
    public int width;
    public int height;
    public float pivotx;
    public float pivoty;
    public byte atarix;
    public byte atariy;
    public ushort hit;
    public bool IsValid
    {
        get { return this.Id != 0; }
    }
}
public class ExternalAbManager
{
    public static ResourceManager ResMgr { get; private set; }
    private const string picInfoPath = "assets/res/staticpicdata/staticpicinfo.bytes";
    private static Dictionary<uint, StaticPicInfo> dicAllStaticPicInfo;
    public static void Init()
    {
        if (dicAllStaticPicInfo != null)
            return;
        ResMgr = ResourceManager.Instance;
        dicAllStaticPicInfo = new Dictionary<uint, StaticPicInfo>();
        // The text asset is disposed right after its bytes are parsed. If loading fails, the
        // dictionary stays empty and Init never retries, because the dictionary is no longer null.
        TextAsset textAsset = ResMgr.LoadAsset(picInfoPath, typeof(TextAsset)) as TextAsset;
        if (textAsset != null)
        {
            onDataLoaded(textAsset.bytes);
        }
        ResMgr.DisposeAsset(textAsset);
    }

    /// <summary>
    /// Reads an Int32 record count, then for each record: a UInt32 id, a length-prefixed string
    /// path, width and height as Int32, two Single pivots, two bytes and a UInt16. A duplicate id
    /// makes Dictionary.Add throw.
    /// </summary>
    static void onDataLoaded(byte[] bytes)
    {
        var br = new BinaryReader(new MemoryStream(bytes));
        var count = br.ReadInt32();
        for (int i = 0; i < count; i++)
        {
            var staticPicInfo = new StaticPicInfo();
            staticPicInfo.Id = br.ReadUInt32();
            staticPicInfo.assetPath = br.ReadString();
            staticPicInfo.width = br.ReadInt32();
            staticPicInfo.height = br.ReadInt32();
            staticPicInfo.pivotx = br.ReadSingle();
            staticPicInfo.pivoty = br.ReadSingle();
            staticPicInfo.atarix = br.ReadByte();
            staticPicInfo.atariy = br.ReadByte();
            staticPicInfo.hit = br.ReadUInt16();
            // Backslashes in the path are replaced with forward slashes, so a\b.png becomes
            // a/b.png.
            staticPicInfo.assetPath = staticPicInfo.assetPath.Replace("\\","/");
            dicAllStaticPicInfo.Add(staticPicInfo.Id, staticPicInfo);
        }
        br.Close();
    }




    public static StaticPicInfo GetStaticPicInfo(uint picId)
    {
        StaticPicInfo staticPicInfo;

        if (dicAllStaticPicInfo.TryGetValue(picId, out staticPicInfo))
        {
            return staticPicInfo;
        }
        return StaticPicInfo.Default;
    }

    public static string GetStaticPicPath(uint picId)
    {
        StaticPicInfo staticPicInfo;

        if (dicAllStaticPicInfo.TryGetValue(picId, out staticPicInfo))
        {
            return staticPicInfo.assetPath;
        }
        return null;
    }

    /// <summary>
    /// Returns the ResourceManager load handle, which can be passed to RemoveLoad. For an unknown
    /// id it calls the callback with null and returns 0.
    /// </summary>
    public static int LoadSpriteAsync(uint picId, Action<UnityEngine.Object> onLoadCallBack)
    {
        StaticPicInfo staticPicInfo;

        if (!dicAllStaticPicInfo.TryGetValue(picId, out staticPicInfo))
        {
            if (onLoadCallBack != null)
            {
                onLoadCallBack(null);
            }
            return 0;
        }
        return ResMgr.LoadAssetAsync(staticPicInfo.assetPath, typeof(Sprite), onLoadCallBack);
    }
    /// <summary>
    /// Works like LoadSpriteAsync but goes through LoadAssetAsSoon. Id 10083 also writes a debug
    /// log line with its path.
    /// </summary>
    public static int LoadSpriteAsSoon(uint picId, Action<UnityEngine.Object> onLoadCallBack)
    {
        StaticPicInfo staticPicInfo;

        if (!dicAllStaticPicInfo.TryGetValue(picId, out staticPicInfo))
        {
            if (onLoadCallBack != null)
            {
                onLoadCallBack(null);
            }
            return 0;
        }
        if (picId == 10083)
            Debug.Log("去找建筑资源：picId = 10083;;assetPath=" + staticPicInfo.assetPath);
        return ResMgr.LoadAssetAsSoon(staticPicInfo.assetPath, typeof(Sprite), onLoadCallBack);
    }

    /// <summary>
    /// Loads the sprite right away through ResourceManager, returning null for an unknown id.
    /// </summary>
    public static UnityEngine.Sprite LoadSprite(uint picId)
    {
        StaticPicInfo staticPicInfo;

        if (!dicAllStaticPicInfo.TryGetValue(picId, out staticPicInfo))
        {
            return null;
        }
        return ResMgr.LoadAsset(staticPicInfo.assetPath, typeof(Sprite)) as Sprite;
    }

    /// <summary>
    /// Sends the load through the SpriteLoader on the Image's GameObject. An unknown id calls
    /// SetToNull on that loader instead of loading anything.
    /// </summary>
    public static void LoadSpriteAsync(Image img, uint picId)
    {
        if (img == null)
            return;
        var loader = SpriteLoader.Get(img.gameObject);

        StaticPicInfo staticPicInfo;

        if (!dicAllStaticPicInfo.TryGetValue(picId, out staticPicInfo))
        {
            loader.SetToNull();
            return;
        }
        loader.resMgr = ResMgr;
        loader.LoadSprite(staticPicInfo.assetPath, null, true, true);
    }

    /// <summary>
    /// Skips the id table and loads the given sprite path directly.
    /// </summary>
    public static void LoadSpriteAsync(Image img, string spritePath) {
        if (img == null)
            return;
        var loader = SpriteLoader.Get(img.gameObject);

        loader.resMgr = ResMgr;
        loader.LoadSprite(spritePath, null, true, true);
    }

    /// <summary>
    /// Same as the Image overload, but for a SpriteRenderer's GameObject.
    /// </summary>
    public static void LoadSpriteAsync(SpriteRenderer renderer, uint picId)
    {
        if (renderer == null)
            return;
        var loader = SpriteLoader.Get(renderer.gameObject);

        StaticPicInfo staticPicInfo;

        if (!dicAllStaticPicInfo.TryGetValue(picId, out staticPicInfo))
        {
            loader.SetToNull();
            return;
        }
        loader.resMgr = ResMgr;
        loader.LoadSprite(staticPicInfo.assetPath, null, true, true);
    }

    public static void DisposeAsset(UnityEngine.Object obj)
    {
        ResMgr.DisposeAsset(obj);
    }
    public static void RemoveLoad(int handle)
    {
        ResMgr.RemoveAssetLoadHandle(handle);
    }
}
