namespace Battle.Enum
{
    /// <summary>
    /// How hard a hit lands; Crumple folds the role whatever its state.
    /// </summary>
    public enum HitStrengh
    {
        Light,
        Medium,
        Heavy,
        Crumple
    }
}
