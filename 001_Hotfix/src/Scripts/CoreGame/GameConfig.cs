/*
 * Client settings are loaded lazily: the first read of GameConfig.systemConfig builds a
 * SystemConfig from systemconfig.ini under the persistent data path and keeps it for later reads.
 * The file is parsed as key=value lines and matched to SystemConfig's public fields by reflection.
 * WriteInINIFile writes every public field back in the same way, so adding a public field adds a
 * saved setting.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// 客户端设置：systemConfig是系统设置界面改的各项开关，保存在持久化目录的systemconfig.ini（键=值一行一个）
/// </summary>
public static class GameConfig
{
    /// <summary>
    /// 主动断开时不自动重连
    /// </summary>
    public static bool ignoreAutoReconnect;

    private static SystemConfig s_SystemConfig;

    public static SystemConfig systemConfig
    {
        get
        {
            if (s_SystemConfig == null)
            {
                s_SystemConfig = SystemConfig.ReadFromINIFile();
            }
            return s_SystemConfig;
        }
    }
}

public class SystemConfig
{
    public LanguageType Language = LanguageType.CN;
    public int SEVolume = 10;
    public int BGMVolume = 10;
    /// <summary>
    /// 0不显示名字，1显示名字，2显示名字和称号
    /// </summary>
    public int displayNameSwitch = 2;
    public bool effectSwitch = true;
    public bool highFrameRate = true;
    public bool joystickSwitch = true;
    public bool nameCardSwitch = true;
    public bool partySwitch = true;
    public bool pkSwitch = true;
    public bool tradeSwitch = true;
    public int specialScreenLeft;
    public int specialScreenRight;

    public static string FilePath => Path.Combine(Application.persistentDataPath, "systemconfig.ini");

    public static SystemConfig ReadFromINIFile()
    {
        var config = new SystemConfig();
        // With no file yet, all fields keep their defaults.
        if (!File.Exists(FilePath))
        {
            return config;
        }
        var values = new Dictionary<string, string>();
        foreach (var line in File.ReadAllLines(FilePath))
        {
            int eq = line.IndexOf('=');
            // A line needs at least one character before '='. Keys and values are trimmed, and a
            // later duplicate key wins.
            if (eq > 0)
            {
                values[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim();
            }
        }
        foreach (var field in typeof(SystemConfig).GetFields())
        {
            if (values.TryGetValue(field.Name, out var text))
            {
                try
                {
                    // Enums parse by name and other types go through Convert.ChangeType, for
                    // example "True" to bool or "7" to int. A bad value is logged and the field
                    // keeps its default.
                    object value = field.FieldType.IsEnum ? Enum.Parse(field.FieldType, text) : Convert.ChangeType(text, field.FieldType);
                    field.SetValue(config, value);
                }
                catch (Exception e) when (e is FormatException || e is ArgumentException || e is InvalidCastException || e is OverflowException)
                {
                    Debug.LogWarning($"systemconfig.ini: {field.Name}={text} ignored");
                }
            }
        }
        return config;
    }

    public void WriteInINIFile()
    {
        var lines = new List<string>();
        foreach (var field in typeof(SystemConfig).GetFields())
        {
            // Values are written with ToString, for example True or CN, and the reader parses
            // these back.
            lines.Add($"{field.Name}={field.GetValue(this)}");
        }
        // Makes sure the folder exists before writing.
        Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
        File.WriteAllLines(FilePath, lines);
    }
}
