namespace Battle.Enum
{
    /// <summary>
    /// How a hit throws the role it lands on.
    /// </summary>
    public enum HitAnimation
    {
        Hit,
        KnockBack,
        KnockDown
    }
}
