public class FightStartMonster
{
}
