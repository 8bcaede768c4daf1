/*
 * Forwards EventCenter's UpdateBeat to plain Action subscribers. The first add registers one
 * lambda on UpdateBeat; later adds and removes only change the multicast delegate that lambda
 * invokes.
 */
using System;

namespace Hotfix.Core
{
    /// <summary>
    /// 全局帧事件：UpdateEvent随EventCenter.UpdateBeat每帧触发
    /// </summary>
    public static class Events
    {
        private static Action updateEvent;
        private static MEventHandle updateHandle;

        public static event Action UpdateEvent
        {
            add
            {
                updateEvent += value;
                if (updateHandle == null)
                {
                    updateHandle = EventCenter.Instance.UpdateBeat.Add(() => updateEvent?.Invoke());
                }
            }
            remove
            {
                updateEvent -= value;
            }
        }
    }
}
