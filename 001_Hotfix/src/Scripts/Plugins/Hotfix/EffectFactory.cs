/*
 * Hands out pooled effect objects and caches halo prefab wrappers. The static Spawn overloads take
 * instances from the PoolManager pool registered as "Effect", set their sprite sorting layer and
 * return their EffectEntityBase component. Despawn kills an effect's tweens and returns it to that
 * pool. The instance methods keep a list of idle HaloEffect objects for each resource path:
 * GetHaloEffect reuses one or builds a new one, RecycleHaloEffect stores up to ten per path, and
 * OnDestroy destroys whatever is still idle.
 */
using DG.Tweening;
using PathologicalGames;
using System.Collections.Generic;
using UnityEngine;

public class EffectFactory : Manager<EffectFactory>
{
    public static SpawnPool effectPool
    {
        get
        {
            // The lookup repeats on every access until the pool is registered, so calls made
            // before that return null instead of failing.
            if (m_EffectPool == null) PoolManager.Pools.TryGetValue(EFFECT_POOL, out m_EffectPool);
            return m_EffectPool;
        }
    }

    private static SpawnPool m_EffectPool;

    public const string EFFECT_POOL = "Effect";

    #region
    public static EffectEntityBase Spawn(string name)
    {
        return Spawn(name, Vector3.zero, "Top");
    }

    public static EffectEntityBase Spawn(string name, Vector3 position, string layer = "Top")
    {
        // The sorting layer is applied only when the spawned root has a SpriteRenderer. The result
        // is null when the pool is missing or the spawn returns nothing.
        var inst = effectPool?.Spawn(name, position, Quaternion.identity);
        if (inst != null)
        {
            var render = inst.GetComponent<SpriteRenderer>();
            if (render != null) render.sortingLayerName = layer;
            return inst.GetComponent<EffectEntityBase>();
        }
        return null;
    }

    public static T Spawn<T>() where T : EffectEntityBase
    {
        return Spawn<T>(Vector3.zero, "Top");
    }

    public static T Spawn<T>(Vector3 position, string layer = "Top") where T : EffectEntityBase
    {
        // The prefab name is the type name, so Spawn<SpriteFrameEffect>() spawns the prefab named
        // "SpriteFrameEffect". If that prefab's component is not a T, the cast yields null.
        var inst = Spawn(typeof(T).Name, position, layer);
        if (inst != null)
        {
            return inst as T;
        }
        return null;
    }

    public static void Despawn(EffectEntityBase effect, bool reparent = true)
    {
        if (effectPool == null) return;
        if (effect == null) return;

        Transform effTrans = effect.transform;
        // Tweens are killed without being completed, so none keep moving an object that is back in
        // the pool.
        effTrans.DOKill(false);
        // Objects this pool did not spawn are left untouched, including their parent.
        if (effectPool.IsSpawned(effTrans))
        {
            effectPool.Despawn(effTrans);
            if (reparent && effTrans.parent != effectPool.transform)
            {
                effTrans.SetParent(effectPool.transform);
            }
        }
    }
    #endregion

    public HaloEffect GetHaloEffect(int haloId)
    {
        if (dicIdleHalos == null)
        {
            dicIdleHalos = new Dictionary<string, List<HaloEffect>>();
        }

        // For haloId 25 the path is "assets/res/prefabs/halo/halo_25.prefab". That path is both
        // the cache key and the resource a new HaloEffect loads.
        var resPath = string.Format(haloPathF, haloId);
        if (dicIdleHalos.TryGetValue(resPath, out var idleHalos))
        {
            var count = idleHalos.Count;
            var last = count - 1;
            if (last >= 0)
            {
                // Idle halos are taken from the end of the list, so the last one recycled is the
                // first reused.
                var halo = idleHalos[last];
                idleHalos.RemoveAt(last);
                return halo;
            }
        }

        return new HaloEffect(resPath);
    }

    public void RecycleHaloEffect(HaloEffect haloEff)
    {
        if (haloEff.IsDestroy || haloEff.gameObject == null) return;
        List<HaloEffect> idleHalos = null;
        dicIdleHalos.TryGetValue(haloEff.ResPath, out idleHalos);
        if (idleHalos == null)
        {
            idleHalos = new List<HaloEffect>(maxHaloCacheCount);
            dicIdleHalos.Add(haloEff.ResPath, idleHalos);
        }
        // With the cap of 10, the eleventh halo recycled for one path is destroyed instead of
        // cached.
        if (idleHalos.Count < maxHaloCacheCount)
        {
            haloEff.OnRecycle();
            idleHalos.Add(haloEff);
        }
        else
        {
            haloEff.Destroy();
        }
    }

    protected override void OnDisConnect()
    {
    }

    protected override void OnDestroy()
    {
        if (dicIdleHalos != null)
        {
            foreach (var itr in dicIdleHalos)
            {
                for (int i = 0, n = itr.Value.Count; i < n; ++i)
                {
                    itr.Value[i].Destroy();
                }
            }
            dicIdleHalos = null;
        }
    }

    #region halo
 
    private const string haloPathF = "assets/res/prefabs/halo/halo_{0}.prefab";

    private const int maxHaloCacheCount = 10;

    private Dictionary<string, List<HaloEffect>> dicIdleHalos;

    #endregion

}
