/*
 * Derives an in-game clock from server time. The offset timestamp modulo 7200 real seconds, scaled
 * by 12, gives seconds into a 24-hour game day. From that it picks one of four time sections and
 * works out the game or real seconds left until the next section. It also gives the real length of
 * the current section. updateGameTime caches passSeconds and passHours once per frame, and every
 * section query reaches it through GetGameTimeSection.
 */
using UnityEngine;

public class GameInnerTime
{
    //游戏世界时间流速是现实时间的12倍
    private const int REAL_HOUR_SECONDS = 3600;
    private const int REAL_DAY_SECONDS = 86400;
    /// <summary>
    /// One game hour lasts 300 real seconds and one game day 7200, the window taken modulo in
    /// updateGameTime.
    /// </summary>
    private const int HOUR_SECONDS = 300;
    private const int DAY_SECONDS = 7200;
    private const int MORNING_START_H = 4;
    private const int MORNING_START_S = 14400;
    private const int NOON_START_H = 7;
    private const int NOON_START_S = 25200;
    private const int EVENING_START_H = 16;
    private const int EVENING_START_S = 57600;
    private const int NIGHT_START_H = 19;
    private const int NIGHT_START_S = 68400;
    private const int MORNING_DELAY_SECONDS = 10800;
    private const int NOON_DELAY_SECONDS = 32400;
    private const int EVENING_DELAY_SECONDS = 10800;
    private const int NIGHT_DELAY_SECONDS = 32400;
    private const long era = 988284391L; //偏移基准时间戳
    #region 游戏世界时间转换
    /// <summary>
    /// (h/d 01-24, s 0-7200, m 0-120)
    /// </summary>
    private const float RealTime_To_GameTime_Rate = 12f;
    /// <summary>
    /// Equals 1/12 as a float; multiplying a game duration by it gives the real duration.
    /// </summary>
    private const float GameTime_To_RealTime_Rate = 0.083333336f;
    #endregion
    /// <summary>
    /// Set by updateGameTime: passSeconds runs from 0 to 86388 game seconds into the day, and
    /// passHours from 0 to 23.
    /// </summary>
    private static int passHours;
    private static int passSeconds;
    /// <summary>
    /// Frame count of the last refresh, so repeated queries within one frame reuse the cached
    /// values.
    /// </summary>
    private static int ntTimeUpdateFC;
    /// <summary>
    /// 获取游戏世界时间戳
    /// </summary>
    /// <returns></returns>
    public static long GetGameTimeStamp()
    {
        return TimeManager.GetServerTime() - era;
    }

    /// <summary>
    /// 游戏世界的时间段
    /// </summary>
    /// <returns></returns>
    public static TimeSection GetGameTimeSection()
    {
        updateGameTime();
        // Night wraps midnight, covering hours 19 to 23 and 0 to 3. The later branches test only
        // upper bounds because the night test has already taken every hour outside 4 to 18.
        if ((NIGHT_START_H <= passHours && passHours < 24) || (0 <= passHours && passHours < MORNING_START_H))
        {
            return TimeSection.Night;
        }
        else if (passHours < NOON_START_H)
        {
            return TimeSection.Morning;
        }
        else if (passHours < EVENING_START_H)
        {
            return TimeSection.Noon;
        }
        else
        {
            return TimeSection.Evening;
        }
    }

    /// <summary>
    /// 游戏时间进入下一个时间段的游戏时间（多个时间段状态转换可能会相差约30秒，以今天中午为前提）
    /// </summary>
    /// <returns></returns>
    public static int ToNextSectionLeftTime()
    {//（14400，25200，57600，68400）
        TimeSection ts = GetGameTimeSection();
        if (ts == TimeSection.Morning)
        {
            return NOON_START_S - passSeconds;
        }
        else if (ts == TimeSection.Noon)
        {
            return EVENING_START_S - passSeconds;
        }
        else if (ts == TimeSection.Evening)
        {
            return NIGHT_START_S - passSeconds;
        }
        else
        {//凌晨到上午
            // Before 04:00 the next section is the same day's morning. From 19:00 the wait runs to
            // midnight plus 14400, e.g. passSeconds 72000 gives 86400 - 72000 + 14400 = 28800.
            if (passHours < MORNING_START_H)//[0,14400]
            {
                return MORNING_START_S - passSeconds;
            }
            else
            {//(68400,次日0点(86400))
                return REAL_DAY_SECONDS - passSeconds + MORNING_START_S;
            }
        }
    }

    /// <summary>
    /// 现实时间距离游戏世界进入下一个时间点的剩余时间
    /// </summary>
    /// <returns></returns>
    public static int ToNextSectionLeftRealTime()
    {
        // At passSeconds 18000 (morning), 7200 game seconds remain before 25200, and 7200 / 12
        // truncates to 600 real seconds.
        return (int)(ToNextSectionLeftTime() * GameTime_To_RealTime_Rate);
    }

    /// <summary>
    /// 当前时间段在现实时间中的持续时长（秒）
    /// </summary>
    /// <returns></returns>
    public static int GetCurSectionDelayTime()
    {
        TimeSection ts = GetGameTimeSection();
        // Morning and evening last three game hours (10800 s, i.e. 900 real seconds); noon and
        // night last nine (32400 s, i.e. 2700).
        if (ts == TimeSection.Morning)
        {
            return (int)(MORNING_DELAY_SECONDS * GameTime_To_RealTime_Rate); //14400<=x<25200
        }
        else if (ts == TimeSection.Noon)
        {
            return (int)(NOON_DELAY_SECONDS * GameTime_To_RealTime_Rate); //25200<=x<57600
        }
        else if (ts == TimeSection.Evening)
        {
            return (int)(EVENING_DELAY_SECONDS * GameTime_To_RealTime_Rate);//57600<=x<68400
        }
        else
        {
            return (int)(NIGHT_DELAY_SECONDS * GameTime_To_RealTime_Rate);//68400<=x<86400 || 0<=x<14400
        }
    }

    private static void updateGameTime()
    {
        if (Time.frameCount == ntTimeUpdateFC) return;
        // The modulo runs before the scaling: a remainder of 1500 gives 1500 · 12 = 18000 game
        // seconds, and 18000 / 3600 gives hour 5.
        passSeconds = (int)(GetGameTimeStamp() % DAY_SECONDS * RealTime_To_GameTime_Rate);
        passHours = passSeconds / REAL_HOUR_SECONDS;
        ntTimeUpdateFC = Time.frameCount;
    }
}
