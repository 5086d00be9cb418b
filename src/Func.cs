using System;
using UnityEngine;

/// <summary>
/// Small helpers: times, numbers and objects.
/// </summary>
public static class Func
{
    /// <summary>
    /// The local time of a server time in seconds ("1700000000").
    /// </summary>
    public static DateTime GetTime(string seconds)
    {
        return DateTimeOffset.FromUnixTimeSeconds(long.Parse(seconds)).LocalDateTime;
    }

    /// <summary>
    /// A count with its unit: 9999 stays "9999", 123456 becomes "12万".
    /// </summary>
    public static string NumAddUint(int num)
    {
        return num < 100000 ? num.ToString() : (num / 10000) + "万";
    }

    /// <summary>
    /// A time's seconds since 1970 (server time).
    /// </summary>
    public static long ConvertDateTime2Long(DateTime time)
    {
        return new DateTimeOffset(time).ToUnixTimeSeconds();
    }

    /// <summary>
    /// The screen's quality level, as saved in the settings.
    /// </summary>
    public static void SetScreenQuality(int level)
    {
        QualitySettings.SetQualityLevel(level);
    }

    public static void SetGameObjectLayer(GameObject go, int layer)
    {
        foreach (Transform t in go.GetComponentsInChildren<Transform>(true))
        {
            t.gameObject.layer = layer;
        }
    }
}
