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
    /// The colour of each hero quality, by quality (0 white, 1 green, 2 blue, 3 purple, 4 orange, 5 red).
    /// </summary>
    public static Color[] getPetColor()
    {
        return new Color[] { Color.white, new Color(0f, 1f, 0f), new Color(0f, 0.5f, 1f), new Color(0.6f, 0.2f, 0.8f), new Color(1f, 0.5f, 0f), new Color(1f, 0f, 0f) };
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
