// Stands in for UnityEngine.Application: paths under the program's folder, platform facts, wantsToQuit and
// Quit() (answered by the frame loop at the end of the frame), logMessageReceived.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13, LinuxEditor = 16, WebGLPlayer = 17 }
    public enum NetworkReachability { NotReachable = 0, ReachableViaCarrierDataNetwork = 1, ReachableViaLocalAreaNetwork = 2 }
    public enum LogType { Error = 0, Assert = 1, Warning = 2, Log = 3, Exception = 4 }

    public static class Application
    {
        static readonly string s_Base = AppContext.BaseDirectory.TrimEnd('/', '\\');
        static readonly List<Func<bool>> s_WantsToQuit = new List<Func<bool>>();

        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        public static event Func<bool> wantsToQuit { add => s_WantsToQuit.Add(value); remove => s_WantsToQuit.Remove(value); }
        public static event LogCallback logMessageReceived;

        internal static Func<bool>[] WantsToQuitHandlers() => s_WantsToQuit.ToArray();
        internal static void RaiseLog(string condition, string stackTrace, LogType type) => logMessageReceived?.Invoke(condition, stackTrace, type);

        /// <summary>Asks to quit: at the end of the frame each wantsToQuit handler is asked; if all agree,
        /// OnApplicationQuit is sent and the frame loop ends.</summary>
        public static void Quit() => EngineLoop.RequestQuit();

        static string Dir(string name) { var d = Path.Combine(s_Base, name); Directory.CreateDirectory(d); return d.Replace('\\', '/'); }
        public static string dataPath => s_Base.Replace('\\', '/');
        public static string persistentDataPath => Dir("PersistentData");

        public static bool isMobilePlatform => platform == RuntimePlatform.Android || platform == RuntimePlatform.IPhonePlayer;
        public static RuntimePlatform platform =>
            OperatingSystem.IsWindows() ? RuntimePlatform.WindowsPlayer : OperatingSystem.IsMacOS() ? RuntimePlatform.OSXPlayer : RuntimePlatform.LinuxPlayer;
        public static string version { get; set; } = "1.0.0";
        public static string productName => "Client";
        public static NetworkReachability internetReachability => NetworkReachability.ReachableViaLocalAreaNetwork;

        /// <summary>No browser here: the address is printed.</summary>
        public static void OpenURL(string url) => Console.WriteLine("[OpenURL] " + url);
    }

}
