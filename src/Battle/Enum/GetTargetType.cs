namespace Battle.Enum
{
    /// <summary>
    /// Declares no members, so every value of it is an unnamed integer.
    /// </summary>
    public enum GetTargetType
    {
    }
}
