public enum RoleCareerType
{
    /// <summary>
    /// Numbered from 1, so a zero or default value names no career type.
    /// </summary>
    Tank = 1
}
