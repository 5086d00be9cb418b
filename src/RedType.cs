/// <summary>
/// Red mark kinds numbered implicitly from zero in declaration order, so inserting a member shifts
/// the value of every later one.
/// </summary>
public enum RedType
{
    Mail,
    Ladder,
    WeekSign,
    MonthSign,
    Bank,
    MaidLog,
    FriendApply,
    FriendAction,
    FriendActionApply,
    Flower1,
    Flower99,
    Charge,
    Consumption,
    GuildJoine,
    GuildSign,
    GuildSignBox,
    GuildApply,
    GuildScience,
    GuildBoss,
    GuildGuess,
    GuildWorship,
    ActionGift,
    Plan,
    ActionGet,
    SevenAct,
    WorldBossInvite,
    WorldBossAccept,
    GuildFight,
    GuildFightTeam,
    WorldBossNum,
    BoxPump
}
