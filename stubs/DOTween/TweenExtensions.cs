// Stand-in for DOTween's chained settings and controls (DG.Tweening.TweenSettingsExtensions and
// TweenExtensions): ease, loops, delay, update type, callbacks, sequences, play/pause/kill.
namespace DG.Tweening
{
    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { if (t != null) t.easeType = ease; return t; }

        public static T SetLoops<T>(this T t, int loops, LoopType loopType = LoopType.Restart) where T : Tween
        {
            if (t == null || t.playedOnce) return t;
            t.loops = loops == 0 ? 1 : loops < 0 ? -1 : loops;
            t.loopType = loopType;
            return t;
        }

        public static T SetDelay<T>(this T t, float delay) where T : Tween { if (t != null && !t.playedOnce) t.delay = delay; return t; }
        public static T SetAutoKill<T>(this T t, bool autoKillOnCompletion = true) where T : Tween { if (t != null) t.autoKill = autoKillOnCompletion; return t; }
        public static T SetRelative<T>(this T t, bool isRelative = true) where T : Tween { if (t != null && !t.startupDone) t.isRelative = isRelative; return t; }
        public static T SetSpeedBased<T>(this T t, bool isSpeedBased = true) where T : Tween { if (t != null && !t.startupDone) t.isSpeedBased = isSpeedBased; return t; }
        public static T SetId<T>(this T t, object id) where T : Tween { if (t != null) t.id = id; return t; }
        public static T SetTarget<T>(this T t, object target) where T : Tween { if (t != null) t.target = target; return t; }

        /// <summary>true: the tween runs on unscaled time (ignores Time.timeScale).</summary>
        public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween { if (t != null) t.isIndependentUpdate = isIndependentUpdate; return t; }

        public static T OnStart<T>(this T t, TweenCallback action) where T : Tween { if (t != null) t.onStart = action; return t; }
        public static T OnUpdate<T>(this T t, TweenCallback action) where T : Tween { if (t != null) t.onUpdate = action; return t; }
        public static T OnStepComplete<T>(this T t, TweenCallback action) where T : Tween { if (t != null) t.onStepComplete = action; return t; }
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { if (t != null) t.onComplete = action; return t; }
        public static T OnKill<T>(this T t, TweenCallback action) where T : Tween { if (t != null) t.onKill = action; return t; }

        public static Sequence Append(this Sequence s, Tween t) { s?.Add(s.duration, t); return s; }
        public static Sequence Insert(this Sequence s, float atPosition, Tween t) { s?.Add(atPosition, t); return s; }
        public static Sequence AppendCallback(this Sequence s, TweenCallback callback) { s?.AddCallback(s.duration, callback); return s; }
    }

    public static class TweenExtensions
    {
        public static void Kill(this Tween t, bool complete = false)
        {
            if (t == null || !t.active || t.sequenceParent != null) return;
            if (complete) t.Complete();
            t.KillInternal();
        }

        /// <summary>
        /// Complete is internal here, so code outside this assembly cannot call it, whereas
        /// DOTween's Complete is a public extension that game code can call on any tween.
        /// </summary>
        internal static void Complete(this Tween t)
        {
            if (t == null || !t.active || t.sequenceParent != null || t.loops < 0 || t.isComplete) return;
            bool backwards = t.isBackwards;
            t.isBackwards = false;
            if (!t.playedOnce)
            {
                t.playedOnce = true;
                t.elapsedDelay = t.delay;
                if (!t.startupDone) t.Startup();
                t.onStart?.Invoke();
            }
            t.Goto(t.FullDuration, true);
            t.isBackwards = backwards;
        }

        public static T Pause<T>(this T t) where T : Tween
        {
            if (t == null || !t.active || t.sequenceParent != null) return t;
            t.isPlaying = false;
            return t;
        }

        public static T Play<T>(this T t) where T : Tween
        {
            if (t == null || !t.active || t.sequenceParent != null) return t;
            if (!t.isPlaying && (t.isBackwards ? t.fullPosition > 0 : !t.isComplete)) t.isPlaying = true;
            return t;
        }

        public static void PlayForward(this Tween t)
        {
            if (t == null || !t.active || t.sequenceParent != null) return;
            t.isBackwards = false;
            t.Play();
        }

        public static void PlayBackwards(this Tween t)
        {
            if (t == null || !t.active || t.sequenceParent != null) return;
            t.isBackwards = true;
            t.isComplete = false;
            t.Play();
        }

        public static void Restart(this Tween t, bool includeDelay = true)
        {
            if (t == null || !t.active || t.sequenceParent != null) return;
            t.isBackwards = false;
            if (t.startupDone) t.Goto(0, false);
            if (includeDelay) { t.elapsedDelay = 0; t.playedOnce = false; }
            t.isComplete = false;
            t.isPlaying = true;
        }

        public static bool IsActive(this Tween t) => t != null && t.active;
        public static bool IsPlaying(this Tween t) => t != null && t.active && t.isPlaying;

        public static float Elapsed(this Tween t, bool includeLoops = true)
        {
            if (t == null || !t.active) return 0;
            if (includeLoops || t.duration <= 0) return t.fullPosition;
            return t.fullPosition - t.completedLoops * t.duration;
        }

        public static float Duration(this Tween t, bool includeLoops = true)
        {
            if (t == null || !t.active) return 0;
            return includeLoops ? t.FullDuration : t.duration;
        }
    }
}
