/// <summary>
/// The raids (sweeps) of copies: the award a view sent the player to raid for, cleared when he
/// leaves the hero screens.
/// </summary>
public class Raids
{
    public static string awardNeed = string.Empty;
}
