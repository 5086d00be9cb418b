/// <summary>
/// Red message sign kinds, numbered implicitly from zero.
/// </summary>
public enum RedMessageSign
{
    mailSign,
    socialSign,
    ladderSign,
    chargeSign,
    cunsumpActSign,
    havaWeekSign,
    havaDaySign,
    bankSign
}
