/*
 * Thin wrappers over Unity's console: Debug logs plainly and DebugHigh logs as a warning. Error
 * logs as an error with the current stack appended unless withStack is false.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

/// <summary>
/// 日志输出
/// </summary>
public static class Log
{
    public static void Debug(string msg)
    {
        UnityEngine.Debug.Log(msg);
    }

    /// <summary>
    /// 重要的调试信息，醒目输出
    /// </summary>
    public static void DebugHigh(string msg)
    {
        UnityEngine.Debug.LogWarning(msg);
    }

    public static void Error(string msg, bool withStack = true)
    {
        UnityEngine.Debug.LogError(withStack ? msg + "\n" + Environment.StackTrace : msg);
    }

    /// <summary>
    /// 把json字符串整理成带缩进的格式，不是json时原样返回
    /// </summary>
    public static string JsonPrettyFormat(string json)
    {
        if (string.IsNullOrEmpty(json))
        {
            return json;
        }
        try
        {
            // For example, {"a":1} comes back on three lines with the key indented; null, empty
            // and unparsable text are returned unchanged.
            return JToken.Parse(json).ToString(Formatting.Indented);
        }
        catch (JsonReaderException)
        {
            return json;
        }
    }
}
