// Stands in for UnityEngine.Time: frame count and game time advanced by the frame loop (EngineLoop), scaled by
// timeScale; realtimeSinceStartup from the wall clock.
using System.Diagnostics;

namespace UnityEngine
{
    public static class Time
    {
        internal static readonly Stopwatch s_Clock = Stopwatch.StartNew();
        internal static float s_Time, s_UnscaledTime, s_DeltaTime, s_UnscaledDeltaTime, s_FixedTime;
        internal static int s_FrameCount;

        public static float time => s_Time;
        public static float unscaledTime => s_UnscaledTime;
        public static float deltaTime => s_DeltaTime;
        public static float unscaledDeltaTime => s_UnscaledDeltaTime;
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float timeScale { get; set; } = 1f;
        public static int frameCount => s_FrameCount;
        public static float realtimeSinceStartup => (float)s_Clock.Elapsed.TotalSeconds;
        public static bool inFixedTimeStep { get; internal set; }
    }
}
