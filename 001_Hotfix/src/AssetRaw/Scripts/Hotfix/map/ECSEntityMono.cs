/*
 * Keeps a Unity GameObject's attached ECSSystem instances in a dictionary keyed by each system's
 * exact runtime type, so at most one instance per type can be attached. Systems are added either
 * by type, in which case an existing instance is returned or a new one is spawned from ClassPool,
 * or as a ready-made instance, which is rejected with an error log on a duplicate type. Both add
 * paths store the entry first and then call InternalOnAdd with this entity. Removal deletes the
 * entry and then calls InternalOnRemove. When the GameObject is destroyed, every remaining system
 * gets InternalOnRemove and then Destroy.
 */
using System;
using System.Collections.Generic;
using Hotfix.Core;
using UnityEngine;

/// <summary>
/// ECS实体
/// </summary>
public class ECSEntityMono : MonoBehaviour, IECSEntity
{
    /// <summary>
    /// 所有的系统组件
    /// </summary>
    private Dictionary<Type, ECSSystem> dicAllSystem = new Dictionary<Type, ECSSystem>();

    /// <summary>
    /// 将sys添加到实体对象中
    /// </summary>
    /// <typeparam name="T">扩展的泛型类型,必须继承自ECSSystem</typeparam>
    /// <returns></returns>
    public T AddSystem<T>() where T : ECSSystem, new()
    {
        var type = typeof(T);
        // Returning the stored instance makes a repeated AddSystem<T> a no-op: InternalOnAdd is
        // not run a second time.
        if (dicAllSystem.TryGetValue(type, out var value))
        {
            return value as T;
        }

        var t = ClassPool.Instance.Spawn<T>();
        // The entry is stored before InternalOnAdd, so a system's own add hook can already find
        // itself through GetSystem.
        dicAllSystem.Add(type, t);
        t.InternalOnAdd(this);
        return t;
    }

    public void AddSystem(ECSSystem sys)
    {
        // The key is the runtime type, not the declared one, so a subclass instance passed as its
        // base type is stored under the subclass.
        var type = sys.GetType();
        if (dicAllSystem.ContainsKey(type))
        {
            Debug.LogError(string.Format("已存在类型:insId={0}::typeName={1}的ECSSystem", gameObject.GetInstanceID(), type.Name));
            return;
        }
        dicAllSystem.Add(type, sys);
        sys.InternalOnAdd(this);
    }

    public T GetSystem<T>(bool includeSubclass = false) where T : ECSSystem
    {
        return GetSystem(typeof(T), includeSubclass) as T;
    }

    public ECSSystem GetSystem(Type type, bool includeSubclass = false)
    {
        dicAllSystem.TryGetValue(type, out ECSSystem ecsSystem);
        if (includeSubclass && ecsSystem == null)
        {
            // The fallback looks for the first key that derives from the requested type. If
            // several subclasses are attached, which one is returned depends on dictionary
            // enumeration order. Interfaces never match, because IsSubclassOf only follows the
            // class chain.
            foreach(var p in dicAllSystem)
            {
                if (p.Key.IsSubclassOf(type)) {
                    ecsSystem = p.Value;
                    break;
                }
            }
        }
        return ecsSystem;
    }

    public bool HasSystem(Type type)
    {
        return dicAllSystem.ContainsKey(type);
    }

    public void RemoveSystem<T>() where T : ECSSystem
    {
        var type = typeof(T);
        if (dicAllSystem.TryGetValue(type, out ECSSystem ecsSystem))
        {
            // Removing the entry before InternalOnRemove means the system's removal hook can no
            // longer look itself up.
            dicAllSystem.Remove(type);
            ecsSystem.InternalOnRemove();
        }
    }

    public void RemoveSystem(Type type)
    {
        if (dicAllSystem.TryGetValue(type, out ECSSystem ecsSystem))
        {
            dicAllSystem.Remove(type);
            ecsSystem.InternalOnRemove();
        }
    }

    protected void OnDestroy()
    {
        if(dicAllSystem != null)
        {
            // Hooks run during enumeration, and the dictionary is emptied only afterwards with one
            // Clear.
            foreach (var p in dicAllSystem)
            {
                p.Value.InternalOnRemove();
                p.Value.Destroy();
            }
            dicAllSystem.Clear();
        }
    }
}
