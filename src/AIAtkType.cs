/*
 * Serializable list of AI attack behaviour kinds, with None first as the zero default.
 */
using System;
using UnityEngine;

[Serializable]
public enum AIAtkType
{
    None,
    Test,
    Common,
    Brave,
    BravenElite,
    Clever,
    CleverElite,
    BossEye,
    BossSpider,
    Hero,
    HeroHand,
    Dragon,
    Pharaoh,
    AtkBuilding,
    BoarForward,
    Vampire,
}
