/*
 * Serializable result button states, with ToTownNoData at zero. The hex values continue the
 * decimal run, so Tower at 0x10 is 16 and BossWorld at 0x1d is 29.
 */
using System;

[Serializable]
public enum ResultBtnState
{
    ToTownNoData = 0,
    ToTown = 1,
    ToCopy = 2,
    NextCopy = 3,
    Share = 4,
    ReFight = 5,
    ToLadder = 6,
    Equip = 7,
    Card = 8,
    Hero = 9,
    Rune = 10,
    God = 11,
    Pet = 12,
    Shop = 13,
    Grey = 14,
    Bay = 15,
    Tower = 0x10,
    Wild = 0x11,
    Mine = 0x12,
    ActiveCopy = 0x13,
    ActiveList = 20,
    Maid = 0x15,
    NextTower = 0x16,
    ReTower = 0x17,
    ReFightBossGuild = 0x18,
    BossGuild = 0x19,
    Guild = 0x1a,
    GuildFight = 0x1b,
    Monster = 0x1c,
    BossWorld = 0x1d
}
