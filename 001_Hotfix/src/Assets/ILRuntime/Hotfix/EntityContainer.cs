/*
 * Holds the current map's entities keyed by server object index. It also keeps a map from NPC
 * number to object index, a map from stall owner uid to stall entity, and the set of stall uids
 * already viewed. Remove and Clear hand entities to EntityFactory.Despawn. Remove also drops the
 * entity's stall link. Clear empties every map but leaves the visited set, so viewed stalls stay
 * marked across map changes.
 */
using System.Collections.Generic;

/// <summary>
/// 当前地图上的实体(按服务器对象序号)，NPC编号到对象序号，摆摊角色与已查看的摊位
/// </summary>
public static class EntityContainer
{
    public static Dictionary<int, EntityBase> entities { get; } = new Dictionary<int, EntityBase>();

    /// <summary>
    /// NPC编号 -> 对象序号
    /// </summary>
    public static Dictionary<int, int> NpcObjs { get; } = new Dictionary<int, int>();

    /// <summary>
    /// 摊主uid -> 摊位实体
    /// </summary>
    private static Dictionary<string, EntityBase> s_StallEntities = new Dictionary<string, EntityBase>();

    /// <summary>
    /// 已查看过的摊位(摊主uid)
    /// </summary>
    private static HashSet<string> s_VisitedStalls = new HashSet<string>();

    public static bool Contains(int objIndex)
    {
        return entities.ContainsKey(objIndex);
    }

    /// <summary>
    /// 移除并回收一个实体
    /// </summary>
    public static void Remove(int objIndex)
    {
        // An index that is not present does nothing.
        if (!entities.TryGetValue(objIndex, out EntityBase entity))
        {
            return;
        }
        entities.Remove(objIndex);
        // Unlinks the entity from its stall owner so a later StallVisit does not return a
        // despawned entity.
        removeStallRelation(entity);
        EntityFactory.Despawn(entity);
    }

    /// <summary>
    /// 回收全部实体(进入战斗、切换地图)
    /// </summary>
    public static void Clear()
    {
        foreach (var entity in entities.Values)
        {
            EntityFactory.Despawn(entity);
        }
        entities.Clear();
        // NpcObjs and the stall map are emptied along with the entities; s_VisitedStalls is left
        // as is.
        NpcObjs.Clear();
        s_StallEntities.Clear();
    }

    public static void AddStallRelation(string uid, EntityBase entity)
    {
        if (string.IsNullOrEmpty(uid))
        {
            return;
        }
        // The indexer overwrites any earlier entity for the same owner. A null or empty uid is
        // ignored.
        s_StallEntities[uid] = entity;
    }

    public static bool IsStallVisited(string uid)
    {
        return !string.IsNullOrEmpty(uid) && s_VisitedStalls.Contains(uid);
    }

    /// <summary>
    /// 记下查看了该摊位，返回摊位实体(不在当前地图时为null)
    /// </summary>
    public static EntityBase StallVisit(string uid)
    {
        if (string.IsNullOrEmpty(uid))
        {
            return null;
        }
        // Marked as visited even when the stall is not on this map, in which case null is
        // returned.
        s_VisitedStalls.Add(uid);
        s_StallEntities.TryGetValue(uid, out EntityBase entity);
        return entity;
    }

    private static void removeStallRelation(EntityBase entity)
    {
        string key = null;
        // Linear search by value; only the first matching owner is removed.
        foreach (var p in s_StallEntities)
        {
            if (p.Value == entity)
            {
                key = p.Key;
                break;
            }
        }
        if (key != null)
        {
            s_StallEntities.Remove(key);
        }
    }
}
