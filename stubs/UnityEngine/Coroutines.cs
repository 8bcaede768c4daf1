// Stands in for UnityEngine's coroutine types: Coroutine, YieldInstruction, WaitForSeconds, WaitForEndOfFrame,
// WaitUntil, WaitWhile, CustomYieldInstruction, AsyncOperation.
// EngineLoop resumes them each frame.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour m_Owner;
        internal readonly Stack<IEnumerator> m_Stack = new Stack<IEnumerator>();
        internal object m_Wait;
        internal float m_WaitUntil;
        internal int m_LastStepFrame;
        internal bool m_Done;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            m_Owner = owner; m_Stack.Push(routine);
        }

        internal void Stop() { m_Done = true; m_Stack.Clear(); }

        // Runs the routine up to its next yield.
        internal void Step()
        {
            m_LastStepFrame = Time.frameCount;
            m_Wait = null;
            while (!m_Done && m_Stack.Count > 0)
            {
                var top = m_Stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e, m_Owner); Stop(); return; }
                if (m_Done) return;
                if (!more)
                {
                    m_Stack.Pop();
                    continue;
                }
                object cur = top.Current;
                if (cur is IEnumerator inner)
                {
                    m_Stack.Push(inner);
                    continue;
                }
                m_Wait = cur;
                if (cur is WaitForSeconds ws) m_WaitUntil = Time.time + ws.m_Seconds;
                return;
            }
            m_Done = true;
        }

        // Whether the current wait is over in the given phase of the frame.
        internal bool Ready(EngineLoop.Phase phase)
        {
            if (m_Done) return false;
            switch (m_Wait)
            {
                case WaitForEndOfFrame _: return phase == EngineLoop.Phase.EndOfFrame;
                default:
                    if (phase != EngineLoop.Phase.Update || Time.frameCount <= m_LastStepFrame) return false;
                    switch (m_Wait)
                    {
                        case WaitForSeconds _: return Time.time >= m_WaitUntil;
                        case Coroutine c: return c.m_Done;
                        case AsyncOperation op: return op.isDone;
                        default: return true;
                    }
            }
        }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float m_Seconds;
        public WaitForSeconds(float seconds) { m_Seconds = seconds; }
    }
    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current => null;
        public bool MoveNext() => keepWaiting;
        public virtual void Reset() { }
    }

    public sealed class WaitUntil : CustomYieldInstruction
    {
        readonly Func<bool> m_Predicate;
        public WaitUntil(Func<bool> predicate) { m_Predicate = predicate; }
        public override bool keepWaiting => !m_Predicate();
    }

    public sealed class WaitWhile : CustomYieldInstruction
    {
        readonly Func<bool> m_Predicate;
        public WaitWhile(Func<bool> predicate) { m_Predicate = predicate; }
        public override bool keepWaiting => m_Predicate();
    }

    // An operation that completes on a later frame; `completed` is called then (or at once when added after).
    public class AsyncOperation : YieldInstruction
    {
        bool m_Done;
        Action<AsyncOperation> m_Completed;
        internal Action m_OnFinish;
        public bool isDone => m_Done;
        /// <summary>
        /// Progress jumps from 0 to 1 on completion in this stub; Unity reports intermediate values
        /// while the operation runs.
        /// </summary>
        public virtual float progress => m_Done ? 1f : 0f;
        public event Action<AsyncOperation> completed
        {
            add { if (m_Done) value?.Invoke(this); else m_Completed += value; }
            remove { m_Completed -= value; }
        }
        internal AsyncOperation(bool queue = true) { if (queue) EngineLoop.QueueOperation(this); }
        public AsyncOperation() : this(true) { }

        internal void Finish()
        {
            if (m_Done) return;
            m_OnFinish?.Invoke();
            m_Done = true;
            var c = m_Completed; m_Completed = null;
            try { c?.Invoke(this); } catch (Exception e) { Debug.LogException(e); }
        }
    }
}
