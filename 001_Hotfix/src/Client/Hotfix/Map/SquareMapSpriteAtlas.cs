/*
 * Holds the tile and building sprite atlases of one map, loading both by map id and serving sprite
 * requests through handles that can be cancelled. Load releases the previous map's atlases before
 * loading new ones, and mapId 0 means nothing is loaded.
 */
using System;
using UnityEngine;
using static MapManager;

/// <summary>
/// 一个正方形地图一组图集，加载释放按正方形地图
/// 注：当前以正方形地图坐标为例
/// </summary>
public class SquareMapSpriteAtlas
{
    private const string mapTileAtlasPathF     = "assets/res/atlas/map/{0}/tile.spriteatlas";
    private const string mapBuildingAtlasPathF = "assets/res/atlas/map/{0}/building.spriteatlas";

    public int mapId { get; private set; }

    // 地图精灵纹理路径 用于地图纹理资源回收
    public string path { get; private set; }

    private MapAtlasLoader tileLoader;

    private MapAtlasLoader buildingLoader;

    public SquareMapSpriteAtlas()
    {
        tileLoader = new MapAtlasLoader();
        buildingLoader = new MapAtlasLoader();
    }

    /// <summary>
    /// Id 0 or the id already loaded does nothing, so repeated calls do not reload.
    /// </summary>
    public void Load(int mapId)
    {
        if (mapId == 0 || this.mapId == mapId)
            return;

        Clear();

        this.mapId = mapId;

        tileLoader.Load(string.Format(mapTileAtlasPathF, mapId));

        buildingLoader.Load(string.Format(mapBuildingAtlasPathF, mapId));
    }

    public void Clear()
    {
        //第一次载入
        if (mapId == 0)
            return;

        tileLoader.Clear();
        buildingLoader.Clear();
        mapId = 0;
    }

    /// <summary>
    /// Returns a handle for RemoveBuildingLoadHandle; the sprite arrives through callBack.
    /// </summary>
    public int LoadBuildingSprite(UInt32 spriteId, System.Action<Sprite> callBack)
    {
        return buildingLoader.LoadSprite(spriteId, callBack);
    }

    public void RemoveBuildingLoadHandle(int handle)
    {
        buildingLoader.RemoveLoadHandle(handle);
    }

    public int LoadTileSprite(uint spriteId, Action<Sprite> callBack)
    {
        return tileLoader.LoadSprite(spriteId, callBack);
    }

    public void RemoveTileLoadHandle(int handle)
    {
        tileLoader.RemoveLoadHandle(handle);
    }

    /// <summary>
    /// Only tileLoader is null-checked, and both loaders are destroyed together, so a second call
    /// does nothing. mapId is left unchanged.
    /// </summary>
    public void Destroy()
    {
        if (tileLoader!=null)
        {
            tileLoader.Destroy();
            tileLoader = null;
            buildingLoader.Destroy();
            buildingLoader = null;
        }
    }
}
