/// <summary>
/// The language versions of the game: CN is 0.
/// </summary>
public enum LanguageType
{
    CN,
    TW,
    HK,
    ZH,
    ZH_HANT,
    SIMP,
    Korean
}
