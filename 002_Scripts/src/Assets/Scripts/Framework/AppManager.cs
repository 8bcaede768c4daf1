/*
 * Static cache of app and device state: screen size and orientation, notch insets, version, local
 * IPv4 address and the main UI scale. Init fills the cache, and Update, run once per frame,
 * compares it with Screen, raising OnResolutionChanged when the size differs and recomputing the
 * notch when the orientation differs. Init has to run first; otherwise the cached size is still 0
 * and the first Update reports a change. Notch sizes combine the platform safe area with offsets
 * the player sets. The class also holds helpers for the window title, the process window handle,
 * running a command line, and reading the MAC address and OS info.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using UnityEngine;

/// <summary>
/// 应用信息：屏幕尺寸与方向、刘海区域、版本、设备信息、窗口
/// </summary>
public static class AppManager
{
    /// <summary>音效ID对应的文件名（Hotfix从配表填入）</summary>
    public static Dictionary<int, string> SeDic = new Dictionary<int, string>();

    /// <summary>是否高级版本（登录时选择）</summary>
    public static bool IsAdvancedVerSion;

    /// <summary>
    /// Cached values that Update compares against Screen each frame.
    /// </summary>
    public static int ScreenWidth { get; private set; }
    public static int ScreenHeight { get; private set; }
    public static ScreenOrientation CurOrientation { get; private set; }

    public static float TopNotchSize { get; private set; }
    public static float BottomNotchSize { get; private set; }

    public static string AppVersion { get; private set; }
    public static string Ip { get; private set; }

    /// <summary>主界面在移动设备上放大的比例</summary>
    public static Vector3 ScaleUI { get; private set; }

    public static event Action OnResolutionChanged;
    public static event Action OnNotchAreaChanged;

    private static float notchOffsetTop;
    private static float notchOffsetBottom;

    public static void Init()
    {
        ScreenWidth = Screen.width;
        ScreenHeight = Screen.height;
        CurOrientation = Screen.orientation;
        AppVersion = Application.version;
        Ip = GetLocalIp();
        // The setting becomes a scale with z fixed at 1, e.g. 1.2 gives (1.2, 1.2, 1).
        float scale = GameSetting.Instance.MainUIScale;
        ScaleUI = new Vector3(scale, scale, 1f);
        refreshNotch();
    }

    /// <summary>
    /// 每帧检查屏幕尺寸和方向的变化
    /// </summary>
    public static void Update()
    {
        if (Screen.width != ScreenWidth || Screen.height != ScreenHeight)
        {
            ScreenWidth = Screen.width;
            ScreenHeight = Screen.height;
            OnResolutionChanged?.Invoke();
        }
        // An orientation change only recomputes the notch; OnResolutionChanged is raised only if
        // the size also changed.
        if (Screen.orientation != CurOrientation)
        {
            CurOrientation = Screen.orientation;
            refreshNotch();
        }
    }

    public static bool NeedsMainUIScale()
    {
        return Application.isMobilePlatform;
    }

    /// <summary>
    /// Caches the requested size and notifies at once instead of waiting for Update to see the
    /// change.
    /// </summary>
    public static void SetResolution(int width, int height)
    {
        Screen.SetResolution(width, height, Screen.fullScreen);
        ScreenWidth = width;
        ScreenHeight = height;
        OnResolutionChanged?.Invoke();
    }

    /// <summary>玩家手动调整的刘海偏移（像素）</summary>
    public static void SetNotchOffsetTop(float offset)
    {
        notchOffsetTop = offset;
        refreshNotch();
    }

    public static void SetNotchOffsetBottom(float offset)
    {
        notchOffsetBottom = offset;
        refreshNotch();
    }

    //安全区以外的部分加上玩家的偏移，按竖屏方向计算顶部和底部
    private static void refreshNotch()
    {
        Rect safeArea = Screen.safeArea;
        bool landscape = CurOrientation == ScreenOrientation.LandscapeLeft || CurOrientation == ScreenOrientation.LandscapeRight;
        // The safe area's y counts from the bottom, so in portrait the top inset is height minus
        // yMax, e.g. height 2400, yMax 2300 and y 50 give top 100 and bottom 50; in landscape the
        // left inset counts as top and the right inset as bottom.
        float top = landscape ? safeArea.x : Screen.height - safeArea.yMax;
        float bottom = landscape ? Screen.width - safeArea.xMax : safeArea.y;
        // The platform inset is clamped at 0 before the player's offset is added.
        TopNotchSize = Mathf.Max(0, top) + notchOffsetTop;
        BottomNotchSize = Mathf.Max(0, bottom) + notchOffsetBottom;
        OnNotchAreaChanged?.Invoke();
    }

    public static void SetWindowTitle(string title)
    {
        // The title is set only when console output isn't redirected.
        if (!Console.IsOutputRedirected)
        {
            Console.Title = title;
        }
    }

    public static IntPtr GetProcessWnd()
    {
        // Returns IntPtr.Zero when the process has no main window.
        return Process.GetCurrentProcess().MainWindowHandle;
    }

    /// <summary>
    /// 执行命令行，返回进程的退出码
    /// </summary>
    public static int CallOtherProcess(string commandLine)
    {
        commandLine = commandLine.Trim();
        // Splits at the first space, e.g. "tool.exe -a b" gives file "tool.exe" and arguments "-a
        // b"; the call blocks until the process exits.
        int split = commandLine.IndexOf(' ');
        string fileName = split < 0 ? commandLine : commandLine.Substring(0, split);
        string arguments = split < 0 ? "" : commandLine.Substring(split + 1);
        using (Process process = Process.Start(new ProcessStartInfo(fileName, arguments) { UseShellExecute = false }))
        {
            process.WaitForExit();
            return process.ExitCode;
        }
    }

    public static string GetMacAddress()
    {
        // Returns the first interface that isn't loopback and has a non-empty address, written as
        // hex digits with no separators, or "" if there is none.
        foreach (NetworkInterface ni in NetworkInterface.GetAllNetworkInterfaces())
        {
            if (ni.NetworkInterfaceType == NetworkInterfaceType.Loopback)
            {
                continue;
            }
            string mac = ni.GetPhysicalAddress().ToString();
            if (!string.IsNullOrEmpty(mac))
            {
                return mac;
            }
        }
        return "";
    }

    public static string GetMacInfo()
    {
        return RuntimeInformation.OSDescription + " " + RuntimeInformation.OSArchitecture;
    }

    private static string GetLocalIp()
    {
        foreach (NetworkInterface ni in NetworkInterface.GetAllNetworkInterfaces())
        {
            foreach (UnicastIPAddressInformation info in ni.GetIPProperties().UnicastAddresses)
            {
                if (info.Address.AddressFamily == AddressFamily.InterNetwork && !IPAddress.IsLoopback(info.Address))
                {
                    return info.Address.ToString();
                }
            }
        }
        return IPAddress.Loopback.ToString();
    }
}
