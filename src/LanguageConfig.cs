/// <summary>
/// The language version this build is made for.
/// </summary>
public static class LanguageConfig
{
    public static LanguageType ID = LanguageType.CN;
}
