// Stands in for UnityEngine.Application: paths under the program's folder, platform facts, wantsToQuit/quitting,
// Quit() (answered by the frame loop at the end of the frame), logMessageReceived.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13, LinuxEditor = 16, WebGLPlayer = 17 }
    public enum NetworkReachability { NotReachable = 0, ReachableViaCarrierDataNetwork = 1, ReachableViaLocalAreaNetwork = 2 }
    public enum LogType { Error = 0, Assert = 1, Warning = 2, Log = 3, Exception = 4 }
    public enum ThreadPriority { Low = 0, BelowNormal = 1, Normal = 2, High = 4 }
    public enum SystemLanguage { Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English, Estonian, Faroese, Finnish, French, German, Greek, Hebrew, Hungarian = 18, Icelandic, Indonesian, Italian, Japanese, Korean, Latvian, Lithuanian, Norwegian, Polish, Portuguese, Romanian, Russian, SerboCroatian, Slovak, Slovenian, Spanish, Swedish, Thai, Turkish, Ukrainian, Vietnamese, ChineseSimplified, ChineseTraditional, Unknown, Hindi }

    public static class Application
    {
        static readonly string s_Base = AppContext.BaseDirectory.TrimEnd('/', '\\');
        internal static bool s_Focused = true;
        static readonly List<Func<bool>> s_WantsToQuit = new List<Func<bool>>();

        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        public static event Func<bool> wantsToQuit { add => s_WantsToQuit.Add(value); remove => s_WantsToQuit.Remove(value); }
        public static event Action quitting;
        public static event Action unloading;
        public static event Action<bool> focusChanged;
        public static event LogCallback logMessageReceived;
        public static event LogCallback logMessageReceivedThreaded;
        public static event Action lowMemory;

        internal static Func<bool>[] WantsToQuitHandlers() => s_WantsToQuit.ToArray();
        internal static void RaiseQuitting() { quitting?.Invoke(); unloading?.Invoke(); }
        internal static void RaiseLog(string condition, string stackTrace, LogType type)
        {
            logMessageReceived?.Invoke(condition, stackTrace, type);
            logMessageReceivedThreaded?.Invoke(condition, stackTrace, type);
        }

        /// <summary>Asks to quit: at the end of the frame each wantsToQuit handler is asked; if all agree,
        /// OnApplicationQuit is sent and the frame loop ends.</summary>
        public static void Quit() => EngineLoop.RequestQuit();
        public static void Quit(int exitCode) => EngineLoop.RequestQuit();

        static string Dir(string name) { var d = Path.Combine(s_Base, name); Directory.CreateDirectory(d); return d.Replace('\\', '/'); }
        public static string dataPath => s_Base.Replace('\\', '/');
        public static string streamingAssetsPath => Path.Combine(s_Base, "StreamingAssets").Replace('\\', '/');
        public static string persistentDataPath => Dir("PersistentData");
        public static string temporaryCachePath => Dir("TemporaryCache");
        public static string consoleLogPath => Path.Combine(s_Base, "Player.log");

        public static bool isPlaying => true;
        public static bool isEditor => false;
        public static bool isBatchMode => true;
        public static bool isFocused => s_Focused;
        public static bool isMobilePlatform => platform == RuntimePlatform.Android || platform == RuntimePlatform.IPhonePlayer;
        public static bool isConsolePlatform => false;
        public static RuntimePlatform platform =>
            OperatingSystem.IsWindows() ? RuntimePlatform.WindowsPlayer : OperatingSystem.IsMacOS() ? RuntimePlatform.OSXPlayer : RuntimePlatform.LinuxPlayer;
        public static string version { get; set; } = "1.0.0";
        public static string unityVersion => "2021.3.0f1";
        public static string identifier => "com.game.client";
        public static string bundleIdentifier => identifier;
        public static string productName => "Client";
        public static string companyName => "Company";
        public static string installerName => "";
        public static string cloudProjectId => "";
        public static int targetFrameRate { get; set; } = -1;
        public static bool runInBackground { get; set; } = true;
        public static ThreadPriority backgroundLoadingPriority { get; set; } = ThreadPriority.Normal;
        public static NetworkReachability internetReachability => NetworkReachability.ReachableViaLocalAreaNetwork;
        public static SystemLanguage systemLanguage => SystemLanguage.ChineseSimplified;
        public static bool genuine => true;
        public static bool genuineCheckAvailable => false;

        /// <summary>No browser here: the address is printed.</summary>
        public static void OpenURL(string url) => Console.WriteLine("[OpenURL] " + url);
        public static void SetStackTraceLogType(LogType logType, StackTraceLogType stackTraceType) { }
        public static bool CanStreamedLevelBeLoaded(string levelName) => true;
        internal static void RaiseFocus(bool f) => focusChanged?.Invoke(f);
        internal static void RaiseLowMemory() => lowMemory?.Invoke();
    }

    public enum StackTraceLogType { None, ScriptOnly, Full }
}
