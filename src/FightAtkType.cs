public enum FightAtkType
{
    /// <summary>
    /// The only member has value 3, so the default 0 has no name.
    /// </summary>
    Passive = 3
}
