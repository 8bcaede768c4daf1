/*
 * Splits a duration into zero-padded clock fields and converts Unix timestamps: CountDownTime
 * takes milliseconds and returns hours, minutes and seconds, CountDownTimeAndDay takes seconds and
 * returns days, hours, minutes and seconds, and GetDateTime turns a seconds timestamp string into
 * a local DateTime.
 */
using System;
using UnityEngine;

public static class TimeFormat
{
    /// <summary>
    /// 倒计时格式小时\分\秒
    /// </summary>
    /// <param name="time"></param>
    /// <returns></returns>
    public static String[] CountDownTime(long time)
    {
        var s = time;
        int seconds = (int)(s % (1000 * 60) / 1000);   //得到秒数，去掉整分
        int minute = (int)(s % (1000 * 3600) / (1000 * 60));   //得到分钟数，去掉整小时
        // Hours are taken modulo one day, so whole days are dropped: 90,061,000 ms (1 day 1 h 1
        // min 1 s) gives "01", "01", "01".
        int hour = (int)(s % (1000 * 86400) / (1000 * 3600)); //得到小时数，去掉整天

        // A zero is prefixed only below 10, so two or more digits print as they are.
        var hourStr = hour < 10 ? "0" + hour.ToString() : hour.ToString();
        var minuteStr = minute < 10 ? "0" + minute.ToString() : minute.ToString();
        var secondsStr = seconds < 10 ? "0" + seconds.ToString() : seconds.ToString();
        var strArr = new string[3];
        strArr[0] = hourStr;
        strArr[1] = minuteStr;
        strArr[2] = secondsStr;
        return strArr;
    }
    /// <summary>
    /// 倒计时格式:天\小时\分\秒
    /// </summary>
    /// <param name="time"></param>
    /// <returns></returns>
    public static String[] CountDownTimeAndDay(long time)
    {
        var t = time;
        int second = (int)(t % 60);
        int minute = (int)(t % 3600 / 60);   //得到分钟数，去掉整小时
        int hour = (int)(t % 86400 / 3600); //得到小时数，去掉整天
        // Days have no upper bound: 90,061 s gives "01", "01", "01", "01".
        int day = (int)(t / 86400); //得到天数

        string dayStr = day < 10 ? "0" + day.ToString() : day.ToString();
        string hourStr = hour < 10 ? "0" + hour.ToString() : hour.ToString();
        string minuteStr = minute < 10 ? "0" + minute.ToString() : minute.ToString();
        string secondsStr = second < 10 ? "0" + second.ToString() : second.ToString();
        string[] strArr = new string[4];
        strArr[0] = dayStr;
        strArr[1] = hourStr;
        strArr[2] = minuteStr;
        strArr[3] = secondsStr;
        return strArr;

    }
    public static DateTime GetDateTime(string timeStamp)
    {
        DateTime dtStart = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
        // Seven appended zeros multiply the seconds by 10^7, turning them into the 100-ns ticks
        // that TimeSpan expects; text that is not a number makes long.Parse throw.
        long lTime = long.Parse(timeStamp + "0000000");
        TimeSpan toNow = new TimeSpan(lTime);
        return dtStart.Add(toNow);

    }
}
