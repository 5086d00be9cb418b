public class FightStartGuild
{
}
