public class FightEnemy
{
}
