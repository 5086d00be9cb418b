/// <summary>
/// Role ids written in hex: Sword is 1001, Archer 2000 and Master 3000.
/// </summary>
public enum RoleId
{
    Sword = 0x3e9,
    Archer = 0x7d0,
    Master = 0xbb8
}
