using System;
using UnityEngine;
using UnityEngine.UI;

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

    /// <summary>
    /// A time left in seconds: "hh:mm:ss", with the days before it when there are any ("1天02:00:00").
    /// </summary>
    public static string dateFormatDay(int seconds)
    {
        TimeSpan t = TimeSpan.FromSeconds(seconds);
        string time = t.Hours.ToString("00") + ":" + t.Minutes.ToString("00") + ":" + t.Seconds.ToString("00");
        return t.Days > 0 ? t.Days + "天" + time : time;
    }

    /// <summary>
    /// Greys the object's graphics out (isGrey), or gives them back their colour; with isChildren,
    /// those of its children too.
    /// </summary>
    public static void SetGrey(this GameObject go, bool isGrey, bool isChildren = true)
    {
        UnityEngine.UI.Graphic[] graphics = isChildren ? go.GetComponentsInChildren<UnityEngine.UI.Graphic>(true) : go.GetComponents<UnityEngine.UI.Graphic>();
        foreach (UnityEngine.UI.Graphic g in graphics)
        {
            g.color = isGrey ? new Color(0.5f, 0.5f, 0.5f, 1f) : Color.white;
        }
    }

    /// <summary>
    /// Greys the object's graphics (with isChildren, its children's too), its texts only with isText.
    /// </summary>
    public static void SetGrey(GameObject go, bool isGrey, bool isChildren, bool isText)
    {
        foreach (Graphic g in isChildren ? go.GetComponentsInChildren<Graphic>(true) : go.GetComponents<Graphic>())
        {
            if (isText || !(g is UnityEngine.UI.Text))
            {
                g.color = isGrey ? new Color(0.5f, 0.5f, 0.5f, g.color.a) : new Color(1f, 1f, 1f, g.color.a);
            }
        }
    }

    public static void SetGameObjectLayer(GameObject go, int layer)
    {
        foreach (Transform t in go.GetComponentsInChildren<Transform>(true))
        {
            t.gameObject.layer = layer;
        }
    }

    /// <summary>
    /// Greys an object and everything drawn under it (a control that can't be used), or gives back its colour.
    /// </summary>
    public static void SetGrey(GameObject go, bool isGrey)
    {
        foreach (Graphic g in go.GetComponentsInChildren<Graphic>(true))
        {
            g.color = isGrey ? new Color(0.5f, 0.5f, 0.5f, g.color.a) : new Color(1f, 1f, 1f, g.color.a);
        }
    }
}
