/// <summary>
/// Passive kinds, with NONE as zero and values up to 4.
/// </summary>
public enum PassiveType
{
    NONE = 0,
    Vampire = 1,
    Rage = 2,
    MagicTime = 3,
    KnockDown = 4
}
