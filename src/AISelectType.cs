/// <summary>
/// Two ways an AI selection is made: Rand as zero, Loop as one.
/// </summary>
public enum AISelectType
{
    Rand,
    Loop
}
