public class FightData
{
}
