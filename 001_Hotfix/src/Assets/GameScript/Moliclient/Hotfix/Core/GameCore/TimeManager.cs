/*
 * Estimates the current server time from the last value the server sent plus the real time elapsed
 * since it arrived. Elapsed time comes from realtimeSinceStartup, so Time.timeScale does not
 * affect it. Until the first value arrives, local UTC time is used. GetNearestDateByWeek builds
 * weekday dates on top of this estimate.
 */
using System;

/// <summary>
/// 服务器时间：收到服务器时间（秒）后，按本地流逝的真实时间推算当前服务器时间
/// </summary>
public static class TimeManager
{
    private static int s_ServerTime;
    private static float s_SetAt;

    /// <summary>服务器下发的时间校正（秒）</summary>
    public static int adjustTime;

    public static void SetServerTime(int serverTime)
    {
        s_ServerTime = serverTime;
        s_SetAt = UnityEngine.Time.realtimeSinceStartup;
    }

    /// <summary>当前服务器时间（Unix秒）；未收到服务器时间时用本机时间</summary>
    public static int GetServerTime()
    {
        // Zero means no server time has been received yet.
        if (s_ServerTime == 0)
            return (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        // Elapsed seconds are truncated. If 1000 was set at 20.0 s and read at 25.7 s, the result
        // is 1005.
        return s_ServerTime + (int)(UnityEngine.Time.realtimeSinceStartup - s_SetAt);
    }

    /// <summary>
    /// 最近的星期wday（0、7为周日）的日期（0点）：今天是该星期且未过hour点则为今天，否则为之后的那天
    /// </summary>
    public static DateTime GetNearestDateByWeek(int wday, int hour)
    {
        DateTime now = DateTimeOffset.FromUnixTimeSeconds(GetServerTime()).LocalDateTime;
        // wday 7 wraps to 0, Sunday. On a Wednesday (3), wday 0 gives (0−3+7)%7 = 4 days ahead.
        // The same weekday at or past the hour moves a full week ahead.
        int days = ((wday % 7) - (int)now.DayOfWeek + 7) % 7;
        if (days == 0 && now.Hour >= hour)
            days = 7;
        return now.Date.AddDays(days);
    }
}
