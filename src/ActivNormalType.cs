/// <summary>
/// Normal activity kinds, Gold through Pig, mapped explicitly to 0 to 3.
/// </summary>
public enum ActivNormalType
{
    Gold = 0,
    Magic = 1,
    Kill = 2,
    Pig = 3
}
