// Stand-in for DOTween's Sequence (DG.Tweening): tweens and callbacks placed on one timeline,
// played forwards or backwards as one tween.
using System.Collections.Generic;

namespace DG.Tweening
{
    public sealed class Sequence : Tween
    {
        sealed class Entry
        {
            public float at;
            public Tween tween;
            public TweenCallback callback;
        }

        readonly List<Entry> entries = new List<Entry>();

        internal Sequence() { }

        internal void Add(float at, Tween t)
        {
            // A killed or already nested tween is skipped silently here. DOTween logs a warning
            // for those instead.
            if (t == null || t.sequenceParent != null || !t.active) return;
            t.sequenceParent = this;
            t.isPlaying = false;
            t.isBackwards = false;
            TweenManager.Remove(t);
            if (!t.startupDone && t.isSpeedBased) t.Startup();
            at += t.delay;
            entries.Add(new Entry { at = at, tween = t });
            float end = at + (t.loops < 0 ? t.duration : t.FullDuration);
            if (end > duration) duration = end;
        }

        internal void AddCallback(float at, TweenCallback callback)
        {
            entries.Add(new Entry { at = at, callback = callback });
            if (at > duration) duration = at;
        }

        internal override void ApplyAt(float local, int loopIndex, float prevLocal, int prevLoop)
        {
            if (loopType == LoopType.Yoyo)
            {
                if ((loopIndex & 1) == 1) local = duration - local;
                if ((prevLoop & 1) == 1) prevLocal = duration - prevLocal;
            }
            bool forward = local >= prevLocal;
            var list = entries.ToArray();
            if (forward)
                for (int i = 0; i < list.Length && active; i++) Run(list[i], prevLocal, local, true);
            else
                for (int i = list.Length - 1; i >= 0 && active; i--) Run(list[i], prevLocal, local, false);
        }

        void Run(Entry e, float from, float to, bool forward)
        {
            if (e.callback != null)
            {
                // a callback fires once each time the play head passes it, in either direction,
                // and when the head leaves the start (forwards) or the end (backwards) where it stands
                bool crossed = forward ? (from < e.at || (from == 0 && e.at == 0)) && e.at <= to
                                       : to <= e.at && (e.at < from || (from == duration && e.at == duration));
                if (crossed && from != to) e.callback();
                return;
            }
            Tween t = e.tween;
            if (!t.active) return;
            float pos = to - e.at;
            if (pos < 0)
            {
                if (!t.startupDone || t.fullPosition <= 0) return;
                pos = 0;
            }
            float full = t.loops < 0 ? t.duration : t.FullDuration;
            if (pos > full) pos = full;
            bool wasStarted = t.playedOnce;
            if (!t.startupDone) t.Startup();
            if (!t.playedOnce)
            {
                t.playedOnce = true;
                t.onStart?.Invoke();
            }
            float before = t.fullPosition;
            if (wasStarted && pos == before) return;
            t.Goto(pos, false);
            if (forward && pos >= full && before < full)
            {
                t.isComplete = true;
                t.onStepComplete?.Invoke();
                t.onComplete?.Invoke();
            }
            else if (!forward && pos <= 0 && before > 0)
            {
                t.isComplete = false;
                t.onStepComplete?.Invoke();
            }
        }

        internal void KillChildren()
        {
            foreach (var e in entries)
                if (e.tween != null && e.tween.active)
                {
                    e.tween.active = false;
                    e.tween.onKill?.Invoke();
                }
        }
    }
}
