public class FightStartBossGuild
{
}
