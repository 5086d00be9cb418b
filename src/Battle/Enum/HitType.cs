namespace Battle.Enum
{
    /// <summary>
    /// The kind of a hit: a physical one meets the physical defence, a magic one the magic defence.
    /// </summary>
    public enum HitType
    {
        Physical,
        Magic
    }
}
