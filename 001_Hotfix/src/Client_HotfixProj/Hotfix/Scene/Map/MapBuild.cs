/*
 * Places one building or decoration on a map cell and keeps its visual in step with the tile data
 * passed to it. SetBuildInfo first releases whatever the previous tile loaded: pending loads, the
 * asset, the road lamp and the animation. It then picks a square-map sprite, an animated entity or
 * an external sprite, based on the map type and sprite ID. Finally it positions the object through
 * SetLocation, which leads to locationChange for depth and sorting. A road lamp is attached when
 * the sprite has a lamp config and the weather clock is in the lamp window, and a weather-change
 * subscription keeps it current. Destroy runs the same release steps and also drops the animated
 * entity.
 */
using cfg;
using cfg.Other;
using DG.Tweening;
using Hotfix.Core;
using System;
using System.Collections.Generic;
using UnityEngine;

// 地图的建筑物体层
public class MapBuild : MapObject
{
    /// <summary>
    /// Version passed to the latest SetBuildInfo call; CleanState resets it to int.MinValue.
    /// </summary>
    public int version;

    //当前地块数据
    private TileInfoTmp curInfo;
    //当前加载地块的句柄
    private int loadHandle;
    /// <summary>
    /// Nonzero while a square-map sprite load through the map manager is pending; onSquareSpLoaded
    /// zeroes it, so release code only cancels loads that are still running.
    /// </summary>
    private int sqLoadHandle;
    /// <summary>
    /// Asset delivered by onSpriteLoaded, held so it can be disposed when the tile changes or the
    /// object is destroyed.
    /// </summary>
    private UnityEngine.Object curAsset;
    //当前地块的动画实体类
    private AnimatorBaseEntity entity;

    //是否动画类型
    private bool isAnimModel;
    //当前动画偏移
    private Vector2 curOffset;
    /// <summary>
    /// Scale given to external sprites outside the async-load set on non-square maps.
    /// </summary>
    private static Vector3 m_InitObjScale = new Vector3(1.021f, 1.021f, 1);
    //道具静止物
    private static Dictionary<uint, bool> dicTileObj = new Dictionary<uint, bool>()
    {
        { 1218,true},
        { 10318,true},
        { 10319,true},
        { 10320,true},
        { 10321,true},
        { 10322,true},
        { 10323,true},
        { 10324,true},
        { 10325,true},
        { 10326,true},
        { 10327,true},
        { 10328,true},
        { 10329,true},
        { 10330,true},
        { 10331,true},
        { 10332,true},
        { 10333,true},
        { 10732,true},
        { 10733,true},
        { 10734,true},
        { 10735,true},
        { 10736,true},
        { 10737,true},
        { 10738,true},
        { 10739,true},
        { 10740,true},
        { 10741,true},
        { 10742,true},
        { 10743,true},
        { 10744,true},
        { 10745,true},
        { 10746,true},
        { 10747,true},
        { 17104,true},
        { 17105,true},
        { 17106,true},
        { 17107,true},
        { 17111,true},
        { 17112,true},
        { 17113,true},
        { 17114,true},
        { 17115,true},
        { 17116,true},
        { 17117,true},
        { 17118,true},
        { 17119,true},
        { 17120,true},
        { 17121,true},
        { 17122,true},
        { 17123,true},
        { 17124,true},
        { 17125,true},
        { 17126,true},
        { 11799,true},
        { 11800,true},
        { 11801,true},
        { 11802,true},
        { 11803,true},
        { 238004,true},
        { 238006,true},
        { 238007,true},
        { 238008,true},
        { 238010,true},
        { 238017,true},
        { 238020,true},
        { 238022,true},
        { 238024,true},
        { 238025,true}
    };
    //异步加载的特效
    private static Dictionary<uint, bool> dicAsyncLoad = new Dictionary<uint, bool>()
    {
        { 10483,true },
        { 10475,true },
        { 10482,true },
        { 10467,true },
        { 10468,true },
        { 10465,true },
        { 10478,true },
        { 10479,true },
        { 10481,true },
        { 10402,true },
        { 17235,true },
        { 17241,true },
        { 17239,true },
    };
    /// <summary>
    /// Lamp configs keyed by sprite ID cast to int. Init fills this, and it must run before any
    /// SetBuildInfo call because SetBuildInfo dereferences it directly.
    /// </summary>
    private static Dictionary<int, RoadLampConfig> dicRoadLampConfig;

    public static void Init()
    {
        dicRoadLampConfig = Manager<ConfigManager>.Instance.GetTbRoadLampConfig().DataMap;
    }
    private RoadLamp roadLamp;
    /// <summary>
    /// True only when the weather system is open and its minutes fall in [16*60, 24*60), that is
    /// 960 inclusive to 1440 exclusive; e.g. 1000 shows lamps and 1440 does not.
    /// </summary>
    private static bool NeedShowRoadLamp()
    {
        var minutes = Manager<WeatherSystem>.Instance.CurWeatherMinutes;
        return Manager<WeatherSystem>.Instance.IsOpen && minutes >= 16 * 60 && minutes < 24 * 60;
    }
    /// <summary>
    /// Weather subscription, held only while the current sprite has a lamp config, so
    /// onWeatherChange can add or recycle the lamp later.
    /// </summary>
    private MEventHandle roadLampHandle;

    public MapBuild(Transform transform) : base(transform, EMapTileType.BuildObj)
    {
    }

    public void SetBuildInfo(TileInfoTmp info, int version)
    {
        // Release everything the previous tile owned before reusing this object: a pending
        // external load, a pending square load, the sprite, the loaded asset and the road lamp.
        if (loadHandle != 0)
        {
            ExternalAbManager.RemoveLoad(loadHandle);
            loadHandle = 0;
        }
        if (sqLoadHandle != 0)
        {
            MonoSingleton<MapManager>.instance.RemoveSquareBuildingHandle(sqLoadHandle);
            sqLoadHandle = 0; ;
        }
        SetSprite(null);
        if (curAsset)
        {
            ExternalAbManager.DisposeAsset(curAsset);
            curAsset = null;
        }
        if (roadLamp != null)
        {
            mapMgr.RecyleRoadLamp(roadLamp);
            roadLamp = null;
        }
        // The old animation is stopped and its material reset to the default, so a static sprite
        // shown here later is not drawn with the additive material.
        if (isAnimModel)
        {
            entity.Animator.Stop();
            entity.renderSys.SetSharedMaterial(Singleton<MaterialManager>.Instance.defaultMat);
            SetSprite(null);
        }
        curInfo = info;
        this.version = version;
        // isAnimModel is cleared before SetValid(true), so a validity flip does not replay the old
        // animation; a flip also drops the lamp and the subscription, which the lamp block below
        // rebuilds.
        isAnimModel = false;
        curOffset = Vector2.zero;
        //默认开启
        SetValid(true);
        uint spriteId = curInfo.spriteId;

        if (MapObject.curMapDatType == EMapDatType.BMAP_FLAG)
        {
            //建筑进行一次缩小
            transform.localScale = Vector3.one;

            // On square maps, IDs below HotfixDef.ANI_ID_START are static sprites loaded by the
            // map manager; higher IDs are animations looked up in the current map data.
            if (spriteId < HotfixDef.ANI_ID_START)
            {
                sqLoadHandle = mapMgr.LoadSquareBuildingSprite(spriteId, onSquareSpLoaded);
            }
            else
            {
                isAnimModel = true;
                if (entity == null)
                {
                    // The animated entity is created once and reused by later SetBuildInfo calls
                    // on this object.
                    entity = new AnimatorBaseEntity(this.gameObject);
                }
                BuildingAnimInfo animInfo = MonoSingleton<MapManager>.instance.currentMapData.GetBuildingAnimInfo(spriteId);
                // Offsets are stored in hundredths and y is negated; e.g. offsetX 50 and offsetY
                // 20 give curOffset (0.5, -0.2), which locationChange adds to the position.
                curOffset.x = animInfo.offsetX * 0.01f;
                curOffset.y = -animInfo.offsetY * 0.01f;
                entity.Animator.SetAnimId(animInfo.animId);
                entity.Animator.PlayIdle();
                // Animations flagged as additive switch to the shared Effect_Additive material.
                if (Manager<AnimationManager>.Instance.IsAdditiveEffect(animInfo.animId))
                {
                    entity.renderSys.SetSharedMaterial(Singleton<MaterialManager>.Instance.GetMaterial("Effect_Additive"));
                }
            }
        }
        else
        {
            // On other maps, IDs in dicAsyncLoad load through LoadSpriteAsync and keep their
            // current scale; all other IDs get m_InitObjScale.
            if (dicAsyncLoad.ContainsKey(spriteId))
            {
                loadHandle = ExternalAbManager.LoadSpriteAsync(spriteId, onSpriteLoaded);
            }
            else
            {
                transform.localScale = m_InitObjScale;
            }

            // Non-async IDs that are nonzero and below 500000 load through LoadSpriteAsSoon. Every
            // other case clears the sprite now, including async IDs, whose sprite arrives later in
            // onSpriteLoaded.
            if (!dicAsyncLoad.ContainsKey(spriteId) && spriteId < 500000 && spriteId != 0)
            {
                loadHandle = ExternalAbManager.LoadSpriteAsSoon(spriteId, onSpriteLoaded);
            }
            else
            {
                SetSprite(null);
            }
        }
        //拿到站点位置
        SetLocation(curInfo.locId, curInfo.col, curInfo.row);

        // A lamp is created only if the window is open now, but the subscription is added whenever
        // a config exists so the lamp can appear later; a sprite without a config drops any
        // subscription.
        if (dicRoadLampConfig.TryGetValue((int)spriteId, out var lampConfig))
        {
            if (NeedShowRoadLamp())
            {
                roadLamp = mapMgr.GetRoadLamp(spriteId);
                roadLamp.SetParent(transform, new Vector3(lampConfig.OffsetX * 0.01f, lampConfig.OffsetY * 0.01f, -0.01f));
            }

            if (roadLampHandle == null)
            {
                roadLampHandle = Manager<WeatherSystem>.Instance.OnWeatherChange.Add(onWeatherChange);
            }
        }
        else if (roadLampHandle != null)
        {
            roadLampHandle.Destroy();
            roadLampHandle = null;
        }
    }

    //天气变化时需要处理
    private void onWeatherChange()
    {
        // Adds a lamp when the window opens and none is attached, and recycles it when the window
        // closes; other combinations change nothing.
        var spriteId = curInfo.spriteId;
        var need = NeedShowRoadLamp();
        if (need && roadLamp == null && dicRoadLampConfig.TryGetValue((int)spriteId, out var lampConfig))
        {
            roadLamp = mapMgr.GetRoadLamp(spriteId);
            roadLamp.SetParent(transform, new Vector3(lampConfig.OffsetX * 0.01f, lampConfig.OffsetY * 0.01f, -0.01f));
        }
        else if (!need && roadLamp != null)
        {
            mapMgr.RecyleRoadLamp(roadLamp);
            roadLamp = null;
        }
    }

    private void onSquareSpLoaded(Sprite sp)
    {
        // Zeroing the handle marks the load as finished, so later release code does not try to
        // remove it.
        sqLoadHandle = 0;
        SetSprite(sp);
    }

    //设置是否激活
    public override void SetValid(bool valid)
    {
        //激活状态发生变化,再加载
        if (isValid != valid)
        {
            // When validity changes, the animation follows the new state, and the lamp and
            // subscription are dropped; only a later SetBuildInfo call subscribes again.
            base.SetValid(valid);
            if (isAnimModel)
            {
                if (valid)
                {
                    entity.Animator.PlayIdle();
                }
                else
                {
                    entity.Animator.Stop();
                }
            }

            if (roadLamp != null)
            {
                mapMgr.RecyleRoadLamp(roadLamp);
                roadLamp = null;
            }

            if (roadLampHandle != null)
            {
                roadLampHandle.Destroy();
                roadLampHandle = null;
            }
        }
    }

    private void onSpriteLoaded(UnityEngine.Object obj)
    {
        // The asset is kept even when the cast to Sprite yields null, so it is still disposed
        // later; the sprite is cleared in that case.
        curAsset = obj;
        Sprite sp = obj as Sprite;
        SetSprite(sp);
    }

    public override void CleanState()
    {
        base.CleanState();
        version = int.MinValue;
    }

    protected override void locationChange()
    {
        position3D = position;
        var spriteId = curInfo.spriteId;
        // Square maps add the animation offset and take depth from the cell (col, row).
        if (MapObject.curMapDatType == EMapDatType.BMAP_FLAG)//如果地图是方格子
        {
            position3D.x += curOffset.x;
            position3D.y += curOffset.y;
            position3D.z = MapManager.FloatLocationToWorldPosWithDepth(new Vector2(col, row), 0).z;

            SetLayer(false);
        }
        else
        {
            position3D.y += 0.01f;
            // Listed tile objects use depth -100 plus the cell depth and go on the tile sorting
            // layer.
            if (dicTileObj.ContainsKey(spriteId))
            {
                position3D.z = -100 + MapManager.GetLocationDepth(col, row);
                SetLayer(true);
            }
            else
            {
                // Other objects take depth from the centre of their footprint, moving x right by
                // (atarix-1)/2 and y back by (atariy-1)/2; e.g. atarix 3 and atariy 2 at (10, 20)
                // give (11, 19.5).
                StaticPicInfo info = ExternalAbManager.GetStaticPicInfo(spriteId);
                var point = new Vector2(col, row) + new Vector2((info.atarix - 1) * 0.5f, (-info.atariy + 1) * 0.5f);
                position3D.z = MapManager.FloatLocationToWorldPosWithDepth(point, 0).z;

                SetLayer(false);
            }
        }
        //设置位置
        transform.localPosition = position3D;
    }

    /// <summary>
    /// Tile objects use the tile sorting layer and the default layer; everything else uses the
    /// default sorting layer and the building layer.
    /// </summary>
    private void SetLayer(bool isTileObj)
    {
        if (isTileObj)
        {
            spRender.sortingLayerName = HotfixDef.TileSortLayer;
            gameObject.layer = HotfixDef.DefaultLayer;
        }
        else
        {
            spRender.sortingLayerName = HotfixDef.DefaultSortLayer;
            gameObject.layer = HotfixDef.BuildingLayer;
        }
    }

    /// <summary>
    /// Releases the same resources as SetBuildInfo, also destroys the animated entity, and then
    /// runs the base teardown.
    /// </summary>
    public override void Destroy()
    {
        //结束加载
        if (loadHandle != 0)
        {
            ExternalAbManager.RemoveLoad(loadHandle);
            loadHandle = 0;
        }
        if (sqLoadHandle != 0)
        {
            MonoSingleton<MapManager>.instance.RemoveSquareBuildingHandle(sqLoadHandle);
            sqLoadHandle = 0; ;
        }
        if (curAsset)
        {
            ExternalAbManager.DisposeAsset(curAsset);
            curAsset = null;
        }
        if (entity != null)
        {
            entity.Destroy();
            entity = null;
        }

        if (roadLamp != null)
        {
            mapMgr.RecyleRoadLamp(roadLamp);
            roadLamp = null;
        }

        if (roadLampHandle != null)
        {
            roadLampHandle.Destroy();
            roadLampHandle = null;
        }
        base.Destroy();
    }
}
