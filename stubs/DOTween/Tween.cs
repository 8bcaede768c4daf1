// Stand-in for DOTween (DG.Tweening): the tween, tweener and sequence types, advanced by the
// Player's frames through DOTweenComponent. Only what the project calls.
using System;
using DG.Tweening.Core;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    /// <summary>
    /// LoopType lacks DOTween's Incremental. RotateMode and PathMode each keep only one of
    /// DOTween's several members.
    /// </summary>
    public enum LoopType { Restart, Yoyo }
    public enum UpdateType { Normal, Late, Fixed }
    public enum RotateMode { Fast }
    public enum PathType { Linear, CatmullRom }
    public enum PathMode { Full3D }

    /// <summary>A tween or sequence: position over time, loops, direction and callbacks.</summary>
    public abstract class Tween
    {
        public float timeScale = 1f;
        public bool isBackwards;
        public TweenCallback onUpdate, onComplete;
        internal object id, target;
        internal TweenCallback onStart, onStepComplete, onKill;

        internal float duration;
        internal float delay;
        internal float elapsedDelay;
        internal int loops = 1;
        internal LoopType loopType = LoopType.Restart;
        internal Ease easeType = DOTween.defaultEaseType;
        internal bool autoKill = DOTween.defaultAutoKill;
        internal bool isRelative, isSpeedBased, isIndependentUpdate;
        internal UpdateType updateType = UpdateType.Normal;
        internal bool active = true, isPlaying = true, startupDone, playedOnce, isComplete;
        internal float fullPosition;
        internal int completedLoops;
        internal Sequence sequenceParent;

        internal float FullDuration => loops < 0 ? float.PositiveInfinity : duration * loops;

        /// <summary>Takes the start values and the duration (speed-based tweens) on first run.</summary>
        internal virtual void Startup() { startupDone = true; }

        /// <summary>Puts the target at <paramref name="local"/> seconds inside loop <paramref name="loopIndex"/>.</summary>
        internal abstract void ApplyAt(float local, int loopIndex, float prevLocal, int prevLoop);

        /// <summary>Called by the frame loop with the frame's time.</summary>
        internal void Advance(float dt)
        {
            if (!active || !isPlaying) return;
            dt *= timeScale;
            if (!playedOnce && elapsedDelay < delay)
            {
                elapsedDelay += dt;
                if (elapsedDelay < delay) return;
                dt = elapsedDelay - delay;
                elapsedDelay = delay;
            }
            if (!startupDone) Startup();
            if (!playedOnce)
            {
                playedOnce = true;
                onStart?.Invoke();
                if (!active) return;
            }
            Goto(fullPosition + (isBackwards ? -dt : dt), true);
        }

        /// <summary>Moves to a position on the whole timeline (all loops), firing the callbacks crossed.</summary>
        internal void Goto(float to, bool andPlayEnds)
        {
            if (!startupDone) Startup();
            float full = FullDuration;
            if (to < 0) to = 0;
            if (to > full) to = full;
            float from = fullPosition;
            Locate(from, out float prevLocal, out int prevLoop);
            Locate(to, out float local, out int loop);
            fullPosition = to;
            if (duration <= 0)
            {
                ApplyAt(local, loop, prevLocal, prevLoop);
            }
            else if (loop != prevLoop)
            {
                // finish the loop left, then enter the new one from its edge
                bool fwd = to > from;
                ApplyAt(fwd ? duration : 0, prevLoop, prevLocal, prevLoop);
                for (int i = 0; i < Math.Abs(loop - prevLoop) && active; i++) onStepComplete?.Invoke();
                if (!active) return;
                ApplyAt(local, loop, fwd ? 0 : duration, loop);
            }
            else ApplyAt(local, loop, prevLocal, prevLoop);
            if (!active) return;
            onUpdate?.Invoke();
            if (!active || !andPlayEnds) return;
            if (to >= full && !isBackwards)
            {
                isComplete = true;
                isPlaying = false;
                completedLoops = loops;
                onStepComplete?.Invoke();
                onComplete?.Invoke();
                if (autoKill && active && isComplete && sequenceParent == null) KillInternal();
            }
            else if (to <= 0 && isBackwards && from > 0)
            {
                isPlaying = false;
                isComplete = false;
            }
            else isComplete = false;
        }

        void Locate(float full, out float local, out int loop)
        {
            if (duration <= 0) { local = 0; loop = 0; return; }
            loop = (int)(full / duration);
            if (loops >= 0 && loop >= loops) { loop = loops - 1; local = duration; }
            else local = full - loop * duration;
            if (loop < 0) loop = 0;
            completedLoops = loop;
        }

        /// <summary>Maps a position inside a loop to the eased 0..1 progress (Yoyo runs odd loops backwards).</summary>
        internal float Progress(float local, int loopIndex)
        {
            if (duration <= 0) return 1f;
            float t = local / duration;
            if (loopType == LoopType.Yoyo && (loopIndex & 1) == 1) t = 1f - t;
            return EaseManager.Evaluate(easeType, t);
        }

        internal void KillInternal()
        {
            if (!active) return;
            active = false;
            isPlaying = false;
            TweenManager.Remove(this);
            if (this is Sequence s) s.KillChildren();
            onKill?.Invoke();
        }
    }

    public abstract class Tweener : Tween
    {
        public abstract Tweener ChangeEndValue(object newEndValue, float newDuration = -1, bool snapStartValue = false);

        public Tweener ChangeEndValue(object newEndValue, bool snapStartValue) => ChangeEndValue(newEndValue, -1, snapStartValue);
    }

    /// <summary>A tweener of one value of type T, read with a getter and written with a setter.</summary>
    public class TweenerCore<T> : Tweener
    {
        internal readonly DOGetter<T> getter;
        internal readonly DOSetter<T> setter;
        readonly Func<T, T, float, T> lerp;
        readonly Func<T, T, T> add;
        readonly Func<T, T, float> distance;
        internal T startValue, endValue;

        internal TweenerCore(DOGetter<T> getter, DOSetter<T> setter, T endValue, float duration,
            Func<T, T, float, T> lerp, Func<T, T, T> add = null, Func<T, T, float> distance = null)
        {
            this.getter = getter;
            this.setter = setter;
            this.endValue = endValue;
            this.duration = duration;
            this.lerp = lerp;
            this.add = add;
            this.distance = distance;
        }

        internal override void Startup()
        {
            startupDone = true;
            startValue = getter();
            if (isRelative && add != null) endValue = add(startValue, endValue);
            if (isSpeedBased && distance != null)
            {
                float speed = duration;
                duration = speed > 0 ? distance(startValue, endValue) / speed : 0;
            }
        }

        internal override void ApplyAt(float local, int loopIndex, float prevLocal, int prevLoop)
        {
            setter(lerp(startValue, endValue, Progress(local, loopIndex)));
        }

        /// <summary>Sets a new end value (and duration) and rewinds the tween without pausing it.</summary>
        public override Tweener ChangeEndValue(object newEndValue, float newDuration = -1, bool snapStartValue = false)
        {
            endValue = (T)newEndValue;
            if (newDuration > 0) duration = newDuration;
            if (snapStartValue && startupDone) startValue = getter();
            if (startupDone) Goto(0, false);
            isComplete = false;
            return this;
        }
    }
}
