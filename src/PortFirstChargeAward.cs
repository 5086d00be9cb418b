/// <summary>
/// The first-charge awards (firstCharge). No file reads them, so nothing is kept.
/// </summary>
public class PortFirstChargeAward
{
    public PortFirstChargeAward(string json)
    {
    }
}
