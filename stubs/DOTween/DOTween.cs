// Stand-in for DOTween (DG.Tweening): the DOTween entry class, the list of running tweens and the
// component that advances them with the Player's frames (Update, LateUpdate, FixedUpdate).
using System.Collections.Generic;
using DG.Tweening.Core;
using UnityEngine;

namespace DG.Tweening.Core
{
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);
}

namespace DG.Tweening
{
    public static class DOTween
    {
        /// <summary>
        /// Fixed at 1 here; in DOTween, timeScale is a public static that can be set to speed up or
        /// slow down every tween.
        /// </summary>
        internal const float timeScale = 1f;
        internal const Ease defaultEaseType = Ease.OutQuad;
        internal const bool defaultAutoKill = true;

        public static TweenerCore<float> To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
            => TweenManager.Add(new TweenerCore<float>(getter, setter, endValue, duration,
                (a, b, t) => a + (b - a) * t, (a, b) => a + b, (a, b) => Mathf.Abs(b - a)));

        public static TweenerCore<int> To(DOGetter<int> getter, DOSetter<int> setter, int endValue, float duration)
            => TweenManager.Add(new TweenerCore<int>(getter, setter, endValue, duration,
                (a, b, t) => (int)System.Math.Round(a + (b - a) * (double)t), (a, b) => a + b, (a, b) => System.Math.Abs(b - a)));

        public static TweenerCore<Vector2> To(DOGetter<Vector2> getter, DOSetter<Vector2> setter, Vector2 endValue, float duration)
            => TweenManager.Add(new TweenerCore<Vector2>(getter, setter, endValue, duration,
                (a, b, t) => a + (b - a) * t, (a, b) => a + b, (a, b) => (b - a).magnitude));

        public static TweenerCore<Vector3> To(DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration)
            => TweenManager.Add(new TweenerCore<Vector3>(getter, setter, endValue, duration,
                (a, b, t) => a + (b - a) * t, (a, b) => a + b, (a, b) => (b - a).magnitude));

        public static TweenerCore<Color> To(DOGetter<Color> getter, DOSetter<Color> setter, Color endValue, float duration)
            => TweenManager.Add(new TweenerCore<Color>(getter, setter, endValue, duration,
                (a, b, t) => a + (b - a) * t, (a, b) => a + b));

        public static Sequence Sequence() => TweenManager.Add(new Sequence());

        /// <summary>Kills every tween whose id or target is <paramref name="targetOrId"/>; returns how many.</summary>
        public static int Kill(object targetOrId, bool complete = false)
        {
            if (targetOrId == null) return 0;
            int n = 0;
            foreach (var t in TweenManager.Snapshot())
            {
                if (!t.active || (!ReferenceEquals(t.target, targetOrId) && !Equals(t.id, targetOrId))) continue;
                if (complete) t.Complete();
                t.KillInternal();
                n++;
            }
            return n;
        }
    }

    /// <summary>The tweens that run on their own (not inside a sequence).</summary>
    internal static class TweenManager
    {
        static readonly List<Tween> tweens = new List<Tween>();
        static DOTweenComponent driver;

        internal static T Add<T>(T t) where T : Tween
        {
            tweens.Add(t);
            if (driver == null)
            {
                var go = new GameObject("[DOTween]");
                Object.DontDestroyOnLoad(go);
                driver = go.AddComponent<DOTweenComponent>();
            }
            return t;
        }

        internal static void Remove(Tween t) => tweens.Remove(t);

        internal static Tween[] Snapshot() => tweens.ToArray();

        internal static void Update(UpdateType type, float deltaTime, float unscaledDeltaTime)
        {
            foreach (var t in Snapshot())
            {
                if (!t.active || !t.isPlaying || t.updateType != type || t.sequenceParent != null) continue;
                try { t.Advance((t.isIndependentUpdate ? unscaledDeltaTime : deltaTime) * DOTween.timeScale); }
                catch (System.Exception ex)
                {
                    // like DOTween's safe mode: a tween whose target is gone or whose callback fails is killed, the others go on
                    Debug.LogWarning("DOTween: a tween failed and was killed: " + ex.Message);
                    try { t.KillInternal(); }
                    catch (System.Exception onKillError) { Debug.LogException(onKillError); }
                }
            }
        }
    }

    /// <summary>Drives the tweens from the engine's frame loop.</summary>
    internal class DOTweenComponent : MonoBehaviour
    {
        void Update() => TweenManager.Update(UpdateType.Normal, Time.deltaTime, Time.unscaledDeltaTime);
        void LateUpdate() => TweenManager.Update(UpdateType.Late, Time.deltaTime, Time.unscaledDeltaTime);
        void FixedUpdate() => TweenManager.Update(UpdateType.Fixed, Time.fixedDeltaTime, Time.fixedDeltaTime);
    }
}
