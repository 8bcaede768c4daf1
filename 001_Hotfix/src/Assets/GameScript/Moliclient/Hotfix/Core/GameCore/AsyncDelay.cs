/*
 * Turns Timer.AddTimeInvoke into something awaitable. WaitSeconds returns an Awaiter that is also
 * its own awaiter. The delay starts when OnCompleted is called, not when WaitSeconds is.
 * IsCompleted is set just before the continuation runs.
 */
using System;
using System.Runtime.CompilerServices;

/// <summary>
/// 延时：AsyncDelay.WaitSeconds(s).OnCompleted(action) 在s秒后（主线程，Timer）调用action；也可 await
/// </summary>
public static class AsyncDelay
{
    public static Awaiter WaitSeconds(float seconds)
    {
        return new Awaiter(seconds);
    }

    public class Awaiter : INotifyCompletion
    {
        private readonly float m_Seconds;
        public bool IsCompleted { get; private set; }

        public Awaiter(float seconds)
        {
            m_Seconds = seconds;
        }

        public Awaiter GetAwaiter() => this;

        public void GetResult() { }

        public void OnCompleted(Action continuation)
        {
            Timer.AddTimeInvoke(m_Seconds, () =>
            {
                IsCompleted = true;
                continuation?.Invoke();
            });
        }
    }
}
