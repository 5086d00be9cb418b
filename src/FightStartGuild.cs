/// <summary>
/// A fight of the guild.
/// </summary>
public class FightStartGuild : FightStartPve
{
    public FightStartGuild()
    {
        type = FightStartTypeEnum.Guild;
    }
}
