public class FightStartMine
{
}
