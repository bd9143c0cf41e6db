/*
 * Keeps the gap between the server clock and the device clock, and derives the server-adjusted
 * values from DateTime.Now plus that gap. SetServerTime sets the gap and SetStartServerTime sets
 * the start date. Until SetServerTime runs the gap is zero, so device time is used. Timestamps are
 * seconds counted from a Unix-epoch origin built with local kind, and TimeIsTopHour reads the
 * device clock directly.
 */
using System;
using UnityEngine;

public class TimeManager : Singleton<TimeManager>
{
    public const int HOUR_MINUTE = 60;  //60分钟=1小时
    public const int DAY_HOURS = 24;    //24小时=1天
    public const int WEEK_DAYS = 7;     //7天=1周
    public const int MONTH_DAYS = 30;   //30天=1月
    protected TimeSpan deltaTime;
    protected DateTime mStartServerTime;

    public void SetServerTime(long serverTime)
    {
        var serverDateTime = new DateTime(1970, 01, 01, 00, 00, 00, DateTimeKind.Local).AddSeconds(serverTime);
        // Example: a server time 5 seconds ahead of the device gives deltaTime of +5s, so
        // GetCurrentTimeDate runs 5 seconds ahead from then on.
        deltaTime = serverDateTime - DateTime.Now;
    }

    public void SetStartServerTime(long startTime)
    {
        mStartServerTime = new DateTime(1970, 01, 01, 00, 00, 00, DateTimeKind.Local).AddSeconds(startTime);
    }

    
    public int GetStartServerDay()
    {
        // Counts calendar days with the start day as day 1. Example: a start yesterday gives 2.
        return (GetCurrentTimeDate().Date - mStartServerTime.Date).Days + 1;
    }


    public DateTime GetCurrentTimeDate()
    {
        return DateTime.Now + deltaTime;
    }

    public ulong GetCurrentTimeStamp()
    {
        // Convert.ToUInt64 rounds the fractional seconds to the nearest whole number instead of
        // truncating.
        return Convert.ToUInt64((GetCurrentTimeDate() - new DateTime(1970, 01, 01, 00, 00, 00, 00, DateTimeKind.Local)).TotalSeconds);
    }
    public int GetCurrentSecond()
    {
        return (int)GetCurrentTimeStamp();

    }

    /// <summary>
    /// Indexed by DayOfWeek, where Sunday is 0, it maps Monday to 1 through Saturday to 6 and
    /// Sunday to 7.
    /// </summary>
    protected int[] mDayOfWeekValue = { 7, 1, 2, 3, 4, 5, 6 };
    public int GetCurrentDayOfWeekValue()
    {
        var now = GetCurrentTimeDate();
        return mDayOfWeekValue[(int)now.DayOfWeek];
    }


    public DayOfWeek GetCurrentDayOfWeek()
    {
        return GetCurrentTimeDate().DayOfWeek;
    }

    public int GetDayOfWeekValue(double offsetSeconds)
    {
        var now = GetCurrentTimeDate();
        now = now.AddSeconds(offsetSeconds);
        return mDayOfWeekValue[(int)now.DayOfWeek];
    }


    public string GetCurrentTime(bool useFullWidth = true)
    {
        DateTime currTime = GetCurrentTimeDate();
        if (useFullWidth)
        {
           
            // The full-width colons are copied literally, while ':' in the other format is the
            // culture's time separator.
            return currTime.ToString("HH：mm：ss");
        }
        else
        {
            return currTime.ToString("HH:mm:ss");
        }
    }

    public string GetTimeByTicks(double timeTicks, bool useFullWidth = true)
    {
       
     
        DateTime currTime = new DateTime(1970, 01, 01, 00, 00, 00, DateTimeKind.Local).AddSeconds(timeTicks);
        if (useFullWidth)
        {
            return currTime.ToString("HH：mm：ss");
        }
        else
        {

           return currTime.ToString("HH:mm:ss");
        }
    }

    public string GetDayByTicks(double timeTicks)
    {
        DateTime currTime = new DateTime(1970, 01, 01, 00, 00, 00, DateTimeKind.Local).AddSeconds(timeTicks);
        return string.Format("{0}/{1:d}/{2:d}", currTime.Year, currTime.Month, currTime.Day);
    }

    public string GetDateTime(double timeTicks)
    {
        DateTime currTime = new DateTime(1970, 01, 01, 00, 00, 00, DateTimeKind.Local).AddSeconds(timeTicks);
        // Only seconds are padded to two digits: hour 9, minute 5, second 7 gives 9:5:07.
        return string.Format("{0}/{1:d}/{2:d} {3:d}:{4:d}:{5:d2}",
            currTime.Year, currTime.Month, currTime.Day, currTime.Hour, currTime.Minute, currTime.Second);
    }

    public DateTime GetDateTimeByTicks(double timeTicks)
    {
        return new DateTime(1970, 01, 01, 00, 00, 00, DateTimeKind.Local).AddSeconds(timeTicks);
    }

    public ulong TimeToSecond(DateTime dt)
    {
        DateTime date = new DateTime(1970, 01, 01, 00, 00, 00, 00);
        var res = (ulong)(dt - date).TotalSeconds;
        return res;
    }

    public static string GetTimeString(uint seconds)
    {
        // Hours are not wrapped at 24. Example: 3725 gives 01:02:05 and 90000 gives 25:00:00.
        var hour = seconds / 3600;
        var minute = seconds % 3600 / 60;
        var second = seconds % 60;
        return string.Format("{0:d2}:{1:d2}:{2:d2}", hour, minute, second);
    }

    public bool TimeIsTopHour()
    {
        var time = DateTime.Now.Minute;
        if (time == 0)
            return true;
        else
            return false;
    }
}
