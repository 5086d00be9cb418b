/// <summary>
/// The game's fixed settings.
/// </summary>
public static class GameConfig
{
    /// <summary>
    /// The highest level of a hero (equipment rises to twice it, 120; skills stop below it).
    /// </summary>
    public const int PET_LV_MAX = 60;

    /// <summary>
    /// Whether this build sells through charging.
    /// </summary>
    public static bool canCharge = true;
}
