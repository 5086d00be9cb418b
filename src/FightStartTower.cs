public class FightStartTower
{
}
