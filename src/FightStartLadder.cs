public class FightStartLadder
{
}
