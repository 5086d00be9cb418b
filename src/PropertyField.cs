/// <summary>
/// Fight property field ids with explicit values 45001 to 45017, so the default value of zero
/// matches no member.
/// </summary>
public enum PropertyField
{
    Hp = 45001,
    Attack = 45002,
    PDef = 45003,
    MDef = 45004,
    HpAdvanceRate = 45005,
    AttackAdvanceRate = 45006,
    PDefAdvanceRate = 45007,
    MDefAdvanceRate = 45008,
    CritRate = 45009,
    HitRate = 45010,
    MissRate = 45011,
    Physical = 45012,
    HitRecover = 45013,
    CritDamageRate = 45014,
    CritReductionRate = 45015,
    AdditionalDamage = 45016,
    DamageReduction = 45017
}
