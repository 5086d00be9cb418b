/// <summary>
/// An int kept xor-ed with a key in memory, so that it does not stand there as the plain value;
/// it casts from and to int.
/// </summary>
public struct XorInt
{
    private const int Key = 0x5A3C96E1;

    private int value;

    public static explicit operator XorInt(int v)
    {
        return new XorInt { value = v ^ Key };
    }

    public static explicit operator int(XorInt x)
    {
        return x.value ^ Key;
    }
}
