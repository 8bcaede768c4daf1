/*
 * Global static state for the launcher, the quit flow and the logging flags. The asset version and
 * log flags are copied from GameSetting.Instance when the class initializes, so the first use of
 * GameManager also loads the settings.
 */
using System;
using UnityEngine;

/// <summary>
/// 游戏的全局状态：启动器、资源版本、退出流程、日志开关
/// </summary>
public static class GameManager
{
    public class AssetVersion
    {
        public int assetVersion;
    }

    /// <summary>挂着Launcher的常驻对象，Hotfix用它开协程</summary>
    public static Launcher Launcher;

    /// <summary>
    /// An int snapshot; later changes to the setting do not reach it.
    /// </summary>
    public static AssetVersion curAssetVersion = new AssetVersion { assetVersion = GameSetting.Instance.AssetVersion };

    /// <summary>为true时退出不再弹确认框</summary>
    public static bool ProcessQuit;

    /// <summary>想要关闭窗口时通知（参数：是否允许退出）</summary>
    public static event Action<bool> OnWantClose;

    /// <summary>是否输出收发的网络消息</summary>
    public static bool IsMsgLog = GameSetting.Instance.IsMsgLog;

    public static bool CanForcePrint = GameSetting.Instance.CanForcePrint;

    /// <summary>日志查看器是否休眠（摇杆拖动时不响应手势）</summary>
    public static bool ReporterSleep { get; private set; }

    public static void DispatchWantClose(bool canQuit)
    {
        // Does nothing when no one is subscribed.
        OnWantClose?.Invoke(canQuit);
    }

    public static void SetReporterSleep(bool sleep)
    {
        ReporterSleep = sleep;
    }

    public static void Quit()
    {
        Application.Quit();
    }
}
