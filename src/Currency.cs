/// <summary>
/// Currency kinds Gold, Spar, Point and Pump, numbered from zero.
/// </summary>
public enum Currency
{
    Gold,
    Spar,
    Point,
    Pump
}
