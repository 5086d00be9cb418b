/// <summary>
/// Passive effect kinds: Atk as zero, ToAtk as one.
/// </summary>
public enum PassiveEffType
{
    Atk = 0,
    ToAtk = 1
}
