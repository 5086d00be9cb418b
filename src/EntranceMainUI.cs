/// <summary>
/// Main UI entrances with explicit values 0 to 4.
/// </summary>
public enum EntranceMainUI
{
    BaseCamp = 0,
    Copy = 1,
    Team = 2,
    Pk = 3,
    Shop = 4
}
