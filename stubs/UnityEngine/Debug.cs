// Stands in for UnityEngine.Debug: writes to the console (warnings and errors marked) and passes each message
// to Application.logMessageReceived.
using System;

namespace UnityEngine
{
    public interface ILogHandler
    {
        void LogFormat(LogType logType, Object context, string format, params object[] args);
        void LogException(Exception exception, Object context);
    }

    public interface ILogger : ILogHandler
    {
        bool logEnabled { get; set; }
        LogType filterLogType { get; set; }
        void Log(object message);
        void Log(LogType logType, object message);
    }

    public class Logger : ILogger
    {
        public ILogHandler logHandler { get; set; }
        public bool logEnabled { get; set; } = true;
        public LogType filterLogType { get; set; } = LogType.Log;
        public Logger(ILogHandler logHandler) { this.logHandler = logHandler; }
        /// <summary>
        /// When filterLogType is Exception, every type passes, since Exception is the largest
        /// value; Unity then lets only exceptions through.
        /// </summary>
        bool Allowed(LogType t) => logEnabled && (t == LogType.Exception || t <= filterLogType);
        public void Log(object message) => Log(LogType.Log, message);
        public void Log(LogType logType, object message) { if (Allowed(logType)) logHandler.LogFormat(logType, null, "{0}", message); }
        public void LogFormat(LogType logType, Object context, string format, params object[] args) { if (Allowed(logType)) logHandler.LogFormat(logType, context, format, args); }
        public void LogException(Exception exception, Object context) { if (logEnabled) logHandler.LogException(exception, context); }
    }

    sealed class ConsoleLogHandler : ILogHandler
    {
        public void LogFormat(LogType logType, Object context, string format, params object[] args)
            => Debug.Write(logType, args == null || args.Length == 0 ? format : string.Format(format, args), Environment.StackTrace);
        public void LogException(Exception exception, Object context)
            => Debug.Write(LogType.Exception, exception.GetType().Name + ": " + exception.Message, exception.ToString());
    }

    public static class Debug
    {
        static readonly object s_Lock = new object();
        public static ILogger unityLogger { get; } = new Logger(new ConsoleLogHandler());
        /// <summary>
        /// This is fixed at true, whereas Unity gives true only in the editor or a development
        /// build.
        /// </summary>
        public static bool isDebugBuild => true;
        public static bool developerConsoleVisible { get; set; }

        internal static void Write(LogType type, string text, string stack)
        {
            string prefix = type == LogType.Log ? "" : type == LogType.Warning ? "[Warning] " : type == LogType.Exception ? "[Exception] " : "[Error] ";
            lock (s_Lock) Console.WriteLine(prefix + text);
            if (type == LogType.Exception) lock (s_Lock) Console.WriteLine(stack);
            Application.RaiseLog(text, stack, type);
        }

        static string S(object m) => m == null ? "Null" : m.ToString();
        public static void Log(object message) => unityLogger.Log(LogType.Log, S(message));
        /// <summary>
        /// These context overloads drop the context object, whereas Unity passes it on to the
        /// logger.
        /// </summary>
        public static void Log(object message, Object context) => unityLogger.Log(LogType.Log, S(message));
        public static void LogFormat(string format, params object[] args) => unityLogger.LogFormat(LogType.Log, null, format, args);
        public static void LogFormat(Object context, string format, params object[] args) => unityLogger.LogFormat(LogType.Log, context, format, args);
        public static void LogWarning(object message) => unityLogger.Log(LogType.Warning, S(message));
        public static void LogWarning(object message, Object context) => unityLogger.Log(LogType.Warning, S(message));
        public static void LogWarningFormat(string format, params object[] args) => unityLogger.LogFormat(LogType.Warning, null, format, args);
        public static void LogWarningFormat(Object context, string format, params object[] args) => unityLogger.LogFormat(LogType.Warning, context, format, args);
        public static void LogError(object message) => unityLogger.Log(LogType.Error, S(message));
        public static void LogError(object message, Object context) => unityLogger.Log(LogType.Error, S(message));
        public static void LogErrorFormat(string format, params object[] args) => unityLogger.LogFormat(LogType.Error, null, format, args);
        public static void LogErrorFormat(Object context, string format, params object[] args) => unityLogger.LogFormat(LogType.Error, context, format, args);
        public static void LogException(Exception exception) => unityLogger.LogException(exception, null);
        public static void LogException(Exception exception, Object context) => unityLogger.LogException(exception, context);
        public static void LogAssertion(object message) => unityLogger.Log(LogType.Assert, S(message));
        public static void Assert(bool condition) { if (!condition) unityLogger.Log(LogType.Assert, "Assertion failed"); }
        public static void Assert(bool condition, object message) { if (!condition) unityLogger.Log(LogType.Assert, S(message)); }
        public static void Assert(bool condition, string message) { if (!condition) unityLogger.Log(LogType.Assert, message); }
        public static void Assert(bool condition, object message, Object context) { if (!condition) unityLogger.Log(LogType.Assert, S(message)); }
        public static void AssertFormat(bool condition, string format, params object[] args) { if (!condition) unityLogger.LogFormat(LogType.Assert, null, format, args); }
        /// <summary>
        /// The drawing calls do nothing here, whereas Unity draws the lines in the Scene view.
        /// </summary>
        public static void DrawLine(Vector3 start, Vector3 end) { }
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
        public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration) { }
        public static void DrawRay(Vector3 start, Vector3 dir) { }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration) { }
        /// <summary>
        /// Break does nothing here, whereas Unity pauses the editor.
        /// </summary>
        public static void Break() { }
        public static void ClearDeveloperConsole() { }
    }
}
