/*
 * Base for pooled, clickable map entities placed on a tile grid. Init caches the transform,
 * attaches a GameObjectSystem once, finds the head UI and hooks one click callback. A click
 * collects the items and the non-NPC or bus characters on the same tile from EntityContainer and
 * opens the interaction menu. Tile location and world position are tracked separately. SetLocation
 * moves both, while InternalSetPostion always moves the transform but recomputes the tile only
 * when told the entity is at a tile centre. Each kind of change goes out through its own listener
 * event. Pool callbacks switch the state and clear the order id, and OnDestroy unhooks the click
 * and clears all three events.
 */
using System;
using System.Collections.Generic;
using Hotfix.Core;
using UnityEngine;

/// <summary>
/// 场景实体基类：地图坐标(location)与世界坐标(position)，头顶UI(worldUI)，对象池回收，点击
/// </summary>
public abstract class EntityBase : ECSEntityMono, IPool, IDescriptor
{
    [SerializeField]
    protected EntityUIBase m_WorldUI;

    public EntityUIBase worldUI
    {
        get { return m_WorldUI; }
    }

    /// <summary>
    /// 服务器下发的对象序号，旧的序号的包会被丢弃
    /// </summary>
    public uint curOrderid { get; set; }

    /// <summary>
    /// 地图坐标
    /// </summary>
    public Vector2Int location { get; private set; }

    public Vector3 position
    {
        get { return transform.position; }
    }

    public Vector2 position2D
    {
        // The implicit Vector3 to Vector2 conversion drops z, which holds the depth set by
        // InternalSetPostion.
        get { return transform.position; }
    }

    /// <summary>
    /// Each instance owns its three events; OnDestroy clears them, so listeners added through the
    /// Add methods end with the entity.
    /// </summary>
    private MEvent<Vector2> m_OnPositionChange = MEvent<Vector2>.Create();
    private MEvent<Vector2Int> m_OnLocationCenterChange = MEvent<Vector2Int>.Create();
    private MEvent<Vector2Int> m_OnLocationChange = MEvent<Vector2Int>.Create();
    /// <summary>
    /// 点击触发器(关掉则不响应点击)
    /// </summary>
    protected MEvent3DTrigger trigger;

    /// <summary>
    /// 点在UI上时也响应点击
    /// </summary>
    public bool ignoreRaycast;

    /// <summary>
    /// 池中状态：取出后为Using，回收后为Despawned
    /// </summary>
    public EntityState valid { get; private set; }

    protected Transform m_SelfTrans;

    public virtual void Init()
    {
        m_SelfTrans = transform;
        // The guard stops a repeated Init on a reused entity from adding a second system.
        if (!HasSystem(typeof(GameObjectSystem)))
        {
            AddSystem(GameObjectSystem.Create(gameObject));   // 渲染等系统取用(物品的RenderSystem)
        }
        if (m_WorldUI == null)
        {
            // Passing true also searches inactive children, so a hidden head UI is still found.
            m_WorldUI = GetComponentInChildren<EntityUIBase>(true);
        }
        if (m_WorldUI != null)
        {
            m_WorldUI.SetOwner(this);
        }
        // The click callback is hooked only while trigger is null, so repeated Init calls register
        // it once; OnDestroy sets trigger back to null.
        if (trigger == null)
        {
            trigger = GetComponent<MEvent3DTrigger>();
            if (trigger == null)
            {
                trigger = gameObject.AddComponent<MEvent3DTrigger>();
            }
            trigger.AddMouseDownCallBack(onMouseDown);
        }
    }

    private void onMouseDown(GameObject go)
    {
        OnDown();
    }

    /// <summary>
    /// 实体被点击：站在这一格的其他玩家、宠物、摊位与物品打开交互菜单
    /// </summary>
    public virtual void OnDown()
    {
        var there = new List<object>();
        foreach (var entity in EntityContainer.entities.Values)
        {
            // Any entity on the same tile passes this check, including this one if EntityContainer
            // holds it.
            if (entity.location != location) continue;
            if (entity is ItemEntity item) there.Add(item.data);
            else if (entity is Hotfix.CharacterEntity character && (!character.data.IsNPC() || character.data.IsBus())) there.Add(character.data);
        }
        // The menu opens only when at least one item or character was collected.
        if (there.Count > 0) UIManager.GetUIPanel<EntityInteractionPanel>().Open(there);
    }

    /// <summary>
    /// 监听世界坐标变化
    /// </summary>
    public MEventHandle AddPositionListener(Action<Vector2> callback)
    {
        return m_OnPositionChange.Add(callback);
    }

    /// <summary>
    /// 监听到达格子中心(地图坐标确定)
    /// </summary>
    public MEventHandle AddLocationCenterListerner(Action<Vector2Int> callback)
    {
        return m_OnLocationCenterChange.Add(callback);
    }

    /// <summary>
    /// 监听地图坐标变化
    /// </summary>
    public MEventHandle AddLocationListener(Action<Vector2Int> callback)
    {
        return m_OnLocationChange.Add(callback);
    }

    /// <summary>
    /// 直接放到地图坐标上
    /// </summary>
    public virtual void SetLocation(Vector2Int targetLoc)
    {
        InternalSetLocation(targetLoc);
        InternalSetPostion(MapManager.LocationToWorldPos(targetLoc), true);
    }

    /// <summary>
    /// 只改地图坐标
    /// </summary>
    public void InternalSetLocation(Vector2Int targetLoc)
    {
        changeLocation(targetLoc);
    }

    private void changeLocation(Vector2Int targetLoc)
    {
        // An unchanged tile dispatches nothing, so location listeners see only real changes.
        if (location == targetLoc)
        {
            return;
        }
        location = targetLoc;
        m_OnLocationChange.Dispatch(targetLoc);
    }

    /// <summary>
    /// 改世界坐标(带深度)；isLocationCenter为真时按位置取整得到地图坐标并通知
    /// </summary>
    public void InternalSetPostion(Vector2 worldPos, bool isLocationCenter)
    {
        // Listeners receive the flat worldPos, not the depth-adjusted position written to the
        // transform.
        transform.position = MapManager.GetPositionWithDepth(worldPos);
        m_OnPositionChange.Dispatch(worldPos);
        if (isLocationCenter)
        {
            // The centre event fires on every call with isLocationCenter set, even when the tile
            // is unchanged and the location event stays silent.
            changeLocation(MapManager.WorldPosToLocation(worldPos));
            m_OnLocationCenterChange.Dispatch(location);
        }
    }

    public virtual string GetDescription()
    {
        return name;
    }

    public virtual Color GetDescriptionColor()
    {
        return Color.white;
    }

    public virtual void OnSpawned()
    {
        valid = EntityState.Using;
    }

    public virtual void OnDespawned()
    {
        // The order id goes back to 0, so a reused entity starts without its previous id.
        curOrderid = 0;
        valid = EntityState.Despawned;
    }

    /// <summary>
    /// This hides the base OnDestroy with new, and the base version still runs first.
    /// </summary>
    protected new virtual void OnDestroy()
    {
        base.OnDestroy();
        if (trigger != null)
        {
            trigger.RemoveMouseDownCallBack(onMouseDown);
            trigger = null;
        }
        m_OnPositionChange.Clean();
        m_OnLocationCenterChange.Clean();
        m_OnLocationChange.Clean();
    }
}

/// <summary>
/// 实体在对象池中的状态
/// </summary>
public enum EntityState
{
    None,
    Using,
    Despawned,
}
