/*
 * Keeps at most one system per concrete type for an entity and drives their lifecycle. A system is
 * either taken from ClassPool by the generic AddSystem or supplied by the caller. InternalOnAdd
 * binds it only after it is in the map, so its OnAdd can already look up its siblings. Destroy
 * runs the OnDestroy hook, then detaches every system and destroys it, which can push it back to
 * the pool.
 */
using System;
using System.Collections.Generic;
using Hotfix.Core;
using UnityEngine;
using UnityEngine.Pool;

//游戏对象
public class ECSEntity : IECSEntity
{
    private Dictionary<Type, ECSSystem> dicAllSystem;

    public bool isDestroyed { get; private set; }

    public ECSEntity()
    {
        dicAllSystem = new Dictionary<Type, ECSSystem>();
    }

    /// <summary>
    /// 为Entity添加一个System
    /// </summary>
    /// <typeparam name="T">继承ECSSystem的类名</typeparam>
    /// <returns></returns>
    public T AddSystem<T>() where T : ECSSystem,new()
    {
        Type tempType = typeof(T);
        // The generic form silently returns an existing system of that type, while the instance
        // form below logs an error and keeps the existing one.
        if (dicAllSystem.TryGetValue(tempType, out var sys))
        {
            return sys as T;
        }

        T temp = ClassPool.Instance.Spawn<T>();
        dicAllSystem.Add(tempType, temp);
        temp.InternalOnAdd(this);

        return temp;
    }

    public void AddSystem(ECSSystem sys)
    {
        Type tempType = sys.GetType();
        if (dicAllSystem.ContainsKey(tempType))
        {
            Debug.LogError("已存在类型:" + tempType.Name + "的ECSSystem");
            return;
        }

        dicAllSystem.Add(tempType, sys);
        sys.InternalOnAdd(this);
    }

    public T GetSystem<T>(bool includeSubclass = false) where T : ECSSystem
    {
        Type tempType = typeof(T);
        return GetSystem(tempType, includeSubclass) as T;
    }

    public ECSSystem GetSystem(Type type, bool includeSubclass = false)
    {
        dicAllSystem.TryGetValue(type, out ECSSystem sys);

        // The exact type is checked first; the subclass fallback returns the first match the
        // dictionary enumerates, so which subclass comes back is not fixed when several are
        // registered.
        if (includeSubclass && sys == null)
        {
            //先查找是否存在继承此接口的对象，可能不是最合适的处理
            foreach (var item in dicAllSystem)
            {
                if (item.Key.IsSubclassOf(type))
                {
                    sys = item.Value;
                    break;
                }
            }
        }


        return sys;
    }

    public bool HasSystem(Type type)
    {
        return dicAllSystem.ContainsKey(type);
    }

    public void RemoveSystem<T>() where T : ECSSystem
    {
        Type eventType = typeof(T);
        if (dicAllSystem.TryGetValue(eventType, out var sys))
        {
            dicAllSystem.Remove(eventType);
            sys.InternalOnRemove();
        }
    }

    public void RemoveSystem(Type type)
    {
        if (dicAllSystem.TryGetValue(type, out ECSSystem sys))
        {
            dicAllSystem.Remove(type);
            sys.InternalOnRemove();
        }
    }

    public void Destroy()
    {
        if (isDestroyed)
        {
            return;
        }

        OnDestroy();

        if (dicAllSystem != null)
        {
            List<ECSSystem> list = CollectionPool<List<ECSSystem>, ECSSystem>.Get();
            foreach (var item in dicAllSystem)
            {
                list.Add(item.Value);
            }

            // The map is dropped before the systems are touched; InternalOnRemove clears each
            // system's entity, so its Destroy does not call back into RemoveSystem.
            dicAllSystem = null;

            for (int i = list.Count - 1; i >= 0; i--)
            {
                ECSSystem item = list[i];
                item.InternalOnRemove();
                item.Destroy();
            }

            CollectionPool<List<ECSSystem>, ECSSystem>.Release(list);
        }

        isDestroyed = true;
    }

    protected virtual void OnDestroy()
    {
    }
}
