public class FightStartType
{
}
