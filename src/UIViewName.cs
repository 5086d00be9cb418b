/// <summary>
/// Names of views that several files open.
/// </summary>
public static class UIViewName
{
    public const string HeroUpExp = "HeroUpExp";
    public const string HeroUpgrade = "HeroUpgrade";
    public const string HeroPetProperty = "HeroPetProperty";
}
