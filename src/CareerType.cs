/// <summary>
/// Career kinds numbered from 1, so zero matches no member.
/// </summary>
public enum CareerType
{
    Swords = 1,
    Archer = 2,
    Master = 3
}
