// Stands in for UnityEngine.Pool: CollectionPool hands out cleared collections and takes them back for reuse.
using System.Collections.Generic;

namespace UnityEngine.Pool
{
    public class CollectionPool<TCollection, TItem> where TCollection : class, ICollection<TItem>, new()
    {
        static readonly Stack<TCollection> s_Pool = new Stack<TCollection>();
        public static TCollection Get() { lock (s_Pool) return s_Pool.Count > 0 ? s_Pool.Pop() : new TCollection(); }
        public static void Release(TCollection toRelease)
        {
            if (toRelease == null) return;
            toRelease.Clear();
            lock (s_Pool) if (!s_Pool.Contains(toRelease)) s_Pool.Push(toRelease);
        }
    }
}
