public class FightStartBossWorld
{
}
