/// <summary>
/// Guild science kinds numbered from 1; zero matches no member.
/// </summary>
public enum GuildScienceType
{
    MEMBER = 1,
    ATTEND = 2,
    GUESS = 3,
    PRICE = 4,
    COURAGE = 5
}
