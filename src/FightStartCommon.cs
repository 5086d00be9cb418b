public class FightStartCommon
{
}
