/*
 * Lazily loaded singleton: the first Instance read loads the gamesetting text asset from Resources
 * and deserializes it with Newtonsoft.Json. A missing asset logs an error without a stack trace
 * and falls back to defaults, such as empty lists and strings, asset version 0 and UI scale 1.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;

/// <summary>
/// 游戏设置：随主工程发布的Resources/gamesetting.json（热更程序集名、区服、服务器地址等）
/// </summary>
public class GameSetting
{
    private const string SettingPath = "gamesetting";

    private static GameSetting instance;

    public static GameSetting Instance
    {
        get
        {
            if (instance == null)
            {
                TextAsset asset = Resources.Load<TextAsset>(SettingPath);
                if (asset == null)
                {
                    Log.Error("Can't find the game setting:" + SettingPath, false);
                    instance = new GameSetting();
                }
                else
                {
                    // Keys absent from the JSON keep these field initializers, since the object is
                    // built through its parameterless constructor.
                    instance = JsonConvert.DeserializeObject<GameSetting>(asset.text);
                }
            }
            return instance;
        }
    }

    /// <summary>需要补充元数据的AOT程序集</summary>
    public List<string> AOTMetaAssemblyNames = new List<string>();
    /// <summary>按顺序加载的热更程序集</summary>
    public List<string> HotfixAssemblyNames = new List<string>();
    public string ServerZone = "";
    public string ServerUrl = "";
    public string CDNUrl = "";
    public int AssetVersion;
    public bool IsMsgLog;
    public bool CanForcePrint;
    public float MainUIScale = 1f;
}
