/*
 * A listener registry with handle-based removal. Add wraps a callback in an MEventHandle owned by
 * the event, Remove or the handle's Destroy detaches it, and Dispatch calls listeners in the order
 * they were added. Dispatch walks a cached array that is copied from the list only after a change.
 * A listener added during a dispatch therefore waits for the next one, while a handle removed
 * mid-dispatch is skipped because its callback has been cleared. The generic subclasses differ
 * only in the delegate type they cast the stored callback to.
 */
using System;
using System.Collections.Generic;

namespace Hotfix.Core
{
    /// <summary>
    /// 事件监听句柄：由MEvent.Add返回，Destroy时从所属事件中移除
    /// </summary>
    public class MEventHandle
    {
        internal MEventBase owner;
        internal Delegate callback;

        /// <summary>
        /// 为false时分发跳过这个监听(暂停而不移除)
        /// </summary>
        public bool isValid = true;

        public void Destroy()
        {
            if (owner != null)
            {
                // Remove clears owner, so calling Destroy a second time on the same handle does
                // nothing.
                owner.Remove(this);
            }
        }
    }

    /// <summary>
    /// 事件基类：保存监听句柄，分发时按添加顺序调用，分发中的增删不影响本次分发
    /// </summary>
    public abstract class MEventBase
    {
        private readonly List<MEventHandle> handles = new List<MEventHandle>();
        private MEventHandle[] dispatching = new MEventHandle[0];
        private bool dirty;

        protected MEventHandle AddHandle(Delegate callback)
        {
            if (callback == null)
            {
                // A null callback gets no handle, so callers that keep the returned handle must
                // allow for null.
                return null;
            }
            var handle = new MEventHandle { owner = this, callback = callback };
            handles.Add(handle);
            dirty = true;
            return handle;
        }

        public void Remove(MEventHandle handle)
        {
            // A handle from another event, or one already removed, has a different or null owner
            // and is ignored.
            if (handle == null || handle.owner != this)
            {
                return;
            }
            handle.owner = null;
            // Clearing the callback matters during a dispatch. The removed handle may still sit in
            // the cached array, and a null callback makes the cast in Dispatch fail, so the handle
            // is skipped.
            handle.callback = null;
            handles.Remove(handle);
            dirty = true;
        }

        public void Clean()
        {
            for (int i = 0; i < handles.Count; i++)
            {
                handles[i].owner = null;
                handles[i].callback = null;
            }
            handles.Clear();
            dirty = true;
        }

        public void Destroy()
        {
            Clean();
        }

        protected MEventHandle[] Snapshot()
        {
            if (dirty)
            {
                // Example: after two adds, the next dispatch copies both handles into a new array.
                // Dispatching again with no change reuses that array without allocating.
                dispatching = handles.ToArray();
                dirty = false;
            }
            return dispatching;
        }
    }

    public class MEvent : MEventBase
    {
        public static MEvent Create() { return new MEvent(); }

        public MEventHandle Add(Action callback) { return AddHandle(callback); }

        public void Dispatch()
        {
            var list = Snapshot();
            for (int i = 0; i < list.Length; i++)
            {
                var cb = list[i].callback as Action;
                if (cb != null && list[i].isValid) cb();
            }
        }
    }

    public class MEvent<T> : MEventBase
    {
        public static MEvent<T> Create() { return new MEvent<T>(); }

        public MEventHandle Add(Action<T> callback) { return AddHandle(callback); }

        public void Dispatch(T arg)
        {
            var list = Snapshot();
            for (int i = 0; i < list.Length; i++)
            {
                var cb = list[i].callback as Action<T>;
                if (cb != null && list[i].isValid) cb(arg);
            }
        }
    }

    public class MEvent<T1, T2> : MEventBase
    {
        public static MEvent<T1, T2> Create() { return new MEvent<T1, T2>(); }

        public MEventHandle Add(Action<T1, T2> callback) { return AddHandle(callback); }

        /// <summary>
        /// arg2 defaults to default(T2), so Dispatch(x) passes null or zero as the second argument.
        /// </summary>
        public void Dispatch(T1 arg1, T2 arg2 = default)
        {
            var list = Snapshot();
            for (int i = 0; i < list.Length; i++)
            {
                var cb = list[i].callback as Action<T1, T2>;
                if (cb != null && list[i].isValid) cb(arg1, arg2);
            }
        }
    }

    public class MEvent<T1, T2, T3> : MEventBase
    {
        public static MEvent<T1, T2, T3> Create() { return new MEvent<T1, T2, T3>(); }

        public MEventHandle Add(Action<T1, T2, T3> callback) { return AddHandle(callback); }

        public void Dispatch(T1 arg1, T2 arg2, T3 arg3)
        {
            var list = Snapshot();
            for (int i = 0; i < list.Length; i++)
            {
                var cb = list[i].callback as Action<T1, T2, T3>;
                if (cb != null && list[i].isValid) cb(arg1, arg2, arg3);
            }
        }
    }
}
