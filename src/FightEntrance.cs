public class FightEntrance
{
}
