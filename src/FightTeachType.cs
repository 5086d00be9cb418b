/// <summary>
/// Tutorial step kinds, EndLoadUI through ClickAoyi, numbered implicitly from zero in declaration
/// order.
/// </summary>
public enum FightTeachType
{
    EndLoadUI,
    EndInitEnemy,
    Start,
    StartControl,
    Successmove,
    InAtkDis,
    Atk,
    AtkCombo,
    NextWave,
    InSkill2Dis,
    ClickSkill2,
    Skill1Combo,
    ClickSkill1,
    End,
    EndClick,
    StartPet,
    Skill,
    Sprint,
    InAoyiDisForBoss,
    ClickAoyi
}
