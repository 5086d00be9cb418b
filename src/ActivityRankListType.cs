/// <summary>
/// Activity rank list kinds with explicit values 0 to 2.
/// </summary>
public enum ActivityRankListType
{
    Fight = 0,
    GuildBoss = 1,
    Flower = 2
}
