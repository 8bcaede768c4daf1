// Stand-in for PoolManager (PathologicalGames): SpawnPool components that register by name in
// PoolManager.Pools, and spawn/despawn instances of prefabs, reusing the despawned ones.
// A prefab is loaded from Resources by its name (a missing one is a blank placeholder object, or the one that
// SpawnPool.PlaceholderPrefab builds for that name). The game's scenes hold the pools; the scenes are not written,
// so a pool that is looked up and not there comes up blank (a GameObject "<name>Pool" with a SpawnPool).
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames
{
    public static class PoolManager
    {
        public static readonly SpawnPoolsDict Pools = new SpawnPoolsDict();
    }

    public class SpawnPoolsDict : Dictionary<string, SpawnPool>
    {
        public new bool TryGetValue(string poolName, out SpawnPool pool)
        {
            if (!base.TryGetValue(poolName, out pool) || pool == null)
            {
                pool = new GameObject(poolName + "Pool").AddComponent<SpawnPool>();
            }
            return true;
        }
    }

    public class SpawnPool : MonoBehaviour
    {
        public string poolName = "";

        /// <summary>Builds the blank stand-in of a prefab that is not in Resources (null: an empty object), on an inactive object.</summary>
        public static System.Func<string, GameObject> PlaceholderPrefab;

        readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
        readonly Dictionary<string, Stack<Transform>> despawned = new Dictionary<string, Stack<Transform>>();
        readonly Dictionary<Transform, string> spawned = new Dictionary<Transform, string>();

        string PoolKey => string.IsNullOrEmpty(poolName) ? gameObject.name.Replace("Pool", "") : poolName;

        void Awake()
        {
            if (string.IsNullOrEmpty(poolName)) poolName = PoolKey;
            PoolManager.Pools[poolName] = this;
        }

        void OnDestroy()
        {
            if (PoolManager.Pools.TryGetValue(poolName, out var p) && p == this) PoolManager.Pools.Remove(poolName);
        }

        public Transform Spawn(string prefabName) => Spawn(prefabName, Vector3.zero, Quaternion.identity, transform);
        public Transform Spawn(string prefabName, Transform parent) => Spawn(prefabName, Vector3.zero, Quaternion.identity, parent);
        public Transform Spawn(string prefabName, Vector3 pos, Quaternion rot) => Spawn(prefabName, pos, rot, transform);

        /// <summary>Takes a despawned instance of the prefab (or a new copy), places it, activates it and sends OnSpawned.</summary>
        public Transform Spawn(string prefabName, Vector3 pos, Quaternion rot, Transform parent)
        {
            Transform inst = null;
            if (despawned.TryGetValue(prefabName, out var stack))
                while (stack.Count > 0 && inst == null) inst = stack.Pop();
            if (inst == null)
            {
                GameObject copy = Object.Instantiate(Prefab(prefabName));
                copy.name = prefabName;
                inst = copy.transform;
            }
            inst.SetParent(parent != null ? parent : transform, false);
            inst.position = pos;
            inst.rotation = rot;
            spawned[inst] = prefabName;
            inst.gameObject.SetActive(true);
            inst.gameObject.BroadcastMessage("OnSpawned", null, SendMessageOptions.DontRequireReceiver);
            return inst;
        }

        public void Despawn(Transform instance) => Despawn(instance, transform);

        /// <summary>Sends OnDespawned, deactivates the instance and keeps it under the parent for reuse.</summary>
        public void Despawn(Transform instance, Transform parent)
        {
            if (instance == null || !spawned.TryGetValue(instance, out var prefabName))
            {
                Debug.LogWarning("SpawnPool " + poolName + ": " + (instance != null ? instance.name : "null") + " was not spawned by this pool");
                return;
            }
            spawned.Remove(instance);
            instance.gameObject.BroadcastMessage("OnDespawned", null, SendMessageOptions.DontRequireReceiver);
            instance.gameObject.SetActive(false);
            instance.SetParent(parent != null ? parent : transform, false);
            if (!despawned.TryGetValue(prefabName, out var stack)) despawned[prefabName] = stack = new Stack<Transform>();
            stack.Push(instance);
        }

        public void DespawnAll()
        {
            foreach (var instance in new List<Transform>(spawned.Keys)) Despawn(instance);
        }

        public bool IsSpawned(Transform instance) => instance != null && spawned.ContainsKey(instance);

        GameObject Prefab(string prefabName)
        {
            if (prefabs.TryGetValue(prefabName, out var prefab) && prefab != null) return prefab;
            prefab = Resources.Load<GameObject>(prefabName);
            if (prefab == null)
            {
                prefab = (PlaceholderPrefab != null ? PlaceholderPrefab(prefabName) : null) ?? new GameObject(prefabName);
                prefab.SetActive(false);
                prefab.transform.SetParent(transform, false);
            }
            prefabs[prefabName] = prefab;
            return prefab;
        }
    }
}
