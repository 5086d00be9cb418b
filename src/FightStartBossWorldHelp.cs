public class FightStartBossWorldHelp
{
}
