/// <summary>
/// Two currency units: Rmb as zero and Dollar as one.
/// </summary>
public enum CurrencyType
{
    Rmb,
    Dollar
}
