/// <summary>
/// Boar tip kinds, with Null as zero and explicit values up to 4.
/// </summary>
public enum BoarTipType
{
    Null = 0,
    Boar = 1,
    Camp = 2,
    Protect = 3,
    Fights = 4
}
