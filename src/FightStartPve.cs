public class FightStartPve
{
}
