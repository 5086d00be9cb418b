public class FightStartMaid
{
}
