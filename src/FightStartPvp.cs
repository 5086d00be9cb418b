public class FightStartPvp
{
}
