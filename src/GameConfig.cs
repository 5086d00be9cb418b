using UnityEngine;

/// <summary>
/// The game's settings from the platform: the cover's logo, anti-addiction notice and SDK image,
/// whether paying is on, the highest hero level and the frame rate.
/// </summary>
public static class GameConfig
{
    /// <summary>
    /// The highest level of a hero (equipment rises to twice it, 120; skills stop below it).
    /// </summary>
    public const int PET_LV_MAX = 60;

    public static bool playCoverLogo = true;
    public static bool playCoverFangChenMi;
    public static string coverSdkImage = string.Empty;
    public static bool canCharge = true;
    public static bool canStarCharge;

    /// <summary>
    /// The frame rate the game runs at.
    /// </summary>
    public static void SetFrame()
    {
        Application.targetFrameRate = 30;
    }
}
