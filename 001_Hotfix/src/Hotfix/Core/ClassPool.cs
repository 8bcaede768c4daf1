/*
 * Keeps one stack of returned objects for each exact runtime type, shared through the singleton.
 * Push files an object under obj.GetType(), and Pop and Spawn hand back the most recently pushed
 * one (last in, first out).
 */
using System;
using System.Collections.Generic;

namespace Hotfix.Core
{
    /// <summary>
    /// 类对象池：按类型回收与复用对象，池中没有时Pop返回null，由调用方创建
    /// </summary>
    public class ClassPool : SingletonExt<ClassPool>
    {
        private readonly Dictionary<Type, Stack<object>> pools = new Dictionary<Type, Stack<object>>();

        public object Pop(Type type)
        {
            Stack<object> pool;
            if (pools.TryGetValue(type, out pool) && pool.Count > 0)
            {
                return pool.Pop();
            }
            return null;
        }

        public T Pop<T>() where T : class
        {
            return Pop(typeof(T)) as T;
        }

        /// <summary>
        /// 取一个池中的对象，池空时新建
        /// </summary>
        public T Spawn<T>() where T : class, new()
        {
            // new T() runs only when the stack for T is missing or empty.
            return Pop<T>() ?? new T();
        }

        /// <summary>
        /// 回收对象，返回是否放进了池中（放进池的对象由调用方清理后等待复用）
        /// </summary>
        public bool Push(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            Stack<object> pool;
            // The key is the runtime type, not the declared one. A subclass instance pushed here
            // comes back only from Pop of that subclass, never from Pop of its base type.
            if (!pools.TryGetValue(obj.GetType(), out pool))
            {
                pool = new Stack<object>();
                pools.Add(obj.GetType(), pool);
            }
            pool.Push(obj);
            return true;
        }
    }
}
