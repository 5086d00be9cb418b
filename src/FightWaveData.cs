public class FightWave
{
}
